/*
 * Loads a capture item's title, memo and URL into the text boxes. On OK it writes them back into
 * the item's Info and closes with DialogResult.OK; a missing memo or URL entry shows as empty.
 */
using System;
using System.Windows.Forms;

using SatsuMemoLib;

namespace SatsuMemo
{
	/// <summary>
	/// キャプチャ情報（タイトル、メモ、参照元URL）を修正する。OKで項目の情報に書き込む。
	/// 空のタイトルは元のタイトルのまま。
	/// </summary>
	public partial class dlgCaptureInfo : frmBase
	{
		private CaptureItem mItem;

		public dlgCaptureInfo(CaptureItem inItem)
		{
			InitializeComponent();
			mItem = inItem;
			txtTitle.Text = inItem.Title;
			txtMemo.Text = Common.GetValueDef(inItem.Info, CaptureItem.InfoKey.UserMemo, string.Empty);
			txtURL.Text = Common.GetValueDef(inItem.Info, CaptureItem.InfoKey.URL, string.Empty);
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			// A title that is blank or only whitespace keeps the old one; a non-blank title is
			// stored untrimmed.
			if (!Common.IsEmptyString(txtTitle.Text.Trim()))
			{
				mItem.Info[CaptureItem.InfoKey.Title] = txtTitle.Text;
			}
			mItem.Info[CaptureItem.InfoKey.UserMemo] = txtMemo.Text;
			mItem.Info[CaptureItem.InfoKey.URL] = txtURL.Text;
			DialogResult = DialogResult.OK;
			Close();
		}
	}
}
