using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using SatsuMemo.Properties;
using SatsuMemoLib;
using Xunit;

namespace SatsuMemo.Tests
{
	// The stand-in web server (stubs/WebStandIn) on a free port, with a data folder of its own;
	// http:// requests of this process go through it as through http_proxy.
	sealed class WebStandIn : IDisposable
	{
		public readonly string Url;
		public readonly string DataFolder = Path.Combine(Path.GetTempPath(), "webstandin-test-" + Guid.NewGuid().ToString("N"));
		private readonly Process mProcess;
		private readonly IWebProxy mProxy = WebRequest.DefaultWebProxy;

		public WebStandIn(params string[] inOptions)
		{
			string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "WebStandIn.exe");
			string args = string.Join(" ", new[] { exe, "--port", "0", "--data", DataFolder }.Concat(inOptions).Select(a => "\"" + a + "\""));
			mProcess = Process.Start(new ProcessStartInfo("mono", args) { UseShellExecute = false, RedirectStandardOutput = true });
			Url = mProcess.StandardOutput.ReadLine().Substring("listening on ".Length);
			WebRequest.DefaultWebProxy = new WebProxy(Url);
		}

		public void Dispose()
		{
			WebRequest.DefaultWebProxy = mProxy;
			mProcess.Kill();
			mProcess.Dispose();
		}
	}

	[Collection("UI")]
	public class WebServicesTests
	{
		// Answers every message box with inAnswer and keeps their texts.
		static Timer AnswerMessageBoxes(DialogResult inAnswer, List<string> outTexts)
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

		static bool UpdateCheck(frmMain inForm)
		{
			return (bool)typeof(frmMain).GetMethod("UpdateCheck", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(inForm, null);
		}

		[Fact]
		public void UpdateCheckShowsTheNewerVersionOfTheServer()
		{
			File.Delete(ProductLicense.StoreFile);
			var texts = new List<string>();
			using (new WebStandIn("--latest-version", "9.1.0.0", "--latest-date", "2026/12/01"))
			using (frmMain form = FormTestHelper.OpenMainForm(FormTestHelper.MakeSaveFolder()))
			using (AnswerMessageBoxes(DialogResult.No, texts)) {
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
				Settings.Default.LastUpdateCheck = DateTime.MinValue;
				Assert.False(UpdateCheck(form));
				Assert.True(Settings.Default.LastUpdateCheck > DateTime.Now.AddMinutes(-1));
				form.Close();
			}
		}
	}
}
