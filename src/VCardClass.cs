/*
 * Holds one contact as a plain set of string properties, with no checks, defaults or methods.
 * Every property stays null until it is assigned, and any text, including empty text, is accepted
 * unchanged.
 */
namespace ExcelToVCardConvertor
{
    /// <summary>
    /// One contact read from a worksheet row, and the file that its vCard is written to.
    /// </summary>
    public class VCardClass
    {
        /// <summary>
        /// FileName is the path of the output file, not contact data like the properties below it.
        /// </summary>
        public string FileName { get; set; }
        public string FullName { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        /// <summary>
        /// The three e-mail properties are separate values that nothing here orders or removes
        /// duplicates from.
        /// </summary>
        public string EmailAddress { get; set; }
        public string EmailAddress2 { get; set; }
        public string EmailAddress3 { get; set; }
        public string JobTitle { get; set; }
        public string MobileTelephoneNumber { get; set; }
        public string CompanyName { get; set; }
        public string Department { get; set; }
        /// <summary>
        /// BusinessAddress is a whole address stored apart from the Street, City, State, PostalCode
        /// and Country parts below it. Nothing in this class keeps the whole address and the parts
        /// in agreement.
        /// </summary>
        public string BusinessAddress { get; set; }
        public string BusinessAddressStreet { get; set; }
        public string BusinessAddressCity { get; set; }
        public string BusinessAddressState { get; set; }
        public string BusinessAddressPostalCode { get; set; }
        public string BusinessAddressCountry { get; set; }
        public string BusinessFaxNumber { get; set; }
        public string BusinessTelephoneNumber { get; set; }
        /// <summary>
        /// HomeAddress repeats the business pattern: one whole address plus separate parts that
        /// this class does not check against each other.
        /// </summary>
        public string HomeAddress { get; set; }
        public string HomeAddressStreet { get; set; }
        public string HomeAddressCity { get; set; }
        public string HomeAddressState { get; set; }
        public string HomeAddressPostalCode { get; set; }
        public string HomeAddressCountry { get; set; }
        public string HomeFaxNumber { get; set; }
        public string HomeTelephoneNumber { get; set; }
        public string BusinessHomePage { get; set; }
    }
}
