/*
 * Validates and drives the input controls of a form for editing a conservation-tier-by-allocation
 * rate. ValidateData clears the errors it owns and runs required-field checks through a fresh
 * Validator. It then adds checks that depend on the combo selections: the Average Use block
 * applies when the usage calculation method value is 2, and the estimate checks depend on the
 * estimate option values. The selection-changed handlers enable, disable, show or hide those same
 * controls, so the form's state decides which checks apply at save time. Service and bill-period
 * changes fetch prepopulation tables from the remote IRatesUtils service, and grid events route
 * into the shared edit action.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;


using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.FWK.UI.TextBox;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using static NORDABEX.UMS.Client.Utils.Enumerations;


namespace NORDABEX.UMS.Client.Forms.Rates
{
	public partial class EditConservationTierByAllocationRate : RateBase
	{
		#region Methods

		/// <summary>
		/// Hides the base ValidateData with its own rule set. The result is true only when the
		/// validator reports no failure, ValidateRateData passes and no direct check set
		/// boolSuccess to false. Because of &amp;&amp;, ValidateRateData is not called at all once
		/// the validator has already failed.
		/// </summary>
		private new bool ValidateData()
		{
			// Tracks failures that are found outside the validator, from the controls' own
			// ValidateData calls and from the measurement-type check.
			bool boolSuccess = true;

			// clear errors w/out using eprBase.clear to avoid clearing old default msgs (already set)
			eprBase.SetError(ltgAvgCostNone, string.Empty);
			eprBase.SetError(ltgAvgPercentNone, string.Empty);
			eprBase.SetError(ltgMaxAmount, string.Empty);
			eprBase.SetError(ltgPriorMonths, string.Empty);
			eprBase.SetError(ltgRate, string.Empty);
			eprBase.SetError(lstRateUsageMeasurementType, string.Empty);
			eprBase.SetError(lcgAverageAggregationOptionID, string.Empty);
			eprBase.SetError(ltgCustomAveragingRoutine, string.Empty);
			eprBase.SetError(ltgTopN, string.Empty);
			eprBase.SetError(ltgMinBills, string.Empty);
			eprBase.SetError(ltgMinUsage, string.Empty);
			eprBase.SetError(ltgMaxUsage, string.Empty);

			// A new Validator is built on each call, so its ValidationStatus reflects only the
			// checks made in this run.
			validator = new NORDABEX.UMS.Client.ClientValidator.Validator(eprBase);
			validator.IsValid(lcgServiceID, ValidMethods.NotEmpty);
            validator.IsValid(lcgRateTypeID, ValidMethods.NotEmpty);
            validator.IsValid(ltgRateCode, ValidMethods.NotEmpty);
			validator.IsValid(ltgRate, ValidMethods.NotEmpty);
			validator.IsValid(lcgAltServiceID, ValidMethods.NotEmpty);
			validator.IsValid(lcgBillPeriodID, ValidMethods.NotEmpty);
			validator.IsValid(lcgMeasureUnitID, ValidMethods.NotEmpty);
			validator.IsValid(lcgUsageCalcMethodID, ValidMethods.NotEmpty);
			validator.IsValid(lcgAllocationTypeID, ValidMethods.NotEmpty);

			// The GL code becomes required only when the accounting interface is licensed, not
			// expired, and posting requires GL.
			if (NORDABEXInit.AccountingInterface.IsLicensed &&
				!NORDABEXInit.AccountingInterface.IsExpired &&
				NORDABEXInit.WillRequireGLToPost)
			{
				validator.IsValid(lcgUsageGLCodeID, ValidMethods.NotEmpty);
			}

			
			// Usage Calculation = Average Use
			if (lcgUsageCalcMethodID.ComboBoxSelectedValue != null && int.Parse(lcgUsageCalcMethodID.ComboBoxSelectedValue.ToString()) == 2)
			{
				// These combos are required only under Average Use, because the handler for the
				// usage calculation method disables their groups for Actual Use.
				validator.IsValid(lcgRoundDirectionID, ValidMethods.NotEmpty);
				validator.IsValid(lcgAvgCCMID, ValidMethods.NotEmpty);
				validator.IsValid(lcgFirstUsageOptionID, ValidMethods.NotEmpty);
				validator.IsValid(lcgRegularUsageOptionID, ValidMethods.NotEmpty);
				validator.IsValid(lcgFinalUsageOptionID, ValidMethods.NotEmpty);
				

				// nordabexText validation moved b/c value will be zero when TextBox is read only
				// do not want to exit if textbox is read-only
				if (!ltgPriorMonths.TextBoxReadOnly)
				{
					// Only editable prior-month values are checked; a read-only box has any stale
					// error removed, so an old message cannot block the save.
					validator.IsValid(ltgPriorMonths, "0", ValidMethods.NotEmpty);
				}
				else if (eprBase.GetError(ltgPriorMonths).Length > 0)
				{
					eprBase.SetError(ltgPriorMonths, "");
				}

				// The numeric and range checks run only if every earlier check passed. For
				// example, an empty required rate code earlier in the method skips them, so only
				// the first failure is reported for now.
				if (validator.ValidationStatus)
				{
					if (!ltgPriorMonths.TextBoxReadOnly)
					{
						// The 0 to 255 range check runs only after the value has parsed as
						// numeric, so a non-numeric entry gets one message, not two.
						if (validator.IsValid(ltgPriorMonths, ValidMethods.IsNumeric))
						{
							validator.IsValid(ltgPriorMonths, "0", "255", ValidMethods.IsNumeric);
						}
					}
					else if (eprBase.GetError(ltgPriorMonths).Length > 0)
					{
						eprBase.SetError(ltgPriorMonths, "");
					}
				}
				

				// comparing date range	
				if (dtpDateRangeMin.Enabled && dtpDateRangeMax.Enabled)
				{
					// Checks that the minimum date is not after the maximum; the date pickers are
					// enabled only when the averaging range method is DateRange.
					validator.IsValid(dtpDateRangeMin, dtpDateRangeMax, ValidMethods.IsRange);
				}
				else
				{
					eprBase.SetError(dtpDateRangeMin, ""); // for no row selection
				}

				// validate textboxes for avg amounts
				if (ltgAvgCostNone.TextBoxEnabled)
				{
					// Each enabled average box is either format-checked when it has text or
					// reported as empty; disabled boxes are skipped because the no-usage handler
					// has filled in their defaults.
					if (ltgAvgCostNone.TextBoxText.Trim().Length > 0)
					{
						validator.IsValidDecimalFormat(ltgAvgCostNone, "15,5");
					}
					else 
					{
						validator.IsValid(ltgAvgCostNone, ValidMethods.NotEmpty);
					}
				}
				if (ltgAvgPercentNone.TextBoxEnabled)
				{
					if (ltgAvgPercentNone.TextBoxText.Trim().Length > 0)
					{
						// The percentage must be numeric within 0 to 100 inclusive.
						validator.IsValid(ltgAvgPercentNone, "0", "100", ValidMethods.IsNumeric);
					}
					else 
					{
						validator.IsValid(ltgAvgPercentNone, ValidMethods.NotEmpty);
					}
				}

				// incrementID required if the direction is not equal to "No Rounding"
				if (lcgRoundDirectionID.ComboBoxSelectedValue != null && !lcgRoundDirectionID.ComboBoxSelectedValue.ToString().Equals("1"))
				{
					validator.IsValid(lcgRoundIncrementID, ValidMethods.NotEmpty);
				}

				// The aggregation combo runs its own validation, and its result decides which
				// dependent field, if any, must also be valid.
				lcgAverageAggregationOptionID.NordabexCombo.ValidateData();
				if (lcgAverageAggregationOptionID.NordabexCombo.IsValid)
				{
					Shared.Models.Rates.AverageAggregationType aggvalue = (Shared.Models.Rates.AverageAggregationType)lcgAverageAggregationOptionID.SelectedValue;
					// Custom needs the averaging-routine text; the four lowest/highest-N variants
					// need the N value; any other aggregation type needs neither.
					if (aggvalue == Shared.Models.Rates.AverageAggregationType.Custom)
					{
						ltgCustomAveragingRoutine.NordabexTextBox.ValidateData();
						if (!ltgCustomAveragingRoutine.NordabexTextBox.IsValid)
						{
							boolSuccess = false;
							// The control's message key is routed through the validator so the
							// error shows on the shared error provider.
							validator.SetError(ltgCustomAveragingRoutine, ltgCustomAveragingRoutine.NordabexTextBox.MessageKey);
						}
					}
					else if (	aggvalue == Shared.Models.Rates.AverageAggregationType.AverageLowestN || 
								aggvalue == Shared.Models.Rates.AverageAggregationType.AverageHighestN || 
								aggvalue == Shared.Models.Rates.AverageAggregationType.SumLowestN || 
								aggvalue == Shared.Models.Rates.AverageAggregationType.SumHighestN)
					{
						ltgTopN.NordabexTextBox.ValidateData();
						if (!ltgTopN.NordabexTextBox.IsValid)
						{
							boolSuccess = false;
							validator.SetError(ltgTopN, ltgTopN.NordabexTextBox.MessageKey);
						}
					}
				}
				else
				{
					boolSuccess = false;
					validator.SetError(lcgAverageAggregationOptionID, lcgAverageAggregationOptionID.NordabexCombo.MessageKey);
				}

				// Minimum bills, minimum usage and maximum usage each validate through their own
				// control and report in the same way.
				ltgMinBills.NordabexTextBox.ValidateData();
				if (!ltgMinBills.NordabexTextBox.IsValid)
				{
					boolSuccess = false;
					validator.SetError(ltgMinBills, ltgMinBills.NordabexTextBox.MessageKey);
				}
				ltgMinUsage.NordabexTextBox.ValidateData();
				if (!ltgMinUsage.NordabexTextBox.IsValid)
				{
					boolSuccess = false;
					validator.SetError(ltgMinUsage, ltgMinUsage.NordabexTextBox.MessageKey);
				}
				ltgMaxUsage.NordabexTextBox.ValidateData();
				if (!ltgMaxUsage.NordabexTextBox.IsValid)
				{
					boolSuccess = false;
					validator.SetError(ltgMaxUsage, ltgMaxUsage.NordabexTextBox.MessageKey);
				}
			}
			// end Average Use usage calculation choice

			// validate textboxes for amounts
			if (ltgMaxAmount.TextBoxText.Trim().Length > 0)
			{
				validator.IsValidDecimalFormat(ltgMaxAmount, "15,5");
			}
			else 
			{
				validator.IsValid(ltgMaxAmount, ValidMethods.NotEmpty);
			}

			// validate estimate options
			// regular estimate, get from selection in dropdown
			if (lcgRegularEstimateOptionID.ComboBoxSelectedValue != null)
			{
				// Regular estimate option 2 checks a date range and option 3 checks prior months.
				// These match the controls that
				// lcgRegularEstimateOptionID_ComboBoxSelectedIndexChanged shows.
				int RegularEstimateOptID = int.Parse(lcgRegularEstimateOptionID.ComboBoxSelectedValue.ToString());
				if (RegularEstimateOptID == 2)
				{
					validator.IsValid(ldpRegularDateFrom, ldpRegularDateTo, ValidMethods.IsRange);
				}
				if (RegularEstimateOptID == 3)
				{
					if (ltgRegularPriorMonths.TextBoxText.Trim().Length > 0)
					{
						// Prior months for estimates must be numeric from 1 to 12 inclusive, so 0
						// and 13 both fail.
						validator.IsValid(ltgRegularPriorMonths, "1", "12", ValidMethods.IsNumeric);
					}
					else 
					{
						validator.IsValid(ltgRegularPriorMonths, ValidMethods.NotEmpty);
					}
				}
			}

			// regular no estimate
			if (lcgRegularNoEstimateOptionID.ComboBoxSelectedValue != null)
			{
				int RegularNoEstimateOptID = int.Parse(lcgRegularNoEstimateOptionID.ComboBoxSelectedValue.ToString());
				if (RegularNoEstimateOptID == 2)
				{
					if (ltgRegularNoEstimateFixedUsage.TextBoxText.Trim().Length > 0)
					{
						// With the no-estimate option set to 2, the fixed usage must pass the
						// validator's usage check or is reported as empty.
						validator.IsValid(ltgRegularNoEstimateFixedUsage, ValidMethods.IsUsage);
					}
					else 
					{
						validator.IsValid(ltgRegularNoEstimateFixedUsage, ValidMethods.NotEmpty);
					}
				}
			}

			// final estimate
			if (lcgFinalEstimateOptionID.ComboBoxSelectedValue != null)
			{
				// The final-bill estimate checks mirror the regular-estimate checks above.
				int FinalEstimateOptID = int.Parse(lcgFinalEstimateOptionID.ComboBoxSelectedValue.ToString());
				if (FinalEstimateOptID == 2)
				{
					validator.IsValid(ldpFinalDateFrom, ldpFinalDateTo, ValidMethods.IsRange);
				}
				if (FinalEstimateOptID == 3)
				{
					if (ltgFinalPriorMonths.TextBoxText.Trim().Length > 0)
					{
						validator.IsValid(ltgFinalPriorMonths, "1", "12", ValidMethods.IsNumeric);
					}
					else 
					{
						validator.IsValid(ltgFinalPriorMonths, ValidMethods.NotEmpty);
					}
				}
			}

			// final no estimate
			if (lcgFinalNoEstimateOptionID.ComboBoxSelectedValue != null)
			{
				int FinalNoEstimateOptID = int.Parse(lcgFinalNoEstimateOptionID.ComboBoxSelectedValue.ToString());
				if (FinalNoEstimateOptID == 2)
				{
					if (ltgFinalNoEstimateFixedUsage.TextBoxText.Trim().Length > 0)
					{
						validator.IsValid(ltgFinalNoEstimateFixedUsage, ValidMethods.IsUsage);
					}
					else 
					{
						validator.IsValid(ltgFinalNoEstimateFixedUsage, ValidMethods.NotEmpty);
					}
				}
			}

			//Rate Usage Measurement Types validation	
			dtbRateUsageMeasurementType.AcceptChanges();

			DataRowView rateServiceRowView = lcgAltServiceID.ComboBoxSelectedItem as DataRowView;

			// The filter starts as a condition that matches no row. If the alternate service has
			// no ServiceTypeID, Select returns nothing, and the at-least-one error is raised.
			string strFilter = "1 = 0";
			if (rateServiceRowView != null && rateServiceRowView["ServiceTypeID"] != null && rateServiceRowView["ServiceTypeID"] != DBNull.Value)
			{
				// Counts the checked measurement types of the alternate service's type. For
				// example, with ServiceTypeID 3 and no checked row of type 3, the error is set.
				strFilter = string.Format("IsSelected = true AND ServiceTypeID = {0}", rateServiceRowView["ServiceTypeID"]);
			}

			if (dtbRateUsageMeasurementType.Select(strFilter).Count() == 0)
			{
				validator.SetError(lstRateUsageMeasurementType, Globalization.GetMessage(ClientExceptionName.AtLeastOneUsgMeasurementTypeMustBeChecked.ToString()));
				boolSuccess = false;
			}

			return validator.ValidationStatus && ValidateRateData() && boolSuccess;
		}

		/// <summary>
		/// Delegates the save to the OK handler and shows any exception as a database-type message.
		/// The exception is not rethrown, so the caller carries on after the dialog.
		/// </summary>
		protected override void SaveToDB()
		{
			try
			{
				ocgRateBase_OKClicked();
			}
			catch (Exception exp)
			{
				MessageBox.Show(this, CustomMessage.Get(exp, ErrorType.Database), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void lcgAvgRangeMethodID_CmbBoxSelectedIndexChanged()
		{
			// A null selection leaves every control as it is.
			if (lcgAvgRangeMethodID.ComboBoxSelectedValue == null)
			{
				return;
			}

			string value = lcgAvgRangeMethodID.ComboBoxSelectedValue.ToString();

			// Values other than "1", "2" and "3" match no case and change nothing.
			switch(value)
			{
				case "1":
				{
					// None
					ltgPriorMonths.TextBoxEnabled = false;
					// Both None and DateRange hide the prior-months box and reset its text to
					// "12", so a hidden value never carries over from an earlier edit.
					ltgPriorMonths.TextBoxText = "12";
					ltgPriorMonths.Visible = false;
					dtpDateRangeMax.Enabled = false;
					dtpDateRangeMin.Enabled = false;
					pnlDateRange.Visible = false;
					// None forces the aggregation option to value 9 and locks the combo so it
					// cannot be changed.
					lcgAverageAggregationOptionID.SelectedValue = 9;
					lcgAverageAggregationOptionID.ComboBoxEnabled = false;
					break;
				}
				case "2":
				{
					// DateRange
					ltgPriorMonths.TextBoxEnabled = false;
					ltgPriorMonths.TextBoxText = "12";
					ltgPriorMonths.Visible = false;
					dtpDateRangeMax.Enabled = true;
					dtpDateRangeMin.Enabled = true;
					pnlDateRange.Visible = true;
					lcgAverageAggregationOptionID.ComboBoxEnabled = true;
					break;
				}
				case "3":
				{
					// PriorMonths
					ltgPriorMonths.TextBoxEnabled = true;
					ltgPriorMonths.Visible = true;
					dtpDateRangeMax.Enabled = false;
					dtpDateRangeMin.Enabled = false;						
					pnlDateRange.Visible = false;
					lcgAverageAggregationOptionID.ComboBoxEnabled = true;
					break;
				}
			}
		}

		private void lcgUsageCalcMethodID_CmbBoxSelectedIndexChanged()
		{
			if (lcgUsageCalcMethodID.ComboBoxSelectedValue != null)
			{
				int value = Int32.Parse(lcgUsageCalcMethodID.ComboBoxSelectedValue.ToString());

				// Only 1 and 2 are handled; any other value leaves the four groups in their
				// current state.
				switch(value)
				{
					case 1: // Actual Use
					{
						grpAvgConsumptionSetup.Enabled = false;
						grpRounding.Enabled = false;
						grpAvgComparison.Enabled = false;
						grpSpecialCases.Enabled = false;
						break;
					}
					case 2: // Average Use
					{
						grpAvgConsumptionSetup.Enabled = true;
						grpRounding.Enabled = true;
						grpAvgComparison.Enabled = true;
						grpSpecialCases.Enabled = true;
						break;
					}
				}
			}
		}

		private void lcgNoUsageOptionID_CmbBoxSelectedIndexChanged()
		{
			if (lcgNoUsageOptionID.ComboBoxSelectedValue != null)
			{
				// Value 1 enables only the percent box, 2 only the cost box, and 3 or 5 both. Any
				// other value disables both.
				int value = Convert.ToInt32(lcgNoUsageOptionID.ComboBoxSelectedValue);

				ltgAvgCostNone.TextBoxEnabled = (value == 2);
				ltgAvgPercentNone.TextBoxEnabled = (value == 1);

				if((value == 3) || (value == 5)) // both blank(3) and both 0(5) for first closed bills
				{
					ltgAvgCostNone.TextBoxEnabled = true;
					ltgAvgPercentNone.TextBoxEnabled = true;
				}

				// FormMode 1 seeds the newly enabled boxes with the defaults "0" and "100". In
				// other modes, enabled boxes keep their loaded values.
				if (ltgAvgCostNone.TextBoxEnabled && objRatesEldato.FormMode == 1)
				{
					ltgAvgCostNone.TextBoxText = "0";
				}
				if (ltgAvgPercentNone.TextBoxEnabled && objRatesEldato.FormMode == 1)
				{
					ltgAvgPercentNone.TextBoxText = "100";
				}
				// Disabled boxes are always reset to "0" and "100". For example, value 4 leaves
				// cost "0" and percent "100" in any mode.
				if (!ltgAvgCostNone.TextBoxEnabled)
				{
					ltgAvgCostNone.TextBoxText = "0";
				}
				if (!ltgAvgPercentNone.TextBoxEnabled)
				{
					ltgAvgPercentNone.TextBoxText = "100";
				}
			}
		}

		private void lcgServiceID_CmbBoxSelectedIndexChanged()
		{
			try
			{
				// The fetch is guarded by the rate type selection only. If the service or bill
				// period is null, Convert.ToInt32 passes 0 to the remote call.
				if (lcgRateTypeID.ComboBoxSelectedValue != null)
				{
					// Reloads the commodity adjustment rows for the company, service and bill
					// period into the rate table.
					DataTable dtCommodityAdjustmentRate = RemoteObjects.Invoke<IRatesUtils, DataTable>(objRatesUtils => objRatesUtils.PrepopulateCommodityAdjustmentRate2(NORDABEXInit.CompanyID,
																									 Convert.ToInt32(lcgServiceID.ComboBoxSelectedValue),
																									 Convert.ToInt32(lcgBillPeriodID.ComboBoxSelectedValue)));
					PopulateRate(dtCommodityAdjustmentRate);
					
					// Reloads the surcharge rows for the same keys.
					DataTable dtSurchargeRate = RemoteObjects.Invoke<IRatesUtils, DataTable>(objRateUtils => objRateUtils.PrepopulateSurchargeRate2(NORDABEXInit.CompanyID, 
																										 Convert.ToInt32(lcgServiceID.ComboBoxSelectedValue),
																										 Convert.ToInt32(lcgBillPeriodID.ComboBoxSelectedValue)));
					PopulateSurCharge(dtSurchargeRate);

					// Default the Service ID for Surcharges to match the service provided
					lcgAltServiceID.ComboBoxSelectedIndex = (lcgServiceID.ComboBoxSelectedIndex + 1);
				}
			}
			catch(FacadeException exp)
			{
				MessageBox.Show(this, exp.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch(Exception exp)
			{
				MessageBox.Show(this, CustomMessage.Get(exp, ErrorType.General), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void lcgRegularEstimateOptionID_ComboBoxSelectedIndexChanged()
		{
			if (lcgRegularEstimateOptionID.ComboBoxSelectedValue != null)
			{
				int value = Int32.Parse(lcgRegularEstimateOptionID.ComboBoxSelectedValue.ToString());

				// Option 2 shows the date pair, option 3 the prior-months box, and anything else
				// hides all three. These are the same values that ValidateData checks.
				switch (value)
				{
					case 2:
					{
						// DateRange
						ldpRegularDateFrom.Visible = true;
						ldpRegularDateTo.Visible = true;
						ltgRegularPriorMonths.Visible = false;
						break;
					}
					case 3:
					{
						// PriorMonths
						ldpRegularDateFrom.Visible = false;
						ldpRegularDateTo.Visible = false;
						ltgRegularPriorMonths.Visible = true;						
						break;
					}
					default :
					{
						ldpRegularDateFrom.Visible = false;
						ldpRegularDateTo.Visible = false;
						ltgRegularPriorMonths.Visible = false;						
						break;
					}
				}
			}
		}

		private void lcgFinalEstimateOptionID_ComboBoxSelectedIndexChanged()
		{
			if (lcgFinalEstimateOptionID.ComboBoxSelectedValue != null)
			{
				int value = Int32.Parse(lcgFinalEstimateOptionID.ComboBoxSelectedValue.ToString());

				// Same visibility rules as the regular estimate handler, applied to the final-bill
				// controls.
				switch (value)
				{
					case 2:
					{
						// DateRange
						ldpFinalDateFrom.Visible = true;
						ldpFinalDateTo.Visible = true;
						ltgFinalPriorMonths.Visible = false;
						break;
					}
					case 3:
					{
						// PriorMonths
						ldpFinalDateFrom.Visible = false;
						ldpFinalDateTo.Visible = false;
						ltgFinalPriorMonths.Visible = true;						
						break;
					}
					default :
					{
						ldpFinalDateFrom.Visible = false;
						ldpFinalDateTo.Visible = false;
						ltgFinalPriorMonths.Visible = false;						
						break;
					}
				}
			}
		}

		private void lcgRegularNoEstimateOptionID_ComboBoxSelectedIndexChanged()
		{
			if (lcgRegularNoEstimateOptionID.ComboBoxSelectedValue != null)
			{
				int value = Int32.Parse(lcgRegularNoEstimateOptionID.ComboBoxSelectedValue.ToString());

				// The fixed-usage box is shown only for value 2, the same case in which
				// ValidateData requires it.
				if (value == 2)
				{
					ltgRegularNoEstimateFixedUsage.Visible = true;
				}
				else
				{
					ltgRegularNoEstimateFixedUsage.Visible = false;
				}
			}
		}

		private void lcgFinalNoEstimateOptionID_ComboBoxSelectedIndexChanged()
		{
			if (lcgFinalNoEstimateOptionID.ComboBoxSelectedValue != null)
			{
				int value = Int32.Parse(lcgFinalNoEstimateOptionID.ComboBoxSelectedValue.ToString());

				// Same rule as the regular no-estimate handler, for the final-bill fixed usage.
				if (value == 2)
				{
					ltgFinalNoEstimateFixedUsage.Visible = true;
				}
				else
				{
					ltgFinalNoEstimateFixedUsage.Visible = false;
				}
			}
		}

		private void grdChargeCalculation_DoubleClick(object sender, System.EventArgs e)
		{
			// Converts the screen cursor position to grid coordinates so the hit test reflects
			// where the double-click landed.
			Point p = grdChargeCalculation.PointToClient(Cursor.Position);
			DataGrid.HitTestInfo hittest = grdChargeCalculation.HitTest(p);

			// Opens the editor only for a hit on a row area with a current row, not on a column
			// header or empty space.
			if (hittest.Type != DataGrid.HitTestType.None &&
				hittest.Type != DataGrid.HitTestType.ColumnHeader &&
				grdChargeCalculation.CurrentRowIndex > -1)
			{
				nordabexTriBtnGrp1_EditClicked();
			}
		}

		private void grdChargeCalculation_EnterKeyPress()
		{
			// The Enter key follows the Edit button's enabled state, so it cannot edit when the
			// button itself cannot.
			if (tbgAddEditDelete.EditBtnEnabled)
			{
				nordabexTriBtnGrp1_EditClicked();
			}
		}

		private void grdChargeCalculation_CurrentCellChanged(object sender, EventArgs e)
		{
			// Recomputes the up/down button state whenever the selected cell moves.
			EnableUpDownButtons();
		}

		private void grdChargeCalculation_MouseUp(object sender, MouseEventArgs e)
		{
		}

		private void grdChargeCalculation_GotFocus(object sender, EventArgs e)
		{
			// Recomputes the same button state when the grid gains focus.
			EnableUpDownButtons();
		}

		private void lcgBillPeriodID_CmbBoxSelectedIndexChanged()
		{
		   // Does the same two remote fetches as the service handler, but does not change the
		   // alternate service and does not catch exceptions here.
		   if (lcgRateTypeID.ComboBoxSelectedValue != null)
		   {
				DataTable dtCommodityAdjustmentRate = RemoteObjects.Invoke<IRatesUtils, DataTable>(objRatesUtils => objRatesUtils.PrepopulateCommodityAdjustmentRate2(NORDABEXInit.CompanyID,
																								 Convert.ToInt32(lcgServiceID.ComboBoxSelectedValue),
																								 Convert.ToInt32(lcgBillPeriodID.ComboBoxSelectedValue)));
				PopulateRate(dtCommodityAdjustmentRate);

				DataTable dtSurchargeRate = RemoteObjects.Invoke<IRatesUtils, DataTable>(objRateUtils => objRateUtils.PrepopulateSurchargeRate2(NORDABEXInit.CompanyID,
																									 Convert.ToInt32(lcgServiceID.ComboBoxSelectedValue),
																									 Convert.ToInt32(lcgBillPeriodID.ComboBoxSelectedValue)));
				PopulateSurCharge(dtSurchargeRate);
		   }
		}


		private void lcgRoundUsageDirectionID_CmbBoxSelectedIndexChanged()
		{
			// The increment combo stays enabled unless the direction is null or "4". When it is
			// disabled, it is reset to "1" so no earlier increment remains selected.
			bool boolSuccess = lcgRoundUsageDirectionID.ComboBoxSelectedValue != null && !lcgRoundUsageDirectionID.ComboBoxSelectedValue.ToString().Equals("4");
			lcgRoundUsageIncrementID.ComboBoxEnabled = boolSuccess;
			if (!boolSuccess)
			{
				lcgRoundUsageIncrementID.ComboBoxSelectedValue = "1";
			}
		}

		private void lcgAllocationTypeID_CmbBoxSelectedIndexChanged()
		{
			// After the styles are cleared, the count check passes, so the style is reapplied and
			// the grid is rebound. Setting DataSource to null first makes the grid take up
			// dtbRateDetail again.
			grdChargeCalculation.TableStyles.Clear();
			
			if (grdChargeCalculation.TableStyles.Count <= 0)
			{
				ApplyGridStyle();
				grdChargeCalculation.DataSource = null;
				grdChargeCalculation.DataSource = dtbRateDetail;				
			}

			// Adding rows is allowed only when intAllocationDetailCount is greater than 1.
			if (intAllocationDetailCount > 1)
			{
				tbgAddEditDelete.AddBtnEnabled = true;
			}
			else
			{
				tbgAddEditDelete.AddBtnEnabled = false;
			}

			// In FormMode 1, the detail form is refreshed and the detail rows are emptied, so rows
			// entered for the previous allocation type are discarded.
			if (objRatesEldato.FormMode == 1)
			{
				objFormRateDetail.Refresh();

				dtbRateDetail.Clear();
			}
		}

		private void btnMeasureUnit_Click(object sender, System.EventArgs e)
		{
			// launch the measurement unit add screen		
			using (NORDABEX.UMS.Client.Forms.CodeLibrary.EditUnitOfMeasure objForm = new NORDABEX.UMS.Client.Forms.CodeLibrary.EditUnitOfMeasure())
			{
				// Opens the unit-of-measure editor in FormMode 1, and nothing below runs unless it
				// returns OK.
				objForm.FormMode = 1;

				if (objForm.ShowDialog(this) == DialogResult.OK)
				{
					// add the row in the dataset
					dsConsumptionCombo.Tables["Uom"].Rows[0]["MeasureUnitID"] = objForm.MeasureUnitID;
					// Writes the new ID into the first Uom row, then fetches a fresh dataset so
					// the combo list includes the new unit.
					DataSet ds = RemoteObjects.Invoke<IRatesUtils, DataSet>(objRateUtils => objRateUtils.PrepopulateConsumptionRate(NORDABEXInit.CompanyID, 1,2,4));

					// repopulate the combo
					lcgMeasureUnitID.Bind(ds.Tables["Uom"].DefaultView, "MeasureUnit", "MeasureUnitID", "MeasureUnitCode");

					// select the appropriate row
					lcgMeasureUnitID.ComboBoxSelectedValue = objForm.MeasureUnitID;

					// rebind
					NORDABEX.UMS.FWK.UI.DataBindingManager.SetDataBindings(dsConsumptionCombo.Tables["Uom"], "MeasureUnitID", lcgMeasureUnitID);

					// enable the ok button
					ocgRateBase.OKBtnEnabled = true;
				}
			}
		}
		#endregion
	}
}
