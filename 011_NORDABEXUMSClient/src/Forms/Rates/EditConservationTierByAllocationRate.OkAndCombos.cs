/*
 * Saves a conservation tier-by-allocation rate and fills the form's lookup combos. On OK, the
 * handler validates the form and copies its values into the rate, usage and average entities. It
 * builds tax, fee and tier-detail arrays through GetTaxes, GetFees and GetRateDetails, serializes
 * everything to XML, and sends it to IRates2 as a create or an edit, chosen by the rate entity's
 * form mode. GetRateTax and GetRateSLIP reuse an already loaded tax or fee entity of the same type
 * when one exists, so only new types become Add entities. PopulateCombos makes one
 * PrepopulateConsumptionRate call, hands each named table to its own populate method, and makes
 * separate calls for estimate options and allocation types. ReOrderTier and EnableUpDownButtons
 * keep tier numbers and move buttons consistent within one effective date.
 */
#region Using Directives

using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.ELDATO.Rates;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.ELDATO.Rates;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using CustomMessage = NORDABEX.UMS.Client.Common.CustomMessage;
using Enumerations = NORDABEX.UMS.Client.Utils.Enumerations;
using System.ComponentModel.Composition;
using FormModeType = NORDABEX.UMS.FWK.UI.NordabexForms.NordabexBaseForm.FormModes;

#endregion

namespace NORDABEX.UMS.Client.Forms.Rates
{
    #region EditConservationTierByAllocationRate

    public partial class EditConservationTierByAllocationRate : RateBase
    {
        #region Events

        #region ocgRateBase_OKClicked

