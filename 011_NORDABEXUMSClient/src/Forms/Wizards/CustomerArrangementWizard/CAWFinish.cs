/*
 * Final wizard page. It shows the arrangement number created on the confirmation page and lets the
 * user preview or print an agreement report. On activation it turns the wizard's button bar into a
 * single Close button, which sets FinishFormClosing and closes the wizard. Print and Preview take
 * the same path. CustomerArrangementdt copies the CustomerArrangement table and fills added
 * customer name, location and address columns from a GetCustomerInfo call. PaymentDetail copies
 * PaymentArrangements and marks every installment UnPaid. The two copies go into a new data set,
 * which is handed to a report form that is created on first use and then reused.
 */
namespace NORDABEX.UMS.Client.Forms.Wizards.CustomerArrangementWizard
{
    using NORDABEX.UMS.Client.Common;
    using NORDABEX.UMS.Client.Utils;
    using NORDABEX.UMS.Interfaces;
    using NORDABEX.UMS.Shared.Models.Reports;
    using NORDABEX.UMS.FWK.UI;
    using NORDABEX.UMS.FWK.UI.Button;
    using NORDABEX.UMS.FWK.UI.CheckBox;
    using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
    using NORDABEX.UMS.FWK.UI.Label;
    using System;
    using System.Data;
    using System.Windows.Forms;

