// Stand-in for Aspose.Email (commercial, not available here): Outlook contacts, read from vCard 2.1/3.0 by an
// own parser, written as vCard 3.0 or as an Outlook contact .msg (MsgKit), read back from .msg (MsgReader).
// Only the members the OLM Converter Wizard calls.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using MsgKit;
using MsgKit.Enums;
using OutlookStorage = MsgReader.Outlook.Storage;

namespace Aspose.Email.Mapi
{
    /// <summary>An Outlook contact.</summary>
    /// <remarks>
    /// vCard TEL rule: the first matching type decides: FAX (HOME → home fax, else business fax), PAGER → pager,
    /// CELL → mobile, HOME → home then home 2, WORK → business then business 2; a TEL with none of these types
    /// (e.g. "TEL:" or "TEL;VOICE:") → other. When the chosen slots are full the number goes to "other" if that
    /// is free, else it is dropped. ADR: WORK → work, HOME → home, else (or when taken) → other.
    /// EMAIL: Email1..Email3 in file order.
    /// </remarks>
    public class MapiContact : IMapiMessageItem
    {
        private string bodyHtml = "";
        internal readonly List<string> Categories = new List<string>();

        /// <summary>Creates an empty contact.</summary>
        internal MapiContact() { }

        /// <summary>Names.</summary>
        public MapiContactNamePropertySet NameInfo { get; } = new MapiContactNamePropertySet();
        /// <summary>E-mail addresses and fax numbers.</summary>
        public MapiContactElectronicAddressPropertySet ElectronicAddresses { get; } = new MapiContactElectronicAddressPropertySet();
        /// <summary>Telephone numbers.</summary>
        public MapiContactTelephonePropertySet Telephones { get; } = new MapiContactTelephonePropertySet();
        /// <summary>Job title, company, department.</summary>
        public MapiContactProfessionalPropertySet ProfessionalInfo { get; } = new MapiContactProfessionalPropertySet();
        /// <summary>Work, home and other postal addresses.</summary>
        public MapiContactPhysicalAddressPropertySet PhysicalAddresses { get; } = new MapiContactPhysicalAddressPropertySet();
        /// <summary>Notes, gender, web page, birthday.</summary>
        public MapiContactPersonalInfoPropertySet PersonalInfo { get; } = new MapiContactPersonalInfoPropertySet();
        /// <summary>The plain-text body (the notes).</summary>
        public string Body { get; set; } = "";
        /// <summary>The HTML body ("" when none).</summary>
        public string BodyHtml { get => bodyHtml; set => bodyHtml = value ?? ""; }
        /// <summary>Html when there is an HTML body, else PlainText.</summary>
        public BodyContentType BodyType => BodyHtml.Length > 0 ? BodyContentType.Html : BodyContentType.PlainText;

        // ---------------------------------------------------------------- vCard in

