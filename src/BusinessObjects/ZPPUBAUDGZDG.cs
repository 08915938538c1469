using System;
using System.IO;
using DevExpress.Xpo;

namespace pellavel.Module.pub
{
    /// <summary>
    /// An audit working paper (底稿) of a project and account book, usually made from a template
    /// item, holding its document file, its sheets, its findings and its review state.
    /// </summary>
    public class ZPPUBAUDGZDG : ZPPUBBZDJSHBase
    {
        public ZPPUBAUDGZDG(Session session) : base(session)
        {
        }

        /// <summary>
        /// A new paper belongs to the current project, account book and period.
        /// </summary>
        public override void AfterConstruction()
        {
            base.AfterConstruction();
            ZPPUBDBCWCX = Session.GetObjectByKey<ZPPUBDBCWCX>(GVar.SVar.CurrentZPPUBDBCWCXOid);
            ZPAUDAccountBookOid = GVar.SVar.CurrentZPAUDAccountBookOid.ToString();
            ZPAUDAccountBookName = GVar.SVar.CWbookName;
            Year = GVar.SVar.ZPAUDAccountEndYear;
            End_Month = GVar.SVar.ZPAUDAccountEndMonth;
            DGSX = EnumDGSX.AllDG;
        }

        public ZPPUBDBCWCX ZPPUBDBCWCX
        {
            get { return GetPropertyValue<ZPPUBDBCWCX>("ZPPUBDBCWCX"); }
            set { SetPropertyValue("ZPPUBDBCWCX", value); }
        }

        public string ZPAUDAccountBookOid
        {
            get { return GetPropertyValue<string>("ZPAUDAccountBookOid"); }
            set { SetPropertyValue("ZPAUDAccountBookOid", value); }
        }

        public string ZPAUDAccountBookName
        {
            get { return GetPropertyValue<string>("ZPAUDAccountBookName"); }
            set { SetPropertyValue("ZPAUDAccountBookName", value); }
        }

        public UInt16 Year
        {
            get { return GetPropertyValue<UInt16>("Year"); }
            set { SetPropertyValue("Year", value); }
        }

        public UInt16 End_Month
        {
            get { return GetPropertyValue<UInt16>("End_Month"); }
            set { SetPropertyValue("End_Month", value); }
        }

        public EnumAudDGJZRQ AudDGJZRQ
        {
            get { return GetPropertyValue<EnumAudDGJZRQ>("AudDGJZRQ"); }
            set { SetPropertyValue("AudDGJZRQ", value); }
        }

        /// <summary>
        /// Index number (索引号).
        /// </summary>
        public string Code
        {
            get { return GetPropertyValue<string>("Code"); }
            set { SetPropertyValue("Code", value); }
        }

        public string Name
        {
            get { return GetPropertyValue<string>("Name"); }
            set { SetPropertyValue("Name", value); }
        }

        /// <summary>
        /// Paper category; it picks the detail views the paper opens in.
        /// </summary>
        public EnumDGSX DGSX
        {
            get { return GetPropertyValue<EnumDGSX>("DGSX"); }
            set { SetPropertyValue("DGSX", value); }
        }

        public string DGCategory
        {
            get { return GetPropertyValue<string>("DGCategory"); }
            set { SetPropertyValue("DGCategory", value); }
        }

        public EnumDocType SelDocType
        {
            get { return GetPropertyValue<EnumDocType>("SelDocType"); }
            set { SetPropertyValue("SelDocType", value); }
        }

        public ZPPUBDocFileData File
        {
            get { return GetPropertyValue<ZPPUBDocFileData>("File"); }
            set { SetPropertyValue("File", value); }
        }

        public ZPPUBGZDGTPLItem ZPPUBGZDGTPLItem
        {
            get { return GetPropertyValue<ZPPUBGZDGTPLItem>("ZPPUBGZDGTPLItem"); }
            set { SetPropertyValue("ZPPUBGZDGTPLItem", value); }
        }

        /// <summary>
        /// Whether the paper was found to hold figures.
        /// </summary>
        public EnumAudDGSFYS AudDGSFYS
        {
            get { return GetPropertyValue<EnumAudDGSFYS>("AudDGSFYS"); }
            set { SetPropertyValue("AudDGSFYS", value); }
        }

