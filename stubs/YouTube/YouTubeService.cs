// Stand-in for Google's YouTube Data API client (NuGet Google.Apis.YouTube.v3), which is not
// served here, and for the YouTube service itself. It is built on the served Google.Apis package
// (BaseClientService.Initializer, IUploadProgress, GoogleApiException) and does the service's work
// in a folder of its own:
//   $SATSUMEMO_YOUTUBE_DIR (default: <temp>/satsumemo-youtube)
//     accounts.xml   <accounts><account token= channelId= channel=/>...</accounts>
//                    (made on first use with one account and a new token; Google's sign-in is not
//                     rebuilt, so a token of this file is what the program keeps)
//     videos/<video id>/video.xml   channel, title, description, tags, privacy, file
//     videos/<video id>/<video id>.<ext>   the uploaded media
// The access token is read from the initializer's credential (ITokenAccess).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading;
using System.Xml;
using Google.Apis.Auth.OAuth2;
using Google.Apis.Services;
using Google.Apis.Upload;
using Google.Apis.YouTube.v3.Data;

namespace Google.Apis.YouTube.v3
{
	public class YouTubeService
	{
		public static class Scope
		{
			public const string YoutubeUpload = "https://www.googleapis.com/auth/youtube.upload";
			public const string YoutubeReadonly = "https://www.googleapis.com/auth/youtube.readonly";
		}

		private readonly BaseClientService.Initializer mInitializer;

		public YouTubeService(BaseClientService.Initializer initializer)
		{
			mInitializer = initializer;
			Channels = new ChannelsResource(this);
			Videos = new VideosResource(this);
		}

		public ChannelsResource Channels { get; private set; }
		public VideosResource Videos { get; private set; }

		internal static string ServiceFolder
		{
			get
			{
				string folder = Environment.GetEnvironmentVariable("SATSUMEMO_YOUTUBE_DIR");
				if (string.IsNullOrEmpty(folder)) folder = Path.Combine(Path.GetTempPath(), "satsumemo-youtube");
				return folder;
			}
		}

		//トークンのアカウント。受け付けないトークンは 401
		internal XmlElement GetAccount()
		{
			string token = null;
			var access = mInitializer.HttpClientInitializer as ITokenAccess;
			if (access != null)
			{
				token = access.GetAccessTokenForRequestAsync(null, CancellationToken.None).Result;
			}
			string file = Path.Combine(ServiceFolder, "accounts.xml");
			XmlDocument doc = new XmlDocument();
			if (!File.Exists(file))
			{
				Directory.CreateDirectory(ServiceFolder);
				XmlElement account = doc.CreateElement("account");
				account.SetAttribute("token", "ya29." + Guid.NewGuid().ToString("N"));
				account.SetAttribute("channelId", "UC" + Guid.NewGuid().ToString("N").Substring(0, 22));
				account.SetAttribute("channel", Environment.UserName);
				doc.AppendChild(doc.CreateElement("accounts")).AppendChild(account);
				doc.Save(file);
			}
			doc.Load(file);
			foreach (XmlElement account in doc.DocumentElement.SelectNodes("account"))
			{
				if (!string.IsNullOrEmpty(token) && account.GetAttribute("token") == token) return account;
			}
			throw new GoogleApiException("youtube", "Invalid Credentials") { HttpStatusCode = HttpStatusCode.Unauthorized };
		}
	}

	public class ChannelsResource
	{
		private readonly YouTubeService mService;
		internal ChannelsResource(YouTubeService service) { mService = service; }

		/// <summary>
		/// The part argument is ignored in this stub: Execute fills only Snippet.Title, and only
		/// when Mine is true, while the YouTube Data API client sends part with the request and
		/// returns the resource parts it names.
		/// </summary>
		public ListRequest List(string part)
		{
			return new ListRequest(mService);
		}

		public class ListRequest
		{
			private readonly YouTubeService mService;
			internal ListRequest(YouTubeService service) { mService = service; }

