/*
 * Loads and edits the service contracts, multi-fixed items (MFI) and customer/location choice of
 * the utility maintenance form. Account and location numbers, picked in a search dialog or typed,
 * set intCustomerID and intLocationID. Once both are positive, PopulateUtility fetches a
 * prepopulated DataSet through ICustomerUtils, keeps it in dsUtils and rebinds the combos, group
 * boxes and check boxes to it. Later calls read that shared state: SetContractParams takes its
 * account, customer and service location from dsUtils, and the contract and MFI grids are fetched
 * again from the remote services after each dialog or delete. Every method shows FacadeException
 * and other exceptions from its work in a message box instead of letting them propagate.
 */
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Forms.Common;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Button;
using NORDABEX.UMS.FWK.UI.CheckBox;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.DataGrid;
using NORDABEX.UMS.FWK.UI.GroupBox;
using NORDABEX.UMS.FWK.UI.TabPage;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Search;
using NORDABEX.UMS.Shared.Models.Search.CustomerLocation;
using System;
using System.Data;
using System.Linq;
using NORDABEX.UMS.Client.Forms.Location;
using System.Windows.Forms;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;

namespace NORDABEX.UMS.Client.Forms.Customer
{
    public partial class UtilityMaintenance : NordabexBaseEditForm, ISearch
    {
        /// <summary>
        /// Opens the contract edit dialog for the row selected in grdContracts, then reloads the
        /// grid so any change made in the dialog shows up.
        /// </summary>
        private void EditContract()
        {
            try
            {
                using (SetupServiceContract objSetupServiceContract = new SetupServiceContract())
                {
                    // Reads the Utility table of the form's bound DataSet. The null, row-count and
                    // column checks mean a form without a loaded utility keeps the dialog's
                    // default BillPeriod instead of throwing.
                    DataTable dtbCustomer = ((DataSet)DataSource).Tables[Tables.Utility.ToString()];
                    if (dtbCustomer != null && dtbCustomer.Rows.Count > 0 && dtbCustomer.Columns.Contains("BillPeriodID"))
                    {
                        objSetupServiceContract.BillPeriod = (int)dtbCustomer.Rows[0]["BillPeriodID"];
                    }
                    // The dialog must be filled before it is shown, because OpenEditDialog takes
                    // it fully set up.
                    SetContractParams(objSetupServiceContract);
                    OpenEditDialog(objSetupServiceContract, grdContracts);
                    // Runs after the dialog closes, whatever the result, so the grid always
                    // reflects the server's current contract list.
                    ListContract();
                }
            }
            catch (FacadeException fex)
            {
                MessageBox.Show(this, fex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Get(), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Copies the selected contract key, the location, the chosen service and the
        /// account/customer/service-location values from row 0 of dsUtils.Utility into the dialog.
        /// If dsUtils has no Utility row, the exception is shown here and EditContract still goes
        /// on to open the dialog with the fields set before the failure.
        /// </summary>
        private void SetContractParams(SetupServiceContract objContract)
        {
            try
            {
                objContract.PrimaryKey = grdContracts.PrimaryKey;
                objContract.LocationNo = ltgLocationNo.TextBoxText;
                objContract.Service = lcgServiceID.ComboBoxText;
                // ComboBoxSelectedValue is converted, not cast, so a boxed string or numeric ID
                // both give an int; a null value gives 0.
                objContract.ServiceID = Convert.ToInt32(lcgServiceID.ComboBoxSelectedValue);
                objContract.AccountNo = dsUtils.Tables["Utility"].Rows[0]["AccountNo"].ToString();
                objContract.CustomerID = dsUtils.Tables["Utility"].Rows[0]["CustomerID"].ToString();
                objContract.ServiceLocationID = Convert.ToInt32(dsUtils.Tables["Utility"].Rows[0]["ServiceLocationID"]);
            }
            catch (FacadeException fex)
            {
                MessageBox.Show(this, fex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Get(), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Fetches the contracts for intUtilityID from the customer service and rebinds
        /// grdContracts to them.
        /// </summary>
        private void ListContract()
        {
            try
            {
                DataTable dtbContracts = RemoteObjects.Invoke<ICustomer, DataTable>(objCustomer => objCustomer.ListUtilityContracts(intUtilityID));
                // The table is renamed before binding, so the grid receives it under the
                // ServiceContract name whatever name the service returned.
                dtbContracts.TableName = "ServiceContract";
                grdContracts.DataSource = dtbContracts;
            }
            catch (FacadeException fex)
            {
                MessageBox.Show(this, fex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Get(), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #region multi fixed

        /// <summary>
        /// Adds an MFI to the current service location. It needs a saved utility: while UtilityID
        /// is 0 or less, only a message asking to save first is shown.
        /// </summary>
        private void AddMFI()
        {
            if (UtilityID > 0)
            {
                try
                {
                    using (SetupMFI objSetupMFI = new SetupMFI())
                    {
                        // The dialog is given intServiceLocationID so the new item is attached to
                        // this form's service location.
                        objSetupMFI.ServiceLocationID = intServiceLocationID;

                        OpenAddDialog(objSetupMFI, grdInstalledMFI);

                        // Reloads the MFI grid from the server so the added item appears with its
                        // server-side values.
                        ListMFI();
                    }
                }
                catch (FacadeException fex)
                {
                    MessageBox.Show(this, fex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(this, ex.Get(), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
                MessageBox.Show(ResourceHolder.GetMessage(ClientExceptionName.MetaInfo_SaveBeforeAddMFI));
                return;
            }
        }

        /// <summary>
        /// Edits the MFI selected in grdInstalledMFI. Unlike AddMFI, it does not check UtilityID
        /// first, and it reloads the list afterwards.
        /// </summary>
        private void EditMFI()
        {
            try
            {
                using (SetupMFI objSetupMFI = new SetupMFI())
                {
                    objSetupMFI.ServiceLocationID = intServiceLocationID;

                    OpenEditDialog(objSetupMFI, grdInstalledMFI);

                    ListMFI();
                }
            }
            catch (FacadeException fex)
            {
                MessageBox.Show(this, fex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Get(), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Deletes the MFI associations chosen in grdInstalledMFI in one remote call and then
        /// reloads the list.
        /// </summary>
        private void DeleteMFI()
        {
            try
            {
                // The grid builds an XML document for the rows to delete, so several associations
                // can go in the single DeleteMultiFixeditemAssociation call below.
                string strXML = grdInstalledMFI.GetDeleteXML();

                RemoteObjects.Invoke<ILocation>(objLocation => objLocation.DeleteMultiFixeditemAssociation(strXML));

                ListMFI();
            }
            catch (FacadeException fex)
            {
                MessageBox.Show(this, fex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                // This handler passes ErrorType.Log to ex.Get, unlike the other general handlers
                // here, which call it with no argument.
                MessageBox.Show(this, ex.Get(Enumerations.ErrorType.Log), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Fetches the MFIs of intServiceLocationID from the location service and binds them to
        /// grdInstalledMFI under the LocationMultiFixedItem table name.
        /// </summary>
        private void ListMFI()
        {
            try
            {
                DataTable dtbList = RemoteObjects.Invoke<ILocation, DataTable>(objLocation => objLocation.ListServiceLocationMFI(intServiceLocationID));
                dtbList.TableName = Tables.LocationMultiFixedItem.ToString();
                grdInstalledMFI.DataSource = dtbList;
            }
            catch (FacadeException fex)
            {
                MessageBox.Show(this, fex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Get(), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        /// <summary>
        /// Lets the user pick a customer by account number, rejects final-bill customers, loads the
        /// utility, and for a new utility defaults the bill date and prime service from the
        /// selected rate.
        /// </summary>
        private void btnBrowseAccountNo_Click(object sender, EventArgs e)
        {
            try
            {
                // The search is seeded with the trimmed text already typed, or an empty string
                // when the box is blank. A null result leaves the form as it was.
                CustomerLocationResult objResult = Utilities.SearchCustomerLocation(SearchType.AccountNo, !string.IsNullOrEmpty(ltgAccountNo.TextBoxText) ? ltgAccountNo.TextBoxText.Trim() : string.Empty, this);
                if (objResult != null)
                {
                    intCustomerID = objResult.CustomerID;
                    ltgAccountNo.TextBoxText = objResult.AccountNo;


                    // A result with CustomerID 0 still writes its account number into the box but
                    // stops before anything is locked or loaded.
                    if (intCustomerID == 0)
                        return;


                    // A final-bill customer cannot be used: message 380 is shown and the account
                    // box and intCustomerID are cleared, so PopulateUtility never sees this
                    // customer.
                    if (IsFinalBillCustomer())
                    {
                        MessageBox.Show(Globalization.GetMessage(380.ToString()), Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        ltgAccountNo.TextBoxText = "";
                        intCustomerID = 0;
                        return;
                    }

                    
                    // Locks the account controls once a valid customer is chosen, so the customer
                    // cannot change after the utility data is loaded for it.
                    ltgAccountNo.EnableControl(false);
                    btnBrowseAccountNo.Enabled = false;

                    PopulateUtility();

                    DataTable dtbBillDateUtility = new DataTable();
                    // Fetches the stored bill date of intUtilityID. An empty result is used below
                    // as the sign that no bill date exists yet.
                    dtbBillDateUtility = RemoteObjects.Invoke<ICustomerUtils, DataTable>(obj => obj.FetchUtilityBillDate(intUtilityID));
                    dtbBillDateUtility.TableName = "BillDateUtility";

                    if (lcgRateID.ComboBoxDataSource != null)
                    {
                        // The CurrencyManager of the rate combo's data source gives the rate row
                        // that is currently selected.
                        CurrencyManager objCurrencyManager = (CurrencyManager)lcgRateID.NordabexCombo.BindingContext[lcgRateID.ComboBoxDataSource];
                        // Defaults are applied only when no bill date is stored and the customer
                        // is not an existing one, so an existing setup is never overwritten here.
                        if (dtbBillDateUtility.Rows.Count == 0 && blnExistingCust == false)
                        {
                            if (objCurrencyManager != null)
                            {
                                // Checking Count first matters: CurrencyManager.Current throws
                                // when the list has no items.
                                if (objCurrencyManager.Count > 0 && objCurrencyManager.Current != null)
                                {
                                    DataRow drRow = ((DataRowView)objCurrencyManager.Current).Row;
                                    int intRateTypeID = Convert.ToInt32(drRow["RateTypeID"]);
                                    string strRateType = drRow["RateType"].ToString();

                                    lcgBillDateID.ComboBoxSelectedValue = Convert.ToInt32(drRow["BillDateID"].ToString()); //fetch the default bill date
                                    // Here the prime service is always set from the rate row,
                                    // while PopulateCustomer sets it only when the rate's bill
                                    // date is the primary-service bill date.
                                    lcgPrimeServiceID.ComboBoxSelectedValue = Convert.ToInt32(drRow["PrimeServiceID"].ToString()); //fetch the default prime service

                                }

                            }

                        }
                    }

                }
            }
            catch (FacadeException fex)
            {
                MessageBox.Show(this, fex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Get(), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Lets the user pick a location by location number, locks the location controls and tries
        /// to load the utility for the chosen customer and location.
        /// </summary>
        private void btnBrowseLocationNo_Click(object sender, EventArgs e)
        {
            try
            {
                CustomerLocationResult objResult = Utilities.SearchCustomerLocation(SearchType.LocationNo, !string.IsNullOrEmpty(ltgLocationNo.TextBoxText) ? ltgLocationNo.TextBoxText.Trim() : string.Empty, this);
                if (objResult != null)
                {
                    // Only the ID is kept here; PopulateUtility loads nothing until intCustomerID
                    // is also positive.
                    intLocationID = objResult.LocationID;
                    ltgLocationNo.TextBoxText = objResult.LocationNo;

                    ltgLocationNo.EnableControl(false);
                    btnBrowseLocationNo.Enabled = false;

                    PopulateUtility();
                }
            }
            catch (FacadeException fex)
            {
                MessageBox.Show(this, fex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Get(), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Resolves a typed account number to a customer, does the same final-bill check and
        /// locking as the browse button, loads the utility and then defaults the bill date and
        /// prime service.
        /// </summary>
        private void PopulateCustomer()
        {
            try
            {
                // A blank box is skipped, so leaving the field empty neither queries the server
                // nor shows the no-customer message.
                if (ltgAccountNo.TextBoxText.Trim() == "")
                {
                    return;
                }

                // The lookup is limited to the current company. Only the first matching row is
                // used, so for several matches the first one returned wins.
                DataTable dtbCustomers = RemoteObjects.Invoke<ICustomerUtils, DataTable>(objUtils => objUtils.ListCustomers(NORDABEXInit.CompanyID, ltgAccountNo.TextBoxText));

                if (dtbCustomers != null && dtbCustomers.Rows.Count > 0)
                {
                    intCustomerID = Convert.ToInt32(dtbCustomers.Rows[0]["CustomerID"]);
                    ltgAccountNo.TextBoxText = dtbCustomers.Rows[0]["AccountNo"].ToString();
                    // Clears any validation error left on the account box now that it holds a
                    // known account number.
                    ClearError(ltgAccountNo);

                    if (IsFinalBillCustomer())
                    {
                        MessageBox.Show(Globalization.GetMessage(380.ToString()), Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        ltgAccountNo.TextBoxText = "";
                        intCustomerID = 0;
                        return;
                    }

                    ltgAccountNo.EnableControl(false);
                    btnBrowseAccountNo.Enabled = false;
                }
                else
                {
                    // No match clears the box and returns before PopulateUtility, so the form
                    // keeps whatever utility data it already had.
                    MessageBox.Show("No customer exist with this account number", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    ltgAccountNo.TextBoxText = string.Empty;
                    return;
                }


                PopulateUtility();

                // Uses exact type equality, so the fixed details are switched only when the parent
                // form is a ServiceLocationMaintenance itself and not a subclass of it.
                if (FormParent != null && FormParent.GetType() == typeof(ServiceLocationMaintenance))
                {
                    EnableDisableFixeddetails(intRateTypeID);
                }

                #region Set the default Bill date and do not allow change
                ldpDateServiceOn.Focus();

                DataTable dtbBillDateUtility = new DataTable();
                dtbBillDateUtility = RemoteObjects.Invoke<ICustomerUtils, DataTable>(obj => obj.FetchUtilityBillDate(intUtilityID));
                dtbBillDateUtility.TableName = "BillDateUtility";

                if (lcgRateID.ComboBoxDataSource != null)
                {
                    CurrencyManager objCurrencyManager = (CurrencyManager)lcgRateID.NordabexCombo.BindingContext[lcgRateID.ComboBoxDataSource];

                    // First case: no stored bill date and not an existing customer. The rate's
                    // default bill date is used, and its prime service only when that bill date is
                    // the primary-service type.
                    if (dtbBillDateUtility.Rows.Count == 0 && blnExistingCust == false)
                    {
                        if (objCurrencyManager != null)
                        {
                            if (objCurrencyManager.Count > 0 && objCurrencyManager.Current != null)
                            {
                                DataRow drRow = ((DataRowView)objCurrencyManager.Current).Row;
                                int intRateTypeID = Convert.ToInt32(drRow["RateTypeID"]);
                                string strRateType = drRow["RateType"].ToString();

                                lcgBillDateID.ComboBoxSelectedValue = Convert.ToInt32(drRow["BillDateID"].ToString()); //fetch the default bill date
                                // Example: if the rate row's BillDateID equals
                                // PrimaryServiceBillDate, both combos are set; any other
                                // BillDateID sets only the bill date combo.
                                if (Convert.ToInt32(drRow["BillDateID"]) == (int)FWK.UI.AccessManager.BillDateType.PrimaryServiceBillDate)
                                {
                                    lcgPrimeServiceID.ComboBoxSelectedValue = Convert.ToInt32(drRow["PrimeServiceID"].ToString()); //fetch the default prime service
                                }
                            }
                        }
                    }
                    //Fetch the billdate and prime servicetype for existing uitlity when utility is not present connate (Refer ticket#581921)
                    else if (((DataTable)lcgBillDateID.ComboBoxDataSource).Rows.Count > 0 && FormMode == (int)FWK.UI.FormMode.Add && objCurrencyManager != null && objCurrencyManager.Count > 0 && objCurrencyManager.Current != null)
                    {
                        DataRow drRow = ((DataRowView)objCurrencyManager.Current).Row;
                        int intRateTypeID = Convert.ToInt32(drRow["RateTypeID"]);
                        string strRateType = drRow["RateType"].ToString();

                        lcgBillDateID.ComboBoxSelectedValue = Convert.ToInt32(drRow["BillDateID"].ToString()); //fetch the default bill date
                        if (Convert.ToInt32(drRow["BillDateID"]) == (int)FWK.UI.AccessManager.BillDateType.PrimaryServiceBillDate)
                        {
                            lcgPrimeServiceID.ComboBoxSelectedValue = Convert.ToInt32(drRow["PrimeServiceID"].ToString()); //fetch the default prime service
                        }
                    }
                }
                #endregion
            }
            catch (FacadeException fex)
            {
                MessageBox.Show(this, fex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Get(Enumerations.ErrorType.Warning), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Resolves a typed location number to intLocationID and locks the location controls, then
        /// tries to load the utility.
        /// </summary>
        private void PopulateLocation()
        {
            try
            {
                if (ltgLocationNo.TextBoxText.Trim() == "")
                {
                    return;
                }

                DataTable dtbLocations = RemoteObjects.Invoke<ICustomerUtils, DataTable>(objUtils => objUtils.ListLocation(NORDABEXInit.CompanyID, ltgLocationNo.TextBoxText));

                // When no location matches, no message is shown and intLocationID keeps its
                // earlier value, so the PopulateUtility call below only loads data if a location
                // was already set.
                if (dtbLocations != null && dtbLocations.Rows.Count > 0)
                {
                    intLocationID = Convert.ToInt32(dtbLocations.Rows[0]["LocationID"]);
                    ltgLocationNo.TextBoxText = dtbLocations.Rows[0]["LocationNo"].ToString();

                    ltgLocationNo.EnableControl(false);
                    btnBrowseLocationNo.Enabled = false;
                }

                PopulateUtility();
            }
            catch (FacadeException fex)
            {
                MessageBox.Show(this, fex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Get(Enumerations.ErrorType.Warning), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Rebuilds the utility's data and bindings for the current customer and location. Without
        /// both IDs positive, it only resets the loading flags and unchecks the override box.
        /// </summary>
        private void PopulateUtility()
        {
            try
            {
                // The flag stays set while combos and bindings are rebuilt; the finally block
                // clears it even when a load step throws.
                blnFormLoading = true;
                IsRateChanged = false;
                if (intCustomerID > 0 && intLocationID > 0)
                {
                    // Register utilizations are reset before the new data arrives, so nothing from
                    // the earlier customer or location carries over.
                    InitializeRegisterUtilizations();


                    // LocationBillPeriod is passed so the server can prepopulate the utility for
                    // the location's billing period. The returned set replaces dsUtils, which the
                    // contract code above reads from.
                    dsUtils = RemoteObjects.Invoke<ICustomerUtils, DataSet>(objCustUtils => objCustUtils.PrePopulateUtility(intCustomerID, intLocationID, NORDABEXInit.CompanyID, LocationBillPeriod));

                    if (dsUtils != null)
                    {
                        SetDataSource(dsUtils);

                        // The service list is kept in dtbServices and handed to
                        // GetCommunityServices before lcgServiceID is bound to it.
                        dtbServices = dsUtils.Tables[Tables.ServiceLocation.ToString()];
                        GetCommunityServices(PropertyID);

                        lcgServiceID.Bind(dtbServices, "Service", "ServiceID");

                        // prime service should display metered service id of the location                        
                        lcgBillDateID.Bind(dsUtils.Tables["BillDate"], "BillDateDesc", "BillDateID");
                        lcgPrimeServiceID.Bind(dsUtils.Tables["MeteredService"], "Service", "ServiceID");
                        lcgUtilityStatusID.Bind(dsUtils.Tables[Tables.UtilityStatus.ToString()], "UtilityStatus", "UtilityStatusID");
                        // Runs before the BillPlan table is bound to its combo, so the combo is
                        // built from the filtered table.
                        FilterActiveBillPlan();
                        lcgBillPlanID.Bind(dsUtils.Tables["BillPlan"], "BillPlan", "BillPlanTypeID");

                        // dtbRateDetailsCopy is a detached snapshot of the rate details as loaded,
                        // while dtbRateDetails stays the live table inside dsUtils.
                        dtbRateDetailsCopy = dsUtils.Tables[Tables.RateDetails.ToString()].Copy();

                        dtbRateDetails = dsUtils.Tables[Tables.RateDetails.ToString()];

                        grpMultipliers.EnableControl(true);
                        grpServiceInformation.EnableControl(true);
                        ltgLocationNo.EnableControl(false);
                        ltgAccountNo.EnableControl(false);
                        tpgExemptions.EnableControl(true); //enable exemptions tab for existing utilities

                        // The contract grid is disabled during a new prepopulation.
                        grdContracts.EnableControl(false);

                        // Bind the data to the group controls
                        DataBindingManager.SetDataBindings(dsUtils.Tables["ServiceLocation"], grpMultipliers);

                        // Make use of the data columns of the two tables BillPlan & BillPlanDetails and create a data column. This data column will be of BillPlanDetails table. Then pass this column to the groupbox - grpBillPlanDetails
                        DataTable dtbBillPlanDetails = DataBindingManager.BuildDataSource(grpBillPlanDetails, "BillPlanDetails");
                        // Adds IsActive and DateAltered to the single row built for the bill plan
                        // group box, which must therefore have at least one row.
                        dtbBillPlanDetails.Columns.Add("IsActive", typeof(bool));
                        dtbBillPlanDetails.Rows[0]["IsActive"] = true;
                        dtbBillPlanDetails.Columns.Add("DateAltered", typeof(DateTime));
                        dtbBillPlanDetails.Rows[0]["DateAltered"] = DateTime.Today;
                        // AcceptChanges marks these defaults as unchanged, so they do not count as
                        // user edits on the row.
                        dtbBillPlanDetails.AcceptChanges();
                        dsUtils.Tables.Add(dtbBillPlanDetails);

                        // Make use of the data columns of the table Utility and create a data column. This data column will be passed to the group box - grpOverride
                        DataTable dtbUtility = DataBindingManager.BuildDataSource(grpOverride, Tables.Utility.ToString(), Columns.UtilityID.ToString());

                        // ServiceLocationID defaults to 0, DateAltered to today and CustomerID to
                        // the current intCustomerID in the table built for grpOverride.
                        DataColumn col = new DataColumn(Columns.ServiceLocationID.ToString(), typeof(int));
                        col.DefaultValue = 0;
                        dtbUtility.Columns.Add(col);

                        col = new DataColumn(Columns.DateAltered.ToString(), typeof(DateTime));
                        col.DefaultValue = DateTime.Today;
                        dtbUtility.Columns.Add(col);

                        col = new DataColumn(Columns.CustomerID.ToString(), typeof(int));
                        col.DefaultValue = intCustomerID;
                        dtbUtility.Columns.Add(col);

                        dsUtils.Tables.Add(dtbUtility);

                        // Add onpositionchange handler for the datarow changes
                        CurrencyManager objCurrencyManager = (CurrencyManager)lcgServiceID.NordabexCombo.BindingContext[lcgServiceID.ComboBoxDataSource];
                        if (objCurrencyManager != null)
                        {
                            // Service selection changes reach cmgr_PositionChanged, and FilterRate
                            // runs once now so the rate list matches the service that is already
                            // selected.
                            objCurrencyManager.PositionChanged += cmgr_PositionChanged;

                            FilterRate();
                        }

                        // These calls bind the service date, the flags, the exemptions tab and the
                        // status combo to the Utility table of dsUtils.
                        DataBindingManager.BuildDataSource(ldpDateServiceOn, dsUtils.Tables[Tables.Utility.ToString()], Tables.Utility.ToString(), null, false);
                        DataBindingManager.BuildDataSource(chkIsActive, dsUtils.Tables[Tables.Utility.ToString()], Tables.Utility.ToString(), null, false);
                        DataBindingManager.BuildDataSource(chkIsAllocate, dsUtils.Tables[Tables.Utility.ToString()], Tables.Utility.ToString(), null, false);
                        DataBindingManager.BuildDataSource(chkIsBudgetBill, dsUtils.Tables[Tables.Utility.ToString()], Tables.Utility.ToString(), null, false);
                        DataBindingManager.BuildDataSource(tpgExemptions, dsUtils.Tables[Tables.Utility.ToString()], Tables.Utility.ToString(), null, false);
                        DataBindingManager.BuildDataSource(tpgExemptions, dsUtils.Tables[Tables.Utility.ToString()], Tables.Utility.ToString(), null, false);

                        DataBindingManager.BuildDataSource(lcgUtilityStatusID, dsUtils.Tables[Tables.Utility.ToString()], Tables.Utility.ToString(), null, false);

                        dtbUtility = dsUtils.Tables[Tables.Utility.ToString()];
                        // In Add mode with a preset status, the status is written into Utility row
                        // 0 and shown, and the combo is locked so the user cannot change it.
                        if (FormMode == (int)FWK.UI.FormMode.Add)
                        {
                            if (intUtilityStatusID > 0)
                            {
                                if (dtbUtility != null)
                                {
                                    dtbUtility.Rows[0].BeginEdit();
                                    dtbUtility.Rows[0]["UtilityStatusID"] = intUtilityStatusID;
                                    dtbUtility.Rows[0].EndEdit();
                                }
                                lcgUtilityStatusID.NordabexCombo.SelectedValue = intUtilityStatusID;
                                lcgUtilityStatusID.EnableControl(false);
                                // NotifyStateChange is called only for this preset-status case, so
                                // the rest of the form learns of the forced status.
                                NotifyStateChange();  //Remarks: Added here for Notify once utility created with disconnected status

                            }
                        }
                        if (dtbUtility != null && dtbUtility.Rows.Count > 0)
                        {
                            dtbUtility.Rows[0].BeginEdit();
                            dtbUtility.Rows[0].EndEdit();
                        }                        
                        // These checks run after all bindings are set, so they see the newly
                        // loaded service, fees/taxes and rate type.
                        CheckService();

                        CheckFeesAndTaxes();
                        CheckRUBSRateType();                        
                    }                    
                }
                blnFormLoading = false;
                // Bill-date override always starts unchecked after a load, whether or not a
                // utility was loaded.
                chkOverrideBillDates.Checked = false;
            }
            catch (FacadeException fex)
            {
                MessageBox.Show(this, fex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Get(), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                blnFormLoading = false;
            }
        }
    }
}
