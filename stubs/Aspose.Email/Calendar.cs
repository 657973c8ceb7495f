// Stand-in for Aspose.Email (commercial, not available here): appointments read from iCalendar (.ics) files
// by a small own parser (no iCalendar package serves net48 here), and the iCalendar writer that MapiCalendar uses.
// Only the members the OLM Converter Wizard calls.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace Aspose.Email.Calendar
{
    /// <summary>The formats an appointment can be saved in.</summary>
    public enum AppointmentSaveFormat
    {
        /// <summary>iCalendar (RFC 5545).</summary>
        Ics,
    }

    /// <summary>One event (VEVENT) read from an iCalendar file, with the time zones it refers to.</summary>
    public class Appointment
    {
        private readonly IcsEvent data;

        private Appointment(IcsEvent data)
        {
            this.data = data;
            foreach (var p in data.Event.All("ATTENDEE"))
            {
                var address = IcsEvent.StripMailto(p.Value);
                if (address.Length > 0) Attendees.Add(MailAddress.Loose(address, p.Param("CN")));
            }
        }

        /// <summary>Reads the first VEVENT of an iCalendar file; null when the file holds none.</summary>
        public static Appointment Load(string path)
        {
            var data = IcsEvent.Parse(File.ReadAllText(path));
            return data == null ? null : new Appointment(data);
        }

        /// <summary>The attendees (from the ATTENDEE lines; never null).</summary>
        public MailAddressCollection Attendees { get; } = new MailAddressCollection();

        /// <summary>The event as a meeting request: a text/calendar view (METHOD:REQUEST) to add to a MailMessage.</summary>
        public AlternateView RequestApointment() => new AlternateView(data.Write("REQUEST", null), "text/calendar");
    }

    /// <summary>One content line: NAME;PARAMS:VALUE (parameters and value kept as written).</summary>
    internal sealed class IcsProperty
    {
        public string Name, Params, Value;

        public IcsProperty(string name, string parameters, string value) { Name = name; Params = parameters ?? ""; Value = value ?? ""; }

        public static IcsProperty Parse(string line)
        {
            bool quoted = false;
            for (int i = 0; i < line.Length; i++)
            {
                if (line[i] == '"') quoted = !quoted;
                else if (line[i] == ':' && !quoted)
                {
                    var head = line.Substring(0, i);
                    int semi = head.IndexOf(';');
                    var name = (semi < 0 ? head : head.Substring(0, semi)).Trim().ToUpperInvariant();
                    return new IcsProperty(name, semi < 0 ? "" : head.Substring(semi + 1), line.Substring(i + 1));
                }
            }
            return null;
        }

        /// <summary>The value of a parameter (quotes removed), or "".</summary>
        public string Param(string key)
        {
            foreach (var part in SplitUnquoted(Params, ';'))
            {
                int eq = part.IndexOf('=');
                if (eq > 0 && string.Equals(part.Substring(0, eq).Trim(), key, StringComparison.OrdinalIgnoreCase))
                    return part.Substring(eq + 1).Trim().Trim('"');
            }
            return "";
        }

        public override string ToString() => Name + (Params.Length > 0 ? ";" + Params : "") + ":" + Value;

        internal static IEnumerable<string> SplitUnquoted(string s, char separator)
        {
            var sb = new StringBuilder();
            bool quoted = false;
            foreach (char c in s)
            {
                if (c == '"') quoted = !quoted;
                if (c == separator && !quoted) { yield return sb.ToString(); sb.Clear(); }
                else sb.Append(c);
            }
            if (sb.Length > 0) yield return sb.ToString();
        }
    }

    /// <summary>A BEGIN:X ... END:X block with its lines and nested blocks.</summary>
    internal sealed class IcsComponent
    {
        public string Name;
        public readonly List<IcsProperty> Properties = new List<IcsProperty>();
        public readonly List<IcsComponent> Children = new List<IcsComponent>();

        public IcsComponent(string name) { Name = name; }

        public IcsProperty First(string name) => Properties.FirstOrDefault(p => p.Name == name);
        public IEnumerable<IcsProperty> All(string name) => Properties.Where(p => p.Name == name);

        public IEnumerable<IcsComponent> Descendants(string name)
        {
            foreach (var c in Children)
            {
                if (c.Name == name) yield return c;
                foreach (var d in c.Descendants(name)) yield return d;
            }
        }

        /// <summary>Parses iCalendar text (lines unfolded) into a tree under a nameless root.</summary>
        public static IcsComponent ParseTree(string text)
        {
            var root = new IcsComponent("");
            var stack = new Stack<IcsComponent>();
            stack.Push(root);
            var unfolded = text.Replace("\r\n", "\n").Replace('\r', '\n').Replace("\n ", "").Replace("\n\t", "");
            foreach (var raw in unfolded.Split('\n'))
            {
                var p = raw.Trim().Length == 0 ? null : IcsProperty.Parse(raw.TrimStart('\uFEFF'));
                if (p == null) continue;
                if (p.Name == "BEGIN")
                {
                    var c = new IcsComponent(p.Value.Trim().ToUpperInvariant());
                    stack.Peek().Children.Add(c);
                    stack.Push(c);
                }
                else if (p.Name == "END")
                {
                    if (stack.Count > 1) stack.Pop();
                }
                else stack.Peek().Properties.Add(p);
            }
            return root;
        }

        public void Write(StringBuilder sb, IEnumerable<IcsProperty> properties)
        {
            IcsEvent.AppendLine(sb, "BEGIN:" + Name);
            foreach (var p in properties) IcsEvent.AppendLine(sb, p.ToString());
            foreach (var c in Children) c.Write(sb, c.Properties);
            IcsEvent.AppendLine(sb, "END:" + Name);
        }
    }

    /// <summary>A VEVENT with the VTIMEZONE blocks of its calendar; parses and writes iCalendar text.</summary>
    internal sealed class IcsEvent
    {
        public readonly IcsComponent Event;
        public readonly List<IcsComponent> TimeZones;

        private IcsEvent(IcsComponent ev, List<IcsComponent> zones) { Event = ev; TimeZones = zones; }

        /// <summary>The first VEVENT of the text (UID and DTSTAMP added when missing), or null.</summary>
        public static IcsEvent Parse(string text)
        {
            var root = IcsComponent.ParseTree(text ?? "");
            var ev = root.Descendants("VEVENT").FirstOrDefault();
            if (ev == null) return null;
            if (ev.First("UID") == null) ev.Properties.Insert(0, new IcsProperty("UID", "", Guid.NewGuid().ToString().ToUpperInvariant()));
            if (ev.First("DTSTAMP") == null)
                ev.Properties.Insert(1, new IcsProperty("DTSTAMP", "", DateTime.UtcNow.ToString("yyyyMMdd'T'HHmmss'Z'", CultureInfo.InvariantCulture)));
            return new IcsEvent(ev, root.Descendants("VTIMEZONE").ToList());
        }

        /// <summary>A whole VCALENDAR (CRLF lines, folded at 75 octets); <paramref name="attendees"/> replaces the
        /// event's ATTENDEE lines when given.</summary>
        public string Write(string method, IEnumerable<IcsProperty> attendees)
        {
            var sb = new StringBuilder();
            AppendLine(sb, "BEGIN:VCALENDAR");
            AppendLine(sb, "PRODID:-//OLM Converter Wizard//Aspose.Email stand-in//EN");
            AppendLine(sb, "VERSION:2.0");
            if (!string.IsNullOrEmpty(method)) AppendLine(sb, "METHOD:" + method);
            foreach (var tz in TimeZones) tz.Write(sb, tz.Properties);
            var props = Event.All("UID").Concat(Event.All("DTSTAMP"))
                .Concat(Event.Properties.Where(p => p.Name != "UID" && p.Name != "DTSTAMP" && (attendees == null || p.Name != "ATTENDEE")));
            if (attendees != null) props = props.Concat(attendees);
            Event.Write(sb, props.ToList());
            AppendLine(sb, "END:VCALENDAR");
            return sb.ToString();
        }

        public static string StripMailto(string value)
        {
            value = (value ?? "").Trim();
            return value.StartsWith("mailto:", StringComparison.OrdinalIgnoreCase) ? value.Substring(7).Trim() : value;
        }

        /// <summary>Appends one content line, folded at 75 octets (never inside a UTF-8 sequence), ended by CRLF.</summary>
        public static void AppendLine(StringBuilder sb, string line)
        {
            int octets = 0;
            for (int i = 0; i < line.Length; i++)
            {
                bool pair = char.IsHighSurrogate(line[i]) && i + 1 < line.Length;
                int size = pair ? 4 : Encoding.UTF8.GetByteCount(line[i].ToString());
                if (octets + size > 75) { sb.Append("\r\n "); octets = 1; }
                sb.Append(line[i]);
                if (pair) sb.Append(line[++i]);
                octets += size;
            }
            sb.Append("\r\n");
        }
    }
}
