/*
 * Partial of the main form that handles disposal, the dual-purpose Convert/Cancel button, the
 * source-folder tree and form start-up. The button handler reads and writes state shared with the
 * conversion run: the cancelProcess thread, bOverwriteExistingPst and iErrorCount. On load, a
 * timestamped temp folder is prepared in TMP_PATH before licensing, UI setup and the directory
 * scan begin. The directory scan builds tvLocalDir and hands it to the UI thread through Invoke.
 */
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
            // The button caption selects the mode: "Convert" asks the overwrite question, and any
            // other caption is treated as a cancel request.
            if (btnCvt_ImportOLM.Text == "Convert")
            {
                if (cancelProcess != null)
                {
                    // The worker thread, if any, is paused while the modal dialog is open and
                    // resumed once the answer is stored.
                    cancelProcess.Suspend();
                }
                string msg = @"Do you want to overwrite if there is an existing PST file?" + Environment.NewLine
                    + Environment.NewLine + @"'Yes' to overwrite; 'No' to not overwrite.";
                MessageBoxButtons buttons = MessageBoxButtons.YesNo;
                DialogResult results = MessageBox.Show(msg, strCommonForMsgBoxes, buttons, MessageBoxIcon.Question);
                if (results == DialogResult.Yes)
                {
                    // Any answer other than Yes, including closing the dialog, leaves overwriting
                    // off.
                    bOverwriteExistingPst = true;
                }
                else
                {
                    bOverwriteExistingPst = false;
                }
                if (cancelProcess != null)
                {
                    cancelProcess.Resume();
                }
            }
            else
            {
                // While a worker thread exists, this branch only shows a notice between suspend
                // and resume and does not stop anything itself.
                if (cancelProcess != null)
                {
                    if (cancelProcess != null)
                        if (cancelProcess.IsAlive)
                            cancelProcess.Suspend();
                    string cancelingMsg = @"Canceling process. Please wait a moment.";
                    MessageBoxButtons cancelingButtons = MessageBoxButtons.OK;
                    MessageBox.Show(cancelingMsg, strCommonForMsgBoxes, cancelingButtons, MessageBoxIcon.Exclamation);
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
                        // Only a Yes answer reaches this decrement and the call to CancelRun.
                        iErrorCount--;
                        CancelRun(iErrorCount);
                    }
                }
            }
        }

        private void lblAspose_Click(object sender, EventArgs e)
        {
            // Opens the vendor site through the shell's default handler.
            Process.Start(new ProcessStartInfo("http://www.aspose.com/"));
        }

        private void GetLocalDir()
        {
            // The root node uses image index 0 and the source-path child uses index 2, which refer
            // to the tree's image list.
            tvLocalDir = new TreeNode(Environment.MachineName, 0, 0);
            TreeNode curNode = new TreeNode(txtboxSourcePath.Text, 2, 2)
            {
                Tag = txtboxSourcePath.Text,
                Text = txtboxSourcePath.Text
            };
            // The empty child gives the source node something to expand in the tree.
            curNode.Nodes.Add("");
            tvLocalDir.Nodes.Add(curNode);
            // Invoke runs ShowLocalDirTree on the UI thread, so this method can be called from a
            // background thread.
            Invoke(new MethodInvoker(ShowLocalDirTree));
        }

        /// <summary>
        /// Walks the tree depth-first and lists a checked parent before its descendants. Unchecked
        /// nodes are still searched. For example, checked "PC" with checked child "D:\mail" gives
        /// "PC", then "PC\D:\mail". Null input returns an empty list.
        /// </summary>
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
            TMP_PATH = System.IO.Path.GetTempPath();
            try
            {
                string strYMDHMS;
                strYMDHMS = DateTime.Now.ToString("yyyy-MM-dd_HH-mm-ss");
                // GetTempPath already ends in a separator, so this gives a path of the form
                // temp\OLM_MBOX_\PST_Temp_File followed by the timestamp. CreateDirectory also
                // creates the intermediate OLM_MBOX_ folder.
                TMP_PATH = TMP_PATH + "OLM_MBOX_" + @"\PST_Temp_File" + strYMDHMS;
                try
                {
                    if (!Directory.Exists(TMP_PATH))
                    {
                        Directory.CreateDirectory(TMP_PATH);
                    }
                    else
                    {
                        // An existing folder is removed and then recreated so the run starts with
                        // an empty folder.
                        System.IO.Directory.Delete(TMP_PATH, true);
                        Directory.CreateDirectory(TMP_PATH);
                    }
                }
                catch { }
                // The trailing separator is added even if creation failed, so later code can
                // append file names directly.
                TMP_PATH = TMP_PATH + "\\";
            }
            catch { }

            // Start-up runs in this order: license, .NET check, UI values, then the directory
            // scan.
            DoLicense();
            IsNETAvailable();
            SetUIValues();
            StartGetLocalDir();
        }

        #endregion Private Methods
    }
}
