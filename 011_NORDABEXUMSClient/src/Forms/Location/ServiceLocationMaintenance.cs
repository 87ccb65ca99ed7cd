/*
 * Edits one service location of a location: the user picks a service and a rate, sets three
 * multipliers, and manages grids of utilities and LocationMultiFixedItem rows plus a hosted
 * utilizations view. PreLoadData runs first: it attaches the service-combo handlers, decides the
 * form mode, fills the service list and looks up the bill period. It reads LocationID, LocationNo
 * and PropertyID, so callers must set those before it runs. FormLoad then either builds an empty
 * DataSet (ADD) or fetches the saved record (EDIT), and Save sends the single ServiceLocationInfo
 * row as XML through RemoteObjects. The prev*SelectedIndex fields let a combo be put back when the
 * user answers No, and the preLoadForm, blnLoadOfForm, readdService and FromTemplate flags change
 * what the combo handlers do.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Controllers.Inventory;
using NORDABEX.UMS.Client.Forms.Common;
using NORDABEX.UMS.Client.Forms.Customer;
using NORDABEX.UMS.Client.Presentation.Forms;
using NORDABEX.UMS.Client.Services;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.Views.Inventory.ManageInstallations;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Button;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.DataGrid;
using NORDABEX.UMS.FWK.UI.DataGridColumnStyles;
using NORDABEX.UMS.FWK.UI.GroupBox;
using NORDABEX.UMS.FWK.UI.TabControl;
using NORDABEX.UMS.FWK.UI.TabPage;
using NORDABEX.UMS.Interfaces;
using static NORDABEX.UMS.Client.Utils.Enumerations;

namespace NORDABEX.UMS.Client.Forms.Location
{
    /// <summary>
    /// Edit form bound to a DataSet whose DataMember is ServiceLocationInfo. That table always
    /// holds exactly one row, and every method reads or writes Rows[0].
    /// </summary>
    public class ServiceLocationMaintenance : NordabexBaseEditForm
    {
        /// <summary>
        /// Tab selection changes go to TabPage_change, which Dispose detaches again. Tab 0 is
        /// General, tab 1 is the fixed-items page and tab 2 is Utilizations, in the order they are
        /// added.
        /// </summary>
        private NordabexTabControl         tabServiceLocationMaintenance;

        private NordabexTabPage            tpgGeneral;
        private NordabexGroupBox           grpServiceInformation;
        private NordabexGroupBox           grpMultiplier;
        private NordabexGroupBox           grpCurrentUASL;

        /// <summary>
        /// The three multiplier inputs each hold up to 11 digits with 5 decimals and reject
        /// negatives. Each must compare GreaterThan "0.00001", which is why ADD mode seeds each of
        /// them with 1.
        /// </summary>
        private NordabexLblDecTxtGrp       ltgApartments;
        private NordabexLblDecTxtGrp       ltgAllowances;
        private NordabexLblDecTxtGrp       ltgBaseMultiplier;

        private NordabexTabPage            tpgMultipleFixedItems;
        private NordabexTabPage            tpgConsumptionUtilization;
        
        private NordabexGroupBox           grpInstalledMFI;

        /// <summary>
        /// Read-only grid keyed on UtilityID. Its Add, Edit and Delete buttons open
        /// UtilityMaintenance or call the remote delete, and each path reloads the grid afterwards.
        /// </summary>
        private NordabexDataGridTbg        grdCurrentUASL;
        /// <summary>
        /// Read-only grid keyed on ServiceLocationItemID, bound to the LocationMultiFixedItem
        /// table. Whether its group is enabled depends on the rate type chosen.
        /// </summary>
        private NordabexDataGridTbg        grdInstalledMFI;

        /// <summary>
        /// Rate combo. It is rebound by PopulateRateCombo whenever the service changes, and its
        /// SelectedIndexChanged handler checks the new rate type against the existing fixed items.
        /// </summary>
        private NordabexLblComboGrp lcgRateID;
        /// <summary>
        /// Service combo. Its two change handlers are attached in PreLoadData and not in the
        /// designer code, so they do not fire during InitializeComponent.
        /// </summary>
        private NordabexLblComboGrp        lcgServiceID;

        /// <summary>
        /// Registered as the base form's SaveButton, so the base class drives its enabled state.
        /// </summary>
        private NordabexButtonBase         btnSave;
        private NordabexLblStrTxtGrp       ltgLocationNo;

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Holds the single ServiceLocationInfo row. In ADD mode it is replaced by BuildDataSource,
        /// and in EDIT mode by the fetched table, so AddColumns must run again after each
        /// replacement.
        /// </summary>
        private DataTable              dtbServiceLocation              = new DataTable();
        /// <summary>
        /// The rate list for the bill period. GetServiceRates may narrow it to one service or swap
        /// it for a property list, and the rate handlers search it to find a RateTypeID.
        /// </summary>
        private DataTable              dtbRate;
        private DataTable              dtbService;
        private int                    intCompanyID;
        private int                    intServiceLocationID;
        private int                    intServiceID;
        private int                    intLocationID;
        /// <summary>
        /// Bill period passed to ListRate and ListRate2. When it is still 0 at PreLoadData, it is
        /// fetched from the location details.
        /// </summary>
        private int                    intLocationBillPeriod;
        private string                 strLocationNo;
        /// <summary>
        /// Captured once when the form is constructed from the user id in the init settings.
        /// AddColumns stamps it into UserAltered and Save passes it when reactivating.
        /// </summary>
        private int                    intUserAltered                  = NORDABEXInit.UserIDNo;
        private int                    intRateID;
        /// <summary>
        /// True until the end of FormLoad. While it is true in ADD mode, FilterRate returns at
        /// once, so no rates load before the form is shown.
        /// </summary>
        private bool                   blnLoadOfForm                   = true;
        private bool                   blnMeteredService;
        /// <summary>
        /// Last accepted combo positions. When the user declines a prompt, a handler writes one of
        /// these back. Example: rate moved from index 2 to index 4, user answers No, and the index
        /// goes back to 2.
        /// </summary>
        private int                    prevRateSelectedIndex;
        private int                    prevServiceSelectedIndex;

        /// <summary>
        /// Set by SelectTemplate. While true and the selected service still equals
        /// TemplateServiceID, Save restamps the fixed-item rows, and the rate handler asks before a
        /// rate type that drops them.
        /// </summary>
        public bool                    FromTemplate;
        public int                     TemplateServiceID;
        /// <summary>
        /// WinForms host for the utilizations view. The controller is created in
        /// InitializeRegisterUtilizations and becomes the view's DataContext.
        /// </summary>
        private FormElementHost manageUtilizationsHost;
        private ManageUtilizationsView manageUtilizationsView;
        private ManageUtilizationsController manageUtilizationsController;
        private int intPropertyID;
        /// <summary>
        /// readdService is set when the user chooses to reactivate an inactive service location. It
        /// makes Save call SetServiceLocationIsActive, makes every controller property change call
        /// NotifyStateChange, and blocks the rate reload on service commit. preLoadForm is true
        /// only inside PreLoadData.
        /// </summary>
        private bool readdService; private bool preLoadForm;

        public ServiceLocationMaintenance()
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();
        }

        // Dispose() to clean up any resources being used.

        protected override void Dispose( bool disposing )
        {
            // The tab handler is detached only in the disposing path and only when the designer
            // container exists, and this happens before the container disposes its components.
            if( disposing )
            {
                if( components != null )
                {
                    this.tabServiceLocationMaintenance.SelectedIndexChanged -= new EventHandler(this.TabPage_change);
                    components.Dispose();
                }
            }

            base.Dispose( disposing );
        }

        /// <summary>
        /// Designer layout. It wires the grid buttons, the rate combo and the tab change. Controls
        /// are laid out inside SuspendLayout and ResumeLayout pairs so the form lays them out once
        /// at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tabServiceLocationMaintenance = new NordabexTabControl(this.components);
            this.tpgGeneral = new NordabexTabPage(this.components);
            this.grpCurrentUASL = new NordabexGroupBox(this.components);
            this.grdCurrentUASL = new NordabexDataGridTbg();
            this.grpMultiplier = new NordabexGroupBox(this.components);
            this.ltgApartments = new NordabexLblDecTxtGrp();
            this.ltgAllowances = new NordabexLblDecTxtGrp();
            this.ltgBaseMultiplier = new NordabexLblDecTxtGrp();
            this.grpServiceInformation = new NordabexGroupBox(this.components);
            this.lcgRateID = new NordabexLblComboGrp();
            this.lcgServiceID = new NordabexLblComboGrp();
            this.ltgLocationNo = new NordabexLblStrTxtGrp();
            this.tpgMultipleFixedItems = new NordabexTabPage(this.components);
            this.grpInstalledMFI = new NordabexGroupBox(this.components);
            this.grdInstalledMFI = new NordabexDataGridTbg();
            this.tpgConsumptionUtilization = new NordabexTabPage(this.components);
            this.manageUtilizationsHost = new NORDABEX.UMS.Client.Presentation.Forms.FormElementHost();
            this.manageUtilizationsView = new NORDABEX.UMS.Client.Views.Inventory.ManageInstallations.ManageUtilizationsView();
            this.btnSave = new NordabexButtonBase();
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
            this.tabServiceLocationMaintenance.SuspendLayout();
            this.tpgGeneral.SuspendLayout();
            this.grpCurrentUASL.SuspendLayout();
            this.grpMultiplier.SuspendLayout();
            this.grpServiceInformation.SuspendLayout();
            this.tpgMultipleFixedItems.SuspendLayout();
            this.grpInstalledMFI.SuspendLayout();
            this.tpgConsumptionUtilization.SuspendLayout();
            this.SuspendLayout();

            // ocgOKCancel
            this.ocgOKCancel.CancelBtnVisible = true;
            this.ocgOKCancel.Location = new System.Drawing.Point(452, 573);
            this.ocgOKCancel.TabIndex = 230;

            // tabServiceLocationMaintenance
            this.tabServiceLocationMaintenance.Controls.Add(this.tpgGeneral);
            this.tabServiceLocationMaintenance.Controls.Add(this.tpgMultipleFixedItems);
            this.tabServiceLocationMaintenance.Controls.Add(this.tpgConsumptionUtilization);
            this.tabServiceLocationMaintenance.Location = new System.Drawing.Point(10, 10);
            this.tabServiceLocationMaintenance.Name = "tabServiceLocationMaintenance";
            this.tabServiceLocationMaintenance.SelectedIndex = 0;
            this.tabServiceLocationMaintenance.Size = new System.Drawing.Size(593, 543);
            this.tabServiceLocationMaintenance.TabIndex = 1;
            this.tabServiceLocationMaintenance.SelectedIndexChanged += new System.EventHandler(this.TabPage_change);
            // 
            // tpgGeneral
            // 
            this.tpgGeneral.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.tpgGeneral.Controls.Add(this.grpCurrentUASL);
            this.tpgGeneral.Controls.Add(this.grpMultiplier);
            this.tpgGeneral.Controls.Add(this.grpServiceInformation);
            this.tpgGeneral.Location = new System.Drawing.Point(4, 22);
            this.tpgGeneral.Name = "tpgGeneral";
            this.tpgGeneral.Size = new System.Drawing.Size(585, 517);
            this.tpgGeneral.TabIndex = 0;
            this.tpgGeneral.Tag = "tpgGeneral";
            this.tpgGeneral.Text = "General";
            // 
            // grpCurrentUASL
            // 
            this.grpCurrentUASL.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpCurrentUASL.Controls.Add(this.grdCurrentUASL);
            this.grpCurrentUASL.Location = new System.Drawing.Point(10, 220);
            this.grpCurrentUASL.Name = "grpCurrentUASL";
            this.grpCurrentUASL.Size = new System.Drawing.Size(564, 183);
            this.grpCurrentUASL.TabIndex = 90;
            this.grpCurrentUASL.TabStop = false;
            this.grpCurrentUASL.Tag = "grpCurrentUASL";
            this.grpCurrentUASL.Text = "Current utilities at service location";
            // 
            // grdCurrentUASL
            // 
            this.grdCurrentUASL.AddBtnTag = "NordabexAddBtn";
            this.grdCurrentUASL.AddBtnText = "";
            this.grdCurrentUASL.AddBtnVisible = false;
            this.grdCurrentUASL.AllowNavigation = true;
            this.grdCurrentUASL.DataMember = "";
            this.grdCurrentUASL.DataSource = null;
            this.grdCurrentUASL.DeleteBtnTag = "NordabexDeleteBtn";
            this.grdCurrentUASL.DeleteBtnText = "";
            this.grdCurrentUASL.DeleteBtnVisible = false;
            this.grdCurrentUASL.DeleteDialogResult = System.Windows.Forms.DialogResult.None;
            this.grdCurrentUASL.DeleteTitleID = 62;
            this.grdCurrentUASL.DialogButtons = System.Windows.Forms.MessageBoxButtons.YesNo;
            this.grdCurrentUASL.DialogDefaultButton = System.Windows.Forms.MessageBoxDefaultButton.Button1;
            this.grdCurrentUASL.DialogIcon = System.Windows.Forms.MessageBoxIcon.Question;
            this.grdCurrentUASL.EditBtnTag = "NordabexEditBtn";
            this.grdCurrentUASL.EditBtnText = "";
            this.grdCurrentUASL.EditBtnVisible = false;
            this.grdCurrentUASL.EnableAddBtn = true;
            this.grdCurrentUASL.EnableDeleteBtn = true;
            this.grdCurrentUASL.EnableEditBtn = true;
            this.grdCurrentUASL.EnableMultipleSelection = true;
            this.grdCurrentUASL.FlatMode = false;
            this.grdCurrentUASL.FormId = 0;
            this.grdCurrentUASL.GridSize = new System.Drawing.Size(544, 120);
            this.grdCurrentUASL.HeaderKey = null;
            this.grdCurrentUASL.HeaderTextID = 0;
            this.grdCurrentUASL.IsColumnResized = false;
            this.grdCurrentUASL.Location = new System.Drawing.Point(10, 20);
            this.grdCurrentUASL.MessageID = 132;
            this.grdCurrentUASL.Name = "grdCurrentUASL";
            this.grdCurrentUASL.ParentElement = null;
            this.grdCurrentUASL.Position = -1;
            this.grdCurrentUASL.PrimaryKey = "UtilityID";
            this.grdCurrentUASL.ReadOnly = true;
            this.grdCurrentUASL.SelectionMode = NORDABEX.UMS.FWK.UI.GridSelectionMode.FullRowSelect;
            this.grdCurrentUASL.Size = new System.Drawing.Size(544, 153);
            this.grdCurrentUASL.TabIndex = 100;
            this.grdCurrentUASL.TableName = "Utility";
            this.grdCurrentUASL.TriBtnLocation = new System.Drawing.Point(309, 130);
            this.grdCurrentUASL.TriButtonAlignment = NORDABEX.UMS.FWK.UI.ButtonAlignment.Left;
            this.grdCurrentUASL.WillNotifyStateChange = false;
            this.grdCurrentUASL.AddClick += new AddClickedHandler(this.grdCurrentUASL_AddClick);
            this.grdCurrentUASL.EditClick += new EditClickedHandler(this.grdCurrentUASL_EditClick);
            this.grdCurrentUASL.DeleteClick += new DeleteClickedHandler(this.grdCurrentUASL_DeleteClick);
            // 
            // grpMultiplier
            // 
            this.grpMultiplier.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpMultiplier.Controls.Add(this.ltgApartments);
            this.grpMultiplier.Controls.Add(this.ltgAllowances);
            this.grpMultiplier.Controls.Add(this.ltgBaseMultiplier);
            this.grpMultiplier.Location = new System.Drawing.Point(10, 144);
            this.grpMultiplier.Name = "grpMultiplier";
            this.grpMultiplier.Size = new System.Drawing.Size(564, 66);
            this.grpMultiplier.TabIndex = 50;
            this.grpMultiplier.TabStop = false;
            this.grpMultiplier.Tag = "grpMultiplier";
            this.grpMultiplier.Text = "Multipliers";
            // 
            // ltgApartments
            // 
            this.ltgApartments.AllowNegative = false;
            this.ltgApartments.compareValidation = true;
            this.ltgApartments.ControlToCompare = null;
            this.ltgApartments.IsMandatory = false;
            this.ltgApartments.IsRequired = false;
            this.ltgApartments.LabelTabIndex = 0;
            this.ltgApartments.LabelText = "Apartments:";
            this.ltgApartments.Location = new System.Drawing.Point(250, 20);
            this.ltgApartments.MinimumValue = new decimal(new int[] {
                                                                        0,
                                                                        0,
                                                                        0,
                                                                        0});
            this.ltgApartments.Name = "ltgApartments";
            this.ltgApartments.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.GreaterThan;
            this.ltgApartments.Precision = ((byte)(11));
            this.ltgApartments.Scale = ((byte)(5));
            this.ltgApartments.Size = new System.Drawing.Size(110, 36);
            this.ltgApartments.TabIndex = 80;
            this.ltgApartments.Tag = "ltgConsumptiontier";
            this.ltgApartments.TextBoxCausesValidation = true;
            this.ltgApartments.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgApartments.TextBoxEnabled = true;
            this.ltgApartments.TextBoxMaxLength = 12;
            this.ltgApartments.TextBoxMultiline = false;
            this.ltgApartments.TextBoxPasswordChar = '\0';
            this.ltgApartments.TextBoxReadOnly = false;
            this.ltgApartments.TextBoxTabIndex = 1;
            this.ltgApartments.TextBoxText = "";
            this.ltgApartments.TextBoxWidth = 110;
            this.ltgApartments.ValueToCompare = "0.00001";
            // 
            // ltgAllowances
            // 
            this.ltgAllowances.AllowNegative = false;
            this.ltgAllowances.compareValidation = true;
            this.ltgAllowances.ControlToCompare = null;
            this.ltgAllowances.IsMandatory = false;
            this.ltgAllowances.IsRequired = false;
            this.ltgAllowances.LabelTabIndex = 0;
            this.ltgAllowances.LabelText = "Allowances:";
            this.ltgAllowances.Location = new System.Drawing.Point(130, 20);
            this.ltgAllowances.MinimumValue = new decimal(new int[] {
                                                                        0,
                                                                        0,
                                                                        0,
                                                                        0});
            this.ltgAllowances.Name = "ltgAllowances";
            this.ltgAllowances.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.GreaterThan;
            this.ltgAllowances.Precision = ((byte)(11));
            this.ltgAllowances.Scale = ((byte)(5));
            this.ltgAllowances.Size = new System.Drawing.Size(110, 36);
            this.ltgAllowances.TabIndex = 70;
            this.ltgAllowances.Tag = "ltgAllowances";
            this.ltgAllowances.TextBoxCausesValidation = true;
            this.ltgAllowances.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgAllowances.TextBoxEnabled = true;
            this.ltgAllowances.TextBoxMaxLength = 12;
            this.ltgAllowances.TextBoxMultiline = false;
            this.ltgAllowances.TextBoxPasswordChar = '\0';
            this.ltgAllowances.TextBoxReadOnly = false;
            this.ltgAllowances.TextBoxTabIndex = 1;
            this.ltgAllowances.TextBoxText = "";
            this.ltgAllowances.TextBoxWidth = 110;
            this.ltgAllowances.ValueToCompare = "0.00001";
            // 
            // ltgBaseMultiplier
            // 
            this.ltgBaseMultiplier.AllowNegative = false;
            this.ltgBaseMultiplier.compareValidation = true;
            this.ltgBaseMultiplier.ControlToCompare = null;
            this.ltgBaseMultiplier.IsMandatory = false;
            this.ltgBaseMultiplier.IsRequired = false;
            this.ltgBaseMultiplier.LabelTabIndex = 0;
            this.ltgBaseMultiplier.LabelText = "Base multiplier:";
            this.ltgBaseMultiplier.Location = new System.Drawing.Point(10, 20);
            this.ltgBaseMultiplier.MinimumValue = new decimal(new int[] {
                                                                            0,
                                                                            0,
                                                                            0,
                                                                            0});
            this.ltgBaseMultiplier.Name = "ltgBaseMultiplier";
            this.ltgBaseMultiplier.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.GreaterThan;
            this.ltgBaseMultiplier.Precision = ((byte)(11));
            this.ltgBaseMultiplier.Scale = ((byte)(5));
            this.ltgBaseMultiplier.Size = new System.Drawing.Size(110, 36);
            this.ltgBaseMultiplier.TabIndex = 60;
            this.ltgBaseMultiplier.Tag = "ltgBase";
            this.ltgBaseMultiplier.TextBoxCausesValidation = true;
            this.ltgBaseMultiplier.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgBaseMultiplier.TextBoxEnabled = true;
            this.ltgBaseMultiplier.TextBoxMaxLength = 12;
            this.ltgBaseMultiplier.TextBoxMultiline = false;
            this.ltgBaseMultiplier.TextBoxPasswordChar = '\0';
            this.ltgBaseMultiplier.TextBoxReadOnly = false;
            this.ltgBaseMultiplier.TextBoxTabIndex = 1;
            this.ltgBaseMultiplier.TextBoxText = "";
            this.ltgBaseMultiplier.TextBoxWidth = 110;
            this.ltgBaseMultiplier.ValueToCompare = "0.00001";
            // 
            // grpServiceInformation
            // 
            this.grpServiceInformation.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpServiceInformation.Controls.Add(this.lcgRateID);
            this.grpServiceInformation.Controls.Add(this.lcgServiceID);
            this.grpServiceInformation.Controls.Add(this.ltgLocationNo);
            this.grpServiceInformation.Location = new System.Drawing.Point(10, 20);
            this.grpServiceInformation.Name = "grpServiceInformation";
            this.grpServiceInformation.Size = new System.Drawing.Size(564, 114);
            this.grpServiceInformation.TabIndex = 10;
            this.grpServiceInformation.TabStop = false;
            this.grpServiceInformation.Tag = "grpServiceInformation";
            this.grpServiceInformation.Text = "Service information";
            // 
            // lcgRateID
            // 
            this.lcgRateID.AddBlankRow = false;
            this.lcgRateID.ComboBoxCausesValidation = true;
            this.lcgRateID.ComboBoxDataSource = null;
            this.lcgRateID.ComboBoxDescriptionMember = "";
            this.lcgRateID.ComboBoxDisplayMember = "";
            this.lcgRateID.ComboBoxEnabled = true;
            this.lcgRateID.ComboBoxItemHeight = 13;
            this.lcgRateID.ComboBoxMaxDropDownItems = 8;
            this.lcgRateID.ComboBoxMaxLength = 0;
            this.lcgRateID.ComboBoxSelectedIndex = -1;
            this.lcgRateID.ComboBoxSelectedItem = null;
            this.lcgRateID.ComboBoxSelectedText = "";
            this.lcgRateID.ComboBoxSelectedValue = null;
            this.lcgRateID.ComboBoxShowDescription = false;
            this.lcgRateID.ComboBoxSorted = false;
            this.lcgRateID.ComboBoxTabIndex = 1;
            this.lcgRateID.ComboBoxText = "";
            this.lcgRateID.ComboBoxValueMember = "";
            this.lcgRateID.ComboBoxWidth = 110;
            this.lcgRateID.IsMandatory = true;
            this.lcgRateID.IsRequired = false;
            this.lcgRateID.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Top;
            this.lcgRateID.LabelTabIndex = 0;
            this.lcgRateID.LabelText = "Rate:";
            this.lcgRateID.LabelWidth = 33;
            this.lcgRateID.Location = new System.Drawing.Point(10, 67);
            this.lcgRateID.Name = "lcgRateID";
            this.lcgRateID.SelectedValue = null;
            this.lcgRateID.Size = new System.Drawing.Size(110, 37);
            this.lcgRateID.TabIndex = 40;
            this.lcgRateID.Tag = "lcgRateID";
            this.lcgRateID.ViewEnabled = false;
            this.lcgRateID.ComboBoxSelectedIndexChanged += new ComboBoxSelectedIndexChangedHandler(this.lcgRateID_ComboBoxSelectedIndexChanged);
            // 
            // lcgServiceID
            // 
            this.lcgServiceID.AddBlankRow = true;
            this.lcgServiceID.ComboBoxCausesValidation = true;
            this.lcgServiceID.ComboBoxDataSource = null;
            this.lcgServiceID.ComboBoxDescriptionMember = "";
            this.lcgServiceID.ComboBoxDisplayMember = "";
            this.lcgServiceID.ComboBoxEnabled = true;
            this.lcgServiceID.ComboBoxItemHeight = 13;
            this.lcgServiceID.ComboBoxMaxDropDownItems = 8;
            this.lcgServiceID.ComboBoxMaxLength = 0;
            this.lcgServiceID.ComboBoxSelectedIndex = -1;
            this.lcgServiceID.ComboBoxSelectedItem = null;
            this.lcgServiceID.ComboBoxSelectedText = "";
            this.lcgServiceID.ComboBoxSelectedValue = null;
            this.lcgServiceID.ComboBoxShowDescription = false;
            this.lcgServiceID.ComboBoxSorted = false;
            this.lcgServiceID.ComboBoxTabIndex = 1;
            this.lcgServiceID.ComboBoxText = "";
            this.lcgServiceID.ComboBoxValueMember = "";
            this.lcgServiceID.ComboBoxWidth = 278;
            this.lcgServiceID.IsMandatory = true;
            this.lcgServiceID.IsRequired = false;
            this.lcgServiceID.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Top;
            this.lcgServiceID.LabelTabIndex = 0;
            this.lcgServiceID.LabelText = "Service:";
            this.lcgServiceID.LabelWidth = 46;
            this.lcgServiceID.Location = new System.Drawing.Point(276, 20);
            this.lcgServiceID.Name = "lcgServiceID";
            this.lcgServiceID.SelectedValue = null;
            this.lcgServiceID.Size = new System.Drawing.Size(278, 37);
            this.lcgServiceID.TabIndex = 30;
            this.lcgServiceID.Tag = "lcgService";
            this.lcgServiceID.ViewEnabled = false;
            // 
            // ltgLocationNo
            // 
            this.ltgLocationNo.IsMandatory = true;
            this.ltgLocationNo.LabelText = "Location no:";
            this.ltgLocationNo.Location = new System.Drawing.Point(10, 20);
            this.ltgLocationNo.Name = "ltgLocationNo";
            this.ltgLocationNo.Size = new System.Drawing.Size(256, 36);
            this.ltgLocationNo.TabIndex = 20;
            this.ltgLocationNo.TabStop = false;
            this.ltgLocationNo.Tag = "ltgLocationNo";
            this.ltgLocationNo.TextBoxEnabled = false;
            this.ltgLocationNo.TextBoxTabIndex = 1;
            this.ltgLocationNo.TextBoxTabStop = false;
            // 
            // tpgMultipleFixedItems
            // 
            this.tpgMultipleFixedItems.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.tpgMultipleFixedItems.Controls.Add(this.grpInstalledMFI);
            this.tpgMultipleFixedItems.Location = new System.Drawing.Point(4, 25);
            this.tpgMultipleFixedItems.Name = "tpgMultipleFixedItems";
            this.tpgMultipleFixedItems.Size = new System.Drawing.Size(585, 514);
            this.tpgMultipleFixedItems.TabIndex = 2;
            this.tpgMultipleFixedItems.Tag = "tpgMultipleFixedItems";
            this.tpgMultipleFixedItems.Text = "Multiple Fixed Items";
            // 
            // grpInstalledMFI
            // 
            this.grpInstalledMFI.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpInstalledMFI.Controls.Add(this.grdInstalledMFI);
            this.grpInstalledMFI.Location = new System.Drawing.Point(10, 20);
            this.grpInstalledMFI.Name = "grpInstalledMFI";
            this.grpInstalledMFI.Size = new System.Drawing.Size(564, 167);
            this.grpInstalledMFI.TabIndex = 170;
            this.grpInstalledMFI.TabStop = false;
            this.grpInstalledMFI.Tag = "grpInstalledMfi";
            this.grpInstalledMFI.Text = "Installed multiple fixed items";
            // 
            // grdInstalledMFI
            // 
            this.grdInstalledMFI.AddBtnTag = "NordabexAddBtn";
            this.grdInstalledMFI.AddBtnText = "";
            this.grdInstalledMFI.AddBtnVisible = false;
            this.grdInstalledMFI.AllowNavigation = true;
            this.grdInstalledMFI.DataMember = "";
            this.grdInstalledMFI.DataSource = null;
            this.grdInstalledMFI.DeleteBtnTag = "NordabexDeleteBtn";
            this.grdInstalledMFI.DeleteBtnText = "";
            this.grdInstalledMFI.DeleteBtnVisible = false;
            this.grdInstalledMFI.DeleteDialogResult = System.Windows.Forms.DialogResult.None;
            this.grdInstalledMFI.DeleteTitleID = 63;
            this.grdInstalledMFI.DialogButtons = System.Windows.Forms.MessageBoxButtons.YesNo;
            this.grdInstalledMFI.DialogDefaultButton = System.Windows.Forms.MessageBoxDefaultButton.Button1;
            this.grdInstalledMFI.DialogIcon = System.Windows.Forms.MessageBoxIcon.Question;
            this.grdInstalledMFI.EditBtnTag = "NordabexEditBtn";
            this.grdInstalledMFI.EditBtnText = "";
            this.grdInstalledMFI.EditBtnVisible = false;
            this.grdInstalledMFI.EnableAddBtn = true;
            this.grdInstalledMFI.EnableDeleteBtn = true;
            this.grdInstalledMFI.EnableEditBtn = true;
            this.grdInstalledMFI.EnableMultipleSelection = true;
            this.grdInstalledMFI.FlatMode = false;
            this.grdInstalledMFI.FormId = 0;
            this.grdInstalledMFI.GridSize = new System.Drawing.Size(544, 104);
            this.grdInstalledMFI.HeaderKey = null;
            this.grdInstalledMFI.HeaderTextID = 0;
            this.grdInstalledMFI.IsColumnResized = false;
            this.grdInstalledMFI.Location = new System.Drawing.Point(10, 20);
            this.grdInstalledMFI.MessageID = 132;
            this.grdInstalledMFI.Name = "grdInstalledMFI";
            this.grdInstalledMFI.ParentElement = null;
            this.grdInstalledMFI.Position = -1;
            this.grdInstalledMFI.PrimaryKey = "ServiceLocationItemID";
            this.grdInstalledMFI.ReadOnly = true;
            this.grdInstalledMFI.SelectionMode = NORDABEX.UMS.FWK.UI.GridSelectionMode.FullRowSelect;
            this.grdInstalledMFI.Size = new System.Drawing.Size(544, 137);
            this.grdInstalledMFI.TabIndex = 180;
            this.grdInstalledMFI.TableName = "ServiceLocationItem";
            this.grdInstalledMFI.TriBtnLocation = new System.Drawing.Point(309, 114);
            this.grdInstalledMFI.TriButtonAlignment = NORDABEX.UMS.FWK.UI.ButtonAlignment.Left;
            this.grdInstalledMFI.WillNotifyStateChange = false;
            this.grdInstalledMFI.AddClick += new AddClickedHandler(this.grdInstalledMFI_AddClick);
            this.grdInstalledMFI.EditClick += new EditClickedHandler(this.grdInstalledMFI_EditClick);
            this.grdInstalledMFI.DeleteClick += new DeleteClickedHandler(this.grdInstalledMFI_DeleteClick);
            // 
            // tpgConsumptionUtilization
            // 
            this.tpgConsumptionUtilization.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.tpgConsumptionUtilization.Controls.Add(this.manageUtilizationsHost);
            this.tpgConsumptionUtilization.Location = new System.Drawing.Point(4, 25);
            this.tpgConsumptionUtilization.Name = "tpgConsumptionUtilization";
            this.tpgConsumptionUtilization.Text = "Utilizations";
            this.tpgConsumptionUtilization.Size = new System.Drawing.Size(585, 514);
            this.tpgConsumptionUtilization.TabIndex = 3;
            this.tpgConsumptionUtilization.Tag = "tpgConsumptionUtilization";
            // 
            // manageUtilizationsHost
            // 
            this.manageUtilizationsHost.BackColorTransparent = true;
            this.manageUtilizationsHost.Location = new System.Drawing.Point(15, 20);
            this.manageUtilizationsHost.Margin = new System.Windows.Forms.Padding(20);
            this.manageUtilizationsHost.Name = "manageUtilizationsHost";
            this.manageUtilizationsHost.Padding = new System.Windows.Forms.Padding(20);
            this.manageUtilizationsHost.Size = new System.Drawing.Size(550, 477);
            this.manageUtilizationsHost.TabIndex = 0;
            this.manageUtilizationsHost.TabStop = false;
            this.manageUtilizationsHost.Text = "formElementHost1";
            this.manageUtilizationsHost.Child = this.manageUtilizationsView;

            // btnSave
            this.btnSave.ForeColor = System.Drawing.Color.Yellow;
            this.btnSave.Location = new System.Drawing.Point(362, 563);
            this.btnSave.Name = "btnSave";
            this.btnSave.ParentElement = null;
            this.btnSave.SelectNextWhenDisabled = true;
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 220;
            this.btnSave.Text = "Save";
            // 
            // ServiceLocationMaintenance
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(607, 593);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.tabServiceLocationMaintenance);
            this.Name = "ServiceLocationMaintenance";
            this.SaveButton = this.btnSave;
            this.Tag = "ServiceLocationMaintenance";
            this.Text = "Service Location Maintenance";
            this.MouseLeave += new System.EventHandler(this.ServiceLocationMaintenance_MouseLeave);
            this.Controls.SetChildIndex(this.tabServiceLocationMaintenance, 0);
            this.Controls.SetChildIndex(this.btnSave, 0);
            this.Controls.SetChildIndex(this.ocgOKCancel, 0);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).EndInit();
            this.tabServiceLocationMaintenance.ResumeLayout(false);
            this.tpgGeneral.ResumeLayout(false);
            this.grpCurrentUASL.ResumeLayout(false);
            this.grpMultiplier.ResumeLayout(false);
            this.grpServiceInformation.ResumeLayout(false);
            this.tpgMultipleFixedItems.ResumeLayout(false);
            this.grpInstalledMFI.ResumeLayout(false);
            this.tpgConsumptionUtilization.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #region "Events"

        /// <summary>
        /// Runs before FormLoad. It returns false after showing a message when any step throws, so
        /// the caller can abandon opening the form.
        /// </summary>
        public override bool PreLoadData()
        {
            try
            {
                preLoadForm = true;
                // Both handlers fire on each index change in the order they are subscribed: first
                // the inactive-location and template checks, then the rate reload.
                lcgServiceID.ComboBoxSelectedIndexChanged += cmgrService_PositionChanged;
                lcgServiceID.ComboBoxSelectedIndexChanged += lcgServiceID_ComboBoxSelectionChangeCommitted;
                ltgLocationNo.TextBoxMaxLength = NORDABEXInit.LocationNoLength;
                intCompanyID                   = NORDABEXInit.CompanyID;

                // The mode must be settled before PopulateServiceCombo, because ADD shows only
                // available services while EDIT shows the company's whole list.
                SetFormMode();
                PopulateServiceCombo();

                // Only a bill period that the caller left at 0 is looked up. It comes from
                // BillPeriodID in the first row of the location details. If no row comes back, the
                // index throws, the generic catch shows the message, and PreLoadData returns
                // false.
                if (LocationBillPeriod == 0)
                {
                    LocationBillPeriod = Convert.ToInt32(RemoteObjects.Invoke((ILocationUtils objLocationUtils) => objLocationUtils.FetchLocationDetails(strLocationNo, intCompanyID).Rows[0][ "BillPeriodID" ]));
                }
                
                return true;
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(Owner, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(Owner, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }
            finally
            {
                // Cleared on success and on failure, so the service handler checks apply to every
                // later user change.
                preLoadForm = false;
            }
        }

        public override void FormLoad()
        {
            try
            {
                // The grid buttons are made visible here, but EnableDisable then disables both
                // groups until lcgRateID_Selection enables them for a saved location.
                grdCurrentUASL.AddBtnVisible    = true;
                grdCurrentUASL.DeleteBtnVisible = true;
                grdCurrentUASL.EditBtnVisible   = true;

                grdInstalledMFI.AddBtnVisible    = true;
                grdInstalledMFI.EditBtnVisible   = true;
                grdInstalledMFI.DeleteBtnVisible = true;

                // ADD starts with an empty DataSet. The lines below write Rows[0] of the built
                // table directly, so that table must already hold its row.
                if( FormMode == FormModes.ADD )
                {
                    SetDataSource(new DataSet());
                    DataMember               = "ServiceLocationInfo";
                    dtbServiceLocation = BuildDataSource(DataMember);
                    lcgServiceID.Focus();
                    AddColumns();

                    // Seeds each multiplier with 1 so the new row passes the GreaterThan 0.00001
                    // checks without user input.
                    dtbServiceLocation.Rows[0][ "BaseMultiplier" ] = 1d;
                    dtbServiceLocation.Rows[0][ "Allowances"     ] = 1d;
                    dtbServiceLocation.Rows[0][ "Apartments"     ] = 1d;
                    prevRateSelectedIndex                          = lcgRateID.ComboBoxSelectedIndex;
                    prevServiceSelectedIndex                       = lcgServiceID.ComboBoxSelectedIndex;
                }
                // Must follow SetDataSource: in ADD mode each style method adds its empty grid
                // table to the DataSet.
                ApplyGridStyles();

                if (FormMode == FormModes.ADD)
                {
                    // Resetting to -1 makes the first real service pick differ from the stored
                    // index, so cmgrService_PositionChanged calls FilterRate for it.
                    prevServiceSelectedIndex = -1;
                }
                EnableDisable();

                // EDIT fetches the record, disables the whole information group and then
                // re-enables only the rate combo, so the service and location cannot change. The
                // saved RateID is selected, and lcgRateID_Selection enables the grids that suit
                // its rate type.
                if( FormMode == FormModes.EDIT )
                {
                    PopulateServiceLocationDetails();
                    grpServiceInformation.EnableControl(false);
                    lcgRateID.ComboBoxEnabled = true;
                    lcgRateID.Focus();
                    AddColumns();
                    lcgRateID.ComboBoxSelectedValue = dtbServiceLocation.Rows[0][ "RateID" ];
                    RateID                          = System.Convert.ToInt32(dtbServiceLocation.Rows[0][ "RateID" ].ToString());
                    lcgRateID_Selection();
                }

                // From here on, FilterRate in ADD mode loads rates on each service change.
                blnLoadOfForm = false;
                DisplayTextUpperCase();

                // Runs last so the controller sees the final FormMode and ServiceLocationID.
                InitializeRegisterUtilizations();
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        /// <summary>
        /// Creates a controller that uses a new message service and makes it the view's
        /// DataContext. In ADD mode nothing is loaded here because no ServiceLocationID exists yet;
        /// Save loads the utilizations once the id is known.
        /// </summary>
        private void InitializeRegisterUtilizations()
        {
            var sendMessageService = new UmsMessageService();
            manageUtilizationsController = new ManageUtilizationsController(sendMessageService);
            manageUtilizationsController.CanUseForeignRegister = true;
            manageUtilizationsView.DataContext = manageUtilizationsController;
            manageUtilizationsController.OwnerForm = this;
            manageUtilizationsController.PropertyChanged += ManageUtilizationsController_PropertyChanged;

            if (FormMode != FormModes.ADD)
                LoadUtilizations();
        }

        private void LoadUtilizations()
        {
            // SetContext must come before LoadAsync so the load uses this location and service
            // location.
            manageUtilizationsController.SetContext(LocationID, ServiceLocationID);
            manageUtilizationsController.LoadAsync();
        }

        /// <summary>
        /// Since &amp;&amp; binds tighter than ||, the form goes dirty when the controller is
        /// valid, has changes and the event is for HasChanges, or on any change while readdService
        /// is set. Every other event disables Save and OK.
        /// </summary>
        private void ManageUtilizationsController_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var controller = sender as ManageUtilizationsController;
            if (controller.IsValid && controller.HasChanges && e.PropertyName  == nameof(ViewModelBase.HasChanges) || readdService)
                NotifyStateChange();
            else
            {
                SaveButton.Enabled = false;
                ocgOKCancel.OKBtnEnabled = false;
            }
        }

        /// <summary>
        /// Runs the template restamp, then the add or edit call, then reactivation, then the
        /// utilizations. It returns true only when a service location id exists afterwards; every
        /// exception shows a message and returns false.
        /// </summary>
        protected override bool Save()
        {
            try
            {
                // When the template's service is still selected, the template fixed-item rows are
                // stamped before GetXML, so they go out with Mode 1. FromTemplate is then cleared
                // so later saves skip this step.
                if( FromTemplate && TemplateServiceID == Int32.Parse(lcgServiceID.ComboBoxSelectedValue.ToString()) )
                {
                    ChangeMFIDataRowStatus();
                    FromTemplate = false;
                }

                // A null XML skips both the add and the edit call, though reactivation and the
                // utilizations step still run.
                var strXML = GetXML();

                // The add call returns the new id. For example, a returned 57 becomes
                // intServiceLocationID, and LoadUtilizations below uses 57.
                if (FormMode == FormModes.ADD && strXML != null)
                    intServiceLocationID = RemoteObjects.Invoke((ILocation objLocation) => objLocation.AssociateServiceLocation(strXML));

                if (FormMode == FormModes.EDIT && strXML != null)
                    RemoteObjects.Invoke((ILocation objLocation) => objLocation.EditServiceLocationInfo(strXML));

                // Reactivates the inactive location picked in cmgrService_PositionChanged, using
                // the id taken from that lookup.
                if (readdService)
                {
                    RemoteObjects.Invoke((ILocation objLocation) => objLocation.SetServiceLocationIsActive(intServiceLocationID, intUserAltered));
                }

                // EDIT saves pending utilization changes. ADD only now has an id to load them for.
                if (FormMode == FormModes.EDIT)
                    manageUtilizationsController.Save();
                else
                    LoadUtilizations();

                if ( intServiceLocationID > 0)
                {
                    // When saving through the Save button, the form re-fetches the record and
                    // switches to EDIT, so a later save edits instead of adding a second location.
                    // RateID is re-read from the fetched row.
                    if (IsSaveClicked)
                    {
                        PopulateServiceLocationDetails();
                        FormMode = FormModes.EDIT;
                        AddColumns();
                        grpServiceInformation.EnableControl(false);
                        lcgRateID.ComboBoxEnabled = true;
                        lcgRateID_Selection();
                        RateID = Convert.ToInt32(((DataSet) DataSource).Tables["ServiceLocationInfo"].Rows[0]["RateID"].ToString());
                    }
                    ocgOKCancel.Focus();
                    return true;
                }
                else
                    return false;
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.Save), Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            return false;
        }

        #endregion

        #region "Event Handlers"

        private void ServiceLocationMaintenance_MouseLeave(object sender, System.EventArgs e)
        {
        }

        #endregion

        #region "Methods"
        
        /// <summary>
        /// Replaces the form's DataSet with a fresh fetch of three tables: ServiceLocationInfo,
        /// ServiceUtilityDetail and LocationMultiFixedItem. It then rebinds both grids and the
        /// field bindings, so any unsaved local edits are overwritten.
        /// </summary>
        private void PopulateServiceLocationDetails()
        {
            var dsServiceLocationInfo = RemoteObjects.Invoke((ILocation objLocation) => objLocation.FetchServiceLocation(intServiceLocationID));

            dtbServiceLocation = dsServiceLocationInfo.Tables["ServiceLocationInfo"];
            
            var dtbNonMeteredService = RemoteObjects.Invoke((ILocation objLocation) => objLocation.NonMeteredServiceInfo(intServiceLocationID));

            // MeteredService becomes true exactly when NonMeteredServiceInfo returns at least one
            // row, and false for null or empty.
            if (dtbNonMeteredService != null && dtbNonMeteredService.Rows.Count > 0)
            {
                MeteredService = true;
            }
            else
            {
                MeteredService = false;
            }

            var dtbCurrentUtilities = dsServiceLocationInfo.Tables["ServiceUtilityDetail"];

            // Makes UtilityID an auto-incrementing int primary key starting at 1. The grid's
            // PrimaryKey lookups, such as EditRow and GetDeleteXML, rely on a table key.
            DataColumn utrColumn = dtbCurrentUtilities.Columns["UtilityID"];
            utrColumn.DefaultValue    = DBNull.Value;
            utrColumn.DataType        = typeof(int);
            utrColumn.AutoIncrement     = true;
            utrColumn.AutoIncrementSeed = 1;
            utrColumn.AutoIncrementStep = 1;

            dtbCurrentUtilities.PrimaryKey = new[] { utrColumn };

            grdCurrentUASL.DataSource = dtbCurrentUtilities;

            var dtbInstalledMFItems = dsServiceLocationInfo.Tables["LocationMultiFixedItem"];

            // Gives ServiceLocationItemID the same key setup as UtilityID.
            DataColumn uslColumn = dtbInstalledMFItems.Columns["ServiceLocationItemID"];
            uslColumn.DefaultValue    = DBNull.Value;
            uslColumn.DataType        = typeof(int);
            uslColumn.AutoIncrement     = true;
            uslColumn.AutoIncrementSeed = 1;
            uslColumn.AutoIncrementStep = 1;
            
            dtbInstalledMFItems.PrimaryKey = new[] { uslColumn };

            grdInstalledMFI.DataSource = dtbInstalledMFItems;

            // dtbServiceLocation now points into this DataSet, so later writes to Rows[0] reach
            // the bound data.
            DataSource        = dsServiceLocationInfo;
            DataMember = "ServiceLocationInfo";

            SetDataBindings();
        }

        /// <summary>
        /// Adds the columns the save XML needs and fills them in row 0. The Contains checks let it
        /// run after every fetch without adding duplicate columns. Mode is "1" in ADD and "2" in
        /// EDIT.
        /// </summary>
        private void AddColumns()
        {
            if (!dtbServiceLocation.Columns.Contains("Mode"))
                dtbServiceLocation.Columns.Add("Mode", typeof(string));

            if (!dtbServiceLocation.Columns.Contains("LocationID"))
                dtbServiceLocation.Columns.Add("LocationID", typeof(string));

            // LocationID is written from the field even though the column is typed string, so the
            // int is stored as its text.
            dtbServiceLocation.Rows[0][ "LocationID" ] = intLocationID;
            dtbServiceLocation.Rows[0][ "LocationNo" ] = strLocationNo;

            if( FormMode == FormModes.ADD )
            {
                if (!dtbServiceLocation.Columns.Contains("DateAltered"))
                    dtbServiceLocation.Columns.Add("DateAltered", typeof(DateTime));

                // DateAltered is added and stamped only in ADD; EDIT keeps the fetched value.
                dtbServiceLocation.Rows[0]["DateAltered"] = DateTime.Now;
                dtbServiceLocation.Rows[0]["Mode"]        = "1";
            }
            else
                dtbServiceLocation.Rows[0]["Mode"]        = "2";

            if (!dtbServiceLocation.Columns.Contains("UserAltered"))
                dtbServiceLocation.Columns.Add("UserAltered", typeof(int));

            dtbServiceLocation.Rows[0]["UserAltered"] = intUserAltered;
        }

        /// <summary>
        /// Only a form without FormParent is forced into ADD; otherwise the mode set by the caller
        /// stands.
        /// </summary>
        private void SetFormMode()
        {
            if( FormParent == null )
            {
                FormMode = FormModes.ADD;
            }
        }

        /// <summary>
        /// ADD lists only rows with IsAvailable = 1, copied into a clone of the service table. EDIT
        /// lists the company's full service copy. Both then run the position handler once while
        /// preLoadForm is still set.
        /// </summary>
        private void PopulateServiceCombo()
        {
            if( FormMode == FormModes.ADD )
            {
                var tblService = new DataTable();
                dtbService     = RemoteObjects.Invoke((ILocationUtils objLocationUtils) => objLocationUtils.ListLocationService2(intLocationID, intCompanyID));

                // With a licensed, unexpired property and PropertyID > 0, this swaps in the
                // property's service list; otherwise it returns the table already in dtbService.
                dtbService     = GetCommunityServices( PropertyID );
                // set default row filter for Service combo
                tblService = dtbService.Clone();
                string strServiceFilter = "IsAvailable = 1 ";

                foreach (DataRow dr in dtbService.Select(strServiceFilter))
                {
                    tblService.ImportRow(dr);
                }

                lcgServiceID.ComboBoxDisplayMember = "Service";
                lcgServiceID.ComboBoxValueMember   = "ServiceID";
                lcgServiceID.ComboBoxDataSource    = tblService;
                // Leaves no service selected, so the user has to choose one.
                lcgServiceID.ComboBoxSelectedIndex = -1;
                cmgrService_PositionChanged();
            }
            else
            {
                dtbService = RemoteObjects.Invoke((ILocationUtils objLocationUtils) => objLocationUtils.ListLocationService(intCompanyID));
                lcgServiceID.ComboBoxDisplayMember = "Service";
                lcgServiceID.ComboBoxValueMember   = "ServiceID";
                lcgServiceID.ComboBoxDataSource    = dtbService.Copy();
                cmgrService_PositionChanged();
            }
        }

        /// <summary>
        /// Wraps PopulateRateCombo and shows failures as messages instead of throwing. During ADD
        /// loading it does nothing.
        /// </summary>
        private void FilterRate()
        {
            try
            {
                if( FormMode == FormModes.ADD && blnLoadOfForm ) return;
                PopulateRateCombo();
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        /// <summary>
        /// Fetches rates for the bill period, lets GetServiceRates narrow them or swap in property
        /// rates, and keeps the service's active rates whose RateTypeID is not 6, 8 or 9. It then
        /// binds RateCode as text and RateID as value, sorted by RateCode, with no rate selected.
        /// </summary>
        private void PopulateRateCombo()
        {
            var      tblRate        = new DataTable();
            dtbRate                 = RemoteObjects.Invoke((ILocationUtils objLocationUtils) => objLocationUtils.ListRate(intLocationBillPeriod));
            // Convert.ToInt32 of a null selected value gives 0, and GetServiceRates then leaves
            // dtbRate as fetched.
            int intServiceID        = Convert.ToInt32(lcgServiceID.ComboBoxSelectedValue);

            GetServiceRates(intServiceID);
            // Cloned after GetServiceRates, because dtbRate may now be a different table with the
            // same columns.
            tblRate                 = dtbRate.Clone();
            string strRateFilter    = string.Empty;

            // With no rates or no service, the rate combo keeps its previous binding.
            if (dtbRate.Rows.Count > 0 && lcgServiceID.ComboBoxSelectedValue != null )
            {
                strRateFilter = "ServiceID = " + lcgServiceID.ComboBoxSelectedValue.ToString() + " and  RateTypeID not in  (6,8,9) and IsActive = 1 ";
                foreach (DataRow dr in dtbRate.Select(strRateFilter, "Rate"))
                {
                    tblRate.ImportRow(dr);
                }

                tblRate.DefaultView.Sort = "RateCode ASC";
                lcgRateID.Bind(tblRate, "RateCode", "RateID", "Rate");
                lcgRateID.ComboBoxSelectedIndex = -1;
            }
        }

        private void ApplyGridStyles()
        {
            ApplyGridStyleMFI();
            ApplyGridStyleUtilities();
        }

        /// <summary>
        /// Turns on all six grid buttons but disables both grid groups. Only lcgRateID_Selection
        /// enables them again, and only once a service location id exists.
        /// </summary>
        private void EnableDisable()
        {
            //MFI
            grdInstalledMFI.AddBtnEnable   = true;
            grdInstalledMFI.EditBtnEnable  = true;
            grdInstalledMFI.DeleteBtnEnable= true;
            //Utilities
            grdCurrentUASL.AddBtnEnable    = true;
            grdCurrentUASL.EditBtnEnable   = true;
            grdCurrentUASL.DeleteBtnEnable = true;
            
            grpInstalledMFI.EnableControl(false);
            grpCurrentUASL.EnableControl(false);
        }

        /// <summary>
        /// Runs on each rate change. It checks whether the new rate type keeps the fixed-item rows
        /// and reverts the combo when the user declines. prevRateSelectedIndex is updated only when
        /// the change is accepted.
        /// </summary>
        private void lcgRateID_ComboBoxSelectedIndexChanged()
        {
            try
            {
                int intRateTypeID        = -1;
                string strRateFilter;
                bool blnFixedChargeRate  = false;
                bool blnMFRate           = false;

                if (dtbRate != null && dtbRate.Rows.Count > 0 && lcgRateID.ComboBoxSelectedValue != null)
                {
                    // In ADD mode the check applies only outside PreLoadData, and only when
                    // template rows exist and the template's service is still selected.
                    if (FormMode == FormModes.ADD && !preLoadForm)
                    {
                        if (((DataSet)DataSource).Tables["LocationMultiFixedItem"] != null )
                        {
                            if(((DataSet)DataSource).Tables["LocationMultiFixedItem"].Rows.Count > 0 )
                            {
                                if (FromTemplate && TemplateServiceID == Int32.Parse(lcgServiceID.ComboBoxSelectedValue.ToString()))
                                {
                                    strRateFilter = "RateID = " + lcgRateID.ComboBoxSelectedValue.ToString();

                                    // Types 2 and 5 keep the rows. Any other type asks the user:
                                    // Yes clears the LocationMultiFixedItem table, and No restores
                                    // the previous rate index.
                                    intRateTypeID = (int)dtbRate.Select(strRateFilter)[0]["RateTypeID"];
                                    switch (intRateTypeID)
                                    {
                                        case 2:  //fixed charge
                                            blnFixedChargeRate = true;
                                            break;
                                        case 5:  //MF charge
                                            blnMFRate = true;
                                            break;
                                    }
                                    if (!blnFixedChargeRate && !blnMFRate)
                                    {
                                        string strMessage = Globalization.GetMessage(ClientExceptionName.MSG_RATE_NOT_MFI);
                                        DialogResult result = MessageBox.Show(this, strMessage, Text,
                                                    MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                                                    MessageBoxDefaultButton.Button1);

                                        if (result == DialogResult.Yes)
                                        {
                                            ((DataSet) DataSource).Tables["LocationMultiFixedItem"].Clear();
                                        }
                                        else
                                        {
                                            lcgRateID.ComboBoxSelectedIndex = prevRateSelectedIndex;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else if (FormMode == FormModes.EDIT)
                    {
                        // The type is read from the combo's bound table at the selected index of
                        // its DefaultView. That view is sorted by RateCode like the combo list, so
                        // index 3 in the list is row 3 of the view.
                        intRateTypeID = Convert.ToInt32(((DataTable)lcgRateID.NordabexCombo.DataSource).DefaultView[lcgRateID.ComboBoxSelectedIndex]["RateTypeID"]);
                        switch (intRateTypeID)
                        {
                            case 2:  //fixed charge
                            case 5:  //MF charge
                                break;
                            default:
                                // A rate other than 2 or 5 asks for confirmation only when the
                                // grid already shows rows. On No, the old rate is restored and the
                                // method returns before prevRateSelectedIndex changes.
                                if (grdInstalledMFI.DataSource != null)
                                {
                                    if (((DataTable) grdInstalledMFI.DataSource).Rows.Count > 0)
                                    {
                                        if (MessageBox.Show(this, "MF Items are associated with this service location. They remain with this even after changing the rate type if not removed before changing the rate type. Do you want to proceed?", Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.No)
                                        {
                                            lcgRateID.ComboBoxSelectedIndex = prevRateSelectedIndex;
                                            return;
                                        }
                                    }
                                }
                                break;
                        }
                    }
                    prevRateSelectedIndex = lcgRateID.ComboBoxSelectedIndex;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        /// <summary>
        /// Enables the grid groups for a saved location. Rate types 2 and 5 enable both groups, and
        /// any other type enables only the utilities. Without rates, without a selected rate or
        /// with id 0, nothing changes.
        /// </summary>
        private void lcgRateID_Selection()
        {
            try
            {
                if (dtbRate != null && dtbRate.Rows.Count > 0 && lcgRateID.ComboBoxSelectedValue != null && intServiceLocationID > 0)
                {
                    string     strRateFilter   = "RateID = " + lcgRateID.ComboBoxSelectedValue;
                    // A RateID missing from dtbRate makes [0] throw, and the catch shows it as a
                    // message.
                    int intRateTypeID          = (int)   dtbRate.Select(strRateFilter)[0]["RateTypeID"];

                    switch (intRateTypeID)
                    {
                        case 2:  //fixed charge
                        case 5:  //MF charge
                            grpInstalledMFI.EnableControl(true);
                            grpCurrentUASL.EnableControl(true);
                            break;
                        default:
                            grpInstalledMFI.EnableControl(false);
                            grpCurrentUASL.EnableControl(true);
                            break;
                    }
                }
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        /// <summary>
        /// Detaches itself from the closing UtilityMaintenance form, then re-fetches the whole
        /// record so the utilities grid shows what the child form saved.
        /// </summary>
        private void objUtility_Closing(object sender, CancelEventArgs e)
        {
            try
            {
                ((UtilityMaintenance) sender).Closing -= objUtility_Closing;

                PopulateServiceLocationDetails();
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        /// <summary>
        /// Handles a new service choice. ADD outside PreLoadData offers to reactivate an inactive
        /// location for this service, guards template fixed items, and loads rates only when the
        /// index really changed. Other cases reload rates whenever a service is shown.
        /// </summary>
        private void cmgrService_PositionChanged()
        {
            if (lcgServiceID.ComboBoxSelectedValue != null)
            {
                if (FormMode == FormModes.ADD && !preLoadForm)
                {
                    DataTable inactiveServiceLocation = RemoteObjects.Invoke((ILocationUtils objLocationUtils) => objLocationUtils.GetInactiveServiceLocation(intLocationID, Convert.ToInt32(lcgServiceID.ComboBoxSelectedValue)));
                    // Any inactive match prompts the user. Yes adopts that row's ServiceLocationID
                    // and reloads the form in EDIT mode. No restores the previous service and
                    // stops, so no rates load.
                    if (inactiveServiceLocation.Rows.Count > 0)
                    {
                        var      strMessage = Globalization.GetMessage( ( ClientExceptionName) 1000057);
                        DialogResult result = MessageBox.Show(this, strMessage, Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                        if (result == DialogResult.Yes)
                        {
                            intServiceLocationID = (int)inactiveServiceLocation.Rows[0]["ServiceLocationID"];
                            readdService = true;
                            ReloadAsEdit();
                            return;
                        }
                        lcgServiceID.ComboBoxSelectedIndex = prevServiceSelectedIndex;
                        return;
                    }
                    if( ( (DataSet)DataSource).Tables[ "LocationMultiFixedItem" ] != null )
                    {
                        if (((DataSet)DataSource).Tables["LocationMultiFixedItem"].Rows.Count > 0 )
                        {
                            // Template rows are kept only while the template's service stays
                            // selected. Choosing another service asks to clear them, and on No the
                            // previous service is restored.
                            if (FromTemplate && TemplateServiceID != Int32.Parse(lcgServiceID.ComboBoxSelectedValue.ToString()))
                            {
                                var      strMessage = Globalization.GetMessage(ClientExceptionName.MSG_SERVICE_CHANGE);
                                DialogResult result = MessageBox.Show(this, strMessage, Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                                if (result == DialogResult.Yes)
                                {
                                    ((DataSet) DataSource).Tables["LocationMultiFixedItem"].Clear();
                                }
                                else
                                {
                                    lcgServiceID.ComboBoxSelectedIndex = prevServiceSelectedIndex;
                                }
                            }
                        }
                    }

                    // Skips FilterRate when a revert has left the same index in place. Example:
                    // prev 3, revert to 3, no reload.
                    if (lcgServiceID.ComboBoxText.Length > 0 && lcgServiceID.ComboBoxSelectedIndex != prevServiceSelectedIndex)
                    {
                        FilterRate();
                    }
                    prevServiceSelectedIndex = lcgServiceID.ComboBoxSelectedIndex;
                }
                else
                {
                    // In EDIT mode, or during PreLoadData, rates reload whenever a service is
                    // shown, though FilterRate itself does nothing during ADD loading.
                    if (lcgServiceID.ComboBoxText.Length > 0)
                    {
                        FilterRate();
                    }
                }
            }
        }

        /// <summary>
        /// Opens UtilityMaintenance pre-filled with this location's ids, bill period and number.
        /// Its Closing handler refreshes the grid when it closes.
        /// </summary>
        private void grdCurrentUASL_AddClick()
        {
            try
            {
                var objAddUtl                = new UtilityMaintenance();
                objAddUtl.LocationID         = intLocationID;
                objAddUtl.ServiceLocationID  = intServiceLocationID;
                objAddUtl.LocationBillPeriod = intLocationBillPeriod;
                objAddUtl.LocationNo         = strLocationNo;
                objAddUtl.PrimaryKey         = "UtilityID";
                objAddUtl.Closing           += objUtility_Closing;
                OpenAdd(objAddUtl, grdCurrentUASL);
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        private void grdCurrentUASL_EditClick()
        {
            try
            {
                var frmEditUtl               = new UtilityMaintenance();
                // Takes the selected grid row and reads its UtilityID as the record to edit.
                var dtbEditUtl               = grdCurrentUASL.EditRow();
                frmEditUtl.PrimaryKey        = "UtilityID";
                frmEditUtl.LocationBillPeriod= LocationBillPeriod;
                frmEditUtl.LocationID        = intLocationID;
                frmEditUtl.UtilityID         = (int) dtbEditUtl.Rows[0]["UtilityID"];
                frmEditUtl.Closing          += objUtility_Closing;
                frmEditUtl.FormMode          = FormModes.EDIT;
                // Opens the child as a dialog when this form's parent is modal, and through
                // OpenEdit otherwise.
                if (ParentForm != null && ParentForm.Modal)
                {
                    OpenEditDialog(frmEditUtl, grdCurrentUASL);
                }
                else
                {
                    OpenEdit(frmEditUtl, grdCurrentUASL);
                }
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        /// <summary>
        /// Deletes the selected utilities remotely, then reloads the list. The reloaded table is
        /// renamed ServiceUtilityDetail so the grid's table style, which matches on that name,
        /// applies again.
        /// </summary>
        private void grdCurrentUASL_DeleteClick()
        {
            try
            {
                var strXML = grdCurrentUASL.GetDeleteXML();
                RemoteObjects.Invoke((ILocation objLocation) => objLocation.DeleteUtility(strXML));

                var dtbutility = RemoteObjects.Invoke((ICustomer objCustomer) => objCustomer.ListUtility2(intServiceLocationID));
                dtbutility.TableName      = "ServiceUtilityDetail";
                grdCurrentUASL.DataSource = dtbutility;
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.Delete), Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        /// <summary>
        /// Styles the utilities grid. Zero-width columns stay in the data but are hidden, so only
        /// AccountNo (262) and UtilityStatus (261) show, filling 523 of the grid's 544 width.
        /// </summary>
        private void ApplyGridStyleUtilities()
        {
            var dGridTblSty        = new DataGridTableStyle();
            dGridTblSty.RowHeadersVisible = false;
            dGridTblSty.MappingName       = "ServiceUtilityDetail";

            var dtcUtilityID       = new DataGridIntegerColumn();
            dtcUtilityID.MappingName = "UtilityID";
            dtcUtilityID.HeaderText  = "";
            dtcUtilityID.Width       = 0;
            dGridTblSty.GridColumnStyles.Add(dtcUtilityID);

            var dtcAccountNumber   = new DataGridStringColumn();
            dtcAccountNumber.MappingName = "AccountNo";
            dtcAccountNumber.HeaderText  = "";
            dtcAccountNumber.Width       = 262;
            dGridTblSty.GridColumnStyles.Add(dtcAccountNumber);

            var dtcStatus          = new DataGridStringColumn();
            dtcStatus.MappingName    = "UtilityStatus";
            dtcStatus.HeaderText     = "";
            dtcStatus.Width          = 261;
            dGridTblSty.GridColumnStyles.Add(dtcStatus);

            var dtcDateAltered     = new DataGridDateTimeColumn();
            dtcDateAltered.MappingName = "DateAltered";
            dtcDateAltered.HeaderText  = "";
            dtcDateAltered.Width       = 0;
            dGridTblSty.GridColumnStyles.Add(dtcDateAltered);

            var dtcUserAltered     = new DataGridIntegerColumn();
            dtcUserAltered.MappingName = "UserAltered";
            dtcUserAltered.HeaderText  = "";
            dtcUserAltered.Width       = 0;
            dGridTblSty.GridColumnStyles.Add( dtcUserAltered );

            grdCurrentUASL.TableStyles.Add( dGridTblSty );

            // ADD mode has no fetched table, so an empty one is built from the style, keyed like
            // the fetched one, and added to the DataSet. The grid is then bound to that table.
            if( FormMode == FormModes.ADD )
            {
                var dtbGetSource = grdCurrentUASL.BuildDataSourceFromGridStyle(dGridTblSty);
                DataColumn utrColumn = dtbGetSource.Columns["UtilityID"];
                utrColumn.DefaultValue    = DBNull.Value;
                utrColumn.DataType        = typeof(int);
                utrColumn.AutoIncrement     = true;
                utrColumn.AutoIncrementSeed = 1;
                utrColumn.AutoIncrementStep = 1;

                dtbGetSource.PrimaryKey = new[] { utrColumn };

                AddToDataSource(dtbGetSource);
                grdCurrentUASL.DataSource = ((DataSet)DataSource).Tables["ServiceUtilityDetail"];
            }
        }

        /// <summary>
        /// Opens SetupMFI as a dialog for this service location, then reloads the items and
        /// replaces the DataSet's LocationMultiFixedItem table with them. The using block disposes
        /// the dialog afterwards.
        /// </summary>
        private void grdInstalledMFI_AddClick()
        {
            try
            {
                using (var f = new SetupMFI())
                {
                    f.ServiceLocationID = intServiceLocationID;
                    OpenAddDialog(f, grdInstalledMFI);

                    RemoteObjects.Invoke((ILocation objLocation) => objLocation.ListServiceLocationMFI(intServiceLocationID));
                    grdInstalledMFI.DataSource = RemoteObjects.Invoke((ILocation objLocation) => objLocation.ListServiceLocationMFI(intServiceLocationID));
                    AddMFIToDataSource((DataTable) grdInstalledMFI.DataSource);
                }
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }
        /// <summary>
        /// Reloads the items after the edit dialog closes, so the grid and the DataSet reflect what
        /// the dialog saved.
        /// </summary>
        private void grdInstalledMFI_EditClick()
        {
            try
            {
                using (var f = new SetupMFI())
                {
                    f.ServiceLocationID = intServiceLocationID;
                    OpenEditDialog(f, grdInstalledMFI);
                    grdInstalledMFI.DataSource = RemoteObjects.Invoke((ILocation objLocation) => objLocation.ListServiceLocationMFI(intServiceLocationID));
                    AddMFIToDataSource((DataTable) grdInstalledMFI.DataSource);
                }
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }
        /// <summary>
        /// Deletes the selected items remotely, then reloads the grid and the DataSet table from
        /// the server.
        /// </summary>
        private void grdInstalledMFI_DeleteClick()
        {
            try
            {
                var strXML = grdInstalledMFI.GetDeleteXML();
                RemoteObjects.Invoke((ILocation objLocation) => objLocation.DeleteMultiFixeditemAssociation(strXML));

                grdInstalledMFI.DataSource = RemoteObjects.Invoke((ILocation objLocation) => objLocation.ListServiceLocationMFI(intServiceLocationID));
                AddMFIToDataSource((DataTable) grdInstalledMFI.DataSource);
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.Delete), Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        /// <summary>
        /// Styles the fixed-item grid. Only MFItem and Quantity are visible, at 265 each, and the
        /// other columns are kept hidden at width 0. MappingName must equal the table name for the
        /// style to take effect.
        /// </summary>
        private void ApplyGridStyleMFI()
        {
            var dGridTblSty         = new System.Windows.Forms.DataGridTableStyle();
            dGridTblSty.RowHeadersVisible = false;
            dGridTblSty.MappingName       = "LocationMultiFixedItem";

            System.Windows.Forms.DataGridColumnStyle dtcMFitemID;
            dtcMFitemID                   = new DataGridIntegerColumn();
            dtcMFitemID.MappingName       = "MFitemID";
            dtcMFitemID.HeaderText        = "";
            dtcMFitemID.Width             = 0;
            dGridTblSty.GridColumnStyles.Add(dtcMFitemID);

            System.Windows.Forms.DataGridColumnStyle dtcServiceLocationItemID;
            dtcServiceLocationItemID          = new DataGridIntegerColumn();
            dtcServiceLocationItemID.MappingName   = "ServiceLocationItemID";
            dtcServiceLocationItemID.HeaderText    = "ServiceLocationItemID";
            dtcServiceLocationItemID.Width         = 0;
            dGridTblSty.GridColumnStyles.Add(dtcServiceLocationItemID);

            System.Windows.Forms.DataGridColumnStyle dtcMFitem;
            dtcMFitem                     = new DataGridStringColumn();
            dtcMFitem.MappingName         = "MFItem";
            dtcMFitem.HeaderText          = "";
            dtcMFitem.Width               = 265;
            dGridTblSty.GridColumnStyles.Add( dtcMFitem );

            System.Windows.Forms.DataGridColumnStyle dtcQuantity;
            dtcQuantity                   = new DataGridIntegerColumn();
            dtcQuantity.MappingName       = "Quantity";
            dtcQuantity.HeaderText        = "";
            dtcQuantity.Width             = 265;
            dGridTblSty.GridColumnStyles.Add(dtcQuantity);
            
            System.Windows.Forms.DataGridColumnStyle dtcDateAltered;
            dtcDateAltered                = new DataGridDateTimeColumn();
            dtcDateAltered.MappingName    = "DateAltered";
            dtcDateAltered.HeaderText     = "";
            dtcDateAltered.Width          = 0;
            dGridTblSty.GridColumnStyles.Add(dtcDateAltered);

            System.Windows.Forms.DataGridColumnStyle dtcUserAltered;
            dtcUserAltered                = new DataGridIntegerColumn();
            dtcUserAltered.MappingName    = "UserAltered";
            dtcUserAltered.HeaderText     = "";
            dtcUserAltered.Width          = 0;
            dGridTblSty.GridColumnStyles.Add(dtcUserAltered);
            
            System.Windows.Forms.DataGridColumnStyle dtcServiceLocationID;
            dtcServiceLocationID          = new DataGridIntegerColumn();
            dtcServiceLocationID.MappingName    = "ServiceLocationID";
            dtcServiceLocationID.HeaderText     = "";
            dtcServiceLocationID.Width          = 0;
            dGridTblSty.GridColumnStyles.Add(dtcServiceLocationID);

            grdInstalledMFI.TableStyles.Add(dGridTblSty);

            // As with utilities, ADD mode gets an empty table built from the style, keyed on
            // ServiceLocationItemID and added to the DataSet.
            if( FormMode == FormModes.ADD )
            {
                var dtbGetSource = grdInstalledMFI.BuildDataSourceFromGridStyle(dGridTblSty);

                DataColumn uslColumn = dtbGetSource.Columns[ "ServiceLocationItemID" ];
                uslColumn.DefaultValue    = DBNull.Value;
                uslColumn.DataType        = typeof(int);
                uslColumn.AutoIncrement     = true;
                uslColumn.AutoIncrementSeed = 1;
                uslColumn.AutoIncrementStep = 1;

                dtbGetSource.PrimaryKey     = new[] { uslColumn };

                AddToDataSource(dtbGetSource);
                grdInstalledMFI.DataSource = ((DataSet)DataSource).Tables["LocationMultiFixedItem"];
            }
        }

        public int ServiceID
        {
            get => intServiceID;
            set => intServiceID = value;
        }

        public int RateID
        {
            get => intRateID;
            set => intRateID = value;
        }

        public int LocationID
        {
            get => intLocationID;
            set => intLocationID = value;
        }

        public string LocationNo
        {
            get => strLocationNo;
            set => strLocationNo = value;
        }
        
        /// <summary>
        /// Stays 0 until a record exists. Several checks treat a value greater than 0 as saved,
        /// including lcgRateID_Selection and Save's result.
        /// </summary>
        public int ServiceLocationID
        {
            get => intServiceLocationID;
            set => intServiceLocationID = value;
        }

        public bool MeteredService
        {
            get => blnMeteredService;
            set => blnMeteredService = value;
        }

        /// <summary>
        /// When greater than 0 with a licensed, unexpired property, services and rates come from
        /// the property-specific lists.
        /// </summary>
        public int PropertyID
        {
            get => intPropertyID;
            set => intPropertyID = value;
        }

        /// <summary>
        /// A value of 0 at PreLoadData triggers a lookup by LocationNo.
        /// </summary>
        public int LocationBillPeriod
        {
            get => intLocationBillPeriod;
            set => intLocationBillPeriod = value;
        }

        public void ChangeFocus()
        {
            ocgOKCancel.Focus();
        }

        /// <summary>
        /// SelectTemplate unbinds the grid with this before adding template rows and rebinds with
        /// ResetDataSourceOfMFIGrid afterwards.
        /// </summary>
        public void SetDataSourceOfMFIGrid()
        {
            grdInstalledMFI.DataSource = null;
        }
        public void ResetDataSourceOfMFIGrid(DataTable dtbTemp)
        {
            grdInstalledMFI.DataSource = dtbTemp;
        }

        /// <summary>
        /// Stamps every fixed-item row with the current user and Mode 1, the same mode AddColumns
        /// uses for ADD.
        /// </summary>
        private void ChangeMFIDataRowStatus()
        {
            foreach( DataRow drw in ((DataSet)DataSource).Tables[ "LocationMultiFixedItem" ].Rows )
            {
                drw[ "UserAltered" ] = NORDABEXInit.UserIDNo;
                drw[ "Mode" ]        = 1;
            }
        }

        /// <summary>
        /// Puts a copy of the grid's table into the DataSet, replacing any existing
        /// LocationMultiFixedItem table. From then on the grid and the DataSet hold separate
        /// tables.
        /// </summary>
        private void AddMFIToDataSource( DataTable dtbMFIGrid )
        {
            if( ((DataSet) DataSource).Tables.Contains( "LocationMultiFixedItem" ) )
            {
                ((DataSet) DataSource).Tables.Remove( "LocationMultiFixedItem" );
                ((DataSet) DataSource).Tables.Add( dtbMFIGrid.Copy() );
            }
            else
                AddToDataSource( dtbMFIGrid );
        }

        private void SaveButton_EnabledChanged()
        {
            if( btnSave.Enabled )
            {
                ((DataSet) DataSource).AcceptChanges();

                foreach( DataTable dtbTemp in ((DataSet) DataSource).Tables )
                    dtbTemp.AcceptChanges();

                IsDirty              = false;
                btnSave.Enabled = false;
                ocgOKCancel.OKBtnEnabled = false;
            }
        }

        private void ocgOKCancel_OKBtnEnabledChanged()
        {
            if( ocgOKCancel.OKBtnEnabled )
            {
                ocgOKCancel.OKBtnEnabledChanged -= ocgOKCancel_OKBtnEnabledChanged;

                ocgOKCancel.OKBtnEnabled = false;
                IsDirty = false;
            }
        }
        
        private void btnSave_EnabledChanged( object sender, System.EventArgs e )
        {
            if( btnSave.Enabled )
            {
                btnSave.EnabledChanged -= btnSave_EnabledChanged;
                btnSave.Enabled = false;
                IsDirty = false;
            }
        }

        /// <summary>
        /// In ADD mode, selecting tab 1 or tab 2 shows an information message when PermissionID is
        /// above 1. The tab still changes.
        /// </summary>
        private void TabPage_change( object sender, EventArgs e )
        {
            try
            {
                var intTab = ((TabControl) sender).SelectedIndex;

                if (FormMode == FormModes.ADD)
                {
                    if (intTab == 1 || intTab == 2 )
                    {
                        if (PermissionID > 1 )
                        {
                            MessageBox.Show(Globalization.GetMessage(((int)(ClientExceptionName.ua_must_save_service_location)).ToString()), Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                }
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        /// <summary>
        /// A refresh from either grid re-fetches the whole record, which rebinds both grids.
        /// </summary>
        protected override void OnRefreshControl(Object sender)
        {
            if ( sender == grdCurrentUASL )
            {
                PopulateServiceLocationDetails();
            }
            else if ( sender == grdInstalledMFI )
            {
                PopulateServiceLocationDetails();
            }
        }

        /// <summary>
        /// Saves the current service location and its fixed items as a template. It needs a real
        /// service: "", "0" or "-1" shows a message and returns. There is no catch, so remote and
        /// lookup errors reach the caller.
        /// </summary>
        public void SaveTemplate(string strmode, string strtemplateID, string strtemplateName)
        {
            var dsTemplate         = new DataSet();
            ((DataSet)DataSource).AcceptChanges();
            var dtbServiceLocation = ((DataSet)DataSource).Tables["ServiceLocationInfo"].Copy();

            string strService      = dtbServiceLocation.Rows[ 0 ][ "ServiceID" ].ToString();
            
            if( strService == "" || strService == "0" || strService == "-1" )
            {
                MessageBox.Show(this, Globalization.GetMessage(((int) (ClientExceptionName.ua_servicelocation_is_required)).ToString()), Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            
            // Adds the template metadata columns to the copy only, so the form's bound row is
            // untouched.
            if( !dtbServiceLocation.Columns.Contains( "CompanyID" ) )
                dtbServiceLocation.Columns.Add( "CompanyID", typeof(int) );

            if (!dtbServiceLocation.Columns.Contains("LocationTemplate"))
                dtbServiceLocation.Columns.Add("LocationTemplate");

            if (!dtbServiceLocation.Columns.Contains("LocationTemplateID"))
                dtbServiceLocation.Columns.Add("LocationTemplateID");

            if (!dtbServiceLocation.Columns.Contains("Mode"))
                dtbServiceLocation.Columns.Add("Mode");

            dtbServiceLocation.Rows[ 0 ][ "DateAltered"       ] = DateTime.Now;
            dtbServiceLocation.Rows[ 0 ][ "UserAltered"       ] = int.Parse(NORDABEXInit.UserIDNo.ToString());
            dtbServiceLocation.Rows[ 0 ][ "CompanyID"         ] = int.Parse(NORDABEXInit.CompanyID.ToString());
            dtbServiceLocation.Rows[ 0 ][ "LocationTemplate"  ] = strtemplateName;
            dtbServiceLocation.Rows[ 0 ][ "LocationTemplateID"] = strtemplateID;
            dtbServiceLocation.Rows[ 0 ][ "Mode"              ] = strmode;
            
            dtbServiceLocation.AcceptChanges();
            dsTemplate.Tables.Add(dtbServiceLocation);
            
            var dtbMFI             = ((DataSet)DataSource).Tables[ "LocationMultiFixedItem" ].Copy();

            // Fixed items go into the template only when rows exist, each marked Mode "1" with a
            // matching column default.
            if( dtbMFI.Rows.Count > 0 )
            {
                 dtbMFI.Columns[ "Mode" ].DefaultValue = "1";
                 foreach( DataRow drw in dtbMFI.Rows )
                     drw[ "Mode" ] = "1";
                 dtbMFI.AcceptChanges();
                 dsTemplate.Tables.Add(dtbMFI);
            }

            var strXml = dsTemplate.GetXml();
            RemoteObjects.Invoke((ILocation objLocation) => objLocation.CreateServiceLocationTemplate(strXml));
        }

        /// <summary>
        /// Applies a stored template to the open record: multipliers, service, rate and fixed
        /// items. A template whose service is not in the current combo list is refused with a
        /// warning and changes nothing.
        /// </summary>
        public void SelectTemplate(int templateID)
        {
            // FromTemplate stays false until the end, so any service or rate handler that runs
            // while values are applied skips its template checks.
            FromTemplate = false;
            var dsTemplate = RemoteObjects.Invoke((ILocation objLocation) => objLocation.FetchServiceLocationTemplate(templateID));

            DataRow[] foundRows = ((DataTable)lcgServiceID.ComboBoxDataSource).Select("ServiceID = " + Int32.Parse(dsTemplate.Tables["ServiceLocationInfo"].Rows[0]["ServiceID"].ToString()));
            if (foundRows == null || foundRows.Length == 0)
            {
                var      strMessage = Globalization.GetMessage(ClientExceptionName.MSG_TEMPLATE_CANNOT_BE_APPLIED);
                MessageBox.Show(this, strMessage, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return;
            }
            DataSet ds = (DataSet) DataSource;
            ds.Tables["ServiceLocationInfo"].Rows[0][ "BaseMultiplier" ] = dsTemplate.Tables["ServiceLocationInfo"].Rows[0][ "BaseMultiplier" ];
            ds.Tables["ServiceLocationInfo"].Rows[0][ "Allowances" ]     = dsTemplate.Tables["ServiceLocationInfo"].Rows[0][ "Allowances" ];
            ds.Tables["ServiceLocationInfo"].Rows[0][ "Apartments" ]     = dsTemplate.Tables["ServiceLocationInfo"].Rows[0][ "Apartments" ];
            ds.Tables["ServiceLocationInfo"].Rows[0][ "ServiceID" ]      = dsTemplate.Tables["ServiceLocationInfo"].Rows[0][ "ServiceID" ];
            ds.Tables["ServiceLocationInfo"].Rows[0][ "RateID" ]         = dsTemplate.Tables["ServiceLocationInfo"].Rows[0][ "RateID" ];
            
            // Existing fixed items are dropped even when the template has none.
            ds.Tables["LocationMultiFixedItem"].Clear();

            if( dsTemplate.Tables["LocationMultiFixedItem"].Rows.Count > 0 )
            {
                SetDataSourceOfMFIGrid();

                for (int i = 0; i < dsTemplate.Tables["LocationMultiFixedItem"].Rows.Count; i++ )
                {
                    DataRow dtr = ds.Tables["LocationMultiFixedItem"].NewRow();
                    dtr[ "MFItemID"           ] = dsTemplate.Tables["LocationMultiFixedItem"].Rows[i][ "MFItemID" ];
                    dtr[ "Quantity"           ] = dsTemplate.Tables["LocationMultiFixedItem"].Rows[i][ "Quantity" ];
                    dtr[ "MFItem"             ] = dsTemplate.Tables["LocationMultiFixedItem"].Rows[i][ "MFItem" ];
                    dtr[ "UserAltered"        ] = int .Parse( NORDABEXInit.UserIDNo.ToString() );
                    // Template rows get ServiceLocationID 0, today's date and Mode "1". Save later
                    // restamps them through ChangeMFIDataRowStatus while the template's service is
                    // still selected.
                    dtr[ "ServiceLocationID"  ] = 0;
                    dtr[ "DateAltered"        ] = DateTime.Today;
                    dtr[ "Mode"               ] = "1";
                    ds.Tables[ "LocationMultiFixedItem" ].Rows.Add(dtr);
                }
                
                ResetDataSourceOfMFIGrid(ds.Tables["LocationMultiFixedItem"]);
            }

            // AcceptChanges leaves the applied values as the baseline, BeginEdit reopens row 0 of
            // the first table for editing, and NotifyStateChange marks the form as changed. In ADD
            // mode the first table is ServiceLocationInfo, because BuildDataSource adds it before
            // the grid tables.
            ds.AcceptChanges();
            ds.Tables[0].Rows[0].BeginEdit();
            SetDataBindings();
            NotifyStateChange();
            FromTemplate                 = true;
            TemplateServiceID            = Int32.Parse(ds.Tables["ServiceLocationInfo"].Rows[ 0 ][ "ServiceID" ].ToString());
        }

        public void DeleteTemplate(string strtemplateXML)
        {
            RemoteObjects.Invoke((ILocation objLocation) => objLocation.DeleteServiceLocationTemplate(strtemplateXML));
        }

        private void DisplayTextUpperCase()
        {
            if( NORDABEXInit.IsTextUpperCase )
            {
                ltgLocationNo.NordabexTextBox.CharacterCasing = CharacterCasing.Upper;
            }
        }

        
        /// <summary>
        /// Returns the rates for one service and may change dtbRate as a side effect. Example:
        /// dtbRate has 10 rows, 3 of them with ServiceID 4; GetServiceRates(4) makes dtbRate that
        /// 3-row table and returns it. With no match, it returns the table held on entry, while
        /// dtbRate keeps any property list fetched.
        /// </summary>
        private DataTable GetServiceRates( int intServiceID )
        {
            var dtbFilteredRates = dtbRate;
            if( intServiceID > 0 )
            {
                if( PropertyID > 0 && NORDABEXInit.PropertyManagement.IsLicensed && !NORDABEXInit.PropertyManagement.IsExpired )
                {
                    dtbRate = RemoteObjects.Invoke((ILocationUtils objLocationUtils) => objLocationUtils.ListRate2(PropertyID, intLocationBillPeriod));
                }

                if( dtbRate != null && dtbRate.Rows.Count > 0 )
                {
                    var serviceRateFilter       = dtbRate.Select("ServiceID = " + intServiceID);

                    if( serviceRateFilter.Length > 0 )
                    {
                        dtbFilteredRates    = dtbRate.Clone();

                        foreach( var dr in serviceRateFilter )
                        {
                            dtbFilteredRates.ImportRow(dr);
                        }

                        dtbFilteredRates.AcceptChanges();
                        dtbRate = dtbFilteredRates;
                    }
                }
            }
            return dtbFilteredRates;
        }

        /// <summary>
        /// Returns the property's services when the id is greater than 0 and the property licence
        /// is valid and unexpired. Otherwise it returns dtbService unchanged.
        /// </summary>
        private DataTable GetCommunityServices( int intcommunityID )
        {
            if ( intcommunityID > 0 && NORDABEXInit.PropertyManagement.IsLicensed && !NORDABEXInit.PropertyManagement.IsExpired )
            {
                dtbService = RemoteObjects.Invoke((ILocationUtils objLocationUtils) => objLocationUtils.ListLocationService3(intcommunityID, intLocationID, intCompanyID));
            }

            return dtbService;
        }

        /// <summary>
        /// Reloads rates on each committed service change, except after reactivation. In that case
        /// ReloadAsEdit has already selected the saved rate, and PopulateRateCombo would clear the
        /// selection.
        /// </summary>
        private void lcgServiceID_ComboBoxSelectionChangeCommitted()
        {
            try
            {
                if( lcgServiceID.ComboBoxSelectedValue != null && !readdService)
                {
                    PopulateRateCombo();
                }
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.Save), Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        /// <summary>
        /// Turns the form into an edit of the reactivated location. It follows FormLoad's EDIT
        /// steps, but calls FilterRate first so the combo holds the service's rates before the
        /// saved RateID is selected, and then restarts the utilizations controller for the new id.
        /// </summary>
        private void ReloadAsEdit()
        {
            FormMode = FormModes.EDIT;
            PopulateServiceLocationDetails();
            AddColumns();
            grpServiceInformation.EnableControl(false);
            lcgRateID.ComboBoxEnabled = true;
            FilterRate();
            lcgRateID.ComboBoxSelectedValue = dtbServiceLocation.Rows[0][ "RateID" ];
            RateID                          = System.Convert.ToInt32(dtbServiceLocation.Rows[0][ "RateID" ].ToString());
            lcgRateID_Selection();
            InitializeRegisterUtilizations();
        }

        #endregion
    }
}
