/*
 * Shape model for annotations. DrawObject holds the style: font, line width, fore color or hatch
 * pattern, shadow, outline and display time. Colors and font are serialized as strings for
 * XmlSerializer. Subclasses supply geometry by overriding GetLinePath, GetFillPath, GetShapeBounds
 * and Contains. Draw paints that geometry up to three times: the shadow shifted by angle and
 * distance, then the outline widened by twice OutlineWidth, then the body with the fore brush.
 * Subclasses cover mosaic masks, rectangles and ellipses, wrapped text, pasted images that mosaic
 * under masks, lines and arrows; masks and images shift Frame by half the image size to read
 * pixels.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Xml.Serialization;

namespace SatsuMemoLib
{
	//描画アイテムの基本クラス
	//座標は論理座標（画像の中心が原点）
	public class DrawObject
	{
		//塗りつぶしパターン（LineStyle 1..FillPatternCount()）
		private static readonly HatchStyle[] mPatterns = new HatchStyle[] {
			HatchStyle.ForwardDiagonal, HatchStyle.BackwardDiagonal, HatchStyle.Cross, HatchStyle.DiagonalCross,
			HatchStyle.Horizontal, HatchStyle.Vertical, HatchStyle.SmallCheckerBoard, HatchStyle.Percent50,
		};

		public static int FillPatternCount()
		{
			return mPatterns.Length;
		}

		//パターンの1タイル（8x8）。inColorの模様で、地は透明
		public static Image ColorPattern(int inStyle, Color inColor)
		{
			// Callers pass 1..FillPatternCount(); style 1 uses mPatterns[0].
			Bitmap tile = new Bitmap(8, 8);
			using (Graphics g = Graphics.FromImage(tile)) {
				using (HatchBrush brush = new HatchBrush(mPatterns[inStyle - 1], inColor, Color.Transparent)) {
					g.FillRectangle(brush, 0, 0, 8, 8);
				}
			}
			return tile;
		}

		//当たり判定で線の太さに足す余裕
		protected const float cHitTolerance = 4;

		private Color mForeColor;

		public DrawObject()
		{
			// Both set to -1, so a new object is shown at all times; see IsInDisplayTime.
			DisplayStartTime = -1;
			DisplayEndTime = -1;
		}

		//フォントを持たない項目は null
		[XmlIgnore] public virtual Font Font { get { return null; } set { } }
		//線の太さを持たない項目は -1
		public virtual float LineWidth { get; set; }
		//前景色を持たない項目は Transparent
		[XmlIgnore] public virtual Color ForeColor { get { return mForeColor; } set { mForeColor = value; } }
		//0 = 単色, 1..FillPatternCount() = パターン
		public virtual int LineStyle { get; set; }
		public bool Shadow { get; set; }
		[XmlIgnore] public Color ShadowColor { get; set; }
		public int ShadowDistance { get; set; }
		//影の方向（度、右が0で時計回り）
		public int ShadowAngle { get; set; }
		public bool Outline { get; set; }
		[XmlIgnore] public Color OutlineColor { get; set; }
		public int OutlineWidth { get; set; }

		//動画での表示期間（ミリ秒）。-1 は指定なし
		public long DisplayStartTime { get; set; }
		public long DisplayEndTime { get; set; }

		#region "XML用の代理プロパティ"
		/// <summary>
		/// The Color properties are XmlIgnore and are written through these string properties under
		/// the same element names.
		/// </summary>
		[XmlElement("ForeColor")]
		public string ForeColorXml { get { return ColorToString(ForeColor); } set { ForeColor = StringToColor(value); } }
		[XmlElement("ShadowColor")]
		public string ShadowColorXml { get { return ColorToString(ShadowColor); } set { ShadowColor = StringToColor(value); } }
		[XmlElement("OutlineColor")]
		public string OutlineColorXml { get { return ColorToString(OutlineColor); } set { OutlineColor = StringToColor(value); } }

		//"サイズ,スタイル,単位,フォント名"
		[XmlElement("Font")]
		public string FontXml
		{
			get {
				if (Font == null) return null;
				// Invariant culture keeps the decimal point, so 12.5pt bold comes out as
				// "12.5,1,3,<name>".
				return string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},{3}", Font.Size, (int)Font.Style, (int)Font.Unit, Font.Name);
			}
			set {
				// The split stops at 4 parts, so a comma inside the font name stays in the last
				// part.
				string[] items = value.Split(new char[] { ',' }, 4);
				Font = new Font(items[3], float.Parse(items[0], CultureInfo.InvariantCulture),
					(FontStyle)int.Parse(items[1]), (GraphicsUnit)int.Parse(items[2]));
			}
		}

		//名前付きの色は名前、それ以外は #AARRGGBB。Empty は書かない
		protected static string ColorToString(Color inColor)
		{
			// Null is returned for Empty, and XmlSerializer writes no element for a null string.
			if (inColor.IsEmpty) return null;
			// For example, Color.Red is written as "Red", and FromArgb(128,255,0,0) as
			// "#80FF0000".
			return inColor.IsNamedColor ? inColor.Name : "#" + inColor.ToArgb().ToString("X8");
		}

		protected static Color StringToColor(string inString)
		{
			// Eight hex digits are read as the int's bit pattern, so "#80FF0000" becomes a
			// negative int that FromArgb reads back with alpha 128.
			if (inString.StartsWith("#")) {
				return Color.FromArgb(int.Parse(inString.Substring(1), NumberStyles.HexNumber));
			}
			return Color.FromName(inString);
		}
		#endregion

		public virtual bool Contains(PointF inPoint)
		{
			return false;
		}

		#region "描画"
		//LineWidth の線で描く形（なければ null）
		protected virtual GraphicsPath GetLinePath()
		{
			return null;
		}

		//塗りつぶす形（なければ null）
		protected virtual GraphicsPath GetFillPath()
		{
			return null;
		}

		//形を inBrush で描く。inExtra は線の両側に足す太さ（縁取り用）
		private void DrawShape(Graphics g, Brush inBrush, float inExtra)
		{
			// The stroke width is LineWidth plus inExtra. With inExtra = 2×OutlineWidth, the
			// outline pass sticks out OutlineWidth on each side.
			using (GraphicsPath path = GetLinePath()) {
				if (path != null) {
					using (Pen pen = new Pen(inBrush, LineWidth + inExtra)) {
						pen.StartCap = LineCap.Round;
						pen.EndCap = LineCap.Round;
						pen.LineJoin = LineJoin.Round;
						g.DrawPath(pen, path);
					}
				}
			}
			using (GraphicsPath path = GetFillPath()) {
				if (path != null) {
					g.FillPath(inBrush, path);
					// A fill grows only through this stroke of width inExtra, which again reaches
					// OutlineWidth beyond the edge.
					if (inExtra > 0) {
						using (Pen pen = new Pen(inBrush, inExtra)) {
							pen.LineJoin = LineJoin.Round;
							g.DrawPath(pen, path);
						}
					}
				}
			}
		}

		//影のずれ
		protected PointF GetShadowOffset()
		{
			double rad = ShadowAngle * Math.PI / 180;
			// Y grows downward, so positive angles turn clockwise. Distance 5 at angle 90 gives
			// about (0, 5).
			return new PointF((float)(ShadowDistance * Math.Cos(rad)), (float)(ShadowDistance * Math.Sin(rad)));
		}

		protected Brush CreateForeBrush()
		{
			// 0 is a solid fill; any other value is a 1-based pattern index for ColorPattern.
			if (LineStyle == 0) {
				return new SolidBrush(ForeColor);
			}
			using (Image tile = ColorPattern(LineStyle, ForeColor)) {
				return new TextureBrush(tile);
			}
		}

		//影、縁取り、本体の順に描く
		public virtual void Draw(Graphics g)
		{
			// Outline with an OutlineWidth of 0 gives 0 here, which skips the outline pass.
			float extra = (Outline ? OutlineWidth * 2 : 0);
			if (Shadow) {
				PointF offset = GetShadowOffset();
				// Save and Restore undo only the shadow's translation, so the later passes draw in
				// place.
				GraphicsState state = g.Save();
				g.TranslateTransform(offset.X, offset.Y);
				using (Brush brush = new SolidBrush(ShadowColor)) {
					// The shadow uses the outlined size, so it matches the outline's silhouette.
					DrawShape(g, brush, extra);
				}
				g.Restore(state);
			}
			if (extra > 0) {
				using (Brush brush = new SolidBrush(OutlineColor)) {
					DrawShape(g, brush, extra);
				}
			}
			using (Brush brush = CreateForeBrush()) {
				DrawShape(g, brush, 0);
			}
		}

		//影と縁取りを除いた描画範囲
		protected virtual RectangleF GetShapeBounds()
		{
			return RectangleF.Empty;
		}

		//影と縁取りを含めた描画範囲
		public virtual RectangleF GetDrawBounds()
		{
			RectangleF bounds = GetShapeBounds();
			if (Outline) {
				// Matches the OutlineWidth that the outline stroke adds on each side.
				bounds.Inflate(OutlineWidth, OutlineWidth);
			}
			if (Shadow) {
				RectangleF shadow = bounds;
				shadow.Offset(GetShadowOffset());
				// For example, bounds (0,0,100,50) with a shadow offset of (5,5) become
				// (0,0,105,55).
				bounds = RectangleF.Union(bounds, shadow);
			}
			return bounds;
		}
		#endregion

		//表示期間の中か（期間のない項目は常に表示）
		public bool IsInDisplayTime(long inTime)
		{
			// Each limit is checked only when set, and both ends are inclusive. Start 1000 with
			// end -1 shows the object from 1000 ms onward.
			return (DisplayStartTime < 0 || DisplayStartTime <= inTime) && (DisplayEndTime < 0 || inTime <= DisplayEndTime);
		}
	}

	//枠（Frame）で位置と大きさを持つ項目
	public class RectStyleDrawObject : DrawObject
	{
		public RectangleF Frame { get; set; }

		public override bool Contains(PointF inPoint)
		{
			return Frame.Contains(inPoint);
		}

		protected override RectangleF GetShapeBounds()
		{
			return Frame;
		}
	}

	//モザイク
	public class DOMask : RectStyleDrawObject
	{
		//モザイクの1マスの大きさ（画素）
		private const int cCellSize = 10;

		//モザイク済みの縮小画像（ClearMaskedImage まで使い回す）
		private Image mMaskedImage;

		/// <summary>
		/// A mask reports no line width and no fore color, so the toolbar's line and color changes
		/// pass over it.
		/// </summary>
		[XmlIgnore] public override float LineWidth { get { return -1; } set { } }
		[XmlIgnore] public override Color ForeColor { get { return Color.Transparent; } set { } }

		public void ClearMaskedImage()
		{
			if (mMaskedImage != null) {
				mMaskedImage.Dispose();
				mMaskedImage = null;
			}
		}

		//画像（中心が原点）の Frame の部分をモザイクにして描く
		public void Masking(Graphics g, Image inImage)
		{
			// The mosaic is built on first use and reused. After Frame or the image changes, only
			// ClearMaskedImage makes the next call rebuild it.
			if (mMaskedImage == null) {
				RectangleF source = Frame;
				// Converts from centre-origin to pixel coordinates. On an 800x600 image, a Frame
				// at (-50,-20) samples from (350,280).
				source.Offset(inImage.Width / 2f, inImage.Height / 2f);
				mMaskedImage = MakeMosaic(inImage, source);
			}
			DrawMosaic(g, mMaskedImage, Frame);
		}

		//inImage の inSource の部分を1マス1画素に縮小する
		internal static Image MakeMosaic(Image inImage, RectangleF inSource)
		{
			// One pixel per 10x10 cell, rounded up, so a 95x42 area gives a 10x5 bitmap.
			Bitmap mosaic = new Bitmap((int)Math.Ceiling(inSource.Width / cCellSize), (int)Math.Ceiling(inSource.Height / cCellSize));
			using (Graphics g = Graphics.FromImage(mosaic)) {
				g.InterpolationMode = InterpolationMode.HighQualityBilinear;
				g.DrawImage(inImage, new Rectangle(0, 0, mosaic.Width, mosaic.Height), inSource, GraphicsUnit.Pixel);
			}
			return mosaic;
		}

		//縮小画像をぼかさずに拡大して描く
		internal static void DrawMosaic(Graphics g, Image inMosaic, RectangleF inDest)
		{
			InterpolationMode oldMode = g.InterpolationMode;
			PixelOffsetMode oldOffset = g.PixelOffsetMode;
			// Nearest-neighbor with a half-pixel offset enlarges each pixel into a sharp block;
			// both settings are restored afterwards for later drawing on g.
			g.InterpolationMode = InterpolationMode.NearestNeighbor;
			g.PixelOffsetMode = PixelOffsetMode.Half;
			g.DrawImage(inMosaic, inDest);
			g.InterpolationMode = oldMode;
			g.PixelOffsetMode = oldOffset;
		}
	}

	//四角・楕円
	public class DOFigure : RectStyleDrawObject
	{
		public enum FigureShape { Rectangle, Ellipse }

		public FigureShape Shape { get; set; }

		protected override GraphicsPath GetLinePath()
		{
			GraphicsPath path = new GraphicsPath();
			if (Shape == FigureShape.Ellipse) {
				path.AddEllipse(Frame);
			} else {
				path.AddRectangle(Frame);
			}
			return path;
		}

		protected override RectangleF GetShapeBounds()
		{
			RectangleF bounds = Frame;
			// The stroke is centred on the path, so half the line width lies outside Frame.
			bounds.Inflate(LineWidth / 2, LineWidth / 2);
			return bounds;
		}
	}

	//テキスト
	public class DOText : RectStyleDrawObject
	{
		public static int StyleDropShadow = 0;

		private Font mFont;

		public string Text { get; set; }
		[XmlIgnore] public Color BackColor { get; set; }
		[XmlElement("BackColor")]
		public string BackColorXml { get { return ColorToString(BackColor); } set { BackColor = StringToColor(value); } }

		[XmlIgnore] public override Font Font { get { return mFont; } set { mFont = value; } }
		/// <summary>
		/// Text has no line path, so the fore brush only fills the glyph shapes.
		/// </summary>
		[XmlIgnore] public override float LineWidth { get { return -1; } set { } }

		//文字の形（Frame の中で折り返す）
		protected override GraphicsPath GetFillPath()
		{
			if (Font == null || string.IsNullOrEmpty(Text)) return null;
			GraphicsPath path = new GraphicsPath();
			// AddString takes its size in world units; a point-sized font is converted at 96 per
			// inch, so 12pt becomes 16.
			float emSize = (Font.Unit == GraphicsUnit.Point ? Font.Size * 96 / 72 : Font.Size);
			using (StringFormat format = new StringFormat()) {
				path.AddString(Text, Font.FontFamily, (int)Font.Style, emSize, Frame, format);
			}
			return path;
		}

		//背景色（透明度そのまま）の上に文字を描く
		public override void Draw(Graphics g)
		{
			// The background is filled first, so the glyphs' shadow and outline land on top of it.
			using (Brush brush = new SolidBrush(BackColor)) {
				g.FillRectangle(brush, Frame);
			}
			base.Draw(g);
		}
	}

	//貼り付けた画像（画像そのものは保存せず、ImageId から読み直す）
	public class DOImage : RectStyleDrawObject
	{
		private Image mImage;

		public string ImageId { get; set; }

		[XmlIgnore] public override float LineWidth { get { return -1; } set { } }
		[XmlIgnore] public override Color ForeColor { get { return Color.Transparent; } set { } }

		public void SetImage(Image inImage)
		{
			mImage = inImage;
		}

		//影と縁取りは枠の形で付ける
		protected override GraphicsPath GetFillPath()
		{
			// The shadow and outline passes fill this rectangle. The body pass paints with
			// Transparent, so it leaves nothing.
			GraphicsPath path = new GraphicsPath();
			path.AddRectangle(Frame);
			return path;
		}

		public override void Draw(Graphics g)
		{
			Draw(g, new List<DOMask>());
		}

		//重なっているマスクの部分はモザイクにして描く
		public void Draw(Graphics g, List<DOMask> inMasks)
		{
			base.Draw(g);
			// Without an image, only the shadow and outline are drawn.
			if (mImage == null) return;
			if (inMasks.Count == 0) {
				g.DrawImage(mImage, Frame);
				return;
			}
			//枠の大きさの画像にしてから、マスクの部分をモザイクにする
			using (Bitmap work = new Bitmap((int)Math.Ceiling(Frame.Width), (int)Math.Ceiling(Frame.Height))) {
				using (Graphics wg = Graphics.FromImage(work)) {
					wg.DrawImage(mImage, 0, 0, Frame.Width, Frame.Height);
					inMasks.ForEach(delegate(DOMask mask) {
						// The overlap is shifted into the work bitmap's coordinates. With the
						// image at (20,20,100,100) and a mask at (0,0,40,40), the overlap
						// (20,20,20,20) becomes (0,0,20,20).
						RectangleF part = RectangleF.Intersect(mask.Frame, Frame);
						part.Offset(-Frame.X, -Frame.Y);
						// Each mask reads work as already changed, so overlapping masks mosaic the
						// previous result.
						using (Image mosaic = DOMask.MakeMosaic(work, part)) {
							DOMask.DrawMosaic(wg, mosaic, part);
						}
					});
				}
				g.DrawImage(work, Frame);
			}
		}
	}

	//直線（始点と終点はそのまま持つ）
	public class DOLine : DrawObject
	{
		public PointF StartPoint { get; set; }
		public PointF EndPoint { get; set; }

		protected override GraphicsPath GetLinePath()
		{
			GraphicsPath path = new GraphicsPath();
			path.AddLine(StartPoint, EndPoint);
			return path;
		}

		protected override RectangleF GetShapeBounds()
		{
			RectangleF bounds = Common.RectFromPoint(StartPoint, EndPoint);
			bounds.Inflate(LineWidth / 2, LineWidth / 2);
			return bounds;
		}

		//線から太さの半分と余裕の内にあるか
		public override bool Contains(PointF inPoint)
		{
			float dx = EndPoint.X - StartPoint.X;
			float dy = EndPoint.Y - StartPoint.Y;
			// When start equals end, len2 is 0 and t becomes 0, so distance is measured to the
			// start point. For a line from (0,0) to (10,0) and the point (4,3), t = 40/100 = 0.4
			// and the distance is 3; with LineWidth 2 the limit is 1+4 = 5, a hit.
			float len2 = dx * dx + dy * dy;
			//線上の最も近い点の位置（0..1）
			float t = (len2 == 0 ? 0 : ((inPoint.X - StartPoint.X) * dx + (inPoint.Y - StartPoint.Y) * dy) / len2);
			// Clamping makes points beyond either end measure to that end point.
			t = Math.Max(0, Math.Min(1, t));
			float ex = StartPoint.X + t * dx - inPoint.X;
			float ey = StartPoint.Y + t * dy - inPoint.Y;
			return Math.Sqrt(ex * ex + ey * ey) <= LineWidth / 2 + cHitTolerance;
		}
	}

	//矢印（EndPoint に矢じり）
	public class DOArrow : DOLine
	{
		//矢じりの長さ（幅も同じ）
		private float HeadSize
		{
			// LineWidth 2 gives 10, and LineWidth 5 gives 15.
			get { return Math.Max(LineWidth * 3, 10); }
		}

		//矢じりの付け根（線の長さが矢じりより短ければ始点）
		private PointF GetHeadBase()
		{
			float dx = EndPoint.X - StartPoint.X;
			float dy = EndPoint.Y - StartPoint.Y;
			float len = (float)Math.Sqrt(dx * dx + dy * dy);
			// When the line is no longer than the head, the shaft shrinks to the start point.
			if (len <= HeadSize) return StartPoint;
			// From (0,0) to (100,0) with a head of 15, the base is (85,0).
			return new PointF(EndPoint.X - dx * HeadSize / len, EndPoint.Y - dy * HeadSize / len);
		}

		protected override GraphicsPath GetLinePath()
		{
			GraphicsPath path = new GraphicsPath();
			path.AddLine(StartPoint, GetHeadBase());
			return path;
		}

		protected override GraphicsPath GetFillPath()
		{
			float dx = EndPoint.X - StartPoint.X;
			float dy = EndPoint.Y - StartPoint.Y;
			float len = (float)Math.Sqrt(dx * dx + dy * dy);
			if (len == 0) return null;
			//付け根から直角に、幅の半分ずつ
			float nx = -dy / len * HeadSize / 2;
			// (nx, ny) is the unit normal (-dy, dx)/len scaled to half the head width. From (0,0)
			// to (100,0) with a head of 15, this gives the triangle (100,0), (85,7.5), (85,-7.5).
			float ny = dx / len * HeadSize / 2;
			PointF head = new PointF(EndPoint.X - dx / len * HeadSize, EndPoint.Y - dy / len * HeadSize);
			GraphicsPath path = new GraphicsPath();
			path.AddPolygon(new PointF[] {
				EndPoint, new PointF(head.X + nx, head.Y + ny), new PointF(head.X - nx, head.Y - ny)
			});
			return path;
		}

		protected override RectangleF GetShapeBounds()
		{
			RectangleF bounds = Common.RectFromPoint(StartPoint, EndPoint);
			// The margin covers the head's half-width as well as the line's. LineWidth 2 gives
			// max(2,10)/2 = 5.
			float margin = Math.Max(LineWidth, HeadSize) / 2;
			bounds.Inflate(margin, margin);
			return bounds;
		}
	}
}
