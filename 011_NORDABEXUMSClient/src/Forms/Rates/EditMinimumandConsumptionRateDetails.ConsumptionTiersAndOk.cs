/*
 * Runs the consumption-tier grid and the save path of the minimum-and-consumption rate form. The
 * grid's rows live in the DataTable dtbConsTier. Add and Edit round-trip one tier through the
 * EditUsageTier dialog and objFormatter. Delete queues a delete key in arlDelList, and
 * MoveUp/MoveDown reorder rows through MoveRow, which reports success in blnHasMoved. The OK
 * handler validates with OkToSave, copies form values into the rate entities, serialises them
 * (including arlDelList) to XML and sends them to IRates2. PopulateFormCombos fills the form's
 * combos from remote prepopulate datasets.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

using NORDABEX.UMS.Client.ELDATO.Rates;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.ELDATO.Rates;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.ExceptionManager;

using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.Common;
using fw = NORDABEX.UMS.SDK.Client;
using NORDABEXFormMode = NORDABEX.UMS.FWK.UI.FormMode;
using ErrorType = NORDABEX.UMS.Client.Utils.Enumerations.ErrorType;
using NORDABEX.UMS.Client.Controllers.Inventory;

namespace NORDABEX.UMS.Client.Forms.Rates
{
    public partial class EditMinimumandConsumptionRateDetails : RateBase
    {


        #region - Event Handling - tbgConsumptionTier Add Clicked
        /// <summary>
        /// Opens EditUsageTier in Add mode with a blank FormRateDetail. On OK, it turns the
        /// returned detail into a RateDetail entity, appends it to dtbConsTier and redraws the
        /// grid. Cancel leaves the table untouched.
        /// </summary>
        private void tbgConsumptionTier_AddClicked()
        {
            try
            {
                NORDABEX.UMS.Client.ELDATO.Rates.FormRateDetail eldatoRateDetail = new NORDABEX.UMS.Client.ELDATO.Rates.FormRateDetail();

                // FormMode is held as the string form of the enum's integer value, not as the enum
                // itself.
                eldatoRateDetail.FormMode = ((int)(NORDABEXFormMode.Add)).ToString();

                FormNavigatorClass objNavigator = new FormNavigatorClass();

                using (EditUsageTier objTierUsage = new EditUsageTier())
                {
                    objTierUsage.ELDATOProperty = eldatoRateDetail;

                    // The dialog gets the live tier table, so it can see the tiers already
                    // entered.
                    objTierUsage.RateDetail = dtbConsTier;

                    // Returning inside the using block still disposes the dialog.
                    if (objNavigator.ShowChildForm(objTierUsage, this) == DialogResult.Cancel)
                    {
                        return;
                    }

                    // Read back from the dialog rather than reusing the local, because the dialog
                    // may have assigned a different object to ELDATOProperty.
                    eldatoRateDetail = (NORDABEX.UMS.Client.ELDATO.Rates.FormRateDetail)objTierUsage.ELDATOProperty;

                    NORDABEX.UMS.ELDATO.Rates.RateDetail objRateDetail = new NORDABEX.UMS.ELDATO.Rates.RateDetail();

                    objFormatter.CloneFormPropertyToEntity(eldatoRateDetail, objRateDetail);

                    objFormatter.AddRowToDataTable(objRateDetail, dtbConsTier, grdConsChargeCalculation, (int)(NORDABEXFormMode.Add));

                    // Redraw first and then refresh the up/down buttons, so the button states
                    // reflect the new row set.
                    PopulateCosTierGrid();

                    EnableUpDownButtons();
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

        #region - Event Handling - tbgConsumptionTier Edit Clicked
        /// <summary>
        /// Seeds a FormRateDetail from the grid's current row, opens the dialog in Edit mode, and
        /// on OK writes the result back into dtbConsTier.
        /// </summary>
        private void tbgConsumptionTier_EditClicked()
        {
            try
            {

                NORDABEX.UMS.Client.ELDATO.Rates.FormRateDetail eldatoRateDetail = new NORDABEX.UMS.Client.ELDATO.Rates.FormRateDetail();

                objFormatter.CloneGridToFormProperty(grdConsChargeCalculation, eldatoRateDetail);

                eldatoRateDetail.FormMode = ((int)(NORDABEXFormMode.Edit)).ToString();

                FormNavigatorClass objNavigator = new FormNavigatorClass();

                using (EditUsageTier objTierUsage = new EditUsageTier())
                {
                    objTierUsage.ELDATOProperty = eldatoRateDetail;

                    objTierUsage.RateDetail = dtbConsTier;

                    if (objNavigator.ShowChildForm(objTierUsage, this) == DialogResult.Cancel)
                    {
                        return;
                    }
                    eldatoRateDetail = (NORDABEX.UMS.Client.ELDATO.Rates.FormRateDetail)objTierUsage.ELDATOProperty;

                    NORDABEX.UMS.ELDATO.Rates.RateDetail objRateDetail = new NORDABEX.UMS.ELDATO.Rates.RateDetail();

                    objFormatter.CloneFormPropertyToEntity(eldatoRateDetail, objRateDetail);

                    // The write mode comes from the FormMode of the detail returned by the dialog,
                    // not from a fixed Edit value.
                    objFormatter.AddRowToDataTable(eldatoRateDetail, dtbConsTier, grdConsChargeCalculation, System.Convert.ToInt32(eldatoRateDetail.FormMode));

                    PopulateCosTierGrid();

                    EnableUpDownButtons();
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

        #region - Event Handling - tbgConsumption Tier Delete Clicked
        /// <summary>
        /// Deletes the current consumption tier only when tbgConsumptionTier.deleteStatus is set
        /// and more than one tier exists. Afterwards it always reorders the tiers, redraws the grid
        /// and clears the flag.
        /// </summary>
        private void tbgConsumptionTier_DeleteClicked()
        {
            try
            {
                string dtEffDate = null;
                // Read before any row is removed, so the effective date captured below belongs to
                // the tier being deleted.
                int rowIndex = ((DataGrid)grdConsChargeCalculation).CurrentRowIndex;

                // Formatted as an ISO 8601 timestamp with a UTC offset (year-month-day, 'T', time,
                // zone), and handed to ReOrderTier below.
                dtEffDate = System.Convert.ToDateTime(dtbConsTier.Rows[rowIndex]["EffectiveDate"]).ToString("yyyy-MM-ddTHH:mm:sszzz"); // Converted to ISO8601 time format

                //Delete tier active tier is the only tier
                if (tbgConsumptionTier.deleteStatus == true)
                {
                    // A rate must keep at least one consumption tier, so the last row is refused
                    // with message 227, the same message OkToSave shows when no tier exists.
                    if (dtbConsTier.Rows.Count == 1)
                    {
                        MessageBox.Show(
                            Globalization.GetMessage(227.ToString())
                            , this.Text,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error);
                    }
                    else
                    {
                        if (objFormatter.DeleteRow(dtbConsTier, grdConsChargeCalculation, (int)(NORDABEXFormMode.Delete)))
                        {
                            // The index is read again after DeleteRow has returned true, and that
                            // row is the one recorded and removed.
                            int iRow = ((DataGrid)grdConsChargeCalculation).CurrentRowIndex;
                            // The delete key is RateDetailID, the Base64 text of the Version_No
                            // bytes and the user ID, joined by "ß". The keys collect in arlDelList
                            // and are sent only with an edit save.
                            string rateDetailId = dtbConsTier.Rows[iRow]["RateDetailID"].ToString() + "ß" + Convert.ToBase64String((byte[])dtbConsTier.Rows[iRow]["Version_No"]) + "ß" + NORDABEXInit.UserIDNo.ToString();
                            arlDelList.Add(rateDetailId);
                            dtbConsTier.Rows.RemoveAt(iRow);
                        }
                    }
                }

                // Runs even when nothing was deleted (flag unset or a single row), using the date
                // captured before any removal.
                ReOrderTier(dtEffDate);
                
                PopulateCosTierGrid();
                EnableUpDownButtons();

                // Clears the flag, so a later delete only proceeds if it is set again.
                tbgConsumptionTier.deleteStatus = false;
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

        /// <summary>
        /// Adds a measurement type through the controller, reloads the list and ticks the new
        /// entry. The list is reloaded for RateID in Edit mode, otherwise for CloneRateID.
        /// </summary>
        private void AddNewMeasurementType(object sender, EventArgs e)
        {
            try
            {
                int? measurementType= ReadMeasurementTypeController.AddNewReadMeasurementType(this);
                PopulateRateUsageReadMeasurementType(objRate.FormMode == NordabexBaseForm.FormModes.Edit ? objRate.RateID : objRate.CloneRateID);
                int index = -1;
                // The loop scans every item and keeps the last index whose value matches. If the
                // controller returns null, no int equals it, index stays -1 and nothing is ticked.
                for (int i = 0; i < lstRateUsageMeasurementType.Items.Count; i++)
                {
                    // The value is taken from the second column of the bound row; a non-int value
                    // throws and ends in the catch below.
                    int measurement = (int)((System.Data.DataRowView)(lstRateUsageMeasurementType.Items[i])).Row.ItemArray[1];

                    if (measurement == measurementType)
                    {
                        index= i;
                    }
                }
                if(index >= 0)
                {
                    lstRateUsageMeasurementType.SetItemChecked(index, true);
                }
            }
            catch (Exception ex)
            {
                // Unlike the other handlers here, this one shows the raw exception message.
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #region - Event Handling - btnMoveUp Click
        /// <summary>
        /// Moves the selected tier up one row, then sets the arrow buttons so a tier can only keep
        /// moving within rows that share its EffectiveDate.
        /// </summary>
        private void btnMoveUp_Click(object sender, EventArgs e)
        {
            try
            {
                // Cleared first, because only a successful MoveRow sets it back to true.
                blnHasMoved = false;
                int rowIndex = ((DataGrid)grdConsChargeCalculation).CurrentRowIndex;

                if (((DataGrid)grdConsChargeCalculation).IsSelected(rowIndex) == true)
                {
                    MoveRow(rowIndex, true);
                }
                // Row 1 becomes row 0 after the move, so Up is disabled; Down is enabled whenever
                // the table has rows. This check runs whether or not the move happened.
                if (rowIndex == 1)
                {
                    btnMoveUp.Enabled = false;

                    if (this.grdConsChargeCalculation != null && ((DataGrid)this.grdConsChargeCalculation).DataSource != null &&
                        ((DataTable)(((DataGrid)this.grdConsChargeCalculation).DataSource)).Rows.Count > 0)
                    {
                        btnMoveDown.Enabled = true;
                    }
                }

                // Example: rows A(date1), B(date1), C(date2). Moving B up puts it at position 0,
                // so the Up check is skipped. Comparing B with A below it finds equal dates, so
                // Down stays enabled.
                if (blnHasMoved == true)
                {
                    // The CurrencyManager position follows the current cell that MoveRow set to
                    // the destination row.
                    CurrencyManager currencyManager = (CurrencyManager)this.grdConsChargeCalculation.BindingContext[((DataGrid)this.grdConsChargeCalculation).DataSource];
                    if (currencyManager.Position > 0)
                    {
                        if (!((DataTable)(((DataGrid)this.grdConsChargeCalculation).DataSource)).Rows[currencyManager.Position]["EffectiveDate"]
                            .Equals
                            (((DataTable)(((DataGrid)this.grdConsChargeCalculation).DataSource)).Rows[currencyManager.Position - 1]["EffectiveDate"]))
                        {
                            btnMoveUp.Enabled = false;
                        }
                        else
                        {
                            btnMoveUp.Enabled = true;
                        }
                    }
                    // At the last row this check is skipped, so btnMoveDown keeps its earlier
                    // state.
                    if (currencyManager.Position < dtbConsTier.Rows.Count - 1)
                    {
                        if (!((DataTable)(((DataGrid)this.grdConsChargeCalculation).DataSource)).Rows[currencyManager.Position]["EffectiveDate"]
                                    .Equals
                                    (((DataTable)(((DataGrid)this.grdConsChargeCalculation).DataSource)).Rows[currencyManager.Position + 1]["EffectiveDate"]))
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

        #region - Event Handling - btnMoveDown Click
        /// <summary>
        /// Same as btnMoveUp_Click, but moves the row down and has no special case for a particular
        /// row index.
        /// </summary>
        private void btnMoveDown_Click(object sender, EventArgs e)
        {
            try
            {
                blnHasMoved = false;
                int rowIndex = ((DataGrid)grdConsChargeCalculation).CurrentRowIndex;

                if (((DataGrid)grdConsChargeCalculation).IsSelected(rowIndex) == true)
                {
                    MoveRow(rowIndex, false);
                }
                // Each arrow is enabled only when the neighbour on that side shares the moved
                // row's EffectiveDate.
                if (blnHasMoved == true)
                {
                    CurrencyManager currencyManager = (CurrencyManager)this.grdConsChargeCalculation.BindingContext[((DataGrid)this.grdConsChargeCalculation).DataSource];
                    if (currencyManager.Position > 0)
                    {
                        if (!((DataTable)(((DataGrid)this.grdConsChargeCalculation).DataSource)).Rows[currencyManager.Position]["EffectiveDate"]
                            .Equals
                            (((DataTable)(((DataGrid)this.grdConsChargeCalculation).DataSource)).Rows[currencyManager.Position - 1]["EffectiveDate"]))
                        {
                            btnMoveUp.Enabled = false;
                        }
                        else
                        {
                            btnMoveUp.Enabled = true;
                        }
                    }
                    if (currencyManager.Position < dtbConsTier.Rows.Count - 1)
                    {
                        if (!((DataTable)(((DataGrid)this.grdConsChargeCalculation).DataSource)).Rows[currencyManager.Position]["EffectiveDate"]
                                    .Equals
                                    (((DataTable)(((DataGrid)this.grdConsChargeCalculation).DataSource)).Rows[currencyManager.Position + 1]["EffectiveDate"]))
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

        #region - Event Handling - MoveRow
        /// <summary>
        /// Swaps the row at index with its neighbour above (isUp) or below. It copies the row,
        /// removes the original, inserts the copy at the neighbour's index, redraws the grid and
        /// puts the current cell and selection on the moved row.
        /// </summary>
        private void MoveRow(int index, bool isUp)
        {
            try
            {
                // No bounds check is made here: index 0 moving up, or the last row moving down,
                // makes Rows[numTo] throw, which the catch reports.
                int numTo = isUp ? index - 1 : index + 1;
                // The values are copied into a fresh row first, so they survive RemoveAt on the
                // original.
                DataRow newRow = dtbConsTier.NewRow();
                for (int i = 0; i < dtbConsTier.Columns.Count; i++)
                {
                    newRow[i] = dtbConsTier.Rows[index][i];
                }


                // Convert.ToByte throws OverflowException for a TierNo above 255; the catch below
                // reports it.
                byte sourceTierNo = System.Convert.ToByte(newRow["TierNo"]);
                byte destinationTierNo = System.Convert.ToByte(dtbConsTier.Rows[numTo]["TierNo"]);

                DateTime sourceEffDate = System.Convert.ToDateTime(newRow["EffectiveDate"]);
                DateTime destinationEffDate = System.Convert.ToDateTime(dtbConsTier.Rows[numTo]["EffectiveDate"]);

                // TierNo values are exchanged only within the same EffectiveDate and only when the
                // neighbour's number is on the expected side. Example: moving tier 2 up over tier
                // 1 of the same date gives the moved row 1 and the other row 2. Across dates the
                // rows change places but keep their numbers.
                if ((isUp && destinationTierNo < sourceTierNo && destinationEffDate == sourceEffDate) ||
                    (!isUp && destinationTierNo > sourceTierNo && destinationEffDate == sourceEffDate))
                {
                    newRow["TierNo"] = destinationTierNo;
                    dtbConsTier.Rows[numTo]["TierNo"] = sourceTierNo;
                }

                dtbConsTier.Rows.RemoveAt(index);
                dtbConsTier.Rows.InsertAt(newRow, numTo);
                // Commits the TierNo edits and the inserted row, so no rows are left pending in
                // the table.
                dtbConsTier.AcceptChanges();

                PopulateCosTierGrid();

                ((DataGrid)grdConsChargeCalculation).CurrentCell = new DataGridCell(numTo, ((DataGrid)grdConsChargeCalculation).CurrentCell.ColumnNumber);

                // Every row is unselected before the destination is selected, so the next click's
                // IsSelected check sees only the moved row.
                for (int i = 0; i < ((DataTable)(((DataGrid)this.grdConsChargeCalculation).DataSource)).Rows.Count; i++)
                {
                    ((DataGrid)grdConsChargeCalculation).UnSelect(i);
                }
                ((DataGrid)grdConsChargeCalculation).Select(numTo);
                // Reached only if no exception occurred; the click handlers read this flag to
                // decide whether to recompute the buttons.
                blnHasMoved = true;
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

        #region OnClick_btnOK
        /// <summary>
        /// Validates the form, copies its values into the rate, usage, average and base entities,
        /// and stamps the audit fields. It then serialises every part to XML and calls Create or
        /// Edit on IRates2. Exceptions thrown before the try block are not caught here.
        /// </summary>
        private void ocgRateBase_OKClicked() // Handles the ocgRateBase.Ok_Clicked event
        {

            if (!OkToSave())
            {
                return;
            }

            // A disabled average-cost box is forced to "0" before cloning, so the entity does not
            // take whatever text it holds.
            if (ltgAvgCostNone.TextBoxEnabled == false)
            {
                ltgAvgCostNone.TextBoxText = "0";
            }

            objFormatter.CloneFormToEntity(this, objFormRate, objRate);
            
            objFormatter.CloneFormToEntity(this, objFormRateUsage, objRateUsage);
            objFormatter.CloneFormToEntity(this, objFormRateAvg, objRateAvg);
            objFormatter.CloneFormToEntity(this, objFormRateBase, objRateBase);

            objRate.PrimeServiceID = (int)lcgAltServiceID.ComboBoxSelectedValue;
            // The checkbox maps to 0 when unchecked and 1 when checked.
            objRate.RateChangeMethodID = (chkProrateChange.Checked == false) ? System.Convert.ToInt16(0) : System.Convert.ToInt16(1);
            objRate.UserAltered = UserID;
            objRateUsage.UserAltered = UserID;
            tpUsageFactor.UserAltered = UserID;
            objRateAvg.UserAltered = UserID;
            objRateBase.UserAltered = UserID;

            // Phase, tax and fee data and the tier details are gathered here, before the XML
            // strings below are built from those fields.
            objRatePhase = this.GetRatePhase();
            objRateTaxArr = this.GetTaxes();
            objRateFeeArr = this.GetFees();
            this.GetMinTierDetail();
            this.GetConTierDetail();

            objRateUsage.RateOverrideID = 1;

            // A new rate stamps today's date on the four entities. An existing rate instead ties
            // the usage factor to its RateID.
            if (objRate.FormMode == (int)(NORDABEXFormMode.Add))
            {
                tpUsageFactor.FormMode = (int)(NORDABEXFormMode.Add);
                objRate.DateAltered = System.DateTime.Today;
                objRateUsage.DateAltered = System.DateTime.Today;
                objRateAvg.DateAltered = System.DateTime.Today;
                objRateBase.DateAltered = System.DateTime.Today;
            }
            else
            {
                tpUsageFactor.FactorRateID = objRate.RateID;
                tpUsageFactor.FormMode = (int)(NORDABEXFormMode.Edit);

            }

            // Holds the keys queued by tier deletes; only the Edit call below sends them.
            string[] arrDelList = (string[])arlDelList.ToArray(typeof(string));

            // objRate is serialised here; the GL-code changes that follow affect only objRateBase
            // and objRateUsage.
            string strRateXML = objFormatter.GetXML(objRate);
            // A GL code ID of -1 is replaced with 0 before serialisation.
            if (objRateBase.BaseGLCodeID == -1)
            {
                objRateBase.BaseGLCodeID = 0;
            }
            if (objRateUsage.UsageGLCodeID == -1)
            {
                objRateUsage.UsageGLCodeID = 0;
            }
            string strRateBaseXML = objFormatter.GetXML(objRateBase);
            string strRateUsageXML = objFormatter.GetXML(objRateUsage);
            string strRateAvgXML = objFormatter.GetXML(objRateAvg);
            string strRatePhaseXML = objFormatter.GetXML(objRatePhase);
            string strRateSLIPXML = objFormatter.GetXML(objRateFeeArr);
            string strRateTaxXML = objFormatter.GetXML(objRateTaxArr);
            string strRateTierXML = objFormatter.GetXML(objRateDetails);
            string strRateMinTierXML = objFormatter.GetXML(objRateMinTier);
            string strRateDelXML = objFormatter.GetXML(arrDelList);
            string strRateUsageFactorXML = tpUsageFactor.GetFactorXML();
            string strRateSeasonalXML = SeasonalRate.GetXml();
            dtbRateUsageMeasurementType.AcceptChanges();
            try
            {

                string allowanceXml = tpUsageAllowance.GetXml();
                string rateUsageMeasurementTypeXml = dsRateUsageMeasurementType.GetXml();

                // Create and Edit take the same XML set, except that Edit also takes the delete
                // list.
                if (objRate.FormMode == (int)(NORDABEXFormMode.Add))
                {
                    RemoteObjects.Invoke<IRates2>(objRates =>
                    {
                        objRates.CreateMinimumConsumptionRate(strRateXML, strRateSLIPXML, strRateTaxXML, strRateTierXML, strRateAvgXML, strRateBaseXML, strRateUsageXML, strRatePhaseXML, strRateMinTierXML, strRateUsageFactorXML, strRateSeasonalXML,allowanceXml, rateUsageMeasurementTypeXml, objRateTierMultiplier);
                    });
                }
                else
                {
                    RemoteObjects.Invoke<IRates2>(objRates =>
                    {
                        objRates.EditMinimumConsumptionRate(strRateXML, strRateSLIPXML, strRateTaxXML, strRateTierXML, strRateAvgXML, strRateBaseXML, strRateUsageXML, strRatePhaseXML, strRateMinTierXML, strRateDelXML, strRateUsageFactorXML, strRateSeasonalXML,allowanceXml, rateUsageMeasurementTypeXml, objRateTierMultiplier);
                    });
                }
                // Cleared only after the remote call returns. On an exception the form stays open
                // and shows the error.
                blnTextChanged = false;

                this.Close();
            }
            catch (FacadeException fex)
            {
                MessageBox.Show(this, CustomMessage.Get(fex, eprBase, this), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.Error), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region SaveToDB

        /// <summary>
        /// Routes the base class's save through the OK handler, so both paths share the same
        /// validation and XML building.
        /// </summary>
        protected override void SaveToDB()
        {
            ocgRateBase_OKClicked();
        }

        #endregion
        #region - Data Population - OkToSave
        /// <summary>
        /// Returns false after showing an error when any check fails. Tabs and tiers are checked in
        /// order: field validation, then the presence of minimum and consumption tiers.
        /// </summary>
        private bool OkToSave() // Checks for required data before closing the form
        {

            // Both validators run before the test, so each reports its own state. When only the
            // allowance check fails, the allowance tab is brought forward.
            bool rateBaseIsValid = this.ValidateData();
            bool allowanceIsValid = this.tpUsageAllowance.IsValidData();
            if (!rateBaseIsValid || !allowanceIsValid)
            {
                if (rateBaseIsValid && !allowanceIsValid)
                {
                    this.tpcRateBase.SelectedTab = this.tpUsageAllowance;
                }
                MessageBox.Show(this, CustomMessage.Get(ErrorType.Validation), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            // Each missing table gets its own message. Example: no minimum tiers and three
            // consumption tiers gives MIN_TIER_REQUIRED.
            if (dtbMinTier.Rows.Count == 0 && dtbConsTier.Rows.Count == 0)
            {
                MessageBox.Show(
                    Globalization.GetMessage(((int)(ErrorCodes.MINIMUM_AND_TIER_REQUIRED)).ToString())
                    , this.Text,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                return false;
            }
            else if (dtbMinTier.Rows.Count == 0)
            {
                MessageBox.Show(
                    Globalization.GetMessage(((int)(ErrorCodes.MIN_TIER_REQUIRED)).ToString())
                    , this.Text,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                return false;
            }
            else if (dtbConsTier.Rows.Count == 0)
            {
                MessageBox.Show(
                    Globalization.GetMessage(227.ToString())
                    , this.Text,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                return false;
            }


            return true;

        }
        #endregion

        #region - Data Population - PopulateCombos

        /// <summary>
        /// Binds the form's combos to named tables from one remote prepopulate dataset. Prorate and
        /// estimation combos come from a second dataset. PopulateCombos runs outside the try block.
        /// </summary>
        private void PopulateFormCombos()
        {
            PopulateCombos(CompanyID.ToString());

            try
            {
                dsMinAndCon = RemoteObjects.Invoke<IRatesUtils, DataSet>(objRatesUtils =>
                {
                    return objRatesUtils.PrepopulateMinimumConsumptionRate(CompanyID, 1, 2, 4);
                });
                this.cmbAvgCCMID.DisplayMember = "AvgCCM";
                this.cmbAvgCCMID.ValueMember = "AvgCCMID";
                this.cmbAvgCCMID.DataSource = dsMinAndCon.Tables["AvgComparision"];

                this.lcgBillDateID.ComboBoxDisplayMember = "BillDateDesc";
                this.lcgBillDateID.ComboBoxValueMember = "BillDateID";
                this.lcgBillDateID.ComboBoxDataSource = dsMinAndCon.Tables["BillDate"];

                this.lcgAvgRangeMethodID.ComboBoxDisplayMember = "AvgRangeMethod";
                this.lcgAvgRangeMethodID.ComboBoxValueMember = "AvgRangeMethodID";
                this.lcgAvgRangeMethodID.ComboBoxDataSource = dsMinAndCon.Tables["ConsumptionType"];

                // The usage GL combo is bound to a copy, so it gets its own binding position and
                // does not move in step with the base GL combo. Only the base combo gets a blank
                // row.
                dtbGLCode = dsMinAndCon.Tables["MultipleFixedCode"];
                lcgBaseGLCodeID.AddBlankRow = true;
                lcgBaseGLCodeID.Bind(dtbGLCode, "GLCode", "GLCodeID", "GLCodeDesc");
                lcgBaseGLCodeID.ComboBoxSelectedIndex = -1;
                lcgUsageGLCodeID.Bind(dtbGLCode.Copy(), "GLCode", "GLCodeID", "GLCodeDesc");
                lcgUsageGLCodeID.ComboBoxSelectedIndex = -1;

                this.lcgFirstUsageOptionID.ComboBoxDisplayMember = "AverageUsageOption";
                this.lcgFirstUsageOptionID.ComboBoxValueMember = "AverageUsageOptionID";
                this.lcgFirstUsageOptionID.ComboBoxDataSource = dsMinAndCon.Tables["FirstUsageBill"];

                this.lcgRegularUsageOptionID.ComboBoxDisplayMember = "AverageUsageOption";
                this.lcgRegularUsageOptionID.ComboBoxValueMember = "AverageUsageOptionID";
                this.lcgRegularUsageOptionID.ComboBoxDataSource = dsMinAndCon.Tables["RegularUsageBill"];

                this.lcgFinalUsageOptionID.ComboBoxDisplayMember = "AverageUsageOption";
                this.lcgFinalUsageOptionID.ComboBoxValueMember = "AverageUsageOptionID";
                this.lcgFinalUsageOptionID.ComboBoxDataSource = dsMinAndCon.Tables["LastUsageBill"];

                DataTable dtbUOM = dsMinAndCon.Tables["Uom"];
                lcgMeasureUnitID.Bind(dtbUOM.Copy(), "MeasureUnit", "MeasureUnitID", "MeasureUnitCode");
                // The copy has the same row count as dtbUOM. The first unit is chosen when one
                // exists, otherwise nothing is selected.
                if (dtbUOM.Copy().Rows.Count > 0)
                {
                    lcgMeasureUnitID.ComboBoxSelectedIndex = 0;
                }
                else
                {
                    lcgMeasureUnitID.ComboBoxSelectedIndex = -1;
                }

                this.lcgNoUsageOptionID.ComboBoxDisplayMember = "NoUsageOption";
                this.lcgNoUsageOptionID.ComboBoxValueMember = "NoUsageOptionID";
                this.lcgNoUsageOptionID.ComboBoxDataSource = dsMinAndCon.Tables["NoofUsageBill"];

                this.lcgRoundDirectionID.ComboBoxDisplayMember = "RoundDirection";
                this.lcgRoundDirectionID.ComboBoxValueMember = "RoundDirectionID";
                this.lcgRoundDirectionID.ComboBoxDataSource = dsMinAndCon.Tables["RoundDirection"];

                this.lcgRoundIncrementID.ComboBoxDisplayMember = "RoundIncrement";
                this.lcgRoundIncrementID.ComboBoxValueMember = "RoundIncrementID";
                this.lcgRoundIncrementID.ComboBoxDataSource = dsMinAndCon.Tables["RoundIncrement"];

                DataTable dtbCommAdjRate = dsMinAndCon.Tables["ComodityAdj"];
                PopulateCommAdjRate(dtbCommAdjRate);

                this.lcgRoundUsageDirectionID.ComboBoxDisplayMember = "RoundDirection";
                this.lcgRoundUsageDirectionID.ComboBoxValueMember = "RoundDirectionID";
                // Copies are bound here too, keeping these combos independent of the
                // round-direction and round-increment combos above.
                DataTable dtbTemp1 = dsMinAndCon.Tables["RoundDirection"].Copy();
                this.lcgRoundUsageDirectionID.ComboBoxDataSource = dtbTemp1;
                this.lcgRoundUsageDirectionID.ComboBoxSelectedValue = "4";

                this.lcgRoundUsageIncrementID.ComboBoxDisplayMember = "RoundIncrement";
                this.lcgRoundUsageIncrementID.ComboBoxValueMember = "RoundIncrementID";
                DataTable dtbTemp = dsMinAndCon.Tables["RoundIncrement"].Copy();
                this.lcgRoundUsageIncrementID.ComboBoxDataSource = dtbTemp;
                this.lcgRoundUsageIncrementID.ComboBoxSelectedValue = "1";
                this.lcgUsageCalcMethodID.ComboBoxDisplayMember = "UsageCalcMethod";
                this.lcgUsageCalcMethodID.ComboBoxValueMember = "UsageCalcMethodID";
                this.lcgUsageCalcMethodID.ComboBoxDataSource = dsMinAndCon.Tables["UsageCalculation"];
                this.lcgUsageCalcMethodID.ComboBoxSelectedIndex = 1;

                DataTable dtbService1 = dsMinAndCon.Tables["Service"];
                // A blank service with ID 0 is put at the top, so an empty choice yields 0 when
                // the OK handler casts the selected value to PrimeServiceID.
                DataRow drNew = dtbService1.NewRow();

                drNew["ServiceID"] = 0;
                drNew["Service"] = " ";
                dtbService1.Rows.InsertAt(drNew, 0);


                // Commits the inserted row before the table is copied into the combo.
                dtbService1.AcceptChanges();

                this.lcgAltServiceID.ComboBoxDisplayMember = "Service";
                this.lcgAltServiceID.ComboBoxValueMember = "ServiceID";
                this.lcgAltServiceID.ComboBoxDataSource = dtbService1.Copy();
                this.lcgAltServiceID.CmbBoxSelectedValueChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.CmbBoxSelectedValueChangedHandler(lcgAltServiceID_CmbBoxSelectedValueChanged);

                // CCM Starts
                this.lcgBaseUsageCCMID.ComboBoxDisplayMember = "BaseCCM";
                this.lcgBaseUsageCCMID.ComboBoxValueMember = "CCMID";
                this.lcgBaseUsageCCMID.ComboBoxDataSource = dsMinAndCon.Tables["ComparisionMethod"];
                // CCM Ends

                DataSet dsPopRate2 = RemoteObjects.Invoke<IRatesUtils, DataSet>(objRateUtilsPop =>
                {
                    // This second dataset feeds the prorate-type and estimation combos.
                    return objRateUtilsPop.PrePopulateRateEstimate(true);
                });

                this.PopulateProrateTypes(dsPopRate2);
                this.PopulateEstimationCombos(dsPopRate2);

                //Average Aggregation Option

                this.lcgAverageAggregationOptionID.ComboBoxDisplayMember = "Description";
                this.lcgAverageAggregationOptionID.ComboBoxValueMember = "AverageAggregationOptionID";
                this.lcgAverageAggregationOptionID.ComboBoxDataSource = dsMinAndCon.Tables["AverageAggregationOption"];
            }

            catch (FacadeException fex)
            {
                MessageBox.Show(this, CustomMessage.Get((Exception)fex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

    }  // End of class EditMinimumandConsumptionRateDetails
}  // End of namespace
