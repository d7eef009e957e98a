/*
 * Lets the user edit the drawing objects on the main form, and keeps undo/redo, the clipboard and
 * the capture list in step with those edits. Every creator changes device points into logical
 * coordinates through an inverted copy of the paint matrix, builds an object from the current
 * style settings and passes it to AddDrawObject, which takes an undo snapshot and makes the new
 * object the only selection. On mouse down, DoMouseDown stores one handler set in
 * mMouseHandlerSet, chosen by drag mode, pressed draw button and the handle under the cursor; move
 * and up forward to that set, and up clears it. Undo and redo snapshots hold the object list as a
 * string, the selection as indices and the current capture's clip area. Cut, copy and paste use
 * custom clipboard formats, or act on the text editor while it is visible.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

using SatsuMemoLib;

namespace SatsuMemo {
    public partial class frmMain : frmBase {

        /// <summary>
        /// Add Text Object
        /// </summary>
        /// <param name="mtx">Drawing2D.Matrix</param>
        /// <param name="editor">RichTextBoxEx</param>
        private void AddTextObject(Matrix mtx, RichTextBoxEx editor) {
            // Invert works in place, so a clone is inverted and the caller's matrix stays
            // unchanged; the inverse maps editor pixels back to logical coordinates.
            using (Matrix mat = mtx.Clone()) {
                mat.Invert();

                // The editor's top-left and bottom-right corners, in device pixels, become the two
                // corners of the text frame.
                PointF[] logPoints = new PointF[] {
                    new PointF(editor.Left, editor.Top),
                    new PointF(editor.Bounds.Right, editor.Bounds.Bottom)
                };
                mat.TransformPoints(logPoints); 

                // The text frame is the rectangle spanned by the two transformed corners.
                RectangleF rect = SatsuMemoLib.Common.RectFromPoint(logPoints[0], logPoints[1]);

                // The text object takes the editor's current text plus every current style
                // setting, including the background colour, which figures and lines do not take.
                DOText txtObject = new DOText {
                    Frame = rect,
                    Text = editor.Text,
                    Font = CurrentFont,
                    ForeColor = CurrentForeColor,
                    LineStyle = CurrentForeStyle,
                    BackColor = CurrentBackColor,
                    Shadow = CurrentShadow,
                    ShadowColor = CurrentShadowColor,
                    ShadowDistance = CurrentShadowDistance,
                    ShadowAngle = CurrentShadowAngle,
                    Outline = CurrentOutline,
                    OutlineColor = CurrentOutlineColor,
                    OutlineWidth = CurrentOutlineWidth
                };

                AddDrawObject(txtObject);
            }
        }

        /// <summary>
        /// The snapshot is taken before the add, so undo returns to the list without this object;
        /// the redo list is cleared because a new edit ends the redo history.
        /// </summary>
        private void AddDrawObject(DrawObject inObject) {
            PushToUndoListAndClearRedoList();

            mObjects.Add(inObject);

            // The new object is not yet in mSelected, so SelectObject always replaces the
            // selection with this object alone and raises the change.
            SelectObject(inObject);
        }

        /// <summary>
        /// Add Figure Object
        /// </summary>
        /// <param name="mtx">Drawing2D.Matrix</param>
        /// <param name="inPoint1">Start Point</param>
        /// <param name="inPoint2">End Point</param>
        private void AddFigureObject(Matrix mtx, Point inPoint1, Point inPoint2) {
            using (Matrix mat = mtx.Clone()) {
                mat.Invert();

                PointF[] logPoints = new PointF[] {
                    new PointF(inPoint1.X, inPoint1.Y),
                    new PointF(inPoint2.X, inPoint2.Y)
                };
                mat.TransformPoints(logPoints); 

                // The figure's frame is the rectangle between the drag's start and end points
                // after both are mapped to logical coordinates.
                RectangleF rect = SatsuMemoLib.Common.RectFromPoint(logPoints[0], logPoints[1]);

                DOFigure figureObject = new DOFigure {
                    Frame = rect,
                    ForeColor = CurrentForeColor,
                    LineStyle = CurrentForeStyle,
                    LineWidth = CurrentLineWidth,
                    Shadow = CurrentShadow,
                    ShadowColor = CurrentShadowColor,
                    ShadowDistance = CurrentShadowDistance,
                    ShadowAngle = CurrentShadowAngle,
                    Outline = CurrentOutline,
                    OutlineColor = CurrentOutlineColor,
                    OutlineWidth = CurrentOutlineWidth
                };
                // The shape is chosen only by the ellipse menu item's check; when it is unchecked
                // the figure becomes a rectangle.
                if (pdmEllipse.Checked) {
                    figureObject.Shape = DOFigure.FigureShape.Ellipse;
                } else  {
                    figureObject.Shape = DOFigure.FigureShape.Rectangle;
                }

                AddDrawObject(figureObject);
            }
        }

        /// <summary>
        /// Add Mask Object
        /// </summary>
        /// <param name="mtx">Drawing2D.Matrix</param>
        /// <param name="inPoint1">Start Point</param>
        /// <param name="inPoint2">End Point</param>
        private void AddMaskObject(Matrix mtx, Point inPoint1, Point inPoint2) {
            using (Matrix mat = mtx.Clone()) {
                mat.Invert();

                PointF[] logPoints = new PointF[] {
                    new PointF(inPoint1.X, inPoint1.Y),
                    new PointF(inPoint2.X, inPoint2.Y)
                };
                mat.TransformPoints(logPoints); 

                RectangleF rect = SatsuMemoLib.Common.RectFromPoint(logPoints[0], logPoints[1]);
            
                // A mask carries only its frame; no colour, line or shadow settings are copied to
                // it.
                DOMask maskObject = new DOMask {
                    Frame = rect
                };

                AddDrawObject(maskObject);
            }
        }

        /// <summary>
        /// Add Line Object
        /// </summary>
        /// <param name="mtx">Drawing2D.Matrix</param>
        /// <param name="inPoint1">Start Point</param>
        /// <param name="inPoint2">End Point</param>
        private void AddLineObject(Matrix mtx, Point inPoint1, Point inPoint2) {
            using (Matrix mat = mtx.Clone()) {
                mat.Invert();

                PointF[] logPoints = new PointF[] {
                    new PointF(inPoint1.X, inPoint1.Y),
                    new PointF(inPoint2.X, inPoint2.Y)
                };
                mat.TransformPoints(logPoints); 

                // Lines keep the two endpoints in drag order instead of a frame, so StartPoint is
                // where the drag began and the direction is kept.
                DOLine lineObject = new DOLine {
                    StartPoint = logPoints[0],
                    EndPoint = logPoints[1],
                    ForeColor = CurrentForeColor,
                    LineStyle = CurrentForeStyle,
                    LineWidth = CurrentLineWidth,
                    Shadow = CurrentShadow,
                    ShadowColor = CurrentShadowColor,
                    ShadowDistance = CurrentShadowDistance,
                    ShadowAngle = CurrentShadowAngle,
                    Outline = CurrentOutline,
                    OutlineColor = CurrentOutlineColor,
                    OutlineWidth = CurrentOutlineWidth
                };

                AddDrawObject(lineObject);
            }
        }

        /// <summary>
        /// Add Arrow Object
        /// </summary>
        /// <param name="mtx">Drawing2D.Matrix</param>
        /// <param name="inPoint1">Start Point</param>
        /// <param name="inPoint2">End Point</param>
        private void AddArrowObject(Matrix mtx, Point inPoint1, Point inPoint2) {
            using (Matrix mat = mtx.Clone()) {
                mat.Invert();

                PointF[] logPoints = new PointF[] {
                    new PointF(inPoint1.X, inPoint1.Y),
                    new PointF(inPoint2.X, inPoint2.Y)
                };
                mat.TransformPoints(logPoints); 

                // Built the same way as a line; only the object type differs.
                DOArrow arrowObject = new DOArrow {
                    StartPoint = logPoints[0],
                    EndPoint = logPoints[1],
                    ForeColor = CurrentForeColor,
                    LineStyle = CurrentForeStyle,
                    LineWidth = CurrentLineWidth,
                    Shadow = CurrentShadow,
                    ShadowColor = CurrentShadowColor,
                    ShadowDistance = CurrentShadowDistance,
                    ShadowAngle = CurrentShadowAngle,
                    Outline = CurrentOutline,
                    OutlineColor = CurrentOutlineColor,
                    OutlineWidth = CurrentOutlineWidth
                };

                AddDrawObject(arrowObject);
            }
        }

        /// <summary>
        /// Get Object Handle from Mouse Cursor
        /// </summary>
        /// <param name="mtx">Drawing2D.Matrix</param>
        /// <param name="inDevicePoint">Mouse Cursor Point</param>
        /// <returns>ObjectHandle or Null</returns>
        private ObjectHandle GetObjectHandleAtDevicePoint(Matrix mtx, Point inDevicePoint) {
            // FindLast returns the last matching handle, so where handle bounds overlap the one
            // later in mHandles wins; null when the point hits no handle. Bounds are computed with
            // mtx, so they compare directly with the device point.
            return mHandles.FindLast(H => H.GetHandleBounds(mtx).Contains(inDevicePoint));
        }

        private Cursor GetMouseCursor(Matrix mtx, Point inDevicePoint) {
            // In scroll mode nothing else is hit-tested: a closed hand shows while the left button
            // is down and an open hand otherwise.
            if (DragMode.Scroll == CurrentDragMode) {
                if (Control.MouseButtons == System.Windows.Forms.MouseButtons.Left) {
                    return this.mCloseHandCursor;
                } else {
                    return this.mOpenHandCursor;
                }
            }
            Cursor cursor = Cursors.Arrow;
            ObjectHandle foundHandle = GetObjectHandleAtDevicePoint(mtx, inDevicePoint);
            // Save-area handles win over everything else. The range test relies on the SA kinds
            // being declared contiguously from SATop to SABottomRight.
            if (foundHandle != null && foundHandle.HandleKind >= ObjectHandle.Kind.SATop &&
                foundHandle.HandleKind <= ObjectHandle.Kind.SABottomRight) {
                cursor = foundHandle.Cursor;
            } else if (DragMode.Trimming == CurrentDragMode && !IgnoreTrimmingMode(foundHandle) ) {
                cursor = mTrimmingCursor;
            } else if ( foundHandle != null && mSelected.Count == 1 ) {
                cursor = foundHandle.Cursor;
            } else {
                // With no handle hit, objects are hit-tested in logical coordinates, and any
                // object under the point gives the hand cursor.
                PointF logPoint = SatsuMemoLib.Common.ToLogicalPoint(mtx, inDevicePoint);
                DrawObject foundObject = mObjects.FindLast(X => X.Contains(logPoint));
                if (foundObject != null) {
                    cursor = Cursors.Hand;
                }
            }
            return cursor;
        }

        private void SelectObject(DrawObject found) {
            // Nothing happens when the object is already selected, so pressing on one member of a
            // multi-selection keeps the whole group selected for a move.
            if (!mSelected.Contains(found)) {
                mSelected.Clear();
                mSelected.Add(found);
                this.ObjSelectionChanged();
            }
        }

        private void SelectObjects(List<DrawObject> onObjects) {
            if (!mSelected.Equals(onObjects)) {
                mSelected.Clear();
                mSelected.AddRange(onObjects);
                this.ObjSelectionChanged();
            }
        }

        protected void PushToUndoList() {
            // A push that leaves the redo list intact; DoRedo uses it so the remaining redo
            // entries survive.
            UndoData saved = this.MakeUndoData();
            mUndoList.Push(saved);
        }

        protected void PushToUndoListAndClearRedoList() {
            this.PushToUndoList();
            mRedoList.Clear();
        }

        private UndoData MakeUndoData() {
            // Objects are stored as a serialized string, so later edits to the live objects cannot
            // change the snapshot. ClipArea stays empty when there is no current capture.
            UndoData saved = new UndoData {
                ObjectData = DrawObjectUtils.SaveObjectsToString(mObjects),
                ClipArea = Rectangle.Empty,
                Selected = new Int32[mSelected.Count]
            };

            int idx = 0;
            // The selection is kept as indices into mObjects, because restoring creates new object
            // instances; selecting the third and then the first object stores [2, 0].
            mSelected.ForEach(I => saved.Selected[idx++] = mObjects.IndexOf(I));

            CaptureItem item = this.GetCurrentCaptureItem();
            if (item != null) {
                saved.ClipArea = item.ClipArea;
            }
            return saved;
        }

        protected void PopFromUndoList() {
            // Pop expects a non-empty list; DoUndo checks Count before calling this.
            UndoData loaded = mUndoList.Pop();
            this.ApplyUndoData(loaded);
        }

        private void ApplyUndoData(UndoData loaded) {
            DrawObject[] list = DrawObjectUtils.LoadObjectsFromString(loaded.ObjectData);
            // SetDrawObjects clears the selection first, so the saved indices can be applied to a
            // fresh, empty selection below.
            this.SetDrawObjects(list);
            CaptureItem item = this.GetCurrentCaptureItem();
            if (item != null) {
                // The change flag is set only when the restored clip area differs from the one now
                // on the capture.
                mClipAreaChanged = !item.ClipArea.Equals(loaded.ClipArea);
                item.ClipArea = loaded.ClipArea;
                // The restored objects are new instances, so they are passed to the capture item's
                // LoadAllObjectImage again.
                item.LoadAllObjectImage(list);
            }

            // Each index points into the array as it was deserialized, which keeps the order
            // mObjects had when the snapshot was taken.
            Array.ForEach(loaded.Selected, I => mSelected.Add(list[I]));
            this.ObjSelectionChanged();
        }

        private void SetDrawObjects(DrawObject[] list) {
            // Selection is cleared along with the list because its references would no longer
            // point at objects in mObjects.
            mObjects.Clear();
            mSelected.Clear();
            mObjects.AddRange(list);
            this.ObjSelectionChanged();
        }

        protected void PushToRedoList() {
            UndoData saved = this.MakeUndoData();
            mRedoList.Push(saved);
        }

        protected void PopFromRedoList() {
            UndoData loaded = mRedoList.Pop();
            this.ApplyUndoData(loaded);
        }

        /// <summary>
        /// Mouse Down
        /// </summary>
        /// <param name="mtx">Drawing2D.Matrix</param>
        /// <param name="e">MouseEventArgs</param>
        private void DoMouseDown(Matrix mtx, MouseEventArgs e) {
            // The handle under the cursor is looked up once and reused by both the save-area test
            // and the resize branches.
            ObjectHandle foundHandle = GetObjectHandleAtDevicePoint(mtx, e.Location);

            // Handlers are chosen in priority order: scroll mode, moving the save area, the
            // creation tools by pressed draw button, then resizing, moving or selecting.
            if (DragMode.Scroll == CurrentDragMode) {
                mMouseHandlerSet = GetScrollCanvasMHS();
            } else if (this.IsMoveSaveAreaMode(e,foundHandle)) {
                mMouseHandlerSet = GetMoveSaveAreaMHS();
            } else if (mDownDrawButton == btnShape) {
                mMouseHandlerSet = GetCreateFigureMHS();
            } else if (mDownDrawButton == btnText) {
                mMouseHandlerSet = GetCreateTextMHS();
            } else if (mDownDrawButton == btnLine) {
                mMouseHandlerSet = GetCreateLineMHS();
            } else if (mDownDrawButton == btnArrow) {
                mMouseHandlerSet = GetCreateArrowMHS();
            } else if (mDownDrawButton == btnMask) {
                mMouseHandlerSet = GetCreateMaskMHS();
            } else if (mDownDrawButton == this.btnMark) {
                // The mark button uses the same handler set as the text tool.
                mMouseHandlerSet = GetCreateTextMHS();
            } else {
                #region Resize

                ObjectHandle.Kind[] resizeSelectHandles = {
                    ObjectHandle.Kind.Top,
                    ObjectHandle.Kind.Bottom,
                    ObjectHandle.Kind.Left,
                    ObjectHandle.Kind.Right,
                    ObjectHandle.Kind.TopLeft,
                    ObjectHandle.Kind.TopRight,
                    ObjectHandle.Kind.BottomLeft,
                    ObjectHandle.Kind.BottomRight
                };
                ObjectHandle.Kind[] resizeSaveAreaHandles = {
                    ObjectHandle.Kind.SATop,
                    ObjectHandle.Kind.SABottom,
                    ObjectHandle.Kind.SALeft,
                    ObjectHandle.Kind.SARight,
                    ObjectHandle.Kind.SATopLeft,
                    ObjectHandle.Kind.SATopRight,
                    ObjectHandle.Kind.SABottomLeft,
                    ObjectHandle.Kind.SABottomRight
                };

                ObjectHandle.Kind[] resizeLineHandles = {
                    ObjectHandle.Kind.Point1,
                    ObjectHandle.Kind.Point2
                };

                // Resizing needs exactly one selected object. With Count at 1, FindLast returns
                // either that object as a DOImage or null, so the cast cannot fail; images resize
                // with their aspect kept, starting from their current frame size.
                if ((foundHandle != null && mSelected.Count == 1) &&
                    -1 != Array.IndexOf<ObjectHandle.Kind>(resizeSelectHandles, foundHandle.HandleKind)) {
                    DOImage foundImg = (DOImage)mSelected.FindLast(obj => obj is DOImage);
                    if (foundImg != null) {
                        mMouseHandlerSet = GetKeepAspectResizeMHS(foundHandle.HandleKind, foundImg.Frame.Size);
                    } else {
                        mMouseHandlerSet = GetResizeMHS(foundHandle.HandleKind);
                    }
                } else if ((foundHandle != null && mSelected.Count == 1) &&
                    -1 != Array.IndexOf<ObjectHandle.Kind>(resizeLineHandles, foundHandle.HandleKind)) {
                    // DOArrow is tested before DOLine because an arrow also passes the DOLine
                    // check; swapping the tests would give arrows the plain line handler.
                    DOLine foundLine = (DOLine)mSelected.FindLast(obj => obj is DOLine);
                    if (foundLine != null) {
                        if (foundLine is DOArrow) {
                            mMouseHandlerSet = GetArrowReposMHS(foundHandle.HandleKind);
                        } else if (foundLine  is DOLine) {
                            mMouseHandlerSet = GetLineReposMHS(foundHandle.HandleKind);
                        }
                    }
                } else if( foundHandle != null &&
                    -1 != Array.IndexOf<ObjectHandle.Kind>(resizeSaveAreaHandles, foundHandle.HandleKind)) {
                    mMouseHandlerSet = GetSaveAreaResizeMHS(foundHandle.HandleKind);
                } else if (this.SelectObjectFromPoint(mtx, e.Location)) {
                    mMouseHandlerSet = GetMoveObjectMHS();
                } else {
                    mMouseHandlerSet = GetSelectMHS();
                }
                #endregion
            }
            // A handler set may lack OnDown; the set is stored anyway, so later move and up events
            // still reach it.
            if (mMouseHandlerSet != null && mMouseHandlerSet.OnDown != null) {
                mMouseHandlerSet.OnDown(mtx, e);
            }
        }

        private Boolean SelectObjectFromPoint(Matrix mtx, Point point) {
            PointF logPoint = SatsuMemoLib.Common.ToLogicalPoint(mtx, point);
            // FindLast makes the object latest in mObjects win when several contain the point. A
            // click on empty space raises a change only when something was selected.
            DrawObject foundObject = mObjects.FindLast(X => X.Contains(logPoint));
            if (foundObject == null) {
                if (mSelected.Count > 0) {
                    mSelected.Clear();
                    this.ObjSelectionChanged();
                }
            } else {
                this.SelectObject(foundObject);
            }
            return (foundObject != null);
        }

        private Boolean IsMoveSaveAreaMode(MouseEventArgs e, ObjectHandle inHandle) {
            Boolean result = false;
            // Moving the save area needs the left button, trimming mode and no
            // Shift-on-line-endpoint override.
            if (e.Button == MouseButtons.Left &&
                this.CurrentDragMode == DragMode.Trimming) {
                result = !this.IgnoreTrimmingMode(inHandle);
            }
            if(result) {
                CaptureItem cap = this.GetCurrentCaptureItem();
                if (cap != null) {
                     RectangleF area = cap.ClipArea;
                    // With no clip area yet, a press anywhere starts the move; otherwise the press
                    // must fall inside the clip area.
                    if (area.IsEmpty) {
                        return true;
                    } else if (!area.IsEmpty) {
                        PointF[] cursor = new PointF[] { e.Location };
                        // The cursor is mapped back into capture-image coordinates with the
                        // inverted image-to-paint matrix, because ClipArea is stored in those
                        // coordinates.
                        using (Matrix revert = this.GetImageToPaintMatrix(cap.Image.Size)) {
                            revert.Invert();
                            revert.TransformPoints(cursor);
                        }
                        return area.Contains(cursor[0]);
                    }
                }
            }
            // Also reached when there is no current capture.
            return false;
        }

        private Boolean IgnoreTrimmingMode(ObjectHandle inHandle) {
 
            Boolean result = false;
            if (inHandle != null) {
                // Only line endpoints can override trimming mode. ModifierKeys must equal Shift
                // exactly, so Shift with Ctrl does not count, and the override is off while the
                // trimming button is the pressed draw button.
                if (inHandle.HandleKind == ObjectHandle.Kind.Point1 ||
                    inHandle.HandleKind == ObjectHandle.Kind.Point2) {
                    if (Control.ModifierKeys == Keys.Shift && mDownDrawButton != btnTrimming ) {
                        result = true;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Mouse Move
        /// </summary>
        /// <param name="mtx">Drawing2D.Matrix</param>
        /// <param name="e">MouseEventArgs</param>
        private void DoMouseMove(Matrix mtx, MouseEventArgs e) {
            if (mMouseHandlerSet != null && mMouseHandlerSet.OnMove != null) {
                mMouseHandlerSet.OnMove(mtx, e);
            }

            // The cursor is chosen after the handler runs, so it reflects the state the move
            // produced.
            pnlObjectEditor.Cursor = GetMouseCursor(mtx, e.Location);
        }

        /// <summary>
        /// Mouse Up
        /// </summary>
        /// <param name="mtx">Drawing2D.Matrix</param>
        /// <param name="e">MouseEventArgs</param>
        private void DoMouseUp(Matrix mtx, MouseEventArgs e) {
            if (mMouseHandlerSet != null && mMouseHandlerSet.OnUp != null) {
                mMouseHandlerSet.OnUp(mtx, e);
            } else if (mMouseHandlerSet != null && mMouseHandlerSet.OnMove != null) {
                // Mouse Move処理に積まれている場合もUpの処理をする
                mMouseHandlerSet.OnMove(mtx, e);
            }
            // The handler set is dropped after every release, so the next press chooses a new one.
            mMouseHandlerSet = null;
        }

        protected void DoUndo() {
            if (mUndoList.Count > 0) {
                // The current state must go to the redo list before PopFromUndoList overwrites
                // mObjects; in the other order the pre-undo state would be lost.
                this.PushToRedoList();
                this.PopFromUndoList();
            }
        }

        protected void DoRedo() {
            if (mRedoList.Count > 0) {
                // PushToUndoList, not the clearing version, is used so the remaining redo entries
                // survive a redo.
                this.PushToUndoList();
                this.PopFromRedoList();
            }
        }

        protected void CutObjects() {
            // TextBoxの入力チェック
            if (textEditor.Visible) {
                textEditor.Cut();
            } else {
                if (mSelected.Count > 0) {
                    // Cutting is a copy followed by a delete; the delete takes the undo snapshot.
                    this.CopyObjects();
                    this.ClearObjects();
                }
            }
        }

        protected void ClearObjects() {
            if (textEditor.Visible) {
                // With no text selected, one character after the caret is selected first, so the
                // delete acts like the forward Delete key.
                if( textEditor.SelectionLength == 0) {
                    textEditor.SelectionLength = 1;
                }
                textEditor.SelectedText = String.Empty;
            } else {
                if (mSelected.Count > 0) {
                    // The snapshot is taken before removal, so undo brings back the deleted
                    // objects and their selection.
                    this.PushToUndoListAndClearRedoList();
                    mObjects.RemoveAll(obj => mSelected.Contains(obj));
                    mSelected.Clear();
                    this.ObjSelectionChanged();
                }
            }
        }

        protected void CopyObjects() {
            if (textEditor.Visible) {
                textEditor.Copy();
            } else {
                if (mSelected.Count > 0) {
                    // copy data set
                    string token = DrawObjectUtils.SaveObjectsToString(mSelected);
                    DataObject objSet = new DataObject();
                    objSet.SetData("SatsuMemo", token);
                    objSet.SetData(cSatsumemoCopyCaptureId, mCurrentCaptureID);

                    Clipboard.Clear();
                    Clipboard.SetDataObject(objSet);

                    // text box paste enable
                    menuPaste.Enabled = true;
                    cmPasteObject.Enabled = true;
                }
            }

        }

        /// <summary>
        /// Object data counts only when its source capture is the current one or is still found
        /// among all captures; a saved-area entry also counts. Image files and bitmaps are not
        /// checked here.
        /// </summary>
        protected Boolean HasSatsumemoObjects() {
            Boolean result = false;

            if (Clipboard.ContainsData("SatsuMemo") &&
                Clipboard.ContainsData(cSatsumemoCopyCaptureId)) {
                String selected = Clipboard.GetData(cSatsumemoCopyCaptureId) as String;
                if (selected == mCurrentCaptureID) {
                    result = true;
                } else if( this.IndexOfItemIdFromAll(selected) != -1) {
                    result = true;
                }
            } else if (Clipboard.ContainsData(cSatsumemoCopySaveArea)) {
                result = true;
            }
            return result;
        }

        protected void PasteObjects() {
            if (textEditor.Visible) {
                textEditor.Paste(DataFormats.GetFormat(DataFormats.Text));
            } else {
                // Clipboard formats are tried in order: serialized objects, then a saved area,
                // then an image file path, then a bitmap.
                if (Clipboard.ContainsData("SatsuMemo") &&
                    Clipboard.ContainsData(cSatsumemoCopyCaptureId)) {

                    // get data
                    DrawObject[] newDataSet = DrawObjectUtils.LoadObjectsFromString( Clipboard.GetData("SatsuMemo").ToString());
                    String selected = Clipboard.GetData(cSatsumemoCopyCaptureId) as String;
                    int selectedIdx = this.IndexOfItemIdFromAll(selected);

                    // An empty object set or a source capture that no longer exists makes the
                    // paste do nothing, and no undo snapshot is taken.
                    if (newDataSet.Length > 0 && selectedIdx != -1) {
                        this.PushToUndoListAndClearRedoList();

                        int targetIdx = this.IndexOfItemIdFromAll(mCurrentCaptureID);
                        CaptureItem target = this.GetCaptureFromAll(targetIdx);
                        // When the objects come from another capture, that capture is passed along
                        // with the objects; same-capture pastes pass only the objects.
                        if (targetIdx == selectedIdx) {
                            target.LoadAllObjectImage(newDataSet);
                        } else {
                            CaptureItem source = this.GetCaptureFromAll(selectedIdx);
                            target.LoadAllObjectImage(newDataSet, source);
                        }
                        // Select the pasted objects.
                        mSelected.Clear();
                        mSelected.AddRange(newDataSet);
                        // Pasted objects keep their copied coordinates; no offset is applied.
                        mObjects.AddRange(newDataSet);

                        this.ObjSelectionChanged();
                    }
                } else if (Clipboard.ContainsData(cSatsumemoCopySaveArea)) {
                    // Expects exactly four comma-separated integers, e.g. "10,20,300,200" gives
                    // Rectangle(10, 20, 300, 200); any other shape is ignored with no undo
                    // snapshot.
                    String[] pasteArea = Clipboard.GetData(cSatsumemoCopySaveArea).ToString().Split(new Char[] { ',' });
                    Int32 xx, yy, nWidth, nHeight;
                    if (pasteArea.Length == 4 &&
                        Int32.TryParse(pasteArea[0], out xx) &&
                        Int32.TryParse(pasteArea[1], out yy) &&
                        Int32.TryParse(pasteArea[2], out nWidth) &&
                        Int32.TryParse(pasteArea[3], out nHeight)) {

                        Rectangle pasteRect = new Rectangle(xx, yy, nWidth, nHeight);

                        this.PushToUndoListAndClearRedoList();

                        int targetIdx = this.IndexOfItemIdFromAll(mCurrentCaptureID);
                        CaptureItem target = this.GetCaptureFromAll(targetIdx);
                        // An all-zero rectangle ("0,0,0,0") clears the clip area; any other value
                        // becomes the new clip area. Both branches mark it changed.
                        if (pasteRect.IsEmpty) {
                            target.ClipArea = Rectangle.Empty;
                            mClipAreaChanged = true;
                        } else {
                            target.ClipArea = pasteRect;
                            mClipAreaChanged = true;
                        }

                        this.ObjSelectionChanged();
                    }
                } else {
                    // A file path is tried before a bitmap and returns early; the added object is
                    // selected through AddDrawObject.
                    if (this.ClipboardHasImageObjectFile()) {
                        this.AddImageObject(Clipboard.GetData(cSatsumemoCopyFileId) as String);
                        return;
                    }
                    if (Clipboard.ContainsImage()) {
                        this.AddImageObject(Clipboard.GetImage());
                        this.ObjSelectionChanged();
                    }
                }
            }
        }

        private Boolean ClipboardHasImageObjectFile() {
            Boolean result = false;
            if (Clipboard.ContainsData(cSatsumemoCopyFileId)) {
                String selectedFile = Clipboard.GetData(cSatsumemoCopyFileId) as String;
                String ext = Path.GetExtension(selectedFile);
                // True only when the path exists and its extension is a supported image type.
                if (File.Exists(selectedFile) && isSupportedImageExt(ext)) {
                    result = true;
                }
            }
            return result;
        }

        private void AddImageObject(Image inImage) {
            int idx = this.IndexOfItemIdFromAll(mCurrentCaptureID);
            CaptureItem item = this.GetCaptureFromAll(idx);
            // The image is first stored in the current capture, and the object is then built from
            // the stored copy through its ID.
            String imgId = item.AddObjectImage(inImage);
            this.AddImageObjectWithImageId(item, imgId);
        }

        private void AddImageObjectWithImageId(CaptureItem item, String id) {
            // Nothing is added when the stored image cannot be loaded or has zero size.
            Image objImage = item.LoadObjectImage(id);
            if (objImage != null) {
                if (!objImage.Size.IsEmpty) {
                    DOImage imageObject = new DOImage();
                    imageObject.ImageId = id;
                    RectangleF frame = new RectangleF(
                        PointF.Empty,
                        objImage.Size
                    );
                    // Images larger than the capture in either dimension are shrunk with
                    // InscribedSize to fit the capture image.
                    if (frame.Width > item.Image.Width ||
                        frame.Height > item.Image.Height) {
                        frame.Size = SatsuMemoLib.Common.InscribedSize(objImage.Size, item.Image.Size);
                    }
                    // The frame is centred on the logical origin: a 400×300 image gets the frame
                    // (-200, -150, 400, 300).
                    frame.X = -frame.Width / 2;
                    frame.Y = -frame.Height / 2;
                    imageObject.Frame = frame;
                    imageObject.SetImage(objImage);
                    this.AddDrawObject(imageObject);
                }
            }
        }

        private void AddImageObject(String imagefile) {
            // Files with an unsupported extension are ignored without any message.
            if (isSupportedImageExt(Path.GetExtension(imagefile))) {
                int idx = this.IndexOfItemIdFromAll(mCurrentCaptureID);
                CaptureItem item = this.GetCaptureFromAll(idx);
                String imgId = item.AddObjectImageFile(imagefile);
                this.AddImageObjectWithImageId(item, imgId);
            }
        }

        private Bitmap MakeThumbnail(Image image, Size targetSize) {
            Bitmap thumbnail = new Bitmap(targetSize.Width, targetSize.Height);
            using (Graphics g = Graphics.FromImage(thumbnail)) {
                // The image is scaled to fit inside the target, centred horizontally and aligned
                // to the bottom. For a 100×80 target and a 100×50 fit the offset is (0, 30), so
                // the image fills rows 30 to 80. The caller owns the returned bitmap.
                Rectangle drawRect = new Rectangle(Point.Empty, SatsuMemoLib.Common.InscribedSize(image.Size, targetSize));
                drawRect.Offset(targetSize.Width / 2 - drawRect.Width / 2, targetSize.Height - drawRect.Bottom);
                g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                g.DrawImage(image, drawRect);
            }
            return thumbnail;
        }

        private void ChangeListContents(SatsuMemoLib.Common.Action inAction) {
            String focusedFolder;
            // On the first listing, focus comes from the saved last-focused setting; after that,
            // from the item focused now.
            if (mFirstTimeToList) {
                focusedFolder = SatsuMemo.Properties.Settings.Default.LastFocused;
            } else {
                focusedFolder = this.GetFocusedItemId();
            }

            List<String> selectedFolder = new List<String>();
            // Selections are remembered by folder, not by index, because the action may reorder or
            // rebuild the list.
            foreach (int indexInView in this.listCaptures.SelectedIndices) {
            	CaptureItem targetItem = this.GetCaptureItemFromListIndex(indexInView);
                selectedFolder.Add(targetItem.Folder);
            }

            inAction();       

            foreach (String folder in selectedFolder) {
                // Indices into mListTarget are used directly as list view indices. Folders missing
                // after the action are skipped.
                int idx = mListTarget.FindIndex(item  => item.Folder == folder );
                if (idx != -1) {
                    this.listCaptures.SelectedIndices.Add(idx);
                }
            }

            int focusIndex = mListTarget.FindIndex(item => item.Folder == focusedFolder);
            // If the old focus is gone, focus falls back to the first item; an empty list gets no
            // focus.
            if (focusIndex == -1 && mListTarget.Count > 0) {
                focusIndex = 0;
            }

            if (focusIndex != -1) {
                this.listCaptures.FocusedItem = this.listCaptures.Items[focusIndex];
                this.listCaptures.EnsureVisible(focusIndex);
            }

            // Runs once only: opens the capture for the saved folder and selects the focused item,
            // then clears the flag.
            if ( mFirstTimeToList ) {
                mFirstTimeToList = false;
                this.ChangeEditCapture(focusedFolder);
                if(this.listCaptures.FocusedItem != null) {
                    this.listCaptures.FocusedItem.Selected = true;
                }
            }

            // A selection change is raised only when the focused item now differs from the one
            // taken at the start.
            if (this.GetFocusedItemId() != focusedFolder) {
                this.ObjSelectionChanged();
            }
        }
    }
}
