namespace OLMConverterWizard
{
    partial class MainWindow
    {
        #region Controls

        private System.Windows.Forms.Label label_folders;
        private System.Windows.Forms.Button cmdRefresh;
        private System.Windows.Forms.PictureBox pictureBox13;
        private System.Windows.Forms.ComboBox cmbEmailType;
        private System.Windows.Forms.ComboBox cmbFileNaming;
        private System.Windows.Forms.ComboBox com_Contacts;
        private System.Windows.Forms.Label lbl_TPMsg;
        private System.Windows.Forms.TextBox txtDirLocation;
        private System.Windows.Forms.Button btnBrowseOutput;
        private System.Windows.Forms.CheckBox ge_chkCreatePstFolder;
        private System.Windows.Forms.CheckBox chkDatedFolder;
        private System.Windows.Forms.CheckBox chkDatedFolderHidden;
        private System.Windows.Forms.CheckBox chkContactsOnly;
        private System.Windows.Forms.CheckBox chkCalendarOnly;
        private System.Windows.Forms.CheckBox chkSingleContactFile;
        private System.Windows.Forms.CheckBox cbxIncludeCSV;
        private System.Windows.Forms.CheckBox cbxRemoveChars;
        private System.Windows.Forms.Label label_OutlookVersion;
        private System.Windows.Forms.ComboBox com_outlook_version;
        private System.Windows.Forms.Label lblUserName;
        private System.Windows.Forms.TextBox txtUserName;
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.Label lblItems;
        private System.Windows.Forms.ComboBox cmbItems;
        private System.Windows.Forms.Label lblItemsNote;
        private System.Windows.Forms.Label lblDestination;
        private System.Windows.Forms.Label lblDestinationNote;
        private System.Windows.Forms.Label lblDatedFolder;
        private System.Windows.Forms.Label lbl_ConsolidatePst;
        private System.Windows.Forms.Label lbl_SeparatePst;
        private System.Windows.Forms.Label lbl_OutlookCommands;
        private System.Windows.Forms.LinkLabel more_tp_options_linkLabel;
        private System.Windows.Forms.Button btn_preview;
        private System.Windows.Forms.Button btnCvt_ImportOLM;
        private System.Windows.Forms.Panel panelProgress;
        private System.Windows.Forms.Label lblProgressStatus;
        private System.Windows.Forms.Label lblCurrentFile;
        private System.Windows.Forms.PictureBox pictureBox10;
        private System.Windows.Forms.ComboBox cboFolderType;
        private System.Windows.Forms.CheckBox myepoche;
        private System.Windows.Forms.RadioButton radioButton4;
        private System.Windows.Forms.RadioButton radioButton5;
        private System.Windows.Forms.RadioButton radioButton6;
        private System.Windows.Forms.TextBox textMBox;
        private System.Windows.Forms.CheckBox checBx1;
        private System.Windows.Forms.ComboBox cmbDel;
        private System.Windows.Forms.OpenFileDialog fileopenDialog;

        #endregion Controls

        #region Windows Form Designer generated code

