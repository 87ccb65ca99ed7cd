/*
 * Dialog for editing a set of code filters stored in a DataSet that the caller supplies through
 * CodeFilter. It has four tabs: customer status and customer UDC values, location UDC values,
 * services with an optional rate and service date, and revenue classes. PreLoadData takes the
 * caller's tables of saved choices, fetches the available options through RemoteObjects.Invoke on
 * ICommonUtils, and then rebuilds the on-screen state from the saved choices. Include, Exclude,
 * Add and Remove change the saved-choice tables straight away and rebuild one summary line per UDC
 * or per service. Status and revenue class choices live only in their checked lists until Save
 * copies them back and refills the CodeFilter table with one descriptive row per criterion.
 * Closing with Cancel empties the customer, location and rate tables.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Button;
using NORDABEX.UMS.FWK.UI.CheckedListBox;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.Interfaces;

#endregion

namespace NORDABEX.UMS.Client.Forms.Common
{
	/// <summary>
	/// Filter editor based on NordabexBaseEditForm. It overrides FormLoad, PreLoadData and Save,
	/// and it uses ocgOKCancel, eprValidate and NotifyStateChange from the base form.
	/// </summary>
	public class AddCodeFilters : NordabexBaseEditForm
	{
		#region Private Variables

		private FWK.UI.TabControl.NordabexTabControl tpgAddCodeFilters;
		private FWK.UI.TabPage.NordabexTabPage tpgCustomer;
		private FWK.UI.TabPage.NordabexTabPage tpgServiceAndRates;
		private FWK.UI.GroupBox.NordabexGroupBox grpStatusDetails;
		private FWK.UI.Label.NordabexLabel lblCustomerStatus;

		private FWK.UI.GroupBox.NordabexGroupBox grpCustomerUDCDetails;

		private FWK.UI.TabPage.NordabexTabPage tpgLocation;
		private FWK.UI.GroupBox.NordabexGroupBox grpLocationUDCDetails;
		private FWK.UI.GroupBox.NordabexGroupBox grpServiceDetails;
		private FWK.UI.Label.NordabexLabel lblRateCodes;
		private FWK.UI.GroupBox.NordabexGroupBox grpRevenueClassificationDetails;
		private FWK.UI.Label.NordabexLabel lblRevenueClassification;
		private FWK.UI.CheckedListBox.NordabexCheckedListBox lstRevenueClassification;
		private CheckedListBox lstCustomerStatus;
		private FWK.UI.ListBox.NordabexListBox lstCustomer;
		private FWK.UI.ListBox.NordabexListBox lstCustomerUDC;
		private FWK.UI.CheckedListBox.NordabexCheckedListBox lstCustomerUDCCode;
		private FWK.UI.CheckedListBox.NordabexCheckedListBox lstLocationUDCCode;
		private FWK.UI.ListBox.NordabexListBox lstLocation;
		private FWK.UI.ListBox.NordabexListBox lstLocationUDC;
		private FWK.UI.ListBox.NordabexListBox lstServiceRate;
		private FWK.UI.ListBox.NordabexListBox lstService;
		private FWK.UI.CheckedListBox.NordabexCheckedListBox lstRateCode;
		private FWK.UI.CheckBox.NordabexCheckBox chkAll;
		private FWK.UI.CheckBox.NordabexCheckBox chkAllRev;
		private FWK.UI.Button.NordabexButtonBase btnRemoveCustomer;
		private FWK.UI.Button.NordabexButtonBase btnAddCustomer;
		private FWK.UI.Button.NordabexButtonBase btnExcludeCustomer;
		private FWK.UI.Button.NordabexButtonBase btnRemoveLocation;
		private FWK.UI.Button.NordabexButtonBase btnAddLocation;
		private FWK.UI.Button.NordabexButtonBase btnExcludeLocation;
		private FWK.UI.Button.NordabexButtonBase btnRemoveServiceRate;
		private FWK.UI.Button.NordabexButtonBase btnAddServiceRate;
		private FWK.UI.Label.NordabexLabel lblCustomerUDC;
		private FWK.UI.Label.NordabexLabel lblCustomerUDCVal;
		private FWK.UI.Label.NordabexLabel lblLocationUDC;
		private FWK.UI.Label.NordabexLabel lblLocationUDCVal;
		private FWK.UI.Label.NordabexLabel lblService;
		private FWK.UI.TabPage.NordabexTabPage tpgRevenueClass;
		private FWK.UI.GroupBox.NordabexGroupBox grpServiceOn;
		private FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl ldpDate;
		private FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgWhen;

		/// <summary>
		/// Designer container that owns the components created in InitializeComponent. Dispose
		/// releases it.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// The caller's dataset, taken by reference. It must be set through CodeFilter before
		/// PreLoadData runs, because InitializeCodeFilterTables reads its tables by name.
		/// </summary>
		private DataSet dsFilter;
		/// <summary>
		/// Table inside dsFilter that Save empties and then refills with one text row per
		/// criterion.
		/// </summary>
		private DataTable dtbCodeFilter;

		/// <summary>
		/// dtbUtilityStatus holds the statuses offered by the server. dtbUtilityStatusSelected is
		/// the caller's table of saved statuses, and it is rewritten only in GetCustomerStatus.
		/// </summary>
		private DataTable dtbUtilityStatus;
		private DataTable dtbUtilityStatusSelected;

		/// <summary>
		/// For customer UDCs: the UDCs on offer, the values of the UDC selected right now (replaced
		/// whenever the selection changes), the caller's saved rows with one row per chosen value,
		/// and the summary table with one line per UDC.
		/// </summary>
		private DataTable dtbCustomerUDC;
		private DataTable dtbCustomerUDCCode;
		private DataTable dtbCustomerUDCSelected;
		private DataTable dtbCustomer;
		/// <summary>
		/// Location counterparts of the customer UDC tables above, with the same roles and the same
		/// lifetimes.
		/// </summary>
		private DataTable dtbLocationUDC;
		private DataTable dtbLocationUDCCode;
		private DataTable dtbLocationUDCSelected;
		private DataTable dtbLocation;
		/// <summary>
		/// For services: the services on offer, the rate codes of the selected service, the
		/// caller's saved service and rate rows, and the summary table with one line per service.
		/// </summary>
		private DataTable dtbService;
		private DataTable dtbRateCode;
		private DataTable dtbRateCodeSelected;
		private DataTable dtbServiceRate;
		/// <summary>
		/// Revenue classes on offer, and the caller's saved classes. The saved classes are
		/// rewritten only in GetRevenueClass.
		/// </summary>
		private DataTable dtbRevenueClass;
		private DataTable dtbRevenueClassSelected;
		/// <summary>
		/// Comparison options for the When combo. AddToServiceRate turns IDs 1, 2 and 3 into text.
		/// </summary>
		private DataTable dtbEqualitySearchOption;
		private int intCompanyID;
		/// <summary>
		/// These flags default to true. FormLoad applies them through EnableDisableFilters and
		/// IsExcluded, so a caller must set them before FormLoad to have an effect.
		/// </summary>
		private bool blnIsCustomerStatusActive = true;
		private bool blnIsServiceRateFilterActive = true;
		private bool blnIsExcludeEnabled = true;
		/// <summary>
		/// Makes sure the saved revenue classes are checked again only on the first visit to the
		/// Revenue Class tab.
		/// </summary>
		private bool blnIsRevenueClassTabShown = false;
		/// <summary>
		/// MainID values written into CodeFilter rows. BuidCodeFilter uses the literals 1 and 5 for
		/// status and revenue class, and these match UTILITYSTATUS and REVENUECLASS.
		/// </summary>
		private const int UTILITYSTATUS = 1;
		private const int CUSTOMERUDC = 2;
		private const int LOCATIONUDC = 3;
		private const int SERVICERATE = 4;
		private const int REVENUECLASS = 5;
		/// <summary>
		/// These two boxes decide whether btnAddServiceRate stores the checked rate codes or one
		/// "Any Rate Code" row, and whether it stores the chosen date option or -1.
		/// </summary>
		private FWK.UI.CheckBox.NordabexCheckBox chkFilterByRate;
		private FWK.UI.CheckBox.NordabexCheckBox chkFilterByDate;
		private FWK.UI.Panel.NordabexTableLayoutPanel revenueClassTabLayoutPanel;

		#endregion Private Variables

		#region Constructor

		/// <summary>
		/// Constructor
		/// </summary>
		public AddCodeFilters()
		{
			InitializeComponent();
			// The designer sets these three lists to MultiExtended. Resetting them to One after
			// InitializeComponent gives a single SelectedValue, which the UDC and service handlers
			// cast to int.
			lstCustomerUDC.SelectionMode = SelectionMode.One;
			lstLocationUDC.SelectionMode = SelectionMode.One;
			lstService.SelectionMode = SelectionMode.One;			
		}

		#endregion Constructor

		#region Dispose

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Only the designer container is disposed here. The DataTables are not disposed.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion Dispose

		#region Windows Form Designer generated code

		/// <summary>
		/// Builds the four tabs and wires every handler. Every Include, Exclude and Remove button
		/// starts disabled, and so do the rate code list, the All box and the Service on group.
		/// btnAddServiceRate is the one button that starts enabled.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			tpgAddCodeFilters = new FWK.UI.TabControl.NordabexTabControl(components);
			tpgCustomer = new FWK.UI.TabPage.NordabexTabPage(components);
			grpCustomerUDCDetails = new FWK.UI.GroupBox.NordabexGroupBox(components);
			btnRemoveCustomer = new FWK.UI.Button.NordabexButtonBase();
			btnAddCustomer = new FWK.UI.Button.NordabexButtonBase();
			btnExcludeCustomer = new FWK.UI.Button.NordabexButtonBase();
			lstCustomer = new FWK.UI.ListBox.NordabexListBox(components);
			lstCustomerUDC = new FWK.UI.ListBox.NordabexListBox(components);
			lblCustomerUDC = new FWK.UI.Label.NordabexLabel(components);
			lblCustomerUDCVal = new FWK.UI.Label.NordabexLabel(components);
			lstCustomerUDCCode = new FWK.UI.CheckedListBox.NordabexCheckedListBox(components);
			grpStatusDetails = new FWK.UI.GroupBox.NordabexGroupBox(components);
			lblCustomerStatus = new FWK.UI.Label.NordabexLabel(components);
			lstCustomerStatus = new CheckedListBox();
			tpgLocation = new FWK.UI.TabPage.NordabexTabPage(components);
			grpLocationUDCDetails = new FWK.UI.GroupBox.NordabexGroupBox(components);
			btnRemoveLocation = new FWK.UI.Button.NordabexButtonBase();
			btnAddLocation = new FWK.UI.Button.NordabexButtonBase();
			btnExcludeLocation = new FWK.UI.Button.NordabexButtonBase();
			lstLocation = new FWK.UI.ListBox.NordabexListBox(components);
			lstLocationUDC = new FWK.UI.ListBox.NordabexListBox(components);
			lblLocationUDC = new FWK.UI.Label.NordabexLabel(components);
			lblLocationUDCVal = new FWK.UI.Label.NordabexLabel(components);
			lstLocationUDCCode = new FWK.UI.CheckedListBox.NordabexCheckedListBox(components);
			tpgServiceAndRates = new FWK.UI.TabPage.NordabexTabPage(components);
			grpServiceDetails = new FWK.UI.GroupBox.NordabexGroupBox(components);
			chkFilterByRate = new FWK.UI.CheckBox.NordabexCheckBox(components);
			chkFilterByDate = new FWK.UI.CheckBox.NordabexCheckBox(components);
			btnRemoveServiceRate = new FWK.UI.Button.NordabexButtonBase();
			lstServiceRate = new FWK.UI.ListBox.NordabexListBox(components);
			btnAddServiceRate = new FWK.UI.Button.NordabexButtonBase();
			lblRateCodes = new FWK.UI.Label.NordabexLabel(components);
			lblService = new FWK.UI.Label.NordabexLabel(components);
			lstService = new FWK.UI.ListBox.NordabexListBox(components);
			lstRateCode = new FWK.UI.CheckedListBox.NordabexCheckedListBox(components);
			chkAll = new FWK.UI.CheckBox.NordabexCheckBox(components);
			grpServiceOn = new FWK.UI.GroupBox.NordabexGroupBox(components);
			ldpDate = new FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
			lcgWhen = new FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
			tpgRevenueClass = new FWK.UI.TabPage.NordabexTabPage(components);
			revenueClassTabLayoutPanel = new FWK.UI.Panel.NordabexTableLayoutPanel();
			grpRevenueClassificationDetails = new FWK.UI.GroupBox.NordabexGroupBox(components);
			lstRevenueClassification = new FWK.UI.CheckedListBox.NordabexCheckedListBox(components);
			lblRevenueClassification = new FWK.UI.Label.NordabexLabel(components);
			chkAllRev = new FWK.UI.CheckBox.NordabexCheckBox(components);
			((ISupportInitialize) eprValidate).BeginInit();
			tpgAddCodeFilters.SuspendLayout();
			tpgCustomer.SuspendLayout();
			grpCustomerUDCDetails.SuspendLayout();
			grpStatusDetails.SuspendLayout();
			tpgLocation.SuspendLayout();
			grpLocationUDCDetails.SuspendLayout();
			tpgServiceAndRates.SuspendLayout();
			grpServiceDetails.SuspendLayout();
			grpServiceOn.SuspendLayout();
			tpgRevenueClass.SuspendLayout();
			revenueClassTabLayoutPanel.SuspendLayout();
			grpRevenueClassificationDetails.SuspendLayout();
			SuspendLayout();
			// 
			// ocgOKCancel
			// 
			ocgOKCancel.CancelBtnVisible = true;
			ocgOKCancel.Location = new Point(469, 544);
			ocgOKCancel.TabIndex = 340;
			ocgOKCancel.Tag = "";
			// 
			// tpgAddCodeFilters
			// 
			tpgAddCodeFilters.Controls.Add(tpgCustomer);
			tpgAddCodeFilters.Controls.Add(tpgLocation);
			tpgAddCodeFilters.Controls.Add(tpgServiceAndRates);
			tpgAddCodeFilters.Controls.Add(tpgRevenueClass);
			tpgAddCodeFilters.Location = new Point(10, 10);
			tpgAddCodeFilters.Name = "tpgAddCodeFilters";
			tpgAddCodeFilters.SelectedIndex = 0;
			tpgAddCodeFilters.Size = new Size(614, 519);
			tpgAddCodeFilters.TabIndex = 0;
			tpgAddCodeFilters.Tag = "tpgAddCodeFilters";
			tpgAddCodeFilters.SelectedIndexChanged += new EventHandler(tpgAddCodeFilters_SelectedIndexChanged);
			// 
			// tpgCustomer
			// 
			tpgCustomer.BackgroundImageLayout = ImageLayout.None;
			tpgCustomer.Controls.Add(grpCustomerUDCDetails);
			tpgCustomer.Controls.Add(grpStatusDetails);
			tpgCustomer.Location = new Point(4, 22);
			tpgCustomer.Name = "tpgCustomer";
			tpgCustomer.Size = new Size(606, 493);
			tpgCustomer.TabIndex = 0;
			tpgCustomer.Tag = "tpgCustomer";
			tpgCustomer.Text = "Customer";
			// 
			// grpCustomerUDCDetails
			// 
			grpCustomerUDCDetails.BackgroundImageLayout = ImageLayout.None;
			grpCustomerUDCDetails.Controls.Add(btnRemoveCustomer);
			grpCustomerUDCDetails.Controls.Add(btnAddCustomer);
			grpCustomerUDCDetails.Controls.Add(btnExcludeCustomer);
			grpCustomerUDCDetails.Controls.Add(lstCustomer);
			grpCustomerUDCDetails.Controls.Add(lstCustomerUDC);
			grpCustomerUDCDetails.Controls.Add(lblCustomerUDC);
			grpCustomerUDCDetails.Controls.Add(lblCustomerUDCVal);
			grpCustomerUDCDetails.Controls.Add(lstCustomerUDCCode);
			grpCustomerUDCDetails.Location = new Point(10, 171);
			grpCustomerUDCDetails.Name = "grpCustomerUDCDetails";
			grpCustomerUDCDetails.Size = new Size(586, 312);
			grpCustomerUDCDetails.TabIndex = 40;
			grpCustomerUDCDetails.TabStop = false;
			grpCustomerUDCDetails.Tag = "grpCustomerUDCDetails";
			grpCustomerUDCDetails.Text = "Customer UDC details";
			// 
			// btnRemoveCustomer
			// 
			btnRemoveCustomer.Enabled = false;
			btnRemoveCustomer.Location = new Point(501, 279);
			btnRemoveCustomer.Name = "btnRemoveCustomer";
			btnRemoveCustomer.ParentElement = null;
			btnRemoveCustomer.Size = new Size(75, 23);
			btnRemoveCustomer.TabIndex = 110;
			btnRemoveCustomer.Tag = "btnRemove";
			btnRemoveCustomer.Text = "Remove";
			btnRemoveCustomer.Click += new EventHandler(btnRemoveCustomer_Click);
			// 
			// btnAddCustomer
			// 
			btnAddCustomer.Enabled = false;
			btnAddCustomer.Location = new Point(501, 141);
			btnAddCustomer.Name = "btnAddCustomer";
			btnAddCustomer.ParentElement = null;
			btnAddCustomer.Size = new Size(75, 23);
			btnAddCustomer.TabIndex = 90;
			btnAddCustomer.Tag = "btnInclude";
			btnAddCustomer.Text = "Include";
			btnAddCustomer.Click += new EventHandler(btnAddCustomer_Click);
			// 
			// btnExcludeCustomer
			// 
			btnExcludeCustomer.Enabled = false;
			btnExcludeCustomer.Location = new Point(416, 141);
			btnExcludeCustomer.Name = "btnExcludeCustomer";
			btnExcludeCustomer.ParentElement = null;
			btnExcludeCustomer.Size = new Size(75, 23);
			btnExcludeCustomer.TabIndex = 89;
			btnExcludeCustomer.Tag = "btnExclude";
			btnExcludeCustomer.Text = "Exclude";
			btnExcludeCustomer.Click += new EventHandler(btnExcludeCustomer_Click);
			// 
			// lstCustomer
			// 
			lstCustomer.Location = new Point(10, 174);
			lstCustomer.Name = "lstCustomer";
			lstCustomer.SelectionMode = SelectionMode.MultiExtended;
			lstCustomer.Size = new Size(566, 95);
			lstCustomer.TabIndex = 100;
			lstCustomer.Tag = "lstCustomer";
			lstCustomer.WillNotifyStateChange = true;
			lstCustomer.SelectedIndexChanged += new EventHandler(lstCustomer_SelectedIndexChanged);
			// 
			// lstCustomerUDC
			// 
			lstCustomerUDC.Location = new Point(10, 36);
			lstCustomerUDC.Name = "lstCustomerUDC";
			lstCustomerUDC.ScrollAlwaysVisible = true;
			lstCustomerUDC.SelectionMode = SelectionMode.MultiExtended;
			lstCustomerUDC.Size = new Size(278, 95);
			lstCustomerUDC.TabIndex = 60;
			lstCustomerUDC.Tag = "lstCustomerUDC";
			lstCustomerUDC.WillNotifyStateChange = true;
			lstCustomerUDC.SelectedIndexChanged += new EventHandler(lstCustomerUDC_SelectedIndexChanged);
			// 
			// lblCustomerUDC
			// 
			lblCustomerUDC.IsLabelFromResource = true;
			lblCustomerUDC.Location = new Point(10, 20);
			lblCustomerUDC.Name = "lblCustomerUDC";
			lblCustomerUDC.Size = new Size(85, 13);
			lblCustomerUDC.TabIndex = 50;
			lblCustomerUDC.Tag = "lblCustomerUDC";
			lblCustomerUDC.Text = "Customer UDCs:";
			// 
			// lblCustomerUDCVal
			// 
			lblCustomerUDCVal.IsLabelFromResource = true;
			lblCustomerUDCVal.Location = new Point(298, 20);
			lblCustomerUDCVal.Name = "lblCustomerUDCVal";
			lblCustomerUDCVal.Size = new Size(65, 13);
			lblCustomerUDCVal.TabIndex = 70;
			lblCustomerUDCVal.Tag = "lblCustomerUDCVal";
			lblCustomerUDCVal.Text = "UDC codes:";
			// 
			// lstCustomerUDCCode
			// 
			lstCustomerUDCCode.CheckMember = null;
			lstCustomerUDCCode.CheckOnClick = true;
			lstCustomerUDCCode.Location = new Point(298, 36);
			lstCustomerUDCCode.Name = "lstCustomerUDCCode";
			lstCustomerUDCCode.ScrollAlwaysVisible = true;
			lstCustomerUDCCode.Size = new Size(278, 94);
			lstCustomerUDCCode.TabIndex = 80;
			lstCustomerUDCCode.Tag = "lstCustomerUDCVal";
			lstCustomerUDCCode.ItemCheck += new ItemCheckEventHandler(lstCustomerUDCCode_ItemCheck);
			// 
			// grpStatusDetails
			// 
			grpStatusDetails.BackgroundImageLayout = ImageLayout.None;
			grpStatusDetails.Controls.Add(lblCustomerStatus);
			grpStatusDetails.Controls.Add(lstCustomerStatus);
			grpStatusDetails.Location = new Point(10, 20);
			grpStatusDetails.Name = "grpStatusDetails";
			grpStatusDetails.Size = new Size(586, 141);
			grpStatusDetails.TabIndex = 10;
			grpStatusDetails.TabStop = false;
			grpStatusDetails.Tag = "grpStatusDetails";
			grpStatusDetails.Text = "Status details";
			// 
			// lblCustomerStatus
			// 
			lblCustomerStatus.IsLabelFromResource = true;
			lblCustomerStatus.Location = new Point(10, 20);
			lblCustomerStatus.Name = "lblCustomerStatus";
			lblCustomerStatus.Size = new Size(85, 13);
			lblCustomerStatus.TabIndex = 20;
			lblCustomerStatus.Tag = "lblCustomerStatus";
			lblCustomerStatus.Text = "Customer status:";
			// 
			// lstCustomerStatus
			// 
			lstCustomerStatus.CheckOnClick = true;
			lstCustomerStatus.Location = new Point(14, 37);
			lstCustomerStatus.Name = "lstCustomerStatus";
			lstCustomerStatus.Size = new Size(278, 94);
			lstCustomerStatus.TabIndex = 30;
			lstCustomerStatus.Tag = "lstCustomerStatus";
			lstCustomerStatus.ItemCheck += new ItemCheckEventHandler(lstCustomerStatus_ItemCheck);
			// 
			// tpgLocation
			// 
			tpgLocation.BackgroundImageLayout = ImageLayout.None;
			tpgLocation.Controls.Add(grpLocationUDCDetails);
			tpgLocation.Location = new Point(4, 25);
			tpgLocation.Name = "tpgLocation";
			tpgLocation.Size = new Size(606, 490);
			tpgLocation.TabIndex = 1;
			tpgLocation.Tag = "tpgLocation";
			tpgLocation.Text = "Location";
			// 
			// grpLocationUDCDetails
			// 
			grpLocationUDCDetails.BackgroundImageLayout = ImageLayout.None;
			grpLocationUDCDetails.Controls.Add(btnRemoveLocation);
			grpLocationUDCDetails.Controls.Add(btnAddLocation);
			grpLocationUDCDetails.Controls.Add(btnExcludeLocation);
			grpLocationUDCDetails.Controls.Add(lstLocation);
			grpLocationUDCDetails.Controls.Add(lstLocationUDC);
			grpLocationUDCDetails.Controls.Add(lblLocationUDC);
			grpLocationUDCDetails.Controls.Add(lblLocationUDCVal);
			grpLocationUDCDetails.Controls.Add(lstLocationUDCCode);
			grpLocationUDCDetails.Location = new Point(10, 20);
			grpLocationUDCDetails.Name = "grpLocationUDCDetails";
			grpLocationUDCDetails.Size = new Size(586, 312);
			grpLocationUDCDetails.TabIndex = 120;
			grpLocationUDCDetails.TabStop = false;
			grpLocationUDCDetails.Tag = "grpLocationUDCDetails";
			grpLocationUDCDetails.Text = "Location UDC details";
			// 
			// btnRemoveLocation
			// 
			btnRemoveLocation.Enabled = false;
			btnRemoveLocation.Location = new Point(501, 279);
			btnRemoveLocation.Name = "btnRemoveLocation";
			btnRemoveLocation.ParentElement = null;
			btnRemoveLocation.Size = new Size(75, 23);
			btnRemoveLocation.TabIndex = 190;
			btnRemoveLocation.Tag = "btnRemove";
			btnRemoveLocation.Text = "Remove";
			btnRemoveLocation.Click += new EventHandler(btnRemoveLocation_Click);
			// 
			// btnAddLocation
			// 
			btnAddLocation.Enabled = false;
			btnAddLocation.Location = new Point(501, 141);
			btnAddLocation.Name = "btnAddLocation";
			btnAddLocation.ParentElement = null;
			btnAddLocation.Size = new Size(75, 23);
			btnAddLocation.TabIndex = 170;
			btnAddLocation.Tag = "btnInclude";
			btnAddLocation.Text = "Include";
			btnAddLocation.Click += new EventHandler(btnAddLocation_Click);
			// 
			// btnExcludeLocation
			// 
			btnExcludeLocation.Enabled = false;
			btnExcludeLocation.Location = new Point(416, 141);
			btnExcludeLocation.Name = "btnExcludeLocation";
			btnExcludeLocation.ParentElement = null;
			btnExcludeLocation.Size = new Size(75, 23);
			btnExcludeLocation.TabIndex = 169;
			btnExcludeLocation.Tag = "btnExclude";
			btnExcludeLocation.Text = "Exclude";
			btnExcludeLocation.Click += new EventHandler(btnExcludeLocation_Click);
			// 
			// lstLocation
			// 
			lstLocation.Location = new Point(10, 174);
			lstLocation.Name = "lstLocation";
			lstLocation.ScrollAlwaysVisible = true;
			lstLocation.SelectionMode = SelectionMode.MultiExtended;
			lstLocation.Size = new Size(566, 95);
			lstLocation.TabIndex = 180;
			lstLocation.Tag = "lstLocation";
			lstLocation.WillNotifyStateChange = true;
			lstLocation.SelectedIndexChanged += new EventHandler(lstLocation_SelectedIndexChanged);
			// 
			// lstLocationUDC
			// 
			lstLocationUDC.Location = new Point(10, 36);
			lstLocationUDC.Name = "lstLocationUDC";
			lstLocationUDC.ScrollAlwaysVisible = true;
			lstLocationUDC.SelectionMode = SelectionMode.MultiExtended;
			lstLocationUDC.Size = new Size(278, 95);
			lstLocationUDC.TabIndex = 140;
			lstLocationUDC.Tag = "lstLocationUDC";
			lstLocationUDC.WillNotifyStateChange = true;
			lstLocationUDC.SelectedIndexChanged += new EventHandler(lstLocationUDC_SelectedIndexChanged);
			// 
			// lblLocationUDC
			// 
			lblLocationUDC.IsLabelFromResource = true;
			lblLocationUDC.Location = new Point(10, 20);
			lblLocationUDC.Name = "lblLocationUDC";
			lblLocationUDC.Size = new Size(82, 13);
			lblLocationUDC.TabIndex = 130;
			lblLocationUDC.Tag = "lblLocationUDC";
			lblLocationUDC.Text = "Location UDCs:";
			// 
			// lblLocationUDCVal
			// 
			lblLocationUDCVal.IsLabelFromResource = true;
			lblLocationUDCVal.Location = new Point(298, 20);
			lblLocationUDCVal.Name = "lblLocationUDCVal";
			lblLocationUDCVal.Size = new Size(65, 13);
			lblLocationUDCVal.TabIndex = 150;
			lblLocationUDCVal.Tag = "lblLocationUDCVal";
			lblLocationUDCVal.Text = "UDC codes:";
			// 
			// lstLocationUDCCode
			// 
			lstLocationUDCCode.CheckMember = null;
			lstLocationUDCCode.CheckOnClick = true;
			lstLocationUDCCode.Location = new Point(299, 40);
			lstLocationUDCCode.Name = "lstLocationUDCCode";
			lstLocationUDCCode.ScrollAlwaysVisible = true;
			lstLocationUDCCode.Size = new Size(278, 94);
			lstLocationUDCCode.TabIndex = 160;
			lstLocationUDCCode.Tag = "lstLocationUDCVal";
			lstLocationUDCCode.ItemCheck += new ItemCheckEventHandler(lstLocationUDCCode_ItemCheck);
			// 
			// tpgServiceAndRates
			// 
			tpgServiceAndRates.BackgroundImageLayout = ImageLayout.None;
			tpgServiceAndRates.Controls.Add(grpServiceDetails);
			tpgServiceAndRates.Location = new Point(4, 25);
			tpgServiceAndRates.Name = "tpgServiceAndRates";
			tpgServiceAndRates.Size = new Size(606, 490);
			tpgServiceAndRates.TabIndex = 2;
			tpgServiceAndRates.Tag = "tpgServiceAndRates";
			tpgServiceAndRates.Text = "Service and Rates";
			// 
			// grpServiceDetails
			// 
			grpServiceDetails.BackgroundImageLayout = ImageLayout.None;
			grpServiceDetails.Controls.Add(chkFilterByRate);
			grpServiceDetails.Controls.Add(chkFilterByDate);
			grpServiceDetails.Controls.Add(btnRemoveServiceRate);
			grpServiceDetails.Controls.Add(lstServiceRate);
			grpServiceDetails.Controls.Add(btnAddServiceRate);
			grpServiceDetails.Controls.Add(lblRateCodes);
			grpServiceDetails.Controls.Add(lblService);
			grpServiceDetails.Controls.Add(lstService);
			grpServiceDetails.Controls.Add(lstRateCode);
			grpServiceDetails.Controls.Add(chkAll);
			grpServiceDetails.Controls.Add(grpServiceOn);
			grpServiceDetails.Location = new Point(10, 20);
			grpServiceDetails.Name = "grpServiceDetails";
			grpServiceDetails.Size = new Size(586, 470);
			grpServiceDetails.TabIndex = 200;
			grpServiceDetails.TabStop = false;
			grpServiceDetails.Tag = "grpServiceDetails";
			grpServiceDetails.Text = "Service details";
			// 
			// chkFilterByRate
			// 
			chkFilterByRate.AutoSize = true;
			chkFilterByRate.FlatStyle = FlatStyle.System;
			chkFilterByRate.Location = new Point(445, 15);
			chkFilterByRate.Name = "chkFilterByRate";
			chkFilterByRate.Size = new Size(95, 18);
			chkFilterByRate.TabIndex = 301;
			chkFilterByRate.Text = "Filter By Rate";
			chkFilterByRate.UseVisualStyleBackColor = false;
			chkFilterByRate.CheckedChanged += new EventHandler(chkFilterOnRate_CheckedChanged);
			// 
			// chkFilterByDate
			// 
			chkFilterByDate.AutoSize = true;
			chkFilterByDate.FlatStyle = FlatStyle.System;
			chkFilterByDate.Location = new Point(445, 205);
			chkFilterByDate.Name = "chkFilterByDate";
			chkFilterByDate.Size = new Size(95, 18);
			chkFilterByDate.TabIndex = 301;
			chkFilterByDate.Text = "Filter By Date";
			chkFilterByDate.UseVisualStyleBackColor = false;
			chkFilterByDate.CheckedChanged += new EventHandler(chkFilterOnDate_CheckedChanged);
			// 
			// btnRemoveServiceRate
			// 
			btnRemoveServiceRate.Enabled = false;
			btnRemoveServiceRate.Location = new Point(505, 441);
			btnRemoveServiceRate.Name = "btnRemoveServiceRate";
			btnRemoveServiceRate.ParentElement = null;
			btnRemoveServiceRate.Size = new Size(75, 23);
			btnRemoveServiceRate.TabIndex = 300;
			btnRemoveServiceRate.Tag = "btnRemove";
			btnRemoveServiceRate.Text = "Remove";
			btnRemoveServiceRate.Click += new EventHandler(btnRemoveServiceRate_Click);
			// 
			// lstServiceRate
			// 
			lstServiceRate.Location = new Point(10, 340);
			lstServiceRate.Name = "lstServiceRate";
			lstServiceRate.ScrollAlwaysVisible = true;
			lstServiceRate.SelectionMode = SelectionMode.MultiExtended;
			lstServiceRate.Size = new Size(566, 95);
			lstServiceRate.TabIndex = 290;
			lstServiceRate.Tag = "lstServiceRate";
			lstServiceRate.WillNotifyStateChange = true;
			lstServiceRate.SelectedIndexChanged += new EventHandler(lstServiceRate_SelectedIndexChanged);
			// 
			// btnAddServiceRate
			// 
			btnAddServiceRate.Location = new Point(505, 311);
			btnAddServiceRate.Name = "btnAddServiceRate";
			btnAddServiceRate.ParentElement = null;
			btnAddServiceRate.Size = new Size(75, 23);
			btnAddServiceRate.TabIndex = 280;
			btnAddServiceRate.Tag = "btnAdd";
			btnAddServiceRate.Text = "Add";
			btnAddServiceRate.Click += new EventHandler(btnAddServiceRate_Click);
			// 
			// lblRateCodes
			// 
			lblRateCodes.IsLabelFromResource = true;
			lblRateCodes.Location = new Point(298, 17);
			lblRateCodes.Name = "lblRateCodes";
			lblRateCodes.Size = new Size(70, 13);
			lblRateCodes.TabIndex = 230;
			lblRateCodes.Tag = "lblRateCodes";
			lblRateCodes.Text = "Rate code/s:";
			// 
			// lblService
			// 
			lblService.IsLabelFromResource = true;
			lblService.Location = new Point(10, 20);
			lblService.Name = "lblService";
			lblService.Size = new Size(46, 13);
			lblService.TabIndex = 210;
			lblService.Tag = "lblService";
			lblService.Text = "Service:";
			// 
			// lstService
			// 
			lstService.Location = new Point(10, 36);
			lstService.Name = "lstService";
			lstService.ScrollAlwaysVisible = true;
			lstService.SelectionMode = SelectionMode.MultiExtended;
			lstService.Size = new Size(278, 251);
			lstService.TabIndex = 220;
			lstService.Tag = "lstService";
			lstService.WillNotifyStateChange = true;
			lstService.SelectedIndexChanged += new EventHandler(lstService_SelectedIndexChanged);
			// 
			// lstRateCode
			// 
			lstRateCode.CheckMember = null;
			lstRateCode.CheckOnClick = true;
			lstRateCode.Enabled = false;
			lstRateCode.Location = new Point(298, 36);
			lstRateCode.Name = "lstRateCode";
			lstRateCode.ScrollAlwaysVisible = true;
			lstRateCode.Size = new Size(278, 139);
			lstRateCode.TabIndex = 240;
			lstRateCode.Tag = "lstRateCode";
			lstRateCode.ItemCheck += new ItemCheckEventHandler(lstRateCode_ItemCheck);
			// 
			// chkAll
			// 
			chkAll.AutoSize = true;
			chkAll.Enabled = false;
			chkAll.FlatStyle = FlatStyle.System;
			chkAll.Location = new Point(301, 178);
			chkAll.Name = "chkAll";
			chkAll.Size = new Size(43, 18);
			chkAll.TabIndex = 0;
			chkAll.Tag = "chkAll";
			chkAll.Text = "All";
			chkAll.UseVisualStyleBackColor = true;
			chkAll.CheckedChanged += new EventHandler(chkBox_CheckedChanged);
			// 
			// grpServiceOn
			// 
			grpServiceOn.BackgroundImageLayout = ImageLayout.None;
			grpServiceOn.Controls.Add(ldpDate);
			grpServiceOn.Controls.Add(lcgWhen);
			grpServiceOn.Enabled = false;
			grpServiceOn.Location = new Point(298, 206);
			grpServiceOn.Name = "grpServiceOn";
			grpServiceOn.Size = new Size(278, 81);
			grpServiceOn.TabIndex = 250;
			grpServiceOn.TabStop = false;
			grpServiceOn.Tag = "grpServiceOn";
			grpServiceOn.Text = "Service on";
			// 
			// ldpDate
			// 
			ldpDate.DatePickerCustomFormat = "M/d/yyyy";
			ldpDate.DatePickerFormat = DateTimePickerFormat.Short;
			ldpDate.DatePickerValue = new DateTime(2003, 10, 9, 0, 0, 0, 0);
			ldpDate.LabelText = "Date:";
			ldpDate.Location = new Point(118, 25);
			ldpDate.Name = "ldpDate";
			ldpDate.Operator = FWK.UI.ValidationCompareOperator.None;
			ldpDate.Size = new Size(139, 36);
			ldpDate.TabIndex = 270;
			ldpDate.Tag = "ldpDate";
			// 
			// lcgWhen
			// 
			lcgWhen.AddBlankRow = false;
			lcgWhen.ComboBoxCausesValidation = true;
			lcgWhen.ComboBoxDataSource = null;
			lcgWhen.ComboBoxDescriptionMember = "";
			lcgWhen.ComboBoxDisplayMember = "";
			lcgWhen.ComboBoxEnabled = true;
			lcgWhen.ComboBoxItemHeight = 13;
			lcgWhen.ComboBoxMaxDropDownItems = 8;
			lcgWhen.ComboBoxMaxLength = 0;
			lcgWhen.ComboBoxSelectedIndex = -1;
			lcgWhen.ComboBoxSelectedItem = null;
			lcgWhen.ComboBoxSelectedText = "";
			lcgWhen.ComboBoxSelectedValue = null;
			lcgWhen.ComboBoxShowDescription = false;
			lcgWhen.ComboBoxSorted = false;
			lcgWhen.ComboBoxTabIndex = 2;
			lcgWhen.ComboBoxText = "";
			lcgWhen.ComboBoxValueMember = "";
			lcgWhen.ComboBoxWidth = 90;
			lcgWhen.IsRequired = false;
			lcgWhen.LabelAlign = FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Top;
			lcgWhen.LabelTabIndex = 0;
			lcgWhen.LabelText = "When:";
			lcgWhen.LabelWidth = 39;
			lcgWhen.Location = new Point(6, 24);
			lcgWhen.Name = "lcgWhen";
			lcgWhen.SelectedValue = null;
			lcgWhen.Size = new Size(106, 37);
			lcgWhen.TabIndex = 260;
			lcgWhen.Tag = "lcgWhen";
			lcgWhen.ViewEnabled = false;
			// 
			// tpgRevenueClass
			// 
			tpgRevenueClass.BackgroundImageLayout = ImageLayout.None;
			tpgRevenueClass.Controls.Add(revenueClassTabLayoutPanel);
			tpgRevenueClass.Location = new Point(4, 22);
			tpgRevenueClass.Name = "tpgRevenueClass";
			tpgRevenueClass.Size = new Size(606, 493);
			tpgRevenueClass.TabIndex = 3;
			tpgRevenueClass.Tag = "tpgRevenueClass";
			tpgRevenueClass.Text = "Revenue Class";
			// 
			// revenueClassTabLayoutPanel
			// 
			revenueClassTabLayoutPanel.ColumnCount = 2;
			revenueClassTabLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 65.67657F));
			revenueClassTabLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 34.32343F));
			revenueClassTabLayoutPanel.Controls.Add(grpRevenueClassificationDetails, 0, 0);
			revenueClassTabLayoutPanel.Controls.Add(chkAllRev, 0, 1);
			revenueClassTabLayoutPanel.Dock = DockStyle.Fill;
			revenueClassTabLayoutPanel.Location = new Point(0, 0);
			revenueClassTabLayoutPanel.Name = "revenueClassTabLayoutPanel";
			revenueClassTabLayoutPanel.RowCount = 2;
			revenueClassTabLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 79.71603F));
			revenueClassTabLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 20.28398F));
			revenueClassTabLayoutPanel.Size = new Size(606, 493);
			revenueClassTabLayoutPanel.TabIndex = 311;
			// 
			// grpRevenueClassificationDetails
			// 
			grpRevenueClassificationDetails.BackgroundImageLayout = ImageLayout.None;
			grpRevenueClassificationDetails.Controls.Add(lstRevenueClassification);
			grpRevenueClassificationDetails.Controls.Add(lblRevenueClassification);
			grpRevenueClassificationDetails.Dock = DockStyle.Fill;
			grpRevenueClassificationDetails.Location = new Point(3, 3);
			grpRevenueClassificationDetails.Name = "grpRevenueClassificationDetails";
			grpRevenueClassificationDetails.Size = new Size(391, 386);
			grpRevenueClassificationDetails.TabIndex = 310;
			grpRevenueClassificationDetails.TabStop = false;
			grpRevenueClassificationDetails.Tag = "grpRevenueClassificationDetails";
			grpRevenueClassificationDetails.Text = "Revenue classification details";
			// 
			// lstRevenueClassification
			// 
			lstRevenueClassification.CheckMember = null;
			lstRevenueClassification.CheckOnClick = true;
			lstRevenueClassification.Dock = DockStyle.Fill;
			lstRevenueClassification.Location = new Point(3, 16);
			lstRevenueClassification.Name = "lstRevenueClassification";
			lstRevenueClassification.ScrollAlwaysVisible = true;
			lstRevenueClassification.Size = new Size(385, 367);
			lstRevenueClassification.TabIndex = 330;
			lstRevenueClassification.Tag = "lstRevenueClassification";
			lstRevenueClassification.ItemCheck += new ItemCheckEventHandler(lstRevenueClassification_ItemCheck);
			// 
			// lblRevenueClassification
			// 
			lblRevenueClassification.IsLabelFromResource = true;
			lblRevenueClassification.Location = new Point(10, 20);
			lblRevenueClassification.Name = "lblRevenueClassification";
			lblRevenueClassification.Size = new Size(0, 13);
			lblRevenueClassification.TabIndex = 320;
			lblRevenueClassification.Tag = "lblRevenueClassification";
			// 
			// chkAllRev
			// 
			chkAllRev.AutoSize = true;
			chkAllRev.Dock = DockStyle.Top;
			chkAllRev.FlatStyle = FlatStyle.System;
			chkAllRev.Location = new Point(20, 402);
			chkAllRev.Margin = new Padding(20, 10, 20, 20);
			chkAllRev.Name = "chkAllRev";
			chkAllRev.Size = new Size(357, 18);
			chkAllRev.TabIndex = 331;
			chkAllRev.Tag = "chkAllRev";
			chkAllRev.Text = "All";
			chkAllRev.UseVisualStyleBackColor = true;
			chkAllRev.CheckedChanged += new EventHandler(chkBox_CheckedChanged);
			// 
			// AddCodeFilters
			// 
			AutoScaleBaseSize = new Size(5, 13);
			ClientSize = new Size(634, 574);
			Controls.Add(tpgAddCodeFilters);
			Name = "AddCodeFilters";
			StartPosition = FormStartPosition.CenterScreen;
			Tag = "AddCodeFilters";
			Text = "Add Code Filters";
			Controls.SetChildIndex(tpgAddCodeFilters, 0);
			Controls.SetChildIndex(ocgOKCancel, 0);
			((ISupportInitialize) eprValidate).EndInit();
			tpgAddCodeFilters.ResumeLayout(false);
			tpgCustomer.ResumeLayout(false);
			grpCustomerUDCDetails.ResumeLayout(false);
			grpCustomerUDCDetails.PerformLayout();
			grpStatusDetails.ResumeLayout(false);
			grpStatusDetails.PerformLayout();
			tpgLocation.ResumeLayout(false);
			grpLocationUDCDetails.ResumeLayout(false);
			grpLocationUDCDetails.PerformLayout();
			tpgServiceAndRates.ResumeLayout(false);
			grpServiceDetails.ResumeLayout(false);
			grpServiceDetails.PerformLayout();
			grpServiceOn.ResumeLayout(false);
			tpgRevenueClass.ResumeLayout(false);
			revenueClassTabLayoutPanel.ResumeLayout(false);
			revenueClassTabLayoutPanel.PerformLayout();
			grpRevenueClassificationDetails.ResumeLayout(false);
			grpRevenueClassificationDetails.PerformLayout();
			ResumeLayout(false);
		}

		#endregion Windows Form Designer generated code

		#region Properties

		/// <summary>
		/// property to get and set the code filter dataset
		/// </summary>
		public DataSet CodeFilter
		{
			// The dataset is held by reference. The saved-choice tables taken from it are edited
			// in place, so the changes land in the caller's own DataSet.
			set
			{
				dsFilter = value;
			}
			get
			{
				return dsFilter;
			}
		}

		/// <summary>
		/// Read only by EnableDisableFilters. When it is false the status list is disabled, so
		/// saved statuses still show as checked but cannot be changed.
		/// </summary>
		public bool IsCustomerStatusListActive
		{
			set { blnIsCustomerStatusActive = value; }
			get { return blnIsCustomerStatusActive; }
		}

		/// <summary>
		/// When this is false, both IsExcluded overloads keep the Exclude buttons hidden or
		/// disabled, whatever value they are given.
		/// </summary>
		public bool IsExcludeEnabled
		{
			set { blnIsExcludeEnabled = value; }
			get { return blnIsExcludeEnabled; }
		}

		/// <summary>
		/// Controls visibility only. When exclusion is allowed, showit shows or hides both Exclude
		/// buttons. When it is not allowed, the buttons are hidden and also disabled.
		/// </summary>
		public void IsExcluded(bool showit)
		{
			if (IsExcludeEnabled)
			{
				btnExcludeCustomer.Visible = showit;
				btnExcludeLocation.Visible = showit;
			}
			else
			{
				btnExcludeCustomer.Visible = false;
				btnExcludeLocation.Visible = false;
				btnExcludeCustomer.Enabled = false;
				btnExcludeLocation.Enabled = false;
			}
		}

		/// <summary>
		/// Controls only the enabled state. The ItemCheck and selection handlers pass the Exclude
		/// buttons here every time they switch Include, so Exclude follows Include unless exclusion
		/// is turned off.
		/// </summary>
		public void IsExcluded(FWK.UI.Button.NordabexButtonBase ctrl, bool showit)
		{
			if (IsExcludeEnabled)
			{
				ctrl.Enabled = showit;
			}
			else
			{
				ctrl.Enabled = false;
			}
		}

		/// <summary>
		/// Read by EnableDisableFilters to enable or disable the Service and Rates tab and
		/// btnAddServiceRate.
		/// </summary>
		public bool IsServiceRateFilterActive
		{
			set { blnIsServiceRateFilterActive = value; }
			get { return blnIsServiceRateFilterActive; }
		}

		#endregion Properties

		#region Event Handler

		/// <summary>
		/// Handle the Form Load events
		/// </summary>
		public override void FormLoad()
		{
			try
			{
				// The company ID is only stored here. PreLoadData reads AccessManager.CompanyID
				// again itself.
				intCompanyID = AccessManager.CompanyID;
				// Every session starts with today's date. btnAddServiceRate also uses today when
				// no date filter is set.
				ldpDate.DatePickerValue = DateTime.Today;
				btnAddCustomer.Enabled = false;
				btnExcludeCustomer.Enabled = false;
				btnAddLocation.Enabled = false;
				btnExcludeLocation.Enabled = false;
				// This needs at least one status in the list. With an empty list, setting index 0
				// throws ArgumentOutOfRangeException, which the general catch below shows as a
				// message.
				lstCustomerStatus.SelectedIndex = 0;
				if (lstRevenueClassification.Items.Count > 0)
				{
					lstRevenueClassification.SelectedIndex = 0;
					// If every revenue class is already checked, the All box is ticked. That
					// raises chkBox_CheckedChanged, which finds every item already checked and
					// changes nothing.
					if (lstRevenueClassification.CheckedItems.Count == lstRevenueClassification.Items.Count)
					{
						chkAllRev.Checked = true;
					}
				}
				// The activity flags are applied before the Exclude buttons are set up, so
				// callers' settings decide what the user can touch.
				EnableDisableFilters();
				IsExcluded(IsExcludeEnabled);
			}
			catch (FacadeException facadeException)
			{
				MessageBox.Show(this, facadeException.Message, Text, MessageBoxButtons.OK,
					MessageBoxIcon.Error);
			}
			catch (Exception exception)
			{
				MessageBox.Show(this,
					CustomMessage.Get(exception,
						Utils.Enumerations.ErrorType.ExceptionMessage), Text, MessageBoxButtons.OK,
					MessageBoxIcon.Error);
			}
		}

		#region Preload, Save, Close

		public override bool PreLoadData()
		{
			try
			{
				// WillNotifyStateChange is switched off on every list box before the tables are
				// loaded and bound.
				lstCustomer.WillNotifyStateChange = false;
				lstCustomerUDC.WillNotifyStateChange = false;
				lstCustomerUDCCode.WillNotifyStateChange = false;
				lstLocation.WillNotifyStateChange = false;
				lstLocationUDC.WillNotifyStateChange = false;
				lstLocationUDCCode.WillNotifyStateChange = false;
				lstService.WillNotifyStateChange = false;
				lstServiceRate.WillNotifyStateChange = false;
				lstRateCode.WillNotifyStateChange = false;
				// The order matters: first the saved-choice tables from dsFilter, then the
				// available options from the server, then PrePopulateListData, which needs both.
				InitializeCodeFilterTables();
				// PrePopulateCodeFilter catches its own exceptions and only shows them. Its
				// failures never reach the catches here, and PreLoadData still moves on to
				// PrePopulateListData.
				PrePopulateCodeFilter(AccessManager.CompanyID);
				PrePopulateListData();
				return true;
			}
			catch (FacadeException facadeException)
			{
				MessageBox.Show(this, facadeException.Message, Text, MessageBoxButtons.OK,
					MessageBoxIcon.Error);
				return false;
			}
			catch (Exception exception)
			{
				MessageBox.Show(this,
					CustomMessage.Get(exception, Utils.Enumerations.ErrorType.ExceptionMessage),
					Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
		}

		/// <summary>
		/// Save the CodeFilter object
		/// </summary>
		/// <returns>Success or Failure</returns>
		protected override Boolean Save()
		{
			Boolean rstn;
			try
			{
				// Clearing first means each save rebuilds CodeFilter from scratch, so criteria the
				// user removed leave no rows behind.
				dtbCodeFilter.Clear();
				// The status and revenue tables must be refilled from the checked lists before
				// BuidCodeFilter reads them. Both methods catch their own errors, so after a
				// failure Save still goes on and returns true.
				GetCustomerStatus();
				GetRevenueClass();
				BuidCodeFilter();
				rstn = true;
			}
			catch (FacadeException facadeException)
			{
				MessageBox.Show(this, facadeException.Message, Text, MessageBoxButtons.OK,
					MessageBoxIcon.Error);
				rstn = false;
			}
			catch (Exception exception)
			{
				MessageBox.Show(this,
					CustomMessage.Get(exception,
						Utils.Enumerations.ErrorType.ExceptionMessage), Text, MessageBoxButtons.OK,
					MessageBoxIcon.Error);
				rstn = false;
			}

			return rstn;
		}

		#endregion Preload, Save, Close

		/// <summary>
		/// Fetch all aavailable filters for the company
		/// </summary>
		/// <param name="companyId"></param>
		private void PrePopulateCodeFilter(int companyId)
		{
			try
			{
				// This local dsFilter holds the server's options for the company. It hides the
				// field of the same name, which still holds the caller's saved filter.
				var dsFilter = RemoteObjects.Invoke<ICommonUtils, DataSet>(obj => obj.PrePopulateCodeFilter(companyId));
				

				dtbUtilityStatus = dsFilter.Tables["UtilityStatus"];
				// Each table gets a primary key on its ID column so that Rows.Find by ID works on
				// it.
				dtbUtilityStatus.PrimaryKey = new[] {dtbUtilityStatus.Columns["UtilityStatusID"]};
				var dvUtilityStatus = dtbUtilityStatus.DefaultView;

				lstCustomerStatus.DisplayMember = "UtilityStatus";
				lstCustomerStatus.ValueMember = "UtilityStatusID";
				// The rows are added one at a time as DataRowView instead of setting DataSource,
				// so the list itself keeps the checked state. GetCustomerStatus and
				// AddToCustomerStatus cast the items back to DataRowView.
				foreach (var item in dvUtilityStatus)
				{
					lstCustomerStatus.Items.Add(item);
				}

				dtbCustomerUDC = dsFilter.Tables["CustomerUDC"];
				dtbCustomerUDC.PrimaryKey = new[] {dtbCustomerUDC.Columns["UDCID"]};
				lstCustomerUDC.DisplayMember = "Caption";
				lstCustomerUDC.ValueMember = "UDCID";
				// Binding the DataSource selects the first row, so SelectedValue is then the first
				// UDCID when the list is not empty.
				lstCustomerUDC.DataSource = dtbCustomerUDC;

				var intCustomerUDCID = 0;
				// With no customer UDCs, GetUDCValue is still called, with 0.
				if (lstCustomerUDC.Items.Count > 0)
				{
					intCustomerUDCID = (int) lstCustomerUDC.SelectedValue;
				}

				dtbCustomerUDCCode 
					= RemoteObjects.Invoke<ICommonUtils, DataTable>(obj => obj.GetUDCValue(intCustomerUDCID));
				dtbCustomerUDCCode.PrimaryKey = new[] {dtbCustomerUDCCode.Columns["UDCValID"]};
				// Adds an IsDisplay column to the first fetched table of values. The tables
				// fetched later in lstCustomerUDC_SelectedIndexChanged do not get it.
				dtbCustomerUDCCode.Columns.Add("IsDisplay", typeof (Int32));
				lstCustomerUDCCode.DisplayMember = "UDCVal";
				lstCustomerUDCCode.ValueMember = "UDCValID";
				lstCustomerUDCCode.DataSource = dtbCustomerUDCCode;
				// The customer summary table is built here. Its key on UDCID allows one line per
				// UDC, and adding a second row for the same UDC throws ConstraintException.
				dtbCustomer = new DataTable("Customer");
				dtbCustomer.Columns.Add("UDCID", typeof (Int32));
				dtbCustomer.Columns.Add("Value", typeof (String));
				dtbCustomer.PrimaryKey = new[] {dtbCustomer.Columns["UDCID"]};
				lstCustomer.DisplayMember = "Value";
				lstCustomer.ValueMember = "UDCID";
				lstCustomer.DataSource = dtbCustomer;

				
				// Location options get the same treatment as the customer ones, with the IsDisplay
				// column added to the UDC table itself.
				dtbLocationUDC = dsFilter.Tables["LocationUDC"];
				dtbLocationUDC.PrimaryKey = new[] {dtbLocationUDC.Columns["UDCID"]};
				dtbLocationUDC.Columns.Add("IsDisplay", typeof (Int32));
				lstLocationUDC.DisplayMember = "Caption";
				lstLocationUDC.ValueMember = "UDCID";
				lstLocationUDC.DataSource = dtbLocationUDC;

				var intLocationUDCID = 0;
				if (lstLocationUDC.Items.Count > 0)
				{
					intLocationUDCID = (int) lstLocationUDC.SelectedValue;
				}

				// Values of the first location UDC, or of ID 0 when the list is empty.
				dtbLocationUDCCode
					= RemoteObjects.Invoke<ICommonUtils, DataTable>(obj => obj.GetUDCValue(intLocationUDCID));
				dtbLocationUDCCode.PrimaryKey = new[] {dtbLocationUDCCode.Columns["UDCValID"]};
				lstLocationUDCCode.DisplayMember = "UDCVal";
				lstLocationUDCCode.ValueMember = "UDCValID";
				lstLocationUDCCode.DataSource = dtbLocationUDCCode;
				// Location summary table, keyed by UDCID, so there is one line per location UDC.
				dtbLocation = new DataTable("Location");
				dtbLocation.Columns.Add("UDCID", typeof (Int32));
				dtbLocation.Columns.Add("Value", typeof (String));
				dtbLocation.PrimaryKey = new[] {dtbLocation.Columns["UDCID"]};
				lstLocation.DisplayMember = "Value";
				lstLocation.ValueMember = "UDCID";
				lstLocation.DataSource = dtbLocation;

			
				// The first service's rate codes are loaded the same way, using ServiceID 0 when
				// there are no services.
				dtbService = dsFilter.Tables["Service"];
				dtbService.PrimaryKey = new[] {dtbService.Columns["ServiceID"]};
				lstService.DisplayMember = "Service";
				lstService.ValueMember = "ServiceID";
				lstService.DataSource = dtbService;

				var ServiceID = 0;
				if (lstService.Items.Count > 0)
				{
					ServiceID = (int) lstService.SelectedValue;
				}

				dtbRateCode 
					= RemoteObjects.Invoke<ICommonUtils, DataTable>(obj => obj.GetRateCode(ServiceID));
				dtbRateCode.PrimaryKey = new[] {dtbRateCode.Columns["RateID"]};
				lstRateCode.DisplayMember = "RateCode";
				lstRateCode.ValueMember = "RateID";
				lstRateCode.DataSource = dtbRateCode;
				// Service summary table, keyed by ServiceID, so each service has at most one line
				// however many rate codes it has.
				dtbServiceRate = new DataTable("ServiceRate");
				dtbServiceRate.Columns.Add("ServiceID", typeof (Int32));
				dtbServiceRate.Columns.Add("Value", typeof (String));
				dtbServiceRate.PrimaryKey = new[] {dtbServiceRate.Columns["ServiceID"]};
				lstServiceRate.DisplayMember = "Value";
				lstServiceRate.ValueMember = "ServiceID";
				lstServiceRate.DataSource = dtbServiceRate;
		
				// Revenue classes are added as DataRowView items, like the statuses, so checks
				// stay in the list until GetRevenueClass reads them.
				dtbRevenueClass = dsFilter.Tables["RevenueClass"];
				dtbRevenueClass.PrimaryKey = new[] {dtbRevenueClass.Columns["RevenueClassID"]};
				var dvRevenueClass = dtbRevenueClass.DefaultView;
				lstRevenueClassification.DisplayMember = "RevenueClass";
				lstRevenueClassification.ValueMember = "RevenueClassID";
				foreach (var item in dvRevenueClass)
				{
					lstRevenueClassification.Items.Add(item);
				}

				dtbEqualitySearchOption = dsFilter.Tables["EqualitySearchOption"];
				dtbEqualitySearchOption.PrimaryKey = new[] {dtbEqualitySearchOption.Columns["EqualitySearchOptionsID"]};
				// The combo's values are EqualitySearchOptionsID. btnAddServiceRate stores the
				// selected one, and AddToServiceRate turns 1, 2 and 3 into text.
				lcgWhen.Bind(dtbEqualitySearchOption, "EqualitySearchOptions", "EqualitySearchOptionsID");
			}
			catch (FacadeException facadeException)
			{
				MessageBox.Show(this, facadeException.Message, Text, MessageBoxButtons.OK,
					MessageBoxIcon.Error);
			}
			catch (Exception exception)
			{
				MessageBox.Show(this,
					CustomMessage.Get(exception, Utils.Enumerations.ErrorType.ExceptionMessage),
					Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Get the list of reference table content for the selected list
		/// </summary>
		private void InitializeCodeFilterTables()
		{
			// These names look up tables in the caller's dataset. DataSet.Tables returns null for
			// a missing name, and the first Rows.Count on that table then throws
			// NullReferenceException.
			dtbUtilityStatusSelected = dsFilter.Tables["tblUtilityStatus"];
			dtbCustomerUDCSelected = dsFilter.Tables["CustomerUDC"];
			dtbLocationUDCSelected = dsFilter.Tables["LocationUDC"];
			dtbRateCodeSelected = dsFilter.Tables["ServiceRateCode"];
			dtbRevenueClassSelected = dsFilter.Tables["tblRevenueClass"];
			dtbCodeFilter = dsFilter.Tables["CodeFilter"];
		}


		/// <summary>
		/// Prepopulates the UI controls with the saved code filter items
		/// </summary>
		private void PrePopulateListData()
		{
			// Customer, location and service summaries are rebuilt as text lines from the saved
			// rows. Statuses and revenue classes are shown by checking items in their lists
			// instead.
			if (dtbCustomerUDCSelected.Rows.Count > 0)
			{
				AddToCustomer();
			}
			if (dtbLocationUDCSelected.Rows.Count > 0)
			{
				AddToLocation();
			}
			if (dtbRateCodeSelected.Rows.Count > 0)
			{
				AddToServiceRate();
			}
			if (dtbUtilityStatusSelected.Rows.Count > 0)
			{
				AddToCustomerStatus();
			}
			if (dtbRevenueClassSelected.Rows.Count > 0)
			{
				AddToRevenueClass();
			}
		}

		/// <summary>
		/// Builds the code filter object based on the selected controls
		/// </summary>
		private void BuidCodeFilter()
		{
			// Example: saved statuses A and B give the row (MainID 1, ID 1, "Customer Status = A
			// OR B").
			var strCriteria = "";
			DataRow drwCodeFilter;

			// All chosen statuses go into one row joined by " OR ". With none chosen, no status
			// row is written.
			if (dtbUtilityStatusSelected.Rows.Count > 0)
			{
				strCriteria = strCriteria + "Customer Status = ";
				for (var i = 0; i <= dtbUtilityStatusSelected.Rows.Count - 1; i++)
				{
					strCriteria = strCriteria + dtbUtilityStatusSelected.Rows[i]["UtilityStatus"];
					if (i != dtbUtilityStatusSelected.Rows.Count - 1)
					{
						strCriteria = strCriteria + " OR ";
					}
				}

				drwCodeFilter = dtbCodeFilter.NewRow();
				// One fixed ID of 1 is used, because this single row stands for the whole set of
				// statuses.
				drwCodeFilter["MainID"] = 1;
				drwCodeFilter["ID"] = 1;
				drwCodeFilter["Value"] = strCriteria;
				dtbCodeFilter.Rows.Add(drwCodeFilter);
			}
			if (dtbRevenueClassSelected.Rows.Count > 0)
			{
				// strCriteria is reset, so this description holds only the revenue class text.
				strCriteria = "";
				// Unlike the status text, this one has no "=". Classes X and Y give "Revenue Class
				// X OR Y".
				strCriteria = strCriteria + "Revenue Class ";
				for (var i = 0; i <= dtbRevenueClassSelected.Rows.Count - 1; i++)
				{
					strCriteria = strCriteria + dtbRevenueClassSelected.Rows[i]["RevenueClass"];
					if (i != dtbRevenueClassSelected.Rows.Count - 1)
					{
						strCriteria = strCriteria + " OR ";
					}
				}

				drwCodeFilter = dtbCodeFilter.NewRow();
				// MainID 5 marks revenue class criteria. As with statuses, the single row uses ID
				// 1.
				drwCodeFilter["MainID"] = 5;
				drwCodeFilter["ID"] = 1;
				drwCodeFilter["Value"] = strCriteria;
				dtbCodeFilter.Rows.Add(drwCodeFilter);
			}

			// One row per summary line. ID is the UDCID and Value is the text AddToCustomer built,
			// for example "Region != North".
			for (var i = 0; i <= dtbCustomer.Rows.Count - 1; i++)
			{
				var dr = dtbCustomer.Rows[i];
				drwCodeFilter = dtbCodeFilter.NewRow();
				drwCodeFilter["MainID"] = CUSTOMERUDC;
				drwCodeFilter["ID"] = dr["UDCID"];
				drwCodeFilter["Value"] = dr["Value"];
				dtbCodeFilter.Rows.Add(drwCodeFilter);
			}
			for (var i = 0; i <= dtbLocation.Rows.Count - 1; i++)
			{
				var dr = dtbLocation.Rows[i];
				drwCodeFilter = dtbCodeFilter.NewRow();
				drwCodeFilter["MainID"] = LOCATIONUDC;
				drwCodeFilter["ID"] = dr["UDCID"];
				drwCodeFilter["Value"] = dr["Value"];
				dtbCodeFilter.Rows.Add(drwCodeFilter);
			}
			// For services, ID is the ServiceID and Value is the text AddToServiceRate built.
			for (var i = 0; i <= dtbServiceRate.Rows.Count - 1; i++)
			{
				var dr = dtbServiceRate.Rows[i];
				drwCodeFilter = dtbCodeFilter.NewRow();
				drwCodeFilter["MainID"] = SERVICERATE;
				drwCodeFilter["ID"] = dr["ServiceID"];
				drwCodeFilter["Value"] = dr["Value"];
				dtbCodeFilter.Rows.Add(drwCodeFilter);
			}
		}

		/// <summary>
		/// Handles the CheckChanged event on any check boxes
		/// </summary>
		private void chkBox_CheckedChanged(object sender, EventArgs e)
		{
			CheckedListBox lstBox = null;
			// One handler serves both All boxes: chkAll drives the rate codes and chkAllRev drives
			// the revenue classes.
			lstBox = sender == chkAll ? lstRateCode : lstRevenueClassification;
			if (((FWK.UI.CheckBox.NordabexCheckBox) sender).Checked)
			{
				// Each SetItemChecked raises ItemCheck, so checking All enables Add for rates or
				// OK for revenue classes. Unchecking every rate ends with an ItemCheck at count 1
				// and Unchecked, which disables Add.
				for (var i = 0; i < lstBox.Items.Count; i++)
				{
					if (!lstBox.GetItemChecked(i))
					{
						lstBox.SetItemChecked(i, true);
					}
				}
			}
			else
			{
				if (!((FWK.UI.CheckBox.NordabexCheckBox) sender).Checked)
				{
					for (var i = 0; i < lstBox.Items.Count; i++)
					{
						if (lstBox.GetItemChecked(i))
						{
							lstBox.SetItemChecked(i, false);
						}
					}
				}
			}
		}

		/// <summary>
		/// Handles the SelectionChanged event for the Tab (Customer/Location/Service/Rate/RevenueClass)
		/// </summary>
		private void tpgAddCodeFilters_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Opening the revenue tab the first time checks the saved classes again, so they show
			// once the list has loaded.
			if ((Object) tpgAddCodeFilters.SelectedTab == tpgRevenueClass && dtbRevenueClassSelected.Rows.Count > 0
				&& !blnIsRevenueClassTabShown)
			{
				// The flag is set before the items are checked, so later visits to the tab leave
				// the user's own changes alone.
				blnIsRevenueClassTabShown = true;
				AddToRevenueClass();
			}
		}

		/// <summary>
		/// Enable and Disable the Add/Remove button based on the List selected Data elements
		/// </summary>
		private void EnableDisableBtns()

		{
			// Include and Exclude need both a UDC and a value selected in the lists. This uses
			// SelectedIndex, not checked items.
			if (lstCustomerUDC.Items.Count > 0 
				&& lstCustomerUDCCode.Items.Count > 0 
				&& lstCustomerUDC.SelectedIndex >= 0 
				&& lstCustomerUDCCode.SelectedIndex >= 0)
			{
				btnAddCustomer.Enabled = true;
				btnExcludeCustomer.Enabled = true;
			}
			else
			{
				btnAddCustomer.Enabled = false;
				btnExcludeCustomer.Enabled = false;
			}

			// Remove needs at least one summary line selected.
			if (lstCustomer.Items.Count > 0 && lstCustomer.SelectedIndex >= 0)
			{
				btnRemoveCustomer.Enabled = true;
			}
			else
			{
				btnRemoveCustomer.Enabled = false;
			}

			if (lstLocationUDC.Items.Count > 0 
				&& lstLocationUDCCode.Items.Count > 0 
				&& lstLocationUDC.SelectedIndex >= 0 
				&& lstLocationUDCCode.SelectedIndex >= 0)
			{
				btnAddLocation.Enabled = true;
				btnExcludeLocation.Enabled = true;
			}
			else
			{
				btnAddLocation.Enabled = false;
				btnExcludeLocation.Enabled = false;
			}

			if (lstLocation.Items.Count > 0 && lstLocation.SelectedIndex >= 0)
			{
				btnRemoveLocation.Enabled = true;
			}
			else
			{
				btnRemoveLocation.Enabled = false;
			}

			// Adding a service line needs only a service selected. The rate checks are handled by
			// the rate ItemCheck handler.
			if (lstService.Items.Count > 0 && lstService.SelectedIndex >= 0)
			{
				btnAddServiceRate.Enabled = true;
			}
			else
			{
				btnAddServiceRate.Enabled = false;
			}

			if (lstServiceRate.Items.Count > 0 && lstServiceRate.SelectedIndex >= 0)
			{
				btnRemoveServiceRate.Enabled = true;
			}
			else
			{
				btnRemoveServiceRate.Enabled = false;
			}
		}

		#region UDC Ball & Chain

		/// <summary>
		/// Handle the SelectionIndexChanged event
		/// </summary>
		private void lstCustomerUDC_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				// SelectedValue is null while the list is unbound or empty. In that case the value
				// list is cleared instead of fetched.
				if (lstCustomerUDC.SelectedValue != null)
				{
					var CustomerUDCID = (int) lstCustomerUDC.SelectedValue;

					// Fetches the values of the newly selected UDC. Rebinding the checked list
					// drops any earlier checks.
					dtbCustomerUDCCode
						= RemoteObjects.Invoke<ICommonUtils, DataTable>(obj => obj.GetUDCValue(CustomerUDCID));

					dtbCustomerUDCCode.PrimaryKey = new[] {dtbCustomerUDCCode.Columns["UDCValID"]};
					lstCustomerUDCCode.DisplayMember = "UDCVal";
					lstCustomerUDCCode.ValueMember = "UDCValID";
					lstCustomerUDCCode.DataSource = dtbCustomerUDCCode;
				}
				else
				{
					dtbCustomerUDCCode = null;
					lstCustomerUDCCode.DataSource = dtbCustomerUDCCode;
				}
				// After a rebind no value is checked, so Include and Exclude stay off until a
				// value is checked again.
				btnAddCustomer.Enabled = false;
				IsExcluded(btnExcludeCustomer, false);
			}
			catch (FacadeException facadeException)
			{
				MessageBox.Show(this, facadeException.Message, Text, MessageBoxButtons.OK,
					MessageBoxIcon.Error);
			}
			catch (Exception exception)
			{
				MessageBox.Show(this,
					CustomMessage.Get(exception, Utils.Enumerations.ErrorType.ExceptionMessage),
					Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Handles the SelectionIndexChanged event
		/// </summary>
		private void lstCustomer_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (lstCustomer.SelectedIndex == -1)
			{
				btnRemoveCustomer.Enabled = false;
			}
			else
			{
				btnRemoveCustomer.Enabled = true;
			}
		}

		/// <summary>
		/// Add the selected values to the Customer List
		/// </summary>
		private void btnAddCustomer_Click(object sender, EventArgs e)
		{
			try
			{
				// This cast needs a selected UDC. A null SelectedValue throws
				// NullReferenceException here, which the general catch shows as a message.
				var intCustomerUDCID = (int) lstCustomerUDC.SelectedValue;
				Int32 intCustomerUDCValID;
				String strCustomerUDCVal;
				var strCustomerUDC = lstCustomerUDC.Text;
				// Every saved row for this UDC is removed first, so Include replaces the UDC's set
				// rather than merging. Saved "North" excluded followed by Include of "South"
				// leaves only "Region = South".
				var dtrTemp = dtbCustomerUDCSelected.Select("UDCID = " + intCustomerUDCID);
				for (var i = 0; i < dtrTemp.Length; i++)
				{
					dtbCustomerUDCSelected.Rows.Remove(dtrTemp[i]);
				}

				// Each checked value becomes a saved row with IsDisplay 1, meaning include. If
				// nothing is checked, the UDC's criterion is simply removed.
				for (var i = 0; i <= lstCustomerUDCCode.CheckedIndices.Count - 1; i++)
				{
					var dataRowView = (DataRowView) lstCustomerUDCCode.CheckedItems[i];
					intCustomerUDCValID = (int) dataRowView["UDCValID"];
					strCustomerUDCVal = (string) dataRowView["UDCVal"];

					var drCustomerUDC = dtbCustomerUDCSelected.NewRow();
					drCustomerUDC["UDCID"] = intCustomerUDCID;
					drCustomerUDC["Caption"] = strCustomerUDC;
					drCustomerUDC["UDCValID"] = intCustomerUDCValID;
					drCustomerUDC["UDCVal"] = strCustomerUDCVal;
					drCustomerUDC["IsDisplay"] = 1;

					object[] key = {intCustomerUDCID, strCustomerUDC, intCustomerUDCValID, strCustomerUDCVal};
					// IsDisplay is removed from the primary key, so a value matches whether it was
					// included or excluded. After the first pass the key no longer has that column
					// and nothing changes.
					dtbCustomerUDCSelected.PrimaryKey = dtbCustomerUDCSelected.PrimaryKey
						.Where(p => { return (!p.ColumnName.Equals("IsDisplay")); }).ToArray();
					// Find is given four values, so the remaining key must be exactly UDCID,
					// Caption, UDCValID and UDCVal, in that order. Otherwise Find throws and the
					// general catch reports it.
					if (dtbCustomerUDCSelected.Rows.Find(key) == null)
					{
						dtbCustomerUDCSelected.Rows.Add(drCustomerUDC);
					}

					}

				// The summary table is cleared and rebuilt from every saved row, because
				// AddToCustomer adds rows without checking for ones already there.
				dtbCustomer.Clear();
				AddToCustomer();
				NotifyStateChange();
			}
			catch (ConstraintException)
			{
				// Raised when adding a row breaks a key or unique constraint of the saved table.
				MessageBox.Show("Selcted Value already present");
			}
			catch (FacadeException facadeException)
			{
				MessageBox.Show(this, facadeException.Message, Text, MessageBoxButtons.OK,
					MessageBoxIcon.Error);
			}
			catch (Exception exception)
			{
				MessageBox.Show(this,
					CustomMessage.Get(exception, Utils.Enumerations.ErrorType.ExceptionMessage),
					Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}


		/// <summary>
		/// Add the selected values to the Customer refined List
		/// </summary>
		private void btnExcludeCustomer_Click(object sender, EventArgs e)
		{
			try
			{
				// Same steps as Include, but IsDisplay is stored as 0, which AddToCustomer writes
				// as "!=".
				var intCustomerUDCID = (int) lstCustomerUDC.SelectedValue;
				Int32 intCustomerUDCValID;
				String strCustomerUDCVal;
				var strCustomerUDC = lstCustomerUDC.Text;
				var dtrTemp = dtbCustomerUDCSelected.Select("UDCID = " + intCustomerUDCID);
				for (var i = 0; i < dtrTemp.Length; i++)
				{
					dtbCustomerUDCSelected.Rows.Remove(dtrTemp[i]);
				}

				for (var i = 0; i <= lstCustomerUDCCode.CheckedIndices.Count - 1; i++)
				{
					var dataRowView = (DataRowView) lstCustomerUDCCode.CheckedItems[i];
					intCustomerUDCValID = (int) dataRowView["UDCValID"];
					strCustomerUDCVal = (string) dataRowView["UDCVal"];

					var drCustomerUDC = dtbCustomerUDCSelected.NewRow();
					drCustomerUDC["UDCID"] = intCustomerUDCID;
					drCustomerUDC["Caption"] = strCustomerUDC;
					drCustomerUDC["UDCValID"] = intCustomerUDCValID;
					drCustomerUDC["UDCVal"] = strCustomerUDCVal;
					// Marks each value as excluded. Any included values of this UDC were already
					// removed above, so a UDC is never both included and excluded.
					drCustomerUDC["IsDisplay"] = 0;

					object[] key = {intCustomerUDCID, strCustomerUDC, intCustomerUDCValID, strCustomerUDCVal};
					dtbCustomerUDCSelected.PrimaryKey = dtbCustomerUDCSelected.PrimaryKey
						.Where(p => { return (!p.ColumnName.Equals("IsDisplay")); }).ToArray();
					if (dtbCustomerUDCSelected.Rows.Find(key) == null)
					{
						dtbCustomerUDCSelected.Rows.Add(drCustomerUDC);
					}

				}

				dtbCustomer.Clear();
				AddToCustomer();
				NotifyStateChange();
			}
			catch (ConstraintException)
			{
				MessageBox.Show("Selcted Value already present");
			}
			catch (FacadeException facadeException)
			{
				MessageBox.Show(this, facadeException.Message, Text, MessageBoxButtons.OK,
					MessageBoxIcon.Error);
			}
			catch (Exception exception)
			{
				MessageBox.Show(this,
					CustomMessage.Get(exception, Utils.Enumerations.ErrorType.ExceptionMessage),
					Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Add the selected values to the Customer List
		/// </summary>
		private void AddToCustomer()
		{
			// Walks every offered UDC, so the summary lines follow the order of dtbCustomerUDC,
			// not the order the user added them.
			var strCriteria = "";
			for (var i = 0; i <= dtbCustomerUDC.Rows.Count - 1; i++)
			{
				var intCustomerUDCID = (int) dtbCustomerUDC.Rows[i]["UDCID"];
				var strCustomerUDC = (string) dtbCustomerUDC.Rows[i]["Caption"];
				// Gathers the saved values of this UDC. With none, the UDC gets no summary line.
				var dtrTemp = dtbCustomerUDCSelected.Select("UDCID = " + intCustomerUDCID);
				if (dtrTemp.Length != 0)
				{
					// Several values use the operator from the first row only. Caption "Region"
					// with North and South, both IsDisplay 1, gives "Region = North OR South".
					if (dtrTemp.Length > 1)
					{
						strCriteria = strCustomerUDC;
						if ((int) dtrTemp[0]["IsDisplay"] == 0)
						{
							strCriteria = strCriteria + " != ";
						}
						else
						{
							strCriteria = strCriteria + " = ";
						}
						for (var j = 0; j <= dtrTemp.Length - 1; j++)
						{
							strCriteria = strCriteria + dtrTemp[j]["UDCVal"];
							if (j != dtrTemp.Length - 1)
							{
								strCriteria = strCriteria + " OR ";
							}
						}
					}
					else if ((int) dtrTemp[0]["IsDisplay"] == 0)
					{
						// A single excluded value: "Region != North".
						strCriteria = strCustomerUDC + " != " + dtrTemp[0]["UDCVal"];
					}
					else
					{
						strCriteria = strCustomerUDC + " = " + dtrTemp[0]["UDCVal"];
					}

					var dr = dtbCustomer.NewRow();
					dr["UDCID"] = intCustomerUDCID;
					dr["Value"] = strCriteria;
					// dtbCustomer must be empty before this loop, or the UDCID key throws
					// ConstraintException. Callers clear it first, or the table is newly built.
					dtbCustomer.Rows.Add(dr);
				}
			}
			// The list is bound to a copy, so its items are not dtbCustomer rows. Handlers find
			// the real row again by UDCID.
			lstCustomer.DataSource = dtbCustomer.Copy();
		}


		/// <summary>
		/// Handles the ButtonClick and Removes the Selected Item
		/// </summary>
		private void btnRemoveCustomer_Click(object sender, EventArgs e)
		{
			try
			{
				// Goes backwards through the selected indices. The UDCID of each selected line is
				// read before any rebinding.
				for (var i = lstCustomer.SelectedIndices.Count - 1; i >= 0; i--)
				{
					var intCustomerUDCID
						= (int)
							((DataRowView) lstCustomer.Items[lstCustomer.SelectedIndices[i]])["UDCID"];
					// Finds the real summary row by its UDCID key, because the list shows a copy
					// of the table.
					dtbCustomer.Rows.Remove(dtbCustomer.Rows.Find(intCustomerUDCID));
					// The saved rows for the UDC go too, so neither Save nor a later rebuild
					// brings the line back.
					var dtrTemp = dtbCustomerUDCSelected.Select("UDCID = " + intCustomerUDCID);
					for (var j = 0; j <= dtrTemp.Length - 1; j++)
					{
						dtbCustomerUDCSelected.Rows.Remove(dtrTemp[j]);
					}
				}
				lstCustomer.DataSource = dtbCustomer.Copy();
				lstCustomerUDC.Refresh();
				if (lstCustomer.SelectedIndices.Count > 0)
				{
					btnRemoveCustomer.Enabled = true;
				}
				else

				{
					btnRemoveCustomer.Enabled = false;
				}
				NotifyStateChange();
			}
			catch (FacadeException facadeException)
			{
				MessageBox.Show(this, facadeException.Message, Text, MessageBoxButtons.OK,
					MessageBoxIcon.Error);
			}
			catch (Exception exception)
			{
				MessageBox.Show(this,
					CustomMessage.Get(exception, Utils.Enumerations.ErrorType.ExceptionMessage),
					Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			// Binds again after the try/catch, so the list matches dtbCustomer even if an
			// exception stopped the loop partway.
			lstCustomer.DataSource = dtbCustomer.Copy();
		}

		/// <summary>
		/// Hadnle the Selection changed event
		/// </summary>
		private void lstLocationUDC_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				// Location version of the UDC selection handler: it fetches the values, rebinds
				// them, or clears them when nothing is selected.
				if (lstLocationUDC.SelectedValue != null)
				{
					var LocationUDCID = (int) lstLocationUDC.SelectedValue;

					dtbLocationUDCCode
						= RemoteObjects.Invoke<ICommonUtils, DataTable>(obj => obj.GetUDCValue(LocationUDCID));

					dtbLocationUDCCode.PrimaryKey = new[] {dtbLocationUDCCode.Columns["UDCValID"]};
					lstLocationUDCCode.DisplayMember = "UDCVal";
					lstLocationUDCCode.ValueMember = "UDCValID";
					lstLocationUDCCode.DataSource = dtbLocationUDCCode;
				}
				else
				{
					dtbLocationUDCCode = null;
					lstLocationUDCCode.DataSource = dtbLocationUDCCode;
				}
				// Values are unchecked after the rebind, so Include and Exclude are turned off
				// here.
				btnAddLocation.Enabled = false;
				IsExcluded(btnExcludeLocation, false);
			}
			catch (FacadeException facadeException)
			{
				MessageBox.Show(this, facadeException.Message, Text, MessageBoxButtons.OK,
					MessageBoxIcon.Error);
			}
			catch (Exception exception)
			{
				MessageBox.Show(this,
					CustomMessage.Get(exception, Utils.Enumerations.ErrorType.ExceptionMessage),
					Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Handle the SelectionIndexChanged event
		/// </summary>
		private void lstLocation_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Remove is enabled only while a location line is selected.
			if (lstLocation.SelectedIndex == -1)
			{
				btnRemoveLocation.Enabled = false;
			}
			else
			{
				btnRemoveLocation.Enabled = true;
			}
		}

		/// <summary>
		/// Handle the SelectionIndexChanged event
		/// </summary>
		private void lstServiceRate_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Remove is enabled only while a service line is selected.
			if (lstServiceRate.SelectedIndex == -1)
			{
				btnRemoveServiceRate.Enabled = false;
			}
			else
			{
				btnRemoveServiceRate.Enabled = true;
			}
		}

		/// <summary>
		/// Add the selected values to the Location Refined List
		/// </summary>
		private void btnAddLocation_Click(object sender, EventArgs e)
		{
			try
			{
				// Location Include: it replaces every saved value of the selected UDC with the
				// checked ones, marked IsDisplay 1.
				var intLocationUDCID = (int) lstLocationUDC.SelectedValue;
				Int32 intLocationUDCValID;
				String strLocationUDCVal;
				var strLocationUDC = lstLocationUDC.Text;
				var dtrTemp = dtbLocationUDCSelected.Select("UDCID = " + intLocationUDCID);
				for (var i = 0; i < dtrTemp.Length; i++)
				{
					dtbLocationUDCSelected.Rows.Remove(dtrTemp[i]);
				}
				

				for (var i = 0; i <= lstLocationUDCCode.CheckedIndices.Count - 1; i++)
				{
					var dataRowView = (DataRowView) lstLocationUDCCode.CheckedItems[i];
					intLocationUDCValID = (int) dataRowView["UDCValID"];
					strLocationUDCVal = (string) dataRowView["UDCVal"];


					var drLocationUDC = dtbLocationUDCSelected.NewRow();
					drLocationUDC["UDCID"] = intLocationUDCID;
					drLocationUDC["Caption"] = strLocationUDC;
					drLocationUDC["UDCValID"] = intLocationUDCValID;
					drLocationUDC["UDCVal"] = strLocationUDCVal;
					drLocationUDC["IsDisplay"] = 1;

					object[] key = {intLocationUDCID, strLocationUDC, intLocationUDCValID, strLocationUDCVal};
					// Like the customer table, the key drops IsDisplay and Find needs UDCID,
					// Caption, UDCValID and UDCVal, in that order.
					dtbLocationUDCSelected.PrimaryKey = dtbLocationUDCSelected.PrimaryKey
						.Where(p => { return (!p.ColumnName.Equals("IsDisplay")); }).ToArray();
					if (dtbLocationUDCSelected.Rows.Find(key) == null)
					{
						dtbLocationUDCSelected.Rows.Add(drLocationUDC);
					}

				}

				// Clear and rebuild, because AddToLocation appends rows.
				dtbLocation.Clear();
				AddToLocation();
				NotifyStateChange();
			}
			catch (ConstraintException)
			{
				MessageBox.Show("Selcted Value already present");
			}
			catch (FacadeException facadeException)
			{
				MessageBox.Show(this, facadeException.Message, Text, MessageBoxButtons.OK,
					MessageBoxIcon.Error);
			}
			catch (Exception exception)
			{
				MessageBox.Show(this,
					CustomMessage.Get(exception, Utils.Enumerations.ErrorType.ExceptionMessage),
					Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Add the selected values to the Exclude Location List
		/// </summary>
		private void btnExcludeLocation_Click(object sender, EventArgs e)
		{
			try
			{
				// Location Exclude: same as Include, but each value is stored with IsDisplay 0 and
				// shown with "!=".
				var intLocationUDCID = (int) lstLocationUDC.SelectedValue;
				Int32 intLocationUDCValID;
				String strLocationUDCVal;
				var strLocationUDC = lstLocationUDC.Text;
				var dtrTemp = dtbLocationUDCSelected.Select("UDCID = " + intLocationUDCID);
				for (var i = 0; i < dtrTemp.Length; i++)
				{
					dtbLocationUDCSelected.Rows.Remove(dtrTemp[i]);
				}


				for (var i = 0; i <= lstLocationUDCCode.CheckedIndices.Count - 1; i++)
				{
					var dataRowView = (DataRowView) lstLocationUDCCode.CheckedItems[i];
					intLocationUDCValID = (int) dataRowView["UDCValID"];
					strLocationUDCVal = (string) dataRowView["UDCVal"];

					var drLocationUDC = dtbLocationUDCSelected.NewRow();
					drLocationUDC["UDCID"] = intLocationUDCID;
					drLocationUDC["Caption"] = strLocationUDC;
					drLocationUDC["UDCValID"] = intLocationUDCValID;
					drLocationUDC["UDCVal"] = strLocationUDCVal;
					drLocationUDC["IsDisplay"] = 0;

					object[] key = {intLocationUDCID, strLocationUDC, intLocationUDCValID, strLocationUDCVal};
					dtbLocationUDCSelected.PrimaryKey = dtbLocationUDCSelected.PrimaryKey
						.Where(p => { return (!p.ColumnName.Equals("IsDisplay")); }).ToArray();
					if (dtbLocationUDCSelected.Rows.Find(key) == null)
					{
						dtbLocationUDCSelected.Rows.Add(drLocationUDC);
					}

				}

				dtbLocation.Clear();
				AddToLocation();
				NotifyStateChange();
			}
			catch (ConstraintException)
			{
				MessageBox.Show("Selcted Value already present");
			}
			catch (FacadeException facadeException)
			{
				MessageBox.Show(this, facadeException.Message, Text, MessageBoxButtons.OK,
					MessageBoxIcon.Error);
			}
			catch (Exception exception)
			{
				MessageBox.Show(this,
					CustomMessage.Get(exception, Utils.Enumerations.ErrorType.ExceptionMessage),
					Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Add the selected values to the Location list
		/// </summary>
		private void AddToLocation()
		{
			// Builds one line per location UDC with saved values, using the same rules as
			// AddToCustomer. The first row's IsDisplay picks "=" or "!=".
			var strCriteria = "";
			for (var i = 0; i <= dtbLocationUDC.Rows.Count - 1; i++)
			{
				var intLocationUDCID = (int) dtbLocationUDC.Rows[i]["UDCID"];
				var strLocationUDC = (string) dtbLocationUDC.Rows[i]["Caption"];
				var dtrTemp = dtbLocationUDCSelected.Select("UDCID = " + intLocationUDCID);
				if (dtrTemp.Length != 0)
				{
					if (dtrTemp.Length > 1)
					{
						strCriteria = strLocationUDC;
						if ((int) dtrTemp[0]["IsDisplay"] == 0)
						{
							strCriteria = strCriteria + " != ";
						}
						else
						{
							strCriteria = strCriteria + " = ";
						}
						for (var j = 0; j <= dtrTemp.Length - 1; j++)
						{
							strCriteria = strCriteria + dtrTemp[j]["UDCVal"];
							if (j != dtrTemp.Length - 1)
							{
								strCriteria = strCriteria + " OR ";
							}
						}
					}
					else if ((int) dtrTemp[0]["IsDisplay"] == 0)
					{
						strCriteria = strLocationUDC + " != " + dtrTemp[0]["UDCVal"];
					}
					else
					{
						strCriteria = strLocationUDC + " = " + dtrTemp[0]["UDCVal"];
					}

					var dr = dtbLocation.NewRow();
					dr["UDCID"] = intLocationUDCID;
					dr["Value"] = strCriteria;
					dtbLocation.Rows.Add(dr);
				}
			}
			// Bound to a copy. Removal looks rows up by UDCID in dtbLocation.
			lstLocation.DataSource = dtbLocation.Copy();
		}

		/// <summary>
		/// Handles the ButtonClick and Removes the Selected Item
		/// </summary>
		private void btnRemoveLocation_Click(object sender, EventArgs e)
		{
			try
			{
				// Removes each selected location line and every saved value of its UDC, going
				// backwards through the selection.
				for (var i = lstLocation.SelectedIndices.Count - 1; i >= 0; i--)
				{
					var intLocationUDCID
						= (int)
							((DataRowView) lstLocation.Items[lstLocation.SelectedIndices[i]])["UDCID"];
					dtbLocation.Rows.Remove(dtbLocation.Rows.Find(intLocationUDCID));
					var dtrTemp = dtbLocationUDCSelected.Select("UDCID = " + intLocationUDCID);
					for (var j = 0; j <= dtrTemp.Length - 1; j++)
					{
						dtbLocationUDCSelected.Rows.Remove(dtrTemp[j]);
					}
				}
				lstLocation.DataSource = dtbLocation.Copy();
				if (lstLocation.SelectedIndices.Count > 0)
				{
					btnRemoveLocation.Enabled = true;
				}
				else

				{
					btnRemoveLocation.Enabled = false;
				}
				NotifyStateChange();
			}
			catch (FacadeException facadeException)
			{
				MessageBox.Show(this, facadeException.Message, Text, MessageBoxButtons.OK,
					MessageBoxIcon.Error);
			}
			catch (Exception exception)
			{
				MessageBox.Show(this,
					CustomMessage.Get(exception, Utils.Enumerations.ErrorType.ExceptionMessage),
					Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			// Rebinds after the try/catch, so the list matches dtbLocation even after an error.
			lstLocation.DataSource = dtbLocation.Copy();
		}


		/// <summary>
		/// Handle the SelectionIndexChanged event
		/// </summary>
		private void lstService_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				// Loads the rate codes of the selected service. Unlike the UDC handlers, this does
				// not change the Add button.
				if (lstService.SelectedValue != null)
				{
					var ServiceID = (int) lstService.SelectedValue;

					dtbRateCode
						= RemoteObjects.Invoke<ICommonUtils, DataTable>(obj => obj.GetRateCode(ServiceID));
					

					dtbRateCode.PrimaryKey = new[] {dtbRateCode.Columns["RateID"]};
					lstRateCode.DisplayMember = "RateCode";
					lstRateCode.ValueMember = "RateID";
					lstRateCode.DataSource = dtbRateCode;
				}
				else
				{
					dtbRateCode = null;
					lstRateCode.DataSource = dtbRateCode;
				}
			}
			catch (FacadeException facadeException)
			{
				MessageBox.Show(this, facadeException.Message, Text, MessageBoxButtons.OK,
					MessageBoxIcon.Error);
			}
			catch (Exception exception)
			{
				MessageBox.Show(this,
					CustomMessage.Get(exception, Utils.Enumerations.ErrorType.ExceptionMessage),
					Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Add the selected values to the ServiceRate List
		/// </summary>
		private void btnAddServiceRate_Click(object sender, EventArgs e)
		{
			try
			{
				// The selected service and its display name form the first two parts of each saved
				// row's key.
				var intServiceID = (int) lstService.SelectedValue;
				Int32 intServiceRateID;
				String strServiceRateCode;
				var strServiceName = lstService.Text;

				// Every saved row for this service is removed first, so Add replaces the service's
				// earlier rate and date choice.
				var dtrTemp = dtbRateCodeSelected.Select("ServiceID = " + intServiceID);
				for (var i = 0; i < dtrTemp.Length; i++)
				{
					dtbRateCodeSelected.Rows.Remove(dtrTemp[i]);
				}

				// The caller's table may not have a Service column. It is added once, because the
				// rows and the Find key need it.
				if (!dtbRateCodeSelected.Columns.Contains("Service"))
				{
					dtbRateCodeSelected.Columns.Add("Service", typeof (String));
				}

				// With the rate filter on, each checked rate code becomes one row. If none is
				// checked, no row is added and the service's line disappears.
				if (chkFilterByRate.Checked)
				{
					for (var i = 0; i <= lstRateCode.CheckedIndices.Count - 1; i++)
					{
						var dataRowView = (DataRowView) lstRateCode.CheckedItems[i];
						intServiceRateID = (int) dataRowView["RateID"];
						strServiceRateCode = (string) dataRowView["RateCode"];

						var drServicesRateCode = dtbRateCodeSelected.NewRow();
						drServicesRateCode["ServiceID"] = intServiceID;
						drServicesRateCode["Service"] = strServiceName;
						drServicesRateCode["RateID"] = intServiceRateID;
						drServicesRateCode["RateCode"] = strServiceRateCode;
						// The date choice is copied onto every row of the service.
						// AddToServiceRate reads it from the first and last rows.
						if (chkFilterByDate.Checked)
						{
							drServicesRateCode["EqualitySearchOptionsID"] = lcgWhen.ComboBoxSelectedValue;
							drServicesRateCode["DateServiceOn"] = ldpDate.DatePickerValue;
						}
						else

						{
							// -1 marks "no date filter", and AddToServiceRate then leaves the date
							// out. The date is still filled with today.
							drServicesRateCode["EqualitySearchOptionsID"] = -1;
							drServicesRateCode["DateServiceOn"] = DateTime.Today;
						}

						// Find is given four values, so the saved table's primary key must be
						// ServiceID, Service, RateID and RateCode, in that order.
						object[] key = {intServiceID, strServiceName, intServiceRateID, strServiceRateCode};
						if (dtbRateCodeSelected.Rows.Find(key) == null)
						{
							dtbRateCodeSelected.Rows.Add(drServicesRateCode);
						}
					}
				}

				else
				{
					// Without the rate filter, one row with RateID -1 and "Any Rate Code" stands
					// for every rate. AddToServiceRate then writes no rate part.
					var drServicesRateCode = dtbRateCodeSelected.NewRow();
					drServicesRateCode["ServiceID"] = intServiceID;
					drServicesRateCode["Service"] = strServiceName;
					drServicesRateCode["RateID"] = -1;
					drServicesRateCode["RateCode"] = "Any Rate Code";
					if (chkFilterByDate.Checked)
					{
						drServicesRateCode["EqualitySearchOptionsID"] = lcgWhen.ComboBoxSelectedValue;
						drServicesRateCode["DateServiceOn"] = ldpDate.DatePickerValue;
					}
					else

					{
						drServicesRateCode["EqualitySearchOptionsID"] = -1;
						drServicesRateCode["DateServiceOn"] = DateTime.Today;
					}

					object[] key = {intServiceID, strServiceName, -1, "Any Rate Code"};
					if (dtbRateCodeSelected.Rows.Find(key) == null)
					{
						dtbRateCodeSelected.Rows.Add(drServicesRateCode);
					}
				}

				// Clear and rebuild all service lines, because AddToServiceRate appends to
				// dtbServiceRate.
				dtbServiceRate.Clear();
				AddToServiceRate();
				btnRemoveServiceRate.Enabled = true;
				NotifyStateChange();
			}
			catch (FacadeException facadeException)
			{
				MessageBox.Show(this, facadeException.Message, Text, MessageBoxButtons.OK,
					MessageBoxIcon.Error);
			}
			catch (Exception exception)
			{
				MessageBox.Show(this,
					CustomMessage.Get(exception, Utils.Enumerations.ErrorType.ExceptionMessage),
					Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Add teh selected values to the ServiceRate List
		/// </summary>
		private void AddToServiceRate()
		{
			// Example: service Water with rates R1 and R2 and option 2 gives "Service = 'Water'
			// AND Rate = 'R1' OR 'R2' AND Serviced On Date Before" followed by the short date.
			var strCriteria = "";
			int intServiceID;
			String strServiceName;
			var st = new StringBuilder();
			for (var i = 0; i <= dtbService.Rows.Count - 1; i++)
			{
				intServiceID = (int) dtbService.Rows[i]["ServiceID"];
				strServiceName = (string) dtbService.Rows[i]["Service"];
				var dtrTemp = dtbRateCodeSelected.Select("ServiceID = " + intServiceID);
				if (dtrTemp.Length != 0)
				{
					if (dtrTemp.Length != 0)
					{
						st.Append("Service = ");
						st.Append("'");
						st.Append(strServiceName);
						st.Append("'");
						// Whether the rate part appears depends only on the first row's RateID. -1
						// means "Any Rate Code".
						if ((int) dtrTemp[0]["RateID"] != -1)
						{
							st.Append(" AND Rate = ");
							for (var j = 0; j <= dtrTemp.Length - 1; j++)
							{
								st.Append("'");
								st.Append(dtrTemp[j]["RateCode"]);
								st.Append("'");
								if (j != dtrTemp.Length - 1)
								{
									st.Append(" OR ");
								}
							}
						}
						// The first row decides whether there is a date part. The option and date
						// text come from the last row. An option other than 1, 2 or 3 puts the
						// date straight after "Serviced On".
						if ((int) dtrTemp[0]["EqualitySearchOptionsID"] != -1)
						{
							st.Append(" AND Serviced On");
							switch ((int) dtrTemp[dtrTemp.Length - 1]["EqualitySearchOptionsID"])
							{
								case 1:
									st.Append(" Date Is ");
									break;
								case 2:
									st.Append(" Date Before ");
									break;
								case 3:
									st.Append(" Date After ");
									break;
							}
							st.Append(Convert.ToDateTime(dtrTemp[dtrTemp.Length - 1]["DateServiceOn"])
								.ToShortDateString());
						}
					}

					strCriteria = st.ToString();
					// A new builder for each service, so the text of one service never carries
					// into the next.
					st = new StringBuilder();

					var dr = dtbServiceRate.NewRow();
					dr["ServiceID"] = intServiceID;
					dr["Value"] = strCriteria;
					dtbServiceRate.Rows.Add(dr);
				}
			}
			lstServiceRate.DataSource = dtbServiceRate.Copy();
		}

		/// <summary>
		/// Handles the CheckChanged Event of the Filter Checkbox
		/// </summary>
		private void chkFilterOnDate_CheckedChanged(object sender, EventArgs e)
		{
			// The date group is usable only while Filter By Date is ticked. The values are read
			// only at Add time.
			if (chkFilterByDate.Checked)
			{
				grpServiceOn.Enabled = true;
			}
			else
			{
				grpServiceOn.Enabled = false;
			}
		}

		/// <summary>
		/// Handles the Check changed Event of the Rate Check Box
		/// </summary>
		private void chkFilterOnRate_CheckedChanged(object sender, EventArgs e)
		{
			// Turning the rate filter on disables Add until at least one rate is checked.
			// lstRateCode_ItemCheck then enables it.
			if (chkFilterByRate.Checked)
			{
				lstRateCode.Enabled = true;
				chkAll.Enabled = true;
				if (lstRateCode.CheckedIndices.Count < 1)
				{
					btnAddServiceRate.Enabled = false;
				}
			}
			else
			{
				lstRateCode.Enabled = false;
				chkAll.Enabled = false;
				// With the rate filter off, Add stores an "Any Rate Code" row, so no rate has to
				// be checked.
				btnAddServiceRate.Enabled = true;
			}
		}

		/// <summary>
		/// Handles the Button click of the remove button
		/// </summary>
		private void btnRemoveServiceRate_Click(object sender, EventArgs e)
		{
			try
			{
				// With nothing selected, the button is just disabled. State change is still
				// reported below.
				if (lstServiceRate.SelectedIndices.Count > 0)
				{
					for (var i = lstServiceRate.SelectedIndices.Count - 1; i >= 0; i--)
					{
						var intServiceID =
							(int)
								((DataRowView) lstServiceRate.Items[lstServiceRate.SelectedIndices[i]])[
									"ServiceID"];
						// The real summary row is found by ServiceID, and then every saved rate
						// row of that service is removed.
						dtbServiceRate.Rows.Remove(dtbServiceRate.Rows.Find(intServiceID));
						var dtrTemp = dtbRateCodeSelected.Select("ServiceID = " + intServiceID);
						for (var j = 0; j <= dtrTemp.Length - 1; j++)
						{
							dtbRateCodeSelected.Rows.Remove(dtrTemp[j]);
						}
					}
					lstServiceRate.DataSource = dtbServiceRate.Copy();
					if (lstServiceRate.SelectedIndices.Count > 0)
					{
						btnRemoveServiceRate.Enabled = true;
					}
					else

					{
						btnRemoveServiceRate.Enabled = false;
					}
				}
				else
				{
					btnRemoveServiceRate.Enabled = false;
				}
				NotifyStateChange();
			}
			catch (FacadeException facadeException)
			{
				MessageBox.Show(this, facadeException.Message, Text, MessageBoxButtons.OK,
					MessageBoxIcon.Error);
			}
			catch (Exception exception)
			{
				MessageBox.Show(this,
					CustomMessage.Get(exception, Utils.Enumerations.ErrorType.ExceptionMessage),
					Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			// Rebinds after the try/catch, so the list matches dtbServiceRate even after an error.
			lstServiceRate.DataSource = dtbServiceRate.Copy();
		}

		#endregion

		#region Customer Status

		/// <summary>
		/// Builds the Datatable fromthe user seleted list items of the customer status list
		/// </summary>
		private void GetCustomerStatus()
		{
			int intUtilityStatusID;
			string strUtilityStatus;
			try
			{
				// The table is cleared and refilled from the current checks, so unticked statuses
				// drop out.
				dtbUtilityStatusSelected.Clear();
				for (var i = 0; i <= lstCustomerStatus.CheckedIndices.Count - 1; i++)
				{
					var dataRowView = (DataRowView) lstCustomerStatus.CheckedItems[i];
					intUtilityStatusID = (int) dataRowView["UtilityStatusID"];
					strUtilityStatus = (string) dataRowView["UtilityStatus"];

					var drUtilityStatus = dtbUtilityStatusSelected.NewRow();
					drUtilityStatus["UtilityStatusID"] = intUtilityStatusID;
					drUtilityStatus["UtilityStatus"] = strUtilityStatus;
					// Find with one value needs a single-column primary key on the caller's table.
					// A table with no key throws MissingPrimaryKeyException.
					if (dtbUtilityStatusSelected.Rows.Find(intUtilityStatusID) == null)
					{
						dtbUtilityStatusSelected.Rows.Add(drUtilityStatus);
					}
				}
			}
			catch (FacadeException facadeException)
			{
				MessageBox.Show(this, facadeException.Message, Text, MessageBoxButtons.OK,
					MessageBoxIcon.Error);
			}
			catch (Exception exception)
			{
				MessageBox.Show(this,
					CustomMessage.Get(exception, Utils.Enumerations.ErrorType.ExceptionMessage),
					Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Builds the UI controls based on the user selected filter items
		/// </summary>
		private void AddToCustomerStatus()
		{
			// Compares every list item with every saved status and checks the matches. IDs saved
			// but no longer offered are skipped.
			for (var i = 0; i <= lstCustomerStatus.Items.Count - 1; i++)
			{
				var dataRowView = (DataRowView) lstCustomerStatus.Items[i];
				for (var j = 0; j <= dtbUtilityStatusSelected.Rows.Count - 1; j++)
				{
					if ((int) dataRowView["UtilityStatusID"] == (int) dtbUtilityStatusSelected.Rows[j]["UtilityStatusID"])
					{
						// This raises lstCustomerStatus_ItemCheck, which enables OK.
						lstCustomerStatus.SetItemCheckState(i, CheckState.Checked);
					}
				}
			}
		}

		/// <summary>
		/// Handle the ItemCheck event
		/// </summary>
		private void lstCustomerStatus_ItemCheck(object sender, ItemCheckEventArgs e)
		{
			// ItemCheck fires before the change, so CheckedItems does not yet include it. The test
			// holds if a status stays checked, and it only ever enables OK.
			if (lstCustomerStatus.CheckedItems.Count > 1 || e.NewValue == CheckState.Checked)

			{
				ocgOKCancel.OKBtnEnabled = true;
			}
		}

		#endregion

		#region RevenueClass

		/// <summary>
		/// Based on the checked items populates the Datatable with the selected items
		/// </summary>
		private void GetRevenueClass()
		{
			int intRevenueClassID;
			string strRevenueClass;
			try
			{
				// Cleared and rebuilt from the checked list at Save, just like the statuses.
				dtbRevenueClassSelected.Clear();
				for (var i = 0; i <= lstRevenueClassification.CheckedIndices.Count - 1; i++)
				{
					var dataRowView = (DataRowView) lstRevenueClassification.CheckedItems[i];
					intRevenueClassID = (int) dataRowView["RevenueClassID"];
					strRevenueClass = (string) dataRowView["RevenueClass"];
					var drRevenueClassification = dtbRevenueClassSelected.NewRow();
					drRevenueClassification["RevenueClassID"] = intRevenueClassID;
					drRevenueClassification["RevenueClass"] = strRevenueClass;
					// Like the status table, Find here needs a single-column primary key on
					// RevenueClassID in the caller's table.
					if (dtbRevenueClassSelected.Rows.Find(intRevenueClassID) == null)
					{
						dtbRevenueClassSelected.Rows.Add(drRevenueClassification);
					}
				}
			}
			catch (FacadeException facadeException)
			{
				MessageBox.Show(this, facadeException.Message, Text, MessageBoxButtons.OK,
					MessageBoxIcon.Error);
			}
			catch (Exception exception)
			{
				MessageBox.Show(this,
					CustomMessage.Get(exception, Utils.Enumerations.ErrorType.ExceptionMessage),
					Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Populates the UI control bases on the user selected filter items
		/// </summary>
		private void AddToRevenueClass()
		{
			// Checks each listed class whose ID is saved. The tab handler calls this again on the
			// first visit to the tab.
			for (var i = 0; i <= lstRevenueClassification.Items.Count - 1; i++)
			{
				var dataRowView = (DataRowView) lstRevenueClassification.Items[i];
				for (var j = 0; j <= dtbRevenueClassSelected.Rows.Count - 1; j++)
				{
					if ((int) dataRowView["RevenueClassID"] == (int) dtbRevenueClassSelected.Rows[j]["RevenueClassID"])
					{
						lstRevenueClassification.SetItemCheckState(i, CheckState.Checked);
					}
				}
			}
		}

		/// <summary>
		/// Handle the ItemCheck event
		/// </summary>
		private void lstRevenueClassification_ItemCheck(object sender, ItemCheckEventArgs e)
		{
			// Same rule as the status list: it enables OK while a class stays checked, and never
			// disables it.
			if (lstRevenueClassification.CheckedItems.Count > 1 || e.NewValue == CheckState.Checked)
			{
				ocgOKCancel.OKBtnEnabled = true;
			}
		}

		#endregion RevenueClass

		/// <summary>
		/// Handles the Check changed event of the customer UDC codes
		/// </summary>
		private void lstCustomerUDCCode_ItemCheck(object sender, ItemCheckEventArgs e)
		{
			// ItemCheck runs before the count changes. With one value checked, unchecking it gives
			// count 1 and Unchecked, which disables Include. With two checked, unchecking one
			// gives 2, which keeps it on.
			if (lstCustomerUDCCode.CheckedIndices.Count > 1 || e.NewValue == CheckState.Checked)
			{
				btnAddCustomer.Enabled = true;
				IsExcluded(btnExcludeCustomer, true);
			}
			else
			{
				btnAddCustomer.Enabled = false;
				IsExcluded(btnExcludeCustomer, false);
			}
		}

		/// <summary>
		/// Handles the Check changed event of the location UDC codes
		/// </summary>
		private void lstLocationUDCCode_ItemCheck(object sender, ItemCheckEventArgs e)
		{
			// The same count rule for location values drives Include and, unless exclusion is off,
			// Exclude.
			if (lstLocationUDCCode.CheckedIndices.Count > 1 || e.NewValue == CheckState.Checked)
			{
				btnAddLocation.Enabled = true;
				IsExcluded(btnExcludeLocation, true);
			}
			else
			{
				btnAddLocation.Enabled = false;
				IsExcluded(btnExcludeLocation, false);
			}
		}

		/// <summary>
		/// Handle the ItemCheck event for the Service Rate
		/// </summary>
		private void lstRateCode_ItemCheck(object sender, ItemCheckEventArgs e)
		{
			// The same count rule for rate codes. It enables Add while at least one rate will stay
			// checked.
			if (lstRateCode.CheckedIndices.Count > 1 || e.NewValue == CheckState.Checked)
			{
				btnAddServiceRate.Enabled = true;
			}
			else

			{
				btnAddServiceRate.Enabled = false;
			}
		}

		/// <summary>
		/// Handle the ClosingEvent
		/// </summary>
		/// <param name="e">CancelEventArgs</param>
		protected override void OnClosing(CancelEventArgs e)
		{
			// The base closing logic runs first, then DialogResult decides whether the edits are
			// discarded.
			base.OnClosing(e);
			// The caller's customer, location and rate tables were edited in place, so Cancel
			// empties them. Status and revenue tables change only in Save and are left alone.
			if (DialogResult == DialogResult.Cancel)
			{
				dtbCustomerUDCSelected.Clear();
				dtbLocationUDCSelected.Clear();
				dtbRateCodeSelected.Clear();
			}
		}

		private void EnableDisableFilters()
		{
			// Disabling the status list keeps its saved checks visible but stops changes to them.
			lstCustomerStatus.Enabled = IsCustomerStatusListActive;
			tpgServiceAndRates.EnableControl(IsServiceRateFilterActive);
			// Keeps Add in line with the tab's state. Later checkbox and selection handlers can
			// still switch it on.
			btnAddServiceRate.Enabled = IsServiceRateFilterActive;
		}

		#endregion Event Handler
	}
}
