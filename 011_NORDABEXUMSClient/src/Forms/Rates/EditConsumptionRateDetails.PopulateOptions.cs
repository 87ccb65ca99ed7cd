/*
 * Fills the lookup combo boxes of the rate details form from tables the caller supplies, rebuilds
 * the charge calculation grid, and restores the saved fee and tax selections. Most Populate
 * methods set a display column and a value column, then a data source. They catch FacadeException
 * and every other exception alike and show it in a message box, so they return normally instead of
 * throwing. Some change the table they are given before binding it: a row filter, an inserted
 * blank row or a removed row. Others bind a copy, so that two combos never hold the same table
 * instance. PopulateFees and PopulateTaxes have no handler: they rebuild objRateFeeArr and
 * objRateTaxArr from rows and set the matching combo as each entry is built.
 */
namespace NORDABEX.UMS.Client.Forms.Rates
{
    using NORDABEX.UMS.Client.Common;
    using NORDABEX.UMS.Client.ELDATO.Rates;
    using NORDABEX.UMS.Client.Utils;
    using NORDABEX.UMS.ELDATO.Rates;
    using NORDABEX.UMS.ExceptionManager;
    using NORDABEX.UMS.FWK.UI.DataGridColumnStyles;
    using NORDABEX.UMS.Interfaces;
    using System;
    using System.Data;
    using System.Windows.Forms;
    using ErrorType = NORDABEX.UMS.Client.Utils.Enumerations.ErrorType;

