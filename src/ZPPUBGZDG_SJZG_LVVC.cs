using DevExpress.ExpressApp;
using DevExpress.ExpressApp.Actions;
using DevExpress.ExpressApp.Xpo;
using System;
using System.ComponentModel;
using DevExpress.Xpo;
using DevExpress.Data.Filtering;
using System.Collections.Generic;

namespace pellavel.Module.pub
{
    /// <summary>
    /// Controller for the follow-up issue list. It builds list rows from papers marked for the
    /// report and from their ZPPUBAUDGZDGSJJY records, then offers a print action.
    /// </summary>
    public class ZPPUBGZDG_SJZG_LVVC : DevExpress.ExpressApp.ViewController
    {
        private DevExpress.ExpressApp.Actions.SimpleAction ZPPUBGZDG_SJZG_LVVC_SimpleAction;
        private DevExpress.ExpressApp.Actions.SimpleAction ZPPUBGZDG_SJZG_TAODA_SimpleAction;

        public ZPPUBGZDG_SJZG_LVVC()
        {
            this.ZPPUBGZDG_SJZG_LVVC_SimpleAction = new DevExpress.ExpressApp.Actions.SimpleAction(this.Container);
            this.ZPPUBGZDG_SJZG_LVVC_SimpleAction.Caption = "重新读取底稿问题(仅入报告)";
            this.ZPPUBGZDG_SJZG_LVVC_SimpleAction.Category = "ZPTool6";
            this.ZPPUBGZDG_SJZG_LVVC_SimpleAction.Id = " ZPPUBGZDG_SJZG_LVVC_SimpleAction";
            this.ZPPUBGZDG_SJZG_LVVC_SimpleAction.ImageName = "重新6";
            this.ZPPUBGZDG_SJZG_LVVC_SimpleAction.PaintStyle = DevExpress.ExpressApp.Templates.ActionItemPaintStyle.Image;
            this.ZPPUBGZDG_SJZG_LVVC_SimpleAction.Execute += new DevExpress.ExpressApp.Actions.SimpleActionExecuteEventHandler(this.ZPPUBGZDG_SJZG_LVVC_SimpleAction_Execute);
            this.RegisterActions(this.ZPPUBGZDG_SJZG_LVVC_SimpleAction);

            this.ZPPUBGZDG_SJZG_TAODA_SimpleAction = new DevExpress.ExpressApp.Actions.SimpleAction(this.Container);
            this.ZPPUBGZDG_SJZG_TAODA_SimpleAction.Caption = "清单套打";
            this.ZPPUBGZDG_SJZG_TAODA_SimpleAction.Category = "ZPTool6";
            this.ZPPUBGZDG_SJZG_TAODA_SimpleAction.Id = " ZPPUBGZDG_SJZG_TAODA_SimpleAction";
            this.ZPPUBGZDG_SJZG_TAODA_SimpleAction.ImageName = "excel2";
            this.ZPPUBGZDG_SJZG_TAODA_SimpleAction.PaintStyle = DevExpress.ExpressApp.Templates.ActionItemPaintStyle.Image;
            this.ZPPUBGZDG_SJZG_TAODA_SimpleAction.Execute += new DevExpress.ExpressApp.Actions.SimpleActionExecuteEventHandler(this.ZPPUBGZDG_SJZG_TAODA_SimpleAction_Execute);
            this.RegisterActions(this.ZPPUBGZDG_SJZG_TAODA_SimpleAction);

            this.TargetViewType = DevExpress.ExpressApp.ViewType.ListView;
            this.TypeOfView = typeof(DevExpress.ExpressApp.ListView);
            this.TargetObjectType = typeof(ZPPUBGZDG_SJZG);
        }

        protected override void OnActivated()
        {
            base.OnActivated();
            // The filter is built before the existence check and kept in a field.
            // ZPPUBGZDG_SJZG_ALL_Pro reads it, so that method must not run before OnActivated.
            criteriaSJZGstr = string.Format("[ZPPUBDBCWCX]='{0}' ", GVar.SVar.CurrentZPPUBDBCWCXOid);
            if (!ZPUtilsSession.Count_Exist(((XPObjectSpace)(this.View.ObjectSpace)).Session, typeof(ZPPUBGZDG_SJZG), criteriaSJZGstr))
            {
                // The list is filled automatically only when it has no rows for the current
                // ZPPUBDBCWCX. A view refresh follows only if rows were actually written.
                if (ZPPUBGZDG_SJZG_ALL_Pro(false))
                {
                    this.View.ObjectSpace.Refresh();
                }
            }
        }

