using System;
using DevExpress.Xpo;

namespace pellavel.Module.pub
{
    /// <summary>
    /// An audit project (审计项目): how it files its papers, its classification, its penalty
    /// totals per severity and its rows of serious findings.
    /// </summary>
    public class ZPPUBDBCWCX : ZPLiteBase
    {
        public ZPPUBDBCWCX(Session session) : base(session)
        {
        }

        public string Name
        {
            get { return GetPropertyValue<string>("Name"); }
            set { SetPropertyValue("Name", value); }
        }

        /// <summary>
        /// How papers are kept: per account book, or filed under the project as a whole.
        /// </summary>
        public EnumXMDGGL XMDGGL
        {
            get { return GetPropertyValue<EnumXMDGGL>("XMDGGL"); }
            set { SetPropertyValue("XMDGGL", value); }
        }

        public ZPPUBXMZYxmflMaster ZPPUBXMZYxmflMaster
        {
            get { return GetPropertyValue<ZPPUBXMZYxmflMaster>("ZPPUBXMZYxmflMaster"); }
            set { SetPropertyValue("ZPPUBXMZYxmflMaster", value); }
        }

        /// <summary>
        /// Penalty totals: minor, ordinary, serious, very serious.
        /// </summary>
        public UInt32 KFQWei
        {
            get { return GetPropertyValue<UInt32>("KFQWei"); }
            set { SetPropertyValue("KFQWei", value); }
        }

        public UInt32 KFYYB
        {
            get { return GetPropertyValue<UInt32>("KFYYB"); }
            set { SetPropertyValue("KFYYB", value); }
        }

        public UInt32 KFYZYB
        {
            get { return GetPropertyValue<UInt32>("KFYZYB"); }
            set { SetPropertyValue("KFYZYB", value); }
        }

        public UInt32 KFJYZ
        {
            get { return GetPropertyValue<UInt32>("KFJYZ"); }
            set { SetPropertyValue("KFJYZ", value); }
        }

        [Association("ZPPUBDBCWCX-ZPPUBDBCWCXZGQKNCs")]
        public XPCollection<ZPPUBDBCWCXZGQKNC> ZPPUBDBCWCXZGQKNCs
        {
            get { return GetCollection<ZPPUBDBCWCXZGQKNC>("ZPPUBDBCWCXZGQKNCs"); }
        }
    }

    /// <summary>
    /// A serious finding of a project, keyed by the paper it comes from (ZPPUBNKCPTreeMX);
    /// NBBZ marks a row whose paper no longer has a serious finding.
    /// </summary>
    public class ZPPUBDBCWCXZGQKNC : ZPLiteBase
    {
        public ZPPUBDBCWCXZGQKNC(Session session) : base(session)
        {
        }

        [Association("ZPPUBDBCWCX-ZPPUBDBCWCXZGQKNCs")]
        public ZPPUBDBCWCX ZPPUBDBCWCX
        {
            get { return GetPropertyValue<ZPPUBDBCWCX>("ZPPUBDBCWCX"); }
            set { SetPropertyValue("ZPPUBDBCWCX", value); }
        }

        public Guid ZPPUBNKCPTreeMX
        {
            get { return GetPropertyValue<Guid>("ZPPUBNKCPTreeMX"); }
            set { SetPropertyValue("ZPPUBNKCPTreeMX", value); }
        }

        public bool NBBZ
        {
            get { return GetPropertyValue<bool>("NBBZ"); }
            set { SetPropertyValue("NBBZ", value); }
        }

        public string Code
        {
            get { return GetPropertyValue<string>("Code"); }
            set { SetPropertyValue("Code", value); }
        }

        /// <summary>
        /// Content of the finding.
        /// </summary>
        public string WTNY
        {
            get { return GetPropertyValue<string>("WTNY"); }
            set { SetPropertyValue("WTNY", value); }
        }

        public string REMARK
        {
            get { return GetPropertyValue<string>("REMARK"); }
            set { SetPropertyValue("REMARK", value); }
        }
    }

    /// <summary>
    /// A project classification (项目分类); it names the Oid of its template group.
    /// </summary>
    public class ZPPUBXMZYxmflMaster : ZPLiteBase
    {
        public ZPPUBXMZYxmflMaster(Session session) : base(session)
        {
        }

        public Guid ZPPUBGZDGTPLItemGroup
        {
            get { return GetPropertyValue<Guid>("ZPPUBGZDGTPLItemGroup"); }
            set { SetPropertyValue("ZPPUBGZDGTPLItemGroup", value); }
        }
    }

    /// <summary>
    /// An account book (账套) and the template combination it uses.
    /// </summary>
    public class ZPAUDAccountBook : ZPLiteBase
    {
        public ZPAUDAccountBook(Session session) : base(session)
        {
        }

        public string Name
        {
            get { return GetPropertyValue<string>("Name"); }
            set { SetPropertyValue("Name", value); }
        }

        public ZPPUBMBGroup ZPPUBMBGroup
        {
            get { return GetPropertyValue<ZPPUBMBGroup>("ZPPUBMBGroup"); }
            set { SetPropertyValue("ZPPUBMBGroup", value); }
        }
    }

    /// <summary>
    /// An account subject of an account book and year.
    /// </summary>
    public class ZPAUDVoucherSubject : ZPLiteBase
    {
        public ZPAUDVoucherSubject(Session session) : base(session)
        {
        }

        public ZPAUDAccountBook ZPAUDAccountBook
        {
            get { return GetPropertyValue<ZPAUDAccountBook>("ZPAUDAccountBook"); }
            set { SetPropertyValue("ZPAUDAccountBook", value); }
        }

        public string Code
        {
            get { return GetPropertyValue<string>("Code"); }
            set { SetPropertyValue("Code", value); }
        }

        public UInt16 Year
        {
            get { return GetPropertyValue<UInt16>("Year"); }
            set { SetPropertyValue("Year", value); }
        }

        /// <summary>
        /// How many auxiliary accountings the subject carries.
        /// </summary>
        public int CheckCount
        {
            get { return GetPropertyValue<int>("CheckCount"); }
            set { SetPropertyValue("CheckCount", value); }
        }
    }
}
