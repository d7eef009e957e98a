namespace SatsuMemo
{
	partial class dlgTrialAlert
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
			this.btnBuy = new System.Windows.Forms.Button();
			this.btnRegister = new System.Windows.Forms.Button();
			this.btnContinue = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelMessage
			// 
			this.labelMessage.Location = new System.Drawing.Point(12, 12);
			this.labelMessage.Name = "labelMessage";
			this.labelMessage.Size = new System.Drawing.Size(360, 40);
			this.labelMessage.Text = "";
			// 
			// btnBuy
			// 
			this.btnBuy.Location = new System.Drawing.Point(112, 60);
			this.btnBuy.Name = "btnBuy";
			this.btnBuy.Size = new System.Drawing.Size(80, 25);
			this.btnBuy.Text = "購入(&B)";
			this.btnBuy.DialogResult = System.Windows.Forms.DialogResult.OK;
			// 
			// btnRegister
			// 
			this.btnRegister.Location = new System.Drawing.Point(198, 60);
			this.btnRegister.Name = "btnRegister";
			this.btnRegister.Size = new System.Drawing.Size(80, 25);
			this.btnRegister.Text = "登録(&R)";
			this.btnRegister.DialogResult = System.Windows.Forms.DialogResult.Retry;
			// 
			// btnContinue
			// 
			this.btnContinue.Location = new System.Drawing.Point(284, 60);
			this.btnContinue.Name = "btnContinue";
			this.btnContinue.Size = new System.Drawing.Size(88, 25);
			this.btnContinue.Text = "試用を続ける";
			this.btnContinue.DialogResult = System.Windows.Forms.DialogResult.Cancel;

			// 
			// dlgTrialAlert
			// 
			this.CancelButton = this.btnContinue;
			this.ClientSize = new System.Drawing.Size(384, 97);
			this.Controls.Add(this.labelMessage);
			this.Controls.Add(this.btnBuy);
			this.Controls.Add(this.btnRegister);
			this.Controls.Add(this.btnContinue);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "dlgTrialAlert";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "試用版";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.Label labelMessage;
		private System.Windows.Forms.Button btnBuy;
		private System.Windows.Forms.Button btnRegister;
		private System.Windows.Forms.Button btnContinue;
	}
}
