/*
 * Holds the template model that working papers are made from. A template set (master) owns item
 * groups through an XPO association, and each group owns group items that set a SeqId and a
 * quick-create flag and point at a template item. A template item holds its code, name, category,
 * document type and file, and owns sheets, which own column mappings for reading external files.
 * Template combinations (ZPPUBMBGroup) point at a set, and an account book picks a combination.
 * Risk groups and indicator templates follow the same owner-and-items shape. Only the associations
 * keep their two ends in step; the plain references are kept by whoever sets them.
 */
using System;
using DevExpress.Xpo;

namespace pellavel.Module.pub
{
    /// <summary>
    /// A set of working-paper templates, in groups.
    /// </summary>
    public class ZPPUBGZDGTPLMaster : ZPLiteBase
    {
        public ZPPUBGZDGTPLMaster(Session session) : base(session)
        {
        }

        /// <summary>
        /// XPO pairs this collection with ZPPUBGZDGTPLItemGroup.ZPPUBGZDGTPLMaster through the
        /// identical association name. Setting a group's master therefore also adds the group to
        /// this collection, and renaming only one side breaks the link.
        /// </summary>
        [Association("ZPPUBGZDGTPLMaster-ZPPUBGZDGTPLItemGroups")]
        public XPCollection<ZPPUBGZDGTPLItemGroup> ZPPUBGZDGTPLItemGroups
        {
            get { return GetCollection<ZPPUBGZDGTPLItemGroup>("ZPPUBGZDGTPLItemGroups"); }
        }
    }

    /// <summary>
    /// A group of template items of a template set.
    /// </summary>
    public class ZPPUBGZDGTPLItemGroup : ZPLiteBase
    {
        public ZPPUBGZDGTPLItemGroup(Session session) : base(session)
        {
        }

        [Association("ZPPUBGZDGTPLMaster-ZPPUBGZDGTPLItemGroups")]
        public ZPPUBGZDGTPLMaster ZPPUBGZDGTPLMaster
        {
            get { return GetPropertyValue<ZPPUBGZDGTPLMaster>("ZPPUBGZDGTPLMaster"); }
            set { SetPropertyValue("ZPPUBGZDGTPLMaster", value); }
        }

        public string Name
        {
            get { return GetPropertyValue<string>("Name"); }
            set { SetPropertyValue("Name", value); }
        }

        /// <summary>
        /// The XPCollection returned by GetCollection is not sorted by SeqId on its own, so any
        /// ordering by it has to be asked for.
        /// </summary>
        public UInt32 SeqId
        {
            get { return GetPropertyValue<UInt32>("SeqId"); }
            set { SetPropertyValue("SeqId", value); }
        }

        /// <summary>
        /// How many of the group's items are quick-create (KJDG) items.
        /// </summary>
        public int KJDGCount
        {
            // The count is worked out afresh on each read by walking the group's items, which
            // loads them from the session. For the group that Program builds, both items have KJDG
            // true, so it gives 2; an empty group gives 0.
            get
            {
                int n = 0;
                foreach (ZPPUBGZDGTPLItemGroupItem item in ZPPUBGZDGTPLItemGroupItems)
                {
                    if (item.KJDG)
                    {
                        n++;
                    }
                }
                return n;
            }
        }

        [Association("ZPPUBGZDGTPLItemGroup-ZPPUBGZDGTPLItemGroupItems")]
        public XPCollection<ZPPUBGZDGTPLItemGroupItem> ZPPUBGZDGTPLItemGroupItems
        {
            get { return GetCollection<ZPPUBGZDGTPLItemGroupItem>("ZPPUBGZDGTPLItemGroupItems"); }
        }
    }

    /// <summary>
    /// A place of a template item in a group.
    /// </summary>
    public class ZPPUBGZDGTPLItemGroupItem : ZPLiteBase
    {
        public ZPPUBGZDGTPLItemGroupItem(Session session) : base(session)
        {
        }