        /// <summary>
        /// Whether the finding goes into the audit report (入报告).
        /// </summary>
        public EnumXAFNoYes ISRUBG
        {
            get { return GetPropertyValue<EnumXAFNoYes>("ISRUBG"); }
            set { SetPropertyValue("ISRUBG", value); }
        }

        /// <summary>
        /// Issue classification; its severity drives the penalty totals.
        /// </summary>
        public ZPPUBNKCPTreeMX WTFL
        {
            get { return GetPropertyValue<ZPPUBNKCPTreeMX>("WTFL"); }
            set { SetPropertyValue("WTFL", value); }
        }

        /// <summary>
        /// Issue heading (问题大类).
        /// </summary>
        public string WTDL
        {
            get { return GetPropertyValue<string>("WTDL"); }
            set { SetPropertyValue("WTDL", value); }
        }

        /// <summary>
        /// Issue title (问题小类).
        /// </summary>
        public string WTXL
        {
            get { return GetPropertyValue<string>("WTXL"); }
            set { SetPropertyValue("WTXL", value); }
        }

        /// <summary>
        /// Finding (审计问题).
        /// </summary>
        public string SJWT
        {
            get { return GetPropertyValue<string>("SJWT"); }
            set { SetPropertyValue("SJWT", value); }
        }

        /// <summary>
        /// Audit conclusion.
        /// </summary>
        public string FXWT
        {
            get { return GetPropertyValue<string>("FXWT"); }
            set { SetPropertyValue("FXWT", value); }
        }

        /// <summary>
        /// Cited regulations.
        /// </summary>
        public string FGZY
        {
            get { return GetPropertyValue<string>("FGZY"); }
            set { SetPropertyValue("FGZY", value); }
        }

        /// <summary>
        /// Management's opinion on the finding.
        /// </summary>
        public string HXGLYJ
        {
            get { return GetPropertyValue<string>("HXGLYJ"); }
            set { SetPropertyValue("HXGLYJ", value); }
        }

        /// <summary>
        /// Amount involved in the violation.
        /// </summary>
        public decimal WGWJJE
        {
            get { return GetPropertyValue<decimal>("WGWJJE"); }
            set { SetPropertyValue("WGWJJE", value); }
        }

        /// <summary>
        /// Penalty points (扣罚).
        /// </summary>
        public UInt32 KFNC
        {
            get { return GetPropertyValue<UInt32>("KFNC"); }
            set { SetPropertyValue("KFNC", value); }
        }

        [Association("ZPPUBAUDGZDG-ZPPUBAUDGZDGSheets")]
        public XPCollection<ZPPUBAUDGZDGSheet> ZPPUBAUDGZDGSheets
        {
            get { return GetCollection<ZPPUBAUDGZDGSheet>("ZPPUBAUDGZDGSheets"); }
        }

        [Association("ZPPUBAUDGZDG-ZPPUBAUDGZDG_SJCGs")]
        public XPCollection<ZPPUBAUDGZDG_SJCG> ZPPUBAUDGZDG_SJCGs
        {
            get { return GetCollection<ZPPUBAUDGZDG_SJCG>("ZPPUBAUDGZDG_SJCGs"); }
        }

        [Association("ZPPUBAUDGZDG-ZPPUBAUDGZDGFiles")]
        public XPCollection<ZPPUBAUDGZDGFile> ZPPUBAUDGZDGFiles
        {
            get { return GetCollection<ZPPUBAUDGZDGFile>("ZPPUBAUDGZDGFiles"); }
        }

        /// <summary>
        /// Papers this one is linked to (a conclusion paper to its evidence papers).
        /// </summary>
        [Association("ZPPUBAUDGZDG-ZPPUBAUDGZDGGLs")]
        public XPCollection<ZPPUBAUDGZDG_ZPPUBAUDGZDGGL> ZPPUBAUDGZDGGLs
        {
            get { return GetCollection<ZPPUBAUDGZDG_ZPPUBAUDGZDGGL>("ZPPUBAUDGZDGGLs"); }
        }

