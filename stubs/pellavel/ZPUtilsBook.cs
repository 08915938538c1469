// Stands in for the printer: reports what would be printed or previewed.
using System.Collections.Generic;

namespace pellavel.Module.pub
{
    public class ZPUtilsBook
    {
        /// <summary>
        /// Prints (or previews) every sheet of the paper.
        /// </summary>
        public static void DG_Excel_PL_Print(ZPPUBAUDGZDG paper, bool preview)
        {
            List<string> sheets = new List<string>();
            foreach (ZPPUBAUDGZDGSheet s in paper.ZPPUBAUDGZDGSheets)
            {
                sheets.Add(s.SheetName);
            }
            DGSheet_Excel_PL_Print(paper, sheets, preview);
        }

        /// <summary>
        /// Prints (or previews) the named sheets of the paper, in the order given.
        /// </summary>
        public static void DGSheet_Excel_PL_Print(ZPPUBAUDGZDG paper, List<string> sheets, bool preview)
        {
            ZPUtilsCore.ShowSuccMsg((preview ? "打印预览：" : "打印：") + paper.ToString() + " 工作表：" + string.Join(",", sheets));
        }
    }
}
