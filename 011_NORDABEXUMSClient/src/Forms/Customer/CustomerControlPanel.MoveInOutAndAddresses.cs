/*
 * Handles the customer control panel's move-in, move-out and cancel-move-in actions, the owner and
 * payment arrangement tab setup, address certification and geocoding, customer and location
 * deletion, and disposal. Move-in, move-out and cancel-move-in act only when the panel has no
 * unsaved edits (IsDirty is false). Move-in and move-out open a modal wizard page with the panel
 * as FormParent, then reload the utility and customer data and put the panel back into the
 * CustomerLocation operation. Address certification reads rows of dsCustomer, runs them through a
 * SingleAddressCorrection form and writes any corrected values back into the row. Exceptions from
 * the remote calls are caught in each action and shown in message boxes rather than rethrown.
 */
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Controls.Customer.ControlPanel;
using NORDABEX.UMS.Client.Forms.Wizards;
using NORDABEX.UMS.Client.Forms.Wizards.FinalBillWizard;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.TabControl;
using NORDABEX.UMS.FWK.UI.TabPage;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common;
using NORDABEX.UMS.SDK.Common.Exceptions;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Payments;
using NORDABEX.UMS.Shared.Models.Payments.RecurringPayments;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Threading;
using Control = System.Windows.Forms.Control;
using LogLevel = NLog.LogLevel;
using MessageBox = System.Windows.Forms.MessageBox;
using FormMode = NORDABEX.UMS.FWK.UI.FormMode;

namespace NORDABEX.UMS.Client.Forms.Customer
{
    using Common = NORDABEX.UMS.Client.Common;
    public partial class CustomerControlPanel : ControlPanelBase
    {
        /// <summary>
        /// When isRental is true the owner tab is added if missing, and when it is false the tab is
        /// removed if present, so calling this repeatedly with the same value changes nothing. The
        /// insert is queued through BeginInvokeExpression, while the insert index is computed right
        /// away and captured by the lambda.
        /// </summary>
        private void SetUpOwnerTab(bool isRental)
        {
            if (isRental)
            {
                if (!tabControlPanel.Controls.Contains(tpgOwner))
                {
                    // The owner tab goes directly after the location tab. If tpgLocation is not in
                    // the collection, IndexOf returns -1, so index becomes 0 and the owner tab is
                    // inserted first.
                    int index = tabControlPanel.TabPages.IndexOf(tpgLocation) + 1;

                    this.BeginInvokeExpression(() => { tabControlPanel.TabPages.Insert(index, tpgOwner); });
                    
                    OwnerControl.SetUpOwnerTab();
                    // Shares the panel's BindingContext so bindings on the owner tab use the same
                    // currency managers as the rest of the panel.
                    tpgOwner.BindingContext = this.BindingContext;

                    tpgOwner.Visible = true;
                }
            }
            else
            {
                if (tabControlPanel.Controls.Contains(tpgOwner))
                {
                    //Clean any error
                    ClearControlError(tpgOwner);

                    //Remove the tab page
                    tabControlPanel.Controls.Remove(tpgOwner);
                }
            }
        }

        /// <summary>
        /// Builds a one-row table named SortBy with the columns OrderBy and OrderByDisplay. For
        /// example, ("Name", "By name") produces a single row holding those two values.
        /// </summary>
        private DataTable CreateSortByTable(string sortBy, string displayText)
        {
            DataTable table = new DataTable("SortBy");

            table.Columns.Add("OrderBy");
            table.Columns.Add("OrderByDisplay");

            table.Rows.Add
            (
                new Object[] { sortBy, displayText }
            );

            return table;
        }

        /// <summary>
        /// Read after the move-in dialog closes. When it is true, the new account is loaded into
        /// the panel, and OnMoveInClicked then sets it back to false so the next move-in starts
        /// unset.
        /// </summary>
        public bool DisplayMovedInCustomer
        {
            get { return blnDisplayMoveInCustomer; }
            set { blnDisplayMoveInCustomer = value; }
        }

