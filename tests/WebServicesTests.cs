using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using SatsuMemo.Properties;
using SatsuMemoLib;
using Xunit;

namespace SatsuMemo.Tests
{
	// The stand-in web server (stubs/WebStandIn) on a free port, with a data folder of its own;
	// http:// requests of this process go through it as through http_proxy.
	sealed class WebStandIn : IDisposable
	{
		/// <summary>
		/// Base address cut from the server's first output line; it serves both as the proxy
		/// address and as the service URL the settings point at.
		/// </summary>
		public readonly string Url;
		/// <summary>
		/// A fresh folder per instance, so recordings of different instances don't mix; as a field
		/// initializer it is set before the constructor builds the arguments from it.
		/// </summary>
		public readonly string DataFolder = Path.Combine(Path.GetTempPath(), "webstandin-test-" + Guid.NewGuid().ToString("N"));
		private readonly Process mProcess;
		/// <summary>
		/// The default proxy in effect before this instance replaces it, captured at construction
		/// so Dispose can put it back.
		/// </summary>
		private readonly IWebProxy mProxy = WebRequest.DefaultWebProxy;

		public WebStandIn(params string[] inOptions)
		{
			string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "WebStandIn.exe");
			// Every argument, the executable path first, is wrapped in double quotes so paths with
			// spaces stay whole; port 0 lets the OS pick a free port, and inOptions follow the
			// fixed arguments.
			string args = string.Join(" ", new[] { exe, "--port", "0", "--data", DataFolder }.Concat(inOptions).Select(a => "\"" + a + "\""));
			// Standard output is redirected so the constructor can read the announced address, and
			// redirection needs UseShellExecute to be false.
			mProcess = Process.Start(new ProcessStartInfo("mono", args) { UseShellExecute = false, RedirectStandardOutput = true });
			Url = mProcess.StandardOutput.ReadLine().Substring("listening on ".Length);
			WebRequest.DefaultWebProxy = new WebProxy(Url);
		}

