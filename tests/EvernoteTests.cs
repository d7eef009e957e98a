/*
 * Tests sign-in from the options dialog and sending captures as notes, against an account folder
 * that the service code reads through the SATSUMEMO_EVERNOTE_DIR environment variable. Each test
 * writes that folder and clears the saved token and notebook settings. Windows opened along the
 * way, such as the authorization form, message boxes and the options dialog, are answered from
 * timers. They must be, because those windows are modal and hold the test thread in their own
 * message loop. Results are checked in dialog labels, in the settings, or in the note files
 * written under notes/<notebook guid>.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using SatsuMemo.Properties;
using Xunit;

namespace SatsuMemo.Tests
{
	/// <summary>
	/// Shares the UI collection so no other window-opening tests run alongside.
	/// </summary>
	[Collection("UI")]
	public class EvernoteTests
	{
		// The Evernote stand-in's folder: one account (token T1) with a default and a second notebook.
		static string MakeService()
		{
			// The folder name is unique per call, so notes written by one test never show up in
			// another.
			string dir = Path.Combine(Path.GetTempPath(), "satsumemo-test-en-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			File.WriteAllText(Path.Combine(dir, "account.xml"),
				"<account username='taro' name='Taro Yamada' token='T1' defaultNotebook='nb-default'>" +
				"<notebook guid='nb-default' name='Default'/><notebook guid='nb-work' name='Work'/></account>");
			Environment.SetEnvironmentVariable("SATSUMEMO_EVERNOTE_DIR", dir);
			// The settings are process-wide, so clearing them keeps an earlier test's sign-in from
			// carrying over.
			Settings.Default.EvernoteTokenMovie = "";
			Settings.Default.EvernoteNotebook = "";
			return dir;
		}

		// Answers each new window of type T from a timer of its own, as the user would.
		internal static Timer Answer<T>(Action<T> inAnswer) where T : Form
		{
			// The set ensures each window is answered once, even if it stays visible across later
			// ticks.
			var seen = new HashSet<Form>();
			var timer = new Timer { Interval = 100 };
			timer.Tick += (s, e) =>
			{
				// A snapshot is taken because answering can close windows while the open-forms
				// list is being walked.
				foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) {
					if (f is T && f.Visible && seen.Add(f)) inAnswer((T)f);
				}
			};
			timer.Start();
			return timer;
		}

		internal static void Call(object inTarget, string inHandler)
		{
			// Invokes a non-public handler by name with a null sender and empty event args.
			inTarget.GetType().GetMethod(inHandler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(inTarget, new object[] { null, EventArgs.Empty });
		}

		[Fact]
		public void SignInInTheOptionsDialogShowsTheAccount()
		{
			MakeService();
			using (var dlg = new dlgOption())
			using (Answer<ENGui.ENAuthForm>(f => ((Button)f.Controls["btnAllow"]).PerformClick())) {
				dlg.Show();
				Call(dlg, "btnAuthEvernote_Click");
				// The labels show the account's user name and display name from account.xml, and
				// the token is saved.
				Assert.Equal("taro", FormTestHelper.Find<Label>(dlg, "lblEvernoteID").Text);
				Assert.Equal("Taro Yamada", FormTestHelper.Find<Label>(dlg, "lblEvernoteUser").Text);
				Assert.Equal("T1", Settings.Default.EvernoteTokenMovie);
				dlg.Close();
			}
		}

		[Fact]
		public void SavedNotebookIsPreselectedAndTheDefaultStoresAnEmptyGuid()
		{
			MakeService();
			Settings.Default.EvernoteTokenMovie = "T1";
			Settings.Default.EvernoteNotebook = "nb-work";
			object preselected = null;
			using (var dlg = new dlgOption())
			using (Answer<dlgOption>(f =>
			{
				preselected = FormTestHelper.Find<ComboBox>(f, "cmbNoteBook").SelectedItem;
				FormTestHelper.Find<RadioButton>(f, "rbEvernoteDefault").Checked = true;
				FormTestHelper.Find<Button>(f, "btnOK").PerformClick();
			})) {
				// ShowDialog blocks, and the timer answers from inside its loop: it records the
				// preselected notebook, picks the default and presses OK.
				Assert.Equal(DialogResult.OK, dlg.ShowDialog());
			}
			Assert.Equal("Work", preselected);
			// Choosing the default notebook stores an empty string, not the default notebook's
			// guid.
			Assert.Equal("", Settings.Default.EvernoteNotebook);
		}

		[Fact]
		public void SendingWritesANoteForEachSelectedCaptureInTheChosenNotebook()
		{
			string dir = MakeService();
			Settings.Default.EvernoteTokenMovie = "T1";
			Settings.Default.EvernoteNotebook = "nb-work";
			string root = FormTestHelper.MakeSaveFolder("first", "second");
			foreach (string folder in Directory.GetDirectories(root)) {
				var item = new CaptureItem(folder);
				item.Info[CaptureItem.InfoKey.UserMemo] = "memo of " + item.Title;
				item.Info[CaptureItem.InfoKey.URL] = "http://example.com/" + item.Title;
				item.SaveInfo();
			}
			using (frmMain form = FormTestHelper.OpenMainForm(root)) {
				ListView list = FormTestHelper.Find<ListView>(form, "listCaptures");
				// Waits until the virtual list reports both captures before selecting them by
				// index.
				Assert.True(FormTestHelper.Pump(() => list.VirtualListSize == 2));
				list.SelectedIndices.Add(0);
				list.SelectedIndices.Add(1);
				Call(form, "menuSavetoEvernote_Click");
				form.Close();
			}
			// Each selected capture gives one note.xml under the chosen notebook's folder, holding
			// its title, memo, URL, an en-media image tag, and a resource file beside it.
			string[] notes = Directory.GetFiles(Path.Combine(dir, "notes", "nb-work"), "note.xml", SearchOption.AllDirectories);
			Assert.Equal(2, notes.Length);
			var titles = new List<string>();
			foreach (string file in notes) {
				var doc = new XmlDocument();
				doc.Load(file);
				string title = doc.SelectSingleNode("/note/title").InnerText;
				titles.Add(title);
				string content = doc.SelectSingleNode("/note/content").InnerText;
				Assert.Contains("memo of " + title, content);
				Assert.Contains("http://example.com/" + title, content);
				Assert.Contains("<en-media type=\"image/", content);
				string image = ((XmlElement)doc.SelectSingleNode("/note/resource")).GetAttribute("file");
				Assert.True(File.Exists(Path.Combine(Path.GetDirectoryName(file), image)));
			}
			titles.Sort();
			Assert.Equal(new[] { "first", "second" }, titles);
		}

		[Fact]
		public void SendingWithoutSignInAsksForItAndWritesNothingWhenCancelled()
		{
			string dir = MakeService();
			string root = FormTestHelper.MakeSaveFolder("first");
			bool asked = false;
			using (frmMain form = FormTestHelper.OpenMainForm(root))
			using (Answer<Form>(f =>
			{
				// The message box class is matched by type name; setting DialogResult closes the
				// modal box.
				if (f.GetType().Name == "MessageBoxForm") { asked = true; f.DialogResult = DialogResult.OK; }
			}))
			using (Answer<ENGui.ENAuthForm>(f => ((Button)f.Controls["btnDeny"]).PerformClick()))
			using (Answer<dlgOption>(f =>
			{
				Call(f, "btnAuthEvernote_Click");
				// Sign-in is tried and denied, then the dialog is cancelled, so no token is kept.
				FormTestHelper.Find<Button>(f, "btnCancel").PerformClick();
			})) {
				ListView list = FormTestHelper.Find<ListView>(form, "listCaptures");
				Assert.True(FormTestHelper.Pump(() => list.VirtualListSize == 1));
				list.SelectedIndices.Add(0);
				Call(form, "menuSavetoEvernote_Click");
				form.Close();
			}
			Assert.True(asked);
			Assert.Equal("", Settings.Default.EvernoteTokenMovie);
			// Nothing was sent, so the notes folder was never created.
			Assert.False(Directory.Exists(Path.Combine(dir, "notes")));
		}
	}
}
