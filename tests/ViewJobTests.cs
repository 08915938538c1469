/*
 * Tests drive the view controllers through their actions in list and detail windows built by the
 * shared fixture. They then check the papers and rows left in storage, the window shown last and
 * the messages recorded. Paper and Sheet commit each new object in its own object space so that
 * later views and reloads see it, and MakeFrom holds the checks shared by the paper-making list
 * actions. Messages are read by position, either the last one or those after a count taken just
 * before the action, so setup messages don't interfere. The Main test starts the program as a
 * separate mono process and parses its standard output.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Text;
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.Actions;
using DevExpress.ExpressApp.Utils;
using pellavel.Module;
using pellavel.Module.pub;
using pellavel.Start;
using Xunit;

namespace pellavel.Module.Tests
{
    /// <summary>
    /// Jobs 28 to 36: the regulations citation, printing, the issue, conclusion, summary and
    /// cycle-table lists, the follow-up list and the start; then the rules they rest on (empty
    /// selections, the per-row report toggle, redo versus fill, sheet print order).
    /// </summary>
    public class ViewJobTests : Fixture
    {
        /// <summary>
        /// Creates and commits a paper in a fresh object space; the name is the code plus a fixed
        /// suffix, so "B1" gives "B1底稿", which Job31 and Job34 expect. The returned object belongs
        /// to that space, so callers that edit it elsewhere first fetch it with GetObject.
        /// </summary>
        private ZPPUBAUDGZDG Paper(string code, EnumXAFNoYes rubg, string sjwt)
        {
            IObjectSpace os = App.CreateObjectSpace();
            ZPPUBAUDGZDG p = os.CreateObject<ZPPUBAUDGZDG>();
            p.Code = code;
            p.Name = code + "底稿";
            p.ISRUBG = rubg;
            p.SJWT = sjwt;
            os.CommitChanges();
            return p;
        }

        private ZPPUBAUDGZDGSheet Sheet(ZPPUBAUDGZDG paper, string name)
        {
            IObjectSpace os = App.CreateObjectSpace();
            ZPPUBAUDGZDGSheet s = os.CreateObject<ZPPUBAUDGZDGSheet>();
            // The paper was committed in another space, so GetObject brings it into this one
            // before the link is set; committing here lets later sheet list views show the sheet.
            s.ZPPUBAUDGZDG = os.GetObject(paper);
            s.SheetName = name;
            os.CommitChanges();
            return s;
        }

        private static bool Run(Frame frame, string actionId)
        {
            // Looks up the simple action by id on the frame and returns what DoExecute reports,
            // which every caller asserts is true.
            return Action<SimpleAction>(frame, actionId).DoExecute();
        }

        /// <summary>
        /// Runs a paper-making list action on the selection and returns the one paper of the
        /// category it made.
        /// </summary>
        private ZPPUBAUDGZDG MakeFrom(string viewId, string actionId, EnumDGSX dgsx, params object[] selected)
        {
            Assert.True(Run(ShowList(viewId, typeof(ZPPUBAUDGZDG), selected), actionId));
            // Single throws unless exactly one paper of the category exists, so the calling test
            // must not have created another paper with that DGSX.
            ZPPUBAUDGZDG made = All<ZPPUBAUDGZDG>("DGSX=" + (int)dgsx).Single();
            // The new paper's link rows must point back to the selected papers, in selection
            // order.
            Assert.Equal(selected.Select(p => ((ZPPUBAUDGZDG)p).Oid), made.ZPPUBAUDGZDGGLs.Select(g => g.LJZPPUBAUDGZDG.Oid));
            // After making the paper, the action opens it in the paper detail view.
            Assert.Equal("ZPPUBAUDGZDG_DetailView", LastWindow.View.Id);
            Assert.Equal(made.Oid, ((ZPPUBAUDGZDG)LastWindow.View.CurrentObject).Oid);
            return made;
        }

        [Fact]
        public void Job28_CiteUserRegulations_ReachesRegulationsModuleWithPaper()
        {
            ZPPUBAUDGZDG paper = MakePaper("C1");
            Assert.True(Run(ShowDetail("ZPPUBAUDGZDG_DetailView", paper), "ZPPUBAUDGZDG_FHDVVC_ZDYFG_SimpleAction"));
            // The message carries the code and name of the paper that MakePaper created.
            Assert.Equal("引用用户法规：C1 货币资金审定表", Messages.Last());
        }

        [Fact]
        public void Job29_BatchPrintMenu_ListsSelectedPapersSheetsAndPrintsEachPaper()
        {
            ZPPUBAUDGZDG c1 = MakePaper("C1");
            ZPPUBAUDGZDG a1 = MakePaper("A1");
            // A third paper with its own sheet is left unselected, so the sheet list must hold
            // only sheets of the selected papers; A1 has no sheet, which leaves C1-1 alone.
            Sheet(Paper("Z9", EnumXAFNoYes.No, null), "其他表");
            Window w = ShowList("ZPPUBAUDGZDG_ListView", typeof(ZPPUBAUDGZDG), c1, a1);
            Assert.True(Choose(w, "ZPPUBAUDGZDGPLPrintVC_singleChoiceAction", "PrintSel"));
            Assert.Equal("ZPPUBAUDGZDGSheet_ListView_PLDYSel", LastWindow.View.Id);
            IList sheets = ((ListView)LastWindow.View).CollectionSource.List;
            Assert.Equal(new[] { "C1-1" }, sheets.Cast<ZPPUBAUDGZDGSheet>().Select(s => s.SheetName));
            // Print asks for confirmation first, then prints each selected paper once; A1 still
            // prints, with an empty sheet list after the label.
            Assert.True(Choose(w, "ZPPUBAUDGZDGPLPrintVC_singleChoiceAction", "Print"));
            Assert.Equal(new[] { "确认：请确认连接好打印机，开始批量打印吗？", "打印：C1 货币资金审定表 工作表：C1-1", "打印：A1 审计业务约定书 工作表：" }, Messages.Skip(Messages.Count - 3));
            // Preview goes through the papers in the same order, so its last message is A1, the
            // second one selected.
            Assert.True(Choose(w, "ZPPUBAUDGZDGPLPrintVC_singleChoiceAction", "Preview"));
            Assert.Equal("打印预览：A1 审计业务约定书 工作表：", Messages.Last());
        }

        [Fact]
        public void Job30_PrintChosenSheets_PrintsThePaperOnceWithItsSheets()
        {
            ZPPUBAUDGZDG c1 = MakePaper("C1");
            ZPPUBAUDGZDGSheet extra = Sheet(c1, "C1-2");
            // Reload returns the paper with its sheet collection, so the sheet MakePaper created
            // (C1-1) can be selected alongside the new C1-2.
            Window w = ShowList("ZPPUBAUDGZDGSheet_ListView_PLDYSel", typeof(ZPPUBAUDGZDGSheet), Reload(c1).ZPPUBAUDGZDGSheets[0], extra);
            int before = Messages.Count;
            Assert.True(Run(w, "ZPPUBAUDGZDGSheetVC_Print_SimpleAction"));
            // Both sheets of the same paper come out in one message, joined by commas.
            Assert.Equal(new[] { "打印：C1 货币资金审定表 工作表：C1-1,C1-2" }, Messages.Skip(before));
        }

        [Fact]
        public void Job31_IssueSummary_ShowsFindingsOfPapersMarkedForReport()
        {
            ZPPUBAUDGZDG marked = Paper("B1", EnumXAFNoYes.Yes, "现金未盘点");
            // B2 is neither selected nor marked for the report, so its finding must not appear in
            // the summary.
            Paper("B2", EnumXAFNoYes.No, "合同未签订");
            Assert.True(Run(ShowList("ZPPUBAUDGZDG_ListView_ZGZZ", typeof(ZPPUBAUDGZDG), marked), "ZPPUBAUDGZDG_ZGZZ_LVVC_SimpleAction"));
            string msg = Messages.Last();
            // The summary opens with a fixed header line ending in CRLF, followed by one block per
            // paper.
            Assert.StartsWith("底稿问题汇总(审计报告用)\r\n", msg);
            Assert.Contains("底稿名称：B1底稿", msg);
            Assert.Contains("问题描述：现金未盘点", msg);
            Assert.DoesNotContain("合同未签订", msg);
        }

        [Fact]
        public void Job32_ConclusionPapers_MakeJLxgPaperFromSelection()
        {
            ZPPUBAUDGZDG b1 = Paper("B1", EnumXAFNoYes.No, "甲问题");
            ZPPUBAUDGZDG b2 = Paper("B2", EnumXAFNoYes.No, "乙问题");
            // The made paper's SJWT joins the selected papers' SJWT with CRLF in selection order:
            // "甲问题" and "乙问题" give "甲问题\r\n乙问题".
            ZPPUBAUDGZDG made = MakeFrom("ZPPUBAUDGZDG_ListView_QZD", " ZPPUBAUDGZDG_QZD_LVVC_SimpleAction", EnumDGSX.JLxg, b1, b2);
            Assert.Equal("结论性底稿", made.Name);
            Assert.Equal("甲问题\r\n乙问题", made.SJWT);
        }

        [Fact]
        public void Job33_SummaryPapers_MakeJLPaperFromSelection()
        {
            ZPPUBAUDGZDG b1 = Paper("B1", EnumXAFNoYes.No, "甲问题");
            // With one paper selected, the joined SJWT is just that paper's text.
            ZPPUBAUDGZDG made = MakeFrom("ZPPUBAUDGZDG_ListView_Grid_JLDG", "ZPPUBAUDGZDG_JLDG_LVVC_SimpleAction", EnumDGSX.JL, b1);
            Assert.Equal("审计小结", made.Name);
            Assert.Equal("甲问题", made.SJWT);
        }

        [Fact]
        public void Job34_FollowUpList_FilledOnFirstOpenAndPrintReachesItsModule()
        {
            // All setup goes into one space and one commit. B1 is marked and carries follow-up
            // fields, B2 is unmarked but holds a suggestion, and X1 is marked but linked to a
            // ZPPUBDBCWCX object.
            IObjectSpace os = App.CreateObjectSpace();
            ZPPUBAUDGZDG p = os.GetObject(Paper("B1", EnumXAFNoYes.Yes, "现金未盘点"));
            p.FGZY = "现金管理条例";
            p.WGWJJE = 100m;
            p.HXGLYJ = "已整改";
            ZPPUBAUDGZDGSJJY jy = os.CreateObject<ZPPUBAUDGZDGSJJY>();
            jy.ZPPUBAUDGZDG = os.GetObject(Paper("B2", EnumXAFNoYes.No, null));
            jy.Name = "建议一";
            jy.SJWT = "建立盘点制度";
            os.GetObject(Paper("X1", EnumXAFNoYes.Yes, null)).ZPPUBDBCWCX = os.CreateObject<ZPPUBDBCWCX>();
            os.CommitChanges();
            // Opening the list fills it. The rows are then found by SrcOid, which holds the source
            // object's Oid as a string.
            Window w = ShowList("ZPPUBGZDG_SJZG_ListView", typeof(ZPPUBGZDG_SJZG));
            ZPPUBGZDG_SJZG row = Find<ZPPUBGZDG_SJZG>("SrcOid=?", p.Oid.ToString());
            // The marked paper becomes an issue row numbered 1, and its regulation, amount and
            // opinion are copied across.
            Assert.Equal(new object[] { EnumSJZGFL.审计问题, 1u, "B1底稿", "现金管理条例", 100m, "已整改" }, new object[] { row.SJZGFL, row.SeqId, row.Name, row.FGZY, row.WGWJJE, row.HXGLYJ });
            ZPPUBGZDG_SJZG jyRow = Find<ZPPUBGZDG_SJZG>("SrcOid=?", jy.Oid.ToString());
            // The suggestion becomes a suggestion row numbered 2, taking its name and text.
            Assert.Equal(new object[] { EnumSJZGFL.审计建议, 2u, "建议一", "建立盘点制度" }, new object[] { jyRow.SJZGFL, jyRow.SeqId, jyRow.Name, jyRow.SJWT });
            // X1 is marked but yields no row, so only two rows exist.
            Assert.Equal(2, All<ZPPUBGZDG_SJZG>().Count);
            ((ListView)w.View).SetSelection(row);
            Assert.True(Run(w, " ZPPUBGZDG_SJZG_TAODA_SimpleAction"));
            Assert.Equal("整改清单套打：示例单位财务收支审计", Messages.Last());
        }

        [Fact]
        public void Job35_CycleTables_MakeCycleTablePaperFromSelection()
        {
            ZPPUBAUDGZDG c1 = MakePaper("C1");
            // The category used for the cycle table and the made paper's name are the same text.
            ZPPUBAUDGZDG made = MakeFrom("ZPPUBAUDGZDG_ListView_Grid_CXH", " ZPPUBAUDGZDG_CXH_LVVC_SimpleAction", EnumDGSX.底稿详细循环表, c1);
            Assert.Equal("底稿详细循环表", made.Name);
        }

        [Fact]
        public void Job36_Start_LoadsModulesAndActivatesEachControllerOnItsViews()
        {
            // The application loads exactly these modules, in this order.
            Assert.Equal(new[] { typeof(pellavelCoreModule), typeof(zperpshareModule), typeof(zperpaudDBModule), typeof(zperpaudDGModule), typeof(ZPOtherDllModule) }, App.Modules.Select(m => m.GetType()));
            ZPPUBAUDGZDG paper = MakePaper("C1");
            // Each controller type is mapped to a frame whose view it should be attached to;
            // ZPPUBAUDGZDG_PLSCVC and ZPPUBAUDGZDGPLPrintVC share the plain paper list.
            Dictionary<Type, Frame> frames = new Dictionary<Type, Frame>();
            frames[typeof(ZPPUBAUD_AUDDGZT_LVVC)] = ShowList("ZPPUBAUDGZDG_ListView_AUDDGZT", typeof(ZPPUBAUDGZDG));
            Frame plain = ShowList("ZPPUBAUDGZDG_ListView", typeof(ZPPUBAUDGZDG));
            frames[typeof(ZPPUBAUDGZDG_PLSCVC)] = plain;
            frames[typeof(ZPPUBAUDGZDGPLPrintVC)] = plain;
            frames[typeof(ZPPUBAUDGZDG_FHDVVC)] = ShowDetail("ZPPUBAUDGZDG_DetailView", paper);
            // Both interface-keyed entries use nested frames of detail view collection editors,
            // taken from the window that was just shown.
            frames[typeof(ISupportSelectZPPUBSJCGZBMBVC)] = ((DetailView)LastWindow.View).GetNestedFrame("ZPPUBAUDGZDG_SJCGs");
            frames[typeof(ISupportZPPUBAUDGZDGESELVC)] = ((DetailView)ShowDetail("ZPPUBAUDGZDG_DetailView_QZD", paper).View).GetNestedFrame("ZPPUBAUDGZDGGLs");
            // The nested link list in the QZD detail view uses its own list view id.
            Assert.Equal("ZPPUBAUDGZDG_ZPPUBAUDGZDGGLs_ListView_QZD", frames[typeof(ISupportZPPUBAUDGZDGESELVC)].View.Id);
            frames[typeof(ZPPUBAUDGZDGSheetPrintVC)] = ShowList("ZPPUBAUDGZDGSheet_ListView_PLDYSel", typeof(ZPPUBAUDGZDGSheet));
            frames[typeof(ZPPUBAUDGZDG_ZGZZ_LVVC)] = ShowList("ZPPUBAUDGZDG_ListView_ZGZZ", typeof(ZPPUBAUDGZDG));
            frames[typeof(ZPPUBAUDGZDG_QZD_LVVC)] = ShowList("ZPPUBAUDGZDG_ListView_QZD", typeof(ZPPUBAUDGZDG));
            frames[typeof(ZPPUBAUDGZDG_JLDG_LVVC)] = ShowList("ZPPUBAUDGZDG_ListView_Grid_JLDG", typeof(ZPPUBAUDGZDG));
            frames[typeof(ZPPUBGZDG_SJZG_LVVC)] = ShowList("ZPPUBGZDG_SJZG_ListView", typeof(ZPPUBGZDG_SJZG));
            frames[typeof(ZPPUBAUDGZDG_CXH_LVVC)] = ShowList("ZPPUBAUDGZDG_ListView_Grid_CXH", typeof(ZPPUBAUDGZDG));
            // GetDeclaredControllerTypes is non-public on ModuleBase, so it is called through
            // reflection on the fixture's module. Comparing the lists sorted by name shows the map
            // covers every declared controller type and nothing else.
            IEnumerable<Type> declared = (IEnumerable<Type>)typeof(ModuleBase).GetMethod("GetDeclaredControllerTypes", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Module, null);
            Assert.Equal(declared.OrderBy(t => t.Name), frames.Keys.OrderBy(t => t.Name));
            foreach (KeyValuePair<Type, Frame> kv in frames)
            {
                // Each controller must be among the controllers of the frame it was mapped to.
                Assert.Contains(kv.Value.Controllers, c => c.GetType() == kv.Key);
            }
            // These controllers are tied to particular view ids, so none of them may appear on the
            // plain paper list.
            Type[] viewBound = { typeof(ZPPUBAUD_AUDDGZT_LVVC), typeof(ZPPUBAUDGZDG_ZGZZ_LVVC), typeof(ZPPUBAUDGZDG_QZD_LVVC), typeof(ZPPUBAUDGZDG_JLDG_LVVC), typeof(ZPPUBAUDGZDG_CXH_LVVC), typeof(ZPPUBAUDGZDG_FHDVVC) };
            Assert.DoesNotContain(plain.Controllers, c => viewBound.Contains(c.GetType()));
        }

        /// <summary>
        /// Main sets Console.OutputEncoding, which under Mono replaces a writer given to
        /// Console.SetOut, so the start runs as its own process and its output is read.
        /// </summary>
        [Fact]
        public void Job36_Main_PrintsWordPaperFirstThenTheListActions()
        {
            // The assembly path comes from the CodeBase URI as a local path and is quoted so that
            // spaces survive as a single argument.
            ProcessStartInfo psi = new ProcessStartInfo("mono", "\"" + new Uri(typeof(Program).Assembly.CodeBase).LocalPath + "\"");
            psi.UseShellExecute = false;
            psi.RedirectStandardOutput = true;
            psi.RedirectStandardError = true;
            // Without a byte order mark, the first output line doesn't start with a stray
            // character that would break the StartsWith filters below.
            psi.StandardOutputEncoding = new UTF8Encoding(false);
            string output;
            using (Process proc = Process.Start(psi))
            {
                // Standard output is read to the end before WaitForExit, so the child can't block
                // on a full output pipe; standard error is read afterwards and used only as the
                // failure message.
                output = proc.StandardOutput.ReadToEnd();
                proc.WaitForExit();
                Assert.True(proc.ExitCode == 0, proc.StandardError.ReadToEnd());
            }
            // Splitting on LF and trimming CR accepts either line ending.
            string[] lines = output.Split(new[] { '\n' }).Select(l => l.TrimEnd('\r')).ToArray();
            // The word paper A1 is listed before the Excel paper C1.
            Assert.Equal(new[] { "底稿: A1 审计业务约定书 [word]", "底稿: C1 货币资金审定表 [Excel]" }, lines.Where(l => l.StartsWith("底稿: ")));
            Assert.Contains("消息: 共计新生成底稿清单(个数)：2", lines);
            // The list actions are printed in this fixed order.
            Assert.Equal(new[] { "操作: 重取数", "操作: 批量", "操作: 快捷", "操作: 提交", "操作: 生成结论性底稿", "操作: 打印" }, lines.Where(l => l.StartsWith("操作: ")));
        }

        [Fact]
        public void EmptySelection_PromptsAndMakesNothing()
        {
            // Four view and action pairs; the JLDG list appears twice because both of its actions
            // need a selection.
            string[,] cases = { { "ZPPUBAUDGZDG_ListView_QZD", " ZPPUBAUDGZDG_QZD_LVVC_SimpleAction" }, { "ZPPUBAUDGZDG_ListView_Grid_JLDG", "ZPPUBAUDGZDG_JLDG_LVVC_SimpleAction" }, { "ZPPUBAUDGZDG_ListView_Grid_JLDG", "ZPPUBAUDGZDG_JLDG_LVVC_ISRUBGSimpleAction" }, { "ZPPUBAUDGZDG_ListView_Grid_CXH", " ZPPUBAUDGZDG_CXH_LVVC_SimpleAction" } };
            for (int i = 0; i < cases.GetLength(0); i++)
            {
                Window w = ShowList(cases[i, 0], typeof(ZPPUBAUDGZDG));
                Assert.True(Run(w, cases[i, 1]));
                Assert.Equal("先选择工作底稿！", Messages.Last());
                // No new window opens on an empty selection.
                Assert.Same(w, LastWindow);
            }
            // Four messages in all means each run recorded only its prompt.
            Assert.Equal(4, Messages.Count);
            Assert.Empty(All<ZPPUBAUDGZDG>());
        }

        [Fact]
        public void IssueConfirmation_TogglesIsrubgPerRowOfMixedSelection()
        {
            ZPPUBAUDGZDG yes = Paper("B1", EnumXAFNoYes.Yes, null);
            ZPPUBAUDGZDG no = Paper("B2", EnumXAFNoYes.No, null);
            // B3 is left out of the selection, so the action must not touch it.
            ZPPUBAUDGZDG untouched = Paper("B3", EnumXAFNoYes.Yes, null);
            Window w = ShowList("ZPPUBAUDGZDG_ListView_Grid_JLDG", typeof(ZPPUBAUDGZDG), yes, no);
            // Each selected row is flipped on its own: B1 goes from Yes to No and B2 from No to
            // Yes; running again flips both back.
            Assert.True(Run(w, "ZPPUBAUDGZDG_JLDG_LVVC_ISRUBGSimpleAction"));
            Assert.Equal(EnumXAFNoYes.No, Reload(yes).ISRUBG);
            Assert.Equal(EnumXAFNoYes.Yes, Reload(no).ISRUBG);
            Assert.Equal(EnumXAFNoYes.Yes, Reload(untouched).ISRUBG);
            Assert.True(Run(w, "ZPPUBAUDGZDG_JLDG_LVVC_ISRUBGSimpleAction"));
            Assert.Equal(EnumXAFNoYes.Yes, Reload(yes).ISRUBG);
            Assert.Equal(EnumXAFNoYes.No, Reload(no).ISRUBG);
        }

        [Fact]
        public void FollowUpList_FillAddsOnlyNewSourcesRedoOverwritesButKeepsOpinion()
        {
            ZPPUBAUDGZDG p = Paper("B1", EnumXAFNoYes.Yes, null);
            // Opening the list fills it with a row for B1, the only marked paper so far.
            Window w = ShowList("ZPPUBGZDG_SJZG_ListView", typeof(ZPPUBGZDG_SJZG));
            ZPPUBGZDG_SJZG_LVVC vc = w.GetController<ZPPUBGZDG_SJZG_LVVC>();
            IObjectSpace os = App.CreateObjectSpace();
            os.GetObject(p).FGZY = "新法规";
            os.GetObject(p).HXGLYJ = "管理层意见";
            // With no criteria, FindObject returns the single existing row, the one made for B1.
            ZPPUBGZDG_SJZG row = os.FindObject<ZPPUBGZDG_SJZG>(null);
            row.HXGLYJ = "用户意见";
            ZPPUBAUDGZDG added = os.GetObject(Paper("B2", EnumXAFNoYes.Yes, null));
            os.CommitChanges();
            // Called with false, the fill adds B2's row and reports true; the second call finds no
            // new source and reports false.
            Assert.True(vc.ZPPUBGZDG_SJZG_ALL_Pro(false));
            Assert.False(vc.ZPPUBGZDG_SJZG_ALL_Pro(false));
            // Filling leaves existing rows alone, so B1's row doesn't pick up the regulation added
            // to the paper after it was made.
            Assert.Null(Find<ZPPUBGZDG_SJZG>("SrcOid=?", p.Oid.ToString()).FGZY);
            // The new row is numbered after the existing one.
            Assert.Equal(2u, Find<ZPPUBGZDG_SJZG>("SrcOid=?", added.Oid.ToString()).SeqId);
            // Redo rewrites rows from their sources: the regulation becomes "新法规", but the opinion
            // entered on the row is kept over the paper's own, and no duplicate rows appear.
            Assert.True(Run(w, " ZPPUBGZDG_SJZG_LVVC_SimpleAction"));
            ZPPUBGZDG_SJZG redone = Find<ZPPUBGZDG_SJZG>("SrcOid=?", p.Oid.ToString());
            Assert.Equal("新法规", redone.FGZY);
            Assert.Equal("用户意见", redone.HXGLYJ);
            Assert.Equal(2, All<ZPPUBGZDG_SJZG>().Count);
        }

        [Fact]
        public void SheetPrint_GroupsByPaperInFirstSeenOrderKeepingSheetOrder()
        {
            ZPPUBAUDGZDG c1 = MakePaper("C1");
            ZPPUBAUDGZDG b1 = Paper("B1", EnumXAFNoYes.No, null);
            ZPPUBAUDGZDGSheet c1a = Reload(c1).ZPPUBAUDGZDGSheets[0];
            ZPPUBAUDGZDGSheet c1b = Sheet(c1, "C1-2");
            ZPPUBAUDGZDGSheet b1a = Sheet(b1, "B1-1");
            // The selection order is c1b, b1a, then c1a.
            Window w = ShowList("ZPPUBAUDGZDGSheet_ListView_PLDYSel", typeof(ZPPUBAUDGZDGSheet), c1b, b1a, c1a);
            int before = Messages.Count;
            Assert.True(Run(w, "ZPPUBAUDGZDGSheetVC_PrintPre_SimpleAction"));
            // Papers are grouped in the order first seen, so C1 (through c1b) comes first, and
            // within a paper the sheets keep selection order, giving "C1-2,C1-1".
            Assert.Equal(new[] { "打印预览：C1 货币资金审定表 工作表：C1-2,C1-1", "打印预览：B1 B1底稿 工作表：B1-1" }, Messages.Skip(before));
        }
    }
}
