using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Controllers.Inventory;
using NORDABEX.UMS.Client.Forms.Billing;
using NORDABEX.UMS.Client.Forms.Company;
using NORDABEX.UMS.Client.Forms.Customer;
using NORDABEX.UMS.Client.Forms.Location;
using NORDABEX.UMS.Client.Forms.Payments;
using NORDABEX.UMS.Client.Forms.Reports;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Inventory;
using NORDABEX.UMS.Shared.Models.Search;
using NORDABEX.UMS.Shared.Models.Search.CustomerLocation;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Client.ViewModels.Payments;
using FormMode = NORDABEX.UMS.FWK.UI.FormMode;
using SearchType = NORDABEX.UMS.Shared.Models.Search.SearchType;

namespace NORDABEX.UMS.Client.Forms
{
    using Utilities = NORDABEX.UMS.Client.Common.Utilities;
    /// <summary>
    /// Provides extended methods for the UMSForms library based on
    /// <see cref="IUmsExtendedMethods"/>.
    /// </summary>
    public class UmsExtendedMethods : IUmsExtendedMethods
    {
        #region IUmsExtendedMethods Implementation

        /// <summary>
        /// Opens the new payment dialog.
        /// </summary>
        /// <param name="Owner">Owner.</param>
        /// <param name="PaymentViewModel">Payment view model.</param>
        public void ShowNewPaymentDialog(IWin32Window Owner, object PaymentViewModel)
        {
            // Only the concrete PaymentViewModel type is accepted, because the parameter is
            // declared as object to satisfy the interface.
            if ((PaymentViewModel is NORDABEX.UMS.Client.ViewModels.Payments.PaymentViewModel) == false)
                throw new ArgumentException("PaymentViewModel type mismatch");

            NewPaymentController.ShowDialog(Owner, (PaymentViewModel as NORDABEX.UMS.Client.ViewModels.Payments.PaymentViewModel));
        }

        /// <summary>
        /// Opens the New Payment dialog and enter the 
        /// Offline Payment specified by batchID
        /// </summary>
        /// <param name="Owner">Owner.</param>
        /// <param name="batchID">Offline Payment Batch ID</param>
        public void ShowNewPaymentDialog(IWin32Window Owner, int batchID)
        {
            NewPaymentController.ShowDialog(Owner, batchID);
        }

        /// <summary>
        /// Shows the CSR customer control panel.
        /// </summary>
        /// <param name="account">The account.</param>
        public void ShowCustomerControlPanel(Account account)
        {
            ShowCustomerControlPanel(account, false);
        }

