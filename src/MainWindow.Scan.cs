#region Namespaces

using System;
using System.Net.Mail;
using System.Diagnostics;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using ICSharpCode.SharpZipLib.Zip;
using Aspose.Email;


#endregion

namespace OLMConverterWizard
{
    public partial class MainWindow : Form
    {
        #region Open Readme File

        private void ReadMeLink_Click(object sender, EventArgs e)
        {
            if (File.Exists("README.txt") == true)
            {
                // The README opens with the shell's default program, and the list is rebuilt only
                // after that program closes. Start can return null when the shell reuses a running
                // process, and then there is nothing to wait for.
                Process process = Process.Start("README.txt", strReadMeArguments);
                if (process != null)
                    process.WaitForExit();

                WorkerRemoveIfSame();
                WorkerPopulateList();
            }
        }

        #endregion

        #region Credit Llink 

        private void Credit_Click(object sender, EventArgs e)
        {
            // Texts.Credit is handed to the shell, so it opens in whatever program is registered
            // for it.
            Process.Start (new ProcessStartInfo(Texts.Credit));
        }

        #endregion

        #region Tree Node
        /// <summary>
        /// Leaves the new node in the field tn for the caller. When the tree is empty, the given
        /// parent is ignored and the node becomes the selected root, so a null parent is only valid
        /// then.
        /// </summary>
        public void AddTreeNode(TreeNode treeNodes, string strSource, int iImage, int yImage)
        {
            lblScanStatus.Text = strSource + Texts.ScanningFolders;

            if (tvFolderview.Nodes.Count == 0)
            {
                tn = tvFolderview.Nodes.Add(strSource, strSource, iImage, yImage);
                tvFolderview.SelectedNode = tvFolderview.Nodes[0];
                tvFolderview.Focus();
            }
            else
            {
                tn = treeNodes.Nodes.Add(strSource, strSource, iImage, yImage);
            }

            tvFolderview.ExpandAll();
        }
        #endregion

        #region Search OLM File

