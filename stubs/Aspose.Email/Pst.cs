// Stand-in for Aspose.Email (commercial, not available here): a PLAIN STAND-IN for an Outlook .pst writer.
// No PST file is made: the folder tree and messages are kept in memory and written on Dispose as a UTF-8
// text listing. Only the members the OLM Converter Wizard calls.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Aspose.Email.Mapi;

namespace Aspose.Email.Storage.Pst
{
    /// <summary>PST file format versions.</summary>
    public enum FileFormatVersion
    {
        /// <summary>Unicode PST.</summary>
        Unicode,
    }

    /// <summary>Outlook's standard folders.</summary>
    public enum StandardIpmFolder
    {
        /// <summary>Inbox.</summary>
        Inbox,
        /// <summary>Deleted Items.</summary>
        DeletedItems,
        /// <summary>Drafts.</summary>
        Drafts,
        /// <summary>Sent Items.</summary>
        SentItems,
        /// <summary>Outbox.</summary>
        Outbox,
    }

    /// <summary>A stand-in personal store: on Dispose it writes a text listing of its folders and messages
    /// ("PST stand-in listing (OLM Converter Wizard)", then per folder, depth-first,
    /// "Folder: path [class]" and "  Message: subject | From: sender | Date: yyyy-MM-dd HH:mm:ss"; the root is "/").</summary>
    public class PersonalStorage : IDisposable
    {
        private readonly string path;
        private readonly Dictionary<StandardIpmFolder, FolderInfo> predefined = new Dictionary<StandardIpmFolder, FolderInfo>();
        private bool disposed;

        private PersonalStorage(string path) { this.path = path; }

        /// <summary>Starts a store that will be written to <paramref name="path"/> (the file is created now).</summary>
        public static PersonalStorage Create(string path, FileFormatVersion version)
        {
            var pst = new PersonalStorage(path);
            pst.WriteListing();
            return pst;
        }

        /// <summary>The root folder.</summary>
        public FolderInfo RootFolder { get; } = new FolderInfo("", "", null);

        /// <summary>Adds a root subfolder (class IPF.Note) as the given standard folder; throws if that one exists already.</summary>
        public FolderInfo CreatePredefinedFolder(string name, StandardIpmFolder type)
        {
            if (predefined.ContainsKey(type)) throw new InvalidOperationException("The " + type + " folder exists already");
            return predefined[type] = RootFolder.AddSubFolder(name, "IPF.Note");
        }

        /// <summary>The standard folder; made under the root with its English name when it does not exist.</summary>
        public FolderInfo GetPredefinedFolder(StandardIpmFolder type)
        {
            if (predefined.TryGetValue(type, out var folder)) return folder;
            var name = type == StandardIpmFolder.DeletedItems ? "Deleted Items" : type == StandardIpmFolder.SentItems ? "Sent Items" : type.ToString();
            return predefined[type] = RootFolder.GetSubFolder(name, false) ?? RootFolder.AddSubFolder(name, "IPF.Note");
        }

        /// <summary>Writes the listing to the file.</summary>
        public void Dispose()
        {
            if (disposed) return;
            disposed = true;
            WriteListing();
        }

        private void WriteListing()
        {
            var sb = new StringBuilder();
            sb.Append("PST stand-in listing (OLM Converter Wizard)\n");
            RootFolder.List(sb);
            File.WriteAllText(path, sb.ToString(), new UTF8Encoding(false));
        }
    }

    /// <summary>A folder of the stand-in store.</summary>
    public class FolderInfo
    {
        private readonly List<FolderInfo> children = new List<FolderInfo>();
        private readonly List<string> messages = new List<string>();
        private readonly FolderInfo parent;

        internal FolderInfo(string name, string containerClass, FolderInfo parent)
        {
            DisplayName = name ?? "";
            ContainerClass = containerClass ?? "";
            this.parent = parent;
        }

        /// <summary>The folder name.</summary>
        public string DisplayName { get; }
        /// <summary>The container class, e.g. "IPF.Note" ("" when none).</summary>
        public string ContainerClass { get; }
        /// <summary>The number of messages added to this folder.</summary>
        public int ContentCount => messages.Count;

        /// <summary>Adds a subfolder with no container class.</summary>
        public FolderInfo AddSubFolder(string name) => AddSubFolder(name, "");

        /// <summary>Adds a subfolder with a container class.</summary>
        public FolderInfo AddSubFolder(string name, string containerClass)
        {
            var folder = new FolderInfo(name, containerClass, this);
            children.Add(folder);
            return folder;
        }

        /// <summary>The direct subfolder of that name, or null.</summary>
        public FolderInfo GetSubFolder(string name, bool ignoreCase) =>
            children.FirstOrDefault(f => string.Equals(f.DisplayName, name, ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal));

        /// <summary>Adds a message (its subject, sender and date are listed).</summary>
        public void AddMessage(MapiMessage message)
        {
            if (message == null) throw new ArgumentNullException(nameof(message));
            var sender = message.SenderName ?? "";
            var email = message.SenderEmailAddress ?? "";
            if (email.Length > 0 && sender != email) sender = sender.Length > 0 ? sender + " <" + email + ">" : email;
            messages.Add("  Message: " + OneLine(message.Subject) + " | From: " + OneLine(sender) + " | Date: "
                + message.DeliveryTime.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture));
        }

        private string PathFromRoot => parent == null ? "" : (parent.parent == null ? DisplayName : parent.PathFromRoot + "/" + DisplayName);

        internal void List(StringBuilder sb)
        {
            sb.Append("Folder: ").Append(parent == null ? "/" : PathFromRoot).Append(" [").Append(ContainerClass).Append("]\n");
            foreach (var m in messages) sb.Append(m).Append('\n');
            foreach (var c in children) c.List(sb);
        }

        private static string OneLine(string s) => (s ?? "").Replace("\r", " ").Replace("\n", " ");
    }
}
