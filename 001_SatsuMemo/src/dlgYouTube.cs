using System;
using System.IO;
using System.Windows.Forms;
using Google.Apis.Upload;
using Google.Apis.YouTube.v3.Data;

using SatsuMemoLib;

namespace SatsuMemo
{
	//動画をエンコードしてYouTubeに送る
	public class dlgYouTube : dlgEncodeMovie
	{
		public string Title { get; set; }
		public string Memo { get; set; }
		public string Keywords { get; set; }

		public dlgYouTube()
		{
			this.Text = "YouTubeへ送信";
			this.labelCaption.Text = "動画をエンコードしてYouTubeへ送信します";
		}

		//エンコードした動画を非公開でアップロードする
		protected override bool OnEncoded(string inEncodedFile)
		{
			var video = new Video();
			video.Snippet = new VideoSnippet();
			video.Snippet.Title = Title;
			video.Snippet.Description = Memo;
			video.Snippet.Tags = Keywords.Split(new[] { ' ', '　', ',', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
			video.Status = new VideoStatus();
			video.Status.PrivacyStatus = "private";

			this.Cursor = Cursors.WaitCursor;
			IUploadProgress progress;
			using (var stream = new FileStream(inEncodedFile, FileMode.Open, FileAccess.Read))
			{
				var youtube = AppUtils.CreateYouTubeService(Properties.Settings.Default.YoutubeAccessToken);
				var request = youtube.Videos.Insert(video, "snippet,status", stream, "video/*");
				progress = request.Upload();
			}
			this.Cursor = Cursors.Default;
			if (progress.Status != UploadStatus.Completed)
			{
				mLog.AppendLine(progress.Exception.ToString());
				MessageBox.Show(this, "YouTubeへの送信に失敗しました\r\n\r\n" + progress.Exception.Message, ProductName);
				return false;
			}
			return true;
		}
	}
}
