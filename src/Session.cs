using System;
using DevExpress.ExpressApp;

namespace pellavel.Module.pub
{
    /// <summary>
    /// The session's globals: the current project, account book, period and paper. The start
    /// sets them when the user picks a project and account book.
    /// </summary>
    public class GVar
    {
        public static GVar SVar = new GVar();

        public Guid CurrentZPPUBDBCWCXOid;
        public Guid CurrentZPAUDAccountBookOid;
        public Guid CurrentZPPUBAUDGZDGOid;
        public UInt16 ZPAUDAccountEndYear;
        public UInt16 ZPAUDAccountEndMonth;
        /// <summary>
        /// Names of the current account book and project.
        /// </summary>
        public string CWbookName;
        public string CWXMName;
    }

    /// <summary>
    /// The running client: its application, client kind and edition, set by the start.
    /// </summary>
    public static class ZpmainRemoteClient
    {
        public static XafApplication ZPApplication;
        public static EnumXAF XAFVer;
        public static EnumVersion XTVersion;
    }

    /// <summary>
    /// Implemented by the application: closes the progress message shown during long work.
    /// </summary>
    public interface ILogOut
    {
        void StopDisplayMsg();
    }
}
