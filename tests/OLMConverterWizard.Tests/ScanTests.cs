/*
 * Drives the wizard window through its folder-tree screens against archives built on disk in a new
 * folder for each test. The shared Scan helper types a source folder, clicks Start twice and pumps
 * messages until the tree worker stops, then hands back the tree for the tests to check. One test
 * checks nodes and picks, one checks how two archives and a non-zip archive are shown, and one
 * checks a chosen archive that does not exist.
 */
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace OLMConverterWizard.Tests
{
    /// <summary>
    /// Screens 2 and 3: the scan of the source into the folder tree, and the folders picked.
    /// </summary>
    public class ScanTests
    {
        /// <summary>
        /// Sets the source folder both in the window's field and in its text box before any click,
        /// so the scan reads the folder under test.
        /// </summary>
        static TreeView Scan(MainWindow window, string folder)
        {
            window.Set("strSourceDirectory", folder);
            window.Get<TextBox>("txtboxSourcePath").Text = folder;
            // The first click leaves the help screen for the source screen, as ScreenTests shows,
            // and the second starts the scan.
            window.Get<Button>("btnStart").PerformClick();
            window.Get<Button>("btnStart").PerformClick();
            // Polls rather than blocks, since the worker's results reach the tree only while the
            // window's messages are pumped.
            while (window.Get<BackgroundWorker>("treeWorker").IsBusy)
                Olm.Pump(50);
            // A last pump after the worker stops lets the window handle what was queued as it
            // finished, before the tree is read.
            Olm.Pump(100);
            return window.Get<TreeView>("tvFolderview");
        }

        [Fact]
        public void ScanListsTheArchiveFoldersAndNextCollectsTheArchive()
        {
            string folder = Olm.NewFolder();
            var files = new Dictionary<string, string>();
            Olm.AddMessages(files, Olm.Inbox, Olm.Message("Hello", "a@b.example", new[] { "c@d.example" }, "Hi"));
            Olm.AddMessages(files, Olm.Sent, Olm.Message("Sent", "c@d.example", new[] { "a@b.example" }, "Yo"));
            Olm.AddMessages(files, "Local/com.microsoft.__Messages/Drafts", Olm.Message("Draft", "a@b.example", new[] { "c@d.example" }, "-"));
            Olm.AddMessages(files, "Local/com.microsoft.__Messages/Projects/2024", Olm.Message("P", "a@b.example", new[] { "c@d.example" }, "-"));
            files["Local/Address Book/Contacts.xml"] = Olm.Xml("<contacts elementCount=\"0\"></contacts>");
            Olm.Write(Path.Combine(folder, "mac.olm"), files);

            using (MainWindow window = Olm.Window())
            {
                TreeView tree = Scan(window, folder);
                Assert.True(tree.Visible);
                TreeNode root = tree.Nodes[0];
                Assert.Equal(folder, root.Text);
                TreeNode messages = root.Nodes["mac.olm"].Nodes["Local"].Nodes["com.microsoft.__Messages"];
                // Each message folder is expected to carry its own image index, and a nested
                // folder such as Projects/2024 gets the one checked for it.
                Assert.Equal(3, messages.Nodes["Inbox"].ImageIndex);
                Assert.Equal(2, messages.Nodes["Sent Items"].ImageIndex);
                Assert.Equal(5, messages.Nodes["Drafts"].ImageIndex);
                Assert.Equal(6, messages.Nodes["Projects"].Nodes["2024"].ImageIndex);
                Assert.NotNull(root.Nodes["mac.olm"].Nodes["Local"].Nodes["Address Book"]);

                var shown = new List<string>();
                // Clicking Start with no folder checked must show exactly one message box and
                // leave the tree on screen.
                using (Olm.CloseMessageBoxes(shown))
                    window.Get<Button>("btnStart").PerformClick();
                Assert.Single(shown);
                Assert.True(tree.Visible);

                // Checking a parent node is expected to check its children too.
                messages.Nodes["Projects"].Checked = true;
                Assert.True(messages.Nodes["Projects"].Nodes["2024"].Checked);
                messages.Nodes["Inbox"].Checked = true;
                window.Get<Button>("btnStart").PerformClick();

                Assert.True(window.Get<Panel>("panelOutput").Visible);
                ArrayList sources = window.Get<ArrayList>("srcMboxFiles");
                // Inbox and Projects are both checked, yet the archive path is collected only
                // once, joined to the folder with a backslash.
                Assert.Equal(new object[] { folder + "\\mac.olm" }, sources.ToArray());
            }
        }

        [Fact]
        public void TrialListsOneArchiveAndMarksOneThatIsNotAZip()
        {
            var files = new Dictionary<string, string>();
            Olm.AddMessages(files, Olm.Inbox, Olm.Message("Hello", "a@b.example", new[] { "c@d.example" }, "Hi"));
            string two = Olm.NewFolder();
            Olm.Write(Path.Combine(two, "a.olm"), files);
            Olm.Write(Path.Combine(two, "b.olm"), files);
            string bad = Olm.NewFolder();
            File.WriteAllText(Path.Combine(bad, "bad.olm"), "not a zip archive");

            using (MainWindow window = Olm.Window())
            {
                var shown = new List<string>();
                using (Olm.CloseMessageBoxes(shown))
                    Assert.Single(Scan(window, two).Nodes[0].Nodes);
                Assert.Single(shown);
            }
            using (MainWindow window = Olm.Window())
            {
                TreeNode node = Scan(window, bad).Nodes[0].Nodes["bad.olm"];
                // A file that is not a zip archive is still listed, but in bold red.
                Assert.Equal(System.Drawing.Color.Red, node.ForeColor);
                Assert.True(node.NodeFont.Bold);
            }
        }

        [Fact]
        public void ChosenArchiveThatCannotBeOpenedIsShownAndTheTreeIsReady()
        {
            string folder = Olm.NewFolder();
            using (MainWindow window = Olm.Window())
            {
                window.Set("bTxtBrowse", true);
                // With browsing switched on, the dialog names a file that was never written, so
                // opening it must fail.
                window.Get<OpenFileDialog>("openFileDialog1").FileName = Path.Combine(folder, "gone.olm");
                var shown = new List<string>();
                using (Olm.CloseMessageBoxes(shown))
                    Assert.True(Scan(window, folder).Nodes[0].IsExpanded);
                Assert.Single(shown);
            }
        }
    }
}
