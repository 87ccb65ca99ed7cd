/*
 * Builds the filter data for a customer list report and passes it to the report engine. FormLoad
 * creates the shared DataTable fields once and sets default dates. PreLoadData fills the
 * sort-order and report-type combos. Each PrepareReport run clears those tables, refills them from
 * the check boxes through the Get* helpers, adds them to the base limit-options DataSet and sends
 * that set's XML to GetReportData. SetParams then writes the date range and flags into report
 * parameters by name. FormLoad must run before PrepareReport, because every helper writes to
 * tables that only CreateTables allocates.
 */
using System;
using System.Data;
using CrystalDecisions.Shared;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.Common;

namespace NORDABEX.UMS.Client.Forms.Reports
{
    using Utilities = NORDABEX.UMS.Client.Common.Utilities;
    public partial class CustomerList : NordabexReportBaseForm
    {
        #region Fields

        /// <summary>
        /// Holds one row with the chosen sort value and its display text, rebuilt by GetOrderBy.
        /// </summary>
        private System.Data.DataTable dtbSortOrder;
        /// <summary>
        /// Customer flag rows, named "tblCustomer". Several helpers append to it or edit its first
        /// row, so after one run it can hold several rows.
        /// </summary>
        private System.Data.DataTable dtbCustomers;
        private System.Data.DataTable dtbUtilityStatus;
        private System.Data.DataTable dtbDateServiceOn;
        /// <summary>
        /// This field and the three below each get exactly one "1" or "0" row per PrepareReport
        /// run.
        /// </summary>
        private System.Data.DataTable dtbCustomerInActive;
        private System.Data.DataTable dtbCustomerAll;
        private System.Data.DataTable dtbCustomerNew;
        private System.Data.DataTable dtbCustomerIsActive;
        private System.Data.DataTable dtbUtilityStatusID;
        /// <summary>
        /// Gets one HasEmail row per checked email box, so it holds zero, one or two rows.
        /// </summary>
        private System.Data.DataTable dtbCustomerEmailLimit;
        /// <summary>
        /// Replaced with a new instance on every SetDiscreteParameter call that finds its
        /// parameter.
        /// </summary>
        private CrystalDecisions.Shared.ParameterDiscreteValue objDiscerete;

        #endregion

        #region Constructor

        public CustomerList()
        {
            InitializeComponent();
        }

        #endregion

        /// <summary>
        /// Wired in the designer to the New check box, so the date range group shows or hides as
        /// the box is toggled.
        /// </summary>
        private void NewCustomer_CheckedChanged(object sender, EventArgs e)
        {
            this.EnableDisableControls();
        }

        /// <summary>
        /// AddMonths keeps the day where it can and clamps it otherwise. For example, today 15
        /// March gives 15 February, and 31 March gives the last day of February.
        /// </summary>
        public override void FormLoad()
        {
            CreateTables();
            ldpDateRangeTo.DatePickerValue = DateTime.Today;
            ldpDateRangeInitial.DatePickerValue = DateTime.Today.AddMonths(-1);
        }

        /// <summary>
        /// The prepopulate DataSet's first table feeds the sort order and its second the report
        /// type. Both are bound through the column names "CONST_NAME" and "CONST_VAL".
        /// </summary>
        public override bool PreLoadData()
        {
            base.PreloadBaseLimitData(RemoteObjects.Invoke<ICommonUtils, DataSet>(
                objCommonUtils => objCommonUtils.PrePopulateLimitOptions(NORDABEXInit.CompanyID)));

            DataSet dtsPrepopulate = RemoteObjects.Invoke<IReport, DataSet>(
                objReportUtils => objReportUtils.CustomerListPrepopulate());

            lcgSortOrder.DataSource = dtsPrepopulate.Tables[0];
            lcgSortOrder.DisplayMember = "const_name".ToUpper();
            lcgSortOrder.ValueMember = "const_val".ToUpper();

            lcgReportType.DataSource = dtsPrepopulate.Tables[1];
            lcgReportType.DisplayMember = "const_name".ToUpper();
            lcgReportType.ValueMember = "const_val".ToUpper();

            // New is unchecked by default, so this call hides the date range group on first load.
            EnableDisableControls();
            return true;
        }

