/*
 * Lets the user pick a customer or location account and then lists that account's reversible
 * transactions as payment records that can be filtered and selected. An embedded account lookup
 * raises events. Selecting or clearing an account starts a background thread that takes a lock,
 * clears the list, fetches a table from the remote transaction service by customer and location
 * IDs, and loads the rows into the filter conditions. A counter behind IsRefreshing tracks loads
 * in progress, refreshes the lookup's search button state and blocks account edits while a load
 * runs. Owner form and window are also handed to the lookup.
 */
namespace NORDABEX.UMS.Client.Common.ViewModels.Transactions.SelectAccount;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Windows;
using System.Windows.Forms;

using NORDABEX.UMS.Client.Common.ViewModels.Common;
using NORDABEX.UMS.Client.Common.ViewModels.Common.FilterConditions;
using NORDABEX.UMS.Client.Common.ViewModels.Transactions.SelectTransaction;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.Client.ViewModels.Transactions;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;


/// <summary>
/// Base class for reversal selection views with parameter bindings.
/// </summary>
public abstract class SelectTransactionAccountViewModelBase : FormViewModelBase
{
    //** Fields

    private TransactionsType _TransactionsType;

    /// <summary>Selection filter conditions.</summary>
    private readonly BindingListFilterConditionsViewModel<PaymentRecordViewModel> _FilterConditions;

    /// <summary>Account selector.</summary>
    private readonly CustomerLocationLookupViewModel _AccountLookupViewModelEx;

    /// <summary>Indicates whether this instance is refreshing.</summary>
    private int _IsRefreshing;


    //** Helpers

    /// <summary>
    /// Formats the customer name with its first address.
    /// </summary>
    private static string FormatCustomerAddress(Customer customer)
    {
        // A null customer gives empty text, and a customer with no addresses gives just the name,
        // so callers always get a string.
        if (customer is null) { return string.Empty; }

        var address = customer.Addresses.FirstOrDefault();
        if (address is null) { return customer.CustomerName; }

        // Missing State or Country are replaced by empty objects on the address object itself, so
        // StateAbv and CountryName can be read without a null check.
        if (address.State is null) { address.State = new State(); }
        if (address.Country is null) { address.Country = new Country(); }

        return ClientUtilities.FormatAddress(customer.CustomerName, address.Address1, address.Address2, address.Address3, address.Address4,
            address.City, address.State.StateAbv, address.ZIPCode, string.Empty, address.Country.CountryName);
    }

    /// <summary>
    /// Formats the address of a location.
    /// </summary>
    private static string FormatLocationAddress(Location location)
    {
        // Unlike the customer version, no name is included, and a missing address gives empty text
        // instead of a fallback.
        if (location is null) { return string.Empty; }

        var address = location.Address;
        if (address is null) { return string.Empty; }

        if (address.State is null) { address.State = new State(); }
        if (address.Country is null) { address.Country = new Country(); }

        return ClientUtilities.FormatAddress(string.Empty, address.Address1, address.Address2, address.Address3, address.Address4,
            address.City, address.State.StateAbv, address.ZIPCode, string.Empty, address.Country.CountryName);
    }


    //** Properties

    /// <summary>Transactions type.</summary>
    public TransactionsType TransactionsType
    {
        get => _TransactionsType;
        set
        {
            // Repeated sets of the same value raise no notification and do not push the title
            // again.
            if (_TransactionsType == value) { return; }

            _TransactionsType = value;
            OnPropertyChanged(() => TransactionsType);
            // FormText is read after the type changes, so the lookup's message title follows the
            // current transactions type.
            AccountLookupViewModelEx.MessageTitle = FormText;
        }
    }

    /// <summary>
    /// Account selector.
    /// </summary>
    public CustomerLocationLookupViewModel AccountLookupViewModelEx => _AccountLookupViewModelEx;

