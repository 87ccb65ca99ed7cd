using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using NORDABEX.UMS.Common.TapFeeModule;
using NORDABEX.UMS.Common.TapFeeModule.Models;
using NORDABEX.UMS.Client.Common.Utils;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models.Search;
using NORDABEX.UMS.Shared.Models.Search.CustomerLocation;

namespace NORDABEX.UMS.Client.ViewModels.TapFee
{
    public class LocationInfo
    {
        public int ID { get; private set; }
        public string Number { get; private set; }

        public LocationInfo(int ID, string Number)
        {
            this.ID = ID;
            this.Number = Number;
        }
    }

    public class ServiceInfo
    {
        private readonly int _ID;
        private readonly string _Name;

        public int ID { get { return _ID; } }
        public string Name { get { return _Name; } }

        public ServiceInfo(int ID, string Name)
        {
            _ID = ID;
            _Name = Name;
        }
    }

    public class EditTapFeeViewModel : ViewModelBase
    {
        #region Fields

        /// <summary>
        /// The TapFeeMaster view model.
        /// </summary>
        private TapFeeMasterViewModel _TapFeeMaster;

        /// <summary>
        /// The TapFeeDetail view model currently selected on the UI.
        /// </summary>
        private TapFeeDetailViewModel _SelectedTapFeeDetail;

        /// <summary>
        /// List of TapFeeDetail view models.
        /// </summary>
        private readonly SortableBindingList<TapFeeDetailViewModel> _TapFeeDetailList;

        /// <summary>
        /// List of Services currently available.
        /// </summary>
        private readonly BindingList<ServiceInfo> _AvailableServices;

        /// <summary>
        /// The LocationNumber property.
        /// </summary>
        private string _LocationNumber;

        /// <summary>
        /// The UseWaitCursor property.
        /// </summary>
        private bool _UseWaitCursor;

        #endregion

        #region Properties - Data

