/*
 * Loads one rate into the form and lets the user maintain its tier rows: it adds, edits, deletes
 * and reorders them. On load, the rate entity is read from ELDATOProperty and the combos are
 * filled. The data then comes from one of three places: a cloned rate, an existing rate in Edit
 * mode, or blank defaults in Add mode. The tier table ends up in dtbRateDetail and is bound to
 * grdChargeCalculation. The Add and Edit buttons open EditConservationByMonthUsageTier. That
 * dialog shares objFormRateDetail and dtbRateDetail with this form, so its result is read back
 * from those objects. Delete and the move buttons change dtbRateDetail directly, and every change
 * sets blnTextChanged and enables the OK button.
 */
using System;
using System.Data;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.ELDATO.Rates;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.Shared.Models.Rates;
using NORDABEX.UMS.Shared.Models;
using FormModeValues = NORDABEX.UMS.FWK.UI.NordabexForms.NordabexBaseForm.FormModes;

namespace NORDABEX.UMS.Client.Forms.Rates
{
    public partial class EditConservationTierByMonthRate : RateBase
    {
        #region Form Events

        /// <summary>
        /// The steps must run in this order. Captions are applied first, then objRatesEldato is
        /// taken from ELDATOProperty, and every later step reads it. If any step throws, the rest
        /// of the load is skipped and only a message box is shown.
        /// </summary>
        private void EditConservationTierByMonthRate_Load(object sender, EventArgs e)
        {
            // The rounding-increment combo starts disabled in every form mode.
            lcgRoundUsageIncrementID.ComboBoxEnabled = false;
            // From here on, any change to chkIsStairStep shows and enables the round-to-near-unit
            // checkbox only while stair-step is checked.
            chkIsStairStep.CheckedChanged += (s, ev) =>
            {
                chkRoundToNearUnit.Enabled = chkIsStairStep.Checked;
                chkRoundToNearUnit.Visible = chkIsStairStep.Checked;
            };
            Globalization.GetCaptions(this);

            try
            {
                // If ELDATOProperty is not a NordabexRate, this cast throws and the general catch
                // below reports it.
                objRatesEldato = (NordabexRate)ELDATOProperty;
                objFormRates.FormMode = objRatesEldato.FormMode.ToString();

                // Both PopulateCombos overloads run: the company-specific one first, then the
                // parameterless one.
                PopulateCombos(intCompanyId.ToString());
                // The zero amount is shown in the current culture's currency format, for example
                // "$0.00" under en-US.
                ltgMaxAmount.TextBoxText = 0.00M.ToString("c");

                PopulateCombos(); // Populate combo
                // The default surcharge table is fetched with all three arguments zero, and its
                // rows fill the surcharge controls.
                System.Data.DataTable dtbDefaultSurcharge = RemoteObjects.Invoke((IRatesUtils objRateUtils) =>
                    objRateUtils.PrepopulateSurchargeRate2(0, 0, 0));
                PopulateSurCharge(dtbDefaultSurcharge);
                lcgRateTypeID.ComboBoxSelectedValue = "14";

                // Add LocalRow Column
                objFormatter.CreateDataTableFromProperty(objRateDetail, dtbRateDetail);

                // assign read only based on permission 
                ViewOnly = intPermissionID >= (int)NORDABEX.UMS.FWK.UI.AccessPermission.Add && objRatesEldato.FormMode != FormModeValues.View;

                //Add
                if (objRatesEldato.FormMode == FormModeValues.Add)
                {
                    // A positive CloneRateID means a new rate copied from an existing one. The
                    // copied DataSet goes through CloneRateHelper.ClearCoreIDs before any entity
                    // is filled. The seasonal table and the measurement-type table get the same
                    // treatment, and the tier multiplier has its RateID set to 0 directly.
                    if (objRatesEldato.CloneRateID > 0)
                    {
                        // Clone RateID
                        DataSet dsCloneRate = RemoteObjects.Invoke((IRates2 objRates) => objRates.FetchConsumptionRate(objRatesEldato.CloneRateID, NORDABEX.UMS.Client.Common.NORDABEXInit.HideOldRateTiers));
                        CloneRateHelper.ClearCoreIDs(dsCloneRate);
                        objFormatter.CloneDatasetToEntity(dsCloneRate.Tables["tblRate"], objFormRates, objRatesEldato);
                        objFormatter.CloneDatasetToEntity(dsCloneRate.Tables["tblRateUsage"], objFormRateUsage, objRateUsage);
                        objFormatter.CloneDatasetToEntity(dsCloneRate.Tables["tblRateAvg"], objFormRateAvg, objRateAvg);
                        // tblProrateEstimation is cloned into the same form/entity pair as
                        // tblRate, so its columns are merged into the rate entity after tblRate's.
                        objFormatter.CloneDatasetToEntity(dsCloneRate.Tables["tblProrateEstimation"], objFormRates, objRatesEldato);
                        tpUsageFactor.UsageFactor = dsCloneRate.Tables["tblRateUsageFactor"];
                        objFormatter.PopulateForm(objFormRates, this);

                        // This runs after objFormRates has been pushed to the form. A
                        // RateChangeMethodID of 0 leaves the checkbox unchecked, and any other
                        // value, such as 2, checks it.
                        chkProrateChange.Checked = objRatesEldato.RateChangeMethodID != 0;
                        objFormatter.PopulateForm(objFormRateUsage, this);
                        objFormatter.PopulateForm(objFormRateAvg, this);

                        PopulateFees(dsCloneRate.Tables["tblRateSLIP"]);
                        PopulateTaxes(dsCloneRate.Tables["tblRateTax"]);

                        // Populate Rate Tier
                        objFormatter.CloneDatasetToEntity(dsCloneRate.Tables["tblRateTier"], objFormRateDetail, objRateDetail);
                        // dtbRateDetail is replaced by the fetched tier table and gains a LocalRow
                        // column. Loaded rows have no "Y" in that column, which is the value the
                        // delete handler tests.
                        dtbRateDetail = dsCloneRate.Tables["tblRateTier"];
                        dtbRateDetail.Columns.Add(("LocalRow"));

                        // Unlike the Edit branch, the copied seasonal table is renamed
                        // "SeasonalRate" before it is wrapped in a new DataSet and assigned to
                        // SeasonalRate.
                        DataTable dtbSeasonalRate = RemoteObjects.Invoke((IRates2 objRates) => objRates.FetchSeasonalRate(objRatesEldato.CloneRateID));
                        dtbSeasonalRate.TableName = "SeasonalRate";
                        CloneRateHelper.ClearCoreIDs(dtbSeasonalRate);
                        System.Data.DataSet dsSeasonalRate = new System.Data.DataSet();
                        dsSeasonalRate.Tables.Add(dtbSeasonalRate);
                        SeasonalRate = dsSeasonalRate;

                        objFormRateDetail.FormMode = objRatesEldato.FormMode.ToString();
                        // The grid is filled with the second argument true here, while the Edit
                        // branch passes false.
                        PopulateChargeCalculationGrid(objFormRateDetail, true);
                        // A prior-months value of "0" is shown as an empty box.
                        if (ltgPriorMonths.TextBoxText == "0") ltgPriorMonths.TextBoxText = "";

                        PopulateRateUsageReadMeasurementType(objRatesEldato.CloneRateID);
                        CloneRateHelper.ClearCoreIDs(dtbRateUsageMeasurementType);

                        // Populate Rate Tier Multiplier
                        objRateTierMultiplier = RemoteObjects.Invoke((IRates2 objRates) => objRates.FetchRateTierMultiplier(objRatesEldato.CloneRateID));
                        objRateTierMultiplier.RateID = 0;
                    }
                    else
                    {
                        // With nothing to copy, the service, code, tax and GL combos all start
                        // with no selection.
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

                        // for Proper Averaging Routine
                        lcgUsageCalcMethodID.ComboBoxSelectedIndex = 1;
                        lcgAvgRangeMethodID.ComboBoxSelectedIndex = 1;

                        // SurCharge Account ID
                        lcgSurchargeID.ComboBoxSelectedIndex = -1;

                        // for Flat Charge
                        ltgAvgPercentNone.TextBoxText = "100";
                        // The usage factor table is cleared, so PopulateFactorData below runs
                        // without factor rows.
                        tpUsageFactor.UsageFactor = null;

                        // enable and disable buttons for tier no
                        btnMoveDown.Enabled = false;
                        lcgRateTypeID.TabStop = false;

                        // Measurement types are loaded for rate ID 0 because no rate exists yet.
                        PopulateRateUsageReadMeasurementType(0);
                    }
                }
                //Edit
                else if (objRatesEldato.FormMode == FormModeValues.Edit)
                {
                    // In Edit the service cannot be changed. The rate-code box stays enabled but
                    // is taken out of the tab order along with the service combo.
                    lcgServiceID.ComboBoxEnabled = false;
                    ltgRateCode.TextBoxEnabled = true;
                    lcgServiceID.TabStop = false;
                    ltgRateCode.TabStop = false;

                    // This follows the same loading sequence as the clone branch, but it uses
                    // RateID and skips all ID clearing.
                    DataSet dsRate = RemoteObjects.Invoke((IRates2 objRates) => objRates.FetchConsumptionRate(objRatesEldato.RateID, NORDABEX.UMS.Client.Common.NORDABEXInit.HideOldRateTiers));
                    objFormatter.CloneDatasetToEntity(dsRate.Tables["tblRate"], objFormRates, objRatesEldato);
                    objFormatter.CloneDatasetToEntity(dsRate.Tables["tblRateUsage"], objFormRateUsage, objRateUsage);
                    objFormatter.CloneDatasetToEntity(dsRate.Tables["tblRateAvg"], objFormRateAvg, objRateAvg);
                    objFormatter.CloneDatasetToEntity(dsRate.Tables["tblProrateEstimation"], objFormRates, objRatesEldato);
                    tpUsageFactor.UsageFactor = dsRate.Tables["tblRateUsageFactor"];
                    objFormatter.PopulateForm(objFormRates, this);

                    chkProrateChange.Checked = objRatesEldato.RateChangeMethodID != 0;
                    objFormatter.PopulateForm(objFormRateUsage, this);
                    objFormatter.PopulateForm(objFormRateAvg, this);

                    PopulateFees(dsRate.Tables["tblRateSLIP"]);
                    PopulateTaxes(dsRate.Tables["tblRateTax"]);

                    // Populate Rate Tier
                    objFormatter.CloneDatasetToEntity(dsRate.Tables["tblRateTier"], objFormRateDetail, objRateDetail);
                    dtbRateDetail = dsRate.Tables["tblRateTier"];
                    dtbRateDetail.Columns.Add(("LocalRow"));

                    DataTable dtbSeasonalRate = RemoteObjects.Invoke((IRates2 objRates) => objRates.FetchSeasonalRate(objRatesEldato.RateID));
                    System.Data.DataSet dsSeasonalRate = new System.Data.DataSet();
                    dsSeasonalRate.Tables.Add(dtbSeasonalRate);
                    SeasonalRate = dsSeasonalRate;

                    objFormRateDetail.FormMode = objRatesEldato.FormMode.ToString();
                    PopulateChargeCalculationGrid(objFormRateDetail, false);
                    if (ltgPriorMonths.TextBoxText == "0") ltgPriorMonths.TextBoxText = "";

                    PopulateRateUsageReadMeasurementType(objRatesEldato.RateID);
                    objRateTierMultiplier = RemoteObjects.Invoke((IRates2 objRates) => objRates.FetchRateTierMultiplier(objRatesEldato.RateID));
                }
                
                // Move-up starts disabled in every mode; only move-down is evaluated below.
                btnMoveUp.Enabled = false;
                ApplyGridStyle();
                // Clearing DataSource first forces the grid to rebind to whichever table
                // dtbRateDetail now holds, which the branches above may have replaced.
                grdChargeCalculation.DataSource = null;
                grdChargeCalculation.DataSource = dtbRateDetail;

                //enable move down when the next tier has the same effective date
                CurrencyManager cm = (CurrencyManager)grdChargeCalculation.BindingContext[grdChargeCalculation.DataSource];

                // Move-down is enabled only in Edit mode, with more than one row, a current row,
                // and a next row with the same EffectiveDate. Example: dates 1/1, 1/1, 2/1 with
                // position 0 enables it; dates 1/1, 2/1 disables it.
                if ((grdChargeCalculation != null) &&
                    (grdChargeCalculation.DataSource != null) &&
                    (((DataTable)grdChargeCalculation.DataSource).Rows.Count > 1) && objRatesEldato.FormMode == FormModeValues.Edit &&
                    (cm.Position != -1))
                {
                    // Equals compares the boxed column values, so a DateTime matches only the same
                    // DateTime value.
                    if (((DataTable)grdChargeCalculation.DataSource).Rows[cm.Position]["EffectiveDate"]
                        .Equals(((DataTable)grdChargeCalculation.DataSource).Rows[cm.Position + 1]["EffectiveDate"]))
                    {
                        btnMoveDown.Enabled = true;
                    }
                    else
                    {
                        btnMoveDown.Enabled = false;
                    }
                }
                else
                {
                    btnMoveDown.Enabled = false;
                }
                // Both move buttons are also ANDed with ViewOnly. ViewOnly was set above to true
                // only when the permission is at least Add and the rate is not in View mode.
                btnMoveDown.Enabled = btnMoveDown.Enabled && ViewOnly;
                btnMoveUp.Enabled = btnMoveUp.Enabled && ViewOnly;

                // This runs after every branch has set UsageFactor, whether to a fetched table or
                // to null.
                tpUsageFactor.PopulateFactorData();
                // If Edit Mode shown as View with Maintain Records permission, or View without that permission
                if (objRatesEldato.FormMode == FormModeValues.Edit && FormMode == FormModeValues.View && PermissionID == (int)NORDABEX.UMS.FWK.UI.AccessPermission.Add ||
                    PermissionID != (int)NORDABEX.UMS.FWK.UI.AccessPermission.Add && FormMode == FormModeValues.View)
                {
                    //For Rate Details
                    dtpDateRangeMin.Enabled = false;
                    dtpDateRangeMax.Enabled = false;

                    //For Rate Average
                    ltgAvgCostNone.TextBoxReadOnly = true;
                    // The average and prior-months boxes are made read-only here and also disabled
                    // in the rate-usage group below.
                    ltgAvgPercentNone.TextBoxReadOnly = true;
                    ltgPriorMonths.TextBoxReadOnly = true;

                    //For Services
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

                    //For Rate Usage
                    ltgMaxUsage.TextBoxEnabled = false;
                    ltgMinUsage.TextBoxEnabled = false;
                    ltgMinBills.TextBoxEnabled = false;
                    ltgAvgPercentNone.TextBoxEnabled = false;
                    ltgAvgCostNone.TextBoxEnabled = false;
                    ltgCustomAveragingRoutine.TextBoxEnabled = false;
                    ltgTopN.TextBoxEnabled = false;
                    ltgPriorMonths.TextBoxEnabled = false;

                    if (FormMode == FormModeValues.View)
                        lcgSupplimentalRateID.ComboBoxEnabled = false;
                }

            }
            catch (FacadeException fex)
            {
                // A FacadeException shows its own message; any other exception is turned into text
                // by CustomMessage.Get.
                MessageBox.Show(this, fex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region Button Events
        /// <summary>
        /// Opens the tier dialog in Add mode. A tier is added only if the dialog leaves ELDATOProperty
        /// set and TierNo is not "0"; otherwise nothing changes.
        /// </summary>
        private void nordabexTriBtnGrp1_AddClicked()
        {
            try
            {
                // The dialog edits objFormRateDetail in place, so the result is read from that
                // object afterwards, not from the dialog.
                objFormRateDetail.Refresh();
                FormNavigatorClass objNav = new FormNavigatorClass();
                using (EditConservationByMonthUsageTier objEditConsumptionTier = new EditConservationByMonthUsageTier())
                {
                    objFormRateDetail.FormMode = FormModeValues.Add.ToString();
                    objEditConsumptionTier.ELDATOProperty = objFormRateDetail;
                    // The dialog receives the live tier table, not a copy.
                    objEditConsumptionTier.RateDetail = dtbRateDetail;

                    objNav.ShowChildForm(objEditConsumptionTier, this);
                    // The tier is kept only if the dialog left ELDATOProperty non-null and the
                    // shared object's TierNo is not "0".
                    if (objEditConsumptionTier.ELDATOProperty != null && objFormRateDetail.TierNo != "0")
                    {
                        // FormMode is set back to Add after the dialog, before the form values are
                        // copied into objRateDetail and the grid is refilled.
                        objFormRateDetail.FormMode = FormModeValues.Add.ToString();

                        objFormatter.CloneFormPropertyToEntity(objFormRateDetail, objRateDetail);
                        PopulateChargeCalculationGrid(objFormRateDetail, false);

                        // DataMember is cleared and the grid rebound to dtbRateDetail. This also
                        // undoes an earlier move, which binds the grid to a copy.
                        grdChargeCalculation.DataMember = null;
                        grdChargeCalculation.DataSource = dtbRateDetail;
                        grdChargeCalculation.Refresh();
                        ocgRateBase.OKBtnEnabled = true;
                        // Setting blnTextChanged and enabling OK marks the rate as having unsaved
                        // changes.
                        blnTextChanged = true;
                        // The grid style is applied only when the grid has no table style yet.
                        if (grdChargeCalculation.TableStyles.Count == 0)
                        {
                            ApplyGridStyle();
                        }
                        // EnableUpDownButtons recomputes the move buttons for the new row set.
                        EnableUpDownButtons();
                    }
                }
            }
            catch (FacadeException fex)
            {
                MessageBox.Show(this, fex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The selected grid row is copied into objFormRateDetail before the dialog opens. Cancel
        /// returns with nothing changed. Any other result with TierNo "0" changes no tier but still
        /// enables OK.
        /// </summary>
        private void nordabexTriBtnGrp1_EditClicked()
        {
            try
            {
                FormNavigatorClass objNav = new FormNavigatorClass();
                using (EditConservationByMonthUsageTier objEditConservationTOUTier = new EditConservationByMonthUsageTier())
                {
                    objFormatter.CloneGridToFormProperty(grdChargeCalculation, objFormRateDetail);
                    objEditConservationTOUTier.RateDetail = dtbRateDetail;
                    objFormRateDetail.FormMode = FormModeValues.Edit.ToString();
                    objEditConservationTOUTier.ELDATOProperty = objFormRateDetail;

                    DialogResult dlgRslt = objNav.ShowChildForm(objEditConservationTOUTier, this);

                    if (dlgRslt == DialogResult.Cancel)
                        return;

                    if (objEditConservationTOUTier.ELDATOProperty != null)
                    {
                        if (objFormRateDetail.TierNo != "0")
                        {
                            //Convert from string to decimal
                            System.Globalization.NumberFormatInfo cultureInfo = System.Globalization.CultureInfo.CurrentCulture.NumberFormat;
                            // The cost may come back currency-formatted, so it is parsed with the
                            // Currency style of the current culture. For example, "$1,234.50"
                            // under en-US becomes 1234.50 and is stored back as "1234.50". Text
                            // that cannot be parsed throws FormatException, which the general
                            // catch reports.
                            decimal decTemp = decimal.Parse(objFormRateDetail.CostPerUnit.Trim(), System.Globalization.NumberStyles.Currency, cultureInfo);
                            objFormRateDetail.CostPerUnit = decTemp.ToString();

                            objFormatter.CloneFormPropertyToEntity(objFormRateDetail, objRateDetail);
                            PopulateChargeCalculationGrid(objFormRateDetail, false);
                            ocgRateBase.OKBtnEnabled = true;
                            if (grdChargeCalculation.TableStyles.Count == 0)
                            {
                                ApplyGridStyle();
                            }
                            EnableUpDownButtons();
                        }
                        // OK is enabled whenever the dialog was not cancelled and left a property,
                        // even if no tier changed.
                        ocgRateBase.OKBtnEnabled = true;
                    }
                }
            }
            catch (FacadeException fex)
            {
                MessageBox.Show(this, fex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The current row's EffectiveDate is captured before the row is removed, because
        /// ReOrderTier later needs the date of the deleted tier.
        /// </summary>
        private void tbgAddEditDelete_DeleteClicked()
        {
            try
            {
                string delDate = null;
                int intCurrentRow = grdChargeCalculation.CurrentRowIndex;
                delDate = dtbRateDetail.Rows[intCurrentRow]["EffectiveDate"].ToString();
                // Deletion proceeds only when tbgAddEditDelete.deleteStatus is set, and the flag
                // is reset afterwards.
                if (tbgAddEditDelete.deleteStatus)
                {
                    // The last remaining tier cannot be deleted; a localized error message is
                    // shown and the row is kept.
                    if (dtbRateDetail.Rows.Count == 1)
                    {
                        MessageBox.Show(Globalization.GetMessage(227.ToString()),
                            this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else if (intCurrentRow >= 0)
                    {
                        // A row without "Y" in LocalRow is queued in arlDelList as RateDetailID,
                        // Base64 of Version_No, and UserIDNo, joined by "ß". Example: ID 15,
                        // version bytes 00 00 00 01 and user 7 give "15ßAAAAAQ==ß7". Version_No
                        // must hold a byte[], or the cast throws.
                        if (dtbRateDetail.Rows[intCurrentRow]["LocalRow"].ToString() != "Y")
                        {
                            string strTemp = dtbRateDetail.Rows[intCurrentRow]["RateDetailID"].ToString() + "ß" +
                            Convert.ToBase64String((byte[])dtbRateDetail.Rows[intCurrentRow]["Version_No"]) +
                            "ß" + NORDABEXInit.UserIDNo.ToString();
                            arlDelList.Add(strTemp);
                        }

                        objFormRateDetail.Refresh();
                        // The row is removed, the grid is refilled, and tiers sharing delDate are
                        // renumbered. Only then is the grid rebound to dtbRateDetail.
                        dtbRateDetail.Rows.RemoveAt(intCurrentRow);
                        grdChargeCalculation.DataSource = null;

                        PopulateChargeCalculationGrid(objFormRateDetail, false);
                        ReOrderTier(delDate);

                        grdChargeCalculation.DataSource = null;
                        grdChargeCalculation.DataSource = dtbRateDetail;
                        grdChargeCalculation.Refresh();
                        blnTextChanged = true;
                        ocgRateBase.OKBtnEnabled = true;
                        EnableUpDownButtons();
                    }
                    tbgAddEditDelete.deleteStatus = false;
                }
            }
            catch (FacadeException fex)
            {
                MessageBox.Show(this, fex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// blnHasMoved is reset here, and MoveRow sets it only after a completed swap. The button
        /// states that follow therefore depend on whether the row actually moved.
        /// </summary>
        private void btnMoveUp_Click(object sender, EventArgs e)
        {
            try
            {
                blnHasMoved = false;

                int index = grdChargeCalculation.CurrentRowIndex;

                // Nothing moves unless the current row is also selected in the grid.
                if (grdChargeCalculation.IsSelected(index))
                {
                    MoveRow(index, true);//true - up, false - down
                }
                // Moving from index 1 reaches the top row, so up is disabled and down is enabled
                // while any row exists. This check runs even if no move happened.
                if (index == 1)//top
                {
                    btnMoveUp.Enabled = false;
                    if ((grdChargeCalculation != null) &&
                        (grdChargeCalculation.DataSource != null) &&
                        (((DataTable)grdChargeCalculation.DataSource).Rows.Count > 0))
                    {
                        btnMoveDown.Enabled = true;
                    }
                }
                if (blnHasMoved == true)
                {
                    // After a move, the grid is bound to a copy and the current cell is on the
                    // moved row, so Position is the row's new index.
                    CurrencyManager cm = (CurrencyManager)grdChargeCalculation.BindingContext[grdChargeCalculation.DataSource];
                    // Up stays enabled only if the previous row has the same EffectiveDate.
                    // Example: dates 1/1, 1/1, 2/1 with position 1 enables up, and down is
                    // disabled because 1/1 differs from 2/1.
                    if (cm.Position > 0)
                    {
                        if (!((DataTable)grdChargeCalculation.DataSource).Rows[cm.Position]["EffectiveDate"]
                       .Equals(((DataTable)grdChargeCalculation.DataSource).Rows[cm.Position - 1]["EffectiveDate"]))
                        {
                            btnMoveUp.Enabled = false;
                        }
                        else
                        {
                            btnMoveUp.Enabled = true;
                        }
                    }
                    // The grid's copy has the same row count as dtbRateDetail, so this bound also
                    // holds for the rows read here.
                    if (cm.Position < dtbRateDetail.Rows.Count - 1)
                    {
                        if (!((DataTable)grdChargeCalculation.DataSource).Rows[cm.Position]["EffectiveDate"]
                           .Equals(((DataTable)grdChargeCalculation.DataSource).Rows[cm.Position + 1]["EffectiveDate"]))
                        {
                            btnMoveDown.Enabled = false;
                        }
                        else
                        {
                            btnMoveDown.Enabled = true;
                        }
                    }
                }
            }
            catch (FacadeException fex)
            {
                MessageBox.Show(this, fex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// This works like move-up but without the top-row special case: after a completed move,
        /// each button is enabled only when the neighbour on that side shares the row's
        /// EffectiveDate.
        /// </summary>
        private void btnMoveDown_Click(object sender, EventArgs e)
        {
            try
            {
                blnHasMoved = false;

                int index = grdChargeCalculation.CurrentRowIndex;

                if (grdChargeCalculation.IsSelected(index))
                {
                    MoveRow(index, false);//true - up, false - down
                }

                if (blnHasMoved == true)
                {
                    CurrencyManager cm = (CurrencyManager)grdChargeCalculation.BindingContext[grdChargeCalculation.DataSource];
                    if (cm.Position > 0)
                    {
                        if (!((DataTable)grdChargeCalculation.DataSource).Rows[cm.Position]["EffectiveDate"]
                       .Equals(((DataTable)grdChargeCalculation.DataSource).Rows[cm.Position - 1]["EffectiveDate"]))
                        {
                            btnMoveUp.Enabled = false;
                        }
                        else
                        {
                            btnMoveUp.Enabled = true;
                        }
                    }
                    if (cm.Position < dtbRateDetail.Rows.Count - 1)
                    {
                        if (!((DataTable)grdChargeCalculation.DataSource).Rows[cm.Position]["EffectiveDate"]
                           .Equals(((DataTable)grdChargeCalculation.DataSource).Rows[cm.Position + 1]["EffectiveDate"]))
                        {
                            btnMoveDown.Enabled = false;
                        }
                        else
                        {
                            btnMoveDown.Enabled = true;
                        }
                    }
                }
            }
            catch (FacadeException fex)
            {
                MessageBox.Show(this, fex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// swap move up down
        /// </summary>
        /// <param name="index"></param>
        /// <param name="isUp"></param>
        private void MoveRow(int index, bool isUp)
        {
            //Move is 0/1 step up or down from the index
            int move = isUp ? index - 1 : index + 1;

            //copy of currentRow
            DataRow drow = dtbRateDetail.NewRow();

            //swap tiers
            byte curIndex, moveIndex;
            // The row at index must have a neighbour in the chosen direction; otherwise Rows[move]
            // throws and the caller's catch shows the message.
            DateTime curEffDate, moveEffDate;

            // The values are copied into a new row first, because the original row is removed
            // below and its values would be lost.
            for (int i = 0; i < dtbRateDetail.Columns.Count; ++i)
                drow[i] = dtbRateDetail.Rows[index][i];

            // TierNo is converted to a byte, so a TierNo above 255 throws OverflowException.
            curIndex = Convert.ToByte(drow["TierNo"]);
            moveIndex = Convert.ToByte(dtbRateDetail.Rows[move]["TierNo"]);

            curEffDate = Convert.ToDateTime(drow["EffectiveDate"]);
            moveEffDate = Convert.ToDateTime(dtbRateDetail.Rows[move]["EffectiveDate"]);

            // TierNo values are swapped only between tiers with the same EffectiveDate whose
            // numbers are in the expected order. Example: moving row 2 (tier 3, 1/1) up past row 1
            // (tier 2, 1/1) gives the moved row tier 2 and the other row tier 3. With different
            // dates, the rows change places but keep their numbers.
            if ((isUp && moveIndex < curIndex && moveEffDate == curEffDate) ||
                (!isUp && moveIndex > curIndex && moveEffDate == curEffDate))
            {
                drow["TierNo"] = moveIndex;
                dtbRateDetail.Rows[move]["TierNo"] = curIndex;
            }

            dtbRateDetail.Rows.RemoveAt(index);//remove current row
            dtbRateDetail.Rows.InsertAt(drow, move);//copy it at a diff location
            // After AcceptChanges the grid is bound to a copy, not to dtbRateDetail itself, so
            // later changes to dtbRateDetail only appear once a handler rebinds it.
            dtbRateDetail.AcceptChanges();
            grdChargeCalculation.DataSource = dtbRateDetail.Copy();
            grdChargeCalculation.Refresh();
            // EnableButton marks the rate as changed and enables OK.
            EnableButton();

            // The current cell follows the moved row and keeps its column. Every row is then
            // unselected so that only the moved row remains selected.
            grdChargeCalculation.CurrentCell = new DataGridCell(move, grdChargeCalculation.CurrentCell.ColumnNumber);
            for (int i = 0; i < ((DataTable)grdChargeCalculation.DataSource).Rows.Count; ++i)
            {
                grdChargeCalculation.UnSelect(i);
            }
            grdChargeCalculation.Select(move);

            blnHasMoved = true;

        }

        /// <summary>
        /// Each flag is set only if it is not already set. OK is enabled through
        /// NordabexOKBtn.Enabled, while the other handlers use OKBtnEnabled.
        /// </summary>
        private void EnableButton()
        {
            if (!blnTextChanged) blnTextChanged = true;
            if (!ocgRateBase.NordabexOKBtn.Enabled) ocgRateBase.NordabexOKBtn.Enabled = true;
        }
        #endregion
    }
}
