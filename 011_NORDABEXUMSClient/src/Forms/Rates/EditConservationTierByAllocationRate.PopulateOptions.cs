/*
 * Binds lookup tables to the rate form's combo boxes, rebuilds fee and tax records from loaded
 * rows, and lays out the charge calculation grid. Each combo method sets the display and value
 * column names before the data source, and most of them catch exceptions and show a message box
 * instead of passing them to the caller. PopulateFees and PopulateTaxes store their records in
 * arrays held in form fields, then pass each record to a switch that picks the combo by type.
 * PopulateChargeCalculationGrid adds one detail row to the shared dtbRateDetail table and rebinds
 * the grid to a copy of it. ApplyGridStyle maps column styles onto that table's name and loads
 * allocation details for the currently selected allocation type.
 */
using NORDABEX.UMS.FWK.UI.DataGrid;
using NORDABEX.UMS.FWK.UI.Button;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.ComboBox;
using NORDABEX.UMS.ELDATO.Rates;
using NORDABEX.UMS.Client.ELDATO.Rates;
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.Common;

namespace NORDABEX.UMS.Client.Forms.Rates
{
	using Common = NORDABEX.UMS.Client.Common;
	public partial class EditConservationTierByAllocationRate : RateBase
	{
        #region Populate Controls Methods
         /// <summary>
         /// Binds the average range method lookup. The column names must match columns in the
         /// passed table for the combo to show text and return IDs. On failure the error is shown
         /// and the combo may stay unbound, since nothing is rethrown.
         /// </summary>
         private void PopulateAvgRange(DataTable dbAvgRange)
        {
            try
            {
                lcgAvgRangeMethodID.ComboBoxDisplayMember = "AvgRangeMethod";
                lcgAvgRangeMethodID.ComboBoxValueMember = "AvgRangeMethodID";
                lcgAvgRangeMethodID.ComboBoxDataSource = dbAvgRange;
            }
            catch (FacadeException fex)
            {
                // FacadeException text is shown as is. Every other exception is first turned into
                // a message by CustomMessage.Get in the next handler.
                MessageBox.Show(this, fex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, Common.CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Fills two combos from the same round direction lookup: one for the rate and one for
        /// usage rounding.
        /// </summary>
        private void PopulateRoundDirection(DataTable dbRoundDirection)
        {
            try
            {
                lcgRoundDirectionID.ComboBoxDisplayMember = "RoundDirection";
                lcgRoundDirectionID.ComboBoxValueMember = "RoundDirectionID";
                lcgRoundDirectionID.ComboBoxDataSource = dbRoundDirection;

                // The usage combo gets its own copy of the table, so its binding and current row
                // are not shared with lcgRoundDirectionID. Without the copy, choosing in one combo
                // could move the other.
                DataTable dbRoundUsageDirectionID = dbRoundDirection.Copy();
                lcgRoundUsageDirectionID.ComboBoxDisplayMember = "RoundDirection";
                lcgRoundUsageDirectionID.ComboBoxValueMember = "RoundDirectionID";
                lcgRoundUsageDirectionID.ComboBoxDataSource = dbRoundUsageDirectionID;
                // Only the usage combo gets a default selection, the row whose value is "4". The
                // first combo keeps whatever the binding selects.
                lcgRoundUsageDirectionID.ComboBoxSelectedValue = "4";
            }
            catch (FacadeException fex)
            {
                MessageBox.Show(this, fex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, Common.CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Binds allocation types and sets whether new tiers can be added, since the grid's
        /// allocation detail column is loaded for the selected type.
        /// </summary>
        private void PopulateAllocationTypes(DataTable dbAllocationType)
        {
            try
            {
                lcgAllocationTypeID.ComboBoxDisplayMember = "AllocationType";
                lcgAllocationTypeID.ComboBoxValueMember = "AllocationTypeID";
                lcgAllocationTypeID.ComboBoxDataSource = dbAllocationType;

                // The Add button depends on the row count. With 3 types the button is enabled.
                // With an empty table it is disabled, because there is no type to pick.
                if (dbAllocationType.Rows.Count > 0)
                {
                    tbgAddEditDelete.AddBtnEnabled = true;
                }
                else
                {
                    tbgAddEditDelete.AddBtnEnabled = false;
                }
            }
            catch (FacadeException fex)
            {
                MessageBox.Show(this, fex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, Common.CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Same two-combo pattern as PopulateRoundDirection, applied to the rounding increment
        /// lookup.
        /// </summary>
        private void PopulateRoundIncriment(DataTable dbRoundIncr)
        {
            try
            {
                lcgRoundIncrementID.ComboBoxDisplayMember = "RoundIncrement";
                lcgRoundIncrementID.ComboBoxValueMember = "RoundIncrementID";
                lcgRoundIncrementID.ComboBoxDataSource = dbRoundIncr;

                // A separate copy keeps the usage increment combo's selection independent of
                // lcgRoundIncrementID.
                DataTable dbRoundUsageIncrement = dbRoundIncr.Copy();

                lcgRoundUsageIncrementID.ComboBoxDisplayMember = "RoundIncrement";
                lcgRoundUsageIncrementID.ComboBoxValueMember = "RoundIncrementID";
                lcgRoundUsageIncrementID.ComboBoxDataSource = dbRoundUsageIncrement;
                // Only the usage increment combo is preselected, to the row whose value is "1".
                lcgRoundUsageIncrementID.ComboBoxSelectedValue = "1";
            }
            catch (FacadeException fex)
            {
                MessageBox.Show(this, fex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, Common.CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// This control is bound through DisplayMember, ValueMember and DataSource directly, not
        /// through the ComboBox-prefixed properties used by the other lookups.
        /// </summary>
        private void PopulateAvgCCM(DataTable dbAvgCCM)
        {
            try
            {
                lcgAvgCCMID.DisplayMember = "AvgCCM";
                lcgAvgCCMID.ValueMember = "AvgCCMID";
                lcgAvgCCMID.DataSource = dbAvgCCM;
            }
            catch (FacadeException fex)
            {
                MessageBox.Show(this, fex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, Common.CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Binds the no-usage option lookup after dropping one row from it.
        /// </summary>
        private void PopulateNoUsageOption(DataTable dbNoUsgOpt)
        {
            try
            {
                lcgNoUsageOptionID.ComboBoxDisplayMember = "NoUsageOption";
                lcgNoUsageOptionID.ComboBoxValueMember = "NoUsageOptionID";
				
				// The row at index 2 is removed before binding, so that entry never appears in the
				// combo. No copy is taken, so the caller's table loses the row as well.
				if (dbNoUsgOpt.Rows.Count > 0)
				{
					dbNoUsgOpt.Rows.RemoveAt(2);
				}
				lcgNoUsageOptionID.ComboBoxDataSource = dbNoUsgOpt;
            }
            catch (FacadeException fex)
            {
                MessageBox.Show(this, fex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, Common.CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// The first, regular and final usage combos all read the AverageUsageOption columns. Each
        /// is bound to the table passed to its own method.
        /// </summary>
        private void PopulateFirstUsageOption(DataTable dtFirstUsgOpt)
        {
            try
            {
                lcgFirstUsageOptionID.ComboBoxDisplayMember = "AverageUsageOption";
                lcgFirstUsageOptionID.ComboBoxValueMember = "AverageUsageOptionID";
                lcgFirstUsageOptionID.ComboBoxDataSource = dtFirstUsgOpt;
            }
            catch (FacadeException fex)
            {
                MessageBox.Show(this, fex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, Common.CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        private void PopulateRegularUsageOption(DataTable dtRegularUsgOpt)
        {
            try
            {
                lcgRegularUsageOptionID.ComboBoxDisplayMember = "AverageUsageOption";
                lcgRegularUsageOptionID.ComboBoxValueMember = "AverageUsageOptionID";
                lcgRegularUsageOptionID.ComboBoxDataSource = dtRegularUsgOpt;
            }
            catch (FacadeException fex)
            {
                MessageBox.Show(this, fex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, Common.CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        private void PopulateLastUsageOption(DataTable dtLastUsgOpt)
        {
            try
            {
                lcgFinalUsageOptionID.ComboBoxDisplayMember = "AverageUsageOption";
                lcgFinalUsageOptionID.ComboBoxValueMember = "AverageUsageOptionID";
                lcgFinalUsageOptionID.ComboBoxDataSource = dtLastUsgOpt;
            }
            catch (FacadeException fex)
            {
                MessageBox.Show(this, fex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, Common.CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// The bill date lookup shows BillDateDesc and returns BillDateID.
        /// </summary>
        private void PopulateBillDateOption(DataTable dtbBillDate)
        {
            try
            {
                lcgBillDateID.ComboBoxDisplayMember = "BillDateDesc";
                lcgBillDateID.ComboBoxValueMember = "BillDateID";
                lcgBillDateID.ComboBoxDataSource = dtbBillDate;
            }
            catch (FacadeException fex)
            {
                MessageBox.Show(this, fex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, Common.CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion
        #region Populate Grids Methods
        /// <summary>
        /// Adds one charge detail row from a detail object and refreshes the grid and its reorder
        /// buttons. intProperty must be a FormRateDetail; any other type fails the cast, and the
        /// error is shown in a message box.
        /// </summary>
        private void PopulateChargeCalculationGrid(object intProperty, bool isCloning)
		{
			try
			{
				// The cast object is kept in objFormRateDetail, so later form code sees the most
				// recently added detail.
				objFormRateDetail = (FormRateDetail)intProperty;

				// The mode argument is 2 when cloning and otherwise the detail's own FormMode as
				// an integer. For example, a detail in mode 1 passes 1 unless isCloning is true.
				objFormatter.AddRowToDataTable(objFormRateDetail, dtbRateDetail, grdChargeCalculation, isCloning ? 2 : Convert.ToInt32(objFormRateDetail.FormMode));

				// Reordering needs at least two rows. With 1 row both move buttons are disabled;
				// with 2 or more they are enabled.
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

				// The grid is bound to a copy, so edits in the grid do not change dtbRateDetail
				// itself. The copy keeps the table name, so the style from ApplyGridStyle still
				// matches.
				grdChargeCalculation.DataSource = dtbRateDetail.Copy();
                grdChargeCalculation.Refresh();
			}
			catch (FacadeException fex)
			{
				MessageBox.Show(this, fex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, Common.CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
        }
        /// <summary>
        /// Rebuilds the fee records from loaded rows and selects each fee's code in its combo.
        /// There is no try/catch, so conversion errors reach the caller.
        /// </summary>
        private void PopulateFees(DataTable dbFees)
        {
            // The array is recreated at the row count, which drops any earlier records. An empty
            // table gives a zero-length array and leaves the fee combos unchanged.
            objRateFeeArr = new RateSLIP[dbFees.Rows.Count];

            for (int i = 0; i < dbFees.Rows.Count; i++)
            {
                objRateFeeArr[i] = new RateSLIP();
                // Mode and RateID come from objRatesEldato, so that field must be set before this
                // runs.
                objRateFeeArr[i].FormMode = objRatesEldato.FormMode;
                objRateFeeArr[i].DateAltered = Convert.ToDateTime(dbFees.Rows[i]["DateAltered"]);
                objRateFeeArr[i].RateID = objRatesEldato.RateID;
                objRateFeeArr[i].RateSLIPID = Convert.ToInt32(dbFees.Rows[i]["RateSLIPID"]);
                objRateFeeArr[i].SLIPCodeID = Convert.ToInt32(dbFees.Rows[i]["SLIPCodeID"]);
                objRateFeeArr[i].SLIPTypeID = Convert.ToInt32(dbFees.Rows[i]["SLIPTypeID"]);
                objRateFeeArr[i].UserAltered = Convert.ToInt32(dbFees.Rows[i]["UserAltered"]);
                // The row version arrives as a byte array and is stored as a Base64 string. A
                // DBNull value fails the cast.
                objRateFeeArr[i].Version_No = Convert.ToBase64String((Byte[])dbFees.Rows[i]["Version_No"]);

                // The combo is set as each record is built. If two rows share a fee type, the
                // later row's code is the one left selected.
                PopulateFeeCombos(objRateFeeArr[i]);
            }
        }
        private void PopulateFeeCombos(RateSLIP objRateFee)
        {
            // Enum.ToObject accepts any integer, including undefined ones. A type ID with no
            // matching case falls to default and selects nothing.
            switch ((Enumerations.SLIPType)Enum.ToObject(typeof(Enumerations.SLIPType), objRateFee.SLIPTypeID))
            {
                case Enumerations.SLIPType.INTEREST:
                    lcgInterestCode.ComboBoxSelectedValue = objRateFee.SLIPCodeID;
                    break;
                case Enumerations.SLIPType.LIEN:
                    lcgLienCode.ComboBoxSelectedValue = objRateFee.SLIPCodeID;
                    break;
                case Enumerations.SLIPType.PENALTY:
                    lcgPenaltyCode.ComboBoxSelectedValue = objRateFee.SLIPCodeID;
                    break;
                case Enumerations.SLIPType.SHUTOFF:
                    lcgShutoffCode.ComboBoxSelectedValue = objRateFee.SLIPCodeID;
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Same rebuild as PopulateFees, for tax records and the tax combos. It also has no
        /// exception handling of its own.
        /// </summary>
        private void PopulateTaxes(DataTable dbTaxes)
        {
            objRateTaxArr = new RateTax[dbTaxes.Rows.Count];

            for (int i = 0; i < dbTaxes.Rows.Count; i++)
            {
                objRateTaxArr[i] = new RateTax();
                objRateTaxArr[i].FormMode = objRatesEldato.FormMode;
                objRateTaxArr[i].DateAltered = Convert.ToDateTime(dbTaxes.Rows[i]["DateAltered"]);
                objRateTaxArr[i].RateID = objRatesEldato.RateID;
                objRateTaxArr[i].RateTaxID = Convert.ToInt32(dbTaxes.Rows[i]["RateTaxID"]);
                objRateTaxArr[i].TaxID = Convert.ToInt32(dbTaxes.Rows[i]["TaxID"]);
                // TaxTypeID is narrowed to a byte. A stored value above 255 makes Convert.ToByte
                // throw an OverflowException.
                objRateTaxArr[i].TaxTypeID = Convert.ToByte(dbTaxes.Rows[i]["TaxTypeID"]);
                objRateTaxArr[i].UserAltered = Convert.ToInt32(dbTaxes.Rows[i]["UserAltered"]);
                objRateTaxArr[i].Version_No = Convert.ToBase64String((Byte[])dbTaxes.Rows[i]["Version_No"]);

                PopulateTaxCombos(objRateTaxArr[i]);
            }
        }
        private void PopulateTaxCombos(RateTax objRateTaxs)
        {
            // The TaxType switch chooses the combo. Each record sets only the combo for its own
            // type, and unknown types are ignored.
            switch ((Enumerations.TaxType)Enum.ToObject(typeof(Enumerations.TaxType), objRateTaxs.TaxTypeID))
            {
                case Enumerations.TaxType.CITY:
                    lcgCity.ComboBoxSelectedValue = objRateTaxs.TaxID;
                    break;
                case Enumerations.TaxType.COUNTY:
                    lcgCounty.ComboBoxSelectedValue = objRateTaxs.TaxID;
                    break;
                case Enumerations.TaxType.FEDERAL:
                    lcgFederal.ComboBoxSelectedValue = objRateTaxs.TaxID;
                    break;
                case Enumerations.TaxType.OTHER:
                    lcgOther.ComboBoxSelectedValue = objRateTaxs.TaxID;
                    break;
                case Enumerations.TaxType.STATE:
                    lcgState.ComboBoxSelectedValue = objRateTaxs.TaxID;
                    break;
                default:
                    break;
            }
        }
        #endregion
        #region Grid Styles
        /// <summary>
        /// Builds the column layout for the charge calculation grid. It calls the remote service,
        /// so the allocation type combo must already be bound and selected.
        /// </summary>
        private void ApplyGridStyle()
		{
            DataGridTableStyle dbtsRateConservation = new DataGridTableStyle();
            // A table style applies only when MappingName equals the bound table's name. Here that
            // is dtbRateDetail's name, which the copy bound at grid population keeps.
            dbtsRateConservation.MappingName = this.dtbRateDetail.TableName;
            dbtsRateConservation.RowHeadersVisible = false;

            DataGridColumnStyle cboRateDetailID = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridIntegerColumn();
            cboRateDetailID.MappingName = "RateDetailID";
            cboRateDetailID.HeaderText = "RateDetailID";
            cboRateDetailID.NullText = "";
            // A width of 0 hides the ID column but keeps it in the style, so its value stays bound
            // with the row.
            cboRateDetailID.Width = 0;
            dbtsRateConservation.GridColumnStyles.Add(cboRateDetailID);

            DataGridColumnStyle cboRDTypeID = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridIntegerColumn();
            cboRDTypeID.MappingName = "RDTypeID";
            cboRDTypeID.HeaderText = "RDTypeID";
            cboRDTypeID.NullText = "";
            cboRDTypeID.Width = 0;
            dbtsRateConservation.GridColumnStyles.Add(cboRDTypeID);

            DataGridColumnStyle cboTierNo = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridIntegerColumn();
            cboTierNo.MappingName = "TierNo";
            cboTierNo.HeaderText = "Tier No.";
            cboTierNo.NullText = "";
            cboTierNo.Width = 55;
            dbtsRateConservation.GridColumnStyles.Add(cboTierNo);

            // The charge column shows 8 decimal places, so per-unit charges finer than cents are
            // displayed without rounding.
            NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridCurrencyColumn cboCostPerUnit = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridCurrencyColumn();
            cboCostPerUnit.MappingName = "CostPerUnit";
            cboCostPerUnit.HeaderText = "Charge";
            cboCostPerUnit.NullText = "";
            cboCostPerUnit.Width = 66;
            cboCostPerUnit.CurrencyDecimalDigits = 8;
            dbtsRateConservation.GridColumnStyles.Add(cboCostPerUnit);

            DataGridColumnStyle cboNoOfUnits = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridDecimalColumn();
            cboNoOfUnits.MappingName = "UnitVolume";
            cboNoOfUnits.HeaderText = "Number Of Units";
            cboNoOfUnits.NullText = "";
            cboNoOfUnits.Width = 95;
            dbtsRateConservation.GridColumnStyles.Add(cboNoOfUnits);

            // Loads allocation details for the selected allocation type through the remote
            // IWaterConservation service. A null SelectedValue converts to 0. Changing the type
            // later does not reload this list unless the style is rebuilt.
            DataTable dtbAllocationDetail = RemoteObjects.Invoke<IWaterConservation, DataTable>(objWaterConservation => objWaterConservation.ListAllocationDetailsWithAll(Convert.ToInt32(lcgAllocationTypeID.NordabexComboBox.SelectedValue)));

            NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridComboBoxColumn cboAllocationDetail = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridComboBoxColumn();
            cboAllocationDetail.Width = 95;
            cboAllocationDetail.MappingName = "AllocationDetailID";
            cboAllocationDetail.DisplayMember = "Description";
            cboAllocationDetail.ValueMember = "AllocationDetailID";
            cboAllocationDetail.DataSource = dtbAllocationDetail.DefaultView;
            cboAllocationDetail.HeaderText = "Allocation Detail";
            // The column is read-only, so the allocation detail cannot be changed by editing in
            // the grid.
            cboAllocationDetail.ReadOnly = true;
            cboAllocationDetail.NullText = "";
            // The number of allocation details for the current type is stored in
            // intAllocationDetailCount for use outside this method.
            intAllocationDetailCount = dtbAllocationDetail.Rows.Count;
            dbtsRateConservation.GridColumnStyles.Add(cboAllocationDetail);

            NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridDecimalColumn cboPercentage = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridDecimalColumn();
            cboPercentage.MappingName = "Percentage";
            cboPercentage.Width = 80;
            cboPercentage.HeaderText = "Percentage";
            cboPercentage.NullText = "";
            dbtsRateConservation.GridColumnStyles.Add(cboPercentage);

            DataGridColumnStyle cboEffectiveDate = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridDateTimeColumn();
            cboEffectiveDate.MappingName = "EffectiveDate";
            cboEffectiveDate.HeaderText = "Effective Date";
            cboEffectiveDate.NullText = "";
            cboEffectiveDate.Width = 90;
            dbtsRateConservation.GridColumnStyles.Add(cboEffectiveDate);

            DataGridColumnStyle cboTierMultiplierExcluded = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridCheckBoxColumn();
            cboTierMultiplierExcluded.MappingName = "TierMultiplierExcluded";
            cboTierMultiplierExcluded.HeaderText = "TierMultiplierExcluded";
            cboTierMultiplierExcluded.Width = 135;
            dbtsRateConservation.GridColumnStyles.Add(cboTierMultiplierExcluded);

            // DateAltered is carried with a zero width, like the ID columns, so it stays in the
            // row without being shown.
            DataGridColumnStyle cboDateAltered = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridDateTimeColumn();
            cboDateAltered.MappingName = "DateAltered";
            cboDateAltered.HeaderText = "DateAltered";
            cboDateAltered.NullText = "";
            cboDateAltered.Width = 0;
            dbtsRateConservation.GridColumnStyles.Add(cboDateAltered);

            // The table styles collection does not accept a second style with the same mapping
            // name, so this method is meant to run once per grid.
            grdChargeCalculation.TableStyles.Add(dbtsRateConservation);
            // Index 0 is the style just added only when the grid had no styles before. With
            // sorting off, the grid keeps the table's row order, which the move up and move down
            // buttons change.
            grdChargeCalculation.TableStyles[0].AllowSorting = false;
        }
        #endregion
    }
}
