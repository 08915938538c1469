using SpreadsheetGear;

namespace pellavel.Module.pub
{
    /// <summary>
    /// Structure changes on worksheets opened through SpreadsheetGear.
    /// </summary>
    public static class ZPExcelPand
    {
        /// <summary>
        /// Inserts count blank rows at row (counted in usedRange) when dir is Down: the cells of
        /// usedRange's columns from that row move down by count rows. ws is the sheet to change;
        /// null takes the sheet of curRange.
        /// </summary>
        public static void ExcelInsertRowCol(IWorksheet ws, IRange curRange, IRange usedRange, int count, EnumRowColCZ dir, int row)
        {
            if (dir != EnumRowColCZ.Down)
            {
                return;
            }
            if (ws == null)
            {
                ws = curRange.Worksheet;
            }
            int r = usedRange.Row + row;
            ws.Cells[r, usedRange.Column, r + count - 1, usedRange.Column + usedRange.ColumnCount - 1].Insert(InsertShiftDirection.Down);
        }
    }
}
