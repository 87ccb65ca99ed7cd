/*
 * Drives a customer and location lookup form. The account and location search commands run the
 * base search, and the first result becomes a new Account whose customer and location parts are
 * filled according to the lookup type. That account is exposed as SelectedAccount, along with
 * formatted address strings. Results reach SetSearchResults either directly from DoSearch or
 * through the OnAccountLookupFinished override. While an account is being assigned, the
 * IsSettingAccount counter makes the validation indexer return no errors. Editing is gated by the
 * CanSearch flags, the base lookup-in-progress state and a cancelable event. The map command
 * starts a process on an Esri web map URL, or on a Google Maps URL when no Esri configuration was
 * loaded.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.Client.ViewModels.Locations;
using NORDABEX.UMS.Esri.Shared;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Search.CustomerLocation;
using NORDABEX.UMS.Shared.Settings;
using Nordabex.Ums.Wcf.Infrastructure.Shared;

namespace NORDABEX.UMS.Client.Common.ViewModels.Common
{
  using Company = NORDABEX.UMS.Shared.Models.Company;
  using Customer = NORDABEX.UMS.Shared.Models.Customer;
  using Location = NORDABEX.UMS.Shared.Models.Location;
  using Process = System.Diagnostics.Process;

  public class CustomerLocationLookupViewModel : AccountLookupViewModelEx
  {
    #region Property Bindings

    private readonly DelegateCommand _AccountSearchCommand;
    private readonly DelegateCommand _LocationSearchCommand;
    private readonly DelegateCommand _ClearCommand;
    private readonly DelegateCommand _MapLocationCommand;

    private Account _SelectedAccount;
    /// <summary>
    /// Counter rather than a flag, changed with Interlocked; IsSettingAccount reads it as true
    /// while it is above zero, so set/reset pairs must stay balanced.
    /// </summary>
    private int _IsSettingAccount;
    private bool _UseAccountErrorValidation;
    private string _AccountErrorMessage;
    private bool _canSearchByAccountNumber;
    private bool _canSearchByLocationNumber;
    /// <summary>
    /// Loaded once in the constructor and kept for the instance's lifetime; null makes
    /// GetMapLocation fall back to Google Maps.
    /// </summary>
    private EsriConfiguration _esriConfiguration;

    #endregion

    #region ctor

    public CustomerLocationLookupViewModel()
    {
      _UseAccountErrorValidation = false;
      _canSearchByAccountNumber = true;
      _canSearchByLocationNumber = true;

      _AccountSearchCommand = new DelegateCommand(DoAccountSearchCommand, CanDoAccountSearchCommand);
      _LocationSearchCommand = new DelegateCommand(DoLocationSearchCommand, CanDoLocationSearchCommand);
      _ClearCommand = new DelegateCommand(DoClearCommand, CanDoClearCommand);
      _MapLocationCommand = new DelegateCommand(DoLocationCommand, CanDoLocationCommand);

      LocationSearchType = AccountLookupType.LocationNo;
      AccountSearchType = AccountLookupType.AccountNo;
      // A synchronous service call made during construction.
      _esriConfiguration = GetEsriConfiguration();

    }

    #endregion

    #region Private

    /// <summary>
    /// With no address, returns just the customer name. Otherwise it formats the name plus the
    /// first address. A null State or Country is replaced in place with an empty object, which
    /// changes the passed customer's address, so StateAbv and CountryName can be read without a
    /// null check.
    /// </summary>
    private static string FormatCustomerAddress(NORDABEX.UMS.Shared.Models.Customer Customer)
    {
      if (Customer == null)
      {
        return string.Empty;
      }

      var address = Customer.Addresses.FirstOrDefault();
      if (address == null)
      {
        return Customer.CustomerName;
      }

      if (address.State == null)
      {
        address.State = new State();
      }

      if (address.Country == null)
      {
        address.Country = new Country();
      }

      return ClientUtilities.FormatAddress(Customer.CustomerName, address.Address1, address.Address2, address.Address3, address.Address4, address.City, address.State.StateAbv, address.ZIPCode, string.Empty, address.Country.CountryName);
    }

    /// <summary>
    /// Same in-place State/Country handling as the customer formatter, but with no name line, and
    /// it returns empty when either the location or its Address is missing.
    /// </summary>
    private static string FormatLocationAddress(NORDABEX.UMS.Shared.Models.Location Location)
    {
      if (Location == null)
      {
        return string.Empty;
      }

      var address = Location.Address;
      if (address == null)
      {
        return string.Empty;
      }

      if (address.State == null)
      {
        address.State = new State();
      }

      if (address.Country == null)
      {
        address.Country = new Country();
      }

      return ClientUtilities.FormatAddress(string.Empty, address.Address1, address.Address2, address.Address3, address.Address4, address.City, address.State.StateAbv, address.ZIPCode, string.Empty, address.Country.CountryName);
    }

    private void DoAccountSearchCommand()
    {
      // The guard is repeated so that a direct Execute while editing is blocked does nothing.
      if (!CanDoAccountSearchCommand())
      {
        return;
      }

      DoSearch(AccountSearchType);
    }

    private bool CanDoAccountSearchCommand()
    {
      return CanEditAccountNumber;
    }

    private void DoLocationSearchCommand()
    {
      if (!CanDoLocationSearchCommand())
      {
        return;
      }

      DoSearch(LocationSearchType);
    }

    private bool CanDoLocationSearchCommand()
    {
      return CanEditLocationNumber;
    }

    /// <summary>
    /// Applies the results at once and hands the same sequence back; SetSearchResults ignores a
    /// null sequence, leaving the selection unchanged.
    /// </summary>
    public override IEnumerable<CustomerLocationResult> DoSearch(AccountLookupType lookupType)
    {
      IEnumerable<CustomerLocationResult> results = base.DoSearch(lookupType);
      SetSearchResults(results, lookupType);
      return results;
    }

    private void DoClearCommand()
    {
      if (!CanDoClearCommand())
      {
        return;
      }

      DisplayAccountNumber = string.Empty;
      DisplayLocationNumber = string.Empty;
      // Setting null raises the property notifications and SelectedAccountChanged before the focus
      // request and the Cleared event below.
      SelectedAccount = null;

      RaiseRequestAccountNumberFocus();

      this.RaiseEvent(Cleared);
    }

    private bool CanDoClearCommand()
    {
      // Clearing needs both number fields editable and something selected.
      return CanEditLocationNumber && CanEditAccountNumber && SelectedAccount != null;
    }

    private void DoLocationCommand()
    {
      if (!CanDoLocationCommand())
      {
        return;
      }

      GetMapLocation();
    }

    private bool CanDoLocationCommand()
    {
      return SelectedAccount != null;
    }

    private void GetMapLocation()
    {
      // A CustomerDisplayNo lookup skips PopulateLocation, which leaves Location null; nothing
      // is done in that case.
      if (SelectedAccount.Location != null && !string.IsNullOrEmpty(SelectedAccount.Location.LocationNo))
      {
        // The service row is fetched only to get a short address to search the map for.
        LocationViewModel data = RequestLocationInfoCardData();
        if (data == null)
        {
          return;
        }

        // Escaping percent-encodes the text and then spaces become plus signs, e.g. "12 Main St"
        // becomes "12%20Main%20St" and then "12+Main+St"; other escaped characters stay
        // percent-encoded.
        string findText = Uri.EscapeDataString(data.ShortAddress).Replace("%20", "+");
        if (_esriConfiguration != null)
        {
          // The query is appended to the base URL as is, giving base + "?webmap=" + MapID +
          // "&find=" + text. An empty configured BaseURL is replaced by the ESRI BaseURL from
          // remote settings.
          string url = "?webmap=" + _esriConfiguration.MapID + "&find=" + findText;
          string esrisubDomain = "";
          if (string.IsNullOrEmpty(_esriConfiguration.BaseURL))
          {
            esrisubDomain = RemoteSettingsManager.GetRemoteSettings().ESRI.BaseURL;
          }
          else
          {
            esrisubDomain = _esriConfiguration.BaseURL;
          }

          esrisubDomain += url;
          Process.Start(esrisubDomain);
        }
        else
          Process.Start("https://www.google.com/maps/place/" + findText);
      }
    }

    /// <summary>
    /// Loads basic info for SelectedAccount.LocationID through the ILocationUtils service and maps
    /// the row into a Location wrapped in a LocationViewModel. It returns null for a null or empty
    /// table, and also after any exception, which is first shown in a message box.
    /// </summary>
    private LocationViewModel RequestLocationInfoCardData()
    {
      try
      {
        var responseData = WcfFactoryController.Invoke<ILocationUtils, DataTable>(l =>
                                                                                                          l.GetLocationBasicInfo(SelectedAccount.LocationID));

        if (responseData == null || responseData.Rows.Count == 0)
        {
          return null;
        }

        // Only the first row is read; any further rows are ignored.
        DataRow row = responseData.Rows[0];
        LocationAddress address = new LocationAddress()
        {
          StreetName = row.GetValue<string>("StreetName"),
          StreetNo = row.GetValue<string>("StreetNo"),
          StreetSuffix = row.GetValue<string>("StreetSuffix"),
          City = row.GetValue<string>("City"),
          State = new State()
          {
            StateAbv = row.GetValue<string>("StateAbv")
          },
          ZIPCode = row.GetValue<string>("ZIPCode"),
          BuildingNo = row.GetValue<string>("BuildingNo"),
          UnitNo = row.GetValue<string>("UnitNo")
        };

        var location = new Location()
        {
          Route = new Route()
          {
            RouteNo = row.GetValue<string>("RouteNo"),
            RouteDesc = row.GetValue<string>("Route"),
            Cycle = new Cycle()
            {
              CycleDesc = row.GetValue<string>("Cycle")
            }
          },
          RevenueClass = new RevenueClass() { RevenueClassDesc = row.GetValue<string>("RevenueClass") },
          LocationDesc = row.GetValue<string>("Location"),
          Owner = new Customer()
          {
            CustomerName = row.GetValue<string>("OwnerName"),
          },
          BillGroupOwner = new Customer()
          {
            CustomerID = row.GetValue<int>("BillGroupOwnerID"),
            CustomerName = row.GetValue<string>("BillGroupOwnerName"),
          },
          ParcelNo = row.GetValue<string>("ParcelNo"),
          Property = new Property { PropertyID = row.GetValue<int>("PropertyID") },
          Address = address,
          IsActive = row.GetValue<bool>("IsActive")
        };

        return new LocationViewModel(location);
      }
      catch (Exception ex)
      {
       
        // FormText is the caption. Execution then falls through to return null, so the map command
        // opens nothing.
        MessageBox.Show(CustomMessage.Get(ex, ErrorType.ManagerError), FormText, MessageBoxButton.OK,
                        MessageBoxImage.Hand);
      }

      return null;
    }

    protected override void OnAccountLookupFinished(IEnumerable<CustomerLocationResult> SearchResults, CustomerLocationSearchCriterion Criterion, AccountLookupType lookupType, Exception Error)
    {
      // Base handling runs first; then results are applied exactly as on the direct DoSearch path.
      base.OnAccountLookupFinished(SearchResults, Criterion, lookupType, Error);
      SetSearchResults(SearchResults, lookupType);
    }

    /// <summary>
    /// A null sequence does nothing. An empty one leaves the selection as is, except in one case.
    /// For an account-number lookup with DoNoWarnOnEmptyAccountNo set and an empty AccountNumber,
    /// the current account's customer is reset to a blank Customer and its address is re-notified.
    /// Otherwise only the first result is used.
    /// </summary>
    private void SetSearchResults(IEnumerable<CustomerLocationResult> results, AccountLookupType lookupType)
    {
      if (results == null)
      {
        return;
      }

      if (results.Count() == 0)
      {
        if (SelectedAccount != null && lookupType == AccountLookupType.AccountNo && DoNoWarnOnEmptyAccountNo && string.IsNullOrEmpty(AccountNumber))
        {
          // ignore empty account number
          SelectedAccount.Customer = new Customer();
          this.OnPropertyChanged(() => SelectedAccountCustomerAddress);
        }

        return;
      }

      // Suppresses indexer errors while the display numbers and selection change; the finally
      // block restores the counter even if population throws.
      IsSettingAccount = true;
      try
      {
        CustomerLocationResult result = results.First();

        Account Account = new Account();
        Account.Company = new Company();
        // Every new account carries the company of the current AccessManager session.
        Account.Company.CompanyID = AccessManager.CompanyID;
        PopulateCustomer(Account, result, lookupType);
        PopulateLocation(Account, result, lookupType);

        // A CustomerDisplayNo lookup leaves Location null, so the location number shows empty. A
        // LocationDisplayNo lookup leaves Customer null, so the account number shows empty.
        DisplayAccountNumber = Account.Customer != null ? Account.Customer.AccountNo : string.Empty;
        DisplayLocationNumber = Account.Location != null ? Account.Location.LocationNo : string.Empty;

        // Assigned last so SelectedAccountChanged handlers already see the updated display
        // numbers.
        SelectedAccount = Account;
      }
      finally
      {
        IsSettingAccount = false;
      }
    }

    private void PopulateLocation(Account account, CustomerLocationResult result, AccountLookupType lookupType)
    {
      if (lookupType == AccountLookupType.CustomerDisplayNo)
      {
        // Location is already set in Customer info card view
        return;
      }

      // For other lookup types a new Location is built from the result's ID, number, street
      // fields, state and country.
      account.Location = new Location();
      account.Location.LocationID = result.LocationID;
      account.Location.LocationNo = result.LocationNo;
      account.Location.Address = new LocationAddress()
      {
        StreetNo = result.StreetNo,
        StreetName = result.StreetName,
        StreetSuffix = result.StreetSuffix,
        City = result.City,
        State = new State()
        {
          StateID = result.StateID,
          StateAbv = result.StateAbv
        },
        ZIPCode = result.ZIPCode,
        Country = new Country()
        {
          CountryID = result.CountryID,
          CountryName = result.CountryName
        }
      };
    }

    private void PopulateCustomer(Account Account, CustomerLocationResult result, AccountLookupType lookupType)
    {
      if (lookupType == AccountLookupType.LocationDisplayNo)
      {
        // Customer is already set in Location info card view
        return;
      }

      // For other lookup types a customer is built with exactly one CustomerAddress; it is the
      // entry FormatCustomerAddress picks with FirstOrDefault.
      Account.Customer = new Customer();
      Account.Customer.CustomerID = result.CustomerID;
      Account.Customer.AccountNo = result.AccountNo;
      Account.Customer.CustomerName = result.CustomerName;

      Account.Customer.Addresses = new ModelCollection<NORDABEX.UMS.Shared.Models.Address>
            {
                new CustomerAddress
                {
                    Address1 = result.CustomerAdrs1,
                    Address2 = result.CustomerAdrs2,
                    Address3 = result.CustomerAdrs3,
                    City = result.CustomerCity,
                    State = new State()
                    {
                        StateID = result.CustomerStateID,
                        StateAbv = result.CustomerStateAbv
                    },
                    ZIPCode = result.CustomerZip,
                    Country = new Country()
                    {
                        CountryID = result.CustomerCountryID,
                        CountryName = result.CustomerCountryName
                    }
                }
            };
    }

    #endregion

    #region Public

    public bool CanEditCustomerLocation
    {
      get
      {
        // The event is raised on every read, and any handler that sets Cancel makes both number
        // fields read-only, as does a lookup already in progress.
        return !IsLookingUpAccount
               && !this.RaiseCancelEvent(RequestCanEditCustomerLocation).Cancel;
      }
    }

    public bool CanSearchByAccountNumber
    {
      get
      {
        return _canSearchByAccountNumber;
      }
      set
      {
        if (_canSearchByAccountNumber != value)
        {
          _canSearchByAccountNumber = value;
          this.OnPropertyChanged(() => CanSearchByAccountNumber);
        }
      }
    }

    public bool CanSearchByLocationNumber
    {
      get
      {
        return _canSearchByLocationNumber;
      }
      set
      {
        if (_canSearchByLocationNumber != value)
        {
          _canSearchByLocationNumber = value;
          this.OnPropertyChanged(() => CanSearchByLocationNumber);
        }
      }
    }

    public bool CanEditAccountNumber
    {
      get
      {
        // Also gates the account search command and, with the location flag, the clear command.
        return CanSearchByAccountNumber && CanEditCustomerLocation;
      }
    }

    public bool CanEditLocationNumber
    {
      get { return CanSearchByLocationNumber && CanEditCustomerLocation; }
    }

    /// <summary>
    /// Assigning a value equal by == raises nothing. A change notifies SelectedAccount, both
    /// address strings and CanEditCustomerLocation, then raises SelectedAccountChanged.
    /// </summary>
    public virtual Account SelectedAccount
    {
      get
      {
        return _SelectedAccount;
      }
      set
      {
        if (_SelectedAccount == value)
        {
          return;
        }

        _SelectedAccount = value;
        this.OnPropertyChanged(() => SelectedAccount);
        this.OnPropertyChanged(() => SelectedAccountCustomerAddress);
        this.OnPropertyChanged(() => SelectedAccountLocationAddress);

        RaiseSearchButtonEvents();
        this.RaiseEvent(SelectedAccountChanged);
      }
    }

    public string SelectedAccountCustomerAddress
    {
      get
      {
        Account account = SelectedAccount;
        if (account == null)
        {
          return string.Empty;
        }

        return FormatCustomerAddress(account.Customer);
      }
    }

    public string SelectedAccountLocationAddress
    {
      get
      {
        Account account = SelectedAccount;
        if (account == null)
        {
          return string.Empty;
        }

        return FormatLocationAddress(account.Location);
      }
    }

    public bool IsSettingAccount
    {
      get
      {
        return _IsSettingAccount > 0;
      }
      // Each call notifies, even when the boolean result stays the same; true increments and false
      // decrements.
      private set
      {
        if (value)
        {
          Interlocked.Increment(ref _IsSettingAccount);
        }
        else
        {
          Interlocked.Decrement(ref _IsSettingAccount);
        }

        this.OnPropertyChanged(() => IsSettingAccount);
        RaiseSearchButtonEvents();
      }
    }

    public bool UseAccountErrorValidation
    {
      get
      {
        return _UseAccountErrorValidation;
      }
      set
      {
        if (_UseAccountErrorValidation != value)
        {
          _UseAccountErrorValidation = value;
          this.OnPropertyChanged(() => UseAccountErrorValidation);
        }
      }
    }

    public string AccountErrorMessage
    {
      get
      {
        return _AccountErrorMessage;
      }
      set
      {
        if (_AccountErrorMessage != value)
        {
          _AccountErrorMessage = value;
          this.OnPropertyChanged(() => AccountErrorMessage);
        }
      }
    }

    /// <summary>
    /// Returns no errors when account validation is off or an account is being set. Otherwise it
    /// starts from the base error for the column. For AccountNumber, LocationNumber or a
    /// whole-object query (null or empty name), it appends AccountErrorMessage when nothing is
    /// selected. Example: validation on, no selection, column "AccountNumber", base error empty;
    /// the result is just AccountErrorMessage.
    /// </summary>
    public override string this[string columnName]
    {
      get
      {
        if (!UseAccountErrorValidation || IsSettingAccount)
        {
          return string.Empty;
        }

        StringBuilder error = new StringBuilder(base[columnName]);

        var accountProperties =
          columnName == "AccountNumber" ||
          columnName == "LocationNumber";

        if (string.IsNullOrEmpty(columnName) || accountProperties)
        {
          if (SelectedAccount == null)
          {
            error.Append(AccountErrorMessage);
          }
        }

        return error.ToString();
      }
    }

    public ICommand AccountSearchCommand
    {
      get
      {
        return _AccountSearchCommand;
      }
    }

    public ICommand LocationSearchCommand
    {
      get
      {
        return _LocationSearchCommand;
      }
    }

    public ICommand ClearCommand
    {
      get
      {
        return _ClearCommand;
      }
    }

    public ICommand MapLocationCommand
    {
      get
      {
        return _MapLocationCommand;
      }
    }

    #endregion

    #region Events

    /// <summary>
    /// Handlers veto editing of both number fields by setting Cancel.
    /// </summary>
    public event CancelEventHandler RequestCanEditCustomerLocation;

    public event EventHandler SelectedAccountChanged;

    public event EventHandler Cleared;

    #endregion

    /// <summary>
    /// A change in the base lookup state re-notifies CanEditCustomerLocation so bound search and
    /// clear controls update.
    /// </summary>
    protected override void OnAccountLookupViewModelPropertyChanged(PropertyChangedEventArgs e)
    {
      base.OnAccountLookupViewModelPropertyChanged(e);
      if (e.PropertyName == "IsLookingUpAccount")
      {
        RaiseSearchButtonEvents();
      }
    }

    /// <summary>
    /// Only CanEditCustomerLocation is notified; bindings on CanEditAccountNumber or
    /// CanEditLocationNumber get no notification from this call.
    /// </summary>
    public void RaiseSearchButtonEvents()
    {
      this.OnPropertyChanged(() => CanEditCustomerLocation);
    }

    /// <summary>
    /// Re-raising the two number properties makes bound views read their values and validation
    /// again.
    /// </summary>
    public void RaiseAccountErrorEvents()
    {
      this.OnPropertyChanged(() => AccountNumber);
      this.OnPropertyChanged(() => LocationNumber);
    }

    #region Esri Configuration
    private EsriConfiguration GetEsriConfiguration()
    {
      // Asks the Esri service for the current company's configuration, passing 0 as the second
      // argument.
      return WcfFactoryController.Invoke<IEsriService, EsriConfiguration>(i => i.GetConfiguration(AccessManager.CompanyID, 0));
    }
    #endregion
  }
}
