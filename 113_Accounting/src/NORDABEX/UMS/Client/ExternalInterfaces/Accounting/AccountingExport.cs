/*
 * Sends general ledger export and install checks to a plug-in module chosen by application name.
 * GetObject reads GLAppConfig.xml from the application base directory, takes the type name under
 * /GeneralLedger/Export/<name>/Module and creates it by reflection. The public methods forward to
 * that IGeneralLedgerExport instance. Each call reloads the file and builds a fresh instance, so
 * no state is shared between calls.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Xml;

namespace NORDABEX.UMS.Client.ExternalInterfaces.Accounting
{
    public interface IGeneralLedgerExport
    {
        bool ExportGeneralLedger(String filename);
        bool ExportGeneralLedger(String filename, IWin32Window owner);
        bool IsApplicationInstalled(bool displayMessage, IWin32Window owner);
    }

    public static class AccountingExport
    {
        public static bool ExportGeneralLedger(String filename, String applicationname, IWin32Window owner)
        {
            IGeneralLedgerExport exporter = GetObject(applicationname);

            if (exporter == null)
                return false;

            return exporter.ExportGeneralLedger(filename, owner);
        }

        public static bool ExportGeneralLedger(String filename, String applicationname)
        {
            return ExportGeneralLedger(filename, applicationname, null);
        }

        public static bool IsApplicationInstalled(String applicationname, bool displaymessage, IWin32Window owner)
        {
            IGeneralLedgerExport exporter = GetObject(applicationname);

            // With no module found, the application counts as installed, while export reports
            // failure.
            if (exporter == null)
                return true;

            return exporter.IsApplicationInstalled(displaymessage, owner);
        }

        private static IGeneralLedgerExport GetObject(String applicationname)
        {
            FileInfo ini = new FileInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "GLAppConfig.xml"));
            if (!ini.Exists) return null;

            XmlDocument appconfig = new XmlDocument();
            // A null resolver stops loading from fetching external resources the file references.
            appconfig.XmlResolver = null;
            appconfig.Load(ini.FullName);

            XmlNode appinfo = appconfig.SelectSingleNode("/GeneralLedger/Export/" + applicationname + "/Module");

            if (appinfo == null)
                return null;

            // Passing false makes an unresolvable name return null instead of throwing.
            Type type = Type.GetType(appinfo.InnerText, false);

            if (type == null)
                return null;

            // The as cast gives null for a type that does not implement IGeneralLedgerExport.
            return Activator.CreateInstance(type) as IGeneralLedgerExport;
        }
    }
}