		public void Dispose()
		{
			// The proxy is restored before the process is killed, so later requests in this
			// process are not sent to a server that is gone.
			WebRequest.DefaultWebProxy = mProxy;
			mProcess.Kill();
			mProcess.Dispose();
		}
	}

	/// <summary>
	/// xUnit runs the tests of one collection one after another, which these need because they
	/// change process-wide state such as Settings.Default and the default proxy.
	/// </summary>
	[Collection("UI")]
	public class WebServicesTests
	{
		static bool UpdateCheck(frmMain inForm)
		{
			// UpdateCheck is a non-public instance method of frmMain, called by reflection with no
			// arguments; its result is unboxed as bool.
			return (bool)typeof(frmMain).GetMethod("UpdateCheck", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(inForm, null);
		}

		[Fact]
		public void OAuthSignatureMatchesTheSpecificationExample()
		{
			// OAuth 1.0a, Appendix A.5
			var auth = new TwitterAuth();
			string url, parameters;
			string signature = auth.GenerateSignature(new Uri("http://photos.example.net/photos?file=vacation.jpg&size=original"),
				"dpf43f3p2l4k3l03", "kd94hf93k423kf44", "nnpp935s01sl7vtp", "pfkkdhi9sl3r4s00", "GET", "1191242096", "kllo9940pd9333jh", out url, out parameters);
			Assert.Equal("tR3+Ty81lMeYAr/Fid0kMTYa/WM=", signature);
			// The query string is stripped from the base URL, and its parameters move into the
			// normalized parameter string instead.
			Assert.Equal("http://photos.example.net/photos", url);
			// Parameters are sorted by name, so file and size from the query end up first and last
			// around the oauth_ ones, each as name=value joined by &.
			Assert.Equal("file=vacation.jpg&oauth_consumer_key=dpf43f3p2l4k3l03&oauth_nonce=kllo9940pd9333jh&oauth_signature_method=HMAC-SHA1"
				+ "&oauth_timestamp=1191242096&oauth_token=nnpp935s01sl7vtp&oauth_version=1.0&size=original", parameters);
			// UrlEncode percent-encodes the UTF-8 bytes of non-ASCII text in uppercase hex, writes
			// a space as %20 and + as %2B, and leaves ~ as it is.
			Assert.Equal("%E3%81%82%20a%2Bb~", auth.UrlEncode("\u3042 a+b~"));
		}

		[Fact]
		public void TwitterSignsInOnceAndTweetsTheCaptureWithItsTwitPicLink()
		{
			using (var standIn = new WebStandIn())
			using (frmMain form = FormTestHelper.OpenMainForm(FormTestHelper.MakeSaveFolder("tweet me"))) {
				Settings.Default.TwitterURL = standIn.Url;
				Settings.Default.TwitterToken = "";
				ListView list = FormTestHelper.Find<ListView>(form, "listCaptures");
				Assert.True(FormTestHelper.Pump(() => list.VirtualListSize == 1));
				list.Items[0].Selected = true;
				int pinDialogs = 0;
				// A Windows Forms timer ticks on the UI thread even while a modal dialog runs its
				// loop, so it can answer the dialogs opened inside PerformClick below.
				var timer = new Timer { Interval = 50 };
				timer.Tick += (s, e) =>
				{
					foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) {
						// Checking for DialogResult.None keeps a PIN dialog that is already
						// closing from being counted or filled a second time.
						if (f.Text == "Twitterの認証" && f.DialogResult == DialogResult.None) {
							pinDialogs++;
							f.Controls["txtPin"].Text = "1234567";
							f.DialogResult = DialogResult.OK;
						} else if (f is dlgTweet && f.Controls["txtTweet"].Text == "tweet me") {
							f.Controls["txtTweet"].Text = "edited";
							((Button)f.Controls["btnPost"]).PerformClick();
						}
					}
				};
				timer.Start();
				var menu = FormTestHelper.Find<ToolStripMenuItem>(form, "menuSaveToTwitPic");
				// Two posts: the first signs in and uploads, and the second must reuse the stored
				// token, which the PIN dialog count of 1 checks.
				menu.PerformClick();
				menu.PerformClick();
				timer.Dispose();

				Assert.Equal(1, pinDialogs);
				Assert.Equal(2, Directory.GetFiles(Path.Combine(standIn.DataFolder, "twitpic")).Length);
				string[] tweets = Directory.GetFiles(Path.Combine(standIn.DataFolder, "tweets")).Select(File.ReadAllText).ToArray();
				Assert.Equal(2, tweets.Length);
				Assert.All(tweets, t => Assert.StartsWith("edited http://twitpic.com/", t));
				form.Close();
			}
		}

		[Fact]
		public void UpdateCheckShowsTheNewerVersionOfTheServer()
		{
			// The license store file is deleted first so no license left by another test is
			// present during the check.
			File.Delete(ProductLicense.StoreFile);
			var texts = new List<string>();
			using (new WebStandIn("--latest-version", "9.1.0.0", "--latest-date", "2026/12/01"))
			using (frmMain form = FormTestHelper.OpenMainForm(FormTestHelper.MakeSaveFolder()))
			using (FormTestHelper.AnswerMessageBoxes(DialogResult.No, texts)) {
				// UpdateCheck returns true when the server's version is newer, as here, and false
				// when it matches, as in the next test.
				Assert.True(UpdateCheck(form));
				Assert.Contains("9.1.0.0", texts.Single());
				Assert.Contains("2026/12/01", texts.Single());
				form.Close();
			}
		}

		[Fact]
		public void SameVersionOnTheServerIsUpToDate()
		{
			File.Delete(ProductLicense.StoreFile);
			string current = typeof(frmMain).Assembly.GetName().Version.ToString();
			using (new WebStandIn("--latest-version", current))
			using (frmMain form = FormTestHelper.OpenMainForm(FormTestHelper.MakeSaveFolder())) {
				// Reset to MinValue so the later assertion proves the check stored a fresh time
				// even though nothing newer was found.
				Settings.Default.LastUpdateCheck = DateTime.MinValue;
				Assert.False(UpdateCheck(form));
				Assert.True(Settings.Default.LastUpdateCheck > DateTime.Now.AddMinutes(-1));
				form.Close();
			}
		}

		// Photos IMG_1.png .. IMG_N.png, each 10 pixels wider and a day newer than the one before.
		static string MakePhotos(int inCount)
		{
			string folder = Path.Combine(Path.GetTempPath(), "smacom-test-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			for (int i = 1; i <= inCount; i++) {
				string path = Path.Combine(folder, "IMG_" + i + ".png");
				using (var bmp = new Bitmap(100 + i * 10, 80)) bmp.Save(path, ImageFormat.Png);
				// Example: with 7 photos, IMG_7.png is 170 pixels wide and the newest, which lets
				// the import tests tell which photo arrived.
				File.SetLastWriteTime(path, new DateTime(2026, 1, i));
			}
			return folder;
		}

		static frmMain OpenForSMACom(WebStandIn inStandIn, string inPassword, out string outSaveFolder)
		{
			Settings.Default.SMAComURL = inStandIn.Url + "smacom/";
			Settings.Default.SMAComPassword = inPassword;
			// Auto resize off keeps an imported image at its original pixel size, which the tests
			// compare against.
			Settings.Default.SMAComAutoResize = false;
			outSaveFolder = FormTestHelper.MakeSaveFolder();
			return FormTestHelper.OpenMainForm(outSaveFolder);
		}

		static Size ImportedImageSize(string inSaveFolder)
		{
			// Single requires exactly one capture folder, that is, exactly one imported photo.
			return new CaptureItem(Directory.GetDirectories(inSaveFolder).Single()).Image.Size;
		}

		[Fact]
		public void SmartphoneNewestPhotoBecomesTheFocusedCapture()
		{
			string root;
			using (var standIn = new WebStandIn("--smacom-folder", MakePhotos(7), "--smacom-password", "pw"))
			using (frmMain form = OpenForSMACom(standIn, "pw", out root)) {
				ListView list = FormTestHelper.Find<ListView>(form, "listCaptures");
				FormTestHelper.Find<ToolStripMenuItem>(form, "menuSMAComTopOne").PerformClick();
				Assert.True(FormTestHelper.Pump(() => list.VirtualListSize == 1));
				// 170 wide is IMG_7 (100 + 7 × 10), the newest of the seven photos.
				Assert.Equal(new Size(170, 80), ImportedImageSize(root));
				Assert.Equal(0, list.FocusedItem.Index);
				form.Close();
			}
		}

		[Fact]
		public void SmartphoneWithAWrongPasswordImportsNothingAndSaysWhy()
		{
			string root;
			var texts = new List<string>();
			using (var standIn = new WebStandIn("--smacom-folder", MakePhotos(1), "--smacom-password", "pw"))
			using (frmMain form = OpenForSMACom(standIn, "wrong", out root))
			using (FormTestHelper.AnswerMessageBoxes(DialogResult.OK, texts)) {
				FormTestHelper.Find<ToolStripMenuItem>(form, "menuSMAComTopOne").PerformClick();
				// The failure is reported in a message box that mentions the password, and no
				// capture folder is created.
				Assert.True(FormTestHelper.Pump(() => texts.Count == 1));
				Assert.Contains("パスワード", texts[0]);
				Assert.Empty(Directory.GetDirectories(root));
				form.Close();
			}
		}

		[Fact]
		public void SmartphoneListPagesFiveAtATimeAndImportsTheClickedPhoto()
		{
			string root;
			using (var standIn = new WebStandIn("--smacom-folder", MakePhotos(7), "--smacom-password", "pw"))
			using (frmMain form = OpenForSMACom(standIn, "pw", out root)) {
				var menu = FormTestHelper.Find<ToolStripMenuItem>(form, "menuSMAComTopFive");
				var slider = FormTestHelper.Find<ToolStripTrackBar>(form, "sliderSMAComPage");
				// The DropDownOpening handler is invoked directly, with the menu as sender, to
				// start the listing without showing the drop-down.
				typeof(frmMain).GetMethod("menuSMAComTopFive_DropDownOpening", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { menu, EventArgs.Empty });
				// Six items: the five newest photos, IMG_7 down to IMG_3, plus the page slider.
				Assert.True(FormTestHelper.Pump(() => menu.DropDownItems.Count == 6));
				Assert.Equal("IMG_7.png", menu.DropDownItems[0].Text);
				Assert.NotNull(menu.DropDownItems[0].Image);
				// Value 1 is the second page, holding IMG_2 and IMG_1 plus the slider, three items
				// in all.
				slider.TrackBar.Value = 1;
				Assert.True(FormTestHelper.Pump(() => menu.DropDownItems.Count == 3 && menu.DropDownItems[0].Text == "IMG_2.png"));
				// Item 1 on that page is IMG_1, so the imported image is 110 wide.
				menu.DropDownItems[1].PerformClick();
				Assert.True(FormTestHelper.Pump(() => Directory.GetDirectories(root).Length == 1));
				Assert.Equal(new Size(110, 80), ImportedImageSize(root));
				form.Close();
			}
		}

		[Fact]
		public void SmartphoneListSliderStandsInTheLastOpenedMenuAloneAndKeepsItsWidth()
		{
			string root, photos = MakePhotos(7);
			using (var standIn = new WebStandIn("--smacom-folder", photos, "--smacom-password", "pw"))
			using (frmMain form = OpenForSMACom(standIn, "pw", out root)) {
				var menu = FormTestHelper.Find<ToolStripMenuItem>(form, "menuSMAComTopFive");
				var button = FormTestHelper.Find<ToolStripMenuItem>(form, "pdmSMAComTopFive");
				var slider = FormTestHelper.Find<ToolStripTrackBar>(form, "sliderSMAComPage");
				var widths = new List<int>();
				// Opening the menu, then the button's drop-down, then the menu again shows whether
				// the single slider moves to whichever drop-down was opened last.
				foreach (ToolStripMenuItem m in new[] { menu, button, menu }) {
					m.ShowDropDown();
					Assert.True(FormTestHelper.Pump(() => m.DropDownItems.Count == 6));
					widths.Add(m.DropDown.Width);
					m.HideDropDown();
				}
				// The slider ends up in the last opened menu, after the five photos, and no longer
				// in the button's drop-down.
				Assert.Same(slider, menu.DropDownItems[5]);
				Assert.DoesNotContain(slider, button.DropDownItems.Cast<ToolStripItem>());
				Assert.Equal(widths[0], widths[2]);
				// after a multi-page listing, a failed listing and a one-page listing leave no slider
				Settings.Default.SMAComPassword = "wrong";
				menu.ShowDropDown();
				// With a wrong password, the first item carries the error text instead of a photo.
				Assert.True(FormTestHelper.Pump(() => menu.DropDownItems[0].Text.Contains("パスワード")));
				Assert.DoesNotContain(slider, menu.DropDownItems.Cast<ToolStripItem>());
				menu.HideDropDown();
				Settings.Default.SMAComPassword = "pw";
				menu.ShowDropDown();
				Assert.True(FormTestHelper.Pump(() => menu.DropDownItems.Count == 6));
				menu.HideDropDown();
				// Removing the two newest photos leaves five, one page, so the list starts at
				// IMG_5 and has five items and no slider.
				File.Delete(Path.Combine(photos, "IMG_7.png"));
				File.Delete(Path.Combine(photos, "IMG_6.png"));
				menu.ShowDropDown();
				Assert.True(FormTestHelper.Pump(() => menu.DropDownItems[0].Text == "IMG_5.png"));
				Assert.Equal(5, menu.DropDownItems.Count);
				menu.HideDropDown();
				form.Close();
			}
		}

		[Fact]
		public void KnownSmartphoneConnectionsComeFromTheirFile()
		{
			File.Delete(SMAComUtils.ConnectionFile);
			// When the file is missing, GetConnectionNodes returns an empty list rather than
			// failing.
			Assert.Equal(0, SMAComUtils.GetConnectionNodes().Count);
			Directory.CreateDirectory(Path.GetDirectoryName(SMAComUtils.ConnectionFile));
			File.WriteAllText(SMAComUtils.ConnectionFile, "<Connections><Connection><Name>phone</Name><Url>http://127.0.0.1:8080/smacom/</Url><Password>pw</Password></Connection></Connections>");
			XmlNodeList nodes = SMAComUtils.GetConnectionNodes();
			// The file is deleted before the assertions so it is gone even if they fail.
			File.Delete(SMAComUtils.ConnectionFile);
			Assert.Equal("phone", nodes.Cast<XmlNode>().Single()["Name"].InnerText);
			Assert.Equal("pw", nodes[0]["Password"].InnerText);
		}
	}
}
