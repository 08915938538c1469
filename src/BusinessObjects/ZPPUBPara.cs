using System;
using DevExpress.Xpo;

namespace pellavel.Module.pub
{
    /// <summary>
    /// Parameters of the batch signing and batch change dialogs: reviewer and preparer with
    /// their dates, each applied only when its flag (..BZ) is on.
    /// </summary>
    public class ZPPUBParaOther : ZPLiteBase
    {
        public ZPPUBParaOther(Session session) : base(session)
        {
        }

        /// <summary>
        /// The user the parameters belong to.
        /// </summary>
        public ZPPUBMyUser ZPPUBMyUser
        {
            get { return GetPropertyValue<ZPPUBMyUser>("ZPPUBMyUser"); }
            set { SetPropertyValue("ZPPUBMyUser", value); }
        }

        /// <summary>
        /// Keys of the papers to sign, comma separated.
        /// </summary>
        public string DCZPOids
        {
            get { return GetPropertyValue<string>("DCZPOids"); }
            set { SetPropertyValue("DCZPOids", value); }
        }

        public EnumXAFDGBGMode XAFDGBGMode
        {
            get { return GetPropertyValue<EnumXAFDGBGMode>("XAFDGBGMode"); }
            set { SetPropertyValue("XAFDGBGMode", value); }
        }

        /// <summary>
        /// Account book and project names shown in the dialog.
        /// </summary>
        public string PLBGZTMC
        {
            get { return GetPropertyValue<string>("PLBGZTMC"); }
            set { SetPropertyValue("PLBGZTMC", value); }
        }

        public string PLBGXMMC
        {
            get { return GetPropertyValue<string>("PLBGXMMC"); }
            set { SetPropertyValue("PLBGXMMC", value); }
        }

        /// <summary>
        /// Reviewer (复核人): the user's Oid, name and date.
        /// </summary>
        public bool PLBGFHRBZ
        {
            get { return GetPropertyValue<bool>("PLBGFHRBZ"); }
            set { SetPropertyValue("PLBGFHRBZ", value); }
        }

        public Guid PLBGFHR
        {
            get { return GetPropertyValue<Guid>("PLBGFHR"); }
            set { SetPropertyValue("PLBGFHR", value); }
        }

        public string PLBGFHRName
        {
            get { return GetPropertyValue<string>("PLBGFHRName"); }
            set { SetPropertyValue("PLBGFHRName", value); }
        }

        public bool PLBGFHRQBZ
        {
            get { return GetPropertyValue<bool>("PLBGFHRQBZ"); }
            set { SetPropertyValue("PLBGFHRQBZ", value); }
        }

        public DateTime PLBGFHRQ
        {
            get { return GetPropertyValue<DateTime>("PLBGFHRQ"); }
            set { SetPropertyValue("PLBGFHRQ", value); }
        }

        /// <summary>
        /// Change the papers' preparer data.
        /// </summary>
        public bool PLBGDGXX
        {
            get { return GetPropertyValue<bool>("PLBGDGXX"); }
            set { SetPropertyValue("PLBGDGXX", value); }
        }

        public bool PLBGBZXXBZ
        {
            get { return GetPropertyValue<bool>("PLBGBZXXBZ"); }
            set { SetPropertyValue("PLBGBZXXBZ", value); }
        }

        /// <summary>
        /// Preparer (编制人): the user's Oid, name and date.
        /// </summary>
        public bool PLBGBZRBZ
        {
            get { return GetPropertyValue<bool>("PLBGBZRBZ"); }
            set { SetPropertyValue("PLBGBZRBZ", value); }
        }

        public Guid PLBGBZR
        {
            get { return GetPropertyValue<Guid>("PLBGBZR"); }
            set { SetPropertyValue("PLBGBZR", value); }
        }

        public string PLBGBZRName
        {
            get { return GetPropertyValue<string>("PLBGBZRName"); }
            set { SetPropertyValue("PLBGBZRName", value); }
        }

        public bool PLBGBZRQBZ
        {
            get { return GetPropertyValue<bool>("PLBGBZRQBZ"); }
            set { SetPropertyValue("PLBGBZRQBZ", value); }
        }

        public DateTime PLBGBZRQ
        {
            get { return GetPropertyValue<DateTime>("PLBGBZRQ"); }
            set { SetPropertyValue("PLBGBZRQ", value); }
        }
    }

    /// <summary>
    /// Signing and review settings (签字设置).
    /// </summary>
    public class ZPPUBSignClass : ZPLiteBase
    {
        public ZPPUBSignClass(Session session) : base(session)
        {
        }

        /// <summary>
        /// Papers must be submitted before review.
        /// </summary>
        public bool ISDGTJ
        {
            get { return GetPropertyValue<bool>("ISDGTJ"); }
            set { SetPropertyValue("ISDGTJ", value); }
        }

        /// <summary>
        /// Papers are kept per year: one template gives a paper for each year.
        /// </summary>
        public bool DGSaveYearBZ
        {
            get { return GetPropertyValue<bool>("DGSaveYearBZ"); }
            set { SetPropertyValue("DGSaveYearBZ", value); }
        }

        /// <summary>
        /// Whether and how the evidence sheet (取证单) menu item shows.
        /// </summary>
        public EnumDisQZD DisQZD
        {
            get { return GetPropertyValue<EnumDisQZD>("DisQZD"); }
            set { SetPropertyValue("DisQZD", value); }
        }
    }

    /// <summary>
    /// An external Excel file chosen for reading, by purpose and key.
    /// </summary>
    public class ZPPUBInputFileExcel : ZPLiteBase
    {
        public ZPPUBInputFileExcel(Session session) : base(session)
        {
        }

        public EnumInputExcelLX InputExcelLX
        {
            get { return GetPropertyValue<EnumInputExcelLX>("InputExcelLX"); }
            set { SetPropertyValue("InputExcelLX", value); }
        }

        public string KeyStr
        {
            get { return GetPropertyValue<string>("KeyStr"); }
            set { SetPropertyValue("KeyStr", value); }
        }

        public string FileName
        {
            get { return GetPropertyValue<string>("FileName"); }
            set { SetPropertyValue("FileName", value); }
        }
    }

    /// <summary>
    /// A to-do item of a user: the object to open (class, Oid, view) and where it comes from.
    /// </summary>
    public class ZPPUBNewToDo : ZPLiteBase
    {
        public ZPPUBNewToDo(Session session) : base(session)
        {
        }

        public ZPPUBMyUser ZPPUBMyUser
        {
            get { return GetPropertyValue<ZPPUBMyUser>("ZPPUBMyUser"); }
            set { SetPropertyValue("ZPPUBMyUser", value); }
        }

        public string Name
        {
            get { return GetPropertyValue<string>("Name"); }
            set { SetPropertyValue("Name", value); }
        }

        public string ClassName
        {
            get { return GetPropertyValue<string>("ClassName"); }
            set { SetPropertyValue("ClassName", value); }
        }

        public string ObjOid
        {
            get { return GetPropertyValue<string>("ObjOid"); }
            set { SetPropertyValue("ObjOid", value); }
        }

        public string DetailViewID
        {
            get { return GetPropertyValue<string>("DetailViewID"); }
            set { SetPropertyValue("DetailViewID", value); }
        }

        public string XMName
        {
            get { return GetPropertyValue<string>("XMName"); }
            set { SetPropertyValue("XMName", value); }
        }

        public EnumNewToDoLY NewToDoLY
        {
            get { return GetPropertyValue<EnumNewToDoLY>("NewToDoLY"); }
            set { SetPropertyValue("NewToDoLY", value); }
        }
    }
}
