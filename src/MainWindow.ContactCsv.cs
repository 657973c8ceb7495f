/*
 * Builds one CSV data row from an Aspose MapiContact in one of four column layouts, chosen by an
 * integer format code from 1 to 4. GetContactCsvRow appends fields to a growing string from left
 * to right. Each mapped field is a CsvValue result wrapped in double quotes and followed by a
 * comma, and each unmapped column is either an empty quoted pair or a bare comma. Reads of nested
 * contact properties are grouped in try blocks, so a null sub-object writes the same number of
 * empty fields instead of ending the row, and later columns keep their positions. CsvValue is the
 * only escaping step.
 */
namespace OLMConverterWizard
{
    using Aspose.Email.Mapi;
    using System.Windows.Forms;

    public partial class MainWindow : Form
    {
        /// <summary>
        /// Returns the row text for one contact with no line terminator. Every field, quoted or
        /// bare, ends in a comma, so a non-empty row always ends with a trailing comma. Format 4
        /// writes 54 comma-terminated fields, format 3 writes 29, format 2 writes 33 and format 1
        /// writes 78. Any other code leaves the row empty.
        /// </summary>
        private string GetContactCsvRow(MapiContact contact, int csvFormat)
        {
            // Starts empty and is only ever extended. If the outer catch swallows an exception,
            // whatever was appended so far is what the caller gets back. An unknown format code
            // skips every branch and returns this empty string.
            string line = string.Empty;
            // Nearly every contact read has its own try, so even a null contact still yields a
            // full row of empty fields. The outer catch covers the rest, such as a failing
            // StringTable.Get in format 1, and then returns the row cut off at that point.
            try
            {
                // Appends are written as line + quote + ..., so each + starts from a string and
                // the chars are joined as text. Putting two chars first, as in quote + quote +
                // line, would add their character codes as integers instead.
                char quote = '"';
                char comma = ',';
                // Format 4: four name fields, then email, phone, job and address fields, then a
                // tail of empty columns.
                if (csvFormat == 4)
                {
                    try
                    {
                        // string.Concat builds its whole argument array before line is assigned.
                        // If any of the four reads throws, for example when NameInfo is null,
                        // nothing from this group is kept and the catch writes four empty fields.
                        // For given name Ann, surname Lee and no middle name or nickname, this
                        // writes "Ann","","Lee","", which is four fields.
                        line = string.Concat(
                            new object[] { 
                                line, quote, CsvValue(contact.NameInfo.GivenName), quote, 
                                comma, quote, CsvValue(contact.NameInfo.MiddleName), quote, comma, quote, 
                                CsvValue(contact.NameInfo.Surname), quote, comma, quote, 
                                CsvValue(contact.NameInfo.Nickname), quote, comma
                             });
                    }
                    catch
                    {
                        // One empty quoted field per name column, four in all, so the email that
                        // follows stays in column 5.
                        line = line + quote + quote + comma;
                        line = line + quote + quote + comma;
                        line = line + quote + quote + comma;
                        line = line + quote + quote + comma;
                    }
                    try
                    {
                        // A null ElectronicAddresses or Email1 throws here and lands in the catch.
                        // A present Email1 with a null address goes through CsvValue as an empty
                        // field. Either way exactly one field is added.
                        line = line + quote + CsvValue(contact.ElectronicAddresses.Email1.EmailAddress) + quote + comma;
                    }
                    catch
                    {
                        line = line + quote + quote + comma;
                    }
                    try
                    {
                        // Columns 6 to 8 are always empty. The try and the catch append the same
                        // thing, so the column count does not depend on the contact.
                        line = line + quote + quote + comma;
                    }
                    catch
                    {
                        line = line + quote + quote + comma;
                    }
                    try
                    {
                        line = line + quote + quote + comma;
                    }
                    catch
                    {
                        line = line + quote + quote + comma;
                    }
                    try
                    {
                        line = line + quote + quote + comma;
                    }
                    catch
                    {
                        line = line + quote + quote + comma;
                    }
                    try
                    {
                        // Home, business, business fax, mobile and other numbers fill columns 9 to
                        // 13 in that order. Each has its own guard, so one missing group blanks
                        // only its own column.
                        line = line + quote + CsvValue(contact.Telephones.HomeTelephoneNumber) + quote + comma;
                    }
                    catch
                    {
                        line = line + quote + quote + comma;
                    }
                    try
                    {
                        line = line + quote + CsvValue(contact.Telephones.BusinessTelephoneNumber) + quote + comma;
                    }
                    catch
                    {
                        line = line + quote + quote + comma;
                    }
                    try
                    {
                        // The fax number is read through ElectronicAddresses rather than
                        // Telephones, so it can fail or succeed independently of the phone reads
                        // around it.
                        line = line + quote + CsvValue(contact.ElectronicAddresses.BusinessFax.FaxNumber) + quote + comma;
                    }
                    catch
                    {
                        line = line + quote + quote + comma;
                    }
                    try
                    {
                        line = line + quote + CsvValue(contact.Telephones.MobileTelephoneNumber) + quote + comma;
                    }
                    catch
                    {
                        line = line + quote + quote + comma;
                    }
                    try
                    {
                        line = line + quote + CsvValue(contact.Telephones.OtherTelephoneNumber) + quote + comma;
                    }
                    catch
                    {
                        line = line + quote + quote + comma;
                    }
                    try
                    {
                        // Column 14 is always empty.
                        line = line + quote + quote + comma;
                    }
                    catch
                    {
                        line = line + quote + quote + comma;
                    }
                    try
                    {
                        // DefaultEmailAddress fills column 15, and Email2 and Email3 fill columns
                        // 16 and 17, each guarded on its own.
                        line = line + quote + CsvValue(contact.ElectronicAddresses.DefaultEmailAddress.EmailAddress) + quote + comma;
                    }
                    catch
                    {
                        line = line + quote + quote + comma;
                    }
                    try
                    {
                        line = line + quote + CsvValue(contact.ElectronicAddresses.Email2.EmailAddress) + quote + comma;
                    }
                    catch
                    {
                        line = line + quote + quote + comma;
                    }
                    try
                    {
                        line = line + quote + CsvValue(contact.ElectronicAddresses.Email3.EmailAddress) + quote + comma;
                    }
                    catch
                    {
                        line = line + quote + quote + comma;
                    }
                    try
                    {
                        // Columns 18 and 19 are two fields that are always empty.
                        line = line + quote + quote + comma;
                        line = line + quote + quote + comma;
                    }
                    catch
                    {
                        line = line + quote + quote + comma;
                        line = line + quote + quote + comma;
                    }
                    try
                    {
                        // Title comes before company here, in columns 20 and 21. Formats 1, 2 and
                        // 3 each order their job fields differently.
                        line = line + quote + CsvValue(contact.ProfessionalInfo.Title) + quote + comma;
                        line = line + quote + CsvValue(contact.ProfessionalInfo.CompanyName) + quote + comma;
                    }
                    catch
                    {
                        line = line + quote + quote + comma;
                        line = line + quote + quote + comma;
                    }
                    try
                    {
                        // The work address reads the Address property, as format 2 does, while
                        // formats 1 and 3 read Street. Columns 22 to 26 hold address, city, state
                        // or province, postal code and country.
                        line = line + quote + CsvValue(contact.PhysicalAddresses.WorkAddress.Address) + quote + comma;
                        line = line + quote + CsvValue(contact.PhysicalAddresses.WorkAddress.City) + quote + comma;
                        line = line + quote + CsvValue(contact.PhysicalAddresses.WorkAddress.StateOrProvince) + quote + comma;
                        line = line + quote + CsvValue(contact.PhysicalAddresses.WorkAddress.PostalCode) + quote + comma;
                        line = line + quote + CsvValue(contact.PhysicalAddresses.WorkAddress.Country) + quote + comma;
                    }
                    catch
                    {
                        // Five empty fields stand in for the whole work address group when
                        // PhysicalAddresses or WorkAddress is null. This matches the five columns
                        // the try would have written.
                        line = line + quote + quote + comma;
                        line = line + quote + quote + comma;
                        line = line + quote + quote + comma;
                        line = line + quote + quote + comma;
                        line = line + quote + quote + comma;
                    }
                    try
                    {
                        // The home address fills columns 27 to 31, in the same order as the work
                        // address.
                        line = line + quote + CsvValue(contact.PhysicalAddresses.HomeAddress.Address) + quote + comma;
                        line = line + quote + CsvValue(contact.PhysicalAddresses.HomeAddress.City) + quote + comma;
                        line = line + quote + CsvValue(contact.PhysicalAddresses.HomeAddress.StateOrProvince) + quote + comma;
                        line = line + quote + CsvValue(contact.PhysicalAddresses.HomeAddress.PostalCode) + quote + comma;
                        line = line + quote + CsvValue(contact.PhysicalAddresses.HomeAddress.Country) + quote + comma;
                    }
                    catch
                    {
                        line = line + quote + quote + comma;
                        line = line + quote + quote + comma;
                        line = line + quote + quote + comma;
                        line = line + quote + quote + comma;
                        line = line + quote + quote + comma;
                    }
                    // Columns 32 and 33 are empty quoted fields. Columns 34 to 54 are 21 bare
                    // commas, which read as empty unquoted fields. Nothing here touches the
                    // contact, so these columns always appear.
                    line = line + quote + quote + comma;
                    line = line + quote + quote + comma;
                    line = line + comma;
                    line = line + comma;
                    line = line + comma;
                    line = line + comma;
                    line = line + comma;
                    line = line + comma;
                    line = line + comma;
                    line = line + comma;
                    line = line + comma;
                    line = line + comma;
                    line = line + comma;
                    line = line + comma;
                    line = line + comma;
                    line = line + comma;
                    line = line + comma;
                    line = line + comma;
                    line = line + comma;
                    line = line + comma;
                    line = line + comma;
                    line = line + comma;
                    line = line + comma;
                }
                else if (csvFormat == 3)
                {
                    // Format 3 has 29 fields: names with display name, email, a home block, a work
                    // block, job fields and notes. Its name order is given, surname, middle,
                    // display, nickname, which differs from format 4.
                    try
                    {
                        line = string.Concat(
                            new object[] { 
                                line, quote, CsvValue(contact.NameInfo.GivenName), quote, 
                                comma, quote, CsvValue(contact.NameInfo.Surname), quote, comma, quote, 
                                CsvValue(contact.NameInfo.MiddleName), quote, comma, quote, 
                                CsvValue(contact.NameInfo.DisplayName), quote, comma, quote, 
                                CsvValue(contact.NameInfo.Nickname), quote, comma
                             });
                    }
                    catch
                    {
                        // Five empty fields, one per name column, whenever NameInfo is missing.
                        line = line + quote + quote + comma;
                        line = line + quote + quote + comma;
                        line = line + quote + quote + comma;
                        line = line + quote + quote + comma;
                        line = line + quote + quote + comma;
                    }
                    try
                    {
                        line = line + quote + CsvValue(contact.ElectronicAddresses.Email1.EmailAddress) + quote + comma;
                    }
                    catch
                    {
                        line = line + quote + quote + comma;
                    }
                    try
                    {
                        // The home address reads Street and writes postal code before state or
                        // province, in columns 7 to 11. Formats 2 and 4 put state before postal
                        // code, so a change to one format's order does not carry over to the
                        // others.
                        line = string.Concat(
                            new object[] { 
                                line, quote, CsvValue(contact.PhysicalAddresses.HomeAddress.Street), quote, comma, quote, 
                                CsvValue(contact.PhysicalAddresses.HomeAddress.City), quote, comma, quote, 
                                CsvValue(contact.PhysicalAddresses.HomeAddress.PostalCode), quote, comma, quote, 
                                CsvValue(contact.PhysicalAddresses.HomeAddress.StateOrProvince), quote, comma, quote, 
                                CsvValue(contact.PhysicalAddresses.HomeAddress.Country), quote, comma
                             });
                    }
                    catch
                    {
                        line = line + quote + quote + comma;
                        line = line + quote + quote + comma;
                        line = line + quote + quote + comma;
                        line = line + quote + quote + comma;
                        line = line + quote + quote + comma;
                    }
                    try
                    {
                        line = line + quote + CsvValue(contact.Telephones.HomeTelephoneNumber) + quote + comma;
                    }
                    catch
                    {
                        line = line + quote + quote + comma;
                    }
                    try
                    {
                        // Home fax, in column 13, appears only in this format; the other formats
                        // read BusinessFax.
                        line = line + quote + CsvValue(contact.ElectronicAddresses.HomeFax.FaxNumber) + quote + comma;
                    }
                    catch
                    {
                        line = line + quote + quote + comma;
                    }
                    try
                    {
                        line = line + quote + CsvValue(contact.Telephones.MobileTelephoneNumber) + quote + comma;
                    }
                    catch
                    {
                        line = line + quote + quote + comma;
                    }
                    try
                    {
                        // Column 15, between mobile and the work block, is always empty.
                        line = line + quote + quote + comma;
                    }
                    catch
                    {
                        line = line + quote + quote + comma;
                    }
                    try
                    {
                        // The work address fills columns 16 to 20, in the same street, city,
                        // postal code, state, country order as the home block above.
                        line = string.Concat(new object[] { 
                            line, quote, CsvValue(contact.PhysicalAddresses.WorkAddress.Street), quote, comma, quote, CsvValue(contact.PhysicalAddresses.WorkAddress.City), quote, comma, quote, CsvValue(contact.PhysicalAddresses.WorkAddress.PostalCode), quote, comma, 
                            quote, CsvValue(contact.PhysicalAddresses.WorkAddress.StateOrProvince), quote, comma, quote, CsvValue(contact.PhysicalAddresses.WorkAddress.Country), quote, comma
                         });
                    }
                    catch
                    {
                        line = line + quote + quote + comma;
                        line = line + quote + quote + comma;
                        line = line + quote + quote + comma;
                        line = line + quote + quote + comma;
                        line = line + quote + quote + comma;
                    }
                    try
                    {
                        // Column 21 is always empty.
                        line = line + quote + quote + comma;
                    }
                    catch
                    {
                        line = line + quote + quote + comma;
                    }
                    try
                    {
                        line = line + quote + CsvValue(contact.Telephones.BusinessTelephoneNumber) + quote + comma;
                    }
                    catch
                    {
                        line = line + quote + quote + comma;
                    }
                    try
                    {
                        line = line + quote + CsvValue(contact.ElectronicAddresses.BusinessFax.FaxNumber) + quote + comma;
                    }
                    catch
                    {
                        line = line + quote + quote + comma;
                    }
                    try
                    {
                        // The pager number fills column 24; no other format reads it.
                        line = line + quote + CsvValue(contact.Telephones.PagerTelephoneNumber) + quote + comma;
                    }
                    catch
                    {
                        line = line + quote + quote + comma;
                    }
                    try
                    {
                        // Company, title and department fill columns 25 to 27. If ProfessionalInfo
                        // is null, all three are dropped together and replaced by three empty
                        // fields.
                        line = string.Concat(new object[] { 
                            line, quote, CsvValue(contact.ProfessionalInfo.CompanyName), quote, comma, quote, CsvValue(contact.ProfessionalInfo.Title), quote, comma, quote, CsvValue(contact.ProfessionalInfo.DepartmentName), quote, 
                            comma
                         });
                    }
                    catch
                    {
                        line = line + quote + quote + comma;
                        line = line + quote + quote + comma;
                        line = line + quote + quote + comma;
                    }
                    // A bare comma leaves column 28 empty and unquoted, so notes land in column
                    // 29.
                    line = line + comma;
                    try
                    {
                        // Notes go through CsvValue like any other value. Line breaks and commas
                        // inside them stay as they are, which a quoted CSV field allows, so a
                        // reader must honour quotes to keep the row whole.
                        line = line + quote + CsvValue(contact.PersonalInfo.Notes) + quote + comma;
                    }
                    catch
                    {
                        line = line + quote + quote + comma;
                    }
                }
                else if (csvFormat == 2)
                {
                    // Format 2 has 33 fields: names, two emails, phones, home and work blocks, job
                    // fields and notes. The name order is given, surname, display, nickname, and a
                    // null NameInfo yields four empty name fields.
                    try
                    {
                        line = string.Concat(new object[] { 
                            line, quote, CsvValue(contact.NameInfo.GivenName), quote, comma, quote, CsvValue(contact.NameInfo.Surname), quote, comma, quote, CsvValue(contact.NameInfo.DisplayName), quote, 
                            comma, quote, CsvValue(contact.NameInfo.Nickname), quote, comma
                         });
                    }
                    catch
                    {
                        line = line + quote + quote + comma;
                        line = line + quote + quote + comma;
                        line = line + quote + quote + comma;
                        line = line + quote + quote + comma;
                    }
                    try
                    {
                        line = line + quote + CsvValue(contact.ElectronicAddresses.Email1.EmailAddress) + quote + comma;
                    }
                    catch
                    {
                        line = line + quote + quote + comma;
                    }
                    try
                    {
                        line = line + quote + CsvValue(contact.ElectronicAddresses.Email2.EmailAddress) + quote + comma;
                    }
                    catch
                    {
                        line = line + quote + quote + comma;
                    }
                    try
                    {
                        // Column 7 is always empty.
                        line = line + quote + quote + comma;
                    }
                    catch
                    {
                        line = line + quote + quote + comma;
                    }
                    try
                    {
                        // Business phone and then home phone fill columns 8 and 9. Both read
                        // Telephones, so one guard covers both.
                        line = line + quote + CsvValue(contact.Telephones.BusinessTelephoneNumber) + quote + comma;
                        line = line + quote + CsvValue(contact.Telephones.HomeTelephoneNumber) + quote + comma;
                    }
                    catch
                    {
                        line = line + quote + quote + comma;
                        line = line + quote + quote + comma;
                    }
                    try
                    {
                        line = line + quote + CsvValue(contact.ElectronicAddresses.BusinessFax.FaxNumber) + quote + comma;
                    }
                    catch
                    {
                        line = line + quote + quote + comma;
                    }
                    try
                    {
                        // Column 11 is always empty; it sits between the business fax and the
                        // mobile number.
                        line = line + quote + quote + comma;
                    }
                    catch
                    {
                        line = line + quote + quote + comma;
                    }
                    try
                    {
                        line = line + quote + CsvValue(contact.Telephones.MobileTelephoneNumber) + quote + comma;
                    }
                    catch
                    {
                        line = line + quote + quote + comma;
                    }
                    try
                    {
                        // The home and work blocks fill columns 13 to 17 and 18 to 22. Each writes
                        // address, city, state or province, postal code and country, and each
                        // five-field group is kept or blanked as a whole.
                        line = string.Concat(new object[] { 
                            line, quote, CsvValue(contact.PhysicalAddresses.HomeAddress.Address), quote, comma, quote, CsvValue(contact.PhysicalAddresses.HomeAddress.City), quote, comma, quote, CsvValue(contact.PhysicalAddresses.HomeAddress.StateOrProvince), quote, comma, 
                            quote, CsvValue(contact.PhysicalAddresses.HomeAddress.PostalCode), quote, comma, quote, CsvValue(contact.PhysicalAddresses.HomeAddress.Country), quote, comma
                         });
                    }
                    catch
                    {
                        line = line + quote + quote + comma;
                        line = line + quote + quote + comma;
                        line = line + quote + quote + comma;
                        line = line + quote + quote + comma;
                        line = line + quote + quote + comma;
                    }
                    try
                    {
                        line = string.Concat(new object[] { 
                            line, quote, CsvValue(contact.PhysicalAddresses.WorkAddress.Address), quote, comma, quote, CsvValue(contact.PhysicalAddresses.WorkAddress.City), quote, comma, quote, CsvValue(contact.PhysicalAddresses.WorkAddress.StateOrProvince), quote, comma, 
                            quote, CsvValue(contact.PhysicalAddresses.WorkAddress.PostalCode), quote, comma, quote, CsvValue(contact.PhysicalAddresses.WorkAddress.Country), quote, comma
                         });
                    }
                    catch
                    {
                        line = line + quote + quote + comma;
                        line = line + quote + quote + comma;
                        line = line + quote + quote + comma;
                        line = line + quote + quote + comma;
                        line = line + quote + quote + comma;
                    }
                    try
                    {
                        // Title, department and company fill columns 23 to 25.
                        line = string.Concat(new object[] { 
                            line, quote, CsvValue(contact.ProfessionalInfo.Title), quote, comma, quote, CsvValue(contact.ProfessionalInfo.DepartmentName), quote, comma, quote, CsvValue(contact.ProfessionalInfo.CompanyName), quote, 
                            comma
                         });
                    }
                    catch
                    {
                        line = line + quote + quote + comma;
                        line = line + quote + quote + comma;
                        line = line + quote + quote + comma;
                    }
                    // Seven bare commas leave columns 26 to 32 empty, so notes land in column 33.
                    line = line + comma;
                    line = line + comma;
                    line = line + comma;
                    line = line + comma;
                    line = line + comma;
                    line = line + comma;
                    line = line + comma;
                    try
                    {
                        line = line + quote + CsvValue(contact.PersonalInfo.Notes) + quote + comma;
                    }
                    catch
                    {
                        line = line + quote + quote + comma;
                    }
                }
                else if (csvFormat == 1)
                {
                    try
                    {
                        // Format 1 is the widest layout, with 78 fields, bare-comma gaps between
                        // the mapped columns and three values from StringTable. Its name block
                        // puts prefix and generation around given, middle and surname, in columns
                        // 1 to 5.
                        line = string.Concat(
                            new object[] { 
                                line, quote, CsvValue(contact.NameInfo.DisplayNamePrefix), quote, comma, quote, CsvValue(contact.NameInfo.GivenName), quote, 
                                comma, quote, CsvValue(contact.NameInfo.MiddleName), quote, comma, quote, CsvValue(contact.NameInfo.Surname), quote, 
                                comma, quote, CsvValue(contact.NameInfo.Generation), quote, comma
                             });
                    }
                    catch
                    {
                        line = line + quote + quote + comma;
                        line = line + quote + quote + comma;
                        line = line + quote + quote + comma;
                        line = line + quote + quote + comma;
                        line = line + quote + quote + comma;
                    }
                    try
                    {
                        // Company, department and title fill columns 6 to 8.
                        line = string.Concat(new object[] { 
                            line, quote, CsvValue(contact.ProfessionalInfo.CompanyName), quote, comma, quote, CsvValue(contact.ProfessionalInfo.DepartmentName), quote, comma, quote, CsvValue(contact.ProfessionalInfo.Title), quote, 
                            comma
                         });
                    }
                    catch
                    {
                        line = line + quote + quote + comma;
                        line = line + quote + quote + comma;
                        line = line + quote + quote + comma;
                    }
                    try
                    {
                        // Street alone fills column 9. The two bare commas after it leave columns
                        // 10 and 11 empty before the city.
                        line = line + quote + CsvValue(contact.PhysicalAddresses.WorkAddress.Street) + quote + comma;
                    }
                    catch
                    {
                        line = line + quote + quote + comma;
                    }
                    line = line + comma;
                    line = line + comma;
                    try
                    {
                        line = string.Concat(new object[] { 
                            line, quote, CsvValue(contact.PhysicalAddresses.WorkAddress.City), quote, comma, quote, CsvValue(contact.PhysicalAddresses.WorkAddress.StateOrProvince), quote, comma, quote, CsvValue(contact.PhysicalAddresses.WorkAddress.PostalCode), 
                            quote, comma, quote, CsvValue(contact.PhysicalAddresses.WorkAddress.Country), quote, comma
                         });
                    }
                    catch
                    {
                        // Four empty fields, not five, because the street was written on its own
                        // above.
                        line = line + quote + quote + comma;
                        line = line + quote + quote + comma;
                        line = line + quote + quote + comma;
                        line = line + quote + quote + comma;
                    }
                    try
                    {
                        // The home address repeats the work pattern: street in column 16, two
                        // empty columns, then city, state, postal code and country in columns 19
                        // to 22.
                        line = line + quote + CsvValue(contact.PhysicalAddresses.HomeAddress.Street) + quote + comma;
                    }
                    catch
                    {
                        line = line + quote + quote + comma;
                    }
                    line = line + comma;
                    line = line + comma;
                    try
                    {
                        line = string.Concat(new object[] { 
                            line, quote, CsvValue(contact.PhysicalAddresses.HomeAddress.City), quote, comma, quote, CsvValue(contact.PhysicalAddresses.HomeAddress.StateOrProvince), quote, comma, quote, CsvValue(contact.PhysicalAddresses.HomeAddress.PostalCode), 
                            quote, comma, quote, CsvValue(contact.PhysicalAddresses.HomeAddress.Country), quote, comma
                         });
                    }
                    catch
                    {
                        line = line + quote + quote + comma;
                        line = line + quote + quote + comma;
                        line = line + quote + quote + comma;
                        line = line + quote + quote + comma;
                    }
                    // Columns 23 to 30 are empty. Business fax follows in column 31 and business
                    // phone in column 32.
                    line = line + comma;
                    line = line + comma;
                    line = line + comma;
                    line = line + comma;
                    line = line + comma;
                    line = line + comma;
                    line = line + comma;
                    line = line + comma;
                    try
                    {
                        line = line + quote + CsvValue(contact.ElectronicAddresses.BusinessFax.FaxNumber) + quote + comma;
                    }
                    catch
                    {
                        line = line + quote + quote + comma;
                    }
                    try
                    {
                        line = line + quote + CsvValue(contact.Telephones.BusinessTelephoneNumber) + quote + comma;
                    }
                    catch
                    {
                        line = line + quote + quote + comma;
                    }
                    // Columns 33 to 37 are empty, home phone is in column 38, columns 39 and 40
                    // are empty, and mobile is in column 41.
                    line = line + comma;
                    line = line + comma;
                    line = line + comma;
                    line = line + comma;
                    line = line + comma;
                    try
                    {
                        line = line + quote + CsvValue(contact.Telephones.HomeTelephoneNumber) + quote + comma;
                    }
                    catch
                    {
                        line = line + quote + quote + comma;
                    }
                    line = line + comma;
                    line = line + comma;
                    try
                    {
                        line = line + quote + CsvValue(contact.Telephones.MobileTelephoneNumber) + quote + comma;
                    }
                    catch
                    {
                        line = line + quote + quote + comma;
                    }
                    // Columns 42 to 48 are bare empty fields, and column 49 is an empty quoted
                    // field.
                    line = line + comma;
                    line = line + comma;
                    line = line + comma;
                    line = line + comma;
                    line = line + comma;
                    line = line + comma;
                    line = line + comma;
                    line = string.Concat(new object[] { line, quote, "", quote, comma });
                    // Columns 50 and 53 both take StringTable entry 27014, written as returned
                    // without CsvValue, so its text is not escaped. Columns 51 and 52 between them
                    // are empty. This call has no inner try, so if it throws, the outer catch
                    // returns the row through column 49.
                    line = string.Concat(new object[] { line, quote, StringTable.Get(27014), quote, comma });
                    line = line + comma;
                    line = line + comma;
                    line = string.Concat(new object[] { line, quote, StringTable.Get(27014), quote, comma });
                    line = line + comma;
                    line = line + comma;
                    line = line + comma;
                    line = line + comma;
                    try
                    {
                        // Email1 fills column 58. A null ElectronicAddresses or Email1 gives an
                        // empty field, as in the other formats.
                        line = line + quote + CsvValue(contact.ElectronicAddresses.Email1.EmailAddress) + quote + comma;
                    }
                    catch
                    {
                        line = line + quote + quote + comma;
                    }
                    // Column 59 takes StringTable entry 27027, column 60 is an empty quoted field,
                    // and columns 61 to 66 follow as bare commas.
                    line = string.Concat(new object[] { line, quote, StringTable.Get(27027), quote, comma });
                    line = string.Concat(new object[] { line, quote, "", quote, comma });
                    line = line + comma;
                    line = line + comma;
                    line = line + comma;
                    line = line + comma;
                    line = line + comma;
                    line = line + comma;
                    try
                    {
                        // Gender fills column 67. Ten bare commas then leave columns 68 to 77
                        // empty before notes in column 78.
                        line = string.Concat(new object[] { line, quote, CsvValue(contact.PersonalInfo.Gender), quote, comma });
                    }
                    catch
                    {
                        line = line + quote + quote + comma;
                    }
                    line = line + comma;
                    line = line + comma;
                    line = line + comma;
                    line = line + comma;
                    line = line + comma;
                    line = line + comma;
                    line = line + comma;
                    line = line + comma;
                    line = line + comma;
                    line = line + comma;
                    try
                    {
                        line = line + quote + CsvValue(contact.PersonalInfo.Notes) + quote + comma;
                    }
                    catch
                    {
                        line = line + quote + quote + comma;
                    }
                }
            }
            catch
            {
            }
            // Reached for every format code: an unknown code returns an empty string, and a caught
            // outer exception returns a partial row.
            return line;
        }

        /// <summary>
        /// A value as it stands between the quotes of a CSV field: its quotes doubled.
        /// </summary>
        private static string CsvValue(string value)
        {
            // Doubling quotes is the only change, because a field wrapped in quotes may hold
            // commas and line breaks as they are. For example, Say "hi" becomes Say ""hi"", which
            // the row writer wraps as "Say ""hi""". A null value becomes an empty string, so an
            // unset contact property writes an empty quoted field instead of throwing.
            return value == null ? string.Empty : value.Replace("\"", "\"\"");
        }
    }
}
