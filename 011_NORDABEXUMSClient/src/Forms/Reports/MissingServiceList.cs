/*
 * Drives a report form where the user picks services, whether to include current and waiting
 * customers, and a sort order, on top of the limit filters the base form supplies. PreLoadData
 * loads lookups from remote services and binds the service list and sort combo. IsValidData adds a
 * rule that at least one service be chosen. PrepareReport sends the limit options, sort row,
 * include flags and selected service IDs to the server as XML. SetParams then passes the service
 * names and include flags to the Crystal report. The Select all box decides both whether the list
 * is enabled and which items count as selected.
 */
using System;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using CrystalDecisions.Shared;

using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.GroupBox;
using static NORDABEX.UMS.Client.Utils.Enumerations;

namespace NORDABEX.UMS.Client.Forms.Reports
{
    using Common = NORDABEX.UMS.Client.Common;
    public class MissingServiceList : NordabexReportBaseForm
    {
        #region InitializeComponent()
        private System.ComponentModel.IContainer components;

        private NordabexGroupBox grpServices;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkSelectAll;
        /// <summary>
        /// Bound to the lookup's Service table, so each item is a DataRowView with ServiceID and
        /// Service columns.
        /// </summary>
        private NORDABEX.UMS.FWK.UI.CheckedListBox.NordabexCheckedListBox clbServices;

        private NordabexGroupBox grpIncludes;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkWaitingCustomers;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkCurrentCustomers;

