/*
 * Holds the editor's drag modes, defaults and the work done when the application is idle.
 * ProcessIdle reloads the list when mNeedUpdateList is set, follows the focused capture, and
 * refreshes the thumbnail whenever AutoSaveObjects returns true. The owner-drawn capture list
 * draws items through DrawItem and leaves sub-items and column headers to default drawing. With
 * nothing selected, DefaultPropertiesToToolbar shows the style for new shapes on the toolbar.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using SatsuMemoLib;
using SatsuMemo.Properties;

namespace SatsuMemo
{
	public partial class frmMain : frmBase
	{
		//ドラッグ操作の種類
		enum DragMode
		{
			Select,
			Scroll,
			Trimming,
		}

		//前景のスタイル（LineStyle）の値
		static class ForeStyle
		{
			public const int NoStyle = 0;
			public const int Hatch = 1;
		}

		DragMode CurrentDragMode
		{
			get
			{
				// The mode comes from the draw button that is down: scroll, trimming, or select
				// for any other button.
				if (mDownDrawButton == btnDragScroll) return DragMode.Scroll;
				if (mDownDrawButton == btnTrimming) return DragMode.Trimming;
				return DragMode.Select;
			}
		}

		private void ProcessIdle()
		{
			// 保存フォルダが変わったら一覧を読み直す（選択とフォーカスは保つ）
			if (mNeedUpdateList)
			{
				// The flag is cleared before the reload, so one request causes one reload.
				mNeedUpdateList = false;
				ChangeListContents(() =>
				{
					mCaptures.Reload();
					RefreshList();
				});
			}
			FollowFocusedCapture();
			if (AutoSaveObjects(mCurrentCaptureID))
			{
				AutoUpdateThumbnail(mCurrentCaptureID);
			}
		}

		private void listCaptures_RetrieveVirtualItem(object sender, RetrieveVirtualItemEventArgs e)
		{
			RetrieveVirtualItem(e);
		}

		private void listCaptures_DrawItem(object sender, DrawListViewItemEventArgs e)
		{
			DrawItem(e);
		}

		private void listCaptures_DrawSubItem(object sender, DrawListViewSubItemEventArgs e)
		{
			e.DrawDefault = true;
		}

		private void listCaptures_DrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e)
		{
			e.DrawDefault = true;
		}

		bool HasMovieFiles(CaptureItem inItem)
		{
			return inItem.IsMovie();
		}

		//取り込みダイアログの画像形式か
		bool isSupportedImageExt(string inExt)
		{
			// A null extension counts as empty, and case is ignored, so .PNG passes while .jpeg
			// and .tiff do not.
			switch ((inExt ?? string.Empty).ToLowerInvariant())
			{
				case ".jpg":
				case ".png":
				case ".bmp":
				case ".gif":
				case ".tif":
					return true;
			}
			return false;
		}

		//選択が無いときは、新しい図形のスタイルをツールバーに表示する
		void DefaultPropertiesToToolbar()
		{
			FontToToolBar(mDefaultFont);
			UpdateUIState(udLineWidth, () => udLineWidth.Text = mDefaultLineWidth.ToString());
			btnForeColor.ForeColor = mDefaultForeColor;
			BackColorToControl(mDefaultBackColor);
			UpdateUIState(btnShadow, () => btnShadow.Checked = mDefaultShadow);
			UpdateUIState(menuShadowDistance.TrackBar, () => menuShadowDistance.TrackBar.Value = mDefaultShadowDistance);
			UpdateUIState(btnOutline, () => btnOutline.Checked = mDefaultOutline);
			UpdateUIState(menuOutlineWidth.TrackBar, () => menuOutlineWidth.TrackBar.Value = mDefaultOutlineWidth);
		}

		void FontToToolBar(Font inFont)
		{
			UpdateUIState(cmbFontName, () => cmbFontName.Text = inFont.Name);
			UpdateUIState(cmbFontSize, () => cmbFontSize.Text = inFont.Size.ToString());
			UpdateUIState(btnBold, () => btnBold.Checked = inFont.Bold);
			UpdateUIState(btnItalic, () => btnItalic.Checked = inFont.Italic);
			UpdateUIState(btnUnderline, () => btnUnderline.Checked = inFont.Underline);
		}

		//送信ボタンには最後に選んだ送り先のアイコンを表示する
		void UpdateSendToAppIcon()
		{
			// Without a last chosen client, or when its window gives no icon, the built-in
			// SendToApp image is used.
			Icon icon = _LastSelectedAPIClient == null ? null : GetApplicationIconFromWindow(_LastSelectedAPIClient.WindowHandle);
			btnSendToApp.Image = icon != null ? icon.ToBitmap() : Resources.SendToApp;
		}
	}
}