        /// <summary>Reads the first contact of a vCard 2.1 or 3.0 file (END:VCARD may be missing).</summary>
        public static MapiContact FromVCard(string path, Encoding encoding)
        {
            var text = File.ReadAllText(path, encoding ?? Encoding.UTF8);
            var contact = new MapiContact();
            var phones = new Dictionary<string, string>();
            var addresses = new Dictionary<string, string[]>();
            var emails = new List<string>();
            string[] n = null;
            bool inCard = text.IndexOf("BEGIN:VCARD", StringComparison.OrdinalIgnoreCase) < 0;
            foreach (var line in LogicalLines(text))
            {
                var prop = VProperty.Parse(line, encoding ?? Encoding.UTF8);
                if (prop == null) continue;
                if (prop.Name == "BEGIN") { if (inCard && prop.Value.Equals("VCARD", StringComparison.OrdinalIgnoreCase)) break; inCard = true; continue; }
                if (prop.Name == "END") { if (inCard) break; continue; }
                if (!inCard) continue;
                var parts = prop.Components();
                switch (prop.Name)
                {
                    case "N": n = parts; break;
                    case "FN": contact.NameInfo.DisplayName = Unescape(prop.Value); break;
                    case "NICKNAME": contact.NameInfo.Nickname = Unescape(prop.Value); break;
                    case "ORG":
                        contact.ProfessionalInfo.CompanyName = At(parts, 0);
                        contact.ProfessionalInfo.DepartmentName = string.Join(", ", parts.Skip(1).Where(p => p.Length > 0));
                        break;
                    case "TITLE": contact.ProfessionalInfo.Title = Unescape(prop.Value); break;
                    case "TEL": PutPhone(phones, prop.Types, Unescape(prop.Value).Trim()); break;
                    case "ADR":
                        var slot = prop.Has("WORK") ? "Work" : prop.Has("HOME") ? "Home" : "Other";
                        if (addresses.ContainsKey(slot)) slot = "Other";
                        if (!addresses.ContainsKey(slot)) addresses[slot] = parts;
                        break;
                    case "EMAIL": if (Unescape(prop.Value).Trim().Length > 0) emails.Add(Unescape(prop.Value).Trim()); break;
                    case "URL": if (contact.PersonalInfo.BusinessHomePage.Length == 0) contact.PersonalInfo.BusinessHomePage = Unescape(prop.Value).Trim(); break;
                    case "BDAY": contact.PersonalInfo.Birthday = NormalizeDate(Unescape(prop.Value).Trim()); break;
                    case "NOTE": contact.PersonalInfo.Notes = contact.Body = Unescape(prop.Value); break;
                    case "GENDER":
                    case "X-GENDER": contact.PersonalInfo.Gender = NormalizeGender(At(parts, 0)); break;
                    case "CATEGORIES":
                        contact.Categories.AddRange(SplitUnescaped(prop.Value, ',').Select(Unescape).Select(c => c.Trim()).Where(c => c.Length > 0));
                        break;
                }
            }
            if (n != null)
            {
                contact.NameInfo.Surname = At(n, 0);
                contact.NameInfo.GivenName = At(n, 1);
                contact.NameInfo.MiddleName = At(n, 2);
                contact.NameInfo.DisplayNamePrefix = At(n, 3);
                contact.NameInfo.Generation = At(n, 4);
                if (contact.NameInfo.DisplayName.Length == 0)
                    contact.NameInfo.DisplayName = string.Join(" ", new[] { At(n, 3), At(n, 1), At(n, 2), At(n, 0), At(n, 4) }.Where(s => s.Length > 0));
            }
            var e = contact.ElectronicAddresses;
            e.Email1.EmailAddress = emails.Count > 0 ? emails[0] : "";
            e.Email2.EmailAddress = emails.Count > 1 ? emails[1] : "";
            e.Email3.EmailAddress = emails.Count > 2 ? emails[2] : "";
            e.BusinessFax.FaxNumber = Get(phones, "BusinessFax");
            e.HomeFax.FaxNumber = Get(phones, "HomeFax");
            var t = contact.Telephones;
            t.BusinessTelephoneNumber = Get(phones, "Business");
            t.Business2TelephoneNumber = Get(phones, "Business2");
            t.HomeTelephoneNumber = Get(phones, "Home");
            t.Home2TelephoneNumber = Get(phones, "Home2");
            t.MobileTelephoneNumber = Get(phones, "Mobile");
            t.PagerTelephoneNumber = Get(phones, "Pager");
            t.OtherTelephoneNumber = Get(phones, "Other");
            var a = contact.PhysicalAddresses;
            if (addresses.TryGetValue("Work", out var w)) a.WorkAddress.SetFromAdr(w);
            if (addresses.TryGetValue("Home", out var h)) a.HomeAddress.SetFromAdr(h);
            if (addresses.TryGetValue("Other", out var o)) a.OtherAddress.SetFromAdr(o);
            return contact;
        }

        private static void PutPhone(Dictionary<string, string> phones, HashSet<string> types, string number)
        {
            if (number.Length == 0) return;
            string[] slots = types.Contains("FAX") ? new[] { types.Contains("HOME") ? "HomeFax" : "BusinessFax" }
                : types.Contains("PAGER") ? new[] { "Pager" }
                : types.Contains("CELL") ? new[] { "Mobile" }
                : types.Contains("HOME") ? new[] { "Home", "Home2" }
                : types.Contains("WORK") ? new[] { "Business", "Business2" }
                : new[] { "Other" };
            var free = slots.Concat(new[] { "Other" }).FirstOrDefault(s => !phones.ContainsKey(s));
            if (free != null) phones[free] = number;
        }