        private NordabexGroupBox grpSortOrder;
        private NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo cboSortOrder;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Select all and both include boxes start checked, so by default every service and both
        /// customer groups are reported.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grpServices = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.clbServices = new NORDABEX.UMS.FWK.UI.CheckedListBox.NordabexCheckedListBox(this.components);
            this.chkSelectAll = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.grpIncludes = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.chkWaitingCustomers = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkCurrentCustomers = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.grpSortOrder = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.cboSortOrder = new NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo(this.components);
            this.grpLimitDetails.SuspendLayout();
            this.grpSearchLocationCustomer.SuspendLayout();
            this.grpCodeFilters.SuspendLayout();
            this.grpSearchRoutes.SuspendLayout();
            this.grpSearchCycles.SuspendLayout();
            this.grpSearchCommunities.SuspendLayout();
            this.grpSearchBillGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
            this.grpServices.SuspendLayout();
            this.grpIncludes.SuspendLayout();
            this.grpSortOrder.SuspendLayout();
            this.SuspendLayout();
            // 
            // rbgReportBar
            //                        
            this.rbgReportBar.CloseBtnVisible = true;
            this.rbgReportBar.ExportBtnVisible = true;
            this.rbgReportBar.PreviewBtnVisible = true;
            this.rbgReportBar.PrintBtnVisible = true;
            // 
            // grpServices
            // 
            this.grpServices.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpServices.Controls.Add(this.clbServices);
            this.grpServices.Controls.Add(this.chkSelectAll);
            this.grpServices.Location = new System.Drawing.Point(364, 10);
            this.grpServices.Name = "grpServices";
            this.grpServices.Size = new System.Drawing.Size(306, 181);
            this.grpServices.TabIndex = 200;
            this.grpServices.TabStop = false;
            this.grpServices.Tag = "grpServices";
            this.grpServices.Text = "Services";
            // 
            // clbServices
            // 
            this.clbServices.CheckMember = null;
            this.clbServices.CheckOnClick = true;
            this.clbServices.FormattingEnabled = true;
            this.clbServices.Location = new System.Drawing.Point(10, 45);
            this.clbServices.Name = "clbServices";
            this.clbServices.Size = new System.Drawing.Size(286, 124);
            this.clbServices.TabIndex = 1;
            // 
            // chkSelectAll
            // 
            this.chkSelectAll.AutoSize = true;
            this.chkSelectAll.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(247)))), ((int)(((byte)(251)))));
            this.chkSelectAll.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(247)))), ((int)(((byte)(251)))));
            this.chkSelectAll.Checked = true;
            this.chkSelectAll.CheckedColor = System.Drawing.Color.FromArgb(((int)(((byte)(57)))), ((int)(((byte)(62)))), ((int)(((byte)(141)))));
            this.chkSelectAll.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkSelectAll.CornerRadius = 2;
            this.chkSelectAll.CustomView = NORDABEX.UMS.FWK.UI.Enumerations.CustomView.Flat;
            this.chkSelectAll.FlatBorder = false;
            this.chkSelectAll.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkSelectAll.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(237)))), ((int)(((byte)(250)))));
            this.chkSelectAll.Location = new System.Drawing.Point(10, 20);
            this.chkSelectAll.Name = "chkSelectAll";
            this.chkSelectAll.Size = new System.Drawing.Size(75, 18);
            this.chkSelectAll.TabIndex = 0;
            this.chkSelectAll.Tag = "chkSelectAll";
            this.chkSelectAll.Text = "Select all";
            this.chkSelectAll.UseVisualStyleBackColor = true;
            this.chkSelectAll.CheckedChanged += new System.EventHandler(this.chkSelectAll_CheckedChanged);
            // 
            // grpIncludes
            // 
            this.grpIncludes.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpIncludes.Controls.Add(this.chkWaitingCustomers);
            this.grpIncludes.Controls.Add(this.chkCurrentCustomers);
            this.grpIncludes.Location = new System.Drawing.Point(365, 198);
            this.grpIncludes.Name = "grpIncludes";
            this.grpIncludes.Size = new System.Drawing.Size(305, 73);
            this.grpIncludes.TabIndex = 220;
            this.grpIncludes.TabStop = false;
            this.grpIncludes.Tag = "grpIncludes";
            this.grpIncludes.Text = "Includes";
            // 
            // chkWaitingCustomers
            // 
            this.chkWaitingCustomers.AutoSize = true;
            this.chkWaitingCustomers.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(247)))), ((int)(((byte)(251)))));
            this.chkWaitingCustomers.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(247)))), ((int)(((byte)(251)))));
            this.chkWaitingCustomers.Checked = true;
            this.chkWaitingCustomers.CheckedColor = System.Drawing.Color.FromArgb(((int)(((byte)(57)))), ((int)(((byte)(62)))), ((int)(((byte)(141)))));
            this.chkWaitingCustomers.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkWaitingCustomers.CornerRadius = 2;
            this.chkWaitingCustomers.CustomView = NORDABEX.UMS.FWK.UI.Enumerations.CustomView.Flat;
            this.chkWaitingCustomers.FlatBorder = false;
            this.chkWaitingCustomers.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkWaitingCustomers.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(237)))), ((int)(((byte)(250)))));
            this.chkWaitingCustomers.Location = new System.Drawing.Point(10, 45);
            this.chkWaitingCustomers.Name = "chkWaitingCustomers";
            this.chkWaitingCustomers.Size = new System.Drawing.Size(119, 18);
            this.chkWaitingCustomers.TabIndex = 1;
            this.chkWaitingCustomers.Tag = "chkWaitingCustomers";
            this.chkWaitingCustomers.Text = "Waiting customers";
            this.chkWaitingCustomers.UseVisualStyleBackColor = true;
            // 
            // chkCurrentCustomers
            // 
            this.chkCurrentCustomers.AutoSize = true;
            this.chkCurrentCustomers.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(247)))), ((int)(((byte)(251)))));
            this.chkCurrentCustomers.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(247)))), ((int)(((byte)(251)))));
            this.chkCurrentCustomers.Checked = true;
            this.chkCurrentCustomers.CheckedColor = System.Drawing.Color.FromArgb(((int)(((byte)(57)))), ((int)(((byte)(62)))), ((int)(((byte)(141)))));
            this.chkCurrentCustomers.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkCurrentCustomers.CornerRadius = 2;
            this.chkCurrentCustomers.CustomView = NORDABEX.UMS.FWK.UI.Enumerations.CustomView.Flat;
            this.chkCurrentCustomers.FlatBorder = false;
            this.chkCurrentCustomers.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkCurrentCustomers.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(237)))), ((int)(((byte)(250)))));
            this.chkCurrentCustomers.Location = new System.Drawing.Point(10, 20);
            this.chkCurrentCustomers.Name = "chkCurrentCustomers";
            this.chkCurrentCustomers.Size = new System.Drawing.Size(117, 18);
            this.chkCurrentCustomers.TabIndex = 0;
            this.chkCurrentCustomers.Tag = "chkCurrentCustomers";
            this.chkCurrentCustomers.Text = "Current customers";
            this.chkCurrentCustomers.UseVisualStyleBackColor = true;
            // 
            // grpSortOrder
            // 
            this.grpSortOrder.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpSortOrder.Controls.Add(this.cboSortOrder);
            this.grpSortOrder.Location = new System.Drawing.Point(365, 278);
            this.grpSortOrder.Name = "grpSortOrder";
            this.grpSortOrder.Size = new System.Drawing.Size(305, 51);
            this.grpSortOrder.TabIndex = 240;
            this.grpSortOrder.TabStop = false;
            this.grpSortOrder.Tag = "grpSortOrder";
            this.grpSortOrder.Text = "Sort order";
            // 
            // cboSortOrder
            // 
            this.cboSortOrder.AddBlankRow = false;
            this.cboSortOrder.DescriptionMember = "";
            this.cboSortOrder.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSortOrder.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cboSortOrder.FormattingEnabled = true;
            this.cboSortOrder.IsMandatory = false;
            this.cboSortOrder.IsValid = true;
            this.cboSortOrder.Location = new System.Drawing.Point(10, 20);
            this.cboSortOrder.MessageKey = null;
            this.cboSortOrder.Name = "cboSortOrder";
            this.cboSortOrder.ShowDescription = false;
            this.cboSortOrder.Size = new System.Drawing.Size(285, 21);
            this.cboSortOrder.TabIndex = 0;
            this.cboSortOrder.ViewEnabled = false;
            // 
            // MissingServiceList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(680, 458);
            this.Controls.Add(this.grpSortOrder);
            this.Controls.Add(this.grpIncludes);
            this.Controls.Add(this.grpServices);
            this.Name = "MissingServiceList";
            this.Text = "MissingServiceList";
            this.Controls.SetChildIndex(this.grpServices, 0);
            this.Controls.SetChildIndex(this.grpIncludes, 0);
            this.Controls.SetChildIndex(this.grpSortOrder, 0);
            this.Controls.SetChildIndex(this.btnClear, 0);
            this.Controls.SetChildIndex(this.btnClose, 0);
            this.Controls.SetChildIndex(this.grpLimitDetails, 0);
            this.Controls.SetChildIndex(this.grpCodeFilters, 0);
            this.Controls.SetChildIndex(this.pbrProcess, 0);
            this.Controls.SetChildIndex(this.rbgReportBar, 0);
            this.grpLimitDetails.ResumeLayout(false);
            this.grpSearchLocationCustomer.ResumeLayout(false);
            this.grpCodeFilters.ResumeLayout(false);
            this.grpSearchRoutes.ResumeLayout(false);
            this.grpSearchCycles.ResumeLayout(false);
            this.grpSearchCommunities.ResumeLayout(false);
            this.grpSearchBillGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).EndInit();
            this.grpServices.ResumeLayout(false);
            this.grpServices.PerformLayout();
            this.grpIncludes.ResumeLayout(false);
            this.grpIncludes.PerformLayout();
            this.grpSortOrder.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
        public MissingServiceList()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Loads the base limit lookups first, then this report's Service and SortOrder tables; any
        /// failure shows a message box and returns false instead of throwing.
        /// </summary>
        public override bool PreLoadData()
        {
            try
            {
                DataSet dsBaseLookups = RemoteObjects.Invoke<ICommonUtils, DataSet>(objCommonUtils => objCommonUtils.PrePopulateLimitOptions(NORDABEXInit.CompanyID));
                base.PreloadBaseLimitData(dsBaseLookups);

                DataSet dtsMSL = RemoteObjects.Invoke<IReport, DataSet>(objReport => objReport.MissingServiceListPrePopulate(NORDABEXInit.CompanyID));

                this.clbServices.DataSource = dtsMSL.Tables["Service"];
                this.clbServices.ValueMember = "ServiceID";
                this.clbServices.DisplayMember = "Service";
                this.cboSortOrder.DataSource = dtsMSL.Tables["SortOrder"];
                this.cboSortOrder.ValueMember = "const_val";
                this.cboSortOrder.DisplayMember = "const_name";

                // The designer checks Select all before any handler runs, so the list has to be
                // disabled here to match that initial state.
                EnableDisableServicesList();

                return true;
            }
            catch (NORDABEX.UMS.ExceptionManager.FacadeException fex)
            {
                MessageBox.Show(this, fex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// Keeps the base validation result and only adds to it, so base errors are not cleared
        /// when a service is chosen.
        /// </summary>
        public override bool IsValidData()
        {
            try
            {
                var isValid = base.IsValidData();

                // Fails only when Select all is off and nothing is ticked; with Select all on, the
                // ticks in the disabled list are ignored.
                if (!this.chkSelectAll.Checked && this.clbServices.CheckedItems.Count == 0)
                {
                    base.SetError(this.clbServices, Globalization.GetMessage(ClientExceptionName.atly001fr08));
                    isValid = false;
                }

                return isValid;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// Order matters: the sort table must be added before SetDataSource and before GetXml so
        /// the sort row reaches both the report source and the server XML.
        /// </summary>
        protected override bool PrepareReport()
        {
            base.PrepareReportDocumentName(r => r.GetReportDocumentName(int.Parse(this.ReportID), NORDABEXInit.CompanyID, 0));

            var dtsBaseSource = base.GetLimitOptions(true);
            dtsBaseSource.Tables.Add(GetOrderBy());
            base.SetDataSource(dtsBaseSource);

            // Checkbox states are read into locals before being captured by the data lambda.
            var chkCurrent = this.chkCurrentCustomers.Checked;
            var chkWaiting = this.chkWaitingCustomers.Checked;
            base.PrepareReportData(r => r.GetReportDataForMissingServiceList(int.Parse(this.ReportID), NORDABEXInit.CompanyID, dtsBaseSource.GetXml(), chkCurrent, chkWaiting, GetSelectedServicesXML(), Common.Utilities.ReportQueryID));

            return true;
        }

        /// <summary>
        /// Builds a one-row SortBy table holding the combo's selected const_val and its displayed
        /// const_name.
        /// </summary>
        private DataTable GetOrderBy()
        {
            DataTable dtSortBy = new DataTable("SortBy");
            dtSortBy.Columns.Add("OrderBy", typeof(string));
            dtSortBy.Columns.Add("OrderByDisplay", typeof(string));

            DataRow drSortBy = dtSortBy.NewRow();
            drSortBy["OrderBy"] = this.cboSortOrder.SelectedValue;
            drSortBy["OrderByDisplay"] = this.cboSortOrder.Text;

            dtSortBy.Rows.Add(drSortBy);

            dtSortBy.AcceptChanges();

            return dtSortBy;
        }

        /// <summary>
        /// With Select all on, every list item's ID is sent rather than an empty list. For example,
        /// ticked IDs 3 and 7 become two tblService rows inside the DataSet's XML. The cast to
        /// DataRowView depends on the list being bound to a DataTable.
        /// </summary>
        private string GetSelectedServicesXML()
        {
            var dsData = new DataSet();
            var dtServices = new DataTable("tblService");
            dtServices.Columns.Add("ServiceID", typeof(int));

            IEnumerable enServices;

            if (this.chkSelectAll.Checked)
            {
                enServices = this.clbServices.Items;
            }
            else
            {
                enServices = this.clbServices.CheckedItems;
            }

            foreach (DataRowView drvService in enServices)
            {
                DataRow dr = dtServices.NewRow();

                dr["ServiceID"] = Convert.ToInt32(drvService["ServiceID"]);

                dtServices.Rows.Add(dr);
            }

            dtServices.AcceptChanges();

            dsData.Tables.Add(dtServices);

            return dsData.GetXml();
        }

        /// <summary>
        /// Each parameter is set only if the report defines it, and is cleared first so it holds
        /// exactly one value.
        /// </summary>
        protected override void SetParams()
        {
            base.SetParams();

            ParameterDiscreteValue pdv = new ParameterDiscreteValue();

            var prmField = base.Report.ParameterFields.Find("prmServices", null);
            if (prmField != null)
            {
                prmField.CurrentValues.Clear();
                pdv = new ParameterDiscreteValue();
                pdv.Value = GetSelectedServicesReportParam();
                prmField.CurrentValues.Add(pdv);
            }

            prmField = base.Report.ParameterFields.Find("prmIncludeCurrent", null);
            if (prmField != null)
            {
                prmField.CurrentValues.Clear();
                pdv = new ParameterDiscreteValue();
                // Convert.ToInt32 turns the checkbox state into 1 for checked and 0 for unchecked.
                pdv.Value = Convert.ToInt32(this.chkCurrentCustomers.Checked);
                prmField.CurrentValues.Add(pdv);
            }

            prmField = base.Report.ParameterFields.Find("prmIncludeWaiting", null);
            if (prmField != null)
            {
                prmField.CurrentValues.Clear();
                pdv = new ParameterDiscreteValue();
                pdv.Value = Convert.ToInt32(this.chkWaitingCustomers.Checked);
                prmField.CurrentValues.Add(pdv);
            }
        }

        /// <summary>
        /// Returns an empty string when Select all is on, while the data XML still lists every ID.
        /// Otherwise it joins the ticked names, such as "Water, Gas".
        /// </summary>
        private string GetSelectedServicesReportParam()
        {
            if (this.chkSelectAll.Checked)
            {
                return string.Empty;
            }

            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            foreach (DataRowView drv in this.clbServices.CheckedItems)
            {
                sb.AppendWithDelimiter(", ", drv["Service"].ToString());
            }
            return sb.ToString();
        }

        private void chkSelectAll_CheckedChanged(object sender, EventArgs e)
        {
            EnableDisableServicesList();
        }

        /// <summary>
        /// Called at load and on each Select all change, so the list is enabled exactly when
        /// individual choices matter.
        /// </summary>
        private void EnableDisableServicesList()
        {
            this.clbServices.Enabled = !this.chkSelectAll.Checked;
        }
    }
}
