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
                if (this.caafae57675a96fcd7ccaaf1744884752.InvokeRequired == false)
                {

                    if (percent == -1)
                    {
                        cbd692b21691e1ba0836a1b52e271b373.Visible = true;
                        cbd692b21691e1ba0836a1b52e271b373.Text = "Conversion Successful";
                        c285804d3f1fdbf7e21305af5d7b2a1e7.Visible = false;
                    }
                    else if (percent == -2)
                    {
                        cbd692b21691e1ba0836a1b52e271b373.Visible = true;
                        cbd692b21691e1ba0836a1b52e271b373.Text = "Conversion Failure";
                        c285804d3f1fdbf7e21305af5d7b2a1e7.Visible = false;
                    }
                    else if (percent == -3)
                    {
                        cbd692b21691e1ba0836a1b52e271b373.Visible = true;
                        cbd692b21691e1ba0836a1b52e271b373.Text = "Invalid path";
                    }
                    else
                    {
                        c285804d3f1fdbf7e21305af5d7b2a1e7.Visible = true;
                        cbd692b21691e1ba0836a1b52e271b373.Visible = true;

                        if (percent > 0)
                        {
                            c285804d3f1fdbf7e21305af5d7b2a1e7.Value = percent;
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
                if (this.cbd692b21691e1ba0836a1b52e271b373.InvokeRequired == true)
                {
                    ProgressUpdate p = new ProgressUpdate(PerformProgress);
                    this.Invoke(p, new object[] { percent });
                }
                else
                {
                    if (percent == -1)
                    {
                        cbd692b21691e1ba0836a1b52e271b373.Visible = true;
                        cbd692b21691e1ba0836a1b52e271b373.Text = "Conversion Successful";
                        c285804d3f1fdbf7e21305af5d7b2a1e7.Visible = false;
                    }
                    else if (percent == -2)
                    {
                        cbd692b21691e1ba0836a1b52e271b373.Visible = true;
                        cbd692b21691e1ba0836a1b52e271b373.Text = "Conversion Failure";
                        c285804d3f1fdbf7e21305af5d7b2a1e7.Visible = false;
                    }
                    else if (percent == -3)
                    {
                        cbd692b21691e1ba0836a1b52e271b373.Visible = true;
                        cbd692b21691e1ba0836a1b52e271b373.Text = "Invalid path";
                    }
                    else if (percent == 0)
                    {
                        cbd692b21691e1ba0836a1b52e271b373.Visible = true;
                        cbd692b21691e1ba0836a1b52e271b373.Text = "Terminating...";
                    }
                    else if (percent == 1)
                    {
                        cbd692b21691e1ba0836a1b52e271b373.Visible = true;
                        string outputPath = string.Empty;
                        outputPath = outputPath + "Conversion completed. Extracted attachments saved to " + "the Attachments folder.";
                        cbd692b21691e1ba0836a1b52e271b373.Text = outputPath;
                    }
                    else
                    {
                        if (percent > 1)
                        {
                            cbd692b21691e1ba0836a1b52e271b373.Visible = true;
                            string progressText = string.Empty;
                            progressText = progressText + "Processing... " + percent.ToString() + "%";
                            cbd692b21691e1ba0836a1b52e271b373.Text = progressText;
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
                if (this.caafae57675a96fcd7ccaaf1744884752.InvokeRequired == false)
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
                if (this.caafae57675a96fcd7ccaaf1744884752.InvokeRequired == false)
                {

                    c166ea381e8e2fab09e47c5e0629f3627 = null;
                    c5be6267f385f81687ebebbf78feca631.Text = "";
                    c6f5a399b61cccb99a037ca0fd017de0a.Enabled = true;
                    c285804d3f1fdbf7e21305af5d7b2a1e7.Visible = false;
                    cbd692b21691e1ba0836a1b52e271b373.Visible = false;
                    cbaab51e0b32be8f7fdce5bb85393e937.Visible = false;

                    c6f5a399b61cccb99a037ca0fd017de0a.Text = "Start";
                    c2cc4478c3be07ab8750c957b44ef976c.Text = "Exit";
                    c030bf62bb164324fb62ae1ccdc235b39 = false;
                    c1e4130bfaf90d8c22b4603f8d57f7fb1 = false;

                    c195598ce3c9a0b0125c13fd295fd11b0.Enabled = true;
                    if ((cce7d5944318d40e9b297c5c1185985cb.Checked == true || c9a21c9646540ddaf161f629c01d03733.Checked == true))
                    {
                        c4710243bed6819e6de58e64f0415d534.Enabled = true;
                        cce7d5944318d40e9b297c5c1185985cb.Enabled = true;
                        c9a21c9646540ddaf161f629c01d03733.Enabled = true;
                        c5be6267f385f81687ebebbf78feca631.Enabled = true;
                        c65db5a5bc44919dca7ffcfd6b4b2ca92.Enabled = true;
                    }
                    else
                    {
                        if (c72410397c4c005e165374b4b0e8bf953 == 0 || c72410397c4c005e165374b4b0e8bf953 == 5 || c72410397c4c005e165374b4b0e8bf953 == 12)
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

                        if (c72410397c4c005e165374b4b0e8bf953 == 2)
                        {
                            c64bc6ae351ac32878b21edfe8122eb89.Visible = false;
                            c1b64bf5eb2a1bf520d546ade43a4b985.Visible = false;
                            cf6113c073cc5da6951873a0339da273c.Visible = false;
                        }
                        if (c72410397c4c005e165374b4b0e8bf953 == 11)
                        {
                            Client = null;
                            
                            cc623479d3a76e2eb235bac5b62b4378f = "";
                            cf6113c073cc5da6951873a0339da273c.Visible = false;
                            c64bc6ae351ac32878b21edfe8122eb89.Visible = false;
                            ce3145bea359ee497a67130557d853774.Visible = false;
                            c763e12a2fe85938f792b8d10e825292a.Visible = false;
                            c5be6267f385f81687ebebbf78feca631.Visible = false;
                            c65db5a5bc44919dca7ffcfd6b4b2ca92.Visible = false;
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
                        c5be6267f385f81687ebebbf78feca631.Enabled = true;
                        c65db5a5bc44919dca7ffcfd6b4b2ca92.Enabled = true;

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
                    MessageBox.Show("Please enter the user name and password.", c02c8f6d2a0623216ef758a90b2c1ef65, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    StartMe();
                    return;
                }

                try
                {
                    ShowStatus(-1);
                    NetworkCredential credential = new NetworkCredential(c74a5c825bc1b01b89189c6428ea64481.Text, cb2b7640e2f4ab77266035f1adb92a17f.Text, "");
                    Client = EWSClient.GetEWSClient("https://outlook.office365.com/EWS/Exchange.asmx", credential);
                    Client.UseSlashAsFolderSeparator = true;
                    ccddb6d2ee389e9354e0409f72f9c6a9d = Client.GetMailboxInfo(c74a5c825bc1b01b89189c6428ea64481.Text);
                    if (Client == null)
                    {
                        MessageBox.Show("Unable to connect to the mailbox.", c02c8f6d2a0623216ef758a90b2c1ef65, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        StartMe();
                        return;
                    }
                }
                catch
                {
                    if (Client == null)
                    {
                        MessageBox.Show("Unable to connect to the mailbox.", c02c8f6d2a0623216ef758a90b2c1ef65, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        StartMe();
                        return;
                    }
                }

                StartConversion();
            }
            catch (Exception)
            {
                MessageBox.Show("Sign in failed. Please check your credentials.", c02c8f6d2a0623216ef758a90b2c1ef65, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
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
                if (this.caafae57675a96fcd7ccaaf1744884752.InvokeRequired == false)
                {
                    c6f5a399b61cccb99a037ca0fd017de0a.Enabled = true;
                    if (c166ea381e8e2fab09e47c5e0629f3627 != null)
                    {
                        c6f5a399b61cccb99a037ca0fd017de0a.Text = "Stop";
                        c2cc4478c3be07ab8750c957b44ef976c.Text = "Cancel";
                        c65db5a5bc44919dca7ffcfd6b4b2ca92.Enabled = false;
                        c74a5c825bc1b01b89189c6428ea64481.Enabled = false;
                        cb2b7640e2f4ab77266035f1adb92a17f.Enabled = false;
                    }
                    c166ea381e8e2fab09e47c5e0629f3627.Start();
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
                c5be6267f385f81687ebebbf78feca631.Text = "";
                c79ed35216569266a4c7b1858a6711263.SelectedPath = "";
                if (c79ed35216569266a4c7b1858a6711263.ShowDialog() == DialogResult.OK)
                {

                    DateTime Now = DateTime.Now;
                    string NewDir = Now.ToString("MM_dd_yyyy_HHmmss");

                    string DirName = c79ed35216569266a4c7b1858a6711263.SelectedPath;
                    DirName = DirName + "\\" + NewDir;

                    DirectoryInfo Dir = Directory.CreateDirectory(DirName);
                    c5be6267f385f81687ebebbf78feca631.Text = DirName;
                    cc623479d3a76e2eb235bac5b62b4378f = "";
                }
            }
            else
            {
                if (c72410397c4c005e165374b4b0e8bf953 != 0 && c72410397c4c005e165374b4b0e8bf953 != 12)
                {
                    if (c79ed35216569266a4c7b1858a6711263.ShowDialog() == DialogResult.OK)
                    {
                        DateTime Now = DateTime.Now;
                        string NewDir = Now.ToString("MM_dd_yyyy_HHmmss");

                        string DirName = c79ed35216569266a4c7b1858a6711263.SelectedPath;
                        DirName = DirName + "\\" + NewDir;

                        DirectoryInfo Dir = Directory.CreateDirectory(DirName);
                        c5be6267f385f81687ebebbf78feca631.Text = DirName;
                        cc623479d3a76e2eb235bac5b62b4378f = "";
                    }
            
                }

                else if (c72410397c4c005e165374b4b0e8bf953 == 12)
                {
                    DateTime Now = DateTime.Now;
                    string NewFileName = "ExportedData\\PSTConverter_"+Now.ToString("MM_dd_yyyy_HHmmss");
                    cf8d44c12a49b8de3463008bfe92a0cfe.FileName = NewFileName;
                    cf8d44c12a49b8de3463008bfe92a0cfe.Filter = "All files (*.*)|*.*";
                    if (cf8d44c12a49b8de3463008bfe92a0cfe.ShowDialog() == DialogResult.OK)
                    {
                        c5be6267f385f81687ebebbf78feca631.Text = cf8d44c12a49b8de3463008bfe92a0cfe.FileName;
                        cc623479d3a76e2eb235bac5b62b4378f = "File";
                    }
                }
                else if (c72410397c4c005e165374b4b0e8bf953 == 0)
                {
                    DateTime Now = DateTime.Now;
                    string NewDir = "ExportedData\\PSTConverter_"+Now.ToString("MM_dd_yyyy_HHmmss");
                    cf8d44c12a49b8de3463008bfe92a0cfe.FileName = NewDir;
                    if (cf8d44c12a49b8de3463008bfe92a0cfe.ShowDialog() == DialogResult.OK)
                    {
                        c5be6267f385f81687ebebbf78feca631.Text = cf8d44c12a49b8de3463008bfe92a0cfe.FileName;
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
                c195598ce3c9a0b0125c13fd295fd11b0.SelectedIndex = 2;
                c72410397c4c005e165374b4b0e8bf953 = 2;
         
                cf6113c073cc5da6951873a0339da273c.Enabled = false;
                cf6113c073cc5da6951873a0339da273c.Visible = false;
                c5be6267f385f81687ebebbf78feca631.Text = System.Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                cf8d44c12a49b8de3463008bfe92a0cfe.InitialDirectory = c5be6267f385f81687ebebbf78feca631.Text;
                
                cc623479d3a76e2eb235bac5b62b4378f = "";

                {
                    string NewDir;
                    DateTime Now = DateTime.Now;
                    NewDir = Now.ToString("MM_dd_yyyy_HHmmss");
                    string NewFileStructure = string.Empty;
                    NewFileStructure = "PSTConverter_" + "ExportedData\\PSTConverter_" + NewDir;
                    cf8d44c12a49b8de3463008bfe92a0cfe.FileName = NewFileStructure;
                    c5be6267f385f81687ebebbf78feca631.Text = c5be6267f385f81687ebebbf78feca631.Text + "\\" + NewFileStructure;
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
