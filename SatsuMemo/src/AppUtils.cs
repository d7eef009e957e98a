/*
 * Wraps the outside services: Twitter through hand-signed OAuth 1.0 requests, YouTube through the
 * Google API client with a stored access token, and Evernote through a sign-in dialog from its own
 * library. Twitter sign-in runs request token, browser PIN and access token, then verifies the
 * account. Each of these steps goes through TwitterRequest, which signs with the Token and
 * TokenSecret currently held by the passed TwitterAuth. Tokens live in application settings, and
 * the Twitter and Evernote ones are saved right after a successful sign-in.
 */
using System;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net;
using System.Text;
using System.Web;
using System.Windows.Forms;
using Google.Apis.Auth.OAuth2;
using Google.Apis.Services;
using Google.Apis.YouTube.v3;
using Newtonsoft.Json.Linq;
using SatsuMemo.Properties;
using SatsuMemoLib;

namespace SatsuMemo
{
	//Web サービス（Twitter, Evernote, YouTube）と購入ページ
	public static class AppUtils
	{
		//Twitterのコンシューマキー（実際のキーは公開しない）
		private const string cTwitterConsumerKey = "YOUR_TWITTER_CONSUMER_KEY";
		private const string cTwitterConsumerSecret = "YOUR_TWITTER_CONSUMER_SECRET";

		public static void SetupTwitterAuth(TwitterAuth inAuth)
		{
			inAuth.ConsumerKey = cTwitterConsumerKey;
			inAuth.ConsumerSecret = cTwitterConsumerSecret;
			//前回の認証で保存したトークン
			inAuth.Token = Settings.Default.TwitterToken;
			inAuth.TokenSecret = Settings.Default.TwitterTokenSecret;
		}

		public static bool GetScreenNameOfTwitter(TwitterAuth inAuth, out string outScreenName, out string outProfileImageUrl)
		{
			outScreenName = null;
			outProfileImageUrl = null;
			// Without a stored token there is nothing to verify, so no request is made.
			if (string.IsNullOrEmpty(inAuth.Token))
			{
				return false;
			}
			try
			{
				// verify_credentials returns the account JSON only while the token pair is still
				// accepted; a rejected pair raises WebException.
				JObject user = JObject.Parse(TwitterRequest(inAuth, "GET", "1.1/account/verify_credentials.json"));
				outScreenName = (string)user["screen_name"];
				outProfileImageUrl = (string)user["profile_image_url"];
			}
			catch (WebException)
			{
				//トークンが拒否された
				return false;
			}
			// A reply without screen_name also counts as not signed in.
			return !string.IsNullOrEmpty(outScreenName);
		}

		public static bool AuthToTwitter(IWin32Window inOwner, TwitterAuth inAuth, out string outScreenName, out string outProfileImageUrl)
		{
			outScreenName = null;
			outProfileImageUrl = null;
			try
			{
				//リクエストトークン
				inAuth.Token = null;
				inAuth.TokenSecret = null;
				// The token pair was cleared above, so this call carries no oauth_token in its
				// header. oauth_callback=oob asks for a PIN instead of a redirect, and the
				// form-encoded reply is read with ParseQueryString.
				NameValueCollection request = HttpUtility.ParseQueryString(TwitterRequest(inAuth, "POST", "oauth/request_token", "oauth_callback", "oob"));
				inAuth.Token = request["oauth_token"];
				inAuth.TokenSecret = request["oauth_token_secret"];

				//認証ページで表示されるPINを入力してもらう
				string pin = AskTwitterPin(inOwner, Settings.Default.TwitterURL + "oauth/authorize?oauth_token=" + inAuth.UrlEncode(inAuth.Token));
				if (string.IsNullOrEmpty(pin))
				{
					return false;
				}

				//アクセストークンは次回のために保存する
				NameValueCollection access = HttpUtility.ParseQueryString(TwitterRequest(inAuth, "POST", "oauth/access_token", "oauth_verifier", pin));
				inAuth.Token = access["oauth_token"];
				inAuth.TokenSecret = access["oauth_token_secret"];
				Settings.Default.TwitterToken = inAuth.Token;
				Settings.Default.TwitterTokenSecret = inAuth.TokenSecret;
				Settings.Default.Save();
			}
			catch (WebException ex)
			{
				// Only network and HTTP failures are caught and shown here; inAuth may then still
				// hold the temporary request token.
				MessageBox.Show(inOwner, "Twitterの認証に失敗しました\r\n" + ex.Message, Application.ProductName);
				return false;
			}
			// Success is confirmed by a real verify_credentials call, which also fills the out
			// values.
			return GetScreenNameOfTwitter(inAuth, out outScreenName, out outProfileImageUrl);
		}

