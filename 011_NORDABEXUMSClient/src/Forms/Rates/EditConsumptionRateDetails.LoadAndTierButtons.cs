/*
 * Loads a consumption rate into this editing form and manages its tier grid and measurement-type
 * list. The Load handler reads the rate object handed in through ELDATOProperty. Depending on its
 * FormMode, it blanks the lookups, copies another rate with its IDs cleared, or fetches the rate
 * by its RateID. The fetched tables are fed through the Formatter into paired form-property and
 * entity objects and then onto the controls. The add, edit and delete handlers change
 * dtbRateDetail in place and rebind the grid. Deletions of stored tiers are queued in arlDelList,
 * and each change enables the OK button.
 */
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Controllers.Inventory;
using NORDABEX.UMS.Client.ELDATO.Rates;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Common;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models.Rates;
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.Forms.Rates
{
  public partial class EditConsumptionRateDetails : RateBase
  {
    /// <summary>
    /// Each Form* object holds the string values shown in the controls, and each paired ELDATO
    /// entity holds the typed values. The Formatter copies between the two, for example
    /// CloneFormPropertyToEntity(objFormRateDetail, objRateDetail).
    /// </summary>
    private FormRateDetail objFormRateDetail = new FormRateDetail();
    private NORDABEX.UMS.ELDATO.Rates.RateDetail objRateDetail = new NORDABEX.UMS.ELDATO.Rates.RateDetail();
    private NORDABEX.UMS.Client.ELDATO.Rates.FormNordabexRate objFormRates = new NORDABEX.UMS.Client.ELDATO.Rates.FormNordabexRate();
    private NORDABEX.UMS.ELDATO.Rates.NordabexRate objRatesEldato = new NORDABEX.UMS.ELDATO.Rates.NordabexRate();
    private FormRateAvg objFormRateAvg = new FormRateAvg();
    private NORDABEX.UMS.ELDATO.Rates.RateAvg objRateAvg = new NORDABEX.UMS.ELDATO.Rates.RateAvg();
    private FormRateSLIP objFormRateSLIP = new FormRateSLIP();
    private FormRateTax objFormRateTax = new FormRateTax();
    private FormRateUsage objFormRateUsage = new FormRateUsage();
    private NORDABEX.UMS.ELDATO.Rates.RateUsage objRateUsage = new NORDABEX.UMS.ELDATO.Rates.RateUsage();
    private Formatter objFormatter = new Formatter();
    /// <summary>
    /// The tier table bound to grdChargeCalculation. It starts with columns built from
    /// objRateDetail's properties, and loading an existing or cloned rate replaces it with the
    /// fetched tblRateTier table.
    /// </summary>
    private DataTable dtbRateDetail = new DataTable();
    private DataSet dsConsumptionCombo = new DataSet();
    private bool blnHasMoved = true;
    /// <summary>
    /// Replaced by the fetched multiplier when a rate is loaded or cloned; a clone's RateID is
    /// reset to 0.
    /// </summary>
    private RateTierMultiplier objRateTierMultiplier = new RateTierMultiplier();

    public EditConsumptionRateDetails() {
      InitializeComponent();
     ((NORDABEX.UMS.FWK.UI.Button.ImageButton)btnAddNewMeasurementType).Image = NORDABEX.UMS.FWK.UI.Properties.Resources.add_24;
      // The GL code is mandatory only when the accounting interface is licensed and not expired
      // and posting requires GL codes.
      lcgUsageGLCodeID.IsMandatory = (NORDABEXInit.AccountingInterface.IsLicensed && !NORDABEXInit.AccountingInterface.IsExpired) && NORDABEXInit.WillRequireGLToPost;
      try {
        Globalization.GetCaptions((Form) this);
        RemoteObjects.Invoke((Func<IRatesUtils, DataSet>) (objRateUtils => objRateUtils.PrepopulateConsumptionRate(NORDABEXInit.CompanyID, 1, 2, 4)));

        ldpFinalDateFrom.DatePickerValue = DateTime.Today.AddYears(-1);
        ldpFinalDateTo.DatePickerValue = DateTime.Today;
        ldpRegularDateFrom.DatePickerValue = DateTime.Today.AddYears(-1);
        ldpRegularDateTo.DatePickerValue = DateTime.Today;
        btnDiscount.Click += DiscountLookUp;
        btnPenalty.Click += PenaltyInterestShutoff;
        btnLien.Click += LienLookUp;
        btnShutoff.Click += PenaltyInterestShutoff;
        btnInterest.Click += PenaltyInterestShutoff;
        btnCityTx.Click += TaxCodesLookUp;
        btnCountyTx.Click += TaxCodesLookUp;
        btnStateTx.Click += TaxCodesLookUp;
        btnFedTX.Click += TaxCodesLookUp;
        btnOtherTX.Click += TaxCodesLookUp;
        tbgAddEditDelete.AddBtnVisible = true;
        tbgAddEditDelete.EditBtnVisible = true;
        tbgAddEditDelete.DeleteBtnVisible = true;
      }
      catch (FacadeException cfEx) {
        MessageBox.Show(Owner, cfEx.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
        if (cfEx.ErrorCode == 90017)
          InsufficientData = false;
      }
      // These are set outside the try, so the cancel button and the delete queue exist even when
      // setup failed.
      CancelButton = ocgRateBase.NordabexCancelBtn;
      // Holds one string per stored tier deleted in tbgAddEditDelete_DeleteClicked.
      arlDelList = new ArrayList();
    }

    protected override void Dispose(bool disposing) {
      if (disposing && components != null)
        components.Dispose();
      base.Dispose(disposing);
    }

    /// <summary>
    /// The cast below requires ELDATOProperty to be a NordabexRate; any other object throws and is
    /// reported by the general catch.
    /// </summary>
    private void EditConsumptionRateDetails_Load(object sender, EventArgs e) {
      lcgRoundUsageIncrementID.ComboBoxEnabled = false;
      // The round-to-nearest-unit option is shown and enabled only while stair-step is checked.
      chkIsStairStep.CheckedChanged += (s, ev) => {
        chkRoundToNearUnit.Enabled = chkIsStairStep.Checked;
        chkRoundToNearUnit.Visible = chkIsStairStep.Checked;
      };
      Globalization.GetCaptions((Form)this);
      try {
        objRatesEldato = (NORDABEX.UMS.ELDATO.Rates.NordabexRate)ELDATOProperty;
        objFormRates.FormMode = objRatesEldato.FormMode.ToString();
        PopulateCombos(NORDABEXInit.CompanyID.ToString());
        ltgMaxAmount.TextBoxText = decimal.Zero.ToString("c");
        PopulateCombos();
        DataTable dtSurchargeRate = RemoteObjects.Invoke((Func<IRatesUtils, DataTable>) (objRateUtils => objRateUtils.PrepopulateSurchargeRate2(0, 0, 0)));
        PopulateSurCharge(dtSurchargeRate);
        lcgRateTypeID.ComboBoxSelectedValue = "3";
        // Builds dtbRateDetail's columns from objRateDetail; modes that fetch tiers replace this
        // table below.
        objFormatter.CreateDataTableFromProperty(objRateDetail, dtbRateDetail);
        ((Control)btnRateUsageChange).Enabled = objRatesEldato.FormMode == 2;
        // Read-only only when the permission level is 3 or higher and the rate's mode is not 4.
        ViewOnly = intPermissionID >= 3 && objRatesEldato.FormMode != 4;
        if (objRatesEldato.FormMode == 1) {
          // With a CloneRateID, the source rate is fetched and its core IDs are cleared. The
          // seasonal table and the measurement types are cleared the same way, and the
          // multiplier's RateID is set to 0, so the copy carries no identifiers of the source
          // rate.
          if (objRatesEldato.CloneRateID > 0) {
            tpUsageAllowance.CloneRateID = objRatesEldato.CloneRateID;
            DataSet ds = RemoteObjects.Invoke((Func<IRates2, DataSet>)(objRates => objRates.FetchConsumptionRate(objRatesEldato.CloneRateID, NORDABEXInit.HideOldRateTiers)));
            CloneRateHelper.ClearCoreIDs(ds);
            objFormatter.CloneDatasetToEntity(ds.Tables["tblRate"], objFormRates, objRatesEldato);
            objFormatter.CloneDatasetToEntity(ds.Tables["tblRateUsage"], objFormRateUsage, objRateUsage);
            objFormatter.CloneDatasetToEntity(ds.Tables["tblRateAvg"], objFormRateAvg, objRateAvg);
            objFormatter.CloneDatasetToEntity(ds.Tables["tblProrateEstimation"], objFormRates, objRatesEldato);
            tpUsageFactor.UsageFactor = ds.Tables["tblRateUsageFactor"];
            objFormatter.PopulateForm(objFormRates, this);
            ((CheckBox)chkProrateChange).Checked = objRatesEldato.RateChangeMethodID != 0;
            objFormatter.PopulateForm(objFormRateUsage, this);
            objFormatter.PopulateForm(objFormRateAvg, this);
            PopulateFees(ds.Tables["tblRateSLIP"]);
            PopulateTaxes(ds.Tables["tblRateTax"]);
            objFormatter.CloneDatasetToEntity(ds.Tables["tblRateTier"], objFormRateDetail, objRateDetail);
            dtbRateDetail = ds.Tables["tblRateTier"];
            // The empty LocalRow column is what the delete handler checks. Fetched rows hold
            // DBNull there, which is not "Y", so their deletions are queued.
            dtbRateDetail.Columns.Add("LocalRow");
            DataTable dtSeasonalRate = RemoteObjects.Invoke((Func<IRates2, DataTable>) (objRates => objRates.FetchSeasonalRate(objRatesEldato.CloneRateID)));
            // The seasonal table is renamed and its IDs cleared only on this clone path; the
            // RateID path below keeps the table as fetched.
            dtSeasonalRate.TableName = "SeasonalRate";
            CloneRateHelper.ClearCoreIDs(dtSeasonalRate);
            DataSet dsSeasonalRate = new DataSet();
            dsSeasonalRate.Tables.Add(dtSeasonalRate);
            SeasonalRate = dsSeasonalRate;
            objFormRateDetail.FormMode = objRatesEldato.FormMode.ToString();
            PopulateChargeCalculationGrid(objFormRateDetail, true);
            // A stored prior-months value of 0 is shown as an empty box.
            if (ltgPriorMonths.TextBoxText == "0")
              ltgPriorMonths.TextBoxText = "";
            PopulateRateUsageReadMeasurementType(objRatesEldato.CloneRateID);
            CloneRateHelper.ClearCoreIDs(dtbRateUsageMeasurementType);
            objRateTierMultiplier = RemoteObjects.Invoke((Func<IRates2, RateTierMultiplier>)(objRates => objRates.FetchRateTierMultiplier(objRatesEldato.CloneRateID)));
            objRateTierMultiplier.RateID = 0;
          }
          else {
            // Without a source rate, every lookup starts with no selection. The usage and
            // averaging methods start at index 1, and the percent defaults to 100.
            lcgServiceID.ComboBoxSelectedIndex = -1;
            lcgDiscountID.ComboBoxSelectedIndex = -1;
            lcgPenaltyCode.ComboBoxSelectedIndex = -1;
            lcgInterestCode.ComboBoxSelectedIndex = -1;
            lcgLienCode.ComboBoxSelectedIndex = -1;
            lcgShutoffCode.ComboBoxSelectedIndex = -1;
            lcgSurchargeID.ComboBoxSelectedIndex = -1;
            lcgCity.ComboBoxSelectedIndex = -1;
            lcgState.ComboBoxSelectedIndex = -1;
            lcgCounty.ComboBoxSelectedIndex = -1;
            lcgOther.ComboBoxSelectedIndex = -1;
            lcgFederal.ComboBoxSelectedIndex = -1;
            lcgUsageGLCodeID.ComboBoxSelectedIndex = -1;
            lcgUsageCalcMethodID.ComboBoxSelectedIndex = 1;
            lcgAvgRangeMethodID.ComboBoxSelectedIndex = 1;
            lcgSurchargeID.ComboBoxSelectedIndex = -1;
            ltgAvgPercentNone.TextBoxText = "100";
            tpUsageFactor.UsageFactor = null;
            ((Control)btnMoveDown).Enabled = false;
            ((Control)lcgRateTypeID).TabStop = false;
            PopulateRateUsageReadMeasurementType(0);
          }
        }
        else if (objRatesEldato.FormMode == 2) {
          ((Control)btnNetMeteringOption).Enabled = true;
          lcgServiceID.ComboBoxEnabled = false;
          ltgRateCode.TextBoxEnabled = true;
          ((Control)lcgServiceID).TabStop = false;
          ((Control)ltgRateCode).TabStop = false;
          // Fetches the same tables as the clone path, by the rate's own RateID, with IDs left
          // intact.
          tpUsageAllowance.RateID = objRatesEldato.RateID;
          DataSet ds = RemoteObjects.Invoke((Func<IRates2, DataSet>)(objRates => objRates.FetchConsumptionRate(objRatesEldato.RateID, NORDABEXInit.HideOldRateTiers)));
          objFormatter.CloneDatasetToEntity(ds.Tables["tblRate"], objFormRates, objRatesEldato);
          objFormatter.CloneDatasetToEntity(ds.Tables["tblRateUsage"], objFormRateUsage, objRateUsage);
          objFormatter.CloneDatasetToEntity(ds.Tables["tblRateAvg"], objFormRateAvg, objRateAvg);
          objFormatter.CloneDatasetToEntity(ds.Tables["tblProrateEstimation"], objFormRates, objRatesEldato);
          tpUsageFactor.UsageFactor = ds.Tables["tblRateUsageFactor"];
          objFormatter.PopulateForm(objFormRates, this);
          ((CheckBox)chkProrateChange).Checked = objRatesEldato.RateChangeMethodID != 0;
          objFormatter.PopulateForm(objFormRateUsage, this);
          objFormatter.PopulateForm(objFormRateAvg, this);
          PopulateFees(ds.Tables["tblRateSLIP"]);
          PopulateTaxes(ds.Tables["tblRateTax"]);
          objFormatter.CloneDatasetToEntity(ds.Tables["tblRateTier"], objFormRateDetail, objRateDetail);
          dtbRateDetail = ds.Tables["tblRateTier"];
          dtbRateDetail.Columns.Add("LocalRow");
          DataTable dtSeasonalRate = RemoteObjects.Invoke((Func<IRates2, DataTable>) (objRates => objRates.FetchSeasonalRate(objRatesEldato.RateID)));
          DataSet dsSeasonalRate = new DataSet();
          dsSeasonalRate.Tables.Add(dtSeasonalRate);
          SeasonalRate = dsSeasonalRate;
          objFormRateDetail.FormMode = objRatesEldato.FormMode.ToString();
          PopulateChargeCalculationGrid(objFormRateDetail, false);
          if (ltgPriorMonths.TextBoxText == "0")
            ltgPriorMonths.TextBoxText = "";
          PopulateRateUsageReadMeasurementType(objRatesEldato.RateID);
          objRateTierMultiplier = RemoteObjects.Invoke((Func<IRates2, RateTierMultiplier>)(objRates => objRates.FetchRateTierMultiplier(objRatesEldato.RateID)));
        }
        ((Control)btnMoveUp).Enabled = false;
        tpUsageAllowance.Initialize();
        ApplyGridStyle();
        ((DataGrid)grdChargeCalculation).DataSource = null;
        ((DataGrid)grdChargeCalculation).DataSource = dtbRateDetail;
        // The CurrencyManager gives the grid's current row position for the move-down check.
        CurrencyManager currencyManager = (CurrencyManager)((Control)grdChargeCalculation).BindingContext[((DataGrid)grdChargeCalculation).DataSource];
        // Move down is enabled only in mode 2 with at least two tiers, and only when the current
        // row shares its EffectiveDate with the next row. For example, rows 0 and 1 both dated 1/1
        // at position 0 enable it.
        if (grdChargeCalculation != null && ((DataGrid)grdChargeCalculation).DataSource != null && ((DataTable)((DataGrid)grdChargeCalculation).DataSource).Rows.Count > 1 && objRatesEldato.FormMode == 2 && currencyManager.Position != -1) {
          if (((DataTable)((DataGrid)grdChargeCalculation).DataSource).Rows[currencyManager.Position]["EffectiveDate"].Equals(((DataTable)((DataGrid)grdChargeCalculation).DataSource).Rows[currencyManager.Position + 1]["EffectiveDate"]))
            ((Control)btnMoveDown).Enabled = true;
          else
            ((Control)btnMoveDown).Enabled = false;
        }
        else
          ((Control)btnMoveDown).Enabled = false;
        ((Control)btnMoveDown).Enabled &= ViewOnly;
        ((Control)btnMoveUp).Enabled &= ViewOnly;
        tpUsageFactor.PopulateFactorData();
        // Locks the inputs when the form's own FormMode is 4. With PermissionID 3, the rate's mode
        // must also be 2.
        if (objRatesEldato.FormMode == 2 && FormMode == 4 && PermissionID == 3 || PermissionID != 3 && FormMode == 4) {
          dtpDateRangeMin.Enabled = false;
          dtpDateRangeMax.Enabled = false;
          ltgAvgCostNone.TextBoxReadOnly = true;
          ltgAvgPercentNone.TextBoxReadOnly = true;
          ltgPriorMonths.TextBoxReadOnly = true;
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
          ((Control)btnRateUsageChange).Enabled = false;
          ltgMaxUsage.TextBoxEnabled = false;
          ltgMinUsage.TextBoxEnabled = false;
          ltgMinBills.TextBoxEnabled = false;
          ltgAvgPercentNone.TextBoxEnabled = false;
          ltgAvgCostNone.TextBoxEnabled = false;
          ltgCustomAveragingRoutine.TextBoxEnabled = false;
          ltgTopN.TextBoxEnabled = false;
          ltgPriorMonths.TextBoxEnabled = false;
          tpUsageAllowance.Enable(false);
          ((Control)btnNetMeteringOption).Enabled = false;
          if (FormMode == 4)
            lcgSupplimentalRateID.ComboBoxEnabled = false;
        }
      }
      catch (FacadeException cfEx) {
        MessageBox.Show(this, cfEx.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
      }
      catch (Exception ex) {
        MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
      }
    }

    /// <summary>
    /// Opens EditUsageTier in mode 1 with the whole tier table, so the dialog can see the existing
    /// tiers. objFormRateDetail is refreshed first so the new tier starts from a reset object.
    /// </summary>
    private void nordabexTriBtnGrp1_AddClicked() {
      try {
        objFormRateDetail.Refresh();
        FormNavigatorClass formNavigatorClass = new FormNavigatorClass();
        using (EditUsageTier editUsageTier = new EditUsageTier()) {
          objFormRateDetail.FormMode = 1.ToString();
          editUsageTier.ELDATOProperty = objFormRateDetail;
          editUsageTier.RateDetail = dtbRateDetail;
          formNavigatorClass.ShowChildForm(editUsageTier, this);
          // The tier is kept only if the dialog left its ELDATOProperty set and produced a TierNo
          // other than "0".
          if (editUsageTier.ELDATOProperty != null && (objFormRateDetail.TierNo != "0")) {
            objFormRateDetail.FormMode = 1.ToString();
            objFormatter.CloneFormPropertyToEntity(objFormRateDetail, objRateDetail);
            PopulateChargeCalculationGrid(objFormRateDetail, false);
            ((DataGrid)grdChargeCalculation).DataMember = null;
            ((DataGrid)grdChargeCalculation).DataSource = dtbRateDetail;
            ((Control)grdChargeCalculation).Refresh();
            ocgRateBase.OKBtnEnabled = true;
            blnTextChanged = true;
            // The grid style is reapplied only when the grid has no table style.
            if (((DataGrid)grdChargeCalculation).TableStyles.Count == 0)
              ApplyGridStyle();
            EnableUpDownButtons();
          }
        }
      }
      catch (FacadeException cfEx) {
        MessageBox.Show(this, cfEx.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
      }
      catch (Exception ex) {
        MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
      }
    }

    /// <summary>
    /// Copies the selected grid row into objFormRateDetail, opens EditUsageTier in mode 2, and
    /// returns without changes on Cancel.
    /// </summary>
    private void nordabexTriBtnGrp1_EditClicked() {
      try {
        FormNavigatorClass formNavigatorClass = new FormNavigatorClass();
        using (EditUsageTier editUsageTier = new EditUsageTier()) {
          objFormatter.CloneGridToFormProperty(grdChargeCalculation, objFormRateDetail);
          editUsageTier.RateDetail = dtbRateDetail;
          objFormRateDetail.FormMode = 2.ToString();
          editUsageTier.ELDATOProperty = objFormRateDetail;
          if (formNavigatorClass.ShowChildForm(editUsageTier, this) == DialogResult.Cancel)
            return;
          if (editUsageTier.ELDATOProperty != null) {
            if (objFormRateDetail.TierNo != "0") {
              NumberFormatInfo nfi = CultureInfo.CurrentCulture.NumberFormat;
              // The dialog may return a currency-formatted string such as "$1.25". It is parsed
              // with the current culture's currency rules and stored back as the plain decimal
              // text "1.25" before the copy to the entity.
              decimal costPerUnit = decimal.Parse(objFormRateDetail.CostPerUnit.Trim(), NumberStyles.Currency, nfi);
              objFormRateDetail.CostPerUnit = costPerUnit.ToString();
              objFormatter.CloneFormPropertyToEntity(objFormRateDetail, objRateDetail);
              PopulateChargeCalculationGrid(objFormRateDetail, false);
              ocgRateBase.OKBtnEnabled = true;
              if (((DataGrid)grdChargeCalculation).TableStyles.Count == 0)
                ApplyGridStyle();
              EnableUpDownButtons();
            }
            // OK is enabled whenever the dialog returned its property, even when the TierNo was
            // "0" and no tier change was applied.
            ocgRateBase.OKBtnEnabled = true;
          }
        }
      }
      catch (FacadeException cfEx) {
        MessageBox.Show(this, cfEx.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
      }
      catch (Exception ex) {
        MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
      }
    }

    /// <summary>
    /// Deletes the grid's current tier after the button group confirms through deleteStatus, and
    /// always resets that flag afterwards.
    /// </summary>
    private void tbgAddEditDelete_DeleteClicked() {
      try {
        int currentRowIndex = ((DataGrid)grdChargeCalculation).CurrentRowIndex;
        // The EffectiveDate is read before the row is removed, because ReOrderTier needs the date
        // of the removed tier.
        string effectiveDate = dtbRateDetail.Rows[currentRowIndex]["EffectiveDate"].ToString();
        if (tbgAddEditDelete.deleteStatus) {
          // The last remaining tier cannot be deleted; a message is shown and the table is left as
          // it is.
          if (dtbRateDetail.Rows.Count == 1)
            MessageBox.Show(Globalization.GetMessage(227.ToString()), Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
          else if (currentRowIndex >= 0) {
            // Only rows not marked LocalRow "Y" are queued for deletion. Each entry joins
            // RateDetailID, the Base64 form of the Version_No bytes, and the user ID with the "ß"
            // character.
            if (dtbRateDetail.Rows[currentRowIndex]["LocalRow"].ToString() != "Y") {
              string deletedEntry = dtbRateDetail.Rows[currentRowIndex]["RateDetailID"] + "ß" + Convert.ToBase64String((byte[]) dtbRateDetail.Rows[currentRowIndex]["Version_No"]) + "ß" + NORDABEXInit.UserIDNo;
              arlDelList.Add(deletedEntry);
            }
            objFormRateDetail.Refresh();
            dtbRateDetail.Rows.RemoveAt(currentRowIndex);
            ((DataGrid)grdChargeCalculation).DataSource = null;
            PopulateChargeCalculationGrid(objFormRateDetail, false);
            ReOrderTier(effectiveDate);
            ((DataGrid)grdChargeCalculation).DataSource = null;
            ((DataGrid)grdChargeCalculation).DataSource = dtbRateDetail;
            ((Control)grdChargeCalculation).Refresh();
            blnTextChanged = true;
            ocgRateBase.OKBtnEnabled = true;
            EnableUpDownButtons();
          }
          tbgAddEditDelete.deleteStatus = false;
        }
      }
      catch (FacadeException cfEx) {
        MessageBox.Show(this, cfEx.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
      }
      catch (Exception ex) {
        MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
      }
    }

    /// <summary>
    /// Adds a measurement type through ReadMeasurementTypeController, reloads the list, and checks
    /// the new type.
    /// </summary>
    private void AddNewMeasurementType(object sender, EventArgs e) {
      try {
        int? newMeasurementType = ReadMeasurementTypeController.AddNewReadMeasurementType(this);
        // Measurement types are reloaded for the edited rate, or for CloneRateID (0 unless the
        // form was opened to clone), so the list includes the type just added.
        PopulateRateUsageReadMeasurementType(objRatesEldato.FormMode == 2 ? objRatesEldato.RateID : objRatesEldato.CloneRateID);
        int newTypeIndex = -1;
        // Compares the second column of each list row with the returned ID. The last match wins. A
        // null ID never matches, so nothing is checked in that case.
        for (int index = 0; index < ((CheckedListBox)lstRateUsageMeasurementType).Items.Count; ++index) {
          if ((int)((DataRowView)((CheckedListBox)lstRateUsageMeasurementType).Items[index]).Row.ItemArray[1] == newMeasurementType)
            newTypeIndex = index;
        }
        if (newTypeIndex < 0)
          return;
        ((CheckedListBox)lstRateUsageMeasurementType).SetItemChecked(newTypeIndex, true);
      }
      catch (Exception ex) {
        MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
      }
    }
  }
}
