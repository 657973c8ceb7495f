using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Text;
using System.Windows.Forms;
using Aspose.Email.Clients.Exchange;
using Aspose.Email.Clients.Exchange.WebService;
using Aspose.Email.Storage.Pst;

namespace OLMConverterWizard
{
    public partial class MainWindow : Form
    {
        #region Public Fields

        /// <summary>
        /// Exchange server mailbox settings
        /// </summary>
        public IEWSClient Client { get; set; }

        /// <summary>
        /// List of all highlighted paths.
        /// </summary>
        public List<string> ListSelectedPath;

        /// <summary>
        /// The path where the source files are present.
        /// </summary>
        public string strSourceDirectory;

        /// <summary>
        /// Source files selected for processing.
        /// </summary>
        public ArrayList srcMboxFiles = new ArrayList();

        #endregion Public Fields

        #region Private Fields

        /// <summary>
        /// This variable keeps a track of highlighted tree node.
        /// </summary>
        TreeNode HighLightedNode;

        /// <summary>
        /// This variable holds the count of number of sub folders within a selected folder.
        /// </summary>
        int totalSubFolder;

        /// <summary>
        /// This variable is used to compare previously highlighted tree node, and new highlighted tree node.
        /// </summary>
        string strColoredTreeNode;

        int currentOption;

        /// <summary>
        /// This variable contains the path where OLM attachment is to be saved.
        /// </summary>
        string selectedPath;

        /// <summary>
        /// This variable contains the path where OLM attachment is to be saved, in case of zip compression.
        /// </summary>
        string selectedPathForZip;

        string strZipAttachment;

        /// <summary>
        /// User selected mailbox
        /// </summary>
        ExchangeMailboxInfo mailboxInfo = null;

        /// <summary>
        /// User selected folder
        /// </summary>
        ExchangeFolderInfo folderInfo = null;

        /// <summary>
        /// Holds the value for how many olm files are in queue for processing.
        /// </summary>
        int olmFilesCalculator = 0;

        /// <summary>
        /// Holds the value for how many items are processed currently.
        /// </summary>
        int itemsProcessed = 0;

        bool bIsNETInstalled;

        /// <summary>
        /// Whether the user has chosen to cancel the running process.
        /// </summary>
        bool isProcessCancelled;

        /// <summary>
        /// Holds the reference for the thread that processes the selected files.
        /// </summary>
        System.Threading.Thread cancelProcess;

        /// <summary>
        /// It contains the path for new files having Attachments.
        /// </summary>
        string strNewlyDirectory;

        System.Threading.Thread oldItemThread;

        TreeNode tvOutlookAccount;

        /// <summary>
        /// It keeps the record whether the program is running for the first time of this user or not.
        /// </summary>
        bool bIsFirstRun;

        /// <summary>
        /// It keeps the record whether the .olm old extension registration is present or not in this system.
        /// </summary>
        bool bIsOLDFile;

        private string errormsg = string.Empty;

        private string strOldFilePath = string.Empty;

        private string dynamicMsg = string.Empty;

        /// <summary>
        /// List that holds all the subfolders of the OLM selected file.
        /// </summary>
        List<FolderInfoClass> subFolderCount = new List<FolderInfoClass>();

        bool isEMLYieldProcessDone = false;

        /// <summary>
        /// This variable contains the count that keeps track of progress bar.
        /// </summary>
        private int intProgressBarCount = 0;

        private int processedFolderCount = 0;

        private int processedItemCount = 0;

        private int totalItemCount = 0;

        private PersonalStorage pstStorage = null;

        private string mailClientLog = string.Empty;

        private bool isConversionDone = false;

        private string strTargetPath = string.Empty;

        private string strCurrentFile = string.Empty;

        private string strStoreDirectory = string.Empty;

        private string strMessage = string.Empty;

        /// <summary>
        /// Whether the registration for .olm files archive was done on this system or not.
        /// </summary>
        bool bIsOLMFile = false;

        bool bRectifyLogos = false;

        private string strWindowTitle = string.Empty;

        private string strOLMKey = string.Empty;

        private string strCommonForMsgBoxes = string.Empty;

        /// <summary>
        /// This variable determins which option is selected.
        /// </summary>
        int selectedOption = 1;

        private Stopwatch stopwatch = new Stopwatch();

        private IContainer components = null;

        #endregion  Private Fields

        #region Controls

