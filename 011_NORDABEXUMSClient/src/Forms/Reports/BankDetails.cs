/*
 * Builds the "Bank Details" report form on the shared report base form and adds a sort-order combo
 * to its filters. PreLoadData fills the limit options and the sort choices from remote calls, and
 * FormLoad creates the sort table. When a report is prepared, the current combo selection is
 * written into that table, which is then added to the limit-option data set. The data set becomes
 * the data source and is also sent as XML to fetch the report data. SetParams then puts the
 * current company name into the report's COMPANY parameter.
 */
using System;
using System.Data;
using System.Linq.Expressions;
using System.Windows.Forms;
using CrystalDecisions.Shared;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.GroupBox;
using NORDABEX.UMS.FWK.UI.TextBox;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.FWK.UI.ComboBox;
namespace NORDABEX.UMS.Client.Forms.Reports
{
    using Utilities = NORDABEX.UMS.Client.Common.Utilities;
    public class BankDetails : NordabexReportBaseForm
    {
        #region "Designer code"
        private NordabexGroupBox grpSortOrder;
        private NordabexCombo lcgSortOrder;
        private System.ComponentModel.IContainer components = null;
        #endregion
        #region "Private Variables"

        /// <summary>
        /// Holds the chosen sort key and its display text as a single row; it is created in
        /// FormLoad and refilled by GetOrderBy on each report run.
        /// </summary>
        private System.Data.DataTable dtbSortOrder;

        private ParameterDiscreteValue objDiscerete;
        #endregion

        #region "Constructor"
        public BankDetails()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        #endregion

        #region "Dispose"
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
        #endregion

        #region "Windows Forms Designer generated code"
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grpSortOrder = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.lcgSortOrder = new NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo(this.components);
            this.grpSortOrder.SuspendLayout();
            this.SuspendLayout();
            // 
            // rbgReportBar
            // 
            this.rbgReportBar.CloseBtnVisible = true;
            this.rbgReportBar.ExportBtnVisible = true;
            this.rbgReportBar.Name = "rbgReportBar";
            this.rbgReportBar.PreviewBtnVisible = true;
            this.rbgReportBar.PrintBtnVisible = true;
            // 
            // ltgBillGroup
            // 
            this.ltgBillGroup.Name = "ltgBillGroup";
            // 
            // grpSearchBillGroup
            // 
            this.grpSearchBillGroup.Name = "grpSearchBillGroup";
            // 
            // btnSearchBillGroup
            // 
            this.btnSearchBillGroup.Name = "btnSearchBillGroup";
            // 
            // grpCompany
            // 
            this.grpCompany.Name = "grpCompany";
            // 
            // grpLimitDetails
            // 
            this.grpLimitDetails.Name = "grpLimitDetails";
            // 
            // lcgLimitOptions
            // 
            this.lcgLimitOptions.Name = "lcgLimitOptions";
            // 
            // grpSearchLocationCustomer
            // 
            this.grpSearchLocationCustomer.Name = "grpSearchLocationCustomer";
            // 
            // ltgLocation
            // 
            this.ltgLocation.Name = "ltgLocation";
            // 
            // ltgCustomer
            // 
            this.ltgCustomer.Name = "ltgCustomer";
            // 
            // btnSearchLocation
            // 
            this.btnSearchLocation.Name = "btnSearchLocation";
            // 
            // btnSearchCustomer
            // 
            this.btnSearchCustomer.Name = "btnSearchCustomer";
            // 
            // grpCodeFilters
            // 
            this.grpCodeFilters.Name = "grpCodeFilters";
            // 
            // lstCodeFilters
            // 
            this.lstCodeFilters.Name = "lstCodeFilters";
            // 
            // grpSearchRoutes
            // 
            this.grpSearchRoutes.Name = "grpSearchRoutes";
            // 
            // lstSearchRoutes
            // 
            this.lstSearchRoutes.Name = "lstSearchRoutes";
            // 
            // grpSearchCycles
            // 
            this.grpSearchCycles.Name = "grpSearchCycles";
            // 
            // lstSearchCycles
            // 
            this.lstSearchCycles.Name = "lstSearchCycles";
            // 
            // btnSelectCycles
            // 
            this.btnSelectCycles.Name = "btnSelectCycles";
            // 
            // btnSelectRoutes
            // 
            this.btnSelectRoutes.Name = "btnSelectRoutes";
            // 
            // btnClear
            // 
            this.btnClear.Name = "btnClear";
            // 
            // pbrProcess
            // 
            this.pbrProcess.Location = new System.Drawing.Point(96, 424);
            this.pbrProcess.Name = "pbrProcess";
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.Name = "ocgOKCancel";
            // 
            // btnClose
            // 
            this.btnClose.Name = "btnClose";
            //
            // grpSortOrder
            //
            this.grpSortOrder.Controls.Add(this.lcgSortOrder);
            this.grpSortOrder.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpSortOrder.Location = new System.Drawing.Point(368, 10);
            this.grpSortOrder.Name = "grpSortOrder";
            this.grpSortOrder.Size = new System.Drawing.Size(298, 51);
            this.grpSortOrder.TabIndex = 172;
            this.grpSortOrder.TabStop = false;
            this.grpSortOrder.Tag = "grpSortOrder";
            this.grpSortOrder.Text = "Sort Order";
            //
            // lcgSortOrder
            //
            this.lcgSortOrder.AddBlankRow = false;
            this.lcgSortOrder.DescriptionMember = "";
            this.lcgSortOrder.DropDownStyle = ComboBoxStyle.DropDownList;
            this.lcgSortOrder.IsMandatory = false;
            this.lcgSortOrder.IsValid = true;
            this.lcgSortOrder.Location = new System.Drawing.Point(10, 20);
            this.lcgSortOrder.MessageKey = null;
            this.lcgSortOrder.Name = "lcgSortOrder";
            this.lcgSortOrder.ShowDescription = false;
            this.lcgSortOrder.Size = new System.Drawing.Size(278, 21);
            this.lcgSortOrder.TabIndex = 0;
            this.lcgSortOrder.Tag = "lcgSortOrder";
            this.lcgSortOrder.ViewEnabled = false;
            //
            // BankDetails
            //
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(676, 458);
            this.Controls.Add(this.grpSortOrder);
            this.Name = "BankDetails";
            this.Text = "Bank Details";
            this.Controls.SetChildIndex(this.rbgReportBar, 0);
            this.Controls.SetChildIndex(this.grpSortOrder, 0);
            this.Controls.SetChildIndex(this.btnClear, 0);
            this.Controls.SetChildIndex(this.btnClose, 0);
            this.Controls.SetChildIndex(this.grpLimitDetails, 0);
            this.Controls.SetChildIndex(this.grpCodeFilters, 0);
            this.Controls.SetChildIndex(this.pbrProcess, 0);
            this.grpSortOrder.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region "Private Methods"

