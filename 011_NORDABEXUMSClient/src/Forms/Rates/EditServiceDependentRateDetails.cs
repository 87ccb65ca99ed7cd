/*
 * Lets a user create, clone or edit a service-dependent rate on a tabbed form built on
 * EditRateBaseForm. PreLoadData fetches a lookup DataSet through RemoteObjects and uses it to fill
 * the service lists, combos and tier tables; for edits and clones, EditLoad then loads the stored
 * rate row, selected services, tiers and seasonal rate, and binds them. The user moves services
 * between available and selected lists for the base and consumption tabs, and edits two tier grids
 * through their dialogs: charge-calculation tiers and consumption tiers. Save packs the bound
 * DataSet, the service list, tier tables, deleted tiers and usage factors into XML and calls the
 * create or edit service; after a Save-button save it reloads the form in edit mode. Handlers
 * share the DataSource DataSet, dtbServiceTier, dtbConsTier, the deleted-tier table and the
 * blnhasMoved flag, and many of them write straight into row 0 of the ServiceDependentRate table.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Button;
using NORDABEX.UMS.FWK.UI.CheckBox;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.DataGrid;
using NORDABEX.UMS.FWK.UI.GroupBox;
using NORDABEX.UMS.FWK.UI.Label;
using NORDABEX.UMS.FWK.UI.ListBox;
using NORDABEX.UMS.FWK.UI.TabPage;
using NORDABEX.UMS.FWK.UI.DataGridColumnStyles;
using NORDABEX.UMS.Client.Utils;
using System.Windows.Media;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Client.ViewModels.Accounting;
using NORDABEX.UMS.Client.Common.Windows.Accounting;
using NORDABEX.UMS.Client.Presentation;
using NORDABEX.UMS.Client.Common.ViewModels.Accounting;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.Client.Forms.CodeLibrary;
using NORDABEX.UMS.Shared.Models;
using NordabexBtnGrp = NORDABEX.UMS.FWK.UI.NordabexBtnGrp;

namespace NORDABEX.UMS.Client.Forms.Rates
{
	/// <summary>
	/// Service-dependent rate editor; the base form supplies the general, fees and taxes tabs and
	/// the shared controls such as lcgServiceID, ltgRateCode and eprValidate, and this class adds
	/// the Base, Consumption and Usage Factors tabs.
	/// </summary>
	public class EditServiceDependentRateDetails : EditRateBaseForm
	{
		/// <summary>
		/// Backing field intRateID is read by EditLoad, Save and the tier dialogs; in add mode Save
		/// overwrites it with the ID returned by CreateServiceDependentRate, so the reload after
		/// saving works on the new rate.
		/// </summary>
		public int RateID {
			get { return intRateID; }
			set { intRateID = value; }
		}
		// The form's data is the rate's DataSet; the base edit form keeps it as an object.
		private new DataSet DataSource {
			get { return base.DataSource as DataSet; }
			set { base.DataSource = value; }
		}
		/// <summary>
		/// Usage factor tab; PreLoadData gives it the tblRateUsageFactor table and calls
		/// PopulateFactorData, and Save reads its XML through GetFactorXML.
		/// </summary>
		NORDABEXUsageFactor tpUsageFactor;
		/// <summary>
		/// Copy of the ServiceList lookup table bound to lstAvailableServices; EditLoad removes the
		/// rows already selected and the rate's own service before binding it. The move-button
		/// handlers declare locals with the same name and rebind the list to those instead.
		/// </summary>
		private DataTable dtbAvailableServices = new DataTable();
		/// <summary>
		/// Selected base services; EditLoad assigns the tblSurchargeService table, and a service
		/// chosen in lcgServiceID is removed from it so a rate cannot depend on itself.
		/// </summary>
		private DataTable dtbSelectedServices = new DataTable();
		/// <summary>
		/// Copy of the ConsumptionService lookup table feeding lstAvailableConServices; EditLoad
		/// prunes it the same way as the base list.
		/// </summary>
		private DataTable dtbConsumpServices = new DataTable();
		private Formatter objFormatter = new Formatter();
		/// <summary>
		/// Lookup DataSet returned by PrepopulateServiceDependentRate; its tables fill the lists,
		/// combos and both tier tables during PreLoadData.
		/// </summary>
		private DataSet dsServiceDependent = new DataSet();
		/// <summary>
		/// Selected consumption services loaded by EditLoad from the SelectedConsService table.
		/// </summary>
		private DataTable dtbSelectedconService = new DataTable();
		/// <summary>
		/// Rate row source in add mode: PreLoadData passes it to BuildDataSource and, when it holds
		/// a row, seeds that row's defaults; the bill date handler also writes PrimeServiceID into
		/// it.
		/// </summary>
		private DataTable dtbServiceDependentRate = new DataTable();

		private DataTable dtbPrimeServices = new DataTable();
		private DataTable dtbBillDate = new DataTable();

		/// <summary>
		/// Separate copy of the comparison-method table for the consumption combo, so that combo
		/// and the tier grid's combo column, which uses dbCCM, do not share one DataView.
		/// </summary>
		private DataTable dtbConsumptionCCM = new DataTable();
		/// <summary>
		/// Scratch copy of the consumption tiers, rebuilt on each grid move or row change, used to
		/// compare EffectiveDate values between neighbouring rows.
		/// </summary>
		private DataTable dtbConsumptionTier = new DataTable();

		private NordabexTabPage tpgBase;
		private System.ComponentModel.IContainer components;
		private NordabexListBox lstServiceID;
		private NordabexListBox lstAvailableServices;
		private ImageButton btnMoveLt;
		private ImageButton btnMoveRt;
		private NordabexGroupBox grpServices;

		private NordabexLabel lblSelectedServices;
		private NordabexLabel lblAvailableServices;
		private NordabexTabPage tpgConsumption;
		private NordabexGroupBox grpConsumptionServices;
		private NordabexCheckBox chkUseConsumption;
		private NordabexLblComboGrp lcgConsumptionCCMID;
		private NordabexLblComboGrp lcgMeasureUnitID;
		private NordabexListBox lstAvailableConServices;
		private NordabexLabel lblAvailable;
		private NordabexLabel lblSelected;
		private NordabexListBox lstSelectedConServices;
		/// <summary>
		/// Gate for Grid_SelectedRowChanged: BeforeMove clears it, and AfterMove sets it again only
		/// after a TierNo swap; adding or editing a tier also sets it. While it is false, the
		/// move-button states are not recomputed.
		/// </summary>
		private bool blnhasMoved = true;
		private NordabexDataGridMoveUpDown grdTierGrid;

		private NordabexLblComboGrp lcgPrimeServiceID;
		private NordabexLblComboGrp lcgBillDateID;
		private NordabexGroupBox grpOptions;

		/// <summary>
		/// Consumption tier table bound to grdTierGrid; in add mode without a clone it is built
		/// empty from the grid style, otherwise it comes from the lookup set, EditLoad or
		/// FetchRateTier.
		/// </summary>
		private System.Data.DataTable dtbConsTier;
		private ArrayList arlDelList;
		private int intRateID;
		/// <summary>
		/// ServiceID from the first tblRateDetail row, set in EditLoad and used to tell whether the
		/// rate's own service is among the selected consumption services.
		/// </summary>
		private int intServiceID;
		private NordabexGroupBox grpAmountDetails;
		private NordabexCheckBox chkProrateChange;
		private NordabexDataGridTbg grdServiceDependentTier;
		private NordabexLblComboGrp lcgRoundDirectionID;
		private NordabexLblComboGrp lcgRoundIncrementID;
		private NordabexGroupBox grpServiceDependentTier;
		/// <summary>
		/// Empty-schema clone of ServiceDependentTier named DeletedServiceDependentTiers; the
		/// delete handler imports removed saved tiers into it, Save sends it as XML, and an edit
		/// save clears it.
		/// </summary>
		private DataTable dtbDeletedServiceDepedentTiers;
		/// <summary>
		/// Charge-calculation tiers bound to grdServiceDependentTier; the add, edit and delete
		/// handlers replace it, and Save adds a copy of it to DataSource.
		/// </summary>
		private DataTable dtbServiceTier;
		private NordabexLblCurTxtGrp ltgMinAmount;
		private NordabexLblCurTxtGrp ltgMaxAmount;
		private NordabexCheckBox chkEnforceMinAmount;
		private NordabexCheckBox chkEnforceMaxAmount;
		private NordabexCheckBox chkIsAmtOverride;
		/// <summary>
		/// TierNo of the selected charge-calculation row, tracked on row change and handed to the
		/// edit dialog to identify the tier.
		/// </summary>
		private string strChargeCalculationTierNo = String.Empty;
		private NordabexCheckBox chkBillZeroBaseServices;
		private ImageButton btnRemove;
		private ImageButton btnSelect;
		/// <summary>
		/// Cached tier history for the rate; IsHistoryExist fetches it when it is null or empty,
		/// and the delete handler nulls it after every delete so the next delete reads fresh
		/// history.
		/// </summary>
		private DataTable dtbServiceDepRateTierHistory;
		/// <summary>
		/// Comparison-method table from the lookup set, used uncopied as the data source of the
		/// tier grid's comparison combo column.
		/// </summary>
		private DataTable dbCCM;

		/// <summary>
		/// Designer setup runs first, because the grid events below are hooked onto
		/// grdTierGrid.Grid, which must already exist; the move events are wired in
		/// InitializeComponent instead.
		/// </summary>
		public EditServiceDependentRateDetails()
		{
			InitializeComponent();
			// This size is overridden again by SetFormDesign, which PreLoadData calls.
			grdTierGrid.Grid.Size = new System.Drawing.Size(435, 130);
			grdTierGrid.Grid.WillNotifyStateChange = true;
			grdTierGrid.Grid.AddClick += new NordabexBtnGrp.AddClickedHandler(Grid_AddClick);
			grdTierGrid.Grid.EditClick += new NordabexBtnGrp.EditClickedHandler(Grid_EditClick);
			grdTierGrid.Grid.DeleteClick += new NordabexBtnGrp.DeleteClickedHandler(Grid_DeleteClick);
			// Hooked on the inner Grid so move-button availability can be recomputed whenever the
			// consumption tier selection changes.
			grdTierGrid.Grid.SelectedRowChanged += new SelectedRowChangedHandler(Grid_SelectedRowChanged);
			arlDelList = new ArrayList();
		}

		/// <summary>
		/// Disposes the designer container before the base form disposes its own resources.
		/// </summary>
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
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditServiceDependentRateDetails));
			this.tpgBase = new NORDABEX.UMS.FWK.UI.TabPage.NordabexTabPage(this.components);
			this.grpServiceDependentTier = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
			this.grdServiceDependentTier = new NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridTbg();
			this.grpServices = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
			this.lblSelectedServices = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
			this.lstServiceID = new NORDABEX.UMS.FWK.UI.ListBox.NordabexListBox(this.components);
			this.btnMoveLt = new NORDABEX.UMS.FWK.UI.Button.ImageButton();
			this.btnMoveRt = new NORDABEX.UMS.FWK.UI.Button.ImageButton();
			this.lstAvailableServices = new NORDABEX.UMS.FWK.UI.ListBox.NordabexListBox(this.components);
			this.lblAvailableServices = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
			this.tpgConsumption = new NORDABEX.UMS.FWK.UI.TabPage.NordabexTabPage(this.components);
			this.grdTierGrid = new NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridMoveUpDown();
			this.grpConsumptionServices = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
			this.btnRemove = new NORDABEX.UMS.FWK.UI.Button.ImageButton();
			this.btnSelect = new NORDABEX.UMS.FWK.UI.Button.ImageButton();
			this.lcgRoundDirectionID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
			this.lcgRoundIncrementID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
			this.lblSelected = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
			this.lblAvailable = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
			this.lstSelectedConServices = new NORDABEX.UMS.FWK.UI.ListBox.NordabexListBox(this.components);
			this.lstAvailableConServices = new NORDABEX.UMS.FWK.UI.ListBox.NordabexListBox(this.components);
			this.lcgMeasureUnitID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
			this.lcgConsumptionCCMID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
			this.chkUseConsumption = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
			this.lcgPrimeServiceID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
			this.lcgBillDateID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
			this.grpOptions = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
			this.chkProrateChange = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
			this.grpAmountDetails = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
			this.chkIsAmtOverride = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
			this.chkBillZeroBaseServices = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
			this.ltgMinAmount = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCurTxtGrp();
			this.ltgMaxAmount = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCurTxtGrp();
			this.chkEnforceMinAmount = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox();
			this.chkEnforceMaxAmount = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox();
			this.tpUsageFactor = new NORDABEXUsageFactor();
			this.grpServiceDetails.SuspendLayout();
			this.tpcEditOccupancyRate.SuspendLayout();
			this.tpGeneral.SuspendLayout();
			this.tpFeesAndTaxes.SuspendLayout();
			this.grpRateDetails.SuspendLayout();
			this.grpGeneralLedger.SuspendLayout();
			this.grpFees.SuspendLayout();
			this.grpTaxes.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
			this.tpgBase.SuspendLayout();
			this.grpServiceDependentTier.SuspendLayout();
			this.grpServices.SuspendLayout();
			this.tpgConsumption.SuspendLayout();
			this.grpConsumptionServices.SuspendLayout();
			this.grpOptions.SuspendLayout();
			this.grpAmountDetails.SuspendLayout();
			this.SuspendLayout();
			// 
			// grpServiceDetails
			// 
			this.grpServiceDetails.Size = new System.Drawing.Size(518, 67);
			// 
			// lcgServiceID
			// 
			this.lcgServiceID.ComboBoxWidth = 244;
			this.lcgServiceID.Size = new System.Drawing.Size(244, 37);
			this.lcgServiceID.Tag = "lcgService";
			this.lcgServiceID.ComboBoxSelectionChangeCommitted += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.ComboBoxSelectionChangeCommittedHandler(this.lcgServiceID_CmbBoxSelectionChangeCommitted);
			// 
			// lcgRateTypeID
			// 
			this.lcgRateTypeID.ComboBoxWidth = 244;
			this.lcgRateTypeID.Location = new System.Drawing.Point(264, 20);
			this.lcgRateTypeID.Size = new System.Drawing.Size(244, 37);
			// 
			// tpcEditOccupancyRate
			// 
			this.tpcEditOccupancyRate.Controls.Add(this.tpgBase);
			this.tpcEditOccupancyRate.Controls.Add(this.tpgConsumption);
			this.tpcEditOccupancyRate.Controls.Add(this.tpUsageFactor);
			this.tpcEditOccupancyRate.Size = new System.Drawing.Size(518, 553);
			this.tpcEditOccupancyRate.Controls.SetChildIndex(this.tpUsageFactor, 0);
			this.tpcEditOccupancyRate.Controls.SetChildIndex(this.tpgConsumption, 0);
			this.tpcEditOccupancyRate.Controls.SetChildIndex(this.tpgBase, 0);
			this.tpcEditOccupancyRate.Controls.SetChildIndex(this.tpFeesAndTaxes, 0);
			this.tpcEditOccupancyRate.Controls.SetChildIndex(this.tpGeneral, 0);
			// 
			// tpGeneral
			// 
			this.tpGeneral.Controls.Add(this.grpAmountDetails);
			this.tpGeneral.Controls.Add(this.grpOptions);
			this.tpGeneral.Size = new System.Drawing.Size(510, 494);
			this.tpGeneral.Controls.SetChildIndex(this.grpOptions, 0);
			this.tpGeneral.Controls.SetChildIndex(this.grpGeneralLedger, 0);
			this.tpGeneral.Controls.SetChildIndex(this.grpRateDetails, 0);
			this.tpGeneral.Controls.SetChildIndex(this.grpAmountDetails, 0);
			// 
			// tpFeesAndTaxes
			// 
			this.tpFeesAndTaxes.Size = new System.Drawing.Size(510, 494);
			// 
			// grpTaxes
			// 
			this.grpTaxes.Location = new System.Drawing.Point(10, 181);
			this.grpTaxes.Size = new System.Drawing.Size(490, 161);
			// 
			// grpFees
			// 
			this.grpFees.Location = new System.Drawing.Point(10, 10);
			this.grpFees.Size = new System.Drawing.Size(490, 161);
			// 
			// btnSave
			// 
			this.btnSave.Location = new System.Drawing.Point(294, 657);
			// 
			// grpRateDetails
			// 
			this.grpRateDetails.Location = new System.Drawing.Point(10, 10);
			this.grpRateDetails.Size = new System.Drawing.Size(490, 234);
			// 
			// ltgRateCode
			// 
			this.ltgRateCode.Tag = "ltgRateCode";
			// 
			// chkIsActive
			// 
			this.chkIsActive.Tag = "chkIsActive";
			// 
			// chkIsOverrideBillPeriod
			// 
			this.chkIsOverrideBillPeriod.Location = new System.Drawing.Point(10, 184);
			// 
			// lcgBillPeriodID
			// 
			this.lcgBillPeriodID.Tag = "lcgBillPeriodID";
			// 
			// grpGeneralLedger
			// 
			this.grpGeneralLedger.Location = new System.Drawing.Point(10, 450);
			this.grpGeneralLedger.Size = new System.Drawing.Size(490, 67);
			this.grpGeneralLedger.TabIndex = 110;
			// 
			// btnGLLookup
			// 
			this.btnGLLookup.Click += new System.EventHandler(this.btnCodeGroup_Click);
			// 
			// ocgOKCancel
			// 
			this.ocgOKCancel.Location = new System.Drawing.Point(375, 626);
			// 
			// tpgBase
			// 
			this.tpgBase.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.tpgBase.Controls.Add(this.grpServiceDependentTier);
			this.tpgBase.Controls.Add(this.grpServices);
			this.tpgBase.Location = new System.Drawing.Point(4, 22);
			this.tpgBase.Name = "tpgBase";
			this.tpgBase.Size = new System.Drawing.Size(510, 494);
			this.tpgBase.TabIndex = 2;
			this.tpgBase.Tag = "tpgBase";
			this.tpgBase.Text = "Base";
			// 
			// grpServiceDependentTier
			// 
			this.grpServiceDependentTier.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.grpServiceDependentTier.Controls.Add(this.grdServiceDependentTier);
			this.grpServiceDependentTier.Location = new System.Drawing.Point(10, 230);
			this.grpServiceDependentTier.Name = "grpServiceDependentTier";
			this.grpServiceDependentTier.Size = new System.Drawing.Size(490, 197);
			this.grpServiceDependentTier.TabIndex = 1001;
			this.grpServiceDependentTier.TabStop = false;
			this.grpServiceDependentTier.Tag = "grpServiceDependentTier";
			this.grpServiceDependentTier.Text = "Charge calculation";
			// 
			// grdServiceDependentTier
			// 
			this.grdServiceDependentTier.AddBtnTag = "NordabexAddBtn";
			this.grdServiceDependentTier.AddBtnText = "";
			this.grdServiceDependentTier.AllowNavigation = true;
			this.grdServiceDependentTier.DataMember = "";
			this.grdServiceDependentTier.DataSource = null;
			this.grdServiceDependentTier.DeleteBtnTag = "NordabexDeleteBtn";
			this.grdServiceDependentTier.DeleteBtnText = "";
			this.grdServiceDependentTier.DeleteDialogResult = System.Windows.Forms.DialogResult.None;
			this.grdServiceDependentTier.DeleteTitleID = 0;
			this.grdServiceDependentTier.DialogButtons = System.Windows.Forms.MessageBoxButtons.YesNo;
			this.grdServiceDependentTier.DialogDefaultButton = System.Windows.Forms.MessageBoxDefaultButton.Button1;
			this.grdServiceDependentTier.DialogIcon = System.Windows.Forms.MessageBoxIcon.Question;
			this.grdServiceDependentTier.EditBtnTag = "NordabexEditBtn";
			this.grdServiceDependentTier.EditBtnText = "";
			this.grdServiceDependentTier.EnableAddBtn = true;
			this.grdServiceDependentTier.EnableDeleteBtn = true;
			this.grdServiceDependentTier.EnableEditBtn = true;
			this.grdServiceDependentTier.EnableMultipleSelection = true;
			this.grdServiceDependentTier.FlatMode = false;
			this.grdServiceDependentTier.FormId = 0;
			this.grdServiceDependentTier.GridSize = new System.Drawing.Size(470, 139);
			this.grdServiceDependentTier.HeaderKey = null;
			this.grdServiceDependentTier.HeaderTextID = 0;
			this.grdServiceDependentTier.IsColumnResized = false;
			this.grdServiceDependentTier.Location = new System.Drawing.Point(10, 20);
			this.grdServiceDependentTier.MessageID = 132;
			this.grdServiceDependentTier.Name = "grdServiceDependentTier";
			this.grdServiceDependentTier.Position = -1;
			this.grdServiceDependentTier.PrimaryKey = null;
			this.grdServiceDependentTier.ReadOnly = true;
			this.grdServiceDependentTier.SelectionMode = NORDABEX.UMS.FWK.UI.GridSelectionMode.CELL;
			this.grdServiceDependentTier.Size = new System.Drawing.Size(470, 167);
			this.grdServiceDependentTier.TabIndex = 594;
			this.grdServiceDependentTier.TableName = null;
			this.grdServiceDependentTier.TriBtnLocation = new System.Drawing.Point(235, 144);
			this.grdServiceDependentTier.TriButtonAlignment = NORDABEX.UMS.FWK.UI.ButtonAlignment.Center;
			this.grdServiceDependentTier.WillNotifyStateChange = true;
			this.grdServiceDependentTier.DeleteClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.DeleteClickedHandler(this.grdServiceDependentTier_DeleteClick);
			this.grdServiceDependentTier.EditClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.EditClickedHandler(this.grdServiceDependentTier_EditClick);
			this.grdServiceDependentTier.AddClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.AddClickedHandler(this.grdServiceDependentTier_AddClick);
			this.grdServiceDependentTier.DoubleClick += new System.EventHandler(this.grdServiceDependentTier_DoubleClick);
			this.grdServiceDependentTier.SelectedRowChanged += new NORDABEX.UMS.FWK.UI.DataGrid.SelectedRowChangedHandler(this.grdServiceDependentTier_SelectedRowChanged);
			// 
			// grpServices
			// 
			this.grpServices.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.grpServices.Controls.Add(this.lblSelectedServices);
			this.grpServices.Controls.Add(this.lstServiceID);
			this.grpServices.Controls.Add(this.btnMoveLt);
			this.grpServices.Controls.Add(this.btnMoveRt);
			this.grpServices.Controls.Add(this.lstAvailableServices);
			this.grpServices.Controls.Add(this.lblAvailableServices);
			this.grpServices.Controls.Add(this.chkBillZeroBaseServices);
			this.grpServices.Location = new System.Drawing.Point(10, 10);
			this.grpServices.Name = "grpServices";
			this.grpServices.Size = new System.Drawing.Size(490, 220);
			this.grpServices.TabIndex = 220;
			this.grpServices.TabStop = false;
			this.grpServices.Tag = "grpBaseService";
			this.grpServices.Text = "Base services";
			// 
			// lblSelectedServices
			// 
			this.lblSelectedServices.IsLabelFromResource = true;
			this.lblSelectedServices.Location = new System.Drawing.Point(266, 20);
			this.lblSelectedServices.Name = "lblSelectedServices";
			this.lblSelectedServices.Size = new System.Drawing.Size(94, 13);
			this.lblSelectedServices.TabIndex = 270;
			this.lblSelectedServices.Tag = "lblSelectedServices";
			this.lblSelectedServices.Text = "Selected services:";
			// 
			// lstServiceID
			// 
			this.lstServiceID.Location = new System.Drawing.Point(266, 36);
			this.lstServiceID.Name = "lstServiceID";
			this.lstServiceID.ScrollAlwaysVisible = true;
			this.lstServiceID.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.lstServiceID.Size = new System.Drawing.Size(214, 147);
			this.lstServiceID.TabIndex = 260;
			this.lstServiceID.Tag = "lstServiceID";
			this.lstServiceID.WillNotifyStateChange = false;
			// 
			// btnMoveLt
			// 
			this.btnMoveLt.BackColor = System.Drawing.Color.Transparent;
			this.btnMoveLt.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnMoveLt.FlatAppearance.BorderSize = 0;
			this.btnMoveLt.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
			this.btnMoveLt.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
			this.btnMoveLt.Image = global::NORDABEX.UMS.Client.Properties.Resources.back_32;
			this.btnMoveLt.Location = new System.Drawing.Point(229, 117);
			this.btnMoveLt.Name = "btnMoveLt";
			this.btnMoveLt.Size = new System.Drawing.Size(32, 32);
			this.btnMoveLt.TabIndex = 270;
			this.btnMoveLt.Tag = "btnRemove";
			this.btnMoveLt.UseVisualStyleBackColor = false;
			this.btnMoveLt.Click += new System.EventHandler(this.btnMoveLt_Click);
			// 
			// btnMoveRt
			// 
			this.btnMoveRt.BackColor = System.Drawing.Color.Transparent;
			this.btnMoveRt.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnMoveRt.FlatAppearance.BorderSize = 0;
			this.btnMoveRt.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
			this.btnMoveRt.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
			this.btnMoveRt.Image = global::NORDABEX.UMS.Client.Properties.Resources.next_32;
			this.btnMoveRt.Location = new System.Drawing.Point(229, 75);
			this.btnMoveRt.Name = "btnMoveRt";
			this.btnMoveRt.Size = new System.Drawing.Size(32, 32);
			this.btnMoveRt.TabIndex = 250;
			this.btnMoveRt.Tag = "btnSelect";
			this.btnMoveRt.UseVisualStyleBackColor = false;
			this.btnMoveRt.Click += new System.EventHandler(this.btnMoveRt_Click);
			// 
			// lstAvailableServices
			// 
			this.lstAvailableServices.Location = new System.Drawing.Point(10, 36);
			this.lstAvailableServices.Name = "lstAvailableServices";
			this.lstAvailableServices.ScrollAlwaysVisible = true;
			this.lstAvailableServices.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.lstAvailableServices.Size = new System.Drawing.Size(214, 147);
			this.lstAvailableServices.TabIndex = 240;
			this.lstAvailableServices.Tag = "lstAvailableServices";
			this.lstAvailableServices.WillNotifyStateChange = false;
			// 
			// lblAvailableServices
			// 
			this.lblAvailableServices.IsLabelFromResource = true;
			this.lblAvailableServices.Location = new System.Drawing.Point(10, 20);
			this.lblAvailableServices.Name = "lblAvailableServices";
			this.lblAvailableServices.Size = new System.Drawing.Size(95, 13);
			this.lblAvailableServices.TabIndex = 230;
			this.lblAvailableServices.Tag = "lblAvailableServices";
			this.lblAvailableServices.Text = "Available services:";
			// 
			// chkBillZeroBaseServices
			// 
			this.chkBillZeroBaseServices.IsLabelFromResource = true;
			this.chkBillZeroBaseServices.Location = new System.Drawing.Point(10, 193);
			this.chkBillZeroBaseServices.Name = "chkBillZeroBaseServices";
			this.chkBillZeroBaseServices.Size = new System.Drawing.Size(131, 18);
			this.chkBillZeroBaseServices.Text = "Bill Zero if all Base Services Bill Zero";
			this.chkBillZeroBaseServices.Tag = "chkBillZeroBaseServices";
			this.chkBillZeroBaseServices.TabIndex = 260;
			this.chkBillZeroBaseServices.CheckedChanged += new System.EventHandler(this.ChkBillZeroBaseServices_CheckedChanged);
			// 
			// tpgConsumption
			// 
			this.tpgConsumption.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.tpgConsumption.Controls.Add(this.grdTierGrid);
			this.tpgConsumption.Controls.Add(this.grpConsumptionServices);
			this.tpgConsumption.Location = new System.Drawing.Point(4, 22);
			this.tpgConsumption.Name = "tpgConsumption";
			this.tpgConsumption.Size = new System.Drawing.Size(510, 494);
			this.tpgConsumption.TabIndex = 2;
			this.tpgConsumption.Text = "Consumption";
			// 
			// grdTierGrid
			// 
			this.grdTierGrid.AddBtnTag = "NordabexAddBtn";
			this.grdTierGrid.AddBtnText = "";
			this.grdTierGrid.AddBtnVisible = false;
			this.grdTierGrid.AutoScroll = true;
			this.grdTierGrid.btnMoveDownLocation = new System.Drawing.Point(450, 75);
			this.grdTierGrid.btnMoveFristLocation = new System.Drawing.Point(450, 20);
			this.grdTierGrid.btnMoveLastLocation = new System.Drawing.Point(450, 120);
			this.grdTierGrid.btnMoveUpLocation = new System.Drawing.Point(450, 35);
			this.grdTierGrid.DataMember = "";
			this.grdTierGrid.DataSource = null;
			this.grdTierGrid.DeleteBtnTag = "NordabexDeleteBtn";
			this.grdTierGrid.DeleteBtnText = "";
			this.grdTierGrid.DeleteBtnVisible = false;
			this.grdTierGrid.DeleteTitleID = 0;
			this.grdTierGrid.DialogButtons = System.Windows.Forms.MessageBoxButtons.YesNo;
			this.grdTierGrid.DialogDefaultButton = System.Windows.Forms.MessageBoxDefaultButton.Button1;
			this.grdTierGrid.DialogIcon = System.Windows.Forms.MessageBoxIcon.Question;
			this.grdTierGrid.EditBtnTag = "NordabexEditBtn";
			this.grdTierGrid.EditBtnText = "";
			this.grdTierGrid.EditBtnVisible = false;
			this.grdTierGrid.EnableMultipleSelection = false;
			this.grdTierGrid.FlatMode = false;
			this.grdTierGrid.GridSize = new System.Drawing.Size(435, 112);
			this.grdTierGrid.GroupBoxTag = "grpConsumptionTiers";
			this.grdTierGrid.GroupSize = new System.Drawing.Size(490, 170);
			this.grdTierGrid.HeaderTextID = 0;
			this.grdTierGrid.IsColumnResized = true;
			this.grdTierGrid.Location = new System.Drawing.Point(0, 244);
			this.grdTierGrid.MessageID = 132;
			this.grdTierGrid.MoveDownbtnEnabled = false;
			this.grdTierGrid.MoveFristbtnEnabled = false;
			this.grdTierGrid.MoveFristbtnVisible = false;
			this.grdTierGrid.MoveLastbtnEnabled = false;
			this.grdTierGrid.MoveLastbtnVisible = false;
			this.grdTierGrid.MoveUpbtnEnabled = false;
			this.grdTierGrid.Name = "grdTierGrid";
			this.grdTierGrid.Position = -1;
			this.grdTierGrid.PrimaryKey = null;
			this.grdTierGrid.ReadOnly = true;
			this.grdTierGrid.SelectionMode = NORDABEX.UMS.FWK.UI.GridSelectionMode.CELL;
			this.grdTierGrid.Size = new System.Drawing.Size(510, 190);
			this.grdTierGrid.TabIndex = 20;
			this.grdTierGrid.TableName = null;
			this.grdTierGrid.TriBtnLocation = new System.Drawing.Point(200, 117);
			this.grdTierGrid.TriButtonAlignment = NORDABEX.UMS.FWK.UI.ButtonAlignment.Center;
			this.grdTierGrid.WillNotifyStateChange = true;
			this.grdTierGrid.AfterMove += new NORDABEX.UMS.FWK.UI.DataGrid.DataGridMoveHandler(this.grdTierGrid_AfterMove);
			this.grdTierGrid.BeforeMove += new NORDABEX.UMS.FWK.UI.DataGrid.DataGridMoveHandler(this.grdTierGrid_BeforeMove);
			// 
			// grpConsumptionServices
			// 
			this.grpConsumptionServices.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.grpConsumptionServices.Controls.Add(this.btnRemove);
			this.grpConsumptionServices.Controls.Add(this.btnSelect);
			this.grpConsumptionServices.Controls.Add(this.lcgRoundDirectionID);
			this.grpConsumptionServices.Controls.Add(this.lcgRoundIncrementID);
			this.grpConsumptionServices.Controls.Add(this.lblSelected);
			this.grpConsumptionServices.Controls.Add(this.lblAvailable);
			this.grpConsumptionServices.Controls.Add(this.lstSelectedConServices);
			this.grpConsumptionServices.Controls.Add(this.lstAvailableConServices);
			this.grpConsumptionServices.Controls.Add(this.lcgMeasureUnitID);
			this.grpConsumptionServices.Controls.Add(this.lcgConsumptionCCMID);
			this.grpConsumptionServices.Controls.Add(this.chkUseConsumption);
			this.grpConsumptionServices.Location = new System.Drawing.Point(10, 10);
			this.grpConsumptionServices.Name = "grpConsumptionServices";
			this.grpConsumptionServices.Size = new System.Drawing.Size(490, 234);
			this.grpConsumptionServices.TabIndex = 10;
			this.grpConsumptionServices.TabStop = false;
			this.grpConsumptionServices.Tag = "grpConsumptionServices";
			this.grpConsumptionServices.Text = "Consumption services";
			// 
			// btnRemove
			// 
			this.btnRemove.BackColor = System.Drawing.Color.Transparent;
			this.btnRemove.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnRemove.FlatAppearance.BorderSize = 0;
			this.btnRemove.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
			this.btnRemove.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
			this.btnRemove.Image = global::NORDABEX.UMS.Client.Properties.Resources.back_32;
			this.btnRemove.Location = new System.Drawing.Point(229, 132);
			this.btnRemove.Name = "btnRemove";
			this.btnRemove.Size = new System.Drawing.Size(32, 32);
			this.btnRemove.TabIndex = 60;
			this.btnRemove.UseVisualStyleBackColor = true;
			this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
			// 
			// btnSelect
			// 
			this.btnSelect.BackColor = System.Drawing.Color.Transparent;
			this.btnSelect.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnSelect.FlatAppearance.BorderSize = 0;
			this.btnSelect.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
			this.btnSelect.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
			this.btnSelect.Image = global::NORDABEX.UMS.Client.Properties.Resources.next_32;
			this.btnSelect.Location = new System.Drawing.Point(229, 95);
			this.btnSelect.Name = "btnSelect";
			this.btnSelect.Size = new System.Drawing.Size(32, 32);
			this.btnSelect.TabIndex = 50;
			this.btnSelect.UseVisualStyleBackColor = true;
			this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
			// 
			// lcgRoundDirectionID
			// 
			this.lcgRoundDirectionID.AddBlankRow = false;
			this.lcgRoundDirectionID.ComboBoxCausesValidation = true;
			this.lcgRoundDirectionID.ComboBoxDataSource = null;
			this.lcgRoundDirectionID.ComboBoxDescriptionMember = "";
			this.lcgRoundDirectionID.ComboBoxDisplayMember = "";
			this.lcgRoundDirectionID.ComboBoxEnabled = true;
			this.lcgRoundDirectionID.ComboBoxItemHeight = 13;
			this.lcgRoundDirectionID.ComboBoxMaxDropDownItems = 8;
			this.lcgRoundDirectionID.ComboBoxMaxLength = 0;
			this.lcgRoundDirectionID.ComboBoxSelectedIndex = -1;
			this.lcgRoundDirectionID.ComboBoxSelectedItem = null;
			this.lcgRoundDirectionID.ComboBoxSelectedText = "";
			this.lcgRoundDirectionID.ComboBoxSelectedValue = null;
			this.lcgRoundDirectionID.ComboBoxShowDescription = false;
			this.lcgRoundDirectionID.ComboBoxSorted = false;
			this.lcgRoundDirectionID.ComboBoxTabIndex = 2;
			this.lcgRoundDirectionID.ComboBoxText = "";
			this.lcgRoundDirectionID.ComboBoxValueMember = "";
			this.lcgRoundDirectionID.ComboBoxWidth = 230;
			this.lcgRoundDirectionID.IsRequired = false;
			this.lcgRoundDirectionID.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Left;
			this.lcgRoundDirectionID.LabelTabIndex = 0;
			this.lcgRoundDirectionID.LabelText = "Round direction:    ";
			this.lcgRoundDirectionID.LabelWidth = 97;
			this.lcgRoundDirectionID.Location = new System.Drawing.Point(10, 187);
			this.lcgRoundDirectionID.Name = "lcgRoundDirectionID";
			this.lcgRoundDirectionID.Size = new System.Drawing.Size(230, 37);
			this.lcgRoundDirectionID.TabIndex = 80;
			this.lcgRoundDirectionID.Tag = "lcgRoundDirectionID";
			this.lcgRoundDirectionID.ViewEnabled = false;
			this.lcgRoundDirectionID.Load += new System.EventHandler(this.nordabexLblComboGrp1_Load);
			this.lcgRoundDirectionID.ComboBoxSelectedIndexChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.ComboBoxSelectedIndexChangedHandler(this.lcgRoundDirectionID_CmbBoxSelectedIndexChanged);
			// 
			// lcgRoundIncrementID
			// 
			this.lcgRoundIncrementID.AddBlankRow = false;
			this.lcgRoundIncrementID.ComboBoxCausesValidation = true;
			this.lcgRoundIncrementID.ComboBoxDataSource = null;
			this.lcgRoundIncrementID.ComboBoxDescriptionMember = "";
			this.lcgRoundIncrementID.ComboBoxDisplayMember = "";
			this.lcgRoundIncrementID.ComboBoxEnabled = true;
			this.lcgRoundIncrementID.ComboBoxItemHeight = 13;
			this.lcgRoundIncrementID.ComboBoxMaxDropDownItems = 8;
			this.lcgRoundIncrementID.ComboBoxMaxLength = 0;
			this.lcgRoundIncrementID.ComboBoxSelectedIndex = -1;
			this.lcgRoundIncrementID.ComboBoxSelectedItem = null;
			this.lcgRoundIncrementID.ComboBoxSelectedText = "";
			this.lcgRoundIncrementID.ComboBoxSelectedValue = null;
			this.lcgRoundIncrementID.ComboBoxShowDescription = false;
			this.lcgRoundIncrementID.ComboBoxSorted = false;
			this.lcgRoundIncrementID.ComboBoxTabIndex = 2;
			this.lcgRoundIncrementID.ComboBoxText = "";
			this.lcgRoundIncrementID.ComboBoxValueMember = "";
			this.lcgRoundIncrementID.ComboBoxWidth = 230;
			this.lcgRoundIncrementID.IsRequired = false;
			this.lcgRoundIncrementID.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Left;
			this.lcgRoundIncrementID.LabelTabIndex = 0;
			this.lcgRoundIncrementID.LabelText = "Round increment:";
			this.lcgRoundIncrementID.LabelWidth = 91;
			this.lcgRoundIncrementID.Location = new System.Drawing.Point(250, 187);
			this.lcgRoundIncrementID.Name = "lcgRoundIncrementID";
			this.lcgRoundIncrementID.Size = new System.Drawing.Size(230, 37);
			this.lcgRoundIncrementID.TabIndex = 90;
			this.lcgRoundIncrementID.Tag = "lcgRoundIncrementID";
			this.lcgRoundIncrementID.ViewEnabled = false;
			// 
			// lblSelected
			// 
			this.lblSelected.IsLabelFromResource = true;
			this.lblSelected.Location = new System.Drawing.Point(266, 66);
			this.lblSelected.Name = "lblSelected";
			this.lblSelected.Size = new System.Drawing.Size(94, 13);
			this.lblSelected.TabIndex = 6;
			this.lblSelected.Tag = "lblSelectedServices";
			this.lblSelected.Text = "Selected services:";
			// 
			// lblAvailable
			// 
			this.lblAvailable.IsLabelFromResource = true;
			this.lblAvailable.Location = new System.Drawing.Point(10, 66);
			this.lblAvailable.Name = "lblAvailable";
			this.lblAvailable.Size = new System.Drawing.Size(95, 13);
			this.lblAvailable.TabIndex = 5;
			this.lblAvailable.Tag = "lblAvailableServices";
			this.lblAvailable.Text = "Available services:";
			// 
			// lstSelectedConServices
			// 
			this.lstSelectedConServices.Location = new System.Drawing.Point(266, 82);
			this.lstSelectedConServices.Name = "lstSelectedConServices";
			this.lstSelectedConServices.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.lstSelectedConServices.Size = new System.Drawing.Size(214, 95);
			this.lstSelectedConServices.TabIndex = 70;
			this.lstSelectedConServices.WillNotifyStateChange = false;
			// 
			// lstAvailableConServices
			// 
			this.lstAvailableConServices.Location = new System.Drawing.Point(10, 82);
			this.lstAvailableConServices.Name = "lstAvailableConServices";
			this.lstAvailableConServices.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.lstAvailableConServices.Size = new System.Drawing.Size(214, 95);
			this.lstAvailableConServices.TabIndex = 40;
			this.lstAvailableConServices.WillNotifyStateChange = false;
			// 
			// lcgMeasureUnitID
			// 
			this.lcgMeasureUnitID.AddBlankRow = false;
			this.lcgMeasureUnitID.ComboBoxCausesValidation = true;
			this.lcgMeasureUnitID.ComboBoxDataSource = null;
			this.lcgMeasureUnitID.ComboBoxDescriptionMember = "";
			this.lcgMeasureUnitID.ComboBoxDisplayMember = "";
			this.lcgMeasureUnitID.ComboBoxEnabled = true;
			this.lcgMeasureUnitID.ComboBoxItemHeight = 13;
			this.lcgMeasureUnitID.ComboBoxMaxDropDownItems = 8;
			this.lcgMeasureUnitID.ComboBoxMaxLength = 0;
			this.lcgMeasureUnitID.ComboBoxSelectedIndex = -1;
			this.lcgMeasureUnitID.ComboBoxSelectedItem = null;
			this.lcgMeasureUnitID.ComboBoxSelectedText = "";
			this.lcgMeasureUnitID.ComboBoxSelectedValue = null;
			this.lcgMeasureUnitID.ComboBoxShowDescription = false;
			this.lcgMeasureUnitID.ComboBoxSorted = false;
			this.lcgMeasureUnitID.ComboBoxTabIndex = 2;
			this.lcgMeasureUnitID.ComboBoxText = "";
			this.lcgMeasureUnitID.ComboBoxValueMember = "";
			this.lcgMeasureUnitID.ComboBoxWidth = 160;
			this.lcgMeasureUnitID.IsRequired = false;
			this.lcgMeasureUnitID.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Left;
			this.lcgMeasureUnitID.LabelTabIndex = 0;
			this.lcgMeasureUnitID.LabelText = "Billing units:";
			this.lcgMeasureUnitID.LabelWidth = 62;
			this.lcgMeasureUnitID.Location = new System.Drawing.Point(320, 20);
			this.lcgMeasureUnitID.Name = "lcgMeasureUnitID";
			this.lcgMeasureUnitID.Size = new System.Drawing.Size(160, 37);
			this.lcgMeasureUnitID.TabIndex = 30;
			this.lcgMeasureUnitID.Tag = "lcgMeasureUnitID";
			this.lcgMeasureUnitID.ViewEnabled = false;
			// 
			// lcgConsumptionCCMID
			// 
			this.lcgConsumptionCCMID.AddBlankRow = false;
			this.lcgConsumptionCCMID.ComboBoxCausesValidation = true;
			this.lcgConsumptionCCMID.ComboBoxDataSource = null;
			this.lcgConsumptionCCMID.ComboBoxDescriptionMember = "";
			this.lcgConsumptionCCMID.ComboBoxDisplayMember = "";
			this.lcgConsumptionCCMID.ComboBoxEnabled = true;
			this.lcgConsumptionCCMID.ComboBoxItemHeight = 13;
			this.lcgConsumptionCCMID.ComboBoxMaxDropDownItems = 8;
			this.lcgConsumptionCCMID.ComboBoxMaxLength = 0;
			this.lcgConsumptionCCMID.ComboBoxSelectedIndex = -1;
			this.lcgConsumptionCCMID.ComboBoxSelectedItem = null;
			this.lcgConsumptionCCMID.ComboBoxSelectedText = "";
			this.lcgConsumptionCCMID.ComboBoxSelectedValue = null;
			this.lcgConsumptionCCMID.ComboBoxShowDescription = false;
			this.lcgConsumptionCCMID.ComboBoxSorted = false;
			this.lcgConsumptionCCMID.ComboBoxTabIndex = 2;
			this.lcgConsumptionCCMID.ComboBoxText = "";
			this.lcgConsumptionCCMID.ComboBoxValueMember = "";
			this.lcgConsumptionCCMID.ComboBoxWidth = 160;
			this.lcgConsumptionCCMID.IsRequired = false;
			this.lcgConsumptionCCMID.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Left;
			this.lcgConsumptionCCMID.LabelTabIndex = 0;
			this.lcgConsumptionCCMID.LabelText = "Comparison method:";
			this.lcgConsumptionCCMID.LabelWidth = 103;
			this.lcgConsumptionCCMID.Location = new System.Drawing.Point(150, 20);
			this.lcgConsumptionCCMID.Name = "lcgConsumptionCCMID";
			this.lcgConsumptionCCMID.Size = new System.Drawing.Size(160, 37);
			this.lcgConsumptionCCMID.TabIndex = 20;
			this.lcgConsumptionCCMID.Tag = "lcgConsumptionCCMID";
			this.lcgConsumptionCCMID.ViewEnabled = false;
			// 
			// chkUseConsumption
			// 
			this.chkUseConsumption.AutoSize = true;
			this.chkUseConsumption.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkUseConsumption.Location = new System.Drawing.Point(10, 39);
			this.chkUseConsumption.Name = "chkUseConsumption";
			this.chkUseConsumption.Size = new System.Drawing.Size(114, 18);
			this.chkUseConsumption.TabIndex = 10;
			this.chkUseConsumption.Tag = "chkUseConsump";
			this.chkUseConsumption.Text = "Use consumption";
			this.chkUseConsumption.UseVisualStyleBackColor = false;
			this.chkUseConsumption.CheckedChanged += new System.EventHandler(this.chkUseConsumption_CheckedChanged);
			// 
			// lcgPrimeServiceID
			// 
			this.lcgPrimeServiceID.AddBlankRow = false;
			this.lcgPrimeServiceID.ComboBoxCausesValidation = true;
			this.lcgPrimeServiceID.ComboBoxDataSource = null;
			this.lcgPrimeServiceID.ComboBoxDescriptionMember = "";
			this.lcgPrimeServiceID.ComboBoxDisplayMember = "";
			this.lcgPrimeServiceID.ComboBoxEnabled = true;
			this.lcgPrimeServiceID.ComboBoxItemHeight = 13;
			this.lcgPrimeServiceID.ComboBoxMaxDropDownItems = 8;
			this.lcgPrimeServiceID.ComboBoxMaxLength = 0;
			this.lcgPrimeServiceID.ComboBoxSelectedIndex = -1;
			this.lcgPrimeServiceID.ComboBoxSelectedItem = null;
			this.lcgPrimeServiceID.ComboBoxSelectedText = "";
			this.lcgPrimeServiceID.ComboBoxSelectedValue = null;
			this.lcgPrimeServiceID.ComboBoxShowDescription = false;
			this.lcgPrimeServiceID.ComboBoxSorted = false;
			this.lcgPrimeServiceID.ComboBoxTabIndex = 1;
			this.lcgPrimeServiceID.ComboBoxText = "";
			this.lcgPrimeServiceID.ComboBoxValueMember = "";
			this.lcgPrimeServiceID.ComboBoxWidth = 149;
			this.lcgPrimeServiceID.IsRequired = false;
			this.lcgPrimeServiceID.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Left;
			this.lcgPrimeServiceID.LabelTabIndex = 0;
			this.lcgPrimeServiceID.LabelText = "Primary service:";
			this.lcgPrimeServiceID.LabelWidth = 81;
			this.lcgPrimeServiceID.Location = new System.Drawing.Point(330, 20);
			this.lcgPrimeServiceID.Name = "lcgPrimeServiceID";
			this.lcgPrimeServiceID.Size = new System.Drawing.Size(150, 37);
			this.lcgPrimeServiceID.TabIndex = 30;
			this.lcgPrimeServiceID.Tag = "lcgPrimeServiceID";
			this.lcgPrimeServiceID.ViewEnabled = false;
			this.lcgPrimeServiceID.ComboBoxSelectedIndexChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.ComboBoxSelectedIndexChangedHandler(this.lcgPrimeServiceID_ComboBoxSelectedIndexChanged);
			// 
			// lcgBillDateID
			// 
			this.lcgBillDateID.AddBlankRow = false;
			this.lcgBillDateID.ComboBoxCausesValidation = true;
			this.lcgBillDateID.ComboBoxDataSource = null;
			this.lcgBillDateID.ComboBoxDescriptionMember = "";
			this.lcgBillDateID.ComboBoxDisplayMember = "";
			this.lcgBillDateID.ComboBoxEnabled = true;
			this.lcgBillDateID.ComboBoxItemHeight = 13;
			this.lcgBillDateID.ComboBoxMaxDropDownItems = 8;
			this.lcgBillDateID.ComboBoxMaxLength = 0;
			this.lcgBillDateID.ComboBoxSelectedIndex = -1;
			this.lcgBillDateID.ComboBoxSelectedItem = null;
			this.lcgBillDateID.ComboBoxSelectedText = "";
			this.lcgBillDateID.ComboBoxSelectedValue = null;
			this.lcgBillDateID.ComboBoxShowDescription = false;
			this.lcgBillDateID.ComboBoxSorted = false;
			this.lcgBillDateID.ComboBoxTabIndex = 1;
			this.lcgBillDateID.ComboBoxText = "";
			this.lcgBillDateID.ComboBoxValueMember = "";
			this.lcgBillDateID.ComboBoxWidth = 149;
			this.lcgBillDateID.IsMandatory = true;
			this.lcgBillDateID.IsRequired = false;
			this.lcgBillDateID.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Left;
			this.lcgBillDateID.LabelTabIndex = 0;
			this.lcgBillDateID.LabelText = "Bill date:";
			this.lcgBillDateID.LabelWidth = 47;
			this.lcgBillDateID.Location = new System.Drawing.Point(170, 20);
			this.lcgBillDateID.Name = "lcgBillDateID";
			this.lcgBillDateID.Size = new System.Drawing.Size(150, 37);
			this.lcgBillDateID.TabIndex = 20;
			this.lcgBillDateID.Tag = "lcgBillDateID";
			this.lcgBillDateID.ViewEnabled = false;
			this.lcgBillDateID.ComboBoxSelectedIndexChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.ComboBoxSelectedIndexChangedHandler(this.lcgBillDateID_ComboBoxSelectedIndexChanged);
			// 
			// grpOptions
			// 
			this.grpOptions.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.grpOptions.Controls.Add(this.chkProrateChange);
			this.grpOptions.Controls.Add(this.lcgBillDateID);
			this.grpOptions.Controls.Add(this.lcgPrimeServiceID);
			this.grpOptions.Location = new System.Drawing.Point(10, 253);
			this.grpOptions.Name = "grpOptions";
			this.grpOptions.Size = new System.Drawing.Size(490, 67);
			this.grpOptions.TabIndex = 90;
			this.grpOptions.TabStop = false;
			this.grpOptions.Tag = "grpOptions";
			this.grpOptions.Text = "Options";
			// 
			// chkProrateChange
			// 
			this.chkProrateChange.AutoSize = true;
			this.chkProrateChange.Checked = true;
			this.chkProrateChange.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkProrateChange.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkProrateChange.Location = new System.Drawing.Point(10, 39);
			this.chkProrateChange.Name = "chkProrateChange";
			this.chkProrateChange.Size = new System.Drawing.Size(131, 18);
			this.chkProrateChange.TabIndex = 10;
			this.chkProrateChange.Tag = "chkProrateChange";
			this.chkProrateChange.Text = "Prorate rate changes";
			this.chkProrateChange.UseVisualStyleBackColor = false;
			// 
			// grpAmountDetails
			// 
			this.grpAmountDetails.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.grpAmountDetails.Controls.Add(this.ltgMinAmount);
			this.grpAmountDetails.Controls.Add(this.chkIsAmtOverride);
			this.grpAmountDetails.Controls.Add(this.ltgMaxAmount);
			this.grpAmountDetails.Controls.Add(this.chkEnforceMaxAmount);
			this.grpAmountDetails.Controls.Add(this.chkEnforceMinAmount);
			this.grpAmountDetails.Location = new System.Drawing.Point(10, 329);
			this.grpAmountDetails.Name = "grpAmountDetails";
			this.grpAmountDetails.Size = new System.Drawing.Size(490, 112);
			this.grpAmountDetails.TabIndex = 100;
			this.grpAmountDetails.TabStop = false;
			this.grpAmountDetails.Tag = "grpAmountDetails";
			this.grpAmountDetails.Text = "Amountdetails";
			// 
			// chkIsAmtOverride
			// 
			this.chkIsAmtOverride.AutoSize = true;
			this.chkIsAmtOverride.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkIsAmtOverride.Location = new System.Drawing.Point(270, 81);
			this.chkIsAmtOverride.Name = "chkIsAmtOverride";
			this.chkIsAmtOverride.Size = new System.Drawing.Size(98, 18);
			this.chkIsAmtOverride.TabIndex = 20;
			this.chkIsAmtOverride.Text = "IsAmtOverride";
			this.chkIsAmtOverride.UseVisualStyleBackColor = true;
			// 
			// chkEnforceMinAmount
			// 
			this.chkEnforceMinAmount.AutoSize = true;
			this.chkEnforceMinAmount.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkEnforceMinAmount.Location = new System.Drawing.Point(10, 35);
			this.chkEnforceMinAmount.Name = "chkEnforceMinAmount";
			this.chkEnforceMinAmount.Size = new System.Drawing.Size(200, 18);
			this.chkEnforceMinAmount.TabIndex = 20;
			this.chkEnforceMinAmount.Text = "Enforce min amount";
			this.chkEnforceMinAmount.UseVisualStyleBackColor = true;
			this.chkEnforceMinAmount.CheckedChanged -= new System.EventHandler(this.chkEnforceMinAmount_CheckedChanged);
			this.chkEnforceMinAmount.CheckedChanged += new System.EventHandler(this.chkEnforceMinAmount_CheckedChanged);
			// 
			// ltgMinAmount
			// 
			this.ltgMinAmount.AllowNegative = true;
			this.ltgMinAmount.IsMandatory = false;
			this.ltgMinAmount.LabelText = "Maximum amount:";
			this.ltgMinAmount.Location = new System.Drawing.Point(130, 20);
			this.ltgMinAmount.Name = "ltgMinAmount";
			this.ltgMinAmount.Precision = ((byte)(15));
			this.ltgMinAmount.Scale = ((byte)(2));
			this.ltgMinAmount.Size = new System.Drawing.Size(130, 36);
			this.ltgMinAmount.TabIndex = 10;
			this.ltgMinAmount.Tag = "ltgMinAmount";
			// 
			// chkEnforceMaxAmount
			// 
			this.chkEnforceMaxAmount.AutoSize = true;
			this.chkEnforceMaxAmount.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkEnforceMaxAmount.Location = new System.Drawing.Point(10, 81);
			this.chkEnforceMaxAmount.Name = "chkEnforceMaxAmount";
			this.chkEnforceMaxAmount.Size = new System.Drawing.Size(200, 18);
			this.chkEnforceMaxAmount.TabIndex = 20;
			this.chkEnforceMaxAmount.Text = "Enforce max amount";
			this.chkEnforceMaxAmount.UseVisualStyleBackColor = true;
			this.chkEnforceMaxAmount.CheckedChanged -= new System.EventHandler(this.chkEnforceMaxAmount_CheckedChanged);
			this.chkEnforceMaxAmount.CheckedChanged += new System.EventHandler(this.chkEnforceMaxAmount_CheckedChanged);
			// 
			// ltgMaxAmount
			// 
			this.ltgMaxAmount.AllowNegative = true;
			this.ltgMaxAmount.IsMandatory = false;
			this.ltgMaxAmount.LabelText = "Maximum amount:";
			this.ltgMaxAmount.Location = new System.Drawing.Point(130, 64);
			this.ltgMaxAmount.Name = "ltgMaxAmount";
			this.ltgMaxAmount.Precision = ((byte)(15));
			this.ltgMaxAmount.Scale = ((byte)(5));
			this.ltgMaxAmount.Size = new System.Drawing.Size(130, 36);
			this.ltgMaxAmount.TabIndex = 20;
			this.ltgMaxAmount.Tag = "ltgMaxAmount";
			// 
			// tpUsageFactor
			// 
			this.tpUsageFactor.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.tpUsageFactor.FactorRateID = 0;
			this.tpUsageFactor.FormMode = 0;
			this.tpUsageFactor.Location = new System.Drawing.Point(4, 22);
			this.tpUsageFactor.Name = "tpUsageFactor";
			this.tpUsageFactor.Size = new System.Drawing.Size(424, 494);
			this.tpUsageFactor.TabIndex = 5;
			this.tpUsageFactor.Tag = "tpUsageFactor";
			this.tpUsageFactor.Text = "Usage Factors";
			this.tpUsageFactor.UserAltered = 0;
			this.tpUsageFactor.UsageFactorSize = new System.Drawing.Size(489, 229);
			this.tpUsageFactor.WillNotifyStateChange = true;
			this.tpUsageFactor.grpUsageFactors.Location = new System.Drawing.Point(10, 10);
			// 
			// EditServiceDependentRateDetails
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(540, 687);
			this.Name = "EditServiceDependentRateDetails";
			this.Tag = "EditServiceDependentRateDetails";
			this.Text = "Edit Service Dependent Rate Details";
			this.grpServiceDetails.ResumeLayout(false);
			this.tpcEditOccupancyRate.ResumeLayout(false);
			this.tpGeneral.ResumeLayout(false);
			this.tpFeesAndTaxes.ResumeLayout(false);
			this.grpRateDetails.ResumeLayout(false);
			this.grpRateDetails.PerformLayout();
			this.grpGeneralLedger.ResumeLayout(false);
			this.grpFees.ResumeLayout(false);
			this.grpTaxes.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.eprValidate)).EndInit();
			this.tpgBase.ResumeLayout(false);
			this.grpServiceDependentTier.ResumeLayout(false);
			this.grpServices.ResumeLayout(false);
			this.grpServices.PerformLayout();
			this.tpgConsumption.ResumeLayout(false);
			this.grpConsumptionServices.ResumeLayout(false);
			this.grpConsumptionServices.PerformLayout();
			this.grpOptions.ResumeLayout(false);
			this.grpOptions.PerformLayout();
			this.grpAmountDetails.ResumeLayout(false);
			this.grpAmountDetails.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		#region evnets
		/// <summary>
		/// Mirrors the checkbox into BillZeroBaseServices on row 0 of ServiceDependentRate. It
		/// skips the write while FormLoading is true, so loading values into the box does not write
		/// back, and it needs that table with at least one row.
		/// </summary>
		private void ChkBillZeroBaseServices_CheckedChanged(object sender, EventArgs e)
		{
			NordabexCheckBox chkBillZerochk = sender as NordabexCheckBox;
			var data = this.DataSource as DataSet;
			if (data != null && chkBillZerochk != null && !this.FormLoading) 
			{
				data.Tables["ServiceDependentRate"].Rows[0]["BillZeroBaseServices"] = chkBillZerochk.Checked;
			}
		}

		/// <summary>
		/// Syncs both enforce checkboxes and amount boxes from the bound row; EditLoad and the end
		/// of PreLoadData call it after the data source is set.
		/// </summary>
		private void SetEnforceAmountFromData()
		{
			SetEnforceAmountFromData(this.chkEnforceMaxAmount, this.ltgMaxAmount, "MaxAmount");
			SetEnforceAmountFromData(this.chkEnforceMinAmount, this.ltgMinAmount, "MinAmount");
		}

		/// <summary>
		/// A null or DBNull amount means no limit: the box is unchecked, the text cleared and the
		/// amount control disabled. Any other value checks the box, shows the value and enables the
		/// control; for example, a MaxAmount of 25.5 gives a checked box showing "25.5".
		/// </summary>
		private void SetEnforceAmountFromData(NordabexCheckBox checkbox, NordabexLblCurTxtGrp textBox, String columnName)
		{
			var data = this.DataSource as DataSet;
			if(data != null)
			{
				var amount = data.Tables["ServiceDependentRate"].Rows[0][columnName];
				if(amount == null || amount == DBNull.Value)
				{
					checkbox.Checked = false;
					textBox.NordabexTextBox.Text = null;
					textBox.EnableControl(false);
				}
				else
				{
					checkbox.Checked = true;
					textBox.NordabexTextBox.Text = amount.ToString();
					textBox.EnableControl(true);
				}
			}
		}

		/// <summary>
		/// Keeps MaxAmount and the checkbox consistent: checking starts the limit at 0 and enables
		/// entry, and unchecking stores DBNull, the same value SetEnforceAmountFromData reads as no
		/// limit. Nothing happens while FormLoading is true.
		/// </summary>
		private void chkEnforceMaxAmount_CheckedChanged(object sender, EventArgs e)
		{
			if (sender is NordabexCheckBox && !this.FormLoading)
			{
				if ((sender as NordabexCheckBox).Checked)
				{
					ltgMaxAmount.NordabexTextBox.Text = "0";
					var data = this.DataSource as DataSet;
					if (data != null)
						data.Tables["ServiceDependentRate"].Rows[0]["MaxAmount"] = 0;

					ltgMaxAmount.EnableControl(true);
				}
				else
				{
					ltgMaxAmount.NordabexTextBox.Text = null;
					var data = this.DataSource as DataSet;
					if (data != null)
						data.Tables["ServiceDependentRate"].Rows[0]["MaxAmount"] = DBNull.Value;

					ltgMaxAmount.EnableControl(false);
				}
			}
		}

		/// <summary>
		/// Same pattern as the maximum box, but the row's MinAmount is only written in MODE_EDIT;
		/// in other modes only the text box and its enabled state change.
		/// </summary>
		private void chkEnforceMinAmount_CheckedChanged(object sender, EventArgs e)
		{
			if (sender is NordabexCheckBox && !this.FormLoading)
			{
				if ((sender as NordabexCheckBox).Checked)
				{
					ltgMinAmount.NordabexTextBox.Text = "0";
					var data = this.DataSource as DataSet;
					if (data != null && this.FormMode == AppConstants.MODE_EDIT)
						data.Tables["ServiceDependentRate"].Rows[0]["MinAmount"] = 0;

					ltgMinAmount.EnableControl(true);
				}
				else
				{
					ltgMinAmount.NordabexTextBox.Text = null;
					var data = this.DataSource as DataSet;
					if (data != null && this.FormMode == AppConstants.MODE_EDIT)
						data.Tables["ServiceDependentRate"].Rows[0]["MinAmount"] = DBNull.Value;

					ltgMinAmount.EnableControl(false);
				}
			}
		}

		/// <summary>
		/// Suspends move-button recalculation while the grid reorders rows, because row-change
		/// events fire mid-move.
		/// </summary>
		private void grdTierGrid_BeforeMove(object sender, DataGridMoveEventArgs dgme)
		{
			blnhasMoved = false;
		}

		/// <summary>
		/// Enables Move Up and Move Down only toward a neighbour with the same EffectiveDate, so
		/// tiers are only reordered within one effective date. For example, with dates [Jan 1, Jan
		/// 1, Mar 1] and row 1 selected, Up is enabled (Jan 1 above) and Down is disabled (Mar 1
		/// below). The table compared is a copy of the grid source in add mode and of dtbConsTier
		/// otherwise.
		/// </summary>
		private void Grid_SelectedRowChanged()
		{
			if (blnhasMoved)
			{
				CurrencyManager bm = (CurrencyManager)grdTierGrid.BindingContext[grdTierGrid.DataSource];
				if (this.FormMode == AppConstants.MODE_ADD)
					this.dtbConsumptionTier = ((System.Data.DataTable)grdTierGrid.DataSource).Copy();
				else
					this.dtbConsumptionTier = this.dtbConsTier.Copy();

				if (this.dtbConsumptionTier != null && this.dtbConsumptionTier.Rows.Count > 0)
				{
					// Row 0 has nothing above it and -1 means no selection; in those cases
					// MoveUpbtnEnabled keeps its previous value.
					if (grdTierGrid.Position != 0 && grdTierGrid.Position != -1 && bm.Position != -1 && bm.Position != 0)
					{
						if (!(this.dtbConsumptionTier.Rows[bm.Position]["EffectiveDate"]).Equals(this.dtbConsumptionTier.Rows[bm.Position - 1]["EffectiveDate"]))
							grdTierGrid.MoveUpbtnEnabled = false;
						else
							grdTierGrid.MoveUpbtnEnabled = true;
					}


					// The last row has nothing below it, so the Down check only runs for rows
					// before the last one.
					if (bm.Position < ((System.Data.DataTable)grdTierGrid.DataSource).Rows.Count - 1 && bm.Position != -1)
					{
						if (!this.dtbConsumptionTier.Rows[bm.Position]["EffectiveDate"].Equals(this.dtbConsumptionTier.Rows[bm.Position + 1]["EffectiveDate"]))
							grdTierGrid.MoveDownbtnEnabled = false;
						else
							grdTierGrid.MoveDownbtnEnabled = true;
					}
				}
			}
		}
		/// <summary>
		/// Reports the prime service change to the base form through NotifyStateChange.
		/// </summary>
		private void lcgPrimeServiceID_ComboBoxSelectedIndexChanged()
		{
			NotifyStateChange();
		}
		/// <summary>
		/// After a move, swaps TierNo between the old and new positions when both rows share an
		/// EffectiveDate, then re-enables the row-change gate. For example, rows at positions 1 and
		/// 2 with TierNo 2 and 3 on the same date end with TierNo 3 and 2. The swap is made in
		/// dtbConsumptionTier.
		/// </summary>
		private void grdTierGrid_AfterMove(object sender, DataGridMoveEventArgs dgme)
		{
			if (this.FormMode == AppConstants.MODE_ADD)
				this.dtbConsumptionTier = ((System.Data.DataTable)grdTierGrid.DataSource).Copy();
			else
				this.dtbConsumptionTier = this.dtbConsTier.Copy();

			// Guards the row indexes: NewPosition must lie inside the copied table before both
			// rows are read.
			if (this.dtbConsumptionTier != null && this.dtbConsumptionTier.Rows.Count > 0 && dgme.NewPosition <= this.dtbConsumptionTier.Rows.Count - 1)
			{
				if (this.dtbConsumptionTier.Rows[dgme.CurrentPosition]["EffectiveDate"].Equals(this.dtbConsumptionTier.Rows[dgme.NewPosition]["EffectiveDate"]))
				{
					int inttemp = Convert.ToInt32(this.dtbConsumptionTier.Rows[dgme.CurrentPosition]["TierNo"]);
					this.dtbConsumptionTier.Rows[dgme.CurrentPosition]["TierNo"] = this.dtbConsumptionTier.Rows[dgme.NewPosition]["TierNo"];
					this.dtbConsumptionTier.Rows[dgme.NewPosition]["TierNo"] = inttemp;

					this.dtbConsumptionTier.AcceptChanges();

					blnhasMoved = true;
				}
			}
		}
		/// <summary>
		/// The selected value's text "2" enables the primary service combo and makes it mandatory.
		/// Any other value disables it and, when the main service combo holds a real service,
		/// copies that service into PrimeServiceID and the prime combo.
		/// </summary>
		private void lcgBillDateID_ComboBoxSelectedIndexChanged()
		{
			if (lcgBillDateID.ComboBoxSelectedValue != null && lcgBillDateID.ComboBoxSelectedValue.ToString() == "2")
			{
				lcgPrimeServiceID.EnableControl(true);
				lcgPrimeServiceID.IsMandatory = true;
			}
			else
			{
				lcgPrimeServiceID.EnableControl(false);
				lcgPrimeServiceID.IsMandatory = false;

				if (lcgPrimeServiceID.ComboBoxDataSource != null && dtbServiceDependentRate.Rows.Count > 0 && dtbServiceDependentRate.Columns.Contains("PrimeServiceID"))
				{
					if (this.lcgServiceID.ComboBoxSelectedValue != null && Convert.ToInt32(lcgServiceID.ComboBoxSelectedValue) != AppConstants.VALUE_ALL) //Value of -1 represents the All at index zero
					{
						this.dtbServiceDependentRate.Rows[0]["PrimeServiceID"] = Convert.ToInt32(this.lcgServiceID.ComboBoxSelectedValue);
						lcgPrimeServiceID.ComboBoxSelectedValue = Convert.ToInt32(this.lcgServiceID.ComboBoxSelectedValue);
					}
				}
			}
		}
		#endregion events

		/// <summary>
		/// Loads the form in a fixed order: grid button visibility, base load, lookup fetch, lists
		/// and combos, tier tables, rounding combos, GL codes, mode-specific loading, usage
		/// factors, button states, grid styles and binding, then the enforce-amount sync. Any
		/// exception is shown and false is returned. Save calls it again after a Save-button save
		/// to reload in edit mode.
		/// </summary>
		public override bool PreLoadData()
		{
			try
			{
				// Runs before base.PreLoadData so grid button visibility is set before the base
				// form loads.
				SetFormDesign();
				if (!base.PreLoadData())
				{
					return false;
				}

				this.tpUsageFactor.Text = "Usage Factors";

				this.grdTierGrid.Grid.HeaderKey = string.Format("{0}{1}{2}", this.Name, ".", this.grdTierGrid.Name);

				// A clone in add mode reads the lookup data of the source rate, and
				// CloneRateHelper clears the core IDs in both copied tier tables before they are
				// bound.
				if (FormMode == AppConstants.MODE_ADD && CloneRateID > 0)
				{
					this.dsServiceDependent = RemoteObjects.Invoke((IRatesUtils objRatesUtils) =>
						objRatesUtils.PrepopulateServiceDependentRate(NORDABEXInit.CompanyID, CloneRateID, NORDABEXInit.HideOldRateTiers)
						);
					
					CloneRateHelper.ClearCoreIDs(this.dsServiceDependent.Tables["tblRateTier"]);
					CloneRateHelper.ClearCoreIDs(this.dsServiceDependent.Tables["ServiceDependentTier"]);
				}
				else
				{
					this.dsServiceDependent = RemoteObjects.Invoke((IRatesUtils objRatesUtils) =>
						objRatesUtils.PrepopulateServiceDependentRate(NORDABEXInit.CompanyID, RateID, NORDABEXInit.HideOldRateTiers)
						);
				}
				// dbCCM keeps the uncopied table for the tier grid column, and a separate copy
				// feeds the consumption combo below.
				this.dbCCM = this.dsServiceDependent.Tables["ComparisionMethod"];

				PopulateServiceList(dsServiceDependent.Tables["ServiceList"]);
				PopulateConServiceList(dsServiceDependent.Tables["ConsumptionService"]);

				this.dtbConsumptionCCM = dsServiceDependent.Tables["ComparisionMethod"].Copy();
				this.PopulateComparisonMethods(this.dtbConsumptionCCM);

				PopulateBillingUnits(dsServiceDependent.Tables["Uom"]);

				PopulateBillDate(dsServiceDependent.Tables["BillDate"]);
				PopulatePrimeService(dsServiceDependent.Tables["PrimaryService"]);

				// GL codes come from the CodeGroup table of PrepopulateSurchargeRate and are bound
				// later with a blank first row.
				DataTable GLcodes = RemoteObjects.Invoke<IRatesUtils, DataSet>((IRatesUtils objRatesServUtils) => { return objRatesServUtils.PrepopulateSurchargeRate(NORDABEXInit.CompanyID); }).Tables["CodeGroup"];

				#region Tier Grids 

				// Both tier tables are taken straight from the lookup set, so later edits change
				// those DataTable instances.
				this.dtbConsTier = dsServiceDependent.Tables["tblRateTier"];
				this.dtbServiceTier = dsServiceDependent.Tables["ServiceDependentTier"];

				if (FormMode == AppConstants.MODE_ADD && CloneRateID > 0)
				{
					// A clone also passes its charge-calculation tiers through
					// CloneServiceDependentTiers before use.
					CloneRateHelper.CloneServiceDependentTiers(dtbServiceTier);
				}
				// DataTable.Clone copies only the schema, so the deleted-tier table starts empty
				// but matches the tier columns Save serializes.
				dtbDeletedServiceDepedentTiers = dsServiceDependent.Tables["ServiceDependentTier"].Clone();
				dtbDeletedServiceDepedentTiers.TableName = "DeletedServiceDependentTiers";

				// The same sort order that AdjustServiceDependentTiers applies: by effective date,
				// then by upper charge bound.
				this.dtbServiceTier.DefaultView.Sort = "EffectiveFrom, ServiceChargeto Asc";

				#endregion

				#region Rounding combos

				// Only the RoundDirection and RoundIncrement tables of this result are used here.
				DataSet dsSpecialUtilityServiceCodes = RemoteObjects.Invoke<IRatesUtils, DataSet>((IRatesUtils objRatesUtils) =>
					objRatesUtils.PrepopulateMinimumConsumptionRate(NORDABEXInit.CompanyID, (int)AccessManager.RDNames.IndividualMinimumConsumption, (int)AccessManager.RDNames.SordidCreditLevelOne, (int)AccessManager.RDNames.SordidCreditLevelTwo)
				);
				this.lcgRoundDirectionID.ComboBoxDisplayMember = "RoundDirection";
				this.lcgRoundDirectionID.ComboBoxValueMember = "RoundDirectionID";
				this.lcgRoundDirectionID.ComboBoxDataSource = dsSpecialUtilityServiceCodes.Tables["RoundDirection"];
				this.lcgRoundIncrementID.ComboBoxDisplayMember = "RoundIncrement";
				this.lcgRoundIncrementID.ComboBoxValueMember = "RoundIncrementID";
				this.lcgRoundIncrementID.ComboBoxDataSource = dsSpecialUtilityServiceCodes.Tables["RoundIncrement"];

				// Called directly so the increment combo's enabled state and value match the
				// initial direction before any user change.
				this.lcgRoundDirectionID_CmbBoxSelectedIndexChanged();
				#endregion

				// The blank row sits at index 0; Save stores zero for BaseGLCodeID when that row
				// or no row is chosen.
				lcgBaseGLCodeID.AddBlankRow = true;
				lcgBaseGLCodeID.Bind(GLcodes.Copy(), "GLCode", "GLCodeID", "GLCodeDesc");

				// Add mode has two paths: a clone loads the source rate through EditLoad and
				// copies its usage factors, while a fresh rate clears every fee and tax combo and
				// seeds its own defaults.
				if (this.FormMode == AppConstants.MODE_ADD)
				{
					if (CloneRateID > 0)
					{
						EditLoad();

						DataSet dsCloneFactors = RemoteObjects.Invoke((IRates objRates) =>
							objRates.FetchConsumptionRate(CloneRateID, NORDABEXInit.HideOldRateTiers)
							);
						this.tpUsageFactor.UsageFactor = dsCloneFactors.Tables["tblRateUsageFactor"];
					}
					else
					{
						// Index -1 leaves each combo with no selection; the round direction then
						// starts at index 1 and the bill date at index 0.
						this.lcgServiceID.ComboBoxSelectedIndex = -1;
						this.lcgDiscountID.ComboBoxSelectedIndex = -1;
						this.lcgPenaltyCodeID.ComboBoxSelectedIndex = -1;
						this.lcgInterestCodeID.ComboBoxSelectedIndex = -1;
						this.lcgLienCodeID.ComboBoxSelectedIndex = -1;
						this.lcgShutoffCodeID.ComboBoxSelectedIndex = -1;
						this.lcgSurchargeID.ComboBoxSelectedIndex = -1;
						this.lcgCityTaxID.ComboBoxSelectedIndex = -1;
						this.lcgStateTaxID.ComboBoxSelectedIndex = -1;
						this.lcgCountyTaxID.ComboBoxSelectedIndex = -1;
						this.lcgOtherTaxID.ComboBoxSelectedIndex = -1;
						this.lcgFederalTaxID.ComboBoxSelectedIndex = -1;
						this.lcgRoundDirectionID.ComboBoxSelectedIndex = 1;
						this.lcgBillDateID.ComboBoxSelectedIndex = 0;
						this.chkBillZeroBaseServices.Checked = false;
	

						// Only picks a prime service when the combo was bound, which
						// PopulatePrimeService skips for an empty table.
						if (lcgPrimeServiceID.ComboBoxDataSource != null)
						{
							this.lcgPrimeServiceID.ComboBoxSelectedIndex = 0;
						}

						// The rate type is fixed to ServiceDependent, and the combo is later
						// disabled for every mode.
						lcgRateTypeID.TabStop = false;
						this.lcgRateTypeID.ComboBoxSelectedValue = ((int)AccessManager.RateType.ServiceDependent).ToString();
						this.tpUsageFactor.UsageFactor = null;

						// BuildDataSource turns the rate table into the row table the base form
						// binds; a RateChangeMethodID column with default 1 is added and accepted
						// before it becomes RateSource.
						DataTable dtbCollateral = this.BuildDataSource(dtbServiceDependentRate);

						DataColumn dcRateChangeMethod = new DataColumn("RateChangeMethodID", typeof(Int16));
						dcRateChangeMethod.DefaultValue = 1;
						dtbCollateral.Columns.Add(dcRateChangeMethod);
						dtbCollateral.AcceptChanges();

						this.RateSource = dtbCollateral;

						// Seeds the new row: no min or max amount, ServiceDependent type, the
						// current bill date type, and a PrimeServiceID taken from the main service
						// unless that combo shows the All entry, in which case the first prime
						// service is used.
						if (dtbServiceDependentRate.Rows.Count > 0)
						{
							dtbServiceDependentRate.Rows[0]["MaxAmount"] = DBNull.Value;
							dtbServiceDependentRate.Rows[0]["MinAmount"] = DBNull.Value;
							dtbServiceDependentRate.Rows[0]["RateTypeID"] = Convert.ToInt32(AccessManager.RateType.ServiceDependent);
							dtbServiceDependentRate.Rows[0]["BillDateID"] = Convert.ToInt32(AccessManager.BillDateType.CurBillDate);

							if (lcgPrimeServiceID.ComboBoxDataSource != null && dtbServiceDependentRate.Rows.Count > 0 && dtbServiceDependentRate.Columns.Contains("PrimeServiceID"))
							{
								if (this.lcgServiceID.ComboBoxSelectedValue != null && Convert.ToInt32(lcgServiceID.ComboBoxSelectedValue) != AppConstants.VALUE_ALL) //Value of -1 represents the All at index zero
								{
									this.dtbServiceDependentRate.Rows[0]["PrimeServiceID"] = Convert.ToInt32(this.lcgServiceID.ComboBoxSelectedValue);
								}
								else
								{
									this.lcgPrimeServiceID.ComboBoxSelectedIndex = 0;
									this.dtbServiceDependentRate.Rows[0]["PrimeServiceID"] = Convert.ToInt32(this.lcgPrimeServiceID.ComboBoxSelectedValue);
								}
							}
						}

						dtbServiceDependentRate.TableName = "ServiceDependentRate";

						// The prime service combo starts disabled; the bill date handler enables
						// it for the matching bill date choice.
						this.lcgPrimeServiceID.EnableControl(false);
					}
				}
				else if (this.FormMode == AppConstants.MODE_EDIT)
				{
					// Edit mode loads the stored rate and then its usage factors from
					// FetchConsumptionRate.
					this.EditLoad();

					DataSet dsFactors = RemoteObjects.Invoke((IRates objRates) =>
						objRates.FetchConsumptionRate(RateID, NORDABEXInit.HideOldRateTiers)
						);
					this.tpUsageFactor.UsageFactor = dsFactors.Tables["tblRateUsageFactor"];
				}
				// Runs in every mode, after UsageFactor has been set to a table or to null.
				tpUsageFactor.PopulateFactorData();
				#region Enabling / Disabling button based upon condition

				// Enables each arrow only when its source list has items. When both lists have
				// items, none of these branches runs and the buttons keep their current state.
				if (this.lstAvailableServices.Items.Count == 0 && this.lstServiceID.Items.Count == 0)
				{
					this.btnMoveRt.Enabled = false;
					this.btnMoveLt.Enabled = false;
				}
				else if (this.lstAvailableServices.Items.Count == 0)
				{
					this.btnMoveRt.Enabled = false;
					this.btnMoveLt.Enabled = true;
				}
				else if (this.lstServiceID.Items.Count == 0)
				{
					this.btnMoveRt.Enabled = true;
					this.btnMoveLt.Enabled = false;
				}

				if (this.lstAvailableConServices.Items.Count == 0 && this.lstSelectedConServices.Items.Count == 0)
				{
					this.btnRemove.Enabled = false;
					this.btnSelect.Enabled = false;
				}
				else if (this.lstAvailableConServices.Items.Count == 0)
				{
					this.btnRemove.Enabled = true;
					this.btnSelect.Enabled = false;
				}
				else if (this.lstSelectedConServices.Items.Count == 0)
				{
					this.btnRemove.Enabled = false;
					this.btnSelect.Enabled = true;
				}

				// With consumption off, both consumption arrows are disabled whatever the list
				// counts.
				if (this.chkUseConsumption.Checked == false)
				{
					this.btnRemove.Enabled = false;
					this.btnSelect.Enabled = false;
				}
				#endregion

				// The style must be applied before binding: in add mode without a clone it
				// replaces dtbConsTier with an empty table built from the style, which the next
				// line binds.
				ApplyConsumptionTierGridStyle();
				grdTierGrid.DataSource = this.dtbConsTier;
				ApplyServiceDependentTierGridStyle();
				// Numbers the charge tiers before the grid is bound, so TierNo is present for row
				// selection and delete matching.
				SetRateTierGridRowIndex();

				this.grdServiceDependentTier.DataSource = this.dtbServiceTier;
				

				this.lcgRateTypeID.EnableControl(false);

				// The consumption group is editable only with the use-consumption box checked and
				// sufficient permission; when neither consumption list has any services, the
				// checkbox itself is also disabled.
				if (this.chkUseConsumption.Checked == true)
				{
					this.grpConsumptionServices.EnableControl(this.PermissionID >= AppConstants.CREATE_UPDATE_DELETE_UNDELTE);
				}
				else
				{
					this.grpConsumptionServices.EnableControl(false);
					this.grdTierGrid.EnableControl(false);

					if (this.lstAvailableConServices.Items.Count == 0 && this.lstSelectedConServices.Items.Count == 0)
						this.chkUseConsumption.EnableControl(false);
					else
						this.chkUseConsumption.EnableControl(true);

					this.btnRemove.Enabled = false;
					this.btnSelect.Enabled = false;
				}

				// Direct grid deletes are allowed only in add mode; in edit mode deletes go
				// through Grid_DeleteClick, which deletes on the server.
				this.grdTierGrid.Grid.AllowDelete = this.FormMode == AppConstants.MODE_ADD;

				// Reset here after EditLoad set it to true around SetDataBindings.
				blnFormLoad = false;

				SetEnforceAmountFromData();
				

				return true;
			}
			catch (FacadeException fe)
			{
				MessageBox.Show(this, fe.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.PreLoad), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
		}

		/// <summary>
		/// Shows the add, edit, delete and move buttons that the designer hides, and sets the
		/// consumption grid size that is used after load.
		/// </summary>
		private void SetFormDesign()
		{
			//Showing Add/Edit buttons
			grdServiceDependentTier.AddBtnVisible = true;
			grdServiceDependentTier.EditBtnVisible = true;

			//Showing Delete button
			grdServiceDependentTier.DeleteBtnVisible = true;

			//Showing Add/Edit buttons
			grdTierGrid.AddBtnVisible = true;
			grdTierGrid.EditBtnVisible = true;
			//Showing Delete button
			grdTierGrid.DeleteBtnVisible = true;

			grdTierGrid.MoveDownbtnVisible = true;
			grdTierGrid.MoveUpbtnVisible = true;

			this.grdTierGrid.Grid.Size = new System.Drawing.Size(435, 140);

		}

		#region Service dependent rate
		/// <summary>
		/// When the main service changes, removes that service from the selected base services so
		/// the rate is not listed as depending on itself. Errors are shown rather than thrown.
		/// </summary>
		private void lcgServiceID_CmbBoxSelectionChangeCommitted()
		{
			try
			{
				if (this.dtbSelectedServices.Rows.Count > 0)
				{
					for (int inttemCountA = 0; inttemCountA < this.dtbSelectedServices.Rows.Count; inttemCountA++)
					{
						if (this.dtbSelectedServices.Rows[inttemCountA]["ServiceID"].ToString() == this.lcgServiceID.ComboBoxSelectedValue.ToString())
						{
							this.dtbSelectedServices.Rows.RemoveAt(inttemCountA);
							this.dtbSelectedServices.AcceptChanges();
							this.lstServiceID.Refresh();
						}
					}
				}
			}
			catch (FacadeException fac)
			{
				MessageBox.Show(this, fac.Message,
					this.Text,
					MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (Exception exp)
			{
				MessageBox.Show(this, CustomMessage.Get(exp, ErrorType.PreLoad),
					this.Text,
					MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		#endregion

		#region Events for Add & Create

		/// <summary>
		///  Add services to the listbox
		/// </summary>
		private void btnMoveRt_Click(object sender, System.EventArgs e)
		{
			// Moves the services highlighted in the available list to the selected base list. Both
			// tables are copied, changed and rebound, and the arrow states are then recomputed.
			int availItemCount = this.lstAvailableServices.Items.Count;
			int selectedItemCount = this.lstServiceID.Items.Count;
			int selectedServiceCount = this.lstAvailableServices.SelectedIndex;

			try
			{
				// Change notification on the selected list is switched on only while the lists are
				// rebound, and switched off at the end.
				this.lstServiceID.WillNotifyStateChange = true;
				if (this.lstServiceID.DataSource != null)
				{
					System.Data.DataTable dtbAvailableServices = ((System.Data.DataTable)this.lstAvailableServices.DataSource).Copy();
					System.Data.DataTable dtbSelectedServices = ((System.Data.DataTable)this.lstServiceID.DataSource).Copy();

					// Enumerates a throwaway copy because rows are removed from
					// dtbAvailableServices inside the loop, and changing a collection while
					// enumerating it throws. The copied row stays readable for ImportRow after its
					// twin is removed.
					foreach(System.Data.DataRow dtbAvailableServicesrow in dtbAvailableServices.Copy().Rows)
					{
						foreach(DataRowView drvServices in this.lstAvailableServices.SelectedItems)
						{
							if (drvServices["ServiceID"].ToString() == dtbAvailableServicesrow["ServiceID"].ToString()) 
							{
								// The filter expression locates the matching row in the working
								// table, since the enumerated row belongs to the copy.
								System.Data.DataRow[] drWorkingServices = dtbAvailableServices.Select("ServiceID = " + drvServices["ServiceID"].ToString());
								if(drWorkingServices.Length!=0) 
								{
									dtbAvailableServices.Rows.Remove(drWorkingServices[0]);
									dtbAvailableServices.AcceptChanges();
									dtbSelectedServices.ImportRow(dtbAvailableServicesrow);
									this.dtbSelectedServices.AcceptChanges();
									break;
								}	
							}
						}
					}
					this.lstServiceID.DataSource = dtbSelectedServices;
					this.lstServiceID.DisplayMember = "Service";
					this.lstServiceID.ValueMember = "ServiceID";
					this.lstAvailableServices.DataSource = dtbAvailableServices;
					this.lstAvailableServices.DisplayMember = "Service";
					this.lstAvailableServices.ValueMember = "ServiceID";
				}
				else
				{	
					// With no selected table yet, one is built from the available table's schema
					// by copying it and clearing the rows.
					System.Data.DataTable dtbAvailableServices = ((System.Data.DataTable)this.lstAvailableServices.DataSource).Copy();
					System.Data.DataTable dtbSelectedServices = dtbAvailableServices.Copy();
					dtbSelectedServices.Clear();

					for(int count1 = 0; count1 < this.lstAvailableServices.SelectedItems.Count; count1++)
					{
						DataRowView drvServices;
						drvServices = (DataRowView)this.lstAvailableServices.SelectedItems[count1];

						foreach(System.Data.DataRow dtbAvailableServicesrow in dtbAvailableServices.Copy().Rows)
						{
							if (drvServices["ServiceID"].ToString() == dtbAvailableServicesrow["ServiceID"].ToString())
							{
								System.Data.DataRow[] drWorkingServices = dtbAvailableServices.Select("ServiceID = " + drvServices["ServiceID"].ToString());
								if(drWorkingServices.Length!=0)
								{
									dtbAvailableServices.Rows.Remove(drWorkingServices[0]);
									dtbAvailableServices.AcceptChanges();
									dtbSelectedServices.ImportRow(dtbAvailableServicesrow);
									this.dtbSelectedServices.AcceptChanges();
									break;
								}
							}
						}	
					}
					this.lstServiceID.DataSource = dtbSelectedServices;
					this.lstServiceID.DisplayMember = "Service";
					this.lstServiceID.ValueMember = "ServiceID";
					this.lstAvailableServices.DataSource = dtbAvailableServices;
					this.lstAvailableServices.DisplayMember = "Service";
					this.lstAvailableServices.ValueMember = "ServiceID";
				}

				EnableDisableButtons();
				this.lstServiceID.WillNotifyStateChange = false;
			}
			catch (FacadeException fac)
			{
				MessageBox.Show(this, fac.Message,
					this.Text,
					MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (Exception exp)
			{
				MessageBox.Show(this, CustomMessage.Get(exp, ErrorType.PreLoad),
					this.Text,
					MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		/// <summary>
		/// Each base arrow is enabled when its source list has rows; the consumption arrows also
		/// need consumption turned on. All four are then ANDed with edit permission and a mode
		/// other than read-only; for example, 3 available rows with too low a permission still
		/// leave btnMoveRt disabled.
		/// </summary>
		private void EnableDisableButtons()
		{
			if (this.lstAvailableServices.DataSource != null && ((System.Data.DataTable)this.lstAvailableServices.DataSource).Rows.Count > 0)
				this.btnMoveRt.Enabled = true;
			else
				this.btnMoveRt.Enabled = false;

			if (this.lstServiceID.DataSource != null && ((System.Data.DataTable)this.lstServiceID.DataSource).Rows.Count > 0)
				this.btnMoveLt.Enabled = true;
			else
				this.btnMoveLt.Enabled = false;


			// for Dependent RateTab
			if (this.lstAvailableConServices.DataSource != null && ((System.Data.DataTable)this.lstAvailableConServices.DataSource).Rows.Count > 0 && this.chkUseConsumption.Checked)
				this.btnSelect.Enabled = true;
			else
				this.btnSelect.Enabled = false;

			if (this.lstSelectedConServices.DataSource != null && ((System.Data.DataTable)this.lstSelectedConServices.DataSource).Rows.Count > 0 && this.chkUseConsumption.Checked)
				this.btnRemove.Enabled = true;
			else
				this.btnRemove.Enabled = false;

			this.btnMoveRt.Enabled &= this.PermissionID >= AppConstants.CREATE_UPDATE_DELETE_UNDELTE && this.FormMode != AppConstants.MODE_READ_ONLY;
			this.btnMoveLt.Enabled &= this.PermissionID >= AppConstants.CREATE_UPDATE_DELETE_UNDELTE && this.FormMode != AppConstants.MODE_READ_ONLY;
			this.btnSelect.Enabled &= this.PermissionID >= AppConstants.CREATE_UPDATE_DELETE_UNDELTE && this.FormMode != AppConstants.MODE_READ_ONLY;
			this.btnRemove.Enabled &= this.PermissionID >= AppConstants.CREATE_UPDATE_DELETE_UNDELTE && this.FormMode != AppConstants.MODE_READ_ONLY;
		}
		/// <summary>
		/// Reverse of btnMoveRt_Click: moves the highlighted selected base services back to the
		/// available list and rebinds both lists.
		/// </summary>
		private void btnMoveLt_Click(object sender, System.EventArgs e)
		{
			try
			{
				this.lstAvailableServices.WillNotifyStateChange = true;
				if (this.lstServiceID.DataSource != null)
				{	
					System.Data.DataTable dtbAvailableServices = ((System.Data.DataTable)this.lstAvailableServices.DataSource).Copy();
					System.Data.DataTable dtbSelectedServices = ((System.Data.DataTable)this.lstServiceID.DataSource).Copy();

					// Iterates a copy of the selected rows so rows can be removed from the working
					// table during the loop.
					foreach(System.Data.DataRow dtbSelectedServicesrow in  dtbSelectedServices.Copy().Rows)
					{
						foreach(DataRowView drvServices in this.lstServiceID.SelectedItems)
						{
							if (drvServices["ServiceID"].ToString() == dtbSelectedServicesrow["ServiceID"].ToString())
							{
								System.Data.DataRow[] drWorkingServices = dtbSelectedServices.Select("ServiceID = " + drvServices["ServiceID"].ToString());
								if(drWorkingServices.Length!=0)
								{
									dtbSelectedServices.Rows.Remove(drWorkingServices[0]);
									dtbSelectedServices.AcceptChanges();
									dtbAvailableServices.ImportRow(dtbSelectedServicesrow);
									dtbAvailableServices.AcceptChanges();
									break;
								}
							}
						}
					}
					this.lstServiceID.DataSource = dtbSelectedServices;
					this.lstServiceID.DisplayMember = "Service";
					this.lstServiceID.ValueMember = "ServiceID";
					this.lstAvailableServices.DataSource = dtbAvailableServices;
					this.lstAvailableServices.DisplayMember = "Service";
					this.lstAvailableServices.ValueMember = "ServiceID";
				}
				else
				{
					System.Data.DataTable dtbAvailableServices = ((System.Data.DataTable)this.lstAvailableServices.DataSource).Copy();
					System.Data.DataTable dtbSelectedServices = dtbAvailableServices.Copy();
					dtbSelectedServices.Clear();

					foreach(System.Data.DataRow dtbSelectedServicesrow in  dtbSelectedServices.Copy().Rows)
					{
						foreach(DataRowView drvServices in this.lstServiceID.SelectedItems)
						{
							if (drvServices["ServiceID"].ToString() == dtbSelectedServicesrow["ServiceID"].ToString())
							{
								System.Data.DataRow[] drWorkingServices = dtbSelectedServices.Select("ServiceID = " + drvServices["ServiceID"].ToString());
								if(drWorkingServices.Length!=0)
								{
									dtbSelectedServices.Rows.Remove(drWorkingServices[0]);
									dtbSelectedServices.AcceptChanges();
									dtbAvailableServices.ImportRow(dtbSelectedServicesrow);
									dtbAvailableServices.AcceptChanges();
									break;
								}
							}
						}
					}
					this.lstServiceID.DataSource = dtbSelectedServices;
					this.lstServiceID.DisplayMember = "Service";
					this.lstServiceID.ValueMember = "ServiceID";
					this.lstAvailableServices.DataSource = dtbAvailableServices;
					this.lstAvailableServices.DisplayMember = "Service";
					this.lstAvailableServices.ValueMember = "ServiceID";
				}

				EnableDisableButtons();
				this.lstAvailableServices.WillNotifyStateChange = false;
			}
			catch (FacadeException fac)
			{
				MessageBox.Show(this, fac.Message,
					this.Text,
					MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (Exception exp)
			{
				MessageBox.Show(this, CustomMessage.Get(exp, ErrorType.PreLoad),
					this.Text,
					MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		#endregion

		/// <summary>
		/// Binds the comparison combo to the table's DefaultView only when it has rows; an empty
		/// table leaves the combo unbound, and the consumption check then defaults it to index 0.
		/// </summary>
		private void PopulateComparisonMethods(DataTable dbComparison)
		{
			try
			{
				if (dbComparison.Rows.Count > 0)
				{
					this.lcgConsumptionCCMID.ComboBoxDataSource = dbComparison.DefaultView;
					this.lcgConsumptionCCMID.ComboBoxDisplayMember = "BaseCCM";
					this.lcgConsumptionCCMID.ComboBoxValueMember = "CCMID";
				}
			}
			catch (FacadeException fac)
			{
				MessageBox.Show(this, fac.Message,
					this.Text,
					MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (Exception exp)
			{
				MessageBox.Show(this, CustomMessage.Get(exp, ErrorType.PreLoad),
					this.Text,
					MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		/// <summary>
		/// Same pattern for billing units: an empty table leaves the combo unbound.
		/// </summary>
		private void PopulateBillingUnits(DataTable dbBU)
		{
			try
			{
				if (dbBU.Rows.Count > 0)
				{
					this.lcgMeasureUnitID.ComboBoxDataSource = dbBU.DefaultView;
					this.lcgMeasureUnitID.ComboBoxDisplayMember = "MeasureUnit";
					this.lcgMeasureUnitID.ComboBoxValueMember = "MeasureUnitID";
				}
			}
			catch (FacadeException fac)
			{
				MessageBox.Show(this, fac.Message,
					this.Text,
					MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (Exception exp)
			{
				MessageBox.Show(this, CustomMessage.Get(exp, ErrorType.PreLoad),
					this.Text,
					MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Keeps a copy in the field, so EditLoad can remove rows without changing the lookup set.
		/// </summary>
		private void PopulateServiceList(DataTable availServices)
		{
			try
			{
				dtbAvailableServices = availServices.Copy();
				if (dtbAvailableServices.Rows.Count > 0)
				{
					this.lstAvailableServices.DataSource = dtbAvailableServices;
					this.lstAvailableServices.DisplayMember = "Service";
					this.lstAvailableServices.ValueMember = "ServiceID";	
				}
			}
			catch (FacadeException fac)
			{
				MessageBox.Show(this, fac.Message,
					this.Text,
					MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (Exception exp)
			{
				MessageBox.Show(this, CustomMessage.Get(exp, ErrorType.PreLoad),
					this.Text,
					MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		/// <summary>
		/// Same pattern for the consumption service list, stored in dtbConsumpServices.
		/// </summary>
		private void PopulateConServiceList(DataTable Services)
		{
			try
			{
				dtbConsumpServices = Services.Copy();
				if (dtbConsumpServices.Rows.Count > 0)
				{
					this.lstAvailableConServices.DataSource = dtbConsumpServices;
					this.lstAvailableConServices.DisplayMember = "Service";
					this.lstAvailableConServices.ValueMember = "ServiceID";	
				}
			}
			catch (FacadeException fac)
			{
				MessageBox.Show(this, fac.Message,
					this.Text,
					MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (Exception exp)
			{
				MessageBox.Show(this, CustomMessage.Get(exp, ErrorType.PreLoad),
					this.Text,
					MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Builds the Services table sent on save: one row per base service and then one per
		/// consumption service, each stamped with the user, RateID, MODE_ADD and a base or
		/// consumption type. Only columns with these five names receive values from the imported
		/// rows.
		/// </summary>
		private DataTable GetSurchargeService()
		{
			int count=0;
			DataTable tempSurchargeList=new DataTable();
			if(!tempSurchargeList.Columns.Contains("UserAltered"))
				tempSurchargeList.Columns.Add("UserAltered");
			if(!tempSurchargeList.Columns.Contains("ServicedependentTypeID"))
				tempSurchargeList.Columns.Add("ServicedependentTypeID");
			if(!tempSurchargeList.Columns.Contains("RateID"))
				tempSurchargeList.Columns.Add("RateID");
			if(!tempSurchargeList.Columns.Contains("ServiceID"))
				tempSurchargeList.Columns.Add("ServiceID");
			if(!tempSurchargeList.Columns.Contains("FormMode"))
				tempSurchargeList.Columns.Add("FormMode");

			// count is the index of the next row to stamp and advances once per matched list item.
			// For example, two base services and one consumption service give rows 0 and 1 as base
			// and row 2 as consumption.
			if (this.lstServiceID.DataSource != null)
			{
				foreach(System.Data.DataRow primaryServicerow in  ((System.Data.DataTable)this.lstServiceID.DataSource).Copy().Rows)
				{
					foreach (DataRowView drvServices in this.lstServiceID.Items)
					{
						if (drvServices["ServiceID"].ToString() == primaryServicerow["ServiceID"].ToString())
						{
							foreach(System.Data.DataRow selectedServicerow in ((System.Data.DataTable)this.lstServiceID.DataSource).Copy().Select("ServiceID = " + drvServices["ServiceID"].ToString()))
							{
								tempSurchargeList.ImportRow(selectedServicerow);
								tempSurchargeList.Rows[count]["UserAltered"]=NORDABEXInit.UserIDNo;
								tempSurchargeList.Rows[count]["RateID"]=this.RateID;
								tempSurchargeList.Rows[count]["FormMode"]=AppConstants.MODE_ADD;
								tempSurchargeList.Rows[count]["ServicedependentTypeID"]=AppConstants.SERVICE_DEPENDENT_BASE;
								tempSurchargeList.AcceptChanges();
							}	
							count++;
						}
					}
				}
			}
			// Consumption rows come from the selected consumption list whether or not the
			// consumption box is checked.
			if (this.lstSelectedConServices.DataSource != null)
			{
				foreach(System.Data.DataRow selectedServicerow in ((System.Data.DataTable)this.lstSelectedConServices.DataSource).Copy().Rows)
				{
					foreach (DataRowView drvServices in this.lstSelectedConServices.Items)
					{
						if (drvServices["ServiceID"].ToString() == selectedServicerow["ServiceID"].ToString())
						{
							foreach(System.Data.DataRow selectedServicerowUserAltered in ((System.Data.DataTable)this.lstSelectedConServices.DataSource).Copy().Select("ServiceID = " + drvServices["ServiceID"].ToString()))
							{
								tempSurchargeList.ImportRow(selectedServicerowUserAltered);
								tempSurchargeList.Rows[count]["UserAltered"]=NORDABEXInit.UserIDNo;
								tempSurchargeList.Rows[count]["RateID"]=this.RateID;
								tempSurchargeList.Rows[count]["FormMode"]=AppConstants.MODE_ADD;
								tempSurchargeList.Rows[count]["ServicedependentTypeID"]=AppConstants.SERVICE_DEPENDENT_CONSUMP;
								tempSurchargeList.AcceptChanges();
							}
							count++;
						}
					}
				}
			}
			tempSurchargeList.TableName = "Services";
			return tempSurchargeList;
		}

		/// <summary>
		/// Adds this form's rules to the base result. There must be at least one base service that
		/// is not the rate's own service and at least one charge tier; with consumption on, there
		/// must also be a consumption service that is not the rate's own service and a consumption
		/// tier. Errors are flagged through SetError; an exception is shown and the result found so
		/// far is returned.
		/// </summary>
		public override bool IsValidData()
		{
			bool isValid = base.IsValidData();

			try
			{
				if (this.lstServiceID.Items.Count < 1)
				{
					string strToBeShown =  Globalization.GetMessage(ClientExceptionName.SelectARow);
					SetError(lstServiceID,strToBeShown);
					isValid = false;
				}
				else if(!CheckDependentService())
				{
					string strTobeShown=Globalization.GetMessage(ClientExceptionName.DependentBaseService);
					SetError(lstServiceID,strTobeShown);
					isValid = false;

				}
				else
					SetError(lstServiceID,"");
				if (((DataTable)this.grdServiceDependentTier.DataSource).Rows.Count == 0)
				{
					string strToBeShown = Globalization.GetMessage(692.ToString());
					this.SetError(grdServiceDependentTier, strToBeShown);
					isValid = false;
				}
				if (this.chkUseConsumption.Checked == true)
				{
					if (this.lstSelectedConServices.Items.Count < 1)
					{
						string strToBeShown = Globalization.GetMessage(ClientExceptionName.SelectARow);
						SetError(lstSelectedConServices,strToBeShown);
						isValid = false;
					}
					else if(!CheckDependentServiceForConsumption())
					{
						string strTobeShown=Globalization.GetMessage(ClientExceptionName.DependentBaseService);
						SetError(lstSelectedConServices,strTobeShown);
						isValid = false;
					}
					// A consumption tier is only required when consumption is in use.
					if (((DataTable)this.grdTierGrid.DataSource).Rows.Count == 0)
					{
						string strToBeShown = Globalization.GetMessage(RemoteException.NEED_ONE_TIER.ToString());
						this.SetError(grdTierGrid, strToBeShown);
						isValid = false;
					}
				}
			}
			catch (System.Exception exp)
			{
				MessageBox.Show(this, exp.Message,
					this.Text,
					MessageBoxButtons.OK, MessageBoxIcon.Error);
			}

			return isValid;
		}

		/// <summary>
		/// Builds the save payload in DataSource, sends it, and on a Save-button save reloads in
		/// edit mode. Tables are removed before being added again so a repeated save never meets a
		/// duplicate table name. Each failure shows a message and returns false.
		/// </summary>
		protected override bool Save()
		{
			string strRateUsageFactorXML;
			string strDeleteXML;
			string strDeleteSDRateTiers;

			string strRateXml = string.Empty;
			try
			{

				DataTable surchargeList = GetSurchargeService();
				// The Services table is replaced on each save, so a retry sends the current list.
				if (this.DataSource.Tables.Contains("Services"))
					this.DataSource.Tables.Remove("Services");
				this.DataSource.Tables.Add(surchargeList);

				// The row defaults below apply only when the rate row exists; table 0 is the bound
				// ServiceDependentRate table.
				if (this.DataSource.Tables[0].Rows.Count > 0)
				{
					// A missing or All federal tax is stored as zero.
					if (lcgFederalTaxID.ComboBoxSelectedValue == null || this.DataSource.Tables[0].Rows[0]["FederalTaxID"] == DBNull.Value
						|| Convert.ToInt32(this.DataSource.Tables[0].Rows[0]["FederalTaxID"]) == AppConstants.VALUE_ALL)
						this.DataSource.Tables[0].Rows[0]["FederalTaxID"] = AppConstants.VALUE_ZERO;

					// Index 0 is the blank GL row added in PreLoadData, so choosing it is saved
					// like no choice.
					if (lcgBaseGLCodeID.ComboBoxSelectedIndex == -1 || lcgBaseGLCodeID.ComboBoxSelectedIndex == 0 || this.DataSource.Tables[0].Rows[0]["BaseGLCodeID"] == DBNull.Value)
						this.DataSource.Tables[0].Rows[0]["BaseGLCodeID"] = AppConstants.VALUE_ZERO;

					// The day columns are added on demand so the text-box values below have a
					// column to go into.
					if (!this.DataSource.Tables[0].Columns.Contains("RateMinDays"))
						this.DataSource.Tables[0].Columns.Add("RateMinDays");

					if (!this.DataSource.Tables[0].Columns.Contains("RateMaxDays"))
						this.DataSource.Tables[0].Columns.Add("RateMaxDays");

					if (!this.DataSource.Tables[0].Columns.Contains("RateMinDays"))
						this.DataSource.Tables[0].Columns.Add("RateMinDays");

					if (this.ltgRateMinDays.TextBoxText != string.Empty)
						this.DataSource.Tables[0].Rows[0]["RateMinDays"] = Convert.ToInt32(this.ltgRateMinDays.TextBoxText.ToString());
 
					if (this.ltgRateMaxDays.TextBoxText != string.Empty)
						this.DataSource.Tables[0].Rows[0]["RateMaxDays"] = Convert.ToInt32(this.ltgRateMaxDays.TextBoxText.ToString());

					// Unless the primary-service bill date type is chosen, the rate's own service
					// is stored as its prime service.
					if (Convert.ToInt32(this.lcgBillDateID.ComboBoxSelectedValue) != (int)AccessManager.BillDateType.PrimaryServiceBillDate)
						this.DataSource.Tables[0].Rows[0]["PrimeServiceID"] = Convert.ToInt32(this.lcgServiceID.ComboBoxSelectedValue);

					// The prorate checkbox maps to one of two rate change methods.
					this.DataSource.Tables[0].Rows[0]["RateChangeMethodID"] = (this.chkProrateChange.Checked) ? Convert.ToInt16(AccessManager.RateChangeMethodType.ProratedAtEffectiveDate) : Convert.ToInt16(AccessManager.RateChangeMethodType.ApplyAtBillDate);

					// An empty direction falls back to VALUE_FOUR.
					if (this.lcgRoundDirectionID.ComboBoxSelectedValue == null || this.DataSource.Tables[0].Rows[0]["RoundDirectionID"] == DBNull.Value)
					{
						this.DataSource.Tables[0].Rows[0]["RoundDirectionID"] = AppConstants.VALUE_FOUR;
					}
					else
					{
						this.DataSource.Tables[0].Rows[0]["RoundDirectionID"] = Convert.ToInt32(this.lcgRoundDirectionID.ComboBoxSelectedValue);
					}

					// The increment is forced to VALUE_ONE when it is empty or the direction is
					// VALUE_FOUR, the same rule lcgRoundDirectionID_CmbBoxSelectedIndexChanged
					// applies on screen; for example, direction VALUE_FOUR with increment 3
					// selected saves increment VALUE_ONE.
					if (this.lcgRoundIncrementID.ComboBoxSelectedValue == null || this.DataSource.Tables[0].Rows[0]["RoundIncrementID"] == DBNull.Value
						|| Convert.ToInt32(this.lcgRoundDirectionID.ComboBoxSelectedValue) == AppConstants.VALUE_FOUR)
					{
						this.DataSource.Tables[0].Rows[0]["RoundIncrementID"] = AppConstants.VALUE_ONE;
					}
					else
					{
						this.DataSource.Tables[0].Rows[0]["RoundIncrementID"] = Convert.ToInt32(this.lcgRoundIncrementID.ComboBoxSelectedValue);
					}
				}
				// Grid_AddClick may have added a tblRateTier table; the consumption tiers are sent
				// under the name RateTier instead.
				if(this.DataSource.Tables.Contains("tblRateTier"))
				{
					this.DataSource.Tables.Remove("tblRateTier");
				}

				if(!this.DataSource.Tables.Contains("RateTiers"))
				{
					// Every consumption tier row is stamped with the SalesTax RD type, the value
					// the tier dialogs and FetchRateTier also use, and with the current user.
					System.Data.DataTable dtbRateTiers = ((System.Data.DataTable)this.grdTierGrid.DataSource).Copy();
					if(!dtbRateTiers.Columns.Contains("RDTypeID"))
					{
						dtbRateTiers.Columns.Add("RDTypeID");
					}

					if(!dtbRateTiers.Columns.Contains("UserAltered"))
					{
						dtbRateTiers.Columns.Add("UserAltered");
					}

					if(dtbRateTiers.Rows.Count > 0)
					{
						for(int intRowCount = 0; intRowCount <= dtbRateTiers.Rows.Count-1; intRowCount++)
						{
							dtbRateTiers.Rows[intRowCount]["RDTypeID"] = (int)AccessManager.RDNames.SalesTax;
							dtbRateTiers.Rows[intRowCount]["UserAltered"] = NORDABEXInit.UserIDNo;
						}
					}

					dtbRateTiers.TableName = "RateTier";

					if(this.DataSource.Tables.Contains("RateTier"))
					{
						this.DataSource.Tables.Remove("RateTier");
					}
					this.DataSource.Tables.Add(dtbRateTiers);
				}
				if(this.DataSource.Tables.Contains("SeasonalRate"))
				{
					this.DataSource.Tables.Remove("SeasonalRate");
				}
				// The seasonal rate table is added only when EditLoad loaded one with rows.
				if(this.SeasonalRate != null 
					&& this.SeasonalRate.Tables.Contains("SeasonalRate")
					&& this.SeasonalRate.Tables["SeasonalRate"].Rows.Count > 0)
				{
					this.DataSource.Tables.Add(this.SeasonalRate.Tables["SeasonalRate"].Copy());
				}

				#region delete xml creation
				// Builds a one-row DeleteService table holding this RateID; the XML goes to the
				// edit call only.
				DataSet dsDelete = new DataSet();
				DataTable dtbDelete = new DataTable("DeleteService");

				if (dtbDelete.Columns.Count == 0)
					dtbDelete.Columns.Add("RateID");

				DataRow drwDelete = dtbDelete.NewRow();
				drwDelete["RateID"] = this.RateID;
				dtbDelete.Rows.Add(drwDelete);

				if (!dsDelete.Tables.Contains("DeleteService"))
					dsDelete.Tables.Add(dtbDelete);

				strDeleteXML = dsDelete.GetXml();
				#endregion

				// Replaces the charge tiers with a copy of the current table, under its own name.
				if (this.DataSource.Tables.Contains(dtbServiceTier.TableName))
				{
					this.DataSource.Tables.Remove(dtbServiceTier.TableName);
				}
				this.DataSource.Tables.Add(dtbServiceTier.Copy());
				if(this.DataSource.Tables.Contains("tblRateSurcharge"))
				{
					this.DataSource.Tables.Remove("tblRateSurcharge");
				}

				// Deleted charge tiers are serialized separately, even when the table is empty.
				DataSet dsDeletedRateTiers = new DataSet();
				strDeleteSDRateTiers = string.Empty;
				if (dsDeletedRateTiers.Tables.Contains(this.dtbDeletedServiceDepedentTiers.TableName))
				{
					dsDeletedRateTiers.Tables.Remove(this.dtbDeletedServiceDepedentTiers.TableName);
				}
				dsDeletedRateTiers.Tables.Add(this.dtbDeletedServiceDepedentTiers.Copy());
				strDeleteSDRateTiers = dsDeletedRateTiers.GetXml();
				tpUsageFactor.UserAltered = NORDABEXInit.UserIDNo;
				strRateUsageFactorXML = this.tpUsageFactor.GetFactorXML();
                strRateXml = DataSource.GetXml();
				// Add mode keeps the new ID returned by the service, so the edit-mode reload below
				// targets the created rate.
				if (this.FormMode == AppConstants.MODE_ADD)
				{
					this.RateID = RemoteObjects.Invoke((IRates objRates) =>
						objRates.CreateServiceDependentRate(strRateXml, strRateUsageFactorXML)
						);
				}
				else if (this.FormMode == AppConstants.MODE_EDIT || this.FormMode == AppConstants.MODE_DELETE)
				{
					RemoteObjects.Invoke((IRates objRates) =>
						  objRates.EditServiceDependentRate(strRateXml, strRateUsageFactorXML, strDeleteXML,strDeleteSDRateTiers)
						  );

					// Cleared so the same deletions are not sent again on the next save.
					dtbDeletedServiceDepedentTiers.Clear();
				}
			}
			catch (FacadeException fac)
			{
				MessageBox.Show(this, CustomMessage.Get(fac, this.eprValidate, this),
					this.Text,
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			catch (Exception exp)
			{
				MessageBox.Show(this, CustomMessage.Get(exp, ErrorType.Save),
					this.Text,
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}


			// Reached only after the service call succeeded; a Save-button save switches to edit
			// mode and reloads everything through PreLoadData.
			if (IsSaveClicked)
			{
				this.FormMode = AppConstants.MODE_EDIT;
				return this.PreLoadData();
			}
			else
				return true;
		}

		/// <summary>
		/// Returns false when the selected base list contains the rate's own service. The scan runs
		/// only while at least one list item is highlighted; with none highlighted it returns true.
		/// </summary>
		private bool CheckDependentService()
		{
			if (this.lstServiceID.SelectedItems.Count > 0)
			{
				foreach(object temPSelectedServices in this.lstServiceID.Items)
				{
					DataRowView selectedRow = (DataRowView)temPSelectedServices;
					if (selectedRow.Row["ServiceID"].ToString() == this.lcgServiceID.ComboBoxSelectedValue.ToString())
					{
						return false;
					}
				}
			}
			return true;
		}
		/// <summary>
		/// Same check against the selected consumption list, again run only while an item in that
		/// list is highlighted.
		/// </summary>
		private bool CheckDependentServiceForConsumption()
		{
			if (this.lstSelectedConServices.SelectedItems.Count > 0)
			{
				foreach(object temPSelectedServices in this.lstSelectedConServices.Items)
				{
					DataRowView selectedRow = (DataRowView)temPSelectedServices;
					if (selectedRow.Row["ServiceID"].ToString() == this.lcgServiceID.ComboBoxSelectedValue.ToString())
					{
						return false;
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Handles the GL code lookup button.
		/// </summary>
		private void btnCodeGroup_Click(object sender, EventArgs e)
		{
			try
			{
				if (this.GetAccountingType() == AccountingType.AdvancedAccounting)
				{
					ShowAdvancedAccountingEditGLCodeDialog(GLCodeTypeType.ChartAcount);
					RefreshGLCodes();
				}
				else
				{
					using (EditGLCodeDetails dlg = new EditGLCodeDetails())
					{
						dlg.FormMode = AppConstants.MODE_ADD;
						dlg.GLType = AppConstants.GLTYPE_SERVICEDEPENDENT;
						if (dlg.ShowDialog(this) == DialogResult.OK)
						{
							if (dlg.Controls.Find("chkIsActive", true).Length > 0 && !((NordabexCheckBox)dlg.Controls.Find("chkIsActive", true)[0]).Checked)
								return;

							RefreshGLCodes();
						}
					}
				}
			}
			catch (System.Exception exp)
			{
				MessageBox.Show(this, exp.Message, this.Text,
					MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		/// <summary>
		/// Refetches GL codes, rebinds the combo and selects the code with the largest GLCodeID;
		/// for example, IDs 3, 7 and 12 select 12. It then reports the form as changed.
		/// </summary>
		private void RefreshGLCodes()
		{
			DataTable GLcodes = RemoteObjects.Invoke((IRatesUtils objRatesUtils) =>
				objRatesUtils.PrepopulateSurchargeRate(NORDABEXInit.CompanyID)
				).Tables["CodeGroup"];

			lcgBaseGLCodeID.Bind(GLcodes, "GLCode", "GLCodeID", "GLCodeDesc");

			if (GLcodes.Rows.Count > 0)
			{
				object maxGLCodeID = GLcodes.Compute("Max(GLCodeID)", "");
				lcgBaseGLCodeID.ComboBoxSelectedValue = Convert.ToInt32(maxGLCodeID);
				lcgBaseGLCodeID.Focus();
			}

			NotifyStateChange();
		}

		/// <summary>
		/// Hosts the advanced-accounting GL code editor modally, with this form as owner and a
		/// wrapped view model for the requested GL code type.
		/// </summary>
		private void ShowAdvancedAccountingEditGLCodeDialog(GLCodeTypeType GLCodeType)
		{
			using (var window = new EditAdvancedAccountingGLCodeWindow())
			{
				window.OwnerForm = this;

				AdvancedAccountingGLCodeViewModel viewModel = new AdvancedAccountingGLCodeViewModel() { GLCodeType = GLCodeType };

				var wrappedViewModel = new EditAdvancedAccountingGLCodeViewModel(viewModel);

				window.DataContext = wrappedViewModel;
				window.ShowDialog();
			}
		}

		/// <summary>
		/// Asks the code library for the company's accounting type each time it is called.
		/// </summary>
		private AccountingType GetAccountingType()
		{
			AccountingType type = RemoteObjects.Invoke((ICodeLibrary objCodeLib) =>
				objCodeLib.GetAccountingType(AccessManager.CompanyID)
				);

			return type;
		}

		#region Events for Add & Create Tab2

		/// <summary>
		///  Add services to the listbox
		/// </summary>
		/// <param name="sender">Object</param>
		/// <param name="e">Event</param>
		private void btnSelect_Click(object sender, System.EventArgs e)
		{
			if (this.lstAvailableConServices.Items.Count == 1)
				btnSelect.Enabled = false;

			int availItemCount = this.lstAvailableConServices.Items.Count;
			int selectedItemCount = this.lstSelectedConServices.Items.Count;
			int selectedServiceCount = this.lstAvailableConServices.SelectedIndex;

			try
			{
				this.lstSelectedConServices.WillNotifyStateChange = true;

				if (this.lstSelectedConServices.DataSource != null)
				{
					System.Data.DataTable dtbAvailableServices  = ((System.Data.DataTable)this.lstAvailableConServices.DataSource).Copy();
					System.Data.DataTable dtbSelectedServices = ((System.Data.DataTable)this.lstSelectedConServices.DataSource).Copy();

					// Enumerates a copy because rows are removed from the working available table
					// inside the loop.
					foreach(System.Data.DataRow dtbAvailableServicesrow in  dtbAvailableServices.Copy().Rows)
					{
						foreach(DataRowView drvSelectedServices in this.lstAvailableConServices.SelectedItems)
						{
							if (drvSelectedServices["ServiceID"].ToString() == dtbAvailableServicesrow["ServiceID"].ToString()) 
							{
								System.Data.DataRow[] drWorkingServices = dtbAvailableServices.Select("ServiceID = " + drvSelectedServices["ServiceID"].ToString());
								if(drWorkingServices.Length!=0) 
								{
									dtbAvailableServices.Rows.Remove(drWorkingServices[0]);
									dtbAvailableServices.AcceptChanges();
									dtbSelectedServices.ImportRow(dtbAvailableServicesrow);
									this.dtbSelectedServices.AcceptChanges();
									break;
								}	
							}
						}
					}
					this.lstSelectedConServices.DataSource = dtbSelectedServices;
					this.lstSelectedConServices.DisplayMember = "Service";
					this.lstSelectedConServices.ValueMember = "ServiceID";
					this.lstAvailableConServices.DataSource = dtbAvailableServices;
					this.lstAvailableConServices.DisplayMember = "Service";
					this.lstAvailableConServices.ValueMember = "ServiceID";
				}
				else
				{			
					System.Data.DataTable dtbAvailableServices = ((System.Data.DataTable)this.lstAvailableConServices.DataSource).Copy();
					System.Data.DataTable dtbSelectedServices = dtbAvailableServices.Copy();
					dtbSelectedServices.Clear();

					foreach(DataRowView drvSelectedServices in this.lstAvailableConServices.SelectedItems)
					{
						foreach(System.Data.DataRow dtbAvailableServicesrow in dtbAvailableServices.Copy().Rows)
						{
							if (drvSelectedServices["ServiceID"].ToString() == dtbAvailableServicesrow["ServiceID"].ToString()) 
							{
								System.Data.DataRow[] drWorkingServices = dtbAvailableServices.Select("ServiceID = " + drvSelectedServices["ServiceID"].ToString());
								if(drWorkingServices.Length!=0) 
								{
									dtbAvailableServices.Rows.Remove(drWorkingServices[0]);
									dtbAvailableServices.AcceptChanges();
									dtbSelectedServices.ImportRow(dtbAvailableServicesrow);
									this.dtbSelectedServices.AcceptChanges();
									break;
								}	
							}
						}
					}
					this.lstSelectedConServices.DataSource = dtbSelectedServices;
					this.lstSelectedConServices.DisplayMember = "Service";
					this.lstSelectedConServices.ValueMember = "ServiceID";
					this.lstAvailableConServices.DataSource = dtbAvailableServices;
					this.lstAvailableConServices.DisplayMember = "Service";
					this.lstAvailableConServices.ValueMember = "ServiceID";
				}

				if (this.lstAvailableConServices.DataSource != null && ((System.Data.DataTable)this.lstAvailableConServices.DataSource).Rows.Count > 0)
					this.btnSelect.Enabled = true;
				else
					this.btnSelect.Enabled = false;

				if (this.lstSelectedConServices.DataSource != null && ((System.Data.DataTable)this.lstSelectedConServices.DataSource).Rows.Count > 0)
					this.btnRemove.Enabled = true;
				else
					this.btnRemove.Enabled = false;

				this.lstSelectedConServices.WillNotifyStateChange = false;
			}
			catch (FacadeException fac)
			{
				MessageBox.Show(this, fac.Message,
					this.Text,
					MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (Exception exp)
			{
				MessageBox.Show(this, CustomMessage.Get(exp, ErrorType.PreLoad),
					this.Text,
					MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// This method will remove service
		/// </summary>
		/// <param name="sender">Object</param>
		/// <param name="e">Event</param>
		private void btnRemove_Click(object sender, System.EventArgs e)
		{
			try
			{
				this.lstAvailableConServices.WillNotifyStateChange = true;
				if (this.lstSelectedConServices.Items.Count == 1)
					this.btnRemove.Enabled = false;

				if (this.lstSelectedConServices.DataSource != null)
				{
					System.Data.DataTable dtbAvailableServices = ((System.Data.DataTable)this.lstAvailableConServices.DataSource).Copy();
					System.Data.DataTable dtbSelectedServices = ((System.Data.DataTable)this.lstSelectedConServices.DataSource).Copy();

					foreach(System.Data.DataRow dtbSelectedServicesrow in dtbSelectedServices.Copy().Rows)
					{
						foreach(DataRowView drvServices in this.lstSelectedConServices.SelectedItems)
						{
							if (drvServices["ServiceID"].ToString() == dtbSelectedServicesrow["ServiceID"].ToString())
							{
								System.Data.DataRow[] drWorkingServices = dtbSelectedServices.Select("ServiceID = " + drvServices["ServiceID"].ToString());
								if(drWorkingServices.Length!=0)
								{
									dtbSelectedServices.Rows.Remove(drWorkingServices[0]);
									dtbSelectedServices.AcceptChanges();
									dtbAvailableServices.ImportRow(dtbSelectedServicesrow);
									dtbAvailableServices.AcceptChanges();
									break;
								}
							}
						}
					}
					this.lstSelectedConServices.DataSource = dtbSelectedServices;
					this.lstSelectedConServices.DisplayMember = "Service";
					this.lstSelectedConServices.ValueMember = "ServiceID";
					this.lstAvailableConServices.DataSource = dtbAvailableServices;
					this.lstAvailableConServices.DisplayMember = "Service";
					this.lstAvailableConServices.ValueMember = "ServiceID";
				}
				else
				{
					System.Data.DataTable dtbAvailableServices = ((System.Data.DataTable)this.lstAvailableConServices.DataSource).Copy();
					System.Data.DataTable dtbSelectedServices = dtbAvailableServices.Copy();

					dtbSelectedServices.Clear();

					foreach(System.Data.DataRow dtbSelectedServicesrow in  dtbSelectedServices.Copy().Rows)
					{
						foreach(DataRowView drvService in this.lstSelectedConServices.SelectedItems)
						{
							if (drvService["ServiceID"].ToString() == dtbSelectedServicesrow["ServiceID"].ToString())
							{
								System.Data.DataRow[] drWorkingServices = dtbSelectedServices.Select("ServiceID = " + drvService["ServiceID"].ToString());
								if(drWorkingServices.Length!=0)
								{
									dtbSelectedServices.Rows.Remove(drWorkingServices[0]);
									dtbSelectedServices.AcceptChanges();
									dtbAvailableServices.ImportRow(dtbSelectedServicesrow);
									dtbAvailableServices.AcceptChanges();
									break;
								}
							}
						}
					}
					this.lstSelectedConServices.DataSource = dtbSelectedServices;
					this.lstSelectedConServices.DisplayMember = "Service";
					this.lstSelectedConServices.ValueMember = "ServiceID";
					this.lstAvailableConServices.DataSource = dtbAvailableServices;
					this.lstAvailableConServices.DisplayMember = "Service";
					this.lstAvailableConServices.ValueMember = "ServiceID";
				}

				EnableDisableButtons();
				this.lstAvailableConServices.WillNotifyStateChange = false;
			}
			catch (FacadeException fac)
			{
				MessageBox.Show(this, fac.Message,
					this.Text,
					MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (Exception exp)
			{
				MessageBox.Show(this, CustomMessage.Get(exp, ErrorType.PreLoad),
					this.Text,
					MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		#endregion

		#region event Grids
		/// <summary>
		/// This event handles the Add button functionality on the grid.
		/// Opens the add dialog box.
		/// </summary>
		void Grid_AddClick()
		{
			try
			{
				using (EditUsageTierService dlg = new EditUsageTierService())
				{
					System.Data.DataTable TierSource = ((System.Data.DataTable)this.grdTierGrid.DataSource).Copy();
					TierSource.TableName = "tblRateTier";
					if (!this.DataSource.Tables.Contains("tblRateTier"))
					{
						this.DataSource.Tables.Add(TierSource);
					}

					dlg.RateID = Convert.ToInt32(this.RateID);
					dlg.FormParent = this;
					dlg.ConsumTier = (System.Data.DataTable)this.grdTierGrid.DataSource;
					dlg.RDTypeID = (int)AccessManager.RDNames.SalesTax;
					if (OpenAddDialog(dlg, this.grdTierGrid.Grid) == DialogResult.OK)
					{
						this.grdTierGrid.DataSource = ((System.Data.DataSet)this.DataSource).Tables["tblRateTier"];
						blnhasMoved = true;
						if(this.FormMode == AppConstants.MODE_EDIT)
						{
							this.PopulateCosTierGrid();
						}
					}
				}
			}
			catch (FacadeException fac)
			{
				MessageBox.Show(this, fac.Message,
					this.Text,
					MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (Exception exp)
			{
				MessageBox.Show(this, CustomMessage.Get(exp, ErrorType.PreLoad),
					this.Text,
					MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// This event handles the Edit button functionality on the grid.
		/// Opens the edit dialog box.
		/// </summary>
		void Grid_EditClick()
		{
			try
			{
				using (EditUsageTierService dlg = new EditUsageTierService())
				{
					dlg.RateID = this.RateID;
					dlg.RDTypeID = (int)AccessManager.RDNames.SalesTax;

					if (this.grdTierGrid.Position != -1 && this.grdTierGrid.DataSource != null && ((DataTable)this.grdTierGrid.DataSource).Rows.Count != 0)
					{
						if (this.FormMode == AppConstants.MODE_EDIT)
						{
							dlg.RateDetailID = Convert.ToInt32(((DataTable)this.grdTierGrid.DataSource).Rows[grdTierGrid.Position]["RateDetailID"]);
						}
						dlg.ConsumTier = (System.Data.DataTable)this.grdTierGrid.DataSource;
					}

					if (OpenEditDialog(dlg, this.grdTierGrid.Grid) == DialogResult.OK)
					{
						if (this.FormMode == AppConstants.MODE_EDIT)
						{
							this.PopulateCosTierGrid();
						}
					}
				}
			}
			catch (FacadeException fac)
			{
				MessageBox.Show(this, fac.Message,
					this.Text,
					MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (Exception exp)
			{
				MessageBox.Show(this, CustomMessage.Get(exp, ErrorType.PreLoad),
					this.Text,
					MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// This event handles the Delete button functionality on the grid.
		/// Opens the confirm delete dialog box.
		/// </summary>
		void Grid_DeleteClick()
		{
			try
			{
				if (((DataTable)this.grdTierGrid.DataSource).Rows.Count == 1)
				{
					MessageBox.Show(Globalization.GetMessage(RemoteException.NEED_ONE_TIER.ToString()), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				else
				{
					if (this.FormMode == AppConstants.MODE_EDIT)
					{
						string strDeleteXML = this.grdTierGrid.Grid.GetDeleteXML(); ;

						RemoteObjects.Invoke((IRates objRates) =>
							   objRates.DeleteRateDetail(strDeleteXML)
							   );

						this.PopulateCosTierGrid();
					}
				}
			}
			catch (FacadeException fac)
			{
				MessageBox.Show(this, fac.Message,
					this.Text,
					MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (Exception exp)
			{
				MessageBox.Show(this, CustomMessage.Get(exp, ErrorType.PreLoad),
					this.Text,
					MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		#endregion

		#region Styling The DetailGrids

		/// <summary>
		/// This method applies the grid style to the Detail grid. 
		/// This grid will contain the Rate detail records.
		/// </summary>
		private void ApplyConsumptionTierGridStyle()
		{
			DataGridTableStyle detailTableStyle = new DataGridTableStyle();
			detailTableStyle.MappingName = "tblRateTier";
			detailTableStyle.RowHeadersVisible = false;

			DataGridColumnStyle dgcmColumn;
			dgcmColumn = new DataGridIntegerColumn();
			dgcmColumn.MappingName = "TierNo";
			dgcmColumn.HeaderText = "Tier No.";
			dgcmColumn.Width = 43;
			detailTableStyle.GridColumnStyles.Add(dgcmColumn);

			DataGridCurrencyColumn dgccUnitRate = new DataGridCurrencyColumn();
			dgccUnitRate.MappingName= "CostPerUnit";
			dgccUnitRate.HeaderText = "Charge ";
			dgccUnitRate.Width = 90;
			// The charge per unit is shown with eight decimal places.
			dgccUnitRate.CurrencyDecimalDigits=8;
			detailTableStyle.GridColumnStyles.Add(dgccUnitRate);

			dgcmColumn = new DataGridDecimalColumn();
			dgcmColumn.MappingName = "UnitVolume";
			dgcmColumn.HeaderText = "Number Of Units ";
			dgcmColumn.Width = 94;
			detailTableStyle.GridColumnStyles.Add(dgcmColumn);

			dgcmColumn = new DataGridDecimalColumn();
			dgcmColumn.MappingName = "VolumeAllocation";
			dgcmColumn.HeaderText = "Max Number Of Units ";
			dgcmColumn.Width = 107;
			detailTableStyle.GridColumnStyles.Add(dgcmColumn);

			dgcmColumn = new DataGridDateTimeColumn();
			dgcmColumn.MappingName = "EffectiveDate";
			dgcmColumn.HeaderText = "Effective Date";
			dgcmColumn.Width = 97;
			detailTableStyle.GridColumnStyles.Add(dgcmColumn);

			dgcmColumn = new DataGridCheckBoxColumn();
			dgcmColumn.MappingName = "TierMultiplierExcluded";
			dgcmColumn.HeaderText = "TierMultiplierExcluded";
			dgcmColumn.Width = 135;
			detailTableStyle.GridColumnStyles.Add(dgcmColumn);

			// Clears any earlier style, since PreLoadData runs again after a Save-button save.
			if (this.grdTierGrid.TableStyles.Count > 0)
				this.grdTierGrid.TableStyles.Clear();

			this.grdTierGrid.TableStyles.Add(detailTableStyle);
			this.grdTierGrid.TableStyles[0].AllowSorting = false;

			// A fresh add has no stored tiers, so an empty table is built from the style's columns
			// with RateDetailID as primary key.
			if(this.FormMode == AppConstants.MODE_ADD && CloneRateID <= 0)
			{
				this.dtbConsTier = this.grdTierGrid.Grid.BuildDataSourceFromGridStyle(detailTableStyle);
				this.dtbConsTier.PrimaryKey = new DataColumn[] {this.dtbConsTier.Columns["RateDetailID"]};
			}
		}

		/// <summary>
		/// Reloads the consumption tiers from the server for this rate and the SalesTax RD type.
		/// The table is renamed so the grid style's mapping still applies.
		/// </summary>
		private void PopulateCosTierGrid()
		{
			this.dtbConsTier = RemoteObjects.Invoke((IRatesUtils objRatesUtils) =>
				objRatesUtils.FetchRateTier(RateID, (int)AccessManager.RDNames.SalesTax, NORDABEXInit.HideOldRateTiers));

			this.dtbConsTier.TableName = "tblRateTier";
			grdTierGrid.DataSource = dtbConsTier;
		}

		/// <summary>
		/// Switches the consumption tab on or off. Turning it on enables the group for users with
		/// edit permission, defaults the comparison method to the first entry, writes it to
		/// ConsumptionCCMID and makes both combos mandatory. Turning it off disables the group and
		/// the tier grid.
		/// </summary>
		private void chkUseConsumption_CheckedChanged(object sender, System.EventArgs e)
		{
			if (this.chkUseConsumption.Checked)
			{
				this.grpConsumptionServices.EnableControl(this.PermissionID >= AppConstants.CREATE_UPDATE_DELETE_UNDELTE);
				this.grdTierGrid.EnableControl(true, true);
				this.btnRemove.Enabled = true;
				this.btnSelect.Enabled = true;
				lcgConsumptionCCMID.IsMandatory = true;

				if (lcgConsumptionCCMID.ComboBoxSelectedIndex == -1)
				{
					lcgConsumptionCCMID.ComboBoxSelectedIndex = 0;
				}
				
				// The comparison method is written only if the rate table, its first row and the
				// ConsumptionCCMID column all exist.
				if (this.DataSource.Tables.Contains("ServiceDependentRate") && this.DataSource.Tables["ServiceDependentRate"].Rows.Count > 0 && this.DataSource.Tables["ServiceDependentRate"].Columns.Contains("ConsumptionCCMID"))
				{
					this.DataSource.Tables["ServiceDependentRate"].Rows[0].BeginEdit();
					this.DataSource.Tables["ServiceDependentRate"].Rows[0]["ConsumptionCCMID"] = Convert.ToInt32(this.lcgConsumptionCCMID.ComboBoxSelectedValue);
				}

				lcgMeasureUnitID.IsMandatory = true;

				this.EnableDisableButtons();
			}
			else
			{
				this.grpConsumptionServices.EnableControl(false);
				this.grdTierGrid.EnableControl(false, false);
				// The checkbox sits inside grpConsumptionServices, so it is re-enabled after the
				// group is disabled; otherwise the user could not turn consumption back on.
				this.chkUseConsumption.EnableControl(true);
				this.btnRemove.Enabled = false;
				this.btnSelect.Enabled = false;
				lcgConsumptionCCMID.IsMandatory = false;
				lcgMeasureUnitID.IsMandatory = false;
			}
		}

		/// <summary>
		/// Builds the charge-calculation grid columns: charge bounds and fixed amount with five
		/// decimals, the rate percent in N8 format, a comparison-method combo over dbCCM, and the
		/// effective date. The mapping name comes from dtbServiceTier, so it must run after that
		/// table is assigned.
		/// </summary>
		private void ApplyServiceDependentTierGridStyle()
		{

			DataGridTableStyle detailTableStyle = new DataGridTableStyle();
			detailTableStyle.MappingName = dtbServiceTier.TableName;
			detailTableStyle.RowHeadersVisible = false;

			DataGridCurrencyColumn dgccServiceChargeFrom = new DataGridCurrencyColumn();
			dgccServiceChargeFrom.MappingName = "ServiceChargeFrom";
			dgccServiceChargeFrom.CurrencyDecimalDigits = 5;
			dgccServiceChargeFrom.Width = 70;
			detailTableStyle.GridColumnStyles.Add(dgccServiceChargeFrom);

			DataGridCurrencyColumn dgccServiceChargeTo = new DataGridCurrencyColumn();
			dgccServiceChargeTo.MappingName = "ServiceChargeto";
			dgccServiceChargeTo.Width = 70;
			dgccServiceChargeTo.CurrencyDecimalDigits = 5;
			detailTableStyle.GridColumnStyles.Add(dgccServiceChargeTo);

			DataGridPercentageColumn dgccDecimalRatePercent = new DataGridPercentageColumn();
			dgccDecimalRatePercent.Format = "N8";
			dgccDecimalRatePercent.MappingName = "RatePercent";
			dgccDecimalRatePercent.Width = 80;
			detailTableStyle.GridColumnStyles.Add(dgccDecimalRatePercent);

			DataGridCurrencyColumn dgccDecimalFixedAmount = new DataGridCurrencyColumn();
			dgccDecimalFixedAmount.MappingName = "FixedAmount";
			dgccDecimalFixedAmount.CurrencyDecimalDigits = 5;
			dgccDecimalFixedAmount.Width = 60;
			detailTableStyle.GridColumnStyles.Add(dgccDecimalFixedAmount);

			DataGridComboBoxColumn dgcbcComparisonMethodID = new DataGridComboBoxColumn();
			dgcbcComparisonMethodID.Width = 110;
			dgcbcComparisonMethodID.MappingName = "ComparisonMethodId";
			dgcbcComparisonMethodID.DisplayMember = "CCM";
			dgcbcComparisonMethodID.ValueMember = "CCMID";
			dgcbcComparisonMethodID.DataSource = this.dbCCM.DefaultView;

			detailTableStyle.GridColumnStyles.Add(dgcbcComparisonMethodID);

			DataGridDateTimeColumn dgccEffectiveFrom = new DataGridDateTimeColumn();
			dgccEffectiveFrom.MappingName = "EffectiveFrom";
			dgccEffectiveFrom.Width = 76;
			detailTableStyle.GridColumnStyles.Add(dgccEffectiveFrom);

			if(this.grdServiceDependentTier.TableStyles.Count > 0)
				this.grdServiceDependentTier.TableStyles.Clear();

			this.grdServiceDependentTier.TableStyles.Add(detailTableStyle);
			this.grdServiceDependentTier.TableStyles[0].AllowSorting = false;
		}

		/// <summary>
		/// Loads a stored rate, or the clone source in add mode, into the form. It binds the rate
		/// row, prunes the available lists, takes the consumption tiers, loads the seasonal rate,
		/// applies read-only limits and syncs the enforce amounts. Cloned data has its core IDs
		/// cleared through CloneRateHelper.
		/// </summary>
		private void EditLoad()
		{
			int intRateIDTemp;
			bool isClone;
			if(this.FormMode == AppConstants.MODE_ADD && CloneRateID  > 0)
			{
				intRateIDTemp = CloneRateID;
				isClone = true;
			}
			else
			{
				intRateIDTemp = this.RateID;
				isClone = false;
			}

			// Key and table name the consumption grid uses when it builds delete XML.
			grdTierGrid.PrimaryKey = "RateDetailID";
			grdTierGrid.TableName = "RateDetail";

			ArrayList dropServicedependentRateList = new ArrayList();
			ArrayList dropAvailableServiceList = new ArrayList();
			ArrayList dropConsAvailableServiceList = new ArrayList();
			ArrayList dropConsSelectedServiceList = new ArrayList();
			// For an existing rate the main service cannot be changed, and both header controls
			// are left out of the tab order.
			if(!isClone)
			{
				this.lcgServiceID.ComboBoxEnabled = false;
				this.ltgRateCode.TextBoxEnabled = true;
				this.lcgServiceID.TabStop = false;
				this.ltgRateCode.TabStop = false;
			}


			DataSet dsEdit = RemoteObjects.Invoke((IRates objRates) =>
				objRates.FetchServiceDependentRate(intRateIDTemp, NORDABEXInit.HideOldRateTiers)
				);

			if (isClone)
			{
				CloneRateHelper.ClearCoreIDs(dsEdit);
			}

			if (dsEdit.Tables["tblRateDetail"].Rows.Count > 0)
			{
				this.intServiceID = (int)dsEdit.Tables["tblRateDetail"].Rows[0]["ServiceID"];
			}
			if (dsEdit.Tables["tblRateDetail"].Rows.Count>0)
			{
				// The cast requires a byte-typed column, since unboxing any other type throws; any
				// nonzero method checks the prorate box.
				short intRateChangeMethodID = (byte)dsEdit.Tables["tblRateDetail"].Rows[0]["RateChangeMethodID"];
				this.chkProrateChange.Checked=(intRateChangeMethodID!=0);
			}
			// RateSource is a copy of the rate row table, renamed below and wrapped in its own
			// DataSet for binding.
			this.RateSource = dsEdit.Tables["tblRateDetail"].Copy();
			base.DataSource = RateSource;
			this.dtbSelectedServices = dsEdit.Tables["tblSurchargeService"];
			this.dtbSelectedconService = dsEdit.Tables["SelectedConsService"];

			if (this.dtbSelectedServices.Rows.Count > 0)
			{
				this.lstServiceID.DataSource = this.dtbSelectedServices;
				this.lstServiceID.DisplayMember = "Service";
				this.lstServiceID.ValueMember = "ServiceID";
				// Collects available rows to drop and removes them only after the loops, because
				// removing inside index loops would shift the indexes. For example, available
				// {1,2,3,4} with selected {2} and rate service 4 leaves {1,3}.
				for (int dtbAvailableCount = 0; dtbAvailableCount < this.dtbAvailableServices.Rows.Count; dtbAvailableCount++)
				{
					for (int dtbSelectedCount = 0; dtbSelectedCount < this.dtbSelectedServices.Rows.Count; dtbSelectedCount++)
					{
						if (this.dtbAvailableServices.Rows[dtbAvailableCount]["ServiceID"].ToString().Equals(this.dtbSelectedServices.Rows[dtbSelectedCount]["ServiceID"].ToString()))
						{
							dropAvailableServiceList.Add(this.dtbAvailableServices.Rows[dtbAvailableCount]);
						}
					}
					// The rate's own service is always dropped from the available base list.
					if (this.dtbAvailableServices.Rows[dtbAvailableCount]["ServiceID"].ToString().Equals(dsEdit.Tables["tblRateDetail"].Rows[0]["ServiceID"].ToString()))
					{
						dropServicedependentRateList.Add(this.dtbAvailableServices.Rows[dtbAvailableCount]);
					}
				}
			}
			else
			{
				for (int dtbAvailableCount2 = 0; dtbAvailableCount2 < this.dtbAvailableServices.Rows.Count; dtbAvailableCount2++)
				{
					if (this.dtbAvailableServices.Rows[dtbAvailableCount2]["ServiceID"].ToString().Equals(dsEdit.Tables["tblRateDetail"].Rows[0]["ServiceID"].ToString()))
					{
						dropServicedependentRateList.Add(this.dtbAvailableServices.Rows[dtbAvailableCount2]);
					}
				}
			}
			foreach (System.Data.DataRow drwService in dropAvailableServiceList)
			{
				this.dtbAvailableServices.Rows.Remove(drwService);
			}
			foreach (System.Data.DataRow drwService in dropServicedependentRateList)
			{
				this.dtbAvailableServices.Rows.Remove(drwService);
			}
			this.dtbAvailableServices.AcceptChanges();
			if (this.dtbAvailableServices.Rows.Count > 0)
			{
				this.lstAvailableServices.DataSource = this.dtbAvailableServices;
				this.lstAvailableServices.ValueMember = "ServiceID";
				this.lstAvailableServices.DisplayMember = "Service";
			}

			if (this.dtbSelectedconService.Rows.Count > 0)
			{
				this.lstSelectedConServices.DataSource = this.dtbSelectedconService;
				this.lstSelectedConServices.DisplayMember = "Service";
				this.lstSelectedConServices.ValueMember = "ServiceID";
				// isDependent becomes true once any selected consumption row has the rate's own
				// ServiceID and is never reset; after that, the rate's service is no longer added
				// to the second drop list.
				bool isDependent = false;
				for (int dtbAvailableCount = 0; dtbAvailableCount < this.dtbConsumpServices.Rows.Count; dtbAvailableCount++)
				{
					for (int dtbSelectedCount = 0; dtbSelectedCount < this.dtbSelectedconService.Rows.Count; dtbSelectedCount++)
					{
						if (this.dtbConsumpServices.Rows[dtbAvailableCount]["ServiceID"].ToString().Equals(this.dtbSelectedconService.Rows[dtbSelectedCount]["ServiceID"].ToString()))
						{
							dropConsAvailableServiceList.Add(this.dtbConsumpServices.Rows[dtbAvailableCount]);
						}
						if ((int)this.dtbSelectedconService.Rows[dtbSelectedCount]["ServiceID"] == this.intServiceID)
						{ //If PrimeServiceID in the SelectedList, then isDependent=true. It won't be added to DropList.
							isDependent = true;
						}

					}
					if (this.dtbConsumpServices.Rows[dtbAvailableCount]["ServiceID"].ToString().Equals(dsEdit.Tables["tblRateDetail"].Rows[0]["ServiceID"].ToString()) && !isDependent)
					{
						dropConsSelectedServiceList.Add(this.dtbConsumpServices.Rows[dtbAvailableCount]);
					}
				}
			}
			else
			{
				for (int dtbAvailableCount = 0; dtbAvailableCount < this.dtbConsumpServices.Rows.Count; dtbAvailableCount++)
				{
					if (this.dtbConsumpServices.Rows[dtbAvailableCount]["ServiceID"].ToString().Equals(dsEdit.Tables["tblRateDetail"].Rows[0]["ServiceID"].ToString()))
					{
						dropConsSelectedServiceList.Add(this.dtbConsumpServices.Rows[dtbAvailableCount]);
					}
				}
			}
			foreach (System.Data.DataRow drwService in dropConsAvailableServiceList)
			{
				this.dtbConsumpServices.Rows.Remove(drwService);
			}
			foreach (System.Data.DataRow drwService in dropConsSelectedServiceList)
			{
				this.dtbConsumpServices.Rows.Remove(drwService);
			}
			// Accepts the removals before the pruned table is bound.
			this.dtbConsumpServices.AcceptChanges();
			if (this.dtbConsumpServices.Rows.Count > 0)
			{
				this.lstAvailableConServices.DataSource = this.dtbConsumpServices;
				this.lstAvailableConServices.ValueMember = "ServiceID";
				this.lstAvailableConServices.DisplayMember = "Service";
			}

			
				// Consumption tiers come from the fetched set, replacing the lookup-set table.
				this.dtbConsTier = dsEdit.Tables["tblRateTier"];
			DataSet dsrate = new DataSet();
			// The name matches DataMember and every Tables["ServiceDependentRate"] lookup in the
			// handlers and in Save.
			this.RateSource.TableName = "ServiceDependentRate";
			dsrate.Tables.Add(this.RateSource);

			this.DataMember = "ServiceDependentRate";
			this.SetDataSource(dsrate);

			// The flag is raised around SetDataBindings; PreLoadData lowers it again later.
			blnFormLoad = true;
			this.SetDataBindings();

			// The seasonal rate is fetched for the same rate ID, cleared of core IDs for a clone,
			// and kept in SeasonalRate for Save to copy.
			DataTable dtbSeasonalRate = RemoteObjects.Invoke((IRates objRates) =>
				objRates.FetchSeasonalRate(intRateIDTemp)
				);
			dtbSeasonalRate.TableName = "SeasonalRate";
			if (isClone)
				CloneRateHelper.ClearCoreIDs(dtbSeasonalRate);
			DataSet dsSeasonalRate = new DataSet();
			dsSeasonalRate.Tables.Add(dtbSeasonalRate);
			this.SeasonalRate = dsSeasonalRate;

			// Low permission or read-only mode disables the arrows, every fee and tax combo and
			// the usage factor tab.
			if (this.PermissionID < AppConstants.CREATE_UPDATE_DELETE_UNDELTE || this.FormMode == AppConstants.MODE_READ_ONLY)
			{
				this.btnMoveLt.Enabled = false;
				this.btnMoveRt.Enabled = false;
				this.btnRemove.Enabled = false;
				this.btnSelect.Enabled = false;
				
				lcgCityTaxID.ComboBoxEnabled = false;
				lcgCountyTaxID.ComboBoxEnabled = false;
				lcgDiscountID.ComboBoxEnabled = false;
				lcgFederalTaxID.ComboBoxEnabled = false;
				lcgInterestCodeID.ComboBoxEnabled = false;
				lcgLienCodeID.ComboBoxEnabled = false;
				lcgOtherTaxID.ComboBoxEnabled = false;
				lcgPenaltyCodeID.ComboBoxEnabled = false;
				lcgShutoffCodeID.ComboBoxEnabled = false;
				lcgStateTaxID.ComboBoxEnabled = false;
				lcgSurchargeID.ComboBoxEnabled = false;
				tpUsageFactor.Enable(false);
			}

			this.SetEnforceAmountFromData();

		}
		/// <summary>
		/// Stores a copy of the primary service table and binds the combo only when it has rows;
		/// PreLoadData checks whether a data source was bound before selecting index 0.
		/// </summary>
		private void PopulatePrimeService(DataTable Services)
		{
			try
			{
				dtbPrimeServices = Services.Copy();
				if (dtbPrimeServices.Rows.Count > 0)
				{
					this.lcgPrimeServiceID.ComboBoxDataSource = dtbPrimeServices;
					this.lcgPrimeServiceID.ComboBoxDisplayMember = "Service";
					this.lcgPrimeServiceID.ComboBoxValueMember = "ServiceID";
				}
			}
			catch (FacadeException fac)
			{
				MessageBox.Show(this, fac.Message,
					this.Text,
					MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (Exception exp)
			{
				MessageBox.Show(this, CustomMessage.Get(exp, ErrorType.PreLoad),
					this.Text,
					MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		/// <summary>
		/// Stores a copy of the bill date table and binds the combo by BillDateID; the bill date
		/// handler reads its selected value.
		/// </summary>
		private void PopulateBillDate(DataTable BillDate)
		{
			try
			{
				dtbBillDate = BillDate.Copy();
				if (dtbBillDate.Rows.Count > 0)
				{
                    lcgBillDateID.ComboBoxDataSource = dtbBillDate;
                    lcgBillDateID.ComboBoxValueMember = "BillDateID";
                    lcgBillDateID.ComboBoxDisplayMember = "BillDateDesc";
				}
			}
			catch (FacadeException fac)
			{
				MessageBox.Show(this, fac.Message,
					this.Text,
					MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (Exception exp)
			{
				MessageBox.Show(this, CustomMessage.Get(exp, ErrorType.PreLoad),
					this.Text,
					MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		#region Charge Calculation Methods

		#region Regular Methods

		/// <summary>
		/// Adds a TierNo column when missing and renumbers rows 1 to n in table order; for example,
		/// three rows get 1, 2 and 3. TierNo is how the delete handler and edit dialog identify a
		/// tier.
		/// </summary>
		private void SetRateTierGridRowIndex()
		{

			if (!this.dtbServiceTier.Columns.Contains("TierNo"))
				this.dtbServiceTier.Columns.Add(new DataColumn("TierNo"));

			for (int intRowNo = 0; intRowNo <= this.dtbServiceTier.Rows.Count - 1; intRowNo++)
			{
				this.dtbServiceTier.Rows[intRowNo]["TierNo"] = intRowNo + 1;
			}
		}
		/// <summary>
		/// Opens the charge tier editor for the selected tier and passes it the TierNo and the live
		/// table. On OK the returned table replaces both the grid source and dtbServiceTier.
		/// </summary>
		private void EditTier()
		{
			try
			{
				using (EditServiceDependentTier dlg = new EditServiceDependentTier())
				{
					if (this.grdServiceDependentTier.GetSelectedRows() != null)
					{
						
						dlg.strChargeCalculationTierNumber = strChargeCalculationTierNo;
						dlg.dtbServiceDependentTier = (DataTable)this.grdServiceDependentTier.DataSource;

						if (OpenEditDialog(dlg, this.dtbServiceTier) == DialogResult.OK)
						{
							this.grdServiceDependentTier.DataSource = dlg.dtbServiceDependentTier;
							this.dtbServiceTier = dlg.dtbServiceDependentTier;
							this.grdServiceDependentTier.WillNotifyStateChange = true;
							this.blnhasMoved = true;
						}
					}
				}
			}
			catch (FacadeException fac)
			{
				MessageBox.Show(this, fac.Message,
					this.Text,
					MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (Exception exp)
			{
				MessageBox.Show(this, CustomMessage.Get(exp, ErrorType.PreLoad),
					this.Text,
					MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void grdServiceDependentTier_EditClick()
		{
			EditTier();
		}
		#endregion
		/// <summary>
		/// Opens the charge tier add dialog on the live table. On OK it rebinds, clears the grid
		/// error once rows exist, renumbers the tiers and marks the grid as changed.
		/// </summary>
		private void grdServiceDependentTier_AddClick()
		{
			try
			{
				using (EditServiceDependentTier dlg = new EditServiceDependentTier())
				{
					
					dlg.dtbServiceDependentTier = (DataTable)this.grdServiceDependentTier.DataSource;
					this.grdServiceDependentTier.DataSource = dlg.dtbServiceDependentTier;

					if (OpenAddDialog(dlg, (DataTable)this.grdServiceDependentTier.DataSource) == DialogResult.OK)
					{
						this.grdServiceDependentTier.DataSource = dlg.dtbServiceDependentTier;
						if (((DataTable)this.grdServiceDependentTier.DataSource).Rows.Count > 0)
						{
							this.ClearError(this.grdServiceDependentTier);
						}

						this.dtbServiceTier = dlg.dtbServiceDependentTier;
						SetRateTierGridRowIndex();
						this.blnhasMoved = true;
						this.grdServiceDependentTier.WillNotifyStateChange = true;
					}
				}
			}
			catch (FacadeException fac)
			{
				MessageBox.Show(this, fac.Message,
					this.Text,
					MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (Exception exp)
			{
				MessageBox.Show(this, CustomMessage.Get(exp, ErrorType.PreLoad),
					this.Text,
					MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		/// <summary>
		/// Deletes the selected charge tier, matched by TierNo, and then re-chains the ranges of
		/// the remaining tiers. It refuses to delete the last tier. A saved tier that has history
		/// aborts the delete with a message, and the grid keeps the unchanged table.
		/// </summary>
		private void grdServiceDependentTier_DeleteClick()
		{
			bool result = true;
			try
			{
				this.dtbServiceTier = (DataTable)this.grdServiceDependentTier.DataSource;
				// Work is done on a copy, so the bound table stays untouched unless the delete
				// succeeds.
				DataTable dtbServiceTierTemp = this.dtbServiceTier.Copy();
				// Outside add mode, switches the whole form into delete mode. Save also treats this
				// mode as an edit, so the rate is later sent through EditServiceDependentRate.
				if (base.FormMode != AppConstants.MODE_ADD)
					base.FormMode = AppConstants.MODE_DELETE;
				if (dtbServiceTierTemp.Rows.Count == 1)
				{
					MessageBox.Show(Globalization.GetMessage(692.ToString()), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				else
				{
					// A saved tier, one with a nonzero ID, is tagged with the current mode and
					// recorded in the deleted-tier table for Save; an unsaved tier is simply
					// removed.
					if (base.FormMode == AppConstants.MODE_DELETE && Convert.ToInt32(this.grdServiceDependentTier.GetSelectedRows().Rows[0]["ServiceDependentRateTierID"]) != AppConstants.VALUE_ZERO)
					{
						// Scans from the end; removing at an index never shifts the rows still to
						// be visited.
						for (int tierRow = dtbServiceTierTemp.Rows.Count - 1; tierRow >= 0; tierRow--)
						{
							if (dtbServiceTierTemp.Rows[tierRow]["TierNo"].ToString() == grdServiceDependentTier.GetSelectedRows().Rows[0]["TierNo"].ToString())
							{
								DataRow drServiceDepRateTiers = dtbServiceTierTemp.Rows[tierRow];
								if (IsHistoryExist(ref drServiceDepRateTiers))
								{
									if (result)
										result = false;
								}
								if (!result)
									break;

								if (dtbDeletedServiceDepedentTiers != null)
								{
									dtbServiceTierTemp.Rows[tierRow]["Mode"] = base.FormMode;
									dtbDeletedServiceDepedentTiers.ImportRow(dtbServiceTierTemp.Rows[tierRow]);
								}
								dtbServiceTierTemp.Rows.RemoveAt(tierRow);
								break;
							}
						}
					}
					else
					{
						for (int tierRow = dtbServiceTierTemp.Rows.Count - 1; tierRow >= 0; tierRow--)
						{
							if (dtbServiceTierTemp.Rows[tierRow]["TierNo"].ToString() == grdServiceDependentTier.GetSelectedRows().Rows[0]["TierNo"].ToString())
							{
								dtbServiceTierTemp.Rows.RemoveAt(tierRow);
								break;
							}
						}
					}

					// Re-chains the charge ranges of the remaining tiers; the method returns the
					// sorted table through ref.
					if (result)
						result = AdjustServiceDependentTiers(ref dtbServiceTierTemp);

					if (result)
					{
						this.dtbServiceTier = dtbServiceTierTemp.Copy();
						this.grdServiceDependentTier.DataSource = dtbServiceTier;
						// History is cleared after every delete attempt, so the next delete
						// refetches it.
						this.dtbServiceDepRateTierHistory = null;
					}
					else
					{
						MessageBox.Show(Globalization.GetMessage(RemoteException.SERVICE_DEP_RATE_TIER_DELETION_FAIL.ToString()), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);						
						this.grdServiceDependentTier.DataSource = dtbServiceTier;
						this.dtbServiceDepRateTierHistory = null;
					}
				}
			}
			catch (FacadeException fac)
			{
				MessageBox.Show(this, fac.Message,
					this.Text,
					MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (Exception exp)
			{
				MessageBox.Show(this, CustomMessage.Get(exp, ErrorType.PreLoad),
					this.Text,
					MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		#endregion

		private void nordabexDataGridMoveUpDown2_AfterMove(object sender, DataGridMoveEventArgs dgme)
		{}

		private void nordabexLblComboGrp1_Load(object sender, EventArgs e)
		{}
		#region Events For Service Dependent Rate
		/// <summary>
		/// A double click opens the same editor as the Edit button.
		/// </summary>
		private void grdServiceDependentTier_DoubleClick(object sender, EventArgs e)
		{
			grdServiceDependentTier_EditClick();
		}
		/// <summary>
		/// Remembers the selected tier's TierNo for the edit dialog; errors are shown, not thrown.
		/// </summary>
		private void grdServiceDependentTier_SelectedRowChanged()
		{
			try
			{
				if (this.grdServiceDependentTier.DataSource != null && this.grdServiceDependentTier.GetSelectedRows() != null && this.grdServiceDependentTier.GetSelectedRows().Rows.Count > 0)
				{
					strChargeCalculationTierNo = this.grdServiceDependentTier.GetSelectedRows().Rows[0]["TierNo"].ToString();


				}
			}
			catch (System.Exception exp)
			{
				MessageBox.Show(this, exp.Message, this.Text,
					MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		private void RateComboBoxSelectedIndexChanged(object sender, EventArgs e)
		{ }
		/// <summary>
		/// No direction, or VALUE_FOUR, disables the increment and sets it to VALUE_ONE; Save
		/// applies the same rule when it stores the row.
		/// </summary>
		private void lcgRoundDirectionID_CmbBoxSelectedIndexChanged()
		{
			bool isSelect = (lcgRoundDirectionID.ComboBoxSelectedValue != null && Convert.ToInt32(lcgRoundDirectionID.ComboBoxSelectedValue) != AppConstants.VALUE_FOUR);
			this.lcgRoundIncrementID.EnableControl(isSelect);
			if (!isSelect)
			{
				lcgRoundIncrementID.ComboBoxSelectedValue = AppConstants.VALUE_ONE;
			}
		}
		#endregion

		#region Local Methods

		/// <summary>
		/// Sorts the tiers by effective date and upper charge bound, then makes each date group
		/// continuous: the first tier starts at zero and each later tier starts at the previous
		/// tier's upper bound. For example, after [0–100] and [200–250] on one date, the second
		/// becomes [100–250]. Each changed row gets its Mode from GetRecordMode.
		/// </summary>
		private bool AdjustServiceDependentTiers(ref DataTable dtbTiers)
		{
			bool result = true;
			dtbTiers.DefaultView.Sort = "EffectiveFrom, ServiceChargeto Asc";
			// ToTable returns a new table in sorted order, and that new table is what the caller
			// receives through ref.
			dtbTiers = dtbTiers.DefaultView.ToTable();
			string effectiveDate = String.Empty;
			bool isFirstRec = true;
			if (dtbTiers != null && dtbTiers.Rows.Count > 0)
			{
				effectiveDate = dtbTiers.Rows[0]["EffectiveFrom"].ToString();
			}

			for (int tierRow = 0; tierRow < dtbTiers.Rows.Count; tierRow++)
			{
				DataRow drServiceDepRateTiers = dtbTiers.Rows[tierRow];
				string recEffDate = dtbTiers.Rows[tierRow]["EffectiveFrom"].ToString();

				// Rows are grouped by the text of EffectiveFrom; a new value starts a new group.
				if (recEffDate != effectiveDate)
				{
					effectiveDate = recEffDate;
					isFirstRec = true;
				}

				if (recEffDate == effectiveDate && isFirstRec != false)
				{
					if (dtbTiers.Rows[tierRow]["ServiceChargeFrom"].ToString() != "0.00000")
					{
						// Convert.ToDecimal("0.00000") stores a zero with five decimal places, the
						// same text the check above looks for.
						dtbTiers.Rows[tierRow]["ServiceChargeFrom"] = Convert.ToDecimal("0.00000");
						dtbTiers.Rows[tierRow]["Mode"] = GetRecordMode(ref drServiceDepRateTiers);
					}
					isFirstRec = false;
				}

				else if (recEffDate == effectiveDate && isFirstRec == false)
				{
					if (dtbTiers.Rows[tierRow]["ServiceChargeFrom"].ToString() != dtbTiers.Rows[tierRow - 1]["ServiceChargeto"].ToString())
					{
						dtbTiers.Rows[tierRow]["ServiceChargeFrom"] = Convert.ToDecimal(dtbTiers.Rows[tierRow - 1]["ServiceChargeto"]);
						dtbTiers.Rows[tierRow]["Mode"] = GetRecordMode(ref drServiceDepRateTiers);
					}
				}
				else
				{
					throw new Exception(ResourceHolder.GetMessage("MSG_RECORD_ADJUSTMENT_EXCEPTION"));
				}

				DataRow drServiceDepRateTiersForHistoryCheck = dtbTiers.Rows[tierRow];
				if(Convert.ToInt32(drServiceDepRateTiersForHistoryCheck["Mode"]) == AppConstants.MODE_EDIT || Convert.ToInt32(drServiceDepRateTiersForHistoryCheck["Mode"]) == AppConstants.MODE_DELETE )
				{
					if(IsHistoryExist(ref drServiceDepRateTiersForHistoryCheck))
					{
						if(result)
							result = false;
					}
				}
			}
			result = true; 
			return result;
		}

		/// <summary>
		/// Maps a tier's ID and Mode to its save mode: ID 0 with MODE_ADD stays ADD, and a nonzero
		/// ID with Mode 0 or MODE_EDIT becomes EDIT. Any other combination throws. For example, a
		/// loaded tier with ID 57 and Mode 0 returns MODE_EDIT.
		/// </summary>
		private int GetRecordMode(ref DataRow dr)
		{
			int retVal;
			if (Convert.ToInt32(dr["ServiceDependentRateTierID"]) == AppConstants.VALUE_ZERO
				&& Convert.ToInt32(dr["Mode"]) == AppConstants.MODE_ADD)
			{
				retVal = AppConstants.MODE_ADD;
			}
			else if (Convert.ToInt32(dr["ServiceDependentRateTierID"]) != AppConstants.VALUE_ZERO
				&& Convert.ToInt32(dr["Mode"]) == 0)
			{
				retVal = AppConstants.MODE_EDIT;
			}
			else if (Convert.ToInt32(dr["ServiceDependentRateTierID"]) != AppConstants.VALUE_ZERO
				&& Convert.ToInt32(dr["Mode"]) == AppConstants.MODE_EDIT)
			{
				retVal = AppConstants.MODE_EDIT;
			}
			else
			{
				throw new Exception(ResourceHolder.GetMessage("MSG_MODE_SETTING_ERROR"));
			}
			return retVal;
		}

		/// <summary>
		/// Reports whether a saved tier appears in the rate's tier history. Unsaved tiers (ID zero)
		/// return false without a remote call. The history is fetched once for the row's RateID and
		/// reused while it holds rows; for example, cached IDs {12, 15} return true for tier 15.
		/// </summary>
		private bool IsHistoryExist(ref DataRow drServiceDepRateTiers)
		{
			bool retVal = false;
			if (drServiceDepRateTiers != null)
			{
				if (Convert.ToInt32(drServiceDepRateTiers["ServiceDependentRateTierID"]) != AppConstants.VALUE_ZERO)
				{
					int intRateID = Convert.ToInt32(drServiceDepRateTiers["RateID"]);

					if (this.dtbServiceDepRateTierHistory == null || this.dtbServiceDepRateTierHistory.Rows.Count <= 0)
					{
						this.dtbServiceDepRateTierHistory = RemoteObjects.Invoke((IRatesUtils objRatesServUtils) =>
							objRatesServUtils.FetchServiceDependetRateTiersHistory(intRateID)
							);
					}

					if (this.dtbServiceDepRateTierHistory != null && this.dtbServiceDepRateTierHistory.Rows.Count > 0)
					{
						for (int intTierCounter = 0; intTierCounter < dtbServiceDepRateTierHistory.Rows.Count; intTierCounter++)
						{
							if (dtbServiceDepRateTierHistory.Rows[intTierCounter]["ServiceDependentRateTierID"].ToString() == drServiceDepRateTiers["ServiceDependentRateTierID"].ToString())
							{
								retVal = true;
								break;
							}
						}
					}
				}
			}			
			return retVal;
		}
		#endregion

		#endregion
	}
}