        /// <summary>
        /// Table and column names become element names when PrepareReport serializes the set with
        /// GetXml. Renaming any of them changes the XML that GetReportData receives.
        /// </summary>
        private void CreateTables()
        {
            dtbSortOrder = new DataTable("SortBy");
            dtbSortOrder.Columns.Add("OrderBy", typeof(string));
            dtbSortOrder.Columns.Add("OrderByDisplay", typeof(string));

            dtbUtilityStatus = new DataTable("UtilityStatusWaiting");
            dtbUtilityStatus.Columns.Add("UtilityStatusID", typeof(int));
            dtbUtilityStatus.Columns.Add("UtilityStatus", typeof(string));

            dtbCustomerInActive = new DataTable("xyzInActive");
            dtbCustomerInActive.Columns.Add("InActive", typeof(int));

            dtbCustomerAll = new DataTable("xyzAll");
            dtbCustomerAll.Columns.Add("All", typeof(int));

            dtbCustomerNew = new DataTable("xyzNew");
            dtbCustomerNew.Columns.Add("New", typeof(int));

            dtbCustomers = new DataTable("tblCustomer");
            dtbCustomers.Columns.Add("IsActive", typeof(string));
            dtbCustomers.Columns.Add("IsBankrupt", typeof(string));
            dtbCustomers.Columns.Add("WillEmailBill", typeof(string));
            dtbCustomers.Columns.Add("NoPayments", typeof(string));
            dtbCustomers.Columns.Add("NoChecks", typeof(string));

            dtbCustomerEmailLimit = new DataTable("tblCustomerEmailLimit");
            dtbCustomerEmailLimit.Columns.Add("HasEmail", typeof(int));

            dtbCustomerIsActive = new DataTable("xyzIsActive");
            dtbCustomerIsActive.Columns.Add("IsActive", typeof(int));

            dtbUtilityStatusID = new DataTable("xyzUtilityStatusID");
            dtbUtilityStatusID.Columns.Add("UtilityStatusID", typeof(string));

            dtbDateServiceOn = new DataTable("tblUtility");
            dtbDateServiceOn.Columns.Add("DateServiceOnFrom", typeof(DateTime));
            dtbDateServiceOn.Columns.Add("DateServiceOnThrough", typeof(DateTime));
        }

        /// <summary>
        /// Appends a Waiting row without clearing first, so it stacks with GetIsActive's rows. With
        /// Waiting and Active both checked the table ends with Waiting, Active and Final. It also
        /// resets UtilityStatusID to a single "1" row, replacing the placeholder.
        /// </summary>
        private void GetUtilityStatus()
        {
            DataRow drwStatus = dtbUtilityStatus.NewRow();
            drwStatus["UtilityStatusID"] = Enumerations.UtilityStatus.Waiting;
            drwStatus["UtilityStatus"] = Enumerations.UtilityStatus.Waiting.ToString();
            dtbUtilityStatus.Rows.Add(drwStatus);

            dtbUtilityStatusID.Clear();
            DataRow drwStatusID = dtbUtilityStatusID.NewRow();
            drwStatusID["UtilityStatusID"] = "1";
            dtbUtilityStatusID.Rows.Add(drwStatusID);
        }

        /// <summary>
        /// Adds Active and Final status rows. It then resets tblCustomer to one row with IsActive
        /// 1, which is stored as "1" because the column is a string.
        /// </summary>
        private void GetIsActive()
        {
            DataRow drwStatus = dtbUtilityStatus.NewRow();
            drwStatus["UtilityStatusID"] = Enumerations.UtilityStatus.Active;
            drwStatus["UtilityStatus"] = Enumerations.UtilityStatus.Active.ToString();
            dtbUtilityStatus.Rows.Add(drwStatus);

            drwStatus = dtbUtilityStatus.NewRow();
            drwStatus["UtilityStatusID"] = Enumerations.UtilityStatus.Final;
            drwStatus["UtilityStatus"] = Enumerations.UtilityStatus.Final.ToString();
            dtbUtilityStatus.Rows.Add(drwStatus);

            // PrepareReport calls this before any other customer helper, so the table is still
            // empty at this point.
            dtbCustomers.Clear();
            DataRow drwCustomer = dtbCustomers.NewRow();
            drwCustomer["IsActive"] = 1;
            dtbCustomers.Rows.Add(drwCustomer);
        }

