/*
 * Covers the main window's capture list and default-font restore, the capture store's
 * save-and-reload and sorting, and the trial license rules. The window tests open a main form on a
 * fresh save folder. The store tests edit info fields of folders written by MakeSaveFolder and
 * read them back. The license tests write the license store file with a start timestamp and check
 * the results. Settings and the license store file are process-wide, so tests reset them when they
 * finish.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using SatsuMemo.Properties;
using SatsuMemoLib;
using Xunit;

namespace SatsuMemo.Tests
{
	[Collection("UI")]
	public class MainFormTests
	{
		[Fact]
		public void MainWindowListsTheCapturesOfTheSaveFolder()
		{
			string root = FormTestHelper.MakeSaveFolder("first", "second");
			using (frmMain form = FormTestHelper.OpenMainForm(root)) {
				ListView list = FormTestHelper.Find<ListView>(form, "listCaptures");
				// The list is a virtual list, so the test waits for its reported size before
				// reading items.
				Assert.True(FormTestHelper.Pump(() => list.VirtualListSize == 2));
				var titles = new List<string> { list.Items[0].Text, list.Items[1].Text };
				titles.Sort();
				Assert.Equal(new[] { "first", "second" }, titles);
				form.Close();
			}
		}

		[Fact]
		public void KeptDefaultFontKeepsItsStyleAfterLoading()
		{
			// A 48-pixel bold italic font; the restored default font must keep both styles, and
			// the italic button must show as checked.
			Settings.Default.LastFont = new Font("DejaVu Sans", 48, FontStyle.Bold | FontStyle.Italic, GraphicsUnit.Pixel);
			using (frmMain form = FormTestHelper.OpenMainForm(FormTestHelper.MakeSaveFolder())) {
				Assert.Equal(FontStyle.Bold | FontStyle.Italic, FormTestHelper.Find<Font>(form, "mDefaultFont").Style);
				Assert.True(FormTestHelper.Find<ToolStripButton>(form, "btnItalic").Checked);
				form.Close();
			}
			// Cleared so later tests start without a kept font.
			Settings.Default.LastFont = null;
		}
	}

	public class CaptureStoreTests
	{
		[Fact]
		public void CaptureRoundTripsThroughItsFolder()
		{
			string root = FormTestHelper.MakeSaveFolder("x");
			CaptureItem item = new CaptureItem(Directory.GetDirectories(root)[0]);
			item.Info[CaptureItem.InfoKey.UserMemo] = "memo";
			item.ClipArea = new Rectangle(-10, -5, 20, 10);
			item.Shapes.InnerXml = "<a b=\"1\" />";
			item.Locked = true;
			item.SaveInfo();

			CaptureItem loaded = new CaptureItem(item.Folder);
			Assert.Equal("x", loaded.Title);
			Assert.Equal("memo", loaded.Info[CaptureItem.InfoKey.UserMemo]);
			// The width comes from the 64x48 bitmap MakeSaveFolder writes.
			Assert.Equal("64", loaded.Info[CaptureItem.InfoKey.Width]);
			Assert.Equal(new Rectangle(-10, -5, 20, 10), loaded.ClipArea);
			Assert.Equal(item.Shapes.OuterXml, loaded.Shapes.OuterXml);
			Assert.True(loaded.Locked);
			Assert.Equal(new Size(64, 48), loaded.Image.Size);
		}

		[Fact]
		public void CollectionSortsByEachKeyBothWays()
		{
			string root = FormTestHelper.MakeSaveFolder("b", "a", "c");
			var widths = new[] { "9", "100", "20" };
			var dates = new[] { "2020/01/02 00:00:00", "2019/12/31 00:00:00", "2020/01/10 00:00:00" };
			string[] folders = Directory.GetDirectories(root);
			// Sorted, the folders line up with creation order b, a, c, as the results below depend
			// on.
			Array.Sort(folders);
			for (int i = 0; i < 3; i++) {
				CaptureItem item = new CaptureItem(folders[i]);
				item.Info[CaptureItem.InfoKey.Width] = widths[i];
				item.Info[CaptureItem.InfoKey.Date] = dates[i];
				item.SaveInfo();
				// Write times are Jan 1 for b, Dec 31 for a and Dec 30 for c, so newest first
				// gives b,a,c.
				File.SetLastWriteTime(Path.Combine(folders[i], "info.xml"), new DateTime(2021, 1, 1).AddDays(-i));
			}
			// Reload reads the folder in the current key's order; later key changes only call
			// Sort.
			CaptureCollection captures = new CaptureCollection { RootFolder = root, Ascending = true };
			captures.SortKey = CaptureItem.InfoKey.Title;
			captures.Reload();
			Assert.Equal("a,b,c", Titles(captures));
			captures.SortKey = CaptureItem.InfoKey.Width;
			captures.Sort();
			// Widths 9, 100 and 20 compare as numbers (b=9, c=20, a=100); as strings, "100" would
			// sort first.
			Assert.Equal("b,c,a", Titles(captures));
			captures.SortKey = CaptureItem.InfoKey.Date;
			captures.Sort();
			// Dates 2019/12/31 (a), 2020/01/02 (b) and 2020/01/10 (c).
			Assert.Equal("a,b,c", Titles(captures));
			captures.SortKey = CaptureItem.SortKey.Modified;
			captures.Ascending = false;
			captures.Sort();
			Assert.Equal("b,a,c", Titles(captures));
		}

		private static string Titles(CaptureCollection inCaptures)
		{
			var titles = new List<string>();
			foreach (CaptureItem item in inCaptures) titles.Add(item.Title);
			return string.Join(",", titles);
		}
	}

	public class LicenseTests
	{
		[Fact]
		public void TrialEndsThirtyDaysAfterTheFirstStart()
		{
			// With no store file, the program is available and in trial mode.
			File.Delete(ProductLicense.StoreFile);
			Assert.True(ProductLicense.IsAvailable());
			Assert.True(Common.IsPRMode());
			// A start 31 days back is past the 30-day trial.
			File.WriteAllText(ProductLicense.StoreFile, "start=" + DateTime.Now.AddDays(-31).ToString("o"));
			Assert.False(ProductLicense.IsAvailable());
			File.Delete(ProductLicense.StoreFile);
		}

		[Fact]
		public void TrialStartInTheFutureOrUnreadableHasEnded()
		{
			// Creates the store's folder, since the file is written here before anything else
			// makes it.
			Directory.CreateDirectory(Path.GetDirectoryName(ProductLicense.StoreFile));
			File.WriteAllText(ProductLicense.StoreFile, "start=" + DateTime.Now.AddDays(365).ToString("o"));
			Assert.False(ProductLicense.IsAvailable());
			File.WriteAllText(ProductLicense.StoreFile, "start=not-a-date");
			Assert.False(ProductLicense.IsAvailable());
			File.WriteAllText(ProductLicense.StoreFile, "start=" + DateTime.Now.AddDays(-10).ToString("o"));
			// A start 10 days back leaves 30 - 10 = 20 days.
			Assert.Equal(20, ProductLicense.GetRemainingTrialDays());
			File.Delete(ProductLicense.StoreFile);
		}

		[Fact]
		public void RefusedKeyIsNotRegistered()
		{
			File.Delete(ProductLicense.StoreFile);
			// A refused key stores nothing: no key is kept, and it still fails CheckKey.
			Assert.False(ProductLicense.Register("1234-5678"));
			Assert.Equal("", ProductLicense.GetKey());
			Assert.False(ProductLicense.CheckKey("1234-5678"));
		}
	}
}