        private TabControl tabsFrame;
        private TabPage tabPage1;
        private Button btnBack;
        private ImageList imageList1;
        private ImageList imageList2;
        private RichTextBox rtbHelp;
        private Button button1;
        private Panel panel4;
        private Label label18;
        private Panel panel5;
        private Panel panel6;
        private Label label19;
        private Panel panel7;
        private Label label20;
        private Panel panel8;
        private Label label21;
        private Button btnStart;
        private Label label22;
        private Panel panel9;
        private ToolStripMenuItem menuItem1;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem menuItem2;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem menuItem3;
        private ToolStripMenuItem menuItem4;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem menuItem5;
        private ToolStripMenuItem menuItem6;
        private ContextMenuStrip contextMenuStrip1;
        private TabPage tabPage2;
        private Label lblReadMe;
        private LinkLabel linkLabelHelp;
        private Label lblScanStatus;
        private LinkLabel linkLabelBuy;
        private Label lblCredits;
        private Label lblAspose;
        private Label label5;
        private Label label6;
        private LinkLabel linkLabelWebsite;
        private FolderBrowserDialog folderBrowserDialog1;
        private SaveFileDialog saveFileDialog1;
        private OpenFileDialog openFileDialog1;
        private BackgroundWorker office365Worker;
        private Panel panelOutput;
        private ComboBox output_control;
        private Label label7;
        private Label label8;
        private TextBox textBox1;
        private Label label9;
        private TextBox textBox2;
        private Button button2;
        private Label label10;
        private Label label11;
        private ComboBox comboBox1;
        private TextBox textBox3;
        private Label label12;
        private ProgressBar pbarProgress;
        private Panel panel2;
        private Panel panelSource;
        private TextBox txtboxSourcePath;
        private TreeView tvFolderview;
        private Label lblPathHeader;
        private Label label13;
        private Label label14;
        private PictureBox pictureBox1;
        private CheckBox checkBox1;
        private Button btnCancel;
        private Button btnCancelReg;
        private Button btnbrowse;
        private BackgroundWorker treeWorker;
        private Button cmdBrowse;
        private ImageList imageList3;
        private OpenFileDialog openFileDialog2;
        private Label lblPathHeaderDest;
        private ComboBox comboBox2;
        private CheckBox chkLocation;
        private CheckBox checkBox3;
        private ComboBox comboBox3;
        private RadioButton radioButton1;
        private RadioButton radioButton2;
        private RadioButton radioButton3;
        private GroupBox groupBoxScan;
        private Button btnStopScan;
        private Label label15;
        private ProgressBar progressBar1;
        private Label label16;
        private CheckBox checkBox4;
        private Label label17;

        #endregion Controls

        #region Constructor

        /// <summary>
        /// The constructor of Main window interface of this tool.
        /// </summary>
        public MainWindow()
        {
            // This must run first, because the controls used below are created here.
            InitializeComponent();

            //Provide the value for the rich text box where the help is to be written
            this.rtbHelp.Rtf = Resources.MainWindow.HelpText;
            //Holds the value to tell which screen is to be shown.
            ShowScreenAtAnyMoment(selectedOption);
        }

        #endregion Constructor

        #region Member Functions