        void WorkerSearchOlm(string sDir, TreeNode treeNodes)
        {
            try
            {
                string strFile = string.Empty;

                String[] files = Directory.GetFiles(sDir, "*.*", SearchOption.TopDirectoryOnly);
                for (int i = 0; i < files.Length; i++)
                {
                    if (bStopSearch == true)
                    { break; }

                    strFile = files[i];
                    if (strFile.ToLower().EndsWith(".olm"))
                    {
                        iLoop += 1;
                        // iLoop is a field reset only in FillTree, so it counts .olm files across
                        // all recursive calls. When the limit is hit, return leaves this directory
                        // without scanning its subdirectories. The first branch allows one archive
                        // and the second allows up to 100.
                        if (bDisableTopMost == false && bbDisableTopMost == false && iLoop > 1)
                        {
                            string s11 = Texts.LoadAttachment;
                            DialogResult dlgresult = TopMostMessageBox.Show(s11, strCommonForMsgBoxes);
                            return;
                        }
                        else if (bbDisableTopMost == true && bNoViewLimit == false && bDisableTopMost == false && iLoop > 100)
                        {
                            string m = Texts.MaxView;
                            TopMostMessageBox.Show(m, strCommonForMsgBoxes);
                            return;
                        }

                        string strOlmFile = string.Empty;
                        // This keeps only the file name. With no separator it stays empty, and the
                        // node gets an empty label.
                        int iFound = strFile.LastIndexOf(Path.DirectorySeparatorChar);
                        if (iFound != -1)
                        {
                            strOlmFile = strFile.Substring(iFound + 1);
                        }

                        // This runs on the scan worker thread, so node creation is marshalled to
                        // the UI thread. Invoke waits for it to finish, which is why tn is already
                        // set on the next line.
                        tvFolderview.Invoke(new AddTreeNodeDelegate(AddTreeNode), new Object[] { treeNodes, strOlmFile, 19, 20 });

                        // tn is a shared field that every AddTreeNode call overwrites, including
                        // the nested calls from WorkerCreateNode. The archive node must be
                        // captured here, before those calls run.
                        TreeNode tn1 = tn;

                        System.IO.Stream inputStream = System.IO.File.OpenRead(strFile);
                        ZipInputStream zipFile = new ZipInputStream(inputStream);
                        // The loop body reads each entry and then advances. Any read failure
                        // therefore goes through the same catch path that marks the archive as
                        // damaged.
                        ZipEntry item = new ZipEntry(string.Empty); // read the first entry in the loop, where a bad archive is marked
                        while (item != null && bStopSearch != true)
                        {
                            try
                            {
                                String name = item.Name;
                                if (item.IsDirectory && name.IndexOf("da448ff", 0) == -1)
                                {
                                    WorkerCreateNode(item.Name, tn1);
                                }
                                item = zipFile.GetNextEntry();
                            }
                            catch
                            {
                                // A failed entry gets one more attempt to move to the next entry.
                                // Only a second consecutive failure ends the archive, so a single
                                // bad entry does not hide the folders after it.
                                try
                                {
                                    item = zipFile.GetNextEntry();
                                }
                                catch
                                {
                                    // tn is the last node any AddTreeNode call produced, possibly
                                    // a folder inside this archive, while tn1 is the archive node.
                                    // Both are shown in bold red so the damage is visible at both
                                    // levels.
                                    tvFolderview.Invoke(new MethodInvoker(delegate
                                    {
                                        tn.ForeColor = Color.Red;
                                        tn1.ForeColor = Color.Red;
                                        Font redFont = new Font(tvFolderview.Font, FontStyle.Bold);
                                        tn1.NodeFont = redFont;
                                        tn.NodeFont = redFont;
                                    }));
                                    break;
                                }
                            }
                        }
                        inputStream.Close();
                    }
                }

                strFile = string.Empty;
                String[] drs = Directory.GetDirectories(sDir, "*.*", SearchOption.TopDirectoryOnly);
                for (int i = 0; i < drs.Length; i++)
                {
                    strFile = drs[i];
                    string strOlmFile = string.Empty;

                    int iFound = strFile.LastIndexOf(Path.DirectorySeparatorChar);
                    if (iFound != -1)
                    {
                        strOlmFile = strFile.Substring(iFound + 1);
                    }

                    // A subdirectory that cannot be listed is treated as empty and skipped instead
                    // of ending the whole scan.
                    String[] folderFiles = new String[0];
                    try
                    {
                        folderFiles = Directory.GetFiles(strFile, "*.*", SearchOption.AllDirectories);
                    }
                    catch
                    { }
                    if (folderFiles.Length > 0)
                    {
                        bool bOlmFileExist = false;
                        // Only subdirectories with an .olm file somewhere below them get a node.
                        // The recursive call then checks each level separately.
                        for (int sTemp = 0; sTemp < folderFiles.Length; sTemp++)
                        {
                            string fileExt = folderFiles[sTemp];
                            if (fileExt.ToLower().EndsWith(".olm"))
                            {
                                bOlmFileExist = true;
                                break;
                            }
                        }


                        if (bOlmFileExist == true)
                        {
                            tvFolderview.Invoke(new AddTreeNodeDelegate(AddTreeNode), new Object[] { treeNodes, strOlmFile, 6, 6 });
                            TreeNode tn1 = tn;

                            WorkerSearchOlm(strFile, tn1);
                        }
                    }
                }
            }
            catch
            { }
        }
        #endregion

