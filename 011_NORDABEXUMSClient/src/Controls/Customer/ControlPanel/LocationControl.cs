/*
 * Implements the location page of the customer control panel as a WinForms user control. It holds
 * an address group, a tab set (details, deposits, location codes, permits, custom fields), a
 * services grid with meter-read, installation and move-in buttons, and a message-center notes
 * grid. The host passes lookup tables through PopulateComboBoxes and the edited record through
 * CustomerData; values picked in the cascading country, state, county, cycle, bill period and
 * route combos are written into the first CustomerLocation row. The chosen property decides which
 * street, description, cycle and route lists are fetched from the server. A server setting, the
 * loaded services and the selected service row together decide whether the Move In Final Utility
 * button is shown.
 */
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Common.Controls.Admin;
using NORDABEX.UMS.Client.Common.Utils;
using NORDABEX.UMS.Client.Common.Utils.ControlPanel;
using NORDABEX.UMS.Client.Common.ViewModels.Common.Address;
using NORDABEX.UMS.Client.Common.Windows;
using NORDABEX.UMS.Client.Common.Windows.Common.Address;
using NORDABEX.UMS.Client.Controllers.Deposits;
using NORDABEX.UMS.Client.Controllers.Inventory;
using NORDABEX.UMS.Client.Controls.Customer.ControlPanel.CommonControls;
using NORDABEX.UMS.Client.Forms.Billing;
using NORDABEX.UMS.Client.Forms.CodeLibrary;
using NORDABEX.UMS.Client.Forms.Common;
using NORDABEX.UMS.Client.Forms.Customer;
using NORDABEX.UMS.Client.Forms.Location;
using NORDABEX.UMS.Client.Presentation.Forms;
using NORDABEX.UMS.Client.Properties;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Client.ViewModels.Admin;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.Client.ViewModels.Common.Information;
using NORDABEX.UMS.Client.ViewModels.Deposits;
using NORDABEX.UMS.Client.Views.Deposits;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Button;
using NORDABEX.UMS.FWK.UI.CheckBox;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.DataGrid;
using NORDABEX.UMS.FWK.UI.DataGridColumnStyles;
using NORDABEX.UMS.FWK.UI.GroupBox;
using NORDABEX.UMS.FWK.UI.Panel;
using NORDABEX.UMS.FWK.UI.TabControl;
using NORDABEX.UMS.FWK.UI.TabPage;
using NORDABEX.UMS.FWK.UI.TextBox;
using NORDABEX.UMS.FWK.UI.Views;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Client;
using NORDABEX.UMS.SDK.Common;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.Taxes;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Skins;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using System.Xml.XPath;
using MessageBox = System.Windows.Forms.MessageBox;
using ComboBoxMode = NORDABEX.UMS.FWK.UI.FormMode;

namespace NORDABEX.UMS.Client.Controls.Customer.ControlPanel
{
    using Utilities = NORDABEX.UMS.Client.Common.Utilities;
    using Utility = NORDABEX.UMS.Client.Utils.Enumerations;
    /// <summary>
    /// A control-panel page for one service location. CustomerID, LocationID, CustomerData,
    /// ComboBoxesData, IsDirty and UtilityStatus are used unqualified and are not declared here, so
    /// they come from ControlPanelUserControlBase. The designer-built input controls are also
    /// handed to LocationAddressControl and LocationDetailsTabControl, but handlers in this class
    /// keep working on the same control instances directly.
    /// </summary>
    public class LocationControl : ControlPanelUserControlBase
    {
        // Fields...
        private readonly EditCustomFieldsViewModel CustomFieldsViewModel;

        #region Code to Support the Designer

        /// <summary>
        /// WPF deposit view hosted by _depositHost on the Deposits tab. The deposit controller is
        /// built around this same instance.
        /// </summary>
        private Views.Deposits.DepositMasterView _depositView;
        private System.ComponentModel.IContainer components;
        private NordabexGroupBox grpLocMessageCenter;
        private NordabexDataGridBaseEx grdLocCenterNotes;
        private NordabexButtonBase btnMeterRead;
        private NordabexDataGridTbg grdServices;
        private NordabexGroupBox grpLocationAddress;
        private StringTextBox txtLocationAdrs3;
        private NordabexLblComboGrp lcgLocCountyID;
        private AddNewButton btnLocCountryLookup;
        private NordabexLblComboGrp lcgLocCountryID;
        private NordabexLblStrTxtGrp ltgLocZipCode;
        private AddNewButton btnLocStateLookup;
        private NordabexLblComboGrp lcgLocStateID;
        private NordabexLblStrTxtGrp ltgLocCity;
        private NordabexLblStrTxtGrp ltgLocationAdrs2;
        private NordabexLblStrTxtGrp lblUnitNo;
        private NordabexLblStrTxtGrp ltgBuildingNo;
        private NordabexLblComboGrp lcgPropertyID;
        private NordabexLblStrTxtGrp ltgStreetSuffix;
        private NordabexLblComboGrp lcgStreetName;
        private NordabexLblStrTxtGrp ltgStreetNo;
        private NordabexLblStrTxtGrp ltgLocGeoCode;
        private ImageButton imgLocGeoCode;

        private NordabexButtonBase manageInstallationsButton;
        private NordabexButtonBase moveInFinalUtilityButton;

        private TabPage tabCustomFields;
        private FormElementHost ctlCustomFields;
        private NordabexTabPage tpgLocPermits;
        private NordabexDataGridTbg grdLocationPermit;
        private NordabexTabPage tpgLocCodes;
        private NordabexDataGridTbg grdLocationUdc;
        private NordabexTabPage tpgLocDeposits;
        private FormElementHost _depositHost;
        private NordabexTabPage tpgLocDetails;
        private NordabexLblComboGrp lcgLocation;
        private NordabexLblComboGrp lcgCrossStreet;
        private NordabexCheckBox chkIsRental;
        private NordabexLblStrTxtGrp ltgConvID;
        private NordabexLblComboGrp lcgRegion;
        private NordabexLblStrTxtGrp ltgParcelNo;
        private NordabexLblComboGrp lcgBillPeriodID;
        private NordabexLblComboGrp lcgRouteID;
        private NordabexLblComboGrp lcgCycleID;
        private NordabexLblComboGrp lcgRevenueClassID;
        private NordabexTabControl tabLocationInfo;

        private SetupDepositMasterController _depositController;

        /// <summary>
        /// Creates the deposit controller on first access and caches it. The form found at that
        /// moment is passed to the controller and kept, so the first access should come after the
        /// control sits on a form; FindForm returns null before that.
        /// </summary>
        protected SetupDepositMasterController DepositController
        {
            get
            {
                if (_depositController == null)
                {
                    _depositController = SetupDepositMasterController.CreateInstance(_depositView, this.FindForm());

                }

                return _depositController;
            }
        }

        /// <summary>
        /// Top-level layout. The address group spans rows 0–1 of column 0 and the message center
        /// sits in row 2 of column 0. The tab set is in row 0 of column 1, and the services grid
        /// spans rows 1–2 of column 1. Row weights are 60, 5 and 35.
        /// </summary>
        private NordabexTableLayoutPanel _mainPanel;
        private NordabexTableLayoutPanel _locationAddressMessageCenterPanel;
        private NordabexTableLayoutPanel _locationInfoServicesPanel;

