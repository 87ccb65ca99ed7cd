/*
 * Steps the control panel through customers and locations one record at a time, opens a map for
 * the current location, resets the customer and location parts of the panel, and keeps the Back
 * drop-down in step with the account lookup history. Each navigation method first refuses to move
 * while the save button is enabled. It then asks the remote ICustomerUtils or ILocationUtils
 * service for the neighbouring record, either by account/location number or, in route mode, by the
 * current read sequence. It then sets fromNextOrPrevButton, runs the existing search operation and
 * clears both text-changed flags. The history section turns AccountLookupHistory collection
 * changes into drop-down buttons, and a selection change loads that account through
 * OnRequestLoadAccount. Shared state includes the two search result tables, CurrentReadSequence,
 * CurrentRouteID and the blnAccountNumberTextChanged/blnLocationNumberTextChanged flags, which the
 * clear methods read to decide what to keep.
 */
using System;
using System.Collections.Specialized;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Web;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.Label;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common;
using NORDABEX.UMS.Shared.Settings;

namespace NORDABEX.UMS.Client.Common
{
    /// <summary>
    /// The Form from which all the user control panels in UMS are inherited.
    /// </summary>
    public partial class ControlPanelBase : NordabexBaseEditForm, ITransferSearch, ICustomerSearch, ISearch
    {
        #region "Methods"

        #region "public"

