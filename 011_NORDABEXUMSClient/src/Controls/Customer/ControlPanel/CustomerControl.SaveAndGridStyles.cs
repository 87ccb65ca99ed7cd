/*
 * Part of the customer panel control that saves the customer's encrypted identity numbers and
 * draft account number, changes the account status, styles its grids, geocodes and previews the
 * customer address, and hosts the deferred-charge and custom-field view models. Most members read
 * or write shared state: the CustomerData data set, the dtbCustStateCounty table behind the county
 * combo, dsReportFilter, and the two hosted view models. Each hosted view model is wired to its
 * host control by an Initialize method, filled by Load, checked by IsValid, written by Save and
 * released from Dispose. The state and county handlers refilter the county list whenever the
 * selected state changes. The recurring payment preview fetches a report layout, then its data,
 * then opens the preview form.
 */
using Nordabex.Ums.Security.Cryptography;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Common.Controls.Admin;
using NORDABEX.UMS.Client.Common.ViewModels.Accounts;
using NORDABEX.UMS.Client.Common.ViewModels.Admin;
using NORDABEX.UMS.Client.Common.Windows.Admin;
using NORDABEX.UMS.Client.Presentation.Forms;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Client.ViewModels.Admin;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.FWK.UI.DataGridColumnStyles;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Client;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.Taxes;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Reports;
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using FormMode = NORDABEX.UMS.FWK.UI.FormMode;
using ClientExceptionName = NORDABEX.UMS.Client.Utils.Enumerations.ClientExceptionName;
using ErrorType = NORDABEX.UMS.Client.Utils.Enumerations.ErrorType;
using ReportAction = NORDABEX.UMS.FWK.UI.ControlEnumerations.ReportAction;

namespace NORDABEX.UMS.Client.Controls.Customer.ControlPanel
{
    using Common = NORDABEX.UMS.Client.Common;
    using Utilities = NORDABEX.UMS.Client.Common.Utilities;