			public bool? Mine { get; set; }

			public ChannelListResponse Execute()
			{
				var response = new ChannelListResponse { Items = new List<Channel>() };
				XmlElement account = mService.GetAccount();
				if (Mine == true)
				{
					response.Items.Add(new Channel
					{
						Snippet = new ChannelSnippet { Title = account.GetAttribute("channel") }
					});
				}
				return response;
			}
		}
	}

	public class VideosResource
	{
		private readonly YouTubeService mService;
		internal VideosResource(YouTubeService service) { mService = service; }

		/// <summary>
		/// part and contentType are ignored in this stub; the stream is copied unchanged into the
		/// service folder, while the YouTube Data API client sends both with the upload request.
		/// </summary>
		public InsertMediaUpload Insert(Video body, string part, Stream stream, string contentType)
		{
			return new InsertMediaUpload(mService, body, stream);
		}

		public class InsertMediaUpload
		{
			private readonly YouTubeService mService;
			private readonly Video mBody;
			private readonly Stream mStream;

			internal InsertMediaUpload(YouTubeService service, Video body, Stream stream)
			{
				mService = service; mBody = body; mStream = stream;
			}

			public IUploadProgress Upload()
			{
				var progress = new UploadProgress();
				try
				{
					XmlElement account = mService.GetAccount();
					string id = Guid.NewGuid().ToString("N").Substring(0, 11);
					string folder = Path.Combine(Path.Combine(YouTubeService.ServiceFolder, "videos"), id);
					Directory.CreateDirectory(folder);
					string media = id + Path.GetExtension((mStream as FileStream)?.Name ?? ".mp4");
					using (var file = File.Create(Path.Combine(folder, media)))
					{
						byte[] buffer = new byte[256 * 1024];
						int read;
						while ((read = mStream.Read(buffer, 0, buffer.Length)) > 0)
						{
							file.Write(buffer, 0, read);
							progress.BytesSent += read;
						}
					}

					XmlDocument doc = new XmlDocument();
					XmlElement video = doc.CreateElement("video");
					video.SetAttribute("id", id);
					video.SetAttribute("channelId", account.GetAttribute("channelId"));
					video.SetAttribute("file", media);
					doc.AppendChild(video);
					video.AppendChild(doc.CreateElement("title")).InnerText = mBody.Snippet?.Title ?? string.Empty;
					video.AppendChild(doc.CreateElement("description")).InnerText = mBody.Snippet?.Description ?? string.Empty;
					XmlElement tags = doc.CreateElement("tags");
					foreach (string tag in mBody.Snippet?.Tags ?? new string[0])
					{
						tags.AppendChild(doc.CreateElement("tag")).InnerText = tag;
					}
					video.AppendChild(tags);
					video.AppendChild(doc.CreateElement("privacyStatus")).InnerText = mBody.Status?.PrivacyStatus ?? "public";
					doc.Save(Path.Combine(folder, "video.xml"));

					progress.Status = UploadStatus.Completed;
				}
				catch (Exception ex)
				{
					progress.Status = UploadStatus.Failed;
					progress.Exception = ex;
				}
				return progress;
			}

			private class UploadProgress : IUploadProgress
			{
				public UploadStatus Status { get; set; }
				public long BytesSent { get; set; }
				public Exception Exception { get; set; }
			}
		}
	}
}

namespace Google.Apis.YouTube.v3.Data
{
	public class Video
	{
		public VideoSnippet Snippet { get; set; }
		public VideoStatus Status { get; set; }
	}

	public class VideoSnippet
	{
		public string Title { get; set; }
		public string Description { get; set; }
		public IList<string> Tags { get; set; }
	}

	public class VideoStatus
	{
		public string PrivacyStatus { get; set; }
	}

	public class ChannelListResponse
	{
		public IList<Channel> Items { get; set; }
	}

	public class Channel
	{
		public ChannelSnippet Snippet { get; set; }
	}

	public class ChannelSnippet
	{
		public string Title { get; set; }
	}
}