        /// <summary>
        /// Fills from the template item what the paper does not have yet: code, name, category,
        /// document type with a copy of the template's file (to be calculated) and one sheet row
        /// per template sheet. A code or name set before stays.
        /// </summary>
        public void UpdateMasterMember()
        {
            ZPPUBGZDGTPLItem tpl = ZPPUBGZDGTPLItem;
            if (string.IsNullOrEmpty(Code))
            {
                Code = tpl.Code;
            }
            if (string.IsNullOrEmpty(Name))
            {
                Name = tpl.Name;
            }
            if (DGSX == EnumDGSX.AllDG)
            {
                DGSX = tpl.DGSX;
            }
            if (File == null)
            {
                SelDocType = tpl.SelDocType;
                if (tpl.File != null)
                {
                    ZPPUBDocFileData fd = new ZPPUBDocFileData(Session);
                    fd.FileName = tpl.File.FileName;
                    fd.DocType = tpl.File.DocType;
                    fd.Content = tpl.File.Content == null ? null : (byte[])tpl.File.Content.Clone();
                    fd.CalOK = false;
                    File = fd;
                }
            }
            if (ZPPUBAUDGZDGSheets.Count == 0)
            {
                foreach (ZPPUBGZDGTPLItemSheet tplSheet in tpl.ZPPUBGZDGTPLItemSheets)
                {
                    ZPPUBAUDGZDGSheet sheet = new ZPPUBAUDGZDGSheet(Session);
                    sheet.Code = tplSheet.Code;
                    sheet.SheetName = tplSheet.SheetName;
                    ZPPUBAUDGZDGSheets.Add(sheet);
                }
            }
        }

        /// <summary>
        /// Takes the document type, and the name when empty, from the attached file.
        /// </summary>
        public void UpdateFileData()
        {
            SelDocType = File.DocType;
            if (string.IsNullOrEmpty(Name))
            {
                Name = Path.GetFileNameWithoutExtension(File.FileName);
            }
        }

        /// <summary>
        /// Gathers the findings of the linked papers into this paper's finding, one per line.
        /// </summary>
        public void Cal_GZDGGL_SJWT()
        {
            string s = string.Empty;
            foreach (ZPPUBAUDGZDG_ZPPUBAUDGZDGGL gl in ZPPUBAUDGZDGGLs)
            {
                if (gl.LJZPPUBAUDGZDG != null && !string.IsNullOrEmpty(gl.LJZPPUBAUDGZDG.SJWT))
                {
                    if (s.Length > 0)
                    {
                        s += "\r\n";
                    }
                    s += gl.LJZPPUBAUDGZDG.SJWT;
                }
            }
            SJWT = s;
        }

        public override string ToString()
        {
            return Code + " " + Name;
        }
    }

    /// <summary>
    /// A worksheet of a paper's Excel file.
    /// </summary>
    public class ZPPUBAUDGZDGSheet : ZPLiteBase
    {
        public ZPPUBAUDGZDGSheet(Session session) : base(session)
        {
        }

        [Association("ZPPUBAUDGZDG-ZPPUBAUDGZDGSheets")]
        public ZPPUBAUDGZDG ZPPUBAUDGZDG
        {
            get { return GetPropertyValue<ZPPUBAUDGZDG>("ZPPUBAUDGZDG"); }
            set { SetPropertyValue("ZPPUBAUDGZDG", value); }
        }

        public string Code
        {
            get { return GetPropertyValue<string>("Code"); }
            set { SetPropertyValue("Code", value); }
        }

        public string SheetName
        {
            get { return GetPropertyValue<string>("SheetName"); }
            set { SetPropertyValue("SheetName", value); }
        }
    }

    /// <summary>
    /// An audit indicator item attached to a paper. A new row belongs to the paper being worked
    /// on (GVar.SVar.CurrentZPPUBAUDGZDGOid).
    /// </summary>
    public class ZPPUBAUDGZDG_SJCG : ZPLiteBase
    {
        public ZPPUBAUDGZDG_SJCG(Session session) : base(session)
        {
        }

        public override void AfterConstruction()
        {
            base.AfterConstruction();
            ZPPUBAUDGZDG = Session.GetObjectByKey<ZPPUBAUDGZDG>(GVar.SVar.CurrentZPPUBAUDGZDGOid);
        }

        [Association("ZPPUBAUDGZDG-ZPPUBAUDGZDG_SJCGs")]
        public ZPPUBAUDGZDG ZPPUBAUDGZDG
        {
            get { return GetPropertyValue<ZPPUBAUDGZDG>("ZPPUBAUDGZDG"); }
            set { SetPropertyValue("ZPPUBAUDGZDG", value); }
        }

