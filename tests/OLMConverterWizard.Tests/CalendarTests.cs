/*
 * Writes a small archive whose calendar XML holds three appointments, runs the main window's
 * folder reading with only calendars chosen, then reads the iCalendar file it writes and checks
 * each event's fields. The three appointments cover a timed event with a location, an all-day
 * event with a reminder, and a weekly recurring event.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Xunit;

namespace OLMConverterWizard.Tests
{
    /// <summary>
    /// Calendars to iCalendar.
    /// </summary>
    public class CalendarTests
    {
        /// <summary>
        /// Builds one appointment element; the summary and times are inserted as given without XML
        /// escaping, and the extra child elements in more go just before the closing tag.
        /// </summary>
        internal static string Event(string summary, string start, string end, string more = "")
        {
            return "<appointment><OPFCalendarEventCopySummary>" + summary + "</OPFCalendarEventCopySummary>"
                + "<OPFCalendarEventCopyStartTime>" + start + "</OPFCalendarEventCopyStartTime>"
                + "<OPFCalendarEventCopyEndTime>" + end + "</OPFCalendarEventCopyEndTime>" + more + "</appointment>";
        }

        [Fact]
        public void CalendarFileHoldsEachEventAndItsRecurrence()
        {
            string folder = Olm.NewFolder();
            string output = Olm.NewFolder();
            var files = new Dictionary<string, string>();
            files["Local/Calendar/Calendar.xml"] = Olm.Xml("<appointments elementCount=\"3\">"
                + Event("Planning", "2024-01-15T10:00:00", "2024-01-15T11:00:00", "<OPFCalendarEventCopyLocation>Room 4</OPFCalendarEventCopyLocation><OPFCalendarEventGetIsAllDayEvent>0</OPFCalendarEventGetIsAllDayEvent>")
                + Event("Holiday", "2024-02-01T00:00:00", "2024-02-02T00:00:00", "<OPFCalendarEventGetIsAllDayEvent>1</OPFCalendarEventGetIsAllDayEvent><OPFCalendarEventGetHasReminder>1</OPFCalendarEventGetHasReminder>")
                + Event("Sync", "2024-03-04T09:00:00", "2024-03-04T09:30:00", "<OPFCalendarEventIsRecurring>1</OPFCalendarEventIsRecurring><OPFCalendarEventCopyRecurrence>"
                    + "<OPFRecurrenceCopyStartDate>2024-03-04T00:00:00</OPFRecurrenceCopyStartDate><OPFRecurrenceCopyEndDate>2024-06-24T00:00:00</OPFRecurrenceCopyEndDate>"
                    + "<OPFRecurrencePattern><OPFRecurrencePatternType>OPFRecurrencePatternWeekly</OPFRecurrencePatternType><OPFRecurrencePatternInterval>2</OPFRecurrencePatternInterval></OPFRecurrencePattern>"
                    + "</OPFCalendarEventCopyRecurrence>")
                + "</appointments>");
            string olm = Olm.Write(Path.Combine(folder, "mac.olm"), files);

            using (MainWindow window = Olm.Window())
            {
                // The selected folder is named by the archive path, then the folder's path inside
                // it joined with backslashes.
                window.ListSelectedPath = new List<string> { olm + "\\Local\\Calendar" };
                window.Get<CheckBox>("chkCalendarOnly").Checked = true;
                window.Get<TextBox>("txtDirLocation").Text = output;
                window.ReadFolderStructure(2, null, output, olm, "");
            }

            // The calendar is written to a sibling folder named after the output folder with
            // "_Calendar" added.
            string calendar = File.ReadAllText(Path.Combine(output + "_Calendar", "Calendar.ics"));
            // Each event comes in its own VCALENDAR block; Singleline lets the lazy match cross
            // line breaks, so every block matches on its own, in the order of the XML.
            string[] events = Regex.Matches(calendar, "BEGIN:VCALENDAR.*?END:VCALENDAR", RegexOptions.Singleline).Cast<Match>().Select(m => m.Value).ToArray();
            Assert.Equal(3, events.Length);
            Assert.All(events, e => Assert.Single(Regex.Matches(e, "BEGIN:VEVENT")));
            Assert.Contains("SUMMARY:Planning", events[0]);
            Assert.Matches("DTSTART[^\r\n]*:20240115T100000", events[0]);
            Assert.Matches("DTEND[^\r\n]*:20240115T110000", events[0]);
            Assert.Contains("LOCATION:Room 4", events[0]);
            // The timed event must carry no all-day property at all.
            Assert.DoesNotContain("ALLDAY", events[0]);
            Assert.Contains("ALLDAYEVENT:TRUE", events[1]);
            Assert.Contains("BEGIN:VALARM", events[1]);
            Assert.Contains("SUMMARY:Sync", events[2]);
            // The weekly pattern with interval 2 becomes FREQ=WEEKLY;INTERVAL=2, and UNTIL comes
            // from the recurrence end date 2024-06-24.
            Assert.Matches("RRULE:FREQ=WEEKLY;INTERVAL=2;UNTIL=20240624T000000", events[2]);
        }
    }
}
