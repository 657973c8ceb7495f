namespace OLMConverterWizard
{
    using Aspose.Email.Mapi;
    using System.Windows.Forms;

    public partial class MainWindow : Form
    {
        private string GetContactCsvRow(MapiContact contact, int csvFormat)
        {
            string line = string.Empty;
            try
            {
                char quote = '"';
                char comma = ',';
                if (csvFormat == 4)
                {
                    try
                    {
                        line = string.Concat(
                            new object[] { 
                                line, quote, contact.NameInfo.GivenName, quote, 
                                comma, quote, contact.NameInfo.MiddleName, quote, comma, quote, 
                                contact.NameInfo.Surname, quote, comma, quote, 
                                contact.NameInfo.Nickname, quote, comma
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
                        line = line + quote + contact.ElectronicAddresses.Email1.EmailAddress + quote + comma;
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
                        line = line + quote + quote + comma;
                    }
                    catch
                    {
                        line = line + quote + quote + comma;
                    }
                    try
                    {
                        line = line + quote + contact.Telephones.HomeTelephoneNumber + quote + comma;
                    }
                    catch
                    {
                        line = line + quote + quote + comma;
                    }
                    try
                    {
                        line = line + quote + contact.Telephones.BusinessTelephoneNumber + quote + comma;
                    }
                    catch
                    {
                        line = line + quote + quote + comma;
                    }
                    try
                    {
                        line = line + quote + contact.ElectronicAddresses.BusinessFax.FaxNumber + quote + comma;
                    }
                    catch
                    {
                        line = line + quote + quote + comma;
                    }
                    try
                    {
                        line = line + quote + contact.Telephones.MobileTelephoneNumber + quote + comma;
                    }
                    catch
                    {
                        line = line + quote + quote + comma;
                    }
                    try
                    {
                        line = line + quote + contact.Telephones.OtherTelephoneNumber + quote + comma;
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
                        line = line + quote + contact.ElectronicAddresses.DefaultEmailAddress.EmailAddress + quote + comma;
                    }
                    catch
                    {
                        line = line + quote + quote + comma;
                    }
                    try
                    {
                        line = line + quote + contact.ElectronicAddresses.Email2.EmailAddress + quote + comma;
                    }
                    catch
                    {
                        line = line + quote + quote + comma;
                    }
                    try
                    {
                        line = line + quote + contact.ElectronicAddresses.Email3.EmailAddress + quote + comma;
                    }
                    catch
                    {
                        line = line + quote + quote + comma;
                    }
                    try
                    {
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
                        line = line + quote + contact.ProfessionalInfo.Title + quote + comma;
                        line = line + quote + contact.ProfessionalInfo.CompanyName + quote + comma;
                    }
                    catch
                    {
                        line = line + quote + quote + comma;
                        line = line + quote + quote + comma;
                    }
                    try
                    {
                        line = line + quote + contact.PhysicalAddresses.WorkAddress.Address + quote + comma;
                        line = line + quote + contact.PhysicalAddresses.WorkAddress.City + quote + comma;
                        line = line + quote + contact.PhysicalAddresses.WorkAddress.StateOrProvince + quote + comma;
                        line = line + quote + contact.PhysicalAddresses.WorkAddress.PostalCode + quote + comma;
                        line = line + quote + contact.PhysicalAddresses.WorkAddress.Country + quote + comma;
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
                        line = line + quote + contact.PhysicalAddresses.HomeAddress.Address + quote + comma;
                        line = line + quote + contact.PhysicalAddresses.HomeAddress.City + quote + comma;
                        line = line + quote + contact.PhysicalAddresses.HomeAddress.StateOrProvince + quote + comma;
                        line = line + quote + contact.PhysicalAddresses.HomeAddress.PostalCode + quote + comma;
                        line = line + quote + contact.PhysicalAddresses.HomeAddress.Country + quote + comma;
                    }
                    catch
                    {
                        line = line + quote + quote + comma;
                        line = line + quote + quote + comma;
                        line = line + quote + quote + comma;
                        line = line + quote + quote + comma;
                        line = line + quote + quote + comma;
                    }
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
                    try
                    {
                        line = string.Concat(
                            new object[] { 
                                line, quote, contact.NameInfo.GivenName, quote, 
                                comma, quote, contact.NameInfo.Surname, quote, comma, quote, 
                                contact.NameInfo.MiddleName, quote, comma, quote, 
                                contact.NameInfo.DisplayName, quote, comma, quote, 
                                contact.NameInfo.Nickname, quote, comma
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
                        line = line + quote + contact.ElectronicAddresses.Email1.EmailAddress + quote + comma;
                    }
                    catch
                    {
                        line = line + quote + quote + comma;
                    }
                    try
                    {
                        line = string.Concat(
                            new object[] { 
                                line, quote, contact.PhysicalAddresses.HomeAddress.Street, quote, comma, quote, 
                                contact.PhysicalAddresses.HomeAddress.City, quote, comma, quote, 
                                contact.PhysicalAddresses.HomeAddress.PostalCode, quote, comma, quote, 
                                contact.PhysicalAddresses.HomeAddress.StateOrProvince, quote, comma, quote, 
                                contact.PhysicalAddresses.HomeAddress.Country, quote, comma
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
                        line = line + quote + contact.Telephones.HomeTelephoneNumber + quote + comma;
                    }
                    catch
                    {
                        line = line + quote + quote + comma;
                    }
                    try
                    {
                        line = line + quote + contact.ElectronicAddresses.HomeFax.FaxNumber + quote + comma;
                    }
                    catch
                    {
                        line = line + quote + quote + comma;
                    }
                    try
                    {
                        line = line + quote + contact.Telephones.MobileTelephoneNumber + quote + comma;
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
                        line = string.Concat(new object[] { 
                            line, quote, contact.PhysicalAddresses.WorkAddress.Street, quote, comma, quote, contact.PhysicalAddresses.WorkAddress.City, quote, comma, quote, contact.PhysicalAddresses.WorkAddress.PostalCode, quote, comma, 
                            quote, contact.PhysicalAddresses.WorkAddress.StateOrProvince, quote, comma, quote, contact.PhysicalAddresses.WorkAddress.Country, quote, comma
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
                        line = line + quote + quote + comma;
                    }
                    catch
                    {
                        line = line + quote + quote + comma;
                    }
                    try
                    {
                        line = line + quote + contact.Telephones.BusinessTelephoneNumber + quote + comma;
                    }
                    catch
                    {
                        line = line + quote + quote + comma;
                    }
                    try
                    {
                        line = line + quote + contact.ElectronicAddresses.BusinessFax.FaxNumber + quote + comma;
                    }
                    catch
                    {
                        line = line + quote + quote + comma;
                    }
                    try
                    {
                        line = line + quote + contact.Telephones.PagerTelephoneNumber + quote + comma;
                    }
                    catch
                    {
                        line = line + quote + quote + comma;
                    }
                    try
                    {
                        line = string.Concat(new object[] { 
                            line, quote, contact.ProfessionalInfo.CompanyName, quote, comma, quote, contact.ProfessionalInfo.Title, quote, comma, quote, contact.ProfessionalInfo.DepartmentName, quote, 
                            comma
                         });
                    }
                    catch
                    {
                        line = line + quote + quote + comma;
                        line = line + quote + quote + comma;
                        line = line + quote + quote + comma;
                    }
                    line = line + comma;
                    try
                    {
                        line = line + quote + contact.PersonalInfo.Notes + quote + comma;
                    }
                    catch
                    {
                        line = line + quote + quote + comma;
                    }
                }
                else if (csvFormat == 2)
                {
                    try
                    {
                        line = string.Concat(new object[] { 
                            line, quote, contact.NameInfo.GivenName, quote, comma, quote, contact.NameInfo.Surname, quote, comma, quote, contact.NameInfo.DisplayName, quote, 
                            comma, quote, contact.NameInfo.Nickname, quote, comma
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
                        line = line + quote + contact.ElectronicAddresses.Email1.EmailAddress + quote + comma;
                    }
                    catch
                    {
                        line = line + quote + quote + comma;
                    }
                    try
                    {
                        line = line + quote + contact.ElectronicAddresses.Email2.EmailAddress + quote + comma;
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
                        line = line + quote + contact.Telephones.BusinessTelephoneNumber + quote + comma;
                        line = line + quote + contact.Telephones.HomeTelephoneNumber + quote + comma;
                    }
                    catch
                    {
                        line = line + quote + quote + comma;
                        line = line + quote + quote + comma;
                    }
                    try
                    {
                        line = line + quote + contact.ElectronicAddresses.BusinessFax.FaxNumber + quote + comma;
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
                        line = line + quote + contact.Telephones.MobileTelephoneNumber + quote + comma;
                    }
                    catch
                    {
                        line = line + quote + quote + comma;
                    }
                    try
                    {
                        line = string.Concat(new object[] { 
                            line, quote, contact.PhysicalAddresses.HomeAddress.Address, quote, comma, quote, contact.PhysicalAddresses.HomeAddress.City, quote, comma, quote, contact.PhysicalAddresses.HomeAddress.StateOrProvince, quote, comma, 
                            quote, contact.PhysicalAddresses.HomeAddress.PostalCode, quote, comma, quote, contact.PhysicalAddresses.HomeAddress.Country, quote, comma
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
                            line, quote, contact.PhysicalAddresses.WorkAddress.Address, quote, comma, quote, contact.PhysicalAddresses.WorkAddress.City, quote, comma, quote, contact.PhysicalAddresses.WorkAddress.StateOrProvince, quote, comma, 
                            quote, contact.PhysicalAddresses.WorkAddress.PostalCode, quote, comma, quote, contact.PhysicalAddresses.WorkAddress.Country, quote, comma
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
                            line, quote, contact.ProfessionalInfo.Title, quote, comma, quote, contact.ProfessionalInfo.DepartmentName, quote, comma, quote, contact.ProfessionalInfo.CompanyName, quote, 
                            comma
                         });
                    }
                    catch
                    {
                        line = line + quote + quote + comma;
                        line = line + quote + quote + comma;
                        line = line + quote + quote + comma;
                    }
                    line = line + comma;
                    line = line + comma;
                    line = line + comma;
                    line = line + comma;
                    line = line + comma;
                    line = line + comma;
                    line = line + comma;
                    try
                    {
                        line = line + quote + contact.PersonalInfo.Notes + quote + comma;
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
                        line = string.Concat(
                            new object[] { 
                                line, quote, contact.NameInfo.DisplayNamePrefix, quote, comma, quote, contact.NameInfo.GivenName, quote, 
                                comma, quote, contact.NameInfo.MiddleName, quote, comma, quote, contact.NameInfo.Surname, quote, 
                                comma, quote, contact.NameInfo.Generation, quote, comma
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
                            line, quote, contact.ProfessionalInfo.CompanyName, quote, comma, quote, contact.ProfessionalInfo.DepartmentName, quote, comma, quote, contact.ProfessionalInfo.Title, quote, 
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
                        line = line + quote + contact.PhysicalAddresses.WorkAddress.Street + quote + comma;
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
                            line, quote, contact.PhysicalAddresses.WorkAddress.City, quote, comma, quote, contact.PhysicalAddresses.WorkAddress.StateOrProvince, quote, comma, quote, contact.PhysicalAddresses.WorkAddress.PostalCode, 
                            quote, comma, quote, contact.PhysicalAddresses.WorkAddress.Country, quote, comma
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
                        line = line + quote + contact.PhysicalAddresses.HomeAddress.Street + quote + comma;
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
                            line, quote, contact.PhysicalAddresses.HomeAddress.City, quote, comma, quote, contact.PhysicalAddresses.HomeAddress.StateOrProvince, quote, comma, quote, contact.PhysicalAddresses.HomeAddress.PostalCode, 
                            quote, comma, quote, contact.PhysicalAddresses.HomeAddress.Country, quote, comma
                         });
                    }
                    catch
                    {
                        line = line + quote + quote + comma;
                        line = line + quote + quote + comma;
                        line = line + quote + quote + comma;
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
                    try
                    {
                        line = line + quote + contact.ElectronicAddresses.BusinessFax.FaxNumber + quote + comma;
                    }
                    catch
                    {
                        line = line + quote + quote + comma;
                    }
                    try
                    {
                        line = line + quote + contact.Telephones.BusinessTelephoneNumber + quote + comma;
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
                    try
                    {
                        line = line + quote + contact.Telephones.HomeTelephoneNumber + quote + comma;
                    }
                    catch
                    {
                        line = line + quote + quote + comma;
                    }
                    line = line + comma;
                    line = line + comma;
                    try
                    {
                        line = line + quote + contact.Telephones.MobileTelephoneNumber + quote + comma;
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
                    line = string.Concat(new object[] { line, quote, "", quote, comma });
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
                        line = line + quote + contact.ElectronicAddresses.Email1.EmailAddress + quote + comma;
                    }
                    catch
                    {
                        line = line + quote + quote + comma;
                    }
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
                        line = string.Concat(new object[] { line, quote, contact.PersonalInfo.Gender, quote, comma });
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
                        line = line + quote + contact.PersonalInfo.Notes + quote + comma;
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
            return line;
        }
    }
}
