/*
 * Builds an output file name for one mail message by cleaning its subject and sender, splitting
 * its date into parts, and joining them in the order chosen by iFileNameFormat, with separators
 * taken from StringTable. Each field is read in its own try block, so a missing subject, sender or
 * date leaves only that part empty and the rest of the name is still built.
 */
using System.Windows.Forms;
using Aspose.Email;

namespace OLMConverterWizard
{
	public partial class MainWindow : Form
	{
		private string BuildFileName(MailMessage message, int index)
		{
			string fileName = string.Empty;
			string subject = string.Empty;
			string sender = string.Empty;
			string day = string.Empty;
			string month = string.Empty;
			string year = string.Empty;
			string hour = string.Empty;
			string minute = string.Empty;
			string second = string.Empty;
			// A null Subject throws on .Length and the exception is swallowed, leaving subject
			// empty; an empty subject is skipped the same way.
			try
			{
				if (message.Subject.Length > 0)
				{
					subject = ReplaceInvalidChars(message.Subject);
				}
			}
			catch
			{
			}
			try
			{
				if (message.From.ToString().Length > 0)
				{
					sender = ReplaceInvalidChars(message.From.ToString());
				}
			}
			catch
			{
			}
			try
			{
				// Date parts are not zero-padded, so the third of a month gives "3", not "03".
				day = message.Date.Day.ToString();
				month = message.Date.Month.ToString();
				year = message.Date.Year.ToString();
				hour = message.Date.Hour.ToString();
				minute = message.Date.Minute.ToString();
				second = message.Date.Second.ToString();
			}
			catch
			{
			}
			string separator = StringTable.Get(1448);
			string dateSeparator = StringTable.Get(11210);
			string timeSeparator = StringTable.Get(11213);
			// An iFileNameFormat outside 0 to 9 matches no case, so the method returns an empty
			// string.
			switch (iFileNameFormat)
			{
			case 0:
				fileName = string.Concat(new string[] { subject, separator, day, dateSeparator, month, dateSeparator, year });
				break;
			case 1:
				fileName = string.Concat(new string[] { sender, separator, subject, separator, year, dateSeparator, month, dateSeparator, day });
				break;
			case 2:
				fileName = string.Concat(new string[] { sender, separator, subject, separator, day, dateSeparator, month, dateSeparator, year });
				break;
			case 3:
				fileName = string.Concat(new string[] { day, dateSeparator, month, dateSeparator, year, separator, sender, separator, subject });
				break;
			case 4:
				fileName = string.Concat(new string[] { year, dateSeparator, month, dateSeparator, day, timeSeparator, hour, separator, minute, separator, second, separator, sender, separator, subject });
				break;
			case 5:
				// Hour and minute are joined with nothing between them, so 14:30 becomes "1430".
				fileName = string.Concat(new string[] { year, dateSeparator, month, dateSeparator, day, dateSeparator, hour, minute });
				break;
			case 6:
				fileName = string.Concat(new string[] { sender, separator, year, dateSeparator, month, dateSeparator, day, dateSeparator, hour, minute });
				break;
			case 7:
				fileName = string.Concat(new string[] { month, dateSeparator, day, dateSeparator, year, separator, subject, separator, sender });
				break;
			case 8:
				fileName = string.Concat(new string[] { year, dateSeparator, month, dateSeparator, day, separator, sender, separator, subject });
				break;
			case 9:
				// Format 9 ignores the message and names the file by the caller's index alone.
				fileName = index.ToString();
				break;
			}
			return fileName;
		}

		/// <summary>
		/// Each Replace returns a new string, so every listed character, including tab and line
		/// breaks, becomes an underscore, and all other characters pass through unchanged.
		/// </summary>
		private static string ReplaceInvalidChars(string value)
		{
			value = value.Replace(':', '_');
			value = value.Replace('*', '_');
			value = value.Replace('?', '_');
			value = value.Replace('>', '_');
			value = value.Replace('<', '_');
			value = value.Replace('|', '_');
			value = value.Replace('"', '_');
			value = value.Replace('\\', '_');
			value = value.Replace('/', '_');
			value = value.Replace('\t', '_');
			value = value.Replace('\n', '_');
			value = value.Replace('\r', '_');
			return value;
		}
	}
}
