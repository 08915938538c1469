using System;
using SpreadsheetGear;

namespace pellavel.Module.pub
{
    /// <summary>
    /// Reading helpers for worksheets opened through SpreadsheetGear.
    /// </summary>
    public static class ZPUtilsExcel
    {
        /// <summary>
        /// Returns the sheet's used area widened to start at A1, so that row and column indexes
        /// of the range are those of the sheet.
        /// </summary>
        public static IRange Get_UsedRange(IWorksheet ws)
        {
            IRange ur = ws.UsedRange;
            return ws.Cells[0, 0, ur.Row + ur.RowCount - 1, ur.Column + ur.ColumnCount - 1];
        }

        /// <summary>
        /// Cuts rows and cols down to the last row and the last column, within them, that hold a
        /// non-blank value; both become 0 when none does.
        /// </summary>
        public static void Get_ValidRowCol(IRange rg, ref int rows, ref int cols)
        {
            int nr = 0;
            int nc = 0;
            for (int i = 0; i < rows; i++)
            {
                for (int j = 0; j < cols; j++)
                {
                    if (Get_Range_String(rg, i, j).Length > 0)
                    {
                        nr = i + 1;
                        nc = Math.Max(nc, j + 1);
                    }
                }
            }
            rows = nr;
            cols = nc;
        }

        /// <summary>
        /// The cell's value as trimmed text; empty for an empty cell.
        /// </summary>
        public static string Get_Range_String(IRange rg, int row, int col)
        {
            return Get_Range_NoTrimString(rg, row, col).Trim();
        }

        /// <summary>
        /// The cell's value as text, untrimmed; empty for an empty cell.
        /// </summary>
        public static string Get_Range_NoTrimString(IRange rg, int row, int col)
        {
            object v = rg[row, col].Value;
            if (v == null)
            {
                return string.Empty;
            }
            return v.ToString();
        }
    }
}
