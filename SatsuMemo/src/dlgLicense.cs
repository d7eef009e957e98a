/*
 * Registers the trimmed serial number through ProductLicense.Register. On success the dialog
 * closes with OK; otherwise it shows an invalid-number message and stays open.
 */
using System;
using System.Windows.Forms;

using SatsuMemoLib;

namespace SatsuMemo
{
	/// <summary>
	/// シリアル番号を登録する。ライセンス確認で受け付けられたときだけ登録してOKで閉じる。
	/// </summary>
	public partial class dlgLicense : frmBase
	{
		public dlgLicense()
		{
			InitializeComponent();
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			if (ProductLicense.Register(txtSerial.Text.Trim()))
			{
				DialogResult = DialogResult.OK;
				Close();
			}
			else
			{
				MessageBox.Show(this, "このシリアル番号は無効です", Application.ProductName);
			}
		}
	}
}
