/*
 * Saves a rate that combines consumption tiers with multiple fixed items, and manages the tier and
 * fixed-item grids that feed that save. On OK, the form is validated, form values are copied onto
 * the entity objects, and each entity and detail table is turned into XML. All of it goes out in
 * one remote create or edit call, chosen by the entity's form mode. Tier add, edit and delete
 * change dtbRateDetail through child dialogs or directly, then redraw the grid and mark the form
 * changed through blnTextChanged and the OK button. Move up and down swap neighbouring tier rows;
 * MoveRow sets blnHasMoved, and the button handlers use it to allow moves only between rows with
 * the same effective date.
 */
using System;
using System.Data;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.ELDATO.Rates;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using FormModes = NORDABEX.UMS.FWK.UI.NordabexForms.NordabexBaseForm.FormModes;
using PermissionType = NORDABEX.UMS.FWK.UI.AccessPermission;
using RateTax = NORDABEX.UMS.ELDATO.Rates.RateTax;
using RateSLIP = NORDABEX.UMS.ELDATO.Rates.RateSLIP;
using RateDetail = NORDABEX.UMS.ELDATO.Rates.RateDetail;

namespace NORDABEX.UMS.Client.Forms.Rates
{
    public partial class EditMultipleFixedItemandConsumptionRateDetails : RateBase
    {
        /// <summary>
        /// Runs only if OkToSave passes. Any exception from the copy, serialization or remote call
        /// is shown in a message box and the form stays open, because Close is reached only after
        /// the remote call returns.
        /// </summary>
        private void ocgRateBase_OKClicked()
        {
            if (OkToSave())
            {
                string strRateXml = "";
                string strUsgXml = "";
                string strAvgXml = "";
                string strBaseXml = "";
                string strPhaseXml = "";
                string strSlipXml = "";
                string strTaxXml = "";
                string strConDtlXml = "";
                string strMfiDtlXml = "";
                string strRateSeasonalXML = "";

                try
                {
                    objFormatter.CloneFormToEntity(this, objFormRates, objRatesEldato);
                    objFormatter.CloneFormToEntity(this, objFormRateUsage, objRateUsage);
                    // Set after the clone so that no form value can replace it.
                    objRateUsage.RateOverrideID = 1;
                    objFormatter.CloneFormToEntity(this, objFormRateAvg, objRateAvg);
                    objRatesEldato.UserAltered = intUserId;
                    objRateUsage.UserAltered = intUserId;
                    objRateAvg.UserAltered = intUserId;
                    tpUsageFactor.UserAltered = intUserId;
                    objFormatter.CloneFormToEntity(this, objFormRateBase, objRateBase);
                    objRateBase.UserAltered = intUserId;
                    // The unboxing cast throws if the selected value is not a boxed int, and the
                    // general catch below reports it.
                    objRatesEldato.PrimeServiceID = (int)lcgAltServiceID.ComboBoxSelectedValue;
                    // Stored as Int16: 1 when prorating is checked, otherwise 0.
                    objRatesEldato.RateChangeMethodID = chkProrateChange.Checked ? Convert.ToInt16(1) : Convert.ToInt16(0);

                    // Taxes, fees, both detail arrays and the phase are collected before the mode
                    // branch, so Add and Edit send the same data.
                    RateTax[] rateTax = GetTaxes();
                    RateSLIP[] rateSlip = GetFees();
                    // Usage tiers come from dtbRateDetail and fixed items from dtbRateDetailMFI,
                    // each tagged with its ItemType.
                    RateDetail[] rateDetail = GetRateDetails(dtbRateDetail, (int)ItemType.Usage);
                    RateDetail[] rateDetailMfi = GetRateDetails(dtbRateDetailMFI, (int)ItemType.MultipleFixedItem);

                    objRatePhase = GetRatePhase();

                    // The allowance and measurement-type XML are built once here and passed
                    // unchanged in both branches.
                    var allowanceXml = tpUsageAllowance.GetXml();
                    string rateUsageMeasurementTypeXml = dsRateUsageMeasurementType.GetXml();

                    // FormMode is compared as an int. In any mode other than Add or Edit, no
                    // remote call is made, yet blnTextChanged is cleared and the form still
                    // closes.
                    if (objRatesEldato.FormMode == (int)FormModes.Add)
                    {
                        tpUsageFactor.FormMode = FormModes.Add;
                        // Only Add stamps DateAltered; Edit keeps whatever values the clone
                        // produced.
                        objRatesEldato.DateAltered = DateTime.Now;
                        objRateUsage.DateAltered = DateTime.Now;
                        objRateUsage.FormMode = FormModes.Add;
                        objRateAvg.DateAltered = DateTime.Now;
                        objRateAvg.FormMode = FormModes.Add;
                        objRateBase.DateAltered = DateTime.Now;
                        objRateBase.FormMode = FormModes.Add;
                        strRateXml = objFormatter.GetXML(objRatesEldato);
                        // A GL code of -1 is sent as 0. It must be replaced before GetXML runs,
                        // because the XML is a snapshot of the entity.
                        if (objRateUsage.UsageGLCodeID == -1)
                        {
                            objRateUsage.UsageGLCodeID = 0;
                        }
                        strUsgXml = objFormatter.GetXML(objRateUsage);
                        strAvgXml = objFormatter.GetXML(objRateAvg);
                           
                        if (objRateBase.BaseGLCodeID == -1)
                        {
                            objRateBase.BaseGLCodeID = 0;
                        }
                        strBaseXml = objFormatter.GetXML(objRateBase);
                        strPhaseXml = objFormatter.GetXML(objRatePhase);
                        strSlipXml = objFormatter.GetXML(rateSlip);
                        strTaxXml = objFormatter.GetXML(rateTax);
                        strConDtlXml = objFormatter.GetXML(rateDetail);
                        strMfiDtlXml = objFormatter.GetXML(rateDetailMfi);

                        // Read after tpUsageFactor.FormMode is set to Add above.
                        var strRateUsageFactorXML = tpUsageFactor.GetFactorXML();
                        strRateSeasonalXML = SeasonalRate.GetXml();

                        // One remote call carries every XML piece plus objRateTierMultiplier,
                        // which is passed as an object rather than as XML.
                        RemoteObjects.Invoke<IRates2>(objRates => objRates.CreateMFIConsumptionRate(strRateXml, strUsgXml, strAvgXml, strBaseXml,
                                    strPhaseXml, strSlipXml, strTaxXml, strConDtlXml,
                                    strMfiDtlXml, strRateUsageFactorXML, strRateSeasonalXML, allowanceXml, rateUsageMeasurementTypeXml, objRateTierMultiplier));

                    }
                    else if (objRatesEldato.FormMode == (int)FormModes.Edit)
                    {
                        // The factor tab gets the existing rate ID before its XML is taken further
                        // down.
                        tpUsageFactor.FactorRateID = objRatesEldato.RateID;
                        tpUsageFactor.FormMode = FormModes.Edit;
                        objRateUsage.FormMode = FormModes.Edit;
                        objRateAvg.FormMode = FormModes.Edit;
                        objRateBase.FormMode = FormModes.Edit;
                        strRateXml = objFormatter.GetXML(objRatesEldato);
                        if (objRateUsage.UsageGLCodeID == -1)
                        {
                            objRateUsage.UsageGLCodeID = 0;
                        }
                        strUsgXml = objFormatter.GetXML(objRateUsage);
                        strAvgXml = objFormatter.GetXML(objRateAvg);
                           
                        if (objRateBase.BaseGLCodeID == -1)
                        {
                            objRateBase.BaseGLCodeID = 0;
                        }
                        strBaseXml = objFormatter.GetXML(objRateBase);
                        strPhaseXml = objFormatter.GetXML(objRatePhase);
                        strSlipXml = objFormatter.GetXML(rateSlip);
                        strTaxXml = objFormatter.GetXML(rateTax);
                        strConDtlXml = objFormatter.GetXML(rateDetail);
                        strMfiDtlXml = objFormatter.GetXML(rateDetailMfi);

                        // The delete lists are sent only on Edit. ToArray(typeof(string)) throws
                        // InvalidCastException if any entry is not a string.
                        string[] consumptionDelID = (string[])arlConDelList.ToArray(typeof(string));
                        string[] multipleFixedDelID = (string[])arlMfiDelList.ToArray(typeof(string));

                        // The consumption entries take the form ID, ß, base64 version, ß, user ID,
                        // built in tbgAddEditDelete_DeleteClicked.
                        string strRateDelXML = objFormatter.GetXML(consumptionDelID);
                        string strMfiDelXML = objFormatter.GetXML(multipleFixedDelID);

                        var strRateUsageFactorXML = tpUsageFactor.GetFactorXML();
                        strRateSeasonalXML = SeasonalRate.GetXml();
                        RemoteObjects.Invoke<IRates2>(objRates => objRates.EditMFIConsumptionRate(strRateXml, strUsgXml, strAvgXml, strBaseXml,
                                        strPhaseXml, strSlipXml, strTaxXml, strConDtlXml,
                                        strMfiDtlXml, strRateDelXML, strMfiDelXML, strRateUsageFactorXML, strRateSeasonalXML, allowanceXml, rateUsageMeasurementTypeXml, objRateTierMultiplier));

                    }
                    // Cleared before Close so that the form no longer counts as changed when it
                    // closes.
                    blnTextChanged = false;
                    Close();
                }
                catch (FacadeException fex)
                {
                    // Facade errors are formatted with eprBase and this form; any other exception
                    // is reported as ErrorType.EppError.
                    MessageBox.Show(this, CustomMessage.Get(fex, eprBase, this), Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.EppError), Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
            }
        }

        /// <summary>
        /// Returns false and shows one message for the first failing rule; returns true only when
        /// validation passes and both grids have rows.
        /// </summary>
        private bool OkToSave()
        {
            // Both checks run before either result is tested, so the allowance tab is validated
            // even when ValidateData fails.
            var validateData = ValidateData();
            var usgAllowanceReport = tpUsageAllowance.IsValidData();
            if (!validateData || !usgAllowanceReport)
            {
                // The allowance tab is brought forward only when it alone failed. If both checks
                // fail, the selected tab stays where it is.
                if (validateData && !usgAllowanceReport)
                {
                    tpcRateBase.SelectedTab = tpUsageAllowance;
                }
                MessageBox.Show(this, CustomMessage.Get(ErrorType.ValidForm), Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }
            else
            {
                // Each grid needs at least one row. Two empty grids give the single message 230
                // rather than 228 and 227. Example: 2 fixed items and 0 tiers gives message 227.
                if (dtbRateDetailMFI.Rows.Count == 0 && dtbRateDetail.Rows.Count == 0)
                {
                    MessageBox.Show(Globalization.GetMessage(230.ToString()), Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return false;
                }
                else if (dtbRateDetailMFI.Rows.Count == 0)
                {
                    MessageBox.Show(Globalization.GetMessage(228.ToString()), Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return false;
                }
                else if (dtbRateDetail.Rows.Count == 0)
                {
                    MessageBox.Show(Globalization.GetMessage(227.ToString()), Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Opens EditUsageTier in Add mode with a reset objFormRateDetail and the live
        /// dtbRateDetail. Cancel returns at once, skipping even EnableButtons.
        /// </summary>
        private void tbgAddEditDelete_AddClicked()
        {
            try
            {
                objFormRateDetail.Refresh();

                FormNavigatorClass objFormNavigatorRateUsageTier = new FormNavigatorClass();

                EditUsageTier objEditUsageTier = new EditUsageTier();
                objFormRateDetail.FormMode = ((int)FormModes.Add).ToString();
                objEditUsageTier.ELDATOProperty = objFormRateDetail;
                objEditUsageTier.RateDetail = dtbRateDetail;

                var dialogResult = objFormNavigatorRateUsageTier.ShowChildForm(objEditUsageTier, this);
                if (dialogResult == DialogResult.Cancel)
                {
                    return;
                }

                // A TierNo of "0" leaves the grid and the changed flags untouched.
                if ((objEditUsageTier.ELDATOProperty != null) && (objFormRateDetail.TierNo != "0"))
                {
                    objFormRateDetail.FormMode = ((int)FormModes.Add).ToString();
                    objFormatter.CloneFormPropertyToEntity(objFormRateDetail, objRateDetail);                       
                    PopulateChargeCalculationGrid(objFormRateDetail,false);

                    // DataSource is set to null first so the grid rebinds. It then shows a copy of
                    // dtbRateDetail, so later changes to the table appear only after another
                    // rebind.
                    grdChargeCalculation.DataSource = null;
                    grdChargeCalculation.DataSource = dtbRateDetail.Copy();
                    grdChargeCalculation.Refresh();
                    blnTextChanged = true;
                    ocgRateBase.OKBtnEnabled = true;
                    // Styles are applied only once, while the grid has none.
                    if (grdChargeCalculation.TableStyles.Count == 0)
                    {
                        ApplyGridStyle();
                    }
                }
                
                // Runs whether or not a tier was added, as long as the dialog was not cancelled.
                EnableButtons();
            }
            catch (FacadeException fex)
            {
                MessageBox.Show(this, fex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.General), Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        /// <summary>
        /// Works out the move buttons in stages. Position rules come first, then the Delete-mode
        /// rule, then the same-date rule after a move. A final permission gate can only switch
        /// buttons off.
        /// </summary>
        private void EnableButtons()
        {
            try
            {
                // With 3 rows, current row 0 gives up off and down on; row 2 gives down off and up
                // on; row 1 turns both on, through the else branches.
                if (dtbRateDetail.Rows.Count > 1)
                {
                    // Selects the current row so that it counts as selected for the next move
                    // click, which checks IsSelected.
                    grdChargeCalculation.Select(grdChargeCalculation.CurrentRowIndex);
                    if (grdChargeCalculation.CurrentRowIndex == 0)
                    {
                        btnMoveUp.Enabled = false;
                        btnMoveDown.Enabled = true;
                    }
                    else
                    {
                        btnMoveDown.Enabled = true;
                    }
                    if (grdChargeCalculation.CurrentRowIndex == (dtbRateDetail.Rows.Count - 1))
                    {
                        btnMoveDown.Enabled = false;
                        btnMoveUp.Enabled = true;
                    }
                    else
                    {
                        if (grdChargeCalculation.CurrentRowIndex != 0)
                            btnMoveUp.Enabled = true;
                    }
                }
                else if (dtbRateDetail.Rows.Count == 0 || dtbRateDetail.Rows.Count == 1)
                {
                    btnMoveDown.Enabled = false;
                    btnMoveUp.Enabled = false;
                }
                // In Delete mode both moves are turned off. The one exception is a ChiefUpdate
                // user whose entity is not in Edit mode.
                if ((objRatesEldato.FormMode == (int)FormModes.Edit && FormMode == (int)FormModes.Delete && PermissionID == (int)PermissionType.ChiefUpdate) || (PermissionID != (int)PermissionType.ChiefUpdate && FormMode == (int)FormModes.Delete))
                {
                    btnMoveUp.Enabled = false;
                    btnMoveDown.Enabled = false;
                }
                // After a move, each button is allowed only toward a neighbour with an equal
                // EffectiveDate. Example: dates A, A, B at position 1 give up on and down off.
                if (blnHasMoved)
                {
                    var cm = (CurrencyManager)grdChargeCalculation.BindingContext[grdChargeCalculation.DataSource];
                    // The position bounds stop reads of row -1 or of a row past the end. The grid
                    // copy and dtbRateDetail have the same row count.
                    if (cm.Position > 0)                    
                    {
                        if (!((DataTable)grdChargeCalculation.DataSource).Rows[cm.Position]["EffectiveDate"].Equals(((DataTable)grdChargeCalculation.DataSource).Rows[cm.Position - 1]["EffectiveDate"]))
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
                        if (!((DataTable)grdChargeCalculation.DataSource).Rows[cm.Position]["EffectiveDate"].Equals(((DataTable)grdChargeCalculation.DataSource).Rows[cm.Position + 1]["EffectiveDate"]))
                        {
                            btnMoveDown.Enabled = false;
                        }
                        else
                        {
                            btnMoveDown.Enabled = true;
                        }
                    }
                }

                // The &= can only turn a button off. Both buttons end up off below AspAdd
                // permission or when the entity is in Delete mode.
                btnMoveDown.Enabled &= (intPermissionID >= (int)PermissionType.AspAdd && !(objRatesEldato.FormMode == (int)FormModes.Delete));
                btnMoveUp.Enabled &= (intPermissionID >= (int)PermissionType.AspAdd && !(objRatesEldato.FormMode == (int)FormModes.Delete));

            }
            catch (FacadeException fex)
            {
                MessageBox.Show(this, fex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.General), Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        /// <summary>
        /// The current grid row is copied into objFormRateDetail, which the dialog edits in Edit
        /// mode. Cancel returns without any change.
        /// </summary>
        private void tbgAddEditDelete_EditClicked()
        {
            try
            {
                FormNavigatorClass formNavigatorClass = new FormNavigatorClass();
                EditUsageTier objEditUsageTier = new EditUsageTier();
                objFormatter.CloneGridToFormProperty(grdChargeCalculation, objFormRateDetail);

                objFormRateDetail.FormMode = ((int)FormModes.Edit).ToString();
                objEditUsageTier.ELDATOProperty = objFormRateDetail;
                objEditUsageTier.RateDetail = dtbRateDetail;
                var dialogResult = formNavigatorClass.ShowChildForm(objEditUsageTier,this);
                if (dialogResult == DialogResult.Cancel)
                {
                    return;
                }
                if (objEditUsageTier.ELDATOProperty != null)
                {
                    // A TierNo of "0" skips the grid update, but OK is still enabled below
                    // whenever the dialog returned a property.
                    if (objFormRateDetail.TierNo != "0")
                    {
                        objFormatter.CloneFormPropertyToEntity(objFormRateDetail, objRateDetail);
                        PopulateChargeCalculationGrid(objFormRateDetail, false);
                        blnTextChanged = true;
                        ocgRateBase.OKBtnEnabled = true;

                        if (grdChargeCalculation.TableStyles.Count == 0)
                        {
                            ApplyGridStyle();
                        }
                    }
                    ocgRateBase.OKBtnEnabled = true;
                }
            }
            catch (FacadeException fex)
            {
                MessageBox.Show(this, fex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.General), Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        /// <summary>
        /// Does nothing when the grid has no current row, where CurrentRowIndex is -1.
        /// </summary>
        private void tbgAddEditDelete_DeleteClicked()
        {
            int currentRowIndex = grdChargeCalculation.CurrentRowIndex;
            if (currentRowIndex >= 0)
            {
                try
                {
                    string strSelectedRate = null;
                    int cRowIndex = grdChargeCalculation.CurrentRowIndex;
                    // The effective date is read before the row is removed, because ReOrderTier
                    // needs it afterwards.
                    strSelectedRate = dtbRateDetail.Rows[cRowIndex]["EffectiveDate"].ToString();
                    // deleteStatus gates the delete and is reset after every attempt, including a
                    // refused one.
                    if (tbgAddEditDelete.deleteStatus)
                    {
                        // The last remaining tier cannot be deleted, which matches the rule in
                        // OkToSave.
                        if (dtbRateDetail.Rows.Count == 1)
                        {
                            MessageBox.Show(Globalization.GetMessage(227.ToString()), Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        }
                        else if (grdChargeCalculation.IsSelected(cRowIndex))
                        {
                            // Rows marked LocalRow "Y" are only dropped. Other rows are recorded
                            // for EditMFIConsumptionRate; for example ID 42 with version bytes 00
                            // 00 00 01 becomes 42ßAAAAAQ==ß followed by the user ID. The cast
                            // throws if Version_No is DBNull.
                            if (dtbRateDetail.Rows[currentRowIndex]["LocalRow"].ToString() != "Y")
                            {
                                string newID = dtbRateDetail.Rows[cRowIndex]["RateDetailID"].ToString() + 'ß'
                                    + Convert.ToBase64String((byte[])(dtbRateDetail.Rows[cRowIndex]["Version_No"])) + 'ß'
                                    + NORDABEXInit.UserIDNo;
                                arlConDelList.Add(newID);
                            }
                            objFormRateDetail.Refresh();
                            // Uses the grid row index as a table index, so it relies on the grid
                            // order matching the order of dtbRateDetail.
                            dtbRateDetail.Rows.RemoveAt(cRowIndex);
                            blnTextChanged = true;
                            ocgRateBase.OKBtnEnabled = true;
                            // Called with the deleted row's effective date, after the removal.
                            ReOrderTier(strSelectedRate);

                            PopulateChargeCalculationGrid(objFormRateDetail,false);

                            ocgRateBase.NordabexOKBtn.Enabled = true;
                            EnableButtons();
                        }
                        tbgAddEditDelete.deleteStatus = false;
                    }
                }
                catch (FacadeException fex)
                {
                    MessageBox.Show(this, fex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.General), Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
            }
        }

        /// <summary>
        /// blnHasMoved is reset first, so the same-date check below runs only if MoveRow actually
        /// ran.
        /// </summary>
        private void btnMoveUp_Click(object sender, EventArgs e)
        {
            try
            {
                blnHasMoved = false;
                int rowIndex = grdChargeCalculation.CurrentRowIndex;

                if (grdChargeCalculation.IsSelected(rowIndex))
                {                 
                    MoveRow(rowIndex, isUp: true);
                }

                // Uses the index from before the move. Moving from row 1 lands on row 0, so up is
                // turned off; this also happens when the row was not selected.
                if (rowIndex == 1)
                {
                
                    btnMoveUp.Enabled = false;                    
                    if (grdChargeCalculation != null && grdChargeCalculation.DataSource != null && ((DataTable)grdChargeCalculation.DataSource).Rows.Count > 0)
                    {
                        btnMoveDown.Enabled = true;
                    }
                }

                #region -- Batch Up -- Allow moving only within rows of the same effective date
                // Takes the same steps as the same-date stage of EnableButtons, applied to the
                // row's new position.
                if (blnHasMoved)
                {
                    var cm = (CurrencyManager)grdChargeCalculation.BindingContext[grdChargeCalculation.DataSource];
                    if (cm.Position > 0)                    
                    {
                        if (!((DataTable)grdChargeCalculation.DataSource).Rows[cm.Position]["EffectiveDate"].Equals(((DataTable)grdChargeCalculation.DataSource).Rows[cm.Position - 1]["EffectiveDate"]))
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
                        if (!((DataTable)grdChargeCalculation.DataSource).Rows[cm.Position]["EffectiveDate"].Equals(((DataTable)grdChargeCalculation.DataSource).Rows[cm.Position + 1]["EffectiveDate"]))
                        {
                            btnMoveDown.Enabled = false;
                        }
                        else
                        {
                            btnMoveDown.Enabled = true;
                        }
                    }
                }
                #endregion


            }
            catch (FacadeException fex)
            {
               MessageBox.Show(this, fex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.General), Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        /// <summary>
        /// Swaps the row at index with its neighbour above or below. Callers keep index in range by
        /// enabling the buttons; an index of -1 or one past the end throws, and the caller's catch
        /// reports it.
        /// </summary>
        private void MoveRow(int index, bool isUp)
        {
            int i = (isUp) ? index - 1 : index + 1;
            // clone the row at index
            var row = dtbRateDetail.NewRow();
            // The values are copied into a fresh row from NewRow so it can be inserted after the
            // original is removed.
            for (int j = 0; j < dtbRateDetail.Columns.Count; j++)
            {
                row[j] = dtbRateDetail.Rows[index][j];
            }
            // Convert.ToByte throws OverflowException for a tier number above 255.
            var TierIndex = Convert.ToByte(row["TierNo"]);
            var AboveTierIndex = Convert.ToByte(dtbRateDetail.Rows[i]["TierNo"]);
            var rowEffDate = Convert.ToDateTime(row["EffectiveDate"]);
            var aboveRowEffDate= Convert.ToDateTime(dtbRateDetail.Rows[i]["EffectiveDate"]);

            // Tier numbers swap only when both rows share an effective date and are in order.
            // Example: tier 1 and tier 2 on one date, moving the second up, gives the moved row
            // tier 1 and the other tier 2. If the dates differ, the rows change places but keep
            // their tier numbers.
            if ((isUp && AboveTierIndex < TierIndex && aboveRowEffDate == rowEffDate)
                || (!isUp && AboveTierIndex > TierIndex && aboveRowEffDate == rowEffDate))
            {
                row["TierNo"] = AboveTierIndex;
                dtbRateDetail.Rows[i]["TierNo"] = TierIndex;
            }

            // delete the row at index
            dtbRateDetail.Rows.RemoveAt(index);
            // insert the cloned row at the target index
            dtbRateDetail.Rows.InsertAt(row, i);
            // Marks every row Unchanged, so the table's row states no longer show what was edited.
            dtbRateDetail.AcceptChanges();
            
            // Rebinds to a fresh copy so that the grid shows the new order.
            grdChargeCalculation.DataSource = dtbRateDetail.Copy();
            grdChargeCalculation.Refresh();
            EnableButton();
            // Keeps the column and moves the current cell to the new row position.
            grdChargeCalculation.CurrentCell = new DataGridCell(i, grdChargeCalculation.CurrentCell.ColumnNumber);
            // Clears all selections and then selects only the moved row, because the next move
            // click needs IsSelected on it.
            for (int j = 0; j < ((DataTable)grdChargeCalculation.DataSource).Rows.Count; j++)
            {
                grdChargeCalculation.UnSelect(j);
            }
            grdChargeCalculation.Select(i);
            // Tells the calling button handler that a swap happened, so it can apply the same-date
            // rule.
            blnHasMoved = true;
        }

        /// <summary>
        /// Unlike move up, there is no special case for reaching the last row here; only the
        /// same-date block adjusts the buttons.
        /// </summary>
        private void btnMoveDown_Click(object sender, EventArgs e)
        {
            try
            {
                blnHasMoved = false;
                int rowIndex = grdChargeCalculation.CurrentRowIndex;

                if (grdChargeCalculation.IsSelected(rowIndex))
                {                    
                    MoveRow(rowIndex, isUp: false);
                }

                #region -- Batch Down -- Allow moving only within rows of the same effective date
                if (blnHasMoved) 
                {
                    var cm = (CurrencyManager)grdChargeCalculation.BindingContext[grdChargeCalculation.DataSource];
                    if (cm.Position > 0)                    
                    {
                        if (!((DataTable)grdChargeCalculation.DataSource).Rows[cm.Position]["EffectiveDate"].Equals(((DataTable)grdChargeCalculation.DataSource).Rows[cm.Position - 1]["EffectiveDate"]))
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
                        if (!((DataTable)grdChargeCalculation.DataSource).Rows[cm.Position]["EffectiveDate"].Equals(((DataTable)grdChargeCalculation.DataSource).Rows[cm.Position + 1]["EffectiveDate"]))
                        {
                            btnMoveDown.Enabled = false;
                        }
                        else
                        {
                            btnMoveDown.Enabled = true;
                        }
                    }
                }
                #endregion
            }
            catch (FacadeException fex)
            {
                MessageBox.Show(this, fex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.General), Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        /// <summary>
        /// Marks the form changed and enables OK; each assignment is made only when the value is
        /// not already set.
        /// </summary>
        private void EnableButton()
        {
            if (!blnTextChanged)
            {
                blnTextChanged = true;
            }
             if (!ocgRateBase.NordabexOKBtn.Enabled)
            {
                ocgRateBase.NordabexOKBtn.Enabled = true;
            }
        }

        /// <summary>
        /// Runs only when ServiceSelected passes. The dialog is disposed by the using block once it
        /// closes.
        /// </summary>
        private void btnAddEditDeleteMfItems_AddClicked()
        {
            if (ServiceSelected())
            {
                try
                {
                    objFormRateDetailMFI.Refresh();

                    FormNavigatorClass objFormNavigatorMFI = new FormNavigatorClass();
                    // Convert.ToInt32 turns a null selected value into 0, and the same service ID
                    // is passed both to the constructor and to ServiceId.
                    using (EditMultipleFixedItem objEditMFI = new EditMultipleFixedItem(Convert.ToInt32(lcgServiceID.ComboBoxSelectedValue)))
                    {
                        objFormRateDetailMFI.FormMode = ((int)FormModes.Add).ToString();
                        objEditMFI.ELDATOProperty = objFormRateDetailMFI;
                        objEditMFI.ServiceId = Convert.ToInt32(lcgServiceID.ComboBoxSelectedValue);
                        objEditMFI.RateDetails = dtbRateDetailMFI;

                        var dialogResult = objFormNavigatorMFI.ShowChildForm(objEditMFI, this);
                        if (dialogResult == DialogResult.Cancel)
                        {
                            return;
                        }

                        // An MFItemID of "0" leaves the fixed-item grid untouched.
                        if ((objEditMFI.ELDATOProperty != null) && (objFormRateDetailMFI.MFItemID != "0"))
                        {
                            objFormRateDetailMFI.FormMode = ((int)FormModes.Add).ToString();
                            objFormatter.CloneFormPropertyToEntity(objFormRateDetailMFI, objRateDetailMFI);                                                    
                            PopulateMFIChargeCalculationGrid(objFormRateDetailMFI,false);

                            // Unlike the tier add, the grid is refreshed here but not rebound.
                            grdMFIChargeCalculation.Refresh();
                            blnTextChanged = true;
                            ocgRateBase.OKBtnEnabled = true;
                            if (grdMFIChargeCalculation.TableStyles.Count == 0)
                            {
                                ApplyMFIGridStyle();
                            }
                        }
                    }
                }
                catch (FacadeException fex)
                {
                    MessageBox.Show(this, fex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.General), Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
            }
        }
    }
}
