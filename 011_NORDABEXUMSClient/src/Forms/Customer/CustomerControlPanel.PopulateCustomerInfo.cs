/*
 * Loads a customer and/or location account into the control panel's tabs, toolbar and child
 * controls, and holds the helpers that loading and saving use. OnRequestLoadAccount copies the IDs
 * and numbers from the chosen account and picks Operation. It then runs the base customer, base
 * location and utility steps before PopulateCustomerInfo. PopulateCustomerInfo fetches the account
 * into dsCustomer, sets tab modes and enabled states from which IDs are nonzero, and binds the
 * data through CustomerControl, LocationControl and OwnerControl. It also filters the NoteFor list
 * in dsComboBoxes, which PopulateComboboxes fills. Other members encrypt and decrypt companion
 * columns, build report limit DataSets, log customer views on pool threads and clear control
 * values recursively.
 */
using System;
using System.Data;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Common.ViewModels.Customer;
using NORDABEX.UMS.Client.Common.ViewModels.Location;
using NORDABEX.UMS.Client.Controls.Customer.ControlPanel;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.CheckBox;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.TextBox;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.Client.Forms.Customer
{
    public partial class CustomerControlPanel : ControlPanelBase
    {
        #region Partial Methods
        /// <summary>
        /// Opens the reset-login dialog only when CanResetWebLogin allows it and the panel has no
        /// unsaved edits. IsResettingWebLogin stays true for the whole attempt and is cleared in
        /// finally, even when the dialog or the view model throws.
        /// </summary>
        private void ResetWebLogin()
        {
            if (!CanResetWebLogin)
            {
                return;
            }
            IsResettingWebLogin = true;
            try
            {
                if (!IsDirty)
                {
                    using (var ResetCusLogWindowViewModel = new ResetCustomerLoginViewModel())
                    {
                        ResetCusLogWindowViewModel.CustomerID = CustomerID;
                        ResetCusLogWindowViewModel.LocationID = LocationID;
                        ResetCusLogWindowViewModel.UserAltered = NORDABEXInit.UserIDNo;
                        // Passes the Version_No of the first Customer row, so dsCustomer must
                        // already hold a loaded customer row; on an empty table Rows[0] throws and
                        // the generic catch below reports it.
                        ResetCusLogWindowViewModel.CustomerVersionNo = dsCustomer.Tables["Customer"].Rows[0].GetValue<byte[]>("Version_No");
                        // Initialize runs only after every ID and the version are set on the view
                        // model.
                        ResetCusLogWindowViewModel.Initialize();

                        using (var ResetCusLogWindow = new NORDABEX.UMS.Client.Common.Windows.Customer.ResetCustomerLoginWindow())
                        {
                            ResetCusLogWindow.OwnerForm = this;
                            ResetCusLogWindow.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner;
                            ResetCusLogWindow.ViewModel = ResetCusLogWindowViewModel;
                            ResetCusLogWindow.ShowDialog();
                            // Clears the owner once the modal dialog has closed, so the disposed
                            // window keeps no reference to this form.
                            ResetCusLogWindow.OwnerForm = null;
                        }
                        // When the dialog changed the customer, its new version is copied back
                        // into the cached row. A later save from this panel then carries the
                        // current version instead of the one read at load time.
                        if (ResetCusLogWindowViewModel.IsCustomerDirty)
                        {
                            dsCustomer.Tables["Customer"].Rows[0]["Version_No"] = ResetCusLogWindowViewModel.CustomerVersionNo;
                        }
                    }
                }
                else
                {
                    // While IsDirty is true the dialog is never shown; the user gets this warning
                    // instead.
                    MessageBox.Show(this, Globalization.GetMessage(ClientExceptionName.UnableToResetWebLogin), Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (ExceptionManager.FacadeException ex)
            {
                // Facade exceptions show their own message, while any other exception is turned
                // into text by CustomMessage.Get.
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                IsResettingWebLogin = false;
            }
        }

        /// <summary>
        /// Fetches every lookup list for the current company in one remote call and hands the same
        /// DataSet to each user control. If the call returns null, the method returns early and the
        /// controls are left as they were. IsPopulatingComboBoxes is true only during this work.
        /// </summary>
        private void PopulateComboboxes()
        {
            IsPopulatingComboBoxes = true;
            try
            {
                dsComboBoxes = RemoteObjects.Invoke<ICustomerUtils, DataSet>(objCustUtils => objCustUtils.CustomerControlPanelPrePopulate(NORDABEXInit.CompanyID));
                if (dsComboBoxes == null)
                {
                    return;
                }

                // Each user control receives the whole DataSet and reads the tables it needs. The
                // NoteFor table in this set is filtered later by PopulateCustomerInfo.
                UserControls.ForEach(o => o.PopulateComboBoxes(dsComboBoxes));
            }
            catch (ExceptionManager.FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                IsPopulatingComboBoxes = false;
            }
        }

        /// <summary>
        /// Has no catch block, so a failing remote call or a missing table propagates to the
        /// caller; OnRequestLoadAccount catches and shows such errors. The finally block still
        /// clears IsPopulatingCustomerInfo, requests the form text and runs each control's
        /// after-hook.
        /// </summary>
        private void PopulateCustomerInfo()
        {
            IsPopulatingCustomerInfo = true;
            try
            {
                // The before-hook runs before any shared state is reset; its matching after-hook
                // runs in finally, so controls always see both calls.
                UserControls.ForEach(o => o.OnBeforePopulateCustomerInfo());

                blnAccountNumberTextChanged = false;
                blnLocationNumberTextChanged = false;
                LocationControl.ResetOldBillPeriodCycle();
                OwnerControl.PreparePopulateCustomerInfo();

                // Payment arrangements start in AddNew and switch to ReadOnly further down only
                // for an existing customer when the feature is enabled.
                tpgPaymentArrangements.Mode = NORDABEX.UMS.FWK.UI.FormMode.AddNew;

                // A customer ID of 0 under the Customer operation means a new customer is being
                // entered, so the customer tab opens for adding.
                if (CustomerID == 0 && Operation == ControlPanelOperation.Customer)
                {
                    tpgCustomer.Mode = NORDABEX.UMS.FWK.UI.FormMode.AddNew;
                }

                // Both values stay 0 unless a CustomerLocation row supplies them, and 0 means they
                // are not re-applied after binding.
                int tmpCycle = 0;
                int tmpRoute = 0;

                // Check for a move-in
                if (CustomerID > 0 && LocationID > 0 && !IsSaveClicked && AccessManager.GetPermission(40) > 1 && AccessManager.GetPermission(41) > 1) { CheckMoveIN(); }

                // dsCustomer is replaced on every load. The code that follows reads the Customer
                // table without checking it exists, while Suffix and CustomerLocation are treated
                // as optional.
                dsCustomer = RemoteObjects.Invoke<ICustomer, DataSet>(objCustomer => objCustomer.GetCustomerInfo(AccountNumber, NORDABEXInit.CompanyID, NORDABEXInit.UserIDNo, LocationID));

                if (dsCustomer.Tables["Customer"].Rows.Count > 0)
                {
                    DataRow dr = dsCustomer.Tables["Customer"].Rows[0];
                    // Only the first customer row is used.
                    CustomerControl.SetPreviousNoPay(dr);
                }

                if (dsCustomer.Tables.Contains("Suffix"))
                {
                    CustomerControl.PopulateSuffix(dsCustomer);
                }

                #region Populate Customer Data

                // The customer tab is enabled when a customer exists or one is being added. An
                // existing customer puts the tab into ReadOnly, and its prior mode is stored in
                // enmCustModeBefore. After a save, IsSaveClicked keeps the mode stored earlier
                // from being overwritten by the ReadOnly mode set on the first load.
                if (CustomerID > 0 || Operation == ControlPanelOperation.Customer)
                {
                    if (CustomerID > 0)
                    {
                        if (!IsSaveClicked)
                        {
                            enmCustModeBefore = tpgCustomer.Mode;
                        }

                        tpgCustomer.Mode = NORDABEX.UMS.FWK.UI.FormMode.ReadOnly;
                        CustomerControl.SetAddressAutoPayTabFormModes(NORDABEX.UMS.FWK.UI.FormMode.ReadOnly);

                        if (NORDABEXInit.IsPaymentArrangementEnabled)
                        {
                            tpgPaymentArrangements.Mode = NORDABEX.UMS.FWK.UI.FormMode.ReadOnly;
                        }
                    }
                    tpgCustomer.EnableControl(true);
                    CustomerControl.SetGeoCodeEnabled();
                    CustomerControl.SetCountryStateLookupButtonEnabled(true);
                    tpgPaymentArrangements.EnableControl(true);

                    if (Operation == ControlPanelOperation.Customer)
                    {
                        CustomerControl.SetCustomerTypeIDFocus();
                    }

                    // With no location, for example under the Customer operation with LocationID
                    // 0, the location country/state lookup is disabled.
                    if (LocationID == 0)
                    {
                        LocationControl.SetCountryStateLookupEnabled(false);
                    }
                }
                else
                {
                    tpgCustomer.EnableControl(false);
                    CustomerControl.SetGeoCodeDisabled();
                }

                #endregion Populate Customer Data

                #region Populate Location Data

                // Mirrors the customer block for the location tab. An existing location goes
                // ReadOnly with its prior mode kept in enmLocModeBefore, and the Location
                // operation brings the tab to the front.
                if (LocationID > 0 || Operation == ControlPanelOperation.Location)
                {
                    if (LocationID > 0)
                    {
                        if (!IsSaveClicked)
                        {
                            enmLocModeBefore = tpgLocation.Mode;
                        }

                        tpgLocation.Mode = NORDABEX.UMS.FWK.UI.FormMode.ReadOnly;
                    }
                    tpgLocation.EnableControl(true);
                    if (Operation == ControlPanelOperation.Location)
                    {
                        tabControlPanel.SelectedTab = tpgLocation;
                        LocationControl.SetStreetNoFocus();
                    }
                    LocationControl.SetHasLocationIDOrLocation(true);
                }
                else
                {
                    tpgLocation.EnableControl(false);
                    LocationControl.SetHasLocationIDOrLocation(false);
                }

                #endregion Populate Location Data

                // Runs after both tabs have their modes and enabled states set.
                CustomerControl.SetResetLoginEnabled();

                #region Allow other tabs to load

                // These tabs and toolbar actions are enabled only when both a customer and a
                // location exist. Otherwise this block leaves them as they were, and the
                // CustomerID == 0 block below disables most of them explicitly.
                if (CustomerID > 0 && LocationID > 0)
                {
                    tpgHistory.EnableControl(true);
                    tpgDemographics.EnableControl(true);
                    tpgUsage.EnableControl(true);
                    tsbPayment.Available = true;
                    tsbTransfer.Available = true;
                    tsbTransfer.EnableControl(true);
                    tsbMiscFee.Available = true;
                    tsbProcessBill.Available = true;
                    tsbPayment.EnableControl(true);
                    tsbMiscFee.EnableControl(true);
                    tsbProcessBill.EnableControl(true);
                    LocationControl.SetMeterReadButtonEnabled(true);
                    tsbPayment.EnableControl(true);
                    tpgAudit.EnableControl(true);
                }

                #endregion Allow other tabs to load

                #region Status ToolStrip

                // Only UtilityStatusID 1 enables move-out and schedule-final; every other value
                // disables both.
                if (this.UtilityStatusID == 1)
                {
                    tsmMoveOut.EnableControl(true);
                    tsbScheduleFinal.EnableControl(true);
                }
                else
                {
                    tsmMoveOut.EnableControl(false);
                    tsbScheduleFinal.EnableControl(false);
                }

                #endregion Status ToolStrip

                #region Populate Notes, ServiceOrder

                // The NoteFor filter works on the table's DefaultView, so every control bound to
                // that view sees only the remaining rows. For example, CustomerID 0 with
                // LocationID 5 hides CONST_VAL 1 and 2, and an empty filter shows all rows.
                // dsComboBoxes must already be loaded here.
                if (CustomerID > 0 || LocationID > 0)
                {
                    if (CustomerID == 0)
                    {
                        dsComboBoxes.Tables["NoteFor"].DefaultView.RowFilter = "CONST_VAL <> 1 AND CONST_VAL <> 2";
                    }
                    else if (LocationID == 0)
                    {
                        dsComboBoxes.Tables["NoteFor"].DefaultView.RowFilter = "CONST_VAL <> 1 AND CONST_VAL <> 3";
                        ServiceOrderControl.SetServiceOrderStatusEnabled(false);
                        // In this branch LocationID is 0, so the argument is false and the service
                        // order tab is disabled.
                        tpgServiceOrder.EnableControl(LocationID > 0);
                    }
                    else
                    {
                        dsComboBoxes.Tables["NoteFor"].DefaultView.RowFilter = string.Empty;
                    }
                    if (LocationID > 0)
                    {
                        // LocationID is positive inside this branch, so the tab is always enabled
                        // here.
                        tpgServiceOrder.EnableControl(LocationID > 0);
                        ServiceOrderControl.SetServiceOrderStatusEnabled(true);
                    }
                    tpgNotes.EnableControl(true);
                }
                else
                {
                    tpgNotes.EnableControl(false);
                    ServiceOrderControl.SetServiceOrderStatusEnabled(false);
                }

                #endregion Populate Notes, ServiceOrder

                if (CustomerID == 0)
                {
                    // Inside this block CustomerID is 0, so both conditions reduce to whether
                    // Operation is Customer.
                    CustomerControl.SetCountryStateLookupButtonEnabled(Operation == ControlPanelOperation.Customer || (Operation == ControlPanelOperation.CustomerLocation && CustomerID > 0));
                    CustomerControl.SetPhoneEnabled(Operation == ControlPanelOperation.Customer || (Operation == ControlPanelOperation.CustomerLocation && CustomerID > 0));
                    LocationControl.SetDepositsTabPageEnabled(false);
                    tpgHistory.EnableControl(false);
                    tpgDemographics.EnableControl(LocationID > 0);
                    tpgUsage.EnableControl(false);
                    tsbPayment.EnableControl(false);
                    tsbMiscFee.EnableControl(false);
                    tsmMoveOut.EnableControl(false);
                    tsmCancelMoveIn.EnableControl(false);
                    tsmCancelMoveIn.Visible = false;
                    tsbScheduleFinal.EnableControl(false);
                    tsbTransfer.EnableControl(false);
                    tsbProcessBill.EnableControl(false);
                    tpgAudit.EnableControl(false);
                }
                tsmCreateLocationTemplate.Available = true;
                // The template menu item is always made available, but it is enabled only when a
                // location is loaded and SetupLocationTemplatesViewModel.CanAddTemplates is true.
                tsmCreateLocationTemplate.EnableControl(LocationID > 0 && SetupLocationTemplatesViewModel.CanAddTemplates);

                #region CUstomer Codes / Location Codes

                // Customer codes are enabled only when CustomerMode equals 2 and the operation
                // includes the customer. Every other combination disables them, and the location
                // code/permit page follows the same rule with LocationMode.
                if ((Operation == ControlPanelOperation.Customer || Operation == ControlPanelOperation.CustomerLocation))
                {
                    if (CustomerMode == 2)
                    {
                        CustomerControl.SetCustCodesEnabled(true);
                    }
                    else
                    {
                        CustomerControl.SetCustCodesEnabled(false);
                    }
                }
                else
                {
                    CustomerControl.SetCustCodesEnabled(false);
                }
                if ((Operation == ControlPanelOperation.Location || Operation == ControlPanelOperation.CustomerLocation))
                {
                    if (LocationMode == 2)
                    {
                        LocationControl.SetCodePermitTabPageEnabled(true);
                    }
                    else
                    {
                        LocationControl.SetCodePermitTabPageEnabled(false);
                    }
                }
                else
                {
                    LocationControl.SetCodePermitTabPageEnabled(false);
                }

                #endregion CUstomer Codes / Location Codes

                #region Bind Data to Controls

                // Binding is split in two around a reset of the dirty state. OK and Save are
                // disabled after the first step and again after the location binding below, so a
                // finished load leaves the panel unchanged whatever the bindings did to IsDirty.
                CustomerControl.BindCustomerData1();

                IsDirty = false;
                ocgOKCancel.OKBtnEnabled = false;
                ocgOKCancel.CancelBtnText = "&Close";
                tsbSave.Enabled = false;

                CustomerControl.BindCustomerData2();
                CustomerControl.PopulateAccountNotes(dsCustomer);

                if (dsCustomer.Tables.Contains("CustomerLocation"))
                {
                    // blnLocationDataLoading is raised while location values are bound and is
                    // cleared once cycle and route have been re-applied.
                    blnLocationDataLoading = true;

                    string streetName = string.Empty;
                    string crossStreet = string.Empty;
                    string region = string.Empty;
                    string location = string.Empty;

                    int propertyId;

                    if (dsCustomer.Tables["CustomerLocation"].Rows.Count > 0)
                    {
                        // RouteID and CycleID are converted with Convert.ToInt32, so both must
                        // hold values in the first location row; a DBNull throws.
                        tmpRoute = Convert.ToInt32(dsCustomer.Tables["CustomerLocation"].Rows[0]["RouteID"]);
                        streetName = dsCustomer.Tables["CustomerLocation"].Rows[0]["StreetName"].ToString();
                        crossStreet = dsCustomer.Tables["CustomerLocation"].Rows[0]["CrossStreet"].ToString();
                        region = dsCustomer.Tables["CustomerLocation"].Rows[0]["Region"].ToString();
                        location = dsCustomer.Tables["CustomerLocation"].Rows[0]["Location"].ToString();
                        tmpCycle = Convert.ToInt32(dsCustomer.Tables["CustomerLocation"].Rows[0]["CycleID"]);

                        // PropertyID is parsed leniently, so an empty or non-numeric value gives
                        // 0, the same as when no row exists.
                        int.TryParse(dsCustomer.Tables["CustomerLocation"].Rows[0]["PropertyID"].ToString(), out propertyId);
                    }
                    else
                    {
                        propertyId = 0;
                    }

                    LocationControl.SetPropertyID(propertyId);
                    LocationControl.SetControlBindings(dsCustomer, "CustomerLocation", false);
                    LocationControl.SetCustomerComboBindings(streetName, crossStreet, region, location);

                    // Writes back the cycle and route captured before SetControlBindings, so the
                    // row and the controls end with the loaded values. For example, CycleID 4 read
                    // earlier is set on the control and stored in the row again, while a value of
                    // 0 is skipped.
                    if (tmpCycle > 0)
                    {
                        LocationControl.SetCycleID(tmpCycle);
                        dsCustomer.Tables["CustomerLocation"].Rows[0]["CycleID"] = tmpCycle;
                    }

                    if (tmpRoute > 0)
                    {
                        LocationControl.SetRouteID(tmpRoute);
                        dsCustomer.Tables["CustomerLocation"].Rows[0]["RouteID"] = tmpRoute;
                    }

                    blnLocationDataLoading = false;
                    IsDirty = false;
                    ocgOKCancel.OKBtnEnabled = false;
                    ocgOKCancel.CancelBtnText = "&Close";
                    tsbSave.Enabled = false;

                    // With no location row the location and owner controls are cleared. Only when
                    // LocationMode is 1 is a new default row added, which gives the bindings a row
                    // to edit.
                    if (dsCustomer.Tables["CustomerLocation"].Rows.Count == 0)
                    {
                        LocationControl.ClearAllControls();
                        OwnerControl.ClearAllControls();
                        OwnerControl.ClearControlNoCustomerLocation();

                        // Set Default Value Customer Location
                        if (LocationMode == 1)
                        {
                            DataRow drLocation = dsCustomer.Tables["CustomerLocation"].NewRow();
                            SetDefaultValues(drLocation);
                            dsCustomer.Tables["CustomerLocation"].Rows.Add(drLocation);
                            // CompanyID is assigned after SetDefaultValues, so the current company
                            // wins over anything the defaults put there.
                            dsCustomer.Tables["CustomerLocation"].Rows[0]["CompanyID"] = NORDABEXInit.CompanyID;
                            LocationControl.SetCompanyDefaultValuesForLocation();
                        }
                    }
                    else
                    {
                        LocationControl.SetupLocationControlValues(streetName, crossStreet, location);
                        // Owner details are loaded only when the rental box is checked after
                        // binding; otherwise owner fields are cleared.
                        if (LocationControl.GetIsRentalChecked())
                        {
                            OwnerControl.PopulateOwnerCustomerInfo();
                        }
                        else
                        {
                            OwnerControl.ClearOwnerDuringPopulate();
                        }
                    }
                }

                #endregion Bind Data to Controls

                // These fills run after binding so they work from the freshly loaded dsCustomer.
                // The private-customer hiding runs after them, so it applies to the values just
                // filled.
                LocationControl.PopulateServices();
                CustomerControl.PopulateAccountStatus();
                CustomerControl.PopulateDocuments();
                LocationControl.PopulateDeposits();

                CustomerControl.HideDataForPrivateCustomer();
                OwnerControl.HideDataForPrivateCustomer();

                #region Populate UDC / Permit

                LocationControl.PopulateLocationUDCFromCustomerData();
                LocationControl.PopulateLocationPermitFromCustomerData();
                LocationControl.PopulateLocationNotes(dsCustomer);

                #endregion Populate UDC / Permit
                LocationControl.LoadCustomFields(LocationID);
                CustomerControl.ToggleBudgetBillDisplay();
                CustomerControl.LazyLoadCustomerData();
                LocationControl.LazyLoadCustomerData();
                OwnerControl.LazyLoadCustomerData();

                // UtilityStatusID 3 or 0 hides and disables cancel move-in. Any other value shows
                // and enables it, which overrides the hide done in the no-customer block above.
                if (this.UtilityStatusID == 3 || this.UtilityStatusID == 0)
                {
                    tsmCancelMoveIn.Visible = false;
                    tsmCancelMoveIn.Enabled = false;
                }
                else
                {
                    tsmCancelMoveIn.Visible = true;
                    tsmCancelMoveIn.Enabled = true;
                }
                // The view is logged on a thread-pool thread, so the remote call does not hold up
                // the UI. A failure there is only published, never shown. CustomerID is copied
                // into a local, so the worker logs the ID that was loaded even if the property
                // changes before it runs.
                if (CustomerID > 0)
                {
                    int LookupID = CustomerID;
                    System.Threading.ThreadPool.QueueUserWorkItem((o) =>
                    {
                        try
                        {
                            RemoteObjects.Invoke<IAdministration>(obj => obj.LogCustomerView(NORDABEXInit.UserIDNo, LogAction.CustomerView, LookupID, NORDABEXInit.MachineName));
                        }
                        catch (System.Exception ex)
                        {
                            NORDABEX.UMS.ExceptionManager.Publisher.Publish(ex);
                        }
                    });
                }
            }
            finally
            {
                // The loading flag is cleared before RequestCustomFormText and the after-hooks
                // run, so those see the load as finished, even after an exception.
                IsPopulatingCustomerInfo = false;
                RequestCustomFormText();
                UserControls.ForEach(o => o.OnAfterPopulateCustomerInfo());
                
            }
        }

        /// <summary>
        /// Runs the base handler first, then copies the account's IDs and numbers into the panel.
        /// Operation becomes CustomerLocation when both IDs are positive, Customer or Location when
        /// only one is, and stays unchanged when both are 0. The four populate steps run in a fixed
        /// order, ending with PopulateCustomerInfo, and any exception from them is shown here.
        /// </summary>
        protected override void OnRequestLoadAccount(NORDABEX.UMS.Client.ViewModels.Common.AccountViewModel Account)
        {
            base.OnRequestLoadAccount(Account);
            try
            {
                CustomerID = Account.CustomerID;
                AccountNumber = Account.AccountNo;
                LocationID = Account.LocationID;
                LocationNumber = Account.LocationNo;

                if (Account.CustomerID > 0 && Account.LocationID > 0)
                {
                    Operation = ControlPanelOperation.CustomerLocation;
                }
                else if (Account.CustomerID > 0)
                {
                    Operation = ControlPanelOperation.Customer;
                }
                else if (Account.LocationID > 0)
                {
                    Operation = ControlPanelOperation.Location;
                }

                PopulateBaseCustomerInfo();
                PopulateBaseLocationInfo();
                PopulateUtilityInfo();
                PopulateCustomerInfo();
            }
            catch (ExceptionManager.FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Fetches the full customer info again but uses the result only to refresh account and
        /// location notes; dsCustomer is not replaced. Remote errors are not caught in this method.
        /// </summary>
        private void PopulateAccountLocationNotes()
        {
            var notesDs = RemoteObjects.Invoke<ICustomer, DataSet>(objCustomer => objCustomer.GetCustomerInfo(AccountNumber, NORDABEXInit.CompanyID, NORDABEXInit.UserIDNo, LocationID));
            CustomerControl.PopulateAccountNotes(notesDs);
            LocationControl.PopulateLocationNotes(notesDs);
        }

        /// <summary>
        /// Adds only the named columns the table lacks; existing columns are kept even when their
        /// type differs. byte[] columns default to an empty array and ignore defaultValue, while
        /// other types take defaultValue as converted by DataColumn. For example, names {"A","B"}
        /// with A already present add only B.
        /// </summary>
        internal void AddStandardColumns(DataTable dataTableOriginal, string[] columnNames, Type type, string defaultValue)
        {
            for (int Index = 0; Index < columnNames.Length; Index++)
            {
                if (dataTableOriginal.Columns.Contains(columnNames[Index]) == false)
                {
                    if (type == typeof(byte[]))
                    {
                        DataColumn dc = new DataColumn(columnNames[Index], type);
                        dc.DefaultValue = new byte[0];
                        dataTableOriginal.Columns.Add(dc);
                    }
                    else
                    {
                        DataColumn dc = new DataColumn(columnNames[Index], type);
                        dc.DefaultValue = defaultValue;
                        dataTableOriginal.Columns.Add(dc);
                    }
                }
            }
        }

        /// <summary>
        /// Works on the first row only. Each named column that exists, is not DBNull and holds a
        /// non-empty byte array is decrypted into its companion column named with a "String"
        /// suffix. That companion column must exist. Null or empty values leave the companion as it
        /// was, and an empty table is skipped.
        /// </summary>
        internal void ConvertBinaryToStringData(DataTable dataTableOriginal, string[] columnNames)
        {
            if (dataTableOriginal.Rows.Count > 0)
            {
                for (int Index = 0; Index < columnNames.Length; Index++)
                {
                    if (dataTableOriginal.Columns.Contains(columnNames[Index]))
                    {
                        if (dataTableOriginal.Rows[0][columnNames[Index]] != DBNull.Value)
                        {
                            if (((byte[])dataTableOriginal.Rows[0][columnNames[Index]]).Length > 0)
                            {
                                dataTableOriginal.Rows[0][columnNames[Index] + "String"] = objTripleEncrypt.Decrypt((byte[])dataTableOriginal.Rows[0][columnNames[Index]]);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reverses ConvertBinaryToStringData for the first row. A blank or whitespace companion
        /// value sets the binary column to DBNull, and any other value is encrypted into it. A
        /// DBNull companion leaves the binary column untouched. BeginEdit is not ended in this
        /// method, so the changes stay as proposed values until EndEdit or AcceptChanges is called
        /// on the row.
        /// </summary>
        internal void ConvertStringToBinaryData(DataTable dataTableOriginal, string[] columnNames)
        {
            if (dataTableOriginal.Rows.Count > 0)
            {
                dataTableOriginal.Rows[0].BeginEdit();

                for (int Index = 0; Index < columnNames.Length; Index++)
                {
                    if (dataTableOriginal.Columns.Contains(columnNames[Index] + "String") == true)
                    {
                        if (dataTableOriginal.Rows[0][columnNames[Index] + "String"] != DBNull.Value)
                        {
                            if ((Convert.ToString(dataTableOriginal.Rows[0][columnNames[Index] + "String"])).Trim().Length == 0)
                            {
                                dataTableOriginal.Rows[0][columnNames[Index]] = DBNull.Value;
                            }
                            else
                            {
                                dataTableOriginal.Rows[0][columnNames[Index]] = objTripleEncrypt.Encrypt(Convert.ToString(dataTableOriginal.Rows[0][columnNames[Index] + "String"]));
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fetches the customer's UDC rows remotely and names the table CustomerUDC, whatever name
        /// the service gave it.
        /// </summary>
        internal DataTable PopulateUDC(int customerID)
        {
            var tbl = RemoteObjects.Invoke<ICustomer, DataTable>(objCustomer => objCustomer.ListCustomerUDC(customerID));
            tbl.TableName = "CustomerUDC";
            return tbl;
        }

        /// <summary>
        /// Gives every control in the array the same tooltip text.
        /// </summary>
        internal void SetButtonToolTip(Control[] arrControls, string toolTip)
        {
            foreach (Control ctl in arrControls)
            {
                SetToolTip(ctl, toolTip);
            }
        }

        /// <summary>
        /// Reads the current service order and usage control state and passes it to the overload
        /// that builds the DataSet.
        /// </summary>
        private DataSet GetLimits()
        {
            return GetLimits(
                ServiceOrderControl.IsViewAllChecked, ServiceOrderControl.IsViewAllEnabled, ServiceOrderControl.ServiceOrderStatusSelectedValue,
                UsageControl.IsPrintingUsageReport, UsageControl.ServiceSelectedValue);
        }

        /// <summary>
        /// Builds the limits DataSet for reports. CustLoc has one row, with an AccountNo column
        /// always present and a LocationNo column only when a location is loaded. tblCompany holds
        /// the current CompanyID. For example, with LocationID 0 and view-all checked and enabled,
        /// CustLoc has only AccountNo, and its value is left DBNull. On error the message is shown
        /// and the partly built set is still returned.
        /// </summary>
        private DataSet GetLimits(bool isViewAllChecked, bool isViewAllEnabled, object serviceOrderStatusSelectedValue, bool isPrintingUsageReport, object serviceSelectedValue)
        {
            var limitsDs = new DataSet();
            try
            {
                // Set up the Limits dataset
                var custLocData = new DataTable("CustLoc");
                custLocData.Columns.Add("AccountNo");
                var custLocDataRow = custLocData.NewRow();

                if (LocationID != 0)
                {
                    custLocData.Columns.Add("LocationNo");
                    custLocDataRow["LocationNo"] = LocationNumber;
                }

                // AccountNo is filled unless view-all is both checked and enabled, so an unchecked
                // or disabled view-all limits the report to this account.
                if (!isViewAllChecked || !isViewAllEnabled)
                {
                    custLocDataRow["AccountNo"] = AccountNumber;
                }

                custLocData.Rows.Add(custLocDataRow);

                var companyData = new DataTable("tblCompany");
                companyData.Columns.Add("CompanyID", typeof(int));
                var companyDataRow = companyData.NewRow();
                companyDataRow["CompanyID"] = NORDABEXInit.CompanyID;
                companyData.Rows.Add(companyDataRow);

                limitsDs.Tables.Add(custLocData);
                limitsDs.Tables.Add(companyData);

                // Load Report-Specific Limits
                if (isPrintingUsageReport)
                {
                    // Usage
                    var selectedService = serviceSelectedValue;
                    if (selectedService != null)
                    {
                        // A selected value that can't be converted throws and is caught below, so
                        // the set is returned without tblService. A service value of 0 or less
                        // also adds no service table.
                        int selectedServiceInt = Convert.ToInt32(selectedService);
                        if (selectedServiceInt > 0)
                        {
                            var servicesData = new DataTable("tblService");
                            servicesData.Columns.Add("ServiceID");
                            servicesData.Rows.Add(selectedServiceInt);

                            limitsDs.Tables.Add(servicesData);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return limitsDs;
        }

        /// <summary>
        /// Logs a sensitive-information view for the current customer on a pool thread. The ID is
        /// captured at call time, and failures are published rather than shown.
        /// </summary>
        internal void OnShowSensitiveInformation(object sender, EventArgs e)
        {
            // Log sensitive information viewing
            int LookupID = CustomerID;
            System.Threading.ThreadPool.QueueUserWorkItem((o) =>
            {
                try
                {
                    RemoteObjects.Invoke<IAdministration>(obj => obj.LogCustomerView(NORDABEXInit.UserIDNo, LogAction.ViewSensitiveInfo, LookupID, NORDABEXInit.MachineName));
                }
                catch (System.Exception ex)
                {
                    NORDABEX.UMS.ExceptionManager.Publisher.Publish(ex);
                }
            });
        }

        /// <summary>
        /// Matches exact runtime types with GetType, so a subclass of one of these controls is not
        /// cleared directly and is only reached through the child recursion if it has children.
        /// Combo selections are reset only when the combo has items. Children are visited only for
        /// controls that match none of the listed types.
        /// </summary>
        internal void ClearControlData(Control controlToClear)
        {
            if (controlToClear.GetType() == typeof(NordabexLblStrTxtGrp))
            {
                ((NordabexLblStrTxtGrp)controlToClear).TextBoxText = "";
            }
            else if (controlToClear.GetType() == typeof(NordabexLblComboGrp))
            {
                if (((NordabexLblComboGrp)controlToClear).ComboBoxItems.Count > 0)
                {
                    ((NordabexLblComboGrp)controlToClear).ComboBoxSelectedIndex = -1;
                }
            }
            else if (controlToClear.GetType() == typeof(NordabexCheckBox))
            {
                ((NordabexCheckBox)controlToClear).Checked = false;
            }
            else if (controlToClear.GetType() == typeof(StringTextBox))
            {
                ((StringTextBox)controlToClear).Text = "";
            }
            else if (controlToClear.GetType() == typeof(CurrencyTextBox))
            {
                ((CurrencyTextBox)controlToClear).Text = "";
            }
            else if (controlToClear.HasChildren)
            {
                foreach (Control ctl in controlToClear.Controls)
                {
                    ClearControlData(ctl);
                }
            }
        }
        #endregion Partial Methods
    }
}
