/*
 * Controls the review (复核) workflow on detail views of ZPPUBAUDGZDG records. OnActivated reads the
 * current user's review level for the view's type into XAFSHQX, puts that level into the captions
 * of the pass and reject actions, and shows those two actions only when the view qualifies. The
 * pass and reject handlers first store the current object in curZPPUBBZDJSHBase, then run
 * ZPPUBBZDJSHBase_Test_Pro, which reads that field. They then apply a status through
 * ZPUtilsXaf.ZPPUBBZDJSHBase_Pro with the cached level, commit, and mark two tables for refresh.
 * The other two actions recompute the summary of a report detail and pass the record to an
 * external routine.
 */
using System;
using DevExpress.Data.Filtering;
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.Actions;
using DevExpress.ExpressApp.Editors;
using DevExpress.ExpressApp.SystemModule;
using DevExpress.ExpressApp.Xpo;
using DevExpress.Xpo;

namespace pellavel.Module.pub
{
    public partial class ZPPUBAUDGZDG_FHDVVC : ViewController
    {
        /// <summary>
        /// Only valid after a pass or reject handler assigns it, so ZPPUBBZDJSHBase_Test_Pro must
        /// not run before that assignment.
        /// </summary>
        ZPPUBBZDJSHBase curZPPUBBZDJSHBase;
        /// <summary>
        /// Cached once per activation and reused by both status handlers, so they act with the
        /// level read when the view opened.
        /// </summary>
        EnumXAFSHQX XAFSHQX;
        Type linkType = typeof(ZPPUBAUDGZDG);

        public ZPPUBAUDGZDG_FHDVVC()
        {
            InitializeComponent();
            RegisterActions(components);
            // Together with the designer's DetailView setting, this limits the controller to
            // detail views of ZPPUBAUDGZDG.
            TargetObjectType = typeof(ZPPUBAUDGZDG);
        }

        protected override void OnActivated()
        {
            base.OnActivated();
            XAFSHQX = ZPUtilsCore.Get_XM_SHQ_QX(this.View.ObjectTypeInfo.Type);
            // Relies on the enum's order: any value above _无权限 counts as having a review level.
            if (XAFSHQX > EnumXAFSHQX._无权限)
            {
                // "一" is the default for any level not matched below; for example _三级14 yields the
                // caption "三级复核-通过".
                string name = "一";
                if (XAFSHQX == EnumXAFSHQX._二级10)
                {
                    name = "二";
                }
                else if (XAFSHQX == EnumXAFSHQX._三级14)
                {
                    name = "三";
                }
                else if (XAFSHQX == EnumXAFSHQX._四级18)
                {
                    name = "四";
                }
                ZPPUBAUDGZDG_FHDVVC_TongYi_SimpleAction.Caption = name + "级复核-通过";
                ZPPUBAUDGZDG_FHDVVC_TuiHui_SimpleAction.Caption = name + "级复核-驳回";
            }

            // For example, a non-query view with Id "X_FH" and level _二级10 shows both actions; the
            // same view with Id "X" hides them.
            bool vi = !ZPUtilsCore.Test_QueryView(this.View) && (XAFSHQX > EnumXAFSHQX._无权限 && this.View.Id.EndsWith("_FH"));
            ZPPUBAUDGZDG_FHDVVC_TuiHui_SimpleAction.Active.SetItemValue("ZPEnaled", vi);
            ZPPUBAUDGZDG_FHDVVC_TongYi_SimpleAction.Active.SetItemValue("ZPEnaled", vi);
        }


        /// <summary>
        /// Returns true to block the action, and shows the error itself.
        /// </summary>
        private bool ZPPUBBZDJSHBase_Test_Pro()
        {
            // Enforced only when the ISDGTJ flag is set and the view's Tag is the exact Type
            // object of the audit project class; otherwise nothing is checked.
            if (ZPUtilsCore.Get_ZPPUBSignClass(((XPObjectSpace)this.View.ObjectSpace).Session).ISDGTJ && this.View.Tag != null)
            {
                Type ty = ZPUtilsEnum.ZPGetClassType(EnumClass._审计项目120);
                if (ty != null && this.View.Tag == (object)ty)
                {
                    // Only records already submitted (_已提交4) or already reviewed (_复核完成8) may
                    // proceed.
                    if (curZPPUBBZDJSHBase.AUDDGZT != EnumAUDDGZT._已提交4 && curZPPUBBZDJSHBase.AUDDGZT != EnumAUDDGZT._复核完成8)
                    {
                        ZPUtilsCore.ZPShowErrMessage("必须先提交");
                        return true;
                    }
                }
            }
            return false;
        }

