/*
 * Builds and shows the installment schedule for a customer arrangement held in the wizard's shared
 * WizardSource DataSet, and produces a confirmation report from it. Loading or activating the page
 * reads the first CustomerArrangement row and asks remote services for the location's median
 * bill-period days. When payments fall due with the regular bill, it also asks for the latest
 * statement date. It then fills a three-column table bound to the read-only grid. Preview and
 * Print merge a copy of that table with customer and address fields fetched remotely into a
 * two-table DataSet for one reused report form. Moving Next or Back puts the current schedule into
 * WizardSource as PaymentArrangements, replacing any earlier one.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models.Reports;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.FWK.UI.DataGridColumnStyles;

namespace NORDABEX.UMS.Client.Forms.Wizards.CustomerArrangementWizard
{
    public class CAWReview : WizardPage
    {
        #region Constructor

        public CAWReview()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }
        #endregion

        #region Auto Generated Code
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpPaymentArrangement;
        private NORDABEX.UMS.FWK.UI.Label.NordabexLabel lblClickNextPost;
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Schedule table. CreateTables replaces it on every rebuild. After CommitChanges the same
        /// instance is both the grid's data source and a table of WizardSource, so it cannot be
        /// added to another DataSet unless it is removed first.
        /// </summary>
        private System.Data.DataTable dtbPaymentArrangements;
        private NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridTbg grdPaymentArrangements;
        private NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnPreview;
        private NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnPrint;
        /// <summary>
        /// Created on the first preview or print and kept afterwards, so both actions share one
        /// report form.
        /// </summary>
        private NORDABEX.UMS.FWK.UI.NordabexReportBaseForm objReportBase = null;
        public delegate void ReportDelegate(string strXml, Form parentForm);

        /// <summary>
        /// Disposes the designer container, and with it the group box and label registered with it,
        /// only on explicit disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grpPaymentArrangement = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.lblClickNextPost = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
            this.grdPaymentArrangements = new NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridTbg();
            this.btnPrint = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.btnPreview = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.grpPaymentArrangement.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpPaymentArrangement
            // 
            this.grpPaymentArrangement.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpPaymentArrangement.Controls.Add(this.btnPreview);
            this.grpPaymentArrangement.Controls.Add(this.btnPrint);
            this.grpPaymentArrangement.Controls.Add(this.grdPaymentArrangements);
            this.grpPaymentArrangement.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpPaymentArrangement.Location = new System.Drawing.Point(10, 2);
            this.grpPaymentArrangement.Name = "grdPaymentArrangements";
            this.grpPaymentArrangement.Size = new System.Drawing.Size(399, 300);
            this.grpPaymentArrangement.TabIndex = 1;
            this.grpPaymentArrangement.TabStop = false;
            this.grpPaymentArrangement.Tag = "grdPaymentArrangements";
            this.grpPaymentArrangement.Text = "Payment Arrangemts";
            this.grpPaymentArrangement.ViewEnabled = false;
            // 
            // grdPaymentArrangements
            // 
            this.grdPaymentArrangements.AddBtnEnable = false;
            this.grdPaymentArrangements.AddBtnTag = "NordabexAddBtn";
            this.grdPaymentArrangements.AddBtnText = "";
            this.grdPaymentArrangements.AddBtnVisible = false;
            this.grdPaymentArrangements.AllowNavigation = true;
            this.grdPaymentArrangements.DataMember = "";
            this.grdPaymentArrangements.DataSource = null;
            this.grdPaymentArrangements.DeleteBtnEnable = false;
            this.grdPaymentArrangements.DeleteBtnTag = "NordabexDeleteBtn";
            this.grdPaymentArrangements.DeleteBtnText = "";
            this.grdPaymentArrangements.DeleteBtnVisible = false;
            this.grdPaymentArrangements.DeleteDialogResult = System.Windows.Forms.DialogResult.None;
            this.grdPaymentArrangements.DeleteTitleID = 0;
            this.grdPaymentArrangements.DialogButtons = System.Windows.Forms.MessageBoxButtons.YesNo;
            this.grdPaymentArrangements.DialogDefaultButton = System.Windows.Forms.MessageBoxDefaultButton.Button1;
            this.grdPaymentArrangements.DialogIcon = System.Windows.Forms.MessageBoxIcon.Question;
            this.grdPaymentArrangements.EditBtnEnable = false;
            this.grdPaymentArrangements.EditBtnTag = "NordabexEditBtn";
            this.grdPaymentArrangements.EditBtnText = "";
            this.grdPaymentArrangements.EditBtnVisible = false;
            this.grdPaymentArrangements.EnableAddBtn = false;
            this.grdPaymentArrangements.EnableDeleteBtn = false;
            this.grdPaymentArrangements.EnableEditBtn = false;
            this.grdPaymentArrangements.EnableMultipleSelection = true;
            this.grdPaymentArrangements.FlatMode = false;
            this.grdPaymentArrangements.FormId = 0;
            this.grdPaymentArrangements.GridSize = new System.Drawing.Size(385, 240);
            this.grdPaymentArrangements.HeaderKey = "CAWReview.grdPaymentArrangements";
            this.grdPaymentArrangements.HeaderTextID = 0;
            this.grdPaymentArrangements.IsColumnResized = false;
            this.grdPaymentArrangements.Location = new System.Drawing.Point(6, 19);
            this.grdPaymentArrangements.MessageID = 132;
            this.grdPaymentArrangements.Name = "grdPaymentArrangements";
            this.grdPaymentArrangements.Position = -1;
            this.grdPaymentArrangements.PrimaryKey = null;
            this.grdPaymentArrangements.ReadOnly = true;
            this.grdPaymentArrangements.SelectionMode = NORDABEX.UMS.FWK.UI.GridSelectionMode.None;
            this.grdPaymentArrangements.Size = new System.Drawing.Size(387, 246);
            this.grdPaymentArrangements.TabIndex = 0;
            this.grdPaymentArrangements.TableName = null;
            this.grdPaymentArrangements.TriBtnLocation = new System.Drawing.Point(400, 100);
            this.grdPaymentArrangements.TriButtonAlignment = NORDABEX.UMS.FWK.UI.ButtonAlignment.Right;
            this.grdPaymentArrangements.WillNotifyStateChange = false;
            // 
            // btnPrint
            // 
            this.btnPrint.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnPrint.ForeColor = System.Drawing.Color.Yellow;
            this.btnPrint.Location = new System.Drawing.Point(318, 271);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(75, 23);
            this.btnPrint.TabIndex = 1;
            this.btnPrint.Text = "Print";
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // btnPreview
            // 
            this.btnPreview.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnPreview.ForeColor = System.Drawing.Color.Yellow;
            this.btnPreview.Location = new System.Drawing.Point(237, 271);
            this.btnPreview.Name = "btnPreview";
            this.btnPreview.Size = new System.Drawing.Size(75, 23);
            this.btnPreview.TabIndex = 2;
            this.btnPreview.Text = "Preview";
            this.btnPreview.Click += new System.EventHandler(this.btnPreview_Click);
            // 
            // CAWReview
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.grpPaymentArrangement);
            this.Controls.Add(this.lblClickNextPost);
            this.Location = new System.Drawing.Point(175, 75);
            this.Name = "CAWReview";
            this.Size = new System.Drawing.Size(425, 328);
            this.Load += new System.EventHandler(this.CAWReview_Load);
            this.grpPaymentArrangement.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #region Properties

        public override string PageTitle
        {
            get { return "Review arrangement details"; }
        }
        #endregion

        #region Event Methods

        /// <summary>
        /// Rebuilds the schedule each time the page becomes active, so values changed on earlier
        /// pages are picked up. It then enables and shows Next and enables Cancel.
        /// </summary>
        public override bool OnSetActive()
        {
            // Populate Controls Here based on session Datasets, ie: Create and Populate Cell Grid
            PopulateDetails();
            CreatePaymentArrangements();


            Wizard.btnNext.EnableControl(true);
            Wizard.SetWizardButtons(WizardButton.Cancel);
            Wizard.btnNext.Visible = true;
            Wizard.btnCancel.Enabled = true;
            Wizard.btnNext.Refresh();

            return true;
        }

        /// <summary>
        /// On load, Next is disabled and the schedule is built once. OnSetActive enables Next
        /// again.
        /// </summary>
        private void CAWReview_Load(object sender, System.EventArgs e)
        {
            Wizard.btnNext.EnableControl(false);
            CreatePaymentArrangements();
        }


        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                // Reports only when the schedule has rows. Any failure, including a remote call or
                // a missing field, is shown as a message box instead of propagating.
                if (dtbPaymentArrangements.Rows.Count > 0)
                {
                    this.PrintReport(ReportView.BusinessLogicReportTypes, 165);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void btnPreview_Click(object sender, EventArgs e)
        {
            try
            {
                // Same guard and error handling as Print, but opens a preview.
                if (dtbPaymentArrangements.Rows.Count > 0)
                {
                    this.PrepareReport(ReportView.BusinessLogicReportTypes, 165);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Builds the report DataSet from the customer header table and the schedule detail table.
        /// Index 0 is renamed as the header and index 1 as the detail, so the two Add calls must
        /// stay in this order.
        /// </summary>
        private void PrepareReport(ReportView reportView, int intReportType)
        {
            var dsTemp = new DataSet();
            dsTemp.Tables.Add(CustomerArrangementdt());
            dsTemp.Tables.Add(PaymentDetail());
            dsTemp.Tables[0].TableName = "CustomerArrangement";
            dsTemp.Tables[1].TableName = "CustomerArrangementDetail";

            // Marks every added and edited row unchanged before the DataSet is handed to the
            // report form.
            dsTemp.AcceptChanges();

            int? intReportTypeID = -1;
            if (objReportBase == null)
            {
                objReportBase = new NordabexReportBaseForm(true);
            }

            objReportBase.Text = "Confirmation";



            // The -1 check skips reporting only when a caller passes -1 as the report type. Both
            // buttons pass a fixed type.
            intReportTypeID = intReportType;

            if (intReportTypeID != -1)
            {
                DataTable dtbTemp = RemoteObjects.Invoke<IReport, DataTable>(objReport => objReport.GetReportListDetail(intReportTypeID.Value));

                int? intReportQueryID = (dtbTemp.Rows.Count > 0) ? (int?)dtbTemp.Rows[0]["ReportQueryID"] : null;

                if (dsTemp.Tables.Count > 0)
                {
                    // The same DataSet is passed twice. The report document is resolved from the
                    // report type and the current company.
                    objReportBase.GenerateReport(ReportAction.Preview, dsTemp, Utilities.GetReportDocument(intReportTypeID.Value, NORDABEXInit.CompanyID, 0), dsTemp);
                }



            }
        }

        /// <summary>
        /// Same steps as PrepareReport; only the ReportAction differs, sending the report to print.
        /// </summary>
        private void PrintReport(ReportView reportView, int intReportType)
        {


            var dsTemp = new DataSet();
            dsTemp.Tables.Add(CustomerArrangementdt());
            dsTemp.Tables.Add(PaymentDetail());
            dsTemp.Tables[0].TableName = "CustomerArrangement";
            dsTemp.Tables[1].TableName = "CustomerArrangementDetail";

            dsTemp.AcceptChanges();

            int? intReportTypeID = -1;
            if (objReportBase == null)
            {
                objReportBase = new NordabexReportBaseForm(true);
            }

            objReportBase.Text = "Confirmation";



            intReportTypeID = intReportType;

            if (intReportTypeID != -1)
            {
                DataTable dtbTemp = RemoteObjects.Invoke<IReport, DataTable>(objReport => objReport.GetReportListDetail(intReportTypeID.Value));

                int? intReportQueryID = (dtbTemp.Rows.Count > 0) ? (int?)dtbTemp.Rows[0]["ReportQueryID"] : null;

                if (dsTemp.Tables.Count > 0)
                {
                    objReportBase.GenerateReport(ReportAction.Print, dsTemp, Utilities.GetReportDocument(intReportTypeID.Value, NORDABEXInit.CompanyID, 0), dsTemp);
                }



            }
        }

        /// <summary>
        /// Works on a copy, so the added InstallmentNo and ArrangementStatus columns never reach
        /// the grid or WizardSource. The Contains checks sit inside the loop, so only the first row
        /// adds the columns, and an empty table gets neither. Each row is marked UnPaid and gets
        /// its PaymentNo as text, e.g. 3 becomes "3".
        /// </summary>
        private DataTable PaymentDetail()
        {
            var dtbTemp = dtbPaymentArrangements.Copy();

            foreach (DataRow row in dtbTemp.Rows)
            {
                if (!(dtbTemp.Columns.Contains("InstallmentNo"))) dtbTemp.Columns.Add("InstallmentNo", typeof(string));

                if (!(dtbTemp.Columns.Contains("ArrangementStatus"))) dtbTemp.Columns.Add("ArrangementStatus", typeof(string));

                row["InstallmentNo"] = row["PaymentNo"].ToString();

                row["ArrangementStatus"] = "UnPaid";
            }

            return dtbTemp;
        }

        /// <summary>
        /// Copies the wizard's CustomerArrangement table and fills its first row from the first
        /// rows of the remote Customer, CustomerLocation and CustomerAddress tables. Columns are
        /// added only when missing, so a copied column keeps its type. Every value goes through
        /// ToString, so DBNull becomes an empty string. An empty source table throws
        /// IndexOutOfRangeException, which the button handler shows.
        /// </summary>
        private DataTable CustomerArrangementdt()
        {
            DataSet dtbTemp = RemoteObjects.Invoke<ICustomer, DataSet>(objCustomer =>
                objCustomer.GetCustomerInfo(Wizard.AccountNo, NORDABEXInit.CompanyID, NORDABEXInit.UserIDNo, Wizard.LocationID));
            //Customer Table
            var dtbCustomerArrangement = Wizard.WizardSource.Tables["CustomerArrangement"].Copy();

            if (!(dtbCustomerArrangement.Columns.Contains("AccountNo"))) dtbCustomerArrangement.Columns.Add("AccountNo", typeof(string));
            if (!(dtbCustomerArrangement.Columns.Contains("PersonFName"))) dtbCustomerArrangement.Columns.Add("PersonFName", typeof(string));
            if (!(dtbCustomerArrangement.Columns.Contains("PersonLName"))) dtbCustomerArrangement.Columns.Add("PersonLName", typeof(string));

            //CustomerLocation Table
            if (!(dtbCustomerArrangement.Columns.Contains("StreetName"))) dtbCustomerArrangement.Columns.Add("StreetName", typeof(string));
            if (!(dtbCustomerArrangement.Columns.Contains("StreetNo"))) dtbCustomerArrangement.Columns.Add("StreetNo", typeof(string));
            if (!(dtbCustomerArrangement.Columns.Contains("StreetSuffix"))) dtbCustomerArrangement.Columns.Add("StreetSuffix", typeof(string));
            if (!(dtbCustomerArrangement.Columns.Contains("BuildingNo"))) dtbCustomerArrangement.Columns.Add("BuildingNo", typeof(string));
            if (!(dtbCustomerArrangement.Columns.Contains("UnitNo"))) dtbCustomerArrangement.Columns.Add("UnitNo", typeof(string));
            if (!(dtbCustomerArrangement.Columns.Contains("LocationNo"))) dtbCustomerArrangement.Columns.Add("LocationNo", typeof(string));

            //CustomerAddress
            if (!(dtbCustomerArrangement.Columns.Contains("CareOf"))) dtbCustomerArrangement.Columns.Add("CareOf", typeof(string));
            if (!(dtbCustomerArrangement.Columns.Contains("CustomerAdrs1"))) dtbCustomerArrangement.Columns.Add("CustomerAdrs1", typeof(string));
            if (!(dtbCustomerArrangement.Columns.Contains("CustomerAdrs2"))) dtbCustomerArrangement.Columns.Add("CustomerAdrs2", typeof(string));
            if (!(dtbCustomerArrangement.Columns.Contains("CustomerAdrs3"))) dtbCustomerArrangement.Columns.Add("CustomerAdrs3", typeof(string));
            if (!(dtbCustomerArrangement.Columns.Contains("CustomerCity"))) dtbCustomerArrangement.Columns.Add("CustomerCity", typeof(string));
            if (!(dtbCustomerArrangement.Columns.Contains("StateAbv"))) dtbCustomerArrangement.Columns.Add("StateAbv", typeof(string));
            if (!(dtbCustomerArrangement.Columns.Contains("ZipCode"))) dtbCustomerArrangement.Columns.Add("ZipCode", typeof(string));
            if (!(dtbCustomerArrangement.Columns.Contains("CountryName"))) dtbCustomerArrangement.Columns.Add("CountryName", typeof(string));

            if (!(dtbCustomerArrangement.Columns.Contains("Company"))) dtbCustomerArrangement.Columns.Add("Company", typeof(string));

            //Arrangement Frequency
            if (!(dtbCustomerArrangement.Columns.Contains("Frequency"))) dtbCustomerArrangement.Columns.Add("Frequency", typeof(string));




            //All Columns
            dtbCustomerArrangement.Rows[0]["AccountNo"] = dtbTemp.Tables["Customer"].Rows[0]["AccountNo"].ToString();
            dtbCustomerArrangement.Rows[0]["PersonFName"] = dtbTemp.Tables["Customer"].Rows[0]["PersonFName"].ToString();
            dtbCustomerArrangement.Rows[0]["PersonLName"] = dtbTemp.Tables["Customer"].Rows[0]["PersonLName"].ToString();

            dtbCustomerArrangement.Rows[0]["StreetName"] = dtbTemp.Tables["CustomerLocation"].Rows[0]["StreetName"].ToString();
            dtbCustomerArrangement.Rows[0]["StreetNo"] = dtbTemp.Tables["CustomerLocation"].Rows[0]["StreetNo"].ToString();
            dtbCustomerArrangement.Rows[0]["StreetSuffix"] = dtbTemp.Tables["CustomerLocation"].Rows[0]["StreetSuffix"].ToString();
            dtbCustomerArrangement.Rows[0]["BuildingNo"] = dtbTemp.Tables["CustomerLocation"].Rows[0]["BuildingNo"].ToString();
            dtbCustomerArrangement.Rows[0]["UnitNo"] = dtbTemp.Tables["CustomerLocation"].Rows[0]["UnitNo"].ToString();
            dtbCustomerArrangement.Rows[0]["LocationNo"] = dtbTemp.Tables["CustomerLocation"].Rows[0]["LocationNo"].ToString();


            dtbCustomerArrangement.Rows[0]["CareOf"] = dtbTemp.Tables["CustomerAddress"].Rows[0]["CareOf"].ToString();
            dtbCustomerArrangement.Rows[0]["CustomerAdrs1"] = dtbTemp.Tables["CustomerAddress"].Rows[0]["CustomerAdrs1"].ToString();
            dtbCustomerArrangement.Rows[0]["CustomerAdrs2"] = dtbTemp.Tables["CustomerAddress"].Rows[0]["CustomerAdrs2"].ToString();
            dtbCustomerArrangement.Rows[0]["CustomerAdrs3"] = dtbTemp.Tables["CustomerAddress"].Rows[0]["CustomerAdrs3"].ToString();
            dtbCustomerArrangement.Rows[0]["CustomerCity"] = dtbTemp.Tables["CustomerAddress"].Rows[0]["CustomerCity"].ToString();
            dtbCustomerArrangement.Rows[0]["StateAbv"] = dtbTemp.Tables["CustomerAddress"].Rows[0]["StateAbv"].ToString();
            dtbCustomerArrangement.Rows[0]["ZipCode"] = dtbTemp.Tables["CustomerAddress"].Rows[0]["ZipCode"].ToString();
            dtbCustomerArrangement.Rows[0]["CountryName"] = dtbTemp.Tables["CustomerAddress"].Rows[0]["CountryName"].ToString();

            dtbCustomerArrangement.Rows[0]["Company"] = NORDABEXInit.Company;
            // ArrangementNo is not added above, so it must already be a column of the wizard's
            // table, or this assignment throws.
            dtbCustomerArrangement.Rows[0]["ArrangementNo"] = "Draft";

            // A bool column's ToString gives True or False, so a stored True selects the
            // regular-bill label. Otherwise frequency IDs 1, 2 and 3 map to labels. Any other ID
            // leaves Frequency as it was, which is DBNull if the column was just added.
            if (dtbCustomerArrangement.Rows[0]["IsDueWithRegularBill"].ToString() != "True")
            {
                if (dtbCustomerArrangement.Rows[0]["ArrangementFrequencyID"].ToString() == "1")
                {
                    dtbCustomerArrangement.Rows[0]["Frequency"] = "Weekly";
                }
                else if (dtbCustomerArrangement.Rows[0]["ArrangementFrequencyID"].ToString() == "2")
                {
                    dtbCustomerArrangement.Rows[0]["Frequency"] = "Bi-Weekly";
                }
                else if (dtbCustomerArrangement.Rows[0]["ArrangementFrequencyID"].ToString() == "3")
                {
                    dtbCustomerArrangement.Rows[0]["Frequency"] = "Monthly"; ;
                }
            }
            else
            {
                dtbCustomerArrangement.Rows[0]["Frequency"] = "Due With Regular Bill";
            }


            return dtbCustomerArrangement;
        }

        #endregion

        #region LoadingPage Methods
        /// <summary>
        /// Returns 0 with no side effects. OnSetActive calls it before rebuilding the schedule.
        /// </summary>
        private int PopulateDetails()
        {
            return 0;
        }
        /// <summary>
        /// Returns true with no side effects; it is called on Back and on closing.
        /// </summary>
        private bool Save() { return true; }
        #endregion

        #region LoadingGrid Methods
        /// <summary>
        /// Creates a fresh empty table on each rebuild, so repeated calls from Load and OnSetActive
        /// never append to old rows. CreatePaymentArrangements writes cells by index, so the column
        /// order must stay PaymentNo, DueDate, Amount.
        /// </summary>
        private void CreateTables()
        {
            // Create a DataTable instance for the details grid and add columns
            dtbPaymentArrangements = new DataTable("PaymentArrangements");
            dtbPaymentArrangements.Columns.Add("PaymentNo", typeof(int));
            dtbPaymentArrangements.Columns.Add("DueDate", typeof(string));
            dtbPaymentArrangements.Columns.Add("Amount", typeof(decimal));
        }

        /// <summary>
        /// The style's MappingName matches the table name, so the DataGrid applies these widths and
        /// formats to the bound table. Existing styles are cleared first because the grid's style
        /// collection rejects a second style with the same mapping name.
        /// </summary>
        private void ApplyGridStyle()
        {
            // Apply a table style for the details grid
            DataGridTableStyle details = new DataGridTableStyle();
            details.MappingName = "PaymentArrangements";
            details.RowHeadersVisible = false;

            // Installation Grid column styles
            DataGridIntegerColumn PaymentNo = new DataGridIntegerColumn();
            PaymentNo.MappingName = "PaymentNo";
            PaymentNo.NullText = "";
            PaymentNo.Alignment = HorizontalAlignment.Center;
            PaymentNo.Width = 125;

            details.GridColumnStyles.Add(PaymentNo);

            DataGridStringColumn DueDate = new DataGridStringColumn();
            DueDate.MappingName = "DueDate";
            DueDate.NullText = "";
            DueDate.Alignment = HorizontalAlignment.Center;
            DueDate.Width = 130;

            details.GridColumnStyles.Add(DueDate);

            DataGridCurrencyColumn Amount = new DataGridCurrencyColumn();
            Amount.MappingName = "Amount";
            Amount.Alignment = HorizontalAlignment.Center;
            Amount.Width = 125;

            details.GridColumnStyles.Add(Amount);

            if (grdPaymentArrangements.TableStyles.Count > 0)
            {
                grdPaymentArrangements.TableStyles.Clear();
            }

            grdPaymentArrangements.TableStyles.Add(details);
        }
        #endregion

        #region WizardMethods
        /// <summary>
        /// Returns true for any state, so OnWizardNext commits and moves on.
        /// </summary>
        private bool IsValidData() { return true; }

        /// <summary>
        /// Fires before the wizard closes.
        /// </summary>
        public override bool OnWizardClosing()
        {
            Save();
            return true;
        }

        public override bool PreLoadData()
        {
            return true;
        }

        /// <summary>
        /// Fills NoOfPayments rows, each with its 1-based number, a due-date label and an amount. A
        /// NoOfPayments of 0 throws DivideByZeroException at the division below. A missing or
        /// unparsable field throws from its Convert call.
        /// </summary>
        private void CreatePaymentArrangements()
        {

            bool blnDueWRegularBill = Convert.ToBoolean(Wizard.WizardSource.Tables["CustomerArrangement"].Rows[0]["IsDueWithRegularBill"].ToString());
            int intFrequencyID = Convert.ToInt32(Wizard.WizardSource.Tables["CustomerArrangement"].Rows[0]["ArrangementFrequencyID"].ToString());
            decimal decArrangementAmount = Math.Round(Convert.ToDecimal(Wizard.WizardSource.Tables["CustomerArrangement"].Rows[0]["ArrangementAmount"].ToString()), 2);
            int intNoOfPayments = Convert.ToInt32(Wizard.WizardSource.Tables["CustomerArrangement"].Rows[0]["NoOfPayments"].ToString());
            int intArrangementFreqId = Convert.ToInt32(Wizard.WizardSource.Tables["CustomerArrangement"].Rows[0]["ArrangementFrequencyID"].ToString());

            DateTime dtDate = Convert.ToDateTime(Wizard.WizardSource.Tables["CustomerArrangement"].Rows[0]["StartDate"].ToString());
            DateTime dtArrangementDate = Convert.ToDateTime(Wizard.WizardSource.Tables["CustomerArrangement"].Rows[0]["ArrangementDate"].ToString());

            // Rounds each installment to cents, with halves rounded away from zero; e.g. 100.00
            // over 3 gives 33.333, then 33.33.
            decimal decPaymentAmount = Math.Round((decArrangementAmount / intNoOfPayments), 2, MidpointRounding.AwayFromZero);


            int intNoOfDays;
            //Check for Duewithbill

            //If DUEWITHBILL is false then Calculate DueDate from Regular Frequency
            //else calculate DueDate using Median Dias for the Location

            double numMonths = 0;

            CreateTables();

            // The location's median bill-period days are fetched for both branches. Only the
            // due-with-bill path uses them, through numMonths; the other path overwrites
            // intNoOfDays.
            intNoOfDays = Convert.ToInt32(RemoteObjects.Invoke<ILocationUtils, DataTable>(objLocUtils =>
                objLocUtils.GetBillPeriodDays(Wizard.LocationID, NORDABEXInit.CompanyID)).Rows[0]["MedianDays"].ToString());

            // 365 / intNoOfDays is integer division, so the result comes out in whole months. For
            // example, 30 days gives 12, and 12/12 = 1 month. 60 days gives 6, which is 2 months.
            // 90 days gives 4, which is 3 months. A median of 0 throws DivideByZeroException.
            numMonths = Math.Round(Convert.ToDouble(12) / (365 / intNoOfDays));


            //comparing BillCycleMedianday to Next day 
            if (blnDueWRegularBill)
            {
                // Looks back numMonths months from the start date for the customer's latest
                // statement date at this location.
                DateTime? dtStmntDate = RemoteObjects.Invoke<ITransactionUtils, DateTime?>(objTranUtils =>
                    objTranUtils.GetMaxStatmentDateInRange(dtDate.AddMonths(-1 * Convert.ToInt32(numMonths)), dtDate, null, Wizard.CustomerID, Wizard.LocationID));
                // No value, or the fixed DateTime compared here, leaves the start date unchanged.
                // A statement in the start date's month becomes the new start. An earlier
                // statement is moved forward one bill period.
                if (dtStmntDate.HasValue && dtStmntDate.Value != new DateTime(1900, 1, 1))
                {
                    if (dtStmntDate.Value.Month == dtDate.Month)
                    {
                        dtDate = dtStmntDate.Value;
                    }
                    else if (dtStmntDate <= dtDate)
                    {
                        dtDate = dtStmntDate.Value.AddMonths(Convert.ToInt32(numMonths));
                    }
                }
            }
            else
            {
                // Otherwise the day step comes from the wizard's Frequency row for this frequency
                // ID. If no row matches, the [0] index throws IndexOutOfRangeException.
                intNoOfDays = Convert.ToInt32(Wizard.WizardSource.Tables["Frequency"].Select("ArrangementFrequencyID = " + intArrangementFreqId.ToString())[0]["NoOfDays"].ToString());
            }

            for (int i = 0; i < intNoOfPayments; i++)
            {
                DataRow row = dtbPaymentArrangements.NewRow();

                row[0] = i + 1;



                if (blnDueWRegularBill == true)//Duewithregularbill is true
                {
                    // Due-with-bill rows show only the month name and year, stepping numMonths per
                    // payment. The month name follows the current culture.
                    row[1] = dtDate.AddMonths(i * Convert.ToInt32(numMonths)).ToString("MMMM").ToString() + " "
                             + dtDate.AddMonths(i * Convert.ToInt32(numMonths)).Year.ToString();
                }
                else //Duewithregularbill is false
                {
                    // Each monthly date is offset from the start, not from the previous row. A
                    // start on the 31st gives the 30th in a 30-day month, and later months return
                    // to the 31st where it exists.
                    if (intFrequencyID == 3) // Monthly
                    {
                        row[1] = (dtDate.AddMonths(i)).ToShortDateString();
                    }
                    else //Weekly and Biweekly
                    {
                        // Weekly and bi-weekly use the Frequency NoOfDays step; e.g. 14 days gives
                        // offsets of 0, 14 and 28 days.
                        row[1] = (dtDate.AddDays(i * intNoOfDays)).ToShortDateString();
                    }
                }

                // The last row takes the remainder so the rows add up to the arrangement amount.
                // For 100.00 over 3 this gives 33.33 twice, then 100.00 - 66.66 = 33.34. With a
                // single payment, the last row gets 100.00 - 0 = 100.00. This overwrites
                // decPaymentAmount, so it must run only on the final iteration.
                if (i == (intNoOfPayments - 1))//Last row
                {
                    decPaymentAmount = decPaymentAmount * (intNoOfPayments - 1);
                    decPaymentAmount = decArrangementAmount - decPaymentAmount;

                }

                row[2] = decPaymentAmount;


                dtbPaymentArrangements.Rows.Add(row);

            }

            // Rows added through NewRow and Add are marked unchanged, so WizardSource later
            // receives them with no pending changes.
            dtbPaymentArrangements.AcceptChanges();


            // Rebinds the grid to the newly created table, then reapplies the style keyed by its
            // name.
            grdPaymentArrangements.DataSource = dtbPaymentArrangements;

            ApplyGridStyle();


        }

        /// <summary>
        /// Commits the schedule before going back, so it is kept in WizardSource.
        /// </summary>
        protected internal override string OnWizardBack()
        {
            CommitChanges();
            Save();
            return base.OnWizardBack();
        }

        /// <summary>
        /// Returns the name of the page to show next. If validation fails, it shows message 123 and
        /// returns this page's own name.
        /// </summary>
        public override string OnWizardNext()
        {
            if (IsValidData())
            {
                this.CommitChanges();
                return "CAWConfirmation";
            }

            MessageBox.Show(this.Wizard, ResourceHolder.GetMessage("123"), base.Wizard.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            return "CAWReview";

        }

        /// <summary>
        /// The old table must be removed first, because DataSet.Tables.Add throws
        /// DuplicateNameException when a table with the same name exists. The added table is the
        /// instance the grid is bound to. A later rebuild creates a new one, which leaves this
        /// instance in WizardSource until the next commit.
        /// </summary>
        private void CommitChanges()
        {
            //Remove Payment Arrangement Adjustment Table from Wizard
            if (Wizard.WizardSource.Tables.Contains("PaymentArrangements"))
            {
                Wizard.WizardSource.Tables.Remove("PaymentArrangements");
            }

            Wizard.WizardSource.Tables.Add(dtbPaymentArrangements);
            // AcceptChanges runs over every table in WizardSource, not only the schedule, so
            // pending edits from other pages are also marked unchanged.
            Wizard.WizardSource.AcceptChanges();

        }
        #endregion
    }
}
