/*
 * Edits a rate whose charge is split between an occupancy share and a square-footage share, on top
 * of the shared rate and estimate tabs of its base form. PreLoadData fills RateSource with a new,
 * cloned or stored rate and binds the two demographic grids to tables of one fetched DataSet. Save
 * creates or updates the rate through remote IRates calls and, when IsSaveClicked, reloads it in
 * edit mode. Each grid's add and delete handlers refetch only their own demographic table: type 5
 * for occupancy, type 6 for square footage. intRateID ties these together: it is set through
 * RateID or by Save and read by the edit-mode load, the reload and every demographic call.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Windows.Forms;
using NORDABEX.UMS.FWK.UI.DataGrid;
using NORDABEX.UMS.FWK.UI.DataGridColumnStyles;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.GroupBox;
using NORDABEX.UMS.FWK.UI.TabPage;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Client.Utils;
using NordabexMessageType = NORDABEX.UMS.Client.Utils.Enumerations.ErrorType;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Client.Presentation;
using NORDABEX.UMS.Client.Common.ViewModels.Accounting;
using NORDABEX.UMS.Client.Common.Windows.Accounting;
using NORDABEX.UMS.Client.ViewModels.Accounting;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.Forms.CodeLibrary;
using NordabexFormMode = NORDABEX.UMS.FWK.UI.NordabexForms.NordabexBaseForm.FormModes;

namespace NORDABEX.UMS.Client.Forms.Rates
{
	/// <summary>
	/// Summary description for EditOccupancySquareFootageRate.	
	/// </summary>
	public class EditOccupancySquareFootageRate : EditRateBaseEstimateForm
	{
        #region Declarations
        private NordabexTabPage tpAllocation;
        private NordabexGroupBox grpSquareFootage;
        private NordabexLblPrcTxtGrp ltgSquareFootagePerc;
        private NordabexDataGridTbg grdSquareFootage;
        private System.ComponentModel.IContainer components;
        private NordabexTabPage tpOccupancy;
        private NordabexGroupBox grpOccupancy;
        private NordabexDataGridTbg grdOccupancy;
        private NordabexLblPrcTxtGrp ltgOccupancyPerc;

        /// <summary>
        /// Identity of the rate being edited, set through RateID before loading in edit mode or
        /// replaced by the ID that CreateOccupancySquareFootageRate returns; until one of those
        /// happens it stays at its default of 0, which the demographic popups and fetches would
        /// then use.
        /// </summary>
        private int intRateID;
        /// <summary>
        /// Company ID read once when the form is constructed; PopulateGlCombo uses this copy, while
        /// RefreshGLCodes reads NORDABEXInit.CompanyID again and GetAccountingType uses
        /// AccessManager.CompanyID.
        /// </summary>
        int intCompanyId = NORDABEXInit.CompanyID;
        #endregion
        #region Form Initialize 
        /// <summary>
        /// Constructor
        /// </summary>
        public EditOccupancySquareFootageRate()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();        

            // The designer hides the occupancy grid's edit button but not this one, so it is
            // hidden here; both loops then move the add button into the edit button's slot so no
            // gap is left, and stop at the first tri-button found.
            this.grdSquareFootage.EditBtnVisible = false;
            foreach (Control objControl in this.grdSquareFootage.Controls)
            {
                if (objControl is NordabexTriBtn)
                {
                    NordabexTriBtn objBtn = (NordabexTriBtn)objControl;
                    objBtn.NordabexAddBtn.Location = objBtn.NordabexEditBtn.Location;
                    break;
                }
            }
            foreach (Control objControl in this.grdOccupancy.Controls)
            {
                if (objControl is NordabexTriBtn)
                {
                    NordabexTriBtn objBtn = (NordabexTriBtn)objControl;
                    objBtn.NordabexAddBtn.Location = objBtn.NordabexEditBtn.Location;
                    break;
                }
            }
		}


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Designer components are released only on an explicit dispose, not from the finalizer
			// path.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        #region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.tpAllocation = new NORDABEX.UMS.FWK.UI.TabPage.NordabexTabPage(this.components);
            this.grpSquareFootage = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.grdSquareFootage = new NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridTbg();
            this.ltgSquareFootagePerc = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblPrcTxtGrp();
            this.tpOccupancy = new NORDABEX.UMS.FWK.UI.TabPage.NordabexTabPage(this.components);
            this.grpOccupancy = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.grdOccupancy = new NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridTbg();
            this.ltgOccupancyPerc = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblPrcTxtGrp();
            this.tpcEditOccupancyRate.SuspendLayout();
            this.tpAllocation.SuspendLayout();
            this.grpSquareFootage.SuspendLayout();
            this.tpOccupancy.SuspendLayout();
            this.grpOccupancy.SuspendLayout();
            this.tpEstimate.Name = "tpEstimate";
            this.grpProrate.Name = "grpProrate";
            this.lcgProrateFirstID.Name = "lcgProrateFirstID";
            this.lcgProrateRegularID.Name = "lcgProrateRegularID";
            this.lcgProrateFinalID.Name = "lcgProrateFinalID";
            this.lcgFinalEstimateOptionID.Name = "lcgFinalEstimateOptionID";
            this.ldpFinalDateFromEx.Name = "ldpFinalDateFromEx";
            this.ldpFinalDateToEx.Name = "ldpFinalDateToEx";
            this.lcgFinalNoEstimateOptionID.Name = "lcgFinalNoEstimateOptionID";
            this.ltgFinalNoEstimateFixedUsage.Name = "ltgFinalNoEstimateFixedUsage";
            this.ltgFinalPriorMonths.Name = "ltgFinalPriorMonths";
            this.grpFinalEstimate.Name = "grpFinalEstimate";
            this.grpRegularEstimate.Name = "grpRegularEstimate";
            this.ltgRegularNoEstimateFixedUsage.Name = "ltgRegularNoEstimateFixedUsage";
            this.lcgRegularNoEstimateOptionID.Name = "lcgRegularNoEstimateOptionID";
            this.ldpRegularDateToEx.Name = "ldpRegularDateToEx";
            this.ldpRegularDateFromEx.Name = "ldpRegularDateFromEx";
            this.lcgRegularEstimateOptionID.Name = "lcgRegularEstimateOptionID";
            this.ltgRegularPriorMonths.Name = "ltgRegularPriorMonths";
            this.grpServiceDetails.Name = "grpServiceDetails";
            this.lcgServiceID.Name = "lcgServiceID";
            this.lcgRateTypeID.Name = "lcgRateTypeID";
            this.tpcEditOccupancyRate.Controls.Add(this.tpOccupancy);
            this.tpcEditOccupancyRate.Controls.Add(this.tpAllocation);
            this.tpcEditOccupancyRate.Name = "tpcEditOccupancyRate";
            this.tpcEditOccupancyRate.Controls.SetChildIndex(this.tpEstimate, 0);
            this.tpcEditOccupancyRate.Controls.SetChildIndex(this.tpAllocation, 0);
            this.tpcEditOccupancyRate.Controls.SetChildIndex(this.tpOccupancy, 0);
            this.tpcEditOccupancyRate.Controls.SetChildIndex(this.tpFeesAndTaxes, 0);
            this.tpcEditOccupancyRate.Controls.SetChildIndex(this.tpGeneral, 0);
            this.tpGeneral.Name = "tpGeneral";
            this.tpFeesAndTaxes.Name = "tpFeesAndTaxes";
            this.btnSave.Name = "btnSave";
            this.grpRateDetails.Name = "grpRateDetails";
            this.ltgRateCode.Name = "ltgRateCode";
            this.chkIsActive.Name = "chkIsActive";
            this.ltgRate.Name = "ltgRate";
            this.lcgBillPeriodID.Name = "lcgBillPeriodID";
            this.grpGeneralLedger.Name = "grpGeneralLedger";
            this.grpGeneralLedger.Location = new System.Drawing.Point(10, 271);
            this.lcgBaseGLCodeID.Name = "lcgBaseGLCodeID";
            this.btnGLLookup.Name = "btnGLLookup";
            this.btnGLLookup.Click += new System.EventHandler(this.btnGLLookup_Click);
            this.grpFees.Name = "grpFees";
            this.grpTaxes.Name = "grpTaxes";
            this.lcgDiscountID.Name = "lcgDiscountID";
            this.lcgLienCodeID.Name = "lcgLienCodeID";
            this.lcgInterestCodeID.Name = "lcgInterestCodeID";
            this.btnDiscountLookup.Name = "btnDiscountLookup";
            this.lcgPenaltyCodeID.Name = "lcgPenaltyCodeID";
            this.lcgShutoffCodeID.Name = "lcgShutoffCodeID";
            this.lcgSurchargeID.Name = "lcgSurchargeID";
            this.btnLienLookup.Name = "btnLienLookup";
            this.btnInterestLookup.Name = "btnInterestLookup";
            this.btnPenaltyLookup.Name = "btnPenaltyLookup";
            this.btnShutoffLookup.Name = "btnShutoffLookup";
            this.lcgCityTaxID.Name = "lcgCityTaxID";
            this.lcgCountyTaxID.Name = "lcgCountyTaxID";
            this.lcgStateTaxID.Name = "lcgStateTaxID";
            this.lcgFederalTaxID.Name = "lcgFederalTaxID";
            this.lcgOtherTaxID.Name = "lcgOtherTaxID";
            this.btnCityLookup.Name = "btnCityLookup";
            this.btnCountryLookup.Name = "btnCountryLookup";
            this.btnStateLookup.Name = "btnStateLookup";
            this.btnFederalLookup.Name = "btnFederalLookup";
            this.btnOtherLookup.Name = "btnOtherLookup";
            this.ocgOKCancel.Name = "ocgOKCancel";
            // 
            // tpAllocation
            // 
            this.tpAllocation.Controls.Add(this.grpSquareFootage);
            this.tpAllocation.Location = new System.Drawing.Point(4, 22);
            this.tpAllocation.Name = "tpAllocation";
            this.tpAllocation.Size = new System.Drawing.Size(424, 357);
            this.tpAllocation.TabIndex = 2;
            this.tpAllocation.Tag = "tpSquareFootage";
            this.tpAllocation.Text = "Square Footage";
            // 
            // grpSquareFootage
            // 
            this.grpSquareFootage.Controls.Add(this.grdSquareFootage);
            this.grpSquareFootage.Controls.Add(this.ltgSquareFootagePerc);
            this.grpSquareFootage.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpSquareFootage.Location = new System.Drawing.Point(10, 20);
            this.grpSquareFootage.Name = "grpSquareFootage";
            this.grpSquareFootage.Size = new System.Drawing.Size(406, 327);
            this.grpSquareFootage.TabIndex = 0;
            this.grpSquareFootage.TabStop = false;
            this.grpSquareFootage.Text = "Square footage";
            //
            // grdSquareFootage
            // 
            this.grdSquareFootage.AddBtnTag = "NordabexAddBtn";
            this.grdSquareFootage.AddBtnText = "Add...";
            this.grdSquareFootage.DataMember = "";
            this.grdSquareFootage.DataSource = null;
            this.grdSquareFootage.DeleteBtnTag = "NordabexDeleteBtn";
            this.grdSquareFootage.DeleteBtnText = "Delete";
            this.grdSquareFootage.DeleteDialogResult = System.Windows.Forms.DialogResult.None;
            this.grdSquareFootage.DeleteTitleID = 101;
            this.grdSquareFootage.DialogButtons = System.Windows.Forms.MessageBoxButtons.YesNo;
            this.grdSquareFootage.DialogDefaultButton = System.Windows.Forms.MessageBoxDefaultButton.Button1;
            this.grdSquareFootage.DialogIcon = System.Windows.Forms.MessageBoxIcon.Question;
            this.grdSquareFootage.EditBtnTag = "NordabexEditBtn";
            this.grdSquareFootage.EditBtnText = "Edit...";
            this.grdSquareFootage.EnableAddBtn = true;
            this.grdSquareFootage.EnableDeleteBtn = true;
            this.grdSquareFootage.EnableEditBtn = true;
            this.grdSquareFootage.EnableMultipleSelection = true;
            this.grdSquareFootage.FlatMode = false;
            this.grdSquareFootage.FormId = 0;
            this.grdSquareFootage.GridSize = new System.Drawing.Size(386, 218);
            this.grdSquareFootage.HeaderKey = null;
            this.grdSquareFootage.HeaderTextID = 0;
            this.grdSquareFootage.IsColumnResized = false;
            this.grdSquareFootage.Location = new System.Drawing.Point(10, 66);
            this.grdSquareFootage.MessageID = 132;
            this.grdSquareFootage.Name = "grdSquareFootage";
            this.grdSquareFootage.Position = -1;
            this.grdSquareFootage.PrimaryKey = null;
            this.grdSquareFootage.ReadOnly = true;
            this.grdSquareFootage.SelectionMode = NORDABEX.UMS.FWK.UI.GridSelectionMode.One;
            this.grdSquareFootage.Size = new System.Drawing.Size(386, 251);
            this.grdSquareFootage.TabIndex = 1;
            this.grdSquareFootage.TableName = null;
            this.grdSquareFootage.TriBtnLocation = new System.Drawing.Point(151, 228);
            this.grdSquareFootage.TriButtonAlignment = NORDABEX.UMS.FWK.UI.ButtonAlignment.Left;
            this.grdSquareFootage.WillNotifyStateChange = false;
            this.grdSquareFootage.AddClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.AddClickedHandler(this.grdSquareFootage_AddClick);
            this.grdSquareFootage.DeleteClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.DeleteClickedHandler(this.grdSquareFootage_DeleteClick);
            // 
            // ltgSquareFootagePerc
            // 
            this.ltgSquareFootagePerc.AllowNegative = false;
            this.ltgSquareFootagePerc.compareValidation = false;
            this.ltgSquareFootagePerc.ControlToCompare = null;
            this.ltgSquareFootagePerc.IsMandatory = true;
            this.ltgSquareFootagePerc.IsRequired = false;
            this.ltgSquareFootagePerc.LabelTabIndex = 0;
            this.ltgSquareFootagePerc.LabelText = "Percentage of rate billed from Square Footage:";
            this.ltgSquareFootagePerc.LabelWidth = 240;
            this.ltgSquareFootagePerc.Location = new System.Drawing.Point(10, 20);
            this.ltgSquareFootagePerc.MaximumValue = 100F;
            this.ltgSquareFootagePerc.MinimumValue = 0F;
            this.ltgSquareFootagePerc.Name = "ltgSquareFootagePerc";
            this.ltgSquareFootagePerc.Size = new System.Drawing.Size(230, 36);
            this.ltgSquareFootagePerc.TabIndex = 0;
            this.ltgSquareFootagePerc.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgSquareFootagePerc.TextBoxCausesValidation = true;
            this.ltgSquareFootagePerc.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgSquareFootagePerc.TextBoxEnabled = true;
            this.ltgSquareFootagePerc.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgSquareFootagePerc.TextBoxHeight = 20;
            this.ltgSquareFootagePerc.TextBoxMaxLength = 32767;
            this.ltgSquareFootagePerc.TextBoxMultiline = false;
            this.ltgSquareFootagePerc.TextBoxPasswordChar = '\0';
            this.ltgSquareFootagePerc.TextBoxReadOnly = true;
            this.ltgSquareFootagePerc.TextBoxTabIndex = 2;
            this.ltgSquareFootagePerc.TextBoxText = "";
            this.ltgSquareFootagePerc.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgSquareFootagePerc.TextBoxWidth = 67;
            this.ltgSquareFootagePerc.ValueToCompare = null;
            // 
            // tpOccupancy
            // 
            this.tpOccupancy.Controls.Add(this.grpOccupancy);
            this.tpOccupancy.Location = new System.Drawing.Point(4, 22);
            this.tpOccupancy.Name = "tpOccupancy";
            this.tpOccupancy.Size = new System.Drawing.Size(424, 357);
            this.tpOccupancy.TabIndex = 3;
            this.tpOccupancy.Text = "Occupancy";
            // 
            // grpOccupancy
            // 
            this.grpOccupancy.Controls.Add(this.grdOccupancy);
            this.grpOccupancy.Controls.Add(this.ltgOccupancyPerc);
            this.grpOccupancy.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpOccupancy.Location = new System.Drawing.Point(10, 20);
            this.grpOccupancy.Name = "grpOccupancy";
            this.grpOccupancy.Size = new System.Drawing.Size(406, 327);
            this.grpOccupancy.TabIndex = 1;
            this.grpOccupancy.TabStop = false;
            this.grpOccupancy.Text = "Occupancy";
            // 
            // grdOccupancy
            // 
            this.grdOccupancy.AddBtnTag = "NordabexAddBtn";
            this.grdOccupancy.AddBtnText = "Add...";
            this.grdOccupancy.AddBtnVisible = true;
            this.grdOccupancy.DataMember = "";
            this.grdOccupancy.DataSource = null;
            this.grdOccupancy.DeleteBtnTag = "NordabexDeleteBtn";
            this.grdOccupancy.DeleteBtnText = "Delete";
            this.grdOccupancy.DeleteDialogResult = System.Windows.Forms.DialogResult.None;
            this.grdOccupancy.DeleteTitleID = 100;
            this.grdOccupancy.DialogButtons = System.Windows.Forms.MessageBoxButtons.YesNo;
            this.grdOccupancy.DialogDefaultButton = System.Windows.Forms.MessageBoxDefaultButton.Button1;
            this.grdOccupancy.DialogIcon = System.Windows.Forms.MessageBoxIcon.Question;
            this.grdOccupancy.EditBtnTag = "NordabexEditBtn";
            this.grdOccupancy.EditBtnText = "Edit...";
            this.grdOccupancy.EditBtnVisible = false;
            this.grdOccupancy.EnableAddBtn = true;
            this.grdOccupancy.EnableDeleteBtn = true;
            this.grdOccupancy.EnableEditBtn = true;
            this.grdOccupancy.EnableMultipleSelection = true;
            this.grdOccupancy.FlatMode = false;
            this.grdOccupancy.FormId = 0;
            this.grdOccupancy.GridSize = new System.Drawing.Size(386, 218);
            this.grdOccupancy.HeaderKey = null;
            this.grdOccupancy.HeaderTextID = 0;
            this.grdOccupancy.IsColumnResized = false;
            this.grdOccupancy.Location = new System.Drawing.Point(10, 66);
            this.grdOccupancy.MessageID = 132;
            this.grdOccupancy.Name = "grdOccupancy";
            this.grdOccupancy.Position = -1;
            this.grdOccupancy.PrimaryKey = null;
            this.grdOccupancy.ReadOnly = true;
            this.grdOccupancy.SelectionMode = NORDABEX.UMS.FWK.UI.GridSelectionMode.One;
            this.grdOccupancy.Size = new System.Drawing.Size(386, 251);
            this.grdOccupancy.TabIndex = 1;
            this.grdOccupancy.TableName = null;
            this.grdOccupancy.TriBtnLocation = new System.Drawing.Point(151, 228);
            this.grdOccupancy.TriButtonAlignment = NORDABEX.UMS.FWK.UI.ButtonAlignment.Left;
            this.grdOccupancy.WillNotifyStateChange = false;
            this.grdOccupancy.AddClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.AddClickedHandler(this.grdOccupancy_AddClick);
            this.grdOccupancy.DeleteClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.DeleteClickedHandler(this.grdOccupancy_DeleteClick);
            // 
            // ltgOccupancyPerc
            // 
            this.ltgOccupancyPerc.AllowNegative = false;
            this.ltgOccupancyPerc.compareValidation = false;
            this.ltgOccupancyPerc.ControlToCompare = null;
            this.ltgOccupancyPerc.IsMandatory = true;
            this.ltgOccupancyPerc.IsRequired = false;
            this.ltgOccupancyPerc.LabelTabIndex = 0;
            this.ltgOccupancyPerc.LabelText = "Percentage of rate billed from Occupancy:";
            this.ltgOccupancyPerc.LabelWidth = 215;
            this.ltgOccupancyPerc.Location = new System.Drawing.Point(10, 20);
            this.ltgOccupancyPerc.MaximumValue = 100F;
            this.ltgOccupancyPerc.MinimumValue = 0F;
            this.ltgOccupancyPerc.Name = "ltgOccupancyPerc";
            this.ltgOccupancyPerc.Size = new System.Drawing.Size(230, 36);
            this.ltgOccupancyPerc.TabIndex = 0;
            this.ltgOccupancyPerc.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgOccupancyPerc.TextBoxCausesValidation = true;
            this.ltgOccupancyPerc.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgOccupancyPerc.TextBoxEnabled = true;
            this.ltgOccupancyPerc.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgOccupancyPerc.TextBoxHeight = 20;
            this.ltgOccupancyPerc.TextBoxMaxLength = 32767;
            this.ltgOccupancyPerc.TextBoxMultiline = false;
            this.ltgOccupancyPerc.TextBoxPasswordChar = '\0';
            this.ltgOccupancyPerc.TextBoxReadOnly = false;
            this.ltgOccupancyPerc.TextBoxTabIndex = 2;
            this.ltgOccupancyPerc.TextBoxText = "";
            this.ltgOccupancyPerc.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgOccupancyPerc.TextBoxWidth = 67;
            this.ltgOccupancyPerc.ValueToCompare = null;
            this.ltgOccupancyPerc.TextBoxValidated += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.TextBoxValidatedHandler(this.ltgOccupancyPerc_TextBoxValidated);
            // 
            // EditOccupancySquareFootageRate
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(454, 520);
            this.Name = "EditOccupancySquareFootageRate";
            this.tpcEditOccupancyRate.ResumeLayout(false);
            this.tpAllocation.ResumeLayout(false);
            this.grpSquareFootage.ResumeLayout(false);
            this.tpOccupancy.ResumeLayout(false);
            this.grpOccupancy.ResumeLayout(false);

		}

		#endregion

        #endregion
        #region Private Methods
		/// <summary>
		/// Prepares for loading. Calls base.PreLoadData() to initialize DataSource.
		/// </summary>
		public override bool PreLoadData()
		{
			// The base form prepares DataSource; if it reports failure nothing here runs and the
			// load is abandoned.
			if(!base.PreLoadData())
				return false;

            // Table styles go in before any data is bound, because in add mode ApplyGridStyle also
            // builds the grids' empty data sources from those styles.
            ApplyGridStyle();
            PopulateGlCombo();
            if(base.FormMode == NordabexFormMode.AddMode)
			{
                // Clone path: type 0 fetches the source rate as three tables, the rate row at
                // index 0, occupancy demographics at 1 and rate demographics at 2, and
                // ClearCoreIDs strips their identities so saving creates new records.
                if (this.CloneRateID > 0)
                {
                    DataSet objData = RemoteObjects.Invoke<UMS.Interfaces.IRates, DataSet>(objRates =>
                        objRates.FetchOccupancySquareFootageRate(this.CloneRateID, 0)
                    );
                    CloneRateHelper.ClearCoreIDs(objData);
                    // A copy is taken because a DataTable belongs to at most one DataSet, and Save
                    // later adds RateSource to a new DataSet of its own.
                    RateSource = objData.Tables[0].Copy();
                    RateSource.TableName = "OccupancyRate";
                    DataSource = RateSource;

                    // SquareFootagePerc is always computed, never entered: an OccupancyPerc of 70
                    // gives 30, so the two shares always total 100; the column is added only when
                    // the fetched table does not already carry it.
                    if (!RateSource.Columns.Contains("SquareFootagePerc"))
                    {
                        DataColumn SquareFootagePerc = new DataColumn("SquareFootagePerc", typeof(decimal));
                        SquareFootagePerc.Expression = "100 - OccupancyPerc";
                        RateSource.Columns.Add(SquareFootagePerc);
                    }
                    SetDataBindings();

                    // The service cannot be changed once a rate is cloned or loaded, only on a
                    // brand-new rate.
                    lcgServiceID.EnableControl(false);
                    objData.Tables[1].TableName = "OccupancyDemographic";
                    grdOccupancy.DataSource = null;
                    grdOccupancy.DataSource = objData;
                    grdOccupancy.DataMember = "OccupancyDemographic";
                    objData.Tables[2].TableName = "RateDemographic";
                    grdSquareFootage.DataSource = null;
                    grdSquareFootage.DataMember = "RateDemographic";
                    grdSquareFootage.DataSource = objData;
                }
                else
                {
                    // New rate: the table built by the base form is assumed to already contain
                    // SquareFootagePerc, since its expression is set below; OccupancyPerc starts
                    // at 100, so the square-footage share evaluates to 0.
                    RateSource = this.BuildDataSource("OccupancyRate");
                    RateSource.Rows[0]["OccupancyPerc"] = 100;
                    RateSource.Columns.Add("UserAltered", typeof(int));
                    RateSource.Rows[0]["UserAltered"] = NORDABEXInit.UserIDNo;
                    // Rate type 12 is written into the row, and lcgRateTypeID is locked at the end
                    // of this method in every mode.
                    RateSource.Rows[0]["RateTypeID"] = 12; //Hard Code in the RateTypeID to 12 Occupancy/Square Footage Allocation.
                    RateSource.Columns["SquareFootagePerc"].Expression = "100 - OccupancyPerc";
                }

                // In add mode both grids stay disabled until Save has obtained a rate ID; the
                // reload after Save enables them again.
                this.grdSquareFootage.EnableControl(false, true);
                this.grdOccupancy.EnableControl(false, true);
            }
            else
            {
                // Edit path: the rate stored under intRateID is fetched with type 0 and split
                // across the form and the two grids, the same way as in the clone path.
                DataSet objData = RemoteObjects.Invoke<UMS.Interfaces.IRates, DataSet>(objRates =>
                    objRates.FetchOccupancySquareFootageRate(this.intRateID, 0)
                );
                RateSource = objData.Tables[0].Copy();
                RateSource.TableName = "OccupancyRate";
                DataSource = RateSource;

                if (!RateSource.Columns.Contains("SquareFootagePerc"))
                {
                    DataColumn SquareFootagePerc = new DataColumn("SquareFootagePerc", typeof(decimal));
                    SquareFootagePerc.Expression = "100 - OccupancyPerc";
                    RateSource.Columns.Add(SquareFootagePerc);
                }
                
                SetDataBindings();
                
                lcgServiceID.EnableControl(false);
                objData.Tables[1].TableName = "OccupancyDemographic";
                grdOccupancy.DataSource = objData;
                grdOccupancy.DataMember = "OccupancyDemographic";
                objData.Tables[2].TableName = "RateDemographic";
                grdSquareFootage.DataMember = "RateDemographic";
                grdSquareFootage.DataSource = objData;
            }
            // All rows are marked unchanged, so the defaults and loaded values above form the
            // baseline and only later user edits count as changes.
            RateSource.AcceptChanges();

            lcgRateTypeID.EnableControl(false);
			return true;
		}

        /// <summary>
        /// Builds two identical read-only, three-column styles; the mapping names must match the
        /// TableName given to each fetched table, or the grids fall back to default columns. The
        /// widths 127 + 127 + 128 = 382 fit inside the 386-pixel grid width.
        /// </summary>
        private void ApplyGridStyle()
        {
            DataGridTableStyle tblStyleSqft = new DataGridTableStyle();
            tblStyleSqft.MappingName = "RateDemographic";
            tblStyleSqft.RowHeadersVisible = false;
            tblStyleSqft.ReadOnly = true;
            DataGridStringColumn scDemographicTypeSqft = new DataGridStringColumn();
            scDemographicTypeSqft.MappingName = "DemographicType";
            scDemographicTypeSqft.Width = 127;
            tblStyleSqft.GridColumnStyles.Add(scDemographicTypeSqft);
            DataGridStringColumn scDemographicDescSqft = new DataGridStringColumn();
            scDemographicDescSqft.MappingName = "DemographicDesc";
            scDemographicDescSqft.Width = 127;
            tblStyleSqft.GridColumnStyles.Add(scDemographicDescSqft);
            DataGridStringColumn scDemographicFactorSqft = new DataGridStringColumn();
            scDemographicFactorSqft.MappingName = "DemographicFactor";
            scDemographicFactorSqft.Width = 128;
            tblStyleSqft.GridColumnStyles.Add(scDemographicFactorSqft);

            this.grdSquareFootage.TableStyles.Add(tblStyleSqft);
            if (base.FormMode == NordabexFormMode.AddMode)
                this.grdSquareFootage.BuildDataSourceFromGridStyle(tblStyleSqft);

            // Set Grid Style for Occupancy grid.
            DataGridTableStyle tblStyle = new DataGridTableStyle();
            tblStyle.MappingName = "OccupancyDemographic";
            tblStyle.RowHeadersVisible = false;
            tblStyle.ReadOnly = true;
            DataGridStringColumn scDemographicType = new DataGridStringColumn();
            scDemographicType.MappingName = "DemographicType";
            scDemographicType.Width = 127;
            tblStyle.GridColumnStyles.Add(scDemographicType);
            DataGridStringColumn scDemographicDesc = new DataGridStringColumn();
            scDemographicDesc.MappingName = "DemographicDesc";
            scDemographicDesc.Width = 127;
            tblStyle.GridColumnStyles.Add(scDemographicDesc);
            DataGridStringColumn scDemographicFactor = new DataGridStringColumn();
            scDemographicFactor.MappingName = "DemographicFactor";
            scDemographicFactor.Width = 128;
            tblStyle.GridColumnStyles.Add(scDemographicFactor);

            this.grdOccupancy.TableStyles.Add(tblStyle);
            if (base.FormMode == NordabexFormMode.AddMode)
                this.grdOccupancy.BuildDataSourceFromGridStyle(tblStyle);
        }
        #endregion
        #region Protected Methods
		/// <summary>
		/// Responsible for Add/Update Occupancy Square Footage rate.
		/// </summary>
		/// <returns></returns>
		protected override bool Save()
		{
            // Any exception from stamping, serializing or the remote call is shown to the user and
            // returns false, so the form stays open with its data as it was.
            try 
            {
                // The altering user is stamped on the row before the XML is taken.
                this.RateSource.Rows[0]["UserAltered"] = NORDABEXInit.UserIDNo;
                // GetXML serializes the form's data after the user stamp, so the stamp travels
                // with the saved rate.
                string strXml = this.GetXML();

				if(base.FormMode == NordabexFormMode.AddMode)
				{
                    // Create returns the new rate ID, which replaces intRateID so the reload and
                    // later demographic calls target the new rate.
                    this.intRateID = RemoteObjects.Invoke<UMS.Interfaces.IRates, int>(objRates => 
                        objRates.CreateOccupancySquareFootageRate(strXml)
                    );

                    if (this.CloneRateID > 0)
                    {
                        // Demographics are not part of the cloned XML; they are copied server-side
                        // from the source rate to the new one once the new ID exists.
                        CloneRateHelper.CloneOccupancySquareFootageDemographics(this.CloneRateID, this.intRateID);
                    }
                }
				else
				{
                    RemoteObjects.Invoke<UMS.Interfaces.IRates>(objRates =>
                    {
                        objRates.EditOccupancySquareFootageRate(strXml);
                    });
                }
			}
			catch(FacadeException objFacadeException) 
			{
				// Facade errors go through CustomMessage with the form's error provider; other
				// exceptions get the generic save message.
				MessageBox.Show(this, 
                    CustomMessage.Get(objFacadeException, this.eprValidate, this), 
                    this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
            catch(Exception appException) 
            {
                MessageBox.Show(this, CustomMessage.Get(appException, NordabexMessageType.Save), this.Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
			// When the Save button rather than OK was used, the form stays open: it switches to
			// edit mode and reloads the saved rate. FormMode changes before the reload, so even if
			// the reload fails a later save calls Edit with the new ID.
			if(base.IsSaveClicked)
			{
				base.FormMode = NordabexFormMode.EditMode;
				try
				{
                    DataSet objData = RemoteObjects.Invoke<UMS.Interfaces.IRates, DataSet>(objRates =>
                        objRates.FetchOccupancySquareFootageRate(this.intRateID, 0)
                    );
                    // Unlike PreLoadData, the reload builds a fresh DataSet named after the form
                    // and rebinds through SetDataSource, replacing the base form's data source.
                    DataSet objDataSet = new DataSet(this.Name);
                    RateSource = objData.Tables[0].Copy();
                    RateSource.TableName = "OccupancyRate";
                    if (!RateSource.Columns.Contains("SquareFootagePerc"))
                    {
                        DataColumn SquareFootagePerc = new DataColumn("SquareFootagePerc", typeof(decimal));
                        SquareFootagePerc.Expression = "100 - OccupancyPerc";
                        RateSource.Columns.Add(SquareFootagePerc);
                    }

                    objDataSet.Tables.Add(RateSource);
                    base.DataMember = "OccupancyRate";
                    base.SetDataSource(objDataSet);
                    base.SetDataBindings();

                    lcgServiceID.EnableControl(false);
                    objData.Tables[1].TableName = "OccupancyDemographic";
                    grdOccupancy.DataSource = objData;
                    grdOccupancy.DataMember = "OccupancyDemographic";
                    // The grids disabled in add mode become usable now that a rate ID exists.
                    grdOccupancy.EnableControl(true, true);
                    grdOccupancy.TabStop = true;
                    objData.Tables[2].TableName = "RateDemographic";
                    grdSquareFootage.DataSource = objData;
                    grdSquareFootage.DataMember = "RateDemographic";
                    grdSquareFootage.EnableControl(true, true);
                    grdSquareFootage.TabStop = true;
				}
				catch(FacadeException objFacadeException) 
                {
					MessageBox.Show(this, objFacadeException.Message, this.Text, 
						MessageBoxButtons.OK, MessageBoxIcon.Error);
					return false;
				}
                catch(Exception appException) 
                {
                    MessageBox.Show(this, CustomMessage.Get(appException, NordabexMessageType.Application),
                        this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
			}
			return true;
		}

        #endregion
        #region Properties
		/// <summary>
		/// Gets or sets RateID.
		/// </summary>
        protected internal int RateID
        {
            // Callers set this before PreLoadData when opening an existing rate; Save also
            // replaces it after a create.
            get { return intRateID; }
            set { this.intRateID = value; }
        }

        #endregion
        #region Event Handlers

        #region Square Footage Grid Event Handler
        private void grdSquareFootage_AddClick()
        {
            // The popup adds a square-footage demographic (type 6) to the current rate ID; the
            // grid is refetched after it closes, whatever the dialog result.
            using (EditRateDemographic objPopup = new EditRateDemographic())
            {
                objPopup.RateID = this.intRateID;
                objPopup.RDTypeID = 6;
                objPopup.ShowDialog(this);
            }
            try
            {
                this.PopulateRateDemographic(6);
            }
            catch (FacadeException objFacadeException)
            {
                MessageBox.Show(this, objFacadeException.Message, this.Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception appException)
            {
                MessageBox.Show(this, CustomMessage.Get(appException,
                    NordabexMessageType.Application), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void grdSquareFootage_DeleteClick()
        {
            try
            {
                RemoteObjects.Invoke<UMS.Interfaces.IRates>(objRates =>
                {
                    // The grid builds the delete XML from its selected rows; the square-footage
                    // table is refetched only if the delete succeeds.
                    objRates.DeleteRateDemographic(this.grdSquareFootage.GetDeleteXML());
                });

                this.PopulateRateDemographic(6);
            }
            catch (FacadeException objFacadeException)
            {
                MessageBox.Show(this, objFacadeException.Message, this.Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception appException)
            {
                MessageBox.Show(this, CustomMessage.Get(appException, NordabexMessageType.Delete), this.Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// For a nonzero type, the fetch returns one table at index 0 holding that demographic
        /// type. Type 5 rebinds the occupancy grid and every other value, for example 6, rebinds
        /// the square-footage grid as RateDemographic.
        /// </summary>
        private void PopulateRateDemographic(int rdTypeID)
        {
            DataSet objData = RemoteObjects.Invoke<UMS.Interfaces.IRates, DataSet>(objRates =>
                objRates.FetchOccupancySquareFootageRate(this.intRateID, rdTypeID)
            );

            if (rdTypeID == 5)
            {
                objData.Tables[0].TableName = "OccupancyDemographic";
                grdOccupancy.DataMember = "OccupancyDemographic";
                this.grdOccupancy.DataSource = objData;
            }
            else
            {
                objData.Tables[0].TableName = "RateDemographic";
                grdSquareFootage.DataMember = "RateDemographic";
                this.grdSquareFootage.DataSource = objData;
            }
        }
        #endregion

        #region Occupancy Grid Event Handler
        private void grdOccupancy_AddClick()
        {
            // Same as the square-footage add, but for occupancy demographics (type 5).
            using (EditRateDemographic objPopup = new EditRateDemographic())
            {
                objPopup.RateID = this.intRateID;
                objPopup.RDTypeID = 5;
                objPopup.ShowDialog(this);
            }
            try
            {
                this.PopulateRateDemographic(5);
            }
            catch (FacadeException objFacadeException)
            {
                MessageBox.Show(this, objFacadeException.Message, this.Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception appException)
            {
                MessageBox.Show(this, CustomMessage.Get(appException,
                    NordabexMessageType.Application), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void grdOccupancy_DeleteClick()
        {
            try
            {
                RemoteObjects.Invoke<UMS.Interfaces.IRates>(objRates =>
                {
                    // Deletes the occupancy grid's selected rows, then refetches type 5.
                    objRates.DeleteRateDemographic(this.grdOccupancy.GetDeleteXML());

                });

                this.PopulateRateDemographic(5);
            }
            catch (FacadeException objFacadeException)
            {
                MessageBox.Show(this, objFacadeException.Message, this.Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception appException)
            {
                MessageBox.Show(this, CustomMessage.Get(appException, NordabexMessageType.Delete), this.Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region TextBox value changed events

        private void ltgOccupancyPerc_TextBoxValidated()
        {
            // Ends the pending edit on the rate row once the occupancy percentage validates, so
            // the entered value is committed to the row before anything reads it.
            this.RateSource.Rows[0].EndEdit();
        }
        #endregion
        #endregion
        #region Populate Combo Box Methods
        /// <summary>
        /// Populates the Combo Box lcgBaseGLCodeID with Base GLCode Codes from the database.
        /// </summary>
        private void PopulateGlCombo()
        {
            DataTable objGLCodeDt = null;
            try
            {
                // GL codes are offered with a blank first row; the combo is bound only when codes
                // exist, and an index of -1 leaves none selected, so the user must choose one.
                objGLCodeDt = RemoteObjects.Invoke<UMS.Interfaces.IRatesUtils, DataTable>( objRateUtils =>
                    objRateUtils.PrePopulateOccupancySQFootage(intCompanyId)
                );
                lcgBaseGLCodeID.AddBlankRow = true;
                if (objGLCodeDt.Rows.Count > 0)
                {
                    lcgBaseGLCodeID.Bind(objGLCodeDt.Copy(), "GLCode", "GLCodeID", "GLCodeDesc");
                    lcgBaseGLCodeID.ComboBoxSelectedIndex = -1;
                }
            }
            catch (FacadeException facadeException)
            {
                MessageBox.Show(this, facadeException.Message, this.Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception appException)
            {
                MessageBox.Show(this, CustomMessage.Get(appException, NordabexMessageType.Application),
                    this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                objGLCodeDt = null;
            }
        }
        #endregion
        #region GL Lookup
        private void btnGLLookup_Click(object sender, EventArgs e)
		{							
			try
			{	
				// Type 1 is passed only to the basic GL code editor; the advanced editor uses
				// BaseCharge instead.
				int GLCodeTypeID=1;			
				// The accounting type is fetched remotely on each click and decides which editor
				// opens.
				if (GetAccountingType()== NORDABEX.UMS.Shared.Models.AccountingType.Advanced)
                {
                    ShowAdvancedAccountingEditGLCodeDialog(GLCodeTypeType.BaseCharge);
					// After the advanced editor closes, the codes are always refreshed, with no
					// check on whether a code was added.
					this.RefreshGLCodes();
				}	
				else
                {
					using(EditGLCodeDetails objEditGLCodeDetails = new EditGLCodeDetails())
                    {						
						objEditGLCodeDetails.FormMode = NordabexFormMode.AddMode;
						objEditGLCodeDetails.GLType = GLCodeTypeID;
						

						if(objEditGLCodeDetails.ShowDialog(this) == DialogResult.OK)
						{							
							// A newly added code whose active box was left unchecked ends the
							// handler without refreshing, so the inactive code is never offered or
							// selected.
							if(objEditGLCodeDetails.Controls.Find("chkIsActive",true).Length > 0)
							{
								CheckBox myCheckBox=(CheckBox)objEditGLCodeDetails.Controls.Find("chkIsActive",true)[0];
								if(!myCheckBox.Checked) return;
							}																					
							
							this.RefreshGLCodes();
						}						
					}
				}
			}
			catch(Exception exc)
			{
				MessageBox.Show(this,exc.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void RefreshGLCodes()
		{
			// The combo is rebound without copying and even when no codes are returned, unlike
			// PopulateGlCombo.
			DataTable objGLCodeDt = RemoteObjects.Invoke<UMS.Interfaces.IRatesUtils, DataTable>(objRateUtils =>
				objRateUtils.PrePopulateOccupancySQFootage(NORDABEXInit.CompanyID)
            );
			lcgBaseGLCodeID.AddBlankRow = true;
			lcgBaseGLCodeID.Bind(objGLCodeDt,"GLCode","GLCodeID","GLCodeDesc");		
			if (objGLCodeDt.Rows.Count > 0)
			{
				// The highest GLCodeID is assumed to be the code just added: with IDs 3, 8 and 12,
				// 12 is selected. The row-count check keeps Max from returning DBNull on an empty
				// table.
				object objMax = objGLCodeDt.Compute("Max(GLCodeID)","");
				lcgBaseGLCodeID.ComboBoxSelectedValue = Convert.ToInt32(objMax);
				lcgBaseGLCodeID.Focus();
			}				
		}	
		
		//Show Advanced Accounting EditGLCode Dialog
        private void ShowAdvancedAccountingEditGLCodeDialog(NORDABEX.UMS.Shared.Models.GLCodeTypeType GLCodeType)
        {
            using (EditAdvancedAccountingGLCodeWindow editAdvancedAccountingGLCodeWindow = new EditAdvancedAccountingGLCodeWindow())
            {
                // OwnerForm makes this form the owner of the GL code window, and ShowDialog blocks
                // until that window closes.
                editAdvancedAccountingGLCodeWindow.OwnerForm = this;
                AdvancedAccountingGLCodeViewModel advancedAccountingGLCodeViewModel  = new AdvancedAccountingGLCodeViewModel();
                advancedAccountingGLCodeViewModel.GLCodeType=GLCodeType;
                EditAdvancedAccountingGLCodeViewModel editAdvancedAccountingGLCodeViewModel = new EditAdvancedAccountingGLCodeViewModel(advancedAccountingGLCodeViewModel);
                
                ((EditAdvancedAccountingGLCodeWindow)editAdvancedAccountingGLCodeWindow).DataContext = editAdvancedAccountingGLCodeViewModel;               
				editAdvancedAccountingGLCodeWindow.ShowDialog();       
            }
        }
		//Method to Get AccountingType	
		private NORDABEX.UMS.Shared.Models.AccountingType GetAccountingType()
		{			
            // Returns the company's accounting type, Advanced or otherwise, which decides whether
            // btnGLLookup_Click opens the advanced or the basic GL code editor.
            return RemoteObjects.Invoke<UMS.Interfaces.ICodeLibrary, NORDABEX.UMS.Shared.Models.AccountingType>(objCodeLib =>
                objCodeLib.GetAccountingType(AccessManager.CompanyID));
		}
        #endregion
	}

}