        /// <summary>
        /// When a customer row already exists, the flag goes only on the first row instead of a new
        /// row. With Active and Bankrupt checked, that gives one row with IsActive "1" and
        /// IsBankrupt "1". With Active and Inactive both checked, only the IsActive "1" row is
        /// flagged.
        /// </summary>
        private void GetBankrupt()
        {
            if (chkBankrupt.Checked)
            {
                if (dtbCustomers.Rows.Count > 0)
                {
                    dtbCustomers.Rows[0]["IsBankrupt"] = "1";
                    return;
                }
                DataRow drwCustomer = dtbCustomers.NewRow();
                drwCustomer["IsActive"] = 1;
                drwCustomer["IsBankrupt"] = "1";
                dtbCustomers.Rows.Add(drwCustomer);
            }
        }

        /// <summary>
        /// Follows the same first-row-or-new-row rule as GetBankrupt, for the WillEmailBill column.
        /// </summary>
        private void GetEBill()
        {
            if (chkEBill.Checked)
            {
                if (dtbCustomers.Rows.Count > 0)
                {
                    dtbCustomers.Rows[0]["WillEmailBill"] = "1";
                    return;
                }
                DataRow drwCustomer = dtbCustomers.NewRow();
                drwCustomer["IsActive"] = 1;
                drwCustomer["WillEmailBill"] = "1";
                dtbCustomers.Rows.Add(drwCustomer);
            }
        }

        /// <summary>
        /// Appends rather than replaces. After GetIsActive it adds a second row with IsActive "0"
        /// next to the "1" row.
        /// </summary>
        private void GetInActive()
        {
            DataRow drwCustomer = dtbCustomers.NewRow();
            drwCustomer["IsActive"] = 0;
            dtbCustomers.Rows.Add(drwCustomer);

            dtbCustomerInActive.Clear();
            DataRow drwInActive = dtbCustomerInActive.NewRow();
            drwInActive["InActive"] = "1";
            dtbCustomerInActive.Rows.Add(drwInActive);
        }

        /// <summary>
        /// Adds a row of its own, so its other columns stay DBNull rather than merging into the
        /// status row.
        /// </summary>
        private void GetNoPayments()
        {
            DataRow drwCustomer = dtbCustomers.NewRow();
            drwCustomer["NoPayments"] = "1";
            dtbCustomers.Rows.Add(drwCustomer);
        }

        private void GetNoChecks()
        {
            DataRow drwCustomer = dtbCustomers.NewRow();
            drwCustomer["NoChecks"] = "1";
            dtbCustomers.Rows.Add(drwCustomer);
        }

        /// <summary>
        /// Checking both email boxes gives two rows here, HasEmail 0 and HasEmail 1.
        /// </summary>
        private void GetNoEmailAdrs()
        {
            DataRow drwEmail = dtbCustomerEmailLimit.NewRow();
            drwEmail["HasEmail"] = 0;
            dtbCustomerEmailLimit.Rows.Add(drwEmail);
        }

        private void GetEmailAdrs()
        {
            DataRow drwEmail = dtbCustomerEmailLimit.NewRow();
            drwEmail["HasEmail"] = 1;
            dtbCustomerEmailLimit.Rows.Add(drwEmail);
        }

