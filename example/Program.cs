/*
 * Builds a session for the audit working-paper module as it stands after logon, then runs its
 * "make all papers" navigation. Setup adds the modules, runs XAF setup and fills the remote-client
 * statics. In one object space it then creates a user, a template set whose one group lists an
 * Excel template (with sheet C1-1) and a Word template, a template combination pointing at that
 * set, an account book using that combination, and a project. It commits them and copies the
 * project and book into GVar.SVar. Main asks the modules in turn to run aud_MakeALLDG on
 * ZPPUBAUDGZDG_ListView. It then opens a list of working papers and prints them, along with the
 * active actions of the newest window.
 */
using System;
using System.Text;
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.Actions;
using DevExpress.Xpo;
using DevExpress.ExpressApp.Xpo;
using pellavel.Module.pub;

namespace pellavel.Start
{
    /// <summary>
    /// The host application that loads the audit working-paper module, as the ERP's client does.
    /// </summary>
    public class ZPAudApplication : XafApplication, ILogOut
    {
        /// <summary>
        /// Meets ILogOut with an empty body, so calls to it have no effect in this host.
        /// </summary>
        public void StopDisplayMsg()
        {
        }
    }

    public static class Program
    {
        /// <summary>
        /// Loads the module and the ERP's other modules, then leaves the data and session as a
        /// first run leaves them after logon and the choice of project and account book: one user,
        /// one audit project, one account book whose template group holds a Word and an Excel
        /// template.
        /// </summary>
        public static ZPAudApplication Setup()
        {
            // The modules are added before app.Setup(), because XAF builds its type and model
            // information from the module list during Setup.
            ZPAudApplication app = new ZPAudApplication();
            app.Modules.Add(new zperpaudDGModule());
            app.Modules.Add(new ZPOtherDllModule());
            app.Setup();
            ZpmainRemoteClient.ZPApplication = app;
            ZpmainRemoteClient.XAFVer = EnumXAF.Win;
            ZpmainRemoteClient.XTVersion = EnumVersion.内审;

            IObjectSpace os = app.CreateObjectSpace();
            ZPPUBMyUser user = os.CreateObject<ZPPUBMyUser>();
            user.FullName = "审计员";
            // Objects derived from ZPPUBBZDJSHBase read this id in AfterConstruction to fill
            // CreateUser, so it must be set before any of them is created.
            SecuritySystem.CurrentUserId = user.Oid;
            ZPPUBGZDGTPLMaster master = os.CreateObject<ZPPUBGZDGTPLMaster>();
            ZPPUBGZDGTPLItemGroup group = os.CreateObject<ZPPUBGZDGTPLItemGroup>();
            group.Name = "实质性程序";
            // The group gets its master before AddTemplate runs, because AddTemplate copies
            // group.ZPPUBGZDGTPLMaster into each item; with the calls reversed the items would
            // have no master.
            group.ZPPUBGZDGTPLMaster = master;
            // SeqId 1 puts the Excel template first and SeqId 2 the Word template second; only the
            // Excel one passes a sheet name, so only it gets a ZPPUBGZDGTPLItemSheet.
            AddTemplate(os, group, 1, "C1", "货币资金审定表", EnumDocType.excel, "C1-1");
            AddTemplate(os, group, 2, "A1", "审计业务约定书", EnumDocType.word, null);
            // The account book reaches its templates through this chain: book → ZPPUBMBGroup →
            // ZPPUBGZDGTPLMaster → item groups → group items → template items.
            ZPPUBMBGroup mbGroup = os.CreateObject<ZPPUBMBGroup>();
            mbGroup.ZPPUBGZDGTPLMaster = master;
            ZPAUDAccountBook book = os.CreateObject<ZPAUDAccountBook>();
            // The current year is appended to the name, so the name changes with the year the
            // program runs in.
            book.Name = "示例单位" + DateTime.Today.Year + "年账套";
            book.ZPPUBMBGroup = mbGroup;
            ZPPUBDBCWCX project = os.CreateObject<ZPPUBDBCWCX>();
            project.Name = "示例单位财务收支审计";
            // Committing makes the objects visible to object spaces created later, such as the one
            // the list view in Main opens.
            os.CommitChanges();

            GVar.SVar.CurrentZPPUBDBCWCXOid = project.Oid;
            GVar.SVar.CurrentZPAUDAccountBookOid = book.Oid;
            GVar.SVar.CWXMName = project.Name;
            GVar.SVar.CWbookName = book.Name;
            // The account period's end is set to the current year and month, narrowed to UInt16.
            GVar.SVar.ZPAUDAccountEndYear = (UInt16)DateTime.Today.Year;
            GVar.SVar.ZPAUDAccountEndMonth = (UInt16)DateTime.Today.Month;
            return app;
        }

