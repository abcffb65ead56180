namespace ZenleNix
{
   partial class fclsFormMibeNixLogbook
   {
      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
      protected override void Dispose(bool disposing)
      {
         if (disposing && (components != null))
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      #region Windows Form Designer generated code

      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         this.components = new System.ComponentModel.Container();
         this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
         this.menuStripMainMenu = new System.Windows.Forms.MenuStrip();
         this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
         this.selectProfileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
         this.differentRegistrationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
         this.toolStripComboBoxDifferentRegNr = new System.Windows.Forms.ToolStripComboBox();
         this.formatToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
         this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
         this.printPreviewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
         this.printToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
         this.enterNameAndSurnameToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
         this.toolStripTextBoxNameSurname = new System.Windows.Forms.ToolStripTextBox();
         this.printTravelLogbookToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
         this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
         this.backupDataToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
         this.restoreDataToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
         this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
         this.clearInitialSetupInfoMenuItem = new System.Windows.Forms.ToolStripMenuItem();
         this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
         this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
         this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
         this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
         this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
         this.checkForUpdatesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
         this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
         this.userManualToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
         this.toolStripStatusToolBar = new System.Windows.Forms.ToolStrip();
         this.toolStripLabelDeviceStatus = new System.Windows.Forms.ToolStripLabel();
         this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
         this.toolStripProgressBarStatus = new System.Windows.Forms.ToolStripProgressBar();
         this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
         this.toolStripLabelDeviceStatusDescription = new System.Windows.Forms.ToolStripLabel();
         this.toolStripLabelGeoProgress = new System.Windows.Forms.ToolStripLabel();
         this.toolStrip1 = new System.Windows.Forms.ToolStrip();
         this.toolStripLabelInitialSetupInformation = new System.Windows.Forms.ToolStripLabel();
         this.toolStripComboBoxInitialSetupInformation = new System.Windows.Forms.ToolStripComboBox();
         this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
         this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
         this.toolStripComboBoxDeviceInformation = new System.Windows.Forms.ToolStripComboBox();
         this.statusStripNetworkName = new System.Windows.Forms.StatusStrip();
         this.toolStripStatusLabelNetworkStatus = new System.Windows.Forms.ToolStripStatusLabel();
         this.toolStripProgressBarNetworkStatus = new System.Windows.Forms.ToolStripProgressBar();
         this.toolStripStatusLabelNetworkStatusFeedback = new System.Windows.Forms.ToolStripStatusLabel();
         this.serialPortMibeNix = new System.IO.Ports.SerialPort(this.components);
         this.printDialog1 = new System.Windows.Forms.PrintDialog();
         this.printDocument1 = new System.Drawing.Printing.PrintDocument();
         this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
         this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
         this.printPreviewDialog1 = new System.Windows.Forms.PrintPreviewDialog();
         this.bwDeviceStatus = new System.ComponentModel.BackgroundWorker();
         this.timerRestartSearchThread = new System.Windows.Forms.Timer(this.components);
         this.tabControl1 = new System.Windows.Forms.TabControl();
         this.tabPage1 = new System.Windows.Forms.TabPage();
         this.gbMibeNixLogbook = new System.Windows.Forms.GroupBox();
         this.LogbookDataGridView = new System.Windows.Forms.DataGridView();
         this.ColumnDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
         this.ColumnOpeningKms = new System.Windows.Forms.DataGridViewTextBoxColumn();
         this.ColumnClosingKms = new System.Windows.Forms.DataGridViewTextBoxColumn();
         this.ColumnTotalKms = new System.Windows.Forms.DataGridViewTextBoxColumn();
         this.ColumnPrivateKms = new System.Windows.Forms.DataGridViewTextBoxColumn();
         this.ColumnBusinessKms = new System.Windows.Forms.DataGridViewTextBoxColumn();
         this.ColumnBusinessTravelDetails = new System.Windows.Forms.DataGridViewTextBoxColumn();
         this.ColumnActualFuelOilCosts = new System.Windows.Forms.DataGridViewTextBoxColumn();
         this.ColumnActualRepairsMaintenanceCosts = new System.Windows.Forms.DataGridViewTextBoxColumn();
         this.LogbookDefaultDataGridView = new System.Windows.Forms.DataGridView();
         this.ColumnD = new System.Windows.Forms.DataGridViewTextBoxColumn();
         this.ColumnOkms = new System.Windows.Forms.DataGridViewTextBoxColumn();
         this.ColumnCkms = new System.Windows.Forms.DataGridViewTextBoxColumn();
         this.ColumnTotkms = new System.Windows.Forms.DataGridViewTextBoxColumn();
         this.ColumnPkms = new System.Windows.Forms.DataGridViewTextBoxColumn();
         this.ColumnBkms = new System.Windows.Forms.DataGridViewTextBoxColumn();
         this.ColumnBTD = new System.Windows.Forms.DataGridViewTextBoxColumn();
         this.ColumnAFOC = new System.Windows.Forms.DataGridViewTextBoxColumn();
         this.ColumnARMC = new System.Windows.Forms.DataGridViewTextBoxColumn();
         this.CoordinateAssignerDataGridView = new System.Windows.Forms.DataGridView();
         this.ColumnCoordinate = new System.Windows.Forms.DataGridViewTextBoxColumn();
         this.ColumnType = new System.Windows.Forms.DataGridViewTextBoxColumn();
         this.ColumnGoogleMapsReverseGeo = new System.Windows.Forms.DataGridViewTextBoxColumn();
         this.ColumnGoogleMapsAddress = new System.Windows.Forms.DataGridViewTextBoxColumn();
         this.CoordinateDataGridView = new System.Windows.Forms.DataGridView();
         this.ColumnTotalCoordinates = new System.Windows.Forms.DataGridViewTextBoxColumn();
         this.gbCurrentLogbookSelection = new System.Windows.Forms.GroupBox();
         this.lblLogbookDisplayType = new System.Windows.Forms.Label();
         this.rbBusinessOnly = new System.Windows.Forms.RadioButton();
         this.rbPrivateOnly = new System.Windows.Forms.RadioButton();
         this.cbFO = new System.Windows.Forms.CheckBox();
         this.cbRM = new System.Windows.Forms.CheckBox();
         this.btnRestoreDefaults = new System.Windows.Forms.Button();
         this.gbControlOptions = new System.Windows.Forms.GroupBox();
         this.btnAuotmatedUpdate = new System.Windows.Forms.Button();
         this.checkedListBoxSettings = new System.Windows.Forms.CheckedListBox();
         this.gbLogoSlogan = new System.Windows.Forms.GroupBox();
         this.pictureBox1 = new System.Windows.Forms.PictureBox();
         this.lblSlogan = new System.Windows.Forms.Label();
         this.gbManualUpdate = new System.Windows.Forms.GroupBox();
         this.lblSelectCoordinate = new System.Windows.Forms.Label();
         this.comboBoxSelectCoordinate = new System.Windows.Forms.ComboBox();
         this.lblLocationName = new System.Windows.Forms.Label();
         this.tbLocationNameAddress = new System.Windows.Forms.TextBox();
         this.btnAssignAddress = new System.Windows.Forms.Button();
         this.gbDeviceMemory = new System.Windows.Forms.GroupBox();
         this.lblMemoryUsage = new System.Windows.Forms.Label();
         this.lblMemoryPercentage = new System.Windows.Forms.Label();
         this.progressBarMemoryUsage = new System.Windows.Forms.ProgressBar();
         this.btnDownloadData = new System.Windows.Forms.Button();
         this.tabPage2 = new System.Windows.Forms.TabPage();
         this.lblISIConfiguredMessage = new System.Windows.Forms.Label();
         this.gbLEDSettings = new System.Windows.Forms.GroupBox();
         this.lblDayTimeBrightness = new System.Windows.Forms.Label();
         this.lblLEDDayTimeBrightnessFeedback = new System.Windows.Forms.Label();
         this.trackBarLEDDayTimeBrightness = new System.Windows.Forms.TrackBar();
         this.lblNightTimeBrightness = new System.Windows.Forms.Label();
         this.lblLEDNightTimeBrightnessFeedback = new System.Windows.Forms.Label();
         this.trackBarLEDNightTimeBrightness = new System.Windows.Forms.TrackBar();
         this.gbUserAccess = new System.Windows.Forms.GroupBox();
         this.lblRights = new System.Windows.Forms.Label();
         this.lblRightsResult = new System.Windows.Forms.Label();
         this.btnElevate = new System.Windows.Forms.Button();
         this.btnRunAppElevated = new System.Windows.Forms.Button();
         this.lblMyDocuments = new System.Windows.Forms.Label();
         this.lblMyDocumentsPathResult = new System.Windows.Forms.Label();
         this.gbEnterInitialSetupInfo = new System.Windows.Forms.GroupBox();
         this.lblInitialSetupRegNr = new System.Windows.Forms.Label();
         this.txtbInitialSetupRegNr = new System.Windows.Forms.TextBox();
         this.lblInitialSetupOdoReading = new System.Windows.Forms.Label();
         this.txtbInitialSetupOdoReading = new System.Windows.Forms.TextBox();
         this.lblInitialSetupDate = new System.Windows.Forms.Label();
         this.txtbInitialSetupDate = new System.Windows.Forms.TextBox();
         this.lblInitialSetupMakeType = new System.Windows.Forms.Label();
         this.txtbInitialSetupMakeType = new System.Windows.Forms.TextBox();
         this.lblInitialSetupValue = new System.Windows.Forms.Label();
         this.txtbInitialSetupValue = new System.Windows.Forms.TextBox();
         this.btnWriteInitialSetupData = new System.Windows.Forms.Button();
         this.btnInitialSetupSave = new System.Windows.Forms.Button();
         this.btnInitialSetupCancel = new System.Windows.Forms.Button();
         this.tabPageStartEndCoordinatesGoogleMaps = new System.Windows.Forms.TabPage();
         this.gbGoogleMapsStartLocation = new System.Windows.Forms.GroupBox();
         this.webBrowserGoogleMapsStartLocation = new System.Windows.Forms.WebBrowser();
         this.gbGoogleMapsEndLocation = new System.Windows.Forms.GroupBox();
         this.webBrowserGoogleMapsEndLocation = new System.Windows.Forms.WebBrowser();
         this.menuStripMainMenu.SuspendLayout();
         this.toolStripStatusToolBar.SuspendLayout();
         this.toolStrip1.SuspendLayout();
         this.statusStripNetworkName.SuspendLayout();
         this.tabControl1.SuspendLayout();
         this.tabPage1.SuspendLayout();
         this.gbMibeNixLogbook.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.LogbookDataGridView)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.LogbookDefaultDataGridView)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.CoordinateAssignerDataGridView)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.CoordinateDataGridView)).BeginInit();
         this.gbCurrentLogbookSelection.SuspendLayout();
         this.gbControlOptions.SuspendLayout();
         this.gbLogoSlogan.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
         this.gbManualUpdate.SuspendLayout();
         this.gbDeviceMemory.SuspendLayout();
         this.tabPage2.SuspendLayout();
         this.gbLEDSettings.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.trackBarLEDDayTimeBrightness)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.trackBarLEDNightTimeBrightness)).BeginInit();
         this.gbUserAccess.SuspendLayout();
         this.gbEnterInitialSetupInfo.SuspendLayout();
         this.tabPageStartEndCoordinatesGoogleMaps.SuspendLayout();
         this.gbGoogleMapsStartLocation.SuspendLayout();
         this.gbGoogleMapsEndLocation.SuspendLayout();
         this.SuspendLayout();
         // 
         // menuStripMainMenu
         // 
         this.menuStripMainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.helpToolStripMenuItem});
         this.menuStripMainMenu.Location = new System.Drawing.Point(0, 0);
         this.menuStripMainMenu.Name = "menuStripMainMenu";
         this.menuStripMainMenu.Size = new System.Drawing.Size(1264, 24);
         this.menuStripMainMenu.TabIndex = 0;
         this.menuStripMainMenu.Text = "menuStripMainMenu";
         // 
         // fileToolStripMenuItem
         // 
         this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.selectProfileToolStripMenuItem,
            this.formatToolStripMenuItem,
            this.toolStripSeparator1,
            this.printPreviewToolStripMenuItem,
            this.printToolStripMenuItem,
            this.toolStripSeparator2,
            this.backupDataToolStripMenuItem,
            this.restoreDataToolStripMenuItem,
            this.toolStripSeparator3,
            this.clearInitialSetupInfoMenuItem,
            this.toolStripSeparator8,
            this.exitToolStripMenuItem});
         this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
         this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
         this.fileToolStripMenuItem.Text = "&File";
         // 
         // selectProfileToolStripMenuItem
         // 
         this.selectProfileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.differentRegistrationToolStripMenuItem});
         this.selectProfileToolStripMenuItem.Name = "selectProfileToolStripMenuItem";
         this.selectProfileToolStripMenuItem.Size = new System.Drawing.Size(252, 22);
         this.selectProfileToolStripMenuItem.Text = "Select Profile";
         // 
         // differentRegistrationToolStripMenuItem
         // 
         this.differentRegistrationToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripComboBoxDifferentRegNr});
         this.differentRegistrationToolStripMenuItem.Name = "differentRegistrationToolStripMenuItem";
         this.differentRegistrationToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
         this.differentRegistrationToolStripMenuItem.Text = "Different Registration";
         this.differentRegistrationToolStripMenuItem.Click += new System.EventHandler(this.differentRegistrationToolStripMenuItem_Click);
         // 
         // toolStripComboBoxDifferentRegNr
         // 
         this.toolStripComboBoxDifferentRegNr.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.toolStripComboBoxDifferentRegNr.Name = "toolStripComboBoxDifferentRegNr";
         this.toolStripComboBoxDifferentRegNr.Size = new System.Drawing.Size(160, 23);
         this.toolStripComboBoxDifferentRegNr.ToolTipText = "Open a logbook file of the selected registration number";
         this.toolStripComboBoxDifferentRegNr.SelectedIndexChanged += new System.EventHandler(this.toolStripComboBoxDifferentRegNr_SelectedIndexChanged);
         // 
         // formatToolStripMenuItem
         // 
         this.formatToolStripMenuItem.Name = "formatToolStripMenuItem";
         this.formatToolStripMenuItem.Size = new System.Drawing.Size(252, 22);
         this.formatToolStripMenuItem.Text = "&Format Device";
         this.formatToolStripMenuItem.Click += new System.EventHandler(this.formatToolStripMenuItem_Click);
         // 
         // toolStripSeparator1
         // 
         this.toolStripSeparator1.Name = "toolStripSeparator1";
         this.toolStripSeparator1.Size = new System.Drawing.Size(249, 6);
         // 
         // printPreviewToolStripMenuItem
         // 
         this.printPreviewToolStripMenuItem.Name = "printPreviewToolStripMenuItem";
         this.printPreviewToolStripMenuItem.Size = new System.Drawing.Size(252, 22);
         this.printPreviewToolStripMenuItem.Text = "Print Pre&view";
         this.printPreviewToolStripMenuItem.Click += new System.EventHandler(this.printPreviewToolStripMenuItem_Click);
         // 
         // printToolStripMenuItem
         // 
         this.printToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.enterNameAndSurnameToolStripMenuItem,
            this.printTravelLogbookToolStripMenuItem});
         this.printToolStripMenuItem.Name = "printToolStripMenuItem";
         this.printToolStripMenuItem.Size = new System.Drawing.Size(252, 22);
         this.printToolStripMenuItem.Text = "&Print";
         // 
         // enterNameAndSurnameToolStripMenuItem
         // 
         this.enterNameAndSurnameToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripTextBoxNameSurname});
         this.enterNameAndSurnameToolStripMenuItem.Name = "enterNameAndSurnameToolStripMenuItem";
         this.enterNameAndSurnameToolStripMenuItem.Size = new System.Drawing.Size(210, 22);
         this.enterNameAndSurnameToolStripMenuItem.Text = "Enter Name and Surname";
         // 
         // toolStripTextBoxNameSurname
         // 
         this.toolStripTextBoxNameSurname.Name = "toolStripTextBoxNameSurname";
         this.toolStripTextBoxNameSurname.Size = new System.Drawing.Size(200, 23);
         this.toolStripTextBoxNameSurname.ToolTipText = "Name and surname printed in the travel logbook page header";
         // 
         // printTravelLogbookToolStripMenuItem
         // 
         this.printTravelLogbookToolStripMenuItem.Name = "printTravelLogbookToolStripMenuItem";
         this.printTravelLogbookToolStripMenuItem.Size = new System.Drawing.Size(210, 22);
         this.printTravelLogbookToolStripMenuItem.Text = "Print Travel Logbook...";
         this.printTravelLogbookToolStripMenuItem.Click += new System.EventHandler(this.printTravelLogbookToolStripMenuItem_Click);
         // 
         // toolStripSeparator2
         // 
         this.toolStripSeparator2.Name = "toolStripSeparator2";
         this.toolStripSeparator2.Size = new System.Drawing.Size(249, 6);
         // 
         // backupDataToolStripMenuItem
         // 
         this.backupDataToolStripMenuItem.Name = "backupDataToolStripMenuItem";
         this.backupDataToolStripMenuItem.Size = new System.Drawing.Size(252, 22);
         this.backupDataToolStripMenuItem.Text = "&Backup...";
         this.backupDataToolStripMenuItem.Click += new System.EventHandler(this.backupDataToolStripMenuItem_Click);
         // 
         // restoreDataToolStripMenuItem
         // 
         this.restoreDataToolStripMenuItem.Name = "restoreDataToolStripMenuItem";
         this.restoreDataToolStripMenuItem.Size = new System.Drawing.Size(252, 22);
         this.restoreDataToolStripMenuItem.Text = "&Restore...";
         this.restoreDataToolStripMenuItem.Click += new System.EventHandler(this.restoreDataToolStripMenuItem_Click);
         // 
         // toolStripSeparator3
         // 
         this.toolStripSeparator3.Name = "toolStripSeparator3";
         this.toolStripSeparator3.Size = new System.Drawing.Size(249, 6);
         // 
         // clearInitialSetupInfoMenuItem
         // 
         this.clearInitialSetupInfoMenuItem.Name = "clearInitialSetupInfoMenuItem";
         this.clearInitialSetupInfoMenuItem.Size = new System.Drawing.Size(252, 22);
         this.clearInitialSetupInfoMenuItem.Text = "&Clear Initial Setup Information";
         this.clearInitialSetupInfoMenuItem.Click += new System.EventHandler(this.clearInitialSetupInfoMenuItem_Click);
         // 
         // toolStripSeparator8
         // 
         this.toolStripSeparator8.Name = "toolStripSeparator8";
         this.toolStripSeparator8.Size = new System.Drawing.Size(249, 6);
         // 
         // exitToolStripMenuItem
         // 
         this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
         this.exitToolStripMenuItem.Size = new System.Drawing.Size(252, 22);
         this.exitToolStripMenuItem.Text = "E&xit";
         this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
         // 
         // helpToolStripMenuItem
         // 
         this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aboutToolStripMenuItem,
            this.toolStripSeparator4,
            this.checkForUpdatesToolStripMenuItem,
            this.toolStripSeparator5,
            this.userManualToolStripMenuItem});
         this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
         this.helpToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
         this.helpToolStripMenuItem.Text = "&Help";
         // 
         // aboutToolStripMenuItem
         // 
         this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
         this.aboutToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
         this.aboutToolStripMenuItem.Text = "&About";
         this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
         // 
         // toolStripSeparator4
         // 
         this.toolStripSeparator4.Name = "toolStripSeparator4";
         this.toolStripSeparator4.Size = new System.Drawing.Size(177, 6);
         // 
         // checkForUpdatesToolStripMenuItem
         // 
         this.checkForUpdatesToolStripMenuItem.Name = "checkForUpdatesToolStripMenuItem";
         this.checkForUpdatesToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
         this.checkForUpdatesToolStripMenuItem.Text = "Check for &Updates";
         this.checkForUpdatesToolStripMenuItem.Click += new System.EventHandler(this.checkForUpdatesToolStripMenuItem_Click);
         // 
         // toolStripSeparator5
         // 
         this.toolStripSeparator5.Name = "toolStripSeparator5";
         this.toolStripSeparator5.Size = new System.Drawing.Size(177, 6);
         // 
         // userManualToolStripMenuItem
         // 
         this.userManualToolStripMenuItem.Name = "userManualToolStripMenuItem";
         this.userManualToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
         this.userManualToolStripMenuItem.Text = "User &Manual";
         this.userManualToolStripMenuItem.Click += new System.EventHandler(this.userManualToolStripMenuItem_Click);
         // 
         // toolStripStatusToolBar
         // 
         this.toolStripStatusToolBar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
         this.toolStripStatusToolBar.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
         this.toolStripStatusToolBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabelDeviceStatus,
            this.toolStripSeparator6,
            this.toolStripProgressBarStatus,
            this.toolStripSeparator7,
            this.toolStripLabelDeviceStatusDescription,
            this.toolStripLabelGeoProgress});
         this.toolStripStatusToolBar.Location = new System.Drawing.Point(0, 24);
         this.toolStripStatusToolBar.Name = "toolStripStatusToolBar";
         this.toolStripStatusToolBar.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
         this.toolStripStatusToolBar.Size = new System.Drawing.Size(1264, 25);
         this.toolStripStatusToolBar.TabIndex = 1;
         this.toolStripStatusToolBar.Text = "toolStripStatusToolBar";
         // 
         // toolStripLabelDeviceStatus
         // 
         this.toolStripLabelDeviceStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.toolStripLabelDeviceStatus.ForeColor = System.Drawing.Color.White;
         this.toolStripLabelDeviceStatus.Name = "toolStripLabelDeviceStatus";
         this.toolStripLabelDeviceStatus.Size = new System.Drawing.Size(91, 22);
         this.toolStripLabelDeviceStatus.Text = "Device Status:";
         // 
         // toolStripSeparator6
         // 
         this.toolStripSeparator6.Name = "toolStripSeparator6";
         this.toolStripSeparator6.Size = new System.Drawing.Size(6, 25);
         // 
         // toolStripProgressBarStatus
         // 
         this.toolStripProgressBarStatus.Name = "toolStripProgressBarStatus";
         this.toolStripProgressBarStatus.Size = new System.Drawing.Size(150, 22);
         // 
         // toolStripSeparator7
         // 
         this.toolStripSeparator7.Name = "toolStripSeparator7";
         this.toolStripSeparator7.Size = new System.Drawing.Size(6, 25);
         // 
         // toolStripLabelDeviceStatusDescription
         // 
         this.toolStripLabelDeviceStatusDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.toolStripLabelDeviceStatusDescription.ForeColor = System.Drawing.Color.Gold;
         this.toolStripLabelDeviceStatusDescription.Name = "toolStripLabelDeviceStatusDescription";
         this.toolStripLabelDeviceStatusDescription.Size = new System.Drawing.Size(0, 22);
         // 
         // toolStripLabelGeoProgress
         // 
         this.toolStripLabelGeoProgress.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
         this.toolStripLabelGeoProgress.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.toolStripLabelGeoProgress.ForeColor = System.Drawing.Color.White;
         this.toolStripLabelGeoProgress.Name = "toolStripLabelGeoProgress";
         this.toolStripLabelGeoProgress.Size = new System.Drawing.Size(0, 22);
         // 
         // toolStrip1
         // 
         this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
         this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabelInitialSetupInformation,
            this.toolStripComboBoxInitialSetupInformation,
            this.toolStripSeparator9,
            this.toolStripLabel1,
            this.toolStripComboBoxDeviceInformation});
         this.toolStrip1.Location = new System.Drawing.Point(0, 49);
         this.toolStrip1.Name = "toolStrip1";
         this.toolStrip1.Size = new System.Drawing.Size(1264, 25);
         this.toolStrip1.TabIndex = 2;
         this.toolStrip1.Text = "toolStrip1";
         // 
         // toolStripLabelInitialSetupInformation
         // 
         this.toolStripLabelInitialSetupInformation.Name = "toolStripLabelInitialSetupInformation";
         this.toolStripLabelInitialSetupInformation.Size = new System.Drawing.Size(138, 22);
         this.toolStripLabelInitialSetupInformation.Text = "Initial Setup Information:";
         // 
         // toolStripComboBoxInitialSetupInformation
         // 
         this.toolStripComboBoxInitialSetupInformation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.toolStripComboBoxInitialSetupInformation.Name = "toolStripComboBoxInitialSetupInformation";
         this.toolStripComboBoxInitialSetupInformation.Size = new System.Drawing.Size(320, 25);
         // 
         // toolStripSeparator9
         // 
         this.toolStripSeparator9.Name = "toolStripSeparator9";
         this.toolStripSeparator9.Size = new System.Drawing.Size(6, 25);
         // 
         // toolStripLabel1
         // 
         this.toolStripLabel1.Name = "toolStripLabel1";
         this.toolStripLabel1.Size = new System.Drawing.Size(108, 22);
         this.toolStripLabel1.Text = "Device Information:";
         // 
         // toolStripComboBoxDeviceInformation
         // 
         this.toolStripComboBoxDeviceInformation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.toolStripComboBoxDeviceInformation.Name = "toolStripComboBoxDeviceInformation";
         this.toolStripComboBoxDeviceInformation.Size = new System.Drawing.Size(300, 25);
         // 
         // statusStripNetworkName
         // 
         this.statusStripNetworkName.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabelNetworkStatus,
            this.toolStripProgressBarNetworkStatus,
            this.toolStripStatusLabelNetworkStatusFeedback});
         this.statusStripNetworkName.Location = new System.Drawing.Point(0, 739);
         this.statusStripNetworkName.Name = "statusStripNetworkName";
         this.statusStripNetworkName.Size = new System.Drawing.Size(1264, 22);
         this.statusStripNetworkName.TabIndex = 4;
         this.statusStripNetworkName.Text = "statusStripNetworkName";
         // 
         // toolStripStatusLabelNetworkStatus
         // 
         this.toolStripStatusLabelNetworkStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.toolStripStatusLabelNetworkStatus.Name = "toolStripStatusLabelNetworkStatus";
         this.toolStripStatusLabelNetworkStatus.Size = new System.Drawing.Size(99, 17);
         this.toolStripStatusLabelNetworkStatus.Text = "Network Status:";
         // 
         // toolStripProgressBarNetworkStatus
         // 
         this.toolStripProgressBarNetworkStatus.Name = "toolStripProgressBarNetworkStatus";
         this.toolStripProgressBarNetworkStatus.Size = new System.Drawing.Size(100, 16);
         // 
         // toolStripStatusLabelNetworkStatusFeedback
         // 
         this.toolStripStatusLabelNetworkStatusFeedback.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.toolStripStatusLabelNetworkStatusFeedback.Name = "toolStripStatusLabelNetworkStatusFeedback";
         this.toolStripStatusLabelNetworkStatusFeedback.Size = new System.Drawing.Size(131, 17);
         this.toolStripStatusLabelNetworkStatusFeedback.Text = "CHECKING NETWORK";
         // 
         // serialPortMibeNix
         // 
         this.serialPortMibeNix.ErrorReceived += new System.IO.Ports.SerialErrorReceivedEventHandler(this.serialPortMibeNix_ErrorReceived);
         this.serialPortMibeNix.DataReceived += new System.IO.Ports.SerialDataReceivedEventHandler(this.serialPortMibeNix_DataReceived);
         // 
         // printDialog1
         // 
         this.printDialog1.Document = this.printDocument1;
         this.printDialog1.UseEXDialog = true;
         // 
         // printDocument1
         // 
         this.printDocument1.DocumentName = "MibeNix Logbook Page Print";
         this.printDocument1.BeginPrint += new System.Drawing.Printing.PrintEventHandler(this.printDocument1_BeginPrint);
         this.printDocument1.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument1_PrintPage);
         // 
         // openFileDialog1
         // 
         this.openFileDialog1.Filter = "Comma Seperated Files|*.csv";
         // 
         // saveFileDialog1
         // 
         this.saveFileDialog1.DefaultExt = "csv";
         this.saveFileDialog1.Filter = "Comma Seperated Files|*.csv";
         // 
         // printPreviewDialog1
         // 
         this.printPreviewDialog1.AutoScrollMargin = new System.Drawing.Size(0, 0);
         this.printPreviewDialog1.AutoScrollMinSize = new System.Drawing.Size(0, 0);
         this.printPreviewDialog1.ClientSize = new System.Drawing.Size(400, 300);
         this.printPreviewDialog1.Document = this.printDocument1;
         this.printPreviewDialog1.Enabled = true;
         this.printPreviewDialog1.Name = "printPreviewDialog1";
         this.printPreviewDialog1.Visible = false;
         // 
         // bwDeviceStatus
         // 
         this.bwDeviceStatus.WorkerReportsProgress = true;
         this.bwDeviceStatus.WorkerSupportsCancellation = true;
         this.bwDeviceStatus.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwDeviceStatus_DoWork);
         this.bwDeviceStatus.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bwDeviceStatus_ProgressChanged);
         // 
         // timerRestartSearchThread
         // 
         this.timerRestartSearchThread.Interval = 1000;
         this.timerRestartSearchThread.Tick += new System.EventHandler(this.timerRestartSearchThread_Tick);
         // 
         // tabControl1
         // 
         this.tabControl1.Controls.Add(this.tabPage1);
         this.tabControl1.Controls.Add(this.tabPage2);
         this.tabControl1.Controls.Add(this.tabPageStartEndCoordinatesGoogleMaps);
         this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
         this.tabControl1.Location = new System.Drawing.Point(0, 74);
         this.tabControl1.Name = "tabControl1";
         this.tabControl1.SelectedIndex = 0;
         this.tabControl1.Size = new System.Drawing.Size(1264, 665);
         this.tabControl1.TabIndex = 3;
         this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
         // 
         // tabPage1
         // 
         this.tabPage1.Controls.Add(this.gbMibeNixLogbook);
         this.tabPage1.Location = new System.Drawing.Point(4, 22);
         this.tabPage1.Name = "tabPage1";
         this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
         this.tabPage1.Size = new System.Drawing.Size(1256, 639);
         this.tabPage1.TabIndex = 0;
         this.tabPage1.Text = "MibeNix Travel Logbook";
         this.tabPage1.UseVisualStyleBackColor = true;
         // 
         // gbMibeNixLogbook
         // 
         this.gbMibeNixLogbook.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
         this.gbMibeNixLogbook.Controls.Add(this.LogbookDataGridView);
         this.gbMibeNixLogbook.Controls.Add(this.gbCurrentLogbookSelection);
         this.gbMibeNixLogbook.Controls.Add(this.gbControlOptions);
         this.gbMibeNixLogbook.Controls.Add(this.gbLogoSlogan);
         this.gbMibeNixLogbook.Controls.Add(this.gbManualUpdate);
         this.gbMibeNixLogbook.Controls.Add(this.gbDeviceMemory);
         this.gbMibeNixLogbook.Controls.Add(this.btnDownloadData);
         this.gbMibeNixLogbook.Controls.Add(this.LogbookDefaultDataGridView);
         this.gbMibeNixLogbook.Controls.Add(this.CoordinateAssignerDataGridView);
         this.gbMibeNixLogbook.Controls.Add(this.CoordinateDataGridView);
         this.gbMibeNixLogbook.Location = new System.Drawing.Point(3, 3);
         this.gbMibeNixLogbook.Name = "gbMibeNixLogbook";
         this.gbMibeNixLogbook.Size = new System.Drawing.Size(1250, 633);
         this.gbMibeNixLogbook.TabIndex = 0;
         this.gbMibeNixLogbook.TabStop = false;
         this.gbMibeNixLogbook.Text = "MibeNix Travel Logbook";
         // 
         // LogbookDataGridView
         // 
         this.LogbookDataGridView.AllowUserToAddRows = false;
         this.LogbookDataGridView.AllowUserToDeleteRows = false;
         this.LogbookDataGridView.AllowUserToOrderColumns = false;
         this.LogbookDataGridView.AllowUserToResizeRows = false;
         this.LogbookDataGridView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
         this.LogbookDataGridView.BackgroundColor = System.Drawing.Color.White;
         this.LogbookDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
         this.LogbookDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnDate,
            this.ColumnOpeningKms,
            this.ColumnClosingKms,
            this.ColumnTotalKms,
            this.ColumnPrivateKms,
            this.ColumnBusinessKms,
            this.ColumnBusinessTravelDetails,
            this.ColumnActualFuelOilCosts,
            this.ColumnActualRepairsMaintenanceCosts});
         this.LogbookDataGridView.Location = new System.Drawing.Point(6, 19);
         this.LogbookDataGridView.MultiSelect = false;
         this.LogbookDataGridView.Name = "LogbookDataGridView";
         this.LogbookDataGridView.RowHeadersWidth = 60;
         this.LogbookDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
         this.LogbookDataGridView.Size = new System.Drawing.Size(1238, 378);
         this.LogbookDataGridView.TabIndex = 0;
         // 
         // ColumnDate
         // 
         this.ColumnDate.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
         this.ColumnDate.DefaultCellStyle.ForeColor = System.Drawing.Color.Black;
         this.ColumnDate.HeaderText = "Date (dd-mm-yyyy)";
         this.ColumnDate.Name = "ColumnDate";
         this.ColumnDate.ReadOnly = true;
         this.ColumnDate.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
         this.ColumnDate.Width = 115;
         // 
         // ColumnOpeningKms
         // 
         this.ColumnOpeningKms.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
         this.ColumnOpeningKms.DefaultCellStyle.ForeColor = System.Drawing.Color.Black;
         this.ColumnOpeningKms.HeaderText = "Opening Kms";
         this.ColumnOpeningKms.Name = "ColumnOpeningKms";
         this.ColumnOpeningKms.ReadOnly = true;
         this.ColumnOpeningKms.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
         this.ColumnOpeningKms.Width = 90;
         // 
         // ColumnClosingKms
         // 
         this.ColumnClosingKms.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
         this.ColumnClosingKms.DefaultCellStyle.ForeColor = System.Drawing.Color.Black;
         this.ColumnClosingKms.HeaderText = "Closing Kms";
         this.ColumnClosingKms.Name = "ColumnClosingKms";
         this.ColumnClosingKms.ReadOnly = true;
         this.ColumnClosingKms.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
         this.ColumnClosingKms.Width = 90;
         // 
         // ColumnTotalKms
         // 
         this.ColumnTotalKms.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
         this.ColumnTotalKms.DefaultCellStyle.ForeColor = System.Drawing.Color.Black;
         this.ColumnTotalKms.HeaderText = "Total Kms";
         this.ColumnTotalKms.Name = "ColumnTotalKms";
         this.ColumnTotalKms.ReadOnly = true;
         this.ColumnTotalKms.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
         this.ColumnTotalKms.Width = 80;
         // 
         // ColumnPrivateKms
         // 
         this.ColumnPrivateKms.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
         this.ColumnPrivateKms.DefaultCellStyle.ForeColor = System.Drawing.Color.Black;
         this.ColumnPrivateKms.HeaderText = "Private Kms";
         this.ColumnPrivateKms.Name = "ColumnPrivateKms";
         this.ColumnPrivateKms.ReadOnly = true;
         this.ColumnPrivateKms.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
         this.ColumnPrivateKms.Width = 80;
         // 
         // ColumnBusinessKms
         // 
         this.ColumnBusinessKms.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
         this.ColumnBusinessKms.DefaultCellStyle.ForeColor = System.Drawing.Color.Black;
         this.ColumnBusinessKms.HeaderText = "Business Kms";
         this.ColumnBusinessKms.Name = "ColumnBusinessKms";
         this.ColumnBusinessKms.ReadOnly = true;
         this.ColumnBusinessKms.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
         this.ColumnBusinessKms.Width = 85;
         // 
         // ColumnBusinessTravelDetails
         // 
         this.ColumnBusinessTravelDetails.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
         this.ColumnBusinessTravelDetails.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
         this.ColumnBusinessTravelDetails.DefaultCellStyle.ForeColor = System.Drawing.Color.Black;
         this.ColumnBusinessTravelDetails.HeaderText = "Business Travel Details";
         this.ColumnBusinessTravelDetails.MinimumWidth = 150;
         this.ColumnBusinessTravelDetails.Name = "ColumnBusinessTravelDetails";
         this.ColumnBusinessTravelDetails.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
         // 
         // ColumnActualFuelOilCosts
         // 
         this.ColumnActualFuelOilCosts.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
         this.ColumnActualFuelOilCosts.DefaultCellStyle.ForeColor = System.Drawing.Color.Black;
         this.ColumnActualFuelOilCosts.HeaderText = "Actual Fuel And Oil Costs (R)";
         this.ColumnActualFuelOilCosts.Name = "ColumnActualFuelOilCosts";
         this.ColumnActualFuelOilCosts.ReadOnly = true;
         this.ColumnActualFuelOilCosts.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
         this.ColumnActualFuelOilCosts.Width = 140;
         // 
         // ColumnActualRepairsMaintenanceCosts
         // 
         this.ColumnActualRepairsMaintenanceCosts.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
         this.ColumnActualRepairsMaintenanceCosts.DefaultCellStyle.ForeColor = System.Drawing.Color.Black;
         this.ColumnActualRepairsMaintenanceCosts.HeaderText = "Actual Repairs And Maintenance Costs (R)";
         this.ColumnActualRepairsMaintenanceCosts.Name = "ColumnActualRepairsMaintenanceCosts";
         this.ColumnActualRepairsMaintenanceCosts.ReadOnly = true;
         this.ColumnActualRepairsMaintenanceCosts.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
         this.ColumnActualRepairsMaintenanceCosts.Width = 160;
         // 
         // LogbookDefaultDataGridView
         // 
         this.LogbookDefaultDataGridView.AllowUserToDeleteRows = false;
         this.LogbookDefaultDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
         this.LogbookDefaultDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnD,
            this.ColumnOkms,
            this.ColumnCkms,
            this.ColumnTotkms,
            this.ColumnPkms,
            this.ColumnBkms,
            this.ColumnBTD,
            this.ColumnAFOC,
            this.ColumnARMC});
         this.LogbookDefaultDataGridView.Location = new System.Drawing.Point(6, 19);
         this.LogbookDefaultDataGridView.Name = "LogbookDefaultDataGridView";
         this.LogbookDefaultDataGridView.Size = new System.Drawing.Size(400, 150);
         this.LogbookDefaultDataGridView.TabIndex = 7;
         this.LogbookDefaultDataGridView.TabStop = false;
         this.LogbookDefaultDataGridView.Visible = false;
         // 
         // ColumnD
         // 
         this.ColumnD.HeaderText = "Date (dd-mm-yyyy)";
         this.ColumnD.Name = "ColumnD";
         // 
         // ColumnOkms
         // 
         this.ColumnOkms.HeaderText = "Opening Kms";
         this.ColumnOkms.Name = "ColumnOkms";
         // 
         // ColumnCkms
         // 
         this.ColumnCkms.HeaderText = "Closing Kms";
         this.ColumnCkms.Name = "ColumnCkms";
         // 
         // ColumnTotkms
         // 
         this.ColumnTotkms.HeaderText = "Total Kms";
         this.ColumnTotkms.Name = "ColumnTotkms";
         // 
         // ColumnPkms
         // 
         this.ColumnPkms.HeaderText = "Private Kms";
         this.ColumnPkms.Name = "ColumnPkms";
         // 
         // ColumnBkms
         // 
         this.ColumnBkms.HeaderText = "Business Kms";
         this.ColumnBkms.Name = "ColumnBkms";
         // 
         // ColumnBTD
         // 
         this.ColumnBTD.HeaderText = "Business Travel Details";
         this.ColumnBTD.Name = "ColumnBTD";
         // 
         // ColumnAFOC
         // 
         this.ColumnAFOC.HeaderText = "Actual Fuel And Oil Costs (R)";
         this.ColumnAFOC.Name = "ColumnAFOC";
         // 
         // ColumnARMC
         // 
         this.ColumnARMC.HeaderText = "Actual Repairs And Maintenance Costs (R)";
         this.ColumnARMC.Name = "ColumnARMC";
         // 
         // CoordinateAssignerDataGridView
         // 
         this.CoordinateAssignerDataGridView.AllowUserToDeleteRows = false;
         this.CoordinateAssignerDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
         this.CoordinateAssignerDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnCoordinate,
            this.ColumnType,
            this.ColumnGoogleMapsReverseGeo,
            this.ColumnGoogleMapsAddress});
         this.CoordinateAssignerDataGridView.Location = new System.Drawing.Point(412, 19);
         this.CoordinateAssignerDataGridView.Name = "CoordinateAssignerDataGridView";
         this.CoordinateAssignerDataGridView.Size = new System.Drawing.Size(400, 150);
         this.CoordinateAssignerDataGridView.TabIndex = 8;
         this.CoordinateAssignerDataGridView.TabStop = false;
         this.CoordinateAssignerDataGridView.Visible = false;
         // 
         // ColumnCoordinate
         // 
         this.ColumnCoordinate.HeaderText = "Coordinates";
         this.ColumnCoordinate.Name = "ColumnCoordinate";
         this.ColumnCoordinate.Width = 200;
         // 
         // ColumnType
         // 
         this.ColumnType.HeaderText = "Type";
         this.ColumnType.Name = "ColumnType";
         this.ColumnType.Width = 80;
         // 
         // ColumnGoogleMapsReverseGeo
         // 
         this.ColumnGoogleMapsReverseGeo.HeaderText = "Reverse Geo Coordinates";
         this.ColumnGoogleMapsReverseGeo.Name = "ColumnGoogleMapsReverseGeo";
         this.ColumnGoogleMapsReverseGeo.Width = 200;
         // 
         // ColumnGoogleMapsAddress
         // 
         this.ColumnGoogleMapsAddress.HeaderText = "Google Maps Coordinates";
         this.ColumnGoogleMapsAddress.Name = "ColumnGoogleMapsAddress";
         this.ColumnGoogleMapsAddress.Width = 200;
         // 
         // CoordinateDataGridView
         // 
         this.CoordinateDataGridView.AllowUserToDeleteRows = false;
         this.CoordinateDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
         this.CoordinateDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnTotalCoordinates});
         this.CoordinateDataGridView.Location = new System.Drawing.Point(818, 19);
         this.CoordinateDataGridView.Name = "CoordinateDataGridView";
         this.CoordinateDataGridView.Size = new System.Drawing.Size(240, 150);
         this.CoordinateDataGridView.TabIndex = 9;
         this.CoordinateDataGridView.TabStop = false;
         this.CoordinateDataGridView.Visible = false;
         // 
         // ColumnTotalCoordinates
         // 
         this.ColumnTotalCoordinates.HeaderText = "Total Coordinates";
         this.ColumnTotalCoordinates.Name = "ColumnTotalCoordinates";
         this.ColumnTotalCoordinates.Width = 180;
         // 
         // gbCurrentLogbookSelection
         // 
         this.gbCurrentLogbookSelection.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
         this.gbCurrentLogbookSelection.Controls.Add(this.lblLogbookDisplayType);
         this.gbCurrentLogbookSelection.Controls.Add(this.rbBusinessOnly);
         this.gbCurrentLogbookSelection.Controls.Add(this.rbPrivateOnly);
         this.gbCurrentLogbookSelection.Controls.Add(this.cbFO);
         this.gbCurrentLogbookSelection.Controls.Add(this.cbRM);
         this.gbCurrentLogbookSelection.Controls.Add(this.btnRestoreDefaults);
         this.gbCurrentLogbookSelection.Location = new System.Drawing.Point(6, 403);
         this.gbCurrentLogbookSelection.Name = "gbCurrentLogbookSelection";
         this.gbCurrentLogbookSelection.Size = new System.Drawing.Size(222, 224);
         this.gbCurrentLogbookSelection.TabIndex = 1;
         this.gbCurrentLogbookSelection.TabStop = false;
         this.gbCurrentLogbookSelection.Text = "Current Logbook Selection";
         // 
         // lblLogbookDisplayType
         // 
         this.lblLogbookDisplayType.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.lblLogbookDisplayType.ForeColor = System.Drawing.Color.Navy;
         this.lblLogbookDisplayType.Location = new System.Drawing.Point(9, 22);
         this.lblLogbookDisplayType.Name = "lblLogbookDisplayType";
         this.lblLogbookDisplayType.Size = new System.Drawing.Size(204, 18);
         this.lblLogbookDisplayType.TabIndex = 0;
         this.lblLogbookDisplayType.Text = "Contains no data";
         // 
         // rbBusinessOnly
         // 
         this.rbBusinessOnly.AutoSize = true;
         this.rbBusinessOnly.Enabled = false;
         this.rbBusinessOnly.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
         this.rbBusinessOnly.Location = new System.Drawing.Point(12, 48);
         this.rbBusinessOnly.Name = "rbBusinessOnly";
         this.rbBusinessOnly.Size = new System.Drawing.Size(147, 17);
         this.rbBusinessOnly.TabIndex = 1;
         this.rbBusinessOnly.Text = "Show Business Logs Only";
         this.rbBusinessOnly.UseVisualStyleBackColor = true;
         this.rbBusinessOnly.CheckedChanged += new System.EventHandler(this.rbBusinessOnly_CheckedChanged);
         // 
         // rbPrivateOnly
         // 
         this.rbPrivateOnly.AutoSize = true;
         this.rbPrivateOnly.Enabled = false;
         this.rbPrivateOnly.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
         this.rbPrivateOnly.Location = new System.Drawing.Point(12, 71);
         this.rbPrivateOnly.Name = "rbPrivateOnly";
         this.rbPrivateOnly.Size = new System.Drawing.Size(139, 17);
         this.rbPrivateOnly.TabIndex = 2;
         this.rbPrivateOnly.Text = "Show Private Logs Only";
         this.rbPrivateOnly.UseVisualStyleBackColor = true;
         this.rbPrivateOnly.CheckedChanged += new System.EventHandler(this.rbPrivateOnly_CheckedChanged);
         // 
         // cbFO
         // 
         this.cbFO.AutoSize = true;
         this.cbFO.Enabled = false;
         this.cbFO.Location = new System.Drawing.Point(12, 102);
         this.cbFO.Name = "cbFO";
         this.cbFO.Size = new System.Drawing.Size(124, 17);
         this.cbFO.TabIndex = 3;
         this.cbFO.Text = "Clear Fuel/Oil Costs";
         this.cbFO.UseVisualStyleBackColor = true;
         this.cbFO.CheckedChanged += new System.EventHandler(this.cbFO_CheckedChanged);
         // 
         // cbRM
         // 
         this.cbRM.AutoSize = true;
         this.cbRM.Enabled = false;
         this.cbRM.Location = new System.Drawing.Point(12, 125);
         this.cbRM.Name = "cbRM";
         this.cbRM.Size = new System.Drawing.Size(189, 17);
         this.cbRM.TabIndex = 4;
         this.cbRM.Text = "Clear Repairs/Maintenance Costs";
         this.cbRM.UseVisualStyleBackColor = true;
         this.cbRM.CheckedChanged += new System.EventHandler(this.cbRM_CheckedChanged);
         // 
         // btnRestoreDefaults
         // 
         this.btnRestoreDefaults.Enabled = false;
         this.btnRestoreDefaults.Location = new System.Drawing.Point(12, 180);
         this.btnRestoreDefaults.Name = "btnRestoreDefaults";
         this.btnRestoreDefaults.Size = new System.Drawing.Size(198, 30);
         this.btnRestoreDefaults.TabIndex = 5;
         this.btnRestoreDefaults.Text = "Restore Default Data";
         this.btnRestoreDefaults.UseVisualStyleBackColor = true;
         this.btnRestoreDefaults.Click += new System.EventHandler(this.btnRestoreDefaults_Click);
         // 
         // gbControlOptions
         // 
         this.gbControlOptions.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
         this.gbControlOptions.Controls.Add(this.btnAuotmatedUpdate);
         this.gbControlOptions.Controls.Add(this.checkedListBoxSettings);
         this.gbControlOptions.Location = new System.Drawing.Point(234, 403);
         this.gbControlOptions.Name = "gbControlOptions";
         this.gbControlOptions.Size = new System.Drawing.Size(222, 224);
         this.gbControlOptions.TabIndex = 2;
         this.gbControlOptions.TabStop = false;
         this.gbControlOptions.Text = "Automated Logbook Options";
         // 
         // btnAuotmatedUpdate
         // 
         this.btnAuotmatedUpdate.Location = new System.Drawing.Point(12, 22);
         this.btnAuotmatedUpdate.Name = "btnAuotmatedUpdate";
         this.btnAuotmatedUpdate.Size = new System.Drawing.Size(198, 30);
         this.btnAuotmatedUpdate.TabIndex = 0;
         this.btnAuotmatedUpdate.Text = "Update Logbook";
         this.btnAuotmatedUpdate.UseVisualStyleBackColor = true;
         this.btnAuotmatedUpdate.Click += new System.EventHandler(this.btnAuotmatedUpdate_Click);
         // 
         // checkedListBoxSettings
         // 
         this.checkedListBoxSettings.CheckOnClick = true;
         this.checkedListBoxSettings.FormattingEnabled = true;
         this.checkedListBoxSettings.IntegralHeight = false;
         this.checkedListBoxSettings.Items.AddRange(new object[] {
            "Business Travel Only",
            "Private Travel Only",
            "Clear Fuel/Oil Costs",
            "Clear Repairs/Maintenance Costs"});
         this.checkedListBoxSettings.Location = new System.Drawing.Point(12, 64);
         this.checkedListBoxSettings.Name = "checkedListBoxSettings";
         this.checkedListBoxSettings.Size = new System.Drawing.Size(198, 80);
         this.checkedListBoxSettings.TabIndex = 1;
         this.checkedListBoxSettings.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.checkedListBoxSettings_ItemCheck);
         // 
         // gbLogoSlogan
         // 
         this.gbLogoSlogan.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
         this.gbLogoSlogan.Controls.Add(this.pictureBox1);
         this.gbLogoSlogan.Controls.Add(this.lblSlogan);
         this.gbLogoSlogan.Location = new System.Drawing.Point(550, 403);
         this.gbLogoSlogan.Name = "gbLogoSlogan";
         this.gbLogoSlogan.Size = new System.Drawing.Size(150, 224);
         this.gbLogoSlogan.TabIndex = 3;
         this.gbLogoSlogan.TabStop = false;
         // 
         // pictureBox1
         // 
         this.pictureBox1.Location = new System.Drawing.Point(10, 16);
         this.pictureBox1.Name = "pictureBox1";
         this.pictureBox1.Size = new System.Drawing.Size(130, 150);
         this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
         this.pictureBox1.TabIndex = 0;
         this.pictureBox1.TabStop = false;
         // 
         // lblSlogan
         // 
         this.lblSlogan.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.lblSlogan.Location = new System.Drawing.Point(6, 170);
         this.lblSlogan.Name = "lblSlogan";
         this.lblSlogan.Size = new System.Drawing.Size(138, 46);
         this.lblSlogan.TabIndex = 1;
         this.lblSlogan.Text = "MibeNix\r\nYour GPS Travel Logbook";
         this.lblSlogan.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
         // 
         // gbManualUpdate
         // 
         this.gbManualUpdate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
         this.gbManualUpdate.Controls.Add(this.lblSelectCoordinate);
         this.gbManualUpdate.Controls.Add(this.comboBoxSelectCoordinate);
         this.gbManualUpdate.Controls.Add(this.lblLocationName);
         this.gbManualUpdate.Controls.Add(this.tbLocationNameAddress);
         this.gbManualUpdate.Controls.Add(this.btnAssignAddress);
         this.gbManualUpdate.Location = new System.Drawing.Point(813, 403);
         this.gbManualUpdate.Name = "gbManualUpdate";
         this.gbManualUpdate.Size = new System.Drawing.Size(230, 224);
         this.gbManualUpdate.TabIndex = 4;
         this.gbManualUpdate.TabStop = false;
         this.gbManualUpdate.Text = "Manual Logbook Update";
         // 
         // lblSelectCoordinate
         // 
         this.lblSelectCoordinate.AutoSize = true;
         this.lblSelectCoordinate.Location = new System.Drawing.Point(9, 24);
         this.lblSelectCoordinate.Name = "lblSelectCoordinate";
         this.lblSelectCoordinate.Size = new System.Drawing.Size(95, 13);
         this.lblSelectCoordinate.TabIndex = 0;
         this.lblSelectCoordinate.Text = "Select Coordinate:";
         // 
         // comboBoxSelectCoordinate
         // 
         this.comboBoxSelectCoordinate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.comboBoxSelectCoordinate.FormattingEnabled = true;
         this.comboBoxSelectCoordinate.Location = new System.Drawing.Point(12, 42);
         this.comboBoxSelectCoordinate.Name = "comboBoxSelectCoordinate";
         this.comboBoxSelectCoordinate.Size = new System.Drawing.Size(206, 21);
         this.comboBoxSelectCoordinate.TabIndex = 1;
         // 
         // lblLocationName
         // 
         this.lblLocationName.AutoSize = true;
         this.lblLocationName.Location = new System.Drawing.Point(9, 76);
         this.lblLocationName.Name = "lblLocationName";
         this.lblLocationName.Size = new System.Drawing.Size(132, 13);
         this.lblLocationName.TabIndex = 2;
         this.lblLocationName.Text = "Location Name / Address:";
         // 
         // tbLocationNameAddress
         // 
         this.tbLocationNameAddress.Location = new System.Drawing.Point(12, 94);
         this.tbLocationNameAddress.Name = "tbLocationNameAddress";
         this.tbLocationNameAddress.Size = new System.Drawing.Size(206, 20);
         this.tbLocationNameAddress.TabIndex = 3;
         // 
         // btnAssignAddress
         // 
         this.btnAssignAddress.Location = new System.Drawing.Point(12, 128);
         this.btnAssignAddress.Name = "btnAssignAddress";
         this.btnAssignAddress.Size = new System.Drawing.Size(206, 30);
         this.btnAssignAddress.TabIndex = 4;
         this.btnAssignAddress.Text = "Assign Name / Address";
         this.btnAssignAddress.UseVisualStyleBackColor = true;
         this.btnAssignAddress.Click += new System.EventHandler(this.btnAssignAddress_Click);
         // 
         // gbDeviceMemory
         // 
         this.gbDeviceMemory.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
         this.gbDeviceMemory.Controls.Add(this.lblMemoryUsage);
         this.gbDeviceMemory.Controls.Add(this.lblMemoryPercentage);
         this.gbDeviceMemory.Controls.Add(this.progressBarMemoryUsage);
         this.gbDeviceMemory.Location = new System.Drawing.Point(1049, 403);
         this.gbDeviceMemory.Name = "gbDeviceMemory";
         this.gbDeviceMemory.Size = new System.Drawing.Size(195, 150);
         this.gbDeviceMemory.TabIndex = 5;
         this.gbDeviceMemory.TabStop = false;
         this.gbDeviceMemory.Text = "Device Memory";
         // 
         // lblMemoryUsage
         // 
         this.lblMemoryUsage.AutoSize = true;
         this.lblMemoryUsage.Location = new System.Drawing.Point(9, 28);
         this.lblMemoryUsage.Name = "lblMemoryUsage";
         this.lblMemoryUsage.Size = new System.Drawing.Size(72, 13);
         this.lblMemoryUsage.TabIndex = 0;
         this.lblMemoryUsage.Text = "Memory Used:";
         // 
         // lblMemoryPercentage
         // 
         this.lblMemoryPercentage.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.lblMemoryPercentage.Location = new System.Drawing.Point(103, 28);
         this.lblMemoryPercentage.Name = "lblMemoryPercentage";
         this.lblMemoryPercentage.Size = new System.Drawing.Size(80, 13);
         this.lblMemoryPercentage.TabIndex = 1;
         this.lblMemoryPercentage.Text = "0.0 %";
         this.lblMemoryPercentage.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
         // 
         // progressBarMemoryUsage
         // 
         this.progressBarMemoryUsage.Location = new System.Drawing.Point(12, 52);
         this.progressBarMemoryUsage.Name = "progressBarMemoryUsage";
         this.progressBarMemoryUsage.Size = new System.Drawing.Size(171, 23);
         this.progressBarMemoryUsage.TabIndex = 2;
         // 
         // btnDownloadData
         // 
         this.btnDownloadData.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
         this.btnDownloadData.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.btnDownloadData.Location = new System.Drawing.Point(1049, 563);
         this.btnDownloadData.Name = "btnDownloadData";
         this.btnDownloadData.Size = new System.Drawing.Size(195, 58);
         this.btnDownloadData.TabIndex = 6;
         this.btnDownloadData.Text = "Download MibeNix Data";
         this.btnDownloadData.UseVisualStyleBackColor = true;
         this.btnDownloadData.Click += new System.EventHandler(this.btnDownloadData_Click);
         // 
         // tabPage2
         // 
         this.tabPage2.Controls.Add(this.lblISIConfiguredMessage);
         this.tabPage2.Controls.Add(this.gbLEDSettings);
         this.tabPage2.Controls.Add(this.gbUserAccess);
         this.tabPage2.Controls.Add(this.gbEnterInitialSetupInfo);
         this.tabPage2.Location = new System.Drawing.Point(4, 22);
         this.tabPage2.Name = "tabPage2";
         this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
         this.tabPage2.Size = new System.Drawing.Size(1256, 639);
         this.tabPage2.TabIndex = 1;
         this.tabPage2.Text = "Initial Setup Information";
         this.tabPage2.UseVisualStyleBackColor = true;
         // 
         // lblISIConfiguredMessage
         // 
         this.lblISIConfiguredMessage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
         this.lblISIConfiguredMessage.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.lblISIConfiguredMessage.ForeColor = System.Drawing.Color.DarkGreen;
         this.lblISIConfiguredMessage.Location = new System.Drawing.Point(6, 10);
         this.lblISIConfiguredMessage.Name = "lblISIConfiguredMessage";
         this.lblISIConfiguredMessage.Size = new System.Drawing.Size(1244, 20);
         this.lblISIConfiguredMessage.TabIndex = 0;
         this.lblISIConfiguredMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
         // 
         // gbLEDSettings
         // 
         this.gbLEDSettings.Controls.Add(this.lblDayTimeBrightness);
         this.gbLEDSettings.Controls.Add(this.lblLEDDayTimeBrightnessFeedback);
         this.gbLEDSettings.Controls.Add(this.trackBarLEDDayTimeBrightness);
         this.gbLEDSettings.Controls.Add(this.lblNightTimeBrightness);
         this.gbLEDSettings.Controls.Add(this.lblLEDNightTimeBrightnessFeedback);
         this.gbLEDSettings.Controls.Add(this.trackBarLEDNightTimeBrightness);
         this.gbLEDSettings.Location = new System.Drawing.Point(6, 40);
         this.gbLEDSettings.Name = "gbLEDSettings";
         this.gbLEDSettings.Size = new System.Drawing.Size(300, 180);
         this.gbLEDSettings.TabIndex = 1;
         this.gbLEDSettings.TabStop = false;
         this.gbLEDSettings.Text = "Device LED Brightness";
         // 
         // lblDayTimeBrightness
         // 
         this.lblDayTimeBrightness.AutoSize = true;
         this.lblDayTimeBrightness.Location = new System.Drawing.Point(9, 24);
         this.lblDayTimeBrightness.Name = "lblDayTimeBrightness";
         this.lblDayTimeBrightness.Size = new System.Drawing.Size(108, 13);
         this.lblDayTimeBrightness.TabIndex = 0;
         this.lblDayTimeBrightness.Text = "Day Time Brightness:";
         // 
         // lblLEDDayTimeBrightnessFeedback
         // 
         this.lblLEDDayTimeBrightnessFeedback.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.lblLEDDayTimeBrightnessFeedback.Location = new System.Drawing.Point(224, 24);
         this.lblLEDDayTimeBrightnessFeedback.Name = "lblLEDDayTimeBrightnessFeedback";
         this.lblLEDDayTimeBrightnessFeedback.Size = new System.Drawing.Size(64, 13);
         this.lblLEDDayTimeBrightnessFeedback.TabIndex = 1;
         this.lblLEDDayTimeBrightnessFeedback.Text = "0%";
         this.lblLEDDayTimeBrightnessFeedback.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
         // 
         // trackBarLEDDayTimeBrightness
         // 
         this.trackBarLEDDayTimeBrightness.LargeChange = 2;
         this.trackBarLEDDayTimeBrightness.Location = new System.Drawing.Point(9, 42);
         this.trackBarLEDDayTimeBrightness.Maximum = 10;
         this.trackBarLEDDayTimeBrightness.Minimum = 0;
         this.trackBarLEDDayTimeBrightness.Name = "trackBarLEDDayTimeBrightness";
         this.trackBarLEDDayTimeBrightness.Size = new System.Drawing.Size(282, 45);
         this.trackBarLEDDayTimeBrightness.TabIndex = 2;
         this.trackBarLEDDayTimeBrightness.ValueChanged += new System.EventHandler(this.trackBarLEDDayTimeBrightness_ValueChanged);
         // 
         // lblNightTimeBrightness
         // 
         this.lblNightTimeBrightness.AutoSize = true;
         this.lblNightTimeBrightness.Location = new System.Drawing.Point(9, 98);
         this.lblNightTimeBrightness.Name = "lblNightTimeBrightness";
         this.lblNightTimeBrightness.Size = new System.Drawing.Size(114, 13);
         this.lblNightTimeBrightness.TabIndex = 3;
         this.lblNightTimeBrightness.Text = "Night Time Brightness:";
         // 
         // lblLEDNightTimeBrightnessFeedback
         // 
         this.lblLEDNightTimeBrightnessFeedback.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.lblLEDNightTimeBrightnessFeedback.Location = new System.Drawing.Point(224, 98);
         this.lblLEDNightTimeBrightnessFeedback.Name = "lblLEDNightTimeBrightnessFeedback";
         this.lblLEDNightTimeBrightnessFeedback.Size = new System.Drawing.Size(64, 13);
         this.lblLEDNightTimeBrightnessFeedback.TabIndex = 4;
         this.lblLEDNightTimeBrightnessFeedback.Text = "0%";
         this.lblLEDNightTimeBrightnessFeedback.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
         // 
         // trackBarLEDNightTimeBrightness
         // 
         this.trackBarLEDNightTimeBrightness.LargeChange = 2;
         this.trackBarLEDNightTimeBrightness.Location = new System.Drawing.Point(9, 116);
         this.trackBarLEDNightTimeBrightness.Maximum = 10;
         this.trackBarLEDNightTimeBrightness.Minimum = 0;
         this.trackBarLEDNightTimeBrightness.Name = "trackBarLEDNightTimeBrightness";
         this.trackBarLEDNightTimeBrightness.Size = new System.Drawing.Size(282, 45);
         this.trackBarLEDNightTimeBrightness.TabIndex = 5;
         this.trackBarLEDNightTimeBrightness.ValueChanged += new System.EventHandler(this.trackBarLEDNightTimeBrightness_ValueChanged);
         // 
         // gbUserAccess
         // 
         this.gbUserAccess.Controls.Add(this.lblRights);
         this.gbUserAccess.Controls.Add(this.lblRightsResult);
         this.gbUserAccess.Controls.Add(this.btnElevate);
         this.gbUserAccess.Controls.Add(this.btnRunAppElevated);
         this.gbUserAccess.Controls.Add(this.lblMyDocuments);
         this.gbUserAccess.Controls.Add(this.lblMyDocumentsPathResult);
         this.gbUserAccess.Location = new System.Drawing.Point(6, 228);
         this.gbUserAccess.Name = "gbUserAccess";
         this.gbUserAccess.Size = new System.Drawing.Size(300, 180);
         this.gbUserAccess.TabIndex = 2;
         this.gbUserAccess.TabStop = false;
         this.gbUserAccess.Text = "User Access";
         // 
         // lblRights
         // 
         this.lblRights.AutoSize = true;
         this.lblRights.Location = new System.Drawing.Point(9, 24);
         this.lblRights.Name = "lblRights";
         this.lblRights.Size = new System.Drawing.Size(66, 13);
         this.lblRights.TabIndex = 0;
         this.lblRights.Text = "User Rights:";
         // 
         // lblRightsResult
         // 
         this.lblRightsResult.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.lblRightsResult.Location = new System.Drawing.Point(88, 24);
         this.lblRightsResult.Name = "lblRightsResult";
         this.lblRightsResult.Size = new System.Drawing.Size(200, 13);
         this.lblRightsResult.TabIndex = 1;
         // 
         // btnElevate
         // 
         this.btnElevate.Location = new System.Drawing.Point(12, 48);
         this.btnElevate.Name = "btnElevate";
         this.btnElevate.Size = new System.Drawing.Size(134, 30);
         this.btnElevate.TabIndex = 2;
         this.btnElevate.Text = "Restart Elevated";
         this.btnElevate.UseVisualStyleBackColor = true;
         this.btnElevate.Click += new System.EventHandler(this.btnElevate_Click);
         // 
         // btnRunAppElevated
         // 
         this.btnRunAppElevated.Location = new System.Drawing.Point(154, 48);
         this.btnRunAppElevated.Name = "btnRunAppElevated";
         this.btnRunAppElevated.Size = new System.Drawing.Size(134, 30);
         this.btnRunAppElevated.TabIndex = 3;
         this.btnRunAppElevated.Text = "Run New Elevated";
         this.btnRunAppElevated.UseVisualStyleBackColor = true;
         this.btnRunAppElevated.Click += new System.EventHandler(this.btnRunAppElevated_Click);
         // 
         // lblMyDocuments
         // 
         this.lblMyDocuments.AutoSize = true;
         this.lblMyDocuments.Location = new System.Drawing.Point(9, 92);
         this.lblMyDocuments.Name = "lblMyDocuments";
         this.lblMyDocuments.Size = new System.Drawing.Size(105, 13);
         this.lblMyDocuments.TabIndex = 4;
         this.lblMyDocuments.Text = "MibeNix Data Folder:";
         // 
         // lblMyDocumentsPathResult
         // 
         this.lblMyDocumentsPathResult.AutoEllipsis = true;
         this.lblMyDocumentsPathResult.Location = new System.Drawing.Point(9, 110);
         this.lblMyDocumentsPathResult.Name = "lblMyDocumentsPathResult";
         this.lblMyDocumentsPathResult.Size = new System.Drawing.Size(279, 60);
         this.lblMyDocumentsPathResult.TabIndex = 5;
         // 
         // gbEnterInitialSetupInfo
         // 
         this.gbEnterInitialSetupInfo.Anchor = System.Windows.Forms.AnchorStyles.None;
         this.gbEnterInitialSetupInfo.Controls.Add(this.lblInitialSetupRegNr);
         this.gbEnterInitialSetupInfo.Controls.Add(this.txtbInitialSetupRegNr);
         this.gbEnterInitialSetupInfo.Controls.Add(this.lblInitialSetupOdoReading);
         this.gbEnterInitialSetupInfo.Controls.Add(this.txtbInitialSetupOdoReading);
         this.gbEnterInitialSetupInfo.Controls.Add(this.lblInitialSetupDate);
         this.gbEnterInitialSetupInfo.Controls.Add(this.txtbInitialSetupDate);
         this.gbEnterInitialSetupInfo.Controls.Add(this.lblInitialSetupMakeType);
         this.gbEnterInitialSetupInfo.Controls.Add(this.txtbInitialSetupMakeType);
         this.gbEnterInitialSetupInfo.Controls.Add(this.lblInitialSetupValue);
         this.gbEnterInitialSetupInfo.Controls.Add(this.txtbInitialSetupValue);
         this.gbEnterInitialSetupInfo.Controls.Add(this.btnWriteInitialSetupData);
         this.gbEnterInitialSetupInfo.Controls.Add(this.btnInitialSetupSave);
         this.gbEnterInitialSetupInfo.Controls.Add(this.btnInitialSetupCancel);
         this.gbEnterInitialSetupInfo.Location = new System.Drawing.Point(418, 189);
         this.gbEnterInitialSetupInfo.Name = "gbEnterInitialSetupInfo";
         this.gbEnterInitialSetupInfo.Size = new System.Drawing.Size(420, 260);
         this.gbEnterInitialSetupInfo.TabIndex = 3;
         this.gbEnterInitialSetupInfo.TabStop = false;
         this.gbEnterInitialSetupInfo.Text = "Enter Initial Setup Information";
         // 
         // lblInitialSetupRegNr
         // 
         this.lblInitialSetupRegNr.AutoSize = true;
         this.lblInitialSetupRegNr.Location = new System.Drawing.Point(15, 33);
         this.lblInitialSetupRegNr.Name = "lblInitialSetupRegNr";
         this.lblInitialSetupRegNr.Size = new System.Drawing.Size(112, 13);
         this.lblInitialSetupRegNr.TabIndex = 0;
         this.lblInitialSetupRegNr.Text = "Registration Number:";
         // 
         // txtbInitialSetupRegNr
         // 
         this.txtbInitialSetupRegNr.Location = new System.Drawing.Point(190, 30);
         this.txtbInitialSetupRegNr.MaxLength = 10;
         this.txtbInitialSetupRegNr.Name = "txtbInitialSetupRegNr";
         this.txtbInitialSetupRegNr.Size = new System.Drawing.Size(212, 20);
         this.txtbInitialSetupRegNr.TabIndex = 1;
         this.txtbInitialSetupRegNr.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtbInitialSetupRegNr_KeyPress);
         // 
         // lblInitialSetupOdoReading
         // 
         this.lblInitialSetupOdoReading.AutoSize = true;
         this.lblInitialSetupOdoReading.Location = new System.Drawing.Point(15, 63);
         this.lblInitialSetupOdoReading.Name = "lblInitialSetupOdoReading";
         this.lblInitialSetupOdoReading.Size = new System.Drawing.Size(124, 13);
         this.lblInitialSetupOdoReading.TabIndex = 2;
         this.lblInitialSetupOdoReading.Text = "Odometer Reading (km):";
         // 
         // txtbInitialSetupOdoReading
         // 
         this.txtbInitialSetupOdoReading.Location = new System.Drawing.Point(190, 60);
         this.txtbInitialSetupOdoReading.MaxLength = 6;
         this.txtbInitialSetupOdoReading.Name = "txtbInitialSetupOdoReading";
         this.txtbInitialSetupOdoReading.Size = new System.Drawing.Size(212, 20);
         this.txtbInitialSetupOdoReading.TabIndex = 3;
         this.txtbInitialSetupOdoReading.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtbInitialSetupOdoReading_KeyPress);
         // 
         // lblInitialSetupDate
         // 
         this.lblInitialSetupDate.AutoSize = true;
         this.lblInitialSetupDate.Location = new System.Drawing.Point(15, 93);
         this.lblInitialSetupDate.Name = "lblInitialSetupDate";
         this.lblInitialSetupDate.Size = new System.Drawing.Size(104, 13);
         this.lblInitialSetupDate.TabIndex = 4;
         this.lblInitialSetupDate.Text = "Date (yyyy/mm/dd):";
         // 
         // txtbInitialSetupDate
         // 
         this.txtbInitialSetupDate.Location = new System.Drawing.Point(190, 90);
         this.txtbInitialSetupDate.MaxLength = 10;
         this.txtbInitialSetupDate.Name = "txtbInitialSetupDate";
         this.txtbInitialSetupDate.Size = new System.Drawing.Size(212, 20);
         this.txtbInitialSetupDate.TabIndex = 5;
         this.txtbInitialSetupDate.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtbInitialSetupDate_KeyPress);
         // 
         // lblInitialSetupMakeType
         // 
         this.lblInitialSetupMakeType.AutoSize = true;
         this.lblInitialSetupMakeType.Location = new System.Drawing.Point(15, 123);
         this.lblInitialSetupMakeType.Name = "lblInitialSetupMakeType";
         this.lblInitialSetupMakeType.Size = new System.Drawing.Size(122, 13);
         this.lblInitialSetupMakeType.TabIndex = 6;
         this.lblInitialSetupMakeType.Text = "Vehicle Make and Type:";
         // 
         // txtbInitialSetupMakeType
         // 
         this.txtbInitialSetupMakeType.Location = new System.Drawing.Point(190, 120);
         this.txtbInitialSetupMakeType.MaxLength = 50;
         this.txtbInitialSetupMakeType.Name = "txtbInitialSetupMakeType";
         this.txtbInitialSetupMakeType.Size = new System.Drawing.Size(212, 20);
         this.txtbInitialSetupMakeType.TabIndex = 7;
         this.txtbInitialSetupMakeType.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtbInitialSetupMakeType_KeyPress);
         // 
         // lblInitialSetupValue
         // 
         this.lblInitialSetupValue.AutoSize = true;
         this.lblInitialSetupValue.Location = new System.Drawing.Point(15, 153);
         this.lblInitialSetupValue.Name = "lblInitialSetupValue";
         this.lblInitialSetupValue.Size = new System.Drawing.Size(94, 13);
         this.lblInitialSetupValue.TabIndex = 8;
         this.lblInitialSetupValue.Text = "Vehicle Value (R):";
         // 
         // txtbInitialSetupValue
         // 
         this.txtbInitialSetupValue.Location = new System.Drawing.Point(190, 150);
         this.txtbInitialSetupValue.MaxLength = 10;
         this.txtbInitialSetupValue.Name = "txtbInitialSetupValue";
         this.txtbInitialSetupValue.Size = new System.Drawing.Size(212, 20);
         this.txtbInitialSetupValue.TabIndex = 9;
         this.txtbInitialSetupValue.TextChanged += new System.EventHandler(this.txtbInitialSetupValue_TextChanged);
         this.txtbInitialSetupValue.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtbInitialSetupValue_KeyPress);
         // 
         // btnWriteInitialSetupData
         // 
         this.btnWriteInitialSetupData.Location = new System.Drawing.Point(18, 206);
         this.btnWriteInitialSetupData.Name = "btnWriteInitialSetupData";
         this.btnWriteInitialSetupData.Size = new System.Drawing.Size(130, 30);
         this.btnWriteInitialSetupData.TabIndex = 12;
         this.btnWriteInitialSetupData.Text = "Fill In Sample Data";
         this.btnWriteInitialSetupData.UseVisualStyleBackColor = true;
         this.btnWriteInitialSetupData.Click += new System.EventHandler(this.btnWriteInitialSetupData_Click);
         // 
         // btnInitialSetupSave
         // 
         this.btnInitialSetupSave.Enabled = false;
         this.btnInitialSetupSave.Location = new System.Drawing.Point(202, 206);
         this.btnInitialSetupSave.Name = "btnInitialSetupSave";
         this.btnInitialSetupSave.Size = new System.Drawing.Size(95, 30);
         this.btnInitialSetupSave.TabIndex = 10;
         this.btnInitialSetupSave.Text = "Save";
         this.btnInitialSetupSave.UseVisualStyleBackColor = true;
         this.btnInitialSetupSave.Click += new System.EventHandler(this.btnInitialSetupSave_Click);
         // 
         // btnInitialSetupCancel
         // 
         this.btnInitialSetupCancel.Location = new System.Drawing.Point(307, 206);
         this.btnInitialSetupCancel.Name = "btnInitialSetupCancel";
         this.btnInitialSetupCancel.Size = new System.Drawing.Size(95, 30);
         this.btnInitialSetupCancel.TabIndex = 11;
         this.btnInitialSetupCancel.Text = "Cancel";
         this.btnInitialSetupCancel.UseVisualStyleBackColor = true;
         this.btnInitialSetupCancel.Click += new System.EventHandler(this.btnInitialSetupCancel_Click);
         // 
         // tabPageStartEndCoordinatesGoogleMaps
         // 
         this.tabPageStartEndCoordinatesGoogleMaps.Controls.Add(this.gbGoogleMapsStartLocation);
         this.tabPageStartEndCoordinatesGoogleMaps.Controls.Add(this.gbGoogleMapsEndLocation);
         this.tabPageStartEndCoordinatesGoogleMaps.Location = new System.Drawing.Point(4, 22);
         this.tabPageStartEndCoordinatesGoogleMaps.Name = "tabPageStartEndCoordinatesGoogleMaps";
         this.tabPageStartEndCoordinatesGoogleMaps.Size = new System.Drawing.Size(1256, 639);
         this.tabPageStartEndCoordinatesGoogleMaps.TabIndex = 2;
         this.tabPageStartEndCoordinatesGoogleMaps.Text = "Google Maps Travel Details";
         this.tabPageStartEndCoordinatesGoogleMaps.UseVisualStyleBackColor = true;
         // 
         // gbGoogleMapsStartLocation
         // 
         this.gbGoogleMapsStartLocation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
         this.gbGoogleMapsStartLocation.Controls.Add(this.webBrowserGoogleMapsStartLocation);
         this.gbGoogleMapsStartLocation.Location = new System.Drawing.Point(3, 0);
         this.gbGoogleMapsStartLocation.Name = "gbGoogleMapsStartLocation";
         this.gbGoogleMapsStartLocation.Size = new System.Drawing.Size(625, 634);
         this.gbGoogleMapsStartLocation.TabIndex = 0;
         this.gbGoogleMapsStartLocation.TabStop = false;
         this.gbGoogleMapsStartLocation.Text = "Start Location";
         // 
         // webBrowserGoogleMapsStartLocation
         // 
         this.webBrowserGoogleMapsStartLocation.Dock = System.Windows.Forms.DockStyle.Fill;
         this.webBrowserGoogleMapsStartLocation.Location = new System.Drawing.Point(3, 16);
         this.webBrowserGoogleMapsStartLocation.MinimumSize = new System.Drawing.Size(20, 20);
         this.webBrowserGoogleMapsStartLocation.Name = "webBrowserGoogleMapsStartLocation";
         this.webBrowserGoogleMapsStartLocation.Size = new System.Drawing.Size(619, 615);
         this.webBrowserGoogleMapsStartLocation.TabIndex = 0;
         // 
         // gbGoogleMapsEndLocation
         // 
         this.gbGoogleMapsEndLocation.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
         this.gbGoogleMapsEndLocation.Controls.Add(this.webBrowserGoogleMapsEndLocation);
         this.gbGoogleMapsEndLocation.Location = new System.Drawing.Point(630, 0);
         this.gbGoogleMapsEndLocation.Name = "gbGoogleMapsEndLocation";
         this.gbGoogleMapsEndLocation.Size = new System.Drawing.Size(625, 634);
         this.gbGoogleMapsEndLocation.TabIndex = 1;
         this.gbGoogleMapsEndLocation.TabStop = false;
         this.gbGoogleMapsEndLocation.Text = "End Location";
         // 
         // webBrowserGoogleMapsEndLocation
         // 
         this.webBrowserGoogleMapsEndLocation.Dock = System.Windows.Forms.DockStyle.Fill;
         this.webBrowserGoogleMapsEndLocation.Location = new System.Drawing.Point(3, 16);
         this.webBrowserGoogleMapsEndLocation.MinimumSize = new System.Drawing.Size(20, 20);
         this.webBrowserGoogleMapsEndLocation.Name = "webBrowserGoogleMapsEndLocation";
         this.webBrowserGoogleMapsEndLocation.Size = new System.Drawing.Size(619, 615);
         this.webBrowserGoogleMapsEndLocation.TabIndex = 0;
         // 
         // toolTip1
         // 
         this.toolTip1.SetToolTip(this.btnDownloadData, "Download the complete travel logbook from the MibeNix device");
         this.toolTip1.SetToolTip(this.btnAuotmatedUpdate, "Look up the addresses of the logged coordinates over the internet");
         this.toolTip1.SetToolTip(this.btnRestoreDefaults, "Show the complete logbook again, as it was downloaded or restored");
         this.toolTip1.SetToolTip(this.btnAssignAddress, "Assign the entered name/address to the selected coordinate");
         this.toolTip1.SetToolTip(this.trackBarLEDDayTimeBrightness, "Device LED brightness during the day");
         this.toolTip1.SetToolTip(this.trackBarLEDNightTimeBrightness, "Device LED brightness at night");
         // 
         // fclsFormMibeNixLogbook
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.ClientSize = new System.Drawing.Size(1264, 761);
         this.Controls.Add(this.tabControl1);
         this.Controls.Add(this.toolStrip1);
         this.Controls.Add(this.toolStripStatusToolBar);
         this.Controls.Add(this.statusStripNetworkName);
         this.Controls.Add(this.menuStripMainMenu);
         this.MainMenuStrip = this.menuStripMainMenu;
         this.MinimumSize = new System.Drawing.Size(1024, 700);
         this.Name = "fclsFormMibeNixLogbook";
         this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
         this.Text = "MibeNix Logbook";
         this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.fclsFormMibeNixLogbook_FormClosing);
         this.Load += new System.EventHandler(this.fclsFormMibeNixLogbook_Load);
         this.SizeChanged += new System.EventHandler(this.fclsFormMibeNixLogbook_SizeChanged);
         this.menuStripMainMenu.ResumeLayout(false);
         this.menuStripMainMenu.PerformLayout();
         this.toolStripStatusToolBar.ResumeLayout(false);
         this.toolStripStatusToolBar.PerformLayout();
         this.toolStrip1.ResumeLayout(false);
         this.toolStrip1.PerformLayout();
         this.statusStripNetworkName.ResumeLayout(false);
         this.statusStripNetworkName.PerformLayout();
         this.tabControl1.ResumeLayout(false);
         this.tabPage1.ResumeLayout(false);
         this.gbMibeNixLogbook.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)(this.LogbookDataGridView)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.LogbookDefaultDataGridView)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.CoordinateAssignerDataGridView)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.CoordinateDataGridView)).EndInit();
         this.gbCurrentLogbookSelection.ResumeLayout(false);
         this.gbCurrentLogbookSelection.PerformLayout();
         this.gbControlOptions.ResumeLayout(false);
         this.gbLogoSlogan.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
         this.gbManualUpdate.ResumeLayout(false);
         this.gbManualUpdate.PerformLayout();
         this.gbDeviceMemory.ResumeLayout(false);
         this.gbDeviceMemory.PerformLayout();
         this.tabPage2.ResumeLayout(false);
         this.gbLEDSettings.ResumeLayout(false);
         this.gbLEDSettings.PerformLayout();
         ((System.ComponentModel.ISupportInitialize)(this.trackBarLEDDayTimeBrightness)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.trackBarLEDNightTimeBrightness)).EndInit();
         this.gbUserAccess.ResumeLayout(false);
         this.gbUserAccess.PerformLayout();
         this.gbEnterInitialSetupInfo.ResumeLayout(false);
         this.gbEnterInitialSetupInfo.PerformLayout();
         this.tabPageStartEndCoordinatesGoogleMaps.ResumeLayout(false);
         this.gbGoogleMapsStartLocation.ResumeLayout(false);
         this.gbGoogleMapsEndLocation.ResumeLayout(false);
         this.ResumeLayout(false);
         this.PerformLayout();

      }

      #endregion
   }
}
