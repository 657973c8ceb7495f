// Stand-in for Aspose.Email (commercial, not available here): Outlook (MAPI) views of messages, their
// attachments, and calendar items; .msg files are read with MsgReader. Contacts are in MapiContact.cs.
// Only the members the OLM Converter Wizard calls.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Aspose.Email.Calendar;

namespace Aspose.Email.Mapi
{
    /// <summary>An Outlook item: a message, contact or calendar entry.</summary>
    public interface IMapiMessageItem { }

    /// <summary>The kind of body an item carries.</summary>
    public enum BodyContentType
    {
        /// <summary>Plain text.</summary>
        PlainText,
        /// <summary>HTML.</summary>
        Html,
        /// <summary>Rich text (never produced by this stand-in).</summary>
        Rtf,
    }

    /// <summary>Options for turning a MailMessage into a MapiMessage.</summary>
    public class MapiConversionOptions
    {
        private MapiConversionOptions() { }
        /// <summary>Unicode strings (the only kind this stand-in makes).</summary>
        public static MapiConversionOptions UnicodeFormat { get; } = new MapiConversionOptions();
    }

    /// <summary>An Outlook message: made from a MailMessage or read from a .msg file.</summary>
    public class MapiMessage : IMapiMessageItem
    {
        private MapiContact contact;
        private string calendarText;
        private IMapiMessageItem item;

        private MapiMessage() { }

        /// <summary>The MailMessage this message was made from (or read as); used by the PST and Exchange stand-ins.</summary>
        internal MailMessage Source { get; private set; }

        /// <summary>Converts a MailMessage; a text/calendar alternate view makes it a calendar item.</summary>
        public static MapiMessage FromMailMessage(MailMessage msg, MapiConversionOptions options)
        {
            if (msg == null) throw new ArgumentNullException(nameof(msg));
            var mapi = new MapiMessage { Source = msg };
            mapi.CopyFrom(msg);
            mapi.calendarText = msg.AlternateViews.FirstOrDefault(v =>
                v.MediaType.Split(';')[0].Trim().Equals("text/calendar", StringComparison.OrdinalIgnoreCase))?.Content;
            return mapi;
        }

        /// <summary>Reads an Outlook .msg file (MsgReader); a contact .msg keeps its contact.</summary>
        public static MapiMessage FromFile(string path)
        {
            using (var msg = MailMessage.OpenMsg(path))
            {
                var mail = MailMessage.FromMsg(msg);
                var mapi = new MapiMessage { Source = mail };
                mapi.CopyFrom(mail);
                if (msg.Type == MsgReader.Outlook.MessageType.Contact && msg.Contact != null)
                    mapi.contact = MapiContact.FromMsg(msg);
                return mapi;
            }
        }

        private void CopyFrom(MailMessage msg)
        {
            Subject = msg.Subject;
            Body = msg.Body;
            BodyHtml = msg.HtmlBody;
            DeliveryTime = msg.Date;
            SenderName = msg.From.DisplayName.Length > 0 ? msg.From.DisplayName : msg.From.Address;
            SenderEmailAddress = msg.From.Address;
            foreach (var a in msg.Attachments.Items) Attachments.Items.Add(new MapiAttachment(a.Name, a.Data));
        }

        /// <summary>The subject.</summary>
        public string Subject { get; set; }
        /// <summary>The plain-text body.</summary>
        public string Body { get; set; }
        /// <summary>The HTML body ("" when none).</summary>
        public string BodyHtml { get; set; }
        /// <summary>Html when there is an HTML body, else PlainText.</summary>
        public BodyContentType BodyType => string.IsNullOrEmpty(BodyHtml) ? BodyContentType.PlainText : BodyContentType.Html;
        /// <summary>The message date.</summary>
        public DateTime DeliveryTime { get; set; }
        /// <summary>The sender's display name (the address when there is no name).</summary>
        public string SenderName { get; set; }
        /// <summary>The sender's e-mail address.</summary>
        public string SenderEmailAddress { get; set; }
        /// <summary>The attachments.</summary>
        public MapiAttachmentCollection Attachments { get; } = new MapiAttachmentCollection();

        /// <summary>The item this message stands for: a MapiContact (contact .msg), a MapiCalendar (text/calendar view), else itself.</summary>
        public IMapiMessageItem ToMapiMessageItem()
        {
            if (item != null) return item;
            if (contact != null) item = contact;
            else if (calendarText != null)
            {
                var ev = IcsEvent.Parse(calendarText);
                if (ev == null) throw new InvalidOperationException("The text/calendar view holds no VEVENT");
                item = new MapiCalendar(ev);
            }
            else item = this;
            return item;
        }
    }

    /// <summary>An attachment of a MapiMessage.</summary>
    public class MapiAttachment
    {
        private readonly byte[] data;
        internal MapiAttachment(string name, byte[] data) { LongFileName = name ?? ""; this.data = data ?? new byte[0]; }
        /// <summary>The file name.</summary>
        public string LongFileName { get; }
        /// <summary>Writes the attachment's bytes to a file.</summary>
        public void Save(string path) => File.WriteAllBytes(path, data);
    }

