namespace DevExpress.ExpressApp.Utils
{
    /// <summary>
    /// Working-paper category (底稿属性). Each member but AllDG has a review view
    /// ZPPUBAUDGZDG_DetailView_&lt;member&gt;_FH.
    /// </summary>
    public enum EnumDGSX
    {
        AllDG = 0,
        QZD = 1,
        JL = 2,
        JLxg = 3,
        _报告明细4 = 4,
        JLDG = 5,
        _报告明细6 = 6,
        初稿 = 7,
        终稿 = 8,
        底稿详细循环表 = 9,
        量化复核表 = 10
    }

    /// <summary>
    /// The ERP's modules that functions are called in.
    /// </summary>
    public enum EnumDll
    {
        audDG = 1,
        DGContrl = 2,
        ZPExcel = 3,
        ZPOffice = 4,
        pellavel_aud_Contract = 5,
        DLL_ZPPubHR_ZPAud = 6,
        DLL_ZPApply_ZPHR = 7,
        _audFG25 = 25
    }

    public enum EnumPromptMessage
    {
        Info = 0,
        OneOK = 1
    }
}

namespace pellavel.Module.pub
{
    /// <summary>
    /// Review state of a paper. 编制完成 (prepared) is the submitted state _已提交4.
    /// </summary>
    public enum EnumAUDDGZT
    {
        未送签 = 0,
        已签字2 = 2,
        _已提交4 = 4,
        编制完成 = 4,
        _复核完成8 = 8,
        _复核驳回12 = 12,
        检查退回 = 16
    }

    /// <summary>
    /// Which date a paper is dated by.
    /// </summary>
    public enum EnumAudDGJZRQ
    {
        SaveRQ = 0,
        当前日期 = 1
    }

    public enum EnumAudDGSFYS
    {
        否 = 0,
        是 = 1
    }

    public enum EnumClass
    {
        _审计项目120 = 120
    }

    public enum EnumDefaultView
    {
        ListView = 0,
        DetailView = 1
    }

    /// <summary>
    /// Whether the evidence sheet (取证单) item shows, and as what.
    /// </summary>
    public enum EnumDisQZD
    {
        不显示 = 0,
        显示_虚拟函证 = 1
    }

    public enum EnumDocProMode
    {
        自检 = 0,
        审核 = 1,
        查看 = 2
    }

    /// <summary>
    /// Document type; Excel and excel are the same type.
    /// </summary>
    public enum EnumDocType
    {
        word = 0,
        Excel = 1,
        excel = 1
    }

    /// <summary>
    /// Excel toolbar mode of a document, by what the document belongs to.
    /// </summary>
    public enum EnumExcelBarMode
    {
        无 = 0,
        底稿 = 1
    }

    public enum EnumInputExcelLX
    {
        审计工作底稿_读取数据文件 = 0
    }

    public enum EnumNewToDoLY
    {
        审计底稿自动生成 = 0
    }

    public enum EnumRowColCZ
    {
        Down = 0
    }

    /// <summary>
    /// Source of a follow-up row: a reported finding or an audit suggestion.
    /// </summary>
    public enum EnumSJZGFL
    {
        审计问题 = 0,
        审计建议 = 206
    }

    /// <summary>
    /// Edition of the system.
    /// </summary>
    public enum EnumVersion
    {
        内审 = 0,
        政府采购 = 1,
        管理咨询 = 2,
        管理咨询1 = 3,
        项目云监督 = 4
    }

    /// <summary>
    /// Client kind.
    /// </summary>
    public enum EnumXAF
    {
        Win = 0,
        Web = 1
    }

    public enum EnumXAFDGBGMode
    {
        无 = 0,
        二维码签字 = 1
    }

    /// <summary>
    /// How a paper made from a file in memory is handled: dgfl opens it unsaved, WordDG saves it,
    /// ExcelDG saves and calculates it.
    /// </summary>
    public enum EnumXAFDGPro
    {
        ExcelDG = 0,
        WordDG = 1,
        dgfl = 2
    }

    /// <summary>
    /// Fixed records known by their Guid.
    /// </summary>
    public enum EnumXAFFixGuid
    {
        内控测评 = 0,
        审计底稿参考模版代码 = 1
    }

    /// <summary>
    /// Severity of an issue.
    /// </summary>
    public enum EnumXAFNKCP
    {
        轻微 = 0,
        一般 = 1,
        严重 = 2,
        极严重 = 3
    }

    public enum EnumXAFNoYes
    {
        No = 0,
        Yes = 1
    }

    /// <summary>
    /// Review level of a user, ordered.
    /// </summary>
    public enum EnumXAFSHQX
    {
        _无权限 = 0,
        _一级6 = 6,
        _二级10 = 10,
        _三级14 = 14,
        _四级18 = 18
    }

    /// <summary>
    /// How a view or document is shown.
    /// </summary>
    public enum EnumXAFWin
    {
        无显示 = 0,
        BS = 1,
        BSDel = 2,
        模态对话框 = 3,
        AUDFilterDialogAction = 4,
        DGFJ_ListView_NoEdit = 5,
        GZDGList_ListView = 6
    }

    /// <summary>
    /// How a project keeps its papers across its account books.
    /// </summary>
    public enum EnumXMDGGL
    {
        New = 0,
        同项目年度共账套 = 1,
        项目统一归档 = 2
    }

    /// <summary>
    /// Message texts.
    /// </summary>
    public enum EnumXXX
    {
        基础数据溢出试用授权数量 = 0
    }

    /// <summary>
    /// Module a navigation view belongs to.
    /// </summary>
    public enum AppEnumViewSSMK
    {
        公共 = 0,
        审计 = 1
    }
}