        /// <summary>
        /// Creates one template item with its file record and optional sheet, and places the item
        /// in the group through a new group item. The group must already have its master set.
        /// </summary>
        private static void AddTemplate(IObjectSpace os, ZPPUBGZDGTPLItemGroup group, UInt32 seqId, string code, string name, EnumDocType docType, string sheetName)
        {
            ZPPUBGZDGTPLItem item = os.CreateObject<ZPPUBGZDGTPLItem>();
            item.ZPPUBGZDGTPLMaster = group.ZPPUBGZDGTPLMaster;
            item.Code = code;
            item.Name = name;
            item.SelDocType = docType;
            item.File = os.CreateObject<ZPPUBDocFileData>();
            // Any type other than word gets ".xls": with the calls in Setup, "审计业务约定书" (word)
            // becomes "审计业务约定书.doc" and "货币资金审定表" (excel) becomes "货币资金审定表.xls".
            item.File.FileName = name + (docType == EnumDocType.word ? ".doc" : ".xls");
            item.File.DocType = docType;
            // The stored content is only the UTF-8 bytes of the template name.
            item.File.Content = Encoding.UTF8.GetBytes(name);
            // A null sheetName skips the sheet entirely; an empty string would still create a
            // sheet with an empty code and name.
            if (sheetName != null)
            {
                ZPPUBGZDGTPLItemSheet sheet = os.CreateObject<ZPPUBGZDGTPLItemSheet>();
                sheet.ZPPUBGZDGTPLItem = item;
                sheet.Code = sheetName;
                sheet.SheetName = sheetName;
            }
            ZPPUBGZDGTPLItemGroupItem groupItem = os.CreateObject<ZPPUBGZDGTPLItemGroupItem>();
            groupItem.ZPPUBGZDGTPLItemGroup = group;
            groupItem.SeqId = seqId;
            // Every group item made here is a quick-create item, so after Setup the group's
            // KJDGCount is 2.
            groupItem.KJDG = true;
            groupItem.IncludeZPPUBGZDGTPLItem = item;
        }

        public static void Main()
        {
            // UTF-8 without a byte-order mark, so the Chinese captions print correctly and no BOM
            // bytes appear at the start of the output.
            Console.OutputEncoding = new UTF8Encoding(false);
            ZPAudApplication app = Setup();
            foreach (ModuleBase m in app.Modules)
            {
                // The loop stops at the first module that reports it handled the navigation. If no
                // module does, the program still goes on to open the list.
                if (m.ZPRun_NAV(null, "aud_MakeALLDG", "ZPPUBAUDGZDG_ListView", null, null, null, null, null))
                {
                    break;
                }
            }
            // A new object space is used, so the list shows what has been committed, including any
            // papers the navigation above saved.
            ListView view = app.CreateListView(app.CreateObjectSpace(), typeof(ZPPUBAUDGZDG), true);
            app.ShowViewStrategy.ShowView(new ShowViewParameters { CreatedView = view }, new ShowViewSource(null, null));
            foreach (ZPPUBAUDGZDG paper in view.CollectionSource.List)
            {
                Console.WriteLine("底稿: " + paper.ToString() + " [" + paper.SelDocType + "]");
            }
            // Reads the last window, assuming ShowView above added the window for this list; with
            // no windows, indexing at Count - 1 throws.
            foreach (Controller c in app.ShowViewStrategy.Windows[app.ShowViewStrategy.Windows.Count - 1].Controllers)
            {
                foreach (ActionBase a in c.Actions)
                {
                    // Active converts to true only when every reason recorded in the action's
                    // BoolList is true.
                    if (a.Active)
                    {
                        Console.WriteLine("操作: " + a.Caption);
                    }
                }
            }
        }
    }
}