    /// <summary>
    /// Summary description for CAWFinish.
    /// </summary>
    public class CAWFinish : WizardPage
    {
        private NordabexLabel lblCompleteTitle;
        private NordabexLabel lblCAWComplete;
        /// <summary>
        /// Runs PrintReport, which sends the report with ReportAction.Print.
        /// </summary>
        private NordabexButtonBase btnPrint;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Runs PrepareReport, which sends the same report with ReportAction.Preview.
        /// </summary>
        private NordabexButtonBase btnPreview;
        /// <summary>
        /// Gets its text in CAWComplete_Load from the arrangement number that the confirmation page
        /// stored.
        /// </summary>
        private NordabexLabel lblArrangementNo;
        private NordabexLabel lblCAWFinish;
        /// <summary>
        /// Created by the first Print or Preview click, then kept and reused for later clicks on
        /// this page.
        /// </summary>
        private NordabexReportBaseForm objReportBase;
        /// <summary>
        /// Initializes a new instance of the <see cref="CAWFinish"/> class.
        /// </summary>
        public CAWFinish()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // The labels are built with this container and disposed with it. The two buttons are
            // created without it.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblCompleteTitle = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
            this.lblCAWComplete = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
            this.btnPrint = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.btnPreview = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.lblArrangementNo = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
            this.lblCAWFinish = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
            this.SuspendLayout();
            // 
            // lblCompleteTitle
            // 
            this.lblCompleteTitle.AutoSize = true;
            this.lblCompleteTitle.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblCompleteTitle.Font = new System.Drawing.Font("Arial", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCompleteTitle.Location = new System.Drawing.Point(10, 20);
            this.lblCompleteTitle.Name = "lblCompleteTitle";
            this.lblCompleteTitle.Size = new System.Drawing.Size(330, 21);
            this.lblCompleteTitle.TabIndex = 0;
            this.lblCompleteTitle.Tag = "lblCompleteTitle";
            this.lblCompleteTitle.Text = "Payment Arrangement Wizard Finish";
            // 
            // lblCAWComplete
            // 
            this.lblCAWComplete.AutoSize = true;
            this.lblCAWComplete.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblCAWComplete.Location = new System.Drawing.Point(10, 63);
            this.lblCAWComplete.Name = "lblCAWComplete";
            this.lblCAWComplete.Size = new System.Drawing.Size(285, 13);
            this.lblCAWComplete.TabIndex = 1;
            this.lblCAWComplete.Tag = "lblCAWComplete";
            this.lblCAWComplete.Text = "Payment arrangement has been created on the account as";
            // 
            // btnPrint
            // 
            this.btnPrint.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnPrint.ForeColor = System.Drawing.Color.Yellow;
            this.btnPrint.Location = new System.Drawing.Point(186, 156);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(100, 23);
            this.btnPrint.TabIndex = 3;
            this.btnPrint.Tag = "btnPrint";
            this.btnPrint.Text = "Print";
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // btnPreview
            // 
            this.btnPreview.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnPreview.ForeColor = System.Drawing.Color.Yellow;
            this.btnPreview.Location = new System.Drawing.Point(80, 157);
            this.btnPreview.Name = "btnPreview";
            this.btnPreview.Size = new System.Drawing.Size(100, 23);
            this.btnPreview.TabIndex = 2;
            this.btnPreview.Tag = "btnPreview";
            this.btnPreview.Text = "Preview";
            this.btnPreview.Click += new System.EventHandler(this.btnPreview_Click);
            // 
            // lblArrangementNo
            // 
            this.lblArrangementNo.AutoSize = true;
            this.lblArrangementNo.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblArrangementNo.Location = new System.Drawing.Point(10, 80);
            this.lblArrangementNo.Name = "lblArrangementNo";
            this.lblArrangementNo.Size = new System.Drawing.Size(80, 13);
            this.lblArrangementNo.TabIndex = 5;
            // 
            // lblCAWFinish
            // 
            this.lblCAWFinish.AutoSize = true;
            this.lblCAWFinish.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblCAWFinish.Location = new System.Drawing.Point(10, 126);
            this.lblCAWFinish.Name = "lblCAWFinish";
            this.lblCAWFinish.Size = new System.Drawing.Size(367, 13);
            this.lblCAWFinish.TabIndex = 6;
            this.lblCAWFinish.Tag = "lblCAWFinish";
            this.lblCAWFinish.Text = "You can now preview or print the finallized payment arrangement agreement.";
            // 
            // CAWFinish
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.lblCAWFinish);
            this.Controls.Add(this.lblArrangementNo);
            this.Controls.Add(this.btnPrint);
            this.Controls.Add(this.btnPreview);
            this.Controls.Add(this.lblCAWComplete);
            this.Controls.Add(this.lblCompleteTitle);
            this.Location = new System.Drawing.Point(175, 75);
            this.Name = "CAWFinish";
            this.Padding = new System.Windows.Forms.Padding(175, 75, 0, 0);
            this.Size = new System.Drawing.Size(425, 403);
            this.Load += new System.EventHandler(this.CAWComplete_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// Sets wizard buttons.
        /// </summary>
        /// <returns></returns>
        public override bool OnSetActive()
        {
            // After SetWizardButtons, the Finish button is moved into Cancel's spot and relabelled
            // Close. Next, Back and Cancel are hidden, which leaves Close as the only navigation
            // button.
            Wizard.SetWizardButtons(WizardButton.Finish);
            Wizard.btnFinish.Location = Wizard.btnCancel.Location;
            Wizard.btnFinish.Text = "Close";
            Wizard.btnNext.Visible = false;
            Wizard.btnFinish.Visible = true;
            // Clicking Close runs btnFinish_Click, which sets FinishFormClosing and closes the
            // wizard form.
            Wizard.btnFinish.Click += new EventHandler(this.btnFinish_Click);
            Wizard.FinishFormActive = true;
            this.lblArrangementNo.Visible = true;
            Wizard.btnBack.Visible = false;
            Wizard.btnCancel.Visible = false;
            return true;
        }

        private void CAWComplete_Load(object sender, EventArgs e)
        {
            // Reads the ArrangementNo that CAWConfirmation.OnWizardNext wrote into the first
            // CustomerArrangement row and accepted.
            this.lblArrangementNo.Text = "Arrangement No: " + Wizard.WizardSource.Tables["CustomerArrangement"].Rows[0]["ArrangementNo"].ToString();
            this.lblArrangementNo.Visible = true;
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                // Any exception from building or printing the report, including remote call
                // failures, is caught here and shown as its message only.
                this.PrintReport(ReportView.NormalView, 165);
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
                // Same error handling as Print. Both buttons pass NormalView and the same report
                // type number.
                this.PrepareReport(ReportView.NormalView, 165);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Builds the report data and prints it. Apart from passing ReportAction.Print, it follows
        /// the same steps as PrepareReport.
        /// </summary>
        private void PrintReport(ReportView reportView, int intReportType)
        {
            DataSet dstPrintReport = new DataSet();
            // The tables are renamed by index, so the CustomerArrangement and
            // CustomerArrangementDetail names depend on this Add order. The payment copy arrives
            // named PaymentArrangements and is renamed here.
            dstPrintReport.Tables.Add(CustomerArrangementdt());
            dstPrintReport.Tables.Add(PaymentDetail());
            dstPrintReport.Tables[0].TableName = "CustomerArrangement";
            dstPrintReport.Tables[1].TableName = "CustomerArrangementDetail";
            // Marks the added and edited rows of both copies as unchanged before the data set is
            // passed to the report.
            dstPrintReport.AcceptChanges();
            int reportTypeID = -1;

            // The report form is created once and then reused, so repeated clicks do not open new
            // instances.
            if (this.objReportBase == null)
            {
                this.objReportBase = new NordabexReportBaseForm(true);
            }
            this.objReportBase.Text = "Confirmation";

            reportTypeID = intReportType;

            if (reportTypeID != -1)
            {
                // Fetches report list details for the given type through the remote report
                // service.
                DataTable dtbl = RemoteObjects.Invoke((IReport objReport) => objReport.GetReportListDetail(reportTypeID));

                if (dtbl.Rows.Count != 0)
                {
                    int intReportQueryID = (int)dtbl.Rows[0]["ReportQueryID"];
                }

                if (dstPrintReport.Tables.Count > 0)
                {
                    // The same data set is passed twice. The report document is obtained from
                    // Utilities.GetReportDocument using the report type and the current company
                    // ID.
                    objReportBase.GenerateReport(ReportAction.Print, dstPrintReport, Utilities.GetReportDocument(reportTypeID, NORDABEXInit.CompanyID, 0), dstPrintReport);
                }
            }
        }

        /// <summary>
        /// Builds the report data and opens it for preview. It follows the same steps as
        /// PrintReport, with ReportAction.Preview.
        /// </summary>
        private void PrepareReport(ReportView reportView, int intReportType)
        {
            DataSet dstPrintReport = new DataSet();
            // The tables are added in this order because the renames below use indexes 0 and 1.
            dstPrintReport.Tables.Add(CustomerArrangementdt());
            dstPrintReport.Tables.Add(PaymentDetail());
            dstPrintReport.Tables[0].TableName = "CustomerArrangement";
            dstPrintReport.Tables[1].TableName = "CustomerArrangementDetail";
            dstPrintReport.AcceptChanges();
            int reportTypeID = -1;

            if (this.objReportBase == null)
            {
                this.objReportBase = new NordabexReportBaseForm(true);
            }
            this.objReportBase.Text = "Confirmation";

            reportTypeID = intReportType;

            if (reportTypeID != -1)
            {
                DataTable dtbl = RemoteObjects.Invoke((IReport objReport) => objReport.GetReportListDetail(reportTypeID));

                if (dtbl.Rows.Count != 0)
                {
                    int intReportQueryID = (int)dtbl.Rows[0]["ReportQueryID"];
                }

                if (dstPrintReport.Tables.Count > 0)
                {
                    // Only the ReportAction differs from the PrintReport call.
                    objReportBase.GenerateReport(ReportAction.Preview, dstPrintReport, Utilities.GetReportDocument(reportTypeID, NORDABEXInit.CompanyID, 0), dstPrintReport);
                }
            }
        }

        /// <summary>
        /// Returns a copy of the arrangement row extended with the customer's name, location,
        /// mailing address, company and frequency text, ready for the report.
        /// </summary>
        private DataTable CustomerArrangementdt()
        {
            // A single remote call returns the Customer, CustomerLocation and CustomerAddress
            // tables. Only the first row of each is read below, so a missing table or an empty one
            // throws.
            DataSet dstAddress = RemoteObjects.Invoke((ICustomer objCustomer) => objCustomer.GetCustomerInfo(Wizard.AccountNo, NORDABEXInit.CompanyID, NORDABEXInit.UserIDNo, Wizard.LocationID));

            // The table is copied because a DataTable already in WizardSource cannot be added to a
            // second DataSet. Edits to the copy also leave the wizard data unchanged.
            DataTable dtbCustomerArrangement = Wizard.WizardSource.Tables["CustomerArrangement"].Copy();
            // Each column is added only if it is absent. A column already present keeps its type,
            // and its value is overwritten below.
            if (!dtbCustomerArrangement.Columns.Contains("AccountNo"))
            {
                dtbCustomerArrangement.Columns.Add("AccountNo", typeof(string));
            }

            if (!dtbCustomerArrangement.Columns.Contains("PersonFName"))
            {
                dtbCustomerArrangement.Columns.Add("PersonFName", typeof(string));
            }

            if (!dtbCustomerArrangement.Columns.Contains("PersonLName"))
            {
                dtbCustomerArrangement.Columns.Add("PersonLName", typeof(string));
            }

            if (!dtbCustomerArrangement.Columns.Contains("StreetName"))
            {
                dtbCustomerArrangement.Columns.Add("StreetName", typeof(string));
            }

            if (!dtbCustomerArrangement.Columns.Contains("StreetNo"))
            {
                dtbCustomerArrangement.Columns.Add("StreetNo", typeof(string));
            }

            if (!dtbCustomerArrangement.Columns.Contains("StreetSuffix"))
            {
                dtbCustomerArrangement.Columns.Add("StreetSuffix", typeof(string));
            }

            if (!dtbCustomerArrangement.Columns.Contains("BuildingNo"))
            {
                dtbCustomerArrangement.Columns.Add("BuildingNo", typeof(string));
            }

            if (!dtbCustomerArrangement.Columns.Contains("UnitNo"))
            {
                dtbCustomerArrangement.Columns.Add("UnitNo", typeof(string));
            }

            if (!dtbCustomerArrangement.Columns.Contains("LocationNo"))
            {
                dtbCustomerArrangement.Columns.Add("LocationNo", typeof(string));
            }

            if (!dtbCustomerArrangement.Columns.Contains("CareOf"))
            {
                dtbCustomerArrangement.Columns.Add("CareOf", typeof(string));
            }

            if (!dtbCustomerArrangement.Columns.Contains("CustomerAdrs1"))
            {
                dtbCustomerArrangement.Columns.Add("CustomerAdrs1", typeof(string));
            }

            if (!dtbCustomerArrangement.Columns.Contains("CustomerAdrs2"))
            {
                dtbCustomerArrangement.Columns.Add("CustomerAdrs2", typeof(string));
            }

            if (!dtbCustomerArrangement.Columns.Contains("CustomerAdrs3"))
            {
                dtbCustomerArrangement.Columns.Add("CustomerAdrs3", typeof(string));
            }

            if (!dtbCustomerArrangement.Columns.Contains("CustomerCity"))
            {
                dtbCustomerArrangement.Columns.Add("CustomerCity", typeof(string));
            }

            if (!dtbCustomerArrangement.Columns.Contains("StateAbv"))
            {
                dtbCustomerArrangement.Columns.Add("StateAbv", typeof(string));
            }

            if (!dtbCustomerArrangement.Columns.Contains("ZipCode"))
            {
                dtbCustomerArrangement.Columns.Add("ZipCode", typeof(string));
            }

            if (!dtbCustomerArrangement.Columns.Contains("CountryName"))
            {
                dtbCustomerArrangement.Columns.Add("CountryName", typeof(string));
            }

	    if (!dtbCustomerArrangement.Columns.Contains("Company"))
            {
                dtbCustomerArrangement.Columns.Add("Company", typeof(string));
            }

            if (!dtbCustomerArrangement.Columns.Contains("Frequency"))
            {
                dtbCustomerArrangement.Columns.Add("Frequency", typeof(string));
            }

            // Every value is converted with ToString, so a DBNull source field is stored as an
            // empty string.
            dtbCustomerArrangement.Rows[0]["AccountNo"] = dstAddress.Tables["Customer"].Rows[0]["AccountNo"].ToString();
            string strPersonFName = dstAddress.Tables["Customer"].Rows[0]["PersonFName"].ToString();
            // When PersonFName is empty, which is the case for a business account, BusinessName
            // goes into the first-name column. For example, an empty first name with business name
            // "Acme" stores "Acme".
            dtbCustomerArrangement.Rows[0]["PersonFName"] = string.IsNullOrEmpty(strPersonFName)
                ? dstAddress.Tables["Customer"].Rows[0]["BusinessName"].ToString()
                : strPersonFName;
            dtbCustomerArrangement.Rows[0]["PersonLName"] = dstAddress.Tables["Customer"].Rows[0]["PersonLName"].ToString();
            dtbCustomerArrangement.Rows[0]["StreetName"] = dstAddress.Tables["CustomerLocation"].Rows[0]["StreetName"].ToString();
            dtbCustomerArrangement.Rows[0]["StreetNo"] = dstAddress.Tables["CustomerLocation"].Rows[0]["StreetNo"].ToString();
            dtbCustomerArrangement.Rows[0]["StreetSuffix"] = dstAddress.Tables["CustomerLocation"].Rows[0]["StreetSuffix"].ToString();
            dtbCustomerArrangement.Rows[0]["BuildingNo"] = dstAddress.Tables["CustomerLocation"].Rows[0]["BuildingNo"].ToString();
            dtbCustomerArrangement.Rows[0]["UnitNo"] = dstAddress.Tables["CustomerLocation"].Rows[0]["UnitNo"].ToString();
            dtbCustomerArrangement.Rows[0]["LocationNo"] = dstAddress.Tables["CustomerLocation"].Rows[0]["LocationNo"].ToString();
            dtbCustomerArrangement.Rows[0]["CareOf"] = dstAddress.Tables["CustomerAddress"].Rows[0]["CareOf"].ToString();
            dtbCustomerArrangement.Rows[0]["CustomerAdrs1"] = dstAddress.Tables["CustomerAddress"].Rows[0]["CustomerAdrs1"].ToString();
            dtbCustomerArrangement.Rows[0]["CustomerAdrs2"] = dstAddress.Tables["CustomerAddress"].Rows[0]["CustomerAdrs2"].ToString();
            dtbCustomerArrangement.Rows[0]["CustomerAdrs3"] = dstAddress.Tables["CustomerAddress"].Rows[0]["CustomerAdrs3"].ToString();
            dtbCustomerArrangement.Rows[0]["CustomerCity"] = dstAddress.Tables["CustomerAddress"].Rows[0]["CustomerCity"].ToString();
            dtbCustomerArrangement.Rows[0]["StateAbv"] = dstAddress.Tables["CustomerAddress"].Rows[0]["StateAbv"].ToString();
            dtbCustomerArrangement.Rows[0]["ZipCode"] = dstAddress.Tables["CustomerAddress"].Rows[0]["ZipCode"].ToString();
            dtbCustomerArrangement.Rows[0]["CountryName"] = dstAddress.Tables["CustomerAddress"].Rows[0]["CountryName"].ToString();
            // The company name comes from NORDABEXInit rather than from the customer data.
            dtbCustomerArrangement.Rows[0]["Company"] = NORDABEXInit.Company;
            // The string form "True" selects the regular-bill text. Otherwise IDs 1, 2 and 3 map
            // to Weekly, Bi-Weekly and Monthly. Any other ID leaves Frequency with the value it
            // already had, which is DBNull when the column was just added.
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
                    dtbCustomerArrangement.Rows[0]["Frequency"] = "Monthly";
                }
            }
            else
            {
                dtbCustomerArrangement.Rows[0]["Frequency"] = "Due With Regular Bill";
            }
            return dtbCustomerArrangement;
        }

