// Stand-in for Aspose.Email (commercial, not available here): mail messages, addresses, attachments and
// alternate views, read and written as MIME with MimeKit (and Outlook .msg read with MsgReader).
// Only the members the OLM Converter Wizard calls.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using MimeKit;
using OutlookStorage = MsgReader.Outlook.Storage;

namespace Aspose.Email
{
    /// <summary>An e-mail message, saved and loaded as MIME (.eml); Outlook .msg files can be loaded too.</summary>
    public class MailMessage : IDisposable
    {
        private MailAddressCollection to = new MailAddressCollection();
        private MailAddressCollection cc = new MailAddressCollection();
        private MailAddressCollection bcc = new MailAddressCollection();
        private string subject = "", body = "", htmlBody = "";
        internal readonly List<AlternateView> AlternateViews = new List<AlternateView>();

        private MailAddress from = MailAddress.Loose("", "");

        /// <summary>Creates an empty message dated now.</summary>
        public MailMessage() { Date = DateTime.Now; }

        /// <summary>The sender (never null: an empty address when there is none).</summary>
        public MailAddress From { get => from; set => from = value ?? MailAddress.Loose("", ""); }
        /// <summary>The To recipients (never null).</summary>
        public MailAddressCollection To { get => to; set => to = value ?? new MailAddressCollection(); }
        /// <summary>The Cc recipients (never null).</summary>
        public MailAddressCollection CC { get => cc; set => cc = value ?? new MailAddressCollection(); }
        /// <summary>The Bcc recipients (never null).</summary>
        public MailAddressCollection Bcc { get => bcc; set => bcc = value ?? new MailAddressCollection(); }
        /// <summary>The subject ("" when none).</summary>
        public string Subject { get => subject; set => subject = value ?? ""; }
        /// <summary>The plain-text body ("" when none).</summary>
        public string Body { get => body; set => body = value ?? ""; }
        /// <summary>The HTML body ("" when none).</summary>
        public string HtmlBody { get => htmlBody; set => htmlBody = value ?? ""; }
        /// <summary>The message date (Unspecified kind is taken as local time).</summary>
        public DateTime Date { get; set; }
        /// <summary>True for an unsent draft (written as the "X-Unsent: 1" header).</summary>
        public bool IsDraft { get; set; }
        /// <summary>The file attachments.</summary>
        public AttachmentCollection Attachments { get; } = new AttachmentCollection();

        /// <summary>Adds an alternate view (e.g. text/calendar) written as a part of the multipart/alternative body.</summary>
        public void AddAlternateView(AlternateView view)
        {
            if (view == null) throw new ArgumentNullException(nameof(view));
            AlternateViews.Add(view);
        }

        /// <summary>Loads a MIME (.eml) file, or an Outlook .msg file (OLE compound file).</summary>
        public static MailMessage Load(string path)
        {
            if (IsOleFile(path))
            {
                using (var msg = OpenMsg(path))
                    return FromMsg(msg);
            }
            return FromMime(MimeMessage.Load(path));
        }

        /// <summary>Writes the message as MIME (.eml).</summary>
        public void Save(string path)
        {
            using (var stream = File.Create(path))
                ToMime().WriteTo(stream);
        }

        /// <summary>Releases nothing: the message holds no open resources.</summary>
        public void Dispose() { }

        internal static bool IsOleFile(string path)
        {
            var sig = new byte[] { 0xD0, 0xCF, 0x11, 0xE0 };
            using (var fs = File.OpenRead(path))
            {
                var head = new byte[4];
                return fs.Read(head, 0, 4) == 4 && head.SequenceEqual(sig);
            }
        }

        internal static OutlookStorage.Message OpenMsg(string path) =>
            new OutlookStorage.Message(new MemoryStream(File.ReadAllBytes(path)), FileAccess.Read, false);

        /// <summary>The .msg's PR_BODY as stored (MsgReader's BodyText rewrites line ends), else BodyText.</summary>
        internal static string PlainBody(OutlookStorage.Message msg) => msg.GetMapiProperty("1000") as string ?? msg.BodyText ?? "";

