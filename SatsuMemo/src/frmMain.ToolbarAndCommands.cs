/*
 * Connects the main form's toolbar, drop-down and context-menu commands to the editor and the
 * capture list. The form reads the current drawing attributes from the toolbar controls, or from
 * the last object in mSelected, and writes the selection's values back to those controls.
 * Double-clicks on the editor panel trim the clip area, centre the view through the scroll bars,
 * or open an inline text box over a text object. The search drop-downs keep the "All" item
 * consistent with the nine field filters. The update check reads key=value lines from a web
 * endpoint and compares the version it gets with the running assembly's version.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Diagnostics;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Reflection;
using System.Xml.Serialization;
using System.Linq;
using System.Net;
using System.Web;
using SatsuMemoLib;
using WMPLib;
using SatsuMemo.Properties;
using Google.Apis.Auth.OAuth2;
using Google.Apis.YouTube.v3;
using Google.Apis.Services;
using Google.Apis.Upload;
using Google.Apis.Util;
using Google.Apis.YouTube.v3.Data;
using System.Runtime.CompilerServices;
using Google.Api.Gax.Grpc;
using Google.Protobuf;
using Grpc.Auth;
using Grpc.Core;
using Google.Cloud.Vision.V1;

namespace SatsuMemo
{
	public partial class frmMain : frmBase
	{
		/// <summary>
		/// Each FindLast scans from the end of mSelected and stops at the first match, so the last
		/// selected object that has a value wins. Null Font, LineWidth -1 and Transparent ForeColor
		/// count as unset. For example, with a selection of [A with a font, B without], the toolbar
		/// shows A's font. An empty selection leaves every control unchanged.
		/// </summary>
		protected void SelectPropertiesToToolbar()
		{
			mSelected.FindLast(obj =>
				{
					if (obj.Font != null)
					{
						FontToToolBar(obj.Font);
						return true;
					}
					return false;
				});

			mSelected.FindLast(obj =>
				{
					if (obj.LineWidth != -1)
					{
						UpdateUIState(udLineWidth, () => udLineWidth.Text = obj.LineWidth.ToString());
						return true;
					}
					return false;
				});

			mSelected.FindLast(obj =>
				{
					if (obj.ForeColor != Color.Transparent)
					{
						btnForeColor.ForeColor = obj.ForeColor;
						return true;
					}
					return false;
				});

			mSelected.FindLast(obj =>
				{
					if (obj is DOText)
					{
						BackColorToControl((obj as DOText).BackColor);
						return true;
					}
					return false;
				});

			// The predicate always returns true, so only the last selected object supplies the
			// shadow state.
			mSelected.FindLast(
				obj =>
				{
					UpdateUIState(btnShadow, () => btnShadow.Checked = obj.Shadow);
					UpdateUIState(menuShadowDistance.TrackBar, () => menuShadowDistance.TrackBar.Value = obj.ShadowDistance);
					return true;
				});

			mSelected.FindLast(
				obj =>
				{
					UpdateUIState(btnOutline, () => btnOutline.Checked = obj.Outline);
					UpdateUIState(menuOutlineWidth.TrackBar, () => menuOutlineWidth.TrackBar.Value = obj.OutlineWidth);
					return true;
				});
		}

		/// <summary>
		/// Splits a colour between two controls: the button shows it fully opaque and the slider
		/// holds its alpha. For example, ARGB(128,255,0,0) gives a red button and a slider value of
		/// 128. CurrentBackColor joins the two back together.
		/// </summary>
		private Color BackColorToControl(Color theColor)
		{
			btnBackColor.ForeColor = Color.FromArgb(255, theColor);
			UpdateUIState(sliderBackAlpha.TrackBar, () => sliderBackAlpha.TrackBar.Value = theColor.A);
			return theColor;
		}

		/// <summary>
		/// Builds a new Font on every read, so the caller owns it and must dispose it, as the
		/// text-editor path does with using. If the size text doesn't parse, for example "abc", the
		/// size falls back to mDefaultFont.Size. The font is measured in pixels.
		/// </summary>
		protected Font CurrentFont
		{
			get
			{
				float fSize;
				if (!float.TryParse(cmbFontSize.Text, out fSize))
					fSize = mDefaultFont.Size;

				FontStyle fStyle = FontStyle.Regular;
				if (btnBold.Checked)
					fStyle |= FontStyle.Bold;
				if (btnItalic.Checked)
					fStyle |= FontStyle.Italic;
				if (btnUnderline.Checked)
					fStyle |= FontStyle.Underline;

				return new Font(cmbFontName.Text, fSize, fStyle, GraphicsUnit.Pixel);
			}
		}
		protected Color CurrentForeColor
		{
			get { return btnForeColor.ForeColor; }
		}
		protected int CurrentForeStyle
		{
			// On an empty selection, LastOrDefault gives null, the ?. yields null, and ?? falls
			// back to the default. The shadow and outline getters below work the same way.
			get { return mSelected.LastOrDefault()?.LineStyle ?? mDefaultForeStyle; }
		}
		protected bool CurrentShadow
		{
			get { return mSelected.LastOrDefault()?.Shadow ?? mDefaultShadow; }
		}
		protected Color CurrentShadowColor
		{
			get { return mSelected.LastOrDefault()?.ShadowColor ?? mDefaultShadowColor; }
		}
		protected int CurrentShadowDistance
		{
			get { return mSelected.LastOrDefault()?.ShadowDistance ?? mDefaultShadowDistance; }
		}
		protected int CurrentShadowAngle
		{
			get { return mSelected.LastOrDefault()?.ShadowAngle ?? mDefaultShadowAngle; }
		}
		protected bool CurrentOutline
		{
			get { return mSelected.LastOrDefault()?.Outline ?? mDefaultOutline; }
		}
		protected Color CurrentOutlineColor
		{
			get { return mSelected.LastOrDefault()?.OutlineColor ?? mDefaultOutlineColor; }
		}
		protected int CurrentOutlineWidth
		{
			get { return mSelected.LastOrDefault()?.OutlineWidth ?? mDefaultOutlineWidth; }
		}
		protected Color CurrentBackColor
		{
			get { return Color.FromArgb(sliderBackAlpha.TrackBar.Value, btnBackColor.ForeColor); }
		}
		protected float CurrentLineWidth
		{
			get
			{
				float fLineWidth;
				// A non-numeric entry in the up-down box falls back to mDefaultLineWidth.
				if (!float.TryParse(udLineWidth.Text, out fLineWidth))
					fLineWidth = mDefaultLineWidth;
				return fLineWidth;
			}
		}

		private void menuSaveAreaAll_Click(object sender, EventArgs e)
		{
			Common.GAUserAction(sender, Common.ScreenName.MainForm, Common.FunctionName.SaveAreaAll);

			CaptureItem item = GetCurrentCaptureItem();
			if (null != item)
			{
				// An empty ClipArea already means the whole image, so no undo entry is pushed for
				// a change that would do nothing.
				if (!item.ClipArea.IsEmpty)
				{
					// The undo push comes before ClipArea is reset, so it records the area as it
					// stood before the change.
					PushToUndoListAndClearRedoList();
					item.ClipArea = Rectangle.Empty;
					mClipAreaChanged = true;
					ObjSelectionChanged();
				}
			}
		}

		private void workerListupDeletableTempFiles_DoWork(object sender, DoWorkEventArgs e)
		{
			// Runs on the worker thread. The file listing happens here, and only the scheduling of
			// deletions is marshalled to the UI thread.
			var delList = Common.GetUnmodifiedFilesSinceLastBoot(Common.GetTemporaryFolder());

			if (InvokeRequired)
			{
				var action = new Common.Action(() =>
					{
						delList.ForEach(f => Common.DeleteFileOnTerminate(f));
					});
				// Cancellation is checked just before the Invoke. If InvokeRequired is false,
				// nothing is scheduled at all.
				if (!workerListupDeletableTempFiles.CancellationPending)
					Invoke(action);
			}
		}

		private void listCaptures_AfterLabelEdit(object sender, LabelEditEventArgs e)
		{
			CaptureItem currentItem = GetCaptureItemFromListIndex(e.Item);
			// WinForms passes a null Label when the user cancels the edit, so a null or empty
			// label keeps the existing title.
			if ((null != currentItem)
				&& !Common.IsEmptyString(e.Label))
			{
				currentItem.Info[CaptureItem.InfoKey.Title] = e.Label;
				currentItem.SaveInfo();
			}
		}

		private void pnlObjectEditor_DoubleClick(object sender, EventArgs e)
		{
			// The double-click does one of three things by drag mode: trim in Trimming mode,
			// centre the view in Scroll mode, or otherwise edit text inline when exactly one
			// DOText is selected.
			if (CurrentDragMode == DragMode.Trimming)
			{
				CaptureItem item = GetCurrentCaptureItem();
				if (null != item)
				{
					PushToUndoListAndClearRedoList();
					PointF devPnt = pnlObjectEditor.PointToClient(Control.MousePosition);
					if (SetAdjustedClipArea(item, devPnt))
					{
						MakePointToCenter(devPnt);
						ObjSelectionChanged();
					}
				}
			}
			else if (CurrentDragMode == DragMode.Scroll)
			{
				PointF devPnt = pnlObjectEditor.PointToClient(Control.MousePosition);
				MakePointToCenter(devPnt);
			}
			else
			{
				if (mSelected.Count == 1 && mSelected[0] is DOText)
				{
					CaptureItem item = GetCurrentCaptureItem();
					if (null != item)
					{
						DOText doText = (DOText)mSelected[0];
						textEditor.Tag = doText;
						textEditor.Text = doText.Text;

						textEditor.ForeColor = doText.ForeColor;
						// CurrentFont returns a new Font, which is disposed once it has been
						// copied. The editor font is scaled by Zoom so the text matches its size
						// on screen; for example, 16 px at zoom 1.5 becomes 24 px.
						using (Font orgFont = CurrentFont)
						{
							textEditor.Font = new Font(orgFont.FontFamily, orgFont.Size * Zoom, orgFont.Style, orgFont.Unit);
						}

						// The image-to-paint matrix turns the text frame into panel coordinates,
						// so the TextBox overlays the object.
						using (Matrix mtx = GetImageToPaintMatrix(item.Image.Size))
						{
							var rcpDev = Common.ToDeviceRect(mtx, doText.Frame);
							textEditor.Bounds = Rectangle.Round(rcpDev);
						}

						// Puts the caret at the end of the text with nothing selected.
						textEditor.Select(textEditor.Text.Length, 0);
						textEditor.Visible = true;
						textEditor.Focus();
					}
				}
			}
		}

		/// <summary>
		/// Builds a rectangle half the size of the view, centred on the click. For example, with an
		/// 800x600 view and a click at (400,300), the corners are (200,150) and (600,450) in device
		/// space. The inverted paint matrix then maps them into image space. The result is applied
		/// only if the click falls on the image; otherwise it returns false and ClipArea stays as
		/// it was.
		/// </summary>
		bool SetAdjustedClipArea(CaptureItem item, PointF devPoint)
		{
			SizeF imgSz = item.Image.Size;
			SizeF viewSz = pnlObjectEditor.Size;
			PointF[] pnt = new PointF[3];
			pnt[0] = devPoint;
			pnt[1] = PointF.Add(pnt[0], new SizeF(-viewSz.Width / 4, -viewSz.Height / 4));
			pnt[2] = PointF.Add(pnt[1], new SizeF(viewSz.Width / 2, viewSz.Height / 2));
			RectangleF rcImg;
			using (Matrix mtx = GetImageToPaintMatrix(item.Image.Size))
			{
				// Inverting the matrix turns the mapping around, from panel pixels back to image
				// coordinates.
				mtx.Invert();
				mtx.TransformPoints(pnt);
			}
			// The image bounds are tested centred on the origin; for example, a 1000x800 image
			// spans (-500,-400) to (500,400). The transformed click point is compared in that
			// space.
			rcImg = new RectangleF(PointF.Empty, item.Image.Size);
			rcImg.Offset(-item.Image.Width / 2f, -item.Image.Height / 2f);

			bool isTrimmed = false;
			if (rcImg.Contains(pnt[0]))
			{
				isTrimmed = true;
				var rc = Common.RectFromPoint(pnt[1], pnt[2]);
				item.ClipArea = Rectangle.Round(rc);
				mClipAreaChanged = true;
			}

			return isTrimmed;
		}

		private void MakePointToCenter(PointF devPoint)
		{
			CaptureItem item = GetCurrentCaptureItem();
			if (null != item)
			{
				// devPoint becomes an offset from the panel's centre.
				devPoint.X -= (pnlObjectEditor.Width / 2f);
				devPoint.Y -= (pnlObjectEditor.Height / 2f);

				SizeF actualSize = item.Image.Size;

				// unitHScroll is the number of pixels per scroll unit: the scrollable extent
				// (panel plus scaled image, minus 32) divided by the usable range (Maximum −
				// Minimum − LargeChange). For example, with an 800 px panel, a 1000 px image at
				// zoom 1 and a range of 0–200 with LargeChange 20, that is 1768/180, about 9.82. A
				// click 200 px right of centre with Value 50 gives 50 + 20.4 + 90 = 160.4.
				float unitHScroll = (pnlObjectEditor.Width + actualSize.Width * Zoom - 32) / (hScrollEditor.Maximum - hScrollEditor.Minimum - hScrollEditor.LargeChange);
				float newHScrollValue = hScrollEditor.Value + devPoint.X / unitHScroll + (hScrollEditor.Maximum + hScrollEditor.Minimum - hScrollEditor.LargeChange) / 2f;

				float unitVScroll = (pnlObjectEditor.Height + actualSize.Height * Zoom - 32) / (vScrollEditor.Maximum - vScrollEditor.Minimum - vScrollEditor.LargeChange);
				float newVScrollValue = vScrollEditor.Value + devPoint.Y / unitVScroll + (vScrollEditor.Maximum + vScrollEditor.Minimum - vScrollEditor.LargeChange) / 2f;

				// The cast truncates the value, which is then clamped to [Minimum, Maximum −
				// LargeChange], the highest position a user can reach by scrolling. In the example
				// above, that gives 160.
				hScrollEditor.Value = Math.Max(Math.Min((int)newHScrollValue, hScrollEditor.Maximum - hScrollEditor.LargeChange), hScrollEditor.Minimum);
				vScrollEditor.Value = Math.Max(Math.Min((int)newVScrollValue, vScrollEditor.Maximum - vScrollEditor.LargeChange), vScrollEditor.Minimum);
			}
		}

		private void menuRegisterLicense_Click(object sender, EventArgs e)
		{
			Common.GAUserAction(sender, Common.ScreenName.MainForm, Common.FunctionName.ShowRegisterLicense);
			RegisterLicense();
		}
		/// <summary>
		/// Returns true only when the dialog closes with OK. On OK it drops each capture's composed
		/// image and thumbnail, and empties both image lists, so the list view holds no old images,
		/// and then asks for a repaint.
		/// </summary>
		bool RegisterLicense()
		{
			bool isUpdated = false;
			using (dlgLicense dlg = new dlgLicense())
			{
				if (DialogResult.OK == dlg.ShowDialog(this))
				{
					foreach (var item in mCaptures)
					{
						item.ClearComposedImage();
						item.ClearThumbnail();
					}

					imageListLarge.Images.Clear();
					imageListSmall.Images.Clear();
					listCaptures.Invalidate();

					isUpdated = true;
				}
			}
			return isUpdated;
		}

		private void pdmDesktop_Click(object sender, EventArgs e)
		{
			Common.GAUserAction(sender, Common.ScreenName.MainForm, Common.FunctionName.CaptureDesktop);

			// The three capture-mode items act as radio buttons. The checked item tells btnCapture
			// which capture to repeat.
			pdmDesktop.Checked = true;
			pdmActive.Checked = false;
			pdmSelect.Checked = false;
			menuCaptureDesktop.PerformClick();
		}

		private void pdmActive_Click(object sender, EventArgs e)
		{
			Common.GAUserAction(sender, Common.ScreenName.MainForm, Common.FunctionName.CaptureActiveWindow);

			pdmDesktop.Checked = false;
			pdmActive.Checked = true;
			pdmSelect.Checked = false;
			menuCaptureActiveWindow.PerformClick();
		}

		private void pdmSelect_Click(object sender, EventArgs e)
		{
			Common.GAUserAction(sender, Common.ScreenName.MainForm, Common.FunctionName.CaptureSelect);

			pdmDesktop.Checked = false;
			pdmActive.Checked = false;
			pdmSelect.Checked = true;
			menuCaptureSelect.PerformClick();
		}

		private void btnCapture_ButtonClick(object sender, EventArgs e)
		{
			Common.GAUserAction(sender, Common.ScreenName.MainForm, Common.FunctionName.CaptureSnap);

			// If no mode item is checked, the main button does nothing.
			if (pdmDesktop.Checked)
				menuCaptureDesktop.PerformClick();
			else if (pdmActive.Checked)
				menuCaptureActiveWindow.PerformClick();
			else if (pdmSelect.Checked)
				menuCaptureSelect.PerformClick();
		}

		private void btnSearch_ButtonClick(object sender, EventArgs e)
		{
			Common.GAUserAction(sender, Common.ScreenName.MainForm, Common.FunctionName.Search);

			mSearchString = textSearch.Text;

			// The term is removed and then re-inserted at index 0, so the history lists it once,
			// most recent first. An empty term is not added, but the list is still refreshed.
			if (!string.IsNullOrEmpty(mSearchString))
			{
				textSearch.Items.Remove(mSearchString);
				textSearch.Items.Insert(0, mSearchString);
			}
			RefreshList();
			// The selection handler is called directly so the display follows the filtered list.
			listCaptures_SelectedIndexChanged(this, EventArgs.Empty);
		}

		private void btnClearSearchResult_Click(object sender, EventArgs e)
		{
			Common.GAUserAction(sender, Common.ScreenName.MainForm, Common.FunctionName.ClearSearch);

			mSearchString = string.Empty;
			RefreshList();
			listCaptures_SelectedIndexChanged(this, EventArgs.Empty);
		}

		private void textSearch_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (e.KeyChar == '\r')
			{
				btnSearch.PerformButtonClick();
				// Marking the Enter key handled stops it from being processed further by the box.
				e.Handled = true;
			}
		}

		private void pdmSearchTitle_CheckStateChanged(object sender, EventArgs e)
		{
			AdjustSearchAllState();
		}

		/// <summary>
		/// "All" is checked exactly when none of the nine field filters is checked. For example,
		/// checking Memo unchecks All, and unchecking the last filter checks All again.
		/// </summary>
		private void AdjustSearchAllState()
		{
			if (Array.Exists(new ToolStripMenuItem[]
					{
						pdmSearchTitle, pdmSearchApplication, pdmSearchTextCapture, pdmSearchURL, pdmSearchMemo,
						pdmSearchHeight, pdmSearchWidth, pdmSearchDate, pdmSearchModified,
					},
					v => v.Checked))
				pdmSearchAll.Checked = false;
			else
				pdmSearchAll.Checked = true;
		}

		private void pdmSearchApplication_CheckStateChanged(object sender, EventArgs e)
		{
			AdjustSearchAllState();
		}

		private void pdmSearchTextCapture_CheckStateChanged(object sender, EventArgs e)
		{
			AdjustSearchAllState();
		}

		private void pdmSearchURL_CheckStateChanged(object sender, EventArgs e)
		{
			AdjustSearchAllState();
		}

		private void pdmSearchMemo_CheckStateChanged(object sender, EventArgs e)
		{
			AdjustSearchAllState();
		}

		private void pdmSearchHeight_CheckStateChanged(object sender, EventArgs e)
		{
			AdjustSearchAllState();
		}

		private void pdmSearchWidth_CheckStateChanged(object sender, EventArgs e)
		{
			AdjustSearchAllState();
		}

		private void pdmSearchDate_CheckStateChanged(object sender, EventArgs e)
		{
			AdjustSearchAllState();
		}

		private void pdmSearchModified_CheckStateChanged(object sender, EventArgs e)
		{
			AdjustSearchAllState();
		}

		private void pdmSearchAll_Click(object sender, EventArgs e)
		{
			Common.GAUserAction(sender, Common.ScreenName.MainForm, Common.FunctionName.SearchSetting);

			pdmSearchAll.Checked = true;
			// Each uncheck raises CheckStateChanged, which calls AdjustSearchAllState. Because no
			// filter is left checked, All stays checked.
			Array.ForEach(
				new ToolStripMenuItem[]
				{
					pdmSearchTitle, pdmSearchApplication, pdmSearchTextCapture, pdmSearchURL, pdmSearchMemo,
					pdmSearchHeight, pdmSearchWidth, pdmSearchDate, pdmSearchModified,
				},
				item => item.Checked = false);
		}

		private void cmRenameCapture_Click(object sender, EventArgs e)
		{
			Common.GAUserAction(Common.ScreenName.MainForm, Common.FunctionName.Rename, Common.UIName.ContextMenu);

			// Label editing ends in listCaptures_AfterLabelEdit, which saves the new title.
			if (listCaptures.FocusedItem != null)
				listCaptures.FocusedItem.BeginEdit();
		}

		private void cmEditCaptureInfo_Click(object sender, EventArgs e)
		{
			Common.GAUserAction(Common.ScreenName.MainForm, Common.FunctionName.EditCaptureInfo, Common.UIName.ContextMenu);

			menuEditCaptureInfo.PerformClick();
		}

		private void cmCopyAsText_Click(object sender, EventArgs e)
		{
			Common.GAUserAction(Common.ScreenName.MainForm, Common.FunctionName.CopyAsText, Common.UIName.ContextMenu);

			// The two flags select the text format or the bitmap format.
			ListItemToClipboard(true, false);
		}

		private void cmCopyAsBitmap_Click(object sender, EventArgs e)
		{
			Common.GAUserAction(Common.ScreenName.MainForm, Common.FunctionName.CopyAsBitmap, Common.UIName.ContextMenu);

			ListItemToClipboard(false, true);
		}

		private void pdmRectangle_Click(object sender, EventArgs e)
		{
			Common.GAUserAction(sender, Common.ScreenName.MainForm, Common.FunctionName.Rectangle);

			// Rectangle and Ellipse are mutually exclusive. btnShape then starts drawing with the
			// shape that is checked.
			pdmEllipse.Checked = false;
			pdmRectangle.Checked = true;
			btnShape.PerformButtonClick();
		}

		private void pdmEllipse_Click(object sender, EventArgs e)
		{
			Common.GAUserAction(sender, Common.ScreenName.MainForm, Common.FunctionName.Ellipse);

			pdmEllipse.Checked = true;
			pdmRectangle.Checked = false;
			btnShape.PerformButtonClick();
		}

		private void cmClearObject_Click(object sender, EventArgs e)
		{
			Common.GAUserAction(Common.ScreenName.MainForm, Common.FunctionName.DeleteObject, Common.UIName.ContextMenu);

			if (textEditor.Visible)
			{
				// With no selection, one character after the caret is selected, so clearing it
				// works like the Delete key. Otherwise the selected text is removed.
				if (textEditor.SelectionLength == 0)
					textEditor.SelectionLength = 1;
				textEditor.SelectedText = string.Empty;
			}
			else if (IsEditMode)
			{
				ClearObjects();
			}
		}

		private void cmCopyObject_Click(object sender, EventArgs e)
		{
			Common.GAUserAction(Common.ScreenName.MainForm, Common.FunctionName.Copy, Common.UIName.ContextMenu);

			CopyObjects();
		}

		private void cmPasteObject_Click(object sender, EventArgs e)
		{
			Common.GAUserAction(Common.ScreenName.MainForm, Common.FunctionName.Paste, Common.UIName.ContextMenu);

			PasteObjects();
		}

		private void cmOpenSourceURL_Click(object sender, EventArgs e)
		{
			Common.GAUserAction(Common.ScreenName.MainForm, Common.FunctionName.Browse, Common.UIName.ContextMenu);

			var item = GetCurrentCaptureItem();
			if (null != item)
			{
				string val = Common.GetValueDef(item.Info, CaptureItem.InfoKey.URL, string.Empty);
				// The URL entry can hold several lines. Only the first, trimmed line is used, and
				// an empty result opens nothing.
				val = val.Split(new[] { '\n' })[0].Trim();
				if (!string.IsNullOrEmpty(val))
				{
					// Process.Start hands the URL to the shell. Any exception is ignored.
					Common.IgnoreError(() => Process.Start(val));
				}
			}
		}

		private void cmCopySourceURL_Click(object sender, EventArgs e)
		{
			Common.GAUserAction(Common.ScreenName.MainForm, Common.FunctionName.CopySourceURL, Common.UIName.ContextMenu);

			var item = GetCurrentCaptureItem();
			if (null != item)
			{
				string val = Common.GetValueDef(item.Info, CaptureItem.InfoKey.URL, string.Empty);
				// As in cmOpenSourceURL_Click, only the first line of the URL entry is copied.
				val = val.Split(new[] { '\n' })[0].Trim();

				Clipboard.Clear();
				Clipboard.SetText(val);
			}
		}

		private void menuHomePage_Click(object sender, EventArgs e)
		{
			Common.GAUserAction(sender, Common.ScreenName.MainForm, Common.FunctionName.Website);
			// A failure to launch the browser is swallowed, as it is for the registration page
			// below.
			Common.IgnoreError(() => Process.Start("http://www.vendor.example/"));
		}

		private void menuUserReg_Click(object sender, EventArgs e)
		{
			Common.GAUserAction(sender, Common.ScreenName.MainForm, Common.FunctionName.About);
			Common.IgnoreError(() => Process.Start("http://www.vendor.example/satsumemo/regist_pro2.html"));
		}

		private void menuBuy_Click(object sender, EventArgs e)
		{
			Common.GAUserAction(sender, Common.ScreenName.MainForm, Common.FunctionName.Buy);
			AppUtils.OpenBuyPage();
		}

		private void menuCheckUpdate_Click(object sender, EventArgs e)
		{
			Common.GAUserAction(sender, Common.ScreenName.MainForm, Common.FunctionName.CheckUpdate);
			// The message is shown whenever UpdateCheck returns false.
			if (!UpdateCheck())
				MessageBox.Show(this, "現在ご利用の製品は最新版です", ProductName);
		}

		/// <summary>
		/// Sends the URL-encoded OS name and license key as query parameters and collects the reply
		/// line by line. A network error is swallowed and leaves the list empty. The method returns
		/// true only when the server reports a newer version, whatever the user answers to the
		/// prompt.
		/// </summary>
		private bool UpdateCheck()
		{
			var result = new List<string>();
			Common.IgnoreError(() =>
				{
					var osVer = Environment.OSVersion;
					string osName = Common.GetOSInfo();
					var http = WebRequest.Create(string.Format("http://www.vendor.example/satsumemo/updatecheck_pro2/updatecheck.cgi?os={0}&key={1}", HttpUtility.UrlEncode(osName), HttpUtility.UrlEncode(ProductLicense.GetKey())));
					using (var res = http.GetResponse())
					using (Stream s = res.GetResponseStream())
					using (StreamReader sr = new StreamReader(s))
						while (!sr.EndOfStream)
							result.Add(sr.ReadLine());
				});

			bool updaterExists = false;
			// If the first line contains the invalid-key marker, the user is told and the
			// application terminates.
			if (result.Count > 0 && result[0].Contains("Invalid_License_Key"))
			{
				MessageBox.Show(this, "このシリアル番号は無効です", ProductName);
				Terminate();
			}
			else
			{
				Common.IgnoreError(() =>
				{
					string version = GetValueFromUpdateInfo(result, "version");
					string date = GetValueFromUpdateInfo(result, "date");
					string url = GetValueFromUpdateInfo(result, "url");
					// All three values must be present before the check time is saved. A malformed
					// version string makes the Version constructor throw, and IgnoreError catches
					// it.
					if (!string.IsNullOrEmpty(version) && !string.IsNullOrEmpty(date) && !string.IsNullOrEmpty(url))
					{
						Settings.Default.LastUpdateCheck = DateTime.Now;
						Settings.Default.Save();
						Version curVer = Assembly.GetExecutingAssembly().GetName().Version;
						Version latestVer = new Version(version);
						if (curVer < latestVer)
						{
							updaterExists = true;
							string msg = string.Format("最新バージョンが見つかりました\r\n\r\nバージョン：{0}\r\n更新日：{1}\r\n\r\nダウンロードページを表示しますか？", version, date);
							if (MessageBox.Show(this, msg, ProductName, MessageBoxButtons.YesNo) == DialogResult.Yes)
							{
								Uri downloadUri;
								// The download page opens only when the URL is absolute and uses
								// http or https.
								if (Uri.TryCreate(url, UriKind.Absolute, out downloadUri)
									&& (downloadUri.Scheme == Uri.UriSchemeHttp || downloadUri.Scheme == Uri.UriSchemeHttps))
									Process.Start(downloadUri.AbsoluteUri);
							}
						}
					}
				});
			}
			return updaterExists;
		}

		private static string GetValueFromUpdateInfo(List<string> result, string inKey)
		{
			string key = inKey + "=";
			string value = result.Find(s => s.StartsWith(key, StringComparison.CurrentCultureIgnoreCase));
			if (!string.IsNullOrEmpty(value))
				value = value.Substring(key.Length);
			return value;
		}

		private void btnMark_DropDownOpening(object sender, EventArgs e)
		{
			// The index wraps every 20 marks; for example, mMarkCount 23 selects item 3.
			CheckMarkPullDown(btnMark.DropDownItems[mMarkCount % 20] as ToolStripMenuItem);
		}

		private void btnBackColor_Click(object sender, EventArgs e)
		{
			Common.GAUserAction(sender, Common.ScreenName.MainForm, Common.FunctionName.BackColor);
			// A background colour is refused while any DOFigure is selected, and a warning is
			// shown instead.
			if (mSelected.Exists(item => item is DOFigure))
			{
				ShowDOFigureBackColorWarning();
				return;
			}

			// The dialog starts with the button's colour, but the last selected DOText's own
			// BackColor replaces it if there is one.
			colorDialog1.Color = btnBackColor.ForeColor;
			mSelected.FindLast(obj => 
				{
					bool isApplied = false;
					if (obj is DOText)
					{
						colorDialog1.Color = (obj as DOText).BackColor;
						isApplied = true;
					}
					return isApplied;
				});
			if (DialogResult.OK == colorDialog1.ShowDialog(this))
			{
				ChangeObjectBackColor(colorDialog1.Color);
			}
		}
	}
}