    /// <summary>
    /// Edit Consumption Rate Details
    /// </summary>
    public partial class EditConsumptionRateDetails : RateBase
    {
        /// <summary>
        /// This will also populate EstimateOptions in the cmb for Estimation.
        /// </summary>
        /// <param name="dsEstimate">EstimateOptionDataSet.</param>
        private void PopulateEstimationCombos(DataSet dsEstimate)
        {
            try
            {
                // The filter is set on the DefaultView of the caller's table and stays there after
                // this method returns. Rows whose NoEstimateOptionID is 4 are hidden, and ToTable
                // below copies only the visible rows, so Tables[1] itself keeps every row.
                dsEstimate.Tables[1].DefaultView.RowFilter = "NoEstimateOptionID <> 4";
                this.lcgRegularEstimateOptionID.ComboBoxDisplayMember = "EstimateOption";
                this.lcgRegularEstimateOptionID.ComboBoxValueMember = "EstimateOptionID";
                // Each estimate combo receives its own Copy of Tables[0], so the regular and final
                // combos never bind to the same table instance.
                this.lcgRegularEstimateOptionID.ComboBoxDataSource = dsEstimate.Tables[0].Copy();
                this.lcgRegularNoEstimateOptionID.ComboBoxDisplayMember = "NoEstimateOption";
                this.lcgRegularNoEstimateOptionID.ComboBoxValueMember = "NoEstimateOptionID";
                // DefaultView.ToTable builds a fresh table on each call, so the regular and final
                // no-estimate combos each get a separate table that is already filtered.
                this.lcgRegularNoEstimateOptionID.ComboBoxDataSource = dsEstimate.Tables[1].DefaultView.ToTable();

                this.lcgFinalEstimateOptionID.ComboBoxDisplayMember = "EstimateOption";
                this.lcgFinalEstimateOptionID.ComboBoxValueMember = "EstimateOptionID";
                this.lcgFinalEstimateOptionID.ComboBoxDataSource = dsEstimate.Tables[0].Copy();
                this.lcgFinalNoEstimateOptionID.ComboBoxDisplayMember = "NoEstimateOption";
                this.lcgFinalNoEstimateOptionID.ComboBoxValueMember = "NoEstimateOptionID";
                this.lcgFinalNoEstimateOptionID.ComboBoxDataSource = dsEstimate.Tables[1].DefaultView.ToTable();
            }
            catch (FacadeException fe)
            {
                // FacadeException text is shown as it is, and any other exception is turned into
                // text by CustomMessage.Get with ErrorType.General. Neither handler rethrows, so
                // the caller goes on as if the combos were filled.
                MessageBox.Show(this, fe.Message, this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.General), this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// GL Code.
        /// </summary>
        /// <param name="dbGlCombo">DataTable to be populated in combo.</param>
        private void PopulateGlCombo(DataTable dbGlCombo)
        {
            try
            {
                // AddBlankRow is set before Bind runs, so the flag is already in place when the
                // combo is filled.
                this.lcgUsageGLCodeID.AddBlankRow = true;
                // Binds a copy, so the combo never touches the caller's GL table. GLCode is shown,
                // GLCodeID is the value, and GLCodeDesc is passed as the extra column.
                this.lcgUsageGLCodeID.Bind(dbGlCombo.Copy(), "GLCode", "GLCodeID", "GLCodeDesc");
                // An index of -1 leaves no GL code chosen right after binding.
                this.lcgUsageGLCodeID.ComboBoxSelectedIndex = -1;
            }
            catch (FacadeException fe)
            {
                MessageBox.Show(this, fe.Message, this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.General), this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Alt Service.
        /// </summary>
        /// <param name="dbMeteredService">MeteredServiceDataTable to populate AltServiceID.</param>
        private void PopulateMeteredService(DataTable dbMeteredService)
        {
            try
            {
                // A placeholder row with ServiceID 0 and empty text is inserted at index 0 of the
                // caller's own table, not a copy. A second call on the same table would therefore
                // add a second blank row.
                var row = dbMeteredService.NewRow();
                row["ServiceID"] = 0;
                row["Service"] = "";
                dbMeteredService.Rows.InsertAt(row, 0);
                this.lcgAltServiceID.ComboBoxDisplayMember = "Service";
                this.lcgAltServiceID.ComboBoxValueMember = "ServiceID";
                // The copy is taken after the insert, so the bound list starts with the blank
                // entry. For example, services A and B become blank, A, B.
                this.lcgAltServiceID.ComboBoxDataSource = dbMeteredService.Copy();
                // Index -1 shows nothing selected, even though the blank row sits at index 0.
                this.lcgAltServiceID.ComboBoxSelectedIndex = -1;
            }
            catch (FacadeException fe)
            {
                MessageBox.Show(this, fe.Message, this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.General), this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Measure Unit.
        /// </summary>
        /// <param name="dbMeasureUnit">MeasureUnit DataTable is to Populated in combo.</param>
        private void PopulateMeasureUnit(DataTable dbMeasureUnit)
        {
            try
            {
                // Binds a copy of the units table, with MeasureUnit shown, MeasureUnitID as the
                // value and MeasureUnitCode as the extra column.
                this.lcgMeasureUnitID.Bind(dbMeasureUnit.Copy(), "MeasureUnit", "MeasureUnitID", "MeasureUnitCode");
                // A non-empty table preselects its first unit, so the field starts filled whenever
                // any unit exists. An empty table leaves the selection cleared at -1.
                if(dbMeasureUnit.Copy().Rows.Count > 0)
                {
                    this.lcgMeasureUnitID.ComboBoxSelectedIndex = 0;
                }
                else
                {
                    this.lcgMeasureUnitID.ComboBoxSelectedIndex = -1;
                }
            }
            catch (FacadeException fe)
            {
                MessageBox.Show(this, fe.Message, this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.General), this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Supplimental.
        /// </summary>
        /// <param name="dbRates">RateDataTable To populate SupplimentalRateID.</param>
        private void PopulateRate(DataTable dbRates)
        {
            try
            {
                // The company settings come from the remote IRatesUtils call before the rates
                // table is touched. If that call throws, no blank row is inserted and the combo
                // keeps its previous source.
                var dsPrepopulated = RemoteObjects.Invoke<IRatesUtils, DataSet>(objRatesUtils => objRatesUtils.PrepopulateRateBase(NORDABEXInit.CompanyID));
                // As with services, a row with RateID 0 and empty text is placed at the top of the
                // caller's own table before the copy is bound.
                var row = dbRates.NewRow();
                row["RateID"] = 0;
                row["Rate"] = "";
                dbRates.Rows.InsertAt(row, 0);
                this.lcgSupplimentalRateID.ComboBoxDisplayMember = "Rate";
                this.lcgSupplimentalRateID.ComboBoxValueMember = "RateID";
                this.lcgSupplimentalRateID.ComboBoxDataSource = dbRates.Copy();
                // The combo is enabled only when WillCalcSupplimental in the first Company row
                // converts to true. A DBNull there makes Convert.ToBoolean throw
                // InvalidCastException, and a Company table with no rows throws as well. Either
                // way the general handler reports it after the combo is already bound, and its
                // enabled state is left as it was.
                this.lcgSupplimentalRateID.ComboBoxEnabled = Convert.ToBoolean(dsPrepopulated.Tables["Company"].Rows[0]["WillCalcSupplimental"]);
            }
            catch (FacadeException fe)
            {
                MessageBox.Show(this, fe.Message, this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.General), this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Usage Calc Method.
        /// </summary>
        /// <param name="dbUsgMethod">UsageCalcMethodDataTable is to Populated in combo.</param>
        private void PopulateUsageCalcMethod(DataTable dbUsgMethod)
        {
            try
            {
                this.lcgUsageCalcMethodID.ComboBoxDisplayMember = "UsageCalcMethod";
                this.lcgUsageCalcMethodID.ComboBoxValueMember = "UsageCalcMethodID";
                // Unlike the GL and rate combos, this binds the caller's table directly. No copy
                // is made, no blank row is added and no starting selection is set here.
                this.lcgUsageCalcMethodID.ComboBoxDataSource = dbUsgMethod;
            }
            catch (FacadeException fe)
            {
                MessageBox.Show(this, fe.Message, this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.General), this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Avg Range Method.
        /// </summary>
        /// <param name="dbAvgRange">AvgRangeMethodDataTable is to Populated in combo.</param>
        private void PopulateAvgRange(DataTable dbAvgRange)
        {
            try
            {
                this.lcgAvgRangeMethodID.ComboBoxDisplayMember = "AvgRangeMethod";
                this.lcgAvgRangeMethodID.ComboBoxValueMember = "AvgRangeMethodID";
                // The combo and the caller hold the same table instance, because no copy is made.
                this.lcgAvgRangeMethodID.ComboBoxDataSource = dbAvgRange;
            }
            catch (FacadeException fe)
            {
                MessageBox.Show(this, fe.Message, this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.General), this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Round Direction.
        /// </summary>
        /// <param name="dbRoundDirection">RoundDirectionDataTable is To Populate the ComboBox.</param>
        private void PopulateRoundDirection(DataTable dbRoundDirection)
        {
            try
            {
                this.lcgRoundDirectionID.ComboBoxDisplayMember = "RoundDirection";
                this.lcgRoundDirectionID.ComboBoxValueMember = "RoundDirectionID";
                // The main rounding combo takes the caller's table itself. The usage rounding
                // combo below gets a Copy, so the two hold separate tables.
                this.lcgRoundDirectionID.ComboBoxDataSource = dbRoundDirection;

                DataTable dtRoundDir = dbRoundDirection.Copy();
                this.lcgRoundUsageDirectionID.ComboBoxDisplayMember = "RoundDirection";
                this.lcgRoundUsageDirectionID.ComboBoxValueMember = "RoundDirectionID";
                this.lcgRoundUsageDirectionID.ComboBoxDataSource = dtRoundDir;
                // Only the usage rounding combo is preselected, to the entry whose value is "4",
                // given as a string. The main rounding combo keeps whatever selection binding
                // gives it.
                this.lcgRoundUsageDirectionID.ComboBoxSelectedValue = "4";
            }
            catch (FacadeException fe)
            {
                MessageBox.Show(this, fe.Message, this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.General), this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Round Incriment.
        /// </summary>
        /// <param name="dbRoundIncr">RoundIncrementDataTable is to Populate the Combo.</param>
        private void PopulateRoundIncriment(DataTable dbRoundIncr)
        {
            try
            {
                this.lcgRoundIncrementID.ComboBoxDisplayMember = "RoundIncrement";
                this.lcgRoundIncrementID.ComboBoxValueMember = "RoundIncrementID";
                // Same split as the rounding direction: the main increment combo gets the caller's
                // table and the usage increment combo gets a copy.
                this.lcgRoundIncrementID.ComboBoxDataSource = dbRoundIncr;

                DataTable dtRoundIncr = dbRoundIncr.Copy();
                this.lcgRoundUsageIncrementID.ComboBoxDisplayMember = "RoundIncrement";
                this.lcgRoundUsageIncrementID.ComboBoxValueMember = "RoundIncrementID";
                this.lcgRoundUsageIncrementID.ComboBoxDataSource = dtRoundIncr;
                // Only the usage increment combo gets a starting value, "1", given as a string.
                this.lcgRoundUsageIncrementID.ComboBoxSelectedValue = "1";
            }
            catch (FacadeException fe)
            {
                MessageBox.Show(this, fe.Message, this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.General), this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Avg CCM.
        /// </summary>
        /// <param name="dbAvgCCM">AvgCCMDataTable is to Populate the ComboBox.</param>
        private void PopulateAvgCCM(DataTable dbAvgCCM)
        {
            try
            {
                // This control is set through DisplayMember, ValueMember and DataSource rather
                // than the ComboBox-prefixed properties the other lcg controls use. It binds the
                // caller's table without copying it.
                this.lcgAvgCCMID.DisplayMember = "AvgCCM";
                this.lcgAvgCCMID.ValueMember = "AvgCCMID";
                this.lcgAvgCCMID.DataSource = dbAvgCCM;
            }
            catch (FacadeException fe)
            {
                MessageBox.Show(this, fe.Message, this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.General), this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// No Usage Option.
        /// </summary>
        /// <param name="dbNoUsgOpt">NoUsageOptionDataTable To populate the ComboBox.</param>
        private void PopulateNoUsageOption(DataTable dbNoUsgOpt)
        {
            try
            {
                this.lcgNoUsageOptionID.ComboBoxDisplayMember = "NoUsageOption";
                this.lcgNoUsageOptionID.ComboBoxValueMember = "NoUsageOptionID";
                // When the table has any rows, the third row (index 2) is removed from the
                // caller's own table before binding. The caller's table therefore no longer holds
                // that row afterwards.
                if(dbNoUsgOpt.Rows.Count > 0)
                dbNoUsgOpt.Rows.RemoveAt(2);
                this.lcgNoUsageOptionID.ComboBoxDataSource = dbNoUsgOpt;
            }
            catch (FacadeException fe)
            {
                MessageBox.Show(this, fe.Message, this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.General), this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// First Usage Option.
        /// </summary>
        /// <param name="dtFirstUsgOpt">dtFirstUsgOpt.</param>
        private void PopulateFirstUsageOption(DataTable dtFirstUsgOpt)
        {
            try
            {
                // The first, regular and final usage combos all show AverageUsageOption and store
                // AverageUsageOptionID. Each binds whichever table its caller passes, and no copy
                // is made here.
                this.lcgFirstUsageOptionID.ComboBoxDisplayMember = "AverageUsageOption";
                this.lcgFirstUsageOptionID.ComboBoxValueMember = "AverageUsageOptionID";
                this.lcgFirstUsageOptionID.ComboBoxDataSource = dtFirstUsgOpt;
            }
            catch (FacadeException fe)
            {
                MessageBox.Show(this, fe.Message, this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.General), this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Regular Usage Option.
        /// </summary>
        /// <param name="dtRegularUsgOpt">dtRegularUsgOpt.</param>
        private void PopulateRegularUsageOption(DataTable dtRegularUsgOpt)
        {
            try
            {
                this.lcgRegularUsageOptionID.ComboBoxDisplayMember = "AverageUsageOption";
                this.lcgRegularUsageOptionID.ComboBoxValueMember = "AverageUsageOptionID";
                this.lcgRegularUsageOptionID.ComboBoxDataSource = dtRegularUsgOpt;
            }
            catch (FacadeException fe)
            {
                MessageBox.Show(this, fe.Message, this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.General), this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Last Usage Option.
        /// </summary>
        /// <param name="dtLastUsgOpt">dtLastUsgOpt.</param>
        private void PopulateLastUsageOption(DataTable dtLastUsgOpt)
        {
            try
            {
                this.lcgFinalUsageOptionID.ComboBoxDisplayMember = "AverageUsageOption";
                this.lcgFinalUsageOptionID.ComboBoxValueMember = "AverageUsageOptionID";
                this.lcgFinalUsageOptionID.ComboBoxDataSource = dtLastUsgOpt;
            }
            catch (FacadeException fe)
            {
                MessageBox.Show(this, fe.Message, this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.General), this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Binds the bill date combo, showing BillDateDesc and storing BillDateID, straight from
        /// the caller's table. Like the other Populate methods, it reports any exception in a
        /// message box rather than throwing.
        /// </summary>
        private void PopulateBillDateOption(DataTable dtbBillDate)
        {
            try
            {
                this.lcgBillDateID.ComboBoxDisplayMember = "BillDateDesc";
                this.lcgBillDateID.ComboBoxValueMember = "BillDateID";
                this.lcgBillDateID.ComboBoxDataSource = dtbBillDate;
            }
            catch (FacadeException fe)
            {
                MessageBox.Show(this, fe.Message, this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.General), this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// ChargeCalculation.
        /// </summary>
        /// <param name="intProperty">Required Property to passed in Routine.</param>
        /// <param name="isCloning">Is to Decide For Editing OR For Cloning.</param>
        private void PopulateChargeCalculationGrid(object intProperty, bool isCloning)
        {
            try
            {
                // The object is cast to FormRateDetail and kept in objFormRateDetail. Any other
                // type raises InvalidCastException, which the general handler reports.
                objFormRateDetail = (FormRateDetail)intProperty;
                // The mode passed to AddRowToDataTable is 2 when cloning, whatever the detail's
                // FormMode is. Otherwise it is FormMode converted to its integer value.
                objFormatter.AddRowToDataTable(objFormRateDetail, dtbRateDetail, grdChargeCalculation, isCloning ? 2 : Convert.ToInt32(objFormRateDetail.FormMode));
                // Both move buttons are enabled only when dtbRateDetail has two or more rows. With
                // 0 or 1 row, both are disabled.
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

                // The grid is bound to a copy, so edits made in the grid stay out of
                // dtbRateDetail. The copy keeps dtbRateDetail's TableName, and the MappingName in
                // ApplyGridStyle depends on that name to match.
                grdChargeCalculation.DataSource = dtbRateDetail.Copy();
                grdChargeCalculation.Refresh();
            }
            catch (FacadeException fe)
            {
                MessageBox.Show(this, fe.Message, this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.General), this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Populates the fee records and their combos.
        /// </summary>
        /// <param name="dbFees">Feez.</param>
        private void PopulateFees(DataTable dbFees)
        {
            // There is no handler here, so a bad row passes its exception to the caller, and a
            // failure midway leaves the later array slots null. The array is replaced on every
            // call and sized to the row count, so an empty table gives a zero-length array.
            objRateFeeArr = new RateSLIP[dbFees.Rows.Count];
            for (int i = 0; i < dbFees.Rows.Count; i++)
            {
                objRateFeeArr[i] = new RateSLIP();
                // FormMode and RateID come from objRatesEldato, not from the row, so every fee is
                // tied to the rate being edited.
                objRateFeeArr[i].FormMode = objRatesEldato.FormMode;
                objRateFeeArr[i].DateAltered = Convert.ToDateTime(dbFees.Rows[i]["DateAltered"]);
                objRateFeeArr[i].RateID = objRatesEldato.RateID;
                objRateFeeArr[i].RateSLIPID = Convert.ToInt32(dbFees.Rows[i]["RateSLIPID"]);
                objRateFeeArr[i].SLIPCodeID = Convert.ToInt32(dbFees.Rows[i]["SLIPCodeID"]);
                objRateFeeArr[i].SLIPTypeID = Convert.ToInt32(dbFees.Rows[i]["SLIPTypeID"]);
                objRateFeeArr[i].UserAltered = Convert.ToInt32(dbFees.Rows[i]["UserAltered"]);
                // Version_No must hold a byte array, which is stored as Base64 text. A DBNull
                // there fails the cast with InvalidCastException.
                objRateFeeArr[i].Version_No = Convert.ToBase64String((byte[])dbFees.Rows[i]["Version_No"]);
                // Each fee's combo is set as soon as the fee is built, so a later fee of the same
                // type overwrites the earlier selection.
                this.PopulateFeeCombos(objRateFeeArr[i]);
            }
        }

        /// <summary>
        /// Populate All the Fee Combo's.
        /// </summary>
        /// <param name="objRateFee">Instance of RateFee ELDATO.</param>
        private void PopulateFeeCombos(RateSLIP objRateFee)
        {
            // Enum.ToObject accepts any integer without checking that it is a defined member. A
            // SLIPTypeID that matches no case falls through the switch and sets nothing.
            switch ((Enumerations.SLIPType)Enum.ToObject(typeof(Enumerations.SLIPType), objRateFee.SLIPTypeID))
            {
                case Enumerations.SLIPType.InterestCode:
                    this.lcgInterestCode.ComboBoxSelectedValue = objRateFee.SLIPCodeID;
                    break;
                case Enumerations.SLIPType.LienCode:
                    this.lcgLienCode.ComboBoxSelectedValue = objRateFee.SLIPCodeID;
                    break;
                case Enumerations.SLIPType.PenaltyCode:
                    this.lcgPenaltyCode.ComboBoxSelectedValue = objRateFee.SLIPCodeID;
                    break;
                case Enumerations.SLIPType.ShutoffCode:
                    this.lcgShutoffCode.ComboBoxSelectedValue = objRateFee.SLIPCodeID;
                    break;
            }
        }

        /// <summary>
        /// It Populates the Record if there is Record for Selected Tax Node.  ELSE.  Come blank forms.
        /// </summary>
        /// <param name="dbTaxes">dbTaxes.</param>
        private void PopulateTaxes(DataTable dbTaxes)
        {
            // Built like PopulateFees: the array is replaced on each call, one RateTax is made per
            // row with FormMode and RateID taken from objRatesEldato, and conversion errors reach
            // the caller.
            this.objRateTaxArr = new RateTax[dbTaxes.Rows.Count];
            for (int i = 0; i < dbTaxes.Rows.Count; i++)
            {
                this.objRateTaxArr[i] = new RateTax();
                this.objRateTaxArr[i].FormMode = this.objRatesEldato.FormMode;
                this.objRateTaxArr[i].DateAltered = Convert.ToDateTime(dbTaxes.Rows[i]["DateAltered"]);
                this.objRateTaxArr[i].RateID = this.objRatesEldato.RateID;
                this.objRateTaxArr[i].RateTaxID = Convert.ToInt32(dbTaxes.Rows[i]["RateTaxID"]);
                this.objRateTaxArr[i].TaxID = Convert.ToInt32(dbTaxes.Rows[i]["TaxID"]);
                // TaxTypeID is narrowed to a byte, so a value above 255 or below 0 throws
                // OverflowException, which is not caught here.
                this.objRateTaxArr[i].TaxTypeID = Convert.ToByte(dbTaxes.Rows[i]["TaxTypeID"]);
                this.objRateTaxArr[i].UserAltered = Convert.ToInt32(dbTaxes.Rows[i]["UserAltered"]);
                this.objRateTaxArr[i].Version_No = Convert.ToBase64String((byte[])dbTaxes.Rows[i]["Version_No"]);
                // Because each combo is set right away, two taxes of the same type leave the last
                // one's TaxID selected.
                this.PopulateTaxCombos(this.objRateTaxArr[i]);
            }
        }

        /// <summary>
        /// Populate All the Tax Combo's.
        /// </summary>
        /// <param name="objRateTaxs">Instance of RateTax ELDATO.</param>
        private void PopulateTaxCombos(RateTax objRateTaxs)
        {
            // An undefined TaxTypeID converts without error and matches no case, so every tax
            // combo is left unchanged.
            switch ((Enumerations.TaxType)Enum.ToObject(typeof(Enumerations.TaxType), objRateTaxs.TaxTypeID))
            {
                case Enumerations.TaxType.City:
                    this.lcgCity.ComboBoxSelectedValue = objRateTaxs.TaxID;
                    break;
                case Enumerations.TaxType.County:
                    this.lcgCounty.ComboBoxSelectedValue = objRateTaxs.TaxID;
                    break;
                case Enumerations.TaxType.Federal:
                    this.lcgFederal.ComboBoxSelectedValue = objRateTaxs.TaxID;
                    break;
                case Enumerations.TaxType.Other:
                    this.lcgOther.ComboBoxSelectedValue = objRateTaxs.TaxID;
                    break;
                case Enumerations.TaxType.State:
                    this.lcgState.ComboBoxSelectedValue = objRateTaxs.TaxID;
                    break;
            }
        }
        
        /// <summary>
        /// Apply the Grid Style for selected Grid.
        /// </summary>
        private void ApplyGridStyle()
        {
            // The DataGrid applies a table style only to a bound table whose name equals
            // MappingName, so the style uses dtbRateDetail.TableName. The copy bound in
            // PopulateChargeCalculationGrid carries the same name.
            DataGridTableStyle dataGridTableStyle = new DataGridTableStyle();
            dataGridTableStyle.MappingName = dtbRateDetail.TableName;
            dataGridTableStyle.RowHeadersVisible = false;
            //// For Column1
            DataGridColumnStyle TextColRateDetailID = new DataGridIntegerColumn();
            // A width of 0 keeps RateDetailID among the grid's columns while hiding it. RDTypeID
            // and DateAltered below are hidden the same way.
            TextColRateDetailID.MappingName = "RateDetailID";
            TextColRateDetailID.HeaderText = "RateDetailID";
            TextColRateDetailID.NullText = string.Empty;
            TextColRateDetailID.Width = 0;
            dataGridTableStyle.GridColumnStyles.Add(TextColRateDetailID);

            //// For Column2
            DataGridColumnStyle TextColRDTypeID = new DataGridIntegerColumn();
            TextColRDTypeID.MappingName = "RDTypeID";
            TextColRDTypeID.HeaderText = "RDTypeID";
            TextColRDTypeID.NullText = string.Empty;
            TextColRDTypeID.Width = 0;
            dataGridTableStyle.GridColumnStyles.Add(TextColRDTypeID);

            //// For Column3
            DataGridColumnStyle TextColTierNo = new DataGridIntegerColumn();
            TextColTierNo.MappingName = "TierNo";
            TextColTierNo.HeaderText = "Tier No.";
            TextColTierNo.NullText = string.Empty;
            TextColTierNo.Width = 54;
            dataGridTableStyle.GridColumnStyles.Add(TextColTierNo);

            //// For Column4
            DataGridColumnStyle TextColCostPerUnit = new DataGridCurrencyColumn();
            TextColCostPerUnit.MappingName = "CostPerUnit";
            TextColCostPerUnit.HeaderText = "Charge";
            TextColCostPerUnit.NullText = string.Empty;
            TextColCostPerUnit.Width = 78;
            ((DataGridCurrencyColumn)TextColCostPerUnit).CurrencyDecimalDigits = 8;
            dataGridTableStyle.GridColumnStyles.Add(TextColCostPerUnit);

            //// For Column5
            DataGridColumnStyle TextColEffDate = new DataGridDateTimeColumn();
            TextColEffDate.MappingName = "EffectiveDate";
            TextColEffDate.HeaderText = "Effective Date";
            TextColEffDate.NullText = string.Empty;
            TextColEffDate.Width = 105;
            dataGridTableStyle.GridColumnStyles.Add(TextColEffDate);

            //// For Column6
            DataGridColumnStyle TextColUnitVol = new DataGridDecimalColumn();
            TextColUnitVol.MappingName = "UnitVolume";
            TextColUnitVol.HeaderText = "Number Of Units";
            TextColUnitVol.NullText = string.Empty;
            TextColUnitVol.Width = 118;
            dataGridTableStyle.GridColumnStyles.Add(TextColUnitVol);

            //// For Column7
            DataGridColumnStyle TextColVolAlo = new DataGridDecimalColumn();
            TextColVolAlo.MappingName = "VolumeAllocation";
            TextColVolAlo.HeaderText = "Max Number Of Units";
            TextColVolAlo.NullText = string.Empty;
            TextColVolAlo.Width = 119;
            dataGridTableStyle.GridColumnStyles.Add(TextColVolAlo);

            //// For Column8
            DataGridColumnStyle TextColDateAltered = new DataGridDateTimeColumn();
            TextColDateAltered.MappingName = "DateAltered";
            TextColDateAltered.HeaderText = "DateAltered";
            TextColDateAltered.NullText = string.Empty;
            TextColDateAltered.Width = 0;
            dataGridTableStyle.GridColumnStyles.Add(TextColDateAltered);

            //// For Column9
            DataGridColumnStyle TextColBoolIsTierMultiplierExcluded = new DataGridCheckBoxColumn();
            // Unlike the other columns, the checkbox column sets no NullText.
            TextColBoolIsTierMultiplierExcluded.MappingName = "TierMultiplierExcluded";
            TextColBoolIsTierMultiplierExcluded.HeaderText = "TierMultiplierExcluded";
            TextColBoolIsTierMultiplierExcluded.Width = 142;
            dataGridTableStyle.GridColumnStyles.Add(TextColBoolIsTierMultiplierExcluded);

            //// Copy To DataGrid.
            grdChargeCalculation.TableStyles.Add(dataGridTableStyle);
            // TableStyles[0] is this style only if no other style was added earlier. Turning
            // AllowSorting off stops clicks on the column headers from re-sorting the grid.
            grdChargeCalculation.TableStyles[0].AllowSorting = false;
        }
    }
}
