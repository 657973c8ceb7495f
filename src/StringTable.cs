namespace OLMConverterWizard
{
    /// <summary>
    /// The program's text constants, by number: what their uses (mostly
    /// <c>MainWindow.ReadFolderStructure</c>) need to read an .olm archive and to write
    /// vCard, CSV, iCalendar and message files.
    /// </summary>
    internal static class StringTable
    {
        /// <summary>
        /// The strings by id. Tags in angle brackets are the element names of the .olm XML
        /// files as the readers hold the current tag ("&lt;" + name + "&gt;").
        /// </summary>
        private static readonly System.Collections.Generic.Dictionary<int, string> strings =
            new System.Collections.Generic.Dictionary<int, string>
        {
            { 1379, "..." }, // prefix of a shortened folder path on screen
            { 1419, "DataValue" }, // work-data folder under TMP_PATH (attachments and item files)
            { 1448, "_" }, // file-name part separator (BuildFileName)
            { 1451, "\\" }, // Windows path separator
            { 1892, "0" }, // OLM free/busy value: free
            { 2686, "Local\\Address Book" }, // contacts folder path (as selected in the tree)
            { 11210, "-" }, // date separator; also stripped from OLM times
            { 11213, " " }, // space; time separator (BuildFileName), name/address joiner
            { 11263, "contacts" }, // root element of the contacts file; contacts folder suffix
            { 11280, "appointments" }, // root element of the calendar file
            { 11387, "OPFContactEmailAddressAddress=" }, // start of the address attribute
            { 11499, "OPFContactEmailAddressName=" }, // name attribute (looked for inside the address part)
            { 11552, "OPFContactEmailAddressName=" }, // name attribute, removed from the name part
            { 11607, "OPFContactEmailAddressAddress=" }, // address attribute, removed from the address part
            { 11673, "<" }, // opens a tag / an address
            { 11676, ">" }, // closes a tag / an address
            { 11679, "[" }, // opens a logged value
            { 11682, "]" }, // closes a logged value
            { 12668, "</" }, // opens an end tag
            { 12749, "2" }, // OLM free/busy value: busy
            { 12807, "/" }, // zip entry separator
            { 12810, "address book" }, // contacts folder name (lower case)
            { 12835, "calendar" }, // calendar folder name (lower case)
            { 12852, "calendars" }, // calendar folder name, plural (lower case)
            { 12871, "Local" }, // local-store root: never itself a contacts or calendar folder
            { 12882, "Address Book" }, // contacts folder path at the archive root
            { 12907, "Calendar" }, // calendar folder path; suffix of the calendar output folder
            { 12924, "\\" }, // separator appended to a selected path to match its subfolders
            { 12981, "<appointments" }, // start of a calendar file's root element
            { 13008, "<contacts" }, // start of a contacts file's root element
            { 13038, "Root" }, // folder name for an entry at the archive root
            { 13047, "com.microsoft.__Attachments" }, // folder holding a message folder's attachments
            { 13102, "notes" }, // notes folder name (lower case)
            { 13113, "IPF.StickyNote" }, // container class of a notes folder
            { 13142, "tasks" }, // tasks folder name (lower case)
            { 13153, "IPF.Task" }, // container class of a tasks folder
            { 13170, "inbox" }, // Inbox folder name (lower case)
            { 13181, "IPF.Note" }, // container class of a mail folder
            { 13200, "deleted items" }, // Deleted Items folder name (lower case)
            { 13227, "drafts" }, // Drafts folder name (lower case)
            { 13240, "sent items" }, // Sent Items folder name (lower case)
            { 13261, "sent" }, // Sent folder name (lower case)
            { 13270, "outbox" }, // Outbox folder name (lower case)
            { 13283, "IPF.Appointment" }, // container class of a calendar folder
            { 13314, "IPF.Contact" }, // container class of a contacts folder
            { 13337, ".__Messages\\" }, // 12 chars ending just before the mail folder path (Office 365)
            { 13360, ".sbd" }, // suffix of the subfolder directory beside an mbox file
            { 13369, ".mbox" }, // mbox file extension
            { 13777, "\\Item_" }, // item file name prefix, with the separator after the work-data folder
            { 13792, ".xml" }, // item / message file extension
            { 13801, ".eml" }, // converted message extension
            { 13810, "Contact" }, // work file of one contact (with .vcf)
            { 13825, ".vcf" }, // vCard file extension
            { 13834, "Reading contacts file: " }, // log line (prefix)
            { 13881, "contact" }, // element of one contact
            { 13896, "<OPFContactCopyEmailAddressList>" }, // e-mail address list tag
            { 13967, "<contactEmailAddress" }, // start of one address element
            { 14008, "\" " }, // end of the address attribute's value
            { 14053, "<OPFContactCopyFirstName>" }, // first name
            { 14104, "<OPFContactCopyMiddleName>" }, // middle name
            { 14157, "<OPFContactCopyLastName>" }, // last name
            { 14206, "<OPFContactCopyNotesPlain>" }, // notes (plain text)
            { 14259, "<OPFContactCopyBusinessStreetAddress>" }, // business street
            { 14316, "<OPFContactCopyBusinessZip>" }, // business postal code
            { 14379, "<OPFContactCopyBusinessCity>" }, // business city
            { 14438, "<OPFContactCopyBusinessCountry>" }, // business country (OLM has no second street line)
            { 14513, "<OPFContactCopyBusinessState>" }, // business state
            { 14568, "<OPFContactCopyBusinessDepartment>" }, // department
            { 14637, "<OPFContactCopyBusinessHomePage>" }, // web page
            { 14702, "<OPFContactCopyHomePhone>" }, // home phone
            { 14757, "<OPFContactCopyBusinessPhone>" }, // business phone
            { 14877, "<OPFContactCopyBusinessCompany>" }, // company
            { 14940, "<OPFContactCopyHomeStreetAddress>" }, // home street
            { 14989, "<OPFContactCopyHomeZip>" }, // home postal code
            { 15044, "<OPFContactCopyHomeCity>" }, // home city
            { 15095, "<OPFContactCopyHomeCountry>" }, // home country (OLM has no second street line)
            { 15162, "<OPFContactCopyHomeState>" }, // home state
            { 15256, "<OPFContactCopyNickName>" }, // nickname
            { 15311, "<OPFContactCopyCellPhone>" }, // mobile phone
            { 15362, "<OPFContactCopyBusinessFax>" }, // business fax
            { 15415, "<OPFContactCopyHomeFax>" }, // home fax
            { 15464, "<OPFContactCopyPager>" }, // pager
            { 15515, "<OPFContactCopyTitle>" }, // name prefix (Mr, Dr)
            { 15558, "<OPFContactCopyCategoryList>" }, // categories
            { 15613, "<OPFContactCopySetNameSuffix>" }, // name suffix
            { 15672, "<OPFContactCopyOtherPhone>" }, // other phone
            { 15721, "<OPFContactCopyBirthday>" }, // birthday
            { 15770, "<OPFContactCopyBusinessTitle>" }, // job title
            { 15829, "BEGIN:VCARD" },
            { 15852, "\r\n" }, // line break
            { 15857, "VERSION:3.0" }, // vCard version line
            { 15880, "N:" },
            { 15885, ";" }, // component separator
            { 15888, "FN:" },
            { 15895, "ORG:" },
            { 15904, "TITLE:" },
            { 15917, "TEL;WORK;VOICE:" }, // business phone
            { 15948, "TEL;HOME;VOICE:" }, // home phone
            { 15975, "TEL;CELL;VOICE:" }, // mobile phone
            { 16006, "TEL;PAGER;VOICE:" }, // pager
            { 16037, "TEL;WORK;FAX:" }, // business fax
            { 16058, "TEL;HOME;FAX:" }, // home fax
            { 16075, "ADR;WORK:" }, // business address
            { 16106, "ADR;HOME:" }, // home address
            { 16127, "URL;WORK:" }, // business web page
            { 16146, "NICKNAME:" },
            { 16196, "BDAY:" },
            { 16215, "EMAIL;PREF;INTERNET:" },
            { 16307, "n" }, // after a backslash: the escaped line break
            { 16310, "\n" }, // bare line feed in notes
            { 16313, "NOTE:" },
            { 16460, "CATEGORIES:" },
            { 16489, "TEL;VOICE:" }, // other phone
            { 16500, "PRODID:-//OLM Converter Wizard//EN" }, // complete line before END:VCARD
            { 16509, "END:VCARD" },
            { 16528, "X-Mailer: OLM Converter Wizard" }, // first header line (a format string: no braces)
            { 16615, "X-Charset: " }, // charset header
            { 16628, "Subject: " },
            { 16647, ", " }, // between last and first name
            { 16652, "To: " },
            { 16661, "MIME-Version: 1.0" },
            { 16696, "Content-Type: text/x-vcard; charset=" },
            { 16769, "utf-8" }, // charset value
            { 16780, "TempVcf" }, // work file of one vCard (with .vcf)
            { 16795, ", " }, // e-mail address list separator
            { 16804, ", " }, // e-mail address list separator
            { 16813, ", " }, // phone number separator
            { 16820, "Contact" }, // work file of the contact message (with .msg)
            { 16835, ".msg" }, // message file extension
            { 16844, "<html><head><meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\"></head><body>" }, // card start
            { 17228, "<table border=\"0\" cellpadding=\"3\" cellspacing=\"0\">" }, // card table
            { 17327, "<tr>" },
            { 17336, "<td>" }, // picture cell
            { 17371, "<img src=\"" }, // picture: before the path
            { 17392, "\" alt=\"Contact picture\">" }, // picture: after the path
            { 17447, "</td>" }, // end of the picture cell
            { 17494, "</tr>" },
            { 17505, "<td>" }, // row cell
            { 17538, "Full Name: " },
            { 17563, "</td>" },
            { 17574, "E-mail: " },
            { 17591, "Company: " },
            { 17612, "Job Title: " },
            { 17637, "Web Page: " },
            { 17676, "Business Address: " },
            { 17715, "Business Phone: " },
            { 17756, "Home Phone: " },
            { 17789, "Business Fax: " },
            { 17826, "Mobile Phone: " },
            { 17863, "Home Address: " },
            { 17894, "</table></body></html>" }, // card end
            { 17911, "." }, // folder of the contacts-as-message file: the output folder itself
            { 17948, "outlook_sql.mdf" }, // contacts-as-message file (ConvertToMessageFiles moves it)
            { 17979, "Contacts" }, // contacts output file name (.vcf / .csv)
            { 18002, "Contact_" }, // per-contact vCard file name prefix
            { 18019, ".csv" }, // CSV file extension
            { 18028, "\"Title\",\"First Name\",\"Middle Name\",\"Last Name\",\"Suffix\",\"Company\",\"Department\",\"Job Title\",\"Business Street\",\"Business Street 2\",\"Business Street 3\",\"Business City\",\"Business State\",\"Business Postal Code\",\"Business Country/Region\",\"Home Street\",\"Home Street 2\",\"Home Street 3\",\"Home City\",\"Home State\",\"Home Postal Code\",\"Home Country/Region\",\"Other Street\",\"Other Street 2\",\"Other Street 3\",\"Other City\",\"Other State\",\"Other Postal Code\",\"Other Country/Region\",\"Assistant's Phone\",\"Business Fax\",\"Business Phone\",\"Business Phone 2\",\"Callback\",\"Car Phone\",\"Company Main Phone\",\"Home Fax\",\"Home Phone\",\"Home Phone 2\",\"ISDN\",\"Mobile Phone\",\"Other Fax\",\"Other Phone\",\"Pager\",\"Primary Phone\",\"Radio Phone\",\"TTY/TDD Phone\",\"Telex\",\"Account\",\"Anniversary\",\"Assistant's Name\",\"Billing Information\",\"Birthday\",\"Business Address PO Box\",\"Categories\",\"Children\",\"Directory Server\",\"E-mail Address\",\"E-mail Type\",\"E-mail Display Name\",\"E-mail 2 Address\",\"E-mail 2 Type\",\"E-mail 2 Display Name\",\"E-mail 3 Address\",\"E-mail 3 Type\",\"E-mail 3 Display Name\",\"Gender\",\"Government ID Number\",\"Hobby\",\"Home Address PO Box\",\"Initials\",\"Internet Free Busy\",\"Keywords\",\"Language\",\"Location\",\"Manager's Name\",\"Mileage\",\"Notes\"," }, // CSV header, format 1: Outlook (78 columns, then the rows' trailing comma)
            { 20808, "\"First Name\",\"Last Name\",\"Display Name\",\"Nickname\",\"Primary Email\",\"Secondary Email\",\"Screen Name\",\"Work Phone\",\"Home Phone\",\"Fax Number\",\"Pager Number\",\"Mobile Number\",\"Home Address\",\"Home City\",\"Home State\",\"Home ZipCode\",\"Home Country\",\"Work Address\",\"Work City\",\"Work State\",\"Work ZipCode\",\"Work Country\",\"Job Title\",\"Department\",\"Organization\",\"Web Page 1\",\"Web Page 2\",\"Birth Year\",\"Birth Month\",\"Birth Day\",\"Custom 1\",\"Custom 2\",\"Notes\"," }, // CSV header, format 2: Thunderbird (33 columns, trailing comma as in the rows)
            { 21672, "\"First Name\",\"Last Name\",\"Middle Name\",\"Name\",\"Nickname\",\"E-mail Address\",\"Home Street\",\"Home City\",\"Home Postal Code\",\"Home State\",\"Home Country/Region\",\"Home Phone\",\"Home Fax\",\"Mobile Phone\",\"Personal Web Page\",\"Business Street\",\"Business City\",\"Business Postal Code\",\"Business State\",\"Business Country/Region\",\"Business Web Page\",\"Business Phone\",\"Business Fax\",\"Pager\",\"Company\",\"Job Title\",\"Department\",\"Office Location\",\"Notes\"," }, // CSV header, format 3: Windows / Outlook Express (29 columns, trailing comma as in the rows)
            { 22514, "\"First\",\"Middle\",\"Last\",\"Nickname\",\"Email\",\"Category\",\"Distribution Lists\",\"Messenger ID\",\"Home\",\"Work\",\"Fax\",\"Mobile\",\"Other\",\"Yahoo! Phone\",\"Primary Email\",\"Alternate Email 1\",\"Alternate Email 2\",\"Personal Website\",\"Business Website\",\"Title\",\"Company\",\"Work Address\",\"Work City\",\"Work State\",\"Work ZIP\",\"Work Country\",\"Home Address\",\"Home City\",\"Home State\",\"Home ZIP\",\"Home Country\",\"Birthday\",\"Anniversary\",\"Custom 1\",\"Custom 2\",\"Custom 3\",\"Custom 4\",\"Comments\",\"Messenger ID1\",\"Messenger ID2\",\"Messenger ID3\",\"Messenger ID4\",\"Messenger ID5\",\"Messenger ID6\",\"Messenger ID7\",\"Messenger ID8\",\"Messenger ID9\",\"Skype ID\",\"IRC ID\",\"ICQ ID\",\"Google ID\",\"MSN ID\",\"AIM ID\",\"QQ ID\"," }, // CSV header, format 4: Yahoo (54 columns, trailing comma as in the rows)
            { 23896, "OLMCalendarItem" }, // work file of one event (with .ics)
            { 23927, ".ics" }, // iCalendar file extension
            { 23936, "Reading calendar file..." }, // log line
            { 23985, "appointment" }, // element of one event
            { 24008, "<OPFCalendarEventCopySummary>" }, // title
            { 24067, "<OPFCalendarEventCopyStartTime>" }, // start
            { 24130, "<OPFCalendarEventCopyEndTime>" }, // end
            { 24189, "<OPFCalendarEventCopyLocation>" }, // location
            { 24256, "<OPFCalendarEventCopyStartTimeZone>" }, // time zone (display text)
            { 24317, "<OPFCalendarEventGetHasReminder>" }, // has a reminder (0/1)
            { 24386, "<OPFCalendarEventGetIsAllDayEvent>" }, // all-day (0/1)
            { 24447, "<OPFCalendarEventCopyFreeBusyStatus>" }, // free/busy status
            { 24520, "<OPFRecurrencePatternType>" }, // recurrence pattern type
            { 24573, "<OPFRecurrenceCopyEndDate>" }, // recurrence end date
            { 24638, "<OPFRecurrencePatternInterval>" }, // recurrence interval
            { 24699, "<OPFRecurrencePatternDaysOfWeek>" }, // recurrence days of week
            { 24764, "<OPFRecurrencePatternMonth>" }, // recurrence month
            { 24819, "" }, // end date meaning no end: an empty one (nothing else is known)
            { 24826, "OPFRecurrencePatternDaily" },
            { 24895, "DAILY" },
            { 24918, "OPFRecurrencePatternWeekly" },
            { 24989, "WEEKLY" },
            { 25014, "OPFRecurrencePatternAbsoluteMonthly" },
            { 25067, "MONTHLY" },
            { 25090, "OPFRecurrencePatternAbsoluteYearly" },
            { 25141, "YEARLY" },
            { 25162, "" }, // TZID prefix: none
            { 25173, ":" }, // time separator, removed from OLM times
            { 25176, "BEGIN:VCALENDAR" },
            { 25207, "/" }, // a zone counts only as a global TZID ('/...'); OLM's display names never do
            { 25216, "PRODID:-//OLM Converter Wizard//EN" }, // no-zone lines: OLM times are UTC
            { 25247, "BEGIN:VTIMEZONE\r\nTZID:UTC" },
            { 25290, "BEGIN:STANDARD\r\nDTSTART:16010101T000000" },
            { 25309, "TZOFFSETFROM:+0000\r\nTZOFFSETTO:+0000" },
            { 25356, "END:STANDARD\r\nEND:VTIMEZONE" },
            { 25383, "BEGIN:VEVENT" },
            { 25470, "DTSTART;TZID=" },
            { 25487, "DTSTART;TZID=UTC:" }, // OLM times are UTC
            { 25504, "DTEND;TZID=" },
            { 25517, "DTEND;TZID=UTC:" }, // OLM times are UTC
            { 25530, "SUMMARY:" },
            { 25575, "LOCATION:" },
            { 25743, "X-MICROSOFT-CDO-BUSYSTATUS:" },
            { 25806, "BUSY" },
            { 25815, "FREE" },
            { 25824, "X-MICROSOFT-CDO-ALLDAYEVENT:TRUE" },
            { 25851, "BEGIN:VALARM\r\nACTION:DISPLAY\r\nDESCRIPTION:Reminder\r\nTRIGGER:-PT15M\r\nEND:VALARM" }, // reminder, 15 minutes before
            { 25880, "RRULE:FREQ=" },
            { 25923, ";INTERVAL=" },
            { 25944, ";BYDAY=" },
            { 25969, ";BYMONTH=" },
            { 25988, ";UNTIL=" },
            { 26003, "END:VEVENT" },
            { 26024, "END:VCALENDAR" },
            { 26051, "Calendar_" }, // per-event calendar file name prefix
            { 26070, "Calendar" }, // the one calendar file name
            { 27014, "0/0/00" }, // CSV format 1: empty Anniversary / Birthday, as Outlook writes it
            { 27027, "SMTP" }, // CSV format 1: E-mail Type
        };

        /// <summary>Returns the string with the given id.</summary>
        /// <param name="id">The string's id.</param>
        /// <returns>The string, or an empty string for an unknown id.</returns>
        public static string Get(int id)
        {
            string value;
            return strings.TryGetValue(id, out value) ? value : string.Empty;
        }
    }
}
