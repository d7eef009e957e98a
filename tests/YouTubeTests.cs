using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using SatsuMemo.Properties;
using Xunit;

namespace SatsuMemo.Tests
{
	[Collection("UI")]
	public class YouTubeTests
	{
		// The YouTube stand-in's folder with one account (token Y1, channel "Taro Channel").
		static string MakeService()
		{
			string dir = Path.Combine(Path.GetTempPath(), "satsumemo-test-yt-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			File.WriteAllText(Path.Combine(dir, "accounts.xml"),
				"<accounts><account token='Y1' channelId='UC1' channel='Taro Channel'/></accounts>");
			// Process-wide, so each test points the variable at its own new folder through this
			// call.
			Environment.SetEnvironmentVariable("SATSUMEMO_YOUTUBE_DIR", dir);
			return dir;
		}

		[Fact]
		public void MovieIsEncodedAndUploadedPrivatelyWithTitleMemoAndKeywords()
		{
			string dir = MakeService();
			FormTestHelper.EnsureEncoder();
			// Y1 is the token of the one account in accounts.xml, so the upload is accepted.
			Settings.Default.YoutubeAccessToken = "Y1";
			string root = FormTestHelper.MakeSaveFolder("howto");
			var item = new CaptureItem(Directory.GetDirectories(root)[0]);
			item.Info[CaptureItem.InfoKey.UserMemo] = "satsumemo howto";
			item.Info[CaptureItem.InfoKey.URL] = "http://example.com/";
			item.SaveInfo();
			Directory.CreateDirectory(Path.Combine(item.Folder, "movie"));
			// Five 64 × 48 frames named 0.png, 200.png up to 800.png, their red level rising by 50
			// per frame.
			for (int i = 0; i < 5; i++) {
				using (var bmp = new Bitmap(64, 48)) {
					using (Graphics g = Graphics.FromImage(bmp)) g.Clear(Color.FromArgb(i * 50, 0, 0));
					bmp.Save(Path.Combine(item.Folder, "movie", (i * 200) + ".png"));
				}
			}
			// The dialog as menuSaveToYouTube_Click fills it, encoding and uploading through its own
			// button (run here without a nested modal loop).
			using (var dlg = new dlgYouTube { CurrentItem = item, Title = item.Title, Memo = "http://example.com/\r\n\r\n", Keywords = "satsumemo howto" }) {
				dlg.Show();
				((Button)dlg.Controls.Find("btnEncode", true)[0]).PerformClick();
				// Waits, with 30000 as Pump's limit, for the dialog to set OK once encoding and
				// uploading finish.
				Assert.True(FormTestHelper.Pump(() => dlg.DialogResult == DialogResult.OK, 30000));
			}
			string video = Directory.GetFiles(Path.Combine(dir, "videos"), "video.xml", SearchOption.AllDirectories).Single();
			var doc = new XmlDocument();
			doc.Load(video);
			Assert.Equal("howto", doc.SelectSingleNode("/video/title").InnerText);
			Assert.StartsWith("http://example.com/", doc.SelectSingleNode("/video/description").InnerText);
			// The keywords are split at spaces into separate tags.
			Assert.Equal(new[] { "satsumemo", "howto" }, doc.SelectNodes("/video/tags/tag").Cast<XmlNode>().Select(n => n.InnerText));
			Assert.Equal("private", doc.SelectSingleNode("/video/privacyStatus").InnerText);
			// The file attribute names the uploaded video relative to video.xml's folder.
			Assert.True(new FileInfo(Path.Combine(Path.GetDirectoryName(video), doc.DocumentElement.GetAttribute("file"))).Length > 0);
		}

		[Fact]
		public void TokenOfNoAccountIsRefusedAndTheOptionsDialogOpens()
		{
			string dir = MakeService();
			// No account in accounts.xml has this token, so the service refuses it.
			Settings.Default.YoutubeAccessToken = "expired";
			string root = FormTestHelper.MakeSaveFolder("howto");
			bool asked = false;
			string shown = null;
			using (frmMain form = FormTestHelper.OpenMainForm(root))
			using (EvernoteTests.Answer<Form>(f =>
			{
				// A message box is recognized by its type name and closed with OK.
				if (f.GetType().Name == "MessageBoxForm") { asked = true; f.DialogResult = DialogResult.OK; }
			}))
			using (EvernoteTests.Answer<dlgOption>(f =>
			{
				shown = FormTestHelper.Find<Label>(f, "lblYouTubeName").Text;
				FormTestHelper.Find<Button>(f, "btnCancel").PerformClick();
			})) {
				ListView list = FormTestHelper.Find<ListView>(form, "listCaptures");
				Assert.True(FormTestHelper.Pump(() => list.VirtualListSize == 1));
				list.SelectedIndices.Add(0);
				EvernoteTests.Call(form, "menuSaveToYouTube_Click");
				form.Close();
			}
			Assert.True(asked);
			Assert.Equal("認証されていません", shown);
			// No videos folder means nothing was uploaded.
			Assert.False(Directory.Exists(Path.Combine(dir, "videos")));
		}
	}
}
