/*
 * UI tests of frmMain's capture list, followed by unit tests of the capture searchers and
 * CaptureCollection. Each UI test builds a save folder with titled captures and opens the form on
 * it. Open waits for the virtual list to reach the expected row count, and Select imitates the
 * user's selection. The tests then check the result by building a fresh CaptureItem from the
 * folder, so they see what was saved rather than what is held in memory. Tests that change
 * Product.Default restore it with Reload in a finally block, so later tests see the stored
 * settings.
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
	/// <summary>
	/// The tests share the "UI" collection with the other form tests, so xUnit never runs them in
	/// parallel with each other.
	/// </summary>
	[Collection("UI")]
	public class CaptureListTests
	{
		/// <summary>
		/// The wait uses Pump's default time limit; if the list never reaches inCount rows, the
		/// assert fails before the test starts.
		/// </summary>
		private static frmMain Open(string inRoot, int inCount, out ListView outList)
		{
			frmMain form = FormTestHelper.OpenMainForm(inRoot);
			ListView list = FormTestHelper.Find<ListView>(form, "listCaptures");
			Assert.True(FormTestHelper.Pump(() => list.VirtualListSize == inCount));
			outList = list;
			return form;
		}

		// 題名の行を選んでフォーカスする（ユーザーのクリックの代わり）
		private static CaptureItem Select(ListView inList, string inTitle)
		{
			// Rows are virtual, so the list is scanned by index for the first row with that text;
			// First throws if no row has it.
			int index = Enumerable.Range(0, inList.VirtualListSize).First(i => inList.Items[i].Text == inTitle);
			inList.SelectedIndices.Clear();
			inList.SelectedIndices.Add(index);
			inList.FocusedItem = inList.Items[index];
			// Because the condition never becomes true, this just runs the message loop for about
			// 100 ms, letting the form react to the new selection.
			FormTestHelper.Pump(() => false, 100);
			// The item is read back from the folder the settings name, not from the folder the
			// form was opened on; Single throws if two captures share the title.
			return Directory.GetDirectories(Product.Default.SaveFolder).Select(f => new CaptureItem(f)).Single(i => i.Title == inTitle);
		}

		/// <summary>
		/// Unlike the agent tests' helper, the arguments are passed as given, so callers supply the
		/// sender themselves, or none for parameterless methods.
		/// </summary>
		private static void Call(frmMain inForm, string inName, params object[] inArgs)
		{
			typeof(frmMain).GetMethod(inName, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(inForm, inArgs);
		}

		[Fact]
		public void SearchWithoutMatchShowsZeroCount()
		{
			// "BET" finds "beta" regardless of case: one of three. The search with no match must
			// show 0 rows while the status text still gives the total of 3.
			string root = FormTestHelper.MakeSaveFolder("alpha", "beta", "gamma");
			using (frmMain form = Open(root, 3, out ListView list)) {
				FormTestHelper.Find<ToolStripComboBox>(form, "textSearch").Text = "BET";
				FormTestHelper.Find<ToolStripSplitButton>(form, "btnSearch").PerformButtonClick();
				Assert.Equal(1, list.VirtualListSize);
				Assert.Equal("1件見つかりました(全3件)", FormTestHelper.Find<ToolStripStatusLabel>(form, "statusCount").Text);

				FormTestHelper.Find<ToolStripComboBox>(form, "textSearch").Text = "zzz";
				FormTestHelper.Find<ToolStripSplitButton>(form, "btnSearch").PerformButtonClick();
				Assert.Equal(0, list.VirtualListSize);
				Assert.Equal("0件見つかりました(全3件)", FormTestHelper.Find<ToolStripStatusLabel>(form, "statusCount").Text);
				form.Close();
			}
		}

		[Fact]
		public void RenameSavesTheTitleAndAnEmptyTitleKeepsIt()
		{
			string root = FormTestHelper.MakeSaveFolder("old");
			using (frmMain form = Open(root, 1, out ListView list)) {
				CaptureItem item = Select(list, "old");
				// Row 0 is the only row. The first edit stores "new"; the edit with an empty label
				// must leave "new" in place instead of clearing the title.
				Call(form, "listCaptures_AfterLabelEdit", list, new LabelEditEventArgs(0, "new"));
				Assert.Equal("new", new CaptureItem(item.Folder).Title);
				Call(form, "listCaptures_AfterLabelEdit", list, new LabelEditEventArgs(0, ""));
				Assert.Equal("new", new CaptureItem(item.Folder).Title);
				form.Close();
			}
		}

		[Fact]
		public void EditCaptureInfoDialogSavesMemoAndUrl()
		{
			string root = FormTestHelper.MakeSaveFolder("a", "b");
			using (frmMain form = Open(root, 2, out ListView list)) {
				CaptureItem item = Select(list, "b");
				Timer timer = new Timer { Interval = 50 };
				// The dialog is modal, so it is filled from timer ticks while PerformClick blocks.
				// The timer stops itself once the dialog appears, so it fills the dialog only
				// once.
				timer.Tick += (s, e) =>
				{
					dlgCaptureInfo dlg = Application.OpenForms.OfType<dlgCaptureInfo>().FirstOrDefault();
					if (dlg == null) return;
					timer.Stop();
					// A title made only of a space is entered, and the saved title must stay "b",
					// so a blank title does not replace the old one.
					FormTestHelper.Find<TextBox>(dlg, "txtTitle").Text = " ";
					FormTestHelper.Find<TextBox>(dlg, "txtMemo").Text = "memo";
					FormTestHelper.Find<TextBox>(dlg, "txtURL").Text = "http://example.com/";
					FormTestHelper.Find<Button>(dlg, "btnOK").PerformClick();
				};
				timer.Start();
				FormTestHelper.Find<ToolStripMenuItem>(form, "menuEditCaptureInfo").PerformClick();
				timer.Dispose();

				CaptureItem saved = new CaptureItem(item.Folder);
				Assert.Equal("b", saved.Title);
				Assert.Equal("memo", saved.Info[CaptureItem.InfoKey.UserMemo]);
				Assert.Equal("http://example.com/", saved.Info[CaptureItem.InfoKey.URL]);
				form.Close();
			}
		}

		[Fact]
		public void DuplicateCopiesImageInfoAndObjectImages()
		{
			string root = FormTestHelper.MakeSaveFolder("orig");
			CaptureItem orig = new CaptureItem(Directory.GetDirectories(root)[0]);
			// The original gets an object image and the locked flag before the form opens, so the
			// duplicate can be checked for both as well as for the title and main image.
			Directory.CreateDirectory(Path.Combine(orig.Folder, "objects"));
			File.WriteAllText(Path.Combine(orig.Folder, "objects", "o1.png"), "obj");
			orig.Locked = true;
			orig.SaveInfo();
			using (frmMain form = Open(root, 1, out ListView list)) {
				Select(list, "orig");
				FormTestHelper.Find<ToolStripMenuItem>(form, "cmDuplicateCapture").PerformClick();
				Assert.Equal(2, list.VirtualListSize);
				// Single ensures the duplicate command made exactly one new folder.
				string copyFolder = Directory.GetDirectories(root).Single(f => f != orig.Folder);
				CaptureItem copy = new CaptureItem(copyFolder);
				Assert.Equal("orig", copy.Title);
				Assert.True(copy.Locked);
				Assert.Equal(new Size(64, 48), copy.Image.Size);
				Assert.Equal("obj", File.ReadAllText(Path.Combine(copyFolder, "objects", "o1.png")));
				form.Close();
			}
		}

		[Fact]
		public void LockFromMenuAndCheckBoxIsSaved()
		{
			string root = FormTestHelper.MakeSaveFolder("a", "b");
			using (frmMain form = Open(root, 2, out ListView list)) {
				CaptureItem item = Select(list, "a");
				// Clicking this menu item locks the focused capture; the DropDownOpened handler
				// then has to show the check on the locked item, not on the unlocked one.
				FormTestHelper.Find<ToolStripMenuItem>(form, "menuDeleteLocked").PerformClick();
				Assert.True(new CaptureItem(item.Folder).Locked);
				Call(form, "menuAutoDelete_DropDownOpened", null, EventArgs.Empty);
				Assert.True(FormTestHelper.Find<ToolStripMenuItem>(form, "menuDeleteLocked").Checked);
				Assert.False(FormTestHelper.Find<ToolStripMenuItem>(form, "menuDeleteUnlocked").Checked);

				// The row's check box follows Locked: unchecking it and raising ItemChecked must
				// store the capture as unlocked.
				ListViewItem row = list.FocusedItem;
				row.Checked = false;
				Call(form, "listCaptures_ItemChecked", list, new ItemCheckedEventArgs(row));
				Assert.False(new CaptureItem(item.Folder).Locked);
				form.Close();
			}
		}

		[Fact]
		public void AutoDeleteRemovesOnlyUnlockedCapturesOverTheLimit()
		{
			string root = FormTestHelper.MakeSaveFolder("keep", "drop");
			CaptureItem keep = Directory.GetDirectories(root).Select(f => new CaptureItem(f)).Single(i => i.Title == "keep");
			keep.Locked = true;
			keep.SaveInfo();
			using (frmMain form = Open(root, 2, out ListView list)) {
				// A size limit of 0 puts any collection over the limit, and with confirmation off
				// no message box blocks the call. The locked "keep" must survive while "drop" is
				// deleted.
				Product.Default.AutoDelete = true;
				Product.Default.ConfirmAutoDelete = false;
				Product.Default.TotalSizeLimit = 0;
				try {
					Call(form, "AutoDeleteCaptures");
				}
				finally {
					Product.Default.Reload();
				}
				Assert.Equal(new[] { keep.Folder }, Directory.GetDirectories(root));
				form.Close();
			}
		}

		[Fact]
		public void CloseCancelledAtTheAutoDeleteKeepsTheWindowWorkingAndAForcedExitStillSaves()
		{
			string root = FormTestHelper.MakeSaveFolder("a", "b");
			// A title column width other than the one kept
			int width = Settings.Default.ListTitleWidth == 123 ? 124 : 123;
			// Auto-delete with confirmation and a limit of 0 makes closing ask for confirmation;
			// the Cancel answers below stop the close.
			Product.Default.AutoDelete = true;
			Product.Default.ConfirmAutoDelete = true;
			Product.Default.TotalSizeLimit = 0;
			// Each message box (the confirmation, then the note on the selection) is cancelled.
			Timer timer = FormTestHelper.AnswerMessageBoxes(DialogResult.Cancel, new List<string>());
			try {
				using (frmMain form = Open(root, 2, out ListView list)) {
					form.Close();
					// The cancelled close must keep the form open. The capture then created on
					// disk from outside must still appear as a third row, showing that the window
					// still follows its folder.
					Assert.True(form.Visible);
					using (Bitmap bmp = new Bitmap(8, 8)) CaptureItem.CreateNew(root, bmp, null);
					Assert.True(FormTestHelper.Pump(() => list.VirtualListSize == 3, 15000));

					FormTestHelper.Find<ColumnHeader>(form, "clmTitle").Width = width;
					// The private flag is set by reflection; with it the close goes through
					// without the confirmation, and the three folders left on disk show that
					// nothing was deleted.
					typeof(frmMain).GetField("mForceExit", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, true);
					form.Close();
					Assert.False(form.Visible);
				}
			}
			finally {
				timer.Dispose();
				Product.Default.Reload();
			}
			// Reloading reads the settings back from storage, so the check sees what the close
			// saved and not the value held in memory.
			Settings.Default.Reload();
			Assert.Equal(width, Settings.Default.ListTitleWidth);
			Assert.Equal(3, Directory.GetDirectories(root).Length);
		}

		[Fact]
		public void DroppedImageFilesBecomeCaptures()
		{
			string root = FormTestHelper.MakeSaveFolder("a");
			// Files go into a new temporary folder with a unique name, so drops from earlier runs
			// cannot interfere.
			string dir = Path.Combine(Path.GetTempPath(), "satsumemo-import-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			string image = Path.Combine(dir, "screen shot.png");
			using (Bitmap bmp = new Bitmap(30, 20)) bmp.Save(image);
			string text = Path.Combine(dir, "note.txt");
			File.WriteAllText(text, "not an image");
			using (frmMain form = Open(root, 1, out ListView list)) {
				// The drop holds one image and one text file. Only the image may become a capture,
				// so the list grows from 1 to 2.
				DataObject data = new DataObject(DataFormats.FileDrop, new[] { image, text });
				DragEventArgs drag = new DragEventArgs(data, 0, 0, 0, DragDropEffects.All, DragDropEffects.None);
				Call(form, "listCaptures_DragEnter", list, drag);
				Assert.Equal(DragDropEffects.Copy, drag.Effect);
				Call(form, "listCaptures_DragDrop", list, drag);

				Assert.Equal(2, list.VirtualListSize);
				// The title is the file name without its extension, and the width comes from the
				// 30x20 bitmap. A dropped file records no Application entry.
				Assert.Equal("screen shot", list.FocusedItem.Text);
				CaptureItem item = Directory.GetDirectories(root).Select(f => new CaptureItem(f)).Single(i => i.Title == "screen shot");
				Assert.Equal("30", item.Info[CaptureItem.InfoKey.Width]);
				Assert.False(item.Info.ContainsKey(CaptureItem.InfoKey.Application));
				form.Close();
			}
		}
	}

	/// <summary>
	/// These tests use no form, so they stay outside the "UI" collection.
	/// </summary>
	public class CaptureSearcherTests
	{
		/// <summary>
		/// Builds a capture titled "Title Text" in its own save folder and sets info entries from
		/// alternating key/value arguments. The entries are only changed in memory, not saved; an
		/// odd argument count throws.
		/// </summary>
		private static CaptureItem Item(params string[] inKeyValues)
		{
			CaptureItem item = new CaptureItem(Directory.GetDirectories(FormTestHelper.MakeSaveFolder("Title Text"))[0]);
			for (int i = 0; i < inKeyValues.Length; i += 2) item.Info[inKeyValues[i]] = inKeyValues[i + 1];
			return item;
		}

		[Fact]
		public void TextSearchersMatchPartsIgnoringCase()
		{
			// The title search finds "title" inside "Title Text" regardless of case. The URL
			// search fails because that key was never set.
			CaptureItem item = Item(CaptureItem.InfoKey.UserMemo, "Meeting Notes");
			Assert.True(new CSTitleSearcher("title").Compare(item));
			Assert.True(new CSStrInfoSearcher(CaptureItem.InfoKey.UserMemo, "NOTES").Compare(item));
			Assert.False(new CSStrInfoSearcher(CaptureItem.InfoKey.URL, "NOTES").Compare(item));
		}

		[Fact]
		public void DateSearchFindsTheDayOrTheShownText()
		{
			// The date is stored as culture-formatted text. A short date string matches the same
			// day but not the next, and ":14:" matches part of the shown text.
			CaptureItem item = Item(CaptureItem.InfoKey.Date, new DateTime(2024, 5, 6, 13, 14, 15).ToString());
			Assert.True(new CSDateInfoSearcher(CaptureItem.InfoKey.Date, new DateTime(2024, 5, 6).ToShortDateString()).Compare(item));
			Assert.False(new CSDateInfoSearcher(CaptureItem.InfoKey.Date, new DateTime(2024, 5, 7).ToShortDateString()).Compare(item));
			Assert.True(new CSDateInfoSearcher(CaptureItem.InfoKey.Date, ":14:").Compare(item));

			// The modified-date search is checked against info.xml's write time, which is set here
			// to a known day, apart from the stored capture date.
			File.SetLastWriteTime(Path.Combine(item.Folder, "info.xml"), new DateTime(2023, 1, 2, 3, 4, 5));
			Assert.True(new CSModifiedSearcher(new DateTime(2023, 1, 2).ToShortDateString()).Compare(item));
			Assert.False(new CSModifiedSearcher(new DateTime(2024, 5, 6).ToShortDateString()).Compare(item));
		}

		[Fact]
		public void NumberSearchNeedsTheWholeNumber()
		{
			// A number search only matches the whole value: "64" does not match 640, and text that
			// is not a number gives false rather than throwing.
			CaptureItem item = Item(CaptureItem.InfoKey.Width, "640");
			Assert.True(new CSIntInfoSearcher(CaptureItem.InfoKey.Width, "640").Compare(item));
			Assert.False(new CSIntInfoSearcher(CaptureItem.InfoKey.Width, "64").Compare(item));
			Assert.False(new CSIntInfoSearcher(CaptureItem.InfoKey.Width, "abc").Compare(item));
		}

		[Fact]
		public void TitleSortUsesTheShownTitleAndDeleteRemovesTheFolder()
		{
			// "a-folder" holds only an image and no info. Its title therefore falls back to the
			// folder name, which sorts before "b".
			string root = FormTestHelper.MakeSaveFolder("b");
			string untitled = Path.Combine(root, "a-folder");
			Directory.CreateDirectory(untitled);
			using (Bitmap bmp = new Bitmap(4, 4)) bmp.Save(Path.Combine(untitled, "a-folder.png"));
			CaptureCollection captures = new CaptureCollection { RootFolder = root, SortKey = CaptureItem.InfoKey.Title, Ascending = true };
			captures.Reload();
			Assert.Equal(new[] { "a-folder", "b" }, captures.Select(i => i.Title));

			// Deleting the first item removes its folder from disk and from the collection,
			// leaving one item.
			captures.DeleteCaptureItem(captures[0]);
			Assert.False(Directory.Exists(untitled));
			Assert.Equal(1, captures.Length);
		}
	}
}
