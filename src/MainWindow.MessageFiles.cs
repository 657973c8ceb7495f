/*
 * Builds Outlook-style message XML files and runs the conversion that produces them. It then
 * archives the output and handles closing and output-location choices on the main form.
 * SaveMessageItem copies a template from the application's Backup folder to the target path. It
 * rewrites the template's body, recipient, subject, time and HTML-flag elements by plain string
 * search, remove and insert, taking recipients from the MailMessage and all other values from the
 * MapiMessage. ConvertToMessageFiles walks srcMboxFiles, creates one output folder per source
 * under txtDirLocation.Text and hands each to ReadFolderStructure, then moves, zips and cleans up
 * that output root. The fields txtDirLocation.Text, isProcessCancelled, cancelProcess and
 * strCommonForMsgBoxes are shared between these steps and the form events.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Security;
using Aspose.Email;
using Aspose.Email.Mapi;
using System.Diagnostics;
using ICSharpCode.SharpZipLib;
using ICSharpCode.SharpZipLib.Tar;
using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.Zip.Compression;

namespace OLMConverterWizard
{
    public partial class MainWindow : System.Windows.Forms.Form
    {
        #region Message Files

        /// <summary>
        /// Rewrites messagePath in place from a template, editing each element in its own try
        /// block. A section whose tags can't be found throws, is skipped, and the later sections
        /// still run. The outer catch also swallows failures of the copy, the read or the final
        /// write, so the caller gets no signal when the file was not produced.
        /// </summary>
        void SaveMessageItem(MailMessage eml, MapiMessage msg, string messagePath, string strDestinationPath)
        {
            try
            {
                //Perform the Microsoft Outlook file client specific modifications for successful conversion

                //Copy file from Backup folder
                string strFile = strApplicationDirectory + "\\" + @"Backup\MessageSent.xml.b";
                // The overwrite flag is true, so the template replaces any existing file at
                // messagePath. Every later edit works on this copy, never on the template itself.
                File.Copy(strFile, messagePath, true);

                //Read the byte array content of the message
                byte[] bytes = File.ReadAllBytes(messagePath);
                //Convert the byte array into a string
                string strMsgContent = System.Text.Encoding.UTF8.GetString(bytes);

                //Modify Body Information
                string strTokenStartXML, strTokenEndXML;
                // Despite their names these hold character positions, not strings. Every section
                // below reuses them and recomputes them from a fresh search, because each Remove
                // and Insert shifts the offsets of everything after it.
                int strTokenStart, strTokenEnd;
                string strNodeInfo;
                string strMsgBodyContent;
                try
                {
                    //Remove existing body information
                    strTokenStartXML = "";
                    strTokenEndXML = "";

                    // HTML bodies use the lmm email namespace and all other bodies use the
                    // property-tag namespace. The template must carry a Body element with the
                    // matching start tag; otherwise IndexOf returns -1, the next search throws and
                    // the body section is skipped.
                    if (msg.BodyType == BodyContentType.Html)
                    {
                        //Compose the information in xml format
                        strTokenStartXML = "<Body xmlns=\"http://schemas.microsoft.com/windows/fab/2006/lmm/email\">";
                        strTokenEndXML = "</Body>";
                    }
                    else
                    {
                        //Compose the information in xml format
                        strTokenStartXML = "<Body xmlns=\"http://schemas.microsoft.com/mapi/proptag/0x1000001F\">";
                        strTokenEndXML = "</Body>";
                    }

                    strTokenStart = strMsgContent.IndexOf(strTokenStartXML, 0);
                    // Searching for the end tag from the start position means a closing tag
                    // earlier in the file is never matched. If the start tag was absent,
                    // strTokenStart is -1 and this call throws, so nothing has been removed yet
                    // when the catch skips the section.
                    strTokenEnd = strMsgContent.IndexOf(strTokenEndXML, strTokenStart);
                    // Adding the end tag's length makes the removed range include the closing tag.
                    // With the start tag at 100 and </Body> found at 150, strTokenEnd becomes 157
                    // and Remove deletes the 57 characters from 100 through 156.
                    strTokenEnd = strTokenEnd + strTokenEndXML.Length;
                    strMsgContent = strMsgContent.Remove(strTokenStart, (strTokenEnd - strTokenStart));

                    strNodeInfo = "";

                    if (msg.BodyType == BodyContentType.Html) strMsgBodyContent = msg.BodyHtml;
                    else strMsgBodyContent = msg.Body;

                    // Ampersands must be escaped first, because escaping them after the angle
                    // brackets would turn each &lt; produced here into &amp;lt;. Quotes are left
                    // as they are, which is valid inside element text.
                    strMsgBodyContent = strMsgBodyContent.Replace("&", "&amp;");
                    strMsgBodyContent = strMsgBodyContent.Replace("<", "&lt;");
                    strMsgBodyContent = strMsgBodyContent.Replace(">", "&gt;");

                    // The new element reuses the exact start and end tags that were removed. It
                    // goes back at the old start offset, so it sits where the removed element was.
                    strNodeInfo = strTokenStartXML + strMsgBodyContent + strTokenEndXML;

                    //Update the new information into existing msg object content
                    strMsgContent = strMsgContent.Insert(strTokenStart, strNodeInfo);
                }
                catch { }


                ////Modify CC Information
                try
                {
                    strNodeInfo = "";


                    // The CcRecipients wrapper is opened only when there is at least one CC
                    // address. With none, the string stays empty and no element is added.
                    if (eml.CC.Count > 0)
                    {
                        strNodeInfo = "<CcRecipients xmlns=\"http://schemas.microsoft.com/windows/fab/2006/lmm/email\">";
                    }

                    //Build the new node information
                    for (int i = 0; i < eml.CC.Count; i++)
                    {
                        string name = eml.CC[i].User;
                        string email = eml.CC[i].Address;

                        strNodeInfo = strNodeInfo + "<plainEmailListItem>";
                        // Address and display name both pass through SecurityElement.Escape, which
                        // also escapes quotes and apostrophes. Names containing ampersands or
                        // apostrophes therefore stay well-formed XML.
                        strNodeInfo = strNodeInfo + String.Format("<email>{0}</email>", SecurityElement.Escape(email));
                        strNodeInfo = strNodeInfo + String.Format("<name>{0}</name>", SecurityElement.Escape(name));
                        strNodeInfo = strNodeInfo + "</plainEmailListItem>";
                    }

                    //The xml block ends with the following information
                    if (eml.CC.Count > 0) strNodeInfo = strNodeInfo + "</CcRecipients>";

                    //Update only if there are applicable entries.
                    if (eml.CC.Count > 0 && strNodeInfo.Length > 0)
                    {
                        // The CC block is inserted immediately before the To start tag rather than
                        // replacing an existing element. If that tag is missing, Insert at -1
                        // throws and the CC entries are dropped.
                        string strNodePattern = "<To xmlns=\"http://schemas.microsoft.com/windows/fab/2006/lmm/email\">";
                        int intStartNode = strMsgContent.IndexOf(strNodePattern, 0);

                        strMsgContent = strMsgContent.Insert(intStartNode, strNodeInfo);
                    }
                }
                catch { }

                ////Modify From Information
                try
                {
                    //Remove existing from information
                    string strTokenStartFrom = "<From xmlns=\"http://schemas.microsoft.com/windows/fab/2006/lmm/email\">";
                    string strTokenEndFrom = "</From>";

                    // Only the first From element is replaced, and each listed sender becomes one
                    // plainEmailListItem. An empty From collection leaves an element holding just
                    // the start and end tags.
                    strTokenStart = strMsgContent.IndexOf(strTokenStartFrom, 0);
                    strTokenEnd = strMsgContent.IndexOf(strTokenEndFrom, strTokenStart);
                    strTokenEnd = strTokenEnd + strTokenEndFrom.Length;
                    strMsgContent = strMsgContent.Remove(strTokenStart, (strTokenEnd - strTokenStart));

                    //Replace with the updated from information
                    strNodeInfo = strTokenStartFrom;
                    for (int i = 0; i < eml.From.Count; i++)
                    {
                        string name = eml.From[i].User;
                        string email = eml.From[i].Address;

                        strNodeInfo = strNodeInfo + "<plainEmailListItem>";
                        strNodeInfo = strNodeInfo + String.Format("<email>{0}</email>", SecurityElement.Escape(email));
                        strNodeInfo = strNodeInfo + String.Format("<name>{0}</name>", SecurityElement.Escape(name));
                        strNodeInfo = strNodeInfo + "</plainEmailListItem>";
                    }
                    strNodeInfo = strNodeInfo + strTokenEndFrom;

                    strMsgContent = strMsgContent.Insert(strTokenStart, strNodeInfo);
                }
                catch { }

                ////Modify To Information
                try
                {
                    //Remove existing to information
                    string strTokenStartTo = "<To xmlns=\"http://schemas.microsoft.com/windows/fab/2006/lmm/email\">";
                    string strTokenEndTo = "</To>";

                    // The search starts again at 0, so it finds this tag after the CC block that
                    // now sits in front of it. That block stays outside the To element replaced
                    // here.
                    strTokenStart = strMsgContent.IndexOf(strTokenStartTo, 0);
                    strTokenEnd = strMsgContent.IndexOf(strTokenEndTo, strTokenStart);
                    strTokenEnd = strTokenEnd + strTokenEndTo.Length;
                    strMsgContent = strMsgContent.Remove(strTokenStart, (strTokenEnd - strTokenStart));

                    //Replace with the updated to information
                    strNodeInfo = strTokenStartTo;
                    for (int i = 0; i < eml.To.Count; i++)
                    {
                        string name = eml.To[i].User;
                        string email = eml.To[i].Address;

                        strNodeInfo = strNodeInfo + "<plainEmailListItem>";
                        strNodeInfo = strNodeInfo + String.Format("<email>{0}</email>", SecurityElement.Escape(email));
                        strNodeInfo = strNodeInfo + String.Format("<name>{0}</name>", SecurityElement.Escape(name));
                        strNodeInfo = strNodeInfo + "</plainEmailListItem>";
                    }
                    strNodeInfo = strNodeInfo + strTokenEndTo;

                    strMsgContent = strMsgContent.Insert(strTokenStart, strNodeInfo);
                }
                catch { }

                //Modify Subject
                try
                {
                    //Remove existing subject information
                    string strTokenStartSubject = "<Subject xmlns=\"http://schemas.microsoft.com/windows/fab/2006/lmm/email\">";
                    string strTokenEndSubject = "</Subject>";

                    strTokenStart = strMsgContent.IndexOf(strTokenStartSubject, 0);
                    strTokenEnd = strMsgContent.IndexOf(strTokenEndSubject, strTokenStart);
                    strTokenEnd = strTokenEnd + strTokenEndSubject.Length;
                    strMsgContent = strMsgContent.Remove(strTokenStart, (strTokenEnd - strTokenStart));

                    //Replace the new information
                    strNodeInfo = "";
                    // Unlike the body, which uses manual Replace calls, the subject is escaped
                    // with SecurityElement.Escape, the same way as the recipient values.
                    strNodeInfo = strTokenStartSubject + SecurityElement.Escape(msg.Subject) + strTokenEndSubject;
                    strMsgContent = strMsgContent.Insert(strTokenStart, strNodeInfo);
                }
                catch { }

                //Modify SentOn
                try
                {
                    //Remove existing sentOn information
                    string strTokenStartSentOn = "<SentOn xmlns=\"http://schemas.microsoft.com/windows/fab/2006/lmm/email\">";
                    string strTokenEndSentOn = "</SentOn>";

                    strTokenStart = strMsgContent.IndexOf(strTokenStartSentOn, 0);
                    strTokenEnd = strMsgContent.IndexOf(strTokenEndSentOn, strTokenStart);
                    strTokenEnd = strTokenEnd + strTokenEndSentOn.Length;
                    strMsgContent = strMsgContent.Remove(strTokenStart, (strTokenEnd - strTokenStart));

                    //Replace the new information
                    strNodeInfo = "";
                    // SentOn, SentTime and ReceivedTime below all receive the same DeliveryTime.
                    // It is formatted with the sortable "s" pattern yyyy-MM-ddTHH:mm:ss, which
                    // carries no time-zone offset.
                    string strSentOn = msg.DeliveryTime.ToString("s");
                    strNodeInfo = strTokenStartSentOn + strSentOn + strTokenEndSentOn;
                    strMsgContent = strMsgContent.Insert(strTokenStart, strNodeInfo);
                }
                catch { }

                //Modify SentTime
                try
                {
                    //Remove existing sentTime information
                    string strTokenStartSentOn = "<SentTime xmlns=\"http://schemas.microsoft.com/windows/fab/2006/lmm/email\">";
                    string strTokenEndSentOn = "</SentTime>";

                    strTokenStart = strMsgContent.IndexOf(strTokenStartSentOn, 0);
                    strTokenEnd = strMsgContent.IndexOf(strTokenEndSentOn, strTokenStart);
                    strTokenEnd = strTokenEnd + strTokenEndSentOn.Length;
                    strMsgContent = strMsgContent.Remove(strTokenStart, (strTokenEnd - strTokenStart));

                    //Replace the new information
                    strNodeInfo = "";
                    string strSentOn = msg.DeliveryTime.ToString("s");
                    strNodeInfo = strTokenStartSentOn + strSentOn + strTokenEndSentOn;
                    strMsgContent = strMsgContent.Insert(strTokenStart, strNodeInfo);
                }
                catch { }

                //Modify ReceivedTime
                try
                {
                    //Remove existing receivedTime information
                    string strTokenStartSentOn = "<ReceivedTime xmlns=\"http://schemas.microsoft.com/windows/fab/2006/lmm/email\">";
                    string strTokenEndSentOn = "</ReceivedTime>";

                    strTokenStart = strMsgContent.IndexOf(strTokenStartSentOn, 0);
                    strTokenEnd = strMsgContent.IndexOf(strTokenEndSentOn, strTokenStart);
                    strTokenEnd = strTokenEnd + strTokenEndSentOn.Length;
                    strMsgContent = strMsgContent.Remove(strTokenStart, (strTokenEnd - strTokenStart));

                    //Replace the new information
                    strNodeInfo = "";
                    string strSentOn = msg.DeliveryTime.ToString("s");
                    strNodeInfo = strTokenStartSentOn + strSentOn + strTokenEndSentOn;
                    strMsgContent = strMsgContent.Insert(strTokenStart, strNodeInfo);
                }
                catch { }

                // Only HTML messages set IsHtml to true. For other body types the template's
                // IsHtml value is kept as it is.
                if (msg.BodyType == BodyContentType.Html)
                {
                    //Modify IsHtml
                    try
                    {
                        //Remove existing IsHtml information
                        string strTokenStartSentOn = "<IsHtml xmlns=\"http://schemas.microsoft.com/windows/fab/2006/lmm/email\">";
                        string strTokenEndSentOn = "</IsHtml>";

                        strTokenStart = strMsgContent.IndexOf(strTokenStartSentOn, 0);
                        strTokenEnd = strMsgContent.IndexOf(strTokenEndSentOn, strTokenStart);
                        strTokenEnd = strTokenEnd + strTokenEndSentOn.Length;
                        strMsgContent = strMsgContent.Remove(strTokenStart, (strTokenEnd - strTokenStart));

                        //Replace the new information
                        strNodeInfo = "";
                        strNodeInfo = strTokenStartSentOn + @"true" + strTokenEndSentOn;
                        strMsgContent = strMsgContent.Insert(strTokenStart, strNodeInfo);
                    }
                    catch { }
                }

                //Update back to files.
                File.WriteAllBytes(messagePath, System.Text.Encoding.UTF8.GetBytes(strMsgContent));

            }
            catch
            {
            }
        }

        /// <summary>
        /// Runs the whole conversion over srcMboxFiles, then finishes the output with a move, an
        /// archive, a cleanup, result dialogs and an optional Explorer window. Each step after the
        /// loop has its own catch, so a failed move or archive doesn't stop the dialogs. Only an
        /// exception outside those blocks reaches the final handler, which shows its message.
        /// </summary>
        private void ConvertToMessageFiles()
        {
            try
            {
                for (int fileLoop = 0; fileLoop < srcMboxFiles.Count; fileLoop++)
                {
                    // Cancellation is checked only between sources, so a source already being read
                    // finishes first. The post-processing below still runs after a break.
                    if (isProcessCancelled == true) break;

                    string strCurrentMBoxName = "";
                    // The folder name is the text after the last backslash, so a\b\box gives box.
                    // With no backslash the name stays empty and the output goes straight into the
                    // txtDirLocation.Text root.
                    int start = srcMboxFiles[fileLoop].ToString().LastIndexOf('\\');

                    if (start != -1)
                    {
                        strCurrentMBoxName = srcMboxFiles[fileLoop].ToString().Substring(start + 1);
                    }

                    string strDestinationMBoxPath = txtDirLocation.Text + @"\" + strCurrentMBoxName;
                    Directory.CreateDirectory(strDestinationMBoxPath);

                    //Folder structure reading
                    ReadFolderStructure(2, null, strDestinationMBoxPath, srcMboxFiles[fileLoop].ToString(), "");
                }

                //Move the MBOX files to the destination directory as per the user identification.
                try
                {
                    Increment(-3);

                    // The file outlook_sql.mdf in the output root is handed to FMove with the
                    // target name outlook_sql_mdf. That same name is the folder deleted in the
                    // finally block below.
                    string strSourceFile = txtDirLocation.Text + @"\" + "outlook_sql.mdf";
                    string strDestinationFile = txtDirLocation.Text + @"\" + "outlook_sql_mdf";
                    FMove(strSourceFile, strDestinationFile);
                }
                catch
                {

                }

                //Compress to archieve
                bool bArchived = false;
                try
                {
                    //Create a zip file.
                    DateTime sysDate = DateTime.Now;

                    // The 14-digit yyyyMMddHHmmss stamp gives each run's archive a distinct name
                    // down to the second.
                    string currentDateTime = sysDate.ToString("yyyyMMddHHmmss");

                    string strArchieve;
                    strArchieve = @"Outlook_MDF_" + currentDateTime + ".zip";

                    string strTargetArchieve = txtDirLocation.Text + @"\" + strArchieve;
                    // The archive is written inside the very folder being compressed. bArchived
                    // becomes true only if compressDirectory returns without throwing.
                    compressDirectory(txtDirLocation.Text, strTargetArchieve);
                    bArchived = true;
                }
                catch
                {
                }
                finally
                {
                    //Remove the source directory
                    try
                    {
                        Increment(-2);
                        string strTargetDir = txtDirLocation.Text + @"\" + "outlook_sql_mdf";
                        // The outlook_sql_mdf folder is deleted only after a successful archive,
                        // so a failed zip leaves its contents on disk. Errors from the recursive
                        // delete itself are ignored.
                        if (bArchived)
                            Directory.Delete(strTargetDir, true);
                    }
                    catch
                    {

                    }
                }


                string strMessage;
                // The result text depends only on isProcessCancelled; errors swallowed by the
                // inner catches still produce the success wording.
                if (isProcessCancelled == true) strMessage = "MBOX Files Attachment(s) Removal Failed.";
                else strMessage = "MBOX Files Attachment(s) Removed Sucessfully.";

                strMessage = strMessage + "\n" + "Ready to view the result now?" + txtDirLocation.Text.Trim();

                string strShowResultPath = txtDirLocation.Text;

                CompleteProgress();
                // The Yes/No answer is kept here but acted on only after the optional backup
                // notice. Explorer therefore opens only after both dialogs close.
                DialogResult viewResult = TopMostMessageBox.Show(strMessage, strCommonForMsgBoxes, MessageBoxButtons.YesNo);

                //Read current backup selection
                if (backupSelected == true)
                {
                    strMessage = "Backup log and Zip for future references?";
                    TopMostMessageBox.Show(strMessage, strCommonForMsgBoxes);
                }

                //Launch the destination directory.
                if (viewResult == DialogResult.Yes && Directory.Exists(strShowResultPath))
                {
                    // The path is wrapped in quotes so Explorer receives a folder name with spaces
                    // as one argument. The Directory.Exists check avoids launching it for a
                    // missing folder.
                    Process.Start("explorer", "\"" + strShowResultPath + "\"");
                }
            }

            catch (Exception ex)
            {
                // Any exception that escapes the inner blocks ends the run with only its message
                // shown. CompleteProgress and the result dialogs may then be skipped.
                MessageBox.Show(ex.Message);
            }
        }

        #endregion

        #region Interface Controls

        /// <summary>
        /// Get the directory from a given file path.
        /// </summary>
        string GetDirectory(string filePath)
        {
            string strResult;
            // Cuts at the last backslash: a\b\c.txt gives a\b, and a trailing backslash in a\b\
            // also gives a\b. Input without any backslash comes back unchanged.
            int start = filePath.LastIndexOf(@"\");

            if (start != -1) strResult = filePath.Substring(0, start);
            else strResult = filePath;

            return strResult;
        }

        #endregion


        /// <summary>
        /// While cancelProcess is set, the form stays open. Otherwise the user is asked for
        /// confirmation; on Yes the handler deletes TMP_PATH and kills the process instead of
        /// letting the close finish.
        /// </summary>
        private void MainWindow_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                //Dialog Yes / No
                System.Windows.Forms.MessageBoxButtons messageBoxButtons = System.Windows.Forms.MessageBoxButtons.YesNo;

                if (cancelProcess != null)
                {
                    if (cancelProcess != null)
                    {
                        // cancelProcess is suspended only while the wait message is shown and is
                        // resumed as soon as it is dismissed. The work then continues, and
                        // e.Cancel keeps the window open.
                        cancelProcess.Suspend();
                    }

                    //Show Message
                    string strWaitMessage = "Please wait for the processing to complete.\tIf required, please restart the application.";

                    //Show Dialog
                    MessageBox.Show(strWaitMessage, this.strCommonForMsgBoxes, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                    if (cancelProcess != null)
                    {
                        cancelProcess.Resume();
                    }

                    e.Cancel = true;
                    return;
                }

                    //Show Message
                    string strMessage = "Are you sure you want to stop the MBOX processing now?";
                    //Show Dialog
                    DialogResult dialogresult = MessageBox.Show(strMessage, this.strCommonForMsgBoxes, messageBoxButtons, MessageBoxIcon.Question);

                    // The user is warned that the MBOX processing will stop, even though this
                    // branch is reached only when cancelProcess is null.
                    if (dialogresult == DialogResult.Yes)
                    {
                        //Remove the source directory
                        try
                        {
                            // TMP_PATH is removed recursively with its errors ignored, so a locked
                            // or missing folder doesn't prevent the exit.
                            Directory.Delete(TMP_PATH, true);
                        }
                        catch
                        {
                        }


                        // Kill ends the process at once, so the close never completes through the
                        // form and nothing after this line runs.
                        System.Diagnostics.Process.GetCurrentProcess().Kill();
                    }
                    else
                    {
                        // Answering No cancels the close and leaves the form running.
                        e.Cancel = true;
                    }
            }
            catch { }
        }

        private void btnBrowse_MouseUp(object sender, EventArgs e)
        {

        }

        private void btnUpload_Click(object sender, EventArgs e)
        {

        }

        private void txtURL_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Checked changed event of the save location checkbox
        /// </summary>
        /// <param name="sender">Referrer of event</param>
        /// <param name="e">Event args</param>
        private void chkLocation_CheckedChanged(object sender, EventArgs e)
        {
            // Changes apply only while the checkbox is visible. Toggling it while it is hidden
            // leaves the output path alone.
            if (chkLocation.Visible == true)
            {
                if (chkLocation.Checked == true)
                {
                    // Checked means writing next to the source: the output path becomes the text
                    // before the last backslash of strSourceDirectory, or the whole value if it
                    // has none.
                    int start = strSourceDirectory.LastIndexOf('\\');
                    if (start != -1)
                    {
                        txtDirLocation.Text = strSourceDirectory.Substring(0, start);
                    }
                    else txtDirLocation.Text = strSourceDirectory;

                    // Both branches reset strDestinationMarker to Nil, whichever location is
                    // chosen.
                    strDestinationMarker = @"Nil";
                    // Browsing is disabled here because the path is derived from the source. The
                    // unchecked branch re-enables it.
                    btnBrowseOutput.Enabled = false;
                }
                else
                {
                    // Unchecked builds a new Desktop folder named OLMAttachmentRemover_ followed
                    // by DateTime.Now in the yyyyMMddmmss pattern.
                    string strDateTime = DateTime.Now.ToString("yyyyMMddmmss");
                    string path = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);

                    path += @"\OLMAttachmentRemover_" + strDateTime;
                    txtDirLocation.Text = path;
                    strDestinationMarker = @"Nil";
                    btnBrowseOutput.Enabled = true;
                }
            }
        }
    }
}
