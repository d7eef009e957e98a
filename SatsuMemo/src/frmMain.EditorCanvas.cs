/*
 * Drives the capture editor's canvas: it paints the image, shapes, save area and rubber band, and
 * it turns mouse drags into edits. Paint and the mouse handlers first call FollowFocusedCapture.
 * They then build a matrix with GetImageToPaintMatrix that maps image coordinates, with the origin
 * at the image centre, to the panel. Each editing mode is a MouseHandlerSet factory whose closures
 * hold the state of one drag; OnDown, OnMove and OnUp receive that matrix and the mouse event.
 * Edits during a drag push a single undo step through GetPushUndoOnce, and ObjectsChangedByDrag
 * flags the masks and handles for rebuilding.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using SatsuMemoLib;
using SatsuMemo.Properties;

namespace SatsuMemo
{
	public partial class frmMain : frmBase
	{
		//ドラッグ中に表示する枠（または線）の両端（デバイス座標）。null なら表示しない
		Point[] mRubberBand = null;
		/// <summary>
		/// True draws mRubberBand as a straight line between its two points; false draws the
		/// rectangle they span.
		/// </summary>
		bool mRubberLine = false;

		//一覧のフォーカスが選択を変えずに移っていたら、選択が変わったときと同じく編集もそこに移す。編集するキャプチャを返す
		private CaptureItem FollowFocusedCapture()
		{
			// Paint and every mouse handler call this first, so the editor switches captures
			// before anything is drawn or edited.
			if (GetFocusedItemId() != mCurrentCaptureID) listCaptures_SelectedIndexChanged(listCaptures, EventArgs.Empty);
			return GetCurrentCaptureItem();
		}

		private void pnlObjectEditor_Paint(object sender, PaintEventArgs e)
		{
			CaptureItem item = FollowFocusedCapture();
			if (item == null) return;
			Image image = item.Image;
			// time stays 0 for still images. For a movie it becomes the current frame's time,
			// which decides which objects are inside their display time.
			long time = 0;
			//動画は今のフレームを表示する
			if (HasMovieFiles(item))
			{
				// The frame image is cached in mCurrentFrameImage and loaded from mMovieFiles only
				// while the cache is empty.
				if (mCurrentFrameImage == null) mCurrentFrameImage = CaptureItem.LoadImageFile(mMovieFiles[trackFrame.Value]);
				image = mCurrentFrameImage;
				time = GetTimeFromFrameIndex(trackFrame.Value);
			}
			// Whatever GetEditorBackground returns is drawn, and its size sets the matrix below.
			image = GetEditorBackground(item, image);
			// The flag set by ObjectsChangedByDrag makes the next paint reset all masks once.
			if (mNeedResetMask)
			{
				mNeedResetMask = false;
				DrawObjectUtils.ResetMaskAll(mObjects);
			}
			Graphics g = e.Graphics;
			// The drawing order matters. The image comes first, then the masks over it, ghosts of
			// objects outside the current time, the visible objects, the dimmed area outside the
			// save area, and the handles last so they stay on top.
			using (Matrix mtx = GetImageToPaintMatrix(image.Size))
			{
				g.Transform = mtx;
				// The image is centred on the logical origin, so an 800×600 image spans -400..400
				// horizontally and -300..300 vertically.
				RectangleF imageRect = new RectangleF(-image.Width / 2f, -image.Height / 2f, image.Width, image.Height);
				g.DrawImage(image, imageRect);
				DrawObjectUtils.MaskingAll(g, image, mObjects, time);
				if (menuShowHiddenObjects.Checked && mObjects.Exists(obj => !obj.IsInDisplayTime(time)))
				{
					// The bounds passed cover both the image and the bounds of all objects
					// together.
					DrawObjectUtils.DrawGhostObjects(g, mObjects, time, RectangleF.Union(imageRect, DrawObjectUtils.GetMinimumBounds(mObjects)));
				}
				DrawAllObjects(g, time);
				//保存範囲の外を暗くする
				if (!item.ClipArea.IsEmpty)
				{
					// The panel's client rectangle is converted to logical coordinates, so the
					// region minus ClipArea covers everything visible outside the save area. It is
					// then filled with black at alpha 128.
					using (Region outside = new Region(Common.ToLogicalRect(mtx, pnlObjectEditor.ClientRectangle)))
					using (Brush dim = new SolidBrush(Color.FromArgb(128, Color.Black)))
					{
						outside.Exclude(item.ClipArea);
						g.FillRegion(dim, outside);
					}
				}
				DrawHandles(mtx, g);
			}
			if (mRubberBand != null)
			{
				// The rubber band is kept in device coordinates, so the image transform is removed
				// before it is drawn.
				g.ResetTransform();
				using (Pen pen = new Pen(SystemColors.Highlight) { DashStyle = DashStyle.Dash })
				{
					if (mRubberLine) g.DrawLine(pen, mRubberBand[0], mRubberBand[1]);
					else g.DrawRectangle(pen, Common.RectFromPoint(mRubberBand[0], mRubberBand[1]));
				}
			}
		}

		private void pnlObjectEditor_MouseDown(object sender, MouseEventArgs e)
		{
			// Taking focus can already end text input through textEditor_Leave. EndTextInput
			// returns at once when the box is hidden, so calling it again changes nothing.
			pnlObjectEditor.Focus();
			EndTextInput();
			CaptureItem item = FollowFocusedCapture();
			if (item != null && e.Button == MouseButtons.Left)
			{
				// Only the left button starts an action.
				using (Matrix mtx = GetImageToPaintMatrix(item.Image.Size)) DoMouseDown(mtx, e);
			}
		}

		private void pnlObjectEditor_MouseMove(object sender, MouseEventArgs e)
		{
			CaptureItem item = FollowFocusedCapture();
			if (item != null)
			{
				// Moves and releases are forwarded for every button.
				using (Matrix mtx = GetImageToPaintMatrix(item.Image.Size)) DoMouseMove(mtx, e);
			}
		}

		private void pnlObjectEditor_MouseUp(object sender, MouseEventArgs e)
		{
			CaptureItem item = FollowFocusedCapture();
			if (item != null)
			{
				using (Matrix mtx = GetImageToPaintMatrix(item.Image.Size)) DoMouseUp(mtx, e);
			}
		}

		private void textEditor_Leave(object sender, EventArgs e)
		{
			EndTextInput();
		}

		//入力中の文字をテキスト項目にする（新しい項目か、Tag の項目を書き換える）
		private void EndTextInput()
		{
			// Because the box is hidden first, repeated calls after the first do nothing.
			if (!textEditor.Visible) return;
			textEditor.Visible = false;
			// Tag holds the text object being edited. null means the box was opened to create a
			// new object.
			DOText target = textEditor.Tag as DOText;
			textEditor.Tag = null;
			if (target != null)
			{
				// Undo is pushed only when the text actually changed.
				if (target.Text != textEditor.Text)
				{
					PushToUndoListAndClearRedoList();
					target.Text = textEditor.Text;
				}
			}
			else if (!Common.IsEmptyString(textEditor.Text))
			{
				// Empty input for a new object creates nothing.
				CaptureItem item = GetCurrentCaptureItem();
				using (Matrix mtx = GetImageToPaintMatrix(item.Image.Size)) AddTextObject(mtx, textEditor);
			}
			pnlObjectEditor.Invalidate();
		}

		private void pnlObjectEditor_DragEnter(object sender, DragEventArgs e)
		{
			//この画面から始めたドラッグは受け付けない
			bool isFile = e.Data.GetDataPresent(DataFormats.FileDrop) && !e.Data.GetDataPresent(cSatsumemoDragId);
			// Files are accepted only while a capture is open, and each dropped file is passed to
			// AddImageObject.
			e.Effect = (isFile && GetCurrentCaptureItem() != null) ? DragDropEffects.Copy : DragDropEffects.None;
		}

		private void pnlObjectEditor_DragDrop(object sender, DragEventArgs e)
		{
			foreach (string file in (string[])e.Data.GetData(DataFormats.FileDrop))
			{
				AddImageObject(file);
			}
		}

		private void pnlObjectEditor_Resize(object sender, EventArgs e)
		{
			// With auto zoom on, the scale is recomputed for the new panel size before the
			// repaint.
			if (AutoZoom) UpdateAutoZoom();
			pnlObjectEditor.Invalidate();
		}

		private void hScrollEditor_ValueChanged(object sender, EventArgs e)
		{
			pnlObjectEditor.Invalidate();
		}

		private void vScrollEditor_ValueChanged(object sender, EventArgs e)
		{
			pnlObjectEditor.Invalidate();
		}

		private void menuShowHiddenObjects_Click(object sender, EventArgs e)
		{
			//チェックは CheckOnClick で切り替わる
			Settings.Default.ShowHidden = menuShowHiddenObjects.Checked;
			pnlObjectEditor.Invalidate();
		}

		private void btnSelect_Click(object sender, EventArgs e)
		{
			DownToolButtonGroup(btnSelect);
		}

		private void btnText_Click(object sender, EventArgs e)
		{
			DownToolButtonGroup(btnText);
		}

		private void btnMark_Click(object sender, EventArgs e)
		{
			DownToolButtonGroup(btnMark);
		}

		private void btnArrow_Click(object sender, EventArgs e)
		{
			DownToolButtonGroup(btnArrow);
		}

		private void btnLine_Click(object sender, EventArgs e)
		{
			DownToolButtonGroup(btnLine);
		}

		private void btnShape_Click(object sender, EventArgs e)
		{
			DownToolButtonGroup(btnShape);
		}

		private void btnMask_Click(object sender, EventArgs e)
		{
			DownToolButtonGroup(btnMask);
		}

		private void menuUndo_Click(object sender, EventArgs e)
		{
			DoUndo();
		}

		private void menuRedo_Click(object sender, EventArgs e)
		{
			DoRedo();
		}

		private void menu25_Click(object sender, EventArgs e)
		{
			// Choosing a fixed scale turns auto zoom off, so later resizes keep that scale.
			AutoZoom = false;
			Zoom = 0.25f;
		}

		private void menu50_Click(object sender, EventArgs e)
		{
			AutoZoom = false;
			Zoom = 0.5f;
		}

		private void menu100_Click(object sender, EventArgs e)
		{
			AutoZoom = false;
			Zoom = 1f;
		}

		private void menu200_Click(object sender, EventArgs e)
		{
			AutoZoom = false;
			Zoom = 2f;
		}

		private void menu400_Click(object sender, EventArgs e)
		{
			AutoZoom = false;
			Zoom = 4f;
		}

		private void menuFitAll_Click(object sender, EventArgs e)
		{
			// The scale is fitted at once, and later resizes refit it through
			// pnlObjectEditor_Resize.
			AutoZoom = true;
			UpdateAutoZoom();
		}

		private void menuView_DropDownOpened(object sender, EventArgs e)
		{
			// Any zoom that none of these items set, such as an auto-fitted one, leaves all five
			// unchecked.
			menu25.Checked = !AutoZoom && Zoom == 0.25f;
			menu50.Checked = !AutoZoom && Zoom == 0.5f;
			menu100.Checked = !AutoZoom && Zoom == 1f;
			menu200.Checked = !AutoZoom && Zoom == 2f;
			menu400.Checked = !AutoZoom && Zoom == 4f;
			menuFitAll.Checked = AutoZoom;
			// ViewIconSize 256, 128 and 32 choose the icon views, and 0 chooses the details view.
			menuOverLargeIcon.Checked = ViewIconSize == 256;
			menuLargeIcon.Checked = ViewIconSize == 128;
			menuSmallIcon.Checked = ViewIconSize == 32;
			menuDetail.Checked = ViewIconSize == 0;
		}

		//保存範囲を "x,y,幅,高さ" でクリップボードに置く（PasteObjects が読む形）
		private void menuSaveAreaCopy_Click(object sender, EventArgs e)
		{
			CaptureItem item = GetCurrentCaptureItem();
			if (item != null)
			{
				Rectangle area = item.ClipArea;
				// An area at (10,20) of size 300×200 is stored as "10,20,300,200", and an empty
				// area as "0,0,0,0".
				Clipboard.SetData(cSatsumemoCopySaveArea, string.Format("{0},{1},{2},{3}", area.X, area.Y, area.Width, area.Height));
			}
		}

		//仕切りをダブルクリックしたら、保存してある位置に戻す
		private void splitContainer1_DoubleClick(object sender, EventArgs e)
		{
			// Horizontal and vertical layouts each keep their own saved position.
			if (splitContainer1.Orientation == Orientation.Horizontal)
			{
				splitContainer1.SplitterDistance = Settings.Default.SplitterPositionH;
			}
			else
			{
				splitContainer1.SplitterDistance = Settings.Default.SplitterPositionV;
			}
		}

		#region マウス操作
		private void ShowRubberBand(Point[] inPoints, bool inLine)
		{
			// Passing null hides the band. Every call repaints the panel.
			mRubberBand = inPoints;
			mRubberLine = inLine;
			pnlObjectEditor.Invalidate();
		}

		private static bool IsDragged(Point inStart, Point inEnd)
		{
			// A move counts as a drag once it reaches the system drag size on either axis. With a
			// 4×4 drag size, moving 4 pixels right and 0 down is enough.
			return Math.Abs(inEnd.X - inStart.X) >= SystemInformation.DragSize.Width
				|| Math.Abs(inEnd.Y - inStart.Y) >= SystemInformation.DragSize.Height;
		}

		//ドラッグした範囲で inCreate を呼ぶ。inClick が偽ならドラッグしなかったときは呼ばない
		MouseHandlerSet GetDragAreaMHS(Action<Matrix, Point, Point> inCreate, bool inLine, bool inClick)
		{
			// start lives in the closure, so each handler set tracks one drag, and OnDown must run
			// before OnMove and OnUp read it.
			Point start = Point.Empty;
			return new MouseHandlerSet
			{
				OnDown = (mtx, e) => start = e.Location,
				OnMove = (mtx, e) => ShowRubberBand(new Point[] { start, e.Location }, inLine),
				OnUp = (mtx, e) =>
				{
					ShowRubberBand(null, inLine);
					// The band is hidden before inCreate runs. With inClick true, a plain click
					// also creates, with the start and end points almost the same.
					if (inClick || IsDragged(start, e.Location)) inCreate(mtx, start, e.Location);
				}
			};
		}

		//ドラッグで最初に変えるときだけ、元に戻す段階を積む
		private Action GetPushUndoOnce()
		{
			// Each call returns a new closure with its own flag, so one drag pushes at most one
			// undo step however many moves change something.
			bool pushed = false;
			return () =>
			{
				if (!pushed) PushToUndoListAndClearRedoList();
				pushed = true;
			};
		}

		//ドラッグで項目を変えたら、マスクとハンドルを作り直す
		private void ObjectsChangedByDrag()
		{
			mNeedResetMask = true;
			ObjSelectionChanged();
		}

		//ハンドルの種類の辺を inPoint へ動かす。inAspect が空でなければその縦横比にする
		private static RectangleF ResizeRect(RectangleF inRect, ObjectHandle.Kind inKind, PointF inPoint, SizeF inAspect)
		{
			// The handle kind is matched by its name. A name ending in Left or Right moves that
			// vertical edge, and a name containing Top or Bottom moves that horizontal edge, so a
			// corner kind moves two edges.
			string name = inKind.ToString();
			bool isLeft = name.EndsWith("Left"), isRight = name.EndsWith("Right");
			bool isTop = name.Contains("Top"), isBottom = name.Contains("Bottom");
			RectangleF result = Common.RectFromPoint(
				new PointF(isLeft ? inPoint.X : inRect.Left, isTop ? inPoint.Y : inRect.Top),
				new PointF(isRight ? inPoint.X : inRect.Right, isBottom ? inPoint.Y : inRect.Bottom));
			// With an aspect, side handles derive the height from the width, and top or bottom
			// handles derive the width from the height. Corner handles keep the relatively larger
			// side: with aspect 4×3 a 200×100 result gives 200/1.333=150>100, so the height
			// becomes 150.
			if (!inAspect.IsEmpty)
			{
				float ratio = inAspect.Width / inAspect.Height;
				if ((isLeft || isRight) && (!(isTop || isBottom) || result.Width / ratio > result.Height))
				{
					result.Height = result.Width / ratio;
				}
				else
				{
					result.Width = result.Height * ratio;
				}
				//動かさない側の辺（辺のハンドルは中心）に合わせる
				result.X = isLeft ? inRect.Right - result.Width : isRight ? inRect.Left : inRect.X + (inRect.Width - result.Width) / 2;
				result.Y = isTop ? inRect.Bottom - result.Height : isBottom ? inRect.Top : inRect.Y + (inRect.Height - result.Height) / 2;
			}
			return result;
		}

		private void SetClipAreaByDrag(CaptureItem inItem, RectangleF inArea, Action inPushUndo)
		{
			// The area is rounded to whole pixels. A result with zero width or height, or one
			// equal to the current ClipArea, changes nothing and pushes no undo.
			Rectangle area = Rectangle.Round(inArea);
			if (area.Width > 0 && area.Height > 0 && area != inItem.ClipArea)
			{
				inPushUndo();
				inItem.ClipArea = area;
				mClipAreaChanged = true;
				ObjSelectionChanged();
			}
		}

		private void ScrollByDrag(ScrollBar inBar, int inStartValue, int inMoved, float inExtent)
		{
			//GetImageToPaintMatrix と同じ、スクロール1段あたりの画素数
			float unit = inExtent / (inBar.Maximum - inBar.Minimum - inBar.LargeChange);
			// The extent divided by the scroll range gives pixels per scroll step, the value moves
			// against the drag, and the result is clamped to Minimum..Maximum-LargeChange. With
			// Minimum 0, Maximum 110, LargeChange 10 and extent 400, one step is 4 pixels, so
			// dragging 40 pixels right from value 50 sets 40.
			inBar.Value = Math.Max(Math.Min((int)(inStartValue - inMoved / unit), inBar.Maximum - inBar.LargeChange), inBar.Minimum);
		}

		MouseHandlerSet GetScrollCanvasMHS()
		{
			Point start = Point.Empty;
			int startH = 0, startV = 0;
			return new MouseHandlerSet
			{
				OnDown = (mtx, e) =>
				{
					// The bar values at the press are kept, so each move scrolls from them by the
					// total distance dragged.
					start = e.Location;
					startH = hScrollEditor.Value;
					startV = vScrollEditor.Value;
				},
				OnMove = (mtx, e) =>
				{
					// The current capture is read on every move, so a capture must stay open
					// during the drag.
					Size size = GetCurrentCaptureItem().Image.Size;
					ScrollByDrag(hScrollEditor, startH, e.X - start.X, pnlObjectEditor.Width + size.Width * Zoom - 32);
					ScrollByDrag(vScrollEditor, startV, e.Y - start.Y, pnlObjectEditor.Height + size.Height * Zoom - 32);
				}
			};
		}

		//保存範囲が無ければドラッグした範囲にし、あれば動かす。ドラッグしなければ（ダブルクリックも）変えない
		MouseHandlerSet GetMoveSaveAreaMHS()
		{
			// The item and its original ClipArea are captured when the set is made. Each move
			// therefore offsets from the starting area instead of adding up steps.
			CaptureItem item = GetCurrentCaptureItem();
			Rectangle org = item.ClipArea;
			PointF start = PointF.Empty;
			Point down = Point.Empty;
			bool dragged = false;
			Action pushUndo = GetPushUndoOnce();
			return new MouseHandlerSet
			{
				OnDown = (mtx, e) => { start = Common.ToLogicalPoint(mtx, e.Location); down = e.Location; },
				OnMove = (mtx, e) =>
				{
					// Once the pointer has passed the drag size, dragged stays true even if the
					// pointer comes back near the press point.
					dragged = dragged || IsDragged(down, e.Location);
					if (!dragged) return;
					PointF p = Common.ToLogicalPoint(mtx, e.Location);
					RectangleF area = org;
					area.Offset(p.X - start.X, p.Y - start.Y);
					// With no save area yet, the rectangle from the press point to the pointer
					// becomes the area. Otherwise the original area is shifted by the pointer's
					// logical movement.
					SetClipAreaByDrag(item, org.IsEmpty ? Common.RectFromPoint(start, p) : area, pushUndo);
				}
			};
		}

		MouseHandlerSet GetCreateFigureMHS()
		{
			// Shapes, lines, arrows and masks are created only on a real drag. Lines and arrows
			// show the rubber band as a line.
			return GetDragAreaMHS(AddFigureObject, false, false);
		}

		MouseHandlerSet GetCreateTextMHS()
		{
			// Text also starts on a plain click, so a text box can be opened at a point.
			return GetDragAreaMHS(StartTextInput, false, true);
		}

		MouseHandlerSet GetCreateLineMHS()
		{
			return GetDragAreaMHS(AddLineObject, true, false);
		}

		MouseHandlerSet GetCreateArrowMHS()
		{
			return GetDragAreaMHS(AddArrowObject, true, false);
		}

		MouseHandlerSet GetCreateMaskMHS()
		{
			return GetDragAreaMHS(AddMaskObject, false, false);
		}

		MouseHandlerSet GetKeepAspectResizeMHS(ObjectHandle.Kind inKind, SizeF inStartFrameSize)
		{
			// The frame size at the start of the drag is passed as the aspect, so the frame keeps
			// the proportions it had when the drag began.
			return GetResizeMHS(inKind, inStartFrameSize);
		}

		MouseHandlerSet GetResizeMHS(ObjectHandle.Kind inKind)
		{
			return GetResizeMHS(inKind, SizeF.Empty);
		}

		//選んだ一つの項目の枠をハンドルで変える
		MouseHandlerSet GetResizeMHS(ObjectHandle.Kind inKind, SizeF inAspect)
		{
			// Only the first selected object is resized, and it must be a RectStyleDrawObject for
			// the cast to succeed.
			RectStyleDrawObject target = (RectStyleDrawObject)mSelected[0];
			RectangleF start = target.Frame;
			Action pushUndo = GetPushUndoOnce();
			return new MouseHandlerSet
			{
				OnMove = (mtx, e) =>
				{
					// Each move resizes from the frame at the start of the drag, not from the
					// previous move, so the result depends only on where the pointer is now.
					RectangleF frame = ResizeRect(start, inKind, Common.ToLogicalPoint(mtx, e.Location), inAspect);
					if (frame != target.Frame)
					{
						pushUndo();
						target.Frame = frame;
						ObjectsChangedByDrag();
					}
				}
			};
		}

		MouseHandlerSet GetArrowReposMHS(ObjectHandle.Kind inKind)
		{
			return GetLineReposMHS(inKind);
		}

		//選んだ線の端（Point1 は始点、Point2 は終点）を動かす
		MouseHandlerSet GetLineReposMHS(ObjectHandle.Kind inKind)
		{
			DOLine target = (DOLine)mSelected[0];
			Action pushUndo = GetPushUndoOnce();
			return new MouseHandlerSet
			{
				OnMove = (mtx, e) =>
				{
					PointF p = Common.ToLogicalPoint(mtx, e.Location);
					// Any kind other than Point1 moves the end point.
					if (p != (inKind == ObjectHandle.Kind.Point1 ? target.StartPoint : target.EndPoint))
					{
						pushUndo();
						if (inKind == ObjectHandle.Kind.Point1) target.StartPoint = p;
						else target.EndPoint = p;
						ObjectsChangedByDrag();
					}
				}
			};
		}

		MouseHandlerSet GetSaveAreaResizeMHS(ObjectHandle.Kind inKind)
		{
			CaptureItem item = GetCurrentCaptureItem();
			// Each move resizes from the starting rectangle without a fixed aspect and goes
			// through SetClipAreaByDrag, which ignores results with zero size.
			RectangleF start = GetClipArea(item);
			Action pushUndo = GetPushUndoOnce();
			return new MouseHandlerSet
			{
				OnMove = (mtx, e) => SetClipAreaByDrag(item, ResizeRect(start, inKind, Common.ToLogicalPoint(mtx, e.Location), SizeF.Empty), pushUndo)
			};
		}

		//選んだ項目をまとめて動かす（一回のドラッグで元に戻す一段階）
		MouseHandlerSet GetMoveObjectMHS()
		{
			PointF last = PointF.Empty;
			Action pushUndo = GetPushUndoOnce();
			return new MouseHandlerSet
			{
				OnDown = (mtx, e) => last = Common.ToLogicalPoint(mtx, e.Location),
				OnMove = (mtx, e) =>
				{
					PointF p = Common.ToLogicalPoint(mtx, e.Location);
					// This set moves by the step since the last move and then updates last, so
					// every selected object shifts by the same total as the pointer.
					if (p != last)
					{
						pushUndo();
						mSelected.ForEach(obj => OffsetObject(obj, p.X - last.X, p.Y - last.Y));
						last = p;
						ObjectsChangedByDrag();
					}
				}
			};
		}

		private static void OffsetObject(DrawObject inObj, float inDx, float inDy)
		{
			// Rectangle-style objects shift their frame, and lines shift both end points. Any
			// other object type is left where it is.
			if (inObj is RectStyleDrawObject)
			{
				RectStyleDrawObject rectObj = (RectStyleDrawObject)inObj;
				RectangleF frame = rectObj.Frame;
				frame.Offset(inDx, inDy);
				rectObj.Frame = frame;
			}
			else if (inObj is DOLine)
			{
				DOLine lineObj = (DOLine)inObj;
				lineObj.StartPoint = new PointF(lineObj.StartPoint.X + inDx, lineObj.StartPoint.Y + inDy);
				lineObj.EndPoint = new PointF(lineObj.EndPoint.X + inDx, lineObj.EndPoint.Y + inDy);
			}
		}

		//ドラッグした枠の中の項目を選ぶ
		MouseHandlerSet GetSelectMHS()
		{
			return GetDragAreaMHS((mtx, p1, p2) =>
			{
				RectangleF area = Common.RectFromPoint(Common.ToLogicalPoint(mtx, p1), Common.ToLogicalPoint(mtx, p2));
				// Only objects whose draw bounds lie wholly inside the dragged area are selected.
				// A plain click gives a zero-size area, which cannot contain an object of nonzero
				// size.
				SelectObjects(mObjects.FindAll(obj => area.Contains(obj.GetDrawBounds())));
			}, false, true);
		}
		#endregion
	}
}