        public ZPPUBSJCGZBMB ZPPUBSJCGZBMB
        {
            get { return GetPropertyValue<ZPPUBSJCGZBMB>("ZPPUBSJCGZBMB"); }
            set { SetPropertyValue("ZPPUBSJCGZBMB", value); }
        }

        public ZPPUBSJCGZBMBItem ZPPUBSJCGZBMBItem
        {
            get { return GetPropertyValue<ZPPUBSJCGZBMBItem>("ZPPUBSJCGZBMBItem"); }
            set { SetPropertyValue("ZPPUBSJCGZBMBItem", value); }
        }
    }

    /// <summary>
    /// An attachment of a paper.
    /// </summary>
    public class ZPPUBAUDGZDGFile : ZPLiteBase
    {
        public ZPPUBAUDGZDGFile(Session session) : base(session)
        {
        }

        [Association("ZPPUBAUDGZDG-ZPPUBAUDGZDGFiles")]
        public ZPPUBAUDGZDG ZPPUBAUDGZDG
        {
            get { return GetPropertyValue<ZPPUBAUDGZDG>("ZPPUBAUDGZDG"); }
            set { SetPropertyValue("ZPPUBAUDGZDG", value); }
        }
    }

    /// <summary>
    /// An audit suggestion (审计建议) of a paper.
    /// </summary>
    public class ZPPUBAUDGZDGSJJY : ZPLiteBase
    {
        public ZPPUBAUDGZDGSJJY(Session session) : base(session)
        {
        }

        public ZPPUBAUDGZDG ZPPUBAUDGZDG
        {
            get { return GetPropertyValue<ZPPUBAUDGZDG>("ZPPUBAUDGZDG"); }
            set { SetPropertyValue("ZPPUBAUDGZDG", value); }
        }

        public string Name
        {
            get { return GetPropertyValue<string>("Name"); }
            set { SetPropertyValue("Name", value); }
        }

        public string SJWT
        {
            get { return GetPropertyValue<string>("SJWT"); }
            set { SetPropertyValue("SJWT", value); }
        }

        public string HXGLYJ
        {
            get { return GetPropertyValue<string>("HXGLYJ"); }
            set { SetPropertyValue("HXGLYJ", value); }
        }
    }

    /// <summary>
    /// Marks a class whose rows link to working papers, so that the link action serves its nested
    /// lists.
    /// </summary>
    public interface ISupportZPPUBAUDGZDGESEL
    {
    }

    /// <summary>
    /// A link from a paper to another paper.
    /// </summary>
    public class ZPPUBAUDGZDG_ZPPUBAUDGZDGGL : ZPLiteBase, ISupportZPPUBAUDGZDGESEL
    {
        public ZPPUBAUDGZDG_ZPPUBAUDGZDGGL(Session session) : base(session)
        {
        }

        [Association("ZPPUBAUDGZDG-ZPPUBAUDGZDGGLs")]
        public ZPPUBAUDGZDG ZPPUBAUDGZDG
        {
            get { return GetPropertyValue<ZPPUBAUDGZDG>("ZPPUBAUDGZDG"); }
            set { SetPropertyValue("ZPPUBAUDGZDG", value); }
        }

        /// <summary>
        /// The linked paper.
        /// </summary>
        public ZPPUBAUDGZDG LJZPPUBAUDGZDG
        {
            get { return GetPropertyValue<ZPPUBAUDGZDG>("LJZPPUBAUDGZDG"); }
            set { SetPropertyValue("LJZPPUBAUDGZDG", value); }
        }
    }

    /// <summary>
    /// A stored document: its name, bytes and type.
    /// </summary>
    public class ZPPUBDocFileData : ZPLiteBase
    {
        public ZPPUBDocFileData(Session session) : base(session)
        {
        }

        public string FileName
        {
            get { return GetPropertyValue<string>("FileName"); }
            set { SetPropertyValue("FileName", value); }
        }

        public byte[] Content
        {
            get { return GetPropertyValue<byte[]>("Content"); }
            set { SetPropertyValue("Content", value); }
        }