        #region Match Tree Node To File Path
        /// <summary>
        /// Turns a '/'-separated archive folder path into nested nodes, one per segment. For
        /// "Accounts/Inbox/", "Accounts" is added or reused under the parent, then "Inbox/" is
        /// handled under it, and the empty remainder stops the recursion.
        /// </summary>
        private void WorkerCreateNode(string strOlmFolderNode, TreeNode treeNodeCollection)
        {
            try
            {
                string strObj = string.Empty;
                bool b = true;

                do
                {
                    int iFound = strOlmFolderNode.IndexOf('/', 0);
                    if (iFound != -1)
                    {
                        b = true;
                        strObj = strOlmFolderNode.Substring(0, iFound);
                    }
                    else
                    {
                        b = false;
                        strObj = strOlmFolderNode;
                    }

                    string strMapipath = strObj;

                    int type = 6;

                    // Matching uses substrings, and the first matching branch wins. A segment
                    // containing both "inbox" and "sent" gets image 3. Any segment with no match
                    // keeps the generic folder image 6.
                    if (strMapipath.ToLower().Trim().Contains("inbox")
                        || strMapipath.ToLower().Trim().Contains("14f1e30d-1209-49ce-afbb-90f96002e65e")
                        || strMapipath.ToLower().Trim().Contains("1bc3ef2f-40fb-4b44-9605-c2b7cdff5400")
                        || strMapipath.ToLower().Trim().Contains("b388c4f0-ca3f-4ef4-bc14-ec8a975112e2")
                        || strMapipath.ToLower().Trim().Contains("b7441a04-6a41-472f-8eb6-c65ce29f2350"))
                    {
                        type = 3; // Inbox기본메일함
                    }
                    else if (strMapipath.ToLower().Trim().Contains("sent")
                        || strMapipath.ToLower().Trim().Contains("ec691ee1-fd4c-4d92-bc30-153407656c5a"))
                    {
                        type = 2; // 보낸메일 
                    }
                    else if (strMapipath.ToLower().Trim().Contains("cc53d408-3ee8-4e46-8af1-3b136793332d"))
                    {
                        type = 4; // Trash
                    }
                    else if (strMapipath.ToLower().Trim().Contains("drafts"))
                    {
                        type = 5; // Drafts
                    }
                    else if (strMapipath.ToLower().Trim().Contains("junk"))
                    {
                        type = 8; // spam
                    }
                    else if (strMapipath.ToLower().Trim().Contains("outbox"))
                    {
                        type = 17; // outbox
                    }
                    else if (strMapipath.ToLower().Trim().Contains("my contacts"))
                    {
                        type = 13; // MyContacts
                    }
                    else if (strMapipath.ToLower().Trim().Contains("attachments"))
                    {
                        type = 18; // Attachments
                    }

                    TreeNode tn1 = null;
                    // AddTreeNode uses the text as the node key. Segments shared by several
                    // entries therefore reuse one node instead of creating duplicates.
                    if (treeNodeCollection.Nodes.ContainsKey(strMapipath) == false)
                    {
                        tvFolderview.Invoke(new AddTreeNodeDelegate(AddTreeNode), new Object[] { treeNodeCollection, strMapipath, type, type });
                        tn1 = tn;
                    }
                    else
                        tn1 = treeNodeCollection.Nodes[strMapipath];

                    if (b == true)
                    {

                        // Drops the segment just handled together with its '/'. For
                        // "Accounts/Inbox/" the remainder is "Inbox/".
                        strObj = strOlmFolderNode.Remove(0, (iFound + 1));
                        if (strObj.Length > 0)
                        {
                            // The recursive call handles every remaining segment, so this level
                            // stops after it.
                            WorkerCreateNode(strObj, tn1);
                            break;
                        }
                        else
                        {
                            b = false;
                        }
                    }
                } while (b == true);
            }
            catch (Exception ex)
            {

            }
        }

        #endregion

        #region Populate Tree List

