// Stand-in for Aspose.Email (commercial, not available here): a PLAIN STAND-IN for an Exchange Web Services
// client. No network, ever: the mailbox is a tree of folders of .eml files under the directory named by
// OLMWIZARD_EXCHANGE_DIR (default: <temp>/OLMWizardExchange), one subfolder per user name.
// Only the members the OLM Converter Wizard calls.
using System;
using System.IO;
using System.Linq;
using System.Net;

namespace Aspose.Email.Clients.Exchange
{
    /// <summary>Facts about a mailbox.</summary>
    public class ExchangeMailboxInfo
    {
        internal ExchangeMailboxInfo(string rootUri) { RootUri = rootUri; }
        /// <summary>The mailbox's root folder (here: its directory path).</summary>
        public string RootUri { get; }
    }

    /// <summary>A mailbox folder (here: a directory).</summary>
    public class ExchangeFolderInfo
    {
        /// <summary>A folder with no Uri (TotalCount 0).</summary>
        public ExchangeFolderInfo() { }
        internal ExchangeFolderInfo(string uri) { Uri = uri; }
        /// <summary>The folder's directory path, or null.</summary>
        public string Uri { get; }
        /// <summary>The number of .eml files now in the folder's directory (0 when there is none).</summary>
        public int TotalCount => !string.IsNullOrEmpty(Uri) && Directory.Exists(Uri) ? Directory.GetFiles(Uri, "*.eml").Length : 0;
    }
}

namespace Aspose.Email.Clients.Exchange.WebService
{
    /// <summary>An Exchange Web Services client.</summary>
    public interface IEWSClient : IDisposable
    {
        /// <summary>Whether folder names given to CreateFolder may hold '/'-separated levels.</summary>
        bool UseSlashAsFolderSeparator { get; set; }
        /// <summary>The signed-in user's mailbox.</summary>
        ExchangeMailboxInfo GetMailboxInfo(string mailboxAddress);
        /// <summary>Creates a folder (or returns the existing one) under <paramref name="parentFolderUri"/>.</summary>
        ExchangeFolderInfo CreateFolder(string parentFolderUri, string folderName);
        /// <summary>Stores a message in a folder; returns its Uri.</summary>
        string AppendMessage(string folderUri, MailMessage message);
    }

    /// <summary>Signs in to the stand-in Exchange mailbox store.</summary>
    public static class EWSClient
    {
        /// <summary>Signs in any credential with a non-empty user name (else InvalidOperationException); the URL is ignored.</summary>
        public static IEWSClient GetEWSClient(string mailboxUri, ICredentials credentials)
        {
            var user = (credentials as NetworkCredential)?.UserName;
            if (user == null && credentials != null)
                try { user = credentials.GetCredential(new Uri(mailboxUri), "Basic")?.UserName; } catch (UriFormatException) { }
            if (string.IsNullOrWhiteSpace(user)) throw new InvalidOperationException("Sign-in refused: no user name");
            var baseDir = Environment.GetEnvironmentVariable("OLMWIZARD_EXCHANGE_DIR");
            if (string.IsNullOrEmpty(baseDir)) baseDir = Path.Combine(Path.GetTempPath(), "OLMWizardExchange");
            var mailbox = Path.Combine(baseDir, SafeName(user));
            Directory.CreateDirectory(mailbox);
            return new FolderMailboxClient(mailbox);
        }

        /// <summary>A name usable as one directory level: invalid characters → '_', and no "." or "..".</summary>
        internal static string SafeName(string name)
        {
            var invalid = Path.GetInvalidFileNameChars().Concat(new[] { '/', '\\', ':', '*', '?', '"', '<', '>', '|' }).ToArray();
            var safe = new string(name.Trim().Select(c => invalid.Contains(c) || c < ' ' ? '_' : c).ToArray());
            return safe.Trim('.').Length == 0 ? safe.Replace('.', '_') : safe;
        }

        private sealed class FolderMailboxClient : IEWSClient
        {
            private readonly string mailbox;
            public FolderMailboxClient(string mailbox) { this.mailbox = mailbox; }

            public bool UseSlashAsFolderSeparator { get; set; }

            public ExchangeMailboxInfo GetMailboxInfo(string mailboxAddress) => new ExchangeMailboxInfo(mailbox);

            public ExchangeFolderInfo CreateFolder(string parentFolderUri, string folderName)
            {
                var dir = string.IsNullOrEmpty(parentFolderUri) ? mailbox : parentFolderUri;
                var levels = UseSlashAsFolderSeparator ? (folderName ?? "").Split('/') : new[] { folderName ?? "" };
                foreach (var level in levels.Where(l => l.Trim().Length > 0))
                    dir = Path.Combine(dir, SafeName(level));
                Directory.CreateDirectory(dir);
                return new ExchangeFolderInfo(dir);
            }

            public string AppendMessage(string folderUri, MailMessage message)
            {
                if (message == null) throw new ArgumentNullException(nameof(message));
                var dir = string.IsNullOrEmpty(folderUri) ? mailbox : folderUri;
                Directory.CreateDirectory(dir);
                int n = Directory.GetFiles(dir, "*.eml").Length + 1;
                string path;
                while (File.Exists(path = Path.Combine(dir, n + ".eml"))) n++;
                message.Save(path);
                return path;
            }

            public void Dispose() { }
        }
    }
}
