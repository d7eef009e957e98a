/*
 * Tests frmMain's capture and send-to-application commands against a separate agent process, which
 * each test starts when it needs it. StartAgent writes the receivers file, launches the agent from
 * the test build output and waits until InstanceController.BringToFront stops throwing; Dispose
 * kills the agent after the test, so the next test can start its own. The tests invoke private
 * handlers through Call and check what lands on disk: capture folders under the save root, and
 * files in each receiver's folder.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace SatsuMemo.Tests
{
	// Capture and send to app through frmMain's handlers, against the agent stand-in started here
	// (its IPC name is fixed: one agent at a time).
	[Collection("UI")]
	public class AgentTests : IDisposable
	{
		/// <summary>
		/// The agent started by StartAgent; it stays null in tests that never start one, and
		/// Dispose only kills it if it is still running.
		/// </summary>
		Process mAgent;

		// The stand-in as its build leaves it, with the receivers given ("app<TAB>title<TAB>folder").
		void StartAgent(params string[] inReceivers)
		{
			// One receiver per line, so the receivers given are written in the order in which the
			// menus are expected to list them.
			string file = Path.Combine(FormTestHelper.MakeSaveFolder(), "receivers.txt");
			File.WriteAllLines(file, inReceivers);
			// Trimming the trailing separator matters: without it GetDirectoryName returns the
			// same folder. For a base of ".../tests/bin/Debug/net48/", config becomes "Debug".
			string bin = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/', '\\');
			string config = Path.GetFileName(Path.GetDirectoryName(bin));
			// Four ".." steps climb from bin/Debug/net48 past the test project to the folder above
			// it, then go down into the agent's own output for the same configuration.
			string exe = Path.Combine(bin, "..", "..", "..", "..", "stubs", "SatsuMemoAgent", "bin", config, "net48", "SatsuMemoAgent.exe");
			// The file path is quoted so that a path with spaces reaches the agent as one
			// argument.
			mAgent = Process.Start(new ProcessStartInfo(exe, "\"" + file + "\"") { UseShellExecute = false });
			// BringToFront throws while no agent answers under that name, so the first call that
			// returns marks the agent as ready; after 15000 ms without one, the test fails.
			Assert.True(FormTestHelper.Pump(() =>
			{
				try {
					InstanceController.BringToFront("jp.co.bravonix.SatsuMemoAgent");
					return true;
				} catch (Exception) {
					return false;
				}
			}, 15000));
		}

		public void Dispose()
		{
			// WaitForExit after Kill makes sure the old agent is gone before another test starts a
			// new one under the same name.
			if (mAgent != null && !mAgent.HasExited) {
				mAgent.Kill();
				mAgent.WaitForExit();
			}
		}

		static void Call(frmMain inForm, string inHandler, EventArgs inArgs)
		{
			// Handlers are private instance methods taking (sender, args); the sender is passed as
			// null. A wrong name makes GetMethod return null, and the call then throws.
			typeof(frmMain).GetMethod(inHandler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(inForm, new object[] { null, inArgs });
		}

		[Fact]
		public void DesktopCaptureAddsTheScreenAsTheFocusedCapture()
		{
			// The save folder starts with one capture, so a list size of 2 shows that the desktop
			// capture was added; the new row must be both focused and selected.
			string root = FormTestHelper.MakeSaveFolder("old");
			using (frmMain form = FormTestHelper.OpenMainForm(root)) {
				StartAgent();
				ListView list = FormTestHelper.Find<ListView>(form, "listCaptures");
				FormTestHelper.Find<ToolStripMenuItem>(form, "menuCaptureDesktop").PerformClick();
				Assert.True(FormTestHelper.Pump(() => list.VirtualListSize == 2 && list.FocusedItem?.Text == "デスクトップ", 15000));
				Assert.True(list.SelectedIndices.Contains(list.FocusedItem.Index));
				Assert.Equal(FormWindowState.Normal, form.WindowState);
				// The new capture is found on disk by its title, and its image must match the
				// primary screen's full size.
				CaptureItem item = new CaptureItem(Directory.GetDirectories(root).Single(f => new CaptureItem(f).Title == "デスクトップ"));
				Assert.Equal(Screen.PrimaryScreen.Bounds.Size, item.Image.Size);
				form.Close();
			}
		}

		[Fact]
		public void CaptureWithoutTheAgentSaysItCouldNotCapture()
		{
			// No agent is started here, so the capture cannot run. The timer polls every 50 ms
			// while PerformClick blocks on the message box; it reads the box's text from a private
			// field and closes the box.
			string root = FormTestHelper.MakeSaveFolder("old");
			using (frmMain form = FormTestHelper.OpenMainForm(root)) {
				string message = null;
				Timer timer = new Timer { Interval = 50 };
				timer.Tick += (s, e) =>
				{
					foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList()) {
						message = (string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
						f.Close();
					}
				};
				timer.Start();
				FormTestHelper.Find<ToolStripMenuItem>(form, "menuCaptureActiveWindow").PerformClick();
				timer.Dispose();
				Assert.Equal("キャプチャを実行できませんでした", message);
				// Only the initial "old" folder remains, so a failed capture must not leave a
				// folder behind.
				Assert.Single(Directory.GetDirectories(root));
				form.Close();
			}
		}

		[Fact]
		public void ListMenuSendsTheCaptureToTheChosenReceiver()
		{
			string root = FormTestHelper.MakeSaveFolder("memo");
			string memoPad = FormTestHelper.MakeSaveFolder(), paintBox = FormTestHelper.MakeSaveFolder();
			using (frmMain form = FormTestHelper.OpenMainForm(root)) {
				// Each receiver is "app<TAB>title<TAB>folder"; every one gets its own empty
				// folder, so counting files shows which receiver got the capture.
				StartAgent("Memo Pad\tTodo list\t" + memoPad, "Paint Box\tSketch 1\t" + paintBox);
				ContextMenuStrip menu = FormTestHelper.Find<ContextMenuStrip>(form, "contextMenuForList");
				// The list menu's items are built when it opens, so the Opening handler is called
				// before the items are read.
				Call(form, "contextMenuForList_Opening", new CancelEventArgs());
				Assert.Equal("Memo Padに送る", menu.Items[0].Text);
				Assert.Equal("Paint Boxに送る", menu.Items[1].Text);
				menu.Items[0].PerformClick();
				Assert.Single(Directory.GetFiles(memoPad));
				Assert.Empty(Directory.GetFiles(paintBox));
				form.Close();
			}
		}

		[Fact]
		public void SendButtonOffersTheReceiversThenSendsToTheLastOne()
		{
			// The split button's drop-down offers the receivers. Choosing one sends a file, and
			// that receiver becomes the target of a plain button click. The second click therefore
			// leaves two files in Paint Box and none in Memo Pad.
			string root = FormTestHelper.MakeSaveFolder("memo");
			string memoPad = FormTestHelper.MakeSaveFolder(), paintBox = FormTestHelper.MakeSaveFolder();
			using (frmMain form = FormTestHelper.OpenMainForm(root)) {
				StartAgent("Memo Pad\tTodo list\t" + memoPad, "Paint Box\tSketch 1\t" + paintBox);
				ToolStripSplitButton button = FormTestHelper.Find<ToolStripSplitButton>(form, "btnSendToApp");
				Call(form, "btnSendToApp_DropDownOpening", EventArgs.Empty);
				Assert.Equal(new[] { "Memo Padに送る", "Paint Boxに送る" }, button.DropDownItems.Cast<ToolStripItem>().Select(i => i.Text));
				button.DropDownItems[1].PerformClick();
				// The tooltip naming the current target is set on MouseEnter, so the handler is
				// called before the tooltip is read.
				Call(form, "btnSendToApp_MouseEnter", EventArgs.Empty);
				Assert.Equal("Sketch 1 (Paint Box)に送る", button.ToolTipText);
				button.PerformButtonClick();
				Assert.Equal(2, Directory.GetFiles(paintBox).Length);
				Assert.Empty(Directory.GetFiles(memoPad));
				form.Close();
			}
		}
	}
}
