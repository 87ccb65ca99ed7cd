/*
 * Keeps the owner tab's county list, no-payments checkbox and payment method choice consistent
 * with each other. A state change refilters the shared county table, and when the loaded address
 * table has a row for the chosen address type and state, it reselects that row's county.
 * SetPreviousNoPay stores the saved no-payments flag and pay method. The checkbox handler and
 * CheckOnrAllowedAutopay compare against these values and fall back to them. The payment checks
 * fetch the customer's disallowed methods and the selected method's details remotely, warn with
 * message boxes, and push the combo back to -1 or to the saved method.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Common;

namespace NORDABEX.UMS.Client.Controls.Customer.ControlPanel;

public partial class OwnerControl : ControlPanelUserControlBase
{
    /// <summary>
    /// Rebinds the county combo for the newly chosen state, and the filter always keeps the
    /// CountyID -1 row so the combo has a placeholder to select. Example: state 12 with an address
    /// row of the selected type, state 12 and CountyID 40 gives the filter "StateID = 12 OR
    /// CountyID = -1" and selects 40. With no such row, or with a CountyID of 0 or less, it selects
    /// -1 instead.
    /// </summary>
    private void lcgOnrStateID_ComboBoxSelectedValueChanged()
    {
        NotifyStateChange();
        var allowedStates = default(DataTable);
        if (drOnrAddress is not null && drOnrAddress.Table is not null)
        {
            allowedStates = drOnrAddress.Table;
        }

        // Without a loaded address table there is no row to preselect from, so the county always
        // resets to the placeholder.
        if (allowedStates is null)
        {
            if (lcgOnrStateID.ComboBoxSelectedValue is not null)
            {
                dtbOwnerCounty.DefaultView.RowFilter = "StateID = " + lcgOnrStateID.ComboBoxSelectedValue + " OR CountyID = -1";
            }
            else
            {
                dtbOwnerCounty.DefaultView.RowFilter = "CountyID = -1";
            }

            dtbOwnerCounty.DefaultView.Sort = "CountyAbv ASC";
            lcgOnrCountyID.Bind(dtbOwnerCounty, "CountyAbv", "CountyID", "CountyName");
            lcgOnrCountyID.ComboBoxSelectedValue = -1;
        }
        else
        {
            var initialCountyId = -1;
            if (lcgOnrStateID.ComboBoxSelectedValue is not null)
            {
                var matchingAddressTypeAndState = default(DataRow);
                // The casts unbox the combo values, so both must hold int values; a null address
                // type leaves no match and takes the placeholder path below.
                if (lcgOnrAdrsTypeID.ComboBoxSelectedValue is not null)
                {
                    matchingAddressTypeAndState = allowedStates.Rows.Cast<DataRow>()
                        .FirstOrDefault(o => o.GetValue<int>("AdrsTypeID") == (int)lcgOnrAdrsTypeID.ComboBoxSelectedValue
                            && o.GetValue<int>("StateID") == (int)lcgOnrStateID.ComboBoxSelectedValue);
                }

                if (matchingAddressTypeAndState is null)
                {
                    dtbOwnerCounty.DefaultView.RowFilter = "StateID = " + lcgOnrStateID.ComboBoxSelectedValue + " OR CountyID = -1";
                    dtbOwnerCounty.DefaultView.Sort = "CountyAbv ASC";
                    lcgOnrCountyID.Bind(dtbOwnerCounty, "CountyAbv", "CountyID", "CountyName");
                    lcgOnrCountyID.ComboBoxSelectedValue = -1;
                    return;
                }

                initialCountyId = matchingAddressTypeAndState.GetValue<int>("CountyID");
                if (initialCountyId <= 0)
                {
                    dtbOwnerCounty.DefaultView.RowFilter = "StateID = " + lcgOnrStateID.ComboBoxSelectedValue + " OR CountyID = -1";
                    dtbOwnerCounty.DefaultView.Sort = "CountyAbv ASC";
                    lcgOnrCountyID.Bind(dtbOwnerCounty, "CountyAbv", "CountyID", "CountyName");
                    lcgOnrCountyID.ComboBoxSelectedValue = -1;
                    return;
                }
            }

            // Reached with a positive initialCountyId, or with no state selected; in the second
            // case the existing row filter is kept and -1 is selected.
            if (lcgOnrStateID.ComboBoxSelectedValue is not null)
            {
                // Selection is cleared before the filter changes, then set to initialCountyId once
                // the list is rebound.
                lcgOnrCountyID.ComboBoxSelectedValue = -1;
                dtbOwnerCounty.DefaultView.RowFilter = "StateID = " + lcgOnrStateID.ComboBoxSelectedValue + " OR CountyID = -1";
                dtbOwnerCounty.DefaultView.Sort = "CountyAbv ASC";
            }
            lcgOnrCountyID.ComboBoxDataSource = dtbOwnerCounty;
            lcgOnrCountyID.Bind(dtbOwnerCounty, "CountyAbv", "CountyID", "CountyName");
            lcgOnrCountyID.ComboBoxSelectedValue = initialCountyId;
        }
    }

    /// <summary>
    /// Must be called with the saved customer row before the handlers below compare against these
    /// fields; a null PayMethodID is stored as 0, while NoPayments is read as a non-nullable bool.
    /// </summary>
    internal void SetPreviousNoPay(DataRow customerInfo)
    {
        _noPayments = customerInfo.Field<bool>("NoPayments");
        _payMethodID = customerInfo.IsNull("PayMethodID") ? 0 : customerInfo.Field<int>("PayMethodID");
    }

    private void chkOnrNoPayments_CheckedChanged(object sender, EventArgs e)
    {
        var payMethod = Convert.ToInt32(lcgOnrPayMethodID.ComboBoxSelectedValue);

        // Convert.ToInt32 turns a null selection into 0. The pay method is cleared only when the
        // box becomes checked while the saved flag was unchecked and a method above 0 is selected;
        // unchecking leaves it alone.
        if (chkOnrNoPayments.Checked != _noPayments && chkOnrNoPayments.Checked && Convert.ToInt32(lcgOnrPayMethodID.ComboBoxSelectedValue) > 0)
        {
            lcgOnrPayMethodID.ComboBoxSelectedValue = -1;
        }
    }

    /// <summary>
    /// Returns whether the chosen pay method may be saved, and on refusal puts the combo back to
    /// the saved method. Example: saved method 5, the user picks 7, whose core type is credit card
    /// and is in the customer's disallowed list; the warning shows, the combo returns to 5 and
    /// false is returned.
    /// </summary>
    private bool CheckOnrAllowedAutopay()
    {
        var allowSave = true;
        var SelectedPaymentMethodID = Convert.ToInt32(lcgOnrPayMethodID.ComboBoxSelectedValue);
        // Check for selected payment method; if it's changed, and noPayment is checked, never allow to save
        // Check if you are selecting a pay method other than No Payment
        if (SelectedPaymentMethodID > 0 && SelectedPaymentMethodID != _payMethodID)
        {
            var disallowedPaymentMethods = GetDisallowedPaymentMethods();
            var paymentMethod = RemoteObjects.Invoke<ICommonUtils, PaymentMethod>(c => c.GetPayMethod(SelectedPaymentMethodID));
            if (chkOnrNoPayments.Checked)
            {
                NoPaymentMessage();
                allowSave = false;
            }

            // Only bank draft and credit card methods are checked against the disallowed list, and
            // only if the no-payments check has not already refused.
            if ((paymentMethod.CorePayMethod == CorePayMethod.BankDraft || paymentMethod.CorePayMethod == CorePayMethod.CreditCard) && allowSave)
            {
                var dmps = disallowedPaymentMethods.Any(p => p.CorePayMethodID == (int)paymentMethod.CorePayMethod);
                if (dmps)
                {
                    DisallowedPayMethodMessage();
                    allowSave = false;
                }
            }
        }
        else
        {
            // Reached for 0, negative or unchanged selections, but only 0 can be refused here. The
            // refusal happens silently, with no message, when no-payments is checked or the
            // disallowed list holds core ID 9 or 2; -1 or an unchanged method passes.
            var disallowedPaymentMethods = GetDisallowedPaymentMethods();
            var paymentMethod = default(PaymentMethod);

            // Check if you are setting pay method to none
            if (SelectedPaymentMethodID == 0)
            {
                //If you are setting the Pay Method to None
                // And No Payments is already checked
                //  OR there are disallowed pay methods 
                if (chkOnrNoPayments.Checked || (disallowedPaymentMethods.Any(d => d.CorePayMethodID == 9) || disallowedPaymentMethods.Any(c => c.CorePayMethodID == 2)))
                {
                    allowSave = false;
                }
            }
        }

        if (!allowSave)
        {
            lcgOnrPayMethodID.ComboBoxSelectedValue = _payMethodID;
        }
        return allowSave;
    }

    private void NoPaymentMessage()
    {
        MessageBox.Show(this, ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.ONR_NO_PAYMENT_CHECKED), ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.ONR_MULTIPLE_PAY_METHODS_WARNING), MessageBoxButtons.OK, MessageBoxIcon.Warning);
    }

    private void DisallowedPayMethodMessage()
    {
        MessageBox.Show(this, ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.PAYMENT_METHOD_NOT_ACCEPTED), ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.ONR_DISALLOWED_PAY_METHOD_WARNING), MessageBoxButtons.OK, MessageBoxIcon.Warning);
    }

    /// <summary>
    /// Resets the pay method selection to -1 when the selected method's core type appears in the
    /// given disallowed list; nothing happens when no method above 0 is selected.
    /// </summary>
    private void disallowedSaved(IWin32Window owner, int ownerID, ModelCollection<DisallowedPaymentMethod> disallowedPaymentMethods)
    {
        if (Convert.ToInt32(lcgOnrPayMethodID.ComboBoxSelectedValue) > 0)
        {
            var SelectedPaymentMethodID = Convert.ToInt32(lcgOnrPayMethodID.ComboBoxSelectedValue);
            var paymentMethod = RemoteObjects.Invoke<ICommonUtils, PaymentMethod>(c => c.GetPayMethod(SelectedPaymentMethodID));
            var disallowedAccount = disallowedPaymentMethods.Any(p => p.CorePayMethodID == (int)paymentMethod.CorePayMethod) ? paymentMethod : null;
            if (disallowedAccount is not null)
            {
                lcgOnrPayMethodID.ComboBoxSelectedValue = -1;
            }
        }
    }

    /// <summary>
    /// Each call makes a fresh remote request for the current CustomerID, so every run of
    /// CheckOnrAllowedAutopay queries the server again.
    /// </summary>
    private ModelCollection<DisallowedPaymentMethod> GetDisallowedPaymentMethods() => RemoteObjects.Invoke<ICommonUtils, ModelCollection<DisallowedPaymentMethod>>(c => c.GetCustomerDisallowedPaymentMethods(CustomerID));
}
