using System;
using System.Diagnostics;
using System.Windows.Forms;
using Google.Apis.Auth.OAuth2;
using SatsuMemoLib;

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
			// ブラウザがなければ何もしない
			Common.IgnoreError(() => Process.Start("http://www.vendor.example/satsumemo/buy_pro2.html"));
		}

		public static bool HasValidYouTubeToken()
		{
			throw new NotImplementedException("YouTube upload (and the hidden Dropbox output)");
		}

		public static bool HasValidYouTubeToken(string inAccessToken)
		{
			throw new NotImplementedException("YouTube upload (and the hidden Dropbox output)");
		}

		public static string GetAuthedYouTubeAccount()
		{
			throw new NotImplementedException("YouTube upload (and the hidden Dropbox output)");
		}

		public static GoogleClientSecrets GetYouTubeClientSecret()
		{
			throw new NotImplementedException("YouTube upload (and the hidden Dropbox output)");
		}

		public static bool AuthToEvernote(IWin32Window inOwner)
		{
			throw new NotImplementedException("Evernote: sign-in, notebook choice, send to Evernote");
		}

		public static ENLib.ENConnect StandardENConnect()
		{
			throw new NotImplementedException("Evernote: sign-in, notebook choice, send to Evernote");
		}

		public static string GetEvernotePageURL()
		{
			throw new NotImplementedException("Evernote: sign-in, notebook choice, send to Evernote");
		}
	}
}
