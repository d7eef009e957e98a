using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using SatsuMemoLib;

namespace SatsuMemo
{
	public partial class frmMain : frmBase
	{
		private void cmbFontName_TextChanged(object sender, EventArgs e)
		{
			// TODO: Style toolbar, monochrome and rotation
		}

		private void cmbFontSize_TextChanged(object sender, EventArgs e)
		{
			// TODO: Style toolbar, monochrome and rotation
		}

		private void toolStripButton1_CheckStateChanged(object sender, EventArgs e)
		{
			// TODO: Style toolbar, monochrome and rotation
		}

		private void toolStripButton2_CheckStateChanged(object sender, EventArgs e)
		{
			// TODO: Style toolbar, monochrome and rotation
		}

		private void btnUnderline_CheckStateChanged(object sender, EventArgs e)
		{
			// TODO: Style toolbar, monochrome and rotation
		}

		private void btnForeColor_Click(object sender, EventArgs e)
		{
			// TODO: Style toolbar, monochrome and rotation
		}

		private void btnForeColor_DropDownOpening(object sender, EventArgs e)
		{
			// TODO: Style toolbar, monochrome and rotation
		}

		private void btnForeColor_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{
			// TODO: Style toolbar, monochrome and rotation
		}

		private void btnForeColor_Paint(object sender, PaintEventArgs e)
		{
			// TODO: Style toolbar, monochrome and rotation
		}

		private void cmCrayonLine_Click(object sender, EventArgs e)
		{
			// TODO: Style toolbar, monochrome and rotation
		}

		private void btnBackColor_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{
			// TODO: Style toolbar, monochrome and rotation
		}

		private void btnBackColor_Paint(object sender, PaintEventArgs e)
		{
			// TODO: Style toolbar, monochrome and rotation
		}

		private void toolStripComboBox1_TextChanged(object sender, EventArgs e)
		{
			// TODO: Style toolbar, monochrome and rotation
		}

		private void menuMonochrome_Click(object sender, EventArgs e)
		{
			// TODO: Style toolbar, monochrome and rotation
		}

		private void cmMonochrome_Click(object sender, EventArgs e)
		{
			// TODO: Style toolbar, monochrome and rotation
		}

		private void menuRotate90_Click(object sender, EventArgs e)
		{
			// TODO: Style toolbar, monochrome and rotation
		}

		private void menuRotate270_Click(object sender, EventArgs e)
		{
			// TODO: Style toolbar, monochrome and rotation
		}

		void DrawStyleMenu(Graphics inGraphics, Rectangle inRect, ColorStyle inStyle)
		{
			// TODO: Style toolbar, monochrome and rotation
		}

		void makeColorLRUMenu(ToolStripSplitButton inButton, List<Color> inColors)
		{
			// TODO: Style toolbar, monochrome and rotation
		}
	}
}