        /// <summary>
        /// Copies both picker values into one tblUtility row and sets the New flag to "1". Only
        /// called when New is checked.
        /// </summary>
        private void GetDates()
        {
            DataRow drwDates = dtbDateServiceOn.NewRow();
            drwDates["DateServiceOnFrom"] = ldpDateRangeInitial.DatePickerValue;
            drwDates["DateServiceOnThrough"] = ldpDateRangeTo.DatePickerValue;
            dtbDateServiceOn.Rows.Add(drwDates);

            DataRow drwNew = dtbCustomerNew.NewRow();
            drwNew["New"] = "1";
            dtbCustomerNew.Rows.Add(drwNew);
        }

        /// <summary>
        /// Cleared first so only the current selection is sent: the value from ValueMember and the
        /// visible text.
        /// </summary>
        private void GetOrderBy()
        {
            dtbSortOrder.Clear();
            DataRow drwOrder = dtbSortOrder.NewRow();
            drwOrder["OrderBy"] = lcgSortOrder.SelectedValue;
            drwOrder["OrderByDisplay"] = lcgSortOrder.Text;
            dtbSortOrder.Rows.Add(drwOrder);
        }

        /// <summary>
        /// Each output action goes through the base class and then refreshes the date group's
        /// visibility.
        /// </summary>
        protected override void Export()
        {
            base.Export();
            EnableDisableControls();
        }

        protected override void Print()
        {
            base.Print();
            EnableDisableControls();
        }

        protected override void PreviewReport()
        {
            base.PreviewReport();
            EnableDisableControls();
        }

        /// <summary>
        /// All tables are cleared first so rows from a previous run do not pile up when the report
        /// is run again.
        /// </summary>
        protected override bool PrepareReport()
        {
            dtbCustomers.Clear();
            dtbCustomerInActive.Clear();
            dtbCustomerNew.Clear();
            dtbCustomerAll.Clear();
            dtbDateServiceOn.Clear();
            dtbUtilityStatus.Clear();
            dtbCustomerIsActive.Clear();
            dtbUtilityStatusID.Clear();
            dtbCustomerEmailLimit.Clear();

            // The report document is chosen by ReportID, company and report type. This needs a
            // selected report type whose value parses as an integer.
            base.PrepareReportDocumentName((IReport r) => r.GetReportDocumentName(
                int.Parse(ReportID), NORDABEXInit.CompanyID, int.Parse(lcgReportType.SelectedValue.ToString())));

            GetOrderBy();

            if (chkWaiting.Checked)
            {
                GetUtilityStatus();
            }
            else
            {
                // When Waiting is unchecked, UtilityStatusID still gets one row, holding a single
                // space.
                DataRow drwStatusID = dtbUtilityStatusID.NewRow();
                drwStatusID["UtilityStatusID"] = " ";
                dtbUtilityStatusID.Rows.Add(drwStatusID);
            }

            if (chkIsActive.Checked)
            {
                dtbCustomerIsActive.Clear();
                DataRow drwIsActive = dtbCustomerIsActive.NewRow();
                // String values go into an int column here and are converted by the DataTable.
                drwIsActive["IsActive"] = "1";
                dtbCustomerIsActive.Rows.Add(drwIsActive);
                GetIsActive();
            }
            else
            {
                DataRow drwIsActive = dtbCustomerIsActive.NewRow();
                drwIsActive["IsActive"] = "0";
                dtbCustomerIsActive.Rows.Add(drwIsActive);
            }

            if (chkInactive.Checked)
            {
                GetInActive();
            }
            else
            {
                DataRow drwInActive = dtbCustomerInActive.NewRow();
                drwInActive["InActive"] = "0";
                dtbCustomerInActive.Rows.Add(drwInActive);
            }

            // When New is unchecked, tblUtility gets no row, so no date range goes into the XML.
            if (chkNewCustomer.Checked)
            {
                GetDates();
            }
            else
            {
                DataRow drwNew = dtbCustomerNew.NewRow();
                drwNew["New"] = "0";
                dtbCustomerNew.Rows.Add(drwNew);
            }

            // Called after the status helpers so the Bankrupt and E-Bill flags can attach to an
            // existing first customer row.
            GetBankrupt();
            GetEBill();

            // All always contributes exactly one row, "1" or "0".
            DataRow drwAll = dtbCustomerAll.NewRow();
            drwAll["All"] = chkAll.Checked ? "1" : "0";
            dtbCustomerAll.Rows.Add(drwAll);

            if (chkNoPayments.Checked)
            {
                GetNoPayments();
            }
            if (chkNoChecks.Checked)
            {
                GetNoChecks();
            }
            if (chkWithoutEmail.Checked)
            {
                GetNoEmailAdrs();
            }
            if (chkWithEmail.Checked)
            {
                GetEmailAdrs();
            }

            // The base limit options form the start of the set. The form's tblCustomer is added
            // only when the base set has no table of that name, because DataSet.Tables.Add rejects
            // a duplicate name.
            DataSet dtsBaseSource = base.GetLimitOptions(true);
            dtsBaseSource.Tables.Add(dtbSortOrder);
            if (!dtsBaseSource.Tables.Contains("tblCustomer"))
            {
                dtsBaseSource.Tables.Add(dtbCustomers);
            }
            dtsBaseSource.Tables.Add(dtbUtilityStatus);
            dtsBaseSource.Tables.Add(dtbDateServiceOn);
            dtsBaseSource.Tables.Add(dtbCustomerAll);
            dtsBaseSource.Tables.Add(dtbCustomerNew);
            dtsBaseSource.Tables.Add(dtbCustomerInActive);
            dtsBaseSource.Tables.Add(dtbCustomerIsActive);
            dtsBaseSource.Tables.Add(dtbUtilityStatusID);
            dtsBaseSource.Tables.Add(dtbCustomerEmailLimit);

            // The same DataSet is bound to the report and also serialized to XML for the
            // server-side query identified by Utilities.ReportQueryID.
            base.SetDataSource(dtsBaseSource);
            base.PrepareReportData((IReport r) => r.GetReportData(
                int.Parse(ReportID), NORDABEXInit.CompanyID, dtsBaseSource.GetXml(), Utilities.ReportQueryID));
            return true;
        }

