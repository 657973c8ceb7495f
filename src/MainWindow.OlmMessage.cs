/*
 * Builds one email from a message exported as XML and saves it with Aspose.Email. The file is
 * streamed node by node with XmlTextReader, and a single string remembers the last tag seen. Text
 * that follows a subject, time or body tag is stored directly. Elements that follow an
 * address-list or attachment-list tag have their raw markup cut apart with string searches:
 * address lists become "Name <address>" strings, and attachment lists become three parallel lists.
 * After reading, the strings are cast onto the message fields, names are patched into the HTML
 * body, and dates are shifted from UTC to local time. Attachment files found in the output folder
 * are copied, checked to stay inside it, and attached.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;
using ICSharpCode.SharpZipLib.Zip;
using Aspose.Email;
using System.Xml;

namespace OLMConverterWizard
{
	public partial class MainWindow : Form
	{
        /// <summary>
        /// Converts the XML message at fileName and saves the result to savefile, reading the
        /// form's outputFolderPath and isProcessCancelled fields. Almost every step sits in its own
        /// empty catch, so a failing piece only leaves its field unset. Cancelling breaks out of
        /// the loops, but the message built so far is still saved at the end. An exception thrown
        /// by the reader's Read call in the loop condition is not caught here and reaches the
        /// caller.
        /// </summary>
        private void ConvertMessage(string fileName, string savefile)
        {
            // emailDate keeps the raw received-time text and dateSent the raw sent-time text;
            // neither is parsed until the read loop has finished, where dateSent is preferred.
            string emailDate = string.Empty;
            // The address strings grow one entry at a time: To, CC and BCC entries are joined with
            // ", ", From entries with a blank line, and each entry is either "Name <address>" or a
            // bare address.
            string toEmails = string.Empty;
            string fromEmails = string.Empty;
            string ccEmails = string.Empty;
            string bccEmails = string.Empty;
            string dateSent = string.Empty;

            // Only one body is set on the message: the HTML text when it is non-empty, otherwise
            // the plain text.
            string messageBody = string.Empty;
            string messageHtmlBody = string.Empty;

            string subject = string.Empty;
            string otherEmails = string.Empty;
            string dateSentText = string.Empty;
            // The three attachment lists are parallel: index i in each holds values cut from the
            // same messageAttachment element. The later loops read all three at the same i for
            // every index of arrInternalNames.
            List<string> arrFileNames = new List<string>();
            List<string> arrInternalNames = new List<string>();
            List<string> arrExtrNames = new List<string>();
            XmlTextReader xmlDoc = new XmlTextReader(fileName);
            // With no resolver, the reader does not fetch external DTDs or entities that the file
            // refers to, so only the file's own content is read.
            xmlDoc.XmlResolver = null;
            // Tracks the most recent tag: element nodes set it to "<name>" and end elements to
            // "</name>". The text and element handlers compare against it to know what came just
            // before. For example, after <OPFMessageCopySubject> it holds
            // "<OPFMessageCopySubject>", so the next text node becomes the subject.
            string xmlNodenameString = string.Empty;
            string sEMailBody = string.Empty;
            // The log path is in the application's start folder; CreateLogFile is called with it
            // once before parsing begins.
            string LogFile = Application.StartupPath + "\\ConversionLogs.txt";
            CreateLogFile(LogFile);
            // One pass per XML node. Everything inside the try is guarded, so an error on one node
            // is dropped and reading goes on with the next node.
            while (xmlDoc.Read())
            {
                try
                {
                    // Checked before each node; breaking here skips the rest of the file but still
                    // falls through to building and saving the message from what was read.
                    if (isProcessCancelled) break;
                    if (isProcessCancelled) break;

                    try
                    {
                        // A node named "a:Value" or "d:Value" whose name sits at line position 2
                        // ends the whole read loop, so nothing after it is parsed. Reading Name
                        // and LinePosition has its own catch, so a failure there only skips the
                        // check.
                        if ((xmlDoc.Name == "a:Value" || xmlDoc.Name == "d:Value") && xmlDoc.LinePosition == 2) break;
                    }
                    catch
                    {
                    }

                    // Only start elements, text and end elements change state; other node types
                    // such as whitespace leave the remembered tag untouched.
                    switch (xmlDoc.NodeType)
                    {
                        // A start element first runs the branch chosen by the previous tag, which
                        // may consume nodes itself, and then records its own name, which is
                        // whatever node the reader is on after that branch.
                        case XmlNodeType.Element:
                            // The previous element opened the To list, so the current node is its
                            // first child. Each ReadOuterXml call returns the current element's
                            // full markup and moves the reader past it. An empty result, meaning
                            // the reader is on a node that is not an element, or an exception ends
                            // the loop. Only markup that starts with "<emailAddress" is parsed.
                            if (xmlNodenameString == "<OPFMessageCopyToAddresses>")
                            {
                                xmlNodenameString = string.Empty;
                                while (true)
                                {
                                    if (isProcessCancelled) break;
                                    try
                                    {
                                        string nodedateString = xmlDoc.ReadOuterXml();
                                        if (nodedateString.Length == 0) break;
                                        if (nodedateString.IndexOf("<emailAddress", 0) == 0)
                                        {
                                            try
                                            {
                                                string parsexml = string.Empty;
                                                string parsexmll = nodedateString;
                                                // Walks the markup string one address per pass; the
                                                // pass ends when either marker can no longer be
                                                // found.
                                                while (true)
                                                {
                                                    if (isProcessCancelled) break;
                                                    // The type attribute marks where an address entry's
                                                    // slice ends, so the address and name attributes are
                                                    // only seen when they come before it in the markup.
                                                    int startpos = parsexmll.IndexOf("<emailAddress", 0);
                                                    int endpos = parsexmll.IndexOf(" OPFContactEmailAddressType=", 0);
                                                    if (startpos != -1 && endpos != -1)
                                                    {
                                                        string displayName = "";
                                                        parsexml = parsexmll.Substring(startpos, endpos - startpos);
                                                        int startpos1 = parsexml.IndexOf(" OPFContactEmailAddressName=", 0);

                                                        if (startpos1 != -1)
                                                        {
                                                            // The name runs from its attribute marker to the end
                                                            // of the slice, that is, up to the type attribute.
                                                            displayName = parsexml.Substring(startpos1, parsexml.Length - startpos1);
                                                            displayName = displayName.Replace(" OPFContactEmailAddressName=", "");
                                                            // These three steps strip a leading quote, a
                                                            // trailing space and a trailing quote. An empty
                                                            // value makes the index throw, and the catch around
                                                            // the parse then drops the rest of this element.
                                                            if (displayName[0] == '"') displayName = displayName.Remove(0, 1);
                                                            if (displayName[displayName.Length - 1] == ' ') displayName = displayName.Remove(displayName.Length - 1, 1);
                                                            if (displayName[displayName.Length - 1] == '"') displayName = displayName.Remove(displayName.Length - 1, 1);
                                                            // Cuts the name off the slice so that only the tag
                                                            // and the address attribute remain for the next
                                                            // step.
                                                            parsexml = parsexml.Remove(startpos1, parsexml.Length - startpos1);
                                                        }
                                                        // This Replace only removes the prefix when the
                                                        // address attribute directly follows the tag name
                                                        // with one space; otherwise the prefix stays inside
                                                        // the extracted value.
                                                        parsexml = parsexml.Replace("<emailAddress OPFContactEmailAddressAddress=", "");
                                                        if (parsexml[0] == '"') parsexml = parsexml.Remove(0, 1);
                                                        if (parsexml[parsexml.Length - 1] == ' ') parsexml = parsexml.Remove(parsexml.Length - 1, 1);
                                                        if (parsexml[parsexml.Length - 1] == '"') parsexml = parsexml.Remove(parsexml.Length - 1, 1);

                                                        // The separator is added before every entry except
                                                        // the first, so the list never starts or ends with a
                                                        // comma.
                                                        if (toEmails.Length > 0)
                                                        {
                                                            toEmails += ", ";
                                                        }
                                                        if (displayName.Length > 0)
                                                        {
                                                            toEmails += displayName + " <" + parsexml + ">";
                                                        }
                                                        else
                                                        {
                                                            toEmails += parsexml;
                                                        }
                                                        // Logging has its own empty catch, so a failure
                                                        // while writing the log cannot stop address parsing.
                                                        try
                                                        {
                                                            string LogData = LogFile + "Done ConvertMessage For DateSent-" + toEmails + " Following FilePath Is Excludted from Convertion as Length Does Not Match ";
                                                            CreateLogFile(LogData);
                                                        }
                                                        catch
                                                        {
                                                        }
                                                        // Removes everything up to and including the first
                                                        // five characters of the current type attribute. The
                                                        // next search therefore finds the following entry's
                                                        // markers rather than the same ones again.
                                                        parsexmll = parsexmll.Remove(0, endpos + 5);
                                                    }
                                                    else break;
                                                }
                                            }
                                            catch
                                            {
                                            }
                                        }
                                    }
                                    catch
                                    {
                                        // An exception from ReadOuterXml ends this address list;
                                        // the outer read loop then carries on with the next node.
                                        break;
                                    }
                                }
                            }
                            else if (xmlNodenameString == "<OPFMessageCopyBCCAddresses>")
                            {
                                xmlNodenameString = string.Empty;
                                while (true)
                                {
                                    if (isProcessCancelled) break;
                                    try
                                    {
                                        string nodedateString = xmlDoc.ReadOuterXml();
                                        if (nodedateString.Length == 0) break;
                                        if (nodedateString.IndexOf("<emailAddress", 0) == 0)
                                        {
                                            try
                                            {
                                                string parsexml = string.Empty;
                                                string parsexmll = nodedateString;
                                                while (true)
                                                {
                                                    if (isProcessCancelled) break;
                                                    int startpos = parsexmll.IndexOf("<emailAddress", 0);
                                                    int endpos = parsexmll.IndexOf(" OPFContactEmailAddressType=", 0);
                                                    if (startpos != -1 && endpos != -1)
                                                    {
                                                        string displayName = "";
                                                        parsexml = parsexmll.Substring(startpos, endpos - startpos);
                                                        int startpos1 = parsexml.IndexOf(" OPFContactEmailAddressName=", 0);

                                                        if (startpos1 != -1)
                                                        {
                                                            displayName = parsexml.Substring(startpos1, parsexml.Length - startpos1);
                                                            displayName = displayName.Replace(" OPFContactEmailAddressName=", "");
                                                            if (displayName[0] == '"') displayName = displayName.Remove(0, 1);
                                                            if (displayName[displayName.Length - 1] == ' ') displayName = displayName.Remove(displayName.Length - 1, 1);
                                                            if (displayName[displayName.Length - 1] == '"') displayName = displayName.Remove(displayName.Length - 1, 1);
                                                            parsexml = parsexml.Remove(startpos1, parsexml.Length - startpos1);
                                                        }
                                                        parsexml = parsexml.Replace("<emailAddress OPFContactEmailAddressAddress=", "");
                                                        if (parsexml[0] == '"') parsexml = parsexml.Remove(0, 1);
                                                        if (parsexml[parsexml.Length - 1] == ' ') parsexml = parsexml.Remove(parsexml.Length - 1, 1);
                                                        if (parsexml[parsexml.Length - 1] == '"') parsexml = parsexml.Remove(parsexml.Length - 1, 1);

                                                        if (bccEmails.Length > 0)
                                                        {
                                                            bccEmails += ", ";
                                                        }
                                                        if (displayName.Length > 0)
                                                        {
                                                            bccEmails += displayName + " <" + parsexml + ">";
                                                        }
                                                        else
                                                        {
                                                            bccEmails += parsexml;
                                                        }
                                                        try
                                                        {
                                                            string LogData = LogFile + "Done ConvertMessage For DateSent-" + bccEmails + " Following FilePath Is Excludted from Convertion as Length Does Not Match ";
                                                            CreateLogFile(LogData);
                                                        }
                                                        catch
                                                        {
                                                        }
                                                        parsexmll = parsexmll.Remove(0, endpos + 5);
                                                    }
                                                    else break;
                                                }
                                            }
                                            catch
                                            {
                                            }
                                        }
                                    }
                                    catch
                                    {
                                        break;
                                    }
                                }
                            }
                            else if (xmlNodenameString == "<OPFMessageCopyCCAddresses>")
                            {
                                xmlNodenameString = string.Empty;
                                while (true)
                                {
                                    if (isProcessCancelled) break;
                                    try
                                    {
                                        string nodedateString = xmlDoc.ReadOuterXml();
                                        if (nodedateString.Length == 0) break;
                                        if (nodedateString.IndexOf("<emailAddress", 0) == 0)
                                        {
                                            try
                                            {
                                                string parsexml = string.Empty;
                                                string parsexmll = nodedateString;
                                                while (true)
                                                {
                                                    if (isProcessCancelled) break;
                                                    int startpos = parsexmll.IndexOf("<emailAddress", 0);
                                                    int endpos = parsexmll.IndexOf(" OPFContactEmailAddressType=", 0);
                                                    if (startpos != -1 && endpos != -1)
                                                    {
                                                        string displayName = "";
                                                        parsexml = parsexmll.Substring(startpos, endpos - startpos);
                                                        int startpos1 = parsexml.IndexOf(" OPFContactEmailAddressName=", 0);

                                                        if (startpos1 != -1)
                                                        {
                                                            displayName = parsexml.Substring(startpos1, parsexml.Length - startpos1);
                                                            displayName = displayName.Replace(" OPFContactEmailAddressName=", "");
                                                            if (displayName[0] == '"') displayName = displayName.Remove(0, 1);
                                                            if (displayName[displayName.Length - 1] == ' ') displayName = displayName.Remove(displayName.Length - 1, 1);
                                                            if (displayName[displayName.Length - 1] == '"') displayName = displayName.Remove(displayName.Length - 1, 1);
                                                            parsexml = parsexml.Remove(startpos1, parsexml.Length - startpos1);
                                                        }
                                                        parsexml = parsexml.Replace("<emailAddress OPFContactEmailAddressAddress=", "");
                                                        if (parsexml[0] == '"') parsexml = parsexml.Remove(0, 1);
                                                        if (parsexml[parsexml.Length - 1] == ' ') parsexml = parsexml.Remove(parsexml.Length - 1, 1);
                                                        if (parsexml[parsexml.Length - 1] == '"') parsexml = parsexml.Remove(parsexml.Length - 1, 1);

                                                        if (ccEmails.Length > 0)
                                                        {
                                                            ccEmails += ", ";
                                                        }
                                                        if (displayName.Length > 0)
                                                        {
                                                            ccEmails += displayName + " <" + parsexml + ">";
                                                        }
                                                        else
                                                        {
                                                            ccEmails += parsexml;
                                                        }
                                                        try
                                                        {
                                                            string LogData = LogFile + "Done ConvertMessage For DateSent-" + ccEmails + " Following FilePath Is Excludted from Convertion as Length Does Not Match ";
                                                            CreateLogFile(LogData);
                                                        }
                                                        catch
                                                        {
                                                        }
                                                        parsexmll = parsexmll.Remove(0, endpos + 5);
                                                    }
                                                    else break;
                                                }
                                            }
                                            catch
                                            {
                                            }
                                        }
                                    }
                                    catch
                                    {
                                        break;
                                    }
                                }
                            }
                            else if (xmlNodenameString == "a:Body")
                            {
                                xmlNodenameString = string.Empty;
                                string nodedateString = xmlDoc.ReadOuterXml();
                                if (nodedateString.IndexOf("<emailAddress", 0) == 0)
                                {
                                    try
                                    {
                                        string parsexml = string.Empty;
                                        string parsexmll = nodedateString;
                                        while (true)
                                        {
                                            if (isProcessCancelled) break;
                                            int startpos = parsexmll.IndexOf("<emailAddress", 0);
                                            int endpos = parsexmll.IndexOf(" OPFContactEmailAddressType=", 0);
                                            if (startpos != -1 && endpos != -1)
                                            {
                                                string displayName = "";
                                                parsexml = parsexmll.Substring(startpos, endpos - startpos);
                                                int startpos1 = parsexml.IndexOf(" OPFContactEmailAddressName=", 0);

                                                if (startpos1 != -1)
                                                {
                                                    displayName = parsexml.Substring(startpos1, parsexml.Length - startpos1);
                                                    displayName = displayName.Replace(" OPFContactEmailAddressName=", "");
                                                    if (displayName[0] == '"') displayName = displayName.Remove(0, 1);
                                                    if (displayName[displayName.Length - 1] == ' ') displayName = displayName.Remove(displayName.Length - 1, 1);
                                                    if (displayName[displayName.Length - 1] == '"') displayName = displayName.Remove(displayName.Length - 1, 1);
                                                    parsexml = parsexml.Remove(startpos1, parsexml.Length - startpos1);
                                                }
                                                parsexml = parsexml.Replace("<emailAddress OPFContactEmailAddressAddress=", "");
                                                if (parsexml[0] == '"') parsexml = parsexml.Remove(0, 1);
                                                if (parsexml[parsexml.Length - 1] == ' ') parsexml = parsexml.Remove(parsexml.Length - 1, 1);
                                                if (parsexml[parsexml.Length - 1] == '"') parsexml = parsexml.Remove(parsexml.Length - 1, 1);

                                                if (displayName.Length > 0)
                                                {
                                                    otherEmails += displayName + " <" + parsexml + ">";
                                                }
                                                else
                                                {
                                                    otherEmails += parsexml;
                                                }
                                                try
                                                {
                                                    string LogData = LogFile + "Done ConvertMessage For DateSent-" + otherEmails + " Following FilePath Is Excludted from Convertion as Length Does Not Match ";
                                                    CreateLogFile(LogData);
                                                }
                                                catch
                                                {
                                                }
                                                parsexmll = parsexmll.Remove(0, endpos + 5);
                                            }
                                            else break;
                                        }
                                    }
                                    catch
                                    {
                                    }
                                }
                            }
                            else if (xmlNodenameString == "<OPFMessageCopyFromAddresses>")
                            {
                                xmlNodenameString = string.Empty;
                                while (true)
                                {
                                    if (isProcessCancelled) break;
                                    try
                                    {
                                        string nodedateString = xmlDoc.ReadOuterXml();
                                        if (nodedateString.Length == 0) break;
                                        if (nodedateString.IndexOf("<emailAddress", 0) == 0)
                                        {
                                            try
                                            {
                                                string parsexml = string.Empty;
                                                string parsexmll = nodedateString;
                                                while (true)
                                                {
                                                    if (isProcessCancelled) break;
                                                    int startpos = parsexmll.IndexOf("<emailAddress", 0);
                                                    int endpos = parsexmll.IndexOf(" OPFContactEmailAddressType=", 0);
                                                    if (startpos != -1 && endpos != -1)
                                                    {
                                                        string displayName = "";
                                                        parsexml = parsexmll.Substring(startpos, endpos - startpos);
                                                        int startpos1 = parsexml.IndexOf(" OPFContactEmailAddressName=", 0);

                                                        if (startpos1 != -1)
                                                        {
                                                            displayName = parsexml.Substring(startpos1, parsexml.Length - startpos1);
                                                            displayName = displayName.Replace(" OPFContactEmailAddressName=", "");
                                                            if (displayName[0] == '"') displayName = displayName.Remove(0, 1);
                                                            if (displayName[displayName.Length - 1] == ' ') displayName = displayName.Remove(displayName.Length - 1, 1);
                                                            if (displayName[displayName.Length - 1] == '"') displayName = displayName.Remove(displayName.Length - 1, 1);
                                                            parsexml = parsexml.Remove(startpos1, parsexml.Length - startpos1);
                                                        }
                                                        parsexml = parsexml.Replace("<emailAddress OPFContactEmailAddressAddress=", "");
                                                        if (parsexml[0] == '"') parsexml = parsexml.Remove(0, 1);
                                                        if (parsexml[parsexml.Length - 1] == ' ') parsexml = parsexml.Remove(parsexml.Length - 1, 1);
                                                        if (parsexml[parsexml.Length - 1] == '"') parsexml = parsexml.Remove(parsexml.Length - 1, 1);

                                                        if (fromEmails.Length > 0)
                                                        {
                                                            fromEmails += "\n\n";
                                                        }
                                                        if (displayName.Length > 0)
                                                        {
                                                            fromEmails += displayName + " <" + parsexml + ">";
                                                        }
                                                        else
                                                        {
                                                            fromEmails += parsexml;
                                                        }
                                                        try
                                                        {
                                                            string LogData = LogFile + "Done ConvertMessage For DateSent-" + fromEmails + " Following FilePath Is Excludted from Convertion as Length Does Not Match ";
                                                            CreateLogFile(LogData);
                                                        }
                                                        catch
                                                        {
                                                        }
                                                        parsexmll = parsexmll.Remove(0, endpos + 5);
                                                    }
                                                    else break;
                                                }
                                            }
                                            catch
                                            {
                                            }
                                        }
                                    }
                                    catch
                                    {
                                        break;
                                    }
                                }
                            }
                            else if (xmlNodenameString == "<OPFMessageCopyAttachmentList>")
                            {
                                xmlNodenameString = string.Empty;
                                while (true)
                                {
                                    if (isProcessCancelled) break;
                                    try
                                    {
                                        string xmldata = xmlDoc.ReadOuterXml();
                                        if (xmldata.Length == 0) break;
                                        if (xmldata.IndexOf("<messageAttachment", 0) == 0)
                                        {
                                            try
                                            {
                                                string parsexml = string.Empty;
                                                string parsexmll = xmldata;
                                                while (true)
                                                {
                                                    if (isProcessCancelled) break;
                                                    int startpos = parsexmll.IndexOf("<messageAttachment", 0);
                                                    int endpos = parsexmll.IndexOf(" OPFAttachmentContentType=", 0);
                                                    if (startpos != -1 && endpos != -1)
                                                    {
                                                        string Name = "";
                                                        parsexml = parsexmll.Substring(startpos, endpos - startpos);
                                                        int startpos1 = parsexml.IndexOf("<Name", 0);
                                                        // A value is added to arrFileNames only when both
                                                        // the "<Name" marker and the "Name=" marker are
                                                        // found.
                                                        if (startpos1 != -1)
                                                        {
                                                            int endpos1 = parsexmll.IndexOf("Name=", 0);
                                                            if (endpos1 != -1)
                                                            {
                                                                Name = parsexml.Substring(startpos1, endpos1 - startpos1);
                                                                Name = Name.Replace("Name=", "");
                                                                if (Name[0] == '"') Name = Name.Remove(0, 1);
                                                                if (Name[Name.Length - 1] == ' ') Name = Name.Remove(Name.Length - 1, 1);
                                                                if (Name[Name.Length - 1] == '"') Name = Name.Remove(Name.Length - 1, 1);
                                                                arrFileNames.Add(Name);
                                                            }
                                                        }

                                                        string sName = string.Empty;
                                                        // Example: a slice holding
                                                        // OPFAttachmentName="photo.png" OPFAttachmentURL=...
                                                        // yields photo.png once the marker, the leading
                                                        // quote and the trailing space and quote are
                                                        // stripped.
                                                        startpos1 = parsexml.IndexOf(" OPFAttachmentName=", 0);
                                                        if (startpos1 != -1)
                                                        {
                                                            int endpos1 = parsexmll.IndexOf(" OPFAttachmentURL=", 0);
                                                            if (endpos1 != -1)
                                                            {
                                                                sName = parsexml.Substring(startpos1, endpos1 - startpos1);
                                                                sName = sName.Replace(" OPFAttachmentName=", "");
                                                                if (sName[0] == '"') sName = sName.Remove(0, 1);
                                                                if (sName[sName.Length - 1] == ' ') sName = sName.Remove(sName.Length - 1, 1);
                                                                if (sName[sName.Length - 1] == '"') sName = sName.Remove(sName.Length - 1, 1);
                                                                arrInternalNames.Add(sName);
                                                                // If no file name was added for this attachment, an
                                                                // empty one is added, so arrFileNames stays the same
                                                                // length as arrInternalNames.
                                                                if (arrFileNames.Count != arrInternalNames.Count)
                                                                {
                                                                    arrFileNames.Add("");
                                                                }
                                                            }
                                                        }

                                                        // The URL runs from its marker to the end of the
                                                        // slice, which ends before the content-type
                                                        // attribute. The quotes and a possible closing '>'
                                                        // are stripped, so OPFAttachmentURL="dir/file.png"
                                                        // gives dir/file.png.
                                                        startpos1 = parsexml.IndexOf(" OPFAttachmentURL=", 0);
                                                        if (startpos1 != -1)
                                                        {
                                                            parsexml = parsexml.Substring(startpos1, parsexml.Length - startpos1);
                                                            parsexml = parsexml.Replace(" OPFAttachmentURL=", "");
                                                            if (parsexml[0] == '"') parsexml = parsexml.Remove(0, 1);
                                                            if (parsexml[parsexml.Length - 1] == '>') parsexml = parsexml.Remove(parsexml.Length - 1, 1);
                                                            if (parsexml[parsexml.Length - 1] == '"') parsexml = parsexml.Remove(parsexml.Length - 1, 1);
                                                            arrExtrNames.Add(parsexml);
                                                        }
                                                        try
                                                        {
                                                            string LogData = LogFile + "Done ConvertMessage For DateSent-" + arrExtrNames + " Following FilePath Is Excludted from Convertion as Length Does Not Match ";
                                                            CreateLogFile(LogData);
                                                        }
                                                        catch
                                                        {
                                                        }
                                                        // Same advance as in the address branches: it skips
                                                        // past the current content-type marker so the next
                                                        // pass starts on the following attachment.
                                                        parsexmll = parsexmll.Remove(0, endpos + 5);
                                                    }
                                                    else break;
                                                }
                                            }
                                            catch
                                            {
                                            }
                                        }
                                    }
                                    catch
                                    {
                                        break;
                                    }
                                }
                            }
                            // Records the element the reader is now on, wrapped in angle brackets,
                            // which is what the branches above and the text handler compare
                            // against.
                            xmlNodenameString = "<" + xmlDoc.Name + ">";
                            sEMailBody += "<" + xmlDoc.Name + ">";
                            break;
                        // A text node is assigned according to the tag read just before it, so
                        // only text that directly follows the matching start tag is captured.
                        case XmlNodeType.Text:
                            sEMailBody += xmlDoc.Value;
                            if (xmlNodenameString == "<OPFMessageCopySubject>")
                            {
                                // Each matching text node overwrites the previous value, so if a
                                // tag repeats, the last text read wins.
                                subject = xmlDoc.Value;
                                try
                                {
                                    string LogData = LogFile + "Done ConvertMessage For DateSent-" + subject + " Following FilePath Is Excludted from Convertion as Length Does Not Match ";
                                    CreateLogFile(LogData);
                                }
                                catch
                                {
                                }
                            }
                            else if (xmlNodenameString == "<OPFMessageCopyReceivedTime>")
                            {
                                // The received time is kept as raw text; it becomes the message
                                // date only when the sent time is empty or cannot be converted.
                                emailDate = xmlDoc.Value;
                                try
                                {
                                    string LogData = LogFile + "AttachmentNames - ";
                                    CreateLogFile(LogData);
                                }
                                catch
                                {
                                }
                            }
                            else if (xmlNodenameString == "<OPFMessageCopySentTime>")
                            {
                                dateSent = xmlDoc.Value;
                                try
                                {
                                    string LogData = LogFile + "AttachmentNames - ";
                                    CreateLogFile(LogData);
                                }
                                catch
                                {
                                }
                            }
                            else if (xmlNodenameString == "<OPFMessageCopyHTMLBody>")
                            {
                                // The HTML body is taken from a single text node. Attachment names
                                // are replaced inside it and a marker is removed from it after the
                                // loop.
                                messageHtmlBody = xmlDoc.Value;
                                try
                                {
                                    string LogData = LogFile + "a_CalendarStartTime";
                                    CreateLogFile(LogData);
                                }
                                catch
                                {
                                }
                            }
                            else if (xmlNodenameString == "<OPFMessageCopyBody>")
                            {
                                messageBody = xmlDoc.Value;
                            }
                            else if (xmlNodenameString == "d:DateSent")
                            {
                                dateSentText = xmlDoc.Value;
                                try
                                {
                                    string LogData = LogFile + "d_DateSent";
                                    CreateLogFile(LogData);
                                }
                                catch
                                {
                                }
                            }
                            break;

                        // A closing tag replaces the remembered name, so text that comes after it
                        // is not taken as the value of that element.
                        case XmlNodeType.EndElement:
                            xmlNodenameString = "</" + xmlDoc.Name + ">";
                            sEMailBody += "</" + xmlDoc.Name + ">";
                            break;
                        // Read never stops on attribute nodes, so this case does nothing;
                        // attributes are only reached through the ReadOuterXml markup above.
                        case XmlNodeType.Attribute:
                            break;
                    }
                }
                catch
                {
                }
            }
            // The reader is closed before the message is built, which releases the input file.
            xmlDoc.Close();

            MailMessage msg = new MailMessage();

            try
            {
                // The cast relies on the library's conversion from a string. If it throws, for
                // example on an empty or badly formed address, From stays unset and conversion
                // continues.
                msg.From = (MailAddress)fromEmails;
            }
            catch
            {
            }
            try
            {
                // The comma-joined list is converted into a collection in one cast; a failure
                // leaves To empty rather than partly filled.
                msg.To = (MailAddressCollection)toEmails;
            }
            catch
            {
            }
            try
            {
                msg.CC = (MailAddressCollection)ccEmails;
            }
            catch
            {
            }
            try
            {
                msg.Bcc = (MailAddressCollection)bccEmails;
            }
            catch
            {
            }
            try
            {
                msg.Subject = subject;
            }
            catch
            {
            }

            // Rewrites the HTML body so that every occurrence of an attachment's file name becomes
            // its internal name. This happens only for internal names that contain a '.'. A
            // missing arrFileNames entry leaves intName empty, so that index is skipped.
            for (int i = 0; i < arrInternalNames.Count; i++)
            {
                try
                {
                    string attachmentName = string.Empty;
                    try
                    {
                        if (arrInternalNames[i].LastIndexOf('.') != -1)
                        {
                            attachmentName = arrInternalNames[i];
                        }
                    }
                    catch
                    {
                        attachmentName = string.Empty;
                    }
                    string intName = string.Empty;
                    try
                    {
                        intName = arrFileNames[i];
                    }
                    catch
                    {
                    }
                    // Both strings must be non-empty. String.Replace throws on an empty search
                    // string, and an empty replacement would erase the name from the body.
                    if ((intName.Length > 0) & (attachmentName.Length > 0))
                    {
                        messageHtmlBody = messageHtmlBody.Replace(intName, attachmentName);
                    }
                }
                catch
                {
                }
            }

            // If the HTML body contains the text "KeepAttachments", that text is removed from the
            // body and the copied attachment files are left on disk instead of being deleted after
            // attaching.
            bool keepAttachments = false;
            try
            {
                string keepMarker = "KeepAttachments";
                int bodystartpos = messageHtmlBody.IndexOf(keepMarker, 0);
                if (bodystartpos != -1)
                {
                    keepAttachments = true;
                    messageHtmlBody = messageHtmlBody.Replace("KeepAttachments", "");
                }
            }
            catch
            {
            }

            try
            {
                // The HTML body is preferred; the plain body is used only when no HTML text was
                // read.
                if (messageHtmlBody.Length > 0)
                    msg.HtmlBody = messageHtmlBody;
                else
                    msg.Body = messageBody;
            }
            catch
            {
            }

            try
            {
                // Convert.ToDateTime parses with the current culture, and the result is treated as
                // UTC and shifted to the local zone. For example, 10:00 read with a local zone of
                // UTC+2 becomes 12:00. The sent time is used when present, otherwise the received
                // time.
                if (dateSent.Length > 0)
                {
                    TimeZoneInfo tz = TimeZoneInfo.Local;
                    DateTime datesent = TimeZoneInfo.ConvertTimeFromUtc(Convert.ToDateTime(dateSent), tz);
                    msg.Date = datesent;
                }
                else
                {
                    TimeZoneInfo tz = TimeZoneInfo.Local;
                    DateTime datesent = TimeZoneInfo.ConvertTimeFromUtc(Convert.ToDateTime(emailDate), tz);
                    msg.Date = datesent;
                }
            }
            catch
            {
                // If parsing or conversion throws, the received time is parsed again and used
                // as-is with no zone shift. If that also fails, the message keeps its default
                // date.
                try
                {
                    msg.Date = Convert.ToDateTime(emailDate);
                }
                catch
                {
                }
            }

            try
            {
                // Attachment files are looked up in, and copied within, the output folder, with a
                // backslash appended.
                string currentdirectory = string.Empty;
                currentdirectory = outputFolderPath;
                currentdirectory = currentdirectory + "\\";

                // One pass per internal name, reading the other two lists at the same index. An
                // out-of-range index throws into the per-item catch, and only that attachment is
                // skipped.
                for (int i = 0; i < arrInternalNames.Count; i++)
                {
                    if (isProcessCancelled) break;
                    try
                    {
                        // Chooses the saved file name: the internal name if it contains a '.',
                        // otherwise the arrFileNames value. For example, internal "report" with
                        // file name "report.pdf" gives report.pdf. Any exception falls back to the
                        // internal name.
                        string attachmentName = string.Empty;
                        try
                        {
                            try
                            {
                                if (arrInternalNames[i].LastIndexOf('.') != -1)
                                {
                                    attachmentName = arrInternalNames[i];
                                }
                            }
                            catch
                            {
                                attachmentName = string.Empty;
                            }
                            if (attachmentName == string.Empty)
                            {
                                attachmentName = arrFileNames[i];
                                int startpos = attachmentName.LastIndexOf('.');
                                if (startpos == -1)
                                {
                                    startpos = arrInternalNames[i].LastIndexOf('.');
                                    if (startpos != -1)
                                    {
                                        attachmentName = arrInternalNames[i];
                                    }
                                }
                            }
                        }
                        catch
                        {
                            attachmentName = arrInternalNames[i];
                        }
                        try
                        {
                            string LogData = LogFile + "ConvertedMessageWithAttachMent - " + attachmentName + " Following FilePath Is Excludted from Convertion as Length Does Not Match ";
                            CreateLogFile(LogData);
                        }
                        catch
                        {
                        }
                        // The destination is the output folder plus the chosen name. If the name
                        // contains ".." or a rooted path, the folder check below rejects it.
                        string _nattachmentName = currentdirectory + attachmentName;
                        //Existing Fig Attachment SaveFilePath
                        string sReceivedAttachmentFilepath = string.Empty;
                        // The source file name is the URL text after its last '/'. Names ending in
                        // "(1).eml" or "()-1).eml" are renamed to end in ".eml". Without a '/',
                        // the source path is just the folder, which File.Exists reports as
                        // missing, so that attachment is skipped.
                        int ipos = arrExtrNames[i].LastIndexOf('/');
                        if (ipos != -1)
                        {
                            //Extrated File path
                            sReceivedAttachmentFilepath = arrExtrNames[i].Substring(ipos + 1);
                            sReceivedAttachmentFilepath = sReceivedAttachmentFilepath.Replace("(1).eml", ".eml");
                            sReceivedAttachmentFilepath = sReceivedAttachmentFilepath.Replace("()-1).eml", ".eml");
                        }
                        string ReceivedAttachmentFilepath = currentdirectory + sReceivedAttachmentFilepath;
                        // Both the destination and the source must resolve to a path inside the
                        // output folder, and the source file must exist; otherwise nothing is
                        // copied or attached.
                        if (IsPathUnderFolder(currentdirectory, _nattachmentName)
                            && IsPathUnderFolder(currentdirectory, ReceivedAttachmentFilepath)
                            && File.Exists(ReceivedAttachmentFilepath))
                        {
                            // The copy overwrites any file with the same name. The copy is
                            // attached and then deleted unless the body carried the keep marker.
                            File.Copy(ReceivedAttachmentFilepath, _nattachmentName, true);
                            msg.Attachments.Add(new Attachment(_nattachmentName));
                            if (!keepAttachments)
                                File.Delete(_nattachmentName);
                        }
                    }
                    catch
                    {
                    }
                }
            }
            catch
            {
            }

            try
            {
                // The message is marked as not a draft and saved to savefile. A save failure is
                // swallowed, so the caller gets no sign that no file was written.
                msg.IsDraft = false;
                msg.Save(savefile);
            }
            catch
            {

            }
        }

        /// <summary>
        /// Returns true only when path, fully resolved, lies under folder. A trailing separator is
        /// added to the folder so that a sibling with the same prefix fails: with folder C:\out,
        /// C:\outer\a.txt is rejected while C:\out\sub\..\a.txt resolves to C:\out\a.txt and
        /// passes. The folder itself without a trailing separator is also rejected. The comparison
        /// ignores case. Invalid path characters make GetFullPath throw, and the callers' catch
        /// blocks absorb that.
        /// </summary>
        private static bool IsPathUnderFolder(string folder, string path)
        {
            string basePath = Path.GetFullPath(folder);
            if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString()))
                basePath += Path.DirectorySeparatorChar;
            return Path.GetFullPath(path).StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
        }
	}
}
