/*
 * Drives the whole run through ProcessFiles and the Start button, with every message box closed or
 * answered by Olm.CloseMessageBoxes and recorded in a list. Ready builds an archive of a given
 * number of inbox messages, selects it for MBOX output and returns a shown window that the caller
 * must dispose. The tests cover a finished run's MBOX file, progress bar and button text,
 * cancelling partway, signing in to Office 365 before a run, a failed sign-in, and closing the
 * window while a run is or isn't active.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace OLMConverterWizard.Tests
{
    /// <summary>
    /// Screen 4: the run over the selected archives, its progress and its cancel.
    /// </summary>
    public class RunTests
    {
        /// <summary>
        /// pbarProgress starts with a Maximum of 1; the tests only compare Value with Maximum after
        /// a run.
        /// </summary>
        static MainWindow Ready(int messages, out string output)
        {
            string folder = Olm.NewFolder();
            var files = new Dictionary<string, string>();
            Olm.AddMessages(files, Olm.Inbox, Enumerable.Range(1, messages)
                .Select(i => Olm.Message("Message " + i, "ann@b.example", new[] { "bob@c.example" }, "Body " + i)).ToArray());
            string olm = Olm.Write(Path.Combine(folder, "mac.olm"), files);
            output = Olm.NewFolder();

            MainWindow window = Olm.Window();
            window.ListSelectedPath = new List<string> { olm + "\\Local\\com.microsoft.__Messages\\Inbox" };
            // srcMboxFiles names the archive and ListSelectedPath its folder; combo index 4 is the
            // MBOX output that InboxMbox reads back.
            window.Get<ArrayList>("srcMboxFiles").Add(olm);
            window.Get<ComboBox>("cmbEmailType").SelectedIndex = 4;
            window.Get<TextBox>("txtDirLocation").Text = output;
            window.Get<ProgressBar>("pbarProgress").Maximum = 1;
            return window;
        }

        static string InboxMbox(string output)
        {
            // The Inbox MBOX file is named after the folder and sits inside the mirrored folder
            // path.
            return Path.Combine(output, "Local", "com.microsoft.__Messages", "Inbox", "Inbox.mbox");
        }

        [Fact]
        public void RunConvertsTheArchivesAndFillsTheProgress()
        {
            using (MainWindow window = Ready(2, out string output))
            {
                var shown = new List<string>();
                using (Olm.CloseMessageBoxes(shown))
                    window.Call("ProcessFiles");

                // Two messages in gives two From separator lines.
                Assert.Equal(2, Regex(File.ReadAllText(InboxMbox(output))));
                ProgressBar bar = window.Get<ProgressBar>("pbarProgress");
                Assert.Equal(bar.Maximum, bar.Value);
                // Exactly one message box is shown during the whole run.
                Assert.Single(shown);
                // The start button's text is back to its first label after the run.
                Assert.Equal(Resources.MainWindow.BtnAddPST, window.Get<Button>("btnStart").Text);
            }
        }

        static int Regex(string mbox)
        {
            // Counts lines beginning with From and a space, the separator before each MBOX
            // message; no body here starts a line that way.
            return System.Text.RegularExpressions.Regex.Matches(mbox, "^From ", System.Text.RegularExpressions.RegexOptions.Multiline).Count;
        }

        [Fact]
        public void CancelStopsTheRunAtTheNextItem()
        {
            using (MainWindow window = Ready(20, out string output))
            {
                Label current = window.Get<Label>("lblCurrentFile");
                Button start = window.Get<Button>("btnStart");
                // The label's text ends in a dash and 2 once the second item is being worked on,
                // and the click then falls on the button labelled BtnCancel below.
                current.TextChanged += (s, e) =>
                {
                    if (current.Text.EndsWith(" - 2"))
                        start.PerformClick();
                };
                window.Set("selectedOption", 4);
                // The button gets the cancel label, as it has during a run, before the run is
                // started directly.
                start.Text = Resources.MainWindow.BtnCancel;
                var shown = new List<string>();
                using (Olm.CloseMessageBoxes(shown, "Yes"))
                    window.Call("ProcessFiles");

                // Two boxes appear during the cancelled run, each answered Yes.
                Assert.Equal(2, shown.Count);

                // The cancel takes effect at the next item, so one or two of the 20 messages are
                // written, depending on timing.
                Assert.InRange(Regex(File.ReadAllText(InboxMbox(output))), 1, 2);
            }
        }

        [Fact]
        public void Office365StartSignsInFirstThenRunsOnce()
        {
            string server = Olm.NewFolder();
            System.Environment.SetEnvironmentVariable("OLMWIZARD_EXCHANGE_DIR", server);
            // An empty user name first, then a real one, each in its own window.
            foreach (string user in new[] { "", "ann@b.example" })
            {
                using (MainWindow window = Ready(2, out string output))
                {
                    window.Get<ComboBox>("cmbEmailType").SelectedIndex = 11;
                    window.Get<TextBox>("txtUserName").Text = user;
                    window.Get<TextBox>("txtPassword").Text = "secret";
                    window.Set("selectedOption", 4);
                    var shown = new List<string>();
                    using (Olm.CloseMessageBoxes(shown))
                    {
                        window.Get<Button>("btnStart").PerformClick();
                        // Waits up to 100 × 100 ms = 10 s, until a box has been shown and the
                        // cancelProcess thread field is cleared.
                        for (int wait = 0; wait < 100 && (shown.Count == 0 || window.Get<Thread>("cancelProcess") != null); wait++)
                            Olm.Pump(100);
                    }
                    Assert.Single(shown);
                    Assert.Equal(Resources.MainWindow.BtnAddPST, window.Get<Button>("btnStart").Text);
                    // Browse must be enabled again after either outcome.
                    Assert.True(window.Get<Button>("btnBrowseOutput").Enabled);
                }
            }
            // Across both windows only two .eml files exist: the empty user name wrote none, and
            // the second run wrote the two inbox messages once.
            Assert.Equal(2, Directory.GetFiles(server, "*.eml", SearchOption.AllDirectories).Length);
        }

        [Fact]
        public void FailedSignInDropsTheEarlierClient()
        {
            string server = Olm.NewFolder();
            using (MainWindow window = Olm.Window())
            {
                // A client from an earlier sign-in, which the failed sign-in must clear.
                window.Client = Aspose.Email.Clients.Exchange.WebService.EWSClient.GetEWSClient("https://outlook.office365.com/EWS/Exchange.asmx",
                    new System.Net.NetworkCredential("ann@b.example", "secret"));
                // The mailbox store can't be reached now: its folder is a file.
                File.WriteAllText(Path.Combine(server, "down"), "");
                // Points the store at a file instead of a folder, so it can't be opened.
                System.Environment.SetEnvironmentVariable("OLMWIZARD_EXCHANGE_DIR", Path.Combine(server, "down"));
                window.Get<TextBox>("txtUserName").Text = "bob@c.example";
                window.Get<TextBox>("txtPassword").Text = "secret";
                var shown = new List<string>();
                using (Olm.CloseMessageBoxes(shown))
                    window.Call("Office365Option");
                // The earlier client is dropped, and one box reported the failure.
                Assert.Null(window.Client);
                Assert.Single(shown);
            }
        }

        [Fact]
        public void ClosingWaitsForTheRunAndAsksOtherwise()
        {
            using (MainWindow window = Olm.Window())
            {
                var run = new Thread(() => Thread.Sleep(3000));
                run.Start();
                // With a live thread in cancelProcess, Close must show one box and keep the window
                // open.
                window.Set("cancelProcess", run);
                var shown = new List<string>();
                using (Olm.CloseMessageBoxes(shown))
                    window.Close();
                Assert.True(window.Visible);

                // With no run, closing asks first, and No keeps the window open.
                window.Set("cancelProcess", null);
                using (Olm.CloseMessageBoxes(shown, "No"))
                    window.Close();
                Assert.True(window.Visible);
                // One box from each Close.
                Assert.Equal(2, shown.Count);
                // Waits for the sleeping thread so it does not outlive the test.
                run.Join();
            }
        }
    }
}