        internal static MailMessage FromMsg(OutlookStorage.Message msg)
        {
            var mail = new MailMessage
            {
                Subject = msg.Subject,
                Body = PlainBody(msg),
                HtmlBody = msg.BodyHtml,
                Date = (msg.SentOn ?? msg.ReceivedOn ?? msg.CreationTime)?.LocalDateTime ?? DateTime.MinValue,
            };
            if (!string.IsNullOrEmpty(msg.Sender?.Email) || !string.IsNullOrEmpty(msg.Sender?.DisplayName))
                mail.From = MailAddress.Loose(msg.Sender.Email, msg.Sender.DisplayName);
            foreach (var r in msg.Recipients)
            {
                var target = r.Type == MsgReader.Outlook.RecipientType.Cc ? mail.CC
                    : r.Type == MsgReader.Outlook.RecipientType.Bcc ? mail.Bcc : mail.To;
                target.Add(MailAddress.Loose(r.Email, r.DisplayName));
            }
            foreach (var a in msg.Attachments)
            {
                if (a is OutlookStorage.Attachment file && file.Data != null)
                    mail.Attachments.Add(new Attachment(file.FileName ?? "attachment", file.Data, file.MimeType));
                else if (a is OutlookStorage.Message inner)
                {
                    var ms = new MemoryStream();
                    inner.Save(ms);
                    mail.Attachments.Add(new Attachment((inner.Subject ?? "message") + ".msg", ms.ToArray(), "application/vnd.ms-outlook"));
                }
            }
            return mail;
        }

        private static MailMessage FromMime(MimeMessage mime)
        {
            var mail = new MailMessage
            {
                Subject = mime.Subject,
                Body = mime.TextBody,
                HtmlBody = mime.HtmlBody,
                Date = mime.Headers.Contains(HeaderId.Date) ? mime.Date.LocalDateTime : DateTime.MinValue,
                IsDraft = mime.Headers["X-Unsent"]?.Trim() == "1",
            };
            var from = mime.From.Mailboxes.FirstOrDefault();
            if (from != null) mail.From = MailAddress.Loose(from.Address, from.Name);
            foreach (var m in mime.To.Mailboxes) mail.To.Add(MailAddress.Loose(m.Address, m.Name));
            foreach (var m in mime.Cc.Mailboxes) mail.CC.Add(MailAddress.Loose(m.Address, m.Name));
            foreach (var m in mime.Bcc.Mailboxes) mail.Bcc.Add(MailAddress.Loose(m.Address, m.Name));
            foreach (var entity in mime.Attachments)
            {
                var bytes = new MemoryStream();
                if (entity is MimePart part) part.Content?.DecodeTo(bytes);
                else if (entity is MessagePart rfc822) rfc822.Message?.WriteTo(bytes);
                var name = entity.ContentDisposition?.FileName ?? entity.ContentType.Name
                    ?? (entity is MessagePart mp ? (mp.Message?.Subject ?? "message") + ".eml" : "attachment");
                mail.Attachments.Add(new Attachment(name, bytes.ToArray(), entity.ContentType.MimeType));
            }
            // text/calendar (and other non-plain, non-html) parts of a multipart/alternative are alternate views.
            void Walk(MimeEntity entity, bool inAlternative)
            {
                if (entity is Multipart multipart)
                    foreach (var child in multipart) Walk(child, multipart is MultipartAlternative);
                else if (inAlternative && entity is TextPart alt && !alt.IsAttachment && !alt.IsPlain && !alt.IsHtml)
                    mail.AlternateViews.Add(new AlternateView(alt.Text, alt.ContentType.MimeType));
            }
            Walk(mime.Body, false);
            return mail;
        }

        internal MimeMessage ToMime()
        {
            var mime = new MimeMessage();
            void AddAll(InternetAddressList list, IEnumerable<MailAddress> addresses)
            {
                foreach (var a in addresses)
                {
                    if (a.Address.Length == 0) continue;
                    try { list.Add(a.ToMailbox()); }
                    catch (ParseException) { } // an address MIME cannot carry (taken loosely from a parsed file) is left out
                }
            }
            AddAll(mime.From, new[] { From });
            AddAll(mime.To, To.Items);
            AddAll(mime.Cc, CC.Items);
            AddAll(mime.Bcc, Bcc.Items);
            mime.Subject = Subject;
            if (Date > DateTime.MinValue.AddDays(1))
                mime.Date = Date.Kind == DateTimeKind.Unspecified ? new DateTimeOffset(DateTime.SpecifyKind(Date, DateTimeKind.Local)) : new DateTimeOffset(Date);
            if (IsDraft) mime.Headers.Add("X-Unsent", "1");

            var views = new List<MimeEntity>();
            if (Body.Length > 0 || HtmlBody.Length == 0) views.Add(new TextPart("plain") { Text = Body });
            if (HtmlBody.Length > 0) views.Add(new TextPart("html") { Text = HtmlBody });
            foreach (var v in AlternateViews) views.Add(v.ToPart());
            MimeEntity bodyPart = views[0];
            if (views.Count > 1)
            {
                var alternative = new MultipartAlternative();
                foreach (var v in views) alternative.Add(v);
                bodyPart = alternative;
            }
            if (Attachments.Count > 0)
            {
                var mixed = new Multipart("mixed") { bodyPart };
                foreach (var a in Attachments.Items) mixed.Add(a.ToPart());
                bodyPart = mixed;
            }
            mime.Body = bodyPart;
            if (mime.From.Count == 0) mime.Headers.Remove(HeaderId.From);
            mime.Prepare(EncodingConstraint.SevenBit); // non-ASCII text and long lines get a transfer encoding
            return mime;
        }
    }