        public EnumDocType DocType
        {
            get { return GetPropertyValue<EnumDocType>("DocType"); }
            set { SetPropertyValue("DocType", value); }
        }

        /// <summary>
        /// Whether the Excel background calculation has been done on the file.
        /// </summary>
        public bool CalOK
        {
            get { return GetPropertyValue<bool>("CalOK"); }
            set { SetPropertyValue("CalOK", value); }
        }

        /// <summary>
        /// Type name of the object the document belongs to.
        /// </summary>
        public string SrcTypeName
        {
            get { return GetPropertyValue<string>("SrcTypeName"); }
            set { SetPropertyValue("SrcTypeName", value); }
        }

        /// <summary>
        /// Type name and Oid of the template the document is printed on.
        /// </summary>
        public string TaoDaMBTypeName
        {
            get { return GetPropertyValue<string>("TaoDaMBTypeName"); }
            set { SetPropertyValue("TaoDaMBTypeName", value); }
        }

        public string ZPPUBGZDGTPLBaseClassOid
        {
            get { return GetPropertyValue<string>("ZPPUBGZDGTPLBaseClassOid"); }
            set { SetPropertyValue("ZPPUBGZDGTPLBaseClassOid", value); }
        }

        /// <summary>
        /// Keeps the name and the bytes from the stream's position to its end.
        /// </summary>
        public void LoadFromStream(string fileName, Stream stream)
        {
            MemoryStream ms = new MemoryStream();
            stream.CopyTo(ms);
            FileName = fileName;
            Content = ms.ToArray();
        }
    }

    /// <summary>
    /// Issue classification (内控测评 tree item) with its severity.
    /// </summary>
    public class ZPPUBNKCPTreeMX : ZPLiteBase
    {
        public ZPPUBNKCPTreeMX(Session session) : base(session)
        {
        }

        public string Code
        {
            get { return GetPropertyValue<string>("Code"); }
            set { SetPropertyValue("Code", value); }
        }

        public EnumXAFNKCP QWWT
        {
            get { return GetPropertyValue<EnumXAFNKCP>("QWWT"); }
            set { SetPropertyValue("QWWT", value); }
        }
    }

    /// <summary>
    /// A row of the project's follow-up list (整改跟踪), made from a reported finding or a
    /// suggestion (SrcOid) of the current project.
    /// </summary>
    public class ZPPUBGZDG_SJZG : ZPLiteBase
    {
        public ZPPUBGZDG_SJZG(Session session) : base(session)
        {
        }

        public override void AfterConstruction()
        {
            base.AfterConstruction();
            ZPPUBDBCWCX = Session.GetObjectByKey<ZPPUBDBCWCX>(GVar.SVar.CurrentZPPUBDBCWCXOid);
        }

        public ZPPUBDBCWCX ZPPUBDBCWCX
        {
            get { return GetPropertyValue<ZPPUBDBCWCX>("ZPPUBDBCWCX"); }
            set { SetPropertyValue("ZPPUBDBCWCX", value); }
        }

        public string SrcOid
        {
            get { return GetPropertyValue<string>("SrcOid"); }
            set { SetPropertyValue("SrcOid", value); }
        }

        public UInt32 SeqId
        {
            get { return GetPropertyValue<UInt32>("SeqId"); }
            set { SetPropertyValue("SeqId", value); }
        }

        public EnumSJZGFL SJZGFL
        {
            get { return GetPropertyValue<EnumSJZGFL>("SJZGFL"); }
            set { SetPropertyValue("SJZGFL", value); }
        }

        public string Name
        {
            get { return GetPropertyValue<string>("Name"); }
            set { SetPropertyValue("Name", value); }
        }

        public string SJWT
        {
            get { return GetPropertyValue<string>("SJWT"); }
            set { SetPropertyValue("SJWT", value); }
        }

        public string FGZY
        {
            get { return GetPropertyValue<string>("FGZY"); }
            set { SetPropertyValue("FGZY", value); }
        }

        public decimal WGWJJE
        {
            get { return GetPropertyValue<decimal>("WGWJJE"); }
            set { SetPropertyValue("WGWJJE", value); }
        }

        public string HXGLYJ
        {
            get { return GetPropertyValue<string>("HXGLYJ"); }
            set { SetPropertyValue("HXGLYJ", value); }
        }
    }
}
