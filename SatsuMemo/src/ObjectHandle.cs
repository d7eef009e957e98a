/*
 * A small square grip at one logical point, used to resize a selection or the save area. The
 * rectangle constructor places it on a side, corner or the centre of the given bounds through
 * PointOfKind. GetHandleBounds maps the point through the view Matrix and centres a fixed 8-unit
 * square on it in device coordinates, and Draw paints that square. Cursor picks the resize arrow
 * that matches the handle's direction.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace SatsuMemo {
    /// <summary>
    /// 選択した項目や保存範囲の大きさを変えるハンドル
    /// </summary>
    public class ObjectHandle {
        // SA* は保存範囲のハンドル。SATop から SABottomRight の間に SA* だけを置く
        public enum Kind {
            TopLeft, Top, TopRight, Left, Right, BottomLeft, Bottom, BottomRight,
            Point1, Point2,
            SATop, SATopLeft, SATopRight, SALeft, SARight, SABottomLeft, SABottom, SABottomRight
        }

        // ハンドルの一辺（デバイス座標）
        private const float cHandleSize = 8;

        // ハンドルの位置（論理座標）
        private PointF mPoint;
        private bool mEnabled;

        /// <summary>
        /// Besides the position, the kind decides the colour in Draw and the arrow returned by
        /// Cursor.
        /// </summary>
        public Kind HandleKind { get; set; }

        /// <summary>
        /// inBounds の上で inKind の位置に置く
        /// </summary>
        public ObjectHandle(RectangleF inBounds, Kind inKind, bool inEnabled)
            : this(PointOfKind(inBounds, inKind), inKind, inEnabled) {
        }

        public ObjectHandle(PointF inPoint, Kind inKind, bool inEnabled) {
            mPoint = inPoint;
            HandleKind = inKind;
            mEnabled = inEnabled;
        }

        /// <summary>
        /// Kinds without a case here, which are Point1, Point2 and every SA* kind, get the
        /// rectangle's centre; for example, bounds (10,20,100,40) give (60,40).
        /// </summary>
        private static PointF PointOfKind(RectangleF r, Kind inKind) {
            float cx = r.Left + r.Width / 2;
            float cy = r.Top + r.Height / 2;
            switch (inKind) {
                case Kind.TopLeft: return new PointF(r.Left, r.Top);
                case Kind.Top: return new PointF(cx, r.Top);
                case Kind.TopRight: return new PointF(r.Right, r.Top);
                case Kind.Left: return new PointF(r.Left, cy);
                case Kind.Right: return new PointF(r.Right, cy);
                case Kind.BottomLeft: return new PointF(r.Left, r.Bottom);
                case Kind.Bottom: return new PointF(cx, r.Bottom);
                case Kind.BottomRight: return new PointF(r.Right, r.Bottom);
                default: return new PointF(cx, cy);
            }
        }

        /// <summary>
        /// ハンドルの矩形（デバイス座標）
        /// </summary>
        public RectangleF GetHandleBounds(Matrix mtx) {
            // Example: a scale-2 matrix maps logical (10,5) to (20,10), giving the rectangle
            // (16,6,8,8); the size stays 8 at any zoom.
            PointF[] pts = new PointF[] { mPoint };
            mtx.TransformPoints(pts);
            return new RectangleF(pts[0].X - cHandleSize / 2, pts[0].Y - cHandleSize / 2, cHandleSize, cHandleSize);
        }

        /// <summary>
        /// 有効なら塗りつぶし、無効なら枠だけ。保存範囲のハンドルは色を変える
        /// </summary>
        public void Draw(Matrix mtx, Graphics g) {
            RectangleF r = GetHandleBounds(mtx);
            // This range test depends on the enum order, so a new member placed between SATop and
            // SABottomRight would also be coloured as a save-area handle.
            bool isSaveArea = HandleKind >= Kind.SATop && HandleKind <= Kind.SABottomRight;
            // ハンドルはズームによらず同じ大きさで描くので、デバイス座標で描く
            GraphicsState state = g.Save();
            // Saving the state before clearing the transform lets Restore give the caller's
            // Graphics back its original matrix.
            g.ResetTransform();
            if (mEnabled) {
                g.FillRectangle(isSaveArea ? Brushes.Orange : Brushes.White, r);
                g.DrawRectangle(Pens.Black, r.X, r.Y, r.Width, r.Height);
            } else {
                g.DrawRectangle(isSaveArea ? Pens.Orange : Pens.Gray, r.X, r.Y, r.Width, r.Height);
            }
            g.Restore(state);
        }

        public Cursor Cursor {
            get {
                switch (HandleKind) {
                    case Kind.TopLeft: case Kind.BottomRight: case Kind.SATopLeft: case Kind.SABottomRight:
                        return Cursors.SizeNWSE;
                    case Kind.TopRight: case Kind.BottomLeft: case Kind.SATopRight: case Kind.SABottomLeft:
                        return Cursors.SizeNESW;
                    case Kind.Top: case Kind.Bottom: case Kind.SATop: case Kind.SABottom:
                        return Cursors.SizeNS;
                    case Kind.Left: case Kind.Right: case Kind.SALeft: case Kind.SARight:
                        return Cursors.SizeWE;
                    // Point1, Point2 and any other kind without a case get the four-way move
                    // cursor.
                    default:
                        return Cursors.SizeAll;
                }
            }
        }
    }
}
