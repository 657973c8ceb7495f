using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Aspose.Email.Storage.Pst;
using ICSharpCode.SharpZipLib.Zip;

namespace OLMConverterWizard
{
    public partial class MainWindow : Form
    {
        #region Private Fields

        /// <summary>
        /// The node the scan added last.
        /// </summary>
        TreeNode tn;

        /// <summary>
        /// How many archives the scan has listed.
        /// </summary>
        int iLoop = 0;

        /// <summary>
        /// Whether the user stopped the scan.
        /// </summary>
        bool bStopSearch = false;

        /// <summary>
        /// Whether the source was picked as .olm files rather than as a folder.
        /// </summary>
        bool bTxtBrowse = false;

        /// <summary>
        /// The source scanned last.
        /// </summary>
        string strPrevFile = string.Empty;

        /// <summary>
        /// Arguments for the README viewer.
        /// </summary>
        string strReadMeArguments = string.Empty;

        /// <summary>
        /// Files picked in the file dialog.
        /// </summary>
        List<string> fileList = new List<string>();

        /// <summary>
        /// Details of the folders of the source.
        /// </summary>
        List<string> folderdetailscollections = new List<string>();

        bool tvFoldersError = false;

        int iComboSelect = 0;

        int iRad = 0;

        string strCheckBox = string.Empty;

        string strDestinationMarker = string.Empty;

        /// <summary>
        /// Whether a backup of the log is wanted.
        /// </summary>
        bool backupSelected = false;

        bool directoryLocation = false;

        string directoryNameforGmailtest = string.Empty;

        /// <summary>
        /// The file name offered for the output.
        /// </summary>
        string filesavedialog = string.Empty;

        /// <summary>
        /// The Outlook version picked.
        /// </summary>
        int selectedOutlookVersion = 0;

        /// <summary>
        /// The contact format: 0 vCard, 1 to 4 the CSV formats.
        /// </summary>
        int iContactExportFormat = 0;

        /// <summary>
        /// The mbox file being written.
        /// </summary>
        string mboxFilePath = string.Empty;

        /// <summary>
        /// How many messages the mbox file held before this run.
        /// </summary>
        int totalItemExist = 0;

        /// <summary>
        /// Whether the current item is to be skipped.
        /// </summary>
        bool bSkipCurrentItem = false;

        /// <summary>
        /// The mailbox folder the upload goes under.
        /// </summary>
        string strImapPath = string.Empty;

        /// <summary>
        /// The folder that holds the extracted attachments.
        /// </summary>
        string outputFolderPath = string.Empty;

        /// <summary>
        /// The output type: the saving type of ReadFolderStructure.
        /// </summary>
        int currentEmailType = 0;

        /// <summary>
        /// The item being converted, as shown.
        /// </summary>
        string currentFileName = string.Empty;

        /// <summary>
        /// The program's folder, which holds the templates.
        /// </summary>
        string strApplicationDirectory = Application.StartupPath;

        /// <summary>
        /// The work folder under the temp folder.
        /// </summary>
        string TMP_PATH = string.Empty;

        /// <summary>
        /// The file naming choice.
        /// </summary>
        int iFileNameFormat = 0;

        /// <summary>
        /// Whether an existing PST file is overwritten.
        /// </summary>
        bool bOverwriteExistingPst = false;

        int iErrorCount = 0;

        /// <summary>
        /// How many contacts were written.
        /// </summary>
        int iContactCount = 0;

        /// <summary>
        /// The node of this machine's source folder.
        /// </summary>
        TreeNode tvLocalDir;

        /// <summary>
        /// "File" when the output is a file rather than a folder.
        /// </summary>
        string strOutputKind = string.Empty;

        /// <summary>
        /// Trial: 25 items a folder.
        /// </summary>
        bool bIsDemoVersion = true;

        /// <summary>
        /// Registered: no limit on the archives listed.
        /// </summary>
        bool bDisableTopMost = false;

        /// <summary>
        /// Registered: up to 100 archives listed.
        /// </summary>
        bool bbDisableTopMost = false;

        /// <summary>
        /// Registered: no limit on the archives viewed.
        /// </summary>
        bool bNoViewLimit = false;

        #endregion Private Fields

        #region Conversion