    /// <summary>
    /// Selection filter conditions.
    /// </summary>
    public BindingListFilterConditionsViewModel<PaymentRecordViewModel> FilterConditions => _FilterConditions;

    /// <summary>Show all payment records.</summary>
    public IEnumerable<PaymentRecordViewModel> AllPaymentRecords => FilterConditions.AllItems;

    /// <summary>Show filtered payment records.</summary>
    public IEnumerable<PaymentRecordViewModel> DisplayPaymentRecords => FilterConditions.DisplayItems;

    /// <summary>Show currently selected payment record.</summary>
    public PaymentRecordViewModel SelectedPaymentRecord
    {
        get => FilterConditions.SelectedItem;
        set => FilterConditions.SelectedItem = value;
    }

    /// <summary>Result of owner form interaction.</summary>
    public override IWin32Window OwnerForm
    {
        get => base.OwnerForm;
        set
        {
            // The lookup gets the same owner so its own dialogs are parented to this form.
            base.OwnerForm = value;
            AccountLookupViewModelEx.OwnerForm = value;
        }
    }

    /// <summary>Result of owner window interaction.</summary>
    public override Window OwnerWindow
    {
        get => base.OwnerWindow;
        set
        {
            // Same hand-off as OwnerForm, for WPF owners.
            base.OwnerWindow = value;
            AccountLookupViewModelEx.OwnerWindow = value;
        }
    }

    /// <summary>
    /// Indicates whether this instance is refreshing.
    /// </summary>
    public bool IsRefreshing
    {
        get => _IsRefreshing > 0;
        private set
        {
            // A counter is used, and changed with Interlocked because loads run on background
            // threads. For example, two overlapping true sets raise it to 2, and the first false
            // only drops it to 1, so IsRefreshing stays true until both finish.
            if (value) { _ = Interlocked.Increment(ref _IsRefreshing); }
            else { _ = Interlocked.Decrement(ref _IsRefreshing); }

            OnPropertyChanged(() => IsRefreshing);
            // Lets the lookup re-evaluate whether its search button is enabled while loading.
            AccountLookupViewModelEx.RaiseSearchButtonEvents();

            this.RaiseEvent(IsRefreshingChanged);
        }
    }

    /// <summary>
    /// Occurs when the IsRefreshing property changes.
    /// </summary>
    public event EventHandler IsRefreshingChanged;

    /// <summary>Locking object for single access to Populate.</summary>
    protected readonly object PopulateLock = new();

    /// <summary>
    /// Creates a base reversal selection container.
    /// </summary>
    public SelectTransactionAccountViewModelBase()
    {
        // Selection changes in the list are re-raised as SelectedPaymentRecord notifications.
        _FilterConditions = new BindingListFilterConditionsViewModel<PaymentRecordViewModel>();

        _FilterConditions.SelectedItemChanged += FilterConditions_SelectedItemChanged;

        _AccountLookupViewModelEx = new CustomerLocationLookupViewModel();

        // The lookup asks this view model before an account is edited, starts and ends its
        // lookups, and reports selection and clear through these events.
        _AccountLookupViewModelEx.RequestCanEditCustomerLocation += AccountLookupViewModelEx_RequestCanEditCustomerLocation;

        _AccountLookupViewModelEx.AccountLookupStarted += AccountLookupViewModelEx_AccountLookupStarted;

        _AccountLookupViewModelEx.AccountLookupFinished += AccountLookupViewModelEx_AccountLookupFinished;

        _AccountLookupViewModelEx.SelectedAccountChanged += AccountLookupViewModelEx_SelectedAccountChanged;

        _AccountLookupViewModelEx.Cleared += AccountLookupViewModelEx_Cleared;
    }


    //** Child control event handlers and processors

    private void FilterConditions_SelectedItemChanged(object sender, EventArgs e)
    {
        OnPropertyChanged(() => SelectedPaymentRecord);
    }

