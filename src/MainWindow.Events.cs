using System;
using System.Windows.Forms;
using System.IO;
using System.ComponentModel;
using System.Diagnostics;

namespace OLMConverterWizard
{
    public partial class MainWindow : Form
    {
        #region LinkLabel Events
        /// <summary>
        /// On Click event for Help with Install.
        /// </summary>
        /// <param name="sender">Referrer of event</param>
        /// <param name="e">Event args for mouse click</param>
        private void LinkLabelHelpWithIsuue_Click(object sender,
            LinkLabelLinkClickedEventArgs e)
        {
        }

        /// <summary>
        /// On Click event for Software licensing.
        /// </summary>
        /// <param name="sender">Referrer of event</param>
        /// <param name="e">Event args for mouse click</param>
        private void LinkLabelLicense_Click(object sender,
            LinkLabelLinkClickedEventArgs e)
        {
        }

        /// <summary>
        /// On Click event for How to install.
        /// </summary>
        /// <param name="sender">Referrer of event</param>
        /// <param name="e">Event args for mouse click</param>
        private void LinkLabelInstall_Click(object sender,
            LinkLabelLinkClickedEventArgs e)
        {
        }
        #endregion

        #region Button Events
        /// <summary>
        /// On Click event for btnSelectSource
        /// </summary>
        /// <param name="sender">Referrer of event</param>
        /// <param name="e">Event args for mouse click</param>
        private void btnSelectFileBackup_Click(object sender, EventArgs e)
        {
            // Any failure while picking the folder, including in the dialog itself, only hides
            // label_folders; no message is shown.
            try
            {
                // Clear the folder details prior to layout refresh
                folderdetailscollections.Clear();

                FolderSelect.FolderSelectDialog folderBrowser =
                    new FolderSelect.FolderSelectDialog();

                // ShowDialog returns false on cancel, which leaves the path box, tvFoldersError
                // and strSourceDirectory as they were.
                if (folderBrowser.ShowDialog())
                {
                    txtboxSourcePath.Text = folderBrowser.FileName;

                    // A newly chosen source starts with no folder-tree error.
                    tvFoldersError = false;
                    // The default branch of cmbEmailType_SelectedIndexChanged reads
                    // strSourceDirectory to work out an output folder, so it must hold the same
                    // path as the text box.
                    strSourceDirectory = folderBrowser.FileName;
                }
            }
            catch
            {
                label_folders.Visible = false;
            }
        }

