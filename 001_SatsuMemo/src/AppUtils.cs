using System;
using System.Windows.Forms;
using Google.Apis.Auth.OAuth2;
using Google.Apis.Services;
using Google.Apis.YouTube.v3;

namespace SatsuMemo
{
	//Web サービス（Twitter, Evernote, YouTube）と購入ページ
	public static class AppUtils
	{
		public static void SetupTwitterAuth(TwitterAuth inAuth)
		{
			// TODO: Twitter: sign-in and tweet with the image (TwitPic)
		}

		public static bool GetScreenNameOfTwitter(TwitterAuth inAuth, out string outScreenName, out string outProfileImageUrl)
		{
			throw new NotImplementedException("Twitter: sign-in and tweet with the image (TwitPic)");
		}

		public static bool AuthToTwitter(IWin32Window inOwner, TwitterAuth inAuth, out string outScreenName, out string outProfileImageUrl)
		{
			throw new NotImplementedException("Twitter: sign-in and tweet with the image (TwitPic)");
		}

		public static void OpenBuyPage()
		{
			// TODO: Update check, about, manual, help and web pages
		}

		//保存したトークンがYouTubeに受け付けられるか
		public static bool HasValidYouTubeToken()
		{
			return HasValidYouTubeToken(Properties.Settings.Default.YoutubeAccessToken);
		}

		public static bool HasValidYouTubeToken(string inAccessToken)
		{
			return GetYouTubeChannelTitle(inAccessToken) != null;
		}

		//保存したトークンのチャンネル名（認証されていなければnull）
		public static string GetAuthedYouTubeAccount()
		{
			return GetYouTubeChannelTitle(Properties.Settings.Default.YoutubeAccessToken);
		}

		private static string GetYouTubeChannelTitle(string inAccessToken)
		{
			if (string.IsNullOrEmpty(inAccessToken))
			{
				return null;
			}
			try
			{
				var request = CreateYouTubeService(inAccessToken).Channels.List("snippet");
				request.Mine = true;
				var response = request.Execute();
				return (response.Items.Count > 0) ? response.Items[0].Snippet.Title : null;
			}
			catch (Exception)
			{
				return null;
			}
		}

		internal static YouTubeService CreateYouTubeService(string inAccessToken)
		{
			return new YouTubeService(new BaseClientService.Initializer()
			{
				HttpClientInitializer = GoogleCredential.FromAccessToken(inAccessToken, null),
				ApplicationName = Application.ProductName
			});
		}

		//クライアントシークレット（本物は登録したアプリケーションのもの）
		public static GoogleClientSecrets GetYouTubeClientSecret()
		{
			string json = "{\"installed\":{\"client_id\":\"YOUR_YOUTUBE_CLIENT_ID\",\"client_secret\":\"YOUR_YOUTUBE_CLIENT_SECRET\"}}";
			using (var stream = new System.IO.MemoryStream(System.Text.Encoding.UTF8.GetBytes(json)))
			{
				return GoogleClientSecrets.FromStream(stream);
			}
		}

		private const string cEvernoteConsumerKey = "YOUR_EVERNOTE_CONSUMER_KEY";

		//Evernoteの認証。トークンはすぐ保存する
		public static bool AuthToEvernote(IWin32Window inOwner)
		{
			using (var dlg = new ENGui.ENAuthForm(cEvernoteConsumerKey))
			{
				if (dlg.ShowDialog(inOwner) != DialogResult.OK)
				{
					return false;
				}
				Properties.Settings.Default.EvernoteTokenMovie = dlg.Token;
				Properties.Settings.Default.Save();
				return true;
			}
		}

		public static ENLib.ENConnect StandardENConnect()
		{
			return new ENLib.ENConnect(Properties.Settings.Default.EvernoteTokenMovie);
		}

		public static string GetEvernotePageURL()
		{
			return "https://www.evernote.com/";
		}
	}
}
