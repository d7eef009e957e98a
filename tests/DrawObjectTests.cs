/*
 * Tests the drawing objects: XML save and load for every type, drawing on a 100x100 white bitmap
 * whose logical origin sits at the centre, hit tests, draw bounds including shadow and outline,
 * display times, mosaic masks and the placement of edit handles. Drawing tests check pixels: the
 * fore colour must appear at a given point, and everything outside an allowed rectangle must stay
 * exactly white.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using SatsuMemoLib;
using Xunit;

namespace SatsuMemo.Tests
{
	public class DrawObjectTests
	{
		/// <summary>
		/// An opaque colour that is easy to tell apart from white. IsFore accepts channels within 7
		/// of it, so anti-aliased pixels that are close still count.
		/// </summary>
		private static readonly Color Fore = Color.FromArgb(255, 200, 30, 40);

		//論理座標の原点が中心に来る 100x100 の白い画像に描く
		private static Bitmap DrawOnWhite(Action<Graphics> inDraw)
		{
			Bitmap bmp = new Bitmap(100, 100);
			using (Graphics g = Graphics.FromImage(bmp)) {
				g.Clear(Color.White);
				// Logical (0,0) lands on pixel (50,50). For example, a frame of (-30,-20,40,30)
				// covers pixels 20 to 60 across and 30 to 60 down.
				g.TranslateTransform(50, 50);
				inDraw(g);
			}
			return bmp;
		}

		private static bool IsFore(Color c)
		{
			return Math.Abs(c.R - Fore.R) < 8 && Math.Abs(c.G - Fore.G) < 8 && Math.Abs(c.B - Fore.B) < 8;
		}

		//fore colour only inside inArea (bitmap coordinates), and at inInside
		private static void AssertForeOnlyIn(Bitmap bmp, Rectangle inArea, Point inInside)
		{
			// Only pixels outside the area are checked, and they must be exactly white, so
			// anti-aliased edges have to fit inside the area as well.
			Assert.True(IsFore(bmp.GetPixel(inInside.X, inInside.Y)), "fore colour missing at " + inInside);
			for (int y = 0; y < bmp.Height; y++) {
				for (int x = 0; x < bmp.Width; x++) {
					if (!inArea.Contains(x, y)) {
						Assert.Equal(Color.White.ToArgb(), bmp.GetPixel(x, y).ToArgb());
					}
				}
			}
		}

		/// <summary>
		/// Every shared property is set to a value other than its default, so a round trip that
		/// drops one shows up in the comparison.
		/// </summary>
		private static T Styled<T>(T obj) where T : DrawObject
		{
			obj.ForeColor = Color.FromArgb(128, 1, 2, 3);
			obj.LineStyle = 2;
			obj.LineWidth = 3.5f;
			obj.Shadow = true;
			obj.ShadowColor = Color.Gray;
			obj.ShadowDistance = 5;
			obj.ShadowAngle = 45;
			obj.Outline = true;
			obj.OutlineColor = Color.FromArgb(10, 20, 30);
			obj.OutlineWidth = 4;
			obj.DisplayStartTime = 100;
			obj.DisplayEndTime = 900;
			return obj;
		}

		[Fact]
		public void EveryTypeSurvivesSaveAndLoad()
		{
			List<DrawObject> list = new List<DrawObject> {
				Styled(new DOText { Frame = new RectangleF(-10, -20, 30, 40), Text = "メモ\nline", BackColor = Color.FromArgb(100, 0, 0, 255),
					Font = new Font("DejaVu Sans", 18.5f, FontStyle.Bold | FontStyle.Italic, GraphicsUnit.Pixel) }),
				Styled(new DOFigure { Frame = new RectangleF(1, 2, 3, 4), Shape = DOFigure.FigureShape.Ellipse }),
				Styled(new DOMask { Frame = new RectangleF(5, 6, 7, 8) }),
				Styled(new DOImage { Frame = new RectangleF(9, 10, 11, 12), ImageId = "img1" }),
				Styled(new DOLine { StartPoint = new PointF(-1, -2), EndPoint = new PointF(3, 4) }),
				Styled(new DOArrow { StartPoint = new PointF(5, 6), EndPoint = new PointF(-7, -8) }),
			};
			string xml = DrawObjectUtils.SaveObjectsToString(list);
			DrawObject[] loaded = DrawObjectUtils.LoadObjectsFromString(xml);

			Assert.Equal(list.Count, loaded.Length);
			for (int i = 0; i < list.Count; i++) {
				DrawObject a = list[i], b = loaded[i];
				// Objects must come back in the same order and as the same concrete types.
				Assert.IsType(a.GetType(), b);
				Assert.Equal(a.ForeColor, b.ForeColor);
				Assert.Equal(a.LineStyle, b.LineStyle);
				Assert.Equal(a.LineWidth, b.LineWidth);
				Assert.Equal(a.ShadowColor, b.ShadowColor);
				Assert.Equal(a.OutlineColor, b.OutlineColor);
				Assert.Equal(new object[] { a.Shadow, a.ShadowDistance, a.ShadowAngle, a.Outline, a.OutlineWidth, a.DisplayStartTime, a.DisplayEndTime },
					new object[] { b.Shadow, b.ShadowDistance, b.ShadowAngle, b.Outline, b.OutlineWidth, b.DisplayStartTime, b.DisplayEndTime });
				if (a is RectStyleDrawObject) {
					Assert.Equal(((RectStyleDrawObject)a).Frame, ((RectStyleDrawObject)b).Frame);
				}
			}
			DOText text = (DOText)loaded[0];
			Assert.Equal("メモ\nline", text.Text);
			Assert.Equal(Color.FromArgb(100, 0, 0, 255), text.BackColor);
			Assert.Equal(new object[] { "DejaVu Sans", 18.5f, FontStyle.Bold | FontStyle.Italic, GraphicsUnit.Pixel },
				new object[] { text.Font.Name, text.Font.Size, text.Font.Style, text.Font.Unit });
			Assert.Equal(DOFigure.FigureShape.Ellipse, ((DOFigure)loaded[1]).Shape);
			Assert.Equal("img1", ((DOImage)loaded[3]).ImageId);
			Assert.Equal(new PointF(5, 6), ((DOLine)loaded[5]).StartPoint);
			Assert.Equal(new PointF(-7, -8), ((DOLine)loaded[5]).EndPoint);
			// the "none" values of objects without that style
			Assert.Null(loaded[1].Font);
			Assert.Equal(-1, text.LineWidth);
			Assert.Equal(Color.Transparent, loaded[2].ForeColor);
		}

		/// <summary>
		/// Worked areas: the figure's 4 px line spreads 2 px around pixels 20 to 60 and 30 to 60,
		/// which the area (17,27,46,36) covers with 1 px to spare. The ellipse's leftmost point is
		/// at half height, pixel (20,45). The 6 px line covers y 47 to 53, and the arrow's area
		/// leaves room for its head near x 80.
		/// </summary>
		public static IEnumerable<object[]> Drawings()
		{
			// object, area (bitmap coordinates) the drawing may cover, a point that must be fore
			// (Point.Empty: text, somewhere in the area)
			yield return new object[] { new DOFigure { Frame = new RectangleF(-30, -20, 40, 30), LineWidth = 4, ForeColor = Fore },
				new Rectangle(17, 27, 46, 36), new Point(20, 40) };
			yield return new object[] { new DOFigure { Frame = new RectangleF(-30, -20, 40, 30), LineWidth = 4, ForeColor = Fore, Shape = DOFigure.FigureShape.Ellipse },
				new Rectangle(17, 27, 46, 36), new Point(20, 45) };
			yield return new object[] { new DOLine { StartPoint = new PointF(-40, 0), EndPoint = new PointF(30, 0), LineWidth = 6, ForeColor = Fore },
				new Rectangle(5, 45, 80, 10), new Point(60, 50) };
			yield return new object[] { new DOArrow { StartPoint = new PointF(-40, 0), EndPoint = new PointF(30, 0), LineWidth = 2, ForeColor = Fore },
				new Rectangle(7, 43, 75, 14), new Point(75, 50) };
			yield return new object[] { new DOText { Frame = new RectangleF(-40, -20, 80, 40), Text = "WW", ForeColor = Fore,
				Font = new Font("DejaVu Sans", 24, FontStyle.Bold, GraphicsUnit.Pixel), BackColor = Color.Transparent },
				new Rectangle(9, 29, 82, 42), Point.Empty };
		}

		[Theory]
		[MemberData(nameof(Drawings))]
		public void DrawPutsForeColourOnlyWhereTheObjectIs(DrawObject inObject, Rectangle inArea, Point inInside)
		{
			using (Bitmap bmp = DrawOnWhite(g => inObject.Draw(g))) {
				// For text no fixed point is given, so the first fore pixel in the area is used.
				// If there is none, FindFore returns (0,0), which is white, and the assert fails.
				AssertForeOnlyIn(bmp, inArea, inInside.IsEmpty ? FindFore(bmp, inArea) : inInside);
			}
		}

		[Fact]
		public void PatternStyleFillsTheLineWithTheTile()
		{
			// The style number is the value FillPatternCount returns. The 6 px line spreads 3 px
			// around the top edge at y 30, and the band (25,29,30,2) lies inside that line.
			DOFigure figure = new DOFigure { Frame = new RectangleF(-30, -20, 40, 30), LineWidth = 6, ForeColor = Fore,
				LineStyle = DrawObject.FillPatternCount() };
			using (Bitmap bmp = DrawOnWhite(g => figure.Draw(g))) {
				// along the top edge both the pattern's colour and the white between show
				Rectangle band = new Rectangle(25, 29, 30, 2);
				Assert.NotEqual(Point.Empty, FindFore(bmp, band));
				Assert.False(IsUniform(bmp, band));
				// The allowed area is the frame plus half the line width plus 1 px: pixels 16 to
				// 63 in both directions' ranges.
				AssertForeOnlyIn(bmp, new Rectangle(16, 26, 48, 38), FindFore(bmp, band));
			}
		}

		private static Point FindFore(Bitmap bmp, Rectangle inArea)
		{
			// Scans row by row and returns the first fore pixel. Point.Empty means none was found,
			// which callers compare against.
			for (int y = inArea.Top; y < inArea.Bottom; y++)
				for (int x = inArea.Left; x < inArea.Right; x++)
					if (IsFore(bmp.GetPixel(x, y))) return new Point(x, y);
			return Point.Empty;
		}

		[Fact]
		public void ImageAndTextBackAreDrawnInTheirFrame()
		{
			using (Bitmap red = new Bitmap(40, 20)) {
				using (Graphics g = Graphics.FromImage(red)) g.Clear(Fore);
				// The frame maps to pixels 30 to 69 across and 40 to 59 down, exactly the allowed
				// area, so the image must be stretched to the frame and drawn nowhere else.
				DOImage image = new DOImage { Frame = new RectangleF(-20, -10, 40, 20) };
				image.SetImage(red);
				using (Bitmap bmp = DrawOnWhite(g => image.Draw(g, new List<DOMask>()))) {
					AssertForeOnlyIn(bmp, new Rectangle(30, 40, 40, 20), new Point(50, 50));
				}
			}
			DOText text = new DOText { Frame = new RectangleF(-20, -10, 40, 20), BackColor = Color.FromArgb(128, 0, 0, 255) };
			using (Bitmap bmp = DrawOnWhite(g => text.Draw(g))) {
				// Blue at alpha 128 over white leaves red at about 255 × 127/255 ≈ 127 and blue at
				// 255. Pixel (25,50) lies left of the frame, which starts at x 30.
				Color c = bmp.GetPixel(50, 50);
				// half blue over white
				Assert.InRange(c.R, 120, 135);
				Assert.Equal(255, c.B);
				Assert.Equal(Color.White.ToArgb(), bmp.GetPixel(25, 50).ToArgb());
			}
		}

		[Fact]
		public void ShadowAndOutlineAreDrawnInTheirColours()
		{
			// The line lies at pixel row 30 and its lime outline reaches row 27. An angle of 90
			// with a distance of 20 moves the shadow 20 rows down, so it covers rows 47 to 50. Row
			// 40 between them stays white.
			DOLine line = new DOLine { StartPoint = new PointF(-30, -20), EndPoint = new PointF(30, -20), LineWidth = 2, ForeColor = Fore,
				Shadow = true, ShadowColor = Color.Blue, ShadowDistance = 20, ShadowAngle = 90,
				Outline = true, OutlineColor = Color.Lime, OutlineWidth = 3 };
			using (Bitmap bmp = DrawOnWhite(g => line.Draw(g))) {
				Assert.True(IsFore(bmp.GetPixel(50, 30)));
				Assert.Equal(Color.Lime.ToArgb(), bmp.GetPixel(50, 27).ToArgb());
				// the shadow lies 20 below, outline included
				Assert.Equal(Color.Blue.ToArgb(), bmp.GetPixel(50, 50).ToArgb());
				Assert.Equal(Color.Blue.ToArgb(), bmp.GetPixel(50, 47).ToArgb());
				Assert.Equal(Color.White.ToArgb(), bmp.GetPixel(50, 40).ToArgb());
			}
		}

		//2x2 画素の市松模様
		private static Bitmap Checker(int inWidth, int inHeight)
		{
			Bitmap bmp = new Bitmap(inWidth, inHeight);
			// Each pixel's colour comes from the parity of x/2 + y/2, giving 2x2 blocks of
			// alternating black and white.
			for (int y = 0; y < inHeight; y++)
				for (int x = 0; x < inWidth; x++)
					bmp.SetPixel(x, y, ((x / 2 + y / 2) % 2 == 0) ? Color.Black : Color.White);
			return bmp;
		}

		private static bool IsUniform(Bitmap bmp, Rectangle inRect)
		{
			Color first = bmp.GetPixel(inRect.X, inRect.Y);
			for (int y = inRect.Top; y < inRect.Bottom; y++)
				for (int x = inRect.Left; x < inRect.Right; x++)
					if (bmp.GetPixel(x, y) != first) return false;
			return true;
		}

		[Fact]
		public void MaskPixelatesOnlyItsFrame()
		{
			using (Bitmap source = Checker(100, 100))
			using (Bitmap target = Checker(100, 100)) {
				DOMask mask = new DOMask { Frame = new RectangleF(-20, -20, 40, 30) };
				using (Graphics g = Graphics.FromImage(target)) {
					g.TranslateTransform(50, 50);
					// The source and target start as the same checker pattern. The mask frame maps
					// to pixels 30 to 69 and 30 to 59, and the check outside it allows 1 px of
					// margin on each side.
					DrawObjectUtils.MaskingAll(g, source, new List<DrawObject> { mask }, 0);
				}
				// a mosaic cell (10x10) is one colour, grey from the averaged checker
				Assert.True(IsUniform(target, new Rectangle(31, 31, 8, 8)));
				// Averaging equal amounts of black and white in a cell gives a mid grey, so red
				// must fall between the extremes.
				Assert.InRange(target.GetPixel(35, 35).R, 60, 200);
				for (int y = 0; y < 100; y++)
					for (int x = 0; x < 100; x++)
						if (x < 29 || x >= 71 || y < 29 || y >= 61)
							Assert.Equal(source.GetPixel(x, y), target.GetPixel(x, y));
			}

			// an image object under the mask is pixelated only where the mask lies over it
			using (Bitmap picture = Checker(40, 40)) {
				DOImage image = new DOImage { Frame = new RectangleF(-20, -20, 40, 40) };
				image.SetImage(picture);
				// The image covers pixels 30 to 69 and the mask starts at logical x 0, which is
				// pixel 50. The right half (51 to 58) must be mosaic, while the left half (31 to
				// 38) keeps its checker pattern.
				DOMask mask = new DOMask { Frame = new RectangleF(0, -20, 40, 40) };
				using (Bitmap bmp = DrawOnWhite(g => image.Draw(g, new List<DOMask> { mask }))) {
					Assert.True(IsUniform(bmp, new Rectangle(51, 31, 8, 8)));
					Assert.False(IsUniform(bmp, new Rectangle(31, 31, 8, 8)));
				}
			}
		}

		[Fact]
		public void ContainsAndDrawBounds()
		{
			DOFigure figure = new DOFigure { Frame = new RectangleF(-10, -10, 20, 10), LineWidth = 4 };
			Assert.True(figure.Contains(new PointF(0, -5)));
			Assert.False(figure.Contains(new PointF(0, 5)));
			// The frame grows by half the line width (2) on every side: (-10,-10,20,10) becomes
			// (-12,-12,24,14). A point below the frame is not contained.
			Assert.Equal(new RectangleF(-12, -12, 24, 14), figure.GetDrawBounds());

			DOLine line = new DOLine { StartPoint = new PointF(0, 0), EndPoint = new PointF(100, 0), LineWidth = 10 };
			Assert.True(line.Contains(new PointF(50, 8)));     // within half width (5) + tolerance
			Assert.False(line.Contains(new PointF(50, 12)));
			Assert.False(line.Contains(new PointF(112, 0)));   // beyond the end
			// The half width of 5 is added both across the line and past its ends, giving a width
			// of 100 + 2 × 5 = 110.
			Assert.Equal(new RectangleF(-5, -5, 110, 10), line.GetDrawBounds());

			// shadow 10 to the right (angle 0), outline 2 all round
			DOFigure shadowed = new DOFigure { Frame = new RectangleF(0, 0, 20, 20), LineWidth = 2,
				Shadow = true, ShadowDistance = 10, ShadowAngle = 0, Outline = true, OutlineWidth = 2 };
			// The 1 px half line width and 2 px outline take the frame from 0..20 to -3..23. The
			// shadow 10 to the right pushes the right edge to 33, giving width 36 and height 26.
			Assert.Equal(new RectangleF(-3, -3, 36, 26), shadowed.GetDrawBounds());
			// The combined bounds of a list must equal the union of each object's own draw bounds.
			Assert.Equal(RectangleF.Union(figure.GetDrawBounds(), shadowed.GetDrawBounds()),
				DrawObjectUtils.GetMinimumBounds(new List<DrawObject> { figure, shadowed }));
		}

		[Fact]
		public void DisplayTime()
		{
			DrawObject timed = new DOMask { DisplayStartTime = 1000, DisplayEndTime = 2000 };
			// Both ends of the display range are inclusive. An object with no times set is shown
			// at any time.
			Assert.True(timed.IsInDisplayTime(1500));
			Assert.True(timed.IsInDisplayTime(2000));
			Assert.False(timed.IsInDisplayTime(999));
			Assert.False(timed.IsInDisplayTime(2001));
			Assert.True(new DOMask().IsInDisplayTime(123456));
		}


		[Fact]
		public void HandleBoundsFollowZoomAndShift()
		{
			using (Matrix m = new Matrix()) {
				m.Translate(100, 50);
				m.Scale(2, 2);
				ObjectHandle h = new ObjectHandle(new RectangleF(-10, -20, 40, 20), ObjectHandle.Kind.BottomRight, true);
				// (30, 0) logical → (160, 50) device, an 8 px square around it
				Assert.Equal(new RectangleF(156, 46, 8, 8), h.GetHandleBounds(m));
				h.HandleKind = ObjectHandle.Kind.SABottomRight;
				Assert.Equal(new RectangleF(156, 46, 8, 8), h.GetHandleBounds(m));
				Assert.Equal(new RectangleF(76, 56, 8, 8),
					new ObjectHandle(new PointF(-10, 5), ObjectHandle.Kind.Point1, false).GetHandleBounds(m));
			}
		}

	}
}
