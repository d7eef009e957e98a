using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace SatsuMemo
{
	public class ObjectHandle
	{
		public enum Kind
		{
			TopLeft, Top, TopRight, Left, Right, BottomLeft, Bottom, BottomRight, Point1, Point2,
			SATop, SATopLeft, SATopRight, SALeft, SARight, SABottomLeft, SABottom, SABottomRight
		}

		private RectangleF mBounds;
		private PointF mPoint;
		private bool mEnabled;

		public ObjectHandle(RectangleF inBounds, Kind inKind, bool inEnabled)
		{
			mBounds = inBounds;
			HandleKind = inKind;
			mEnabled = inEnabled;
		}

		public ObjectHandle(PointF inPoint, Kind inKind, bool inEnabled)
		{
			mPoint = inPoint;
			HandleKind = inKind;
			mEnabled = inEnabled;
		}

		public Kind HandleKind { get; set; }

		public Cursor Coursor
		{
			get { throw new NotImplementedException("Drawing objects and handles"); }
		}

		public RectangleF GetHandleBounds(Matrix inMatrix)
		{
			throw new NotImplementedException("Drawing objects and handles");
		}

		public void Draw(Matrix inMatrix, Graphics g)
		{
			// TODO: Drawing objects and handles
		}
	}
}
