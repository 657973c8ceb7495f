// Stand-in for Aspose.Email (commercial, not available here): mboxrd files written and counted with MimeKit.
// Only the members the OLM Converter Wizard calls.
using System;
using System.Globalization;
using System.IO;
using System.Text;
using MimeKit;

namespace Aspose.Email.Storage.Mbox
{
    /// <summary>Appends messages to a stream in mboxrd form.</summary>
    public class MboxrdStorageWriter : IDisposable
    {
        private readonly Stream stream;
        private readonly bool leaveOpen;

        /// <summary>Writes to <paramref name="stream"/>; closes it on Dispose unless <paramref name="leaveOpen"/>.</summary>
        public MboxrdStorageWriter(Stream stream, bool leaveOpen)
        {
            this.stream = stream ?? throw new ArgumentNullException(nameof(stream));
            this.leaveOpen = leaveOpen;
        }

        /// <summary>Appends one message: a "From " separator line, the MIME message with LF line ends and
        /// lines matching ^&gt;*From  quoted with one more '&gt;', then an empty line; the stream is flushed.</summary>
        public void WriteMessage(MailMessage message)
        {
            if (message == null) throw new ArgumentNullException(nameof(message));
            var sender = message.From.Address;
            if (string.IsNullOrEmpty(sender) || sender.IndexOfAny(new[] { ' ', '\t', '\r', '\n' }) >= 0) sender = "MAILER-DAEMON";
            var date = (message.Date.Kind == DateTimeKind.Unspecified ? DateTime.SpecifyKind(message.Date, DateTimeKind.Local) : message.Date);
            var utc = date > DateTime.MinValue.AddDays(1) ? date.ToUniversalTime() : DateTime.UtcNow;
            var c = CultureInfo.InvariantCulture;
            var separator = "From " + sender + " " + utc.ToString("ddd MMM", c) + " " + utc.Day.ToString(c).PadLeft(2) + " " + utc.ToString("HH:mm:ss yyyy", c) + "\n";

            var mime = new MemoryStream();
            message.ToMime().WriteTo(new FormatOptions { NewLineFormat = NewLineFormat.Unix }, mime);
            var bytes = mime.ToArray();

            var output = new MemoryStream();
            var head = Encoding.ASCII.GetBytes(separator);
            output.Write(head, 0, head.Length);
            int start = 0;
            while (start < bytes.Length)
            {
                int end = Array.IndexOf(bytes, (byte)'\n', start);
                int stop = end < 0 ? bytes.Length : end + 1;
                if (IsFromLine(bytes, start, stop)) output.WriteByte((byte)'>');
                output.Write(bytes, start, stop - start);
                start = stop;
            }
            if (bytes.Length > 0 && bytes[bytes.Length - 1] != '\n') output.WriteByte((byte)'\n');
            output.WriteByte((byte)'\n');
            output.WriteTo(stream);
            stream.Flush();
        }

        private static bool IsFromLine(byte[] b, int start, int stop)
        {
            int i = start;
            while (i < stop && b[i] == '>') i++;
            const string from = "From ";
            if (stop - i < from.Length) return false;
            for (int k = 0; k < from.Length; k++) if (b[i + k] != from[k]) return false;
            return true;
        }

        /// <summary>Closes the stream unless asked to leave it open; safe when the stream is closed already.</summary>
        public void Dispose()
        {
            if (leaveOpen) return;
            try { stream.Dispose(); } catch (ObjectDisposedException) { } catch (IOException) { }
        }
    }

    /// <summary>Reads an mbox stream.</summary>
    public class MboxrdStorageReader : IDisposable
    {
        private readonly Stream stream;
        private readonly bool leaveOpen;

        /// <summary>Reads from <paramref name="stream"/>; closes it on Dispose unless <paramref name="leaveOpen"/>.</summary>
        public MboxrdStorageReader(Stream stream, bool leaveOpen)
        {
            this.stream = stream ?? throw new ArgumentNullException(nameof(stream));
            this.leaveOpen = leaveOpen;
        }

        /// <summary>The number of messages in the mbox (parsed with MimeKit's mbox parser).</summary>
        public int GetTotalItemsCount()
        {
            var parser = new MimeParser(stream, MimeFormat.Mbox, true);
            int count = 0;
            while (!parser.IsEndOfStream)
            {
                try { parser.ParseMessage(); }
                catch (FormatException) { break; }
                count++;
            }
            return count;
        }

        /// <summary>Closes the stream unless asked to leave it open.</summary>
        public void Dispose()
        {
            if (leaveOpen) return;
            try { stream.Dispose(); } catch (ObjectDisposedException) { } catch (IOException) { }
        }
    }
}
