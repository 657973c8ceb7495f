using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security;
using System.Text;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;
using OLMConverterWizard;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace OLMConverterWizard.Tests
{
    /// <summary>
    /// Builds small .olm archives as Outlook for Mac writes them, and drives the wizard.
    /// </summary>
    internal static class Olm
    {
        public const string Inbox = "Local/com.microsoft.__Messages/Inbox";
        public const string Sent = "Local/com.microsoft.__Messages/Sent Items";

        /// <summary>A new empty folder under the temp folder.</summary>
        public static string NewFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "olmtest_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>Writes an .olm: directory entries for every folder, then the files, in name order.</summary>
        public static string Write(string path, IDictionary<string, string> files)
        {
            // Ordinal order puts every directory entry right before its contents, because "Local/"
            // sorts ahead of any longer name that starts with it.
            var names = new SortedSet<string>(StringComparer.Ordinal);
            foreach (string file in files.Keys)
                for (int slash = file.IndexOf('/'); slash != -1; slash = file.IndexOf('/', slash + 1))
                    names.Add(file.Substring(0, slash + 1));
            foreach (string file in files.Keys)
                names.Add(file);
            using (var zip = new ZipOutputStream(File.Create(path)))
            {
                foreach (string name in names)
                {
                    zip.PutNextEntry(new ZipEntry(name));
                    // Names ending in "/" are directory entries and carry no data.
                    if (!name.EndsWith("/"))
                    {
                        // GetBytes writes no byte-order mark, so each file starts with its XML
                        // declaration.
                        byte[] bytes = Encoding.UTF8.GetBytes(files[name]);
                        zip.Write(bytes, 0, bytes.Length);
                    }
                    zip.CloseEntry();
                }
            }
            return path;
        }

        /// <summary>An XML file as the archive holds it: the declaration, then the document on one line.</summary>
        public static string Xml(string document)
        {
            // Only one line break, after the declaration, since the document itself is a single
            // line.
            return "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n" + document;
        }

        static string E(string text)
        {
            // Escapes &, <, >, " and ', so values fit both text and attribute positions.
            return SecurityElement.Escape(text);
        }

        static string Addresses(string element, string[] addresses)
        {
            // A null or empty list leaves the whole element out rather than writing an empty one.
            if (addresses == null || addresses.Length == 0)
                return "";
            var sb = new StringBuilder("<" + element + ">");
            foreach (string address in addresses)
            {
                // "a@b|Name" splits into address and name; with no "|" the name attribute is left
                // out.
                string[] parts = address.Split('|');
                sb.Append("<emailAddress OPFContactEmailAddressAddress=\"" + E(parts[0]) + "\"");
                if (parts.Length > 1)
                    sb.Append(" OPFContactEmailAddressName=\"" + E(parts[1]) + "\"");
                sb.Append(" OPFContactEmailAddressType=\"0\"/>");
            }
            return sb.Append("</" + element + ">").ToString();
        }

        /// <summary>
        /// A message file; addresses are "a@b|Name". Attachments are (name, url).
        /// </summary>
        public static string Message(string subject, string from, string[] to, string body, string html = null,
            string[] cc = null, string[] bcc = null, string sent = "2018-06-21T03:26:46", params string[][] attachments)
        {
            // elementCount is 1 because each file holds exactly one email.
            var sb = new StringBuilder("<emails elementCount=\"1\"><email>");
            sb.Append("<OPFMessageCopySentTime>" + sent + "</OPFMessageCopySentTime>");
            sb.Append("<OPFMessageCopyReceivedTime>" + sent + "</OPFMessageCopyReceivedTime>");
            sb.Append("<OPFMessageCopySubject xml:space=\"preserve\">" + E(subject) + "</OPFMessageCopySubject>");
            sb.Append(Addresses("OPFMessageCopyFromAddresses", new[] { from }));
            sb.Append(Addresses("OPFMessageCopyToAddresses", to));
            sb.Append(Addresses("OPFMessageCopyCCAddresses", cc));
            sb.Append(Addresses("OPFMessageCopyBCCAddresses", bcc));
            // When HTML is given it fills the plain body too, so an HTML message never has an
            // empty plain body.
            sb.Append("<OPFMessageCopyBody xml:space=\"preserve\">" + E(html ?? body) + "</OPFMessageCopyBody>");
            if (html != null)
                sb.Append("<OPFMessageCopyHTMLBody xml:space=\"preserve\">" + E(html) + "</OPFMessageCopyHTMLBody>");
            // params makes attachments an empty array, not null, when none are passed.
            if (attachments.Length > 0)
            {
                sb.Append("<OPFMessageCopyAttachmentList>");
                foreach (string[] attachment in attachments)
                    sb.Append("<messageAttachment OPFAttachmentName=\"" + E(attachment[0]) + "\" OPFAttachmentURL=\"" + E(attachment[1])
                        + "\" OPFAttachmentContentType=\"application/pdf\" OPFAttachmentContentExtension=\"pdf\" OPFAttachmentContentFileSize=\"1.2E1\" OPFAttachmentContentID=\"\"/>");
                sb.Append("</OPFMessageCopyAttachmentList>");
            }
            sb.Append("<OPFMessageGetIsRead>1</OPFMessageGetIsRead></email></emails>");
            return Xml(sb.ToString());
        }

        /// <summary>Messages named message_00000.xml... in a folder of the archive.</summary>
        public static void AddMessages(IDictionary<string, string> files, string folder, params string[] messages)
        {
            for (int i = 0; i < messages.Length; i++)
                files[folder + "/message_" + i.ToString("00000") + ".xml"] = messages[i];
        }

        /// <summary>
        /// A form of the wizard, shown, with its work folder made; its program folder is where the
        /// build copied the templates (the test host runs from elsewhere).
        /// </summary>
        public static MainWindow Window()
        {
            var window = new MainWindow();
            window.Set("strApplicationDirectory", AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/'));
            window.Show();
            // Pumping lets the window's load and shown handlers run before the test drives it.
            Pump(200);
            return window;
        }

        /// <summary>Runs the window's messages for the given time.</summary>
        public static void Pump(int milliseconds)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (DateTime.Now < end)
            {
                // DoEvents runs queued messages; the sleep keeps the loop from spinning while
                // waiting.
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
        }

        const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        /// <summary>A field of the window (a control or a value).</summary>
        public static T Get<T>(this MainWindow window, string name)
        {
            // GetField gives null for an unknown name, so a misspelt name fails with a
            // NullReferenceException.
            return (T)typeof(MainWindow).GetField(name, Any).GetValue(window);
        }

        /// <summary>Sets a field of the window.</summary>
        public static void Set(this MainWindow window, string name, object value)
        {
            typeof(MainWindow).GetField(name, Any).SetValue(window, value);
        }

        /// <summary>Calls a method of the window.</summary>
        public static object Call(this MainWindow window, string name, params object[] args)
        {
            // Matches on name and argument count only; of overloads with the same count, the first
            // one found is called. Exceptions come back wrapped in TargetInvocationException.
            return typeof(MainWindow).GetMethods(Any).First(m => m.Name == name && m.GetParameters().Length == args.Length).Invoke(window, args);
        }

        /// <summary>
        /// Closes every message box the window's thread shows from now on, until disposed, with the
        /// button named <paramref name="answer"/> where it has one.
        /// </summary>
        public static IDisposable CloseMessageBoxes(List<string> shown = null, string answer = null)
        {
            // A Forms timer ticks through the message loop of the creating thread, so boxes close
            // only while that thread pumps, as a modal box does.
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                    if (!(form is MainWindow) && form.Visible)
                    {
                        if (shown != null)
                            shown.Add(string.Join(" ", form.Controls.Cast<Control>().Select(c => c.Text)) + " " + form.Text);
                        // "&" is removed because button texts may carry mnemonics; a null answer
                        // matches no button, so the box is just closed.
                        Button button = form.Controls.OfType<Button>().FirstOrDefault(b => b.Text.Replace("&", "") == answer);
                        if (button != null)
                            button.PerformClick();
                        else if (form.InvokeRequired)
                            form.BeginInvoke(new MethodInvoker(form.Close));
                        else
                            form.Close();
                    }
            };
            timer.Start();
            // Disposing the returned timer stops it.
            return timer;
        }
    }
}
