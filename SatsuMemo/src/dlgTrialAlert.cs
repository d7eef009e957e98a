/*
 * When built, fills the message with the product name and the remaining trial days from
 * ProductLicense; the caller reads the result of the button that closes it.
 */
using System;
using System.Windows.Forms;

using SatsuMemoLib;

namespace SatsuMemo
{
	/// <summary>
	/// 試用版であることと残り日数を知らせる。購入はOK、登録はRetry、続けるはCancel。
	/// </summary>
	public partial class dlgTrialAlert : frmBase
	{
		public dlgTrialAlert()
		{
			InitializeComponent();
			labelMessage.Text = string.Format("{0}は試用版です。試用期間は残り{1}日です。", Application.ProductName, ProductLicense.GetRemainingTrialDays());
		}
	}
}
