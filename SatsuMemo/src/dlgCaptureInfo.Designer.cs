namespace SatsuMemo
{
	partial class dlgCaptureInfo
	{
		/// <summary>
		/// 必要なデザイナー変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows フォーム デザイナーで生成されたコード

		private void InitializeComponent()
		{
			this.labelTitle = new System.Windows.Forms.Label();
			this.txtTitle = new System.Windows.Forms.TextBox();
			this.labelMemo = new System.Windows.Forms.Label();
			this.txtMemo = new System.Windows.Forms.TextBox();
			this.labelURL = new System.Windows.Forms.Label();
			this.txtURL = new System.Windows.Forms.TextBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelTitle
			// 
			this.labelTitle.Location = new System.Drawing.Point(12, 15);
			this.labelTitle.Name = "labelTitle";
			this.labelTitle.Size = new System.Drawing.Size(90, 20);
			this.labelTitle.Text = "タイトル：";
			// 
			// txtTitle
			// 
			this.txtTitle.Location = new System.Drawing.Point(102, 12);
			this.txtTitle.Name = "txtTitle";
			this.txtTitle.Size = new System.Drawing.Size(300, 19);
			// 
			// labelMemo
			// 
			this.labelMemo.Location = new System.Drawing.Point(12, 43);
			this.labelMemo.Name = "labelMemo";
			this.labelMemo.Size = new System.Drawing.Size(90, 20);
			this.labelMemo.Text = "メモ：";
			// 
			// txtMemo
			// 
			this.txtMemo.AcceptsReturn = true;
			this.txtMemo.Location = new System.Drawing.Point(102, 40);
			this.txtMemo.Multiline = true;
			this.txtMemo.Name = "txtMemo";
			this.txtMemo.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtMemo.Size = new System.Drawing.Size(300, 80);
			// 
			// labelURL
			// 
			this.labelURL.Location = new System.Drawing.Point(12, 132);
			this.labelURL.Name = "labelURL";
			this.labelURL.Size = new System.Drawing.Size(90, 20);
			this.labelURL.Text = "参照元URL：";
			// 
			// txtURL
			// 
			this.txtURL.Location = new System.Drawing.Point(102, 129);
			this.txtURL.Name = "txtURL";
			this.txtURL.Size = new System.Drawing.Size(300, 19);
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(236, 162);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(80, 25);
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(322, 162);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 25);
			this.btnCancel.Text = "キャンセル";
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			// 
			// dlgCaptureInfo
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(414, 199);
			this.Controls.Add(this.labelTitle);
			this.Controls.Add(this.txtTitle);
			this.Controls.Add(this.labelMemo);
			this.Controls.Add(this.txtMemo);
			this.Controls.Add(this.labelURL);
			this.Controls.Add(this.txtURL);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "dlgCaptureInfo";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "キャプチャ情報の修正";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.Label labelTitle;
		private System.Windows.Forms.TextBox txtTitle;
		private System.Windows.Forms.Label labelMemo;
		private System.Windows.Forms.TextBox txtMemo;
		private System.Windows.Forms.Label labelURL;
		private System.Windows.Forms.TextBox txtURL;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
	}
}
