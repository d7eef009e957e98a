/*
 * After the base encoding dialog finishes, uploads the encoded file as a private YouTube video,
 * using Title, Memo and tags split from Keywords along with the saved access token. A failed
 * upload or a file that cannot be opened is logged to mLog, shown to the user and reported by
 * returning false.
 */
using System;
using System.IO;
using System.Windows.Forms;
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
			// Tags are split on half- and full-width spaces, commas and line breaks, so "cat, dog"
			// gives cat and dog.
			video.Snippet.Tags = Keywords.Split(new[] { ' ', '　', ',', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
			video.Status = new VideoStatus();
			video.Status.PrivacyStatus = "private";

			// エンコードした動画が無いときも送信の失敗として知らせる
			this.Cursor = Cursors.WaitCursor;
			Exception error;
			try
			{
				using (var stream = new FileStream(inEncodedFile, FileMode.Open, FileAccess.Read))
				{
					var youtube = AppUtils.CreateYouTubeService(Properties.Settings.Default.YoutubeAccessToken);
					var request = youtube.Videos.Insert(video, "snippet,status", stream, "video/*");
					// Upload reports failure through the returned progress's Exception instead of
					// throwing, and that value is null on success.
					error = request.Upload().Exception;
				}
			}
			catch (IOException ex)
			{
				error = ex;
			}
			this.Cursor = Cursors.Default;
			if (error != null)
			{
				mLog.AppendLine(error.ToString());
				MessageBox.Show(this, "YouTubeへの送信に失敗しました\r\n\r\n" + error.Message, ProductName);
				return false;
			}
			return true;
		}
	}
}