        /// <summary>
        /// Gets the tap fee master view model.
        /// </summary>
        /// <value>The tap fee master view model.</value>
        public TapFeeMasterViewModel TapFeeMaster
        {
            get { return _TapFeeMaster; }
            private set
            {
                if (_TapFeeMaster != value)
                {
                    if (_TapFeeMaster != null)
                        _TapFeeMaster.PropertyChanged -= MasterModel_PropertyChanged;
                    _TapFeeMaster = value;
                    if (_TapFeeMaster != null)
                        _TapFeeMaster.PropertyChanged += MasterModel_PropertyChanged;

                    OnPropertyChanged(() => TapFeeMaster);
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance has TapFeeMaster view model.
        /// </summary>
        /// <value><c>true</c> if has TapFeeMaster view model; otherwise, <c>false</c>.</value>
        public bool HasTapFeeMaster
        {
            get { return TapFeeMaster != null; }
        }

        /// <summary>
        /// Gets a value indicating whether this instance has changes or new.
        /// </summary>
        /// <value><c>true</c> if this instance has changes or new 	; otherwise, <c>false</c>.</value>
        public bool IsMasterDirty
        {
            // A master counts as dirty when it is new, even if none of its fields has been edited,
            // so a newly created record can still be saved.
            get { return HasTapFeeMaster && (TapFeeMaster.IsNew || TapFeeMaster.HasChanges); }
        }

        /// <summary>
        /// Gets a value indicating whether this instance has master errors.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance has master errors; otherwise, <c>false</c>.
        /// </value>
        public bool HasMasterError
        {
            get { return HasTapFeeMaster && TapFeeMaster.HasErrors; }
        }

        /// <summary>
        /// Gets the tap fee details view models.
        /// </summary>
        /// <value>The tap fee details view models.</value>
        public IEnumerable<TapFeeDetailViewModel> TapFeeDetails
        {
            get { return _TapFeeDetailList; }
        }

        /// <summary>
        /// Gets a value indicating whether this instance has changes or news.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance has changes or news; otherwise, <c>false</c>.
        /// </value>
        public bool IsDetailDirty
        {
            get
            {
                // This is true if any detail is new or changed, including an empty row that
                // AddDetailCore has just added.
                return TapFeeDetails
                    .Where(d => d.IsNew || d.HasChanges)
                    .FirstOrDefault() != null;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance has detail errors.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance has detail errors; otherwise, <c>false</c>.
        /// </value>
        public bool HasDetailError
        {
            get
            {
                return TapFeeDetails
                    .Where(d => d.HasErrors)
                    .FirstOrDefault() != null;
            }
        }

        /// <summary>
        /// Gets or sets the selected tap fee detail view model in the UI.
        /// </summary>
        /// <value>The selected tap fee detail view model.</value>
        public TapFeeDetailViewModel SelectedTapFeeDetail
        {
            get { return _SelectedTapFeeDetail; }
            set
            {
                if (_SelectedTapFeeDetail != value)
                {
                    _SelectedTapFeeDetail = value;
                    OnPropertyChanged(() => SelectedTapFeeDetail);

                    RaiseGridButtonEvents();
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance has master or detail changes or new.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance has master or detail changes or new; otherwise, <c>false</c>.
        /// </value>
        public bool IsEditorDirty { get { return IsMasterDirty || IsDetailDirty; } }

        /// <summary>
        /// Gets a value indicating whether this instance has master or detail errors.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance has master or detail errors; otherwise, <c>false</c>.
        /// </value>
        public bool HasEditorError { get { return HasMasterError || HasDetailError; } }

        /// <summary>
        /// Gets the services available.
        /// </summary>
        /// <value>The services available.</value>
        public IEnumerable<ServiceInfo> AvailableServices { get { return _AvailableServices; } }

        /// <summary>
        /// Gets the services allocated.
        /// </summary>
        /// <value>The services allocated.</value>
        public IEnumerable<ServiceInfo> AllocatedServices
        {
            // This is an inner join on ServiceID: each available service appears once for every
            // detail using it, and details whose ServiceID matches no available service are left
            // out.
            get
            {
                return AvailableServices
                    .Join(
                        TapFeeDetails,
                        s => s.ID,
                        t => t.ServiceID,
                        (s, t) => s);
            }
        }

        /// <summary>
        /// Gets the services that are unallocated.
        /// </summary>
        /// <value>The services are unallocated.</value>
        public IEnumerable<ServiceInfo> UnallocatedServices { get { return AvailableServices; } }

        #endregion

        #region Properties - UI

        /// <summary>
        /// Gets the location number.
        /// </summary>
        /// <value>
        /// The location number.
        /// </value>
        public string LocationNumber
        {
            get { return _LocationNumber; }
            set
            {
                if (_LocationNumber != value)
                {
                    _LocationNumber = value;
                    OnPropertyChanged(() => LocationNumber);

                    // Typing a number starts a lookup only when no lookup or clear is running;
                    // both of those set LocationNumber themselves and would otherwise trigger it
                    // again.
                    if (!IsLookingUpLocation && !IsClearing)
                        LookupTapFee(FindLocation(value));
                }
            }
        }

        #endregion

        #region Validation

        /// <summary>
        /// Gets the error text for the specified property, the "root" object Error will
        /// contain the IDataErrorInfo implementation for the object itself.
        /// </summary>
        public override string this[string columnName]
        {
            get
            {
                // Errors from the base object come first and the master's errors for the same
                // column are added on a new line; when there is no master, only the base errors
                // are returned.
                StringBuilder error = new StringBuilder(base[columnName]);

                if (HasTapFeeMaster)
                    error.AppendInNewLine(TapFeeMaster[columnName]);

                return error.ToString();
            }
        }

        #endregion

        #region Properties - Mapped

        /// <summary>
        /// Gets the service address.
        /// </summary>
        /// <value>
        /// The service address.
        /// </value>
        public string ServiceAddress
        {
            get
            {
                if (!HasTapFeeMaster)
                    return string.Empty;

                return TapFeeMaster.ServiceAddress;
            }
        }

        /// <summary>
        /// Gets the meter number.
        /// </summary>
        /// <value>
        /// The meter number.
        /// </value>
        public string MeterNumber
        {
            get
            {
                if (!HasTapFeeMaster)
                    return string.Empty;

                return TapFeeMaster.MeterNumber;
            }
        }

        /// <summary>
        /// Gets the meter size.
        /// </summary>
        /// <value>
        /// The meter size.
        /// </value>
        public string MeterSize
        {
            get
            {
                if (!HasTapFeeMaster)
                    return string.Empty;

                return TapFeeMaster.MeterSize;
            }
        }

        /// <summary>
        /// Gets the county code.
        /// </summary>
        /// <value>
        /// The county code.
        /// </value>
        public string CountyCode
        {
            get
            {
                if (!HasTapFeeMaster)
                    return string.Empty;

                return TapFeeMaster.CountyCode;
            }
        }

        /// <summary>
        /// Gets or sets the owner builder.
        /// </summary>
        /// <value>
        /// The owner builder.
        /// </value>
        public string OwnerBuilder
        {
            get
            {
                if (!HasTapFeeMaster)
                    return string.Empty;

                return TapFeeMaster.OwnerBuilder;
            }
            set
            {
                if (HasTapFeeMaster)
                    TapFeeMaster.OwnerBuilder = value;
            }
        }

        /// <summary>
        /// Gets or sets the filing.
        /// </summary>
        /// <value>
        /// The filing.
        /// </value>
        public string Filing
        {
            get
            {
                if (!HasTapFeeMaster)
                    return string.Empty;

                return TapFeeMaster.Filing;
            }
            set
            {
                if (HasTapFeeMaster)
                    TapFeeMaster.Filing = value;
            }
        }

        /// <summary>
        /// Gets or sets the block.
        /// </summary>
        /// <value>
        /// The block.
        /// </value>
        public string Block
        {
            get
            {
                if (!HasTapFeeMaster)
                    return string.Empty;

                return TapFeeMaster.Block;
            }
            set
            {
                if (HasTapFeeMaster)
                    TapFeeMaster.Block = value;
            }
        }

        /// <summary>
        /// Gets or sets the lot.
        /// </summary>
        /// <value>
        /// The lot.
        /// </value>
        public string Lot
        {
            get
            {
                if (!HasTapFeeMaster)
                    return string.Empty;

                return TapFeeMaster.Lot;
            }
            set
            {
                if (HasTapFeeMaster)
                    TapFeeMaster.Lot = value;
            }
        }

        /// <summary>
        /// Gets or sets the reference.
        /// </summary>
        /// <value>
        /// The reference.
        /// </value>
        public string Reference
        {
            get
            {
                if (!HasTapFeeMaster)
                    return string.Empty;

                return TapFeeMaster.Reference;
            }
            set
            {
                if (HasTapFeeMaster)
                    TapFeeMaster.Reference = value;
            }
        }

        /// <summary>
        /// Gets the total paid.
        /// </summary>
        /// <value>
        /// The total paid.
        /// </value>
        public string TotalPaid
        {
            get
            {
                // Only detail Amounts are summed and the result is formatted as currency for the
                // current culture; with no details it shows a zero amount.
                decimal total = 0;
                foreach (TapFeeDetailViewModel d in TapFeeDetails)
                {
                    total += d.Amount;
                }

                return total.ToString("c2");
            }
        }

        #endregion

        #region Properties - Buttons

        /// <summary>
        /// Gets a value indicating whether this instance can edit the location number.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance can edit the location number; otherwise, <c>false</c>.
        /// </value>
        public bool CanEditLocationNumber
        {
            get
            {
                // The location is fixed once a master is loaded; Clear must be called before
                // another location can be chosen.
                return !IsLookingUpLocation && !HasTapFeeMaster;
            }
        }

        public bool CanSave
        {
            get
            {
                // Saving needs both pending changes and no validation errors on the master or any
                // detail.
                return IsEditorDirty && !HasEditorError;
            }
        }

        public bool CanClear
        {
            get
            {
                return HasTapFeeMaster;
            }
        }

        public bool CanCancelClose
        {
            get
            {
                return IsEditorDirty;
            }
        }

        public bool CanEditMasterProperties
        {
            get
            {
                return HasTapFeeMaster;
            }
        }

        public bool CanAddDetail
        {
            get
            {
                // UnallocatedServices returns every available service, so this only checks that
                // the company has at least one service.
                return HasTapFeeMaster
                    && UnallocatedServices.Count() > 0; 
            }
        }

        public bool CanDeleteDetail
        {
            get
            {
                return HasTapFeeMaster
                    && SelectedTapFeeDetail != null;
            }
        }

        #endregion

        #region Properties - Misc

        private bool IsLookingUpLocation { get; set; }
        private bool IsClearing { get; set; }
        public IWin32Window Owner { get; set; }

        public bool UseWaitCursor
        {
            get { return _UseWaitCursor; }
            set
            {
                if (_UseWaitCursor != value)
                {
                    _UseWaitCursor = value;
                    OnPropertyChanged(() => UseWaitCursor);
                }
            }
        }

        /// <summary>
        /// Gets or sets the company id.
        /// </summary>
        /// <value>The company id.</value>
        public int CompanyID { get; set; }

        private string MessageTitle { get { return ResourceHolder.GetString("EditTapFee"); } }

        #endregion

        #region Events

        /// <summary>
        /// Occurs when the tap fee master is loaded.
        /// </summary>
        public event EventHandler TapFeeMasterLoaded;

        /// <summary>
        /// Occurs when Clear is called.
        /// </summary>
        public event EventHandler Cleared;

        #endregion

        #region Constructor

        public EditTapFeeViewModel()
        {
            _TapFeeDetailList = new SortableBindingList<TapFeeDetailViewModel>();
            _TapFeeDetailList.ListChanged += DetailModels_ListChanged;

            _AvailableServices = new BindingList<ServiceInfo>();

            CompanyID = AccessManager.CompanyID;
            AccessManager.CompanyIDChanged += AccessManager_CompanyIDChanged;
        }

        /// <summary>
        /// Changing the company drops the loaded record without asking, because its location and
        /// services belong to the old company.
        /// </summary>
        void AccessManager_CompanyIDChanged(object sender, EventArgs e)
        {
            CompanyID = AccessManager.CompanyID;

            ClearCore();
        }

        #endregion

        #region Event Handlers

        private void MasterModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            OnPropertyChanged(e.PropertyName);

            RaiseButtonEvents();
        }

        private void DetailModels_ListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.ItemChanged)
            {
                // Only Amount and ServiceID edits raise extra notifications; every item change
                // still refreshes CanSave and CanClear through the call below.
                switch (e.PropertyDescriptor.Name)
                {
                    case "Amount":
                        OnPropertyChanged(() => TotalPaid);
                        break;
                    case "ServiceID":
                        RaiseGridButtonEvents();
                        break;
                }

                RaiseButtonEvents();
            }
            else if (e.ListChangedType == ListChangedType.ItemDeleted)
            {
                OnPropertyChanged(() => TotalPaid);
            }
        }

        #endregion

        #region Command Handlers

        /// <summary>
        /// Searches the location.
        /// </summary>
        public void SearchLocation()
        {
            if (CanEditLocationNumber)
            {
                LocationInfo location = DoLocationSearch();
                if (location != null)
                    LookupTapFee(location);
            }
        }

        public TapFeeMasterViewModel LookupTapFee(LocationInfo Location)
        {
            TapFeeMasterViewModel model = null;
            if (Location != null)
            {
                IsLookingUpLocation = true;
                UseWaitCursor = true;
                RaiseCanEditEvents();

                try
                {
                    // Setting LocationNumber here would normally start another lookup, but
                    // IsLookingUpLocation is already true, so the setter only raises the change
                    // notification.
                    LocationNumber = Location.Number;

                    // Available services are reloaded for the current CompanyID on every lookup,
                    // so a company switch never leaves services from the previous company in the
                    // list.
                    _AvailableServices.Clear();

                    DataTable dt = RemoteObjects.Invoke<ICompany, DataTable>(x => x.ListServices(CompanyID));
                    if (dt != null)
                    {
                        foreach (DataRow dr in dt.Rows)
                        {
                            var service = new ServiceInfo(Convert.ToInt32(dr["ServiceID"]), Convert.ToString(dr["Service"]));
                            _AvailableServices.Add(service);
                        }
                    }

                    TapFeeMaster master = new TapFeeMaster();
                    master.LocationID = Location.ID;

                    TapFeeMaster databaseresult = RemoteObjects.Invoke<ITapFee, TapFeeMaster>(x => x.FetchTapFeeMaster(master));

                    // The lookup does not check the fetched master for null, so the service is
                    // expected to return a record even when the location has none; a
                    // TapFeeMasterID of zero or less marks it as not yet stored.
                    TapFeeMasterViewModel masterModel = new TapFeeMasterViewModel(databaseresult);
                    if (databaseresult.TapFeeMasterID > 0)
                    {
                        foreach (TapFeeDetail r in RemoteObjects.Invoke<ITapFee, List<TapFeeDetail>>(x => x.FetchTapFeeDetails(databaseresult.TapFeeMasterID)))
                        {
                            _TapFeeDetailList.Add(new TapFeeDetailViewModel(r));
                        }
                    }
                    else
                    {
                        // IsNew is set inside DeferUpdate, so the flag changes without raising
                        // notifications before the master is attached and its events are hooked.
                        using (masterModel.DeferUpdate())
                        {
                            masterModel.IsNew = true;
                        }
                    }

                    // Assigning through the property moves the PropertyChanged subscription to the
                    // new master, so edits to it refresh the mapped fields and the Save and Clear
                    // buttons.
                    TapFeeMaster = masterModel;

                    RaiseMasterPropertyEvents();
                    RaiseGridButtonEvents();
                    RaiseButtonEvents();
                    UseWaitCursor = false;

                    // Listeners are told only after every property and button notification has
                    // gone out, so they see the fully loaded state.
                    TapFeeMasterLoaded.RaiseEvent(this);
                }
                catch (FacadeException x)
                {
                    // On any failure the editor is cleared, so a half-loaded service list or
                    // detail list is never left on screen.
                    ClearCore();

                    UseWaitCursor = false;
                    MessageBox.Show(Owner, x.Message, MessageTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                catch (Exception ex)
                {
                    ClearCore();

                    UseWaitCursor = false;
                    MessageBox.Show(Owner, CustomMessage.Get(ex), MessageTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                finally
                {
                    // This runs in the finally block so that location entry is unlocked even when
                    // the lookup fails.
                    IsLookingUpLocation = false;
                    RaiseCanEditEvents();
                }
            }

            // The loaded master is never assigned to model, so this always returns null; callers
            // read TapFeeMaster instead.
            return model;
        }

        /// <summary>
        /// Adds new tap fee detail.
        /// </summary>
        /// <returns>The new tap fee detail view model</returns>
        public TapFeeDetailViewModel AddDetail()
        {
            TapFeeDetailViewModel model = null;

            if (CanAddDetail)
                model = AddDetailCore();

            return model;
        }

        private TapFeeDetailViewModel AddDetailCore()
        {
            // If there is an empty detail, select it instead of adding new.
            TapFeeDetailViewModel first = TapFeeDetails
                .Where(d => d.IsNew && d.ServiceID < 1)
                .FirstOrDefault();

            if (first == null)
            {
                TapFeeDetailViewModel model = new TapFeeDetailViewModel();
                using (model.DeferUpdate())
                {
                    model.IsNew = true;
                }

                _TapFeeDetailList.Add(model);

                RaiseGridButtonEvents();
                RaiseButtonEvents();

                return model;
            }

            return first;
        }

        /// <summary>
        /// Deletes the selected tap fee detail.
        /// </summary>
        /// <returns>true if deleted</returns>
        public bool DeleteDetail()
        {
            bool save = false;

            if (CanDeleteDetail)
            {
                string message = ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.DeleteDetailMessage);
                string title = ResourceHolder.GetDeleteTitles("125");

                if (MessageBox.Show(Owner, message, title,
                                    MessageBoxButtons.YesNo,
                                    MessageBoxIcon.Exclamation) == DialogResult.Yes)
                {
                    save = DeleteDetailCore(this.SelectedTapFeeDetail);
                }
            }

            return save;
        }

        private bool DeleteDetailCore(TapFeeDetailViewModel DetailModel)
        {
            bool blnstatus = false;

            UseWaitCursor = true;

            try
            {
                // Rows that were never saved are only taken out of the list, with no server call;
                // a failed server delete keeps the row in the list.
                if (!DetailModel.IsNew)
                    RemoteObjects.Invoke<ITapFee>(x => x.DeleteTapFeeDetail(DetailModel.Model));

                _TapFeeDetailList.Remove(DetailModel);

                blnstatus = true;
                UseWaitCursor = false;
            }
            catch (FacadeException x)
            {
                UseWaitCursor = false;
                MessageBox.Show(Owner, x.Message, MessageTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                UseWaitCursor = false;
                MessageBox.Show(Owner, CustomMessage.Get(ex), MessageTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                RaiseGridButtonEvents();
                RaiseButtonEvents();
            }

            return blnstatus;
        }

        /// <summary>
        /// Saves any changes or new to the db.
        /// </summary>
        /// <returns>true if saved</returns>
        public bool Save()
        {
            bool blnstatus = false;

            if (CanSave)
            {
                UseWaitCursor = true;

                try
                {
                    // The master is saved first so that new details below can take the
                    // TapFeeMasterID it gets back from the server.
                    if (TapFeeMaster.IsNew || TapFeeMaster.HasChanges)
                    {
                        TapFeeMaster.Model.UserAlteredID = AccessManager.UserIDNo;

                        TapFeeMaster dbresult = RemoteObjects.Invoke<ITapFee, TapFeeMaster>(x => x.UpdateTapFeeMaster(TapFeeMaster.Model));

                        // The new ID and RowVersion are copied back with notifications deferred,
                        // and HasChanges is then reset so this write does not count as a user
                        // edit.
                        using (TapFeeMaster.DeferUpdate())
                        {
                            TapFeeMaster.Model.TapFeeMasterID = dbresult.TapFeeMasterID;
                            TapFeeMaster.Model.RowVersion = dbresult.RowVersion;
                        }

                        TapFeeMaster.IsNew = false;

                        TapFeeMaster.ResetHasChanges();
                    }

                    // Save detail view models with changes or new.
                    foreach (TapFeeDetailViewModel Detail in TapFeeDetails.Where(d => d.IsNew || d.HasChanges))
                    {
                        Detail.Model.UserAlteredID = AccessManager.UserIDNo;
                        Detail.Model.TapFeeMasterID = TapFeeMaster.Model.TapFeeMasterID;

                        TapFeeDetail dbresult = RemoteObjects.Invoke<ITapFee, TapFeeDetail>(x => x.UpdateTapFeeDetail(Detail.Model));

                        using (Detail.DeferUpdate())
                        {
                            Detail.Model.TapFeeDetailID = dbresult.TapFeeDetailID;
                            Detail.Model.RowVersion = dbresult.RowVersion;
                        }

                        Detail.IsNew = false;

                        Detail.ResetHasChanges();
                    }

                    UseWaitCursor = false;

                    blnstatus = true;
                }
                catch (FacadeException ex)
                {
                    UseWaitCursor = false;
                    MessageBox.Show(Owner, ex.Message, MessageTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                catch (Exception ex)
                {
                    UseWaitCursor = false;
                    MessageBox.Show(Owner, CustomMessage.Get(ex), MessageTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                finally
                {
                    RaiseButtonEvents();
                }
            }

            return blnstatus;
        }

        /// <summary>
        /// Clears the view models in the editor.
        /// </summary>
        public void Clear()
        {
            if (CanClear)
                ClearCore();
        }

        private void ClearCore()
        {
            // While IsClearing is set, resetting LocationNumber to empty does not start a lookup.
            IsClearing = true;
            try
            {
                _AvailableServices.Clear();

                _TapFeeDetailList.Clear();
                SelectedTapFeeDetail = null;

                // Setting the master to null also unhooks its PropertyChanged handler.
                TapFeeMaster = null;
                LocationNumber = string.Empty;

                return;
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(Owner, ex.Message, MessageTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(Owner, CustomMessage.Get(ex), MessageTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                RaiseMasterPropertyEvents();
                RaiseGridButtonEvents();
                RaiseButtonEvents();

                IsClearing = false;

                // The finally block runs even on the early return, so Cleared is always raised and
                // every notification is sent.
                Cleared.RaiseEvent(this);
            }

            return;
        }

        #endregion

        #region Event Helpers

        /// <summary>
        /// Cancel, save, or not save changes.
        /// </summary>
        /// <returns>true if not cancelling to close the editor</returns>
        public bool CancelClose()
        {
            if (CanCancelClose)
            {
                if (CanSave)
                {
                    string message = ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.SaveChangesMessage);

                    DialogResult result = MessageBox.Show(Owner, message, MessageTitle,
                                                          MessageBoxButtons.YesNoCancel,
                                                          MessageBoxIcon.Warning);
                    switch (result)
                    {
                        // Yes returns true only when Save fails, No discards the changes and returns
                        // false, and Cancel or closing the dialog returns true.
                        case DialogResult.Yes: return !Save();
                        case DialogResult.No: return false;
                        default: return true;
                    }
                }
                else
                {
                    string message = ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.CancelChangesMessage);

                    // When saving is not allowed, because of errors, only discarding is offered;
                    // answering No returns true.
                    return (MessageBox.Show(Owner, message, MessageTitle,
                                            MessageBoxButtons.YesNo,
                                            MessageBoxIcon.Warning) == DialogResult.No);
                }
            }

            return false;
        }

        /// <summary>
        /// Finds the location.
        /// </summary>
        /// <param name="LocationNumber">The location number.</param>
        /// <returns>LocationInfo</returns>
        private LocationInfo FindLocation(string LocationNumber)
        {
            LocationInfo model = null;
            try
            {
                DataTable dt = RemoteObjects.Invoke<ILocationUtils, DataTable>(
                    x => x.FetchLocationDetails(LocationNumber, CompanyID));

                // When several rows match, only the first is used; with no rows, or when an error
                // has been shown, the result is null and no lookup starts.
                if (dt != null && dt.Rows.Count > 0)
                {
                    DataRow firstRow = dt.Rows[0];
                    model = new LocationInfo(
                        Convert.ToInt32(firstRow["LocationID"]),
                        Convert.ToString(firstRow["LocationNo"]));
                }
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(Owner, ex.Message, MessageTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(Owner, CustomMessage.Get(ex), MessageTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return model;
        }

        /// <summary>
        /// Calls the customer location searcher.
        /// </summary>
        /// <returns>LocationInfo</returns>
        private LocationInfo DoLocationSearch()
        {
            LocationInfo model = null;

            // The search dialog starts from the current LocationNumber text; if it is cancelled,
            // the result is null and nothing is loaded.
            CustomerLocationResult result = SearchUtils.SearchCustomerLocation(SearchType.LocationNumber, LocationNumber, Owner);

            if (result != null)
            {
                model = new LocationInfo(result.LocationID, result.LocationNo);
            }

            return model;
        }

        private void RaiseMasterPropertyEvents()
        {
            // Events for commands
            RaiseCanEditEvents();

            // Events for mapped properties
            RaiseMasterConstantEvents();
            OnPropertyChanged(() => OwnerBuilder);
            OnPropertyChanged(() => Filing);
            OnPropertyChanged(() => Block);
            OnPropertyChanged(() => Lot);
            OnPropertyChanged(() => TotalPaid);
            OnPropertyChanged(() => Reference);
        }

        private void RaiseCanEditEvents()
        {
            OnPropertyChanged(() => CanEditLocationNumber);
            OnPropertyChanged(() => CanEditMasterProperties);
        }

        private void RaiseMasterConstantEvents()
        {
            OnPropertyChanged(() => ServiceAddress);
            OnPropertyChanged(() => MeterNumber);
            OnPropertyChanged(() => MeterSize);
            OnPropertyChanged(() => CountyCode);
        }

        private void RaiseButtonEvents()
        {
            OnPropertyChanged(() => CanSave);
            OnPropertyChanged(() => CanClear);          
        }

        private void RaiseGridButtonEvents()
        {

            OnPropertyChanged(() => CanAddDetail);
            OnPropertyChanged(() => CanDeleteDetail);
        }

        #endregion

        #region IDisposable Pattern

        protected override void OnDispose()
        {
            // The handler is removed because AccessManager would otherwise keep calling into this
            // disposed instance on later company changes.
            AccessManager.CompanyIDChanged -= AccessManager_CompanyIDChanged;

            base.OnDispose();
        }

        #endregion
    }
}
