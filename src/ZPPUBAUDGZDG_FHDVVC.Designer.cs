namespace pellavel.Module.pub
{
    partial class ZPPUBAUDGZDG_FHDVVC
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ZPPUBAUDGZDG_FHDVVC_TongYi_SimpleAction = new DevExpress.ExpressApp.Actions.SimpleAction(this.components);
            this.ZPPUBAUDGZDG_FHDVVC_TuiHui_SimpleAction = new DevExpress.ExpressApp.Actions.SimpleAction(this.components);
            this.ZPPUBAUDGZDG_FHDVVC_SJWT_SimpleAction = new DevExpress.ExpressApp.Actions.SimpleAction(this.components);
            this.ZPPUBAUDGZDG_FHDVVC_ZDYFG_SimpleAction = new DevExpress.ExpressApp.Actions.SimpleAction(this.components);

            //  ZPPUBAUDGZDG_FHDVVC_ZDYFG_SimpleAction
            //  
            this.ZPPUBAUDGZDG_FHDVVC_ZDYFG_SimpleAction.Caption = "引用用户法规";
            this.ZPPUBAUDGZDG_FHDVVC_ZDYFG_SimpleAction.Category = "ZPTool2";
            this.ZPPUBAUDGZDG_FHDVVC_ZDYFG_SimpleAction.Id = "ZPPUBAUDGZDG_FHDVVC_ZDYFG_SimpleAction";
            this.ZPPUBAUDGZDG_FHDVVC_ZDYFG_SimpleAction.ImageName = "法规2";
            this.ZPPUBAUDGZDG_FHDVVC_ZDYFG_SimpleAction.PaintStyle = DevExpress.ExpressApp.Templates.ActionItemPaintStyle.Image;
            this.ZPPUBAUDGZDG_FHDVVC_ZDYFG_SimpleAction.Shortcut = null;
            this.ZPPUBAUDGZDG_FHDVVC_ZDYFG_SimpleAction.Tag = null;
            this.ZPPUBAUDGZDG_FHDVVC_ZDYFG_SimpleAction.TargetViewId = "";
            this.ZPPUBAUDGZDG_FHDVVC_ZDYFG_SimpleAction.TypeOfView = null;
            this.ZPPUBAUDGZDG_FHDVVC_ZDYFG_SimpleAction.Execute += new DevExpress.ExpressApp.Actions.SimpleActionExecuteEventHandler(this.ZPPUBAUDGZDG_FHDVVC_ZDYFG_SimpleAction_Execute);
            //  
            // ZPPUBAUDGZDG_FHDVVC_SJWT_SimpleAction
            //  
            this.ZPPUBAUDGZDG_FHDVVC_SJWT_SimpleAction.Caption = "重新汇总";
            this.ZPPUBAUDGZDG_FHDVVC_SJWT_SimpleAction.Category = "ZPTool3";
            this.ZPPUBAUDGZDG_FHDVVC_SJWT_SimpleAction.ConfirmationMessage = "确认重新汇总：取证单-->审计小结-->报告？";
            this.ZPPUBAUDGZDG_FHDVVC_SJWT_SimpleAction.Id = "ZPPUBAUDGZDG_FHDVVC_SJWT_SimpleAction";
            this.ZPPUBAUDGZDG_FHDVVC_SJWT_SimpleAction.ImageName = "汇总";
            this.ZPPUBAUDGZDG_FHDVVC_SJWT_SimpleAction.PaintStyle = DevExpress.ExpressApp.Templates.ActionItemPaintStyle.Image;
            this.ZPPUBAUDGZDG_FHDVVC_SJWT_SimpleAction.Shortcut = null;
            this.ZPPUBAUDGZDG_FHDVVC_SJWT_SimpleAction.Tag = null;
            this.ZPPUBAUDGZDG_FHDVVC_SJWT_SimpleAction.TargetViewId = "";
            this.ZPPUBAUDGZDG_FHDVVC_SJWT_SimpleAction.ToolTip = "重新汇总：事项摘要说明到取证单或小结";
            this.ZPPUBAUDGZDG_FHDVVC_SJWT_SimpleAction.TypeOfView = null;
            this.ZPPUBAUDGZDG_FHDVVC_SJWT_SimpleAction.Execute += new DevExpress.ExpressApp.Actions.SimpleActionExecuteEventHandler(this.ZPPUBAUDGZDG_FHDVVC_SJWT_SimpleAction_Execute);
            //  
            // ZPPUBAUDGZDG_FHDVVC_TongYi_SimpleAction
            //  
            this.ZPPUBAUDGZDG_FHDVVC_TongYi_SimpleAction.Caption = "通过";
            this.ZPPUBAUDGZDG_FHDVVC_TongYi_SimpleAction.Category = "ZPTool5";
            this.ZPPUBAUDGZDG_FHDVVC_TongYi_SimpleAction.ConfirmationMessage = null;
            this.ZPPUBAUDGZDG_FHDVVC_TongYi_SimpleAction.Id = "ZPPUBAUDGZDG_FHDVVC_TongYi_SimpleAction";
            this.ZPPUBAUDGZDG_FHDVVC_TongYi_SimpleAction.ImageName = "检查3";
            this.ZPPUBAUDGZDG_FHDVVC_TongYi_SimpleAction.PaintStyle = DevExpress.ExpressApp.Templates.ActionItemPaintStyle.Image;
            this.ZPPUBAUDGZDG_FHDVVC_TongYi_SimpleAction.Shortcut = null;
            this.ZPPUBAUDGZDG_FHDVVC_TongYi_SimpleAction.Tag = null;
            this.ZPPUBAUDGZDG_FHDVVC_TongYi_SimpleAction.TargetObjectsCriteria = null;
            this.ZPPUBAUDGZDG_FHDVVC_TongYi_SimpleAction.TargetViewId = "";
            this.ZPPUBAUDGZDG_FHDVVC_TongYi_SimpleAction.ToolTip = "复核完成：通过或同意";
            this.ZPPUBAUDGZDG_FHDVVC_TongYi_SimpleAction.TypeOfView = null;
            this.ZPPUBAUDGZDG_FHDVVC_TongYi_SimpleAction.Execute += new DevExpress.ExpressApp.Actions.SimpleActionExecuteEventHandler(this.ZPPUBAUDGZDG_FHDVVC_TongYi_SimpleAction_Execute);
            //  
            // ZPPUBAUDGZDG_FHDVVC_TuiHui_SimpleAction
            //  
            this.ZPPUBAUDGZDG_FHDVVC_TuiHui_SimpleAction.Caption = "驳回";
            this.ZPPUBAUDGZDG_FHDVVC_TuiHui_SimpleAction.Category = "ZPTool5";
            this.ZPPUBAUDGZDG_FHDVVC_TuiHui_SimpleAction.ConfirmationMessage = null;
            this.ZPPUBAUDGZDG_FHDVVC_TuiHui_SimpleAction.Id = "ZPPUBAUDGZDG_FHDVVC_TuiHui_SimpleAction";
            this.ZPPUBAUDGZDG_FHDVVC_TuiHui_SimpleAction.ImageName = "执行5";
            this.ZPPUBAUDGZDG_FHDVVC_TuiHui_SimpleAction.PaintStyle = DevExpress.ExpressApp.Templates.ActionItemPaintStyle.Image;
            this.ZPPUBAUDGZDG_FHDVVC_TuiHui_SimpleAction.Shortcut = null;
            this.ZPPUBAUDGZDG_FHDVVC_TuiHui_SimpleAction.Tag = null;
            this.ZPPUBAUDGZDG_FHDVVC_TuiHui_SimpleAction.TargetObjectsCriteria = null;
            this.ZPPUBAUDGZDG_FHDVVC_TuiHui_SimpleAction.TargetViewId = "";
            this.ZPPUBAUDGZDG_FHDVVC_TuiHui_SimpleAction.ToolTip = "驳回：返回到编辑状态，重新修改";
            this.ZPPUBAUDGZDG_FHDVVC_TuiHui_SimpleAction.TypeOfView = null;
            this.ZPPUBAUDGZDG_FHDVVC_TuiHui_SimpleAction.Execute += new DevExpress.ExpressApp.Actions.SimpleActionExecuteEventHandler(this.ZPPUBAUDGZDG_FHDVVC_TuiHui_SimpleAction_Execute);
            //  
            // ZPPUBAUDGZDG_FHDVVC
            //  
            this.TargetViewType = DevExpress.ExpressApp.ViewType.DetailView;
            this.TypeOfView = typeof(DevExpress.ExpressApp.DetailView);
        }

        #endregion

        private DevExpress.ExpressApp.Actions.SimpleAction ZPPUBAUDGZDG_FHDVVC_TuiHui_SimpleAction;
        private DevExpress.ExpressApp.Actions.SimpleAction ZPPUBAUDGZDG_FHDVVC_TongYi_SimpleAction;
        private DevExpress.ExpressApp.Actions.SimpleAction ZPPUBAUDGZDG_FHDVVC_SJWT_SimpleAction;
        private DevExpress.ExpressApp.Actions.SimpleAction ZPPUBAUDGZDG_FHDVVC_ZDYFG_SimpleAction;
    }
}