        /// <summary>
        /// Handles OK on the rate base control. Nothing is saved, and the form stays open, unless
        /// ValidateData passes and at least one tier row exists. A FacadeException or any other
        /// exception from cloning, serializing or the remote call is shown in a message box, and
        /// the form also stays open.
        /// </summary>
        private void ocgRateBase_OKClicked()
        {
            try
            {
                // Each of these strings is assigned once below and then captured by the create or
                // edit lambda, so all serialization finishes before the remote call is made.
                string strRateXml;
                string strRateTax;
                string strRateDtlXml;
                string strRateAvgXml;
                string strRateUsgXml;
                string strRateUsageFactorXML;
                string strRateSeasonalXML;
                string rateUsageMeasurementTypeXml;
                string strRateDelXML;

                // A blank maximum amount is written back as "0.00" before validation, so
                // ValidateData and the entity copy both see zero instead of an empty string.
                if (ltgMaxAmount.TextBoxText.Trim().Length == 0)
                {
                    ltgMaxAmount.TextBoxText = "0.00";
                }

                if (ValidateData())
                {
                    // A rate with no tier rows is rejected with message 227, and nothing is copied
                    // or sent.
                    if (dtbRateDetail.Rows.Count == 0)
                    {
                        MessageBox.Show(Globalization.GetMessage(227.ToString()),
                                        Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        // Copies the current control values into each entity through its form
                        // model; all XML built later is read from these entities.
                        objFormatter.CloneFormToEntity(this, objFormRates, objRatesEldato);
                        objFormatter.CloneFormToEntity(this, objFormRateUsage, objRateUsage);
                        // The override id is forced to 1 on both the entity and its form model,
                        // whatever the form shows.
                        objRateUsage.RateOverrideID = 1;
                        objFormRateUsage.RateOverrideID = "1";

                        objFormatter.CloneFormToEntity(this, objFormRateAvg, objRateAvg);

                        // Stamps the current user on every entity that is sent, including the
                        // usage factor control's own data.
                        objRatesEldato.UserAltered = intUserId;
                        objRateUsage.UserAltered = intUserId;
                        tpUsageFactor.UserAltered = intUserId;
                        objFormRateUsage.UsageCalcMethodID = intUserId.ToString();
                        objRateAvg.UserAltered = intUserId;
                        objFormRateAvg.UserAltered = intUserId.ToString();

                        // An unselected service combo converts to 0, as does the blank entry
                        // added in PopulateMeteredService.
                        objRatesEldato.PrimeServiceID = Convert.ToInt32(lcgAltServiceID.ComboBoxSelectedValue);
                        // The prorate checkbox is stored as a short flag: checked gives 1,
                        // unchecked gives 0.
                        objRatesEldato.RateChangeMethodID = ((CheckBox) chkProrateChange).Checked
                                                             ? Convert.ToInt16(1)
                                                             : Convert.ToInt16(0);

                        // Built only after the entity copies, because GetRateDetails, GetRateTax
                        // and GetRateSLIP read objRatesEldato's FormMode and RateID.
                        RateTax[] objRateTaxArr = GetTaxes();
                        RateSLIP[] objRateSlipArr = GetFees();
                        RateDetail[] objRateDetailArr = GetRateDetails();

                        // In Add mode, the rate, usage and average entities get the current time
                        // and Add mode. In Update mode, the usage factor takes the existing
                        // RateID, and no DateAltered is set here. In any other mode the entities
                        // are left as copied.
                        if (objRatesEldato.FormMode == FormModeType.Add)
                        {
                            tpUsageFactor.FormMode = FormModeType.Add;
                            objRatesEldato.DateAltered = DateTime.Now;
                            objRateUsage.DateAltered = DateTime.Now;
                            objRateUsage.FormMode = FormModeType.Add;
                            objRateAvg.DateAltered = DateTime.Now;
                            objRateAvg.FormMode = FormModeType.Add;
                        }
                        else if (objRatesEldato.FormMode == FormModeType.Update)
                        {
                            tpUsageFactor.FactorRateID = objRatesEldato.RateID;
                            tpUsageFactor.FormMode = FormModeType.Update;
                            objRateUsage.FormMode = FormModeType.Update;
                            objRateAvg.FormMode = FormModeType.Update;
                        }

                        // The deletion list must hold only strings; any other element type makes
                        // ToArray throw an InvalidCastException, which the general catch reports.
                        // This list is sent only on the edit path.
                        string[] strRateDelArr = (string[]) arlDelList.ToArray(typeof (string));
                        strRateXml = objFormatter.GetXML(objRatesEldato);

                        // A GL code id of -1 is sent as 0; any other value is serialized
                        // unchanged.
                        if(objRateUsage.UsageGLCodeID == -1)
                        {
                            objRateUsage.UsageGLCodeID = 0;
                        }
                        strRateUsgXml = objFormatter.GetXML(objRateUsage);

                        strRateAvgXml = objFormatter.GetXML(objRateAvg);
                        strRateDtlXml = objFormatter.GetXML(objRateDetailArr);
                        string strRateSlip = objFormatter.GetXML(objRateSlipArr);
                        strRateTax = objFormatter.GetXML(objRateTaxArr);
                        strRateDelXML = objFormatter.GetXML(strRateDelArr);
                        // The usage factor, seasonal and measurement-type XML come from their own
                        // control and dataset, not from the formatter.
                        strRateUsageFactorXML = tpUsageFactor.GetFactorXML();
                        strRateSeasonalXML = SeasonalRate.GetXml();
                        rateUsageMeasurementTypeXml = dsRateUsageMeasurementType.GetXml();

                        // Only Add mode creates a rate, and the create call takes no deletion
                        // list. Every other mode, View included, goes to EditConsumptionRate with
                        // the deletion XML. Both calls pass null in the same argument slot.
                        if (objRatesEldato.FormMode == FormModeType.Add)
                        {
                            RemoteObjects.Invoke<IRates2>
                                (objRates =>
                                 objRates.CreateConsumptionRate(strRateXml, strRateSlip, strRateTax, strRateDtlXml, strRateAvgXml,
                                                                strRateUsgXml, strRateUsageFactorXML, strRateSeasonalXML, null, rateUsageMeasurementTypeXml, objRateTierMultiplier));
                        }
                        else
                        {
                            RemoteObjects.Invoke<IRates2>(objRates => objRates.EditConsumptionRate(strRateXml, strRateSlip,
                                                                                                 strRateTax, strRateDtlXml,
                                                                                                 strRateAvgXml,
                                                                                                 strRateUsgXml,
                                                                                                 strRateDelXML,
                                                                                                 strRateUsageFactorXML,
                                                                                                 strRateSeasonalXML, null, rateUsageMeasurementTypeXml, objRateTierMultiplier));
                        }

                        // The changed flag is cleared before Close, so the form no longer counts
                        // as holding unsaved edits when it closes.
                        blnTextChanged = false;
                        Close();
                    }
                }
                else
                {
                    // ValidateData failed; only a generic message is shown, and the entered values
                    // stay in the form.
                    MessageBox.Show(this, CustomMessage.Get(Enumerations.ErrorType.ExceptionMessage), Text,
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (FacadeException fasEx)
            {
                // Facade errors are formatted together with the form's error provider, so the
                // message can relate to the form's controls.
                MessageBox.Show(this, CustomMessage.Get(fasEx, eprBase, this), Text, MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex,Enumerations.ErrorType.ExceptionTrace), Text, MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
            }
        }

        #endregion

        #endregion Events

        #region Methods
        /// <summary>
        /// Renumbers TierNo from 1 upward for the tier rows whose EffectiveDate matches the given
        /// date, in the order Select returns them. For example, three rows on one date with TierNo
        /// 2, 5 and 7 become 1, 2 and 3. Rows on other dates are untouched. A null or unparsable
        /// date leaves the table unchanged.
        /// </summary>
        private void ReOrderTier(string datestr)
        {
            if (datestr == null)
            {
                return;
            }
            try
            {
                // Parsed only to test the string; a failed parse ends the method quietly without
                // touching the table.
                Convert.ToDateTime(datestr);
            }
            catch
            {
                return;
            }
            // Commits pending edits first, which also drops rows marked deleted so they are not
            // renumbered. The second AcceptChanges, after the loop, leaves the new tier numbers as
            // committed values instead of pending changes.
            dtbRateDetail.AcceptChanges();
            // The "1 = 1" term is always true, so the match depends only on the date. The date is
            // written in the current culture's short date format, which must agree with how the
            // EffectiveDate column compares.
            string filterExpression = " 1 = 1 AND EffectiveDate = '" + Convert.ToDateTime(datestr).ToShortDateString() + "'";

            DataRow[] dr = dtbRateDetail.Select(filterExpression);
            for (int i = 0; i < dr.Length; i++)
            {
                dr[i].BeginEdit();
                dr[i]["TierNo"] = (i + 1);
                dr[i].EndEdit();
            }
            dtbRateDetail.AcceptChanges();
        }

        #region EnableUpDownButtons

        /// <summary>
        /// Set the enable or disable the Move Up and Move Down buttons of the rate Detail datagrid.
        /// </summary>
        private void EnableUpDownButtons()
        {
            try
            {
                if (dtbRateDetail.Rows.Count > 1)
                {
                    // Highlights the current grid row before its index is used to decide which
                    // buttons apply.
                    grdChargeCalculation.Select(grdChargeCalculation.CurrentRowIndex);

                    // On the first row, Move Up is disabled. Otherwise only Move Down is set here;
                    // Move Up is settled by the last-row check below.
                    if (grdChargeCalculation.CurrentRowIndex == 0)
                    {
                        btnMoveUp.Enabled = false;
                        btnMoveDown.Enabled = true;
                    }
                    else
                    {
                        btnMoveDown.Enabled = true;
                    }

                    // Example with 4 rows: on index 3, Move Down is off and Move Up is on; on
                    // index 1, both are on. With 0 or 1 rows, this block is skipped and both
                    // buttons keep their earlier states.
                    if (grdChargeCalculation.CurrentRowIndex == dtbRateDetail.Rows.Count - 1)
                    {
                        btnMoveDown.Enabled = false;
                        btnMoveUp.Enabled = true;
                    }
                    else if (grdChargeCalculation.CurrentRowIndex != 0)
                    {
                        btnMoveUp.Enabled = true;
                    }
                }
                // In View form mode, both buttons are disabled when the rate is being updated with
                // View permission, or when the permission is anything other than View.
                if (((objRatesEldato.FormMode == FormModeType.Update) && (FormMode == FormModeType.View) && (PermissionID == (int)AccessPermission.View)) ||
                    ((PermissionID != (int)AccessPermission.View) && (FormMode == FormModeType.View)))
                {
                    btnMoveUp.Enabled = false;
                    btnMoveDown.Enabled = false;
                }

                // After a move, a tier may only swap with a neighbour that has the same
                // EffectiveDate. For example, with dates A, A, B and position 1, Move Up is
                // enabled because row 0 is also A, and Move Down is disabled because row 2 is B.
                // The first and last positions skip their outer comparison.
                if (blnHasMoved)
                {
                    CurrencyManager objManager = (CurrencyManager) grdChargeCalculation.BindingContext[grdChargeCalculation.DataSource];
                    if (objManager.Position > 0)
                    {
                        if (!((DataTable) grdChargeCalculation.DataSource).Rows[objManager.Position]["EffectiveDate"].Equals(
                                ((DataTable) grdChargeCalculation.DataSource).Rows[objManager.Position - 1]["EffectiveDate"]))
                        {
                            btnMoveUp.Enabled = false;
                        }
                        else
                        {
                            btnMoveUp.Enabled = true;
                        }
                    }
                    if (objManager.Position < dtbRateDetail.Rows.Count - 1)
                    {
                        if (!((DataTable) grdChargeCalculation.DataSource).Rows[objManager.Position]["EffectiveDate"].Equals(
                                ((DataTable) grdChargeCalculation.DataSource).Rows[objManager.Position + 1]["EffectiveDate"]))
                        {
                            btnMoveDown.Enabled = false;
                        }
                        else
                        {
                            btnMoveDown.Enabled = true;
                        }
                    }
                }

                // Final gate: whatever was decided above, each button stays enabled only while
                // ViewOnly is true.
                btnMoveDown.Enabled = btnMoveDown.Enabled && ViewOnly;
                btnMoveUp.Enabled = btnMoveUp.Enabled && ViewOnly;
            }
            catch (FacadeException fasEx)
            {
                MessageBox.Show(this, fasEx.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
            }
        }

        #endregion

        #region GetRateDetails

        /// <summary>
        /// Collect rate detail inputs and returns a RateDetail[] object.
        /// </summary>
        /// <returns></returns>
        private RateDetail[] GetRateDetails()
        {
            // One form model and one entity are built per table row at the same index. The caller
            // rejects an empty table, but here zero rows would simply give an empty array.
            FormRateDetail[] objFormRateDetailArr = new FormRateDetail[dtbRateDetail.Rows.Count];
            RateDetail[] objRateDetailArr = new RateDetail[dtbRateDetail.Rows.Count];

            for (int intLoop = 0; intLoop < dtbRateDetail.Rows.Count; intLoop++)
            {
                objFormRateDetailArr[intLoop] = new FormRateDetail();
                objRateDetailArr[intLoop] = new RateDetail();
                objFormRateDetailArr[intLoop].Refresh();
                objRateDetailArr[intLoop].Refresh();
                // Each row is copied into its form model by index, then from the form model into
                // the entity.
                objFormatter.CloneDatasetToFormProperty(dtbRateDetail, objFormRateDetailArr[intLoop], intLoop);
                objFormatter.CloneFormPropertyToEntity(objFormRateDetailArr[intLoop], objRateDetailArr[intLoop]);
                objRateDetailArr[intLoop].UserAltered = intUserId;
                // A detail is marked Add, timestamped and typed as consumption when the whole rate
                // is new, or when the detail itself has RateID 0. Other details keep the mode that
                // came from the copy.
                if (objRatesEldato.FormMode == FormModeType.Add || objRateDetailArr[intLoop].RateID == 0)
                {
                    objRateDetailArr[intLoop].FormMode = FormModeType.Add;
                    objRateDetailArr[intLoop].DateAltered = DateTime.Now;
                    objRateDetailArr[intLoop].RDTypeID = (byte) ((int) Enumerations.RDType.Consumption);
                }
                // In Update mode, every detail, new ones included, is tied to the existing rate's
                // RateID. This is why a new detail is checked for RateID 0 before this assignment.
                if (objRatesEldato.FormMode == FormModeType.Update)
                {
                    objRateDetailArr[intLoop].RateID = objRatesEldato.RateID;
                }
            }

            return objRateDetailArr;
        }

        #endregion

        #region GetFees

        /// <summary>
        /// Retrieves the selected fee codes in form (interest, lien, penalty and shutoff codes).
        /// </summary>
        /// <returns></returns>
        private RateSLIP[] GetFees()
        {
            // A fee is added only when the company calculates that fee type and its combo has a
            // selected value. Entries come in a fixed order: interest, lien, penalty, shutoff. If
            // none qualify, an empty array is returned.
            ArrayList arlFeesList = new ArrayList();
            RateSLIP objTaxCode = null;

            if (CompanyTaxAndFees.WillCalcInterest && lcgInterestCode.ComboBoxSelectedValue != null)
            {
                objTaxCode = GetRateSLIP(Enumerations.SLIPType.InterestType);
                // Setting the code on the entity returned by GetRateSLIP also changes the
                // previously loaded fee entity when one is reused.
                objTaxCode.SLIPCodeID = Convert.ToInt32(lcgInterestCode.ComboBoxSelectedValue);
                arlFeesList.Add(objTaxCode);
            }

            if (CompanyTaxAndFees.WillCalcLien && lcgLienCode.ComboBoxSelectedValue != null)
            {
                objTaxCode = GetRateSLIP(Enumerations.SLIPType.LienType);
                objTaxCode.SLIPCodeID = Convert.ToInt32(lcgLienCode.ComboBoxSelectedValue);
                arlFeesList.Add(objTaxCode);
            }

            if (CompanyTaxAndFees.WillCalcPenalty && lcgPenaltyCode.ComboBoxSelectedValue != null)
            {
                objTaxCode = GetRateSLIP(Enumerations.SLIPType.PenaltyType);
                objTaxCode.SLIPCodeID = Convert.ToInt32(lcgPenaltyCode.ComboBoxSelectedValue);
                arlFeesList.Add(objTaxCode);
            }

            if (CompanyTaxAndFees.WillCalcShutOff && lcgShutoffCode.ComboBoxSelectedValue != null)
            {
                objTaxCode = GetRateSLIP(Enumerations.SLIPType.ShutOffType);
                objTaxCode.SLIPCodeID = Convert.ToInt32(lcgShutoffCode.ComboBoxSelectedValue);
                arlFeesList.Add(objTaxCode);
            }

            return (RateSLIP[]) arlFeesList.ToArray(typeof (RateSLIP));
        }

        #endregion

        #region GetRateSLIP

        /// <summary>
        /// Returns Rate Slip Entity based on the type of the SLIP provided as 
        /// a parameter
        /// </summary>
        /// <param name="enmSLIPType"></param>
        /// <returns></returns>
        private RateSLIP GetRateSLIP(Enumerations.SLIPType enmSLIPType)
        {
            // Searches objRateFeeArr for the first fee whose SLIPTypeID matches the requested
            // type. If one is found, that same loaded instance is returned, with only UserAltered
            // changed. Otherwise a new Add entity is built for the current rate id.
            int intTaxTypeID = (int) enmSLIPType;
            int intSlipLoop;

            // Sets the form mode of old rate slip to update and returns from here
            if (objRateFeeArr != null)
            {
                for (intSlipLoop = 0; intSlipLoop < objRateFeeArr.Length; intSlipLoop++)
                {
                    if (objRateFeeArr[intSlipLoop].SLIPTypeID == intTaxTypeID)
                    {
                        objRateFeeArr[intSlipLoop].UserAltered = intUserId;

                        return objRateFeeArr[intSlipLoop];
                    }
                }
            }

            RateSLIP objRateSlip = new RateSLIP {FormMode = FormModeType.Add, RateID = objRatesEldato.RateID, DateAltered = DateTime.Now, SLIPTypeID = intTaxTypeID, UserAltered = intUserId};
            return objRateSlip;
        }

        #endregion

        #region GetTaxes

        /// <summary>
        /// Retrieves the selected tax codes in form (Federal, state, county, city and other taxes).
        /// </summary>
        /// <returns></returns>
        private RateTax[] GetTaxes()
        {
            // Same pattern as GetFees: a tax is added only when the company calculates it and its
            // combo has a value. Entries come in the order city, county, federal, other, state,
            // and an empty array is returned when none apply.
            ArrayList arlTaxesList = new ArrayList();
            RateTax objTaxCode = null;

            if (CompanyTaxAndFees.WillCalcCityTax && lcgCity.ComboBoxSelectedValue != null)
            {
                objTaxCode = GetRateTax(Enumerations.TaxType.CityTax);
                objTaxCode.TaxID = Convert.ToInt32(lcgCity.ComboBoxSelectedValue);
                arlTaxesList.Add(objTaxCode);
            }

            if (CompanyTaxAndFees.WillCalcCountyTax && lcgCounty.ComboBoxSelectedValue != null)
            {
                objTaxCode = GetRateTax(Enumerations.TaxType.CountyTax);
                objTaxCode.TaxID = Convert.ToInt32(lcgCounty.ComboBoxSelectedValue);
                arlTaxesList.Add(objTaxCode);
            }

            if (CompanyTaxAndFees.WillCalcFedTax && lcgFederal.ComboBoxSelectedValue != null)
            {
                objTaxCode = GetRateTax(Enumerations.TaxType.FederalTax);
                objTaxCode.TaxID = Convert.ToInt32(lcgFederal.ComboBoxSelectedValue);
                arlTaxesList.Add(objTaxCode);
            }

            if (CompanyTaxAndFees.WillCalcOtherTax && lcgOther.ComboBoxSelectedValue != null)
            {
                objTaxCode = GetRateTax(Enumerations.TaxType.OtherTax);
                objTaxCode.TaxID = Convert.ToInt32(lcgOther.ComboBoxSelectedValue);
                arlTaxesList.Add(objTaxCode);
            }

            if (CompanyTaxAndFees.WillCalcStateTax && lcgState.ComboBoxSelectedValue != null)
            {
                objTaxCode = GetRateTax(Enumerations.TaxType.StateTax);
                objTaxCode.TaxID = Convert.ToInt32(lcgState.ComboBoxSelectedValue);
                arlTaxesList.Add(objTaxCode);
            }

            return (RateTax[]) arlTaxesList.ToArray(typeof (RateTax));
        }

        #endregion

        #region GetRateTax

        /// <summary>
        /// Returns Rate Tax Entity based on the type of the tax provided as 
        /// a parameter
        /// </summary>
        /// <param name="enmTaxType">Input argument</param>
        /// <returns></returns>
        private RateTax GetRateTax(Enumerations.TaxType enmTaxType)
        {
            // Tax type ids are compared as bytes. Convert.ToByte throws an OverflowException for
            // an enum value outside 0 to 255.
            Byte btTaxTypeID = Convert.ToByte((int) enmTaxType);
            int intTaxLoop;

            // Sets the form mode of old rate tax to update and returns from here
            if (objRateTaxArr != null)
            {
                // The first loaded tax with a matching type is reused and returned with only its
                // user stamp changed. That keeps it as the same entity the edit call sends back,
                // instead of a new Add row.
                for (intTaxLoop = 0; intTaxLoop < objRateTaxArr.Length; intTaxLoop++)
                {
                    if (objRateTaxArr[intTaxLoop].TaxTypeID == btTaxTypeID)
                    {
                        objRateTaxArr[intTaxLoop].UserAltered = intUserId;
                        return objRateTaxArr[intTaxLoop];
                    }
                }
            }

            RateTax objRateTax = new RateTax {FormMode = FormModeType.Add, RateID = objRatesEldato.RateID, DateAltered = DateTime.Now, TaxTypeID = btTaxTypeID, UserAltered = intUserId};

            return objRateTax;
        }

        #endregion

        #region Populate Combos

        /// <summary>
        /// Populates the Conservation Rate related combo boxes.
        /// </summary>
        private void PopulateCombos()
        {
            // One remote call returns every consumption lookup as a named table of
            // dsConsumptionCombo. A missing table name gives null; the populate methods that call
            // Copy or NewRow on it then report the error through their own catch blocks.
            dsConsumptionCombo = RemoteObjects.Invoke<IRatesUtils, DataSet>(objRateUtils => objRateUtils.PrepopulateConsumptionRate(intCompanyId,
                                                                                                                   1, 2, 4));

            DataTable dbConsGl = dsConsumptionCombo.Tables["ConsumptionCode"];
            PopulateGlCombo(dbConsGl);

            DataTable dbMeteredService = dsConsumptionCombo.Tables["MeteredService"];
            PopulateMeteredService(dbMeteredService);

            DataTable dbMeasure = dsConsumptionCombo.Tables["Uom"];
            PopulateMeasureUnit(dbMeasure);

            DataTable dbRates = dsConsumptionCombo.Tables["ComodityAdj"];
            PopulateRate(dbRates);

            DataTable dbUsgMethod = dsConsumptionCombo.Tables["UsageCalculation"];
            PopulateUsageCalcMethod(dbUsgMethod);

            DataTable dbAvgRange = dsConsumptionCombo.Tables["ConsumptionType"];
            PopulateAvgRange(dbAvgRange);

            DataTable dbRoundDirection = dsConsumptionCombo.Tables["RoundDirection"];
            PopulateRoundDirection(dbRoundDirection);

            DataTable dbRoundIncrement = dsConsumptionCombo.Tables["RoundIncrement"];
            PopulateRoundIncriment(dbRoundIncrement);

            DataTable dbAvgCcm = dsConsumptionCombo.Tables["AvgComparision"];
            PopulateAvgCCM(dbAvgCcm);

            DataTable dbBill = dsConsumptionCombo.Tables["NoofUsageBill"];
            PopulateNoUsageOption(dbBill);

            DataTable dbFirstBill = dsConsumptionCombo.Tables["FirstUsageBill"];
            PopulateFirstUsageOption(dbFirstBill);

            DataTable dbRegBill = dsConsumptionCombo.Tables["RegularUsageBill"];
            PopulateRegularUsageOption(dbRegBill);

            DataTable dbLastBill = dsConsumptionCombo.Tables["LastUsageBill"];
            PopulateLastUsageOption(dbLastBill);

            DataTable dbBillDate = dsConsumptionCombo.Tables["BillDate"];
            PopulateBillDateOption(dbBillDate);

            // Estimate options come from a separate call, and PopulateEstimationCombos reads them
            // by table position, not by name.
            DataSet dsEstimate = RemoteObjects.Invoke<IRatesUtils, DataSet>(objRateUtils => objRateUtils.PrePopulateRateEstimate(false));

            PopulateEstimationCombos(dsEstimate);

            // Allocation types are listed for NORDABEXInit.CompanyID, while the consumption
            // lookups above use intCompanyId.
            DataTable dbAllocationTypes = RemoteObjects.Invoke<IWaterConservation, DataTable>(objWaterConservation => objWaterConservation.ListConservationAllocationTypes(NORDABEXInit.CompanyID));

            PopulateAllocationTypes(dbAllocationTypes);

            // The aggregation combo is bound straight to the shared table without a blank entry;
            // display and value members are set before the data source.
            lcgAverageAggregationOptionID.ComboBoxDisplayMember = "Description";
            lcgAverageAggregationOptionID.ComboBoxValueMember = "AverageAggregationOptionID";
            lcgAverageAggregationOptionID.ComboBoxDataSource = dsConsumptionCombo.Tables["AverageAggregationOption"];

            // Each label's text is looked up in the resources using the control's Tag as the key.
            // A null Tag throws here, and since PopulateCombos has no catch, the exception goes to
            // its caller.
            ltgTopN.LabelText = ResourceHolder.GetString(ltgTopN.Tag.ToString());
            ltgCustomAveragingRoutine.LabelText = ResourceHolder.GetString(ltgCustomAveragingRoutine.Tag.ToString());
            ltgMinBills.LabelText = ResourceHolder.GetString(ltgMinBills.Tag.ToString());
            ltgMinUsage.LabelText = ResourceHolder.GetString(ltgMinUsage.Tag.ToString());
            ltgMaxUsage.LabelText = ResourceHolder.GetString(ltgMaxUsage.Tag.ToString());
        }

        #endregion

        #region PopulateEstimationCombos

        /// <summary>
        ///To Populate EstimationConsumption Combo Box.
        /// </summary>
        private void PopulateEstimationCombos(DataSet dsEstimate)
        {
            try
            {
                // Hides no-estimate option 4. ToTable then snapshots only the visible rows into a
                // new table for each combo. Giving every combo its own table, and using Copy for
                // the estimate options, keeps the regular and final combos from sharing one
                // currency manager and so moving each other's selection.
                dsEstimate.Tables[1].DefaultView.RowFilter = "NoEstimateOptionID <> 4";
                lcgRegularEstimateOptionID.ComboBoxDisplayMember = "EstimateOption";
                lcgRegularEstimateOptionID.ComboBoxValueMember = "EstimateOptionID";
                lcgRegularEstimateOptionID.ComboBoxDataSource = dsEstimate.Tables[0].Copy();

                lcgRegularNoEstimateOptionID.ComboBoxDisplayMember = "NoEstimateOption";
                lcgRegularNoEstimateOptionID.ComboBoxValueMember = "NoEstimateOptionID";
                lcgRegularNoEstimateOptionID.ComboBoxDataSource = dsEstimate.Tables[1].DefaultView.ToTable();

                lcgFinalEstimateOptionID.ComboBoxDisplayMember = "EstimateOption";
                lcgFinalEstimateOptionID.ComboBoxValueMember = "EstimateOptionID";
                lcgFinalEstimateOptionID.ComboBoxDataSource = dsEstimate.Tables[0].Copy();

                lcgFinalNoEstimateOptionID.ComboBoxDisplayMember = "NoEstimateOption";
                lcgFinalNoEstimateOptionID.ComboBoxValueMember = "NoEstimateOptionID";
                lcgFinalNoEstimateOptionID.ComboBoxDataSource = dsEstimate.Tables[1].DefaultView.ToTable();
            }
            catch (FacadeException fasEx)
            {
                MessageBox.Show(this, fasEx.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
            }
        }

        #endregion

        #region PopulateGLCombo

        /// <summary>
        /// Populates GL combo box
        /// </summary>
        /// <param name="dbGlCombo"></param>
        private void PopulateGlCombo(DataTable dbGlCombo)
        {
            try
            {
                // The blank row must be requested before Bind. An index of -1 then starts the
                // combo with nothing selected.
                lcgUsageGLCodeID.AddBlankRow = true;
                lcgUsageGLCodeID.Bind(dbGlCombo.Copy(), "GLCode", "GLCodeID", "GLCodeDesc");
                lcgUsageGLCodeID.ComboBoxSelectedIndex = -1;
            }
            catch (FacadeException fasEx)
            {
                MessageBox.Show(this, fasEx.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
            }
        }

        #endregion

        #region PopulateMeteredService

        /// <summary>
        /// Populates MeteredService combo box.
        /// </summary>
        /// <param name="dbMeteredService"></param>
        private void PopulateMeteredService(DataTable dbMeteredService)
        {
            try
            {
                // A blank ServiceID 0 row is inserted at the top of the table held in
                // dsConsumptionCombo itself, so calling this twice on the same table adds a second
                // blank row. The combo receives a copy, and no service is selected at first.
                DataRow drwRow = dbMeteredService.NewRow();
                drwRow["ServiceID"] = 0;
                drwRow["Service"] = "";
                dbMeteredService.Rows.InsertAt(drwRow, 0);

                lcgAltServiceID.ComboBoxDisplayMember = "Service";
                lcgAltServiceID.ComboBoxValueMember = "ServiceID";
                lcgAltServiceID.ComboBoxDataSource = dbMeteredService.Copy();
                lcgAltServiceID.ComboBoxSelectedIndex = -1;
            }
            catch (FacadeException fasEx)
            {
                MessageBox.Show(this, fasEx.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
            }
        }

        #endregion

        #region PopulateMeasureUnit

        /// <summary>
        /// Populates Measurement unit combo box.
        /// </summary>
        /// <param name="dbMeasureUnit"></param>
        private void PopulateMeasureUnit(DataTable dbMeasureUnit)
        {
            try
            {
                lcgMeasureUnitID.Bind(dbMeasureUnit.Copy(), "MeasureUnit", "MeasureUnitID", "MeasureUnitCode");

                // The first measurement unit is preselected whenever any exist; an empty table
                // leaves the combo unselected.
                if (dbMeasureUnit.Copy().Rows.Count > 0)
                {
                    lcgMeasureUnitID.ComboBoxSelectedIndex = 0;
                }
                else
                {
                    lcgMeasureUnitID.ComboBoxSelectedIndex = -1;
                }
            }
            catch (FacadeException fasEx)
            {
                MessageBox.Show(this, fasEx.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
            }
        }

        #endregion

        #region PopulateRate

        /// <summary>
        /// Populates Supplemental Rate combo box.
        /// </summary>
        /// <param name="dbRates"></param>
        private void PopulateRate(DataTable dbRates)
        {
            try
            {
                // An extra remote call is made only to read the company's supplemental flag. It
                // runs before the blank row is inserted, so if it fails, dbRates stays unchanged
                // and the combo stays unbound.
                DataSet dsRateBase = RemoteObjects.Invoke<IRatesUtils, DataSet>(objRatesUtils => objRatesUtils.PrepopulateRateBase(NORDABEXInit.CompanyID));
                DataRow drwRow = dbRates.NewRow();
                drwRow["RateID"] = 0;
                drwRow["Rate"] = "";
                dbRates.Rows.InsertAt(drwRow, 0);

                lcgSupplimentalRateID.ComboBoxDisplayMember = "Rate";
                lcgSupplimentalRateID.ComboBoxValueMember = "RateID";
                lcgSupplimentalRateID.ComboBoxDataSource = dbRates.Copy();
                // Enabled by the flag on the first Company row. An empty Company table throws, and
                // the general catch reports it.
                lcgSupplimentalRateID.ComboBoxEnabled =
                    Convert.ToBoolean(dsRateBase.Tables["Company"].Rows[0]["WillCalcSupplimental"]);
            }
            catch (FacadeException fasEx)
            {
                MessageBox.Show(this, fasEx.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
            }
        }

        #endregion

        #region Populate Usage Calc Method For Regular Editing

        /// <summary>
        /// Populates Usage Calc Method combo box.
        /// </summary>
        /// <param name="dbUsgMethod"></param>
        private void PopulateUsageCalcMethod(DataTable dbUsgMethod)
        {
            try
            {
                // Display and value members are set before the data source. Unlike the other
                // combos, this one is bound to the passed table itself, not a copy.
                lcgUsageCalcMethodID.ComboBoxDisplayMember = "UsageCalcMethod";
                lcgUsageCalcMethodID.ComboBoxValueMember = "UsageCalcMethodID";
                lcgUsageCalcMethodID.ComboBoxDataSource = dbUsgMethod;
            }
            catch (FacadeException fasEx)
            {
                MessageBox.Show(this, fasEx.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
            }
        }

        #endregion

        #endregion Methods
    }

    #endregion
}