        /// <summary>
        /// Shows the customer control panel.
        /// </summary>
        /// <param name="account">The account.</param>
        /// <param name="showServiceOrderTabOnShown">If true, the CustomerControlPanel will automatically focus upon the ServiceOrder tab on shown</param>
        public void ShowCustomerControlPanel(Account account, bool showServiceOrderTabOnShown)
        {
            // When no main MDI window is available, the call silently does nothing.
            ICUSIMDI myMDI = AccessManager.CUSIMDI;
            if (myMDI == null)
                return;

            try
            {
                // CreateInstance may return null, and in that case nothing is shown.
                CustomerControlPanel objCustomer = CustomerControlPanel.CreateInstance();

                if (objCustomer == null)
                    return;

                GetAccountDetails(account, objCustomer);

                objCustomer.FormID = Convert.ToInt32(UMSActivity.CSRControlPanel);
                objCustomer.IsFromWizard = true;

                // The active control panel is closed before the new one is shown, so two control
                // panels are never active at the same time.
                if (myMDI.ActiveMdiChild is CustomerControlPanel)
                {
                    myMDI.ActiveMdiChild.Close();
                }

                myMDI.ShowForm(objCustomer, ShowWindowStyle.DefinedDialog);

                if (showServiceOrderTabOnShown)
                {
                    // This is called after ShowForm, so it runs once the form is being shown.
                    objCustomer.ShowServiceOrderTabOnShown();
                }
            }            
            catch (FacadeException ex)
            {
                // Facade errors use their own message, while any other exception is shown as a
                // generic UMS error; neither is rethrown.
                MessageBox.Show(myMDI, CustomMessage.Get(ex), myMDI.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(myMDI, CustomMessage.Get(ex, ErrorType.UMS), myMDI.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Shows the CSR customer control panel.
        /// </summary>
        /// <param name="account">The account.</param>
        /// <param name="Activity">The activity.</param>
        /// <param name="Owner">The owner.</param>
        public void ShowCustomerControlPanel(Account account, UMSActivity Activity, IWin32Window Owner)
        {
            ICUSIMDI myMDI = AccessManager.CUSIMDI;

            if (myMDI == null)
                return;

            try
            {
                CustomerControlPanel objCustomer = CustomerControlPanel.CreateInstance();

                if (objCustomer == null)
                    return;

                GetAccountDetails(account, objCustomer);

                objCustomer.IsFromWizard = true;
                // FormID comes from the supplied activity instead of always being CSRControlPanel.
                objCustomer.FormID = Convert.ToInt32(Activity);
                objCustomer.StartPosition = FormStartPosition.WindowsDefaultLocation;

                myMDI.ShowForm(objCustomer, Activity, ShowWindowStyle.Dialog, Owner);
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(myMDI, CustomMessage.Get(ex), myMDI.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(myMDI, CustomMessage.Get(ex, ErrorType.UMS), myMDI.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Shows the CSR customer control panel.
        /// </summary>
        /// <param name="account">The account.</param>
        /// <param name="activity">The activity.</param>
        /// <param name="windowStyle">The windo style.</param>
        /// <param name="ownerWindow">The owner window.</param>
        public void ShowCustomerControlPanel(Account account, UMSActivity activity, ShowWindowStyle windowStyle, IWin32Window ownerWindow)
        {
            if (AccessManager.CUSIMDI == null)
                return;

            // At least one of a customer ID or a location ID must be positive; otherwise an error
            // is shown and no panel is created.
            if (((account != null)
                 && (((account.Customer != null)
                      && (account.Customer.CustomerID > 0))
                     || ((account.Location != null)
                         && (account.Location.LocationID > 0)))) == false)
            {
                MessageBox.Show(AccessManager.CUSIMDI, CustomMessage.Get(ErrorType.UMS), AccessManager.CUSIMDI.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            try
            {
                CustomerControlPanel objCustomer = CustomerControlPanel.CreateInstance();

                if (objCustomer == null)
                    return;

                GetAccountDetails(account, objCustomer);
                objCustomer.StartPosition = FormStartPosition.WindowsDefaultLocation;
                objCustomer.IsFromWizard = true;
                objCustomer.FormID = Convert.ToInt32(activity);
                AccessManager.CUSIMDI.ShowForm(objCustomer, activity, windowStyle, ownerWindow);
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(AccessManager.CUSIMDI, CustomMessage.Get(ex), AccessManager.CUSIMDI.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(AccessManager.CUSIMDI, CustomMessage.Get(ex, ErrorType.UMS), AccessManager.CUSIMDI.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Shows the enter meter readings interface.
        /// </summary>
        /// <param name="account">The account being used for conection.</param>
        /// <param name="Owner">The owner.</param>
        public void ShowEnterMeterReadings(Account account, IWin32Window Owner)
        {
            ICUSIMDI myMDI = AccessManager.CUSIMDI;
            if (myMDI == null)
                return;

            try
            {
                using (EnterMeterReadings objEnterMeterReadingForm = new EnterMeterReadings())
                {
                    //Get the Search parameter's dataset from the currently selected
                    //record of the account
                    DataSet objLimitOptions = new DataSet();

                    //Add the Customer table into the objLimitOptions dataset, so that it can 
                    //be used to invoke filtered query in the server

                    DataTable tblLimitOptionsCustomer = new DataTable("tblCustomer");
                    // These limit tables are serialized to XML and used by the server to filter
                    // the query to this customer and location.
                    DataColumn col1 = new DataColumn("CustomerID", typeof(int));

                    tblLimitOptionsCustomer.Columns.Add(col1);

                    DataRow row1 = tblLimitOptionsCustomer.NewRow();
                    // Convert.ToInt32 turns a null ID into 0, so a missing customer or location
                    // becomes a zero filter value.
                    row1["CustomerID"] = Convert.ToInt32(account.CustomerID);
                    tblLimitOptionsCustomer.Rows.Add(row1);
                    objLimitOptions.Tables.Add(tblLimitOptionsCustomer);

                    //Add the Location table into the objLimitOptions dataset, so that it can 
                    //be used to invoke filtered query in the server
                    DataTable tblLimitOptionsLocation = new DataTable("tblLocation");
                    DataColumn col2 = new DataColumn("LocationID", typeof(int));
                    tblLimitOptionsLocation.Columns.Add(col2);

                    DataRow row2 = tblLimitOptionsLocation.NewRow();
                    row2["LocationID"] = Convert.ToInt32(account.LocationID);
                    tblLimitOptionsLocation.Rows.Add(row2);
                    objLimitOptions.Tables.Add(tblLimitOptionsLocation);

                    objEnterMeterReadingForm.LimitOptionsForExceptions = objLimitOptions.GetXml();
                    // Both limit properties receive the same XML.
                    objEnterMeterReadingForm.LimitOptions = objEnterMeterReadingForm.LimitOptionsForExceptions;
                    objEnterMeterReadingForm.FormID = Convert.ToInt32(UMSActivity.BillingManualEntryMeterReadings);

                    objEnterMeterReadingForm.LocationID = Convert.ToInt32(account.LocationID);
                    objEnterMeterReadingForm.CustomerID = Convert.ToInt32(account.CustomerID);
                    
                    objEnterMeterReadingForm.ShowDialog();
                }
            }
            catch (FacadeException objDacEx)
            {
                MessageBox.Show(myMDI, CustomMessage.Get(objDacEx), myMDI.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception objEx)
            {
                MessageBox.Show(myMDI, CustomMessage.Get(objEx, ErrorType.UMS), myMDI.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        /// <summary>
        /// Shows the apply location template.
        /// </summary>
        /// <param name="locationTemplate">A location template. @note the location template must be in a loaded state for locations to be associated to it.</param>
        /// <param name="owner">The owner.</param>
        /// <param name="newLocationID">The new location ID.</param>
        /// <param name="newLocationNo">New location no.</param>
        /// <param name="showNewLocation">if set to <c>true</c> [show new location].</param>
        /// <returns></returns>
        public bool ShowApplyLocationTemplate(LocationTemplate locationTemplate, IWin32Window owner, out int newLocationID, out string newLocationNo, out bool showNewLocation)
        {
            if(locationTemplate == null)
                throw new ArgumentNullException("locationTemplate");
            // A company ID is required because it is used below to look up the new location's ID.
            if(locationTemplate.Company == null || locationTemplate.Company.CompanyID == 0)
                throw new ArgumentException("No location template company provided.", "locationTemplate");

            // The out values are defaulted first so that every return path leaves them set.
            newLocationID = 0;
            newLocationNo = null;
            showNewLocation = false;

            // Load the installed location template column definitions
            var dtLocationTemplateFields = RemoteObjects.Invoke<NORDABEX.UMS.Interfaces.ILocation, DataTable>(LocationObject => LocationObject.FetchTemplate(locationTemplate.LocationTemplateID));

            // No columns available in the location template installed on the server
            if (dtLocationTemplateFields == null) return false;

            // The table is renamed to "LocationInfo" before it is bound as the form's data source.
            dtLocationTemplateFields.TableName = "LocationInfo";

            DialogResult returnValue;

            using (var objLocationForm = new SetupLocationAddress())
            {
                // Set the location template parent form class
                objLocationForm.IsLocationTemplateParentForm = true;

                // FormParent is null when the owner is not a NordabexBaseForm.
                objLocationForm.FormParent = owner as NordabexBaseForm;

                objLocationForm.DataSource = dtLocationTemplateFields;
                objLocationForm.StartPosition = FormStartPosition.CenterParent;
                objLocationForm.FormID = Convert.ToInt32(UMSActivity.BillingManageLocationTemplatePopulateLocationInfo);
                objLocationForm.FormMode = Convert.ToByte(FormMode.Add);
                returnValue = objLocationForm.ShowDialog(owner);

                if (returnValue == DialogResult.OK)
                {
                    newLocationNo = objLocationForm.LocationNoNew;
                    showNewLocation = objLocationForm.IsLocationToPopulate;
                    // The value is copied into a local so the lambda below captures a plain local
                    // instead of the out parameter, which a lambda cannot use.
                    var locNo = newLocationNo;
                    // The new location's ID is looked up by company and location number after the
                    // dialog has closed successfully.
                    newLocationID = RemoteObjects.Invoke<NORDABEX.UMS.Interfaces.ILocation, int>(l => l.GetLocationID(locationTemplate.Company.CompanyID, locNo));
                }
            }

            return returnValue == DialogResult.OK;
        }

        /// <summary>
        /// Shows the edit company stock class.
        /// </summary>
        /// <param name="mode">The mode.</param>
        public void ShowEditCompanyStockClass(FormMode mode)
        {
            using (var frmEditCompanyStockClass = new EditCompanyStockClass())
            {
                frmEditCompanyStockClass.StartPosition = FormStartPosition.CenterParent;
                frmEditCompanyStockClass.FormMode = Convert.ToByte(mode);
                frmEditCompanyStockClass.ShowDialog();
            }
        }

        /// <summary>
        /// Gets the search result.
        /// </summary>
        /// <param name="enmSearchType">Type of the enm search.</param>
        /// <param name="searchValue">The search value.</param>
        /// <param name="parentForm">The parent form.</param>
        /// <param name="blnLoadSearchFormAlways">if set to <c>true</c> [BLN load search form always].</param>
        /// <returns></returns>
        public DataTable GetSearchResult(SearchType enmSearchType, string searchValue, IWin32Window parentForm, bool blnLoadSearchFormAlways)
        {
            CustomerLocationResult objPSR = Utilities.SearchCustomerLocation(enmSearchType, searchValue, parentForm);
            // A null search result becomes an empty table, so callers never receive null.
            if (objPSR == null)
                { return new DataTable(); }
            return objPSR.ToDataTable();
        }

        /// <summary>
        /// Shows the location stock history.
        /// </summary>
        /// <param name="locationID">The location ID.</param>
        /// <returns></returns>
        public StockCertificateModel ShowLocationStockHistory(int locationID)
        {
            StockCertificateModel objSelected;
            using (LocationStockHistory frmLocationStockHistory = new LocationStockHistory(locationID))
            {
                frmLocationStockHistory.StartPosition = FormStartPosition.CenterParent;
                frmLocationStockHistory.ShowDialog();

                // The selection is read before the form is disposed; it may be null if nothing was
                // chosen.
                objSelected = frmLocationStockHistory.selectedModel;
            }
            return objSelected;
        }

        /// <summary>
        /// Shows the CSR customer control panel.
        /// </summary>
        /// <param name="form">The form.</param>
        /// <param name="account">The account.</param>
        public void ShowCustomerControlPanel(Form form, Account account)
        {
            ICUSIMDI myMDI = AccessManager.CUSIMDI;
            if (myMDI == null)
                return;

            try
            {
                if (form == null)
                    return;

                // A form that is not a CustomerControlPanel makes this cast throw, and that
                // exception is reported through the generic UMS error message.
                CustomerControlPanel customerControlPanel = (CustomerControlPanel)form;
                // A dirty panel only shows a warning; the request still goes on to open a panel
                // for the new account.
                if (customerControlPanel.IsDirty)
                {
                    MessageBox.Show(Globalization.GetMessage(ClientExceptionName.InvalidSaveExit), "Open Account Control Panel", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    ShowCustomerControlPanel(account);
                }
                else
                {
                    // A clean panel is closed first, then the requested account is opened.
                    customerControlPanel.Close();
                    ShowCustomerControlPanel(account);
                }
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(myMDI, CustomMessage.Get(ex), myMDI.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(myMDI, CustomMessage.Get(ex, ErrorType.UMS), myMDI.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }        
        }

        /// <summary>
        /// Shows the meter size window.
        /// </summary>
        /// <param name="owner">The owner.</param>
        /// <returns></returns>
        public int? ShowMeterSizeWindow(System.Windows.Forms.IWin32Window owner)
        {
            if (AccessManager.CUSIMDI == null) return null;
            try
            {
                // Any failure is swallowed and reported as null, which is the same result as
                // having no MDI window.
                return MeterSizeController.AddNewMeterSize(owner);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Shows the UDC window.
        /// </summary>
        /// <param name="owner">The owner.</param>
        /// <param name="inventoryItem">The inventory item.</param>
        /// <returns></returns>
        public int? ShowUDCWindow(System.Windows.Forms.IWin32Window owner, InventoryItem inventoryItem)
        {
            if (AccessManager.CUSIMDI == null) return null;
            try
            {
                return InventoryItemUDCController.AddInventoryItemUDCByInventoryItem(owner, inventoryItem);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Shows the edit UDC window.
        /// </summary>
        /// <param name="owner">The owner.</param>
        /// <param name="inventoryItemUDCID">The inventory item UDC ID.</param>
        /// <returns></returns>
        public int? ShowEditUDCWindow(System.Windows.Forms.IWin32Window owner, int inventoryItemUDCID)
        {
            if (AccessManager.CUSIMDI == null) return null;
            try
            {
                // Zero is passed as the second argument, and the UDC is identified only by
                // inventoryItemUDCID.
                return InventoryItemUDCController.EditInventoryItemUDC(owner, 0, inventoryItemUDCID);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Shows the gateway reconciliation settings dialog.
        /// </summary>
        /// <param name="form">The owner.</param>
        public void ShowGatewayReconciliationSettings(IWin32Window form)
        {
            Controllers.Payments.GatewayReconciliationSettingsController.ShowDialog(form, null);
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Sets the Control Panel Operation depending on the passed in properties values
        /// </summary>
        /// <param name="account">Account.</param>
        /// <param name="ControlPanelForm">Control panel form.</param>
        private static void GetAccountDetails(Account account,CustomerControlPanel ControlPanelForm)
        {
            // Set operation based on non-null properties in the Account object
            if (account != null)
            {
                // The customer and location checks run in sequence, so when both are set, Location
                // overwrites Customer and the final check upgrades the operation to
                // CustomerLocation.
                if ((account.Customer != null) && (account.CustomerID != 0))
                {
                    ControlPanelForm.CustomerID = account.Customer.CustomerID;
                    ControlPanelForm.AccountNumber = account.Customer.AccountNo;
                    ControlPanelForm.Operation = ControlPanelOperation.Customer;
                }

                if ((account.Location != null) && (account.LocationID != 0))
                {
                    ControlPanelForm.LocationID = account.Location.LocationID;
                    ControlPanelForm.LocationNumber = account.Location.LocationNo;
                    ControlPanelForm.Operation = ControlPanelOperation.Location;
                }

                // The combined operation requires both IDs to be positive, unlike the two checks
                // above, which only require them to be non-zero.
                if (account.Customer?.CustomerID > 0)
                {
                    if (account.Location?.LocationID > 0)
                    {
                        ControlPanelForm.Operation = ControlPanelOperation.CustomerLocation;
                    }
                }
            }
        }

        #endregion Private Methods
    }
}