        private void ZPPUBAUDGZDG_FHDVVC_TongYi_SimpleAction_Execute(object sender, SimpleActionExecuteEventArgs e)
        {
            curZPPUBBZDJSHBase = (ZPPUBBZDJSHBase)ZPUtilsCore.CurrentObj(this.View);
            if (ZPUtilsCore.ZPTestObjNull(curZPPUBBZDJSHBase))
            {
                return;
            }
            if (ZPPUBBZDJSHBase_Test_Pro())
            {
                return;
            }

            // Loads the user through the view's own object space, so the status routine works on
            // an object from the space that is committed next.
            ZPPUBMyUser user = this.View.ObjectSpace.GetObjectByKey<ZPPUBMyUser>(DevExpress.ExpressApp.SecuritySystem.CurrentUserId);
            ZPUtilsXaf.ZPPUBBZDJSHBase_Pro(curZPPUBBZDJSHBase, user, XAFSHQX, EnumAUDDGZT._复核完成8);
            this.View.ObjectSpace.CommitChanges();

            // Refreshes this record's table and the audit project table, so both show the new
            // status.
            ZPUtilsCore.SetRefreshTable(linkType);

            Type type = ZPUtilsEnum.ZPGetClassType(EnumClass._审计项目120);
            ZPUtilsCore.SetRefreshTable(type);

        }

        private void ZPPUBAUDGZDG_FHDVVC_TuiHui_SimpleAction_Execute(object sender, SimpleActionExecuteEventArgs e)
        {
            curZPPUBBZDJSHBase = (ZPPUBBZDJSHBase)ZPUtilsCore.CurrentObj(this.View);
            if (ZPUtilsCore.ZPTestObjNull(curZPPUBBZDJSHBase))
            {
                return;
            }
            if (ZPPUBBZDJSHBase_Test_Pro())
            {
                return;
            }

            ZPPUBMyUser user = this.View.ObjectSpace.GetObjectByKey<ZPPUBMyUser>(DevExpress.ExpressApp.SecuritySystem.CurrentUserId);
            // Same steps as the pass handler, but sets _复核驳回12 instead of _复核完成8.
            ZPUtilsXaf.ZPPUBBZDJSHBase_Pro(curZPPUBBZDJSHBase, user, XAFSHQX, EnumAUDDGZT._复核驳回12);
            this.View.ObjectSpace.CommitChanges();

            ZPUtilsCore.SetRefreshTable(linkType);

            Type type = ZPUtilsEnum.ZPGetClassType(EnumClass._审计项目120);
            ZPUtilsCore.SetRefreshTable(type);
        }

        private void ZPPUBAUDGZDG_FHDVVC_SJWT_SimpleAction_Execute(object sender, SimpleActionExecuteEventArgs e)
        {
            ZPPUBAUDGZDG obj = (ZPPUBAUDGZDG)ZPUtilsCore.CurrentObj(this.View);
            if (ZPUtilsCore.ZPTestObjNull(obj))
            {
                return;
            }
            // Only report detail kinds 4 and 6 are recomputed; any other kind does nothing, with
            // no message.
            if (obj.DGSX == EnumDGSX._报告明细4 || obj.DGSX == EnumDGSX._报告明细6)
            {
                // Compares the creator's key with the current user id as strings, so only the
                // creator can recompute.
                if (ZPUtilsCore.ZPObjToString(obj.CreateUser.Oid) == DevExpress.ExpressApp.SecuritySystem.CurrentUserId.ToString())
                {
                    obj.Cal_GZDGGL_SJWT();
                    this.View.ObjectSpace.CommitChanges();
                }
            }
        }

        private void ZPPUBAUDGZDG_FHDVVC_ZDYFG_SimpleAction_Execute(object sender, SimpleActionExecuteEventArgs e)
        {
            ZPPUBAUDGZDG obj = (ZPPUBAUDGZDG)ZPUtilsCore.CurrentObj(this.View);
            // Calls the routine "Get_userlrfg" in the module selected by _audFG25 with the current
            // record; this handler commits nothing.
            ZPUtilsFun.ZP_GetObject(EnumDll._audFG25, "Get_userlrfg", obj);
        }

    }
}
