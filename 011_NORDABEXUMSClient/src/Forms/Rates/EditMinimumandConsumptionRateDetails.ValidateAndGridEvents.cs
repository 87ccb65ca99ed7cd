/*
 * Checks the rate-detail form before saving, keeps the consumption tier table's TierNo values
 * numbered, and reacts to grid and combo events by enabling, showing or hiding controls.
 * ValidateData gathers every field error through one Validator bound to eprBase and combines three
 * results: the validator's status, ValidateRateData, and its own flag for checks done by hand. The
 * show/hide handlers and ValidateData test the same selected values, so a field is only checked in
 * the cases where it is shown or enabled. EnableUpDownButtons and the ReOrderTier overloads share
 * dtbConsTier, and blnHasMoved limits tier moves to rows with the same effective date.
 */
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.Shared.Models;
using System;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.Forms.Rates
{
	public partial class EditMinimumandConsumptionRateDetails : RateBase
	{
		//Added Validations Required for Average Usage Method 
		private bool ValidateData()
		{
			// Every check below goes through this validator, which sets its messages on eprBase
			// and keeps a running status that is read at the end.
			NORDABEX.UMS.Client.ClientValidator.Validator v = new NORDABEX.UMS.Client.ClientValidator.Validator(this.eprBase);
			bool rtnBool = true;
			// All errors are cleared first, so a message left by an earlier run does not stay on a
			// field that is now valid or no longer checked.
			eprBase.SetError(ltgAvgCostNone, string.Empty);
			eprBase.SetError(ltgAvgPercentNone, string.Empty);
			eprBase.SetError(ltgBillZeroMaxUsage, string.Empty);
			eprBase.SetError(ltgBillZeroServiceDays, string.Empty);
			eprBase.SetError(ltgMaxAmount, string.Empty);
			eprBase.SetError(ltgMinAmount, string.Empty);
			eprBase.SetError(ltgPriorMonths, string.Empty);
			eprBase.SetError(ltgRate, string.Empty);
			eprBase.SetError(lstRateUsageMeasurementType, string.Empty);
			eprBase.SetError(lcgAverageAggregationOptionID, string.Empty);
			eprBase.SetError(ltgCustomAveragingRoutine, string.Empty);
			eprBase.SetError(ltgTopN, string.Empty);
			eprBase.SetError(ltgMinBills, string.Empty);
			eprBase.SetError(ltgMinUsage, string.Empty);
			eprBase.SetError(ltgMaxUsage, string.Empty);

			// Service, rate type, bill period, rate, rate code, alternate service, measure unit
			// and usage calculation method are required for every rate.
			v.IsValid(lcgServiceID, NORDABEX.UMS.Client.Utils.Enumerations.ValidMethods.IsNull);
			v.IsValid(lcgRateTypeID, NORDABEX.UMS.Client.Utils.Enumerations.ValidMethods.IsNull);
			v.IsValid(this.lcgBillPeriodID, NORDABEX.UMS.Client.Utils.Enumerations.ValidMethods.IsNull);

			NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblTxtGrp ltgRete = this.ltgRate;
			NORDABEX.UMS.Client.Utils.Enumerations.ValidMethods vm = NORDABEX.UMS.Client.Utils.Enumerations.ValidMethods.IsNull;
			v.IsValid(ltgRete, vm);

			NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblTxtGrp ltgRateCode = this.ltgRateCode;
			NORDABEX.UMS.Client.Utils.Enumerations.ValidMethods vm1 = NORDABEX.UMS.Client.Utils.Enumerations.ValidMethods.IsNull;
			v.IsValid(ltgRateCode, vm1);

			NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcg = this.lcgAltServiceID;
			NORDABEX.UMS.Client.Utils.Enumerations.ValidMethods vm2 = NORDABEX.UMS.Client.Utils.Enumerations.ValidMethods.IsNull;
			v.IsValid(lcg, vm2);

			NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcg1 = this.lcgMeasureUnitID;
			NORDABEX.UMS.Client.Utils.Enumerations.ValidMethods vm3 = NORDABEX.UMS.Client.Utils.Enumerations.ValidMethods.IsNull;
			v.IsValid(lcg1, vm3);

			NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcg2 = this.lcgUsageCalcMethodID;
			NORDABEX.UMS.Client.Utils.Enumerations.ValidMethods vm4 = NORDABEX.UMS.Client.Utils.Enumerations.ValidMethods.IsNull;
			v.IsValid(lcg2, vm4);

			v.SetError(this.ltgMaxAmount, string.Empty);

			// GL codes are only required when the accounting interface is licensed and not expired
			// and posting needs a GL code.
			if (NORDABEXInit.AccountingInterface.IsLicensed && !NORDABEXInit.AccountingInterface.IsExpired && NORDABEXInit.WillRequireGLToPost)
			{
				v.IsValid(this.lcgBaseGLCodeID, NORDABEX.UMS.Client.Utils.Enumerations.ValidMethods.IsNull);
				v.IsValid(this.lcgUsageGLCodeID, NORDABEX.UMS.Client.Utils.Enumerations.ValidMethods.IsNull);


			}

			// All checks up to the end of this block apply only when the usage calculation method
			// is Average. With no method selected, the null test skips int.Parse and the whole
			// block.
			if (lcgUsageCalcMethodID.ComboBoxSelectedValue != null && int.Parse(lcgUsageCalcMethodID.ComboBoxSelectedValue.ToString()) == (int)NORDABEX.UMS.Shared.Models.Rates.UsageCalcMethodEnum.Average)
			{
				v.IsValid(lcgRoundDirectionID, NORDABEX.UMS.Client.Utils.Enumerations.ValidMethods.IsNull);
				v.IsValid(this.cmbAvgCCMID, NORDABEX.UMS.Client.Utils.Enumerations.ValidMethods.IsNull);

				v.IsValid(this.lcgFirstUsageOptionID, NORDABEX.UMS.Client.Utils.Enumerations.ValidMethods.IsNull);
				v.IsValid(this.lcgRegularUsageOptionID, NORDABEX.UMS.Client.Utils.Enumerations.ValidMethods.IsNull);
				v.IsValid(this.lcgFinalUsageOptionID, NORDABEX.UMS.Client.Utils.Enumerations.ValidMethods.IsNull);

				// A read-only prior-months box is not checked. Its error is cleared instead, so a
				// message from an earlier run does not block the save.
				if (!ltgPriorMonths.TextBoxReadOnly)
				{
					// The && chain stops at the first check that returns false. The range 0–255 is
					// tested only when the field is non-empty and passes the null check, and the
					// positive-number check only after that.
					if (this.ltgPriorMonths.TextBoxText != string.Empty && v.IsValid(this.ltgPriorMonths, "0", NORDABEX.UMS.Client.Utils.Enumerations.ValidMethods.IsNull) && v.IsValid(this.ltgPriorMonths, "0", "255", NORDABEX.UMS.Client.Utils.Enumerations.ValidMethods.IsNumber))
					{
						v.IsValid(this.ltgPriorMonths, NORDABEX.UMS.Client.Utils.Enumerations.ValidMethods.IsPositiveNumber);
					}
				}
				else
				{
					if (this.eprBase.GetError(this.ltgPriorMonths).Length > 0)
						this.eprBase.SetError(this.ltgPriorMonths, "");
				}

				// The date range is compared only when both pickers are enabled, which the range
				// method handler allows only in its "2" case.
				if (this.dtpDateRangeMin.Enabled && this.dtpDateRangeMax.Enabled)
				{
					v.IsValid(this.dtpDateRangeMin, this.dtpDateRangeMax, NORDABEX.UMS.Client.Utils.Enumerations.ValidMethods.IsBefore);
				}

				// Each of these average fields is checked only while its text box is enabled. A
				// blank value goes to the null check so that the required-field error appears, and
				// a filled value gets a format or range check.
				if (this.ltgAvgCostNone.TextBoxEnabled)
				{
					if (this.ltgAvgCostNone.TextBoxText.Trim().Length > 0)
					{
						v.IsValidDecimalFormat(this.ltgAvgCostNone, "15,5");
					}
					else
					{
						v.IsValid(this.ltgAvgCostNone, NORDABEX.UMS.Client.Utils.Enumerations.ValidMethods.IsNull);
					}
				}


				if (this.ltgAvgPercentNone.TextBoxEnabled)
				{
					if (this.ltgAvgPercentNone.TextBoxText.Trim().Length > 0)
					{
						// The percentage must lie between 0 and 100.
						v.IsValid(this.ltgAvgPercentNone, "0", "100", NORDABEX.UMS.Client.Utils.Enumerations.ValidMethods.IsNumber);
					}
					else
					{
						v.IsValid(this.ltgAvgPercentNone, NORDABEX.UMS.Client.Utils.Enumerations.ValidMethods.IsNull);
					}
				}

				// A round increment is required for every round direction except the one whose
				// value is "1". With nothing selected, no increment is required.
				if (lcgRoundDirectionID.ComboBoxSelectedValue != null && !lcgRoundDirectionID.ComboBoxSelectedValue.ToString().Equals("1"))
				{
					v.IsValid(this.lcgRoundIncrementID, NORDABEX.UMS.Client.Utils.Enumerations.ValidMethods.IsNull);
				}

				//new validation checks
				this.lcgAverageAggregationOptionID.NordabexCombo.ValidateData();
				// The aggregation type decides which extra field must be valid. Custom needs the
				// routine text, and the highest-N and lowest-N options need the count. Other types need
				// neither.
				if (this.lcgAverageAggregationOptionID.NordabexCombo.IsValid)
				{
					// The combo's value is cast straight to the enum. This runs only after the
					// combo itself reports valid.
					NORDABEX.UMS.Shared.Models.Rates.AverageAggregationType aggType = (NORDABEX.UMS.Shared.Models.Rates.AverageAggregationType)this.lcgAverageAggregationOptionID.SelectedValue;
					if (aggType == NORDABEX.UMS.Shared.Models.Rates.AverageAggregationType.Custom)
					{
						// The control validates itself. On failure, rtnBool is cleared and the
						// control's own MessageKey becomes the error text, because this result is
						// not part of v.ValidationStatus.
						ltgCustomAveragingRoutine.NordabexTextBox.ValidateData();
						if (!ltgCustomAveragingRoutine.NordabexTextBox.IsValid)
						{
							rtnBool = false;
							v.SetError(ltgCustomAveragingRoutine, ltgCustomAveragingRoutine.NordabexTextBox.MessageKey);
						}
					}
					else if (aggType == NORDABEX.UMS.Shared.Models.Rates.AverageAggregationType.AverageHighestN || aggType == NORDABEX.UMS.Shared.Models.Rates.AverageAggregationType.SumHighestN ||
						aggType == NORDABEX.UMS.Shared.Models.Rates.AverageAggregationType.AverageLowestN || aggType == NORDABEX.UMS.Shared.Models.Rates.AverageAggregationType.SumLowestN)
					{
						// The count field is checked only for the four highest-N and lowest-N
						// types. Every other aggregation type needs no count.
						ltgTopN.NordabexTextBox.ValidateData();
						if (!ltgTopN.NordabexTextBox.IsValid)
						{
							rtnBool = false;
							v.SetError(ltgTopN, ltgTopN.NordabexTextBox.MessageKey);
						}
					}
				}
				else
				{
					rtnBool = false;
					v.SetError(this.lcgAverageAggregationOptionID, this.lcgAverageAggregationOptionID.NordabexCombo.MessageKey);
				}

				// Minimum bills, minimum usage and maximum usage are checked for every Average
				// rate, whatever aggregation type is chosen.
				ltgMinBills.NordabexTextBox.ValidateData();
				if (!ltgMinBills.NordabexTextBox.IsValid)
				{
					rtnBool = false;
					v.SetError(ltgMinBills, ltgMinBills.NordabexTextBox.MessageKey);
				}

				ltgMinUsage.NordabexTextBox.ValidateData();
				if (!ltgMinUsage.NordabexTextBox.IsValid)
				{
					rtnBool = false;
					v.SetError(ltgMinUsage, ltgMinUsage.NordabexTextBox.MessageKey);
				}

				ltgMaxUsage.NordabexTextBox.ValidateData();
				if (!ltgMaxUsage.NordabexTextBox.IsValid)
				{
					rtnBool = false;
					v.SetError(ltgMaxUsage, ltgMaxUsage.NordabexTextBox.MessageKey);
				}

			}

			// Each amount field is required. When it is empty, the null check adds the
			// missing-value error. When it is filled, the text must match the given decimal
			// format.
			if (ltgMinAmount.TextBoxText.Trim().Length > 0)
			{
				v.IsValidDecimalFormat(this.ltgMinAmount, "15,2");
			}
			else
			{
				v.IsValid(this.ltgMinAmount, NORDABEX.UMS.Client.Utils.Enumerations.ValidMethods.IsNull);
			}

			if (ltgMaxAmount.TextBoxText.Trim().Length > 0)
			{
				v.IsValidDecimalFormat(this.ltgMaxAmount, "15,2");
			}
			else
			{
				v.IsValid(this.ltgMaxAmount, NORDABEX.UMS.Client.Utils.Enumerations.ValidMethods.IsNull);
			}

			if (this.ltgBillZeroServiceDays.TextBoxText.Trim().Length > 0)
			{
				// Zero-bill service days must be between 0 and intMedianDays. For example, with
				// intMedianDays at 30, an entry of 31 fails.
				v.IsValid(this.ltgBillZeroServiceDays, "0", this.intMedianDays.ToString(), NORDABEX.UMS.Client.Utils.Enumerations.ValidMethods.IsNumber);
			}
			else
			{
				v.IsValid(this.ltgBillZeroServiceDays, NORDABEX.UMS.Client.Utils.Enumerations.ValidMethods.IsNull);
			}

			if (this.ltgBillZeroMaxUsage.TextBoxText.Trim().Length > 0)
			{
				v.IsValidDecimalFormat(this.ltgBillZeroMaxUsage, "15,5");
			}
			else
			{
				v.IsValid(this.ltgBillZeroMaxUsage, NORDABEX.UMS.Client.Utils.Enumerations.ValidMethods.IsNull);
			}



			// The estimate-option checks follow the four visibility handlers: the date pair is
			// checked for DateRange, a 1–12 month count for PriorMonths, and a positive decimal
			// fixed usage for Fixed. A null selection skips its block.
			if (lcgRegularEstimateOptionID.ComboBoxSelectedValue != null)
			{
				if (int.Parse(lcgRegularEstimateOptionID.ComboBoxSelectedValue.ToString()) == (int)NORDABEX.UMS.Shared.Models.EstimateOptionEnum.DateRange)
				{
					v.IsValid(this.ldpRegularDateFrom, this.ldpRegularDateTo, NORDABEX.UMS.Client.Utils.Enumerations.ValidMethods.IsBefore);
				}
				if (int.Parse(lcgRegularEstimateOptionID.ComboBoxSelectedValue.ToString()) == (int)NORDABEX.UMS.Shared.Models.EstimateOptionEnum.PriorMonths)
				{
					if (this.ltgRegularPriorMonths.TextBoxText.Trim().Length > 0)
					{
						v.IsValid(this.ltgRegularPriorMonths, "1", "12", NORDABEX.UMS.Client.Utils.Enumerations.ValidMethods.IsNumber);
					}
					else
					{
						v.IsValid(this.ltgRegularPriorMonths, NORDABEX.UMS.Client.Utils.Enumerations.ValidMethods.IsNull);
					}
				}
			}
			if (lcgRegularNoEstimateOptionID.ComboBoxSelectedValue != null)
			{
				if (int.Parse(lcgRegularNoEstimateOptionID.ComboBoxSelectedValue.ToString()) == (int)NORDABEX.UMS.Shared.Models.NoEstimateOptionEnum.Fixed)
				{
					if (this.ltgRegularNoEstimateFixedUsage.TextBoxText.Trim().Length > 0)
					{
						v.IsValid(this.ltgRegularNoEstimateFixedUsage, NORDABEX.UMS.Client.Utils.Enumerations.ValidMethods.IsDecimalPositive);
					}
					else
					{
						v.IsValid(this.ltgRegularNoEstimateFixedUsage, NORDABEX.UMS.Client.Utils.Enumerations.ValidMethods.IsNull);
					}
				}
			}

			if (lcgFinalEstimateOptionID.ComboBoxSelectedValue != null)
			{
				if (int.Parse(lcgFinalEstimateOptionID.ComboBoxSelectedValue.ToString()) == (int)NORDABEX.UMS.Shared.Models.EstimateOptionEnum.DateRange)
				{
					v.IsValid(this.ldpFinalDateFrom, this.ldpFinalDateTo, NORDABEX.UMS.Client.Utils.Enumerations.ValidMethods.IsBefore);
				}

				if (int.Parse(lcgFinalEstimateOptionID.ComboBoxSelectedValue.ToString()) == (int)NORDABEX.UMS.Shared.Models.EstimateOptionEnum.PriorMonths)
				{
					if (this.ltgFinalPriorMonths.TextBoxText.Trim().Length > 0)
					{
						v.IsValid(this.ltgFinalPriorMonths, "1", "12", NORDABEX.UMS.Client.Utils.Enumerations.ValidMethods.IsNumber);
					}
					else
					{
						v.IsValid(this.ltgFinalPriorMonths, NORDABEX.UMS.Client.Utils.Enumerations.ValidMethods.IsNull);
					}
				}
			}
			if (lcgFinalNoEstimateOptionID.ComboBoxSelectedValue != null)
			{
				if (int.Parse(lcgFinalNoEstimateOptionID.ComboBoxSelectedValue.ToString()) == (int)NORDABEX.UMS.Shared.Models.NoEstimateOptionEnum.Fixed)
				{
					if (this.ltgFinalNoEstimateFixedUsage.TextBoxText.Trim().Length > 0)
					{
						v.IsValid(this.ltgFinalNoEstimateFixedUsage, NORDABEX.UMS.Client.Utils.Enumerations.ValidMethods.IsDecimalPositive);
					}
					else
					{
						v.IsValid(this.ltgFinalNoEstimateFixedUsage, NORDABEX.UMS.Client.Utils.Enumerations.ValidMethods.IsNull);
					}
				}
			}

			// Pending edits to the measurement-type table are committed before it is queried.
			dtbRateUsageMeasurementType.AcceptChanges();
			var alt = this.lcgAltServiceID.ComboBoxSelectedItem as DataRowView;
			// The default filter "1 = 0" matches no row. Without an alternate service that has a
			// ServiceTypeID, the count below is zero and the measurement-type error is always set.
			string custSrvcFilt = "1 = 0";
			if (alt != null)
			{
				if (alt["ServiceTypeID"] != null && alt["ServiceTypeID"] != DBNull.Value)
				{
					custSrvcFilt = string.Format("IsSelected = true AND ServiceTypeID = {0}", alt["ServiceTypeID"]);
				}
			}
			// At least one measurement type must be marked IsSelected for the alternate service's
			// type.
			if (dtbRateUsageMeasurementType.Select(custSrvcFilt).Count() == 0)
			{
				v.SetError(this.lstRateUsageMeasurementType, NORDABEX.UMS.Client.Utils.Globalization.GetMessage(NORDABEX.UMS.Client.Utils.Enumerations.ClientExceptionName.CE_REQUIRED_USAGEMEASUREMENT_TYPE.ToString()));
				rtnBool = false;
			}


			// Minimum and maximum are compared only when both are filled. A value that does not
			// parse stays 0, and a maximum of 0 skips the check. Example: min 50.00 and max 40.00
			// sets the error on the maximum field, while min 50.00 and max 0 passes.
			if (ltgMaxAmount.TextBoxText.Trim().Length > 0 && ltgMinAmount.TextBoxText.Trim().Length > 0)
			{
				decimal minAmt = 0;
				decimal.TryParse(ltgMinAmount.TextBoxText, NumberStyles.Currency, CultureInfo.CurrentCulture, out minAmt);

				decimal maxAmt = 0;
				decimal.TryParse(ltgMaxAmount.TextBoxText, NumberStyles.Currency, CultureInfo.CurrentCulture, out maxAmt);

				if (maxAmt > 0 && minAmt > maxAmt)
				{
					v.SetError(this.ltgMaxAmount, CustomMessage.Get(
						NORDABEX.UMS.Client.Utils.Globalization.GetMessage(NORDABEX.UMS.Client.Utils.Enumerations.ClientExceptionName.CE_MINIMUM_AMOUNT),
						ltgMaxAmount.LabelText.TrimEnd(':'), ltgMinAmount.LabelText.TrimEnd(':')));

					rtnBool = false;
				}
			}

			// When the validator found no errors, any message still showing on the zero-bill
			// service days field is cleared.
			if (v.ValidationStatus)
				eprBase.SetError(this.ltgBillZeroServiceDays, "");

			// Because && short-circuits, ValidateRateData runs only when the validator status is
			// true. The method returns true only when all three results are true.
			return v.ValidationStatus && ValidateRateData() && rtnBool;
		}

		//CR#81128483
		private void ReOrderTier()
		{
			// AcceptChanges runs first so rows marked deleted leave Rows before the loop reads
			// them. Then every remaining row is renumbered 1..n in table order, for example tiers
			// 1, 3, 4 become 1, 2, 3, and the second AcceptChanges commits the new numbers as
			// unchanged.
			dtbConsTier.AcceptChanges();
			for (int i = 0; i < dtbConsTier.Rows.Count; i++)
			{
				dtbConsTier.Rows[i]["TierNo"] = i + 1;
			}
			dtbConsTier.AcceptChanges();
		}

		/// <summary>
		/// Returns false as soon as another row already has the detail's TierNo. In Edit mode the
		/// grid's current row is skipped so the row being edited is not compared with itself. In
		/// any other mode every row is compared.
		/// </summary>
		private bool isUnique(NORDABEX.UMS.ELDATO.Rates.RateDetail objDetail)
		{
			int index;
			if (objDetail.FormMode == NORDABEX.UMS.FWK.UI.NordabexForms.NordabexBaseForm.FormModes.Edit)
				index = grdConsChargeCalculation.CurrentRowIndex;
			else
				index = -1;

			for (int n = 0; n < dtbConsTier.Rows.Count; n++)
			{
				if (n != index)
				{
					if (objDetail.TierNo == Convert.ToByte(dtbConsTier.Rows[n]["TierNo"]))
						return false;
				}
			}

			return true;
		}

		/// <summary>
		/// Reads the logged-in user's number from NORDABEXInit on every access. Nothing is cached
		/// here.
		/// </summary>
		private int UserID
		{
			get
			{
				return NORDABEX.UMS.Client.Common.NORDABEXInit.UserIDNo;
			}
		}
		/// <summary>
		/// Reads the company ID from NORDABEXInit on every access.
		/// </summary>
		private int CompanyID
		{
			get
			{
				return NORDABEX.UMS.Client.Common.NORDABEXInit.CompanyID;
			}
		}

		#region Grid event handlers

		//CR#81128377
		private void grdConsChargeCalculation_CurrentCellChanged(object sender, EventArgs e)
		{
			EnableUpDownButtons();
		}

		private void grdMinChargeCalculation_DoubleClick(object sender, EventArgs e)
		{
			// The edit opens only when the grid's current cell lies on its current row, and only
			// if the edit button is enabled, so a double-click cannot get past the form's edit
			// rules.
			if (this.grdMinChargeCalculation.CurrentCell.RowNumber != this.grdMinChargeCalculation.CurrentRowIndex)
				return;
			if (tbgMinimumTier.NordabexEditBtn.Enabled)
				tbgMinimumTier_EditClicked();
		}

		private void grdConsChargeCalculation_DoubleClick(object sender, EventArgs e)
		{
			if (this.grdConsChargeCalculation.CurrentCell.RowNumber != this.grdConsChargeCalculation.CurrentRowIndex)
				return;
			if (tbgConsumptionTier.NordabexEditBtn.Enabled)
				tbgConsumptionTier_EditClicked();
		}

		private void grdConsChargeCalculation_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
		}

		//CR#81128377
		private void EnableUpDownButtons()
		{
			// Button state is worked out in stages, and each stage can override the one before it.
			// Any exception is shown in a message box rather than passed to the caller.
			try
			{
				// With more than one row, the current row is selected so the grid highlights the
				// row that the buttons will move.
				if (dtbConsTier.Rows.Count > 1)
					this.grdConsChargeCalculation.Select(this.grdConsChargeCalculation.CurrentRowIndex);

				int rowNum = this.grdConsChargeCalculation.CurrentCell.RowNumber;

				// Down needs a row below and Up needs a row above. For example, with 3 rows, row 0
				// enables only Down, row 2 enables only Up, and row 1 enables both.
				if (rowNum < dtbConsTier.Rows.Count - 1 && rowNum >= 0)
					btnMoveDown.Enabled = true;
				else
					btnMoveDown.Enabled = false;

				if (rowNum < dtbConsTier.Rows.Count && rowNum > 0)
					btnMoveUp.Enabled = true;
				else
					btnMoveUp.Enabled = false;

				// In View mode both buttons are turned off, except when the rate is in Edit mode
				// and the permission is Add. Then the position-based result stands.
				if ((objRate.FormMode == NORDABEX.UMS.FWK.UI.NordabexForms.NordabexBaseForm.FormModes.Edit
					  && base.FormMode == NORDABEX.UMS.FWK.UI.NordabexForms.NordabexBaseForm.FormModes.View
					  && base.PermissionID == (int)NORDABEX.UMS.FWK.UI.AccessPermission.Add)
				  || (base.PermissionID != (int)NORDABEX.UMS.FWK.UI.AccessPermission.Add
					  && base.FormMode == NORDABEX.UMS.FWK.UI.NordabexForms.NordabexBaseForm.FormModes.View))
				{
					this.btnMoveUp.Enabled = false;
					this.btnMoveDown.Enabled = false;
				}
				// After a move, a tier may only swap with a neighbour that has the same
				// EffectiveDate. The CurrencyManager position of the bound table selects the row,
				// and each button is set from the neighbour on its side.
				if (blnHasMoved)
				{
					CurrencyManager oCURRENCYMANAGER = (CurrencyManager)this.grdConsChargeCalculation.BindingContext[this.grdConsChargeCalculation.DataSource];
					int index;
					index = oCURRENCYMANAGER.Position;
					if (index > 0)
					{
						if (!((DataTable)this.grdConsChargeCalculation.DataSource).Rows[index]["EffectiveDate"].Equals(((DataTable)this.grdConsChargeCalculation.DataSource).Rows[index - 1]["EffectiveDate"]))
						{
							btnMoveUp.Enabled = false;
						}
						else
						{
							btnMoveUp.Enabled = true;
						}
					}

					if (index < dtbConsTier.Rows.Count - 1)
					{
						if (!((DataTable)this.grdConsChargeCalculation.DataSource).Rows[index]["EffectiveDate"].Equals(((DataTable)this.grdConsChargeCalculation.DataSource).Rows[index + 1]["EffectiveDate"]))
						{
							btnMoveDown.Enabled = false;
						}
						else
						{
							btnMoveDown.Enabled = true;
						}
					}
				}
				// The "false ||" leaves each value unchanged, so a button stays enabled only when
				// it was enabled above and ViewOnly is true.
				btnMoveDown.Enabled = (false || btnMoveDown.Enabled) && ViewOnly;
				btnMoveUp.Enabled = (false || btnMoveUp.Enabled) && ViewOnly;
			}
			catch (FacadeException fe)
			{
				MessageBox.Show(this, fe.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (Exception exp)
			{
				MessageBox.Show(this, CustomMessage.Get(exp), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void grdConsChargeCalculation_EnterKeyPress()
		{
			// The Enter key opens the tier editor only when the tool group's edit button is
			// enabled.
			if (tbgConsumptionTier.EditBtnEnabled)
				tbgConsumptionTier_EditClicked();
		}

		private void grdMinChargeCalculation_EnterKeyPress()
		{
			if (tbgMinimumTier.EditBtnEnabled)
				tbgMinimumTier_EditClicked();
		}

		//CR#81128377
		private void grdConsChargeCalculation_GotFocus(object sender, EventArgs e)
		{
			EnableUpDownButtons();
		}
		#endregion

		#region //CR#82128002	-Estimated Usage Options

		private void lcgRegularEstimateOptionID_ComboBoxSelectedIndexChanged()
		{
			if (lcgRegularEstimateOptionID.ComboBoxSelectedValue != null)
			{
				// DateRange shows the two date pickers, PriorMonths shows the month count, and any
				// other option hides all three. A null selection leaves visibility as it was.
				// ValidateData checks the same fields on the same values.
				int selectedVal = int.Parse(lcgRegularEstimateOptionID.ComboBoxSelectedValue.ToString());
				if (selectedVal == (int)NORDABEX.UMS.Shared.Models.EstimateOptionEnum.DateRange)
				{
					this.ldpRegularDateFrom.Visible = true;
					this.ldpRegularDateTo.Visible = true;
					this.ltgRegularPriorMonths.Visible = false;
				}
				else if (selectedVal == (int)NORDABEX.UMS.Shared.Models.EstimateOptionEnum.PriorMonths)
				{
					this.ldpRegularDateFrom.Visible = false;
					this.ldpRegularDateTo.Visible = false;
					this.ltgRegularPriorMonths.Visible = true;
				}
				else
				{
					this.ldpRegularDateFrom.Visible = false;
					this.ldpRegularDateTo.Visible = false;
					this.ltgRegularPriorMonths.Visible = false;
				}
			}
		}

		private void lcgFinalEstimateOptionID_ComboBoxSelectedIndexChanged()
		{
			if (lcgFinalEstimateOptionID.ComboBoxSelectedValue != null)
			{
				int selectedVal = int.Parse(lcgFinalEstimateOptionID.ComboBoxSelectedValue.ToString());
				if (selectedVal == (int)NORDABEX.UMS.Shared.Models.EstimateOptionEnum.DateRange)
				{
					this.ldpFinalDateFrom.Visible = true;
					this.ldpFinalDateTo.Visible = true;
					this.ltgFinalPriorMonths.Visible = false;
				}
				else if (selectedVal == (int)NORDABEX.UMS.Shared.Models.EstimateOptionEnum.PriorMonths)
				{
					this.ldpFinalDateFrom.Visible = false;
					this.ldpFinalDateTo.Visible = false;
					this.ltgFinalPriorMonths.Visible = true;
				}
				else
				{
					this.ldpFinalDateFrom.Visible = false;
					this.ldpFinalDateTo.Visible = false;
					this.ltgFinalPriorMonths.Visible = false;
				}
			}
		}

		private void lcgRegularNoEstimateOptionID_ComboBoxSelectedIndexChanged()
		{
			if (lcgRegularNoEstimateOptionID.ComboBoxSelectedValue != null)
			{
				// The fixed-usage field is shown only for the Fixed option, and ValidateData
				// requires it only in that case.
				if (int.Parse(lcgRegularNoEstimateOptionID.ComboBoxSelectedValue.ToString()) == (int)NORDABEX.UMS.Shared.Models.NoEstimateOptionEnum.Fixed)
				{
					this.ltgRegularNoEstimateFixedUsage.Visible = true;
				}
				else
				{
					this.ltgRegularNoEstimateFixedUsage.Visible = false;
				}
			}
		}

		private void lcgFinalNoEstimateOptionID_ComboBoxSelectedIndexChanged()
		{
			if (lcgFinalNoEstimateOptionID.ComboBoxSelectedValue != null)
			{
				if (int.Parse(lcgFinalNoEstimateOptionID.ComboBoxSelectedValue.ToString()) == (int)NORDABEX.UMS.Shared.Models.NoEstimateOptionEnum.Fixed)
				{
					this.ltgFinalNoEstimateFixedUsage.Visible = true;
				}
				else
				{
					this.ltgFinalNoEstimateFixedUsage.Visible = false;

				}
			}
		}

		#endregion

		#region Added to disable fields on File menu selection as per Change Justification CR#39000846

		private void lcgAvgRangeMethodID_CmbBoxSelectedIndexChanged()
		{
			try
			{
				// No selection leaves every field as it is.
				if (lcgAvgRangeMethodID.ComboBoxSelectedValue == null)
					return;

				switch (lcgAvgRangeMethodID.ComboBoxSelectedValue.ToString())
				{
					// Case "1" forces prior months to 12 and hides it, turns off the date range,
					// and fixes the aggregation option at 9 with its combo locked. The Average
					// check in ValidateData then takes the custom-routine branch.
					case "1":
						this.ltgPriorMonths.TextBoxEnabled = false;
						this.ltgPriorMonths.TextBoxText = "12";
						ltgPriorMonths.Visible = false;
						this.dtpDateRangeMax.Enabled = false;
						this.dtpDateRangeMin.Enabled = false;
						this.pnlDateRange.Visible = false;
						this.lcgAverageAggregationOptionID.SelectedValue = 9; //Custom
						this.lcgAverageAggregationOptionID.ComboBoxEnabled = false;
						break;

					// Case "2" also sets prior months to 12 and hides it, but turns on the date
					// pickers, which makes ValidateData compare them.
					case "2":
						this.ltgPriorMonths.TextBoxEnabled = false;
						this.ltgPriorMonths.TextBoxText = "12";
						ltgPriorMonths.Visible = false;
						this.dtpDateRangeMax.Enabled = true;
						this.dtpDateRangeMin.Enabled = true;
						this.pnlDateRange.Visible = true;
						this.lcgAverageAggregationOptionID.ComboBoxEnabled = true;
						break;

					// Case "3" lets the user enter prior months and turns off the date range. The
					// prior-months text is kept as it was.
					case "3":
						this.ltgPriorMonths.TextBoxEnabled = true;
						ltgPriorMonths.Visible = true;
						this.dtpDateRangeMax.Enabled = false;
						this.dtpDateRangeMin.Enabled = false;
						this.pnlDateRange.Visible = false;
						this.lcgAverageAggregationOptionID.ComboBoxEnabled = true;
						break;

					default:
						break;
				}
			}
			catch (FacadeException fe)
			{
				MessageBox.Show(this, fe.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (Exception exp)
			{
				MessageBox.Show(this, CustomMessage.Get(exp), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		#endregion

		#region CR#8119002 

		private void ReOrderTier(string datestr)
		{
			// A null or unparsable date returns with no change to the table. Converting once in a
			// try block lets bad text end the method without raising an exception.
			if (datestr == null)
				return;

			try
			{
				Convert.ToDateTime(datestr);
			}
			catch
			{
				return;
			}

			// Committing first keeps rows marked deleted out of the Select result.
			this.dtbConsTier.AcceptChanges();

			// The filter compares EffectiveDate with the date's short-date text in the current
			// culture. Only tiers on that date are renumbered, in the order Select returns them.
			// For example, tiers 2 and 5 on one date become 1 and 2, and rows on other dates keep
			// their numbers.
			string filter = " 1 = 1 "
				+ " AND EffectiveDate = '" + Convert.ToDateTime(datestr).ToShortDateString() + "'";

			DataRow[] rows = dtbConsTier.Select(filter);
			for (int i = 0; i < rows.Length; i++)
			{
				rows[i].BeginEdit();
				rows[i]["TierNo"] = i + 1;
				rows[i].EndEdit();
			}
			this.dtbConsTier.AcceptChanges();
		}
		#endregion
	}
}