        protected override void OnMoveInClicked()
        {
            try
            {
                // Unsaved edits block the move-in, and the user is warned instead of losing those
                // changes.
                if (!IsDirty)
                {
                    using (AccWizPage frmMoveIn = new AccWizPage())
                    {
                        frmMoveIn.LocationID = LocationID;
                        frmMoveIn.LocationNo = LocationNumber;
                        frmMoveIn.FormID = 226;
                        frmMoveIn.FormParent = this;
                        frmMoveIn.ShowDialog(this);

                        //Populate information for the new Customer created.
                        if (DisplayMovedInCustomer)
                        {
                            // AccountNumber is read only after the dialog has closed, so whatever
                            // value it holds at that point drives the reload that follows.
                            this.AccountTextBox.Text = this.AccountNumber;

                            ResetModes();

                            //Populate data tables of the moved-in customer.
                            this.PopulateBaseCustomerInfo();

                            //Set up control panel Mode to MODE_VIEW
                            CustomerMode = 2;
                            tpgCustomer.Mode = FWK.UI.FormMode.MODE_VIEW;
                            CustomerControl.SetAddressAutoPayTabFormModes(FWK.UI.FormMode.MODE_VIEW);
                            // The payment arrangements tab's mode is touched only when the feature
                            // is enabled; otherwise SetPaymentArrangementsTab keeps that tab out
                            // of the tab control.
                            if (NORDABEXInit.IsPaymentArrangementEnabled)
                            {
                                tpgPaymentArrangements.Mode = FWK.UI.FormMode.MODE_VIEW;
                            }

                            //Populate information in Location control
                            this.PopulateBaseLocationInfo();

                            //Populate information in Utility control
                            this.PopulateUtilityInfo();

                            //Mimic operation for customer and location.
                            this.Operation = Common.ControlPanelOperation.CustomerLocation;
                            CustomerControl.ResetPrevCustAdrsPosition();

                            //Clear Owners information
                            this.PopulateCustomerInfo();

                            //Flag to be reset
                            blnAccountNumberTextChanged = false;

                            //Reset display flag
                            DisplayMovedInCustomer = false;
                        }
                    }
                }
                else
                {
                    MessageBox.Show(this, Globalization.GetMessage(ClientExceptionName.CannotMoveIn_Enroll), Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (SDKException ex)
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Returns silently when no customer data is loaded. Rows[0] of CustomerLocation must
        /// exist; if that table is empty, the indexer throws and the general catch shows the
        /// message.
        /// </summary>
        protected override void OnMoveOutClicked()
        {
            if (dsCustomer == null) { return; }

            try
            {
                if (!IsDirty)
                {
                    using (FBWPage fbwPage = new FBWPage())
                    {
                        int propertyID = dsCustomer.Tables["CustomerLocation"].Rows[0].GetValue<int>("PropertyID");

                        fbwPage.PropertyID = propertyID;
                        fbwPage.CustomerID = CustomerID;
                        fbwPage.AccountNo = AccountNumber;
                        fbwPage.LocationID = LocationID;
                        fbwPage.FormID = 227;
                        fbwPage.LocationNo = LocationNumber;
                        fbwPage.FormParent = this;
                        fbwPage.Owner = this;
                        // Owner is set explicitly because ShowDialog is called without an owner
                        // argument. Unlike move-in, the reload below always runs after the dialog
                        // closes, whatever the wizard did.
                        fbwPage.ShowDialog();

                        //Populate information in Utility control
                        PopulateUtilityInfo();

                        Operation = Common.ControlPanelOperation.CustomerLocation;
                        CustomerControl.ResetPrevCustAdrsPosition();

                        //Clear Owners information
                        PopulateCustomerInfo();

                        //Flag to be reset
                        blnAccountNumberTextChanged = false;
                    }
                }
                else
                {
                    // The same CannotMoveIn_Enroll message used for move-in is shown here when
                    // there are unsaved edits.
                    MessageBox.Show(this, Globalization.GetMessage(ClientExceptionName.CannotMoveIn_Enroll), Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (SDKException ex)
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        protected override void OnCancelMoveInClicked()
        {
            try
            {
                // When the panel is dirty, nothing happens and no message is shown.
                if (!IsDirty)
                {
                    // Only Yes proceeds; both No and Cancel leave the move-in untouched. The first
                    // call passes false as its last argument.
                    if (MessageBox.Show(Globalization.GetMessage(ClientExceptionName.CancelMoveIn), this.Text, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        ServiceResult srvResult = RemoteObjects.Invoke(delegate (ICustomer objCustomer) {
                            return objCustomer.CancelMoveIn(CustomerID, LocationID, NORDABEXInit.UserIDNo, false);
                        });

                        if (srvResult.Status == Status.Failure)
                        {
                            // Codes 90320 and 90321 only show the server's message. Codes 90322
                            // and 90323 ask the user to confirm, then repeat the call with the
                            // last argument true.
                            if (srvResult.Code == 90320 || srvResult.Code == 90321)
                            {
                                MessageBox.Show(this, srvResult.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Question);
                            }
                            else if (srvResult.Code == 90322 || srvResult.Code == 90323)
                            {
                                if (MessageBox.Show(this, srvResult.Message, Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                                {
                                    srvResult = RemoteObjects.Invoke(delegate (ICustomer objCustomer) {
                                        return objCustomer.CancelMoveIn(CustomerID, LocationID, NORDABEXInit.UserIDNo, true);
                                    });

                                    if (srvResult.Status == Status.Failure)
                                    {
                                        MessageBox.Show(this, srvResult.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    }

                                    else
                                    {
                                        // After a confirmed retry succeeds, the panel is
                                        // refreshed, whereas a first-call success clears the panel
                                        // instead.
                                        OnRefresh();
                                    }
                                }
                            }
                            else
                            {
                                // Any other failure code is logged with its code and message, and
                                // the user sees only the generic unexpected-error text.
                                logger.Error("Error Code:{code} Message:{message}", srvResult.Code, srvResult.Message);
                                MessageBox.Show(this, CustomMessage.Get(ErrorType.Unexpected), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }
                        else
                        {
                            //If successful, show blank control panel
                            OnClearClicked();
                        }
                    }
                }
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (SDKException ex)
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void tabControlPanel_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Selecting the history tab resets the history grid position every time that tab
                // becomes selected.
                if (tabControlPanel.SelectedTab == tpgHistory)
                {
                    HistoryControl.ResetGridPosition();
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

        protected override bool OnClearClicked()
        {
            // The base class decides whether clearing should go on. Every user control receives
            // that decision, and it is also returned to the caller, so callers and controls act on
            // the same answer.
            var continueClearing = base.OnClearClicked();
            UserControls.ForEach(o => o.OnClearClicked(continueClearing));
            return continueClearing;
        }
       
        #region Payment Arrangement Tab

        /// <summary>
        /// Adds or removes the payment arrangements tab to match
        /// NORDABEXInit.IsPaymentArrangementEnabled. The add is queued and places the tab at the
        /// end of the tab control.
        /// </summary>
        private void SetPaymentArrangementsTab()
        {
            if (NORDABEXInit.IsPaymentArrangementEnabled)
            {
                if (!tabControlPanel.Controls.Contains(tpgPaymentArrangements))
                {
                    this.BeginInvokeExpression(() => tabControlPanel.Controls.Add(tpgPaymentArrangements));
                    tpgPaymentArrangements.Text = tpgPaymentArrangements.Text;
                    tpgPaymentArrangements.BindingContext = tpgPaymentArrangements.BindingContext;
                }

                // When the feature is enabled, the tab follows the customer tab's current mode.
                tpgPaymentArrangements.Mode = tpgCustomer.Mode;
            }
            else
            {
                if (tabControlPanel.Controls.Contains(tpgPaymentArrangements))
                {
                    tabControlPanel.Controls.Remove(tpgPaymentArrangements);
                }
            }

            // Visibility and enabled state follow the feature flag whether the tab was just added,
            // already present or removed.
            tpgPaymentArrangements.Visible = NORDABEXInit.IsPaymentArrangementEnabled;

            tpgPaymentArrangements.EnableControl(NORDABEXInit.IsPaymentArrangementEnabled);

            // Security and tab highlighting are applied on every call, including when the feature
            // is off.
            CustomerArrangementsControl.SetPaymentArrangementsSecurity();

            CustomerArrangementsControl.ApplyTabHighlight();
        }
        #endregion

        /// <summary>
        /// Customer or CustomerLocation operations certify the customer address. Location or
        /// CustomerLocation operations certify the owner address, but only when the location is
        /// marked rental. Both checks run even if the first one fails, and any failure makes the
        /// result false. For example, in CustomerLocation with rental checked, a failed customer
        /// address and a passing owner address return false.
        /// </summary>
        private bool CertifyAddresses()
        {
            bool success = true;
            if (this.Operation == Common.ControlPanelOperation.Customer || this.Operation == Common.ControlPanelOperation.CustomerLocation)
            {
                if (!CertifyCustomerAddress()) { success = false; }
            }

            if (this.Operation == Common.ControlPanelOperation.Location || this.Operation == Common.ControlPanelOperation.CustomerLocation)
            {
                if (LocationControl.GetIsRentalChecked())
                {
                    if (!OwnerControl.CertifyOwnerAddress()) { success = false; }
                }
            }

            return success;
        }

        private bool CertifyCustomerAddress()
        {
            // Only the first row with IsPrimary = 1 is certified. When no primary address exists,
            // the result is true.
            DataRow[] drAddress = dsCustomer.Tables["CustomerAddress"].Select("IsPrimary = 1");
            if (drAddress.Length == 0) { return true; }

            return CertifyCustomerAddressDataRow(drAddress[0], "Customer");
        }

        /// <summary>
        /// Builds an Address from the row with every text field trimmed. A DBNull StateID becomes
        /// StateID 0 with an empty abbreviation; otherwise the abbreviation is looked up through
        /// the correction form.
        /// </summary>
        internal bool CertifyCustomerAddressDataRow(System.Data.DataRow drAddress, string addressDesc)
        {
            SingleAddressCorrection frmSingleAdrsCorrect = new SingleAddressCorrection
            {
                States = dsComboBoxes.Tables["State"].Copy(),
                AddressDesc = addressDesc
            };

            var address = new Address
            {
                StreetName = drAddress["CustomerAdrs1"].ToString().Trim(),
                Address2 = drAddress["CustomerAdrs2"].ToString().Trim(),
                City = drAddress["CustomerCity"].ToString().Trim(),
                State = new State
                {
                    StateID = Convert.ToInt32(drAddress["StateID"] is System.DBNull ? 0 : drAddress["StateID"]),
                    StateAbv = drAddress["StateID"] is System.DBNull ? string.Empty : frmSingleAdrsCorrect.GetStateAbv(Convert.ToInt32(drAddress["StateID"])),
                },
                ZIPCode = drAddress["ZIPCode"].ToString().Trim(),
                CarrierRte = drAddress["CarrierRte"].ToString().Trim()
            };

            // Returns true or false here, while CertifyContactAddress uses the detailed result
            // instead.
            bool addressCertified = frmSingleAdrsCorrect.CertifyAddress(address);

            if (addressCertified)
            {
                // The certified values from address are written back into the row's columns, with
                // Address1 going into CustomerAdrs1.
                drAddress.BeginEdit();
                drAddress["CustomerAdrs1"] = address.Address1;
                drAddress["CustomerAdrs2"] = address.Address2;
                drAddress["CustomerCity"] = address.City;
                drAddress["StateID"] = address.State.StateID;
                drAddress["ZIPCode"] = address.ZIPCode;
                drAddress["CarrierRte"] = address.CarrierRte;
                drAddress.EndEdit();
                // AcceptChanges makes these values the row's original values and sets its RowState
                // to Unchanged, so the corrections no longer appear as pending changes in
                // dsCustomer.
                drAddress.AcceptChanges();
            }

            return addressCertified;
        }

        /// <summary>
        /// Unlike CertifyCustomerAddressDataRow, this writes nothing back. It returns the form's
        /// detailed result and leaves it to the caller to apply any corrected fields.
        /// </summary>
        internal SingleAddressCorrection.AddressCertificationResultType CertifyContactAddress(Address Address, string addressDesc = null)
        {
            var frmSingleAdrsCorrect = new SingleAddressCorrection
            {
                States = dsComboBoxes.Tables["State"].Copy(),
            };

            // A null or empty addressDesc keeps whatever AddressDesc the form starts with.
            if (!string.IsNullOrEmpty(addressDesc))
            {
                frmSingleAdrsCorrect.AddressDesc = addressDesc;
            }

            return frmSingleAdrsCorrect.CertifyAddressWithDetailedResult(Address);
        }

        private void GeoCodeAddresses()
        {
            // Geocoding runs only when the TaxInterface license is present; without it, none of
            // the three addresses is geocoded.
            if (!NORDABEXInit.IsLicensed(NORDABEXInit.TaxInterface))
            {
                return;
            }

            CustomerControl.GeoCodeCustomerAdrs(false);
            LocationControl.GeoCodeLocationAdrs(false);
            OwnerControl.GeoCodeOwnerAdrs(false);
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // AccountTextBox is a WPF element, so focus is queued on its Dispatcher at
            // ApplicationIdle priority. The call then runs once the dispatcher has finished the
            // higher-priority work pending after the form is shown.
            AccountTextBox.Dispatcher.BeginInvoke(new Func<bool>(AccountTextBox.Focus), DispatcherPriority.ApplicationIdle);
        }

        protected override void OnCustomerAddClicked()
        {
            base.OnCustomerAddClicked();

            // Runs after the base add so that the mailing address permissions apply to the newly
            // set up customer.
            CustomerControl.CheckMailingAddressPermissions();
        }

        #region Data

        public bool GetIsLocationActive()
        {
            return this.isLocationActive;
        }

        protected override void OnDeleteCustomerClicked()
        {
            try
            {
                System.Data.DataRow drCust = dsCustomer.Tables["Customer"].Rows[0];

                // The row version comes from the loaded customer row and is read before the
                // prompt. It is sent with the CustomerID in the delete call.
                byte[] RowVersion = drCust.GetValue<byte[]>("Version_No");

                switch (MessageBox.Show(this, Globalization.GetMessage(ClientExceptionName.PromptDeleteConfirmation), Text, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning))
                {
                    // Only OK deletes. After the remote delete returns, the panel is cleared.
                    case DialogResult.OK:
                        RemoteObjects.Invoke(delegate (ICustomerUtils objCustomerUtils) { objCustomerUtils.DeleteCustomer(CustomerID, RowVersion); });

                        OnClearClicked();
                        break;

                    case DialogResult.Cancel:
                        break;
                }
            }
            catch (FacadeException FEx)
            {
                // Every failure, facade or otherwise, is shown under the fixed "Delete Exception"
                // title.
                MessageBox.Show(this, FEx.Message, "Delete Exception", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, "Delete Exception", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        protected override void OnDeleteLocationClicked()
        {
            try
            {
                System.Data.DataRow drLocation = dsCustomer.Tables["CustomerLocation"].Rows[0];

                // Uses the same pattern as customer deletion, taking the version from the first
                // CustomerLocation row and also sending the current user's ID.
                byte[] RowVersion = drLocation.GetValue<byte[]>("Version_No");

                switch (MessageBox.Show(this, Globalization.GetMessage(ClientExceptionName.PromptDeleteConfirmation), Text, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning))
                {
                    case DialogResult.OK:
                        RemoteObjects.Invoke(delegate (ILocationUtils objLocationUtils) { objLocationUtils.DeleteLocation(LocationID, RowVersion, NORDABEXInit.UserIDNo); });

                        OnClearClicked();
                        break;

                    case DialogResult.Cancel:
                        break;
                }
            }
            catch (FacadeException FEx)
            {
                MessageBox.Show(this, FEx.Message, "Delete Exception", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, "Delete Exception", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Both versions are normalized to 8 bytes before comparing. A null value, or one whose
        /// length is not 8, becomes a new 8-byte array. For example, a null RecurringPayment and a
        /// null column value compare equal and return false, while a 4-byte value against an 8-byte
        /// one is normalized first and then compared.
        /// </summary>
        private bool HasRecurringPaymentVersionNumberChanged(RecurringPayment RecurringPayment, System.Data.DataRow customerRow)
        {
            var recurringPaymentRowVersion = RecurringPayment?.RowVersion;
            recurringPaymentRowVersion = recurringPaymentRowVersion != null && recurringPaymentRowVersion.Length == 8 ? recurringPaymentRowVersion : new byte[8];

            var customerRowVersion = customerRow.GetValue<byte[]>("RecurringPaymentRowVersion");
            customerRowVersion = customerRowVersion != null && customerRowVersion.Length == 8 ? customerRowVersion : new byte[8];

            // SequenceEqual compares the two versions byte by byte, and any difference is reported
            // as changed.
            return !recurringPaymentRowVersion.SequenceEqual(customerRowVersion);
        }
        #endregion Data

        #region Form

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();

                // The payment arrangements tab can be outside the tab control after
                // SetPaymentArrangementsTab removes it, so it is disposed here unless it already
                // has been.
                if (!tpgPaymentArrangements.IsDisposed){tpgPaymentArrangements.Dispose();}
            }

            if (disposing)
            {
                // Unsubscribes from the location control's owner-tab request and detaches each
                // user control before the base class disposes the form.
                this.LocationControl.RequestSetUpOwnerTab -= new System.EventHandler<SDK.Common.EventArgs<bool>>(LocationControl_RequestSetUpOwnerTab);

                this.UserControls.ForEach(o => DetachUserControl(o));
            }

            base.Dispose(disposing);
        }
        #endregion Form
    }
}