    /// <summary>The attachments of a MapiMessage.</summary>
    public class MapiAttachmentCollection
    {
        internal readonly List<MapiAttachment> Items = new List<MapiAttachment>();
        /// <summary>The number of attachments.</summary>
        public int Count => Items.Count;
        /// <summary>The attachment at <paramref name="index"/>.</summary>
        public MapiAttachment this[int index] => Items[index];
    }

    /// <summary>A calendar item (one iCalendar event), saved as iCalendar.</summary>
    public class MapiCalendar : IMapiMessageItem
    {
        private readonly IcsEvent data;
        private MapiCalendarAttendees attendees = new MapiCalendarAttendees();

        internal MapiCalendar(IcsEvent data)
        {
            this.data = data;
            foreach (var p in data.Event.All("ATTENDEE"))
            {
                var role = p.Param("ROLE").ToUpperInvariant();
                attendees.AppointmentRecipients.Add(IcsEvent.StripMailto(p.Value), p.Param("CN"),
                    role == "OPT-PARTICIPANT" ? MapiRecipientType.MAPI_CC : role == "NON-PARTICIPANT" ? MapiRecipientType.MAPI_BCC : MapiRecipientType.MAPI_TO);
                if (p.Param("RSVP").Equals("TRUE", StringComparison.OrdinalIgnoreCase)) attendees.ResponseRequested = true;
            }
        }

        /// <summary>The attendees, written as the ATTENDEE lines (never null).</summary>
        public MapiCalendarAttendees Attendees { get => attendees; set => attendees = value ?? new MapiCalendarAttendees(); }

        /// <summary>Writes the event as an iCalendar file (UTF-8, CRLF lines).</summary>
        public void Save(string path, AppointmentSaveFormat format)
        {
            var lines = new List<IcsProperty>();
            var list = Attendees.AppointmentRecipients;
            for (int i = 0; i < list.Count; i++) lines.Add(AttendeeLine(list[i], Attendees.ResponseRequested));
            File.WriteAllText(path, data.Write(null, lines), new UTF8Encoding(false));
        }

        private static IcsProperty AttendeeLine(MapiRecipient r, bool rsvp)
        {
            // The caller may pass "Name <a@b>" as address and as name: take the parts that belong.
            string address = r.EmailAddress ?? "", name = r.DisplayName ?? "";
            if (MailAddress.TryParse(address, out var a, out var n)) { address = a; if (name.Length == 0) name = n; }
            if (MailAddress.TryParse(name, out var a2, out var n2)) name = n2.Length > 0 ? n2 : (a2 == address ? "" : a2);
            name = name.Replace("\"", "'");
            var role = r.RecipientType == MapiRecipientType.MAPI_CC ? "OPT-PARTICIPANT"
                : r.RecipientType == MapiRecipientType.MAPI_BCC ? "NON-PARTICIPANT" : "REQ-PARTICIPANT";
            var cn = name.Length == 0 ? "" : "CN=" + (name.IndexOfAny(":;,".ToCharArray()) >= 0 ? "\"" + name + "\"" : name) + ";";
            return new IcsProperty("ATTENDEE", cn + "ROLE=" + role + ";RSVP=" + (rsvp ? "TRUE" : "FALSE"), "mailto:" + address);
        }
    }

    /// <summary>The attendees of a calendar item.</summary>
    public class MapiCalendarAttendees
    {
        private MapiRecipientCollection recipients = new MapiRecipientCollection();
        /// <summary>The attendees (never null).</summary>
        public MapiRecipientCollection AppointmentRecipients { get => recipients; set => recipients = value ?? new MapiRecipientCollection(); }
        /// <summary>Whether a reply is asked for (RSVP).</summary>
        public bool ResponseRequested { get; set; }
    }

    /// <summary>A list of recipients.</summary>
    public class MapiRecipientCollection
    {
        private readonly List<MapiRecipient> items = new List<MapiRecipient>();
        /// <summary>Creates an empty list.</summary>
        public MapiRecipientCollection() { }
        /// <summary>Appends a recipient.</summary>
        public void Add(string emailAddress, string displayName, MapiRecipientType recipientType) =>
            items.Add(new MapiRecipient(emailAddress, displayName, recipientType));
        /// <summary>The number of recipients.</summary>
        public int Count => items.Count;
        /// <summary>The recipient at <paramref name="index"/>.</summary>
        public MapiRecipient this[int index] => items[index];
    }

    /// <summary>One recipient (the element type of MapiRecipientCollection).</summary>
    public class MapiRecipient
    {
        internal MapiRecipient(string emailAddress, string displayName, MapiRecipientType type)
        { EmailAddress = emailAddress ?? ""; DisplayName = displayName ?? ""; RecipientType = type; }
        /// <summary>The e-mail address as given.</summary>
        public string EmailAddress { get; }
        /// <summary>The display name as given.</summary>
        public string DisplayName { get; }
        /// <summary>To, Cc or Bcc.</summary>
        public MapiRecipientType RecipientType { get; }
    }

    /// <summary>The kinds of recipient.</summary>
    public enum MapiRecipientType
    {
        /// <summary>To (a required attendee).</summary>
        MAPI_TO,
        /// <summary>Cc (an optional attendee).</summary>
        MAPI_CC,
        /// <summary>Bcc (a non-participant).</summary>
        MAPI_BCC,
    }
}
