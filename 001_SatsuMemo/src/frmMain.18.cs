using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using SatsuMemoLib;

namespace SatsuMemo
{
	public partial class frmMain : frmBase
	{
		private void cmOCR_Click(object sender, EventArgs e)
		{
			// TODO: OCR: read the text of a capture
		}

		bool CanExecuteOCR()
		{
			throw new NotImplementedException("OCR: read the text of a capture");
		}

		void ExecuteOCR()
		{
			// TODO: OCR: read the text of a capture
		}
	}
}