        /// <summary>
        /// This is the reference end of the group-to-items association; setting it adds this object
        /// to the group's ZPPUBGZDGTPLItemGroupItems.
        /// </summary>
        [Association("ZPPUBGZDGTPLItemGroup-ZPPUBGZDGTPLItemGroupItems")]
        public ZPPUBGZDGTPLItemGroup ZPPUBGZDGTPLItemGroup
        {
            get { return GetPropertyValue<ZPPUBGZDGTPLItemGroup>("ZPPUBGZDGTPLItemGroup"); }
            set { SetPropertyValue("ZPPUBGZDGTPLItemGroup", value); }
        }

        public UInt32 SeqId
        {
            get { return GetPropertyValue<UInt32>("SeqId"); }
            set { SetPropertyValue("SeqId", value); }
        }

        /// <summary>
        /// Offered for quick creation (快捷底稿).
        /// </summary>
        public bool KJDG
        {
            get { return GetPropertyValue<bool>("KJDG"); }
            set { SetPropertyValue("KJDG", value); }
        }

        /// <summary>
        /// A plain reference with no association, so the item keeps no list of its placements, and
        /// nothing here stops several group items from pointing at the same item.
        /// </summary>
        public ZPPUBGZDGTPLItem IncludeZPPUBGZDGTPLItem
        {
            get { return GetPropertyValue<ZPPUBGZDGTPLItem>("IncludeZPPUBGZDGTPLItem"); }
            set { SetPropertyValue("IncludeZPPUBGZDGTPLItem", value); }
        }
    }

    /// <summary>
    /// A working-paper template: code, name, category, document and sheets.
    /// </summary>
    public class ZPPUBGZDGTPLItem : ZPLiteBase
    {
        public ZPPUBGZDGTPLItem(Session session) : base(session)
        {
        }

        /// <summary>
        /// Also a plain reference, not tied to the groups the item sits in. Program copies it from
        /// the group's master, and nothing keeps the two in step afterwards.
        /// </summary>
        public ZPPUBGZDGTPLMaster ZPPUBGZDGTPLMaster
        {
            get { return GetPropertyValue<ZPPUBGZDGTPLMaster>("ZPPUBGZDGTPLMaster"); }
            set { SetPropertyValue("ZPPUBGZDGTPLMaster", value); }
        }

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

        public EnumDGSX DGSX
        {
            get { return GetPropertyValue<EnumDGSX>("DGSX"); }
            set { SetPropertyValue("DGSX", value); }
        }

        /// <summary>
        /// Program sets this and the file's DocType to the same value; they are separate fields and
        /// can differ if set apart.
        /// </summary>
        public EnumDocType SelDocType
        {
            get { return GetPropertyValue<EnumDocType>("SelDocType"); }
            set { SetPropertyValue("SelDocType", value); }
        }

        /// <summary>
        /// The file record is a separate object, so the item and its file are two rows; Program
        /// creates one for each item.
        /// </summary>
        public ZPPUBDocFileData File
        {
            get { return GetPropertyValue<ZPPUBDocFileData>("File"); }
            set { SetPropertyValue("File", value); }
        }

        /// <summary>
        /// Repeats allowed: quick creation makes a new paper every time.
        /// </summary>
        public bool YXCF
        {
            get { return GetPropertyValue<bool>("YXCF"); }
            set { SetPropertyValue("YXCF", value); }
        }

        /// <summary>
        /// Account codes the template reads.
        /// </summary>
        public string SelKmdm
        {
            get { return GetPropertyValue<string>("SelKmdm"); }
            set { SetPropertyValue("SelKmdm", value); }
        }

