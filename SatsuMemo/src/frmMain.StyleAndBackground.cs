/*
 * Applies the toolbar's font, foreground color and pattern, background color and line width to the
 * selected shape objects; when nothing is selected it stores them as defaults for new shapes. Each
 * change to a selection pushes an undo entry first and invalidates pnlObjectEditor. Objects
 * without the property (null Font, Transparent ForeColor, LineWidth -1) are skipped. Recent colors
 * and color-style pairs become drop-down items marked by their Tag type. Monochrome display and
 * rotation of the capture background are handled here, with the gray copy cached per source image.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

using SatsuMemoLib;

namespace SatsuMemo
{
	public partial class frmMain : frmBase
	{
		#region フォント
		private void cmbFontName_TextChanged(object sender, EventArgs e)
		{
			ChangeFont(sender);
		}

		private void cmbFontSize_TextChanged(object sender, EventArgs e)
		{
			ChangeFont(sender);
		}

		private void btnBold_CheckStateChanged(object sender, EventArgs e)
		{
			ChangeFont(sender);
		}

		private void btnItalic_CheckStateChanged(object sender, EventArgs e)
		{
			ChangeFont(sender);
		}

		private void btnUnderline_CheckStateChanged(object sender, EventArgs e)
		{
			ChangeFont(sender);
		}

		//ツールバーのフォントを選択中の文字に適用する。選択が無ければ新しい文字の既定にする。
		//起動中にフォント名と大きさの欄を埋めるときは、保存してあった既定を保つ
		void ChangeFont(object sender)
		{
			// Changes made to the controls by code, and those made while loading, neither create
			// an undo entry nor alter the default.
			if (IsControlUpdating(sender) || mLoading)
				return;
			if (mSelected.Count > 0)
			{
				// The undo snapshot is taken before the change, so undo restores the previous
				// fonts.
				PushToUndoListAndClearRedoList();
				mSelected.ForEach(obj => { if (obj.Font != null) obj.Font = CurrentFont; });
				pnlObjectEditor.Invalidate();
			}
			else
			{
				mDefaultFont = CurrentFont;
			}
		}
		#endregion

		#region 文字色・線色
		private void btnForeColor_Click(object sender, EventArgs e)
		{
			// The dialog opens on the current color; the current style is kept with the chosen
			// color.
			colorDialog1.Color = CurrentForeColor;
			if (DialogResult.OK == colorDialog1.ShowDialog(this))
			{
				ChangeForeColorStyle(colorDialog1.Color, CurrentForeStyle);
			}
		}

		private void btnForeColor_DropDownOpening(object sender, EventArgs e)
		{
			// 最近使った色とスタイルを、スタイルメニューの後ろに並べ直す
			for (int i = btnForeColor.DropDownItems.Count - 1; i >= 0; i--)
			{
				// Only items tagged with a ColorStyle are recent entries, so the fixed style items
				// stay. Walking from the end keeps RemoveAt from skipping items.
				if (btnForeColor.DropDownItems[i].Tag is ColorStyle)
					btnForeColor.DropDownItems.RemoveAt(i);
			}
			foreach (ColorStyle colorStyle in StringToColorStyleList(SatsuMemo.Properties.Settings.Default.ForeColorStyleLRU))
			{
				ToolStripMenuItem item = new ToolStripMenuItem(ColorTranslator.ToHtml(colorStyle.color)) { Tag = colorStyle };
				// Each item paints its own swatch. The lambda captures that iteration's
				// colorStyle.
				item.Paint += (S, E) => DrawStyleMenu(E.Graphics, new Rectangle(Point.Empty, item.Size), colorStyle);
				btnForeColor.DropDownItems.Add(item);
			}
		}

		private void btnForeColor_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{
			if (e.ClickedItem.Tag is ColorStyle colorStyle)
			{
				ChangeForeColorStyle(colorStyle.color, colorStyle.style);
			}
		}

		private void btnForeColor_Paint(object sender, PaintEventArgs e)
		{
			DrawForeColorButton(e.Graphics, btnForeColor);
		}

		//線のスタイル（Tag 0 が単色、1.. がパターン）
		private void cmCrayonLine_Click(object sender, EventArgs e)
		{
			// Convert accepts the Tag whether it holds a number or a numeric string.
			ChangeForeColorStyle(CurrentForeColor, Convert.ToInt32(((ToolStripItem)sender).Tag));
		}

		/// <summary>
		/// 色とスタイルを選択中の図形に適用する（選択が無ければ既定にする）。組み合わせは最近使った一覧に入る。
		/// </summary>
		void ChangeForeColorStyle(Color inColor, int inStyle)
		{
			// The button shows the new color even when the color only becomes the default.
			btnForeColor.ForeColor = inColor;
			if (mSelected.Count > 0)
			{
				PushToUndoListAndClearRedoList();
				// 前景色を持たない項目（Transparent）はそのまま
				mSelected.ForEach(obj => { if (obj.ForeColor != Color.Transparent) { obj.ForeColor = inColor; obj.LineStyle = inStyle; } });
				pnlObjectEditor.Invalidate();
			}
			else
			{
				mDefaultForeColor = inColor;
				mDefaultForeStyle = inStyle;
			}
			btnForeColor.Invalidate();

			// Settings are written only when AddColorStyleToLRU returns a different string.
			var newColorLRU = AddColorStyleToLRU(SatsuMemo.Properties.Settings.Default.ForeColorStyleLRU, inColor, inStyle);
			if (SatsuMemo.Properties.Settings.Default.ForeColorStyleLRU != newColorLRU)
			{
				SatsuMemo.Properties.Settings.Default.ForeColorStyleLRU = newColorLRU;
				SatsuMemo.Properties.Settings.Default.Save();
			}
		}

		//メニュー項目の左に、色とスタイルの見本を描く
		void DrawStyleMenu(Graphics inGraphics, Rectangle inRect, ColorStyle inStyle)
		{
			var rect = inRect;
			// The swatch is a square as tall as the item, at its left edge; a 22-pixel-high item
			// gets a 22x22 box.
			rect.Width = rect.Height;
			// NoStyle draws a solid fill. Any other style tiles the 8x8 pattern image through a
			// TextureBrush.
			using (Image tile = (inStyle.style == ForeStyle.NoStyle) ? null : DrawObject.ColorPattern(inStyle.style, inStyle.color))
			using (Brush brush = (tile == null) ? (Brush)new SolidBrush(inStyle.color) : new TextureBrush(tile))
			{
				inGraphics.FillRectangle(brush, rect);
				inGraphics.DrawRectangle(Pens.Black, rect);
			}
		}
		#endregion

		#region 背景色
		private void btnBackColor_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{
			if (e.ClickedItem.Tag is Color color)
			{
				ChangeObjectBackColor(color);
			}
		}

		private void btnBackColor_Paint(object sender, PaintEventArgs e)
		{
			DrawBackColorButton(e.Graphics, btnBackColor);
		}

		/// <summary>
		/// 分割ボタンのドロップダウンに、最近使った色を一色一項目で並べる（Tag が Color）。
		/// ボタン固有の項目は残す。
		/// </summary>
		void makeColorLRUMenu(ToolStripSplitButton inButton, List<Color> inColors)
		{
			for (int i = inButton.DropDownItems.Count - 1; i >= 0; i--)
			{
				// A Color tag marks a recent-color entry; items with any other Tag belong to the
				// button and are kept.
				if (inButton.DropDownItems[i].Tag is Color)
					inButton.DropDownItems.RemoveAt(i);
			}
			foreach (Color color in inColors)
			{
				ToolStripMenuItem item = new ToolStripMenuItem(ColorTranslator.ToHtml(color)) { Tag = color };
				item.Paint += (S, E) => DrawColorMenuBlock(E.Graphics, new Rectangle(Point.Empty, item.Size), color);
				inButton.DropDownItems.Add(item);
			}
		}
		#endregion

		#region 線の太さ
		private void udLineWidth_TextChanged(object sender, EventArgs e)
		{
			if (IsControlUpdating(sender))
				return;
			if (mSelected.Count > 0)
			{
				PushToUndoListAndClearRedoList();
				// Items that report -1 have no line and are left alone.
				mSelected.ForEach(obj => { if (obj.LineWidth != -1) obj.LineWidth = CurrentLineWidth; });
				pnlObjectEditor.Invalidate();
			}
			else
			{
				mDefaultLineWidth = CurrentLineWidth;
			}
		}
		#endregion

		#region 背景のモノクロ化と回転
		private void menuMonochrome_Click(object sender, EventArgs e)
		{
			ToggleMonochrome();
		}

		private void cmMonochrome_Click(object sender, EventArgs e)
		{
			ToggleMonochrome();
		}

		//選択中のキャプチャの背景をモノクロにする／戻す。図形の保存と一緒に情報ファイルへ保存される
		void ToggleMonochrome()
		{
			CaptureItem item = GetCurrentCaptureItem();
			if (item != null)
			{
				// Only the item's flag changes here. The change flags tell other code to save it
				// and to reset masks.
				item.Monochrome = !item.Monochrome;
				mMonochromeChanged = true;
				mNeedResetMask = true;
				// 一覧のサムネイル（合成画像）も作り直させる
				item.ClearThumbnail();
				pnlObjectEditor.Invalidate();
			}
		}

		/// <summary>
		/// The image the cached gray copy was made from, compared by reference.
		/// </summary>
		Image mMonochromeSource;
		Image mMonochromeImage;

		//エディタに表示する背景。モノクロ化されていればグレーにした画像（元の画像が変わるまで使い回す）
		Image GetEditorBackground(CaptureItem inItem, Image inImage)
		{
			if (!inItem.Monochrome)
				return inImage;
			// A different background instance rebuilds the gray copy; the same instance reuses it.
			if (mMonochromeSource != inImage)
			{
				// Disposes the previous gray copy; with null, the using block does nothing.
				using (mMonochromeImage) { }
				mMonochromeImage = CaptureItem.MakeMonochrome(inImage);
				mMonochromeSource = inImage;
			}
			return mMonochromeImage;
		}

		private void menuRotate90_Click(object sender, EventArgs e)
		{
			RotateBackground(RotateFlipType.Rotate90FlipNone);
		}

		private void menuRotate270_Click(object sender, EventArgs e)
		{
			RotateBackground(RotateFlipType.Rotate270FlipNone);
		}

		/// <summary>
		/// 選択中のキャプチャの背景画像を回転してファイルに保存する。図形はそのまま残る。
		/// </summary>
		void RotateBackground(RotateFlipType inRotate)
		{
			CaptureItem item = GetCurrentCaptureItem();
			if (item == null)
				return;
			// Shapes are saved before the image file and its info change.
			SaveShapeObjects(mCurrentCaptureID);
			using (Image image = CaptureItem.LoadImageFile(item.ImageFileName))
			{
				image.RotateFlip(inRotate);
				// The file is overwritten as PNG. Width and height are rewritten because a quarter
				// turn swaps them, so 800x600 becomes 600x800.
				image.Save(item.ImageFileName, ImageFormat.Png);
				item.Info[CaptureItem.InfoKey.Width] = image.Width.ToString();
				item.Info[CaptureItem.InfoKey.Height] = image.Height.ToString();
			}
			item.SaveInfo();
			// 画像とサムネイルを読み直させる
			item.ReleaseCache();
			mNeedRotateUpdate = true;
			mNeedResetMask = true;
			// Both image lists key thumbnails by the image file name without its extension, so
			// removing the key drops the stale thumbnail.
			string key = Path.GetFileNameWithoutExtension(item.ImageFileName);
			imageListLarge.Images.RemoveByKey(key);
			imageListSmall.Images.RemoveByKey(key);
			listCaptures.Invalidate();
			if (AutoZoom)
			{
				UpdateAutoZoom();
			}
			// 保存範囲のハンドルを新しい画像の大きさで作り直す
			ObjSelectionChanged();
		}
		#endregion
	}
}