    public partial class CustomerControl : ControlPanelUserControlBase
    {
        /// <summary>
        /// This function saves the secure values of SSN, DLNo
        /// </summary>
        internal bool SaveSecureValues()
        {
            // Any exception from reading controls, encrypting or writing the row is reported in a
            // message box, and the method returns false.
            try
            {
                // Assumes the Customer table holds exactly the customer being edited in its first
                // row.
                var customerRow = CustomerData.Tables["Customer"].Rows[0];

                // NonConcealedText gives the real typed value rather than the masked text shown in
                // the box.
                string ssn = ltgPersonSSNString.NonConcealedText;
                string dln = ltgPersonDLNoString.NonConcealedText;
                               
                // If SSN/DLN is empty, set it to null
                byte[] encryptedSsn = string.IsNullOrWhiteSpace(ssn) ? null : objTripleEncrypt.Encrypt(ssn.Trim());
                // Blank or whitespace-only input stores null instead of encrypting an empty
                // string, so a cleared field and a never-set field end up the same.
                byte[] encryptedDln = string.IsNullOrWhiteSpace(dln) ? null : objTripleEncrypt.Encrypt(dln.Trim());

                // A newly added DataRow has no Original version, so a new customer skips the
                // change test and the duplicate prompt and goes straight to writing the values.
                if (customerRow.HasVersion(DataRowVersion.Original))
                {
                    // The Original version holds the bytes last accepted into the data set, which
                    // is what the new ciphertext is compared against.
                    var originalSsn = customerRow["PersonSSN", DataRowVersion.Original] as byte[];
                    var originalDln = customerRow["PersonDLNo", DataRowVersion.Original] as byte[];

                    // A value counts as changed if exactly one side is null, or both are present
                    // and differ byte by byte. Two nulls count as unchanged. For example, a
                    // previously empty SSN that is now typed in is null against non-null, so it is
                    // changed.
                    bool ssnChanged = (originalSsn == null && encryptedSsn != null) ||
                                      (originalSsn != null && encryptedSsn == null) ||
                                      (originalSsn != null && encryptedSsn != null && !originalSsn.SequenceEqual(encryptedSsn));

                    bool dlnChanged = (originalDln == null && encryptedDln != null) ||
                                      (originalDln != null && encryptedDln == null) ||
                                      (originalDln != null && encryptedDln != null && !originalDln.SequenceEqual(encryptedDln));

                    // When neither value differs from the stored original, the method returns true
                    // at once and nothing below it runs.
                    if (!ssnChanged && !dlnChanged)
                    {
                        return true;
                    }

                    // Only a changed value is sent to the duplicate check. The unchanged one goes
                    // as null, so a customer's existing number is not checked again.
                    byte[] ssnToCheck = ssnChanged ? encryptedSsn : null;
                    byte[] dlnToCheck = dlnChanged ? encryptedDln : null;

                    // The helper checks other customers in the company, excluding this CustomerID,
                    // and may show a prompt owned by this control. The result decides whether the
                    // save continues.
                    var resultOption = Common.Utilities.CheckAndDisplayDuplicateSsnDln(ssnToCheck, dlnToCheck, AccessManager.CompanyID, CustomerID, ResourceHolder.GetString("CustomerControl.DuplicateSsnDln.Prompt.Caption"), Globalization.GetMessage(ClientExceptionName.DuplicateSsnDln), this);
                    // OK and No return true, and Cancel and Abort return false, without reaching
                    // the writes below. Any other result falls through and stores the new values.
                    switch (resultOption)
                    {
                        case DialogResult.OK:
                        case DialogResult.No:
                            return true;
                        case DialogResult.Cancel:
                        case DialogResult.Abort:
                            return false;
                    }
                }

                // A null from blank input is written as the column value, so the column is
                // cleared.
                customerRow["PersonSSN"] = encryptedSsn;
                customerRow["PersonDLNo"] = encryptedDln;

                // Update the DraftAccountNo (even if it is empty)
                var passwordString = ltgDraftAccountNoString;
                // When the concealed value is empty but the box holds visible text, that text is
                // copied into the concealed value so it is saved.
                if (string.IsNullOrEmpty(passwordString.NonConcealedText))
                {
                    if (!string.IsNullOrEmpty(passwordString.ControlGroup.TextBoxText))
                    {
                        passwordString.NonConcealedText = passwordString.ControlGroup.TextBoxText;
                    }
                }

                // Unlike SSN and DL number, the draft account number is encrypted even when empty,
                // as the earlier comment says.
                byte[] encryptedBytes = objTripleEncrypt.Encrypt(ltgDraftAccountNoString.NonConcealedText);
                customerRow["DraftAccountNo"] = encryptedBytes;

                // AcceptChanges makes the values just written the Original version of every row in
                // CustomerData. The next call therefore compares against them.
                CustomerData.AcceptChanges();
                return true;
            }
            catch (Exception exc)
            {
                MessageBox.Show("Error saving secure values: " + exc.Message, "Error",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// Saves Account Status
        /// </summary>
        internal void SaveAccountStatus()
        {
            // Writes only when the combo differs from the cached intAccountStatusID. The unboxing
            // cast needs SelectedValue to hold a boxed int.
            if (intAccountStatusID != (int)lcgAccountStatusID.SelectedValue)
            {
                InnerSaveAccountStatus();
            }
        }


        /// <summary>
        /// Makes two remote calls: it fetches the account by intCustomerLocationID, sets the new
        /// status ID on it, then sends it to ChangeAccountStatus together with the current user ID.
        /// </summary>
        private void InnerSaveAccountStatus()
        {
            int status = (int)lcgAccountStatusID.SelectedValue;
            var Account = RemoteObjects.Invoke((ICodeLibrary codeLibrary) => codeLibrary.FetchAccount(intCustomerLocationID));
            Account.AccountStatus.AccountStatusID = status;
            Account = RemoteObjects.Invoke((ICodeLibrary codeLibrary) => codeLibrary.ChangeAccountStatus(Account, Account.AccountStatus, AccessManager.UserIDNo));
        }

        /// <summary>
        /// Runs the base post-save handling first. Once the customer has a positive ID, it switches
        /// the address and auto-payment tab pages to Normal mode.
        /// </summary>
        internal override void OnAfterSave(DataTable saveResult)
        {
            base.OnAfterSave(saveResult);
            if (CustomerID > 0)
            {
                tpgCustAddress.Mode = FormMode.Normal;
                tpgCustAutoPayment.Mode = FormMode.Normal;
            }
        }

        // Sets the grid style and loads it into the grid
        private void ApplyUDCGridStyle()
        {
            DataGridTableStyle tStyle;

            tStyle = new DataGridTableStyle { RowHeadersVisible = false, MappingName = "CustomerUDC" };

            // The ID, sequence and audit columns are mapped with width 0, so they stay in the
            // style but do not show. Only Caption (160) and UDCVal (345) are visible.
            DataGridColumnStyle tStyle_CustomerUDCID = new DataGridIntegerColumn
            {
                MappingName = "CustomerUDCID",
                HeaderText = "CustomerUDCID",
                Width = 0
            };
            tStyle.GridColumnStyles.Add(tStyle_CustomerUDCID);

            DataGridColumnStyle tStyle_CustomerID = new DataGridIntegerColumn
            {
                MappingName = "CustomerID",
                HeaderText = "CustomerID",
                Width = 0
            };
            tStyle.GridColumnStyles.Add(tStyle_CustomerID);

            DataGridColumnStyle tStyle_UDCID = new DataGridIntegerColumn
            {
                MappingName = "UDCID",
                HeaderText = "UDCID",
                Width = 0
            };
            tStyle.GridColumnStyles.Add(tStyle_UDCID);

            DataGridColumnStyle tStyle_UDCValID = new DataGridIntegerColumn
            {
                MappingName = "UDCValID",
                HeaderText = "UDCValID",
                Width = 0
            };
            tStyle.GridColumnStyles.Add(tStyle_UDCValID);

            DataGridColumnStyle tStyle_UDCSeq = new DataGridStringColumn
            {
                MappingName = "UDCSeq",
                HeaderText = "UDCSeq",
                Width = 0
            };
            tStyle.GridColumnStyles.Add(tStyle_UDCSeq);

            // Caption and UDCVal have blank headers, and a null caption shows as empty text
            // instead of the grid's default null text.
            DataGridColumnStyle tStyle_Caption = new DataGridStringColumn
            {
                MappingName = "Caption",
                HeaderText = "",
                Width = 160,
                NullText = ""
            };
            tStyle.GridColumnStyles.Add(tStyle_Caption);

            DataGridColumnStyle tStyle_UDCVal = new DataGridStringColumn
            {
                MappingName = "UDCVal",
                HeaderText = "",
                Width = 345
            };
            tStyle.GridColumnStyles.Add(tStyle_UDCVal);

            DataGridColumnStyle tStyle_DateAltered = new DataGridDateTimeColumn
            {
                MappingName = "DateAltered",
                HeaderText = "DateAltered",
                Width = 0
            };
            tStyle.GridColumnStyles.Add(tStyle_DateAltered);

            DataGridColumnStyle tStyle_UserAltered = new DataGridStringColumn
            {
                MappingName = "UserAltered",
                HeaderText = "UserAltered",
                Width = 0
            };
            tStyle.GridColumnStyles.Add(tStyle_UserAltered);

            // only add style if one doesn't exist.
            if (grdCustomerUDC.TableStyles.Count <= 0)
            {
                // The style is built on every call, but it is attached only while the grid has no
                // table style at all. Repeat calls therefore leave the first style in place.
                grdCustomerUDC.TableStyles.Add(tStyle);
            }

        }

        // Sets the grid style and loads it into the grid
        private void ApplyAccountMessagesGridStyle()
        {
            // Checks by mapping name, so the style and its data source are created only once per
            // grid. Unlike the UDC grid, nothing is built when the style already exists.
            if (!grdAccountMessages.TableStyles.Contains("AccountMessages"))
            {
                // Two visible columns, 173 and 175 wide. The message type column keeps its default
                // header text.
                DataGridTableStyle tStyle = new DataGridTableStyle { RowHeadersVisible = false, MappingName = "AccountMessages" };

                DataGridColumnStyle tStyle_MessageType = new DataGridStringColumn
                {
                    MappingName = "MessageType",
                    Width = 173
                };
                tStyle.GridColumnStyles.Add(tStyle_MessageType);

                // Message Value
                DataGridColumnStyle tStyle_MessageValue = new DataGridStringColumn
                {
                    MappingName = "MessageValue",
                    HeaderText = "",
                    Width = 175
                };
                tStyle.GridColumnStyles.Add(tStyle_MessageValue);

                // The style is added to the grid before BuildDataSourceFromGridStyle is given that
                // same style.
                grdAccountMessages.TableStyles.Add(tStyle);

                // 'Prevent binding to a dataset that is already bound
                grdAccountMessages.BuildDataSourceFromGridStyle(tStyle);

            }
        }

        /// <summary>
        /// Follows the same once-only pattern as the account messages grid, with a single Notes
        /// column 348 wide.
        /// </summary>
        private void ApplyAccountNotesGridStyle()
        {
            if (!grdAccountNotes.TableStyles.Contains("AccountNotes"))
            {
                DataGridTableStyle tStyle = new DataGridTableStyle { RowHeadersVisible = false, MappingName = "AccountNotes" };

                DataGridColumnStyle tStyle_Notes = new DataGridStringColumn()
                {
                    MappingName = "Notes",
                    Width = 348
                };
                tStyle.GridColumnStyles.Add(tStyle_Notes);

                grdAccountNotes.TableStyles.Add(tStyle);

                // 'Prevent binding to a dataset that is already bound
                grdAccountNotes.BuildDataSourceFromGridStyle(tStyle);
            }
        }

        /// <summary>
        /// Returns false without calling the service unless the tax interface is licensed and the
        /// data set has a CustomerAddress table.
        /// </summary>
        internal bool GeoCodeCustomerAdrs(bool force)
        {
            if (!NORDABEXInit.IsLicensed(NORDABEXInit.TaxInterface)) return false;

            if (CustomerData != null && CustomerData.Tables.Contains("CustomerAddress"))
            {
                var addressTable = CustomerData.Tables["CustomerAddress"];
                // The address table is passed by ref, so addressTable may point to a different
                // table after the call. The primary-address lookup below reads whatever comes
                // back. State, county and country lookup tables come from the combo box data set.
                var success = SdkClientUtils.GeoCodeAddress(
                    NORDABEXInit.CompanyID,
                    GeoCodeAddressEntity.Customer,
                    ref addressTable,
                    force,
                    ComboBoxesData.Tables[ComboEnumerations.State],
                    ComboBoxesData.Tables[ComboEnumerations.County],
                    ComboBoxesData.Tables[ComboEnumerations.Country]);

                if (success)
                {
                    // Picks the first address row whose primary flag column equals 1 and shows its
                    // GeoCode. If there is no primary row, the box is left unchanged.
                    var primaryAddress = addressTable.Select($"{SDK.Common.CompanyContactAssoc.IsPrimary} = 1").FirstOrDefault();
                    if (primaryAddress != null)
                        ltgGeoCode.TextBoxText = primaryAddress.GetValue<string>("GeoCode");
                }

                return success;
            }

            return false;
        }
        /// <summary>
        /// Button handler that forces geocoding. It raises a state change only when geocoding
        /// succeeded, so a failed or unlicensed attempt does not mark the panel changed.
        /// </summary>
        private void DetermineGeoCode(object sender, EventArgs e)
        {
            if (GeoCodeCustomerAdrs(true))
                NotifyStateChange();
        }

        private void ShowPreviewAddress(object sender, EventArgs e)
        {
            try
            {
                // Builds a preview address from the current screen values without touching the
                // data set. Null or empty texts become string.Empty, and building and unit numbers
                // are always empty.
                var address = new Address
                {
                    Address1 = string.IsNullOrEmpty(ltgCustomerAdrs1.TextBoxText) ? string.Empty : ltgCustomerAdrs1.TextBoxText,
                    Address2 = string.IsNullOrEmpty(txtCustomerAdrs2.Text) ? string.Empty : txtCustomerAdrs2.Text,
                    Address3 = string.IsNullOrEmpty(txtCustomerAdrs3.Text) ? string.Empty : txtCustomerAdrs3.Text,
                    Address4 = string.IsNullOrEmpty(txtCustomerAdrs4.Text) ? string.Empty : txtCustomerAdrs4.Text,
                    BuildingNo = string.Empty,
                    UnitNo = string.Empty,
                    City = string.IsNullOrEmpty(ltgCustomerCity.TextBoxText) ? string.Empty : ltgCustomerCity.TextBoxText,
                    State = new State()
                };


                // State and county names come from the DataRowView behind each combo's selected
                // item. When nothing is selected, both name and abbreviation are set empty.
                if (lcgStateID.SelectedValue != null)
                {
                    address.State.StateName = Convert.ToString(((DataRowView)lcgStateID.ComboBoxSelectedItem).Row["StateName"]);
                    address.State.StateAbv = Convert.ToString(((DataRowView)lcgStateID.ComboBoxSelectedItem).Row["StateAbv"]);
                }
                else
                {
                    address.State.StateName = string.Empty;
                    address.State.StateAbv = string.Empty;
                }

                var selectedCountryID = lcgCountryID.SelectedValue;

                address.Country = new Country();
                // Country ID, name and abbreviation are read from the country combo's selected
                // item without a null check.
                address.Country.CountryID = Convert.ToInt32(selectedCountryID);
                address.Country.CountryName = Convert.ToString(((DataRowView)lcgCountryID.ComboBoxSelectedItem).Row["CountryName"]);
                address.Country.CountryAbv = Convert.ToString(((DataRowView)lcgCountryID.ComboBoxSelectedItem).Row["CountryAbv"]);

                address.County = new County();
                if (lcgCountyID.SelectedValue != null)
                {
                    address.County.CountyName = Convert.ToString(((DataRowView)lcgCountyID.ComboBoxSelectedItem).Row["CountyName"]);
                    address.County.CountyAbv = Convert.ToString(((DataRowView)lcgCountyID.ComboBoxSelectedItem).Row["CountyAbv"]);
                }
                else
                {
                    address.County.CountyName = string.Empty;
                    address.County.CountyAbv = string.Empty;
                }
               
                address.ZIPCode = string.IsNullOrEmpty(ltgZIPCode.TextBoxText) ? string.Empty : ltgZIPCode.TextBoxText;
                address.CareOf = string.IsNullOrEmpty(ltgCareOf.TextBoxText) ? string.Empty : ltgCareOf.TextBoxText;

                // The account name is shown with the address in the preview.
                string accountName = CustomerControlPanel.CustomerName;

                using (var viewModel = new NORDABEX.UMS.Client.Common.ViewModels.Common.Address.PreviewCountryAddressViewModel(address, accountName))
                {
                    using (var previewWindow = new NORDABEX.UMS.Client.Common.Windows.Common.Address.PreviewCountryAddressWindow())
                    {
                        // The window and the view model reference each other as owners while the
                        // modal dialog is open.
                        previewWindow.ViewModel = viewModel;
                        previewWindow.OwnerForm = this;
                        viewModel.OwnerForm = previewWindow;
                        previewWindow.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner;
                        previewWindow.ShowDialog();
                        // Both owner links are cleared once ShowDialog returns, before each object
                        // is disposed by its using block.
                        previewWindow.OwnerForm = null;
                    }

                    viewModel.OwnerForm = null;
                }

            }
            catch (FacadeException fex)
            {
                // Facade errors show their own message. Any other exception is turned into a
                // client error message by CustomMessage.
                MessageBox.Show(this, fex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.Client), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }



        /// <summary>
        /// Hosts a new AccountOptControl and binds it to AccountOptViewModel. State changes from
        /// the view model are routed to the same handler the custom fields use.
        /// </summary>
        private void InitializeDeferredCharges()
        {
            AccountOptViewModel.OwnerForm = this;
            ctlDeferredCharges.Child = new AccountOptControl();
            ((System.Windows.FrameworkElement)ctlDeferredCharges.Child).DataContext = AccountOptViewModel;
            AccountOptViewModel.NotifyStateChange += ViewModel_NotifyStateChange;
        }
               
        /// <summary>
        /// Loads the deferred charge options for one customer location rather than a customer ID.
        /// </summary>
        private void LoadDeferredChargeOpts(int customerLocationID)
        {
            AccountOptViewModel.Load(customerLocationID);
        }

        /// <summary>
        /// When invalid, selects the Customer tab and then the Deferred Charges page, so the user
        /// lands on the fields that failed.
        /// </summary>
        internal bool IsValidDeferredCharges()
        {
            if (!AccountOptViewModel.GetIsValid())
            {
                CustomerControlPanel.tabControlPanel.SelectedTab = CustomerControlPanel.tpgCustomer;
                tabCustomerInfo.SelectedTab = tpgDeferredCharges;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Persists only through the view model; nothing here touches CustomerData.
        /// </summary>
        internal void SaveDeferredCharges()
        {
            AccountOptViewModel.Save();
        }
        private void ClearDeferredCharges()
        {
            AccountOptViewModel.Clear();
        }
        private void DisposeDeferredCharges()
        {
            AccountOptViewModel.Dispose();
        }

        #region CustomFields events
        
        /// <summary>
        /// Same hosting pattern as deferred charges, except this view model reports edits through
        /// its Changed event.
        /// </summary>
        private void InitializeCustomFields()
        {
            CustomFieldsViewModel.OwnerForm = this;
            ctlCustomFields.Child = new NORDABEX.UMS.Client.Common.Controls.Admin.CustomFieldsControl();
            ((System.Windows.FrameworkElement)ctlCustomFields.Child).DataContext = CustomFieldsViewModel;
            CustomFieldsViewModel.Changed += ViewModel_NotifyStateChange;
        }

        /// <summary>
        /// A customer ID of zero or less, such as an unsaved customer, clears the fields instead of
        /// loading.
        /// </summary>
        private void LoadCustomFields(int customerID)
        {
            if (customerID > 0)
            {
                CustomFieldsViewModel.Load(CustomFieldTableType.Customer, customerID);
            }
            else
            {
                CustomFieldsViewModel.Clear();
            }
        }

        /// <summary>
        /// Invalid custom fields bring the Customer tab and the Custom Fields page forward before
        /// returning false.
        /// </summary>
        internal bool IsValidCustomFields()
        {
            if (!CustomFieldsViewModel.IsValid)
            {
                CustomerControlPanel.tabControlPanel.SelectedTab = CustomerControlPanel.tpgCustomer;
                tabCustomerInfo.SelectedTab = tabCustomFields;
                return false;
            }

            return true;
        }

        /// <summary>
        /// The caller supplies the customer ID that the custom field values are saved under.
        /// </summary>
        internal void SaveCustomFields(int customerID)
        {
            CustomFieldsViewModel.Save(CustomFieldTableType.Customer, customerID);
        }

        private void ClearCustomFields()
        {
            CustomFieldsViewModel.Clear();
        }

        private void DisposeCustomFields()
        {
            CustomFieldsViewModel.Dispose();
        }

        #endregion

        /// <summary>
        /// Designer components are disposed first. Then the documents grid handler is detached and
        /// both hosted view models are disposed, before the base class disposes itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            if (disposing)
            {
                grdCustomerDocuments.DataSourceChanged -= grdCustomerDocuments_DataSourceChanged;
                DisposeDeferredCharges();
                DisposeCustomFields();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// To check the customer mailing address permissions, and set the visibility of the controls
        /// </summary>
        public void CheckMailingAddressPermissions()
        {

            // CustomerMode 1 shows every mailing address control and returns before the permission
            // check.
            if (CustomerMode == 1)
            {
                lcgAdrsTypeID.Visible = true;
                chkIsPrimary.Visible = true;
                ltgCareOf.Visible = true;
                ltgCustomerAdrs1.Visible = true;
                txtCustomerAdrs2.Visible = true;
                txtCustomerAdrs3.Visible = true;
                ltgCustomerCity.Visible = true;
                lcgStateID.Visible = true;
                btnCustStateLookup.Visible = true;
                ltgZIPCode.Visible = true;
                lcgCountryID.Visible = true;
                btnCustCntryLookup.Visible = true;
                lcgCountyID.Visible = true;
                return;
            }
            // Without view permission the address controls are hidden. With permission, their
            // visibility is left as it already was.
            if (!AccessHelper.CanView(UMSActivity.Customer_MailingAddress))
            {
                lcgAdrsTypeID.Visible = false;
                chkIsPrimary.Visible = false;
                ltgCareOf.Visible = false;
                ltgCustomerAdrs1.Visible = false;
                txtCustomerAdrs2.Visible = false;
                txtCustomerAdrs3.Visible = false;
                ltgCustomerCity.Visible = false;
                lcgStateID.Visible = false;
                btnCustStateLookup.Visible = false;
                ltgZIPCode.Visible = false;
                lcgCountryID.Visible = false;
                btnCustCntryLookup.Visible = false;
                lcgCountyID.Visible = false;
            }
        }

        /// <summary>
        /// With a state selected, the county list is limited to that state's counties plus the
        /// CountyID -1 row, sorted by abbreviation. For state 12 the filter is "StateID = 12 OR
        /// CountyID = -1". With no state, the existing filter is kept. Either way the combo is
        /// rebound and reset to -1.
        /// </summary>
        private void OnCustomerStateValidate()
        {
            if (lcgStateID.ComboBoxSelectedValue != null)
            {
                dtbCustStateCounty.DefaultView.RowFilter = "StateID = " + lcgStateID.ComboBoxSelectedValue.ToString() + " OR CountyID = -1";
                dtbCustStateCounty.DefaultView.Sort = "CountyAbv ASC";
            }

            (lcgCountyID).Bind(dtbCustStateCounty, "CountyAbv", "CountyID", "CountyName");
            lcgCountyID.ComboBoxSelectedValue = -1;
        }

        private void lcgStateID_ComboBoxSelectedValueChanged()
        {
            // The DataTableCollection indexer returns null for a missing table name, which ends
            // the handler quietly.
            DataTable custAddressTable = CustomerData.Tables["CustomerAddress"];

            if (custAddressTable == null)
            {
                return;
            }

            DataRowView row = lcgAdrsTypeID.ComboBoxSelectedItem as DataRowView;

            if (row == null)
            {
                return;
            }

            // The selected address type, together with the selected state, finds the saved address
            // row whose county should be reselected.
            var AdrsTypeID = row.GetValue<int>("AdrsTypeID");

            // The cast requires the state combo to hold a boxed int. The first saved row with the
            // same type and state supplies the county, and with no such row countyID is 0.
            var stateRow = lcgStateID.ComboBoxSelectedValue != null ? custAddressTable.Rows.Cast<DataRow>().FirstOrDefault(o => o.GetValue<int>("AdrsTypeID") == AdrsTypeID && o.GetValue<int>("StateID") == (int)lcgStateID.ComboBoxSelectedValue) : null;
            var countyID = stateRow == null ? 0 : stateRow.GetValue<int>("CountyID");


            if (lcgStateID.ComboBoxSelectedValue != null)
            {
                if (stateRow == null)
                {
                    //confirmed based on bug #53018 should filter to state,-1  
                    dtbCustStateCounty.DefaultView.RowFilter = "StateID = " + lcgStateID.ComboBoxSelectedValue.ToString() + " OR CountyID = -1";
                    dtbCustStateCounty.DefaultView.Sort = "CountyAbv ASC";
                    (lcgCountyID).Bind(dtbCustStateCounty, "CountyAbv", "CountyID", "CountyName");
                    lcgCountyID.ComboBoxSelectedValue = -1;
                    return;
                }

                if (countyID == 0)
                {
                    //confirmed based on bug #53018 should filter to state,-1  
                    dtbCustStateCounty.DefaultView.RowFilter = "StateID = " + lcgStateID.ComboBoxSelectedValue.ToString() + " OR CountyID = -1";
                    dtbCustStateCounty.DefaultView.Sort = "CountyAbv ASC";
                    (lcgCountyID).Bind(dtbCustStateCounty, "CountyAbv", "CountyID", "CountyName");
                   
                    lcgCountyID.ComboBoxSelectedValue = -1;
                    return;
                }
            }

            // Reached only with no state selected, since stateRow is then null and countyID is 0.
            // The list is narrowed to the CountyID -1 row alone.
            if ( countyID == 0)
            {
                dtbCustStateCounty.DefaultView.RowFilter = "CountyID = -1";
                dtbCustStateCounty.DefaultView.Sort = "CountyAbv ASC";
                (lcgCountyID).Bind(dtbCustStateCounty, "CountyAbv", "CountyID", "CountyName");
                lcgCountyID.ComboBoxSelectedValue = -1;
                return;
            }
                        
            // Reached only with a state selected and a saved nonzero county. Example: type 2,
            // state 12, saved row with CountyID 45 gives filter "StateID = 12 OR CountyID = -1",
            // and 45 is reselected after the rebind.
            if(lcgStateID.ComboBoxSelectedValue != null)
            {
                dtbCustStateCounty.DefaultView.RowFilter = "StateID = " + lcgStateID.ComboBoxSelectedValue.ToString() + " OR CountyID = -1";
                dtbCustStateCounty.DefaultView.Sort = "CountyAbv ASC";
            }           
            (lcgCountyID).Bind(dtbCustStateCounty, "CountyAbv", "CountyID", "CountyName");
            lcgCountyID.ComboBoxSelectedValue = countyID;
        }

        /// <summary>
        /// This function previews the customer's recurring payment report.
        /// </summary>
        private void LoadCustomerRecurringPaymentReport(ReportTypeEnum reportType)
        {
            DataTable reportDataTable;
            int reportQueryID;

            // Reads the report list entry for this report type.
            reportDataTable = RemoteObjects.Invoke((IReport objReport) => objReport.GetReportListDetail((int)reportType));
            if (reportDataTable.Rows.Count > 0)
            {
                reportQueryID = (int)reportDataTable.Rows[0]["ReportQueryID"];
            }

            CrystalDecisions.CrystalReports.Engine.ReportDocument reportDocument;
            reportDocument = new CrystalDecisions.CrystalReports.Engine.ReportDocument();

            NordabexReportBaseForm frmNordabexReportBase;
            frmNordabexReportBase = new NordabexReportBaseForm(true);

            // The layout is fetched for the report type and company, with 0 as the third argument.
            // A null result skips the preview.
            reportDocument = Common.Utilities.GetReportDocument((int)reportType, NORDABEXInit.CompanyID, 0);
            if (reportDocument != null)
            {
                // The data must be fetched before GenerateReport, because fetching also refreshes
                // dsReportFilter, which is passed to the preview as its filter.
                DataSet rptDataSet = GetRecurringPaymentReportData(reportType);
                // The preview form's OpenForm is set to the form that contains this control.
                frmNordabexReportBase.OpenForm = FindForm();
                frmNordabexReportBase.GenerateReport(ReportAction.Preview, rptDataSet, reportDocument, dsReportFilter);
            }
        }

        private DataSet GetRecurringPaymentReportData(ReportTypeEnum reportType)
        {
            DataTable reportDataTable;
            int reportQueryID;

            // RaiseRequestLimitOptions supplies the filter options. They are kept in the
            // dsReportFilter field, so the preview receives the same filters used for the query.
            dsReportFilter = RaiseRequestLimitOptions();

            reportDataTable = RemoteObjects.Invoke((IReport objReport) => objReport.GetReportListDetail((int)reportType));
            if (reportDataTable.Rows.Count > 0)
            {
                reportQueryID = (int)reportDataTable.Rows[0]["ReportQueryID"];
            }


            // The filter data set travels as XML, together with the report type, company, this
            // CustomerID and the shared ReportQueryID from Common.Utilities.
            DataSet customerDataSet = RemoteObjects.Invoke((IReport objReport) => objReport.GetCustomerRecurringPaymentReportData((int)reportType, NORDABEXInit.CompanyID, dsReportFilter.GetXml(), CustomerID, Common.Utilities.ReportQueryID));
            return customerDataSet;
        }
    }
}