		//ブラウザで認証ページを開き、PINを入力するダイアログを出す。キャンセルならnull
		private static string AskTwitterPin(IWin32Window inOwner, string inAuthorizeUrl)
		{
			// If the browser cannot be opened, the dialog still shows the URL in a read-only box
			// so it can be copied.
			Common.IgnoreError(() => Process.Start(inAuthorizeUrl));
			using (var dlg = new Form { Text = "Twitterの認証", FormBorderStyle = FormBorderStyle.FixedDialog, MaximizeBox = false, MinimizeBox = false,
				ShowInTaskbar = false, StartPosition = FormStartPosition.CenterParent, ClientSize = new Size(440, 150) })
			{
				var txtUrl = new TextBox { Text = inAuthorizeUrl, ReadOnly = true, Location = new Point(12, 46), Width = 416 };
				var txtPin = new TextBox { Name = "txtPin", Location = new Point(60, 80), Width = 160 };
				var btnOK = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(272, 114) };
				var btnCancel = new Button { Text = "キャンセル", DialogResult = DialogResult.Cancel, Location = new Point(353, 114) };
				dlg.Controls.AddRange(new Control[] {
					new Label { Text = "ブラウザで次のページを開いて連携を許可し、表示されたPINを入力してください。", Location = new Point(12, 12), Size = new Size(416, 30) },
					txtUrl, new Label { Text = "PIN", Location = new Point(12, 83), AutoSize = true }, txtPin, btnOK, btnCancel });
				dlg.AcceptButton = btnOK;
				dlg.CancelButton = btnCancel;
				// Trim drops spaces pasted around the PIN; OK with an empty box returns "", which
				// AuthToTwitter treats like a cancel.
				return dlg.ShowDialog(inOwner) == DialogResult.OK ? txtPin.Text.Trim() : null;
			}
		}

		/// <summary>
		/// Twitter API を OAuth の署名つきで呼び、応答を返す。
		/// パラメータ（名前、値の順）はクエリに載せて署名する。アドレスは設定 TwitterURL から。
		/// </summary>
		internal static string TwitterRequest(TwitterAuth inAuth, string inMethod, string inPath, params string[] inParams)
		{
			var query = new StringBuilder();
			// Parameters come as name, value pairs, and a trailing name without a value is
			// dropped. For ("oauth_verifier", "1234") the query becomes ?oauth_verifier=1234.
			for (int i = 0; i + 1 < inParams.Length; i += 2)
			{
				query.Append(query.Length == 0 ? "?" : "&").Append(inAuth.UrlEncode(inParams[i])).Append('=').Append(inAuth.UrlEncode(inParams[i + 1]));
			}
			Uri url = new Uri(Settings.Default.TwitterURL + inPath + query);
			string timeStamp = inAuth.GenerateTimeStamp();
			string nonce = inAuth.GenerateNonce();
			string normalizedUrl;
			string normalizedParameters;
			// The URL passed in already contains the query, so the parameters reach the signature
			// through the URL and not through the header.
			string signature = inAuth.GenerateSignature(url, inAuth.ConsumerKey, inAuth.ConsumerSecret, inAuth.Token, inAuth.TokenSecret, inMethod, timeStamp, nonce, out normalizedUrl, out normalizedParameters);
			// The oauth_ fields are listed in alphabetical order, and oauth_token is left out
			// while no token is held, as in the request-token step.
			string header = "OAuth " +
				string.Format("oauth_consumer_key=\"{0}\",", inAuth.UrlEncode(inAuth.ConsumerKey)) +
				string.Format("oauth_nonce=\"{0}\",", nonce) +
				string.Format("oauth_signature=\"{0}\",", inAuth.UrlEncode(signature)) +
				"oauth_signature_method=\"HMAC-SHA1\"," +
				string.Format("oauth_timestamp=\"{0}\",", timeStamp) +
				(string.IsNullOrEmpty(inAuth.Token) ? "" : string.Format("oauth_token=\"{0}\",", inAuth.UrlEncode(inAuth.Token))) +
				"oauth_version=\"1.0\"";

			var web = (HttpWebRequest)WebRequest.Create(url);
			web.Method = inMethod;
			web.Headers.Add("Authorization", header);
			if (inMethod == "POST")
			{
				// POST calls here send no body, so the length is set to 0 explicitly.
				web.ContentLength = 0;
			}
			using (WebResponse res = web.GetResponse())
			using (var sr = new StreamReader(res.GetResponseStream(), Encoding.UTF8))
			{
				// Error statuses come out of GetResponse as WebException, which the callers above
				// catch.
				return sr.ReadToEnd();
			}
		}

		public static void OpenBuyPage()
		{
			// ブラウザがなければ何もしない
			Common.IgnoreError(() => Process.Start("http://www.vendor.example/satsumemo/buy_pro2.html"));
		}

		//保存したトークンがYouTubeに受け付けられるか
		public static bool HasValidYouTubeToken()
		{
			return HasValidYouTubeToken(Properties.Settings.Default.YoutubeAccessToken);
		}

		public static bool HasValidYouTubeToken(string inAccessToken)
		{
			// A token counts as valid when the channel lookup with it succeeds and returns a
			// title.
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
				// With Mine set, the list holds the channel of the token's owner; an account
				// without a channel gives null, just like a bad token.
				return (response.Items.Count > 0) ? response.Items[0].Snippet.Title : null;
			}
			catch (Exception)
			{
				// Any failure, whether an expired token or no network, is reported as null.
				return null;
			}
		}

		internal static YouTubeService CreateYouTubeService(string inAccessToken)
		{
			// The credential only carries the given access token, which is used as is.
			return new YouTubeService(new BaseClientService.Initializer()
			{
				HttpClientInitializer = GoogleCredential.FromAccessToken(inAccessToken, null),
				ApplicationName = Application.ProductName
			});
		}

		//クライアントシークレット（本物は登録したアプリケーションのもの）
		public static GoogleClientSecrets GetYouTubeClientSecret()
		{
			// The secrets are built in memory in the installed-application JSON shape that
			// GoogleClientSecrets.FromStream reads.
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
			// ENAuthForm performs the whole sign-in; only an OK result yields a token.
			using (var dlg = new ENGui.ENAuthForm(cEvernoteConsumerKey))
			{
				if (dlg.ShowDialog(inOwner) != DialogResult.OK)
				{
					return false;
				}
				// The token goes into EvernoteTokenMovie, the same setting that StandardENConnect
				// reads.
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
