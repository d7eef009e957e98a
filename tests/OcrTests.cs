/*
 * Runs the main form's text-recognition command and its key check, closing the modal dialogs each
 * one opens from a 100 ms timer whose Tick runs inside the dialog's message loop. The first test
 * draws two lines of text into a new capture and expects both lines in the result dialog and in
 * the capture's saved info. The second clears the key and expects the options dialog to open on
 * its key tab.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SatsuMemo.Properties;
using Xunit;

namespace SatsuMemo.Tests
{
	[Collection("UI")]
	public class OcrTests
	{
		static object Call(frmMain inForm, string inName, params object[] inArgs)
		{
			return typeof(frmMain).GetMethod(inName, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(inForm, inArgs);
		}

		// 一覧の一件目にフォーカスした状態でメイン画面を開く
		static frmMain OpenWithCapture(string inRoot)
		{
			frmMain form = FormTestHelper.OpenMainForm(inRoot);
			ListView list = FormTestHelper.Find<ListView>(form, "listCaptures");
			// Waits until the list holds the single capture before focusing it.
			Assert.True(FormTestHelper.Pump(() => list.VirtualListSize == 1));
			list.FocusedItem = list.Items[0];
			return form;
		}

		[Fact]
		public void OcrReadsTheTwoPrintedLinesIntoTheCaptureInfo()
		{
			string root = Path.Combine(Path.GetTempPath(), "satsumemo-ocr-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(root);
			using (Bitmap bmp = new Bitmap(640, 200))
			using (Graphics g = Graphics.FromImage(bmp))
			using (Font font = new Font("DejaVu Sans", 28)) {
				g.Clear(Color.White);
				g.DrawString("Memo about apples", font, Brushes.Black, 20, 30);
				g.DrawString("Second line 2026", font, Brushes.Black, 20, 110);
				CaptureItem.CreateNew(root, bmp, null);
			}
			Settings.Default.GoogleServiceKey = "{\"type\": \"service_account\"}";
			string shown = null;
			using (Timer timer = new Timer { Interval = 100 })
			using (frmMain form = OpenWithCapture(root)) {
				timer.Tick += (s, e) =>
				{
					// The result dialog is found by its title; its first text box holds the
					// recognised text, and OK closes it.
					foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Text == "文字解析").ToList()) {
						shown = f.Controls.OfType<TextBox>().First().Text;
						f.DialogResult = DialogResult.OK;
					}
				};
				timer.Start();
				Call(form, "cmOCR_Click", null, EventArgs.Empty);
				form.Close();
			}
			Assert.Contains("Memo about apples", shown);
			Assert.Contains("Second line 2026", shown);
			string saved = new CaptureItem(Directory.GetDirectories(root)[0]).Info[CaptureItem.InfoKey.TextOCR];
			// Doubled line breaks are collapsed before comparing, so blank lines between the
			// recognised lines do not matter.
			Assert.Equal("Memo about apples\nSecond line 2026\n", saved.Replace("\n\n", "\n"));
		}

		[Fact]
		public void OcrWithoutKeyOpensTheServiceTabAndIsRefusedWhenCancelled()
		{
			Settings.Default.GoogleServiceKey = "";
			TabPage page = null;
			using (Timer timer = new Timer { Interval = 100 })
			using (frmMain form = OpenWithCapture(FormTestHelper.MakeSaveFolder("a"))) {
				timer.Tick += (s, e) =>
				{
					// Every modal form is cancelled, and the options dialog's selected tab is
					// recorded on the way.
					foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList()) {
						if (f is dlgOption) page = FormTestHelper.Find<TabControl>(f, "tabCustom").SelectedTab;
						f.DialogResult = DialogResult.Cancel;
					}
				};
				timer.Start();
				// Cancelling the options dialog leaves no key, so the check must return false.
				Assert.False((bool)Call(form, "CanExecuteOCR"));
				Assert.Equal("pageGoogleServiceKey", page.Name);
				form.Close();
			}
		}
	}
}
