/*
 * Shows a read-only transaction summary for one customer and location over a date range, and can
 * print it as a Crystal report or open a detail dialog for a chosen row. Callers set CustomerID,
 * LocationID, FromDate and ToDate before PreLoadData runs, because the data load, the print
 * handler and the report parameter callback all read those properties. PreLoadData fetches the
 * summary table from the remote report service, then styles the grid, binds the dataset and
 * attaches the table to the grid. Print builds a dataset of one-row parameter tables, sends its
 * XML to the report service and hands the result to a shared report viewer. That viewer calls
 * SetParams to fill the date parameters.
 */
using System;
using System.Data;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Interfaces;
using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using static NORDABEX.UMS.FWK.UI.NordabexReportBaseForm;
using NORDABEX.UMS.FWK.UI.DataGridColumnStyles;
using NORDABEX.UMS.FWK.UI.Button;
using NORDABEX.UMS.FWK.UI.DataGrid;
using NORDABEX.UMS.FWK.UI.GroupBox;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI;
using System.ComponentModel;

namespace NORDABEX.UMS.Client.Forms.Reports
{
    using Common = NORDABEX.UMS.Client.Common;
    using Utilities = NORDABEX.UMS.Client.Common.Utilities;
    public class CustomerLocationHistory : NordabexBaseEditForm
    {
        #region Private Fields

        /// <summary>
        /// Stays 0 until the CustomerID property is set; the value goes unchanged into the summary
        /// query, the tblCustomer print table and nothing else.
        /// </summary>
        private int intCustomerID = 0;
        private int intLocationID = 0;
        /// <summary>
        /// Holds DateTime.MinValue until FromDate is set; nothing here checks that it is earlier
        /// than dtToDate.
        /// </summary>
        private DateTime dtFromDate;
        private DateTime dtToDate;
        private NordabexLblStrTxtGrp ltgAccountNo;
        private NordabexLblStrTxtGrp ltgLocationNo;
        private NordabexLblStrTxtGrp ltgName;
        private NordabexLblStrTxtGrp ltgAddress;
        private NordabexDataGridBaseEx grdTransactionSummary;
        private NordabexGroupBox grpGeneralInformation;
        private NordabexButtonBase btnPrint;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Created on the first Print click and reused on later clicks; SetParams reads the report
        /// it currently holds.
        /// </summary>
        private NordabexReportBaseForm objReportBase;
        /// <summary>
        /// Holds whichever discrete value SetParams added most recently; each date parameter gets a
        /// fresh instance.
        /// </summary>
        private ParameterDiscreteValue objDiscerete;
        /// <summary>
        /// PreLoadData replaces this table with the service result and names it
        /// "CustomerLocationHistory", which the grid table style and DataMember both rely on.
        /// </summary>
        private DataTable dtbCustomerLocationHistory = new DataTable();
        private DataSet dsCustomerLocationHistory = new DataSet();
        #endregion Private Fields

        #region Public Constructors

        public CustomerLocationHistory()
        {
            InitializeComponent();
        }

        #endregion Public Constructors

        #region IDisposable Implementation

        /// <summary>
        /// The container owns the group box and grid created with it in InitializeComponent, so
        /// disposing it releases them before the base form is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion IDisposable Implementation

        #region InitializeComponent Code

