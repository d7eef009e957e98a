/*
 * Drives the main window's object editor through reflection. Each test builds a save folder with
 * two solid CornflowerBlue captures and opens the main window on it. It then calls the form's
 * private mouse, drag-drop, paint and menu handlers directly. Points are given in logical image
 * coordinates and turned into panel pixels with the form's own image-to-paint matrix. Results are
 * read back from the form's private object list, selection list and undo stack. The constructor
 * must see the first capture fully loaded before any test reads Current or Objects.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SatsuMemoLib;
using Xunit;

namespace SatsuMemo.Tests
{
	/// <summary>
	/// Sharing the UI collection keeps this class from running at the same time as other
	/// window-opening classes; xUnit builds a new instance per test, so every test gets its own
	/// folder and form.
	/// </summary>
	[Collection("UI")]
	public class EditorTests : IDisposable
	{
		/// <summary>
		/// Created in the constructor and closed and disposed in Dispose, once per test.
		/// </summary>
		private readonly frmMain mForm;
		/// <summary>
		/// Passed as the sender to every editor handler that is invoked.
		/// </summary>
		private readonly Control mPanel;

		//400x300 と 200x150 のキャプチャを開き、一覧の一つ目を編集する
		public EditorTests()
		{
			string root = FormTestHelper.MakeSaveFolder();
			using (Bitmap a = new Bitmap(400, 300)) using (Bitmap b = new Bitmap(200, 150)) {
				using (Graphics g = Graphics.FromImage(a)) g.Clear(Color.CornflowerBlue);
				using (Graphics g = Graphics.FromImage(b)) g.Clear(Color.CornflowerBlue);
				CaptureItem.CreateNew(root, a, null);
				System.Threading.Thread.Sleep(5);
				CaptureItem.CreateNew(root, b, null);
			}
			mForm = FormTestHelper.OpenMainForm(root);
			mPanel = FormTestHelper.Find<Control>(mForm, "pnlObjectEditor");
			// Polls for up to five seconds until a current capture exists, its objects are loaded
			// and the form's current capture ID equals that capture's folder.
			Assert.True(FormTestHelper.Pump(() => Current != null && Objects != null && FormTestHelper.Find<string>(mForm, "mCurrentCaptureID") == Current.Folder));
		}

		public void Dispose()
		{
			mForm.Close();
			mForm.Dispose();
		}

		private object Call(string inName, params object[] inArgs)
		{
			// The overload is chosen from the runtime types of the arguments, so callers cast
			// where needed, such as (PointF)at or (object)new[] { file }, and a null argument
			// would throw in GetType.
			return typeof(frmMain).GetMethod(inName, BindingFlags.NonPublic | BindingFlags.Instance, null, inArgs.Select(a => a.GetType()).ToArray(), null).Invoke(mForm, inArgs);
		}

		/// <summary>
		/// Calls the form on every read, so after a capture switch it returns the new capture.
		/// </summary>
		private CaptureItem Current { get { return (CaptureItem)Call("GetCurrentCaptureItem"); } }
		private List<DrawObject> Objects { get { return FormTestHelper.Find<List<DrawObject>>(mForm, "mObjects"); } }
		private List<DrawObject> Selected { get { return FormTestHelper.Find<List<DrawObject>>(mForm, "mSelected"); } }
		/// <summary>
		/// Every committed edit pushes one entry, so tests compare this count before and after an
		/// action.
		/// </summary>
		private int UndoCount { get { return FormTestHelper.Find<Stack<UndoData>>(mForm, "mUndoList").Count; } }

		private void Press(string inButton)
		{
			ToolStripItem item = FormTestHelper.Find<ToolStripItem>(mForm, inButton);
			// A split button's main part raises ButtonClick, which PerformClick does not raise.
			if (item is ToolStripSplitButton) ((ToolStripSplitButton)item).PerformButtonClick();
			else item.PerformClick();
		}

		//論理座標（画像の中心が原点）を画面の点にする
		private Point ToDevice(float inX, float inY)
		{
			// Built from the current image's size and disposed after use; rounding to whole pixels
			// means a logical point only comes back approximately through ToLogical.
			using (Matrix mtx = (Matrix)Call("GetImageToPaintMatrix", Current.Image.Size)) {
				PointF[] pts = { new PointF(inX, inY) };
				mtx.TransformPoints(pts);
				return Point.Round(pts[0]);
			}
		}

		private PointF ToLogical(Point inDev)
		{
			using (Matrix mtx = (Matrix)Call("GetImageToPaintMatrix", Current.Image.Size)) {
				return Common.ToLogicalPoint(mtx, inDev);
			}
		}

		private void Mouse(string inEvent, Point inAt)
		{
			// Produces a single left-button event and calls pnlObjectEditor_MouseDown, MouseMove
			// or MouseUp with the panel as sender.
			Call("pnlObjectEditor_Mouse" + inEvent, mPanel, new MouseEventArgs(MouseButtons.Left, 1, inAt.X, inAt.Y, 0));
		}

		//押して、途中を通って、離す
		private void Drag(float x1, float y1, float x2, float y2)
		{
			Mouse("Down", ToDevice(x1, y1));
			// The midpoint gives the handler at least one move between press and release; when
			// both ends are equal, all four events land on the same pixel.
			Mouse("Move", ToDevice((x1 + x2) / 2, (y1 + y2) / 2));
			Mouse("Move", ToDevice(x2, y2));
			Mouse("Up", ToDevice(x2, y2));
		}

		//一覧で二つ目のキャプチャにフォーカスを移す
		private void OpenSecondCapture()
		{
			ListView list = FormTestHelper.Find<ListView>(mForm, "listCaptures");
			list.FocusedItem = list.Items[1];
			list.Items[1].Selected = true;
			// The condition is always false, so this just runs the message loop for the full 200
			// ms while the form switches captures.
			FormTestHelper.Pump(() => false, 200);
		}

		//画像ファイルを編集画面へドロップする
		private void DropImageFile(int inWidth, int inHeight)
		{
			string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".png");
			using (Bitmap bmp = new Bitmap(inWidth, inHeight)) bmp.Save(file);
			// Wraps the new PNG path as a file drop and calls the drop handler directly, with no
			// drag session.
			Call("pnlObjectEditor_DragDrop", mPanel, new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { file }), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));
		}

		[Fact]
		public void LineIsDrawnByADragNotByAClickAndUndoneAndRedone()
		{
			Press("btnLine");
			// A drag that starts and ends on one point makes no line.
			Drag(10, 10, 10, 10);
			Assert.Empty(Objects);

			Drag(-100, -50, 80, 60);
			DOLine line = Assert.IsType<DOLine>(Assert.Single(Objects));
			// The expected ends are round-tripped through pixels, because the form only ever sees
			// rounded device points.
			Assert.Equal(ToLogical(ToDevice(-100, -50)), line.StartPoint);
			Assert.Equal(ToLogical(ToDevice(80, 60)), line.EndPoint);
			Assert.Equal(1, UndoCount);

			Press("menuUndo");
			Assert.Empty(Objects);
			Press("menuRedo");
			Assert.IsType<DOLine>(Assert.Single(Objects));
		}

		[Fact]
		public void TwoFiguresAreSelectedByABandDraggedUpwardsAndMovedInOneUndoStep()
		{
			Press("btnShape");
			// Rectangles (-100,-80)-(-60,-40), (20,20)-(60,50) and (100,100)-(150,130).
			Drag(-100, -80, -60, -40);
			Drag(20, 20, 60, 50);
			Drag(100, 100, 150, 130);
			Press("btnSelect");
			// A band from (80,80) up and left to (-130,-110) encloses the first two figures but
			// not the third, which starts at 100.
			Drag(80, 80, -130, -110);
			Assert.Equal(Objects.Take(2), Selected);

			RectangleF before0 = ((DOFigure)Objects[0]).Frame, before1 = ((DOFigure)Objects[1]).Frame;
			int undo = UndoCount;
			// (40,35) lies inside the second figure, so the press moves the whole selection
			// instead of starting a new band.
			Mouse("Down", ToDevice(40, 35));
			Mouse("Move", ToDevice(45, 40));
			Mouse("Move", ToDevice(50, 45));
			Mouse("Up", ToDevice(50, 45));
			Assert.Equal(undo + 1, UndoCount);
			PointF moved = ToLogical(ToDevice(50, 45)), start = ToLogical(ToDevice(40, 35));
			// Both figures move by the same logical offset, about (10,10) here, compared to two
			// decimal places.
			Assert.Equal(before0.X + moved.X - start.X, ((DOFigure)Objects[0]).Frame.X, 2);
			Assert.Equal(before1.Y + moved.Y - start.Y, ((DOFigure)Objects[1]).Frame.Y, 2);
			// An unchanged size shows this was a move, not a resize.
			Assert.Equal(before1.Size, ((DOFigure)Objects[1]).Frame.Size);
		}

		[Fact]
		public void DroppedImageIsKeptInTheCaptureAndResizedWithItsAspect()
		{
			DropImageFile(100, 50);
			DOImage image = Assert.IsType<DOImage>(Assert.Single(Objects));
			Assert.True(File.Exists(Path.Combine(Current.Folder, "objects", image.ImageId + ".png")));
			// A 100x50 drop is centered on the logical origin.
			Assert.Equal(new RectangleF(-50, -25, 100, 50), image.Frame);

			//右下のハンドルを右へ大きく、下へ少し
			Drag(50, 25, 150, 35);
			// The handle moves from (50,25) toward (150,35), but the 2:1 aspect is kept: the width
			// follows the x movement to about 200, and the height becomes about 100, not 60.
			Assert.Equal(2f, image.Frame.Width / image.Frame.Height, 3);
			Assert.Equal(new PointF(-50, -25), image.Frame.Location);
			Assert.Equal(ToLogical(ToDevice(150, 35)).X, image.Frame.Right, 3);
		}

		[Fact]
		public void TypedTextBecomesATextObjectAndIsEditedByADoubleClick()
		{
			RichTextBox editor = FormTestHelper.Find<RichTextBox>(mForm, "textEditor");
			Press("btnText");
			Drag(-100, -50, 0, 0);
			Assert.True(editor.Visible);
			editor.Text = "memo";
			// A press outside the editor commits the typed text as one DOText and hides the
			// editor.
			Mouse("Down", ToDevice(100, 100));
			Assert.False(editor.Visible);
			Assert.Equal("memo", Assert.IsType<DOText>(Assert.Single(Objects)).Text);
			Mouse("Up", ToDevice(100, 100));
			// A second press with the text tool still active leaves the object count at one.
			Mouse("Down", ToDevice(120, 120));
			Assert.Single(Objects);

			Press("btnSelect");
			// A zero-length drag acts as a click and selects the text, whose frame spans
			// (-100,-50) to (0,0).
			Drag(-50, -20, -50, -20);
			Call("pnlObjectEditor_DoubleClick", mPanel, EventArgs.Empty);
			Assert.True(editor.Visible);
			editor.Text = "memo 2";
			int undo = UndoCount;
			Mouse("Down", ToDevice(100, 100));
			Assert.Equal("memo 2", ((DOText)Assert.Single(Objects)).Text);
			Assert.Equal(undo + 1, UndoCount);
			// Once the edit is committed, the editor's Tag is cleared.
			Assert.Null(editor.Tag);
		}

		[Fact]
		public void SaveAreaIsDraggedCopiedAndPastedOntoAnotherCapture()
		{
			Press("btnTrimming");
			Drag(-100, -80, 60, 40);
			Rectangle area = Rectangle.Round(Common.RectFromPoint(ToLogical(ToDevice(-100, -80)), ToLogical(ToDevice(60, 40))));
			// The drag's ends, round-tripped and rounded to a whole rectangle, become the
			// capture's save area.
			Assert.Equal(area, Current.ClipArea);
			Press("menuSaveAreaCopy");
			// The area is copied as an "X,Y,W,H" string under the application's own clipboard
			// format.
			Assert.Equal(string.Format("{0},{1},{2},{3}", area.X, area.Y, area.Width, area.Height), Clipboard.GetData("jp.co.bravonix.satsumemo.copy.savearea"));

			string source = Current.Folder;
			OpenSecondCapture();
			Assert.NotEqual(source, Current.Folder);
			// Paste is called as a handler with the form as sender, not through Press.
			Call("menuPaste_Click", mForm, EventArgs.Empty);
			Assert.Equal(area, Current.ClipArea);
		}

		//ダブルクリックは押して離すだけなので、表示を動かしても決めた範囲は離したときに変わらない
		[Fact]
		public void TrimmingDoubleClickKeepsItsAreaThroughTheMouseUp()
		{
			// Writes the current objects to the folder first, so the final reload compares against
			// state from this test.
			Call("SaveShapeObjects", Current.Folder);
			Press("btnTrimming");
			Point at = ToDevice(-40, -30);
			Mouse("Down", at);
			Assert.True((bool)Call("SetAdjustedClipArea", Current, (PointF)at));
			// Recentering the view on the pressed pixel means the same pixel now maps to a
			// different logical point at release.
			Call("MakePointToCenter", (PointF)at);
			Rectangle area = Current.ClipArea;
			Mouse("Up", at);
			Call("SaveShapeObjects", Current.Folder);
			// A fresh CaptureItem reads the area back from disk, not from the form's in-memory
			// object.
			Assert.Equal(area, new CaptureItem(Current.Folder).ClipArea);
		}

		//Mono のクリップボードは画像を渡せないので、図形の画像はドロップで作る
		[Fact]
		public void ImageObjectFollowsItsCopyIntoAnotherCapture()
		{
			DropImageFile(30, 20);
			DOImage image = Assert.IsType<DOImage>(Assert.Single(Objects));
			string source = Current.Folder;
			Call("CopyObjects");

			OpenSecondCapture();
			Assert.NotEqual(source, Current.Folder);
			Call("menuPaste_Click", mForm, EventArgs.Empty);
			// The pasted object keeps the same ImageId, and its PNG is copied into the target
			// capture's objects folder.
			Assert.Equal(image.ImageId, ((DOImage)Assert.Single(Objects)).ImageId);
			Assert.True(File.Exists(Path.Combine(Current.Folder, "objects", image.ImageId + ".png")));
		}

		[Fact]
		public void ZoomMenuTurnsAutoZoomOffAndFitTurnsItOn()
		{
			// Reads a non-public instance property of the form by name.
			Func<string, object> get = name => typeof(frmMain).GetProperty(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(mForm);
			Press("menu200");
			Assert.Equal(2f, get("Zoom"));
			Assert.Equal(false, get("AutoZoom"));
			Press("menuFitAll");
			Assert.Equal(true, get("AutoZoom"));
		}

		[Fact]
		public void ObjectDrawnAfterAnImportGoesIntoTheImportedCapture()
		{
			string first = Current.Folder, file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".png");
			using (Bitmap bmp = new Bitmap(300, 200)) bmp.Save(file);
			// The cast to object makes the string array one argument instead of being taken as the
			// params array itself.
			Call("ImportFiles", (object)new[] { file });
			string imported = FormTestHelper.Find<string>(mForm, "mCurrentCaptureID");
			// The imported capture becomes current and is titled after the file name without its
			// extension.
			Assert.Equal(Path.GetFileNameWithoutExtension(file), new CaptureItem(imported).Title);

			Press("btnLine");
			Drag(-100, -50, 80, 60);
			Call("SaveShapeObjects", imported);
			// Only the imported capture's saved shapes hold the line; the first capture's shapes
			// do not.
			Assert.Contains("DOLine", new CaptureItem(imported).Shapes.InnerXml);
			Assert.DoesNotContain("DOLine", new CaptureItem(first).Shapes.InnerXml);
		}

		[Fact]
		public void PaintShowsTheCaptureAndDimsOutsideTheSaveArea()
		{
			Current.ClipArea = new Rectangle(-50, -50, 100, 100);
			using (Bitmap bmp = new Bitmap(mPanel.Width, mPanel.Height)) {
				using (Graphics g = Graphics.FromImage(bmp)) {
					Call("pnlObjectEditor_Paint", mPanel, new PaintEventArgs(g, mPanel.ClientRectangle));
				}
				// (0,0) is inside the 100x100 save area; (-75,0) is outside it but still on the
				// 400-wide image.
				Point inside = ToDevice(0, 0), outside = ToDevice(-75, 0);
				Assert.Equal(Color.CornflowerBlue.ToArgb(), bmp.GetPixel(inside.X, inside.Y).ToArgb());
				// Outside the save area, the pixel must be below 70 percent of the capture color's
				// brightness.
				Assert.True(bmp.GetPixel(outside.X, outside.Y).GetBrightness() < Color.CornflowerBlue.GetBrightness() * 0.7);
			}
		}
	}
}
