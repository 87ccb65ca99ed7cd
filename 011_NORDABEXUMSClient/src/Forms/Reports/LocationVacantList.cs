/*
 * Drives the filter screen for a vacant-location report, using only the shared limit options and a
 * sort order list. FormLoad creates a one-row sort table, and PreLoadData fills the limit controls
 * and the sort combo from remote calls. PrepareReport needs both done first. It resolves the
 * document name, writes the chosen sort into the table, adds that table to the limit-options
 * DataSet and requests report data with the DataSet's XML.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.ComboBox;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.GroupBox;
using NORDABEX.UMS.Interfaces;

namespace NORDABEX.UMS.Client.Forms.Reports
{
    using Utilities = NORDABEX.UMS.Client.Common.Utilities;
    public class LocationVacantList : NordabexReportBaseForm
    {
        private NordabexGroupBox grpSortOrder;
        private NordabexCombo lcgSortOrder;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Holds one row with the chosen sort value and label; created in FormLoad and refilled
        /// before each report run.
        /// </summary>
        private DataTable dtbSortOrder;

        public LocationVacantList()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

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

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grpSortOrder = new NordabexGroupBox(this.components);
            this.lcgSortOrder = new NordabexCombo(this.components);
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
            // grpSearchBillGroup
            // 
            this.grpSearchBillGroup.Name = "grpSearchBillGroup";
            // 
            // btnSearchBillGroup
            // 
            this.btnSearchBillGroup.Name = "btnSearchBillGroup";
            // 
            // ltgBillGroup
            // 
            this.ltgBillGroup.Name = "ltgBillGroup";
            // 
            // grpCompany
            // 
            this.grpCompany.Name = "grpCompany";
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
            this.grpSortOrder.TabIndex = 200;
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
            this.lcgSortOrder.TabIndex = 210;
            this.lcgSortOrder.ViewEnabled = false;
            // 
            // LocationVacantList
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(676, 458);
            this.Controls.Add(this.grpSortOrder);
            this.Name = "LocationVacantList";
            this.Tag = "LocationVacantList";
            this.Text = "Location Vacant List";
            this.Controls.SetChildIndex(this.grpSortOrder, 0);
            this.Controls.SetChildIndex(this.btnClear, 0);
            this.Controls.SetChildIndex(this.btnClose, 0);
            this.Controls.SetChildIndex(this.grpLimitDetails, 0);
            this.Controls.SetChildIndex(this.grpCodeFilters, 0);
            this.Controls.SetChildIndex(this.pbrProcess, 0);
            this.Controls.SetChildIndex(this.rbgReportBar, 0);
            this.grpSortOrder.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        #region Form methods
        /// <summary>
        /// Shows the error and returns false if either remote call fails; if the limit options call
        /// fails, the sort combo stays unbound.
        /// </summary>
        public override bool PreLoadData()
        {
            var blnExceptionFree = true;
            try
            {
                var dstLimitOptions =
                    RemoteObjects.Invoke<ICommonUtils, DataSet>(
                        objCommonUtils => objCommonUtils.PrePopulateLimitOptions(NORDABEXInit.CompanyID));

                this.PreloadBaseLimitData(dstLimitOptions);

                // prepopulate dropdowns
                var dstReportDropdownSource =
                    RemoteObjects.Invoke<IReport, DataSet>(objReport => objReport.LocationVacantListPrePopulate());
                //sort by
                this.lcgSortOrder.DataSource = dstReportDropdownSource.Tables["SortOrder"];
                // Upper-casing gives CONST_NAME as the display column and CONST_VAL as the value
                // column of the SortOrder table.
                this.lcgSortOrder.DisplayMember = "const_name".ToUpper();
                this.lcgSortOrder.ValueMember = "const_val".ToUpper();

            }
            catch (ExceptionManager.FacadeException fex)
            {
                MessageBox.Show(this, fex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                blnExceptionFree = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                blnExceptionFree = false;
            }
            return blnExceptionFree;
        }

        /// <summary>
        /// Create the Report tables
        /// 
        /// update dtbSortOrder with sort by items
        /// </summary>
        private void CreateTables()
        {
            dtbSortOrder = new DataTable("SortBy");
            dtbSortOrder.Columns.Add("OrderBy", typeof(string));
            dtbSortOrder.Columns.Add("OrderByDisplay", typeof(string));
        }

        /// <summary>
        /// Gets the Order By for the report
        /// </summary>
        private void GetOrderBy()
        {
            //Clear the table of any previous selection
            dtbSortOrder.Clear();

            // The preceding Clear keeps this the only row, so each run sends a single sort choice.
            DataRow dr = dtbSortOrder.NewRow();

            dr["OrderBy"] = lcgSortOrder.SelectedValue;
            dr["OrderByDisplay"] = lcgSortOrder.Text;

            dtbSortOrder.Rows.Add(dr);
        }
        #endregion

        #region Crystal Reports Methods
        public override void FormLoad()
        {
            // Must run before PrepareReport, since GetOrderBy would otherwise call Clear on a null
            // table.
            CreateTables();
        }
        protected override bool PrepareReport()
        {
            // The third argument is fixed at 0, so the document name depends only on the parsed
            // ReportID and the company ID; ReportID must be numeric.
            PrepareReportDocumentName(r => r.GetReportDocumentName(int.Parse(ReportID),
                NORDABEXInit.CompanyID, 0));

            //Get Order By
            GetOrderBy();

            var objLmtOption = GetLimitOptions();
            // The sort table joins the limit options, so GetXml emits it as SortBy elements in the
            // same XML the report query receives.
            objLmtOption.Tables.Add(dtbSortOrder);
            SetDataSource(objLmtOption);

            // No typed limits object is sent here; the server gets the report ID, the company, the
            // combined XML and the shared report query ID.
            PrepareReportData(r => r.GetReportData(int.Parse(ReportID),NORDABEXInit.CompanyID, objLmtOption.GetXml(), Utilities.ReportQueryID));

            return true;
        }

        #endregion
    }
}