        /// <summary>
        /// Wrapper that receives the address input controls built in InitializeComponent and sits
        /// inside the address group. The matching details wrapper below receives the Details tab
        /// fields.
        /// </summary>
        private LocationAddressControl _locationAddressControl;
        private LocationDetailsTabControl _locationDetailsTabControl;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LocationControl));
            this.grpLocMessageCenter = new NordabexGroupBox(this.components);
            this.grdLocCenterNotes = new NordabexDataGridBaseEx(this.components);
            this.btnMeterRead = new NordabexButtonBase();
            this.grdServices = new NordabexDataGridTbg();
            this.grpLocationAddress = new NordabexGroupBox(this.components);
            this.txtLocationAdrs3 = new StringTextBox(this.components);
            this.lcgLocCountyID = new NordabexLblComboGrp();
            this.btnLocCountryLookup = new AddNewButton();
            this.lcgLocCountryID = new NordabexLblComboGrp();
            this.ltgLocZipCode = new NordabexLblStrTxtGrp();
            this.btnLocStateLookup = new AddNewButton();
            this.lcgLocStateID = new NordabexLblComboGrp();
            this.ltgLocCity = new NordabexLblStrTxtGrp();
            this.ltgLocationAdrs2 = new NordabexLblStrTxtGrp();
            this.lblUnitNo = new NordabexLblStrTxtGrp();
            this.ltgBuildingNo = new NordabexLblStrTxtGrp();
            this.lcgPropertyID = new NordabexLblComboGrp();
            this.ltgStreetSuffix = new NordabexLblStrTxtGrp();
            this.lcgStreetName = new NordabexLblComboGrp();
            this.ltgStreetNo = new NordabexLblStrTxtGrp();
            this.ltgLocGeoCode = new NordabexLblStrTxtGrp();
            this.imgLocGeoCode = new ImageButton();
            this.manageInstallationsButton = new NordabexButtonBase();
            this.moveInFinalUtilityButton = new NordabexButtonBase();
            this.tabCustomFields = new TabPage();
            this.ctlCustomFields = new FormElementHost();
            this.tpgLocPermits = new NordabexTabPage(this.components);
            this.grdLocationPermit = new NordabexDataGridTbg();
            this.tpgLocCodes = new NordabexTabPage(this.components);
            this.grdLocationUdc = new NordabexDataGridTbg();
            this.tpgLocDeposits = new NordabexTabPage(this.components);
            this._depositHost = new FormElementHost();
            this._depositView = new DepositMasterView();
            this.tpgLocDetails = new NordabexTabPage(this.components);
            this.lcgRevenueClassID = new NordabexLblComboGrp();
            this.lcgCycleID = new NordabexLblComboGrp();
            this.lcgRouteID = new NordabexLblComboGrp();
            this.lcgBillPeriodID = new NordabexLblComboGrp();
            this.lcgRegion = new NordabexLblComboGrp();
            this.chkIsRental = new NordabexCheckBox(this.components);
            this.lcgCrossStreet = new NordabexLblComboGrp();
            this.lcgLocation = new NordabexLblComboGrp();
            this.tabLocationInfo = new NordabexTabControl(this.components) { Padding = ACPSizeManager.TabControlPadding };
            this.ltgParcelNo = new NordabexLblStrTxtGrp();
            this.ltgConvID = new NordabexLblStrTxtGrp();
            this._mainPanel = ACPResizeUtils.CreateTable("LocationControlMainPanel");
            this._locationAddressMessageCenterPanel = ACPResizeUtils.CreateTable("LocationControlAddressMessageCenterPanel");
            this._locationInfoServicesPanel = ACPResizeUtils.CreateTable("LocationControlInfoServicesPanel");

            this.grpLocMessageCenter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdLocCenterNotes)).BeginInit();
            this.grpLocationAddress.SuspendLayout();
            this.tabCustomFields.SuspendLayout();
            this.tpgLocPermits.SuspendLayout();
            this.tpgLocCodes.SuspendLayout();
            this.tpgLocDeposits.SuspendLayout();
            this.tpgLocDetails.SuspendLayout();
            this.tabLocationInfo.SuspendLayout();
            this._mainPanel.SuspendLayout();
            this._locationAddressMessageCenterPanel.SuspendLayout();
            this._locationInfoServicesPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpLocMessageCenter
            // 
            this.grpLocMessageCenter.BackgroundImageLayout = ImageLayout.None;
            this.grpLocMessageCenter.Controls.Add(this.grdLocCenterNotes);

            this.grpLocMessageCenter.Location = new System.Drawing.Point(8, 255);
            this.grpLocMessageCenter.Name = "grpLocMessageCenter";
            this.grpLocMessageCenter.Size = new System.Drawing.Size(408, 135);
            this.grpLocMessageCenter.TabIndex = 200;
            this.grpLocMessageCenter.TabStop = false;
            this.grpLocMessageCenter.Tag = "grpMessageCenter";
            this.grpLocMessageCenter.Text = "Message center";
            grpLocMessageCenter.AutoSize = true;
            grpLocMessageCenter.Dock = DockStyle.Fill;
            // 
            // grdLocCenterNotes
            // 
            this.grdLocCenterNotes.AlternatingBackColor = System.Drawing.SystemColors.ControlLight;
            this.grdLocCenterNotes.DataMember = "";
            this.grdLocCenterNotes.Location = new System.Drawing.Point(8, 19);
            this.grdLocCenterNotes.Name = "grdLocCenterNotes";
            this.grdLocCenterNotes.ParentElement = null;
            this.grdLocCenterNotes.Size = new System.Drawing.Size(395, 109);
            this.grdLocCenterNotes.TabIndex = 200;
            this.grdLocCenterNotes.TabStop = false;
            this.grdLocCenterNotes.AutoSize = true;
            this.grdLocCenterNotes.AutoSizeColumnWidth = true;
            this.grdLocCenterNotes.Dock = DockStyle.Fill;
            // 
            // btnMeterRead
            // 
            this.btnMeterRead.ActivityForm = NORDABEX.UMS.FWK.UI.UMSActivity.Billing;
            this.btnMeterRead.Location = new System.Drawing.Point(422, 362);
            this.btnMeterRead.MinPermission = NORDABEX.UMS.FWK.UI.AccessPermission.Delete;
            this.btnMeterRead.Name = "btnMeterRead";
            this.btnMeterRead.ParentElement = null;
            this.btnMeterRead.Size = new System.Drawing.Size(98, 28);
            this.btnMeterRead.TabIndex = 610;
            this.btnMeterRead.Tag = "btnReadMeter";
            this.btnMeterRead.Text = "Enter Reads";
            this.btnMeterRead.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.btnMeterRead.Click += new System.EventHandler(this.btnMeterRead_Click);
            // 
            // grdServices
            // 
            this.grdServices.AddBtnTag = "NordabexAddBtn";
            this.grdServices.AddBtnText = "";
            this.grdServices.AddBtnVisible = true;
            this.grdServices.AllowNavigation = true;
            this.grdServices.DataMember = "";
            this.grdServices.DataSource = null;
            this.grdServices.DeleteBtnTag = "NordabexDeleteBtn";
            this.grdServices.DeleteBtnText = "";
            this.grdServices.DeleteBtnVisible = true;
            this.grdServices.DeleteDialogResult = DialogResult.None;
            this.grdServices.DeleteTitleID = 0;
            this.grdServices.DialogButtons = MessageBoxButtons.YesNo;
            this.grdServices.DialogDefaultButton = MessageBoxDefaultButton.Button1;
            this.grdServices.DialogIcon = MessageBoxIcon.Question;
            this.grdServices.EditBtnTag = "NordabexEditBtn";
            this.grdServices.EditBtnText = "";
            this.grdServices.EditBtnVisible = true;
            this.grdServices.EnableAddBtn = true;
            this.grdServices.EnableDeleteBtn = true;
            this.grdServices.EnableEditBtn = true;
            this.grdServices.EnableMultipleSelection = true;
            this.grdServices.FlatMode = false;
            this.grdServices.FormId = 41;
            this.grdServices.GridSize = new System.Drawing.Size(491, 100);
            this.grdServices.HeaderKey = "CustomerControlPanel.LocationControl";
            this.grdServices.HeaderTextID = 0;
            this.grdServices.IsColumnResized = false;
            this.grdServices.Location = new System.Drawing.Point(422, 260);
            this.grdServices.MessageID = 132;
            this.grdServices.Name = "grdServices";
            this.grdServices.ParentElement = null;
            this.grdServices.Position = -1;
            this.grdServices.PrimaryKey = null;
            this.grdServices.ReadOnly = true;
            this.grdServices.SelectionMode = NORDABEX.UMS.FWK.UI.GridSelectionMode.Multiple;
            this.grdServices.Size = new System.Drawing.Size(489, 128);
            this.grdServices.TabIndex = 0;
            this.grdServices.TableName = null;
            this.grdServices.TriBtnLocation = new System.Drawing.Point(373, 102);
            this.grdServices.TriButtonAlignment = NORDABEX.UMS.FWK.UI.ButtonAlignment.Center;
            this.grdServices.WillNotifyStateChange = false;
            this.grdServices.AddClick += new AddClickedHandler(this.grdServices_AddClick);
            this.grdServices.EditClick += new EditClickedHandler(this.grdServices_EditClick);
            this.grdServices.DeleteClick += new DeleteClickedHandler(this.grdServices_DeleteClick);

            ACPResizeUtils.CreateTableLayoutForDataGrid(grdServices, new Control[] { btnMeterRead, manageInstallationsButton, moveInFinalUtilityButton });
            grdServices.SelectedRowChanged += GrdServices_SelectedRowChanged;
            // 
            // txtLocationAdrs3
            // 
            this.txtLocationAdrs3.Location = new System.Drawing.Point(8, 134);
            this.txtLocationAdrs3.MaxLength = 50;
            this.txtLocationAdrs3.Name = "txtLocationAdrs3";

            this.txtLocationAdrs3.TabIndex = 45;
            // 
            // lcgLocCountyID
            // 
            this.lcgLocCountyID.AddBlankRow = false;
            this.lcgLocCountyID.ComboBoxCausesValidation = true;
            this.lcgLocCountyID.ComboBoxDataSource = null;
            this.lcgLocCountyID.ComboBoxDescriptionMember = "";
            this.lcgLocCountyID.ComboBoxDisplayMember = "";
            this.lcgLocCountyID.ComboBoxEnabled = true;
            this.lcgLocCountyID.ComboBoxMaxDropDownItems = 8;
            this.lcgLocCountyID.ComboBoxMaxLength = 0;
            this.lcgLocCountyID.ComboBoxSelectedIndex = -1;
            this.lcgLocCountyID.ComboBoxSelectedItem = null;
            this.lcgLocCountyID.ComboBoxSelectedText = "";
            this.lcgLocCountyID.ComboBoxSelectedValue = null;
            this.lcgLocCountyID.ComboBoxShowDescription = false;
            this.lcgLocCountyID.ComboBoxSorted = false;
            this.lcgLocCountyID.ComboBoxTabIndex = 2;
            this.lcgLocCountyID.ComboBoxText = "";
            this.lcgLocCountyID.ComboBoxValueMember = "";
            this.lcgLocCountyID.IsRequired = false;
            this.lcgLocCountyID.LabelAlign = NordabexLblComboGrp.LabelAlignment.Left;
            this.lcgLocCountyID.LabelTabIndex = 0;
            this.lcgLocCountyID.LabelText = "County:";
            this.lcgLocCountyID.LabelWidth = 43;
            this.lcgLocCountyID.Location = new System.Drawing.Point(165, 196);
            this.lcgLocCountyID.Name = "lcgLocCountyID";
            this.lcgLocCountyID.SelectedValue = null;
            this.lcgLocCountyID.Size = new System.Drawing.Size(120, 37);
            this.lcgLocCountyID.TabIndex = 75;
            this.lcgLocCountyID.ViewEnabled = false;
            // 
            // btnLocCountryLookup
            // 
            this.btnLocCountryLookup.ActivityForm = NORDABEX.UMS.FWK.UI.UMSActivity.StateCountry;
            this.btnLocCountryLookup.FlatAppearance.BorderSize = 0;
            this.btnLocCountryLookup.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnLocCountryLookup.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnLocCountryLookup.Image = NORDABEX.UMS.FWK.UI.Properties.Resources.add_24;
            this.btnLocCountryLookup.Location = new System.Drawing.Point(130, 210);
            this.btnLocCountryLookup.MinPermission = NORDABEX.UMS.FWK.UI.AccessPermission.Delete;
            this.btnLocCountryLookup.Name = "btnLocCountryLookup";
            this.btnLocCountryLookup.ParentElement = null;
            this.btnLocCountryLookup.Size = new System.Drawing.Size(24, 24);
            this.btnLocCountryLookup.TabIndex = 12;
            this.btnLocCountryLookup.Tag = "btnAddNew";
            this.btnLocCountryLookup.UseVisualStyleBackColor = false;
            this.btnLocCountryLookup.Click += new System.EventHandler(this.CountryLookUp);
            // 
            // lcgLocCountryID
            // 
            this.lcgLocCountryID.AddBlankRow = false;
            this.lcgLocCountryID.ComboBoxCausesValidation = true;
            this.lcgLocCountryID.ComboBoxDataSource = null;
            this.lcgLocCountryID.ComboBoxDescriptionMember = "";
            this.lcgLocCountryID.ComboBoxDisplayMember = "";
            this.lcgLocCountryID.ComboBoxEnabled = true;
            this.lcgLocCountryID.ComboBoxMaxDropDownItems = 8;
            this.lcgLocCountryID.ComboBoxMaxLength = 0;
            this.lcgLocCountryID.ComboBoxSelectedIndex = -1;
            this.lcgLocCountryID.ComboBoxSelectedItem = null;
            this.lcgLocCountryID.ComboBoxSelectedText = "";
            this.lcgLocCountryID.ComboBoxSelectedValue = null;
            this.lcgLocCountryID.ComboBoxShowDescription = false;
            this.lcgLocCountryID.ComboBoxSorted = false;
            this.lcgLocCountryID.ComboBoxTabIndex = 2;
            this.lcgLocCountryID.ComboBoxText = "";
            this.lcgLocCountryID.ComboBoxValueMember = "";
            this.lcgLocCountryID.IsMandatory = true;
            this.lcgLocCountryID.IsRequired = false;
            this.lcgLocCountryID.LabelAlign = NordabexLblComboGrp.LabelAlignment.Left;
            this.lcgLocCountryID.LabelTabIndex = 0;
            this.lcgLocCountryID.LabelText = "Country:";
            this.lcgLocCountryID.LabelWidth = 46;
            this.lcgLocCountryID.Location = new System.Drawing.Point(8, 196);
            this.lcgLocCountryID.Name = "lcgLocCountryID";
            this.lcgLocCountryID.SelectedValue = null;
            this.lcgLocCountryID.Size = new System.Drawing.Size(121, 37);
            this.lcgLocCountryID.TabIndex = 70;
            this.lcgLocCountryID.ViewEnabled = false;
            this.lcgLocCountryID.ComboBoxSelectedIndexChanged += new ComboBoxSelectedIndexChangedHandler(this.OnLocationCountryChange);
            // 
            // ltgLocZipCode
            // 
            this.ltgLocZipCode.LabelText = "Zip:";
            this.ltgLocZipCode.Location = new System.Drawing.Point(248, 157);
            this.ltgLocZipCode.Name = "ltgLocZipCode";
            this.ltgLocZipCode.Size = new System.Drawing.Size(75, 36);
            this.ltgLocZipCode.TabIndex = 65;
            this.ltgLocZipCode.TextBoxMaxLength = 25;
            this.ltgLocZipCode.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.NoValidation;
            // 
            // btnLocStateLookup
            // 
            this.btnLocStateLookup.ActivityForm = NORDABEX.UMS.FWK.UI.UMSActivity.StateCountry;
            this.btnLocStateLookup.FlatAppearance.BorderSize = 0;
            this.btnLocStateLookup.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnLocStateLookup.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnLocStateLookup.Image = NORDABEX.UMS.FWK.UI.Properties.Resources.add_24;
            this.btnLocStateLookup.Location = new System.Drawing.Point(213, 171);
            this.btnLocStateLookup.MinPermission = NORDABEX.UMS.FWK.UI.AccessPermission.Delete;
            this.btnLocStateLookup.Name = "btnLocStateLookup";
            this.btnLocStateLookup.ParentElement = null;
            this.btnLocStateLookup.Size = new System.Drawing.Size(24, 24);
            this.btnLocStateLookup.TabIndex = 9;
            this.btnLocStateLookup.Tag = "btnAddNew";
            this.btnLocStateLookup.UseVisualStyleBackColor = false;
            this.btnLocStateLookup.Click += new System.EventHandler(this.StateLookUp);
            // 
            // lcgLocStateID
            // 
            this.lcgLocStateID.AddBlankRow = false;
            this.lcgLocStateID.ComboBoxCausesValidation = true;
            this.lcgLocStateID.ComboBoxDataSource = null;
            this.lcgLocStateID.ComboBoxDescriptionMember = "";
            this.lcgLocStateID.ComboBoxDisplayMember = "";
            this.lcgLocStateID.ComboBoxEnabled = true;
            this.lcgLocStateID.ComboBoxMaxDropDownItems = 8;
            this.lcgLocStateID.ComboBoxMaxLength = 0;
            this.lcgLocStateID.ComboBoxSelectedIndex = -1;
            this.lcgLocStateID.ComboBoxSelectedItem = null;
            this.lcgLocStateID.ComboBoxSelectedText = "";
            this.lcgLocStateID.ComboBoxSelectedValue = null;
            this.lcgLocStateID.ComboBoxShowDescription = false;
            this.lcgLocStateID.ComboBoxSorted = false;
            this.lcgLocStateID.ComboBoxTabIndex = 2;
            this.lcgLocStateID.ComboBoxText = "";
            this.lcgLocStateID.ComboBoxValueMember = "";
            this.lcgLocStateID.IsMandatory = true;
            this.lcgLocStateID.IsRequired = false;
            this.lcgLocStateID.LabelAlign = NordabexLblComboGrp.LabelAlignment.Left;
            this.lcgLocStateID.LabelTabIndex = 0;
            this.lcgLocStateID.LabelText = "State:";
            this.lcgLocStateID.LabelWidth = 35;
            this.lcgLocStateID.Location = new System.Drawing.Point(137, 157);
            this.lcgLocStateID.Name = "lcgLocStateID";
            this.lcgLocStateID.SelectedValue = null;
            this.lcgLocStateID.Size = new System.Drawing.Size(75, 37);
            this.lcgLocStateID.TabIndex = 60;
            this.lcgLocStateID.ViewEnabled = false;
            this.lcgLocStateID.ComboBoxSelectedValueChanged += new ComboBoxSelectedValueChangedHandler(this.lcgLocStateID_ComboBoxSelectedValueChanged);

            this.lcgLocStateID.ComboBoxValidated += new ComboBoxValidatedHandler(this.OnLocationStateValidate);
            // 
            // ltgLocCity
            // 
            this.ltgLocCity.IsMandatory = true;
            this.ltgLocCity.LabelText = "City:";
            this.ltgLocCity.Location = new System.Drawing.Point(8, 157);
            this.ltgLocCity.Name = "ltgLocCity";
            this.ltgLocCity.Size = new System.Drawing.Size(121, 36);
            this.ltgLocCity.TabIndex = 50;
            this.ltgLocCity.TextBoxMaxLength = 50;
            // 
            // ltgLocationAdrs2
            // 
            this.ltgLocationAdrs2.LabelText = "Address line 2:";
            this.ltgLocationAdrs2.Location = new System.Drawing.Point(8, 95);
            this.ltgLocationAdrs2.Name = "ltgLocationAdrs2";
            this.ltgLocationAdrs2.Size = new System.Drawing.Size(315, 36);
            this.ltgLocationAdrs2.TabIndex = 40;
            this.ltgLocationAdrs2.TextBoxMaxLength = 50;
            // 
            // lblUnitNo
            // 
            this.lblUnitNo.LabelText = "UnitNo.:";
            this.lblUnitNo.Location = new System.Drawing.Point(111, 56);
            this.lblUnitNo.Name = "lblUnitNo";
            this.lblUnitNo.Size = new System.Drawing.Size(67, 36);
            this.lblUnitNo.TabIndex = 30;
            this.lblUnitNo.Tag = "ltgUnitNo";
            this.lblUnitNo.TextBoxMaxLength = 25;
            // 
            // ltgBuildingNo
            // 
            this.ltgBuildingNo.LabelText = "Building No.:";
            this.ltgBuildingNo.Location = new System.Drawing.Point(8, 56);
            this.ltgBuildingNo.Name = "ltgBuildingNo";
            this.ltgBuildingNo.Size = new System.Drawing.Size(95, 36);
            this.ltgBuildingNo.TabIndex = 25;
            this.ltgBuildingNo.TextBoxMaxLength = 25;
            // 
            // lcgPropertyID
            // 
            this.lcgPropertyID.AddBlankRow = true;
            this.lcgPropertyID.ComboBoxCausesValidation = true;
            this.lcgPropertyID.ComboBoxDataSource = null;
            this.lcgPropertyID.ComboBoxDescriptionMember = "";
            this.lcgPropertyID.ComboBoxDisplayMember = "";
            this.lcgPropertyID.ComboBoxEnabled = true;
            this.lcgPropertyID.ComboBoxMaxDropDownItems = 8;
            this.lcgPropertyID.ComboBoxMaxLength = 0;
            this.lcgPropertyID.ComboBoxSelectedIndex = -1;
            this.lcgPropertyID.ComboBoxSelectedItem = null;
            this.lcgPropertyID.ComboBoxSelectedText = "";
            this.lcgPropertyID.ComboBoxSelectedValue = null;
            this.lcgPropertyID.ComboBoxShowDescription = false;
            this.lcgPropertyID.ComboBoxSorted = false;
            this.lcgPropertyID.ComboBoxTabIndex = 2;
            this.lcgPropertyID.ComboBoxText = "";
            this.lcgPropertyID.ComboBoxValueMember = "";
            this.lcgPropertyID.IsRequired = false;
            this.lcgPropertyID.LabelAlign = NordabexLblComboGrp.LabelAlignment.Left;
            this.lcgPropertyID.LabelTabIndex = 0;
            this.lcgPropertyID.LabelText = "Property:";
            this.lcgPropertyID.LabelWidth = 49;
            this.lcgPropertyID.Location = new System.Drawing.Point(186, 56);
            this.lcgPropertyID.Name = "lcgPropertyID";
            this.lcgPropertyID.SelectedValue = null;
            this.lcgPropertyID.Size = new System.Drawing.Size(212, 37);
            this.lcgPropertyID.TabIndex = 35;
            this.lcgPropertyID.ViewEnabled = false;
            this.lcgPropertyID.ComboBoxSelectedIndexChanged += new ComboBoxSelectedIndexChangedHandler(this.lcgPropertyID_ComboBoxSelectedIndexChange);
            // 
            // ltgStreetSuffix
            // 
            this.ltgStreetSuffix.LabelText = "Street suffix:";
            this.ltgStreetSuffix.Location = new System.Drawing.Point(331, 17);
            this.ltgStreetSuffix.Name = "ltgStreetSuffix";
            this.ltgStreetSuffix.Size = new System.Drawing.Size(67, 36);
            this.ltgStreetSuffix.TabIndex = 20;
            this.ltgStreetSuffix.TextBoxMaxLength = 25;
            // 
            // lcgStreetName
            // 
            this.lcgStreetName.AddBlankRow = true;
            this.lcgStreetName.ComboBoxCausesValidation = true;
            this.lcgStreetName.ComboBoxDataSource = null;
            this.lcgStreetName.ComboBoxDescriptionMember = "";
            this.lcgStreetName.ComboBoxDisplayMember = "";
            this.lcgStreetName.ComboBoxEnabled = true;
            this.lcgStreetName.ComboBoxItemHeight = 13;
            this.lcgStreetName.ComboBoxMaxDropDownItems = 8;
            this.lcgStreetName.ComboBoxMaxLength = 50;
            this.lcgStreetName.ComboBoxSelectedIndex = -1;
            this.lcgStreetName.ComboBoxSelectedItem = null;
            this.lcgStreetName.ComboBoxSelectedText = "";
            this.lcgStreetName.ComboBoxSelectedValue = null;
            this.lcgStreetName.ComboBoxShowDescription = false;
            this.lcgStreetName.ComboBoxSorted = false;
            this.lcgStreetName.ComboBoxTabIndex = 2;
            this.lcgStreetName.ComboBoxText = "";
            this.lcgStreetName.ComboBoxValueMember = "";
            this.lcgStreetName.ComboBoxWidth = 250;
            this.lcgStreetName.DropDownStyle = ComboBoxStyle.DropDown;
            this.lcgStreetName.IsMandatory = true;
            this.lcgStreetName.IsRequired = false;
            this.lcgStreetName.LabelAlign = NordabexLblComboGrp.LabelAlignment.Left;
            this.lcgStreetName.LabelTabIndex = 0;
            this.lcgStreetName.LabelText = "Street name:";
            this.lcgStreetName.LabelWidth = 67;
            this.lcgStreetName.Location = new System.Drawing.Point(73, 17);
            this.lcgStreetName.Name = "lcgStreetName";
            this.lcgStreetName.SelectedValue = null;
            this.lcgStreetName.Size = new System.Drawing.Size(250, 37);
            this.lcgStreetName.TabIndex = 15;
            this.lcgStreetName.ViewEnabled = false;
            // 
            // ltgStreetNo
            // 
            this.ltgStreetNo.LabelText = "Street No.:";
            this.ltgStreetNo.Location = new System.Drawing.Point(8, 17);
            this.ltgStreetNo.Name = "ltgStreetNo";
            this.ltgStreetNo.Size = new System.Drawing.Size(57, 36);
            this.ltgStreetNo.TabIndex = 10;
            this.ltgStreetNo.TextBoxMaxLength = 25;
            // 
            // ltgLocGeoCode
            // 
            this.ltgLocGeoCode.LabelText = "GeoCode:";
            this.ltgLocGeoCode.Location = new System.Drawing.Point(295, 196);
            this.ltgLocGeoCode.Name = "ltgLocGeoCode";
            this.ltgLocGeoCode.Size = new System.Drawing.Size(80, 36);
            this.ltgLocGeoCode.TabIndex = 78;
            this.ltgLocGeoCode.Tag = "ltgGeoCode";
            this.ltgLocGeoCode.TextBoxMaxLength = 50;
            // 
            // imgLocGeoCode
            // 
            this.imgLocGeoCode.Enabled = false;
            this.imgLocGeoCode.Image = NORDABEX.UMS.Client.Properties.Resources.reload_64;
            this.imgLocGeoCode.Location = new System.Drawing.Point(377, 208);
            this.imgLocGeoCode.Name = "imgLocGeoCode";
            this.imgLocGeoCode.ParentElement = null;
            this.imgLocGeoCode.Size = new System.Drawing.Size(24, 24);
            this.imgLocGeoCode.TabIndex = 62;
            this.imgLocGeoCode.TabStop = false;
            this.imgLocGeoCode.Tag = "imgGeoCode";
            this.imgLocGeoCode.UseVisualStyleBackColor = false;
            this.imgLocGeoCode.Click += new System.EventHandler(this.DetermineGeoCode);
            // 
            // btnManageInstallations
            // 
            this.manageInstallationsButton.Location = new System.Drawing.Point(526, 362);
            this.manageInstallationsButton.Name = "manageInstallationsButton";
            this.manageInstallationsButton.ParentElement = null;
            this.manageInstallationsButton.Size = new System.Drawing.Size(112, 28);
            this.manageInstallationsButton.TabIndex = 620;
            this.manageInstallationsButton.Text = "Manage Installations";
            this.manageInstallationsButton.UseVisualStyleBackColor = true;
            this.manageInstallationsButton.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.manageInstallationsButton.Click += new System.EventHandler(this.manageInstallationsButton_Click);
            // 
            // btnMoveInFinalUtility
            // 
            this.moveInFinalUtilityButton.Visible = false;
            this.moveInFinalUtilityButton.Location = new System.Drawing.Point(644, 362);
            this.moveInFinalUtilityButton.Name = "moveInFinalUtilityButton";
            this.moveInFinalUtilityButton.ParentElement = null;
            this.moveInFinalUtilityButton.Size = new System.Drawing.Size(116, 28);
            this.moveInFinalUtilityButton.TabIndex = 620;
            this.moveInFinalUtilityButton.Text = ResourceHolder.GetString("MoveInFinalUtility");
            this.moveInFinalUtilityButton.UseVisualStyleBackColor = true;
            this.moveInFinalUtilityButton.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.moveInFinalUtilityButton.Click += new System.EventHandler(this.MoveInFinalUtilityButton_Click);
            // 
            // tabCustomFields
            // 
            this.tabCustomFields.BackgroundImageLayout = ImageLayout.None;
            this.tabCustomFields.Controls.Add(this.ctlCustomFields);
            this.tabCustomFields.Location = new System.Drawing.Point(4, 25);
            this.tabCustomFields.Name = "tabCustomFields";
            this.tabCustomFields.Padding = new System.Windows.Forms.Padding(3);
            this.tabCustomFields.Size = new System.Drawing.Size(485, 211);
            this.tabCustomFields.TabIndex = 86;
            this.tabCustomFields.Text = "Custom Fields";
            this.tabCustomFields.AutoSize = true;
            this.ctlCustomFields.BackColorTransparent = true;
            this.ctlCustomFields.Dock = DockStyle.Fill;
            this.ctlCustomFields.Location = new System.Drawing.Point(3, 3);
            this.ctlCustomFields.Name = "ctlCustomFields";
            this.ctlCustomFields.Size = new System.Drawing.Size(479, 205);
            this.ctlCustomFields.TabIndex = 0;
            this.ctlCustomFields.Child = null;
            // 
            // tpgLocPermits
            // 
            this.tpgLocPermits.BackgroundImageLayout = ImageLayout.None;
            this.tpgLocPermits.Controls.Add(this.grdLocationPermit);
            this.tpgLocPermits.Location = new System.Drawing.Point(4, 25);
            this.tpgLocPermits.Name = "tpgLocPermits";
            this.tpgLocPermits.Size = new System.Drawing.Size(485, 211);
            this.tpgLocPermits.TabIndex = 85;
            this.tpgLocPermits.Tag = "tpgLocationPermit";
            this.tpgLocPermits.Text = "Location Permits";
            // 
            // grdLocationPermit
            // 
            this.grdLocationPermit.AddBtnTag = "NordabexAddBtn";
            this.grdLocationPermit.AddBtnText = "";
            this.grdLocationPermit.AddBtnVisible = true;
            this.grdLocationPermit.AllowNavigation = true;
            this.grdLocationPermit.DataMember = "";
            this.grdLocationPermit.DataSource = null;
            this.grdLocationPermit.DeleteBtnTag = "NordabexDeleteBtn";
            this.grdLocationPermit.DeleteBtnText = "";
            this.grdLocationPermit.DeleteBtnVisible = true;
            this.grdLocationPermit.DeleteDialogResult = DialogResult.None;
            this.grdLocationPermit.DeleteTitleID = 111;
            this.grdLocationPermit.DialogButtons = MessageBoxButtons.YesNo;
            this.grdLocationPermit.DialogDefaultButton = MessageBoxDefaultButton.Button1;
            this.grdLocationPermit.DialogIcon = MessageBoxIcon.Question;
            this.grdLocationPermit.EditBtnTag = "NordabexEditBtn";
            this.grdLocationPermit.EditBtnText = "";
            this.grdLocationPermit.EditBtnVisible = true;
            this.grdLocationPermit.EnableAddBtn = true;
            this.grdLocationPermit.EnableDeleteBtn = true;
            this.grdLocationPermit.EnableEditBtn = true;
            this.grdLocationPermit.EnableMultipleSelection = true;
            this.grdLocationPermit.FlatMode = false;
            this.grdLocationPermit.FormId = 46;
            this.grdLocationPermit.GridSize = new System.Drawing.Size(470, 165);
            this.grdLocationPermit.HeaderKey = "CustomerControlPanel.grdLocationPermit";
            this.grdLocationPermit.HeaderTextID = 0;
            this.grdLocationPermit.IsColumnResized = false;
            this.grdLocationPermit.Location = new System.Drawing.Point(8, 10);
            this.grdLocationPermit.MessageID = 132;
            this.grdLocationPermit.Name = "grdLocationPermit";
            this.grdLocationPermit.ParentElement = null;
            this.grdLocationPermit.Position = -1;
            this.grdLocationPermit.PrimaryKey = "LocationPermitID";
            this.grdLocationPermit.ReadOnly = true;
            this.grdLocationPermit.SelectionMode = NORDABEX.UMS.FWK.UI.GridSelectionMode.Multiple;
            this.grdLocationPermit.Size = new System.Drawing.Size(470, 198);
            this.grdLocationPermit.TabIndex = 0;
            this.grdLocationPermit.TableName = "LocationPermit";
            this.grdLocationPermit.TriBtnLocation = new System.Drawing.Point(354, 166);
            this.grdLocationPermit.TriButtonAlignment = NORDABEX.UMS.FWK.UI.ButtonAlignment.Center;
            this.grdLocationPermit.WillNotifyStateChange = false;
            this.grdLocationPermit.AddClick += new AddClickedHandler(this.grdLocationPermit_AddClick);
            this.grdLocationPermit.EditClick += new EditClickedHandler(this.grdLocationPermit_EditClick);
            this.grdLocationPermit.DeleteClick += new DeleteClickedHandler(this.grdLocationPermit_DeleteClick);

            ACPResizeUtils.CreateTableLayoutForDataGrid(grdLocationPermit);
            // 
            // tpgLocCodes
            // 
            this.tpgLocCodes.BackgroundImageLayout = ImageLayout.None;
            this.tpgLocCodes.Controls.Add(this.grdLocationUdc);
            this.tpgLocCodes.Location = new System.Drawing.Point(4, 25);
            this.tpgLocCodes.Name = "tpgLocCodes";
            this.tpgLocCodes.Size = new System.Drawing.Size(485, 211);
            this.tpgLocCodes.TabIndex = 80;
            this.tpgLocCodes.Tag = "tpgLocationCode";
            this.tpgLocCodes.Text = "Location code";
            // 
            // grdLocationUdc
            // 
            this.grdLocationUdc.AddBtnTag = "NordabexAddBtn";
            this.grdLocationUdc.AddBtnText = "";
            this.grdLocationUdc.AddBtnVisible = true;
            this.grdLocationUdc.AllowNavigation = true;
            this.grdLocationUdc.DataMember = "";
            this.grdLocationUdc.DataSource = null;
            this.grdLocationUdc.DeleteBtnTag = "NordabexDeleteBtn";
            this.grdLocationUdc.DeleteBtnText = "";
            this.grdLocationUdc.DeleteBtnVisible = true;
            this.grdLocationUdc.DeleteDialogResult = DialogResult.None;
            this.grdLocationUdc.DeleteTitleID = 61;
            this.grdLocationUdc.DialogButtons = MessageBoxButtons.YesNo;
            this.grdLocationUdc.DialogDefaultButton = MessageBoxDefaultButton.Button1;
            this.grdLocationUdc.DialogIcon = MessageBoxIcon.Question;
            this.grdLocationUdc.EditBtnTag = "NordabexEditBtn";
            this.grdLocationUdc.EditBtnText = "";
            this.grdLocationUdc.EditBtnVisible = true;
            this.grdLocationUdc.EnableAddBtn = true;
            this.grdLocationUdc.EnableDeleteBtn = true;
            this.grdLocationUdc.EnableEditBtn = true;
            this.grdLocationUdc.EnableMultipleSelection = true;
            this.grdLocationUdc.FlatMode = false;
            this.grdLocationUdc.FormId = 46;
            this.grdLocationUdc.GridSize = new System.Drawing.Size(470, 165);
            this.grdLocationUdc.HeaderKey = "CustomerControlPanel.grdLocationUdc";
            this.grdLocationUdc.HeaderTextID = 0;
            this.grdLocationUdc.IsColumnResized = false;
            this.grdLocationUdc.Location = new System.Drawing.Point(8, 10);
            this.grdLocationUdc.MessageID = 132;
            this.grdLocationUdc.Name = "grdLocationUdc";
            this.grdLocationUdc.ParentElement = null;
            this.grdLocationUdc.Position = -1;
            this.grdLocationUdc.PrimaryKey = "LocationUDCID";
            this.grdLocationUdc.ReadOnly = true;
            this.grdLocationUdc.SelectionMode = NORDABEX.UMS.FWK.UI.GridSelectionMode.Multiple;
            this.grdLocationUdc.Size = new System.Drawing.Size(470, 198);
            this.grdLocationUdc.TabIndex = 0;
            this.grdLocationUdc.TableName = "LocationUDC";
            this.grdLocationUdc.TriBtnLocation = new System.Drawing.Point(354, 166);
            this.grdLocationUdc.TriButtonAlignment = NORDABEX.UMS.FWK.UI.ButtonAlignment.Center;
            this.grdLocationUdc.WillNotifyStateChange = false;
            this.grdLocationUdc.AddClick += new AddClickedHandler(this.grdLocationUdc_AddClick);
            this.grdLocationUdc.EditClick += new EditClickedHandler(this.grdLocationUdc_EditClick);
            this.grdLocationUdc.DeleteClick += new DeleteClickedHandler(this.grdLocationUdc_DeleteClick);

            ACPResizeUtils.CreateTableLayoutForDataGrid(grdLocationUdc);
            // 
            // tpgLocDeposits
            // 
            this.tpgLocDeposits.BackgroundImageLayout = ImageLayout.None;
            this.tpgLocDeposits.Controls.Add(this._depositHost);
            this.tpgLocDeposits.Location = new System.Drawing.Point(4, 25);
            this.tpgLocDeposits.Name = "tpgLocDeposits";
            this.tpgLocDeposits.Size = new System.Drawing.Size(485, 211);
            this.tpgLocDeposits.TabIndex = 80;
            this.tpgLocDeposits.Tag = "mnuDeposits";
            this.tpgLocDeposits.Text = "Deposits";
            this.tpgLocDeposits.AutoSize = true;
            // 
            // _depositHost
            // 
            this._depositHost.BackColorTransparent = true;
            this._depositHost.Dock = DockStyle.Fill;
            this._depositHost.Location = new System.Drawing.Point(0, 0);
            this._depositHost.Name = "_depositHost";
            this._depositHost.Size = new System.Drawing.Size(485, 211);
            this._depositHost.TabIndex = 0;
            this._depositHost.Child = this._depositView;
            // 
            // lcgRevenueClassID
            // 
            this.lcgRevenueClassID.AddBlankRow = false;
            this.lcgRevenueClassID.ComboBoxCausesValidation = true;
            this.lcgRevenueClassID.ComboBoxDataSource = null;
            this.lcgRevenueClassID.ComboBoxDescriptionMember = "";
            this.lcgRevenueClassID.ComboBoxDisplayMember = "";
            this.lcgRevenueClassID.ComboBoxEnabled = true;
            this.lcgRevenueClassID.ComboBoxItemHeight = 13;
            this.lcgRevenueClassID.ComboBoxMaxDropDownItems = 8;
            this.lcgRevenueClassID.ComboBoxMaxLength = 0;
            this.lcgRevenueClassID.ComboBoxSelectedIndex = -1;
            this.lcgRevenueClassID.ComboBoxSelectedItem = null;
            this.lcgRevenueClassID.ComboBoxSelectedText = "";
            this.lcgRevenueClassID.ComboBoxSelectedValue = null;
            this.lcgRevenueClassID.ComboBoxShowDescription = false;
            this.lcgRevenueClassID.ComboBoxSorted = false;
            this.lcgRevenueClassID.ComboBoxTabIndex = 2;
            this.lcgRevenueClassID.ComboBoxText = "";
            this.lcgRevenueClassID.ComboBoxValueMember = "";
            this.lcgRevenueClassID.ComboBoxWidth = 200;
            this.lcgRevenueClassID.IsMandatory = true;
            this.lcgRevenueClassID.IsRequired = false;
            this.lcgRevenueClassID.LabelAlign = NordabexLblComboGrp.LabelAlignment.Left;
            this.lcgRevenueClassID.LabelTabIndex = 0;
            this.lcgRevenueClassID.LabelText = "Classification:";
            this.lcgRevenueClassID.LabelWidth = 71;
            this.lcgRevenueClassID.Location = new System.Drawing.Point(8, 10);
            this.lcgRevenueClassID.Name = "lcgRevenueClassID";
            this.lcgRevenueClassID.SelectedValue = null;
            this.lcgRevenueClassID.Size = new System.Drawing.Size(200, 37);
            this.lcgRevenueClassID.TabIndex = 0;
            this.lcgRevenueClassID.ViewEnabled = false;
            // 
            // lcgCycleID
            // 
            this.lcgCycleID.AddBlankRow = false;
            this.lcgCycleID.ComboBoxCausesValidation = true;
            this.lcgCycleID.ComboBoxDataSource = null;
            this.lcgCycleID.ComboBoxDescriptionMember = "";
            this.lcgCycleID.ComboBoxDisplayMember = "";
            this.lcgCycleID.ComboBoxEnabled = true;
            this.lcgCycleID.ComboBoxMaxDropDownItems = 8;
            this.lcgCycleID.ComboBoxMaxLength = 0;
            this.lcgCycleID.ComboBoxSelectedIndex = -1;
            this.lcgCycleID.ComboBoxSelectedItem = null;
            this.lcgCycleID.ComboBoxSelectedText = "";
            this.lcgCycleID.ComboBoxSelectedValue = null;
            this.lcgCycleID.ComboBoxShowDescription = false;
            this.lcgCycleID.ComboBoxSorted = false;
            this.lcgCycleID.ComboBoxTabIndex = 2;
            this.lcgCycleID.ComboBoxText = "";
            this.lcgCycleID.ComboBoxValueMember = "";
            this.lcgCycleID.ComboBoxWidth = 200;
            this.lcgCycleID.IsMandatory = true;
            this.lcgCycleID.IsRequired = false;
            this.lcgCycleID.LabelAlign = NordabexLblComboGrp.LabelAlignment.Left;
            this.lcgCycleID.LabelTabIndex = 0;
            this.lcgCycleID.LabelText = "Cycle:";
            this.lcgCycleID.LabelWidth = 36;
            this.lcgCycleID.Location = new System.Drawing.Point(8, 49);
            this.lcgCycleID.Name = "lcgCycleID";
            this.lcgCycleID.SelectedValue = null;
            this.lcgCycleID.Size = new System.Drawing.Size(200, 37);
            this.lcgCycleID.TabIndex = 2;
            this.lcgCycleID.ViewEnabled = false;
            this.lcgCycleID.ComboBoxSelectedIndexChanged += new ComboBoxSelectedIndexChangedHandler(this.lcgCycleID_ComboBoxSelectedIndexChanged);
            // 
            // lcgRouteID
            // 
            this.lcgRouteID.AddBlankRow = false;
            this.lcgRouteID.ComboBoxCausesValidation = true;
            this.lcgRouteID.ComboBoxDataSource = null;
            this.lcgRouteID.ComboBoxDescriptionMember = "";
            this.lcgRouteID.ComboBoxDisplayMember = "";
            this.lcgRouteID.ComboBoxEnabled = true;
            this.lcgRouteID.ComboBoxMaxDropDownItems = 8;
            this.lcgRouteID.ComboBoxMaxLength = 0;
            this.lcgRouteID.ComboBoxSelectedIndex = -1;
            this.lcgRouteID.ComboBoxSelectedItem = null;
            this.lcgRouteID.ComboBoxSelectedText = "";
            this.lcgRouteID.ComboBoxSelectedValue = null;
            this.lcgRouteID.ComboBoxShowDescription = false;
            this.lcgRouteID.ComboBoxSorted = false;
            this.lcgRouteID.ComboBoxTabIndex = 2;
            this.lcgRouteID.ComboBoxText = "";
            this.lcgRouteID.ComboBoxValueMember = "";
            this.lcgRouteID.ComboBoxWidth = 200;
            this.lcgRouteID.IsMandatory = true;
            this.lcgRouteID.IsRequired = false;
            this.lcgRouteID.LabelAlign = NordabexLblComboGrp.LabelAlignment.Left;
            this.lcgRouteID.LabelTabIndex = 0;
            this.lcgRouteID.LabelText = "Route";
            this.lcgRouteID.LabelWidth = 36;
            this.lcgRouteID.Location = new System.Drawing.Point(8, 88);
            this.lcgRouteID.Name = "lcgRouteID";
            this.lcgRouteID.SelectedValue = null;
            this.lcgRouteID.Size = new System.Drawing.Size(200, 37);
            this.lcgRouteID.TabIndex = 4;
            this.lcgRouteID.Tag = "lblRouteLabel";
            this.lcgRouteID.ViewEnabled = false;
            // 
            // lcgBillPeriodID
            // 
            this.lcgBillPeriodID.AddBlankRow = false;
            this.lcgBillPeriodID.ComboBoxCausesValidation = true;
            this.lcgBillPeriodID.ComboBoxDataSource = null;
            this.lcgBillPeriodID.ComboBoxDescriptionMember = "";
            this.lcgBillPeriodID.ComboBoxDisplayMember = "";
            this.lcgBillPeriodID.ComboBoxEnabled = true;
            this.lcgBillPeriodID.ComboBoxItemHeight = 13;
            this.lcgBillPeriodID.ComboBoxMaxDropDownItems = 8;
            this.lcgBillPeriodID.ComboBoxMaxLength = 0;
            this.lcgBillPeriodID.ComboBoxSelectedIndex = -1;
            this.lcgBillPeriodID.ComboBoxSelectedItem = null;
            this.lcgBillPeriodID.ComboBoxSelectedText = "";
            this.lcgBillPeriodID.ComboBoxSelectedValue = null;
            this.lcgBillPeriodID.ComboBoxShowDescription = false;
            this.lcgBillPeriodID.ComboBoxSorted = false;
            this.lcgBillPeriodID.ComboBoxTabIndex = 2;
            this.lcgBillPeriodID.ComboBoxText = "";
            this.lcgBillPeriodID.ComboBoxValueMember = "";
            this.lcgBillPeriodID.ComboBoxWidth = 200;
            this.lcgBillPeriodID.IsRequired = false;
            this.lcgBillPeriodID.LabelAlign = NordabexLblComboGrp.LabelAlignment.Left;
            this.lcgBillPeriodID.LabelTabIndex = 0;
            this.lcgBillPeriodID.LabelText = "Billing period:";
            this.lcgBillPeriodID.LabelWidth = 69;
            this.lcgBillPeriodID.Location = new System.Drawing.Point(8, 127);
            this.lcgBillPeriodID.Name = "lcgBillPeriodID";
            this.lcgBillPeriodID.SelectedValue = null;
            this.lcgBillPeriodID.Size = new System.Drawing.Size(200, 37);
            this.lcgBillPeriodID.TabIndex = 6;
            this.lcgBillPeriodID.ViewEnabled = false;
            // 
            // lcgRegion
            // 
            this.lcgRegion.AddBlankRow = true;
            this.lcgRegion.ComboBoxCausesValidation = true;
            this.lcgRegion.ComboBoxDataSource = null;
            this.lcgRegion.ComboBoxDescriptionMember = "";
            this.lcgRegion.ComboBoxDisplayMember = "";
            this.lcgRegion.ComboBoxEnabled = true;
            this.lcgRegion.ComboBoxItemHeight = 13;
            this.lcgRegion.ComboBoxMaxDropDownItems = 8;
            this.lcgRegion.ComboBoxMaxLength = 50;
            this.lcgRegion.ComboBoxSelectedIndex = -1;
            this.lcgRegion.ComboBoxSelectedItem = null;
            this.lcgRegion.ComboBoxSelectedText = "";
            this.lcgRegion.ComboBoxSelectedValue = null;
            this.lcgRegion.ComboBoxShowDescription = false;
            this.lcgRegion.ComboBoxSorted = false;
            this.lcgRegion.ComboBoxTabIndex = 2;
            this.lcgRegion.ComboBoxText = "";
            this.lcgRegion.ComboBoxValueMember = "";
            this.lcgRegion.ComboBoxWidth = 260;
            this.lcgRegion.DropDownStyle = ComboBoxStyle.DropDown;
            this.lcgRegion.IsRequired = false;
            this.lcgRegion.LabelAlign = NordabexLblComboGrp.LabelAlignment.Left;
            this.lcgRegion.LabelTabIndex = 0;
            this.lcgRegion.LabelText = "Region/Subdivision:";
            this.lcgRegion.LabelWidth = 103;
            this.lcgRegion.Location = new System.Drawing.Point(216, 88);
            this.lcgRegion.Name = "lcgRegion";
            this.lcgRegion.SelectedValue = null;
            this.lcgRegion.Size = new System.Drawing.Size(260, 37);
            this.lcgRegion.TabIndex = 5;
            this.lcgRegion.Tag = "ltgRegionSubdivision";
            this.lcgRegion.ViewEnabled = false;
            // 
            // chkIsRental
            // 
            this.chkIsRental.AutoSize = true;
            this.chkIsRental.FlatStyle = FlatStyle.System;
            this.chkIsRental.Location = new System.Drawing.Point(8, 175);
            this.chkIsRental.Name = "chkIsRental";
            this.chkIsRental.Size = new System.Drawing.Size(63, 18);
            this.chkIsRental.TabIndex = 8;
            this.chkIsRental.Tag = "chkIsRental";
            this.chkIsRental.Text = "Rental";
            this.chkIsRental.UseVisualStyleBackColor = true;
            this.chkIsRental.CheckedChanged += new System.EventHandler(this.chkIsRental_CheckedChanged);
            // 
            // lcgCrossStreet
            // 
            this.lcgCrossStreet.AddBlankRow = true;
            this.lcgCrossStreet.ComboBoxCausesValidation = true;
            this.lcgCrossStreet.ComboBoxDataSource = null;
            this.lcgCrossStreet.ComboBoxDescriptionMember = "";
            this.lcgCrossStreet.ComboBoxDisplayMember = "";
            this.lcgCrossStreet.ComboBoxEnabled = true;
            this.lcgCrossStreet.ComboBoxItemHeight = 13;
            this.lcgCrossStreet.ComboBoxMaxDropDownItems = 8;
            this.lcgCrossStreet.ComboBoxMaxLength = 50;
            this.lcgCrossStreet.ComboBoxSelectedIndex = -1;
            this.lcgCrossStreet.ComboBoxSelectedItem = null;
            this.lcgCrossStreet.ComboBoxSelectedText = "";
            this.lcgCrossStreet.ComboBoxSelectedValue = null;
            this.lcgCrossStreet.ComboBoxShowDescription = false;
            this.lcgCrossStreet.ComboBoxSorted = false;
            this.lcgCrossStreet.ComboBoxTabIndex = 2;
            this.lcgCrossStreet.ComboBoxText = "";
            this.lcgCrossStreet.ComboBoxValueMember = "";
            this.lcgCrossStreet.ComboBoxWidth = 260;
            this.lcgCrossStreet.DropDownStyle = ComboBoxStyle.DropDown;
            this.lcgCrossStreet.IsRequired = false;
            this.lcgCrossStreet.LabelAlign = NordabexLblComboGrp.LabelAlignment.Left;
            this.lcgCrossStreet.LabelTabIndex = 0;
            this.lcgCrossStreet.LabelText = "Cross Street:";
            this.lcgCrossStreet.LabelWidth = 67;
            this.lcgCrossStreet.Location = new System.Drawing.Point(216, 166);
            this.lcgCrossStreet.Name = "lcgCrossStreet";
            this.lcgCrossStreet.SelectedValue = null;
            this.lcgCrossStreet.Size = new System.Drawing.Size(260, 37);
            this.lcgCrossStreet.TabIndex = 9;
            this.lcgCrossStreet.Tag = "";
            this.lcgCrossStreet.ViewEnabled = false;
            // 
            // lcgLocation
            // 
            this.lcgLocation.AddBlankRow = true;
            this.lcgLocation.ComboBoxCausesValidation = true;
            this.lcgLocation.ComboBoxDataSource = null;
            this.lcgLocation.ComboBoxDescriptionMember = "";
            this.lcgLocation.ComboBoxDisplayMember = "";
            this.lcgLocation.ComboBoxEnabled = true;
            this.lcgLocation.ComboBoxItemHeight = 13;
            this.lcgLocation.ComboBoxMaxDropDownItems = 8;
            this.lcgLocation.ComboBoxMaxLength = 50;
            this.lcgLocation.ComboBoxSelectedIndex = -1;
            this.lcgLocation.ComboBoxSelectedItem = null;
            this.lcgLocation.ComboBoxSelectedText = "";
            this.lcgLocation.ComboBoxSelectedValue = null;
            this.lcgLocation.ComboBoxShowDescription = false;
            this.lcgLocation.ComboBoxSorted = false;
            this.lcgLocation.ComboBoxTabIndex = 2;
            this.lcgLocation.ComboBoxText = "";
            this.lcgLocation.ComboBoxValueMember = "";
            this.lcgLocation.ComboBoxWidth = 260;
            this.lcgLocation.DropDownStyle = ComboBoxStyle.DropDown;
            this.lcgLocation.IsRequired = false;
            this.lcgLocation.LabelAlign = NordabexLblComboGrp.LabelAlignment.Left;
            this.lcgLocation.LabelTabIndex = 0;
            this.lcgLocation.LabelText = "Location desc.:";
            this.lcgLocation.LabelWidth = 80;
            this.lcgLocation.Location = new System.Drawing.Point(216, 10);
            this.lcgLocation.Name = "lcgLocation";
            this.lcgLocation.SelectedValue = null;
            this.lcgLocation.Size = new System.Drawing.Size(260, 37);
            this.lcgLocation.TabIndex = 1;
            this.lcgLocation.Tag = "ltgLocation";
            this.lcgLocation.ViewEnabled = false;
            // 
            // tabLocationInfo
            // 
            this.tabLocationInfo.Controls.Add(this.tpgLocDetails);
            this.tabLocationInfo.Controls.Add(this.tpgLocDeposits);
            this.tabLocationInfo.Controls.Add(this.tpgLocCodes);
            this.tabLocationInfo.Controls.Add(this.tpgLocPermits);
            this.tabLocationInfo.Controls.Add(this.tabCustomFields);
            this.tabLocationInfo.Location = new System.Drawing.Point(422, 10);
            this.tabLocationInfo.Name = "tabLocationInfo";
            this.tabLocationInfo.SelectedIndex = 0;
            this.tabLocationInfo.Size = new System.Drawing.Size(493, 240);
            this.tabLocationInfo.TabIndex = 500;
            this.tabLocationInfo.AutoSize = true;
            this.tabLocationInfo.Dock = DockStyle.Fill;
            this.tabLocationInfo.SelectedIndexChanged += new EventHandler(this.TabLocationInfo_SelectedIndexChanged);
            // 
            // ltgParcelNo
            // 
            this.ltgParcelNo.LabelText = "Parcel No.:";
            this.ltgParcelNo.Location = new System.Drawing.Point(216, 49);
            this.ltgParcelNo.Name = "ltgParcelNo";
            this.ltgParcelNo.Size = new System.Drawing.Size(260, 36);
            this.ltgParcelNo.TabIndex = 3;
            this.ltgParcelNo.TextBoxMaxLength = 50;
            // 
            // ltgConvID
            // 
            this.ltgConvID.LabelText = "Alt Location ID:";
            this.ltgConvID.Location = new System.Drawing.Point(216, 127);
            this.ltgConvID.Name = "ltgConvID";
            this.ltgConvID.Size = new System.Drawing.Size(260, 36);
            this.ltgConvID.TabIndex = 7;
            this.ltgConvID.TextBoxMaxLength = 50;

            _locationAddressControl = new LocationAddressControl(ltgStreetNo, lcgStreetName, ltgStreetSuffix, ltgBuildingNo, lblUnitNo, lcgPropertyID, ltgLocationAdrs2, txtLocationAdrs3, ltgLocCity, lcgLocStateID, ltgLocZipCode, lcgLocCountryID, lcgLocCountyID, ltgLocGeoCode, btnLocStateLookup, btnLocCountryLookup, imgLocGeoCode);
            // 
            // grpLocationAddress
            // 
            this.grpLocationAddress.BackgroundImageLayout = ImageLayout.None;
            this.grpLocationAddress.Location = new System.Drawing.Point(8, 8);
            this.grpLocationAddress.Name = "grpLocationAddress";
            this.grpLocationAddress.Size = new System.Drawing.Size(406, 242);
            this.grpLocationAddress.TabIndex = 100;
            this.grpLocationAddress.TabStop = false;
            this.grpLocationAddress.Tag = "grpLocationAddress";
            this.grpLocationAddress.Text = "Location address";
            grpLocationAddress.Dock = DockStyle.Fill;
            this.grpLocationAddress.Controls.Add(_locationAddressControl);
            _locationDetailsTabControl = new LocationDetailsTabControl(lcgRevenueClassID, lcgLocation, lcgCycleID, ltgParcelNo, lcgRouteID, lcgRegion, lcgBillPeriodID, ltgConvID, chkIsRental, lcgCrossStreet);
            // 
            // tpgLocDetails
            // 
            this.tpgLocDetails.BackgroundImageLayout = ImageLayout.None;
            this.tpgLocDetails.Controls.Add(this._locationDetailsTabControl);
            this.tpgLocDetails.Location = new System.Drawing.Point(4, 22);
            this.tpgLocDetails.Name = "tpgLocDetails";
            this.tpgLocDetails.Size = new System.Drawing.Size(485, 214);
            this.tpgLocDetails.TabIndex = 80;
            this.tpgLocDetails.Tag = "grpDetails";
            this.tpgLocDetails.Text = "Details";

            this._mainPanel.AddRowStyles(new float[] { 60, 5, 35 });
            this._mainPanel.AddColumnStyles(2);
            this._mainPanel.Controls.Add(grpLocationAddress, 0, 0);
            this._mainPanel.Controls.Add(tabLocationInfo, 1, 0);
            this._mainPanel.Controls.Add(grpLocMessageCenter, 0, 2);
            this._mainPanel.Controls.Add(grdServices, 1, 1);
            this._mainPanel.SetRowSpan(grpLocationAddress, 2);
            this._mainPanel.SetRowSpan(grdServices, 2);
            this.Name = "LocationControl";
            this.Controls.Add(_mainPanel);

            this.grpLocMessageCenter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdLocCenterNotes)).EndInit();
            this.grpLocationAddress.ResumeLayout(false);
            this.tabCustomFields.ResumeLayout(false);
            this.tpgLocPermits.ResumeLayout(false);
            this.tpgLocCodes.ResumeLayout(false);
            this.tpgLocDeposits.ResumeLayout(false);
            this.tpgLocDetails.ResumeLayout(false);
            this.tabLocationInfo.ResumeLayout(false);
            this._mainPanel.ResumeLayout(false);
            this._locationAddressMessageCenterPanel.ResumeLayout(false);
            this._locationInfoServicesPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }


        /// <summary>
        /// Street names for the selected property, or for the whole company when none is selected.
        /// They are bound to the street-name combo with the name as both text and value.
        /// </summary>
        private DataTable dtbStreetNames = new DataTable();
        private DataTable dtbCrossStreets = new DataTable();
        private DataTable dtbLocationDesc = new DataTable();
        private DataTable dtbRegions = new DataTable();
        /// <summary>
        /// Last service list loaded by PopulateServices, named Utility or ServiceLocation to match
        /// the grid's table style. It stays null until a customer or service location has been
        /// loaded.
        /// </summary>
        private DataTable dtbService;
        /// <summary>
        /// Country list copied from the combo data, or reloaded from the server after a country or
        /// state is added through a lookup.
        /// </summary>
        private DataTable dtbLocationCountry;
        /// <summary>
        /// Full state list copied from the combo data. OnLocationCountryChange narrows its default
        /// view to the selected country before binding it to the state combo.
        /// </summary>
        private DataTable dtbLocState;
        /// <summary>
        /// County list copied from the combo data, with an extra first row whose StateID and
        /// CountyID are -1. Every county filter in this class keeps that row, so the combo has a
        /// placeholder entry that the code selects to mean no county.
        /// </summary>
        private DataTable dtbLocStateCounty;
        /// <summary>
        /// Routes behind the route combo: either the shared Route table from the combo data or the
        /// property-specific table fetched in BindRoute. The cycle handler narrows its default view
        /// to the chosen cycle.
        /// </summary>
        private DataTable dtbRoute;
        /// <summary>
        /// Empty permit table built from the permit grid style in ApplyLocPermitGridDetails.
        /// PopulateLocationPermit declares a local with the same name, which shadows this field.
        /// </summary>
        private DataTable dtbLocPermit;
        /// <summary>
        /// Empty location-code table built from the code grid style in ApplyLocUDCGridDetails.
        /// </summary>
        private DataTable dtbLocUdc;
        /// <summary>
        /// Number of service maintenance forms opened from the services grid that are not yet
        /// closed. It is raised before each open, lowered in objService_Closing, and lowered in the
        /// catch blocks when opening fails.
        /// </summary>
        private int intChildFormCount = 0;
        /// <summary>
        /// Property ID last applied to the street, description and route lists. The property
        /// handler and SetPropertyID skip the reload when the new value equals it; 0 means no
        /// property.
        /// </summary>
        private int intOldPropertyId = 0;
        /// <summary>
        /// Guard set while the cycle handler puts back the previous cycle, so a selection change
        /// raised by that assignment returns at once. BindRoute and the handler's catch blocks
        /// clear it.
        /// </summary>
        private bool blnIsCycleReset = false;
        /// <summary>
        /// Cycle to restore when the user rejects a cycle change. SetCycleID and
        /// SetupLocationControlValues record it; form load and ResetOldBillPeriodCycle zero it.
        /// </summary>
        private int intOldCycleID = 0;
        /// <summary>
        /// Bill period of the saved location. While it is 0 the cycle handler never asks for
        /// confirmation. Example: saved 2, new cycle's period 5, LocationID 10 → prompt; saved 0 →
        /// no prompt.
        /// </summary>
        private int intOldBillPeriodID = 0;
        /// <summary>
        /// Extra switch for the cycle-change confirmation. When false, the new bill period is
        /// applied without asking.
        /// </summary>
        private bool blnShowCycleChangeMessage = true;
        /// <summary>
        /// Route read from the location row in SetupLocationControlValues and written back after
        /// the property and cycle selections may have replaced it.
        /// </summary>
        private int intOldRouteID = 0;
        /// <summary>
        /// Server setting, read in OnFormLoad, that enables the Move In Final Utility feature. It
        /// stays false when that call fails, because the exception is only published.
        /// </summary>
        private bool _allowMoveInFinalUtilities = false;
        /// <summary>
        /// True when the Move In Final Utility action must not be offered, which is any of: no
        /// saved location or customer (ID below 1), utility status other than Final, unsaved edits,
        /// or the feature switched off. Example: LocationID 8, CustomerID 3, status Final, no
        /// edits, feature on → false, so the button may show.
        /// </summary>
        private bool _blockMoveInFinalUtilities
        {
            get
            {
                return
                LocationID < 1
                || CustomerID < 1
                || UtilityStatus != FWK.UI.ControlEnumerations.UtilityStatus.Final
                || this.IsDirty
                || !_allowMoveInFinalUtilities;
            }
        }

        /// <summary>
        /// List of final utility IDs that should host the Move In Final Utility button when selected
        /// </summary>
        private List<int> _finalUtilityIDsForMoveIn = new List<int>();

        /// <summary>
        /// Occurs when [request set up owner tab].
        /// </summary>
        public event EventHandler<SDK.Common.EventArgs<bool>> RequestSetUpOwnerTab;
        #endregion

        /// <summary>
        /// Builds the designer controls first, then the custom fields view model, then wires the
        /// custom fields tab.
        /// </summary>
        public LocationControl()
        {
            InitializeComponent();
            // Created after InitializeComponent and before InitializeCustomFields, because that
            // method needs both this view model and the ctlCustomFields host built by the designer
            // code.
            CustomFieldsViewModel = new EditCustomFieldsViewModel(CustomFieldTableType.Location);
            InitializeCustomFields();
        }

        /// <summary>
        /// Handles selection changes in the services grid. The Move In Final Utility button is
        /// shown only when the feature is on, a customer is loaded with Final status, and the first
        /// selected row's UtilityID is in the list built by GetFinalUtilityIDsForMoveIn. Example:
        /// first selected row UtilityID 15, list {15, 22} → visible, unless
        /// _blockMoveInFinalUtilities hides it anyway, for instance while the page has unsaved
        /// edits.
        /// </summary>
        private void GrdServices_SelectedRowChanged()
        {
            try
            {
                // With the feature off, the button's visibility is left as it is.
                if (!_allowMoveInFinalUtilities)
                {
                    return;
                }

                var selectedRows = grdServices?.GetSelectedRows();

                // Only the first selected row is tested. GetUtilityIDFromDataRow yields 0 for an
                // unreadable ID, and 0 never enters the list because IDs below 1 are skipped when
                // it is built.
                if
                (
                    this.CustomerID > 0
                    && this.UtilityStatus == FWK.UI.ControlEnumerations.UtilityStatus.Final
                    && selectedRows != null
                    && selectedRows.Rows?.Count > 0
                    && (_finalUtilityIDsForMoveIn?.Contains(GetUtilityIDFromDataRow(selectedRows.Rows[0])) ?? false)
                )
                {
                    // Take action currently only on the first selected row to enable the Move In Final Utilities button 

                    SetMoveInFinalUtilityButtonVisibility(true);
                    return;
                }

                // Every other case hides the button.
                SetMoveInFinalUtilityButtonVisibility(false);

            }
            catch (Exception ex)
            {
                // Errors are only published; nothing is shown to the user.
                Publisher.Publish(ex);
            }
        }

        /// <summary>
        /// Forwards the Rental check state to listeners of RequestSetUpOwnerTab. An exception
        /// thrown by a listener is shown in an error box.
        /// </summary>
        private void chkIsRental_CheckedChanged(object sender, System.EventArgs e)
        {
            try
            {
                RaiseRequestSetUpOwnerTab(chkIsRental.Checked);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Reacts to a new cycle. It looks up the cycle's bill period, asks before changing an
        /// existing location's bill period, and writes BillPeriodID and CycleID into the first
        /// CustomerLocation row. It then narrows the routes to the cycle and takes the route when
        /// exactly one fits.
        /// </summary>
        private void lcgCycleID_ComboBoxSelectedIndexChanged()
        {
            try
            {
                // Returns while a restore is in progress or when nothing is selected.
                if (blnIsCycleReset || lcgCycleID.ComboBoxSelectedValue == null)
                {
                    return;
                }
                else
                {
                    // Finds the chosen cycle in the combo's own table, with the filter built from
                    // the value, e.g. 3 → "CycleID = 3". With no match, the bill period step is
                    // skipped but routes are still updated.
                    DataRow[] arrTemp = ((DataTable)lcgCycleID.ComboBoxDataSource).Select("CycleID = " + lcgCycleID.ComboBoxSelectedValue);
                    if (arrTemp.Length > 0)
                    {
                        // Converted through Int16, so a BillPeriodID above 32767 throws
                        // OverflowException and ends in the general catch with an error box.
                        int intNewBillPeriodID = Convert.ToInt16(arrTemp[0]["BillPeriodID"]);
                        // Prompts only when both periods are known, the location is saved, the
                        // period actually changes and the message switch is on. Example: old 2,
                        // new 5, LocationID 10 → prompt; old 0 after a fresh load → no prompt.
                        if (intOldBillPeriodID > 0 && intNewBillPeriodID > 0 && LocationID > 0 && intNewBillPeriodID != intOldBillPeriodID && blnShowCycleChangeMessage)
                        {
                            string strMessage = NORDABEX.UMS.Client.Utils.Globalization.GetMessage("240");
                            if (MessageBox.Show(this, strMessage, this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Information) != DialogResult.Yes)
                            {
                                // The flag brackets the restore so a selection change it raises
                                // returns at the guard. The bill period combo and the row are left
                                // untouched on this path.
                                blnIsCycleReset = true;
                                lcgCycleID.ComboBoxSelectedValue = intOldCycleID;
                                blnIsCycleReset = false;
                                return;
                            }
                        }
                        // The bill period follows the cycle. SetHasLocationIDOrLocation(true)
                        // disables this combo, so for a located record it changes through this
                        // handler.
                        lcgBillPeriodID.ComboBoxSelectedValue = intNewBillPeriodID;
                        if (CustomerData != null)
                        {
                            if (CustomerData.Tables.Contains("CustomerLocation"))
                            {
                                if (CustomerData.Tables["CustomerLocation"].Rows.Count > 0)
                                {
                                    // BeginEdit keeps these values in the row's proposed version
                                    // until an EndEdit or AcceptChanges elsewhere. Nothing is
                                    // written when CustomerData lacks a CustomerLocation row.
                                    CustomerData.Tables["CustomerLocation"].Rows[0].BeginEdit();
                                    CustomerData.Tables["CustomerLocation"].Rows[0]["BillPeriodID"] = intNewBillPeriodID;
                                    CustomerData.Tables["CustomerLocation"].Rows[0]["CycleID"] = lcgCycleID.ComboBoxSelectedValue;
                                }
                            }
                        }
                    }

                    // No property (null or 0; Convert.ToInt32 maps null to 0) switches back to the
                    // shared Route table, since BindRoute may have swapped in a property-specific
                    // one.
                    if (Convert.ToInt32(lcgPropertyID.ComboBoxSelectedValue) == 0)
                    {
                        dtbRoute = ComboBoxesData.Tables["Route"];
                    }

                    if (dtbRoute != null)
                    {
                        // Narrows the route table's default view to the chosen cycle.
                        dtbRoute.DefaultView.RowFilter = "CycleID = " + lcgCycleID.ComboBoxSelectedValue;
                        if (CustomerData != null)
                        {
                            if (CustomerData.Tables.Contains("CustomerLocation"))
                            {
                                // Exactly one route for the cycle is copied into the row. Zero or
                                // several set the route combo to 0 so the user chooses. In both
                                // cases the combo is rebound to the row's RouteID afterwards.
                                if (CustomerData.Tables["CustomerLocation"].Rows.Count > 0 && dtbRoute.DefaultView.Count == 1)
                                {
                                    CustomerData.Tables["CustomerLocation"].Rows[0].BeginEdit();
                                    CustomerData.Tables["CustomerLocation"].Rows[0]["RouteID"] = dtbRoute.DefaultView[0]["RouteID"];
                                }
                                else
                                {
                                    lcgRouteID.SelectedValue = 0;
                                }
                                // Binding SelectedValue to RouteID makes the combo show and edit
                                // the row value handled above.
                                DataBindingManager.SetDataBinding(lcgRouteID.NordabexCombo, CustomerData.Tables["CustomerLocation"], "SelectedValue", "RouteID");
                            }
                        }
                    }
                }
            }
            catch (FacadeException ex)
            {
                // Clears the guard so an error during a restore cannot leave later cycle changes
                // ignored.
                blnIsCycleReset = false;
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                blnIsCycleReset = false;
                MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Reloads the lookup lists for a newly chosen property and rebinds the editable combos'
        /// text to the location row. Example: 0 → 12 reloads property 12's streets, descriptions,
        /// cycles and routes; choosing 12 again stops at the equality check.
        /// </summary>
        private void lcgPropertyID_ComboBoxSelectedIndexChange()
        {
            try
            {
                // A null selection counts as property 0, which means the company-wide lists.
                int intPropertyId = Convert.ToInt32(lcgPropertyID.ComboBoxSelectedValue ?? 0);
                if (intPropertyId == intOldPropertyId) { return; }
                // Recorded before the reload, so if the reload throws, the same property is not
                // retried until a different one is chosen.
                intOldPropertyId = intPropertyId;

                RefreshDataForPropertyChange(intPropertyId);

                // Street, cross street and description text are rebound to the row's columns after
                // RefreshDataForPropertyChange replaced those combos' lists.
                if (CustomerData != null)
                {
                    if (CustomerData.Tables.Contains("CustomerLocation"))
                    {
                        DataBindingManager.SetDataBinding(lcgStreetName.NordabexCombo, CustomerData.Tables["CustomerLocation"], "Text", "StreetName");
                        DataBindingManager.SetDataBinding(lcgCrossStreet.NordabexCombo, CustomerData.Tables["CustomerLocation"], "Text", "CrossStreet");
                        DataBindingManager.SetDataBinding(lcgLocation.NordabexCombo, CustomerData.Tables["CustomerLocation"], "Text", "Location");
                    }
                }

                // Enable validates that acp isLicensed is true and PM/AM Settings page has AssociateCommunityLocation = true 
                MakePropertyFieldMandatory();

            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The property combo is shown and enabled only under a Property Management license. It is
        /// mandatory only when that license is present and the associate-community-location setting
        /// is on.
        /// </summary>
        internal void MakePropertyFieldMandatory()
        {
            lcgPropertyID.Visible = NORDABEXInit.IsLicensed(NORDABEXInit.PropertyManagement);
            lcgPropertyID.IsMandatory = NORDABEXInit.IsLicensed(NORDABEXInit.PropertyManagement) && NORDABEXInit.IsAssociateCommunityLocation;
            lcgPropertyID.EnableControl(NORDABEXInit.IsLicensed(NORDABEXInit.PropertyManagement));
        }

        /// <summary>
        /// Opens the meter reading form limited to this location. A one-table data set (tblLocation
        /// with a single LocationID row) is serialized to XML and handed over as its limit options.
        /// The form is shown only when PopulateGrid(true) reports success, and it is disposed when
        /// the using block ends.
        /// </summary>
        private void btnMeterRead_Click(object sender, EventArgs e)
        {
            DialogResult dlgResult;
            try
            {
                using (EnterMeterReadings objMeterRead = new EnterMeterReadings())
                {
                    objMeterRead.FormParent = WinFormsEx.FindFormEx(this) as FWK.UI.NordabexForms.NordabexBaseForm;
                    DataSet dsMeterRead = new DataSet();
                    DataTable dtLocation = new DataTable("tblLocation");
                    DataColumn dcLocation = new DataColumn("LocationID", typeof(int));
                    dtLocation.Columns.Add(dcLocation);
                    DataRow drLocation = dtLocation.NewRow();
                    drLocation["LocationID"] = this.LocationID;
                    dtLocation.Rows.Add(drLocation);
                    dsMeterRead.Tables.Add(dtLocation);
                    // The same XML serves as both the exception limits and the general limits.
                    objMeterRead.LimitOptionsForExceptions = dsMeterRead.GetXml();
                    objMeterRead.LimitOptions = objMeterRead.LimitOptionsForExceptions;

                    objMeterRead.FormID = (int)UMSActivity.Billing;
                    objMeterRead.LocationID = LocationID;
                    objMeterRead.CustomerID = CustomerID;

                    if (objMeterRead.PopulateGrid(true))
                    {
                        dlgResult = objMeterRead.ShowDialog(this);
                    }
                }
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.Delete), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Opens the add form for a service. With both a customer and a location, a utility form is
        /// used; with a location but CustomerID 0, a service location form is used. With no
        /// location nothing opens, but the service order commands are still refreshed.
        /// </summary>
        private void grdServices_AddClick()
        {
            try
            {
                if (CustomerID != 0 && LocationID != 0)
                {
                    UtilityMaintenance objService = new UtilityMaintenance();
                    // A missing property converts to 0.
                    int intPropertyID = Convert.ToInt32(lcgPropertyID.ComboBoxSelectedValue);
                    objService.PropertyID = intPropertyID;
                    objService.LocationNo = LocationNumber;
                    objService.LocationID = LocationID;
                    objService.LocationBillPeriod = Convert.ToInt32(lcgBillPeriodID.ComboBoxSelectedValue);
                    objService.AccountNo = AccountNumber;
                    objService.CustomerID = CustomerID;
                    // Counted before opening. objService_Closing lowers the count when the form
                    // closes, and the catch blocks lower it when opening throws.
                    intChildFormCount++;
                    objService.Closing += new System.ComponentModel.CancelEventHandler(this.objService_Closing);
                    // Inside a modal parent form the dialog opener is used; otherwise the form
                    // opens through the non-modal path.
                    if (this.ParentForm != null && this.ParentForm.Modal)
                    {
                        CustomerControlPanel.OpenAddDialog(objService, grdServices);
                    }
                    else
                    {
                        CustomerControlPanel.OpenAdd(objService, grdServices);
                    }
                }
                else if (CustomerID == 0 && LocationID != 0)
                {
                    ServiceLocationMaintenance objService = new ServiceLocationMaintenance();
                    int intPropertyID = Convert.ToInt32(lcgPropertyID.ComboBoxSelectedValue);
                    objService.PropertyID = intPropertyID;
                    objService.LocationID = LocationID;
                    // In service location mode the bill period comes from the location row, not
                    // the combo. A missing CustomerLocation row throws, and the catch reports it.
                    objService.LocationBillPeriod = Convert.ToInt16(CustomerData.Tables["CustomerLocation"].Rows[0]["BillPeriodID"]);
                    objService.LocationNo = LocationNumber;
                    intChildFormCount++;
                    objService.Closing += new System.ComponentModel.CancelEventHandler(this.objService_Closing);
                    if (this.ParentForm != null && this.ParentForm.Modal)
                    {
                        CustomerControlPanel.OpenAddDialog(objService, grdServices);
                    }
                    else
                    {
                        CustomerControlPanel.OpenAdd(objService, grdServices);
                    }
                }
                // Runs whether or not a form was opened.
                CustomerControlPanel.ServiceOrderControl.CompleteCanExecuteChanged();
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                intChildFormCount--;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                intChildFormCount--;
            }
        }

        /// <summary>
        /// Opens the edit form for the first row the grid reports for editing. Utility mode keys
        /// the form on UtilityID and also passes the ServiceLocationID; service location mode keys
        /// it on ServiceLocationID. As with adding, the parent's modal state picks the dialog or
        /// non-modal opener.
        /// </summary>
        private void grdServices_EditClick()
        {
            try
            {
                if (CustomerID != 0 && LocationID != 0)
                {
                    UtilityMaintenance objService = new UtilityMaintenance();
                    objService.StartPosition = FormStartPosition.CenterParent;
                    int intPropertyID = Convert.ToInt32(lcgPropertyID.ComboBoxSelectedValue);
                    objService.PropertyID = intPropertyID;
                    objService.AccountNo = AccountNumber;
                    objService.CustomerID = CustomerID;
                    objService.LocationNo = LocationNumber;
                    objService.LocationID = LocationID;
                    objService.LocationBillPeriod = Convert.ToInt32(lcgBillPeriodID.ComboBoxSelectedValue);
                    objService.PrimaryKey = "UtilityID";
                    // Both IDs come from the first row of EditRow(). DBNull in either column makes
                    // Convert throw, and the catch shows the error.
                    objService.UtilityID = Convert.ToInt32(grdServices.EditRow().Rows[0]["UtilityID"]);
                    objService.ServiceLocationID = Convert.ToInt32(grdServices.EditRow().Rows[0]["ServiceLocationID"]);
                    intChildFormCount++;
                    objService.Closing += new System.ComponentModel.CancelEventHandler(this.objService_Closing);
                    if (this.ParentForm != null && this.ParentForm.Modal)
                    {
                        CustomerControlPanel.OpenEditDialog(objService, grdServices);
                    }
                    else
                    {
                        CustomerControlPanel.OpenEdit(objService, grdServices);
                    }
                }
                else if (CustomerID == 0 && LocationID != 0)
                {
                    ServiceLocationMaintenance objService = new ServiceLocationMaintenance();
                    int intPropertyID = Convert.ToInt32(lcgPropertyID.ComboBoxSelectedValue);
                    objService.PropertyID = intPropertyID;
                    objService.LocationID = LocationID;
                    objService.LocationBillPeriod = Convert.ToInt16(CustomerData.Tables["CustomerLocation"].Rows[0]["BillPeriodID"]);
                    objService.LocationNo = LocationNumber;
                    objService.ServiceLocationID = Convert.ToInt32(grdServices.EditRow().Rows[0]["ServiceLocationID"]);
                    objService.PrimaryKey = "ServiceLocationID";
                    intChildFormCount++;
                    objService.Closing += new System.ComponentModel.CancelEventHandler(this.objService_Closing);
                    if (this.ParentForm != null && this.ParentForm.Modal)
                    {
                        CustomerControlPanel.OpenEditDialog(objService, grdServices);
                    }
                    else
                    {
                        CustomerControlPanel.OpenEdit(objService, grdServices);
                    }
                }
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.Delete), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Deletes the selected services on the server and reloads the grid. It refuses while the
        /// grid holds exactly one row and the page has unsaved edits. Example: one row and IsDirty
        /// true → warning only; three rows → the delete goes ahead whatever IsDirty is.
        /// </summary>
        private void grdServices_DeleteClick()
        {
            string strServiceXML;
            try
            {
                if (((DataTable)grdServices.DataSource).Rows.Count == 1 && IsDirty)
                {
                    MessageBox.Show(this, NORDABEX.UMS.Client.Utils.Globalization.GetMessage("727"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Delete XML for the selected rows. It goes to DeleteUtility when there is a
                // customer and to DeleteServiceLocation when there is none; with no saved location
                // neither call runs.
                strServiceXML = grdServices.GetDeleteXML();
                if (CustomerID > 0 && LocationID > 0)
                {
                    RemoteObjects.Invoke<ILocation>(r => r.DeleteUtility(strServiceXML));
                }
                else if (CustomerID == 0 && LocationID > 0)
                {
                    RemoteObjects.Invoke<ILocation>(r => r.DeleteServiceLocation(strServiceXML));
                }

                // Reloads when the grid had rows. The reload replaces the grid's table with the
                // server's current list.
                if (((DataTable)grdServices.DataSource).Rows.Count > 0)
                {
                    PopulateServices();
                }
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                // After a server error the list is still reloaded so the grid shows what the
                // server kept. A failure of that reload gets its own error box.
                try
                {
                    if (((DataTable)grdServices.DataSource).Rows.Count > 0)
                    {
                        PopulateServices();
                    }
                }
                catch (FacadeException exFac)
                {
                    MessageBox.Show(this, exFac.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                catch (Exception exFac)
                {
                    MessageBox.Show(this, CustomMessage.Get(exFac, ErrorType.Delete), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.Delete), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Runs when a service form opened from the grid is closing. It detaches itself so it runs
        /// once per form, lowers the open-form count, reloads services and refreshes the service
        /// order commands.
        /// </summary>
        private void objService_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                ((Form)sender).Closing -= new System.ComponentModel.CancelEventHandler(this.objService_Closing);
                intChildFormCount--;

                PopulateServices();

                CustomerControlPanel.ServiceOrderControl.CompleteCanExecuteChanged();
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                intChildFormCount--;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.Delete), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                intChildFormCount--;
            }
        }

        /// <summary>
        /// Cascades a country change. States are filtered to the country and sorted by
        /// abbreviation, and counties are filtered to the selected state plus the placeholder.
        /// Selections are then cleared or copied into the location row, depending on the panel's
        /// location mode. Example: country 1 → state filter "CountryID = 1".
        /// </summary>
        private void OnLocationCountryChange()
        {
            try
            {
                // Does nothing while no country is selected, or before PopulateComboBoxes has
                // stored the State table.
                if (lcgLocCountryID.ComboBoxSelectedValue != null && dtbLocState != null)
                {
                    dtbLocState.DefaultView.RowFilter = "CountryID = " + lcgLocCountryID.ComboBoxSelectedValue.ToString();
                    dtbLocState.DefaultView.Sort = "StateAbv ASC";
                    lcgLocStateID.Bind(dtbLocState, "StateAbv", "StateID", "StateName");

                    // With no state selected, the county view keeps the filter it already had.
                    if (lcgLocStateID.ComboBoxSelectedValue != null)
                    {
                        dtbLocStateCounty.DefaultView.RowFilter = "StateID = " + lcgLocStateID.ComboBoxSelectedValue.ToString() + " OR CountyID = -1";
                        dtbLocStateCounty.DefaultView.Sort = "CountyAbv ASC";
                    }
                    lcgLocCountyID.Bind(dtbLocStateCounty, "CountyAbv", "CountyID", "CountyName");
                    // More than one state clears the state choice; a single state keeps whatever
                    // selection rebinding left.
                    if (lcgLocStateID.ComboBoxItems.Count > 1)
                    {
                        lcgLocStateID.ComboBoxSelectedIndex = -1;
                    }

                    // In Add mode, state and county start empty. In Modify mode, outside the
                    // panel's loading phase, the resulting IDs go into the row; a cleared
                    // selection is written as 0 because Convert.ToInt32(null) returns 0.
                    if (CustomerControlPanel.LocationMode == (int)ComboBoxMode.Add)
                    {
                        lcgLocStateID.ComboBoxSelectedIndex = -1;
                        lcgLocCountyID.ComboBoxSelectedIndex = -1;
                    }
                    else if (CustomerControlPanel.LocationMode == (int)ComboBoxMode.Modify && !CustomerControlPanel.blnLocationDataLoading)
                    {
                        if (CustomerData.Tables["CustomerLocation"].Rows.Count > 0)
                        {
                            CustomerData.Tables["CustomerLocation"].Rows[0].BeginEdit();
                            CustomerData.Tables["CustomerLocation"].Rows[0]["LocStateID"] = Convert.ToInt32(lcgLocStateID.ComboBoxSelectedValue);
                            CustomerData.Tables["CustomerLocation"].Rows[0]["LocCountyID"] = Convert.ToInt32(lcgLocCountyID.ComboBoxSelectedValue);
                        }
                    }
                }
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Opens the country editor as a modal WPF window. On a true result it reloads countries
        /// from the server into dtbLocationCountry. When the location lookup button raised the
        /// event, it also rebinds the country combo, selects the new country and writes country and
        /// state into the row. A null or false result changes nothing.
        /// </summary>
        private void CountryLookUp(object sender, System.EventArgs e)
        {
            try
            {
                var country = new CountryViewModel(new Country());
                using (var vm = new EditCountryViewModel(0))
                {
                    using (var view = new EditCountryWindow())
                    {
                        view.ViewModel = vm;
                        view.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                        view.OwnerForm = this;
                        var lblog = view.ShowDialog();
                        if (lblog != null && (bool)lblog == true)
                        {
                            DataTable dtbTemp = RemoteObjects.Invoke<ICodeLibrary, DataTable>(r => r.ListCountries());
                            dtbTemp.TableName = "Country";

                            dtbLocationCountry = dtbTemp.Copy();

                            //locations
                            if (sender == btnLocCountryLookup)
                            {
                                lcgLocCountryID.Bind(dtbLocationCountry, "CountryAbv", "CountryID");
                                lcgLocCountryID.ComboBoxSelectedValue = vm.ActiveCountry.CountryID;
                                RebindCountryDropDownControls();
                            }

                            // The host is notified after any accepted edit, including when another
                            // sender raised this handler.
                            NotifyStateChange();
                        }
                        // The owner is cleared before the window is disposed at the end of its
                        // using block.
                        view.OwnerForm = null;
                    }
                }
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Opens the state editor in Add mode, prefilled with the current country. On OK it reloads
        /// states; if the state was added under another country, it also reloads countries and
        /// selects that country. It then rebinds and refilters the states, selects the new state,
        /// writes it into the row in Modify mode and notifies the host. Example: country 1
        /// selected, state added under country 2 → countries reloaded, country 2 and the new state
        /// selected.
        /// </summary>
        private void StateLookUp(object sender, System.EventArgs e)
        {
            try
            {
                // Country before the dialog, compared afterwards to detect that the state was
                // added under another country.
                Int32 ilngOldCountryId = 0;
                using (EditState objState = new EditState())
                {
                    objState.CountryID = Convert.ToInt32(lcgLocCountryID.ComboBoxSelectedValue);
                    ilngOldCountryId = Convert.ToInt32(lcgLocCountryID.ComboBoxSelectedValue);
                    objState.FormParent = WinFormsEx.FindFormEx(this) as FWK.UI.NordabexForms.NordabexBaseForm;

                    objState.FormMode = (int)ComboBoxMode.Add;

                    if (objState.ShowDialog(this) == DialogResult.OK)
                    {
                        DataTable dtbTemp = RemoteObjects.Invoke<ICodeLibrary, DataTable>(r => r.ListStates());
                        dtbTemp.TableName = "State";

                        dtbLocState = dtbTemp.Copy();

                        dtbTemp = null;

                        if (ilngOldCountryId != objState.CountryID)
                        {
                            dtbTemp = RemoteObjects.Invoke<ICodeLibrary, DataTable>(r => r.ListCountries());
                            dtbTemp.TableName = "Country";
                            dtbLocationCountry = dtbTemp.Copy();
                        }

                        if (ilngOldCountryId != objState.CountryID)
                        {
                            //locations
                            lcgLocCountryID.Bind(dtbLocationCountry, "CountryAbv", "CountryID");
                            lcgLocCountryID.ComboBoxSelectedValue = objState.CountryID;
                            RebindCountryDropDownControls();
                        }

                        lcgLocStateID.Bind(dtbLocState, "StateAbv", "StateID", "StateName");

                        // Refilters the state list for the current country. This can clear the
                        // state selection, which is why the new state is selected right after.
                        OnLocationCountryChange();

                        lcgLocStateID.ComboBoxSelectedValue = objState.StateID;
                        // In Modify mode CustomerData must be set. The row update is skipped when
                        // the location table is empty.
                        if (CustomerControlPanel.LocationMode == (int)ComboBoxMode.Modify && CustomerData.Tables["CustomerLocation"].Rows.Count > 0)
                        {
                            CustomerData.Tables["CustomerLocation"].Rows[0].BeginEdit();
                            CustomerData.Tables["CustomerLocation"].Rows[0]["LocStateID"] = Convert.ToInt32(lcgLocStateID.ComboBoxSelectedValue);
                        }

                        // Rebinds the state combo once more, keeping the selection, and writes
                        // LocStateID again through RebindStateDropDownControls.
                        RebindStateDropDownControls();

                        NotifyStateChange();
                    }
                }
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Rebinds the state combo to dtbLocState while keeping the selected state, then stores
        /// that state in the row. A missing selection becomes 0 and is written as 0.
        /// </summary>
        private void RebindStateDropDownControls()
        {
            int ilngStateId = Convert.ToInt32(lcgLocStateID.ComboBoxSelectedValue);

            lcgLocStateID.Bind(dtbLocState, "StateAbv", "StateID", "StateName");
            lcgLocStateID.ComboBoxSelectedValue = ilngStateId;

            if (CustomerData != null)
            {
                if (CustomerData.Tables.Contains("CustomerLocation"))
                {
                    if (CustomerData.Tables["CustomerLocation"].Rows.Count > 0)
                    {
                        CustomerData.Tables["CustomerLocation"].Rows[0].BeginEdit();
                        CustomerData.Tables["CustomerLocation"].Rows[0]["LocStateID"] = ilngStateId;
                    }
                }
            }
        }

        #region Location UDC Events
        /// <summary>
        /// Adds a location code through the modal code form for this location, then reloads codes
        /// from the server whatever the dialog result.
        /// </summary>
        private void grdLocationUdc_AddClick()
        {
            try
            {
                using (AddEditUDC objLocationUDC = new AddEditUDC())
                {
                    objLocationUDC.UDCType = UDCType.Location.ToString();
                    objLocationUDC.UDCTypeID = Convert.ToInt32(UDCType.Location);
                    objLocationUDC.ParentID = LocationID;
                    CustomerControlPanel.OpenAddDialog(objLocationUDC, grdLocationUdc);
                    PopulateLocationUDC();
                }
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Edits the selected code. The selection's XML from GetDeleteXML is read with XPath for
        /// UDCValID; an empty or non-numeric value makes int.Parse throw, and the catch shows it.
        /// The form is also told whether the code is mandatory for locations.
        /// </summary>
        private void grdLocationUdc_EditClick()
        {
            try
            {
                string strUDCXml = grdLocationUdc.GetDeleteXML();
                XPathDocument objPathDoc = new XPathDocument(new StringReader(strUDCXml));
                XPathNavigator objNavigator = objPathDoc.CreateNavigator();
                Utilities objUpdate = new Utilities();

                using (AddEditUDC objLocationUDC = new AddEditUDC())
                {
                    objLocationUDC.UDCType = UDCType.Location.ToString();
                    objLocationUDC.UDCTypeID = Convert.ToInt32(UDCType.Location);
                    objLocationUDC.ParentID = LocationID;
                    objLocationUDC.UDCValueID = int.Parse(objUpdate.GetXMLValue(objNavigator, "//UDCValID"));

                    if (!IsMandatoryLocationUDC(strUDCXml))
                    {
                        objLocationUDC.IsMandatory = false;
                    }
                    else
                    { objLocationUDC.IsMandatory = true; }

                    CustomerControlPanel.OpenEditDialog(objLocationUDC, grdLocationUdc);
                    PopulateLocationUDC();
                }
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Deletes the selected code unless its UDCID is among the mandatory location codes. For a
        /// mandatory code an error message is shown and nothing is sent.
        /// </summary>
        private void grdLocationUdc_DeleteClick()
        {
            try
            {
                string strUdcXml = grdLocationUdc.GetDeleteXML();

                if (!IsMandatoryLocationUDC(strUdcXml))
                {
                    RemoteObjects.Invoke<ILocation>(r => r.DeleteUDCAssociation(strUdcXml));

                    PopulateLocationUDC();
                }
                else
                    MessageBox.Show(this, NORDABEX.UMS.Client.Utils.Globalization.GetMessage("686"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.Delete), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region Location Permit Events

        /// <summary>
        /// Adds a permit for this location through the modal permit form, then reloads permits from
        /// the server.
        /// </summary>
        private void grdLocationPermit_AddClick()
        {
            try
            {
                using (AddEditLocationPermit objLocationPermit = new AddEditLocationPermit())
                {
                    objLocationPermit.ParentID = LocationID;
                    CustomerControlPanel.OpenAddDialog(objLocationPermit, grdLocationPermit);
                    PopulateLocationPermit();
                }
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Opens the permit form in edit mode. Only ParentID is set here, and the permit grid is
        /// passed along to OpenEditDialog; permits are reloaded afterwards.
        /// </summary>
        private void grdLocationPermit_EditClick()
        {
            try
            {
                using (AddEditLocationPermit objLocationPermit = new AddEditLocationPermit())
                {
                    objLocationPermit.ParentID = LocationID;
                    CustomerControlPanel.OpenEditDialog(objLocationPermit, grdLocationPermit);
                    PopulateLocationPermit();
                }
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Sends the selected permits' delete XML to the server and reloads the list.
        /// </summary>
        private void grdLocationPermit_DeleteClick()
        {
            try
            {
                string strLocationPermitXml = grdLocationPermit.GetDeleteXML();

                RemoteObjects.Invoke<ILocation>(r => r.DeleteLocationPermit(strLocationPermitXml));

                PopulateLocationPermit();
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.Delete), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region Methods called from CustomerManagement

        /// <summary>
        /// Adds the "Add new" tooltip to both lookup buttons after the base pre-load has run.
        /// </summary>
        internal override void OnPreLoad()
        {
            base.OnPreLoad();
            CustomerControlPanel.SetButtonToolTip(new[] { btnLocCountryLookup, btnLocStateLookup }, "Add new");
        }

        /// <summary>
        /// Prepares the page when the host loads the form. It reads the move-in setting, resets the
        /// remembered IDs, builds the grid styles, disables the parts that need a customer or a
        /// saved location, loads the company-wide lists and opens the Details tab.
        /// </summary>
        internal override void OnFormLoad()
        {
            base.OnFormLoad();
            try
            {
                // A failure is only published, leaving the move-in feature off.
                _allowMoveInFinalUtilities = WcfFactoryController.Invoke<ICustomer, bool>(c => c.GetSettingForAllowSingleFinalUtilityMoveIn());
            }
            catch (Exception ex)
            {
                Publisher.Publish(ex);
            }

            imgLocGeoCode.Visible = NORDABEXInit.IsLicensed(NORDABEXInit.TaxInterface);
            // Zeroed so that selections made while loading do not raise the cycle-change prompt,
            // and so the next property choice counts as new.
            intOldCycleID = 0;
            intOldBillPeriodID = 0;
            intOldPropertyId = 0;
            intOldRouteID = 0;
            MakePropertyFieldMandatory();
            // Order matters here. ApplyServiceLocationGridStyle runs last and leaves an empty
            // ServiceLocation table as the services grid's data source until PopulateServices
            // replaces it.
            ApplyServiceGridStyle();
            ApplyLocationNotesGridStyle();
            ApplyLocUDCGridDetails();
            ApplyLocPermitGridDetails();
            ApplyServiceLocationGridStyle();

            // Without a customer, the lookup buttons are disabled and the Deposits tab loses its
            // highlight.
            if (CustomerID == 0)
            {
                btnLocStateLookup.EnableControl(false);
                btnLocCountryLookup.EnableControl(false);

                tpgLocDeposits.Highlight = HighlightType.None;
                // The text is assigned back to itself after the highlight change, the same pairing
                // used wherever a tab highlight is set in this class.
                tpgLocDeposits.Text = tpgLocDeposits.Text;
            }
            // Without a saved location, location codes, permits, installations, meter reads and
            // the move-in button are switched off, and custom fields are cleared.
            if (LocationID == 0)
            {
                tpgLocCodes.Highlight = HighlightType.None;
                tpgLocCodes.Text = tpgLocCodes.Text;
                manageInstallationsButton.Enabled = false;
                moveInFinalUtilityButton.Visible = false;

                btnMeterRead.EnableControl(false);
                tpgLocPermits.Highlight = HighlightType.None;
                tpgLocPermits.Text = tpgLocPermits.Text;

                ClearCustomFields();
            }
            // intOldPropertyId was just zeroed, so this loads the company-wide street, region,
            // description, cycle and route lists.
            RefreshDataForPropertyChange(intOldPropertyId);

            this.tabLocationInfo.SelectedTab = this.tpgLocDetails;

            // Whether the location description is required comes from a company setting.
            lcgLocation.IsMandatory = NORDABEXInit.IsLocationDescRequired;
        }

        /// <summary>
        /// Receives lookup tables from the host and binds the combos it can. A table missing from
        /// the set leaves the matching combo as it was. States are only stored here; they are bound
        /// when a country is chosen.
        /// </summary>
        internal override void PopulateComboBoxes(DataSet comboBoxData)
        {
            base.PopulateComboBoxes(comboBoxData);
            //Reset the old BillPeriodID to 0 to prevent the confirmation dialog
            //that appears when BillPeriodID is changed when the Cycle Selection is changed
            intOldBillPeriodID = 0;

            if (comboBoxData.Tables.Contains("Country"))
            {
                // A copy, so a later rebind after a country lookup can replace this table without
                // touching the host's set.
                dtbLocationCountry = comboBoxData.Tables["Country"].Copy();
                lcgLocCountryID.Bind(dtbLocationCountry, "CountryAbv", "CountryID", "CountryName");
                lcgLocCountryID.ComboBoxSelectedIndex = -1;
            }

            if (comboBoxData.Tables.Contains("County"))
            {
                DataTable dtbTemp = comboBoxData.Tables["County"].Copy();
                lcgLocCountyID.Bind(dtbTemp, "CountyAbv", "CountyID", "CountyName");

                // A second copy gets the placeholder row at index 0 (StateID and CountyID -1,
                // other columns empty) for the cascading county filters. The combo bound just
                // above gets no placeholder.
                dtbLocStateCounty = comboBoxData.Tables["County"].Copy();
                DataRow newRow = dtbLocStateCounty.NewRow();
                newRow["StateID"] = -1;
                newRow["CountyID"] = -1;
                dtbLocStateCounty.Rows.InsertAt(newRow, 0);
            }

            if (comboBoxData.Tables.Contains("RevenueClass"))
            {
                lcgRevenueClassID.Bind(comboBoxData.Tables["RevenueClass"], "RevenueClass", "RevenueClassID");
            }


            if (comboBoxData.Tables.Contains("Route"))
            {
                // Kept by reference, so the cycle filter later applied to dtbRoute.DefaultView
                // acts on this table inside the host's set.
                dtbRoute = comboBoxData.Tables["Route"];
                lcgRouteID.Bind(dtbRoute, "RouteNo", "RouteID", "Route");
            }

            if (comboBoxData.Tables.Contains("Cycle"))
            {
                lcgCycleID.Bind(comboBoxData.Tables["Cycle"], "CycleCode", "CycleID", "Cycle");
            }

            if (comboBoxData.Tables.Contains("BillPeriod"))
            {
                lcgBillPeriodID.Bind(comboBoxData.Tables["BillPeriod"], "BillPeriod", "BillPeriodID");
            }

            if (comboBoxData.Tables.Contains("State"))
            {
                // Stored as a copy whose default view the country cascade filters.
                dtbLocState = comboBoxData.Tables["State"].Copy();
            }

            if (comboBoxData.Tables.Contains("Property"))
            {
                lcgPropertyID.Bind(comboBoxData.Tables["Property"], "PropertyName", "PropertyID", "PropertyCode");
            }
        }

        /// <summary>
        /// Sets the activities and minimum permissions the framework checks for tabs and buttons.
        /// The meter read button is set to View here, overriding the Delete set in
        /// InitializeComponent. Route is hidden without view rights on cycle groups and disabled
        /// without modify rights; cycle is disabled without modify rights.
        /// </summary>
        internal override void AssignControlActivities()
        {
            base.AssignControlActivities();
            this.tpgLocCodes.Activity = UMSActivity.ReadingRecords;
            this.tpgLocCodes.MinPermission = AccessPermission.View;

            this.tpgLocPermits.Activity = UMSActivity.ReadingRecords;
            this.tpgLocPermits.MinPermission = AccessPermission.View;

            this.btnMeterRead.ActivityForm = UMSActivity.Billing;
            this.btnMeterRead.MinPermission = AccessPermission.View;

            this.btnLocCountryLookup.ActivityForm = UMSActivity.StateCountry;
            this.btnLocCountryLookup.MinPermission = AccessPermission.Delete;

            this.btnLocStateLookup.ActivityForm = UMSActivity.StateCountry;
            this.btnLocStateLookup.MinPermission = AccessPermission.Delete;

            if (!AccessHelper.CanView(UMSActivity.ReadCycleGroups))
            {
                lcgRouteID.Visible = false;
            }
            else if (!AccessHelper.CanModify(UMSActivity.ReadCycleGroups))
            {
                lcgRouteID.Enabled = false;
            }
            if (!AccessHelper.CanModify(UMSActivity.ReadCycleGroups))
            {
                lcgCycleID.Enabled = false;
            }
        }

        /// <summary>
        /// Reloads whichever grid, or the deposit view, sent the refresh request. Any other sender
        /// only reaches the base.
        /// </summary>
        internal override void OnRefreshControl(object sender)
        {
            base.OnRefreshControl(sender);
            if (sender == grdLocationUdc)
            {
                PopulateLocationUDC();
            }
            else if (sender == grdLocationPermit)
            {
                PopulateLocationPermit();
            }
            else if (sender == grdServices)
            {
                PopulateServices();
            }
            else if (sender == _depositView)
            {
                PopulateDeposits();
            }
        }

        #endregion

        internal void CheckPropertyIDAfterSave()
        {
        }

        /// <summary>
        /// Turns on suggest-append autocomplete from list items for the four editable combos. It
        /// then fetches street names and descriptions for the property, regions for the whole
        /// company, and finally rebinds cycles and routes through BindRoute.
        /// </summary>
        private void RefreshDataForPropertyChange(int intPropertyId)
        {
            if (lcgStreetName.AutoCompleteMode != AutoCompleteMode.SuggestAppend)
            {
                lcgStreetName.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            }

            if (lcgCrossStreet.AutoCompleteMode != AutoCompleteMode.SuggestAppend)
            {
                lcgCrossStreet.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            }

            if (lcgRegion.AutoCompleteMode != AutoCompleteMode.SuggestAppend)
            {
                lcgRegion.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            }

            if (lcgLocation.AutoCompleteMode != AutoCompleteMode.SuggestAppend)
            {
                lcgLocation.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            }

            if (lcgStreetName.AutoCompleteSource != AutoCompleteSource.ListItems)
            {
                lcgStreetName.AutoCompleteSource = AutoCompleteSource.ListItems;
            }

            if (lcgCrossStreet.AutoCompleteSource != AutoCompleteSource.ListItems)
            {
                lcgCrossStreet.AutoCompleteSource = AutoCompleteSource.ListItems;
            }

            if (lcgRegion.AutoCompleteSource != AutoCompleteSource.ListItems)
            {
                lcgRegion.AutoCompleteSource = AutoCompleteSource.ListItems;
            }

            if (lcgLocation.AutoCompleteSource != AutoCompleteSource.ListItems)
            {
                lcgLocation.AutoCompleteSource = AutoCompleteSource.ListItems;
            }
            // A positive property uses the property-scoped service calls; 0 or less uses the
            // company-wide ones.
            if (intPropertyId > 0)
            {
                dtbStreetNames = WcfFactoryController.Invoke<ILocationUtils, DataTable>(l => l.GetLocationStreetNames2(NORDABEXInit.CompanyID, intPropertyId));
            }
            else
            {
                dtbStreetNames = WcfFactoryController.Invoke<ILocationUtils, DataTable>(l => l.GetLocationStreetNames(NORDABEXInit.CompanyID));
            }

            // Cross streets get their own copy, so the two combos are bound to separate tables.
            dtbCrossStreets = dtbStreetNames.Copy();
            lcgStreetName.Bind(dtbStreetNames, "StreetName", "StreetName");
            lcgCrossStreet.Bind(dtbCrossStreets, "StreetName", "StreetName");

            // Regions do not depend on the property.
            dtbRegions = WcfFactoryController.Invoke<ILocationUtils, DataTable>(l => l.GetLocationRegions(NORDABEXInit.CompanyID));
            lcgRegion.Bind(dtbRegions, "Region", "Region");

            if (intPropertyId > 0)
            {
                dtbLocationDesc = WcfFactoryController.Invoke<ILocationUtils, DataTable>(l => l.GetLocationDescriptions2(NORDABEXInit.CompanyID, intPropertyId));
            }
            else
            {
                dtbLocationDesc = WcfFactoryController.Invoke<ILocationUtils, DataTable>(l => l.GetLocationDescriptions(NORDABEXInit.CompanyID));
            }

            lcgLocation.Bind(dtbLocationDesc, "Location", "Location");

            // BindRoute also reselects the cycle stored in the location row.
            BindRoute(intPropertyId);

        }

        /// <summary>
        /// Zeroes the remembered bill period and cycle, so the next cycle change does not prompt.
        /// </summary>
        internal void ResetOldBillPeriodCycle()
        {
            intOldBillPeriodID = 0;
            intOldCycleID = 0;
        }

        /// <summary>
        /// Enables or disables both address lookup buttons together.
        /// </summary>
        internal void SetCountryStateLookupEnabled(bool value)
        {
            btnLocCountryLookup.EnableControl(value);
            btnLocStateLookup.EnableControl(value);
        }

        /// <summary>
        /// Loads the services grid for the current location. A location of 0 empties the grid. A
        /// customer with a location loads that customer's utilities as of today. A location without
        /// a customer loads the location's service locations. Afterwards it rebuilds the move-in
        /// candidate list, hides the move-in button, and enables or disables the toolbar actions
        /// that need services.
        /// </summary>
        internal void PopulateServices()
        {
            if (LocationID == 0)
            {
                if (grdServices.DataSource != null)
                {
                    ((DataTable)grdServices.DataSource).Clear();
                }
            }
            else if (LocationID > 0 && CustomerID > 0)
            {
                dtbService = RemoteObjects.Invoke<ICommonUtils, DataTable>(r => r.ListServiceDetails(CustomerID, LocationID, NORDABEXInit.CompanyID, DateTime.Today));

                // The grid's TableName must match a table style mapping name (Utility here,
                // ServiceLocation below) for the matching column layout to apply.
                dtbService.TableName = "Utility";

                grdServices.TableName = "Utility";
                grdServices.PrimaryKey = "UtilityID";
                grdServices.DataSource = dtbService;
                // A Confirmed utility status blocks adding services and hides the schedule-final
                // button; any other status allows both.
                if (UtilityStatusID == Convert.ToInt32(Utility.UtilityStatus.Confirmed))
                {
                    grdServices.EnableAddBtn = false;
                    CustomerControlPanel.tsmMoveOut.EnableControl(UtilityStatusID == Convert.ToInt32(Utility.UtilityStatus.Active));
                    CustomerControlPanel.tsbScheduleFinal.Available = false;
                }
                else
                {
                    grdServices.EnableAddBtn = true;
                    CustomerControlPanel.tsbScheduleFinal.Available = true;
                }
            }
            else if (LocationID > 0 && CustomerID == 0)
            {
                dtbService = RemoteObjects.Invoke<ICustomer, DataTable>(r => r.ListUtility(LocationID, CustomerID));

                dtbService.TableName = "ServiceLocation";
                grdServices.PrimaryKey = "ServiceLocationID";
                grdServices.TableName = "ServiceLocation";
                grdServices.DataSource = dtbService;
                grdServices.EnableAddBtn = true;
            }

            // Recomputed after every reload because the candidates depend on the rows just loaded.
            // The button then stays hidden until a row selection shows it.
            GetFinalUtilityIDsForMoveIn();
            SetMoveInFinalUtilityButtonVisibility(false);

            // An empty service list disables meter reads, service orders, payments and
            // miscellaneous fees. A list with rows, or no list yet, enables move-in and service
            // orders and ties meter reads to a saved location.
            if (dtbService != null && dtbService.Rows.Count == 0)
            {
                btnMeterRead.EnableControl(false);
                CustomerControlPanel.ServiceOrderControl.SetServiceOrderGridEnabled(false);
                CustomerControlPanel.tsbPayment.EnableControl(false);
                CustomerControlPanel.tsbMiscFee.EnableControl(false);
            }
            else
            {
                CustomerControlPanel.tsmMoveInCust.EnableControl(LocationID != 0 && CustomerControlPanel.GetIsLocationActive());
                btnMeterRead.EnableControl(LocationID > 0);
                CustomerControlPanel.ServiceOrderControl.SetServiceOrderGridEnabled(true);
            }

            // A customer location without services raises RequestOnLocationNumberLeave with true.
            if (LocationID > 0 && CustomerID > 0)
            {
                if (dtbService == null || dtbService.Rows.Count == 0)
                {
                    RaiseRequestOnLocationNumberLeave(true);
                }
            }
            // Cancel move-in is offered only with manage-move rights, a customer, a location and a
            // status other than Confirmed.
            if (AccessHelper.CanModify(UMSActivity.ManageMoveOrientation))
            {
                if (UtilityStatusID == Convert.ToInt32(Utility.UtilityStatus.Confirmed) || CustomerID == 0 || LocationID == 0)
                {
                    CustomerControlPanel.tsmCancelMoveIn.Enabled = false;
                    CustomerControlPanel.tsmCancelMoveIn.Visible = false;
                }
                else
                {
                    CustomerControlPanel.tsmCancelMoveIn.Enabled = true;
                    CustomerControlPanel.tsmCancelMoveIn.Visible = true;
                }
            }
            else
            {
                CustomerControlPanel.tsmCancelMoveIn.Enabled = false;
                CustomerControlPanel.tsmCancelMoveIn.Visible = false;
            }
        }

        /// <summary>
        /// Builds an account from the current customer and location numbers and refreshes the
        /// deposit view through the lazily created controller. The Deposits tab is highlighted when
        /// the total balance held is not zero. Example: 0 → no highlight; 150 → highlighted.
        /// </summary>
        internal void PopulateDeposits()
        {
            Account account = new Account()
            {
                Customer = new Shared.Models.Customer()
                {
                    CustomerID = CustomerID,
                    AccountNo = AccountNumber
                },
                Location = new Shared.Models.Location()
                {
                    LocationID = LocationID,
                    LocationNo = LocationNumber
                }
            };

            DepositController.Refresh(new AccountViewModel(account));

            tpgLocDeposits.Highlight = DepositController.ViewModel.TotalBalanceHolding == 0 ? HighlightType.None : HighlightType.Value;

        }
        internal void SetStreetNoFocus()
        {
            ltgStreetNo.NordabexTextBox.Focus();
        }

        /// <summary>
        /// Adjusts controls once the host knows whether a location exists. With one, the geocode
        /// button follows the geocode field and the tax license, and the services grid needs a
        /// saved location. The lookups are enabled, and the bill period is locked because it
        /// follows the cycle. Without one, the grid and the geocode button are disabled.
        /// </summary>
        internal void SetHasLocationIDOrLocation(bool value)
        {
            if (value)
            {
                imgLocGeoCode.Enabled = ltgLocGeoCode.Enabled && NORDABEXInit.IsLicensed(NORDABEXInit.TaxInterface);
                grdServices.EnableControl(LocationID > 0);
                btnLocCountryLookup.EnableControl(true);
                btnLocStateLookup.EnableControl(true);
                lcgBillPeriodID.EnableControl(false);
            }
            else
            {
                grdServices.EnableControl(false);
                imgLocGeoCode.Enabled = false;
            }
        }

        internal void SetMeterReadButtonEnabled(bool value)
        {
            btnMeterRead.EnableControl(value);
        }

        internal void SetDepositsTabPageEnabled(bool value)
        {
            tpgLocDeposits.EnableControl(value);
        }

        internal void SetCodePermitTabPageEnabled(bool value)
        {
            tpgLocCodes.EnableControl(value);
            tpgLocPermits.EnableControl(value);
        }

        /// <summary>
        /// Selects a property for the host and reloads the dependent lists once. The remembered ID
        /// is updated before the combo is set, so a property handler raised by that selection sees
        /// an equal value and returns.
        /// </summary>
        internal void SetPropertyID(int value)
        {
            if (intOldPropertyId != value)
            {
                intOldPropertyId = value;
                lcgPropertyID.ComboBoxSelectedValue = value;

                RefreshDataForPropertyChange(intOldPropertyId);
            }
        }

        /// <summary>
        /// Binds the geocode field and the four editable combos' text to the location row, then
        /// forces the given texts in. The combos' existing bindings are cleared first, so a binding
        /// left from an earlier record does not remain alongside the new one.
        /// </summary>
        internal void SetCustomerComboBindings(string strStreetName, string strCrossStreet, string strRegion, string strLocation)
        {
            DataBindingManager.SetDataBinding(ltgLocGeoCode.NordabexTextBox, CustomerData.Tables["CustomerLocation"], "Text", "GeoCode");

            lcgStreetName.NordabexCombo.DataBindings.Clear();
            DataBindingManager.SetDataBinding(lcgStreetName.NordabexCombo, CustomerData.Tables["CustomerLocation"], "Text", "StreetName");
            lcgStreetName.NordabexCombo.Text = strStreetName;

            lcgCrossStreet.NordabexCombo.DataBindings.Clear();
            DataBindingManager.SetDataBinding(lcgCrossStreet.NordabexCombo, CustomerData.Tables["CustomerLocation"], "Text", "CrossStreet");
            lcgCrossStreet.NordabexCombo.Text = strCrossStreet;

            lcgRegion.NordabexCombo.DataBindings.Clear();
            DataBindingManager.SetDataBinding(lcgRegion.NordabexCombo, CustomerData.Tables["CustomerLocation"], "Text", "Region");
            lcgRegion.NordabexCombo.Text = strRegion;

            lcgLocation.NordabexCombo.DataBindings.Clear();
            DataBindingManager.SetDataBinding(lcgLocation.NordabexCombo, CustomerData.Tables["CustomerLocation"], "Text", "Location");
            lcgLocation.NordabexCombo.Text = strLocation;
        }

        internal void SetRouteID(int value)
        {
            lcgRouteID.ComboBoxSelectedValue = value;
        }

        /// <summary>
        /// Selects the cycle and remembers it as the one to restore if the user later rejects a
        /// cycle change.
        /// </summary>
        internal void SetCycleID(int value)
        {
            lcgCycleID.ComboBoxSelectedValue = value;
            intOldCycleID = value;
        }

        /// <summary>
        /// Loads an existing location's values into the controls. The remembered bill period, cycle
        /// and route come from the first location row, so a later cycle change can prompt and be
        /// undone. Selecting the property can reload the lists and, through BindRoute, reselect the
        /// cycle, which may rewrite RouteID. That is why the saved route is written back to the row
        /// and the combo at the end.
        /// </summary>
        internal void SetupLocationControlValues(string strStreetName, string strCrossStreet, string strLocation)
        {

            // BillPeriodID and CycleID go through Int16, so values beyond its range throw
            // OverflowException to the caller.
            intOldBillPeriodID = Convert.ToInt16(CustomerData.Tables["CustomerLocation"].Rows[0]["BillPeriodID"]);
            intOldCycleID = Convert.ToInt16(CustomerData.Tables["CustomerLocation"].Rows[0]["CycleID"]);
            intOldRouteID = Convert.ToInt32(CustomerData.Tables["CustomerLocation"].Rows[0]["RouteID"]);
            lcgPropertyID.ComboBoxSelectedValue = CustomerData.Tables["CustomerLocation"].Rows[0]["PropertyID"];

            lcgStreetName.NordabexCombo.Text = strStreetName;
            lcgCrossStreet.NordabexCombo.Text = strCrossStreet;
            lcgLocation.NordabexCombo.Text = strLocation;



            lcgLocStateID.ComboBoxSelectedValue = Convert.ToInt32(CustomerData.Tables["CustomerLocation"].Rows[0]["LocStateID"]);

            CustomerData.Tables["CustomerLocation"].Rows[0]["RouteID"] = intOldRouteID;
            lcgRouteID.ComboBoxSelectedValue = intOldRouteID;
            // A DBNull IsRental leaves the checkbox as it was.
            if (CustomerData.Tables["CustomerLocation"].Rows[0]["IsRental"] != DBNull.Value)
            {
                chkIsRental.Checked = Convert.ToBoolean(CustomerData.Tables["CustomerLocation"].Rows[0]["IsRental"]);
            }
        }

        internal bool GetIsRentalChecked()
        {
            return chkIsRental.Checked;
        }

        /// <summary>
        /// Fills a new location with the company's default country, state, county, city and zip,
        /// narrows counties to the default state and picks the first cycle. Country, state, city
        /// and zip are also written into the first location row; the county is set only on the
        /// combo.
        /// </summary>
        internal void SetCompanyDefaultValuesForLocation()
        {
            lcgLocCountryID.ComboBoxSelectedValue = NORDABEXInit.CountryID;
            lcgLocStateID.ComboBoxSelectedValue = NORDABEXInit.StateID;
            if (lcgLocStateID.ComboBoxSelectedValue != null)
            {
                dtbLocStateCounty.DefaultView.RowFilter = "StateID = " + lcgLocStateID.ComboBoxSelectedValue.ToString() + " OR CountyID = -1";
                dtbLocStateCounty.DefaultView.Sort = "CountyAbv ASC";
            }

            lcgLocCountyID.Bind(dtbLocStateCounty, "CountyAbv", "CountyID", "CountyName");
            lcgLocCountyID.ComboBoxSelectedValue = NORDABEXInit.CountyID;
            ltgLocCity.TextBoxText = NORDABEXInit.City;
            ltgLocZipCode.TextBoxText = NORDABEXInit.ZipCode;
            if (lcgCycleID.ComboBoxItems.Count > 0)
                lcgCycleID.ComboBoxSelectedIndex = 0;

            if (CustomerData.Tables.Contains("CustomerLocation"))
            {
                if (CustomerData.Tables["CustomerLocation"].Rows.Count > 0)
                {
                    CustomerData.Tables["CustomerLocation"].Rows[0]["LocCountryID"] = NORDABEXInit.CountryID;
                    CustomerData.Tables["CustomerLocation"].Rows[0]["LocStateID"] = NORDABEXInit.StateID;
                    CustomerData.Tables["CustomerLocation"].Rows[0]["LocCity"] = NORDABEXInit.City;
                    CustomerData.Tables["CustomerLocation"].Rows[0]["LocZipCode"] = NORDABEXInit.ZipCode;
                }
            }
        }

        /// <summary>
        /// Sets revenue class and route selections to -1.
        /// </summary>
        internal void SetLocationDefaultValues()
        {
            lcgRevenueClassID.ComboBoxSelectedValue = -1;
            lcgRouteID.ComboBoxSelectedValue = -1;
        }

        internal string GetPropertyText()
        {
            return lcgPropertyID.ComboBoxText;
        }

        /// <summary>
        /// Flags the location code grid with an error and returns false when a mandatory location
        /// code is missing; otherwise returns true.
        /// </summary>
        internal bool SetMandatoryLocationUDCError()
        {
            if (!CheckMandatoryLocationUDC())
            {
                CustomerControlPanel.SetError(grdLocationUdc, NORDABEX.UMS.Client.Utils.Globalization.GetMessage("685"));
                return false;
            }
            return true;
        }

        /// <summary>
        /// Checks that each mandatory location code (the rows of LocationMandatoryUDC) appears by
        /// UDCID among the grid's codes, comparing the values as strings. It stops at the first
        /// missing code. Example: mandatory {5, 7}, grid {5} → false; empty mandatory table → true.
        /// </summary>
        private bool CheckMandatoryLocationUDC()
        {
            bool bValid = true;

            foreach (DataRow drMandatoryUDC in CustomerData.Tables["LocationMandatoryUDC"].Rows)
            {
                bValid = false;

                if (drMandatoryUDC["UDCID"] != DBNull.Value)
                {
                    foreach (DataRow drLocationUDC in ((DataTable)grdLocationUdc.DataSource).Rows)
                    {
                        if (drLocationUDC["UDCID"].ToString() == drMandatoryUDC["UDCID"].ToString())
                        {
                            bValid = true;
                        }
                    }

                    if (!bValid)
                    {
                        return bValid;
                    }
                }

            }
            return bValid;
        }


        internal void SetServicesGridEnableAddBtn(bool value)
        {
            grdServices.EnableAddBtn = value;
        }

        /// <summary>
        /// Shows the location notes in the message center; in Add mode for customer or location
        /// they are emptied first. Rows with NoteID 0 hold text of the form "label: amount". The
        /// amount is parsed as currency and rewritten in the current culture's currency format.
        /// Example under en-US: "Balance: 1234.5" → "Balance: $1,234.50".
        /// </summary>
        internal void PopulateLocationNotes(DataSet dsCustomer)
        {
            if (dsCustomer.Tables.Contains("LocationNotes"))
            {
                if (CustomerControlPanel.CustomerMode == (int)ComboBoxMode.Add || CustomerControlPanel.LocationMode == (int)ComboBoxMode.Add)
                {
                    dsCustomer.Tables["LocationNotes"].Clear();
                }
                DataRow[] rows = dsCustomer.Tables["LocationNotes"].Select("NoteID = 0");

                for (int i = 0; i < rows.Length; i++)
                {
                    // The amount is the part after the first colon and before any second colon.
                    // Text without a colon throws IndexOutOfRangeException, and a non-numeric
                    // amount throws FormatException; both reach the caller.
                    String[] formattedString = rows[i]["Notes"].ToString().Split(new[] { ":" }, StringSplitOptions.None);

                    string amountInDollar = decimal.Parse(formattedString[1].Trim(), NumberStyles.Currency, CultureInfo.CurrentCulture).ToString("c");
                    rows[i]["Notes"] = formattedString[0] + ": " + amountInDollar;
                }
                grdLocCenterNotes.DataSource = dsCustomer.Tables["LocationNotes"];
            }
        }

        /// <summary>
        /// Reloads location codes from the server. A null result keeps the previous data. The tab
        /// highlight is then set from UDCTabHighlight and the tab repainted.
        /// </summary>
        internal void PopulateLocationUDC()
        {
            DataTable dtbLocUDC = RemoteObjects.Invoke<ILocation, DataTable>(r => r.ListUDCAssocaition(LocationID));

            if (dtbLocUDC != null)
            {
                grdLocationUdc.DataSource = dtbLocUDC;
            }
            if (UDCTabHighlight((NordabexDataGridTbg)grdLocationUdc))
            {
                tpgLocCodes.Highlight = HighlightType.Value;
            }
            else
            {
                tpgLocCodes.Highlight = HighlightType.None;
            }

            tpgLocCodes.Text = tpgLocCodes.Text;
            tpgLocCodes.Refresh();
        }

        /// <summary>
        /// Populates the location UDC from customer data.
        /// </summary>
        /// <remarks><para>When a Default Location UDC is bound to the control it is assigned a negative Identity for the sake of the 
        /// database, the negative key will remain in the DataSource, and the view drop down still works because the negative Key is 
        /// the same every time; however, a search that populates a customer by location number will reassociate the location, pulling
        /// the UDC associated with that location out of the database if there are any. This method inserts the default UDCs into the
        /// grid if the 
        /// populate was not done by a database search (which would return results)</para></remarks>
        internal void PopulateLocationUDCFromCustomerData()
        {
            // Without a LocationUDC table in CustomerData, the grid and the highlight stay
            // unchanged.
            if (CustomerData.Tables.Contains("LocationUDC"))
            {
                grdLocationUdc.DataSource = CustomerData.Tables["LocationUDC"];
                if (UDCTabHighlight((NordabexDataGridTbg)grdLocationUdc))
                {
                    tpgLocCodes.Highlight = HighlightType.Value;
                }
                else
                {
                    tpgLocCodes.Highlight = HighlightType.None;
                }

                tpgLocCodes.Text = tpgLocCodes.Text;
                tpgLocCodes.Refresh();
            }
        }

        /// <summary>
        /// Reloads permits from the server; a null result keeps the previous data. The tab is
        /// highlighted when permits exist.
        /// </summary>
        internal void PopulateLocationPermit()
        {
            DataTable dtbLocPermit = RemoteObjects.Invoke<ILocation, DataTable>(r => r.ListLocationPermits(LocationID));

            if (dtbLocPermit != null)
            {
                grdLocationPermit.DataSource = dtbLocPermit;
            }
            if (PermitTabHighlight(grdLocationPermit))
            {
                tpgLocPermits.Highlight = HighlightType.Value;
            }
            else
            {
                tpgLocPermits.Highlight = HighlightType.None;
            }

            tpgLocPermits.Text = tpgLocPermits.Text;
            tpgLocPermits.Refresh();
        }

        /// <summary>
        /// Populates the location permit from customer data.
        /// </summary>
        /// <remarks><para>When a Default Location Permit is bound to the control it is assigned a negative Identity for the sake of the 
        /// database, the negative key will remain in the DataSource, and the view drop down still works because the negative Key is 
        /// the same every time; however, a search that populates a customer by location number will reassociate the location, pulling
        /// the permit associated with that location out of the database if there are any. This method inserts the default Permit into the
        /// grid if the 
        /// populate was not done by a database search (which would return results)</para></remarks>
        internal void PopulateLocationPermitFromCustomerData()
        {
            // Without a LocationPermit table in CustomerData, nothing changes.
            if (CustomerData.Tables.Contains("LocationPermit"))
            {
                grdLocationPermit.DataSource = CustomerData.Tables["LocationPermit"];
                if (PermitTabHighlight(grdLocationPermit))
                {
                    tpgLocPermits.Highlight = HighlightType.Value;
                }
                else
                {
                    tpgLocPermits.Highlight = HighlightType.None;
                }

                tpgLocPermits.Text = tpgLocPermits.Text;
                tpgLocPermits.Refresh();
            }
        }


        /// <summary>
        /// True only when the grid has a DataTable source with at least one row; a null source
        /// gives false.
        /// </summary>
        private bool PermitTabHighlight(NordabexDataGridTbg grdPermit)
        {
            if (grdPermit.DataSource != null)
            {
                if (((DataTable)grdPermit.DataSource).Rows.Count > 0)
                {
                    return true;
                }
                return false;
            }
            return false;
        }

        /// <summary>
        /// Checks if the UDC to add is a mandatory UDC
        /// </summary>
        /// <param name="strUDCXML"></param>
        /// <returns></returns>
        private bool IsMandatoryLocationUDC(string strUDCXML)
        {
            bool bMandatory = false;

            XPathDocument objPathDoc = new XPathDocument(new StringReader(strUDCXML));
            XPathNavigator objNavigator = objPathDoc.CreateNavigator();
            Utilities objUpdate = new Utilities();

            // The selection's UDCID is compared as text with each mandatory code, and any match
            // makes it mandatory.
            string udcID = objUpdate.GetXMLValue(objNavigator, "//UDCID");

            foreach (DataRow drUDC in CustomerData.Tables["LocationMandatoryUDC"].Rows)
            {
                if (drUDC["UDCID"].ToString() == udcID)
                {
                    bMandatory = true;
                }
            }

            return bMandatory;
        }

        /// <summary>
        /// Rebinds the country combo while keeping its selection, reapplies the saved state
        /// selection, and writes both IDs into the row. Missing selections become 0.
        /// </summary>
        private void RebindCountryDropDownControls()
        {
            int ilngCountryId = Convert.ToInt32(lcgLocCountryID.ComboBoxSelectedValue);
            int ilngStateId = Convert.ToInt32(lcgLocStateID.ComboBoxSelectedValue);

            lcgLocCountryID.Bind(dtbLocationCountry, "CountryAbv", "CountryID");
            lcgLocCountryID.ComboBoxSelectedValue = ilngCountryId;

            lcgLocStateID.ComboBoxSelectedValue = ilngStateId;

            if (CustomerData != null)
            {
                if (CustomerData.Tables.Contains("CustomerLocation"))
                {
                    if (CustomerData.Tables["CustomerLocation"].Rows.Count > 0)
                    {
                        CustomerData.Tables["CustomerLocation"].Rows[0].BeginEdit();
                        CustomerData.Tables["CustomerLocation"].Rows[0]["LocCountryID"] = ilngCountryId;
                        CustomerData.Tables["CustomerLocation"].Rows[0]["LocStateID"] = ilngStateId;
                    }
                }
            }
        }

        /// <summary>
        /// Switches character casing on eleven address and description fields according to the
        /// company's upper-case setting. The region combo is not included.
        /// </summary>
        internal override void DisplayTextUpperCase()
        {
            if (NORDABEXInit.IsTextUpperCase)
            {
                ltgBuildingNo.NordabexTextBox.CharacterCasing = CharacterCasing.Upper;
                lblUnitNo.NordabexTextBox.CharacterCasing = CharacterCasing.Upper;
                lcgLocation.NordabexCombo.CharacterCasing = CharacterCasing.Upper;
                ltgLocCity.NordabexTextBox.CharacterCasing = CharacterCasing.Upper;
                ltgLocationAdrs2.NordabexTextBox.CharacterCasing = CharacterCasing.Upper;
                txtLocationAdrs3.CharacterCasing = CharacterCasing.Upper;
                lcgStreetName.NordabexCombo.CharacterCasing = CharacterCasing.Upper;
                ltgStreetNo.NordabexTextBox.CharacterCasing = CharacterCasing.Upper;
                ltgStreetSuffix.NordabexTextBox.CharacterCasing = CharacterCasing.Upper;
                ltgLocZipCode.NordabexTextBox.CharacterCasing = CharacterCasing.Upper;
                lcgCrossStreet.NordabexCombo.CharacterCasing = CharacterCasing.Upper;
            }
            else
            {
                ltgBuildingNo.NordabexTextBox.CharacterCasing = CharacterCasing.Normal;
                lblUnitNo.NordabexTextBox.CharacterCasing = CharacterCasing.Normal;
                lcgLocation.NordabexCombo.CharacterCasing = CharacterCasing.Normal;
                ltgLocCity.NordabexTextBox.CharacterCasing = CharacterCasing.Normal;
                ltgLocationAdrs2.NordabexTextBox.CharacterCasing = CharacterCasing.Normal;
                txtLocationAdrs3.CharacterCasing = CharacterCasing.Normal;
                lcgStreetName.NordabexCombo.CharacterCasing = CharacterCasing.Normal;
                ltgStreetNo.NordabexTextBox.CharacterCasing = CharacterCasing.Normal;
                ltgStreetSuffix.NordabexTextBox.CharacterCasing = CharacterCasing.Normal;
                ltgLocZipCode.NordabexTextBox.CharacterCasing = CharacterCasing.Normal;
                lcgCrossStreet.NordabexCombo.CharacterCasing = CharacterCasing.Normal;
            }
        }



        /// <summary>
        /// Geocodes the location address when the geocode button raised the event, and notifies the
        /// host only when geocoding succeeded.
        /// </summary>
        private void DetermineGeoCode(object sender, EventArgs e)
        {
            bool blnGeoCoded = false;
            if (sender == imgLocGeoCode)
            {
                blnGeoCoded = GeoCodeLocationAdrs(true);//Provides to force a call to the taxation provider to retrieve the GeoCode
            }

            if (blnGeoCoded)
            {
                NotifyStateChange();
            }
        }

        /// <summary>
        /// Geocodes the first location row through the tax interface. It returns false without a
        /// tax license or without a location row. Missing StateID, CountryID, CountyID, City and
        /// ZIPCode columns are added and filled from the Loc-prefixed columns of the same row.
        /// </summary>
        internal bool GeoCodeLocationAdrs(bool force)
        {
            if (!NORDABEXInit.IsLicensed(NORDABEXInit.TaxInterface))
                return false;

            if (CustomerData != null)
            {
                if (CustomerData.Tables.Contains("CustomerLocation"))
                {
                    if (CustomerData.Tables["CustomerLocation"].Rows.Count > 0)
                    {
                        DataTable dtbLocationAddress = CustomerData.Tables["CustomerLocation"];

                        if (!dtbLocationAddress.Columns.Contains("StateID"))
                        {//Since this location was pulled from the database, the column names have to be changed
                            dtbLocationAddress.Columns.Add("StateID");
                            dtbLocationAddress.Rows[0]["StateID"] = dtbLocationAddress.Rows[0]["LocStateID"];
                        }
                        if (!dtbLocationAddress.Columns.Contains("CountryID"))
                        {
                            dtbLocationAddress.Columns.Add("CountryID");
                            dtbLocationAddress.Rows[0]["CountryID"] = dtbLocationAddress.Rows[0]["LocCountryID"];
                        }
                        if (!dtbLocationAddress.Columns.Contains("CountyID"))
                        {
                            dtbLocationAddress.Columns.Add("CountyID");
                            dtbLocationAddress.Rows[0]["CountyID"] = dtbLocationAddress.Rows[0]["LocCountyID"];
                        }
                        if (!dtbLocationAddress.Columns.Contains("City"))
                        {
                            dtbLocationAddress.Columns.Add("City");
                            dtbLocationAddress.Rows[0]["City"] = dtbLocationAddress.Rows[0]["LocCity"];
                        }
                        if (!dtbLocationAddress.Columns.Contains("ZIPCode"))
                        {
                            dtbLocationAddress.Columns.Add("ZIPCode");
                            dtbLocationAddress.Rows[0]["ZIPCode"] = dtbLocationAddress.Rows[0]["LocZipCode"];
                        }
                        // AcceptChanges marks every row of the location table Unchanged, including
                        // edits made through the bound controls before this call.
                        dtbLocationAddress.AcceptChanges();

                        // The address table is passed by reference, together with the State,
                        // County and Country lookup tables from the host's combo data.
                        return SdkClientUtils.GeoCodeAddress(NORDABEXInit.CompanyID,
                                                      GeoCodeAddressEntity.Location,
                                                      ref dtbLocationAddress,
                                                      false,
                                                      ComboBoxesData.Tables["State"],
                                                      ComboBoxesData.Tables["County"],
                                                      ComboBoxesData.Tables["Country"]
                                                      );
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Binds the cycle and route combos. With a positive property and a licensed, unexpired
        /// Property Management license, the server supplies the property's cycles and routes;
        /// otherwise the shared tables from the combo data are used. The cycle stored in the
        /// location row, or 0 when there is none, is then reselected.
        /// </summary>
        private void BindRoute(int intPropertyId)
        {
            DataTable dtbCycle;

            if (intPropertyId > 0 && NORDABEXInit.PropertyManagement.IsLicensed && !NORDABEXInit.PropertyManagement.IsExpired)
            {
                DataSet dsTemp = RemoteObjects.Invoke<ILocationUtils, DataSet>(r => r.ListCycleRoutes(NORDABEXInit.CompanyID, intPropertyId));
                dtbRoute = dsTemp.Tables["Route"];
                dtbCycle = dsTemp.Tables["Cycle"];
            }
            else
            {
                dtbRoute = ComboBoxesData.Tables["Route"];
                dtbCycle = ComboBoxesData.Tables["Cycle"];
            }
            // Cleared so the cycle handler's guard does not ignore the cycle selection below.
            blnIsCycleReset = false;

            int intCycleID = 0;
            if (CustomerData?.Tables?.Contains("CustomerLocation") ?? false)
            {
                if (CustomerData.Tables["CustomerLocation"].Rows.Count > 0)
                {
                    // Field<int> throws InvalidCastException when RouteID or CycleID is DBNull.
                    int intRouteID = CustomerData.Tables["CustomerLocation"].Rows[0].Field<int>("RouteID");
                    intCycleID = CustomerData.Tables["CustomerLocation"].Rows[0].Field<int>("CycleID");
                }
            }

            lcgRouteID.Bind(dtbRoute, "RouteNo", "RouteID", "RouteDesc");
            lcgCycleID.Bind(dtbCycle, "CycleCode", "CycleID", "Cycle");
            SetCycleID(intCycleID);

        }

        #region Code for Grid Styles

        /// <summary>
        /// Builds the Utility column layout for the services grid: service, rate, status, service
        /// date, balance and active columns are visible. The IDs and factors are zero-width
        /// columns; handlers read UtilityID and ServiceLocationID from the rows.
        /// </summary>
        private void ApplyServiceGridStyle()
        {
            // Guarded by the mapping name, so a repeated form load does not add this style twice.
            if (!grdServices.TableStyles.Contains("Utility"))
            {
                DataGridTableStyle objGridHeaderStyle = new DataGridTableStyle();

                objGridHeaderStyle.RowHeadersVisible = false;
                objGridHeaderStyle.MappingName = "Utility";

                DataGridColumnStyle objColumnStyle1 = new DataGridStringColumn();
                objColumnStyle1.MappingName = "Service";
                objColumnStyle1.HeaderText = "";
                objColumnStyle1.Width = 126;
                objGridHeaderStyle.GridColumnStyles.Add(objColumnStyle1);

                DataGridColumnStyle objColumnStyle2 = new DataGridStringColumn();
                objColumnStyle2.MappingName = "RateCode";
                objColumnStyle2.HeaderText = "";
                objColumnStyle2.Width = 72;
                objGridHeaderStyle.GridColumnStyles.Add(objColumnStyle2);

                DataGridColumnStyle objColumnStyle3 = new DataGridStringColumn();
                objColumnStyle3.MappingName = "UtilityStatusAbv";
                objColumnStyle3.HeaderText = "";
                objColumnStyle3.Width = 52;
                objGridHeaderStyle.GridColumnStyles.Add(objColumnStyle3);

                DataGridColumnStyle objColumnStyle4 = new DataGridDateTimeColumn();
                objColumnStyle4.MappingName = "DateServiceOn";
                objColumnStyle4.HeaderText = "";
                objColumnStyle4.Width = 92;
                objGridHeaderStyle.GridColumnStyles.Add(objColumnStyle4);

                DataGridCurrencyColumn objColumnStyle5 = new DataGridCurrencyColumn();
                objColumnStyle5.MappingName = "Balance";
                objColumnStyle5.HeaderText = "";
                objColumnStyle5.Width = 77;
                objGridHeaderStyle.GridColumnStyles.Add(objColumnStyle5);

                DataGridCheckBoxColumn objColumnStyle6 = new DataGridCheckBoxColumn();
                objColumnStyle6.MappingName = "IsActive";
                objColumnStyle6.HeaderText = "";
                objColumnStyle6.Width = 68;
                objGridHeaderStyle.GridColumnStyles.Add(objColumnStyle6);

                DataGridColumnStyle objColumnStyle7 = new DataGridIntegerColumn();
                objColumnStyle7.MappingName = "UtilityID";
                objColumnStyle7.HeaderText = "";
                objColumnStyle7.Width = 0;
                objGridHeaderStyle.GridColumnStyles.Add(objColumnStyle7);

                DataGridColumnStyle objColumnStyle8 = new DataGridIntegerColumn();
                objColumnStyle8.MappingName = "CustomerID";
                objColumnStyle8.HeaderText = "";
                objColumnStyle8.Width = 0;
                objGridHeaderStyle.GridColumnStyles.Add(objColumnStyle8);

                DataGridColumnStyle objColumnStyle9 = new DataGridIntegerColumn();
                objColumnStyle9.MappingName = "LocationID";
                objColumnStyle9.HeaderText = "";
                objColumnStyle9.Width = 0;
                objGridHeaderStyle.GridColumnStyles.Add(objColumnStyle9);

                DataGridColumnStyle objColumnStyle10 = new DataGridIntegerColumn();
                objColumnStyle10.MappingName = "ServiceLocationID";
                objColumnStyle10.HeaderText = "";
                objColumnStyle10.Width = 0;
                objGridHeaderStyle.GridColumnStyles.Add(objColumnStyle10);

                DataGridColumnStyle objColumnStyle11 = new DataGridDecimalColumn();
                objColumnStyle11.MappingName = "Allowances";
                objColumnStyle11.HeaderText = "";
                objColumnStyle11.Width = 0;
                objGridHeaderStyle.GridColumnStyles.Add(objColumnStyle11);

                DataGridColumnStyle objColumnStyle12 = new DataGridDecimalColumn();
                objColumnStyle12.MappingName = "Apartments";
                objColumnStyle12.HeaderText = "";
                objColumnStyle12.Width = 0;
                objGridHeaderStyle.GridColumnStyles.Add(objColumnStyle12);

                DataGridColumnStyle objColumnStyle13 = new DataGridDecimalColumn();
                objColumnStyle13.MappingName = "BaseMultiplier";
                objColumnStyle13.HeaderText = "";
                objColumnStyle13.Width = 0;
                objGridHeaderStyle.GridColumnStyles.Add(objColumnStyle13);


                grdServices.TableStyles.Add(objGridHeaderStyle);
                grdServices.BuildDataSourceFromGridStyle(objGridHeaderStyle);

            }
        }

        /// <summary>
        /// Single Notes column for the message center, added only when the style is not already
        /// present.
        /// </summary>
        private void ApplyLocationNotesGridStyle()
        {
            if (!grdLocCenterNotes.TableStyles.Contains("LocationNotes"))
            {
                DataGridTableStyle objGridHeaderStyle = new DataGridTableStyle();

                objGridHeaderStyle.RowHeadersVisible = false;
                objGridHeaderStyle.MappingName = "LocationNotes";

                DataGridColumnStyle objColumnStyle1 = new DataGridStringColumn();
                objColumnStyle1.MappingName = "Notes";
                objColumnStyle1.Width = 390;
                objGridHeaderStyle.GridColumnStyles.Add(objColumnStyle1);

                grdLocCenterNotes.TableStyles.Add(objGridHeaderStyle);
                grdLocCenterNotes.BuildDataSourceFromGridStyle(objGridHeaderStyle);
            }
        }

        /// <summary>
        /// Location code layout: caption and value are shown, while IDs and audit columns have zero
        /// width. The empty table built from it is kept in dtbLocUdc.
        /// </summary>
        private void ApplyLocUDCGridDetails()
        {
            DataGridTableStyle objGridHeaderStyle = new DataGridTableStyle();

            objGridHeaderStyle.RowHeadersVisible = false;
            objGridHeaderStyle.MappingName = "LocationUDC";

            DataGridColumnStyle objColumn01Style = new DataGridStringColumn();
            objColumn01Style.MappingName = "Caption";
            objColumn01Style.HeaderText = "";
            objColumn01Style.Width = 205;
            objGridHeaderStyle.GridColumnStyles.Add(objColumn01Style);

            DataGridColumnStyle objColumn02Style = new DataGridStringColumn();
            objColumn02Style.MappingName = "UDCVal";
            objColumn02Style.HeaderText = "";
            objColumn02Style.Width = 260;
            objGridHeaderStyle.GridColumnStyles.Add(objColumn02Style);

            DataGridColumnStyle objColumn03Style = new DataGridIntegerColumn();
            objColumn03Style.MappingName = "LocationUDCID";
            objColumn03Style.HeaderText = "";
            objColumn03Style.Width = 0;
            objGridHeaderStyle.GridColumnStyles.Add(objColumn03Style);

            DataGridColumnStyle objColumn04Style = new DataGridIntegerColumn();
            objColumn04Style.MappingName = "LocationID";
            objColumn04Style.HeaderText = "";
            objColumn04Style.Width = 0;
            objGridHeaderStyle.GridColumnStyles.Add(objColumn04Style);

            DataGridColumnStyle objColumn05Style = new DataGridIntegerColumn();
            objColumn05Style.MappingName = "UDCID";
            objColumn05Style.HeaderText = "";
            objColumn05Style.Width = 0;
            objGridHeaderStyle.GridColumnStyles.Add(objColumn05Style);

            DataGridColumnStyle objColumn06Style = new DataGridIntegerColumn();
            objColumn06Style.MappingName = "UDCValID";
            objColumn06Style.HeaderText = "";
            objColumn06Style.Width = 0;
            objGridHeaderStyle.GridColumnStyles.Add(objColumn06Style);

            DataGridColumnStyle objColumn08Style = new DataGridIntegerColumn();
            objColumn08Style.MappingName = "UserAltered";
            objColumn08Style.HeaderText = "";
            objColumn08Style.Width = 0;
            objGridHeaderStyle.GridColumnStyles.Add(objColumn08Style);

            DataGridColumnStyle objColumn09Style = new DataGridDateTimeColumn();
            objColumn09Style.MappingName = "DateAltered";
            objColumn09Style.HeaderText = "";
            objColumn09Style.Width = 0;
            objGridHeaderStyle.GridColumnStyles.Add(objColumn09Style);

            grdLocationUdc.TableStyles.Add(objGridHeaderStyle);
            dtbLocUdc = grdLocationUdc.BuildDataSourceFromGridStyle(objGridHeaderStyle);
        }

        /// <summary>
        /// Permit layout: number and description are shown, while IDs and audit columns have zero
        /// width. The empty table built from it is kept in dtbLocPermit.
        /// </summary>
        private void ApplyLocPermitGridDetails()
        {
            DataGridTableStyle objGridHeaderStyle = new DataGridTableStyle();

            objGridHeaderStyle.RowHeadersVisible = false;
            objGridHeaderStyle.MappingName = "LocationPermit";

            DataGridColumnStyle objColumn01Style = new DataGridStringColumn();
            objColumn01Style.MappingName = "PermitNo";
            objColumn01Style.HeaderText = "";
            objColumn01Style.Width = 205;
            objGridHeaderStyle.GridColumnStyles.Add(objColumn01Style);

            DataGridColumnStyle objColumn02Style = new DataGridStringColumn();
            objColumn02Style.MappingName = "Description";
            objColumn02Style.HeaderText = "";
            objColumn02Style.Width = 260;
            objGridHeaderStyle.GridColumnStyles.Add(objColumn02Style);

            DataGridColumnStyle objColumn03Style = new DataGridIntegerColumn();
            objColumn03Style.MappingName = "LocationPermitID";
            objColumn03Style.HeaderText = "";
            objColumn03Style.Width = 0;
            objGridHeaderStyle.GridColumnStyles.Add(objColumn03Style);

            DataGridColumnStyle objColumn04Style = new DataGridIntegerColumn();
            objColumn04Style.MappingName = "LocationID";
            objColumn04Style.HeaderText = "";
            objColumn04Style.Width = 0;
            objGridHeaderStyle.GridColumnStyles.Add(objColumn04Style);

            DataGridColumnStyle objColumn05Style = new DataGridIntegerColumn();
            objColumn05Style.MappingName = "UserAltered";
            objColumn05Style.HeaderText = "";
            objColumn05Style.Width = 0;
            objGridHeaderStyle.GridColumnStyles.Add(objColumn05Style);

            DataGridColumnStyle objColumn06Style = new DataGridDateTimeColumn();
            objColumn06Style.MappingName = "DateAltered";
            objColumn06Style.HeaderText = "";
            objColumn06Style.Width = 0;
            objGridHeaderStyle.GridColumnStyles.Add(objColumn06Style);

            grdLocationPermit.TableStyles.Add(objGridHeaderStyle);
            dtbLocPermit = grdLocationPermit.BuildDataSourceFromGridStyle(objGridHeaderStyle);
        }

        /// <summary>
        /// ServiceLocation layout for the services grid, used when a location has no customer.
        /// </summary>
        private void ApplyServiceLocationGridStyle()
        {
            DataGridTableStyle objGridHeaderStyle = new DataGridTableStyle();

            objGridHeaderStyle.RowHeadersVisible = false;
            objGridHeaderStyle.MappingName = "ServiceLocation";

            DataGridColumnStyle objColumnStyle1 = new DataGridIntegerColumn();
            objColumnStyle1.MappingName = "LocationID";
            objColumnStyle1.HeaderText = "";
            objColumnStyle1.Width = 0;
            objGridHeaderStyle.GridColumnStyles.Add(objColumnStyle1);

            DataGridColumnStyle objColumnStyle2 = new DataGridIntegerColumn();
            objColumnStyle2.MappingName = "ServiceLocationID";
            objColumnStyle2.HeaderText = "";
            objColumnStyle2.Width = 0;
            objGridHeaderStyle.GridColumnStyles.Add(objColumnStyle2);

            DataGridColumnStyle objColumnStyle3 = new DataGridStringColumn();
            objColumnStyle3.MappingName = "Service";
            objColumnStyle3.HeaderText = "";
            objColumnStyle3.Width = 130;
            objGridHeaderStyle.GridColumnStyles.Add(objColumnStyle3);

            DataGridColumnStyle objColumnStyle4 = new DataGridStringColumn();
            objColumnStyle4.MappingName = "RateCode";
            objColumnStyle4.HeaderText = "";
            objColumnStyle4.Width = 100;
            objGridHeaderStyle.GridColumnStyles.Add(objColumnStyle4);

            DataGridColumnStyle objColumnStyle5 = new DataGridDecimalColumn();
            objColumnStyle5.MappingName = "BaseMultiplier";
            objColumnStyle5.HeaderText = "";
            objColumnStyle5.Width = 83;
            objGridHeaderStyle.GridColumnStyles.Add(objColumnStyle5);

            DataGridColumnStyle objColumnStyle6 = new DataGridDecimalColumn();
            objColumnStyle6.MappingName = "Allowances";
            objColumnStyle6.HeaderText = "";
            objColumnStyle6.Width = 85;
            objGridHeaderStyle.GridColumnStyles.Add(objColumnStyle6);

            DataGridColumnStyle ApartmentsColumn = new DataGridDecimalColumn();
            ApartmentsColumn.MappingName = "Apartments";
            ApartmentsColumn.HeaderText = "";
            ApartmentsColumn.Width = 85;
            objGridHeaderStyle.GridColumnStyles.Add(ApartmentsColumn);

            if (grdServices.TableStyles.Contains("ServiceLocation"))
                grdServices.TableStyles.Remove(objGridHeaderStyle);

            grdServices.TableStyles.Add(objGridHeaderStyle);
            DataTable dtbTableStyle = grdServices.BuildDataSourceFromGridStyle(objGridHeaderStyle);

            //Changes to the identity field. 
            DataColumn colIdentity5 = dtbTableStyle.Columns["ServiceLocationID"];
            // ServiceLocationID becomes an Int32 auto-increment primary key starting at 1, so rows
            // added to this empty table locally get distinct keys.
            colIdentity5.DefaultValue = DBNull.Value;
            colIdentity5.DataType = typeof(System.Int32);
            colIdentity5.AutoIncrement = true;
            colIdentity5.AutoIncrementSeed = 1;
            colIdentity5.AutoIncrementStep = 1;
            dtbTableStyle.PrimaryKey = new DataColumn[] { colIdentity5 };

            grdServices.DataSource = dtbTableStyle;
        }

        #endregion

        /// <summary>
        /// Raises RequestSetUpOwnerTab with the Rental state through the shared event helper.
        /// </summary>
        private void RaiseRequestSetUpOwnerTab(bool isRental)
        {
            NORDABEX.UMS.SDK.Common.Utils.Extensions.Events.RaiseEvent(this, RequestSetUpOwnerTab, isRental);
        }

        #region Dispose Methods
        /// <summary>
        /// Disposes the designer components, then the custom fields view model, detaches the tab
        /// handler, and lets the base finish.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            if (disposing)
            {
                DisposeCustomFields();

                if (this.tabLocationInfo != null)
                {
                    this.tabLocationInfo.SelectedIndexChanged -= this.TabLocationInfo_SelectedIndexChanged;
                }
            }

            base.Dispose(disposing);
        }

        #endregion

        #region custom field code

        /// <summary>
        /// Hosts a WPF custom fields control whose DataContext is the view model. Its Changed event
        /// is routed to NotifyStateChange.
        /// </summary>
        private void InitializeCustomFields()
        {
            CustomFieldsViewModel.OwnerForm = this;
            ctlCustomFields.Child = new CustomFieldsControl();
            (ctlCustomFields.Child as CustomFieldsControl).DataContext = CustomFieldsViewModel;
            CustomFieldsViewModel.Changed += ViewModel_NotifyStateChange;
        }

        /// <summary>
        /// A positive location ID loads its custom fields; 0 or less clears them.
        /// </summary>
        internal void LoadCustomFields(int locationID)
        {
            if (locationID > 0)
            {
                CustomFieldsViewModel.Load(CustomFieldTableType.Location, locationID);
            }
            else
            {
                CustomFieldsViewModel.Clear();
            }
        }

        /// <summary>
        /// When custom fields are invalid, switches the panel to the location page and this page to
        /// the Custom Fields tab so the user sees them, then returns false.
        /// </summary>
        internal bool IsValidCustomFields()
        {
            if (!CustomFieldsViewModel.IsValid)
            {
                this.CustomerControlPanel.tabControlPanel.SelectedTab = CustomerControlPanel.tpgLocation;
                this.tabLocationInfo.SelectedTab = tabCustomFields;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Saves the custom fields under the given location ID.
        /// </summary>
        internal void SaveCustomFields(int locationID)
        {
            CustomFieldsViewModel.Save(CustomFieldTableType.Location, locationID);
        }

        private void ClearCustomFields()
        {
            CustomFieldsViewModel.Clear();
        }

        private void DisposeCustomFields()
        {
            CustomFieldsViewModel.Dispose();
        }

        private void ViewModel_NotifyStateChange(object sender, EventArgs e)
        {
            NotifyStateChange();
        }

        #endregion

        /// <summary>
        /// Runs after the state combo validates. Counties are narrowed to the selected state plus
        /// the placeholder, and the county is set to the placeholder (-1). With no state selected,
        /// the county view keeps its earlier filter.
        /// </summary>
        private void OnLocationStateValidate()
        {

            if (lcgLocStateID.ComboBoxSelectedValue != null)
            {
                dtbLocStateCounty.DefaultView.RowFilter = "StateID = " + lcgLocStateID.ComboBoxSelectedValue.ToString() + " OR CountyID = -1";
                dtbLocStateCounty.DefaultView.Sort = "CountyAbv ASC";
            }
            lcgLocCountyID.Bind(dtbLocStateCounty, "CountyAbv", "CountyID", "CountyName");
            lcgLocCountyID.ComboBoxSelectedValue = -1;
        }

        /// <summary>
        /// Cascades a state change to the county combo using the saved location row. If a row with
        /// the new LocStateID has a nonzero LocCountyID, counties are filtered to that state and
        /// the saved county is reselected. If no row matches, or its county is 0, the placeholder
        /// is selected. With no state, only the placeholder is offered. Example: row LocStateID 12,
        /// LocCountyID 40; choosing 12 shows state 12's counties with 40 selected, choosing 9 shows
        /// state 9's counties with the placeholder.
        /// </summary>
        private void lcgLocStateID_ComboBoxSelectedValueChanged()
        {
            // The table indexer returns null for a missing table name, which the check below
            // handles; CustomerData itself must be set.
            DataTable dtbLocation = CustomerData.Tables["CustomerLocation"];

            if (dtbLocation == null)
            {
                return;
            }

            DataRow drLocation = dtbLocation.Rows.Count > 0 ? dtbLocation.Rows[0] : null;
            int locCountyId = 0;

            // check against "CustomerLocation" table to retrieve saved "LocCountyID" for incoming "LocStateID" (comboLocStateID)

            if (lcgLocStateID.ComboBoxSelectedValue != null)
            {
                // The selected value is cast directly to int, so it must be a boxed Int32.
                var locationRow = dtbLocation.Rows.Cast<DataRow>().FirstOrDefault(o => o.GetValue<int>("LocStateID") == (int)lcgLocStateID.ComboBoxSelectedValue);

                if (locationRow == null)
                {
                    // saved CustomerLocation row for parent Combo's designated value (incoming SelectedValue) does not exist

                    dtbLocStateCounty.DefaultView.RowFilter = "StateID = " + lcgLocStateID.ComboBoxSelectedValue.ToString() + " OR CountyID = -1";
                    dtbLocStateCounty.DefaultView.Sort = "CountyAbv ASC";

                    lcgLocCountyID.Bind(dtbLocStateCounty, "CountyAbv", "CountyID", "CountyName");
                    lcgLocCountyID.ComboBoxSelectedValue = -1;

                    return;
                }
                else
                {
                    locCountyId = locationRow.GetValue<int>("LocCountyID");

                    if (locCountyId == 0)
                    {
                        // saved CustomerLocation row for parent Combo's designated value (incoming SelectedValue) exists, but its child's value (LocCountyID) is 0

                        dtbLocStateCounty.DefaultView.RowFilter = "StateID = " + lcgLocStateID.ComboBoxSelectedValue.ToString() + " OR CountyID = -1";
                        dtbLocStateCounty.DefaultView.Sort = "CountyAbv ASC";
                        // bind Child's Combo dropdown
                        lcgLocCountyID.Bind(dtbLocStateCounty, "CountyAbv", "CountyID", "CountyName");
                        // reset Child's Combo SelectedValue
                        lcgLocCountyID.ComboBoxSelectedValue = -1;

                        return;
                    }
                }
            }

            // saved CustomerLocation row for parent Combo's designated value (incoming SelectedValue) exists, and its child's value (LocCountyID) is not 0

            if (locCountyId == 0)
            {
                // set RowFilter to match only 'NONE' County
                dtbLocStateCounty.DefaultView.RowFilter = "CountyID = -1";
                dtbLocStateCounty.DefaultView.Sort = "CountyAbv ASC";
                // bind Child's Combo dropdown
                lcgLocCountyID.Bind(dtbLocStateCounty, "CountyAbv", "CountyID", "CountyName");
                // reset Child's Combo SelectedValue
                lcgLocCountyID.ComboBoxSelectedValue = -1;
            }
            else
            {
                if (lcgLocStateID.ComboBoxSelectedValue != null)
                {
                    lcgLocCountyID.ComboBoxSelectedIndex = -1;
                    dtbLocStateCounty.DefaultView.RowFilter = "StateID = " + lcgLocStateID.ComboBoxSelectedValue.ToString() + " OR CountyID = -1";
                    dtbLocStateCounty.DefaultView.Sort = "CountyAbv ASC";

                }
                lcgLocCountyID.Bind(dtbLocStateCounty, "CountyAbv", "CountyID", "CountyName");
                lcgLocCountyID.ComboBoxSelectedValue = locCountyId;
            }

        }

        /// <summary>
        /// Opens installation management for the current location, with the parent form as owner.
        /// </summary>
        private void manageInstallationsButton_Click(object sender, EventArgs e)
        {
            ManageInstallationsMasterController.Show(this.ParentForm, this.LocationID);
        }
        /// <summary>
        /// Starts the single final utility move-in. After a Yes to the confirmation, the location's
        /// utilities for this customer are listed. Confirmed ones are marked active and copied into
        /// a new table named Utility, which the quick utility setup dialog then edits. An OK result
        /// asks the host to reload customer information.
        /// </summary>
        private void MoveInFinalUtilityButton_Click(object sender, EventArgs e)
        {
            if (_blockMoveInFinalUtilities)
            {
                // shouldn't ever come here since the MoveInFinalUtilityButton should not be visible
                Publisher.Publish(new Exception("moveInFinalUtilityButton_Click: invalid scenario detected; skipping the process"));
                SetMoveInFinalUtilityButtonVisibility(false);
                return;
            }

            try
            {
                string msg1 = Globalization.GetMessage("4933");
                string msgBox = msg1 + Environment.NewLine + Environment.NewLine + Globalization.GetMessage("4934");

                // Any answer other than Yes ends the action without changes.
                if (MessageBox.Show(this, msgBox, ResourceHolder.GetString("MoveInFinalUtility"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                {
                    return;
                }

                DataTable locServices = WcfFactoryController.Invoke<ICustomer, DataTable>(
                    objCustomer => objCustomer.ListUtility(LocationID, CustomerID));
                // Clone copies only the schema, so the new table starts empty.
                DataTable dtbModifiedServices = locServices.Clone();

                foreach (DataRow row in locServices.Select("UtilityStatusID = " + ((int)Utility.UtilityStatus.Confirmed).ToString()))
                {
                    // IsActive is set on the source row before ImportRow copies it with its
                    // values.
                    row["IsActive"] = true;
                    dtbModifiedServices.ImportRow(row);
                }
                // AcceptChanges makes the imported rows count as unchanged, so the dialog starts
                // from a clean state.
                dtbModifiedServices.AcceptChanges();
                dtbModifiedServices.TableName = "Utility";
                DataView dtvModifiedServices = dtbModifiedServices.DefaultView;

                // Rows added later get Selected false by default, and the view forbids adding
                // rows.
                dtbModifiedServices.Columns["Selected"].DefaultValue = false;
                dtbModifiedServices.AcceptChanges();

                dtvModifiedServices.AllowNew = false;

                using (SetupQuickCustomerUtilities setupQuickUtilities = new SetupQuickCustomerUtilities())
                {
                    setupQuickUtilities.FormParent = WinFormsEx.FindFormEx(this) as FWK.UI.NordabexForms.NordabexBaseForm;
                    setupQuickUtilities.Services = dtvModifiedServices;
                    setupQuickUtilities.LocationID = LocationID;
                    setupQuickUtilities.CustomerID = CustomerID;
                    if (setupQuickUtilities.ShowDialog(this) == DialogResult.OK)
                    {
                        RaiseRequestPopulateCustomerInfo();
                    }
                }

            }
            catch (Exception ex)
            {
                Publisher.Publish(ex);
                MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// A location change hides the move-in button and enables installation management only for
        /// a saved location.
        /// </summary>
        protected override void OnLocationIDChanged()
        {
            SetMoveInFinalUtilityButtonVisibility(false);
            if (LocationID > 0)
            {
                manageInstallationsButton.Enabled = true;
            }
            else
            {
                manageInstallationsButton.Enabled = false;
            }
        }

        protected override IEnumerable<Control> GetAllControls()
        {

            // Lists the 24 input controls of the address and details panes; grids, buttons and
            // tabs are left out.
            return new List<Control>()
            {
                txtLocationAdrs3,
                lcgLocCountyID,
                lcgLocCountryID,
                ltgLocZipCode,
                lcgLocStateID,
                ltgLocCity,
                ltgLocationAdrs2,
                lblUnitNo,
                ltgBuildingNo,
                lcgPropertyID,
                ltgStreetSuffix,
                lcgStreetName,
                ltgStreetNo,
                ltgLocGeoCode,
                lcgLocation,
                lcgCrossStreet,
                chkIsRental,
                ltgConvID,
                lcgRegion,
                ltgParcelNo,
                lcgBillPeriodID,
                lcgRouteID,
                lcgCycleID,
                lcgRevenueClassID
            };
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // Clears text selection in the editable combos after a resize.
            ClearComboBoxSelectionLengths();

        }
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            // Clears the same selections when visibility changes.
            ClearComboBoxSelectionLengths();
        }

        /// <summary>
        /// The four combos here use the DropDown style and hold editable text. The null checks
        /// cover calls that may arrive before InitializeComponent has assigned them.
        /// </summary>
        private void ClearComboBoxSelectionLengths()
        {
            lcgStreetName?.ClearSelectionLength();
            lcgRegion?.ClearSelectionLength();
            lcgCrossStreet?.ClearSelectionLength();
            lcgLocation?.ClearSelectionLength();
        }

        /// <summary>
        /// Returning to the Details tab clears the same selections.
        /// </summary>
        private void TabLocationInfo_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tabLocationInfo.SelectedTab == tpgLocDetails)
                ClearComboBoxSelectionLengths();
        }
        /// <summary>
        /// Gets the Final utility IDs for service locations that are eligible for MoveIn process
        /// </summary>
        private void GetFinalUtilityIDsForMoveIn()
        {
            // With the feature off, or no saved customer or location, the list keeps its earlier
            // contents. The button stays hidden in that case because _blockMoveInFinalUtilities is
            // true.
            if (!_allowMoveInFinalUtilities || CustomerID < 1 || LocationID < 1)
            {
                return;
            }

            if (_finalUtilityIDsForMoveIn == null)
            {
                _finalUtilityIDsForMoveIn = new List<int>();
            }
            else
            {
                _finalUtilityIDsForMoveIn.Clear();
            }

            // Walks the rows currently in the services grid; PopulateServices calls this after
            // setting the grid's data source.
            foreach (DataRow row in ((DataTable)grdServices?.DataSource)?.Rows)
            {
                int serviceLocationID;

                // go through services that are "Final"

                if (row["UtilityStatus"].ToString().Equals("Final", System.StringComparison.OrdinalIgnoreCase))
                {
                    // A Final row is a candidate; the other customers' utilities at the same
                    // service location decide whether it stays.
                    if (row["ServiceLocationID"]?.ToString() != null)
                    {
                        bool alreadyActiveForOtherCustomerAtLocation = false;
                        int utilityID = 0;
                        serviceLocationID = 0;

                        try
                        {
                            // get a UtilityID
                            utilityID = GetUtilityIDFromDataRow(row);

                            // Rows whose UtilityID is missing or below 1 are skipped.
                            if (utilityID < 1)
                            {
                                continue;
                            }

                            // convert ServiceLocationID to int 
                            serviceLocationID = Convert.ToInt32(row["ServiceLocationID"]?.ToString());

                            // Lists every utility at the service location; a Current utility
                            // belonging to a different customer (CustomerID above 0) excludes this
                            // row. Example: rows for customer 7 (Current) and customer 5, this
                            // customer 5 → excluded; only rows for customer 5 → kept.
                            DataTable utilityServices = WcfFactoryController.Invoke<ICustomer, DataTable>(objCustomer => objCustomer.ListUtility2(serviceLocationID));

                            if (utilityServices != null)
                            {
                                if (utilityServices.Rows?.Count > 0)
                                {
                                    for (int i = 0; i < utilityServices.Rows.Count; i++)
                                    {
                                        int rowCustomerID = Convert.ToInt32(utilityServices.Rows[i]?["CustomerID"]);

                                        if (rowCustomerID > 0 && CustomerID != rowCustomerID)
                                        {
                                            bool isItCurrentUtility = utilityServices.Rows[i]?["UtilityStatus"]?.ToString().Equals("Current", System.StringComparison.OrdinalIgnoreCase) ?? false;

                                            if (isItCurrentUtility)
                                            {
                                                alreadyActiveForOtherCustomerAtLocation = true;
                                                break;
                                            }
                                        }
                                    }
                                }
                            }

                        }
                        catch (Exception ex)
                        {
                            // Errors are published and the ID is still added, because the
                            // exclusion flag stays false.
                            Publisher.Publish(ex);
                        }

                        if (!alreadyActiveForOtherCustomerAtLocation)
                        {
                            // add UtilityID to the list
                            _finalUtilityIDsForMoveIn.Add(utilityID);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets the utility ID from data row.
        /// </summary>
        /// <param name="row">The row.</param>
        /// <returns>Utility ID</returns>
        private int GetUtilityIDFromDataRow(DataRow row)
        {
            // Returns 0 after publishing the error when UtilityID is missing, DBNull or not
            // numeric.
            try
            {
                return Convert.ToInt32(row["UtilityID"].ToString());

            }
            catch (Exception ex)
            {
                Publisher.Publish(ex);
            }

            return 0;
        }

        /// <summary>
        /// Sets the move in final utility button visibility.
        /// </summary>
        /// <param name="visible">if set to <c>true</c> [visible].</param>
        private void SetMoveInFinalUtilityButtonVisibility(bool? visible = false)
        {
            // The block takes precedence: when it is true the button is hidden whatever was asked.
            // A null request also hides the button.
            if (_blockMoveInFinalUtilities)
            {
                visible = false;
            }

            this.moveInFinalUtilityButton.Visible = visible ?? false;
        }
    }
}