        // Unfolds lines (a leading space/tab continues the previous line; a quoted-printable line ending in '=' goes on).
        private static IEnumerable<string> LogicalLines(string text)
        {
            string current = null;
            foreach (var raw in text.Replace("\r\n", "\n").Replace('\r', '\n').Split('\n'))
            {
                if (current != null && raw.Length > 0 && (raw[0] == ' ' || raw[0] == '\t')) { current += raw.Substring(1); continue; }
                if (current != null && current.EndsWith("=") && IsQuotedPrintable(current))
                { current = current.Substring(0, current.Length - 1) + raw; continue; }
                if (current != null) yield return current;
                current = raw;
            }
            if (current != null) yield return current;
        }

        private static bool IsQuotedPrintable(string line)
        {
            int colon = line.IndexOf(':');
            return colon > 0 && line.Substring(0, colon).IndexOf("QUOTED-PRINTABLE", StringComparison.OrdinalIgnoreCase) >= 0;
        }

        /// <summary>One vCard line: name (group prefix dropped), types, decoded raw value (escapes still in).</summary>
        private sealed class VProperty
        {
            public string Name, Value;
            public readonly HashSet<string> Types = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            public bool Has(string type) => Types.Contains(type);
            public string[] Components() => SplitUnescaped(Value, ';').Select(Unescape).Select(s => s.Trim()).ToArray();

            public static VProperty Parse(string line, Encoding encoding)
            {
                int colon = -1;
                bool quoted = false;
                for (int i = 0; i < line.Length && colon < 0; i++)
                {
                    if (line[i] == '"') quoted = !quoted;
                    else if (line[i] == ':' && !quoted) colon = i;
                }
                if (colon <= 0) return null;
                var head = Calendar.IcsProperty.SplitUnquoted(line.Substring(0, colon), ';').ToList();
                var name = head[0].Trim();
                int dot = name.LastIndexOf('.');
                var p = new VProperty { Name = (dot >= 0 ? name.Substring(dot + 1) : name).ToUpperInvariant(), Value = line.Substring(colon + 1) };
                string enc = "", charset = "";
                foreach (var param in head.Skip(1))
                {
                    int eq = param.IndexOf('=');
                    var key = (eq < 0 ? param : param.Substring(0, eq)).Trim().ToUpperInvariant();
                    var val = eq < 0 ? "" : param.Substring(eq + 1).Trim().Trim('"');
                    if (eq < 0 && (key == "QUOTED-PRINTABLE" || key == "BASE64")) enc = key;
                    else if (eq < 0) p.Types.Add(key);
                    else if (key == "TYPE") foreach (var t in val.Split(',')) p.Types.Add(t.Trim().Trim('"').ToUpperInvariant());
                    else if (key == "ENCODING") enc = val.ToUpperInvariant();
                    else if (key == "CHARSET") charset = val;
                }
                if (enc == "QUOTED-PRINTABLE")
                {
                    Encoding decoder = encoding;
                    try { if (charset.Length > 0) decoder = Encoding.GetEncoding(charset); } catch (ArgumentException) { }
                    p.Value = decoder.GetString(DecodeQuotedPrintable(p.Value));
                }
                return p;
            }
        }