    /// <summary>An e-mail address with an optional display name.</summary>
    public class MailAddress
    {
        /// <summary>Creates an address from "a@b", "&lt;a@b&gt;" or "Name &lt;a@b&gt;"; throws FormatException if it is not one.</summary>
        public MailAddress(string address) : this(address, null) { }

        /// <summary>Creates an address with a display name (a non-empty <paramref name="displayName"/> wins over one in <paramref name="address"/>).</summary>
        public MailAddress(string address, string displayName)
        {
            if (!TryParse(address, out var addr, out var name))
                throw new FormatException("Not an e-mail address: '" + address + "'");
            Address = addr;
            DisplayName = string.IsNullOrWhiteSpace(displayName) ? name : displayName.Trim();
        }

        private MailAddress() { }

        /// <summary>An address taken as it is from a parsed message (no validation).</summary>
        internal static MailAddress Loose(string address, string displayName) =>
            new MailAddress { Address = (address ?? "").Trim(), DisplayName = (displayName ?? "").Trim() };

        /// <summary>The address itself, e.g. "a@b".</summary>
        public string Address { get; private set; }
        /// <summary>The display name ("" when none).</summary>
        public string DisplayName { get; private set; }
        /// <summary>The person's name: the display name, or the local part of the address when there is none.</summary>
        public string User
        {
            get
            {
                if (!string.IsNullOrEmpty(DisplayName)) return DisplayName;
                int at = Address.LastIndexOf('@');
                return at >= 0 ? Address.Substring(0, at) : Address;
            }
        }

        /// <summary>Parses "Name &lt;a@b&gt;", "\"Name\" &lt;a@b&gt;", "&lt;a@b&gt;" or "a@b"; throws FormatException otherwise.</summary>
        public static explicit operator MailAddress(string s) => new MailAddress(s);

        /// <summary>The program reads a sender as a list: 1 when there is an address, else 0.</summary>
        public int Count => Address.Length > 0 ? 1 : 0;
        /// <summary>The sender itself, the only item of that list.</summary>
        public MailAddress this[int index] => index < Count ? this : throw new ArgumentOutOfRangeException(nameof(index));

        /// <summary>"Name &lt;a@b&gt;" (the name quoted when it holds special characters), or "a@b".</summary>
        public override string ToString()
        {
            if (string.IsNullOrEmpty(DisplayName)) return Address;
            var name = DisplayName.IndexOfAny(",;<>\"".ToCharArray()) >= 0
                ? "\"" + DisplayName.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"" : DisplayName;
            return name + " <" + Address + ">";
        }

        internal MailboxAddress ToMailbox() => new MailboxAddress(DisplayName ?? "", Address ?? "");

        internal static bool TryParse(string s, out string address, out string displayName)
        {
            address = displayName = "";
            if (string.IsNullOrWhiteSpace(s)) return false;
            s = s.Trim();
            int lt = s.LastIndexOf('<');
            if (lt >= 0)
            {
                int gt = s.IndexOf('>', lt);
                if (gt < 0 || s.Substring(gt + 1).Trim().Length > 0) return false;
                address = s.Substring(lt + 1, gt - lt - 1).Trim();
                var name = s.Substring(0, lt).Trim();
                if (name.Length >= 2 && name[0] == '"' && name[name.Length - 1] == '"')
                    name = name.Substring(1, name.Length - 2).Replace("\\\"", "\"").Replace("\\\\", "\\");
                displayName = name.Trim();
            }
            else address = s;
            if (address.StartsWith("mailto:", StringComparison.OrdinalIgnoreCase)) address = address.Substring(7);
            int at = address.LastIndexOf('@');
            return at > 0 && at < address.Length - 1 && address.IndexOfAny(" \t\r\n<>,;\"".ToCharArray()) < 0;
        }
    }

    /// <summary>A list of e-mail addresses.</summary>
    public class MailAddressCollection
    {
        internal readonly List<MailAddress> Items = new List<MailAddress>();

        /// <summary>The number of addresses.</summary>
        public int Count => Items.Count;
        /// <summary>The address at <paramref name="index"/>.</summary>
        public MailAddress this[int index] => Items[index];
        /// <summary>Appends an address.</summary>
        public void Add(MailAddress address) { if (address != null) Items.Add(address); }

        /// <summary>Parses a list separated by ',' or ';'; empty and unparsable entries are skipped
        /// (FormatException when a non-empty text holds no address at all).</summary>
        public static implicit operator MailAddressCollection(string s)
        {
            var list = new MailAddressCollection();
            if (string.IsNullOrWhiteSpace(s)) return list;
            foreach (var entry in SplitList(s))
                if (MailAddress.TryParse(entry, out _, out _)) list.Add(new MailAddress(entry));
            if (list.Count == 0) throw new FormatException("No e-mail address in '" + s + "'");
            return list;
        }

