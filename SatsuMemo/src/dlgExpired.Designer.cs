namespace SatsuMemo
{
	partial class dlgExpired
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
			this.labelMessage = new System.Windows.Forms.Label();
			this.btnRegister = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelMessage
			// 
			this.labelMessage.Location = new System.Drawing.Point(12, 12);
			this.labelMessage.Name = "labelMessage";
			this.labelMessage.Size = new System.Drawing.Size(320, 40);
			this.labelMessage.Text = "試用期間が終了しました。\r\n引き続きご利用いただくには、シリアル番号を登録してください。";
			// 
			// btnRegister
			// 
			this.btnRegister.Location = new System.Drawing.Point(112, 60);
			this.btnRegister.Name = "btnRegister";
			this.btnRegister.Size = new System.Drawing.Size(130, 25);
			this.btnRegister.Text = "シリアル番号の登録(&R)";
			this.btnRegister.Click += new System.EventHandler(this.btnRegister_Click);
			// 
			// btnClose
			// 
			this.btnClose.Location = new System.Drawing.Point(252, 60);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(80, 25);
			this.btnClose.Text = "終了";
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;

			// 
			// dlgExpired
			// 
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(344, 97);
			this.Controls.Add(this.labelMessage);
			this.Controls.Add(this.btnRegister);
			this.Controls.Add(this.btnClose);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "dlgExpired";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "試用期間の終了";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.Label labelMessage;
		private System.Windows.Forms.Button btnRegister;
		private System.Windows.Forms.Button btnClose;
	}
}
