using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using SatsuMemoLib;

namespace SatsuMemo
{
	public partial class frmMain : frmBase
	{
		private void menuEditTitle_Click(object sender, EventArgs e)
		{
			// TODO: Capture list: sort, search, rename, info, delete, duplicate, lock, auto-delete, import
		}

		private void キャプチャ情報の修正ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// TODO: Capture list: sort, search, rename, info, delete, duplicate, lock, auto-delete, import
		}

		private void menuAutoDelete_DropDownOpened(object sender, EventArgs e)
		{
			// TODO: Capture list: sort, search, rename, info, delete, duplicate, lock, auto-delete, import
		}

		private void cmAutoDelete_DropDownOpened(object sender, EventArgs e)
		{
			// TODO: Capture list: sort, search, rename, info, delete, duplicate, lock, auto-delete, import
		}

		private void 自動削除するToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// TODO: Capture list: sort, search, rename, info, delete, duplicate, lock, auto-delete, import
		}

		private void 自動削除しないToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// TODO: Capture list: sort, search, rename, info, delete, duplicate, lock, auto-delete, import
		}

		private void listView1_ItemChecked(object sender, ItemCheckedEventArgs e)
		{
			// TODO: Capture list: sort, search, rename, info, delete, duplicate, lock, auto-delete, import
		}

		private void cmDuplicateCapture_Click(object sender, EventArgs e)
		{
			// TODO: Capture list: sort, search, rename, info, delete, duplicate, lock, auto-delete, import
		}

		private void menuImportFromFile_Click(object sender, EventArgs e)
		{
			// TODO: Capture list: sort, search, rename, info, delete, duplicate, lock, auto-delete, import
		}

		private void listView1_DragEnter(object sender, DragEventArgs e)
		{
			// TODO: Capture list: sort, search, rename, info, delete, duplicate, lock, auto-delete, import
		}

		private void listView1_DragDrop(object sender, DragEventArgs e)
		{
			// TODO: Capture list: sort, search, rename, info, delete, duplicate, lock, auto-delete, import
		}
	}
}
