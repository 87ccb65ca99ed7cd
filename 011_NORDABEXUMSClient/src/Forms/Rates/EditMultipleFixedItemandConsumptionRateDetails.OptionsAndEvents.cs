using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.Client.Forms.Rates
{
    public partial class EditMultipleFixedItemandConsumptionRateDetails : RateBase
    {


        /// <summary>
        /// This method will be called on the the form load of this form and it will populate the drop down lists on this form.
        /// </summary>
        /// <param name="avgRange">This is a <see cref="DataTable"/> that has the average range records</param>
        private void PopulateAvgRange(DataTable avgRange)
        {
            try
            {
                lcgAvgRangeMethodID.ComboBoxDisplayMember = "AvgRangeMethod";
                lcgAvgRangeMethodID.ComboBoxValueMember = "AvgRangeMethodID";

                // The data source is assigned last, after the display and value members are set,
                // so the combo binds its columns once rather than rebinding.
                lcgAvgRangeMethodID.ComboBoxDataSource = avgRange;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// This method will be called on the the form load of this form and it will populate the drop down lists on this form.
        /// </summary>
        /// <param name="rndDirection">This is a <see cref="DataTable"/> that has the RndDirection records</param>
        private void PopulateRoundDirection(DataTable rndDirection)
        {
            try
            {
                lcgRoundDirectionID.ComboBoxDisplayMember = "RoundDirection";
                lcgRoundDirectionID.ComboBoxValueMember = "RoundDirectionID";

                lcgRoundDirectionID.ComboBoxDataSource = rndDirection;

                //Usage Control
                DataTable dtbRndDirection = rndDirection.Copy();
                lcgRoundUsageDirectionID.ComboBoxDisplayMember = "RoundDirection";
                lcgRoundUsageDirectionID.ComboBoxValueMember = "RoundDirectionID";

                lcgRoundUsageDirectionID.ComboBoxDataSource = dtbRndDirection;
                // The usage direction starts on "4".
                // lcgRoundUsageDirectionID_CmbBoxSelectedIndexChanged treats "4" as the value that
                // locks the usage increment, so a new rate opens with the increment disabled.
                lcgRoundUsageDirectionID.ComboBoxSelectedValue = "4";
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// This method will be called on the the form load of this form and it will populate the drop down lists on this form.
        /// </summary>
        /// <param name="rndIncr">This is a <see cref="DataTable"/> that has the RndIncrt records</param>
        private void PopulateRoundIncriment(DataTable rndIncr)
        {
            try
            {
                lcgRoundIncrementID.ComboBoxDisplayMember = "RoundIncrement";
                lcgRoundIncrementID.ComboBoxValueMember = "RoundIncrementID";

                lcgRoundIncrementID.ComboBoxDataSource = rndIncr;

                // The copy gives the usage increment combo its own binding position, so it selects
                // apart from lcgRoundIncrementID.
                DataTable dtbRndIncrt = rndIncr.Copy();
                lcgRoundUsageIncrementID.ComboBoxDisplayMember = "RoundIncrement";
                lcgRoundUsageIncrementID.ComboBoxValueMember = "RoundIncrementID";
                lcgRoundUsageIncrementID.ComboBoxDataSource = dtbRndIncrt;
                // Starts on "1", the value the usage direction handler forces whenever the
                // direction is "4", so the defaults agree from the start.
                lcgRoundUsageIncrementID.ComboBoxSelectedValue = "1";
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// This method will be called on the the form load of this form and it will populate the drop down lists on this form.
        /// </summary>
        /// <param name="avgCcm">This is a <see cref="DataTable"/> that has the AvgCcm records</param>
        private void PopulateAvgCCM(DataTable avgCcm)
        {
            try
            {
                lcgAvgCCMID.DisplayMember = "AvgCCM";
                lcgAvgCCMID.ValueMember = "AvgCCMID";

                // This control is bound through DisplayMember, ValueMember and DataSource
                // directly, not the ComboBox-prefixed properties the other lists use.
                lcgAvgCCMID.DataSource = avgCcm;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// This method will be called on the the form load of this form and it will populate the drop down lists on this form.
        /// </summary>
        /// <param name="noUsgOption">This is a <see cref="DataTable"/> that has the NoUsageOption records</param>
        private void PopulateNoUsageOption(DataTable noUsgOption)
        {
            try
            {
                lcgNoUsageOptionID.ComboBoxDisplayMember = "NoUsageOption";
                lcgNoUsageOptionID.ComboBoxValueMember = "NoUsageOptionID";

                // The third row is taken out before binding, so the combo never offers that
                // option, and the later rows move up one position.
                if (noUsgOption.Rows.Count > 0)
                {
                    noUsgOption.Rows.RemoveAt(2);
                }

                lcgNoUsageOptionID.ComboBoxDataSource = noUsgOption;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// This method will be called on the the form load of this form and it will populate the drop down lists on this form.
        /// </summary>
        /// <param name="firstUsg">This is a <see cref="DataTable"/> that has the AverageUsageOption records</param>
        private void PopulateFirstUsageOption(DataTable firstUsg)
        {
            try
            {
                lcgFirstUsageOptionID.ComboBoxDisplayMember = "AverageUsageOption";
                lcgFirstUsageOptionID.ComboBoxValueMember = "AverageUsageOptionID";

                lcgFirstUsageOptionID.ComboBoxDataSource = firstUsg;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// This method will be called on the the form load of this form and it will populate the drop down lists on this form.
        /// </summary>
        /// <param name="regularUsg">This is a <see cref="DataTable"/> that has the AverageUsageOption records</param>
        private void PopulateRegularUsageOption(DataTable regularUsg)
        {
            try
            {
                lcgRegularUsageOptionID.ComboBoxDisplayMember = "AverageUsageOption";
                lcgRegularUsageOptionID.ComboBoxValueMember = "AverageUsageOptionID";

                lcgRegularUsageOptionID.ComboBoxDataSource = regularUsg;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// This method will be called on the the form load of this form and it will populate the drop down lists on this form.
        /// </summary>
        /// <param name="lstUsg">This is a <see cref="DataTable"/> that has the AverageUsageOption records</param>
        private void PopulateLastUsageOption(DataTable lstUsg)
        {
            try
            {
                lcgFinalUsageOptionID.ComboBoxDisplayMember = "AverageUsageOption";
                lcgFinalUsageOptionID.ComboBoxValueMember = "AverageUsageOptionID";

                lcgFinalUsageOptionID.ComboBoxDataSource = lstUsg;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// This method will be called on the the form load of this form and it will populate the drop down lists on this form.
        /// </summary>
        /// <param name="dtbBillDate">This is a <see cref="DataTable"/> that has the bill date records</param>
        private void PopulateBillDateOption(DataTable dtbBillDate)
        {
            try
            {
                lcgBillDateID.ComboBoxDisplayMember = "BillDateDesc";
                lcgBillDateID.ComboBoxValueMember = "BillDateID";

                lcgBillDateID.ComboBoxDataSource = dtbBillDate;
            }
            catch (FacadeException cfe)
            {
                MessageBox.Show(this, cfe.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// this event is raised when the user double clicks on the child items data grid
        /// Call will be given to the edit method
        /// </summary>
        /// <param name="sender"><see cref="object"/></param>
        /// <param name="e"><see cref="EventArgs"/></param>
        private void grdChargeCalculation_DoubleClick(object sender, EventArgs e)
        {
            Point pt = grdChargeCalculation.PointToClient(Cursor.Position);
            DataGrid.HitTestInfo hti = grdChargeCalculation.HitTest(pt);
            // Double-clicks on empty grid space or a column header are ignored, and so are clicks
            // when there is no current row. Only a real row opens the editor.
            if (hti.Type != DataGrid.HitTestType.None && hti.Type != DataGrid.HitTestType.ColumnHeader && grdChargeCalculation.CurrentRowIndex > -1)
            {
                tbgAddEditDelete_EditClicked();
            }
        }

        /// <summary>
        /// this method will hide or unhide the controls based on the selection of Estimation Options on regular Estimate
        /// </summary>
        private void lcgRegularEstimateOptionID_ComboBoxSelectedIndexChanged()
        {
            if (lcgRegularEstimateOptionID.ComboBoxSelectedValue != null)
            {
                int intRegularSelectVal = int.Parse(lcgRegularEstimateOptionID.ComboBoxSelectedValue.ToString());
                // 2 shows the date range, 3 shows prior months, and every other value hides both.
                // A null selection leaves visibility unchanged.
                if (intRegularSelectVal == 2)
                {
                    ldpRegularDateFrom.Visible = true;
                    ldpRegularDateTo.Visible = true;
                    ltgRegularPriorMonths.Visible = false;
                }
                else if (intRegularSelectVal == 3)
                {
                    ldpRegularDateFrom.Visible = false;
                    ldpRegularDateTo.Visible = false;
                    ltgRegularPriorMonths.Visible = true;
                }
                else
                {
                    ldpRegularDateFrom.Visible = false;
                    ldpRegularDateTo.Visible = false;
                    ltgRegularPriorMonths.Visible = false;
                }
            }
        }

        /// <summary>
        /// this method will hide or unhide the controls based on the selection of Estimation Options on final Estimate
        /// </summary>
        private void lcgFinalEstimateOptionID_ComboBoxSelectedIndexChanged()
        {
            if (lcgFinalEstimateOptionID.ComboBoxSelectedValue != null)
            {
                int intFinalSelectVal = int.Parse(lcgFinalEstimateOptionID.ComboBoxSelectedValue.ToString());
                // Same rule as the regular estimate: 2 shows the date range, 3 shows prior months,
                // and anything else hides both.
                if (intFinalSelectVal == 2)
                {
                    ldpFinalDateFrom.Visible = true;
                    ldpFinalDateTo.Visible = true;
                    ltgFinalPriorMonths.Visible = false;
                }
                else if (intFinalSelectVal == 3)
                {
                    ldpFinalDateFrom.Visible = false;
                    ldpFinalDateTo.Visible = false;
                    ltgFinalPriorMonths.Visible = true;
                }
                else
                {
                    ldpFinalDateFrom.Visible = false;
                    ldpFinalDateTo.Visible = false;
                    ltgFinalPriorMonths.Visible = false;
                }
            }
        }

        /// <summary>
        /// this method will hide or unhide the controls based on the selection of No Estimate Options on Regular Estimate
        /// </summary>
        private void lcgRegularNoEstimateOptionID_ComboBoxSelectedIndexChanged()
        {
            if (lcgRegularNoEstimateOptionID.ComboBoxSelectedValue != null)
            {
                // The fixed usage box shows only for option 2.
                if (int.Parse(lcgRegularNoEstimateOptionID.ComboBoxSelectedValue.ToString()) == 2)
                {
                    ltgRegularNoEstimateFixedUsage.Visible = true;
                }
                else
                {
                    ltgRegularNoEstimateFixedUsage.Visible = false;
                }
            }
        }

        /// <summary>
        /// this method will hide or unhide the controls based on the selection of No Estimate Options on Final Estimate
        /// </summary>
        private void lcgFinalNoEstimateOptionID_ComboBoxSelectedIndexChanged()
        {
            if (lcgFinalNoEstimateOptionID.ComboBoxSelectedValue != null)
            {
                // The fixed usage box shows only for option 2.
                if (int.Parse(lcgFinalNoEstimateOptionID.ComboBoxSelectedValue.ToString()) == 2)
                {
                    ltgFinalNoEstimateFixedUsage.Visible = true;
                }
                else
                {
                    ltgFinalNoEstimateFixedUsage.Visible = false;
                }
            }
        }

        /// <summary>
        /// this event is raised when the user double clicks on the child items data grid
        /// Call will be given to the edit method
        /// </summary>
        /// <param name="sender"><see cref="object"/></param>
        /// <param name="e"><see cref="EventArgs"/></param>
        private void grdMFIChargeCalculation_DoubleClick(object sender, EventArgs e)
        {
            Point pt = grdMFIChargeCalculation.PointToClient(Cursor.Position);
            DataGrid.HitTestInfo hti = grdMFIChargeCalculation.HitTest(pt);
            // Same hit test as the charge grid: only a double-click on an existing row starts an
            // edit.
            if (hti.Type != DataGrid.HitTestType.None && hti.Type != DataGrid.HitTestType.ColumnHeader && grdMFIChargeCalculation.CurrentRowIndex > -1)
            {
                btnAddEditDeleteMfItems_EditClicked();
            }
        }

        /// <summary>
        /// This method will enable or show the prior months and date range controls based on the selected average range method
        /// </summary>
        private void lcgAvgRangeMethodID_CmbBoxSelectedIndexChanged()
        {
            try
            {
                if (lcgAvgRangeMethodID.ComboBoxSelectedValue != null)
                {
                    // Case "1" fixes prior months at "12", hides the date range, sets the
                    // aggregation option to 9 and locks it. Case "2" shows the date range, and
                    // case "3" shows an editable prior months box. Any other value leaves the
                    // controls as they are.
                    switch (lcgAvgRangeMethodID.ComboBoxSelectedValue.ToString())
                    {
                        case "1":
                            ltgPriorMonths.TextBoxEnabled = false;
                            ltgPriorMonths.TextBoxText = "12";
                            ltgPriorMonths.Visible = false;
                            ldpDateRangeMax.Enabled = false;
                            ldpDateRangeMin.Enabled = false;
                            pnlDateRange.Visible = false;
                            // The value is set before the combo is disabled, so the fixed
                            // aggregation is in place while the user cannot change it.
                            lcgAverageAggregationOptionID.SelectedValue = 9;
                            lcgAverageAggregationOptionID.ComboBoxEnabled = false;
                            break;
                        case "2":
                            ltgPriorMonths.TextBoxEnabled = false;
                            ltgPriorMonths.TextBoxText = "12";
                            ltgPriorMonths.Visible = false;
                            ldpDateRangeMax.Enabled = true;
                            ldpDateRangeMin.Enabled = true;
                            pnlDateRange.Visible = true;
                            lcgAverageAggregationOptionID.ComboBoxEnabled = true;
                            break;
                        case "3":
                            ltgPriorMonths.TextBoxEnabled = true;
                            ltgPriorMonths.Visible = true;
                            ldpDateRangeMax.Enabled = false;
                            ldpDateRangeMin.Enabled = false;
                            pnlDateRange.Visible = false;
                            lcgAverageAggregationOptionID.ComboBoxEnabled = true;
                            break;
                    }
                }
            }

            catch (FacadeException cfe)
            {
                MessageBox.Show(this, cfe.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Code for grid row event
        /// </summary>
        /// <param name="sender"><see cref="object"/></param>
        /// <param name="e"><see cref="EventArgs"/></param>
        private void grdChargeCalculation_CurrentCellChanged(object sender, EventArgs e)
        {
            // Buttons are re-evaluated whenever the current cell moves, so their state always
            // matches the selected row.
            EnableButtons();
        }

        /// <summary>
        /// This method will enable or disable the averaging groups based on the selected usage calculation method
        /// </summary>
        private void lcgUsageCalcMethodID_CmbBoxSelectedIndexChanged()
        {
            try
            {
                if (lcgUsageCalcMethodID.ComboBoxSelectedValue != null)
                {
                    int intUsageCalcSelectedVal = int.Parse(lcgUsageCalcMethodID.ComboBoxSelectedValue.ToString());
                    // 1 disables all four averaging and rounding groups and 2 enables them. Any
                    // other value leaves them unchanged.
                    if (intUsageCalcSelectedVal == 1)
                    {
                        grpAvgConsumptionSetup.Enabled = false;
                        grpRounding.Enabled = false;
                        grpAvgConsumptionMethod.Enabled = false;
                        grpSpecialCases.Enabled = false;
                    }
                    else if (intUsageCalcSelectedVal == 2)
                    {
                        grpAvgConsumptionSetup.Enabled = true;
                        grpRounding.Enabled = true;
                        grpAvgConsumptionMethod.Enabled = true;
                        grpSpecialCases.Enabled = true;
                    }
                }
            }

            catch (FacadeException cfe)
            {
                MessageBox.Show(this, cfe.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// This method will call the OkClicked event on the RateBase form
        /// </summary>
        protected override void SaveToDB()
        {
            try
            {
                // Saving goes through the base OK handler. Facade errors show their own message,
                // and any other error is reported as an application error.
                ocgRateBase_OKClicked();
            }
            catch (FacadeException cfe)
            {
                MessageBox.Show(this, cfe.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, Enumerations.ErrorType.Application), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Change the Avg Cost and Avg Percent fields based on the selection made
        /// </summary>
        private void lcgNoUsageOptionID_CmbBoxSelectedIndexChanged()
        {
            try
            {
                if (lcgNoUsageOptionID.ComboBoxSelectedValue != null)
                {
                    // Sets which of the two "none" fields can be edited. 1 enables percent only, 2
                    // enables cost only, 3 and 5 enable both, and any other value enables neither.
                    // For example, value 4 disables both and resets them to "0" and "100".
                    int intSelectVal = Convert.ToInt32(lcgNoUsageOptionID.ComboBoxSelectedValue);
                    ltgAvgCostNone.TextBoxEnabled = (intSelectVal == 2);
                    ltgAvgPercentNone.TextBoxEnabled = (intSelectVal == 1);
                    if (intSelectVal == 3 || intSelectVal == 5)
                    {
                        ltgAvgCostNone.TextBoxEnabled = true;
                        ltgAvgPercentNone.TextBoxEnabled = true;
                    }

                    // Enabled fields are filled with defaults only when FormMode is 1. In other
                    // modes an enabled field keeps the value that was loaded.
                    if (ltgAvgCostNone.TextBoxEnabled && objRatesEldato.FormMode == 1)
                    {
                        ltgAvgCostNone.TextBoxText = "0";
                    }

                    if (ltgAvgPercentNone.TextBoxEnabled && objRatesEldato.FormMode == 1)
                    {
                        ltgAvgPercentNone.TextBoxText = "100";
                    }

                    // A disabled field is always reset, whatever the mode. This keeps a value the
                    // user cannot see or edit from being saved, and the reset runs after the
                    // enable step so the final state decides.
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
            catch (FacadeException cfe)
            {
                MessageBox.Show(this, cfe.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// This method will bring in the details for the selected service and populate the fields
        /// </summary>
        private void lcgServiceID_CmbBoxSelectedIndexChanged()
        {
            try
            {
                if (lcgRateTypeID.ComboBoxSelectedValue != null)
                {
                    // Charge items entered for the old service are cleared before the new defaults
                    // load, so items from two services never stay in one grid together.
                    if (grdMFIChargeCalculation.DataSource != null && ((DataTable)grdMFIChargeCalculation.DataSource).Rows.Count > 0)
                    {
                        ((DataTable)grdMFIChargeCalculation.DataSource).Clear();
                    }
                    //Populate rate field: Prepopulate Commodity Adjustment Rate 
                    DataTable dtRate = RemoteObjects.Invoke((IRatesUtils objRatesUtils) => objRatesUtils.PrepopulateCommodityAdjustmentRate2(NORDABEXInit.CompanyID, Convert.ToInt32(lcgServiceID.ComboBoxSelectedValue), Convert.ToInt32(lcgBillPeriodID.ComboBoxSelectedValue)));
                    PopulateRate(dtRate);
                    
                    //Populate surcharge fields: Prepopulate Surcharge Rate
                    DataTable dtSur = RemoteObjects.Invoke((IRatesUtils objRateUtils) => objRateUtils.PrepopulateSurchargeRate2(NORDABEXInit.CompanyID, Convert.ToInt32(lcgServiceID.ComboBoxSelectedValue), Convert.ToInt32(lcgBillPeriodID.ComboBoxSelectedValue)));
                    PopulateSurCharge(dtSur);

                    //Prepopulate Alternate Service combo box
                    lcgAltServiceID.ComboBoxSelectedIndex = lcgServiceID.ComboBoxSelectedIndex + 1;
                }
            }
            catch (FacadeException cfe)
            {
                MessageBox.Show(this, cfe.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// this event is raised when the user releases the mouse on the child items data grid
        /// </summary>
        /// <param name="sender"><see cref="object"/></param>
        /// <param name="e"><see cref="MouseEventArgs"/></param>
        private void grdChargeCalculation_MouseUp(object sender, MouseEventArgs e)
        {

        }

        /// <summary>
        /// The event is raised when the user hits enter key on the grid
        /// </summary>
        private void grdChargeCalculation_EnterKeyPress()
        {
            // Enter edits only when the Edit button is enabled, so the key follows the same rules
            // as the button.
            if (tbgAddEditDelete.EditBtnEnabled)
            {
                tbgAddEditDelete_EditClicked();
            }
        }

        /// <summary>
        /// The event is raised when the user hits enter key on the grid
        /// </summary>
        private void grdMFIChargeCalculation_EnterKeyPress()
        {
            // Enter edits only when the Edit button is enabled, so the key follows the same rules
            // as the button.
            if (btnAddEditDeleteMfItems.EditBtnEnabled)
            {
                btnAddEditDeleteMfItems_EditClicked();
            }
        }

        /// <summary>
        /// This method will populate rate and surcharge fields when Bill Period is selected
        /// </summary>
        private void lcgBillPeriodID_CmbBoxSelectedIndexChanged()
        {
            //Populate rate fields: Prepopulate Commodity Adjustment Rate 
            if (lcgRateTypeID.ComboBoxSelectedValue != null)
            {
                DataTable dtRate = RemoteObjects.Invoke((IRatesUtils objRatesUtils) => objRatesUtils.PrepopulateCommodityAdjustmentRate2(NORDABEXInit.CompanyID, Convert.ToInt32(lcgServiceID.ComboBoxSelectedValue), Convert.ToInt32(lcgBillPeriodID.ComboBoxSelectedValue)));
                PopulateRate(dtRate);

                //Populate surcharge fields: Prepopulate Surcharge Rate
                DataTable dtSur = RemoteObjects.Invoke((IRatesUtils objRateUtils) => objRateUtils.PrepopulateSurchargeRate2(NORDABEXInit.CompanyID, Convert.ToInt32(lcgServiceID.ComboBoxSelectedValue), Convert.ToInt32(lcgBillPeriodID.ComboBoxSelectedValue)));
                PopulateSurCharge(dtSur);
            }

            //Read the company default Median Days
            if (Convert.ToInt32(lcgBillPeriodID.ComboBoxSelectedValue) > 0)
            {
                // Finds the matching row in the BillPeriod table and takes its third column as the
                // median day count.
                DataRow[] arrRow = RemoteObjects.Invoke((IRatesUtils objRatesUtils) => objRatesUtils.PrepopulateRateBase(int.Parse(intCompanyId.ToString()))).Tables["BillPeriod"].Select("BillPeriodID = '" + lcgBillPeriodID.ComboBoxSelectedValue + "'");
                intMedianDays = Convert.ToInt32(arrRow[0][2].ToString());
            }
        }


        /// <summary>
        /// This method will be called when the usage round direction changes
        /// </summary>
        private void lcgRoundUsageDirectionID_CmbBoxSelectedIndexChanged()
        {
            // Disabled when nothing is selected or when the direction is "4". While disabled, the
            // increment is held at "1", so a stale increment is never left behind a direction that
            // does not use one.
            bool blnIsEnab = (lcgRoundUsageDirectionID.ComboBoxSelectedValue != null) && !lcgRoundUsageDirectionID.ComboBoxSelectedValue.ToString().Equals("4");
            lcgRoundUsageIncrementID.ComboBoxEnabled = blnIsEnab;
            if (!blnIsEnab)
            {
                lcgRoundUsageIncrementID.ComboBoxSelectedValue = "1";
            }
        }

        /// <summary>
        /// this event is raised when the child items data grid gets the focus
        /// The buttons get enabled for the current item
        /// </summary>
        /// <param name="sender"><see cref="object"/></param>
        /// <param name="e"><see cref="EventArgs"/></param>
        private void grdChargeCalculation_GotFocus(object sender, EventArgs e)
        {
            // Buttons are refreshed on focus as well, since focus can return without the current
            // cell changing.
            EnableButtons();
        }

        /// <summary>
        /// This event is raised when the user clicks on the measure unit button
        /// Calls on the edit measure unit form and saves the details on accept
        /// </summary>
        /// <param name="sender"><see cref="object"/></param>
        /// <param name="e"><see cref="EventArgs"/></param>
        private void btnMeasureUnit_Click(object sender, EventArgs e)
        {
            using (CodeLibrary.EditUnitOfMeasure euomUnitDialog = new CodeLibrary.EditUnitOfMeasure())
            {
                euomUnitDialog.FormMode = 1;
                if (euomUnitDialog.ShowDialog(this) == DialogResult.OK)
                {
                    // The new unit ID is written into the prepopulate row before the combo is
                    // rebound, so the binding set up below picks up the new value.
                    dsmficPrePopulate.Tables["Uom"].Rows[0]["MeasureUnitID"] = euomUnitDialog.MeasureUnitID;
                    
                    // Reloads the unit list so that the unit just created is in the combo before
                    // it is selected.
                    DataSet dsTemp = RemoteObjects.Invoke((IRatesUtils objRateUtils) => objRateUtils.PrepopulateMultipleFixedItemConsumptionRate(NORDABEXInit.CompanyID, 1, 2, 4));

                    lcgMeasureUnitID.Bind(dsTemp.Tables["Uom"].DefaultView, "MeasureUnit", "MeasureUnitID", "MeasureUnitCode");

                    // The selection is set after the rebind. Setting it earlier would be lost when
                    // the data source is replaced.
                    lcgMeasureUnitID.ComboBoxSelectedValue = euomUnitDialog.MeasureUnitID;

                    DataBindingManager.SetDataBindings(dsmficPrePopulate.Tables["Uom"], "MeasureUnitID", lcgMeasureUnitID);
                    // Adding a unit changes the bound data, so OK is enabled to let it be saved.
                    ocgRateBase.OKBtnEnabled = true;
                }
            }
        }

        /// <summary>
        /// This event is raised when the user clicks on the MFI code button
        /// Calls on the edit GL code form
        /// </summary>
        /// <param name="sender"><see cref="object"/></param>
        /// <param name="e"><see cref="EventArgs"/></param>
        private void btnMFICode_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.GetAccountingType() == AccountingType.Advanced)
                {
                    // The advanced dialog path always refreshes afterwards, because its result is
                    // not checked.
                    this.ShowAdvancedAccountingEditGLCodeDialog(GLCodeTypeType.Rates);
                    RefreshBaseGLCodes();
                }
                else
                {
                    using (CodeLibrary.EditGLCodeDetails glcoDialog = new CodeLibrary.EditGLCodeDetails())
                    {
                        glcoDialog.FormMode = 1;
                        glcoDialog.GLType = 1;
                        if (glcoDialog.ShowDialog(this) == DialogResult.OK)
                        {
                            //if the control returns the value that it is active
                            if (glcoDialog.Controls.Find("chkIsActive", true).Length != 0)
                            {

                                if (((CheckBox)glcoDialog.Controls.Find("chkIsActive", true)[0]).Checked == false)

                                {
                                    return;
                                }
                            }
                            RefreshBaseGLCodes();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// This event is raised when the user clicks on the consumption code button
        /// Calls on the edit GL code form
        /// </summary>
        /// <param name="sender"><see cref="object"/></param>
        /// <param name="e"><see cref="EventArgs"/></param>
        private void btnConCode_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.GetAccountingType() == AccountingType.Advanced)
                {
                    // The advanced dialog path refreshes the usage codes unconditionally.
                    this.ShowAdvancedAccountingEditGLCodeDialog(GLCodeTypeType.Rates);
                    RefreshUsageGLCodes();
                }
                else
                {
                    using (CodeLibrary.EditGLCodeDetails glcoDialog = new CodeLibrary.EditGLCodeDetails())
                    {
                        glcoDialog.FormMode = 1;
                        glcoDialog.GLType = 1;
                        if (glcoDialog.ShowDialog(this) == DialogResult.OK)
                        {
                            //if the control returns the value that it is active
                            if (glcoDialog.Controls.Find("chkIsActive", true).Length != 0)
                            {

                                if (((CheckBox)glcoDialog.Controls.Find("chkIsActive", true)[0]).Checked == false)

                                {
                                    return;
                                }
                            }
                            RefreshUsageGLCodes();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