        /// <summary>
        /// Sheets are linked by association, so setting ZPPUBGZDGTPLItemSheet.ZPPUBGZDGTPLItem adds
        /// the sheet here, as Program does for sheet C1-1.
        /// </summary>
        [Association("ZPPUBGZDGTPLItem-ZPPUBGZDGTPLItemSheets")]
        public XPCollection<ZPPUBGZDGTPLItemSheet> ZPPUBGZDGTPLItemSheets
        {
            get { return GetCollection<ZPPUBGZDGTPLItemSheet>("ZPPUBGZDGTPLItemSheets"); }
        }
    }

    /// <summary>
    /// A worksheet of a template, with the rows and columns an external file is read into.
    /// </summary>
    public class ZPPUBGZDGTPLItemSheet : ZPLiteBase
    {
        public ZPPUBGZDGTPLItemSheet(Session session) : base(session)
        {
        }

        [Association("ZPPUBGZDGTPLItem-ZPPUBGZDGTPLItemSheets")]
        public ZPPUBGZDGTPLItem ZPPUBGZDGTPLItem
        {
            get { return GetPropertyValue<ZPPUBGZDGTPLItem>("ZPPUBGZDGTPLItem"); }
            set { SetPropertyValue("ZPPUBGZDGTPLItem", value); }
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

        /// <summary>
        /// First row read (1-based).
        /// </summary>
        public int QSRow
        {
            get { return GetPropertyValue<int>("QSRow"); }
            set { SetPropertyValue("QSRow", value); }
        }

        /// <summary>
        /// Last row read, when positive.
        /// </summary>
        public int ZZRow
        {
            get { return GetPropertyValue<int>("ZZRow"); }
            set { SetPropertyValue("ZZRow", value); }
        }

        /// <summary>
        /// End marker text.
        /// </summary>
        public string JZZF
        {
            get { return GetPropertyValue<string>("JZZF"); }
            set { SetPropertyValue("JZZF", value); }
        }

        /// <summary>
        /// Each sheet owns its column mappings through this association.
        /// </summary>
        [Association("ZPPUBGZDGTPLItemSheet-ZPPUBGZDGTPLItemSheetCols")]
        public XPCollection<ZPPUBGZDGTPLItemSheetCol> ZPPUBGZDGTPLItemSheetCols
        {
            get { return GetCollection<ZPPUBGZDGTPLItemSheetCol>("ZPPUBGZDGTPLItemSheetCols"); }
        }
    }

    /// <summary>
    /// Maps a column of an external file (ExcelCol, 1-based) to a column of the sheet (ExcelColDY).
    /// </summary>
    public class ZPPUBGZDGTPLItemSheetCol : ZPLiteBase
    {
        public ZPPUBGZDGTPLItemSheetCol(Session session) : base(session)
        {
        }

        [Association("ZPPUBGZDGTPLItemSheet-ZPPUBGZDGTPLItemSheetCols")]
        public ZPPUBGZDGTPLItemSheet ZPPUBGZDGTPLItemSheet
        {
            get { return GetPropertyValue<ZPPUBGZDGTPLItemSheet>("ZPPUBGZDGTPLItemSheet"); }
            set { SetPropertyValue("ZPPUBGZDGTPLItemSheet", value); }
        }

        /// <summary>
        /// For example, ExcelCol 3 with ExcelColDY 5 reads the external file's third column into
        /// the sheet's fifth column. Both fields are UInt16, so neither can go above 65535.
        /// </summary>
        public UInt16 ExcelCol
        {
            get { return GetPropertyValue<UInt16>("ExcelCol"); }
            set { SetPropertyValue("ExcelCol", value); }
        }

        public UInt16 ExcelColDY
        {
            get { return GetPropertyValue<UInt16>("ExcelColDY"); }
            set { SetPropertyValue("ExcelColDY", value); }
        }
    }

    /// <summary>
    /// A template combination; an account book uses one, and it names its template set.
    /// </summary>
    public class ZPPUBMBGroup : ZPLiteBase
    {
        public ZPPUBMBGroup(Session session) : base(session)
        {
        }