        /// <summary>The addresses joined with ", ".</summary>
        public override string ToString() => string.Join(", ", Items.Select(a => a.ToString()));

        // Splits on ',' and ';' outside quotes and angle brackets.
        private static IEnumerable<string> SplitList(string s)
        {
            var sb = new StringBuilder();
            bool quoted = false, angle = false;
            for (int i = 0; i < s.Length; i++)
            {
                char c = s[i];
                if (c == '\\' && quoted && i + 1 < s.Length) { sb.Append(c).Append(s[++i]); continue; }
                if (c == '"' && !angle) quoted = !quoted;
                else if (c == '<' && !quoted) angle = true;
                else if (c == '>' && !quoted) angle = false;
                else if (!quoted && !angle && (c == ',' || c == ';'))
                {
                    if (sb.ToString().Trim().Length > 0) yield return sb.ToString().Trim();
                    sb.Clear();
                    continue;
                }
                sb.Append(c);
            }
            if (sb.ToString().Trim().Length > 0) yield return sb.ToString().Trim();
        }
    }

    /// <summary>A file attached to a message.</summary>
    public class Attachment
    {
        internal readonly byte[] Data;
        internal readonly string ContentType;

        /// <summary>Attaches a file: its bytes are read now, the name is the file name, the type comes from the extension.</summary>
        public Attachment(string filePath)
            : this(Path.GetFileName(filePath), File.ReadAllBytes(filePath), null) { }

        internal Attachment(string name, byte[] data, string contentType)
        {
            Name = name;
            Data = data ?? new byte[0];
            ContentType = string.IsNullOrEmpty(contentType) ? MimeTypes.GetMimeType(name ?? "") : contentType;
        }

        /// <summary>The file name.</summary>
        public string Name { get; }

        internal MimePart ToPart()
        {
            var part = new MimePart(MimeKit.ContentType.Parse(ContentType))
            {
                Content = new MimeContent(new MemoryStream(Data)),
                ContentDisposition = new ContentDisposition(ContentDisposition.Attachment),
                ContentTransferEncoding = ContentEncoding.Base64,
                FileName = Name,
            };
            return part;
        }
    }

    /// <summary>The attachments of a message.</summary>
    public class AttachmentCollection
    {
        internal readonly List<Attachment> Items = new List<Attachment>();
        /// <summary>Appends an attachment.</summary>
        public void Add(Attachment attachment) { if (attachment != null) Items.Add(attachment); }
        /// <summary>The number of attachments.</summary>
        public int Count => Items.Count;
        /// <summary>The attachment at <paramref name="index"/>.</summary>
        public Attachment this[int index] => Items[index];
    }

    /// <summary>Another rendering of the body (e.g. text/calendar), one part of the multipart/alternative.</summary>
    public class AlternateView
    {
        /// <summary>Creates a view from its text and media type, e.g. "text/calendar".</summary>
        public AlternateView(string content, string mediaType)
        {
            Content = content ?? "";
            MediaType = string.IsNullOrEmpty(mediaType) ? "text/plain" : mediaType;
        }

        /// <summary>The text of the view.</summary>
        public string Content { get; }
        /// <summary>The media type, e.g. "text/calendar".</summary>
        public string MediaType { get; }

        internal TextPart ToPart()
        {
            var type = MimeKit.ContentType.Parse(MediaType);
            var part = new TextPart(type.MediaSubtype);
            foreach (var p in type.Parameters) part.ContentType.Parameters.Add(p.Name, p.Value);
            var method = Content.Split('\n').Select(l => l.Trim()).FirstOrDefault(l => l.StartsWith("METHOD:", StringComparison.OrdinalIgnoreCase));
            if (method != null && type.IsMimeType("text", "calendar") && !part.ContentType.Parameters.Contains("method"))
                part.ContentType.Parameters.Add("method", method.Substring(7));
            part.SetText(Encoding.UTF8, Content);
            return part;
        }
    }

    /// <summary>The licence gate. This stand-in has no licence to grant: it always refuses.</summary>
    public class License
    {
        /// <summary>Always throws InvalidOperationException: no key passes this stand-in.</summary>
        public void SetLicense(Stream stream) => throw new InvalidOperationException("No Aspose licence: this is a stand-in");
    }

    /// <summary>The formats a contact can be saved in.</summary>
    public enum ContactSaveFormat
    {
        /// <summary>An Outlook contact .msg file.</summary>
        Msg,
        /// <summary>A vCard 3.0 file.</summary>
        VCard,
    }
}