        public override bool PreLoadData()
        {
            // Stays true when a FacadeException is shown, so the form still loads; only other
            // exceptions make the preload report failure.
            var ret = true;
            try
            {
                PreloadBaseLimitData(RemoteObjects.Invoke((ICommonUtils objCommonUtils) => objCommonUtils.PrePopulateLimitOptions(NORDABEXInit.CompanyID)));

                var dtsSortOrder = RemoteObjects.Invoke((IReport objReportUtils) => objReportUtils.BankDetailsPrePopulate());

                lcgSortOrder.DataSource = dtsSortOrder.Tables["SortOrder"];
                // Both members resolve to upper-case names, CONST_NAME and CONST_VAL, which must
                // match the columns of the returned SortOrder table.
                lcgSortOrder.DisplayMember = "const_name".ToUpper();
                lcgSortOrder.ValueMember = "const_val".ToUpper();
            }
            catch (ExceptionManager.FacadeException f)
            {
                MessageBox.Show(this, f.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception c)
            {
                MessageBox.Show(this, CustomMessage.Get(c), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                ret = false;
            }

            return ret;
        }

        #region "Report Actions"

        private void CreateTables()
        {
            dtbSortOrder = new DataTable("SortBy");
            dtbSortOrder.Columns.Add("OrderBy", typeof(string));
            dtbSortOrder.Columns.Add("OrderByDisplay", typeof(string));
        }

        private void GetOrderBy()
        {
            // Clearing first keeps the table at one row per run; without it, each repeated preview
            // would add another row. This needs CreateTables to have run already, or dtbSortOrder
            // is null here.
            dtbSortOrder.Clear();
            var drItem = dtbSortOrder.NewRow();
            drItem["OrderBy"] = lcgSortOrder.SelectedValue;
            drItem["OrderByDisplay"] = lcgSortOrder.Text;
            dtbSortOrder.Rows.Add(drItem);
        }

        #endregion

        #endregion

        #region "Protected Methods"

        #region "Form Actions"
        public override void FormLoad()
        {
            CreateTables();
        }
        #endregion

        #region "Abstract Action"

        protected override bool PrepareReport()
        {
            PrepareReportDocumentName(r => r.GetReportDocumentName(int.Parse(ReportID), NORDABEXInit.CompanyID, 0));
            // The sort row must be filled before the table is added and the data set is
            // serialized, so that the XML sent for the report data carries the current selection.
            GetOrderBy();
            var dtsBase = GetLimitOptions(true);
            dtsBase.Tables.Add(dtbSortOrder);
            SetDataSource(dtsBase);
            PrepareReportData(r => r.GetReportData(int.Parse(ReportID), NORDABEXInit.CompanyID, dtsBase.GetXml(), Utilities.ReportQueryID));
            return true;
        }

        protected override void SetParams()
        {
            var objCompany = Report.ParameterFields.Find("COMPANY", null);
            // A report with no COMPANY parameter is left as it is.
            if (objCompany != null)
            {
                objCompany.CurrentValues.Clear();
                objDiscerete = null;
                objDiscerete = new ParameterDiscreteValue();
                objDiscerete.Value = NORDABEXInit.Company;
                objCompany.CurrentValues.Add(objDiscerete);
            }
        }

        #endregion

        #endregion
    }
}
