/*
 * Builds a Rate object from what is currently entered on the minimum-and-consumption rate edit
 * form. Header fields, checkboxes and combo selections are read straight from the controls, and
 * most optional lookups become child objects only when their combo has a selection. Each row of
 * the minimum and consumption tier tables becomes a RateDetail. A parse failure anywhere is caught
 * and shown in a message box, and whatever has been filled in so far is still returned.
 */
using System;
using System.Data;
using System.Globalization;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Common;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Common;
using NORDABEX.UMS.Shared.Models.Rates;
using RateType = NORDABEX.UMS.Shared.Models.RateType;
using BillPeriod = NORDABEX.UMS.Shared.Models.BillPeriod;

namespace NORDABEX.UMS.Client.Forms.Rates
{
    public partial class EditMinimumandConsumptionRateDetails : RateBase
    {
        #region Private Methods

        /// <summary>
        /// This returns the rate which will use in the testing tool.
        /// </summary>
        /// <param name="rateID">This is the primary key of rate.</param>
        /// <returns>Rate.</returns>
        private Rate TransformRateForTestingTool(int rateID)
        {
            // One counter serves both tier loops, so rows without a usable RateDetailID are
            // numbered across minimum rows first and then consumption rows. For example, two new
            // minimum rows and one new consumption row get 1, 2 and 3.
            int consTierId = 1;
            // Declared before the try so the method still returns a Rate when an exception occurs:
            // an empty one if the failure comes before the assignment below, otherwise the partly
            // filled one.
            Rate rate = new Rate(); ;
            try
            {
                // Service and rate type are parsed without a null check, so a missing selection
                // throws from ToString and ends the build in the catch block.
                rate = new Rate
                {
                    RateID = rateID,
                    Code = ltgRateCode.TextBoxText,
                    Description = ltgRate.TextBoxText,
                    Service = new Service()
                    {
                        ServiceID = int.Parse(lcgServiceID.ComboBoxSelectedValue.ToString()),
                        ServiceName = lcgServiceID.ComboBoxText,
                    },
                    RateType = new RateType()
                    {
                        RateTypeID = int.Parse(lcgRateTypeID.ComboBoxSelectedValue.ToString()),
                        Description = lcgRateTypeID.ComboBoxText,
                    },
                };

                // The day counts come from read-only labels that are filled elsewhere. int.Parse
                // throws on a blank label, and the cast to short wraps values above 32767.
                if (lcgBillPeriodID.ComboBoxSelectedValue != null)
                {
                    rate.BillPeriod = new BillPeriod();
                    rate.BillPeriod.BillPeriodID = int.Parse(lcgBillPeriodID.ComboBoxSelectedValue.ToString());
                    rate.BillPeriod.MinDays = (short)int.Parse(lblMinDays.Text.Trim());
                    rate.BillPeriod.MaxDays = (short)int.Parse(lblMaxDays.Text.Trim());
                    rate.BillPeriod.MedianDays = (short)int.Parse(lblMedianDays.Text.Trim());
                }
                // RateUsage is always created, so the usage assignments that follow need no null
                // guard.
                rate.RateUsage = new RateUsage();
                rate.RateUsage.RateID = rate.RateID;
                if (lcgUsageCalcMethodID.ComboBoxSelectedValue != null)
                {
                    rate.RateUsage.UsageCalcMethod = new UsageCalcMethod();
                    rate.RateUsage.UsageCalcMethod.UsageCalcMethodID = int.Parse(lcgUsageCalcMethodID.ComboBoxSelectedValue.ToString());
                }
                if (lcgRoundDirectionID.ComboBoxSelectedValue != null)
                {
                    rate.RateUsage.RoundDirection = new RoundDirection();
                    rate.RateUsage.RoundDirection.RoundDirectionID = int.Parse(lcgRoundDirectionID.ComboBoxSelectedValue.ToString());
                }
                if (lcgRoundIncrementID.ComboBoxSelectedValue != null)
                {
                    rate.RateUsage.RoundIncrement = new RoundIncrement();
                    rate.RateUsage.RoundIncrement.RoundIncrementID = int.Parse(lcgRoundIncrementID.ComboBoxSelectedValue.ToString());
                }
                rate.RateUsage.IsStairStep = chkIsStairStep.Checked;
                rate.RateUsage.IsDailyRate = chkIsDailyRate.Checked;
                // The override ID is fixed at 1 and the maximum cost at zero, whatever the form
                // shows.
                rate.RateUsage.RateOverride = new RateOverride();
                rate.RateUsage.RateOverride.RateOverrideID = 1;
                rate.RateUsage.UsageMaxCost = 0.0m;
                rate.RateUsage.RoundToNearUnit = chkRoundToNearUnit.Checked;
                if (lcgSupplimentalRateID.ComboBoxSelectedValue != null)
                {
                    rate.RateUsage.CommodityAdjustmentRate = new Rate();
                    rate.RateUsage.CommodityAdjustmentRate.RateID = int.Parse(lcgSupplimentalRateID.ComboBoxSelectedValue.ToString());
                }
                rate.PrimeService = new Service();
                // Unlike the neighbouring optional combos, this one has no null check, so an empty
                // selection throws here.
                rate.PrimeService.ServiceID = int.Parse(lcgAltServiceID.ComboBoxSelectedValue.ToString());
                if (lcgMeasureUnitID.ComboBoxSelectedValue != null)
                {
                    rate.MeasureUnit = new MeasureUnit();
                    rate.MeasureUnit.MeasureUnitID = int.Parse(lcgMeasureUnitID.ComboBoxSelectedValue.ToString());
                }
                rate.IsAmtOverride = chkIsAmtOverride.Checked;
                rate.IsUsageOverride = chkIsUsageOverride.Checked;
                // Blank or non-numeric text becomes 0 instead of throwing.
                rate.BillZeroServiceDays = int.TryParse(ltgBillZeroServiceDays.TextBoxText.Trim(), out int result) ? result : 0;
                // This parse uses the default number style, so text with a currency symbol fails
                // and becomes zero.
                rate.BillZeroMaxUsage = decimal.TryParse(ltgBillZeroMaxUsage.TextBoxText.Trim(), out decimal dResult) ? dResult : decimal.Zero;
                // With the Currency style and the current culture, text such as "$1,250.00" parses
                // to 1250.00 under en-US.
                rate.MaxAmount = decimal.TryParse(ltgMaxAmount.TextBoxText.Trim(), NumberStyles.Currency, CultureInfo.CurrentCulture, out dResult) ? dResult : decimal.Zero;
                rate.MinAmount = decimal.TryParse(ltgMinAmount.TextBoxText.Trim(), NumberStyles.Currency, CultureInfo.CurrentCulture, out dResult) ? dResult : decimal.Zero;
                rate.IsOverrideBillPeriod = chkIsOverrideBillPeriod.Checked;
                // When the override box is checked, the days come from the text box and default to
                // 0. Otherwise they repeat the bill period label through int.Parse, which throws
                // on a blank label.
                rate.RateMinDays = (short)(chkIsOverrideBillPeriod.Checked
                    ? int.TryParse(ltgRateMinDays.TextBoxText.Trim(), out int resultMinDays) ? resultMinDays : 0
                    : int.Parse(lblMinDays.Text.Trim()));
                rate.RateMaxDays = (short)(chkIsOverrideBillPeriod.Checked
                    ? int.TryParse(ltgRateMaxDays.TextBoxText.Trim(), out int resultMaxDays) ? resultMaxDays : 0
                    : int.Parse(lblMaxDays.Text.Trim()));

                if (lcgBillDateID.ComboBoxSelectedValue != null)
                {
                    rate.BillDate = new BillDate();
                    rate.BillDate.BillDateID = int.Parse(lcgBillDateID.ComboBoxSelectedValue.ToString());
                }

                rate.RateDetails = new ModelCollection<RateDetail>();

                // Minimum-tier rows keep their stored RateDetailID when it parses to a nonzero
                // value. Otherwise they take the next counter value.
                foreach (DataRow dr in dtbMinTier.Rows)
                {
                    int RateDetailID = 0;
                    // A DBNull cell gives an empty string, so TryParse fails and the counter is
                    // used.
                    var blnIsRateDetailIDValid = int.TryParse(dr["RateDetailID"].ToString(), out RateDetailID);
                    blnIsRateDetailIDValid = blnIsRateDetailIDValid && RateDetailID != 0;
                    rate.RateDetails.Add(new RateDetail()
                    {
                        RateDetailID = !blnIsRateDetailIDValid ? consTierId++ : RateDetailID,
                        RDTypeID = (int)NORDABEX.UMS.Client.Utils.Enumerations.RDType.Min,
                        MeterSizeID = Convert.ToInt32(dr["MeterSizeID"].ToString()),
                        VolumeAllocation = Convert.ToDecimal(dr["VolumeAllocation"].ToString()),
                        CostPerUnit = decimal.Parse(dr["CostPerUnit"].ToString()),
                        EffectiveDate = DateTime.Parse(dr["EffectiveDate"].ToString()),
                    });
                }

                // Consumption rows also carry tier number, unit volume and multiplier exclusion.
                // Byte.Parse throws for a tier above 255, and bool.Parse accepts only "True" or
                // "False" text, in any case.
                foreach (DataRow dr in dtbConsTier.Rows)
                {
                    int RateDetailID = 0;
                    var blnIsRateDetailIDValid = int.TryParse(dr["RateDetailID"].ToString(), out RateDetailID);
                    blnIsRateDetailIDValid = blnIsRateDetailIDValid && RateDetailID != 0;
                    rate.RateDetails.Add(new RateDetail()
                    {
                        RateDetailID = !blnIsRateDetailIDValid ? consTierId++ : RateDetailID,
                        RDTypeID = (int)NORDABEX.UMS.Client.Utils.Enumerations.RDType.Consumption,
                        TierNo = Byte.Parse(dr["TierNo"].ToString()),
                        CostPerUnit = decimal.Parse(dr["CostPerUnit"].ToString()),
                        UnitVolume = Convert.ToDecimal(dr["UnitVolume"].ToString()),
                        VolumeAllocation = Convert.ToDecimal(dr["VolumeAllocation"].ToString()),
                        EffectiveDate = DateTime.Parse(dr["EffectiveDate"].ToString()),
                        TierMultiplierExcluded = bool.Parse(dr["TierMultiplierExcluded"].ToString())
                    });
                }
                // The surcharge and discount are referenced only by ID and are not loaded here.
                if (lcgSurchargeID.ComboBoxSelectedValue != null)
                {
                    rate.Surcharge = new Rate();
                    rate.Surcharge.RateID = int.Parse(lcgSurchargeID.ComboBoxSelectedValue.ToString());
                }
                if (lcgDiscountID.ComboBoxSelectedValue != null)
                {
                    rate.Discount = new Shared.Models.Discounts.Discount();
                    rate.Discount.DiscountID = int.Parse(lcgDiscountID.ComboBoxSelectedValue.ToString());
                    // The discount is tagged with the company ID held in NORDABEXInit.
                    rate.Discount.CompanyID = NORDABEXInit.CompanyID;
                }
            }
            catch (Exception ex)
            {
                // The error is shown with the form's caption as the title and is not rethrown, so
                // execution falls through to the return.
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.Exclamatory),
                   Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // The rate is returned whether or not parsing succeeded, so the result alone does not
            // tell a caller that an error was already shown.
            return rate;
        }

        #endregion
    }
}