        /// <summary>
        /// Converts the selected archives to the chosen output type. Runs on cancelProcess.
        /// </summary>
        private void ProcessFiles()
        {
            // Every path that reaches the end resets the form through StartMe, but the early
            // returns below skip it. On an error the PST is closed first so its file is released.
            try
            {
                // Clear any cancel left from an earlier run so this one is not stopped at once.
                isProcessCancelled = false;
                // The naming choice is read once, so changing the box during the run has no effect
                // on it.
                iFileNameFormat = cmbFileNaming.SelectedIndex;
                UpdateProgress(-1);

                if (currentEmailType == 11 && Client == null)
                {
                    //Sign in first; the sign-in starts this run again.
                    cancelProcess = new System.Threading.Thread(ProcessFiles);
                    office365Worker.RunWorkerAsync();
                    // Returning here skips StartMe, so the form is not reset while the sign-in is
                    // pending.
                    return;
                }

                // Type 2 has its own path: one folder per archive, then a zip of the output and
                // its own messages.
                if (currentEmailType == 2)
                {
                    ConvertToMessageFiles();
                }
                else
                {
                    string strOutputPath = txtDirLocation.Text;
                    // Type 0 writes every archive into one PST file at the output path.
                    if (currentEmailType == 0)
                    {
                        if (File.Exists(strOutputPath))
                        {
                            // Setting the text to "Convert" makes the handler ask the overwrite
                            // question. Invoke waits for the answer, so bOverwriteExistingPst is
                            // set before it is read below.
                            this.Invoke(new MethodInvoker(delegate
                            {
                                btnCvt_ImportOLM.Text = "Convert";
                                btnCvt_ImportOLM_Click(this, EventArgs.Empty);
                            }));
                            // Without consent the existing file is left as it is and the run ends
                            // here.
                            if (!bOverwriteExistingPst)
                            {
                                TopMostMessageBox.Show("The PST file exists and was left as it was.", strCommonForMsgBoxes);
                                StartMe();
                                return;
                            }
                            // The old file goes first so Create starts a new Unicode PST at the
                            // same path.
                            File.Delete(strOutputPath);
                        }
                        pstStorage = PersonalStorage.Create(strOutputPath, FileFormatVersion.Unicode);
                    }

                    // Cancelling is checked only between archives.
                    for (int fileLoop = 0; fileLoop < srcMboxFiles.Count && !isProcessCancelled; fileLoop++)
                    {
                        // Only type 0 has a PST, so every other type gets a null root folder.
                        ReadFolderStructure(currentEmailType, pstStorage == null ? null : pstStorage.RootFolder,
                            strOutputPath, srcMboxFiles[fileLoop].ToString(), "");
                        Increment(1);
                    }

                    if (pstStorage != null)
                    {
                        // Clearing the field after Dispose keeps the catch from disposing it twice
                        // and makes the next run start without a store.
                        pstStorage.Dispose();
                        pstStorage = null;
                    }

                    CompleteProgress();
                    if (isProcessCancelled)
                        TopMostMessageBox.Show("The conversion was cancelled.", strCommonForMsgBoxes);
                    else
                        TopMostMessageBox.Show("The conversion is complete: " + strOutputPath, strCommonForMsgBoxes);
                }
            }
            catch (Exception exception)
            {
                if (pstStorage != null)
                {
                    pstStorage.Dispose();
                    pstStorage = null;
                }
                MessageBox.Show(exception.Message, strCommonForMsgBoxes);
            }
            StartMe();
        }

        /// <summary>
        /// Makes screen 4 ready: the default output of the chosen type for the selected archives.
        /// </summary>
        private void PrepareOutputScreen()
        {
            cmbEmailType_SelectedIndexChanged(cmbEmailType, EventArgs.Empty);
        }

        /// <summary>
        /// Shows how many items of the current folder are done.
        /// </summary>
        private void UpdateProcessedCount(int count)
        {
            PerformUpdate(currentFileName + " - " + count.ToString());
        }

        /// <summary>
        /// Moves the progress bar on by the given step; the closing steps pass negative codes.
        /// </summary>
        private void Increment(int step)
        {
            if (pbarProgress.InvokeRequired)
            {
                this.Invoke(new ProgressUpdate(Increment), new object[] { step });
                return;
            }
            // Math.Abs lets the negative codes still move the bar on; -3 moves it 3. The clamp
            // keeps Value within Maximum, which the setter requires. With Value 8 and Maximum 10,
            // a step of -3 gives 10.
            pbarProgress.Value = Math.Min(pbarProgress.Maximum, pbarProgress.Value + Math.Abs(step));
        }

        /// <summary>
        /// Fills the progress bar and shows that the conversion ended.
        /// </summary>
        private void CompleteProgress()
        {
            // Because of the clamp, stepping by Maximum always fills the bar, whatever its value
            // was.
            Increment(pbarProgress.Maximum);
            PerformProgress(-1);
        }

        /// <summary>
        /// Adds a line to the conversion log beside the program.
        /// </summary>
        private void CreateLogFile(string line)
        {
            // A log that cannot be written is ignored, so logging never ends a conversion.
            try
            {
                File.AppendAllText(strApplicationDirectory + "\\ConversionLogs.txt", line + Environment.NewLine);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Zips the folder into the given file, leaving out the zip files in it.
        /// </summary>
        private void compressDirectory(string folder, string zipFile)
        {
            // The filter leaves out every file ending in .zip, so the archive being written into
            // the same folder is not added to itself. Subfolders are included.
            new FastZip().CreateZip(zipFile, folder, true, @"-\.zip$");
        }

        /// <summary>
        /// Ends a cancelled process and resets the form.
        /// </summary>
        private void CancelRun(int errorCount)
        {
            isProcessCancelled = true;
            StartMe();
        }

        #endregion Conversion

        #region Source Tree

        /// <summary>
        /// Reads this machine's source folder off the UI thread.
        /// </summary>
        private void StartGetLocalDir()
        {
            // A background thread does not keep the process alive once the window closes.
            new System.Threading.Thread(GetLocalDir) { IsBackground = true }.Start();
        }

        /// <summary>
        /// Shows the node of this machine's source folder.
        /// </summary>
        private void ShowLocalDirTree()
        {
            // Clearing first keeps a single root node when this runs again.
            tvFolderview.Nodes.Clear();
            tvFolderview.Nodes.Add(tvLocalDir);
        }

        /// <summary>
        /// Clears the tree when the source is the one scanned last; true if it was.
        /// </summary>
        private bool WorkerRemoveIfSame()
        {
            // The comparison is exact and ordinal, so a path that differs only in case counts as a
            // new source.
            bool bIsSame = strPrevFile == txtboxSourcePath.Text;
            if (bIsSame)
                tvFolderview.Nodes.Clear();
            return bIsSame;
        }

        /// <summary>
        /// Scans the source again when the tree is empty.
        /// </summary>
        private void WorkerPopulateList()
        {
            // RunWorkerAsync throws while the worker is busy, so a scan already running is left
            // alone.
            if (tvFolderview.Nodes.Count == 0 && !treeWorker.IsBusy)
                treeWorker.RunWorkerAsync();
        }

        #endregion Source Tree
    }
}
