/*
 * Sends the current image to external applications reported by the agent controller, and selects
 * captures that the agent creates. The split button remembers the last chosen client in
 * _LastSelectedAPIClient. Its drop-down is rebuilt on each opening from GetAPIClients, grouped by
 * application, with each group's icon taken from the program that owns the first client's window.
 * FocusCapture finds a capture by folder id in mListTarget and selects it.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using SatsuMemoLib;

namespace SatsuMemo
{
	public partial class frmMain : frmBase
	{
		//最後に選んだ送り先に送る。まだ無ければ送り先の一覧を開く
		private void btnSendToApp_ButtonClick(object sender, EventArgs e)
		{
			if (_LastSelectedAPIClient != null)
			{
				SendImageToAPIClient(_LastSelectedAPIClient);
			}
			else
			{
				btnSendToApp.ShowDropDown();
			}
		}

		//送り先をアプリケーションごとに並べる（一覧のコンテキストメニューと同じ）
		private void btnSendToApp_DropDownOpening(object sender, EventArgs e)
		{
			// Cleared first because the items are rebuilt on every opening.
			btnSendToApp.DropDownItems.Clear();
			var clients = GetAPIClients(AgentController.GetController("jp.co.bravonix.SatsuMemoAgent"));
			// Clients are grouped by AppName; the group's icon comes from the first client's
			// window.
			foreach (var appkind in clients.GroupBy(client => client.AppName))
			{
				var appMenu = new ToolStripMenuItem(String.Format("{0}に送る", appkind.Key));
				var icon = GetApplicationIconFromWindow(appkind.First().WindowHandle);
				if (icon != null)
				{
					appMenu.Image = icon.ToBitmap();
				}
				btnSendToApp.DropDownItems.Add(appMenu);

				// An application with one client gets one clickable item. Several clients become a
				// submenu with one item per client title. In both cases Tag carries the client for
				// sendToAppItem_Click.
				if (appkind.Count() == 1)
				{
					appMenu.Click += new EventHandler(sendToAppItem_Click);
					appMenu.Tag = appkind.First();
				}
				else
				{
					foreach (var client in appkind)
					{
						var submenuitem = new ToolStripMenuItem(SatsuMemoAPI.GetClientTitle(client));
						submenuitem.Click += new EventHandler(sendToAppItem_Click);
						submenuitem.Tag = client;
						appMenu.DropDownItems.Add(submenuitem);
					}
				}
			}
		}

		private void btnSendToApp_MouseEnter(object sender, EventArgs e)
		{
			// Shows the button text until a client has been chosen, then names the client a click
			// would send to.
			btnSendToApp.ToolTipText = _LastSelectedAPIClient == null ? btnSendToApp.Text : String.Format("{0}に送る", SatsuMemoAPI.GetClientTitle(_LastSelectedAPIClient));
		}

		//ウィンドウのプログラムのアイコン。見つからなければnull
		Icon GetApplicationIconFromWindow(IntPtr inWindowHandle)
		{
			Icon icon = null;
			Common.IgnoreError(() =>
			{
				uint processId;
				GetWindowThreadProcessId(inWindowHandle, out processId);
				// Any exception here, such as the process having exited, leaves icon null.
				icon = Icon.ExtractAssociatedIcon(Process.GetProcessById((int)processId).MainModule.FileName);
			});
			return icon;
		}

		//エージェントが作ったキャプチャを一覧に出してフォーカスする
		internal void FocusCapture(string inCaptureId)
		{
			ProcessIdle();
			int index = mListTarget.FindIndex(item => item.Folder == inCaptureId);
			if (index != -1)
			{
				listCaptures.SelectedIndices.Clear();
				listCaptures.FocusedItem = listCaptures.Items[index];
				listCaptures.SelectedIndices.Add(index);
				listCaptures.EnsureVisible(index);
			}
		}
	}
}
