using System;
using System.Windows.Forms;

namespace OLMConverterWizard
{
    /// <summary>
    /// Adds a node to a tree.
    /// </summary>
    public delegate void AddTreeNodeDelegate(TreeNode treeNodes, string strSource, int iImage, int yImage);

    /// <summary>
    /// Reports the progress of a conversion.
    /// </summary>
    public delegate void ProgressUpdate(int percent);

    /// <summary>
    /// Reports the item being converted.
    /// </summary>
    public delegate void ShowUpdate(string fileName);

    /// <summary>
    /// Resets the form once a conversion stops.
    /// </summary>
    public delegate void PerStop();

    /// <summary>
    /// Starts a conversion.
    /// </summary>
    public delegate void PerStart();

    /// <summary>
    /// Enables the controls once a scan ends.
    /// </summary>
    public delegate void WorkerEndScanDelegate();

    /// <summary>
    /// Reports the progress of a conversion.
    /// </summary>
    public delegate void UpdateProgressCallback(int progress);

    /// <summary>
    /// A message box kept above the other windows.
    /// </summary>
    public static class TopMostMessageBox
    {
        /// <summary>
        /// Shows the message above the other windows, with the given buttons.
        /// </summary>
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons = MessageBoxButtons.OK)
        {
            // The hidden form exists only to own the box; an owner with TopMost set is what keeps
            // the message above other windows.
            using (Form topMostForm = new Form())
            {
                topMostForm.TopMost = true;
                // This stops the owner form from adding a taskbar button of its own.
                topMostForm.ShowInTaskbar = false;
                // MessageBox.Show blocks until the user answers, so the using block disposes the
                // owner only after the box has closed.
                return MessageBox.Show(topMostForm, text, caption, buttons);
            }
        }
    }

    /// <summary>
    /// A folder of an archive being counted.
    /// </summary>
    public class FolderInfoClass
    {
    }

    /// <summary>
    /// The fields of a contact shown in its card.
    /// </summary>
    public class ContactsClass
    {
        /// <summary>
        /// The number of the contact.
        /// </summary>
        public string SNo { get; set; }

        /// <summary>
        /// The full name.
        /// </summary>
        public string FullName { get; set; }

        /// <summary>
        /// The company.
        /// </summary>
        public string Company { get; set; }

        /// <summary>
        /// The e-mail addresses.
        /// </summary>
        public string Email { get; set; }

        /// <summary>
        /// The job title.
        /// </summary>
        public string JobTitle { get; set; }

        /// <summary>
        /// The web page.
        /// </summary>
        public string WebPageAddress { get; set; }

        /// <summary>
        /// The business street.
        /// </summary>
        public string BusinessAddress { get; set; }

        /// <summary>
        /// The business phones.
        /// </summary>
        public string BusinessPhoneNo { get; set; }

        /// <summary>
        /// The home phones.
        /// </summary>
        public string HomePhoneNo { get; set; }

        /// <summary>
        /// The business fax.
        /// </summary>
        public string BusinessFaxNo { get; set; }

        /// <summary>
        /// The mobile phone.
        /// </summary>
        public string MobilePhoneNo { get; set; }

        /// <summary>
        /// The home street.
        /// </summary>
        public string HomeAddress { get; set; }
    }
}

namespace FolderSelect
{
    /// <summary>
    /// Lets the user pick a folder.
    /// </summary>
    public class FolderSelectDialog
    {
        /// <summary>
        /// The folder picked.
        /// </summary>
        public string FileName { get; private set; }

        /// <summary>
        /// Shows the dialog; true when a folder was picked.
        /// </summary>
        public bool ShowDialog()
        {
            // The dialog is disposable; the chosen path is copied out before the using block ends.
            using (FolderBrowserDialog dialog = new FolderBrowserDialog())
            {
                // On cancel FileName keeps what it held before, which is null if no folder was
                // ever picked.
                if (dialog.ShowDialog() != DialogResult.OK)
                    return false;
                FileName = dialog.SelectedPath;
                // True is returned only after FileName has been set, so a caller may read it
                // straight away.
                return true;
            }
        }
    }
}