        /// <summary>
        /// The two dates are always sent, even when the date group is hidden. The other flags are
        /// set only for checked boxes. All, Active, Inactive and New travel only in the data XML
        /// and never as parameters.
        /// </summary>
        protected override void SetParams()
        {
            SetDiscreteParameter("prmDateServiceOnFrom", ldpDateRangeInitial.DatePickerValue);
            SetDiscreteParameter("prmDateServiceOnThrough", ldpDateRangeTo.DatePickerValue);

            if (chkWaiting.Checked)
            {
                SetDiscreteParameter("prmUtilityStatusWaiting", "1");
            }
            if (chkBankrupt.Checked)
            {
                SetDiscreteParameter("prmIsBankrupt", "1");
            }
            if (chkEBill.Checked)
            {
                SetDiscreteParameter("prmIsEbill", "1");
            }
            if (chkWithEmail.Checked)
            {
                SetDiscreteParameter("prmWithEmail", "1");
            }
            if (chkWithoutEmail.Checked)
            {
                SetDiscreteParameter("prmWithoutEmail", "1");
            }
            if (chkNoChecks.Checked)
            {
                SetDiscreteParameter("prmNoChecks", "1");
            }
            if (chkNoPayments.Checked)
            {
                SetDiscreteParameter("prmNoPayments", "1");
            }
        }

        /// <summary>
        /// A parameter name the report does not define is skipped without error. A found one has
        /// its current values replaced by a single discrete value.
        /// </summary>
        private void SetDiscreteParameter(string parameterName, object value)
        {
            ParameterField prmField = base.Report.ParameterFields.Find(parameterName, null);
            if (prmField != null)
            {
                prmField.CurrentValues.Clear();
                objDiscerete = new ParameterDiscreteValue();
                objDiscerete.Value = value;
                prmField.CurrentValues.Add(objDiscerete);
            }
        }

        /// <summary>
        /// The date range is shown only for New, matching PrepareReport, which adds tblUtility
        /// dates only when New is checked.
        /// </summary>
        private void EnableDisableControls()
        {
            grpNewCustomersDuring.Visible = chkNewCustomer.Checked;
        }
    }
}
