namespace SatsuMemo
{
    partial class dlgOption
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.pageEvernote = new System.Windows.Forms.TabPage();
            this.btnAuthEvernote = new System.Windows.Forms.Button();
            this.lblEvernoteUser = new System.Windows.Forms.Label();
            this.lblEvernoteID = new System.Windows.Forms.Label();
            this.linkEvernote = new System.Windows.Forms.LinkLabel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rbEvernoteDefault = new System.Windows.Forms.RadioButton();
            this.cmbNoteBook = new System.Windows.Forms.ComboBox();
            this.rbEvernoteOtherNotebook = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.pageYouTube = new System.Windows.Forms.TabPage();
            this.lblYouTubeName = new System.Windows.Forms.Label();
            this.btnAuthYouTube = new System.Windows.Forms.Button();
            this.linkYouTube = new System.Windows.Forms.LinkLabel();
            this.label8 = new System.Windows.Forms.Label();
            this.pageSMACom = new System.Windows.Forms.TabPage();
            this.linkSMACom = new System.Windows.Forms.LinkLabel();
            this.chkSMAComAutoResize = new System.Windows.Forms.CheckBox();
            this.btnSmacomRefer = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.txtSMAComPW = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtSMAComURL = new System.Windows.Forms.TextBox();
            this.pageCustom = new System.Windows.Forms.TabPage();
            this.tabCustom = new System.Windows.Forms.TabControl();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.chkAutoDelete = new System.Windows.Forms.CheckBox();
            this.label12 = new System.Windows.Forms.Label();
            this.nudLimitPicture = new System.Windows.Forms.NumericUpDown();
            this.label11 = new System.Windows.Forms.Label();
            this.chkConfirm = new System.Windows.Forms.CheckBox();
            this.label10 = new System.Windows.Forms.Label();
            this.nudLimitMovie = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.labelGuide = new System.Windows.Forms.Label();
            this.btnDeleteNow = new System.Windows.Forms.Button();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label15 = new System.Windows.Forms.Label();
            this.rbDisableGA = new System.Windows.Forms.RadioButton();
            this.rbEnableGA = new System.Windows.Forms.RadioButton();
            this.label13 = new System.Windows.Forms.Label();
            this.pageGoogleServiceKey = new System.Windows.Forms.TabPage();
            this.txtServiceAccount = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.btnClearGSA = new System.Windows.Forms.Button();
            this.btnOpenGSA = new System.Windows.Forms.Button();
            this.popupSmacomConfig = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.tabControl1.SuspendLayout();
            this.pageEvernote.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.pageYouTube.SuspendLayout();
            this.pageSMACom.SuspendLayout();
            this.pageCustom.SuspendLayout();
            this.tabCustom.SuspendLayout();
            this.tabPage4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudLimitPicture)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudLimitMovie)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.tabPage5.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.pageGoogleServiceKey.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelCaption
            // 
            this.labelCaption.Size = new System.Drawing.Size(53, 12);
            this.labelCaption.Text = "オプション";
            // 
            // btnOK
            // 
            this.btnOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(126, 305);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 36);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(213, 305);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 36);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "キャンセル";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.pageEvernote);
            this.tabControl1.Controls.Add(this.pageYouTube);
            this.tabControl1.Controls.Add(this.pageSMACom);
            this.tabControl1.Controls.Add(this.pageCustom);
            this.tabControl1.Location = new System.Drawing.Point(24, 50);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(371, 235);
            this.tabControl1.TabIndex = 5;
            // 
            // pageEvernote
            // 
            this.pageEvernote.Controls.Add(this.btnAuthEvernote);
            this.pageEvernote.Controls.Add(this.lblEvernoteUser);
            this.pageEvernote.Controls.Add(this.lblEvernoteID);
            this.pageEvernote.Controls.Add(this.linkEvernote);
            this.pageEvernote.Controls.Add(this.groupBox1);
            this.pageEvernote.Controls.Add(this.label1);
            this.pageEvernote.Controls.Add(this.label2);
            this.pageEvernote.Location = new System.Drawing.Point(4, 22);
            this.pageEvernote.Name = "pageEvernote";
            this.pageEvernote.Padding = new System.Windows.Forms.Padding(3);
            this.pageEvernote.Size = new System.Drawing.Size(363, 209);
            this.pageEvernote.TabIndex = 1;
            this.pageEvernote.Text = "Evernote";
            this.pageEvernote.UseVisualStyleBackColor = true;
            // 
            // btnAuthEvernote
            // 
            this.btnAuthEvernote.Location = new System.Drawing.Point(11, 14);
            this.btnAuthEvernote.Name = "btnAuthEvernote";
            this.btnAuthEvernote.Size = new System.Drawing.Size(75, 36);
            this.btnAuthEvernote.TabIndex = 28;
            this.btnAuthEvernote.Text = "再認証...";
            this.btnAuthEvernote.UseVisualStyleBackColor = true;
            this.btnAuthEvernote.Click += new System.EventHandler(this.btnAuthEvernote_Click);
            // 
            // lblEvernoteUser
            // 
            this.lblEvernoteUser.AutoSize = true;
            this.lblEvernoteUser.Location = new System.Drawing.Point(158, 38);
            this.lblEvernoteUser.Name = "lblEvernoteUser";
            this.lblEvernoteUser.Size = new System.Drawing.Size(41, 12);
            this.lblEvernoteUser.TabIndex = 27;
            this.lblEvernoteUser.Text = "------";
            // 
            // lblEvernoteID
            // 
            this.lblEvernoteID.AutoSize = true;
            this.lblEvernoteID.Location = new System.Drawing.Point(157, 15);
            this.lblEvernoteID.Name = "lblEvernoteID";
            this.lblEvernoteID.Size = new System.Drawing.Size(47, 12);
            this.lblEvernoteID.TabIndex = 26;
            this.lblEvernoteID.Text = "-------";
            // 
            // linkEvernote
            // 
            this.linkEvernote.AutoSize = true;
            this.linkEvernote.Location = new System.Drawing.Point(9, 185);
            this.linkEvernote.Name = "linkEvernote";
            this.linkEvernote.Size = new System.Drawing.Size(117, 12);
            this.linkEvernote.TabIndex = 25;
            this.linkEvernote.TabStop = true;
            this.linkEvernote.Text = "Evernoteのページを開く";
            this.linkEvernote.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkEvernote_LinkClicked);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rbEvernoteDefault);
            this.groupBox1.Controls.Add(this.cmbNoteBook);
            this.groupBox1.Controls.Add(this.rbEvernoteOtherNotebook);
            this.groupBox1.Location = new System.Drawing.Point(6, 69);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(347, 106);
            this.groupBox1.TabIndex = 24;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "送信先";
            // 
            // rbEvernoteDefault
            // 
            this.rbEvernoteDefault.AutoSize = true;
            this.rbEvernoteDefault.Checked = true;
            this.rbEvernoteDefault.Location = new System.Drawing.Point(15, 28);
            this.rbEvernoteDefault.Name = "rbEvernoteDefault";
            this.rbEvernoteDefault.Size = new System.Drawing.Size(117, 16);
            this.rbEvernoteDefault.TabIndex = 21;
            this.rbEvernoteDefault.TabStop = true;
            this.rbEvernoteDefault.Text = "デフォルトノートブック";
            this.rbEvernoteDefault.UseVisualStyleBackColor = true;
            this.rbEvernoteDefault.CheckedChanged += new System.EventHandler(this.rbEvernoteDefault_CheckedChanged);
            // 
            // cmbNoteBook
            // 
            this.cmbNoteBook.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbNoteBook.FormattingEnabled = true;
            this.cmbNoteBook.Location = new System.Drawing.Point(38, 72);
            this.cmbNoteBook.Name = "cmbNoteBook";
            this.cmbNoteBook.Size = new System.Drawing.Size(219, 20);
            this.cmbNoteBook.TabIndex = 23;
            // 
            // rbEvernoteOtherNotebook
            // 
            this.rbEvernoteOtherNotebook.AutoSize = true;
            this.rbEvernoteOtherNotebook.Location = new System.Drawing.Point(15, 50);
            this.rbEvernoteOtherNotebook.Name = "rbEvernoteOtherNotebook";
            this.rbEvernoteOtherNotebook.Size = new System.Drawing.Size(47, 16);
            this.rbEvernoteOtherNotebook.TabIndex = 22;
            this.rbEvernoteOtherNotebook.Text = "指定";
            this.rbEvernoteOtherNotebook.UseVisualStyleBackColor = true;
            this.rbEvernoteOtherNotebook.CheckedChanged += new System.EventHandler(this.rbEvernoteOtherNotebook_CheckedChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(95, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(56, 12);
            this.label1.TabIndex = 18;
            this.label1.Text = "ユーザーID";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(95, 38);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(57, 12);
            this.label2.TabIndex = 19;
            this.label2.Text = "ユーザー名";
            // 
            // pageYouTube
            // 
            this.pageYouTube.Controls.Add(this.lblYouTubeName);
            this.pageYouTube.Controls.Add(this.btnAuthYouTube);
            this.pageYouTube.Controls.Add(this.linkYouTube);
            this.pageYouTube.Controls.Add(this.label8);
            this.pageYouTube.Location = new System.Drawing.Point(4, 22);
            this.pageYouTube.Name = "pageYouTube";
            this.pageYouTube.Padding = new System.Windows.Forms.Padding(3);
            this.pageYouTube.Size = new System.Drawing.Size(363, 209);
            this.pageYouTube.TabIndex = 4;
            this.pageYouTube.Text = "YouTube";
            this.pageYouTube.UseVisualStyleBackColor = true;
            // 
            // lblYouTubeName
            // 
            this.lblYouTubeName.AutoSize = true;
            this.lblYouTubeName.Location = new System.Drawing.Point(157, 15);
            this.lblYouTubeName.Name = "lblYouTubeName";
            this.lblYouTubeName.Size = new System.Drawing.Size(47, 12);
            this.lblYouTubeName.TabIndex = 33;
            this.lblYouTubeName.Text = "-------";
            // 
            // btnAuthYouTube
            // 
            this.btnAuthYouTube.Location = new System.Drawing.Point(11, 14);
            this.btnAuthYouTube.Name = "btnAuthYouTube";
            this.btnAuthYouTube.Size = new System.Drawing.Size(75, 36);
            this.btnAuthYouTube.TabIndex = 32;
            this.btnAuthYouTube.Text = "再認証...";
            this.btnAuthYouTube.UseVisualStyleBackColor = true;
            this.btnAuthYouTube.Click += new System.EventHandler(this.btnAuthYouTube_ClickAsync);
            // 
            // linkYouTube
            // 
            this.linkYouTube.AutoSize = true;
            this.linkYouTube.Location = new System.Drawing.Point(9, 185);
            this.linkYouTube.Name = "linkYouTube";
            this.linkYouTube.Size = new System.Drawing.Size(116, 12);
            this.linkYouTube.TabIndex = 31;
            this.linkYouTube.TabStop = true;
            this.linkYouTube.Text = "YouTubeのページを開く";
            this.linkYouTube.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkYouTube_LinkClicked);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(95, 15);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(57, 12);
            this.label8.TabIndex = 27;
            this.label8.Text = "ユーザー名";
            // 
            // pageSMACom
            // 
            this.pageSMACom.Controls.Add(this.linkSMACom);
            this.pageSMACom.Controls.Add(this.chkSMAComAutoResize);
            this.pageSMACom.Controls.Add(this.btnSmacomRefer);
            this.pageSMACom.Controls.Add(this.label4);
            this.pageSMACom.Controls.Add(this.txtSMAComPW);
            this.pageSMACom.Controls.Add(this.label3);
            this.pageSMACom.Controls.Add(this.txtSMAComURL);
            this.pageSMACom.Location = new System.Drawing.Point(4, 22);
            this.pageSMACom.Name = "pageSMACom";
            this.pageSMACom.Padding = new System.Windows.Forms.Padding(3);
            this.pageSMACom.Size = new System.Drawing.Size(363, 209);
            this.pageSMACom.TabIndex = 5;
            this.pageSMACom.Text = "SMACom";
            this.pageSMACom.UseVisualStyleBackColor = true;
            // 
            // linkSMACom
            // 
            this.linkSMACom.AutoSize = true;
            this.linkSMACom.Location = new System.Drawing.Point(9, 185);
            this.linkSMACom.Name = "linkSMACom";
            this.linkSMACom.Size = new System.Drawing.Size(211, 12);
            this.linkSMACom.TabIndex = 32;
            this.linkSMACom.TabStop = true;
            this.linkSMACom.Text = "「SMACom Wi-Fi写真転送」のページを開く";
            this.linkSMACom.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkSMACom_LinkClicked);
            // 
            // chkSMAComAutoResize
            // 
            this.chkSMAComAutoResize.AutoSize = true;
            this.chkSMAComAutoResize.Checked = true;
            this.chkSMAComAutoResize.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkSMAComAutoResize.Location = new System.Drawing.Point(27, 145);
            this.chkSMAComAutoResize.Name = "chkSMAComAutoResize";
            this.chkSMAComAutoResize.Size = new System.Drawing.Size(191, 16);
            this.chkSMAComAutoResize.TabIndex = 5;
            this.chkSMAComAutoResize.Text = "インポート時に画像を自動縮小する";
            this.chkSMAComAutoResize.UseVisualStyleBackColor = true;
            // 
            // btnSmacomRefer
            // 
            this.btnSmacomRefer.Location = new System.Drawing.Point(27, 105);
            this.btnSmacomRefer.Name = "btnSmacomRefer";
            this.btnSmacomRefer.Size = new System.Drawing.Size(251, 23);
            this.btnSmacomRefer.TabIndex = 4;
            this.btnSmacomRefer.Text = "SMACom Wi-Fi写真転送の接続情報を参照...";
            this.btnSmacomRefer.UseVisualStyleBackColor = true;
            this.btnSmacomRefer.Click += new System.EventHandler(this.btnSmacomRefer_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(27, 60);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(41, 12);
            this.label4.TabIndex = 3;
            this.label4.Text = "合言葉";
            // 
            // txtSMAComPW
            // 
            this.txtSMAComPW.Location = new System.Drawing.Point(27, 80);
            this.txtSMAComPW.Name = "txtSMAComPW";
            this.txtSMAComPW.Size = new System.Drawing.Size(98, 19);
            this.txtSMAComPW.TabIndex = 2;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(27, 7);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(27, 12);
            this.label3.TabIndex = 1;
            this.label3.Text = "URL";
            // 
            // txtSMAComURL
            // 
            this.txtSMAComURL.Location = new System.Drawing.Point(27, 27);
            this.txtSMAComURL.Name = "txtSMAComURL";
            this.txtSMAComURL.Size = new System.Drawing.Size(233, 19);
            this.txtSMAComURL.TabIndex = 0;
            // 
            // pageCustom
            // 
            this.pageCustom.Controls.Add(this.tabCustom);
            this.pageCustom.Location = new System.Drawing.Point(4, 22);
            this.pageCustom.Name = "pageCustom";
            this.pageCustom.Size = new System.Drawing.Size(363, 209);
            this.pageCustom.TabIndex = 2;
            this.pageCustom.Text = "詳細";
            this.pageCustom.UseVisualStyleBackColor = true;
            // 
            // tabCustom
            // 
            this.tabCustom.Controls.Add(this.tabPage4);
            this.tabCustom.Controls.Add(this.tabPage5);
            this.tabCustom.Controls.Add(this.pageGoogleServiceKey);
            this.tabCustom.Location = new System.Drawing.Point(0, 0);
            this.tabCustom.Multiline = true;
            this.tabCustom.Name = "tabCustom";
            this.tabCustom.SelectedIndex = 0;
            this.tabCustom.Size = new System.Drawing.Size(363, 209);
            this.tabCustom.TabIndex = 7;
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.chkAutoDelete);
            this.tabPage4.Controls.Add(this.label12);
            this.tabPage4.Controls.Add(this.nudLimitPicture);
            this.tabPage4.Controls.Add(this.label11);
            this.tabPage4.Controls.Add(this.chkConfirm);
            this.tabPage4.Controls.Add(this.label10);
            this.tabPage4.Controls.Add(this.nudLimitMovie);
            this.tabPage4.Controls.Add(this.label5);
            this.tabPage4.Controls.Add(this.groupBox2);
            this.tabPage4.Controls.Add(this.btnDeleteNow);
            this.tabPage4.Location = new System.Drawing.Point(4, 22);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage4.Size = new System.Drawing.Size(355, 183);
            this.tabPage4.TabIndex = 0;
            this.tabPage4.Text = "自動削除設定";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // chkAutoDelete
            // 
            this.chkAutoDelete.AutoSize = true;
            this.chkAutoDelete.Location = new System.Drawing.Point(14, 6);
            this.chkAutoDelete.Name = "chkAutoDelete";
            this.chkAutoDelete.Size = new System.Drawing.Size(124, 16);
            this.chkAutoDelete.TabIndex = 2;
            this.chkAutoDelete.Text = "保存容量を制限する";
            this.chkAutoDelete.UseVisualStyleBackColor = true;
            this.chkAutoDelete.CheckStateChanged += new System.EventHandler(this.chkAutoDelete_CheckStateChanged);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(202, 28);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(29, 12);
            this.label12.TabIndex = 6;
            this.label12.Text = "動画";
            // 
            // nudLimitPicture
            // 
            this.nudLimitPicture.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.nudLimitPicture.Location = new System.Drawing.Point(81, 25);
            this.nudLimitPicture.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.nudLimitPicture.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nudLimitPicture.Name = "nudLimitPicture";
            this.nudLimitPicture.Size = new System.Drawing.Size(59, 19);
            this.nudLimitPicture.TabIndex = 0;
            this.nudLimitPicture.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.nudLimitPicture.ValueChanged += new System.EventHandler(this.nudLimit_ValueChanged);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(34, 28);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(41, 12);
            this.label11.TabIndex = 6;
            this.label11.Text = "静止画";
            // 
            // chkConfirm
            // 
            this.chkConfirm.AutoSize = true;
            this.chkConfirm.Location = new System.Drawing.Point(40, 53);
            this.chkConfirm.Name = "chkConfirm";
            this.chkConfirm.Size = new System.Drawing.Size(146, 16);
            this.chkConfirm.TabIndex = 1;
            this.chkConfirm.Text = "自動削除の前に確認する";
            this.chkConfirm.UseVisualStyleBackColor = true;
            this.chkConfirm.CheckStateChanged += new System.EventHandler(this.chkConfirm_CheckStateChanged);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(302, 27);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(22, 12);
            this.label10.TabIndex = 5;
            this.label10.Text = "MB";
            // 
            // nudLimitMovie
            // 
            this.nudLimitMovie.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.nudLimitMovie.Location = new System.Drawing.Point(237, 25);
            this.nudLimitMovie.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.nudLimitMovie.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nudLimitMovie.Name = "nudLimitMovie";
            this.nudLimitMovie.Size = new System.Drawing.Size(59, 19);
            this.nudLimitMovie.TabIndex = 0;
            this.nudLimitMovie.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.nudLimitMovie.ValueChanged += new System.EventHandler(this.nudLimit_ValueChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(146, 28);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(22, 12);
            this.label5.TabIndex = 5;
            this.label5.Text = "MB";
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Controls.Add(this.labelGuide);
            this.groupBox2.Location = new System.Drawing.Point(14, 69);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(326, 110);
            this.groupBox2.TabIndex = 3;
            this.groupBox2.TabStop = false;
            // 
            // labelGuide
            // 
            this.labelGuide.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelGuide.Location = new System.Drawing.Point(6, 15);
            this.labelGuide.Name = "labelGuide";
            this.labelGuide.Size = new System.Drawing.Size(314, 86);
            this.labelGuide.TabIndex = 0;
            // 
            // btnDeleteNow
            // 
            this.btnDeleteNow.Location = new System.Drawing.Point(248, 166);
            this.btnDeleteNow.Name = "btnDeleteNow";
            this.btnDeleteNow.Size = new System.Drawing.Size(102, 36);
            this.btnDeleteNow.TabIndex = 4;
            this.btnDeleteNow.Text = "今すぐ確認する...";
            this.btnDeleteNow.UseVisualStyleBackColor = true;
            this.btnDeleteNow.Visible = false;
            // 
            // tabPage5
            // 
            this.tabPage5.Controls.Add(this.groupBox3);
            this.tabPage5.Controls.Add(this.rbDisableGA);
            this.tabPage5.Controls.Add(this.rbEnableGA);
            this.tabPage5.Controls.Add(this.label13);
            this.tabPage5.Location = new System.Drawing.Point(4, 22);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage5.Size = new System.Drawing.Size(355, 183);
            this.tabPage5.TabIndex = 1;
            this.tabPage5.Text = "プライバシー設定";
            this.tabPage5.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox3.Controls.Add(this.label15);
            this.groupBox3.Location = new System.Drawing.Point(14, 69);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(326, 110);
            this.groupBox3.TabIndex = 4;
            this.groupBox3.TabStop = false;
            // 
            // label15
            // 
            this.label15.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label15.Location = new System.Drawing.Point(6, 15);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(314, 86);
            this.label15.TabIndex = 0;
            this.label15.Text = "製品の品質向上の為、Google社提供のGoogle Analyticsを使用して匿名で起動ログおよびエラーログのレポートを送信します。\r\nレポートには作成された撮影データや個人情報などは一切含まれず、個人が特定されることはありません。";
            // 
            // rbDisableGA
            // 
            this.rbDisableGA.AutoSize = true;
            this.rbDisableGA.Location = new System.Drawing.Point(91, 31);
            this.rbDisableGA.Name = "rbDisableGA";
            this.rbDisableGA.Size = new System.Drawing.Size(52, 16);
            this.rbDisableGA.TabIndex = 2;
            this.rbDisableGA.TabStop = true;
            this.rbDisableGA.Text = "しない";
            this.rbDisableGA.UseVisualStyleBackColor = true;
            // 
            // rbEnableGA
            // 
            this.rbEnableGA.AutoSize = true;
            this.rbEnableGA.Location = new System.Drawing.Point(34, 31);
            this.rbEnableGA.Name = "rbEnableGA";
            this.rbEnableGA.Size = new System.Drawing.Size(42, 16);
            this.rbEnableGA.TabIndex = 1;
            this.rbEnableGA.TabStop = true;
            this.rbEnableGA.Text = "する";
            this.rbEnableGA.UseVisualStyleBackColor = true;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(14, 6);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(173, 12);
            this.label13.TabIndex = 0;
            this.label13.Text = "Google Analyticsへのレポート送信";
            // 
            // pageGoogleServiceKey
            // 
            this.pageGoogleServiceKey.Controls.Add(this.txtServiceAccount);
            this.pageGoogleServiceKey.Controls.Add(this.label14);
            this.pageGoogleServiceKey.Controls.Add(this.btnClearGSA);
            this.pageGoogleServiceKey.Controls.Add(this.btnOpenGSA);
            this.pageGoogleServiceKey.Location = new System.Drawing.Point(4, 22);
            this.pageGoogleServiceKey.Name = "pageGoogleServiceKey";
            this.pageGoogleServiceKey.Padding = new System.Windows.Forms.Padding(3);
            this.pageGoogleServiceKey.Size = new System.Drawing.Size(355, 183);
            this.pageGoogleServiceKey.TabIndex = 2;
            this.pageGoogleServiceKey.Text = "Googleサービスキー";
            this.pageGoogleServiceKey.UseVisualStyleBackColor = true;
            // 
            // txtServiceAccount
            // 
            this.txtServiceAccount.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtServiceAccount.Location = new System.Drawing.Point(6, 39);
            this.txtServiceAccount.Multiline = true;
            this.txtServiceAccount.Name = "txtServiceAccount";
            this.txtServiceAccount.ReadOnly = true;
            this.txtServiceAccount.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtServiceAccount.Size = new System.Drawing.Size(343, 44);
            this.txtServiceAccount.TabIndex = 1;
            // 
            // label14
            // 
            this.label14.Location = new System.Drawing.Point(8, 91);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(341, 89);
            this.label14.TabIndex = 8;
            this.label14.Text = "OCR機能はGoogle社提供のCloud Vision API を利用しています。\r\n初期設定では、1日50回までOCR機能をご利用いただけます。\r\nお客様自身で取得されたサービスアカウントを登録いただくことで上限を超えてご利用いただけます。\r\n(お客様自身のサービスアカウントの取得・登録に関してはサポート対象外とさせていただきます。)";
            // 
            // btnClearGSA
            // 
            this.btnClearGSA.Location = new System.Drawing.Point(189, 10);
            this.btnClearGSA.Name = "btnClearGSA";
            this.btnClearGSA.Size = new System.Drawing.Size(75, 23);
            this.btnClearGSA.TabIndex = 7;
            this.btnClearGSA.Text = "クリア";
            this.btnClearGSA.UseVisualStyleBackColor = true;
            this.btnClearGSA.Click += new System.EventHandler(this.btnClearGSA_Click);
            // 
            // btnOpenGSA
            // 
            this.btnOpenGSA.Location = new System.Drawing.Point(6, 10);
            this.btnOpenGSA.Name = "btnOpenGSA";
            this.btnOpenGSA.Size = new System.Drawing.Size(177, 23);
            this.btnOpenGSA.TabIndex = 6;
            this.btnOpenGSA.Text = "サービスアカウントjsonの登録...";
            this.btnOpenGSA.UseVisualStyleBackColor = true;
            this.btnOpenGSA.Click += new System.EventHandler(this.btnOpenGSA_Click);
            // 
            // popupSmacomConfig
            // 
            this.popupSmacomConfig.Name = "popupSmacomConfig";
            this.popupSmacomConfig.Size = new System.Drawing.Size(61, 4);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.Filter = "jsonファイル(*.json)|*.json|全てのファイル(*.*)|*.*";
            // 
            // dlgOption
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(415, 367);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "dlgOption";
            this.ShowInTaskbar = false;
            this.Text = "オプション";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.dlgOption_FormClosing);
            this.Load += new System.EventHandler(this.dlgOption_Load);
            this.Controls.SetChildIndex(this.btnCancel, 0);
            this.Controls.SetChildIndex(this.btnOK, 0);
            this.Controls.SetChildIndex(this.tabControl1, 0);
            this.Controls.SetChildIndex(this.labelCaption, 0);
            this.tabControl1.ResumeLayout(false);
            this.pageEvernote.ResumeLayout(false);
            this.pageEvernote.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.pageYouTube.ResumeLayout(false);
            this.pageYouTube.PerformLayout();
            this.pageSMACom.ResumeLayout(false);
            this.pageSMACom.PerformLayout();
            this.pageCustom.ResumeLayout(false);
            this.tabCustom.ResumeLayout(false);
            this.tabPage4.ResumeLayout(false);
            this.tabPage4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudLimitPicture)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudLimitMovie)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.tabPage5.ResumeLayout(false);
            this.tabPage5.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.pageGoogleServiceKey.ResumeLayout(false);
            this.pageGoogleServiceKey.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage pageEvernote;
        internal System.Windows.Forms.Label label1;
        internal System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cmbNoteBook;
        private System.Windows.Forms.RadioButton rbEvernoteOtherNotebook;
        private System.Windows.Forms.RadioButton rbEvernoteDefault;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.LinkLabel linkEvernote;
        private System.Windows.Forms.TabPage pageCustom;
        private System.Windows.Forms.CheckBox chkConfirm;
        private System.Windows.Forms.NumericUpDown nudLimitPicture;
        private System.Windows.Forms.CheckBox chkAutoDelete;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label labelGuide;
        private System.Windows.Forms.Button btnDeleteNow;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TabPage pageYouTube;
        private System.Windows.Forms.LinkLabel linkYouTube;
        internal System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.NumericUpDown nudLimitMovie;
        private System.Windows.Forms.Button btnAuthEvernote;
        private System.Windows.Forms.Label lblEvernoteUser;
        private System.Windows.Forms.Label lblEvernoteID;
        private System.Windows.Forms.TabPage pageSMACom;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtSMAComPW;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtSMAComURL;
        private System.Windows.Forms.Button btnSmacomRefer;
        private System.Windows.Forms.ContextMenuStrip popupSmacomConfig;
        private System.Windows.Forms.CheckBox chkSMAComAutoResize;
        private System.Windows.Forms.LinkLabel linkSMACom;
        private System.Windows.Forms.TabControl tabCustom;
        private System.Windows.Forms.TabPage tabPage4;
        private System.Windows.Forms.TabPage tabPage5;
        private System.Windows.Forms.RadioButton rbDisableGA;
        private System.Windows.Forms.RadioButton rbEnableGA;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TabPage pageGoogleServiceKey;
        private System.Windows.Forms.Button btnOpenGSA;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.Button btnClearGSA;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox txtServiceAccount;
        private System.Windows.Forms.Button btnAuthYouTube;
        private System.Windows.Forms.Label lblYouTubeName;
    }
}
