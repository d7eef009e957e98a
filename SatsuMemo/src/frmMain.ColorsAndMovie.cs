/*
 * Handles the main form's color choices, edit and list context menus, movie frame preview and
 * trimming, and sending captures to outside apps and services. A picked background color goes to
 * the selected text objects, after one undo snapshot, or becomes the default for new objects when
 * nothing is selected. Each pick is then moved to the front of a list of at most ten recent
 * colors, which is kept in application settings as a comma-separated string of HTML color codes.
 * Movie preview is driven by timerPlay and the trackFrame slider: PlayPreview records a start time
 * and offset, each tick turns elapsed time into a frame index using the timestamps in the frame
 * file names, and StopPreview halts both the timer and the audio player. The slider's selection
 * start and end serve as the trim range, which is copied to the current capture item and saved,
 * while export handlers save shape objects first and then build one temporary output image per
 * selected item.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Linq;
using SatsuMemoLib;
using AxWMPLib;

namespace SatsuMemo
{
    public partial class frmMain : SatsuMemoLib.frmBase
    {
        #region UI Events

        /// <summary>
        /// Only DOText objects in the selection change, and each keeps its own alpha while taking
        /// the picked RGB. With no selection the pick becomes the default for new objects, with
        /// alpha taken from the back-alpha slider. In both cases the button's ForeColor shows the
        /// pick and the color is added to the saved back-color list.
        /// </summary>
        void ChangeObjectBackColor(Color inColor)
        {
            btnBackColor.ForeColor = inColor;
            if (mSelected.Count > 0)
            {
                // The undo snapshot is pushed once, before any object changes, so a single undo
                // restores every selected object together.
                PushToUndoListAndClearRedoList();
                mSelected.ForEach((obj) =>
                {
                    if (obj is DOText)
                    {
                        DOText textObj = (DOText)obj;
                        // FromArgb(alpha, baseColor) keeps the object's alpha and takes RGB from
                        // the pick, e.g. existing alpha 128 with picked pure red gives (128, 255,
                        // 0, 0).
                        textObj.BackColor = Color.FromArgb(textObj.BackColor.A, inColor);
                    }
                });
                pnlObjectEditor.Invalidate();
            }
            else
            {
                mDefaultBackColor = Color.FromArgb(sliderBackAlpha.TrackBar.Value, inColor);
            }

            var newColorLRU = AddColorToLRU(SatsuMemo.Properties.Settings.Default.BackColorLRU, inColor);
            // Settings are written only when the string actually changed, e.g. picking the color
            // already at the front produces the same string and skips the save.
            if (SatsuMemo.Properties.Settings.Default.BackColorLRU != newColorLRU)
            {
                SatsuMemo.Properties.Settings.Default.BackColorLRU = newColorLRU;
                SatsuMemo.Properties.Settings.Default.Save();
            }
        }

        /// <summary>
        /// Uses the same list update as the back color but stores into ShadowColorLRU, and changes
        /// no object.
        /// </summary>
        void UpdateShadowColorLRU(Color inColor)
        {
            var newColorLRU = AddColorToLRU(SatsuMemo.Properties.Settings.Default.ShadowColorLRU, inColor);
            if (SatsuMemo.Properties.Settings.Default.ShadowColorLRU != newColorLRU)
            {
                SatsuMemo.Properties.Settings.Default.ShadowColorLRU = newColorLRU;
                SatsuMemo.Properties.Settings.Default.Save();
            }
        }

        /// <summary>
        /// Same as UpdateShadowColorLRU but for the OutlineColorLRU setting.
        /// </summary>
        void UpdateOutlineColorLRU(Color inColor)
        {
            var newColorLRU = AddColorToLRU(SatsuMemo.Properties.Settings.Default.OutlineColorLRU, inColor);
            if (SatsuMemo.Properties.Settings.Default.OutlineColorLRU != newColorLRU)
            {
                SatsuMemo.Properties.Settings.Default.OutlineColorLRU = newColorLRU;
                SatsuMemo.Properties.Settings.Default.Save();
            }
        }

        /// <summary>
        /// Removes any earlier copy of inColor, puts it at the front and cuts the list to ten, so a
        /// color appears once and the oldest drops off. Example: [Blue, Red] with Red picked
        /// becomes [Red, Blue]; a full list of ten plus a new color briefly holds eleven, and
        /// RemoveAt(10) drops the last.
        /// </summary>
        private static string AddColorToLRU(string colorListStr, Color inColor)
        {
            var colorLRU = StringToColorList(colorListStr);
            colorLRU.Remove(inColor);
            colorLRU.Insert(0, inColor);
            while (colorLRU.Count > 10)
            {
                colorLRU.RemoveAt(10);
            }
            return ColorListToString(colorLRU);
        }

        /// <summary>
        /// Works like AddColorToLRU, but an entry is a color with a style number and only an entry
        /// matching both is replaced, so one color with two different styles keeps two entries.
        /// </summary>
        private static string AddColorStyleToLRU(string colorListStr, Color inColor, int inStyle)
        {
            var colorStyleLRU = StringToColorStyleList(colorListStr);
            colorStyleLRU.RemoveAll(c => c.color == inColor && c.style == inStyle);
            colorStyleLRU.Insert(0, new ColorStyle() { color = inColor, style = inStyle });
            while (colorStyleLRU.Count > 10)
            {
                colorStyleLRU.RemoveAt(10);
            }

            return ColorStyleListToString(colorStyleLRU);
        }

        private void sliderBackAlphaChanged(object sender, EventArgs e)
        {
            // When IsControlUpdating reports the sender, the handler returns before touching
            // objects, so no undo step is pushed and no color changes.
            if (IsControlUpdating(sender))
            {
                return;
            }
            if (mSelected.Count > 0)
            {
                PushToUndoListAndClearRedoList();
                mSelected.ForEach(obj =>
                {
                    if (obj is DOText)
                    {
                        var objText = (DOText)obj;
                        // This is the reverse of ChangeObjectBackColor: each object keeps its RGB
                        // and only its alpha takes the slider value.
                        objText.BackColor = Color.FromArgb(this.sliderBackAlpha.TrackBar.Value, objText.BackColor);
                    }
                });
                pnlObjectEditor.Invalidate();
            }
            else
            {
                // With nothing selected, the default back color keeps its RGB and takes the new
                // alpha.
                mDefaultBackColor = Color.FromArgb(this.sliderBackAlpha.TrackBar.Value, mDefaultBackColor);
            }
            // The color button is repainted in both branches so its swatch matches the new alpha.
            btnBackColor.Invalidate();
        }

        #endregion

        #region ContextMenu Events

        private void contextMenuForEdit_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The rectangle and ellipse items and their separator are shown only when at least one
            // selected object is a DOFigure.
            var haveShapeObject = mSelected.Exists(V => V is DOFigure);
            sepItemShape.Visible = haveShapeObject;
            cmRectangle.Visible = haveShapeObject;
            cmEllipse.Visible = haveShapeObject;

            // While the inline text editor is visible, only text on the clipboard enables paste;
            // otherwise program objects or image data do.
            cmPasteObject.Enabled = textEditor.Visible ? canPasteToTextEditor() : HasSatsumemoObjects() || HasImageDataOnClipboard();

            var item = GetCurrentCaptureItem();
            // The monochrome item is checked only for a current capture item whose Monochrome is
            // true, and disabled when there is no current item.
            cmMonochrome.Checked = item != null && item.Monochrome == true;
            cmMonochrome.Enabled = item != null;
        }

        private bool HasImageDataOnClipboard()
        {
            // Either bitmap data held directly on the clipboard or an image file reported by
            // ClipboardHasImageObjectFile counts as pasteable image data.
            return Clipboard.ContainsImage() || ClipboardHasImageObjectFile();
        }

        private void cmRectangle_Click(object sender, EventArgs e)
        {
            Common.GAUserAction(Common.ScreenName.ScreenCapture_Main, Common.FunctionName.ImageChange_ShapeRect, Common.UIName.ContextMenu);
            // Only DOFigure objects take the new shape; other selected objects are skipped, and
            // ObjSelectionChanged afterwards refreshes the selection state.
            mSelected.ForEach(V =>
            {
                if (V is DOFigure)
                {
                    (V as DOFigure).Shape = DOFigure.FigureShape.Rectangle;
                }
            });
            ObjSelectionChanged();
        }

        private void cmEllipse_Click(object sender, EventArgs e)
        {
            Common.GAUserAction(Common.ScreenName.ScreenCapture_Main, Common.FunctionName.ImageChange_ShapeEllipse, Common.UIName.ContextMenu);
            // Same as the rectangle handler but sets the ellipse shape.
            mSelected.ForEach(V =>
            {
                if (V is DOFigure)
                {
                    (V as DOFigure).Shape = DOFigure.FigureShape.Ellipse;
                }
            });
            ObjSelectionChanged();
        }

        private void menuSelectAll_Click(object sender, EventArgs e)
        {
            Common.GAUserAction(sender, Common.ScreenName.ScreenCapture_Main, Common.FunctionName.Menu_SelectAll);
            // The checks run in order: the visible text editor wins, then edit mode selects every
            // drawing object, then list mode selects every capture.
            if (textEditor.Visible)
            {
                textEditor.SelectAll();
            }
            else if (IsEditMode)
            {
                // Clearing before AddRange makes the selection hold each object exactly once.
                mSelected.Clear();
                mSelected.AddRange(mObjects);
                ObjSelectionChanged();
            }
            else if (IsListMode)
            {
                listCaptures.SelectedIndices.Clear();
                // The list is virtual, so every index from 0 to VirtualListSize - 1 is added one
                // by one.
                for (var i = 0; i < listCaptures.VirtualListSize; ++i)
                {
                    listCaptures.SelectedIndices.Add(i);
                }
            }
        }

        private void menuPaste_Click(object sender, EventArgs e)
        {
            Common.GAUserAction(sender, Common.ScreenName.ScreenCapture_Main, Common.FunctionName.Menu_Paste);
            PasteObjects();
        }

        private void cmCutObject_Click(object sender, EventArgs e)
        {
            Common.GAUserAction(Common.ScreenName.ScreenCapture_Main, Common.FunctionName.Menu_Cut, Common.UIName.ContextMenu);
            // The context-menu and menu-bar cut handlers both call CutObjects; only the UI source
            // passed to the action log differs.
            CutObjects();
        }

        private void menuCut_Click(object sender, EventArgs e)
        {
            Common.GAUserAction(sender, Common.ScreenName.ScreenCapture_Main, Common.FunctionName.Menu_Cut);
            CutObjects();
        }

        private void menuIndex_Click(object sender, EventArgs e)
        {
            Common.GAUserAction(sender, Common.ScreenName.ScreenCapture_Main, Common.FunctionName.Menu_Help_Index);
            // The help file sits next to the executable with the extension changed, e.g.
            // SatsuMemo.exe becomes SatsuMemo.chm in the same folder.
            string chmPath = Path.ChangeExtension(Application.ExecutablePath, "chm");
            Help.ShowHelpIndex(this, chmPath); 
        }

        private void menuSearch_Click(object sender, EventArgs e)
        {
            Common.GAUserAction(sender, Common.ScreenName.ScreenCapture_Main, Common.FunctionName.Menu_Help_Search);
            string chmPath = Path.ChangeExtension(Application.ExecutablePath, "chm");
            // HelpNavigator.Find opens the help file's search page; the empty string is passed as
            // the navigator parameter.
            Help.ShowHelp(this, chmPath, HelpNavigator.Find, "");
        }

        private void btnDragScroll_Click(object sender, EventArgs e)
        {
            Common.GAUserAction(sender, Common.ScreenName.ScreenCapture_Main, Common.FunctionName.Btn_DragMove);
            // Presses btnDragScroll within its tool button group through DownToolButtonGroup.
            DownToolButtonGroup(btnDragScroll);
        }

        private void btnTrimming_Click(object sender, EventArgs e)
        {
            Common.GAUserAction(sender, Common.ScreenName.ScreenCapture_Main, Common.FunctionName.Btn_Trimming);
            // Presses btnTrimming within the same tool button group.
            DownToolButtonGroup(btnTrimming);
        }

        #endregion

        private void frmMain_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // HelpRequested fires on F1 and opens the same chm file at its default page.
            string chmPath = Path.ChangeExtension(Application.ExecutablePath, "chm");
            Help.ShowHelp(this, chmPath);
        }

        private void menuEdit_DropDownOpening(object sender, EventArgs e)
        {
            // Uses the same paste and monochrome rules as contextMenuForEdit_Opening, so the menu
            // bar and the context menu agree.
            menuPaste.Enabled = textEditor.Visible ? canPasteToTextEditor() : HasSatsumemoObjects() || HasImageDataOnClipboard();

            var item = GetCurrentCaptureItem();
            menuMonochrome.Checked = item != null && item.Monochrome == true;
            menuMonochrome.Enabled = item != null;
        }


        #region sub routines

        /// <summary>
        /// True only when the text editor is visible and the clipboard holds text.
        /// </summary>
        private bool canPasteToTextEditor()
        {
            bool canPaste = false;
            if (textEditor.Visible)
            {
                canPaste = Clipboard.ContainsText();
            }
            return canPaste;
        }
        /// <summary>
        /// Copy, cut and clear are allowed whenever the text editor is visible, whether or not any
        /// text is selected.
        /// </summary>
        private bool canCopyFromTextEditor()
        {
            bool canCopy = false;
            if (textEditor.Visible)
            {
                canCopy = true;
            }
            return canCopy;
        }

        private bool canCutFromTextEditor()
        {
            bool canCopy = false;
            if (textEditor.Visible)
            {
                canCopy = true;
            }
            return canCopy;
        }

        private bool canClearTextEditor()
        {
            bool canCopy = false;
            if (textEditor.Visible)
            {
                canCopy = true;
            }
            return canCopy;
        }
        #endregion

        private void pnlObjectEditor_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Masking with KeyCode strips the modifier bits, so Shift+Up still matches Keys.Up.
            Keys key = e.KeyData & Keys.KeyCode;
            switch (key)
            {
                case Keys.Left:
                case Keys.Right:
                    // Only the exact Control modifier leaves Left and Right as focus keys;
                    // Ctrl+Shift+Left has other modifiers and is still kept as an input key.
                    if (e.Modifiers != Keys.Control)
                    {
                        // ドキュメント内であっても左右にはキーフォーカスを移動しない
                        e.IsInputKey = true;
                    }
                    break;
                case Keys.Up:
                case Keys.Down:
                    // ドキュメント内であっても上下にはキーフォーカスを移動しない
                    e.IsInputKey = true;
                    break;
            }
        }

        private void contextMenuForList_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The send-to items are rebuilt on every opening; with no current capture item the
            // menu is left as it is.
            var item = GetCurrentCaptureItem();
            if (item != null)
            {
                var url = Common.GetValueDef(item.Info, CaptureItem.InfoKey.URL, String.Empty);
                // Only the first line of the stored URL is used, trimmed, as the tooltip text.
                url = url.Split('\n')[0].Trim();

                foreach (var i in mAddedForAPIClients)
                {
                    // Items added on the last opening are tracked in mAddedForAPIClients and
                    // removed here, so they don't pile up across openings.
                    this.contextMenuForList.Items.Remove(i);
                    this.cmOpenSourceURL.ToolTipText = url;
                }
                // The tracking list is emptied so that it holds only the items added on this
                // opening.
                mAddedForAPIClients.Clear();

                var controller = AgentController.GetController("jp.co.bravonix.SatsuMemoAgent");
                // GetAPIClients returns an empty list when the agent call doesn't complete, so
                // Count decides whether any send-to items are built.
                var clients = GetAPIClients(controller);

                if (clients.Count > 0)
                {
                    // Clients are grouped by AppName so each application gets one top-level item.
                    Dictionary<string, List<SatsuMemoAPI.APIUserClient>> appClientsMap = new Dictionary<string, List<SatsuMemoAPI.APIUserClient>>();
                    foreach (var client in clients)
                    {
                        if (!appClientsMap.ContainsKey(client.AppName))
                        {
                            appClientsMap[client.AppName] = new List<SatsuMemoAPI.APIUserClient>();
                        }
                        appClientsMap[client.AppName].Add(client);
                    }
                    var separator = new ToolStripSeparator();
                    mAddedForAPIClients.Add(separator);
                    // The separator goes in at index 0 first; app items are then inserted at 0, 1,
                    // 2 and push it down. Example: two apps give [A, B, separator, fixed items].
                    this.contextMenuForList.Items.Insert(0, separator);
                    int i = 0;
                    foreach (var appkind in appClientsMap)
                    {
                        // The label is the application name followed by the Japanese for "send
                        // to".
                        var appMenu = new ToolStripMenuItem(String.Format("{0}に送る", appkind.Key));
                        if (appkind.Value.Count > 0)
                        {
                            // The icon comes from the window of the group's first client and is
                            // set only if one is found.
                            var icon = GetApplicationIconFromWindow(appkind.Value[0].WindowHandle);
                            if (icon != null)
                            {
                                appMenu.Image = icon.ToBitmap();
                            }
                        }
                        mAddedForAPIClients.Add(appMenu);
                        // Each item's Tag holds the target client, which sendToAppItem_Click reads
                        // back.
                        this.contextMenuForList.Items.Insert(i++, appMenu);

                        // A single client makes the top item send directly; several clients get
                        // one submenu item each, titled by GetClientTitle.
                        if (appkind.Value.Count == 1)
                        {
                            appMenu.Click += new EventHandler(sendToAppItem_Click);
                            appMenu.Tag = appkind.Value[0];
                        }
                        else
                        {
                            foreach (var client in appkind.Value)
                            {
                                var submenuitem = new ToolStripMenuItem(SatsuMemoAPI.GetClientTitle(client));
                                submenuitem.Click += new EventHandler(sendToAppItem_Click);
                                submenuitem.Tag = client;
                                appMenu.DropDownItems.Add(submenuitem);
                            }
                        }
                    }
                }
            }
        }

        static List<SatsuMemoAPI.APIUserClient> GetAPIClients(IAgentController controller)
        {
            // The list starts empty and is replaced only when controller.GetAPIClients completes
            // inside Common.IgnoreError.
            var clients = new List<SatsuMemoAPI.APIUserClient>();
            Common.IgnoreError(() =>
            {
                clients = controller.GetAPIClients();
            });
            return clients;
        }

        private void sendToAppItem_Click(object sender, EventArgs e)
        {
            Common.GAUserAction(Common.ScreenName.ScreenCapture_Main, Common.FunctionName.Menu_SendToApps, Common.UIName.ListView);

            var ctrl = sender as ToolStripItem;
            // The Tag was set to an APIUserClient when the menu was built, so the cast relies on
            // that.
            var client = (SatsuMemoAPI.APIUserClient)ctrl.Tag;
            SendImageToAPIClient(client);
        }

        private void SendImageToAPIClient(SatsuMemoAPI.APIUserClient client)
        {
            // Shape objects are saved first so the output images include the current capture's
            // edits.
            SaveShapeObjects(this.mCurrentCaptureID);
            List<string> filenames = new List<string>();
            // One output image file is made per selected capture item, and all of them are sent in
            // one call.
            ForeachSelectedCaptureItem(item =>
            {
                filenames.Add(item.CreateImageFileForOutput());
            });

            AgentController.GetController("jp.co.bravonix.SatsuMemoAgent").SendImageToAPIClient(client, filenames);
            // The target is remembered in _LastSelectedAPIClient before UpdateSendToAppIcon
            // refreshes the send-to button.
            _LastSelectedAPIClient = client;

            UpdateSendToAppIcon();
        }

        private void btnBackColor_DropDownOpening(object sender, EventArgs e)
        {
            // Any DOFigure in the selection disables the drop-down and shows a warning, because
            // rectangles and ellipses take no background color; the recent-color menu is rebuilt
            // in either case.
            if (mSelected.Exists((item) => item is DOFigure))
            {
                btnBackColor.DropDown.Enabled = false;
                ShowDOFigureBackColorWarning();
            }
            else
            {
                btnBackColor.DropDown.Enabled = true;
            }
            var backColorLRU = StringToColorList(SatsuMemo.Properties.Settings.Default.BackColorLRU);
            makeColorLRUMenu(btnBackColor, backColorLRU);
        }

        /// <summary>
        /// Parses a comma-separated list of HTML colors. Null or empty gives an empty list, and
        /// "#FF0000,Blue" gives two colors.
        /// </summary>
        private static List<Color> StringToColorList(string str)
        {
            var colorLRU = new List<Color>();
            if (!String.IsNullOrEmpty(str))
            {
                var colorStrs = str.Split(',');
                for (var i = 0; i < colorStrs.Length; ++i)
                {
                    var colorStr = colorStrs[i];
                    // Parse and Add share one IgnoreError call per entry, so an entry is added
                    // only when its own parse succeeds.
                    Common.IgnoreError(() =>
                    {
                        var color = System.Drawing.ColorTranslator.FromHtml(colorStr);
                        colorLRU.Add(color);
                    });
                }
            }
            return colorLRU;
        }

        /// <summary>
        /// Reverses StringToColorList. ToHtml writes named colors by name and other colors as
        /// #RRGGBB, so alpha is not stored.
        /// </summary>
        private static string ColorListToString(List<Color> colorLRU)
        {
            var list = new List<string>();
            foreach (var color in colorLRU)
            {
                var colorStr = System.Drawing.ColorTranslator.ToHtml(color);
                list.Add(colorStr);
            }
            return String.Join(",", list.ToArray());
        }

        /// <summary>
        /// One entry of a color-and-style list; it defaults to Color.Empty and
        /// DOText.StyleDropShadow.
        /// </summary>
        class ColorStyle
        {
            public Color color = default(Color);
            public int style = DOText.StyleDropShadow;
        }

        /// <summary>
        /// Each entry has the form "color-style". Example: "#00FF00-2" gives green with style 2,
        /// while "#00FF00" or "#00FF00-x" gives green with ForeStyle.NoStyle.
        /// </summary>
        private static List<ColorStyle> StringToColorStyleList(string str)
        {
            var colorLRU = new List<ColorStyle>();
            if (!String.IsNullOrEmpty(str))
            {
                var colorStrs = str.Split(',');
                for (var i = 0; i < colorStrs.Length; ++i)
                {
                    var colorStr = colorStrs[i];
                    Common.IgnoreError(() =>
                    {
                        var colorAndStyle = colorStr.Split('-');
                        if (colorAndStyle.Length >= 1)
                        {
                            var item = new ColorStyle();
                            item.color = System.Drawing.ColorTranslator.FromHtml(colorAndStyle[0]);
                            // TryParse writes 0 into item.style when it fails, so the assignment
                            // below is what sets NoStyle.
                            if (colorAndStyle.Length < 2 || !int.TryParse(colorAndStyle[1], out item.style))
                            {
                                item.style = ForeStyle.NoStyle;
                            }
                            colorLRU.Add(item);
                        }
                    });
                }
            }
            return colorLRU;
        }

        /// <summary>
        /// Writes each entry as "color-style" and joins them with commas, the form
        /// StringToColorStyleList reads back.
        /// </summary>
        private static string ColorStyleListToString(List<ColorStyle> colorLRU)
        {
            var list = new List<string>();
            foreach (var item in colorLRU)
            {
                var colorStyleStr = String.Format("{0}-{1}", System.Drawing.ColorTranslator.ToHtml(item.color), item.style);
                list.Add(colorStyleStr);
            }
            return String.Join(",", list.ToArray());
        }

        private void ShowDOFigureBackColorWarning()
        {
            // The message tells the user that rectangles and ellipses cannot have a background
            // color.
            MessageBox.Show(this, "四角・楕円には背景色をつけられません", this.ProductName);
        }

        #region

        //SatuMemo 3.0.0.0 対応：トリミング機能追加
        private void trackFrame_Scroll(object sender, EventArgs e)
        {
            // While preview runs on a movie whose audio file exists, moving the slider restarts
            // preview, so the audio jumps to the new frame's time and the play clock restarts from
            // it.
            var item = GetCurrentCaptureItem();
            // @designer#31814 audioがない場合は新規で動かすと落ちる
            if (item != null && item.IsMovie() && System.IO.File.Exists(item.AudioFilename) && timerPlay.Enabled == true)
            {
                StopPreview();
                PlayPreview();
            }
        }

        private void timerPlay_Tick(object sender, EventArgs e)
        {
            // Reaching trackFrame.Maximum ends preview before any time math.
            if (IsEndFrameOfPreview(trackFrame.Value))
            {
                StopPreview();
                return;
            }

            // Elapsed play time in milliseconds is the start offset plus the wall-clock time since
            // PlayPreview set mPlayStartTime.
            var time = (long)(mPlayStartOffset + (DateTime.Now - mPlayStartTime)).TotalMilliseconds;
            int i = trackFrame.Value;
            // Scans forward from the current frame for the last frame whose timestamp isn't after
            // the elapsed time. Example: frames at 0, 100 and 200 ms with time 150 stop at 200 and
            // step back to index 1. With no break, i ends at Maximum and the next tick stops
            // preview.
            for (; i < trackFrame.Maximum; i++)
            {
                var frameTime = CaptureItem.GetTimeFromFrameFile(mMovieFiles[i]);
                if (frameTime == time)
                {
                    break;
                }
                else if (frameTime > time)
                {
                    i--;
                    break;
                }
            }
            // The slider only moves forward, so a step back below the current frame (i - 1) never
            // moves it.
            if (i > trackFrame.Value)
            {
                trackFrame.Value = i;
            }
        }

        //SatuMemo 3.0.0.0 対応：トリミング機能追加
        private void btnPlayPreview_Click(object sender, EventArgs e)
        {
            Common.GAUserAction(sender, Common.ScreenName.ScreenCapture_Main, Common.FunctionName.Btn_Play);
            if (timerPlay.Enabled)
            {
                StopPreview();
            }
            else
            {
                PlayPreview();
            }
        }

        private void PlayPreview()
        {
            if (!timerPlay.Enabled)
            {
                // Preview starts only when it isn't already running and the current item has movie
                // files.
                var item = GetCurrentCaptureItem();
                // @designer#31814 audioがない場合Moiveはキャプチャ開始を見ますので、落ちちゃう
                if (item != null && HasMovieFiles(item))
                {
                    if (IsEndFrameOfPreview(trackFrame.Value))
                    {
                        // Starting from the last frame rewinds to frame 0 first.
                        trackFrame.Value = 0;
                    }
                    // Frame file timestamps are in milliseconds and are turned into seconds, e.g.
                    // 2500 becomes 2.5.
                    var temp = CaptureItem.GetTimeFromFrameFile(mMovieFiles[trackFrame.Value]) / 1000d;
                    // メモ取り開始前にmoviefileが出来、trackFrame.ValueがSatsuMemo.CaptureItem.GetTimeFromFrameFileで
                    // 返す以前の値と等しくなる場合があり、プレビュー再生開始から動画再生待機中に無限ループが発生する
                    if (temp < 0) temp = 0;
                    double startPosition = temp;

                    // mPlayStartTime and mPlayStartOffset are the pair timerPlay_Tick reads to
                    // compute elapsed play time.
                    mPlayStartTime = DateTime.Now;
                    mPlayStartOffset = TimeSpan.FromSeconds(startPosition);

                    timerPlay.Enabled = true;
                    // Audio is positioned and played only when the audio file exists; otherwise
                    // the timer alone moves the frames.
                    if (File.Exists(item.AudioFilename))
                    {
                        axWindowsMediaPlayer1.Ctlcontrols.currentPosition = startPosition;
                        axWindowsMediaPlayer1.Ctlcontrols.play();
                    }
                }
            }
            // The stop icon is set after the checks, even when no preview was started.
            btnPlayPreview.Image = SatsuMemo.Properties.Resources.StopHS;
        }

        //SatuMemo 3.0.0.0 対応：トリミング機能追加
        private bool IsEndFrameOfPreview(int inFrameNo)
        {
            // Any frame index at or beyond trackFrame.Maximum counts as the end.
            return inFrameNo >= trackFrame.Maximum;
        }

        //SatuMemo 3.0.0.0 対応：トリミング機能追加
        private void StopPreview()
        {
            // Called from the button, the scroll, tick and step handlers, so each of them stops
            // the audio, the timer and resets the button icon.
            axWindowsMediaPlayer1.Ctlcontrols.stop();
            timerPlay.Enabled = false;
            btnPlayPreview.Image = SatsuMemo.Properties.Resources.PlayHS;
        }

        private void trackFrame_ValueChanged(object sender, EventArgs e)
        {
            // The empty using block disposes the cached frame image; a null reference just skips
            // disposal.
            using (this.mCurrentFrameImage) { }
            this.mCurrentFrameImage = null;
            // Clearing the cache and flagging a mask reset makes the next panel paint load the
            // frame for the new slider value.
            this.mNeedResetMask = true;
            pnlObjectEditor.Invalidate();
        }

        private void menuSaveToYouTube_Click(object sender, EventArgs e)
        {
            Common.GAUserAction(sender, Common.ScreenName.ScreenCapture_Main, Common.FunctionName.Menu_SaveToYoutube);
            // Without a valid token the user is sent to the options dialog's YouTube tab, and
            // upload goes on only if that dialog returns OK and a token is now valid.
            if (!AppUtils.HasValidYouTubeToken())
            {
                MessageBox.Show(this, "YouTubeへの送信が許可されていません。\n設定画面で承認してください。", this.ProductName);
                using (var dlg = new dlgOption())
                {
                    dlg.OpenYouTubeTab();
                    if (DialogResult.OK != dlg.ShowDialog(this) || !AppUtils.HasValidYouTubeToken())
                    {
                        return;
                    }
                }
            }
            // Shape objects are saved first so each output image includes the current edits.
            SaveShapeObjects(this.mCurrentCaptureID);
            ForeachSelectedCaptureItem(item =>
            {
                var file = item.CreateImageFileForOutput();
                try
                {
                    using (var dlg = new dlgYouTube())
                    {
                        dlg.CurrentItem = item;
                        dlg.Title = item.Title;
                        // The description holds the item's URL, a blank line and its captured
                        // text; the keywords come from the user memo.
                        StringBuilder sb = new StringBuilder();
                        sb.AppendLine(Common.GetValueDef(item.Info, CaptureItem.InfoKey.URL, String.Empty));
                        sb.AppendLine();
                        sb.AppendLine(Common.GetValueDef(item.Info, CaptureItem.InfoKey.TextCapture, String.Empty));
                        dlg.Memo = sb.ToString();
                        dlg.Keywords = Common.GetValueDef(item.Info, CaptureItem.InfoKey.UserMemo, String.Empty);
                        if (DialogResult.OK == dlg.ShowDialog(this))
                        {
                            NotifyMessage("YouTubeに送信しました");
                        }
                    }
                }
                finally
                {
                    // The temporary output file is deleted in finally, so it is removed even if
                    // the dialog throws or is cancelled.
                    Common.FileDelete(file);
                }
            });
        }

        private void menuSaveToDropbox_Click(object sender, EventArgs e)
        {
            // Follows the YouTube flow with no token check: a temporary image per selected item,
            // deleted after its dialog closes.
            Common.GAUserAction(sender, Common.ScreenName.ScreenCapture_Main, Common.FunctionName.Menu_SaveToDropBox);
            SaveShapeObjects(this.mCurrentCaptureID);
            ForeachSelectedCaptureItem(item =>
            {
                string file = item.CreateImageFileForOutput();
                try
                {
                    using (var dlg = new dlgDropbox())
                    {
                        dlg.CurrentItem = item;
                        dlg.Title = item.Title;
                        if (DialogResult.OK == dlg.ShowDialog(this))
                        {
                            NotifyMessage("Dropboxに送信しました");
                        }
                    }
                }
                finally
                {
                    Common.FileDelete(file);
                }
            });
        }

        #region move picture

        private void menuPlay_Click(object sender, EventArgs e)
        {
            Common.GAUserAction(sender, Common.ScreenName.ScreenCapture_Main, Common.FunctionName.Btn_Play);
            // Clicks the play button so menu and button share the same play/stop toggle.
            btnPlayPreview.PerformClick();
        }

        private void menuFrameForward_Click(object sender, EventArgs e)
        {
            Common.GAUserAction(sender, Common.ScreenName.ScreenCapture_Main, Common.FunctionName.Btn_Step);
            // Preview is stopped first so the timer can't move the slider after the step.
            if (timerPlay.Enabled)
            {
                StopPreview();
            }
            int pos = trackFrame.Value + 1;
            // Steps forward only when the current frame isn't the end, so the value never goes
            // past Maximum.
            if (IsEndFrameOfPreview(trackFrame.Value) == false)
            {
                trackFrame.Value = pos;
            }
        }

        private void menuFrameBack_Click(object sender, EventArgs e)
        {
            Common.GAUserAction(sender, Common.ScreenName.ScreenCapture_Main, Common.FunctionName.Btn_ReverseStep);
            if (timerPlay.Enabled)
            {
                StopPreview();
            }
            int pos = trackFrame.Value - 1;
            // Steps back only while the result stays at 0 or above.
            if (pos >= 0)
            {
                trackFrame.Value = pos;
            }
        }
        #endregion

        private void menuSaveVideoToDisk_Click(object sender, EventArgs e)
        {
            Common.GAUserAction(sender, Common.ScreenName.ScreenCapture_Main, Common.FunctionName.Menu_SaveVideoToDisk);
            // Only the current item is encoded, not the whole selection; the dialog is set to
            // offer presets and to write to a file.
            var item = GetCurrentCaptureItem();
            if (item != null)
            {
                SaveShapeObjects(this.mCurrentCaptureID);
                using (var dlg = new dlgEncodeMovie())
                {
                    dlg.CurrentItem = item;
                    dlg.EnablePreset = true;
                    dlg.SaveToFile = true;
                    if (DialogResult.OK == dlg.ShowDialog(this))
                    {
                        var encFile = item.EncodedFilename;
                        NotifyMessage("ファイルへ出力しました");
                    }
                }
            }
        }

        private void tmTwitter_Click(object sender, EventArgs e)
        {
            Common.GAUserAction(sender, Common.ScreenName.ScreenCapture_Main, Common.FunctionName.Menu_SaveToTwitPick);
            var item = GetCurrentCaptureItem();
            // Forwards to menuSaveToTwitPic through PerformClick, so that handler does the work.
            menuSaveToTwitPic.PerformClick();
        }

        #region trimming

        private void cmSetStartFrame_Click(object sender, EventArgs e)
        {
            Common.GAUserAction(sender, Common.ScreenName.ScreenCapture_Main, Common.FunctionName.Menu_SetTrimming_Start);
            // Puts the trim start at the current frame. Example: after a clear (end 0) with the
            // slider at 30, start 30 passes end 0, so end becomes Maximum.
            trackFrame.SelStart = trackFrame.Value;
            if (trackFrame.SelStart > trackFrame.SelEnd)
            {
                trackFrame.SelEnd = trackFrame.Maximum;
            }

            UpdateFrameRangeOfCurrentItem();
        }

        private void cmSetEndFrame_Click(object sender, EventArgs e)
        {
            Common.GAUserAction(sender, Common.ScreenName.ScreenCapture_Main, Common.FunctionName.Menu_SetTrimming_End);
            // Puts the trim end at the current frame. Example: start 50 with the slider at 20
            // resets start to 0, giving the range 0 to 20.
            trackFrame.SelEnd = trackFrame.Value;
            if (trackFrame.SelStart > trackFrame.SelEnd)
            {
                trackFrame.SelStart = 0;
            }
            UpdateFrameRangeOfCurrentItem();
        }

        private void cmClearFrameRange_Click(object sender, EventArgs e)
        {
            Common.GAUserAction(sender, Common.ScreenName.ScreenCapture_Main, Common.FunctionName.Menu_SetTrimming_Clear);
            // Both ends at 0 is the cleared state, and it is stored on the item the same way.
            trackFrame.SelStart = 0;
            trackFrame.SelEnd = 0;

            UpdateFrameRangeOfCurrentItem();
        }

        private void UpdateFrameRangeOfCurrentItem()
        {
            // Copies the slider selection into the item's FrameStart and FrameEnd and saves the
            // item info; pnlRange is repainted even when there is no current item.
            var item = GetCurrentCaptureItem();
            if (item != null)
            {
                item.FrameStart = trackFrame.SelStart;
                item.FrameEnd = trackFrame.SelEnd;
                item.SaveInfo();
            }
            pnlRange.Invalidate();
        }

        private int GetTimeFromFrameIndex(int frameIndex)
        {
            // The frame file's name without extension is read as its time in milliseconds, e.g.
            // "1500.png" gives 1500; a name that isn't a number gives 0, because TryParse sets the
            // out value to 0 when it fails.
            var frameName = Path.GetFileNameWithoutExtension(mMovieFiles[frameIndex]);
            Int32 time = 0;
            Int32.TryParse(frameName, out time);
            return time;
        }

        #endregion trimming
        #endregion
    }
}
