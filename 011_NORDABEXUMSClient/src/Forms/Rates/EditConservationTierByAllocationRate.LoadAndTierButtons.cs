/*
 * Sets up the rate form for a new rate, a rate cloned from another (CloneRateID > 0), or an edit
 * of an existing rate, and handles the buttons that add, edit, delete and reorder its tiers. In
 * the clone and edit paths, Load fetches the rate dataset through remote calls, copies its tables
 * into the form and entity objects, and adopts the tier table as dtbRateDetail. It then binds that
 * table to grdChargeCalculation and sets which controls can be used. Add and Edit share
 * objFormRateDetail and dtbRateDetail with an EditConservationUsageTier child dialog and refresh
 * the grid from the result. Delete removes a tier and queues a deletion key for tiers that came
 * from the server; Move Up and Move Down swap tiers within one effective date. Every change path
 * leaves the OK button enabled.
 */
using System;
using System.Data;
using System.Globalization;
using System.Windows.Forms;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models.Rates;
using FormModeConstants = NORDABEX.UMS.FWK.UI.NordabexForms.NordabexBaseForm.FormModes;

namespace NORDABEX.UMS.Client.Forms.Rates
{
    using Common = NORDABEX.UMS.Client.Common;
    public partial class EditConservationTierByAllocationRate : RateBase
    {
        /// <summary>
        /// Handler for the form's 'Load' event.
        /// </summary>
        /// <param name="sender"> The object from which this method is being called. </param>
        /// <param name="e"> The event arguments. </param>
        private void EditConservationTierByAllocationRate_Load(object sender, EventArgs e)
        {
            lcgRoundUsageIncrementID.ComboBoxEnabled = false;
            // The handler keeps the round-to-nearest-unit checkbox visible and enabled only while
            // stair-step is checked. It reacts only to Checked changes made after this point, so
            // the rounding checkbox's starting state is not set here.
            chkIsStairStep.CheckedChanged += (s, ev) =>
            {
                chkRoundToNearUnit.Enabled = chkIsStairStep.Checked;
                chkRoundToNearUnit.Visible = chkIsStairStep.Checked;
            };

            // This runs before the try block, so an exception here is not caught by the handlers
            // at the end of this method.
            NORDABEX.UMS.Client.Utils.Globalization.GetCaptions(this);
            try
            {
                // If ELDATOProperty holds another type, the cast throws and the general catch
                // shows the message; none of the remaining setup runs.
                objRatesEldato = (NORDABEX.UMS.ELDATO.Rates.NordabexRate)ELDATOProperty;
                objFormRates.FormMode = objRatesEldato.FormMode.ToString();

                PopulateCombos(intCompanyId.ToString());

                // Formats zero with the current culture's currency format, for example "$0.00"
                // under en-US.
                ltgMaxAmount.TextBoxText = 0.00M.ToString("c");

                PopulateCombos();

                // Get the Rate ID of the 'Usage Surcharge (RSC)' Rate
                var objSurchargeRate = Utils.RemoteObjects.Invoke<IRatesUtils, DataTable>(
                    objRateUtils => objRateUtils.PrepopulateSurchargeRate2(0, 0, 0)
                );

                PopulateSurCharge(objSurchargeRate);

                lcgRateTypeID.ComboBoxSelectedValue = "13";

                // Builds the tier table from objRateDetail. For a brand-new rate this is the table
                // the grid shows; the clone and edit paths replace it with the fetched
                // tblRateTier.
                objFormatter.CreateDataTableFromProperty(objRateDetail, dtbRateDetail);

                // ViewOnly is true only when the permission ID is 3 or more and the rate is not in
                // View mode. It later acts as a mask on the move buttons, so a false value keeps
                // both of them disabled.
                ViewOnly = intPermissionID >= 3 && objRatesEldato.FormMode != FormModeConstants.View;

                if (objRatesEldato.FormMode == FormModeConstants.AddMode)
                {
                    if (objRatesEldato.CloneRateID > 0)
                    {
                        // The clone path reads the source rate by CloneRateID, passing the same
                        // HideOldRateTiers setting that the edit path uses.
                        DataSet dsRate = Utils.RemoteObjects.Invoke<IRates2, DataSet>(
                            objRates => objRates.FetchConsumptionRate(objRatesEldato.CloneRateID, Common.NORDABEXInit.HideOldRateTiers)
                        );

                        // Runs on the whole fetched dataset before any of its tables is copied, so
                        // every copy below gets the table contents as ClearCoreIDs leaves them.
                        CloneRateHelper.ClearCoreIDs(dsRate);

                        objFormatter.CloneDatasetToEntity(dsRate.Tables["tblRate"], objFormRates, objRatesEldato);
                        objFormatter.CloneDatasetToEntity(dsRate.Tables["tblRateUsage"], objFormRateUsage, objRateUsage);
                        objFormatter.CloneDatasetToEntity(dsRate.Tables["tblRateAvg"], objFormRateAvg, objRateAvg);
                        // tblProrateEstimation is copied into the same objFormRates/objRatesEldato
                        // pair as tblRate, after it, so its fields are applied last.
                        objFormatter.CloneDatasetToEntity(dsRate.Tables["tblProrateEstimation"], objFormRates, objRatesEldato);

                        // The factor table is only stored here; PopulateFactorData near the end of
                        // Load renders it.
                        tpUsageFactor.UsageFactor = dsRate.Tables["tblRateUsageFactor"];

                        objFormatter.PopulateForm(objFormRates, this);
                        // Prorate change is checked whenever RateChangeMethodID is nonzero: 0
                        // leaves it unchecked, any other value checks it. This runs after
                        // PopulateForm has filled the rate fields.
                        chkProrateChange.Checked = objRatesEldato.RateChangeMethodID != 0;

                        objFormatter.PopulateForm(objFormRateUsage, this);
                        objFormatter.PopulateForm(objFormRateAvg, this);
                        PopulateFees(dsRate.Tables["tblRateSLIP"]);
                        PopulateTaxes(dsRate.Tables["tblRateTax"]);
                        objFormatter.CloneDatasetToEntity(dsRate.Tables["tblRateTier"], objFormRateDetail, objRateDetail);

                        // The fetched tier table replaces the one built from objRateDetail and
                        // becomes the table the tier buttons edit and the grid binds to.
                        dtbRateDetail = dsRate.Tables["tblRateTier"];
                        // The new column starts as DBNull for every fetched row. Delete treats any
                        // row whose LocalRow is not "Y" as a stored tier and queues its deletion
                        // key.
                        dtbRateDetail.Columns.Add("LocalRow");

                        var dtSeasonalRate = Utils.RemoteObjects.Invoke<IRates2, DataTable>(
                            objRates => objRates.FetchSeasonalRate(objRatesEldato.CloneRateID)
                        );

                        dtSeasonalRate.TableName = "SeasonalRate";

                        CloneRateHelper.ClearCoreIDs(dtSeasonalRate);

                        var dsSeasonalRate = new DataSet();
                        dsSeasonalRate.Tables.Add(dtSeasonalRate);
                        // The seasonal rows are wrapped in their own DataSet, named "SeasonalRate"
                        // here, before being handed to the SeasonalRate property.
                        SeasonalRate = dsSeasonalRate;
                        objFormRateDetail.FormMode = objRatesEldato.FormMode.ToString();
                        // Passes true only in this clone path; the edit path and the tier buttons
                        // pass false.
                        PopulateChargeCalculationGrid(objFormRateDetail, true);
                        // A stored prior-months value of 0 is shown as an empty box.
                        if (ltgPriorMonths.TextBoxText == "0")
                        {
                            ltgPriorMonths.TextBoxText = "";
                        }
                        // The allocation type is locked whenever tiers were loaded from an
                        // existing rate, in both the clone and edit paths.
                        lcgAllocationTypeID.ComboBoxEnabled = false;
                        PopulateRateUsageReadMeasurementType(objRatesEldato.CloneRateID);
                        // Must follow the populate call on the line above, which fills
                        // dtbRateUsageMeasurementType for the source rate.
                        CloneRateHelper.ClearCoreIDs(dtbRateUsageMeasurementType);
                        objRateTierMultiplier = Utils.RemoteObjects.Invoke<IRates2, RateTierMultiplier>(objRates => objRates.FetchRateTierMultiplier(objRatesEldato.CloneRateID));
                        // After the fetch, the multiplier's RateID is set to 0 so it no longer
                        // carries the source rate's ID.
                        objRateTierMultiplier.RateID = 0;
                    }
                    else
                    {
                        // A new rate starts with no selection (index -1) in the service, discount,
                        // code, tax and GL combos. The two calculation-method combos start on
                        // their second item, and the average percent starts at 100.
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
                        lcgAllocationTypeID.ComboBoxSelectedIndex = -1;
                        ltgAvgPercentNone.TextBoxText = "100";
                        tpUsageFactor.UsageFactor = null;
                        // A new rate has no tiers yet, so Move Down starts disabled.
                        btnMoveDown.Enabled = false;
                        lcgRateTypeID.TabStop = false;
                        // Passes 0 as the rate ID because a new rate has none yet.
                        PopulateRateUsageReadMeasurementType(0);
                    }
                }
                else if (objRatesEldato.FormMode == FormModeConstants.EditMode)
                {
                    // In edit mode the service cannot be changed, and both the service and
                    // rate-code controls are taken out of the tab order.
                    lcgServiceID.ComboBoxEnabled = false;
                    ltgRateCode.TextBoxEnabled = true;
                    lcgServiceID.TabStop = false;
                    ltgRateCode.TabStop = false;
                    // Same load sequence as the clone path but keyed on the rate's own RateID,
                    // without the ClearCoreIDs calls and without the rename of the seasonal table.
                    DataSet dsRate = Utils.RemoteObjects.Invoke<IRates2, DataSet>(
                        objRates => objRates.FetchConsumptionRate(objRatesEldato.RateID, Common.NORDABEXInit.HideOldRateTiers));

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
                    objFormatter.CloneDatasetToEntity(dsRate.Tables["tblRateTier"], objFormRateDetail, objRateDetail);

                    // As in the clone path, the fetched tier table becomes dtbRateDetail and gets
                    // the LocalRow marker column.
                    dtbRateDetail = dsRate.Tables["tblRateTier"];
                    dtbRateDetail.Columns.Add("LocalRow");

                    var dtSeasonalRate = Utils.RemoteObjects.Invoke<IRates2, DataTable>(
                        objRates => objRates.FetchSeasonalRate(objRatesEldato.RateID)
                    );

                    var dsSeasonalRate = new DataSet();
                    dsSeasonalRate.Tables.Add(dtSeasonalRate);
                    SeasonalRate = dsSeasonalRate;
                    objFormRateDetail.FormMode = objRatesEldato.FormMode.ToString();
                    // Passes false, unlike the clone path.
                    PopulateChargeCalculationGrid(objFormRateDetail, false);
                    if (ltgPriorMonths.TextBoxText == "0")
                    {
                        ltgPriorMonths.TextBoxText = "";
                    }
                    lcgAllocationTypeID.ComboBoxEnabled = false;
                    PopulateRateUsageReadMeasurementType(objRatesEldato.RateID);
                    // The multiplier keeps the RateID it was fetched with.
                    objRateTierMultiplier = Utils.RemoteObjects.Invoke<IRates2, RateTierMultiplier>(objRates => objRates.FetchRateTierMultiplier(objRatesEldato.RateID));
                }

                // Move Up is disabled after every load; only Move Down is evaluated below.
                btnMoveUp.Enabled = false;
                // Styles are applied before the rebind that follows.
                ApplyGridStyle();

                //to update the new binding source after the modification of DataTable
                grdChargeCalculation.DataSource = null;
                grdChargeCalculation.DataSource = dtbRateDetail;

                // The CurrencyManager for the bound table gives the grid's current row position,
                // used to compare that row with the row after it.
                var objBindingManager = (CurrencyManager)grdChargeCalculation.BindingContext[grdChargeCalculation.DataSource];

                // Move Down is considered only in edit mode, with at least two tiers and a valid
                // current position.
                if (grdChargeCalculation != null &&
                    grdChargeCalculation.DataSource != null &&
                    ((DataTable)(grdChargeCalculation.DataSource)).Rows.Count > 1 &&
                    objRatesEldato.FormMode == FormModeConstants.EditMode &&
                    objBindingManager.Position != -1)
                {
                    // Move Down is enabled only when the current tier and the next one share an
                    // EffectiveDate. For example, at position 0 with rows 0 and 1 both dated the
                    // same day, it is enabled; if the dates differ, it stays off.
                    if (((DataTable)grdChargeCalculation.DataSource).Rows[objBindingManager.Position]["EffectiveDate"]
                        .Equals(((DataTable)grdChargeCalculation.DataSource)
                        .Rows[objBindingManager.Position + 1]["EffectiveDate"]))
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

                // Both move buttons keep their state only when ViewOnly is true. When ViewOnly is
                // false, both end up disabled whatever was decided above.
                btnMoveDown.Enabled &= ViewOnly;
                btnMoveUp.Enabled &= ViewOnly;

                // Runs after every branch has set UsageFactor: the fetched table in the clone and
                // edit paths, or null for a new rate.
                tpUsageFactor.PopulateFactorData();

                // Locks the averaging, date-range, usage and code fields when the form is in View
                // mode and the user either lacks Edit permission or the rate itself was opened in
                // edit mode. For example, a View form with Edit permission and an AddMode rate
                // stays unlocked.
                if ((objRatesEldato.FormMode == FormModeConstants.EditMode && FormMode == FormModeConstants.View && PermissionID == (int)NORDABEX.UMS.FWK.UI.AccessPermission.Edit)
                    || (PermissionID != (int)NORDABEX.UMS.FWK.UI.AccessPermission.Edit && FormMode == FormModeConstants.View))
                {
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
                    ltgMaxUsage.TextBoxEnabled = false;
                    ltgMinUsage.TextBoxEnabled = false;
                    ltgMinBills.TextBoxEnabled = false;
                    ltgAvgPercentNone.TextBoxEnabled = false;
                    ltgAvgCostNone.TextBoxEnabled = false;
                    ltgCustomAveragingRoutine.TextBoxEnabled = false;
                    ltgTopN.TextBoxEnabled = false;
                    ltgPriorMonths.TextBoxEnabled = false;

                    if (FormMode == FormModeConstants.View)
                    {
                        lcgSupplimentalRateID.ComboBoxEnabled = false;
                    }
                }
            }
            catch (FacadeException fe)
            {
                // Facade errors show their own message; any other error is translated through
                // CustomMessage. In both cases the setup steps after the failing one are skipped.
                MessageBox.Show(this, fe.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, Common.CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Event Handler for edit Button.
        /// </summary>
        private void nordabexTriBtnGrp1_EditClicked()
        {
            try
            {
                var navigator = new FormNavigatorClass();
                // The child dialog is disposed when this block ends, after its results have been
                // read back.
                using (var conUsageTierByAllocationRate = new EditConservationUsageTier())
                {
                    // Copies the grid's current row into the shared tier object, so the dialog
                    // opens on the selected tier.
                    objFormatter.CloneGridToFormProperty(grdChargeCalculation, objFormRateDetail);

                    // The filter is built from RateDetailID parsed as an integer. A non-numeric
                    // value makes int.Parse throw, which the general catch reports.
                    var rows = dtbRateDetail.Select("RateDetailID = " + int.Parse(objFormRateDetail.RateDetailID));
                    if (rows.Length > 0)
                    {
                        // If no row matches, AllocationDetailID keeps whatever value the shared
                        // object already had.
                        objFormRateDetail.AllocationDetailID = Convert.ToString(rows[0]["AllocationDetailID"]);
                    }

                    // The dialog receives the same tier table instance, not a copy.
                    conUsageTierByAllocationRate.RateDetail = dtbRateDetail; 

                    objFormRateDetail.FormMode = FormModeConstants.EditMode.ToString();
                    conUsageTierByAllocationRate.ELDATOProperty = objFormRateDetail;
                    // Convert.ToInt32 turns a null selected value into 0.
                    conUsageTierByAllocationRate.AllocationTypeID = Convert.ToInt32(lcgAllocationTypeID.ComboBoxSelectedValue);
                    // On Cancel, the method returns before any grid refresh or OK-button change.
                    if (navigator.ShowChildForm(conUsageTierByAllocationRate, this) == DialogResult.Cancel)
                    { return; }

                    if (conUsageTierByAllocationRate.ELDATOProperty != null)
                    {
                        // A TierNo of "0" skips the grid update, but the OK button is still
                        // enabled below.
                        if (objFormRateDetail.TierNo != "0")
                        {
                            NumberFormatInfo nf = CultureInfo.CurrentCulture.NumberFormat;
                            // Reads the cost back as a currency string in the current culture and
                            // rewrites it as a plain decimal. Under en-US, " $1,234.50 " is
                            // trimmed, parsed to 1234.50 and stored as "1234.50". An unparsable
                            // value throws into the general catch after the dialog has already
                            // closed.
                            decimal convAmount = decimal.Parse(objFormRateDetail.CostPerUnit.Trim(), NumberStyles.Currency, nf);
                            objFormRateDetail.CostPerUnit = convAmount.ToString();
                            // The entity is updated from the edited form object before the grid is
                            // rebuilt from it.
                            objFormatter.CloneFormPropertyToEntity(objFormRateDetail, objRateDetail);
                            PopulateChargeCalculationGrid(objFormRateDetail, false);
                            ocgRateBase.OKBtnEnabled = true;
                            // Styles are reapplied only when the grid has lost all of its table
                            // styles.
                            if (grdChargeCalculation.TableStyles.Count == 0)
                            {
                                ApplyGridStyle();
                            }
                            EnableUpDownButtons();
                        }
                        ocgRateBase.OKBtnEnabled = true;
                    }
                }
            }
            catch (FacadeException fe)
            {
                MessageBox.Show(this, fe.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, Common.CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Event Handler for add Button.
        /// </summary>
        private void nordabexTriBtnGrp1_AddClicked()
        {
            try
            {
                // The shared tier object is refreshed before it is handed to the dialog as a new
                // tier.
                objFormRateDetail.Refresh();
                var navigator = new FormNavigatorClass();
                using (var conUsageTierByAllocationRate = new EditConservationUsageTier())
                {
                    objFormRateDetail.FormMode = FormModeConstants.AddMode.ToString();
                    conUsageTierByAllocationRate.ELDATOProperty = objFormRateDetail;
                    conUsageTierByAllocationRate.RateDetail = dtbRateDetail;
                    conUsageTierByAllocationRate.AllocationTypeID = Convert.ToInt32(lcgAllocationTypeID.ComboBoxSelectedValue);
                    // The dialog result is ignored here, unlike in Edit. A cancelled add is
                    // filtered only by the ELDATOProperty and TierNo checks below.
                    navigator.ShowChildForm(conUsageTierByAllocationRate, this);
                    // A tier is added only when the dialog left ELDATOProperty set and assigned a
                    // TierNo other than "0".
                    if (conUsageTierByAllocationRate.ELDATOProperty != null && objFormRateDetail.TierNo != "0")
                    {
                        // The mode is set to Add again after the dialog returns, before the form
                        // values are copied into the entity.
                        objFormRateDetail.FormMode = FormModeConstants.AddMode.ToString();
                        objFormatter.CloneFormPropertyToEntity(objFormRateDetail, objRateDetail);
                        PopulateChargeCalculationGrid(objFormRateDetail, false);
                        // Clears DataMember and rebinds directly to dtbRateDetail so the grid
                        // shows the table itself.
                        grdChargeCalculation.DataMember = null;
                        grdChargeCalculation.DataSource = dtbRateDetail;
                        grdChargeCalculation.Refresh();
                        ocgRateBase.OKBtnEnabled = true;
                        // Marks the form as changed so the added tier counts as an unsaved edit.
                        blnTextChanged = true;

                        if (grdChargeCalculation.TableStyles.Count == 0)
                        {
                            ApplyGridStyle();
                        }
                        EnableUpDownButtons();
                    }
                }
            }
            catch (FacadeException fe)
            {
                MessageBox.Show(this, fe.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, Common.CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Event Handler for delete Button.
        /// </summary>
        private void tbgAddEditDelete_DeleteClicked()
        {
            try
            {
                string sEffectiveDate = null;
                // CurrentRowIndex is read before the delete confirmation flag is checked.
                int iCurRow = grdChargeCalculation.CurrentRowIndex;
                // getting effective date before deleting the tier
                sEffectiveDate = dtbRateDetail.Rows[iCurRow]["EffectiveDate"].ToString();

                // The delete only proceeds when the button group reports deleteStatus. The flag is
                // reset at the end of this block, including when the last-tier warning is shown.
                if (tbgAddEditDelete.deleteStatus)
                {
                    // A rate must keep at least one tier, so deleting the only row shows message
                    // 227 instead.
                    if (dtbRateDetail.Rows.Count == 1)
                    {
                        MessageBox.Show(Utils.Globalization.GetMessage(227.ToString()),
                            Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    else if (iCurRow >= 0)
                    {
                        // Tiers not marked "Y" in LocalRow came from the server, so a deletion key
                        // is queued for them.
                        if (dtbRateDetail.Rows[iCurRow]["LocalRow"].ToString() != "Y")
                        {
                            // The key joins RateDetailID, Version_No as Base64 and the user ID
                            // with "ß". For example, RateDetailID 15 with Version_No bytes 00 00
                            // 00 00 00 00 07 D1 gives "15ßAAAAAAAAB9E=ß" followed by the user ID.
                            string strDeletedID = dtbRateDetail.Rows[iCurRow]["RateDetailID"]
                                + "ß" + Convert.ToBase64String((byte[])dtbRateDetail.Rows[iCurRow]["Version_No"]) + "ß" + Common.NORDABEXInit.UserIDNo;
                            arlDelList.Add(strDeletedID);
                        }
                        objFormRateDetail.Refresh();
                        // The effective date read above is needed after this point because the row
                        // is gone once it is removed.
                        dtbRateDetail.Rows.RemoveAt(iCurRow);
                        // The grid is unbound before the table is repopulated and reordered, then
                        // rebound to the same table below.
                        grdChargeCalculation.DataSource = null;
                        PopulateChargeCalculationGrid(objFormRateDetail, false);
                        // reordering the datatable ids when ever a row is deleted from grid.
                        ReOrderTier(sEffectiveDate);

                        grdChargeCalculation.DataSource = null;
                        grdChargeCalculation.DataSource = dtbRateDetail;
                        grdChargeCalculation.Refresh();
                        blnTextChanged = true;
                        ocgRateBase.OKBtnEnabled = true;
                        // The move buttons are recalculated for the new row layout.
                        EnableUpDownButtons();
                    }
                    tbgAddEditDelete.deleteStatus = false;
                }
            }
            catch (FacadeException fe)
            {
                MessageBox.Show(this, fe.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, Common.CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Event handler for Moving up tier ID in Charge Calculation.
        /// </summary>
        /// <param name="sender"> The object from which this method is being called. </param>
        /// <param name="e"> The event arguments. </param>
        private void btnMoveUp_Click(object sender, EventArgs e)
        {
            try
            {
                // MoveRow sets this flag at its end, so it is true only if a move ran during this
                // click.
                blnHasMoved = false;
                int iCurRow = grdChargeCalculation.CurrentRowIndex;
                // Nothing moves unless the current row is also selected; MoveRow reselects the
                // moved row so repeated clicks keep working.
                if (grdChargeCalculation.IsSelected(iCurRow))
                {
                    MoveRow(iCurRow, true);
                }
                // Row 1 moving up lands at the top, so Move Up is turned off. This check runs
                // whether or not a move happened.
                if (iCurRow == 1)
                {
                    btnMoveUp.Enabled = false;
                    if (grdChargeCalculation != null &&
                    grdChargeCalculation.DataSource != null &&
                    ((DataTable)(grdChargeCalculation.DataSource)).Rows.Count > 0)
                    {
                        btnMoveDown.Enabled = true;
                    }
                }

                if (blnHasMoved)
                {
                    // After MoveRow the grid is bound to a copy of dtbRateDetail, so the position
                    // and EffectiveDate values come from that copy. The row count compared below
                    // comes from dtbRateDetail, which matches right after the copy.
                    var bindingManager = (CurrencyManager)grdChargeCalculation.BindingContext[grdChargeCalculation.DataSource];
                    if (bindingManager.Position > 0)
                    {
                        // Move Up stays on only when the row above has the same EffectiveDate. For
                        // example, if the rows above and current are both dated the same day it is
                        // enabled; if not, it is disabled.
                        if (!((DataTable)grdChargeCalculation.DataSource).Rows[bindingManager.Position]["EffectiveDate"]
                                .Equals(((DataTable)grdChargeCalculation.DataSource)
                                .Rows[bindingManager.Position - 1]["EffectiveDate"]))
                        {
                            btnMoveUp.Enabled = false;
                        }
                        else
                        {
                            btnMoveUp.Enabled = true;
                        }
                    }

                    // Move Down is set the same way against the row below, and only when a row
                    // below exists.
                    if (bindingManager.Position < dtbRateDetail.Rows.Count - 1)
                    {
                        if (!((DataTable)grdChargeCalculation.DataSource).Rows[bindingManager.Position]["EffectiveDate"]
                                .Equals(((DataTable)grdChargeCalculation.DataSource)
                                .Rows[bindingManager.Position + 1]["EffectiveDate"]))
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
            catch (FacadeException fe)
            {
                MessageBox.Show(this, fe.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, Common.CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Event handler for Moving Down tier ID in Charge Calculation.
        /// </summary>
        /// <param name="sender"> The object from which this method is being called. </param>
        /// <param name="e"> The event arguments. </param>
        private void btnMoveDown_Click(object sender, EventArgs e)
        {
            try
            {
                blnHasMoved = false;
                int iCurRow = grdChargeCalculation.CurrentRowIndex;
                if (grdChargeCalculation.IsSelected(iCurRow))
                {
                    MoveRow(iCurRow, false);
                }
                if (blnHasMoved)
                {
                    var bindingManager = (CurrencyManager)grdChargeCalculation.BindingContext[grdChargeCalculation.DataSource];
                    if (bindingManager.Position > 0)
                    {
                        if (!((DataTable)grdChargeCalculation.DataSource).Rows[bindingManager.Position]["EffectiveDate"]
                                .Equals(((DataTable)grdChargeCalculation.DataSource)
                                .Rows[bindingManager.Position - 1]["EffectiveDate"]))
                        {
                            btnMoveUp.Enabled = false;
                        }
                        else
                        {
                            btnMoveUp.Enabled = true;
                        }
                    }

                    // Move Down is disabled first, so it stays off when the moved row is now the
                    // last one.
                    btnMoveDown.Enabled = false;
                    if (bindingManager.Position < dtbRateDetail.Rows.Count - 1)
                    {
                        if (!((DataTable)grdChargeCalculation.DataSource).Rows[bindingManager.Position]["EffectiveDate"]
                                .Equals(((DataTable)grdChargeCalculation.DataSource)
                                .Rows[bindingManager.Position + 1]["EffectiveDate"]))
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
            catch (FacadeException fe)
            {
                MessageBox.Show(this, fe.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, Common.CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Moves a row up or down in the charge calculation grid.
        /// </summary>
        /// <param name="index"> The objects int value for Index. </param>
        /// <param name="isUp"> True or false depending on if the process is up button moving. </param>
        private void MoveRow(int index, bool isUp)
        {
            // The target is the neighbouring row: index - 1 going up, index + 1 going down.
            int iMoveIndex = isUp ? index - 1 : index + 1;

            // The values are copied into a new row because the original row is removed from the
            // table below before the reinsert.
            var dr = dtbRateDetail.NewRow();
            for (int i = 0; i < dtbRateDetail.Columns.Count; i++)
            {
                dr[i] = dtbRateDetail.Rows[index][i];
            }
            // TierNo is converted to byte, so a value above 255 would throw OverflowException into
            // the caller's catch.
            byte byTopTier = Convert.ToByte(dr["TierNo"]);
            byte byBottomTier = Convert.ToByte(dtbRateDetail.Rows[iMoveIndex]["TierNo"]);
            DateTime dteTopEffectiveDate = Convert.ToDateTime(dr["EffectiveDate"]);
            DateTime dteBottomEffectiveDate = Convert.ToDateTime(dtbRateDetail.Rows[iMoveIndex]["EffectiveDate"]);

            // Tier numbers are swapped only when both rows share an EffectiveDate and the
            // neighbour's tier is lower (going up) or higher (going down). For example, moving a
            // same-date tier 3 up past tier 2 makes it tier 2 and the other tier 3. Otherwise the
            // rows change places but keep their numbers.
            if (isUp && byBottomTier < byTopTier && dteBottomEffectiveDate == dteTopEffectiveDate ||
                    !isUp && byBottomTier > byTopTier && dteBottomEffectiveDate == dteTopEffectiveDate)
            {
                dr["TierNo"] = byBottomTier;
                dtbRateDetail.Rows[iMoveIndex]["TierNo"] = byTopTier;
            }

            dtbRateDetail.Rows.RemoveAt(index);
            dtbRateDetail.Rows.InsertAt(dr, iMoveIndex);
            // AcceptChanges marks every row in the table as Unchanged, not only the two moved
            // rows.
            dtbRateDetail.AcceptChanges();
            // The grid is bound to a copy, so edits made through the grid after a move do not
            // reach dtbRateDetail until another handler rebinds the table itself.
            grdChargeCalculation.DataSource = dtbRateDetail.Copy();
            grdChargeCalculation.Refresh();
            EnableButton();
            // Moves the cursor to the moved row while keeping the current column.
            grdChargeCalculation.CurrentCell = new DataGridCell(iMoveIndex, grdChargeCalculation.CurrentCell.ColumnNumber);
            // All rows are unselected and then only the moved row is selected, which keeps the
            // IsSelected check in the move handlers true on the next click.
            for (int i = 0; i < ((DataTable)grdChargeCalculation.DataSource).Rows.Count; i++)
            {
                grdChargeCalculation.UnSelect(i);
            }
            grdChargeCalculation.Select(iMoveIndex);
            blnHasMoved = true;
        }

        /// <summary>
        /// Marks the form as changed and enables the OK button.
        /// </summary>
        private void EnableButton()
        {
            // Sets the changed flag and turns on the OK button through NordabexOKBtn; each step is
            // skipped if its state is already set.
            if (!blnTextChanged)
            {
                blnTextChanged = true;
            }
            if (!ocgRateBase.NordabexOKBtn.Enabled)
            {
                ocgRateBase.NordabexOKBtn.Enabled = true;
            }
        }
    }
}
