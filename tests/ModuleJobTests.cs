/*
 * Drives the module's jobs through ZPUtilsFun.ZP_GetObject, ZPUtilsFun.RunFunAll, Module.ZPRun_NAV
 * and the fixture's CallM, then checks the papers, to-dos, windows and messages they leave. Each
 * test builds its data in fresh object spaces and commits before calling a job. It reads results
 * back through Reload, All and Find, so the assertions see stored state rather than the objects
 * handed to the job. The private helpers at the end fix the argument order of the repeated calls,
 * change the settings and account book that lookups are scoped by, and build findings. Several
 * tests change GVar.SVar between steps, so the order of the steps inside a test matters.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.Editors;
using DevExpress.ExpressApp.Utils;
using pellavel.Module.pub;
using Xunit;

namespace pellavel.Module.Tests
{
    /// <summary>
    /// The module's jobs as other modules and the navigation call them, and the rules they rest
    /// on: year and book scoping, index-code search, the duplicate index check, detail-view
    /// fallbacks and the rerun of the penalty totals.
    /// </summary>
    public class ModuleJobTests : Fixture
    {
        /// <summary>
        /// The year most make calls pass. The scoping tests pass Year - 1 to reach the year before
        /// it.
        /// </summary>
        private static ushort Year
        {
            get { return GVar.SVar.ZPAUDAccountEndYear; }
        }

        [Fact]
        public void MakeGZDGOid_MakesThePaperOnceFromItsTemplate()
        {
            ZPPUBGZDGTPLItem tpl = Template("C1");
            // Both calls use the same template, period and flags. The test reads element 0 of each
            // result as the paper and element 1 as whether it was newly made.
            object[] first = CallM("MakeGZDGOid", tpl.Oid.ToString(), EnumAudDGJZRQ.SaveRQ, GVar.SVar.ZPAUDAccountEndYear, GVar.SVar.ZPAUDAccountEndMonth, EnumXAFWin.无显示, false, false);
            object[] again = CallM("MakeGZDGOid", tpl.Oid.ToString(), EnumAudDGJZRQ.SaveRQ, GVar.SVar.ZPAUDAccountEndYear, GVar.SVar.ZPAUDAccountEndMonth, EnumXAFWin.无显示, false, false);
            // The paper is read back so that its name, file content and sheet are checked as
            // stored, not as the in-memory object.
            ZPPUBAUDGZDG paper = Reload((ZPPUBAUDGZDG)first[0]);
            Assert.True((bool)first[1]);
            Assert.False((bool)again[1]);
            Assert.Equal(paper.Oid, ((ZPPUBAUDGZDG)again[0]).Oid);
            Assert.Equal("C1 货币资金审定表", paper.ToString());
            Assert.Equal(tpl.File.Content, paper.File.Content);
            // Single fails unless exactly one sheet was made; the expected sheet name is the
            // template code with "-1" added.
            Assert.Equal("C1-1", paper.ZPPUBAUDGZDGSheets.Single().SheetName);
        }

        [Fact]
        public void MakeGZDGOidDGMC_MakesOnePaperPerName()
        {
            // The same template with two different names gives two papers, and repeating the first
            // name returns the first paper instead of a third.
            object[] cash = Make("C1", Year, "现金盘点");
            object[] bank = Make("C1", Year, "银行对账");
            object[] again = Make("C1", Year, "现金盘点");
            Assert.True((bool)cash[1] && (bool)bank[1]);
            Assert.False((bool)again[1]);
            Assert.Equal(((ZPPUBAUDGZDG)cash[0]).Oid, ((ZPPUBAUDGZDG)again[0]).Oid);
            Assert.Equal("C1 银行对账", Reload((ZPPUBAUDGZDG)bank[0]).ToString());
            // Two papers in storage confirm that the repeated name made nothing.
            Assert.Equal(2, All<ZPPUBAUDGZDG>().Count);
        }

        [Fact]
        public void MakeGZDGCode_OpensOrMakesThePaperOfAnIndexCode()
        {
            // The lowercase "c1" still reaches template C1. With autoMake true and a modal
            // display, the new paper is expected to open in the base detail view.
            CallM("MakeGZDGCode", "c1", EnumAudDGJZRQ.SaveRQ, Year, GVar.SVar.ZPAUDAccountEndMonth, EnumXAFWin.模态对话框, true, false, false);
            ZPPUBAUDGZDG made = All<ZPPUBAUDGZDG>().Single();
            Assert.Equal("C1 货币资金审定表", made.ToString());
            Assert.Equal("ZPPUBAUDGZDG_DetailView", LastWindow.View.Id);
            Assert.Equal(made.Oid, ((ZPPUBAUDGZDG)LastWindow.View.CurrentObject).Oid);
            ByCode("C1", true);
            ByCode("", true);
            ByCode("X9", false);
            ByCode("X9", true);
            // Still one paper, so neither the empty code nor X9 made anything.
            Assert.Single(All<ZPPUBAUDGZDG>());
            Assert.Equal(new[] { "索引号为空", "索引号为：“X9”的底稿还未生成", "索引号为：“X9”的底稿模版不存在" }, Messages.Skip(Messages.Count - 3));
        }

        [Fact]
        public void FileToAudGZDG_ImportsADiskFileOncePerIndexNumber()
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".doc");
            File.WriteAllBytes(path, Encoding.UTF8.GetBytes("约定书正文"));
            CallM("FileToAudGZDG", null, null, false, "Z01", "外来约定书", path, "外部", false);
            CallM("FileToAudGZDG", null, null, false, "Z01", "另一份", path, "外部", false);
            File.WriteAllBytes(path, Encoding.UTF8.GetBytes("改写"));
            File.Delete(path);
            ZPPUBAUDGZDG paper = All<ZPPUBAUDGZDG>().Single();
            Assert.Equal("Z01 外来约定书", paper.ToString());
            Assert.Equal("外部", paper.DGCategory);
            Assert.Equal(EnumDocType.word, paper.SelDocType);
            Assert.Equal("约定书正文", Encoding.UTF8.GetString(paper.File.Content));
            Assert.Equal(GVar.SVar.CurrentZPAUDAccountBookOid.ToString(), paper.ZPAUDAccountBookOid);
            Assert.Equal("重复索引号：Z01", Messages.Last());
        }

        [Fact]
        public void MemoryToDG_SavesOpensOrCalculatesByMode()
        {
            // Three modes of MemoryToDG are tried. WordDG saves and reports success. dgfl opens an
            // edit-mode detail view without storing the paper. ExcelDG saves, runs the background
            // calculation and opens the file-data view.
            ZPPUBAUDGZDG word = Memory(EnumXAFDGPro.WordDG, "报告.doc");
            Assert.Equal("操作成功！", Messages.Last());
            ZPPUBAUDGZDG unsaved = Memory(EnumXAFDGPro.dgfl, "分类.xls");
            Assert.Equal("ZPPUBAUDGZDG_DetailView", LastWindow.View.Id);
            Assert.Equal(ViewEditMode.Edit, ((DetailView)LastWindow.View).ViewEditMode);
            ZPPUBAUDGZDG excel = Memory(EnumXAFDGPro.ExcelDG, "盘点表.xls");
            Assert.Equal("文件后台计算：盘点表", Messages.Last());
            Assert.Equal("ZPPUBDocFileData_DetailView", LastWindow.View.Id);
            Assert.True(((ZPPUBDocFileData)LastWindow.View.CurrentObject).CalOK);
            // Reload returning null confirms that the dgfl paper was never committed.
            Assert.Null(Reload(unsaved));
            // The stored name is the file name without its extension.
            Assert.Equal("报告", Reload(word).Name);
            // Memory writes the file name itself as the stream content and leaves the position at
            // the end. The stored bytes still equal the whole stream.
            Assert.Equal("报告.doc", Encoding.UTF8.GetString(Reload(word).File.Content));
            Assert.Equal(EnumDocType.Excel, Reload(excel).SelDocType);
        }

        [Fact]
        public void ShowGZDGSJFH_OpensTheReviewViewOfTheCategoryOnItsOwnCopy()
        {
            ZPPUBAUDGZDG paper = MakePaper("C1");
            ZPUtilsFun.ZP_GetObject(EnumDll.audDG, "Show_GZDG_SJFH", paper);
            Assert.Equal("ZPPUBAUDGZDG_DetailView_DG_FH", LastWindow.View.Id);
            Assert.Equal(TargetWindow.NewModalWindow, LastWindow.TargetWindow);
            // A different instance with the same Oid: the review view works on its own copy of the
            // paper, not on the caller's object.
            Assert.NotSame(paper, LastWindow.View.CurrentObject);
            Assert.Equal(paper.Oid, ((ZPPUBAUDGZDG)LastWindow.View.CurrentObject).Oid);
            // Changing only the category to QZD switches the review view to its QZD variant.
            Change(paper, p => p.DGSX = EnumDGSX.QZD);
            ZPUtilsFun.ZP_GetObject(EnumDll.audDG, "Show_GZDG_SJFH", paper);
            Assert.Equal("ZPPUBAUDGZDG_DetailView_QZD_FH", LastWindow.View.Id);
        }

        [Fact]
        public void XYHCheck_TellsWhetherAnIndexNumberIsTaken()
        {
            MakePaper("C1");
            // Only C1 was made, so C1 is taken and C2 is free in the same year.
            Assert.True(Taken("C1", Year));
            Assert.False(Taken("C2", Year));
        }

        [Fact]
        public void GetGZDGDVID_PicksTheViewOfTheCategoryAndList()
        {
            ZPPUBAUDGZDG paper = MakePaper("C1");
            // Each category maps to its own detail view. An empty list-view id leaves the category
            // alone to decide.
            Assert.Equal("ZPPUBAUDGZDG_DetailView_QZD", DVID(paper, EnumDGSX.QZD, ""));
            Assert.Equal("ZPPUBAUDGZDG_DetailView_DGXJ", DVID(paper, EnumDGSX.量化复核表, ""));
            // For AllDG, the list view the paper comes from picks the view.
            Assert.Equal("ZPPUBAUDGZDG_DetailView_BG_ZGZZ", DVID(paper, EnumDGSX.AllDG, "ZPPUBAUDGZDG_ListView_ZGZZ"));
        }

        [Fact]
        public void FXDGGroup_MakesTheKJDGPapersAndAToDoPerUserAndPaper()
        {
            IObjectSpace os = App.CreateObjectSpace();
            ZPPUBCWJKFXDGGroup group = os.CreateObject<ZPPUBCWJKFXDGGroup>();
            // C1 appears twice. A1 and C1 are each expected to give one paper.
            foreach (string code in new[] { "C1", "A1", "C1" })
            {
                ZPPUBCWJKFXDGGroupItem item = os.CreateObject<ZPPUBCWJKFXDGGroupItem>();
                item.IncludeZPPUBGZDGTPLItem = os.GetObject(Template(code));
                // Count is 0 and then 1 before the first two Adds, so only the first C1 and A1
                // have KJDG set. The second C1 has it cleared.
                item.KJDG = group.ZPPUBCWJKFXDGGroupItems.Count < 2;
                group.ZPPUBCWJKFXDGGroupItems.Add(item);
            }
            List<ZPPUBMyUser> users = new List<ZPPUBMyUser> { os.CreateObject<ZPPUBMyUser>(), os.CreateObject<ZPPUBMyUser>() };
            os.CommitChanges();
            // This item is added after the commit. Its template is created in another object space
            // that is never committed, so the job finds no stored template for it.
            ZPPUBCWJKFXDGGroupItem gone = os.CreateObject<ZPPUBCWJKFXDGGroupItem>();
            gone.IncludeZPPUBGZDGTPLItem = App.CreateObjectSpace().CreateObject<ZPPUBGZDGTPLItem>();
            gone.KJDG = true;
            group.ZPPUBCWJKFXDGGroupItems.Add(gone);
            ZPUtilsFun.ZP_GetObject(EnumDll.audDG, "FXDGGroup", group, users);
            List<ZPPUBAUDGZDG> papers = All<ZPPUBAUDGZDG>();
            List<ZPPUBNewToDo> todos = All<ZPPUBNewToDo>();
            // Only the KJDG items with stored templates give papers, one per code.
            Assert.Equal(new[] { "A1", "C1" }, papers.Select(p => p.Code).OrderBy(c => c));
            // Two papers times two users gives four to-dos. The loop below checks that every paper
            // has exactly one to-do for each user.
            Assert.Equal(4, todos.Count);
            foreach (ZPPUBAUDGZDG p in papers)
            {
                Assert.Equal(users.Select(u => u.Oid).OrderBy(g => g), todos.Where(t => t.ObjOid == p.Oid.ToString()).Select(t => t.ZPPUBMyUser.Oid).OrderBy(g => g));
            }
            Assert.Contains(todos, t => t.Name == "C1 货币资金审定表_底稿生成完成");
            // The missing template is reported with its Oid.
            Assert.Equal("底稿模版已经不存在:" + gone.IncludeZPPUBGZDGTPLItem.Oid, Messages.Last());
        }

        [Fact]
        public void DblGZDG_CalculatesOnlyWhileTheFileIsNotCalOK()
        {
            IObjectSpace os = App.CreateObjectSpace();
            // The paper is loaded into os. CalOK is cleared only in memory there, and the same os
            // and paper go to both calls.
            ZPPUBAUDGZDG paper = os.GetObject(MakePaper("C1"));
            paper.File.CalOK = false;
            ZPUtilsFun.ZP_GetObject(EnumDll.audDG, "Dbl_GZDG", os, paper);
            // The message count after the first call. The second call must add nothing, because
            // the first left CalOK true.
            int count = Messages.Count;
            ZPUtilsFun.ZP_GetObject(EnumDll.audDG, "Dbl_GZDG", os, paper);
            Assert.True(paper.File.CalOK);
            Assert.Equal("底稿后台计算：货币资金审定表", Messages.Last());
            Assert.Equal(count, Messages.Count);
        }

        [Fact]
        public void GetGZDGQD_ListsFindingsByHeadingInWTFLOrder()
        {
            IObjectSpace os = App.CreateObjectSpace();
            // The findings are created with codes 04 to 01 out of order. The expected text is
            // ordered by classification code, and headings are numbered in the order their first
            // code appears.
            Finding(os, "04", EnumXAFNKCP.一般, 0, "付款审查", "内控", "审批缺失", "未经审批");
            // Paper 03 has no problem text (SJWT is null) and is absent from the expected listing.
            Finding(os, "03", EnumXAFNKCP.一般, 0, "空白底稿", "资金", "无", null);
            Finding(os, "02", EnumXAFNKCP.一般, 0, "库存审查", "资金", "白条", "白条抵库");
            ZPPUBAUDGZDG cash = Finding(os, "01", EnumXAFNKCP.一般, 0, "现金审查", "资金", "大额现金", "现金超限");
            // Only the cash finding sets FXWT and FGZY, so only its entry has the two extra lines.
            cash.FXWT = "违规";
            cash.FGZY = "现金管理条例";
            os.CommitChanges();
            object text;
            // The filter string limits the listing to papers of the current project. The call
            // returns true when it produced the text.
            Assert.True(ZPUtilsFun.ZP_GetObject(EnumDll.ZPExcel, "Get_GZDG_QD", "ZPPUBDBCWCX='" + GVar.SVar.CurrentZPPUBDBCWCXOid + "'", false, out text));
            // Each line under a heading is indented by five spaces, and every entry ends with a
            // blank line.
            string t = "     ";
            Assert.Equal("(一)、资金\r\n" + t + "1)、大额现金\r\n" + t + "底稿名称：现金审查\r\n" + t + "问题描述：现金超限\r\n" + t + "审计结论：违规\r\n" + t + "引用法规：现金管理条例\r\n\r\n"
                + t + "2)、白条\r\n" + t + "底稿名称：库存审查\r\n" + t + "问题描述：白条抵库\r\n\r\n"
                + "(二)、内控\r\n" + t + "1)、审批缺失\r\n" + t + "底稿名称：付款审查\r\n" + t + "问题描述：未经审批\r\n\r\n", text);
        }

        [Fact]
        public void AUDReadGZDG_TotalsPenaltiesPerSeverityAndListsSeriousPapers()
        {
            IObjectSpace os = App.CreateObjectSpace();
            // Penalties are powers of two, so each total shows which papers went into it. 轻微
            // 1+2=3, 一般 4, 严重 8, 极严重 16.
            Finding(os, "01", EnumXAFNKCP.轻微, 1, "a", null, null, null);
            Finding(os, "02", EnumXAFNKCP.轻微, 2, "b", null, null, null);
            Finding(os, "03", EnumXAFNKCP.一般, 4, "c", null, null, null);
            ZPPUBAUDGZDG serious = Finding(os, "04", EnumXAFNKCP.严重, 8, "严重问题底稿", null, null, null);
            ZPPUBAUDGZDG worst = Finding(os, "05", EnumXAFNKCP.极严重, 16, "极严重问题底稿", null, null, null);
            // The 32-point paper is moved to another project and must add nothing to any total.
            Finding(os, "06", EnumXAFNKCP.极严重, 32, "他项目", null, null, null).ZPPUBDBCWCX = os.CreateObject<ZPPUBDBCWCX>();
            os.CommitChanges();
            ReadTotals();
            ZPPUBDBCWCX project = Find<ZPPUBDBCWCX>("Oid=?", GVar.SVar.CurrentZPPUBDBCWCXOid);
            Assert.Equal(new uint[] { 3, 4, 8, 16 }, new[] { project.KFQWei, project.KFYYB, project.KFYZYB, project.KFJYZ });
            // Rows are made only for the 严重 and 极严重 papers, so two rows.
            Assert.Equal(2, All<ZPPUBDBCWCXZGQKNC>().Count);
            ZPPUBDBCWCXZGQKNC row = Find<ZPPUBDBCWCXZGQKNC>("ZPPUBNKCPTreeMX=?", serious.Oid);
            // Each row carries the severity name as REMARK, the paper name as WTNY and the
            // classification code as Code.
            Assert.Equal(new[] { "严重", "严重问题底稿", "04" }, new[] { row.REMARK, row.WTNY, row.Code });
            Assert.False(row.NBBZ);
            Assert.Equal("极严重", Find<ZPPUBDBCWCXZGQKNC>("ZPPUBNKCPTreeMX=?", worst.Oid).REMARK);
        }

        [Fact]
        public void GetXYH_AnswersTheNextIndexNumberAndReportsHandled()
        {
            IObjectSpace os = App.CreateObjectSpace();
            // One numeric code "007" and one non-numeric code "C1". The answer "008" is the
            // numeric code plus one, keeping its three-digit padding.
            os.CreateObject<ZPPUBAUDGZDG>().Code = "007";
            os.CreateObject<ZPPUBAUDGZDG>().Code = "C1";
            os.CommitChanges();
            object next;
            // True means the call was handled. The next number comes back through the out
            // argument.
            Assert.True(ZPUtilsFun.ZP_GetObject(EnumDll.audDG, "Get_XYH", null, null, out next));
            Assert.Equal("008", next);
        }

        [Fact]
        public void MakeALLDG_MakesWordPapersBeforeExcelAndStopsWithoutABook()
        {
            Assert.True(ZPUtilsFun.RunFunAll("aud_MakeALLDG"));
            // One window per new paper, A1 before C1.
            Assert.Equal(new[] { "A1", "C1" }, App.ShowViewStrategy.Windows.Select(w => ((ZPPUBAUDGZDG)w.View.CurrentObject).Code));
            Assert.Equal("共计新生成底稿清单(个数)：2", Messages.Last());
            // A second run finds both papers made. Only one summary message exists afterwards, so
            // nothing new is reported.
            Assert.True(ZPUtilsFun.RunFunAll("aud_MakeALLDG"));
            Assert.Single(Messages, m => m.StartsWith("共计"));
            // With no account book, the job still reports handled, but it only tells the user to
            // pick a book and makes nothing (two papers remain).
            GVar.SVar.CurrentZPAUDAccountBookOid = Guid.Empty;
            Assert.True(ZPUtilsFun.RunFunAll("aud_MakeALLDG"));
            Assert.Equal("请先选择账套", Messages.Last());
            Assert.Equal(2, All<ZPPUBAUDGZDG>().Count);
        }

        [Fact]
        public void MakeALLXMFLDG_MakesTheClassificationGroupsPapersOrComplains()
        {
            IObjectSpace os = App.CreateObjectSpace();
            ZPPUBXMZYxmflMaster xmfl = os.CreateObject<ZPPUBXMZYxmflMaster>();
            os.GetObjectByKey<ZPPUBDBCWCX>(GVar.SVar.CurrentZPPUBDBCWCXOid).ZPPUBXMZYxmflMaster = xmfl;
            os.CommitChanges();
            Assert.True(ZPUtilsFun.RunFunAll("aud_MakeALL_XMFLDG"));
            Assert.Equal("当前项目分类没有设置对应的“底稿模版分组”", Messages.Last());
            ZPPUBGZDGTPLItemGroupItem item = os.CreateObject<ZPPUBGZDGTPLItemGroupItem>();
            item.ZPPUBGZDGTPLItemGroup = os.CreateObject<ZPPUBGZDGTPLItemGroup>();
            item.IncludeZPPUBGZDGTPLItem = os.GetObject(Template("C1"));
            item.KJDG = true;
            // The master refers to the group by its Oid, not by an object reference.
            xmfl.ZPPUBGZDGTPLItemGroup = item.ZPPUBGZDGTPLItemGroup.Oid;
            os.CommitChanges();
            Assert.True(ZPUtilsFun.RunFunAll("aud_MakeALL_XMFLDG"));
            Assert.Equal("共计新生成底稿清单(个数)：1", Messages.Last());
            Assert.Equal("C1", All<ZPPUBAUDGZDG>().Single().Code);
        }

        [Fact]
        public void OtherNavigationItems_StopPaperAndAuditViewsWithoutABook()
        {
            // With a book chosen, the paper list is not stopped, so the navigation call returns
            // false.
            Assert.False(Nav("ZPPUBAUDGZDG_ListView", AppEnumViewSSMK.公共));
            // Clearing the book stops the paper and audit views (true plus a message) but leaves
            // the project list alone. Exactly two messages are recorded.
            GVar.SVar.CurrentZPAUDAccountBookOid = Guid.Empty;
            Assert.False(Nav("ZPPUBDBCWCX_ListView", AppEnumViewSSMK.公共));
            Assert.True(Nav("ZPPUBAUDGZDG_ListView", AppEnumViewSSMK.公共));
            Assert.True(Nav("ZPAUDVoucherSubject_ListView", AppEnumViewSSMK.审计));
            Assert.Equal(new[] { "请先选择账套", "请先选择账套" }, Messages);
        }

        [Fact]
        public void MakeLookups_ScopeByYearWhenKeptPerYearAndByBookUnlessFiledUnderTheProject()
        {
            ZPPUBAUDGZDG paper = (ZPPUBAUDGZDG)Make("C1", Year)[0];
            Assert.False((bool)Make("C1", (ushort)(Year - 1))[1]);
            Assert.Equal(Year - 1, Reload(paper).Year);
            // Kept per year, Year no longer matches that paper, so a new one is made. Year - 1
            // still finds the first.
            Keep(true, EnumXMDGGL.New);
            Assert.True((bool)Make("C1", Year)[1]);
            Assert.False((bool)Make("C1", (ushort)(Year - 1))[1]);
            // In the second book, Year makes a third paper, because lookups are scoped by book.
            GVar.SVar.CurrentZPAUDAccountBookOid = OtherBook();
            Assert.True((bool)Make("C1", Year)[1]);
            // In 项目统一归档 mode the book is ignored, so Year - 1 from the second book finds the first
            // paper again.
            Keep(true, EnumXMDGGL.项目统一归档);
            Assert.False((bool)Make("C1", (ushort)(Year - 1))[1]);
            Assert.Equal(3, All<ZPPUBAUDGZDG>().Count);
        }

        [Fact]
        public void MakeGZDGCode_SearchesSheetsInTheBookAndFallsBackToTemplates()
        {
            // Lowercase "c1-1" matches the template's sheet name C1-1. With autoMake set, paper C1
            // is made.
            ByCode("c1-1", true);
            Assert.Equal("C1", All<ZPPUBAUDGZDG>().Single().Code);
            // Without autoMake, the sheet name and the paper name both find the existing paper,
            // with no not-yet-made message.
            ByCode("C1-1", false);
            ByCode("货币资金审定表", false);
            Assert.Single(All<ZPPUBAUDGZDG>());
            Assert.DoesNotContain(Messages, m => m.EndsWith("的底稿还未生成"));
            // The second book has no paper with sheet C1-1, so the not-yet-made message is shown.
            GVar.SVar.CurrentZPAUDAccountBookOid = OtherBook();
            ByCode("C1-1", false);
            Assert.Equal("索引号为：“C1-1”的底稿还未生成", Messages.Last());
            IObjectSpace os = App.CreateObjectSpace();
            ZPPUBGZDGTPLItem other = os.CreateObject<ZPPUBGZDGTPLItem>();
            other.ZPPUBGZDGTPLMaster = os.CreateObject<ZPPUBGZDGTPLMaster>();
            other.Code = "Z1";
            other.Name = "外部模版";
            os.CommitChanges();
            ByCode("z1", true);
            Assert.Equal("外部模版", Find<ZPPUBAUDGZDG>("Code=?", "Z1").Name);
        }

        [Fact]
        public void XYHCheck_ScopesByBookUnlessNewAndByYearWhenKeptPerYear()
        {
            Guid book = GVar.SVar.CurrentZPAUDAccountBookOid;
            ZPPUBAUDGZDG paper = MakePaper("C1");
            GVar.SVar.CurrentZPAUDAccountBookOid = OtherBook();
            // Default settings: C1 counts as taken even from the second book.
            Assert.True(Taken("C1", Year));
            // In 同项目年度共账套 mode with per-year off, the second book no longer sees C1.
            Keep(false, EnumXMDGGL.同项目年度共账套);
            Assert.False(Taken("C1", Year));
            GVar.SVar.CurrentZPAUDAccountBookOid = book;
            Assert.True(Taken("C1", (ushort)(Year - 1)));
            Keep(true, EnumXMDGGL.同项目年度共账套);
            Assert.False(Taken("C1", (ushort)(Year - 1)));
            // A code containing a quote must match exactly, and the old code C1 is then free.
            Change(paper, p => p.Code = "C'1");
            Assert.True(Taken("C'1", Year));
            Assert.False(Taken("C1", Year));
        }

        [Fact]
        public void GetGZDGDVID_FallsBackToTheBaseViewAndLetsFKYJOverride()
        {
            ZPPUBAUDGZDG paper = MakePaper("C1");
            // A category with no view of its own falls back to the base detail view, as does AllDG
            // from an unmapped list view.
            Assert.Equal("ZPPUBAUDGZDG_DetailView", DVID(paper, EnumDGSX.JL, ""));
            Assert.Equal("ZPPUBAUDGZDG_DetailView", DVID(paper, EnumDGSX.AllDG, "ZPPUBAUDGZDG_ListView_WTQD"));
            // The FKYJ list view overrides the category and picks the FKYJ view.
            Assert.Equal("ZPPUBAUDGZDG_DetailView_FKYJ", DVID(paper, EnumDGSX.JLDG, "ZPPUBAUDGZDG_ListView_FKYJ"));
        }

        [Fact]
        public void AUDReadGZDG_RerunKeepsRowsAndMarksStaleOnes()
        {
            IObjectSpace os = App.CreateObjectSpace();
            ZPPUBAUDGZDG fixedOne = Finding(os, "01", EnumXAFNKCP.严重, 5, "已整改", null, null, null);
            ZPPUBAUDGZDG still = Finding(os, "02", EnumXAFNKCP.极严重, 7, "未整改", null, null, null);
            os.CommitChanges();
            // The first read makes one row for each paper. Its Oid is kept to prove that the rerun
            // reuses the row.
            ReadTotals();
            Guid rowOid = Find<ZPPUBDBCWCXZGQKNC>("ZPPUBNKCPTreeMX=?", fixedOne.Oid).Oid;
            // The fixed paper drops to 一般 and the other is renamed, then the totals are read
            // again.
            fixedOne.WTFL.QWWT = EnumXAFNKCP.一般;
            still.Name = "仍未整改";
            os.CommitChanges();
            ReadTotals();
            ZPPUBDBCWCX project = Find<ZPPUBDBCWCX>("Oid=?", GVar.SVar.CurrentZPPUBDBCWCXOid);
            // 5 moves into KFYYB, KFYZYB falls to 0 and 7 stays in KFJYZ.
            Assert.Equal(new uint[] { 5, 0, 7 }, new[] { project.KFYYB, project.KFYZYB, project.KFJYZ });
            Assert.Equal(2, All<ZPPUBDBCWCXZGQKNC>().Count);
            ZPPUBDBCWCXZGQKNC stale = Find<ZPPUBDBCWCXZGQKNC>("ZPPUBNKCPTreeMX=?", fixedOne.Oid);
            ZPPUBDBCWCXZGQKNC kept = Find<ZPPUBDBCWCXZGQKNC>("ZPPUBNKCPTreeMX=?", still.Oid);
            // The same row is kept rather than deleted and remade, and NBBZ marks it as no longer
            // serious.
            Assert.Equal(rowOid, stale.Oid);
            Assert.True(stale.NBBZ);
            Assert.False(kept.NBBZ);
            // The kept row takes the paper's new name.
            Assert.Equal("仍未整改", kept.WTNY);
        }

        private object[] Make(string code, ushort year, string name = null)
        {
            // A name picks MakeGZDGOidDGMC. The name is always passed as the last argument, null
            // when absent.
            return CallM(name == null ? "MakeGZDGOid" : "MakeGZDGOidDGMC", Template(code).Oid.ToString(), EnumAudDGJZRQ.SaveRQ, year, GVar.SVar.ZPAUDAccountEndMonth, EnumXAFWin.无显示, false, false, name);
        }

        private void ByCode(string code, bool autoMake)
        {
            // Always modeless with the current Year. The other flags are fixed, so only code and
            // autoMake vary.
            CallM("MakeGZDGCode", code, EnumAudDGJZRQ.SaveRQ, Year, GVar.SVar.ZPAUDAccountEndMonth, EnumXAFWin.无显示, autoMake, false, false);
        }

        private static bool Taken(string code, ushort year)
        {
            object taken = null;
            // XYH_Check writes its answer through the ref argument, which is read as a bool.
            ZPUtilsFun.ZP_GetObject(EnumDll.audDG, "XYH_Check", code, year, ref taken);
            return (bool)taken;
        }

        private static string DVID(ZPPUBAUDGZDG paper, EnumDGSX dgsx, string listView)
        {
            // The category is set only on the passed object, not committed, and the view id is
            // computed from it.
            paper.DGSX = dgsx;
            return (string)ZPUtilsFun.ZP_GetObject(EnumDll.audDG, "Get_GZDG_DVID", paper, listView);
        }

        private static ZPPUBAUDGZDG Memory(EnumXAFDGPro pro, string fileName)
        {
            MemoryStream ms = new MemoryStream(Encoding.UTF8.GetBytes(fileName));
            ms.Position = ms.Length;
            return (ZPPUBAUDGZDG)ZPUtilsFun.ZP_GetObject(EnumDll.audDG, "MemoryToDG", pro, fileName, "外部", ms);
        }

        private bool Nav(string viewId, AppEnumViewSSMK module)
        {
            // Returns whether the navigation item was handled.
            return Module.ZPRun_NAV(null, "open_" + viewId, viewId, module, null, null, null, null);
        }

        private void ReadTotals()
        {
            IObjectSpace os = App.CreateObjectSpace();
            // Project and job share a fresh object space, so the job sees only committed data.
            ZPUtilsFun.ZP_GetObject(EnumDll.audDG, "AUDReadGZDG", os.GetObjectByKey<ZPPUBDBCWCX>(GVar.SVar.CurrentZPPUBDBCWCXOid), os);
        }

        private void Change(ZPPUBAUDGZDG paper, System.Action<ZPPUBAUDGZDG> change)
        {
            IObjectSpace os = App.CreateObjectSpace();
            // The change is made on a copy in a fresh space and committed. The caller's object is
            // not updated, so later checks go through storage.
            change(os.GetObject(paper));
            os.CommitChanges();
        }

        /// <summary>
        /// The settings: papers kept per year or not, and how the project files its papers.
        /// </summary>
        private void Keep(bool perYear, EnumXMDGGL mode)
        {
            IObjectSpace os = App.CreateObjectSpace();
            // The first settings object is reused if one exists; otherwise one is created.
            ZPPUBSignClass settings = os.FindObject<ZPPUBSignClass>(null) ?? os.CreateObject<ZPPUBSignClass>();
            settings.DGSaveYearBZ = perYear;
            // The filing mode is stored on the current project, not in the settings object.
            os.GetObjectByKey<ZPPUBDBCWCX>(GVar.SVar.CurrentZPPUBDBCWCXOid).XMDGGL = mode;
            os.CommitChanges();
        }

        /// <summary>
        /// A second account book with the same template combination.
        /// </summary>
        private Guid OtherBook()
        {
            IObjectSpace os = App.CreateObjectSpace();
            ZPAUDAccountBook book = os.CreateObject<ZPAUDAccountBook>();
            // Sharing ZPPUBMBGroup makes the same templates reachable from the new book.
            book.ZPPUBMBGroup = os.GetObjectByKey<ZPAUDAccountBook>(GVar.SVar.CurrentZPAUDAccountBookOid).ZPPUBMBGroup;
            os.CommitChanges();
            return book.Oid;
        }

        /// <summary>
        /// A paper of the current project with a finding under an issue classification of its own.
        /// </summary>
        private static ZPPUBAUDGZDG Finding(IObjectSpace os, string code, EnumXAFNKCP severity, uint kfnc, string name, string wtdl, string wtxl, string sjwt)
        {
            ZPPUBAUDGZDG p = os.CreateObject<ZPPUBAUDGZDG>();
            // Each paper gets a new classification with the same code. Nothing is committed here;
            // callers commit.
            p.WTFL = os.CreateObject<ZPPUBNKCPTreeMX>();
            p.WTFL.Code = code;
            p.WTFL.QWWT = severity;
            p.Code = code;
            p.KFNC = kfnc;
            p.Name = name;
            p.WTDL = wtdl;
            p.WTXL = wtxl;
            p.SJWT = sjwt;
            return p;
        }
    }
}
