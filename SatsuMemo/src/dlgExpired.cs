/*
 * Shows the trial-expired notice; the register button calls the caller-supplied RegisterAction
 * with this dialog and closes with OK only when it returns true.
 */
using System;
using System.Windows.Forms;

using SatsuMemoLib;

namespace SatsuMemo
{
	/// <summary>
	/// 試用期間が終わったことを知らせる。登録に成功したらOKで閉じる。
	/// </summary>
	public partial class dlgExpired : frmBase
	{
		public Func<object, bool> RegisterAction;

		public dlgExpired()
		{
			InitializeComponent();
		}

		private void btnRegister_Click(object sender, EventArgs e)
		{
			if (RegisterAction != null && RegisterAction(this))
			{
				DialogResult = DialogResult.OK;
				Close();
			}
		}
	}
}
