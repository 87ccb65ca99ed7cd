/*
 * Current-customer report form. Before display it loads limit options, sort-order choices and
 * message-system providers from remote services. When the report is prepared, the limit options
 * and a one-row sort-order table are packed into a DataSet whose XML goes to the report data call,
 * and the rental flag is bound to the report through SetParameters. Export goes to the selected
 * message-system provider when that applies, and otherwise to normal export. dtbSortOrder is
 * created in FormLoad and must exist before PrepareReport or ProcessAMS fills it through
 * GetOrderBy.
 */
using System;
using System.Data;
using System.Linq.Expressions;
using System.Windows.Forms;
using CrystalDecisions.Shared;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Client.ExternalInterfaces.AMS;
using NORDABEX.UMS.Shared.Models.AMS;
using Cursor = System.Windows.Forms.Cursor;

namespace NORDABEX.UMS.Client.Forms.Reports
{
    using Utilities = NORDABEX.UMS.Client.Common.Utilities;
    public partial class CurrentCustomer : NordabexReportBaseForm
    {
        /// <summary>
        /// Holds one row with the chosen sort value and its display text; its table name "SortBy"
        /// names its elements in the generated XML.
        /// </summary>
        private DataTable dtbSortOrder;
        public CurrentCustomer()
        {
            InitializeComponent();
        }
        public override void FormLoad()
        {
            CreateTables();
        }

        public override bool PreLoadData()
        {
            // A FacadeException is shown but leaves the result true; only other exceptions return
            // false.
            var success = true;
            try
            {
                this.PreloadBaseLimitData(
                    RemoteObjects.Invoke<ICommonUtils, DataSet>(objCommonUtils => objCommonUtils.PrePopulateLimitOptions(NORDABEXInit.CompanyID)));

                var ds = RemoteObjects.Invoke<IReport, DataSet>(objReportUtils => objReportUtils.CurrentCustomerPrepopulate());

                lcgSortOrder.DataSource = ds.Tables["SortOrder"];
                // Column names are given in upper case, e.g. "CONST_NAME".
                lcgSortOrder.DisplayMember = "const_name".ToUpper();
                lcgSortOrder.ValueMember = "const_val".ToUpper();

                var amsProviderDatatable = RemoteObjects.Invoke<IExternalInterfaceUtils, DataTable>(objEIUtils => objEIUtils.ListAMSProviders());
                cmbAMSTypeID.Bind(amsProviderDatatable, "AMSType", "AMSTypeID");
                // Subscribed after Bind, so events raised during binding do not reach the handler.
                cmbAMSTypeID.SelectedValueChanged += cmbAMSTypeID_SelectedValueChanged;

                // Export and the selection handler both test this visibility, so an unlicensed
                // form never takes the message-system path.
                grpAMSOption.Visible = NORDABEXInit.IsLicensed(NORDABEXInit.AMSInterface);
            }
            catch (FacadeException fe)
            {
                MessageBox.Show(this, fe.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                success = false;
            }
            return success;
        }

        private void CreateTables()
        {
            dtbSortOrder = new DataTable("SortBy");
            dtbSortOrder.Columns.Add("OrderBy", typeof(string));
            dtbSortOrder.Columns.Add("OrderByDisplay", typeof(string));
        }
        private void GetOrderBy()
        {
            // Clearing first keeps exactly one row however often this runs.
            dtbSortOrder.Clear();
            var dtrSortOrder = dtbSortOrder.NewRow();

            dtrSortOrder["OrderBy"] = lcgSortOrder.SelectedValue;
            dtrSortOrder["OrderByDisplay"] = lcgSortOrder.Text;
            dtbSortOrder.Rows.Add(dtrSortOrder);
        }

        protected override void Export()
        {
            // Short-circuits, so ProcessAMS runs only for a visible, licensed group with a
            // positive provider ID; if it returns false, normal export follows.
            if (NORDABEXInit.IsLicensed(NORDABEXInit.AMSInterface) && grpAMSOption.Visible  &&
                cmbAMSTypeID.SelectedValue != null && (int)cmbAMSTypeID.SelectedValue > 0 &&
                this.ProcessAMS())
            {
                return;
            }
            base.Export();
        }

        protected override bool PrepareReport()
        {
            PrepareReportDocumentName(r => r.GetReportDocumentName(int.Parse(ReportID), NORDABEXInit.CompanyID, 0));
            GetOrderBy();
            var ds = GetLimitOptions(true);
            // Attaching the sort table puts the chosen sort order into the XML sent below.
            ds.Tables.Add(dtbSortOrder);

            SetDataSource(ds);

            PrepareReportData(r => r.GetReportDataForCurrentCustomerReport(int.Parse(ReportID), NORDABEXInit.CompanyID, ds.GetXml(), chkRentalsOnly.Checked, Utilities.ReportQueryID));
            SetObjectParams objSetParam = SetRentalParam;
            // SetRentalParam runs whenever SetParameters is invoked.
            SetParameters += objSetParam;

            return true;
        }

        private void cmbAMSTypeID_SelectedValueChanged(object sender, EventArgs e)
        {
            if (!grpAMSOption.Visible)
                return;

            // A null or non-positive value, e.g. 0, shows preview and print; a positive ID hides
            // both, leaving export.
            rbgReportBar.PreviewBtnVisible = cmbAMSTypeID.SelectedValue == null || (int)cmbAMSTypeID.SelectedValue <= 0;
            rbgReportBar.PrintBtnVisible = rbgReportBar.PreviewBtnVisible;
        }

        private bool ProcessAMS()
        {
            if (!(cmbAMSTypeID.SelectedItem is DataRowView drvAMSProvider))
                return false;

            // Enum.Parse accepts the ID as a name or number and throws if it matches no AMSType
            // member.
            var amsType = (AMSType)Enum.Parse(typeof(AMSType), drvAMSProvider["AMSTypeID"].ToString());
            var provider = AmsClientManager.Instance.GetProvider(amsType);
            if (provider == null)
                return false;

            GetOrderBy();
            var ds = GetLimitOptions(true);
            ds.Tables.Add(dtbSortOrder);
            // Returns true even when errors come back, so Export skips the normal export after a
            // provider has run.
            var amsErrors = provider.ProcessAMS(this, ds.GetXml(), amsType, SDK.Common.ExternalInterfaces.AMS.AMSExportType.ExportToEmail, false);

            if (amsErrors != null && amsErrors.Count > 0)
                Utilities.GenerateAmsErrorReport(amsErrors, Owner);

            return true;
        }

        private void SetRentalParam()
        {
            var currentValue = new ParameterDiscreteValue();

            var param = this.Report.ParameterFields.Find("prmIsRental", null);
            // A report without prmIsRental is left unchanged.
            if (param != null)
            {
                // Clearing keeps a single current value for the parameter.
                param.CurrentValues.Clear();

                currentValue.Value = chkRentalsOnly.Checked;
                param.CurrentValues.Add(currentValue);
            }
        }
    }
}
