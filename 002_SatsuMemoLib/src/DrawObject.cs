using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml.Serialization;

namespace SatsuMemoLib
{
	//描画アイテムの基本クラス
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

		public static Image ColorPattern(int inStyle, Color inColor)
		{
			throw new NotImplementedException("Drawing objects and handles");
		}

		[XmlIgnore] public virtual Font Font { get; set; }
		public virtual float LineWidth { get; set; }
		[XmlIgnore] public virtual Color ForeColor { get; set; }
		public virtual int LineStyle { get; set; }
		public bool Shadow { get; set; }
		[XmlIgnore] public Color ShadowColor { get; set; }
		public int ShadowDistance { get; set; }
		public int ShadowAngle { get; set; }
		public bool Outline { get; set; }
		[XmlIgnore] public Color OutlineColor { get; set; }
		public int OutlineWidth { get; set; }

		public virtual bool Contains(PointF inPoint)
		{
			throw new NotImplementedException("Drawing objects and handles");
		}

		public virtual void Draw(Graphics g)
		{
			// TODO: Drawing objects and handles
		}

		public virtual RectangleF GetDrawBounds()
		{
			throw new NotImplementedException("Drawing objects and handles");
		}

		public bool IsInDisplayTime(long inTime)
		{
			throw new NotImplementedException("Drawing objects and handles");
		}
	}

	public class RectStyleDrawObject : DrawObject
	{
		public RectangleF Frame { get; set; }
	}

	public class DOMask : RectStyleDrawObject
	{
		public void ClearMaskedImage()
		{
			// TODO: Drawing objects and handles
		}

		public void Masking(Graphics g, Image inImage)
		{
			// TODO: Drawing objects and handles
		}
	}

	public class DOFigure : RectStyleDrawObject
	{
		public enum FigureShape { Rectangle, Ellipse }

		public FigureShape Shape { get; set; }
	}

	public class DOText : RectStyleDrawObject
	{
		public static int StyleDropShadow = 0;

		public string Text { get; set; }
		[XmlIgnore] public Color BackColor { get; set; }
	}

	public class DOImage : RectStyleDrawObject
	{
		public string ImageId { get; set; }

		public void SetImage(Image inImage)
		{
			// TODO: Drawing objects and handles
		}

		public void Draw(Graphics g, List<DOMask> inMasks)
		{
			// TODO: Drawing objects and handles
		}
	}

	public class DOLine : DrawObject
	{
		public PointF StartPoint { get; set; }
		public PointF EndPoint { get; set; }
	}

	public class DOArrow : DOLine
	{
	}
}
