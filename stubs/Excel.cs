// Stand-in for Microsoft.Office.Interop.Excel. Excel is a host program reached through COM, and this
// machine has neither, so this holds only the members that ExcelToVCardConvertor calls. It reads the
// real workbook (.xlsx or .xls) with ExcelDataReader; its objects are not COM objects.
using System;
using System.Collections.Generic;
using System.IO;
using ExcelDataReader;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlPlatform
    {
        xlWindows
    }

    public class Application
    {
        public Workbooks Workbooks { get; } = new Workbooks();

        public void Quit()
        {
        }
    }

    public class Workbooks
    {
        /// <summary>
        /// Reads every worksheet of the workbook into memory and closes the file. The options that
        /// may follow the file name only steer Excel's own opening, so they are not used.
        /// </summary>
        public Workbook Open(string fileName, params object[] options)
        {
            Workbook workbook = new Workbook();
            using (FileStream stream = File.Open(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (IExcelDataReader reader = ExcelReaderFactory.CreateReader(stream))
            {
                do
                {
                    List<object[]> rows = new List<object[]>();
                    while (reader.Read())
                    {
                        object[] cells = new object[reader.FieldCount];
                        for (int i = 0; i < cells.Length; i++)
                            cells[i] = reader.GetValue(i);
                        rows.Add(cells);
                    }
                    Range usedRange = new Range(rows, 1, 1, rows.Count, reader.FieldCount, rows.Count * reader.FieldCount);
                    workbook.Worksheets.Add(new Worksheet { UsedRange = usedRange });
                }
                while (reader.NextResult());
            }
            return workbook;
        }
    }

    public class Workbook
    {
        public Sheets Worksheets { get; } = new Sheets();

        public void Close(object saveChanges, object fileName, object routeWorkbook)
        {
        }
    }

    public class Sheets : List<Worksheet>
    {
        /// <summary>Returns the worksheet at a 1-based index.</summary>
        public object get_Item(object index)
        {
            return this[Convert.ToInt32(index) - 1];
        }
    }

    public class Worksheet
    {
        public Range UsedRange { get; internal set; }
    }

    /// <summary>
    /// A block of cells of one worksheet, from its 1-based top-left cell; Count is the number of its
    /// cells, or of its rows or columns when it was taken through Rows or Columns.
    /// </summary>
    public class Range
    {
        private readonly List<object[]> sheetRows;
        private readonly int row, column, rowCount, columnCount;

        internal Range(List<object[]> sheetRows, int row, int column, int rowCount, int columnCount, int count)
        {
            this.sheetRows = sheetRows;
            this.row = row;
            this.column = column;
            this.rowCount = rowCount;
            this.columnCount = columnCount;
            Count = count;
        }

        public int Count { get; }

        public Range Rows
        {
            get { return new Range(sheetRows, row, column, rowCount, columnCount, rowCount); }
        }

        public Range Columns
        {
            get { return new Range(sheetRows, row, column, rowCount, columnCount, columnCount); }
        }

        public Range Cells
        {
            get { return this; }
        }

        /// <summary>The one cell at a 1-based row and column of this range.</summary>
        public object this[int rowIndex, int columnIndex]
        {
            get { return new Range(sheetRows, row + rowIndex - 1, column + columnIndex - 1, 1, 1, 1); }
        }

        /// <summary>
        /// The top-left cell's value: null when empty, numbers as double, dates as their serial number.
        /// </summary>
        public object Value2
        {
            get
            {
                object[] cells = row <= sheetRows.Count ? sheetRows[row - 1] : new object[0];
                object value = column <= cells.Length ? cells[column - 1] : null;
                return value is DateTime ? ((DateTime)value).ToOADate() : value;
            }
        }
    }
}
