/*
 * Lets a user narrow a process to one scope picked in a combo, such as the whole company, a
 * customer and location, chosen routes, cycles or communities, or a bill group, plus optional code
 * filters and an active or inactive service choice. A host calls PreloadBaseLimitData with the
 * choices and company data, then reads the result through GetLimitOptions as a model or a DataSet.
 * Selections are held in static fields, so they carry over to the next instance in the process
 * until the company changes or a clear runs. Typed numbers are checked through WCF services, and
 * lookup dialogs are reached by reflection.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using NORDABEX.UMS.FWK.UI.GroupBox;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Search.CustomerLocation;

namespace NORDABEX.UMS.FWK.UI
{
    /// <summary>
    /// Derived forms inherit the controls and the flow. PreloadBaseLimitData must run before
    /// GetLimitOptions or the active status radio buttons are used, because it builds dtbCompany
    /// and the dsCodeFilter working set they read. OnProcess and IsValidData override the base
    /// process form, and GetClearButtonLocation is virtual so a subclass that moves the groups can
    /// move the Clear button too.
    /// </summary>
    public class BaseLimitOptions : NordabexForms.NordabexBaseProcessForm
    {
        protected NordabexGroupBox grpLimitDetails;
        protected NordabexBtnGrp.NordabexLblComboGrp lcgLimitOptions;
        protected NordabexGroupBox grpSearchLocationCustomer;
        protected NordabexBtnGrp.NordabexLblStrTxtGrp ltgLocation;
        protected NordabexBtnGrp.NordabexLblStrTxtGrp ltgCustomer;
        protected Button.NordabexButtonBase btnSearchLocation;
        protected Button.NordabexButtonBase btnSearchCustomer;
        protected NordabexGroupBox grpCodeFilters;
        protected ListBox.NordabexListBox lstCodeFilters;
        protected NordabexGroupBox grpSearchRoutes;
        protected ListBox.NordabexListBox lstSearchRoutes;
        protected NordabexGroupBox grpSearchCycles;
        protected ListBox.NordabexListBox lstSearchCycles;
        protected Button.NordabexButtonBase btnSelectCycles;
        protected NordabexGroupBox grpSearchCommunities;
        protected ListBox.NordabexListBox lstSearchCommunities;
        protected Button.NordabexButtonBase btnSelectCommunities;
        protected NordabexGroupBox grpSearchBillGroup;
        protected Button.NordabexButtonBase btnSearchBillGroup;
        protected NordabexBtnGrp.NordabexLblStrTxtGrp ltgBillGroup;
        protected NordabexGroupBox grpCompany;
        protected Button.NordabexButtonBase btnDeleteAll;
        protected Button.NordabexButtonBase btnDelete;
        protected Button.NordabexButtonBase btnAdd;
        /// <summary>
        /// Combo variants of the customer and location inputs; PreloadBaseLimitData hides both, so
        /// the text groups at the same positions are what the user edits.
        /// </summary>
        private NordabexBtnGrp.NordabexLblComboGrp lcgCustomer;
        private NordabexBtnGrp.NordabexLblComboGrp lcgLocation;
        protected Button.NordabexButtonBase btnSelectRoutes;
        protected Button.NordabexButtonBase btnClear;
        protected NordabexGroupBox grpIncludeServices;
        protected RadioButton.NordabexRadioButton rbtBoth;
        protected RadioButton.NordabexRadioButton rbtActive;
        protected RadioButton.NordabexRadioButton rbtInactive;
        private IContainer components = null;
        /// <summary>
        /// Static, so the last account, location and bill group text typed on any instance is
        /// restored into the text boxes by the next PreloadBaseLimitData. The TextChanged handlers
        /// write them on each edit; ClearLimitOption and btnClear_Click reset them to empty.
        /// </summary>
        private static string strAccountNo = "";
        private static string strLocationNo = "";
        private static string strBillGroup = "";
        /// <summary>
        /// Passed unchanged by btnAdd_Click to the code filter dialog through reflection; set
        /// through IsCutomerStatusListActive and IsServiceRateFilterActive.
        /// </summary>
        bool blnIsCustomerStatusListActive = true;
        bool blnIsServiceRateFilterActive = true;
        /// <summary>
        /// Backing fields for the two Validate properties and ConfirmProcessActiveCompany; the
        /// constructor sets all three to true after InitializeComponent.
        /// </summary>
        private bool blnValidateCustomerForLocation;
        private bool blnValidateLocationForCustomer;
        private bool blnConfirmProcessActiveCompany;
        /// <summary>
        /// Holds the last service result listing the locations of a customer or the customers of a
        /// location, filled by ListLocationForCustomer and ListCustomerForLocation.
        /// </summary>
        private System.Data.DataTable dtTemp = new System.Data.DataTable();
        /// <summary>
        /// One-row table named tblCompany built at the end of PrePopulateLimitOption; both
        /// GetLimitOptions overloads read it, so they need a prior preload.
        /// </summary>
        private System.Data.DataTable dtbCompany;
        /// <summary>
        /// Full lists of cycles, routes and communities taken from the preload DataSet and handed
        /// to the selection dialogs as the items to pick from.
        /// </summary>
        private System.Data.DataTable dtbCycle = null;
        private System.Data.DataTable dtbRoute = null;
        private System.Data.DataTable dtbCommunity = null;
        /// <summary>
        /// Rebuilt from the text boxes by GetBillGroup and GetCustomerLocation on each call of the
        /// DataSet form of GetLimitOptions.
        /// </summary>
        private System.Data.DataTable dtbBillGroup;
        private System.Data.DataTable dtbCustLoc;
        /// <summary>
        /// True only while PreloadBaseLimitData runs, so the combo handler does not overwrite the
        /// remembered objLimitOption with values set during population.
        /// </summary>
        private bool blnFormLoad;
        /// <summary>
        /// 1 when the bill group option (5) is selected, else 0; set by the combo handler and
        /// emitted by GetIsBillGroup.
        /// </summary>
        private int intIsBillGroup = 0;
        /// <summary>
        /// Static value of the last option the user picked; PreloadBaseLimitData reselects it, and
        /// btnClear_Click and ClearLimitOption set it to null so the next load falls back to the
        /// first combo row.
        /// </summary>
        private static object objLimitOption = null;
        /// <summary>
        /// Last numeric combo value; the combo handler, ListBoxRefresh, btnClear_Click and
        /// GetLimitOptions each reassign it before use.
        /// </summary>
        private int intSelectedValue;
        /// <summary>
        /// Set by the CompanyID setter when the company differs from the last one seen;
        /// PrePopulateLimitOption then empties the static community selection.
        /// </summary>
        private bool blnClearLimitOption = false;
        /// <summary>
        /// Static, so the CompanyID setter compares against the company of whichever instance set
        /// it last; it starts at 0, so the first non-zero company also triggers a clear.
        /// </summary>
        private static int intCompanyID = 0;
        /// <summary>
        /// Working tables inside dsCodeFilter, picked by name in AddTablesToDataSet; btnAdd_Click,
        /// the Delete methods and GetLimitOptions act on these, while the static fields further
        /// down are the masters that later instances copy.
        /// </summary>
        private System.Data.DataTable dtbSelectedCodeFilter = null;
        private System.Data.DataTable dtbSelectedUtilityStatus = null;
        private System.Data.DataTable dtbSelectedCustomerUDC = null;
        private System.Data.DataTable dtbSelectedLocationUDC = null;
        private System.Data.DataTable dtbSelectedRateCode = null;
        private System.Data.DataTable dtbSelectedRevenueClass = null;
        /// <summary>
        /// Working code filter set for this instance, copied from the static dtsCodeFilter; the
        /// code filter dialog receives it directly and the radio handler adds
        /// tblUtilityActiveStatus to it.
        /// </summary>
        private System.Data.DataSet dsCodeFilter = null;
        /// <summary>
        /// Working copies of the chosen communities, cycles and routes; the selection dialogs
        /// receive these, GetLimitOptions reads them, and the list boxes show copies of them.
        /// </summary>
        private System.Data.DataTable dtbSelectedCommunities;
        private System.Data.DataTable dtbSelectedCycles;
        private System.Data.DataTable dtbSelectedRoutes;
        /// <summary>
        /// MainID values stored in each CodeFilter row, telling btnDelete_Click which detail table
        /// the row's ID belongs to.
        /// </summary>
        private const int UTILITYSTATUS = 1;
        private const int CUSTOMERUDC = 2;
        private const int LOCATIONUDC = 3;
        private const int SERVICERATE = 4;
        private const int REVENUECLASS = 5;
        /// <summary>
        /// IDs resolved by the customer and location lookups; 0 means none resolved, and
        /// GetLimitOptions&lt;T&gt; copies them into the model.
        /// </summary>
        private int intLocationId = 0;
        private int intCustomerId = 0;
        /// <summary>
        /// When true the combo handler replaces any other option with 2 (customer/location) and
        /// keeps the Clear button hidden.
        /// </summary>
        public bool comeFromDepositMaster = false;

        /// <summary>
        /// Raised on option changes, on every text change of the three number boxes and when a list
        /// box gets a new data source; PreloadBaseLimitData subscribes ListBoxRefresh to it, and
        /// each further preload on the same instance adds another subscription.
        /// </summary>
        public delegate void LimitOptionChangedHandler(object sender, LimitOptionChangedEventArgs e);
        public event LimitOptionChangedHandler LimitOptionChanged;

        /// <summary>
        /// Static masters shared by every instance in the process. AddTablesToDataSet copies them
        /// into the working set of a new form, and AddToDataSet replaces tables in dtsCodeFilter by
        /// name and repoints the matching field, so later forms start from the last published
        /// filters and selections.
        /// </summary>
        private static System.Data.DataSet dtsCodeFilter;
        private static System.Data.DataTable dtbCodeFilter;
        private static System.Data.DataTable dtbUtilityStatusSelected;
        private static System.Data.DataTable dtbCustomerUDCSelected;
        private static System.Data.DataTable dtbLocationUDCSelected;
        private static System.Data.DataTable dtbRateCodeSelected;
        private static System.Data.DataTable dtbRevenueClassSelected;
        private static System.Data.DataTable dtbSelectedCommunity;
        private static System.Data.DataTable dtbSelectedCycle;
        private static System.Data.DataTable dtbSelectedRoute;

        /// <summary>
        /// When false, ListCustomerForLocation clears a customer that does not belong to the
        /// location without showing a message.
        /// </summary>
        [Browsable(false)]
        public bool ValidateCustomerForLocation
        {
            get
            {
                return blnValidateCustomerForLocation;
            }
            set
            {
                blnValidateCustomerForLocation = value;
            }
        }

        /// <summary>
        /// When false, ListLocationForCustomer clears the location instead of warning when it does
        /// not match the customer; both search buttons also skip revalidation when it is false.
        /// </summary>
        [Browsable(false)]
        public bool ValidateLocationForCustomer
        {
            get
            {
                return blnValidateLocationForCustomer;
            }
            set
            {
                blnValidateLocationForCustomer = value;
            }
        }

        /// <summary>
        /// Resolved location ID; 0 while the location text is empty or unmatched.
        /// </summary>
        [Browsable(false)]
        public int LocationID
        {
            get
            {
                return this.intLocationId;
            }
            set
            {
                this.intLocationId = value;
            }
        }

        [Browsable(false)]
        public int CustomerID
        {
            get
            {
                return this.intCustomerId;
            }
            set
            {
                this.intCustomerId = value;
            }
        }

        /// <summary>
        /// 0 or 1, set by the combo handler from the selected option and emitted as the BillGroup
        /// table.
        /// </summary>
        [Browsable(false)]
        public int IsBillGroup
        {
            get
            {
                return this.intIsBillGroup;
            }
            set
            {
                this.intIsBillGroup = value;
            }
        }

        /// <summary>
        /// When true, OnProcess asks the user to confirm before processing with option "1", except
        /// for community users.
        /// </summary>
        [Browsable(false)]
        protected bool ConfirmProcessActiveCompany
        {
            get
            {
                return this.blnConfirmProcessActiveCompany;
            }
            set
            {
                this.blnConfirmProcessActiveCompany = value;
            }
        }

        /// <summary>
        /// Selected option as an int, or 0 when the combo value is DBNull; a null value also gives
        /// 0, since Convert.ToInt32 maps a null object to 0.
        /// </summary>
        public int LimitOptionsSelectedValue
        {
            get
            {
                if (lcgLimitOptions.ComboBoxSelectedValue != DBNull.Value)
                    return Convert.ToInt32(lcgLimitOptions.ComboBoxSelectedValue);
                return 0; 
            }
        }

        /// <summary>
        /// Forwarded to the code filter dialog by btnAdd_Click along with
        /// IsServiceRateFilterActive.
        /// </summary>
        public bool IsCutomerStatusListActive
        {
            get
            {
                return blnIsCustomerStatusListActive;
            }
            set
            {
                blnIsCustomerStatusListActive = value;
            }
        }
        public bool IsServiceRateFilterActive
        {
            get
            {
                return blnIsServiceRateFilterActive;
            }
            set
            {
                blnIsServiceRateFilterActive = value;
            }
        }

        private bool blnIsExcludeEnabled = true;
        /// <summary>
        /// Reads true on every instance: the field starts true and nothing assigns it, because the
        /// setter stores nothing. btnAdd_Click passes the value to the code filter dialog.
        /// </summary>
        public bool IsExcludeEnabled
        {
            get
            {
                return blnIsExcludeEnabled;
            }
            set
            {// reject setting exclude option as excluding is default     
            }
        }
        /// <summary>
        /// Returned by GetLimitOptions(bool); each call clears the tables of the set it returned
        /// last time before replacing it, so a caller that keeps an earlier result sees it emptied.
        /// </summary>
        private DataSet dsLimitOptionFilter = CreateNewLimitOptionFilter();
        #region Constructor and Windows Form Designer generated code

        /// <summary>
        /// Designer layout first, then the three confirmation and validation flags are switched on;
        /// hosts can turn them off through the properties afterwards.
        /// </summary>
        public BaseLimitOptions()
        {
            //
            // Required for Windows Form Designer support
            //

            InitializeComponent();

            blnValidateLocationForCustomer = true;
            blnValidateCustomerForLocation = true;
            blnConfirmProcessActiveCompany = true;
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


        /// <summary>
        /// Designer layout. The six option groups share one position and size inside
        /// grpLimitDetails and all start hidden, so the combo handler makes at most one visible.
        /// btnClear sits on the form itself and is placed by GetClearButtonLocation, and rbtBoth is
        /// checked before its CheckedChanged handler is attached. pbrProcess, ocgOKCancel, btnClose
        /// and eprValidate are inherited from the base process form.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.grpLimitDetails = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(components);
            this.grpCompany = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(components);
            this.grpSearchBillGroup = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(components);
            this.btnSearchBillGroup = new Button.NordabexButtonBase();
            this.ltgBillGroup = new NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.grpSearchCommunities = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(components);
            this.lstSearchCommunities = new NORDABEX.UMS.FWK.UI.ListBox.NordabexListBox(components);
            this.btnSelectCommunities = new Button.NordabexButtonBase();
            this.grpSearchCycles = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(components);
            this.lstSearchCycles = new NORDABEX.UMS.FWK.UI.ListBox.NordabexListBox(components);
            this.btnSelectCycles = new Button.NordabexButtonBase();
            this.grpSearchRoutes = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(components);
            this.lstSearchRoutes = new NORDABEX.UMS.FWK.UI.ListBox.NordabexListBox(components);
            this.btnSelectRoutes = new Button.NordabexButtonBase();
            this.lcgLimitOptions = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.grpSearchLocationCustomer = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(components);
            this.lcgCustomer = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.btnSearchCustomer = new Button.NordabexButtonBase();
            this.btnSearchLocation = new Button.NordabexButtonBase();
            this.ltgCustomer = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.lcgLocation = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.ltgLocation = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.grpCodeFilters = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(components);
            this.btnDeleteAll = new Button.NordabexButtonBase();
            this.btnDelete = new Button.NordabexButtonBase();
            this.btnAdd = new Button.NordabexButtonBase();
            this.lstCodeFilters = new NORDABEX.UMS.FWK.UI.ListBox.NordabexListBox(components);
            this.btnClear = new Button.NordabexButtonBase();
            this.rbtBoth = new NORDABEX.UMS.FWK.UI.RadioButton.NordabexRadioButton();
            this.rbtInactive = new NORDABEX.UMS.FWK.UI.RadioButton.NordabexRadioButton();
            this.rbtActive = new NORDABEX.UMS.FWK.UI.RadioButton.NordabexRadioButton();
            this.grpIncludeServices = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(components);
            ((System.ComponentModel.ISupportInitialize)this.eprValidate).BeginInit();
            this.grpLimitDetails.SuspendLayout();
            this.grpSearchBillGroup.SuspendLayout();
            this.grpSearchCommunities.SuspendLayout();
            this.grpSearchCycles.SuspendLayout();
            this.grpSearchRoutes.SuspendLayout();
            this.grpSearchLocationCustomer.SuspendLayout();
            this.grpCodeFilters.SuspendLayout();
            this.grpIncludeServices.SuspendLayout();
            this.SuspendLayout();
            // 
            // pbrProcess
            // 
            this.pbrProcess.Location = new System.Drawing.Point(10, 480);
            this.pbrProcess.Size = new System.Drawing.Size(591, 23);
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.Tag = "ocgOKCancel";
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(611, 480);
            // 
            // grpLimitDetails
            // 
            this.grpLimitDetails.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpLimitDetails.Controls.Add(this.grpCompany);
            this.grpLimitDetails.Controls.Add(this.grpSearchBillGroup);
            this.grpLimitDetails.Controls.Add(this.grpSearchCommunities);
            this.grpLimitDetails.Controls.Add(this.grpSearchCycles);
            this.grpLimitDetails.Controls.Add(this.grpSearchRoutes);
            this.grpLimitDetails.Controls.Add(this.lcgLimitOptions);
            this.grpLimitDetails.Controls.Add(this.grpSearchLocationCustomer);
            this.grpLimitDetails.Controls.Add(this.grpIncludeServices);
            this.grpLimitDetails.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpLimitDetails.Location = new System.Drawing.Point(10, 10);
            this.grpLimitDetails.Name = "grpLimitDetails";
            this.grpLimitDetails.Size = new System.Drawing.Size(348, 239);
            this.grpLimitDetails.TabIndex = 1;
            this.grpLimitDetails.TabStop = false;
            this.grpLimitDetails.Tag = "grpLimitDetails";
            this.grpLimitDetails.Text = "Limit details";
            this.grpLimitDetails.ViewEnabled = false;
            // 
            // grpCompany
            // 
            this.grpCompany.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpCompany.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpCompany.Location = new System.Drawing.Point(10, 67);
            this.grpCompany.Name = "grpCompany";
            this.grpCompany.Size = new System.Drawing.Size(328, 158);
            this.grpCompany.TabIndex = 160;
            this.grpCompany.TabStop = false;
            this.grpCompany.ViewEnabled = false;
            this.grpCompany.Visible = false;
            // 
            // grpSearchBillGroup
            // 
            this.grpSearchBillGroup.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpSearchBillGroup.Controls.Add(this.btnSearchBillGroup);
            this.grpSearchBillGroup.Controls.Add(this.ltgBillGroup);
            this.grpSearchBillGroup.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpSearchBillGroup.Location = new System.Drawing.Point(10, 67);
            this.grpSearchBillGroup.Name = "grpSearchBillGroup";
            this.grpSearchBillGroup.Size = new System.Drawing.Size(328, 158);
            this.grpSearchBillGroup.TabIndex = 130;
            this.grpSearchBillGroup.TabStop = false;
            this.grpSearchBillGroup.Text = "Search bill group";
            this.grpSearchBillGroup.ViewEnabled = false;
            this.grpSearchBillGroup.Visible = false;
            // 
            // btnSearchBillGroup
            // 
            this.btnSearchBillGroup.Location = new System.Drawing.Point(298, 36);
            this.btnSearchBillGroup.Name = "btnSearchBillGroup";
            this.btnSearchBillGroup.SelectNextWhenDisabled = true;
            this.btnSearchBillGroup.Size = new System.Drawing.Size(20, 20);
            this.btnSearchBillGroup.TabIndex = 150;
            this.btnSearchBillGroup.Tag = "btnLookUp";
            this.btnSearchBillGroup.Text = "...";
            this.btnSearchBillGroup.Click += new System.EventHandler(this.btnSearchBillGroup_Click);
            // 
            // ltgBillGroup
            // 
            this.ltgBillGroup.Expression = "";
            this.ltgBillGroup.IsMandatory = true;
            this.ltgBillGroup.IsRequired = true;
            this.ltgBillGroup.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp.LabelAlignment.Vertical;
            this.ltgBillGroup.LabelTabIndex = 0;
            this.ltgBillGroup.LabelText = "Bill group:";
            this.ltgBillGroup.LabelWidth = 53;
            this.ltgBillGroup.Length = 0;
            this.ltgBillGroup.Location = new System.Drawing.Point(10, 20);
            this.ltgBillGroup.Name = "ltgBillGroup";
            this.ltgBillGroup.Size = new System.Drawing.Size(278, 36);
            this.ltgBillGroup.TabIndex = 140;
            this.ltgBillGroup.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgBillGroup.TextBoxCausesValidation = true;
            this.ltgBillGroup.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgBillGroup.TextBoxEnabled = true;
            this.ltgBillGroup.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgBillGroup.TextBoxHeight = 20;
            this.ltgBillGroup.TextBoxMaxLength = 12;
            this.ltgBillGroup.TextBoxMultiline = false;
            this.ltgBillGroup.TextBoxPasswordChar = '\0';
            this.ltgBillGroup.TextBoxReadOnly = false;
            this.ltgBillGroup.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgBillGroup.TextBoxTabIndex = 1;
            this.ltgBillGroup.TextBoxText = "";
            this.ltgBillGroup.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgBillGroup.TextBoxWidth = 278;
            this.ltgBillGroup.Type = StringValidationExpression.None;
            this.ltgBillGroup.ViewEnabled = false;
            this.ltgBillGroup.TextBoxTextChanged += new NordabexBtnGrp.TextBoxTextChangedHandler(this.ltgBillGroup_TextChanged);
            this.ltgBillGroup.TextBoxLeave += new NordabexBtnGrp.TextBoxLeaveHandler(this.ltgBillGroup_TextBoxLeave);
            // 
            // grpSearchCommunities
            // 
            this.grpSearchCommunities.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpSearchCommunities.Controls.Add(this.lstSearchCommunities);
            this.grpSearchCommunities.Controls.Add(this.btnSelectCommunities);
            this.grpSearchCommunities.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpSearchCommunities.Location = new System.Drawing.Point(10, 67);
            this.grpSearchCommunities.Name = "grpSearchCommunities";
            this.grpSearchCommunities.Size = new System.Drawing.Size(328, 158);
            this.grpSearchCommunities.TabIndex = 100;
            this.grpSearchCommunities.TabStop = false;
            this.grpSearchCommunities.Tag = "grpSearchCommunities";
            this.grpSearchCommunities.Text = "Search communities";
            this.grpSearchCommunities.ViewEnabled = false;
            this.grpSearchCommunities.Visible = false;
            // 
            // lstSearchCommunities
            // 
            this.lstSearchCommunities.Location = new System.Drawing.Point(10, 53);
            this.lstSearchCommunities.Name = "lstSearchCommunities";
            this.lstSearchCommunities.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lstSearchCommunities.Size = new System.Drawing.Size(308, 95);
            this.lstSearchCommunities.TabIndex = 120;
            this.lstSearchCommunities.WillNotifyStateChange = true;
            this.lstSearchCommunities.DataSourceChanged += new System.EventHandler(this.ListBox_DataSourceChanged);
            // 
            // btnSelectCommunities
            // 
            this.btnSelectCommunities.Location = new System.Drawing.Point(10, 20);
            this.btnSelectCommunities.Name = "btnSelectCommunities";
            this.btnSelectCommunities.SelectNextWhenDisabled = true;
            this.btnSelectCommunities.Size = new System.Drawing.Size(120, 23);
            this.btnSelectCommunities.TabIndex = 110;
            this.btnSelectCommunities.Tag = "btnSelectCommunities";
            this.btnSelectCommunities.Text = "Select Communities...";
            this.btnSelectCommunities.Click += new System.EventHandler(this.btnSelectCommunities_Click);
            // 
            // grpSearchCycles
            // 
            this.grpSearchCycles.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpSearchCycles.Controls.Add(this.lstSearchCycles);
            this.grpSearchCycles.Controls.Add(this.btnSelectCycles);
            this.grpSearchCycles.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpSearchCycles.Location = new System.Drawing.Point(10, 67);
            this.grpSearchCycles.Name = "grpSearchCycles";
            this.grpSearchCycles.Size = new System.Drawing.Size(328, 158);
            this.grpSearchCycles.TabIndex = 100;
            this.grpSearchCycles.TabStop = false;
            this.grpSearchCycles.Text = "Search cycles";
            this.grpSearchCycles.ViewEnabled = false;
            this.grpSearchCycles.Visible = false;
            // 
            // lstSearchCycles
            // 
            this.lstSearchCycles.Location = new System.Drawing.Point(10, 53);
            this.lstSearchCycles.Name = "lstSearchCycles";
            this.lstSearchCycles.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lstSearchCycles.Size = new System.Drawing.Size(308, 95);
            this.lstSearchCycles.TabIndex = 120;
            this.lstSearchCycles.WillNotifyStateChange = true;
            this.lstSearchCycles.DataSourceChanged += new System.EventHandler(this.ListBox_DataSourceChanged);
            // 
            // btnSelectCycles
            // 
            this.btnSelectCycles.Location = new System.Drawing.Point(10, 20);
            this.btnSelectCycles.Name = "btnSelectCycles";
            this.btnSelectCycles.SelectNextWhenDisabled = true;
            this.btnSelectCycles.Size = new System.Drawing.Size(90, 23);
            this.btnSelectCycles.TabIndex = 110;
            this.btnSelectCycles.Tag = "btnSelectCycles";
            this.btnSelectCycles.Text = "Select Cycles...";
            this.btnSelectCycles.Click += new System.EventHandler(this.btnSelectCycles_Click);
            // 
            // grpSearchRoutes
            // 
            this.grpSearchRoutes.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpSearchRoutes.Controls.Add(this.lstSearchRoutes);
            this.grpSearchRoutes.Controls.Add(this.btnSelectRoutes);
            this.grpSearchRoutes.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpSearchRoutes.Location = new System.Drawing.Point(10, 67);
            this.grpSearchRoutes.Name = "grpSearchRoutes";
            this.grpSearchRoutes.Size = new System.Drawing.Size(328, 158);
            this.grpSearchRoutes.TabIndex = 70;
            this.grpSearchRoutes.TabStop = false;
            this.grpSearchRoutes.Text = "Search routes";
            this.grpSearchRoutes.ViewEnabled = false;
            this.grpSearchRoutes.Visible = false;
            // 
            // lstSearchRoutes
            // 
            this.lstSearchRoutes.Location = new System.Drawing.Point(10, 53);
            this.lstSearchRoutes.Name = "lstSearchRoutes";
            this.lstSearchRoutes.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lstSearchRoutes.Size = new System.Drawing.Size(308, 95);
            this.lstSearchRoutes.TabIndex = 90;
            this.lstSearchRoutes.WillNotifyStateChange = true;
            this.lstSearchRoutes.DataSourceChanged += new System.EventHandler(this.ListBox_DataSourceChanged);
            // 
            // btnSelectRoutes
            // 
            this.btnSelectRoutes.Location = new System.Drawing.Point(10, 20);
            this.btnSelectRoutes.Name = "btnSelectRoutes";
            this.btnSelectRoutes.SelectNextWhenDisabled = true;
            this.btnSelectRoutes.Size = new System.Drawing.Size(90, 23);
            this.btnSelectRoutes.TabIndex = 80;
            this.btnSelectRoutes.Tag = "btnSelectRoutes";
            this.btnSelectRoutes.Text = "Select Routes...";
            this.btnSelectRoutes.Click += new System.EventHandler(this.btnSelectRoutes_Click);
            // 
            // lcgLimitOptions
            // 
            this.lcgLimitOptions.AddBlankRow = false;
            this.lcgLimitOptions.ComboBoxCausesValidation = true;
            this.lcgLimitOptions.ComboBoxDataSource = null;
            this.lcgLimitOptions.ComboBoxDescriptionMember = "";
            this.lcgLimitOptions.ComboBoxDisplayMember = "";
            this.lcgLimitOptions.ComboBoxEnabled = true;
            this.lcgLimitOptions.ComboBoxItemHeight = 13;
            this.lcgLimitOptions.ComboBoxMaxDropDownItems = 8;
            this.lcgLimitOptions.ComboBoxMaxLength = 0;
            this.lcgLimitOptions.ComboBoxSelectedIndex = -1;
            this.lcgLimitOptions.ComboBoxSelectedItem = null;
            this.lcgLimitOptions.ComboBoxSelectedText = "";
            this.lcgLimitOptions.ComboBoxSelectedValue = null;
            this.lcgLimitOptions.ComboBoxShowDescription = false;
            this.lcgLimitOptions.ComboBoxSorted = false;
            this.lcgLimitOptions.ComboBoxTabIndex = 1;
            this.lcgLimitOptions.ComboBoxText = "";
            this.lcgLimitOptions.ComboBoxValueMember = "";
            this.lcgLimitOptions.ComboBoxWidth = 278;
            this.lcgLimitOptions.IsMandatory = true;
            this.lcgLimitOptions.IsRequired = false;
            this.lcgLimitOptions.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Vertical;
            this.lcgLimitOptions.LabelTabIndex = 0;
            this.lcgLimitOptions.LabelText = "Limit options:";
            this.lcgLimitOptions.LabelWidth = 68;
            this.lcgLimitOptions.Location = new System.Drawing.Point(10, 20);
            this.lcgLimitOptions.Name = "lcgLimitOptions";
            this.lcgLimitOptions.Size = new System.Drawing.Size(278, 37);
            this.lcgLimitOptions.TabIndex = 10;
            this.lcgLimitOptions.Tag = "lcgLimitOptions";
            this.lcgLimitOptions.ViewEnabled = false;
            this.lcgLimitOptions.ComboBoxSelectedIndexChanged += new NordabexBtnGrp.ComboBoxSelectedIndexChangedHandler(this.lcgLimitOptions_ComboBoxSelectedIndexChanged);
            // 
            // grpSearchLocationCustomer
            // 
            this.grpSearchLocationCustomer.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpSearchLocationCustomer.Controls.Add(this.lcgCustomer);
            this.grpSearchLocationCustomer.Controls.Add(this.btnSearchCustomer);
            this.grpSearchLocationCustomer.Controls.Add(this.btnSearchLocation);
            this.grpSearchLocationCustomer.Controls.Add(this.ltgCustomer);
            this.grpSearchLocationCustomer.Controls.Add(this.lcgLocation);
            this.grpSearchLocationCustomer.Controls.Add(this.ltgLocation);
            this.grpSearchLocationCustomer.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpSearchLocationCustomer.Location = new System.Drawing.Point(10, 67);
            this.grpSearchLocationCustomer.Name = "grpSearchLocationCustomer";
            this.grpSearchLocationCustomer.Size = new System.Drawing.Size(328, 158);
            this.grpSearchLocationCustomer.TabIndex = 20;
            this.grpSearchLocationCustomer.TabStop = false;
            this.grpSearchLocationCustomer.Text = "Search location / customer";
            this.grpSearchLocationCustomer.ViewEnabled = false;
            this.grpSearchLocationCustomer.Visible = false;
            // 
            // lcgCustomer
            // 
            this.lcgCustomer.AddBlankRow = false;
            this.lcgCustomer.ComboBoxCausesValidation = true;
            this.lcgCustomer.ComboBoxDataSource = null;
            this.lcgCustomer.ComboBoxDescriptionMember = "";
            this.lcgCustomer.ComboBoxDisplayMember = "";
            this.lcgCustomer.ComboBoxEnabled = true;
            this.lcgCustomer.ComboBoxItemHeight = 13;
            this.lcgCustomer.ComboBoxMaxDropDownItems = 8;
            this.lcgCustomer.ComboBoxMaxLength = 0;
            this.lcgCustomer.ComboBoxSelectedIndex = -1;
            this.lcgCustomer.ComboBoxSelectedItem = null;
            this.lcgCustomer.ComboBoxSelectedText = "";
            this.lcgCustomer.ComboBoxSelectedValue = null;
            this.lcgCustomer.ComboBoxShowDescription = false;
            this.lcgCustomer.ComboBoxSorted = false;
            this.lcgCustomer.ComboBoxTabIndex = 2;
            this.lcgCustomer.ComboBoxText = "";
            this.lcgCustomer.ComboBoxValueMember = "";
            this.lcgCustomer.ComboBoxWidth = 278;
            this.lcgCustomer.IsRequired = false;
            this.lcgCustomer.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Vertical;
            this.lcgCustomer.LabelTabIndex = 0;
            this.lcgCustomer.LabelText = "Customer:";
            this.lcgCustomer.LabelWidth = 54;
            this.lcgCustomer.Location = new System.Drawing.Point(10, 67);
            this.lcgCustomer.Name = "lcgCustomer";
            this.lcgCustomer.Size = new System.Drawing.Size(278, 37);
            this.lcgCustomer.TabIndex = 50;
            this.lcgCustomer.ViewEnabled = false;
            // 
            // btnSearchCustomer
            // 
            this.btnSearchCustomer.Location = new System.Drawing.Point(298, 83);
            this.btnSearchCustomer.Name = "btnSearchCustomer";
            this.btnSearchCustomer.SelectNextWhenDisabled = true;
            this.btnSearchCustomer.Size = new System.Drawing.Size(20, 20);
            this.btnSearchCustomer.TabIndex = 60;
            this.btnSearchCustomer.Tag = "btnLookUp";
            this.btnSearchCustomer.Text = "...";
            this.btnSearchCustomer.Click += new System.EventHandler(this.btnSearchCustomer_Click);
            // 
            // btnSearchLocation
            // 
            this.btnSearchLocation.Location = new System.Drawing.Point(298, 36);
            this.btnSearchLocation.Name = "btnSearchLocation";
            this.btnSearchLocation.SelectNextWhenDisabled = true;
            this.btnSearchLocation.Size = new System.Drawing.Size(20, 20);
            this.btnSearchLocation.TabIndex = 40;
            this.btnSearchLocation.Tag = "btnLookUp";
            this.btnSearchLocation.Text = "...";
            this.btnSearchLocation.Click += new System.EventHandler(this.btnSearchLocation_Click);
            // 
            // ltgCustomer
            // 
            this.ltgCustomer.CausesValidation = false;
            this.ltgCustomer.Expression = "";
            this.ltgCustomer.IsMandatory = false;
            this.ltgCustomer.IsRequired = false;
            this.ltgCustomer.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp.LabelAlignment.Vertical;
            this.ltgCustomer.LabelTabIndex = 0;
            this.ltgCustomer.LabelText = "Customer:";
            this.ltgCustomer.LabelWidth = 54;
            this.ltgCustomer.Length = 0;
            this.ltgCustomer.Location = new System.Drawing.Point(10, 67);
            this.ltgCustomer.Name = "ltgCustomer";
            this.ltgCustomer.Size = new System.Drawing.Size(278, 36);
            this.ltgCustomer.TabIndex = 50;
            this.ltgCustomer.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgCustomer.TextBoxCausesValidation = false;
            this.ltgCustomer.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgCustomer.TextBoxEnabled = true;
            this.ltgCustomer.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgCustomer.TextBoxHeight = 20;
            this.ltgCustomer.TextBoxMaxLength = 12;
            this.ltgCustomer.TextBoxMultiline = false;
            this.ltgCustomer.TextBoxPasswordChar = '\0';
            this.ltgCustomer.TextBoxReadOnly = false;
            this.ltgCustomer.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgCustomer.TextBoxTabIndex = 1;
            this.ltgCustomer.TextBoxText = "";
            this.ltgCustomer.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgCustomer.TextBoxWidth = 278;
            this.ltgCustomer.Type = StringValidationExpression.None;
            this.ltgCustomer.ViewEnabled = false;
            this.ltgCustomer.TextBoxTextChanged += new NordabexBtnGrp.TextBoxTextChangedHandler(this.ltgCustomer_TextChanged);
            this.ltgCustomer.TextBoxLeave += new NordabexBtnGrp.TextBoxLeaveHandler(this.ltgCustomer_TextBoxLeave);
            // 
            // lcgLocation
            // 
            this.lcgLocation.AddBlankRow = false;
            this.lcgLocation.ComboBoxCausesValidation = true;
            this.lcgLocation.ComboBoxDataSource = null;
            this.lcgLocation.ComboBoxDescriptionMember = "";
            this.lcgLocation.ComboBoxDisplayMember = "";
            this.lcgLocation.ComboBoxEnabled = true;
            this.lcgLocation.ComboBoxItemHeight = 13;
            this.lcgLocation.ComboBoxMaxDropDownItems = 8;
            this.lcgLocation.ComboBoxMaxLength = 0;
            this.lcgLocation.ComboBoxSelectedIndex = -1;
            this.lcgLocation.ComboBoxSelectedItem = null;
            this.lcgLocation.ComboBoxSelectedText = "";
            this.lcgLocation.ComboBoxSelectedValue = null;
            this.lcgLocation.ComboBoxShowDescription = false;
            this.lcgLocation.ComboBoxSorted = false;
            this.lcgLocation.ComboBoxTabIndex = 2;
            this.lcgLocation.ComboBoxText = "";
            this.lcgLocation.ComboBoxValueMember = "";
            this.lcgLocation.ComboBoxWidth = 278;
            this.lcgLocation.IsRequired = false;
            this.lcgLocation.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Vertical;
            this.lcgLocation.LabelTabIndex = 0;
            this.lcgLocation.LabelText = "Location:";
            this.lcgLocation.LabelWidth = 51;
            this.lcgLocation.Location = new System.Drawing.Point(10, 20);
            this.lcgLocation.Name = "lcgLocation";
            this.lcgLocation.Size = new System.Drawing.Size(278, 37);
            this.lcgLocation.TabIndex = 30;
            this.lcgLocation.ViewEnabled = false;
            // 
            // ltgLocation
            // 
            this.ltgLocation.CausesValidation = false;
            this.ltgLocation.Expression = "";
            this.ltgLocation.IsMandatory = false;
            this.ltgLocation.IsRequired = false;
            this.ltgLocation.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp.LabelAlignment.Vertical;
            this.ltgLocation.LabelTabIndex = 0;
            this.ltgLocation.LabelText = "Location:";
            this.ltgLocation.LabelWidth = 51;
            this.ltgLocation.Length = 0;
            this.ltgLocation.Location = new System.Drawing.Point(10, 20);
            this.ltgLocation.Name = "ltgLocation";
            this.ltgLocation.Size = new System.Drawing.Size(278, 36);
            this.ltgLocation.TabIndex = 30;
            this.ltgLocation.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgLocation.TextBoxCausesValidation = false;
            this.ltgLocation.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgLocation.TextBoxEnabled = true;
            this.ltgLocation.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgLocation.TextBoxHeight = 20;
            this.ltgLocation.TextBoxMaxLength = 15;
            this.ltgLocation.TextBoxMultiline = false;
            this.ltgLocation.TextBoxPasswordChar = '\0';
            this.ltgLocation.TextBoxReadOnly = false;
            this.ltgLocation.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgLocation.TextBoxTabIndex = 1;
            this.ltgLocation.TextBoxText = "";
            this.ltgLocation.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgLocation.TextBoxWidth = 278;
            this.ltgLocation.Type = StringValidationExpression.None;
            this.ltgLocation.ViewEnabled = false;
            this.ltgLocation.TextBoxTextChanged += new NordabexBtnGrp.TextBoxTextChangedHandler(this.ltgLocation_TextChanged);
            this.ltgLocation.TextBoxLeave += new NordabexBtnGrp.TextBoxLeaveHandler(this.ltgLocation_TextBoxLeave);
            // 
            // grpCodeFilters
            // 
            this.grpCodeFilters.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpCodeFilters.Controls.Add(this.btnDeleteAll);
            this.grpCodeFilters.Controls.Add(this.btnDelete);
            this.grpCodeFilters.Controls.Add(this.btnAdd);
            this.grpCodeFilters.Controls.Add(this.lstCodeFilters);
            this.grpCodeFilters.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpCodeFilters.Location = new System.Drawing.Point(10, 255);
            this.grpCodeFilters.Name = "grpCodeFilters";
            this.grpCodeFilters.Size = new System.Drawing.Size(348, 158);
            this.grpCodeFilters.TabIndex = 170;
            this.grpCodeFilters.TabStop = false;
            this.grpCodeFilters.Tag = "grpCodeFilters";
            this.grpCodeFilters.Text = "Code filters";
            this.grpCodeFilters.ViewEnabled = false;
            // 
            // btnDeleteAll
            // 
            this.btnDeleteAll.Location = new System.Drawing.Point(263, 125);
            this.btnDeleteAll.Name = "btnDeleteAll";
            this.btnDeleteAll.SelectNextWhenDisabled = true;
            this.btnDeleteAll.Size = new System.Drawing.Size(75, 23);
            this.btnDeleteAll.TabIndex = 183;
            this.btnDeleteAll.Tag = "btnDeleteAll";
            this.btnDeleteAll.Text = "Delete All";
            this.btnDeleteAll.Click += new System.EventHandler(this.btnDeleteAll_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(183, 125);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.SelectNextWhenDisabled = true;
            this.btnDelete.Size = new System.Drawing.Size(75, 23);
            this.btnDelete.TabIndex = 182;
            this.btnDelete.Tag = "btnDelete";
            this.btnDelete.Text = "Delete";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(103, 125);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.SelectNextWhenDisabled = true;
            this.btnAdd.Size = new System.Drawing.Size(75, 23);
            this.btnAdd.TabIndex = 181;
            this.btnAdd.Tag = "NordabexAddBtn";
            this.btnAdd.Text = "Add...";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // lstCodeFilters
            // 
            this.lstCodeFilters.DisplayMember = "Value";
            this.lstCodeFilters.Location = new System.Drawing.Point(10, 20);
            this.lstCodeFilters.Name = "lstCodeFilters";
            this.lstCodeFilters.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lstCodeFilters.Size = new System.Drawing.Size(328, 95);
            this.lstCodeFilters.TabIndex = 180;
            this.lstCodeFilters.WillNotifyStateChange = true;
            this.lstCodeFilters.DataSourceChanged += new System.EventHandler(this.ListBox_DataSourceChanged);
            // 
            // btnClear
            // 
            this.btnClear.Location = new System.Drawing.Point(0, 0);
            this.btnClear.Name = "btnClear";
            this.btnClear.SelectNextWhenDisabled = true;
            this.btnClear.Size = new System.Drawing.Size(75, 23);
            this.btnClear.TabIndex = 171;
            this.btnClear.TabStop = false;
            this.btnClear.Text = "C&lear";
            this.btnClear.Visible = false;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // grpIncludeServices
            // 
            this.grpIncludeServices.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpIncludeServices.Controls.Add(this.rbtBoth);
            this.grpIncludeServices.Controls.Add(this.rbtActive);
            this.grpIncludeServices.Controls.Add(this.rbtInactive);
            this.grpIncludeServices.Name = "grpIncludeServices";
            this.grpIncludeServices.Text = "Include Services";
            this.grpIncludeServices.Visible = false;
            this.grpIncludeServices.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpIncludeServices.TabIndex = 187;
            this.grpIncludeServices.TabStop = false;
            this.grpIncludeServices.Tag = "grpIncludeServices";
            this.grpIncludeServices.Location = new System.Drawing.Point(10, 430);
            this.grpIncludeServices.Size = new System.Drawing.Size(348, 50);
            // 
            // rbtBoth
            // 
            this.rbtBoth.AutoSize = true;
            this.rbtBoth.Location = new System.Drawing.Point(10, 20);
            this.rbtBoth.Size = new System.Drawing.Size(74, 17);
            this.rbtBoth.TabIndex = 184;
            this.rbtBoth.Name = "rbtBoth";
            this.rbtBoth.Tag = "rbtBoth";
            this.rbtBoth.Text = "Both";
            this.rbtBoth.UseVisualStyleBackColor = true;
            this.rbtBoth.Checked = true;
            this.rbtBoth.CheckedChanged += new System.EventHandler(this.utilityActiveStatus_Changed);
            // 
            // rbtActive
            // 
            this.rbtActive.AutoSize = true;
            this.rbtActive.Location = new System.Drawing.Point(130, 20);
            this.rbtActive.Size = new System.Drawing.Size(74, 17);
            this.rbtActive.TabIndex = 185;
            this.rbtActive.Name = "rbtActive";
            this.rbtActive.Tag = "rbtActive";
            this.rbtActive.Text = "Active";
            this.rbtActive.UseVisualStyleBackColor = true;
            this.rbtActive.CheckedChanged += new System.EventHandler(this.utilityActiveStatus_Changed);
            // 
            // rbtInactive
            // 
            this.rbtInactive.AutoSize = true;
            this.rbtInactive.Location = new System.Drawing.Point(250, 20);
            this.rbtInactive.Size = new System.Drawing.Size(74, 17);
            this.rbtInactive.TabIndex = 186;
            this.rbtInactive.Name = "rbtInactive";
            this.rbtInactive.Tag = "rbtInactive";
            this.rbtInactive.Text = "Inactive";
            this.rbtInactive.UseVisualStyleBackColor = true;
            this.rbtInactive.CheckedChanged += new System.EventHandler(this.utilityActiveStatus_Changed);
            // 
            // BaseLimitOptions
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(696, 510);
            this.Controls.Add(this.grpCodeFilters);
            this.Controls.Add(this.grpLimitDetails);
            this.Controls.Add(this.grpIncludeServices);
            this.Controls.Add(this.btnClear);
            this.Cursor = System.Windows.Forms.Cursors.Default;
            this.Name = "BaseLimitOptions";
            this.Text = "Base Limit Options";
            this.Controls.SetChildIndex(this.btnClear, 0);
            this.Controls.SetChildIndex(this.btnClose, 0);
            this.Controls.SetChildIndex(this.grpLimitDetails, 0);
            this.Controls.SetChildIndex(this.grpCodeFilters, 0);
            this.Controls.SetChildIndex(this.pbrProcess, 0);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).EndInit();
            this.grpLimitDetails.ResumeLayout(false);
            this.grpSearchBillGroup.ResumeLayout(false);
            this.grpSearchCommunities.ResumeLayout(false);
            this.grpSearchCycles.ResumeLayout(false);
            this.grpSearchRoutes.ResumeLayout(false);
            this.grpSearchLocationCustomer.ResumeLayout(false);
            this.grpCodeFilters.ResumeLayout(false);
            this.grpIncludeServices.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        #region Preload Functions

        ///<Summary>
        /// Preload all dataset needed by asecode filter form.
        ///</Summary>
        ///<remarks>
        /// This should be called from the form that needs to show/take-input-from codefilters.
        ///</remarks>
        public void PreloadBaseLimitData(DataSet limitOptions)
        {
            // Steps run in a fixed order: populate controls and tables, restore remembered texts
            // and option, build the code filter working set, and only then attach ListBoxRefresh.
            try
            {

                // Marks loading so the combo handler, called from PrePopulateLimitOption and by
                // the selection below, does not save objLimitOption.
                blnFormLoad = true;
                // May change CompanyID and so clear the static selections before the texts below
                // are restored from them.
                PrePopulateLimitOption(limitOptions);

                // Assigning the text raises the TextChanged handlers, which store the same values
                // back and raise LimitOptionChanged before ListBoxRefresh is attached.
                ltgBillGroup.TextBoxText = strBillGroup;
                ltgCustomer.TextBoxText = strAccountNo;
                ltgLocation.TextBoxText = strLocationNo;

                lcgLocation.Visible = false;
                lcgCustomer.Visible = false;

                // Reselects the option remembered from an earlier instance; if there is none, or
                // the selection leaves no index, the first row is picked.
                if (objLimitOption != null)
                {
                    lcgLimitOptions.ComboBoxSelectedValue = objLimitOption;
                }
                if (lcgLimitOptions.ComboBoxSelectedIndex == -1)
                {
                    lcgLimitOptions.ComboBoxSelectedIndex = 0;
                }
                // Builds dsCodeFilter; until this runs dsCodeFilter is null, and both the radio
                // handler and GetLimitOptions dereference it.
                AddTablesToDataSet();
                EnableDisableDeleteBtns();
                this.blnFormLoad = false;
                // A second preload on the same instance adds a second subscription, so
                // ListBoxRefresh would then run twice per change.
                LimitOptionChanged += new LimitOptionChangedHandler(ListBoxRefresh);
            }
            catch (Exception ex)
            {
                // Failures, such as a missing table in the preload DataSet, are published and
                // shown; steps after the failing one do not run.
                NORDABEX.UMS.ExceptionManager.Publisher.Publish(ex);
                MessageBox.Show(ex.Message);
            }
        }

        #region Functions common to customize class

        /// <summary>
        /// Asks for confirmation when option "1" is chosen; the (string) cast requires CONST_VAL
        /// values to be strings, as do the casts in IsValidData.
        /// </summary>
        protected override void OnProcess()
        {
            if (lcgLimitOptions.Visible && ((string)lcgLimitOptions.ComboBoxSelectedValue) == "1" && blnConfirmProcessActiveCompany)
            {
                // to prevent the prompt displayed for clerk user type
                if (AccessManager.UserType != UserTypeType.CommunityUser)
                {
                    string strMsg = ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.MSG_CONFIRM_PROCESS_ACTIVE_COMPANY).ToString();
                    // Answering No returns without calling base.OnProcess, so no processing runs.
                    if (MessageBox.Show(this, strMsg, this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.No)
                    {
                        return;
                    }
                }
            }

            base.OnProcess();
        }

        #region GetLimitOptions

        /// <summary>
        /// Creates a fresh model of the requested type and fills it through the overload below.
        /// </summary>
        public T GetLimitOptions<T>() where T : Shared.Models.Common.Limits.LimitOption, new()
        {
            var l = new T();

            return GetLimitOptions(l);
        }

        /// <summary>
        /// Copies the current form state into the model: the company ID from dtbCompany, the option
        /// type from the combo, then only the part that matches the option, followed by code
        /// filters and the active status. Needs PreloadBaseLimitData first, since dtbCompany and
        /// dsCodeFilter are built there.
        /// </summary>
        public T GetLimitOptions<T>(T l) where T : Shared.Models.Common.Limits.LimitOption
        {
            if (l == null)
                throw new ArgumentNullException("l");

            // Only CompanyID is carried; the company name column of dtbCompany is not mapped.
            l.Company = (from p in dtbCompany.Rows.Cast<DataRow>()
                         select new Shared.Models.Company() {
                             CompanyID = p.Field<int>("CompanyID"),
                         }).FirstOrDefault();

            if (lcgLimitOptions.ComboBoxSelectedValue != DBNull.Value)
            {
                // The combo value is cast straight to LimitType, so the CONST_VAL numbers in the
                // preload table must match that enum's numbers.
                l.LimitOptionType = (Shared.Models.Common.Limits.LimitType)Convert.ToInt32(lcgLimitOptions.ComboBoxSelectedValue);

                switch (l.LimitOptionType)
                {
                    case Shared.Models.Common.Limits.LimitType.None:
                        // No limit: the company set above is dropped.
                        l.Company = null;
                        break;
                    case Shared.Models.Common.Limits.LimitType.Billgroup:
                        if (!string.IsNullOrEmpty(ltgBillGroup.TextBoxText))
                        {
                            // The ID comes from the text group's Tag, set to the customer ID by
                            // the bill group lookup and search, and reset to 0 by the combo
                            // handler when the option is not bill group or the text is empty.
                            l.Billgroup = new Customer
                            {
                                AccountNo = ltgBillGroup.TextBoxText,
                                CustomerID = Convert.ToInt32(ltgBillGroup.Tag),
                            };
                        }
                        break;
                    case Shared.Models.Common.Limits.LimitType.CustomerLocation:
                        // The account object is created for this option even when both boxes are
                        // empty; each side is filled only when its text is present, with the IDs
                        // resolved by the lookups, or 0 if none.
                        l.CustomerLocation = new Account();
                        if (!string.IsNullOrEmpty(ltgCustomer.TextBoxText))
                        {
                            l.CustomerLocation.Customer = new Customer()
                                                        {
                                                            AccountNo = ltgCustomer.TextBoxText,
                                                            CustomerID = this.CustomerID,
                                                        };
                        }
                        if (!string.IsNullOrEmpty(ltgLocation.TextBoxText))
                        {
                            l.CustomerLocation.Location = new Shared.Models.Location()
                                                        {
                                                            LocationNo = ltgLocation.TextBoxText,
                                                            LocationID = this.LocationID,
                                                        };
                        }
                        break;
                    case Shared.Models.Common.Limits.LimitType.Cycle:
                        // Only IDs are carried over from the working selection tables; display
                        // names stay behind.
                        l.Cycles = (from p in dtbSelectedCycles.Rows.Cast<DataRow>() 
                                   select new Cycle() { 
                                        CycleID = p.Field<int>("CycleID"),
                                   }).ToModelCollection();
                        break;
                    case Shared.Models.Common.Limits.LimitType.Route:
                        l.Routes = (from p in dtbSelectedRoutes.Rows.Cast<DataRow>()
                                    select new Route()
                                    {
                                        RouteID = p.Field<int>("RouteID"),
                                    }).ToModelCollection();
                        break;
                    case Shared.Models.Common.Limits.LimitType.Community:
                        l.Communities = (from p in dtbSelectedCommunities.Rows.Cast<DataRow>()
                                         select new Property()
                                         {
                                             PropertyID = p.Field<int>("PropertyID"),
                                         }).ToModelCollection();
                        break;
                }

                //For Clerk user types add the user's communities to the limit
                if (AccessManager.UserType == UserTypeType.CommunityUser && l.LimitOptionType != Shared.Models.Common.Limits.LimitType.Community)
                {
                    // Community users carry their own communities from
                    // AccessManager.AdditionalInfo unless they picked the community option, which
                    // sets its own list.
                    l.Communities = (from p in AccessManager.AdditionalInfo.Rows.Cast<DataRow>()
                                         select new Property()
                                         {
                                             PropertyID = p.Field<int>("PropertyID"), 
                                         }).ToModelCollection();
                }
            }

            // Each code filter list is filled only when its table exists in the working set and
            // has rows; otherwise it keeps whatever the new CodeFilter object holds.
            if (dsCodeFilter != null)
            {
                l.CodeFilter = new Shared.Models.Common.CodeFilters.CodeFilter();

                if (dsCodeFilter.Tables.Contains(dtbSelectedUtilityStatus.TableName))
                {
                    if (dsCodeFilter.Tables[dtbSelectedUtilityStatus.TableName].Rows.Count > 0)
                    {
                        l.CodeFilter.UtilityStatuses = (from p in
                                                            dsCodeFilter.Tables[dtbSelectedUtilityStatus.TableName].Rows.Cast
                                                            <DataRow>()
                                                        select
                                                            new Shared.Models.Common.CodeFilters.UtilityStatusCodeFilter()
                                                                {
                                                                    UtilityStatusID = p.Field<int>("UtilityStatusID"),
                                                                }).ToModelCollection();
                    }
                }
                if (dsCodeFilter.Tables.Contains(dtbSelectedCustomerUDC.TableName))
                {
                    if (dsCodeFilter.Tables[dtbSelectedCustomerUDC.TableName].Rows.Count > 0)
                    {
                        // Each row becomes its own filter with caption, value ID and IsDisplay
                        // flag, so one UDCID chosen with several values yields several filters.
                        l.CodeFilter.CustomerUDCs = (from p in dsCodeFilter.Tables[dtbSelectedCustomerUDC.TableName].Rows.Cast<DataRow>()
                                                     select new Shared.Models.Common.CodeFilters.CustomerUDCFilter()
                                                     {
                                                         UDCID = p.Field<int>("UDCID"),
                                                         Caption = p.Field<string>("Caption"),
                                                         UDCVALID = p.Field<int>("UDCValID"),
                                                         IsDisplay = p.Field<int>("IsDisplay")
                                                     }).ToModelCollection();                       
                    }
                }
                if (dsCodeFilter.Tables.Contains(dtbSelectedLocationUDC.TableName))
                {
                    if (dsCodeFilter.Tables[dtbSelectedLocationUDC.TableName].Rows.Count > 0)
                    {
                        l.CodeFilter.LocationUDCs = (from p in dsCodeFilter.Tables[dtbSelectedLocationUDC.TableName].Rows.Cast<DataRow>()
                                                     select new Shared.Models.Common.CodeFilters.LocationUDCFilter()
                                                     {
                                                         UDCID = p.Field<int>("UDCID"),
                                                         Caption = p.Field<string>("Caption"),
                                                         UDCVALID = p.Field<int>("UDCValID"),
                                                         IsDisplay = p.Field<int>("IsDisplay")
                                                     }).ToModelCollection();
                    }
                }
                if (dsCodeFilter.Tables.Contains(dtbSelectedRateCode.TableName))
                {
                    if (dsCodeFilter.Tables[dtbSelectedRateCode.TableName].Rows.Count > 0)
                    {
                        l.CodeFilter.ServiceAndRateCodes = (from p in
                                                                dsCodeFilter.Tables[dtbSelectedRateCode.TableName].Rows.
                                                                Cast<DataRow>()
                                                            select
                                                                new Shared.Models.Common.CodeFilters.
                                                                     ServiceRateCodeFilter()
                                                                    {
                                                                        // The model property EqualitySearchOptionID reads
                                                                        // the column EqualitySearchOptionsID; DateServiceOn
                                                                        // must be non-null, since Field<DateTime> throws on
                                                                        // DBNull.
                                                                        ServiceID = p.Field<int>("ServiceID"),
                                                                        RateID = p.Field<int>("RateID"),
                                                                        EqualitySearchOptionID = p.Field<int>("EqualitySearchOptionsID"),
                                                                        DateServiceOn = p.Field<DateTime>("DateServiceOn"),
                                                                    }).ToModelCollection();
                    }
                }
                if (dsCodeFilter.Tables.Contains(dtbSelectedRevenueClass.TableName))
                {
                    if (dsCodeFilter.Tables[dtbSelectedRevenueClass.TableName].Rows.Count > 0)
                    {
                        l.CodeFilter.RevenueClasses = (from p in
                                                           dsCodeFilter.Tables[dtbSelectedRevenueClass.TableName].Rows
                                                           .Cast<DataRow>()
                                                       select
                                                           new Shared.Models.Common.CodeFilters.RevenueClassCodeFilter()
                                                               {
                                                                   RevenueClassID = p.Field<int>("RevenueClassID"),
                                                               }).ToModelCollection();
                    }

                }
            }
            // Both is the default; the radio handler stores a row only for Active or Inactive, so
            // an empty or missing table means Both.
            l.UtilityActiveStatus = Shared.Models.Common.Limits.UtilityActiveStatus.Both;
            if (dsCodeFilter.Tables.Contains("tblUtilityActiveStatus") && dsCodeFilter.Tables["tblUtilityActiveStatus"].Rows.Count > 0)
            {
                l.UtilityActiveStatus = (Shared.Models.Common.Limits.UtilityActiveStatus)dsCodeFilter.Tables["tblUtilityActiveStatus"].Rows[0]["UtilityActiveStatusID"];
            }
            return l;
        }
        /// <summary>
        /// DataSet form of the limit. Example: option 3 with two routes picked gives the copied
        /// code filter tables without CodeFilter, plus tblCompany, a BillGroup table holding 0, and
        /// tblRoute with two rows; tblUtilityActiveStatus comes along when a status radio button
        /// was changed on this form.
        /// </summary>
        public DataSet GetLimitOptions(bool includeCodeFilters = true)
        {
            try
            {
                dsLimitOptionFilter.Tables.Clear();
                // With includeCodeFilters false the result starts as an empty set named
                // LimitOptions.
                dsLimitOptionFilter = includeCodeFilters ? dsCodeFilter.Copy() : CreateNewLimitOptionFilter();
                // The CodeFilter table only feeds the list box, so it is dropped from the result.
                if (dsLimitOptionFilter.Tables.Contains(dtbSelectedCodeFilter.TableName))
                {
                    dsLimitOptionFilter.Tables.Remove(dtbSelectedCodeFilter.TableName);
                }
                dsLimitOptionFilter.Tables.Add(dtbCompany.Copy());
                dsLimitOptionFilter.Tables.Add(GetIsBillGroup());

                if (lcgLimitOptions.ComboBoxSelectedValue != DBNull.Value)
                {
                    intSelectedValue = Convert.ToInt32(lcgLimitOptions.ComboBoxSelectedValue);

                    switch (intSelectedValue)
                    {
                        // Option 0 leaves no company table in the result; option 1 has no case, so
                        // it keeps tblCompany and adds no selection table.
                        case 0:		// Whole company
                            dsLimitOptionFilter.Tables.Remove("tblCompany");
                            break;
                        case 2:		// Customer/Location
                            // Rebuilds dtbCustLoc from the text boxes; it is added only when at
                            // least one number was entered.
                            GetCustomerLocation();
                            if (dtbCustLoc.Rows.Count > 0)
                                dsLimitOptionFilter.Tables.Add(dtbCustLoc.Copy());
                            break;
                        case 3:		// Route
                            if (dtbSelectedRoutes.Rows.Count > 0)
                                dsLimitOptionFilter.Tables.Add(dtbSelectedRoutes.Copy());
                            break;
                        case 4:		// Cycle
                            if (dtbSelectedCycles.Rows.Count > 0)
                                dsLimitOptionFilter.Tables.Add(dtbSelectedCycles.Copy());
                            break;
                        case 5:		// Bill Group
                            // Added as tblCustomer with one AccountNo row when the box holds text.
                            GetBillGroup();
                            if (dtbBillGroup.Rows.Count > 0)
                                dsLimitOptionFilter.Tables.Add(dtbBillGroup.Copy());
                            break;
                        case 6:		// Community
                            if (dtbSelectedCommunities.Rows.Count > 0)
                                dsLimitOptionFilter.Tables.Add(dtbSelectedCommunities.Copy());
                            break;
                    }
                }
                // Community users get their AdditionalInfo table appended unless a table of that
                // name is already present.
                if(AccessManager.UserType == UserTypeType.CommunityUser && !dsLimitOptionFilter.Tables.Contains(AccessManager.AdditionalInfo.TableName))
                    dsLimitOptionFilter.Tables.Add(AccessManager.AdditionalInfo.Copy());
                return dsLimitOptionFilter;
            }
            catch (Exception ex)
            {
                // Errors are shown and null is returned, so callers must check for null.
                MessageBox.Show(ex.Message);
                return null;
            }
        }
        /// <summary>
        /// One-row table named BillGroup with a byte column carrying IsBillGroup, 0 or 1.
        /// </summary>
        private DataTable GetIsBillGroup()
        {
            DataTable dtbIsBillGroup = new DataTable("BillGroup");
            dtbIsBillGroup.Columns.Add("IsBillGroup", typeof(byte));
            DataRow dr = dtbIsBillGroup.NewRow();
            dr["IsBillGroup"] = this.IsBillGroup;
            dtbIsBillGroup.Rows.Add(dr);
            return dtbIsBillGroup;
        }

        /// <summary>
        /// Single quotes are doubled, so AB'12 is stored as AB''12; blank text leaves the table
        /// without rows.
        /// </summary>
        private void GetBillGroup()
        {
            dtbBillGroup = new DataTable("tblCustomer");
            dtbBillGroup.Columns.Add("AccountNo", typeof(string));
            if (ltgBillGroup.TextBoxText.Trim().Length > 0)
            {
                DataRow dr = dtbBillGroup.NewRow();
                dr["AccountNo"] = ltgBillGroup.TextBoxText.Trim().Replace("'", "''");
                dtbBillGroup.Rows.Add(dr);
            }
        }

        /// <summary>
        /// Makes at most one row; a number left blank stays DBNull in its column. Example: location
        /// L7 with no customer gives one row with LocationNo L7 and AccountNo DBNull.
        /// </summary>
        private void GetCustomerLocation()
        {
            dtbCustLoc = new DataTable("CustLoc");
            dtbCustLoc.Columns.Add("AccountNo", typeof(string));
            dtbCustLoc.Columns.Add("LocationNo", typeof(string));
            if (ltgLocation.TextBoxText.Trim().Length > 0 || ltgCustomer.TextBoxText.Trim().Length > 0)
            {
                DataRow dr = dtbCustLoc.NewRow();
                if (ltgLocation.TextBoxText.Trim().Length > 0)
                    dr["LocationNo"] = ltgLocation.TextBoxText.Trim().Replace("'", "''");
                if (ltgCustomer.TextBoxText.Trim().Length > 0)
                    dr["AccountNo"] = ltgCustomer.TextBoxText.Trim().Replace("'", "''");

                dtbCustLoc.Rows.Add(dr);
            }
        }
        #endregion GetLimitOptions
        #region Events
        /// <summary>
        /// Runs when the combo selection changes and directly from PrePopulateLimitOption. It
        /// revalidates the customer text, remembers the option unless loading, shows the one group
        /// that fits, sets IsBillGroup, places the Clear button, and raises LimitOptionChanged with
        /// the numeric option.
        /// </summary>
        public void lcgLimitOptions_ComboBoxSelectedIndexChanged()
        {
            // Any entered customer is rechecked against the services on each option change, which
            // may show messages and clear the box.
            if (ltgCustomer.TextBoxText.Trim().Length > 0)
            {
                ListLocationForCustomer();
            }
            else
            {
                this.CustomerID = 0;
            }

            if (!blnFormLoad)
            {
                objLimitOption = lcgLimitOptions.ComboBoxSelectedValue;
            }

            // If the value is DBNull, intSelectedValue keeps its previous value for the checks
            // below.
            if (lcgLimitOptions.ComboBoxSelectedValue != DBNull.Value)
                intSelectedValue = Convert.ToInt32(lcgLimitOptions.ComboBoxSelectedValue);

            // With comeFromDepositMaster set, any other option is replaced by 2 in both the field
            // and the combo.
            if (comeFromDepositMaster && intSelectedValue != 2)
            {
                intSelectedValue = 2;
                lcgLimitOptions.ComboBoxSelectedValue = "2";
            }

            // Values 0 and 1 show the company group; each of 2 to 6 shows its own search group, so
            // at most one group is visible.
            grpCompany.Visible = intSelectedValue <= 1;
            ltgBillGroup.IsMandatory = intSelectedValue == 5;


            grpSearchLocationCustomer.Visible = intSelectedValue == 2;
            grpSearchRoutes.Visible = intSelectedValue == 3;
            grpSearchCycles.Visible = intSelectedValue == 4;
            grpSearchCommunities.Visible = intSelectedValue == 6;
            grpSearchBillGroup.Visible = intSelectedValue == 5;

            IsBillGroup = (intSelectedValue == 5) ? 1 : 0;

            // For the bill group option, existing text is checked again so its Tag holds the
            // customer ID, which may show a message and clear the box; otherwise the Tag goes back
            // to 0.
            if (IsBillGroup == 1 && ltgBillGroup.TextBoxText.Trim().Length > 0)
            {
                ltgBillGroup_TextBoxLeave();
            }
            else
            {
                ltgBillGroup.Tag = 0;
            }
            // The Clear button is hidden for 0 and 1; for other options it is placed next to that
            // option's controls and its enabled state refreshed.
            if (grpLimitDetails.Visible)
            {
                if (intSelectedValue == 1 || intSelectedValue == 0)
                {
                    btnClear.Visible = false;
                }
                else
                {
                    btnClear.Location = GetClearButtonLocation(intSelectedValue);
                    btnClear.BringToFront();
                    btnClear.Visible = !comeFromDepositMaster;
                    ListBoxRefresh(null, null);
                }
            }

            if (LimitOptionChanged != null)
                LimitOptionChanged(this, new LimitOptionChangedEventArgs(LimitOptionChangeType.LimitOption, intSelectedValue));
        }

        /// <summary>
        /// Coordinates are in the form's client area because btnClear belongs to the form. Example:
        /// option 3 with btnSelectRoutes 90 wide gives (130, 97). Unknown options get (0, 0).
        /// </summary>
        protected virtual Point GetClearButtonLocation(int limitoption)
        {
            switch (limitoption)
            {
                case 2:	// for Customer/Location characteristics.
                    return new Point(30, 190);
                case 3:	// for Route characteristics.
                    return new Point(40 + btnSelectRoutes.Width, 97);
                case 4:	// for Cycle characteristics.
                    return new Point(40 + btnSelectCycles.Width, 97);
                case 5:	// for Account characteristics.
                    return new Point(30, 144);
                case 6:	// for Community characteristics.
                    return new Point(40 + btnSelectCommunities.Width, 97);
                default:	// for whole company characteristics.
                    return new Point(0, 0);
            }
        }

        /// <summary>
        /// Hands the full route list and the working selection to the dialog, then shows whatever
        /// dtbSelectedRoutes holds afterwards; the dialog result is not checked.
        /// </summary>
        private void btnSelectRoutes_Click(object sender, System.EventArgs e)
        {
            SelectRoutes selectRoutes = new SelectRoutes();
            selectRoutes.FormParent = this;
            selectRoutes.Route = dtbRoute;
            selectRoutes.SelectedRoute = dtbSelectedRoutes;

            selectRoutes.ShowDialog();
            lstSearchRoutes.DisplayMember = "Route";
            lstSearchRoutes.ValueMember = "RouteID";
            // Binding a copy raises DataSourceChanged, which raises LimitOptionChanged with the
            // working table.
            lstSearchRoutes.DataSource = dtbSelectedRoutes.Copy();

            // The static copy lets the next instance start with these routes.
            dtbSelectedRoute = dtbSelectedRoutes.Copy();
            selectRoutes = null;
            ListBoxRefresh(btnSelectRoutes, null);
        }

        /// <summary>
        /// Same flow as the route selection, for cycles, with a static copy kept for later
        /// instances.
        /// </summary>
        private void btnSelectCycles_Click(object sender, System.EventArgs e)
        {
            SelectCycles selectCycles = new SelectCycles();
            selectCycles.FormParent = this;
            selectCycles.Cycle = dtbCycle;
            selectCycles.SelectedCycle = dtbSelectedCycles;
            selectCycles.ShowDialog();

            lstSearchCycles.DisplayMember = "Cycle";
            lstSearchCycles.ValueMember = "CycleID";
            lstSearchCycles.DataSource = dtbSelectedCycles.Copy();

            dtbSelectedCycle = dtbSelectedCycles.Copy();
            selectCycles = null;
            ListBoxRefresh(btnSelectCycles, null);
        }

        /// <summary>
        /// Same flow for communities; the list shows PropertyName and keeps PropertyID as value.
        /// </summary>
        private void btnSelectCommunities_Click(object sender, System.EventArgs e)
        {
            SelectProperties selectCommunities = new SelectProperties();
            selectCommunities.FormParent = this;
            selectCommunities.Community = dtbCommunity;
            selectCommunities.SelectedCommunity = dtbSelectedCommunities;

            selectCommunities.ShowDialog();
            lstSearchCommunities.DisplayMember = "PropertyName";
            lstSearchCommunities.ValueMember = "PropertyID";
            lstSearchCommunities.DataSource = dtbSelectedCommunities.Copy();

            dtbSelectedCommunity = dtbSelectedCommunities.Copy();
            selectCommunities = null;

            ListBoxRefresh(btnSelectCommunities, null);
        }
        #endregion

        #region Search button events

        /// <summary>
        /// Opens the account lookup seeded with the current text; a null result changes nothing.
        /// </summary>
        private void btnSearchCustomer_Click(object sender, System.EventArgs e)
        {
            try
            {
                var l = SearchCustomerLocation(Shared.Models.Search.SearchType.AccountNumber, !string.IsNullOrEmpty(ltgCustomer.TextBoxText) ? ltgCustomer.TextBoxText.Trim() : string.Empty, this);
                if (l != null)
                {
                    ltgCustomer.TextBoxText = l.AccountNo;
                    // A location that comes with the result is filled in too.
                    if (!string.IsNullOrEmpty(l.LocationNo))
                    {
                        ltgLocation.TextBoxText = l.LocationNo;
                    }

                    // Rechecks the pair through the customer leave logic; like the location
                    // search, this depends on ValidateLocationForCustomer.
                    if (this.blnValidateLocationForCustomer)
                    {
                        ltgCustomer_TextBoxLeave();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

        }

        private void btnSearchLocation_Click(object sender, System.EventArgs e)
        {
            try
            {

                // Location lookup seeded with the current text; the result fills the location and,
                // when present, the account.
                var l = SearchCustomerLocation(Shared.Models.Search.SearchType.LocationNumber, !string.IsNullOrEmpty(ltgLocation.TextBoxText) ? ltgLocation.TextBoxText.Trim() : string.Empty, this);
                if(l!=null)
                {
                    ltgLocation.TextBoxText = l.LocationNo;
                    if (!string.IsNullOrEmpty(l.AccountNo))
                    {
                        ltgCustomer.TextBoxText = l.AccountNo;
                    }

                    if (this.blnValidateLocationForCustomer)
                    {
                        ltgLocation_TextBoxLeave();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        #endregion

        #region Leave events
        /// <summary>
        /// Validates the customer when focus leaves the box; an empty box resets CustomerID to 0.
        /// </summary>
        private void ltgCustomer_TextBoxLeave()
        {
            try
            {
                if (ltgCustomer.TextBoxText.Trim().Length > 0)
                {
                    ListLocationForCustomer();
                }
                else
                {
                    this.CustomerID = 0;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Validates the location when focus leaves the box; an empty box resets LocationID to 0.
        /// </summary>
        private void ltgLocation_TextBoxLeave()
        {
            try
            {
                if (ltgLocation.TextBoxText.Trim().Length > 0)
                {
                    ListCustomerForLocation();
                }
                else
                {
                    this.LocationID = 0;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Used when the customer has several locations and no location is entered. One row fills
        /// the location and its ID, none clears both, several open the account lookup for the user
        /// to choose. A null service result leaves everything unchanged.
        /// </summary>
        private void GetLocationNo(string accountNo)
        {
            var dtbLocation = WcfFactoryController.Invoke<ICommonUtils, DataTable>(c => c.ListLocationForCustomer(intCompanyID, accountNo));
            if (dtbLocation != null && dtbLocation.Rows.Count == 1)
            {
                ltgLocation.TextBoxText = dtbLocation.Rows[0].Field<string>("LocationNo");
                this.LocationID = dtbLocation.Rows[0].Field<int>("LocationID");
            }
            else if (dtbLocation != null && dtbLocation.Rows.Count == 0)
            {
                ltgLocation.TextBoxText = "";
                this.LocationID = 0;
            }
            else if (dtbLocation != null && dtbLocation.Rows.Count > 1)
            {
                ltgLocation.TextBoxText = "";
                this.LocationID = 0;

                var l = SearchCustomerLocation(Shared.Models.Search.SearchType.AccountNumber, !string.IsNullOrEmpty(ltgCustomer.TextBoxText) ? ltgCustomer.TextBoxText.Trim() : string.Empty, this);
                if (l != null)
                {
                    ltgLocation.TextBoxText = l.LocationNo;
                    this.LocationID = l.LocationID;
                }
                return;
            }
        }

        /// <summary>
        /// Mirror of GetLocationNo for a location with several customers: one row fills the
        /// account, none clears it, several open the location lookup.
        /// </summary>
        private void GetAccountNo(string locationNo)
        {
            var dtbAccount = WcfFactoryController.Invoke<ICommonUtils, DataTable>(c => c.ListCustomerForLocation(intCompanyID, locationNo));
            if (dtbAccount != null && dtbAccount.Rows.Count == 1)
            {
                ltgCustomer.TextBoxText = dtbAccount.Rows[0].Field<string>("AccountNo");
                this.CustomerID = dtbAccount.Rows[0].Field<int>("CustomerID");
            }
            else if (dtbAccount != null && dtbAccount.Rows.Count == 0)
            {
                ltgCustomer.TextBoxText = "";
                this.CustomerID = 0;
            }
            else if (dtbAccount != null && dtbAccount.Rows.Count > 1)
            {
                ltgCustomer.TextBoxText = "";
                this.CustomerID = 0;

                var l = SearchCustomerLocation(Shared.Models.Search.SearchType.LocationNumber, !string.IsNullOrEmpty(ltgLocation.TextBoxText) ? ltgLocation.TextBoxText.Trim() : string.Empty, this);
                if (l != null)
                {
                    ltgCustomer.TextBoxText = l.AccountNo;
                    this.CustomerID = l.CustomerID;
                }
                return;
            }
        }
        /// <summary>
        /// Checks the bill group text against ListCustomers for the company. No rows, or a first
        /// row whose IsBillGroup is false, shows a message and clears the text and Tag; otherwise
        /// the text becomes the first row's AccountNo and the Tag its CustomerID.
        /// </summary>
        private void ltgBillGroup_TextBoxLeave()
        {
            try
            {
                if (ltgBillGroup.TextBoxText.Trim().Length > 0)
                {
                    var dtbBillGrp = WcfFactoryController.Invoke<ICustomerUtils, DataTable>(c => c.ListCustomers(intCompanyID, ltgBillGroup.TextBoxText.Trim()));
                    if (dtbBillGrp != null && dtbBillGrp.Rows.Count == 0)
                    {
                        MessageBox.Show(ResourceHolder.GetMessage(233.ToString()), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        ltgBillGroup.TextBoxText = "";
                        ltgBillGroup.Tag = 0;
                        return;
                    }
                    else if (dtbBillGrp != null && dtbBillGrp.Rows.Count > 0)
                    {
                        // Only the first row decides; the cast requires IsBillGroup to be a
                        // non-null boolean column.
                        if (!(bool)dtbBillGrp.Rows[0]["IsBillGroup"])
                        {
                            MessageBox.Show(ResourceHolder.GetMessage(383.ToString()), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            ltgBillGroup.TextBoxText = "";
                            ltgBillGroup.Tag = 0;
                            return;
                        }
                    }
                    // The box takes the account number as stored, and the Tag gets the CustomerID
                    // that GetLimitOptions<T> reads.
                    ltgBillGroup.TextBoxText = (string)dtbBillGrp.Rows[0]["AccountNo"];
                    ltgBillGroup.Tag = dtbBillGrp.Rows[0].Field<int>("CustomerID");

                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// The Tag from the search result is replaced again by the leave check that follows, which
        /// can also reject the account as not a bill group.
        /// </summary>
        private void btnSearchBillGroup_Click(object sender, System.EventArgs e)
        {
            try
            {
                var l = SearchCustomerLocation(Shared.Models.Search.SearchType.AccountNumber, !string.IsNullOrEmpty(ltgBillGroup.TextBoxText) ? ltgBillGroup.TextBoxText.Trim() : string.Empty, this);
                if (l != null)
                {
                    ltgBillGroup.TextBoxText = l.AccountNo;
                    ltgBillGroup.Tag = l.CustomerID;

                    ltgBillGroup_TextBoxLeave();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        #endregion leave events
        #endregion event

        #region private functions

        /// <summary>
        /// Builds this instance's working set. If a static master set exists, the working set is a
        /// copy of it. Otherwise each table schema is created when missing, added to the working
        /// set as a copy, and published to a new static master set, so the next instance takes the
        /// first branch.
        /// </summary>
        private void AddTablesToDataSet()
        {
            if (dtsCodeFilter != null)
            {
                dsCodeFilter = dtsCodeFilter.Copy();
                // Working fields point at the tables of this copy, found by the master tables'
                // names.
                dtbSelectedCodeFilter = dsCodeFilter.Tables[dtbCodeFilter.TableName];
                dtbSelectedUtilityStatus = dsCodeFilter.Tables[dtbUtilityStatusSelected.TableName];
                dtbSelectedCustomerUDC = dsCodeFilter.Tables[dtbCustomerUDCSelected.TableName];
                dtbSelectedLocationUDC = dsCodeFilter.Tables[dtbLocationUDCSelected.TableName];
                dtbSelectedRateCode = dsCodeFilter.Tables[dtbRateCodeSelected.TableName];
                dtbSelectedRevenueClass = dsCodeFilter.Tables[dtbRevenueClassSelected.TableName];
                if (!IsExcludeEnabled)// reject exclude 
                {
                    foreach (DataRow dr in dtbSelectedCustomerUDC.Select("IsDisplay = 0"))
                    {
                        dr.Delete();
                    }
                    foreach (DataRow dr in dtbSelectedLocationUDC.Select("IsDisplay = 0"))
                    {
                        dr.Delete();
                    }
                    foreach (DataRow dr in dtbSelectedCodeFilter.Select("[Value] LIKE '%!%'"))
                    {
                        dr.Delete();
                    }
                }
            }
            else
            {
                // No master yet: a fresh working set and a fresh static master set are started.
                dsCodeFilter = new DataSet();
                dtsCodeFilter = new DataSet();

                if (dtbCodeFilter == null)
                {
                    // Primary key (MainID, ID) is what btnDelete_Click uses with Rows.Find to
                    // locate the row for a list item.
                    dtbCodeFilter = new DataTable("CodeFilter");
                    dtbCodeFilter.Columns.Add("MainID", typeof(int));
                    dtbCodeFilter.Columns.Add("ID", typeof(int));
                    dtbCodeFilter.Columns.Add("Value", typeof(string));
                    dtbCodeFilter.PrimaryKey = new DataColumn[] { dtbCodeFilter.Columns["MainID"], dtbCodeFilter.Columns["ID"] };
                }
                // The working set gets a copy, while the static table itself goes into the master
                // set.
                dtbSelectedCodeFilter = dtbCodeFilter.Copy();
                dsCodeFilter.Tables.Add(dtbSelectedCodeFilter);
                AddToDataSet(dtbCodeFilter);

                if (dtbUtilityStatusSelected == null)
                {
                    dtbUtilityStatusSelected = new DataTable("tblUtilityStatus");
                    dtbUtilityStatusSelected.Columns.Add("UtilityStatusID", typeof(int));
                    dtbUtilityStatusSelected.Columns.Add("UtilityStatus", typeof(string));
                    dtbUtilityStatusSelected.PrimaryKey = new DataColumn[] { dtbUtilityStatusSelected.Columns["UtilityStatusID"] };
                }
                dtbSelectedUtilityStatus = dtbUtilityStatusSelected.Copy();
                dsCodeFilter.Tables.Add(dtbSelectedUtilityStatus);
                AddToDataSet(dtbUtilityStatusSelected);

                if (dtbCustomerUDCSelected == null)
                {
                    dtbCustomerUDCSelected = new DataTable("CustomerUDC");
                    dtbCustomerUDCSelected.Columns.Add("UDCID", typeof(int));
                    dtbCustomerUDCSelected.Columns.Add("Caption", typeof(string));
                    dtbCustomerUDCSelected.Columns.Add("UDCValID", typeof(int));
                    dtbCustomerUDCSelected.Columns.Add("UDCVal", typeof(string));
                    dtbCustomerUDCSelected.Columns.Add("IsDisplay", typeof(int));
                    // All five columns form the key, so one UDC can appear with several values.
                    dtbCustomerUDCSelected.PrimaryKey = new DataColumn[] { dtbCustomerUDCSelected.Columns["UDCID"], dtbCustomerUDCSelected.Columns["Caption"], dtbCustomerUDCSelected.Columns["UDCValID"], dtbCustomerUDCSelected.Columns["UDCVal"], dtbCustomerUDCSelected.Columns["IsDisplay"] };
                }
                dtbSelectedCustomerUDC = dtbCustomerUDCSelected.Copy();
                dsCodeFilter.Tables.Add(dtbSelectedCustomerUDC);
                AddToDataSet(dtbCustomerUDCSelected);

                if (dtbLocationUDCSelected == null)
                {
                    dtbLocationUDCSelected = new DataTable("LocationUDC");
                    dtbLocationUDCSelected.Columns.Add("UDCID", typeof(int));
                    dtbLocationUDCSelected.Columns.Add("Caption", typeof(string));
                    dtbLocationUDCSelected.Columns.Add("UDCValID", typeof(int));
                    dtbLocationUDCSelected.Columns.Add("UDCVal", typeof(string));
                    dtbLocationUDCSelected.Columns.Add("IsDisplay", typeof(int));
                    dtbLocationUDCSelected.PrimaryKey = new DataColumn[] { dtbLocationUDCSelected.Columns["UDCID"], dtbLocationUDCSelected.Columns["Caption"], dtbLocationUDCSelected.Columns["UDCValID"], dtbLocationUDCSelected.Columns["UDCVal"], dtbLocationUDCSelected.Columns["IsDisplay"] };
                }
                dtbSelectedLocationUDC = dtbLocationUDCSelected.Copy();
                dsCodeFilter.Tables.Add(dtbSelectedLocationUDC);
                AddToDataSet(dtbLocationUDCSelected);

                if (dtbRateCodeSelected == null)
                {
                    dtbRateCodeSelected = new DataTable("ServiceRateCode");
                    dtbRateCodeSelected.Columns.Add("ServiceID", typeof(int));
                    dtbRateCodeSelected.Columns.Add("Service", typeof(string));
                    dtbRateCodeSelected.Columns.Add("RateID", typeof(int));
                    dtbRateCodeSelected.Columns.Add("RateCode", typeof(string));
                    dtbRateCodeSelected.Columns.Add("EqualitySearchOptionsID", typeof(int));
                    dtbRateCodeSelected.Columns.Add("DateServiceOn", typeof(DateTime));
                    // The key leaves out EqualitySearchOptionsID and DateServiceOn, so one service
                    // and rate pair can be stored only once.
                    dtbRateCodeSelected.PrimaryKey = new DataColumn[] { dtbRateCodeSelected.Columns["ServiceID"], dtbRateCodeSelected.Columns["Service"], dtbRateCodeSelected.Columns["RateID"], dtbRateCodeSelected.Columns["RateCode"] };
                }
                dtbSelectedRateCode = dtbRateCodeSelected.Copy();
                dsCodeFilter.Tables.Add(dtbSelectedRateCode);
                AddToDataSet(dtbRateCodeSelected);

                if (dtbRevenueClassSelected == null)
                {
                    dtbRevenueClassSelected = new DataTable("tblRevenueClass");
                    dtbRevenueClassSelected.Columns.Add("RevenueClassID", typeof(int));
                    dtbRevenueClassSelected.Columns.Add("RevenueClass", typeof(string));
                    dtbRevenueClassSelected.PrimaryKey = new DataColumn[] { dtbRevenueClassSelected.Columns["RevenueClassID"] };
                }
                dtbSelectedRevenueClass = dtbRevenueClassSelected.Copy();
                dsCodeFilter.Tables.Add(dtbSelectedRevenueClass);
                AddToDataSet(dtbRevenueClassSelected);
            }

        }

        /// <summary>
        /// Publishes the edited working tables, except the per-form active status choice, to the
        /// static master set as copies, so later instances start from them.
        /// </summary>
        private void AddToDataSet(DataSet dtsTables)
        {
            // Skipping the active status table means a new instance starts without it, so
            // GetLimitOptions reports Both, which matches rbtBoth being checked in the designer.
            foreach (DataTable dtbTable in dtsTables.Tables)
            {
                if (dtbTable.TableName == "tblUtilityActiveStatus")
                    continue;
                AddToDataSet(dtbTable.Copy());
            }
        }

        /// <summary>
        /// Replaces a master table by name and repoints the static field with that name to it. The
        /// name comparisons dereference all six static fields, so this needs AddTablesToDataSet to
        /// have created them; a table with any other name is stored but no field follows it.
        /// </summary>
        private void AddToDataSet(DataTable dtbTable)
        {
            if (dtsCodeFilter.Tables.Contains(dtbTable.TableName))
            {
                dtsCodeFilter.Tables.Remove(dtbTable.TableName);
            }
            dtsCodeFilter.Tables.Add(dtbTable);

            if (dtbTable.TableName == dtbCodeFilter.TableName)
            {
                dtbCodeFilter = dtbTable;
            }
            else if (dtbTable.TableName == dtbUtilityStatusSelected.TableName)
            {
                dtbUtilityStatusSelected = dtbTable;
            }
            else if (dtbTable.TableName == dtbCustomerUDCSelected.TableName)
            {
                dtbCustomerUDCSelected = dtbTable;
            }
            else if (dtbTable.TableName == dtbLocationUDCSelected.TableName)
            {
                dtbLocationUDCSelected = dtbTable;
            }
            else if (dtbTable.TableName == dtbRateCodeSelected.TableName)
            {
                dtbRateCodeSelected = dtbTable;
            }
            else if (dtbTable.TableName == dtbRevenueClassSelected.TableName)
            {
                dtbRevenueClassSelected = dtbTable;
            }
        }

        /// <summary>
        /// Both delete buttons follow whether the code filter list has items.
        /// </summary>
        private void EnableDisableDeleteBtns()
        {
            if (lstCodeFilters.Items.Count > 0)
            {
                btnDelete.Enabled = true;
                btnDeleteAll.Enabled = true;
            }
            else
            {
                btnDelete.Enabled = false;
                btnDeleteAll.Enabled = false;
            }
        }

        ///<summary>
        /// This function populates all controls values 
        /// with the corresponding values from the passed dataset.
        ///</summary>
        private void PrePopulateLimitOption(DataSet dsLimitOption)
        {
            // Needs LimitOption (CONST_NAME, CONST_VAL), Cycle, Route, Community and a tblCompany
            // row with CompanyID, AccountNoLength and LocationNoLength. Selected tables start from
            // the static copies of an earlier instance or as empty clones of the full lists.
            DataTable dtbLimitOption = dsLimitOption.Tables["LimitOption"];
            // Setting CompanyID clears the static selections when the company differs from last
            // time.
            CompanyID = Int32.Parse(dsLimitOption.Tables["tblCompany"].Rows[0]["CompanyID"].ToString());
            // Box lengths come from the company settings; the bill group box uses the account
            // length.
            ltgCustomer.TextBoxMaxLength = Int32.Parse(dsLimitOption.Tables["tblCompany"].Rows[0]["AccountNoLength"].ToString());
            ltgLocation.TextBoxMaxLength = Int32.Parse(dsLimitOption.Tables["tblCompany"].Rows[0]["LocationNoLength"].ToString());
            ltgBillGroup.TextBoxMaxLength = Int32.Parse(dsLimitOption.Tables["tblCompany"].Rows[0]["AccountNoLength"].ToString());

            #region LimitOptions
            lcgLimitOptions.ComboBoxDisplayMember = "CONST_NAME";
            lcgLimitOptions.ComboBoxValueMember = "CONST_VAL";

            lcgLimitOptions.ComboBoxDataSource = dtbLimitOption.DefaultView;
            // Called directly, with blnFormLoad set so it does not store the option.
            lcgLimitOptions_ComboBoxSelectedIndexChanged();
            #endregion

            #region Cycle
            dtbCycle = dsLimitOption.Tables["Cycle"];

            // First use only: an empty clone of the full list gives the selection the same
            // columns.
            if (dtbSelectedCycle == null)
            {
                dtbSelectedCycle = dtbCycle.Clone();
            }

            // Keyed on CycleID and renamed tblCycle, the name under which GetLimitOptions emits
            // it; routes follow the same pattern as tblRoute.
            dtbSelectedCycle.PrimaryKey = new System.Data.DataColumn[] { dtbSelectedCycle.Columns["CycleID"] };
            dtbSelectedCycle.TableName = "tblCycle";

            dtbSelectedCycles = dtbSelectedCycle.Copy();
            #endregion

            lstSearchCycles.DisplayMember = "Cycle";
            lstSearchCycles.ValueMember = "CycleID";
            lstSearchCycles.DataSource = dtbSelectedCycles.Copy();


            #region Route
            dtbRoute = dsLimitOption.Tables["Route"];
            if (dtbSelectedRoute == null)
            {
                dtbSelectedRoute = dtbRoute.Clone();
            }
            dtbSelectedRoute.PrimaryKey = new System.Data.DataColumn[] { dtbSelectedRoute.Columns["RouteID"] };
            dtbSelectedRoute.TableName = "tblRoute";

            dtbSelectedRoutes = dtbSelectedRoute.Copy();
            #endregion

            lstSearchRoutes.DisplayMember = "Route";
            lstSearchRoutes.ValueMember = "RouteID";
            lstSearchRoutes.DataSource = dtbSelectedRoutes.Copy();

            #region Community
            dtbCommunity = dsLimitOption.Tables["Community"];
            if (dtbSelectedCommunity == null)
            {
                dtbSelectedCommunity = dtbCommunity.Clone();
            }
            dtbSelectedCommunity.PrimaryKey = new System.Data.DataColumn[] { dtbSelectedCommunity.Columns["PropertyID"] };
            // Communities are emitted under the name tblLocation.
            dtbSelectedCommunity.TableName = "tblLocation";

            // After a company change the remembered communities are dropped.
            if (dtbSelectedCommunity != null && blnClearLimitOption)
            {
                dtbSelectedCommunity.Rows.Clear();
            }

            dtbSelectedCommunities = dtbSelectedCommunity.Copy();
            #endregion

            lstSearchCommunities.DisplayMember = "PropertyName";
            lstSearchCommunities.ValueMember = "PropertyID";
            lstSearchCommunities.DataSource = dtbSelectedCommunities.Copy();

            lstCodeFilters.DisplayMember = "Value";
            lstCodeFilters.ValueMember = "MainID-ID";
            // Binds the list to the master code filter rows; AddTablesToDataSet later points
            // dtbSelectedCodeFilter at the copy inside dsCodeFilter, which ListBoxRefresh binds.
            if (dtbCodeFilter != null)
            {
                if (!IsExcludeEnabled)// rejecting exclude 
                {
                    dtbSelectedCodeFilter = dtbCodeFilter.Clone();
                    foreach (DataRow dr in dtbCodeFilter.Select("Value NOT LIKE '%!%'"))
                    {
                        dtbSelectedCodeFilter.ImportRow(dr);
                    }
                }
                else
                {
                    dtbSelectedCodeFilter = dtbCodeFilter.Copy();
                }
                lstCodeFilters.DataSource = dtbSelectedCodeFilter;
            }

            // dtbCompany pairs the current company ID with the company name from AccessManager.
            dtbCompany = new DataTable("tblCompany");
            dtbCompany.Columns.Add("CompanyID", typeof(int));
            dtbCompany.Columns.Add("Company", typeof(string));
            DataRow drCompany = dtbCompany.NewRow();
            drCompany["CompanyID"] = intCompanyID;
            drCompany["Company"] = AccessManager.Company;
            dtbCompany.Rows.Add(drCompany);
        }

        /// <summary>
        /// Empties the rows of every static master and working code filter table, keeping the
        /// tables and their schemas; tblUtilityActiveStatus is left as it is.
        /// </summary>
        protected void ClearCodeFilter()
        {
            if (dtbUtilityStatusSelected != null)
                dtbUtilityStatusSelected.Rows.Clear();
            if (dtbSelectedUtilityStatus != null)
                dtbSelectedUtilityStatus.Rows.Clear();
            if (dtbCustomerUDCSelected != null)
                dtbCustomerUDCSelected.Rows.Clear();
            if (dtbSelectedCustomerUDC != null)
                dtbSelectedCustomerUDC.Rows.Clear();
            if (dtbLocationUDCSelected != null)
                dtbLocationUDCSelected.Rows.Clear();
            if (dtbSelectedLocationUDC != null)
                dtbSelectedLocationUDC.Rows.Clear();
            if (dtbRateCodeSelected != null)
                dtbRateCodeSelected.Rows.Clear();
            if (dtbSelectedRateCode != null)
                dtbSelectedRateCode.Rows.Clear();
            if (dtbRevenueClassSelected != null)
                dtbRevenueClassSelected.Rows.Clear();
            if (dtbSelectedRevenueClass != null)
                dtbSelectedRevenueClass.Rows.Clear();
            if (dtbCodeFilter != null)
                dtbCodeFilter.Rows.Clear();
            if (dtbSelectedCodeFilter != null)
                dtbSelectedCodeFilter.Rows.Clear();

            EnableDisableDeleteBtns();
        }
        #region - Code filters -

        /// <summary>
        /// Creates the code filter dialog by type name from another assembly and sets its
        /// properties by name, so a rename there breaks this only at run time. The dialog receives
        /// dsCodeFilter itself; on OK, copies of its tables are published to the static master set.
        /// </summary>
        private void btnAdd_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Type.GetType returns null when the assembly or type cannot be found;
                // Activator.CreateInstance then throws, and the catch shows the message.
                Type type = Type.GetType("NORDABEX.UMS.Client.Forms.Common.AddCodeFilters, NORDABEX.UMS.Client.Presentation");
                object o = Activator.CreateInstance(type);

                if (o != null && o is Form)
                {
                    using (NordabexForms.NordabexBaseEditForm codeFilter = (NordabexForms.NordabexBaseEditForm)o)
                    {
                        type.GetProperty("CodeFilter").SetValue(codeFilter, dsCodeFilter, null);
                        type.GetProperty("IsCustomerStatusListActive").SetValue(codeFilter, blnIsCustomerStatusListActive, null);
                        type.GetProperty("IsServiceRateFilterActive").SetValue(codeFilter, blnIsServiceRateFilterActive, null);
                        type.GetProperty("IsExcludeEnabled").SetValue(codeFilter, IsExcludeEnabled);
                        codeFilter.FormParent = this;
                        codeFilter.StartPosition = FormStartPosition.CenterParent;

                        if (codeFilter.ShowDialog(this) == DialogResult.OK)
                        {
                            AddToDataSet(dsCodeFilter);
                        }
                    }
                }
                // The list is rebound to a copy whatever the dialog result, which also raises
                // LimitOptionChanged with dsCodeFilter.
                lstCodeFilters.DataSource = dtbSelectedCodeFilter.Copy();
                EnableDisableDeleteBtns();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// After confirmation, each selected item's MainID picks the detail table and its ID the
        /// rows to drop; then the matching CodeFilter row is found by key. Example: an item with
        /// MainID 2 and ID 15 removes every CustomerUDC row with UDCID 15 from master and working
        /// tables, then the row keyed (2, 15).
        /// </summary>
        private void btnDelete_Click(object sender, System.EventArgs e)
        {
            try
            {
                string strMsg = ResourceHolder.GetMessage("132");
                string strConfirmation = ResourceHolder.GetDeleteTitles(86.ToString());

                if (MessageBox.Show(strMsg, strConfirmation, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // Rows are collected first and removed after the loop, so the selection being
                    // read does not change while the list may be bound straight to
                    // dtbSelectedCodeFilter.
                    object[] objRow = new object[this.lstCodeFilters.SelectedIndices.Count];

                    for (int i = 0; i <= lstCodeFilters.SelectedIndices.Count - 1; i++)
                    {
                        DataRowView drv = (DataRowView)lstCodeFilters.SelectedItems[i];
                        int intID = (int)drv["ID"];
                        int intMainID = (int)drv["MainID"];
                        switch (intMainID)
                        {
                            case UTILITYSTATUS:
                                DeleteCustomerStatus(intID);
                                break;
                            case CUSTOMERUDC:
                                DeleteCustomerUDC(intID);
                                break;
                            case LOCATIONUDC:
                                DeleteLocationUDC(intID);
                                break;
                            case SERVICERATE:
                                DeleteServiceRate(intID);
                                break;
                            case REVENUECLASS:
                                DeleteRevenueClass(intID);
                                break;
                        }
                        DataRow drCodeFilter = dtbSelectedCodeFilter.Rows.Find(new object[] { intMainID, intID });
                        objRow[i] = drCodeFilter;
                    }
                    for (int j = 0; j <= objRow.Length - 1; j++)
                    {
                        dtbSelectedCodeFilter.Rows.Remove((DataRow)objRow[j]);
                    }
                    lstCodeFilters.DataSource = dtbSelectedCodeFilter.Copy();
                    // Publishes a copy of the trimmed display table to the static master.
                    AddToDataSet(dtbSelectedCodeFilter.Copy());
                    EnableDisableDeleteBtns();
                }

            }
            catch (Exception Exception)
            {
                MessageBox.Show(Exception.Message);
            }
        }

        /// <summary>
        /// Clears every code filter table after confirmation and rebinds the list to an empty copy.
        /// </summary>
        private void btnDeleteAll_Click(object sender, System.EventArgs e)
        {
            try
            {
                string strMsg = ResourceHolder.GetMessage("187");
                string strConfirmation = ResourceHolder.GetDeleteTitles(87.ToString());
                if (MessageBox.Show(strMsg, strConfirmation, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    ClearCodeFilter();
                    lstCodeFilters.DataSource = dtbSelectedCodeFilter.Copy();
                    EnableDisableDeleteBtns();
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message);
            }
        }
        /// <summary>
        /// Raised by each radio button whose Checked state changes. The table is created in
        /// dsCodeFilter on first use, emptied on each call, and given one row only when the sender
        /// is a checked Active or Inactive button; Both leaves it empty. Needs dsCodeFilter, so it
        /// depends on PreloadBaseLimitData.
        /// </summary>
        private void utilityActiveStatus_Changed(object sender, EventArgs e)
        {
            RadioButton.NordabexRadioButton nordabexRadioButton = sender as RadioButton.NordabexRadioButton;
            if (!dsCodeFilter.Tables.Contains("tblUtilityActiveStatus"))
            {
                DataTable dtbUtilityActiveStatus = new DataTable("tblUtilityActiveStatus");
                dtbUtilityActiveStatus.Columns.Add("UtilityActiveStatusID", typeof(int));
                dtbUtilityActiveStatus.Columns.Add("UtilityActiveStatus", typeof(string));
                dsCodeFilter.Tables.Add(dtbUtilityActiveStatus);
            }
            dsCodeFilter.Tables["tblUtilityActiveStatus"].Clear();
            if (nordabexRadioButton.Name == "rbtActive" && nordabexRadioButton.Checked)
            {
                DataRow dr = dsCodeFilter.Tables["tblUtilityActiveStatus"].NewRow();
                dr["UtilityActiveStatusID"] = Shared.Models.Common.Limits.UtilityActiveStatus.Active;
                dr["UtilityActiveStatus"] = Shared.Models.Common.Limits.UtilityActiveStatus.Active.ToString();
                dsCodeFilter.Tables["tblUtilityActiveStatus"].Rows.Add(dr);
            }
            else if(nordabexRadioButton.Name == "rbtInactive" && nordabexRadioButton.Checked)
            {
                DataRow dr = dsCodeFilter.Tables["tblUtilityActiveStatus"].NewRow();
                dr["UtilityActiveStatusID"] = Shared.Models.Common.Limits.UtilityActiveStatus.Inactive;
                dr["UtilityActiveStatus"] = Shared.Models.Common.Limits.UtilityActiveStatus.Inactive.ToString();
                dsCodeFilter.Tables["tblUtilityActiveStatus"].Rows.Add(dr);
            }
        }
        #region Delete

        /// <summary>
        /// Clears every selected utility status in both master and working tables, whichever ID is
        /// passed.
        /// </summary>
        private void DeleteCustomerStatus(int ID)
        {
            dtbUtilityStatusSelected.Clear();
            dtbSelectedUtilityStatus.Clear();
        }

        /// <summary>
        /// Removes every row with this UDCID, so all values chosen for that UDC go at once; for
        /// example, ID 15 with two chosen values drops both rows in each table.
        /// </summary>
        private void DeleteCustomerUDC(int ID)
        {
            DataRow[] dr1 = dtbCustomerUDCSelected.Select("UDCID = " + ID.ToString());
            for (int i = 0; i <= dr1.Length - 1; i++)
            {
                dtbCustomerUDCSelected.Rows.Remove(dr1[i]);
            }
            dr1 = dtbSelectedCustomerUDC.Select("UDCID = " + ID.ToString());
            for (int i = 0; i <= dr1.Length - 1; i++)
            {
                dtbSelectedCustomerUDC.Rows.Remove(dr1[i]);
            }
        }

        private void DeleteLocationUDC(int ID)
        {
            DataRow[] dr2 = dtbLocationUDCSelected.Select("UDCID = " + ID.ToString());
            for (int i = 0; i <= dr2.Length - 1; i++)
            {
                dtbLocationUDCSelected.Rows.Remove(dr2[i]);
            }
            dr2 = dtbSelectedLocationUDC.Select("UDCID = " + ID.ToString());
            for (int i = 0; i <= dr2.Length - 1; i++)
            {
                dtbSelectedLocationUDC.Rows.Remove(dr2[i]);
            }
        }
        /// <summary>
        /// Matches on ServiceID, so every rate chosen under that service is removed.
        /// </summary>
        private void DeleteServiceRate(int ID)
        {
            DataRow[] dr3 = dtbRateCodeSelected.Select("ServiceID = " + ID.ToString());
            for (int i = 0; i <= dr3.Length - 1; i++)
            {
                dtbRateCodeSelected.Rows.Remove(dr3[i]);
            }
            dr3 = dtbSelectedRateCode.Select("ServiceID = " + ID.ToString());
            for (int i = 0; i <= dr3.Length - 1; i++)
            {
                dtbSelectedRateCode.Rows.Remove(dr3[i]);
            }
        }

        /// <summary>
        /// Clears every selected revenue class, whichever ID is passed.
        /// </summary>
        private void DeleteRevenueClass(int ID)
        {
            dtbRevenueClassSelected.Clear();
            dtbSelectedRevenueClass.Clear();
        }

        #endregion Delete
        #endregion
        #region Properties

        /// <summary>
        /// Static-backed, so the check compares with the last company set by any instance. Example:
        /// forms for company 3 then 5 clear the static selections and set blnClearLimitOption;
        /// setting 5 again clears nothing.
        /// </summary>
        public int CompanyID
        {
            get
            {
                return intCompanyID;
            }
            set
            {
                if (value != intCompanyID)
                {
                    ClearLimitOption();
                    this.blnClearLimitOption = true;
                }
                intCompanyID = value;
            }
        }

        /// <summary>
        /// Resets the static texts, remembered option and code filters, and empties the static
        /// cycle and route tables; for communities it empties this instance's working table, while
        /// the static community table is emptied later by PrePopulateLimitOption through
        /// blnClearLimitOption.
        /// </summary>
        protected void ClearLimitOption()
        {
            ClearCodeFilter();
            strAccountNo = "";
            strLocationNo = "";
            strBillGroup = "";
            objLimitOption = null;

            if (dtbSelectedCycle != null)
                dtbSelectedCycle.Rows.Clear();
            if (dtbSelectedRoute != null)
                dtbSelectedRoute.Rows.Clear();
            if (dtbSelectedCommunities != null)
                dtbSelectedCommunities.Rows.Clear();
        }
        #endregion

        #region textbox events
        /// <summary>
        /// Each keystroke updates the static text and raises LimitOptionChanged with it; the
        /// customer and location handlers below do the same.
        /// </summary>
        private void ltgBillGroup_TextChanged()
        {
            strBillGroup = ltgBillGroup.TextBoxText;
            if (LimitOptionChanged != null)
                LimitOptionChanged(this, new LimitOptionChangedEventArgs(LimitOptionChangeType.BillGroup, strBillGroup));
        }

        private void ltgCustomer_TextChanged()
        {
            strAccountNo = ltgCustomer.TextBoxText;
            if (LimitOptionChanged != null)
                LimitOptionChanged(this, new LimitOptionChangedEventArgs(LimitOptionChangeType.AccountNo, strAccountNo));
        }

        private void ltgLocation_TextChanged()
        {
            strLocationNo = ltgLocation.TextBoxText;
            if (LimitOptionChanged != null)
                LimitOptionChanged(this, new LimitOptionChangedEventArgs(LimitOptionChangeType.LocationNo, strLocationNo));
        }
        #endregion

        #region "Validation Functions"
        /// <summary>
        /// Checks only the selected option: 2 needs a customer or location, 3 and 4 need at least
        /// one listed route or cycle, and 6 needs a listed community; each failure sets an error on
        /// the control and returns false. The community check does not look at visibility.
        /// </summary>
        public override bool IsValidData()
        {
            bool strFlag = true;
            if (lcgLimitOptions.Visible && ((string)lcgLimitOptions.ComboBoxSelectedValue) == "2")
            {
                if (ltgCustomer.Visible && ltgCustomer.TextBoxText.Trim() == "" && ltgLocation.Visible && ltgLocation.TextBoxText.Trim() == "")
                {
                    string strMsg = ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.MSG_CUSTLOC_CANNOT_BE_EMPTY).ToString();
                    this.SetError(ltgLocation, strMsg);
                    this.SetError(ltgCustomer, strMsg);
                    strFlag = false;
                }
            }
            else if (lcgLimitOptions.Visible && ((string)lcgLimitOptions.ComboBoxSelectedValue) == "3")
            {
                if (lstSearchRoutes.Visible && lstSearchRoutes.Items.Count == 0)
                {
                    string strMsg = ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.MSG_SELECT_ATLEAST_ONE_ROUTE).ToString();
                    this.SetError(lstSearchRoutes, strMsg);
                    SetStatusBarMessage(strMsg);
                    strFlag = false;
                }
            }
            else if (lcgLimitOptions.Visible && ((string)lcgLimitOptions.ComboBoxSelectedValue) == "4")
            {
                if (lstSearchCycles.Visible && lstSearchCycles.Items.Count == 0)
                {
                    string strMsg = ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.MSG_SELECT_ATLEAST_ONE_CYCLE).ToString();
                    this.SetError(lstSearchCycles, strMsg);
                    SetStatusBarMessage(strMsg);
                    strFlag = false;
                }
            }
            else if (((string)lcgLimitOptions.ComboBoxSelectedValue) == "6")
            {
                if (lstSearchCommunities.Items.Count == 0)
                {
                    string strMsg = ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.MSG_SELECT_ATLEAST_ONE_COMMUNITY).ToString();
                    this.SetError(lstSearchCommunities, strMsg);
                    SetStatusBarMessage(strMsg);
                    strFlag = false;
                }
            }
            return strFlag;
        }
        #endregion

        /// <summary>
        /// Maps the list box that got a new source to a change type and data: the code filter list
        /// sends dsCodeFilter, the others send their working selection table rather than the copy
        /// they show. An unknown sender reports CodeFilter with null data.
        /// </summary>
        private void ListBox_DataSourceChanged(object sender, EventArgs e)
        {
            object objData = null;
            LimitOptionChangeType csType = LimitOptionChangeType.CodeFilter;
            if (sender == this.lstCodeFilters)
            {
                objData = dsCodeFilter;
                csType = LimitOptionChangeType.CodeFilter;
            }
            else if (sender == this.lstSearchCycles)
            {
                objData = this.dtbSelectedCycles;
                csType = LimitOptionChangeType.Cycle;
            }
            else if (sender == this.lstSearchRoutes)
            {
                objData = this.dtbSelectedRoutes;
                csType = LimitOptionChangeType.Route;
            }
            else if (sender == this.lstSearchCommunities)
            {
                objData = this.dtbSelectedCommunities;
                csType = LimitOptionChangeType.Community;
            }
            if (LimitOptionChanged != null)
                LimitOptionChanged(this, new LimitOptionChangedEventArgs(csType, objData));
        }

        /// <summary>
        /// Resolves the customer text through ListCustomerInfo, then lists that customer's
        /// locations and reconciles them with the location box. An unknown customer shows a message
        /// and clears the box; a null service result does nothing.
        /// </summary>
        private void ListLocationForCustomer()
        {
            var dtbAccount = WcfFactoryController.Invoke<ICustomer, DataTable>(c => c.ListCustomerInfo(ltgCustomer.TextBoxText, intCompanyID));
            if (dtbAccount != null)
            {
                // Exactly one matching account: the text is normalised to its AccountNo and its ID
                // taken.
                if (dtbAccount.Rows.Count == 1)
                {
                    ltgCustomer.TextBoxText = dtbAccount.Rows[0].Field<string>("AccountNo");
                    this.CustomerID = dtbAccount.Rows[0].Field<int>("CustomerID");

                    dtTemp = WcfFactoryController.Invoke<ICommonUtils, DataTable>(c => c.ListLocationForCustomer(intCompanyID, ltgCustomer.TextBoxText.Trim()));

                    // No locations: with validation off the location is just cleared; otherwise
                    // the customer is rejected with a message.
                    if (dtTemp.Rows.Count == 0)
                    {
                        if (!this.blnValidateLocationForCustomer)
                        {
                            this.LocationID = 0;
                            ltgLocation.TextBoxText = "";
                            return;
                        }

                        this.CustomerID = 0;

                        MessageBox.Show(this, ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.MSG_CUSTOMER_DOESNT_HAVE_UTILITIES),
                            this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        ltgCustomer.Focus();
                        ltgCustomer.TextBoxText = string.Empty;
                    }
                    else if (dtTemp.Rows.Count == 1)
                    {
                        // One location: an empty box takes it; a different entry is cleared or
                        // rejected depending on ValidateLocationForCustomer; a match is stored in
                        // the static texts and enables Clear.
                        DataRow drCustomer = dtTemp.Rows[0];

                        if (ltgLocation.TextBoxText == string.Empty)
                        {
                            ltgLocation.TextBoxText = drCustomer.Field<string>("LocationNo");
                            this.LocationID = drCustomer.Field<int>("LocationID");
                        }
                        else
                        {
                            if (ltgLocation.TextBoxText != drCustomer.Field<string>("LocationNo"))
                            {

                                if (!this.blnValidateLocationForCustomer)
                                {
                                    this.LocationID = 0;
                                    ltgLocation.TextBoxText = "";
                                    return;
                                }
                                MessageBox.Show(this, ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.MSG_CUSTOMER_NOT_ASSOC_WITH_LOC),
                                    this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                ltgCustomer.Focus();
                                ltgCustomer.TextBoxText = string.Empty;
                            }
                            else
                            {
                                strAccountNo = ltgCustomer.TextBoxText;
                                strLocationNo = ltgLocation.TextBoxText;
                                btnClear.Enabled = true;
                            }
                        }
                    }
                    else if (dtTemp.Rows.Count > 1)
                    {
                        // Several locations and an empty box: GetLocationNo lets the user pick
                        // one.
                        if (ltgLocation.TextBoxText == string.Empty)
                        {
                            GetLocationNo(ltgCustomer.TextBoxText);
                            return;
                        }
                        // Otherwise the entered location must equal one row's LocationNo exactly,
                        // untrimmed and case-sensitive. Example: rows L1 and L2 with L2 entered
                        // sets LocationID from the L2 row.
                        DataRow drAccount = dtTemp.Rows.Cast<DataRow>().FirstOrDefault(p => p.Field<string>("LocationNo") == ltgLocation.TextBoxText);

                        if (drAccount == null)
                        {
                            if (!this.blnValidateLocationForCustomer)
                            {
                                this.LocationID = 0;
                                ltgLocation.TextBoxText = "";
                                return;
                            }
                            MessageBox.Show(this, ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.MSG_CUSTOMER_NOT_ASSOC_WITH_LOC),
                                this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            ltgCustomer.Focus();
                            ltgCustomer.TextBoxText = string.Empty;
                        }
                        else
                        {
                            this.LocationID = drAccount.Field<int>("LocationID");
                            strAccountNo = ltgCustomer.TextBoxText;
                            strLocationNo = ltgLocation.TextBoxText;
                            btnClear.Enabled = true;
                        }
                    }
                }
                else
                {
                    this.CustomerID = 0;
                    MessageBox.Show(this, ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.MSG_CUSTOMER_DOES_NOT_EXIST),
                        this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    ltgCustomer.Focus();
                    ltgCustomer.TextBoxText = string.Empty;
                }
            }
        }

        /// <summary>
        /// Mirror of ListLocationForCustomer for a location: resolve it, list its customers and
        /// reconcile with the customer box. There is no branch for a location without customers, so
        /// the customer box is then left as entered.
        /// </summary>
        private void ListCustomerForLocation()
        {
            var dtbLocation = WcfFactoryController.Invoke<ICustomer, DataTable>(c => c.ListLocationInfo(ltgLocation.TextBoxText, intCompanyID));
            if (dtbLocation != null)
            {
                if (dtbLocation.Rows.Count == 1)
                {
                    ltgLocation.TextBoxText = dtbLocation.Rows[0].Field<string>("LocationNo");
                    this.LocationID = dtbLocation.Rows[0].Field<int>("LocationID");

                    dtTemp = WcfFactoryController.Invoke<ICommonUtils, DataTable>(c => c.ListCustomerForLocation(intCompanyID, ltgLocation.TextBoxText.Trim()));

                    // One customer: an empty box takes it; a different account resets CustomerID
                    // and is cleared or rejected depending on ValidateCustomerForLocation.
                    if (dtTemp.Rows.Count == 1)
                    {
                        DataRow drAccount = dtTemp.Rows[0];

                        if (ltgCustomer.TextBoxText == string.Empty)
                        {
                            ltgCustomer.TextBoxText = drAccount.Field<string>("AccountNo");
                            this.CustomerID = drAccount.Field<int>("CustomerID");
                        }
                        else
                        {
                            if (ltgCustomer.TextBoxText != drAccount.Field<string>("AccountNo"))
                            {
                                this.CustomerID = 0;

                                if (!this.blnValidateCustomerForLocation)
                                {
                                    ltgCustomer.TextBoxText = "";
                                    return;
                                }

                                MessageBox.Show(this, ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.MSG_CUSTOMER_NOT_ASSOC_WITH_LOC),
                                    this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                ltgLocation.Focus();
                                ltgLocation.TextBoxText = string.Empty;
                            }
                        }
                    }
                    else if (dtTemp.Rows.Count > 1)
                    {
                        // Several customers and an empty box: GetAccountNo lets the user pick one.
                        if (ltgCustomer.TextBoxText == string.Empty)
                        {
                            GetAccountNo(ltgLocation.TextBoxText);
                            return;
                        }
                        DataRow drAccount = dtTemp.Rows.Cast<DataRow>().FirstOrDefault(p => p.Field<string>("AccountNo") == ltgCustomer.TextBoxText);

                        if (drAccount == null)
                        {
                            this.CustomerID = 0;

                            if (!this.blnValidateCustomerForLocation)
                            {
                                ltgCustomer.TextBoxText = "";
                                return;
                            }
                            MessageBox.Show(this, ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.MSG_CUSTOMER_NOT_ASSOC_WITH_LOC),
                                this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            ltgLocation.Focus();
                            ltgLocation.TextBoxText = string.Empty;
                        }
                        else
                        {
                            this.CustomerID = drAccount.Field<int>("CustomerID");
                            strAccountNo = ltgCustomer.TextBoxText;
                            strLocationNo = ltgLocation.TextBoxText;
                            btnClear.Enabled = true;
                        }
                    }
                }
                else
                {
                    this.LocationID = 0;
                    MessageBox.Show(this, ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.MSG_LOCATION_DOES_NOT_EXIST),
                        this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    ltgLocation.Focus();
                    ltgLocation.TextBoxText = string.Empty;
                }
            }
        }

        /// <summary>
        /// Rebinds the code filter list to the working table and sets whether Clear is enabled for
        /// the selected option. Example: option 2 with no account text but location L1 stored
        /// enables Clear; option 3 enables it only when the route list has items.
        /// </summary>
        private void ListBoxRefresh(object sender, LimitOptionChangedEventArgs e)
        {
            lstCodeFilters.DisplayMember = "Value";
            lstCodeFilters.ValueMember = "MainID-ID";

            lstCodeFilters.DataSource = dtbSelectedCodeFilter;

            if (lcgLimitOptions.ComboBoxSelectedValue != DBNull.Value)
            {
                intSelectedValue = Convert.ToInt32(lcgLimitOptions.ComboBoxSelectedValue);
                switch (intSelectedValue)
                {
                    case 0:
                        break;
                    case 1:		// Whole company
                        btnClear.Enabled = false;
                        break;
                    case 2:		// Customer/Location
                        btnClear.Enabled = strAccountNo != string.Empty || strLocationNo != string.Empty;
                        break;
                    case 3:		// Route
                        btnClear.Enabled = lstSearchRoutes.Items.Count > 0;
                        break;
                    case 4:		// Cycle
                        btnClear.Enabled = lstSearchCycles.Items.Count > 0;
                        break;
                    case 5:		// Bill group
                        btnClear.Enabled = strBillGroup != string.Empty;
                        break;
                    case 6:		// Community
                        btnClear.Enabled = lstSearchCommunities.Items.Count > 0;
                        break;
                }
            }
        }

        /// <summary>
        /// Clears the selection of the current option: the box and static text for
        /// customer/location and bill group, or the static and working tables and list for routes,
        /// cycles and communities. The remembered option is dropped, so the next preload starts at
        /// the first combo row.
        /// </summary>
        private void btnClear_Click(object sender, System.EventArgs e)
        {
            if (lcgLimitOptions.ComboBoxSelectedValue != DBNull.Value)
            {
                btnClear.SelectNextWhenDisabled = false;
                intSelectedValue = Convert.ToInt32(lcgLimitOptions.ComboBoxSelectedValue);
                switch (intSelectedValue)
                {
                    case 1:		// Whole company
                        btnClear.Enabled = false;
                        break;
                    case 2:		// Customer / Location
                        strAccountNo = string.Empty;
                        ltgCustomer.TextBoxText = string.Empty;
                        strLocationNo = string.Empty;
                        intCustomerId = 0;
                        ltgLocation.TextBoxText = string.Empty;
                        ltgLocation.Focus();
                        break;
                    case 3:		// Route
                        if (dtbSelectedRoute != null)
                            dtbSelectedRoute.Rows.Clear();
                        if (dtbSelectedRoutes != null)
                            dtbSelectedRoutes.Rows.Clear();
                        // Setting DataSource to null raises DataSourceChanged, so listeners
                        // receive the now empty working table.
                        lstSearchRoutes.DataSource = null;
                        btnSelectRoutes.Focus();
                        break;
                    case 4:		// Cycle
                        if (dtbSelectedCycle != null)
                            dtbSelectedCycle.Rows.Clear();
                        if (dtbSelectedCycles != null)
                            dtbSelectedCycles.Rows.Clear();
                        lstSearchCycles.DataSource = null;
                        btnSelectCycles.Focus();
                        break;
                    case 5:		// Bill group
                        strBillGroup = string.Empty;
                        ltgBillGroup.TextBoxText = string.Empty;
                        ltgBillGroup.Focus();
                        break;
                    case 6:		// Community
                        if (dtbSelectedCommunity != null)
                            dtbSelectedCommunity.Rows.Clear();
                        if (dtbSelectedCommunities != null)
                            dtbSelectedCommunities.Rows.Clear();
                        lstSearchCommunities.DataSource = null;
                        btnSelectCommunities.Focus();
                        break;
                }
            }
            objLimitOption = null;
        }
        /// <summary>
        /// F6 focuses the customer box and F8 the location box while that group is shown; the key
        /// is still passed to the base form afterwards.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.F6 || keyData == Keys.F8)
                if (grpSearchLocationCustomer.Visible)
                {
                    if (keyData == Keys.F6) //Search Customer
                        ltgCustomer.Focus();
                    else if (keyData == Keys.F8) // Search Location
                        ltgLocation.Focus();
                }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        #region Search Location Customer

        /// <summary>
        /// Search Customer locations
        /// </summary>
        /// <param name="SearchType"></param>
        /// <param name="SearchText"></param>
        /// <param name="OwnerForm"></param>
        /// <returns></returns>
        private CustomerLocationResult SearchCustomerLocation(Shared.Models.Search.SearchType SearchType, string SearchText, IWin32Window OwnerForm)
        {
            // Finds the lookup helper by assembly-qualified name; if missing, it tries loading
            // that library once and looks again, throwing InvalidOperationException if the type or
            // the static SearchCustomerLocation overload is still absent. Callers catch this and
            // show the message.
            Type utilityType = Type.GetType("NORDABEX.UMS.Client.Common.Utilities, NORDABEX.UMS.Client.Presentation");
            if (utilityType == null)
            {
                // Attempt to load NORDABEX.UMS.Client.dll
                try
                {
                    // Load failures are ignored; the second lookup decides.
                    System.AppDomain.CurrentDomain.Load(@"NORDABEX.UMS.Client.dll");
                }
                catch { }

                utilityType = Type.GetType("NORDABEX.UMS.Client.Common.Utilities, NORDABEX.UMS.Client.Presentation");
                if (utilityType == null)
                {
                    throw new InvalidOperationException("UMS Client library has not been loaded");
                }
            }

            MethodInfo method = utilityType.GetMethod("SearchCustomerLocation", BindingFlags.Static | BindingFlags.Public, Type.DefaultBinder, new[] { typeof(Shared.Models.Search.SearchType), typeof(string), typeof(IWin32Window) }, null);
            if (method == null)
            {
                throw new InvalidOperationException("Could not find NORDABEX.UMS.Client.Common.Utilities.SearchCustomerLocation");
            }

            // The result is cast with as, so a null or differently typed return comes back as null
            // and callers leave the boxes alone.
            return method.Invoke(null, new object[] { SearchType, SearchText, OwnerForm }) as CustomerLocationResult;
        }
        #endregion

        /// <summary>
        /// Empty DataSet named LimitOptions, used for the initial field value and when code filters
        /// are excluded.
        /// </summary>
        private static DataSet CreateNewLimitOptionFilter()
        {
            return new DataSet("LimitOptions");
        }
        #endregion Search Location Customer
        #endregion
    }
}