        private static byte[] DecodeQuotedPrintable(string s)
        {
            var bytes = new List<byte>();
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] == '=' && i + 2 < s.Length &&
                    byte.TryParse(s.Substring(i + 1, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out var b))
                { bytes.Add(b); i += 2; }
                else bytes.AddRange(Encoding.UTF8.GetBytes(s[i].ToString()));
            }
            return bytes.ToArray();
        }

        private static IEnumerable<string> SplitUnescaped(string s, char separator)
        {
            var sb = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] == '\\' && i + 1 < s.Length) { sb.Append(s[i]).Append(s[++i]); continue; }
                if (s[i] == separator) { yield return sb.ToString(); sb.Clear(); }
                else sb.Append(s[i]);
            }
            yield return sb.ToString();
        }

        private static string Unescape(string s)
        {
            var sb = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] == '\\' && i + 1 < s.Length)
                {
                    char c = s[++i];
                    sb.Append(c == 'n' || c == 'N' ? '\n' : c);
                }
                else sb.Append(s[i]);
            }
            return sb.ToString();
        }

        private static string At(string[] parts, int i) => parts != null && i < parts.Length ? parts[i] : "";
        private static string Get(Dictionary<string, string> d, string key) => d.TryGetValue(key, out var v) ? v : "";

        private static readonly string[] DateFormats = { "yyyy-MM-dd", "yyyyMMdd", "yyyy-MM-dd'T'HH:mm:ss'Z'", "yyyy-MM-dd'T'HH:mm:ss", "yyyyMMdd'T'HHmmss'Z'", "yyyyMMdd'T'HHmmss" };

        private static string NormalizeDate(string s) =>
            DateTime.TryParseExact(s, DateFormats, CultureInfo.InvariantCulture, DateTimeStyles.None, out var d) ? d.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) : s;

        private static string NormalizeGender(string s)
        {
            var g = s.Trim().ToUpperInvariant();
            return g == "M" || g == "MALE" ? "Male" : g == "F" || g == "FEMALE" ? "Female" : s.Trim();
        }

        // ---------------------------------------------------------------- .msg in

        /// <summary>Reads the contact of a contact .msg opened with MsgReader.</summary>
        internal static MapiContact FromMsg(OutlookStorage.Message msg)
        {
            var k = msg.Contact;
            var c = new MapiContact();
            c.NameInfo.GivenName = k.GivenName;
            c.NameInfo.MiddleName = k.MiddleName;
            c.NameInfo.Surname = k.SurName;
            c.NameInfo.Nickname = msg.GetMapiProperty("3A4F") as string;
            c.NameInfo.DisplayName = string.IsNullOrEmpty(k.DisplayName) ? msg.Subject : k.DisplayName;
            c.NameInfo.DisplayNamePrefix = k.Prefix;
            c.NameInfo.Generation = k.Generation;
            c.ElectronicAddresses.Email1.EmailAddress = k.Email1EmailAddress;
            c.ElectronicAddresses.Email2.EmailAddress = k.Email2EmailAddress;
            c.ElectronicAddresses.Email3.EmailAddress = k.Email3EmailAddress;
            c.ElectronicAddresses.BusinessFax.FaxNumber = k.BusinessFaxNumber;
            c.ElectronicAddresses.HomeFax.FaxNumber = k.HomeFaxNumber;
            c.Telephones.BusinessTelephoneNumber = k.BusinessTelephoneNumber;
            c.Telephones.Business2TelephoneNumber = k.BusinessTelephoneNumber2;
            c.Telephones.HomeTelephoneNumber = k.HomeTelephoneNumber;
            c.Telephones.Home2TelephoneNumber = k.HomeTelephoneNumber2;
            c.Telephones.MobileTelephoneNumber = k.CellularTelephoneNumber;
            c.Telephones.PagerTelephoneNumber = k.BeeperTelephoneNumber;
            c.Telephones.OtherTelephoneNumber = k.OtherTelephoneNumber;
            c.ProfessionalInfo.Title = k.Function;
            c.ProfessionalInfo.CompanyName = k.Company;
            c.ProfessionalInfo.DepartmentName = k.Department;
            c.PhysicalAddresses.WorkAddress.Set(k.BusinessAddressStreet, k.BusinessAddressCity, k.BusinessAddressState, k.BusinessAddressPostalCode, k.BusinessAddressCountry);
            c.PhysicalAddresses.HomeAddress.Set(k.HomeAddressStreet, k.HomeAddressCity, k.HomeAddressState, k.HomeAddressPostalCode, k.HomeAddressCountry);
            c.PhysicalAddresses.OtherAddress.Set(k.OtherAddressStreet, k.OtherAddressCity, k.OtherAddressState, k.OtherAddressPostalCode, k.OtherAddressCountry);
            c.PersonalInfo.Notes = c.Body = MailMessage.PlainBody(msg);
            c.PersonalInfo.BusinessHomePage = k.BusinessHomePage;
            c.PersonalInfo.Birthday = k.Birthday?.UtcDateTime.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) ?? "";
            var gender = msg.GetMapiProperty("3A4D");
            c.PersonalInfo.Gender = gender == null ? "" : Convert.ToInt32(gender) == 1 ? "Female" : Convert.ToInt32(gender) == 2 ? "Male" : "";
            if (msg.Categories != null) c.Categories.AddRange(msg.Categories);
            return c;
        }

        // ---------------------------------------------------------------- out

        /// <summary>Writes the contact as an Outlook contact .msg (MsgKit) or as a vCard 3.0.</summary>
        public void Save(string path, ContactSaveFormat format)
        {
            if (format == ContactSaveFormat.VCard) File.WriteAllText(path, ToVCard(), new UTF8Encoding(false));
            else using (var stream = File.Create(path)) WriteMsg(stream);
        }

        private string Notes => PersonalInfo.Notes.Length > 0 ? PersonalInfo.Notes : Body;

        private string ToVCard()
        {
            var sb = new StringBuilder();
            void Line(string name, params string[] parts)
            {
                if (parts.All(p => string.IsNullOrEmpty(p))) return;
                Calendar.IcsEvent.AppendLine(sb, name + ":" + string.Join(";", parts.Select(Escape)));
            }
            Calendar.IcsEvent.AppendLine(sb, "BEGIN:VCARD");
            Calendar.IcsEvent.AppendLine(sb, "VERSION:3.0");
            var nm = NameInfo;
            Calendar.IcsEvent.AppendLine(sb, "N:" + string.Join(";", new[] { nm.Surname, nm.GivenName, nm.MiddleName, nm.DisplayNamePrefix, nm.Generation }.Select(Escape)));
            Calendar.IcsEvent.AppendLine(sb, "FN:" + Escape(nm.DisplayName));
            Line("NICKNAME", nm.Nickname);
            Line("ORG", ProfessionalInfo.CompanyName, ProfessionalInfo.DepartmentName);
            Line("TITLE", ProfessionalInfo.Title);
            Line("TEL;TYPE=WORK,VOICE", Telephones.BusinessTelephoneNumber);
            Line("TEL;TYPE=WORK,VOICE", Telephones.Business2TelephoneNumber);
            Line("TEL;TYPE=HOME,VOICE", Telephones.HomeTelephoneNumber);
            Line("TEL;TYPE=HOME,VOICE", Telephones.Home2TelephoneNumber);
            Line("TEL;TYPE=CELL,VOICE", Telephones.MobileTelephoneNumber);
            Line("TEL;TYPE=PAGER", Telephones.PagerTelephoneNumber);
            Line("TEL;TYPE=VOICE", Telephones.OtherTelephoneNumber);
            Line("TEL;TYPE=WORK,FAX", ElectronicAddresses.BusinessFax.FaxNumber);
            Line("TEL;TYPE=HOME,FAX", ElectronicAddresses.HomeFax.FaxNumber);
            foreach (var (type, adr) in new[] { ("WORK", PhysicalAddresses.WorkAddress), ("HOME", PhysicalAddresses.HomeAddress), ("POSTAL", PhysicalAddresses.OtherAddress) })
                Line("ADR;TYPE=" + type, adr.PostOfficeBox, adr.Extended, adr.Street, adr.City, adr.StateOrProvince, adr.PostalCode, adr.Country);
            Line("EMAIL;TYPE=INTERNET,PREF", ElectronicAddresses.Email1.EmailAddress);
            Line("EMAIL;TYPE=INTERNET", ElectronicAddresses.Email2.EmailAddress);
            Line("EMAIL;TYPE=INTERNET", ElectronicAddresses.Email3.EmailAddress);
            Line("URL", PersonalInfo.BusinessHomePage);
            Line("BDAY", PersonalInfo.Birthday);
            Line("X-GENDER", PersonalInfo.Gender);
            Line("NOTE", Notes);
            if (Categories.Count > 0) Calendar.IcsEvent.AppendLine(sb, "CATEGORIES:" + string.Join(",", Categories.Select(c => Escape(c).Replace(",", "\\,"))));
            Calendar.IcsEvent.AppendLine(sb, "END:VCARD");
            return sb.ToString();
        }

        private static string Escape(string s) =>
            (s ?? "").Replace("\\", "\\\\").Replace(";", "\\;").Replace(",", "\\,").Replace("\r\n", "\\n").Replace("\n", "\\n").Replace("\r", "\\n");

        private void WriteMsg(Stream stream)
        {
            var nm = NameInfo;
            using (var c = new Contact(new Sender("", ""), nm.DisplayName, false, false))
            {
                c.GivenName = nm.GivenName; c.MiddleName = nm.MiddleName; c.SurName = nm.Surname;
                c.NickName = nm.Nickname; c.Generation = nm.Generation;
                c.FileUnder = nm.Surname.Length > 0 && nm.GivenName.Length > 0 ? nm.Surname + ", " + nm.GivenName : nm.DisplayName;
                c.Title = ProfessionalInfo.Title; c.DepartmentName = ProfessionalInfo.DepartmentName;
                if (ProfessionalInfo.CompanyName.Length > 0) c.CompanyMain = new ContactCompanyMain { Name = ProfessionalInfo.CompanyName };
                var e = ElectronicAddresses;
                var label = nm.DisplayName.Length > 0 ? nm.DisplayName : null;
                if (e.Email1.EmailAddress.Length > 0) c.Email1 = new Address(e.Email1.EmailAddress, label ?? e.Email1.EmailAddress);
                if (e.Email2.EmailAddress.Length > 0) c.Email2 = new Address(e.Email2.EmailAddress, label ?? e.Email2.EmailAddress);
                if (e.Email3.EmailAddress.Length > 0) c.Email3 = new Address(e.Email3.EmailAddress, label ?? e.Email3.EmailAddress);
                var t = Telephones;
                var work = PhysicalAddresses.WorkAddress;
                var home = PhysicalAddresses.HomeAddress;
                var other = PhysicalAddresses.OtherAddress;
                c.Business = new ContactBusiness
                {
                    Street = work.Street, City = work.City, State = work.StateOrProvince, PostalCode = work.PostalCode, Country = work.Country,
                    TelephoneNumber = t.BusinessTelephoneNumber, FaxNumber = e.BusinessFax.FaxNumber, HomePage = PersonalInfo.BusinessHomePage,
                };
                c.Work = new ContactWork { Street = work.Street, City = work.City, PostalCode = work.PostalCode, Country = work.Country };
                c.Home = new ContactHome
                {
                    Street = home.Street, City = home.City, PostalCode = home.PostalCode, Country = home.Country,
                    TelephoneNumber = t.HomeTelephoneNumber, TelephoneNumber2 = t.Home2TelephoneNumber, FaxNumber = e.HomeFax.FaxNumber,
                };
                c.Other = new ContactOther
                {
                    Street = other.Street, City = other.City, State = other.StateOrProvince, PostalCode = other.PostalCode, Country = other.Country,
                    TelephoneNumber = t.OtherTelephoneNumber,
                };
                c.OfficeTelephoneNumber = t.Business2TelephoneNumber; // MsgKit writes it as PR_BUSINESS2_TELEPHONE_NUMBER
                c.MobileTelephoneNumber = t.MobileTelephoneNumber;
                c.PagerTelephoneNumber = t.PagerTelephoneNumber;
                if (DateTime.TryParseExact(PersonalInfo.Birthday, DateFormats, CultureInfo.InvariantCulture, DateTimeStyles.None, out var bday))
                    c.BirthDay = DateTime.SpecifyKind(bday.Date.AddHours(12), DateTimeKind.Utc); // noon UTC: the same date in every time zone
                c.BodyText = Notes;
                if (BodyHtml.Length > 0) c.BodyHtml = BodyHtml;

                const PropertyFlags rw = PropertyFlags.PROPATTR_READABLE | PropertyFlags.PROPATTR_WRITABLE;
                if (nm.DisplayName.Length > 0) c.AddProperty(PropertyTags.PR_DISPLAY_NAME_W, nm.DisplayName, rw);
                if (work.StateOrProvince.Length > 0)
                    c.AddProperty(new NamedPropertyTag(0x8046, "PidLidWorkAddressState", new Guid("00062004-0000-0000-C000-000000000046"), PropertyType.PT_UNICODE), work.StateOrProvince);
                // Tags MsgKit 3.0.5 has no public PropertyTag for (its constructor is internal).
                if (nm.DisplayNamePrefix.Length > 0) c.AddProperty(Tag(0x3A45, PropertyType.PT_UNICODE), nm.DisplayNamePrefix, rw);
                if (home.StateOrProvince.Length > 0) c.AddProperty(Tag(0x3A5C, PropertyType.PT_UNICODE), home.StateOrProvince, rw);
                var gender = PersonalInfo.Gender == "Female" ? (short)1 : PersonalInfo.Gender == "Male" ? (short)2 : (short)0;
                if (gender != 0) c.AddProperty(Tag(0x3A4D, PropertyType.PT_SHORT), gender, rw);
                c.Save(stream);
            }
        }

        private static PropertyTags.PropertyTag Tag(ushort id, PropertyType type) =>
            (PropertyTags.PropertyTag)Activator.CreateInstance(typeof(PropertyTags.PropertyTag),
                BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { id, type }, CultureInfo.InvariantCulture);
    }

    /// <summary>The names of a contact.</summary>
    public class MapiContactNamePropertySet
    {
        private string given = "", middle = "", surname = "", nickname = "", display = "", prefix = "", generation = "";
        /// <summary>First name.</summary>
        public string GivenName { get => given; set => given = value ?? ""; }
        /// <summary>Middle name.</summary>
        public string MiddleName { get => middle; set => middle = value ?? ""; }
        /// <summary>Last name.</summary>
        public string Surname { get => surname; set => surname = value ?? ""; }
        /// <summary>Nickname.</summary>
        public string Nickname { get => nickname; set => nickname = value ?? ""; }
        /// <summary>Full name as shown.</summary>
        public string DisplayName { get => display; set => display = value ?? ""; }
        /// <summary>Title before the name, e.g. "Dr.".</summary>
        public string DisplayNamePrefix { get => prefix; set => prefix = value ?? ""; }
        /// <summary>Suffix, e.g. "Jr.".</summary>
        public string Generation { get => generation; set => generation = value ?? ""; }
    }

    /// <summary>E-mail addresses and fax numbers of a contact (entries never null).</summary>
    public class MapiContactElectronicAddressPropertySet
    {
        /// <summary>First e-mail address.</summary>
        public MapiContactElectronicAddress Email1 { get; } = new MapiContactElectronicAddress();
        /// <summary>Second e-mail address.</summary>
        public MapiContactElectronicAddress Email2 { get; } = new MapiContactElectronicAddress();
        /// <summary>Third e-mail address.</summary>
        public MapiContactElectronicAddress Email3 { get; } = new MapiContactElectronicAddress();
        /// <summary>The default address (Email1).</summary>
        public MapiContactElectronicAddress DefaultEmailAddress => Email1;
        /// <summary>Business fax.</summary>
        public MapiContactElectronicAddress BusinessFax { get; } = new MapiContactElectronicAddress();
        /// <summary>Home fax.</summary>
        public MapiContactElectronicAddress HomeFax { get; } = new MapiContactElectronicAddress();
    }

    /// <summary>An e-mail address or fax number.</summary>
    public class MapiContactElectronicAddress
    {
        private string email = "", fax = "";
        /// <summary>The e-mail address ("" when none).</summary>
        public string EmailAddress { get => email; set => email = value ?? ""; }
        /// <summary>The fax number ("" when none).</summary>
        public string FaxNumber { get => fax; set => fax = value ?? ""; }
    }

    /// <summary>Telephone numbers of a contact ("" when none).</summary>
    public class MapiContactTelephonePropertySet
    {
        private string b = "", b2 = "", h = "", h2 = "", m = "", o = "", p = "";
        /// <summary>Business.</summary>
        public string BusinessTelephoneNumber { get => b; set => b = value ?? ""; }
        /// <summary>Business 2.</summary>
        public string Business2TelephoneNumber { get => b2; set => b2 = value ?? ""; }
        /// <summary>Home.</summary>
        public string HomeTelephoneNumber { get => h; set => h = value ?? ""; }
        /// <summary>Home 2.</summary>
        public string Home2TelephoneNumber { get => h2; set => h2 = value ?? ""; }
        /// <summary>Mobile.</summary>
        public string MobileTelephoneNumber { get => m; set => m = value ?? ""; }
        /// <summary>Other.</summary>
        public string OtherTelephoneNumber { get => o; set => o = value ?? ""; }
        /// <summary>Pager.</summary>
        public string PagerTelephoneNumber { get => p; set => p = value ?? ""; }
    }

    /// <summary>Work details of a contact.</summary>
    public class MapiContactProfessionalPropertySet
    {
        private string title = "", company = "", department = "";
        /// <summary>Job title.</summary>
        public string Title { get => title; set => title = value ?? ""; }
        /// <summary>Company.</summary>
        public string CompanyName { get => company; set => company = value ?? ""; }
        /// <summary>Department.</summary>
        public string DepartmentName { get => department; set => department = value ?? ""; }
    }

    /// <summary>Postal addresses of a contact (never null).</summary>
    public class MapiContactPhysicalAddressPropertySet
    {
        /// <summary>Work (business) address.</summary>
        public MapiContactPhysicalAddress WorkAddress { get; } = new MapiContactPhysicalAddress();
        /// <summary>Home address.</summary>
        public MapiContactPhysicalAddress HomeAddress { get; } = new MapiContactPhysicalAddress();
        /// <summary>Other address.</summary>
        public MapiContactPhysicalAddress OtherAddress { get; } = new MapiContactPhysicalAddress();
    }

    /// <summary>One postal address ("" for missing parts).</summary>
    public class MapiContactPhysicalAddress
    {
        private string street = "", city = "", state = "", postal = "", country = "";
        internal string PostOfficeBox = "", Extended = ""; // kept for vCard output only
        /// <summary>Street line.</summary>
        public string Street { get => street; set => street = value ?? ""; }
        /// <summary>The street line (same value as Street).</summary>
        public string Address { get => Street; set => Street = value; }
        /// <summary>City.</summary>
        public string City { get => city; set => city = value ?? ""; }
        /// <summary>State or province.</summary>
        public string StateOrProvince { get => state; set => state = value ?? ""; }
        /// <summary>Postal code.</summary>
        public string PostalCode { get => postal; set => postal = value ?? ""; }
        /// <summary>Country.</summary>
        public string Country { get => country; set => country = value ?? ""; }

        internal void Set(string street, string city, string state, string postal, string country)
        { Street = street; City = city; StateOrProvince = state; PostalCode = postal; Country = country; }

        internal void SetFromAdr(string[] f)
        {
            string At(int i) => i < f.Length ? f[i] : "";
            PostOfficeBox = At(0); Extended = At(1);
            Set(At(2), At(3), At(4), At(5), At(6));
        }
    }

    /// <summary>Personal details of a contact ("" when missing).</summary>
    public class MapiContactPersonalInfoPropertySet
    {
        /// <summary>
        /// Gender and Birthday are strings in this stub, and Birthday sits in this set.
        /// Aspose.Email instead uses the MapiContactGender enum for Gender and keeps the birthday
        /// as a DateTime in the contact's Events set.
        /// </summary>
        private string notes = "", gender = "", page = "", birthday = "";
        /// <summary>Notes.</summary>
        public string Notes { get => notes; set => notes = value ?? ""; }
        /// <summary>"Male", "Female", another given value, or "".</summary>
        public string Gender { get => gender; set => gender = value ?? ""; }
        /// <summary>Web page.</summary>
        public string BusinessHomePage { get => page; set => page = value ?? ""; }
        /// <summary>Birthday as yyyy-MM-dd (or the text given when it is no date).</summary>
        public string Birthday { get => birthday; set => birthday = value ?? ""; }
    }
}
