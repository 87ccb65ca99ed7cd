/*
 * Keeps the customer control panel's tabs, recurring-payment token and billing flags in step with
 * the loaded customer. After an account or location change it repopulates the panel and puts the
 * user back on the tab they had open. The Show…OnShown pairs defer a tab switch until the form's
 * Shown event. The payment-token paths fetch the recurring payment, compare its version with the
 * RecurringPaymentRowVersion column of the customer row, then either create and persist a gateway
 * token or pass to DeletePaymentToken; both paths rewrite the RecurPayID, PayIdentifier and
 * RecurringPaymentRowVersion columns that the next version check reads.
 */
#region Using

using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Common.Controllers.Payments;
using NORDABEX.UMS.Client.Controls.Customer.ControlPanel;
using NORDABEX.UMS.Client.Forms.Common;
using NORDABEX.UMS.Client.Forms.Payments;
using NORDABEX.UMS.Client.Presentation.Windows;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.TabPage;
using NORDABEX.UMS.SDK.Common;
using NORDABEX.UMS.SDK.Common.Exceptions;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.AMS;
using NORDABEX.UMS.Shared.Models.Common;
using NORDABEX.UMS.Shared.Models.Payments.RecurringPayments;
using NORDABEX.UMS.Shared.Models.Reports;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using NLog;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.ServiceModel;
using System.Threading.Tasks;
using Task = System.Threading.Tasks.Task;
using System.Windows.Forms;

#endregion

namespace NORDABEX.UMS.Client.Forms.Customer
{
    public partial class CustomerControlPanel : ControlPanelBase
    {
        #region Private Members

