/*
 * Maintains the report list of ZPPUBGZDG_SJZG items for the current ZPPUBDBCWCX, with one item per
 * source record. Each working paper flagged ISRUBG becomes an audit-problem item, and each
 * ZPPUBAUDGZDGSJJY under a paper of that scope becomes an audit-suggestion item. On activation the
 * list is built automatically if no items exist yet, and the reload action rebuilds it with
 * overwrite on, refreshing the text from the sources. Both paths run ZPPUBGZDG_SJZG_ALL_Pro in a
 * separate object space and then refresh the view. A second action passes the current item's
 * ZPPUBDBCWCX to the external routine ZPPUBGZDGSJZG_CX.
 */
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
            // The controller is bound by object type rather than view id, so every list view of
            // ZPPUBGZDG_SJZG gets both actions.
            this.TargetObjectType = typeof(ZPPUBGZDG_SJZG);
        }

        protected override void OnActivated()
        {
            base.OnActivated();
            // criteriaSJZGstr is set here and read by ZPPUBGZDG_SJZG_ALL_Pro, so OnActivated must
            // run before that method is called.
            criteriaSJZGstr = string.Format("[ZPPUBDBCWCX]='{0}' ", GVar.SVar.CurrentZPPUBDBCWCXOid);
            // The automatic build happens only when the scope has no items at all; once one item
            // exists, newly flagged papers appear only through the reload action.
            if (!ZPUtilsSession.Count_Exist(((XPObjectSpace)(this.View.ObjectSpace)).Session, typeof(ZPPUBGZDG_SJZG), criteriaSJZGstr))
            {
                if (ZPPUBGZDG_SJZG_ALL_Pro(false))
                {
                    // The view is refreshed only when the build wrote something, so the view's
                    // object space picks up data committed in the other object space.
                    this.View.ObjectSpace.Refresh();
                }
            }
        }

        public bool ZPPUBGZDG_SJZG_ALL_Pro(bool boolReDo)
        {

            bool retValue = false;
            // A separate object space keeps these writes apart from the view's, and its commits
            // reach the view only after the caller refreshes.
            DevExpress.ExpressApp.IObjectSpace tmpObjectSpace = this.Application.CreateObjectSpace();
            string strF;

            XPCollection<ZPPUBGZDG_SJZG> listZPPUBGZDG_SJZG = new XPCollection<ZPPUBGZDG_SJZG>(((XPObjectSpace)(tmpObjectSpace)).Session, CriteriaOperator.Parse(criteriaSJZGstr));
            ZPPUBGZDG_SJZG curZPPUBGZDG_SJZG;

            // Maps each SrcOid to its existing item, keeping the first loaded item when a SrcOid
            // repeats. Items with an empty SrcOid are neither mapped nor counted for SeqId.
            Dictionary<string, ZPPUBGZDG_SJZG> curZPPUBGZDG_SJZGs = new Dictionary<string, ZPPUBGZDG_SJZG>();
            string SrcOid = string.Empty;
            UInt32 maxseqid = 0;
            foreach (ZPPUBGZDG_SJZG tmpZPPUBGZDG_SJZG in listZPPUBGZDG_SJZG)
            {
                SrcOid = tmpZPPUBGZDG_SJZG.SrcOid;
                if (!string.IsNullOrEmpty(SrcOid))
                {
                    if (!curZPPUBGZDG_SJZGs.ContainsKey(SrcOid))
                    {
                        curZPPUBGZDG_SJZGs.Add(SrcOid, tmpZPPUBGZDG_SJZG);
                    }
                    if (tmpZPPUBGZDG_SJZG.SeqId > maxseqid)
                    {
                        maxseqid = tmpZPPUBGZDG_SJZG.SeqId;
                    }
                }
            }
            // New items are numbered after the highest existing SeqId: existing values 3 and 7
            // give new items 8, 9 and so on, and with no items the numbering starts at 1.
            maxseqid++;

            strF = string.Format("ZPPUBDBCWCX='{0}' && ISRUBG=true", GVar.SVar.CurrentZPPUBDBCWCXOid);
            XPCollection<ZPPUBAUDGZDG> listZPPUBAUDGZDG = new XPCollection<ZPPUBAUDGZDG>(((XPObjectSpace)(tmpObjectSpace)).Session, CriteriaOperator.Parse(strF));
            foreach (ZPPUBAUDGZDG tmpZPPUBAUDGZDG in listZPPUBAUDGZDG)
            {
                SrcOid = tmpZPPUBAUDGZDG.Oid.ToString();
                if (!curZPPUBGZDG_SJZGs.ContainsKey(SrcOid))
                {
                    curZPPUBGZDG_SJZG = tmpObjectSpace.CreateObject<ZPPUBGZDG_SJZG>();
                    curZPPUBGZDG_SJZG.SJZGFL = EnumSJZGFL.审计问题;
                    curZPPUBGZDG_SJZG.SrcOid = SrcOid;
                    curZPPUBGZDG_SJZGs.Add(SrcOid, curZPPUBGZDG_SJZG);
                    curZPPUBGZDG_SJZG.SeqId = maxseqid;
                    maxseqid++;
                }
                else
                {
                    curZPPUBGZDG_SJZG = curZPPUBGZDG_SJZGs[SrcOid];
                    // Without boolReDo, existing items are left untouched, so automatic builds
                    // only add items for new sources.
                    if (!boolReDo)
                    {
                        continue;
                    }
                }
                curZPPUBGZDG_SJZG.Name = tmpZPPUBAUDGZDG.Name;
                curZPPUBGZDG_SJZG.FGZY = tmpZPPUBAUDGZDG.FGZY;
                curZPPUBGZDG_SJZG.WGWJJE = tmpZPPUBAUDGZDG.WGWJJE;
                // HXGLYJ is filled only while it is empty, so a value edited on the item survives
                // even a reload with boolReDo.
                if (string.IsNullOrEmpty(curZPPUBGZDG_SJZG.HXGLYJ))
                {
                    curZPPUBGZDG_SJZG.HXGLYJ = tmpZPPUBAUDGZDG.HXGLYJ;
                }
                retValue = true;
                // Changes are committed for each source record, so items written before a failure
                // are already saved.
                tmpObjectSpace.CommitChanges();
            }

            // Suggestions are scoped through their parent paper's ZPPUBDBCWCX and, unlike
            // problems, are not filtered by ISRUBG.
            strF = string.Format("ZPPUBAUDGZDG.ZPPUBDBCWCX='{0}'", GVar.SVar.CurrentZPPUBDBCWCXOid);
            XPCollection<ZPPUBAUDGZDGSJJY> listZPPUBAUDGZDGSJJY = new XPCollection<ZPPUBAUDGZDGSJJY>(((XPObjectSpace)(tmpObjectSpace)).Session, CriteriaOperator.Parse(strF));
            foreach (ZPPUBAUDGZDGSJJY tmpZPPUBAUDGZDGSJJY in listZPPUBAUDGZDGSJJY)
            {
                SrcOid = tmpZPPUBAUDGZDGSJJY.Oid.ToString();
                if (!curZPPUBGZDG_SJZGs.ContainsKey(SrcOid))
                {
                    curZPPUBGZDG_SJZG = tmpObjectSpace.CreateObject<ZPPUBGZDG_SJZG>();
                    curZPPUBGZDG_SJZG.SJZGFL = EnumSJZGFL.审计建议;
                    curZPPUBGZDG_SJZG.SrcOid = SrcOid;
                    curZPPUBGZDG_SJZG.SeqId = maxseqid;
                    maxseqid++;
                    curZPPUBGZDG_SJZGs.Add(SrcOid, curZPPUBGZDG_SJZG);
                }
                else
                {
                    curZPPUBGZDG_SJZG = curZPPUBGZDG_SJZGs[SrcOid];
                    if (!boolReDo)
                    {
                        continue;
                    }
                }
                curZPPUBGZDG_SJZG.Name = tmpZPPUBAUDGZDGSJJY.Name;
                // SJWT takes the suggestion's HXGLYJ and falls back to its SJWT when that is
                // empty; on reload this overwrites any edited SJWT.
                curZPPUBGZDG_SJZG.SJWT = tmpZPPUBAUDGZDGSJJY.HXGLYJ;
                if (string.IsNullOrEmpty(curZPPUBGZDG_SJZG.SJWT))
                {
                    curZPPUBGZDG_SJZG.SJWT = tmpZPPUBAUDGZDGSJJY.SJWT;
                }
                tmpObjectSpace.CommitChanges();
                retValue = true;
            }

            tmpObjectSpace.CommitChanges();
            // Returns true when at least one item was created or updated, and false when every
            // source was already mapped and boolReDo was false.
            return retValue;
        }

        private void ZPPUBGZDG_SJZG_LVVC_SimpleAction_Execute(object sender, SimpleActionExecuteEventArgs e)
        {
            // The return value is ignored, and the view is refreshed either way.
            this.ZPPUBGZDG_SJZG_ALL_Pro(true);
            this.View.ObjectSpace.Refresh();
        }

        string criteriaSJZGstr;
        private void ZPPUBGZDG_SJZG_TAODA_SimpleAction_Execute(object sender, SimpleActionExecuteEventArgs e)
        {
            // This action sets no selection requirement, so there may be no current object; both
            // null checks end silently.
            ZPPUBGZDG_SJZG currentObj = (ZPPUBGZDG_SJZG)ZPUtilsCore.CurrentObj(this.View);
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
