/*
 * Runs a unit-list report from a setup form. PreLoadData loads the base limit options and fills
 * the sort-order and report-type combos from a remote prepopulate dataset. FormLoad builds two
 * one-row tables. PrepareReport copies the current combo selections into those tables and appends
 * them to the limit-option dataset. It then selects the report document and requests data using
 * the four include checkboxes. SetParams sends the same checkboxes as "1"/"0" report parameters,
 * plus a Detailed/Summary parameter taken from the report type.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CrystalDecisions.Shared;

using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.Interfaces;

namespace NORDABEX.UMS.Client.Forms.Reports
{
    using Utilities = NORDABEX.UMS.Client.Common.Utilities;
    /// <summary>
    /// Only the sort, include and report-type groups are declared here; grpLimitDetails,
    /// rbgReportBar, eprValidate and the search buttons come from the base report form and are only
    /// repositioned or recoloured below.
    /// </summary>
    public class RUBSUnitList : FWK.UI.NordabexReportBaseForm
    {
        public RUBSUnitList()
        {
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

        #region " Windows Form Designer generated code "

        private FWK.UI.GroupBox.NordabexGroupBox grpSortOrder;
        private FWK.UI.ComboBox.NordabexCombo cboSortOrder;
        private FWK.UI.GroupBox.NordabexGroupBox grpTypeToInclude;
        private FWK.UI.CheckBox.NordabexCheckBox chkLocationDemo;
        private FWK.UI.CheckBox.NordabexCheckBox chkAccountDemo;
        private FWK.UI.CheckBox.NordabexCheckBox chkCustomerDemo;
        private FWK.UI.GroupBox.NordabexGroupBox grpReportType;
        private FWK.UI.ComboBox.NordabexCombo cboReportType;

        //Required by the Windows Form Designer
        private System.ComponentModel.IContainer components;
        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.  
        //Do not modify it using the code editor.
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grpSortOrder = new FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.cboSortOrder = new FWK.UI.ComboBox.NordabexCombo(this.components);
            this.grpTypeToInclude = new FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.chkIncludeVacant = new FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkLocationDemo = new FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkAccountDemo = new FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkCustomerDemo = new FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.grpReportType = new FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.cboReportType = new FWK.UI.ComboBox.NordabexCombo(this.components);
            this.grpLimitDetails.SuspendLayout();
            this.grpSearchLocationCustomer.SuspendLayout();
            this.grpCodeFilters.SuspendLayout();
            this.grpSearchRoutes.SuspendLayout();
            this.grpSearchCycles.SuspendLayout();
            this.grpSearchBillGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
            this.grpSortOrder.SuspendLayout();
            this.grpTypeToInclude.SuspendLayout();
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
            // grpLimitDetails
            // 
            this.grpLimitDetails.Location = new System.Drawing.Point(10, 12);
            // 
            // btnSearchLocation
            // 
            this.btnSearchLocation.BackColor = System.Drawing.Color.Blue;
            // 
            // btnSearchCustomer
            // 
            this.btnSearchCustomer.BackColor = System.Drawing.Color.Blue;
            // 
            // btnSelectCycles
            // 
            this.btnSelectCycles.BackColor = System.Drawing.Color.Blue;
            // 
            // btnSearchBillGroup
            // 
            this.btnSearchBillGroup.BackColor = System.Drawing.Color.Blue;
            // 
            // grpSortOrder
            // 
            this.grpSortOrder.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpSortOrder.Controls.Add(this.cboSortOrder);
            this.grpSortOrder.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpSortOrder.Location = new System.Drawing.Point(372, 119);
            this.grpSortOrder.Name = "grpSortOrder";
            this.grpSortOrder.Size = new System.Drawing.Size(298, 51);
            this.grpSortOrder.TabIndex = 260;
            this.grpSortOrder.TabStop = false;
            this.grpSortOrder.Tag = "grpSortOrder";
            this.grpSortOrder.Text = "Sort order";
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
            this.cboSortOrder.TabIndex = 270;
            this.cboSortOrder.ViewEnabled = false;
            // 
            // grpTypeToInclude
            // 
            this.grpTypeToInclude.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpTypeToInclude.Controls.Add(this.chkIncludeVacant);
            this.grpTypeToInclude.Controls.Add(this.chkLocationDemo);
            this.grpTypeToInclude.Controls.Add(this.chkAccountDemo);
            this.grpTypeToInclude.Controls.Add(this.chkCustomerDemo);
            this.grpTypeToInclude.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpTypeToInclude.Location = new System.Drawing.Point(373, 12);
            this.grpTypeToInclude.Name = "grpTypeToInclude";
            this.grpTypeToInclude.Size = new System.Drawing.Size(298, 101);
            this.grpTypeToInclude.TabIndex = 220;
            this.grpTypeToInclude.TabStop = false;
            this.grpTypeToInclude.Tag = "grpTypeToInclude";
            this.grpTypeToInclude.Text = "Include";
            // 
            // chkIncludeVacant
            // 
            this.chkIncludeVacant.AutoSize = true;
            this.chkIncludeVacant.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkIncludeVacant.Location = new System.Drawing.Point(10, 80);
            this.chkIncludeVacant.Name = "chkIncludeVacant";
            this.chkIncludeVacant.Size = new System.Drawing.Size(71, 18);
            this.chkIncludeVacant.TabIndex = 241;
            this.chkIncludeVacant.Tag = "chkIncludeVacant";
            this.chkIncludeVacant.Text = "Vacants";
            this.chkIncludeVacant.UseVisualStyleBackColor = false;
            // 
            // chkLocationDemo
            // 
            this.chkLocationDemo.AutoSize = true;
            this.chkLocationDemo.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkLocationDemo.Location = new System.Drawing.Point(10, 60);
            this.chkLocationDemo.Name = "chkLocationDemo";
            this.chkLocationDemo.Size = new System.Drawing.Size(73, 18);
            this.chkLocationDemo.TabIndex = 240;
            this.chkLocationDemo.Tag = "chkLocationDemo";
            this.chkLocationDemo.Text = "Location";
            this.chkLocationDemo.UseVisualStyleBackColor = false;
            // 
            // chkAccountDemo
            // 
            this.chkAccountDemo.AutoSize = true;
            this.chkAccountDemo.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkAccountDemo.Location = new System.Drawing.Point(10, 40);
            this.chkAccountDemo.Name = "chkAccountDemo";
            this.chkAccountDemo.Size = new System.Drawing.Size(72, 18);
            this.chkAccountDemo.TabIndex = 235;
            this.chkAccountDemo.Tag = "chkAccountDemo";
            this.chkAccountDemo.Text = "Account";
            this.chkAccountDemo.UseVisualStyleBackColor = false;
            // 
            // chkCustomerDemo
            // 
            this.chkCustomerDemo.AutoSize = true;
            this.chkCustomerDemo.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkCustomerDemo.Location = new System.Drawing.Point(10, 20);
            this.chkCustomerDemo.Name = "chkCustomerDemo";
            this.chkCustomerDemo.Size = new System.Drawing.Size(76, 18);
            this.chkCustomerDemo.TabIndex = 230;
            this.chkCustomerDemo.Tag = "chkCustomerDemo";
            this.chkCustomerDemo.Text = "Customer";
            this.chkCustomerDemo.UseVisualStyleBackColor = false;
            // 
            // grpReportType
            // 
            this.grpReportType.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpReportType.Controls.Add(this.cboReportType);
            this.grpReportType.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpReportType.Location = new System.Drawing.Point(372, 176);
            this.grpReportType.Name = "grpReportType";
            this.grpReportType.Size = new System.Drawing.Size(298, 51);
            this.grpReportType.TabIndex = 280;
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
            this.cboReportType.TabIndex = 290;
            this.cboReportType.ViewEnabled = false;
            // 
            // RUBSUnitList
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(676, 458);
            this.Controls.Add(this.grpReportType);
            this.Controls.Add(this.grpTypeToInclude);
            this.Controls.Add(this.grpSortOrder);
            this.Name = "RUBSUnitList";
            this.Tag = "RUBSUnitListing";
            this.Text = "Unit Listing";
            this.Controls.SetChildIndex(this.btnClear, 0);
            this.Controls.SetChildIndex(((NordabexBaseSetupForm)this).btnClose, 0);
            this.Controls.SetChildIndex(this.pbrProcess, 0);
            this.Controls.SetChildIndex(this.rbgReportBar, 0);
            this.Controls.SetChildIndex(this.grpSortOrder, 0);
            this.Controls.SetChildIndex(this.grpLimitDetails, 0);
            this.Controls.SetChildIndex(this.grpCodeFilters, 0);
            this.Controls.SetChildIndex(this.grpTypeToInclude, 0);
            this.Controls.SetChildIndex(this.grpReportType, 0);
            this.grpLimitDetails.ResumeLayout(false);
            this.grpSearchLocationCustomer.ResumeLayout(false);
            this.grpCodeFilters.ResumeLayout(false);
            this.grpSearchRoutes.ResumeLayout(false);
            this.grpSearchCycles.ResumeLayout(false);
            this.grpSearchBillGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).EndInit();
            this.grpSortOrder.ResumeLayout(false);
            this.grpTypeToInclude.ResumeLayout(false);
            this.grpTypeToInclude.PerformLayout();
            this.grpReportType.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        #region Implementation of IAppForm

        /// <summary>
        /// PreLoadData
        /// </summary>
        /// <returns></returns>
        public override Boolean PreLoadData()
        {
            Boolean success = true;
            try
            {
                // The limit options are loaded before the unit-list lookups, so the base filter
                // controls are populated even if the second remote call fails.
                PreloadBaseLimitData(RemoteObjects.Invoke((ICommonUtils objCommonUtils) => objCommonUtils.PrePopulateLimitOptions(NORDABEXInit.CompanyID)));

                dtsTemp = RemoteObjects.Invoke((IReport objReportUtils) => objReportUtils.RUBSUnitListPrepopulate());

                // The combos bind straight to the server's tables, so each SelectedValue is a
                // CONST_VAL from that table. If a table name is absent, the indexer yields null
                // and the combo stays empty.
                cboSortOrder.DataSource = dtsTemp.Tables["SortOrder"];
                // The names are upper-cased ("CONST_VAL", "CONST_NAME") to match the column names
                // as the returned tables carry them.
                cboSortOrder.ValueMember = "const_val".ToUpper();
                cboSortOrder.DisplayMember = "const_name".ToUpper();

                cboReportType.DataSource = dtsTemp.Tables["ReportView"];
                cboReportType.ValueMember = "const_val".ToUpper();
                cboReportType.DisplayMember = "const_name".ToUpper();
            }
            catch (NORDABEX.UMS.ExceptionManager.FacadeException ex)
            {
                // Facade errors already carry a user-facing message and are shown as is. Any other
                // exception is formatted by CustomMessage. Both paths report failure by returning
                // false.
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                success = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, Utils.Enumerations.ErrorType.System), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                success = false;
            }
            return success;
        }
        #endregion

        /// <summary>
        /// Built once by CreateTables and refilled with a single row on each report run.
        /// </summary>
        System.Data.DataTable dtbSortOrder;
        System.Data.DataTable dtbReportView;
        System.Data.DataSet dtsTemp;
        private FWK.UI.CheckBox.NordabexCheckBox chkIncludeVacant;
        /// <summary>
        /// Shared scratch field: each parameter block assigns a fresh instance before adding it, so
        /// no two parameters share one value object.
        /// </summary>
        ParameterDiscreteValue objDiscerete;

        /// <summary>
        /// Creates table
        /// </summary>
        private void CreateTables()
        {
            // These table and column names are what appear in the XML that PrepareReport builds
            // with dtsBaseSource.GetXml().
            dtbSortOrder = new DataTable("SortBy");
            dtbSortOrder.Columns.Add("OrderBy", typeof(System.String));
            dtbSortOrder.Columns.Add("OrderByDisplay", typeof(System.String));

            dtbReportView = new DataTable("ReportView");
            dtbReportView.Columns.Add("ReportViewID", typeof(System.String));
            dtbReportView.Columns.Add("ReportView", typeof(System.String));

        }
        /// <summary>
        /// Adds order by value in a data table
        /// </summary>
        private void GetOrderBy()
        {
            // Clearing first keeps exactly one row; without it, every preview would append another
            // sort row.
            dtbSortOrder.Clear();

            DataRow drnRow;
            drnRow = dtbSortOrder.NewRow();
            // OrderBy stores the CONST_VAL behind the selection, and OrderByDisplay stores the
            // visible text.
            drnRow["OrderBy"] = cboSortOrder.SelectedValue;
            drnRow["OrderByDisplay"] = cboSortOrder.Text;
            dtbSortOrder.Rows.Add(drnRow);
        }
        private void GetReportView()
        {
            // Same one-row rule as GetOrderBy, holding the report type's value and caption.
            dtbReportView.Clear();

            DataRow drnRow;
            drnRow = dtbReportView.NewRow();
            drnRow["ReportViewID"] = cboReportType.SelectedValue;
            drnRow["ReportView"] = cboReportType.Text;
            dtbReportView.Rows.Add(drnRow);
        }
        /// <summary>
        /// Sets parameters
        /// </summary>
        protected override void SetParams()
        {
            // Each parameter is optional in the report: Find returns null when the report lacks
            // it, and that block is skipped.
            ParameterField prmValue = null;
            prmValue = this.Report.ParameterFields.Find("prmAccount", null);
            if (prmValue != null)
            {
                // Clearing drops the value from a previous run, so the parameter carries a single
                // current value.
                prmValue.CurrentValues.Clear();
                objDiscerete = null;
                objDiscerete = new ParameterDiscreteValue();
                // Checked sends the string "1"; unchecked sends "0".
                if (chkAccountDemo.Checked)
                {
                    objDiscerete.Value = "1";
                }
                else
                {
                    objDiscerete.Value = "0";
                }
                prmValue.CurrentValues.Add(objDiscerete);
            }

            prmValue = null;
            prmValue = this.Report.ParameterFields.Find("prmLocation", null);
            if (prmValue != null)
            {
                prmValue.CurrentValues.Clear();
                objDiscerete = null;
                objDiscerete = new ParameterDiscreteValue();
                if (chkLocationDemo.Checked)
                {
                    objDiscerete.Value = "1";
                }
                else
                {
                    objDiscerete.Value = "0";
                }
                prmValue.CurrentValues.Add(objDiscerete);
            }

            prmValue = null;
            prmValue = this.Report.ParameterFields.Find("prmCustomer", null);
            if (prmValue != null)
            {
                prmValue.CurrentValues.Clear();
                objDiscerete = null;
                objDiscerete = new ParameterDiscreteValue();
                if (chkCustomerDemo.Checked)
                {
                    objDiscerete.Value = "1";
                }
                else
                {
                    objDiscerete.Value = "0";
                }
                prmValue.CurrentValues.Add(objDiscerete);
            }

            prmValue = null;
            prmValue = this.Report.ParameterFields.Find("prmVacant", null);
            if (prmValue != null)
            {
                prmValue.CurrentValues.Clear();
                objDiscerete = null;
                objDiscerete = new ParameterDiscreteValue();
                if (chkIncludeVacant.Checked)
                {
                    objDiscerete.Value = "1";
                }
                else
                {
                    objDiscerete.Value = "0";
                }
                prmValue.CurrentValues.Add(objDiscerete);
            }

            prmValue = null;
            prmValue = this.Report.ParameterFields.Find("prmDetailed", null);
            if (prmValue != null)
            {
                prmValue.CurrentValues.Clear();
                objDiscerete = null;
                objDiscerete = new ParameterDiscreteValue();
                // Only report type value "3" selects "Detailed". Any other value, such as "1",
                // gives "Summary". A combo with no selection would make SelectedValue null and
                // throw here.
                if (cboReportType.SelectedValue.ToString() == "3")
                {
                    objDiscerete.Value = "Detailed";
                }
                else
                {
                    objDiscerete.Value = "Summary";
                }
                prmValue.CurrentValues.Add(objDiscerete);
            }
        }
        /// <summary>
        /// Creates the tables used by the report
        /// </summary>
        public override void FormLoad()
        {
            // The two tables must exist before PrepareReport runs, because GetOrderBy and
            // GetReportView clear and fill them.
            CreateTables();
        }
        /// <summary>
        /// Prepares Data to be fed into report
        /// </summary>
        /// <returns>Boolean</returns>
        protected override Boolean PrepareReport()
        {
            // The report document depends on the report type. For example, a selected value of "3"
            // is parsed to 3 and passed with the report ID and company. A non-numeric value makes
            // int.Parse throw.
            PrepareReportDocumentName(r => r.GetReportDocumentName(int.Parse(ReportID), NORDABEXInit.CompanyID, int.Parse(cboReportType.SelectedValue.ToString())));

            // The tables are filled before being added to the dataset, so the XML built below
            // carries the current selections.
            GetReportView();
            GetOrderBy();
            DataSet dtsBaseSource = GetLimitOptions(true);
            dtsBaseSource.Tables.Add(dtbSortOrder);
            dtsBaseSource.Tables.Add(dtbReportView);// In order to get values for report view

            // The same dataset that supplies the XML is also set as the report's data source, so
            // the sort and view rows are available to the report itself.
            SetDataSource(dtsBaseSource);
            // The flags are passed in the order account, location, vacant, customer, which differs
            // from the on-screen order of customer, account, location, vacants.
            PrepareReportData(r => r.GetReportDataForRUBSUnitList(int.Parse(ReportID), NORDABEXInit.CompanyID,
                                    dtsBaseSource.GetXml(), chkAccountDemo.Checked, chkLocationDemo.Checked,
                                    chkIncludeVacant.Checked, chkCustomerDemo.Checked, Utilities.ReportQueryID));
            return true;
        }
    }
}
