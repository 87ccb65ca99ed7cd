/*
 * Report form where the user picks a resident e-bill category and a sort order, and the choices
 * become filter tables for a server-side report query. PreLoadData fills both combos from a remote
 * prepopulate call. FormLoad creates the sort table and an empty category table. PrepareReport
 * then rewrites both tables from the current selections, adds them to the limit-options dataset
 * and sends that dataset as XML to fetch report data. SetParams passes the category's display text
 * to the report. FormLoad must run before PrepareReport, or the table fields are still null.
 */
#region Using directives
using System;
using NORDABEX.UMS.FWK.UI.ComboBox;
using NORDABEX.UMS.FWK.UI.GroupBox;
using CrystalDecisions.Shared;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Client.Common;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
#endregion
namespace NORDABEX.UMS.Client.Forms.Reports
{
    using Utilities = NORDABEX.UMS.Client.Common.Utilities;
    /// <summary>
    /// Summary description for ResidentEBillRecurringList.
    /// </summary>
    public class ResidentEBillRecurringList : NORDABEX.UMS.FWK.UI.NordabexReportBaseForm
    {
        #region Declarations
        private System.ComponentModel.Container components = null;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpCategory;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpSortOrder;
        private NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo lcgSortOrder;
        private NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo lcgCategory;
        private System.Data.DataTable dtbSortOrder;
        private System.Data.DataTable dtbCategory;
        /// <summary>
        /// Holds the value last handed to the report's category parameter; SetParams replaces it on
        /// each call.
        /// </summary>
        private ParameterDiscreteValue objDiscerete;
        #endregion
        #region Methods
        public ResidentEBillRecurringList()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Designer generated code        
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grpCategory = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.grpSortOrder = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.lcgSortOrder = new NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo(this.components);
            this.lcgCategory = new NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo(this.components);
            this.grpCategory.SuspendLayout();
            this.grpSortOrder.SuspendLayout();
            this.SuspendLayout();
            //
            // grpCategory
            //
            this.grpCategory.Controls.Add(this.lcgCategory);
            this.grpCategory.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpCategory.Location = new System.Drawing.Point(368, 10);
            this.grpCategory.Name = "grpCategory";
            this.grpCategory.Size = new System.Drawing.Size(298, 51);
            this.grpCategory.TabIndex = 240;
            this.grpCategory.TabStop = false;
            this.grpCategory.Tag = "grpCategory";
            this.grpCategory.Text = "Category";
            //
            // grpSortOrder
            //
            this.grpSortOrder.Controls.Add(this.lcgSortOrder);
            this.grpSortOrder.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpSortOrder.Location = new System.Drawing.Point(368, 71);
            this.grpSortOrder.Name = "grpSortOrder";
            this.grpSortOrder.Size = new System.Drawing.Size(298, 51);
            this.grpSortOrder.TabIndex = 260;
            this.grpSortOrder.TabStop = false;
            this.grpSortOrder.Tag = "grpSortOrder";
            this.grpSortOrder.Text = "Sort order";
            //
            // lcgSortOrder
            //
            this.lcgSortOrder.AddBlankRow = false;
            this.lcgSortOrder.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lcgSortOrder.IsMandatory = false;
            this.lcgSortOrder.IsValid = true;
            this.lcgSortOrder.Location = new System.Drawing.Point(10, 20);
            this.lcgSortOrder.MessageKey = null;
            this.lcgSortOrder.Name = "lcgSortOrder";
            this.lcgSortOrder.Size = new System.Drawing.Size(278, 21);
            this.lcgSortOrder.TabIndex = 270;
            this.lcgSortOrder.ViewEnabled = false;
            //
            // lcgCategory
            //
            this.lcgCategory.AddBlankRow = false;
            this.lcgCategory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lcgCategory.IsMandatory = false;
            this.lcgCategory.IsValid = true;
            this.lcgCategory.Location = new System.Drawing.Point(10, 20);
            this.lcgCategory.MessageKey = null;
            this.lcgCategory.Name = "lcgSortOrder";
            this.lcgCategory.Size = new System.Drawing.Size(278, 21);
            this.lcgCategory.TabIndex = 280;
            this.lcgCategory.ViewEnabled = false;
            //
            // ResidentEBillRecurringList
            //
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(676, 458);
            this.Controls.Add(this.grpSortOrder);
            this.Controls.Add(this.grpCategory);
            this.Name = "ResidentEBillRecurringList";
            this.Text = "Resident EBill Recurring List";
            this.grpCategory.ResumeLayout(false);
            this.grpSortOrder.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
        #region Method
        public override bool PreLoadData()
        {
            bool retVal = true;
            try
            {
                // Company-level limit options load first, so a failed remote call stops the form
                // before the combos are bound.
                this.PreloadBaseLimitData(RemoteObjects.Invoke((ICommonUtils objCommonUtils) => { return objCommonUtils.PrePopulateLimitOptions(NORDABEXInit.CompanyID); }));
                DataSet prePop = RemoteObjects.Invoke((IReport objReportUtils) => { return objReportUtils.ResidentEBillPrepopulate(); });
                lcgSortOrder.DataSource = prePop.Tables["SortOrder"];
                // Column names are upper-cased before binding, so the returned tables must name
                // their columns CONST_NAME and CONST_VAL.
                lcgSortOrder.DisplayMember = "const_name".ToUpper();
                lcgSortOrder.ValueMember = "const_val".ToUpper();
                lcgCategory.DataSource = prePop.Tables["ResidentEBillType"];
                lcgCategory.DisplayMember = "const_name".ToUpper();
                lcgCategory.ValueMember = "const_val".ToUpper();
            }
            catch (FacadeException FacEx)
            {
                // Facade errors show their own message, while any other exception is turned into a
                // message through CustomMessage; both make the preload report failure.
                MessageBox.Show(this, FacEx.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                retVal = false;
            }
            catch (Exception Ex)
            {
                MessageBox.Show(this, (CustomMessage.Get(Ex, Enumerations.ErrorType.Error)), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Unexpected errors also fail the preload.
                retVal = false;
            }
            return retVal;
        }
        public override void FormLoad()
        {
            CreateTables();
            // The category table starts with no name and no columns; GetCategory gives it both,
            // depending on the selected category.
            dtbCategory = new DataTable();
        }
        protected override bool PrepareReport()
        {
            // ReportID is parsed with int.Parse, so a non-numeric ID throws here before any data
            // is built.
            PrepareReportDocumentName(r => r.GetReportDocumentName(int.Parse(ReportID), NORDABEXInit.CompanyID, 0));
            GetOrderBy();
            GetCategory();
            DataSet dtsBaseSource = GetLimitOptions();
            // Adding both selection tables puts them into the XML sent below, under "SortBy" and
            // the category table's current name.
            dtsBaseSource.Tables.Add(dtbSortOrder);
            dtsBaseSource.Tables.Add(dtbCategory);
            SetDataSource(dtsBaseSource);
            PrepareReportData(r => r.GetReportData(int.Parse(ReportID), NORDABEXInit.CompanyID, dtsBaseSource.GetXml(), Utilities.ReportQueryID));
            return true;
        }

        protected override void SetParams()
        {
            // Find returns null when the report has no such parameter, and then nothing is set.
            var Category = Report.ParameterFields.Find("prmCategory", null);
            if (Category != null)
            {
                Category.CurrentValues.Clear();
                objDiscerete = null;
                objDiscerete = new ParameterDiscreteValue();
                // The parameter gets the combo's displayed text, not its value.
                objDiscerete.Value = lcgCategory.Text;
                Category.CurrentValues.Add(objDiscerete);
            }
        }

        private void GetOrderBy()
        {
            // Clearing first keeps exactly one row, the current selection, across repeated report
            // runs.
            dtbSortOrder.Clear();
            DataRow dtrSortOrder = dtbSortOrder.NewRow();
            dtrSortOrder["OrderBy"] = lcgSortOrder.SelectedValue;
            dtrSortOrder["OrderByDisplay"] = lcgSortOrder.Text;
            dtbSortOrder.Rows.Add(dtrSortOrder);
        }
        private void CreateTables()
        {
            dtbSortOrder = new System.Data.DataTable("SortBy");
            dtbSortOrder.Columns.Add("OrderBy", typeof(string));
            dtbSortOrder.Columns.Add("OrderByDisplay", typeof(string));
        }

        private void GetCategory()
        {
            dtbCategory.Clear();
            // The selected value is converted to an integer to look up its payment method.
            int SelectedPayMethodID = Convert.ToInt32(lcgCategory.SelectedValue);

            PaymentMethod paymentMethod = RemoteObjects.Invoke((ICommonUtils commonUtils) => commonUtils.GetPayMethod(SelectedPayMethodID));
            // Draft and credit-card categories filter recurring payments by pay method ID.
            if ((paymentMethod.CorePayMethod == CorePayMethod.Draft) || (paymentMethod.CorePayMethod == CorePayMethod.CreditCard))
            {
                dtbCategory.TableName = "tblRecurringPayment";

                // Columns persist across runs, so the table may already have this column or the
                // other category's column; the check stops a duplicate-column error.
                if(!dtbCategory.Columns.Contains("PayMethodID"))
                    dtbCategory.Columns.Add("PayMethodID", typeof(string));

                DataRow dtrRecurring = dtbCategory.NewRow();
                dtrRecurring["PayMethodID"] = lcgCategory.SelectedValue;
                dtbCategory.Rows.Add(dtrRecurring);
            }
            else if (lcgCategory.SelectedValue.ToString() == "6") 
            {
                // When the selected value is "6", the filter becomes customers marked to receive
                // bills by email. Any other non-draft, non-card value leaves the table without
                // rows.
                dtbCategory.TableName = "tblCustomer";

                if (!dtbCategory.Columns.Contains("WillEmailBill"))
                    dtbCategory.Columns.Add("WillEmailBill", typeof(string));

                DataRow dtrBuildings = dtbCategory.NewRow();
                // The flag is stored as the string "1", to match the string column.
                dtrBuildings["WillEmailBill"] = "1";
                dtbCategory.Rows.Add(dtrBuildings);
            }
        }
        #endregion
        #endregion
    }
}
