using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using SatsuMemoLib;

namespace SatsuMemo
{
	public partial class frmMain : frmBase
	{
		private void menuAutoGenerateFilename_Click(object sender, EventArgs e)
		{
			// TODO: Outputs: composed image, output file, clipboard, save to disk, mail, drag out
		}

		private void menuUseTitleForFilename_Click(object sender, EventArgs e)
		{
			// TODO: Outputs: composed image, output file, clipboard, save to disk, mail, drag out
		}

		private void menuOutputImageTypeAuto_Click(object sender, EventArgs e)
		{
			// TODO: Outputs: composed image, output file, clipboard, save to disk, mail, drag out
		}

		private void menuOutputImageTypePng_Click(object sender, EventArgs e)
		{
			// TODO: Outputs: composed image, output file, clipboard, save to disk, mail, drag out
		}

		private void menuOutputImageTypeJpeg_Click(object sender, EventArgs e)
		{
			// TODO: Outputs: composed image, output file, clipboard, save to disk, mail, drag out
		}

		private void listView1_ItemDrag(object sender, ItemDragEventArgs e)
		{
			// TODO: Outputs: composed image, output file, clipboard, save to disk, mail, drag out
		}

		private void menuSaveToPDF_Click(object sender, EventArgs e)
		{
			// TODO: PDF export and import
		}
	}
}