        /// <summary>
        /// Moves to the following customer. The remote navigation call gets direction code 1 here,
        /// where GetPreviousCustomer passes 2 for the same calls.
        /// </summary>
        private void GetNextCustomer()
        {
            try
            {
                // An enabled save button is treated as unsaved edits, so navigation is blocked and
                // only the warning is shown.
                if (tsbSave.Enabled)
                {
                    MessageBox.Show(this, Globalization.GetMessage(ClientExceptionName.SaveNotSuccessful), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    // A null account number is replaced with an empty string before it is sent to
                    // the remote lookup.
                    if (AccountNumber == null)
                    {
                        AccountNumber = string.Empty;
                    }

                    // In route mode the lookup is keyed on CustomerID, LocationID and
                    // CurrentReadSequence rather than the account number. The returned row then
                    // becomes the new position for the next step.
                    if (SortByRouteReadSequence)
                    {
                        dtbCustomerSearchResult = RemoteObjects.Invoke<ICustomerUtils, DataTable>(
                              obj => obj.NavigateThroughCustomerRoute(CustomerID, LocationID, NORDABEXInit.CompanyID, 1, CurrentReadSequence));

                        // An empty table means there is no further customer in route order.
                        if (dtbCustomerSearchResult != null && dtbCustomerSearchResult.Rows.Count < 1)
                        {
                            MessageBox.Show("You have reached the end of the company.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        else
                        {
                            // For example, if the returned row has ReadSequence 120, the next call
                            // to this method passes 120 as the starting point.
                            CurrentReadSequence = (int)dtbCustomerSearchResult.Rows[0]["ReadSequence"];
                            CurrentRouteID = (int)dtbCustomerSearchResult.Rows[0]["RouteID"];
                        }
                    }
                    else
                    {
                        dtbCustomerSearchResult = RemoteObjects.Invoke<ICustomerUtils, DataTable>(
                              obj => obj.NavigateThroughCustomer(AccountNumber, NORDABEXInit.CompanyID, 1));
                    }


                    // ResetModes runs only when a row came back and its AccountNo is non-empty.
                    if (dtbCustomerSearchResult != null)
                    {
                        if (dtbCustomerSearchResult.Rows.Count > 0)
                        {
                            if (System.Convert.ToString(dtbCustomerSearchResult.Rows[0]["AccountNo"]).Length > 0)
                            {
                                ResetModes();
                            }
                        }
                    }

                    // The flag is set before the search so the search operation sees that
                    // navigation, not typing, started it. Clearing both text-changed flags
                    // afterwards makes a later ClearCustomerInfo or ClearLocationInfo treat the
                    // loaded numbers as not typed, so they are neither captured in changedInfo nor
                    // left in the text box.
                    fromNextOrPrevButton = true;


                    // The search runs even when no record was returned or the end of the route was
                    // reported.
                    AccountNoSearchOperation();
                    blnAccountNumberTextChanged = false;
                    blnLocationNumberTextChanged = false;
                }
            }
            catch (FacadeException fex)
            {
                // Facade errors are shown with their own message. Any other exception is turned
                // into the generic client error text by CustomMessage.Get.
                MessageBox.Show(this, fex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.ClientGenericError), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }
        /// <summary>
        /// Moves to the preceding customer with direction code 2. Unlike the next-customer path,
        /// any returned row resets modes without checking AccountNo. It also empties the location
        /// text box and location info, so no location from the former customer stays on screen.
        /// </summary>
        private void GetPreviousCustomer()
        {
            try
            {
                if (tsbSave.Enabled)
                {
                    MessageBox.Show(this, Globalization.GetMessage(ClientExceptionName.SaveNotSuccessful), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    if (AccountNumber == null)
                    {
                        AccountNumber = string.Empty;
                    }

                    if (SortByRouteReadSequence)
                    {
                        dtbCustomerSearchResult = RemoteObjects.Invoke<ICustomerUtils, DataTable>(
                           obj => obj.NavigateThroughCustomerRoute(CustomerID, LocationID, NORDABEXInit.CompanyID, 2, CurrentReadSequence));

                        if (dtbCustomerSearchResult != null && dtbCustomerSearchResult.Rows.Count < 1)
                        {
                            // An empty table in route mode means the first customer in route order
                            // is already shown.
                            MessageBox.Show("You have reached the beginning of the company.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        else
                        {
                            CurrentReadSequence = (int)dtbCustomerSearchResult.Rows[0]["ReadSequence"];
                            CurrentRouteID = (int)dtbCustomerSearchResult.Rows[0]["RouteID"];
                        }
                    }
                    else
                    {
                        dtbCustomerSearchResult = RemoteObjects.Invoke<ICustomerUtils, DataTable>(
                            obj => obj.NavigateThroughCustomer(AccountNumber, NORDABEXInit.CompanyID, 2));
                    }

                    if (dtbCustomerSearchResult != null)
                    {
                        if (dtbCustomerSearchResult.Rows.Count > 0)
                        {
                            ResetModes();
                            if (!string.IsNullOrEmpty(LocationTextBox.Text))
                            {
                                LocationTextBox.Text = string.Empty;
                            }

                            // ClearLocationInfo reads blnLocationNumberTextChanged while it still
                            // holds its earlier value; the flag is only reset after the search
                            // below.
                            ClearLocationInfo();
                        }
                    }

                    fromNextOrPrevButton = true;


                    AccountNoSearchOperation();
                    blnAccountNumberTextChanged = false;
                    blnLocationNumberTextChanged = false;
                }
            }
            catch (FacadeException fex)
            {
                MessageBox.Show(this, fex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.ClientGenericError), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }
        /// <summary>
        /// Location counterpart of GetNextCustomer. It uses ILocationUtils with LocationNumber, and
        /// LocationNumberSearchOperation in place of the account search.
        /// </summary>
        private void GetNextLocation()
        {
            try
            {
                if (tsbSave.Enabled)
                {
                    MessageBox.Show(this, Globalization.GetMessage(ClientExceptionName.SaveNotSuccessful), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    if (LocationNumber == null)
                    {
                        LocationNumber = string.Empty;
                    }

                    if (SortByRouteReadSequence)
                    {
                        // Route navigation for locations uses the same inputs and the same
                        // ReadSequence/RouteID bookkeeping as the customer route path.
                        dtbLocationSearchResult = RemoteObjects.Invoke<ILocationUtils, DataTable>(
                           obj => obj.NavigateThroughLocationRoute(CustomerID, LocationID, NORDABEXInit.CompanyID, 1, CurrentReadSequence));

                        if (dtbLocationSearchResult != null && dtbLocationSearchResult.Rows.Count < 1)
                        {
                            MessageBox.Show("You have reached the end of the company.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        else
                        {
                            CurrentReadSequence = (int)dtbLocationSearchResult.Rows[0]["ReadSequence"];
                            CurrentRouteID = (int)dtbLocationSearchResult.Rows[0]["RouteID"];
                        }
                    }
                    else
                    {
                        dtbLocationSearchResult = RemoteObjects.Invoke<ILocationUtils, DataTable>(
                            obj => obj.NavigateThroughLocation(LocationNumber, NORDABEXInit.CompanyID, 1));
                    }

                    if (dtbLocationSearchResult != null)
                    {
                        if (dtbLocationSearchResult.Rows.Count > 0)
                        {
                            // ResetModes runs only when the first returned row has a non-empty
                            // LocationNo.
                            if (System.Convert.ToString(dtbLocationSearchResult.Rows[0]["LocationNo"]).Length > 0)
                            {
                                ResetModes();
                            }
                        }
                    }

                    fromNextOrPrevButton = true;

                    // The location search runs whether or not a location was found.
                    LocationNumberSearchOperation();

                    blnLocationNumberTextChanged = false;
                    blnAccountNumberTextChanged = false;


                }
            }
            catch (FacadeException fex)
            {
                MessageBox.Show(this, fex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.ClientGenericError), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// Opens the current location's short address in the default browser and does nothing when
        /// LocationNumber is empty. With an ESRI configuration it appends
        /// "?webmap=&lt;MapID&gt;&amp;find=&lt;encoded address&gt;" to the configured base URL.
        /// Without one it opens a Google Maps place URL. For example, the address "12 Main St" is
        /// encoded as "12+Main+St".
        /// </summary>
        private void GetMapLocation()
        {
            if (!String.IsNullOrEmpty(LocationNumber))
            {
                var locationInfo = RequestLocationInfoCardData();
                if (_esriConfiguration != null)
                {
                    string webmap = "?webmap=" + _esriConfiguration.MapID + "&find=" + HttpUtility.UrlEncode(locationInfo.ShortAddress);
                    string url = "";
                    // An empty BaseURL in the local configuration falls back to the ESRI BaseURL
                    // from the remote settings.
                    if (String.IsNullOrEmpty(_esriConfiguration.BaseURL))
                    {
                        url = RemoteSettingsManager.GetRemoteSettings().ESRI.BaseURL;
                    }
                    else
                    {
                        url = _esriConfiguration.BaseURL;
                    }
                    url += webmap;
                    System.Diagnostics.Process.Start(url);
                }
                else
                {
                    System.Diagnostics.Process.Start("https://www.google.com/maps/place/" + HttpUtility.UrlEncode(locationInfo.ShortAddress));
                }
            }
        }

        /// <summary>
        /// Moves to the preceding location with direction code 2. When a row comes back, it resets
        /// modes and empties the account text box and customer info, so the panel shows the
        /// location without a customer from before.
        /// </summary>
        private void GetPreviousLocation()
        {
            try
            {
                if (tsbSave.Enabled)
                {
                    MessageBox.Show(this, Globalization.GetMessage(ClientExceptionName.SaveNotSuccessful), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    if (LocationNumber == null)
                    {
                        LocationNumber = string.Empty;
                    }

                    if (AccountNumber == null)
                    {
                        AccountNumber = string.Empty;
                    }

                    if (SortByRouteReadSequence)
                    {
                        dtbLocationSearchResult = RemoteObjects.Invoke<ILocationUtils, DataTable>(
                          obj => obj.NavigateThroughLocationRoute(CustomerID, LocationID, NORDABEXInit.CompanyID, 2, CurrentReadSequence));

                        if (dtbLocationSearchResult != null && dtbLocationSearchResult.Rows.Count < 1)
                        {
                            MessageBox.Show("You have reached the beginning of the company.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        else
                        {
                            CurrentReadSequence = (int)dtbLocationSearchResult.Rows[0]["ReadSequence"];
                            CurrentRouteID = (int)dtbLocationSearchResult.Rows[0]["RouteID"];
                        }
                    }
                    else
                    {
                        dtbLocationSearchResult = RemoteObjects.Invoke<ILocationUtils, DataTable>(
                            obj => obj.NavigateThroughLocation(LocationNumber, NORDABEXInit.CompanyID, 2));
                    }

                    if (dtbLocationSearchResult != null)
                    {
                        if (dtbLocationSearchResult.Rows.Count > 0)
                        {
                            ResetModes();
                            if (!string.IsNullOrEmpty(AccountTextBox.Text))
                            {
                                AccountTextBox.Text = string.Empty;
                            }

                            // ClearCustomerInfo reads blnAccountNumberTextChanged before it is
                            // reset below, so a typed account number is still captured in
                            // changedInfo.
                            ClearCustomerInfo();
                        }
                    }

                    fromNextOrPrevButton = true;

                    LocationNumberSearchOperation();

                    blnLocationNumberTextChanged = false;
                    blnAccountNumberTextChanged = false;
                }
            }
            catch (FacadeException fex)
            {
                MessageBox.Show(this, fex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.ClientGenericError), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }
        #endregion
        #region "protected"

        /// <summary>
        /// Resets the customer side of the panel. It drops the info card's view model, zeroes
        /// CustomerID, empties AccountNumber and CustomerName, refreshes the form text and sets
        /// CustomerMode to 1. When the account was typed, the text box keeps the typed value
        /// instead of being emptied.
        /// </summary>
        protected void ClearCustomerInfo()
        {
            //if the account was changed by typing, then store the former account info in the changedInfo
            if (blnAccountNumberTextChanged)
            {
                // Clear removes any earlier entries, including location entries stored by
                // ClearLocationInfo, so changedInfo holds the former values of only the side
                // cleared last.
                changedInfo.Clear();
                changedInfo.Add("OldAccountNo", AccountNumber);
                // This must run before CustomerID is zeroed below, or the stored former ID would
                // be 0.
                changedInfo.Add("OldCustomerID", CustomerID.ToString());
            }

            _ControlPanelCustomerInfoCardControl.ViewModel = null;
            CustomerID = 0;

            if (!blnAccountNumberTextChanged)
            {
                AccountTextBox.Text = string.Empty;
                blnAccountNumberTextChanged = false;
            }

            AccountNumber = string.Empty;
            CustomerName = string.Empty;

            // The form text is requested after the account number and name have been emptied.
            RequestCustomFormText();
            CustomerMode = 1;
            
            if (Operation == ControlPanelOperation.Customer)
            {
                if (CustomerMode != 1)
                {
                    Operation = ControlPanelOperation.CustomerLocation;
                }
            }
        }

        /// <summary>
        /// Resets the location side of the panel. It drops the info card's view model, clears the
        /// basic info control, zeroes LocationID and sets LocationMode to 1. A typed location
        /// number stays in the text box and its former values go into changedInfo.
        /// </summary>
        protected void ClearLocationInfo()
        {
            //if the location was changed by typing, then store the former location info in the changedInfo
            if (blnLocationNumberTextChanged)
            {
                changedInfo.Clear();
                changedInfo.Add("OldLocationNo", LocationNumber);
                // This runs before LocationID is zeroed below, so changedInfo keeps the real
                // former ID.
                changedInfo.Add("OldLocationID", LocationID.ToString());
            }

            _ControlPanelLocationInfoCardControl.ViewModel = null;
            LocationBasicInfoControl.ClearLocationInfo();

            if (!blnLocationNumberTextChanged)
            {
                LocationTextBox.Text = string.Empty;
                blnLocationNumberTextChanged = false;
            }

            LocationID = 0;
            LocationMode = 1;

            if (Operation == ControlPanelOperation.Location)
            {
                if (LocationMode != 1)
                {
                    Operation = ControlPanelOperation.CustomerLocation;
                }
            }
        }

        /// <summary>
        /// Only the basic info control is cleared here; IDs, text boxes and the info cards are left
        /// as they are.
        /// </summary>
        protected void ClearAccountInfo()
        {
            CustomerBasicInfoControl.ClearAccountInfo();
        }

        #endregion


        /// <summary>
        /// Sets the tooltip text for long labels and controls with long text
        /// </summary>
        /// <param name="txtLength">tooltip will appear for text larger than this
        /// number</param>
        private void SetToolTipText(Control ctl, int txtLength)
        {
            // Shortens long NordabexLabel text to txtLength characters plus "..." and puts the
            // full text in the tooltip. For example, with txtLength 10, "Account Holder Name"
            // shows as "Account Ho...".
            string strText = string.Empty;         

            // The type must match exactly, so subclasses of NordabexLabel are walked as containers
            // and their child controls are handled instead.
            if (ctl.GetType() == typeof(NordabexLabel))
            {
                if (ctl.Text.Length > txtLength)
                {
                    strText = ctl.Text;
                    SetToolTip(ctl, strText);
                    ctl.Text = string.Empty;
                    ctl.Text = strText.Substring(0, txtLength) + "...";
                }
                else
                {
                    // A text within the limit clears any tooltip left over from a longer earlier
                    // value.
                    SetToolTip(ctl, string.Empty);
                }
            }
            else
            {
                // Recursing into children lets a single call on a form or panel reach every nested
                // label.
                foreach (Control c in ctl.Controls)
                {
                    SetToolTipText(c, txtLength);
                }
            }
        }
        #endregion

        #region "Event Handlers"

        #region "Account Lookup History"

        /// <summary>
        /// Compares with == against the first display item. For an empty history, FirstOrDefault
        /// gives null, so any non-null account counts as not first.
        /// </summary>
        private bool IsFirstHistoryAccount(AccountViewModel Account)
        {
            if (Account is null) return false;

            return Account == AccountLookupHistory.DisplayItems.FirstOrDefault();
        }

        private bool IsLastHistoryAccount(AccountViewModel Account)
        {
            if (Account is null) return false;

            return Account == AccountLookupHistory.DisplayItems.LastOrDefault();
        }


        /// <summary>
        /// An Add creates one drop-down button per new history item. A Remove finds every button
        /// with the same CustomerID and LocationID, then unhooks, removes and disposes it. Other
        /// actions such as Reset, Replace or Move are ignored and leave the drop-down as it is.
        /// </summary>
        private void AccountLookupHistory_AllItemsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    {
                        foreach (AccountViewModel item in e.NewItems)
                        {
                            var button = CreateAccountHistoryButton(item);
                            AttachAccountHistoryButton(button);
                            tsbBack.DropDownItems.Add(button);
                        }
                        break;
                    }
                case NotifyCollectionChangedAction.Remove:
                    {
                        foreach (AccountViewModel item in e.OldItems)
                        {
                            // GetAccountHistoryButtons returns an array copy, so removing items
                            // from DropDownItems inside this loop does not disturb the
                            // enumeration.
                            foreach (AccountToolStripButton button in GetAccountHistoryButtons(item))
                            {
                                DetachAccountHistoryButton(button);
                                tsbBack.DropDownItems.Remove(button);
                                button.Dispose();
                            }
                        }
                        break;
                    }
            }
        }

        private AccountToolStripButton CreateAccountHistoryButton(AccountViewModel Account)
        {
            if (Account is null) throw new ArgumentNullException(nameof(Account));

            return new AccountToolStripButton(Account);
        }

        private AccountToolStripButton[] GetAccountHistoryButtons(AccountViewModel Account)
        {
            // Cast expects every drop-down item to be an AccountToolStripButton and throws
            // InvalidCastException on any other item. Matching is by the two IDs, not by
            // reference.
            return tsbBack.DropDownItems
                .Cast<AccountToolStripButton>()
                .Where(o => o.Account.CustomerID == Account.CustomerID && o.Account.LocationID == Account.LocationID)
                .ToArray();
        }

        /// <summary>
        /// Attach and Detach are used in pairs, so a removed button no longer holds a Click handler
        /// pointing at this panel.
        /// </summary>
        private void AttachAccountHistoryButton(ToolStripMenuItem Button)
        {
            if (Button is null) throw new ArgumentNullException(nameof(Button));

            Button.Click += AccountHistoryLookupButton_Click;
        }

        private void DetachAccountHistoryButton(ToolStripMenuItem Button)
        {
            if (Button is null) throw new ArgumentNullException(nameof(Button));

            Button.Click -= AccountHistoryLookupButton_Click;
        }

        /// <summary>
        /// Loads the newly selected history account. The guard skips the load while
        /// IsSettingAccountLookupHistoryItem is set, and a null selection is ignored.
        /// </summary>
        private void AccountLookupHistory_SelectedItemChanged(object sender, EventArgs e)
        {
            if (IsSettingAccountLookupHistoryItem)
            {
                return;
            }

            var account = AccountLookupHistory.SelectedItem;

            if (account is null)
            {
                return;
            }

            OnRequestLoadAccount(account);
        }

        /// <summary>
        /// Cancels a history selection change while the panel is dirty and shows the same
        /// unsaved-changes warning as the navigation methods.
        /// </summary>
        private void AccountLookupHistory_SelectedItemChanging(object sender, CancelChangingEventArgs<AccountViewModel> e)
        {
            if (IsSettingAccountLookupHistoryItem)
            {
                return;
            }

            if (IsDirty)
            {
                MessageBox.Show(this, Globalization.GetMessage(ClientExceptionName.SaveNotSuccessful), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                e.Cancel = true;
            }
        }

        private void AccountLookupHistory_FilterApplied(object sender, EventArgs e)
        {
            SetBackEnabled();
        }

        /// <summary>
        /// Only sets SelectedItem; the dirty check and the load happen in the history's selection
        /// handlers.
        /// </summary>
        private void AccountHistoryLookupButton_Click(object sender, EventArgs e)
        {
            var button = sender as AccountToolStripButton;

            if (button is null) return;

            AccountLookupHistory.SelectedItem = button.Account;
        }

        /// <summary>
        /// Before the Back drop-down opens, bolds the item whose account equals the current
        /// selection and sets the normal font on the rest. A new bold Font is created each time it
        /// opens.
        /// </summary>
        private void tsbBack_DropDownOpening(object sender, EventArgs e)
        {
            var dropDown = sender as ToolStripSplitButton;

            if (dropDown is null) return;

            var selectedAccount = AccountLookupHistory.SelectedItem;
            var normalFont = dropDown.Font;
            var boldFont = new Font(dropDown.Font, FontStyle.Bold);

            foreach (AccountToolStripButton item in dropDown.DropDownItems)
            {
                if (selectedAccount is object && selectedAccount.Equals(item.Account))
                {
                    item.Font = boldFont;
                }
                else
                {
                    item.Font = normalFont;
                }
            }
        }

        private void tsbBack_ButtonClick(object sender, EventArgs e)
        {
            OnBackClicked();
        }

        /// <summary>
        /// Steps the history selection back by one display item. With no selection and a non-empty
        /// history, it selects the last item instead. When the first item is already selected, it
        /// does nothing.
        /// </summary>
        protected virtual void OnBackClicked()
        {
            var account = AccountLookupHistory.SelectedItem;

            if (account is null && AccountLookupHistory.DisplayItems.Any())
            {
                AccountLookupHistory.SelectedItem = AccountLookupHistory.DisplayItems
                    .LastOrDefault();
                return;
            }

            if (IsFirstHistoryAccount(account)) return;

            AccountViewModel previousAccount = null;

            lock (AccountLookupHistory)
            {
                if (!AccountLookupHistory.DisplayItems.Any()) return;

                // Walks forward until the selected account, remembering the item before it. For
                // example, with A, B, C and C selected, B is chosen. If the selection is not in
                // the list, the loop never breaks and the last item is chosen.
                foreach (var item in AccountLookupHistory.DisplayItems)
                {
                    if (item.Equals(account)) break;

                    previousAccount = item;
                }
            }

            if (previousAccount is object)
            {
                AccountLookupHistory.SelectedItem = previousAccount;
            }
        }

        /// <summary>
        /// Back is enabled whenever the filtered display list has at least one item, and disabled
        /// when it is empty. This is refreshed after each filter is applied.
        /// </summary>
        private void SetBackEnabled()
        {
            tsbBack.Enabled = AccountLookupHistory.DisplayItems.Any();
        }

        #endregion

        #region "Account Lookup"

        /// <summary>
        /// Rejects a null account and an account whose CustomerID and LocationID are both 0.
        /// Otherwise it only fills the account and location text boxes; any lookup follows from
        /// what reacts to those boxes or from an override.
        /// </summary>
        protected virtual void OnRequestLoadAccount(AccountViewModel Account)
        {
            if (Account is null) throw new ArgumentNullException(nameof(Account));
            if (Account.CustomerID == 0 && Account.LocationID == 0) throw new ArgumentException("No customer ID or location ID specified.");

            AccountTextBox.Text = Account.AccountNo;
            LocationTextBox.Text = Account.LocationNo;
        }

        /// <summary>
        /// Delegates to OnClearClicked.
        /// </summary>
        private void tsbClear_Click(object sender, EventArgs e)
        {
            OnClearClicked();
        }


        #endregion



        #endregion


    }
}
