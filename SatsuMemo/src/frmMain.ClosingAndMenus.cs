/*
 * Saves the main window's layout, list columns, toolbars, drawing styles and search history to the
 * settings store when the window closes, and handles the menu commands for capturing, saving,
 * copying, deleting, mailing and posting captures. Before closing, it can prune unlocked captures
 * that exceed the configured size limits. It does this for still images and for movies separately,
 * and a Cancel in the confirmation dialog keeps the window open. Commands that export images call
 * SaveShapeObjects(mCurrentCaptureID) before they read ComposedImage or create output files. The
 * folder-watcher handlers either drop cached thumbnails or set mNeedUpdateList so the list is
 * refreshed later. The splitter position is stored separately for each orientation.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using ENGui;
using SatsuMemoLib;
using Properties = SatsuMemo.Properties;


namespace SatsuMemo {
    public unsafe partial class frmMain : frmBase {

        /// <summary>
        /// Everything is written to Settings.Default before the auto-delete step runs. If that step
        /// is cancelled, the window stays open and the method returns before Save(), so the new
        /// values stay only in memory until a later close reaches Save(); a forced exit still saves.
        /// </summary>
        private void frmMain_FormClosing(object sender, FormClosingEventArgs e) {
            // The whole close sequence runs in one lambda, so a step that throws skips every step
            // after it, including the final Save().
            Common.IgnoreError(() => {
                // BackgroundWorkerの終了
                if (workerListupDeletableTempFiles.IsBusy) {
                    // BackgroundWorker.CancelAsync throws InvalidOperationException when
                    // WorkerSupportsCancellation is false, so the flag has to be set before the
                    // call.
                    workerListupDeletableTempFiles.WorkerSupportsCancellation = true;
                    workerListupDeletableTempFiles.CancelAsync();
                }

                // The current capture's shapes are stored first, while the edit state still refers
                // to mCurrentCaptureID.
                SaveShapeObjects(mCurrentCaptureID);
                // The idle handler is detached for the rest of the close. It is attached again
                // only on the path where the close is cancelled.
                Application.Idle -= Application_Idle;

                //--- 大きさなどのリストアウトは可能な限りやっておく

                if (this.WindowState == FormWindowState.Normal) {
                    // Size, location and font are stored only in the Normal state, so a minimized
                    // or maximized window does not overwrite the restore bounds kept from an
                    // earlier close.
                    Properties.Settings.Default.MainClientSize = this.ClientSize;
                    Properties.Settings.Default.MainLocation = this.Location;
                    Properties.Settings.Default.LastFont = this.mDefaultFont;
                }

                // ViewIconSize is 0 for the detail view, or 32, 128 or 256 as set by the view menu
                // handlers.
                Properties.Settings.Default.ViewIconSize = ViewIconSize;

                //--- リストカラム情報の設定
                Properties.Settings.Default.ListTitleIndex = this.clmTitle.DisplayIndex;
                // Each column stores its display order and its width as a pair. Some of the width
                // keys end in Size instead of Width, and the loading code has to use the same
                // names.
                Properties.Settings.Default.ListTitleWidth = this.clmTitle.Width;
                Properties.Settings.Default.ListAppIndex = this.clmAppName.DisplayIndex;
                Properties.Settings.Default.ListAppWidth = this.clmAppName.Width;
                Properties.Settings.Default.ListMemoIndex = this.clmMemo.DisplayIndex;
                Properties.Settings.Default.ListMemoWidth = this.clmMemo.Width;
                Properties.Settings.Default.ListDateIndex = this.clmDate.DisplayIndex;
                Properties.Settings.Default.ListDateWidth = this.clmDate.Width;
                Properties.Settings.Default.ListWidthIndex = this.clmImageWidth.DisplayIndex;
                Properties.Settings.Default.ListWidthSize = this.clmImageWidth.Width;
                Properties.Settings.Default.ListHeightIndex = this.clmImageHeight.DisplayIndex;
                Properties.Settings.Default.ListHeightSize = this.clmImageHeight.Width;
                Properties.Settings.Default.ListTextCaptureIndex = this.clmTextCapture.DisplayIndex;
                Properties.Settings.Default.ListTextCaptureSize = this.clmTextCapture.Width;
                Properties.Settings.Default.ListURLIndex = this.clmURL.DisplayIndex;
                Properties.Settings.Default.ListURLSize = this.clmURL.Width;
                Properties.Settings.Default.ListModifiedIndex = this.clmModified.DisplayIndex;
                Properties.Settings.Default.ListModifiedSize = this.clmModified.Width;

                // ズーム情報
                Properties.Settings.Default.ZoomRatio = Zoom;
                // The fixed zoom ratio and the auto-zoom flag are stored separately, so the ratio
                // survives even while auto zoom is on.
                Properties.Settings.Default.AutoZoom = AutoZoom;

                // ツールバー
                this.SaveToolStripSettings("Menu", this.toolStripContainer1, this.toolMenu);
                // Each toolbar is stored under its own name key, and all of them use the same
                // container, so reordering these calls does not change what is saved.
                this.SaveToolStripSettings("Tool", this.toolStripContainer1, this.toolShape);
                this.SaveToolStripSettings("Save", this.toolStripContainer1, this.toolOutput);
                this.SaveToolStripSettings("Style", this.toolStripContainer1, this.toolStyle);
                this.SaveToolStripSettings("Capture", this.toolStripContainer1, this.toolCapture);
                this.SaveToolStripSettings("SendToApp", this.toolStripContainer1, this.toolSendToApp);
                this.SaveToolStripSettings("Search", this.toolStripContainer1, this.toolSearch);

                //--- 前回状態
                Properties.Settings.Default.LastFocused = mCurrentCaptureID;

                // The last shadow, outline, colour and line-width choices become the default
                // drawing style the next time the window is built.
                Properties.Settings.Default.LastShadow = mDefaultShadow;
                Properties.Settings.Default.LastShadowColor = mDefaultShadowColor;
                Properties.Settings.Default.LastShadowDistance = mDefaultShadowDistance;
                Properties.Settings.Default.LastShadowAngle = mDefaultShadowAngle;
                Properties.Settings.Default.LastOutline = mDefaultOutline;
                Properties.Settings.Default.LastOutlineColor = mDefaultOutlineColor;
                Properties.Settings.Default.LastOutlineWidth = mDefaultOutlineWidth;

                Properties.Settings.Default.LastForeStyle = mDefaultForeStyle;
                Properties.Settings.Default.LastColor = mDefaultForeColor;
                Properties.Settings.Default.LastBackColor = mDefaultBackColor;
                Properties.Settings.Default.LastLineWidth = mDefaultLineWidth;

                // Only three strings are stored. Desktop is the fallback whenever neither Active
                // nor Select is checked.
                if (this.pdmActive.Checked) {
                    Properties.Settings.Default.LastCaptureMode = "Active";
                }
                else if (this.pdmSelect.Checked) {
                    Properties.Settings.Default.LastCaptureMode = "Select";
                }
                else {
                    Properties.Settings.Default.LastCaptureMode = "Desktop";
                }

                // The combo box items are joined with "\n" into a single string. An empty history
                // is stored as an empty string.
                var items = new List<string>();
                foreach (var item in this.textSearch.Items) {
                    items.Add(item.ToString());
                }

                Properties.Settings.Default.SearchHistory = String.Join("\n", items.ToArray());

                // The position is saved for whichever orientation is active at close time. The
                // other orientation keeps its previously stored value.
                SaveSplitterDistance();

                // キャプチャの自動削除
                if (AutoDeleteCaptures()) {
                    // The list is cleared only when auto-delete finished, meaning the user
                    // answered Yes or No, there was nothing over the limit, or auto-delete is off.
                    ClearList();
                }
                else {
                    // キャンセルされた場合
                    if (!mForceExit) {
                        // Cancelling the close only happens for a normal close. When mForceExit is
                        // set, the code falls through and still saves the settings.
                        e.Cancel = true;
                        // The window stays open, so it goes on with its idle work. A forced exit
                        // goes on to Save() below.
                        Application.Idle += Application_Idle;
                        return;
                    }
                }

                //--- 保存   
                Properties.Settings.Default.Save();
            });        
        }

        /// <summary>
        /// 制限容量を超えているキャプチャの削除
        /// </summary>
        /// <returns>falseの場合は中止</returns>
        private bool AutoDeleteCaptures() {
            // The result is true unless the user presses Cancel in the confirmation dialog. The
            // caller treats false as "keep the window open".
            bool completed = true;

            // When auto-delete is off, nothing is listed or asked, and closing continues.
            if (!Properties.Product.Default.AutoDelete) {
                return true;
            }

            // The limits are stored in megabytes. The cast to long makes the multiplication
            // 64-bit, so a limit of 4096 MB becomes 4,294,967,296 bytes without overflowing an
            // int.
            var limitSize = 1024 * 1024 * (long)Properties.Product.Default.TotalSizeLimit;
            var movieLimitSize = 1024 * 1024 * (long)Properties.Product.Default.TotalSizeLimitMovie;

            var deleteCandidates = new List<CaptureItem>();
            var deleteMovieCandidates = new List<CaptureItem>();

            // The two scans are independent. Images are measured only against limitSize and movies
            // only against movieLimitSize.
            ListUpOverLimitCaptures(deleteCandidates, limitSize, false);
            ListUpOverLimitCaptures(deleteMovieCandidates, movieLimitSize, true);

            var confirm = Properties.Product.Default.ConfirmAutoDelete;

            // If neither scan found a candidate, no dialog is shown and the method returns true.
            if ( deleteCandidates.Count > 0 || deleteMovieCandidates.Count > 0) {
                bool dodelete = true;
                if (confirm) {
                    string message = "";
                    // The message names whichever kinds exceeded their limit. Each limit is shown
                    // in MB with the number of captures that would be removed.
                    if (deleteCandidates.Count > 0 && deleteMovieCandidates.Count > 0) {
                        message = string.Format(Properties.Resources.msgDeleteOverCapturesAndMovies,
                            limitSize / 1024 / 1024,
                            deleteCandidates.Count,
                            movieLimitSize / 1024 / 1024,
                            deleteMovieCandidates.Count);
                    }
                    else if (deleteCandidates.Count > 0) {
                        message = string.Format(Properties.Resources.msgDeleteOverCaptures,
                            limitSize / 1024 / 1024,
                            deleteCandidates.Count);
                    }
                    else if (deleteMovieCandidates.Count > 0) {
                        message = string.Format(Properties.Resources.msgDeleteOverMovies,
                            movieLimitSize / 1024 / 1024,
                            deleteMovieCandidates.Count);
                    }

                    // Yes deletes and lets the close continue. No keeps the files and still lets
                    // it continue. Cancel, or closing the dialog, keeps the files and stops the
                    // close.
                    var r = MessageBox.Show(this, message, ProductName, MessageBoxButtons.YesNoCancel);
                    if (r == DialogResult.Yes) {
                        dodelete = true;
                        completed = true;
                    }
                    else if (r == DialogResult.No) {
                        dodelete = false;
                        completed = true;
                    }
                    else {
                        dodelete = false;
                        completed = false;
                    }
                }

                // Movie candidates are merged into one list, so deleting and selecting below
                // handle both kinds in a single pass.
                deleteCandidates.AddRange(deleteMovieCandidates);

                // When confirmation is turned off, dodelete stays true and the candidates are
                // deleted without asking.
                if (dodelete) {
                    deleteCandidates.ForEach(item => {
                        mCaptures.DeleteCaptureItem(item);
                    });
                }
                else if (!completed) {

                    // On Cancel, the candidates are shown as the list selection instead of being
                    // deleted. An index is added only when GetCaptureItemFromListIndex returns an
                    // item for it, which skips captures not in mListTarget.
                    this.listCaptures.SelectedIndices.Clear();    // キャンセルされた場合はリストで対象を表示する
                    deleteCandidates.ForEach(item => {
                        var pos = mListTarget.IndexOf(item);
                        if (GetCaptureItemFromListIndex(pos) != null) {
                            this.listCaptures.SelectedIndices.Add(pos);
                        }
                    });

                    MessageBox.Show(this, "自動削除の対象キャプチャを選択状態にしました", ProductName);
                }
            }

            // A No answer returns true even though nothing was deleted.
            return completed;
        }

        /// <summary>
        /// 削除対象のキャプチャを洗い出す
        /// </summary>
        /// <param name="candidates">対象キャプチャの出力先</param>
        /// <param name="limitSize">この容量は超えない</param>
        private void ListUpOverLimitCaptures(List<CaptureItem> candidates, long limitSize, bool targetIsMovie) {
            // Locked captures are never candidates, but their size is counted first, so they use
            // up the limit before any unlocked capture is kept.
            long TotalSize = 0;

            var nolockedList = new List<CaptureItem>();
            foreach (var item in mCaptures) {
                // Only captures of the requested kind are measured. A movie scan ignores images,
                // and the reverse.
                if (item.IsMovie() != targetIsMovie) {
                    continue;
                }

                if (item.Locked) {
                    TotalSize += item.UsedSize;
                }
                else {
                    nolockedList.Add(item);
                }
            }

            // 日付で並べ替えたコレクションから容量制限を超えたキャプチャを candidates に入れていく
            nolockedList.Sort((v1, v2) => -v1.LastModified.CompareTo(v2.LastModified));
            // Unlocked captures are kept newest first until the running total passes the limit,
            // and every older one after that becomes a candidate. The total is checked before
            // adding, so the last kept item can push it over. Example: limit 100 MB, locked 30 MB,
            // unlocked 50, 40 and 20 MB from newest to oldest. 30 is not over, so 50 is kept (80).
            // 80 is not over, so 40 is kept (120). 120 is over, so the 20 MB capture is listed. If
            // the locked total alone exceeds the limit, every unlocked capture is listed.
            nolockedList.ForEach(item => {
                if (TotalSize > limitSize) {
                    candidates.Add(item);
                }
                else {
                    TotalSize += item.UsedSize;
                }
            });
        }

        private void menuExit_Click(object sender, EventArgs e) {
            Common.GAUserAction(sender, Common.ScreenName.frmMain, Common.FunctionName.txtExit);

            // Close() runs frmMain_FormClosing, so exiting from the menu can still be cancelled by
            // the auto-delete dialog.
            this.Close();
        }

        private void menuSendMail_Click(object sender, EventArgs e) {
            Common.GAUserAction(sender, Common.ScreenName.frmMain, Common.FunctionName.txtMenuSendMail);

            // Pending shapes are stored before the output files are created, so the attachments
            // include the current edits.
            SaveShapeObjects(mCurrentCaptureID);

            var files = new List<string> ();
            ForeachSelectedCaptureItem( item => {
                // One output file is created per selected capture, and its path is collected for
                // the mail attachments.
                var file = item.CreateImageFileForOutput(null);
                files.Add(file);
            });

            var mail = new MAPI();
            files.ForEach(file => {
                mail.AddAttachment(file);
            });
            // The selected captures are sent as attachments of one MAPI message.
            mail.SendMail();
        }

        private void saveFolderWatcher_Changed(object sender, FileSystemEventArgs e)
        {
            // Only content changes are handled here. Creations and deletions just flag the list
            // for a refresh in the handlers below.
            if (e.ChangeType == WatcherChangeTypes.Changed)
            {
                // 編集中とかなら先を進める
                var path = e.FullPath;

                bool found = false;
                foreach (var cap in mCaptures) {
                    // A capture whose Folder equals the changed path has its cached thumbnails
                    // removed under the image file name without its extension. The list is then
                    // redrawn, and the loop stops at the first match.
                    if (cap.Folder.Equals(path)) {
                        var key = Path.GetFileNameWithoutExtension(cap.ImageFileName);

                        imageListLarge.Images.RemoveByKey(key);
                        imageListSmall.Images.RemoveByKey(key);

                        this.listCaptures.Invalidate();

                        found = true;
                        break;
                    }
                }
                if (!found) {
                    // A change that matches no known capture marks the whole list for a later
                    // update.
                    mNeedUpdateList = true;
                }
            }
        }

        private void saveFolderWatcher_Created(object sender, FileSystemEventArgs e) {
            mNeedUpdateList = true;
        }

        private void saveFolderWatcher_Deleted(object sender, FileSystemEventArgs e) {
            mNeedUpdateList = true;
        }

        private void listCaptures_SelectedIndexChanged(object sender, EventArgs e) {
            var focusedID = GetFocusedItemId();
            // The edited capture is switched only when focus actually moves to another ID, so
            // repeated selection events for the same item do not reload it. Auto zoom is then
            // recalculated for the new image.
            if (focusedID != mCurrentCaptureID) {
                ChangeEditCapture(focusedID);
                if (AutoZoom) {
                    UpdateAutoZoom();
                }
            }
        }

        /// <summary>
        /// Each view-size command sets ViewIconSize and then scrolls the focused item back into
        /// view, since the layout change can move it out of sight.
        /// </summary>
        private void 小アイコンToolStripMenuItem_Click(object sender, EventArgs e) {
            Common.GAUserAction(sender, Common.ScreenName.frmMain, Common.FunctionName.cmSizeSmall);
            this.ViewIconSize = 32;
            if (listCaptures.FocusedItem != null) {
                listCaptures.FocusedItem.EnsureVisible();
            }
        }

        private void 大アイコンToolStripMenuItem_Click(object sender, EventArgs e) {
            Common.GAUserAction(sender, Common.ScreenName.frmMain, Common.FunctionName.cmSizeMedium);
            this.ViewIconSize = 128;
            if (listCaptures.FocusedItem != null) {
                listCaptures.FocusedItem.EnsureVisible();
            }
        }

        private void 特大アイコンToolStripMenuItem_Click(object sender, EventArgs e) {
            Common.GAUserAction(sender, Common.ScreenName.frmMain, Common.FunctionName.cmSizeLarge);
            this.ViewIconSize = 256;
            if (listCaptures.FocusedItem != null) {
                listCaptures.FocusedItem.EnsureVisible();
            }
        }


        private void 詳細DToolStripMenuItem_Click(object sender, EventArgs e) {
            Common.GAUserAction(sender, Common.ScreenName.frmMain, Common.FunctionName.cmSizeDetail);
            // A size of 0 selects the detail view instead of an icon size.
            this.ViewIconSize = 0;
            if (listCaptures.FocusedItem != null) {
                listCaptures.FocusedItem.EnsureVisible();
            }
        }

        private void ChangeLayout(Orientation orientation) {
            // During loading the orientation is always applied, even if it is unchanged, so the
            // stored splitter distance gets restored. Afterwards, the call does nothing unless the
            // orientation differs.
            if (mLoading || splitContainer1.Orientation != orientation) {
                if (!mLoading) {
                    // The current distance is saved under the old orientation before switching.
                    // Switching from vertical to horizontal stores SplitterPositionV and then
                    // loads SplitterPositionH.
                    SaveSplitterDistance();
                }

                splitContainer1.Orientation  = orientation;

                if (splitContainer1.Orientation == Orientation.Horizontal) {
                    splitContainer1.SplitterDistance = Properties.Settings.Default.SplitterPositionH;
                }
                else {
                    splitContainer1.SplitterDistance = Properties.Settings.Default.SplitterPositionV;
                }
            }
        }

        /// <summary>
        /// The distance is stored under the key for the current orientation only, so each layout
        /// keeps its own splitter position.
        /// </summary>
        private void SaveSplitterDistance() {
            if (splitContainer1.Orientation == Orientation.Horizontal) {
                Properties.Settings.Default.SplitterPositionH = splitContainer1.SplitterDistance;
            }
            else {
                Properties.Settings.Default.SplitterPositionV = splitContainer1.SplitterDistance;
            }
        }

        private void menuClear_Click(object sender, EventArgs e) {
            Common.GAUserAction(sender, Common.ScreenName.frmMain, Common.FunctionName.txtMenuClear);
            // Clear acts on whichever part is active: the text editor, the capture list, or the
            // shape editor.
            if (textEditor.Visible) {
                // With no selection, one character after the caret is selected, so clearing
                // removes that character like the Delete key does.
                if (textEditor.SelectionLength == 0) {
                    textEditor.SelectionLength = 1;
                }
                textEditor.SelectedText = string.Empty;
            }
            else if (IsListMode) {
                if (listCaptures.Focused && IsListSelected) {
                    if (DialogResult.Yes == MessageBox.Show(this, "選択したキャプチャイメージを削除します。よろしいですか？", Application.ProductName, MessageBoxButtons.YesNo)) {

                        // The list is changed inside ChangeListContents. Each selected capture is
                        // deleted from storage and removed from mListTarget.
                        ChangeListContents(() => {
                        // リストから除去
                        // 選択単位で消去していくと途中でイベントが入って選択が外れたりするので先にリストアップしてしまう
                            ForeachSelectedCaptureItem( item => {
                                mCaptures.DeleteCaptureItem(item);
                                mListTarget.Remove(item);

                                // The virtual list size is updated after every removal, so the
                                // ListView never reports more rows than mListTarget holds.
                                if (listCaptures.VirtualListSize != mListTarget.Count) {
                                    listCaptures.VirtualListSize = mListTarget.Count;
                                }
                            });
                        });
                        // １件も残ってない場合はトラックバーと動画ファイルをクリアする
                        if (mCaptures.Length == 0) {
                            // Once the last capture is gone, the frame track bar is reset to 0 and
                            // the movie file list is dropped.
                            this.trackFrame.Value = 0;
                            mMovieFiles = null;
                        }
                    }
                }
            }
            else if (IsEditMode) {
                cmClearObject.PerformClick();
            }
        }

        private void menuSaveToClipboard_Click(object sender, EventArgs e) {
            Common.GAUserAction(sender, Common.ScreenName.frmMain, Common.FunctionName.txtMenuSaveToClip);
            // Unlike Copy, this always copies list items, whatever editor is active.
            ListItemToClipboard(true, true);
        }

        private void menuCopy_Click(object sender, EventArgs e) {
            Common.GAUserAction(sender, Common.ScreenName.frmMain, Common.FunctionName.txtMenuCopy);
            // Copy follows the same order as Clear: text editor first, then list mode, then edit
            // mode.
            if (textEditor.Visible) {
                textEditor.Copy();
            }
            else if (IsListMode) {
                ListItemToClipboard(true, true);
            }
            else if (IsEditMode) {
                CopyObjects();
            }
        }

        private void frmMain_AppearanceChanged(object sender, EventArgs e) {
            var settings = Properties.Settings.Default;
            // Appearance settings are saved immediately when they change, rather than waiting for
            // the window to close.
            settings.BorderAngle = this.BorderColorAngle;

            settings.ClientColor1 = this.ClientColor1;
            settings.ClientColor2 = this.ClientColor2;
            settings.ClientAngle = this.ClientColorAngle;

            Properties.Settings.Default.Save();
        }

        private void menuCaptureDesktop_Click(object sender, EventArgs e) {
            Common.GAUserAction(sender, Common.ScreenName.frmMain, Common.FunctionName.txtMenuCaptureDesktop);
            bool captured = false;
            // The window is minimized before the request and is not restored here, even when the
            // capture fails.
            this.WindowState = FormWindowState.Minimized;
            Common.IgnoreError( () => {
                StartAgent();

                var controller = AgentController.GetController("jp.co.bravonix.SatsuMemoAgent");

                // mNeedNormalize is set just before the agent call. It is cleared again only if
                // some step inside the lambda throws.
                mNeedNormalize = true;
                controller.CaptureFullScreen();
                // captured becomes true only when StartAgent, GetController and the capture call
                // all finish without throwing. Otherwise the flag is reset and the failure message
                // is shown.
                captured = true;
            });
            if (!captured) {
                mNeedNormalize = false;
                MessageBox.Show(this, "キャプチャを実行できませんでした", ProductName);
            }
        }

        private void menuCaptureActiveWindow_Click(object sender, EventArgs e) {
            Common.GAUserAction(sender, Common.ScreenName.frmMain, Common.FunctionName.txtMenuCaptureActive);
            bool captured = false;
            this.WindowState = FormWindowState.Minimized;
            Common.IgnoreError(() => {

                StartAgent();

                var controller = AgentController.GetController("jp.co.bravonix.SatsuMemoAgent");

                mNeedNormalize = true;
                // Same sequence as the desktop capture, but the agent is asked for the active
                // window.
                controller.CaptureActiveWindow();
                captured = true;
            });
            if (!captured) {
                mNeedNormalize = false;
                MessageBox.Show(this, "キャプチャを実行できませんでした", ProductName);
            }
        }

        private void menuCaptureSelect_Click(object sender, EventArgs e) {
            Common.GAUserAction(sender, Common.ScreenName.frmMain, Common.FunctionName.txtMenuCaptureSelect);
            bool captured = false;
            this.WindowState = FormWindowState.Minimized;
            Common.IgnoreError(() => {

                StartAgent();

                var controller = AgentController.GetController("jp.co.bravonix.SatsuMemoAgent");

                mNeedNormalize = true;
                // Same sequence again, with the agent asked for a user-selected area.
                controller.CaptureSelect();
                captured = true;
            });
            if (!captured) {
                mNeedNormalize = false;
                MessageBox.Show(this, "キャプチャを実行できませんでした", ProductName);
            }
        }

        private void menuSavetoDisk_Click(object sender, EventArgs e) {
            Common.GAUserAction(sender, Common.ScreenName.frmMain, Common.FunctionName.txtMenuSaveToDisk);
            // With more than one capture selected, a folder is asked for and each file is named
            // automatically. With one or none selected, a file save dialog is used.
            if (listCaptures.SelectedIndices.Count > 1) {
                // 複数選択の場合は落とされたファイル名をどうしても良いものとして一気に保存する
                if (DialogResult.OK == folderBrowserDialog1.ShowDialog(this)) {
                    string folder = folderBrowserDialog1.SelectedPath;
                    SaveShapeObjects(mCurrentCaptureID);

                    ForeachSelectedCaptureItem( item => {
                        // Names come from the current time down to hundredths of a second. The
                        // loop reads the clock again until the name is unused, so captures saved
                        // within the same hundredth still get distinct files.
                        var filepath = Path.Combine(folder, string.Format("{0:yyyyMMddHHmmssff}.png", DateTime.Now));
                        while (File.Exists(filepath)) {
                            filepath = Path.Combine(folder, string.Format("{0:yyyyMMddHHmmssff}.png", DateTime.Now));
                        }
                        item.ComposedImage.Save(filepath, ImageFormat.Png);
                    });
                    NotifyMessage("保存しました");
                }
            }
            else {
                // The order of this array has to match the save dialog's filter list. FilterIndex
                // is 1-based, so an index of 2 selects Jpeg.
                var formatList = new ImageFormat[] { ImageFormat.Png, ImageFormat.Jpeg, ImageFormat.Gif, ImageFormat.Tiff, ImageFormat.Bmp };
                if (DialogResult.OK == saveImageFileDialog.ShowDialog(this)) {

                    SaveShapeObjects(mCurrentCaptureID);
                    // The chosen filter index is stored and saved right away, so the next save
                    // dialog can start with the same type.
                    Properties.Settings.Default.SaveFileType = saveImageFileDialog.FilterIndex;
                    Properties.Settings.Default.Save();

                    ForeachSelectedCaptureItem( item => {
                        item.ComposedImage.Save(saveImageFileDialog.FileName, formatList[saveImageFileDialog.FilterIndex - 1]);
                        NotifyMessage("保存しました");
                    });
                }
            }
        }

        private void menuOption_Click(object sender, EventArgs e) {
            Common.GAUserAction(sender, Common.ScreenName.frmMain, Common.FunctionName.txtMenuOption);

            // The options dialog is modal and is disposed once it has been closed.
            var frm = new dlgOption();
            frm.ShowDialog(this);
            frm.Dispose();

        }

        /// <summary>
        /// Twitterの利用認証をチェックして、TwitPicへのアップロード用のXMLドキュメントを作成して呼び出します。(応答ヘッダの認証ヘッダを取る用)
        /// </summary>
        /// <param name="auth">TwitterAuthオブジェクト</param>
        /// <param name="filePath">投稿するファイルのパス</param>
        /// <returns>応答のXMLドキュメント</returns>
        internal static XmlDocument SendFileToTwitPic(TwitterAuth auth, string filePath) {
            //--- Twitter verifyURL
            string verifyUrl = "https://api.twitter.com/1.1/account/verify_credentials.json";

            //--- TwitPic APIキー
            string twitPicKey = "YOUR_TWITPIC_API_KEY";

            //--- TwitPic upload URL
            string uploadUrl = "http://api.twitpic.com/2/upload.xml";

            //--- POSTメッセージのエンコード用
            var enc = Encoding.GetEncoding("utf-8");

            //--- バウンダリなど(多分、何でも良いんだと思うけど)
            string boundary = Environment.TickCount.ToString();

            //--- HTTP要求のヘッダに埋め込む署名などを生成。
            string normalizedParameters;
            string normalizedUrl;
            string timeStamp = auth.GenerateTimeStamp();
            string version = "1.0";
            string nonce = auth.GenerateNonce();
            // The OAuth signature is computed for a GET to the verify URL, not for the upload. The
            // upload service receives the signed header and the verify URL in the two X- headers.
            string signature = auth.GenerateSignature(new Uri(verifyUrl), auth.ConsumerKey, auth.ConsumerSecret, auth.Token, auth.TokenSecret, "GET", timeStamp, nonce, out normalizedUrl, out normalizedParameters);

            //--- HTTPヘッダに送信のX-Verify-Credentials-Authorization / X-Auth-Service-Provider を設定
            string header = "OAuth realm=\"" + "https://api.twitter.com/" + "\"," +
                         string.Format("oauth_consumer_key=\"{0}\",", auth.ConsumerKey) +
                         string.Format("oauth_signature_method=\"{0}\",", "HMAC-SHA1") +
                         string.Format("oauth_token=\"{0}\",", auth.Token) +
                         string.Format("oauth_timestamp=\"{0}\",", timeStamp) +
                         string.Format("oauth_nonce=\"{0}\",", nonce) +
                         string.Format("oauth_version=\"{0}\",", version) +
                         string.Format("oauth_signature=\"{0}\"", auth.UrlEncode(signature));

            // The request body is multipart/form-data. Environment.TickCount is used as the
            // boundary string.
            var web = (HttpWebRequest)WebRequest.Create(uploadUrl);
            web.Headers.Add("X-Verify-Credentials-Authorization", header);      // アップロードする際に付けなきゃいけない認証ヘッダ
            web.Headers.Add("X-Auth-Service-Provider", verifyUrl);
            web.Method = "POST";
            web.ContentType = "multipart/form-data; boundary=" + boundary;

            // The body holds three parts: the API key, an empty message, and the media part. The
            // raw file bytes follow directly after this header block.
            string postWord = "--" + boundary + "\r\n" +
                "Content-Disposition: form-data; name=\"key\"\r\n" +
                "\r\n" +
                twitPicKey + "\r\n" +
                "--" + boundary + "\r\n" +
                "Content-Disposition: form-data; name=\"message\"\r\n" +
                "\r\n" +
                "\r\n" +
                "--" + boundary + "\r\n" +
                "Content-Disposition: form-data; name=\"media\"; filename=\"" +
                Path.GetFileName(filePath) + "\"\r\n" +
                "Content-Type: application/octet-stream\r\n" + 
                "Content-Transfer-Encoding: binary\r\n" +
                "\r\n";

            var headerBytes = enc.GetBytes(postWord);

            //--- POSTメッセージ(ファイルの後に挿入する終端部分)
            postWord = "\r\n--" + boundary + "--\r\n";
            // The closing boundary adds a trailing "--" and comes after the file bytes.
            var footerBytes = enc.GetBytes(postWord);

            using (var file = new FileStream(filePath, FileMode.Open, FileAccess.Read)) {
                // ContentLength must equal the header bytes plus the file bytes plus the footer
                // bytes exactly. It is set before GetRequestStream, which sends the request
                // headers.
                web.ContentLength = headerBytes.Length + footerBytes.Length + file.Length;
                using (var req = web.GetRequestStream()) {

                    //--- POSTメッセージのセット
                    req.Write(headerBytes, 0, headerBytes.Length);

                    // 4kb単位の読込書込を繰り返す（大きいファイルではメモリを全部確保しない。）
                    byte[] buf = new byte[4096];
                    // The file is copied 4096 bytes at a time until Read returns 0, so the whole
                    // file is never held in memory.
                    while (true) {
                        int rsize = file.Read(buf, 0, buf.Length);
                        if (rsize == 0) {
                            break;
                        }

                        req.Write(buf, 0, rsize);
                    }

                    // The footer is written last, after the final chunk of the file.
                    req.Write(footerBytes, 0, footerBytes.Length);
                }
            }
            var doc = new XmlDocument();

            //--- POST送信とエラー表示
            var responseStream = web.GetResponse().GetResponseStream();
            // GetResponse throws a WebException for HTTP error statuses, so only a successful
            // response reaches the XML parsing. The text is trimmed because LoadXml rejects
            // whitespace before an XML declaration.
            using (responseStream) {
                using (var content = new StreamReader(responseStream, enc)) {
                    var xmlStr = content.ReadToEnd();
                    doc.LoadXml(xmlStr.Trim());
                }
            }

            return doc;
        }

        private void menuSaveToTwitPic_Click(object sender, EventArgs e) {

            Common.GAUserAction(sender, Common.ScreenName.frmMain, Common.FunctionName.txtMenuSaveToTweet);

            var auth = new TwitterAuth();
            AppUtils.SetupTwitterAuth(auth);

            //--- ユーザ情報の取得（アイコン用URLを取得する）
            string screenName;
            string profileImageUrl;
            // The stored credentials are tried first. If they yield no screen name, the
            // authorization dialog is shown, and failing that as well cancels the whole command.
            if (!AppUtils.GetScreenNameOfTwitter(auth, out screenName, out profileImageUrl)) {
                // 認証が必要な場合はダイアログ表示
                if (!AppUtils.AuthToTwitter(this, auth, out screenName, out profileImageUrl)) {
                    // それでもアカウントが取れなければ終了
                    return;
                }
            }

            // Shapes are saved once before the loop, so every selected capture is exported with
            // its current edits.
            SaveShapeObjects(mCurrentCaptureID);

            ForeachSelectedCaptureItem(item => {

                this.Cursor = Cursors.WaitCursor;

                // A temporary output file is made for each capture, then passed to the tweet
                // dialog and deleted afterwards.
                var file = item.CreateImageFileForOutput(null);
                try {
                    //--- 画像が１０００pixel角を超えていたら収まるようにリサイズする
                    Size maxSize = new Size(1000, 1000);
                    // Images wider or taller than 1000 pixels overwrite the output file with a
                    // copy sized by Common.InscribedSize. Smaller images keep the file as it was
                    // created.
                    if (item.ComposedImage.Width > maxSize.Width || item.ComposedImage.Height > maxSize.Height) {
                        var size = Common.InscribedSize(item.ComposedImage.Size, maxSize);
                        using (var resize = new Bitmap(item.ComposedImage, size)) {
                            resize.Save(file);
                        }
                    }

                    var url = Common.GetValueDef(item.Info, CaptureItem.InfoKey.URL, string.Empty);
                    // Only the first line of the stored URL info is used as the source link.
                    url = url.Split('\n')[0].Trim();
                    using (var dlg = new dlgTweet()) {
                        dlg.ImagePath = file;
                        dlg.SourceURL = url;
                        dlg.Title = item.Title;
                        // The wait cursor is cleared before the modal dialog, so the user can work
                        // in it normally.
                        this.Cursor = Cursors.Default;

                        //--- 投稿が完了した場合は知らせる
                        if (DialogResult.OK == dlg.ShowDialog(this)) {
                            NotifyMessage(dlg.Tweet);
                        }
                    }
                }
                finally {
                    // The temporary file is deleted and the cursor reset even if the dialog or the
                    // resize throws.
                    Common.FileDelete(file);
                    this.Cursor = Cursors.Default;
                }

            });

            return;

        }

        private void menuContents_Click(object sender, EventArgs e) {
            Common.GAUserAction(sender, Common.ScreenName.frmMain, Common.FunctionName.txtMenuContents);

            // The help file is expected next to the executable, with the same name and a .chm
            // extension.
            string helpPath = Path.ChangeExtension(Application.ExecutablePath, "chm");
            Help.ShowHelp(this, helpPath);

        }
    }
}
