/*
 * Creates or edits one multiple fixed item rate in a form built on RateBase. Load fills the lookup
 * combos from remote rate utilities, then uses the rate's FormMode to start an empty charge table,
 * fetch an existing rate for editing, or fetch another rate by CloneRateID to copy it. The
 * charge-calculation grid is bound to dtbRateDetail. Add and Edit change that table through an
 * EditMultipleFixedItem child dialog, and Delete shrinks it while recording delete keys in
 * arlDelList. The fee, tax and phase entities loaded at start are kept in fields so the save path
 * can reuse them, and on OK, ValidateData runs before everything is turned into XML and sent in
 * one remote create or edit call.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.DataGrid;
using NORDABEX.UMS.FWK.UI.DataGridColumnStyles;
using NORDABEX.UMS.FWK.UI.CheckBox;
using NORDABEX.UMS.FWK.UI.TabPage;
using NORDABEX.UMS.FWK.UI.GroupBox;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.Button;
using NORDABEX.UMS.FWK.UI.TextBox;
using NORDABEX.UMS.FWK.UI.LinkLabel;
using NORDABEX.UMS.ELDATO.Rates;
using NORDABEX.UMS.Client.ELDATO.Rates;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Client.Common;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Client.ClientValidator;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Client.Presentation;
using NORDABEX.UMS.Client.Common.Windows.Accounting;
using NORDABEX.UMS.Client.Common.ViewModels.Accounting;
using NORDABEX.UMS.Client.ViewModels.Accounting;

namespace NORDABEX.UMS.Client.Forms.Rates
{
    using RateDetail = NORDABEX.UMS.ELDATO.Rates.RateDetail;
    /// <summary>
    /// Keeps its working state in fields shared by the handlers below: the rate entities, the
    /// detail table, the loaded fee, tax and phase arrays and the delete list. Load must have run
    /// before any of the Add, Edit, Delete or OK handlers can work.
    /// </summary>
    public class EditMultipleItemFixedRateDetails : RateBase
    {
        /// <summary>
        /// Compared with objRate.FormMode to choose the new-rate branches, and given to child
        /// entities and dialogs that must be inserted rather than updated.
        /// </summary>
        private const int intFormModeNew = 1;
        /// <summary>
        /// Compared with objRate.FormMode to choose the edit branch in Load, and passed to the item
        /// dialog when an existing grid row is opened.
        /// </summary>
        private const int intFormModeEdit = 2;

        private NordabexTriBtnGrp tbgAddEditDelete;
        private NordabexGroupBox grpProrate;
        private System.ComponentModel.IContainer components;
        private NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGrid grdMFIChargeCalculation;
        /// <summary>
        /// Company and user ids are read once, when the form is constructed; intUserId is stamped
        /// as UserAltered on every entity the OK path builds or reuses.
        /// </summary>
        private int intCompanyId = NORDABEXInit.CompanyID;
        private int intUserId = NORDABEXInit.UserIDNo;
        private NORDABEX.UMS.Client.ClientValidator.Validator objValidator;
        private NordabexRate objRate;
        private NordabexRateBase objRateBase;
        private RateFlat objRateFlat;
        /// <summary>
        /// Filled from the fetched rate by PopulateTaxes, PopulateFees and PopulateRatePhase.
        /// GetRateTax, GetRateSLIP and GetRatePhase reuse a matching entry by type, so an existing
        /// record keeps its ids and version value when it is saved.
        /// </summary>
        private RateTax[] objRateTaxArr;
        private RateSLIP[] objRateFeeArr;
        private RatePhase[] objRatePhase;
        /// <summary>
        /// Rebuilt from every grid row by GetMinTierDetail just before the OK path serializes it.
        /// </summary>
        private RateDetail[] objRateDetails;
        private Formatter objFormatter = new Formatter();
        private FormNordabexRate objFormRate;
        private FormRateFlat objFormRateFlat;
        private FormNordabexRateBase objFormRateBase;
        private FormRateDetail[] objFormRateDetails;
        /// <summary>
        /// The charge-calculation rows. The grid, both item dialogs and GetMinTierDetail all work
        /// on this one table instance, which Load replaces with the fetched tblRateTier table in
        /// edit and clone modes.
        /// </summary>
        private DataTable dtbRateDetail = new DataTable();
        private DataTable dtbRateTax = new DataTable();
        private DataTable dtbRateSlip = new DataTable();
        private DataTable dtbRateFlat = new DataTable();
        private DataTable dtbRateDetailMFI = new DataTable();
        /// <summary>
        /// Holds one string per deleted grid row: RateDetailID, the base64 form of Version_No and
        /// the user id, joined by 'ß'. The OK path serializes it as the deleted-record list for the
        /// edit call.
        /// </summary>
        private ArrayList arlDelList;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkInAdvance;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkResetQuantityToZeroOnFinalBill;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkResetQuantityToZeroOnEveryBill;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgBaseGLCodeID;
        private NORDABEX.UMS.FWK.UI.TabPage.NordabexTabPage tpcMultipleFixed;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpGeneralledger;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpChargecalculation;
        private NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnCodeGroup;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCmbGrp lcgProrateFirstID;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCmbGrp lcgProrateRegularID;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCmbGrp lcgProrateFinalID;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCmbGrp lcgBillDateID;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCmbGrp lcgPrimeServiceID;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpProprateChange;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkProrateChange;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblTxtGrp ltgMinAmount;
        private NordabexGroupBox grpAmountDetails;
        private NordabexGroupBox grpOptions;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblTxtGrp ltgMaxAmount;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkIsCreditedOnFinalBill;

        /// <summary>
        /// Calls PrepopulateRateBase for the current company and discards the result. A
        /// FacadeException is shown to the user, and error code 90017 also sets InsufficientData to
        /// false. arlDelList is created after the try, so it exists even when the remote call
        /// fails.
        /// </summary>
        public EditMultipleItemFixedRateDetails()
        {
            InitializeComponent();
            try
            {
                Globalization.GetCaptions(this);

                RemoteObjects.Invoke((NORDABEX.UMS.Interfaces.IRatesUtils objRatesUtils) =>
                {
                    return objRatesUtils.PrepopulateRateBase(NORDABEX.UMS.Client.Common.NORDABEXInit.CompanyID);
                });
                
            }
            catch (FacadeException fe)
            {
                MessageBox.Show(this.Owner, fe.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                if (fe.ErrorCode == 90017)
                {
                    this.InsufficientData = false;
                }
            }
            arlDelList = new ArrayList();
        }

        /// <summary>
        /// Disposes the designer container and the components registered with it, then lets the
        /// base form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout that adds the Multiple Fixed tab and the GL, amount, options and
        /// proration groups to the tab pages inherited from RateBase. It also wires the handlers
        /// this class depends on: Load, OK, Add/Edit/Delete, grid double-click and Enter, the
        /// service, bill period and bill date combos, the in-advance checkbox and the code group
        /// button. The credit-on-final-bill and prorate-changes boxes start checked, and both
        /// amount boxes start at 0.00.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tpcMultipleFixed = new NORDABEX.UMS.FWK.UI.TabPage.NordabexTabPage(this.components);
            this.chkInAdvance = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkResetQuantityToZeroOnFinalBill = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkResetQuantityToZeroOnEveryBill = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkIsCreditedOnFinalBill = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.grpProrate = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.lcgProrateFinalID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCmbGrp();
            this.lcgProrateRegularID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCmbGrp();
            this.lcgProrateFirstID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCmbGrp();
            this.grpChargecalculation = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.tbgAddEditDelete = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexTriBtnGrp();
            this.grdMFIChargeCalculation = new NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGrid(this.components);
            this.grpGeneralledger = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.btnCodeGroup = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.lcgBaseGLCodeID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.lcgPrimeServiceID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCmbGrp();
            this.lcgBillDateID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCmbGrp();
            this.grpAmountDetails = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.ltgMaxAmount = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblTxtGrp();
            this.ltgMinAmount = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblTxtGrp();
            this.grpOptions = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.grpProprateChange = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.chkProrateChange = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.tpcRateBase.SuspendLayout();
            this.tpGeneral.SuspendLayout();
            this.grpRateDetails.SuspendLayout();
            this.tpFeesAndTaxes.SuspendLayout();
            this.grpServiceDetail.SuspendLayout();
            this.grpTaxes.SuspendLayout();
            this.grpFees.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.eprBase)).BeginInit();
            this.tpcMultipleFixed.SuspendLayout();
            this.grpProrate.SuspendLayout();
            this.grpChargecalculation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdMFIChargeCalculation)).BeginInit();
            this.grpGeneralledger.SuspendLayout();
            this.grpAmountDetails.SuspendLayout();
            this.grpOptions.SuspendLayout();
            this.grpProprateChange.SuspendLayout();
            this.SuspendLayout();
            // 
            // tpcRateBase
            // 
            this.tpcRateBase.Controls.Add(this.tpcMultipleFixed);
            this.tpcRateBase.Size = new System.Drawing.Size(434, 504);
            this.tpcRateBase.Controls.SetChildIndex(this.tpcMultipleFixed, 0);
            this.tpcRateBase.Controls.SetChildIndex(this.tpFeesAndTaxes, 0);
            this.tpcRateBase.Controls.SetChildIndex(this.tpGeneral, 0);
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this.grpProprateChange);
            this.tpGeneral.Controls.Add(this.grpGeneralledger);
            this.tpGeneral.Controls.Add(this.grpAmountDetails);
            this.tpGeneral.Controls.Add(this.grpOptions);
            this.tpGeneral.Size = new System.Drawing.Size(426, 478);
            this.tpGeneral.Controls.SetChildIndex(this.grpOptions, 0);
            this.tpGeneral.Controls.SetChildIndex(this.grpAmountDetails, 0);
            this.tpGeneral.Controls.SetChildIndex(this.grpRateDetails, 0);
            this.tpGeneral.Controls.SetChildIndex(this.grpGeneralledger, 0);
            this.tpGeneral.Controls.SetChildIndex(this.grpProprateChange, 0);
            // 
            // grpRateDetails
            // 
            this.grpRateDetails.Location = new System.Drawing.Point(10, 10);
            this.grpRateDetails.Size = new System.Drawing.Size(407, 231);
            // 
            // chkIsActive
            // 
            this.chkIsActive.Tag = "chkIsActive";
            // 
            // ltgRate
            // 
            this.ltgRate.TextBoxMaxLength = 50;
            this.ltgRate.Tag = "ltgDescription";
            // 
            // lcgBillPeriodID
            // 
            this.lcgBillPeriodID.Tag = "lcgBillPeriodID";
            this.lcgBillPeriodID.CmbBoxSelectedIndexChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.CmbBoxSelectedIndexChangedHandler(this.lcgBillPeriodID_CmbBoxSelectedIndexChanged);
            // 
            // ltgRateCode
            // 
            this.ltgRateCode.Tag = "ltgRateCode";
            // 
            // tpFeesAndTaxes
            // 
            this.tpFeesAndTaxes.Size = new System.Drawing.Size(426, 478);
            // 
            // lcgServiceID
            // 
            this.lcgServiceID.Tag = "lcgService";
            this.lcgServiceID.CmbBoxSelectedIndexChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.CmbBoxSelectedIndexChangedHandler(this.lcgServiceID_CmbBoxSelectedIndexChanged);
            // 
            // lcgOther
            // 
            this.lcgOther.Tag = "lcgOtherTax";
            // 
            // lcgFederal
            // 
            this.lcgFederal.Tag = "lcgFederalTax";
            // 
            // lcgState
            // 
            this.lcgState.Tag = "lcgStateTax";
            // 
            // lcgCounty
            // 
            this.lcgCounty.Tag = "lcgCountyTax";
            // 
            // lcgCity
            // 
            this.lcgCity.Tag = "lcgCityTax";
            // 
            // lcgShutoffCode
            // 
            this.lcgShutoffCode.Tag = "lcgShutoffCode";
            // 
            // lcgLienCode
            // 
            this.lcgLienCode.Tag = "lcgLienCode";
            // 
            // lcgInterestCode
            // 
            this.lcgInterestCode.Tag = "lcgInterestCode";
            // 
            // lcgPenaltyCode
            // 
            this.lcgPenaltyCode.Tag = "lcgPenaltyCode";
            // 
            // ocgRateBase
            // 
            this.ocgRateBase.CancelBtnTag = "btnClose";
            this.ocgRateBase.CancelBtnText = "&Close";
            this.ocgRateBase.CancelBtnVisible = true;
            this.ocgRateBase.Location = new System.Drawing.Point(292, 600);
            this.ocgRateBase.OKClicked += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.OKClickedHandler(this.ocgRateBase_OKClicked);
            // 
            // lcgSurchargeID
            // 
            this.lcgSurchargeID.Tag = "lcgSurchargeID";
            // 
            // lcgDiscountID
            // 
            this.lcgDiscountID.Tag = "ltgDiscountCode";
            // 
            // btnDiscount
            // 
            this.btnDiscount.FlatAppearance.BorderSize = 0;
            this.btnDiscount.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnDiscount.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            // 
            // btnPenalty
            // 
            this.btnPenalty.FlatAppearance.BorderSize = 0;
            this.btnPenalty.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnPenalty.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            // 
            // btnLien
            // 
            this.btnLien.FlatAppearance.BorderSize = 0;
            this.btnLien.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnLien.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            // 
            // btnShutoff
            // 
            this.btnShutoff.FlatAppearance.BorderSize = 0;
            this.btnShutoff.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnShutoff.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            // 
            // btnInterest
            // 
            this.btnInterest.FlatAppearance.BorderSize = 0;
            this.btnInterest.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnInterest.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            // 
            // btnCityTx
            // 
            this.btnCityTx.FlatAppearance.BorderSize = 0;
            this.btnCityTx.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnCityTx.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            // 
            // btnCountyTx
            // 
            this.btnCountyTx.FlatAppearance.BorderSize = 0;
            this.btnCountyTx.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnCountyTx.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            // 
            // btnStateTx
            // 
            this.btnStateTx.FlatAppearance.BorderSize = 0;
            this.btnStateTx.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnStateTx.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            // 
            // btnFedTX
            // 
            this.btnFedTX.FlatAppearance.BorderSize = 0;
            this.btnFedTX.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnFedTX.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            // 
            // btnOtherTX
            // 
            this.btnOtherTX.FlatAppearance.BorderSize = 0;
            this.btnOtherTX.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnOtherTX.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            // 
            // chkIsOverrideBillPeriod
            // 
            this.chkIsOverrideBillPeriod.Location = new System.Drawing.Point(10, 183);
            // 
            // tpcMultipleFixed
            // 
            this.tpcMultipleFixed.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.tpcMultipleFixed.Controls.Add(this.chkInAdvance);
            this.tpcMultipleFixed.Controls.Add(this.chkResetQuantityToZeroOnFinalBill);
            this.tpcMultipleFixed.Controls.Add(this.chkResetQuantityToZeroOnEveryBill);
            this.tpcMultipleFixed.Controls.Add(this.chkIsCreditedOnFinalBill);
            this.tpcMultipleFixed.Controls.Add(this.grpProrate);
            this.tpcMultipleFixed.Controls.Add(this.grpChargecalculation);
            this.tpcMultipleFixed.Location = new System.Drawing.Point(4, 22);
            this.tpcMultipleFixed.Name = "tpcMultipleFixed";
            this.tpcMultipleFixed.Size = new System.Drawing.Size(426, 478);
            this.tpcMultipleFixed.TabIndex = 2;
            this.tpcMultipleFixed.Tag = "tpcMultipleFixed";
            this.tpcMultipleFixed.Text = "Multiple Fixed";
            // 
            // chkInAdvance
            // 
            this.chkInAdvance.AutoSize = true;
            this.chkInAdvance.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkInAdvance.Location = new System.Drawing.Point(10, 134);
            this.chkInAdvance.Name = "chkInAdvance";
            this.chkInAdvance.Size = new System.Drawing.Size(128, 18);
            this.chkInAdvance.TabIndex = 280;
            this.chkInAdvance.Tag = "chkInAdvance";
            this.chkInAdvance.Text = "Bill items in advance";
            this.chkInAdvance.UseVisualStyleBackColor = false;
            this.chkInAdvance.CheckedChanged += new System.EventHandler(this.chkInAdvance_CheckedChanged);
            // 
            // chkResetQuantityToZeroOnFinalBill
            // 
            this.chkResetQuantityToZeroOnFinalBill.AutoSize = true;
            this.chkResetQuantityToZeroOnFinalBill.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkResetQuantityToZeroOnFinalBill.Location = new System.Drawing.Point(10, 158);
            this.chkResetQuantityToZeroOnFinalBill.Name = "chkResetQuantityToZeroOnFinalBill";
            this.chkResetQuantityToZeroOnFinalBill.Size = new System.Drawing.Size(192, 18);
            this.chkResetQuantityToZeroOnFinalBill.TabIndex = 287;
            this.chkResetQuantityToZeroOnFinalBill.Tag = "chkResetQuantityToZeroOnFinalBill";
            this.chkResetQuantityToZeroOnFinalBill.Text = "Reset quantity to zero on final bills";
            this.chkResetQuantityToZeroOnFinalBill.UseVisualStyleBackColor = false;
            // 
            // chkResetQuantityToZeroOnEveryBill
            // 
            this.chkResetQuantityToZeroOnEveryBill.AutoSize = true;
            this.chkResetQuantityToZeroOnEveryBill.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkResetQuantityToZeroOnEveryBill.Location = new System.Drawing.Point(210, 158);
            this.chkResetQuantityToZeroOnEveryBill.Name = "chkResetQuantityToZeroOnEveryBill";
            this.chkResetQuantityToZeroOnEveryBill.Size = new System.Drawing.Size(194, 18);
            this.chkResetQuantityToZeroOnEveryBill.TabIndex = 288;
            this.chkResetQuantityToZeroOnEveryBill.Tag = "chkResetQuantityToZeroOnEveryBill";
            this.chkResetQuantityToZeroOnEveryBill.Text = "Reset quantity to zero on every bill";
            this.chkResetQuantityToZeroOnEveryBill.UseVisualStyleBackColor = false;
            // 
            // chkIsCreditedOnFinalBill
            // 
            this.chkIsCreditedOnFinalBill.AutoSize = true;
            this.chkIsCreditedOnFinalBill.Checked = true;
            this.chkIsCreditedOnFinalBill.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkIsCreditedOnFinalBill.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkIsCreditedOnFinalBill.Location = new System.Drawing.Point(138, 134);
            this.chkIsCreditedOnFinalBill.Name = "chkIsCreditedOnFinalBill";
            this.chkIsCreditedOnFinalBill.Size = new System.Drawing.Size(162, 18);
            this.chkIsCreditedOnFinalBill.TabIndex = 285;
            this.chkIsCreditedOnFinalBill.Tag = "chkIsCreditedOnFinalBill";
            this.chkIsCreditedOnFinalBill.Text = "Calculate credit on final bills";
            this.chkIsCreditedOnFinalBill.UseVisualStyleBackColor = false;
            // 
            // grpProrate
            // 
            this.grpProrate.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpProrate.Controls.Add(this.lcgProrateFinalID);
            this.grpProrate.Controls.Add(this.lcgProrateRegularID);
            this.grpProrate.Controls.Add(this.lcgProrateFirstID);
            this.grpProrate.Location = new System.Drawing.Point(10, 10);
            this.grpProrate.Name = "grpProrate";
            this.grpProrate.Size = new System.Drawing.Size(405, 114);
            this.grpProrate.TabIndex = 240;
            this.grpProrate.TabStop = false;
            this.grpProrate.Tag = "grpProrate";
            this.grpProrate.Text = "Prorate";
            // 
            // lcgProrateFinalID
            // 
            this.lcgProrateFinalID.ComboBoxCausesValidation = true;
            this.lcgProrateFinalID.ComboBoxDataSource = null;
            this.lcgProrateFinalID.ComboBoxDisplayMember = "";
            this.lcgProrateFinalID.ComboBoxEnabled = true;
            this.lcgProrateFinalID.ComboBoxItemHeight = 13;
            this.lcgProrateFinalID.ComboBoxMaxDropDownItems = 8;
            this.lcgProrateFinalID.ComboBoxMaxLength = 0;
            this.lcgProrateFinalID.ComboBoxSelectedIndex = -1;
            this.lcgProrateFinalID.ComboBoxSelectedItem = null;
            this.lcgProrateFinalID.ComboBoxSelectedText = "";
            this.lcgProrateFinalID.ComboBoxSelectedValue = null;
            this.lcgProrateFinalID.ComboBoxSorted = false;
            this.lcgProrateFinalID.ComboBoxTabIndex = 2;
            this.lcgProrateFinalID.ComboBoxText = "";
            this.lcgProrateFinalID.ComboBoxValueMember = "";
            this.lcgProrateFinalID.ComboBoxWidth = 180;
            this.lcgProrateFinalID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lcgProrateFinalID.IsMandatory = true;
            this.lcgProrateFinalID.IsRequired = true;
            this.lcgProrateFinalID.LabelTabIndex = 0;
            this.lcgProrateFinalID.LabelText = "Final:";
            this.lcgProrateFinalID.LabelWidth = 32;
            this.lcgProrateFinalID.Location = new System.Drawing.Point(10, 69);
            this.lcgProrateFinalID.Name = "lcgProrateFinalID";
            this.lcgProrateFinalID.Size = new System.Drawing.Size(180, 37);
            this.lcgProrateFinalID.TabIndex = 2;
            this.lcgProrateFinalID.Tag = "lcgProrateFinalID";
            this.lcgProrateFinalID.ViewEnabled = false;
            // 
            // lcgProrateRegularID
            // 
            this.lcgProrateRegularID.ComboBoxCausesValidation = true;
            this.lcgProrateRegularID.ComboBoxDataSource = null;
            this.lcgProrateRegularID.ComboBoxDisplayMember = "";
            this.lcgProrateRegularID.ComboBoxEnabled = true;
            this.lcgProrateRegularID.ComboBoxItemHeight = 13;
            this.lcgProrateRegularID.ComboBoxMaxDropDownItems = 8;
            this.lcgProrateRegularID.ComboBoxMaxLength = 0;
            this.lcgProrateRegularID.ComboBoxSelectedIndex = -1;
            this.lcgProrateRegularID.ComboBoxSelectedItem = null;
            this.lcgProrateRegularID.ComboBoxSelectedText = "";
            this.lcgProrateRegularID.ComboBoxSelectedValue = null;
            this.lcgProrateRegularID.ComboBoxSorted = false;
            this.lcgProrateRegularID.ComboBoxTabIndex = 2;
            this.lcgProrateRegularID.ComboBoxText = "";
            this.lcgProrateRegularID.ComboBoxValueMember = "";
            this.lcgProrateRegularID.ComboBoxWidth = 180;
            this.lcgProrateRegularID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lcgProrateRegularID.IsMandatory = true;
            this.lcgProrateRegularID.IsRequired = true;
            this.lcgProrateRegularID.LabelTabIndex = 0;
            this.lcgProrateRegularID.LabelText = "Regular:";
            this.lcgProrateRegularID.LabelWidth = 47;
            this.lcgProrateRegularID.Location = new System.Drawing.Point(200, 20);
            this.lcgProrateRegularID.Name = "lcgProrateRegularID";
            this.lcgProrateRegularID.Size = new System.Drawing.Size(180, 37);
            this.lcgProrateRegularID.TabIndex = 1;
            this.lcgProrateRegularID.Tag = "lcgProrateRegularID";
            this.lcgProrateRegularID.ViewEnabled = false;
            // 
            // lcgProrateFirstID
            // 
            this.lcgProrateFirstID.ComboBoxCausesValidation = true;
            this.lcgProrateFirstID.ComboBoxDataSource = null;
            this.lcgProrateFirstID.ComboBoxDisplayMember = "";
            this.lcgProrateFirstID.ComboBoxEnabled = true;
            this.lcgProrateFirstID.ComboBoxItemHeight = 13;
            this.lcgProrateFirstID.ComboBoxMaxDropDownItems = 8;
            this.lcgProrateFirstID.ComboBoxMaxLength = 0;
            this.lcgProrateFirstID.ComboBoxSelectedIndex = -1;
            this.lcgProrateFirstID.ComboBoxSelectedItem = null;
            this.lcgProrateFirstID.ComboBoxSelectedText = "";
            this.lcgProrateFirstID.ComboBoxSelectedValue = null;
            this.lcgProrateFirstID.ComboBoxSorted = false;
            this.lcgProrateFirstID.ComboBoxTabIndex = 2;
            this.lcgProrateFirstID.ComboBoxText = "";
            this.lcgProrateFirstID.ComboBoxValueMember = "";
            this.lcgProrateFirstID.ComboBoxWidth = 180;
            this.lcgProrateFirstID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lcgProrateFirstID.IsMandatory = true;
            this.lcgProrateFirstID.IsRequired = true;
            this.lcgProrateFirstID.LabelTabIndex = 0;
            this.lcgProrateFirstID.LabelText = "First:";
            this.lcgProrateFirstID.LabelWidth = 29;
            this.lcgProrateFirstID.Location = new System.Drawing.Point(10, 20);
            this.lcgProrateFirstID.Name = "lcgProrateFirstID";
            this.lcgProrateFirstID.Size = new System.Drawing.Size(180, 37);
            this.lcgProrateFirstID.TabIndex = 0;
            this.lcgProrateFirstID.Tag = "ltgUserNameFirst";
            this.lcgProrateFirstID.ViewEnabled = false;
            // 
            // grpChargecalculation
            // 
            this.grpChargecalculation.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpChargecalculation.Controls.Add(this.tbgAddEditDelete);
            this.grpChargecalculation.Controls.Add(this.grdMFIChargeCalculation);
            this.grpChargecalculation.Location = new System.Drawing.Point(10, 185);
            this.grpChargecalculation.Name = "grpChargecalculation";
            this.grpChargecalculation.Size = new System.Drawing.Size(405, 206);
            this.grpChargecalculation.TabIndex = 290;
            this.grpChargecalculation.TabStop = false;
            this.grpChargecalculation.Text = "Charge calculation";
            // 
            // tbgAddEditDelete
            // 
            this.tbgAddEditDelete.AddBtnCausesValidation = true;
            this.tbgAddEditDelete.AddBtnDialogResult = System.Windows.Forms.DialogResult.None;
            this.tbgAddEditDelete.AddBtnEnabled = true;
            this.tbgAddEditDelete.AddBtnText = "";
            this.tbgAddEditDelete.AddBtnVisible = true;
            this.tbgAddEditDelete.DeleteBtnCausesValidation = true;
            this.tbgAddEditDelete.DeleteBtnDialogResult = System.Windows.Forms.DialogResult.None;
            this.tbgAddEditDelete.DeleteBtnEnabled = true;
            this.tbgAddEditDelete.DeleteBtnText = "";
            this.tbgAddEditDelete.DeleteBtnVisible = true;
            this.tbgAddEditDelete.DeleteTitleID = 88;
            this.tbgAddEditDelete.DialogMessage = true;
            this.tbgAddEditDelete.EditBtnCausesValidation = true;
            this.tbgAddEditDelete.EditBtnDialogResult = System.Windows.Forms.DialogResult.None;
            this.tbgAddEditDelete.EditBtnEnabled = true;
            this.tbgAddEditDelete.EditBtnText = "";
            this.tbgAddEditDelete.EditBtnVisible = true;
            this.tbgAddEditDelete.IsAddPermissionApplicable = true;
            this.tbgAddEditDelete.IsDeletePermissionApplicable = true;
            this.tbgAddEditDelete.IsEditPermissionApplicable = true;
            this.tbgAddEditDelete.Location = new System.Drawing.Point(160, 173);
            this.tbgAddEditDelete.Name = "tbgAddEditDelete";
            this.tbgAddEditDelete.PrimaryKey = null;
            this.tbgAddEditDelete.Size = new System.Drawing.Size(235, 23);
            this.tbgAddEditDelete.TabIndex = 310;
            this.tbgAddEditDelete.TableName = null;
            this.tbgAddEditDelete.Tag = "tbgAddEditDelete";
            this.tbgAddEditDelete.AddClicked += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.AddClickedHandler(this.tbgAddEditDelete_AddClicked);
            this.tbgAddEditDelete.EditClicked += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.EditClickedHandler(this.tbgAddEditDelete_EditClicked);
            this.tbgAddEditDelete.DeleteClicked += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.DeleteClickedHandler(this.tbgAddEditDelete_DeleteClicked);
            // 
            // grdMFIChargeCalculation
            // 
            this.grdMFIChargeCalculation.CaptionVisible = false;
            this.grdMFIChargeCalculation.DataMember = "";
            this.grdMFIChargeCalculation.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.grdMFIChargeCalculation.Location = new System.Drawing.Point(10, 20);
            this.grdMFIChargeCalculation.Name = "grdMFIChargeCalculation";
            this.grdMFIChargeCalculation.ParentElement = null;
            this.grdMFIChargeCalculation.ReadOnly = true;
            this.grdMFIChargeCalculation.RowHeadersVisible = false;
            this.grdMFIChargeCalculation.Size = new System.Drawing.Size(385, 143);
            this.grdMFIChargeCalculation.TabIndex = 300;
            this.grdMFIChargeCalculation.EnterKeyPress += new NORDABEX.UMS.FWK.UI.DataGrid.EnterKeyPressHandler(this.grdMFIChargeCalculation_EnterKeyPress);
            this.grdMFIChargeCalculation.DoubleClick += new System.EventHandler(this.grdMFIChargeCalculation_DoubleClick);
            // 
            // grpGeneralledger
            // 
            this.grpGeneralledger.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpGeneralledger.Controls.Add(this.btnCodeGroup);
            this.grpGeneralledger.Controls.Add(this.lcgBaseGLCodeID);
            this.grpGeneralledger.Location = new System.Drawing.Point(10, 400);
            this.grpGeneralledger.Name = "grpGeneralledger";
            this.grpGeneralledger.Size = new System.Drawing.Size(209, 67);
            this.grpGeneralledger.TabIndex = 130;
            this.grpGeneralledger.TabStop = false;
            this.grpGeneralledger.Text = "General ledger";
            // 
            // btnCodeGroup
            // 
            this.btnCodeGroup.BackColor = System.Drawing.Color.Transparent;
            this.btnCodeGroup.FlatAppearance.BorderSize = 0;
            this.btnCodeGroup.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnCodeGroup.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnCodeGroup.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCodeGroup.Location = new System.Drawing.Point(145, 35);
            this.btnCodeGroup.Name = "btnCodeGroup";
            this.btnCodeGroup.ParentElement = null;
            this.btnCodeGroup.SelectNextWhenDisabled = true;
            this.btnCodeGroup.Size = new System.Drawing.Size(24, 23);
            this.btnCodeGroup.TabIndex = 130;
            this.btnCodeGroup.TabStop = false;
            this.btnCodeGroup.UseVisualStyleBackColor = false;
            this.btnCodeGroup.Click += new System.EventHandler(this.btnCodeGroup_Click);
            // 
            // lcgBaseGLCodeID
            // 
            this.lcgBaseGLCodeID.AddBlankRow = false;
            this.lcgBaseGLCodeID.ComboBoxCausesValidation = true;
            this.lcgBaseGLCodeID.ComboBoxDataSource = null;
            this.lcgBaseGLCodeID.ComboBoxDescriptionMember = "";
            this.lcgBaseGLCodeID.ComboBoxDisplayMember = "";
            this.lcgBaseGLCodeID.ComboBoxEnabled = true;
            this.lcgBaseGLCodeID.ComboBoxItemHeight = 13;
            this.lcgBaseGLCodeID.ComboBoxMaxDropDownItems = 8;
            this.lcgBaseGLCodeID.ComboBoxMaxLength = 0;
            this.lcgBaseGLCodeID.ComboBoxSelectedIndex = -1;
            this.lcgBaseGLCodeID.ComboBoxSelectedItem = null;
            this.lcgBaseGLCodeID.ComboBoxSelectedText = "";
            this.lcgBaseGLCodeID.ComboBoxSelectedValue = null;
            this.lcgBaseGLCodeID.ComboBoxShowDescription = false;
            this.lcgBaseGLCodeID.ComboBoxSorted = false;
            this.lcgBaseGLCodeID.ComboBoxTabIndex = 1;
            this.lcgBaseGLCodeID.ComboBoxText = "";
            this.lcgBaseGLCodeID.ComboBoxValueMember = "";
            this.lcgBaseGLCodeID.ComboBoxWidth = 90;
            this.lcgBaseGLCodeID.IsRequired = false;
            this.lcgBaseGLCodeID.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.TopCenter;
            this.lcgBaseGLCodeID.LabelTabIndex = 0;
            this.lcgBaseGLCodeID.LabelText = "Multiple fixed code group:";
            this.lcgBaseGLCodeID.LabelWidth = 128;
            this.lcgBaseGLCodeID.Location = new System.Drawing.Point(10, 20);
            this.lcgBaseGLCodeID.Name = "lcgBaseGLCodeID";
            this.lcgBaseGLCodeID.SelectedValue = null;
            this.lcgBaseGLCodeID.Size = new System.Drawing.Size(130, 37);
            this.lcgBaseGLCodeID.TabIndex = 131;
            this.lcgBaseGLCodeID.Tag = "lcgMultiCodeGroup";
            this.lcgBaseGLCodeID.ViewEnabled = false;
            // 
            // lcgPrimeServiceID
            // 
            this.lcgPrimeServiceID.ComboBoxCausesValidation = true;
            this.lcgPrimeServiceID.ComboBoxDataSource = null;
            this.lcgPrimeServiceID.ComboBoxDisplayMember = "";
            this.lcgPrimeServiceID.ComboBoxEnabled = false;
            this.lcgPrimeServiceID.ComboBoxItemHeight = 13;
            this.lcgPrimeServiceID.ComboBoxMaxDropDownItems = 8;
            this.lcgPrimeServiceID.ComboBoxMaxLength = 0;
            this.lcgPrimeServiceID.ComboBoxSelectedIndex = -1;
            this.lcgPrimeServiceID.ComboBoxSelectedItem = null;
            this.lcgPrimeServiceID.ComboBoxSelectedText = "";
            this.lcgPrimeServiceID.ComboBoxSelectedValue = null;
            this.lcgPrimeServiceID.ComboBoxSorted = false;
            this.lcgPrimeServiceID.ComboBoxTabIndex = 1;
            this.lcgPrimeServiceID.ComboBoxText = "";
            this.lcgPrimeServiceID.ComboBoxValueMember = "";
            this.lcgPrimeServiceID.ComboBoxWidth = 181;
            this.lcgPrimeServiceID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lcgPrimeServiceID.IsMandatory = false;
            this.lcgPrimeServiceID.IsRequired = false;
            this.lcgPrimeServiceID.LabelTabIndex = 0;
            this.lcgPrimeServiceID.LabelText = "Primary service:";
            this.lcgPrimeServiceID.LabelWidth = 81;
            this.lcgPrimeServiceID.Location = new System.Drawing.Point(201, 20);
            this.lcgPrimeServiceID.Name = "lcgPrimeServiceID";
            this.lcgPrimeServiceID.Size = new System.Drawing.Size(181, 37);
            this.lcgPrimeServiceID.TabIndex = 122;
            this.lcgPrimeServiceID.TabStop = false;
            this.lcgPrimeServiceID.Tag = "lcgPrimeServiceID";
            this.lcgPrimeServiceID.ViewEnabled = false;
            // 
            // lcgBillDateID
            // 
            this.lcgBillDateID.ComboBoxCausesValidation = true;
            this.lcgBillDateID.ComboBoxDataSource = null;
            this.lcgBillDateID.ComboBoxDisplayMember = "";
            this.lcgBillDateID.ComboBoxEnabled = true;
            this.lcgBillDateID.ComboBoxItemHeight = 13;
            this.lcgBillDateID.ComboBoxMaxDropDownItems = 8;
            this.lcgBillDateID.ComboBoxMaxLength = 0;
            this.lcgBillDateID.ComboBoxSelectedIndex = -1;
            this.lcgBillDateID.ComboBoxSelectedItem = null;
            this.lcgBillDateID.ComboBoxSelectedText = "";
            this.lcgBillDateID.ComboBoxSelectedValue = null;
            this.lcgBillDateID.ComboBoxSorted = false;
            this.lcgBillDateID.ComboBoxTabIndex = 1;
            this.lcgBillDateID.ComboBoxText = "";
            this.lcgBillDateID.ComboBoxValueMember = "";
            this.lcgBillDateID.ComboBoxWidth = 181;
            this.lcgBillDateID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lcgBillDateID.IsMandatory = true;
            this.lcgBillDateID.IsRequired = false;
            this.lcgBillDateID.LabelTabIndex = 0;
            this.lcgBillDateID.LabelText = "Metered service:";
            this.lcgBillDateID.LabelWidth = 86;
            this.lcgBillDateID.Location = new System.Drawing.Point(10, 20);
            this.lcgBillDateID.Name = "lcgBillDateID";
            this.lcgBillDateID.Size = new System.Drawing.Size(181, 37);
            this.lcgBillDateID.TabIndex = 121;
            this.lcgBillDateID.Tag = "lcgBillDateID";
            this.lcgBillDateID.ViewEnabled = false;
            this.lcgBillDateID.CmbBoxSelectedIndexChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.CmbBoxSelectedIndexChangedHandler(this.lcgBillDateID_CmbBoxSelectedIndexChanged);
            // 
            // grpAmountDetails
            // 
            this.grpAmountDetails.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpAmountDetails.Controls.Add(this.ltgMaxAmount);
            this.grpAmountDetails.Controls.Add(this.ltgMinAmount);
            this.grpAmountDetails.Location = new System.Drawing.Point(10, 250);
            this.grpAmountDetails.Name = "grpAmountDetails";
            this.grpAmountDetails.Size = new System.Drawing.Size(407, 65);
            this.grpAmountDetails.TabIndex = 89;
            this.grpAmountDetails.TabStop = false;
            this.grpAmountDetails.Tag = "grpAmountDetails";
            this.grpAmountDetails.Text = "Amount Details";
            // 
            // ltgMaxAmount
            // 
            this.ltgMaxAmount.CurrencyDecimalDigits = 2;
            this.ltgMaxAmount.IsMandatory = true;
            this.ltgMaxAmount.IsRequired = true;
            this.ltgMaxAmount.LabelTabIndex = 0;
            this.ltgMaxAmount.LabelText = "Maximun amount:";
            this.ltgMaxAmount.LabelWidth = 90;
            this.ltgMaxAmount.Location = new System.Drawing.Point(160, 19);
            this.ltgMaxAmount.Name = "ltgMaxAmount";
            this.ltgMaxAmount.Precision = ((byte)(15));
            this.ltgMaxAmount.Scale = ((byte)(2));
            this.ltgMaxAmount.Size = new System.Drawing.Size(110, 36);
            this.ltgMaxAmount.TabIndex = 101;
            this.ltgMaxAmount.Tag = "ltgMaxTax";
            this.ltgMaxAmount.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgMaxAmount.TextBoxCausesValidation = true;
            this.ltgMaxAmount.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgMaxAmount.TextBoxEnabled = true;
            this.ltgMaxAmount.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgMaxAmount.TextBoxHeight = 20;
            this.ltgMaxAmount.TextBoxMaxLength = 16;
            this.ltgMaxAmount.TextBoxMultiline = false;
            this.ltgMaxAmount.TextBoxPasswordChar = '\0';
            this.ltgMaxAmount.TextBoxReadOnly = false;
            this.ltgMaxAmount.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgMaxAmount.TextBoxTabIndex = 2;
            this.ltgMaxAmount.TextBoxText = "0.00";
            this.ltgMaxAmount.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ltgMaxAmount.TextBoxWidth = 110;
            this.ltgMaxAmount.ValueType = NORDABEX.UMS.FWK.UI.DataType.Currency;
            this.ltgMaxAmount.ViewEnabled = false;
            // 
            // ltgMinAmount
            // 
            this.ltgMinAmount.CurrencyDecimalDigits = 2;
            this.ltgMinAmount.IsMandatory = true;
            this.ltgMinAmount.IsRequired = true;
            this.ltgMinAmount.LabelTabIndex = 0;
            this.ltgMinAmount.LabelText = "Minimum amount:";
            this.ltgMinAmount.LabelWidth = 89;
            this.ltgMinAmount.Location = new System.Drawing.Point(10, 20);
            this.ltgMinAmount.Name = "ltgMinAmount";
            this.ltgMinAmount.Precision = ((byte)(15));
            this.ltgMinAmount.Scale = ((byte)(2));
            this.ltgMinAmount.Size = new System.Drawing.Size(110, 36);
            this.ltgMinAmount.TabIndex = 100;
            this.ltgMinAmount.Tag = "ltgMinAmount";
            this.ltgMinAmount.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgMinAmount.TextBoxCausesValidation = true;
            this.ltgMinAmount.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgMinAmount.TextBoxEnabled = true;
            this.ltgMinAmount.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgMinAmount.TextBoxHeight = 20;
            this.ltgMinAmount.TextBoxMaxLength = 16;
            this.ltgMinAmount.TextBoxMultiline = false;
            this.ltgMinAmount.TextBoxPasswordChar = '\0';
            this.ltgMinAmount.TextBoxReadOnly = false;
            this.ltgMinAmount.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgMinAmount.TextBoxTabIndex = 1;
            this.ltgMinAmount.TextBoxText = "0.00";
            this.ltgMinAmount.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ltgMinAmount.TextBoxWidth = 110;
            this.ltgMinAmount.ValueType = NORDABEX.UMS.FWK.UI.DataType.Currency;
            this.ltgMinAmount.ViewEnabled = false;
            // 
            // grpOptions
            // 
            this.grpOptions.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpOptions.Controls.Add(this.lcgPrimeServiceID);
            this.grpOptions.Controls.Add(this.lcgBillDateID);
            this.grpOptions.Location = new System.Drawing.Point(10, 324);
            this.grpOptions.Name = "grpOptions";
            this.grpOptions.Size = new System.Drawing.Size(407, 67);
            this.grpOptions.TabIndex = 90;
            this.grpOptions.TabStop = false;
            this.grpOptions.Tag = "grpOptions";
            this.grpOptions.Text = "Options";
            // 
            // grpProprateChange
            // 
            this.grpProprateChange.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpProprateChange.Controls.Add(this.chkProrateChange);
            this.grpProprateChange.Location = new System.Drawing.Point(225, 400);
            this.grpProprateChange.Name = "grpProprateChange";
            this.grpProprateChange.Size = new System.Drawing.Size(191, 67);
            this.grpProprateChange.TabIndex = 132;
            this.grpProprateChange.TabStop = false;
            this.grpProprateChange.Tag = "grpProprateChange";
            this.grpProprateChange.Text = "Rate proration";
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
            this.chkProrateChange.TabIndex = 132;
            this.chkProrateChange.Tag = "chkProrateChange";
            this.chkProrateChange.Text = "Prorate rate changes";
            this.chkProrateChange.UseVisualStyleBackColor = false;
            // 
            // EditMultipleItemFixedRateDetails
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(454, 633);
            this.Name = "EditMultipleItemFixedRateDetails";
            this.Tag = "EditMultipleItemFixedRateDetails";
            this.Text = "Edit Multiple Fixed Item Rate Details";
            this.Load += new System.EventHandler(this.EditMultipleItemFixedRateDetails_Load);
            this.tpcRateBase.ResumeLayout(false);
            this.tpGeneral.ResumeLayout(false);
            this.grpRateDetails.ResumeLayout(false);
            this.grpRateDetails.PerformLayout();
            this.tpFeesAndTaxes.ResumeLayout(false);
            this.grpServiceDetail.ResumeLayout(false);
            this.grpTaxes.ResumeLayout(false);
            this.grpFees.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.eprBase)).EndInit();
            this.tpcMultipleFixed.ResumeLayout(false);
            this.tpcMultipleFixed.PerformLayout();
            this.grpProrate.ResumeLayout(false);
            this.grpChargecalculation.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdMFIChargeCalculation)).EndInit();
            this.grpGeneralledger.ResumeLayout(false);
            this.grpAmountDetails.ResumeLayout(false);
            this.grpOptions.ResumeLayout(false);
            this.grpProprateChange.ResumeLayout(false);
            this.grpProprateChange.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// The order of steps matters here. PreLoadData and the combo fills run before the rate is
        /// loaded, because PopulateForm, PopulateFees and PopulateTaxes select values in combos
        /// whose data sources must already be bound.
        /// </summary>
        private void EditMultipleItemFixedRateDetails_Load(object sender, System.EventArgs e)
        {
            this.lcgRateTypeID.TabStop = false;
            // The caller must set ELDATOProperty to a NordabexRate before the form loads; that
            // rate's FormMode picks the branch below.
            objRate = (NordabexRate)this.ELDATOProperty;
            objFormRate = new FormNordabexRate();
            objFormRateBase = new FormNordabexRateBase();
            objFormRateFlat = new FormRateFlat();
            objRateBase = new NordabexRateBase();
            objRateFlat = new RateFlat();
            // FormMode is copied to the helper form objects as a string and to the entities as an
            // int, so every object agrees with the rate.
            objFormRate.FormMode = ((int)objRate.FormMode).ToString();
            objFormRateFlat.FormMode = ((int)objRate.FormMode).ToString();
            objFormRateBase.FormMode = objFormRate.FormMode;
            objRateBase.FormMode = objRate.FormMode;
            objRateFlat.FormMode = objRate.FormMode;
            
            PreLoadData();
            PopulateCombos(intCompanyId.ToString());
            // Preselects rate type 2. The service and bill-period handlers reload surcharges only
            // while this combo has a value.
            lcgRateTypeID.ComboBoxSelectedValue = 2;
            PopulateGlCombo();
            
            // Fetches the first surcharge list once. The service and bill-period handlers fetch it
            // again with the selected company, service and bill period.
            DataTable dbSurcharge = RemoteObjects.Invoke((NORDABEX.UMS.Interfaces.IRatesUtils objRateUtilsPop) =>
            {
                return objRateUtilsPop.PrepopulateSurchargeRate2(0, 0, 0);
            });
            
            PopulateSurCharge(dbSurcharge);
            
            // The prorate choices come from table index 2 of this dataset; see
            // PopulateProrateTypes.
            DataSet dsProrate = RemoteObjects.Invoke((NORDABEX.UMS.Interfaces.IRatesUtils objRateUtilsPop) =>
            {
                return objRateUtilsPop.PrePopulateRateEstimate(true);
            });

            PopulateProrateTypes(dsProrate);
            // Three paths: new with CloneRateID above zero copies another rate, new without it
            // starts empty, and edit fetches this rate. Any other mode also starts empty.
            if (objRate.FormMode == intFormModeNew)
            {
                // this block if for clone
                if (objRate.CloneRateID > 0)
                {
                    // Clone path: fetches the source rate by CloneRateID and loads it through the
                    // same steps as the edit branch below.
                    DataSet dsRate = RemoteObjects.Invoke((NORDABEX.UMS.Interfaces.IRates objRates) =>
                    {
                        return objRates.FetchMultipleFixedItemRate(objRate.CloneRateID, NORDABEXInit.HideOldRateTiers);
                    });

                    // Clear all core ids before cloning.

                    CloneRateHelper.ClearCoreIDs(dsRate);

                    objFormatter.CloneDatasetToEntity(dsRate.Tables["tblRateDetail"], objFormRate, objRate);
                    objFormatter.CloneDatasetToEntity(dsRate.Tables["tblRateBase"], objFormRateBase, objRateBase);
                    objFormatter.CloneDatasetToEntity(dsRate.Tables["tblProrateEstimation"], objFormRate, objRate);
                    objFormatter.PopulateForm(objFormRate, this);
                    // Any non-zero RateChangeMethodID checks the box; the OK path writes the box
                    // back as 1 or 0.
                    chkProrateChange.Checked = (objRate.RateChangeMethodID != 0);
                    objFormatter.PopulateForm(objFormRateBase, this);
                    PopulateFees(dsRate.Tables["tblRateSLIP"]);
                    PopulateTaxes(dsRate.Tables["tblRateTax"]);
                    PopulateRatePhase(dsRate.Tables["tblRatePhase"]);

                    // The fetched tier table replaces the empty dtbRateDetail and later becomes
                    // the grid's data source; a LocalRow column is added to it first.
                    dtbRateDetail = dsRate.Tables["tblRateTier"];

                    dtbRateDetail.Columns.Add("LocalRow");
                    DataTable dtbSeas = RemoteObjects.Invoke((NORDABEX.UMS.Interfaces.IRates objRates) =>
                    {
                        return objRates.FetchSeasonalRate(objRate.CloneRateID);
                    });
                    // The seasonal table is renamed and its ids are cleared the same way as the
                    // main dataset, so the copy and the rate being created stay consistent.
                    dtbSeas.TableName = "SeasonalRate";
                    CloneRateHelper.ClearCoreIDs(dtbSeas);

                    DataSet dsX = new DataSet();
                    dsX.Tables.Add(dtbSeas);

                    // Wrapped in a new DataSet because the OK path serializes SeasonalRate with
                    // DataSet.GetXml.
                    SeasonalRate = dsX;
                }
                else
                {
                    // New rate with no source: the empty table gets its columns from
                    // FormRateDetail's properties, so ApplyMFIGridStyle and later added rows can
                    // find their columns.
                    FormRateDetail objFormRateDetail = new FormRateDetail();

                    objFormatter.CreateDataTableFromProperty(objFormRateDetail, dtbRateDetail);
                }
            }
            else if (objRate.FormMode == intFormModeEdit)
            {
                try
                {
                    // Edit path: fetches this rate by RateID and fills the form, fees, taxes,
                    // phases, tiers and seasonal data in the same order as the clone path.
                    DataSet dsRate = RemoteObjects.Invoke((NORDABEX.UMS.Interfaces.IRates objRates) =>
                    {
                        return objRates.FetchMultipleFixedItemRate(objRate.RateID, NORDABEXInit.HideOldRateTiers);
                    });

                    objFormatter.CloneDatasetToEntity(dsRate.Tables["tblRateDetail"], objFormRate, objRate);
                    objFormatter.CloneDatasetToEntity(dsRate.Tables["tblRateBase"], objFormRateBase, objRateBase);
                    objFormatter.CloneDatasetToEntity(dsRate.Tables["tblProrateEstimation"], objFormRate, objRate);
                    objFormatter.PopulateForm(objFormRate, this);
                    chkProrateChange.Checked = (objRate.RateChangeMethodID != 0);
                    objFormatter.PopulateForm(objFormRateBase, this);
                    PopulateFees(dsRate.Tables["tblRateSLIP"]);
                    PopulateTaxes(dsRate.Tables["tblRateTax"]);
                    PopulateRatePhase(dsRate.Tables["tblRatePhase"]);

                    dtbRateDetail = dsRate.Tables["tblRateTier"];

                    dtbRateDetail.Columns.Add("LocalRow");
                    DataTable dtbSeas = RemoteObjects.Invoke((NORDABEX.UMS.Interfaces.IRates objRates) =>
                    {
                        return objRates.FetchSeasonalRate( objRate.RateID);
                    });
                    DataSet dsX = new DataSet();
                    dsX.Tables.Add(dtbSeas);

                    SeasonalRate = dsX;
                    // disable controls in edit mode
                    lcgServiceID.ComboBoxEnabled = false;
                    // Locking the service combo matters because its change handler clears every
                    // charge row. Both the service and rate code controls are then taken out of
                    // the tab order.
                    ltgRateCode.TextBoxEnabled = true;
                    lcgServiceID.TabStop = false;
                    ltgRateCode.TabStop = false;
                }
                catch (FacadeException fe)
                {
                    // A fetch failure is only reported; Load carries on with whatever
                    // dtbRateDetail holds.
                    MessageBox.Show(this, fe.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.General), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
                FormRateDetail objFormRateDetail = new FormRateDetail();

                objFormatter.CreateDataTableFromProperty(objFormRateDetail, dtbRateDetail);
            }

            // The style is applied only after dtbRateDetail holds its final table, because its
            // MappingName comes from that table's name and it retypes that table's EffectiveDate
            // column.
            ApplyMFIGridStyle();

            // Setting DataSource to null first makes the grid drop its old binding before the
            // table is bound again. The add, edit and delete paths use the same pattern.
            grdMFIChargeCalculation.DataSource = null;
            grdMFIChargeCalculation.DataSource = dtbRateDetail;
            Globalization.GetCaptions(this);

            // Because && binds tighter than ||, this locks the tax, fee, discount and surcharge
            // combos whenever FormMode is 4, except when PermissionID is 3 and objRate is not in
            // edit mode. For example, FormMode 4 with PermissionID 5 locks them, FormMode 4 with
            // PermissionID 3 locks them only for an edited rate, and any other FormMode leaves
            // them enabled.
            if (objRate.FormMode == intFormModeEdit && this.FormMode == 4 && this.PermissionID == 3
                || this.PermissionID != 3 && this.FormMode == 4)
            {
                lcgCity.ComboBoxEnabled = false;
                lcgCounty.ComboBoxEnabled = false;
                lcgDiscountID.ComboBoxEnabled = false;
                lcgFederal.ComboBoxEnabled = false;
                lcgInterestCode.ComboBoxEnabled = false;
                lcgLienCode.ComboBoxEnabled = false;
                lcgOther.ComboBoxEnabled = false;
                lcgPenaltyCode.ComboBoxEnabled = false;
                lcgShutoffCode.ComboBoxEnabled = false;
                lcgState.ComboBoxEnabled = false;
                lcgSurchargeID.ComboBoxEnabled = false;
            }
            // Brings the credit checkbox's visibility in line with the in-advance box as it stands
            // after loading, whichever path set it.
            SetIsCreditedOnFinalBillVisibility();
        }

        /// <summary>
        /// Copies the grid's current row into a FormRateDetail, opens EditMultipleFixedItem on it
        /// in edit mode, and writes the result back through PopulateMFIChargeCalculationGrid. The
        /// dialog also receives the service id and the whole detail table.
        /// </summary>
        private void tbgAddEditDelete_EditClicked()
        {
            try
            {
                FormRateDetail objFormMFIItem = new FormRateDetail();
                FormNavigatorClass objNavigatorClass = new FormNavigatorClass();
                EditMultipleFixedItem frmEditMFIItem = new EditMultipleFixedItem();
                objFormatter.CloneGridToFormProperty(grdMFIChargeCalculation, objFormMFIItem);
                objFormMFIItem.FormMode = intFormModeEdit.ToString();
                frmEditMFIItem.ELDATOProperty = objFormMFIItem;
                frmEditMFIItem.ServiceId = Convert.ToInt32(lcgServiceID.ComboBoxSelectedValue);
                frmEditMFIItem.RateDetails = dtbRateDetail;
                // Only a Cancel result leaves the grid, the dirty flag and the OK button
                // untouched.
                if (objNavigatorClass.ShowChildForm(frmEditMFIItem, this) == DialogResult.Cancel)
                {
                    return;
                }
                PopulateMFIChargeCalculationGrid(objFormMFIItem, false);
                grdMFIChargeCalculation.Refresh();
                // Marks the form as changed and enables OK, so the edited row can be saved.
                blnTextChanged = true;
                ocgRateBase.OKBtnEnabled = true;
            }
            catch (FacadeException fe)
            {
                MessageBox.Show(this, fe.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception e)
            {
                MessageBox.Show(this, CustomMessage.Get(e, ErrorType.General), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Acts only when a row is selected and the button group has set deleteStatus to true. The
        /// flag is reset to false after both outcomes, so the next click starts fresh.
        /// </summary>
        private void tbgAddEditDelete_DeleteClicked()
        {
            try
            {
                if (grdMFIChargeCalculation.CurrentRowIndex >= 0 && tbgAddEditDelete.deleteStatus == true)
                {
                    // At least one charge row must remain. With two rows, the first delete is
                    // allowed and the second is refused with the NotOnlyDetail message.
                    if (dtbRateDetail.Rows.Count == 1)
                    {
                        MessageBox.Show(Globalization.GetMessage(((int)ClientExceptionName.NotOnlyDetail).ToString()), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        tbgAddEditDelete.deleteStatus = false;
                    }
                    else
                    {
                        // DeleteRow decides whether the row goes. The keys are read from the row
                        // before RemoveAt, because the row's values are no longer reachable once
                        // it is removed.
                        if (objFormatter.DeleteRow(dtbRateDetail, grdMFIChargeCalculation, 3))
                        {
                            // The grid's current row index is used directly as the table index;
                            // this relies on sorting being turned off in ApplyMFIGridStyle, so the
                            // grid shows rows in table order.
                            int index = grdMFIChargeCalculation.CurrentRowIndex;
                            // Builds the delete key. Version_No must hold a byte array, because it
                            // is cast and base64-encoded in the same way PopulateFees encodes fee
                            // versions.
                            string deletekeys = dtbRateDetail.Rows[index]["RateDetailID"].ToString() + 'ß' + Convert.ToBase64String((byte[])dtbRateDetail.Rows[index]["Version_No"]) + 'ß' + NORDABEXInit.UserIDNo.ToString();
                            arlDelList.Add(deletekeys);
                            dtbRateDetail.Rows.RemoveAt(index);
                        }
                        tbgAddEditDelete.deleteStatus = false;
                        blnTextChanged = true;
                        ocgRateBase.NordabexOKBtn.Enabled = true;
                        grdMFIChargeCalculation.DataSource = null;
                        grdMFIChargeCalculation.DataSource = dtbRateDetail;                
                        grdMFIChargeCalculation.Refresh();
                    }
                }
            }
            catch (FacadeException fe)
            {
                MessageBox.Show(this, fe.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception e)
            {
                MessageBox.Show(this, CustomMessage.Get(e, ErrorType.General), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Saves only after ValidateData passes. Form values are copied into the entities first;
        /// then PrimeServiceID, the proration flag, taxes, fees, phases and detail rows are set,
        /// because GetXML captures each entity's state at the moment it is called.
        /// </summary>
        private void ocgRateBase_OKClicked()
        {
            if (ValidateData())
            {
                try
                {
                    // Refuses to save with no charge rows, for example after a service change has
                    // cleared the table.
                    if (dtbRateDetail.Rows.Count == 0)
                    {
                        MessageBox.Show(Globalization.GetMessage(((int)ClientExceptionName.NotOnlyDetail).ToString()), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    else
                    {
                        objFormatter.CloneFormToEntity(this, objFormRate, objRate);
                        objRate.UserAltered = intUserId;
                        objFormatter.CloneFormToEntity(this, objFormRateBase, objRateBase);
                        objRateBase.UserAltered = intUserId;

                        // When the primary-service combo is disabled (bill date other than 2), the
                        // rate's own service is stored as its primary service. Otherwise the
                        // separately chosen primary service is stored.
                        if (!lcgPrimeServiceID.ComboBoxEnabled)
                        {
                            objRate.PrimeServiceID = (int)lcgServiceID.ComboBoxSelectedValue;
                        }
                        else
                        {
                            objRate.PrimeServiceID = (int)lcgPrimeServiceID.ComboBoxSelectedValue;
                        }
                        // Converts the checkbox to 1 or 0; Load reads any non-zero value back as
                        // checked.
                        objRate.RateChangeMethodID = Convert.ToInt16(chkProrateChange.Checked ? 1 : 0);
                        RateTax[] arrRateTax = GetTaxes();

                        RateSLIP[] arrRateFee = GetFees();

                        objRatePhase = GetRatePhase();
                        // Fills objRateDetails from the grid rows. It must run before
                        // GetXML(objRateDetails) below.
                        GetMinTierDetail();

                        // BaseUsageCCMID is set to 1 on every save from this form.
                        objRateBase.BaseUsageCCMID = 1;
                        // A new rate and its base record get the current time, and the base record
                        // is marked for insert.
                        if (objRate.FormMode == intFormModeNew)
                        {
                            objRate.DateAltered = DateTime.Now;
                            objRateBase.DateAltered = DateTime.Now;
                            objRateBase.FormMode = intFormModeNew;
                        }

                        // Turns the collected delete keys into a string array for serialization;
                        // only the edit call receives them.
                        string[] DeletedRateSLIPs = (string[])arlDelList.ToArray(typeof(string));

                        string RateXML = objFormatter.GetXML(objRate);
                        // A -1 GL code id is sent as 0.
                        if (objRateBase.BaseGLCodeID == -1) objRateBase.BaseGLCodeID = 0;
                        string RateBaseXML = objFormatter.GetXML(objRateBase);
                        string RatePhaseXML = objFormatter.GetXML(objRatePhase);
                        string RateTaxXML = objFormatter.GetXML(arrRateTax);
                        string RateFeeXML = objFormatter.GetXML(arrRateFee);
                        string RateDetailXML = objFormatter.GetXML(objRateDetails);
                        string DeletedRateSLIPXML = objFormatter.GetXML(DeletedRateSLIPs);

                        // for saving Seasonal Item Chargecalculation
                        string RateSeasonalXML = SeasonalRate.GetXml();

                        // New rates go to CreateMultipleFixedItemRate, which takes no delete list;
                        // any other mode calls EditMultipleFixedItemRate with the deleted keys.
                        // The two calls take their XML arguments in different orders.
                        if (objRate.FormMode == intFormModeNew)
                        {
                            RemoteObjects.Invoke((NORDABEX.UMS.Interfaces.IRates objRates) =>
                            {
                                objRates.CreateMultipleFixedItemRate(RateXML, RateFeeXML, RatePhaseXML, RateTaxXML, RateDetailXML, RateBaseXML, RateSeasonalXML);
                            });
                        }
                        else
                        {
                            objRateBase.DateAltered = DateTime.Now;

                            RemoteObjects.Invoke((NORDABEX.UMS.Interfaces.IRates objRates) =>
                            {
                                objRates.EditMultipleFixedItemRate(RateXML, RateFeeXML, DeletedRateSLIPXML,
                                RateTaxXML, RateDetailXML, RateBaseXML, RatePhaseXML, RateSeasonalXML);
                            });
                        }
                        // Close is reached only when the remote call did not throw; clearing
                        // blnTextChanged first marks the form as clean.
                        blnTextChanged = false;
                        this.Close();
                    }
                }
                catch (FacadeException fe)
                {
                    // Server-side failures are turned into a message with eprBase and the form, so
                    // errors can be tied to controls; other exceptions get the generic data-error
                    // message.
                    MessageBox.Show(this, CustomMessage.Get(fe, eprBase, this), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                catch (Exception e)
                {
                    MessageBox.Show(this, CustomMessage.Get(e, ErrorType.Data), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
                // Validation failures have already been marked on the controls through eprBase;
                // this only shows the summary message.
                MessageBox.Show(this, CustomMessage.Get(ErrorType.Validation), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Collects control errors through a new Validator bound to eprBase. It returns true only
        /// when the validator, ValidateRateData and the min/max check all pass. Because &amp;&amp;
        /// short-circuits, ValidateRateData is skipped when the validator has already failed.
        /// </summary>
        private bool ValidateData()
        {
            bool blnMinMaxExists = true;

            try
            {
                objValidator = new Validator(eprBase);
                objValidator.IsValid(lcgServiceID, ValidMethods.Required);
                objValidator.IsValid(lcgRateTypeID, ValidMethods.Required);
                objValidator.IsValid(ltgRateCode, ValidMethods.Required);
                objValidator.IsValid(ltgRate, ValidMethods.Required);
                objValidator.IsValid(lcgBillPeriodID, ValidMethods.Required);
                // Clears any max-amount error left from an earlier OK click, because the check
                // below only ever sets that error.
                objValidator.SetError(ltgMaxAmount, string.Empty);

                // The primary service is required only while the bill-date handler has enabled its
                // combo.
                if (lcgPrimeServiceID.ComboBoxEnabled)
                {
                    objValidator.IsValid(lcgPrimeServiceID, ValidMethods.Required);
                }

                // The GL code group is required only when the accounting interface is licensed,
                // not expired and GL is required to post. PreLoadData uses the same condition to
                // mark the combo mandatory.
                if (NORDABEXInit.AccountingInterface.IsLicensed && !NORDABEXInit.AccountingInterface.IsExpired && NORDABEXInit.WillRequireGLToPost)
                {
                    objValidator.IsValid(lcgBaseGLCodeID, ValidMethods.Required);
                }

                // A filled amount is checked against the "15,2" format, which matches the
                // controls' Precision of 15 and Scale of 2. An empty amount fails the required
                // check instead.
                if (ltgMinAmount.TextBoxText.Trim().Length > 0)
                    objValidator.IsValidDecimalFormat(ltgMinAmount, "15,2");
                else
                    objValidator.IsValid(ltgMinAmount, ValidMethods.Required);


                if (ltgMaxAmount.TextBoxText.Trim().Length > 0)
                    objValidator.IsValidDecimalFormat(ltgMaxAmount, "15,2");
                else
                    objValidator.IsValid(ltgMaxAmount, ValidMethods.Required);

                // TryParse uses currency style in the current culture and leaves 0 when parsing
                // fails, so an unparseable maximum skips the comparison; the format check above
                // has already reported it.
                if (ltgMaxAmount.TextBoxText.Trim().Length > 0 && ltgMinAmount.TextBoxText.Trim().Length > 0)
                {
                    decimal decMinAmount;
                    decimal decMaxAmount;

                    decimal.TryParse(ltgMinAmount.TextBoxText, System.Globalization.NumberStyles.Currency, System.Globalization.CultureInfo.CurrentCulture, out decMinAmount);
                    decimal.TryParse(ltgMaxAmount.TextBoxText, System.Globalization.NumberStyles.Currency, System.Globalization.CultureInfo.CurrentCulture, out decMaxAmount);

                    // For example, a minimum of 10.00 with a maximum of 5.00 puts an error on the
                    // maximum and fails validation. A maximum of 0.00 skips the comparison, so a
                    // minimum of 10.00 passes.
                    if (decMaxAmount > 0 && decMinAmount > decMaxAmount)
                    {
                        objValidator.SetError(ltgMaxAmount, CustomMessage.Get(Globalization.GetMessage(ClientExceptionName.MaxTax),
                            ltgMaxAmount.LabelText.TrimEnd(new Char[] { ':' }), ltgMinAmount.LabelText.TrimEnd(new Char[] { ':' })));
                        blnMinMaxExists = false;
                    }
                }
            }
            catch (FacadeException fe)
            {
                MessageBox.Show(this, CustomMessage.Get((Exception)fe), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception e)
            {
                MessageBox.Show(this, CustomMessage.Get(e, ErrorType.General), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return objValidator.ValidationStatus && ValidateRateData() && blnMinMaxExists;
        }

        /// <summary>
        /// Builds the grid's only table style. Id, type, item id and DateAltered columns are hidden
        /// by giving them width 0, charge per item is shown with 8 decimals, and the table's
        /// EffectiveDate column is retyped to DateTime so the date column style can render it.
        /// </summary>
        private void ApplyMFIGridStyle()
        {
            DataGridTableStyle tableStyle = new DataGridTableStyle();
            tableStyle.MappingName = dtbRateDetail.TableName;
            tableStyle.RowHeadersVisible = false;

            DataGridColumnStyle RateDetailID = new DataGridIntegerColumn();
            RateDetailID.MappingName = "RateDetailID";
            RateDetailID.HeaderText = "RateDetailID";
            RateDetailID.NullText = "";
            RateDetailID.Width = 0;
            tableStyle.GridColumnStyles.Add(RateDetailID);

            DataGridColumnStyle RDTypeID = new DataGridIntegerColumn();
            RDTypeID.MappingName = "RDTypeID";
            RDTypeID.HeaderText = "RDTypeID";
            RDTypeID.NullText = "";
            RDTypeID.Width = 0;
            tableStyle.GridColumnStyles.Add(RDTypeID);

            DataGridColumnStyle MFItemCode = new DataGridStringColumn();
            MFItemCode.MappingName = "MFItemCode";
            MFItemCode.HeaderText = "Item";
            MFItemCode.NullText = "";
            MFItemCode.Width = 130;
            tableStyle.GridColumnStyles.Add(MFItemCode);

            DataGridColumnStyle MFItemID = new DataGridIntegerColumn();
            MFItemID.MappingName = "MFItemID";
            MFItemID.HeaderText = "MFItemID";
            MFItemID.NullText = "";
            MFItemID.Width = 0;
            tableStyle.GridColumnStyles.Add(MFItemID);

            DataGridCurrencyColumn CostPerUnit = new DataGridCurrencyColumn();
            CostPerUnit.MappingName = "CostPerUnit";
            CostPerUnit.HeaderText = "Charge Per Item ";
            CostPerUnit.NullText = "";
            CostPerUnit.Width = 120;
            CostPerUnit.CurrencyDecimalDigits = 8;
            tableStyle.GridColumnStyles.Add(CostPerUnit);

            DataGridColumnStyle EffectiveDate = new DataGridDateTimeColumn();
            EffectiveDate.MappingName = "EffectiveDate";
            EffectiveDate.HeaderText = "Effective Date";
            EffectiveDate.NullText = "";
            EffectiveDate.Width = 130;
            dtbRateDetail.Columns["EffectiveDate"].DataType = typeof(System.DateTime);
            tableStyle.GridColumnStyles.Add(EffectiveDate);

            DataGridColumnStyle DateAltered = new DataGridDateTimeColumn();
            DateAltered.MappingName = "DateAltered";
            DateAltered.HeaderText = "DateAltered";
            DateAltered.NullText = "";
            DateAltered.Width = 0;
            tableStyle.GridColumnStyles.Add(DateAltered);

            //Add Table Default in to DataGrid Table Styles

            this.grdMFIChargeCalculation.TableStyles.Add(tableStyle);
            // Index 0 is the style added just above, since this method is called once, from Load.
            // Turning sorting off keeps grid row indexes equal to table row indexes, which the
            // delete path relies on.
            grdMFIChargeCalculation.TableStyles[0].AllowSorting = false;


        }

        /// <summary>
        /// Hands the item to AddRowToDataTable with a mode taken from the item's FormMode, or edit
        /// mode when isCloning is true; both callers in this class pass false. It then rebinds the
        /// grid so the change shows.
        /// </summary>
        private void PopulateMFIChargeCalculationGrid(object intProperty, bool isCloning)
        {
            try
            {
                FormRateDetail objFormMFIItem = (FormRateDetail)intProperty;
                objFormatter.AddRowToDataTable(objFormMFIItem, dtbRateDetail, grdMFIChargeCalculation, (isCloning ? intFormModeEdit : Convert.ToInt32(objFormMFIItem.FormMode)));
                grdMFIChargeCalculation.DataSource = null;
                grdMFIChargeCalculation.DataSource = dtbRateDetail;
                grdMFIChargeCalculation.Refresh();
            }
            catch (FacadeException fe)
            {
                MessageBox.Show(this, fe.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception e)
            {
                MessageBox.Show(this, CustomMessage.Get(e, ErrorType.General), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Opens EditMultipleFixedItem for a new item, but only once a service is chosen, because
        /// the dialog is built for that service id. It also receives the current detail table.
        /// </summary>
        private void tbgAddEditDelete_AddClicked()
        {
            try
            {
                if (ServiceSelected())
                {
                    FormRateDetail objFormMFIItem = new FormRateDetail();
                    FormNavigatorClass objNavigatorClass = new FormNavigatorClass();
                    EditMultipleFixedItem frmEditMFIItem = new EditMultipleFixedItem(Convert.ToInt32(lcgServiceID.ComboBoxSelectedValue));

                    objFormMFIItem.FormMode = intFormModeNew.ToString();

                    frmEditMFIItem.ELDATOProperty = objFormMFIItem;
                    frmEditMFIItem.ServiceId = Convert.ToInt32(lcgServiceID.ComboBoxSelectedValue);
                    frmEditMFIItem.RateDetails = dtbRateDetail;

                    if (objNavigatorClass.ShowChildForm(frmEditMFIItem, this) == DialogResult.Cancel)
                    {
                        return;
                    }
                    // FormMode is set to new again after the dialog returns, so the row is added
                    // as new whatever the dialog left in the object.
                    objFormMFIItem.FormMode = intFormModeNew.ToString();
                    PopulateMFIChargeCalculationGrid(objFormMFIItem, false);
                    blnTextChanged = true;
                    ocgRateBase.OKBtnEnabled = true;
                }
            }
            catch (FacadeException fe)
            {
                MessageBox.Show(this, fe.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception e)
            {
                MessageBox.Show(this, CustomMessage.Get(e, ErrorType.General), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Uses a fresh Validator each call, so only the service check counts; any error shows on
        /// lcgServiceID through eprBase.
        /// </summary>
        private bool ServiceSelected()
        {
            objValidator = new Validator(eprBase);
            objValidator.IsValid(lcgServiceID, ValidMethods.Required);	

            return objValidator.ValidationStatus;
        }

        /// <summary>
        /// Saves through the same OK handler the button uses, then closes. Exceptions the handler
        /// does not catch itself are shown with the data-error message.
        /// </summary>
        protected override void SaveToDB()
        {
            try
            {
                ocgRateBase_OKClicked();
                this.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.Data), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// One PrepopulateMFIRate call supplies three tables: BillDate for the metered-service
        /// combo, PrimaryService for the primary-service combo, and ConsumptionCode for the GL code
        /// group.
        /// </summary>
        private void PopulateGlCombo()
        {
            try
            {
                DataSet dsConsumptionCode = RemoteObjects.Invoke((NORDABEX.UMS.Interfaces.IRatesUtils objRatesUtils) =>
                {
                    return objRatesUtils.PrepopulateMFIRate(intCompanyId);
                });

                DataTable dtbConsumptionCodes = dsConsumptionCode.Tables["ConsumptionCode"];

                lcgBillDateID.ComboBoxDisplayMember = "BillDateDesc";
                lcgBillDateID.ComboBoxValueMember = "BillDateID";
                lcgBillDateID.ComboBoxDataSource = dsConsumptionCode.Tables["BillDate"];

                lcgPrimeServiceID.ComboBoxDisplayMember = "Service";
                lcgPrimeServiceID.ComboBoxValueMember = "ServiceID";
                lcgPrimeServiceID.ComboBoxDataSource = dsConsumptionCode.Tables["PrimaryService"];


                // The GL combo is bound to a copy of the table with a blank row, and no item is
                // selected.
                lcgBaseGLCodeID.AddBlankRow = true;
                lcgBaseGLCodeID.Bind(dtbConsumptionCodes.Copy(), "GLCode", "GLCodeID", "GLCodeDesc");
                lcgBaseGLCodeID.ComboBoxSelectedIndex = -1;
            }
            catch (FacadeException fe)
            {
                MessageBox.Show(this, fe.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception e)
            {
                MessageBox.Show(this, CustomMessage.Get(e, ErrorType.General), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Builds one RateDetail per grid row through a FormRateDetail and gives each detail
        /// RDTypeID 3 and the current user.
        /// </summary>
        private void GetMinTierDetail()
        {
            objRateDetails = new RateDetail[dtbRateDetail.Rows.Count];
            objFormRateDetails = new FormRateDetail[dtbRateDetail.Rows.Count];


            for (int intRow = 0; intRow < dtbRateDetail.Rows.Count; intRow++)
            {
                objRateDetails[intRow] = new RateDetail();
                objFormRateDetails[intRow] = new FormRateDetail();
                objFormatter.CloneDatasetToFormProperty(dtbRateDetail, objFormRateDetails[intRow], intRow);
                objFormatter.CloneFormPropertyToEntity(objFormRateDetails[intRow], objRateDetails[intRow]);
                objRateDetails[intRow].RDTypeID = 3;
                objRateDetails[intRow].UserAltered = intUserId;
                // For a new rate every row is marked new with today's date. In edit mode, a row
                // whose RateDetailID is 0 is marked new, while a row with RateDetailID 57 takes
                // the rate's edit mode.
                if (objRate.FormMode == intFormModeNew || objRateDetails[intRow].RateDetailID == 0)
                {
                    objRateDetails[intRow].FormMode = intFormModeNew;
                    objRateDetails[intRow].DateAltered = DateTime.Today;
                }
                else
                {
                    objRateDetails[intRow].FormMode = objRate.FormMode;
                }
            }
        }

        /// <summary>
        /// Builds the fee list for saving, reusing loaded fees by type through GetRateSLIP.
        /// </summary>
        private RateSLIP[] GetFees()
        {
            ArrayList arlRateFees = new ArrayList();
            RateSLIP objRateFee = null;

            // A fee is included only when the company calculates that fee type and its combo has a
            // selection. A loaded fee whose combo is now empty is left out of the array.
            if (CompanyTaxAndFees.WillCalcInterest && lcgInterestCode.ComboBoxSelectedValue != null)
            {
                objRateFee = GetRateSLIP(SLIPType.Interest);
                objRateFee.SLIPCodeID = Convert.ToInt32(lcgInterestCode.ComboBoxSelectedValue);
                arlRateFees.Add(objRateFee);
            }
            if (CompanyTaxAndFees.WillCalcLien && lcgLienCode.ComboBoxSelectedValue != null)
            {
                objRateFee = GetRateSLIP(SLIPType.Lien);
                objRateFee.SLIPCodeID = Convert.ToInt32(lcgLienCode.ComboBoxSelectedValue);
                arlRateFees.Add(objRateFee);
            }
            if (CompanyTaxAndFees.WillCalcPenalty && lcgPenaltyCode.ComboBoxSelectedValue != null)
            {
                objRateFee = GetRateSLIP(SLIPType.Penalty);
                objRateFee.SLIPCodeID = Convert.ToInt32(lcgPenaltyCode.ComboBoxSelectedValue);
                arlRateFees.Add(objRateFee);
            }
            if (CompanyTaxAndFees.WillCalcShutOff && lcgShutoffCode.ComboBoxSelectedValue != null)
            {
                objRateFee = GetRateSLIP(SLIPType.Shutoff);
                objRateFee.SLIPCodeID = Convert.ToInt32(lcgShutoffCode.ComboBoxSelectedValue);
                arlRateFees.Add(objRateFee);
            }
            // The array follows the order of the checks: interest, lien, penalty, shutoff.
            return (RateSLIP[])arlRateFees.ToArray(typeof(RateSLIP));
        }

        /// <summary>
        /// Returns the loaded fee of the same type, updating its UserAltered in place, so an
        /// existing record keeps its ids and version. Otherwise it returns a new fee for this rate
        /// marked for insert.
        /// </summary>
        private RateSLIP GetRateSLIP(SLIPType enmSLIPType)
        {
            int intSLIPTypeID = (int)enmSLIPType;
            // Searches for Rate Fee object matching with the type. If matches, it will be used.
            if (objRateFeeArr != null)
            {
                foreach (RateSLIP objRateSLIP in objRateFeeArr)
                {
                    if (objRateSLIP.SLIPTypeID == intSLIPTypeID)
                    {
                        objRateSLIP.UserAltered = intUserId;
                        return objRateSLIP;
                    }
                }
            }
            // If no match found new Rate Fee entity will be returned.
            return new RateSLIP()
            {
                FormMode = intFormModeNew,
                RateID = this.objRate.RateID,
                DateAltered = DateTime.Now,
                SLIPTypeID = intSLIPTypeID,
                UserAltered = intUserId
            };
        }

        /// <summary>
        /// Works like GetFees for taxes. Each tax needs its company flag and a selected combo, and
        /// the array order is city, county, federal, other, state.
        /// </summary>
        private RateTax[] GetTaxes()
        {
            ArrayList arlRateTax = new ArrayList();
            RateTax objRateTax = null;

            if (CompanyTaxAndFees.WillCalcCityTax && lcgCity.ComboBoxSelectedValue != null)
            {
                objRateTax = GetRateTax(TaxType.City);
                objRateTax.TaxID = Convert.ToInt32(lcgCity.ComboBoxSelectedValue);
                arlRateTax.Add(objRateTax);
            }
            if (CompanyTaxAndFees.WillCalcCountyTax && lcgCounty.ComboBoxSelectedValue != null)
            {
                objRateTax = GetRateTax(TaxType.County);
                objRateTax.TaxID = Convert.ToInt32(lcgCounty.ComboBoxSelectedValue);
                arlRateTax.Add(objRateTax);
            }
            if (CompanyTaxAndFees.WillCalcFedTax && lcgFederal.ComboBoxSelectedValue != null)
            {
                objRateTax = GetRateTax(TaxType.Federal);
                objRateTax.TaxID = Convert.ToInt32(lcgFederal.ComboBoxSelectedValue);
                arlRateTax.Add(objRateTax);
            }
            if (CompanyTaxAndFees.WillCalcOtherTax && lcgOther.ComboBoxSelectedValue != null)
            {
                objRateTax = GetRateTax(TaxType.Other);
                objRateTax.TaxID = Convert.ToInt32(lcgOther.ComboBoxSelectedValue);
                arlRateTax.Add(objRateTax);
            }
            if (CompanyTaxAndFees.WillCalcStateTax && lcgState.ComboBoxSelectedValue != null)
            {
                objRateTax = GetRateTax(TaxType.State);
                objRateTax.TaxID = Convert.ToInt32(lcgState.ComboBoxSelectedValue);
                arlRateTax.Add(objRateTax);
            }
            return (RateTax[])arlRateTax.ToArray(typeof(RateTax));
        }

        /// <summary>
        /// Compares by TaxTypeID as a byte, because RateTax stores the type that way. A match is
        /// reused and updated in place; otherwise a new tax for this rate is returned, marked for
        /// insert.
        /// </summary>
        private RateTax GetRateTax(TaxType enmTaxType)
        {
            byte byTaxTypeID = Convert.ToByte((int)enmTaxType);
            // Searches for Rate Tax object matching with the type. If matches, it will be used.
            if (objRateTaxArr != null)
            {
                foreach (RateTax objRateTax in objRateTaxArr)
                {
                    if (objRateTax.TaxTypeID == byTaxTypeID)
                    {
                        objRateTax.UserAltered = intUserId;
                        return objRateTax;
                    }
                }
            }
            // If no match found new Rate Tax entity will be returned.
            return new RateTax()
            {
                FormMode = intFormModeNew,
                RateID = this.objRate.RateID,
                DateAltered = DateTime.Now,
                TaxTypeID = byTaxTypeID,
                UserAltered = intUserId
            };
        }

        /// <summary>
        /// Replaces objRateFeeArr with one entity per fetched row, so only these fees can be reused
        /// on save. FormMode and RateID come from objRate, the other values from the row, and
        /// Version_No must be a byte array, which is kept as base64.
        /// </summary>
        private void PopulateFees(DataTable dbFees)
        {
            objRateFeeArr = new RateSLIP[dbFees.Rows.Count];

            for (int intRow = 0; intRow < dbFees.Rows.Count; intRow++)
            {
                objRateFeeArr[intRow] = new RateSLIP();
                objRateFeeArr[intRow].FormMode = objRate.FormMode;
                objRateFeeArr[intRow].DateAltered = Convert.ToDateTime(dbFees.Rows[intRow]["DateAltered"]);
                objRateFeeArr[intRow].RateID = objRate.RateID;
                objRateFeeArr[intRow].RateSLIPID = Convert.ToInt32(dbFees.Rows[intRow]["RateSLIPID"]);
                objRateFeeArr[intRow].SLIPCodeID = Convert.ToInt32(dbFees.Rows[intRow]["SLIPCodeID"]);
                objRateFeeArr[intRow].SLIPTypeID = Convert.ToInt32(dbFees.Rows[intRow]["SLIPTypeID"]);
                objRateFeeArr[intRow].UserAltered = Convert.ToInt32(dbFees.Rows[intRow]["UserAltered"]);
                objRateFeeArr[intRow].Version_No = Convert.ToBase64String((byte[])dbFees.Rows[intRow]["Version_No"]);
                PopulateFeeCombos(objRateFeeArr[intRow]);
            }
        }

        /// <summary>
        /// Selects the fee code in the combo for the fee's type; a type outside the four handled
        /// cases changes no combo.
        /// </summary>
        private void PopulateFeeCombos(RateSLIP objRateFee)
        {
            SLIPType enumSlipType = (SLIPType)Enum.ToObject(typeof(SLIPType), objRateFee.SLIPTypeID);
            switch (enumSlipType)
            {
                case SLIPType.Interest:
                    lcgInterestCode.ComboBoxSelectedValue = objRateFee.SLIPCodeID;
                    break;
                case SLIPType.Lien:
                    lcgLienCode.ComboBoxSelectedValue = objRateFee.SLIPCodeID;
                    break;
                case SLIPType.Penalty:
                    lcgPenaltyCode.ComboBoxSelectedValue = objRateFee.SLIPCodeID;
                    break;
                case SLIPType.Shutoff:
                    lcgShutoffCode.ComboBoxSelectedValue = objRateFee.SLIPCodeID;
                    break;
            }
        }

        /// <summary>
        /// Replaces objRateTaxArr with one entity per fetched tax row, taking FormMode and RateID
        /// from objRate, and selects each tax in its combo.
        /// </summary>
        private void PopulateTaxes(DataTable dbTaxes)
        {
            objRateTaxArr = new RateTax[dbTaxes.Rows.Count];

            for (int intRow = 0; intRow < dbTaxes.Rows.Count; intRow++)
            {
                objRateTaxArr[intRow] = new RateTax();
                objRateTaxArr[intRow].FormMode = objRate.FormMode;
                objRateTaxArr[intRow].DateAltered = Convert.ToDateTime(dbTaxes.Rows[intRow]["DateAltered"]);
                objRateTaxArr[intRow].RateID = objRate.RateID;
                objRateTaxArr[intRow].RateTaxID = Convert.ToInt32(dbTaxes.Rows[intRow]["RateTaxID"]);
                objRateTaxArr[intRow].TaxID = Convert.ToInt32(dbTaxes.Rows[intRow]["TaxID"]);
                objRateTaxArr[intRow].TaxTypeID = Convert.ToByte(dbTaxes.Rows[intRow]["TaxTypeID"]);
                objRateTaxArr[intRow].UserAltered = Convert.ToInt32(dbTaxes.Rows[intRow]["UserAltered"]);
                objRateTaxArr[intRow].Version_No = Convert.ToBase64String((byte[])dbTaxes.Rows[intRow]["Version_No"]);
                PopulateTaxCombos(objRateTaxArr[intRow]);
            }
        }

        /// <summary>
        /// Selects the tax id in the combo for the tax's type; a type outside the five handled
        /// cases changes no combo.
        /// </summary>
        private void PopulateTaxCombos(RateTax objRateTaxs)
        {
            TaxType enumTaxType = (TaxType)Enum.ToObject(typeof(TaxType), objRateTaxs.TaxTypeID);
            switch (enumTaxType)
            {
                case TaxType.City:
                    lcgCity.ComboBoxSelectedValue = objRateTaxs.TaxID;
                    break;
                case TaxType.County:
                    lcgCounty.ComboBoxSelectedValue = objRateTaxs.TaxID;
                    break;
                case TaxType.Federal:
                    lcgFederal.ComboBoxSelectedValue = objRateTaxs.TaxID;
                    break;
                case TaxType.Other:
                    lcgOther.ComboBoxSelectedValue = objRateTaxs.TaxID;
                    break;
                case TaxType.State:
                    lcgState.ComboBoxSelectedValue = objRateTaxs.TaxID;
                    break;
            }
        }

        /// <summary>
        /// Each prorate combo gets its own copy of table index 2. Combos bound to one shared table
        /// would share a CurrencyManager, so choosing in one would move the others.
        /// </summary>
        private void PopulateProrateTypes(DataSet dsProrate)
        {
            try
            {
                lcgProrateFirstID.ComboBoxDisplayMember = "ProrateDesc";
                lcgProrateFirstID.ComboBoxValueMember = "ProrateID";
                lcgProrateFirstID.ComboBoxDataSource = dsProrate.Tables[2].Copy();

                lcgProrateRegularID.ComboBoxDisplayMember = "ProrateDesc";
                lcgProrateRegularID.ComboBoxValueMember = "ProrateID";
                lcgProrateRegularID.ComboBoxDataSource = dsProrate.Tables[2].Copy();

                lcgProrateFinalID.ComboBoxDisplayMember = "ProrateDesc";
                lcgProrateFinalID.ComboBoxValueMember = "ProrateID";
                lcgProrateFinalID.ComboBoxDataSource = dsProrate.Tables[2].Copy();
            }
            catch (FacadeException fe)
            {
                MessageBox.Show(this, fe.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception e)
            {
                MessageBox.Show(this, CustomMessage.Get(e, ErrorType.General), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Always returns exactly three phases, in the order First, Normal, Final. When nothing was
        /// loaded, the field becomes a three-slot array of nulls, so each lookup creates a new
        /// phase.
        /// </summary>
        private RatePhase[] GetRatePhase()
        {
            if (objRatePhase == null)
            {
                objRatePhase = new RatePhase[3];
            }
            RatePhase objRatePhaseItem = null;
            ArrayList arlRatePhase = new ArrayList();

            objRatePhaseItem = GetRatePhase(Phase.First);
            arlRatePhase.Add(objRatePhaseItem);

            objRatePhaseItem = GetRatePhase(Phase.Normal);
            arlRatePhase.Add(objRatePhaseItem);

            objRatePhaseItem = GetRatePhase(Phase.Final);
            arlRatePhase.Add(objRatePhaseItem);

            return (RatePhase[])arlRatePhase.ToArray(typeof(RatePhase));
        }

        /// <summary>
        /// Skips empty slots and reuses the loaded phase with the same PhaseID, updating its
        /// UserAltered in place. Otherwise it returns a new phase for this rate marked for insert.
        /// </summary>
        private RatePhase GetRatePhase(Phase enmPhase)
        {
            foreach (RatePhase obj in objRatePhase)
            {
                if (obj != null && obj.PhaseID == ((int)enmPhase))
                {
                    obj.UserAltered = intUserId;
                    return obj;
                }
            }
            return new RatePhase()
            {
                PhaseID = (int)enmPhase,
                DateAltered = DateTime.Today,
                FormMode = intFormModeNew,
                RateID = this.objRate.RateID,
                UserAltered = intUserId
            };
        }

        /// <summary>
        /// Reads rows 0, 1 and 2 of the fetched phase table into slots 0 to 2, so the table must
        /// have at least three rows. One helper form object is reused, refreshed between rows, and
        /// each entity takes FormMode from objRate.
        /// </summary>
        private void PopulateRatePhase(DataTable dbRatePhase)
        {
            objRatePhase = new RatePhase[3];
            FormRatePhase objRatePhaseForm = new FormRatePhase();

            objRatePhase[0] = new RatePhase();
            objFormatter.CloneDatasetToFormProperty(dbRatePhase, objRatePhaseForm, 0);
            objFormatter.CloneFormPropertyToEntity(objRatePhaseForm, objRatePhase[0]);
            PopulateRatePhase(objRatePhase[0].PhaseID, objRatePhase[0].IsProrate);
            objRatePhase[0].FormMode = objRate.FormMode;

            objRatePhaseForm.Refresh();
            objRatePhase[1] = new RatePhase();
            objFormatter.CloneDatasetToFormProperty(dbRatePhase, objRatePhaseForm, 1);
            objFormatter.CloneFormPropertyToEntity(objRatePhaseForm, objRatePhase[1]);
            PopulateRatePhase(objRatePhase[1].PhaseID, objRatePhase[1].IsProrate);
            objRatePhase[1].FormMode = objRate.FormMode;

            objRatePhaseForm.Refresh();
            objRatePhase[2] = new RatePhase();
            objFormatter.CloneDatasetToFormProperty(dbRatePhase, objRatePhaseForm, 2);
            objFormatter.CloneFormPropertyToEntity(objRatePhaseForm, objRatePhase[2]);
            PopulateRatePhase(objRatePhase[2].PhaseID, objRatePhase[2].IsProrate);
            objRatePhase[2].FormMode = objRate.FormMode;
        }

        private void PopulateRatePhase(int phaseid, bool isProrate)
        {
            Phase enumPhase = (Phase)Enum.ToObject(typeof(Phase), phaseid);
            switch (enumPhase)
            {
                case Phase.First:
                    break;
                case Phase.Normal:
                    break;
                case Phase.Final:
                    break;
            }
        }

        /// <summary>
        /// Double-click opens the editor only when the Edit button is enabled, so a double-click
        /// cannot get past the button's own state.
        /// </summary>
        private void grdMFIChargeCalculation_DoubleClick(object sender, System.EventArgs e)
        {
            try
            {
                if (tbgAddEditDelete.EditBtnEnabled)
                {
                    tbgAddEditDelete_EditClicked();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.General), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// A new service makes the existing charge rows stale, so the bound table is emptied.
        /// Surcharges are then reloaded for the company, service and bill period. Nothing happens
        /// while no rate type is selected.
        /// </summary>
        private void lcgServiceID_CmbBoxSelectedIndexChanged()
        {
            try
            {
                if (lcgRateTypeID.ComboBoxSelectedValue != null)
                {
                    if (grdMFIChargeCalculation.DataSource != null && ((DataTable)grdMFIChargeCalculation.DataSource).Rows.Count > 0)
                    {
                        ((DataTable)grdMFIChargeCalculation.DataSource).Clear();
                    }

                    DataTable dtbSurCharge = RemoteObjects.Invoke((NORDABEX.UMS.Interfaces.IRatesUtils objRateUtils) =>
                    {
                        return objRateUtils.PrepopulateSurchargeRate2(NORDABEXInit.CompanyID, Convert.ToInt32(lcgServiceID.ComboBoxSelectedValue), Convert.ToInt32(lcgBillPeriodID.ComboBoxSelectedValue));
                    });

                    PopulateSurCharge(dtbSurCharge);
                }
            }
            catch (FacadeException fe)
            {
                MessageBox.Show(this, fe.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.General), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Enter in the grid follows the same rule as double-click: it edits only when the Edit
        /// button is enabled.
        /// </summary>
        private void grdMFIChargeCalculation_EnterKeyPress()
        {
            if (tbgAddEditDelete.EditBtnEnabled)
            {
                tbgAddEditDelete_EditClicked();
            }
        }

        /// <summary>
        /// Reloads surcharges for the new bill period without touching the charge rows, unlike the
        /// service handler.
        /// </summary>
        private void lcgBillPeriodID_CmbBoxSelectedIndexChanged()
        {
            if (lcgRateTypeID.ComboBoxSelectedValue != null)
            {
                DataTable dtbSurCharge = RemoteObjects.Invoke((NORDABEX.UMS.Interfaces.IRatesUtils objRateUtils) =>
                {
                    return objRateUtils.PrepopulateSurchargeRate2(NORDABEXInit.CompanyID, Convert.ToInt32(lcgServiceID.ComboBoxSelectedValue), Convert.ToInt32(lcgBillPeriodID.ComboBoxSelectedValue));
                });

                PopulateSurCharge(dtbSurCharge);
            }
        }

        /// <summary>
        /// With advanced accounting, it opens the advanced GL code window and then refreshes the
        /// codes whatever the user did. Otherwise it opens EditGLCodeDetails as a new
        /// charge-related code and refreshes only after OK, unless the dialog's chkIsActive box
        /// exists and is unchecked.
        /// </summary>
        private void btnCodeGroup_Click(object sender, System.EventArgs e)
        {
            try
            {
              if (GetAccountingType() == AccountingType.Advanced)
              {
              ShowAdvancedAccountingEditGLCodeDialog(GLCodeTypeType.Charge);
              RefreshGLCodes();
              }
              else
              {
                  using (CodeLibrary.EditGLCodeDetails objGlCode = new CodeLibrary.EditGLCodeDetails())
                  {
                      ((NordabexBaseForm)objGlCode).FormMode = intFormModeNew;
                      objGlCode.GLType = (int)Enumerations.GLCodeType.ChargeRelated;

                      if (objGlCode.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                      {
                          if (objGlCode.Controls.Find("chkIsActive", true).Length > 0)
                          {
                              if (!((NordabexCheckBox)objGlCode.Controls.Find("chkIsActive", true)[0]).Checked)
                              {
                                  return;
                              }
                          }
                          RefreshGLCodes();
                      }
                  }
              }
            }
            catch (Exception objException)
            {
                MessageBox.Show(this, objException.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Fetches the GL codes again, rebinds the combo, selects the row with the largest GLCodeID
        /// when any exist, and enables OK.
        /// </summary>
        private void RefreshGLCodes()
        {
            DataSet objDataSet = RemoteObjects.Invoke((NORDABEX.UMS.Interfaces.IRatesUtils objRatesUtils) =>
            {
                return objRatesUtils.PrepopulateMFIRate(NORDABEXInit.CompanyID);
            });

            lcgBaseGLCodeID.Bind(objDataSet.Tables["ConsumptionCode"], "GLCode", "GLCodeID", "GLCodeDesc");
            if (objDataSet.Tables["ConsumptionCode"].Rows.Count > 0)
            {
                object max = objDataSet.Tables["ConsumptionCode"].Compute("Max(GLCodeID)", "");
                lcgBaseGLCodeID.ComboBoxSelectedValue = Convert.ToInt32(max);
                lcgBaseGLCodeID.Focus();
            }
            ocgRateBase.OKBtnEnabled = true;
        }

        /// <summary>
        /// Shows the advanced GL code window modally for the given code type; its result is not
        /// read.
        /// </summary>
        private void ShowAdvancedAccountingEditGLCodeDialog(GLCodeTypeType GLCodeType)
        {
            using (var window = new EditAdvancedAccountingGLCodeWindow())
            {
                window.OwnerForm = this;
                var viewModel = new EditAdvancedAccountingGLCodeViewModel(new AdvancedAccountingGLCodeViewModel { GLCodeType = GLCodeType });
                window.DataContext = viewModel;
                window.ShowDialog();
            }
        }

        /// <summary>
        /// Asks the code library for the company's accounting type, using AccessManager.CompanyID.
        /// </summary>
        private AccountingType GetAccountingType()
        {
            return RemoteObjects.Invoke((NORDABEX.UMS.Interfaces.ICodeLibrary objCodeLib) =>
            {
                return objCodeLib.GetAccountingType(AccessManager.CompanyID);
            });
        }
        /// <summary>
        /// Only a change made while the combo has focus marks the form dirty and enables OK, so
        /// selections set by code during loading do not.
        /// </summary>
        private void RateComboBoxSelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (((ComboBox)sender).Focused)
            {
                ocgRateBase.OKBtnEnabled = true;
                blnTextChanged = true;
            }
        }

        /// <summary>
        /// Bill date value 2 enables the primary-service combo and makes it mandatory; any other
        /// value disables it and makes it optional. ValidateData and the OK path follow this
        /// enabled state.
        /// </summary>
        private void lcgBillDateID_CmbBoxSelectedIndexChanged()
        {
            if (lcgBillDateID.ComboBoxSelectedValue != null)
            {
                if ((int)lcgBillDateID.ComboBoxSelectedValue == 2)
                {
                    lcgPrimeServiceID.ComboBoxEnabled = true;
                    lcgPrimeServiceID.IsMandatory = true;
                    lcgPrimeServiceID.IsRequired = true;
                }
                else
                {
                    lcgPrimeServiceID.ComboBoxEnabled = false;
                    lcgPrimeServiceID.IsMandatory = false;
                    lcgPrimeServiceID.IsRequired = false;
                }
            }
        }

        /// <summary>
        /// Keeps the credit-on-final-bill option in step with the in-advance box on every change.
        /// </summary>
        private void chkInAdvance_CheckedChanged(object sender, System.EventArgs e)
        {
            SetIsCreditedOnFinalBillVisibility();
        }

        /// <summary>
        /// The credit checkbox is shown only while items are billed in advance.
        /// </summary>
        private void SetIsCreditedOnFinalBillVisibility()
        {
            chkIsCreditedOnFinalBill.Visible = chkInAdvance.Checked;
        }

        /// <summary>
        /// Load calls this once. Each call adds another subscription to every lookup button and to
        /// the GL combo, so calling it again would run those handlers twice. It also marks the GL
        /// code group mandatory under the same accounting condition that ValidateData checks.
        /// </summary>
        public void PreLoadData()
        {
          lcgBaseGLCodeID.IsMandatory = NORDABEXInit.AccountingInterface.IsLicensed && !NORDABEXInit.AccountingInterface.IsExpired &&
                                        NORDABEXInit.WillRequireGLToPost;

            this.btnDiscount.Click += new EventHandler(DiscountLookUp);
            this.btnPenalty.Click += new EventHandler(PenaltyInterestShutoff);
            this.btnShutoff.Click += new EventHandler(PenaltyInterestShutoff);
            this.btnInterest.Click += new EventHandler(PenaltyInterestShutoff);
            this.btnLien.Click += new EventHandler(LienLookUp);
            this.btnCityTx.Click += new EventHandler(TaxCodesLookUp);
            this.btnCountyTx.Click += new EventHandler(TaxCodesLookUp);
            this.btnStateTx.Click += new EventHandler(TaxCodesLookUp);
            this.btnFedTX.Click += new EventHandler(TaxCodesLookUp);
            this.btnOtherTX.Click += new EventHandler(TaxCodesLookUp);
          lcgBaseGLCodeID.NordabexCombo.SelectedIndexChanged += RateComboBoxSelectedIndexChanged;

          this.btnCodeGroup.Image = NORDABEX.UMS.FWK.UI.Properties.Resources.add_24;
        }
    }
}