        /// <summary>
        /// This works in its own object space and commits there, then the caller refreshes the view
        /// to see the result. With boolReDo false, existing rows are left alone and only new
        /// sources are added. With true, existing rows get their fields overwritten. Returns true
        /// only if at least one row was created or updated.
        /// </summary>
        public bool ZPPUBGZDG_SJZG_ALL_Pro(bool boolReDo)
        {

            bool retValue = false;
            DevExpress.ExpressApp.IObjectSpace iospXY2 = this.Application.CreateObjectSpace();
            string siffer;

            XPCollection<ZPPUBGZDG_SJZG> lst00 = new XPCollection<ZPPUBGZDG_SJZG>(((XPObjectSpace)(iospXY2)).Session, CriteriaOperator.Parse(criteriaSJZGstr));
            ZPPUBGZDG_SJZG newStats;

            Dictionary<string, ZPPUBGZDG_SJZG> LstCurrentObj = null;
            LstCurrentObj = new Dictionary<string, ZPPUBGZDG_SJZG>();
            string SrcOid = string.Empty;
            UInt32 maxseqid = 0;
            // This indexes existing rows by SrcOid and finds the highest SeqId. Rows with an empty
            // SrcOid are skipped in both steps. New rows then number on from max+1. For example,
            // with existing SeqIds 3 and 7, new rows get 8, 9 and so on.
            foreach (ZPPUBGZDG_SJZG newCriteriaCpl in lst00)
            {
                SrcOid = newCriteriaCpl.SrcOid;
                if (!string.IsNullOrEmpty(SrcOid))
                {
                    if (!LstCurrentObj.ContainsKey(SrcOid))
                    {
                        // For a duplicate SrcOid, only the first row is kept, so later duplicates
                        // are never updated.
                        LstCurrentObj.Add(SrcOid, newCriteriaCpl);
                    }
                    if (newCriteriaCpl.SeqId > maxseqid)
                    {
                        maxseqid = newCriteriaCpl.SeqId;
                    }
                }
            }
            maxseqid++;

            siffer = string.Format("ZPPUBDBCWCX='{0}' && ISRUBG=true", GVar.SVar.CurrentZPPUBDBCWCXOid);
            XPCollection<ZPPUBAUDGZDG> lst01 = new XPCollection<ZPPUBAUDGZDG>(((XPObjectSpace)(iospXY2)).Session, CriteriaOperator.Parse(siffer));
            foreach (ZPPUBAUDGZDG newCriteria01 in lst01)
            {
                SrcOid = ((ZPLiteBase)newCriteria01).Oid.ToString();
                if (!LstCurrentObj.ContainsKey(SrcOid))
                {
                    newStats = iospXY2.CreateObject<ZPPUBGZDG_SJZG>();
                    newStats.SJZGFL = ((EnumSJZGFL)(0));
                    newStats.SrcOid = SrcOid;
                    LstCurrentObj.Add(SrcOid, newStats);
                    // The SrcOid is added to the dictionary as soon as the row is made. A source
                    // met again later in the same run updates this row instead of making a second
                    // one.
                    newStats.SeqId = maxseqid;
                    maxseqid++;
                }
                else
                {
                    newStats = LstCurrentObj[SrcOid];
                    if (!boolReDo)
                    {
                        continue;
                    }
                }
                newStats.Name = newCriteria01.Name;
                newStats.FGZY = newCriteria01.FGZY;
                newStats.WGWJJE = newCriteria01.WGWJJE;
                // HXGLYJ is filled only when empty, so text the user edited survives a redo.
                if (string.IsNullOrEmpty(newStats.HXGLYJ))
                {
                    newStats.HXGLYJ = newCriteria01.HXGLYJ;
                }
                retValue = true;
                // Commits per record, so rows already written stay saved if a later record fails.
                iospXY2.CommitChanges();
            }

            // These records are selected through their parent paper's ZPPUBDBCWCX, not through the
            // ISRUBG flag.
            siffer = string.Format("ZPPUBAUDGZDG.ZPPUBDBCWCX='{0}'", GVar.SVar.CurrentZPPUBDBCWCXOid);
            XPCollection<ZPPUBAUDGZDGSJJY> lst20 = new XPCollection<ZPPUBAUDGZDGSJJY>(((XPObjectSpace)(iospXY2)).Session, CriteriaOperator.Parse(siffer));
            foreach (ZPPUBAUDGZDGSJJY newCriteria20 in lst20)
            {
                SrcOid = ((ZPLiteBase)newCriteria20).Oid.ToString();
                if (!LstCurrentObj.ContainsKey(SrcOid))
                {
                    newStats = iospXY2.CreateObject<ZPPUBGZDG_SJZG>();
                    newStats.SJZGFL = ((EnumSJZGFL)(206));
                    newStats.SrcOid = SrcOid;
                    newStats.SeqId = maxseqid;
                    maxseqid++;
                    LstCurrentObj.Add(SrcOid, newStats);
                }
                else
                {
                    newStats = LstCurrentObj[SrcOid];
                    if (!boolReDo)
                    {
                        continue;
                    }
                }
                newStats.Name = newCriteria20.Name;
                // HXGLYJ takes priority for the issue text. SJWT is the fallback when HXGLYJ is
                // empty. This overwrites whatever the row held before.
                newStats.SJWT = newCriteria20.HXGLYJ;
                if (string.IsNullOrEmpty(newStats.SJWT))
                {
                    newStats.SJWT = newCriteria20.SJWT;
                }
                iospXY2.CommitChanges();
                retValue = true;
            }

            iospXY2.CommitChanges();
            return retValue;
        }

        /// <summary>
        /// A manual reread always runs in overwrite mode, then reloads the view's own object space.
        /// </summary>
        private void ZPPUBGZDG_SJZG_LVVC_SimpleAction_Execute(object sender, SimpleActionExecuteEventArgs e)
        {
            this.ZPPUBGZDG_SJZG_ALL_Pro(true);
            this.View.ObjectSpace.Refresh();
        }

        string criteriaSJZGstr;
        private void ZPPUBGZDG_SJZG_TAODA_SimpleAction_Execute(object sender, SimpleActionExecuteEventArgs e)
        {
            ZPPUBGZDG_SJZG currentObj = (ZPPUBGZDG_SJZG)ZPUtilsCore.CurrentObj(this.View);
            // This needs a current row with a ZPPUBDBCWCX set; otherwise it returns silently.
            if (ZPUtilsCore.ZPTestObjNull(currentObj))
            {
                return;
            }
            if (ZPUtilsCore.ZPTestObjNull(currentObj.ZPPUBDBCWCX))
            {
                return;
            }
            ZPUtilsFun.ZP_GetObject(DevExpress.ExpressApp.Utils.EnumDll.DLL_ZPApply_ZPHR, "ZPPUBGZDGSJZG_CX", currentObj.ZPPUBDBCWCX);
        }

    }
}
