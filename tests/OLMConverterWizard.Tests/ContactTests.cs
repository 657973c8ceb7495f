/*
 * Exports an archive's address book of three contacts through the wizard and checks each contact
 * output against the source fields. Export builds the archive from the three contact constants in
 * a fixed order and selects its Address Book folder. It then sets the contact check boxes, the
 * format combo and the output folder, runs ReadFolderStructure with output type 2, and returns the
 * folder it wrote. The vCard, CSV and record-file tests read that folder back. The last test
 * selects the whole archive, parent folders included, and checks that contacts or the calendar
 * still come out.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace OLMConverterWizard.Tests
{
    /// <summary>
    /// Contacts: vCard and CSV.
    /// </summary>
    public class ContactTests
    {
        /// <summary>
        /// Every field a contact can carry, so each vCard line and CSV column has a value to check;
        /// the notes hold an escaped ampersand and quotes, which must come out plain in vCard and
        /// doubled in CSV.
        /// </summary>
        const string Full = "<contact><OPFContactCopyFirstName>Ann</OPFContactCopyFirstName><OPFContactCopyMiddleName>B</OPFContactCopyMiddleName>"
            + "<OPFContactCopyLastName>Lee</OPFContactCopyLastName><OPFContactCopyBusinessCompany>Acme</OPFContactCopyBusinessCompany>"
            + "<OPFContactCopyBusinessDepartment>Sales</OPFContactCopyBusinessDepartment><OPFContactCopyBusinessTitle>Manager</OPFContactCopyBusinessTitle>"
            + "<OPFContactCopyBusinessStreetAddress>1 Main St</OPFContactCopyBusinessStreetAddress><OPFContactCopyBusinessCity>Springfield</OPFContactCopyBusinessCity>"
            + "<OPFContactCopyBusinessState>IL</OPFContactCopyBusinessState><OPFContactCopyBusinessZip>62701</OPFContactCopyBusinessZip>"
            + "<OPFContactCopyBusinessCountry>USA</OPFContactCopyBusinessCountry><OPFContactCopyBusinessPhone>555-0100</OPFContactCopyBusinessPhone>"
            + "<OPFContactCopyHomePhone>555-0101</OPFContactCopyHomePhone><OPFContactCopyCellPhone>555-0102</OPFContactCopyCellPhone>"
            + "<OPFContactCopyBusinessFax>555-0103</OPFContactCopyBusinessFax>"
            + "<OPFContactCopyEmailAddressList><contactEmailAddress OPFContactEmailAddressAddress=\"ann@acme.example\" OPFContactEmailAddressType=\"0\" OPFContactEmailAddressIsDefault=\"1\"/></OPFContactCopyEmailAddressList>"
            + "<OPFContactCopyBusinessHomePage>http://acme.example</OPFContactCopyBusinessHomePage><OPFContactCopyBirthday>1980-02-03T00:00:00</OPFContactCopyBirthday>"
            + "<OPFContactCopyNotesPlain>Likes tea &amp; \"cake\"</OPFContactCopyNotesPlain></contact>";
        /// <summary>
        /// A name and one address only; its notes hold a lone dash.
        /// </summary>
        const string NameOnly = "<contact><OPFContactCopyFirstName>Bob</OPFContactCopyFirstName><OPFContactCopyLastName>Roe</OPFContactCopyLastName>"
            + "<OPFContactCopyEmailAddressList><contactEmailAddress OPFContactEmailAddressAddress=\"bob@c.example\" OPFContactEmailAddressType=\"0\"/></OPFContactCopyEmailAddressList>"
            + "<OPFContactCopyNotesPlain>-</OPFContactCopyNotesPlain></contact>";
        /// <summary>
        /// No name at all, only an address, so the third card must still be written from the
        /// address alone.
        /// </summary>
        const string MailOnly = "<contact><OPFContactCopyEmailAddressList><contactEmailAddress OPFContactEmailAddressAddress=\"cy@d.example\" OPFContactEmailAddressType=\"0\"/></OPFContactCopyEmailAddressList>"
            + "<OPFContactCopyNotesPlain>-</OPFContactCopyNotesPlain></contact>";

        /// <summary>
        /// format is the com_Contacts index: the tests read 0 back as one .vcf per contact and 1 as
        /// a single Contacts.csv. asMessages goes into cbxIncludeCSV, and with it on the test reads
        /// outlook_sql.mdf instead.
        /// </summary>
        static string Export(int format, bool asMessages = false)
        {
            string folder = Olm.NewFolder();
            string output = Olm.NewFolder();
            var files = new Dictionary<string, string>();
            // The contacts go in as Full, NameOnly, MailOnly, so output numbering 1 to 3 follows
            // that order.
            files["Local/Address Book/Contacts.xml"] = Olm.Xml("<contacts elementCount=\"3\">" + Full + NameOnly + MailOnly + "</contacts>");
            string olm = Olm.Write(Path.Combine(folder, "mac.olm"), files);
            using (MainWindow window = Olm.Window())
            {
                // The window takes the .olm path followed by backslash-separated folders, though
                // archive entries use forward slashes.
                window.ListSelectedPath = new List<string> { olm + "\\Local\\Address Book" };
                window.Get<CheckBox>("chkContactsOnly").Checked = true;
                window.Get<CheckBox>("cbxIncludeCSV").Checked = asMessages;
                window.Get<TextBox>("txtDirLocation").Text = output;
                window.Get<ComboBox>("com_Contacts").SelectedIndex = format;
                // The run completes before the call returns, so the output can be read as soon as
                // the window is disposed.
                window.ReadFolderStructure(2, null, output, olm, "");
            }
            return output;
        }

        [Fact]
        public void VCardPerContactHoldsItsFields()
        {
            string output = Export(0);
            // One card per contact, including the one with no name.
            Assert.Equal(3, Directory.GetFiles(output, "*.vcf").Length);
            string[] card = File.ReadAllLines(Path.Combine(output, "Contact_1.vcf"));
            // N lists last, first and middle name, then empty prefix and suffix parts.
            Assert.Contains("N:Lee;Ann;B;;", card);
            Assert.Contains(card, l => l.StartsWith("ORG:Acme;Sales"));
            Assert.Contains("TITLE:Manager", card);
            Assert.Contains("TEL;WORK;VOICE:555-0100", card);
            Assert.Contains("TEL;HOME;VOICE:555-0101", card);
            Assert.Contains("TEL;CELL;VOICE:555-0102", card);
            Assert.Contains("TEL;WORK;FAX:555-0103", card);
            // ADR starts with two empty parts before the street, then city, state, zip and country
            // in that order.
            Assert.Contains("ADR;WORK:;;1 Main St;Springfield;IL;62701;USA", card);
            Assert.Contains(card, l => l.StartsWith("EMAIL") && l.EndsWith(":ann@acme.example"));
            Assert.Contains(card, l => l.StartsWith("BDAY:1980-02-03"));
            // The XML escape must arrive as a plain ampersand and the quotes unchanged.
            Assert.Contains(card, l => l.StartsWith("NOTE:Likes tea & \"cake\""));
            // Contact_3 is MailOnly, whose only field is its address.
            Assert.Contains(File.ReadAllLines(Path.Combine(output, "Contact_3.vcf")), l => l.EndsWith(":cy@d.example"));
        }

        [Fact]
        public void CsvRowsSitUnderTheirHeaders()
        {
            string output = Export(1);
            string[] lines = File.ReadAllLines(Path.Combine(output, "Contacts.csv"));
            // One header plus one row per contact: 1 + 3 = 4 lines.
            Assert.Equal(4, lines.Length);
            // Splitting on commas works only because no value in the first row holds a comma; the
            // quotes around each value are trimmed off.
            string[] header = lines[0].Split(',').Select(v => v.Trim('"')).ToArray();
            string[] row = lines[1].Split(',').Select(v => v.Trim('"')).ToArray();
            // Equal counts show that no column was skipped or added in the first row.
            Assert.Equal(header.Length, row.Length);
            // Looks a column up by its header name, so the test does not depend on column order.
            string Value(string name) => row[System.Array.IndexOf(header, name)];
            Assert.Equal("Ann", Value("First Name"));
            Assert.Equal("Lee", Value("Last Name"));
            Assert.Equal("Acme", Value("Company"));
            Assert.Equal("Springfield", Value("Business City"));
            Assert.Equal("555-0102", Value("Mobile Phone"));
            Assert.Equal("ann@acme.example", Value("E-mail Address"));
            // CSV quoting doubles each inner quote, so the quoted word becomes ""cake"" inside a
            // quoted field.
            Assert.Contains("\"Likes tea & \"\"cake\"\"\"", lines[1]);
        }

        [Fact]
        public void ContactsAsMessagesKeepEveryField()
        {
            // The records file is read as text; each business field must appear in its own element
            // wrapped in CDATA.
            string records = File.ReadAllText(Path.Combine(Export(0, asMessages: true), "outlook_sql.mdf"));
            Assert.Contains("<ORG><![CDATA[Acme]]></ORG>", records);
            Assert.Contains("<DEPARTMENT><![CDATA[Sales]]></DEPARTMENT>", records);
            Assert.Contains("<REGION><![CDATA[IL]]></REGION>", records);
            Assert.Contains("<COUNTRY><![CDATA[USA]]></COUNTRY>", records);
        }

        [Fact]
        public void CheckedArchiveStillExportsItsContactsAndCalendar()
        {
            string folder = Olm.NewFolder();
            var files = new Dictionary<string, string>();
            // The same three contacts as Export, beside one calendar event and one inbox message.
            files["Local/Address Book/Contacts.xml"] = Olm.Xml("<contacts elementCount=\"3\">" + Full + NameOnly + MailOnly + "</contacts>");
            files["Local/Calendar/Calendar.xml"] = Olm.Xml("<appointments elementCount=\"1\">"
                + CalendarTests.Event("Planning", "2024-01-15T10:00:00", "2024-01-15T11:00:00") + "</appointments>");
            Olm.AddMessages(files, Olm.Inbox, Olm.Message("Hello", "a@b.example", new[] { "c@d.example" }, "Hi"));
            string olm = Olm.Write(Path.Combine(folder, "mac.olm"), files);
            // As GetAllCheckedPaths gives them when the archive's node is checked: parents first.
            var paths = new List<string> { olm, olm + "\\Local", olm + "\\Local\\Address Book", olm + "\\Local\\Calendar",
                olm + "\\Local\\com.microsoft.__Messages", olm + "\\Local\\com.microsoft.__Messages\\Inbox" };

            // The same selection is run twice: with chkContactsOnly on only the contacts are
            // checked, with it off only the calendar is.
            foreach (bool contactsOnly in new[] { true, false })
                using (MainWindow window = Olm.Window())
                {
                    string output = Olm.NewFolder();
                    window.ListSelectedPath = paths;
                    window.Get<CheckBox>("chkContactsOnly").Checked = contactsOnly;
                    window.Get<TextBox>("txtDirLocation").Text = output;
                    // The calendar goes into a sibling folder named output plus a _Calendar
                    // suffix, not into output itself.
                    window.ReadFolderStructure(2, null, output, olm, "");
                    if (contactsOnly)
                        Assert.Equal(3, Directory.GetFiles(output, "*.vcf").Length);
                    else
                        Assert.Contains("SUMMARY:Planning", File.ReadAllText(Path.Combine(output + "_Calendar", "Calendar.ics")));
                }
        }
    }
}