        public void FillTree()
        {
            #region Create Support Directories

            // The attachments folder under TMP_PATH starts empty on every scan. Failures here are
            // ignored, and the scan still runs.
            string s = TMP_PATH;
            s += "\\attachments";

            try
            {
                bool bPathExisted = Directory.Exists(s);
                if (bPathExisted == false)
                {
                    Directory.CreateDirectory(s);
                }
                else
                {
                    Directory.Delete(s, true);
                    Directory.CreateDirectory(s);
                }
            }
            catch
            { }
            #endregion

            try
            {
                // The folder path scan is used unless files were chosen through the Browse dialog.
                if (bTxtBrowse == false)
                {
                    iLoop = 0;
                    tvFolderview.Invoke(new AddTreeNodeDelegate(AddTreeNode), new Object[] { null, strSourceDirectory, 0, 0 });
                    TreeNode tn = this.tn;

                    WorkerSearchOlm(txtboxSourcePath.Text, tn);

                    WorkerEndScan();
                }
                else
                {
                    string strOlmFile = string.Empty;

                    string[] fileNames = this.openFileDialog1.FileNames;
                    int iCount = fileNames.Length;

                    // Unlike the folder scan, the dialog path limits the selection to the first 1
                    // or 100 files instead of stopping.
                    if (bDisableTopMost == false && bbDisableTopMost == false && iCount > 1)
                    {
                        string s11 = Texts.LoadAttachment;
                        DialogResult dlgresult = TopMostMessageBox.Show(s11, strCommonForMsgBoxes);
                        iCount = 1;
                    }
                    else if (bbDisableTopMost == true && bNoViewLimit == false && bDisableTopMost == false && iCount > 100)
                    {
                        string m = Texts.MaxView;
                        TopMostMessageBox.Show(m, strCommonForMsgBoxes);
                        iCount = 100;
                    }

                    // fileNames is non-empty here and iCount never exceeds its length, so the
                    // do-while body and fileNames[0] are in range.
                    if (fileNames.Length > 0)
                    {
                        string strRootDir = string.Empty;
                        int iFound1 = fileNames[0].LastIndexOf(Path.DirectorySeparatorChar);
                        if (iFound1 != -1)
                        {
                            strRootDir = fileNames[0].Substring(0, (iFound1 + 1));
                            strSourceDirectory = fileNames[0].Substring(0, iFound1);

                            tvFolderview.Invoke(new AddTreeNodeDelegate(AddTreeNode), new Object[] { null, strSourceDirectory, 0, 0 });
                            TreeNode tn = this.tn;
                            int i = 0;
                            do
                            {
                                strOlmFile = fileNames[i];
                                string strOlmFile1 = string.Empty;
                                int iFound = strOlmFile.LastIndexOf(Path.DirectorySeparatorChar);
                                if (iFound != -1)
                                {
                                    strOlmFile1 = strOlmFile.Substring(iFound + 1);
                                }

                                // The label drops a lowercase ".olm" extension, so "Archive.olm"
                                // becomes "Archive". Names of five characters or fewer keep their
                                // extension.
                                if (strOlmFile1.Length > 5)
                                {
                                    String strExt = strOlmFile1.Substring((strOlmFile1.Length) - 5, 5);
                                    if (strExt == ".olm")
                                        strOlmFile1 = strOlmFile1.Replace(".olm", "");
                                }

                                tvFolderview.Invoke(new AddTreeNodeDelegate(AddTreeNode), new Object[] { tn, strOlmFile1, 19, 20 });
                                TreeNode tn11 = this.tn;

                                System.IO.Stream inputStream = System.IO.File.OpenRead(strOlmFile);
                                ZipInputStream zipFile = new ZipInputStream(inputStream);
                                ZipEntry item = new ZipEntry(string.Empty); // read the first entry in the loop, where a bad archive is marked
                                while (item != null && bStopSearch != true)
                                {
                                    try
                                    {
                                        String name = item.Name;
                                        if (item.IsDirectory && name.IndexOf("da448ff", 0) == -1)
                                        {
                                            WorkerCreateNode(item.Name, tn11);
                                        }
                                        item = zipFile.GetNextEntry();
                                    }
                                    catch
                                    {
                                        try
                                        {
                                            item = zipFile.GetNextEntry();
                                        }
                                        catch
                                        {
                                            tvFolderview.Invoke(new MethodInvoker(delegate
                                            {
                                                this.tn.ForeColor = Color.Red;
                                                tn11.ForeColor = Color.Red;
                                                Font redFont = new Font(tvFolderview.Font, FontStyle.Bold);
                                                tn11.NodeFont = redFont;
                                                this.tn.NodeFont = redFont;
                                            }));
                                            break;
                                        }
                                    }
                                }
                                inputStream.Close();
                                ++i;
                            } while (i < iCount);
                        }

                        openFileDialog1.FileName = fileNames[0];
                        strPrevFile = openFileDialog1.FileName;
                        WorkerEndScan();
                    }
                }
            }
            catch (System.Exception ex)
            {
                TopMostMessageBox.Show(ex.Message, strCommonForMsgBoxes);
                WorkerEndScan();
            }
        }
        #endregion

        #region Enable or Disable Browse and Refresh Buttons

        private void WorkerEndScan()
        {
            object[] myOjCollection = new object[0];

            try
            {
                // Calls from the worker thread re-enter this method on the UI thread before
                // touching any control.
                if (this.tvFolderview.InvokeRequired == true)
                {
                    this.Invoke(new WorkerEndScanDelegate(WorkerEndScan), myOjCollection);
                }
                else
                {
                    this.cmdRefresh.Visible = false;
                    // The flag is cleared here so a stop request from the last scan does not
                    // cancel the next one straight away.
                    bStopSearch = false;
                    this.pictureBox13.Visible = false;

                    // Nodes are sorted by text after scanning, so the display order does not
                    // follow the order of files or archive entries.
                    tvFolderview.Sort();

                    if (tvFolderview.Nodes.Count > 0)
                    {
                        // With a tree present, the root node's full path becomes strPrevFile.
                        // Otherwise the source directory is used.
                        strPrevFile = tvFolderview.Nodes[0].FullPath;
                        tvFolderview.ExpandAll();
                        tvFolderview.SelectedNode = tvFolderview.Nodes[0];
                        tvFolderview.Focus();
                    }
                    else
                    {
                        strPrevFile = strSourceDirectory;
                        tvFolderview.ExpandAll();
                        tvFolderview.Focus();
                    }
                }
            }
            catch
            { }
        }

        #endregion

        #region TreeView Populator

