/*
 * Declares the XAF modules of the ERP. zperpaudDBModule lists every business class the audit
 * database module exports, and its views come from the embedded Model.xafml. The core and shared
 * modules add nothing of their own.
 */
using System;
using System.Collections.Generic;
using DevExpress.ExpressApp;

namespace pellavel.Module.pub
{
    /// <summary>
    /// The ERP's core module.
    /// </summary>
    public sealed class pellavelCoreModule : ModuleBase
    {
    }

    /// <summary>
    /// The audit database module: declares the business classes; its model views come from the
    /// assembly's embedded Model.xafml.
    /// </summary>
    public sealed class zperpaudDBModule : ModuleBase
    {
        /// <summary>
        /// This override replaces the base implementation, so exactly these types are declared by
        /// the module, including the abstract bases ZPLiteBase and ZPPUBBZDJSHBase. A new business
        /// class must be added here to be declared by this module.
        /// </summary>
        protected override IEnumerable<Type> GetDeclaredExportedTypes()
        {
            return new Type[] {
                typeof(ZPLiteBase),
                typeof(ZPPUBBZDJSHBase),
                typeof(ZPPUBMyUser),
                typeof(ZPPUBAUDGZDG),
                typeof(ZPPUBAUDGZDGSheet),
                typeof(ZPPUBAUDGZDG_SJCG),
                typeof(ZPPUBAUDGZDGFile),
                typeof(ZPPUBAUDGZDGSJJY),
                typeof(ZPPUBAUDGZDG_ZPPUBAUDGZDGGL),
                typeof(ZPPUBDocFileData),
                typeof(ZPPUBNKCPTreeMX),
                typeof(ZPPUBGZDG_SJZG),
                typeof(ZPPUBGZDGTPLMaster),
                typeof(ZPPUBGZDGTPLItemGroup),
                typeof(ZPPUBGZDGTPLItemGroupItem),
                typeof(ZPPUBGZDGTPLItem),
                typeof(ZPPUBGZDGTPLItemSheet),
                typeof(ZPPUBGZDGTPLItemSheetCol),
                typeof(ZPPUBMBGroup),
                typeof(ZPPUBCWJKFXDGGroup),
                typeof(ZPPUBCWJKFXDGGroupItem),
                typeof(ZPPUBSJCGZBMB),
                typeof(ZPPUBSJCGZBMBItem),
                typeof(ZPPUBDBCWCX),
                typeof(ZPPUBDBCWCXZGQKNC),
                typeof(ZPPUBXMZYxmflMaster),
                typeof(ZPAUDAccountBook),
                typeof(ZPAUDVoucherSubject),
                typeof(ZPPUBParaOther),
                typeof(ZPPUBSignClass),
                typeof(ZPPUBInputFileExcel),
                typeof(ZPPUBNewToDo)
            };
        }
    }
}

namespace pellavel.Module
{
    /// <summary>
    /// The ERP's shared module.
    /// </summary>
    public sealed class zperpshareModule : DevExpress.ExpressApp.ModuleBase
    {
    }
}
