/*
 * Converts single OLM message files to .eml through the window's ConvertMessage and reads them
 * back with MimeKit, then runs whole archive folders through ReadFolderStructure with output type
 * 2. Message files come from Olm.Message, which defaults the sent time to a 2018 value, and
 * ConvertMessage is called by name through reflection. The folder tests check that output mirrors
 * only the selected archive folders, that each written file parses as XML with a full SentOn time,
 * and that no more than 25 files are written for one folder.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using MimeKit;
using Xunit;

namespace OLMConverterWizard.Tests
{
    /// <summary>
    /// Reading OLM messages, and the message-file output (type 2).
    /// </summary>
    public class MessageTests
    {
        [Fact]
        public void ConvertMessageReadsSubjectAddressesBodyAndAttachment()
        {
            // The attachment's content file sits in work, which is also set as outputFolderPath
            // below; the message refers to it by an archive path ending in the same ID_0000 name.
            string work = Olm.NewFolder();
            File.WriteAllText(Path.Combine(work, "ID_0000"), "%PDF-1.4 report");
            string item = Path.Combine(work, "item.xml");
            // Addresses written as address|Name get a display name; the second To address has
            // none.
            File.WriteAllText(item, Olm.Message("Quarterly report", "ann@b.example|Ann Lee",
                new[] { "bob@c.example|Bob Roe", "cy@c.example" }, "See the report.",
                cc: new[] { "dee@c.example|Dee Fox" }, bcc: new[] { "eve@c.example" },
                attachments: new[] { "report.pdf", "Local/com.microsoft.__Messages/Inbox/com.microsoft.__Attachments/ID_0000" }));
            string eml = Path.Combine(work, "item.eml");

            using (var window = new MainWindow())
            {
                window.Set("outputFolderPath", work);
                window.Call("ConvertMessage", item, eml);
            }

            MimeMessage message = MimeMessage.Load(eml);
            Assert.Equal("Quarterly report", message.Subject);
            Assert.Equal("Ann Lee", message.From.Mailboxes.Single().Name);
            Assert.Equal("ann@b.example", message.From.Mailboxes.Single().Address);
            // The To addresses keep the order they were given in.
            Assert.Equal(new[] { "bob@c.example", "cy@c.example" }, message.To.Mailboxes.Select(m => m.Address));
            Assert.Equal("Bob Roe", message.To.Mailboxes.First().Name);
            Assert.Equal("dee@c.example", message.Cc.Mailboxes.Single().Address);
            Assert.Equal("eve@c.example", message.Bcc.Mailboxes.Single().Address);
            Assert.Contains("See the report.", message.TextBody);
            // Olm.Message's default sent time is in 2018, so the Date header is taken from that
            // field.
            Assert.Equal(2018, message.Date.Year);
            MimePart attachment = message.Attachments.OfType<MimePart>().Single();
            Assert.Equal("report.pdf", attachment.FileName);
            using (var content = new MemoryStream())
            {
                // DecodeTo undoes the transfer encoding so the bytes compare equal to the file
                // written above.
                attachment.Content.DecodeTo(content);
                Assert.Equal("%PDF-1.4 report", System.Text.Encoding.ASCII.GetString(content.ToArray()));
            }
        }

        [Fact]
        public void HtmlMessageKeepsItsHtmlBody()
        {
            string work = Olm.NewFolder();
            string item = Path.Combine(work, "item.xml");
            // body is null and html is given, so Olm.Message writes the escaped HTML into both
            // body elements.
            File.WriteAllText(item, Olm.Message("Html", "ann@b.example", new[] { "bob@c.example" }, null, html: "<p>Bold &amp; <b>news</b></p>"));
            string eml = Path.Combine(work, "item.eml");
            using (var window = new MainWindow())
                window.Call("ConvertMessage", item, eml);
            // The escaped tags in the XML must come out as real HTML tags.
            Assert.Contains("<b>news</b>", MimeMessage.Load(eml).HtmlBody);
        }

        [Fact]
        public void MessageWithoutTimesIsStillConverted()
        {
            string work = Olm.NewFolder();
            string item = Path.Combine(work, "item.xml");
            // An empty sent string leaves both the sent and received time elements empty, and
            // conversion must still succeed.
            File.WriteAllText(item, Olm.Message("Draft", "ann@b.example", new[] { "bob@c.example" }, "Not sent", sent: ""));
            string eml = Path.Combine(work, "item.eml");
            using (var window = new MainWindow())
                window.Call("ConvertMessage", item, eml);
            Assert.Equal("Draft", MimeMessage.Load(eml).Subject);
        }

        [Fact]
        public void MessageFilesFollowTheArchiveFolders()
        {
            string folder = Olm.NewFolder();
            string output = Olm.NewFolder();
            var files = new Dictionary<string, string>();
            // The ampersand is escaped in the source, so the output must escape it again to stay
            // well-formed XML.
            Olm.AddMessages(files, Olm.Inbox,
                Olm.Message("First", "ann@b.example|Ann Lee", new[] { "bob@c.example" }, "One & more"),
                Olm.Message("Second", "cy@c.example", new[] { "bob@c.example" }, "Two", cc: new[] { "dee@c.example" }));
            Olm.AddMessages(files, Olm.Sent, Olm.Message("Third", "bob@c.example", new[] { "ann@b.example" }, "Three"));
            // Drafts is in the archive but not in ListSelectedPath, so no Drafts folder may appear
            // in the output.
            Olm.AddMessages(files, "Local/com.microsoft.__Messages/Drafts", Olm.Message("Not picked", "bob@c.example", new[] { "ann@b.example" }, "-"));
            string olm = Olm.Write(Path.Combine(folder, "mac.olm"), files);

            using (MainWindow window = Olm.Window())
            {
                // Output folders repeat the archive's folder path under output.
                window.ListSelectedPath = new List<string> { olm + "\\Local\\com.microsoft.__Messages\\Inbox", olm + "\\Local\\com.microsoft.__Messages\\Sent Items" };
                window.ReadFolderStructure(2, null, output, olm, "");
            }

            string messages = Path.Combine(output, "Local", "com.microsoft.__Messages");
            string[] inbox = Directory.GetFiles(Path.Combine(messages, "Inbox")).Select(File.ReadAllText).ToArray();
            Assert.Equal(2, inbox.Length);
            Assert.Contains(inbox, text => text.Contains("First") && text.Contains("ann@b.example") && text.Contains("Ann Lee") && text.Contains("bob@c.example") && text.Contains("One"));
            Assert.Contains(inbox, text => text.Contains("Second") && text.Contains("dee@c.example") && text.Contains("Two"));
            foreach (string text in inbox)
            {
                // Throws if any output file is not well-formed XML.
                new System.Xml.XmlDocument().LoadXml(text);
                // SentOn must hold a full date and time to the second.
                Assert.Matches(@"<SentOn [^>]*>\d{4}-\d\d-\d\dT\d\d:\d\d:\d\d</SentOn>", text);
            }
            Assert.Contains("Third", File.ReadAllText(Directory.GetFiles(Path.Combine(messages, "Sent Items")).Single()));
            Assert.False(Directory.Exists(Path.Combine(messages, "Drafts")));
        }

        [Fact]
        public void TrialStopsAt25MessagesAFolder()
        {
            string folder = Olm.NewFolder();
            string output = Olm.NewFolder();
            var files = new Dictionary<string, string>();
            // 27 messages in one folder, two more than the limit.
            Olm.AddMessages(files, Olm.Inbox, Enumerable.Range(1, 27)
                .Select(i => Olm.Message("Message " + i, "ann@b.example", new[] { "bob@c.example" }, "Body")).ToArray());
            string olm = Olm.Write(Path.Combine(folder, "mac.olm"), files);

            using (MainWindow window = Olm.Window())
            {
                window.ListSelectedPath = new List<string> { olm + "\\Local\\com.microsoft.__Messages\\Inbox" };
                window.ReadFolderStructure(2, null, output, olm, "");
            }

            // Only 25 files are written for the 27 source messages.
            Assert.Equal(25, Directory.GetFiles(Path.Combine(output, "Local", "com.microsoft.__Messages", "Inbox")).Length);
        }
    }
}
