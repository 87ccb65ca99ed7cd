using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Properties;

namespace NORDABEX.UMS.Client.Forms.Reports
{
    using Common = NORDABEX.UMS.Client.Common;
    public class BackflowList : NORDABEX.UMS.FWK.UI.NordabexReportBaseForm
    {
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpSortOrder;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpDateFilter;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpBackflowsToInclude;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpReportType;
        private NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo cboSortOrder;
        private NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo cboDateFilter;
        private NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo cboReportType;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkBackflowSize;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkAllBackflows;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkAssemblyType;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkAllAssemblyTypes;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl ldpTo;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl ldpFrom;
        private System.Windows.Forms.CheckedListBox lstBackflowSizes;
        private System.Windows.Forms.CheckedListBox lstAssemblyTypes;


        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        private DataTable dtbSortOrder;
        private DataTable dtbInstallation;
        private DataTable dtbInventoryItem;
        private DataTable dtbAssemblyTypes;
        private DataTable dtbMeterSize;

        private CrystalDecisions.Shared.ParameterDiscreteValue objDiscerete;
        private string strSelectedMeterSizes = "";
        private string strSelectedAssemblyTypes = "";

        /// <summary>
        /// Creates and initializes a new instance of BackflowList class.
        /// </summary>
        public BackflowList()
        {
            // Sets the form fields.
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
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
            components = new Container();
            grpDateFilter = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(components);
            ldpTo = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            ldpFrom = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            cboDateFilter = new NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo(components);
            grpSortOrder = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(components);
            cboSortOrder = new NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo(components);
            grpBackflowsToInclude = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(components);
            lstBackflowSizes = new CheckedListBox();
            chkAllBackflows = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(components);
            chkBackflowSize = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(components);
            chkAssemblyType = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(components);
            chkAllAssemblyTypes = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(components);
            lstAssemblyTypes = new CheckedListBox();
            grpReportType = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(components);
            cboReportType = new NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo(components);
            grpLimitDetails.SuspendLayout();
            grpSearchLocationCustomer.SuspendLayout();
            grpCodeFilters.SuspendLayout();
            grpSearchRoutes.SuspendLayout();
            grpSearchCycles.SuspendLayout();
            grpSearchCommunities.SuspendLayout();
            grpSearchBillGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)eprValidate).BeginInit();
            grpDateFilter.SuspendLayout();
            grpSortOrder.SuspendLayout();
            grpBackflowsToInclude.SuspendLayout();
            grpReportType.SuspendLayout();
            SuspendLayout();
            // 
            // rbgReportBar
            // 
            rbgReportBar.CloseBtnVisible = true;