        /// <summary>
        /// Creates the controls of the four wizard screens and wires their events.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tabsFrame = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.btnBack = new System.Windows.Forms.Button();
            this.btnStart = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnCancelReg = new System.Windows.Forms.Button();
            this.linkLabelHelp = new System.Windows.Forms.LinkLabel();
            this.lblReadMe = new System.Windows.Forms.Label();
            this.lblCredits = new System.Windows.Forms.Label();
            this.lblAspose = new System.Windows.Forms.Label();
            this.linkLabelBuy = new System.Windows.Forms.LinkLabel();
            this.linkLabelWebsite = new System.Windows.Forms.LinkLabel();
            this.rtbHelp = new System.Windows.Forms.RichTextBox();
            this.panelSource = new System.Windows.Forms.Panel();
            this.lblPathHeader = new System.Windows.Forms.Label();
            this.txtboxSourcePath = new System.Windows.Forms.TextBox();
            this.btnbrowse = new System.Windows.Forms.Button();
            this.cmdBrowse = new System.Windows.Forms.Button();
            this.lblPathHeaderDest = new System.Windows.Forms.Label();
            this.label_folders = new System.Windows.Forms.Label();
            this.tvFolderview = new System.Windows.Forms.TreeView();
            this.groupBoxScan = new System.Windows.Forms.GroupBox();
            this.lblScanStatus = new System.Windows.Forms.Label();
            this.btnStopScan = new System.Windows.Forms.Button();
            this.cmdRefresh = new System.Windows.Forms.Button();
            this.pictureBox13 = new System.Windows.Forms.PictureBox();
            this.panelOutput = new System.Windows.Forms.Panel();
            this.cmbEmailType = new System.Windows.Forms.ComboBox();
            this.cmbFileNaming = new System.Windows.Forms.ComboBox();
            this.com_Contacts = new System.Windows.Forms.ComboBox();
            this.lbl_TPMsg = new System.Windows.Forms.Label();
            this.txtDirLocation = new System.Windows.Forms.TextBox();
            this.btnBrowseOutput = new System.Windows.Forms.Button();
            this.chkLocation = new System.Windows.Forms.CheckBox();
            this.ge_chkCreatePstFolder = new System.Windows.Forms.CheckBox();
            this.chkDatedFolder = new System.Windows.Forms.CheckBox();
            this.chkDatedFolderHidden = new System.Windows.Forms.CheckBox();
            this.chkContactsOnly = new System.Windows.Forms.CheckBox();
            this.chkCalendarOnly = new System.Windows.Forms.CheckBox();
            this.chkSingleContactFile = new System.Windows.Forms.CheckBox();
            this.cbxIncludeCSV = new System.Windows.Forms.CheckBox();
            this.cbxRemoveChars = new System.Windows.Forms.CheckBox();
            this.label_OutlookVersion = new System.Windows.Forms.Label();
            this.com_outlook_version = new System.Windows.Forms.ComboBox();
            this.lblUserName = new System.Windows.Forms.Label();
            this.txtUserName = new System.Windows.Forms.TextBox();
            this.lblPassword = new System.Windows.Forms.Label();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.lblItems = new System.Windows.Forms.Label();
            this.cmbItems = new System.Windows.Forms.ComboBox();
            this.lblItemsNote = new System.Windows.Forms.Label();
            this.lblDestination = new System.Windows.Forms.Label();
            this.lblDestinationNote = new System.Windows.Forms.Label();
            this.lblDatedFolder = new System.Windows.Forms.Label();
            this.lbl_ConsolidatePst = new System.Windows.Forms.Label();
            this.lbl_SeparatePst = new System.Windows.Forms.Label();
            this.lbl_OutlookCommands = new System.Windows.Forms.Label();
            this.more_tp_options_linkLabel = new System.Windows.Forms.LinkLabel();
            this.btn_preview = new System.Windows.Forms.Button();
            this.btnCvt_ImportOLM = new System.Windows.Forms.Button();
            this.panelProgress = new System.Windows.Forms.Panel();
            this.pbarProgress = new System.Windows.Forms.ProgressBar();
            this.lblProgressStatus = new System.Windows.Forms.Label();
            this.lblCurrentFile = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.comboBox3 = new System.Windows.Forms.ComboBox();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.radioButton3 = new System.Windows.Forms.RadioButton();
            this.pictureBox10 = new System.Windows.Forms.PictureBox();
            this.cboFolderType = new System.Windows.Forms.ComboBox();
            this.myepoche = new System.Windows.Forms.CheckBox();
            this.radioButton4 = new System.Windows.Forms.RadioButton();
            this.radioButton5 = new System.Windows.Forms.RadioButton();
            this.radioButton6 = new System.Windows.Forms.RadioButton();
            this.textMBox = new System.Windows.Forms.TextBox();
            this.checBx1 = new System.Windows.Forms.CheckBox();
            this.cmbDel = new System.Windows.Forms.ComboBox();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.fileopenDialog = new System.Windows.Forms.OpenFileDialog();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.office365Worker = new System.ComponentModel.BackgroundWorker();
            this.treeWorker = new System.ComponentModel.BackgroundWorker();
            this.SuspendLayout();
            //
            // tabsFrame
            //
            this.tabsFrame.Location = new System.Drawing.Point(8, 8);
            this.tabsFrame.Size = new System.Drawing.Size(624, 450);
            this.tabsFrame.Name = "tabsFrame";
            this.Controls.Add(this.tabsFrame);
            //
            // tabPage1
            //
            this.tabPage1.Name = "tabPage1";
            this.tabsFrame.TabPages.Add(this.tabPage1);
            //
            // btnBack
            //
            this.btnBack.Location = new System.Drawing.Point(366, 468);
            this.btnBack.Size = new System.Drawing.Size(86, 26);
            this.btnBack.Name = "btnBack";
            this.btnBack.Text = Resources.MainWindow.BtnBackText;
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            this.Controls.Add(this.btnBack);
            //
            // btnStart
            //
            this.btnStart.Location = new System.Drawing.Point(458, 468);
            this.btnStart.Size = new System.Drawing.Size(86, 26);
            this.btnStart.Name = "btnStart";
            this.btnStart.Text = Resources.MainWindow.BtnNext;
            this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
            this.Controls.Add(this.btnStart);
            //
            // btnCancel
            //
            this.btnCancel.Location = new System.Drawing.Point(550, 468);
            this.btnCancel.Size = new System.Drawing.Size(82, 26);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "Register";
            this.Controls.Add(this.btnCancel);
            //
            // btnCancelReg
            //
            this.btnCancelReg.Location = new System.Drawing.Point(278, 468);
            this.btnCancelReg.Size = new System.Drawing.Size(82, 26);
            this.btnCancelReg.Name = "btnCancelReg";
            this.btnCancelReg.Text = "Buy";
            this.btnCancelReg.Visible = false;
            this.Controls.Add(this.btnCancelReg);
            //
            // linkLabelHelp
            //
            this.linkLabelHelp.Location = new System.Drawing.Point(8, 474);
            this.linkLabelHelp.Size = new System.Drawing.Size(40, 16);
            this.linkLabelHelp.Name = "linkLabelHelp";
            this.linkLabelHelp.Text = "Help";
            this.linkLabelHelp.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelHelp_LinkClicked);
            this.Controls.Add(this.linkLabelHelp);
            //
            // linkLabelBuy
            //
            this.linkLabelBuy.Location = new System.Drawing.Point(56, 474);
            this.linkLabelBuy.Size = new System.Drawing.Size(40, 16);
            this.linkLabelBuy.Name = "linkLabelBuy";
            this.linkLabelBuy.Text = "Buy";
            this.linkLabelBuy.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelBuy_LinkClicked);
            this.Controls.Add(this.linkLabelBuy);
            //
            // linkLabelWebsite
            //
            this.linkLabelWebsite.Location = new System.Drawing.Point(104, 474);
            this.linkLabelWebsite.Size = new System.Drawing.Size(60, 16);
            this.linkLabelWebsite.Name = "linkLabelWebsite";
            this.linkLabelWebsite.Text = "Website";
            this.linkLabelWebsite.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelWebsite_LinkClicked);
            this.Controls.Add(this.linkLabelWebsite);
            //
            // lblReadMe
            //
            this.lblReadMe.Location = new System.Drawing.Point(172, 474);
            this.lblReadMe.Size = new System.Drawing.Size(52, 16);
            this.lblReadMe.Name = "lblReadMe";
            this.lblReadMe.Text = "Read me";
            this.lblReadMe.Click += new System.EventHandler(this.ReadMeLink_Click);
            this.Controls.Add(this.lblReadMe);
            //
            // lblCredits
            //
            this.lblCredits.Location = new System.Drawing.Point(228, 474);
            this.lblCredits.Size = new System.Drawing.Size(50, 16);
            this.lblCredits.Name = "lblCredits";
            this.lblCredits.Text = "Credits";
            this.lblCredits.Click += new System.EventHandler(this.Credit_Click);
            this.Controls.Add(this.lblCredits);
            //
            // lblAspose
            //
            this.lblAspose.Location = new System.Drawing.Point(282, 474);
            this.lblAspose.Size = new System.Drawing.Size(84, 16);
            this.lblAspose.Name = "lblAspose";
            this.lblAspose.Text = "Aspose.Email";
            this.lblAspose.Click += new System.EventHandler(this.lblAspose_Click);
            this.Controls.Add(this.lblAspose);
            //
            // rtbHelp
            //
            this.rtbHelp.Location = new System.Drawing.Point(6, 6);
            this.rtbHelp.Size = new System.Drawing.Size(604, 410);
            this.rtbHelp.Name = "rtbHelp";
            this.rtbHelp.ReadOnly = true;
            this.tabPage1.Controls.Add(this.rtbHelp);
            //
            // panelSource
            //
            this.panelSource.Location = new System.Drawing.Point(6, 6);
            this.panelSource.Size = new System.Drawing.Size(604, 64);
            this.panelSource.Name = "panelSource";
            this.tabPage1.Controls.Add(this.panelSource);
            //
            // lblPathHeader
            //
            this.lblPathHeader.Location = new System.Drawing.Point(0, 0);
            this.lblPathHeader.Size = new System.Drawing.Size(600, 16);
            this.lblPathHeader.Name = "lblPathHeader";
            this.lblPathHeader.Text = "Source: a folder that holds .olm archives, or the .olm files";
            this.panelSource.Controls.Add(this.lblPathHeader);
            //
            // txtboxSourcePath
            //
            this.txtboxSourcePath.Location = new System.Drawing.Point(0, 20);
            this.txtboxSourcePath.Size = new System.Drawing.Size(420, 20);
            this.txtboxSourcePath.Name = "txtboxSourcePath";
            this.panelSource.Controls.Add(this.txtboxSourcePath);
            //
            // btnbrowse
            //
            this.btnbrowse.Location = new System.Drawing.Point(428, 18);
            this.btnbrowse.Size = new System.Drawing.Size(84, 24);
            this.btnbrowse.Name = "btnbrowse";
            this.btnbrowse.Text = "Folder...";
            this.btnbrowse.Click += new System.EventHandler(this.btnSelectFileBackup_Click);
            this.panelSource.Controls.Add(this.btnbrowse);
            //
            // cmdBrowse
            //
            this.cmdBrowse.Location = new System.Drawing.Point(516, 18);
            this.cmdBrowse.Size = new System.Drawing.Size(84, 24);
            this.cmdBrowse.Name = "cmdBrowse";
            this.cmdBrowse.Text = "Files...";
            this.cmdBrowse.Click += new System.EventHandler(this.cmdBrowse_Click);
            this.panelSource.Controls.Add(this.cmdBrowse);
            //
            // lblPathHeaderDest
            //
            this.lblPathHeaderDest.Location = new System.Drawing.Point(0, 46);
            this.lblPathHeaderDest.Size = new System.Drawing.Size(600, 16);
            this.lblPathHeaderDest.Name = "lblPathHeaderDest";
            this.lblPathHeaderDest.Text = "Next scans the source for the folders of its archives.";
            this.panelSource.Controls.Add(this.lblPathHeaderDest);
            //
            // label_folders
            //
            this.label_folders.Location = new System.Drawing.Point(0, 46);
            this.label_folders.Size = new System.Drawing.Size(0, 0);
            this.label_folders.Name = "label_folders";
            this.label_folders.Visible = false;
            this.panelSource.Controls.Add(this.label_folders);
            //
            // tvFolderview
            //
            this.tvFolderview.Location = new System.Drawing.Point(6, 76);
            this.tvFolderview.Size = new System.Drawing.Size(604, 270);
            this.tvFolderview.Name = "tvFolderview";
            this.tvFolderview.CheckBoxes = true;
            this.tvFolderview.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.tvFolderList_AfterCheck);
            this.tabPage1.Controls.Add(this.tvFolderview);
            //
            // groupBoxScan
            //
            this.groupBoxScan.Location = new System.Drawing.Point(6, 352);
            this.groupBoxScan.Size = new System.Drawing.Size(604, 54);
            this.groupBoxScan.Name = "groupBoxScan";
            this.groupBoxScan.Text = "Scan";
            this.tabPage1.Controls.Add(this.groupBoxScan);
            //
            // lblScanStatus
            //
            this.lblScanStatus.Location = new System.Drawing.Point(8, 22);
            this.lblScanStatus.Size = new System.Drawing.Size(490, 16);
            this.lblScanStatus.Name = "lblScanStatus";
            this.groupBoxScan.Controls.Add(this.lblScanStatus);
            //
            // btnStopScan
            //
            this.btnStopScan.Location = new System.Drawing.Point(510, 18);
            this.btnStopScan.Size = new System.Drawing.Size(84, 26);
            this.btnStopScan.Name = "btnStopScan";
            this.btnStopScan.Text = "Stop";
            this.btnStopScan.Click += new System.EventHandler(this.btnStopScan_Click);
            this.groupBoxScan.Controls.Add(this.btnStopScan);
            //
            // cmdRefresh
            //
            this.cmdRefresh.Location = new System.Drawing.Point(420, 18);
            this.cmdRefresh.Size = new System.Drawing.Size(84, 26);
            this.cmdRefresh.Name = "cmdRefresh";
            this.cmdRefresh.Text = "Refresh";
            this.cmdRefresh.Visible = false;
            this.groupBoxScan.Controls.Add(this.cmdRefresh);
            //
            // pictureBox13
            //
            this.pictureBox13.Location = new System.Drawing.Point(400, 22);
            this.pictureBox13.Size = new System.Drawing.Size(16, 16);
            this.pictureBox13.Name = "pictureBox13";
            this.pictureBox13.Visible = false;
            this.groupBoxScan.Controls.Add(this.pictureBox13);
            //
            // panelOutput
            //
            this.panelOutput.Location = new System.Drawing.Point(6, 76);
            this.panelOutput.Size = new System.Drawing.Size(604, 270);
            this.panelOutput.Name = "panelOutput";
            this.tabPage1.Controls.Add(this.panelOutput);
            //
            // cmbEmailType
            //
            this.cmbEmailType.Location = new System.Drawing.Point(0, 0);
            this.cmbEmailType.Size = new System.Drawing.Size(200, 21);
            this.cmbEmailType.Name = "cmbEmailType";
            this.cmbEmailType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbEmailType.Items.AddRange(new object[] { "PST file", "-", "Message files", "-", "MBOX files (one a folder)", "-", "-", "-", "-", "-", "-", "Office 365", "MBOX files (folder tree)" });
            this.cmbEmailType.SelectedIndexChanged += new System.EventHandler(this.cmbEmailType_SelectedIndexChanged);
            this.panelOutput.Controls.Add(this.cmbEmailType);
            //
            // cmbFileNaming
            //
            this.cmbFileNaming.Location = new System.Drawing.Point(208, 0);
            this.cmbFileNaming.Size = new System.Drawing.Size(200, 21);
            this.cmbFileNaming.Name = "cmbFileNaming";
            this.cmbFileNaming.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFileNaming.Items.AddRange(new object[] { "Subject_Day-Month-Year", "Sender_Subject_Year-Month-Day", "Sender_Subject_Day-Month-Year", "Day-Month-Year_Sender_Subject", "Year-Month-Day Hour_Min_Sec_Sender_Subject", "Year-Month-Day-HourMin", "Sender_Year-Month-Day-HourMin", "Month-Day-Year_Subject_Sender", "Year-Month-Day_Sender_Subject", "Number" });
            this.panelOutput.Controls.Add(this.cmbFileNaming);
            //
            // com_Contacts
            //
            this.com_Contacts.Location = new System.Drawing.Point(416, 0);
            this.com_Contacts.Size = new System.Drawing.Size(188, 21);
            this.com_Contacts.Name = "com_Contacts";
            this.com_Contacts.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.com_Contacts.Items.AddRange(new object[] { "Contacts as vCard", "Contacts as CSV (Outlook)", "Contacts as CSV (Thunderbird)", "Contacts as CSV (Outlook Express)", "Contacts as CSV (Yahoo)" });
            this.com_Contacts.SelectedIndexChanged += new System.EventHandler(this.com_Contacts_SelectedIndexChanged);
            this.panelOutput.Controls.Add(this.com_Contacts);
            //
            // lbl_TPMsg
            //
            this.lbl_TPMsg.Location = new System.Drawing.Point(0, 33);
            this.lbl_TPMsg.Size = new System.Drawing.Size(56, 16);
            this.lbl_TPMsg.Name = "lbl_TPMsg";
            this.lbl_TPMsg.Text = "Save to:";
            this.panelOutput.Controls.Add(this.lbl_TPMsg);
            //
            // txtDirLocation
            //
            this.txtDirLocation.Location = new System.Drawing.Point(60, 30);
            this.txtDirLocation.Size = new System.Drawing.Size(450, 20);
            this.txtDirLocation.Name = "txtDirLocation";
            this.panelOutput.Controls.Add(this.txtDirLocation);
            //
            // btnBrowseOutput
            //
            this.btnBrowseOutput.Location = new System.Drawing.Point(516, 28);
            this.btnBrowseOutput.Size = new System.Drawing.Size(88, 24);
            this.btnBrowseOutput.Name = "btnBrowseOutput";
            this.btnBrowseOutput.Text = "Browse...";
            this.btnBrowseOutput.Click += new System.EventHandler(this.btnBrowseOutput_Click);
            this.panelOutput.Controls.Add(this.btnBrowseOutput);
            //
            // chkLocation
            //
            this.chkLocation.Location = new System.Drawing.Point(0, 58);
            this.chkLocation.Size = new System.Drawing.Size(200, 20);
            this.chkLocation.Name = "chkLocation";
            this.chkLocation.Text = "Save beside the source";
            this.chkLocation.CheckedChanged += new System.EventHandler(this.chkLocation_CheckedChanged);
            this.panelOutput.Controls.Add(this.chkLocation);
            //
            // ge_chkCreatePstFolder
            //
            this.ge_chkCreatePstFolder.Location = new System.Drawing.Point(208, 58);
            this.ge_chkCreatePstFolder.Size = new System.Drawing.Size(200, 20);
            this.ge_chkCreatePstFolder.Name = "ge_chkCreatePstFolder";
            this.ge_chkCreatePstFolder.Text = "One PST file a day";
            this.panelOutput.Controls.Add(this.ge_chkCreatePstFolder);
            //
            // chkDatedFolder
            //
            this.chkDatedFolder.Location = new System.Drawing.Point(416, 58);
            this.chkDatedFolder.Size = new System.Drawing.Size(188, 20);
            this.chkDatedFolder.Name = "chkDatedFolder";
            this.chkDatedFolder.Text = "Save in a new dated folder";
            this.panelOutput.Controls.Add(this.chkDatedFolder);
            //
            // chkDatedFolderHidden
            //
            this.chkDatedFolderHidden.Location = new System.Drawing.Point(416, 58);
            this.chkDatedFolderHidden.Size = new System.Drawing.Size(188, 20);
            this.chkDatedFolderHidden.Name = "chkDatedFolderHidden";
            this.chkDatedFolderHidden.Text = "Save in a new dated folder";
            this.chkDatedFolderHidden.Visible = false;
            this.panelOutput.Controls.Add(this.chkDatedFolderHidden);
            //
            // chkContactsOnly
            //
            this.chkContactsOnly.Location = new System.Drawing.Point(0, 84);
            this.chkContactsOnly.Size = new System.Drawing.Size(150, 20);
            this.chkContactsOnly.Name = "chkContactsOnly";
            this.chkContactsOnly.Text = "Contacts only";
            this.panelOutput.Controls.Add(this.chkContactsOnly);
            //
            // chkCalendarOnly
            //
            this.chkCalendarOnly.Location = new System.Drawing.Point(152, 84);
            this.chkCalendarOnly.Size = new System.Drawing.Size(150, 20);
            this.chkCalendarOnly.Name = "chkCalendarOnly";
            this.chkCalendarOnly.Text = "Calendar only";
            this.panelOutput.Controls.Add(this.chkCalendarOnly);
            //
            // chkSingleContactFile
            //
            this.chkSingleContactFile.Location = new System.Drawing.Point(304, 84);
            this.chkSingleContactFile.Size = new System.Drawing.Size(150, 20);
            this.chkSingleContactFile.Name = "chkSingleContactFile";
            this.chkSingleContactFile.Text = "Contacts in one file";
            this.panelOutput.Controls.Add(this.chkSingleContactFile);
            //
            // cbxIncludeCSV
            //
            this.cbxIncludeCSV.Location = new System.Drawing.Point(208, 110);
            this.cbxIncludeCSV.Size = new System.Drawing.Size(200, 20);
            this.cbxIncludeCSV.Name = "cbxIncludeCSV";
            this.cbxIncludeCSV.Text = "Contacts as messages";
            this.panelOutput.Controls.Add(this.cbxIncludeCSV);
            //
            // cbxRemoveChars
            //
            this.cbxRemoveChars.Location = new System.Drawing.Point(0, 110);
            this.cbxRemoveChars.Size = new System.Drawing.Size(200, 20);
            this.cbxRemoveChars.Name = "cbxRemoveChars";
            this.cbxRemoveChars.Text = "Remove invalid characters";
            this.panelOutput.Controls.Add(this.cbxRemoveChars);
            //
            // label_OutlookVersion
            //
            this.label_OutlookVersion.Location = new System.Drawing.Point(208, 173);
            this.label_OutlookVersion.Size = new System.Drawing.Size(96, 16);
            this.label_OutlookVersion.Name = "label_OutlookVersion";
            this.label_OutlookVersion.Text = "Outlook version:";
            this.panelOutput.Controls.Add(this.label_OutlookVersion);
            //
            // com_outlook_version
            //
            this.com_outlook_version.Location = new System.Drawing.Point(308, 170);
            this.com_outlook_version.Size = new System.Drawing.Size(120, 21);
            this.com_outlook_version.Name = "com_outlook_version";
            this.com_outlook_version.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.com_outlook_version.Items.AddRange(new object[] { "Outlook 2007", "Outlook 2010", "Outlook 2013", "Outlook 2016", "Outlook 2019" });
            this.com_outlook_version.SelectedIndexChanged += new System.EventHandler(this.com_outlook_version_SelectedIndexChanged);
            this.panelOutput.Controls.Add(this.com_outlook_version);
            //
            // lblUserName
            //
            this.lblUserName.Location = new System.Drawing.Point(0, 143);
            this.lblUserName.Size = new System.Drawing.Size(130, 16);
            this.lblUserName.Name = "lblUserName";
            this.lblUserName.Text = "Office 365 user name:";
            this.panelOutput.Controls.Add(this.lblUserName);
            //
            // txtUserName
            //
            this.txtUserName.Location = new System.Drawing.Point(134, 140);
            this.txtUserName.Size = new System.Drawing.Size(170, 20);
            this.txtUserName.Name = "txtUserName";
            this.panelOutput.Controls.Add(this.txtUserName);
            //
            // lblPassword
            //
            this.lblPassword.Location = new System.Drawing.Point(312, 143);
            this.lblPassword.Size = new System.Drawing.Size(70, 16);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Text = "Password:";
            this.panelOutput.Controls.Add(this.lblPassword);
            //
            // txtPassword
            //
            this.txtPassword.Location = new System.Drawing.Point(386, 140);
            this.txtPassword.Size = new System.Drawing.Size(170, 20);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.panelOutput.Controls.Add(this.txtPassword);
            //
            // lblItems
            //
            this.lblItems.Location = new System.Drawing.Point(0, 173);
            this.lblItems.Size = new System.Drawing.Size(60, 16);
            this.lblItems.Name = "lblItems";
            this.lblItems.Text = "Items:";
            this.panelOutput.Controls.Add(this.lblItems);
            //
            // cmbItems
            //
            this.cmbItems.Location = new System.Drawing.Point(64, 170);
            this.cmbItems.Size = new System.Drawing.Size(140, 21);
            this.cmbItems.Name = "cmbItems";
            this.cmbItems.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbItems.Items.AddRange(new object[] { "All items" });
            this.panelOutput.Controls.Add(this.cmbItems);
            //
            // lblItemsNote
            //
            this.lblItemsNote.Location = new System.Drawing.Point(208, 173);
            this.lblItemsNote.Size = new System.Drawing.Size(0, 16);
            this.lblItemsNote.Name = "lblItemsNote";
            this.panelOutput.Controls.Add(this.lblItemsNote);
            //
            // lblDestination
            //
            this.lblDestination.Location = new System.Drawing.Point(208, 173);
            this.lblDestination.Size = new System.Drawing.Size(0, 16);
            this.lblDestination.Name = "lblDestination";
            this.panelOutput.Controls.Add(this.lblDestination);
            //
            // lblDestinationNote
            //
            this.lblDestinationNote.Location = new System.Drawing.Point(208, 173);
            this.lblDestinationNote.Size = new System.Drawing.Size(0, 16);
            this.lblDestinationNote.Name = "lblDestinationNote";
            this.panelOutput.Controls.Add(this.lblDestinationNote);
            //
            // lblDatedFolder
            //
            this.lblDatedFolder.Location = new System.Drawing.Point(208, 173);
            this.lblDatedFolder.Size = new System.Drawing.Size(0, 16);
            this.lblDatedFolder.Name = "lblDatedFolder";
            this.panelOutput.Controls.Add(this.lblDatedFolder);
            //
            // lbl_ConsolidatePst
            //
            this.lbl_ConsolidatePst.Location = new System.Drawing.Point(212, 173);
            this.lbl_ConsolidatePst.Size = new System.Drawing.Size(0, 16);
            this.lbl_ConsolidatePst.Name = "lbl_ConsolidatePst";
            this.panelOutput.Controls.Add(this.lbl_ConsolidatePst);
            //
            // lbl_SeparatePst
            //
            this.lbl_SeparatePst.Location = new System.Drawing.Point(212, 173);
            this.lbl_SeparatePst.Size = new System.Drawing.Size(0, 16);
            this.lbl_SeparatePst.Name = "lbl_SeparatePst";
            this.panelOutput.Controls.Add(this.lbl_SeparatePst);
            //
            // lbl_OutlookCommands
            //
            this.lbl_OutlookCommands.Location = new System.Drawing.Point(212, 173);
            this.lbl_OutlookCommands.Size = new System.Drawing.Size(180, 16);
            this.lbl_OutlookCommands.Name = "lbl_OutlookCommands";
            this.lbl_OutlookCommands.Text = "Contacts:";
            this.lbl_OutlookCommands.Visible = false;
            this.panelOutput.Controls.Add(this.lbl_OutlookCommands);
            //
            // more_tp_options_linkLabel
            //
            this.more_tp_options_linkLabel.Location = new System.Drawing.Point(400, 173);
            this.more_tp_options_linkLabel.Size = new System.Drawing.Size(0, 16);
            this.more_tp_options_linkLabel.Name = "more_tp_options_linkLabel";
            this.more_tp_options_linkLabel.Visible = false;
            this.panelOutput.Controls.Add(this.more_tp_options_linkLabel);
            //
            // btn_preview
            //
            this.btn_preview.Location = new System.Drawing.Point(400, 168);
            this.btn_preview.Size = new System.Drawing.Size(0, 0);
            this.btn_preview.Name = "btn_preview";
            this.btn_preview.Visible = false;
            this.panelOutput.Controls.Add(this.btn_preview);
            //
            // btnCvt_ImportOLM
            //
            this.btnCvt_ImportOLM.Location = new System.Drawing.Point(516, 166);
            this.btnCvt_ImportOLM.Size = new System.Drawing.Size(88, 26);
            this.btnCvt_ImportOLM.Name = "btnCvt_ImportOLM";
            this.btnCvt_ImportOLM.Text = "Convert";
            this.btnCvt_ImportOLM.Click += new System.EventHandler(this.btnCvt_ImportOLM_Click);
            this.panelOutput.Controls.Add(this.btnCvt_ImportOLM);
            //
            // panelProgress
            //
            this.panelProgress.Location = new System.Drawing.Point(0, 204);
            this.panelProgress.Size = new System.Drawing.Size(604, 64);
            this.panelProgress.Name = "panelProgress";
            this.panelOutput.Controls.Add(this.panelProgress);
            //
            // pbarProgress
            //
            this.pbarProgress.Location = new System.Drawing.Point(0, 0);
            this.pbarProgress.Size = new System.Drawing.Size(604, 20);
            this.pbarProgress.Name = "pbarProgress";
            this.panelProgress.Controls.Add(this.pbarProgress);
            //
            // lblProgressStatus
            //
            this.lblProgressStatus.Location = new System.Drawing.Point(0, 26);
            this.lblProgressStatus.Size = new System.Drawing.Size(604, 16);
            this.lblProgressStatus.Name = "lblProgressStatus";
            this.panelProgress.Controls.Add(this.lblProgressStatus);
            //
            // lblCurrentFile
            //
            this.lblCurrentFile.Location = new System.Drawing.Point(0, 46);
            this.lblCurrentFile.Size = new System.Drawing.Size(604, 16);
            this.lblCurrentFile.Name = "lblCurrentFile";
            this.panelProgress.Controls.Add(this.lblCurrentFile);
            //
            // textBox1
            //
            this.textBox1.Location = new System.Drawing.Point(0, 200);
            this.textBox1.Size = new System.Drawing.Size(100, 20);
            this.textBox1.Name = "textBox1";
            this.textBox1.Visible = false;
            this.panelOutput.Controls.Add(this.textBox1);
            //
            // textBox2
            //
            this.textBox2.Location = new System.Drawing.Point(0, 200);
            this.textBox2.Size = new System.Drawing.Size(100, 20);
            this.textBox2.Name = "textBox2";
            this.textBox2.Visible = false;
            this.panelOutput.Controls.Add(this.textBox2);
            //
            // label11
            //
            this.label11.Location = new System.Drawing.Point(0, 200);
            this.label11.Size = new System.Drawing.Size(100, 20);
            this.label11.Name = "label11";
            this.label11.Visible = false;
            this.panelOutput.Controls.Add(this.label11);
            //
            // comboBox1
            //
            this.comboBox1.Location = new System.Drawing.Point(0, 200);
            this.comboBox1.Size = new System.Drawing.Size(100, 20);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Visible = false;
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox_SelectedIndexChanged);
            this.panelOutput.Controls.Add(this.comboBox1);
            //
            // comboBox3
            //
            this.comboBox3.Location = new System.Drawing.Point(0, 200);
            this.comboBox3.Size = new System.Drawing.Size(100, 20);
            this.comboBox3.Name = "comboBox3";
            this.comboBox3.Visible = false;
            this.panelOutput.Controls.Add(this.comboBox3);
            //
            // radioButton2
            //
            this.radioButton2.Location = new System.Drawing.Point(0, 200);
            this.radioButton2.Size = new System.Drawing.Size(100, 20);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Visible = false;
            this.panelOutput.Controls.Add(this.radioButton2);
            //
            // radioButton3
            //
            this.radioButton3.Location = new System.Drawing.Point(0, 200);
            this.radioButton3.Size = new System.Drawing.Size(100, 20);
            this.radioButton3.Name = "radioButton3";
            this.radioButton3.Visible = false;
            this.panelOutput.Controls.Add(this.radioButton3);
            //
            // pictureBox10
            //
            this.pictureBox10.Location = new System.Drawing.Point(0, 200);
            this.pictureBox10.Size = new System.Drawing.Size(100, 20);
            this.pictureBox10.Name = "pictureBox10";
            this.pictureBox10.Visible = false;
            this.panelOutput.Controls.Add(this.pictureBox10);
            //
            // cboFolderType
            //
            this.cboFolderType.Location = new System.Drawing.Point(0, 200);
            this.cboFolderType.Size = new System.Drawing.Size(100, 20);
            this.cboFolderType.Name = "cboFolderType";
            this.cboFolderType.Visible = false;
            this.cboFolderType.SelectedIndexChanged += new System.EventHandler(this.cboFolderType_SelectedIndexChanged);
            this.panelOutput.Controls.Add(this.cboFolderType);
            //
            // myepoche
            //
            this.myepoche.Location = new System.Drawing.Point(0, 200);
            this.myepoche.Size = new System.Drawing.Size(100, 20);
            this.myepoche.Name = "myepoche";
            this.myepoche.Visible = false;
            this.panelOutput.Controls.Add(this.myepoche);
            //
            // radioButton4
            //
            this.radioButton4.Location = new System.Drawing.Point(0, 200);
            this.radioButton4.Size = new System.Drawing.Size(100, 20);
            this.radioButton4.Name = "radioButton4";
            this.radioButton4.Visible = false;
            this.panelOutput.Controls.Add(this.radioButton4);
            //
            // radioButton5
            //
            this.radioButton5.Location = new System.Drawing.Point(0, 200);
            this.radioButton5.Size = new System.Drawing.Size(100, 20);
            this.radioButton5.Name = "radioButton5";
            this.radioButton5.Visible = false;
            this.panelOutput.Controls.Add(this.radioButton5);
            //
            // radioButton6
            //
            this.radioButton6.Location = new System.Drawing.Point(0, 200);
            this.radioButton6.Size = new System.Drawing.Size(100, 20);
            this.radioButton6.Name = "radioButton6";
            this.radioButton6.Visible = false;
            this.panelOutput.Controls.Add(this.radioButton6);
            //
            // textMBox
            //
            this.textMBox.Location = new System.Drawing.Point(0, 200);
            this.textMBox.Size = new System.Drawing.Size(100, 20);
            this.textMBox.Name = "textMBox";
            this.textMBox.Visible = false;
            this.panelOutput.Controls.Add(this.textMBox);
            //
            // checBx1
            //
            this.checBx1.Location = new System.Drawing.Point(0, 200);
            this.checBx1.Size = new System.Drawing.Size(100, 20);
            this.checBx1.Name = "checBx1";
            this.checBx1.Visible = false;
            this.panelOutput.Controls.Add(this.checBx1);
            //
            // cmbDel
            //
            this.cmbDel.Location = new System.Drawing.Point(0, 200);
            this.cmbDel.Size = new System.Drawing.Size(100, 20);
            this.cmbDel.Name = "cmbDel";
            this.cmbDel.Visible = false;
            this.panelOutput.Controls.Add(this.cmbDel);
            //
            // openFileDialog1
            //
            this.openFileDialog1.Multiselect = true;
            this.openFileDialog1.Filter = "OLM archives (*.olm)|*.olm";
            //
            // fileopenDialog
            //
            this.fileopenDialog.CheckFileExists = false;
            //
            // office365Worker
            //
            this.office365Worker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.Office365Worker_DoWork);
            //
            // treeWorker
            //
            this.treeWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.TreeWorker_DoWork);
            //
            // MainWindow
            //
            this.ClientSize = new System.Drawing.Size(640, 502);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "MainWindow";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = Resources.MainWindow.WindowsTitle;
            this.Load += new System.EventHandler(this.MainWindow_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainWindow_FormClosing);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
