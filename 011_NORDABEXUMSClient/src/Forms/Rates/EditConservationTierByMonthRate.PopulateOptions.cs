/*
 * Loads lookup tables and saved rate data into the controls of a rate-editing form. Each
 * combo-style control is bound by naming its display column and its value column and then
 * assigning a DataTable. The two rounding pairs each get a table copy and a default selection.
 * Saved fee and tax rows become RateSLIP and RateTax objects, kept in form-level arrays, and each
 * one picks its code in the combo that matches its type. Charge-calculation rows go through
 * objFormatter into dtbRateDetail, and the grid shows a copy of it. ApplyGridStyle sets that
 * grid's column layout by matching dtbRateDetail's table name.
 */
#region

using System;
using System.Data;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.ELDATO.Rates;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.ELDATO.Rates;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using DataGridColumnStyles = NORDABEX.UMS.FWK.UI.DataGridColumnStyles;

#endregion

namespace NORDABEX.UMS.Client.Forms.Rates
{
    /// <summary>
    ///     EditConservationTierByMonthRate class for Editing, Viewing, and Copying a Rate that uses Tier Calculation
    /// </summary>
    public partial class EditConservationTierByMonthRate : RateBase
    {
        /// <summary>
        ///     Populate Round Direction.
        /// </summary>
        /// <param name="dbRoundDirection"></param>
        private void PopulateRoundDirection(DataTable dbRoundDirection)
        {
            // Errors here are shown in a message box owned by the form and then swallowed. The
            // control may stay unbound, but the caller carries on and never sees the exception.
            try
            {
                // The table must contain a RoundDirection column for the shown text and a
                // RoundDirectionID column for the stored value.
                lcgRoundDirectionID.ComboBoxDisplayMember = "RoundDirection";
                lcgRoundDirectionID.ComboBoxValueMember = "RoundDirectionID";
                lcgRoundDirectionID.ComboBoxDataSource = dbRoundDirection;

                // DataTable.Copy duplicates both structure and rows. The usage control then gets
                // its own table, so its rows and current position are separate from the first
                // control's table.
                var dbRoundUsgDirection = dbRoundDirection.Copy();

                lcgRoundUsageDirectionID.ComboBoxDisplayMember = "RoundDirection";
                lcgRoundUsageDirectionID.ComboBoxValueMember = "RoundDirectionID";
                lcgRoundUsageDirectionID.ComboBoxDataSource = dbRoundUsgDirection;
                // Only the usage control gets a default, the entry whose value is "4". The value
                // is passed as a string, so a match depends on how the control compares it with
                // the ID column's values.
                lcgRoundUsageDirectionID.ComboBoxSelectedValue = "4";
            }
            catch (FacadeException ex)
            {
                // A FacadeException shows its own Message. Any other exception is turned into text
                // by CustomMessage.Get instead.
                MessageBox.Show(this,
                    ex.Message,
                    Text,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                // This general catch also handles the case where the passed table is null, because
                // the first member access then throws.
                MessageBox.Show(this, CustomMessage.Get(ex),
                    Text,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
        }

        /// <summary>
        ///     Populate Round Incriment.
        /// </summary>
        /// <param name="dbRoundIncr"></param>
        private void PopulateRoundIncriment(DataTable dbRoundIncr)
        {
            try
            {
                // The increment table must contain a RoundIncrement column and a RoundIncrementID
                // column.
                lcgRoundIncrementID.ComboBoxDisplayMember = "RoundIncrement";
                lcgRoundIncrementID.ComboBoxValueMember = "RoundIncrementID";
                lcgRoundIncrementID.ComboBoxDataSource = dbRoundIncr;

                // Same approach as the rounding directions: the second control is bound to a
                // separate copy so it does not share the first control's table.
                var dbRoundUsgIncr = dbRoundIncr.Copy();

                lcgRoundUsageIncrementID.ComboBoxDisplayMember = "RoundIncrement";
                lcgRoundUsageIncrementID.ComboBoxValueMember = "RoundIncrementID";
                lcgRoundUsageIncrementID.ComboBoxDataSource = dbRoundUsgIncr;
                // The usage increment defaults to the entry whose value is "1". The
                // rounding-increment control above is left without a default.
                lcgRoundUsageIncrementID.ComboBoxSelectedValue = "1";
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this,
                    ex.Message,
                    Text,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex),
                    Text,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
        }

        /// <summary>
        ///     Populate AvgCCM.
        /// </summary>
        /// <param name="dbAvgCCM"></param>
        private void PopulateAvgCCM(DataTable dbAvgCCM)
        {
            try
            {
                // This control is set through DisplayMember, ValueMember and DataSource rather
                // than the ComboBox-prefixed properties the other controls use.
                lcgAvgCCMID.DisplayMember = "AvgCCM";
                lcgAvgCCMID.ValueMember = "AvgCCMID";
                lcgAvgCCMID.DataSource = dbAvgCCM;
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this,
                    ex.Message,
                    Text,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex),
                    Text,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
        }

        /// <summary>
        ///     Populate NoUsageOption.
        /// </summary>
        /// <param name="dbNoUsgOpt"></param>
        private void PopulateNoUsageOption(DataTable dbNoUsgOpt)
        {
            try
            {
                lcgNoUsageOptionID.ComboBoxDisplayMember = "NoUsageOption";
                // The members are set before the table is trimmed below, so they already name the
                // columns when the source is assigned.
                lcgNoUsageOptionID.ComboBoxValueMember = "NoUsageOptionID";

                //Disable the 'Multiple Average' option when setting the Rate
                if (dbNoUsgOpt.Rows.Count > 2)
                {
                    // The row at index 2 is removed from the caller's own table, not a copy, so
                    // the caller sees it gone too. With rows A, B, C, D, the control lists A, B,
                    // D. A table with two or fewer rows is left alone. The choice is by position,
                    // not by NoUsageOptionID.
                    dbNoUsgOpt.Rows.RemoveAt(2);
                }

                // The table is bound only after the removal, so the control never shows the
                // removed row.
                lcgNoUsageOptionID.ComboBoxDataSource = dbNoUsgOpt;
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this,
                    ex.Message,
                    Text,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex),
                    Text,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
        }

        /// <summary>
        ///     Populate First Usage Option.
        /// </summary>
        /// <param name="dtFirstUsgOpt"></param>
        private void PopulateFirstUsageOption(DataTable dtFirstUsgOpt)
        {
            try
            {
                // The first, regular and final usage controls all expect AverageUsageOption and
                // AverageUsageOptionID columns. No copy is made, so each control is bound to
                // exactly the table its caller passes.
                lcgFirstUsageOptionID.ComboBoxDisplayMember = "AverageUsageOption";
                lcgFirstUsageOptionID.ComboBoxValueMember = "AverageUsageOptionID";
                lcgFirstUsageOptionID.ComboBoxDataSource = dtFirstUsgOpt;
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this,
                    ex.Message,
                    Text,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex),
                    Text,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
        }

        /// <summary>
        ///     Populate Regular Usage Option.
        /// </summary>
        /// <param name="dtRegularUsgOpt"></param>
        private void PopulateRegularUsageOption(DataTable dtRegularUsgOpt)
        {
            try
            {
                // Same columns as the first-usage control, bound directly to the table passed in.
                lcgRegularUsageOptionID.ComboBoxDisplayMember = "AverageUsageOption";
                lcgRegularUsageOptionID.ComboBoxValueMember = "AverageUsageOptionID";
                lcgRegularUsageOptionID.ComboBoxDataSource = dtRegularUsgOpt;
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this,
                    ex.Message,
                    Text,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex),
                    Text,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
        }

        /// <summary>
        ///     Populate Last Usage Option.
        /// </summary>
        /// <param name="dtLastUsgOpt"></param>
        private void PopulateLastUsageOption(DataTable dtLastUsgOpt)
        {
            try
            {
                // The "last" usage option table is bound to the control named
                // lcgFinalUsageOptionID.
                lcgFinalUsageOptionID.ComboBoxDisplayMember = "AverageUsageOption";
                lcgFinalUsageOptionID.ComboBoxValueMember = "AverageUsageOptionID";
                lcgFinalUsageOptionID.ComboBoxDataSource = dtLastUsgOpt;
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this,
                    ex.Message,
                    Text,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex),
                    Text,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
        }

        /// <summary>
        ///     Method to get Billing Date options.
        /// </summary>
        /// <param name="dtbBillDate"></param>
        private void PopulateBillDateOption(DataTable dtbBillDate)
        {
            try
            {
                // The billing-date table must contain BillDateDesc for the shown text and
                // BillDateID for the value.
                lcgBillDateID.ComboBoxDisplayMember = "BillDateDesc";
                lcgBillDateID.ComboBoxValueMember = "BillDateID";
                lcgBillDateID.ComboBoxDataSource = dtbBillDate;
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this,
                    ex.Message,
                    Text,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex),
                    Text,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
        }

        /// <summary>
        ///     Populate Charge Calculation Grid.
        /// </summary>
        /// <param name="intProperty"></param>
        /// <param name="isCloning"></param>
        private void PopulateChargeCalculationGrid(object intProperty, bool isCloning)
        {
            try
            {
                // The argument must be a FormRateDetail. Any other type throws
                // InvalidCastException, which the general catch shows as a message. The cast
                // result stays in objFormRateDetail after this call returns.
                objFormRateDetail = (FormRateDetail) intProperty;
                // objFormatter adds the detail as a row of dtbRateDetail. The last argument is the
                // form mode: 2 whenever isCloning is true, whatever the detail's FormMode is.
                // Otherwise it is FormMode converted to an int.
                objFormatter.AddRowToDataTable(objFormRateDetail,
                    dtbRateDetail,
                    grdChargeCalculation,
                    isCloning ? 2 : Convert.ToInt32(objFormRateDetail.FormMode));

                // Reordering only makes sense with two or more rows. After the first row is added,
                // the count is 1 and both move buttons are disabled. After the second, the count
                // is 2 and both are enabled.
                if (dtbRateDetail.Rows.Count > 1)
                {
                    btnMoveUp.Enabled = true;
                    btnMoveDown.Enabled = true;
                }
                else
                {
                    btnMoveUp.Enabled = false;
                    btnMoveDown.Enabled = false;
                }

                // The grid gets a fresh copy each time, so dtbRateDetail stays the master table
                // and edits made in the grid do not write into it directly. Refresh then repaints
                // the grid with the new source.
                grdChargeCalculation.DataSource = dtbRateDetail.Copy();
                grdChargeCalculation.Refresh();
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this,
                    ex.Message,
                    Text,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex),
                    Text,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
        }

        /// <summary>
        ///     Populate Fees.
        /// </summary>
        /// <param name="dbFees"></param>
        private void PopulateFees(DataTable dbFees)
        {
            // The fee array is rebuilt to the table's row count on every call. An empty table
            // gives an empty array. This method has no catch, so a DBNull or a wrong type in any
            // column throws back to the caller.
            objRateFeeArr = new RateSLIP[dbFees.Rows.Count];
            for (var i = 0; i < dbFees.Rows.Count; i++)
            {
                objRateFeeArr[i] = new RateSLIP();
                // FormMode and RateID come from objRatesEldato, not from the row, so every fee
                // carries the current rate's mode and ID.
                objRateFeeArr[i].FormMode = objRatesEldato.FormMode;
                objRateFeeArr[i].DateAltered = Convert.ToDateTime(dbFees.Rows[i]["DateAltered"]);
                objRateFeeArr[i].RateID = objRatesEldato.RateID;
                objRateFeeArr[i].RateSLIPID = Convert.ToInt32(dbFees.Rows[i]["RateSLIPID"]);
                objRateFeeArr[i].SLIPCodeID = Convert.ToInt32(dbFees.Rows[i]["SLIPCodeID"]);
                objRateFeeArr[i].SLIPTypeID = Convert.ToInt32(dbFees.Rows[i]["SLIPTypeID"]);
                objRateFeeArr[i].UserAltered = Convert.ToInt32(dbFees.Rows[i]["UserAltered"]);
                // Version_No must be a byte array; it is stored as its Base64 text. A DBNull here
                // fails the cast with InvalidCastException.
                objRateFeeArr[i].Version_No = Convert.ToBase64String((byte[]) dbFees.Rows[i]["Version_No"]);
                // Each fee selects its code in a combo as soon as it is built. If two rows share a
                // SLIPTypeID, the later row's code is the one left selected.
                PopulateFeeCombos(objRateFeeArr[i]);
            }
        }

        /// <summary>
        ///     Populate Fee Combos.
        /// </summary>
        /// <param name="objRateFee"></param>
        private void PopulateFeeCombos(RateSLIP objRateFee)
        {
            // Enum.ToObject does not check that the number is a defined SLIPType. An ID outside
            // the four cases below matches nothing, and no combo changes.
            var slpType = (SLIPType) Enum.ToObject(typeof(SLIPType), objRateFee.SLIPTypeID);
            switch (slpType)
            {
                case SLIPType.INTRST:
                    // The selected value is the integer SLIPCodeID, so the interest combo's value
                    // column must hold values that match it.
                    lcgInterestCode.ComboBoxSelectedValue = objRateFee.SLIPCodeID;
                    break;
                case SLIPType.LIEN:
                    lcgLienCode.ComboBoxSelectedValue = objRateFee.SLIPCodeID;
                    break;
                case SLIPType.PENLTY:
                    lcgPenaltyCode.ComboBoxSelectedValue = objRateFee.SLIPCodeID;
                    break;
                case SLIPType.SHTOFF:
                    lcgShutoffCode.ComboBoxSelectedValue = objRateFee.SLIPCodeID;
                    break;
            }
        }

        /// <summary>
        ///     Populate Taxes.
        /// </summary>
        /// <param name="dbTaxes"></param>
        private void PopulateTaxes(DataTable dbTaxes)
        {
            // Same pattern as the fees: a fresh array sized to the rows, no catch, and the mode
            // and RateID taken from objRatesEldato.
            objRateTaxArr = new RateTax[dbTaxes.Rows.Count];
            for (var i = 0; i < dbTaxes.Rows.Count; i++)
            {
                objRateTaxArr[i] = new RateTax();
                objRateTaxArr[i].FormMode = objRatesEldato.FormMode;
                objRateTaxArr[i].DateAltered = Convert.ToDateTime(dbTaxes.Rows[i]["DateAltered"]);
                objRateTaxArr[i].RateID = objRatesEldato.RateID;
                objRateTaxArr[i].RateTaxID = Convert.ToInt32(dbTaxes.Rows[i]["RateTaxID"]);
                objRateTaxArr[i].TaxID = Convert.ToInt32(dbTaxes.Rows[i]["TaxID"]);
                // TaxTypeID is converted to a byte, so a stored value outside 0 to 255 throws
                // OverflowException.
                objRateTaxArr[i].TaxTypeID = Convert.ToByte(dbTaxes.Rows[i]["TaxTypeID"]);
                objRateTaxArr[i].UserAltered = Convert.ToInt32(dbTaxes.Rows[i]["UserAltered"]);
                // As with the fees, the byte-array version column is stored as Base64 text.
                objRateTaxArr[i].Version_No = Convert.ToBase64String((byte[]) dbTaxes.Rows[i]["Version_No"]);
                // With several taxes of one type, the last row's TaxID is the one left selected in
                // that type's combo.
                PopulateTaxCombos(objRateTaxArr[i]);
            }
        }

        /// <summary>
        ///     Populate Tax Combos.
        /// </summary>
        /// <param name="objRateTaxs"></param>
        private void PopulateTaxCombos(RateTax objRateTaxs)
        {
            // Five tax types are handled. Any other TaxTypeID falls through the switch and leaves
            // every tax combo unchanged.
            var taxType = (TaxType) Enum.ToObject(typeof(TaxType), objRateTaxs.TaxTypeID);
            switch (taxType)
            {
                case TaxType.City:
                    // TaxID is passed as an int, so the city combo must use integer values to
                    // select a matching entry.
                    lcgCity.ComboBoxSelectedValue = objRateTaxs.TaxID;
                    break;
                case TaxType.County:
                    lcgCounty.ComboBoxSelectedValue = objRateTaxs.TaxID;
                    break;
                case TaxType.Federal:
                    lcgFederal.ComboBoxSelectedValue = objRateTaxs.TaxID;
                    break;
                case TaxType.Other:
                    lcgOther.ComboBoxSelectedValue = objRateTaxs.TaxID;
                    break;
                case TaxType.State:
                    lcgState.ComboBoxSelectedValue = objRateTaxs.TaxID;
                    break;
            }
        }

        /// <summary>
        ///     Grid style for produce results.
        /// </summary>
        private void ApplyGridStyle()
        {
            // Set default table style
            var gridTableStyle = new DataGridTableStyle();
            // The DataGrid applies this style only to a bound table whose name equals MappingName.
            // The copies bound in PopulateChargeCalculationGrid keep dtbRateDetail's name, so they
            // match.
            gridTableStyle.MappingName = dtbRateDetail.TableName;
            // Row headers are hidden so that only the styled columns take up width.
            gridTableStyle.RowHeadersVisible = false;

            // A width of 0 keeps RateDetailID in the style but hides it from view. RDTypeID and
            // DateAltered are hidden the same way below.
            var dgcRateDetailID = new DataGridColumnStyles.DataGridIntegerColumn();
            dgcRateDetailID.MappingName = "RateDetailID";
            dgcRateDetailID.HeaderText = "RateDetailID";
            dgcRateDetailID.NullText = "";
            dgcRateDetailID.Width = 0;
            gridTableStyle.GridColumnStyles.Add(dgcRateDetailID);

            var dgcRDTypeID = new DataGridColumnStyles.DataGridIntegerColumn();
            dgcRDTypeID.MappingName = "RDTypeID";
            dgcRDTypeID.HeaderText = "RDTypeID";
            dgcRDTypeID.NullText = "";
            dgcRDTypeID.Width = 0;
            gridTableStyle.GridColumnStyles.Add(dgcRDTypeID);

            // Tier No. is the first visible column, 55 pixels wide.
            var dgcTierNo = new DataGridColumnStyles.DataGridIntegerColumn();
            dgcTierNo.MappingName = "TierNo";
            dgcTierNo.HeaderText = "Tier No.";
            dgcTierNo.NullText = "";
            dgcTierNo.Width = 55;
            gridTableStyle.GridColumnStyles.Add(dgcTierNo);

            // The CostPerUnit column is shown under the header "Charge" with eight decimal digits,
            // so small per-unit prices stay visible.
            var dgcCostPerUnit = new DataGridColumnStyles.DataGridCurrencyColumn();
            dgcCostPerUnit.MappingName = "CostPerUnit";
            dgcCostPerUnit.HeaderText = "Charge";
            dgcCostPerUnit.NullText = "";
            dgcCostPerUnit.Width = 66;
            dgcCostPerUnit.CurrencyDecimalDigits = 8;
            gridTableStyle.GridColumnStyles.Add(dgcCostPerUnit);

            // UnitVolume uses a decimal column, so fractional unit counts can be shown.
            var dgcUnitVolume = new DataGridColumnStyles.DataGridDecimalColumn();
            dgcUnitVolume.MappingName = "UnitVolume";
            dgcUnitVolume.HeaderText = "Number Of Units";
            dgcUnitVolume.NullText = "";
            dgcUnitVolume.Width = 95;
            gridTableStyle.GridColumnStyles.Add(dgcUnitVolume);

            var dgcEffectiveDate = new DataGridColumnStyles.DataGridDateTimeColumn();
            dgcEffectiveDate.MappingName = "EffectiveDate";
            dgcEffectiveDate.HeaderText = "Effective Date";
            dgcEffectiveDate.NullText = "";
            dgcEffectiveDate.Width = 95;
            gridTableStyle.GridColumnStyles.Add(dgcEffectiveDate);

            // The checkbox column sets no NullText, unlike the other columns. It stays visible at
            // 130 pixels under its raw column name.
            var dgcTierMultiplierExcluded = new DataGridColumnStyles.DataGridCheckBoxColumn();
            dgcTierMultiplierExcluded.MappingName = "TierMultiplierExcluded";
            dgcTierMultiplierExcluded.HeaderText = "TierMultiplierExcluded";
            dgcTierMultiplierExcluded.Width = 130;
            gridTableStyle.GridColumnStyles.Add(dgcTierMultiplierExcluded);

            // Twelve month columns follow, January through December. Each one is a decimal column
            // 100 pixels wide, and each month maps to a dtbRateDetail column of the same name.
            var decColumnJanuary = new DataGridColumnStyles.DataGridDecimalColumn();
            decColumnJanuary.MappingName = "January";
            decColumnJanuary.HeaderText = "January";
            decColumnJanuary.NullText = "";
            decColumnJanuary.Width = 100;
            gridTableStyle.GridColumnStyles.Add(decColumnJanuary);

            var decColumnFebruary = new DataGridColumnStyles.DataGridDecimalColumn();
            decColumnFebruary.MappingName = "February";
            decColumnFebruary.HeaderText = "February";
            decColumnFebruary.NullText = "";
            decColumnFebruary.Width = 100;
            gridTableStyle.GridColumnStyles.Add(decColumnFebruary);

            var decColumnMarch = new DataGridColumnStyles.DataGridDecimalColumn();
            decColumnMarch.MappingName = "March";
            decColumnMarch.HeaderText = "March";
            decColumnMarch.NullText = "";
            decColumnMarch.Width = 100;
            gridTableStyle.GridColumnStyles.Add(decColumnMarch);

            var decColumnApril = new DataGridColumnStyles.DataGridDecimalColumn();
            decColumnApril.MappingName = "April";
            decColumnApril.HeaderText = "April";
            decColumnApril.NullText = "";
            decColumnApril.Width = 100;
            gridTableStyle.GridColumnStyles.Add(decColumnApril);

            var decColumnMay = new DataGridColumnStyles.DataGridDecimalColumn();
            decColumnMay.MappingName = "May";
            decColumnMay.HeaderText = "May";
            decColumnMay.NullText = "";
            decColumnMay.Width = 100;
            gridTableStyle.GridColumnStyles.Add(decColumnMay);

            var decColumnJune = new DataGridColumnStyles.DataGridDecimalColumn();
            decColumnJune.MappingName = "June";
            decColumnJune.HeaderText = "June";
            decColumnJune.NullText = "";
            decColumnJune.Width = 100;
            gridTableStyle.GridColumnStyles.Add(decColumnJune);

            var decColumnJuly = new DataGridColumnStyles.DataGridDecimalColumn();
            decColumnJuly.MappingName = "July";
            decColumnJuly.HeaderText = "July";
            decColumnJuly.NullText = "";
            decColumnJuly.Width = 100;
            gridTableStyle.GridColumnStyles.Add(decColumnJuly);

            var decColumnAugust = new DataGridColumnStyles.DataGridDecimalColumn();
            decColumnAugust.MappingName = "August";
            decColumnAugust.HeaderText = "August";
            decColumnAugust.NullText = "";
            decColumnAugust.Width = 100;
            gridTableStyle.GridColumnStyles.Add(decColumnAugust);

            var decColumnSeptember = new DataGridColumnStyles.DataGridDecimalColumn();
            decColumnSeptember.MappingName = "September";
            decColumnSeptember.HeaderText = "September";
            decColumnSeptember.NullText = "";
            decColumnSeptember.Width = 100;
            gridTableStyle.GridColumnStyles.Add(decColumnSeptember);

            var decColumnOctober = new DataGridColumnStyles.DataGridDecimalColumn();
            decColumnOctober.MappingName = "October";
            decColumnOctober.HeaderText = "October";
            decColumnOctober.NullText = "";
            decColumnOctober.Width = 100;
            gridTableStyle.GridColumnStyles.Add(decColumnOctober);

            var decColumnNovember = new DataGridColumnStyles.DataGridDecimalColumn();
            decColumnNovember.MappingName = "November";
            decColumnNovember.HeaderText = "November";
            decColumnNovember.NullText = "";
            decColumnNovember.Width = 100;
            gridTableStyle.GridColumnStyles.Add(decColumnNovember);

            var decColumnDecember = new DataGridColumnStyles.DataGridDecimalColumn();
            decColumnDecember.MappingName = "December";
            decColumnDecember.HeaderText = "December";
            decColumnDecember.NullText = "";
            decColumnDecember.Width = 100;
            gridTableStyle.GridColumnStyles.Add(decColumnDecember);

            // DateAltered is kept in the style at width 0, so it travels with each row but is not
            // displayed.
            var dgcDateAltered = new DataGridColumnStyles.DataGridDateTimeColumn();
            dgcDateAltered.MappingName = "DateAltered";
            dgcDateAltered.HeaderText = "DateAltered";
            dgcDateAltered.NullText = "";
            dgcDateAltered.Width = 0;
            gridTableStyle.GridColumnStyles.Add(dgcDateAltered);

            // The next line reads TableStyles[0], which is this style only if the grid had no
            // styles before this call.
            grdChargeCalculation.TableStyles.Add(gridTableStyle);

            // With sorting off, clicking a column header cannot reorder the displayed rows, so the
            // grid shows rows in dtbRateDetail's order.
            grdChargeCalculation.TableStyles[0].AllowSorting = false; // not allowing sorting
        }
    }
}