        /// <summary>
        /// Click event of the output browse button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnBrowseOutput_Click(object sender, EventArgs e)
        {
            try
            {
                // Exceptions from LoadBaseFolder end up here and are shown as a warning box, so
                // the form stays open.
                LoadBaseFolder(sender, e);
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message, strCommonForMsgBoxes, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
        #endregion

        #region Treeview events
        /// <summary>
        /// After check event of the folder tree view.
        /// </summary>
        /// <param name="sender">Referrer of event</param>
        /// <param name="e">Event args for the tree view</param>
        private void tvFolderList_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // Expanding first lets the user see the children change state as the check spreads
            // down.
            e.Node.ExpandAll();

            // A leaf node has no children to change, so nothing else happens.
            if (e.Node.Nodes.Count != 0)
            {
                if (e.Node.Checked)
                {
                    // Change all of it's children to checked
                    CheckAllChildNodes(e.Node);
                }
                else
                {
                    // Change all of it's children to unchecked
                    UncheckAllChildNodes(e.Node);
                }
            }
        }

        /// <summary>
        /// Recursively enables checkboxes to all the child nodes
        /// </summary>
        /// <param name="treeNode">Parent node to iterate from</param>
        private void CheckAllChildNodes(TreeNode treeNode)
        {
            // Only direct children are set here. Each Checked assignment raises AfterCheck again
            // for that child, and that call handles the child's own children. This is how the
            // state reaches every level below.
            foreach (TreeNode node in treeNode.Nodes)
            {
                // The child copies the parent's state rather than a fixed true. With the identical
                // body in UncheckAllChildNodes, either helper gives the same result.
                node.Checked = treeNode.Checked;
            }
        }

        /// <summary>
        /// Recursively unchecks checkboxes to all the child nodes
        /// </summary>
        /// <param name="treeNode">Parent node to iterate from</param>
        private void UncheckAllChildNodes(TreeNode treeNode)
        {
            foreach (TreeNode node in treeNode.Nodes)
            {
                node.Checked = treeNode.Checked;
            }
        }
        #endregion

        #region Additional Options Eventss
        /// <summary>
        /// On click event of the additional options button
        /// </summary>
        /// <param name="sender">Referrer of event</param>
        /// <param name="e">Event args for mouse click</param>
        private void btnAdditionalOptions_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// On click event of help buttons
        /// </summary>
        /// <param name="sender">Referrer of event</param>
        /// <param name="e">Event args for mouse click</param>
        private void pictureBoxHelp_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// On click event of the back button
        /// </summary>
        /// <param name="sender">Referrer of event</param>
        /// <param name="e">Event args for mouse click</param>
        private void btnBack_Click(object sender, EventArgs e)
        {
            // Back does nothing on the first screen, or while cancelProcess is set.
            if (selectedOption > 1 && cancelProcess == null)
            {
                selectedOption = selectedOption - 1;
                // The screen numbers start at 1, so this never asks for screen 0.
                ShowScreenAtAnyMoment(selectedOption);
            }
        }

        /// <summary>
        /// On click event of the next button
        /// </summary>
        /// <param name="sender">Referrer of event</param>
        /// <param name="e">Event args for mouse click</param>
        private void btnNext_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// On click event of the toggle backward button
        /// </summary>
        /// <param name="sender">Referrer of event</param>
        /// <param name="e">Event args for mouse click</param>
        private void btnToggleBackward_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// On Paint event of the label
        /// </summary>
        /// <param name="sender">Referrer of event</param>
        /// <param name="e">Event args for paint event</param>
        private void Label_Paint(object sender, PaintEventArgs e)
        {
        }

        /// <summary>
        /// On click event of the toggle forward button
        /// </summary>
        /// <param name="sender">Referrer of event</param>
        /// <param name="e">Event args for mouse click</param>
        private void btnToggleForward_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// On Paint event of the label
        /// </summary>
        /// <param name="sender">Referrer of event</param>
        /// <param name="e">Event args for paint event</param>
        private void Label_Paint_1(object sender, PaintEventArgs e)
        {
        }

        /// <summary>
        /// Checked changed event of the PST folder checkbox
        /// </summary>
        /// <param name="sender">Referrer of event</param>
        /// <param name="e">Event args</param>
        private void ge_chkCreatePstFolder_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// On Paint event of the label
        /// </summary>
        /// <param name="sender">Referrer of event</param>
        /// <param name="e">Event args for paint event</param>
        private void Label_Paint_2(object sender, PaintEventArgs e)
        {
        }

        /// <summary>
        /// On Paint event of the label
        /// </summary>
        /// <param name="sender">Referrer of event</param>
        /// <param name="e">Event args for paint event</param>
        private void Label_Paint_3(object sender, PaintEventArgs e)
        {
        }

        /// <summary>
        /// On Paint event of the label
        /// </summary>
        /// <param name="sender">Referrer of event</param>
        /// <param name="e">Event args for paint event</param>
        private void Label_Paint_4(object sender, PaintEventArgs e)
        {
        }

        /// <summary>
        /// Checked changed event of the EML folder checkbox
        /// </summary>
        /// <param name="sender">Referrer of event</param>
        /// <param name="e">Event args</param>
        private void chkCreateEmlFolder_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// On Paint event of the label
        /// </summary>
        /// <param name="sender">Referrer of event</param>
        /// <param name="e">Event args for paint event</param>
        private void Label_Paint_5(object sender, PaintEventArgs e)
        {
        }

        /// <summary>
        /// File ok event of the file dialog
        /// </summary>
        /// <param name="sender">Referrer of event</param>
        /// <param name="e">Cancel event args</param>
        private void fileopenDialog_FileOk(object sender, CancelEventArgs e)
        {
        }

        /// <summary>
        /// Text changed event of the save location textbox
        /// </summary>
        /// <param name="sender">Referrer of event</param>
        /// <param name="e">Event args</param>
        private void txtDirLocation_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Text changed event of the source location textbox
        /// </summary>
        /// <param name="sender">Referrer of event</param>
        /// <param name="e">Event args</param>
        private void txt_Folderlocation_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// On click event of the folder tree view
        /// </summary>
        /// <param name="sender">Referrer of event</param>
        /// <param name="e">Event args for mouse click</param>
        private void tvFolderList_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// On click event of the preview button
        /// </summary>
        /// <param name="sender">Referrer of event</param>
        /// <param name="e">Event args for mouse click</param>
        private void btn_preview_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Selected index changed event of the contacts combo box
        /// </summary>
        /// <param name="sender">Referrer of event</param>
        /// <param name="e">Event args</param>
        private void com_Contacts_SelectedIndexChanged(object sender, EventArgs e)
        {
            // This stores the raw position in the list, so its meaning depends on the item order
            // in com_Contacts. It is -1 when nothing is selected.
            iContactExportFormat = com_Contacts.SelectedIndex;
        }

        /// <summary>
        /// On Paint event of the label
        /// </summary>
        /// <param name="sender">Referrer of event</param>
        /// <param name="e">Event args for paint event</param>
        private void Label_Paint_6(object sender, PaintEventArgs e)
        {
        }

        /// <summary>
        /// On click event of the main panel
        /// </summary>
        /// <param name="sender">Referrer of event</param>
        /// <param name="e">Event args for mouse click</param>
        private void panelMain_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// On click event of the logo
        /// </summary>
        /// <param name="sender">Referrer of event</param>
        /// <param name="e">Event args for mouse click</param>
        private void pictureBoxLogo_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Shown event of the window
        /// </summary>
        /// <param name="sender">Referrer of event</param>
        /// <param name="e">Event args</param>
        private void MainWindow_Shown(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Activated event of the window
        /// </summary>
        /// <param name="sender">Referrer of event</param>
        /// <param name="e">Event args</param>
        private void MainWindow_Activated(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// On click event of the close button
        /// </summary>
        /// <param name="sender">Referrer of event</param>
        /// <param name="e">Event args for mouse click</param>
        private void buttonClose_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// On click event of the minimize button
        /// </summary>
        /// <param name="sender">Referrer of event</param>
        /// <param name="e">Event args for mouse click</param>
        private void buttonMinimize_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// On click event of the title label
        /// </summary>
        /// <param name="sender">Referrer of event</param>
        /// <param name="e">Event args for mouse click</param>
        private void lblTitle_Click(object sender, EventArgs e)
        {
        }
        #endregion

        #region Web LinkLabel Events
        /// <summary>
        /// Opens the help page in the browser.
        /// </summary>
        /// <param name="sender">Referrer of event</param>
        /// <param name="e">Event args for mouse click</param>
        private void linkLabelHelp_LinkClicked(object sender,
            LinkLabelLinkClickedEventArgs e)
        {
            // A URL can only be started through the shell. This relies on
            // ProcessStartInfo.UseShellExecute being true, which is the .NET Framework default.
            Process.Start(new ProcessStartInfo
                ("http://www.vendor.example/page1"));
        }

        /// <summary>
        /// Opens the purchase page in the browser.
        /// </summary>
        /// <param name="sender">Referrer of event</param>
        /// <param name="e">Event args for mouse click</param>
        private void linkLabelBuy_LinkClicked(object sender,
            LinkLabelLinkClickedEventArgs e)
        {
            Process.Start(new ProcessStartInfo
                ("http://www.vendor.example/page2"));
        }

        /// <summary>
        /// Opens the web site in the browser.
        /// </summary>
        /// <param name="sender">Referrer of event</param>
        /// <param name="e">Event args for mouse click</param>
        private void linkLabelWebsite_LinkClicked(object sender,
            LinkLabelLinkClickedEventArgs e)
        {
            Process.Start(new ProcessStartInfo
                ("http://www.vendor.example/page3"));
        }
        #endregion

        /// <summary>
        /// On click event of the register button
        /// </summary>
        /// <param name="sender">Referrer of event</param>
        /// <param name="e">Event args for mouse click</param>
        private void btnRegister_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// A combo box event that shows the options and the default save location
        /// that belong to the selected output type.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbEmailType_SelectedIndexChanged(object sender,
            EventArgs e)
        {
            // Every output type starts from an empty path, an enabled browse button and an
            // unchecked chkLocation. A branch that doesn't set these keeps the reset values.
            txtDirLocation.Text = "";
            btnBrowseOutput.Enabled = true;
            chkLocation.Checked = false;
            // The case numbers below are positions in cmbEmailType's item list. Reordering the
            // items changes which branch runs.
            currentEmailType = cmbEmailType.SelectedIndex;
            switch (currentEmailType)
            {
                case 0://Windows Live Mail (OLM)
                    lbl_TPMsg.Visible = true;
                    txtDirLocation.Visible = true;
                    btnBrowseOutput.Visible = true;
                    more_tp_options_linkLabel.Visible = false;
                    lbl_OutlookCommands.Visible = false;
                    com_Contacts.Visible = false;
                    btn_preview.Visible = false;
                    lbl_ConsolidatePst.Visible = true;
                    lbl_SeparatePst.Visible = true;
                    chkLocation.Visible = false;
                    com_outlook_version.Visible = false;
                    label_OutlookVersion.Visible = false;
                    // The default target folder is the user's Desktop, which is also where the
                    // save dialog opens.
                    txtDirLocation.Text =
                        System.Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                    fileopenDialog.InitialDirectory = txtDirLocation.Text;
                    filesavedialog = OLMConverterWizard.Resources.output + ".pst";
                    fileopenDialog.Filter = "PST Files|*.pst";
                    DateTime currentdate_wlm = DateTime.Now;
                    String currdate_wlm = currentdate_wlm.ToString("MM_dd_yyyy");
                    // Only a single source file gives its own name to the PST. For example,
                    // "C:\mail\inbox.olm" gives "<MM_dd_yyyy>_inbox.pst" on the Desktop.
                    if (srcMboxFiles.Count == 1)
                    {
                        String onlyFileName = String.Empty;
                        int location = srcMboxFiles[0].ToString().LastIndexOf('\\');
                        // A source path without a backslash leaves the text as the bare Desktop
                        // folder, with no file name added.
                        if (location != -1)
                        {
                            onlyFileName = srcMboxFiles[0].ToString().Substring(
                                location + 1);
                            // This drops the last four characters, which is the extension with its
                            // dot. The name must be at least four characters long, or Substring
                            // throws.
                            onlyFileName = onlyFileName.Substring(0,
                                onlyFileName.Length - 4);


                            String f_wlm = currdate_wlm + "_" + onlyFileName;

                            fileopenDialog.FileName = f_wlm;
                            txtDirLocation.Text = txtDirLocation.Text + @"\" +
                                f_wlm + ".pst";
                        }

                    }
                    else if (!ge_chkCreatePstFolder.Checked)
                    {
                        // With several sources and no per-folder PST option, the single output
                        // file gets the "OLMtoPST_" prefix.
                        String f_wlm = "OLMtoPST_" + currdate_wlm;
                        fileopenDialog.FileName = f_wlm;
                        txtDirLocation.Text = fileopenDialog.InitialDirectory +
                            @"\" + f_wlm + ".pst";
                    }
                    else
                    {
                        // With the per-folder PST option checked, the name is only the date.
                        String f_wlm = currdate_wlm;
                        fileopenDialog.FileName = f_wlm;
                        txtDirLocation.Text = fileopenDialog.InitialDirectory +
                            @"\" + f_wlm + ".pst";
                    }
                    ge_chkCreatePstFolder.Visible = true;
                    break;
                case 11: //Outlook (MSG)
                    lbl_ConsolidatePst.Visible = false;
                    lbl_SeparatePst.Visible = false;
                    ge_chkCreatePstFolder.Visible = false;
                    filesavedialog = Resources.msg_file_saved;
                    com_outlook_version.Visible = false;
                    label_OutlookVersion.Visible = false;
                    chkLocation.Visible = false;
                    lbl_TPMsg.Visible = false;
                    txtDirLocation.Visible = false;
                    btnBrowseOutput.Visible = false;
                    more_tp_options_linkLabel.Visible = true;
                    lbl_OutlookCommands.Visible = true;
                    com_Contacts.Visible = true;
                    btn_preview.Visible = true;
                    chkLocation.Visible = false;
                    DateTime currentdate_msg = DateTime.Now;
                    // Here the text box is hidden and holds only the date stamp, not a path.
                    txtDirLocation.Text = currentdate_msg.ToString("MM_dd_yyyy");
                    break;
                case 12: //Outlook (EML)
                    lbl_ConsolidatePst.Visible = false;
                    lbl_SeparatePst.Visible = false;
                    ge_chkCreatePstFolder.Visible = false;
                    lbl_TPMsg.Visible = true;
                    txtDirLocation.Visible = true;
                    btnBrowseOutput.Visible = true;
                    more_tp_options_linkLabel.Visible = false;
                    lbl_OutlookCommands.Visible = false;
                    com_Contacts.Visible = false;
                    btn_preview.Visible = false;
                    chkLocation.Visible = false;
                    com_outlook_version.Visible = false;
                    label_OutlookVersion.Visible = false;
                    txtDirLocation.Text =
                        System.Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                    fileopenDialog.InitialDirectory = txtDirLocation.Text;
                    filesavedialog = Resources.eml_file_saved;
                    DateTime currentdate = DateTime.Now;
                    String currdate = currentdate.ToString("MM_dd_yyyy");
                    // There is no separator between the prefix and the date. The result is
                    // Desktop\OlmAttach<MM_dd_yyyy>.eml.
                    String f = "OlmAttach" + currdate;
                    fileopenDialog.FileName = "OlmAttach" + currdate;
                    fileopenDialog.Filter = "OUTLOOK EML FILE|*.eml";
                    txtDirLocation.Text = txtDirLocation.Text + @"\" +
                        f + ".eml";
                    break;
                case 14://Gmail
                    lbl_ConsolidatePst.Visible = false;
                    lbl_SeparatePst.Visible = false;
                    ge_chkCreatePstFolder.Visible = false;
                    // Several controls are made visible here and then hidden again further down.
                    // The last assignment wins, so the browse button and the version controls end
                    // up hidden.
                    com_outlook_version.Visible = true;
                    com_outlook_version.Enabled = true;
                    label_OutlookVersion.Visible = true;
                    lbl_TPMsg.Visible = true;
                    txtDirLocation.Visible = true;
                    btnBrowseOutput.Visible = true;
                    more_tp_options_linkLabel.Visible = false;
                    lbl_OutlookCommands.Visible = false;
                    com_Contacts.Visible = false;
                    btn_preview.Visible = false;
                    chkLocation.Visible = false;
                    // This is reset before the search so it is true only when a matching folder is
                    // actually found.
                    directoryLocation = false;
                    btnBrowseOutput.Visible = false;
                    com_outlook_version.Visible = false;
                    label_OutlookVersion.Visible = false;
                    string defaultPath =
                        Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                    defaultPath += "\\Temp";
                    bool exists = System.IO.Directory.Exists(defaultPath);
                    if (exists == false)
                    {
                        String ol = "Please verify OLMAttachmentremover Has permission to Write File at location";
                        MessageBoxButtons abut = MessageBoxButtons.OK;
                        MessageBox.Show(ol, strCommonForMsgBoxes, abut, MessageBoxIcon.Exclamation);
                        // If the Temp folder is missing, the path text stays empty and
                        // filesavedialog is not changed by this branch.
                        break;
                    }
                    else
                    {
                        filesavedialog = Resources.msg_file_saved;

                        DirectoryInfo dtr = new DirectoryInfo(defaultPath);
                        String theDirectory = String.Empty;
                        // EnumerateDirectories has no defined order. If several folders end in
                        // "gmailtest", whichever comes first is used.
                        foreach (
                            DirectoryInfo directory in
                            dtr.EnumerateDirectories())
                        {
                            if (directory.Name.EndsWith("gmailtest"))
                            {
                                theDirectory = directory.FullName;
                                break;
                            }
                        }
                        if (theDirectory.Length > 0)
                        {
                            directoryLocation = true;
                            // The output is a fixed file name inside the found folder.
                            theDirectory = theDirectory + "\\OLMCopy.pst";
                            directoryNameforGmailtest = theDirectory;
                            txtDirLocation.Text = directoryNameforGmailtest;
                        }
                        else
                        {
                            // When no folder matches, the path stays empty and directoryLocation
                            // stays false.
                            String ol = "$OLm file not found(Check in 'LOCAL\\TEMP' )";
                            MessageBoxButtons abut = MessageBoxButtons.OK;
                            MessageBox.Show(ol, strCommonForMsgBoxes, abut, MessageBoxIcon.Exclamation);
                        }
                        break;
                    }

                default:
                    lbl_ConsolidatePst.Visible = false;
                    lbl_SeparatePst.Visible = false;
                    ge_chkCreatePstFolder.Visible = false;
                    com_outlook_version.Visible = true;
                    com_outlook_version.Enabled = true;
                    label_OutlookVersion.Visible = true;
                    lbl_TPMsg.Visible = true;
                    txtDirLocation.Visible = true;
                    btnBrowseOutput.Visible = true;
                    more_tp_options_linkLabel.Visible = false;
                    lbl_OutlookCommands.Visible = false;
                    com_Contacts.Visible = false;
                    btn_preview.Visible = false;
                    // Types 5 and 13 hide the Outlook version choice and the "same location"
                    // option.
                    if (currentEmailType == 5 || currentEmailType == 13)
                    {
                        com_outlook_version.Visible = false;
                        chkLocation.Visible = false;
                        label_OutlookVersion.Visible = false;
                    }
                    else
                    {
                        com_outlook_version.Visible = true;
                        com_outlook_version.Enabled = true;
                        label_OutlookVersion.Visible = true;
                        chkLocation.Visible = true;
                    }
                    // This must come after the if/else above, because it overrides the else branch
                    // that showed these controls for type 2.
                    if (currentEmailType == 2)
                    {
                        label_OutlookVersion.Visible = false;
                        chkLocation.Visible = false;
                        com_outlook_version.Visible = false;
                    }
                    if (chkLocation.Checked)
                    {
                        // The output goes next to the source folder. For example, "C:\mail\backup"
                        // gives "C:\mail". A path without a backslash is used whole.
                        int queryposition = strSourceDirectory.
                            LastIndexOf('\\');
                        if (queryposition != -1)
                        {
                            txtDirLocation.Text = strSourceDirectory.Substring(0,
                                queryposition);
                        }
                        else
                            txtDirLocation.Text = strSourceDirectory;
                        filesavedialog = Resources.msg_file_saved;
                        // The folder comes from the source path, so browsing for another one is
                        // turned off.
                        btnBrowseOutput.Enabled = false;
                    }
                    else
                    {
                        DateTime currentdate_OLE = DateTime.Now;
                        String currdate_OLE = currentdate_OLE.ToString("MM_dd_yyyy");
                        String folder =
                            System.Environment.GetFolderPath(
                            Environment.SpecialFolder.Desktop);
                        // For example, this gives "<Desktop>\OLM_to_PST_<MM_dd_yyyy>". It is a
                        // folder path, not a file.
                        folder += String.Concat(@"\OLM_to_PST_", currdate_OLE);
                        txtDirLocation.Text = folder;
                        filesavedialog = Resources.msg_file_saved;
                    }
                    break;
            }
        }

        /// <summary>
        /// Stores the selected Outlook version.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void com_outlook_version_SelectedIndexChanged(object sender,
            EventArgs e)
        {
            // This stores the raw index in com_outlook_version; it is -1 when nothing is selected.
            selectedOutlookVersion = com_outlook_version.SelectedIndex;
        }

        /// <summary>
        /// Shows the progress and the status of the conversion.
        /// </summary>
        /// <param name="progress">Progress value or status code</param>
        private void UpdateProgress(int progress)
        {
            // This can be called from a worker thread. Controls may only be touched on the thread
            // that created them, so a call from another thread is re-posted through Invoke.
            try
            {
                if (!panelProgress.InvokeRequired)
                {
                    pbarProgress.Visible = true;
                    lblProgressStatus.Visible = true;
                    // Only positive values move the bar; -2 to 0 leave it where it is. A value
                    // outside the bar's Minimum/Maximum throws, and the empty catch swallows that.
                    if (progress > 0)
                    {
                        pbarProgress.Value = progress;
                    }
                }
                else
                {
                    UpdateProgressCallback callback =
                        new UpdateProgressCallback(UpdateProgress);
                    this.Invoke(callback, new object[] { progress });
                }
            }
            catch
            {
            }
            try
            {
                if (lblProgressStatus.InvokeRequired)
                {
                    UpdateProgressCallback callback =
                        new UpdateProgressCallback(UpdateProgress);
                    this.Invoke(callback, new object[] { progress });
                }
                else if (progress == -1)
                {
                    lblProgressStatus.Visible = true;
                    lblProgressStatus.Text = "Starting...";
                }
                else if (progress == 0)
                {
                    lblProgressStatus.Visible = true;
                    lblProgressStatus.Text = "Processing...";
                }
                else if (progress == 1)
                {
                    lblProgressStatus.Visible = true;
                    lblProgressStatus.Text = "Completed.";
                }
                else if (progress != -2)
                {
                    lblProgressStatus.Visible = true;
                    String status = String.Empty;
                    // For example, currentFileName "inbox" and progress 45 give "inbox - 45%".
                    status = String.Concat(new String[] { status, currentFileName,
                        " - ", progress.ToString(), "%" });
                    lblProgressStatus.Text = status;
                }
            }
            catch
            {
            }
        }
    }
}
