/*
 * The main editing form keeps the drawing objects and the current selection, paints them, and
 * builds the resize handles the user drags. DrawAllObjects renders the object list, but leaves out
 * a text object that is open in the text editor and draws only its frame. ObjSelectionChanged
 * rebuilds mHandles from scratch. It adds one set of handles for each selected object through
 * CreateHandleForObject, then eight save-area handles around the clip area that GetClipArea works
 * out for the current capture item. It then repaints the editor panel and loads either the
 * selection's properties or the defaults into the toolbar.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Xml.Serialization;

using SatsuMemoLib;

using System.Net;
using static SatsuMemoLib.SatsuMemoAPI;
using System.Runtime.InteropServices;

using System.Security.Cryptography.X509Certificates;
using System.Web;
using DebenuPDFLibraryDLL1016;
using System.Threading;

namespace SatsuMemo
{
	/// <summary>
	/// メインフォーム
	/// </summary>
	public partial class frmMain : SatsuMemoLib.frmBase
	{
		private MouseHandlerSet mMouseHandlerSet;

		/// <summary>
		/// 自動ズームするかどうか
		/// </summary>
		private bool mAutoZoom = true;

		private bool mLoading = false;
        
		/// <summary>
		/// フォーム全体のサイズが変わった時だけクリックエリアを再計算させるためのフィールド。
		/// </summary>
		private bool mNeedNormalize = false;

        private const string cSatsumemoCopyFileId = "jp.co.bravonix.satsumemo.copy.filename";
        private const string cSatsumemoCopyCaptureId = "jp.co.bravonix.satsumemo.copy.captueid";
        private const string cSatsumemoCopySaveArea = "jp.co.bravonix.satsumemo.copy.savearea";
        
		private string[] mMovieFiles;

        // モノクロチェック状態を保持するフィールド
        private bool mMonochromeChanged = false;

        private ToolStripItem mDownDrawButton = null;

		/// <summary>
		/// フォームを強制的にCloseさせるフラグ
		/// </summary>
		private bool mForceExit = false;

		/// <summary>
		/// 選択状態が変わっても再描画させないフラグ
		/// </summary>
		bool mInternalChanging = false;
        
		/// <summary>
		/// 現在編集中の画像データ
		/// </summary>
		protected Image mCurrentFrameImage = null;

		/// <summary>
		/// マスク用画像を再作成する必要があるかどうか
		/// </summary>
		bool mNeedResetMask = false;

		/// <summary>
		/// 描画オブジェクトのパラメータのデフォルト値
		/// </summary>
		public int mDefaultForeStyle = 0;
		float mDefaultLineWidth = 8.0f;

        #region Web API variables
        private APIUserClient _LastSelectedAPIClient;
        #endregion
        #region QuickPDF Library

        private PDFLibrary _QuickPDF;

        #endregion

        private const string cSatsumemoDragId = "jp.co.bravonix.satsumemo.drag";

        private Thread mTopFiveListingThread;
        private bool mTopFiveListingThreadAbortFlag;
        private List<string> mSMAComPhotoNames;
        private int mSMAComTopFivePage;
        private int mSMAComTopFivePageCount;
        private Thread mSMAComDownloadThread;
        private bool mSMAComDownloadThreadAbortFlag;
        private bool mNeedRotateUpdate;


        /// <summary>
        /// Win32 call that returns the id of the thread that created the window and writes the
        /// owning process id to processId.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetWindowThreadProcessId", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern int GetWindowThreadProcessId(IntPtr handle, out uint processId);

		/// <summary>
		/// DrawObjectを一括して描画します
		/// </summary>
		private void DrawAllObjects(Graphics inGraphics, long inCurrentTime) {

			//以下はフレームの都合の悪い描画の退避
			List<DrawObject> current_objects = new List<DrawObject>();
			// The list is a copy, so removing the edited text below leaves mObjects untouched.
			current_objects.AddRange(mObjects);

			//テキストエディタが表示中であれば、テキストエディタのオブジェクトを除外する
			if (this.textEditor.Tag != null) {
				DOText editedText = (DOText)this.textEditor.Tag;
				// The object being edited is left out of normal drawing because the editor control
				// shows its text. Only a black rectangle at its Frame marks where it sits.
				current_objects.Remove(editedText);
				DrawObjectUtils.DrawAllObjects(inGraphics, current_objects, inCurrentTime);
				inGraphics.DrawRectangle(Pens.Black, editedText.Frame.X, editedText.Frame.Y, editedText.Frame.Width, editedText.Frame.Height);
			} else {
				DrawObjectUtils.DrawAllObjects(inGraphics, mObjects, inCurrentTime);
				//テキストエディタが開いていればその位置にも枠を表示する
				if (this.textEditor.Visible) {
					// The editor's Bounds are control coordinates. They are converted with the
					// current Graphics transform so the frame lines up with the control once the
					// drawing is zoomed or scrolled.
					var editorRect = Common.ToLogicalRect(inGraphics.Transform, this.textEditor.Bounds);
					inGraphics.DrawRectangle(Pens.Black, Rectangle.Round(editorRect));
				}

			}
		}

        /// <summary>
        /// オブジェクトのハンドルを描画
        /// </summary>
        void DrawHandles(Matrix mtx, Graphics inGraphics) {
			mHandles.ForEach((handle) => handle.Draw(mtx, inGraphics));
		}

		void ObjSelectionChanged(){

            // Clearing first is required. Otherwise handles from the previous selection would stay
            // and pile up on every change.
            mHandles.Clear();

			mSelected.ForEach(X => CreateHandleForObject(X));

			// Save-area handles are added even when nothing is selected, as long as there is a
			// current capture item.
			CreateHandlesForSaveArea();

			this.pnlObjectEditor.Invalidate();

			if (mSelected.Count > 0) {
				SelectPropertiesToToolbar();
			} else {
				DefaultPropertiesToToolbar();
			}
		}

        void CreateHandlesForSaveArea(){
            var info = GetCurrentCaptureItem();
            if (info != null){
                var area = GetClipArea(info);
                // Each handle is built with the plain kind and then relabelled with its SA
                // counterpart, so it can be told apart from an object's handle. The true argument
                // enables save-area handles whatever the selection count.
                var h = new ObjectHandle(area, ObjectHandle.Kind.TopLeft, true);
                mHandles.Add(h);
                h.HandleKind = ObjectHandle.Kind.SATopLeft;
                h = new ObjectHandle(area, ObjectHandle.Kind.Top, true);
                mHandles.Add(h);
                h.HandleKind = ObjectHandle.Kind.SATop;
                h = new ObjectHandle(area, ObjectHandle.Kind.TopRight, true);
                mHandles.Add(h);
                h.HandleKind = ObjectHandle.Kind.SATopRight;
                h = new ObjectHandle(area, ObjectHandle.Kind.Left, true);
                mHandles.Add(h);
                h.HandleKind = ObjectHandle.Kind.SALeft;
                h = new ObjectHandle(area, ObjectHandle.Kind.Right, true);
                mHandles.Add(h);
                h.HandleKind = ObjectHandle.Kind.SARight;
                h = new ObjectHandle(area, ObjectHandle.Kind.BottomLeft, true);
                mHandles.Add(h);
                h.HandleKind = ObjectHandle.Kind.SABottomLeft;
                h = new ObjectHandle(area, ObjectHandle.Kind.Bottom, true);
                mHandles.Add(h);
                h.HandleKind = ObjectHandle.Kind.SABottom;
                h = new ObjectHandle(area, ObjectHandle.Kind.BottomRight, true);
                mHandles.Add(h);
                h.HandleKind = ObjectHandle.Kind.SABottomRight;
            } 
        }

        private RectangleF GetClipArea(CaptureItem item){
            RectangleF area = item.ClipArea;
            // An empty ClipArea falls back to a default. With an 800x600 image the image rectangle
            // becomes (-400,-300,800,600), centred on the origin. It is then widened to take in
            // every object's bounds. An object reaching x=500 pushes the right edge from 400 to
            // 500.
            if (area.IsEmpty){
                var imageArea = new RectangleF(PointF.Empty, item.Image.Size);
                imageArea.Offset(-imageArea.Width / 2, -imageArea.Height / 2);
                area = imageArea;
            
                var objectsArea = DrawObjectUtils.GetMinimumBounds(mObjects);
                area = RectangleF.Union(area, objectsArea);
            }
            return area;
        }

        protected int mMarkCount;
        void CreateHandleForObject(DrawObject inObj){
            // Handles are enabled only for a single selection. With several objects selected, each
            // still gets handles, but they are disabled.
            var enabled = (mSelected.Count == 1);
            // Rectangle-style objects get eight handles on their Frame and lines get one handle on
            // each endpoint. Any other object type gets no handles.
            if (inObj is RectStyleDrawObject) {
                var bounds = ((RectStyleDrawObject)inObj).Frame;
                var kinds = new ObjectHandle.Kind[]{
                    ObjectHandle.Kind.TopLeft,
                    ObjectHandle.Kind.Top,
                    ObjectHandle.Kind.TopRight,
                    ObjectHandle.Kind.Left,
                    ObjectHandle.Kind.Right,
                    ObjectHandle.Kind.BottomLeft,
                    ObjectHandle.Kind.Bottom,
                    ObjectHandle.Kind.BottomRight
                };
                // Every handle shares the same bounds and enabled values captured from the
                // enclosing method.
                Array.ForEach(kinds, (ObjectHandle.Kind kind) => {
                    ObjectHandle h = new ObjectHandle(bounds, kind, enabled);
                    mHandles.Add(h);
                });
            } else if (inObj is DOLine) {
                DOLine LineObj = (DOLine)inObj;
                mHandles.Add(new ObjectHandle(LineObj.StartPoint, ObjectHandle.Kind.Point1, enabled));
                mHandles.Add(new ObjectHandle(LineObj.EndPoint, ObjectHandle.Kind.Point2, enabled));

            }
        }

        bool mClipAreaChanged = false;
	}
}
