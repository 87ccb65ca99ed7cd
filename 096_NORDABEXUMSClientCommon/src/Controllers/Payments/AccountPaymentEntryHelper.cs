/*
 * Prepares account payment entries for a payment screen. It builds a pay transaction view model
 * from a customer-location search result, then fills each entry from remote services with
 * balances, notes, flags, disallowed payment methods, open service order state and deferred
 * charges. LoadCustomerEntry refreshes one entry under a lock, while LoadPaymentAccounts fetches
 * balances once for a batch and splits them per entry. Both collect error flags, raise EntryLoaded
 * and only then clear IsLoading. Two request events let the view answer questions during a load. A
 * work order provider and client are cached per company and cleared when the company changes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.WorkOrder;
using NORDABEX.UMS.SDK.Common.Utils;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.SDK.Client.ExternalInterfaces.WorkOrder;
using NORDABEX.UMS.AMS.UMSTwilio.SMS.Shared;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Payments;
using NORDABEX.UMS.ElementsXS.Shared.Models;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Common;
using NORDABEX.UMS.Shared.Models.Search.CustomerLocation;
using NORDABEX.UMS.Shared.Models.Payments;
using Nordabex.Ums.Wcf.Infrastructure.Shared;


namespace NORDABEX.UMS.Client.Common.Controllers.Payments
{
    /// <summary>
    /// Holds no per-entry state besides the cached work order objects, so one instance can serve
    /// many entries. It must be disposed to detach from the static company change event.
    /// </summary>
    public class AccountPaymentEntryHelper : IDisposable
    {
        /// <summary>
        /// Client module for the company's active work order provider, created from the provider's
        /// ClientModule type name. It is null until first needed and again after a company change.
        /// </summary>
        IWorkOrderClientProvider _workOrderClient;
        /// <summary>
        /// Active work order provider for the current company, looked up lazily in
        /// SetHasOpenServiceOrders. A null lookup result is not remembered, so the lookup repeats
        /// on the next call.
        /// </summary>
        WorkOrderProvider<object> _workOrderProvider;

        /// <summary>
        /// Raised after each entry finishes loading, whether or not loading failed. At that point
        /// HasLoadedOnce is already set and the entry still reports IsLoading.
        /// </summary>
        public event EventHandler<AccountPaymentEntryViewModelEventArgs> EntryLoaded;
        /// <summary>
        /// Raised while system notes are refreshed, if the entry then has critical notes.
        /// </summary>
        public event EventHandler<AccountPaymentEntryViewModelEventArgs> RequestViewCriticalNotes;
        /// <summary>
        /// Raised to ask whether an unsaved bill group entry should be treated as a bill group; a
        /// handler that leaves Cancel set declines.
        /// </summary>
        public event EventHandler<AccountPaymentEntryViewModelCancelEventArgs> RequestBillGroupTreatment;

        /// <summary>
        /// Serializes LoadCustomerEntry calls on this instance, so two entry loads never interleave
        /// their remote calls and view model updates.
        /// </summary>
        private readonly object LoadLock = new object();

        /// <summary>
        /// Subscribing to a static event keeps this instance reachable until Dispose removes the
        /// handler.
        /// </summary>
        public AccountPaymentEntryHelper()
        {
            CompanyOptions.CompanyIDChanged += CompanyOptions_CompanyIDChanged;
        }

        /// <summary>
        /// Drops the cached provider and client so the next open service order check looks them up
        /// for the new company. It locks on the same type object as the lazy creation, so the reset
        /// cannot interleave with it across instances.
        /// </summary>
        private void CompanyOptions_CompanyIDChanged(object sender, EventArgs e)
        {
            lock (typeof (AccountPaymentEntryHelper))
            {
                _workOrderProvider = null;
                _workOrderClient = null;
            }
        }

        /// <summary>
        /// Null yields false, while an empty sequence yields true because All holds vacuously.
        /// Otherwise every method's core pay method must pass IsPayMethodEditable.
        /// </summary>
        public static bool ArePayMethodsEditable(IEnumerable<PaymentMethod> PayMethods)
        {
            if (PayMethods == null)
                return false;

            return PayMethods.All(o => IsPayMethodEditable(o.CorePayMethod));
        }

        /// <summary>
        /// Same rules as ArePayMethodsEditable but using IsPayMethodDeletable, so a set holding
        /// only CSA or ACH methods is deletable yet not editable.
        /// </summary>
        public static bool ArePayMethodsDeletable(IEnumerable<PaymentMethod> payMethods)
        {
            if (payMethods == null)
                return false;

            return payMethods.All(o => IsPayMethodDeletable(o.CorePayMethod));
        }

        /// <summary>
        /// Wraps the given pay transaction view model in a new entry view model without loading any
        /// data; one of the load methods must run afterwards.
        /// </summary>
        public AccountPaymentEntryViewModel Create(PayTranViewModel PayTranViewModel)
        {
            return new AccountPaymentEntryViewModel(PayTranViewModel);
        }

        /// <summary>
        /// Builds an unsaved pay transaction from a search result. The customer, its address,
        /// location, company and account status are copied field by field, and the primary phone
        /// number is fetched from the customer service. Balances are not fetched here and must be
        /// loaded later through the entry.
        /// </summary>
        public PayTranViewModel CreatePayTranViewModel(CustomerLocationResult CustomerLocationResult)
        {
            var CustomerLocationData = CustomerLocationResult;

            var Tran = new PayTran();

            var AccountModel = new Account();
            AccountModel.Customer = new Customer();

            AccountModel.Customer.CustomerType = new CustomerType();
            AccountModel.Customer.CustomerType.CustomerTypeID = CustomerLocationData.CustomerTypeID;
            AccountModel.Customer.AccountNo = CustomerLocationData.AccountNo;
            AccountModel.Customer.CustomerID = CustomerLocationData.CustomerID;
            AccountModel.Customer.CustomerName = CustomerLocationData.CustomerName;
            AccountModel.Customer.CustomerType = new CustomerType();
            AccountModel.Customer.CustomerType.CustomerTypeID = CustomerLocationData.CustomerTypeID;
            AccountModel.Customer.CustomerType.CustomerTypeDesc = CustomerLocationData.CustomerType;
            AccountModel.Customer.IsBillGroup = CustomerLocationData.IsBillGroup;
            AccountModel.Customer.BusinessName = CustomerLocationData.BusinessName;
            AccountModel.Customer.PersonFName = CustomerLocationData.PersonFName;
            AccountModel.Customer.PersonMName = CustomerLocationData.PersonMName;
            AccountModel.Customer.PersonLName = CustomerLocationData.PersonLName;
            AccountModel.Customer.EmailAdrs = CustomerLocationData.EmailAdrs;
            // The customer gets a single address, flagged primary, built from the customer-side
            // address fields; the location address below uses the separate location fields.
            AccountModel.Customer.Addresses = new ModelCollection<Address>();
            AccountModel.Customer.Addresses.Add(
                new CustomerAddress
                    {
                        CustomerAddressID = CustomerLocationData.CustomerAdrsID,
                        CareOf = CustomerLocationData.CareOf,
                        StreetName = CustomerLocationData.CustomerAdrs1,
                        Address2 = CustomerLocationData.CustomerAdrs2,
                        Address3 = CustomerLocationData.CustomerAdrs3,
                        City = CustomerLocationData.CustomerCity,

                        IsPrimary = true,

                        State = new State
                                    {
                                        StateID = CustomerLocationData.CustomerStateID,
                                        StateAbv = CustomerLocationData.CustomerStateAbv,
                                        StateName = CustomerLocationData.CustomerStateName,

                                        Country = new Country
                                        {
                                            CountryID = CustomerLocationData.CustomerCountryID,
                                            CountryAbv = CustomerLocationData.CustomerCountryAbv,
                                            CountryName = CustomerLocationData.CustomerCountryName,
                                        }
                                    },

                        ZIPCode = CustomerLocationData.CustomerZip
                    });


            //Get primary phone no.
            foreach (DataRow Row in RemoteObjects.Invoke<ICustomer, DataTable>(objCustomer => objCustomer.ListCustomerPhoneWithType(CustomerLocationResult.CustomerID)).Rows)
            {
                // Equals(true) matches only a boxed bool true, so a DBNull value counts as not
                // primary. Each primary row overwrites the number, so the last one wins, and with
                // none PhoneNumber stays unset. Area code 212 and number 555-0100 give 2125550100.
                if (Row["IsPrimary"].Equals(true))
                {
                    AccountModel.Customer.PhoneNumber = Row["AreaCode"].ToString() +
                                                        Row["PhoneNo"].ToString().Replace("-", "");
                }
            }

            AccountModel.Location = new Location();
            AccountModel.Location.LocationNo = CustomerLocationData.LocationNo;
            AccountModel.Location.LocationID = CustomerLocationData.LocationID;
            AccountModel.Location.CycleID = CustomerLocationData.CycleID;
            AccountModel.Location.Cycle = CustomerLocationData.Cycle;
            AccountModel.Location.Address = new LocationAddress
                                    {
                                        StreetNo = CustomerLocationData.StreetNo,
                                        StreetName = CustomerLocationData.StreetName,
                                        StreetSuffix = CustomerLocationData.StreetSuffix,
                                        Address2 = CustomerLocationData.LocationAdrs2,
                                        Address3 = CustomerLocationData.LocationAdrs3,
                                        City = CustomerLocationData.City,
                                        ZIPCode = CustomerLocationData.ZIPCode,
                                        CrossStreet = CustomerLocationData.CrossStreet,
                                        BuildingNo = CustomerLocationData.BuildingNo,
                                        UnitNo = CustomerLocationData.UnitNo,

                                        State = new State
                                                {
                                                    StateID = CustomerLocationData.StateID,
                                                    StateAbv = CustomerLocationData.StateAbv,
                                                    StateName = CustomerLocationData.StateName,
                                                    Country = new Country
                                                    {
                                                        CountryID = CustomerLocationData.CountryID,
                                                        CountryAbv = CustomerLocationData.CountryAbv,
                                                        CountryName = CustomerLocationData.CountryName,
                                                    }
                                                }
                                    };

            AccountModel.Company = new Company
                                   {
                                       CompanyID = CustomerLocationData.CompanyID
                                   };

            AccountModel.AccountStatus = new AccountStatus
                                         {
                                             AccountStatusDescription = CustomerLocationData.AccountStatus,
                                             AccountStatusID = CustomerLocationData.AccountStatusID,
                                         };

            Tran.Account = AccountModel;

            Tran.DateAltered = DateTime.Now;
            // Distribution starts at MaximizeCurrentBalance and both balance collections start
            // empty; they are filled when an entry loads.
            Tran.Distribution = PayDistribution.MaximizeCurrentBalance;
            Tran.ServiceBalanceEntries = new ModelCollection<ServiceBalanceEntry>();
            Tran.TranBalanceEntries = new ModelCollection<TranBalanceEntry>();
            Tran.UserAltered = new User
                                   {
                                       UserIDNo = AccessManager.UserIDNo
                                   };

            return new PayTranViewModel(Tran);
        }

        /// <summary>
        /// Loads entries one after another on the calling thread. Each call takes LoadLock
        /// separately, so another caller may load an entry between two of these.
        /// </summary>
        public void LoadAccountPaymentEntries(IEnumerable<AccountPaymentEntryViewModel> EntryViewModels)
        {
            foreach (var EntryViewModel in EntryViewModels)
            {
                LoadCustomerEntry(EntryViewModel);
            }
        }

        /// <summary>
        /// Refreshes one attached entry in a fixed order: error flags, balances, notes, flags,
        /// disallowed methods, open service orders, then deferred charges, all inside DeferUpdate's
        /// scope. A detached entry returns before the try, so no EntryLoaded is raised for it.
        /// </summary>
        public void LoadCustomerEntry(AccountPaymentEntryViewModel entryViewModel)
        {
            lock (LoadLock)
            {
                if (!entryViewModel.IsAttached)
                    return;

                try
                {
                    var errorFlags = PaymentEntryErrorType.None;

                    using (entryViewModel.DeferUpdate())
                    {
                        try
                        {
                            // IsLoading is set inside the deferred scope and cleared in the outer
                            // finally after EntryLoaded, so both UpdatePaymentDetails and event
                            // handlers see it true.
                            entryViewModel.IsLoading = true;
                            // Flags are computed first, so if a later step throws, the flags found
                            // so far are kept and Exception is added to them.
                            errorFlags = GetEntryErrorFlags(entryViewModel);
                            UpdatePaymentDetails(entryViewModel);
                            UpdateSystemNotes(entryViewModel);
                            SetEntryFlags(entryViewModel);
                            SetDisallowedPaymentMethods(entryViewModel);
                            SetHasOpenServiceOrders(entryViewModel);
                            UpdateDeferredCharges(entryViewModel);
                        }
                        catch
                        {
                            // Any failure is recorded only as the Exception flag; the load still
                            // completes and EntryLoaded is still raised.
                            errorFlags |= PaymentEntryErrorType.Exception;
                        }
                        finally
                        {
                            // Assigned in finally so the entry's error state always reflects this
                            // load, replacing flags from any earlier one.
                            entryViewModel.PaymentEntryErrorType = errorFlags;
                        }
                    }
                }
                finally
                {
                    // HasLoadedOnce is set before EntryLoaded, so handlers and later
                    // UpdatePaymentDetails calls see the first load as finished.
                    if(entryViewModel.HasLoadedOnce == false)
                    {
                        entryViewModel.HasLoadedOnce = true;
                    }
                    OnEntryLoaded(entryViewModel);
                    entryViewModel.IsLoading = false;
                }
            }
        }

        /// <summary>
        /// Adds bits to the passed-in flags rather than replacing them. For example, a location not
        /// linked to the customer whose property says DoNotAcceptPayments yields
        /// LocationNotAssocWithCustomer | DoNotAcceptPayments. The payment check uses
        /// InitialLocationID, not the current LocationID.
        /// </summary>
        private PaymentEntryErrorType GetEntryErrorFlags(AccountPaymentEntryViewModel entryViewModel, 
            PaymentEntryErrorType entryError = PaymentEntryErrorType.None)
        {
            if (!entryViewModel.IsLocationAssociatedWithCustomer)
            {
                entryError |= PaymentEntryErrorType.LocationNotAssocWithCustomer;
            }

            if (!entryViewModel.CustomerHasUtility)
            {
                entryError |= PaymentEntryErrorType.CustomerDoesNotHaveUtility;
            }

            if (IsDoNotAcceptPayments(entryViewModel.InitialLocationID))
            {
                entryError |= PaymentEntryErrorType.DoNotAcceptPayments;
            }
            return entryError;
        }

        /// <summary>
        /// Replaces the entry's pending deferred charges on every load with view models for the
        /// current customer and location.
        /// </summary>
        private void UpdateDeferredCharges(AccountPaymentEntryViewModel entryViewModel)
        {
            var result = WcfFactoryController.Invoke<ICodeLibrary, ModelCollection<StatementDeferredCharge>>(c => c.GetPendingDeferredCharges(entryViewModel.CustomerID, entryViewModel.LocationID));
            entryViewModel.PendingDeferredCharges = result.Select(o => new StatementDeferredChargeViewModel(o)).ToDeepObservableCollection();
        }

        /// <summary>
        /// Both flags come from separate service calls. The unposted payment check reads the owning
        /// payment's PayMasterID, so the pay transaction needs an owning payment or the load ends
        /// in the Exception flag.
        /// </summary>
        private void SetEntryFlags(AccountPaymentEntryViewModel entryViewModel)
        {
            entryViewModel.HasUnpostedPayments = WcfFactoryController.Invoke<IPayment2, bool>(p => p.HasUnpostedPayment2(
                entryViewModel.CustomerID, entryViewModel.LocationID, entryViewModel.PayTranViewModel.OwningPayment.PayMasterID));

            entryViewModel.IsCashOnly = WcfFactoryController.Invoke<IPaymentsUtils, bool>(p => p.IsCustomerCashOnly(
                entryViewModel.CustomerID, entryViewModel.LocationID));
        }

        /// <summary>
        /// A null result leaves HasDisallowedPayMethod false through the null-conditional and ??
        /// false; an empty collection also gives false.
        /// </summary>
        private void SetDisallowedPaymentMethods(AccountPaymentEntryViewModel entryViewModel)
        {
            entryViewModel.DisallowedPaymentMethods = RemoteObjects.Invoke<ICommonUtils, ModelCollection<DisallowedPaymentMethod>>(c =>
                c.GetCustomerDisallowedPaymentMethods(entryViewModel.CustomerID));

            entryViewModel.HasDisallowedPayMethod = entryViewModel.DisallowedPaymentMethods?.Any() ?? false;
        }

        /// <summary>
        /// Loads payment details for a set of view models.
        /// </summary>
        /// <param name="vm">The view-models to update.</param>
        public void LoadPaymentAccounts(Client.Common.ViewModels.Payments.NewPaymentAccountEntriesViewModel vm)
        {
            // Balance details are fetched once for all entries using the batch's parameters,
            // rather than once per entry as in LoadCustomerEntry.
            var parameters = vm.CreateParameters();

            // The service call runs immediately, but Select is deferred. New
            // ServiceBalanceEntryViewModel objects are therefore created each time a filtered
            // sequence below is enumerated, and no two entries share view model instances.
            var serviceBalances = WcfFactoryController.Invoke<IPayment2, ModelCollection<ServiceBalanceEntry>>(
                p => p.FetchServiceBalanceDetails(parameters)).Select(s => new ServiceBalanceEntryViewModel(s));

            var tranBalances = WcfFactoryController.Invoke<IPayment2, ModelCollection<TranBalanceEntry>>(
                p => p.FetchTranBalanceDetails(parameters)).Select(t => new TranBalanceEntryViewModel(t));

            // Loading operations cause some notifications to be raised, so we will mark them all as loading here.
            vm.CustomerPaymentEntries.Do(c => c.IsLoading = true);
            // Unlike LoadCustomerEntry, this path takes no lock, skips UpdatePaymentDetails and
            // IsAttached, and publishes any exception before flagging it.
            vm.CustomerPaymentEntries.Do(entry =>
            {
                PaymentEntryErrorType errFlags = PaymentEntryErrorType.None;
                try
                {
                    using (entry.DeferUpdate())
                    {
                        try
                        {
                            errFlags = GetEntryErrorFlags(entry);
                            // An entry treated as a bill group receives every fetched row; other
                            // entries receive only rows matching both their customer and location.
                            entry.PayTranViewModel.SetServiceBalanceEntries(serviceBalances.Where(s => entry.IsTreatedAsBillGroup || 
                                (s.CustomerID == entry.CustomerID && s.LocationID == entry.LocationID)));
                            entry.PayTranViewModel.SetTranBalanceEntries(tranBalances.Where(s => entry.IsTreatedAsBillGroup || 
                                (s.CustomerID == entry.CustomerID && s.LocationID == entry.LocationID)));
                            UpdateSystemNotes(entry);
                            SetEntryFlags(entry);
                            SetDisallowedPaymentMethods(entry);
                            SetHasOpenServiceOrders(entry);
                            UpdateDeferredCharges(entry);
                            
                            // Only an unsaved transaction gets its payment amount set to the total
                            // current due; a saved one keeps its stored amount.
                            if (!entry.PayTranViewModel.IsSavedPayTran)
                            {
                                // only update the payment amount upon initial load

                                entry.PaymentAmount = entry.TotalCurrentDue;
                                
                                //didn't do auto apply here, we are letting the user do it
                            }
                        }
                        catch (Exception ex)
                        {
                            Publisher.Publish(ex);
                            errFlags |= PaymentEntryErrorType.Exception;
                        }
                        finally
                        {
                            entry.PaymentEntryErrorType = errFlags;
                        }
                    }
                }
                finally
                {
                    // Same completion order as LoadCustomerEntry: mark the first load done, raise
                    // EntryLoaded, then clear IsLoading.
                    if(entry.HasLoadedOnce == false)
                    {
                        entry.HasLoadedOnce = true;
                    }
                    OnEntryLoaded(entry);
                    entry.IsLoading = false;
                }
            });
        }

        /// <summary>
        /// The handler is copied to a local so an unsubscribe between the null check and the call
        /// cannot cause a null invocation.
        /// </summary>
        private void OnEntryLoaded(AccountPaymentEntryViewModel EntryViewModel)
        {
            var entryLoaded = EntryLoaded;
            if (entryLoaded != null)
            {
                entryLoaded(this, new AccountPaymentEntryViewModelEventArgs(EntryViewModel));
            }
        }

        /// <summary>
        /// Same copy-then-invoke pattern as OnEntryLoaded.
        /// </summary>
        private void OnRequestViewCriticalNotes(AccountPaymentEntryViewModel EntryViewModel)
        {
            var requestViewCriticalNotes = RequestViewCriticalNotes;
            if (requestViewCriticalNotes != null)
            {
                requestViewCriticalNotes(this, new AccountPaymentEntryViewModelEventArgs(EntryViewModel));
            }
        }


        /// <summary>
        /// Decides whether the entry's location has an open service order. With the work order
        /// interface licensed and an externally managed provider, orders are read through the
        /// provider's client module; otherwise, and whenever unlicensed, the payments service is
        /// asked. A location ID of zero or less gives false without a call. Failures are published
        /// and leave HasOpenServiceOrder unchanged.
        /// </summary>
        private void SetHasOpenServiceOrders(AccountPaymentEntryViewModel entryViewModel)
        {
            if (entryViewModel == null)
            {
                // This check sits outside the try, so a null entry throws to the caller instead of
                // being published.
                throw new ArgumentNullException("entryViewModel");
            }

            var hasOpenSO = false;

            try
            {
                if (LicensingManager.Instance.IsWorkOrderInterfaceLicensed)
                {
                    // Fields are read into locals first, so the work below uses one consistent
                    // provider and client even if a company change clears the fields meanwhile.
                    var workOrderProvider = this._workOrderProvider;
                    var workOrderClient = this._workOrderClient;
                    
                    if (workOrderProvider == null)
                    {
                        // Double-checked creation under the same type lock the company change
                        // handler uses. The field is checked again because another instance or
                        // thread may have filled it while this one waited.
                        lock (typeof (AccountPaymentEntryHelper))
                        {
                            if (this._workOrderProvider == null)
                            {
                                workOrderProvider = WcfFactoryController.Invoke<IWorkOrderService, WorkOrderProvider<object>>(
                                    w => (WorkOrderProvider<object>) w.GetActiveProviderForCompany(AccessManager.CompanyID));
                                this._workOrderProvider = workOrderProvider;
                                if (this._workOrderProvider != null)
                                {
                                    // The client is created only when a provider exists, from the
                                    // type name in its ClientModule.
                                    workOrderClient = this._workOrderClient = ExternalInterfaceFactory.CreateInterfaceFromTypeName<IWorkOrderClientProvider>(this._workOrderProvider.ClientModule);
                                }
                            }
                        }
                    }

                    if (workOrderProvider != null && workOrderProvider.IsManagedExternally)
                    {
                        var account = new Account
                                      {
                                          Customer = new Customer{CustomerID = entryViewModel.CustomerID}, 
                                          Location = new Location{LocationID = entryViewModel.LocationID}
                                      };

                        // The result is cast with as, so any list that is not a sequence of
                        // ServiceOrderModel is treated as having no orders.
                        var serviceOrders = workOrderClient.ReadWorkOrdersListByCustomerLocation(workOrderProvider.ProviderID, account) as IEnumerable<ServiceOrderModel>;

                        if (serviceOrders != null)
                        {
                            // An order counts as open while its ActualEndDate still equals
                            // DateTime.MinValue.
                            hasOpenSO = serviceOrders.Any(o => o.ActualEndDate.Equals(DateTime.MinValue));
                        }

                    }
                    else
                    {
                        hasOpenSO = entryViewModel.LocationID > 0 && WcfFactoryController.Invoke<IPaymentsUtils, bool>(
                                            p => p.HasOpenServiceOrder(entryViewModel.CompanyID, entryViewModel.LocationID));
                    }
                }
                else
                {
                    hasOpenSO = entryViewModel.LocationID > 0 && WcfFactoryController.Invoke<IPaymentsUtils, bool>(
                                            p => p.HasOpenServiceOrder(entryViewModel.CompanyID, entryViewModel.LocationID));
                }

                entryViewModel.HasOpenServiceOrder = hasOpenSO;
            }
            catch (Exception ex)
            {
                Publisher.Publish(ex);
            }
            
        }

        /// <summary>
        /// Refreshes an entry's service and transaction balances and, in some cases, its payment
        /// amount. Service balances come from FetchServiceBalanceDetails, which may re-apply the
        /// payment first.
        /// </summary>
        public void UpdatePaymentDetails(AccountPaymentEntryViewModel EntryModel)
        {
            // The question is asked only for an unsaved bill group entry that has not been asked
            // yet. The answer is stored, and HasCheckedBillGroupTreatment stops it from repeating
            // on later loads.
            if(EntryModel.IsBillGroup &&
                EntryModel.HasCheckedBillGroupTreatment == false &&
                EntryModel.PayTranViewModel.IsSavedPayTran == false)
            {
                EntryModel.IsTreatedAsBillGroup = OnRequestBillGroupTreatment(EntryModel);
                EntryModel.HasCheckedBillGroupTreatment = true;
            }

            var serviceBalances = FetchServiceBalanceDetails(EntryModel);
            var serviceBalanceViewModels = new List<ServiceBalanceEntryViewModel>();
            
            foreach (var x in serviceBalances)
            {
                // An inactive service is kept only while it carries a positive balance. For
                // example, an inactive service with balance 12.50 is kept and one with balance 0
                // is dropped.
                if ((x.IsActive) || (x.Balance > 0))
                {
                    var model = new ServiceBalanceEntryViewModel(x);
                    
                    // If the previous amount was less than or equal to zero, then the service-balance
                    // view model will already set its applied amount to 0, however, it will be modified
                    // IF the new balance information data indicates that there is a total current due >0
                    //
                    // We check for this BEFORE updating the collection, since the collection update will
                    // notify the system that the total-current-due changed. Once the notification has been
                    // received, the value will be modified automatically.
                    if(EntryModel.PaymentAmount <= 0)
                    {
                        // there was no payment amount, so we want to make sure every service balance is set to 0.
                        // make sure the previous amount is 0
                        model.AppliedAmount = 0;
                        // note: the new applied amount will not be set to zero.
                    }

                    serviceBalanceViewModels.Add(model);
                }
            }

            // Transaction balances are fetched fresh from the service every time, whatever the
            // transaction's saved state.
            var tranBalances = FetchTranBalanceDetails(EntryModel).Select(o => new TranBalanceEntryViewModel(o)).ToList();

            // Captured before the updates below, which change TotalCurrentDue through the new
            // balances.
            var previousTotalCurrentDue = EntryModel.TotalCurrentDue;

            EntryModel.UpdateServiceBalances(serviceBalanceViewModels);
            EntryModel.UpdateTranBalances(tranBalances);

            // On the first load of a saved transaction, the stored payment amount is left as is.
            if(EntryModel.PayTranViewModel.IsSavedPayTran && EntryModel.HasLoadedOnce == false)
            {
                return;
            }

            // The payment amount is reset only during a load with manual distribution, and only
            // when the total due actually moved. A total due going from 80 to 95 sets
            // PaymentAmount to 95; one staying at 80 leaves the amount alone.
            if (EntryModel.IsLoading && EntryModel.IsManualPayDistribution && EntryModel.TotalCurrentDue != previousTotalCurrentDue)
            {
                EntryModel.PaymentAmount = EntryModel.TotalCurrentDue;
                EntryModel.NotifyAllPropertiesChanged();
            }
        }

        /// <summary>
        /// Returns the inverse of Cancel after all handlers run, so with no subscribers the result
        /// depends only on Cancel's initial value.
        /// </summary>
        private bool OnRequestBillGroupTreatment(AccountPaymentEntryViewModel EntryModel)
        {
            var E = new AccountPaymentEntryViewModelCancelEventArgs(EntryModel);
            var requestBillGroupTreatment = RequestBillGroupTreatment;
            if (requestBillGroupTreatment != null) requestBillGroupTreatment(this, E);

            return !E.Cancel;
        }

        /// <summary>
        /// A transaction with neither a PayTranID nor a PayMasterID above zero gets its balances
        /// from the service. Otherwise its current entries are re-applied against the payment
        /// amount and returned as models.
        /// </summary>
        IEnumerable<ServiceBalanceEntry> FetchServiceBalanceDetails(AccountPaymentEntryViewModel entryModel)
        {
            if(entryModel.PayTranViewModel.PayTranID <= 0 && 
                entryModel.PayTranViewModel.PayMasterID <= 0)
            {
                var parameters = entryModel.GetPaymentDetailParameters();
                return WcfFactoryController.Invoke<IPayment, ModelCollection<ServiceBalanceEntry>>(
                    p => p.FetchServiceBalanceDetails(parameters));
            }

            AutoApply(entryModel);

            return entryModel.ServiceBalanceEntries.Select(o => o.Model);
        }

        

        /// <summary>
        /// Spreads the payment amount over the service balances in two passes: first each entry's
        /// CurrentDue in order, then what remains of each full Balance. A payment of 100 over A
        /// (CurrentDue 30, Balance 50) and B (CurrentDue 40, Balance 80) applies 30 and 40, leaving
        /// 30. Then A gets 20 more and B 10 more, ending at A 50 and B 50. Money left after both
        /// passes is not recorded.
        /// </summary>
        static void AutoApply(AccountPaymentEntryViewModel entryModel)
        {
            var remainingMoney = entryModel.PaymentAmount;

            ResetAutoApplyToZero(entryModel);

            remainingMoney = AutoApplyCurrentDue(entryModel, remainingMoney);

            AutoApplyTotalDue(entryModel, remainingMoney);

            entryModel.NotifyAllPropertiesChanged();
        }

        /// <summary>
        /// Clearing every applied amount first means each run starts from zero instead of adding
        /// onto the previous distribution.
        /// </summary>
        static void ResetAutoApplyToZero(AccountPaymentEntryViewModel entryModel)
        {
            var vms = entryModel.ServiceBalanceEntries;
            vms.ForEach(x => x.AppliedAmount = 0);
        }

        /// <summary>
        /// Works from each entry's remaining balance, Balance minus what the first pass applied. If
        /// the first pass applied more than Balance, the negative balanceDue is still taken: it
        /// lowers that entry back to Balance and returns the difference to remainingMoney. Once
        /// money runs out, the else branch adds zero.
        /// </summary>
        private static decimal AutoApplyTotalDue(AccountPaymentEntryViewModel entryModel, decimal remainingMoney)
        {
            foreach (var serviceBalance in entryModel.ServiceBalanceEntries)
            {
                var balanceDue = serviceBalance.Balance - serviceBalance.AppliedAmount;
                if (balanceDue <= remainingMoney)
                {
                    serviceBalance.AppliedAmount += balanceDue;
                    remainingMoney -= balanceDue;
                }
                else
                {
                    serviceBalance.AppliedAmount += remainingMoney;
                    remainingMoney = 0;
                }
            }
            return remainingMoney;
        }

        /// <summary>
        /// Entries are served in collection order, so an earlier entry receives its full CurrentDue
        /// before a later one gets anything. The first entry that cannot be covered takes all that
        /// remains.
        /// </summary>
        private static decimal AutoApplyCurrentDue(AccountPaymentEntryViewModel entryModel, decimal remainingMoney)
        {
            foreach (var serviceBalance in entryModel.ServiceBalanceEntries)
            {
                if (serviceBalance.CurrentDue <= remainingMoney)
                {
                    serviceBalance.AppliedAmount += serviceBalance.CurrentDue;
                    remainingMoney -= serviceBalance.CurrentDue;
                }
                else
                {
                    serviceBalance.AppliedAmount += remainingMoney;
                    remainingMoney = 0;
                }
            }
            return remainingMoney;
        }

        /// <summary>
        /// Unlike service balances, transaction balances always come from the service, using the
        /// entry's payment detail parameters.
        /// </summary>
        IEnumerable<TranBalanceEntry> FetchTranBalanceDetails(AccountPaymentEntryViewModel entryModel)
        {
            var parameters = entryModel.GetPaymentDetailParameters();
            return WcfFactoryController.Invoke<IPayment2, ModelCollection<TranBalanceEntry>>(
                p => p.FetchTranBalanceDetails(parameters));
        }

        /// <summary>
        /// Notes are fetched for the company, customer, initial location and payment date and
        /// replace the previous notes. If any are critical, the view is asked to show them, which
        /// can happen on every load.
        /// </summary>
        public void UpdateSystemNotes(AccountPaymentEntryViewModel EntryModel)
        {
            EntryModel.PaymentNotes =
                WcfFactoryController.Invoke<IPayment, ModelCollection<PaymentSystemNote>>(
                        p => p.FetchSystemNotes(EntryModel.CompanyID, EntryModel.CustomerID, EntryModel.InitialLocationID, EntryModel.PaymentDate))
                   .Select(o => new PaymentSystemNoteViewModel(o));

            if(EntryModel.HasCriticalNotes)
                OnRequestViewCriticalNotes(EntryModel);
        }

        /// <summary>
        /// A location ID of zero or an empty or missing table means payments are accepted;
        /// otherwise only the first row's DoNotAcceptPayments value counts.
        /// </summary>
        bool IsDoNotAcceptPayments(Int32 LocationID)
        {
            if (LocationID == 0)
                return false;

            var PropertyTable = WcfFactoryController.Invoke<IPropertyUtils, DataTable>(p => p.GetLocationPropertyDetails(LocationID));
            if (PropertyTable == null || PropertyTable.Rows.Count <= 0)
                return false;

            return PropertyTable.Rows[0].GetValue<bool>("DoNotAcceptPayments");
        }

        /// <summary>
        /// CSA and ACH cannot be edited but can still be deleted per IsPayMethodDeletable. UPU,
        /// DPU, RCC and TCC allow neither, and every other method is editable.
        /// </summary>
        public static bool IsPayMethodEditable(CorePayMethod PayMethod)
        {
            switch (PayMethod)
            {
                case CorePayMethod.UPU:
                case CorePayMethod.DPU:
                case CorePayMethod.CSA:
                case CorePayMethod.ACH:
                case CorePayMethod.RCC:
                case CorePayMethod.TCC:
                    return false;
                default:
                    return true;
            }
        }

        /// <summary>
        /// Only the listed methods are blocked from deletion; any other value, including CSA and
        /// ACH, can be deleted.
        /// </summary>
        public static bool IsPayMethodDeletable(CorePayMethod PayMethod)
        {
            switch (PayMethod)
            {
                case CorePayMethod.RCC:
                case CorePayMethod.UPU:
                case CorePayMethod.DPU:
                case CorePayMethod.TCC:
                    return false;
                default:
                    return true;
            }
        }

        /// <summary>
        /// Detaches from the static company change event; the cached work order objects are not
        /// cleared here.
        /// </summary>
        public void Dispose()
        {
            CompanyOptions.CompanyIDChanged -= CompanyOptions_CompanyIDChanged;
        }
    }
}
