/*
 * Imports a document into a new ZPPUBAUDGZDG record, either from a file on disk or from a caller's
 * MemoryStream. Each path creates its own object space, detects the document type from the file
 * name, and attaches a ZPPUBDocFileData that holds the content. It then either opens an editable
 * detail view in a new window without saving, or saves at once and runs follow-up processing. Both
 * methods are static and are called by the dispatchers in zperpaudDGModule.
 */
namespace pellavel.Module.pub
{
    using DevExpress.ExpressApp;
    using DevExpress.ExpressApp.Actions;
    using DevExpress.ExpressApp.DC;
    using DevExpress.ExpressApp.Editors;
    using DevExpress.ExpressApp.Model;
    using DevExpress.ExpressApp.SystemModule;
    using DevExpress.ExpressApp.Templates;
    using System;
    using System.IO;

    public class ZPUtilsaudDG
    {
        /// <summary>
        /// DGXYH must not already be in use. A duplicate stops the import with only a message,
        /// before any object space is created. The account book oid and name are stored exactly as
        /// given. The module's FileToAudGZDG dispatcher fills them from the current account book
        /// when the oid is empty.
        /// </summary>
        public static void FileToAudGZDG(string CXZPAUDAccountBookOid, string CXZPAUDAccountBookName, bool disSuccMsg, string DGXYH, string DGMC, string impFileName, string dGCategory, bool disOffDoc)
        {
            object ismade = null;
            // If nothing is returned, ismade stays null, which counts as not a duplicate;
            // otherwise it must unbox as bool. The year passed is the current account end year,
            // which XYH_Check adds to its filter only when Test_ZPPUBGZDGSaveYearBZ is true.
            ZPUtilsFun.ZP_GetObject(EnumDll.audDG, "XYH_Check", DGXYH, GVar.SVar.ZPAUDAccountEndYear, ref ismade);
            if (ismade != null && (bool)ismade)
            {
                ZPUtilsCore.ShowSuccMsg("重复索引号：" + DGXYH);
                return;
            }
            EnumDocType SelDocType = ZPUtilsFile.ZPDocTypeCheck(impFileName);
            // A fresh object space per import keeps this record's changes apart from other views
            // until os itself is committed.
            IObjectSpace os =ZpmainRemoteClient.ZPApplication.CreateObjectSpace();
            ZPPUBAUDGZDG curar = os.CreateObject<ZPPUBAUDGZDG>();
            curar.Code = ZPUtilsAudALL.Get_XYH(string.Empty, Guid.Empty);
            ZPUtilsCore.SetRefreshTable(typeof(ZPPUBAUDGZDG));
            
            curar.Code = DGXYH;
            curar.Name = DGMC;
            curar.DGCategory = dGCategory;
            curar.SelDocType = SelDocType;
            curar.ZPAUDAccountBookOid = CXZPAUDAccountBookOid;
            curar.ZPAUDAccountBookName = CXZPAUDAccountBookName;
            curar.File = os.CreateObject<ZPPUBDocFileData>();
            // The file is opened read-only with FileShare.Read, so the import still works while
            // other readers have the file open.
            FileStream fuFileStream = new FileStream(impFileName, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read);
            fuFileStream.Position = 0;
            curar.File.DocType = SelDocType;
            curar.File.LoadFromStream(Path.GetFileName(impFileName), fuFileStream);
            fuFileStream.Close();
            // Because CalOK is set to true here, the module's Dbl_GZDG handler skips its Excel
            // processing for documents imported from disk.
            curar.File.CalOK=true;
            // With disSuccMsg set, the record is not saved here. It exists only in os and is
            // stored only if the user saves the detail view.
            if (disSuccMsg)
            {
                ShowViewParameters svp = new ShowViewParameters();
                svp.CreatedView = ZpmainRemoteClient.ZPApplication.CreateDetailView(os, ZPUtilsXaf.GetHYViewName("ZPPUBAUDGZDG_DetailView"), true, curar);
                svp.TargetWindow = TargetWindow.NewWindow;
                ((DetailView)svp.CreatedView).ViewEditMode = ViewEditMode.Edit;
                ZpmainRemoteClient.ZPApplication.ShowViewStrategy.ShowView(svp, new ShowViewSource(null, null));
            }
            else
            {
                // UpdateFileData runs before CommitChanges, so anything it sets on the record is
                // saved in the same commit.
                curar.UpdateFileData();
                os.CommitChanges();
                if (disOffDoc == true)
                {
                    ZPUtilsDGFile.DocFileData_DisPro(os, curar.File, EnumXAFWin.AUDFilterDialogAction);
                }
            }
        }

        /// <summary>
        /// Unlike the file import, this runs no duplicate check. The code comes from Get_XYH and
        /// the name from the file name, e.g. impFileName "plan.xlsx" gives Name "plan". The record
        /// is returned in every mode, but it is unsaved when XAFDGPro is dgfl.
        /// </summary>
        public static ZPPUBAUDGZDG MemoryToDG(EnumXAFDGPro XAFDGPro, string impFileName, string dGCategory, MemoryStream memoryStream)
        {
            
                
            EnumDocType SelDocType = ZPUtilsFile.ZPDocTypeCheck(impFileName);
            IObjectSpace os =ZpmainRemoteClient.ZPApplication.CreateObjectSpace();
            ZPPUBAUDGZDG curar = os.CreateObject<ZPPUBAUDGZDG>();
            ZPUtilsCore.SetRefreshTable(typeof(ZPPUBAUDGZDG));
            curar.Code = ZPUtilsAudALL.Get_XYH(string.Empty, Guid.Empty);
            curar.Name = Path.GetFileNameWithoutExtension(impFileName);
            curar.DGCategory = dGCategory;
            curar.SelDocType = SelDocType;
            curar.File = os.CreateObject<ZPPUBDocFileData>();
            // Rewinds the stream so loading starts at its first byte, wherever the caller left the
            // position.
            memoryStream.Position = 0;
            curar.File.DocType = SelDocType;
            curar.File.LoadFromStream(Path.GetFileName(impFileName), memoryStream);
            // CalOK false marks the content as not yet processed; the module's Dbl_GZDG handler
            // runs Excel_GZDG_HTSC for such records when its file is present.
            curar.File.CalOK = false;
            if (XAFDGPro == EnumXAFDGPro.dgfl)
            {
                ShowViewParameters svp = new ShowViewParameters();

                svp.CreatedView = ZpmainRemoteClient.ZPApplication.CreateDetailView(os, ZPUtilsXaf.GetHYViewName("ZPPUBAUDGZDG_DetailView"), true, curar);
                svp.TargetWindow = TargetWindow.NewWindow;
                ((DetailView)svp.CreatedView).ViewEditMode = ViewEditMode.Edit;
                ZpmainRemoteClient.ZPApplication.ShowViewStrategy.ShowView(svp, new ShowViewSource(null, null));
            }
            else
            {
                curar.UpdateFileData();
                os.CommitChanges();
                // WordDG only confirms the save. Every other non-dgfl mode runs Excel_DGHTSC on
                // the file, then the same DocFileData_DisPro step as the file import, with a
                // different window value.
                if (XAFDGPro == EnumXAFDGPro.WordDG)
                { ZPUtilsCore.ShowSuccMsg(); }
                else
                {
                    ZPUtilsFun.ZP_GetObject(EnumDll.DGContrl, "Excel_DGHTSC", os, curar.File, curar.Name, true);
                    ZPUtilsDGFile.DocFileData_DisPro(os, curar.File, EnumXAFWin.DGFJ_ListView_NoEdit);
                }
            }
            return curar;
        }
    }
}
