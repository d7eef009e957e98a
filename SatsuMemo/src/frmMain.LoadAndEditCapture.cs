/*
 * Handles the image editor side of the main form: switching which capture is being edited, saving
 * and restoring its shape objects as XML, mapping image coordinates to the editor panel through
 * zoom and scroll bars, text and mark input, the draw tool button group, and the form's startup
 * and first-activation checks. ChangeEditCapture saves the objects under the old capture ID before
 * loading the new one. LoadShapeObjects relays out the editor using the offsets that frmMain_Load
 * stores in control Tags, so loading must run first. AutoSaveObjects and AutoUpdateThumbnail are
 * throttled by timestamp fields. DoInternalChange raises a flag that handlers such as
 * trackZoom_ValueChanged check to skip reactions to programmatic changes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;

using SatsuMemoLib;
using SatsuMemo.Properties;

namespace SatsuMemo
{
    /// <summary>
    /// 撮りメモのメインフォーム。
    /// </summary>
    public partial class frmMain : frmBase
    {
        /// <summary>
        /// Builds the transform from image coordinates to panel pixels: scale by Zoom, move the
        /// logical origin to the panel centre, then shift by the scroll position. For each axis, sx
        /// is the scroll value's distance from the middle of its usable range. With Minimum 0,
        /// Maximum 100 and LargeChange 10, the usable span is 90 and the middle is 45. A value of
        /// 45 gives no shift, and a value of 0 shifts by 45·dx, which is half of the total travel.
        /// </summary>
        private Matrix GetImageToPaintMatrix(Size inImageSize)
        {
            Matrix mtx = new Matrix();
            float zoomValue = this.Zoom;
            mtx.Scale(zoomValue, zoomValue);
            mtx.Translate(pnlObjectEditor.Width / 2f, pnlObjectEditor.Height / 2f, MatrixOrder.Append);

            // dx is the pixels moved per scroll unit: the panel width plus the zoomed image width,
            // less a 32-pixel margin, spread over the usable scroll span. The vertical dy below
            // works the same way.
            float dx = (pnlObjectEditor.Width + inImageSize.Width * this.Zoom - 32)
                / (hScrollEditor.Maximum - hScrollEditor.Minimum - hScrollEditor.LargeChange);
            float sx = hScrollEditor.Value - (hScrollEditor.Maximum + hScrollEditor.Minimum - hScrollEditor.LargeChange) / 2f;
            float dy = (pnlObjectEditor.Height + inImageSize.Height * this.Zoom - 32)
                / (vScrollEditor.Maximum - vScrollEditor.Minimum - vScrollEditor.LargeChange);
            float sy = vScrollEditor.Value - (vScrollEditor.Maximum + vScrollEditor.Minimum - vScrollEditor.LargeChange) / 2f;

            mtx.Translate(-dx * sx, -dy * sy, MatrixOrder.Append);

            return mtx;
        }
        /// <summary>
        /// Fits the focused capture's image inside the editor panel and derives the zoom from the
        /// fitted width. For example, a 1600-wide image fitted to 800 pixels gives 0.5. Both scroll
        /// bars are then set to 0. Does nothing when no list item has focus.
        /// </summary>
        private void UpdateAutoZoom()
        {
            CaptureItem currentItem = GetCurrentCaptureItem();
            if (currentItem != null)
            {
                Size canvasSize = pnlObjectEditor.Size;
                Size imageSize = currentItem.Image.Size;
                Size fittedSize = SatsuMemoLib.Common.InscribedSize(imageSize, canvasSize);
                float newZoom = (float)fittedSize.Width / currentItem.Image.Width;
                // Assigns Zoom only when the fitted value differs from the current one.
                if (this.Zoom != newZoom)
                {
                    this.Zoom = newZoom;
                }

                this.hScrollEditor.Value = 0;
                this.vScrollEditor.Value = 0;
            }
        }
        /// <summary>
        /// Returns null when the capture list has no focused item; otherwise resolves the focused
        /// row index to its capture.
        /// </summary>
        private CaptureItem GetCurrentCaptureItem()
        {
            CaptureItem result = null;
            if (listCaptures.FocusedItem != null)
            {
                int captureIndex = listCaptures.FocusedItem.Index;
                result = GetCaptureItemFromListIndex(captureIndex);
            }
            return result;
        }
        /// <summary>
        /// Prepares the inline text box for a new text or mark object, where the two points are
        /// panel pixels. The font is scaled by Zoom so the typed text appears at the size it will
        /// have on the zoomed image. The font obtained from CurrentFont is disposed once its
        /// family, size, style and unit are copied.
        /// </summary>
        private void StartTextInput(Matrix mtx, Point inPoint1, Point inPoint2)
        {
            textEditor.Clear();
            textEditor.Tag = null;
            using (Font f = CurrentFont)
            {
                textEditor.Font = new Font(f.FontFamily, f.Size * Zoom, f.Style, f.Unit);
            }

            // mDownDrawButton is set by DownToolButtonGroup, so the mark tool being the pressed
            // button selects mark mode.
            bool isMark = mDownDrawButton == btnMark;
            PointF loc1 = Common.ToLogicalPoint(mtx, inPoint1);
            PointF loc2 = Common.ToLogicalPoint(mtx, inPoint2);
            RectangleF rect = Common.RectFromPoint(loc1, loc2);
            // The size test is done in image coordinates. A drag of at least 16×16 logical units
            // sizes the editor to the dragged screen rectangle; anything smaller counts as a
            // click, and the editor is only placed at the first point.
            if (rect.Width >= 16 && rect.Height >= 16)
            {
                textEditor.Bounds = Common.RectFromPoint(inPoint1, inPoint2);
            }
            else
            {
                textEditor.Location = inPoint1;
                if (isMark)
                {
                    // A clicked mark gets a box four font heights wide and 1.2 font heights tall;
                    // a 20-pixel font gives 80×24.
                    textEditor.Width = textEditor.Font.Height * 4;
                    textEditor.Height = textEditor.Font.Height * 12 / 10;
                }
            }
            textEditor.ForeColor = CurrentForeColor;
            if (isMark)
            {
                string text = string.Empty;
                // The mark character cycles through 20 consecutive code points from 0x2460, so an
                // mMarkCount of 23 yields offset 3. The counter is then advanced for the next
                // mark.
                text += (char)(0x2460 + (mMarkCount % 20));
                mMarkCount++;
                textEditor.Text = text;
                textEditor.Select(text.Length, 0);
                // Marks are committed straight away as text objects without showing the editor.
                // Plain text instead shows and focuses the editor for typing.
                AddTextObject(mtx, textEditor);
            }
            else
            {
                textEditor.Visible = true;
                textEditor.Focus();
            }

        }

        //Modify

        private void ChangeEditCapture(string inItemId)
        {
            // The order matters here. Preview is stopped and the frame reset before the cached
            // frame image is disposed, and the current objects are saved under the old ID before
            // mCurrentCaptureID changes, so edits are not written to the newly selected capture.
            StopPreview();
            trackFrame.Value = 0;

            // Disposes the cached frame image; a using block with a null resource is legal and
            // simply skips disposal.
            using (mCurrentFrameImage) { }
            mCurrentFrameImage = null;

            mNeedResetMask = true;
            SaveShapeObjects(mCurrentCaptureID);
            mCurrentCaptureID = inItemId;
            LoadShapeObjects(inItemId);
            pnlObjectEditor.Invalidate();
        }
        /// <summary>
        /// 図形オブジェクトを保存する。
        /// </summary>
        /// <param name="inCaptureID">キャプチャ項目ID。</param>
        /// <returns>保存を実行した場合、真。実行しなかった場合、偽。
        /// 実行しなかった場合は、変更が無かったかキャプチャが見つからなかった。</returns>
        private bool SaveShapeObjects(string inCaptureID)
        {
            // Serializes the current objects into a fresh shapes root element and compares its XML
            // with what the capture already holds. It writes only when that text differs or the
            // clip area or monochrome flag is set. The flags are cleared only when a write
            // happens. An unknown ID leaves them untouched and returns false.
            bool result = false;
            int index = IndexOfItemIdFromAll(inCaptureID);
            CaptureItem captureItem = GetCaptureFromAll(index);
            if (captureItem != null)
            {
                string objString = DrawObjectUtils.SaveObjectsToString(mObjects);
                XmlDocument doc = new XmlDocument();
                // The wrapper document supplies the shapes root so the serialized object string
                // can be assigned as its inner XML.
                doc.LoadXml("<?xml version=\"1.0\" encoding=\"utf-8\"?><shapes/>");
                doc.DocumentElement.InnerXml = objString;
                if (mClipAreaChanged || mMonochromeChanged || captureItem.Shapes.OuterXml != doc.DocumentElement.OuterXml)
                {
                    mClipAreaChanged = false;
                    mMonochromeChanged = false;
                    captureItem.Shapes = doc.DocumentElement;
                    captureItem.SaveInfo();
                    result = true;
                }
            }
            return result;
        }
        /// <summary>
        /// 図形オブジェクトを読み込む。
        /// </summary>
        /// <param name="inCaptureID"></param>
        private void LoadShapeObjects(string inCaptureID)
        {
            // Reloads everything the editor shows for a capture. The change flags and the mark
            // counter are reset even when the ID is not found. For a found capture, it sizes the
            // editor for movie or still mode, restores its objects, and clears undo and redo so
            // history does not carry across captures.
            int index = IndexOfItemIdFromAll(inCaptureID);
            mClipAreaChanged = false;
            mMonochromeChanged = false;

            mMarkCount = 0;

            CaptureItem captureItem = GetCaptureFromAll(index);

            if (captureItem != null)
            {
                mMovieFiles = captureItem.MovieFiles;
                // In movie mode the editor, vertical bar and horizontal bar are shortened by the
                // movie panel's height. The Tag offsets come from frmMain_Load. With a Panel2
                // height of 600, a Tag of 50 and a movie panel of 80, the editor height becomes
                // 470.
                if (HasMovieFiles(captureItem))
                {
                    //パネルの高さを保存。
                    int movieHeight = pnlMovie.Height;
                    //画像表示用パネルの高さを、移動バーの分小さくする。
                    pnlObjectEditor.Height = splitContainer1.Panel2.Height
                        - (int)pnlObjectEditor.Tag - movieHeight;
                    //スクロールバーも短くする。
                    vScrollEditor.Height = splitContainer1.Panel2.Height - (int)vScrollEditor.Tag - movieHeight;
                    // The movie panel is reparented next to the editor and placed just under the
                    // horizontal bar, anchored to the bottom so it follows later resizes.
                    hScrollEditor.Top = splitContainer1.Panel2.Height - (int)hScrollEditor.Tag - movieHeight;
                    //移動パネルを編集用パネル内から、編集用パネルの表示しているコンテナへ移動。
                    pnlMovie.Parent = pnlObjectEditor.Parent;
                    //移動パネルのレイアウト設定。
                    pnlMovie.Left = pnlObjectEditor.Left;
                    pnlMovie.Width = pnlObjectEditor.Width;
                    pnlMovie.Top = hScrollEditor.Bounds.Bottom;
                    pnlMovie.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Bottom;
                    //移動バーを先頭画像に設定。
                    trackFrame.Minimum = 0;
                    // The track bar indexes frame files from 0 to the last file. The selection
                    // marks the capture's stored start and end frames.
                    trackFrame.Maximum = mMovieFiles.Length - 1;
                    trackFrame.Value = 0;
                    trackFrame.SelStart = captureItem.FrameStart;
                    trackFrame.SelEnd = captureItem.FrameEnd;
                    double totalSec = 0;
                    // With no frame files the total time stays 0. Otherwise the last frame's time
                    // value is divided by 1000 to show seconds.
                    if (mMovieFiles.Length != 0)
                    {
                        totalSec = CaptureItem.GetTimeFromFrameFile(mMovieFiles[mMovieFiles.Length - 1]) / 1000.0;
                    }
                    bool hasSound = File.Exists(captureItem.AudioFilename);
                    labelMovieInfo.Text = string.Format("動画サイズ{0}×{1}、撮影時間：{2:#.##}秒、録音：{3}"
                        , captureItem.Image.Width
                        , captureItem.Image.Height
                        , totalSec
                        , hasSound ? "あり" : "なし");
                    // When the audio file exists it is loaded into the player; otherwise the
                    // player is closed so no audio from the previous capture remains.
                    if (hasSound)
                    {
                        axWindowsMediaPlayer1.URL = captureItem.AudioFilename;
                    }
                    else
                    {
                        axWindowsMediaPlayer1.close();
                    }
                    pnlMovie.Visible = true;
                }
                else
                {
                    // Still images use the full height: each control goes back to Panel2's height
                    // minus its stored offset, and the movie panel is hidden.
                    pnlObjectEditor.Height = splitContainer1.Panel2.Height
                        - (int)pnlObjectEditor.Tag;
                    vScrollEditor.Height = splitContainer1.Panel2.Height - (int)vScrollEditor.Tag;
                    hScrollEditor.Top = splitContainer1.Panel2.Height - (int)hScrollEditor.Tag;
                    pnlMovie.Visible = false;
                }

                // Captures whose shapes element has no inner XML start with an empty object array.
                // Otherwise the objects are parsed and their images loaded before being handed to
                // the editor.
                DrawObject[] objects = new DrawObject[0];
                string objString = captureItem.Shapes.InnerXml;
                if (Common.IsEmptyString(objString) == false)
                {
                    //キャプチャ項目からオブジェクトを復元する。
                    objects = DrawObjectUtils.LoadObjectsFromString(objString);
                    captureItem.LoadAllObjectImage(objects);
                }
                SetDrawObjects(objects);
                mUndoList.Clear();
                mRedoList.Clear();
            }
        }
        /// <summary>
        /// 図形作成ボタンのグループを準備する。選択時用の画像を作成する。
        /// </summary>
        /// <param name="inButtons">グループにするボタン。</param>
        protected void PrepareDrawToolGroup(ToolStripItem[] inButtons)
        {
            // Records each button's normal image and builds a selected image of the same size. The
            // selected image is a Highlight-coloured fill with the button image drawn over it, so
            // transparent parts of the icon show the highlight.
            ToolButtonItem buttonItem = new ToolButtonItem();
            foreach (ToolStripItem button in inButtons)
            {
                buttonItem.mToolItem = button;
                buttonItem.mNormalImage = button.Image;
                int width = button.Image.Width;
                int height = button.Image.Height;
                buttonItem.mSelectedImage = new Bitmap(width, height);
                using (Graphics g = Graphics.FromImage(buttonItem.mSelectedImage))
                {
                    Rectangle rect = new Rectangle(0, 0, width, height);
                    g.FillRectangle(SystemBrushes.Highlight, rect);
                    g.DrawImage(button.Image, rect);
                }
                mDrawToolGroup.Add(buttonItem);
            }
        }
        /// <summary>
        /// 指定したボタンを押された状態の表示にし、現在の図形作成モードにする。
        /// </summary>
        /// <param name="inDownButton">押されたボタン。</param>
        private void DownToolButtonGroup(ToolStripItem inDownButton)
        {
            // Shows the selected image on the given button and the normal image on every other
            // button in the group. It also records the button as the current drawing mode, which
            // other code such as StartTextInput reads.
            foreach (ToolButtonItem buttonItem in mDrawToolGroup)
            {
                if (buttonItem.mToolItem != inDownButton)
                {
                    buttonItem.mToolItem.Image = buttonItem.mNormalImage;
                }
                else
                {
                    buttonItem.mToolItem.Image = buttonItem.mSelectedImage;
                }
            }
            mDownDrawButton = inDownButton;
        }
        /// <summary>
        /// Initialises the form while mLoading is true, which is cleared after the body returns. It
        /// restores window placement, default styles, list columns, zoom and toolbar layout from
        /// settings, and wires the slider and wheel handlers.
        /// </summary>
        private void frmMain_Load(object sender, EventArgs e)
        {
            mLoading = true;

            Common.IgnoreError(() =>
            {
                Common.GAAppStart(Common.ScreenName.Main);
                Common.GAScreen(this, Common.ScreenName.Main);

                axWindowsMediaPlayer1.settings.autoStart = false;
                //設定用データタグを作る。
                pnlObjectEditor.Tag = splitContainer1.Panel2.Height - pnlObjectEditor.Height;
                vScrollEditor.Tag = splitContainer1.Panel2.Height - vScrollEditor.Height;
                hScrollEditor.Tag = splitContainer1.Panel2.Height - hScrollEditor.Top;

                this.Activated += this.frmMain_Activated;

                // The zoom track works in percent, so 25 to 800 gives 0.25 to 8. This matches the
                // clamp used by the mouse wheel.
                sliderBackAlpha.TrackBar.Maximum = 255;
                sliderBackAlpha.TrackBar.TickStyle = TickStyle.None;
                sliderBackAlpha.TrackBar.ValueChanged += sliderBackAlphaChanged;
                trackZoom.TrackBar.Maximum = 800;
                trackZoom.TrackBar.Minimum = 25;
                trackZoom.TrackBar.TickStyle = TickStyle.None;
                trackZoom.TrackBar.ValueChanged += trackZoom_ValueChanged;
                // With objects selected, a new shadow distance is pushed to undo and applied to
                // all of them. With nothing selected, it becomes the default for new objects.
                menuShadowDistance.TrackBar.ValueChanged += (S, E) =>
                {
                    if (IsControlUpdating(S)) return;
                    TrackBar trackBar = S as TrackBar;
                    if (trackBar != null)
                    {
                        int distance = trackBar.Value;
                        if (mSelected.Count > 0)
                        {
                            PushToUndoListAndClearRedoList();
                            mSelected.ForEach((DrawObject obj) => obj.ShadowDistance = distance);
                            pnlObjectEditor.Invalidate();
                        }
                        else
                        {
                            mDefaultShadowDistance = distance;
                        }
                    }
                };

                // Same pattern for outline width: it applies to the selection with an undo step,
                // or else sets the default.
                menuOutlineWidth.TrackBar.ValueChanged += (S, E) =>
                {
                    if (IsControlUpdating(S))
                        return;

                    TrackBar trackBar;
                    if ((trackBar = S as TrackBar) != null)
                    {
                        int width = trackBar.Value;

                        if (mSelected.Count > 0)
                        {
                            PushToUndoListAndClearRedoList();
                            mSelected.ForEach((DrawObject obj) => obj.OutlineWidth = width);
                            pnlObjectEditor.Invalidate();
                        }
                        else
                        {
                            mDefaultOutlineWidth = width;
                        }
                    }
                };

                toolStripContainer1.TopToolStripPanelVisible = true;

                workerListupDeletableTempFiles.RunWorkerAsync();

                this.Icon = Resources.App;

                StartAgent();

                if (Settings.Default.Saved)
                {
                    this.Location = Settings.Default.MainLocation;
                }
                else
                {
                    // On first run the form is recentred around the default client size before
                    // that size is applied.
                    Size defSize = Settings.Default.MainClientSize; //default size
                    this.Left += (this.Width - defSize.Width) / 2;
                    this.Top += (this.Height - defSize.Height) / 2;
                }
                this.ClientSize = Settings.Default.MainClientSize;
                // If the window does not overlap the screen's working area shrunk by 32 pixels on
                // every side, it is moved and resized to fill that inner rectangle.
                if (Rectangle.Inflate(Screen.FromControl(this).WorkingArea, -32, -32).IntersectsWith(this.Bounds) == false)
                {
                    this.Bounds = Rectangle.Inflate(Screen.FromControl(this).WorkingArea, -32, -32);
                }

                if (Settings.Default.LastFont != null)
                {
                    mDefaultFont = Settings.Default.LastFont;
                }

                mDefaultShadow = Settings.Default.LastShadow;
                mDefaultShadowColor = Settings.Default.LastShadowColor;
                mDefaultShadowDistance = Settings.Default.LastShadowDistance;
                mDefaultShadowAngle = Settings.Default.LastShadowAngle;
                mDefaultOutline = Settings.Default.LastOutline;
                mDefaultOutlineColor = Settings.Default.LastOutlineColor;
                mDefaultOutlineWidth = Settings.Default.LastOutlineWidth;
                mDefaultForeStyle = Settings.Default.LastForeStyle;
                mDefaultForeColor = Settings.Default.LastColor;
                mDefaultBackColor = Settings.Default.LastBackColor;

                mDefaultLineWidth = Settings.Default.LastLineWidth;

                Settings.Default.Saved = true;

                UpdateTitle();
                ReplaceMenuItemString(menuExit);
                ReplaceMenuItemString(menuVersion);

                SetupFontMenu();
                listCaptures.BackColor = ClientColor1;

                Application.Idle += new EventHandler(Application_Idle);

                mCaptures.Ascending = Settings.Default.ListSortAscending;
                mCaptures.SortKey = Settings.Default.ListSortKey;
                mCaptures.RootFolder = Product.Default.SaveFolder;
                string saveFolder = mCaptures.RootFolder;
                PrepareSaveFolder(saveFolder);
                ViewIconSize = Settings.Default.ViewIconSize;



                clmTitle.DisplayIndex = Settings.Default.ListTitleIndex;
                clmTitle.Width = Settings.Default.ListTitleWidth;
                clmAppName.DisplayIndex = Settings.Default.ListAppIndex;
                clmAppName.Width = Settings.Default.ListAppWidth;
                clmMemo.DisplayIndex = Settings.Default.ListMemoIndex;
                clmMemo.Width = Settings.Default.ListMemoWidth;
                clmDate.DisplayIndex = Settings.Default.ListDateIndex;
                clmDate.Width = Settings.Default.ListDateWidth;
                clmImageWidth.DisplayIndex = Settings.Default.ListWidthIndex;
                clmImageWidth.Width = Settings.Default.ListWidthSize;
                clmImageHeight.DisplayIndex = Settings.Default.ListHeightIndex;
                clmImageHeight.Width = Settings.Default.ListHeightSize;
                clmTextCapture.DisplayIndex = Settings.Default.ListTextCaptureIndex;
                clmTextCapture.Width = Settings.Default.ListTextCaptureSize;
                clmURL.DisplayIndex = Settings.Default.ListURLIndex;
                clmURL.Width = Settings.Default.ListURLSize;
                clmModified.DisplayIndex = Settings.Default.ListModifiedIndex;
                clmModified.Width = Settings.Default.ListModifiedSize;

                Zoom = Settings.Default.ZoomRatio;
                AutoZoom = Settings.Default.AutoZoom;

                this.Controls.Find("toolStripContainer1.RightToolStripPanel", true);

                LoadToolStripSettings(toolStripContainer1, new ToolStrip[] {
                    toolMenu,
                    toolCapture,
                    toolSendToApp, toolOutput, toolShape, toolStyle, toolSearch});
                // ViewIconSize is applied a second time after the toolbar settings are loaded.
                ViewIconSize = Settings.Default.ViewIconSize;
                pnlObjectEditor.MouseWheel += this.pnlObjectEditor_MouseWheel;

                DefaultPropertiesToToolbar();
                UpdateOutputOptionMenu();

                // An optional ToolBarBack.png beside the executable is shared as the background
                // image of all seven tool strips.
                string toolBarBackPath = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "ToolBarBack.png");
                if (File.Exists(toolBarBackPath))
                {
                    Image backImage = Image.FromFile(toolBarBackPath);
                    toolMenu.BackgroundImage = backImage;
                    toolOutput.BackgroundImage = backImage;
                    toolShape.BackgroundImage = backImage;
                    toolStyle.BackgroundImage = backImage;
                    toolCapture.BackgroundImage = backImage;
                    toolSendToApp.BackgroundImage = backImage;
                    toolSearch.BackgroundImage = backImage;
                }
                // Only the values "Active" and "Select" are recognised; any other stored mode
                // falls back to the desktop capture option.
                string lastMode = Settings.Default.LastCaptureMode;
                if (lastMode == "Active")
                {
                    pdmDesktop.Checked = false;
                    pdmSelect.Checked = false;
                    pdmActive.Checked = true;
                }
                else if (lastMode == "Select")
                {
                    pdmActive.Checked = false;
                    pdmDesktop.Checked = false;
                    pdmSelect.Checked = true;
                }
                else
                {
                    pdmActive.Checked = false;
                    pdmSelect.Checked = false;
                    pdmDesktop.Checked = true;
                }

                // Search history is kept in settings as one newline-separated string.
                string[] searchHistory = Settings.Default.SearchHistory.Split(new char[] { '\n' });
                textSearch.Items.AddRange(searchHistory);

                // The group must exist before DownToolButtonGroup marks the select tool as
                // pressed. PrepareMarkButton then builds the mark drop-down.
                PrepareDrawToolGroup(new ToolStripItem[] { btnSelect, btnDragScroll, btnTrimming, btnText, btnArrow, btnShape, btnMark, btnLine, btnMask });

                DownToolButtonGroup(btnSelect);
                PrepareMarkButton();

                ManagerController.RegisterController("jp.co.bravonix.SatsuMemo", typeof(Controller));

                UpdateSendToAppIcon();

                menuShowHiddenObjects.Checked = Settings.Default.ShowHidden;

                // pnlRange is shown only when the OS major version is below 6.
                pnlRange.Visible = Environment.OSVersion.Version.Major < 6;
            });

            mLoading = false;
        }
        /// <summary>
        /// On activation, at most one of three checks runs: the license dialog, the weekly update
        /// check, or the trial alert. Each check clears mFirstActivated only when it runs. If none
        /// applies, the flag stays set and the checks repeat on later activations.
        /// </summary>
        private void frmMain_Activated(object sender, EventArgs e)
        {
            if (mFirstActivated && ProductLicense.IsAvailable() == false)
            {
                mFirstActivated = false;
                using (dlgExpired dlg = new dlgExpired())
                {
                    dlg.RegisterAction = (object owner) =>
                    {
                        return RegisterLicense();
                    };

                    // Closing the license dialog with anything but OK ends the application.
                    if (dlg.ShowDialog(this) != DialogResult.OK)
                    {
                        this.Terminate();
                        return;
                    }
                }
            }
            else if (mFirstActivated && Settings.Default.LastUpdateCheck.AddDays(7) < DateTime.Now)
            {
                mFirstActivated = false;
                UpdateCheck();
            }
            else if (Common.IsPRMode() && mFirstActivated)
            {
                mFirstActivated = false;
                // The trial alert repeats only while the user picks Retry and license registration
                // fails. OK opens the buy menu, and any other result ends the loop.
                while (true)
                {
                    using (dlgTrialAlert dlg = new dlgTrialAlert())
                    {
                        DialogResult dr = dlg.ShowDialog(this);
                        if (dr == DialogResult.OK)
                        {
                            menuBuy.PerformClick();
                            break;
                        }
                        else if (dr != DialogResult.Retry || RegisterLicense() == true)
                        {
                            break;
                        }
                    }
                }
            }
        }
        private void Terminate()
        {
            // mForceExit is set before Application.Exit is requested.
            mForceExit = true;
            Application.Exit();
        }
        #region Internal Changing
        /// <summary>
        /// プログラムによって内容が代入されているときは処理をしない。
        /// </summary>
        /// <param name="inAction"></param>
        public void DoInternalChange(Common.Action inAction)
        {
            // The previous flag value is restored in finally, so nested calls keep the outer flag
            // raised and an exception cannot leave it stuck on.
            bool oldValue = mInternalChanging;
            mInternalChanging = true;
            try
            {
                inAction();
            }
            finally
            {
                mInternalChanging = oldValue;
            }
        }
        #endregion Internal Changing
        private void trackZoom_ValueChanged(object sender, EventArgs e)
        {
            // Ignored during internal changes, so code that sets the track does not feed back into
            // Zoom. A user move turns AutoZoom off and converts percent to ratio, for example 150
            // to 1.5.
            if (mInternalChanging == false)
            {
                this.AutoZoom = false;
                this.Zoom = (float)trackZoom.TrackBar.Value / 100;
            }
        }
        private void PrepareMarkButton()
        {
            // Builds one drop-down item for each of the 20 mark characters. Each item's Tag holds
            // its index, and the first item starts checked.
            for (int n = 0; n < 20; n++)
            {
                ToolStripMenuItem item = new ToolStripMenuItem(new string((char)(0x2460 + n), 1));
                item.Click += new EventHandler(btnMark_PullDownClick);
                item.Tag = n;
                btnMark.DropDownItems.Add(item);
            }
            CheckMarkPullDown((ToolStripMenuItem)btnMark.DropDownItems[0]);
        }
        private void btnMark_PullDownClick(object sender, EventArgs e)
        {
            ToolStripMenuItem item = (ToolStripMenuItem)sender;
            // Choosing an item makes its index the next mark number, checks it alone, and
            // activates the mark tool as if the button were clicked.
            mMarkCount = (int)item.Tag;
            CheckMarkPullDown(item);
            btnMark.PerformButtonClick();
        }
        private void CheckMarkPullDown(ToolStripMenuItem item)
        {
            foreach (ToolStripMenuItem pullItem in btnMark.DropDownItems)
            {
                pullItem.Checked = (pullItem == item);
            }
        }
        /// <summary>
        /// フォルダが無かったら作る。
        /// フォルダ変更通知用コンポーネントを更新する。
        /// </summary>
        /// <param name="baseFolder">ルートフォルダパス。</param>
        private void PrepareSaveFolder(string baseFolder)
        {
            // Creates the root folder when it is missing. The watcher is pointed at the folder
            // only if it exists afterwards, since creation may fail.
            if (Directory.Exists(baseFolder) == false)
            {
                Common.IgnoreError(() =>
                {
                    Directory.CreateDirectory(baseFolder);
                });
            }
            if (Directory.Exists(baseFolder) == true)
            {
                saveFolderWatcher.Path = baseFolder;
            }
        }
        private void pnlObjectEditor_MouseWheel(object sender, MouseEventArgs e)
        {
            if (e.Delta != 0)
            {
                if (Control.ModifierKeys == Keys.Control)
                {
                    // Delta is divided by 60 in integer arithmetic before scaling, so a standard
                    // 120 notch adds 0.2 to the zoom and deltas under 60 add nothing. The result
                    // is clamped to 0.25 to 8.
                    float zoomValue = this.Zoom + e.Delta / 60 * 0.1f;
                    this.AutoZoom = false;
                    this.Zoom = Math.Min(8, Math.Max(0.25f, zoomValue));
                }
                else
                {
                    // Without Ctrl, the wheel scrolls vertically, or horizontally with Shift. A
                    // 120 notch moves two units, and rolling forward lowers the value. The value
                    // is clamped to the bar's Minimum and Maximum.
                    ScrollBar scrollBar = vScrollEditor;
                    if (Control.ModifierKeys == Keys.Shift)
                    {
                        scrollBar = hScrollEditor;
                    }
                    int value = scrollBar.Value - e.Delta / 60;
                    value = Math.Min(scrollBar.Maximum, value);
                    value = Math.Max(scrollBar.Minimum, value);

                    scrollBar.Value = value;
                }
            }
        }
        private void Application_Idle(object sender, EventArgs e)
        {
            // Idle work runs through ProcessIdle wrapped in Common.IgnoreError.
            Common.IgnoreError(ProcessIdle);
        }
        /// <summary>
        /// 所定の時間ごと、ビューのサムネイル表示を更新する。
        /// </summary>
        /// <param name="inCaptureID"></param>
        private void AutoUpdateThumbnail(string inCaptureID)
        {
            // Runs at most once a second, and the next time is advanced only when the capture is
            // found. It drops the large and small list images keyed by the image file name without
            // extension, then repaints the list.
            if (DateTime.Now > mNextUpdateThumbnail)
            {
                int index = IndexOfItemIdFromAll(inCaptureID);
                CaptureItem captureItem = GetCaptureFromAll(index);
                if (captureItem != null)
                {
                    Image thumb = captureItem.Thumbnail;
                    mNextUpdateThumbnail = DateTime.Now.AddSeconds(1.0);
                    string key = System.IO.Path.GetFileNameWithoutExtension(captureItem.ImageFileName);
                    imageListLarge.Images.RemoveByKey(key);
                    imageListSmall.Images.RemoveByKey(key);
                    listCaptures.Invalidate();
                }
            }
        }
        /// <summary>
        /// 追加、変更された図形オブジェクトを即座に保存してよいタイミングで、保存する。
        /// </summary>
        /// <param name="inCaptureId">キャプチャ項目ID。</param>
        /// <returns>保存した場合、真。実行しなかった場合、偽。</returns>
        private bool AutoSaveObjects(string inCaptureId)
        {
            // Saves at most once every two seconds. The next allowed time is pushed forward
            // whether or not SaveShapeObjects actually wrote anything.
            bool result = false;
            if (DateTime.Now > mNextAutoSaveObjects)
            {
                result = SaveShapeObjects(inCaptureId);
                mNextAutoSaveObjects = DateTime.Now.AddSeconds(2.0);
            }
            return result;
        }
    }
}
