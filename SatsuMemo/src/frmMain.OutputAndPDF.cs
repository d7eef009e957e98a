/*
 * Sets the options for output file names and image types, drags captures out as files, and saves
 * to and imports from PDF. The option handlers store a number in settings, save the settings, and
 * sync the checks on both the main menu and the list's context menu. Dragging and saving to PDF
 * first save the current capture's shapes and then create one output image per selected capture.
 * Importing renders each PDF page to a temporary PNG and makes one capture from it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using DebenuPDFLibraryDLL1016;
using SatsuMemoLib;

namespace SatsuMemo
{
	public partial class frmMain : frmBase
	{
		//出力ファイル名：0 自動採番、1 タイトル
		private void menuAutoGenerateFilename_Click(object sender, EventArgs e)
		{
			Properties.Settings.Default.OutputFilenameType = 0;
			Properties.Settings.Default.Save();
			UpdateOutputOptionMenu();
		}

		private void menuUseTitleForFilename_Click(object sender, EventArgs e)
		{
			Properties.Settings.Default.OutputFilenameType = 1;
			Properties.Settings.Default.Save();
			UpdateOutputOptionMenu();
		}

		//出力ファイル形式：0 自動（PNG/JPEGの小さい方）、1 PNG、2 JPEG
		private void menuOutputImageTypeAuto_Click(object sender, EventArgs e)
		{
			SetOutputImageType(0);
		}

		private void menuOutputImageTypePng_Click(object sender, EventArgs e)
		{
			SetOutputImageType(1);
		}

		private void menuOutputImageTypeJpeg_Click(object sender, EventArgs e)
		{
			SetOutputImageType(2);
		}

		private void SetOutputImageType(int inType)
		{
			Properties.Settings.Default.OutputImageType = inType;
			Properties.Settings.Default.Save();
			UpdateOutputOptionMenu();
		}

		//メニューと一覧のコンテキストメニューのチェックを設定に合わせる
		private void UpdateOutputOptionMenu()
		{
			int name = Properties.Settings.Default.OutputFilenameType;
			// One value sets the check on both menus. A value outside the listed ones leaves all
			// of its items unchecked.
			menuAutoGenerateFilename.Checked = cmAutoGenerateFilename.Checked = name == 0;
			menuUseTitleForFilename.Checked = cmUseTitleForFilename.Checked = name == 1;
			int type = Properties.Settings.Default.OutputImageType;
			menuOutputImageTypeAuto.Checked = cmOutputImageTypeAuto.Checked = type == 0;
			menuOutputImageTypePng.Checked = cmOutputImageTypePng.Checked = type == 1;
			menuOutputImageTypeJpeg.Checked = cmOutputImageTypeJpeg.Checked = type == 2;
		}

		//選択したキャプチャを出力ファイルとしてドラッグする
		private void listCaptures_ItemDrag(object sender, ItemDragEventArgs e)
		{
			SaveShapeObjects(mCurrentCaptureID);
			var files = new List<string>();
			ForeachSelectedCaptureItem(item => {
				// The files are registered with DeleteFileOnTerminate instead of being deleted
				// here, because the drop target reads them while the drag runs.
				var file = item.CreateImageFileForOutput(null);
				Common.DeleteFileOnTerminate(file);
				files.Add(file);
			});
			var data = new DataObject(DataFormats.FileDrop, files.ToArray());
			// This marker makes the list and the editor canvas refuse this drag as an import.
			data.SetData(cSatsumemoDragId, true);
			listCaptures.DoDragDrop(data, DragDropEffects.Copy);
		}

		//選択したキャプチャを1つ1ページでPDFに保存する
		private void menuSaveToPDF_Click(object sender, EventArgs e)
		{
			if (DialogResult.OK != savePDFFileDialog.ShowDialog(this)) return;

			SaveShapeObjects(mCurrentCaptureID);
			// A new library object is made for each save, and each capture becomes one page
			// through AddImagePage; each page's image file is deleted right after it is added.
			_QuickPDF = new PDFLibrary();
			ForeachSelectedCaptureItem(item => {
				var file = item.CreateImageFileForOutput(null);
				try {
					_QuickPDF.AddImagePage(file);
				}
				finally {
					Common.FileDelete(file);
				}
			});
			_QuickPDF.SaveToFile(savePDFFileDialog.FileName);
			NotifyMessage("保存しました");
		}

		//PDFファイルの1ページを1つの新しいキャプチャにする（タイトルはファイル名とページ番号）。作ったフォルダを返す
		private List<string> ImportPDFFile(string inFile)
		{
			var folders = new List<string>();
			_QuickPDF = new PDFLibrary();
			_QuickPDF.LoadFromFile(inFile);
			// Pages are numbered from 1 and rendered at 96 DPI, so a three-page a.pdf gives the
			// titles "a.pdf - 1" to "a.pdf - 3".
			for (int page = 1; page <= _QuickPDF.PageCount(); page++) {
				var png = Common.MakeTemporaryFilename("{0}.png");
				try {
					_QuickPDF.RenderPageToFile(page, 96, png);
					using (var image = CaptureItem.LoadImageFile(png)) {
						var info = new Dictionary<string, string>();
						info[CaptureItem.InfoKey.Title] = string.Format("{0} - {1}", Path.GetFileName(inFile), page);
						folders.Add(CaptureItem.CreateNew(mCaptures.RootFolder, image, info).Folder);
					}
				}
				finally {
					// The temporary PNG is deleted whether or not loading the image or creating
					// the capture succeeds.
					Common.FileDelete(png);
				}
			}
			return folders;
		}
	}
}