    private void AccountLookupViewModelEx_RequestCanEditCustomerLocation(object sender, CancelEventArgs e)
    {
        // Cancels account edits while a load runs, so the shown payments cannot belong to a
        // different account than the one selected.
        e.Cancel = IsRefreshing;
    }

    private void AccountLookupViewModelEx_AccountLookupStarted(object sender, AccountLookupCancelEventArgs e)
    {
        UseWaitCursor = true;
    }

    private void AccountLookupViewModelEx_AccountLookupFinished(object sender, AccountLookupEventArgs e)
    {
        UseWaitCursor = false;
    }

    private void AccountLookupViewModelEx_SelectedAccountChanged(object sender, EventArgs e)
    {
        // Both a new selection and a clear reload the list. With no account, the load just empties
        // it.
        PopulatePayments();
    }

    private void AccountLookupViewModelEx_Cleared(object sender, EventArgs e)
    {
        PopulatePayments();
    }

    private void PopulatePayments()
    {
        // The remote call runs off the UI thread. IsBackground keeps the thread from holding the
        // process open on exit.
        var thread = new Thread(PopulatePaymentsCore) { IsBackground = true };
        thread.Start();
    }

    /// <summary>
    /// Do the work of populating payment choices
    /// </summary>
    protected void PopulatePaymentsCore()
    {
        // Only one load runs at a time. A later call waits here, then reads whatever account is
        // selected by then.
        lock (PopulateLock)
        {
            var account = AccountLookupViewModelEx.SelectedAccount;
            IsRefreshing = true;
            UseWaitCursor = true;

            try
            {
                // Clearing happens before the null check, so a cleared account leaves an empty
                // list and no selection.
                FilterConditions.ClearItems();
                SelectedPaymentRecord = null;

                if (account == null) { return; }

                // A missing customer or location is sent as 0. For example, an account with only a
                // location sends (0, LocationID).
                var customerID = account.Customer != null ? account.Customer.CustomerID : 0;
                var locationID = account.Location != null ? account.Location.LocationID : 0;

                var paymentMasterTable = RemoteObjects.Invoke<ITransaction, DataTable>(r => r.ListTransactionsForReversal(customerID, locationID));

                // DeferUpdate batches the additions. ApplyFilter afterwards rebuilds the displayed
                // items from AllItems.
                using (FilterConditions.DeferUpdate())
                {
                    FilterConditions.AllItems.AddRange(
                        PaymentRecordViewModel.ImportModels(paymentMasterTable)
                        .Select(o => new PaymentRecordViewModel(o))
                        );
                }

                FilterConditions.ApplyFilter();
            }
            catch (FacadeException ex)
            {
                this.ShowMessageBox(ex);
            }
            catch (Exception ex)
            {
                this.ShowMessageBox(ex, ErrorType.Error);
            }
            finally
            {
                // The finally block also runs on the early return for a null account, so the
                // cursor and refresh counter are always restored.
                UseWaitCursor = false;
                IsRefreshing = false;

                // With no account, focus is sent back to the account number field.
                if (account == null)
                {
                    AccountLookupViewModelEx.RaiseRequestAccountNumberFocus();
                }
            }
        }
    }

    /// <summary>
    /// Provides a default title for the form.
    /// </summary>
    protected override string GetFormText()
    {
        // The title depends on TransactionsType. Any type other than Reversal or NSF gives an
        // empty title.
        return TransactionsType switch
        {
            TransactionsType.Reversal => ResourceHolder.GetString("TransactionsWizard.SelectAccountPaymentPage.Reversal.Title"),
            TransactionsType.NSF => ResourceHolder.GetString("TransactionsWizard.SelectAccountPaymentPage.NSF.Title"),
            _ => string.Empty,
        };
    }

    //** Methods

    public void RaiseSearchButtonEvents()
    {
        AccountLookupViewModelEx.RaiseSearchButtonEvents();
    }
}
