namespace ExcelToVCardConvertor
{
    /// <summary>
    /// One column mapping: an Excel header and the VCardClass field that it fills.
    /// </summary>
    public class MappingClass
    {
        public string ExcelColumn { get; set; }
        public string VCardColumn { get; set; }
    }
}
