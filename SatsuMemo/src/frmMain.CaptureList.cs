/*
 * Runs the main window's capture list and the settings around it. RefreshList filters the captures
 * in mCaptures into mListTarget, which backs a virtual ListView: RetrieveVirtualItem builds rows
 * and thumbnails on demand, DrawItem draws lock and movie marks over them, and
 * GetCaptureItemFromListIndex maps row indices back to captures. Sorting flips or sets the
 * collection's key and direction, rebuilds the list and saves the choice to application settings.
 * Toolbar placement is read from and written to settings keys built from a tag name, and a helper
 * agent process is found or started and told about clipboard copies and messages. The zoom and
 * icon-size properties keep their controls and image lists in step.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.IO;
using Microsoft.Win32;
using System.Security.Cryptography;
using Google.Apis.Auth.OAuth2;
using Google.Apis.YouTube.v3;
using Google.Apis.Services;
using Google.Apis.Util.Store;
using System.Diagnostics;
using SatsuMemoLib;
using System.Collections;

namespace SatsuMemo
{
    public partial class frmMain : frmBase
    {
        #region 描画オプション
        // 描画情報のデフォルト
        public bool mDefaultShadow = true;
        /// <summary>
        /// Default shadow, outline and colour values for new drawing objects; the shadow and
        /// outline are on by default.
        /// </summary>
        public Color mDefaultShadowColor = Color.LightGray;
        public int mDefaultShadowDistance = 3;
        public int mDefaultShadowAngle = 3;
        public bool mDefaultOutline = true;
        public Color mDefaultOutlineColor = Color.White;
        public int mDefaultOutlineWidth = 2;
        public Color mDefaultForeColor = Color.Black;
        public Color mDefaultBackColor = Color.Transparent;
        #endregion


        #region 各種クラス
        /// <summary>
        /// All drawing objects of the capture being edited, the selected subset, and the handles
        /// drawn around the selection.
        /// </summary>
        List<DrawObject> mObjects = new List<DrawObject>();
        List<DrawObject> mSelected = new List<DrawObject>();
        List<ObjectHandle> mHandles = new List<ObjectHandle>();
        /// <summary>
        /// Undo and redo histories as stacks, so the most recent change is popped first.
        /// </summary>
        Stack<UndoData> mUndoList = new Stack<UndoData>();
        Stack<UndoData> mRedoList = new Stack<UndoData>();
        #endregion

        #region 変数
        /// <summary>
        /// Editor scale factor, where 1.0 is actual size. It is read and written through the Zoom
        /// property, which clamps it and updates the track bar.
        /// </summary>
        float mZoom = 0.5f;
        bool mFirstTimeToList = true;
        /// <summary>
        /// Cache for IndexOfItemIdFromAll: the last looked-up capture folder id and its index in
        /// mCaptures. The cache is only trusted when the index still holds that id.
        /// </summary>
        string mLastItemId = string.Empty;
        int mLastIndex = -1;
        string mCurrentCaptureID = string.Empty;
        string mSearchString = string.Empty;
        /// <summary>
        /// Default text font, 20 pixels high in the system font's family. SetupFontMenu preselects
        /// this font and size in the font controls.
        /// </summary>
        Font mDefaultFont = new Font(SystemFonts.DefaultFont.FontFamily, 20, FontStyle.Regular, GraphicsUnit.Pixel);
        /// <summary>
        /// Custom cursors built from embedded resource bytes through a memory stream.
        /// </summary>
        Cursor mOpenHandCursor = new Cursor(new MemoryStream(SatsuMemo.Properties.Resources.CursorOpenHand));
        Cursor mCloseHandCursor = new Cursor(new MemoryStream(SatsuMemo.Properties.Resources.CursorCloseHand));
        Cursor mTrimmingCursor = new Cursor(new MemoryStream(SatsuMemo.Properties.Resources.CursorTrimming));

        bool mFirstActivated = true;
        DateTime mLastIdle = DateTime.MinValue;
        DateTime mLastCleanCache = DateTime.MinValue;
        /// <summary>
        /// Timestamps for periodic work; they start one and two seconds after construction.
        /// </summary>
        DateTime mNextUpdateThumbnail = DateTime.Now.AddSeconds(1);
        DateTime mNextAutoSaveObjects = DateTime.Now.AddSeconds(2);
        /// <summary>
        /// Set when the list must be rebuilt, for example when NotifyCaptureResult reports a
        /// capture id that is not in the collection.
        /// </summary>
        bool mNeedUpdateList = true;
        List<ToolStripItem> mAddedForAPIClients = new List<ToolStripItem>();
        TimeSpan mPlayStartOffset = TimeSpan.Zero;
        DateTime mPlayStartTime = DateTime.MinValue;
        #endregion

        /// <summary>
        /// Every known capture. mListTarget is the filtered, sorted view of it that the virtual
        /// list view shows.
        /// </summary>
        protected CaptureCollection mCaptures = new CaptureCollection();
        private List<CaptureItem> mListTarget = new List<CaptureItem>();

        private List<ToolButtonItem> mDrawToolGroup = new List<ToolButtonItem>();

        /// <summary>
        /// Builds the form, registers the solid line-width menu as style 0, and appends one menu
        /// item for each fill pattern after it.
        /// </summary>
        public frmMain()
        {
            InitializeComponent();

            // 太さ設定の　パターン1, ... を追加
            toolMenuSolid.Tag = 0;  //一様太さメニューを登録
            // The solid item and every pattern item share one click handler, which tells the
            // styles apart by their integer Tag.
            toolMenuSolid.Click += new EventHandler(cmCrayonLine_Click);
            AppendStyleMenu(toolMenuStyle.DropDownItems[0].GetCurrentParent());

            // SSL通信では TLS1.2 を使用
            System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
        }

        /// <summary>
        /// Adds one menu item for each fill pattern reported by DrawObject, tagged 1 to N because
        /// tag 0 is the solid line. With three patterns the new items are labelled パターン1 to パターン3
        /// and tagged 1, 2 and 3.
        /// </summary>
        void AppendStyleMenu(ToolStrip patternParent)
        {
            int styleCount = DrawObject.FillPatternCount();
            for (int index = 0; index < styleCount; index++)
            {
                ToolStripMenuItem item = new ToolStripMenuItem(string.Format("パターン{0}", index + 1), null, new EventHandler(this.cmCrayonLine_Click));
                item.Tag = index + 1;  // 0 が　solidLine なので1オリジン
                // Each item paints a black sample of its own pattern through DrawStyleMenu,
                // reading the style number back from the item's Tag.
                item.Paint += (S, E) =>
                    {
                        ToolStripMenuItem subItem = S as ToolStripMenuItem;
                        if (subItem != null)
                        {
                            object tag = subItem.Tag;
                            if (tag is int)
                            {
                                int styleNo = (int)tag;
                                var drawStyle = new ColorStyle() { color = Color.Black, style = styleNo };
                                DrawStyleMenu(E.Graphics, E.ClipRectangle, drawStyle);
                            }
                        }
                    };
                patternParent.Items.Add(item);
            }
        }

        /// <summary>
        /// 描画関係ツールバーの配置設定を編集
        /// </summary>
        /// <param name="container"></param>
        /// <param name="stripList"></param>
        void LoadToolStripSettings(ToolStripContainer inContainer, ToolStrip[] inStripList)
        {
            // 設定内容の配列から情報をつくる
            ToolStripData[] posData = new ToolStripData[inStripList.Length];
            // Shared counter for the lambda below, so each strip goes into the next free slot of
            // posData in the order of inStripList.
            int idx = 0;
            Array.ForEach<ToolStrip>(inStripList, (strip) =>
            {
                string tagName = strip.Text;

                // Panel codes: 0 Top, 1 Left, 2 Right, 3 Bottom. A missing or unknown setting,
                // such as the empty string SaveToolStripSettings writes for an unknown parent,
                // stays 0 and lands in the top panel.
                int parent = 0;
                string parentStr = (string)Properties.Settings.Default[tagName + "Parent"];
                switch (parentStr)
                {
                    case "Left":
                        parent = 1;
                        break;
                    case "Right":
                        parent = 2;
                        break;
                    case "Bottom":
                        parent = 3;
                        break;
                }
                posData[idx].parentNo = parent;
                posData[idx].pos = (Point)Properties.Settings.Default[tagName + "Location"];
                posData[idx].strip = strip;
                idx++;
            });

            // 整列を行
            Array.Sort<ToolStripData>(posData, (strip1, strip2) =>
            {
                // Orders strips by panel, then by row (Y), then from left to right (X). This
                // ordering lets the overlap pass below compare each strip with its left neighbour
                // only.
                if (strip1.parentNo == strip2.parentNo)
                {
                    if (strip1.pos.Y == strip2.pos.Y)
                    {
                        return strip1.pos.X - strip2.pos.X;
                    }
                    else
                    {
                        return strip1.pos.Y - strip2.pos.Y;
                    }
                }
                else
                {
                    return strip1.parentNo - strip2.parentNo;
                }
            });

            // 重なったら横に並べる
            for (int index = 1; index < posData.Length; index++)
            {
                // The right edge of the previous strip uses its position as already shifted by an
                // earlier iteration, so shifts cascade along a row. Example: the previous strip is
                // at X=0 and 100 wide, and the next one is saved at X=50 in the same row, so it
                // moves to X=100; a third strip at X=120 and 80 wide would then sit at X=200.
                int right = (posData[index-1].strip.Width + posData[index-1].pos.X);
                if ((posData[index - 1].pos.Y == posData[index].pos.Y) && (posData[index].pos.X < right))
                {
                    posData[index].pos.X = right;
                }
            }

            // toolbar を配置する
            Array.ForEach<ToolStripData>(posData, (strip) =>
            {
                // The location is set before the parent. Both come from the sorted and shifted
                // data, so strips are added to each panel from left to right.
                strip.strip.Location = strip.pos;
                switch (strip.parentNo)
                {
                    case 1:     // Left
                        strip.strip.Parent = inContainer.LeftToolStripPanel;
                        break;
                    case 2:     // Right
                        strip.strip.Parent = inContainer.RightToolStripPanel;
                        break;
                    case 3:     // Bottom
                        strip.strip.Parent = inContainer.BottomToolStripPanel;
                        break;
                    default:    // Top
                        strip.strip.Parent = inContainer.TopToolStripPanel;
                        break;
                }
            });
        }

        /// <summary>
        /// Single-strip version: places inStrip in the panel named by the "&lt;tag&gt;Parent"
        /// setting and then moves it to the "&lt;tag&gt;Location" setting. Any value that is not
        /// Left, Right or Bottom means the top panel.
        /// </summary>
        void LoadToolStripSettings(string inTagName, ToolStripContainer inContainer, ToolStrip inStrip)
        {
            string parent = (string)Properties.Settings.Default[inTagName + "Parent"];
            switch (parent)
            {
                case "Left":     // Left
                    inStrip.Parent = inContainer.LeftToolStripPanel;
                    break;
                case "Right":    // Right
                    inStrip.Parent = inContainer.RightToolStripPanel;
                    break;
                case "Bottom":   // Bottom
                    inStrip.Parent = inContainer.BottomToolStripPanel;
                    break;
                default:        // Top
                    inStrip.Parent = inContainer.TopToolStripPanel;
                    break;
            }
            Point pos = (Point)Properties.Settings.Default[inTagName + "Location"];
            inStrip.Location = pos;
        }

        /// <summary>
        /// Stores which of the container's four panels holds inStrip, plus its location, under
        /// "&lt;tag&gt;Parent" and "&lt;tag&gt;Location". If the strip is in none of the panels,
        /// the empty string is saved, which loads back as Top. Nothing is written to disk here.
        /// </summary>
        void SaveToolStripSettings(string inTagName, ToolStripContainer inContainer, ToolStrip inStrip)
        {
            string parentStr = "";
            if (inContainer.LeftToolStripPanel == inStrip.Parent)
            {
                parentStr = "Left";
            }
            else if (inContainer.TopToolStripPanel == inStrip.Parent)
            {
                parentStr = "Top";
            }
            else if (inContainer.RightToolStripPanel == inStrip.Parent)
            {
                parentStr = "Right";
            }
            else if (inContainer.BottomToolStripPanel == inStrip.Parent)
            {
                parentStr = "Bottom";
            }
            Properties.Settings.Default[inTagName + "Parent"] = parentStr;
            Point pos = inStrip.Location;
            Properties.Settings.Default[inTagName + "Location"] = pos;
        }

        /// <summary>
        /// Brings the agent to the front if it is already running and sends it the license key.
        /// Otherwise it starts SatsuMemoAgent.exe from the application's own folder, if that file
        /// exists.
        /// </summary>
        static void StartAgent()
        {
            bool agentFound = false;
            // Any exception inside is swallowed. If BringToFront throws, agentFound stays false
            // and the agent is started below. If only SetSerialNo fails, the agent counts as found
            // and no new process is started.
            Common.IgnoreError(() =>
            {
                // エージェント が起動していればローカルから得られる
                InstanceController.BringToFront("jp.co.bravonix.SatsuMemoAgent");
                agentFound = true;
                // ライセンスタイプの送信
                AgentController.GetController("jp.co.bravonix.SatsuMemoAgent").SetSerialNo(ProductLicense.GetKey());
            });
            
            // みつからなかったら起動
            if (!agentFound)
            {
                string localpath = System.IO.Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "SatsuMemoAgent.exe");
                if (File.Exists(localpath))
                {
                    System.Diagnostics.Process.Start(localpath);
                }
            }
        }

        private void SetupFontMenu()
        {
            // Lists every installed font family. Items.Count - 1 is the index of the item just
            // added, so the family that matches the default font's name ends up selected.
            foreach (FontFamily family in FontFamily.Families)
            {
                cmbFontName.Items.Add(family.Name);
                if (family.Name.Equals(mDefaultFont.Name))
                {
                    cmbFontName.SelectedIndex = cmbFontName.Items.Count - 1;
                }
            }
            cmbFontSize.Text = mDefaultFont.Size.ToString();
        }

        private void ReplaceMenuItemString(ToolStripMenuItem inMenuItem)
        {
            // Replaces the $(AppName) placeholder in a menu caption with the product name.
            inMenuItem.Text = inMenuItem.Text.Replace("$(AppName)", Application.ProductName);
        }

        private void UpdateTitle()
        {
            Text = Application.ProductName;
        }

        #region Call from external process

        /// <summary>
        /// Called when a capture finishes. It first restores and focuses the window if it was
        /// flagged for that. A null or empty id stops there. Otherwise the capture is looked up in
        /// the visible list, then in the whole collection, and an id found in neither marks the
        /// list for a rebuild.
        /// </summary>
        public void NotifyCaptureResult(string inCaptureId)
        {
            if (mNeedNormalize)
            {
                mNeedNormalize = false;
                WindowState = FormWindowState.Normal;
                Native.SetForegroundWindow(Handle);
            }

            if (string.IsNullOrEmpty(inCaptureId))
            {
                return;
            }

            // A capture already on screen loses its cached thumbnails in both image lists, keyed
            // by image file name without extension. Invalidating the list makes
            // RetrieveVirtualItem request the row again and rebuild those images.
            CaptureItem capItem = mListTarget.Find((CaptureItem item) =>
            {
                return item.Folder.Equals(inCaptureId);
            });
            if (capItem != null)
            {
                string imageName = Path.GetFileNameWithoutExtension(capItem.ImageFileName);
                imageListLarge.Images.RemoveByKey(imageName);
                imageListSmall.Images.RemoveByKey(imageName);

                capItem.ReleaseCache();

                listCaptures.Invalidate();
                return;
            }

            // A capture that exists but is filtered out only needs its cache released, because it
            // has no row to repaint.
            foreach (CaptureItem cap in mCaptures)
            {
                if (cap.Folder.Equals(inCaptureId))
                {
                    capItem = cap;
                    break;
                }
            }
            if (capItem != null)
            {
                capItem.ReleaseCache();
                return;
            }

            mNeedUpdateList = true;
        }

        #endregion

        #region Private functions

        /// <summary>
        /// Returns the index of the capture whose Folder equals inItemId, or -1 for an empty id or
        /// no match. The cached last index is used only when both the id and the folder stored at
        /// that index still match. Otherwise the collection is scanned linearly. This method never
        /// updates the cache itself.
        /// </summary>
        int IndexOfItemIdFromAll(string inItemId)
        {
            int ret = -1;
            if (mLastItemId == inItemId
                && mCaptures.IsValidIndex(mLastIndex)
                && mCaptures[mLastIndex].Folder == inItemId)
            {
                ret = mLastIndex;
            }
            else if (!Common.IsEmptyString(inItemId))
            {
                for (int i = 0; i < mCaptures.Length; i++)
                {
                    if (mCaptures[i].Folder == inItemId)
                    {
                        ret = i;
                        break;
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Returns the folder id of the current capture item, or the empty string when there is
        /// none or the lookup throws.
        /// </summary>
        string GetFocusedItemId()
        {
            string focusedFolder = string.Empty;
            Common.IgnoreError(() =>
            {
                // フォーカスされたアイテムを探す
                CaptureItem item = this.GetCurrentCaptureItem();
                if (item != null)
                {
                    focusedFolder = item.Folder;
                }
                else
                {
                    focusedFolder = string.Empty;
                }
            });
            return focusedFolder;
        }

        void RefreshList()
        {
            // Clearing first also sets the virtual size to zero, so the list view never asks for
            // rows while mListTarget is being refilled.
            ClearList();

            string match = mSearchString;
            mListTarget.Clear();

            if (Common.IsEmptyString(match))
            {
                mListTarget.AddRange(mCaptures);
            }
            else
            {
                // One predicate is added for each search field that is checked, and "all" turns on
                // every field plus OCR text, which has no checkbox of its own. A capture is shown
                // if any predicate matches. The break keeps a capture from being added twice when
                // several fields match.
                List<Predicate<CaptureItem>> searchers = new List<Predicate<CaptureItem>> ();
                if (pdmSearchAll.Checked || pdmSearchTitle.Checked)
                {
                    searchers.Add(new CSTitleSearcher(match).Compare);
                }
                if (pdmSearchAll.Checked || pdmSearchMemo.Checked)
                {
                    searchers.Add(new CSStrInfoSearcher(CaptureItem.InfoKey.UserMemo, match).Compare);
                }
                if (pdmSearchAll.Checked || pdmSearchURL.Checked)
                {
                    searchers.Add(new CSStrInfoSearcher(CaptureItem.InfoKey.URL, match).Compare);
                }
                if (pdmSearchAll.Checked || pdmSearchDate.Checked)
                {
                    searchers.Add(new CSDateInfoSearcher(CaptureItem.InfoKey.Date, match).Compare);
                }
                if (pdmSearchAll.Checked || pdmSearchModified.Checked)
                {
                    searchers.Add(new CSModifiedSearcher(match).Compare);
                }
                if (pdmSearchAll.Checked || pdmSearchApplication.Checked)
                {
                    searchers.Add(new CSStrInfoSearcher(CaptureItem.InfoKey.Application, match).Compare);
                }
                if (pdmSearchAll.Checked || pdmSearchTextCapture.Checked)
                {
                    searchers.Add(new CSStrInfoSearcher(CaptureItem.InfoKey.TextCapture, match).Compare);
                }
                if (pdmSearchAll.Checked || pdmSearchWidth.Checked)
                {
                    searchers.Add(new CSIntInfoSearcher(CaptureItem.InfoKey.Width, match).Compare);
                }
                if (pdmSearchAll.Checked || pdmSearchHeight.Checked)
                {
                    searchers.Add(new CSIntInfoSearcher(CaptureItem.InfoKey.Height, match).Compare);
                }
                if (pdmSearchAll.Checked)
                {
                    searchers.Add(new CSStrInfoSearcher(CaptureItem.InfoKey.TextOCR, match).Compare);
                }

                foreach (CaptureItem item in mCaptures)
                {
                    foreach (var cond in searchers)
                    {
                        if (cond(item))
                        {
                            mListTarget.Add(item);
                            break;
                        }
                    }
                }
            }

            // Shows the plain total when every capture is listed, including a search that matches
            // them all. Otherwise it shows the match count and the total, e.g. 3 matches out of
            // 40.
            if (mCaptures.Length == mListTarget.Count)
            {
                statusCount.Text = string.Format("全{0}件", mCaptures.Length);
            }
            else
            {
                statusCount.Text = string.Format("{1}件見つかりました(全{0}件)", mCaptures.Length, mListTarget.Count);
            }

            // The size is set before virtual mode is turned on, the reverse of the order in
            // ClearList.
            listCaptures.VirtualListSize = mListTarget.Count;
            listCaptures.VirtualMode = true;
        }

        /// <summary>
        /// Sets the virtual size to zero and then leaves virtual mode, so the list view holds no
        /// row indices into mListTarget when that list is emptied.
        /// </summary>
        void ClearList()
        {
            // 元のデータを全部捨てる
            listCaptures.VirtualListSize = 0;
            listCaptures.VirtualMode = false;

            mListTarget.Clear();
        }

        /// <summary>
        /// Choosing the active sort key again flips the direction, and a new key starts ascending.
        /// The sort and list rebuild run inside ChangeListContents. The key and direction are then
        /// saved to settings at once.
        /// </summary>
        void SortList(string sortKey)
        {
            if (mCaptures.SortKey == sortKey)
            {
                mCaptures.Ascending = !mCaptures.Ascending;
            }
            else
            {
                mCaptures.SortKey = sortKey;
                mCaptures.Ascending = true;
            }
            
            ChangeListContents(()=>
                {
                    mCaptures.Sort();
                    RefreshList();
                });

            SatsuMemo.Properties.Settings.Default.ListSortAscending = mCaptures.Ascending;
            SatsuMemo.Properties.Settings.Default.ListSortKey = mCaptures.SortKey;
            SatsuMemo.Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Shows an ascending or descending arrow only on the menu item for the active sort key and
        /// clears the image on every other item.
        /// </summary>
        void UpdateSortMenu(ToolStripMenuItem item, string key)
        {
            if (mCaptures.SortKey != key)
            {
                item.Image = null;
                return;
            }

            if (mCaptures.Ascending)
            {
                item.Image = SatsuMemo.Properties.Resources.Ascending;
            }
            else
            {
                item.Image = SatsuMemo.Properties.Resources.Descending;
            }
        }

        /// <summary>
        /// Builds a virtual row only when none was supplied and the index maps to a capture.
        /// Thumbnails are made only for image keys missing from the lists, and the large one only
        /// outside Details view.
        /// </summary>
        void RetrieveVirtualItem(RetrieveVirtualItemEventArgs e)
        {
            CaptureItem capItem = GetCaptureItemFromListIndex(e.ItemIndex);
            if ((e.Item == null) && (capItem != null))
            {
                e.Item = new ListViewItem();

                string imageName = Path.GetFileNameWithoutExtension(capItem.ImageFileName);
                // 大きい画像を生成
                if (listCaptures.View != View.Details
                    && !listCaptures.LargeImageList.Images.ContainsKey(imageName)
                    && capItem.Thumbnail != null)
                {
                    // イメージリストに登録する
                    listCaptures.LargeImageList.Images.Add(imageName, MakeThumbnail(capItem.Thumbnail, listCaptures.LargeImageList.ImageSize));
                }
                // 小さい画像を生成
                if (!listCaptures.SmallImageList.Images.ContainsKey(imageName) && capItem.Thumbnail != null)
                {
                    listCaptures.SmallImageList.Images.Add(imageName, MakeThumbnail(capItem.Thumbnail, listCaptures.SmallImageList.ImageSize));
                }

                // イメージの再読込を防止
                capItem.Thumbnail = null;
                // The index comes from LargeImageList even in Details view. In that view
                // ViewIconSize points LargeImageList at imageListSmall, so the index is taken from
                // the small list.
                e.Item.ImageIndex = listCaptures.LargeImageList.Images.IndexOfKey(imageName);

                // The checkbox state mirrors the lock flag. The sub-items below must stay in the
                // list's column order: application, memo, date, width, height, text capture, URL
                // and last modified. Missing info values become empty strings.
                e.Item.Text = capItem.Title;
                e.Item.Checked = capItem.Locked;

                // 項目の追加
                // アプリケーション
                e.Item.SubItems.Add(Common.GetValueDef(capItem.Info, CaptureItem.InfoKey.Application, string.Empty));
                // メモ
                e.Item.SubItems.Add(Common.GetValueDef(capItem.Info, CaptureItem.InfoKey.UserMemo, string.Empty));
                // 日時
                e.Item.SubItems.Add(Common.GetValueDef(capItem.Info, CaptureItem.InfoKey.Date, string.Empty));
                // 幅
                e.Item.SubItems.Add(Common.GetValueDef(capItem.Info, CaptureItem.InfoKey.Width, string.Empty));
                // 高さ
                e.Item.SubItems.Add(Common.GetValueDef(capItem.Info, CaptureItem.InfoKey.Height, string.Empty));
                // テキストキャプチャ
                e.Item.SubItems.Add(Common.GetValueDef(capItem.Info, CaptureItem.InfoKey.TextCapture, string.Empty));
                // URL
                e.Item.SubItems.Add(Common.GetValueDef(capItem.Info, CaptureItem.InfoKey.URL, string.Empty));
                // 最終修正
                e.Item.SubItems.Add(capItem.LastModified.ToString());

            }
        }

        /// <summary>
        /// The default rendering still runs, and the marks are drawn over it for movie or locked
        /// captures.
        /// </summary>
        void DrawItem(DrawListViewItemEventArgs e)
        {
            e.DrawDefault = true;

            CaptureItem capItem = GetCaptureItemFromListIndex(e.ItemIndex);

            if (capItem != null)
            {
                // 動画またはロックならマークを表示
                if (capItem.IsMovie() || capItem.Locked)
                {
                    Point markAnchor = Point.Empty;
                    if (e.Item.ListView.View != View.Details)
                    {
                        Rectangle rect = e.Item.GetBounds(ItemBoundsPortion.Icon);
                        // In icon views the marks hang from the icon's bottom edge, 48 pixels
                        // right of its left edge, and 32 pixels less when the OS major version is
                        // below 6. In Details view the anchor is the icon's bottom-left corner.
                        markAnchor.X = rect.X + 48;
                        markAnchor.Y = rect.Bottom;
                        if (Environment.OSVersion.Version.Major < 6)
                        {
                            markAnchor.X -= 32;
                        }
                    }
                    else
                    {
                        Rectangle iconRect = e.Item.GetBounds(ItemBoundsPortion.Icon);
                        markAnchor.X = iconRect.X;
                        markAnchor.Y = iconRect.Bottom;
                    }

                    // ロックマーク
                    if (capItem.Locked)
                    {
                        Image img = SatsuMemo.Properties.Resources.protect_mark;
                        // Each mark is drawn with its bottom-right corner at the anchor, and the
                        // anchor then moves up by the mark's height so the next mark stacks above
                        // it. Example: anchor (148, 200) and a 16×16 lock mark give the rectangle
                        // (132, 184, 16, 16), and a movie mark would then be drawn from y=168.
                        Rectangle r = new Rectangle(markAnchor, img.Size);
                        r.X -= img.Width;
                        r.Y -= img.Height;
                        markAnchor.Y -= img.Height;
                        e.Graphics.DrawImage(img, r);
                    }

                    // 動画マーク
                    if (capItem.IsMovie())
                    {
                        Image img = SatsuMemo.Properties.Resources.movie_mark;
                        Rectangle r = new Rectangle(markAnchor, img.Size);

                        r.X -= img.Width;
                        r.Y -= img.Height;
                        markAnchor.Y -= img.Height;

                        e.Graphics.DrawImage(img, r);
                    }
                }
            }
        }

        /// <summary>
        /// Edit mode means only that the object editor panel has keyboard focus. Everything else
        /// counts as list mode.
        /// </summary>
        bool IsEditMode
        {
            get
            {
                return pnlObjectEditor.Focused;
            }
        }

        bool IsListMode
        {
            get
            {
                return !IsEditMode;
            }
        }

        bool IsListSelected
        {
            get
            {
                return listCaptures.SelectedIndices.Count > 0;
            }
        }

        /// <summary>
        /// Returns null instead of throwing when the index is outside the full collection.
        /// </summary>
        protected CaptureItem GetCaptureFromAll(int inIndex)
        {
            CaptureItem ret = null;
            if (mCaptures.IsValidIndex(inIndex))
            {
                ret = mCaptures[inIndex];
            }
            return ret;
        }

        /// <summary>
        /// An empty filtered list makes indices refer to the full collection directly. Otherwise
        /// the index must fall within mListTarget, or null is returned.
        /// </summary>
        protected CaptureItem GetCaptureItemFromListIndex(int inIndex)
        {
            CaptureItem ret = null;
            if (mListTarget.Count == 0)
            {
                ret = GetCaptureFromAll(inIndex);
            }
            else if (inIndex >= 0 && inIndex < mListTarget.Count)
            {
                ret = mListTarget[inIndex];
            }
            return ret;
        }

        /// <summary>
        /// Resolves all selected indices to captures before running the action. This way the action
        /// can change the list or its selection without disturbing the enumeration of
        /// SelectedIndices.
        /// </summary>
        void ForeachSelectedCaptureItem(Action<CaptureItem> inAction)
        {
            List<CaptureItem> selectedItems = new List<CaptureItem>();
            foreach (int index in listCaptures.SelectedIndices)
            {
                selectedItems.Add(GetCaptureItemFromListIndex(index));
            }
            foreach (CaptureItem item in selectedItems)
            {
                inAction(item);
            }
        }

        /// <summary>
        /// Works only in list mode with a selection. The edited capture's shapes are saved first,
        /// then each selected capture is exported to a temporary image file and put on the
        /// clipboard as an image and/or its path, plus a private format holding the path. Each pass
        /// replaces the clipboard, so with several items selected the last one remains.
        /// </summary>
        void ListItemToClipboard(bool copyText, bool copyImage)
        {
            if (IsListMode && IsListSelected)
            {
                SaveShapeObjects(mCurrentCaptureID);
                ForeachSelectedCaptureItem((item) =>
                {
                    DataObject data = new DataObject();
                    string outputFile = item.CreateImageFileForOutput(null);
                    using (Stream stream = File.OpenRead(outputFile))
                    {
                        if (copyImage)
                        {
                            // The clipboard gets a copy: an image read from a stream needs that
                            // stream open for its whole life.
                            using (Image image = Image.FromStream(stream))
                            {
                                data.SetImage(new Bitmap(image));
                            }
                        }
                        if (copyText)
                        {
                            data.SetText(outputFile);
                        }
                        // The exported file has to stay on disk while the clipboard refers to it,
                        // so it is deleted only when the application terminates.
                        data.SetData(cSatsumemoCopyFileId, outputFile);
                        Common.DeleteFileOnTerminate(outputFile);
                    }
                    Clipboard.Clear();
                    Clipboard.SetDataObject(data);
                    // The agent is told only when both text and image were copied.
                    if (copyText & copyImage)
                    {
                        NotifyCopyToClipboard();
                    }
                });
            }
        }

        /// <summary>
        /// Sends a notice to the helper agent. Errors, for example when no agent is running, are
        /// ignored.
        /// </summary>
        void NotifyCopyToClipboard()
        {
            Common.IgnoreError(() =>
            {
                AgentController.GetController("jp.co.bravonix.SatsuMemoAgent").NotifyCopyToClipboard();
            });
        }

        void NotifyMessage(string inMessage)
        {
            Common.IgnoreError(() =>
            {
                AgentController.GetController("jp.co.bravonix.SatsuMemoAgent").NotifyMessage(inMessage);
            });
        }

        #endregion

        #region UI Event Handlers

        private void menuSortAppName_Click(object sender, EventArgs e)
        {
            SortList(CaptureItem.InfoKey.Application);
        }

        private void menuSortDate_Click(object sender, EventArgs e)
        {
            SortList(CaptureItem.InfoKey.Date);
        }

        private void menuSortTitle_Click(object sender, EventArgs e)
        {
            SortList(CaptureItem.InfoKey.Title);
        }

        private void menuSortMemo_Click(object sender, EventArgs e)
        {
            SortList(CaptureItem.InfoKey.UserMemo);
        }

        private void menuSortWidth_Click(object sender, EventArgs e)
        {
            SortList(CaptureItem.InfoKey.Width);
        }

        private void menuSortHeight_Click(object sender, EventArgs e)
        {
            SortList(CaptureItem.InfoKey.Height);
        }

        private void menuSortTextCapture_Click(object sender, EventArgs e)
        {
            SortList(CaptureItem.InfoKey.TextCapture);
        }

        private void menuSortURL_Click(object sender, EventArgs e)
        {
            SortList(CaptureItem.InfoKey.URL);
        }

        /// <summary>
        /// Modified is a sort-only key, not an info key like the others.
        /// </summary>
        private void menuSortModified_Click(object sender, EventArgs e)
        {
            SortList(CaptureItem.SortKey.Modified);
        }

        /// <summary>
        /// Refreshes the arrow icons each time the menu opens, so they match the current key and
        /// direction.
        /// </summary>
        private void menuSortOrder_DropDownOpened(object sender, EventArgs e)
        {
            UpdateSortMenu(menuSortAppName, CaptureItem.InfoKey.Application);
            UpdateSortMenu(menuSortDate, CaptureItem.InfoKey.Date);
            UpdateSortMenu(menuSortHeight, CaptureItem.InfoKey.Height);
            UpdateSortMenu(menuSortMemo, CaptureItem.InfoKey.UserMemo);
            UpdateSortMenu(menuSortTitle, CaptureItem.InfoKey.Title);
            UpdateSortMenu(menuSortWidth, CaptureItem.InfoKey.Width);
            UpdateSortMenu(menuSortURL, CaptureItem.InfoKey.URL);
            UpdateSortMenu(menuSortTextCapture, CaptureItem.InfoKey.TextCapture);
            UpdateSortMenu(menuSortModified, CaptureItem.SortKey.Modified);
        }

        /// <summary>
        /// 0 means Details view. Any other value is the pixel width of the icons shown. The setter
        /// does nothing when the value is unchanged, except while mLoading is set, when the view is
        /// always reapplied.
        /// </summary>
        public int ViewIconSize
        {
            get
            {
                if (listCaptures.View == View.Details)
                {
                    return 0;
                }
                else
                {
                    return listCaptures.LargeImageList.ImageSize.Width;
                }
            }
            set
            {
                if (!mLoading && ViewIconSize == value)
                {
                    return;
                }

                // The state image list is taken off during the switch and put back at the end.
                listCaptures.StateImageList = null;

                if (value == 0)
                {
                    listCaptures.View = View.Details;
                    // Details view uses the small image list for large images too, which keeps the
                    // ImageIndex set by RetrieveVirtualItem valid.
                    listCaptures.LargeImageList = imageListSmall;
                    ChangeLayout(Orientation.Horizontal);
                }
                else
                {
                    // A size equal to the small list's is served from that list. Any other size
                    // resizes the large list, e.g. to 128×128, and clears it, because its existing
                    // images were built at the old size. RetrieveVirtualItem adds them again under
                    // their keys.
                    if (imageListSmall.ImageSize.Width == value)
                    {
                        listCaptures.LargeImageList = imageListSmall;
                    }
                    else
                    {
                        listCaptures.LargeImageList = imageListLarge;

                        imageListLarge.ImageSize = new Size(value, value);
                        imageListLarge.Images.Clear();
                    }
                    listCaptures.View = View.LargeIcon;
                    ChangeLayout(Orientation.Vertical);
                }

                listCaptures.StateImageList = ilCheckMark;
            }
        }

        /// <summary>
        /// Turning automatic zoom on disables both editor scrollbars and fits the zoom at once.
        /// Turning it off only enables the scrollbars again. Setting the current value does
        /// nothing.
        /// </summary>
        private bool AutoZoom
        {
            get
            {
                return mAutoZoom;
            }
            set
            {
                if (mAutoZoom != value)
                {
                    mAutoZoom = value;
                    hScrollEditor.Enabled = ! value;
                    vScrollEditor.Enabled = ! value;
                    if (mAutoZoom)
                    {
                        UpdateAutoZoom();
                    }
                }
            }
        }

        private float Zoom
        {
            get { return mZoom; }
            set 
            {
                // Clamps to the zoom control's own range, which is in percent: a Maximum of 800
                // allows at most 8.0 and a Minimum of 25 at least 0.25. The stored zoom therefore
                // always fits back into the control when it is multiplied by 100.
                value = Math.Max(Math.Min(value, trackZoom.TrackBar.Maximum / 100.0f), trackZoom.TrackBar.Minimum / 100.0f);
                // Only a real change updates the track bar in percent, e.g. 0.5 becomes 50, and
                // repaints the editor. The track bar update runs inside DoInternalChange.
                if (mZoom != value)
                {
                    mZoom = value;
                    DoInternalChange(()=>
                        {
                            trackZoom.TrackBar.Value = (int)(mZoom * 100);
                        });
                    pnlObjectEditor.Invalidate();
                }
            }
        }
        #endregion
    }
}
