/*
 * Saves the conservation-tier-by-month rate form and fills its lookup combos. On OK the handler
 * validates the form and copies its controls into the rate, usage and average entities. It then
 * builds the tax, fee and tier-detail arrays and serialises everything to XML. Depending on the
 * rate's FormMode it calls either the remote create or the remote edit operation, and closes the
 * form only when that call succeeds. GetTaxes and GetFees reuse the loaded entry for each type, or
 * make a new one if there is none. PopulateCombos makes one remote call and hands each table of
 * the result to its own Populate method.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.Forms.Common;
using NORDABEX.UMS.ELDATO.Rates;
using NORDABEX.UMS.Client.ELDATO.Rates;
using NORDABEX.UMS.FWK.UI;
using FormModes = NORDABEX.UMS.FWK.UI.NordabexForms.NordabexBaseForm.FormModes;
using Permission = NORDABEX.UMS.FWK.UI.AccessPermission;
using ErrorType = NORDABEX.UMS.Client.Utils.Enumerations.ErrorType;

namespace NORDABEX.UMS.Client.Forms.Rates
{
	public partial class EditConservationTierByMonthRate : RateBase
	{
        #region Events

        /// <summary>
        /// Handles OK. Any FacadeException is shown through CustomMessage with the eprBase error
        /// provider, and any other exception is shown as a business error. Close is reached only
        /// after a successful remote call, so a failure or a failed validation leaves the form open
        /// with its edits intact.
        /// </summary>
        private void ocgRateBase_OKClicked()
        {
            try
            {
                string strRateXml, strRateSlip, strRateTax, strRateDtlXml, strRateAvgXml, strRateUsgXml;
                string strRateUsageFactorXML, strRateSeasonalXML, rateUsageMeasurementTypeXml;
                string strRateDelXML;
                string[] arrRateDetailForDel;

                // A blank maximum amount becomes "0.00" before validation, so that ValidateData
                // and the later entity copy see a number instead of an empty string.
                if (ltgMaxAmount.TextBoxText.Trim().Length == 0) { ltgMaxAmount.TextBoxText = "0.00"; }

                if (ValidateData())
                {
                    // A rate with no tier rows is rejected. The message is shown and the method
                    // returns before anything is copied or sent.
                    if (dtbRateDetail.Rows.Count == 0)
                    {
                        MessageBox.Show(Globalization.GetMessage(227.ToString()), Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        return;
                    }

                    // Copies control values into three form/entity pairs: rate, usage and average.
                    // The lines that follow then overwrite the audit and ID fields that are not
                    // taken from the controls.
                    objFormatter.CloneFormToEntity(this, objFormRates, objRatesEldato);
                    objFormatter.CloneFormToEntity(this, objFormRateUsage, objRateUsage);
                    objRateUsage.RateOverrideID = 1;
                    objFormRateUsage.RateOverrideID = "1";
                    objFormatter.CloneFormToEntity(this, objFormRateAvg, objRateAvg);
                    objRatesEldato.UserAltered = intUserId;
                    objRateUsage.UserAltered = intUserId;
                    tpUsageFactor.UserAltered = intUserId;
                    objFormRateUsage.UsageCalcMethodID = intUserId.ToString();
                    objRateAvg.UserAltered = intUserId;
                    objFormRateAvg.UserAltered = intUserId.ToString();
                    objRatesEldato.PrimeServiceID = (int)lcgAltServiceID.ComboBoxSelectedValue;
                    // Stores the prorate checkbox as an Int16: checked gives 1 and unchecked gives
                    // 0.
                    objRatesEldato.RateChangeMethodID = (!chkProrateChange.Checked) ? Convert.ToInt16(0) : Convert.ToInt16(1);

                    // These three run after the entity copy because GetRateTax, GetRateSLIP and
                    // GetRateDetails read objRatesEldato.RateID and FormMode.
                    RateTax[] arrRateTax = GetTaxes();
                    RateSLIP[] arrRateSlip = GetFees();
                    RateDetail[] arrRateDtl = GetRateDetails();

                    // In New mode, the rate, usage and average entities get DateAltered stamped,
                    // and usage, average and the usage factor are marked New. In Edit mode the
                    // usage factor is instead pointed at the existing RateID. Any other mode
                    // leaves these FormMode values as the copy set them.
                    if (objRatesEldato.FormMode == (byte)FormModes.New)
                    {
                        tpUsageFactor.FormMode = (byte)FormModes.New;
                        objRatesEldato.DateAltered = DateTime.Now;
                        objRateUsage.DateAltered = DateTime.Now;
                        objRateUsage.FormMode = (byte)FormModes.New;
                        objRateAvg.DateAltered = DateTime.Now;
                        objRateAvg.FormMode = (byte)FormModes.New;
                    }
                    else if (objRatesEldato.FormMode == (byte)FormModes.Edit)
                    {
                        tpUsageFactor.FactorRateID = objRatesEldato.RateID;
                        tpUsageFactor.FormMode = (byte)FormModes.Edit;
                        objRateUsage.FormMode = (byte)FormModes.Edit;
                        objRateAvg.FormMode = (byte)FormModes.Edit;
                    }

                    // arlDelList holds the IDs of removed detail rows as strings. They are turned
                    // into a string array so objFormatter can serialise them, and this list is
                    // only sent on the edit path.
                    arrRateDetailForDel = (string[])arlDelList.ToArray(typeof(string));

                    strRateXml = objFormatter.GetXML(objRatesEldato);
                    // A GL code ID of -1 is replaced by 0 before serialising, so the usage XML
                    // carries 0 rather than -1.
                    if (objRateUsage.UsageGLCodeID == -1) { objRateUsage.UsageGLCodeID = 0; }
                    strRateUsgXml = objFormatter.GetXML(objRateUsage);
                    strRateAvgXml = objFormatter.GetXML(objRateAvg);
                    strRateDtlXml = objFormatter.GetXML(arrRateDtl);
                    strRateSlip = objFormatter.GetXML(arrRateSlip);
                    strRateTax = objFormatter.GetXML(arrRateTax);
                    strRateDelXML = objFormatter.GetXML(arrRateDetailForDel);
                    strRateUsageFactorXML = tpUsageFactor.GetFactorXML();
                    // The usage factor, seasonal and measurement-type XML come from their own
                    // controls or DataSet rather than from objFormatter.
                    strRateSeasonalXML = SeasonalRate.GetXml();

                    rateUsageMeasurementTypeXml = dsRateUsageMeasurementType.GetXml();
                    
                    // New rates go to CreateConsumptionRate without the deletion XML. Every other
                    // mode goes to EditConsumptionRate with strRateDelXML. Both calls pass null in
                    // the same slot and pass objRateTierMultiplier as it stands.
                    if (objRatesEldato.FormMode == (byte)FormModes.New)
                    {
                        RemoteObjects.Invoke<IRates2>(
                            (IRates2 objRates) =>
                            { objRates.CreateConsumptionRate(strRateXml, strRateSlip, strRateTax, strRateDtlXml, strRateAvgXml, strRateUsgXml, strRateUsageFactorXML, strRateSeasonalXML, null, rateUsageMeasurementTypeXml,objRateTierMultiplier); });
                    }
                    else
                    {
                        RemoteObjects.Invoke<IRates2>(
                        (IRates2 objRates) =>
                        { objRates.EditConsumptionRate(strRateXml, strRateSlip, strRateTax, strRateDtlXml, strRateAvgXml, strRateUsgXml, strRateDelXML, strRateUsageFactorXML, strRateSeasonalXML, null, rateUsageMeasurementTypeXml,objRateTierMultiplier); });
                    }
                    // The changed flag is cleared only after the remote call returns without
                    // throwing, and then the form closes.
                    blnTextChanged = false;

                    Close();
                }
                else
                {
                    MessageBox.Show(this, CustomMessage.Get(ErrorType.Validation), Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
            }
            catch (FacadeException fe)
            {
                MessageBox.Show(this, CustomMessage.Get(fe, eprBase, this), Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.Business), Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        #endregion

        #region Utility Functions
        /// <summary>
        /// Renumbers TierNo as 1, 2, 3… for the rows that share the given effective date, in the
        /// order Select returns them. A null string, or one Convert.ToDateTime cannot parse,
        /// returns with the table unchanged. For example, three rows dated the same day get tiers
        /// 1, 2 and 3 even if they held 2, 5 and 7.
        /// </summary>
        private void ReOrderTier(string datestr)
		{
			if (datestr == null)
			{
				return;
			}

			try
			{
				Convert.ToDateTime(datestr);

            }
			catch
			{
				return;
			}

		    // Commits pending changes before filtering, which also drops rows marked deleted so
		    // they are not renumbered. The second AcceptChanges commits the new tier numbers so
		    // the rows no longer show as modified.
		    dtbRateDetail.AcceptChanges();
			// The date is re-rendered with ToShortDateString so the filter literal uses the same
			// current-culture form for every caller. The "1 = 1 AND" prefix does not change the
			// result.
			string filterExpression = " 1 = 1 AND EffectiveDate = '" +  System.Convert.ToDateTime(datestr).ToShortDateString() + "'";
			DataRow[] filterRows = dtbRateDetail.Select(filterExpression);
			for (int i = 0; i < filterRows.Length; i++)
			{
				filterRows[i].BeginEdit();
				filterRows[i]["TierNo"] = i + 1;
				filterRows[i].EndEdit();
            }
		    dtbRateDetail.AcceptChanges();
        }

		/// <summary>
		/// Sets the move-up and move-down buttons in layers, where each later layer can override an
		/// earlier one. First comes the grid position, then view mode and permission, then the
		/// same-date rule after a move, and last the ViewOnly gate. Errors are shown in a message
		/// box, not rethrown.
		/// </summary>
		private void EnableUpDownButtons()
		{
			CurrencyManager bmManager; 
		    
            try
            {
                // With zero or one row, the position checks are skipped and both buttons keep
                // whatever state they had before.
                if (dtbRateDetail.Rows.Count > 1)
				{
					grdChargeCalculation.Select(grdChargeCalculation.CurrentRowIndex);

					// The first row can only move down and the last row can only move up. A middle
					// row gets both buttons through the two branches below.
					if ((grdChargeCalculation.CurrentRowIndex == 0))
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
					else if (grdChargeCalculation.CurrentRowIndex != 0)
					{
						btnMoveUp.Enabled = true;
					}
				}

				// Both buttons go off in two cases: an edited rate opened in View mode with
				// ViewOnly permission, or any other permission while the form is in View mode.
				if ((objRatesEldato.FormMode == (byte)FormModes.Edit && FormMode == (byte)FormModes.View && PermissionID == (byte)Permission.ViewOnly) ||(PermissionID != (byte)Permission.ViewOnly && FormMode == (byte)FormModes.View))
				{
					btnMoveUp.Enabled = false;
					btnMoveDown.Enabled = false;
				}
				if (blnHasMoved)
				{
					// After a move, the grid's CurrencyManager position is used to index the
					// table's Rows directly, and neighbours are compared by EffectiveDate. A row
					// can then only move within its own date group. For example, with dates A, A,
					// B and position 1, up stays on and down goes off.
					bmManager = (CurrencyManager)grdChargeCalculation.BindingContext[grdChargeCalculation.DataSource];
				
					if (bmManager.Position > 0)
					{
						if (!((DataTable)(grdChargeCalculation.DataSource)).Rows[bmManager.Position]["EffectiveDate"].Equals(((DataTable)(grdChargeCalculation.DataSource)).Rows[bmManager.Position - 1]["EffectiveDate"]))
						{
							btnMoveUp.Enabled = false;
						}
						else
						{
							btnMoveUp.Enabled = true;
						}
                    }
					if (bmManager.Position < dtbRateDetail.Rows.Count -1)
					{
						if (!((DataTable)(grdChargeCalculation.DataSource)).Rows[bmManager.Position]["EffectiveDate"].Equals(((DataTable)(grdChargeCalculation.DataSource)).Rows[bmManager.Position + 1]["EffectiveDate"]))
						{
							btnMoveDown.Enabled = false;
						}
						else
						{
							btnMoveDown.Enabled = true;
						}
                    }
                }

                // As a final gate, each button stays enabled only while ViewOnly is true.
                btnMoveDown.Enabled &= ViewOnly;
                btnMoveUp.Enabled &= ViewOnly;

            }
            catch (FacadeException fe)
            {
                MessageBox.Show(this, fe.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.General), Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }
        
		/// <summary>
		/// Builds one RateDetail per table row, in table order. Each row passes from the DataSet
		/// into a FormRateDetail and then into the entity through objFormatter.
		/// </summary>
		private RateDetail[] GetRateDetails()
		{
			FormRateDetail[] arrFormRateDetail = new FormRateDetail[dtbRateDetail.Rows.Count];
			RateDetail[] arrRateDetail = new RateDetail[dtbRateDetail.Rows.Count];
			
			for (int intCount = 0;intCount < dtbRateDetail.Rows.Count;intCount++)
			{
				arrFormRateDetail[intCount] = new FormRateDetail();
				arrRateDetail[intCount] = new RateDetail();
				arrFormRateDetail[intCount].Refresh();
				arrRateDetail[intCount].Refresh();
				//read form dataset
				objFormatter.CloneDatasetToFormProperty(dtbRateDetail, arrFormRateDetail[intCount],intCount);
				//clone to BusinessEntity
				objFormatter.CloneFormPropertyToEntity(arrFormRateDetail[intCount], arrRateDetail[intCount]);					
				arrRateDetail[intCount].UserAltered = intUserId;

				// A row counts as new when the whole rate is new or when the row has no RateID
				// yet. Such rows get FormMode New, a timestamp and RDTypeID 1.
				if (objRatesEldato.FormMode == (byte)FormModes.New || arrRateDetail[intCount].RateID == 0)
				{
					arrRateDetail[intCount].FormMode = (byte)FormModes.New;
					arrRateDetail[intCount].DateAltered = DateTime.Now;
					arrRateDetail[intCount].RDTypeID = 1;
				}
				// In Edit mode every row is tied to the parent rate. For example, a row added to
				// rate 57 with RateID 0 is marked New and then receives RateID 57.
				if (objRatesEldato.FormMode == (byte)FormModes.Edit)
				{
					arrRateDetail[intCount].RateID = objRatesEldato.RateID;
				}
			}

			return arrRateDetail;
		}

		/// <summary>
		/// Collects up to four fee entries, in the order interest, lien, late payment and shut-off.
		/// Each is included only when the company calculates that fee and its combo has a selected
		/// value. If neither holds for all four, the result is an empty array.
		/// </summary>
		private RateSLIP[] GetFees()
		{
			ArrayList arlRateFees = new ArrayList();
			RateSLIP entRateSlip = null;

			if (CompanyTaxAndFees.WillCalcInterest && lcgInterestCode.ComboBoxSelectedValue != null)
			{
				entRateSlip = GetRateSLIP(Enumerations.SLIPType.Interest);
				// The code ID comes from the combo even when GetRateSLIP returned an already
				// loaded entry, so the current selection always wins.
				entRateSlip.SLIPCodeID = Convert.ToInt32(lcgInterestCode.ComboBoxSelectedValue);
				arlRateFees.Add(entRateSlip);
			}
			
			if (CompanyTaxAndFees.WillCalcLien && lcgLienCode.ComboBoxSelectedValue != null)
			{
				entRateSlip = GetRateSLIP(Enumerations.SLIPType.Lien);
				entRateSlip.SLIPCodeID = Convert.ToInt32(lcgLienCode.ComboBoxSelectedValue);
				arlRateFees.Add(entRateSlip);
			}
			
			if (CompanyTaxAndFees.WillCalcPenalty && lcgPenaltyCode.ComboBoxSelectedValue != null)
			{
				entRateSlip = GetRateSLIP(Enumerations.SLIPType.LatePayment);
				entRateSlip.SLIPCodeID = Convert.ToInt32(lcgPenaltyCode.ComboBoxSelectedValue);
				arlRateFees.Add(entRateSlip);
			}
			
			if (CompanyTaxAndFees.WillCalcShutOff && lcgShutoffCode.ComboBoxSelectedValue != null)
			{
				entRateSlip = GetRateSLIP(Enumerations.SLIPType.ShutOff);
				entRateSlip.SLIPCodeID = Convert.ToInt32(lcgShutoffCode.ComboBoxSelectedValue);
				arlRateFees.Add(entRateSlip);
			}

			return (RateSLIP[]) arlRateFees.ToArray(typeof(RateSLIP));
		}

        /// <summary>
        /// Returns the first loaded fee entry whose SLIPTypeID matches, stamping UserAltered on
        /// that same object so the loaded array element is updated. If there is no match, or no
        /// loaded array, it returns a new entry marked New under the current RateID.
        /// </summary>
        private RateSLIP GetRateSLIP(Enumerations.SLIPType enmSLIPType)
		{
			int intType = (int)enmSLIPType;

			if (objRateFeeArr != null)
			{
				foreach (RateSLIP rateSlip in objRateFeeArr)
				{
					if (rateSlip.SLIPTypeID == intType)
					{
						rateSlip.UserAltered = intUserId;
						return rateSlip;
					}
				}
			}

			return new RateSLIP { FormMode = (byte)FormModes.New, RateID = objRatesEldato.RateID, DateAltered = DateTime.Now, SLIPTypeID = intType, UserAltered = intUserId };
		}

        /// <summary>
        /// Works like GetFees for taxes, in the order city, county, federal, other and state. Each
        /// tax needs both its company flag and a selected combo value.
        /// </summary>
        private RateTax[] GetTaxes()
		{
			ArrayList arlRateTax = new ArrayList();
			RateTax entRateTax = null;

			if (CompanyTaxAndFees.WillCalcCityTax && lcgCity.ComboBoxSelectedValue != null)
			{
				entRateTax = GetRateTax(Enumerations.TaxType.City);
				entRateTax.TaxID = Convert.ToInt32(lcgCity.ComboBoxSelectedValue);
				arlRateTax.Add(entRateTax);
			}
			if (CompanyTaxAndFees.WillCalcCountyTax && lcgCounty.ComboBoxSelectedValue != null)
			{
				entRateTax = GetRateTax(Enumerations.TaxType.County);
				entRateTax.TaxID = Convert.ToInt32(lcgCounty.ComboBoxSelectedValue);
				arlRateTax.Add(entRateTax);
			}
			if (CompanyTaxAndFees.WillCalcFedTax && lcgFederal.ComboBoxSelectedValue != null)
			{
				entRateTax = GetRateTax(Enumerations.TaxType.Federal);
				entRateTax.TaxID = Convert.ToInt32(lcgFederal.ComboBoxSelectedValue);
				arlRateTax.Add(entRateTax);
			}
			if (CompanyTaxAndFees.WillCalcOtherTax && lcgOther.ComboBoxSelectedValue != null)
			{
				entRateTax = GetRateTax(Enumerations.TaxType.Other);
				entRateTax.TaxID = Convert.ToInt32(lcgOther.ComboBoxSelectedValue);
				arlRateTax.Add(entRateTax);
			}
			if (CompanyTaxAndFees.WillCalcStateTax && lcgState.ComboBoxSelectedValue != null)
			{
				entRateTax = GetRateTax(Enumerations.TaxType.State);
				entRateTax.TaxID = Convert.ToInt32(lcgState.ComboBoxSelectedValue);
				arlRateTax.Add(entRateTax);
			}

			return (RateTax[]) arlRateTax.ToArray(typeof(RateTax));
		}

        /// <summary>
        /// The tax type is compared as a byte against TaxTypeID. The first match is reused with
        /// UserAltered stamped, and otherwise a new entry marked New is returned.
        /// </summary>
        private RateTax GetRateTax(Enumerations.TaxType enmTaxType)
		{
			byte bytType = (byte)enmTaxType;

			if (objRateTaxArr != null)
			{
				foreach (RateTax rateTax in objRateTaxArr)
				{
					if (rateTax.TaxTypeID == bytType)
					{
						rateTax.UserAltered = intUserId;
						return rateTax;
					}
				}
			}

			return new RateTax { FormMode = (byte)FormModes.New, RateID = objRatesEldato.RateID, DateAltered = DateTime.Now, TaxTypeID = bytType, UserAltered = intUserId };
		}

        #region Fill Combos

        private void PopulateCombos()
        {
            // One remote call returns a DataSet of named tables, kept in dsConsumptionCombo. Each
            // table is handed to its Populate method, and the AverageAggregationOption table is
            // bound directly below.
            dsConsumptionCombo = RemoteObjects.Invoke<IRatesUtils, DataSet>(
                (IRatesUtils objRateUtils) =>
                { return objRateUtils.PrepopulateConsumptionRate(intCompanyId, 1, 2, 4); });

			DataTable dbGLCode = dsConsumptionCombo.Tables["ConsumptionCode"];
			PopulateGlCombo(dbGLCode);
			DataTable dbMeteredService =  dsConsumptionCombo.Tables["MeteredService"];
			PopulateMeteredService(dbMeteredService);
			DataTable dbUom = dsConsumptionCombo.Tables["Uom"];
			PopulateMeasureUnit(dbUom);
			DataTable dbComodityAdj = dsConsumptionCombo.Tables["ComodityAdj"];
			PopulateRate(dbComodityAdj);
			DataTable dbUsageCalc = dsConsumptionCombo.Tables["UsageCalculation"];
			PopulateUsageCalcMethod(dbUsageCalc);
			DataTable dbConsumtionType = dsConsumptionCombo.Tables["ConsumptionType"];

			PopulateAvgRange(dbConsumtionType);

			DataTable dbRndDir = dsConsumptionCombo.Tables["RoundDirection"];
			PopulateRoundDirection(dbRndDir);
			DataTable dbRndInc = dsConsumptionCombo.Tables["RoundIncrement"];
			PopulateRoundIncriment(dbRndInc);
			DataTable dbAvgCCM = dsConsumptionCombo.Tables["AvgComparision"];
			PopulateAvgCCM(dbAvgCCM);
			DataTable dbNoUsage = dsConsumptionCombo.Tables["NoofUsageBill"];
			PopulateNoUsageOption(dbNoUsage);
			DataTable dbFirstUsage = dsConsumptionCombo.Tables["FirstUsageBill"];
			PopulateFirstUsageOption(dbFirstUsage);
			DataTable dbRegularUsage = dsConsumptionCombo.Tables["RegularUsageBill"];
			PopulateRegularUsageOption(dbRegularUsage);
			DataTable dbLastUsage = dsConsumptionCombo.Tables["LastUsageBill"];
			PopulateLastUsageOption(dbLastUsage);
			DataTable dbBillDate = dsConsumptionCombo.Tables["BillDate"];
			PopulateBillDateOption(dbBillDate);


            // Estimate options come from a second remote call, separate from the consumption
            // lookup.
            DataSet dsEstimate = RemoteObjects.Invoke<IRatesUtils, DataSet>((IRatesUtils objRateUtils) => { return objRateUtils.PrePopulateRateEstimate(false); });
            PopulateEstimationCombos(dsEstimate);

            lcgAverageAggregationOptionID.ComboBoxDisplayMember = "Description";
            lcgAverageAggregationOptionID.ComboBoxValueMember = "AverageAggregationOptionID";
            lcgAverageAggregationOptionID.ComboBoxDataSource = dsConsumptionCombo.Tables["AverageAggregationOption"];


            // Each label's text is looked up in ResourceHolder using the resource key held in that
            // control's Tag.
            ltgTopN.LabelText = ResourceHolder.GetString(ltgTopN.Tag.ToString());
            ltgCustomAveragingRoutine.LabelText = ResourceHolder.GetString(ltgCustomAveragingRoutine.Tag.ToString());
            ltgMinBills.LabelText = ResourceHolder.GetString(ltgMinBills.Tag.ToString());
            ltgMinUsage.LabelText = ResourceHolder.GetString(ltgMinUsage.Tag.ToString());
            ltgMaxUsage.LabelText = ResourceHolder.GetString(ltgMaxUsage.Tag.ToString());


        }
        #endregion

        /// <summary>
        /// Table 0 holds estimate options and table 1 holds no-estimate options. The Regular and
        /// Final combos each get their own copy, so they do not share a binding position. ToTable
        /// returns the filtered rows as a new table.
        /// </summary>
        private void PopulateEstimationCombos(DataSet dsEstimate)
        {
            try
            {
                dsEstimate.Tables[1].DefaultView.RowFilter = "NoEstimateOptionID <> 4"; //Prorate option should not be given that is customer specific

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
            catch (FacadeException fe)
            {
                MessageBox.Show(this, fe.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        private void PopulateGlCombo(DataTable dbGlCombo)
		{			
			try
			{	
				// AddBlankRow is set before Bind so that the bound list includes a blank entry.
				// Index -1 then leaves nothing selected.
				lcgUsageGLCodeID.AddBlankRow = true;
				lcgUsageGLCodeID.Bind(dbGlCombo.Copy(), "GLCode", "GLCodeID", "GLCodeDesc");
				lcgUsageGLCodeID.ComboBoxSelectedIndex = -1;
				
			}
			catch (FacadeException fe)
			{
				MessageBox.Show(this, fe.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}		
		}

        private void PopulateMeteredService(DataTable dbMeteredService)
		{			
			try
			{
				// The blank row with ServiceID 0 is inserted into the passed table itself, so the
				// DataSet's table keeps it too. The combo is bound to a copy.
				DataRow dr = dbMeteredService.NewRow();
				dr["ServiceID"] = 0;
				dr["Service"] = "";
				dbMeteredService.Rows.InsertAt(dr, 0);

				lcgAltServiceID.ComboBoxDisplayMember = "Service";
				lcgAltServiceID.ComboBoxValueMember = "ServiceID";
				lcgAltServiceID.ComboBoxDataSource = dbMeteredService.Copy();
				lcgAltServiceID.ComboBoxSelectedIndex = -1;
			}
			catch (FacadeException fe)
			{
				MessageBox.Show(this, fe.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}		
		}

        private void PopulateMeasureUnit(DataTable dbMeasureUnit)
		{			
			try
			{				
				lcgMeasureUnitID.Bind(dbMeasureUnit.Copy(), "MeasureUnit", "MeasureUnitID", "MeasureUnitCode");
				
				// The first unit is preselected whenever the table has any rows; otherwise nothing
				// is selected.
				if (dbMeasureUnit.Copy().Rows.Count > 0)
				{
					lcgMeasureUnitID.ComboBoxSelectedIndex = 0;
				}
				else
				{
					lcgMeasureUnitID.ComboBoxSelectedIndex = -1;
				}
			}
			catch (FacadeException fe)
			{
				MessageBox.Show(this, fe.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}		
		}

        private void PopulateRate(DataTable dbRates)
		{			
			try
			{
				// The company lookup runs before anything is bound, so if it throws, the
				// supplemental combo is left unbound. The combo is enabled only when the first
				// Company row's WillCalcSupplimental flag is true.
				DataSet ds = RemoteObjects.Invoke<IRatesUtils,DataSet>((IRatesUtils objRatesUtils) => { return objRatesUtils.PrepopulateRateBase(NORDABEXInit.CompanyID); });
			    DataRow dr = dbRates.NewRow();
				dr["RateID"] = 0;
				dr["Rate"] = "";
				// As with metered services, the blank row with RateID 0 goes into the DataSet's
				// own table ahead of the copy that is bound.
				dbRates.Rows.InsertAt(dr, 0);

                lcgSupplimentalRateID.ComboBoxDisplayMember = "Rate";
				lcgSupplimentalRateID.ComboBoxValueMember = "RateID";
				lcgSupplimentalRateID.ComboBoxDataSource = dbRates.Copy();
                lcgSupplimentalRateID.ComboBoxEnabled = Convert.ToBoolean(ds.Tables["Company"].Rows[0]["WillCalcSupplimental"]);
            }
			catch (FacadeException fe)
			{
				MessageBox.Show(this, fe.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}
		}

        private void PopulateUsageCalcMethod(DataTable dbUsgMethod)
		{			
			try
			{
				lcgUsageCalcMethodID.ComboBoxDisplayMember = "UsageCalcMethod";
				lcgUsageCalcMethodID.ComboBoxValueMember = "UsageCalcMethodID";
				// Binds the DataSet's table directly, without a copy or a blank row.
				lcgUsageCalcMethodID.ComboBoxDataSource = dbUsgMethod;
			}
			catch (FacadeException fe)
			{
				MessageBox.Show(this, fe.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}		
		}

        private void PopulateAvgRange(DataTable dbAvgRange)
		{			
			try
			{
				lcgAvgRangeMethodID.ComboBoxDisplayMember = "AvgRangeMethod";
				lcgAvgRangeMethodID.ComboBoxValueMember = "AvgRangeMethodID";
				// Binds the consumption-type table directly as the average-range source, using its
				// AvgRangeMethod columns.
				lcgAvgRangeMethodID.ComboBoxDataSource = dbAvgRange;
			}
			catch (FacadeException fe)
			{
				MessageBox.Show(this, fe.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}		
		}

        #endregion
    }
}
