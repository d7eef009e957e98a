/*
 * Runs the commands of the capture list: editing titles and capture info, setting the locked
 * (auto-delete) state of selected captures, duplicating captures, and importing image or PDF files
 * by dialog or by drag and drop. Commands that act on several captures go through
 * ForeachSelectedCaptureItem, and every change to an item's properties is followed by SaveInfo so
 * that it is written out. Duplicating and importing both collect the folders of the captures they
 * create and pass them to ListNewCaptures. ListNewCaptures reloads the collection, rebuilds the
 * list and selects the new entries. Drops that carry cSatsumemoDragId come from this list and are
 * refused as imports.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using SatsuMemoLib;

namespace SatsuMemo
{
	public partial class frmMain : frmBase
	{
		private void menuEditTitle_Click(object sender, EventArgs e)
		{
			if (listCaptures.FocusedItem != null)
				listCaptures.FocusedItem.BeginEdit();
		}

		private void キャプチャ情報の修正ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			CaptureItem item = GetCurrentCaptureItem();
			if (item == null) return;
			// The dialog edits the item. Only OK saves the info, and the list is rebuilt inside
			// ChangeListContents so that the edited info shows.
			using (dlgCaptureInfo dlg = new dlgCaptureInfo(item))
			{
				if (dlg.ShowDialog(this) == DialogResult.OK)
				{
					item.SaveInfo();
					ChangeListContents(() => RefreshList());
				}
			}
		}

		private void menuAutoDelete_DropDownOpened(object sender, EventArgs e)
		{
			CheckAutoDeleteMenu(menuDeleteUnlocked, menuDeleteLocked);
		}

		private void cmAutoDelete_DropDownOpened(object sender, EventArgs e)
		{
			CheckAutoDeleteMenu(cmDeleteUnlocked, cmDeleteLocked);
		}

		//選択したキャプチャがすべて同じ状態なら、その項目にチェックを付ける
		void CheckAutoDeleteMenu(ToolStripMenuItem inUnlocked, ToolStripMenuItem inLocked)
		{
			bool locked = false, unlocked = false;
			// Each selected capture sets one of the two flags, and a menu item is checked only
			// when every selected capture is on its side. Two locked captures and one unlocked
			// capture set both flags, so neither item is checked. With no selection both flags
			// stay false and both items are unchecked.
			ForeachSelectedCaptureItem(item => { if (item.Locked) locked = true; else unlocked = true; });
			inUnlocked.Checked = unlocked && !locked;
			inLocked.Checked = locked && !unlocked;
		}

		private void 自動削除するToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Auto-delete on maps to Locked=false and auto-delete off maps to Locked=true;
			// SetSelectedLocked saves each selected item.
			SetSelectedLocked(false);
		}

		private void 自動削除しないToolStripMenuItem_Click(object sender, EventArgs e)
		{
			SetSelectedLocked(true);
		}

		void SetSelectedLocked(bool inLocked)
		{
			ForeachSelectedCaptureItem(item =>
			{
				item.Locked = inLocked;
				item.SaveInfo();
			});
			// Repaints the list so the check marks show the new Locked states.
			listCaptures.Invalidate();
		}

		private void listCaptures_ItemChecked(object sender, ItemCheckedEventArgs e)
		{
			// 仮想アイテムの作成でもチェックが付くので、変わったときだけ保存する
			CaptureItem item = GetCaptureItemFromListIndex(e.Item.Index);
			if (item != null && item.Locked != e.Item.Checked)
			{
				item.Locked = e.Item.Checked;
				item.SaveInfo();
				listCaptures.Invalidate();
			}
		}

		private void cmDuplicateCapture_Click(object sender, EventArgs e)
		{
			// The current capture's shapes are saved first, so the files copied from its folder
			// match the editor.
			SaveShapeObjects(mCurrentCaptureID);

			// 新しいフォルダに画像を作り、残りのファイル（情報、図形の画像、動画など）をそのまま写す
			List<string> folders = new List<string>();
			ForeachSelectedCaptureItem(item =>
			{
				// CreateNew writes the image into a new folder under the root. The loop then
				// copies every other file and skips the source image, because the copy already has
				// its own.
				CaptureItem copy = CaptureItem.CreateNew(mCaptures.RootFolder, item.Image, item.Info);
				foreach (string file in Directory.GetFiles(item.Folder, "*", SearchOption.AllDirectories))
				{
					if (file == item.ImageFileName) continue;
					// The destination keeps the path relative to the source folder: source folder
					// R and file R\sub\a.dat give copy.Folder + \sub\a.dat. The subfolder is
					// created first, and an existing file is overwritten.
					string dest = copy.Folder + file.Substring(item.Folder.Length);
					Directory.CreateDirectory(Path.GetDirectoryName(dest));
					File.Copy(file, dest, true);
				}
				folders.Add(copy.Folder);
			});
			ListNewCaptures(folders);
		}

		private void menuImportFromFile_Click(object sender, EventArgs e)
		{
			// With Multiselect, FileNames holds every chosen path, and all of them are imported in
			// one call.
			openImportFileDialog.Multiselect = true;
			if (openImportFileDialog.ShowDialog(this) == DialogResult.OK)
			{
				ImportFiles(openImportFileDialog.FileNames);
			}
		}

		private void listCaptures_DragEnter(object sender, DragEventArgs e)
		{
			// 一覧から引き出したキャプチャは取り込まない
			e.Effect = e.Data.GetDataPresent(DataFormats.FileDrop) && !e.Data.GetDataPresent(cSatsumemoDragId) ? DragDropEffects.Copy : DragDropEffects.None;
		}

		private void listCaptures_DragDrop(object sender, DragEventArgs e)
		{
			// DragEnter has already limited the effect to file drops that did not start in this
			// list.
			ImportFiles((string[])e.Data.GetData(DataFormats.FileDrop));
		}

		//画像ファイルをそれぞれ新しいキャプチャにする（タイトルはファイル名）
		void ImportFiles(string[] inFiles)
		{
			List<string> folders = new List<string>();
			foreach (string file in inFiles)
			{
				// Files are dispatched by extension. A supported image type becomes one capture,
				// .pdf becomes one capture per page, and any other file is skipped without a
				// message.
				string ext = Path.GetExtension(file);
				if (isSupportedImageExt(ext))
				{
					// The loaded image is disposed as soon as CreateNew returns.
					using (Image image = CaptureItem.LoadImageFile(file))
					{
						var info = new Dictionary<string, string> { { CaptureItem.InfoKey.Title, Path.GetFileNameWithoutExtension(file) } };
						folders.Add(CaptureItem.CreateNew(mCaptures.RootFolder, image, info).Folder);
					}
				}
				else if (ext.ToLowerInvariant() == ".pdf")
				{
					folders.AddRange(ImportPDFFile(file));
				}
			}
			ListNewCaptures(folders);
		}

		//作ったキャプチャを一覧に読み込み、選択してフォーカスする
		void ListNewCaptures(List<string> inFolders)
		{
			// With nothing created, for example when every dropped file had an unsupported
			// extension, the list is left untouched.
			if (inFolders.Count == 0) return;
			// Reload has to run before RefreshList so that mListTarget contains the new folders,
			// which are then looked up by path.
			mCaptures.Reload();
			RefreshList();
			listCaptures.SelectedIndices.Clear();
			foreach (string folder in inFolders)
			{
				// A folder not found in mListTarget is skipped. Each folder that is found is added
				// to the selection and scrolled into view, and the last one found keeps the focus.
				int idx = mListTarget.FindIndex(item => item.Folder == folder);
				if (idx != -1)
				{
					listCaptures.FocusedItem = listCaptures.Items[idx];
					listCaptures.SelectedIndices.Add(idx);
					listCaptures.EnsureVisible(idx);
				}
			}
		}
	}
}