        /// <summary>
        /// Repopulates the panel when the account or location number changes, but only when the
        /// change set is non-empty or the panel was opened from the wizard. Errors are shown to the
        /// user rather than rethrown.
        /// </summary>
        private void AccountOrLocationNumberChangedEventHandler(object sender, AccountOrLocationNumberChangedEventArgs e)
        {
            // Captured before repopulating so the finally block can return the user to the same
            // tab.
            TabPage SelectedTabPage = this.tabControlPanel.SelectedTab;
            try
            {
                // An empty change collection means nothing changed, so the panel keeps its data
                // unless IsFromWizard forces a reload.
                if (((System.Collections.ICollection)e.ChangeInfo).Count > 0 || IsFromWizard)
                {
                    ResetModes();
                    // Base location data is reloaded only for a location number change; an account
                    // change goes straight to the customer info.
                    if (e.Type == ChangeType.LocationNumber)
                    {
                        PopulateBaseLocationInfo();
                    }
                    PopulateCustomerInfo();
                    this.tabControlPanel.Focus();
                    // Cleared so the email-removal warning can be raised again for the newly
                    // loaded data.
                    hasBeenWarnedAboutRemovingEmail = false;
                    // Reads the first Customer row, turning DBNull into an empty string. If the
                    // table has no rows, the exception is handled by the catch blocks below.
                    CustomerControl.strPrevEmailAddress = CustomerControl.CustomerData.Tables["Customer"].Rows[0]["EmailAdrs"].Equals(DBNull.Value) ? string.Empty : (string)CustomerControl.CustomerData.Tables["Customer"].Rows[0]["EmailAdrs"];
                }
            }
            catch (FacadeException exception)
            {
                // Facade and SDK messages are shown as they are; any other exception is formatted
                // through CustomMessage.Get.
                MessageBox.Show(this, exception.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (SDKException sdkEx)
            {
                MessageBox.Show(this, sdkEx.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception exception)
            {
                MessageBox.Show(this, CustomMessage.Get(exception), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // Runs even after an error. If the owner tab was selected but repopulating removed
                // it from the tab control, the customer tab is selected instead, since the old tab
                // can no longer be shown.
                if (this.tabControlPanel.Controls.Contains(this.tpgOwner) == false && SelectedTabPage == this.tpgOwner)
                {
                    this.tabControlPanel.SelectedTab = this.tpgCustomer;
                }
                else
                {
                    this.tabControlPanel.SelectedTab = SelectedTabPage;
                }
            }
        }
#endregion
        /// <summary>
        /// Subscribes a one-shot Shown handler. It must be called before the form is first shown,
        /// because Shown is raised only once.
        /// </summary>
        public void ShowServiceOrderTabOnShown()
        {
            this.Shown += CustomerControlPanel_ShowServiceOrderTabOnShown_Shown;
        }
        /// <summary>
        /// Selects the service order tab, then loads its data.
        /// </summary>
        private void CustomerControlPanel_ShowServiceOrderTabOnShown_Shown(object sender, EventArgs e)
        {
            try
            {
                tabControlPanel.SelectedTab = tpgServiceOrder;
                this.ServiceOrderControl.LazyLoadCustomerData();
            }
            finally
            {
                // Unsubscribes in finally so the handler runs at most once, even if the lazy load
                // throws; the exception still propagates.
                this.Shown -= CustomerControlPanel_ShowServiceOrderTabOnShown_Shown;
            }
        }

        /// <summary>
        /// Same one-shot Shown pattern as the service order tab, for the history tab.
        /// </summary>
        public void ShowAccountHistoryTabOnShown()
        {
            this.Shown += CustomerControlPanel_ShowAccountHistoryTabOnShown_Shown;
        }

        private void CustomerControlPanel_ShowAccountHistoryTabOnShown_Shown(object sender, EventArgs e)
        {
            try
            {
                tabControlPanel.SelectedTab = tpgHistory;
                this.HistoryControl.LazyLoadCustomerData();
            }
            finally
            {
                this.Shown -= CustomerControlPanel_ShowAccountHistoryTabOnShown_Shown;
            }
        }

        /// <summary>
        /// Same one-shot pattern, but the location tab only needs to be selected; it has no lazy
        /// load.
        /// </summary>
        public void ShowLocationTabOnShown()
        {
            this.Shown += CustomerControlPanel_ShowLocationTabOnShown_Shown;
        }

        private void CustomerControlPanel_ShowLocationTabOnShown_Shown(object sender, EventArgs e)
        {
            try
            {
                tabControlPanel.SelectedTab = tpgLocation;
            }
            finally
            {
                this.Shown -= CustomerControlPanel_ShowLocationTabOnShown_Shown;
            }
        }
        /// <summary>
        /// One-shot Shown pattern for the notes tab, loading its data after selecting it.
        /// </summary>
        public void ShowNotesTabOnShown()
        {
            this.Shown += CustomerControlPanel_ShowNotesTabOnShown_Shown;
        }
        private void CustomerControlPanel_ShowNotesTabOnShown_Shown(object sender, EventArgs e)
        {
            try
            {
                tabControlPanel.SelectedTab = tpgNotes;
                this.NotesControl.LazyLoadCustomerData();
            }
            finally
            {
                this.Shown -= CustomerControlPanel_ShowNotesTabOnShown_Shown;
            }
        }

        /// <summary>
        /// One-shot Shown pattern for the audit tab.
        /// </summary>
        public void ShowAuditTabOnShown()
        {
            this.Shown += CustomerControlPanel_ShowAuditTabOnShown_Shown;
        }

        private void CustomerControlPanel_ShowAuditTabOnShown_Shown(object sender, EventArgs e)
        {
            try
            {
                tabControlPanel.SelectedTab = tpgAudit;
                this.AuditControl.LazyLoadCustomerData();
            }
            finally
            {
                this.Shown -= CustomerControlPanel_ShowAuditTabOnShown_Shown;
            }
        }

        /// <summary>
        /// Asks the user before removing a stored payment token. It returns NoToken when the inputs
        /// are invalid or the server has no token, RestoreState when the user declines or any
        /// lookup or check fails, and TokenDeleted once DeletePaymentToken has run. Exceptions from
        /// the remote calls are not caught here and reach the caller.
        /// </summary>
        internal VerifyDeletePaymentTokenResult VerifyDeletePaymentToken(int customerID, DataRow customerRow, bool noPayments)
        {
            if (customerID <= 0 || customerRow == null)
            {
                return VerifyDeletePaymentTokenResult.NoToken;
            }

            Shared.Models.Customer Customer = new Shared.Models.Customer { CustomerID = customerID };

            // Cheap existence check first, so the user is only asked when there is something to
            // delete.
            Boolean hasToken = RemoteObjects.Invoke<Interfaces.IPayment, bool>(objPayment => objPayment.HasPaymentToken(Customer));

            if (!hasToken)
            {
                return VerifyDeletePaymentTokenResult.NoToken;
            }

            // noPayments picks between the plain token-removal warning and the recurring-payment
            // change alert; both ask Yes or No.
            DialogResult Result = DialogResult.No;
            if (noPayments)
            {
                Result = MessageBox.Show(this, ResourceHolder.GetMessage(ClientExceptionName.MSG_PAYMENT_TOKEN_REMOVAL) ,
                    Text, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
            }
            else
            {
                Result = MessageBox.Show(this, ResourceHolder.GetMessage(ClientExceptionName.MSG_RECURRING_PAYMENT_CHANGE_ALERT),
    Text, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
            }

            // Closing the box or answering No both count as declining.
            if (Result != DialogResult.Yes)
            {
                return VerifyDeletePaymentTokenResult.RestoreState;
            }
            RecurringPayment RecurringPayment = RemoteObjects.Invoke<Interfaces.IPayment, RecurringPayment>(objPayment => objPayment.FetchRecurringPayment(Customer));
            if (RecurringPayment == null)
            {
                return VerifyDeletePaymentTokenResult.RestoreState;
            }
            // Optimistic concurrency: if the stored recurring payment changed since the row was
            // loaded, the delete is refused so another user's change is not overwritten.
            if (HasRecurringPaymentVersionNumberChanged(RecurringPayment, customerRow))
            {
                MessageBox.Show(this, ResourceHolder.GetMessage(ClientExceptionName.OPTIMISTIC_CONCURRENCY), Text ,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return VerifyDeletePaymentTokenResult.RestoreState;
            }
            RecurringPaymentToken ExistingToken = RemoteObjects.Invoke<Interfaces.IPayment, RecurringPaymentToken>(objPayment => objPayment.FetchPaymentToken(RecurringPayment.PayIdentifier));
            if (ExistingToken == null)
            {
                return VerifyDeletePaymentTokenResult.RestoreState;
            }
            // A vendor config needs the customer's credit-card gateway. Without one, the
            // gateway-side token cannot be addressed, so the delete stops.
            Gateway Gateway = RecurringPaymentHelper.FetchCustomerCreditCardGateway(customerID);
            if (Gateway == null)
            {
                MessageBox.Show(this.Owner, ResourceHolder.GetMessage(ClientExceptionName.MSG_NOT_AVAILABLE_GATEWAY), Text ,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return VerifyDeletePaymentTokenResult.RestoreState;
            }

            NORDABEX.Shared.Models.VendorConfig VendorConfig = CardPaymentController.CreateVendorConfig(Gateway, GatewaySettingsType.CustomerDb, false);

            // isOwner is false here, so the post-delete refresh always goes to CustomerControl.
            DeletePaymentToken(customerRow, false, VendorConfig, ExistingToken, RecurringPayment);

            return VerifyDeletePaymentTokenResult.TokenDeleted;
        }

        /// <summary>
        /// Toggles the recurring-payment token. If there is no recurring payment, its method is
        /// None, or no token is stored, a new token is created through the gateway and persisted.
        /// Otherwise the existing token is deleted. Every failure ends in a message box, not an
        /// exception.
        /// </summary>
        internal async Task ConfigureRecurringPaymentToken(int customerID, DataRow customerRow, bool isOwner)
        {
            if (customerID <= 0 || customerRow == null)
            {
                MessageBox.Show(this, ResourceHolder.GetMessage(ClientExceptionName.MSG_INVALID_CUSTOMER),
                    Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            Gateway Gateway;

            // Gateway lookup failures are handled on their own so the user gets a message before
            // any payment data is read.
            try
            {
                Gateway = RecurringPaymentHelper.FetchCustomerCreditCardGateway(customerID);
                if (Gateway == null)
                {
                    MessageBox.Show(this, ResourceHolder.GetMessage(ClientExceptionName.MSG_NOT_AVAILABLE_GATEWAY), Text,
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
            catch (FacadeException exception)
            {
                MessageBox.Show(this, CustomMessage.Get(exception), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            catch (Exception exception)
            {
                MessageBox.Show(this, CustomMessage.Get(exception), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            Boolean CreateToken;
            RecurringPaymentToken ExistingToken;
            NORDABEX.Shared.Models.VendorConfig VendorConfig;
            DataTable dtAddresses;
            DataRow rowAddress;
            CustomerAddress objCustomerAddress;
            ModelCollection<CustomerAddress> customerAddresses;
            RecurringPaymentToken NewPaymentToken;

            try
            {
                Shared.Models.Customer tempCustomer = new Shared.Models.Customer() { CustomerID = customerID };
                RecurringPayment recurringPayment = WcfFactoryController.Invoke<Interfaces.IPayment, RecurringPayment>(PaymentObject => PaymentObject.FetchRecurringPayment(tempCustomer));
                CreateToken = false;
                ExistingToken = null;
                // The version check runs before the create-or-delete decision, so neither path
                // acts on a stale row.
                if (HasRecurringPaymentVersionNumberChanged(recurringPayment, customerRow))
                {
                    MessageBox.Show(this, ResourceHolder.GetMessage(ClientExceptionName.OPTIMISTIC_CONCURRENCY), Text,
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // The create path is taken when nothing usable exists. For example, a payment
                // whose method is Cash keeps CreateToken false only if FetchPaymentToken returns a
                // token.
                if (recurringPayment == null || recurringPayment.PaymentMethod.CorePayMethod == CorePayMethod.None)
                {
                    CreateToken = true;
                }
                else
                {
                    ExistingToken = WcfFactoryController.Invoke<Interfaces.IPayment, RecurringPaymentToken>(PaymentObject => PaymentObject.FetchPaymentToken(recurringPayment.PayIdentifier));
                    if (ExistingToken == null)
                    {
                        CreateToken = true;
                    }
                }

                VendorConfig = CardPaymentController.CreateVendorConfig(Gateway, GatewaySettingsType.CustomerDb, true);
                // The config's UseCustomerDatabase is overwritten with the gateway's own setting
                // after creation.
                VendorConfig.UseCustomerDatabase = Gateway.UseCustomerDatabase;

                if (CreateToken)
                {
                    // When this company option is on, the customer's name and primary address are
                    // attached to tempCustomer and passed to the token request. Otherwise
                    // tempCustomer carries only the ID.
                    if (CompanyOptions.Instance.WillPopulateHPF)
                    {
                        dtAddresses = WcfFactoryController.Invoke<Interfaces.ICustomer, DataTable>(objCustomer => objCustomer.ListCustomerAddress(customerID));
                        tempCustomer.PersonFName = DataRecords.GetValue<string>(customerRow, "PersonFName");
                        tempCustomer.PersonMName = DataRecords.GetValue<string>(customerRow, "PersonMName");
                        tempCustomer.PersonLName = DataRecords.GetValue<string>(customerRow, "PersonLName");
                        tempCustomer.BusinessName = DataRecords.GetValue<string>(customerRow, "BusinessName");
                        // Only rows with IsPrimary = 1 are kept and only the first is used. With
                        // no primary address, no address list is attached.
                        dtAddresses.DefaultView.RowFilter = "IsPrimary = 1";
                        if (dtAddresses.DefaultView.Count > 0)
                        {
                            rowAddress = dtAddresses.DefaultView[0].Row;
                            objCustomerAddress = new CustomerAddress();
                            objCustomerAddress.Address1 = DataRecords.GetValue<string>(rowAddress, "CustomerAdrs1");
                            objCustomerAddress.Country = new Shared.Models.Country();
                            objCustomerAddress.Country.CountryAbv = DataRecords.GetValue<string>(rowAddress, "CountryAbv");
                            objCustomerAddress.State = new Shared.Models.State();
                            objCustomerAddress.State.StateAbv = DataRecords.GetValue<string>(rowAddress, "StateAbv");
                            objCustomerAddress.City = DataRecords.GetValue<string>(rowAddress, "CustomerCity");
                            objCustomerAddress.ZIPCode = DataRecords.GetValue<string>(rowAddress, "ZIPCode");
                            customerAddresses = new ModelCollection<CustomerAddress>();
                            customerAddresses.Add(objCustomerAddress);
                            tempCustomer.CustomerAddresses = customerAddresses;
                        }
                    }

                    // The gateway request is awaited; the customer ID is formatted with the
                    // invariant culture.
                    NewPaymentToken = await Controller.CreatePaymentToken(VendorConfig, customerID.ToString(CultureInfo.InvariantCulture), Gateway.TestMode, LocationID.ToString(), tempCustomer);
                    RecurringPaymentToken PaymentToken = NewPaymentToken;
                    // A null result means the gateway produced no token. The method stops here,
                    // before anything is saved on the server.
                    if (PaymentToken == null)
                    {
                        MessageBox.Show(this, ResourceHolder.GetMessage(ClientExceptionName.MSG_PAYMENT_TOKEN_NOT_CREATED), Text,
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    // The server's returned token replaces the local one, so PayIdentifier below
                    // uses the PaymentTokenID the server assigned.
                    PaymentToken = WcfFactoryController.Invoke<Interfaces.IPayment, RecurringPaymentToken>(PaymentObject => PaymentObject.CreatePaymentToken(PaymentToken));

                    // Missing parts are created so the property assignments below cannot hit a
                    // null reference.
                    if (recurringPayment == null)
                    {
                        recurringPayment = new RecurringPayment();
                    }
                    if (recurringPayment.PaymentMethod == null)
                    {
                        recurringPayment.PaymentMethod = new PaymentMethod();
                    }
                    if (recurringPayment.RecurringPayOption == null)
                    {
                        recurringPayment.RecurringPayOption = new RecurringPayOption();
                    }
                    recurringPayment.PayIdentifier = PaymentToken.PaymentTokenID;
                    recurringPayment.RecurringPaymentToken = PaymentToken;
                    recurringPayment.Customer = tempCustomer;
                    recurringPayment.PaymentMethod.CorePayMethod = CorePayMethod.GateWayRecurringPayment;
                    recurringPayment.PaymentMethod.PayMethodID = 2;
                    recurringPayment.ChangeAllDraftInfo = false;
                    recurringPayment.IsActive = true;
                    recurringPayment.WillPrenotify = false;

                    // The customer or owner control adds its own fields to the model before it is
                    // saved.
                    if (!isOwner)
                    {
                        CustomerControl.SetupRecurringPaymentModel(recurringPayment);
                    }
                    else
                    {
                        OwnerControl.SetupRecurringPaymentModel(recurringPayment);
                    }

                    // Reassigned from the persist result so RecurPayID and RowVersion reflect the
                    // saved record.
                    recurringPayment = WcfFactoryController.Invoke<Interfaces.IPayment, RecurringPayment>(PaymentObject => PaymentObject.PersistRecurringPayment(recurringPayment));

                    // Writing the new RowVersion back keeps the next concurrency check from
                    // reporting a false conflict.
                    customerRow["RecurPayID"] = recurringPayment.RecurPayID;
                    customerRow["PayIdentifier"] = recurringPayment.PayIdentifier;
                    customerRow["RecurringPaymentRowVersion"] = recurringPayment.RowVersion;

                    if (!isOwner)
                    {
                        CustomerControl.OnAfterConfigureRecurringPaymentToken();
                    }
                    else
                    {
                        OwnerControl.OnAfterConfigureRecurringPaymentToken();
                    }
                    NotifyStateChange();
                    return;
                }

                // Reached only when a usable token already exists, so the toggle removes it.
                DeletePaymentToken(customerRow, isOwner, VendorConfig, ExistingToken, recurringPayment);
                NotifyStateChange();
            }
            catch (FacadeException exception)
            {
                MessageBox.Show(this.Owner, CustomMessage.Get(exception), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (InvalidOperationException exception)
            {
                Publisher.Publish(exception);
                MessageBox.Show(this.Owner, CustomMessage.Get(Utils.Globalization.GetMessage("MSG_GATEWAY_PROVIDER_ERROR"), new string[] { exception.Message }),
                    Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (FaultException exception)
            {
                MessageBox.Show(this.Owner, CustomMessage.Get(exception), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception exception)
            {
                MessageBox.Show(this.Owner, CustomMessage.Get(exception), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Copies the email-bill and print-bill choices from the stored communication preferences
        /// into the loaded Customer row. It returns early without a positive CustomerID or a
        /// Customer table.
        /// </summary>
        public void UpdateCustomerCommunicationPreferences()
        {
            if (CustomerID <= 0 || !(dsCustomer?.Tables?.Contains("Customer") ?? false))
            {
                return;
            }

            try
            {
                ModelCollection<CommunicationPreference> preferences = RemoteObjects.Invoke<Interfaces.ICommonUtils, ModelCollection<CommunicationPreference>>(objCommonUtils => objCommonUtils.GetCommunicationPreferences(CustomerID, 1));
                // Keeps only preferences whose activity ID is 1; a null result from the service
                // stays null through the chain.
                IEnumerable<CommunicationPreference> billPreferences = preferences?.Where(p => p.Activity.CommunicationActivityID == 1);

                // Each flag comes from the first preference with the given type ID and stays null
                // if there is no such preference.
                bool? willEmailBill = billPreferences?.FirstOrDefault(sp => sp.Type.CommunicationTypeID == 1)?.IsSelected;
                bool? willPrintBill = billPreferences?.FirstOrDefault(sp => sp.Type.CommunicationTypeID == 8)?.IsSelected;

                DataRow customerRow = dsCustomer.Tables["Customer"].Rows[0];
                bool currentValue;
                // A column is written only when the preference exists, the current value parses as
                // a boolean, and the two differ. For example, "False" with a selected preference
                // becomes "true". A value that does not parse is left untouched.
                if (willEmailBill.HasValue && bool.TryParse(customerRow["WillEmailBill"].ToString(), out currentValue) && currentValue != willEmailBill.Value)
                {
                    customerRow["WillEmailBill"] = willEmailBill.Value.ToString().ToLower();
                }
                if (willPrintBill.HasValue && bool.TryParse(customerRow["WillPrintBill"].ToString(), out currentValue) && currentValue != willPrintBill.Value)
                {
                    customerRow["WillPrintBill"] = willPrintBill.Value.ToString().ToLower();
                }
            }
            catch
            {
                logger.Error("CustomerControlPanel.UpdateCustomerCommunicationPreferences: Failed to update customer communication preferences");
            }
        }

        /// <summary>
        /// Removes the token at the gateway and on the server, then switches the recurring payment
        /// to cash and clears the token columns in the row. Either part is skipped when its
        /// argument is null.
        /// </summary>
        private void DeletePaymentToken(DataRow CustomerRow, bool isOwner, NORDABEX.Shared.Models.VendorConfig VendorConfig, RecurringPaymentToken ExistingToken, RecurringPayment RecurringPayment)
        {
            if (ExistingToken != null)
            {
                // The gateway-side delete is attempted only when a customer token string is
                // present; the server record is deleted either way.
                if (!string.IsNullOrEmpty(ExistingToken.CustomerToken))
                {
                    new RecurringPaymentTokensController().DeleteCustomerToken(VendorConfig, ExistingToken.CustomerToken);
                }
                RemoteObjects.Invoke<Interfaces.IPayment>(objPayment => objPayment.DeletePaymentToken(ExistingToken));
            }

            if (RecurringPayment != null)
            {
                // Rather than deleting the recurring payment, its method is reset to cash and
                // saved.
                RecurringPayment.PaymentMethod = new PaymentMethod(CorePayMethod.Cash);
                RemoteObjects.Invoke<Interfaces.IPayment>(objPayment => objPayment.PersistRecurringPayment(RecurringPayment));

                // The columns are zeroed so the row no longer points at the removed payment or
                // token.
                CustomerRow["RecurPayID"] = 0;
                CustomerRow["PayIdentifier"] = 0;
                CustomerRow["RecurringPaymentRowVersion"] = 0;

                if (!isOwner)
                {
                    CustomerControl.PostDeleteCustomerPaymentToken(CustomerRow);
                    // Returns so only one of the two post-delete refreshes runs.
                    return;
                }
                OwnerControl.PostDeleteOwnerPaymentToken(CustomerRow);
            }
        }

        /// <summary>
        /// Builds, but does not show, a maximized hosted payment form window centered on this form,
        /// with its title and instructional text loaded from resources.
        /// </summary>
        private InstructionalWebBrowserWindow CreateWebBrowserWindow(Uri InitialUri)
        {
            return new InstructionalWebBrowserWindow
            {
                OwnerForm = this,
                WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner,
                WebBrowserSource = InitialUri,
                Title = ResourceHolder.GetString("webHostedPaymentForm"),
                InstructionalText = ResourceHolder.GetString("SetupRecurringPaymentTokenInstructionalText"),
                WindowState = System.Windows.WindowState.Maximized
            };
        }
    }
}
