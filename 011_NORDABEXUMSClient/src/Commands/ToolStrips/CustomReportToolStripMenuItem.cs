/*
 * Builds a menu item for one custom report: it opens either a report preview for
 * external-connection reports or a new instance of a configured Form type. The constructor
 * resolves the form type, stores the permission passed in and subscribes to permission changes;
 * each change calls RefreshPermission, which recomputes HasReportPermission. CanDoMenuCommand
 * combines the resolved type, that flag and the view right on the report's activity, and
 * DoMenuCommand checks it again before building and showing the form. Items with no parent menu
 * act as categories and are shown only while they have available children.
 */
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Common.Commands;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.UI;
using System;
using System.Data;
using System.Diagnostics;
using System.Data.SqlClient;
using System.Windows.Forms;
using NORDABEX.UMS.ExceptionManager;

namespace NORDABEX.UMS.Client.Commands.ToolStrips
{
    using Utilities = NORDABEX.UMS.Client.Common.Utilities;
    /// <summary>
    /// Menu item that opens a custom report. It is enabled only when the report type resolved to a
    /// Form or the report uses an external database connection, the user has report permission,
    /// and the activity can be viewed.
    /// </summary>
    public class CustomReportToolStripMenuItem : UmsToolStripMenuItem
    {
        private readonly DelegateCommand _MenuCommand;

        private readonly CustomReport _CustomReport;
        public CustomReport CustomReport
        {
            get { return _CustomReport; }
        }

        /// <summary>
        /// Converts the stored ActivityID into the UMSActivity enum on each read; it is used both
        /// for the view check and when the form is shown.
        /// </summary>
        public UMSActivity Activity
        {
            get { return CustomReport.ActivityID.ToEnum<UMSActivity>(); }
        }
        
        private readonly Type TypeToInvoke;

        /// <summary>
        /// Seeded by the constructor and overwritten only by RefreshPermission, so it keeps the
        /// constructor's value until permissions first change.
        /// </summary>
        private bool HasReportPermission;

        public CustomReportToolStripMenuItem(CustomReport customReport, bool hasReportPermission) : base()
        {
            if (customReport == null)
            {
                throw new ArgumentNullException("customReport");
            }

            _CustomReport = customReport;

            // An unknown type name or a non-Form type leaves TypeToInvoke null, and that disables
            // the command unless the report uses an external database connection.
            if (!string.IsNullOrEmpty(customReport.TypeToInvoke))
            {
                Type invokeType = Type.GetType(customReport.TypeToInvoke);

                if (invokeType != null && invokeType.TypeIs(typeof(Form)))
                {
                    TypeToInvoke = invokeType;
                }
            }

            Text = customReport.Name;
            HasReportPermission = hasReportPermission;

            // The handler keeps a reference to this item, so Dispose removes it again.
            AccessManager.PermissionsChanged += AccessManager_PermissionsChanged;

            _MenuCommand = new DelegateCommand(DoMenuCommand, CanDoMenuCommand);
            MenuCommand = _MenuCommand;
        }

        private void AccessManager_PermissionsChanged(object sender, SDK.Common.ChangingEventArgs<DataTable> e)
        {
            RefreshPermission();
        }

        private void DoMenuCommand()
        {
            if (!CanDoMenuCommand())
            {
                return;
            }

            // Without the MDI host there is nowhere to show the form, so the click does nothing.
            var nordabexMDI = AccessManager.CUSIMDI;

            if (nordabexMDI == null)
            {
                return;
            }

            Form invokeForm = null;

            // External-connection reports are previewed from a report document and never
            // instantiate TypeToInvoke, so CanDoMenuCommand does not require TypeToInvoke for them.
            if (CustomReport.IsExternalDatabaseConnection)
            {
                var reportdoc = Utilities.GetReportDocument(CustomReport.ReportID, NORDABEXInit.CompanyID, 0);

                if (reportdoc == null)
                {
                    return;
                }

                invokeForm = new FWK.UI.ReportPreview(reportdoc)
                {
                    WindowState = FormWindowState.Normal,
                    Text = CustomReport.Name
                };
            }
            else
            {
                // Creates the form through its parameterless constructor; the constructor already
                // made sure TypeToInvoke derives from Form.
                invokeForm = Activator.CreateInstance(TypeToInvoke) as Form; 

                if (invokeForm == null)
                {
                    return;
                }

                // Report base forms are told which report to load; the ID is turned into a string
                // with the invariant culture so it does not depend on the user's locale.
                if (invokeForm is NordabexReportBaseForm)
                {
                    var customReportForm = invokeForm as NordabexReportBaseForm;
                    (invokeForm as NordabexReportBaseForm).ReportID = CustomReport.ReportID.ToString(System.Globalization.CultureInfo.InvariantCulture);
                    customReportForm.CustomReportName = CustomReport.Name;
                }
            }
            
            // IsModal decides whether the report blocks the main window as a dialog or opens as a
            // normal window inside it.
            if (CustomReport.IsModal)
            {
                nordabexMDI.ShowForm(invokeForm, Activity, ShowWindowStyle.ModalDialog);
            }
            else
            {
                nordabexMDI.ShowForm(invokeForm, Activity, ShowWindowStyle.Windowed);
            }
        }

        private bool CanDoMenuCommand()
        {
            return (TypeToInvoke != null || CustomReport.IsExternalDatabaseConnection) && HasReportPermission && AccessHelper.CanView(Activity);
        }

        [DebuggerStepThrough] 
        private void RefreshPermission()
        {
            try
            {
                // Only private reports whose ReportListID is 10000 or more are checked per user
                // against the server; every other report is granted.
                if (CustomReport.IsPrivate && CustomReport.ReportListID >= 10000)
                {
                    HasReportPermission = RemoteObjects.Invoke<IReport, bool>(
                        objReport => objReport.GetReportUserHasPermission(CustomReport.ReportListID, AccessManager.UserIDNo));
                }
                else
                {
                    HasReportPermission = true;
                }
            }

            catch (Exception ex)
            {
                Publisher.Publish(ex);

                HasReportPermission = false;
            }

        }

        protected override void AttachDropDownItem(ToolStripItem toolStripItem)
        {
            base.AttachDropDownItem(toolStripItem);

            // The base attach runs first, and then the call throws for any item with a parent
            // menu, since only category items may hold children.
            if (CustomReport.ParentMenuID > 0)
            {
                throw new InvalidOperationException("Items can only be added to category menu items.");
            }
        }

        protected override void OnDropDownItemAvailableChanged(ToolStripItem toolStripItem)
        {
            base.OnDropDownItemAvailableChanged(toolStripItem);

            UpdatePopupAvailable();
        }

        protected override void OnDropDownItemAdded(ToolStripItem toolStripItem)
        {
            base.OnDropDownItemAdded(toolStripItem);

            UpdatePopupAvailable();
        }

        protected override void OnDropDownItemRemoved(ToolStripItem toolStripItem)
        {
            base.OnDropDownItemRemoved(toolStripItem);

            UpdatePopupAvailable();
        }

        private void UpdatePopupAvailable()
        {
            // Items with a parent menu are single reports and keep their own availability.
            if (CustomReport.ParentMenuID > 0)
            {
                return;
            }

            Available = HasAvailableDropDownItems;
        }

        protected override void Dispose(bool disposing)
        {
            // The unsubscribe runs only once and only on an explicit dispose.
            if (!IsDisposed && disposing == true)
            {
                AccessManager.PermissionsChanged -= AccessManager_PermissionsChanged;
            }

            base.Dispose(disposing);
        }
    }
}
