// Stand-in for Aspose.Email.Outlook. Aspose.Email needs a paid licence and is not used here, so this
// holds only the members that ExcelToVCardConvertor calls: a contact that saves what was set on it
// as a vCard.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Aspose.Email.Outlook
{
    public enum ContactSaveFormat
    {
        VCard
    }

    public class MapiContact
    {
        public ContactName NameInfo { get; } = new ContactName();
        public ContactTelephones Telephones { get; } = new ContactTelephones();
        public ContactPhysicalAddresses PhysicalAddresses { get; } = new ContactPhysicalAddresses();
        public ContactElectronicAddresses ElectronicAddresses { get; } = new ContactElectronicAddresses();
        public ContactProfessionalInfo ProfessionalInfo { get; } = new ContactProfessionalInfo();
        public ContactPersonalInfo PersonalInfo { get; } = new ContactPersonalInfo();

        /// <summary>
        /// Writes the contact as a vCard, with a line for each property that holds a value.
        /// </summary>
        public void Save(string fileName, ContactSaveFormat format)
        {
            // The format argument is never read. This stub always writes vCard 2.1 text, with only
            // the properties that hold a value. Aspose.Email's MapiContact.Save instead writes the
            // contact in the format named by that argument.
            List<string> lines = new List<string> { "BEGIN:VCARD", "VERSION:2.1" };
            Add(lines, "FN", NameInfo.DisplayName);
            Add(lines, "TITLE", ProfessionalInfo.Title);
            Add(lines, "ORG", ProfessionalInfo.CompanyName, ProfessionalInfo.DepartmentName);
            Add(lines, "TEL;TYPE=CELL", Telephones.MobileTelephoneNumber);
            Add(lines, "TEL;TYPE=WORK", Telephones.BusinessTelephoneNumber);
            Add(lines, "TEL;TYPE=HOME", Telephones.HomeTelephoneNumber);
            Add(lines, "TEL;TYPE=WORK,FAX", ElectronicAddresses.BusinessFax.FaxNumber);
            Add(lines, "TEL;TYPE=HOME,FAX", ElectronicAddresses.HomeFax.FaxNumber);
            Add(lines, "EMAIL;TYPE=INTERNET", ElectronicAddresses.Email1);
            Add(lines, "EMAIL;TYPE=INTERNET", ElectronicAddresses.Email2.EmailAddress);
            Add(lines, "EMAIL;TYPE=INTERNET", ElectronicAddresses.Email3.EmailAddress);
            AddAddress(lines, "WORK", PhysicalAddresses.WorkAddress);
            AddAddress(lines, "HOME", PhysicalAddresses.HomeAddress);
            Add(lines, "URL", PersonalInfo.BusinessHomePage);
            lines.Add("END:VCARD");
            File.WriteAllLines(fileName, lines);
        }

        private static void AddAddress(List<string> lines, string type, ContactAddress address)
        {
            Add(lines, "LABEL;TYPE=" + type, address.Address);
            Add(lines, "ADR;TYPE=" + type, string.Empty, string.Empty, address.Street, address.City, address.StateOrProvince, address.PostalCode, address.Country);
        }

        /// <summary>
        /// Adds one property line when any of its parts holds a value, the parts escaped and joined by
        /// semicolons.
        /// </summary>
        private static void Add(List<string> lines, string name, params string[] parts)
        {
            if (parts.Any(part => !string.IsNullOrEmpty(part)))
                lines.Add(name + ":" + string.Join(";", parts.Select(part => (part ?? string.Empty).Replace("\\", "\\\\").Replace(";", "\\;").Replace(",", "\\,").Replace("\n", "\\n"))));
        }
    }

    public class ContactName
    {
        public string DisplayName { get; set; }
    }

    public class ContactTelephones
    {
        public string MobileTelephoneNumber { get; set; }
        public string BusinessTelephoneNumber { get; set; }
        public string HomeTelephoneNumber { get; set; }
    }

    public class ContactPhysicalAddresses
    {
        public ContactAddress WorkAddress { get; } = new ContactAddress();
        public ContactAddress HomeAddress { get; } = new ContactAddress();
    }

    public class ContactAddress
    {
        public string Address { get; set; }
        public string Street { get; set; }
        public string City { get; set; }
        public string StateOrProvince { get; set; }
        public string PostalCode { get; set; }
        public string Country { get; set; }
    }

    public class ContactElectronicAddresses
    {
        public string Email1 { get; set; }
        public ContactEmail Email2 { get; } = new ContactEmail();
        public ContactEmail Email3 { get; } = new ContactEmail();
        public ContactFax BusinessFax { get; } = new ContactFax();
        public ContactFax HomeFax { get; } = new ContactFax();
    }

    public class ContactEmail
    {
        public string EmailAddress { get; set; }
    }

    public class ContactFax
    {
        public string FaxNumber { get; set; }
    }

    public class ContactProfessionalInfo
    {
        public string Title { get; set; }
        public string CompanyName { get; set; }
        public string DepartmentName { get; set; }
    }

    public class ContactPersonalInfo
    {
        public string BusinessHomePage { get; set; }
    }
}
