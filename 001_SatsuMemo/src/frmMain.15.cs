using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using SatsuMemoLib;

namespace SatsuMemo
{
	public partial class frmMain : frmBase
	{
		private void cmGotoStartFrame_Click(object sender, EventArgs e)
		{
			// TODO: Movie captures: preview, trimming, display time, snapshot, encoding
		}

		private void cmObjectStartFrame_Click(object sender, EventArgs e)
		{
			// TODO: Movie captures: preview, trimming, display time, snapshot, encoding
		}

		private void cmObjectEndFrame_Click(object sender, EventArgs e)
		{
			// TODO: Movie captures: preview, trimming, display time, snapshot, encoding
		}

		private void cmObjectClearTime_Click(object sender, EventArgs e)
		{
			// TODO: Movie captures: preview, trimming, display time, snapshot, encoding
		}

		private void pnlRange_Paint(object sender, PaintEventArgs e)
		{
			// TODO: Movie captures: preview, trimming, display time, snapshot, encoding
		}

		private void cmTakeSnapshot_Click(object sender, EventArgs e)
		{
			// TODO: Movie captures: preview, trimming, display time, snapshot, encoding
		}
	}
}
