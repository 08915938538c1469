// Stands in for SpreadsheetGear (not served): the interfaces the module uses; the work is
// handed to NPOI (Workbook.cs, Range.cs).
using System.Collections.Generic;
using System.IO;

namespace SpreadsheetGear
{
    /// <summary>File formats a workbook can be saved in.</summary>
    public enum FileFormat
    {
        /// <summary>Excel 97-2003 (.xls).</summary>
        Excel8
    }

    /// <summary>Which way the cells at an inserted range move.</summary>
    public enum InsertShiftDirection
    {
        /// <summary>The cells move down.</summary>
        Down
    }

    /// <summary>Creates workbook sets.</summary>
    public static class Factory
    {
        /// <summary>Returns a new, empty workbook set.</summary>
        public static IWorkbookSet GetWorkbookSet()
        {
            return new WorkbookSet();
        }
    }

    /// <summary>A set of workbooks opened together.</summary>
    public interface IWorkbookSet
    {
        IWorkbooks Workbooks { get; }
    }

    /// <summary>The workbooks of a set.</summary>
    public interface IWorkbooks
    {
        /// <summary>Opens an .xls or .xlsx file.</summary>
        IWorkbook Open(string filename);

        /// <summary>Opens an .xls or .xlsx file held in memory.</summary>
        IWorkbook OpenFromMemory(byte[] data);
    }

    public interface IWorkbook
    {
        IEnumerable<IWorksheet> Worksheets { get; }

        /// <summary>Writes the workbook to the stream as .xls, whatever format it came from.</summary>
        void SaveToStream(Stream stream, FileFormat fileFormat);
    }

    public interface IWorksheet
    {
        string Name { get; }

        /// <summary>From the first to the last row and column that hold cells (A1 when none).</summary>
        IRange UsedRange { get; }

        /// <summary>All cells of the sheet, starting at A1.</summary>
        IRange Cells { get; }
    }

    /// <summary>A rectangular block of cells; indexes are zero-based.</summary>
    public interface IRange
    {
        /// <summary>The cell at row and col counted from the range's top-left cell.</summary>
        IRange this[int row, int col] { get; }

        /// <summary>The block from (row1, col1) to (row2, col2), counted from the top-left cell.</summary>
        IRange this[int row1, int col1, int row2, int col2] { get; }

        /// <summary>The range's rows; indexed like the range itself.</summary>
        IRange Rows { get; }

        IWorksheet Worksheet { get; }

        int Row { get; }

        int Column { get; }

        int RowCount { get; }

        int ColumnCount { get; }

        /// <summary>Height of the first row, in points; setting it sets every row of the range.</summary>
        double RowHeight { get; set; }

        /// <summary>The comment of the top-left cell, null when it has none.</summary>
        IComment Comment { get; }

        /// <summary>Value of the top-left cell: double, string, bool, or null when empty.</summary>
        object Value { get; set; }

        /// <summary>Inserts blank cells at the range; the whole rows from the range's first row move down by its row count.</summary>
        void Insert(InsertShiftDirection shift);
    }

    /// <summary>A cell comment; ToString gives its text.</summary>
    public interface IComment
    {
    }
}
