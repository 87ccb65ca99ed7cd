/*
 * Shows and edits a utility's budget bill plan on the maintenance form. It reads the "Utility",
 * "BillPlanDetails", "RateDetails" and "BillPlan" tables of the bound DataSet, fills the plan
 * controls from the row matching the selected rate code, and writes the controls back into those
 * rows before saving. Enabling runs as a chain: DisplayBillPlanDetails fills values, then
 * IsBillPlanOpen reads an open flag according to the form mode and passes it to CheckBillPlanOpen.
 * CheckBillPlanOpen combines the final-bill check with the selected plan's type and its
 * AllowManualBudget flag. The plan combo shows plan names but its value is a plan type id, so plan
 * rows are looked up by the combo's text in dsUtils while type checks use its value. Ending a plan
 * stamps the rate and reason into the details row, sends GetXML output to EndUtilityBillPlan,
 * reloads the utility and recomputes which controls are enabled.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Common.Controllers.Utilities;
using NORDABEX.UMS.Client.Common.ViewModels.Utilities;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.CheckBox;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.GroupBox;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using RateType = NORDABEX.UMS.Client.Utils.Enumerations.RateType;

namespace NORDABEX.UMS.Client.Forms.Customer
{
    /// <summary>
    /// Provides details for a service/utility
    /// </summary>
    public partial class UtilityMaintenance : NordabexBaseEditForm, ISearch
    {
        #region Methods
        /// <summary>
        /// Fills the plan controls from the BillPlanDetails row whose RateCode equals the rate
        /// combo's trimmed text. If the rate combo is not yet created, has no selected value, has
        /// no matching row, or budget billing is off, it clears the fields through
        /// ClearBillPanDetails instead. Errors are reported in a message box and are not rethrown.
        /// </summary>
        private void DisplayBillPlanDetails()
        {
            try
            {
                // Check to see if the Billplan exist in order to populate value, 
                // if the user has selected an existing BIll Plan Rate Code
                DataTable tblBillPlanDetails = ((DataSet)DataSource).Tables["BillPlanDetails"];
                // IsBudgetBill is read from the first Utility row before the rate lookup, because
                // the populate branch below needs chkIsBudgetBill.Checked to already hold the
                // stored value. If the table is missing or empty, the checkbox keeps its current
                // state.
                DataTable tblUtils = ((DataSet)DataSource).Tables["Utility"];
                if (tblUtils != null)
                {
                    if (tblUtils.Rows.Count > 0)
                    {
                        chkIsBudgetBill.Checked = (bool)tblUtils.Rows[0]["IsBudgetBill"];
                    }
                }
                // Reading the combo before its handle exists is avoided, and in that case the
                // details are cleared.
                if (lcgRateID.NordabexCombo.Created)
                {
                    if (lcgRateID.ComboBoxSelectedValue != null)
                    {
                        // The match is on text, so a selected rate shown as "R1 " gives the filter
                        // RateCode = 'R1'. Only the first matching row is used below.
                        string strExpression = "RateCode = '" + lcgRateID.ComboBoxText.Trim() + "'";
                        DataRow[] drBillPlan = tblBillPlanDetails.Select(strExpression);
                        // Both a matching row and a checked budget bill flag are required.
                        // Otherwise the fields are cleared, which also unchecks chkIsBudgetBill.
                        if (drBillPlan.Length > 0 && chkIsBudgetBill.Checked)
                        {
                            // Setting the combo's text selects the plan by its display name, and
                            // the type checks below then read ComboBoxSelectedValue from that
                            // selection.
                            lcgBillPlanID.ComboBoxText = drBillPlan[0]["BillPlan"].ToString();
                            ltgBillPlanType.TextBoxText = drBillPlan[0]["BillPlanType"].ToString();
                            ltgBillPlanType.TextBoxEnabled = false;
                            chkManualInput.Checked = (bool)drBillPlan[0]["ManualInput"];
                            // The cast assumes the text set just above matched an item. The combo
                            // is bound with BillPlanTypeID as its value, so the selected value is
                            // a plan type, which is why it is compared with BillPlanType.
                            if ((int)lcgBillPlanID.ComboBoxSelectedValue != (int)BillPlanType.ManualFixedPlan)
                            {
                                // Any plan type other than ManualFixedPlan uses the plain input
                                // box, filled with the stored ManualUsageInput.
                                ltgManualUsageInput.Visible = true;
                                ltgManualUsage.Visible = false;
                                ltgManualUsageInput.TextBoxText = drBillPlan[0]["ManualUsageInput"].ToString();
                            }
                            else
                            {
                                ltgManualUsageInput.Visible = false;
                                ltgManualUsage.Visible = true;
                                // ManualUsage is parsed in the current culture and formatted as
                                // currency, so 125.5 shows as "$125.50" under en-US.
                                // SaveBillPlanDetails parses this text back with
                                // NumberStyles.Currency.
                                ltgManualUsage.TextBoxText = decimal.Parse(drBillPlan[0]["ManualUsage"].ToString()).ToString("c");
                            }
                            // These direct casts expect DateTime and bool values in the row, and a
                            // failing cast is reported by the general handler below.
                            ldpBillPlanStartDate.DatePickerValue = (DateTime)drBillPlan[0]["BillPlanStartDate"];
                            ldpBillPlanEndDate.DatePickerValue = (DateTime)drBillPlan[0]["BillPlanEndDate"];
                            ltgTerminationReason.TextBoxText = drBillPlan[0]["TerminationReason"].ToString();
                            chkActiveBillplan.Checked = (bool)drBillPlan[0]["IsActive"];
                            chkActiveBillplan.Enabled = false;
                            // btnEndPlan's enabled state follows the budget flag. Through
                            // btnEndPlan_EnabledChanged it also sets whether the termination
                            // reason box can be edited.
                            btnEndPlan.Enabled = chkIsBudgetBill.Checked;
                            if (chkIsBudgetBill.Checked)
                            {
                                chkIsBudgetBill.Enabled = false;
                                // An existing plan locks the group. Only the termination reason
                                // and the per-type manual usage controls are adjusted after this
                                // point.
                                grpBillPlanDetails.EnableControl(false);
                                ltgTerminationReason.TextBoxEnabled = chkIsBudgetBill.Checked;
                                // For BudgetPlan, chkManualInput can be used only when the plan
                                // row allows a manual budget, and the input box is enabled only if
                                // manual input is already checked.
                                if (lcgBillPlanID.ComboBoxSelectedValue != null && (int)lcgBillPlanID.ComboBoxSelectedValue == (int)BillPlanType.BudgetPlan)
                                {
                                    // If the BillPlan.Variable is selected, the textbox is enabled for input
                                    // when manual input is checked.
                                    bool blnAllowManual = CheckAllowManualBudget();
                                    if (blnAllowManual)
                                    {
                                        chkManualInput.Enabled = chkIsBudgetBill.Checked;
                                    }
                                    else
                                    {
                                        chkManualInput.Enabled = false;
                                    }
                                    ltgManualUsageInput.EnableControl(chkManualInput.Checked);
                                    ltgManualUsageInput.Tag = "ltgManualUsageInput";
                                    ltgManualUsage.Visible = false;
                                    ltgManualUsageInput.Visible = true;
                                }
                                else if (lcgBillPlanID.ComboBoxSelectedValue != null && (int)lcgBillPlanID.ComboBoxSelectedValue == (int)BillPlanType.LevelizedPlan)
                                {
                                    // If the BillPlan is BillPlan.Fixed, the manual usage input is disabled
                                    ltgManualUsageInput.TextBoxEnabled = false;
                                    ltgManualUsageInput.Tag = "ltgManualUsageInput";
                                    ltgManualUsage.Visible = false;
                                    ltgManualUsageInput.Visible = true;
                                }
                                else if (lcgBillPlanID.ComboBoxSelectedValue != null && (int)lcgBillPlanID.ComboBoxSelectedValue == (int)BillPlanType.ManualFixedPlan)
                                {
                                    // ManualFixedPlan shows the currency box instead, and for an
                                    // existing plan it is left editable.
                                    ltgManualUsage.Visible = true;
                                    ltgManualUsageInput.Visible = false;
                                    ltgManualUsage.TextBoxEnabled = true;
                                }
                                btnEndPlan.Enabled = chkIsBudgetBill.Checked;
                            }
                        }
                        else
                        {
                            // Reached when no details row matches the rate code or budget billing
                            // is off.
                            ClearBillPanDetails();
                        }
                    }
                    else
                    {
                        ClearBillPanDetails();
                    }
                }
                else
                {
                    ClearBillPanDetails();
                }
            }
            catch (FacadeException ex)
            {
                // FacadeException messages are shown as they are, while other exceptions are
                // turned into text by CustomMessage.Get. The same pattern repeats in the handlers
                // below.
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// given the rate, determines if the bill plan is open. if true, this allows the bill plan functionality. if not the functionality is disabled
        /// </summary>
        private void IsBillPlanOpen()
        {
            // The open flag comes from a different table in each mode. In Add mode it is read from
            // the RateDetails row matching the rate code; in Edit mode from the first Utility row.
            // In any other mode nothing changes.
            try
            {
                if (this.FormMode == (int)FWK.UI.FormMode.Add)
                {
                    DataTable tblBillPlanDetails = ((DataSet)DataSource).Tables["RateDetails"];
                    if (tblBillPlanDetails != null)
                    {
                        if (tblBillPlanDetails.Rows.Count > 0)
                        {
                            string strExpression = "RateCode = '" + lcgRateID.ComboBoxText.Trim() + "'";
                            DataRow[] drBillPlan = tblBillPlanDetails.Select(strExpression);
                            if (drBillPlan.Length > 0)
                            {
                                // The direct cast requires IsBudgetBillOpen to be stored as Int32,
                                // and any other numeric type fails the unboxing.
                                int intBillPlanOpen = (int)drBillPlan[0]["IsBudgetBillOpen"];
                                CheckBillPlanOpen(intBillPlanOpen);
                            }
                            else
                            {
                                // With no rate row in Add mode, only manual input is disabled, and
                                // chkIsBudgetBill keeps whatever enabled state it had.
                                chkManualInput.Enabled = false;
                            }
                        }
                    }
                }
                else if (this.FormMode == (int)FWK.UI.FormMode.Edit)
                {
                    DataTable tblUtilities = ((DataSet)DataSource).Tables["Utility"];
                    if (tblUtilities != null)
                    {
                        if (tblUtilities.Rows.Count > 0)
                        {
                            // In Edit mode the flag stored with the utility is used, not the one
                            // on the rate.
                            int intBillPlanOpen = (int)tblUtilities.Rows[0]["IsBudgetBillOpen"];
                            CheckBillPlanOpen(intBillPlanOpen);
                        }
                    }
                }
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Check if Budget Bill Plan is open
        /// </summary>
        /// <param name="intBillPlanOpen"></param>
        private void CheckBillPlanOpen(int intBillPlanOpen)
        {
            // A flag of 1 opens budget billing and 0 closes it. Any other value leaves every
            // control as it was.
            bool blnAllowManual = false;
            if (intBillPlanOpen == 1)
            {
                // IsFinalBillCustomer makes a remote call each time this runs. A final-billed
                // customer can never toggle budget billing.
                if (IsFinalBillCustomer()) // no further action, if the customer has received the final bill
                {
                    chkIsBudgetBill.Enabled = false;
                }
                else
                {
                    //The user can't make budget adjustment for a budget plan that was ended.
                    if (!btnEndPlan.Enabled)
                    {
                        // While End Plan is enabled, the checkbox's enabled state is left
                        // unchanged.
                        chkIsBudgetBill.Enabled = true;
                    }
                }
                // The type id is read from the BillPlan row matched by the combo's text, not from
                // the combo's value, and is 0 when nothing is selected or matched.
                int intBillPlanTypeID = GetBillPlanTypeID();
                blnAllowManual = CheckAllowManualBudget();
                // BudgetPlan is handled here only when a manual budget is allowed; a BudgetPlan
                // without that allowance leaves the controls untouched. Manual input follows the
                // budget flag, and the input box follows manual input.
                if (lcgBillPlanID.ComboBoxSelectedValue != null && intBillPlanTypeID.Equals((int)BillPlanType.BudgetPlan) && blnAllowManual)
                {
                    chkManualInput.Enabled = chkIsBudgetBill.Checked;
                    ltgManualUsageInput.TextBoxEnabled = chkManualInput.Checked;
                    ltgManualUsage.Visible = false;
                    ltgManualUsageInput.Visible = true;
                }
                else if (lcgBillPlanID.ComboBoxSelectedValue != null && intBillPlanTypeID.Equals((int)BillPlanType.LevelizedPlan))
                {
                    // Levelized plans force manual input off and lock the input box, whatever
                    // AllowManualBudget says.
                    chkManualInput.Checked = false;
                    chkManualInput.Enabled = false;
                    ltgManualUsage.Visible = false;
                    ltgManualUsageInput.Visible = true;
                    ltgManualUsageInput.TextBoxEnabled = false;
                }
                else if (lcgBillPlanID.ComboBoxSelectedValue != null && intBillPlanTypeID.Equals((int)BillPlanType.ManualFixedPlan) && blnAllowManual)
                {
                    ltgManualUsage.Visible = true;
                    ltgManualUsageInput.Visible = false;
                    // Here the currency box is shown but kept read-only, whereas
                    // DisplayBillPlanDetails enables it for an existing plan.
                    ltgManualUsage.TextBoxEnabled = false;
                }
            }
            else if (intBillPlanOpen == 0)
            {
                btnEndPlan.Enabled = false;
                chkIsBudgetBill.Enabled = false;
                grpBillPlanDetails.EnableControl(false);
            }
        }
        /// <summary>
        /// given the location and customerid, has the final bill been generated.
        /// </summary>
        /// <returns></returns>
        private bool IsFinalBillCustomer()
        {
            // Any row returned by ListCustomerLocationStatus for intCustomerID and intLocationID
            // counts as a final bill. A null or empty table gives false, and so does a failed call
            // once its error has been shown.
            bool blnIsFinalBill = false;
            try
            {
                //Return if the edit selected customer has received a final bill
                DataTable dtb = RemoteObjects.Invoke<ICustomerUtils, DataTable>((objUtils) =>
                {
                    return objUtils.ListCustomerLocationStatus
                        (intCustomerID, intLocationID);
                });
                if (dtb != null)
                {
                    if (dtb.Rows.Count > 0)
                    {
                        blnIsFinalBill = true;
                    }
                }
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return blnIsFinalBill;
        }
        /// <summary>
        /// clear the bill plan details fields
        /// </summary>
        private void ClearBillPanDetails()
        {
            // Resets the panel to defaults: unchecked flags, "0" usage text, today's dates, no
            // selected plan, and every input disabled.
            chkIsBudgetBill.Checked = false;
            ltgBillPlanType.TextBoxText = "";
            ltgManualUsageInput.TextBoxText = "0";
            ltgTerminationReason.TextBoxText = "";
            chkActiveBillplan.Checked = false;
            chkActiveBillplan.Enabled = false;
            // Validation is switched off before the dates are reset, so cleared dates are not
            // checked. chkIsBudgetBill_CheckedChanged turns it back on when budget billing is
            // checked.
            ldpBillPlanEndDate.CausesValidation = false;
            ldpBillPlanStartDate.CausesValidation = false;
            ldpBillPlanEndDate.DatePickerValue = DateTime.Now;
            ldpBillPlanStartDate.DatePickerValue = DateTime.Now;
            ltgBillPlanType.TextBoxEnabled = false;
            grpBillPlanDetails.EnableControl(false);
            // Index -1 deselects the plan, so the next display or save starts with no plan chosen.
            lcgBillPlanID.ComboBoxSelectedIndex = -1;
            chkManualInput.Checked = false;
            ltgManualUsageInput.TextBoxEnabled = false;
            ltgTerminationReason.TextBoxEnabled = false;
            btnEndPlan.Enabled = false;
            ltgManualUsage.TextBoxEnabled = false;
            ltgManualUsage.TextBoxText = "0";
        }

        /// <summary>
        /// Returns true only for the six rate types listed as budget rate types. A value that
        /// Convert.ToInt32 cannot convert, such as DBNull, is reported and returns false.
        /// </summary>
        private bool BillPlanRateType(object value)
        {
            bool retVal = false;
            try
            {
                int intRateTypeID = System.Convert.ToInt32(value);
                // An integer with no matching RateType member still converts and falls through to
                // default, which returns false.
                RateType rateType = (RateType)(Enum.ToObject(typeof(RateType), intRateTypeID));
                switch (rateType)
                {
                    //budget rate types
                    case RateType.CommercialConsumption:
                    case RateType.IrrigationConsumption:
                    case RateType.IndustrialConsumption:
                    case RateType.IrrigationGrouped:
                    case RateType.CommercialGrouped:
                    case RateType.TD_Commercial_GroupedRate:
                        retVal = true;
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return retVal;
        }
        /// <summary>
        /// Saves the bill plan details tot he datasourec to be persisted when saving
        /// </summary>
        private void SaveBillPlanDetails()
        {
            // IsBudgetBill is written to the Utility row on every call. The details row is filled
            // only when budget billing is checked, the details table exists and
            // IsConsumpationRate() holds; otherwise the details table is emptied.
            DataTable tblBillPlanDetails = ((DataSet)DataSource).Tables["BillPlanDetails"];
            DataTable tblUtilities = ((DataSet)DataSource).Tables["Utility"];
            if (tblUtilities != null)
            {
                if (tblUtilities.Rows.Count > 0)
                {
                    tblUtilities.Rows[0].BeginEdit();
                    tblUtilities.Rows[0]["IsBudgetBill"] = chkIsBudgetBill.Checked;
                    tblUtilities.Rows[0].EndEdit();
                }
            }
            if (chkIsBudgetBill.Checked && tblBillPlanDetails != null && IsConsumpationRate())
            {
                // At least one details row is required here, and only the first row is written.
                tblBillPlanDetails.Rows[0].BeginEdit();
                // The plan id is found by the combo's text, while the branch below tests the
                // combo's value as a plan type.
                tblBillPlanDetails.Rows[0]["BillPlanID"] = GetBillPlanID();
                tblBillPlanDetails.Rows[0]["ManualInput"] = chkManualInput.Checked;
                // A selected plan is required, because the value is unboxed to int without a null
                // check.
                if ((int)lcgBillPlanID.ComboBoxSelectedValue == (int)BillPlanType.ManualFixedPlan)
                {
                    if (ltgManualUsage.TextBoxText.Trim().Length > 0)
                    {
                        NumberFormatInfo provider = CultureInfo.CurrentCulture.NumberFormat;
                        // Under en-US, "$1,250.00" parses to 1250.00 and is stored as the string
                        // "1250.00". An empty box stores 0 instead.
                        decimal value = decimal.Parse(ltgManualUsage.TextBoxText, NumberStyles.Currency, provider);
                        tblBillPlanDetails.Rows[0]["ManualUsageInput"] = value.ToString();
                    }
                    else
                    {
                        tblBillPlanDetails.Rows[0]["ManualUsageInput"] = 0;
                    }
                }
                else
                {
                    if (ltgManualUsageInput.TextBoxText.Trim().Length > 0)
                    {
                        // For other plan types the trimmed text is stored as typed.
                        tblBillPlanDetails.Rows[0]["ManualUsageInput"] = ltgManualUsageInput.TextBoxText.Trim();
                    }
                    else
                    {
                        tblBillPlanDetails.Rows[0]["ManualUsageInput"] = 0;
                    }
                }
                tblBillPlanDetails.Rows[0]["BillPlanStartDate"] = ldpBillPlanStartDate.DatePickerValue;
                tblBillPlanDetails.Rows[0]["BillPlanEndDate"] = ldpBillPlanEndDate.DatePickerValue;
                tblBillPlanDetails.Rows[0]["IsActive"] = chkIsActive.Checked;
                // The reason is blanked on a normal save and is written only by btnEndPlan_Click.
                tblBillPlanDetails.Rows[0]["TerminationReason"] = "";
                tblBillPlanDetails.Rows[0]["UserAltered"] = NORDABEXInit.UserIDNo;
                if (this.FormMode == (int)FWK.UI.FormMode.Add)
                {
                    // DateAltered is stamped only in Add mode, so an edited row keeps its existing
                    // value.
                    tblBillPlanDetails.Rows[0]["DateAltered"] = DateTime.Now;
                }
                tblBillPlanDetails.Rows[0].EndEdit();
            }
            else
            {
                if (tblBillPlanDetails != null && tblBillPlanDetails.Rows.Count > 0)
                {
                    // Removes every row, so no plan details remain with the utility.
                    tblBillPlanDetails.Clear();
                }
            }
        }
        /// <summary>
        /// Get the bill plan id based on the selected bill plan
        /// </summary>
        /// <returns></returns>
        private int GetBillPlanID()
        {
            // The BillPlan row is matched by its display name, because the combo's value holds the
            // plan type id rather than the plan id. Returns 0 when nothing is selected or matched.
            int intBillPlanID = 0;
            DataTable tblBillPlan = dsUtils.Tables["BillPlan"];
            if (lcgBillPlanID.ComboBoxSelectedValue != null)
            {
                DataRow[] dr = tblBillPlan.Select("BillPlan = '" + lcgBillPlanID.ComboBoxText.Trim() + "'");
                if (dr.Length > 0)
                {
                    intBillPlanID = (int)dr[0]["BillPlanID"];
                }
            }
            return intBillPlanID;
        }
        /// <summary>
        /// Get the bill plan type id of the selected bill plan
        /// </summary>
        /// <returns></returns>
        private int GetBillPlanTypeID()
        {
            int intBillPlanTypeID = 0;
            DataRow[] dr = SelectedBillPlanRows();
            if (dr.Length > 0)
            {
                // Convert.ToInt32 accepts any numeric column type, unlike the direct unboxing
                // casts used elsewhere.
                intBillPlanTypeID = Convert.ToInt32(dr[0]["BillPlanTypeID"]);
            }
            return intBillPlanTypeID;
        }
        /// <summary>
        /// Whether the selected bill plan allows a manual budget
        /// </summary>
        /// <returns></returns>
        private bool CheckAllowManualBudget()
        {
            // Returns false when no plan is selected or no row matches. Otherwise it uses the
            // first matching row's AllowManualBudget.
            DataRow[] dr = SelectedBillPlanRows();
            return dr.Length > 0 && Convert.ToBoolean(dr[0]["AllowManualBudget"]);
        }
        /// <summary>
        /// Shared lookup for GetBillPlanTypeID and CheckAllowManualBudget. It returns an empty
        /// array when nothing is selected, so callers only need to check Length. Two plans with the
        /// same trimmed name would both match, and only the first is used.
        /// </summary>
        private DataRow[] SelectedBillPlanRows()
        {
            DataTable tblBillPlan = dsUtils.Tables["BillPlan"];
            if (lcgBillPlanID.ComboBoxSelectedValue == null)
            {
                return new DataRow[0];
            }
            return tblBillPlan.Select("BillPlan = '" + lcgBillPlanID.ComboBoxText.Trim() + "'");
        }
        #endregion

        # region Events
        private void chkIsBudgetBill_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // A change marks the form dirty only while the created checkbox has focus. When
                // Checked is set from code while focus is elsewhere, the enabling logic below
                // still runs but the form is not marked changed.
                if (chkIsBudgetBill.Created)
                {
                    if (chkIsBudgetBill.Focused)
                    {
                        blnIsChanged = true;
                    }
                }
                if (chkIsBudgetBill.CheckState == CheckState.Checked)
                {
                    // After the binding is removed, the combo's selection no longer follows or
                    // updates a bound column. SaveBillPlanDetails writes the plan id itself.
                    Binding item = this.lcgBillPlanID.NordabexCombo.DataBindings["SelectedValue"];
                    if (item != null)
                        this.lcgBillPlanID.NordabexCombo.DataBindings.Remove(item);
                    grpBillPlanDetails.EnableControl(chkIsBudgetBill.Checked);
                    // A selected plan other than BudgetPlan locks manual input, and for plans that
                    // are not ManualFixedPlan it also forces manual input on. With no selection or
                    // with BudgetPlan, manual input stays enabled.
                    if (lcgBillPlanID.ComboBoxSelectedValue != null && (int)lcgBillPlanID.ComboBoxSelectedValue != (int)BillPlanType.BudgetPlan)
                    {
                        chkManualInput.Enabled = false;
                        if ((int)lcgBillPlanID.ComboBoxSelectedValue != (int)BillPlanType.ManualFixedPlan)
                        {
                            chkManualInput.Checked = true;
                        }
                    }
                    else
                    {
                        chkManualInput.Enabled = true;
                    }
                    if (chkIsBudgetBill.Checked && dsUtils != null)
                    {
                        ltgBillPlanType.EnableControl(false);
                        ltgManualUsage.EnableControl(chkManualInput.Checked);
                        ltgManualUsageInput.EnableControl(chkManualInput.Checked);
                        // The termination reason can be edited only while End Plan is enabled.
                        ltgTerminationReason.EnableControl(btnEndPlan.Enabled);
                    }
                    // A newly checked budget bill is shown as active, and that flag cannot be
                    // edited.
                    chkActiveBillplan.Checked = true;
                    chkActiveBillplan.Enabled = false;
                }
                else
                {
                    // The Indeterminate state falls through without any change.
                    if (chkIsBudgetBill.CheckState == CheckState.Unchecked)
                    {
                        ClearBillPanDetails();
                    }
                }
                lcgBillPlanID.LabelWidth = 10;
                // The plan combo and both dates are mandatory and validated only while budget
                // billing is checked.
                lcgBillPlanID.IsMandatory = chkIsBudgetBill.Checked;
                lcgBillPlanID.CausesValidation = chkIsBudgetBill.Checked;
                ldpBillPlanEndDate.CausesValidation = chkIsBudgetBill.Checked;
                ldpBillPlanStartDate.CausesValidation = chkIsBudgetBill.Checked;

                // Runs on every change of the flag, whether it was checked or unchecked.
                CalculateSettlementMonth();
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void chkManualInput_CheckedChanged(object sender, EventArgs e)
        {
            if (chkManualInput.Created)
            {
                if (chkManualInput.Focused)
                {
                    blnIsChanged = true;
                }
            }
            // Checking manual input makes the active usage box mandatory with a DataTypeCheck
            // comparison. Unchecking relaxes that rule and empties the box. ManualFixedPlan uses
            // ltgManualUsage; any other plan, or no selection, uses ltgManualUsageInput.
            if (chkManualInput.Checked)
            {
                if (lcgBillPlanID.ComboBoxSelectedValue != null && (int)lcgBillPlanID.ComboBoxSelectedValue == (int)BillPlanType.ManualFixedPlan)
                {
                    ltgManualUsage.IsMandatory = true;
                    ltgManualUsage.compareValidation = true;
                    ltgManualUsage.ValueToCompare = "0";
                    ltgManualUsage.Operator = ValidationCompareOperator.DataTypeCheck;
                }
                else
                {
                    ltgManualUsageInput.IsMandatory = true;
                    ltgManualUsageInput.compareValidation = true;
                    ltgManualUsageInput.ValueToCompare = "0";
                    ltgManualUsageInput.Operator = ValidationCompareOperator.DataTypeCheck;
                }
            }
            else
            {
                if (lcgBillPlanID.ComboBoxSelectedValue != null && (int)lcgBillPlanID.ComboBoxSelectedValue == (int)BillPlanType.ManualFixedPlan)
                {
                    ltgManualUsage.IsMandatory = false;
                    ltgManualUsage.compareValidation = false;
                    ltgManualUsage.ValueToCompare = "0";
                    ltgManualUsage.Operator = ValidationCompareOperator.EqualTo;

                    ltgManualUsage.TextBoxText = "";
                }
                else
                {
                    ltgManualUsageInput.IsMandatory = false;
                    ltgManualUsageInput.compareValidation = false;
                    ltgManualUsageInput.ValueToCompare = "0";
                    ltgManualUsageInput.Operator = ValidationCompareOperator.EqualTo;

                    ltgManualUsageInput.TextBoxText = "";
                }
            }
            // Only ltgManualUsageInput's enabled state follows the checkbox here. ltgManualUsage
            // keeps whatever state was set elsewhere.
            ltgManualUsageInput.EnableControl(chkManualInput.Checked);
        }
        /// <summary>
        /// Filter the bill plan list with active bill plans
        /// </summary>
        private void FilterActiveBillPlan()
        {
            // Acts only while End Plan is disabled. The filter is set on the table's DefaultView,
            // so every control bound to that view sees only active plans. The rebind uses BillPlan
            // as the text and BillPlanTypeID as the value.
            if (!btnEndPlan.Enabled)
            {
                DataTable tblBillPlans = ((DataSet)DataSource).Tables["BillPlan"];
                string strActiveFilter = "IsActive = 'true'";
                tblBillPlans.DefaultView.RowFilter = strActiveFilter;
                this.lcgBillPlanID.Bind(tblBillPlans, "BillPlan", "BillPlanTypeID");
            }
        }
        private void btnEndPlan_Click(object sender, EventArgs e)
        {
            int intRateID = 0;
            try
            {
                ClearError(ltgTerminationReason);
                // A reason is required only when its box is enabled. An empty reason sets a field
                // error, moves focus to the box and stops before the confirmation.
                if (ltgTerminationReason.TextBoxText.Trim().Length == 0)
                {
                    if (ltgTerminationReason.TextBoxEnabled)
                    {
                        CompareValidation objCompareVal = new CompareValidation();

                        var message = ResourceHolder.GetMessage("100");
                        // Message "100" is turned into the field's error text by GetValidMessage,
                        // using the field's label.
                        message = objCompareVal.GetValidMessage(message, ctrlPlaceHolder1, ltgTerminationReason.LabelText);

                        SetError(ltgTerminationReason, message);
                        ltgTerminationReason.Focus();
                        return;
                    }
                }
                ClearError(ltgTerminationReason);
                string strMsg = Globalization.GetMessage(ClientExceptionName.ENDUTILPLANBILLING);
                // Nothing is written or sent until the user answers Yes.
                if (MessageBox.Show(this, strMsg, Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    DataTable tblBillPlanDetails = ((DataSet)DataSource).Tables["BillPlanDetails"];
                    if (lcgRateID.ComboBoxSelectedValue != null)
                        intRateID = (int)lcgRateID.ComboBoxSelectedValue;
                    if (tblBillPlanDetails != null)
                    {
                        if (tblBillPlanDetails.Rows.Count > 0)
                        {
                            // The RateID column is added if missing so the first row can carry the
                            // rate id, which is 0 when no rate is selected.
                            if (!tblBillPlanDetails.Columns.Contains("RateID"))
                            {
                                tblBillPlanDetails.Columns.Add("RateID", typeof(int));
                            }
                            tblBillPlanDetails.Rows[0].BeginEdit();
                            tblBillPlanDetails.Rows[0]["RateID"] = intRateID;
                            tblBillPlanDetails.Rows[0]["TerminationReason"] = ltgTerminationReason.TextBoxText.Trim();
                            tblBillPlanDetails.Rows[0].EndEdit();
                        }
                    }
                    // The details row is edited before GetXML is called and its result sent to
                    // EndUtilityBillPlan.
                    string strXml = GetXML();
                    RemoteObjects.Invoke<ICustomer>((objCustomer) =>
                    {
                        objCustomer.EndUtilityBillPlan(strXml);
                    });
                    // The order matters. Disabling End Plan first lets FilterActiveBillPlan rebind
                    // the plan list, because it acts only when the button is disabled, and also
                    // locks the reason box through btnEndPlan_EnabledChanged. The reload and the
                    // status resets follow.
                    btnEndPlan.Enabled = false;
                    PopulateUtility(intUtilityID);
                    Controller.Refresh();
                    FilterActiveBillPlan();
                    ResetFormStatus();
                    blnIsChanged = false;
                    // RateTypeID is taken from the rate combo's current row in its
                    // CurrencyManager. A budget rate type recalculates the settlement month and
                    // openness, while any other rate type, or an empty rate list, disables budget
                    // billing and clears the panel.
                    CurrencyManager bindMgr = (CurrencyManager)lcgRateID.NordabexCombo.BindingContext[lcgRateID.ComboBoxDataSource];
                    if (bindMgr != null && bindMgr.Count > 0)
                    {
                        tblBillPlanDetails = ((DataSet)DataSource).Tables["BillPlanDetails"];
                        bool blnIsBudgetPlan = BillPlanRateType(((DataRowView)bindMgr.Current).Row["RateTypeID"]);
                        if (blnIsBudgetPlan)
                        {
                            //Check whether the Bill Plan is active or not and enable or disable the check box.
                            CalculateSettlementMonth();
                            IsBillPlanOpen();
                        }
                        else if (!blnIsBudgetPlan)
                        {
                            chkIsBudgetBill.Enabled = false;
                            ClearBillPanDetails();
                            grpBillPlanDetails.EnableControl(false);
                        }
                    }
                    else
                    {
                        chkIsBudgetBill.Enabled = false;
                        ClearBillPanDetails();
                        grpBillPlanDetails.EnableControl(false);
                    }
                }

            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void ltgTerminationReason_TextBoxTextChanged()
        {
            // Only typing into the focused, created box marks the form changed.
            if (ltgTerminationReason.NordabexTextBox.Created)
            {
                if (ltgTerminationReason.NordabexTextBox.Focused)
                {
                    blnIsChanged = true;
                }
            }
        }

        private void ltgManualUsageInput_TextBoxTextChanged()
        {
            // One handler serves both usage boxes. For a selected plan other than ManualFixedPlan,
            // focus on ltgManualUsageInput counts; for ManualFixedPlan or no selection, focus on
            // ltgManualUsage counts.
            if (lcgBillPlanID.ComboBoxSelectedValue != null && (int)lcgBillPlanID.ComboBoxSelectedValue != (int)BillPlanType.ManualFixedPlan)
            {
                if (ltgManualUsageInput.NordabexTextBox.Created)
                {
                    if (ltgManualUsageInput.NordabexTextBox.Focused)
                    {
                        blnIsChanged = true;
                    }
                }
            }
            else
            {
                if (ltgManualUsage.NordabexTextBox.Created)
                {
                    if (ltgManualUsage.NordabexTextBox.Focused)
                    {
                        blnIsChanged = true;
                    }
                }
            }
        }

        private void chkOverrideBillDates_CheckedChanged(object sender, EventArgs e)
        {
            // Both override combos are shown and enabled together, but only the prime service
            // combo becomes mandatory.
            if (chkOverrideBillDates.Checked)
            {
                lcgPrimeServiceID.Visible = true;
                lcgBillDateID.Visible = true;
                lcgPrimeServiceID.Enabled = true;
                lcgBillDateID.Enabled = true;
                lcgPrimeServiceID.IsMandatory = true;
            }
            else
            {
                lcgPrimeServiceID.Visible = false;
                lcgBillDateID.Visible = false;
                lcgPrimeServiceID.Enabled = false;
                lcgBillDateID.Enabled = false;
                lcgPrimeServiceID.IsMandatory = false;
            }
        }

        private void ldpBillPlanStartDate_DatePickerValueChanged(object sender, EventArgs e)
        {
            // Unlike the other handlers, this has no focus check. Any value change raised after
            // the picker is created marks the form changed, including dates set from code.
            if (ldpBillPlanStartDate.NordabexDatePicker.Created)
            {
                blnIsChanged = true;
            }
        }

        private void ldpBillPlanEndDate_DatePickerValueChanged(object sender, EventArgs e)
        {
            if (ldpBillPlanEndDate.NordabexDatePicker.Created)
            {
                blnIsChanged = true;
            }
        }

        private void btnEndPlan_EnabledChanged(object sender, EventArgs e)
        {
            // Keeps the termination reason box editable exactly when End Plan is enabled, so every
            // assignment to btnEndPlan.Enabled also toggles that box.
            if (btnEndPlan.Enabled)
            {
                ltgTerminationReason.TextBoxEnabled = true;
            }
            else
            {
                ltgTerminationReason.TextBoxEnabled = false;
            }
        }
        # endregion
    }
}