        /// <summary>
        /// A plain reference, so several combinations may share one template set; Program links
        /// book → combination → set this way.
        /// </summary>
        public ZPPUBGZDGTPLMaster ZPPUBGZDGTPLMaster
        {
            get { return GetPropertyValue<ZPPUBGZDGTPLMaster>("ZPPUBGZDGTPLMaster"); }
            set { SetPropertyValue("ZPPUBGZDGTPLMaster", value); }
        }
    }

    /// <summary>
    /// A risk group (财务监控风险底稿组) whose template items are made into papers together.
    /// </summary>
    public class ZPPUBCWJKFXDGGroup : ZPLiteBase
    {
        public ZPPUBCWJKFXDGGroup(Session session) : base(session)
        {
        }

        /// <summary>
        /// The group owns its items through this association, so setting an item's
        /// ZPPUBCWJKFXDGGroup adds the item here.
        /// </summary>
        [Association("ZPPUBCWJKFXDGGroup-ZPPUBCWJKFXDGGroupItems")]
        public XPCollection<ZPPUBCWJKFXDGGroupItem> ZPPUBCWJKFXDGGroupItems
        {
            get { return GetCollection<ZPPUBCWJKFXDGGroupItem>("ZPPUBCWJKFXDGGroupItems"); }
        }
    }

    /// <summary>
    /// An entry of a risk group: like ZPPUBGZDGTPLItemGroupItem, it points at a template item and
    /// carries a quick-create flag, but it has no SeqId.
    /// </summary>
    public class ZPPUBCWJKFXDGGroupItem : ZPLiteBase
    {
        public ZPPUBCWJKFXDGGroupItem(Session session) : base(session)
        {
        }

        [Association("ZPPUBCWJKFXDGGroup-ZPPUBCWJKFXDGGroupItems")]
        public ZPPUBCWJKFXDGGroup ZPPUBCWJKFXDGGroup
        {
            get { return GetPropertyValue<ZPPUBCWJKFXDGGroup>("ZPPUBCWJKFXDGGroup"); }
            set { SetPropertyValue("ZPPUBCWJKFXDGGroup", value); }
        }

        public bool KJDG
        {
            get { return GetPropertyValue<bool>("KJDG"); }
            set { SetPropertyValue("KJDG", value); }
        }

        public ZPPUBGZDGTPLItem IncludeZPPUBGZDGTPLItem
        {
            get { return GetPropertyValue<ZPPUBGZDGTPLItem>("IncludeZPPUBGZDGTPLItem"); }
            set { SetPropertyValue("IncludeZPPUBGZDGTPLItem", value); }
        }
    }

    /// <summary>
    /// An audit indicator template (审计成果指标模版) with its items.
    /// </summary>
    public class ZPPUBSJCGZBMB : ZPLiteBase
    {
        public ZPPUBSJCGZBMB(Session session) : base(session)
        {
        }

        /// <summary>
        /// Indicator items are linked to their template only by this association; they carry no
        /// fields of their own.
        /// </summary>
        [Association("ZPPUBSJCGZBMB-ZPPUBSJCGZBMBItems")]
        public XPCollection<ZPPUBSJCGZBMBItem> ZPPUBSJCGZBMBItems
        {
            get { return GetCollection<ZPPUBSJCGZBMBItem>("ZPPUBSJCGZBMBItems"); }
        }
    }

    public class ZPPUBSJCGZBMBItem : ZPLiteBase
    {
        public ZPPUBSJCGZBMBItem(Session session) : base(session)
        {
        }

        [Association("ZPPUBSJCGZBMB-ZPPUBSJCGZBMBItems")]
        public ZPPUBSJCGZBMB ZPPUBSJCGZBMB
        {
            get { return GetPropertyValue<ZPPUBSJCGZBMB>("ZPPUBSJCGZBMB"); }
            set { SetPropertyValue("ZPPUBSJCGZBMB", value); }
        }
    }
}
