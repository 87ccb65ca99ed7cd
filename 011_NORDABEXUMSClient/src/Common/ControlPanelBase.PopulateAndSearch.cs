/*
 * Loads customer and location data into the control panel form and runs its account-number and
 * location-number search operations. Each search reads the first row of a prepared result table,
 * may ask challenge questions, and then overwrites the shared state: IDs, numbers, text boxes,
 * modes and Operation. It then fills or clears the info cards, utility info and image ribbons,
 * shows popup notes, and raises a change event carrying the old values gathered in changedInfo.
 * The Request methods each fetch a one-row DataTable through RemoteObjects, map it to view models,
 * and enable or disable a delete menu item. The IDs must be set before the populate methods run.
 */
using NORDABEX.UMS.Client.Common.Controls.Location;
using NORDABEX.UMS.Client.Common.ViewModels.Common.FilterConditions;
using NORDABEX.UMS.Client.Common.ViewModels.Customer;
using NORDABEX.UMS.Client.Common.ViewModels.Images;
using NORDABEX.UMS.Client.ViewModels.Customers;
using NORDABEX.UMS.Client.ViewModels.Locations;
using NORDABEX.UMS.Client.Common.Windows;
using NORDABEX.UMS.Client.Controls.Common;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.ToolStrip;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Common;
using NORDABEX.UMS.Shared.Settings;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using WinForms = System.Windows.Forms;
using Models = NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.Client.Common
{
    public partial class ControlPanelBase : NordabexBaseEditForm, ITransferSearch, ICustomerSearch, ISearch
    {
        #region Protected Methods

        /// <summary>
        /// Builds the customer card model for the current CustomerID. The remote call passes true
        /// as its delete-check flag. The result is null when no row comes back; otherwise the
        /// address, name, type and bill-group fields are read from the first row only.
        /// </summary>
        protected virtual ControlPanelCustomerInfoViewModel RequestCustomerInfoCardData()
        {
            var checkDelete = true;
            var dt = RemoteObjects.Invoke((ICustomerUtils objCustomerUtils) => objCustomerUtils.GetCustomerBasicInfo2(CustomerID, checkDelete));

            // A null or empty table yields null, and the delete-customer menu item is then left as
            // it was.
            if ((dt == null) || (dt.Rows.Count == 0))
            {
                return null;
            }
            var row = dt.Rows[0];

            Models.Address address;
            // Without the address-view permission, an empty Address is used, so PrimaryAddress is
            // never null but shows no street, city or ZIP.
            if (AccessHelper.CanView(UMSActivity.Search_Empl_CanViewAddress))
            {
                address = new Address
                {
                    Address1 = row.GetValue<string>("CustomerAdrs1"),
                    City = row.GetValue<string>("CustomerCity"),
                    State = new State { StateAbv = row.GetValue<string>("StateAbv") },
                    ZIPCode = row.GetValue<string>("ZIPCode"),
                };
            }
            else
            {
                address = new Address();
            }

            var customer = new Customer
            {
                BusinessName = row.GetValue<string>("BusinessName"),
                PersonFName = row.GetValue<string>("PersonFName"),
                PersonMName = row.GetValue<string>("PersonMName"),
                PersonLName = row.GetValue<string>("PersonLName"),
                CustomerType = new Models.CustomerType { CustomerTypeID = row.GetValue<int>("CustomerTypeID") },
                IsBillGroup = row.GetValue<bool>("IsBillGroup"),
                PrimaryAddress = address,
            };

            var customerViewModel = new CustomerViewModel(customer);
            IEnumerable<LocationOwner> locationOwners = null;
            // IsBillGroup is nullable, and only a true value triggers the second remote call. When
            // it is null or false, locationOwners stays null and BillGroupLocations stays empty.
            if (customer.IsBillGroup.HasValue && customer.IsBillGroup.Value)
            {
                locationOwners = RemoteObjects.Invoke((ICustomer loc) => loc.ListCustomerBillGroupLocations(CustomerID));
            }

            var controlPanelCustomerInfoViewModel = new ControlPanelCustomerInfoViewModel()
            {
                Customer = customerViewModel
            };

            if (locationOwners != null)
            {
                controlPanelCustomerInfoViewModel.BillGroupLocations.AllItems.AddRange(locationOwners.Select(o => new LocationOwnerViewModel(o)));
            }

            // Side effect of every successful fetch: delete is enabled only when the row allows it
            // and the permission level for key 40 is at least 15.
            tsmDeleteCustomer.Enabled = row.GetValue<bool>("CanDeleteCustomer") && (AccessManager.GetPermission(40) >= 15);

            return controlPanelCustomerInfoViewModel;
        }

        /// <summary>
        /// An explicit Caption always wins. Otherwise the title is the resource text plus whatever
        /// suffix RequestCustomFormTextCore returns.
        /// </summary>
        protected void RequestCustomFormText()
        {
            if (string.IsNullOrEmpty(Caption))
            {
                Text = NORDABEX.UMS.Client.Properties.Resources.ControlPanelBase_CustomerControlPanel + RequestCustomFormTextCore();
            }
            else
            {
                Text = Caption;
            }
        }

        /// <summary>
        /// Returns " - account - name" only when both parts are non-empty. For example, account
        /// "1001" and name "Smith" give " - 1001 - Smith". If either part is missing, it returns an
        /// empty string, so the title is just the resource text.
        /// </summary>
        protected virtual string RequestCustomFormTextCore()
        {
            if ((!string.IsNullOrEmpty(AccountTextBox.Text)) && (!string.IsNullOrEmpty(CustomerName)))
            {
                var sb = new StringBuilder();
                sb.Append(" - ");
                sb.Append(AccountTextBox.Text);
                sb.Append(" - ");
                sb.Append(CustomerName);

                return sb.ToString();
            }

            return string.Empty;
        }

        /// <summary>
        /// Loads the location card and copies its property ID and active flag into form fields.
        /// When the fetch returns null, those fields keep their old values.
        /// </summary>
        protected void PopulateBaseLocationInfo()
        {
            LocationViewModel locationViewModel = null;
            try
            {
                locationViewModel = RequestLocationInfoCardData();

                if (locationViewModel != null)
                {
                    // The tooltip and LocationMode 2 are set only after the card holds real data.
                    // LocationMode 2 is the same value the search operations assign to a found
                    // location.
                    LocationBasicInfoControl.PopulateBaseLocationInfo(locationViewModel);
                    SetToolTipText(LocationBasicInfoControl, 19);
                    LocationMode = 2;
                    // A missing Property maps to 0 and an empty string. The string form uses the
                    // invariant culture so the number carries no locale-specific formatting.
                    intPropertyID = (locationViewModel.Model.Property == null) ? 0 : locationViewModel.Model.Property.PropertyID;
                    strPropertyID = (locationViewModel.Model.Property == null) ? string.Empty : locationViewModel.Model.Property.PropertyID.ToString(CultureInfo.InvariantCulture);
                    blnCntxChangeLocationNo = false;
                    isLocationActive = locationViewModel.Model.IsActive;
                }
            }
            finally
            {
                // Runs even if the fetch throws, so the card is always handed the latest result.
                // On an exception or an empty result, it is handed null.
                _ControlPanelLocationInfoCardControl.ViewModel = locationViewModel;
            }
        }

        /// <summary>
        /// Mirrors RequestCustomerInfoCardData for LocationID: it reads one row into a Location
        /// with its route, cycle, revenue class, owners, property and address. It returns null when
        /// the table is null or empty.
        /// </summary>
        protected virtual LocationViewModel RequestLocationInfoCardData()
        {
            var checkDelete = true;
            var dt = RemoteObjects.Invoke((ILocationUtils objLocationUtils) => objLocationUtils.GetLocationBasicInfo2(LocationID, checkDelete));

            if ((dt == null) || (dt.Rows.Count == 0))
            {
                return null;
            }
            var row = dt.Rows[0];

            var locationAddress = new LocationAddress
            {
                StreetName = row.GetValue<string>("StreetName"),
                StreetNo = row.GetValue<string>("StreetNo"),
                StreetSuffix = row.GetValue<string>("StreetSuffix"),
                City = row.GetValue<string>("City"),
                State = new State { StateAbv = row.GetValue<string>("StateAbv") },
                ZIPCode = row.GetValue<string>("ZIPCode"),
                BuildingNo = row.GetValue<string>("BuildingNo"),
                UnitNo = row.GetValue<string>("UnitNo"),
            };

            var location = new Location
            {
                Route = new Models.Route
                {
                    RouteNo = row.GetValue<string>("RouteNo"),
                    RouteDesc = row.GetValue<string>("RouteDesc"),
                    Cycle = new Cycle { CycleDesc = row.GetValue<string>("Cycle") },
                },
                RevenueClass = new RevenueClass { RevenueClassDesc = row.GetValue<string>("RevenueClass") },
                LocationDesc = row.GetValue<string>("Location"),
                Owner = new Customer { CustomerName = row.GetValue<string>("OwnerName") },
                BillGroupOwner = new Customer { CustomerID = row.GetValue<int>("BillGroupOwnerID"), CustomerName = row.GetValue<string>("BillGroupOwnerName") },
                ParcelNo = row.GetValue<string>("ParcelNo"),
                Property = new Models.Property { PropertyID = row.GetValue<int>("PropertyID") },
                Address = locationAddress,
                IsActive = row.GetValue<bool>("IsActive"),
            };

            var viewModel = new LocationViewModel(location);

            // The delete-location item requires the row flag and a permission level of at least 15
            // for key 41. It is untouched when no row is found.
            tsmDeleteLocation.Enabled = row.GetValue<bool>("CanDeleteLocation") && (AccessManager.GetPermission(41) >= 15);

            return viewModel;
        }

        /// <summary>
        /// Copies the form's current account state into the ribbon view model before any load. The
        /// values are stored even when images are not fetched, and ClearImageRibbons later tests
        /// those stored values.
        /// </summary>
        protected void PopulateAccountImageRibbon()
        {
            AccountImageRibbonViewModel.CompanyID = NORDABEXInit.CompanyID;
            AccountImageRibbonViewModel.AccountNo = AccountNumber;
            AccountImageRibbonViewModel.LocationNo = LocationNumber;
            AccountImageRibbonViewModel.CustomerID = CustomerID;
            AccountImageRibbonViewModel.LocationID = LocationID;
            AccountImageRibbonViewModel.IsOnShutoff = IsOnShutoff;
            AccountImageRibbonViewModel.IsPastDue = IsPastDue;
            AccountImageRibbonViewModel.IsBudgetBill = IsBudgetBill;
            AccountImageRibbonViewModel.OnArrangement = OnArrangement;
            AccountImageRibbonViewModel.UtilityStatusID = UtilityStatusID;

            // Images are fetched only with a positive company ID and a non-empty account number.
            // For example, company 0 or account "" leaves the ribbon unloaded.
            if ((AccountImageRibbonViewModel.CompanyID > 0) && (!string.IsNullOrEmpty(AccountImageRibbonViewModel.AccountNo)))
            {
                AccountImageRibbonViewModel.GetAccountImages();
            }
        }

        /// <summary>
        /// Tests the values stored on each ribbon view model, which were set by the last populate,
        /// not the form's current fields. Only ribbons that were loaded with valid keys get
        /// cleared, even after the search operations have already changed the IDs.
        /// </summary>
        protected void ClearImageRibbons()
        {
            if ((AccountImageRibbonViewModel.CompanyID > 0) && (!string.IsNullOrEmpty(AccountImageRibbonViewModel.AccountNo)))
            {
                AccountImageRibbonViewModel.ClearAccountImages();
            }

            if ((LocationImageRibbonViewModel.CompanyID > 0) && (!string.IsNullOrEmpty(LocationImageRibbonViewModel.LocationNo)))
            {
                LocationImageRibbonViewModel.ClearLocationImages();
            }
        }

        /// <summary>
        /// The location ribbon needs only a positive company ID and a non-empty location number to
        /// load. The location ID is copied but not tested.
        /// </summary>
        protected void PopulateLocationImageRibbon()
        {
            LocationImageRibbonViewModel.CompanyID = NORDABEXInit.CompanyID;
            LocationImageRibbonViewModel.LocationNo = LocationNumber;
            LocationImageRibbonViewModel.LocationID = LocationID;

            if ((LocationImageRibbonViewModel.CompanyID > 0) && (!string.IsNullOrEmpty(LocationImageRibbonViewModel.LocationNo)))
            {
                LocationImageRibbonViewModel.GetLocationImages();
            }
        }

        /// <summary>
        /// Refreshes the utility info and both image ribbons for the current pair. The search
        /// operations call this only when both IDs are positive and one of the text-changed flags
        /// is set.
        /// </summary>
        protected void PopulateUtilityInfo()
        {
            CustomerBasicInfoControl.PopulateUtilityInfo(CustomerID, LocationID);

            PopulateAccountImageRibbon();
            PopulateLocationImageRibbon();
        }

        /// <summary>
        /// Fetches popup notes for the current customer and location and shows them modally,
        /// centred on this form. The window is disposed when it closes. Any exception becomes an
        /// error message box, so the search operations continue and still raise their change event.
        /// </summary>
        protected void LoadPopupNotes()
        {
            try
            {
                // The IDs are cast to nullable ints, so a zero ID is sent as 0, not as null.
                ModelCollection<PopupNote> notes = RemoteObjects.Invoke((ICommonUtils obj) => obj.FetchPopupNotes((int?)CustomerID, (int?)LocationID));

                // The window opens only when at least one note comes back.
                if (notes.Count() > 0)
                {
                    PopupViewModel viewModel = new PopupViewModel();
                    List<PopupNoteViewModel> noteVM = new List<PopupNoteViewModel>();

                    foreach (PopupNote n in notes)
                    {
                        noteVM.Add(new PopupNoteViewModel(n));
                    }

                    viewModel.Notes = noteVM;

                    using (ViewPopupNotesWindow viewPopupNotesWindow = new ViewPopupNotesWindow())
                    {
                        viewPopupNotesWindow.ViewModel = viewModel;
                        viewPopupNotesWindow.OwnerForm = this;
                        viewPopupNotesWindow.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                        viewPopupNotesWindow.ShowDialog();
                    }
                }
            }
            catch (NORDABEX.UMS.ExceptionManager.FacadeException ex)
            {
                WinForms.MessageBox.Show(this, ex.Message, Text, WinForms.MessageBoxButtons.OK, WinForms.MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                WinForms.MessageBox.Show(this, ex.Message, Text, WinForms.MessageBoxButtons.OK, WinForms.MessageBoxIcon.Error);
            }
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Applies the first row of dtbCustomerSearchResult to the form. A row with an account
        /// number sets the customer and its location. With no match and a changed text box, the
        /// entry is cleared. In every case the pair is then checked to refresh or clear the
        /// displays, show popup notes and raise the change event.
        /// </summary>
        private void AccountNoSearchOperation()
        {
            Models.Customer customer = null;
            Models.Location location = null;

            try
            {
                // changedInfo is cleared so the event reports only old values recorded in this
                // run. Each branch adds each key once.
                changedInfo.Clear();

                if ((dtbCustomerSearchResult != null) && (dtbCustomerSearchResult.Rows.Count > 0) && (Convert.ToString(dtbCustomerSearchResult.Rows[0]["AccountNo"]).Length > 0))
                {
                    //Performs challenge questions unless focus is leaving
                    if (!blnAccountNoLeaving)
                    {
                        // Declining the challenge returns before any state changes or event. The
                        // finally block still runs, with customer and location both null.
                        if (!AskChallengeQuestions(Convert.ToInt32(dtbCustomerSearchResult.Rows[0]["CustomerID"])))
                        {
                            return;
                        }
                    }

                    // fromNextOrPrevButton is a one-shot flag: navigation keeps
                    // CurrentReadSequence, while any fresh search resets it to 0.
                    if (fromNextOrPrevButton)
                    {
                        fromNextOrPrevButton = false;
                    }
                    else
                    {
                        CurrentReadSequence = 0;
                    }

                    bool isCustomerGroup = false;

                    // The old values are captured before AccountNumber and CustomerID are
                    // overwritten below.
                    changedInfo.Add("OldAccountNo", AccountNumber);
                    changedInfo.Add("OldCustomerID", CustomerID.ToString());

                    customer = new Models.Customer()
                    {
                        AccountNo = Convert.ToString(dtbCustomerSearchResult.Rows[0]["AccountNo"]),
                        CustomerID = Convert.ToInt32(dtbCustomerSearchResult.Rows[0]["CustomerID"]),
                    };

                    AccountNumber = customer.AccountNo;
                    CustomerID = customer.CustomerID;
                    AccountTextBox.Text = AccountNumber;
                    AccountTextBox.IsEnabled = true;

                    // The customer card loads after the new CustomerID has been assigned.
                    PopulateBaseCustomerInfo();
                    CustomerMode = 2;

                    // In payment mode, a bill-group customer prompts the user. Answering yes
                    // suppresses loading the row's location so the panel works at customer level.
                    if (IsPayment && Convert.ToBoolean(dtbCustomerSearchResult.Rows[0]["IsBillGroup"]))
                    {
                        if (WinForms.MessageBox.Show(this, "Do you want to make a Group Payment?", Text, WinForms.MessageBoxButtons.YesNo, WinForms.MessageBoxIcon.Question) == WinForms.DialogResult.Yes)
                        {
                            isCustomerGroup = true;
                        }
                        else
                        {
                            isCustomerGroup = false;
                        }
                    }

                    // A location is taken from the row only when it is non-null, positive, and
                    // this is not a group payment. Otherwise LocationID becomes 0, the location
                    // box is emptied, and Operation is Customer.
                    if ((dtbCustomerSearchResult.Rows[0]["LocationID"] != DBNull.Value) && (Convert.ToInt32(dtbCustomerSearchResult.Rows[0]["LocationID"]) > 0) && !isCustomerGroup)
                    {
                        changedInfo.Add("OldLocationNo", LocationNumber);
                        changedInfo.Add("OldLocationID", LocationID.ToString());
                        location = new Models.Location()
                        {
                            LocationID = Convert.ToInt32(dtbCustomerSearchResult.Rows[0]["LocationID"]),
                            LocationNo = Convert.ToString(dtbCustomerSearchResult.Rows[0]["LocationNo"]),
                        };
                        LocationID = location.LocationID;
                        LocationNumber = location.LocationNo;
                        LocationTextBox.Text = LocationNumber;
                        LocationMode = 2;
                        Operation = ControlPanelOperation.CustomerLocation;
                    }
                    else
                    {
                        changedInfo.Add("OldLocationNo", LocationNumber);
                        changedInfo.Add("OldLocationID", LocationID.ToString());
                        LocationID = 0;
                        LocationNumber = string.Empty;
                        LocationTextBox.IsEnabled = true;
                        LocationTextBox.Text = string.Empty;
                        Operation = ControlPanelOperation.Customer;
                    }
                    // An empty location number clears the location card. A positive LocationID
                    // reloads it from the server.
                    if (LocationNumber.Length == 0)
                    {
                        ClearLocationInfo();
                    }
                    if (LocationID > 0)
                    {
                        PopulateBaseLocationInfo();
                    }
                }
                else if (blnAccountNumberTextChanged)
                {
                    if (!string.IsNullOrEmpty(AccountTextBox.Text) && dtbCustomerSearchResult != null)
                    {
                        WinForms.MessageBox.Show(this, ResourceHolder.GetMessage(233.ToString()), Text, WinForms.MessageBoxButtons.OK, WinForms.MessageBoxIcon.Asterisk);

                        return;
                    }
                    AccountTextBox.Text = string.Empty;
                    changedInfo.Add("OldAccountNo", AccountNumber);
                    changedInfo.Add("OldCustomerID", CustomerID.ToString());

                    // Dropping LocationID when both IDs are set makes the pair check below fall
                    // into its clearing branch. For example, customer 5 with location 9 becomes 5
                    // and 0.
                    if (CustomerID > 0 && LocationID > 0)
                    {
                        LocationID = 0;
                    }

                    AccountLookupHistory.SelectedItem = null;
                }

                // Runs for either branch: an empty account box always clears the customer card.
                if (string.IsNullOrEmpty(AccountTextBox.Text))
                {
                    ClearCustomerInfo();
                }

                // With both IDs, utility info refreshes only if a text box changed. Otherwise,
                // each missing side is cleared unless its mode is 1, and account info and ribbons
                // are cleared.
                if (CustomerID > 0 && LocationID > 0)
                {
                    if (blnAccountNumberTextChanged || blnLocationNumberTextChanged)
                    {
                        PopulateUtilityInfo();
                    }
                }
                else
                {
                    if ((CustomerID == 0) && (CustomerMode != 1))
                    {
                        ClearCustomerInfo();
                    }

                    if ((LocationID == 0) && (LocationMode != 1))
                    {
                        ClearLocationInfo();
                    }

                    ClearAccountInfo();
                    ClearImageRibbons();
                }

                // Notes are shown whenever either ID is positive, including a customer-only or
                // location-only state.
                if (LocationID > 0 || CustomerID > 0)
                {
                    LoadPopupNotes();
                }

                // Reports an account-number change with the old values gathered above, even when
                // none were recorded.
                RaiseAccountOrLocationNumberChanged(ChangeType.AccountNumber, changedInfo);
            }
            finally
            {
                // Always records the lookup in history, passing null for a customer or location
                // that was not resolved.
                AddAccountLookupHistoryItem(customer, location);
            }
        }

        /// <summary>
        /// Mirror of AccountNoSearchOperation driven by dtbLocationSearchResult. Challenge
        /// questions require an owning customer. The no-match message does not stop the clearing.
        /// There is no group-payment prompt, and CustomerMode drops to 0 whenever no customer is
        /// set.
        /// </summary>
        private void LocationNumberSearchOperation()
        {
            Models.Customer customer = null;
            Models.Location location = null;

            try
            {
                changedInfo.Clear();

                if ((dtbLocationSearchResult != null) && (dtbLocationSearchResult.Rows.Count > 0) && (Convert.ToString(dtbLocationSearchResult.Rows[0]["LocationNo"]).Length > 0))
                {
                    //Performs challenge questions unless focus is leaving
                    if (!blnLocationNoLeaving)
                    {
                        var custId = dtbLocationSearchResult.Rows[0]["CustomerID"];
                        // A location without an owning customer skips the challenge questions
                        // entirely.
                        if (custId != DBNull.Value && custId != null)
                        {
                            if (!AskChallengeQuestions(Convert.ToInt32(custId)))
                            {
                                return;
                            }
                        }
                    }

                    if (fromNextOrPrevButton)
                    {
                        fromNextOrPrevButton = false;
                    }
                    else
                    {
                        CurrentReadSequence = 0;
                    }
                    changedInfo.Add("OldLocationNo", LocationNumber);
                    changedInfo.Add("OldLocationID", LocationID.ToString());

                    location = new Models.Location()
                    {
                        LocationID = Convert.ToInt32(dtbLocationSearchResult.Rows[0]["LocationID"]),
                        LocationNo = Convert.ToString(dtbLocationSearchResult.Rows[0]["LocationNo"]),
                    };

                    // The number and ID are set before PopulateBaseLocationInfo, because the
                    // location card is fetched by LocationID.
                    LocationNumber = location.LocationNo;
                    LocationID = location.LocationID;
                    LocationTextBox.Text = LocationNumber;
                    LocationTextBox.IsEnabled = true;

                    PopulateBaseLocationInfo();
                    LocationMode = 2;

                    // The owner is taken from the row only when CustomerID is non-null and
                    // positive. Otherwise the account is blanked and Operation is Location.
                    if ((dtbLocationSearchResult.Rows[0]["CustomerID"] != DBNull.Value) && (Convert.ToInt32(dtbLocationSearchResult.Rows[0]["CustomerID"]) > 0))
                    {
                        changedInfo.Add("OldAccountNo", AccountNumber);
                        changedInfo.Add("OldCustomerID", CustomerID.ToString());
                        customer = new Models.Customer()
                        {
                            AccountNo = Convert.ToString(dtbLocationSearchResult.Rows[0]["AccountNo"]),
                            CustomerID = Convert.ToInt32(dtbLocationSearchResult.Rows[0]["CustomerID"]),
                        };
                        CustomerID = customer.CustomerID;
                        AccountNumber = customer.AccountNo;
                        AccountTextBox.Text = AccountNumber;
                        CustomerMode = 2;
                        Operation = ControlPanelOperation.CustomerLocation;
                    }
                    else
                    {
                        changedInfo.Add("OldAccountNo", AccountNumber);
                        changedInfo.Add("OldCustomerID", CustomerID.ToString());
                        CustomerID = 0;
                        AccountNumber = string.Empty;
                        AccountTextBox.Text = string.Empty;
                        AccountTextBox.IsEnabled = true;
                        Operation = ControlPanelOperation.Location;
                    }
                    if (AccountNumber.Length == 0)
                    {
                        ClearCustomerInfo();
                    }

                    // The customer card reloads only for a positive CustomerID. Otherwise
                    // CustomerMode is reset to 0.
                    if (CustomerID > 0)
                    {
                        PopulateBaseCustomerInfo();
                    }
                    else
                    {
                        CustomerMode = 0;
                    }
                }
                else if (blnLocationNumberTextChanged)
                {
                    // Message 289 is informational here: execution continues, so the box is
                    // emptied and the old location is still recorded.
                    if (!string.IsNullOrEmpty(LocationTextBox.Text) && dtbLocationSearchResult != null)
                    {
                        WinForms.MessageBox.Show(this, ResourceHolder.GetMessage(289.ToString()), Text, WinForms.MessageBoxButtons.OK, WinForms.MessageBoxIcon.Asterisk);
                    }

                    LocationTextBox.Text = string.Empty;
                    changedInfo.Add("OldLocationNo", LocationNumber);
                    changedInfo.Add("OldLocationID", LocationID.ToString());

                    // Dropping CustomerID when both IDs are set sends the pair check below into
                    // its clearing branch.
                    if (LocationID > 0 && CustomerID > 0)
                    {
                        CustomerID = 0;
                    }
                    AccountLookupHistory.SelectedItem = null;
                }

                // An empty location box always clears the location card, whichever branch ran.
                if (string.IsNullOrEmpty(LocationTextBox.Text))
                {
                    ClearLocationInfo();
                }

                // Same reconciliation as the account path. The difference is that clearing a
                // missing customer also resets CustomerMode to 0.
                if ((CustomerID > 0) && (LocationID > 0))
                {
                    if (blnLocationNumberTextChanged || blnAccountNumberTextChanged)
                    {
                        PopulateUtilityInfo();
                    }
                }
                else
                {
                    if ((CustomerID == 0) && (CustomerMode != 1))
                    {
                        ClearCustomerInfo();
                        CustomerMode = 0;
                    }

                    if ((LocationID == 0) && (LocationMode != 1))
                    {
                        ClearLocationInfo();
                    }

                    ClearAccountInfo();
                    ClearImageRibbons();
                }

                // Popup notes appear whenever either ID is still positive after the updates above.
                if (LocationID > 0 || CustomerID > 0)
                {
                    LoadPopupNotes();
                }

                // Reports a location-number change with the old values recorded in this run.
                RaiseAccountOrLocationNumberChanged(ChangeType.LocationNumber, changedInfo);
            }
            finally
            {
                // Always records the lookup in history. It passes null for whatever was not
                // resolved, including after a declined challenge.
                AddAccountLookupHistoryItem(customer, location);
            }
        }
        #endregion
    }
}
