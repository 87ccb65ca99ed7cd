/*
 * Builds a report options form that lets the user pick services, exemption kinds, sort order and
 * report type, then hands those choices to a Crystal Reports document and a remote report call.
 * FormLoad creates the two working tables, and PreLoadData fills the combos and the service list
 * from two remote calls. When a report is requested, PrepareReport resolves the report document,
 * fills the sort and service tables, and merges them with the base limit options. It then sends
 * that data as XML, together with the twelve exemption flags, to the server. SetParams separately
 * pushes each checked exemption and fixed Yes/No values into the report's parameter fields.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Collections.Generic;
using System.ComponentModel;
using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.ExceptionManager;

namespace NORDABEX.UMS.Client.Forms.Reports
{
    using Utilities = NORDABEX.UMS.Client.Common.Utilities;
    /// <summary>
    /// Summary description for ExemptionList.
    /// </summary>
    public class ExemptionList :  NORDABEX.UMS.FWK.UI.NordabexReportBaseForm
    {
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpSortOrder;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpReportType;
        private NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo cboSortOrder;
        private NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo cboReportType;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpServices;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpExemptions;
        /// <summary>
        /// Bound in PreLoadData to the "ServiceList" table, so each item is a row of that table;
        /// GetServicesToInclude maps checked positions back to table rows.
        /// </summary>
        private CheckedListBox lstServices;

        #region Controls
        /// <summary>
        /// Each exemption box below feeds two places: a matching "prm..." report parameter in
        /// SetParams and a positional boolean argument in PrepareReport, in the same order as
        /// declared here.
        /// </summary>
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkFedTax;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkStateTax;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkCityTax;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkCountyTax;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkOtherTax;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkDisc;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkPen;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkInt;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkShutOff;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkNSF;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkCollection;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkLien;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkAllServices;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkAllExemptions;
        #endregion Controls

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        #region " Declration Section "
        /// <summary>
        /// One-row table holding the chosen sort value and its display text; created in
        /// CreateTables and refilled by GetOrderBy on each report run.
        /// </summary>
        private DataTable dtbSortOrder;
        /// <summary>
        /// Holds one row per checked service; created in CreateTables and refilled by
        /// GetServicesToInclude, then attached to the data set sent to the server.
        /// </summary>
        private DataTable dtbServices;
        #endregion

        /// <summary>
        /// Shared scratch value reused by SetParams; every parameter gets a newly created instance,
        /// so a value added to one field is never the same object as one added to another.
        /// </summary>
        private ParameterDiscreteValue objDiscerete;

        #region " Constructor -> ExemptionList() "
        /// <summary>
        /// Constructor
        /// </summary>
        /// 
        public ExemptionList()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // Set after InitializeComponent so this position is the last one applied and is not
            // replaced by the designer code's layout.
            this.rbgReportBar.Location = new System.Drawing.Point(395, 428);
        }
        #endregion

        #region " Dispose() "
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// 
        protected override void Dispose(bool disposing)
        {
            // Only the explicit Dispose path releases the container; it owns the group boxes and
            // combos that were constructed with this.components.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }
        #endregion " Dispose() "

        /// <summary>
        /// Comma-separated display names of the checked services, rebuilt by GetServicesToInclude;
        /// for checked services A and B it becomes "A, B".
        /// </summary>
        private string strSelectedServiceInclude = "";

        #region " InitializeComponent() "
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grpSortOrder = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.grpReportType = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.cboSortOrder = new NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo(this.components);
            this.cboReportType = new NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo(this.components);
            this.grpServices = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.grpExemptions = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.lstServices = new System.Windows.Forms.CheckedListBox();
            this.chkFedTax = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox();
            this.chkStateTax = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox();
            this.chkCityTax = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox();
            this.chkCountyTax = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox();
            this.chkOtherTax = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox();
            this.chkDisc = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox();
            this.chkPen = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox();
            this.chkInt = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox();
            this.chkShutOff = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox();
            this.chkNSF = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox();
            this.chkCollection = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox();
            this.chkLien = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox();
            this.chkAllServices = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox();
            this.chkAllExemptions = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox();
            this.grpSortOrder.SuspendLayout();
            this.grpReportType.SuspendLayout();
            this.grpServices.SuspendLayout();
            this.grpExemptions.SuspendLayout();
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
            this.grpLimitDetails.Tag = "grpLimitDetails";
            // 
            // lcgLimitOptions
            // 
            this.lcgLimitOptions.Name = "lcgLimitOptions";
            this.lcgLimitOptions.Tag = "lcgLimitOptions";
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
            this.grpCodeFilters.Tag = "grpCodeFilters";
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
            this.grpSortOrder.Controls.Add(this.cboSortOrder);
            this.grpSortOrder.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpSortOrder.Location = new System.Drawing.Point(368, 305);
            this.grpSortOrder.Name = "grpSortOrder";
            this.grpSortOrder.Size = new System.Drawing.Size(340, 51);
            this.grpSortOrder.TabIndex = 330;
            this.grpSortOrder.TabStop = false;
            this.grpSortOrder.Tag = "grpSortOrder";
            this.grpSortOrder.Text = "Sort order";
            // 
            // cboSortOrder
            // 
            this.cboSortOrder.AddBlankRow = false;
            this.cboSortOrder.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSortOrder.IsMandatory = false;
            this.cboSortOrder.IsValid = true;
            this.cboSortOrder.Location = new System.Drawing.Point(10, 20);
            this.cboSortOrder.MessageKey = null;
            this.cboSortOrder.Name = "cboSortOrder";
            this.cboSortOrder.Size = new System.Drawing.Size(278, 21);
            this.cboSortOrder.TabIndex = 340;
            this.cboSortOrder.ViewEnabled = false;
            // 
            // grpReportType
            // 
            this.grpReportType.Controls.Add(this.cboReportType);
            this.grpReportType.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpReportType.Location = new System.Drawing.Point(368, 361);
            this.grpReportType.Name = "grpReportType";
            this.grpReportType.Size = new System.Drawing.Size(340, 51);
            this.grpReportType.TabIndex = 350;
            this.grpReportType.TabStop = false;
            this.grpReportType.Tag = "cboReportType";
            this.grpReportType.Text = "Report type";
            // 
            // cboReportType
            // 
            this.cboReportType.AddBlankRow = false;
            this.cboReportType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboReportType.IsMandatory = false;
            this.cboReportType.IsValid = true;
            this.cboReportType.Location = new System.Drawing.Point(10, 20);
            this.cboReportType.MessageKey = null;
            this.cboReportType.Name = "cboReportType";
            this.cboReportType.Size = new System.Drawing.Size(278, 21);
            this.cboReportType.TabIndex = 360;
            this.cboReportType.ViewEnabled = false;
            // 
            // grpServices
            // 
            this.grpServices.Controls.Add(this.lstServices);
            this.grpServices.Controls.Add(this.chkAllServices);
            this.grpServices.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpServices.Location = new System.Drawing.Point(368, 10);
            this.grpServices.Name = "grpServices";
            this.grpServices.Size = new System.Drawing.Size(340, 135);
            this.grpServices.TabIndex = 200;
            this.grpServices.TabStop = false;
            this.grpServices.Tag = "grpServices";
            this.grpServices.Text = "Services";
            // 
            // lstServices
            // 
            this.lstServices.Enabled = true;
            this.lstServices.Location = new System.Drawing.Point(10, 20);
            this.lstServices.Name = "lstServices";
            this.lstServices.ScrollAlwaysVisible = true;
            this.lstServices.Size = new System.Drawing.Size(320, 100);
            this.lstServices.TabIndex = 1;
            this.lstServices.CheckOnClick = true;
            // 
            // chkAllServices
            // 
            this.chkAllServices.AutoSize = true;
            this.chkAllServices.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkAllServices.Location = new System.Drawing.Point(13, 115);
            this.chkAllServices.Name = "chkAllServices";
            this.chkAllServices.Size = new System.Drawing.Size(43, 18);
            this.chkAllServices.TabIndex = 0;
            this.chkAllServices.Tag = "chkAllServices";
            this.chkAllServices.Text = "All";
            this.chkAllServices.UseVisualStyleBackColor = true;
            this.chkAllServices.CheckedChanged += new System.EventHandler(this.chkAllServices_CheckedChanged);
            // 
            // grpExemptions
            // 
            this.grpExemptions.Controls.Add(this.chkFedTax);
            this.grpExemptions.Controls.Add(this.chkStateTax);
            this.grpExemptions.Controls.Add(this.chkCityTax);
            this.grpExemptions.Controls.Add(this.chkCountyTax);
            this.grpExemptions.Controls.Add(this.chkOtherTax);
            this.grpExemptions.Controls.Add(this.chkDisc);
            this.grpExemptions.Controls.Add(this.chkPen);
            this.grpExemptions.Controls.Add(this.chkInt);
            this.grpExemptions.Controls.Add(this.chkShutOff);
            this.grpExemptions.Controls.Add(this.chkNSF);
            this.grpExemptions.Controls.Add(this.chkCollection);
            this.grpExemptions.Controls.Add(this.chkLien);
            this.grpExemptions.Enabled = true;
            this.grpExemptions.Controls.Add(this.chkAllExemptions);
            this.grpExemptions.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpExemptions.Location = new System.Drawing.Point(368, 148);
            this.grpExemptions.Name = "grpExemptions";
            this.grpExemptions.Size = new System.Drawing.Size(340, 152);
            this.grpExemptions.TabIndex = 200;
            this.grpExemptions.TabStop = false;
            this.grpExemptions.Tag = "grpExemptions";
            this.grpExemptions.Text = "Exemptions";
            // 
            // chkAllExemptions
            // 
            this.chkAllExemptions.AutoSize = true;
            this.chkAllExemptions.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkAllExemptions.Location = new System.Drawing.Point(10, 130);
            this.chkAllExemptions.Name = "chkAllExemptions";
            this.chkAllExemptions.Size = new System.Drawing.Size(43, 18);
            this.chkAllExemptions.TabIndex = 0;
            this.chkAllExemptions.Tag = "chkAllExemptions";
            this.chkAllExemptions.Text = "All";
            this.chkAllExemptions.UseVisualStyleBackColor = true;
            this.chkAllExemptions.CheckedChanged += new System.EventHandler(this.chkAllExemptions_CheckedChanged);
            // 
            // chkFedTax
            // 
            this.chkFedTax.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkFedTax.Location = new System.Drawing.Point(10, 16);
            this.chkFedTax.Name = "chkFedTax";
            this.chkFedTax.Size = new System.Drawing.Size(90, 13);
            this.chkFedTax.TabIndex = 1;
            this.chkFedTax.Tag = "chkFedTax";
            this.chkFedTax.Text = "Federal Tax";
            // 
            // chkStateTax
            // 
            this.chkStateTax.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkStateTax.Location = new System.Drawing.Point(10, 32);
            this.chkStateTax.Name = "chkStateTax";
            this.chkStateTax.Size = new System.Drawing.Size(90, 13);
            this.chkStateTax.TabIndex = 2;
            this.chkStateTax.Tag = "chkStateTax";
            this.chkStateTax.Text = "State Tax";
            // 
            // chkCityTax
            // 
            this.chkCityTax.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkCityTax.Location = new System.Drawing.Point(10, 48);
            this.chkCityTax.Name = "chkCityTax";
            this.chkCityTax.Size = new System.Drawing.Size(90, 13);
            this.chkCityTax.TabIndex = 3;
            this.chkCityTax.Tag = "chkCityTax";
            this.chkCityTax.Text = "City Tax";
            // 
            // chkCountyTax
            // 
            this.chkCountyTax.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkCountyTax.Location = new System.Drawing.Point(10, 64);
            this.chkCountyTax.Name = "chkCountyTax";
            this.chkCountyTax.Size = new System.Drawing.Size(90, 13);
            this.chkCountyTax.TabIndex = 4;
            this.chkCountyTax.Tag = "chkCountyTax";
            this.chkCountyTax.Text = "County Tax";
            // 
            // chkOtherTax
            // 
            this.chkOtherTax.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkOtherTax.Location = new System.Drawing.Point(10, 80);
            this.chkOtherTax.Name = "chkOtherTax";
            this.chkOtherTax.Size = new System.Drawing.Size(90, 13);
            this.chkOtherTax.TabIndex = 5;
            this.chkOtherTax.Tag = "chkOtherTax";
            this.chkOtherTax.Text = "Other Tax";
            // 
            // chkDisc
            // 
            this.chkDisc.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkDisc.Location = new System.Drawing.Point(10, 96);
            this.chkDisc.Name = "chkDisc";
            this.chkDisc.Size = new System.Drawing.Size(90, 13);
            this.chkDisc.TabIndex = 6;
            this.chkDisc.Tag = "chkDisc";
            this.chkDisc.Text = "Discount";
            // 
            // chkPen
            // 
            this.chkPen.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkPen.Location = new System.Drawing.Point(110, 16);
            this.chkPen.Name = "chkPen";
            this.chkPen.Size = new System.Drawing.Size(90, 13);
            this.chkPen.TabIndex = 7;
            this.chkPen.Tag = "chkPen";
            this.chkPen.Text = "Penalty";
            // 
            // chkInt
            // 
            this.chkInt.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkInt.Location = new System.Drawing.Point(110, 32);
            this.chkInt.Name = "chkInt";
            this.chkInt.Size = new System.Drawing.Size(90, 13);
            this.chkInt.TabIndex = 8;
            this.chkInt.Tag = "chkInt";
            this.chkInt.Text = "Interest";
            // 
            // chkShutOff
            // 
            this.chkShutOff.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkShutOff.Location = new System.Drawing.Point(110, 48);
            this.chkShutOff.Name = "chkShutOff";
            this.chkShutOff.Size = new System.Drawing.Size(90, 13);
            this.chkShutOff.TabIndex = 9;
            this.chkShutOff.Tag = "chkShutOff";
            this.chkShutOff.Text = "Shut Off";
            // 
            // chkNSF
            // 
            this.chkNSF.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkNSF.Location = new System.Drawing.Point(110, 64);
            this.chkNSF.Name = "chkNSF";
            this.chkNSF.Size = new System.Drawing.Size(90, 13);
            this.chkNSF.TabIndex = 10;
            this.chkNSF.Tag = "chkNSF";
            this.chkNSF.Text = "NSF";
            // 
            // chkCollection
            // 
            this.chkCollection.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkCollection.Location = new System.Drawing.Point(110, 80);
            this.chkCollection.Name = "chkCollection";
            this.chkCollection.Size = new System.Drawing.Size(90, 13);
            this.chkCollection.TabIndex = 11;
            this.chkCollection.Tag = "chkCollection";
            this.chkCollection.Text = "Collection";
            // 
            // chkLien
            // 
            this.chkLien.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkLien.Location = new System.Drawing.Point(110, 96);
            this.chkLien.Name = "chkLien";
            this.chkLien.Size = new System.Drawing.Size(90, 13);
            this.chkLien.TabIndex = 12;
            this.chkLien.Tag = "chkLien";
            this.chkLien.Text = "Lien";
            // 
            // ExemptionList
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(718, 458);
            this.Controls.Add(this.grpSortOrder);
            this.Controls.Add(this.grpReportType);
            this.Controls.Add(this.grpServices);
            this.Controls.Add(this.grpExemptions);
            this.Name = "ExemptionList";
            this.Tag = "ExemptionList";
            this.Text = "Exemption List";
            this.Controls.SetChildIndex(this.grpSortOrder, 0);
            this.Controls.SetChildIndex(this.grpReportType, 0);
            this.Controls.SetChildIndex(this.btnClose, 0);
            this.Controls.SetChildIndex(this.grpLimitDetails, 0);
            this.Controls.SetChildIndex(this.grpCodeFilters, 0);
            this.Controls.SetChildIndex(this.pbrProcess, 0);
            this.Controls.SetChildIndex(this.rbgReportBar, 0);
            this.grpSortOrder.ResumeLayout(false);
            this.grpReportType.ResumeLayout(false);
            this.grpServices.ResumeLayout(false);
            this.grpExemptions.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion " InitializeComponent() "

        #region " PreLoadData() "
        /// <summary>
        /// Loads the base limit options and then the lists specific to this report, and returns
        /// false if either remote call or the binding fails, after showing a message.
        /// </summary>
        public override bool PreLoadData()
        {
            // Starts as true and is cleared only by the catch blocks, so a normal run returns
            // true.
            bool lblnData = true;

            try
            {
                // Company-scoped limit option data comes first so the base form's limit controls
                // are populated before this form's own lists.
                var result = RemoteObjects.Invoke<ICommonUtils, DataSet>(objCommonUtils =>
                {
                    return objCommonUtils.PrePopulateLimitOptions(NORDABEXInit.CompanyID);
                });

                this.PreloadBaseLimitData(result);

                // A single call returns every list this form needs, as named tables in one data
                // set.
                var results = RemoteObjects.Invoke<IReport, DataSet>(objReport =>
                {
                    return objReport.ExemptionListPrepopulate();
                });

                #region " Populate Sort order "

                // Each table's columns are read in upper case, so "const_val".ToUpper() yields
                // "CONST_VAL" and "const_name".ToUpper() yields "CONST_NAME" as the bound member
                // names.
                cboSortOrder.DataSource = results.Tables["SortOrder"];
                cboSortOrder.ValueMember = "const_val".ToUpper();
                cboSortOrder.DisplayMember = "const_name".ToUpper();

                // The report type's value is later parsed as an int in PrepareReport to choose the
                // report document, so this table's value column must hold numeric text.
                cboReportType.DataSource = results.Tables["ReportView"];
                cboReportType.DisplayMember = "const_name".ToUpper();
                cboReportType.ValueMember = "const_val".ToUpper();

                #endregion

                #region " Populate Service list "
                // The service table is read by position: column 0 is the value (the ID) and column
                // 1 is the shown text, whatever those columns are named.
                lstServices.DataSource = results.Tables["ServiceList"];
                lstServices.DisplayMember = results.Tables["ServiceList"].Columns[1].ColumnName;
                lstServices.ValueMember = results.Tables["ServiceList"].Columns[0].ColumnName;
                #endregion            
            }
            catch (FacadeException exp)
            {
                // A FacadeException shows its own message; any other exception shows a generic
                // application message. Both return false.
                MessageBox.Show(this, exp.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                lblnData = false;
            }
            catch (System.Exception exp)
            {
                // Non-facade failures, including a missing table or column during binding, end up
                // here.
                MessageBox.Show(this, CustomMessage.Get(exp, ErrorType.APPLICATION), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                lblnData = false;
            }
            return lblnData;
        }
        #endregion " PreLoadData() "

        #region " CreateTables() "
        /// <summary>
        /// Must run before any report is prepared, because GetOrderBy and GetServicesToInclude call
        /// Clear on these tables and would fail on null.
        /// </summary>
        private void CreateTables()
        {
            dtbServices = new DataTable("tblService");
            // Names differ from the upper-case keys used in GetServicesToInclude; DataTable column
            // lookup falls back to a case-insensitive match, so "SERVICEID" still finds
            // "ServiceID".
            dtbServices.Columns.Add("ServiceID", typeof(string));
            dtbServices.Columns.Add("Service", typeof(string));

            dtbSortOrder = new DataTable("SortBy");
            dtbSortOrder.Columns.Add("OrderBy", typeof(string));
            dtbSortOrder.Columns.Add("OrderByDisplay", typeof(string));
        }
        #endregion " CreateTables() "

        #region " SetParams() "
        /// <summary>
        /// Only a checked box writes a value here, and its parameter is set to "1"; an unchecked
        /// box leaves that parameter's current values as they are. Every lookup passes a null
        /// sub-report name, so only the main report's fields are searched.
        /// </summary>
        protected override void SetParams()
        {
            // Federal tax
            ParameterField paradFedTax;
            if (chkFedTax.Checked)
            {
                paradFedTax = null;
                // Find returns null when the loaded report defines no such parameter, and the
                // block is then skipped without error.
                paradFedTax = Report.ParameterFields.Find("prmFedTax", null);

                if (paradFedTax != null)
                {
                    // Clearing first keeps exactly one current value, so running SetParams again
                    // does not stack values.
                    paradFedTax.CurrentValues.Clear();
                    objDiscerete = null;
                    objDiscerete = new ParameterDiscreteValue();
                    objDiscerete.Value = "1";
                    paradFedTax.CurrentValues.Add(objDiscerete);
                }
            }
            // State tax
            ParameterField paradStateTax;
            if (chkStateTax.Checked)
            {
                paradStateTax = null;
                paradStateTax = Report.ParameterFields.Find("prmStateTax", null);

                if (paradStateTax != null)
                {
                    paradStateTax.CurrentValues.Clear();
                    objDiscerete = null;
                    objDiscerete = new ParameterDiscreteValue();
                    objDiscerete.Value = "1";
                    paradStateTax.CurrentValues.Add(objDiscerete);
                }
            }
            // City tax
            ParameterField paradCityTax;
            if (chkCityTax.Checked)
            {
                paradCityTax = null;
                paradCityTax = Report.ParameterFields.Find("prmCityTax", null);

                if (paradCityTax != null)
                {
                    paradCityTax.CurrentValues.Clear();
                    objDiscerete = null;
                    objDiscerete = new ParameterDiscreteValue();
                    objDiscerete.Value = "1";
                    paradCityTax.CurrentValues.Add(objDiscerete);
                }
            } 
            // County tax
            ParameterField paradCountyTax;
            if (chkCountyTax.Checked)
            {
                paradCountyTax = null;
                paradCountyTax = Report.ParameterFields.Find("prmCountyTax", null);

                if (paradCountyTax != null)
                {
                    paradCountyTax.CurrentValues.Clear();
                    objDiscerete = null;
                    objDiscerete = new ParameterDiscreteValue();
                    objDiscerete.Value = "1";
                    paradCountyTax.CurrentValues.Add(objDiscerete);
                }
            }
            // Other tax
            ParameterField paradOtherTax;
            if (chkOtherTax.Checked)
            {
                paradOtherTax = null;
                paradOtherTax = Report.ParameterFields.Find("prmOtherTax", null);

                if (paradOtherTax != null)
                {
                    paradOtherTax.CurrentValues.Clear();
                    objDiscerete = null;
                    objDiscerete = new ParameterDiscreteValue();
                    objDiscerete.Value = "1";
                    paradOtherTax.CurrentValues.Add(objDiscerete);
                }
            }       
            // Discount
            ParameterField paradDisc;
            if (chkDisc.Checked)
            {
                paradDisc = null;
                paradDisc = Report.ParameterFields.Find("prmDisc", null);

                if (paradDisc != null)
                {
                    paradDisc.CurrentValues.Clear();
                    objDiscerete = null;
                    objDiscerete = new ParameterDiscreteValue();
                    objDiscerete.Value = "1";
                    paradDisc.CurrentValues.Add(objDiscerete);
                }
            }
            // Penalty
            ParameterField paradPen;
            if (chkPen.Checked)
            {
                paradPen = null;
                paradPen = Report.ParameterFields.Find("prmPen", null);

                if (paradPen != null)
                {
                    paradPen.CurrentValues.Clear();
                    objDiscerete = null;
                    objDiscerete = new ParameterDiscreteValue();
                    objDiscerete.Value = "1";
                    paradPen.CurrentValues.Add(objDiscerete);
                }     
            }
            // Interest
            ParameterField paradInt;
            if (chkInt.Checked)
            {
                paradInt = null;
                paradInt = Report.ParameterFields.Find("prmInt", null);

                if (paradInt != null)
                {
                    paradInt.CurrentValues.Clear();
                    objDiscerete = null;
                    objDiscerete = new ParameterDiscreteValue();
                    objDiscerete.Value = "1";
                    paradInt.CurrentValues.Add(objDiscerete);
                }
            }
            // Shutoff
            ParameterField paradShutOff;
            if (chkShutOff.Checked)
            {
                paradShutOff = null;
                paradShutOff = Report.ParameterFields.Find("prmShutOff", null);

                if (paradShutOff != null)
                {
                    paradShutOff.CurrentValues.Clear();
                    objDiscerete = null;
                    objDiscerete = new ParameterDiscreteValue();
                    objDiscerete.Value = "1";
                    paradShutOff.CurrentValues.Add(objDiscerete);
                }
            }
            // NSF
            ParameterField paradNSF;
            if (chkNSF.Checked)
            {
                paradNSF = null;
                paradNSF = Report.ParameterFields.Find("prmNSF", null);

                if (paradNSF != null)
                {
                    paradNSF.CurrentValues.Clear();
                    objDiscerete = null;
                    objDiscerete = new ParameterDiscreteValue();
                    objDiscerete.Value = "1";
                    paradNSF.CurrentValues.Add(objDiscerete);
                }
            }
            // Collection
            ParameterField paradCollection;
            if (chkCollection.Checked)
            {
                paradCollection = null;
                paradCollection = Report.ParameterFields.Find("prmCollection", null);

                if (paradCollection != null)
                {
                    paradCollection.CurrentValues.Clear();
                    objDiscerete = null;
                    objDiscerete = new ParameterDiscreteValue();
                    objDiscerete.Value = "1";
                    paradCollection.CurrentValues.Add(objDiscerete);
                }
            }
            // Lien
            ParameterField paradLien;
            if (chkLien.Checked)
            {
                paradLien = null;
                paradLien = Report.ParameterFields.Find("prmLien", null);

                if (paradLien != null)
                {
                    paradLien.CurrentValues.Clear();
                    objDiscerete = null;
                    objDiscerete = new ParameterDiscreteValue();
                    objDiscerete.Value = "1";
                    paradLien.CurrentValues.Add(objDiscerete);
                }
            }

            // Unlike the exemption parameters, prmNo and prmYes are set on every run regardless of
            // the boxes, with the literal texts "No" and "Yes".
            ParameterField paradNo;
            paradNo = null;
            paradNo = Report.ParameterFields.Find("prmNo", null);

            if (paradNo != null)
            {
                paradNo.CurrentValues.Clear();
                objDiscerete = null;
                objDiscerete = new ParameterDiscreteValue();
                objDiscerete.Value = "No";
                paradNo.CurrentValues.Add(objDiscerete);
            }
            ParameterField paradYes;
            paradYes = null;
            paradYes = Report.ParameterFields.Find("prmYes", null);

            if (paradYes != null)
            {
                paradYes.CurrentValues.Clear();
                objDiscerete = null;
                objDiscerete = new ParameterDiscreteValue();
                objDiscerete.Value = "Yes";
                paradYes.CurrentValues.Add(objDiscerete);
            }
        }
        #endregion " SetParams() "

        #region " GetOrderBy() "
        /// <summary>
        /// Replaces the one-row sort table with the combo's current value and visible text; for
        /// example a selected value v shown as "Name" gives a single row (v, "Name").
        /// </summary>
        private void GetOrderBy()
        {
            // Clear removes the previous run's row so the table never holds more than one.
            dtbSortOrder.Clear();
            DataRow drSortOrder = dtbSortOrder.NewRow();
            drSortOrder["OrderBy"] = this.cboSortOrder.SelectedValue;
            drSortOrder["OrderByDisplay"] = this.cboSortOrder.Text;
            dtbSortOrder.Rows.Add(drSortOrder);
        }
        #endregion " GetOrderBy() "

        #region " GetServicesToInclude() "
        /// <summary>
        /// Rebuilds dtbServices from the checked entries of lstServices and, in the same pass, the
        /// comma-joined name string.
        /// </summary>
        private void GetServicesToInclude()
        {
            // Emptied on every call, so a run with no qualifying items sends an empty service
            // table.
            dtbServices.Clear();
            // The copy runs only when the list has a selected item; otherwise dtbServices stays
            // empty and strSelectedServiceInclude keeps its earlier value.
            if (lstServices.SelectedItems.Count > 0)
            {
                DataRow drService = null;
                // Reset here so names from an earlier run are not appended to.
                strSelectedServiceInclude = string.Empty;

                for (int lintCounter = 0; lintCounter < lstServices.CheckedItems.Count; lintCounter++)
                {
                   // CheckedIndices gives the position of the i-th checked item in the list, used
                   // as a row index into the bound table; this maps to the right row only while
                   // the list order matches the table's row order.
                   drService = ((DataTable)lstServices.DataSource).Rows[(Int32)(lstServices.CheckedIndices[lintCounter])];
                    DataRow dr = dtbServices.NewRow();
                    dr["ServiceID".ToUpper()] = drService[0];
                    dr["Service".ToUpper()] = drService[1];
                    // The first name is added bare and later ones get a ", " prefix; checked names
                    // A, B, C build "A", then "A, B", then "A, B, C".
                    strSelectedServiceInclude += strSelectedServiceInclude == "" ? drService[1]?.ToString() : ", " + drService[1]?.ToString();
                    dtbServices.Rows.Add(dr);
                }
            }
        }
        #endregion " GetServicesToInclude() "

        #region " FormLoad() "
        /// <summary>
        /// Only sets up the working tables; the lists are filled separately in PreLoadData.
        /// </summary>
        public override void FormLoad()
        {
            CreateTables();
        }
        #endregion " FormLoad() "

        #region " PrepareReport() "
        /// <summary>
        /// Order matters: the document name is resolved first, then the sort and service tables are
        /// refreshed, so the data set built next carries this run's choices.
        /// </summary>
        protected override bool PrepareReport()
        {
            // int.Parse throws if the report ID or the selected report type is not numeric text,
            // and a null SelectedValue throws before parsing.
            this.PrepareReportDocumentName(r => r.GetReportDocumentName(int.Parse(this.ReportID), NORDABEXInit.CompanyID, int.Parse(cboReportType.SelectedValue.ToString())));
            GetOrderBy();

            GetServicesToInclude();
            // The base limit options become the container for this report's own two tables, so one
            // XML document carries every filter to the server.
            DataSet dtsBaseSource = this.GetLimitOptions(true);
            dtsBaseSource.Tables.Add(dtbSortOrder);
            dtsBaseSource.Tables.Add(dtbServices);
            // The same data set is given to the report as its source and serialized as XML for the
            // data call below.
            this.SetDataSource(dtsBaseSource);

            // The twelve flags are passed positionally and must stay in this order to line up with
            // the remote method's parameters.
            this.PrepareReportData(r => r.GetReportDataForExemptionList(int.Parse(this.ReportID), NORDABEXInit.CompanyID, dtsBaseSource.GetXml(),chkFedTax.Checked,
                         chkStateTax.Checked, chkCityTax.Checked, chkCountyTax.Checked, chkOtherTax.Checked, chkDisc.Checked, chkPen.Checked,
                         chkInt.Checked, chkShutOff.Checked, chkNSF.Checked, chkCollection.Checked, chkLien.Checked, Utilities.ReportQueryID));

            // Returns true whenever no exception escapes the calls above.
            return true;
        }
        #endregion " PrepareReport() "

        #region Events

        /// <summary>
        /// Checking All ticks and locks each exemption box; unchecking All clears and unlocks them,
        /// which also clears boxes the user had ticked by hand before.
        /// </summary>
        private void chkAllExemptions_CheckedChanged(object sender, System.EventArgs e)
        {
            if (this.chkAllExemptions.Checked == true)
            {
                this.chkFedTax.Checked = true;
                this.chkStateTax.Checked = true;
                this.chkCityTax.Checked = true;
                this.chkCountyTax.Checked = true;
                this.chkOtherTax.Checked = true;
                this.chkDisc.Checked = true;
                this.chkPen.Checked = true;
                this.chkInt.Checked = true;
                this.chkShutOff.Checked = true;
                this.chkNSF.Checked = true;
                this.chkCollection.Checked = true;
                this.chkLien.Checked = true;

                // Disabling keeps the individual boxes from being unticked while All is on, so the
                // flags sent stay all true.
                this.chkFedTax.Enabled = false;
                this.chkStateTax.Enabled = false;
                this.chkCityTax.Enabled = false;
                this.chkCountyTax.Enabled = false;
                this.chkOtherTax.Enabled = false;
                this.chkDisc.Enabled = false;
                this.chkPen.Enabled = false;
                this.chkInt.Enabled = false;
                this.chkShutOff.Enabled = false;
                this.chkNSF.Enabled = false;
                this.chkCollection.Enabled = false;
                this.chkLien.Enabled = false;
            }
            else if (this.chkAllExemptions.Checked == false)
            {
                this.chkFedTax.Checked = false;
                this.chkStateTax.Checked = false;
                this.chkCityTax.Checked = false;
                this.chkCountyTax.Checked = false;
                this.chkOtherTax.Checked = false;
                this.chkDisc.Checked = false;
                this.chkPen.Checked = false;
                this.chkInt.Checked = false;
                this.chkShutOff.Checked = false;
                this.chkNSF.Checked = false;
                this.chkCollection.Checked = false;
                this.chkLien.Checked = false;

                this.chkFedTax.Enabled = true;
                this.chkStateTax.Enabled = true;
                this.chkCityTax.Enabled = true;
                this.chkCountyTax.Enabled = true;
                this.chkOtherTax.Enabled = true;
                this.chkDisc.Enabled = true;
                this.chkPen.Enabled = true;
                this.chkInt.Enabled = true;
                this.chkShutOff.Enabled = true;
                this.chkNSF.Enabled = true;
                this.chkCollection.Enabled = true;
                this.chkLien.Enabled = true;
            }
        }

        /// <summary>
        /// Mirrors the exemption handler for the service list: All checks every item and locks the
        /// list, unchecking All unchecks every item and unlocks it.
        /// </summary>
        private void chkAllServices_CheckedChanged(object sender, System.EventArgs e)
        {
            if (this.chkAllServices.Checked == true)
            {
                try
                {
                    for (int lintCounter = 0; lintCounter < this.lstServices.Items.Count; lintCounter++)
                    {
                        // Items already in the wanted state are skipped, so SetItemChecked only
                        // runs for items that change.
                        if (this.lstServices.GetItemChecked(lintCounter) == false)
                        {
                            this.lstServices.SetItemChecked(lintCounter, true);
                        }
                    }
                }
                finally
                {
                    // In finally so the list is locked even if checking an item throws partway.
                    this.lstServices.Enabled = false;
                }
            }
            else if (this.chkAllServices.Checked == false)
            {
                try
                {
                    for (int lintCounter = 0; lintCounter < this.lstServices.Items.Count; lintCounter++)
                    {
                        if ((bool)this.lstServices.GetItemChecked(lintCounter) == true)
                        {
                            this.lstServices.SetItemChecked(lintCounter, false);
                        }
                    }
                }
                finally
                {
                    // In finally so the list is unlocked even if unchecking an item throws
                    // partway.
                    this.lstServices.Enabled = true;
                }
            }
        }
        #endregion Events
    }
}
