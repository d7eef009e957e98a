/*
 * Previews an image and lets the user edit the tweet text, which starts out filled from Title and
 * SourceURL. Posting uploads the image through frmMain.SendFileToTwitPic, appends the returned
 * link and posts the status. It then stores the sent text in Tweet and closes with OK; any error
 * shows a message and keeps the dialog open.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

using SatsuMemoLib;

namespace SatsuMemo
{
	//画像つきでツイートする
	public class dlgTweet : frmBase
	{
		private PictureBox picImage;
		private TextBox txtTweet;
		private Button btnPost;
		private Button btnCancel;

		public string ImagePath { get; set; }
		public string SourceURL { get; set; }
		public string Title { get; set; }
		public string Tweet { get; set; }

		public dlgTweet()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			picImage = new PictureBox { Location = new Point(12, 12), Size = new Size(456, 260), SizeMode = PictureBoxSizeMode.Zoom, BorderStyle = BorderStyle.FixedSingle };
			txtTweet = new TextBox { Name = "txtTweet", Location = new Point(12, 282), Size = new Size(456, 80), Multiline = true, ScrollBars = ScrollBars.Vertical };
			btnPost = new Button { Name = "btnPost", Text = "投稿", Location = new Point(312, 374), Size = new Size(75, 25) };
			btnCancel = new Button { Text = "キャンセル", DialogResult = DialogResult.Cancel, Location = new Point(393, 374), Size = new Size(75, 25) };
			btnPost.Click += btnPost_Click;
			Controls.AddRange(new Control[] { picImage, txtTweet, btnPost, btnCancel });
			CancelButton = btnCancel;
			ClientSize = new Size(480, 411);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "Twitterに投稿";
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			//ファイルは呼び出し側が消すので、写しを表示する
			using (Image image = Image.FromFile(ImagePath))
			{
				// Once the using block ends, the displayed copy holds no lock on the file.
				picImage.Image = new Bitmap(image);
			}
			txtTweet.Text = (Title + " " + SourceURL).Trim();
		}

		private void btnPost_Click(object sender, EventArgs e)
		{
			Cursor = Cursors.WaitCursor;
			try
			{
				var auth = new TwitterAuth();
				AppUtils.SetupTwitterAuth(auth);
				//TwitPicに画像を上げて、そのリンクを本文に入れて投稿する
				XmlDocument doc = frmMain.SendFileToTwitPic(auth, ImagePath);
				// The link comes from the /image/url node of the upload reply; if the text box is
				// empty, the link alone is posted.
				string text = (txtTweet.Text.Trim() + " " + doc.SelectSingleNode("/image/url").InnerText).Trim();
				AppUtils.TwitterRequest(auth, "POST", "1.1/statuses/update.json", "status", text);
				Tweet = text;
				DialogResult = DialogResult.OK;
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, "投稿できませんでした\r\n" + ex.Message, Application.ProductName);
			}
			finally
			{
				Cursor = Cursors.Default;
			}
		}
	}
}
