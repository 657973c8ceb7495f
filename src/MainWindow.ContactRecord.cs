/*
 * Turns contacts into XML-style records by filling a template file with each contact's values.
 * SaveContact reloads the template for every contact and overwrites the first element of each tag
 * with the contact's value. The result is written to, or appended to, a target file. FMove copies
 * a file to a new path between a generated header and a closing tag, then deletes the source.
 * iContactCount is shared by both methods: SaveContact increments it after each write, and FMove
 * puts its current value into the header.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Aspose.Email.Mapi;

namespace OLMConverterWizard
{
    public partial class MainWindow : Form
    {
        /// <summary>
        /// Copies source into destination, with a header before the copied bytes and
        /// "&lt;/vCard&gt;" after them, then deletes source. The copied bytes are passed through
        /// unchanged.
        /// </summary>
        public void FMove(string source, string destination)
        {
            // 2^19 = 524288 bytes, so the copy is done in 512 KiB chunks. The same value sets the
            // FileStream buffer size.
            int buffer_size = (int)Math.Pow(2, 19);
            byte[] buffer = new byte[buffer_size];
            // FileShare.None on both streams blocks other opens of either file while the copy
            // runs. FileMode.Create replaces any existing destination.
            using (FileStream fs0 = new FileStream(source, FileMode.Open, FileAccess.Read, FileShare.None, buffer_size))
            using (BinaryReader reader = new BinaryReader(fs0))
            using (FileStream fs1 = new FileStream(destination, FileMode.Create, FileAccess.Write, FileShare.None,
                                                   buffer_size))
            using (BinaryWriter writer = new BinaryWriter(fs1))
            {
                string matchExpression = "<vCard SchemaVersion=\"2.0\" >";
                // The current iContactCount is written in as text. For example, a count of 3 gives
                // the header `<vCard SchemaVersion="2.0" >3<N></N>`.
                matchExpression = matchExpression + iContactCount + "<N>" + "</N>";
                writer.Write(Encoding.UTF8.GetBytes(matchExpression));
                while (true)
                {
                    // Read may return fewer bytes than requested. Only count bytes are written, so
                    // a short last chunk adds no leftover buffer data.
                    int count = reader.Read(buffer, 0, buffer_size);
                    // A count of 0 means end of stream, so an empty source produces just the
                    // header and the closing tag.
                    if (0 == count)
                    {
                        break;
                    }
                    writer.Write(buffer, 0, count);
                }
                string append = "</vCard>";
                writer.Write(Encoding.UTF8.GetBytes(append));
            }

            // Runs after the using blocks have disposed both streams, so the source is no longer
            // held open when it is deleted. If the copy throws, this line is not reached and the
            // source is kept.
            File.Delete(source);
        }

        /// <summary>
        /// Builds one record from the template and the contact, then writes it to contactPath.
        /// Every error is swallowed, so callers get no sign of failure.
        /// </summary>
        private void SaveContact(MapiContact contact, string contactPath)
        {
            try
            {

                // The template path is built from strApplicationDirectory. If the file is missing
                // or unreadable, the outer catch ends the call with nothing written and no count
                // change.
                string sourcePath = strApplicationDirectory + "\\" + "ExtractedContacts" + ".vcf";

                // The template is read fresh on each call, so one contact's values never carry
                // over into the next record.
                byte[] b_ = File.ReadAllBytes(sourcePath);
                string text_ = System.Text.Encoding.UTF8.GetString(b_);
                try
                {
                    string toBegin = string.Empty;
                    string toend = String.Empty;

                    // The HTML body and the plain body sit in one try. An exception in the HTML
                    // step skips the BODY step as well, while the BODY step's own try guards only
                    // itself.
                    if (contact.BodyType == BodyContentType.Html)
                    {
                        string body = contact.BodyHtml;

                        if (body.Length > 0)
                        {
                            // Escapes a literal "]]>" by closing the CDATA section and opening a
                            // new one. "a]]>b" becomes "a]]]]><![CDATA[>b", which an XML reader
                            // joins back into "a]]>b".
                            body = body.Replace("]]>", "]]]]><![CDATA[>");

                            toBegin = "<NOTE>";

                            toend = "</NOTE>";

                            // Only the first NOTE element in the template is found. The search
                            // restarts at 0 for every field.
                            int startIndex = text_.IndexOf(toBegin, 0);

                            // If the opening tag is absent, startIndex is -1 and this call throws
                            // ArgumentOutOfRangeException. The catch then skips the field and
                            // leaves the template text in place.
                            int endIndex = text_.IndexOf(toend, startIndex);

                            // Moves endIndex past the closing tag, so the Remove below cuts the
                            // whole element, tags included. The Insert then puts the new element
                            // back at the same start.
                            endIndex += toend.Length;

                            text_ = text_.Remove(startIndex, endIndex - startIndex);

                            string replString = string.Empty;



                            // CR becomes LF first, so "a\r\nb" turns into "a\n\nb". The next line
                            // then maps vertical tab to CR. Swapping these two lines would turn
                            // those new CRs into LF as well.
                            body = body.Replace(Convert.ToChar(0x0D), Convert.ToChar(0x0A));

                            body = body.Replace(Convert.ToChar(0x0B), Convert.ToChar(0x0D));



                            // The value goes inside CDATA, so characters such as < and & need no
                            // entity escaping. Only "]]>" had to be handled above.
                            replString = toBegin + "<![CDATA[" + body + "]]>" + toend;

                            text_ = text_.Insert(startIndex, replString);
                        }
                    }

                    try
                    {
                        // Uses the plain Body text and fills the BODY element the same way NOTE is
                        // filled, including the same line-break mapping.
                        string body = contact.Body;

                        // A null Body throws on Length and is caught just below, so a null and an
                        // empty body both leave the template's element unchanged.
                        if (body.Length > 0)
                        {
                            body = body.Replace("]]>", "]]]]><![CDATA[>");

                            toBegin = "<BODY>";

                            toend = "</BODY>";

                            int startIndex = text_.IndexOf(toBegin, 0);

                            int endIndex = text_.IndexOf(toend, startIndex);

                            endIndex += toend.Length;

                            text_ = text_.Remove(startIndex, endIndex - startIndex);

                            string replString = string.Empty;

                            body = body.Replace(Convert.ToChar(0x0D), Convert.ToChar(0x0A));

                            body = body.Replace(Convert.ToChar(0x0B), Convert.ToChar(0x0D));



                            replString = toBegin + "<![CDATA[" + body + "]]>" + toend;

                            text_ = text_.Insert(startIndex, replString);



                        }
                    }
                    catch
                    {
                    }
                }
                catch
                {

                }

                // Each field below has its own try. A missing tag or a null property skips only
                // that field, and the rest still run.
                try
                {
                    // A null WorkAddress or City throws and is caught, which leaves the template's
                    // LOCALITY element in place.
                    string city = contact.PhysicalAddresses.WorkAddress.City;

                    // Fields from here on keep their line breaks as they are. Only NOTE and BODY
                    // get the CR/VT mapping.
                    if (city.Length > 0)
                    {
                        city = city.Replace("]]>", "]]]]><![CDATA[>");

                        string toBegin = "<LOCALITY>";

                        string toend = "</LOCALITY>";

                        int startIndex = text_.IndexOf(toBegin, 0);

                        int endIndex = text_.IndexOf(toend, startIndex);

                        endIndex += toend.Length;

                        text_ = text_.Remove(startIndex, endIndex - startIndex);

                        string replString = string.Empty;

                        replString = toBegin + "<![CDATA[" + city + "]]>" + toend;

                        text_ = text_.Insert(startIndex, replString);
                    }
                }
                catch
                {
                }

                try
                {
                    // Fills ORG with the company name, using the same remove-then-insert pattern
                    // as LOCALITY.
                    string companyname = contact.ProfessionalInfo.CompanyName;

                    if (companyname.Length > 0)
                    {
                        companyname = companyname.Replace("]]>", "]]]]><![CDATA[>");

                        string toBegin = "<ORG>";

                        string toend = "</ORG>";

                        int startIndex = text_.IndexOf(toBegin, 0);

                        int endIndex = text_.IndexOf(toend, startIndex);

                        endIndex += toend.Length;

                        text_ = text_.Remove(startIndex, endIndex - startIndex);

                        string replString = string.Empty;

                        replString = toBegin + "<![CDATA[" + companyname + "]]>" + toend;

                        text_ = text_.Insert(startIndex, replString);
                    }
                }
                catch
                {
                }


                try
                {
                    // Fills the work address country into COUNTRY.
                    string country = contact.PhysicalAddresses.WorkAddress.Country;

                    if (country.Length > 0)
                    {
                        country = country.Replace("]]>", "]]]]><![CDATA[>");

                        string toBegin = "<COUNTRY>";

                        string toend = "</COUNTRY>";

                        int startIndex = text_.IndexOf(toBegin, 0);

                        int endIndex = text_.IndexOf(toend, startIndex);

                        endIndex += toend.Length;

                        text_ = text_.Remove(startIndex, endIndex - startIndex);

                        string replString = string.Empty;

                        replString = toBegin + "<![CDATA[" + country + "]]>" + toend;

                        text_ = text_.Insert(startIndex, replString);
                    }
                }
                catch
                {
                }

                try
                {
                    // Goes through ElectronicAddresses.BusinessFax, so a null BusinessFax is
                    // caught like an empty number.
                    string fax = contact.ElectronicAddresses.BusinessFax.FaxNumber;

                    if (fax.Length > 0)
                    {

                        fax = fax.Replace("]]>", "]]]]><![CDATA[>");

                        string toBegin = "<BUSINESSFAX>";

                        string toend = "</BUSINESSFAX>";

                        int startIndex = text_.IndexOf(toBegin, 0);

                        int endIndex = text_.IndexOf(toend, startIndex);

                        endIndex += toend.Length;

                        text_ = text_.Remove(startIndex, endIndex - startIndex);

                        string replString = string.Empty;

                        replString = toBegin + "<![CDATA[" + fax + "]]>" + toend;

                        text_ = text_.Insert(startIndex, replString);
                    }
                }
                catch
                {
                }

                try
                {
                    // Fills DEPARTMENT with the department name from ProfessionalInfo.
                    string department = contact.ProfessionalInfo.DepartmentName;

                    if (department.Length > 0)
                    {

                        department = department.Replace("]]>", "]]]]><![CDATA[>");

                        string toBegin = "<DEPARTMENT>";

                        string toend = "</DEPARTMENT>";

                        int startIndex = text_.IndexOf(toBegin, 0);

                        int endIndex = text_.IndexOf(toend, startIndex);

                        endIndex += toend.Length;

                        text_ = text_.Remove(startIndex, endIndex - startIndex);

                        string replString = string.Empty;

                        replString = toBegin + "<![CDATA[" + department + "]]>" + toend;

                        text_ = text_.Insert(startIndex, replString);
                    }
                }
                catch
                {
                }

                try
                {
                    // Fills BUSINESSTELEPHONENUMBER with the business phone number.
                    string phoneNumber = contact.Telephones.BusinessTelephoneNumber;

                    if (phoneNumber.Length > 0)
                    {


                        phoneNumber = phoneNumber.Replace("]]>", "]]]]><![CDATA[>");

                        string toBegin = "<BUSINESSTELEPHONENUMBER>";

                        string toend = "</BUSINESSTELEPHONENUMBER>";

                        int startIndex = text_.IndexOf(toBegin, 0);

                        int endIndex = text_.IndexOf(toend, startIndex);

                        endIndex += toend.Length;

                        text_ = text_.Remove(startIndex, endIndex - startIndex);

                        string replString = string.Empty;

                        replString = toBegin + "<![CDATA[" + phoneNumber + "]]>" + toend;

                        text_ = text_.Insert(startIndex, replString);
                    }
                }
                catch
                {
                }

                try
                {
                    // The work state or province is written into the REGION element.
                    string state = contact.PhysicalAddresses.WorkAddress.StateOrProvince;

                    if (state.Length > 0)
                    {

                        state = state.Replace("]]>", "]]]]><![CDATA[>");

                        string toBegin = "<REGION>";

                        string toend = "</REGION>";

                        int startIndex = text_.IndexOf(toBegin, 0);

                        int endIndex = text_.IndexOf(toend, startIndex);

                        endIndex += toend.Length;

                        text_ = text_.Remove(startIndex, endIndex - startIndex);

                        string replString = string.Empty;

                        replString = toBegin + "<![CDATA[" + state + "]]>" + toend;

                        text_ = text_.Insert(startIndex, replString);
                    }
                }
                catch
                {
                }

                try
                {
                    // Only the street line is written into BUSINESSADR. City, region and country
                    // go into their own elements above.
                    string street = contact.PhysicalAddresses.WorkAddress.Street;

                    if (street.Length > 0)
                    {

                        street = street.Replace("]]>", "]]]]><![CDATA[>");

                        string toBegin = "<BUSINESSADR>";

                        string toend = "</BUSINESSADR>";

                        int startIndex = text_.IndexOf(toBegin, 0);

                        int endIndex = text_.IndexOf(toend, startIndex);

                        endIndex += toend.Length;

                        text_ = text_.Remove(startIndex, endIndex - startIndex);

                        string replString = string.Empty;

                        replString = toBegin + "<![CDATA[" + street + "]]>" + toend;

                        text_ = text_.Insert(startIndex, replString);
                    }
                }
                catch
                {
                }

                try
                {
                    // Fills JOBTITLE with the title from ProfessionalInfo.
                    string title = contact.ProfessionalInfo.Title;

                    if (title.Length > 0)
                    {

                        title = title.Replace("]]>", "]]]]><![CDATA[>");

                        string toBegin = "<JOBTITLE>";

                        string toend = "</JOBTITLE>";

                        int startIndex = text_.IndexOf(toBegin, 0);

                        int endIndex = text_.IndexOf(toend, startIndex);

                        endIndex += toend.Length;

                        text_ = text_.Remove(startIndex, endIndex - startIndex);

                        string replString = string.Empty;

                        replString = toBegin + "<![CDATA[" + title + "]]>" + toend;

                        text_ = text_.Insert(startIndex, replString);
                    }
                }
                catch
                {
                }

                try
                {
                    // Only Email1 is used. Any other addresses on the contact do not appear in the
                    // record.
                    string email = contact.ElectronicAddresses.Email1.EmailAddress;

                    if (email.Length > 0)
                    {

                        // The email uses entity escaping instead of CDATA, and only & is escaped.
                        // A value holding < or "]]>" is written as it is.
                        email = email.Replace("&", "&amp;");

                        string toBegin = "<INTERNET>";

                        string toend = "</INTERNET>";

                        int startIndex = text_.IndexOf(toBegin, 0);

                        int endIndex = text_.IndexOf(toend, startIndex);

                        endIndex += toend.Length;

                        text_ = text_.Remove(startIndex, endIndex - startIndex);

                        // The INTERNET element is rebuilt as a nested EMAIL element with fixed
                        // NAME/TYPE entries marking it WORK and PREF, so its contents in the
                        // template are replaced in full.
                        string CompleteString = "<INTERNET><EMAIL>";

                        string emailSource = email;

                        CompleteString += "<#EMAIL>";

                        CompleteString = CompleteString + emailSource + "</#EMAIL>";

                        CompleteString += "<NAME>vCard</NAME><TYPE>WORK</TYPE><NAME>vCard</NAME><TYPE>PREF</TYPE>";

                        CompleteString += "</EMAIL>";

                        CompleteString += toend;

                        text_ = text_.Insert(startIndex, CompleteString);
                    }
                }
                catch
                {
                }

                try
                {

                    // Fills FIRSTNAME with the given name.
                    string givenName = contact.NameInfo.GivenName;

                    if (givenName.Length > 0)
                    {
                        givenName = givenName.Replace("]]>", "]]]]><![CDATA[>");

                        string toBegin = "<FIRSTNAME>";

                        string toend = "</FIRSTNAME>";

                        int startIndex = text_.IndexOf(toBegin, 0);

                        int endIndex = text_.IndexOf(toend, startIndex);

                        endIndex += toend.Length;

                        text_ = text_.Remove(startIndex, endIndex - startIndex);

                        string replString = string.Empty;

                        replString = toBegin + "<![CDATA[" + givenName + "]]>" + toend;

                        text_ = text_.Insert(startIndex, replString);


                    }
                }
                catch
                {
                }

                try
                {

                    // The home fax goes through ElectronicAddresses.HomeFax, matching the business
                    // fax path.
                    string homefax = contact.ElectronicAddresses.HomeFax.FaxNumber;

                    if (homefax.Length > 0)
                    {

                        homefax = homefax.Replace("]]>", "]]]]><![CDATA[>");

                        string toBegin = "<HOMEFAX>";

                        string toend = "</HOMEFAX>";

                        int startIndex = text_.IndexOf(toBegin, 0);

                        int endIndex = text_.IndexOf(toend, startIndex);

                        endIndex += toend.Length;

                        text_ = text_.Remove(startIndex, endIndex - startIndex);

                        string replString = string.Empty;

                        replString = toBegin + "<![CDATA[" + homefax + "]]>" + toend;

                        text_ = text_.Insert(startIndex, replString);
                    }
                }
                catch
                {
                }

                try
                {

                    // Fills HOMETELEPHONENUMBER with the home phone number.
                    string hometelephone = contact.Telephones.HomeTelephoneNumber;

                    if (hometelephone.Length > 0)
                    {

                        hometelephone = hometelephone.Replace("]]>", "]]]]><![CDATA[>");

                        string toBegin = "<HOMETELEPHONENUMBER>";

                        string toend = "</HOMETELEPHONENUMBER>";

                        int startIndex = text_.IndexOf(toBegin, 0);

                        int endIndex = text_.IndexOf(toend, startIndex);

                        endIndex += toend.Length;

                        text_ = text_.Remove(startIndex, endIndex - startIndex);

                        string replString = string.Empty;

                        replString = toBegin + "<![CDATA[" + hometelephone + "]]>" + toend;

                        text_ = text_.Insert(startIndex, replString);
                    }
                }
                catch
                {
                }




                try
                {
                    // The surname fills LASTNAME. This is the last field set before the record is
                    // written.
                    string lastname = contact.NameInfo.Surname;

                    if (lastname.Length > 0)
                    {


                        lastname = lastname.Replace("]]>", "]]]]><![CDATA[>");

                        string toBegin = "<LASTNAME>";

                        string toend = "</LASTNAME>";

                        int startIndex = text_.IndexOf(toBegin, 0);

                        int endIndex = text_.IndexOf(toend, startIndex);

                        endIndex += toend.Length;

                        text_ = text_.Remove(startIndex, endIndex - startIndex);

                        string replString = string.Empty;

                        replString = toBegin + "<![CDATA[" + lastname + "]]>" + toend;

                        text_ = text_.Insert(startIndex, replString);
                    }
                }
                catch
                {
                }



                try
                {
                    // The first record creates the file. Later calls append, so one file can
                    // gather many records one after another.
                    if (!File.Exists(contactPath))
                    {
                        // Encoding.UTF8.GetBytes adds no byte-order mark, so the file starts
                        // directly with the record text.
                        File.WriteAllBytes(contactPath, Encoding.UTF8.GetBytes(text_));

                        // The count goes up only after a write that does not throw. A failed write
                        // is swallowed here and leaves the count unchanged.
                        iContactCount++;
                    }

                    else
                    {
                        // AppendAllText without an encoding argument writes UTF-8 with no
                        // byte-order mark, which matches the first write.
                        File.AppendAllText(contactPath, text_);

                        iContactCount++;
                    }

                }
                catch
                {
                }
            }
            catch
            {
            }
        }

    }
}
