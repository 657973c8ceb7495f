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
            try
            {
                if (this.panelProgress.InvokeRequired == false)
                {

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
                        string outputPath = string.Empty;
                        outputPath = outputPath + "Conversion completed. Extracted attachments saved to " + "the Attachments folder.";
                        lblProgressStatus.Text = outputPath;
                    }
                    else
                    {
                        if (percent > 1)
                        {
                            lblProgressStatus.Visible = true;
                            string progressText = string.Empty;
                            progressText = progressText + "Processing... " + percent.ToString() + "%";
                            lblProgressStatus.Text = progressText;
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
                if (this.panelProgress.InvokeRequired == false)
                {
                    cbaab51e0b32be8f7fdce5bb85393e937.Visible = true;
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
                if (this.cbaab51e0b32be8f7fdce5bb85393e937.InvokeRequired == true)
                {
                    ShowUpdate p = new ShowUpdate(PerformUpdate);
                    this.Invoke(p, new object[] { fileName });
                }
                else
                {
                    if (fileName != "")
                    {
                        string NameOfFile = fileName;
                        if (NameOfFile.Length > 50)
                        {
                            NameOfFile = NameOfFile.Remove(0, NameOfFile.Length - 50);
                            NameOfFile = "...\\" + NameOfFile;
                        }

                        cbaab51e0b32be8f7fdce5bb85393e937.Text = NameOfFile;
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
            try
            {
                string personalLic = "ASPOSE_LICENSE_BASE64_PLACEHOLDER";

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
                if (this.panelProgress.InvokeRequired == false)
                {

                    cancelProcess = null;
                    txtDirLocation.Text = "";
                    btnStart.Enabled = true;
                    pbarProgress.Visible = false;
                    lblProgressStatus.Visible = false;
                    cbaab51e0b32be8f7fdce5bb85393e937.Visible = false;

                    btnStart.Text = "Start";
                    c2cc4478c3be07ab8750c957b44ef976c.Text = "Exit";
                    c030bf62bb164324fb62ae1ccdc235b39 = false;
                    c1e4130bfaf90d8c22b4603f8d57f7fb1 = false;

                    cmbEmailType.Enabled = true;
                    if ((cce7d5944318d40e9b297c5c1185985cb.Checked == true || c9a21c9646540ddaf161f629c01d03733.Checked == true))
                    {
                        c4710243bed6819e6de58e64f0415d534.Enabled = true;
                        cce7d5944318d40e9b297c5c1185985cb.Enabled = true;
                        c9a21c9646540ddaf161f629c01d03733.Enabled = true;
                        txtDirLocation.Enabled = true;
                        btnBrowseOutput.Enabled = true;
                    }
                    else
                    {
                        if (currentEmailType == 0 || currentEmailType == 5 || currentEmailType == 12)
                        {
                            cf6113c073cc5da6951873a0339da273c.Visible = false;
                            c1b64bf5eb2a1bf520d546ade43a4b985.Visible = false;
                            c64bc6ae351ac32878b21edfe8122eb89.Visible = false;
                        }
                        else
                        {
                            cf6113c073cc5da6951873a0339da273c.Visible = true;
                            c64bc6ae351ac32878b21edfe8122eb89.Visible = true;
                            cf6113c073cc5da6951873a0339da273c.Enabled = true;
                            c1b64bf5eb2a1bf520d546ade43a4b985.Visible = true;
                            
                        }

                        if (currentEmailType == 2)
                        {
                            c64bc6ae351ac32878b21edfe8122eb89.Visible = false;
                            c1b64bf5eb2a1bf520d546ade43a4b985.Visible = false;
                            cf6113c073cc5da6951873a0339da273c.Visible = false;
                        }
                        if (currentEmailType == 11)
                        {
                            Client = null;
                            
                            cc623479d3a76e2eb235bac5b62b4378f = "";
                            cf6113c073cc5da6951873a0339da273c.Visible = false;
                            c64bc6ae351ac32878b21edfe8122eb89.Visible = false;
                            ce3145bea359ee497a67130557d853774.Visible = false;
                            c763e12a2fe85938f792b8d10e825292a.Visible = false;
                            txtDirLocation.Visible = false;
                            btnBrowseOutput.Visible = false;
                            cdf10259b9543d07e6553eacd92067f4b.Visible = true;
                            c74a5c825bc1b01b89189c6428ea64481.Visible = true;
                            ce68cfeceeadcfda4d8b58bffd6adc4fd.Visible = true;
                            cb2b7640e2f4ab77266035f1adb92a17f.Visible = true;
                            c74a5c825bc1b01b89189c6428ea64481.Enabled = true;
                            cb2b7640e2f4ab77266035f1adb92a17f.Enabled = true;
                            c1b64bf5eb2a1bf520d546ade43a4b985.Visible = false;
                        }

                        c4710243bed6819e6de58e64f0415d534.Enabled = true;
                        cce7d5944318d40e9b297c5c1185985cb.Enabled = true;
                        c9a21c9646540ddaf161f629c01d03733.Enabled = true;
                        txtDirLocation.Enabled = true;
                        btnBrowseOutput.Enabled = true;

                        c84f38f103739cec7b4a941add86b99e3 = 0;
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
                if (c74a5c825bc1b01b89189c6428ea64481.Text.Trim() == string.Empty || cb2b7640e2f4ab77266035f1adb92a17f.Text.Trim() == string.Empty)
                {
                    MessageBox.Show("Please enter the user name and password.", strCommonForMsgBoxes, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    StartMe();
                    return;
                }

                try
                {
                    UpdateProgress(-1);
                    NetworkCredential credential = new NetworkCredential(c74a5c825bc1b01b89189c6428ea64481.Text, cb2b7640e2f4ab77266035f1adb92a17f.Text, "");
                    Client = EWSClient.GetEWSClient("https://outlook.office365.com/EWS/Exchange.asmx", credential);
                    Client.UseSlashAsFolderSeparator = true;
                    mailboxInfo = Client.GetMailboxInfo(c74a5c825bc1b01b89189c6428ea64481.Text);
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
                if (this.panelProgress.InvokeRequired == false)
                {
                    btnStart.Enabled = true;
                    if (cancelProcess != null)
                    {
                        btnStart.Text = Resources.MainWindow.BtnCancel;
                        c2cc4478c3be07ab8750c957b44ef976c.Text = "Cancel";
                        btnBrowseOutput.Enabled = false;
                        c74a5c825bc1b01b89189c6428ea64481.Enabled = false;
                        cb2b7640e2f4ab77266035f1adb92a17f.Enabled = false;
                    }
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
            if (cce7d5944318d40e9b297c5c1185985cb.Checked == true || c9a21c9646540ddaf161f629c01d03733.Checked == true)
            {
                txtDirLocation.Text = "";
                c79ed35216569266a4c7b1858a6711263.SelectedPath = "";
                if (c79ed35216569266a4c7b1858a6711263.ShowDialog() == DialogResult.OK)
                {

                    DateTime Now = DateTime.Now;
                    string NewDir = Now.ToString("MM_dd_yyyy_HHmmss");

                    string DirName = c79ed35216569266a4c7b1858a6711263.SelectedPath;
                    DirName = DirName + "\\" + NewDir;

                    DirectoryInfo Dir = Directory.CreateDirectory(DirName);
                    txtDirLocation.Text = DirName;
                    cc623479d3a76e2eb235bac5b62b4378f = "";
                }
            }
            else
            {
                if (currentEmailType != 0 && currentEmailType != 12)
                {
                    if (c79ed35216569266a4c7b1858a6711263.ShowDialog() == DialogResult.OK)
                    {
                        DateTime Now = DateTime.Now;
                        string NewDir = Now.ToString("MM_dd_yyyy_HHmmss");

                        string DirName = c79ed35216569266a4c7b1858a6711263.SelectedPath;
                        DirName = DirName + "\\" + NewDir;

                        DirectoryInfo Dir = Directory.CreateDirectory(DirName);
                        txtDirLocation.Text = DirName;
                        cc623479d3a76e2eb235bac5b62b4378f = "";
                    }
            
                }

                else if (currentEmailType == 12)
                {
                    DateTime Now = DateTime.Now;
                    string NewFileName = "ExportedData\\PSTConverter_"+Now.ToString("MM_dd_yyyy_HHmmss");
                    cf8d44c12a49b8de3463008bfe92a0cfe.FileName = NewFileName;
                    cf8d44c12a49b8de3463008bfe92a0cfe.Filter = "All files (*.*)|*.*";
                    if (cf8d44c12a49b8de3463008bfe92a0cfe.ShowDialog() == DialogResult.OK)
                    {
                        txtDirLocation.Text = cf8d44c12a49b8de3463008bfe92a0cfe.FileName;
                        cc623479d3a76e2eb235bac5b62b4378f = "File";
                    }
                }
                else if (currentEmailType == 0)
                {
                    DateTime Now = DateTime.Now;
                    string NewDir = "ExportedData\\PSTConverter_"+Now.ToString("MM_dd_yyyy_HHmmss");
                    cf8d44c12a49b8de3463008bfe92a0cfe.FileName = NewDir;
                    if (cf8d44c12a49b8de3463008bfe92a0cfe.ShowDialog() == DialogResult.OK)
                    {
                        txtDirLocation.Text = cf8d44c12a49b8de3463008bfe92a0cfe.FileName;
                        cc623479d3a76e2eb235bac5b62b4378f = "File";
                        cf8d44c12a49b8de3463008bfe92a0cfe.FileName = NewDir;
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
                c92ad6ca637077dc3eb44dbe260114aec.SelectedIndex = 0;
                c1093b832068bc425163473bd52558805 = 0;
                cf6113c073cc5da6951873a0339da273c.SelectedIndex = 0;
                cmbEmailType.SelectedIndex = 2;
                currentEmailType = 2;
         
                cf6113c073cc5da6951873a0339da273c.Enabled = false;
                cf6113c073cc5da6951873a0339da273c.Visible = false;
                txtDirLocation.Text = System.Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                cf8d44c12a49b8de3463008bfe92a0cfe.InitialDirectory = txtDirLocation.Text;
                
                cc623479d3a76e2eb235bac5b62b4378f = "";

                {
                    string NewDir;
                    DateTime Now = DateTime.Now;
                    NewDir = Now.ToString("MM_dd_yyyy_HHmmss");
                    string NewFileStructure = string.Empty;
                    NewFileStructure = "ExportedData\\PSTConverter_" + NewDir;
                    cf8d44c12a49b8de3463008bfe92a0cfe.FileName = NewFileStructure;
                    txtDirLocation.Text = txtDirLocation.Text + "\\" + NewFileStructure;
                }

            }
            catch
            {
            }
            return true;
        }
        #endregion
    }
}
