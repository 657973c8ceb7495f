using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace OLMConverterWizard
{
    public partial class MainWindow : Form
    {
        #region Constructor, Destructor, and Private Fields

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion Constructor, Destructor, and Private Fields

        #region Private Methods

        private void btnCvt_ImportOLM_Click(object sender, EventArgs e)
        {
            if (c2cc4478c3be07ab8750c957b44ef976c.Text == "Convert")
            {
                if (cancelProcess != null)
                {
                    cancelProcess.Suspend();
                }
                string msg = @"Do you want to overwrite if there is an existing PST file?" + Environment.NewLine
                    + Environment.NewLine + @"'Yes' to overwrite; 'No' to not overwrite.";
                MessageBoxButtons buttons = MessageBoxButtons.YesNo;
                DialogResult results = MessageBox.Show(msg, strCommonForMsgBoxes, buttons, MessageBoxIcon.Question);
                if (results == DialogResult.Yes)
                {
                    c1e4130bfaf90d8c22b4603f8d57f7fb1 = true;
                }
                else
                {
                    c1e4130bfaf90d8c22b4603f8d57f7fb1 = false;
                }
                if (cancelProcess != null)
                {
                    cancelProcess.Resume();
                }
            }
            else
            {
                if (cancelProcess != null)
                {
                    if (cancelProcess != null)
                        if (cancelProcess.IsAlive)
                            cancelProcess.Suspend();
                    string cancelingMsg = @"Canceling process. Please wait a moment.";
                    MessageBoxButtons cancelingButtons = MessageBoxButtons.OK;
                    DialogResult cancelingResults = MessageBox.Show(cancelingMsg, strCommonForMsgBoxes, cancelingButtons, MessageBoxIcon.Exclamation);
                    if (cancelProcess != null)
                        if (cancelProcess.IsAlive)
                            cancelProcess.Resume();
                }
                else
                {
                    string cancelMsg = @"Process is not completed. Do you want to cancel process?";
                    MessageBoxButtons cancelButtons = MessageBoxButtons.YesNo;
                    DialogResult cancelResults = MessageBox.Show(cancelMsg, strCommonForMsgBoxes, cancelButtons, MessageBoxIcon.Question);
                    if (cancelResults == DialogResult.Yes)
                    {
                        c52ca158611c0f16c8be16b0262410cbc--;
                        rerrorThread(c52ca158611c0f16c8be16b0262410cbc);
                    }
                }
            }
        }

        private void lblAspose_Click(object sender, EventArgs e)
        {
            Process.Start(new ProcessStartInfo("http://www.aspose.com/"));
        }

        private void GetLocalDir()
        {
            c966a021284a9a5782e5d62d9ad03beb5 = new TreeNode(Environment.MachineName, 0, 0);
            TreeNode curNode = new TreeNode(txtboxSourcePath.Text, 2, 2)
            {
                Tag = txtboxSourcePath.Text,
                Text = txtboxSourcePath.Text
            };
            curNode.Nodes.Add("");
            c966a021284a9a5782e5d62d9ad03beb5.Nodes.Add(curNode);
            Invoke(new MethodInvoker(ShowLocalDirTree));
        }

        private List<string> GetAllCheckedPaths(TreeNodeCollection nodes)
        {
            List<string> checkedPaths = new List<string>();

            if (nodes != null)
            {
                foreach (TreeNode node in nodes)
                {
                    if (node.Checked)
                    {
                        checkedPaths.Add(node.FullPath);
                    }
                    checkedPaths.AddRange(GetAllCheckedPaths(node.Nodes));
                }
            }
            return checkedPaths;
        }

        private void exitToolsStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void MainWindow_Load(object sender, EventArgs e)
        {
            c8ceee5a43ebf4268f509121fde0d811c = System.IO.Path.GetTempPath();
            try
            {
                string strYMDHMS;
                strYMDHMS = DateTime.Now.ToString("yyyy-MM-dd_HH-mm-ss");
                c8ceee5a43ebf4268f509121fde0d811c = c8ceee5a43ebf4268f509121fde0d811c + "OLM_MBOX_" + @"\PST_Temp_File" + strYMDHMS;
                try
                {
                    if (!Directory.Exists(c8ceee5a43ebf4268f509121fde0d811c))
                    {
                        DirectoryInfo PSTtmpPath = Directory.CreateDirectory(c8ceee5a43ebf4268f509121fde0d811c);
                    }
                    else
                    {
                        System.IO.Directory.Delete(c8ceee5a43ebf4268f509121fde0d811c, true);
                        DirectoryInfo PSTtmpPath = Directory.CreateDirectory(c8ceee5a43ebf4268f509121fde0d811c);
                    }
                }
                catch { }
                c8ceee5a43ebf4268f509121fde0d811c = c8ceee5a43ebf4268f509121fde0d811c + "\\";
            }
            catch { }

            DoLicense();
            IsNETAvailable();
            SetUIValues();
            StartGetLocalDir();
        }

        #endregion Private Methods
    }
}
