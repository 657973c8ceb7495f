/*
 * Drives a Windows Forms conversion wizard: callbacks from a background job update the progress
 * bar, status label and current-file label, and other methods set up the form, pick the output
 * location, load the Aspose.Email license and sign in to an Office 365 mailbox before starting the
 * job. Any method that may run off the UI thread checks InvokeRequired and re-invokes itself
 * through Control.Invoke, so all control changes happen on the UI thread. StartMe returns the form
 * to its idle state and is the common exit after errors. StartConversion needs cancelProcess to be
 * set before it is called, and StartMe clears it.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;
using Aspose.Email.Clients.Exchange.WebService;

namespace OLMConverterWizard
{
    /// <summary>
    /// Main GUI Form
    /// </summary>
    public partial class MainWindow : Form
    {
        #region Main Code

        /// <summary>
        /// Call Back Function -- Receives Progress status and updates progress Bar status
        /// </summary>
        private void PerformProgress(int percent)
        {
            // The first block controls the progress bar's visibility and value; the second block
            // sets the label text. Each has its own try, so an error in one does not stop the
            // other. When called from a worker thread, each block marshals a full call, so the
            // UI-thread body runs twice with the same values.
            try
            {
                if (this.panelProgress.InvokeRequired == false)
                {

                    // Negative values are status codes: -1 success, -2 failure, -3 invalid path.
                    // Any other negative value falls to the else branch here and shows the bar,
                    // but the second block ignores it.
                    if (percent == -1)
                    {
                        lblProgressStatus.Visible = true;
                        lblProgressStatus.Text = "Conversion Successful";
                        pbarProgress.Visible = false;
                    }
                    else if (percent == -2)
                    {
                        lblProgressStatus.Visible = true;
                        lblProgressStatus.Text = "Conversion Failure";
                        pbarProgress.Visible = false;
                    }
                    else if (percent == -3)
                    {
                        lblProgressStatus.Visible = true;
                        lblProgressStatus.Text = "Invalid path";
                    }
                    else
                    {
                        pbarProgress.Visible = true;
                        lblProgressStatus.Visible = true;

                        if (percent > 0)
                        {
                            // Zero leaves the bar's value as it is. A value outside the bar's
                            // Minimum..Maximum throws, and the empty catch swallows it, so the
                            // label text is still set below.
                            pbarProgress.Value = percent;
                        }
                    }
                }
                else
                {
                    ProgressUpdate p = new ProgressUpdate(PerformProgress);
                    this.Invoke(p, new object[] { percent });
                }
            }
            catch
            {
            }

            try
            {
                if (this.lblProgressStatus.InvokeRequired == true)
                {
                    ProgressUpdate p = new ProgressUpdate(PerformProgress);
                    this.Invoke(p, new object[] { percent });
                }
                else
                {
                    // 0 and 1 are also status codes in this block. Only values above 1 are shown
                    // as percentages, so 57 displays "Processing... 57%".
                    if (percent == -1)
                    {
                        lblProgressStatus.Visible = true;
                        lblProgressStatus.Text = "Conversion Successful";
                        pbarProgress.Visible = false;
                    }
                    else if (percent == -2)
                    {
                        lblProgressStatus.Visible = true;
                        lblProgressStatus.Text = "Conversion Failure";
                        pbarProgress.Visible = false;
                    }
                    else if (percent == -3)
                    {
                        lblProgressStatus.Visible = true;
                        lblProgressStatus.Text = "Invalid path";
                    }
                    else if (percent == 0)
                    {
                        lblProgressStatus.Visible = true;
                        lblProgressStatus.Text = "Terminating...";
                    }
                    else if (percent == 1)
                    {
                        lblProgressStatus.Visible = true;
                        lblProgressStatus.Text = "Conversion completed. Extracted attachments saved to the Attachments folder.";
                    }
                    else
                    {
                        if (percent > 1)
                        {
                            lblProgressStatus.Visible = true;
                            lblProgressStatus.Text = "Processing... " + percent.ToString() + "%";
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Call Back Function. Receives fileName being processed and shows in the form.
        /// </summary>
        /// <param name="fileName"></param>
        private void PerformUpdate(string fileName)
        {
            try
            {
                // This first block only makes the label visible. The text is set in the second
                // block after the same thread check.
                if (this.panelProgress.InvokeRequired == false)
                {
                    lblCurrentFile.Visible = true;
                }
                else
                {
                    ShowUpdate p = new ShowUpdate(PerformUpdate);
                    this.Invoke(p, new object[] { fileName });
                }
            }
            catch
            {
            }

            try
            {
                if (this.lblCurrentFile.InvokeRequired == true)
                {
                    ShowUpdate p = new ShowUpdate(PerformUpdate);
                    this.Invoke(p, new object[] { fileName });
                }
                else
                {
                    // An empty name leaves the previous text in place. A null name passes this
                    // test, then throws on Length, and the catch swallows that.
                    if (fileName != "")
                    {
                        string NameOfFile = fileName;
                        // Keeps only the last 50 characters so the end of a long path stays
                        // readable. For an 80-character path, Remove(0, 30) keeps characters 30–79
                        // and the "...\" prefix gives 54 characters.
                        if (NameOfFile.Length > 50)
                        {
                            NameOfFile = NameOfFile.Remove(0, NameOfFile.Length - 50);
                            NameOfFile = "...\\" + NameOfFile;
                        }

                        lblCurrentFile.Text = NameOfFile;
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Initialize Aspose .NET license
        /// </summary>
        private void DoLicense()
        {
            // Any decoding or licensing error is swallowed, so the form keeps running with
            // whatever license state Aspose.Email already has.
            try
            {
                string personalLic = "ASPOSE_LICENSE_BASE64_PLACEHOLDER";

                // The Base64 text is decoded to bytes and then converted to a UTF-8 string and
                // back to bytes. SetLicense reads the license from those bytes through a
                // MemoryStream.
                byte[] bytes = Convert.FromBase64String(personalLic);
                String e = Encoding.UTF8.GetString(bytes);

                byte[] bytes2 = Encoding.UTF8.GetBytes(e);
                MemoryStream ms = new MemoryStream(bytes2);
                Aspose.Email.License lic = new Aspose.Email.License();
                lic.SetLicense(ms);
                
            }
            catch
            {
            }
        }
        
       
        /// <summary>
        /// Reset the form to its stopped state.
        /// </summary>
        private void StartMe()
        {
            try
            {
                // Called from event handlers and from error paths on worker threads. Off the UI
                // thread it re-invokes itself through PerStop.
                if (this.panelProgress.InvokeRequired == false)
                {

                    // Clearing cancelProcess means a new one must be assigned before
                    // StartConversion is used again.
                    cancelProcess = null;
                    txtDirLocation.Text = "";
                    btnStart.Enabled = true;
                    pbarProgress.Visible = false;
                    lblProgressStatus.Visible = false;
                    lblCurrentFile.Visible = false;

                    btnStart.Text = Resources.MainWindow.BtnAddPST;
                    btnCvt_ImportOLM.Text = "Exit";
                    bOverwriteExistingPst = false;

                    cmbEmailType.Enabled = true;
                    // With a dated-folder option checked, only the output controls are re-enabled.
                    // The email-type visibility rules below and the iContactCount reset are
                    // skipped.
                    if ((chkDatedFolder.Checked == true || chkDatedFolderHidden.Checked == true))
                    {
                        lblDatedFolder.Enabled = true;
                        chkDatedFolder.Enabled = true;
                        chkDatedFolderHidden.Enabled = true;
                        txtDirLocation.Enabled = true;
                        btnBrowseOutput.Enabled = true;
                    }
                    else
                    {
                        // Types 0, 5 and 12 hide the item selector, and type 2 hides it too
                        // further down. Every other type shows it and enables it.
                        if (currentEmailType == 0 || currentEmailType == 5 || currentEmailType == 12)
                        {
                            cmbItems.Visible = false;
                            lblItems.Visible = false;
                            lblItemsNote.Visible = false;
                        }
                        else
                        {
                            cmbItems.Visible = true;
                            lblItemsNote.Visible = true;
                            cmbItems.Enabled = true;
                            lblItems.Visible = true;
                            
                        }

                        if (currentEmailType == 2)
                        {
                            lblItemsNote.Visible = false;
                            lblItems.Visible = false;
                            cmbItems.Visible = false;
                        }
                        // Type 11 switches the form to credential entry. It drops the mailbox
                        // client, clears the output kind, hides the destination controls and shows
                        // the user name and password fields.
                        if (currentEmailType == 11)
                        {
                            Client = null;
                            
                            strOutputKind = "";
                            cmbItems.Visible = false;
                            lblItemsNote.Visible = false;
                            lblDestination.Visible = false;
                            lblDestinationNote.Visible = false;
                            txtDirLocation.Visible = false;
                            btnBrowseOutput.Visible = false;
                            lblUserName.Visible = true;
                            txtUserName.Visible = true;
                            lblPassword.Visible = true;
                            txtPassword.Visible = true;
                            txtUserName.Enabled = true;
                            txtPassword.Enabled = true;
                            lblItems.Visible = false;
                        }

                        lblDatedFolder.Enabled = true;
                        chkDatedFolder.Enabled = true;
                        chkDatedFolderHidden.Enabled = true;
                        txtDirLocation.Enabled = true;
                        btnBrowseOutput.Enabled = true;

                        iContactCount = 0;
                    }
                }
                else
                {
                    PerStop p = new PerStop(StartMe);
                    this.Invoke(p, new object[] { });
                }
            }
            catch
            {
            }
            
        }

        /// <summary>
        /// Sign in to the Office 365 mailbox and start the export.
        /// </summary>
        public void Office365Option()
        {
            try
            {
                // Whitespace-only entries count as empty. The method then resets the form and does
                // not try to connect.
                if (txtUserName.Text.Trim() == string.Empty || txtPassword.Text.Trim() == string.Empty)
                {
                    MessageBox.Show("Please enter the user name and password.", strCommonForMsgBoxes, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    StartMe();
                    return;
                }

                try
                {
                    UpdateProgress(-1);
                    // The domain is empty, so the user name is sent as given, such as a full
                    // sign-in address. Slash folder separators mean folder paths from this client
                    // are written with "/".
                    NetworkCredential credential = new NetworkCredential(txtUserName.Text, txtPassword.Text, "");
                    Client = EWSClient.GetEWSClient("https://outlook.office365.com/EWS/Exchange.asmx", credential);
                    Client.UseSlashAsFolderSeparator = true;
                    mailboxInfo = Client.GetMailboxInfo(txtUserName.Text);
                    if (Client == null)
                    {
                        MessageBox.Show("Unable to connect to the mailbox.", strCommonForMsgBoxes, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        StartMe();
                        return;
                    }
                }
                catch
                {
                    Client = null;
                    MessageBox.Show("Unable to connect to the mailbox.", strCommonForMsgBoxes, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    StartMe();
                    return;
                }

                StartConversion();
            }
            catch (Exception)
            {
                MessageBox.Show("Sign in failed. Please check your credentials.", strCommonForMsgBoxes, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                StartMe();
            }
        }

        /// <summary>
        /// Lock the form and start the conversion thread.
        /// </summary>
        private void StartConversion()
        {
            try
            {
                // Off the UI thread it re-invokes itself through PerStart. The start button stays
                // enabled so it can serve as the Cancel button.
                if (this.panelProgress.InvokeRequired == false)
                {
                    btnStart.Enabled = true;
                    if (cancelProcess != null)
                    {
                        btnStart.Text = Resources.MainWindow.BtnCancel;
                        btnCvt_ImportOLM.Text = "Cancel";
                        btnBrowseOutput.Enabled = false;
                        txtUserName.Enabled = false;
                        txtPassword.Enabled = false;
                    }
                    // This runs even when cancelProcess is null. A null reference exception then
                    // lands in the catch, which calls StartMe.
                    cancelProcess.Start();
                }
                else
                {
                    PerStart p = new PerStart(StartConversion);
                    this.Invoke(p, new object[] { });
                }
            }
            catch
            {
                StartMe();
            }
        }

        /// <summary>
        /// Runs on the BackgroundWorker's thread. Office365Option's message boxes, its StartMe
        /// calls and StartConversion's Invoke are reached from here, and any exception that gets
        /// out is dropped.
        /// </summary>
        private void Office365Worker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                Office365Option();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Load up and show a folder selector GUI box .
        /// </summary>

        private void LoadBaseFolder(object sender, EventArgs e)
        {
            // The dated-folder options and every email type except 0 and 12 pick a parent folder.
            // They then create a new subfolder under it named by the current time in
            // MM_dd_yyyy_HHmmss format. Directory.CreateDirectory is not inside a try, so a
            // failure there propagates out of this handler.
            if (chkDatedFolder.Checked == true || chkDatedFolderHidden.Checked == true)
            {
                // The box is cleared before the dialog opens, so cancelling leaves the destination
                // empty on this path. Other paths keep the previous value.
                txtDirLocation.Text = "";
                folderBrowserDialog1.SelectedPath = "";
                if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
                {

                    DateTime Now = DateTime.Now;
                    string NewDir = Now.ToString("MM_dd_yyyy_HHmmss");

                    string DirName = folderBrowserDialog1.SelectedPath;
                    DirName = DirName + "\\" + NewDir;

                    Directory.CreateDirectory(DirName);
                    txtDirLocation.Text = DirName;
                    // An empty strOutputKind marks the destination as a folder. "File" marks a
                    // single file path picked from the save dialog.
                    strOutputKind = "";
                }
            }
            else
            {
                if (currentEmailType != 0 && currentEmailType != 12)
                {
                    if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
                    {
                        DateTime Now = DateTime.Now;
                        string NewDir = Now.ToString("MM_dd_yyyy_HHmmss");

                        string DirName = folderBrowserDialog1.SelectedPath;
                        DirName = DirName + "\\" + NewDir;

                        Directory.CreateDirectory(DirName);
                        txtDirLocation.Text = DirName;
                        strOutputKind = "";
                    }
            
                }

                else if (currentEmailType == 12)
                {
                    DateTime Now = DateTime.Now;
                    // The suggested name is relative (ExportedData\PSTConverter_ plus the
                    // timestamp), so the dialog resolves it against its current directory.
                    string NewFileName = "ExportedData\\PSTConverter_"+Now.ToString("MM_dd_yyyy_HHmmss");
                    saveFileDialog1.FileName = NewFileName;
                    saveFileDialog1.Filter = "All files (*.*)|*.*";
                    if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                    {
                        txtDirLocation.Text = saveFileDialog1.FileName;
                        strOutputKind = "File";
                    }
                }
                else if (currentEmailType == 0)
                {
                    DateTime Now = DateTime.Now;
                    string NewDir = "ExportedData\\PSTConverter_"+Now.ToString("MM_dd_yyyy_HHmmss");
                    saveFileDialog1.FileName = NewDir;
                    if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                    {
                        txtDirLocation.Text = saveFileDialog1.FileName;
                        strOutputKind = "File";
                        // Puts the generated default back after a successful choice, so the next
                        // time the dialog opens it suggests that name again.
                        saveFileDialog1.FileName = NewDir;
                    }
                }
            }
        }

        /// <summary>
        /// Preset Form Defaults
        /// </summary>
        private bool SetUIValues()
        {
            try
            {
                // Type index 2 is selected and currentEmailType is set to match, so StartMe's type
                // checks agree with the combo box before any user change.
                cmbFileNaming.SelectedIndex = 0;
                iFileNameFormat = 0;
                cmbItems.SelectedIndex = 0;
                cmbEmailType.SelectedIndex = 2;
                currentEmailType = 2;
         
                cmbItems.Enabled = false;
                cmbItems.Visible = false;
                // The default destination becomes Desktop\ExportedData\PSTConverter_<timestamp>.
                // The save dialog starts at the Desktop with the relative part as its file name,
                // and no directory is created here.
                txtDirLocation.Text = System.Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                saveFileDialog1.InitialDirectory = txtDirLocation.Text;
                
                strOutputKind = "";

                {
                    string NewDir;
                    DateTime Now = DateTime.Now;
                    NewDir = Now.ToString("MM_dd_yyyy_HHmmss");
                    string NewFileStructure = string.Empty;
                    NewFileStructure = "ExportedData\\PSTConverter_" + NewDir;
                    saveFileDialog1.FileName = NewFileStructure;
                    txtDirLocation.Text = txtDirLocation.Text + "\\" + NewFileStructure;
                }

            }
            catch
            {
            }
            // Returns true even when a step above threw and was swallowed, so callers cannot use
            // the result to detect a failure.
            return true;
        }
        #endregion
    }
}
