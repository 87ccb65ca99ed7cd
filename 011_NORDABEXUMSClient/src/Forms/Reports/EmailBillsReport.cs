/*
 * Shows a message that email statements were processed, offers a sort order, and turns the
 * caller's email statement table into report data. The constructor hides and disables the
 * inherited code filter and limit groups. PreLoadData fills the sort combo from a remote
 * prepopulate call. PrepareReport stamps the chosen sort key on every row as a SortBy column and
 * hands a copy of the table to the report base. EmailStatementData must be set before
 * PrepareReport; otherwise no table is added and PrepareReport returns false.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Printing;

using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Label;
using NORDABEX.UMS.Interfaces;

using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.Common;

namespace NORDABEX.UMS.Client.Forms.Reports
{
    /// <summary>
    /// Summary description for EmailBillsReport.
    /// </summary>
    public class EmailBillsReport : NordabexReportBaseForm
    {
        private System.ComponentModel.IContainer components = null;
        private NordabexLabel lblEmailStm1;
        private NordabexLabel lblEmailStm2;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgSort;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpEmailBills;

        public EmailBillsReport()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // Only the sort choice is offered, so the inherited limit and code-filter groups are
            // both hidden and disabled once InitializeComponent has built them.
            grpLimitDetails.Visible = false;
            grpCodeFilters.Visible = false;
            grpCodeFilters.EnableControl(false);
            grpLimitDetails.EnableControl(false);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.Data.DataTable dtbEmailStatement;
        /// <summary>
        /// PrepareReport adds its SortBy column to this same table object, so the caller's table is
        /// changed as well as the copy sent to the report.
        /// </summary>
        public System.Data.DataTable EmailStatementData
        {
            set {this.dtbEmailStatement = value; }            
            get {return this.dtbEmailStatement;}
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblEmailStm1 = new NordabexLabel(this.components);
            this.lblEmailStm2 = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
            this.grpEmailBills = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.lcgSort = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.grpEmailBills.SuspendLayout();
            this.SuspendLayout();
            // 
            // rbgReportBar
            // 
            this.rbgReportBar.CloseBtnVisible = true;
            this.rbgReportBar.Location = new System.Drawing.Point(10, 137);
            this.rbgReportBar.Name = "rbgReportBar";
            this.rbgReportBar.PreviewBtnVisible = true;
            this.rbgReportBar.PrintBtnVisible = true;
            this.rbgReportBar.ExportBtnVisible = true;
            this.rbgReportBar.CloseBtnText = "Cancel";
            this.rbgReportBar.CloseBtnVisible = true;
            // 
            // lcgSort
            // 
            this.lcgSort.AddBlankRow = false;
            this.lcgSort.ComboBoxCausesValidation = true;
            this.lcgSort.ComboBoxDataSource = null;
            this.lcgSort.ComboBoxDescriptionMember = "";
            this.lcgSort.ComboBoxDisplayMember = "";
            this.lcgSort.ComboBoxEnabled = true;
            this.lcgSort.ComboBoxItemHeight = 13;
            this.lcgSort.ComboBoxMaxDropDownItems = 8;
            this.lcgSort.ComboBoxMaxLength = 0;
            this.lcgSort.ComboBoxSelectedIndex = -1;
            this.lcgSort.ComboBoxSelectedItem = null;
            this.lcgSort.ComboBoxSelectedText = "";
            this.lcgSort.ComboBoxSelectedValue = null;
            this.lcgSort.ComboBoxShowDescription = false;
            this.lcgSort.ComboBoxSorted = false;
            this.lcgSort.ComboBoxTabIndex = 2;
            this.lcgSort.ComboBoxText = "";
            this.lcgSort.ComboBoxValueMember = "";
            this.lcgSort.ComboBoxWidth = 290;
            this.lcgSort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lcgSort.IsMandatory = false;
            this.lcgSort.IsRequired = false;
            this.lcgSort.LabelTabIndex = 0;
            this.lcgSort.LabelText = "Sort:";
            this.lcgSort.LabelWidth = 90;
            this.lcgSort.Location = new System.Drawing.Point(10, 62);
            this.lcgSort.Name = "lcgSort";
            this.lcgSort.Size = new System.Drawing.Size(290, 37);
            this.lcgSort.TabIndex = 10;
            this.lcgSort.Tag = "lcgSort";
            this.lcgSort.ViewEnabled = false;
            this.lcgSort.Visible = true;
            // 
            // lblEmailStm1
            // 
            this.lblEmailStm1.AutoSize = false;
            this.lblEmailStm1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblEmailStm1.Location = new System.Drawing.Point(10, 20);
            this.lblEmailStm1.Name = "lblEmailStm1";
            this.lblEmailStm1.Size = new System.Drawing.Size(290, 32);
            this.lblEmailStm1.TabIndex = 0;
            this.lblEmailStm1.Visible = true;
            this.lblEmailStm1.Tag = "lblEmailStm1";
            this.lblEmailStm1.Text = "The email statement has been processed and the report is now available.";
            this.lblEmailStm1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblEmailStm2
            // 
            this.lblEmailStm2.AutoSize = true;
            this.lblEmailStm2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblEmailStm2.Location = new System.Drawing.Point(30, 39);
            this.lblEmailStm2.Name = "lblEmailStm2";
            this.lblEmailStm2.Size = new System.Drawing.Size(100, 16);
            this.lblEmailStm2.TabIndex = 0;
            this.lblEmailStm2.Visible = true;
            this.lblEmailStm2.Tag = "lblEmailStm2";
            this.lblEmailStm2.Text = "The email statement report is now available.";
            this.lblEmailStm2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblEmailStm2.Visible = false;
            
            // 
            // grpEmailBills
            // 
            this.grpEmailBills.Controls.Add(this.lblEmailStm1);
            this.grpEmailBills.Controls.Add(this.lblEmailStm2);
            this.grpEmailBills.Controls.Add(this.lcgSort);
            this.grpEmailBills.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpEmailBills.Location = new System.Drawing.Point(10, 10);
            this.grpEmailBills.Name = "grpEmailBills";
            this.grpEmailBills.Size = new System.Drawing.Size(315, 117);
            this.grpEmailBills.TabIndex = 280;
            this.grpEmailBills.TabStop = false;
            this.grpEmailBills.Tag = "grpEmailBills";
            this.grpEmailBills.Text = "Email Bills";

            // 
            // EmailBillsReport
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(341, 170);
            this.Name = "EmailBillsReport";
            this.Text = "Email Bills Report";
            this.Controls.Add(this.grpEmailBills);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Loads the sort choices before the form is shown. A FacadeException shows its message and
        /// returns false. Any other exception also returns false.
        /// </summary>
        public override bool PreLoadData()
        {
            bool blnFlag = true;
            try
            {
                // CLear Code filter option
                ClearCodeFilter();
                // The limit options are cleared and then disabled, so no earlier limit choice
                // carries into this report.
                ClearLimitOption();
                lcgLimitOptions.EnableControl(false);

                // Prepopulate
                DataSet dsPrepoulateReportData = RemoteObjects.Invoke((IReport objReport) => objReport.EmailStatementPrepopulate());

                // Sort order combo box
                this.lcgSort.ComboBoxDataSource = dsPrepoulateReportData.Tables["SortOrder"];
                // The bound members become CONST_VAL and CONST_NAME after upper-casing.
                this.lcgSort.ComboBoxValueMember = "const_val".ToUpper();
                this.lcgSort.ComboBoxDisplayMember = "const_name".ToUpper();
               
            }
            catch (FacadeException faex)
            {
                MessageBox.Show(this, faex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                blnFlag = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                blnFlag = false;
            }
            return blnFlag;
        }

        /// <summary>
        /// Returns false when EmailStatementData is null, because the dataset then has no tables.
        /// Otherwise it sets DataSource and asks for the document name of the email statement
        /// results report type.
        /// </summary>
        protected override bool PrepareReport()
        {
            DataSet dsReportData = new DataSet();

            if (dtbEmailStatement != null)
            {
                System.Data.DataColumn dteSortBy = new System.Data.DataColumn("SortBy", typeof(String));

                string sSortBy = string.Empty;
                // Values 1 to 4 map to a field name, so "3" gives CustomerName. Convert.ToString
                // turns a null selection into "", so any other value, or no selection, leaves
                // SortBy empty.
                if (Convert.ToString(this.lcgSort.ComboBoxSelectedValue) == "1")
                    sSortBy = "AccountNo";
                else if (Convert.ToString(this.lcgSort.ComboBoxSelectedValue) == "2")
                    sSortBy = "LocationNo";
                else if (Convert.ToString(this.lcgSort.ComboBoxSelectedValue) == "3")
                    sSortBy = "CustomerName";
                else if (Convert.ToString(this.lcgSort.ComboBoxSelectedValue) == "4")
                    sSortBy = "CustomerUnitNo";

                // When the column is added, its default value fills every existing row, so all
                // rows carry the same sort key.
                dteSortBy.DefaultValue = sSortBy;

                //Check to see if column already exists with the name of 'SortBy' if yes then remove the column
                if (dtbEmailStatement.Columns.Contains("SortBy"))
                    dtbEmailStatement.Columns.Remove("SortBy");

                //Add column to table
                dtbEmailStatement.Columns.Add(dteSortBy);
                // The table's pending changes are committed before the copy is taken, so the
                // copied rows are in the Unchanged state.
                dtbEmailStatement.AcceptChanges();
                
                // Add data to dataset
                dsReportData.Tables.Add(dtbEmailStatement.Copy());
            }

            if (dsReportData.Tables.Count == 0) return false;

            DataSource = dsReportData;
            PrepareReportDocumentName((IReport r) => r.GetReportDocumentName((int)NORDABEX.UMS.Shared.Models.Reports.ReportTypeEnum.EmailStatementResults, NORDABEXInit.CompanyID, 0));
            PrepareLocalReportData(() => dsReportData);

            return true;
        }
    }
}