        /// <summary>
        /// ocgOKCancel and eprValidate are not declared here; they are set up by the base edit
        /// form. The grid double-click and the Print click handlers are wired at the end of their
        /// sections.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grpGeneralInformation = new NordabexGroupBox(this.components);
            this.ltgName = new NordabexLblStrTxtGrp();
            this.ltgAddress = new NordabexLblStrTxtGrp();
            this.ltgLocationNo = new NordabexLblStrTxtGrp();
            this.ltgAccountNo = new NordabexLblStrTxtGrp();
            this.grdTransactionSummary = new NordabexDataGridBaseEx(this.components);
            this.btnPrint = new NordabexButtonBase();
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
            this.grpGeneralInformation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdTransactionSummary)).BeginInit();
            this.SuspendLayout();
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ocgOKCancel.Location = new System.Drawing.Point(640, 512);
            this.ocgOKCancel.TabIndex = 300;
            // 
            // grpGeneralInformation
            // 
            this.grpGeneralInformation.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpGeneralInformation.Controls.Add(this.ltgName);
            this.grpGeneralInformation.Controls.Add(this.ltgAddress);
            this.grpGeneralInformation.Controls.Add(this.ltgLocationNo);
            this.grpGeneralInformation.Controls.Add(this.ltgAccountNo);
            this.grpGeneralInformation.Controls.Add(this.grdTransactionSummary);
            this.grpGeneralInformation.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpGeneralInformation.Location = new System.Drawing.Point(10, 10);
            this.grpGeneralInformation.Name = "grpGeneralInformation";
            this.grpGeneralInformation.Size = new System.Drawing.Size(785, 492);
            this.grpGeneralInformation.TabIndex = 10;
            this.grpGeneralInformation.TabStop = false;
            this.grpGeneralInformation.Tag = "grpGeneralInformation";
            this.grpGeneralInformation.Text = "General information";
            // 
            // ltgName
            // 
            this.ltgName.Expression = "";
            this.ltgName.IsMandatory = false;
            this.ltgName.IsRequired = false;
            this.ltgName.LabelAlign = NordabexLblStrTxtGrp.LabelAlignment.Right;
            this.ltgName.LabelTabIndex = 0;
            this.ltgName.LabelText = "Name";
            this.ltgName.LabelWidth = 35;
            this.ltgName.Length = ((System.Int16)(0));
            this.ltgName.Location = new System.Drawing.Point(10, 66);
            this.ltgName.Name = "ltgName";
            this.ltgName.Size = new System.Drawing.Size(256, 36);
            this.ltgName.TabIndex = 30;
            this.ltgName.TabStop = false;
            this.ltgName.Tag = "lcgName";
            this.ltgName.TextBoxBackColor = System.Drawing.SystemColors.Control;
            this.ltgName.TextBoxCausesValidation = true;
            this.ltgName.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgName.TextBoxEnabled = false;
            this.ltgName.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgName.TextBoxHeight = 20;
            this.ltgName.TextBoxMaxLength = 32767;
            this.ltgName.TextBoxMultiline = false;
            this.ltgName.TextBoxPasswordChar = '\0';
            this.ltgName.TextBoxReadOnly = true;
            this.ltgName.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgName.TextBoxTabIndex = 2;
            this.ltgName.TextBoxText = "";
            this.ltgName.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgName.TextBoxWidth = 256;
            this.ltgName.Type = StringValidationExpression.AnyString;
            this.ltgName.ViewEnabled = false;
            // 
            // ltgAddress
            // 
            this.ltgAddress.Expression = "";
            this.ltgAddress.IsMandatory = false;
            this.ltgAddress.IsRequired = false;
            this.ltgAddress.LabelAlign = NordabexLblStrTxtGrp.LabelAlignment.Right;
            this.ltgAddress.LabelTabIndex = 0;
            this.ltgAddress.LabelText = "Address";
            this.ltgAddress.LabelWidth = 45;
            this.ltgAddress.Length = ((System.Int16)(0));
            this.ltgAddress.Location = new System.Drawing.Point(276, 66);
            this.ltgAddress.Name = "ltgAddress";
            this.ltgAddress.Size = new System.Drawing.Size(256, 36);
            this.ltgAddress.TabIndex = 50;
            this.ltgAddress.TabStop = false;
            this.ltgAddress.Tag = "ltgAddress";
            this.ltgAddress.TextBoxBackColor = System.Drawing.SystemColors.Control;
            this.ltgAddress.TextBoxCausesValidation = true;
            this.ltgAddress.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgAddress.TextBoxEnabled = false;
            this.ltgAddress.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgAddress.TextBoxHeight = 20;
            this.ltgAddress.TextBoxMaxLength = 32767;
            this.ltgAddress.TextBoxMultiline = false;
            this.ltgAddress.TextBoxPasswordChar = '\0';
            this.ltgAddress.TextBoxReadOnly = true;
            this.ltgAddress.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgAddress.TextBoxTabIndex = 2;
            this.ltgAddress.TextBoxText = "";
            this.ltgAddress.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgAddress.TextBoxWidth = 256;
            this.ltgAddress.Type = StringValidationExpression.AnyString;
            this.ltgAddress.ViewEnabled = false;
            // 
            // ltgLocationNo
            // 
            this.ltgLocationNo.Expression = "";
            this.ltgLocationNo.IsMandatory = false;
            this.ltgLocationNo.IsRequired = false;
            this.ltgLocationNo.LabelAlign = NordabexLblStrTxtGrp.LabelAlignment.Right;
            this.ltgLocationNo.LabelTabIndex = 0;
            this.ltgLocationNo.LabelText = "Location No.";
            this.ltgLocationNo.LabelWidth = 68;
            this.ltgLocationNo.Length = ((System.Int16)(0));
            this.ltgLocationNo.Location = new System.Drawing.Point(276, 20);
            this.ltgLocationNo.Name = "ltgLocationNo";
            this.ltgLocationNo.Size = new System.Drawing.Size(256, 36);
            this.ltgLocationNo.TabIndex = 40;
            this.ltgLocationNo.TabStop = false;
            this.ltgLocationNo.Tag = "ltgLocationNo";
            this.ltgLocationNo.TextBoxBackColor = System.Drawing.SystemColors.Control;
            this.ltgLocationNo.TextBoxCausesValidation = true;
            this.ltgLocationNo.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgLocationNo.TextBoxEnabled = false;
            this.ltgLocationNo.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgLocationNo.TextBoxHeight = 20;
            this.ltgLocationNo.TextBoxMaxLength = 32767;
            this.ltgLocationNo.TextBoxMultiline = false;
            this.ltgLocationNo.TextBoxPasswordChar = '\0';
            this.ltgLocationNo.TextBoxReadOnly = true;
            this.ltgLocationNo.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgLocationNo.TextBoxTabIndex = 2;
            this.ltgLocationNo.TextBoxText = "";
            this.ltgLocationNo.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgLocationNo.TextBoxWidth = 256;
            this.ltgLocationNo.Type = StringValidationExpression.AnyString;
            this.ltgLocationNo.ViewEnabled = false;
            // 
            // ltgAccountNo
            // 
            this.ltgAccountNo.Expression = "";
            this.ltgAccountNo.IsMandatory = false;
            this.ltgAccountNo.IsRequired = false;
            this.ltgAccountNo.LabelAlign = NordabexLblStrTxtGrp.LabelAlignment.Right;
            this.ltgAccountNo.LabelTabIndex = 0;
            this.ltgAccountNo.LabelText = "Customer No.";
            this.ltgAccountNo.LabelWidth = 67;
            this.ltgAccountNo.Length = ((System.Int16)(0));
            this.ltgAccountNo.Location = new System.Drawing.Point(10, 20);
            this.ltgAccountNo.Name = "ltgAccountNo";
            this.ltgAccountNo.Size = new System.Drawing.Size(256, 36);
            this.ltgAccountNo.TabIndex = 20;
            this.ltgAccountNo.TabStop = false;
            this.ltgAccountNo.Tag = "ltgAccountNo";
            this.ltgAccountNo.TextBoxBackColor = System.Drawing.SystemColors.Control;
            this.ltgAccountNo.TextBoxCausesValidation = true;
            this.ltgAccountNo.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgAccountNo.TextBoxEnabled = false;
            this.ltgAccountNo.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgAccountNo.TextBoxHeight = 20;
            this.ltgAccountNo.TextBoxMaxLength = 32767;
            this.ltgAccountNo.TextBoxMultiline = false;
            this.ltgAccountNo.TextBoxPasswordChar = '\0';
            this.ltgAccountNo.TextBoxReadOnly = true;
            this.ltgAccountNo.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgAccountNo.TextBoxTabIndex = 2;
            this.ltgAccountNo.TextBoxText = "";
            this.ltgAccountNo.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgAccountNo.TextBoxWidth = 256;
            this.ltgAccountNo.Type = StringValidationExpression.AnyString;
            this.ltgAccountNo.ViewEnabled = false;
            // 
            // grdTransactionSummary
            // 
            this.grdTransactionSummary.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grdTransactionSummary.CaptionVisible = false;
            this.grdTransactionSummary.DataMember = "";
            this.grdTransactionSummary.EnableMultipleSelection = false;
            this.grdTransactionSummary.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.grdTransactionSummary.HeaderKey = null;
            this.grdTransactionSummary.IsColumnResized = false;
            this.grdTransactionSummary.Location = new System.Drawing.Point(10, 122);
            this.grdTransactionSummary.Name = "grdTransactionSummary";
            this.grdTransactionSummary.Position = -1;
            this.grdTransactionSummary.PrimaryKey = null;
            this.grdTransactionSummary.ReadOnly = true;
            this.grdTransactionSummary.RowHeadersVisible = false;
            this.grdTransactionSummary.Size = new System.Drawing.Size(765, 365);
            this.grdTransactionSummary.TabIndex = 60;
            this.grdTransactionSummary.Tag = "grdTransactionSummary";
            this.grdTransactionSummary.WillNotifyStateChange = false;
            this.grdTransactionSummary.DoubleClick += new System.EventHandler(this.grdTransactionSummary_DoubleClick);
            // 
            // btnPrint
            // 
            this.btnPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPrint.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnPrint.Image = null;
            this.btnPrint.Location = new System.Drawing.Point(640, 512);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.SelectNextWhenDisabled = true;
            this.btnPrint.Size = new System.Drawing.Size(75, 23);
            this.btnPrint.TabIndex = 70;
            this.btnPrint.Text = "Print";
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // CustomerLocationHistory
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(805, 542);
            this.Controls.Add(this.grpGeneralInformation);
            this.Controls.Add(this.btnPrint);
            this.Name = "CustomerLocationHistory";
            this.Tag = "CustomerLocationHistory-TransactionSummary";
            this.Text = "Customer/Location History - Transaction Summary";
            this.Controls.SetChildIndex(this.ocgOKCancel, 0);
            this.Controls.SetChildIndex(this.btnPrint, 0);
            this.Controls.SetChildIndex(this.grpGeneralInformation, 0);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).EndInit();
            this.grpGeneralInformation.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdTransactionSummary)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion InitializeComponent Code

        #region Public Methods and Properties

        public int CustomerID
        {
            get { return intCustomerID; }
            set { intCustomerID = value; }
        }

        public int LocationID
        {
            get { return intLocationID; }
            set { intLocationID = value; }
        }

        public DateTime FromDate
        {
            get { return dtFromDate; }
            set { dtFromDate = value; }
        }

        public DateTime ToDate
        {
            get { return dtToDate; }
            set { dtToDate = value; }
        }

        /// <summary>
        /// Fills the data structures.
        /// </summary>
        public override bool PreLoadData()
        {
            try
            {
                // The company comes from NORDABEXInit.CompanyID; the customer, location and dates
                // come from the public properties.
                dtbCustomerLocationHistory = RemoteObjects.Invoke<IReport, DataTable>(objReport => objReport.GetCustomerLocationHistorySummary(NORDABEXInit.CompanyID,
                                                                CustomerID, LocationID, FromDate, ToDate));

                // An empty result shows a "records not found" message and returns false, so the
                // grid is never styled or bound.
                if (dtbCustomerLocationHistory.Rows.Count == 0)
                {
                    MessageBox.Show(this.Owner, Globalization.GetMessage(Utils.Enumerations.ClientExceptionName.clxRecordsNotFound), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }

                // The name must be set before ApplyGridStyle, whose table style maps to this name,
                // and before the table joins the dataset.
                dtbCustomerLocationHistory.TableName = "CustomerLocationHistory";
                // The dataset cannot hold two tables with the same name, so a second successful
                // load on the same instance would throw here and be reported by the catch blocks
                // below.
                dsCustomerLocationHistory.Tables.Add(dtbCustomerLocationHistory);

                // Styles are added before binding so the grid uses the custom columns rather than
                // generating default ones.
                ApplyGridStyle();
                SetDataSource(dsCustomerLocationHistory);
                DataMember = "CustomerLocationHistory";
                SetDataBindings();
                grdTransactionSummary.DataSource = dtbCustomerLocationHistory;


            }
            catch (ExceptionManager.FacadeException fe)
            {
                MessageBox.Show(this, fe.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, Common.CustomMessage.Get(ex, Utils.Enumerations.ErrorType.System), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }
        #endregion Public Methods and Properties

        #region Private Methods and Properties
        /// <summary>
        /// Columns appear in the order added. TranMasterID has width 0, so it stays in the style
        /// but is not visible. The visible widths add up to 75+110+122+70+96+121+220 = 814, which
        /// is wider than the 765-pixel grid.
        /// </summary>
        private void ApplyGridStyle()
        {
            DataGridTableStyle gridTableStyle = new DataGridTableStyle();
            gridTableStyle.RowHeadersVisible = false;
            gridTableStyle.MappingName = dtbCustomerLocationHistory.TableName;

            DataGridIntegerColumn TranMasterID = new DataGridIntegerColumn();
            TranMasterID.MappingName = "TranMasterID";
            TranMasterID.Width = 0;
            gridTableStyle.GridColumnStyles.Add(TranMasterID);

            DataGridDateTimeColumn TranDate = new DataGridDateTimeColumn();

            TranDate.MappingName = "TranDate";
            TranDate.HeaderText = "";
            TranDate.Width = 75;
            gridTableStyle.GridColumnStyles.Add(TranDate);

            DataGridStringColumn TranType = new DataGridStringColumn();
            TranType.MappingName = "TranType";
            TranType.HeaderText = "";
            TranType.Width = 110;
            gridTableStyle.GridColumnStyles.Add(TranType);

            DataGridStringColumn Reason = new DataGridStringColumn();
            Reason.MappingName = "Reason";
            Reason.HeaderText = "";
            Reason.Width = 122;
            gridTableStyle.GridColumnStyles.Add(Reason);

            DataGridCheckBoxColumn IsPosted = new DataGridCheckBoxColumn();
            IsPosted.MappingName = "IsPosted";
            IsPosted.HeaderText = "";
            IsPosted.Width = 70;
            gridTableStyle.GridColumnStyles.Add(IsPosted);

            DataGridCurrencyColumn Amount = new DataGridCurrencyColumn();
            Amount.MappingName = "Amount";
            Amount.HeaderText = "";
            Amount.Width = 96;
            gridTableStyle.GridColumnStyles.Add(Amount);

            DataGridCurrencyColumn Balance = new DataGridCurrencyColumn();
            Balance.MappingName = "Balance";
            Balance.HeaderText = "";
            Balance.Width = 121;
            gridTableStyle.GridColumnStyles.Add(Balance);

            DataGridStringColumn Reference = new DataGridStringColumn();
            Reference.MappingName = "Reference";
            Reference.HeaderText = "";
            Reference.Width = 220;
            gridTableStyle.GridColumnStyles.Add(Reference);

            grdTransactionSummary.TableStyles.Add(gridTableStyle);
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                // Report 64 is used for the query lookup, the report document and the report data.
                int intReportID = 64;

                int intReportQueryID = 0;

                DataSet dtsTemp = new DataSet();

                // The viewer form is created lazily, so later prints reuse the same instance and
                // its loaded report.
                if (objReportBase == null)
                {
                    objReportBase = new NordabexReportBaseForm(true);

                }
                objReportBase.Text = this.Text;

                SetObjectParams MethodName = new SetObjectParams(SetParams);

                // The viewer raises SetParameters to let this form fill the report's date
                // parameters through SetParams.
                objReportBase.SetParameters += MethodName;

                DataTable tblTemp = RemoteObjects.Invoke<IReport, DataTable>(objReport => objReport.GetReportListDetail(intReportID));

                // The ReportQueryID comes from the first row; with no rows it stays 0.
                if (tblTemp.Rows.Count > 0)
                {
                    intReportQueryID = (int)tblTemp.Rows[0]["ReportQueryID"];
                }

                // Each filter is its own one-row table named tblCompany, tblCustomer, tblLocation
                // or tblTranMaster. The whole dataset is sent as XML to GetReportData and is also
                // passed to the viewer.
                DataTable tblCompany = new DataTable("tblCompany");
                tblCompany.Columns.Add("CompanyID", typeof(int));
                DataRow drwRow = tblCompany.NewRow();
                drwRow["CompanyID"] = NORDABEXInit.CompanyID;
                tblCompany.Rows.Add(drwRow);
                dtsTemp.Tables.Add(tblCompany);

                DataTable tblCustomer = new DataTable("tblCustomer");
                tblCustomer.Columns.Add("CustomerID", typeof(int));
                DataRow drw = tblCustomer.NewRow();
                drw["CustomerID"] = CustomerID;
                tblCustomer.Rows.Add(drw);
                dtsTemp.Tables.Add(tblCustomer);

                DataTable tblLocation = new DataTable("tblLocation");
                tblLocation.Columns.Add("LocationID", typeof(int));
                drw = tblLocation.NewRow();
                drw["LocationID"] = LocationID;
                tblLocation.Rows.Add(drw);
                dtsTemp.Tables.Add(tblLocation);

                DataTable tblTranMaster = new DataTable("tblTranMaster");
                tblTranMaster.Columns.Add("TranDateFrom", typeof(DateTime));
                tblTranMaster.Columns.Add("TranDateThrough", typeof(DateTime));

                drw = tblTranMaster.NewRow();
                drw["TranDateFrom"] = FromDate;
                drw["TranDateThrough"] = ToDate;

                tblTranMaster.Rows.Add(drw);
                dtsTemp.Tables.Add(tblTranMaster);

                ReportDocument rptDocument = new ReportDocument();

                // The third argument is passed as 1. If no document comes back, nothing is shown
                // and no message appears.
                rptDocument = Utilities.GetReportDocument(intReportID, NORDABEXInit.CompanyID, 1);

                if (rptDocument != null)
                {
                    DataSet dtsReport = RemoteObjects.Invoke<IReport, DataSet>(objReport => objReport.GetReportData(intReportID, NORDABEXInit.CompanyID,
                                                            dtsTemp.GetXml(), Utilities.ReportQueryID));

                    // Opens the report in view mode with the fetched data, the document and the
                    // parameter dataset.
                    objReportBase.GenerateReport(FWK.UI.ControlEnumerations.ReportAction.View, dtsReport, rptDocument, dtsTemp);
                }
            }
            catch (ExceptionManager.FacadeException fe)
            {
                MessageBox.Show(this, fe.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Each named parameter that exists on the viewer's current report has its values cleared,
        /// then gets exactly one discrete value. A parameter the report does not define is skipped.
        /// </summary>
        private void SetParams()
        {
            ParameterFields thisParameterFields = (ParameterFields)objReportBase.Report.ParameterFields;

            ParameterField thisParameterField;

            thisParameterField = (ParameterField)thisParameterFields.Find("prmFromDate", null);
            if (thisParameterField != null)
            {
                thisParameterField.CurrentValues.Clear();
                objDiscerete = null;
                objDiscerete = new ParameterDiscreteValue();
                objDiscerete.Value = FromDate;
                thisParameterField.CurrentValues.Add(objDiscerete);
            }

            thisParameterField = null;
            thisParameterField = (ParameterField)thisParameterFields.Find("prmToDate", null);
            if (thisParameterField != null)
            {
                thisParameterField.CurrentValues.Clear();
                objDiscerete = null;
                objDiscerete = new ParameterDiscreteValue();
                objDiscerete.Value = ToDate;
                thisParameterField.CurrentValues.Add(objDiscerete);
            }
        }

        private void grdTransactionSummary_DoubleClick(object sender, EventArgs e)
        {
            // The cursor's screen position at the time of the event is converted to grid
            // coordinates for the hit test.
            System.Drawing.Point mousePosition = grdTransactionSummary.PointToClient(Cursor.Position);
            System.Windows.Forms.DataGrid.HitTestInfo hits = grdTransactionSummary.HitTest(mousePosition);

            // Type 0 is HitTestType.None, so clicks on empty grid space and on column headers open
            // nothing.
            if (hits.Type != 0 && hits.Type != System.Windows.Forms.DataGrid.HitTestType.ColumnHeader)
            {
                using (Common.Forms.Reports.CustomerLocationHistoryDetail frmCustomerLocationHistoryDetail = new Common.Forms.Reports.CustomerLocationHistoryDetail())
                {
                    // All three ids come from the first row returned by EditRow. CustomerID and
                    // LocationID are read from table columns that have no grid column style.
                    frmCustomerLocationHistoryDetail.TranMasterID = Convert.ToInt32(grdTransactionSummary.EditRow().Rows[0]["TranMasterID"]);
                    frmCustomerLocationHistoryDetail.CustomerID = Convert.ToInt32(grdTransactionSummary.EditRow().Rows[0]["CustomerID"]);
                    frmCustomerLocationHistoryDetail.LocationID = Convert.ToInt32(grdTransactionSummary.EditRow().Rows[0]["LocationID"]);
                    frmCustomerLocationHistoryDetail.FormParent = this;
                    // The detail dialog is modal, and the using block disposes it once it closes.
                    frmCustomerLocationHistoryDetail.ShowDialog(this);
                }

            }
        }

        /// <summary>
        /// Overridden with an empty body, so state-change notifications cause no action on this
        /// form.
        /// </summary>
        public override void NotifyStateChange()
        {
        }
        #endregion Private Methods and Properties
    }
}