        /// <summary>
        /// FillTree reports its own errors in a message box. Anything else that escapes is ignored,
        /// so the worker always completes.
        /// </summary>
        private void TreeWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                FillTree();
            }
            catch
            {
            }
        }

        #endregion

        #region Search OLM Button

        private void cmdBrowse_Click(object sender, EventArgs e)
        {
            try
            {
                fileList.Clear();

                DialogResult result = openFileDialog1.ShowDialog();

                if (result != DialogResult.Cancel)
                {
                    bTxtBrowse = true;

                    string[] fileNames = this.openFileDialog1.FileNames;
                    int iCount = fileNames.Length;

                    if (iCount > 0)
                    {
                        int iFound = fileNames[0].LastIndexOf(Path.DirectorySeparatorChar);
                        if (iFound != -1)
                        {
                            string strRootDir = fileNames[0].Substring(0, iFound);
                            txtboxSourcePath.Text = strRootDir;
                        }
                    }
                }
            }
            catch
            {
                pictureBox13.Visible = false;
            }
        }

        #endregion

        #region Check if task is success

        /// <summary>
        /// bStopSearch is polled between files and between archive entries. Answering Yes ends the
        /// scan at the next check, and No clears any earlier request.
        /// </summary>
        private void btnStopScan_Click(object sender, EventArgs e)
        {
            string nStr = "You are importing third party OLM archive(s), would you like to try the import even through there are potentially products or tools out of our control \r\n\r\n/Import and follow whether the email archive is imported successfully";
            MessageBoxButtons buttons = MessageBoxButtons.YesNo;
            DialogResult result;
            result = MessageBox.Show(nStr, strCommonForMsgBoxes, buttons, MessageBoxIcon.Question);
            if (result == DialogResult.Yes) bStopSearch = true;
            else bStopSearch = false;
        }

        #endregion

        #region 

        private void cboFolderType_SelectedIndexChanged(object sender, EventArgs e)
        {
            iComboSelect = cboFolderType.SelectedIndex;
        }

        #endregion

        #region 

        private void comboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            iRad = comboBox1.SelectedIndex;
            // radioButton6 is offered only when myepoche is checked and "All folders(Mailboxes)"
            // (index 0) is selected.
            if (myepoche.Checked && iRad == 0) radioButton6.Visible = true;
            else radioButton6.Visible = false;
        }

        #endregion

        #region 

        private void CmdBack_Click(object sender, EventArgs e)
        {
            radioButton6.Visible = false;
            textBox1.Visible = true;
            textBox1.Enabled = true;
            label11.Visible = true;
            label11.Enabled = true;
            pictureBox10.Visible = true;
            comboBox1.Visible = false;
        }

        #endregion

        #region 

        private void CmdConvert_Click(object sender, EventArgs e)
        {
            textBox1.Visible = false;
            radioButton2.Visible = true;
            textBox2.Visible = true;
            radioButton3.Visible = true;
            radioButton4.Visible = false;
            radioButton5.Visible = false;
            textMBox.Visible = false;
            checBx1.Visible = false;
            cmbDel.Visible = false;
            cboFolderType.Visible = false;
            comboBox3.Visible = false;
            label11.Visible = false;
            pictureBox10.Visible = false;

            comboBox1.Visible = true;
            comboBox1.Items.Clear();
            comboBox1.Items.Add("All folders(Mailboxes)");
            comboBox1.Items.Add("Inbox");
            comboBox1.Items.Add("Sent Items");
            comboBox1.Items.Add("Drafts");
            comboBox1.Items.Add("Junk Email");
            comboBox1.SelectedIndex = 0;
            DateTime d2 = DateTime.Now;
            // The short date format follows the current culture. Only '/' is replaced, so
            // separators such as '.' or '-' stay in the folder name.
            String sPath = d2.ToString("d").Replace('/', '_');
            String strOutputPath;
            strOutputPath = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            strOutputPath += @"\OLM2MBOX_" + sPath;
            textBox2.Text = strOutputPath;
            strCheckBox = "None";

            textBox1.Enabled = false;
            label11.Visible = false;
            comboBox1.Visible = true;
            // The option list is rebuilt and set back to its first item, "All folders(Mailboxes)".
            comboBox1.Items.Clear();
            comboBox1.Items.Add("All folders(Mailboxes)");
            comboBox1.Items.Add("Inbox");
            comboBox1.Items.Add("Sent Items");
            comboBox1.Items.Add("Drafts");
            comboBox1.Items.Add("Junk Email");
            comboBox1.SelectedIndex = 0;

            // radioButton6 is shown here whether or not myepoche is checked.
            radioButton6.Visible = true;
        }

        #endregion

    }
}
