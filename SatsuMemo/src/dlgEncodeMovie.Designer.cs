namespace SatsuMemo
{
    partial class dlgEncodeMovie
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.chkBitrate = new System.Windows.Forms.CheckBox();
            this.udBitrate = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.chkFps = new System.Windows.Forms.CheckBox();
            this.udFPS = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.btnEncode = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblWarning = new System.Windows.Forms.Label();
            this.chkNoSound = new System.Windows.Forms.CheckBox();
            this.pnlDetail = new System.Windows.Forms.Panel();
            this.cmbSizeList = new System.Windows.Forms.ComboBox();
            this.cmbFormat = new System.Windows.Forms.ComboBox();
            this.rbDetail = new System.Windows.Forms.RadioButton();
            this.rbAndroid = new System.Windows.Forms.RadioButton();
            this.rbiPhone = new System.Windows.Forms.RadioButton();
            this.btnCancel = new System.Windows.Forms.Button();
            this.workerProcess = new System.ComponentModel.BackgroundWorker();
            this.saveFileDialogForMovie = new System.Windows.Forms.SaveFileDialog();
            System.Windows.Forms.Label label1 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label2 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.udBitrate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udFPS)).BeginInit();
            this.panel1.SuspendLayout();
            this.pnlDetail.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelCaption
            // 
            this.labelCaption.Size = new System.Drawing.Size(92, 12);
            this.labelCaption.Text = "動画のエンコード";
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(1, 6);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(53, 12);
            label1.TabIndex = 31;
            label1.Text = "動画形式";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(5, 32);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(58, 12);
            label2.TabIndex = 33;
            label2.Text = "出力サイズ";
            // 
            // progressBar1
            // 
            this.progressBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBar1.Location = new System.Drawing.Point(4, 216);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(367, 23);
            this.progressBar1.TabIndex = 25;
            // 
            // chkBitrate
            // 
            this.chkBitrate.AutoSize = true;
            this.chkBitrate.Location = new System.Drawing.Point(3, 84);
            this.chkBitrate.Name = "chkBitrate";
            this.chkBitrate.Size = new System.Drawing.Size(126, 16);
            this.chkBitrate.TabIndex = 24;
            this.chkBitrate.Text = "ビットレートを指定する";
            this.chkBitrate.UseVisualStyleBackColor = true;
            this.chkBitrate.CheckedChanged += new System.EventHandler(this.chkBitrate_CheckedChanged);
            // 
            // udBitrate
            // 
            this.udBitrate.Location = new System.Drawing.Point(135, 83);
            this.udBitrate.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.udBitrate.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.udBitrate.Name = "udBitrate";
            this.udBitrate.Size = new System.Drawing.Size(67, 19);
            this.udBitrate.TabIndex = 7;
            this.udBitrate.Value = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(208, 85);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(42, 12);
            this.label6.TabIndex = 11;
            this.label6.Text = "kbit/秒";
            // 
            // chkFps
            // 
            this.chkFps.AutoSize = true;
            this.chkFps.Location = new System.Drawing.Point(3, 59);
            this.chkFps.Name = "chkFps";
            this.chkFps.Size = new System.Drawing.Size(97, 16);
            this.chkFps.TabIndex = 21;
            this.chkFps.Text = "FPSを指定する";
            this.chkFps.UseVisualStyleBackColor = true;
            this.chkFps.CheckedChanged += new System.EventHandler(this.chkFps_CheckedChanged);
            // 
            // udFPS
            // 
            this.udFPS.Location = new System.Drawing.Point(135, 58);
            this.udFPS.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.udFPS.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.udFPS.Name = "udFPS";
            this.udFPS.Size = new System.Drawing.Size(51, 19);
            this.udFPS.TabIndex = 6;
            this.udFPS.Value = new decimal(new int[] {
            25,
            0,
            0,
            0});
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(192, 60);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(60, 12);
            this.label4.TabIndex = 9;
            this.label4.Text = "フレーム/秒";
            // 
            // btnEncode
            // 
            this.btnEncode.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnEncode.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnEncode.Location = new System.Drawing.Point(109, 245);
            this.btnEncode.Name = "btnEncode";
            this.btnEncode.Size = new System.Drawing.Size(75, 36);
            this.btnEncode.TabIndex = 20;
            this.btnEncode.Text = "エンコード";
            this.btnEncode.UseVisualStyleBackColor = true;
            this.btnEncode.Click += new System.EventHandler(this.btnEncode_Click);
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.Controls.Add(this.lblWarning);
            this.panel1.Controls.Add(this.chkNoSound);
            this.panel1.Controls.Add(this.pnlDetail);
            this.panel1.Controls.Add(this.rbDetail);
            this.panel1.Controls.Add(this.rbAndroid);
            this.panel1.Controls.Add(this.rbiPhone);
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.progressBar1);
            this.panel1.Controls.Add(this.btnEncode);
            this.panel1.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.panel1.Location = new System.Drawing.Point(11, 33);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(375, 279);
            this.panel1.TabIndex = 26;
            // 
            // lblWarning
            // 
            this.lblWarning.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblWarning.ForeColor = System.Drawing.Color.Yellow;
            this.lblWarning.Location = new System.Drawing.Point(214, 3);
            this.lblWarning.Name = "lblWarning";
            this.lblWarning.Size = new System.Drawing.Size(154, 60);
            this.lblWarning.TabIndex = 34;
            this.lblWarning.Text = "※ご注意\r\nご利用のOSでは、選択された動画形式のプレビューができない場合があります。";
            this.lblWarning.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // chkNoSound
            // 
            this.chkNoSound.AutoSize = true;
            this.chkNoSound.Location = new System.Drawing.Point(4, 185);
            this.chkNoSound.Name = "chkNoSound";
            this.chkNoSound.Size = new System.Drawing.Size(111, 16);
            this.chkNoSound.TabIndex = 33;
            this.chkNoSound.Text = "音声は出力しない";
            this.chkNoSound.UseVisualStyleBackColor = true;
            // 
            // pnlDetail
            // 
            this.pnlDetail.Controls.Add(label2);
            this.pnlDetail.Controls.Add(this.cmbSizeList);
            this.pnlDetail.Controls.Add(label1);
            this.pnlDetail.Controls.Add(this.chkBitrate);
            this.pnlDetail.Controls.Add(this.cmbFormat);
            this.pnlDetail.Controls.Add(this.chkFps);
            this.pnlDetail.Controls.Add(this.udFPS);
            this.pnlDetail.Controls.Add(this.label4);
            this.pnlDetail.Controls.Add(this.label6);
            this.pnlDetail.Controls.Add(this.udBitrate);
            this.pnlDetail.Location = new System.Drawing.Point(35, 67);
            this.pnlDetail.Name = "pnlDetail";
            this.pnlDetail.Size = new System.Drawing.Size(333, 112);
            this.pnlDetail.TabIndex = 32;
            // 
            // cmbSizeList
            // 
            this.cmbSizeList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSizeList.FormattingEnabled = true;
            this.cmbSizeList.Location = new System.Drawing.Point(133, 29);
            this.cmbSizeList.Name = "cmbSizeList";
            this.cmbSizeList.Size = new System.Drawing.Size(196, 20);
            this.cmbSizeList.TabIndex = 32;
            // 
            // cmbFormat
            // 
            this.cmbFormat.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFormat.FormattingEnabled = true;
            this.cmbFormat.Location = new System.Drawing.Point(133, 3);
            this.cmbFormat.Name = "cmbFormat";
            this.cmbFormat.Size = new System.Drawing.Size(196, 20);
            this.cmbFormat.TabIndex = 30;
            this.cmbFormat.SelectedIndexChanged += new System.EventHandler(this.cmbFormat_SelectedIndexChanged);
            // 
            // rbDetail
            // 
            this.rbDetail.AutoSize = true;
            this.rbDetail.Checked = true;
            this.rbDetail.Location = new System.Drawing.Point(4, 47);
            this.rbDetail.Name = "rbDetail";
            this.rbDetail.Size = new System.Drawing.Size(71, 16);
            this.rbDetail.TabIndex = 29;
            this.rbDetail.TabStop = true;
            this.rbDetail.Text = "詳細設定";
            this.rbDetail.UseVisualStyleBackColor = true;
            // 
            // rbAndroid
            // 
            this.rbAndroid.AutoSize = true;
            this.rbAndroid.Enabled = false;
            this.rbAndroid.Location = new System.Drawing.Point(4, 25);
            this.rbAndroid.Name = "rbAndroid";
            this.rbAndroid.Size = new System.Drawing.Size(171, 16);
            this.rbAndroid.TabIndex = 28;
            this.rbAndroid.Text = "Google Android用の推奨設定";
            this.rbAndroid.UseVisualStyleBackColor = true;
            this.rbAndroid.CheckedChanged += new System.EventHandler(this.rbAndroid_CheckedChanged);
            // 
            // rbiPhone
            // 
            this.rbiPhone.AutoSize = true;
            this.rbiPhone.Enabled = false;
            this.rbiPhone.Location = new System.Drawing.Point(4, 3);
            this.rbiPhone.Name = "rbiPhone";
            this.rbiPhone.Size = new System.Drawing.Size(183, 16);
            this.rbiPhone.TabIndex = 27;
            this.rbiPhone.Text = "iPad/iPhone/iPod用の推奨設定";
            this.rbiPhone.UseVisualStyleBackColor = true;
            this.rbiPhone.CheckedChanged += new System.EventHandler(this.rbiPhone_CheckedChanged);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnCancel.Location = new System.Drawing.Point(191, 244);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 36);
            this.btnCancel.TabIndex = 26;
            this.btnCancel.Text = "キャンセル";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // workerProcess
            // 
            this.workerProcess.WorkerSupportsCancellation = true;
            this.workerProcess.DoWork += new System.ComponentModel.DoWorkEventHandler(this.workerProcess_DoWork);
            this.workerProcess.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.workerProcess_RunWorkerCompleted);
            // 
            // dlgEncodeMovie
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.ClientSize = new System.Drawing.Size(403, 330);
            this.Controls.Add(this.panel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "dlgEncodeMovie";
            this.ShowInTaskbar = false;
            this.Text = "動画のエンコード";
            this.Load += new System.EventHandler(this.dlgEncodeMovie_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.dlgEncodeMovie_FormClosing);
            this.Controls.SetChildIndex(this.labelCaption, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.udBitrate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udFPS)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.pnlDetail.ResumeLayout(false);
            this.pnlDetail.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.CheckBox chkBitrate;
        private System.Windows.Forms.NumericUpDown udBitrate;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.CheckBox chkFps;
        private System.Windows.Forms.NumericUpDown udFPS;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button btnEncode;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.RadioButton rbAndroid;
        private System.Windows.Forms.RadioButton rbiPhone;
        private System.Windows.Forms.RadioButton rbDetail;
        private System.Windows.Forms.Panel pnlDetail;
        private System.Windows.Forms.ComboBox cmbFormat;
        private System.ComponentModel.BackgroundWorker workerProcess;
        private System.Windows.Forms.CheckBox chkNoSound;
        private System.Windows.Forms.ComboBox cmbSizeList;
        private System.Windows.Forms.SaveFileDialog saveFileDialogForMovie;
        private System.Windows.Forms.Label lblWarning;
    }
}
