using System;
using DevExpress.ExpressApp;
using DevExpress.Xpo;

namespace pellavel.Module.pub
{
    /// <summary>
    /// Base of every business class: a persistent object keyed by a generated Guid.
    /// </summary>
    public abstract class ZPLiteBase : XPCustomObject
    {
        protected ZPLiteBase(Session session) : base(session)
        {
        }

        /// <summary>
        /// Key(true) lets XPO generate a new Guid for each new object, so callers never set Oid
        /// themselves.
        /// </summary>
        [Key(true)]
        public Guid Oid
        {
            // The string passed to GetPropertyValue and SetPropertyValue must equal the property
            // name, because XPO stores the value and raises change notifications under that name;
            // the same holds for every property below.
            get { return GetPropertyValue<Guid>("Oid"); }
            set { SetPropertyValue("Oid", value); }
        }
    }

    /// <summary>
    /// Base of documents that go through preparation, submission and up to four review levels.
    /// A new document belongs to the current user, dated now, not yet sent for signing.
    /// </summary>
    public abstract class ZPPUBBZDJSHBase : ZPLiteBase
    {
        protected ZPPUBBZDJSHBase(Session session) : base(session)
        {
        }

        /// <summary>
        /// XPO calls AfterConstruction only for newly created objects, not for ones loaded from the
        /// database, so these defaults never overwrite stored values.
        /// </summary>
        public override void AfterConstruction()
        {
            base.AfterConstruction();
            // GetObjectByKey gives null when no user with that key is found in the session, and
            // CreateUser then stays empty.
            CreateUser = Session.GetObjectByKey<ZPPUBMyUser>(SecuritySystem.CurrentUserId);
            // DateTime.Now is local time, not UTC.
            CreateDate = DateTime.Now;
            AUDDGZT = EnumAUDDGZT.未送签;
        }

        public EnumAUDDGZT AUDDGZT
        {
            get { return GetPropertyValue<EnumAUDDGZT>("AUDDGZT"); }
            set { SetPropertyValue("AUDDGZT", value); }
        }

        public ZPPUBMyUser CreateUser
        {
            get { return GetPropertyValue<ZPPUBMyUser>("CreateUser"); }
            set { SetPropertyValue("CreateUser", value); }
        }

        public DateTime CreateDate
        {
            get { return GetPropertyValue<DateTime>("CreateDate"); }
            set { SetPropertyValue("CreateDate", value); }
        }

        /// <summary>
        /// When the preparer submitted the document.
        /// </summary>
        public DateTime DGTJDate
        {
            get { return GetPropertyValue<DateTime>("DGTJDate"); }
            set { SetPropertyValue("DGTJDate", value); }
        }

        /// <summary>
        /// AuditUser1 to AuditUser4 pair with AuditDate1 to AuditDate4 by number, one pair per
        /// review level.
        /// </summary>
        public ZPPUBMyUser AuditUser1
        {
            get { return GetPropertyValue<ZPPUBMyUser>("AuditUser1"); }
            set { SetPropertyValue("AuditUser1", value); }
        }

        public DateTime AuditDate1
        {
            get { return GetPropertyValue<DateTime>("AuditDate1"); }
            set { SetPropertyValue("AuditDate1", value); }
        }

        public ZPPUBMyUser AuditUser2
        {
            get { return GetPropertyValue<ZPPUBMyUser>("AuditUser2"); }
            set { SetPropertyValue("AuditUser2", value); }
        }

        public DateTime AuditDate2
        {
            get { return GetPropertyValue<DateTime>("AuditDate2"); }
            set { SetPropertyValue("AuditDate2", value); }
        }

        public ZPPUBMyUser AuditUser3
        {
            get { return GetPropertyValue<ZPPUBMyUser>("AuditUser3"); }
            set { SetPropertyValue("AuditUser3", value); }
        }

        public DateTime AuditDate3
        {
            get { return GetPropertyValue<DateTime>("AuditDate3"); }
            set { SetPropertyValue("AuditDate3", value); }
        }

        public ZPPUBMyUser AuditUser4
        {
            get { return GetPropertyValue<ZPPUBMyUser>("AuditUser4"); }
            set { SetPropertyValue("AuditUser4", value); }
        }

        public DateTime AuditDate4
        {
            get { return GetPropertyValue<DateTime>("AuditDate4"); }
            set { SetPropertyValue("AuditDate4", value); }
        }

        /// <summary>
        /// Who rejected the document last, and when.
        /// </summary>
        public ZPPUBMyUser AuditTuihuiUser1
        {
            get { return GetPropertyValue<ZPPUBMyUser>("AuditTuihuiUser1"); }
            set { SetPropertyValue("AuditTuihuiUser1", value); }
        }

        public DateTime AuditTuihuiDate1
        {
            get { return GetPropertyValue<DateTime>("AuditTuihuiDate1"); }
            set { SetPropertyValue("AuditTuihuiDate1", value); }
        }
    }

    /// <summary>
    /// A user of the system; its Oid is the security system's user id.
    /// </summary>
    public class ZPPUBMyUser : ZPLiteBase
    {
        public ZPPUBMyUser(Session session) : base(session)
        {
        }

        public string FullName
        {
            get { return GetPropertyValue<string>("FullName"); }
            set { SetPropertyValue("FullName", value); }
        }

        public bool IsAdmin
        {
            get { return GetPropertyValue<bool>("IsAdmin"); }
            set { SetPropertyValue("IsAdmin", value); }
        }

        /// <summary>
        /// The user's review level.
        /// </summary>
        public EnumXAFSHQX SHQX
        {
            get { return GetPropertyValue<EnumXAFSHQX>("SHQX"); }
            set { SetPropertyValue("SHQX", value); }
        }
    }
}
