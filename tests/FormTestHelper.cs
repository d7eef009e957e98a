using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SatsuMemo.Properties;
using Xunit;

// Tests run one at a time: a child process that one test starts (the web stand-in, the agent)
// would otherwise inherit the pipes of an encoder another test is reading, and the encode would
// never see their end.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SatsuMemo.Tests
{
	// Tests that open windows share one UI at a time.
	[CollectionDefinition("UI", DisableParallelization = true)]
	public class UICollection { }

	static class FormTestHelper
	{
		// Runs the message loop until the condition holds or the time is up.
		public static bool Pump(Func<bool> inCondition, int inMilliseconds = 5000)
		{
			DateTime end = DateTime.Now.AddMilliseconds(inMilliseconds);
			while (DateTime.Now < end) {
				Application.DoEvents();
				Application.RaiseIdle(EventArgs.Empty);
				if (inCondition()) return true;
				System.Threading.Thread.Sleep(10);
			}
			return inCondition();
		}

		public static T Find<T>(Control inForm, string inName) where T : class
		{
			var field = inForm.GetType().GetField(inName, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
			return field?.GetValue(inForm) as T;
		}


		// Answers every message box with inAnswer and keeps their texts.
		public static Timer AnswerMessageBoxes(DialogResult inAnswer, List<string> outTexts)
		{
			var timer = new Timer { Interval = 50 };
			timer.Tick += (s, e) =>
			{
				foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) {
					FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
					if (text != null && f.DialogResult == DialogResult.None) {
						outTexts.Add((string)text.GetValue(f));
						f.DialogResult = inAnswer;
					}
				}
			};
			timer.Start();
			return timer;
		}

		// dlgEncodeMovie starts ffmpeg.exe beside the running program, here the test host.
		public static void EnsureEncoder()
		{
			File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ffmpeg.exe"), Path.Combine(Application.StartupPath, "ffmpeg.exe"), true);
		}

		// A save folder of its own with the given captures, written through the store.
		public static string MakeSaveFolder(params string[] inTitles)
		{
			string root = Path.Combine(Path.GetTempPath(), "satsumemo-test-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(root);
			foreach (string title in inTitles) {
				using (Bitmap bmp = new Bitmap(64, 48)) {
					using (Graphics g = Graphics.FromImage(bmp)) g.Clear(Color.CornflowerBlue);
					CaptureItem.CreateNew(root, bmp, new Dictionary<string, string> { { CaptureItem.InfoKey.Title, title } });
				}
			}
			return root;
		}

		// Opens the main window as Program does on the save folder; the trial alert of the first
		// activation is answered with Continue.
		public static frmMain OpenMainForm(string inSaveFolder)
		{
			Product.Default.SaveFolder = inSaveFolder;
			Settings.Default.LastUpdateCheck = DateTime.Now;
			Settings.Default.LastFocused = "";
			Timer timer = new Timer { Interval = 50 };
			timer.Tick += (s, e) =>
			{
				foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) {
					if (f is dlgTrialAlert) f.DialogResult = DialogResult.Cancel;
				}
			};
			timer.Start();
			frmMain form = new frmMain();
			form.Disposed += (s, e) => timer.Dispose();
			form.Show();
			Pump(() => false, 500);
			return form;
		}
	}
}