            rbgReportBar.ExportBtnVisible = true;
            rbgReportBar.Location = new Point(372, 529);
            rbgReportBar.PreviewBtnVisible = true;
            rbgReportBar.PrintBtnVisible = true;
            // 
            // pbrProcess
            // 
            pbrProcess.Location = new Point(10, 529);
            pbrProcess.Size = new Size(686, 24);
            // 
            // ocgOKCancel
            // 
            ocgOKCancel.CancelBtnVisible = true;
            // 
            // btnClose
            // 
            btnClose.Location = new Point(612, 528);
            // 
            // grpDateFilter
            // 
            grpDateFilter.BackgroundImageLayout = ImageLayout.None;
            grpDateFilter.Controls.Add(ldpTo);
            grpDateFilter.Controls.Add(ldpFrom);
            grpDateFilter.Controls.Add(cboDateFilter);
            grpDateFilter.Location = new Point(10, 418);
            grpDateFilter.Name = "grpDateFilter";
            grpDateFilter.Size = new Size(348, 98);
            grpDateFilter.TabIndex = 200;
            grpDateFilter.TabStop = false;
            grpDateFilter.Tag = "grpDateFilter";
            grpDateFilter.Text = Resources.DateFilter;
            // 
            // ldpTo
            // 
            ldpTo.DatePickerFormat = DateTimePickerFormat.Short;
            ldpTo.DatePickerValue = new DateTime(2004, 4, 12, 15, 42, 25, 0);
            ldpTo.LabelText = Resources.To;
            ldpTo.Location = new Point(110, 20);
            ldpTo.Name = "ldpTo";
            ldpTo.Operator = UMS.FWK.UI.ValidationCompareOperator.LessThanOrEqual;
            ldpTo.Size = new Size(90, 36);
            ldpTo.TabIndex = 220;
            ldpTo.Tag = "ldpDateRangeTo";
            // 
            // ldpFrom
            // 
            ldpFrom.CompareWith = ldpTo;
            ldpFrom.DatePickerFormat = DateTimePickerFormat.Short;
            ldpFrom.DatePickerValue = new DateTime(2004, 4, 11, 17, 4, 38, 0);
            ldpFrom.LabelText = Resources.From;
            ldpFrom.Location = new Point(10, 20);
            ldpFrom.Name = "ldpFrom";
            ldpFrom.Operator = UMS.FWK.UI.ValidationCompareOperator.GreaterThanOrEqual;
            ldpFrom.Size = new Size(90, 36);
            ldpFrom.TabIndex = 210;
            ldpFrom.Tag = "ldpDateRangeInitial";
            // 
            // cboDateFilter
            // 
            cboDateFilter.AddBlankRow = false;
            cboDateFilter.DescriptionMember = "";
            cboDateFilter.DropDownStyle = ComboBoxStyle.DropDownList;
            cboDateFilter.IsMandatory = false;
            cboDateFilter.IsValid = true;
            cboDateFilter.Location = new Point(10, 65);
            cboDateFilter.MessageKey = null;
            cboDateFilter.Name = "cboDateFilter";
            cboDateFilter.ShowDescription = false;
            cboDateFilter.Size = new Size(278, 21);
            cboDateFilter.TabIndex = 360;
            cboDateFilter.ViewEnabled = false;
            // 
            // grpSortOrder
            // 
            grpSortOrder.BackgroundImageLayout = ImageLayout.None;
            grpSortOrder.Controls.Add(cboSortOrder);
            grpSortOrder.Location = new Point(368, 403);
            grpSortOrder.Name = "grpSortOrder";
            grpSortOrder.Size = new Size(330, 51);
            grpSortOrder.TabIndex = 330;
            grpSortOrder.TabStop = false;
            grpSortOrder.Tag = "grpSortOrder";
            grpSortOrder.Text = Resources.SortOrder;
            // 
            // cboSortOrder
            // 
            cboSortOrder.AddBlankRow = false;
            cboSortOrder.DescriptionMember = "";
            cboSortOrder.DropDownStyle = ComboBoxStyle.DropDownList;
            cboSortOrder.IsMandatory = false;
            cboSortOrder.IsValid = true;
            cboSortOrder.Location = new Point(10, 20);
            cboSortOrder.MessageKey = null;
            cboSortOrder.Name = "cboSortOrder";
            cboSortOrder.ShowDescription = false;
            cboSortOrder.Size = new Size(309, 21);
            cboSortOrder.TabIndex = 340;
            cboSortOrder.ViewEnabled = false;
            // 
            // grpBackflowsToInclude
            // 
            grpBackflowsToInclude.BackgroundImageLayout = ImageLayout.None;
            grpBackflowsToInclude.Controls.Add(lstBackflowSizes);
            grpBackflowsToInclude.Controls.Add(chkAllBackflows);
            grpBackflowsToInclude.Controls.Add(chkBackflowSize);
            grpBackflowsToInclude.Controls.Add(chkAssemblyType);
            grpBackflowsToInclude.Controls.Add(chkAllAssemblyTypes);
            grpBackflowsToInclude.Controls.Add(lstAssemblyTypes);
            grpBackflowsToInclude.Location = new Point(368, 20);
            grpBackflowsToInclude.Name = "grpBackflowsToInclude";
            grpBackflowsToInclude.Size = new Size(330, 377);
            grpBackflowsToInclude.TabIndex = 230;
            grpBackflowsToInclude.TabStop = false;
            grpBackflowsToInclude.Tag = "grpBackflowsToInclude";
            grpBackflowsToInclude.Text = Resources.backflowsToInclude;
            // 
            // lstBackflowSizes
            // 
            lstBackflowSizes.CheckOnClick = true;
            lstBackflowSizes.Enabled = false;
            lstBackflowSizes.Location = new Point(10, 47);
            lstBackflowSizes.Name = "lstBackflowSizes";
            lstBackflowSizes.ScrollAlwaysVisible = true;
            lstBackflowSizes.Size = new Size(309, 139);
            lstBackflowSizes.TabIndex = 270;
            // 
            // chkAllBackflows
            // 
            chkAllBackflows.AutoSize = true;
            chkAllBackflows.Checked = true;
            chkAllBackflows.CheckState = CheckState.Checked;
            chkAllBackflows.FlatStyle = FlatStyle.System;
            chkAllBackflows.Location = new Point(110, 20);
            chkAllBackflows.Name = "chkAllBackflows";
            chkAllBackflows.Size = new Size(77, 18);
            chkAllBackflows.TabIndex = 300;
            chkAllBackflows.Tag = "chkAllBackflows";
            chkAllBackflows.Text = Resources.allMeters;
            chkAllBackflows.UseVisualStyleBackColor = false;
            chkAllBackflows.CheckedChanged += new EventHandler(chkAllBackflows_CheckedChanged);
            // 
            // chkBackflowSize
            // 
            chkBackflowSize.AutoSize = true;
            chkBackflowSize.FlatStyle = FlatStyle.System;
            chkBackflowSize.Location = new Point(10, 20);
            chkBackflowSize.Name = "chkBackflowSize";
            chkBackflowSize.Size = new Size(80, 18);
            chkBackflowSize.TabIndex = 260;
            chkBackflowSize.Tag = "chkBackflowSize";
            chkBackflowSize.Text = Resources.meterSize;
            chkBackflowSize.UseVisualStyleBackColor = false;
            chkBackflowSize.CheckedChanged += new EventHandler(chkBackflowSize_CheckedChanged);
            // 
            // chkAssemblyType
            // 
            chkAssemblyType.AutoSize = true;
            chkAssemblyType.FlatStyle = FlatStyle.System;
            chkAssemblyType.Location = new Point(10, 198);
            chkAssemblyType.Name = "chkAssemblyType";
            chkAssemblyType.Size = new Size(97, 18);
            chkAssemblyType.TabIndex = 260;
            chkAssemblyType.Tag = "chkAssemblyType";
            chkAssemblyType.Text = Resources.AssemblyType;
            chkAssemblyType.UseVisualStyleBackColor = false;
            chkAssemblyType.CheckedChanged += new EventHandler(chkAssemblyType_CheckedChanged);
            // 
            // chkAllAssemblyTypes
            // 
            chkAllAssemblyTypes.AutoSize = true;
            chkAllAssemblyTypes.Checked = true;
            chkAllAssemblyTypes.CheckState = CheckState.Checked;
            chkAllAssemblyTypes.FlatStyle = FlatStyle.System;
            chkAllAssemblyTypes.Location = new Point(110, 198);
            chkAllAssemblyTypes.Name = "chkAllAssemblyTypes";
            chkAllAssemblyTypes.Size = new Size(117, 18);
            chkAllAssemblyTypes.TabIndex = 300;
            chkAllAssemblyTypes.Tag = "chkAllAssemblyTypes";
            chkAllAssemblyTypes.Text = Resources.allAssemblyTypes;
            chkAllAssemblyTypes.UseVisualStyleBackColor = false;
            chkAllAssemblyTypes.CheckedChanged += new EventHandler(chkAllAssemblyTypes_CheckedChanged);
            // 
            // lstAssemblyTypes
            // 
            lstAssemblyTypes.CheckOnClick = true;
            lstAssemblyTypes.Enabled = false;
            lstAssemblyTypes.Location = new Point(10, 225);
            lstAssemblyTypes.Name = "lstAssemblyTypes";
            lstAssemblyTypes.ScrollAlwaysVisible = true;
            lstAssemblyTypes.Size = new Size(309, 139);
            lstAssemblyTypes.TabIndex = 270;
            // 
            // grpReportType
            // 
            grpReportType.BackgroundImageLayout = ImageLayout.None;
            grpReportType.Controls.Add(cboReportType);
            grpReportType.Location = new Point(368, 465);
            grpReportType.Name = "grpReportType";
            grpReportType.Size = new Size(330, 51);
            grpReportType.TabIndex = 350;
            grpReportType.TabStop = false;
            grpReportType.Tag = "cboReportType";
            grpReportType.Text = Resources.reportType;
            // 
            // cboReportType
            // 
            cboReportType.AddBlankRow = false;
            cboReportType.DescriptionMember = "";
            cboReportType.DropDownStyle = ComboBoxStyle.DropDownList;
            cboReportType.IsMandatory = false;
            cboReportType.IsValid = true;
            cboReportType.Location = new Point(10, 19);
            cboReportType.MessageKey = null;
            cboReportType.Name = "cboReportType";
            cboReportType.ShowDescription = false;
            cboReportType.Size = new Size(309, 21);
            cboReportType.TabIndex = 360;
            cboReportType.ViewEnabled = false;
            // 
            // BackflowList
            // 
            rbgReportBar.Location = new Point(372, 529);
            AutoScaleBaseSize = new Size(5, 13);
            ClientSize = new Size(708, 563);
            Controls.Add(grpReportType);
            Controls.Add(grpBackflowsToInclude);
            Controls.Add(grpSortOrder);
            Controls.Add(grpDateFilter);

