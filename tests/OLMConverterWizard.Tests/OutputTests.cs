/*
 * Builds one archive with messages in Inbox, Sent Items and a nested Projects/2024 folder, and
 * runs it through ReadFolderStructure for the PST, MBOX and Office 365 outputs. Archive writes the
 * archive and returns its path through olm; Selected turns folder names into the backslash paths
 * the window takes in ListSelectedPath. The PST file is read back as text lines of Folder and
 * Message entries, and the MBOX files are parsed with MimeKit. The Office 365 run leaves each
 * mailbox folder as a directory of .eml files under the folder named by OLMWIZARD_EXCHANGE_DIR.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using Aspose.Email.Clients.Exchange.WebService;
using Aspose.Email.Storage.Pst;
using MimeKit;
using Xunit;

namespace OLMConverterWizard.Tests
{
    /// <summary>
    /// The PST, MBOX and Office 365 outputs of ReadFolderStructure.
    /// </summary>
    public class OutputTests
    {
        /// <summary>
        /// Returns the folder that holds the archive. The third message's body has two lines
        /// starting with From followed by a space, which the MBOX output must not let split the
        /// message.
        /// </summary>
        static string Archive(out string olm)
        {
            string folder = Olm.NewFolder();
            var files = new Dictionary<string, string>();
            Olm.AddMessages(files, Olm.Inbox,
                Olm.Message("First", "ann@b.example|Ann Lee", new[] { "bob@c.example" }, "One"),
                Olm.Message("Second", "cy@c.example", new[] { "bob@c.example" }, "Two"),
                Olm.Message("Third", "cy@c.example", new[] { "bob@c.example" }, "From here on\nFrom the start"));
            Olm.AddMessages(files, Olm.Sent, Olm.Message("Fourth", "bob@c.example", new[] { "ann@b.example" }, "Four"));
            Olm.AddMessages(files, "Local/com.microsoft.__Messages/Projects/2024", Olm.Message("Fifth", "bob@c.example", new[] { "ann@b.example" }, "Five"));
            olm = Olm.Write(Path.Combine(folder, "mac.olm"), files);
            return folder;
        }

        /// <summary>
        /// Each name is relative to the archive's messages folder; selecting Projects also brings
        /// out its 2024 subfolder in the PST test.
        /// </summary>
        static List<string> Selected(string olm, params string[] folders)
        {
            return folders.Select(f => olm + "\\Local\\com.microsoft.__Messages\\" + f).ToList();
        }

        [Fact]
        public void PstHoldsEachFolderWithItsMessages()
        {
            Archive(out string olm);
            string pstPath = Path.Combine(Olm.NewFolder(), "out.pst");
            using (MainWindow window = Olm.Window())
            {
                window.ListSelectedPath = Selected(olm, "Inbox", "Sent Items", "Projects");
                // The test creates the storage, hands it to the window through pstStorage and as
                // the root folder argument, and disposes it before the file is read.
                var pst = PersonalStorage.Create(pstPath, FileFormatVersion.Unicode);
                window.Set("pstStorage", pst);
                window.ReadFolderStructure(0, pst.RootFolder, pstPath, olm, "");
                pst.Dispose();
            }

            string[] listing = File.ReadAllLines(pstPath);
            // Inbox must not be the first line; on failure the whole listing is printed.
            int inbox = Array.FindIndex(listing, l => l.StartsWith("Folder:") && l.Contains("/Inbox [IPF.Note]"));
            Assert.True(inbox > 0, string.Join("\n", listing));
            // The lines right after the Inbox folder line must be exactly its three messages in
            // archive order; each line's subject is the text before the first bar.
            Assert.Equal(new[] { "First", "Second", "Third" }, listing.Skip(inbox + 1).TakeWhile(l => l.Contains("Message:")).Select(l => l.Split('|')[0].Replace("Message:", "").Trim()));
            Assert.Contains(listing, l => l.Contains("Message: Fourth") && l.Contains("bob@c.example"));
            // Projects was selected, and its 2024 subfolder must come out with its own message.
            int year = Array.FindIndex(listing, l => l.StartsWith("Folder:") && l.Contains("/Projects/2024"));
            Assert.Contains("Fifth", listing[year + 1]);
        }

        [Fact]
        public void ExistingPstIsOverwrittenOnlyWhenTheUserSaysYes()
        {
            Archive(out string olm);
            string pstPath = Path.Combine(Olm.NewFolder(), "out.pst");
            // An existing file at the target path, so the run has to ask before replacing it.
            File.WriteAllText(pstPath, "first run");
            using (MainWindow window = Olm.Window())
            {
                window.ListSelectedPath = Selected(olm, "Inbox");
                // ProcessFiles takes no arguments, so the archive, output index 0 and target path
                // are set on the window first.
                window.Get<System.Collections.ArrayList>("srcMboxFiles").Add(olm);
                window.Get<System.Windows.Forms.ComboBox>("cmbEmailType").SelectedIndex = 0;
                window.Get<System.Windows.Forms.TextBox>("txtDirLocation").Text = pstPath;

                // Answering No must leave the earlier file untouched.
                using (Olm.CloseMessageBoxes(null, "No"))
                    window.Call("ProcessFiles");
                Assert.Equal("first run", File.ReadAllText(pstPath));

                // The path is set again before the second run.
                window.Get<System.Windows.Forms.TextBox>("txtDirLocation").Text = pstPath;
                // Answering Yes lets the run replace the file with the new listing.
                using (Olm.CloseMessageBoxes(null, "Yes"))
                    window.Call("ProcessFiles");
                Assert.Contains("Message: First", File.ReadAllText(pstPath));
            }
        }

        [Fact]
        public void MboxFilePerFolderHoldsItsMessages()
        {
            Archive(out string olm);
            string output = Olm.NewFolder();
            using (MainWindow window = Olm.Window())
            {
                window.ListSelectedPath = Selected(olm, "Inbox", "Sent Items");
                // Two runs into the same output: the second adds to the same Inbox file, so six
                // messages are read back, not three.
                window.ReadFolderStructure(4, null, output, olm, "");
                window.ReadFolderStructure(4, null, output, olm, "");
            }

            string messages = Path.Combine(output, "Local", "com.microsoft.__Messages");
            List<MimeMessage> inbox = ReadMbox(Directory.GetFiles(Path.Combine(messages, "Inbox")).Single());
            // Exactly six also shows that the From lines in the third body did not split it into
            // extra messages.
            Assert.Equal(new[] { "First", "Second", "Third", "First", "Second", "Third" }, inbox.Select(m => m.Subject));
            // The body line starting with From must read back intact.
            Assert.Contains("From the start", inbox[2].TextBody);
            Assert.Equal("Fourth", ReadMbox(Directory.GetFiles(Path.Combine(messages, "Sent Items")).Single()).First().Subject);
        }

        static List<MimeMessage> ReadMbox(string path)
        {
            var messages = new List<MimeMessage>();
            using (var stream = File.OpenRead(path))
            {
                // In Mbox mode the parser splits the stream at From separator lines; IsEndOfStream
                // ends the loop after the last message.
                var parser = new MimeParser(stream, MimeFormat.Mbox);
                while (!parser.IsEndOfStream)
                    messages.Add(parser.ParseMessage());
            }
            return messages;
        }

        [Fact]
        public void Office365FolderHoldsItsMessages()
        {
            Archive(out string olm);
            string server = Olm.NewFolder();
            // The Exchange client in this run writes each mailbox folder as a directory under this
            // folder, where the test looks for them.
            Environment.SetEnvironmentVariable("OLMWIZARD_EXCHANGE_DIR", server);
            using (MainWindow window = Olm.Window())
            {
                window.Client = EWSClient.GetEWSClient("https://outlook.office365.com/EWS/Exchange.asmx", new NetworkCredential("ann@b.example", "secret"));
                window.Client.UseSlashAsFolderSeparator = true;
                // The window's mailboxInfo field is filled from the same client the run will use.
                window.Set("mailboxInfo", window.Client.GetMailboxInfo("ann@b.example"));
                window.ListSelectedPath = Selected(olm, "Inbox", "Sent Items");
                window.ReadFolderStructure(11, null, Olm.NewFolder(), olm, "");
            }

            // Folder directories may sit at any depth, so the search is recursive and must find
            // exactly one Inbox.
            string inbox = Directory.GetDirectories(server, "Inbox", SearchOption.AllDirectories).Single();
            // Sorted because the order the files come back in is not fixed.
            string[] subjects = Directory.GetFiles(inbox, "*.eml").Select(f => MimeMessage.Load(f).Subject).OrderBy(s => s).ToArray();
            Assert.Equal(new[] { "First", "Second", "Third" }, subjects);
            string sent = Directory.GetDirectories(server, "Sent Items", SearchOption.AllDirectories).Single();
            MimeMessage fourth = MimeMessage.Load(Directory.GetFiles(sent, "*.eml").Single());
            Assert.Equal("Fourth", fourth.Subject);
            Assert.Equal("ann@b.example", fourth.To.Mailboxes.Single().Address);
        }
    }
}
