/*
 * Sends each selected capture to Evernote as a note, once the API is usable and the user is
 * verified. The current capture's shapes are saved first. Then each item's output image file is
 * attached to a note in the notebook from settings, with the item's title, and the file is deleted
 * afterwards.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using SatsuMemoLib;

namespace SatsuMemo
{
	public partial class frmMain : frmBase
	{
		private void menuSavetoEvernote_Click(object sender, EventArgs e)
		{
			// Without a usable sign-in the options dialog opens on the Evernote tab. Sending goes on
			// only if it closes with OK and the sign-in now works.
			ENLib.ENConnect enconnect = AppUtils.StandardENConnect();
			if (!enconnect.CanUseAPI() || !enconnect.VerifyUser())
			{
				MessageBox.Show(this, "Evernoteへの送信が許可されていません。\n設定画面で認証してください。", this.ProductName);
				using (var dlg = new dlgOption())
				{
					dlg.OpenEvernoteTab();
					if (DialogResult.OK != dlg.ShowDialog(this))
					{
						return;
					}
				}
				// The connection is rebuilt after the dialog and checked again.
				enconnect = AppUtils.StandardENConnect();
				if (!enconnect.CanUseAPI() || !enconnect.VerifyUser())
				{
					return;
				}
			}
			SaveShapeObjects(this.mCurrentCaptureID);
			ForeachSelectedCaptureItem(item =>
			{
				var file = item.CreateImageFileForOutput();
				try
				{
					// 本文はメモと参照元URL、その後に画像
					StringBuilder sb = new StringBuilder();
					// The note text is the user memo, a blank line and the source URL. A missing
					// key gives an empty line.
					sb.AppendLine(Common.GetValueDef(item.Info, CaptureItem.InfoKey.UserMemo, String.Empty));
					sb.AppendLine();
					sb.AppendLine(Common.GetValueDef(item.Info, CaptureItem.InfoKey.URL, String.Empty));
					enconnect.CreateNote(Properties.Settings.Default.EvernoteNotebook, item.Title, sb.ToString(), file);
					NotifyMessage("Evernoteに送信しました");
				}
				finally
				{
					// The temporary output file is deleted even when CreateNote throws.
					Common.FileDelete(file);
				}
			});
		}
	}
}
