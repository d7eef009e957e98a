/*
 * Reads text from the current capture with the Google Cloud Vision API and stores it in the
 * capture's info. CanExecuteOCR requires a current capture and a saved service key, and opens the
 * options dialog on the service tab when the key is missing. ExecuteOCR saves the shapes, writes
 * an output image to a temporary file, sends it for document text detection and deletes the file.
 * The text is saved under TextOCR and shown in a read-only dialog.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using SatsuMemoLib;
using Google.Cloud.Vision.V1;
using Grpc.Core;

namespace SatsuMemo
{
	public partial class frmMain : frmBase
	{
		private void cmOCR_Click(object sender, EventArgs e)
		{
			btnOCR_Click(sender, e);
		}

		/// <summary>
		/// 文字解析できるか。キャプチャが選ばれていて、サービスアカウントが登録されていること。
		/// 未登録なら設定画面のサービスアカウントのタブを開き、登録されたら真。
		/// </summary>
		bool CanExecuteOCR()
		{
			if (GetCurrentCaptureItem() == null)
			{
				return false;
			}
			if (Common.IsEmptyString(Properties.Settings.Default.GoogleServiceKey))
			{
				MessageBox.Show(this, "文字解析にはGoogleのサービスアカウントの登録が必要です。\n設定画面で登録してください。", this.ProductName);
				using (var dlg = new dlgOption())
				{
					dlg.OpenGoogleServiceTab();
					if (DialogResult.OK != dlg.ShowDialog(this))
					{
						return false;
					}
				}
			}
			// After OK the key is checked again, because the dialog can close without one being
			// entered.
			return !Common.IsEmptyString(Properties.Settings.Default.GoogleServiceKey);
		}

		/// <summary>
		/// 選択中のキャプチャの出力画像の文字を読み、キャプチャ情報（TextOCR）に保存して表示する。
		/// </summary>
		void ExecuteOCR()
		{
			CaptureItem item = GetCurrentCaptureItem();
			SaveShapeObjects(mCurrentCaptureID);
			string file = item.CreateImageFileForOutput();
			string text;
			try
			{
				// A client is built on each call from the JSON credentials in settings.
				ImageAnnotatorClient client = new ImageAnnotatorClientBuilder { JsonCredentials = Properties.Settings.Default.GoogleServiceKey }.Build();
				TextAnnotation annotation = client.DetectDocumentText(Google.Cloud.Vision.V1.Image.FromFile(file));
				// A null annotation gives an empty string.
				text = (annotation == null) ? string.Empty : annotation.Text;
			}
			catch (RpcException ex)
			{
				// Only RpcException is caught. Its status detail is shown, and nothing is saved.
				MessageBox.Show(this, "文字解析に失敗しました。\n" + ex.Status.Detail, this.ProductName);
				return;
			}
			finally
			{
				// The temporary image is deleted on success and on failure alike.
				Common.FileDelete(file);
			}
			// 一覧の検索（すべて）は TextOCR も探す
			item.Info[CaptureItem.InfoKey.TextOCR] = text;
			item.SaveInfo();
			ShowOCRText(text);
		}

		// 読んだ文字を選択・コピーできる欄に表示する
		void ShowOCRText(string inText)
		{
			using (Form dlg = new Form())
			{
				dlg.Text = "文字解析";
				dlg.StartPosition = FormStartPosition.CenterParent;
				dlg.ShowInTaskbar = false;
				dlg.MinimizeBox = dlg.MaximizeBox = false;
				dlg.Size = new Size(480, 320);
				TextBox text = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, Dock = DockStyle.Fill };
				// Line feeds become Environment.NewLine because a multi-line TextBox breaks lines
				// only at CR LF.
				text.Text = Common.IsEmptyString(inText) ? "文字が見つかりませんでした。" : inText.Replace("\n", Environment.NewLine);
				Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
				dlg.Controls.Add(text);
				dlg.Controls.Add(ok);
				// One button is both the accept and the cancel button, so Enter and Esc both close
				// the dialog.
				dlg.AcceptButton = dlg.CancelButton = ok;
				dlg.ShowDialog(this);
			}
		}
	}
}
