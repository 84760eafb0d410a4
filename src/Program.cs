/*
 * Reads the command line and opens the Export Form. The workbook is opened through Excel once,
 * only to count the used rows of its first worksheet, and then closed again. Each later argument
 * becomes one mapping. TotalRows and lstMapping are static and are filled before Application.Run
 * starts the form. With no arguments, the form opens with an empty path, zero rows and no
 * mappings.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;

namespace ExcelToVCardConvertor
{
    public static class Program
    {
        public static string ExcelFileName = string.Empty;
        public static int TotalRows;
        public static List<MappingClass> lstMapping = new List<MappingClass>();

        /// <summary>
        /// Takes the workbook's path, then one "Excel header=field name" mapping an argument, counts
        /// the first worksheet's used rows and opens the Export Form.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            if (args.Length > 0)
            {
                ExcelFileName = args[0];

                Excel.Application xlsApp = new Excel.Application();
                Excel.Workbook xlsWorkBook = xlsApp.Workbooks.Open(ExcelFileName);
                TotalRows = ((Excel.Worksheet)xlsWorkBook.Worksheets.get_Item(1)).UsedRange.Rows.Count;
                // Passing false closes the workbook without saving, so opening it only to count
                // rows leaves the file unchanged.
                xlsWorkBook.Close(false, null, null);
                xlsApp.Quit();
            }

            // The loop starts at 1 because args[0] is the workbook path, not a mapping.
            for (int i = 1; i < args.Length; i++)
            {
                // The split is at the last '=', so a header may itself contain '='. For example,
                // "E-mail=Address=EmailAddress" gives the header "E-mail=Address" and the field
                // "EmailAddress".
                int split = args[i].LastIndexOf('=');
                lstMapping.Add(new MappingClass { ExcelColumn = args[i].Substring(0, split), VCardColumn = args[i].Substring(split + 1) });
            }

            Application.Run(new ExportForm());
        }
    }
}