        /// <summary>
        /// This function reads the registration of this tool and sets the window and message box titles.
        /// </summary>
        /// <returns></returns>
        private bool IsNETAvailable()
        {
            // Until the registry proves a registration, the run is treated as a first,
            // unregistered run. Any missing key or value keeps these defaults.
            bIsFirstRun = true;
            bIsOLDFile = true;
            bIsOLMFile = true;
            byte[] str = Encoding.UTF8.GetBytes(Resources.MainWindow.Key);

            // The registry key name is kept encoded; every byte is XORed with 10 here. Because XOR
            // is its own inverse, encoding the plain name with the same value gives the stored
            // form.
            byte[] filetored = GetBytes(str, 10);

            strOLMKey = Encoding.UTF8.GetString(filetored);
            try
            {

                // A null result means the key is absent and the defaults stay.
                Microsoft.Win32.RegistryKey rk = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(strOLMKey);

                if (null != rk)
                {
                    // This read has its own try, so a failure here still lets the registration
                    // check below run.
                    try
                    {
                        object oldfilepath;
                        oldfilepath = rk.GetValue(Resources.MainWindow.ShellKey);
                        if (oldfilepath != null)
                        {
                            // An empty value counts the same as a missing one.
                            if (oldfilepath.ToString() != "")
                            {
                                strOldFilePath = oldfilepath.ToString();
                            }
                        }
                    }
                    catch
                    {
                    }

                    object value;
                    value = rk.GetValue(Resources.MainWindow.IsOldVersion);
                    if (value != null)
                    {
                        if (value.ToString() != "")
                        {
                            // A non-empty IsOldVersion marks the program as registered and clears
                            // all three flags. The Version value then decides which flags are set
                            // again.
                            bIsFirstRun = false;
                            bIsOLDFile = false;
                            bIsOLMFile = false;
                            value = rk.GetValue(Resources.MainWindow.FilePath);
                            if (value != null)
                            {
                                if (value.ToString() != "")
                                {
                                    string sValue = string.Empty;
                                    sValue = value.ToString();

                                    // Versions are compared as exact strings. An unknown or empty
                                    // Version leaves both bIsOLDFile and bIsOLMFile false.
                                    if (sValue == Resources.MainWindow.OLMVersion2007)
                                        bIsOLDFile = false;
                                    else if (sValue == Resources.MainWindow.OLMVersion)
                                        bIsOLDFile = true;
                                    else if (sValue == Resources.MainWindow.pstExtensionVersion)
                                    {
                                        bIsOLDFile = true;
                                        bIsOLMFile = true;
                                    }
                                }
                            }
                        }
                    }

                }
            }
            catch (Exception)
            {
            }
            // An exception after the flags were cleared still leaves the registered state in
            // place, because the catch restores nothing.
            if (bIsFirstRun)
            {
                strCommonForMsgBoxes = Resources.MainWindow.WindowsTitle;
                strWindowTitle = Resources.MainWindow.PreInstallMsg;
            }
            else
            {
                strCommonForMsgBoxes = Resources.MainWindow.WindowsTitle;
                strWindowTitle = Resources.MainWindow.OLMMsg;
                // A registered copy hides both registration buttons.
                btnCancel.Visible = false;
                btnCancelReg.Visible = false;
            }
            this.Text = strWindowTitle;
            // This always returns true, so the result cannot tell a failed registry read from a
            // successful one.
            return true;
        }


        /// <summary>
        /// This function generates Byte array from given Byte array and an integer value.
        /// </summary>
        /// <param name="szData">Source Data.</param>
        /// <param name="iValue">Value to be XORed.</param>
        public byte[] GetBytes(byte[] szData, int iValue)
        {
            // The output always has the input's length, so an empty input gives an empty array.
            byte[] bytes = new byte[szData.Length];

            for (int i = 0; i < szData.Length; i++)
            {
                // XOR of a byte with 10 only flips bits 1 and 3, so 0x41 becomes 0x4B. The result
                // always fits a byte for iValue 0 to 255. A larger value such as 256 makes
                // Convert.ToByte throw OverflowException.
                bytes[i] = Convert.ToByte((szData[i] ^ iValue));
            }
            return bytes;
        }


