/*
 * Builds a rebate list report from a date range, an active/not-active choice, a sort order and a
 * report view. FormLoad creates the working tables and sets both dates to today. PreLoadData fills
 * the limit controls and both combos from remote services. PrepareReport runs the base checks,
 * picks the report document by report type, fills one-row tables from the controls, sets the data
 * source and asks the server for rows using a limit object built from the same controls. SetParams
 * then writes the dates and fixed Yes/No strings into any matching report parameters.
 */
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;

using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Admin;
using NORDABEX.UMS.Shared.Models.Common.Limits;
using NORDABEX.UMS.Shared.Reports;
using System;
using System.Data;
using System.Linq.Expressions;
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.Forms.Reports
{
    using Utilities = NORDABEX.UMS.Client.Common.Utilities;

    public class RebateListReport : NordabexReportBaseForm
    {
        #region Data Members

        /// <summary>
        /// Holds one row with the selected sort value and its display text. PrepareReport adds it
        /// to the report data set. It stays null until CreateTables runs from FormLoad.
        /// </summary>
        private DataTable dtbSortOrder;
        private DataTable dtbReportView;
        private DataTable dtbTranMaster;
        /// <summary>
        /// Shared holder that SetParams replaces with a fresh instance for each parameter it fills.
        /// </summary>
        private ParameterDiscreteValue objDiscerete;
        private System.ComponentModel.IContainer components;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpReportType;
        private NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo cboReportType;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpSortOrder;
        private NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo cboSortOrder;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl ldpThroughDate;
        private NORDABEX.UMS.FWK.UI.Label.NordabexLabel NordabexLabel;
        private NORDABEX.UMS.FWK.UI.Label.NordabexLabel lblMandatory;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl ldpFromDate;
        private NORDABEX.UMS.FWK.UI.Label.NordabexLabel object_89e1faa6_f15b_415a_b338_a5754ef54342;
        private NORDABEX.UMS.FWK.UI.Label.NordabexLabel object_ec9cc2d0_a5d8_4a86_a976_d56f273d73b9;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkIsActive;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkIsNotActive;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox nordabexGroupBox1;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox nordabexGroupBox2;

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public RebateListReport()
        {
            // The designer code checks both rebate check boxes and sets both date pickers to
            // 1900-01-01 until FormLoad replaces the dates.
            this.InitializeComponent();
        }

        #endregion

        #region Base Function Overloading

        /// <summary>
        /// Uses For PreLoading Data
        /// </summary>
        public override bool PreLoadData()
        {
            DataSet dstPrepopulate;
            bool blnPreLoadDataResult = true;

            try
            {
                base.IsExcludeEnabled = false;
                // Limit options for the current company are fetched first and handed to the base
                // class, which fills the shared limit controls.
                DataSet dstLimitOptionsPrepopulate = RemoteObjects.Invoke<ICommonUtils, DataSet>
                                                        (objCommonUtils =>
                                                            objCommonUtils
                                                                .PrePopulateLimitOptions(NORDABEXInit
                                                                                                .CompanyID));
                base.PreloadBaseLimitData(dstLimitOptionsPrepopulate);

                dstPrepopulate = RemoteObjects.Invoke<IReport, DataSet>
                                                    (objReport =>
                                                        objReport
                                                            .RebateListReportPrepopulate());


                //To Load Sort Order Data
                this.cboSortOrder.DataSource = dstPrepopulate.Tables["SortOrder"];
                // ToUpper turns "const_val" into "CONST_VAL" and "const_name" into "CONST_NAME";
                // both combos bind to these same two columns of their tables.
                this.cboSortOrder.ValueMember = "const_val".ToUpper();
                this.cboSortOrder.DisplayMember = "const_name".ToUpper();

                //To load Report Type Data
                this.cboReportType.DataSource = dstPrepopulate.Tables["ReportView"];
                this.cboReportType.DisplayMember = "const_name".ToUpper();
                this.cboReportType.ValueMember = "const_val".ToUpper();

            }
            catch (FacadeException ex)
            {
                // A FacadeException shows its message but leaves the result true, so the form
                // still opens. Any other exception also returns false.
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, Utils.Enumerations.ErrorType.Function), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                blnPreLoadDataResult = false;
            }
            return blnPreLoadDataResult;

        }

        /// <summary>
        /// To Create Tables
        /// </summary>
        private void CreateTables()
        {
            // Type.GetType("System.String") resolves to string, so these columns hold text just
            // like typeof(string) would.
            this.dtbSortOrder = new DataTable("SortBy");
            this.dtbSortOrder.Columns.Add("OrderBy", System.Type.GetType("System.String"));
            this.dtbSortOrder.Columns.Add("OrderByDisplay", System.Type.GetType("System.String"));

            this.dtbReportView = new DataTable("ReportView");
            this.dtbReportView.Columns.Add("ReportViewID", System.Type.GetType("System.String"));
            this.dtbReportView.Columns.Add("ReportView", System.Type.GetType("System.String"));

            this.dtbTranMaster = new DataTable("tblTranMaster");
            this.dtbTranMaster.Columns.Add("TranDateFrom", typeof(System.DateTime));
            this.dtbTranMaster.Columns.Add("TranDateThrough", typeof(System.DateTime));
        }

        /// <summary>
        /// Used For Setting the Parameters
        /// </summary>
        protected override void SetParams()
        {
            // Each parameter is set only if the loaded report defines it. Clearing CurrentValues
            // first keeps values from an earlier run from piling up next to the new one.
            ParameterField objParameter = Report.ParameterFields.Find("prmFromDate", null);
            //For Assigning From Date Param
            if (objParameter != null)
            {
                objParameter.CurrentValues.Clear();
                this.objDiscerete = null;
                this.objDiscerete = new ParameterDiscreteValue();
                // This converts the raw picker value, so any time of day is kept, unlike the
                // FromDate property.
                this.objDiscerete.Value = Convert.ToDateTime(this.ldpFromDate.DatePickerValue);
                objParameter.CurrentValues.Add(this.objDiscerete);
            }

            objParameter = Report.ParameterFields.Find("prmToDate", null);
            //For Assigning To Date Param
            if (objParameter != null)
            {
                objParameter.CurrentValues.Clear();
                this.objDiscerete = null;
                this.objDiscerete = new ParameterDiscreteValue();
                this.objDiscerete.Value = Convert.ToDateTime(this.ldpThroughDate.DatePickerValue);
                objParameter.CurrentValues.Add(this.objDiscerete);
            }

            objParameter = null;
            objParameter = Report.ParameterFields.Find("prmNo", null);

            if (objParameter != null)
            {
                objParameter.CurrentValues.Clear();
                this.objDiscerete = null;
                this.objDiscerete = new ParameterDiscreteValue();
                // The report receives the literal strings "No" and "Yes" through these two
                // parameters.
                this.objDiscerete.Value = "No";
                objParameter.CurrentValues.Add(this.objDiscerete);
            }

            objParameter = null;
            objParameter = Report.ParameterFields.Find("prmYes", null);
            if (objParameter != null)
            {
                objParameter.CurrentValues.Clear();
                this.objDiscerete = null;
                this.objDiscerete = new ParameterDiscreteValue();
                this.objDiscerete.Value = "Yes";
                objParameter.CurrentValues.Add(this.objDiscerete);
            }

        }

        /// <summary>
        /// To Get Order By
        /// </summary>
        private void GetOrderBy()
        {
            // Clearing before adding means the table always holds exactly one row, the current
            // selection. It throws if CreateTables has not run yet.
            this.dtbSortOrder.Clear();

            DataRow drNew = this.dtbSortOrder.NewRow();
            drNew["OrderBy"] = this.cboSortOrder.SelectedValue;
            drNew["OrderByDisplay"] = this.cboSortOrder.Text;

            this.dtbSortOrder.Rows.Add(drNew);
        }

        /// <summary>
        /// To Get Report View
        /// </summary>
        private void GetReportView()
        {
            // Same one-row pattern as GetOrderBy, here for the report type's value and text.
            this.dtbReportView.Clear();

            DataRow drNew = this.dtbReportView.NewRow();
            drNew["ReportViewID"] = this.cboReportType.SelectedValue;
            drNew["ReportView"] = this.cboReportType.Text;

            this.dtbReportView.Rows.Add(drNew);
        }

        private void GetDates()
        {
            this.dtbTranMaster.Clear();
            DataRow drNew = this.dtbTranMaster.NewRow();

            // Uses the FromDate and ToDate properties, so the stored values have hours, minutes
            // and seconds set to zero.
            drNew["TranDateFrom"] = this.FromDate;
            drNew["TranDateThrough"] = this.ToDate;
            this.dtbTranMaster.Rows.Add(drNew);
        }
        #endregion

        #region Form Events

        /// <summary>
        /// To Intialize Form Controls
        /// </summary>
        public override void FormLoad()
        {
            this.CreateTables();
            // Overrides the designer's 1900-01-01 default so both ends of the range start at
            // today.
            this.ldpFromDate.DatePickerValue = DateTime.Today;
            this.ldpThroughDate.DatePickerValue = DateTime.Today;
        }
        #endregion

        #region Properties
        private DateTime FromDate
        {
            get
            {
                DateTime tempDTPFormatDate;
                tempDTPFormatDate = this.ldpFromDate.DatePickerValue;
                // Hours, minutes and seconds are subtracted one by one. For example, 14:35:20.500
                // becomes 00:35:20.500, then 00:00:20.500, then 00:00:00.500; milliseconds are not
                // removed.
                tempDTPFormatDate = tempDTPFormatDate.AddHours(-tempDTPFormatDate.Hour);
                tempDTPFormatDate = tempDTPFormatDate.AddMinutes(-tempDTPFormatDate.Minute);
                tempDTPFormatDate = tempDTPFormatDate.AddSeconds(-tempDTPFormatDate.Second);
                return tempDTPFormatDate;
            }
        }

        private DateTime ToDate
        {
            get
            {
                DateTime tempDTPFormatDate;
                tempDTPFormatDate = this.ldpThroughDate.DatePickerValue;
                // Same stepwise stripping as FromDate, applied to the through date.
                tempDTPFormatDate = tempDTPFormatDate.AddHours(-tempDTPFormatDate.Hour);
                tempDTPFormatDate = tempDTPFormatDate.AddMinutes(-tempDTPFormatDate.Minute);
                tempDTPFormatDate = tempDTPFormatDate.AddSeconds(-tempDTPFormatDate.Second);
                return tempDTPFormatDate;
            }
        }

        #endregion

        #region Protected Methods

        protected override bool PrepareReport()
        {
            // Stops if the base preparation fails, before any tables or data are touched.
            if (!base.PrepareReport())
                return false;

            // The report document depends on the report ID, the company and the numeric report
            // type. Both int.Parse calls throw if the report ID or the selected report type value
            // is missing or not numeric.
            base.PrepareReportDocumentName(r => r.GetReportDocumentName(int.Parse(ReportID), NORDABEXInit.CompanyID, int.Parse(cboReportType.SelectedValue.ToString())));
            // These three calls refresh the one-row tables from the current controls. They require
            // CreateTables to have run in FormLoad.
            this.GetOrderBy();
            this.GetReportView();
            this.GetDates();

            // Only the sort order table is added to the base limit data set, which then becomes
            // the report's data source.
            DataSet dstReport = base.GetLimitOptions(true);
            dstReport.Tables.Add(dtbSortOrder);

            base.SetDataSource(dstReport);
            // The data request is sent with a limit object built from the controls at this moment.
            base.PrepareReportData(r => r.GetReportDataForRebateListReport(this.GetRebateReportLimits()));

            return true;
        }

        private RebateReportLimitOption GetRebateReportLimits()
        {
            // Starts from the base class's limit options of this type, then adds this form's own
            // choices.
            RebateReportLimitOption rebateReportLimitOption = GetLimitOptions<RebateReportLimitOption>();
            rebateReportLimitOption.ReportTypeID = int.Parse(ReportID);
            rebateReportLimitOption.ReportQueryID = Utilities.ReportQueryID;
            // The direct cast requires the sort combo's selected value to be a string; other types
            // throw InvalidCastException.
            rebateReportLimitOption.SortOrder = (string)cboSortOrder.SelectedValue;
            // The report type value is converted to an int and then to ReportViewEnum.
            rebateReportLimitOption.ReportView = (ReportViewEnum)Convert.ToInt32(cboReportType.SelectedValue);
            rebateReportLimitOption.FromDate = this.FromDate;
            rebateReportLimitOption.ToDate = this.ToDate;
            rebateReportLimitOption.IsActive = chkIsActive.Checked;
            // IsActive reflects only the Active box, and the combined flag is true only when both
            // boxes are checked. For example, Active checked with Not Active unchecked gives true
            // and false. Either mix that leaves Active unchecked gives false and false.
            rebateReportLimitOption.DisplayActiveAndNotActive = chkIsActive.Checked && chkIsNotActive.Checked;
            return rebateReportLimitOption;
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposing the container also disposes every control that was created with it in
            // InitializeComponent.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region InitializeComponent
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            grpReportType = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(components);
            cboReportType = new NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo(components);
            grpSortOrder = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(components);
            cboSortOrder = new NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo(components);
            ldpThroughDate = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            NordabexLabel = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(components);
            lblMandatory = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(components);
            ldpFromDate = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            object_89e1faa6_f15b_415a_b338_a5754ef54342 = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(components);
            object_ec9cc2d0_a5d8_4a86_a976_d56f273d73b9 = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(components);
            chkIsActive = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(components);
            chkIsNotActive = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(components);
            nordabexGroupBox1 = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(components);
            nordabexGroupBox2 = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(components);
            grpLimitDetails.SuspendLayout();
            grpSearchLocationCustomer.SuspendLayout();
            grpCodeFilters.SuspendLayout();
            grpSearchRoutes.SuspendLayout();
            grpSearchCycles.SuspendLayout();
            grpSearchCommunities.SuspendLayout();
            grpSearchBillGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)eprValidate).BeginInit();
            grpReportType.SuspendLayout();
            grpSortOrder.SuspendLayout();
            ldpThroughDate.SuspendLayout();
            ldpFromDate.SuspendLayout();
            nordabexGroupBox1.SuspendLayout();
            nordabexGroupBox2.SuspendLayout();
            SuspendLayout();
            // 
            // rbgReportBar
            // 
            rbgReportBar.CloseBtnVisible = true;
            rbgReportBar.ExportBtnVisible = true;
            rbgReportBar.PreviewBtnVisible = true;
            rbgReportBar.PrintBtnVisible = true;
            // 
            // ocgOKCancel
            // 
            ocgOKCancel.CancelBtnVisible = true;
            // 
            // grpReportType
            // 
            grpReportType.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            grpReportType.Controls.Add(cboReportType);
            grpReportType.Location = new System.Drawing.Point(363, 225);
            grpReportType.Name = "grpReportType";
            grpReportType.Size = new System.Drawing.Size(306, 51);
            grpReportType.TabIndex = 10001;
            grpReportType.TabStop = false;
            grpReportType.Tag = "cboReportType";
            grpReportType.Text = "Report type";
            // 
            // cboReportType
            // 
            cboReportType.AddBlankRow = false;
            cboReportType.DescriptionMember = "";
            cboReportType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cboReportType.IsMandatory = false;
            cboReportType.IsValid = true;
            cboReportType.Location = new System.Drawing.Point(10, 20);
            cboReportType.MessageKey = null;
            cboReportType.Name = "cboReportType";
            cboReportType.ShowDescription = false;
            cboReportType.Size = new System.Drawing.Size(278, 21);
            cboReportType.TabIndex = 360;
            cboReportType.ViewEnabled = false;
            // 
            // grpSortOrder
            // 
            grpSortOrder.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            grpSortOrder.Controls.Add(cboSortOrder);
            grpSortOrder.Location = new System.Drawing.Point(363, 168);
            grpSortOrder.Name = "grpSortOrder";
            grpSortOrder.Size = new System.Drawing.Size(307, 51);
            grpSortOrder.TabIndex = 10000;
            grpSortOrder.TabStop = false;
            grpSortOrder.Tag = "grpSortOrder";
            grpSortOrder.Text = "Sort order";
            // 
            // cboSortOrder
            // 
            cboSortOrder.AddBlankRow = false;
            cboSortOrder.DescriptionMember = "";
            cboSortOrder.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cboSortOrder.IsMandatory = false;
            cboSortOrder.IsValid = true;
            cboSortOrder.Location = new System.Drawing.Point(10, 20);
            cboSortOrder.MessageKey = null;
            cboSortOrder.Name = "cboSortOrder";
            cboSortOrder.ShowDescription = false;
            cboSortOrder.Size = new System.Drawing.Size(278, 21);
            cboSortOrder.TabIndex = 340;
            cboSortOrder.ViewEnabled = false;
            // 
            // ldpThroughDate
            // 
            ldpThroughDate.Controls.Add(NordabexLabel);
            ldpThroughDate.Controls.Add(lblMandatory);
            ldpThroughDate.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
            ldpThroughDate.DatePickerValue = new DateTime(1900, 1, 1, 0, 0, 0, 0);
            ldpThroughDate.LabelText = "Through date:";
            ldpThroughDate.Location = new System.Drawing.Point(154, 19);
            ldpThroughDate.Name = "ldpThroughDate";
            ldpThroughDate.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.GreaterThan;
            ldpThroughDate.Size = new System.Drawing.Size(134, 36);
            ldpThroughDate.TabIndex = 10003;
            ldpThroughDate.Tag = "ldpThroughDate";
            // 
            // NordabexLabel
            // 
            NordabexLabel.IsLabelFromResource = true;
            NordabexLabel.Location = new System.Drawing.Point(0, 0);
            NordabexLabel.Name = "NordabexLabel";
            NordabexLabel.Size = new System.Drawing.Size(74, 13);
            NordabexLabel.TabIndex = 0;
            NordabexLabel.Text = "Through date:";
            // 
            // lblMandatory
            // 
            lblMandatory.IsLabelFromResource = true;
            lblMandatory.Location = new System.Drawing.Point(50, 0);
            lblMandatory.Name = "lblMandatory";
            lblMandatory.Size = new System.Drawing.Size(0, 13);
            lblMandatory.TabIndex = 1;
            // 
            // ldpFromDate
            // 
            ldpFromDate.CompareWith = ldpThroughDate;
            ldpFromDate.Controls.Add(object_89e1faa6_f15b_415a_b338_a5754ef54342);
            ldpFromDate.Controls.Add(object_ec9cc2d0_a5d8_4a86_a976_d56f273d73b9);
            ldpFromDate.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
            ldpFromDate.DatePickerValue = new DateTime(1900, 1, 1, 0, 0, 0, 0);
            ldpFromDate.LabelText = "From date:";
            ldpFromDate.Location = new System.Drawing.Point(10, 19);
            ldpFromDate.Name = "ldpFromDate";
            ldpFromDate.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.LessThan;
            ldpFromDate.Size = new System.Drawing.Size(134, 36);
            ldpFromDate.TabIndex = 10002;
            ldpFromDate.Tag = "ldpFromDate";
            // 
            // object_89e1faa6_f15b_415a_b338_a5754ef54342
            // 
            object_89e1faa6_f15b_415a_b338_a5754ef54342.IsLabelFromResource = true;
            object_89e1faa6_f15b_415a_b338_a5754ef54342.Location = new System.Drawing.Point(0, 0);
            object_89e1faa6_f15b_415a_b338_a5754ef54342.Name = "object_89e1faa6_f15b_415a_b338_a5754ef54342";
            object_89e1faa6_f15b_415a_b338_a5754ef54342.Size = new System.Drawing.Size(57, 13);
            object_89e1faa6_f15b_415a_b338_a5754ef54342.TabIndex = 0;
            object_89e1faa6_f15b_415a_b338_a5754ef54342.Text = "From date:";
            // 
            // object_ec9cc2d0_a5d8_4a86_a976_d56f273d73b9
            // 
            object_ec9cc2d0_a5d8_4a86_a976_d56f273d73b9.IsLabelFromResource = true;
            object_ec9cc2d0_a5d8_4a86_a976_d56f273d73b9.Location = new System.Drawing.Point(50, 0);
            object_ec9cc2d0_a5d8_4a86_a976_d56f273d73b9.Name = "object_ec9cc2d0_a5d8_4a86_a976_d56f273d73b9";
            object_ec9cc2d0_a5d8_4a86_a976_d56f273d73b9.Size = new System.Drawing.Size(0, 13);
            object_ec9cc2d0_a5d8_4a86_a976_d56f273d73b9.TabIndex = 1;
            // 
            // chkIsActive
            // 
            chkIsActive.AutoSize = true;
            chkIsActive.Checked = true;
            chkIsActive.CheckState = System.Windows.Forms.CheckState.Checked;
            chkIsActive.FlatStyle = System.Windows.Forms.FlatStyle.System;
            chkIsActive.Location = new System.Drawing.Point(10, 19);
            chkIsActive.Name = "chkIsActive";
            chkIsActive.Size = new System.Drawing.Size(62, 18);
            chkIsActive.TabIndex = 10004;
            chkIsActive.Tag = "chkisActive";
            chkIsActive.Text = "Active";
            chkIsActive.UseVisualStyleBackColor = false;
            // 
            // chkIsNotActive
            // 
            chkIsNotActive.AutoSize = true;
            chkIsNotActive.Checked = true;
            chkIsNotActive.CheckState = System.Windows.Forms.CheckState.Checked;
            chkIsNotActive.FlatStyle = System.Windows.Forms.FlatStyle.System;
            chkIsNotActive.Location = new System.Drawing.Point(10, 43);
            chkIsNotActive.Name = "chkIsNotActive";
            chkIsNotActive.Size = new System.Drawing.Size(82, 18);
            chkIsNotActive.TabIndex = 10005;
            chkIsNotActive.Tag = "chkisActive";
            chkIsNotActive.Text = "Not Active";
            chkIsNotActive.UseVisualStyleBackColor = false;
            // 
            // nordabexGroupBox1
            // 
            nordabexGroupBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            nordabexGroupBox1.Controls.Add(chkIsActive);
            nordabexGroupBox1.Controls.Add(chkIsNotActive);
            nordabexGroupBox1.Location = new System.Drawing.Point(363, 88);
            nordabexGroupBox1.Name = "nordabexGroupBox1";
            nordabexGroupBox1.Size = new System.Drawing.Size(306, 67);
            nordabexGroupBox1.TabIndex = 10006;
            nordabexGroupBox1.TabStop = false;
            nordabexGroupBox1.Text = "Rebates To Include";
            // 
            // nordabexGroupBox2
            // 
            nordabexGroupBox2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            nordabexGroupBox2.Controls.Add(ldpFromDate);
            nordabexGroupBox2.Controls.Add(ldpThroughDate);
            nordabexGroupBox2.Location = new System.Drawing.Point(363, 10);
            nordabexGroupBox2.Name = "nordabexGroupBox2";
            nordabexGroupBox2.Size = new System.Drawing.Size(306, 67);
            nordabexGroupBox2.TabIndex = 10007;
            nordabexGroupBox2.TabStop = false;
            nordabexGroupBox2.Text = "Date Range";
            // 
            // RebateListReport
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(685, 458);
            Controls.Add(nordabexGroupBox2);
            Controls.Add(nordabexGroupBox1);
            Controls.Add(grpReportType);
            Controls.Add(grpSortOrder);
            Name = "RebateListReport";
            Text = "Rebate Report";
            Controls.SetChildIndex(btnClear, 0);
            Controls.SetChildIndex(btnClose, 0);
            Controls.SetChildIndex(grpLimitDetails, 0);
            Controls.SetChildIndex(grpCodeFilters, 0);
            Controls.SetChildIndex(pbrProcess, 0);
            Controls.SetChildIndex(rbgReportBar, 0);
            Controls.SetChildIndex(grpSortOrder, 0);
            Controls.SetChildIndex(grpReportType, 0);
            Controls.SetChildIndex(nordabexGroupBox1, 0);
            Controls.SetChildIndex(nordabexGroupBox2, 0);
            grpLimitDetails.ResumeLayout(false);
            grpSearchLocationCustomer.ResumeLayout(false);
            grpCodeFilters.ResumeLayout(false);
            grpSearchRoutes.ResumeLayout(false);
            grpSearchCycles.ResumeLayout(false);
            grpSearchCommunities.ResumeLayout(false);
            grpSearchBillGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)eprValidate).EndInit();
            grpReportType.ResumeLayout(false);
            grpSortOrder.ResumeLayout(false);
            ldpThroughDate.ResumeLayout(false);
            ldpThroughDate.PerformLayout();
            ldpFromDate.ResumeLayout(false);
            ldpFromDate.PerformLayout();
            nordabexGroupBox1.ResumeLayout(false);
            nordabexGroupBox1.PerformLayout();
            nordabexGroupBox2.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion

    }

}
