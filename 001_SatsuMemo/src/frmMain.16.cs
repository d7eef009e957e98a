using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using SatsuMemoLib;

namespace SatsuMemo
{
	public partial class frmMain : frmBase
	{
		private void menuSavetoEvernote_Click(object sender, EventArgs e)
		{
			// TODO: Evernote: sign-in, notebook choice, send to Evernote
		}
	}
}
