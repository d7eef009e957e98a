using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using SatsuMemoLib;

namespace SatsuMemo
{
	public partial class frmMain : frmBase
	{
		private void btnSendToApp_ButtonClick(object sender, EventArgs e)
		{
			// TODO: Capture agent, screen capture and send to app
		}

		private void btnSendToApp_DropDownOpening(object sender, EventArgs e)
		{
			// TODO: Capture agent, screen capture and send to app
		}

		private void btnSendToApp_MouseEnter(object sender, EventArgs e)
		{
			// TODO: Capture agent, screen capture and send to app
		}

		//ウィンドウのプログラムのアイコン。見つからなければnull
		Icon GetApplicationIconFromWindow(IntPtr inWindowHandle)
		{
			throw new NotImplementedException("Capture agent, screen capture and send to app");
		}
	}
}
