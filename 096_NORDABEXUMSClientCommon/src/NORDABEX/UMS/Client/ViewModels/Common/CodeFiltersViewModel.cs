/*
 * Keeps a set of code filters: a list of entries, each tagged with a filter type (MainID) and an
 * ID, plus five detail lists of utility status, customer UDC, location UDC, service/rate and
 * revenue class rows. Import fills all six lists from a DataSet of named tables. Export writes
 * them back with the same table and column names, so the two round-trip. AddCodeFilters seeds the
 * edit dialog with Export and, on OK, replaces everything through Import. GetCodeFilters copies
 * the detail lists into a CodeFilter model, and DeleteCodeFilter removes one entry together with
 * its detail rows.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Data;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Forms.Common;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Common.CodeFilters;
using IWin32Window = System.Windows.Forms.IWin32Window;

namespace NORDABEX.UMS.Client.ViewModels.Common
{
  public class CodeFiltersViewModel : ViewModelBase
  {
    private readonly ObservableCollection<CodeFilterEntryViewModel> _CodeFilterEntries;
    /// <summary>
    /// View over _CodeFilterEntries whose current item is what SelectedCodeFilterEntry reads and
    /// writes, so the selection lives in the view and not in a separate field.
    /// </summary>
    private readonly ListCollectionView _CodeFilterEntriesView;

    /// <summary>
    /// The detail lists are exposed only as IEnumerable, so within this class they change only
    /// through Import, ClearCore and DeleteCodeFilterCore.
    /// </summary>
    private readonly ObservableCollection<CustomerUDCFilter> _CustomerUDCFilters;
    private readonly ObservableCollection<LocationUDCFilter> _LocationUDCFilters;
    private readonly ObservableCollection<RevenueClassCodeFilter> _RevenueClassCodeFilters;
    private readonly ObservableCollection<ServiceRateCodeFilter> _ServiceRateCodeFilters;

    private readonly ObservableCollection<UtilityStatusCodeFilter> _UtilityStatusCodeFilters;

    public CodeFiltersViewModel()
    {
      _CodeFilterEntries = new ObservableCollection<CodeFilterEntryViewModel>();
      _CodeFilterEntriesView = new ListCollectionView(_CodeFilterEntries);
      // Forwarding CollectionChanged lets outside code react to entry adds, removes and clears
      // without reaching the private collection.
      _CodeFilterEntries.CollectionChanged += CodeFilterEntries_CollectionChanged;
      // CurrentChanged is the only place PropertyChanged is raised for SelectedCodeFilterEntry.
      // That covers the current item moving through the setter and the view moving it when the
      // current entry is removed.
      _CodeFilterEntriesView.CurrentChanged += CodeFilterEntriesView_CurrentChanged;

      _CustomerUDCFilters = new ObservableCollection<CustomerUDCFilter>();
      _LocationUDCFilters = new ObservableCollection<LocationUDCFilter>();
      _RevenueClassCodeFilters = new ObservableCollection<RevenueClassCodeFilter>();
      _ServiceRateCodeFilters = new ObservableCollection<ServiceRateCodeFilter>();
      _UtilityStatusCodeFilters = new ObservableCollection<UtilityStatusCodeFilter>();
    }

    public IEnumerable<CodeFilterEntryViewModel> CodeFilterEntries { get { return _CodeFilterEntries; } }

    public ICollectionView CodeFilterEntriesView { get { return _CodeFilterEntriesView; } }

    public CodeFilterEntryViewModel SelectedCodeFilterEntry
    {
      // Returns null when the view has no current item, for example after Clear empties the entry
      // list.
      get { return _CodeFilterEntriesView.CurrentItem as CodeFilterEntryViewModel; }
      set { _CodeFilterEntriesView.MoveCurrentTo(value); }
    }

    public IEnumerable<CustomerUDCFilter> CustomerUDCFilters { get { return _CustomerUDCFilters; } }
    public IEnumerable<LocationUDCFilter> LocationUDCFilters { get { return _LocationUDCFilters; } }
    public IEnumerable<RevenueClassCodeFilter> RevenueClassCodeFilters { get { return _RevenueClassCodeFilters; } }
    public IEnumerable<ServiceRateCodeFilter> ServiceRateCodeFilters { get { return _ServiceRateCodeFilters; } }
    public IEnumerable<UtilityStatusCodeFilter> UtilityStatusCodeFilters { get { return _UtilityStatusCodeFilters; } }

    /// <summary>
    /// Parent for the dialog and for the error message boxes; may be null, in which case it is
    /// passed through as a null owner and no FormParent is set.
    /// </summary>
    public IWin32Window Owner { get; set; }

    /// <summary>
    /// Handed to the dialog as IsCustomerStatusListActive each time AddCodeFilters opens it.
    /// </summary>
    public bool IsCustomerStatusCodeFilterEnabled { get; set; }

    /// <summary>
    /// Looked up on every access and used only as the caption of the error message boxes.
    /// </summary>
    private string FormText { get { return ResourceHolder.GetString("AddCodeFilters"); } }

    public event NotifyCollectionChangedEventHandler CodeFilterEntriesCollectionChanged;

    /// <summary>
    /// Re-raises the entry list's change with this view model as sender and the original event
    /// arguments. The handler is copied to a local first, so a subscriber removed between the check
    /// and the call cannot lead to a null call.
    /// </summary>
    private void CodeFilterEntries_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
      var handler = CodeFilterEntriesCollectionChanged;
      if (handler != null)
        handler(this, e);
    }

    private void CodeFilterEntriesView_CurrentChanged(object sender, EventArgs e)
    {
      OnPropertyChanged(() => SelectedCodeFilterEntry);
    }

    /// <summary>
    /// Opens the dialog on a snapshot of the current filters and replaces all state with the
    /// dialog's result only on OK; Cancel leaves every list as it was. Exceptions from the
    /// snapshot, the dialog or Import are shown in a message box instead of propagating. If Import
    /// throws, it has already cleared the lists, so they may be left partly filled.
    /// </summary>
    public void AddCodeFilters()
    {
      try
      {
        var form = new AddCodeFilters();
        form.IsExcludeEnabled = IsExcludeEnabled;
        // Export builds a fresh DataSet each time, so edits made in the dialog do not touch these
        // lists until Import runs.
        form.CodeFilter = Export();
        form.IsCustomerStatusListActive = IsCustomerStatusCodeFilterEnabled;
        if (Owner != null)
        {
          try
          {
            // FromHandle returns null when the owner handle is not a Windows Forms control. The
            // cast gives null when the form is not a NordabexBaseForm. Any failure here is
            // swallowed, so the dialog still opens with no FormParent.
            form.FormParent = System.Windows.Forms.Control.FromHandle(Owner.Handle) as NordabexBaseForm;
          }
          catch { }
        }
        form.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        // Import returns early on a null DataSet, so an OK result with no CodeFilter keeps the
        // current filters.
        if (form.ShowDialog(Owner) == System.Windows.Forms.DialogResult.OK)
          Import(form.CodeFilter);
      }
      catch (ExceptionManager.FacadeException ex)
      {
        // FacadeException is caught ahead of the general handler and its message is shown
        // verbatim; any other exception goes through CustomMessage.Get.
        System.Windows.Forms.MessageBox.Show(Owner, ex.Message, FormText, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
      }
      catch (Exception ex)
      {
        System.Windows.Forms.MessageBox.Show(Owner, CustomMessage.Get(ex), FormText, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
      }
    }

    /// <summary>
    /// Replaces all state: every list is cleared, then each known table that is present is read row
    /// by row. A missing table leaves its list empty instead of keeping old rows. A null DataSet
    /// returns before clearing and keeps everything.
    /// </summary>
    public void Import(DataSet CodeFilterDataSet)
    {
      if (CodeFilterDataSet == null)
        return;

      ClearCore();

      // Table names here must match what Export writes; a mismatched name makes Tables[...] return
      // null, and that list stays empty with no error.
      var codeFilterTable = CodeFilterDataSet.Tables["CodeFilter"];
      if (codeFilterTable != null)
      {
        // MainID is stored as an int and turned into CodeFilterType with ToEnum, which
        // DeleteCodeFilterCore later switches on. For example, a customer UDC row with ID 7
        // becomes an entry that, once deleted, removes every customer UDC row with UDCID 7.
        foreach (var codeFilterEntry in codeFilterTable.Rows.Cast<DataRow>().Select(row => new CodeFilterEntry
        {
          ID = row.GetValue<int>("ID"),
          MainID = row.GetValue<int>("MainID").ToEnum<CodeFilterType>(),
          Value = row.GetValue<string>("Value")
        }))
        {
          // Entries are added one at a time, so CodeFilterEntriesCollectionChanged fires once per
          // row.
          _CodeFilterEntries.Add(new CodeFilterEntryViewModel(codeFilterEntry));
        }
      }

      var utilityStatusTable = CodeFilterDataSet.Tables["tblUtilityStatus"];
      if (utilityStatusTable != null)
      {
        var utilityStatuses = utilityStatusTable.Rows.Cast<DataRow>().Select(r => new UtilityStatusCodeFilter
        {
          UtilityStatusID = r.GetValue<int>("UtilityStatusID"),
          UtilityStatus = r.GetValue<string>("UtilityStatus")
        });

        // The Select is lazy: rows are read and converted only when AddRange enumerates them, so a
        // conversion error surfaces here, after the entry list has already been filled.
        _UtilityStatusCodeFilters.AddRange(utilityStatuses);
      }

      var customerUdcTable = CodeFilterDataSet.Tables["CustomerUDC"];
      if (customerUdcTable != null)
      {
        // The columns UDCValID and UDCVal map to the properties UDCVALID and UDCVAL, and Export
        // writes the same column names back.
        var customerUdcFilters = customerUdcTable.Rows.Cast<DataRow>().Select(r => new CustomerUDCFilter
        {
          UDCID = r.GetValue<int>("UDCID"),
          Caption = r.GetValue<string>("Caption"),
          UDCVALID = r.GetValue<int>("UDCValID"),
          UDCVAL = r.GetValue<string>("UDCVal"),
          IsDisplay = r.GetValue<int>("IsDisplay")
        });

        _CustomerUDCFilters.AddRange(customerUdcFilters);
      }

      var locationUdcTable = CodeFilterDataSet.Tables["LocationUDC"];
      if (locationUdcTable != null)
      {
        var locationUdcFilters = locationUdcTable.Rows.Cast<DataRow>().Select(r => new LocationUDCFilter
        {
          UDCID = r.GetValue<int>("UDCID"),
          Caption = r.GetValue<string>("Caption"),
          UDCVALID = r.GetValue<int>("UDCValID"),
          UDCVAL = r.GetValue<string>("UDCVal"),
          IsDisplay = r.GetValue<int>("IsDisplay")
        });

        _LocationUDCFilters.AddRange(locationUdcFilters);
      }

      var serviceRateCode = CodeFilterDataSet.Tables["ServiceRateCode"];
      if (serviceRateCode != null)
      {
        // The column EqualitySearchOptionsID maps to the property EqualitySearchOptionID; Export
        // uses the same column name, which keeps the round trip intact.
        var serviceRateCodes = serviceRateCode.Rows.Cast<DataRow>().Select(r => new ServiceRateCodeFilter
        {
          ServiceID = r.GetValue<int>("ServiceID"),
          Service = r.GetValue<string>("Service"),
          RateID = r.GetValue<int>("RateID"),
          RateCode = r.GetValue<string>("RateCode"),
          EqualitySearchOptionID = r.GetValue<int>("EqualitySearchOptionsID"),
          DateServiceOn = r.GetValue<DateTime>("DateServiceOn")
        });
        _ServiceRateCodeFilters.AddRange(serviceRateCodes);
      }

      var revenueClassTable = CodeFilterDataSet.Tables["tblRevenueClass"];
      if (revenueClassTable != null)
      {
        var revenueClass = revenueClassTable.Rows.Cast<DataRow>().Select(r => new RevenueClassCodeFilter
        {
          RevenueClassID = r.GetValue<int>("RevenueClassID"),
          RevenueClass = r.GetValue<string>("RevenueClass")
        });
        _RevenueClassCodeFilters.AddRange(revenueClass);
      }
    }

    /// <summary>
    /// Builds a new DataSet in which all six tables are always present, even when empty, so Import
    /// on its output restores the same lists. Each table has a primary key, so two items with equal
    /// key values make Rows.Add throw a ConstraintException.
    /// </summary>
    public DataSet Export()
    {
      var codeFilterSet = new DataSet();

      #region CodeFilter

      var codeFilterTable = new DataTable("CodeFilter");
      codeFilterTable.Columns.Add("MainID", typeof(int));
      codeFilterTable.Columns.Add("ID", typeof(int));
      codeFilterTable.Columns.Add("Value", typeof(string));
      // The key is the pair (MainID, ID): two entries of the same type and ID cannot both be
      // exported, while the same ID under different types can.
      codeFilterTable.PrimaryKey = new[] { codeFilterTable.Columns["MainID"], codeFilterTable.Columns["ID"] };

      foreach (var entry in CodeFilterEntries)
        codeFilterTable.Rows.Add(entry.MainID, entry.ID, entry.Value);
      codeFilterSet.Tables.Add(codeFilterTable);

      #endregion

      #region tblUtilityStatus

      var utilityStatusTable = new DataTable("tblUtilityStatus");
      utilityStatusTable.Columns.Add("UtilityStatusID", typeof(int));
      utilityStatusTable.Columns.Add("UtilityStatus", typeof(string));
      utilityStatusTable.PrimaryKey = new[] { utilityStatusTable.Columns["UtilityStatusID"] };

      foreach (var utilityStatus in UtilityStatusCodeFilters)
        utilityStatusTable.Rows.Add(utilityStatus.UtilityStatusID, utilityStatus.UtilityStatus);
      codeFilterSet.Tables.Add(utilityStatusTable);

      #endregion

      #region CustomerUDC

      var customerUdcTable = new DataTable("CustomerUDC");
      customerUdcTable.Columns.Add("UDCID", typeof(int));
      customerUdcTable.Columns.Add("Caption", typeof(string));
      customerUdcTable.Columns.Add("UDCValID", typeof(int));
      customerUdcTable.Columns.Add("UDCVal", typeof(string));
      customerUdcTable.Columns.Add("IsDisplay", typeof(int));
      // Every column is part of the key, so only rows identical in all five values collide.
      customerUdcTable.PrimaryKey = new[] { customerUdcTable.Columns["UDCID"], customerUdcTable.Columns["Caption"], customerUdcTable.Columns["UDCValID"], customerUdcTable.Columns["UDCVal"], customerUdcTable.Columns["IsDisplay"] };

      foreach (var customerUdcFilter in CustomerUDCFilters)
        customerUdcTable.Rows.Add(customerUdcFilter.UDCID, customerUdcFilter.Caption, customerUdcFilter.UDCVALID, customerUdcFilter.UDCVAL, customerUdcFilter.IsDisplay);
      codeFilterSet.Tables.Add(customerUdcTable);

      #endregion

      #region LocationUDC

      var locationUdcTable = new DataTable("LocationUDC");
      locationUdcTable.Columns.Add("UDCID", typeof(int));
      locationUdcTable.Columns.Add("Caption", typeof(string));
      locationUdcTable.Columns.Add("UDCValID", typeof(int));
      locationUdcTable.Columns.Add("UDCVal", typeof(string));
      locationUdcTable.Columns.Add("IsDisplay", typeof(int));
      locationUdcTable.PrimaryKey = new[] { locationUdcTable.Columns["UDCID"], locationUdcTable.Columns["Caption"], locationUdcTable.Columns["UDCValID"], locationUdcTable.Columns["UDCVal"], locationUdcTable.Columns["IsDisplay"] };

      foreach (var locationUdcFilter in LocationUDCFilters)
        locationUdcTable.Rows.Add(locationUdcFilter.UDCID, locationUdcFilter.Caption, locationUdcFilter.UDCVALID, locationUdcFilter.UDCVAL, locationUdcFilter.IsDisplay);
      codeFilterSet.Tables.Add(locationUdcTable);

      #endregion

      #region ServiceRateCode

      var serviceRateCodeTable = new DataTable("ServiceRateCode");
      serviceRateCodeTable.Columns.Add("ServiceID", typeof(int));
      serviceRateCodeTable.Columns.Add("Service", typeof(string));
      serviceRateCodeTable.Columns.Add("RateID", typeof(int));
      serviceRateCodeTable.Columns.Add("RateCode", typeof(string));
      serviceRateCodeTable.Columns.Add("EqualitySearchOptionsID", typeof(int));
      serviceRateCodeTable.Columns.Add("DateServiceOn", typeof(DateTime));
      // The key leaves out EqualitySearchOptionsID and DateServiceOn. Two rows for the same
      // service and rate code that differ only in those values therefore collide.
      serviceRateCodeTable.PrimaryKey = new[] { serviceRateCodeTable.Columns["ServiceID"], serviceRateCodeTable.Columns["Service"], serviceRateCodeTable.Columns["RateID"], serviceRateCodeTable.Columns["RateCode"] };

      foreach (var serviceRateCodeFilter in ServiceRateCodeFilters)
        serviceRateCodeTable.Rows.Add(serviceRateCodeFilter.ServiceID, serviceRateCodeFilter.Service, serviceRateCodeFilter.RateID, serviceRateCodeFilter.RateCode, serviceRateCodeFilter.EqualitySearchOptionID, serviceRateCodeFilter.DateServiceOn);
      codeFilterSet.Tables.Add(serviceRateCodeTable);

      #endregion

      #region tblRevenueClass

      var revenueClassTable = new DataTable("tblRevenueClass");
      revenueClassTable.Columns.Add("RevenueClassID", typeof(int));
      revenueClassTable.Columns.Add("RevenueClass", typeof(string));
      revenueClassTable.PrimaryKey = new[] { revenueClassTable.Columns["RevenueClassID"] };

      foreach (var revenueClass in RevenueClassCodeFilters)
        revenueClassTable.Rows.Add(revenueClass.RevenueClassID, revenueClass.RevenueClass);
      codeFilterSet.Tables.Add(revenueClassTable);

      #endregion

      return codeFilterSet;
    }

    /// <summary>
    /// Copies the five detail lists into a new CodeFilter; the entry list is not part of the
    /// result. Each target collection is created only when its source has at least one item, so an
    /// empty list leaves that property as the new CodeFilter set it.
    /// </summary>
    public CodeFilter GetCodeFilters()
    {
      var codeSearch = new CodeFilter();

      if (UtilityStatusCodeFilters != null)
        foreach (var utilityStatusCodeFilter in UtilityStatusCodeFilters)
        {
          if (codeSearch.UtilityStatuses == null)
            codeSearch.UtilityStatuses = new ModelCollection<UtilityStatusCodeFilter>();

          codeSearch.UtilityStatuses.Add(utilityStatusCodeFilter);
        }

      if (CustomerUDCFilters != null)
      {
        foreach (var customerUdcFilter in CustomerUDCFilters)
        {
          if (codeSearch.CustomerUDCs == null)
            codeSearch.CustomerUDCs = new ModelCollection<CustomerUDCFilter>();

          codeSearch.CustomerUDCs.Add(customerUdcFilter);
        }
      }

      if (LocationUDCFilters != null)
      {
        foreach (var locationUdcFilter in LocationUDCFilters)
        {
          if (codeSearch.LocationUDCs == null)
            codeSearch.LocationUDCs = new ModelCollection<LocationUDCFilter>();

          codeSearch.LocationUDCs.Add(locationUdcFilter);
        }
      }

      if (ServiceRateCodeFilters != null)
        foreach (var serviceRateCodeFilter in ServiceRateCodeFilters)
        {
          if (codeSearch.ServiceAndRateCodes == null)
            codeSearch.ServiceAndRateCodes = new ModelCollection<ServiceRateCodeFilter>();

          codeSearch.ServiceAndRateCodes.Add(serviceRateCodeFilter);
        }

      if (RevenueClassCodeFilters != null)
        foreach (var revenueClassFilter in RevenueClassCodeFilters)
        {
          if (codeSearch.RevenueClasses == null)
            codeSearch.RevenueClasses = new ModelCollection<RevenueClassCodeFilter>();

          codeSearch.RevenueClasses.Add(revenueClassFilter);
        }

      return codeSearch;
    }

    /// <summary>
    /// Ignores null, while the core method treats null as an error.
    /// </summary>
    public void DeleteCodeFilter(CodeFilterEntryViewModel EntryViewModel)
    {
      if (EntryViewModel == null)
        return;

      DeleteCodeFilterCore(EntryViewModel);
    }

    /// <summary>
    /// Removes the entry's detail rows, then the entry itself. The utility status and revenue class
    /// lists are cleared whatever the entry's ID. UDC rows are matched on UDCID and service/rate
    /// rows on ServiceID, each compared with the entry's ID.
    /// </summary>
    private void DeleteCodeFilterCore(CodeFilterEntryViewModel EntryViewModel)
    {
      if (EntryViewModel == null)
        throw new ArgumentNullException("EntryViewModel");

      switch (EntryViewModel.MainID)
      {
        case CodeFilterType.UtilityStatus:
          _UtilityStatusCodeFilters.Clear();
          break;
        case CodeFilterType.CustomerUDC:
          // ToArray takes a snapshot first, because removing from the ObservableCollection while
          // the Where query enumerates it would throw InvalidOperationException. For example,
          // entry ID 7 removes every customer UDC row with UDCID 7, whatever its value.
          foreach (var filter in CustomerUDCFilters.Where(c => c.UDCID == EntryViewModel.ID).ToArray())
            _CustomerUDCFilters.Remove(filter);
          break;
        case CodeFilterType.LocationUDC:
          foreach (var filter in LocationUDCFilters.Where(c => c.UDCID == EntryViewModel.ID).ToArray())
            _LocationUDCFilters.Remove(filter);
          break;
        // Matches on ServiceID alone, so every rate code row for that service is removed at once.
        case CodeFilterType.ServiceRateCode:
          foreach (var filter in ServiceRateCodeFilters.Where(s => s.ServiceID == EntryViewModel.ID).ToArray())
            _ServiceRateCodeFilters.Remove(filter);
          break;
        case CodeFilterType.RevenueClass:
          _RevenueClassCodeFilters.Clear();
          break;
        // Returns instead of breaking, so an entry whose type has no case here stays in the list.
        default:
          return;
      }

      // Removing the entry last means any CurrentChanged it causes fires after the detail lists
      // are already updated.
      _CodeFilterEntries.Remove(EntryViewModel);
    }

    public void Clear()
    {
      ClearCore();
    }

    /// <summary>
    /// The entry list is cleared first, so subscribers to CodeFilterEntriesCollectionChanged get
    /// the reset before the detail lists are emptied.
    /// </summary>
    private void ClearCore()
    {
      _CodeFilterEntries.Clear();
      _UtilityStatusCodeFilters.Clear();
      _CustomerUDCFilters.Clear();
      _LocationUDCFilters.Clear();
      _ServiceRateCodeFilters.Clear();
      _RevenueClassCodeFilters.Clear();
    }

    /// <summary>
    /// Defaults to true, so the dialog receives IsExcludeEnabled = true unless a caller sets it
    /// off.
    /// </summary>
    private bool blnIsExcludeEnabled = true;

    public bool IsExcludeEnabled
    {
      get { return blnIsExcludeEnabled; }
      set { blnIsExcludeEnabled = value; }
    }
  }
}
