/*
 * Decides which personal-identity fields are shown and editable from a permission level and the
 * selected customer type, and checks the autopay method against the no-payments option and a
 * per-customer list of disallowed payment methods. SetPreviousNoPay caches the stored no-payments
 * flag and pay method. CheckAllowedAutopay and the no-payments checkbox handler compare against
 * those cached values, so only a change triggers a check or clears the dropdown. Payment-method
 * details and the disallowed list come from remote service calls made on the calling thread.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.CheckBox;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.Shared.Models.Common;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using NORDABEX.UMS.Interfaces;
using CustomerType = NORDABEX.UMS.Client.Utils.Enumerations.CustomerType;

namespace NORDABEX.UMS.Client.Controls.Customer.ControlPanel
{

    public partial class CustomerControl : ControlPanelUserControlBase
    {
        #region Methods

        /// <summary>
        /// All five fields start hidden and disabled, then permission 29 (or admin) reopens them.
        /// Read or above shows SSN, DOB and DL fields for an Individual, or the tax number for any
        /// other non-null type. Write or above enables them. For example, a non-admin with Read
        /// only on a business customer sees the tax number, but it stays disabled.
        /// </summary>
        public void GetPersonalInfoPermissions()
        {
            try
            {
                // Default rendering for DL, SSN & DOB
                this.ltgPersonDLNoString.EnableControl(false);
                this.ltgPersonDLNoString.Visible = false;

                this.lcgPersonDLStateID.EnableControl(false);
                this.lcgPersonDLStateID.Visible = false;

                this.ltgPersonSSNString.EnableControl(false);
                this.ltgPersonSSNString.Visible = false;

                this.ldpPersonDOB.EnableControl(false);
                this.ldpPersonDOB.Visible = false;

                this.ltgBusinessTaxNoString.EnableControl(false);
                this.ltgBusinessTaxNoString.Visible = false;

                int iPersonalInfoAccessLevel = AccessManager.GetPermission(29);
                if ((iPersonalInfoAccessLevel >= (int)NORDABEX.UMS.FWK.UI.AccessPermission.Read) || NORDABEX.UMS.Client.Common.NORDABEXInit.IsAdmin)
                {
                    //Customer Type is Individual
                    if (Convert.ToInt16(this.lcgCustomerTypeID.ComboBoxSelectedValue) == (int)CustomerType.Individual)
                    {

                        this.ltgPersonSSNString.Visible = true;

                        this.ldpPersonDOB.Visible = true;

                        this.ltgPersonDLNoString.Visible = true;
                        this.lcgPersonDLStateID.Visible = true;
                    }
                    //Customer Type is Business
                    if (null != this.lcgCustomerTypeID.ComboBoxSelectedValue && Convert.ToInt16(this.lcgCustomerTypeID.ComboBoxSelectedValue) != (int)CustomerType.Individual)
                    {
                        this.ltgBusinessTaxNoString.Visible = true;
                    }
                }
                // Enabling does not touch visibility, so a field enabled here stays hidden if the
                // type checks above left it hidden.
                if ((iPersonalInfoAccessLevel >= (int)NORDABEX.UMS.FWK.UI.AccessPermission.Write) || NORDABEX.UMS.Client.Common.NORDABEXInit.IsAdmin)
                {
                    this.ltgPersonDLNoString.EnableControl(true);
                    this.lcgPersonDLStateID.EnableControl(true);
                    this.ltgPersonSSNString.EnableControl(true);
                    this.ldpPersonDOB.EnableControl(true);

                    if (null != this.lcgCustomerTypeID.ComboBoxSelectedValue && Convert.ToInt16(this.lcgCustomerTypeID.ComboBoxSelectedValue) != (int)CustomerType.Individual)
                    {
                        this.ltgBusinessTaxNoString.EnableControl(true);
                    }
                }

            }
            catch (Exception ex)
            {
                // A failure in the permission lookup or the type conversion only shows an error
                // box, and fields hidden at the top stay hidden.
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.Debug), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Check if user has associations in UMS 
        /// </summary>
        /// <param name="CustomerID"></param>
        /// <param name="LocationID"></param>
        /// <returns></returns>
        private bool HasWebUsers(int CustomerID, int LocationID)
        {
            // Sends the control's own CustomerID and LocationID properties, converted to strings,
            // to the remote count call and returns its bool unchanged.
            return WcfFactoryController.Invoke<ICommonUtils, bool>(c => c.CountUserLocationAssociations(this.CustomerID.ToString(), this.LocationID.ToString()));
        }

        /// <summary>
        /// A null PayMethodID is cached as 0, which CheckAllowedAutopay reads as no stored method,
        /// so any positive selection then counts as new.
        /// </summary>
        internal void SetPreviousNoPay(DataRow customerInfo)
        {
            _noPayments = customerInfo.Field<bool>("NoPayments");
            _payMethodID = customerInfo.IsNull("PayMethodID")
                ? 0 : customerInfo.Field<int>("PayMethodID");
        }

        private void NoPaymentMessage()
        {
            MessageBox.Show(this, ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.NoPaymentsRestrictionMessage), ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.NoPaymentsRestrictionTitle), MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        private void DisallowedPayMethodMessage()
        {
            MessageBox.Show(this, ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.CorePayMethodError), ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.DisallowedPaymentMethodTitle), MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Validates the selected autopay method against the no-payments option and the disallowed payment methods.
        /// </summary>
        /// <returns></returns>
        private bool CheckAllowedAutopay()
        {
            // Starts true, so an unchanged or empty selection returns true without any remote
            // call.
            bool canSave = true;

            //Setup Auto Pay Check
            int SelectedPaymentMethodID = Convert.ToInt32(lcgPayMethodID.ComboBoxSelectedValue);
            // The checks below run only for a newly chosen method; keeping the stored method or
            // picking none passes.
            if (SelectedPaymentMethodID > 0 && SelectedPaymentMethodID != _payMethodID)
            {
                var disallowedPaymentMethods = GetDisallowedPaymentMethods();

                var SelectedPaymentMethod = RemoteObjects.Invoke<ICommonUtils, PaymentMethod>(objCommonUtils => objCommonUtils.GetPayMethod(SelectedPaymentMethodID));
                // it is not a good idea to select a payment method enrolled into "No Pay" option
                if (chkNoPayments.Checked)
                {
                    NoPaymentMessage();
                    canSave = false;
                }

                // #5035 Check autopay payment method is allowed
                if ((SelectedPaymentMethod.CorePayMethod == CorePayMethod.ACH || SelectedPaymentMethod.CorePayMethod == CorePayMethod.CreditCard) && canSave)
                {
                    // Only ACH and credit-card methods are matched, by core pay method id, against
                    // the customer's disallowed list. The match runs only if the no-payments check
                    // passed, so at most one warning appears. Example: a credit-card method chosen
                    // while credit card is disallowed shows the warning and returns false.
                    if (disallowedPaymentMethods.Any(p => p.CorePayMethodID == (int)SelectedPaymentMethod.CorePayMethod))
                    {
                        DisallowedPayMethodMessage();
                        canSave = false;
                    }
                }
            }

            // After a rejection, an existing customer (CustomerID above 0) gets the dropdown put
            // back to the cached method. A new customer keeps the rejected selection.
            if (canSave == false && CustomerID > 0)
            {
                // reset the previous autopay dropdown selection
                lcgPayMethodID.ComboBoxSelectedValue = _payMethodID;
            }

            return canSave;
        }


        /// <summary>
        /// Check for valid selection on click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkNoPayments_CheckedChanged(object sender, EventArgs e)
        {
            var selectedPayMethod = Convert.ToInt32(lcgPayMethodID.ComboBoxSelectedValue);
            // Captured before the dropdown is changed so the checkbox can be set back to it
            // afterwards.
            var selectedNoPayment = chkNoPayments.Checked;

            // The dropdown is cleared only when the box becomes checked, differs from the stored
            // flag, and a method is selected. Unchecking, or checking when the stored flag was
            // already true, leaves the selection alone.
            if (chkNoPayments.Checked != _noPayments && chkNoPayments.Checked && Convert.ToInt32(lcgPayMethodID.ComboBoxSelectedValue) > 0) // if not same and chkNoPayment is checked
                lcgPayMethodID.ComboBoxSelectedValue = -1; // clear autopay dropdown

            // Reapplies the checkbox value read at entry, after the dropdown has been changed.
            chkNoPayments.Checked = selectedNoPayment;
        }

        /// <summary>
        /// Clears the autopay dropdown to -1 when the selected method's core pay method appears in
        /// the passed list. For example, if selected method 7 has a listed core method, the second
        /// lookup yields a non-null method and the dropdown is cleared. Otherwise the method
        /// becomes null and nothing changes.
        /// </summary>
        private void disallowedSaved(IWin32Window owner, int customerID, ModelCollection<DisallowedPaymentMethod> disallowedPaymentMethods)
        {
            if (Convert.ToInt32(lcgPayMethodID.ComboBoxSelectedValue) > 0)
            {
                var corePaymentMethodID = Convert.ToInt32(lcgPayMethodID.ComboBoxSelectedValue);

                PaymentMethod SelectedPaymentMethod = (corePaymentMethodID > 0) ? RemoteObjects.Invoke<ICommonUtils, PaymentMethod>(sender => sender.GetPayMethod(corePaymentMethodID)) : null;

                SelectedPaymentMethod = (corePaymentMethodID > 0 && disallowedPaymentMethods.Any(p => p.CorePayMethodID == (int)SelectedPaymentMethod.CorePayMethod)) ? RemoteObjects.Invoke<ICommonUtils, PaymentMethod>(sender => sender.GetPayMethod(corePaymentMethodID)) : null;
                if (SelectedPaymentMethod != null)
                {
                    // clear the autopay dropdown selection
                    lcgPayMethodID.ComboBoxSelectedValue = -1;
                }
            }
        }



        private ModelCollection<DisallowedPaymentMethod> GetDisallowedPaymentMethods()
        {
            // Returns the disallowed methods for the control's current CustomerID, so it reflects
            // whichever customer is loaded when it is called.
            return RemoteObjects.Invoke<ICommonUtils, ModelCollection<DisallowedPaymentMethod>>(c => c.GetCustomerDisallowedPaymentMethods(this.CustomerID));
        }

        #endregion Methods       
    }
}
