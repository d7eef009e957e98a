/*
 * Checks the main form's style tools, undo, monochrome and rotation on an open capture, and
 * separately the list of recent colours and styles. xUnit builds a new StyleTests for each test,
 * so every test starts from a freshly opened form holding one text and one line added straight to
 * mObjects. Tests select objects by adding them to mSelected and then use a toolbar button, menu
 * item or reflected handler; Dispose closes the form. ColorStyleLRUTests calls the static list
 * builder by reflection without any form.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SatsuMemo.Properties;
using SatsuMemoLib;
using Xunit;

namespace SatsuMemo.Tests
{
	[Collection("UI")]
	public class StyleTests : IDisposable
	{
		readonly frmMain mForm;
		readonly List<DrawObject> mObjects, mSelected;
		/// <summary>
		/// The back colour has alpha 100 so the recent-colour test can check that the alpha
		/// survives.
		/// </summary>
		readonly DOText mText = new DOText { Text = "memo", Font = new Font("DejaVu Sans", 20, GraphicsUnit.Pixel), Frame = new RectangleF(-20, -10, 40, 20), BackColor = Color.FromArgb(100, Color.White) };
		readonly DOLine mLine = new DOLine { LineWidth = 8, ForeColor = Color.Black, StartPoint = new PointF(-10, 0), EndPoint = new PointF(10, 5) };

		// 文字と線のあるキャプチャを開き、一覧でフォーカスする
		public StyleTests()
		{
			mForm = FormTestHelper.OpenMainForm(FormTestHelper.MakeSaveFolder("style"));
			ListView list = FormTestHelper.Find<ListView>(mForm, "listCaptures");
			Assert.True(FormTestHelper.Pump(() => list.VirtualListSize == 1));
			list.FocusedItem = list.Items[0];
			list.Items[0].Selected = true;
			// Pumps so the form has loaded the capture before its object lists are read.
			FormTestHelper.Pump(() => false, 200);
			mObjects = FormTestHelper.Find<List<DrawObject>>(mForm, "mObjects");
			mSelected = FormTestHelper.Find<List<DrawObject>>(mForm, "mSelected");
			// Added straight to the list, outside the editor's undo history.
			mObjects.Add(mText);
			mObjects.Add(mLine);
		}

		public void Dispose()
		{
			mForm.Close();
			mForm.Dispose();
		}

		T Find<T>(string inName) where T : class
		{
			return FormTestHelper.Find<T>(mForm, inName);
		}

		object Call(string inName, params object[] inArgs)
		{
			// Static is included so static helpers can be called the same way.
			return typeof(frmMain).GetMethod(inName, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static).Invoke(mForm, inArgs);
		}

		[Fact]
		public void BoldGoesToTheSelectedTextAndOneUndoTakesItBack()
		{
			mSelected.Add(mText);
			// Setting Checked alone must apply bold to the selected text.
			Find<ToolStripButton>("btnBold").Checked = true;
			Assert.True(mText.Font.Bold);
			Call("DoUndo");
			// After undo the text is read back from mObjects instead of through mText.
			Assert.False(mObjects.OfType<DOText>().Single().Font.Bold);
		}

		[Fact]
		public void RecentColourAndStyleGoesToTheSelection()
		{
			// Entries are colour-style pairs, most recent first.
			Settings.Default.ForeColorStyleLRU = "#0000FF-2,#FF0000-0";
			mSelected.Add(mLine);
			ToolStripSplitButton button = Find<ToolStripSplitButton>("btnForeColor");
			Call("btnForeColor_DropDownOpening", button, EventArgs.Empty);
			// The last drop-down item is the older entry, red with style 0.
			ToolStripItem item = button.DropDownItems.Cast<ToolStripItem>().Last();
			Call("btnForeColor_DropDownItemClicked", button, new ToolStripItemClickedEventArgs(item));
			Assert.Equal(Color.Red.ToArgb(), mLine.ForeColor.ToArgb());
			Assert.Equal(0, mLine.LineStyle);
			// Using the entry moves it to the front, and the list is written back with colour
			// names.
			Assert.Equal("Red-0,Blue-2", Settings.Default.ForeColorStyleLRU);
		}

		[Fact]
		public void PatternItemSetsTheDefaultStyleWithNothingSelected()
		{
			ToolStripMenuItem style = Find<ToolStripMenuItem>("toolMenuStyle");
			style.DropDownItems.Cast<ToolStripItem>().First(i => i.Text == "パターン3").PerformClick();
			// With nothing selected, the picked pattern, 3, becomes the default style and heads
			// the recent list.
			Assert.Equal(3, FormTestHelper.Find<object>(mForm, "mDefaultForeStyle"));
			Assert.EndsWith("-3", Settings.Default.ForeColorStyleLRU.Split(',')[0]);
		}

		[Fact]
		public void RecentBackColourKeepsTheTextsAlphaAndTheMenuKeepsItsFixedItems()
		{
			Settings.Default.BackColorLRU = "#FF0000,#00FF00";
			mSelected.Add(mText);
			ToolStripSplitButton button = Find<ToolStripSplitButton>("btnBackColor");
			Call("btnBackColor_DropDownOpening", button, EventArgs.Empty);
			Call("btnBackColor_DropDownOpening", button, EventArgs.Empty);
			// Opening the menu twice must not list the recent colours twice.
			Assert.Equal(3, button.DropDownItems.Count);
			Assert.Equal(Color.Lime.ToArgb(), ((Color)button.DropDownItems[2].Tag).ToArgb());
			Call("btnBackColor_DropDownItemClicked", button, new ToolStripItemClickedEventArgs(button.DropDownItems[2]));
			// Only the colour changes: the text keeps its alpha of 100 with lime's RGB.
			Assert.Equal(Color.FromArgb(100, 0, 255, 0).ToArgb(), mText.BackColor.ToArgb());
		}

		[Fact]
		public void LineWidthGoesOnlyToObjectsThatHaveOne()
		{
			mSelected.Add(mText);
			mSelected.Add(mLine);
			Find<ToolStripNumericUpDown>("udLineWidth").Text = "12";
			Assert.Equal(12f, mLine.LineWidth);
			// The text has no line width and keeps -1.
			Assert.Equal(-1f, mText.LineWidth);
		}

		[Fact]
		public void MonochromeIsSavedWithTheCapture()
		{
			Find<ToolStripMenuItem>("menuMonochrome").PerformClick();
			mObjects.Clear();
			Panel editor = Find<Panel>("pnlObjectEditor");
			using (Bitmap shown = new Bitmap(editor.Width, editor.Height)) {
				editor.DrawToBitmap(shown, new Rectangle(Point.Empty, editor.Size));
				Color centre = shown.GetPixel(editor.Width / 2, editor.Height / 2);
				// With the objects cleared, the centre of the editor must be a light grey.
				Assert.True(centre.R == centre.G && centre.G == centre.B && centre.R > 100, centre.ToString());
			}
			string folder = FormTestHelper.Find<string>(mForm, "mCurrentCaptureID");
			// Closing the form saves the capture, and its reloaded info must hold the monochrome
			// flag.
			mForm.Close();
			Assert.True(new CaptureItem(folder).Monochrome);
		}

		[Fact]
		public void RotationTurnsTheSavedImageAndKeepsTheObjects()
		{
			string folder = FormTestHelper.Find<string>(mForm, "mCurrentCaptureID");
			string file = new CaptureItem(folder).ImageFileName;
			using (Bitmap bmp = new Bitmap(64, 48)) {
				bmp.SetPixel(0, 0, Color.Red);
				bmp.Save(file);
			}
			Find<ToolStripMenuItem>("menuRotate90").PerformClick();
			using (Image image = CaptureItem.LoadImageFile(file)) {
				// Rotating 90° clockwise swaps the size to 48x64, moves the top-left pixel to the
				// top right at (47, 0) and stores 48 as the width.
				Assert.Equal(new Size(48, 64), image.Size);
				Assert.Equal(Color.Red.ToArgb(), ((Bitmap)image).GetPixel(47, 0).ToArgb());
			}
			Assert.Equal("48", new CaptureItem(folder).Info[CaptureItem.InfoKey.Width]);
			Find<ToolStripMenuItem>("menuRotate270").PerformClick();
			using (Image image = CaptureItem.LoadImageFile(file)) {
				// Rotating 270° more brings the pixel back to (0, 0).
				Assert.Equal(Color.Red.ToArgb(), ((Bitmap)image).GetPixel(0, 0).ToArgb());
			}
			Assert.Equal(2, mObjects.Count);
		}
	}

	public class ColorStyleLRUTests
	{
		static string Add(string inList, Color inColor, int inStyle)
		{
			return (string)typeof(frmMain).GetMethod("AddColorStyleToLRU", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { inList, inColor, inStyle });
		}

		[Fact]
		public void AColourMovesToTheFrontAtMostTenAndAnotherStyleIsAnotherEntry()
		{
			string list = "";
			// Eleven colours, red 0 to 10, leave ten entries, newest first, with the first colour
			// dropped.
			for (int i = 0; i < 11; i++) list = Add(list, Color.FromArgb(i, 0, 0), 0);
			Assert.Equal(10, list.Split(',').Length);
			Assert.StartsWith("#0A0000-0,#090000-0", list);
			Assert.DoesNotContain("#000000-0", list);

			// Adding an existing colour and style moves it to the front without growing the list.
			list = Add(list, Color.FromArgb(5, 0, 0), 0);
			Assert.StartsWith("#050000-0,#0A0000-0", list);
			Assert.Equal(10, list.Split(',').Length);

			// The same colour with another style is a separate entry, placed ahead of the old one.
			list = Add(list, Color.FromArgb(5, 0, 0), 2);
			Assert.StartsWith("#050000-2,#050000-0", list);
		}
	}
}
