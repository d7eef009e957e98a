/*
 * Checks how captures are composed and written out: images cut to the save area, output naming and
 * format, clipboard copy, saving one or several files, mail messages, dragging files out, and PDF
 * export and import. OutputTestHelper adds a red line right of the 64x48 image and a save area to
 * a capture made by FormTestHelper. It also answers file dialogs from a timer and opens the main
 * form with the first captures selected. The UI tests drive menu items and private handlers by
 * reflection and read the results back from disk or the clipboard, while ComposedImageTests use
 * CaptureItem alone.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using SatsuMemo.Properties;
using SatsuMemoLib;
using Xunit;

namespace SatsuMemo.Tests
{
	// The capture of FormTestHelper (64x48, blue) with a red line outside the image (x 40..60)
	// and, where given, a save area.
	static class OutputTestHelper
	{
		public static CaptureItem AddObjects(string inFolder, Rectangle inClipArea)
		{
			// Reloads the capture from disk, replaces all of its objects with the one line and
			// sets the save area, then writes it back.
			CaptureItem item = new CaptureItem(inFolder);
			// In coordinates centred on the image, which spans x -32 to 31, the line from 40 to 60
			// lies wholly outside it.
			var line = new DOLine { StartPoint = new PointF(40, 0), EndPoint = new PointF(60, 0), LineWidth = 6, ForeColor = Color.Red };
			item.Shapes.InnerXml = DrawObjectUtils.SaveObjectsToString(new List<DrawObject> { line });
			item.ClipArea = inClipArea;
			item.SaveInfo();
			return item;
		}

		// Answers the next file or folder dialog with its accept button, as a user's click would.
		public static Timer AnswerDialog(bool inAccept = true)
		{
			// The caller must dispose the timer to stop the answering; the tests wrap each call in
			// a using block.
			Timer timer = new Timer { Interval = 100 };
			timer.Tick += (s, e) =>
			{
				// Dialogs are matched by the full name of the internal form class behind the
				// common dialogs, which cannot be named in code.
				foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) {
					// Answered again on each tick until it has closed: a click before it is ready is lost.
					if (f.GetType().FullName == "System.Windows.Forms.CommonDialog+DialogForm" && f.Visible) {
						if (inAccept) ((Button)f.AcceptButton).PerformClick();
						else ((Button)f.CancelButton).PerformClick();
					}
				}
			};
			timer.Start();
			return timer;
		}

		public static void Invoke(frmMain inForm, string inHandler)
		{
			// The form itself is passed as the sender.
			typeof(frmMain).GetMethod(inHandler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(inForm, new object[] { inForm, EventArgs.Empty });
		}

		public static frmMain OpenWithSelection(string inRoot, int inCount)
		{
			frmMain form = FormTestHelper.OpenMainForm(inRoot);
			ListView list = FormTestHelper.Find<ListView>(form, "listCaptures");
			FormTestHelper.Pump(() => list.VirtualListSize == inCount);
			// Selects the first inCount rows.
			for (int i = 0; i < inCount; i++) list.SelectedIndices.Add(i);
			return form;
		}
	}

	public class ComposedImageTests
	{
		[Fact]
		public void ComposedImageIsCutToTheSaveArea()
		{
			string root = FormTestHelper.MakeSaveFolder("a");
			CaptureItem item = OutputTestHelper.AddObjects(Directory.GetDirectories(root)[0], new Rectangle(30, -10, 40, 20));
			Bitmap image = (Bitmap)item.ComposedImage;
			Assert.Equal(new Size(40, 20), image.Size);
			// Save area (30, -10, 40, 20) starts two pixels inside the right edge: x 30 (pixel 0)
			// is image blue, x 35 (pixel 5) is outside the image and white, and x 50, y 0 (pixel
			// 20, 10) is on the line.
			Assert.Equal(Color.CornflowerBlue.ToArgb(), image.GetPixel(0, 2).ToArgb());
			Assert.Equal(Color.White.ToArgb(), image.GetPixel(5, 2).ToArgb());
			Assert.Equal(Color.Red.ToArgb(), image.GetPixel(20, 10).ToArgb());
		}

		[Fact]
		public void EmptySaveAreaCoversTheObjectsOutsideTheImage()
		{
			string root = FormTestHelper.MakeSaveFolder("a");
			CaptureItem item = OutputTestHelper.AddObjects(Directory.GetDirectories(root)[0], Rectangle.Empty);
			Bitmap image = (Bitmap)item.ComposedImage;
			// -32..63 wide (the line's end and half its width), the image's 48 high
			Assert.Equal(new Size(95, 48), image.Size);
			// Pixel 82 is x -32 + 82 = 50, on the line at y 0.
			Assert.Equal(Color.Red.ToArgb(), image.GetPixel(82, 24).ToArgb());
		}

		[Fact]
		public void MonochromeGreysTheBackgroundNotTheObjects()
		{
			string root = FormTestHelper.MakeSaveFolder("a");
			CaptureItem item = OutputTestHelper.AddObjects(Directory.GetDirectories(root)[0], Rectangle.Empty);
			item.Monochrome = true;
			Bitmap image = (Bitmap)item.ComposedImage;
			// Pixel (10, 10) lies inside the image, so it must be grey while the line stays pure
			// red.
			Color back = image.GetPixel(10, 10);
			Assert.True(back.R == back.G && back.G == back.B);
			Assert.Equal(Color.Red.ToArgb(), image.GetPixel(82, 24).ToArgb());
		}
	}

	[Collection("UI")]
	public class OutputTests
	{
		private static string Magic(string inFile)
		{
			// Names a file's format from the standard signature in its first two bytes, or returns
			// ? when none matches.
			byte[] b = File.ReadAllBytes(inFile);
			if (b[0] == 0x89 && b[1] == 'P') return "png";
			if (b[0] == 0xFF && b[1] == 0xD8) return "jpeg";
			if (b[0] == 'G' && b[1] == 'I') return "gif";
			if ((b[0] == 'I' && b[1] == 'I') || (b[0] == 'M' && b[1] == 'M')) return "tiff";
			if (b[0] == 'B' && b[1] == 'M') return "bmp";
			return "?";
		}

		[Fact]
		public void OutputOptionsNameAndTypeTheOutputFile()
		{
			string root = FormTestHelper.MakeSaveFolder("タイトル");
			// A 16x16 save area wholly inside the image.
			OutputTestHelper.AddObjects(Directory.GetDirectories(root)[0], new Rectangle(-8, -8, 16, 16));
			using (frmMain form = OutputTestHelper.OpenWithSelection(root, 1)) {
				// Clicking the menu bar items must also check their context-menu twins, and
				// picking JPEG must uncheck PNG.
				FormTestHelper.Find<ToolStripMenuItem>(form, "menuUseTitleForFilename").PerformClick();
				FormTestHelper.Find<ToolStripMenuItem>(form, "cmOutputImageTypeJpeg").PerformClick();
				Assert.True(FormTestHelper.Find<ToolStripMenuItem>(form, "cmUseTitleForFilename").Checked);
				Assert.False(FormTestHelper.Find<ToolStripMenuItem>(form, "menuOutputImageTypePng").Checked);
				CaptureItem item = new CaptureItem(Directory.GetDirectories(root)[0]);
				string file = item.CreateImageFileForOutput();
				// With the title option on, the file name starts with the capture's title.
				Assert.StartsWith("タイトル", Path.GetFileName(file));
				Assert.Equal(".jpg", Path.GetExtension(file));
				Assert.Equal("jpeg", Magic(file));

				// Auto: the smaller of PNG and JPEG (a plain 16x16 area is smaller as PNG)
				FormTestHelper.Find<ToolStripMenuItem>(form, "menuAutoGenerateFilename").PerformClick();
				FormTestHelper.Find<ToolStripMenuItem>(form, "menuOutputImageTypeAuto").PerformClick();
				file = item.CreateImageFileForOutput();
				// Automatic names are sixteen digits with an optional _n suffix.
				Assert.Matches(@"^\d{16}(_\d+)?\.png$", Path.GetFileName(file));
				Assert.Equal(new Size(16, 16), Image.FromFile(file).Size);
				// The test expects the automatic type to be stored as 0.
				Assert.Equal(0, Settings.Default.OutputImageType);
				form.Close();
			}
		}

		[Fact]
		public void CopyPutsTheOutputImageAndItsPathOnTheClipboard()
		{
			string root = FormTestHelper.MakeSaveFolder("a");
			OutputTestHelper.AddObjects(Directory.GetDirectories(root)[0], new Rectangle(30, -10, 40, 20));
			using (frmMain form = OutputTestHelper.OpenWithSelection(root, 1)) {
				// The list gets the focus so that the copy command acts on the selected capture.
				FormTestHelper.Find<ListView>(form, "listCaptures").Focus();
				FormTestHelper.Find<ToolStripMenuItem>(form, "menuSaveToClipboard").PerformClick();
				string path = Clipboard.GetText();
				// Mono's X clipboard carries no bitmap: the image is read back through the path.
				Assert.Equal(path, Clipboard.GetData("jp.co.bravonix.satsumemo.copy.filename"));
				Assert.Equal(new Size(40, 20), Image.FromFile(path).Size);
				form.Close();
			}
		}

		[Fact]
		public void SaveToDiskWritesTheFormatOfTheChosenFilter()
		{
			string root = FormTestHelper.MakeSaveFolder("a");
			OutputTestHelper.AddObjects(Directory.GetDirectories(root)[0], new Rectangle(30, -10, 40, 20));
			string target = Path.Combine(root, "out.img");
			using (frmMain form = OutputTestHelper.OpenWithSelection(root, 1)) {
				SaveFileDialog dialog = FormTestHelper.Find<SaveFileDialog>(form, "saveImageFileDialog");
				dialog.FileName = target;
				// Cancelling the dialog must write nothing.
				using (OutputTestHelper.AnswerDialog(false)) OutputTestHelper.Invoke(form, "menuSavetoDisk_Click");
				Assert.False(File.Exists(target));

				var formats = new[] { "png", "jpeg", "gif", "tiff", "bmp" };
				// Filter indices 1 to 5 are expected to give PNG, JPEG, GIF, TIFF and BMP; the
				// .img name carries no hint, so only the bytes show the format.
				for (int i = 1; i <= formats.Length; i++) {
					dialog.FileName = target;
					dialog.FilterIndex = i;
					using (OutputTestHelper.AnswerDialog()) OutputTestHelper.Invoke(form, "menuSavetoDisk_Click");
					Assert.Equal(formats[i - 1], Magic(target));
					// The image is read through a memory stream so the file is not held open and
					// can be deleted next.
					using (Image image = Image.FromStream(new MemoryStream(File.ReadAllBytes(target)))) Assert.Equal(new Size(40, 20), image.Size);
					File.Delete(target);
				}
				form.Close();
			}
		}

		[Fact]
		public void SaveSeveralWritesEachIntoTheChosenFolder()
		{
			string root = FormTestHelper.MakeSaveFolder("a", "b", "c");
			string target = Path.Combine(root, "out");
			Directory.CreateDirectory(target);
			using (frmMain form = OutputTestHelper.OpenWithSelection(root, 3)) {
				// Waits until the form has a current capture, so the line below is added to that
				// capture.
				Assert.True(FormTestHelper.Pump(() => !string.IsNullOrEmpty(FormTestHelper.Find<string>(form, "mCurrentCaptureID"))));
				// A line just drawn on the edited capture, not yet saved
				FormTestHelper.Find<List<DrawObject>>(form, "mObjects").Add(new DOLine { StartPoint = new PointF(-20, 0), EndPoint = new PointF(20, 0), LineWidth = 6, ForeColor = Color.Red });
				FormTestHelper.Find<FolderBrowserDialog>(form, "folderBrowserDialog1").SelectedPath = target;
				// With several captures selected, a folder is asked for instead of a file name.
				using (OutputTestHelper.AnswerDialog()) OutputTestHelper.Invoke(form, "menuSavetoDisk_Click");
				string[] files = Directory.GetFiles(target, "*.png");
				Assert.Equal(3, files.Length);
				// The line spans x -20 to 20 at y 0, covering the centre pixel (32, 24); exactly
				// one of the three files, the edited capture's, must show it.
				Assert.Single(files, f => { using (Bitmap bmp = new Bitmap(f)) return bmp.GetPixel(32, 24).ToArgb() == Color.Red.ToArgb(); });
				form.Close();
			}
		}

		[Fact]
		public void SendMailWritesAMessageWithTheOutputFilesAttached()
		{
			string root = FormTestHelper.MakeSaveFolder("a", "b");
			Settings.Default.OutputFilenameType = 0;
			// Going one second back allows for the file time's resolution while still finding only
			// the message written by this test.
			DateTime start = DateTime.Now.AddSeconds(-1);
			using (frmMain form = OutputTestHelper.OpenWithSelection(root, 2)) {
				FormTestHelper.Find<ToolStripMenuItem>(form, "menuSendMail").PerformClick();
				string eml = Directory.GetFiles(Common.GetTemporaryFolder(), "*.eml").Single(f => File.GetLastWriteTime(f) >= start);
				string text = File.ReadAllText(eml);
				// Each attachment header carries a UTF-8, base64-encoded filename; the body after
				// the blank line runs up to the next '-', which base64 never contains, so it stops
				// at the MIME boundary.
				var parts = Regex.Matches(text, "filename=\"=\\?utf-8\\?B\\?([^?]*)\\?=\"\r\n\r\n([^-]*)");
				Assert.Equal(2, parts.Count);
				foreach (Match part in parts) {
					string name = System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(part.Groups[1].Value));
					// Convert.FromBase64String skips the line breaks within the body; each
					// attachment must equal the output file of the same name in the temporary
					// folder.
					byte[] data = Convert.FromBase64String(part.Groups[2].Value);
					Assert.Equal(File.ReadAllBytes(Path.Combine(Common.GetTemporaryFolder(), name)), data);
				}
				form.Close();
			}
		}

		[Fact]
		public void DragOutDropsTheOutputFilesMarkedAsOurs()
		{
			string root = FormTestHelper.MakeSaveFolder("a");
			string[] dropped = null;
			bool ours = false;
			using (frmMain form = OutputTestHelper.OpenWithSelection(root, 1))
			using (Form target = new Form { AllowDrop = true, StartPosition = FormStartPosition.Manual, Bounds = new Rectangle(400, 300, 200, 150) }) {
				// The drop target sits at screen position 400,300, and the pointer is later
				// pressed inside it.
				target.DragEnter += (s, e) => e.Effect = DragDropEffects.Copy;
				target.DragDrop += (s, e) => {
					dropped = (string[])e.Data.GetData(DataFormats.FileDrop);
					ours = e.Data.GetDataPresent("jp.co.bravonix.satsumemo.drag");
				};
				target.Show();
				// Gives the target window time to appear before the pointer moves.
				FormTestHelper.Pump(() => false, 300);
				// The user holds the button down, and once the drag has begun moves over the other
				// window and lets go there.
				var dragging = new System.Threading.ManualResetEvent(false);
				// QueryContinueDrag fires only once the drag loop is running, which releases the
				// user thread.
				FormTestHelper.Find<ListView>(form, "listCaptures").QueryContinueDrag += (s, e) => dragging.Set();
				Process.Start("xdotool", "mousemove 420 320 mousedown 1").WaitForExit();
				// DoDragDrop blocks the UI thread until the drop, so the pointer moves and the
				// release come from this thread, which waits at most 10 s for the drag to begin.
				var user = new System.Threading.Thread(() => {
					dragging.WaitOne(10000);
					Process.Start("sh", "-c \"xdotool mousemove 450 350; sleep 0.3; xdotool mousemove 480 380; sleep 0.3; xdotool mouseup 1\"").WaitForExit();
				});
				user.Start();
				typeof(frmMain).GetMethod("listCaptures_ItemDrag", BindingFlags.NonPublic | BindingFlags.Instance)
					.Invoke(form, new object[] { form, new ItemDragEventArgs(MouseButtons.Left) });
				user.Join();
				FormTestHelper.Pump(() => dropped != null, 2000);
				// Besides the file list, the drop must carry the application's own drag format,
				// with one file at the full 64x48 size.
				Assert.True(ours);
				Assert.Single(dropped);
				Assert.Equal(new Size(64, 48), Image.FromFile(dropped[0]).Size);
				form.Close();
			}
		}

		[Fact]
		public void PdfExportThenImportMakesOneCaptureAPage()
		{
			string root = FormTestHelper.MakeSaveFolder("a", "b");
			string[] folders = Directory.GetDirectories(root);
			OutputTestHelper.AddObjects(folders[0], new Rectangle(30, -10, 40, 20));
			// A folder of its own: Mono's file dialog can lock up when Open is clicked while it is
			// still making thumbnails of a big folder such as /tmp.
			string pdf = Path.Combine(root + "-pdf", "export.pdf");
			Directory.CreateDirectory(root + "-pdf");
			using (frmMain form = OutputTestHelper.OpenWithSelection(root, 2)) {
				FormTestHelper.Find<SaveFileDialog>(form, "savePDFFileDialog").FileName = pdf;
				using (OutputTestHelper.AnswerDialog()) FormTestHelper.Find<ToolStripMenuItem>(form, "menuSaveToPDF").PerformClick();
				Assert.True(File.Exists(pdf));

				FormTestHelper.Find<OpenFileDialog>(form, "openImportFileDialog").FileName = pdf;
				using (OutputTestHelper.AnswerDialog()) OutputTestHelper.Invoke(form, "menuImportFromFile_Click");
				// Importing the two-page PDF adds one capture per page to the two captures already
				// there.
				Assert.Equal(4, FormTestHelper.Find<ListView>(form, "listCaptures").VirtualListSize);
				var pages = Directory.GetDirectories(root).Except(folders).Select(f => new CaptureItem(f)).OrderBy(c => c.Title).ToList();
				Assert.Equal(new[] { Path.GetFileName(pdf) + " - 1", Path.GetFileName(pdf) + " - 2" }, pages.Select(c => c.Title));
				// Sizes are compared sorted by width, so the order of the imported pages does not
				// matter: the clipped capture gives 40x20 and the other 64x48.
				Assert.Equal(new[] { new Size(40, 20), new Size(64, 48) }, pages.Select(c => c.Image.Size).OrderBy(z => z.Width));
				form.Close();
			}
		}
	}
}
