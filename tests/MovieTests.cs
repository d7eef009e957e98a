/*
 * Drives the main form and the encode dialog against a ten-frame movie capture built on disk,
 * calling private handlers and reading private fields by reflection. Each test builds its capture
 * with MakeMovieCapture and opens the form with OpenOn, which waits for the frame slider to reach
 * 9. It then moves the slider and invokes menu handlers before checking the slider, the objects or
 * the capture info reloaded from disk. The encode tests drive dlgEncodeMovie directly and inspect
 * its output with ffprobe; two of them replace or delete the encoder in the startup folder and
 * restore it with FormTestHelper.EnsureEncoder in finally blocks.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using SatsuMemoLib;
using Xunit;

namespace SatsuMemo.Tests
{
	[Collection("UI")]
	public class MovieTests
	{
		/// <summary>
		/// Opaque red shared by the arrows and the snapshot's pixel check, so the drawn colour can
		/// be compared exactly.
		/// </summary>
		private static readonly Color Red = Color.FromArgb(255, 220, 0, 0);

		//10 frames of 64x48, one every 100 ms (frame i has its own blue), with a 1 s sound
		private static CaptureItem MakeMovieCapture(string inRoot, params DrawObject[] inObjects)
		{
			CaptureItem item;
			using (Bitmap bmp = new Bitmap(64, 48)) {
				// A blank 64x48 still makes the capture folder; the movie frames and the sound are
				// then added to that same folder.
				item = CaptureItem.CreateNew(inRoot, bmp, null);
			}
			string movie = Directory.CreateDirectory(Path.Combine(item.Folder, "movie")).FullName;
			for (int i = 0; i < 10; i++) {
				using (Bitmap bmp = new Bitmap(64, 48)) {
					using (Graphics g = Graphics.FromImage(bmp)) g.Clear(Color.FromArgb(255, 0, 0, i * 20));
					// Frame files are named by their time in milliseconds, eight digits: frame 3
					// is 00000300.png and is cleared to blue 60 (3 × 20), the value the snapshot
					// test looks for.
					bmp.Save(Path.Combine(movie, string.Format("{0:00000000}.png", i * 100)));
				}
			}
			// ffmpeg's lavfi sine source writes a one-second tone to the capture's audio file;
			// WaitForExit makes sure the file is finished before SaveInfo and the form read the
			// capture.
			Process.Start("ffmpeg", "-v error -f lavfi -i sine=duration=1 \"" + item.AudioFilename + "\"").WaitForExit();
			// The given objects are stored as serialized XML in the capture's shapes node, and
			// SaveInfo then writes the whole capture info to disk.
			item.Shapes.InnerXml = DrawObjectUtils.SaveObjectsToString(new List<DrawObject>(inObjects));
			item.SaveInfo();
			return item;
		}

		private static DOArrow Arrow(float inY, long inStart, long inEnd)
		{
			// A horizontal arrow 60 wide, centred on x 0 at height inY; the tests pass -1 for a
			// display time that is not set, the value cmObjectClearTime_Click leaves behind.
			return new DOArrow { StartPoint = new PointF(-30, inY), EndPoint = new PointF(30, inY), LineWidth = 6, ForeColor = Red,
				DisplayStartTime = inStart, DisplayEndTime = inEnd };
		}

		private static object Call(object inTarget, string inName, params object[] inArgs)
		{
			// Finds public or non-public instance methods by name; a missing name yields a null
			// MethodInfo, so the call fails with a NullReferenceException.
			return inTarget.GetType().GetMethod(inName, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(inTarget, inArgs);
		}

		private static void Click(frmMain inForm, string inHandler)
		{
			// Menu handlers are called with a null sender and empty event args.
			Call(inForm, inHandler, null, EventArgs.Empty);
		}

		private static frmMain OpenOn(CaptureItem inItem, out CustomTrackBar outTrackBar)
		{
			// The form is opened on the save root, the parent of the capture folder.
			frmMain form = FormTestHelper.OpenMainForm(Path.GetDirectoryName(inItem.Folder));
			CustomTrackBar trackBar = FormTestHelper.Find<CustomTrackBar>(form, "trackFrame");
			// A maximum of 9 means all ten frames (0 to 9) are on the slider; Pump waits for it
			// instead of assuming the movie loads at once.
			Assert.True(FormTestHelper.Pump(() => trackBar.Maximum == 9));
			outTrackBar = trackBar;
			return form;
		}

		private static string Probe(string inFile, string inEntries)
		{
			// nw=1:nk=1 prints bare values one per line, so several entries come back as lines
			// such as mpeg2video, 320 and 240.
			var info = new ProcessStartInfo("ffprobe", "-v error -of default=nw=1:nk=1 -show_entries " + inEntries + " \"" + inFile + "\"")
				{ UseShellExecute = false, RedirectStandardOutput = true };
			using (Process p = Process.Start(info)) {
				// Standard output is read to the end before WaitForExit, so a full pipe cannot
				// leave ffprobe blocked.
				string result = p.StandardOutput.ReadToEnd().Trim();
				p.WaitForExit();
				return result;
			}
		}

		[Fact]
		public void PreviewPlaysStepsAndStopsAtTheLastFrame()
		{
			CaptureItem item = MakeMovieCapture(FormTestHelper.MakeSaveFolder());
			using (frmMain form = OpenOn(item, out CustomTrackBar trackBar)) {
				var player = FormTestHelper.Find<AxWMPLib.AxWindowsMediaPlayer>(form, "axWindowsMediaPlayer1");
				var timer = FormTestHelper.Find<Timer>(form, "timerPlay");
				// Stepping back from frame 0 stays at 0, and two steps forward then reach frame 2.
				Click(form, "menuFrameBack_Click");
				Assert.Equal(0, trackBar.Value);
				Click(form, "menuFrameForward_Click");
				Click(form, "menuFrameForward_Click");
				Assert.Equal(2, trackBar.Value);

				Click(form, "btnPlayPreview_Click");
				Assert.True(timer.Enabled);
				Assert.Equal(WMPLib.WMPPlayState.wmppsPlaying, player.playState);
				// Playback starts at the slider's frame: frame 2 is 200 ms, so the player must be
				// at 0.2 s.
				Assert.Equal(0.2, player.currentPosition, 3);
				// The play timer turns itself off on reaching the last frame, which must happen
				// within 3 s for the one-second movie.
				Assert.True(FormTestHelper.Pump(() => !timer.Enabled, 3000));
				Assert.Equal(9, trackBar.Value);
				Assert.Equal(WMPLib.WMPPlayState.wmppsStopped, player.playState);
				form.Close();
			}
		}

		[Fact]
		public void EditorFollowsTheListFocusMovedWithoutASelectionChange()
		{
			string root = FormTestHelper.MakeSaveFolder("still");
			CaptureItem longer = MakeMovieCapture(root), shorter = MakeMovieCapture(root);
			// Deleting the frames at 500 ms and later leaves the shorter capture with five frames,
			// 0 to 4.
			foreach (string frame in shorter.MovieFiles) if (CaptureItem.GetTimeFromFrameFile(frame) >= 500) File.Delete(frame);
			using (frmMain form = FormTestHelper.OpenMainForm(root)) {
				ListView list = FormTestHelper.Find<ListView>(form, "listCaptures");
				List<CaptureItem> listed = FormTestHelper.Find<List<CaptureItem>>(form, "mListTarget");
				CustomTrackBar trackBar = FormTestHelper.Find<CustomTrackBar>(form, "trackFrame");
				// Rows are looked up by folder because the list's order follows mListTarget, not
				// the order the captures were made.
				Func<CaptureItem, ListViewItem> row = item => list.Items[listed.FindIndex(i => i.Folder == item.Folder)];
				ListViewItem still = list.Items[listed.FindIndex(i => i.Title == "still")];
				list.SelectedIndices.Clear();
				// The still capture is both focused and selected, so the editor starts on it.
				list.FocusedItem = still;
				still.Selected = true;

				// 静止画を編集中に、選択を変えずにフォーカスだけ動画へ移して描く
				list.FocusedItem = row(longer);
				Control panel = FormTestHelper.Find<Control>(form, "pnlObjectEditor");
				using (Bitmap bmp = new Bitmap(panel.Width, panel.Height)) using (Graphics g = Graphics.FromImage(bmp)) {
					// After only this paint call, the current capture must be the longer movie,
					// the focused row, even though the selection still holds the still.
					Call(form, "pnlObjectEditor_Paint", panel, new PaintEventArgs(g, panel.ClientRectangle));
				}
				Assert.Equal(longer.Folder, FormTestHelper.Find<string>(form, "mCurrentCaptureID"));

				// 長い動画の最後のフレームにいるまま、フォーカスだけ短い動画へ移してから終わりを決める
				trackBar.Value = 9;
				list.FocusedItem = row(shorter);
				// Pumping lets the form react to the focus change before the end frame is set.
				FormTestHelper.Pump(() => false, 200);
				Click(form, "cmSetEndFrame_Click");
				form.Close();
			}
			// The end must land within the shorter movie's five frames and must not be written to
			// the longer one, whose FrameEnd stays 0.
			Assert.True(new CaptureItem(shorter.Folder).FrameEnd < 5);
			Assert.Equal(0, new CaptureItem(longer.Folder).FrameEnd);
		}

		[Fact]
		public void TrimmingRangeIsKeptWithTheCapture()
		{
			CaptureItem item = MakeMovieCapture(FormTestHelper.MakeSaveFolder());
			using (frmMain form = OpenOn(item, out CustomTrackBar trackBar)) {
				// The end is set before the start, frame 6 and then frame 3; both are stored as
				// frame indices and read back by a fresh CaptureItem from disk.
				trackBar.Value = 6;
				Click(form, "cmSetEndFrame_Click");
				trackBar.Value = 3;
				Click(form, "cmSetStartFrame_Click");
				form.Close();
			}
			CaptureItem loaded = new CaptureItem(item.Folder);
			Assert.Equal(3, loaded.FrameStart);
			Assert.Equal(6, loaded.FrameEnd);
		}

		[Fact]
		public void SelectedObjectsGetTheDisplayTimeOfTheCurrentFrame()
		{
			CaptureItem item = MakeMovieCapture(FormTestHelper.MakeSaveFolder(), Arrow(0, -1, -1));
			using (frmMain form = OpenOn(item, out CustomTrackBar trackBar)) {
				var objects = FormTestHelper.Find<List<DrawObject>>(form, "mObjects");
				// Selects every object, here the single arrow.
				Call(form, "SelectObjects", new List<DrawObject>(objects));
				trackBar.Value = 4;
				// Frame 4 gives a start of 400 ms and frame 7 an end of 700 ms; each change pushes
				// one undo entry, two in all.
				Click(form, "cmObjectStartFrame_Click");
				trackBar.Value = 7;
				Click(form, "cmObjectEndFrame_Click");
				Assert.Equal(400, objects[0].DisplayStartTime);
				Assert.Equal(700, objects[0].DisplayEndTime);
				Assert.Equal(2, FormTestHelper.Find<Stack<UndoData>>(form, "mUndoList").Count);

				trackBar.Value = 0;
				// Going to the object's start time moves the slider from 0 to frame 4, whose time
				// is 400 ms.
				Click(form, "cmGotoStartFrame_Click");
				Assert.Equal(4, trackBar.Value);

				Click(form, "cmObjectClearTime_Click");
				Assert.Equal(-1, objects[0].DisplayStartTime);
				Assert.Equal(-1, objects[0].DisplayEndTime);
				form.Close();
			}
		}

		[Fact]
		public void DisplayStartAfterTheEndClearsTheEnd()
		{
			CaptureItem item = MakeMovieCapture(FormTestHelper.MakeSaveFolder(), Arrow(0, 100, 300));
			using (frmMain form = OpenOn(item, out CustomTrackBar trackBar)) {
				var objects = FormTestHelper.Find<List<DrawObject>>(form, "mObjects");
				Call(form, "SelectObjects", new List<DrawObject>(objects));
				trackBar.Value = 5;
				// Frame 5 is 500 ms, later than the old end of 300 ms, so the end is cleared to -1
				// instead of being left before the start.
				Click(form, "cmObjectStartFrame_Click");
				Assert.Equal(500, objects[0].DisplayStartTime);
				Assert.Equal(-1, objects[0].DisplayEndTime);
				form.Close();
			}
		}

		[Fact]
		public void SnapshotMakesAStillCaptureOfTheFrameWithItsObjects()
		{
			string root = FormTestHelper.MakeSaveFolder();
			CaptureItem item = MakeMovieCapture(root, Arrow(-10, 200, 500), Arrow(10, 600, -1));
			using (frmMain form = OpenOn(item, out CustomTrackBar trackBar)) {
				// At frame 3 (300 ms) the upper arrow, shown from 200 to 500 ms, is drawn, and the
				// lower one, starting at 600 ms, is not.
				trackBar.Value = 3;
				Click(form, "cmTakeSnapshot_Click");
				form.Close();
			}
			// The snapshot is the one new folder beside the movie capture.
			string folder = Array.Find(Directory.GetDirectories(root), f => f != item.Folder);
			CaptureItem snapshot = new CaptureItem(folder);
			Assert.False(snapshot.IsMovie());
			using (Bitmap image = new Bitmap(snapshot.Image)) {
				Assert.Equal(new Size(64, 48), image.Size);
				// The checks treat object coordinates as centred on the image: pixel (32, 14) is
				// on the arrow at y -10, while pixel (32, 34), under the hidden arrow, keeps frame
				// 3's blue 60 like the corner.
				Assert.Equal(Color.FromArgb(255, 0, 0, 60), image.GetPixel(1, 1));
				Assert.Equal(Red, image.GetPixel(32, 24 - 10));
				Assert.Equal(Color.FromArgb(255, 0, 0, 60), image.GetPixel(32, 24 + 10));
			}
		}

		[Fact]
		public void EncodingWritesTheRangeAtTheChosenSize()
		{
			FormTestHelper.EnsureEncoder();
			CaptureItem item = MakeMovieCapture(FormTestHelper.MakeSaveFolder());
			using (var dlg = new dlgEncodeMovie { CurrentItem = item }) {
				dlg.Show();
				// Between frames: the start goes back to frame 2, the end on to frame 7.
				dlg.MovieStartTime = 0.25;
				dlg.MovieEndTime = 0.65;
				FormTestHelper.Find<ComboBox>(dlg, "cmbSizeList").SelectedItem = "320x240";
				// Format index 1 is expected to produce an MPEG-2 video in a .mpg file.
				FormTestHelper.Find<ComboBox>(dlg, "cmbFormat").SelectedIndex = 1;
				Call(dlg, "btnEncode_Click", null, EventArgs.Empty);
				// Frames 2 to 7 are six frames, and the progress bar is expected to hold two steps
				// for each.
				Assert.Equal(6 * 2, FormTestHelper.Find<ProgressBar>(dlg, "progressBar1").Maximum);
				Assert.True(FormTestHelper.Pump(() => dlg.DialogResult == DialogResult.OK, 20000));
			}
			Assert.Equal(".mpg", Path.GetExtension(item.EncodedFilename));
			Assert.Equal("mpeg2video\n320\n240", Probe(item.EncodedFilename, "stream=codec_name,width,height -select_streams v"));
			// The encoded length is 0.65 − 0.25 = 0.4 s, compared to one decimal place.
			Assert.Equal(0.4, double.Parse(Probe(item.EncodedFilename, "format=duration"), CultureInfo.InvariantCulture), 1);
		}

		[Fact]
		public void EncodeEndsOnlyAfterTheEncodersLastLine()
		{
			CaptureItem item = MakeMovieCapture(FormTestHelper.MakeSaveFolder());
			// An encoder that exits at once while its child writes a line 6 s later
			string encoder = Path.Combine(Application.StartupPath, "ffmpeg.exe");
			// The shell script starts a background child that writes to the inherited standard
			// error after 6 s and then exits at once; the dialog must report OK only once that
			// last line is in mLog.
			File.WriteAllText(encoder, "#!/bin/sh\n(sleep 6; echo late-line >&2) &\n");
			// chmod makes the script executable so it can be started in place of the encoder.
			Process.Start("chmod", "+x \"" + encoder + "\"").WaitForExit();
			try {
				using (var dlg = new dlgEncodeMovie { CurrentItem = item }) {
					dlg.Show();
					Call(dlg, "btnEncode_Click", null, EventArgs.Empty);
					Assert.True(FormTestHelper.Pump(() => dlg.DialogResult == DialogResult.OK, 20000));
					Assert.Contains("late-line", FormTestHelper.Find<System.Text.StringBuilder>(dlg, "mLog").ToString());
				}
			} finally {
				// The real encoder is put back even when the test fails.
				FormTestHelper.EnsureEncoder();
			}
		}

		[Fact]
		public void EncodeWithoutTheEncoderSaysSoAndStaysOpen()
		{
			CaptureItem item = MakeMovieCapture(FormTestHelper.MakeSaveFolder());
			// With the encoder removed, AnswerMessageBoxes records each message box's text and
			// closes it with OK.
			File.Delete(Path.Combine(Application.StartupPath, "ffmpeg.exe"));
			var messages = new List<string>();
			Timer timer = FormTestHelper.AnswerMessageBoxes(DialogResult.OK, messages);
			try {
				using (var dlg = new dlgEncodeMovie { CurrentItem = item }) {
					dlg.Show();
					Call(dlg, "btnEncode_Click", null, EventArgs.Empty);
					Assert.True(FormTestHelper.Pump(() => messages.Count > 0, 20000));
					// The failure message must appear, the dialog must stay open with no result,
					// and the settings panel must be enabled again for another try.
					Assert.StartsWith("エンコードに失敗しました", messages[0]);
					Assert.Equal(DialogResult.None, dlg.DialogResult);
					Assert.True(FormTestHelper.Find<Panel>(dlg, "panel1").Enabled);
				}
			} finally {
				timer.Dispose();
				FormTestHelper.EnsureEncoder();
			}
		}

		[Fact]
		public void FramesWithoutObjectsOrRangeAreEncodedAsTheyAre()
		{
			CaptureItem item = MakeMovieCapture(FormTestHelper.MakeSaveFolder());
			using (var dlg = new dlgEncodeMovie { CurrentItem = item }) {
				dlg.Show();
				// With no objects and no range, preparation counts one step per frame: ten.
				Call(dlg, "PrepareEncoding");
				Assert.Equal(10, FormTestHelper.Find<ProgressBar>(dlg, "progressBar1").Maximum);
			}
		}

		[Fact]
		public void RangeBeyondTheFramesKeepsTheFirstAndLastFrame()
		{
			CaptureItem item = MakeMovieCapture(FormTestHelper.MakeSaveFolder());
			using (var dlg = new dlgEncodeMovie { CurrentItem = item }) {
				dlg.Show();
				// A range past both ends still keeps every frame, so preparation counts two steps
				// for each of the ten.
				dlg.MovieStartTime = 0.05;
				dlg.MovieEndTime = 5;
				Call(dlg, "PrepareEncoding");
				Assert.Equal(10 * 2, FormTestHelper.Find<ProgressBar>(dlg, "progressBar1").Maximum);
			}
		}
	}
}
