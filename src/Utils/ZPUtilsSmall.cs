using System;
using System.IO;
using System.Text;
using DevExpress.Data.Filtering;
using DevExpress.ExpressApp;
using DevExpress.Xpo;

namespace pellavel.Module.pub
{
    /// <summary>
    /// Who may change an object.
    /// </summary>
    public class ZPUtilsQX
    {
        /// <summary>
        /// The current user may change a document he prepared; an administrator any.
        /// </summary>
        public static bool ZPLiteBase_Test_Obj_EnableDel(ZPLiteBase obj)
        {
            ZPPUBBZDJSHBase doc = obj as ZPPUBBZDJSHBase;
            if (doc == null || doc.CreateUser == null || doc.CreateUser.Oid.ToString() == SecuritySystem.CurrentUserId.ToString() || ZPUtilsCore.IsAdmin())
            {
                return true;
            }
            ZPUtilsCore.ZPShowErrMessage("只能修改本人编制的：" + doc.ToString());
            return false;
        }

        /// <summary>
        /// The same test on the object the view's list belongs to, else on its current object.
        /// </summary>
        public static bool ZPLiteBase_Test_Enable_QX(View view, Frame frame)
        {
            NestedFrame nf = frame as NestedFrame;
            return ZPLiteBase_Test_Obj_EnableDel((ZPLiteBase)(nf != null ? nf.ParentView.CurrentObject : view.CurrentObject));
        }
    }

    public class ZPUtilsEnum
    {
        public static Type ZPGetClassType(EnumClass cls)
        {
            return cls == EnumClass._审计项目120 ? typeof(ZPPUBDBCWCX) : null;
        }
    }

    public class ZPUtilsFile
    {
        /// <summary>
        /// The document type by the file's extension: Word for .doc and .docx, else Excel.
        /// </summary>
        public static EnumDocType ZPDocTypeCheck(string fileName)
        {
            return Path.GetExtension(fileName).ToLower().StartsWith(".doc") ? EnumDocType.word : EnumDocType.Excel;
        }
    }

    public class ZPUtilsObj
    {
        /// <summary>
        /// The current user's parameter object, made when he has none.
        /// </summary>
        public static ZPPUBParaOther Get_ZPPUBParaOther(Session session)
        {
            ZPPUBParaOther p = session.FindObject<ZPPUBParaOther>(CriteriaOperator.Parse("ZPPUBMyUser=?", SecuritySystem.CurrentUserId));
            if (p == null)
            {
                p = new ZPPUBParaOther(session);
                p.ZPPUBMyUser = session.GetObjectByKey<ZPPUBMyUser>(SecuritySystem.CurrentUserId);
            }
            return p;
        }
    }

    public class ZPUtilsView
    {
        /// <summary>
        /// Puts the keys of the view's selected papers into the parameter object, for the
        /// signing code.
        /// </summary>
        public static void DCZP_Set(View view, ZPPUBParaOther para)
        {
            string oids = "";
            foreach (ZPLiteBase obj in view.SelectedObjects)
            {
                oids += (oids.Length == 0 ? "" : ",") + obj.Oid.ToString();
            }
            para.DCZPOids = oids;
        }
    }

    public class ZPUtils
    {
        /// <summary>
        /// Excel toolbar mode of the document being worked on.
        /// </summary>
        public static EnumExcelBarMode ExcelBarMode { get; set; }

        /// <summary>
        /// Normalises an index code: trimmed, full-width characters to half-width, upper case.
        /// </summary>
        public static string XYH_ZH(string code)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char c in code.Trim())
            {
                if (c == '\u3000')
                {
                    sb.Append(' ');
                }
                else if (c >= '\uFF01' && c <= '\uFF5E')
                {
                    sb.Append((char)(c - 0xFEE0));
                }
                else
                {
                    sb.Append(c);
                }
            }
            return sb.ToString().ToUpper();
        }

        /// <summary>
        /// The text after the first separator, or all of it when there is none.
        /// </summary>
        public static string ZPGetMSToEndStr(string s, string sep)
        {
            int i = s.IndexOf(sep);
            return i < 0 ? s : s.Substring(i + sep.Length);
        }

        /// <summary>
        /// The keys of the product's fixed records.
        /// </summary>
        public static string Get_XAFFixGuid(EnumXAFFixGuid fix)
        {
            return fix == EnumXAFFixGuid.内控测评 ? "6b1f3a0e-2c4d-4e5f-8a9b-0c1d2e3f4a01" : "6b1f3a0e-2c4d-4e5f-8a9b-0c1d2e3f4a02";
        }
    }

    public class ZPPUBPortFlowFun
    {
        /// <summary>
        /// Gives the user a to-do item that opens the object, and saves it.
        /// </summary>
        public static void SimpleZPPUBNewToDoPro(ZPPUBMyUser user, string className, string objOid, string detailViewID, string name, string webViewID, string remark, string xmName, IObjectSpace os, EnumNewToDoLY ly)
        {
            ZPPUBNewToDo td = os.CreateObject<ZPPUBNewToDo>();
            td.ZPPUBMyUser = user;
            td.ClassName = className;
            td.ObjOid = objOid;
            td.DetailViewID = detailViewID;
            td.Name = name;
            td.XMName = xmName;
            td.NewToDoLY = ly;
            os.CommitChanges();
        }
    }
}
