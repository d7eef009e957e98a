namespace SatsuMemo
{
	partial class frmMain
	{
		/// <summary>
		/// 必要なデザイナー変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;


		#region Windows フォーム デザイナーで生成されたコード

		/// <summary>
		/// デザイナー サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディターで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.ToolStripSeparator sepItem01, sepItem02, sepItem03, sepItem04, sepItem05, sepItem06, sepItem07, sepItem08, sepItem09, sepItem10, sepItem11, sepItem12, sepItem13, sepItem14, sepItem15, sepItem16, sepItem17, sepItem18, sepItem19;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            this.toolMenu = new System.Windows.Forms.MenuStrip();
            this.menuFile = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSaveArea = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSaveAreaSelect = new System.Windows.Forms.ToolStripMenuItem();
            this.menuImport = new System.Windows.Forms.ToolStripMenuItem();
            this.menuImportFromFile = new System.Windows.Forms.ToolStripMenuItem();
            this.menuImportFromSMACom = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSMAComTopFive = new System.Windows.Forms.ToolStripMenuItem();
            this.通信中ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSMAComTopOne = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.sepSMAComSettings = new System.Windows.Forms.ToolStripSeparator();
            this.menuSMAComOption = new System.Windows.Forms.ToolStripMenuItem();
            this.menuOutput = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSaveToClipboard = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSaveToPDF = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSavetoDisk = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSavetoEvernote = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSaveToTwitPic = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSaveToTwitDoc = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSaveToFTP = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSaveToSMTP = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSaveAreaAll = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSaveAreaCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripSeparator();
            this.保存ファイル名ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuAutoGenerateFilename = new System.Windows.Forms.ToolStripMenuItem();
            this.menuUseTitleForFilename = new System.Windows.Forms.ToolStripMenuItem();
            this.保存ファイル形式ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuOutputImageTypeAuto = new System.Windows.Forms.ToolStripMenuItem();
            this.menuOutputImageTypePng = new System.Windows.Forms.ToolStripMenuItem();
            this.menuOutputImageTypeJpeg = new System.Windows.Forms.ToolStripMenuItem();
            this.menuVideoOutput = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSaveVideoToDisk = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSaveToDropbox = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSaveToYouTube = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSendMail = new System.Windows.Forms.ToolStripMenuItem();
            this.menuExit = new System.Windows.Forms.ToolStripMenuItem();
            this.menuEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.menuUndo = new System.Windows.Forms.ToolStripMenuItem();
            this.menuRedo = new System.Windows.Forms.ToolStripMenuItem();
            this.menuCut = new System.Windows.Forms.ToolStripMenuItem();
            this.menuCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.menuPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.menuClear = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.menuEditTitle = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem11 = new System.Windows.Forms.ToolStripSeparator();
            this.menuMonochrome = new System.Windows.Forms.ToolStripMenuItem();
            this.menuRotate90 = new System.Windows.Forms.ToolStripMenuItem();
            this.menuRotate270 = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSelectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.menuShape = new System.Windows.Forms.ToolStripMenuItem();
            this.menuArrow = new System.Windows.Forms.ToolStripMenuItem();
            this.menuLine = new System.Windows.Forms.ToolStripMenuItem();
            this.menuText = new System.Windows.Forms.ToolStripMenuItem();
            this.menuMark = new System.Windows.Forms.ToolStripMenuItem();
            this.menuFigure = new System.Windows.Forms.ToolStripMenuItem();
            this.menuMosaic = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripSeparator();
            this.menuShowHiddenObjects = new System.Windows.Forms.ToolStripMenuItem();
            this.menuView = new System.Windows.Forms.ToolStripMenuItem();
            this.menu25 = new System.Windows.Forms.ToolStripMenuItem();
            this.menu50 = new System.Windows.Forms.ToolStripMenuItem();
            this.menu100 = new System.Windows.Forms.ToolStripMenuItem();
            this.menu200 = new System.Windows.Forms.ToolStripMenuItem();
            this.menu400 = new System.Windows.Forms.ToolStripMenuItem();
            this.menuFitWidth = new System.Windows.Forms.ToolStripMenuItem();
            this.menuFitAll = new System.Windows.Forms.ToolStripMenuItem();
            this.menuOverLargeIcon = new System.Windows.Forms.ToolStripMenuItem();
            this.menuLargeIcon = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSmallIcon = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDetail = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSortOrder = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSortTitle = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSortAppName = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSortDate = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSortMemo = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSortWidth = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSortHeight = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSortTextCapture = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSortURL = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSortModified = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.menuMoviePreview = new System.Windows.Forms.ToolStripMenuItem();
            this.menuPlay = new System.Windows.Forms.ToolStripMenuItem();
            this.menuFrameForward = new System.Windows.Forms.ToolStripMenuItem();
            this.menuFrameBack = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTool = new System.Windows.Forms.ToolStripMenuItem();
            this.menuCapture = new System.Windows.Forms.ToolStripMenuItem();
            this.menuCaptureDesktop = new System.Windows.Forms.ToolStripMenuItem();
            this.menuCaptureActiveWindow = new System.Windows.Forms.ToolStripMenuItem();
            this.menuCaptureSelect = new System.Windows.Forms.ToolStripMenuItem();
            this.menuEditCaptureInfo = new System.Windows.Forms.ToolStripMenuItem();
            this.menuAutoDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDeleteUnlocked = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDeleteLocked = new System.Windows.Forms.ToolStripMenuItem();
            this.menuOption = new System.Windows.Forms.ToolStripMenuItem();
            this.menuHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.menuContents = new System.Windows.Forms.ToolStripMenuItem();
            this.menuManual = new System.Windows.Forms.ToolStripMenuItem();
            this.menuIndex = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSearch = new System.Windows.Forms.ToolStripMenuItem();
            this.menuHomePage = new System.Windows.Forms.ToolStripMenuItem();
            this.menuUserReg = new System.Windows.Forms.ToolStripMenuItem();
            this.menuBuy = new System.Windows.Forms.ToolStripMenuItem();
            this.menuRegisterLicense = new System.Windows.Forms.ToolStripMenuItem();
            this.menuCheckUpdate = new System.Windows.Forms.ToolStripMenuItem();
            this.menuVersion = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.statusCount = new System.Windows.Forms.ToolStripStatusLabel();
            this.trackZoom = new SatsuMemoLib.ToolStripTrackBar();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.listCaptures = new SatsuMemoLib.ListViewEx();
            this.clmTitle = new System.Windows.Forms.ColumnHeader();
            this.clmAppName = new System.Windows.Forms.ColumnHeader();
            this.clmMemo = new System.Windows.Forms.ColumnHeader();
            this.clmDate = new System.Windows.Forms.ColumnHeader();
            this.clmImageWidth = new System.Windows.Forms.ColumnHeader();
            this.clmImageHeight = new System.Windows.Forms.ColumnHeader();
            this.clmTextCapture = new System.Windows.Forms.ColumnHeader();
            this.clmURL = new System.Windows.Forms.ColumnHeader();
            this.clmModified = new System.Windows.Forms.ColumnHeader();
            this.contextMenuForList = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cmSaveToClipboard = new System.Windows.Forms.ToolStripMenuItem();
            this.形式を選択してコピーSToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cmCopyAsText = new System.Windows.Forms.ToolStripMenuItem();
            this.cmCopySourceURL = new System.Windows.Forms.ToolStripMenuItem();
            this.cmCopyAsBitmap = new System.Windows.Forms.ToolStripMenuItem();
            this.cmSavetoDisk = new System.Windows.Forms.ToolStripMenuItem();
            this.cmSaveToPDF = new System.Windows.Forms.ToolStripMenuItem();
            this.cmSaveVideoToDisk = new System.Windows.Forms.ToolStripMenuItem();
            this.cmSavetoEvernote = new System.Windows.Forms.ToolStripMenuItem();
            this.cmSaveToTwitPic = new System.Windows.Forms.ToolStripMenuItem();
            this.cmSaveToYouTube = new System.Windows.Forms.ToolStripMenuItem();
            this.cmSendMail = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTD = new System.Windows.Forms.ToolStripMenuItem();
            this.cmSaveToFTP = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSaveSMT = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem10 = new System.Windows.Forms.ToolStripMenuItem();
            this.cmAutoGenerateFilename = new System.Windows.Forms.ToolStripMenuItem();
            this.cmUseTitleForFilename = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem13 = new System.Windows.Forms.ToolStripMenuItem();
            this.cmOutputImageTypeAuto = new System.Windows.Forms.ToolStripMenuItem();
            this.cmOutputImageTypePng = new System.Windows.Forms.ToolStripMenuItem();
            this.cmOutputImageTypeJpeg = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem9 = new System.Windows.Forms.ToolStripSeparator();
            this.cmOpenSourceURL = new System.Windows.Forms.ToolStripMenuItem();
            this.cmRenameCapture = new System.Windows.Forms.ToolStripMenuItem();
            this.cmEditCaptureInfo = new System.Windows.Forms.ToolStripMenuItem();
            this.cmDuplicateCapture = new System.Windows.Forms.ToolStripMenuItem();
            this.cmDeleteCapture = new System.Windows.Forms.ToolStripMenuItem();
            this.cmAutoDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.cmDeleteUnlocked = new System.Windows.Forms.ToolStripMenuItem();
            this.cmDeleteLocked = new System.Windows.Forms.ToolStripMenuItem();
            this.imageListLarge = new System.Windows.Forms.ImageList(this.components);
            this.imageListSmall = new System.Windows.Forms.ImageList(this.components);
            this.ilCheckMark = new System.Windows.Forms.ImageList(this.components);
            this.hScrollEditor = new System.Windows.Forms.HScrollBar();
            this.vScrollEditor = new System.Windows.Forms.VScrollBar();
            this.pnlObjectEditor = new SatsuMemoLib.PanelEx();
            this.contextMenuForEdit = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cmCutObject = new System.Windows.Forms.ToolStripMenuItem();
            this.cmCopyObject = new System.Windows.Forms.ToolStripMenuItem();
            this.cmPasteObject = new System.Windows.Forms.ToolStripMenuItem();
            this.cmClearObject = new System.Windows.Forms.ToolStripMenuItem();
            this.sepItemShape = new System.Windows.Forms.ToolStripSeparator();
            this.cmRectangle = new System.Windows.Forms.ToolStripMenuItem();
            this.cmEllipse = new System.Windows.Forms.ToolStripMenuItem();
            this.sepItemObjectTime1 = new System.Windows.Forms.ToolStripSeparator();
            this.cmGotoStartFrame = new System.Windows.Forms.ToolStripMenuItem();
            this.sepItemObjectTime2 = new System.Windows.Forms.ToolStripSeparator();
            this.cmObjectStartFrame = new System.Windows.Forms.ToolStripMenuItem();
            this.cmObjectEndFrame = new System.Windows.Forms.ToolStripMenuItem();
            this.cmObjectClearTime = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.cmMonochrome = new System.Windows.Forms.ToolStripMenuItem();
            this.cmRotate90 = new System.Windows.Forms.ToolStripMenuItem();
            this.cmRotate270 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.cmSaveAreaAll = new System.Windows.Forms.ToolStripMenuItem();
            this.cmSaveAreaCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripSeparator();
            this.cmOCR = new System.Windows.Forms.ToolStripMenuItem();
            this.axWindowsMediaPlayer1 = new AxWMPLib.AxWindowsMediaPlayer();
            this.pnlMovie = new System.Windows.Forms.Panel();
            this.pnlRange = new System.Windows.Forms.Panel();
            this.btnSnapShot = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.labelMovieInfo = new System.Windows.Forms.Label();
            this.btnPlayPreview = new System.Windows.Forms.Button();
            this.trackFrame = new SatsuMemoLib.CustomTrackBar();
            this.contextMenuForSeekBar = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cmSetStartFrame = new System.Windows.Forms.ToolStripMenuItem();
            this.cmSetEndFrame = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
            this.cmClearFrameRange = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.cmTakeSnapshot = new System.Windows.Forms.ToolStripMenuItem();
            this.toolSendToApp = new System.Windows.Forms.ToolStrip();
            this.btnSendToApp = new System.Windows.Forms.ToolStripSplitButton();
            this.toolCapture = new System.Windows.Forms.ToolStrip();
            this.btnCapture = new System.Windows.Forms.ToolStripSplitButton();
            this.pdmDesktop = new System.Windows.Forms.ToolStripMenuItem();
            this.pdmActive = new System.Windows.Forms.ToolStripMenuItem();
            this.pdmSelect = new System.Windows.Forms.ToolStripMenuItem();
            this.btnSmartPhone = new System.Windows.Forms.ToolStripDropDownButton();
            this.pdmSMAComTopOne = new System.Windows.Forms.ToolStripMenuItem();
            this.pdmSMAComTopFive = new System.Windows.Forms.ToolStripMenuItem();
            this.pdmSMAComBusy = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.pdmSepSMAComSettings = new System.Windows.Forms.ToolStripSeparator();
            this.pdmSMAComOption = new System.Windows.Forms.ToolStripMenuItem();
            this.btnOCR = new System.Windows.Forms.ToolStripButton();
            this.toolShape = new System.Windows.Forms.ToolStrip();
            this.btnSelect = new System.Windows.Forms.ToolStripButton();
            this.btnDragScroll = new System.Windows.Forms.ToolStripButton();
            this.btnTrimming = new System.Windows.Forms.ToolStripButton();
            this.btnUndo = new System.Windows.Forms.ToolStripButton();
            this.btnRedo = new System.Windows.Forms.ToolStripButton();
            this.btnText = new System.Windows.Forms.ToolStripButton();
            this.btnArrow = new System.Windows.Forms.ToolStripButton();
            this.btnShape = new System.Windows.Forms.ToolStripSplitButton();
            this.pdmRectangle = new System.Windows.Forms.ToolStripMenuItem();
            this.pdmEllipse = new System.Windows.Forms.ToolStripMenuItem();
            this.btnMark = new System.Windows.Forms.ToolStripSplitButton();
            this.btnLine = new System.Windows.Forms.ToolStripButton();
            this.btnMask = new System.Windows.Forms.ToolStripButton();
            this.textEditor = new SatsuMemoLib.RichTextBoxEx();
            this.toolOutput = new System.Windows.Forms.ToolStrip();
            this.toolStripDropDownButton1 = new System.Windows.Forms.ToolStripDropDownButton();
            this.tmTwitter = new System.Windows.Forms.ToolStripMenuItem();
            this.tmEvernote = new System.Windows.Forms.ToolStripMenuItem();
            this.tmYouTube = new System.Windows.Forms.ToolStripMenuItem();
            this.btnSaveToClipboard = new System.Windows.Forms.ToolStripButton();
            this.btnSendMail = new System.Windows.Forms.ToolStripButton();
            this.btnEvernote = new System.Windows.Forms.ToolStripButton();
            this.btnSaveToTwitPic = new System.Windows.Forms.ToolStripButton();
            this.btnSaveToFTP = new System.Windows.Forms.ToolStripButton();
            this.btnSave = new System.Windows.Forms.ToolStripDropDownButton();
            this.pdmSavetoDisk = new System.Windows.Forms.ToolStripMenuItem();
            this.pdmSaveToPDF = new System.Windows.Forms.ToolStripMenuItem();
            this.pdmSaveVideoToDisk = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStyle = new System.Windows.Forms.ToolStrip();
            this.cmbFontName = new System.Windows.Forms.ToolStripComboBox();
            this.cmbFontSize = new System.Windows.Forms.ToolStripComboBox();
            this.btnBold = new System.Windows.Forms.ToolStripButton();
            this.btnItalic = new System.Windows.Forms.ToolStripButton();
            this.btnUnderline = new System.Windows.Forms.ToolStripButton();
            this.btnForeColor = new System.Windows.Forms.ToolStripSplitButton();
            this.toolMenuStyle = new System.Windows.Forms.ToolStripMenuItem();
            this.toolMenuSolid = new System.Windows.Forms.ToolStripMenuItem();
            this.btnBackColor = new System.Windows.Forms.ToolStripSplitButton();
            this.sliderBackAlpha = new SatsuMemoLib.ToolStripTrackBar();
            this.udLineWidth = new SatsuMemoLib.ToolStripNumericUpDown();
            this.btnShadow = new System.Windows.Forms.ToolStripButton();
            this.btnShadowMenu = new System.Windows.Forms.ToolStripSplitButton();
            this.menuShadowDistance = new SatsuMemoLib.ToolStripTrackBar();
            this.menuShadowColor = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.btnOutline = new System.Windows.Forms.ToolStripButton();
            this.btnOutlineMenu = new System.Windows.Forms.ToolStripSplitButton();
            this.menuOutlineWidth = new SatsuMemoLib.ToolStripTrackBar();
            this.menuOutlineColor = new System.Windows.Forms.ToolStripMenuItem();
            this.toolSearch = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.textSearch = new System.Windows.Forms.ToolStripComboBox();
            this.btnSearch = new System.Windows.Forms.ToolStripSplitButton();
            this.pdmSearchAll = new System.Windows.Forms.ToolStripMenuItem();
            this.pdmSearchTitle = new System.Windows.Forms.ToolStripMenuItem();
            this.pdmSearchApplication = new System.Windows.Forms.ToolStripMenuItem();
            this.pdmSearchTextCapture = new System.Windows.Forms.ToolStripMenuItem();
            this.pdmSearchURL = new System.Windows.Forms.ToolStripMenuItem();
            this.pdmSearchMemo = new System.Windows.Forms.ToolStripMenuItem();
            this.pdmSearchHeight = new System.Windows.Forms.ToolStripMenuItem();
            this.pdmSearchWidth = new System.Windows.Forms.ToolStripMenuItem();
            this.pdmSearchDate = new System.Windows.Forms.ToolStripMenuItem();
            this.pdmSearchModified = new System.Windows.Forms.ToolStripMenuItem();
            this.btnClearSearchResult = new System.Windows.Forms.ToolStripButton();
            this.saveFolderWatcher = new System.IO.FileSystemWatcher();
            this.saveImageFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            this.workerListupDeletableTempFiles = new System.ComponentModel.BackgroundWorker();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.timerPlay = new System.Windows.Forms.Timer(this.components);
            this.openImportFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.savePDFFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.sliderSMAComPage = new SatsuMemoLib.ToolStripTrackBar();
            sepItem14 = new System.Windows.Forms.ToolStripSeparator();
            sepItem15 = new System.Windows.Forms.ToolStripSeparator();
            sepItem16 = new System.Windows.Forms.ToolStripSeparator();
            sepItem01 = new System.Windows.Forms.ToolStripSeparator();
            sepItem02 = new System.Windows.Forms.ToolStripSeparator();
            sepItem03 = new System.Windows.Forms.ToolStripSeparator();
            sepItem04 = new System.Windows.Forms.ToolStripSeparator();
            sepItem05 = new System.Windows.Forms.ToolStripSeparator();
            sepItem06 = new System.Windows.Forms.ToolStripSeparator();
            sepItem07 = new System.Windows.Forms.ToolStripSeparator();
            sepItem08 = new System.Windows.Forms.ToolStripSeparator();
            sepItem09 = new System.Windows.Forms.ToolStripSeparator();
            sepItem10 = new System.Windows.Forms.ToolStripSeparator();
            sepItem11 = new System.Windows.Forms.ToolStripSeparator();
            sepItem12 = new System.Windows.Forms.ToolStripSeparator();
            sepItem13 = new System.Windows.Forms.ToolStripSeparator();
            sepItem18 = new System.Windows.Forms.ToolStripSeparator();
            sepItem17 = new System.Windows.Forms.ToolStripSeparator();
            sepItem19 = new System.Windows.Forms.ToolStripSeparator();
            this.toolMenu.SuspendLayout();
            this.toolStripContainer1.BottomToolStripPanel.SuspendLayout();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.contextMenuForList.SuspendLayout();
            this.pnlObjectEditor.SuspendLayout();
            this.contextMenuForEdit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.axWindowsMediaPlayer1)).BeginInit();
            this.pnlMovie.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackFrame)).BeginInit();
            this.contextMenuForSeekBar.SuspendLayout();
            this.toolSendToApp.SuspendLayout();
            this.toolCapture.SuspendLayout();
            this.toolShape.SuspendLayout();
            this.toolOutput.SuspendLayout();
            this.toolStyle.SuspendLayout();
            this.toolSearch.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.saveFolderWatcher)).BeginInit();
            this.SuspendLayout();
            // 
            // sepItem14
            // 
            sepItem14.Name = "sepItem14";
            sepItem14.Size = new System.Drawing.Size(207, 6);
            // 
            // sepItem15
            // 
            sepItem15.Name = "sepItem15";
            sepItem15.Size = new System.Drawing.Size(257, 6);
            // 
            // sepItem16
            // 
            sepItem16.Name = "sepItem16";
            sepItem16.Size = new System.Drawing.Size(207, 6);
            // 
            // sepItem01
            // 
            sepItem01.Name = "sepItem01";
            sepItem01.Size = new System.Drawing.Size(241, 6);
            // 
            // sepItem02
            // 
            sepItem02.Name = "sepItem02";
            sepItem02.Size = new System.Drawing.Size(190, 6);
            // 
            // sepItem03
            // 
            sepItem03.Name = "sepItem03";
            sepItem03.Size = new System.Drawing.Size(193, 6);
            // 
            // sepItem04
            // 
            sepItem04.Name = "sepItem04";
            sepItem04.Size = new System.Drawing.Size(193, 6);
            // 
            // sepItem05
            // 
            sepItem05.Name = "sepItem05";
            sepItem05.Size = new System.Drawing.Size(158, 6);
            // 
            // sepItem06
            // 
            sepItem06.Name = "sepItem06";
            sepItem06.Size = new System.Drawing.Size(158, 6);
            // 
            // sepItem07
            // 
            sepItem07.Name = "sepItem07";
            sepItem07.Size = new System.Drawing.Size(181, 6);
            // 
            // sepItem08
            // 
            sepItem08.Name = "sepItem08";
            sepItem08.Size = new System.Drawing.Size(207, 6);
            // 
            // sepItem09
            // 
            sepItem09.ForeColor = System.Drawing.SystemColors.ControlText;
            sepItem09.Name = "sepItem09";
            sepItem09.Size = new System.Drawing.Size(257, 6);
            // 
            // sepItem10
            // 
            sepItem10.Name = "sepItem10";
            sepItem10.Size = new System.Drawing.Size(6, 31);
            // 
            // sepItem11
            // 
            sepItem11.Name = "sepItem11";
            sepItem11.Size = new System.Drawing.Size(6, 31);
            // 
            // sepItem12
            // 
            sepItem12.Name = "sepItem12";
            sepItem12.Size = new System.Drawing.Size(6, 31);
            // 
            // sepItem13
            // 
            sepItem13.Name = "sepItem13";
            sepItem13.Size = new System.Drawing.Size(6, 31);
            // 
            // sepItem18
            // 
            sepItem18.Name = "sepItem18";
            sepItem18.Size = new System.Drawing.Size(257, 6);
            // 
            // sepItem17
            // 
            sepItem17.Name = "sepItem17";
            sepItem17.Size = new System.Drawing.Size(173, 6);
            // 
            // sepItem19
            // 
            sepItem19.Name = "sepItem19";
            sepItem19.Size = new System.Drawing.Size(6, 31);
            // 
            // toolMenu
            // 
            this.toolMenu.BackColor = global::SatsuMemo.Properties.Settings.Default.ToolBarColor;
            this.toolMenu.BackgroundImage = global::SatsuMemo.Properties.Resources.ToolBarBack;
            this.toolMenu.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.toolMenu.DataBindings.Add(new System.Windows.Forms.Binding("BackColor", global::SatsuMemo.Properties.Settings.Default, "ToolBarColor", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.toolMenu.Dock = System.Windows.Forms.DockStyle.None;
            this.toolMenu.GripStyle = System.Windows.Forms.ToolStripGripStyle.Visible;
            this.toolMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuFile,
            this.menuEdit,
            this.menuShape,
            this.menuView,
            this.menuTool,
            this.menuHelp});
            this.toolMenu.Location = new System.Drawing.Point(0, 0);
            this.toolMenu.Name = "toolMenu";
            this.toolMenu.Size = new System.Drawing.Size(639, 24);
            this.toolMenu.TabIndex = 4;
            this.toolMenu.Text = "Menu";
            // 
            // menuFile
            // 
            this.menuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuSaveArea,
            this.menuImport,
            this.menuOutput,
            this.menuVideoOutput,
            this.menuSendMail,
            sepItem02,
            this.menuExit});
            this.menuFile.Name = "menuFile";
            this.menuFile.Size = new System.Drawing.Size(67, 20);
            this.menuFile.Text = "ファイル(&F)";
            // 
            // menuSaveArea
            // 
            this.menuSaveArea.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuSaveAreaSelect});
            this.menuSaveArea.Name = "menuSaveArea";
            this.menuSaveArea.Size = new System.Drawing.Size(193, 22);
            this.menuSaveArea.Text = "保存範囲(&S)";
            this.menuSaveArea.Visible = false;
            // 
            // menuSaveAreaSelect
            // 
            this.menuSaveAreaSelect.Name = "menuSaveAreaSelect";
            this.menuSaveAreaSelect.Size = new System.Drawing.Size(112, 22);
            this.menuSaveAreaSelect.Text = "選択(&S)";
            // 
            // menuImport
            // 
            this.menuImport.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuImportFromFile,
            this.menuImportFromSMACom});
            this.menuImport.Name = "menuImport";
            this.menuImport.Size = new System.Drawing.Size(193, 22);
            this.menuImport.Text = "取り込む(&I)";
            // 
            // menuImportFromFile
            // 
            this.menuImportFromFile.Image = global::SatsuMemo.Properties.Resources.ディスクから開く;
            this.menuImportFromFile.Name = "menuImportFromFile";
            this.menuImportFromFile.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
            this.menuImportFromFile.Size = new System.Drawing.Size(185, 22);
            this.menuImportFromFile.Text = "ディスクから(&D)";
            this.menuImportFromFile.Click += new System.EventHandler(this.menuImportFromFile_Click);
            // 
            // menuImportFromSMACom
            // 
            this.menuImportFromSMACom.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuSMAComTopFive,
            this.menuSMAComTopOne,
            this.toolStripSeparator3,
            this.sepSMAComSettings,
            this.menuSMAComOption});
            this.menuImportFromSMACom.Image = global::SatsuMemo.Properties.Resources.スマートフォンから;
            this.menuImportFromSMACom.Name = "menuImportFromSMACom";
            this.menuImportFromSMACom.Size = new System.Drawing.Size(185, 22);
            this.menuImportFromSMACom.Text = "スマートフォンから(&S)";
            this.menuImportFromSMACom.DropDownOpening += new System.EventHandler(this.menuImportFromSMACom_DropDownOpening);
            // 
            // menuSMAComTopFive
            // 
            this.menuSMAComTopFive.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.通信中ToolStripMenuItem});
            this.menuSMAComTopFive.Name = "menuSMAComTopFive";
            this.menuSMAComTopFive.Size = new System.Drawing.Size(267, 22);
            this.menuSMAComTopFive.Text = "一覧から選択(&L)";
            this.menuSMAComTopFive.DropDownClosed += new System.EventHandler(this.menuSMAComTopFive_DropDownClosed);
            this.menuSMAComTopFive.DropDownOpening += new System.EventHandler(this.menuSMAComTopFive_DropDownOpening);
            // 
            // 通信中ToolStripMenuItem
            // 
            this.通信中ToolStripMenuItem.Name = "通信中ToolStripMenuItem";
            this.通信中ToolStripMenuItem.Size = new System.Drawing.Size(119, 22);
            this.通信中ToolStripMenuItem.Text = "通信中...";
            // 
            // menuSMAComTopOne
            // 
            this.menuSMAComTopOne.Name = "menuSMAComTopOne";
            this.menuSMAComTopOne.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.O)));
            this.menuSMAComTopOne.Size = new System.Drawing.Size(267, 22);
            this.menuSMAComTopOne.Text = "最新の1枚をインポート(&1)";
            this.menuSMAComTopOne.Click += new System.EventHandler(this.menuSMAComTopOne_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(264, 6);
            // 
            // sepSMAComSettings
            // 
            this.sepSMAComSettings.Name = "sepSMAComSettings";
            this.sepSMAComSettings.Size = new System.Drawing.Size(264, 6);
            // 
            // menuSMAComOption
            // 
            this.menuSMAComOption.Name = "menuSMAComOption";
            this.menuSMAComOption.Size = new System.Drawing.Size(267, 22);
            this.menuSMAComOption.Text = "接続設定(&S)...";
            this.menuSMAComOption.Click += new System.EventHandler(this.menuSMAComOption_Click);
            // 
            // menuOutput
            // 
            this.menuOutput.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuSaveToClipboard,
            this.menuSaveToPDF,
            this.menuSavetoDisk,
            this.menuSavetoEvernote,
            this.menuSaveToTwitPic,
            this.menuSaveToTwitDoc,
            this.menuSaveToFTP,
            this.menuSaveToSMTP,
            sepItem01,
            this.menuSaveAreaAll,
            this.menuSaveAreaCopy,
            this.toolStripMenuItem7,
            this.保存ファイル名ToolStripMenuItem,
            this.保存ファイル形式ToolStripMenuItem});
            this.menuOutput.Name = "menuOutput";
            this.menuOutput.Size = new System.Drawing.Size(193, 22);
            this.menuOutput.Text = "静止画出力(&O)";
            // 
            // menuSaveToClipboard
            // 
            this.menuSaveToClipboard.Image = global::SatsuMemo.Properties.Resources.クリップボード保存;
            this.menuSaveToClipboard.Name = "menuSaveToClipboard";
            this.menuSaveToClipboard.Size = new System.Drawing.Size(244, 22);
            this.menuSaveToClipboard.Text = "クリップボード(&C)";
            this.menuSaveToClipboard.Click += new System.EventHandler(this.menuSaveToClipboard_Click);
            // 
            // menuSaveToPDF
            // 
            this.menuSaveToPDF.Image = global::SatsuMemo.Properties.Resources.PDF;
            this.menuSaveToPDF.Name = "menuSaveToPDF";
            this.menuSaveToPDF.Size = new System.Drawing.Size(244, 22);
            this.menuSaveToPDF.Text = "PDF(&P)";
            this.menuSaveToPDF.Click += new System.EventHandler(this.menuSaveToPDF_Click);
            // 
            // menuSavetoDisk
            // 
            this.menuSavetoDisk.Image = global::SatsuMemo.Properties.Resources.ディスクに出力_静止画;
            this.menuSavetoDisk.Name = "menuSavetoDisk";
            this.menuSavetoDisk.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.menuSavetoDisk.Size = new System.Drawing.Size(244, 22);
            this.menuSavetoDisk.Text = "ディスク(&D)";
            this.menuSavetoDisk.Click += new System.EventHandler(this.menuSavetoDisk_Click);
            // 
            // menuSavetoEvernote
            // 
            this.menuSavetoEvernote.Image = global::SatsuMemo.Properties.Resources.Evernote;
            this.menuSavetoEvernote.Name = "menuSavetoEvernote";
            this.menuSavetoEvernote.Size = new System.Drawing.Size(244, 22);
            this.menuSavetoEvernote.Text = "Evernote(&E)";
            this.menuSavetoEvernote.Click += new System.EventHandler(this.menuSavetoEvernote_Click);
            // 
            // menuSaveToTwitPic
            // 
            this.menuSaveToTwitPic.Image = global::SatsuMemo.Properties.Resources.Twitter;
            this.menuSaveToTwitPic.Name = "menuSaveToTwitPic";
            this.menuSaveToTwitPic.Size = new System.Drawing.Size(244, 22);
            this.menuSaveToTwitPic.Text = "Twitter(&T)";
            this.menuSaveToTwitPic.Click += new System.EventHandler(this.menuSaveToTwitPic_Click);
            // 
            // menuSaveToTwitDoc
            // 
            this.menuSaveToTwitDoc.Name = "menuSaveToTwitDoc";
            this.menuSaveToTwitDoc.Size = new System.Drawing.Size(244, 22);
            this.menuSaveToTwitDoc.Text = "TwitDoc(&O)";
            this.menuSaveToTwitDoc.Visible = false;
            // 
            // menuSaveToFTP
            // 
            this.menuSaveToFTP.Image = global::SatsuMemo.Properties.Resources.ftp;
            this.menuSaveToFTP.Name = "menuSaveToFTP";
            this.menuSaveToFTP.Size = new System.Drawing.Size(244, 22);
            this.menuSaveToFTP.Text = "FTP(&F)";
            this.menuSaveToFTP.Visible = false;
            // 
            // menuSaveToSMTP
            // 
            this.menuSaveToSMTP.Image = global::SatsuMemo.Properties.Resources.メール送信_別バージョン;
            this.menuSaveToSMTP.Name = "menuSaveToSMTP";
            this.menuSaveToSMTP.Size = new System.Drawing.Size(244, 22);
            this.menuSaveToSMTP.Text = "SMTP(&M)";
            this.menuSaveToSMTP.Visible = false;
            // 
            // menuSaveAreaAll
            // 
            this.menuSaveAreaAll.Name = "menuSaveAreaAll";
            this.menuSaveAreaAll.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D)));
            this.menuSaveAreaAll.Size = new System.Drawing.Size(244, 22);
            this.menuSaveAreaAll.Text = "出力範囲リセット(&A)";
            this.menuSaveAreaAll.Click += new System.EventHandler(this.menuSaveAreaAll_Click);
            // 
            // menuSaveAreaCopy
            // 
            this.menuSaveAreaCopy.Name = "menuSaveAreaCopy";
            this.menuSaveAreaCopy.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.C)));
            this.menuSaveAreaCopy.Size = new System.Drawing.Size(244, 22);
            this.menuSaveAreaCopy.Text = "出力範囲のコピー(&Y)";
            this.menuSaveAreaCopy.Click += new System.EventHandler(this.menuSaveAreaCopy_Click);
            // 
            // toolStripMenuItem7
            // 
            this.toolStripMenuItem7.Name = "toolStripMenuItem7";
            this.toolStripMenuItem7.Size = new System.Drawing.Size(241, 6);
            // 
            // 保存ファイル名ToolStripMenuItem
            // 
            this.保存ファイル名ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuAutoGenerateFilename,
            this.menuUseTitleForFilename});
            this.保存ファイル名ToolStripMenuItem.Name = "保存ファイル名ToolStripMenuItem";
            this.保存ファイル名ToolStripMenuItem.Size = new System.Drawing.Size(244, 22);
            this.保存ファイル名ToolStripMenuItem.Text = "出力ファイル名";
            // 
            // menuAutoGenerateFilename
            // 
            this.menuAutoGenerateFilename.Name = "menuAutoGenerateFilename";
            this.menuAutoGenerateFilename.Size = new System.Drawing.Size(215, 22);
            this.menuAutoGenerateFilename.Text = "自動採番";
            this.menuAutoGenerateFilename.Click += new System.EventHandler(this.menuAutoGenerateFilename_Click);
            // 
            // menuUseTitleForFilename
            // 
            this.menuUseTitleForFilename.Name = "menuUseTitleForFilename";
            this.menuUseTitleForFilename.Size = new System.Drawing.Size(215, 22);
            this.menuUseTitleForFilename.Text = "タイトルをファイル名として使用";
            this.menuUseTitleForFilename.Click += new System.EventHandler(this.menuUseTitleForFilename_Click);
            // 
            // 保存ファイル形式ToolStripMenuItem
            // 
            this.保存ファイル形式ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuOutputImageTypeAuto,
            this.menuOutputImageTypePng,
            this.menuOutputImageTypeJpeg});
            this.保存ファイル形式ToolStripMenuItem.Name = "保存ファイル形式ToolStripMenuItem";
            this.保存ファイル形式ToolStripMenuItem.Size = new System.Drawing.Size(244, 22);
            this.保存ファイル形式ToolStripMenuItem.Text = "出力ファイル形式";
            // 
            // menuOutputImageTypeAuto
            // 
            this.menuOutputImageTypeAuto.Name = "menuOutputImageTypeAuto";
            this.menuOutputImageTypeAuto.Size = new System.Drawing.Size(235, 22);
            this.menuOutputImageTypeAuto.Text = "自動(PNG/Jpeg最適サイズ判定)";
            this.menuOutputImageTypeAuto.Click += new System.EventHandler(this.menuOutputImageTypeAuto_Click);
            // 
            // menuOutputImageTypePng
            // 
            this.menuOutputImageTypePng.Name = "menuOutputImageTypePng";
            this.menuOutputImageTypePng.Size = new System.Drawing.Size(235, 22);
            this.menuOutputImageTypePng.Text = "PNG形式";
            this.menuOutputImageTypePng.Click += new System.EventHandler(this.menuOutputImageTypePng_Click);
            // 
            // menuOutputImageTypeJpeg
            // 
            this.menuOutputImageTypeJpeg.Name = "menuOutputImageTypeJpeg";
            this.menuOutputImageTypeJpeg.Size = new System.Drawing.Size(235, 22);
            this.menuOutputImageTypeJpeg.Text = "Jpeg形式";
            this.menuOutputImageTypeJpeg.Click += new System.EventHandler(this.menuOutputImageTypeJpeg_Click);
            // 
            // menuVideoOutput
            // 
            this.menuVideoOutput.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuSaveVideoToDisk,
            this.menuSaveToDropbox,
            this.menuSaveToYouTube});
            this.menuVideoOutput.Name = "menuVideoOutput";
            this.menuVideoOutput.Size = new System.Drawing.Size(193, 22);
            this.menuVideoOutput.Text = "動画出力(&V)";
            // 
            // menuSaveVideoToDisk
            // 
            this.menuSaveVideoToDisk.Image = global::SatsuMemo.Properties.Resources.ディスクに出力_動画;
            this.menuSaveVideoToDisk.Name = "menuSaveVideoToDisk";
            this.menuSaveVideoToDisk.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.S)));
            this.menuSaveVideoToDisk.Size = new System.Drawing.Size(204, 22);
            this.menuSaveVideoToDisk.Text = "ディスク(&D)...";
            this.menuSaveVideoToDisk.Click += new System.EventHandler(this.menuSaveVideoToDisk_Click);
            // 
            // menuSaveToDropbox
            // 
            this.menuSaveToDropbox.Name = "menuSaveToDropbox";
            this.menuSaveToDropbox.Size = new System.Drawing.Size(204, 22);
            this.menuSaveToDropbox.Text = "Dropbox(&D)...";
            this.menuSaveToDropbox.Visible = false;
            this.menuSaveToDropbox.Click += new System.EventHandler(this.menuSaveToDropbox_Click);
            // 
            // menuSaveToYouTube
            // 
            this.menuSaveToYouTube.Image = global::SatsuMemo.Properties.Resources.Youtube;
            this.menuSaveToYouTube.Name = "menuSaveToYouTube";
            this.menuSaveToYouTube.Size = new System.Drawing.Size(204, 22);
            this.menuSaveToYouTube.Text = "YouTube(&Y)...";
            this.menuSaveToYouTube.Click += new System.EventHandler(this.menuSaveToYouTube_Click);
            // 
            // menuSendMail
            // 
            this.menuSendMail.Image = global::SatsuMemo.Properties.Resources.メール送信;
            this.menuSendMail.Name = "menuSendMail";
            this.menuSendMail.Size = new System.Drawing.Size(193, 22);
            this.menuSendMail.Text = "電子メールの送信(&M)";
            this.menuSendMail.Click += new System.EventHandler(this.menuSendMail_Click);
            // 
            // menuExit
            // 
            this.menuExit.Name = "menuExit";
            this.menuExit.Size = new System.Drawing.Size(193, 22);
            this.menuExit.Text = "$(AppName) の終了(&X)";
            this.menuExit.Click += new System.EventHandler(this.menuExit_Click);
            // 
            // menuEdit
            // 
            this.menuEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuUndo,
            this.menuRedo,
            sepItem03,
            this.menuCut,
            this.menuCopy,
            this.menuPaste,
            this.menuClear,
            this.toolStripSeparator2,
            this.menuEditTitle,
            this.toolStripMenuItem11,
            this.menuMonochrome,
            this.menuRotate90,
            this.menuRotate270,
            sepItem04,
            this.menuSelectAll});
            this.menuEdit.Name = "menuEdit";
            this.menuEdit.Size = new System.Drawing.Size(57, 20);
            this.menuEdit.Text = "編集(&E)";
            this.menuEdit.DropDownOpening += new System.EventHandler(this.menuEdit_DropDownOpening);
            // 
            // menuUndo
            // 
            this.menuUndo.Image = global::SatsuMemo.Properties.Resources.Undo;
            this.menuUndo.Name = "menuUndo";
            this.menuUndo.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Z)));
            this.menuUndo.Size = new System.Drawing.Size(196, 22);
            this.menuUndo.Text = "取り消し(&U)";
            this.menuUndo.Click += new System.EventHandler(this.menuUndo_Click);
            // 
            // menuRedo
            // 
            this.menuRedo.Image = global::SatsuMemo.Properties.Resources.Redo;
            this.menuRedo.Name = "menuRedo";
            this.menuRedo.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Y)));
            this.menuRedo.Size = new System.Drawing.Size(196, 22);
            this.menuRedo.Text = "やり直し(&R)";
            this.menuRedo.Click += new System.EventHandler(this.menuRedo_Click);
            // 
            // menuCut
            // 
            this.menuCut.Image = global::SatsuMemo.Properties.Resources.cut;
            this.menuCut.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.menuCut.Name = "menuCut";
            this.menuCut.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X)));
            this.menuCut.Size = new System.Drawing.Size(196, 22);
            this.menuCut.Text = "切り取り(&T)";
            this.menuCut.Click += new System.EventHandler(this.menuCut_Click);
            // 
            // menuCopy
            // 
            this.menuCopy.Image = global::SatsuMemo.Properties.Resources.copy;
            this.menuCopy.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.menuCopy.Name = "menuCopy";
            this.menuCopy.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
            this.menuCopy.Size = new System.Drawing.Size(196, 22);
            this.menuCopy.Text = "コピー(&C)";
            this.menuCopy.Click += new System.EventHandler(this.menuCopy_Click);
            // 
            // menuPaste
            // 
            this.menuPaste.Image = global::SatsuMemo.Properties.Resources.paste;
            this.menuPaste.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.menuPaste.Name = "menuPaste";
            this.menuPaste.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V)));
            this.menuPaste.Size = new System.Drawing.Size(196, 22);
            this.menuPaste.Text = "貼り付け(&P)";
            this.menuPaste.Click += new System.EventHandler(this.menuPaste_Click);
            // 
            // menuClear
            // 
            this.menuClear.Image = global::SatsuMemo.Properties.Resources.delete;
            this.menuClear.Name = "menuClear";
            this.menuClear.ShortcutKeys = System.Windows.Forms.Keys.Delete;
            this.menuClear.Size = new System.Drawing.Size(196, 22);
            this.menuClear.Text = "削除(&D)";
            this.menuClear.Click += new System.EventHandler(this.menuClear_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(193, 6);
            // 
            // menuEditTitle
            // 
            this.menuEditTitle.Name = "menuEditTitle";
            this.menuEditTitle.ShortcutKeys = System.Windows.Forms.Keys.F2;
            this.menuEditTitle.Size = new System.Drawing.Size(196, 22);
            this.menuEditTitle.Text = "タイトルの編集";
            this.menuEditTitle.Click += new System.EventHandler(this.menuEditTitle_Click);
            // 
            // toolStripMenuItem11
            // 
            this.toolStripMenuItem11.Name = "toolStripMenuItem11";
            this.toolStripMenuItem11.Size = new System.Drawing.Size(193, 6);
            // 
            // menuMonochrome
            // 
            this.menuMonochrome.Name = "menuMonochrome";
            this.menuMonochrome.Size = new System.Drawing.Size(196, 22);
            this.menuMonochrome.Text = "背景をモノクロ化(&M)";
            this.menuMonochrome.Click += new System.EventHandler(this.menuMonochrome_Click);
            // 
            // menuRotate90
            // 
            this.menuRotate90.Name = "menuRotate90";
            this.menuRotate90.Size = new System.Drawing.Size(196, 22);
            this.menuRotate90.Text = "背景を時計回りに回転";
            this.menuRotate90.Click += new System.EventHandler(this.menuRotate90_Click);
            // 
            // menuRotate270
            // 
            this.menuRotate270.Name = "menuRotate270";
            this.menuRotate270.Size = new System.Drawing.Size(196, 22);
            this.menuRotate270.Text = "背景を反時計回りに回転";
            this.menuRotate270.Click += new System.EventHandler(this.menuRotate270_Click);
            // 
            // menuSelectAll
            // 
            this.menuSelectAll.Name = "menuSelectAll";
            this.menuSelectAll.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A)));
            this.menuSelectAll.Size = new System.Drawing.Size(196, 22);
            this.menuSelectAll.Text = "すべて選択(&A)";
            this.menuSelectAll.Click += new System.EventHandler(this.menuSelectAll_Click);
            // 
            // menuShape
            // 
            this.menuShape.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuArrow,
            this.menuLine,
            this.menuText,
            this.menuMark,
            this.menuFigure,
            this.menuMosaic,
            this.toolStripMenuItem6,
            this.menuShowHiddenObjects});
            this.menuShape.Name = "menuShape";
            this.menuShape.Size = new System.Drawing.Size(57, 20);
            this.menuShape.Text = "図形(&S)";
            // 
            // menuArrow
            // 
            this.menuArrow.Image = global::SatsuMemo.Properties.Resources.矢印;
            this.menuArrow.Name = "menuArrow";
            this.menuArrow.Size = new System.Drawing.Size(231, 22);
            this.menuArrow.Text = "矢印(&A)";
            this.menuArrow.Click += new System.EventHandler(this.btnArrow_Click);
            // 
            // menuLine
            // 
            this.menuLine.Image = global::SatsuMemo.Properties.Resources.直線;
            this.menuLine.Name = "menuLine";
            this.menuLine.Size = new System.Drawing.Size(231, 22);
            this.menuLine.Text = "直線(&L)";
            this.menuLine.Click += new System.EventHandler(this.btnLine_Click);
            // 
            // menuText
            // 
            this.menuText.Image = global::SatsuMemo.Properties.Resources.文字;
            this.menuText.Name = "menuText";
            this.menuText.Size = new System.Drawing.Size(231, 22);
            this.menuText.Text = "文字(&T)";
            this.menuText.Click += new System.EventHandler(this.btnText_Click);
            // 
            // menuMark
            // 
            this.menuMark.Image = global::SatsuMemo.Properties.Resources.記号;
            this.menuMark.Name = "menuMark";
            this.menuMark.Size = new System.Drawing.Size(231, 22);
            this.menuMark.Text = "記号(&M)";
            this.menuMark.Click += new System.EventHandler(this.btnMark_Click);
            // 
            // menuFigure
            // 
            this.menuFigure.Image = global::SatsuMemo.Properties.Resources.囲み_別バージョン;
            this.menuFigure.Name = "menuFigure";
            this.menuFigure.Size = new System.Drawing.Size(231, 22);
            this.menuFigure.Text = "四角・楕円(&S)";
            this.menuFigure.Click += new System.EventHandler(this.btnShape_Click);
            // 
            // menuMosaic
            // 
            this.menuMosaic.Image = global::SatsuMemo.Properties.Resources.マスキング;
            this.menuMosaic.Name = "menuMosaic";
            this.menuMosaic.Size = new System.Drawing.Size(231, 22);
            this.menuMosaic.Text = "マスキング(&B)";
            this.menuMosaic.Click += new System.EventHandler(this.btnMask_Click);
            // 
            // toolStripMenuItem6
            // 
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            this.toolStripMenuItem6.Size = new System.Drawing.Size(228, 6);
            // 
            // menuShowHiddenObjects
            // 
            this.menuShowHiddenObjects.Checked = true;
            this.menuShowHiddenObjects.CheckOnClick = true;
            this.menuShowHiddenObjects.CheckState = System.Windows.Forms.CheckState.Checked;
            this.menuShowHiddenObjects.Name = "menuShowHiddenObjects";
            this.menuShowHiddenObjects.Size = new System.Drawing.Size(231, 22);
            this.menuShowHiddenObjects.Text = "表示期間以外の図形の表示(&O)";
            this.menuShowHiddenObjects.Click += new System.EventHandler(this.menuShowHiddenObjects_Click);
            // 
            // menuView
            // 
            this.menuView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menu25,
            this.menu50,
            this.menu100,
            this.menu200,
            this.menu400,
            this.menuFitWidth,
            this.menuFitAll,
            sepItem05,
            this.menuOverLargeIcon,
            this.menuLargeIcon,
            this.menuSmallIcon,
            this.menuDetail,
            sepItem06,
            this.menuSortOrder,
            this.toolStripMenuItem3,
            this.menuMoviePreview});
            this.menuView.Name = "menuView";
            this.menuView.Size = new System.Drawing.Size(58, 20);
            this.menuView.Text = "表示(&V)";
            this.menuView.DropDownOpened += new System.EventHandler(this.menuView_DropDownOpened);
            // 
            // menu25
            // 
            this.menu25.Name = "menu25";
            this.menu25.Size = new System.Drawing.Size(161, 22);
            this.menu25.Text = "25%";
            this.menu25.Click += new System.EventHandler(this.menu25_Click);
            // 
            // menu50
            // 
            this.menu50.Name = "menu50";
            this.menu50.Size = new System.Drawing.Size(161, 22);
            this.menu50.Text = "50%";
            this.menu50.Click += new System.EventHandler(this.menu50_Click);
            // 
            // menu100
            // 
            this.menu100.Name = "menu100";
            this.menu100.Size = new System.Drawing.Size(161, 22);
            this.menu100.Text = "100%";
            this.menu100.Click += new System.EventHandler(this.menu100_Click);
            // 
            // menu200
            // 
            this.menu200.Name = "menu200";
            this.menu200.Size = new System.Drawing.Size(161, 22);
            this.menu200.Text = "200%";
            this.menu200.Click += new System.EventHandler(this.menu200_Click);
            // 
            // menu400
            // 
            this.menu400.Name = "menu400";
            this.menu400.Size = new System.Drawing.Size(161, 22);
            this.menu400.Text = "400%";
            this.menu400.Click += new System.EventHandler(this.menu400_Click);
            // 
            // menuFitWidth
            // 
            this.menuFitWidth.Name = "menuFitWidth";
            this.menuFitWidth.Size = new System.Drawing.Size(161, 22);
            this.menuFitWidth.Text = "幅に合わせる";
            this.menuFitWidth.Visible = false;
            // 
            // menuFitAll
            // 
            this.menuFitAll.Name = "menuFitAll";
            this.menuFitAll.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.Space)));
            this.menuFitAll.Size = new System.Drawing.Size(161, 22);
            this.menuFitAll.Text = "全体表示";
            this.menuFitAll.Click += new System.EventHandler(this.menuFitAll_Click);
            // 
            // menuOverLargeIcon
            // 
            this.menuOverLargeIcon.Name = "menuOverLargeIcon";
            this.menuOverLargeIcon.Size = new System.Drawing.Size(161, 22);
            this.menuOverLargeIcon.Text = "特大アイコン(&X)";
            this.menuOverLargeIcon.Click += new System.EventHandler(this.特大アイコンToolStripMenuItem_Click);
            // 
            // menuLargeIcon
            // 
            this.menuLargeIcon.Name = "menuLargeIcon";
            this.menuLargeIcon.Size = new System.Drawing.Size(161, 22);
            this.menuLargeIcon.Text = "大アイコン(&R)";
            this.menuLargeIcon.Click += new System.EventHandler(this.大アイコンToolStripMenuItem_Click);
            // 
            // menuSmallIcon
            // 
            this.menuSmallIcon.Name = "menuSmallIcon";
            this.menuSmallIcon.Size = new System.Drawing.Size(161, 22);
            this.menuSmallIcon.Text = "小アイコン(&N)";
            this.menuSmallIcon.Click += new System.EventHandler(this.小アイコンToolStripMenuItem_Click);
            // 
            // menuDetail
            // 
            this.menuDetail.Name = "menuDetail";
            this.menuDetail.Size = new System.Drawing.Size(161, 22);
            this.menuDetail.Text = "詳細(&D)";
            this.menuDetail.Click += new System.EventHandler(this.詳細DToolStripMenuItem_Click);
            // 
            // menuSortOrder
            // 
            this.menuSortOrder.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuSortTitle,
            this.menuSortAppName,
            this.menuSortDate,
            this.menuSortMemo,
            this.menuSortWidth,
            this.menuSortHeight,
            this.menuSortTextCapture,
            this.menuSortURL,
            this.menuSortModified});
            this.menuSortOrder.Name = "menuSortOrder";
            this.menuSortOrder.Size = new System.Drawing.Size(161, 22);
            this.menuSortOrder.Text = "並べ替え(&O)";
            this.menuSortOrder.DropDownOpened += new System.EventHandler(this.menuSortOrder_DropDownOpened);
            // 
            // menuSortTitle
            // 
            this.menuSortTitle.Name = "menuSortTitle";
            this.menuSortTitle.Size = new System.Drawing.Size(176, 22);
            this.menuSortTitle.Text = "タイトル";
            this.menuSortTitle.Click += new System.EventHandler(this.menuSortTitle_Click);
            // 
            // menuSortAppName
            // 
            this.menuSortAppName.Name = "menuSortAppName";
            this.menuSortAppName.Size = new System.Drawing.Size(176, 22);
            this.menuSortAppName.Text = "アプリケーション名";
            this.menuSortAppName.Click += new System.EventHandler(this.menuSortAppName_Click);
            // 
            // menuSortDate
            // 
            this.menuSortDate.Name = "menuSortDate";
            this.menuSortDate.Size = new System.Drawing.Size(176, 22);
            this.menuSortDate.Text = "撮影日時";
            this.menuSortDate.Click += new System.EventHandler(this.menuSortDate_Click);
            // 
            // menuSortMemo
            // 
            this.menuSortMemo.Name = "menuSortMemo";
            this.menuSortMemo.Size = new System.Drawing.Size(176, 22);
            this.menuSortMemo.Text = "メモ";
            this.menuSortMemo.Click += new System.EventHandler(this.menuSortMemo_Click);
            // 
            // menuSortWidth
            // 
            this.menuSortWidth.Name = "menuSortWidth";
            this.menuSortWidth.Size = new System.Drawing.Size(176, 22);
            this.menuSortWidth.Text = "幅";
            this.menuSortWidth.Click += new System.EventHandler(this.menuSortWidth_Click);
            // 
            // menuSortHeight
            // 
            this.menuSortHeight.Name = "menuSortHeight";
            this.menuSortHeight.Size = new System.Drawing.Size(176, 22);
            this.menuSortHeight.Text = "高さ";
            this.menuSortHeight.Click += new System.EventHandler(this.menuSortHeight_Click);
            // 
            // menuSortTextCapture
            // 
            this.menuSortTextCapture.Name = "menuSortTextCapture";
            this.menuSortTextCapture.Size = new System.Drawing.Size(176, 22);
            this.menuSortTextCapture.Text = "テキストキャプチャ情報";
            this.menuSortTextCapture.Click += new System.EventHandler(this.menuSortTextCapture_Click);
            // 
            // menuSortURL
            // 
            this.menuSortURL.Name = "menuSortURL";
            this.menuSortURL.Size = new System.Drawing.Size(176, 22);
            this.menuSortURL.Text = "URL";
            this.menuSortURL.Click += new System.EventHandler(this.menuSortURL_Click);
            // 
            // menuSortModified
            // 
            this.menuSortModified.Name = "menuSortModified";
            this.menuSortModified.Size = new System.Drawing.Size(176, 22);
            this.menuSortModified.Text = "更新日時";
            this.menuSortModified.Click += new System.EventHandler(this.menuSortModified_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(158, 6);
            // 
            // menuMoviePreview
            // 
            this.menuMoviePreview.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuPlay,
            this.menuFrameForward,
            this.menuFrameBack});
            this.menuMoviePreview.Name = "menuMoviePreview";
            this.menuMoviePreview.Size = new System.Drawing.Size(161, 22);
            this.menuMoviePreview.Text = "動画プレビュー";
            // 
            // menuPlay
            // 
            this.menuPlay.Name = "menuPlay";
            this.menuPlay.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.P)));
            this.menuPlay.Size = new System.Drawing.Size(172, 22);
            this.menuPlay.Text = "再生/停止";
            this.menuPlay.Click += new System.EventHandler(this.menuPlay_Click);
            // 
            // menuFrameForward
            // 
            this.menuFrameForward.Name = "menuFrameForward";
            this.menuFrameForward.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Right)));
            this.menuFrameForward.Size = new System.Drawing.Size(172, 22);
            this.menuFrameForward.Text = "コマ送り";
            this.menuFrameForward.Click += new System.EventHandler(this.menuFrameForward_Click);
            // 
            // menuFrameBack
            // 
            this.menuFrameBack.Name = "menuFrameBack";
            this.menuFrameBack.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Left)));
            this.menuFrameBack.Size = new System.Drawing.Size(172, 22);
            this.menuFrameBack.Text = "コマ戻し";
            this.menuFrameBack.Click += new System.EventHandler(this.menuFrameBack_Click);
            // 
            // menuTool
            // 
            this.menuTool.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuCapture,
            this.menuEditCaptureInfo,
            this.menuAutoDelete,
            sepItem07,
            this.menuOption});
            this.menuTool.Name = "menuTool";
            this.menuTool.Size = new System.Drawing.Size(60, 20);
            this.menuTool.Text = "ツール(&T)";
            // 
            // menuCapture
            // 
            this.menuCapture.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuCaptureDesktop,
            this.menuCaptureActiveWindow,
            this.menuCaptureSelect});
            this.menuCapture.Name = "menuCapture";
            this.menuCapture.Size = new System.Drawing.Size(184, 22);
            this.menuCapture.Text = "キャプチャ(&C)";
            // 
            // menuCaptureDesktop
            // 
            this.menuCaptureDesktop.Name = "menuCaptureDesktop";
            this.menuCaptureDesktop.Size = new System.Drawing.Size(184, 22);
            this.menuCaptureDesktop.Text = "デスクトップ全体(&D)...";
            this.menuCaptureDesktop.Click += new System.EventHandler(this.menuCaptureDesktop_Click);
            // 
            // menuCaptureActiveWindow
            // 
            this.menuCaptureActiveWindow.Name = "menuCaptureActiveWindow";
            this.menuCaptureActiveWindow.Size = new System.Drawing.Size(184, 22);
            this.menuCaptureActiveWindow.Text = "アクティブウィンドウ(&A)...";
            this.menuCaptureActiveWindow.Click += new System.EventHandler(this.menuCaptureActiveWindow_Click);
            // 
            // menuCaptureSelect
            // 
            this.menuCaptureSelect.Name = "menuCaptureSelect";
            this.menuCaptureSelect.Size = new System.Drawing.Size(184, 22);
            this.menuCaptureSelect.Text = "選択(&S)...";
            this.menuCaptureSelect.Click += new System.EventHandler(this.menuCaptureSelect_Click);
            // 
            // menuEditCaptureInfo
            // 
            this.menuEditCaptureInfo.Name = "menuEditCaptureInfo";
            this.menuEditCaptureInfo.Size = new System.Drawing.Size(184, 22);
            this.menuEditCaptureInfo.Text = "キャプチャ情報の修正...";
            this.menuEditCaptureInfo.Click += new System.EventHandler(this.キャプチャ情報の修正ToolStripMenuItem_Click);
            // 
            // menuAutoDelete
            // 
            this.menuAutoDelete.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuDeleteUnlocked,
            this.menuDeleteLocked});
            this.menuAutoDelete.Name = "menuAutoDelete";
            this.menuAutoDelete.Size = new System.Drawing.Size(184, 22);
            this.menuAutoDelete.Text = "自動削除";
            this.menuAutoDelete.DropDownOpened += new System.EventHandler(this.menuAutoDelete_DropDownOpened);
            // 
            // menuDeleteUnlocked
            // 
            this.menuDeleteUnlocked.Image = global::SatsuMemo.Properties.Resources.UnProtect;
            this.menuDeleteUnlocked.Name = "menuDeleteUnlocked";
            this.menuDeleteUnlocked.Size = new System.Drawing.Size(150, 22);
            this.menuDeleteUnlocked.Text = "自動削除する";
            this.menuDeleteUnlocked.Click += new System.EventHandler(this.自動削除するToolStripMenuItem_Click);
            // 
            // menuDeleteLocked
            // 
            this.menuDeleteLocked.Image = global::SatsuMemo.Properties.Resources.Protect;
            this.menuDeleteLocked.Name = "menuDeleteLocked";
            this.menuDeleteLocked.Size = new System.Drawing.Size(150, 22);
            this.menuDeleteLocked.Text = "自動削除しない";
            this.menuDeleteLocked.Click += new System.EventHandler(this.自動削除しないToolStripMenuItem_Click);
            // 
            // menuOption
            // 
            this.menuOption.Image = global::SatsuMemo.Properties.Resources.設定;
            this.menuOption.Name = "menuOption";
            this.menuOption.Size = new System.Drawing.Size(184, 22);
            this.menuOption.Text = "オプション(&O)...";
            this.menuOption.Click += new System.EventHandler(this.menuOption_Click);
            // 
            // menuHelp
            // 
            this.menuHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuContents,
            this.menuManual,
            this.menuIndex,
            this.menuSearch,
            sepItem16,
            this.menuHomePage,
            this.menuUserReg,
            sepItem14,
            this.menuBuy,
            this.menuRegisterLicense,
            this.menuCheckUpdate,
            sepItem08,
            this.menuVersion});
            this.menuHelp.Name = "menuHelp";
            this.menuHelp.Size = new System.Drawing.Size(65, 20);
            this.menuHelp.Text = "ヘルプ(&H)";
            // 
            // menuContents
            // 
            this.menuContents.Name = "menuContents";
            this.menuContents.Size = new System.Drawing.Size(210, 22);
            this.menuContents.Text = "ヘルプ(&H)";
            this.menuContents.Click += new System.EventHandler(this.menuContents_Click);
            // 
            // menuManual
            // 
            this.menuManual.Name = "menuManual";
            this.menuManual.Size = new System.Drawing.Size(210, 22);
            this.menuManual.Text = "操作ガイド(&M)";
            this.menuManual.Click += new System.EventHandler(this.menuManual_Click);
            // 
            // menuIndex
            // 
            this.menuIndex.Name = "menuIndex";
            this.menuIndex.Size = new System.Drawing.Size(210, 22);
            this.menuIndex.Text = "インデックス(&I)";
            this.menuIndex.Visible = false;
            this.menuIndex.Click += new System.EventHandler(this.menuIndex_Click);
            // 
            // menuSearch
            // 
            this.menuSearch.Name = "menuSearch";
            this.menuSearch.Size = new System.Drawing.Size(210, 22);
            this.menuSearch.Text = "検索(&S)";
            this.menuSearch.Visible = false;
            this.menuSearch.Click += new System.EventHandler(this.menuSearch_Click);
            // 
            // menuHomePage
            // 
            this.menuHomePage.Name = "menuHomePage";
            this.menuHomePage.Size = new System.Drawing.Size(210, 22);
            this.menuHomePage.Text = "メディアナビのホームページ(&H)";
            this.menuHomePage.Click += new System.EventHandler(this.menuHomePage_Click);
            // 
            // menuUserReg
            // 
            this.menuUserReg.Name = "menuUserReg";
            this.menuUserReg.Size = new System.Drawing.Size(210, 22);
            this.menuUserReg.Text = "インターネットユーザー登録(&R)";
            this.menuUserReg.Click += new System.EventHandler(this.menuUserReg_Click);
            // 
            // menuBuy
            // 
            this.menuBuy.Name = "menuBuy";
            this.menuBuy.Size = new System.Drawing.Size(210, 22);
            this.menuBuy.Text = "製品版の購入ページ(&B)";
            this.menuBuy.Click += new System.EventHandler(this.menuBuy_Click);
            // 
            // menuRegisterLicense
            // 
            this.menuRegisterLicense.Name = "menuRegisterLicense";
            this.menuRegisterLicense.Size = new System.Drawing.Size(210, 22);
            this.menuRegisterLicense.Text = "製品版へ移行(&L)";
            this.menuRegisterLicense.Click += new System.EventHandler(this.menuRegisterLicense_Click);
            // 
            // menuCheckUpdate
            // 
            this.menuCheckUpdate.Name = "menuCheckUpdate";
            this.menuCheckUpdate.Size = new System.Drawing.Size(210, 22);
            this.menuCheckUpdate.Text = "アップデートをチェック(&U)";
            this.menuCheckUpdate.Click += new System.EventHandler(this.menuCheckUpdate_Click);
            // 
            // menuVersion
            // 
            this.menuVersion.Name = "menuVersion";
            this.menuVersion.Size = new System.Drawing.Size(210, 22);
            this.menuVersion.Text = "$(AppName) について(&A)...";
            this.menuVersion.Click += new System.EventHandler(this.menuVersion_Click);
            // 
            // toolStripContainer1
            // 
            // 
            // toolStripContainer1.BottomToolStripPanel
            // 
            this.toolStripContainer1.BottomToolStripPanel.BackColor = global::SatsuMemo.Properties.Settings.Default.ToolBarBackColor;
            this.toolStripContainer1.BottomToolStripPanel.Controls.Add(this.statusStrip1);
            this.toolStripContainer1.BottomToolStripPanel.DataBindings.Add(new System.Windows.Forms.Binding("BackColor", global::SatsuMemo.Properties.Settings.Default, "ToolBarBackColor", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            // 
            // toolStripContainer1.ContentPanel
            // 
            this.toolStripContainer1.ContentPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(22)))), ((int)(((byte)(22)))));
            this.toolStripContainer1.ContentPanel.Controls.Add(this.splitContainer1);
            this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(639, 255);
            this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // toolStripContainer1.LeftToolStripPanel
            // 
            this.toolStripContainer1.LeftToolStripPanel.BackColor = global::SatsuMemo.Properties.Settings.Default.ToolBarBackColor;
            this.toolStripContainer1.LeftToolStripPanel.DataBindings.Add(new System.Windows.Forms.Binding("BackColor", global::SatsuMemo.Properties.Settings.Default, "ToolBarBackColor", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.toolStripContainer1.Location = new System.Drawing.Point(8, 30);
            this.toolStripContainer1.Name = "toolStripContainer1";
            // 
            // toolStripContainer1.RightToolStripPanel
            // 
            this.toolStripContainer1.RightToolStripPanel.BackColor = global::SatsuMemo.Properties.Settings.Default.ToolBarBackColor;
            this.toolStripContainer1.RightToolStripPanel.DataBindings.Add(new System.Windows.Forms.Binding("BackColor", global::SatsuMemo.Properties.Settings.Default, "ToolBarBackColor", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.toolStripContainer1.Size = new System.Drawing.Size(639, 303);
            this.toolStripContainer1.TabIndex = 5;
            this.toolStripContainer1.Text = "toolStripContainer1";
            // 
            // toolStripContainer1.TopToolStripPanel
            // 
            this.toolStripContainer1.TopToolStripPanel.BackColor = global::SatsuMemo.Properties.Settings.Default.ToolBarBackColor;
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.toolMenu);
            this.toolStripContainer1.TopToolStripPanel.DataBindings.Add(new System.Windows.Forms.Binding("BackColor", global::SatsuMemo.Properties.Settings.Default, "ToolBarBackColor", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            // 
            // statusStrip1
            // 
            this.statusStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusCount,
            this.trackZoom});
            this.statusStrip1.Location = new System.Drawing.Point(0, 0);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(639, 24);
            this.statusStrip1.TabIndex = 0;
            // 
            // statusCount
            // 
            this.statusCount.Name = "statusCount";
            this.statusCount.Size = new System.Drawing.Size(520, 19);
            this.statusCount.Spring = true;
            this.statusCount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // trackZoom
            // 
            this.trackZoom.AutoSize = false;
            this.trackZoom.Name = "trackZoom";
            this.trackZoom.Size = new System.Drawing.Size(104, 22);
            this.trackZoom.Text = "toolStripTrackBar1";
            // 
            // splitContainer1
            // 
            this.splitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainer1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(44)))), ((int)(((byte)(44)))), ((int)(((byte)(44)))));
            this.splitContainer1.Location = new System.Drawing.Point(3, 15);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.listCaptures);
            this.splitContainer1.Panel1MinSize = 50;
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.hScrollEditor);
            this.splitContainer1.Panel2.Controls.Add(this.vScrollEditor);
            this.splitContainer1.Panel2.Controls.Add(this.pnlObjectEditor);
            this.splitContainer1.Panel2MinSize = 50;
            this.splitContainer1.Size = new System.Drawing.Size(633, 224);
            this.splitContainer1.SplitterDistance = 117;
            this.splitContainer1.TabIndex = 6;
            this.splitContainer1.DoubleClick += new System.EventHandler(this.splitContainer1_DoubleClick);
            // 
            // listCaptures
            // 
            this.listCaptures.AllowColumnReorder = true;
            this.listCaptures.AllowDrop = true;
            this.listCaptures.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listCaptures.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(44)))), ((int)(((byte)(44)))), ((int)(((byte)(44)))));
            this.listCaptures.CheckBoxes = true;
            this.listCaptures.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.clmTitle,
            this.clmAppName,
            this.clmMemo,
            this.clmDate,
            this.clmImageWidth,
            this.clmImageHeight,
            this.clmTextCapture,
            this.clmURL,
            this.clmModified});
            this.listCaptures.ContextMenuStrip = this.contextMenuForList;
            this.listCaptures.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.listCaptures.FullRowSelect = true;
            this.listCaptures.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listCaptures.HideSelection = false;
            this.listCaptures.LabelEdit = true;
            this.listCaptures.LargeImageList = this.imageListLarge;
            this.listCaptures.Location = new System.Drawing.Point(3, 6);
            this.listCaptures.Name = "listCaptures";
            this.listCaptures.OwnerDraw = true;
            this.listCaptures.Size = new System.Drawing.Size(111, 215);
            this.listCaptures.SmallImageList = this.imageListSmall;
            this.listCaptures.StateImageList = this.ilCheckMark;
            this.listCaptures.TabIndex = 4;
            this.listCaptures.UseCompatibleStateImageBehavior = false;
            this.listCaptures.VirtualMode = true;
            this.listCaptures.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.listCaptures_AfterLabelEdit);
            this.listCaptures.DrawColumnHeader += new System.Windows.Forms.DrawListViewColumnHeaderEventHandler(this.listCaptures_DrawColumnHeader);
            this.listCaptures.DrawItem += new System.Windows.Forms.DrawListViewItemEventHandler(this.listCaptures_DrawItem);
            this.listCaptures.DrawSubItem += new System.Windows.Forms.DrawListViewSubItemEventHandler(this.listCaptures_DrawSubItem);
            this.listCaptures.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.listCaptures_ItemChecked);
            this.listCaptures.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.listCaptures_ItemDrag);
            this.listCaptures.RetrieveVirtualItem += new System.Windows.Forms.RetrieveVirtualItemEventHandler(this.listCaptures_RetrieveVirtualItem);
            this.listCaptures.SelectedIndexChanged += new System.EventHandler(this.listCaptures_SelectedIndexChanged);
            this.listCaptures.DragDrop += new System.Windows.Forms.DragEventHandler(this.listCaptures_DragDrop);
            this.listCaptures.DragEnter += new System.Windows.Forms.DragEventHandler(this.listCaptures_DragEnter);
            // 
            // clmTitle
            // 
            this.clmTitle.Text = "タイトル";
            this.clmTitle.Width = 184;
            // 
            // clmAppName
            // 
            this.clmAppName.Text = "アプリケーション名";
            this.clmAppName.Width = 184;
            // 
            // clmMemo
            // 
            this.clmMemo.DisplayIndex = global::SatsuMemo.Properties.Settings.Default.ListMemoIndex;
            this.clmMemo.Text = "メモ";
            this.clmMemo.Width = 184;
            // 
            // clmDate
            // 
            this.clmDate.DisplayIndex = global::SatsuMemo.Properties.Settings.Default.ListDateIndex;
            this.clmDate.Text = "撮影日時";
            this.clmDate.Width = 70;
            // 
            // clmImageWidth
            // 
            this.clmImageWidth.DisplayIndex = global::SatsuMemo.Properties.Settings.Default.ListWidthIndex;
            this.clmImageWidth.Text = "幅";
            this.clmImageWidth.Width = 36;
            // 
            // clmImageHeight
            // 
            this.clmImageHeight.DisplayIndex = global::SatsuMemo.Properties.Settings.Default.ListHeightIndex;
            this.clmImageHeight.Text = "高さ";
            this.clmImageHeight.Width = 36;
            // 
            // clmTextCapture
            // 
            this.clmTextCapture.Text = "テキストキャプチャ情報";
            // 
            // clmURL
            // 
            this.clmURL.Text = "URL";
            // 
            // clmModified
            // 
            this.clmModified.Text = "更新日時";
            // 
            // contextMenuForList
            // 
            this.contextMenuForList.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmSaveToClipboard,
            this.形式を選択してコピーSToolStripMenuItem,
            this.cmSavetoDisk,
            this.cmSaveToPDF,
            this.cmSaveVideoToDisk,
            this.cmSavetoEvernote,
            this.cmSaveToTwitPic,
            this.cmSaveToYouTube,
            this.cmSendMail,
            this.menuTD,
            this.cmSaveToFTP,
            this.menuSaveSMT,
            sepItem18,
            this.toolStripMenuItem10,
            this.toolStripMenuItem13,
            this.toolStripMenuItem9,
            this.cmOpenSourceURL,
            sepItem15,
            this.cmRenameCapture,
            this.cmEditCaptureInfo,
            sepItem09,
            this.cmDuplicateCapture,
            this.cmDeleteCapture,
            this.cmAutoDelete});
            this.contextMenuForList.Name = "contextMenuForList";
            this.contextMenuForList.Size = new System.Drawing.Size(261, 490);
            this.contextMenuForList.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuForList_Opening);
            // 
            // cmSaveToClipboard
            // 
            this.cmSaveToClipboard.Image = global::SatsuMemo.Properties.Resources.クリップボード保存;
            this.cmSaveToClipboard.Name = "cmSaveToClipboard";
            this.cmSaveToClipboard.Size = new System.Drawing.Size(260, 22);
            this.cmSaveToClipboard.Text = "クリップボードに出力(&C)";
            this.cmSaveToClipboard.Click += new System.EventHandler(this.menuSaveToClipboard_Click);
            // 
            // 形式を選択してコピーSToolStripMenuItem
            // 
            this.形式を選択してコピーSToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmCopyAsText,
            this.cmCopySourceURL,
            this.cmCopyAsBitmap});
            this.形式を選択してコピーSToolStripMenuItem.Name = "形式を選択してコピーSToolStripMenuItem";
            this.形式を選択してコピーSToolStripMenuItem.Size = new System.Drawing.Size(260, 22);
            this.形式を選択してコピーSToolStripMenuItem.Text = "形式を選択してコピー(&S)";
            // 
            // cmCopyAsText
            // 
            this.cmCopyAsText.Name = "cmCopyAsText";
            this.cmCopyAsText.Size = new System.Drawing.Size(255, 22);
            this.cmCopyAsText.Text = "テキスト形式（イメージファイルのパス）";
            this.cmCopyAsText.Click += new System.EventHandler(this.cmCopyAsText_Click);
            // 
            // cmCopySourceURL
            // 
            this.cmCopySourceURL.Name = "cmCopySourceURL";
            this.cmCopySourceURL.Size = new System.Drawing.Size(255, 22);
            this.cmCopySourceURL.Text = "テキスト形式（ソースURL）";
            this.cmCopySourceURL.Click += new System.EventHandler(this.cmCopySourceURL_Click);
            // 
            // cmCopyAsBitmap
            // 
            this.cmCopyAsBitmap.Name = "cmCopyAsBitmap";
            this.cmCopyAsBitmap.Size = new System.Drawing.Size(255, 22);
            this.cmCopyAsBitmap.Text = "ビットマップ形式";
            this.cmCopyAsBitmap.Click += new System.EventHandler(this.cmCopyAsBitmap_Click);
            // 
            // cmSavetoDisk
            // 
            this.cmSavetoDisk.Image = global::SatsuMemo.Properties.Resources.保存_別バージョン;
            this.cmSavetoDisk.Name = "cmSavetoDisk";
            this.cmSavetoDisk.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.cmSavetoDisk.Size = new System.Drawing.Size(260, 22);
            this.cmSavetoDisk.Text = "ディスクに静止画を出力(&D)";
            this.cmSavetoDisk.Click += new System.EventHandler(this.menuSavetoDisk_Click);
            // 
            // cmSaveToPDF
            // 
            this.cmSaveToPDF.Image = global::SatsuMemo.Properties.Resources.PDF;
            this.cmSaveToPDF.Name = "cmSaveToPDF";
            this.cmSaveToPDF.Size = new System.Drawing.Size(260, 22);
            this.cmSaveToPDF.Text = "ディスクにPDFを出力(&P)";
            this.cmSaveToPDF.Click += new System.EventHandler(this.menuSaveToPDF_Click);
            // 
            // cmSaveVideoToDisk
            // 
            this.cmSaveVideoToDisk.Image = global::SatsuMemo.Properties.Resources.保存_別バージョン;
            this.cmSaveVideoToDisk.Name = "cmSaveVideoToDisk";
            this.cmSaveVideoToDisk.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.S)));
            this.cmSaveVideoToDisk.Size = new System.Drawing.Size(260, 22);
            this.cmSaveVideoToDisk.Text = "ディスクに動画を出力(&V)";
            this.cmSaveVideoToDisk.Click += new System.EventHandler(this.menuSaveVideoToDisk_Click);
            // 
            // cmSavetoEvernote
            // 
            this.cmSavetoEvernote.Image = global::SatsuMemo.Properties.Resources.Evernote;
            this.cmSavetoEvernote.Name = "cmSavetoEvernote";
            this.cmSavetoEvernote.Size = new System.Drawing.Size(260, 22);
            this.cmSavetoEvernote.Text = "Evernoteに静止画を送信(&E)";
            this.cmSavetoEvernote.Click += new System.EventHandler(this.menuSavetoEvernote_Click);
            // 
            // cmSaveToTwitPic
            // 
            this.cmSaveToTwitPic.Image = global::SatsuMemo.Properties.Resources.Twitter;
            this.cmSaveToTwitPic.Name = "cmSaveToTwitPic";
            this.cmSaveToTwitPic.Size = new System.Drawing.Size(260, 22);
            this.cmSaveToTwitPic.Text = "Twitterに静止画を送信(&T)";
            this.cmSaveToTwitPic.Click += new System.EventHandler(this.menuSaveToTwitPic_Click);
            // 
            // cmSaveToYouTube
            // 
            this.cmSaveToYouTube.Image = global::SatsuMemo.Properties.Resources.Youtube;
            this.cmSaveToYouTube.Name = "cmSaveToYouTube";
            this.cmSaveToYouTube.Size = new System.Drawing.Size(260, 22);
            this.cmSaveToYouTube.Text = "YouTubeに動画を送信(&Y)";
            this.cmSaveToYouTube.Click += new System.EventHandler(this.menuSaveToYouTube_Click);
            // 
            // cmSendMail
            // 
            this.cmSendMail.Image = global::SatsuMemo.Properties.Resources.メール送信;
            this.cmSendMail.Name = "cmSendMail";
            this.cmSendMail.Size = new System.Drawing.Size(260, 22);
            this.cmSendMail.Text = "電子メールに静止画を送信(&M)";
            this.cmSendMail.Click += new System.EventHandler(this.menuSendMail_Click);
            // 
            // menuTD
            // 
            this.menuTD.Name = "menuTD";
            this.menuTD.Size = new System.Drawing.Size(260, 22);
            this.menuTD.Text = "TwitDoc(&O)";
            this.menuTD.Visible = false;
            // 
            // cmSaveToFTP
            // 
            this.cmSaveToFTP.Image = global::SatsuMemo.Properties.Resources.ftp;
            this.cmSaveToFTP.Name = "cmSaveToFTP";
            this.cmSaveToFTP.Size = new System.Drawing.Size(260, 22);
            this.cmSaveToFTP.Text = "FTP(&F)";
            this.cmSaveToFTP.Visible = false;
            // 
            // menuSaveSMT
            // 
            this.menuSaveSMT.Image = global::SatsuMemo.Properties.Resources.メール送信_別バージョン;
            this.menuSaveSMT.Name = "menuSaveSMT";
            this.menuSaveSMT.Size = new System.Drawing.Size(260, 22);
            this.menuSaveSMT.Text = "SMTP(&M)";
            this.menuSaveSMT.Visible = false;
            // 
            // toolStripMenuItem10
            // 
            this.toolStripMenuItem10.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmAutoGenerateFilename,
            this.cmUseTitleForFilename});
            this.toolStripMenuItem10.Name = "toolStripMenuItem10";
            this.toolStripMenuItem10.Size = new System.Drawing.Size(260, 22);
            this.toolStripMenuItem10.Text = "出力ファイル名";
            // 
            // cmAutoGenerateFilename
            // 
            this.cmAutoGenerateFilename.Name = "cmAutoGenerateFilename";
            this.cmAutoGenerateFilename.Size = new System.Drawing.Size(215, 22);
            this.cmAutoGenerateFilename.Text = "自動採番";
            this.cmAutoGenerateFilename.Click += new System.EventHandler(this.menuAutoGenerateFilename_Click);
            // 
            // cmUseTitleForFilename
            // 
            this.cmUseTitleForFilename.Name = "cmUseTitleForFilename";
            this.cmUseTitleForFilename.Size = new System.Drawing.Size(215, 22);
            this.cmUseTitleForFilename.Text = "タイトルをファイル名として使用";
            this.cmUseTitleForFilename.Click += new System.EventHandler(this.menuUseTitleForFilename_Click);
            // 
            // toolStripMenuItem13
            // 
            this.toolStripMenuItem13.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmOutputImageTypeAuto,
            this.cmOutputImageTypePng,
            this.cmOutputImageTypeJpeg});
            this.toolStripMenuItem13.Name = "toolStripMenuItem13";
            this.toolStripMenuItem13.Size = new System.Drawing.Size(260, 22);
            this.toolStripMenuItem13.Text = "出力ファイル形式";
            // 
            // cmOutputImageTypeAuto
            // 
            this.cmOutputImageTypeAuto.Name = "cmOutputImageTypeAuto";
            this.cmOutputImageTypeAuto.Size = new System.Drawing.Size(235, 22);
            this.cmOutputImageTypeAuto.Text = "自動(PNG/Jpeg最適サイズ判定)";
            this.cmOutputImageTypeAuto.Click += new System.EventHandler(this.menuOutputImageTypeAuto_Click);
            // 
            // cmOutputImageTypePng
            // 
            this.cmOutputImageTypePng.Name = "cmOutputImageTypePng";
            this.cmOutputImageTypePng.Size = new System.Drawing.Size(235, 22);
            this.cmOutputImageTypePng.Text = "PNG形式";
            this.cmOutputImageTypePng.Click += new System.EventHandler(this.menuOutputImageTypePng_Click);
            // 
            // cmOutputImageTypeJpeg
            // 
            this.cmOutputImageTypeJpeg.Name = "cmOutputImageTypeJpeg";
            this.cmOutputImageTypeJpeg.Size = new System.Drawing.Size(235, 22);
            this.cmOutputImageTypeJpeg.Text = "Jpeg形式";
            this.cmOutputImageTypeJpeg.Click += new System.EventHandler(this.menuOutputImageTypeJpeg_Click);
            // 
            // toolStripMenuItem9
            // 
            this.toolStripMenuItem9.Name = "toolStripMenuItem9";
            this.toolStripMenuItem9.Size = new System.Drawing.Size(257, 6);
            // 
            // cmOpenSourceURL
            // 
            this.cmOpenSourceURL.Name = "cmOpenSourceURL";
            this.cmOpenSourceURL.Size = new System.Drawing.Size(260, 22);
            this.cmOpenSourceURL.Text = "ソースURLを開く(&J)";
            this.cmOpenSourceURL.Click += new System.EventHandler(this.cmOpenSourceURL_Click);
            // 
            // cmRenameCapture
            // 
            this.cmRenameCapture.Name = "cmRenameCapture";
            this.cmRenameCapture.Size = new System.Drawing.Size(260, 22);
            this.cmRenameCapture.Text = "名前を変更する(&R)";
            this.cmRenameCapture.Click += new System.EventHandler(this.cmRenameCapture_Click);
            // 
            // cmEditCaptureInfo
            // 
            this.cmEditCaptureInfo.Name = "cmEditCaptureInfo";
            this.cmEditCaptureInfo.Size = new System.Drawing.Size(260, 22);
            this.cmEditCaptureInfo.Text = "キャプチャ情報の修正(&I)...";
            this.cmEditCaptureInfo.Click += new System.EventHandler(this.cmEditCaptureInfo_Click);
            // 
            // cmDuplicateCapture
            // 
            this.cmDuplicateCapture.Name = "cmDuplicateCapture";
            this.cmDuplicateCapture.Size = new System.Drawing.Size(260, 22);
            this.cmDuplicateCapture.Text = "複製(&U)";
            this.cmDuplicateCapture.Click += new System.EventHandler(this.cmDuplicateCapture_Click);
            // 
            // cmDeleteCapture
            // 
            this.cmDeleteCapture.Name = "cmDeleteCapture";
            this.cmDeleteCapture.Size = new System.Drawing.Size(260, 22);
            this.cmDeleteCapture.Text = "削除(&L)";
            this.cmDeleteCapture.Click += new System.EventHandler(this.menuClear_Click);
            // 
            // cmAutoDelete
            // 
            this.cmAutoDelete.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmDeleteUnlocked,
            this.cmDeleteLocked});
            this.cmAutoDelete.Name = "cmAutoDelete";
            this.cmAutoDelete.Size = new System.Drawing.Size(260, 22);
            this.cmAutoDelete.Text = "自動削除";
            this.cmAutoDelete.DropDownOpened += new System.EventHandler(this.cmAutoDelete_DropDownOpened);
            // 
            // cmDeleteUnlocked
            // 
            this.cmDeleteUnlocked.Image = global::SatsuMemo.Properties.Resources.UnProtect;
            this.cmDeleteUnlocked.Name = "cmDeleteUnlocked";
            this.cmDeleteUnlocked.Size = new System.Drawing.Size(150, 22);
            this.cmDeleteUnlocked.Text = "自動削除する";
            this.cmDeleteUnlocked.Click += new System.EventHandler(this.自動削除するToolStripMenuItem_Click);
            // 
            // cmDeleteLocked
            // 
            this.cmDeleteLocked.Image = global::SatsuMemo.Properties.Resources.Protect;
            this.cmDeleteLocked.Name = "cmDeleteLocked";
            this.cmDeleteLocked.Size = new System.Drawing.Size(150, 22);
            this.cmDeleteLocked.Text = "自動削除しない";
            this.cmDeleteLocked.Click += new System.EventHandler(this.自動削除しないToolStripMenuItem_Click);
            // 
            // imageListLarge
            // 
            this.imageListLarge.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
            this.imageListLarge.ImageSize = new System.Drawing.Size(128, 128);
            this.imageListLarge.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // imageListSmall
            // 
            this.imageListSmall.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
            this.imageListSmall.ImageSize = new System.Drawing.Size(32, 32);
            this.imageListSmall.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // ilCheckMark
            // 
            this.ilCheckMark.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.ilCheckMark.ImageSize = new System.Drawing.Size(16, 16);
            this.ilCheckMark.TransparentColor = System.Drawing.Color.Black;
            // 
            // hScrollEditor
            // 
            this.hScrollEditor.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.hScrollEditor.Location = new System.Drawing.Point(7, 204);
            this.hScrollEditor.Maximum = 110;
            this.hScrollEditor.Minimum = -100;
            this.hScrollEditor.Name = "hScrollEditor";
            this.hScrollEditor.Size = new System.Drawing.Size(483, 17);
            this.hScrollEditor.TabIndex = 0;
            this.hScrollEditor.ValueChanged += new System.EventHandler(this.hScrollEditor_ValueChanged);
            // 
            // vScrollEditor
            // 
            this.vScrollEditor.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vScrollEditor.Location = new System.Drawing.Point(493, 3);
            this.vScrollEditor.Maximum = 110;
            this.vScrollEditor.Minimum = -100;
            this.vScrollEditor.Name = "vScrollEditor";
            this.vScrollEditor.Size = new System.Drawing.Size(17, 199);
            this.vScrollEditor.TabIndex = 1;
            this.vScrollEditor.ValueChanged += new System.EventHandler(this.vScrollEditor_ValueChanged);
            // 
            // pnlObjectEditor
            // 
            this.pnlObjectEditor.AllowDrop = true;
            this.pnlObjectEditor.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlObjectEditor.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(88)))), ((int)(((byte)(88)))));
            this.pnlObjectEditor.ContextMenuStrip = this.contextMenuForEdit;
            this.pnlObjectEditor.Controls.Add(this.axWindowsMediaPlayer1);
            this.pnlObjectEditor.Controls.Add(this.pnlMovie);
            this.pnlObjectEditor.Controls.Add(this.toolSendToApp);
            this.pnlObjectEditor.Controls.Add(this.toolCapture);
            this.pnlObjectEditor.Controls.Add(this.toolShape);
            this.pnlObjectEditor.Controls.Add(this.textEditor);
            this.pnlObjectEditor.Controls.Add(this.toolOutput);
            this.pnlObjectEditor.Controls.Add(this.toolStyle);
            this.pnlObjectEditor.Controls.Add(this.toolSearch);
            this.pnlObjectEditor.Location = new System.Drawing.Point(7, 3);
            this.pnlObjectEditor.Name = "pnlObjectEditor";
            this.pnlObjectEditor.Size = new System.Drawing.Size(483, 198);
            this.pnlObjectEditor.TabIndex = 5;
            this.pnlObjectEditor.TabStop = true;
            this.pnlObjectEditor.DragDrop += new System.Windows.Forms.DragEventHandler(this.pnlObjectEditor_DragDrop);
            this.pnlObjectEditor.DragEnter += new System.Windows.Forms.DragEventHandler(this.pnlObjectEditor_DragEnter);
            this.pnlObjectEditor.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlObjectEditor_Paint);
            this.pnlObjectEditor.DoubleClick += new System.EventHandler(this.pnlObjectEditor_DoubleClick);
            this.pnlObjectEditor.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pnlObjectEditor_MouseDown);
            this.pnlObjectEditor.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pnlObjectEditor_MouseMove);
            this.pnlObjectEditor.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pnlObjectEditor_MouseUp);
            this.pnlObjectEditor.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.pnlObjectEditor_PreviewKeyDown);
            this.pnlObjectEditor.Resize += new System.EventHandler(this.pnlObjectEditor_Resize);
            // 
            // contextMenuForEdit
            // 
            this.contextMenuForEdit.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmCutObject,
            this.cmCopyObject,
            this.cmPasteObject,
            this.cmClearObject,
            this.sepItemShape,
            this.cmRectangle,
            this.cmEllipse,
            this.sepItemObjectTime1,
            this.cmGotoStartFrame,
            this.sepItemObjectTime2,
            this.cmObjectStartFrame,
            this.cmObjectEndFrame,
            this.cmObjectClearTime,
            this.toolStripSeparator1,
            this.cmMonochrome,
            this.cmRotate90,
            this.cmRotate270,
            this.toolStripMenuItem2,
            this.cmSaveAreaAll,
            this.cmSaveAreaCopy,
            this.toolStripMenuItem5,
            this.cmOCR});
            this.contextMenuForEdit.Name = "contextMenuForEdit";
            this.contextMenuForEdit.Size = new System.Drawing.Size(269, 392);
            this.contextMenuForEdit.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuForEdit_Opening);
            // 
            // cmCutObject
            // 
            this.cmCutObject.Image = global::SatsuMemo.Properties.Resources.cut;
            this.cmCutObject.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmCutObject.Name = "cmCutObject";
            this.cmCutObject.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X)));
            this.cmCutObject.Size = new System.Drawing.Size(268, 22);
            this.cmCutObject.Text = "切り取り(&T)";
            this.cmCutObject.Click += new System.EventHandler(this.cmCutObject_Click);
            // 
            // cmCopyObject
            // 
            this.cmCopyObject.Image = global::SatsuMemo.Properties.Resources.copy;
            this.cmCopyObject.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmCopyObject.Name = "cmCopyObject";
            this.cmCopyObject.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
            this.cmCopyObject.Size = new System.Drawing.Size(268, 22);
            this.cmCopyObject.Text = "コピー(&C)";
            this.cmCopyObject.Click += new System.EventHandler(this.cmCopyObject_Click);
            // 
            // cmPasteObject
            // 
            this.cmPasteObject.Image = global::SatsuMemo.Properties.Resources.paste;
            this.cmPasteObject.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmPasteObject.Name = "cmPasteObject";
            this.cmPasteObject.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V)));
            this.cmPasteObject.Size = new System.Drawing.Size(268, 22);
            this.cmPasteObject.Text = "貼り付け(&P)";
            this.cmPasteObject.Click += new System.EventHandler(this.cmPasteObject_Click);
            // 
            // cmClearObject
            // 
            this.cmClearObject.Image = global::SatsuMemo.Properties.Resources.delete;
            this.cmClearObject.Name = "cmClearObject";
            this.cmClearObject.ShortcutKeys = System.Windows.Forms.Keys.Delete;
            this.cmClearObject.Size = new System.Drawing.Size(268, 22);
            this.cmClearObject.Text = "削除(&D)";
            this.cmClearObject.Click += new System.EventHandler(this.cmClearObject_Click);
            // 
            // sepItemShape
            // 
            this.sepItemShape.Name = "sepItemShape";
            this.sepItemShape.Size = new System.Drawing.Size(265, 6);
            // 
            // cmRectangle
            // 
            this.cmRectangle.Name = "cmRectangle";
            this.cmRectangle.Size = new System.Drawing.Size(268, 22);
            this.cmRectangle.Text = "四角(&R)";
            this.cmRectangle.Click += new System.EventHandler(this.cmRectangle_Click);
            // 
            // cmEllipse
            // 
            this.cmEllipse.Name = "cmEllipse";
            this.cmEllipse.Size = new System.Drawing.Size(268, 22);
            this.cmEllipse.Text = "楕円(&E)";
            this.cmEllipse.Click += new System.EventHandler(this.cmEllipse_Click);
            // 
            // sepItemObjectTime1
            // 
            this.sepItemObjectTime1.Name = "sepItemObjectTime1";
            this.sepItemObjectTime1.Size = new System.Drawing.Size(265, 6);
            // 
            // cmGotoStartFrame
            // 
            this.cmGotoStartFrame.Name = "cmGotoStartFrame";
            this.cmGotoStartFrame.Size = new System.Drawing.Size(268, 22);
            this.cmGotoStartFrame.Text = "表示開始の場面まで移動する(&G)";
            this.cmGotoStartFrame.Click += new System.EventHandler(this.cmGotoStartFrame_Click);
            // 
            // sepItemObjectTime2
            // 
            this.sepItemObjectTime2.Name = "sepItemObjectTime2";
            this.sepItemObjectTime2.Size = new System.Drawing.Size(265, 6);
            // 
            // cmObjectStartFrame
            // 
            this.cmObjectStartFrame.Name = "cmObjectStartFrame";
            this.cmObjectStartFrame.Size = new System.Drawing.Size(268, 22);
            this.cmObjectStartFrame.Text = "表示開始位置に設定 [この場面から](&S)";
            this.cmObjectStartFrame.Click += new System.EventHandler(this.cmObjectStartFrame_Click);
            // 
            // cmObjectEndFrame
            // 
            this.cmObjectEndFrame.Name = "cmObjectEndFrame";
            this.cmObjectEndFrame.Size = new System.Drawing.Size(268, 22);
            this.cmObjectEndFrame.Text = "表示終了位置に設定 [この場面まで](&N)";
            this.cmObjectEndFrame.Click += new System.EventHandler(this.cmObjectEndFrame_Click);
            // 
            // cmObjectClearTime
            // 
            this.cmObjectClearTime.Name = "cmObjectClearTime";
            this.cmObjectClearTime.Size = new System.Drawing.Size(268, 22);
            this.cmObjectClearTime.Text = "表示期間のクリア(&L)";
            this.cmObjectClearTime.Click += new System.EventHandler(this.cmObjectClearTime_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(265, 6);
            // 
            // cmMonochrome
            // 
            this.cmMonochrome.Name = "cmMonochrome";
            this.cmMonochrome.Size = new System.Drawing.Size(268, 22);
            this.cmMonochrome.Text = "背景をモノクロ化(&M)";
            this.cmMonochrome.Click += new System.EventHandler(this.cmMonochrome_Click);
            // 
            // cmRotate90
            // 
            this.cmRotate90.Name = "cmRotate90";
            this.cmRotate90.Size = new System.Drawing.Size(268, 22);
            this.cmRotate90.Text = "背景を時計回りに回転";
            this.cmRotate90.Click += new System.EventHandler(this.menuRotate90_Click);
            // 
            // cmRotate270
            // 
            this.cmRotate270.Name = "cmRotate270";
            this.cmRotate270.Size = new System.Drawing.Size(268, 22);
            this.cmRotate270.Text = "背景を反時計回りに回転";
            this.cmRotate270.Click += new System.EventHandler(this.menuRotate270_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(265, 6);
            // 
            // cmSaveAreaAll
            // 
            this.cmSaveAreaAll.Name = "cmSaveAreaAll";
            this.cmSaveAreaAll.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D)));
            this.cmSaveAreaAll.Size = new System.Drawing.Size(268, 22);
            this.cmSaveAreaAll.Text = "出力範囲リセット(&A)";
            this.cmSaveAreaAll.Click += new System.EventHandler(this.menuSaveAreaAll_Click);
            // 
            // cmSaveAreaCopy
            // 
            this.cmSaveAreaCopy.Name = "cmSaveAreaCopy";
            this.cmSaveAreaCopy.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.C)));
            this.cmSaveAreaCopy.Size = new System.Drawing.Size(268, 22);
            this.cmSaveAreaCopy.Text = "出力範囲コピー(&Y)";
            this.cmSaveAreaCopy.Click += new System.EventHandler(this.menuSaveAreaCopy_Click);
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.Size = new System.Drawing.Size(265, 6);
            // 
            // cmOCR
            // 
            this.cmOCR.Name = "cmOCR";
            this.cmOCR.Size = new System.Drawing.Size(268, 22);
            this.cmOCR.Text = "OCR（文字解析）";
            this.cmOCR.Click += new System.EventHandler(this.cmOCR_Click);
            // 
            // axWindowsMediaPlayer1
            // 
            this.axWindowsMediaPlayer1.Enabled = true;
            this.axWindowsMediaPlayer1.Location = new System.Drawing.Point(377, 155);
            this.axWindowsMediaPlayer1.Name = "axWindowsMediaPlayer1";
            this.axWindowsMediaPlayer1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axWindowsMediaPlayer1.OcxState")));
            this.axWindowsMediaPlayer1.Size = new System.Drawing.Size(75, 23);
            this.axWindowsMediaPlayer1.TabIndex = 10;
            this.axWindowsMediaPlayer1.Visible = false;
            // 
            // pnlMovie
            // 
            this.pnlMovie.Controls.Add(this.pnlRange);
            this.pnlMovie.Controls.Add(this.btnSnapShot);
            this.pnlMovie.Controls.Add(this.groupBox1);
            this.pnlMovie.Controls.Add(this.btnPlayPreview);
            this.pnlMovie.Controls.Add(this.trackFrame);
            this.pnlMovie.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.pnlMovie.Location = new System.Drawing.Point(13, 139);
            this.pnlMovie.Name = "pnlMovie";
            this.pnlMovie.Size = new System.Drawing.Size(323, 54);
            this.pnlMovie.TabIndex = 9;
            this.pnlMovie.Visible = false;
            // 
            // pnlRange
            // 
            this.pnlRange.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlRange.Enabled = false;
            this.pnlRange.Location = new System.Drawing.Point(223, 41);
            this.pnlRange.Name = "pnlRange";
            this.pnlRange.Size = new System.Drawing.Size(58, 10);
            this.pnlRange.TabIndex = 4;
            this.pnlRange.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlRange_Paint);
            // 
            // btnSnapShot
            // 
            this.btnSnapShot.Image = global::SatsuMemo.Properties.Resources.camera;
            this.btnSnapShot.Location = new System.Drawing.Point(194, 17);
            this.btnSnapShot.Name = "btnSnapShot";
            this.btnSnapShot.Size = new System.Drawing.Size(30, 24);
            this.btnSnapShot.TabIndex = 3;
            this.btnSnapShot.UseVisualStyleBackColor = true;
            this.btnSnapShot.Click += new System.EventHandler(this.cmTakeSnapshot_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.labelMovieInfo);
            this.groupBox1.Location = new System.Drawing.Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(184, 44);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            // 
            // labelMovieInfo
            // 
            this.labelMovieInfo.Location = new System.Drawing.Point(3, 15);
            this.labelMovieInfo.Name = "labelMovieInfo";
            this.labelMovieInfo.Size = new System.Drawing.Size(175, 26);
            this.labelMovieInfo.TabIndex = 0;
            this.labelMovieInfo.Text = "動画サイズ483×245、撮影時間：32秒、録音：あり";
            this.labelMovieInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnPlayPreview
            // 
            this.btnPlayPreview.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPlayPreview.Image = global::SatsuMemo.Properties.Resources.PlayHS;
            this.btnPlayPreview.Location = new System.Drawing.Point(284, 18);
            this.btnPlayPreview.Name = "btnPlayPreview";
            this.btnPlayPreview.Size = new System.Drawing.Size(27, 23);
            this.btnPlayPreview.TabIndex = 1;
            this.btnPlayPreview.UseVisualStyleBackColor = true;
            this.btnPlayPreview.Click += new System.EventHandler(this.btnPlayPreview_Click);
            // 
            // trackFrame
            // 
            this.trackFrame.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.trackFrame.AutoSize = false;
            this.trackFrame.ContextMenuStrip = this.contextMenuForSeekBar;
            this.trackFrame.Location = new System.Drawing.Point(221, 16);
            this.trackFrame.Maximum = 1090;
            this.trackFrame.Name = "trackFrame";
            this.trackFrame.SelEnd = 0;
            this.trackFrame.SelStart = 0;
            this.trackFrame.Size = new System.Drawing.Size(66, 25);
            this.trackFrame.TabIndex = 0;
            this.trackFrame.ThumbLength = 0;
            this.trackFrame.TickFrequency = 999999;
            this.trackFrame.TickStyle = System.Windows.Forms.TickStyle.Both;
            this.trackFrame.UseSelRange = true;
            this.trackFrame.Scroll += new System.EventHandler(this.trackFrame_Scroll);
            this.trackFrame.ValueChanged += new System.EventHandler(this.trackFrame_ValueChanged);
            // 
            // contextMenuForSeekBar
            // 
            this.contextMenuForSeekBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmSetStartFrame,
            this.cmSetEndFrame,
            this.toolStripMenuItem4,
            this.cmClearFrameRange,
            this.toolStripMenuItem1,
            this.cmTakeSnapshot});
            this.contextMenuForSeekBar.Name = "contextMenuForSeekBar";
            this.contextMenuForSeekBar.Size = new System.Drawing.Size(300, 104);
            // 
            // cmSetStartFrame
            // 
            this.cmSetStartFrame.Name = "cmSetStartFrame";
            this.cmSetStartFrame.Size = new System.Drawing.Size(299, 22);
            this.cmSetStartFrame.Text = "動画出力の開始位置に設定 [この場面から](&S)";
            this.cmSetStartFrame.Click += new System.EventHandler(this.cmSetStartFrame_Click);
            // 
            // cmSetEndFrame
            // 
            this.cmSetEndFrame.Name = "cmSetEndFrame";
            this.cmSetEndFrame.Size = new System.Drawing.Size(299, 22);
            this.cmSetEndFrame.Text = "動画出力の終了位置に設定 [この場面まで](&E)";
            this.cmSetEndFrame.Click += new System.EventHandler(this.cmSetEndFrame_Click);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(296, 6);
            // 
            // cmClearFrameRange
            // 
            this.cmClearFrameRange.Name = "cmClearFrameRange";
            this.cmClearFrameRange.Size = new System.Drawing.Size(299, 22);
            this.cmClearFrameRange.Text = "動画出力位置のクリア(&C)";
            this.cmClearFrameRange.Click += new System.EventHandler(this.cmClearFrameRange_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(296, 6);
            // 
            // cmTakeSnapshot
            // 
            this.cmTakeSnapshot.Name = "cmTakeSnapshot";
            this.cmTakeSnapshot.Size = new System.Drawing.Size(299, 22);
            this.cmTakeSnapshot.Text = "この場面のスナップショットを取る";
            this.cmTakeSnapshot.Click += new System.EventHandler(this.cmTakeSnapshot_Click);
            // 
            // toolSendToApp
            // 
            this.toolSendToApp.BackgroundImage = global::SatsuMemo.Properties.Resources.ToolBarBack;
            this.toolSendToApp.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.toolSendToApp.Dock = System.Windows.Forms.DockStyle.None;
            this.toolSendToApp.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.toolSendToApp.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnSendToApp});
            this.toolSendToApp.Location = new System.Drawing.Point(328, 113);
            this.toolSendToApp.Name = "toolSendToApp";
            this.toolSendToApp.Padding = new System.Windows.Forms.Padding(0);
            this.toolSendToApp.Size = new System.Drawing.Size(93, 31);
            this.toolSendToApp.TabIndex = 9;
            this.toolSendToApp.Text = "SendToApp";
            // 
            // btnSendToApp
            // 
            this.btnSendToApp.Font = new System.Drawing.Font("メイリオ", 12F);
            this.btnSendToApp.Image = global::SatsuMemo.Properties.Resources.SendToApp;
            this.btnSendToApp.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnSendToApp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSendToApp.Name = "btnSendToApp";
            this.btnSendToApp.Size = new System.Drawing.Size(82, 28);
            this.btnSendToApp.Text = "送る";
            this.btnSendToApp.ButtonClick += new System.EventHandler(this.btnSendToApp_ButtonClick);
            this.btnSendToApp.DropDownOpening += new System.EventHandler(this.btnSendToApp_DropDownOpening);
            this.btnSendToApp.MouseEnter += new System.EventHandler(this.btnSendToApp_MouseEnter);
            // 
            // toolCapture
            // 
            this.toolCapture.BackgroundImage = global::SatsuMemo.Properties.Resources.ToolBarBack;
            this.toolCapture.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.toolCapture.Dock = System.Windows.Forms.DockStyle.None;
            this.toolCapture.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.toolCapture.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnCapture,
            this.btnSmartPhone,
            this.btnOCR});
            this.toolCapture.Location = new System.Drawing.Point(13, 20);
            this.toolCapture.Name = "toolCapture";
            this.toolCapture.Padding = new System.Windows.Forms.Padding(0);
            this.toolCapture.Size = new System.Drawing.Size(327, 31);
            this.toolCapture.TabIndex = 7;
            this.toolCapture.Text = "Capture";
            // 
            // btnCapture
            // 
            this.btnCapture.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnCapture.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.pdmDesktop,
            this.pdmActive,
            this.pdmSelect});
            this.btnCapture.Image = global::SatsuMemo.Properties.Resources.Capture;
            this.btnCapture.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnCapture.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCapture.Name = "btnCapture";
            this.btnCapture.Size = new System.Drawing.Size(88, 28);
            this.btnCapture.Text = "撮影";
            this.btnCapture.ButtonClick += new System.EventHandler(this.btnCapture_ButtonClick);
            // 
            // pdmDesktop
            // 
            this.pdmDesktop.Checked = true;
            this.pdmDesktop.CheckState = System.Windows.Forms.CheckState.Checked;
            this.pdmDesktop.Font = new System.Drawing.Font("メイリオ", 9F);
            this.pdmDesktop.Name = "pdmDesktop";
            this.pdmDesktop.Size = new System.Drawing.Size(195, 22);
            this.pdmDesktop.Text = "デスクトップ全体";
            this.pdmDesktop.Click += new System.EventHandler(this.pdmDesktop_Click);
            // 
            // pdmActive
            // 
            this.pdmActive.Font = new System.Drawing.Font("メイリオ", 9F);
            this.pdmActive.Name = "pdmActive";
            this.pdmActive.Size = new System.Drawing.Size(195, 22);
            this.pdmActive.Text = "アクティブウィンドウ";
            this.pdmActive.Click += new System.EventHandler(this.pdmActive_Click);
            // 
            // pdmSelect
            // 
            this.pdmSelect.Font = new System.Drawing.Font("メイリオ", 9F);
            this.pdmSelect.Name = "pdmSelect";
            this.pdmSelect.Size = new System.Drawing.Size(195, 22);
            this.pdmSelect.Text = "選択";
            this.pdmSelect.Click += new System.EventHandler(this.pdmSelect_Click);
            // 
            // btnSmartPhone
            // 
            this.btnSmartPhone.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.pdmSMAComTopOne,
            this.pdmSMAComTopFive,
            this.toolStripSeparator5,
            this.pdmSepSMAComSettings,
            this.pdmSMAComOption});
            this.btnSmartPhone.Font = new System.Drawing.Font("メイリオ", 12F);
            this.btnSmartPhone.Image = global::SatsuMemo.Properties.Resources.スマートフォンから;
            this.btnSmartPhone.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnSmartPhone.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSmartPhone.Name = "btnSmartPhone";
            this.btnSmartPhone.Size = new System.Drawing.Size(95, 28);
            this.btnSmartPhone.Text = "スマホ";
            this.btnSmartPhone.DropDownOpening += new System.EventHandler(this.btnSmartPhone_DropDownOpening);
            // 
            // pdmSMAComTopOne
            // 
            this.pdmSMAComTopOne.Font = new System.Drawing.Font("メイリオ", 10F);
            this.pdmSMAComTopOne.Name = "pdmSMAComTopOne";
            this.pdmSMAComTopOne.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.O)));
            this.pdmSMAComTopOne.Size = new System.Drawing.Size(349, 26);
            this.pdmSMAComTopOne.Text = "最新の1枚をインポート(&1)";
            this.pdmSMAComTopOne.Click += new System.EventHandler(this.menuSMAComTopOne_Click);
            // 
            // pdmSMAComTopFive
            // 
            this.pdmSMAComTopFive.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.pdmSMAComBusy});
            this.pdmSMAComTopFive.Font = new System.Drawing.Font("メイリオ", 10F);
            this.pdmSMAComTopFive.Name = "pdmSMAComTopFive";
            this.pdmSMAComTopFive.Size = new System.Drawing.Size(349, 26);
            this.pdmSMAComTopFive.Text = "一覧から選択(&L)";
            this.pdmSMAComTopFive.DropDownClosed += new System.EventHandler(this.pdmSMAComTopFive_DropDownClosed);
            this.pdmSMAComTopFive.DropDownOpening += new System.EventHandler(this.pdmSMAComTopFive_DropDownOpening);
            // 
            // pdmSMAComBusy
            // 
            this.pdmSMAComBusy.Name = "pdmSMAComBusy";
            this.pdmSMAComBusy.Size = new System.Drawing.Size(137, 26);
            this.pdmSMAComBusy.Text = "通信中...";
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(346, 6);
            // 
            // pdmSepSMAComSettings
            // 
            this.pdmSepSMAComSettings.Name = "pdmSepSMAComSettings";
            this.pdmSepSMAComSettings.Size = new System.Drawing.Size(346, 6);
            // 
            // pdmSMAComOption
            // 
            this.pdmSMAComOption.Font = new System.Drawing.Font("メイリオ", 10F);
            this.pdmSMAComOption.Name = "pdmSMAComOption";
            this.pdmSMAComOption.Size = new System.Drawing.Size(349, 26);
            this.pdmSMAComOption.Text = "接続設定(&S)...";
            this.pdmSMAComOption.Click += new System.EventHandler(this.menuSMAComOption_Click);
            // 
            // btnOCR
            // 
            this.btnOCR.Font = new System.Drawing.Font("メイリオ", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnOCR.Image = global::SatsuMemo.Properties.Resources.OCR;
            this.btnOCR.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnOCR.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnOCR.Name = "btnOCR";
            this.btnOCR.Size = new System.Drawing.Size(102, 28);
            this.btnOCR.Text = "文字解析";
            this.btnOCR.Click += new System.EventHandler(this.btnOCR_Click);
            // 
            // toolShape
            // 
            this.toolShape.BackColor = global::SatsuMemo.Properties.Settings.Default.ToolBarColor;
            this.toolShape.BackgroundImage = global::SatsuMemo.Properties.Resources.ToolBarBack;
            this.toolShape.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.toolShape.DataBindings.Add(new System.Windows.Forms.Binding("BackColor", global::SatsuMemo.Properties.Settings.Default, "ToolBarColor", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.toolShape.Dock = System.Windows.Forms.DockStyle.None;
            this.toolShape.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.toolShape.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnSelect,
            this.btnDragScroll,
            this.btnTrimming,
            sepItem10,
            this.btnUndo,
            this.btnRedo,
            sepItem11,
            this.btnText,
            this.btnArrow,
            this.btnShape,
            this.btnMark,
            this.btnLine,
            this.btnMask});
            this.toolShape.Location = new System.Drawing.Point(11, 51);
            this.toolShape.Name = "toolShape";
            this.toolShape.Padding = new System.Windows.Forms.Padding(0);
            this.toolShape.Size = new System.Drawing.Size(355, 31);
            this.toolShape.TabIndex = 5;
            this.toolShape.Text = "Tool";
            // 
            // btnSelect
            // 
            this.btnSelect.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnSelect.Image = global::SatsuMemo.Properties.Resources.マウスカーソル;
            this.btnSelect.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.Size = new System.Drawing.Size(28, 28);
            this.btnSelect.Text = "選択";
            this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
            // 
            // btnDragScroll
            // 
            this.btnDragScroll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnDragScroll.Image = global::SatsuMemo.Properties.Resources.DragScroll;
            this.btnDragScroll.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnDragScroll.Name = "btnDragScroll";
            this.btnDragScroll.Size = new System.Drawing.Size(28, 28);
            this.btnDragScroll.Text = "ドラッグスクロール";
            this.btnDragScroll.Click += new System.EventHandler(this.btnDragScroll_Click);
            // 
            // btnTrimming
            // 
            this.btnTrimming.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnTrimming.Image = global::SatsuMemo.Properties.Resources.Trimming;
            this.btnTrimming.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnTrimming.Name = "btnTrimming";
            this.btnTrimming.Size = new System.Drawing.Size(28, 28);
            this.btnTrimming.Text = "出力範囲の設定";
            this.btnTrimming.Click += new System.EventHandler(this.btnTrimming_Click);
            // 
            // btnUndo
            // 
            this.btnUndo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnUndo.Image = global::SatsuMemo.Properties.Resources.Undo;
            this.btnUndo.Name = "btnUndo";
            this.btnUndo.Size = new System.Drawing.Size(28, 28);
            this.btnUndo.Text = "取り消し";
            this.btnUndo.Click += new System.EventHandler(this.menuUndo_Click);
            // 
            // btnRedo
            // 
            this.btnRedo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnRedo.Image = global::SatsuMemo.Properties.Resources.Redo;
            this.btnRedo.Name = "btnRedo";
            this.btnRedo.Size = new System.Drawing.Size(28, 28);
            this.btnRedo.Text = "やり直し";
            this.btnRedo.Click += new System.EventHandler(this.menuRedo_Click);
            // 
            // btnText
            // 
            this.btnText.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnText.Image = global::SatsuMemo.Properties.Resources.文字;
            this.btnText.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnText.Name = "btnText";
            this.btnText.Size = new System.Drawing.Size(28, 28);
            this.btnText.Text = "文字";
            this.btnText.Click += new System.EventHandler(this.btnText_Click);
            // 
            // btnArrow
            // 
            this.btnArrow.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnArrow.Image = global::SatsuMemo.Properties.Resources.矢印;
            this.btnArrow.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnArrow.Name = "btnArrow";
            this.btnArrow.Size = new System.Drawing.Size(28, 28);
            this.btnArrow.Text = "矢印";
            this.btnArrow.Click += new System.EventHandler(this.btnArrow_Click);
            // 
            // btnShape
            // 
            this.btnShape.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnShape.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnShape.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.pdmRectangle,
            this.pdmEllipse});
            this.btnShape.Image = global::SatsuMemo.Properties.Resources.囲み_別バージョン;
            this.btnShape.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnShape.Name = "btnShape";
            this.btnShape.Size = new System.Drawing.Size(40, 28);
            this.btnShape.Text = "四角・楕円";
            this.btnShape.ToolTipText = "四角・楕円";
            this.btnShape.ButtonClick += new System.EventHandler(this.btnShape_Click);
            // 
            // pdmRectangle
            // 
            this.pdmRectangle.Checked = true;
            this.pdmRectangle.CheckState = System.Windows.Forms.CheckState.Checked;
            this.pdmRectangle.Name = "pdmRectangle";
            this.pdmRectangle.Size = new System.Drawing.Size(98, 22);
            this.pdmRectangle.Text = "四角";
            this.pdmRectangle.Click += new System.EventHandler(this.pdmRectangle_Click);
            // 
            // pdmEllipse
            // 
            this.pdmEllipse.Name = "pdmEllipse";
            this.pdmEllipse.Size = new System.Drawing.Size(98, 22);
            this.pdmEllipse.Text = "楕円";
            this.pdmEllipse.Click += new System.EventHandler(this.pdmEllipse_Click);
            // 
            // btnMark
            // 
            this.btnMark.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnMark.Image = global::SatsuMemo.Properties.Resources.記号;
            this.btnMark.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnMark.Name = "btnMark";
            this.btnMark.Size = new System.Drawing.Size(40, 28);
            this.btnMark.Text = "記号";
            this.btnMark.ButtonClick += new System.EventHandler(this.btnMark_Click);
            this.btnMark.DropDownOpening += new System.EventHandler(this.btnMark_DropDownOpening);
            // 
            // btnLine
            // 
            this.btnLine.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnLine.Image = global::SatsuMemo.Properties.Resources.直線;
            this.btnLine.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnLine.Name = "btnLine";
            this.btnLine.Size = new System.Drawing.Size(28, 28);
            this.btnLine.Text = "直線";
            this.btnLine.Click += new System.EventHandler(this.btnLine_Click);
            // 
            // btnMask
            // 
            this.btnMask.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnMask.Image = global::SatsuMemo.Properties.Resources.マスキング;
            this.btnMask.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnMask.Name = "btnMask";
            this.btnMask.Size = new System.Drawing.Size(28, 28);
            this.btnMask.Text = "マスキング";
            this.btnMask.Click += new System.EventHandler(this.btnMask_Click);
            // 
            // textEditor
            // 
            this.textEditor.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textEditor.Location = new System.Drawing.Point(63, 20);
            this.textEditor.Name = "textEditor";
            this.textEditor.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.textEditor.Size = new System.Drawing.Size(150, 54);
            this.textEditor.TabIndex = 0;
            this.textEditor.Text = "";
            this.textEditor.Visible = false;
            this.textEditor.Leave += new System.EventHandler(this.textEditor_Leave);
            // 
            // toolOutput
            // 
            this.toolOutput.BackColor = global::SatsuMemo.Properties.Settings.Default.ToolBarColor;
            this.toolOutput.BackgroundImage = global::SatsuMemo.Properties.Resources.ToolBarBack;
            this.toolOutput.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.toolOutput.DataBindings.Add(new System.Windows.Forms.Binding("BackColor", global::SatsuMemo.Properties.Settings.Default, "ToolBarColor", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.toolOutput.Dock = System.Windows.Forms.DockStyle.None;
            this.toolOutput.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.toolOutput.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripDropDownButton1,
            this.btnSaveToClipboard,
            this.btnSendMail,
            this.btnEvernote,
            this.btnSaveToTwitPic,
            this.btnSaveToFTP,
            this.btnSave});
            this.toolOutput.Location = new System.Drawing.Point(121, 20);
            this.toolOutput.Name = "toolOutput";
            this.toolOutput.Size = new System.Drawing.Size(204, 31);
            this.toolOutput.TabIndex = 6;
            this.toolOutput.Text = "Save";
            // 
            // toolStripDropDownButton1
            // 
            this.toolStripDropDownButton1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tmTwitter,
            this.tmEvernote,
            this.tmYouTube});
            this.toolStripDropDownButton1.Image = global::SatsuMemo.Properties.Resources.soshin;
            this.toolStripDropDownButton1.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripDropDownButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDropDownButton1.Name = "toolStripDropDownButton1";
            this.toolStripDropDownButton1.Size = new System.Drawing.Size(68, 28);
            this.toolStripDropDownButton1.Text = "送信";
            // 
            // tmTwitter
            // 
            this.tmTwitter.Image = global::SatsuMemo.Properties.Resources.Twitter;
            this.tmTwitter.Name = "tmTwitter";
            this.tmTwitter.Size = new System.Drawing.Size(128, 30);
            this.tmTwitter.Text = "Twitter";
            this.tmTwitter.Click += new System.EventHandler(this.tmTwitter_Click);
            // 
            // tmEvernote
            // 
            this.tmEvernote.Image = global::SatsuMemo.Properties.Resources.Evernote;
            this.tmEvernote.Name = "tmEvernote";
            this.tmEvernote.Size = new System.Drawing.Size(128, 30);
            this.tmEvernote.Text = "Evernote";
            this.tmEvernote.Click += new System.EventHandler(this.menuSavetoEvernote_Click);
            // 
            // tmYouTube
            // 
            this.tmYouTube.Image = global::SatsuMemo.Properties.Resources.Youtube;
            this.tmYouTube.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tmYouTube.Name = "tmYouTube";
            this.tmYouTube.Size = new System.Drawing.Size(128, 30);
            this.tmYouTube.Text = "YouTube";
            this.tmYouTube.Click += new System.EventHandler(this.menuSaveToYouTube_Click);
            // 
            // btnSaveToClipboard
            // 
            this.btnSaveToClipboard.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnSaveToClipboard.Image = global::SatsuMemo.Properties.Resources.クリップボード保存;
            this.btnSaveToClipboard.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSaveToClipboard.Name = "btnSaveToClipboard";
            this.btnSaveToClipboard.Size = new System.Drawing.Size(28, 28);
            this.btnSaveToClipboard.Text = "クリップボードに出力";
            this.btnSaveToClipboard.Click += new System.EventHandler(this.menuSaveToClipboard_Click);
            // 
            // btnSendMail
            // 
            this.btnSendMail.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnSendMail.Image = global::SatsuMemo.Properties.Resources.メール送信;
            this.btnSendMail.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSendMail.Name = "btnSendMail";
            this.btnSendMail.Size = new System.Drawing.Size(28, 28);
            this.btnSendMail.Text = "電子メールの送信";
            this.btnSendMail.Click += new System.EventHandler(this.menuSendMail_Click);
            // 
            // btnEvernote
            // 
            this.btnEvernote.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnEvernote.Image = global::SatsuMemo.Properties.Resources.Evernote;
            this.btnEvernote.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnEvernote.Name = "btnEvernote";
            this.btnEvernote.Size = new System.Drawing.Size(28, 28);
            this.btnEvernote.Text = "Evernote";
            this.btnEvernote.ToolTipText = "Evernoteに送信";
            this.btnEvernote.Visible = false;
            this.btnEvernote.Click += new System.EventHandler(this.menuSavetoEvernote_Click);
            // 
            // btnSaveToTwitPic
            // 
            this.btnSaveToTwitPic.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnSaveToTwitPic.Image = global::SatsuMemo.Properties.Resources.Twitter;
            this.btnSaveToTwitPic.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSaveToTwitPic.Name = "btnSaveToTwitPic";
            this.btnSaveToTwitPic.Size = new System.Drawing.Size(28, 28);
            this.btnSaveToTwitPic.Text = "twitter";
            this.btnSaveToTwitPic.ToolTipText = "twitterに送信";
            this.btnSaveToTwitPic.Visible = false;
            this.btnSaveToTwitPic.Click += new System.EventHandler(this.menuSaveToTwitPic_Click);
            // 
            // btnSaveToFTP
            // 
            this.btnSaveToFTP.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnSaveToFTP.Image = global::SatsuMemo.Properties.Resources.ftp;
            this.btnSaveToFTP.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSaveToFTP.Name = "btnSaveToFTP";
            this.btnSaveToFTP.Size = new System.Drawing.Size(28, 28);
            this.btnSaveToFTP.Text = "ftpにアップロード";
            this.btnSaveToFTP.Visible = false;
            // 
            // btnSave
            // 
            this.btnSave.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.pdmSavetoDisk,
            this.pdmSaveToPDF,
            this.pdmSaveVideoToDisk});
            this.btnSave.Image = global::SatsuMemo.Properties.Resources.保存_別バージョン;
            this.btnSave.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(68, 28);
            this.btnSave.Text = "保存";
            // 
            // pdmSavetoDisk
            // 
            this.pdmSavetoDisk.Image = global::SatsuMemo.Properties.Resources.camera;
            this.pdmSavetoDisk.Name = "pdmSavetoDisk";
            this.pdmSavetoDisk.Size = new System.Drawing.Size(134, 22);
            this.pdmSavetoDisk.Text = "静止画(&P)...";
            this.pdmSavetoDisk.Click += new System.EventHandler(this.menuSavetoDisk_Click);
            // 
            // pdmSaveToPDF
            // 
            this.pdmSaveToPDF.Image = global::SatsuMemo.Properties.Resources.PDF;
            this.pdmSaveToPDF.Name = "pdmSaveToPDF";
            this.pdmSaveToPDF.Size = new System.Drawing.Size(134, 22);
            this.pdmSaveToPDF.Text = "PDF(&D)...";
            this.pdmSaveToPDF.Click += new System.EventHandler(this.menuSaveToPDF_Click);
            // 
            // pdmSaveVideoToDisk
            // 
            this.pdmSaveVideoToDisk.Image = global::SatsuMemo.Properties.Resources.movie;
            this.pdmSaveVideoToDisk.Name = "pdmSaveVideoToDisk";
            this.pdmSaveVideoToDisk.Size = new System.Drawing.Size(134, 22);
            this.pdmSaveVideoToDisk.Text = "動画(&M)...";
            this.pdmSaveVideoToDisk.Click += new System.EventHandler(this.menuSaveVideoToDisk_Click);
            // 
            // toolStyle
            // 
            this.toolStyle.BackColor = global::SatsuMemo.Properties.Settings.Default.ToolBarColor;
            this.toolStyle.BackgroundImage = global::SatsuMemo.Properties.Resources.ToolBarBack;
            this.toolStyle.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.toolStyle.DataBindings.Add(new System.Windows.Forms.Binding("BackColor", global::SatsuMemo.Properties.Settings.Default, "ToolBarColor", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.toolStyle.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStyle.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.toolStyle.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmbFontName,
            this.cmbFontSize,
            this.btnBold,
            this.btnItalic,
            this.btnUnderline,
            sepItem12,
            this.btnForeColor,
            this.btnBackColor,
            sepItem13,
            this.udLineWidth,
            sepItem19,
            this.btnShadow,
            this.btnShadowMenu,
            this.btnOutline,
            this.btnOutlineMenu});
            this.toolStyle.Location = new System.Drawing.Point(13, 82);
            this.toolStyle.Name = "toolStyle";
            this.toolStyle.Padding = new System.Windows.Forms.Padding(0);
            this.toolStyle.Size = new System.Drawing.Size(502, 31);
            this.toolStyle.TabIndex = 0;
            this.toolStyle.Text = "Style";
            // 
            // cmbFontName
            // 
            this.cmbFontName.Margin = new System.Windows.Forms.Padding(1, 2, 1, 2);
            this.cmbFontName.Name = "cmbFontName";
            this.cmbFontName.Size = new System.Drawing.Size(121, 27);
            this.cmbFontName.ToolTipText = "フォント名";
            this.cmbFontName.TextChanged += new System.EventHandler(this.cmbFontName_TextChanged);
            // 
            // cmbFontSize
            // 
            this.cmbFontSize.Items.AddRange(new object[] {
            "10",
            "12",
            "14",
            "16",
            "18",
            "20",
            "24",
            "36",
            "48",
            "72"});
            this.cmbFontSize.Name = "cmbFontSize";
            this.cmbFontSize.Size = new System.Drawing.Size(75, 31);
            this.cmbFontSize.ToolTipText = "フォントサイズ";
            this.cmbFontSize.TextChanged += new System.EventHandler(this.cmbFontSize_TextChanged);
            // 
            // btnBold
            // 
            this.btnBold.CheckOnClick = true;
            this.btnBold.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnBold.Image = global::SatsuMemo.Properties.Resources.Bold;
            this.btnBold.ImageTransparentColor = System.Drawing.Color.White;
            this.btnBold.Name = "btnBold";
            this.btnBold.Size = new System.Drawing.Size(28, 28);
            this.btnBold.Text = "B";
            this.btnBold.ToolTipText = "太字";
            this.btnBold.CheckStateChanged += new System.EventHandler(this.btnBold_CheckStateChanged);
            // 
            // btnItalic
            // 
            this.btnItalic.CheckOnClick = true;
            this.btnItalic.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnItalic.Image = global::SatsuMemo.Properties.Resources.Italic;
            this.btnItalic.ImageTransparentColor = System.Drawing.Color.White;
            this.btnItalic.Name = "btnItalic";
            this.btnItalic.Size = new System.Drawing.Size(28, 28);
            this.btnItalic.Text = "I";
            this.btnItalic.ToolTipText = "斜体";
            this.btnItalic.CheckStateChanged += new System.EventHandler(this.btnItalic_CheckStateChanged);
            // 
            // btnUnderline
            // 
            this.btnUnderline.CheckOnClick = true;
            this.btnUnderline.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnUnderline.Image = global::SatsuMemo.Properties.Resources.Underline;
            this.btnUnderline.ImageTransparentColor = System.Drawing.Color.White;
            this.btnUnderline.Name = "btnUnderline";
            this.btnUnderline.Size = new System.Drawing.Size(28, 28);
            this.btnUnderline.Text = "U";
            this.btnUnderline.ToolTipText = "下線";
            this.btnUnderline.CheckStateChanged += new System.EventHandler(this.btnUnderline_CheckStateChanged);
            // 
            // btnForeColor
            // 
            this.btnForeColor.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnForeColor.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolMenuStyle});
            this.btnForeColor.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnForeColor.Name = "btnForeColor";
            this.btnForeColor.Size = new System.Drawing.Size(35, 28);
            this.btnForeColor.Text = "　";
            this.btnForeColor.ToolTipText = "文字色・線色";
            this.btnForeColor.ButtonClick += new System.EventHandler(this.btnForeColor_Click);
            this.btnForeColor.DropDownOpening += new System.EventHandler(this.btnForeColor_DropDownOpening);
            this.btnForeColor.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.btnForeColor_DropDownItemClicked);
            this.btnForeColor.Paint += new System.Windows.Forms.PaintEventHandler(this.btnForeColor_Paint);
            // 
            // toolMenuStyle
            // 
            this.toolMenuStyle.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolMenuSolid});
            this.toolMenuStyle.Name = "toolMenuStyle";
            this.toolMenuStyle.Size = new System.Drawing.Size(111, 22);
            this.toolMenuStyle.Text = "スタイル";
            // 
            // toolMenuSolid
            // 
            this.toolMenuSolid.Name = "toolMenuSolid";
            this.toolMenuSolid.Size = new System.Drawing.Size(98, 22);
            this.toolMenuSolid.Tag = "0";
            this.toolMenuSolid.Text = "単色";
            // 
            // btnBackColor
            // 
            this.btnBackColor.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnBackColor.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sliderBackAlpha});
            this.btnBackColor.ForeColor = System.Drawing.Color.Silver;
            this.btnBackColor.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnBackColor.Name = "btnBackColor";
            this.btnBackColor.Size = new System.Drawing.Size(35, 28);
            this.btnBackColor.Text = "　";
            this.btnBackColor.ToolTipText = "文字の背景色";
            this.btnBackColor.ButtonClick += new System.EventHandler(this.btnBackColor_Click);
            this.btnBackColor.DropDownOpening += new System.EventHandler(this.btnBackColor_DropDownOpening);
            this.btnBackColor.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.btnBackColor_DropDownItemClicked);
            this.btnBackColor.Paint += new System.Windows.Forms.PaintEventHandler(this.btnBackColor_Paint);
            // 
            // sliderBackAlpha
            // 
            this.sliderBackAlpha.AutoSize = false;
            this.sliderBackAlpha.Name = "sliderBackAlpha";
            this.sliderBackAlpha.Size = new System.Drawing.Size(104, 24);
            this.sliderBackAlpha.Text = "toolStripTrackBar2";
            // 
            // udLineWidth
            // 
            this.udLineWidth.Name = "udLineWidth";
            this.udLineWidth.Size = new System.Drawing.Size(41, 28);
            this.udLineWidth.Text = "1";
            this.udLineWidth.ToolTipText = "線の太さ";
            this.udLineWidth.TextChanged += new System.EventHandler(this.udLineWidth_TextChanged);
            // 
            // btnShadow
            // 
            this.btnShadow.CheckOnClick = true;
            this.btnShadow.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnShadow.Image = ((System.Drawing.Image)(resources.GetObject("btnShadow.Image")));
            this.btnShadow.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnShadow.Name = "btnShadow";
            this.btnShadow.Size = new System.Drawing.Size(23, 28);
            this.btnShadow.Text = "影";
            this.btnShadow.CheckStateChanged += new System.EventHandler(this.btnShadow_CheckStateChanged);
            // 
            // btnShadowMenu
            // 
            this.btnShadowMenu.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.None;
            this.btnShadowMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuShadowDistance,
            this.menuShadowColor,
            this.toolStripSeparator4});
            this.btnShadowMenu.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnShadowMenu.Name = "btnShadowMenu";
            this.btnShadowMenu.Size = new System.Drawing.Size(16, 28);
            this.btnShadowMenu.DropDownOpening += new System.EventHandler(this.btnShadowMenu_DropDownOpening);
            this.btnShadowMenu.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.btnShadowMenu_DropDownItemClicked);
            // 
            // menuShadowDistance
            // 
            this.menuShadowDistance.Name = "menuShadowDistance";
            this.menuShadowDistance.Size = new System.Drawing.Size(104, 24);
            this.menuShadowDistance.Text = "toolStripTrackBar1";
            // 
            // menuShadowColor
            // 
            this.menuShadowColor.Name = "menuShadowColor";
            this.menuShadowColor.Size = new System.Drawing.Size(164, 22);
            this.menuShadowColor.Text = "色の選択...";
            this.menuShadowColor.Click += new System.EventHandler(this.menuShadowColor_Click);
            this.menuShadowColor.Paint += new System.Windows.Forms.PaintEventHandler(this.menuShadowColor_Paint);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(161, 6);
            // 
            // btnOutline
            // 
            this.btnOutline.CheckOnClick = true;
            this.btnOutline.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnOutline.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnOutline.Name = "btnOutline";
            this.btnOutline.Size = new System.Drawing.Size(23, 28);
            this.btnOutline.Text = "縁";
            this.btnOutline.CheckStateChanged += new System.EventHandler(this.btnOutline_CheckStateChanged);
            // 
            // btnOutlineMenu
            // 
            this.btnOutlineMenu.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.None;
            this.btnOutlineMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuOutlineWidth,
            this.menuOutlineColor});
            this.btnOutlineMenu.Image = ((System.Drawing.Image)(resources.GetObject("btnOutlineMenu.Image")));
            this.btnOutlineMenu.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnOutlineMenu.Name = "btnOutlineMenu";
            this.btnOutlineMenu.Size = new System.Drawing.Size(16, 28);
            this.btnOutlineMenu.Text = "縁";
            this.btnOutlineMenu.DropDownOpening += new System.EventHandler(this.btnOutlineMenu_DropDownOpening);
            this.btnOutlineMenu.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.btnOutlineMenu_DropDownItemClicked);
            // 
            // menuOutlineWidth
            // 
            this.menuOutlineWidth.Name = "menuOutlineWidth";
            this.menuOutlineWidth.Size = new System.Drawing.Size(104, 24);
            this.menuOutlineWidth.Text = "toolStripTrackBar1";
            // 
            // menuOutlineColor
            // 
            this.menuOutlineColor.Name = "menuOutlineColor";
            this.menuOutlineColor.Size = new System.Drawing.Size(164, 22);
            this.menuOutlineColor.Text = "色の選択...";
            this.menuOutlineColor.Click += new System.EventHandler(this.menuOutlineColor_Click);
            this.menuOutlineColor.Paint += new System.Windows.Forms.PaintEventHandler(this.menuOutlineColor_Paint);
            // 
            // toolSearch
            // 
            this.toolSearch.BackgroundImage = global::SatsuMemo.Properties.Resources.ToolBarBack;
            this.toolSearch.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.toolSearch.Dock = System.Windows.Forms.DockStyle.None;
            this.toolSearch.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.toolSearch.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel1,
            this.textSearch,
            this.btnSearch,
            this.btnClearSearchResult});
            this.toolSearch.Location = new System.Drawing.Point(13, 113);
            this.toolSearch.Name = "toolSearch";
            this.toolSearch.Size = new System.Drawing.Size(310, 31);
            this.toolSearch.TabIndex = 8;
            this.toolSearch.Text = "Search";
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(67, 28);
            this.toolStripLabel1.Text = "検索文字列";
            // 
            // textSearch
            // 
            this.textSearch.Name = "textSearch";
            this.textSearch.Size = new System.Drawing.Size(121, 31);
            this.textSearch.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textSearch_KeyPress);
            // 
            // btnSearch
            // 
            this.btnSearch.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.pdmSearchAll,
            sepItem17,
            this.pdmSearchTitle,
            this.pdmSearchApplication,
            this.pdmSearchTextCapture,
            this.pdmSearchURL,
            this.pdmSearchMemo,
            this.pdmSearchHeight,
            this.pdmSearchWidth,
            this.pdmSearchDate,
            this.pdmSearchModified});
            this.btnSearch.Image = global::SatsuMemo.Properties.Resources.search;
            this.btnSearch.ImageTransparentColor = System.Drawing.Color.White;
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(71, 28);
            this.btnSearch.Text = "検索";
            this.btnSearch.ButtonClick += new System.EventHandler(this.btnSearch_ButtonClick);
            // 
            // pdmSearchAll
            // 
            this.pdmSearchAll.Checked = true;
            this.pdmSearchAll.CheckState = System.Windows.Forms.CheckState.Checked;
            this.pdmSearchAll.Name = "pdmSearchAll";
            this.pdmSearchAll.Size = new System.Drawing.Size(176, 22);
            this.pdmSearchAll.Text = "すべて";
            this.pdmSearchAll.Click += new System.EventHandler(this.pdmSearchAll_Click);
            // 
            // pdmSearchTitle
            // 
            this.pdmSearchTitle.CheckOnClick = true;
            this.pdmSearchTitle.Name = "pdmSearchTitle";
            this.pdmSearchTitle.Size = new System.Drawing.Size(176, 22);
            this.pdmSearchTitle.Text = "タイトル";
            this.pdmSearchTitle.CheckStateChanged += new System.EventHandler(this.pdmSearchTitle_CheckStateChanged);
            // 
            // pdmSearchApplication
            // 
            this.pdmSearchApplication.CheckOnClick = true;
            this.pdmSearchApplication.Name = "pdmSearchApplication";
            this.pdmSearchApplication.Size = new System.Drawing.Size(176, 22);
            this.pdmSearchApplication.Text = "アプリケーション名";
            this.pdmSearchApplication.CheckStateChanged += new System.EventHandler(this.pdmSearchApplication_CheckStateChanged);
            // 
            // pdmSearchTextCapture
            // 
            this.pdmSearchTextCapture.CheckOnClick = true;
            this.pdmSearchTextCapture.Name = "pdmSearchTextCapture";
            this.pdmSearchTextCapture.Size = new System.Drawing.Size(176, 22);
            this.pdmSearchTextCapture.Text = "テキストキャプチャ情報";
            this.pdmSearchTextCapture.CheckStateChanged += new System.EventHandler(this.pdmSearchTextCapture_CheckStateChanged);
            // 
            // pdmSearchURL
            // 
            this.pdmSearchURL.CheckOnClick = true;
            this.pdmSearchURL.Name = "pdmSearchURL";
            this.pdmSearchURL.Size = new System.Drawing.Size(176, 22);
            this.pdmSearchURL.Text = "URL";
            this.pdmSearchURL.CheckStateChanged += new System.EventHandler(this.pdmSearchURL_CheckStateChanged);
            // 
            // pdmSearchMemo
            // 
            this.pdmSearchMemo.CheckOnClick = true;
            this.pdmSearchMemo.Name = "pdmSearchMemo";
            this.pdmSearchMemo.Size = new System.Drawing.Size(176, 22);
            this.pdmSearchMemo.Text = "メモ";
            this.pdmSearchMemo.CheckStateChanged += new System.EventHandler(this.pdmSearchMemo_CheckStateChanged);
            // 
            // pdmSearchHeight
            // 
            this.pdmSearchHeight.CheckOnClick = true;
            this.pdmSearchHeight.Name = "pdmSearchHeight";
            this.pdmSearchHeight.Size = new System.Drawing.Size(176, 22);
            this.pdmSearchHeight.Text = "高さ";
            this.pdmSearchHeight.CheckStateChanged += new System.EventHandler(this.pdmSearchHeight_CheckStateChanged);
            // 
            // pdmSearchWidth
            // 
            this.pdmSearchWidth.CheckOnClick = true;
            this.pdmSearchWidth.Name = "pdmSearchWidth";
            this.pdmSearchWidth.Size = new System.Drawing.Size(176, 22);
            this.pdmSearchWidth.Text = "幅";
            this.pdmSearchWidth.CheckStateChanged += new System.EventHandler(this.pdmSearchWidth_CheckStateChanged);
            // 
            // pdmSearchDate
            // 
            this.pdmSearchDate.CheckOnClick = true;
            this.pdmSearchDate.Name = "pdmSearchDate";
            this.pdmSearchDate.Size = new System.Drawing.Size(176, 22);
            this.pdmSearchDate.Text = "撮影日時";
            this.pdmSearchDate.CheckStateChanged += new System.EventHandler(this.pdmSearchDate_CheckStateChanged);
            // 
            // pdmSearchModified
            // 
            this.pdmSearchModified.CheckOnClick = true;
            this.pdmSearchModified.Name = "pdmSearchModified";
            this.pdmSearchModified.Size = new System.Drawing.Size(176, 22);
            this.pdmSearchModified.Text = "更新日時";
            this.pdmSearchModified.CheckStateChanged += new System.EventHandler(this.pdmSearchModified_CheckStateChanged);
            // 
            // btnClearSearchResult
            // 
            this.btnClearSearchResult.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnClearSearchResult.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnClearSearchResult.Name = "btnClearSearchResult";
            this.btnClearSearchResult.Size = new System.Drawing.Size(37, 28);
            this.btnClearSearchResult.Text = "クリア";
            this.btnClearSearchResult.Click += new System.EventHandler(this.btnClearSearchResult_Click);
            // 
            // saveFolderWatcher
            // 
            this.saveFolderWatcher.EnableRaisingEvents = true;
            this.saveFolderWatcher.SynchronizingObject = this;
            this.saveFolderWatcher.Changed += new System.IO.FileSystemEventHandler(this.saveFolderWatcher_Changed);
            this.saveFolderWatcher.Created += new System.IO.FileSystemEventHandler(this.saveFolderWatcher_Created);
            this.saveFolderWatcher.Deleted += new System.IO.FileSystemEventHandler(this.saveFolderWatcher_Deleted);
            // 
            // saveImageFileDialog
            // 
            this.saveImageFileDialog.Filter = "PNG形式(*.png)|*.png|JPEG形式(*.jpg)|*.jpg|GIF形式(*.gif)|*.gif|TIFF形式(*.tif)|*.tif|ビットマップ形式(*.bmp)|*.bmp";
            this.saveImageFileDialog.FilterIndex = global::SatsuMemo.Properties.Settings.Default.SaveFileType;
            // 
            // workerListupDeletableTempFiles
            // 
            this.workerListupDeletableTempFiles.DoWork += new System.ComponentModel.DoWorkEventHandler(this.workerListupDeletableTempFiles_DoWork);
            // 
            // timerPlay
            // 
            this.timerPlay.Interval = 33;
            this.timerPlay.Tick += new System.EventHandler(this.timerPlay_Tick);
            // 
            // openImportFileDialog
            // 
            this.openImportFileDialog.Filter = "サポートファイル（*.pdf;*.jpg,*.png,*.bmp;*.gif;*.tif）|*.pdf;*.jpg;*.png;*.bmp;*.gif;*.tif|PDFフ" +
                "ァイル（*.pdf）|*.pdf|イメージファイル（*.jpg,*.png,*.bmp;*.gif;*.tif）|*.jpg;*.png;*.bmp" +
                ";*.gif;*.tif|すべてのファイル(*.*)|*.*";
            // 
            // savePDFFileDialog
            // 
            this.savePDFFileDialog.DefaultExt = "pdf";
            this.savePDFFileDialog.Filter = "PDF形式(*.pdf)|*.pdf";
            // 
            // sliderSMAComPage
            // 
            this.sliderSMAComPage.Name = "sliderSMAComPage";
            this.sliderSMAComPage.Overflow = System.Windows.Forms.ToolStripItemOverflow.Always;
            this.sliderSMAComPage.Size = new System.Drawing.Size(389, 6);
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientColor1 = global::SatsuMemo.Properties.Settings.Default.ClientColor1;
            this.ClientColor2 = global::SatsuMemo.Properties.Settings.Default.ClientColor2;
            this.ClientColorAngle = global::SatsuMemo.Properties.Settings.Default.ClientAngle;
            this.ClientSize = new System.Drawing.Size(655, 341);
            this.Controls.Add(this.toolStripContainer1);
            this.DataBindings.Add(new System.Windows.Forms.Binding("ClientColor1", global::SatsuMemo.Properties.Settings.Default, "ClientColor1", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.DataBindings.Add(new System.Windows.Forms.Binding("ClientColor2", global::SatsuMemo.Properties.Settings.Default, "ClientColor2", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.DataBindings.Add(new System.Windows.Forms.Binding("ClientColorAngle", global::SatsuMemo.Properties.Settings.Default, "ClientAngle", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.DoubleBuffered = false;
            this.KeyPreview = true;
            this.MainMenuStrip = this.toolMenu;
            this.MinimumSize = new System.Drawing.Size(260, 300);
            this.Name = "frmMain";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.AppearanceChanged += new System.EventHandler(this.frmMain_AppearanceChanged);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMain_FormClosing);
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmMain_HelpRequested);
            this.Controls.SetChildIndex(this.toolStripContainer1, 0);
            this.Controls.SetChildIndex(this.labelCaption, 0);
            this.toolMenu.ResumeLayout(false);
            this.toolMenu.PerformLayout();
            this.toolStripContainer1.BottomToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.BottomToolStripPanel.PerformLayout();
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.contextMenuForList.ResumeLayout(false);
            this.pnlObjectEditor.ResumeLayout(false);
            this.pnlObjectEditor.PerformLayout();
            this.contextMenuForEdit.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.axWindowsMediaPlayer1)).EndInit();
            this.pnlMovie.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.trackFrame)).EndInit();
            this.contextMenuForSeekBar.ResumeLayout(false);
            this.toolSendToApp.ResumeLayout(false);
            this.toolSendToApp.PerformLayout();
            this.toolCapture.ResumeLayout(false);
            this.toolCapture.PerformLayout();
            this.toolShape.ResumeLayout(false);
            this.toolShape.PerformLayout();
            this.toolOutput.ResumeLayout(false);
            this.toolOutput.PerformLayout();
            this.toolStyle.ResumeLayout(false);
            this.toolStyle.PerformLayout();
            this.toolSearch.ResumeLayout(false);
            this.toolSearch.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.saveFolderWatcher)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		private System.Windows.Forms.ToolStrip toolSearch;
		private System.Windows.Forms.ToolStripComboBox textSearch;
		private System.Windows.Forms.ToolStripSplitButton btnSearch;
		private System.Windows.Forms.ToolStripMenuItem pdmSearchAll;
		private System.Windows.Forms.ToolStripMenuItem pdmSearchTitle;
		private System.Windows.Forms.ToolStripMenuItem pdmSearchApplication;
		private System.Windows.Forms.ToolStripMenuItem pdmSearchTextCapture;
		private System.Windows.Forms.ToolStripMenuItem pdmSearchURL;
		private System.Windows.Forms.ToolStripMenuItem pdmSearchMemo;
		private System.Windows.Forms.ToolStripMenuItem pdmSearchHeight;

		private System.Windows.Forms.ToolStripMenuItem pdmSearchWidth;
		private System.Windows.Forms.ToolStripMenuItem pdmSearchDate;
		private System.Windows.Forms.ToolStripMenuItem pdmSearchModified;
		private System.Windows.Forms.ToolStripLabel toolStripLabel1;

		private SatsuMemoLib.ListViewEx listCaptures;
		private System.Windows.Forms.ColumnHeader clmAppName;
		private System.Windows.Forms.ColumnHeader clmTitle;
		private System.Windows.Forms.ColumnHeader clmMemo;
		private System.Windows.Forms.ColumnHeader clmDate;
		private System.Windows.Forms.ColumnHeader clmImageWidth;
		private System.Windows.Forms.ColumnHeader clmImageHeight;
		private System.Windows.Forms.ColumnHeader clmTextCapture;
		private System.Windows.Forms.ColumnHeader clmURL;
		private System.Windows.Forms.ColumnHeader clmModified;

		private System.IO.FileSystemWatcher saveFolderWatcher;
		private System.Windows.Forms.ImageList imageListSmall;
		private System.Windows.Forms.ImageList imageListLarge;
		private System.Windows.Forms.ContextMenuStrip contextMenuForList;
		private System.Windows.Forms.ToolStripMenuItem cmOpenSourceURL;
		private System.Windows.Forms.ToolStripMenuItem cmRenameCapture;
		private System.Windows.Forms.ImageList ilCheckMark;
		private System.Windows.Forms.MenuStrip toolMenu;
		private System.Windows.Forms.ToolStripMenuItem menuFile;
		private System.Windows.Forms.ToolStripMenuItem menuSaveArea;
		private System.Windows.Forms.ToolStripMenuItem menuSaveAreaSelect;
		private System.Windows.Forms.ToolStripMenuItem menuOutput;
		private System.Windows.Forms.ToolStripMenuItem menuSaveToClipboard;
		private System.Windows.Forms.ToolStripMenuItem menuSaveToPDF;
		private System.Windows.Forms.ToolStripMenuItem menuSavetoDisk;
		private System.Windows.Forms.ToolStripMenuItem menuSavetoEvernote;
		private System.Windows.Forms.ToolStripMenuItem menuSaveToTwitPic;
		private System.Windows.Forms.ToolStripMenuItem menuSaveToTwitDoc;
		private System.Windows.Forms.ToolStripMenuItem menuSaveToFTP;
		private System.Windows.Forms.ToolStripMenuItem menuSaveToSMTP;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripMenuItem menuSaveAreaAll;
		private System.Windows.Forms.ToolStripMenuItem menuSaveAreaCopy;
		private System.Windows.Forms.ToolStripMenuItem 保存ファイル名ToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem 保存ファイル形式ToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem menuAutoGenerateFilename;
		private System.Windows.Forms.ToolStripMenuItem menuUseTitleForFilename;
		private System.Windows.Forms.ToolStripMenuItem menuOutputImageTypeAuto;
		private System.Windows.Forms.ToolStripMenuItem menuOutputImageTypePng;
		private System.Windows.Forms.ToolStripMenuItem menuOutputImageTypeJpeg;
		private System.Windows.Forms.ToolStripMenuItem menuVideoOutput;
		private System.Windows.Forms.ToolStripMenuItem menuSaveToDropbox;
		private System.Windows.Forms.ToolStripMenuItem menuSendMail;
		private System.Windows.Forms.ToolStripMenuItem menuExit;
		private System.Windows.Forms.ToolStripMenuItem menuEdit;
		private System.Windows.Forms.ToolStripMenuItem menuCut;
		private System.Windows.Forms.ToolStripMenuItem menuCopy;
		private System.Windows.Forms.ToolStripMenuItem menuPaste;
		private System.Windows.Forms.ToolStripMenuItem menuClear;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripMenuItem menuEditTitle;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem11;
		private System.Windows.Forms.ToolStripMenuItem menuMonochrome;
		private System.Windows.Forms.ToolStripMenuItem menuRotate90;
		private System.Windows.Forms.ToolStripMenuItem menuRotate270;
		private System.Windows.Forms.ToolStripMenuItem menuSelectAll;
		private System.Windows.Forms.ToolStripMenuItem menuShape;
		private System.Windows.Forms.ToolStripMenuItem menuArrow;
		private System.Windows.Forms.ToolStripMenuItem menuLine;
		private System.Windows.Forms.ToolStripMenuItem menuText;
		private System.Windows.Forms.ToolStripMenuItem menuMark;
		private System.Windows.Forms.ToolStripMenuItem menuFigure;
		private System.Windows.Forms.ToolStripMenuItem menuMosaic;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem6;
		private System.Windows.Forms.ToolStripMenuItem menuShowHiddenObjects;
		private System.Windows.Forms.ToolStripMenuItem menuView;
		private System.Windows.Forms.ToolStripMenuItem menu25;
		private System.Windows.Forms.ToolStripMenuItem menu50;
		private System.Windows.Forms.ToolStripMenuItem menu100;
		private System.Windows.Forms.ToolStripMenuItem menu200;
		private System.Windows.Forms.ToolStripMenuItem menu400;
		private System.Windows.Forms.ToolStripMenuItem menuFitWidth;
		private System.Windows.Forms.ToolStripMenuItem menuFitAll;
		private System.Windows.Forms.ToolStripMenuItem menuOverLargeIcon;
		private System.Windows.Forms.ToolStripMenuItem menuLargeIcon;
		private System.Windows.Forms.ToolStripMenuItem menuSmallIcon;
		private System.Windows.Forms.ToolStripMenuItem menuDetail;
		private System.Windows.Forms.ToolStripMenuItem menuSortOrder;
		private System.Windows.Forms.ToolStripMenuItem menuSortTitle;
		private System.Windows.Forms.ToolStripMenuItem menuSortAppName;
		private System.Windows.Forms.ToolStripMenuItem menuSortDate;
		private System.Windows.Forms.ToolStripMenuItem menuSortMemo;
		private System.Windows.Forms.ToolStripMenuItem menuSortWidth;
		private System.Windows.Forms.ToolStripMenuItem menuSortHeight;
		private System.Windows.Forms.ToolStripMenuItem menuSortTextCapture;
		private System.Windows.Forms.ToolStripMenuItem menuSortURL;
		private System.Windows.Forms.ToolStripMenuItem menuSortModified;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
		private System.Windows.Forms.ToolStripMenuItem menuMoviePreview;
		private System.Windows.Forms.ToolStripMenuItem menuPlay;
		private System.Windows.Forms.ToolStripMenuItem menuFrameForward;
		private System.Windows.Forms.ToolStripMenuItem menuFrameBack;
		private System.Windows.Forms.ToolStripMenuItem menuTool;
		private System.Windows.Forms.ToolStripMenuItem menuCapture;
		private System.Windows.Forms.ToolStripMenuItem menuCaptureDesktop;
		private System.Windows.Forms.ToolStripMenuItem menuCaptureActiveWindow;
		private System.Windows.Forms.ToolStripMenuItem menuCaptureSelect;
		private System.Windows.Forms.ToolStripMenuItem menuEditCaptureInfo;
		private System.Windows.Forms.ToolStripMenuItem menuAutoDelete;
		private System.Windows.Forms.ToolStripMenuItem menuDeleteUnlocked;
		private System.Windows.Forms.ToolStripMenuItem menuDeleteLocked;
		private System.Windows.Forms.ToolStripMenuItem menuOption;
		private System.Windows.Forms.ToolStripMenuItem menuHelp;
		private System.Windows.Forms.ToolStripMenuItem menuContents;
		private System.Windows.Forms.ToolStripMenuItem menuManual;
		private System.Windows.Forms.ToolStripMenuItem menuIndex;
		private System.Windows.Forms.ToolStripMenuItem menuSearch;
		private System.Windows.Forms.ToolStripMenuItem menuHomePage;
		private System.Windows.Forms.ToolStripMenuItem menuUserReg;
		private System.Windows.Forms.ToolStripMenuItem menuBuy;
		private System.Windows.Forms.ToolStripMenuItem menuRegisterLicense;
		private System.Windows.Forms.ToolStripMenuItem menuCheckUpdate;
		private System.Windows.Forms.ToolStripMenuItem menuVersion;
		private System.Windows.Forms.ToolStripContainer toolStripContainer1;
		private System.Windows.Forms.StatusStrip statusStrip1;
		private System.Windows.Forms.ToolStripStatusLabel statusCount;
		private System.Windows.Forms.SplitContainer splitContainer1;
		private System.Windows.Forms.ColorDialog colorDialog1;
		private System.Windows.Forms.SaveFileDialog saveImageFileDialog;
		private System.ComponentModel.BackgroundWorker workerListupDeletableTempFiles;

		private SatsuMemoLib.PanelEx pnlObjectEditor;
		private System.Windows.Forms.HScrollBar hScrollEditor;
		private System.Windows.Forms.VScrollBar vScrollEditor;
		private System.Windows.Forms.ToolStrip toolOutput;
		private System.Windows.Forms.ToolStripButton btnSaveToClipboard;
		private System.Windows.Forms.ToolStripButton btnSendMail;
		private System.Windows.Forms.ToolStripButton btnEvernote;
		private System.Windows.Forms.ToolStripButton btnSaveToTwitPic;
		private System.Windows.Forms.ToolStripButton btnSaveToFTP;
		private System.Windows.Forms.ToolStrip toolStyle;
		private System.Windows.Forms.ToolStripButton btnBold;
		private System.Windows.Forms.ToolStripButton btnItalic;
		private System.Windows.Forms.ToolStripButton btnUnderline;
		private System.Windows.Forms.ToolStripComboBox cmbFontName;
		private System.Windows.Forms.ToolStrip toolShape;
		private System.Windows.Forms.ToolStripButton btnUndo;
		private System.Windows.Forms.ToolStripButton btnRedo;
		private System.Windows.Forms.ToolStripButton btnSelect;
		private System.Windows.Forms.ToolStripButton btnMask;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.SaveFileDialog savePDFFileDialog;
		private System.Windows.Forms.ToolStripButton btnOutline;
		private System.Windows.Forms.ToolStripButton btnDragScroll;
		private SatsuMemoLib.RichTextBoxEx textEditor;
		private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
		private System.Windows.Forms.ContextMenuStrip contextMenuForEdit;
		private System.Windows.Forms.ToolStripMenuItem cmCutObject;
		private System.Windows.Forms.ToolStripMenuItem cmCopyObject;
		private System.Windows.Forms.ToolStripMenuItem cmPasteObject;
		private System.Windows.Forms.ToolStripMenuItem cmClearObject;
		private System.Windows.Forms.ToolStripSeparator sepItemShape;
		private System.Windows.Forms.ToolStripMenuItem cmRectangle;
		private System.Windows.Forms.ToolStripMenuItem cmEllipse;
		private System.Windows.Forms.ToolStripMenuItem cmGotoStartFrame;
		private System.Windows.Forms.ToolStripSeparator sepItemObjectTime1;
		private System.Windows.Forms.ToolStripMenuItem cmObjectStartFrame;
		private System.Windows.Forms.ToolStripMenuItem cmObjectEndFrame;
		private System.Windows.Forms.ToolStripMenuItem cmObjectClearTime;
		private System.Windows.Forms.ToolStripSeparator sepItemObjectTime2;
		private System.Windows.Forms.ToolStripMenuItem cmMonochrome;
		private System.Windows.Forms.ToolStripMenuItem cmRotate90;
		private System.Windows.Forms.ToolStripMenuItem cmRotate270;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
		private System.Windows.Forms.ToolStripMenuItem cmSaveAreaAll;
		private System.Windows.Forms.ToolStripMenuItem cmSaveAreaCopy;
		private System.Windows.Forms.ToolStrip toolCapture;
		private System.Windows.Forms.ToolStripSplitButton btnCapture;
		private System.Windows.Forms.ToolStripMenuItem pdmDesktop;
		private System.Windows.Forms.ToolStripMenuItem pdmActive;
		private System.Windows.Forms.ToolStripMenuItem pdmSelect;
		private System.Windows.Forms.ToolStripButton btnArrow;
		private System.Windows.Forms.ToolStrip toolSendToApp;
		private System.Windows.Forms.ToolStripSplitButton btnSendToApp;
		private System.Windows.Forms.ToolStripButton btnTrimming;
		private System.Windows.Forms.Button btnSnapShot;
		private System.Windows.Forms.Label labelMovieInfo;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Button btnPlayPreview;
		private SatsuMemoLib.CustomTrackBar trackFrame;
		private System.Windows.Forms.ContextMenuStrip contextMenuForSeekBar;
		private System.Windows.Forms.ToolStripMenuItem cmSetStartFrame;
		private System.Windows.Forms.ToolStripMenuItem cmSetEndFrame;
		private System.Windows.Forms.ToolStripMenuItem cmClearFrameRange;
		private System.Windows.Forms.ToolStripMenuItem cmTakeSnapshot;
		private System.Windows.Forms.ToolStripMenuItem pdmSMAComTopOne;
		private System.Windows.Forms.ToolStripMenuItem menuSMAComOption;
		private System.Windows.Forms.ToolStripMenuItem pdmSMAComOption;
		private System.Windows.Forms.ToolStripMenuItem menuSMAComTopOne;
		private System.Windows.Forms.ToolStripSeparator sepSMAComSettings;
		private System.Windows.Forms.Panel pnlRange;
		private System.Windows.Forms.Panel pnlMovie;
		private System.Windows.Forms.ToolStripButton btnClearSearchResult;
		private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButton1;
		private System.Windows.Forms.ToolStripMenuItem tmTwitter;
		private System.Windows.Forms.ToolStripMenuItem tmEvernote;
		private System.Windows.Forms.ToolStripMenuItem tmYouTube;
		private System.Windows.Forms.ToolStripSplitButton btnBackColor;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem7;
		private System.Windows.Forms.ToolStripMenuItem menuImport;
		private System.Windows.Forms.ToolStripMenuItem menuImportFromFile;
		private System.Windows.Forms.ToolStripMenuItem menuImportFromSMACom;
		private System.Windows.Forms.ToolStripMenuItem menuSMAComTopFive;
		private System.Windows.Forms.ToolStripMenuItem cmCopySourceURL;
		private System.Windows.Forms.ToolStripMenuItem cmCopyAsBitmap;
		private System.Windows.Forms.ToolStripMenuItem 形式を選択してコピーSToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem cmCopyAsText;
		private System.Windows.Forms.ToolStripMenuItem cmDeleteUnlocked;
		private System.Windows.Forms.ToolStripMenuItem cmDeleteLocked;
		private System.Windows.Forms.ToolStripMenuItem cmEditCaptureInfo;
		private System.Windows.Forms.ToolStripMenuItem menuTD;
		private System.Windows.Forms.ToolStripDropDownButton btnSmartPhone;
		private System.Windows.Forms.ToolStripSeparator pdmSepSMAComSettings;
		private System.Windows.Forms.ToolStripMenuItem 通信中ToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem pdmSMAComBusy;
		private System.Windows.Forms.ToolStripMenuItem cmDeleteCapture;
		private System.Windows.Forms.ToolStripMenuItem cmDuplicateCapture;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem cmAutoDelete;
		private System.Windows.Forms.ToolStripMenuItem pdmSMAComTopFive;
		private System.Windows.Forms.ToolStripMenuItem menuSaveToYouTube;
		private System.Windows.Forms.ToolStripMenuItem menuSaveVideoToDisk;
		private System.Windows.Forms.Timer timerPlay;
		private System.Windows.Forms.ToolStripMenuItem toolMenuStyle;
		private System.Windows.Forms.ToolStripMenuItem toolMenuSolid;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem13;
		private System.Windows.Forms.ToolStripMenuItem menuShadowColor;
		private System.Windows.Forms.ToolStripMenuItem menuOutlineColor;
		private System.Windows.Forms.ToolStripMenuItem menuUndo;
		private System.Windows.Forms.ToolStripMenuItem menuRedo;
		private System.Windows.Forms.ToolStripMenuItem pdmEllipse;
		private System.Windows.Forms.OpenFileDialog openImportFileDialog;
		private SatsuMemoLib.ToolStripNumericUpDown udLineWidth;
		private System.Windows.Forms.ToolStripButton btnOCR;
		private System.Windows.Forms.ToolStripMenuItem cmOCR;
		private System.Windows.Forms.ToolStripButton btnText;
		private System.Windows.Forms.ToolStripComboBox cmbFontSize;
		private System.Windows.Forms.ToolStripSplitButton btnForeColor;
		private System.Windows.Forms.ToolStripSplitButton btnShape;
		private System.Windows.Forms.ToolStripSplitButton btnMark;
		private System.Windows.Forms.ToolStripSplitButton btnOutlineMenu;
		private System.Windows.Forms.ToolStripDropDownButton btnSave;
		private SatsuMemoLib.ToolStripTrackBar trackZoom;
		private SatsuMemoLib.ToolStripTrackBar sliderBackAlpha;
		private SatsuMemoLib.ToolStripTrackBar menuOutlineWidth;
		private System.Windows.Forms.ToolStripButton btnShadow;
		private System.Windows.Forms.ToolStripSplitButton btnShadowMenu;
		private SatsuMemoLib.ToolStripTrackBar menuShadowDistance;
		private SatsuMemoLib.ToolStripTrackBar sliderSMAComPage;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem9;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem10;
		private System.Windows.Forms.ToolStripMenuItem cmSaveToClipboard;
		private System.Windows.Forms.ToolStripMenuItem cmSavetoDisk;
		private System.Windows.Forms.ToolStripMenuItem cmSaveToPDF;
		private System.Windows.Forms.ToolStripMenuItem cmSaveVideoToDisk;
		private System.Windows.Forms.ToolStripMenuItem cmSavetoEvernote;
		private System.Windows.Forms.ToolStripMenuItem cmSaveToTwitPic;
		private System.Windows.Forms.ToolStripMenuItem cmSaveToYouTube;
		private System.Windows.Forms.ToolStripMenuItem cmSendMail;
		private System.Windows.Forms.ToolStripMenuItem cmSaveToFTP;
		private System.Windows.Forms.ToolStripMenuItem menuSaveSMT;
		private System.Windows.Forms.ToolStripMenuItem cmAutoGenerateFilename;
		private System.Windows.Forms.ToolStripMenuItem cmUseTitleForFilename;
		private System.Windows.Forms.ToolStripMenuItem cmOutputImageTypeAuto;
		private System.Windows.Forms.ToolStripMenuItem cmOutputImageTypePng;
		private System.Windows.Forms.ToolStripMenuItem cmOutputImageTypeJpeg;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem5;
		private AxWMPLib.AxWindowsMediaPlayer axWindowsMediaPlayer1;
		private System.Windows.Forms.ToolStripButton btnLine;
		private System.Windows.Forms.ToolStripMenuItem pdmRectangle;
		private System.Windows.Forms.ToolStripMenuItem pdmSavetoDisk;
		private System.Windows.Forms.ToolStripMenuItem pdmSaveToPDF;
		private System.Windows.Forms.ToolStripMenuItem pdmSaveVideoToDisk;
	}
}
