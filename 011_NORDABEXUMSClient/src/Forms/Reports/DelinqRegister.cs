/*
 * Runs the Delinquency Register report screen. PreLoadData fills the delinquency-type, sort-order,
 * report-type and message-system combos from remote calls, and FormLoad sets the default dates and
 * builds three one-row DataTables. PrepareReport refills those tables from the current selections,
 * appends them to the limit-option DataSet, and sends its XML to one of two remote report-data
 * calls depending on the delinquency type. SetParams then pushes the dates and fixed values into
 * the Crystal Reports parameters. When a licensed message system is chosen for delinquency type 3,
 * Export hands the data to an AMS provider instead of the base export. CreateTables must run,
 * through FormLoad, before any Get* method touches the shared tables.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Client.ExternalInterfaces.AMS;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.AMS;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.AMS;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using CrystalDecisions.Shared;


namespace NORDABEX.UMS.Client.Forms.Reports
{
    using Utilities = NORDABEX.UMS.Client.Common.Utilities;
    /// <summary>
    /// Implementation of Delinquent Register Report.
    /// </summary>
    public class DelinqRegister : NordabexReportBaseForm
    {
        #region Data Members
        /// <summary>
        /// One-row table holding the chosen sort value and its display text. It is created in
        /// CreateTables, refilled by GetOrderBy, and added to the DataSets built in PrepareReport
        /// and ProcessAMS.
        /// </summary>
        private DataTable dtbSortOrder;
        /// <summary>
        /// One-row table holding the chosen report view id and its text. It is refilled by
        /// GetReportType and only used by PrepareReport.
        /// </summary>
        private DataTable dtbReportType;
        /// <summary>
        /// One-row table whose single IsPosted column is always set to 1 by GetIsPosted.
        /// </summary>
        private DataTable dtbIsPosted;
        /// <summary>
        /// Scratch holder used by SetParams. Each report parameter gets a fresh instance, so no
        /// value object is shared between parameters.
        /// </summary>
        private ParameterDiscreteValue objDiscrete; 
        #endregion

        #region Initialization Members

        /// <summary>
        /// Create form instance
        /// </summary>
        public DelinqRegister()
        {
            // Builds the controls only; the combos have no data source until PreLoadData binds
            // them.
            InitializeComponent();            
        } //DelinqRegister


        /// <summary>
        /// Load lookup data here.
        /// </summary>
        public override bool PreLoadData()
        {
            // Stays true unless an exception is caught. Errors are shown in a message box rather
            // than rethrown, and the false result is how the caller learns that loading failed.
            bool retValue = true;
            try
            {
                //Limit options
                PreloadBaseLimitData(
                    RemoteObjects.Invoke<ICommonUtils, DataSet>(objCommonUtils =>
                        objCommonUtils.PrePopulateLimitOptions(NORDABEXInit.CompanyID)));

                //other option data
                DataSet dsPrepop = RemoteObjects.Invoke<IReport, DataSet>(objReportUtils =>
                     objReportUtils.DelinqRegisterPrepopulate(NORDABEXInit.CompanyID)) ;

                // Both combos below take their value and display columns as the upper-case names
                // CONST_VAL and CONST_NAME.
                lcgDelinquency.ComboBoxDataSource = dsPrepop.Tables["DelinquencyType"];
                lcgDelinquency.ComboBoxValueMember = "const_val".ToUpper();
                lcgDelinquency.ComboBoxDisplayMember = "const_name".ToUpper();
                // The handler is attached after the data source is set, so selection changes made
                // while binding do not run it.
                lcgDelinquency.SelectedValueChanged += lcgDelinquency_SelectedValueChanged;

                this.cboSortOrder.DataSource = dsPrepop.Tables["SortOrder"];
                this.cboSortOrder.ValueMember = "const_val".ToUpper();
                this.cboSortOrder.DisplayMember = "const_name".ToUpper();

                this.cboReportType.DataSource = dsPrepop.Tables["ReportType"];
                this.cboReportType.ValueMember = "const_val".ToUpper();
                this.cboReportType.DisplayMember = "const_name".ToUpper();

                var providers = RemoteObjects.Invoke<IExternalInterfaceUtils, DataTable>(objEIUtils =>
                    objEIUtils.ListAMSProviders());

                // Binds the provider list using its AMSType and AMSTypeID columns.
                lcgAMSTypeID.Bind(providers, "AMSType", "AMSTypeID");
                // The handler hides preview and print whenever a message system is selected.
                lcgAMSTypeID.SelectedValueChanged += cmbAMSTypeID_SelectedValueChanged;

                // Without the AMS licence the message-system combo stays disabled, and Export
                // never takes the AMS path.
                this.lcgAMSTypeID.Enabled = NORDABEXInit.IsLicensed(NORDABEXInit.AMSInterface);
            }
            catch(FacadeException excFacade)
            {
                // Facade errors show their own message; any other exception is first passed
                // through CustomMessage.Get.
                MessageBox.Show(this, excFacade.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                retValue = false;
            }
            catch(Exception exc)
            {
                MessageBox.Show(this, CustomMessage.Get(exc), Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                retValue = false;
            }
            return retValue;
        } //PreLoadData

        # region create tables
        /// <summary>
        /// Called from FormLoad. The table names become element names when DataSet.GetXml
        /// serialises the tables, so the report data calls receive them under those names.
        /// </summary>
        void CreateTables()
        {
            // Creates the  OrderByTable
            this.dtbSortOrder = new DataTable("SortBy");
            this.dtbSortOrder.Columns.Add("OrderBy", typeof(String));
            this.dtbSortOrder.Columns.Add("OrderByDisplay", typeof(String));

            // Creates the  Report Type
            this.dtbReportType = new DataTable("ReportView");
            this.dtbReportType.Columns.Add("ReportViewID", typeof(String));
            this.dtbReportType.Columns.Add("ReportView", typeof(String));

            this.dtbIsPosted = new DataTable("tblTran");
            this.dtbIsPosted.Columns.Add("IsPosted", typeof(int));
          

        } // Create tables

        /// <summary>
        /// Clears the table before adding a row, so it always holds exactly one row that reflects
        /// the current sort selection.
        /// </summary>
        void GetOrderBy()
        {
            this.dtbSortOrder.Clear();
            DataRow drSrt = this.dtbSortOrder.NewRow();
            drSrt["OrderBy"] = this.cboSortOrder.SelectedValue;
            drSrt["OrderByDisplay"] = this.cboSortOrder.Text;
            this.dtbSortOrder.Rows.Add(drSrt);
        } //GetOrderBy

        void GetReportType()
        {
            this.dtbReportType.Clear();
            DataRow drRpt = this.dtbReportType.NewRow();
            drRpt["ReportViewID"] = this.cboReportType.SelectedValue;
            drRpt["ReportView"] = this.cboReportType.Text;
            this.dtbReportType.Rows.Add(drRpt);
        } //GetReportType

        /// <summary>
        /// The posted flag does not depend on any control; it is always 1, matching the prmPosted
        /// value set in SetParams.
        /// </summary>
        void GetIsPosted()
        {
            this.dtbIsPosted.Clear();
            DataRow drIsPosted = this.dtbIsPosted.NewRow();
            drIsPosted["IsPosted"] = 1;

            this.dtbIsPosted.Rows.Add(drIsPosted);
        }

        #endregion // create tables

        #endregion Initialization Members
        #region Event Handler Code

        /// <summary>
        /// Uses the AMS path only when the licence is present, the combo is enabled and a positive
        /// provider id is selected. The cast assumes SelectedValue is a boxed int.
        /// </summary>
        protected override void Export()
        {

            if (NORDABEXInit.IsLicensed(NORDABEXInit.AMSInterface) &&
             lcgAMSTypeID.Enabled && lcgAMSTypeID.SelectedValue != null &&
              (int)lcgAMSTypeID.SelectedValue > 0)
            {
                // ProcessAMS returns false when no row is selected or no provider exists. In that
                // case control falls through to the normal export.
                if (ProcessAMS())
                {
                    return;
                }
            }

            base.Export();
        }

        #endregion

        #region Utility Functions
        /// <summary>
        /// Prepares report for printing
        /// </summary>
        protected override bool PrepareReport()
        {
            try
            {
                // The report type id comes from the delinquency type through GetReportTypeID. The
                // view id is the report-type combo value, converted through its string form.
                var reportTypeId = GetReportTypeID();
                var reportViewId = Convert.ToInt32(cboReportType.SelectedValue.ToString());

                PrepareReportDocumentName(r => r.GetReportDocumentName(reportTypeId, NORDABEXInit.CompanyID,
                    reportViewId));

                //prepare datasets
                GetOrderBy();
                // The three tables are refreshed before being added, so the XML sent below matches
                // what is on screen now.
                GetReportType();
                GetIsPosted();
                DataSet dsBaseSource = GetLimitOptions();
                dsBaseSource.Tables.Add(this.dtbSortOrder);
                dsBaseSource.Tables.Add(this.dtbReportType);
                dsBaseSource.Tables.Add(this.dtbIsPosted);

                // The data source is set before PrepareReportData runs, and both branches below
                // send the XML of this same DataSet.
                SetDataSource(dsBaseSource);

                //Prepare the data
                if (Convert.ToInt32(lcgDelinquency.ComboBoxSelectedValue.ToString()) == (int) Enumerations.DelinquencyType.Shutoff)
                {
                    // The Shutoff type uses the register-specific call with the Shutoff slip type
                    // and a true flag. Every other type uses the general delinquency call with
                    // today's date and the MonetaryAmount delinquency type.
                    PrepareReportData(r => r.GetReportDataForDelinquencyRegister(reportTypeId, NORDABEXInit.CompanyID,
                        dsBaseSource.GetXml(), ldpTo.DatePickerValue, Utilities.ReportQueryID,
                        (int)Enumerations.SLIPType.Shutoff, true, ldpFrom.DatePickerValue ));
                }
                else
                {
                      PrepareReportData(r => r.GetReportDataForDelinquency(reportTypeId, NORDABEXInit.CompanyID,
                          dsBaseSource.GetXml(), DateTime.Today, ldpTo.DatePickerValue, Utilities.ReportQueryID,
                          DelinquencyType.MonetaryAmount, ldpFrom.DatePickerValue));
                }
            }
            catch(FacadeException f)
            {
                System.Windows.Forms.MessageBox.Show(CustomMessage.Get(f), this.Name, System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Error);
            }
            catch(Exception exc)
            {
                // Only the exception message text is passed to CustomMessage.Get here, not the
                // exception itself.
                System.Windows.Forms.MessageBox.Show(CustomMessage.Get(exc.Message),this.Name,System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Error);
            }

            // True is returned on every path, including after an error message has been shown.
            return true;

        } //PrepareReport()

        /// <summary>
        /// Sets crystal report parameters.
        /// </summary>
        protected override void SetParams()
        {
            // Each parameter is looked up by name, and one missing from the report definition is
            // simply skipped. Existing values are cleared before one discrete value is added, so
            // each parameter holds exactly one value.
            ParameterField objParams = null;

            // Pass-in param for From Date
            objParams = this.Report.ParameterFields.Find("prmFromDate", null);
            if (objParams != null)
            {
                objParams.CurrentValues.Clear();
                objDiscrete = null;
                objDiscrete = new ParameterDiscreteValue();
                objDiscrete.Value = this.ldpFrom.DatePickerValue;
                objParams.CurrentValues.Add(objDiscrete);

            }

          

            // Pass-in param for To Date
            objParams = null;
            objParams = this.Report.ParameterFields.Find("prmToDate", null);
            if (objParams != null)
            {
                objParams.CurrentValues.Clear();
                objDiscrete = null;
                objDiscrete = new ParameterDiscreteValue();
                objDiscrete.Value = this.ldpTo.DatePickerValue;
                objParams.CurrentValues.Add(objDiscrete);

            }
            // Pass in param for Posted
            objParams = null;
            objParams = this.Report.ParameterFields.Find("prmPosted", null);
            if (objParams != null)
            {
                objParams.CurrentValues.Clear();
                objDiscrete = null;
                objDiscrete = new ParameterDiscreteValue();
                // Fixed at 1, the same value GetIsPosted writes into the tblTran table.
                objDiscrete.Value = 1;
                objParams.CurrentValues.Add(objDiscrete);
            }

            // Pass in param for No
            objParams = null;
            objParams = this.Report.ParameterFields.Find("prmNo", null);
            if (objParams != null)
            {
                objParams.CurrentValues.Clear();
                objDiscrete = null;
                objDiscrete = new ParameterDiscreteValue();
                // The report receives the literal words "No" and "Yes" through prmNo and prmYes.
                objDiscrete.Value = "No";
                objParams.CurrentValues.Add(objDiscrete);
            }

            // Pass in param for Yes
            objParams = null;
            objParams = this.Report.ParameterFields.Find("prmYes", null);
            if (objParams != null)
            {
                objParams.CurrentValues.Clear();
                objDiscrete = null;
                objDiscrete = new ParameterDiscreteValue();
                objDiscrete.Value = "Yes";
                objParams.CurrentValues.Add(objDiscrete);
            }

        } //end SetParams()

        /// <summary>
        /// Code for initializing form before it appears on screen
        /// </summary>
        public override void FormLoad()
        {
            // All three dates default to today.
            ldpFrom.DatePickerValue = DateTime.Today;
            ldpTo.DatePickerValue = DateTime.Today;
            ldpDueDate.DatePickerValue = DateTime.Today;

            lcgAMSTypeID.Enabled = false;
            // The due date stays disabled with no compare rule until delinquency type 3 is chosen
            // on a licensed system.
            ldpDueDate.Enabled = false;
            ldpDueDate.Operator = ValidationCompareOperator.None;
            // Creates the shared tables; GetOrderBy, GetReportType and GetIsPosted need them to
            // exist.
            CreateTables();
        } //FormLoad

        /// <summary>
        /// Maps the delinquency type value to a report type id, for example type 3 gives 55 and
        /// type 7 gives 54. Any value outside 1 to 7 gives 0. A non-numeric selection makes
        /// Convert.ToInt32 throw, and a null one fails on ToString; PrepareReport catches both.
        /// </summary>
        int GetReportTypeID()
        {
            int delinqType = Convert.ToInt32(lcgDelinquency.ComboBoxSelectedValue.ToString());
            int reportTypeID = 0;

            switch (delinqType)
            {
                case 1:
                    reportTypeID=48;
                    break;

                case 2:
                    reportTypeID = 50;
                    break;

                case 3:
                    reportTypeID =55;
                    break;

                case 4:
                    reportTypeID =77;
                    break;

                case 5:
                    reportTypeID = 87;
                    break;

                case 6:
                    reportTypeID = 76;
                    break;

                case 7:
                    reportTypeID = 54;
                    break;

                default:
                    reportTypeID = 0;
                    break;
            }

            return reportTypeID;

        }

        private void cmbAMSTypeID_SelectedValueChanged(object sender, EventArgs e)
        {
            // Preview and print are shown only when no provider is selected or its id is 0 or
            // less. With a provider chosen, only export remains, and Export routes it to
            // ProcessAMS.
            rbgReportBar.PreviewBtnVisible = lcgAMSTypeID.SelectedValue == null ||
                                             (int)lcgAMSTypeID.SelectedValue <= 0;
            rbgReportBar.PrintBtnVisible = rbgReportBar.PreviewBtnVisible;
        }

        private void lcgDelinquency_SelectedValueChanged(object sender, EventArgs e)
        {
            // Only delinquency type 3 on a licensed system enables the message system and the due
            // date. The due date then must be on or before the To date, which the designer sets as
            // its CompareWith.
            if (Convert.ToInt32(lcgDelinquency.ComboBoxSelectedValue.ToString()) == 3
                && NORDABEXInit.IsLicensed(NORDABEXInit.AMSInterface))
            {
                lcgAMSTypeID.Enabled = true;
                ldpDueDate.Enabled = true;
                ldpDueDate.Operator = ValidationCompareOperator.LessThanOrEqual;
            }
            else
            {
                lcgAMSTypeID.Enabled = false;
                ldpDueDate.Enabled = false;
                // Resetting the provider to 0 makes the > 0 check in Export fail, so a later
                // export uses the base path.
                lcgAMSTypeID.ComboBoxSelectedValue = 0;
                ldpDueDate.Operator = ValidationCompareOperator.None;
            }
        }

        private bool ProcessAMS()
        {
            // Returning false here, or when no provider is found, lets Export fall back to the
            // base export.
            var dr = lcgAMSTypeID.ComboBoxSelectedItem as DataRowView;
            if (dr == null)
            {
                return false;
            }

            // Enum.Parse accepts the numeric string form of the AMSTypeID column.
            AMSType type = (AMSType) Enum.Parse(typeof (AMSType), dr["AMSTypeID"].ToString());

            IAMSClientProvider provider = AmsClientManager.Instance.GetProvider(type);

            if (provider == null)
            {
                return false;
            }

            // Only the sort-order table is added to the limit options here; the report-type and
            // posted tables are not sent to the provider.
            GetOrderBy();

            DataSet dsForProcessor = GetLimitOptions();
            dsForProcessor.Tables.Add(dtbSortOrder);

            var xmlForProcessor = dsForProcessor.GetXml();

            // The XML is reparsed so that three date elements can be appended under its root. The
            // dates are written with DateTime.ToString, so they follow the current culture's
            // format.
            var xmlForProcessing = new System.Xml.XmlDocument();
            xmlForProcessing.LoadXml(xmlForProcessor);

            var node = xmlForProcessing.CreateElement("TranMasterDate");
            node.InnerXml = ldpTo.DatePickerValue.ToString();
            xmlForProcessing.DocumentElement.AppendChild(node);

            node = xmlForProcessing.CreateElement("TranMasterFromDate");
            node.InnerXml = ldpFrom.DatePickerValue.ToString();
            xmlForProcessing.DocumentElement.AppendChild(node);

            node = xmlForProcessing.CreateElement("ChargeDueBefore");
            node.InnerXml = ldpDueDate.DatePickerValue.ToString();
            xmlForProcessing.DocumentElement.AppendChild(node);
            
            // Always requests a notification-of-disconnect export. Any errors are shown as a
            // report owned by this form's Owner.
            ModelCollection<AmsError> amsErrors = provider.ProcessAMS(this, xmlForProcessing.OuterXml, type, AMSExportType.NotificationOfDisconnect, false);

            if (amsErrors != null && amsErrors.Count > 0)
            {
                Utilities.GenerateAmsErrorReport(amsErrors, Owner);
            }

            // True is returned even when errors were reported, so Export does not also run the
            // base export.
            return true;
        }
        #endregion



        #region Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Designer-created controls. ldpFrom and ldpDueDate are validated against ldpTo through
        /// CompareWith.
        /// </summary>
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpDateRange;
        private NordabexLblDatePickerControl ldpFrom;
        private NordabexLblDatePickerControl ldpTo;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpCriteria;
        private NordabexLblComboGrp lcgDelinquency;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpSortOrder;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpReportType;
        private NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo cboSortOrder;
        private NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo cboReportType;
        private NordabexLblComboGrp lcgAMSTypeID;
        private NordabexLblDatePickerControl ldpDueDate;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer container's components before base cleanup.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grpDateRange = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.ldpTo = new NordabexLblDatePickerControl();
            this.ldpFrom = new NordabexLblDatePickerControl();
            this.grpCriteria = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.lcgDelinquency = new NordabexLblComboGrp();
            this.lcgAMSTypeID = new NordabexLblComboGrp();
            this.ldpDueDate = new NordabexLblDatePickerControl();
            this.cboSortOrder = new NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo(this.components);
            this.grpSortOrder = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.grpReportType = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.cboReportType = new NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo(this.components);
            this.grpLimitDetails.SuspendLayout();
            this.grpSearchLocationCustomer.SuspendLayout();
            this.grpCodeFilters.SuspendLayout();
            this.grpSearchRoutes.SuspendLayout();
            this.grpSearchCycles.SuspendLayout();
            this.grpSearchCommunities.SuspendLayout();
            this.grpSearchBillGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
            this.grpDateRange.SuspendLayout();
            this.grpCriteria.SuspendLayout();
            this.grpSortOrder.SuspendLayout();
            this.grpReportType.SuspendLayout();
            this.SuspendLayout();
            // 
            // rbgReportBar
            // 
            this.rbgReportBar.CloseBtnVisible = true;
            this.rbgReportBar.ExportBtnVisible = true;
            this.rbgReportBar.PreviewBtnVisible = true;
            this.rbgReportBar.PrintBtnVisible = true;
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.CancelBtnVisible = true;
            // 
            // grpDateRange
            // 
            this.grpDateRange.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpDateRange.Controls.Add(this.ldpTo);
            this.grpDateRange.Controls.Add(this.ldpFrom);
            this.grpDateRange.Location = new System.Drawing.Point(368, 10);
            this.grpDateRange.Name = "grpDateRange";
            this.grpDateRange.Size = new System.Drawing.Size(298, 66);
            this.grpDateRange.TabIndex = 200;
            this.grpDateRange.TabStop = false;
            this.grpDateRange.Tag = "grpDateRange";
            this.grpDateRange.Text = "Date range";
            // 
            // ldpTo
            // 
            this.ldpTo.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ldpTo.DatePickerValue = new System.DateTime(2013, 12, 30, 16, 9, 4, 521);
            this.ldpTo.LabelText = "To:";
            this.ldpTo.Location = new System.Drawing.Point(110, 20);
            this.ldpTo.Name = "ldpTo";
            this.ldpTo.Operator = ValidationCompareOperator.GreaterThanOrEqual;
            this.ldpTo.Size = new System.Drawing.Size(90, 36);
            this.ldpTo.TabIndex = 220;
            this.ldpTo.Tag = "ldpDateRangeTo";
            // 
            // ldpFrom
            // 
            this.ldpFrom.CompareWith = this.ldpTo;
            this.ldpFrom.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ldpFrom.DatePickerValue = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.ldpFrom.LabelText = "From:";
            this.ldpFrom.Location = new System.Drawing.Point(10, 20);
            this.ldpFrom.Name = "ldpFrom";
            this.ldpFrom.Operator = ValidationCompareOperator.LessThanOrEqual;
            this.ldpFrom.Size = new System.Drawing.Size(90, 36);
            this.ldpFrom.TabIndex = 210;
            this.ldpFrom.Tag = "ldpDateRangeInitial";
            // 
            // grpCriteria
            // 
            this.grpCriteria.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpCriteria.Controls.Add(this.lcgDelinquency);
            this.grpCriteria.Controls.Add(this.lcgAMSTypeID);
            this.grpCriteria.Controls.Add(this.ldpDueDate);
            this.grpCriteria.Location = new System.Drawing.Point(368, 82);
            this.grpCriteria.Name = "grpCriteria";
            this.grpCriteria.Size = new System.Drawing.Size(298, 153);
            this.grpCriteria.TabIndex = 300;
            this.grpCriteria.TabStop = false;
            this.grpCriteria.Tag = "grpCriteria";
            this.grpCriteria.Text = "Criteria";
            // 
            // lcgAMSTypeID
            // 
            this.lcgAMSTypeID.AddBlankRow = true;
            this.lcgAMSTypeID.ComboBoxCausesValidation = true;
            this.lcgAMSTypeID.ComboBoxDataSource = null;
            this.lcgAMSTypeID.ComboBoxDescriptionMember = "";
            this.lcgAMSTypeID.ComboBoxDisplayMember = "";
            this.lcgAMSTypeID.ComboBoxEnabled = true;
            this.lcgAMSTypeID.ComboBoxItemHeight = 13;
            this.lcgAMSTypeID.ComboBoxMaxDropDownItems = 8;
            this.lcgAMSTypeID.ComboBoxMaxLength = 0;
            this.lcgAMSTypeID.ComboBoxSelectedIndex = -1;
            this.lcgAMSTypeID.ComboBoxSelectedItem = null;
            this.lcgAMSTypeID.ComboBoxSelectedText = "";
            this.lcgAMSTypeID.ComboBoxSelectedValue = null;
            this.lcgAMSTypeID.ComboBoxShowDescription = false;
            this.lcgAMSTypeID.ComboBoxSorted = false;
            this.lcgAMSTypeID.ComboBoxTabIndex = 2;
            this.lcgAMSTypeID.ComboBoxText = "";
            this.lcgAMSTypeID.ComboBoxValueMember = "";
            this.lcgAMSTypeID.ComboBoxWidth = 278;
            this.lcgAMSTypeID.IsRequired = false;
            this.lcgAMSTypeID.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Right;
            this.lcgAMSTypeID.LabelTabIndex = 0;
            this.lcgAMSTypeID.LabelText = "Message system:";
            this.lcgAMSTypeID.LabelWidth = 88;
            this.lcgAMSTypeID.Location = new System.Drawing.Point(10, 61);
            this.lcgAMSTypeID.Name = "lcgAMSTypeID";
            this.lcgAMSTypeID.SelectedValue = null;
            this.lcgAMSTypeID.Size = new System.Drawing.Size(282, 37);
            this.lcgAMSTypeID.TabIndex = 320;
            this.lcgAMSTypeID.Tag = "lcgAMSTypeID";
            this.lcgAMSTypeID.ViewEnabled = false;
            // 
            // lcgDelinquency
            // 
            this.lcgDelinquency.AddBlankRow = false;
            this.lcgDelinquency.ComboBoxCausesValidation = true;
            this.lcgDelinquency.ComboBoxDataSource = null;
            this.lcgDelinquency.ComboBoxDescriptionMember = "";
            this.lcgDelinquency.ComboBoxDisplayMember = "";
            this.lcgDelinquency.ComboBoxEnabled = true;
            this.lcgDelinquency.ComboBoxItemHeight = 13;
            this.lcgDelinquency.ComboBoxMaxDropDownItems = 8;
            this.lcgDelinquency.ComboBoxMaxLength = 0;
            this.lcgDelinquency.ComboBoxSelectedIndex = -1;
            this.lcgDelinquency.ComboBoxSelectedItem = null;
            this.lcgDelinquency.ComboBoxSelectedText = "";
            this.lcgDelinquency.ComboBoxSelectedValue = null;
            this.lcgDelinquency.ComboBoxShowDescription = false;
            this.lcgDelinquency.ComboBoxSorted = false;
            this.lcgDelinquency.ComboBoxTabIndex = 1;
            this.lcgDelinquency.ComboBoxText = "";
            this.lcgDelinquency.ComboBoxValueMember = "";
            this.lcgDelinquency.ComboBoxWidth = 278;
            this.lcgDelinquency.IsRequired = false;
            this.lcgDelinquency.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Right;
            this.lcgDelinquency.LabelTabIndex = 0;
            this.lcgDelinquency.LabelText = "Delinquency type:";
            this.lcgDelinquency.LabelWidth = 92;
            this.lcgDelinquency.Location = new System.Drawing.Point(10, 19);
            this.lcgDelinquency.Name = "lcgDelinquency";
            this.lcgDelinquency.SelectedValue = null;
            this.lcgDelinquency.Size = new System.Drawing.Size(278, 37);
            this.lcgDelinquency.TabIndex = 310;
            this.lcgDelinquency.Tag = "lcgDelinquency";
            this.lcgDelinquency.ViewEnabled = false;
            // 
            // ldpDueDate
            // 
            this.ldpDueDate.CompareWith = this.ldpTo;
            this.ldpDueDate.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ldpDueDate.DatePickerValue = new System.DateTime(2013, 12, 30, 16, 9, 4, 521);
            this.ldpDueDate.LabelText = "Charges due before:";
            this.ldpDueDate.Location = new System.Drawing.Point(10, 107);
            this.ldpDueDate.Name = "ldpDueDate";
            this.ldpDueDate.Operator = ValidationCompareOperator.LessThanOrEqual;
            this.ldpDueDate.Size = new System.Drawing.Size(103, 36);
            this.ldpDueDate.TabIndex = 340;
            this.ldpDueDate.Tag = "ldpDueDate";
            // 
            // cboSortOrder
            // 
            this.cboSortOrder.AddBlankRow = false;
            this.cboSortOrder.DescriptionMember = "";
            this.cboSortOrder.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSortOrder.IsMandatory = false;
            this.cboSortOrder.IsValid = true;
            this.cboSortOrder.Location = new System.Drawing.Point(10, 20);
            this.cboSortOrder.MessageKey = null;
            this.cboSortOrder.Name = "cboSortOrder";
            this.cboSortOrder.ShowDescription = false;
            this.cboSortOrder.Size = new System.Drawing.Size(278, 21);
            this.cboSortOrder.TabIndex = 410;
            this.cboSortOrder.ViewEnabled = false;
            // 
            // grpSortOrder
            // 
            this.grpSortOrder.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpSortOrder.Controls.Add(this.cboSortOrder);
            this.grpSortOrder.Location = new System.Drawing.Point(368, 241);
            this.grpSortOrder.Name = "grpSortOrder";
            this.grpSortOrder.Size = new System.Drawing.Size(298, 51);
            this.grpSortOrder.TabIndex = 400;
            this.grpSortOrder.TabStop = false;
            this.grpSortOrder.Tag = "grpSortOrder";
            this.grpSortOrder.Text = "Sort order";
            // 
            // grpReportType
            // 
            this.grpReportType.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpReportType.Controls.Add(this.cboReportType);
            this.grpReportType.Location = new System.Drawing.Point(368, 298);
            this.grpReportType.Name = "grpReportType";
            this.grpReportType.Size = new System.Drawing.Size(298, 55);
            this.grpReportType.TabIndex = 500;
            this.grpReportType.TabStop = false;
            this.grpReportType.Tag = "cboReportType";
            this.grpReportType.Text = "Report type";
            // 
            // cboReportType
            // 
            this.cboReportType.AddBlankRow = false;
            this.cboReportType.DescriptionMember = "";
            this.cboReportType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboReportType.IsMandatory = false;
            this.cboReportType.IsValid = true;
            this.cboReportType.Location = new System.Drawing.Point(10, 20);
            this.cboReportType.MessageKey = null;
            this.cboReportType.Name = "cboReportType";
            this.cboReportType.ShowDescription = false;
            this.cboReportType.Size = new System.Drawing.Size(278, 21);
            this.cboReportType.TabIndex = 510;
            this.cboReportType.ViewEnabled = false;
            // 
            // DelinqRegister
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(676, 458);
            this.Controls.Add(this.grpReportType);
            this.Controls.Add(this.grpSortOrder);
            this.Controls.Add(this.grpCriteria);
            this.Controls.Add(this.grpDateRange);
            this.Name = "DelinqRegister";
            this.Tag = "DelinqRegister";
            this.Text = "Delinquency Register";
            this.Controls.SetChildIndex(this.btnClear, 0);
            this.Controls.SetChildIndex(this.btnClose, 0);
            this.Controls.SetChildIndex(this.pbrProcess, 0);
            this.Controls.SetChildIndex(this.rbgReportBar, 0);
            this.Controls.SetChildIndex(this.grpDateRange, 0);
            this.Controls.SetChildIndex(this.grpCriteria, 0);
            this.Controls.SetChildIndex(this.grpSortOrder, 0);
            this.Controls.SetChildIndex(this.grpReportType, 0);
            this.Controls.SetChildIndex(this.grpLimitDetails, 0);
            this.Controls.SetChildIndex(this.grpCodeFilters, 0);
            this.grpLimitDetails.ResumeLayout(false);
            this.grpSearchLocationCustomer.ResumeLayout(false);
            this.grpCodeFilters.ResumeLayout(false);
            this.grpSearchRoutes.ResumeLayout(false);
            this.grpSearchCycles.ResumeLayout(false);
            this.grpSearchCommunities.ResumeLayout(false);
            this.grpSearchBillGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).EndInit();
            this.grpDateRange.ResumeLayout(false);
            this.grpCriteria.ResumeLayout(false);
            this.grpSortOrder.ResumeLayout(false);
            this.grpReportType.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        #endregion
    }
}