        /// <summary>
        /// It shows the window all elements that are desired to be shown.
        /// </summary>
        /// <param name="selectedOption"></param>
        private void ShowScreenAtAnyMoment(int selectedOption)
        {
            // Any exception is swallowed, so a screen can be left partly switched.
            try
            {
                //Checks - if this function is being called from another thread or not.
                if (!tabsFrame.InvokeRequired)
                {
                    //Depending upon the option, it shows screens.
                    switch (selectedOption)
                    {
                        // The help screen hides every input control, including the scan group.
                        case 1:
                            tabsFrame.TabPages[0].Text = Resources.MainWindow.ScreenOneTitle;

                            //Show Help screen
                            rtbHelp.Visible = true;

                            btnBack.Visible = false;
                            lblPathHeader.Visible = false;
                            txtboxSourcePath.Visible = false;
                            btnbrowse.Visible = false;
                            cmdBrowse.Visible = false;
                            lblPathHeaderDest.Visible = false;
                            panelSource.Visible = false;
                            tvFolderview.Visible = false;
                            panelOutput.Visible = false;
                            groupBoxScan.Visible = false;
                            btnStopScan.Visible = false;

                            break;
                        case 2:
                            tabsFrame.TabPages[0].Text = Resources.MainWindow.ScreenTwoTitle;

                            btnBack.Visible = true;
                            panelSource.Visible = true;
                            txtboxSourcePath.Visible = true;
                            btnbrowse.Visible = true;
                            cmdBrowse.Visible = true;
                            lblPathHeaderDest.Visible = true;
                            lblPathHeader.Visible = true;

                            //Other required objects not to be shown.
                            rtbHelp.Visible = false;
                            tvFolderview.Visible = false;
                            panelOutput.Visible = false;
                            groupBoxScan.Visible = false;
                            btnStopScan.Visible = false;

                            break;
                        // Screen 3 leaves groupBoxScan and btnStopScan as they are. btnStart_Click
                        // shows them after switching here.
                        case 3:
                            tabsFrame.TabPages[0].Text = Resources.MainWindow.ScreenThreeTitle;

                            tvFolderview.Visible = true;
                            btnBack.Visible = true;
                            panelSource.Visible = true;

                            txtboxSourcePath.Visible = false;
                            btnbrowse.Visible = false;
                            cmdBrowse.Visible = false;
                            lblPathHeaderDest.Visible = false;
                            rtbHelp.Visible = false;
                            lblPathHeader.Visible = false;
                            panelOutput.Visible = false;
                            btnStart.Text = Resources.MainWindow.BtnNext;

                            break;
                        // Screen 4 changes only the output panel and the tree. The other controls
                        // keep the visibility set by screen 3. Options other than 1 to 4 change
                        // nothing.
                        case 4:
                            tabsFrame.TabPages[0].Text = Resources.MainWindow.ScreenFourTitle;

                            panelOutput.Visible = true;
                            tvFolderview.Visible = false;
                            btnStart.Text = Resources.MainWindow.BtnAddPST;

                            PrepareOutputScreen();

                            break;
                    }
                }
                else
                {
                    //if this function is being called from another thread than also invoke this function for main thread.
                    ShowScreenWithDelegate method = new ShowScreenWithDelegate(ShowScreenAtAnyMoment);
                    // Invoke blocks until the UI thread has run this method with the same option.
                    // There InvokeRequired is false, so the call does not come back here.
                    object[] parameters = new object[1];
                    parameters[0] = selectedOption;

                    this.Invoke(method, parameters);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// It defines a delegate that show this function recrursively when it is called from non-parent thread.
        /// </summary>
        delegate void ShowScreenWithDelegate(int selectedOption);

        /// <summary>
        /// The callback for clicking on next button on current screen
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnStart_Click(object sender, EventArgs e)
        {
            string message;
            MessageBoxButtons messageButtons;
            List<string> returnValue;
            int loopCount;
            bool bMustAdd;
            bool bIsFileExist;
            int LastIndex;
            bool bIsSubFolderReplica;
            int loopCounter;

            //Determins the selection for source and destination folders.
            if (selectedOption == 2 && txtboxSourcePath.Text.Length == 0)
            {
                tabsFrame.SelectedTab.Text = Resources.MainWindow.ScreenTwoTitle;
                message = Resources.MainWindow.MsgSelectSrcPath1;
                messageButtons = MessageBoxButtons.OK;
                MessageBox.Show(message, strCommonForMsgBoxes, messageButtons, MessageBoxIcon.Exclamation);
            }
            else
            {
                if (selectedOption == 3)
                {
                    // An empty result keeps the user on screen 3.
                    returnValue = GetAllCheckedPaths(tvFolderview.Nodes);

                    if (returnValue.Count == 0)
                    {
                        message = Resources.MainWindow.MsgSelectOne;
                        messageButtons = MessageBoxButtons.OK;
                        MessageBox.Show(message, strCommonForMsgBoxes, messageButtons, MessageBoxIcon.Exclamation);
                        return;
                    }

                    //Clear array first before filling in new items.
                    srcMboxFiles.Clear();

                    // The source directory is taken only when leaving screen 3, so edits on screen
                    // 2 count until then.
                    strSourceDirectory = txtboxSourcePath.Text;

                    ListSelectedPath = returnValue;

                    // Each checked path names a folder inside an archive. The path is cut back one
                    // backslash segment at a time until it names an existing file, so
                    // C:\a\x.olm\Inbox\Sub resolves to C:\a\x.olm.
                    for (loopCount = 0; loopCount < ListSelectedPath.Count; loopCount++)
                    {
                        String strMainPath = ListSelectedPath[loopCount];

                        bMustAdd = true;
                        bIsFileExist = false;
                        while (bMustAdd)
                        {
                            // File.Exists is false for directories and for malformed paths and
                            // does not throw, so only a real file ends the walk.
                            if (System.IO.File.Exists(strMainPath))
                            {
                                bIsFileExist = true;

                                break;
                            }

                            // Only backslash separators are recognised when walking up the path.
                            LastIndex = strMainPath.LastIndexOf('\\');
                            // No backslash is left and no segment was a file, so this checked path
                            // adds nothing to srcMboxFiles.
                            if (LastIndex == -1)
                            {
                                bMustAdd = false;
                                break;
                            }

                            strMainPath = strMainPath.Substring(0, LastIndex);
                        }

                        //if the file exist, then add it to srcMboxFiles.
                        if (bIsFileExist)
                        {
                            bIsSubFolderReplica = false;
                            // Several checked folders of one archive resolve to the same file.
                            // This makes sure the archive is queued only once. The match is an
                            // exact, case-sensitive string comparison.
                            for (loopCounter = 0; loopCounter < srcMboxFiles.Count; loopCounter++)
                            {
                                if (strMainPath == srcMboxFiles[loopCounter].ToString())
                                {
                                    bIsSubFolderReplica = true;
                                    break;
                                }
                            }


                            if (!bIsSubFolderReplica)
                                srcMboxFiles.Add(strMainPath);
                        }
                    }
                }
                else if (selectedOption >= 4)
                {
                    try
                    {
                        //Hitting this button on the last screen performs:
                        //1) Cancelling the process - if process has already started.
                        //2) Converting files - if selection has been made.
                        if (btnStart.Text == Resources.MainWindow.BtnCancel)
                        {
                            //Another thread uses this object, this object may be disposed hence 
                            //threadlock.
                            if (cancelProcess != null && cancelProcess.IsAlive)
                                cancelProcess.Suspend();

                            // The worker thread stays paused while the question is open. The
                            // answer sets the flag either way, so answering No clears an earlier
                            // Yes.
                            DialogResult result = MessageBox.Show(Resources.MainWindow.MsgCancelProcess, strCommonForMsgBoxes, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                            if (result == DialogResult.Yes)
                                isProcessCancelled = true;
                            else
                                isProcessCancelled = false;

                            // The thread is resumed only if it is still alive. One that finished
                            // while the dialog was open is left alone.
                            if (cancelProcess != null && cancelProcess.IsAlive)
                                cancelProcess.Resume();
                        }
                        else
                        {
                            //Storing the global directory value
                            strStoreDirectory = strSourceDirectory;

                            // The progress bar counts archives, not items. It is set before the
                            // empty check, so it can be left at 0.
                            pbarProgress.Maximum = srcMboxFiles.Count;

                            //If no file is selected....
                            if (srcMboxFiles.Count == 0)
                            {
                                message = Resources.MainWindow.MsgNoFileSelected;
                                messageButtons = MessageBoxButtons.OK;
                                MessageBox.Show(message, strCommonForMsgBoxes, messageButtons, MessageBoxIcon.Exclamation);

                                return;
                            }


                            cancelProcess = new System.Threading.Thread(ProcessFiles);

                            if (cancelProcess != null)
                            {
                                // The Start button's caption doubles as the run state. The Cancel
                                // branch above is chosen by comparing against this text, so it
                                // must match Resources.MainWindow.BtnCancel.
                                btnStart.Text = Resources.MainWindow.BtnCancel;
                                btnBack.Text = Resources.MainWindow.BtnBackText;
                                btnBrowseOutput.Enabled = false;
                                cmbEmailType.Enabled = false;
                                comboBox1.Enabled = false;
                            }

                            // The thread starts only after the output controls are disabled, so
                            // the settings cannot change during a conversion.
                            cancelProcess.Start();
                        }//else
                    }
                    catch (Exception exception)
                    {
                        MessageBox.Show(exception.ToString());
                    }//catch
                    // On the last screen the button never advances the wizard; it only starts or
                    // cancels the conversion.
                    return;
                }

                // Screens 1 and 2 fall through to here; screen 2 gets here only with a non-empty
                // source path.
                selectedOption = selectedOption + 1;
                ShowScreenAtAnyMoment(selectedOption);

                if (selectedOption == 3)
                {
                    bRectifyLogos = false;

                    // The trees are cleared before each scan, so coming back to screen 3 does not
                    // duplicate nodes.
                    if (tvOutlookAccount != null)
                        tvOutlookAccount.Nodes.Clear();
                    if (tvFolderview != null)
                        tvFolderview.Nodes.Clear();

                    // The scan controls are shown here because screen 3's layout does not set
                    // them. RunWorkerAsync throws InvalidOperationException if the previous scan
                    // is still busy.
                    groupBoxScan.Visible = true;
                    btnStopScan.Visible = true;

                    //Calculating number of items to select
                    treeWorker.RunWorkerAsync();
                }
            }
        }

        #endregion Member Functions
    }
}
