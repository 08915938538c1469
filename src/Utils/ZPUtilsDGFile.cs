using System;
using DevExpress.Data.Filtering;
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.Actions;
using DevExpress.ExpressApp.Editors;
using DevExpress.ExpressApp.SystemModule;

namespace pellavel.Module.pub
{
    /// <summary>
    /// Opening papers, templates and their files, and choosing external files.
    /// </summary>
    public class ZPUtilsDGFile
    {
        /// <summary>
        /// Opens a paper or template on its own copy: a paper in the detail view its category
        /// asks for, anything else in its class's detail view; read-only when only viewing.
        /// </summary>
        public static void Doc_Edit(ZPLiteBase doc, EnumDocProMode mode, EnumXAFWin win)
        {
            IObjectSpace os = ZpmainRemoteClient.ZPApplication.CreateObjectSpace();
            doc = (ZPLiteBase)os.GetObjectByKey(doc.GetType(), doc.Oid);
            string dvid;
            if (doc is ZPPUBAUDGZDG)
            {
                dvid = (string)ZPUtilsFun.ZP_GetObject(EnumDll.audDG, "Get_GZDG_DVID", doc, "");
            }
            else
            {
                dvid = ZPUtilsCore.Get_View_Name(doc.GetType(), EnumDefaultView.DetailView);
            }
            ZPUtilsXaf.Show(ZpmainRemoteClient.ZPApplication.CreateDetailView(os, dvid, true, doc), win, mode == EnumDocProMode.查看 ? ViewEditMode.View : ViewEditMode.Edit);
        }

        /// <summary>
        /// Shows a stored file in its detail view, read-only for the NoEdit window modes.
        /// </summary>
        public static void DocFileData_DisPro(IObjectSpace os, ZPPUBDocFileData file, EnumXAFWin win)
        {
            DetailView dv = ZpmainRemoteClient.ZPApplication.CreateDetailView(os, file);
            ZPUtilsXaf.Show(dv, win, win.ToString().EndsWith("NoEdit") ? ViewEditMode.View : ViewEditMode.Edit);
        }

        /// <summary>
        /// Shows the external-file record for the purpose and key (the last one chosen, else a
        /// new one) in a modal dialog whose OK runs the handler given.
        /// </summary>
        public static void Open_ZPPUBInputFileExcel(EnumInputExcelLX lx, string key, SimpleActionExecuteEventHandler accept)
        {
            XafApplication app = ZpmainRemoteClient.ZPApplication;
            IObjectSpace os = app.CreateObjectSpace();
            ZPPUBInputFileExcel f = os.FindObject<ZPPUBInputFileExcel>(CriteriaOperator.Parse("InputExcelLX=? && KeyStr=?", lx, key));
            if (f == null)
            {
                f = os.CreateObject<ZPPUBInputFileExcel>();
                f.InputExcelLX = lx;
                f.KeyStr = key;
            }
            ShowViewParameters svp = new ShowViewParameters();
            DetailView dv = app.CreateDetailView(os, f);
            dv.ViewEditMode = ViewEditMode.Edit;
            svp.CreatedView = dv;
            ZPUtilsXaf.ZPPopupDVView(svp);
            DialogController dc = new DialogController();
            ZPUtilsCore.SetDialogController(dc);
            dc.AcceptAction.Execute += accept;
            svp.Controllers.Add(dc);
            app.ShowViewStrategy.ShowView(svp, new ShowViewSource(null, null));
        }

        /// <summary>
        /// The chosen file's path; the choice is kept for the next time.
        /// </summary>
        public static string Get_ZPPUBInputFileExcel(ZPPUBInputFileExcel f)
        {
            f.Session.CommitChanges();
            return f.FileName;
        }

        /// <summary>
        /// The Excel toolbar mode for a file's source type; xlsFile tells an old-format (.xls)
        /// workbook.
        /// </summary>
        public static EnumExcelBarMode Get_ExcelBarMode(string srcTypeName, out bool xlsFile)
        {
            xlsFile = srcTypeName != null && srcTypeName.ToLower().EndsWith("xls");
            return srcTypeName == null ? EnumExcelBarMode.无 : EnumExcelBarMode.底稿;
        }
    }
}