        /// <summary>
        /// Returns a copy of PaymentArrangements in which each row gets an InstallmentNo text
        /// column and an ArrangementStatus of UnPaid.
        /// </summary>
        private DataTable PaymentDetail()
        {
            // The table is copied here for the same reason as in CustomerArrangementdt: the
            // original stays in WizardSource and unchanged.
            DataTable dtbPaymentArrangement = Wizard.WizardSource.Tables["PaymentArrangements"].Copy();
            foreach (DataRow paymentRow in dtbPaymentArrangement.Rows)
            {
                // The Contains guards make only the first pass add the columns. If the table has
                // no rows, the loop never runs and the two columns are not added.
                if (!dtbPaymentArrangement.Columns.Contains("InstallmentNo"))
                {
                    dtbPaymentArrangement.Columns.Add("InstallmentNo", typeof(string));
                }

                if (!dtbPaymentArrangement.Columns.Contains("ArrangementStatus"))
                {
                    dtbPaymentArrangement.Columns.Add("ArrangementStatus", typeof(string));
                }

                // InstallmentNo is the text form of PaymentNo, so payment 1 becomes "1". Every
                // installment is given the status UnPaid.
                paymentRow["InstallmentNo"] = paymentRow["PaymentNo"].ToString();
                paymentRow["ArrangementStatus"] = "UnPaid";
            }

            return dtbPaymentArrangement;
        }

        private void btnFinish_Click(object sender, EventArgs e)
        {
            // The flag is set before Close, so it is already true when the wizard form starts
            // closing.
            Wizard.FinishFormClosing = true;
            this.Wizard.Close();
        }
    }
}
