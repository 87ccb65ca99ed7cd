/*
 * Backs a dialog that edits one tester: the addresses, phones and emails of its person, and its
 * links to testing companies, all held as observable collections on the TesterViewModel given to
 * ActiveTester. Add and edit commands open child dialogs bound to a separate item, and fold
 * accepted results back into those collections, clearing the other primary flags whenever an entry
 * becomes primary. Removals of items that already have a stored ID are caught by CollectionChanged
 * handlers and parked in the Deleted lists. Nothing reaches the server until DoSaveCommand sends
 * the pending deletions, saves the tester, writes the returned IDs and RowVersions back, then
 * saves each company link; RequestClose then reports true, while Close reports false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using NORDABEX.UMS.Client.Common.Windows.Common.Address;
using NORDABEX.UMS.Client.Common.Windows.Common.Email;
using NORDABEX.UMS.Client.Common.Windows.Common.Phone;
using NORDABEX.UMS.Client.Common.Windows.Testers;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Common.Information;
using NORDABEX.UMS.Client.ViewModels.Utility;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Client.Common.ViewModels.Common.Address;
using NORDABEX.UMS.Client.Common.ViewModels.Common.Email;
using NORDABEX.UMS.Client.Common.ViewModels.Common.Phone;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Client.ViewModels.Common;

namespace NORDABEX.UMS.Client.Common.ViewModels.Testers
{
    using FormMode = NORDABEX.UMS.FWK.UI.FormMode;
    /// <summary>
    /// Callers need to set OwnerWindow, since every child dialog and message box is owned by it,
    /// and ActiveTester, without which every command except Close is disabled.
    /// </summary>
    public class EditTesterViewModel : ViewModelBase
    {
        #region Fields
        /// <summary>
        /// Backing field for ActiveTester; change it only through the property so the collection
        /// handlers and deletion lists stay in step with the tester being shown.
        /// </summary>
        private TesterViewModel _ActiveTester;
        /// <summary>
        /// Addresses with AddressID &gt; 0 that were removed from the active person; DoSaveCommand
        /// deletes each on the server and drops the entry once its call returns, so a failed save
        /// keeps the rest for the next attempt.
        /// </summary>
        private readonly List<Address> DeletedAddresses;
        /// <summary>
        /// Same role as DeletedAddresses, for phones with PhoneID &gt; 0.
        /// </summary>
        private readonly List<Phone> DeletedPhones;
        /// <summary>
        /// Same role as DeletedAddresses, for emails with EmailID &gt; 0.
        /// </summary>
        private readonly List<Email> DeletedEmails;
        /// <summary>
        /// Company links with an ID &gt; 0 removed from the tester; on save they are sent with
        /// IsDeleted set, and re-adding the same testing company takes an entry back out of this
        /// list.
        /// </summary>
        private readonly List<TesterTestingCompany> DeletedTesterTestingCompanies;
        private AddressViewModel _SelectedAddress;
        private PhoneViewModel _SelectedPhone;
        private EmailViewModel _SelectedEmail;
        private TesterTestingCompanyViewModel _SelectedTesterTestingCompany;
        /// <summary>
        /// Nesting counter behind UseWaitCursor, not a flag; it is changed with Interlocked so that
        /// paired true and false sets balance out.
        /// </summary>
        private int _UseWaitCursor;
        private readonly DelegateCommand _AddAddressCommand;
        private readonly DelegateCommand _EditAddressCommand;
        private readonly DelegateCommand _DeleteAddressCommand;
        private readonly DelegateCommand _AddPhoneCommand;
        private readonly DelegateCommand _EditPhoneCommand;
        private readonly DelegateCommand _DeletePhoneCommand;
        private readonly DelegateCommand _AddEmailCommand;
        private readonly DelegateCommand _EditEmailCommand;
        private readonly DelegateCommand _DeleteEmailCommand;
        private readonly DelegateCommand _AddTesterTestingCompanyCommand;
        private readonly DelegateCommand _DeleteTesterTestingCompanyCommand;
        private readonly DelegateCommand _SaveCommand;
        private readonly DelegateCommand _CloseCommand;
        #endregion Fields

        #region Properties
        /// <summary>
        /// The tester being edited; replacing it unhooks the old one before hooking the new one, so
        /// only one set of collections ever feeds the deletion lists.
        /// </summary>
        public TesterViewModel ActiveTester
        {
            get
            {
                return _ActiveTester;
            }
            set
            {
                // A reference comparison, so assigning the same instance again does not clear the
                // pending deletions or reset the selections.
                if (_ActiveTester != value)
                {
                    // Detach runs before the field changes so that it unsubscribes from the old
                    // collections and clears the lists that still belong to them.
                    if (_ActiveTester != null)
                    {
                        DetachTester(_ActiveTester);
                    }
                    _ActiveTester = value;
                    if (value != null)
                    {
                        AttachTester(value);
                    }
                    // FormText and both Has flags derive from ActiveTester, so they are announced
                    // together with it.
                    OnPropertyChanged(() => ActiveTester);
                    OnPropertyChanged(() => HasActiveTester);
                    OnPropertyChanged(() => HasActiveNewTester);
                    OnPropertyChanged(() => FormText);
                }
            }
        }
        public bool HasActiveTester
        {
            get
            {
                return ActiveTester != null;
            }
        }
        /// <summary>
        /// A TesterID of zero or less marks a tester that has never been saved; GetFormText uses
        /// this to choose Add or Edit mode.
        /// </summary>
        public bool HasActiveNewTester
        {
            get
            {
                return HasActiveTester && ActiveTester.Model.TesterID <= 0;
            }
        }
        /// <summary>
        /// Current row in the address list, used by the edit and delete commands; AttachTester and
        /// the delete command move it to the first remaining entry.
        /// </summary>
        public AddressViewModel SelectedAddress
        {
            get
            {
                return _SelectedAddress;
            }
            set
            {
                if (_SelectedAddress != value)
                {
                    _SelectedAddress = value;
                    OnPropertyChanged(() => SelectedAddress);
                }
            }
        }
        public PhoneViewModel SelectedPhone
        {
            get
            {
                return _SelectedPhone;
            }
            set
            {
                if (_SelectedPhone != value)
                {
                    _SelectedPhone = value;
                    OnPropertyChanged(() => SelectedPhone);
                }
            }
        }
        public EmailViewModel SelectedEmail
        {
            get
            {
                return _SelectedEmail;
            }
            set
            {
                if (_SelectedEmail != value)
                {
                    _SelectedEmail = value;
                    OnPropertyChanged(() => SelectedEmail);
                }
            }
        }
        public TesterTestingCompanyViewModel SelectedTesterTestingCompany
        {
            get
            {
                return _SelectedTesterTestingCompany;
            }
            set
            {
                if (_SelectedTesterTestingCompany != value)
                {
                    _SelectedTesterTestingCompany = value;
                    OnPropertyChanged(() => SelectedTesterTestingCompany);
                }
            }
        }

        /// <summary>
        /// Recomputed on every read from GetFormText, so it follows the Add/Edit state of the
        /// current tester.
        /// </summary>
        public string FormText
        {
            get
            {
                return GetFormText();
            }
        }

        #region View Properties
        public Window OwnerWindow { get; set; }
        /// <summary>
        /// Shows the wait cursor while at least one operation is running: set true twice and false
        /// once, and the counter is 1, so the getter still returns true until a second false brings
        /// it to 0.
        /// </summary>
        public bool UseWaitCursor
        {
            get
            {
                return _UseWaitCursor > 0;
            }
            set
            {
                if (value) System.Threading.Interlocked.Increment(ref _UseWaitCursor);
                else System.Threading.Interlocked.Decrement(ref _UseWaitCursor);
                OnPropertyChanged(() => UseWaitCursor);
            }
        }
        #endregion View Properties

        #region ICommands
        public ICommand AddAddressCommand
        {
            get
            {
                return _AddAddressCommand;
            }
        }
        public ICommand EditAddressCommand
        {
            get
            {
                return _EditAddressCommand;
            }
        }
        public ICommand DeleteAddressCommand
        {
            get
            {
                return _DeleteAddressCommand;
            }
        }
        public ICommand AddPhoneCommand
        {
            get
            {
                return _AddPhoneCommand;
            }
        }
        public ICommand EditPhoneCommand
        {
            get
            {
                return _EditPhoneCommand;
            }
        }
        public ICommand DeletePhoneCommand
        {
            get
            {
                return _DeletePhoneCommand;
            }
        }
        public ICommand AddEmailCommand
        {
            get
            {
                return _AddEmailCommand;
            }
        }
        public ICommand EditEmailCommand
        {
            get
            {
                return _EditEmailCommand;
            }
        }
        public ICommand DeleteEmailCommand
        {
            get
            {
                return _DeleteEmailCommand;
            }
        }
        public ICommand AddTesterTestingCompanyCommand
        {
            get
            {
                return _AddTesterTestingCompanyCommand;
            }
        }
        public ICommand DeleteTesterTestingCompanyCommand
        {
            get
            {
                return _DeleteTesterTestingCompanyCommand;
            }
        }
        public ICommand SaveCommand
        {
            get
            {
                return _SaveCommand;
            }
        }
        public ICommand CloseCommand
        {
            get
            {
                return _CloseCommand;
            }
        }
        #endregion ICommands
        #endregion Properties

        #region Events
        /// <summary>
        /// Raised through RaiseRequestClose with true after a successful save and with false from
        /// the Close command.
        /// </summary>
        public event EventHandler<RequestCloseEventArgs> RequestClose;
        #endregion Events

        #region Constructors
        /// <summary>
        /// Each DelegateCommand pairs an action with its CanDo predicate; the Do methods repeat
        /// that check, so a call that bypasses CanExecute does nothing.
        /// </summary>
        public EditTesterViewModel()
        {
            #region Command Initialization
            _AddAddressCommand = new DelegateCommand(DoAddAddressCommand, CanDoAddAddressCommand);
            _EditAddressCommand = new DelegateCommand(DoEditAddressCommand, CanDoEditAddressCommand);
            _DeleteAddressCommand = new DelegateCommand(DoDeleteAddressCommand, CanDoDeleteAddressCommand);
            _AddPhoneCommand = new DelegateCommand(DoAddPhoneCommand, CanDoAddPhoneCommand);
            _EditPhoneCommand = new DelegateCommand(DoEditPhoneCommand, CanDoEditPhoneCommand);
            _DeletePhoneCommand = new DelegateCommand(DoDeletePhoneCommand, CanDoDeletePhoneCommand);
            _AddEmailCommand = new DelegateCommand(DoAddEmailCommand, CanDoAddEmailCommand);
            _EditEmailCommand = new DelegateCommand(DoEditEmailCommand, CanDoEditEmailCommand);
            _DeleteEmailCommand = new DelegateCommand(DoDeleteEmailCommand, CanDoDeleteEmailCommand);
            _AddTesterTestingCompanyCommand = new DelegateCommand(DoAddTesterTestingCompanyCommand, CanDoAddTesterTestingCompanyCommand);
            _DeleteTesterTestingCompanyCommand = new DelegateCommand(DoDeleteTesterTestingCompanyCommand, CanDoDeleteTesterTestingCompanyCommand);

            _SaveCommand = new DelegateCommand(DoSaveCommand, CanDoSaveCommand);
            _CloseCommand = new DelegateCommand(DoCloseCommand, CanDoCloseCommand);
            #endregion Command Initialization

            // The lists are created here and never replaced, because AttachTester and DetachTester
            // only clear them and the handlers only add to them.
            DeletedAddresses = new List<Address>();
            DeletedEmails = new List<Email>();
            DeletedPhones = new List<Phone>();
            DeletedTesterTestingCompanies = new List<TesterTestingCompany>();
        }
        #endregion Constructors

        #region Methods

        #region Private Methods

        #region Event Handlers
        /// <summary>
        /// Records only Remove actions; an item with AddressID &lt;= 0 was never stored, so
        /// dropping it from the collection is enough and nothing is queued for deletion.
        /// </summary>
        private void ActiveTesterAddresses_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Remove)
            {
                foreach (AddressViewModel Item in e.OldItems)
                {
                    if (Item.AddressID > 0)
                    {
                        DeletedAddresses.Add(Item.Model);
                    }
                }
            }
        }
        /// <summary>
        /// Same rule as the address handler: only removed phones with PhoneID &gt; 0 are queued for
        /// deletion.
        /// </summary>
        private void ActiveTesterPhones_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Remove)
            {
                foreach (PhoneViewModel Item in e.OldItems)
                {
                    if (Item.PhoneID > 0)
                    {
                        DeletedPhones.Add(Item.Model);
                    }
                }
            }
        }
        /// <summary>
        /// Same rule as the address handler: only removed emails with EmailID &gt; 0 are queued for
        /// deletion.
        /// </summary>
        private void ActiveTesterEmails_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Remove)
            {
                foreach (EmailViewModel Item in e.OldItems)
                {
                    if (Item.EmailID > 0)
                    {
                        DeletedEmails.Add(Item.Model);
                    }
                }
            }
        }
        /// <summary>
        /// Queues removed company links that carry an ID; DoAddTesterTestingCompanyCommand can take
        /// them back out if the same company is chosen again.
        /// </summary>
        private void ActiveTesterTesterTestingCompanys_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Remove)
            {
                foreach (TesterTestingCompanyViewModel Item in e.OldItems)
                {
                    if (Item.TesterTestingCompanyID > 0)
                    {
                        DeletedTesterTestingCompanies.Add(Item.Model);
                    }
                }
            }
        }

        #endregion Event Handlers

        #region Commands
        /// <summary>
        /// Saves the whole edit in one pass. Validation runs first and returns before the try
        /// block, so the wait cursor counter is only raised once the save actually begins.
        /// </summary>
        private void DoSaveCommand()
        {
            if (!CanDoSaveCommand()) return;
            TesterViewModel _Tester = this.ActiveTester;
            // IsValidating is switched on before IsValid is read, so any errors the tester reports
            // can show up in the form when the save is refused.
            _Tester.IsValidating = true;
            if (!_Tester.IsValid) return;
            try
            {
                UseWaitCursor = true;
                // Deletions go first, each over a ToArray snapshot so that entries can be removed
                // from the live list inside the loop; an entry leaves the list only after its
                // remote call returns without throwing.
                foreach (Address Item in DeletedAddresses.ToArray())
                {
                    RemoteObjects.Invoke<ICommonUtils>(r => r.DeletePersonAddress(_Tester.Person.Model, Item, AccessManager.UserIDNo));
                    DeletedAddresses.Remove(Item);
                }
                foreach (Phone Item in DeletedPhones.ToArray())
                {
                    RemoteObjects.Invoke<ICommonUtils>(r => r.DeletePersonPhone(_Tester.Person.Model, Item, AccessManager.UserIDNo));
                    DeletedPhones.Remove(Item);
                }
                foreach (Email Item in DeletedEmails.ToArray())
                {
                    RemoteObjects.Invoke<ICommonUtils>(r => r.DeletePersonEmail(_Tester.Person.Model, Item, AccessManager.UserIDNo));
                    DeletedEmails.Remove(Item);
                }
                //Save the Tester
                Tester _TesterTestingCompany = RemoteObjects.Invoke<ICommonUtils, Tester>(r => r.SaveTester(this.ActiveTester.Model, AccessManager.UserIDNo));
                this.ActiveTester.Model.TesterID = _TesterTestingCompany.TesterID;
                this.ActiveTester.Model.RowVersion = _TesterTestingCompany.RowVersion;
                this.ActiveTester.Person.Model.PersonID = _TesterTestingCompany.Person.PersonID;
                this.ActiveTester.Person.Model.RowVersion = _TesterTestingCompany.Person.RowVersion;
                // The returned lists are matched to the client lists by position, so this relies
                // on the service returning child records in the same order as they were sent. For
                // example, returned address 0 supplies the ID and RowVersion for Addresses[0].
                for (int _Index = 0; _Index < _TesterTestingCompany.Person.Addresses.Count; _Index++)
                {
                    Address _Address = _TesterTestingCompany.Person.Addresses[_Index];
                    AddressViewModel _AddressViewModel = this.ActiveTester.Person.Addresses[_Index];
                    _AddressViewModel.Model.AddressID = _Address.AddressID;
                    _AddressViewModel.Model.RowVersion = _Address.RowVersion;
                }
                for (int _Index = 0; _Index < _TesterTestingCompany.Person.Phones.Count; _Index++)
                {
                    Phone _Phone = _TesterTestingCompany.Person.Phones[_Index];
                    PhoneViewModel _PhoneViewModel = this.ActiveTester.Person.Phones[_Index];
                    _PhoneViewModel.Model.PhoneID = _Phone.PhoneID;
                    _PhoneViewModel.Model.RowVersion = _Phone.RowVersion;
                }
                // The returned emails come from EEmailAddresses and are paired by index with the
                // client Emails list.
                for (int _Index = 0; _Index < _TesterTestingCompany.Person.EEmailAddresses.Count; _Index++)
                {
                    Email _Email = _TesterTestingCompany.Person.EEmailAddresses[_Index];
                    EmailViewModel _EmailViewModel = this.ActiveTester.Person.Emails[_Index];
                    _EmailViewModel.Model.EmailID = _Email.EmailID;
                    _EmailViewModel.Model.RowVersion = _Email.RowVersion;
                }
                // Company links are saved one call at a time after the tester. A link whose
                // TesterID is 0 or less is pointed at ActiveTester.Model, which now carries the ID
                // returned by the save.
                foreach (TesterTestingCompanyViewModel Item in this.ActiveTester.TesterTestingCompanies)
                {
                    if (Item.TesterID <= 0) Item.Model.Tester = this.ActiveTester.Model;
                    RemoteObjects.Invoke<ICommonUtils>(r => r.SaveTesterTestingCompany(Item.Model));
                }
                // Removed links are not deleted outright; each is flagged IsDeleted and sent
                // through the same SaveTesterTestingCompany call, then dropped from the pending
                // list.
                foreach (TesterTestingCompany Item in DeletedTesterTestingCompanies.ToArray())
                {
                    Item.IsDeleted = true;
                    RemoteObjects.Invoke<ICommonUtils>(r => r.SaveTesterTestingCompany(Item));
                    DeletedTesterTestingCompanies.Remove(Item);
                }
                // Reached only if every remote call succeeded; an exception skips the close,
                // leaves the dialog open, and keeps any unsent deletions for a retry.
                RaiseRequestClose(true);
            }
            catch (FacadeException ex)
            {
                // Service-side FacadeException messages are shown as they are; any other exception
                // is reported as a client error. In both cases the finally block lowers the wait
                // cursor counter.
                this.ShowMessageBox(OwnerWindow, CustomMessage.Get(ex), GetFormText(), MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            catch (Exception ex)
            {
                this.ShowMessageBox(OwnerWindow, CustomMessage.Get(ex, ErrorType.Client), GetFormText(), MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            finally { UseWaitCursor = false; }
        }
        /// <summary>
        /// Requires both modify permission for the SaveEditTester activity and a loaded tester.
        /// </summary>
        private bool CanDoSaveCommand()
        {
            return AccessHelper.CanModify(UMSActivity.SaveEditTester) && HasActiveTester;
        }
        /// <summary>
        /// Closing reports false and saves nothing; pending deletions stay in the lists until the
        /// tester is detached.
        /// </summary>
        private void DoCloseCommand()
        {
            if (!CanDoCloseCommand()) return;
            RaiseRequestClose(false);
        }
        private bool CanDoCloseCommand()
        {
            return true;
        }
        /// <summary>
        /// New entries are built on a fresh Address. The first address of a person starts as
        /// primary, and LockIsPrimary is set from that flag, so the dialog opens with the lock on
        /// for that first entry.
        /// </summary>
        private void DoAddAddressCommand()
        {
            if (!CanDoAddAddressCommand()) return;
            try
            {
                Address _Address = new Address();
                if (this.ActiveTester.Person.Addresses.Count == 0) _Address.IsPrimary = true;
                AddressViewModel ActiveAddress = new AddressViewModel(_Address);
                using (EditAddressViewModel _ViewModel = new EditAddressViewModel())
                {
                    _ViewModel.ActiveAddress = ActiveAddress;
                    _ViewModel.LockIsPrimary = _Address.IsPrimary;
                    using (EditAddressWindow _Window = new EditAddressWindow())
                    {
                        _Window.ViewModel = _ViewModel;
                        _Window.Owner = OwnerWindow;
                        _Window.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                        // A null dialog result is treated the same as a cancel, so the collection
                        // is left unchanged.
                        if (_Window.ShowDialog() ?? false)
                        {
                            Address _ClientPersonAddress = new Address();
                            // The dialog edited _Address; its values are passed through CopyToEx
                            // into another Address, and that instance is what joins the
                            // collection.
                            _Address.CopyToEx(_ClientPersonAddress);
                            if (_ClientPersonAddress.IsPrimary)
                            {
                                // When the new entry is primary, every existing primary address is
                                // cleared first. For example, with A marked primary, adding B as
                                // primary leaves only B flagged.
                                foreach (AddressViewModel _AddressViewModel in GetPrimaryAddresses())
                                {
                                    _AddressViewModel.IsPrimary = false;
                                }
                            }
                            this.ActiveTester.Person.Addresses.Add(new AddressViewModel(_ClientPersonAddress));
                        }
                    }
                    // Unbinds the item from the dialog view model before the using block disposes
                    // it.
                    _ViewModel.ActiveAddress = null;
                }
            }
            catch (FacadeException ex)
            {
                this.ShowMessageBox(OwnerWindow, CustomMessage.Get(ex), GetFormText(), MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            catch (Exception ex)
            {
                this.ShowMessageBox(OwnerWindow, CustomMessage.Get(ex, ErrorType.Client), GetFormText(), MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }
        private bool CanDoAddAddressCommand()
        {
            return HasActiveTester;
        }
        /// <summary>
        /// Edits happen on a separate Address filled by CopyTo, so cancelling leaves the selected
        /// entry untouched; the selected model is written only when the dialog returns true.
        /// </summary>
        private void DoEditAddressCommand()
        {
            if (!CanDoEditAddressCommand()) return;
            try
            {
                // The selection is read once into a local, so the rest of the method and the Where
                // lambda below keep working on the entry that was selected when editing began.
                AddressViewModel _SelectedAddress = SelectedAddress; //Create closure.
                Address _Address = new Address();
                _SelectedAddress.Model.CopyTo(_Address);
                AddressViewModel _ActiveAddress = new AddressViewModel(_Address);
                using (EditAddressViewModel _ViewModel = new EditAddressViewModel())
                {
                    _ViewModel.ActiveAddress = _ActiveAddress;
                    _ViewModel.LockIsPrimary = _Address.IsPrimary;
                    using (EditAddressWindow _Window = new EditAddressWindow())
                    {
                        _Window.ViewModel = _ViewModel;
                        _Window.Owner = OwnerWindow;
                        _Window.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                        if (_Window.ShowDialog() ?? false)
                        {
                            _Address.CopyToEx(_SelectedAddress.Model);
                            if (_Address.IsPrimary)
                            {
                                // Other primaries are cleared by model reference, excluding the
                                // edited entry, so the flag that was just set is not switched off
                                // again.
                                foreach (AddressViewModel _AddressViewModel in GetPrimaryAddresses().Where(o => !ReferenceEquals(o.Model, _SelectedAddress.Model)))
                                {
                                    _AddressViewModel.IsPrimary = false;
                                }
                            }
                            // The view model's own state is refreshed after its model was written
                            // directly, so bound views see the new values.
                            _SelectedAddress.RefreshPropertyViewModels();
                            _SelectedAddress.NotifyAllPropertiesChanged();
                        }
                    }
                    _ViewModel.ActiveAddress = null;
                }
            }
            catch (FacadeException ex)
            {
                this.ShowMessageBox(OwnerWindow, CustomMessage.Get(ex), GetFormText(), MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            catch (Exception ex)
            {
                this.ShowMessageBox(OwnerWindow, CustomMessage.Get(ex, ErrorType.Client), GetFormText(), MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }
        private bool CanDoEditAddressCommand()
        {
            return HasActiveTester && SelectedAddress != null;
        }
        /// <summary>
        /// Asks for confirmation using Address1 as the item text; any answer other than Yes leaves
        /// everything as it was.
        /// </summary>
        private void DoDeleteAddressCommand()
        {
            if (!CanDoDeleteAddressCommand()) return;
            AddressViewModel _SelectedAddress = SelectedAddress;
            string _msg = CustomMessage.Get(ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.ExpCONDeleteMessage), new string[] { _SelectedAddress.Address1 });
            if (this.ShowMessageBox(OwnerWindow, _msg, this.FormText, MessageBoxButton.YesNo, MessageBoxImage.Exclamation) != MessageBoxResult.Yes) return;
            // The primary flag is read before removal. Removing the entry fires
            // ActiveTesterAddresses_CollectionChanged, which queues it for deletion if it has a
            // stored ID.
            bool _IsPrimary = _SelectedAddress.IsPrimary;
            this.ActiveTester.Person.Addresses.Remove(_SelectedAddress);
            // If the primary entry was removed, the first remaining entry takes over. For example,
            // deleting primary A from [A, B] makes B primary and selects it; deleting the last
            // entry sets the selection to null.
            if (_IsPrimary && this.ActiveTester.Person.Addresses.Count > 0)
            {
                this.ActiveTester.Person.Addresses.FirstOrDefault().IsPrimary = true;
            }
            this.SelectedAddress = this.ActiveTester.Person.Addresses.FirstOrDefault();
        }
        private bool CanDoDeleteAddressCommand()
        {
            return HasActiveTester && SelectedAddress != null;
        }
        /// <summary>
        /// Same flow as DoAddAddressCommand, for phones: the first phone starts as primary with the
        /// lock on, and accepted results replace the existing primary.
        /// </summary>
        private void DoAddPhoneCommand()
        {
            if (!CanDoAddPhoneCommand()) return;
            try
            {
                Phone _Phone = new Phone();
                if (this.ActiveTester.Person.Phones.Count == 0) _Phone.IsPrimary = true;
                PhoneViewModel _ActivePhone = new PhoneViewModel(_Phone);
                using (EditPhoneViewModel _ViewModel = new EditPhoneViewModel())
                {
                    _ViewModel.ActivePhone = _ActivePhone;
                    _ViewModel.LockIsPrimary = _Phone.IsPrimary;
                    using (EditPhoneWindow _Window = new EditPhoneWindow())
                    {
                        _Window.ViewModel = _ViewModel;
                        _Window.Owner = OwnerWindow;
                        _Window.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                        if (_Window.ShowDialog() ?? false)
                        {
                            // A separate Phone filled by CopyToEx is added, not the instance the
                            // dialog was bound to.
                            Phone _ClientPersonPhone = new Phone();
                            _Phone.CopyToEx(_ClientPersonPhone);
                            if (_ClientPersonPhone.IsPrimary)
                            {
                                foreach (PhoneViewModel _PhoneViewModel in GetPrimaryPhones())
                                {
                                    _PhoneViewModel.IsPrimary = false;
                                }
                            }
                            this.ActiveTester.Person.Phones.Add(new PhoneViewModel(_ClientPersonPhone));
                        }
                    }
                    // Unbinds the phone from the dialog view model before it is disposed.
                    _ViewModel.ActivePhone = null;
                }
            }
            catch (FacadeException ex)
            {
                this.ShowMessageBox(OwnerWindow, CustomMessage.Get(ex), GetFormText(), MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            catch (Exception ex)
            {
                this.ShowMessageBox(OwnerWindow, CustomMessage.Get(ex, ErrorType.Client), GetFormText(), MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }
        private bool CanDoAddPhoneCommand()
        {
            return HasActiveTester;
        }
        /// <summary>
        /// Same flow as DoEditAddressCommand, for phones: the dialog works on a copy, and the
        /// selected model is updated only when the dialog returns true.
        /// </summary>
        private void DoEditPhoneCommand()
        {
            if (!CanDoEditPhoneCommand()) return;
            try
            {
                PhoneViewModel _SelectedPhone = SelectedPhone; //Create closure.
                Phone _Phone = new Phone();
                _SelectedPhone.Model.CopyTo(_Phone);
                PhoneViewModel _ActivePhone = new PhoneViewModel(_Phone);
                using (EditPhoneViewModel _ViewModel = new EditPhoneViewModel())
                {
                    _ViewModel.ActivePhone = _ActivePhone;
                    _ViewModel.LockIsPrimary = _Phone.IsPrimary;
                    using (EditPhoneWindow _Window = new EditPhoneWindow())
                    {
                        _Window.ViewModel = _ViewModel;
                        _Window.Owner = OwnerWindow;
                        _Window.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                        if (_Window.ShowDialog() ?? false)
                        {
                            _Phone.CopyToEx(_SelectedPhone.Model);
                            if (_Phone.IsPrimary)
                            {
                                // Excludes the edited phone by model reference, so only the other
                                // phones lose their primary flag.
                                foreach (PhoneViewModel _PhoneViewModel in GetPrimaryPhones().Where(o => !ReferenceEquals(o.Model, _SelectedPhone.Model)))
                                {
                                    _PhoneViewModel.IsPrimary = false;
                                }
                            }
                            // Refresh and notify after the direct model write, so the phone row
                            // shows the edited values.
                            _SelectedPhone.RefreshPropertyViewModels();
                            _SelectedPhone.NotifyAllPropertiesChanged();
                        }
                    }
                    _ViewModel.ActivePhone = null;
                }
            }
            catch (FacadeException ex)
            {
                this.ShowMessageBox(OwnerWindow, CustomMessage.Get(ex), GetFormText(), MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            catch (Exception ex)
            {
                this.ShowMessageBox(OwnerWindow, CustomMessage.Get(ex, ErrorType.Client), GetFormText(), MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }
        private bool CanDoEditPhoneCommand()
        {
            return HasActiveTester && SelectedPhone != null;
        }
        /// <summary>
        /// Confirms using PhoneNo, then removes the phone; the collection handler queues it if
        /// PhoneID &gt; 0, and primary moves to the first remaining phone.
        /// </summary>
        private void DoDeletePhoneCommand()
        {
            if (!CanDoDeletePhoneCommand()) return;
            PhoneViewModel _SelectedPhone = SelectedPhone;
            string _msg = CustomMessage.Get(ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.ExpCONDeleteMessage), new string[] { _SelectedPhone.PhoneNo });
            if (this.ShowMessageBox(OwnerWindow, _msg, this.FormText, MessageBoxButton.YesNo, MessageBoxImage.Exclamation) != MessageBoxResult.Yes) return;
            bool _IsPrimary = _SelectedPhone.IsPrimary;
            this.ActiveTester.Person.Phones.Remove(_SelectedPhone);
            if (_IsPrimary && this.ActiveTester.Person.Phones.Count > 0)
            {
                this.ActiveTester.Person.Phones.FirstOrDefault().IsPrimary = true;
            }
            this.SelectedPhone = this.ActiveTester.Person.Phones.FirstOrDefault();
        }
        private bool CanDoDeletePhoneCommand()
        {
            return HasActiveTester && SelectedPhone != null;
        }
        /// <summary>
        /// Same flow as DoAddAddressCommand, for emails; IsPrimary starts true only when the person
        /// has no emails yet.
        /// </summary>
        private void DoAddEmailCommand()
        {
            if (!CanDoAddEmailCommand()) return;
            try
            {
                Email _Email = new Email();
                if (this.ActiveTester.Person.Emails.Count == 0) _Email.IsPrimary = true;
                EmailViewModel _ActiveEmail = new EmailViewModel(_Email);
                using (EditEmailViewModel _ViewModel = new EditEmailViewModel())
                {
                    _ViewModel.ActiveEmail = _ActiveEmail;
                    _ViewModel.LockIsPrimary = _Email.IsPrimary;
                    using (EditEmailWindow _Window = new EditEmailWindow())
                    {
                        _Window.ViewModel = _ViewModel;
                        _Window.Owner = OwnerWindow;
                        _Window.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                        if (_Window.ShowDialog() ?? false)
                        {
                            // The accepted email is passed through CopyToEx into a separate Email
                            // before it is added to the collection.
                            Email _ClientPersonEmail = new Email();
                            _Email.CopyToEx(_ClientPersonEmail);
                            if (_ClientPersonEmail.IsPrimary)
                            {
                                foreach (EmailViewModel _EmailViewModel in GetPrimaryEmails())
                                {
                                    _EmailViewModel.IsPrimary = false;
                                }
                            }
                            this.ActiveTester.Person.Emails.Add(new EmailViewModel(_ClientPersonEmail));
                        }
                    }
                    _ViewModel.ActiveEmail = null;
                }
            }
            catch (FacadeException ex)
            {
                this.ShowMessageBox(OwnerWindow, CustomMessage.Get(ex), GetFormText(), MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            catch (Exception ex)
            {
                this.ShowMessageBox(OwnerWindow, CustomMessage.Get(ex, ErrorType.Client), GetFormText(), MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }
        private bool CanDoAddEmailCommand()
        {
            return HasActiveTester;
        }
        /// <summary>
        /// Same flow as DoEditAddressCommand, for emails: cancelling leaves the selected email
        /// untouched.
        /// </summary>
        private void DoEditEmailCommand()
        {
            if (!CanDoEditEmailCommand()) return;
            try
            {
                EmailViewModel _SelectedEmail = SelectedEmail; //Create closure.
                Email _Email = new Email();
                _SelectedEmail.Model.CopyTo(_Email);
                EmailViewModel _ActiveEmail = new EmailViewModel(_Email);
                using (EditEmailViewModel _ViewModel = new EditEmailViewModel())
                {
                    _ViewModel.ActiveEmail = _ActiveEmail;
                    _ViewModel.LockIsPrimary = _Email.IsPrimary;
                    using (EditEmailWindow _Window = new EditEmailWindow())
                    {
                        _Window.ViewModel = _ViewModel;
                        _Window.Owner = OwnerWindow;
                        _Window.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                        if (_Window.ShowDialog() ?? false)
                        {
                            _Email.CopyToEx(_SelectedEmail.Model);
                            if (_Email.IsPrimary)
                            {
                                // Clears primary on every other email, matched by model reference,
                                // once the edited one is primary.
                                foreach (EmailViewModel _EmailViewModel in GetPrimaryEmails().Where(o=>!ReferenceEquals(o.Model, _SelectedEmail.Model)))
                                {
                                    _EmailViewModel.IsPrimary = false;
                                }
                            }
                            _SelectedEmail.RefreshPropertyViewModels();
                            _SelectedEmail.NotifyAllPropertiesChanged();
                        }
                    }
                    _ViewModel.ActiveEmail = null;
                }
            }
            catch (FacadeException ex)
            {
                this.ShowMessageBox(OwnerWindow, CustomMessage.Get(ex), GetFormText(), MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            catch (Exception ex)
            {
                this.ShowMessageBox(OwnerWindow, CustomMessage.Get(ex, ErrorType.Client), GetFormText(), MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }
        private bool CanDoEditEmailCommand()
        {
            return HasActiveTester && SelectedEmail != null;
        }
        /// <summary>
        /// Confirms using EmailAddress; removal is picked up by
        /// ActiveTesterEmails_CollectionChanged, and primary and selection move to the first
        /// remaining email.
        /// </summary>
        private void DoDeleteEmailCommand()
        {
            if (!CanDoDeleteEmailCommand()) return;
            EmailViewModel _SelectedEmail = SelectedEmail;
            string _msg = CustomMessage.Get(ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.ExpCONDeleteMessage), new string[] { _SelectedEmail.EmailAddress });
            if (this.ShowMessageBox(OwnerWindow, _msg, this.FormText, MessageBoxButton.YesNo, MessageBoxImage.Exclamation) != MessageBoxResult.Yes) return;
            bool _IsPrimary = _SelectedEmail.IsPrimary;
            this.ActiveTester.Person.Emails.Remove(_SelectedEmail);
            if (_IsPrimary && this.ActiveTester.Person.Emails.Count > 0)
            {
                this.ActiveTester.Person.Emails.FirstOrDefault().IsPrimary = true;
            }
            this.SelectedEmail = this.ActiveTester.Person.Emails.FirstOrDefault();
        }
        private bool CanDoDeleteEmailCommand()
        {
            return HasActiveTester && SelectedEmail != null;
        }

        /// <summary>
        /// Links the tester to a testing company picked in a chooser dialog. The first link is
        /// forced primary, and the companies already linked are handed to the dialog as
        /// FilteredTestingCompanies.
        /// </summary>
        private void DoAddTesterTestingCompanyCommand()
        {
            if (!CanDoAddTesterTestingCompanyCommand()) return;
            try
            {
                using (ChooseTestingCompanyViewModel _ViewModel = new ChooseTestingCompanyViewModel())
                {
                    _ViewModel.IsPrimary = this.ActiveTester.TesterTestingCompanies.Count == 0;
                    _ViewModel.LockIsPrimary = _ViewModel.IsPrimary;
                    _ViewModel.FilteredTestingCompanies = this.ActiveTester.TesterTestingCompanies.Select(o => o.TestingCompany.Model).ToArray();
                    using (ChooseTestingCompanyWindow _Window = new ChooseTestingCompanyWindow())
                    {
                        _Window.ViewModel = _ViewModel;
                        _Window.Owner = OwnerWindow;
                        _Window.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                        // Only an accepted dialog creates a link. The link points at
                        // ActiveTester.Model, so saving a tester that is still new fills in its ID
                        // later.
                        if (_Window.ShowDialog() ?? false)
                        {
                            TesterTestingCompany TesterTestingCompany = new TesterTestingCompany();
                            TesterTestingCompany.Tester = this.ActiveTester.Model;
                            TesterTestingCompany.TestingCompany = _ViewModel.SelectedTestingCompany.Model;
                            // If a stored link to the same TestingCompanyID was removed earlier in
                            // this session, it is taken off the deletion list and its ID and
                            // RowVersion are reused, so save sends one update for that row instead
                            // of a delete plus a new link. With several matches, the last one
                            // supplies the values.
                            TesterTestingCompany[] _TesterTestingCompanys = DeletedTesterTestingCompanies.Where(o => o.TestingCompany.TestingCompanyID == TesterTestingCompany.TestingCompany.TestingCompanyID).ToArray();
                            if (_TesterTestingCompanys.Length > 0)
                            {
                                foreach (TesterTestingCompany _TesterTestingCompany in _TesterTestingCompanys)
                                {
                                    DeletedTesterTestingCompanies.Remove(_TesterTestingCompany);
                                    TesterTestingCompany.TesterTestingCompanyID = _TesterTestingCompany.TesterTestingCompanyID;
                                    TesterTestingCompany.RowVersion = _TesterTestingCompany.RowVersion;
                                }
                            }
                            // Primary comes from the dialog choice; if it is set, every existing
                            // primary link is cleared before the new one is added.
                            TesterTestingCompany.IsPrimary = _ViewModel.IsPrimary;
                            if (TesterTestingCompany.IsPrimary)
                            {
                                foreach (TesterTestingCompanyViewModel _TesterTestingCompanyViewModel in GetPrimaryTesterTestingCompanies())
                                {
                                    _TesterTestingCompanyViewModel.IsPrimary = false;
                                }
                            }
                            this.ActiveTester.TesterTestingCompanies.Add(new TesterTestingCompanyViewModel(TesterTestingCompany));
                        }
                    }
                }
            }
            catch (FacadeException ex)
            {
                this.ShowMessageBox(OwnerWindow, CustomMessage.Get(ex), GetFormText(), MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            catch (Exception ex)
            {
                this.ShowMessageBox(OwnerWindow, CustomMessage.Get(ex, ErrorType.Client), GetFormText(), MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }
        private bool CanDoAddTesterTestingCompanyCommand()
        {
            return HasActiveTester;
        }
        /// <summary>
        /// Confirms using the company name, then removes the link;
        /// ActiveTesterTesterTestingCompanys_CollectionChanged queues it when its ID is above 0.
        /// </summary>
        private void DoDeleteTesterTestingCompanyCommand()
        {
            if (!CanDoDeleteTesterTestingCompanyCommand()) return;
            TesterTestingCompanyViewModel _SelectedTesterTestingCompany = SelectedTesterTestingCompany;
            string _msg = CustomMessage.Get(ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.ExpCONDeleteMessage), new string[] { _SelectedTesterTestingCompany.TestingCompany.TestingCompanyName });
            if (this.ShowMessageBox(OwnerWindow, _msg, this.FormText, MessageBoxButton.YesNo, MessageBoxImage.Exclamation) != MessageBoxResult.Yes) return;
            bool _IsPrimary = _SelectedTesterTestingCompany.IsPrimary;
            this.ActiveTester.TesterTestingCompanies.Remove(_SelectedTesterTestingCompany);
            // Keeps a primary link while any remain by promoting the first one, then selects that
            // first link, or null if none are left.
            if (_IsPrimary && this.ActiveTester.TesterTestingCompanies.Count > 0)
            {
                this.ActiveTester.TesterTestingCompanies.FirstOrDefault().IsPrimary = true;
            }
            this.SelectedTesterTestingCompany = this.ActiveTester.TesterTestingCompanies.FirstOrDefault();
        }
        private bool CanDoDeleteTesterTestingCompanyCommand()
        {
            return HasActiveTester && SelectedTesterTestingCompany != null;
        }

        #endregion Commands

        #region Helper Methods

        /// <summary>
        /// Starts a clean session for the incoming tester: pending deletions from any earlier
        /// tester are dropped, removal tracking is hooked to all four collections, and each
        /// selection goes to the first entry, or null when a list is empty.
        /// </summary>
        private void AttachTester(TesterViewModel Tester)
        {
            if (Tester == null) return;
            DeletedAddresses.Clear();
            DeletedPhones.Clear();
            DeletedEmails.Clear();
            DeletedTesterTestingCompanies.Clear();
            Tester.Person.Addresses.CollectionChanged += ActiveTesterAddresses_CollectionChanged;
            Tester.Person.Phones.CollectionChanged += ActiveTesterPhones_CollectionChanged;
            Tester.Person.Emails.CollectionChanged += ActiveTesterEmails_CollectionChanged;
            Tester.TesterTestingCompanies.CollectionChanged += ActiveTesterTesterTestingCompanys_CollectionChanged;
            this.SelectedAddress = Tester.Person.Addresses.FirstOrDefault();
            this.SelectedPhone = Tester.Person.Phones.FirstOrDefault();
            this.SelectedEmail = Tester.Person.Emails.FirstOrDefault();
            this.SelectedTesterTestingCompany = Tester.TesterTestingCompanies.FirstOrDefault();
        }
        /// <summary>
        /// Undoes AttachTester in reverse order. Selections are cleared first, handlers are
        /// unhooked so the old collections can no longer add to the lists, and the lists are then
        /// emptied, so unsaved removals are discarded.
        /// </summary>
        private void DetachTester(TesterViewModel Tester)
        {
            if (Tester == null) return;
            this.SelectedAddress = null;
            this.SelectedPhone = null;
            this.SelectedEmail = null;
            this.SelectedTesterTestingCompany = null;
            Tester.Person.Addresses.CollectionChanged -= ActiveTesterAddresses_CollectionChanged;
            Tester.Person.Phones.CollectionChanged -= ActiveTesterPhones_CollectionChanged;
            Tester.Person.Emails.CollectionChanged -= ActiveTesterEmails_CollectionChanged;
            Tester.TesterTestingCompanies.CollectionChanged -= ActiveTesterTesterTestingCompanys_CollectionChanged;
            DeletedAddresses.Clear();
            DeletedPhones.Clear();
            DeletedEmails.Clear();
            DeletedTesterTestingCompanies.Clear();
        }

        /// <summary>
        /// Title text from AccessManager for the EditTester form, in Add mode while the tester has
        /// no ID and Edit mode otherwise.
        /// </summary>
        private string GetFormText()
        {
            return AccessManager.GetFormText("EditTester", (HasActiveNewTester ? FormMode.Add : FormMode.Edit));
        }

        /// <summary>
        /// Returns an empty array when no tester is loaded; otherwise a lazy filter over the live
        /// collection, so callers see the flags as they are when they iterate.
        /// </summary>
        private IEnumerable<AddressViewModel> GetPrimaryAddresses()
        {
            if (!HasActiveTester) return new AddressViewModel[] { };
            return this.ActiveTester.Person.Addresses.Where(o => o.IsPrimary);
        }
        private IEnumerable<PhoneViewModel> GetPrimaryPhones()
        {
            if (!HasActiveTester) return new PhoneViewModel[] { };
            return this.ActiveTester.Person.Phones.Where(o => o.IsPrimary);
        }
        private IEnumerable<EmailViewModel> GetPrimaryEmails()
        {
            if (!HasActiveTester) return new EmailViewModel[] { };
            return this.ActiveTester.Person.Emails.Where(o => o.IsPrimary);
        }
        /// <summary>
        /// Same pattern as GetPrimaryAddresses, over the tester's company links.
        /// </summary>
        private IEnumerable<TesterTestingCompanyViewModel> GetPrimaryTesterTestingCompanies()
        {
            if (!HasActiveTester) return new TesterTestingCompanyViewModel[] { };
            return this.ActiveTester.TesterTestingCompanies.Where(o => o.IsPrimary);
        }
        #endregion Helper Methods

        #region Raise Events
        /// <summary>
        /// Copies the delegate to a local first, so a handler unsubscribing between the null check
        /// and the call cannot cause a null reference.
        /// </summary>
        protected void RaiseRequestClose(bool DialogResult)
        {
            var _RequestClose = RequestClose;
            if (_RequestClose != null) _RequestClose(this, new RequestCloseEventArgs(DialogResult));
        }
        #endregion Raise Events
        #endregion Private Methods
        #endregion Methods
    }
}