            Name = "BackflowList";
            Tag = "BackflowList";
            Text = "Backflow List";

            Controls.SetChildIndex(grpDateFilter, 0);
            Controls.SetChildIndex(grpSortOrder, 0);
            Controls.SetChildIndex(grpBackflowsToInclude, 0);
            Controls.SetChildIndex(grpReportType, 0);
            Controls.SetChildIndex(btnClear, 0);
            Controls.SetChildIndex(btnClose, 0);
            Controls.SetChildIndex(grpLimitDetails, 0);
            Controls.SetChildIndex(grpCodeFilters, 0);
            Controls.SetChildIndex(pbrProcess, 0);
            Controls.SetChildIndex(rbgReportBar, 0);
            grpLimitDetails.ResumeLayout(false);
            grpSearchLocationCustomer.ResumeLayout(false);
            grpCodeFilters.ResumeLayout(false);
            grpSearchRoutes.ResumeLayout(false);
            grpSearchCycles.ResumeLayout(false);
            grpSearchCommunities.ResumeLayout(false);
            grpSearchBillGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)eprValidate).EndInit();
            grpDateFilter.ResumeLayout(false);
            grpSortOrder.ResumeLayout(false);
            grpBackflowsToInclude.ResumeLayout(false);
            grpBackflowsToInclude.PerformLayout();
            grpReportType.ResumeLayout(false);
            ResumeLayout(false);
        }
        #endregion

        #region Pre Load Data
        /// <summary>
        /// Gets the pre loaded data displayed in the controls.
        /// </summary>
        public override bool PreLoadData()
        {
            bool isLoaded = true;

            try
            {
                var dtsProp = Utils.RemoteObjects.Invoke<UMS.Interfaces.ICommonUtils, DataSet>(
                    objCommonUtils => objCommonUtils.PrePopulateLimitOptions(Common.NORDABEXInit.CompanyID));

                base.PreloadBaseLimitData(dtsProp);

                DataSet dtsPreLoad = Utils.RemoteObjects.Invoke<UMS.Interfaces.IReport, DataSet>(
                        objReportUtils => objReportUtils.BackflowListPrepopulate(UMS.FWK.UI.AccessManager.CompanyID));

                cboSortOrder.DataSource = dtsPreLoad.Tables["SortOrder"];
                cboSortOrder.ValueMember = "const_val".ToUpper();
                cboSortOrder.DisplayMember = "const_name".ToUpper();

                cboReportType.DataSource = dtsPreLoad.Tables["ReportView"];
                cboReportType.DisplayMember = ("const_name".ToUpper());
                cboReportType.ValueMember = "const_val".ToUpper();

                lstBackflowSizes.DataSource = dtsPreLoad.Tables["ApertureList"];
                lstBackflowSizes.DisplayMember = dtsPreLoad.Tables["ApertureList"].Columns[1].ColumnName;
                lstBackflowSizes.ValueMember = dtsPreLoad.Tables["ApertureList"].Columns[0].ColumnName;

                lstAssemblyTypes.DataSource = dtsPreLoad.Tables["AssemblyTypes"];
                lstAssemblyTypes.DisplayMember = dtsPreLoad.Tables["AssemblyTypes"].Columns[1].ColumnName;
                lstAssemblyTypes.ValueMember = dtsPreLoad.Tables["AssemblyTypes"].Columns[0].ColumnName;

                cboDateFilter.DataSource = dtsPreLoad.Tables["DateFilters"];
                cboDateFilter.DisplayMember = "const_name".ToUpper(); ;
                cboDateFilter.ValueMember = "const_val".ToUpper();
            }
            catch (UMS.ExceptionManager.FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                isLoaded = false;
                MessageBox.Show(this, Common.CustomMessage.Get(ex, Utils.Enumerations.ErrorType.DataRetrieval),
                    Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return isLoaded;
        }
        #endregion

        private void CreateTables()
        {
            // Installation table
            dtbInstallation = new DataTable("tblInstallation");
            // Add InstallationID column.
            dtbInstallation.Columns.Add("InstallationID", typeof(string));
            dtbInstallation.Columns.Add("DateInstalledFrom", typeof(DateTime));
            dtbInstallation.Columns.Add("DateInstalledThrough", typeof(DateTime));

            // Inventory item table
            dtbInventoryItem = new DataTable("tblInventoryItem");
            // Add InventoryItemID column.
            dtbInventoryItem.Columns.Add("InventoryItemID", typeof(string));
            dtbInventoryItem.Columns.Add("DateReceivedFrom", typeof(DateTime));
            dtbInventoryItem.Columns.Add("DateReceivedThrough", typeof(DateTime));

            // Meter size table
            dtbMeterSize = new DataTable("tblMeterSize");
            // Add MeterSizeID column.
            dtbMeterSize.Columns.Add("MeterSizeID", typeof(string));
            dtbMeterSize.Columns.Add("MeterSizeDesc", typeof(string));

            // AssemblyType table
            dtbAssemblyTypes = new DataTable("tblAssemblyType");
            // Add AssemblyTypeID column.
            dtbAssemblyTypes.Columns.Add("AssemblyTypeID", typeof(int));
            dtbAssemblyTypes.Columns.Add("AssemblyType", typeof(string));

            // Sort by table
            dtbSortOrder = new DataTable("SortBy");
            dtbSortOrder.Columns.Add("OrderBy", typeof(string));
            dtbSortOrder.Columns.Add("OrderByDisplay", typeof(string));
        }

        #region Process

        protected override void SetParams()
        {
            // Set the report parameter "From Date".
            CrystalDecisions.Shared.ParameterField objParam =
                                Report.ParameterFields.Find("prmFromDate", null);
            if (objParam != null)
            {
                objParam.CurrentValues.Clear();
                objDiscerete = null;
                objDiscerete = new CrystalDecisions.Shared.ParameterDiscreteValue();
                objDiscerete.Value = Convert.ToDateTime(ldpFrom.DatePickerValue);
                objParam.CurrentValues.Add(objDiscerete);
            }

            // Set the report parameter "To Date".
            objParam = Report.ParameterFields.Find("prmToDate", null);
            if (objParam != null)
            {
                objParam.CurrentValues.Clear();
                objDiscerete = null;
                objDiscerete = new CrystalDecisions.Shared.ParameterDiscreteValue();
                objDiscerete.Value = Convert.ToDateTime(ldpTo.DatePickerValue);
                objParam.CurrentValues.Add(objDiscerete);
            }

            // Set the report parameter "All Backflows".
            if (chkAllBackflows.Checked)
            {
                objParam = null;
                objParam = Report.ParameterFields.Find("prmAllBackflows", null);
                if (objParam != null)
                {
                    objParam.CurrentValues.Clear();
                    objDiscerete = null;
                    objDiscerete = new CrystalDecisions.Shared.ParameterDiscreteValue();
                    objDiscerete.Value = "All Backflows";
                    objParam.CurrentValues.Add(objDiscerete);
                }
            }

            // Set the report parameter "Backflow Size".
            if (chkBackflowSize.Checked)
            {
                objParam = null;
                objParam = Report.ParameterFields.Find("prmBackflowSize", null);
                if (objParam != null)
                {
                    objParam.CurrentValues.Clear();
                    objDiscerete = null;
                    objDiscerete = new CrystalDecisions.Shared.ParameterDiscreteValue();
                    objDiscerete.Value = "Backflow Size: " + strSelectedMeterSizes;
                    objParam.CurrentValues.Add(objDiscerete);
                }
            }

            // Set the report parameter "Assembly Type".
            if (chkAssemblyType.Checked)
            {
                objParam = null;
                objParam = Report.ParameterFields.Find("prmAssemblyType", null);
                if (objParam != null)
                {
                    objParam.CurrentValues.Clear();
                    objDiscerete = null;
                    objDiscerete = new CrystalDecisions.Shared.ParameterDiscreteValue();
                    objDiscerete.Value = "Assembly Type: " + strSelectedAssemblyTypes;
                    objParam.CurrentValues.Add(objDiscerete);
                }
            }

            // Set the report parameter "All Assembly Types".
            if (chkAllAssemblyTypes.Checked)
            {
                objParam = null;
                objParam = Report.ParameterFields.Find("prmAllAssemblyTypes", null);
                if (objParam != null)
                {
                    objParam.CurrentValues.Clear();
                    objDiscerete = null;
                    objDiscerete = new CrystalDecisions.Shared.ParameterDiscreteValue();
                    objDiscerete.Value = "All Assembly Types";
                    objParam.CurrentValues.Add(objDiscerete);
                }
            }

            // Set the report parameter "Date Filter Type".
            if (cboDateFilter.SelectedValue.ToString() == "2")
            {
                objParam = null;
                objParam = Report.ParameterFields.Find("prmDateFilterType", null);
                if (objParam != null)
                {
                    objParam.CurrentValues.Clear();
                    objDiscerete = null;
                    objDiscerete = new CrystalDecisions.Shared.ParameterDiscreteValue();
                    objDiscerete.Value = "Date Received";
                    objParam.CurrentValues.Add(objDiscerete);
                }
            }
            else if (cboDateFilter.SelectedValue.ToString() == "3")
            {
                objParam = null;
                objParam = Report.ParameterFields.Find("prmDateFilterType", null);
                if (objParam != null)
                {
                    objParam.CurrentValues.Clear();
                    objDiscerete = null;
                    objDiscerete = new CrystalDecisions.Shared.ParameterDiscreteValue();
                    objDiscerete.Value = "Date Installed";
                    objParam.CurrentValues.Add(objDiscerete);
                }
            }

            objParam = null;
            objParam = Report.ParameterFields.Find("prmNo", null);
            if (objParam != null)
            {
                objParam.CurrentValues.Clear();
                objDiscerete = null;
                objDiscerete = new CrystalDecisions.Shared.ParameterDiscreteValue();
                objDiscerete.Value = "No";
                objParam.CurrentValues.Add(objDiscerete);
            }
            objParam = null;
            objParam = Report.ParameterFields.Find("prmYes", null);
            if (objParam != null)
            {
                objParam.CurrentValues.Clear();
                objDiscerete = null;
                objDiscerete = new CrystalDecisions.Shared.ParameterDiscreteValue();
                objDiscerete.Value = "Yes";
                objParam.CurrentValues.Add(objDiscerete);
            }
        }

        /// <summary>
        /// Gets the date range Option.
        /// </summary>
        private void GetDateRange()
        {
            if (cboDateFilter.SelectedValue.ToString() == "2")  // InventoryItem
            {
                DataRow drwTemp = dtbInventoryItem.NewRow();
                drwTemp["DateReceivedFrom"] = ldpFrom.NordabexDatePicker.Value;
                drwTemp["DateReceivedThrough"] = ldpTo.NordabexDatePicker.Value;
                dtbInventoryItem.Rows.Add(drwTemp);
            }
            if (cboDateFilter.SelectedValue.ToString() == "3")  // Installation
            {
                DataRow drwTemp = dtbInstallation.NewRow();
                drwTemp["DateInstalledFrom"] = ldpFrom.NordabexDatePicker.Value;
                drwTemp["DateInstalledThrough"] = ldpTo.NordabexDatePicker.Value;
                dtbInstallation.Rows.Add(drwTemp);
            }
        }

        /// <summary>
        /// Gets the sort by Option
        /// </summary>
        private void GetOrderBy()
        {
            dtbSortOrder.Clear();
            DataRow drwTemp = dtbSortOrder.NewRow();

            if (cboReportType.Text == "Condensed")
            {
                drwTemp["OrderBy"] = 7;
                drwTemp["OrderByDisplay"] = "Manufacturer";
            }
            else
            {
                drwTemp["OrderBy"] = cboSortOrder.SelectedValue;
                drwTemp["OrderByDisplay"] = cboSortOrder.Text;
            }

            dtbSortOrder.Rows.Add(drwTemp);
        }

        /// <summary>
        /// Gets the Backflow Size Option
        /// Gets the Assembly Type Option
        /// </summary>
        private void GetBackflowsToInclude()
        {
            dtbInstallation.Clear();
            dtbInventoryItem.Clear();
            dtbMeterSize.Clear();
            dtbAssemblyTypes.Clear();

            bool isDataValid = false;

            if (chkBackflowSize.Checked && !chkAllBackflows.Checked)
            {
                if (lstBackflowSizes.CheckedItems.Count > 0)
                {
                    DataRow drwTemp = null;
                    strSelectedMeterSizes = string.Empty;
                    for (int i = 0; i < lstBackflowSizes.CheckedItems.Count; i++)
                    {
                        drwTemp = (lstBackflowSizes.DataSource as DataTable).Rows[
                                lstBackflowSizes.CheckedIndices[i]];

                        DataRow drwMeterSizes = dtbMeterSize.NewRow();
                        drwMeterSizes["MeterSizeID"] = drwTemp[0];
                        drwMeterSizes["MeterSizeDesc"] = drwTemp[1];
                        strSelectedMeterSizes += (strSelectedMeterSizes == "" ?
                            drwTemp[1] : ", " + drwTemp[1]);

                        dtbMeterSize.Rows.Add(drwMeterSizes);
                    }
                }
                else
                {
                    string strMessage = Utils.Globalization.GetMessage(((int)Client.Common.FacadeMessages.
                                                           SelectBackflowSize).ToString());
                    SetError(lstBackflowSizes, strMessage);
                    isDataValid = true;
                }
            }

            if (chkAssemblyType.Checked)
            {
                if (lstAssemblyTypes.CheckedItems.Count > 0)
                {
                    DataRow drwTemp = null;
                    strSelectedAssemblyTypes = string.Empty;
                    for (int i = 0; i < lstAssemblyTypes.CheckedItems.Count; i++)
                    {
                        drwTemp = (lstAssemblyTypes.DataSource as DataTable).Rows[
                                lstAssemblyTypes.CheckedIndices[i]];

                        DataRow drwAssemblyType = dtbAssemblyTypes.NewRow();
                        drwAssemblyType["AssemblyTypeID"] = drwTemp[0];
                        drwAssemblyType["AssemblyType"] = drwTemp[1];

                        strSelectedAssemblyTypes += (strSelectedAssemblyTypes == "" ?
                            drwTemp[1] : ", " + drwTemp[1]);

                        dtbAssemblyTypes.Rows.Add(drwAssemblyType);
                    }
                }
                else
                {
                    string strMessage = Utils.Globalization.GetMessage(((int)Client.Common.FacadeMessages.
                                                           SelectBackflowType).ToString());
                    SetError(lstAssemblyTypes, strMessage);
                    isDataValid = true;
                }
            }

            if (isDataValid)
            {
                MessageBox.Show(this, Client.Common.CustomMessage.Get(null, Utils.Enumerations.ErrorType.Validation), Text,
                                                   MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Performs following operations on Form Load
        /// Create Tables.
        /// </summary>
        public override void FormLoad()
        {
            CreateTables();
            ldpFrom.DatePickerValue = DateTime.Today;
            ldpTo.DatePickerValue = DateTime.Today;
        }
        #endregion

        #region Events
        private void chkBackflowSize_CheckedChanged(Object sender, EventArgs e)
        {
            EnableDisableControls();
        }


        private void chkAllBackflows_CheckedChanged(Object sender, EventArgs e)
        {
            if (!chkAllBackflows.Checked && !chkBackflowSize.Checked)
            {
                chkBackflowSize.Checked = true;
                lstBackflowSizes.Enabled = true;
            }
            else if (chkAllBackflows.Checked && chkBackflowSize.Checked)
            {
                disableBackflowList();
                chkBackflowSize.Checked = false;
            }
        }

        private void chkAssemblyType_CheckedChanged(Object sender, EventArgs e)
        {
            EnableDisableControls();
        }


        private void chkAllAssemblyTypes_CheckedChanged(Object sender, EventArgs e)
        {
            if (!chkAllAssemblyTypes.Checked && !chkAssemblyType.Checked)
            {
                chkAssemblyType.Checked = true;
                lstAssemblyTypes.Enabled = true;
            }
            else if (chkAllAssemblyTypes.Checked && chkAssemblyType.Checked)
            {
                disableAssemblyList();
                chkAssemblyType.Checked = false;
            }
        }
        #endregion

        #region Report Events
        /// <summary>
        /// Overrides the Export method of the Report Base Form.
        /// </summary>
        protected override void Export()
        {
            base.Export();
            EnableDisableControls();
        }

        /// <summary>
        /// Overrides the Print method of the Report Base Form.
        /// </summary>
        protected override void Print()
        {
            base.Print();
            EnableDisableControls();
        }

        protected override void PreviewReport()
        {
            base.PreviewReport();
            EnableDisableControls();
        }

        protected override bool PrepareReport()
        {
            base.PrepareReportDocumentName(r => r.GetReportDocumentName(int.Parse(ReportID),
                                Common.NORDABEXInit.CompanyID, int.Parse(cboReportType.SelectedValue.ToString())));

            GetBackflowsToInclude();

            if (chkAssemblyType.Checked && lstAssemblyTypes.CheckedItems.Count < 1)
            {
                return false;
            }

            if (chkBackflowSize.Checked && lstBackflowSizes.CheckedItems.Count < 1)
            {
                return false;
            }

            GetDateRange();
            GetOrderBy();
            DataSet dtsBaseSource = GetLimitOptions(true);
            dtsBaseSource.Tables.Add(dtbMeterSize);
            dtsBaseSource.Tables.Add(dtbInstallation);
            dtsBaseSource.Tables.Add(dtbInventoryItem);
            dtsBaseSource.Tables.Add(dtbAssemblyTypes);
            dtsBaseSource.Tables.Add(dtbSortOrder);
            SetDataSource(dtsBaseSource);

            PrepareReportData(r => r.GetReportDataForBackflowList
                (int.Parse(ReportID), Common.NORDABEXInit.CompanyID, dtsBaseSource.GetXml(), Common.Utilities.ReportQueryID));

            return true;
        }
        #endregion

        #region Methods

        private void EnableDisableControls()
        {
            try
            {
                if (chkBackflowSize.Checked && chkAllBackflows.Checked)
                {
                    lstBackflowSizes.Enabled = true;
                    chkAllBackflows.Checked = false;
                }
                else if (!chkBackflowSize.Checked && !chkAllBackflows.Checked)
                {
                    disableBackflowList();
                    chkAllBackflows.Checked = true;

                }


                if (chkAssemblyType.Checked && chkAllAssemblyTypes.Checked)
                {
                    lstAssemblyTypes.Enabled = true;
                    chkAllAssemblyTypes.Checked = false;
                }
                else if (!chkAssemblyType.Checked && !chkAllAssemblyTypes.Checked)
                {
                    disableAssemblyList();
                    chkAllAssemblyTypes.Checked = true;
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(this, Common.CustomMessage.Get(ex, Utils.Enumerations.ErrorType.DataRetrieval),
                                                    Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void disableAssemblyList()
        {
            lstAssemblyTypes.Enabled = false;
            for (int i = 0; i < lstAssemblyTypes.Items.Count; i++)
            {
                lstAssemblyTypes.SetItemChecked(i, false);
            }
        }
        private void disableBackflowList()
        {
            lstBackflowSizes.Enabled = false;
            for (int i = 0; i < lstBackflowSizes.Items.Count; i++)
            {
                lstBackflowSizes.SetItemChecked(i, false);
            }
        }
        #endregion
    }
}
