/*
 * Lets a user pick a sort order, an optional message system, and street names and regions to
 * narrow an emergency contact report, then either runs the report or passes the same filters to a
 * message-system provider. PreLoadData fills the sort and provider combos through remote calls,
 * and FormLoad builds the sort table, which must exist before any limits are built. Changes in the
 * base form's limit options reach StreetNameAndRegion_Filter, which reloads the street and region
 * lists from the server. PrepareReport and ProcessAMS both call PopulateLimitOptions, which packs
 * the base limits, one sort row and the street and region selections into a single DataSet sent as
 * XML.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Presentation;
using NORDABEX.UMS.Client.Presentation.Controls.MultiSelectBox;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.ComboBox;
using NORDABEX.UMS.FWK.UI.GroupBox;
using NORDABEX.UMS.FWK.UI.Panel;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models.AMS;
using NORDABEX.UMS.SDK.Client.ExternalInterfaces.AMS;

namespace NORDABEX.UMS.Client.Forms.Reports
{
    using Utilities = NORDABEX.UMS.Client.Common.Utilities;
    public class EmergencyContact : NORDABEX.UMS.FWK.UI.NordabexReportBaseForm
    {
        #region Properties

        NordabexGroupBox grpSortOrder;
        NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo lcgSortOrder;
        private System.ComponentModel.IContainer components;
        NordabexGroupBox grpAMSOption;
        NordabexCombo cmbAMSTypeID;
        NORDABEX.UMS.Client.Presentation.Forms.FormElementHost streetNamesAndRegionsHost;
        System.Windows.Controls.ScrollViewer streetNamesAndRegionsScrollViewer;
        System.Windows.Controls.StackPanel streetNamesAndRegionsStackPanel;
        System.Windows.Controls.GroupBox streetNamesGroupBox;
        System.Windows.Controls.GroupBox regionsGroupBox;
        MultiSelectBox streetNamesMultiSelectBox;
        MultiSelectBox regionsMultiSelectBox;
        NordabexTableLayoutPanel layoutPanel;
        /// <summary>
        /// Created by CreateTables during FormLoad and refilled by GetOrderBy; it is null before
        /// FormLoad, so building limits earlier would fail.
        /// </summary>
        private DataTable dtbSortOrder;

        #endregion

        #region Constructor 

        public EmergencyContact()
        {
            InitializeComponent();
        }

        #endregion

        #region Dispose 

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region InitializeComponent 

        /// <summary>
        /// The WPF street and region boxes sit in a StackPanel inside a ScrollViewer, hosted by
        /// streetNamesAndRegionsHost, which the table layout puts in row 2 below the sort and
        /// message-system groups.
        /// </summary>
        private void InitializeComponent()
        {
            streetNamesAndRegionsScrollViewer = new System.Windows.Controls.ScrollViewer();
            streetNamesAndRegionsStackPanel = new System.Windows.Controls.StackPanel();
            streetNamesGroupBox = new System.Windows.Controls.GroupBox();
            regionsGroupBox = new System.Windows.Controls.GroupBox();
            streetNamesMultiSelectBox = new MultiSelectBox();
            regionsMultiSelectBox = new MultiSelectBox();

            streetNamesMultiSelectBox.Margin = new System.Windows.Thickness(5);
            streetNamesMultiSelectBox.IsTabStop = false;
            regionsMultiSelectBox.Margin = new System.Windows.Thickness(5);
            regionsMultiSelectBox.IsTabStop = false;

            streetNamesGroupBox.Header = "Street names";
            streetNamesGroupBox.Content = streetNamesMultiSelectBox;
            streetNamesGroupBox.Margin = new System.Windows.Thickness(0, 5, 0, 5);

            regionsGroupBox.Header = "Regions / subdivisions";
            regionsGroupBox.Content = regionsMultiSelectBox;
            regionsGroupBox.Margin = new System.Windows.Thickness(0, 5, 0, 5);

            streetNamesAndRegionsStackPanel.Children.Add(streetNamesGroupBox);
            streetNamesAndRegionsStackPanel.Children.Add(regionsGroupBox);

            streetNamesAndRegionsScrollViewer.VerticalScrollBarVisibility = System.Windows.Controls.ScrollBarVisibility.Disabled;
            streetNamesAndRegionsScrollViewer.Content = streetNamesAndRegionsStackPanel;

            components = new System.ComponentModel.Container();
            grpSortOrder = new NordabexGroupBox(components);
            lcgSortOrder = new NordabexCombo(components);
            grpAMSOption = new NordabexGroupBox(components);
            cmbAMSTypeID = new NordabexCombo(components);
            streetNamesAndRegionsHost = new NORDABEX.UMS.Client.Presentation.Forms.FormElementHost();
            layoutPanel = new NordabexTableLayoutPanel();
            this.grpLimitDetails.SuspendLayout();
            this.grpSearchLocationCustomer.SuspendLayout();
            this.grpCodeFilters.SuspendLayout();
            this.grpSearchRoutes.SuspendLayout();
            this.grpSearchCycles.SuspendLayout();
            this.grpSearchCommunities.SuspendLayout();
            this.grpSearchBillGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.eprValidate).BeginInit();
            grpSortOrder.SuspendLayout();
            grpAMSOption.SuspendLayout();
            layoutPanel.SuspendLayout();
            this.SuspendLayout();

            //
            // rbgReportBar
            //
            this.rbgReportBar.CloseBtnVisible = true;
            this.rbgReportBar.ExportBtnVisible = true;
            this.rbgReportBar.PreviewBtnVisible = true;
            this.rbgReportBar.PrintBtnVisible = true;

            //
            // ocgOKCancel
            //
            this.ocgOKCancel.CancelBtnVisible = true;

            //
            // grpSortOrder
            //

            grpSortOrder.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            grpSortOrder.Controls.Add(lcgSortOrder);
            grpSortOrder.Location = new System.Drawing.Point(3, 3);
            grpSortOrder.Name = "grpSortOrder";
            grpSortOrder.Size = new System.Drawing.Size(298, 51);
            grpSortOrder.TabIndex = 200;
            grpSortOrder.TabStop = false;
            grpSortOrder.Tag = "grpSortOrder";
            grpSortOrder.Text = "Sort order";

            // 
            // lcgSortOrder
            // 
            lcgSortOrder.AddBlankRow = false;
            lcgSortOrder.DescriptionMember = "";
            lcgSortOrder.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            lcgSortOrder.IsMandatory = false;
            lcgSortOrder.IsValid = true;
            lcgSortOrder.Location = new System.Drawing.Point(10, 20);
            lcgSortOrder.MessageKey = null;
            lcgSortOrder.Name = "lcgSortOrder";
            lcgSortOrder.ShowDescription = false;
            lcgSortOrder.Size = new System.Drawing.Size(278, 21);
            lcgSortOrder.TabIndex = 210;
            lcgSortOrder.ViewEnabled = false;

            //
            // grpAMSOption
            //
            grpAMSOption.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            grpAMSOption.Controls.Add(cmbAMSTypeID);
            grpAMSOption.Location = new System.Drawing.Point(3, 60);
            grpAMSOption.Name = "grpAMSOption";
            grpAMSOption.Size = new System.Drawing.Size(298, 48);
            grpAMSOption.TabIndex = 210;
            grpAMSOption.TabStop = false;
            grpAMSOption.Text = "Message system";
            // 
            // cmbAMSTypeID
            // 
            cmbAMSTypeID.AddBlankRow = true;
            cmbAMSTypeID.DescriptionMember = "";
            cmbAMSTypeID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbAMSTypeID.IsMandatory = false;
            cmbAMSTypeID.IsValid = true;
            cmbAMSTypeID.Location = new System.Drawing.Point(10, 20);
            cmbAMSTypeID.MessageKey = null;
            cmbAMSTypeID.Name = "cmbAMSTypeID";
            cmbAMSTypeID.ShowDescription = false;
            cmbAMSTypeID.Size = new System.Drawing.Size(278, 21);
            cmbAMSTypeID.TabIndex = 215;
            cmbAMSTypeID.ViewEnabled = false;

            //
            // streetNamesAndRegionsHost
            //
            streetNamesAndRegionsHost.BackColorTransparent = true;
            streetNamesAndRegionsHost.Dock = System.Windows.Forms.DockStyle.Fill;
            streetNamesAndRegionsHost.Location = new System.Drawing.Point(3, 114);
            streetNamesAndRegionsHost.Name = "streetNamesAndRegionsHost";
            streetNamesAndRegionsHost.Size = new System.Drawing.Size(298, 281);
            streetNamesAndRegionsHost.TabIndex = 220;
            streetNamesAndRegionsHost.Text = "streetNamesMultiSelectBoxHost";
            streetNamesAndRegionsHost.Child = streetNamesAndRegionsScrollViewer;

            //
            // layoutPanel
            //
            layoutPanel.ColumnCount = 1;
            layoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            layoutPanel.Controls.Add(grpSortOrder, 0, 0);
            layoutPanel.Controls.Add(grpAMSOption, 0, 1);
            layoutPanel.Controls.Add(streetNamesAndRegionsHost, 0, 2);
            layoutPanel.Location = new System.Drawing.Point(364, 15);
            layoutPanel.Name = "layoutPanel";
            layoutPanel.RowCount = 3;
            layoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            layoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            layoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            layoutPanel.Size = new System.Drawing.Size(304, 398);
            layoutPanel.TabIndex = 200;

            //
            // EmergencyContact
            // 
            this.ClientSize = new System.Drawing.Size(676, 458);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.ShowIcon = false;
            this.Controls.Add(layoutPanel);
            this.Name = "EmergencyContact";
            this.Tag = "EmergencyContact";
            this.Text = "Emergency Contact";
            this.Controls.SetChildIndex(this.grpLimitDetails, 0);
            this.Controls.SetChildIndex(this.btnClear, 0);
            this.Controls.SetChildIndex(((global::NORDABEX.UMS.FWK.UI.NordabexForms.NordabexBaseSetupForm)(this)).btnClose, 0);
            this.Controls.SetChildIndex(this.pbrProcess, 0);
            this.Controls.SetChildIndex(this.grpCodeFilters, 0);
            this.Controls.SetChildIndex(layoutPanel, 0);
            this.Controls.SetChildIndex(this.rbgReportBar, 0);
            this.LimitOptionChanged += StreetNameAndRegion_Filter;
            this.grpLimitDetails.ResumeLayout(false);
            this.grpSearchLocationCustomer.ResumeLayout(false);
            this.grpCodeFilters.ResumeLayout(false);
            this.grpSearchRoutes.ResumeLayout(false);
            this.grpSearchCycles.ResumeLayout(false);
            this.grpSearchCommunities.ResumeLayout(false);
            this.grpSearchBillGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.eprValidate).EndInit();
            grpSortOrder.ResumeLayout(false);
            grpAMSOption.ResumeLayout(false);
            layoutPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion InitializeComponent

        #region Events

        /// <summary>
        /// Handles the base form's LimitOptionChanged in three cases: the limit button, removal of
        /// community limits, and any other change.
        /// </summary>
        private void StreetNameAndRegion_Filter(object sender, LimitOptionChangedEventArgs eventArgs)
        {
            if (eventArgs.Type == LimitOptionChangeType.LimitButtonClick)
            {
                // Value is expected to be a DataTable of the limited communities; if it is not,
                // the list stays empty and the server is still queried with it.
                var communityIds = new List<int>();
                var limitedCommunities = eventArgs.Value as DataTable;
                if (limitedCommunities != null)
                {
                    foreach (DataRow limitedCommunity in limitedCommunities.Rows)
                    {
                        communityIds.Add(limitedCommunity.Field<int>("PropertyID"));
                    }
                }

                streetNamesMultiSelectBox.ItemsSource = GetStreetNamesFromServer(communityIds);
                regionsMultiSelectBox.ItemsSource = GetRegionsFromServer(communityIds);
                return;
            }

            // Reloads from the communities still selected in lstSearchCommunities, and only while
            // the Community limit option is selected.
            if (eventArgs.Type == LimitOptionChangeType.RemoveCommunityLimits &&
                LimitOptionsSelectedValue == (int)ControlEnumerations.LimitOptions.Community)
            {
                var ids = new List<int>();
                foreach (DataRowView item in lstSearchCommunities.SelectedItems)
                {
                    ids.Add(item.Row.Field<int>("PropertyID"));
                }

                streetNamesMultiSelectBox.ItemsSource = GetStreetNamesFromServer(ids);
                regionsMultiSelectBox.ItemsSource = GetRegionsFromServer(ids);
                return;
            }

            // Any other change reloads the lists without a community filter, but only while some
            // control on the form is active.
            if (this.ActiveControl != null)
            {
                streetNamesMultiSelectBox.ItemsSource = GetStreetNamesFromServer();
                regionsMultiSelectBox.ItemsSource = GetRegionsFromServer();
            }
        }

        #endregion

        #region AbstractedMethods

        public override void FormLoad()
        {
            CreateTables();
        }

        /// <summary>
        /// A null argument becomes an empty list, so the service always receives a list along with
        /// the company ID.
        /// </summary>
        private IEnumerable<string> GetStreetNamesFromServer(IEnumerable<int> communities = null)
        {
            communities = communities ?? new List<int>();
            return Nordabex.Ums.Wcf.Infrastructure.Shared.WcfFactoryController.Invoke<ILocation, IEnumerable<string>>(
                x => x.ListStreetNames(AccessManager.CompanyID, communities));
        }

        private IEnumerable<string> GetRegionsFromServer(IEnumerable<int> communities = null)
        {
            communities = communities ?? new List<int>();
            return Nordabex.Ums.Wcf.Infrastructure.Shared.WcfFactoryController.Invoke<ILocation, IEnumerable<string>>(
                x => x.ListRegions(AccessManager.CompanyID, communities));
        }

        /// <summary>
        /// Returns false only for exceptions other than FacadeException; a FacadeException shows
        /// its message but still returns true.
        /// </summary>
        public override bool PreLoadData()
        {
            bool succcess = true;

            try
            {

                var dsBase = RemoteObjects.Invoke<ICommonUtils, System.Data.DataSet>(objCommonUtils => { return objCommonUtils.PrePopulateLimitOptions(NORDABEXInit.CompanyID); });

                PreloadBaseLimitData(dsBase);

                var dsPrepopulateReportOptions = RemoteObjects.Invoke<IReport, System.Data.DataSet>(objReport => { return objReport.EmergencyContactPrepopulate(); });
                lcgSortOrder.DataSource = dsPrepopulateReportOptions.Tables["SortOrder"];
                // The member names are upper-cased, so the combo binds to "CONST_NAME" and
                // "CONST_VAL".
                lcgSortOrder.DisplayMember = "const_name".ToUpper();
                lcgSortOrder.ValueMember = "const_val".ToUpper();

                var amsProvidersTable = RemoteObjects.Invoke<IExternalInterfaceUtils, DataTable>(objEIUtils => { return objEIUtils.ListAMSProviders(); });
                cmbAMSTypeID.Bind(amsProvidersTable, "AMSType", "AMSTypeID");
                // The handler is attached after Bind, so value changes during binding do not reach
                // it.
                cmbAMSTypeID.SelectedValueChanged += cmbAMSTypeID_SelectedValueChanged;
                // Export and cmbAMSTypeID_SelectedValueChanged both test this visibility, so
                // hiding the group turns off the provider path.
                grpAMSOption.Visible = NORDABEXInit.IsLicensed(NORDABEXInit.AMSInterface);
            }
            catch (NORDABEX.UMS.ExceptionManager.FacadeException Exc)
            {
                MessageBox.Show(this, Exc.Message, this.Text, MessageBoxButtons.OK,
                             MessageBoxIcon.Error);
            }
            catch (Exception Exc)
            {
                MessageBox.Show(this,
                    NORDABEX.UMS.Client.Common.CustomMessage.Get(Exc, NORDABEX.UMS.Client.Utils.Enumerations.ErrorType.Syntax), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                succcess = false;
            }


            return succcess;
        }

        private void CreateTables()
        {
            dtbSortOrder = new DataTable("SortBy");
            dtbSortOrder.Columns.Add("OrderBy", typeof(string));
            dtbSortOrder.Columns.Add("OrderByDisplay", typeof(string));
        }

        /// <summary>
        /// Clearing first leaves exactly one row holding the current sort choice each time limits
        /// are built.
        /// </summary>
        private void GetOrderBy()
        {
            dtbSortOrder.Clear();
            DataRow dr = dtbSortOrder.NewRow();
            dr["OrderBy"] = lcgSortOrder.SelectedValue;
            dr["OrderByDisplay"] = lcgSortOrder.Text;
            dtbSortOrder.Rows.Add(dr);
        }

        /// <summary>
        /// Takes the provider path only when licensed, the group is visible and the selected ID is
        /// above zero; if ProcessAMS returns false (no row or no provider), the normal export runs
        /// instead.
        /// </summary>
        protected override void Export()
        {
            if (NORDABEXInit.IsLicensed(NORDABEXInit.AMSInterface) && grpAMSOption.Visible &&
                cmbAMSTypeID.SelectedValue != null && (int)cmbAMSTypeID.SelectedValue > 0)
            {
                if (ProcessAMS()) return;
            }

            base.Export();
        }

        protected override bool PrepareReport()
        {
            // The DataSet is built once, then used both as the data source and, as XML, in the
            // report data request.
            PrepareReportDocumentName(r => r.GetReportDocumentName(int.Parse(ReportID), NORDABEXInit.CompanyID, (int)NORDABEX.UMS.Shared.Models.Reports.ReportView.Default));
            var dtsBaseSource = PopulateLimitOptions();
            SetDataSource(dtsBaseSource);

            PrepareReportData(r => r.GetReportDataForEmergencyContact(int.Parse(ReportID), NORDABEXInit.CompanyID, dtsBaseSource.GetXml(), false, Utilities.ReportQueryID));

            return true;
        }

        private void cmbAMSTypeID_SelectedValueChanged(object sender, EventArgs e)
        {
            if (!grpAMSOption.Visible)
            {
                return;
            }
            // Preview and print stay visible only when no provider is chosen: a null value or 0
            // shows them, while a value such as 3 hides both.
            rbgReportBar.PreviewBtnVisible = cmbAMSTypeID.SelectedValue == null || (int)cmbAMSTypeID.SelectedValue <= 0;
            rbgReportBar.PrintBtnVisible = rbgReportBar.PreviewBtnVisible;
        }

        private bool ProcessAMS()
        {
            var selectedRowView = cmbAMSTypeID.SelectedItem as DataRowView;
            if (selectedRowView == null) return false;

            // The AMSTypeID text is parsed into AMSType; a numeric string maps by value, and text
            // matching no name or number makes Enum.Parse throw.
            var amsType = (AMSType)Enum.Parse(typeof(AMSType), selectedRowView["AMSTypeID"].ToString());

            var amsProvider = AmsClientManager.Instance.GetProvider(amsType);
            if (amsProvider == null) return false;

            var dts = PopulateLimitOptions();
            var result = amsProvider.ProcessAMS(this, dts.GetXml(), amsType, NORDABEX.UMS.SDK.Common.ExternalInterfaces.AMS.AMSExportType.BillGroup, false);

            // A non-empty result is shown as an error report owned by this form's Owner; the
            // method returns true either way, so Export skips the base export.
            if (result != null && result.Count > 0)
            {
                Utilities.GenerateAmsErrorReport(result, Owner);
            }
            return true;
        }

        /// <summary>
        /// GetOrderBy must run before the sort table is added so the DataSet carries the current
        /// choice.
        /// </summary>
        private DataSet PopulateLimitOptions()
        {
            GetOrderBy();
            DataSet dtsBaseSource = GetLimitOptions(true);
            dtsBaseSource.Tables.Add(dtbSortOrder);

            // Each row holds only a street name or only a region, with the other column null; two
            // streets and one region give three rows.
            var locationLimitsTable = new DataTable("tblLocationLimit");
            dtsBaseSource.Tables.Add(locationLimitsTable);

            locationLimitsTable.Columns.Add("StreetName");
            locationLimitsTable.Columns.Add("Region");

            AddStreetNameLimits(locationLimitsTable);
            AddRegionLimits(locationLimitsTable);

            return dtsBaseSource;
        }

        private void AddStreetNameLimits(DataTable locationLimits)
        {
            foreach (string streetName in streetNamesMultiSelectBox.SelectedItems)
            {
                var streetNameRow = locationLimits.NewRow();
                // Single quotes are doubled before the XML is built, so O'Neil is sent as O''Neil;
                // regions are treated the same way below.
                streetNameRow["StreetName"] = streetName.Replace("'", "''");
                locationLimits.Rows.Add(streetNameRow);
            }
        }

        private void AddRegionLimits(DataTable locationLimits)
        {
            foreach (string region in regionsMultiSelectBox.SelectedItems)
            {
                var regionRow = locationLimits.NewRow();
                regionRow["Region"] = region.Replace("'", "''");
                locationLimits.Rows.Add(regionRow);
            }
        }
        #endregion AbstractedMethods
    }
}
