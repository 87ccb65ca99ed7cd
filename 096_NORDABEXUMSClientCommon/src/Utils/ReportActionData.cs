/*
 * Holds the options for one report action (action, export format, file name, attachment and modal
 * flags, owner window) and, when constructed, loads the installed printers and resolves the
 * current user's saved Printer setting to a printer name.
 */
using NORDABEX.UMS.Client.Settings;
using NORDABEX.UMS.Client.Settings.Controllers;
using NORDABEX.UMS.FWK.UI;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.SDK.Common.Utils;
using System.Collections.Generic;
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.Common.Utils
{
    public class ReportActionData
    {
        public ReportActionData()
        {
            Printers = SharedUtilities.GetPrintersInfo();
            string defaultPrinter = ClientSettingsManager.GetApplicationSettingValue("Printer", AccessManager.UserIDNo);
            if (!string.IsNullOrEmpty(defaultPrinter))
            {
                // If no installed printer matches the saved value, the null-conditional leaves
                // DefaultPrinter null, as does an empty or missing setting.
                DefaultPrinter = SharedUtilities.GetPrinter(Printers, defaultPrinter)?.Name;
            }
        }

        public IEnumerable<Win32_Printer> Printers { get; private set; }
        public string DefaultPrinter { get; private set; }
        public string DefaultPaperSource { get; private set; }
        public ReportAction Action { get; set; }
        public ExportFormat Format { get; set; }
        public string FileName { get; set; }
        public bool IsAttachment { get; set; }
        public bool IsModal { get; set; }
        public IWin32Window Owner { get; set; }
    }
}
