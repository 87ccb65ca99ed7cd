/*
 * Backs the stock-certificate tab of a location editor. It loads the company's stock classes and
 * proxy vote options, fetches the active certificates for the chosen location, and exposes the
 * current certificate with a set of enable flags for the bound view. PrePopulate fills the lookup
 * lists, Populate loads certificates and makes the first one active, Reset swaps in a blank
 * certificate, and Save writes the current one through the remote ILocation service and then
 * reloads. Counters mark these bulk updates so that property setters skip side effects such as
 * state-change events or stamping proxy dates.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Input;
using NORDABEX.UMS.Client.Common.Forms;
using NORDABEX.UMS.Client.Common.Forms.Location;
using NORDABEX.UMS.Client.Common.Forms.Location.StockModule;
using NORDABEX.UMS.Client.Common.Utils;
using NORDABEX.UMS.Client.Reports;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using NORDABEX.UMS.Client.ViewModels.Company;
using NORDABEX.UMS.Client.ViewModels.Locations;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Reports;
using CustomMessageBox = NORDABEX.UMS.Client.Common.CustomMessage;
using NORDABEX.UMS.Client.ViewModels.Customers;
using FormMode = NORDABEX.UMS.FWK.UI.FormMode;
using NordabexForms = NORDABEX.UMS.FWK.UI.NordabexForms;

namespace NORDABEX.UMS.Client.Common.ViewModels.Location
{
    /// <summary>
    /// Keeps one location's stock certificates in memory and turns the user's permission levels and
    /// the certificate's proxy dates into enable flags and command checks.
    /// </summary>
    public class EditLocationStocksViewModel : FormViewModelBase
    {
        // permissions
        private AccessPermission StockClassPermissionLevel;
        /// <summary>
        /// Each permission field is assigned only in the constructor, so a change in rights takes
        /// effect only in a new instance. The code compares levels with &lt;= and &gt;=, so it
        /// relies on AccessPermission values being ordered from View upward. This one gates
        /// IsFormEnabled and the new, reassign and change-number commands.
        /// </summary>
        private AccessPermission StockCertificatePermissionLevel;
        /// <summary>
        /// Read only by CanDoReassignCertificateCommand, where it is combined with
        /// StockCertificatePermissionLevel.
        /// </summary>
        private AccessPermission ReassignCertificatePermissionLevel;
        /// <summary>
        /// Read only by CanDoChangeCertificateNoCommand, where it is combined with
        /// StockCertificatePermissionLevel.
        /// </summary>
        private AccessPermission ChangeCertificateNoPermissionLevel;
        /// <summary>
        /// Drives the proxy fields. At View or below the proxy received box is disabled. At
        /// EnabledWithMessage the date received and vote fields stay editable only while they are
        /// still empty. At EnabledWithoutMessage or above they stay editable.
        /// </summary>
        private AccessPermission EnterProxyVotesPermissionLevel;

       // ActiveStockCertificate
        [NordabexIsTruePropertyAttribute("CanViewAnotherCertificate", "My validation message")]
        public StockCertificateViewModel ActiveStockCertificate
        {
            get
            {
                return _ActiveStockCertificate;
            }
            set
            {
                // The handler is detached from the old certificate before the assignment and
                // attached to the new one, so only the current certificate's HasChanges
                // notifications reach this view model. CanViewAnotherCertificate is raised on
                // every assignment, even when the value is unchanged.
                if (_ActiveStockCertificate != null)
                {
                    _ActiveStockCertificate.PropertyChanged -= ActiveStockCertificate_PropertyChanged;
                }
                if (_ActiveStockCertificate != value)
                {
                   _ActiveStockCertificate = value;
                    OnPropertyChanged(() => ActiveStockCertificate);
                }
                OnPropertyChanged(() => CanViewAnotherCertificate);
                if (_ActiveStockCertificate != null)
                {
                    _ActiveStockCertificate.PropertyChanged += ActiveStockCertificate_PropertyChanged;
                }
            }
        }
        private StockCertificateViewModel _ActiveStockCertificate;

        /// <summary>
        /// Populate, Clear and the company change handler replace this collection as a whole. The
        /// setter raises HasMultipleCertificates because that flag is derived from Count. Adding
        /// items to the existing collection does not go through this setter.
        /// </summary>
        public ModelCollection<StockCertificateViewModel> ActiveStockCertificates
        {
            get
            {
                return _ActiveStockCertificates;
            }
            set
            {
                if (_ActiveStockCertificates != value)
                {
                    _ActiveStockCertificates = value;
                    OnPropertyChanged("ActiveStockCertificates");
                    OnPropertyChanged("HasMultipleCertificates");
                }
            }
        }
        private ModelCollection<StockCertificateViewModel> _ActiveStockCertificates;

        /// <summary>
        /// True only when there are two or more certificates. For example, a location with one
        /// certificate gives false.
        /// </summary>
        public bool HasMultipleCertificates
        {
            get
            {
                return ActiveStockCertificates != null && ActiveStockCertificates.Count > 1;
            }
        }

        /// <summary>
        /// This is the property named by the validation attribute on ActiveStockCertificate.
        /// </summary>
        public bool CanViewAnotherCertificate
        {
            get
            {
                // With zero or one certificate there is nothing else to switch to, so it returns
                // true. With several, switching is blocked while the current certificate has
                // unsaved changes.
                if (!HasMultipleCertificates)
                {
                    return true;
                }
                return !ActiveStockCertificate.HasChanges;
            }
        }
        // ActiveCustomer
        public CustomerViewModel ActiveCustomer
        {
            get
            {
                return _ActiveCustomer;
            }
            set
            {
                if (value != _ActiveCustomer)
                {
                    _ActiveCustomer = value;
                    OnPropertyChanged(() => ActiveCustomer);
                    OnPropertyChanged(() => ActiveCustomerID);
                    OnPropertyChanged(() => HasActiveLocation);
                }
            }
        }
        private CustomerViewModel _ActiveCustomer;
        /// <summary>
        /// Returns 0 when no customer is set.
        /// </summary>
        public int ActiveCustomerID
        {
            get
            {
                return ActiveCustomer != null ? ActiveCustomer.CustomerID : 0;
            }
        }

        // ActiveLocation
        public LocationViewModel ActiveLocation
        {
            get
            {
                return _ActiveLocation;
            }
            set
            {
                // Raises the three derived properties so that bindings to the ID, the number and
                // HasActiveLocation refresh together. Setting the location does not load its
                // certificates; Populate has to be called afterwards.
                if (_ActiveLocation != value)
                {
                    _ActiveLocation = value;
                    OnPropertyChanged(() => ActiveLocation);
                    OnPropertyChanged(() => ActiveLocationID);
                    OnPropertyChanged(() => ActiveLocationNo);
                    OnPropertyChanged(() => HasActiveLocation);
                }
            }
        }
        private LocationViewModel _ActiveLocation;
        /// <summary>
        /// 0 means no location. Populate passes this value to GetActiveStockCertificates, and Save
        /// stamps it onto new certificates.
        /// </summary>
        public int ActiveLocationID
        {
            get
            {
                return ActiveLocation != null ? ActiveLocation.LocationID : 0;
            }
        }
        public string ActiveLocationNo
        {
            get
            {
                return ActiveLocation != null ? ActiveLocation.LocationNo : null;
            }
        }
        public bool HasActiveLocation
        {
            // An ID of 0 or less counts as no location. This forces the IsCertificateNoEnabled,
            // IsFormEnabled and IsToolBarEnabled setters to store false, makes IsDateMailedEnabled
            // false, and lets GetIsValid pass without checks.
            get { return ActiveLocationID > 0; }
        }
        
        // Property - IsPrePopulating
        public bool IsPrePopulating
        {
            get
            {
                // A counter is used instead of a bool so that overlapping runs stay flagged until
                // the last one ends. For example, two true sets followed by one false leave the
                // count at 1, and the property still reads true. Every true must be paired with a
                // false, which PrePopulate does in a finally block.
                return _IsPrePopulating > 0;
            }
            private set
            {
                if (value)
                {
                    // Interlocked keeps the increment and decrement atomic if the setter is
                    // reached from more than one thread.
                    System.Threading.Interlocked.Increment(ref _IsPrePopulating);
                }
                else
                {
                    System.Threading.Interlocked.Decrement(ref _IsPrePopulating);
                }
                OnPropertyChanged(() => IsPrePopulating);
            }
        }
        /// <summary>
        /// Serializes PrePopulate calls. C# locks allow re-entry on the same thread, and the
        /// counter stays correct when that happens.
        /// </summary>
        private readonly object PrePopulateLock = new object();
        private int _IsPrePopulating;


        // Property - IsPopulating
        public bool IsPopulating
        {
            get
            {
                // Works like IsPrePopulating, but the setter is public, so other callers can raise
                // the count too and must balance each true with a false.
                return _IsPopulating > 0;
            }
            set
            {
                if (value)
                {
                    System.Threading.Interlocked.Increment(ref _IsPopulating);
                }
                else
                {
                    System.Threading.Interlocked.Decrement(ref _IsPopulating);
                }
                OnPropertyChanged(() => IsPopulating);
            }
        }
        /// <summary>
        /// Held for the body of Populate. When no certificates exist, Reset runs inside it and
        /// takes RestLock, so RestLock is then nested inside PopulateLock. Save calls Populate from
        /// outside any lock.
        /// </summary>
        private readonly object PopulateLock = new object();
        private int _IsPopulating;

       

        //Property - IsResetting
        private readonly object RestLock = new object();
        /// <summary>
        /// Raised for the duration of Reset. While it is set, the setters of SelectedStockClass,
        /// SelectedProxyVote and IsProxyReceivedChecked skip their side effects, so applying
        /// defaults does not look like a user edit.
        /// </summary>
        public bool IsResetting
        {
            get
            {
                return _IsResetting > 0;
            }
            set
            {
                if (value)
                {
                    System.Threading.Interlocked.Increment(ref _IsResetting);
                }
                else
                {
                    System.Threading.Interlocked.Decrement(ref _IsResetting);
                }
                OnPropertyChanged(() => IsResetting);
            }
        }
        private int _IsResetting;

        //Property - StockClasses
        private ObservableCollection<IncludeStockClassViewModel> _StockClasses;
        /// <summary>
        /// Created once in the constructor and refilled in place by PrePopulate. The reference
        /// never changes, so bindings to the collection stay attached.
        /// </summary>
        public ObservableCollection<IncludeStockClassViewModel> StockClasses
        {
            get
            {
                return _StockClasses;
            }
        }

        // Property - SelectedStockClass
        [NordabexRequiredAttribute(NORDABEX.UMS.FWK.UI.ControlEnumerations.ClientExceptionName.LocationEdit__Location__SelectStock)]
        public StockClassViewModel SelectedStockClass
        {
            get
            {
                return _SelectedStockClass;
            }
            set
            {
                // Save copies this selection's StockClassID into the certificate, and GetIsValid
                // fails when the selection is null.
                if (_SelectedStockClass != value)
                {
                    _SelectedStockClass = value;
                    OnPropertyChanged(() => SelectedStockClass);

                    // Raises NotifyStateChange only for user selections. During populate,
                    // prepopulate or reset it stays quiet, so loading data does not mark the form
                    // as changed.
                    if (!IsPopulating && !IsPrePopulating && !IsResetting)
                    {
                        RaiseNotifyStateChange();
                    }
                }
            }
        }
        private StockClassViewModel _SelectedStockClass;


        //Property - ProxyVoteOptions
        private ObservableCollection<ProxyVoteViewModel> _ProxyVoteOptions;
        /// <summary>
        /// Like StockClasses, created once and refilled by PrePopulate. Selections are found by
        /// matching ProxyVoteID against the active certificate.
        /// </summary>
        public ObservableCollection<ProxyVoteViewModel> ProxyVoteOptions
        {
            get
            {
                return _ProxyVoteOptions;
            }
        }

        // Property - SelectedProxyVote
        public ProxyVoteViewModel SelectedProxyVote
        {
            get
            {
                return _SelectedProxyVote;
            }
            set
            {
                if (_SelectedProxyVote != value)
                {
                    _SelectedProxyVote = value;
                    OnPropertyChanged(() => SelectedProxyVote);

                    // Same quiet-during-bulk-update rule as SelectedStockClass. Save copies this
                    // selection's ID into the certificate only when it is not null.
                    if (!IsPopulating && !IsPrePopulating && !IsResetting)
                    {
                        RaiseNotifyStateChange();
                    }
                }
            }
        }
        private ProxyVoteViewModel _SelectedProxyVote;

        // Property - IsCertificateNoEnabled
        public bool IsCertificateNoEnabled
        {
            get
            {
                return _IsCertificateNoEnabled;
            }
            set
            {
                // Without an active location the flag is forced to false, and a notification is
                // raised even if it was already false. Otherwise only a real change is stored and
                // raised.
                if (!HasActiveLocation)
                {
                    _IsCertificateNoEnabled = false;
                    OnPropertyChanged(() => IsCertificateNoEnabled);
                }
                else if (_IsCertificateNoEnabled != value)
                {
                    _IsCertificateNoEnabled = value;
                    OnPropertyChanged(() => IsCertificateNoEnabled);
                }
            }
        }
        private bool _IsCertificateNoEnabled;

        // Property - IsEditing
        public bool IsEditing
        {
            get
            {
                return _IsEditing;
            }
            set
            {
                // The view sets this while a field is being edited. Save asks for the edit to end
                // and gives up if this is still true afterwards, which the code treats as a
                // cancelled edit.
                if (_IsEditing != value)
                {
                    _IsEditing = value;
                    OnPropertyChanged(() => IsEditing);
                }
            }
        }
        private bool _IsEditing;


        // Property - IsFormEnabled
        public bool IsFormEnabled
        {
            get
            {
                return _IsFormEnabled;
            }
            set
            {
                // Three outcomes. No location, or certificate permission at View or below, forces
                // false; otherwise the requested value is kept. Every branch also raises the proxy
                // vote, date received and proxy received flags: IsProxyReceivedEnabled's getter
                // ANDs with this flag, and the other two setters read it. For example, a View-only
                // user setting true still gets false.
                if (!HasActiveLocation)
                {
                    _IsFormEnabled = false;
                    OnPropertyChanged(() => IsFormEnabled);
                    OnPropertyChanged(() => IsProxyVoteEnabled);
                    OnPropertyChanged(() => IsDateReceivedEnabled);
                    OnPropertyChanged(() => IsProxyReceivedEnabled);
                }
                else if (StockCertificatePermissionLevel <= AccessPermission.View)
                {
                    _IsFormEnabled = false;
                    OnPropertyChanged(() => IsFormEnabled);
                    OnPropertyChanged(() => IsProxyVoteEnabled);
                    OnPropertyChanged(() => IsDateReceivedEnabled);
                    OnPropertyChanged(() => IsProxyReceivedEnabled);
                }
                else if (_IsFormEnabled != value)
                {
                    _IsFormEnabled = value;
                    OnPropertyChanged(() => IsFormEnabled);
                    OnPropertyChanged(() => IsProxyVoteEnabled);
                    OnPropertyChanged(() => IsDateReceivedEnabled);
                    OnPropertyChanged(() => IsProxyReceivedEnabled);
                }
            }
        }
        private bool _IsFormEnabled;



        public bool IsDateMailedEnabled
        {
            get
            {
                // Computed, with no backing field. It is true only when a location is active and
                // the current certificate has a mailed date; DateTime.MinValue means "no date"
                // throughout this class. It gates the setters of IsDateReceivedEnabled and
                // IsProxyVoteEnabled.
                return (ActiveStockCertificate != null
                        && ActiveStockCertificate.DateProxyMailed != DateTime.MinValue)
                        && HasActiveLocation;
            }
        }

        // Property - IsDateReceivedEnabled
        public bool IsDateReceivedEnabled
        {
            get
            {
                // Needs the stored flag, a ticked proxy received box, and a permission rule. At
                // EnabledWithMessage the field is open only while DateProxyReceived is still
                // MinValue, so a recorded date locks it; at EnabledWithoutMessage or above it
                // stays open. For example, EnabledWithMessage with a stored received date reads
                // false even when the flag is true.
                return (_IsDateReceivedEnabled
                      && ((EnterProxyVotesPermissionLevel == AccessPermission.EnabledWithMessage
                      && ActiveStockCertificate != null
                      && ActiveStockCertificate.DateProxyReceived == DateTime.MinValue)
                      || EnterProxyVotesPermissionLevel >= AccessPermission.EnabledWithoutMessage))
                      && IsProxyReceivedChecked;
            }
            set
            {
                // Stores false when there is no mailed date or the form is disabled, so the
                // requested value counts only once both conditions hold. Because the getter also
                // checks permissions and the received box, setting true does not guarantee reading
                // true.
                if (!IsDateMailedEnabled)
                {
                    _IsDateReceivedEnabled = false;
                    OnPropertyChanged(() => IsDateReceivedEnabled);
                }
                else if (!IsFormEnabled)
                {
                    _IsDateReceivedEnabled = false;
                    OnPropertyChanged(() => IsDateReceivedEnabled);
                }
                else if (_IsDateReceivedEnabled != value)
                {
                    _IsDateReceivedEnabled = value;
                    OnPropertyChanged(() => IsDateReceivedEnabled);
                }
            }
        }
        private bool _IsDateReceivedEnabled;

        // Property - IsProxyVoteEnabled
        public bool IsProxyVoteEnabled
        {
            get
            {
                // Same structure as IsDateReceivedEnabled, but the EnabledWithMessage case is
                // keyed on ProxyVoteID being 0. Once a vote is stored, that permission level can
                // no longer change it.
                return (_IsProxyVoteEnabled
                      && ((EnterProxyVotesPermissionLevel == AccessPermission.EnabledWithMessage
                      && ActiveStockCertificate != null
                      && ActiveStockCertificate.ProxyVoteID == 0)
                      || EnterProxyVotesPermissionLevel >= AccessPermission.EnabledWithoutMessage))
                      && IsProxyReceivedChecked;
            }
            set
            {
                // Uses the same gating as IsDateReceivedEnabled's setter: no mailed date or a
                // disabled form forces false.
                if (!IsDateMailedEnabled)
                {
                    _IsProxyVoteEnabled = false;
                    OnPropertyChanged(() => IsProxyVoteEnabled);
                }
                else if (!IsFormEnabled)
                {
                    _IsProxyVoteEnabled = false;
                    OnPropertyChanged(() => IsProxyVoteEnabled);
                }
                else if (_IsProxyVoteEnabled != value)
                {
                    _IsProxyVoteEnabled = value;
                    OnPropertyChanged(() => IsProxyVoteEnabled);
                }
            }
        }
        private bool _IsProxyVoteEnabled;

        // Property - IsToolBarEnabled
        public bool IsToolBarEnabled
        {
            get
            {
                return _IsToolBarEnabled;
            }
            set
            {
                // Also raises the three toolbar button flags, because each of their getters ANDs
                // its own flag with this one. Without a location it is forced to false and raised
                // regardless of the requested value.
                if (!HasActiveLocation)
                {
                    _IsToolBarEnabled = false;
                    OnPropertyChanged(() => IsToolBarEnabled);

                    OnPropertyChanged(() => IsReassignCertificateEnabled);
                    OnPropertyChanged(() => IsChangeCertificateNoEnabled);
                    OnPropertyChanged(() => IsPrintCertificateEnabled);
                }
                else if (_IsToolBarEnabled != value)
                {
                    _IsToolBarEnabled = value;
                    OnPropertyChanged(() => IsToolBarEnabled);

                    OnPropertyChanged(() => IsReassignCertificateEnabled);
                    OnPropertyChanged(() => IsChangeCertificateNoEnabled);
                    OnPropertyChanged(() => IsPrintCertificateEnabled);
                }
            }
        }
        private bool _IsToolBarEnabled;

        // Property - IsReassignCertificateEnabled
        public bool IsReassignCertificateEnabled
        {
            get
            {
                // For example, a stored true with the toolbar disabled reads false. The setter
                // raises only this property, and IsToolBarEnabled's setter raises it when the
                // toolbar changes.
                return _IsReassignCertificateEnabled && IsToolBarEnabled;
            }
            set
            {
                if (_IsReassignCertificateEnabled != value)
                {
                    _IsReassignCertificateEnabled = value;
                    OnPropertyChanged(() => IsReassignCertificateEnabled);
                }
            }
        }
        private bool _IsReassignCertificateEnabled;


        // Property - IsChangeCertificateNoEnabled
        public bool IsChangeCertificateNoEnabled
        {
            get
            {
                // ANDed with IsToolBarEnabled, like the other toolbar button flags.
                return _IsChangeCertificateNoEnabled && IsToolBarEnabled;
            }
            set
            {
                if (_IsChangeCertificateNoEnabled != value)
                {
                    _IsChangeCertificateNoEnabled = value;
                    OnPropertyChanged(() => IsChangeCertificateNoEnabled);
                }
            }
        }
        private bool _IsChangeCertificateNoEnabled;

        // Property - IsPrintCertificateEnabled
        public bool IsPrintCertificateEnabled
        {
            get
            {
                // ANDed with IsToolBarEnabled. This flag is separate from
                // CanDoPrintCertificateCommand, which does not read it.
                return _IsPrintCertificateEnabled && IsToolBarEnabled;
            }
            set
            {
                if (_IsPrintCertificateEnabled != value)
                {
                    _IsPrintCertificateEnabled = value;
                    OnPropertyChanged(() => IsPrintCertificateEnabled);
                }
            }
        }
        private bool _IsPrintCertificateEnabled;

        // Property - IsCurrentProxyStatusVisible
        public bool IsCurrentProxyStatusVisible
        {
            get
            {
                // Depends only on a permission fixed at construction, so it is never raised.
                return EnterProxyVotesPermissionLevel >= AccessPermission.View;
            }
        }

        // Property - IsProxyReceivedChecked
        public bool IsProxyReceivedChecked
        {
            get
            {
                return _IsProxyReceivedChecked;
            }
            set
            {
                if (_IsProxyReceivedChecked != value)
                {
                    _IsProxyReceivedChecked = value;
                    OnPropertyChanged(() => IsProxyReceivedChecked);
                    // Outside bulk updates, ticking the box writes today's date into the
                    // certificate. Unticking clears the received date, the stored vote ID and the
                    // selected vote. During Populate the flag only mirrors the loaded data, so
                    // loading does not stamp dates. ActiveStockCertificate must be set when the
                    // user toggles the box.
                    if (!IsPopulating && !IsPrePopulating && !IsResetting)
                    {
                        if (_IsProxyReceivedChecked)
                        {
                            ActiveStockCertificate.DateProxyReceived = DateTime.Today;
                        }
                        else
                        {
                            ActiveStockCertificate.DateProxyReceived = DateTime.MinValue;
                            ActiveStockCertificate.ProxyVoteID = 0;
                            SelectedProxyVote = null;
                        }
                        // Both of these getters read IsProxyReceivedChecked, so they are
                        // re-evaluated here. During bulk updates this step is skipped, and
                        // Populate calls RaiseProxyVoteStateChange instead.
                        OnPropertyChanged(() => IsDateReceivedEnabled);
                        OnPropertyChanged(() => IsProxyVoteEnabled);
                    }
                }
            }
        }
        private bool _IsProxyReceivedChecked;

        public bool IsProxyReceivedEnabled
        {
            get
            {
                // The stored value only counts while the form as a whole is enabled.
                return _IsProxyReceivedEnabled && IsFormEnabled;
            }
            set
            {
                // Checks run in order. Permission at View or below disables the box. At
                // EnabledWithMessage, a certificate with both a vote and a received date is
                // locked. A certificate without a mailed date disables it, and so does no
                // location. Only when none applies is the value stored. For example,
                // EnabledWithMessage with vote 3 and a received date gives false. A null
                // certificate skips the two certificate checks.
                if (EnterProxyVotesPermissionLevel <= AccessPermission.View)
                {
                    _IsProxyReceivedEnabled = false;
                    OnPropertyChanged(() => IsProxyReceivedEnabled);
                }
                else if (EnterProxyVotesPermissionLevel == AccessPermission.EnabledWithMessage
                    && ActiveStockCertificate != null
                    && ActiveStockCertificate.ProxyVoteID != 0
                    && ActiveStockCertificate.DateProxyReceived != DateTime.MinValue)
                {
                    _IsProxyReceivedEnabled = false;
                    OnPropertyChanged(() => IsProxyReceivedEnabled);
                }
                else if (ActiveStockCertificate != null && ActiveStockCertificate.DateProxyMailed == DateTime.MinValue)
                {
                    _IsProxyReceivedEnabled = false;
                    OnPropertyChanged(() => IsProxyReceivedEnabled);
                }
                else if (!HasActiveLocation)
                {
                    _IsProxyReceivedEnabled = false;
                    OnPropertyChanged(() => IsProxyReceivedEnabled);
                }
                else if (_IsProxyReceivedEnabled != value)
                {
                    _IsProxyReceivedEnabled = value;
                    OnPropertyChanged(() => IsProxyReceivedEnabled);
                }
            }
        }
        private bool _IsProxyReceivedEnabled;

        //Command - AddStockClassCommand
        public ICommand AddStockClassCommand
        {
            get { return _AddStockClassCommand; }
        }
        private readonly DelegateCommand _AddStockClassCommand;


        //Command - NewCertificateCommand
        public ICommand NewCertificateCommand
        {
            get { return _NewCertificateCommand; }
        }
        private readonly DelegateCommand _NewCertificateCommand;


        // Command - ReassignCertificateCommand
        public ICommand ReassignCertificateCommand
        {
            get { return _ReassignCertificateCommand; }
        }
        private readonly DelegateCommand _ReassignCertificateCommand;


        // Command - ChangeCertificateNoCommand
        public ICommand ChangeCertificateNoCommand
        {
            get { return _ChangeCertificateNoCommand; }
        }
        private readonly DelegateCommand _ChangeCertificateNoCommand;

        // Command - PrintCertificateCommand
        public ICommand PrintCertificateCommand
        {
            get { return _PrintCertificateCommand; }
        }
        private readonly DelegateCommand _PrintCertificateCommand;

        // Command - LocationStockHistoryCommand
        public ICommand LocationStockHistoryCommand
        {
            get { return _LocationStockHistoryCommand; }
        }
        private readonly DelegateCommand _LocationStockHistoryCommand;

        #region Dependancy Members
        /// <summary>
        /// Parent window for message boxes and dialogs. ShowStockCertificateReport casts it to
        /// NordabexBaseForm, so it must be that form type when printing.
        /// </summary>
        public IWin32Window Owner
        {
            get;
            set;
        }
        #endregion

        #region Report Members
        /// <summary>
        /// A single report form per view model, reused for each print.
        /// </summary>
        private NordabexReportBaseForm ReportBase = new NordabexReportBaseForm();
        #endregion

        /// <summary>
        /// On a company switch the certificate list is emptied, the lookups are reloaded for the
        /// new company ID, and the form is reset to a disabled blank certificate with the toolbar
        /// enabled. The active location is not cleared and Populate is not called here.
        /// </summary>
        private void CompanyOptions_CompanyIDChanged(object sender, EventArgs e)
        {
            ActiveStockCertificates = new ModelCollection<StockCertificateViewModel>();
            PrePopulate();
            Reset(false);
            IsToolBarEnabled = true;
        }
        // Constructor
        public EditLocationStocksViewModel()
        {
            // Get the user's security permissions
            StockClassPermissionLevel = (AccessPermission)AccessManager.GetPermission(UMSActivity.StockManagement_StockClasses);
            StockCertificatePermissionLevel = (AccessPermission)AccessManager.GetPermission(UMSActivity.StockManagement_StockCertificates);
            ReassignCertificatePermissionLevel = (AccessPermission)AccessManager.GetPermission(UMSActivity.StockManagement_ReassignCertificates);
            ChangeCertificateNoPermissionLevel = (AccessPermission)AccessManager.GetPermission(UMSActivity.StockManagement_ChangeCertificateNos);
            EnterProxyVotesPermissionLevel = (AccessPermission)AccessManager.GetPermission(UMSActivity.StockManagement_EnterProxyVotes);

            // initialize properties
            _StockClasses = new ObservableCollection<IncludeStockClassViewModel>();
            _ProxyVoteOptions = new ObservableCollection<ProxyVoteViewModel>();
            _IsCertificateNoEnabled = false;

            // Reset(false) below overrides the form flags straight away. The toolbar button flags
            // start false until Populate finds certificates.
            _IsFormEnabled = true;
            _IsToolBarEnabled = true;
            _IsProxyVoteEnabled = true;
            _IsDateReceivedEnabled = true;
            _IsReassignCertificateEnabled = false;
            _IsChangeCertificateNoEnabled = false;
            _IsPrintCertificateEnabled = false;
            _IsProxyReceivedChecked = false;
            _IsProxyReceivedEnabled = false;

            // Setup Delegate Commands
            this._AddStockClassCommand = new DelegateCommand(this.DoAddStockClassCommand, this.CanDoAddStockClassCommand);
            // Each command pairs its Do method with its CanDo check. The commands are built here
            // once and never replaced.
            this._NewCertificateCommand = new DelegateCommand(this.DoNewCertificateCommand, this.CanDoNewCertificateCommand);
            this._ReassignCertificateCommand = new DelegateCommand(this.DoReassignCertificateCommand, this.CanDoReassignCertificateCommand);
            this._ChangeCertificateNoCommand = new DelegateCommand(this.DoChangeCertificateNoCommand, this.CanDoChangeCertificateNoCommand);
            this._PrintCertificateCommand = new DelegateCommand(this.DoPrintCertificateCommand, this.CanDoPrintCertificateCommand);
            this._LocationStockHistoryCommand = new DelegateCommand(this.DoLocationStockHistoryCommand, this.CanDoLocationStockHistoryCommand);

            // Order matters. The collections must exist before PrePopulate fills the lookups, and
            // Reset then picks the first stock class and creates a blank certificate. The company
            // change handler is attached last and removed in OnDispose.
            ActiveStockCertificates = new ModelCollection<StockCertificateViewModel>();
            PrePopulate();
            Reset(false);
            CompanyOptions.CompanyIDChanged += CompanyOptions_CompanyIDChanged;
        }

        private void ActiveStockCertificate_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only HasChanges is forwarded. It raises NotifyStateChange so the view can update its
            // saved state, and it re-evaluates CanViewAnotherCertificate so switching is blocked
            // while edits are pending.
            if (e.PropertyName == "HasChanges")
            {
                RaiseNotifyStateChange();
                OnPropertyChanged("CanViewAnotherCertificate");
            }
        }

        // Reset - Reset the form to a default state for adding a new Stock Certificate record.
        public void Reset(bool isFormEnabled)
        {
            // RestLock serializes resets. IsResetting is raised first and lowered in finally, so
            // an exception still leaves the counter balanced.
            lock (RestLock)
            {
                IsResetting = true;

                try
                {
                    // The DeferUpdate scope ends before IsResetting is lowered in finally.
                    using (DeferUpdate())
                    {
                        // toolbar
                        IsCertificateNoEnabled = isFormEnabled;

                        // controls
                        IsFormEnabled = isFormEnabled;
                        // A new empty certificate, dated today with zero stocks, replaces any
                        // current one. The certificate list is left untouched, so a new
                        // certificate appears in ActiveStockCertificates only after it is saved
                        // and reloaded.
                        if (ActiveStockCertificate == null)
                        {
                            ActiveStockCertificate = new StockCertificateViewModel(new StockCertificateModel());
                            using (ActiveStockCertificate.DeferUpdate())
                            {
                                ActiveStockCertificate.DateIssued = DateTime.Today;
                                ActiveStockCertificate.NumberOfStocks = 0;
                            }
                        }
                        else
                        {
                            // For an existing certificate, validation is switched off on both the
                            // outgoing and the new instance while defaults are written. It is then
                            // turned back on for the new one, so blank required fields do not show
                            // errors immediately.
                            ActiveStockCertificate.IsDataAnnotationValidationEnabled = false;
                            using (ActiveStockCertificate.DeferUpdate())
                            {
                                ActiveStockCertificate = new StockCertificateViewModel(new StockCertificateModel()) { IsDataAnnotationValidationEnabled = false };
                                using (ActiveStockCertificate.DeferUpdate())
                                {
                                    ActiveStockCertificate.DateIssued = DateTime.Today;
                                    ActiveStockCertificate.NumberOfStocks = 0;
                                }
                                ActiveStockCertificate.IsDataAnnotationValidationEnabled = true;
                            }

                        }
                        SelectedProxyVote = null;
                        // Defaults to the first stock class. The result is null when the company
                        // has none, which later makes GetIsValid fail.
                        SelectedStockClass = StockClasses.FirstOrDefault();

                        // fields
                        IsProxyVoteEnabled = isFormEnabled;
                        // These setters apply their own gating on location, mailed date, form
                        // state and permissions. Passing true does not guarantee that the flags
                        // read true.
                        IsDateReceivedEnabled = isFormEnabled;
                        IsProxyReceivedEnabled = isFormEnabled;
                        // The certificate number is required only when the reset is for entering a
                        // new certificate, as DoNewCertificateCommand does with Reset(true).
                        ActiveStockCertificate.CertificateNumberIsRequired = isFormEnabled;
                    }
                }
                catch (FacadeException ex)
                {
                    // Errors are shown rather than rethrown, so callers continue after a failed
                    // reset.
                    this.ShowMessageBox(ex);
                }
                catch (Exception ex)
                {
                    this.ShowMessageBox(ex);
                }
                finally
                {
                    IsResetting = false;
                }
            }
        }

        public void PrePopulate()
        {
            lock (PrePopulateLock)
            {
                IsPrePopulating = true;
                try
                {
                    // Both lists are cleared first, so a failed remote call leaves them empty or
                    // partly filled. SelectedStockClass and SelectedProxyVote keep their old
                    // objects until something reassigns them.
                    StockClasses.Clear();
                    ProxyVoteOptions.Clear();
                    // Stock classes come from the ICompany service and proxy options from
                    // ILocation, both for the current AccessManager.CompanyID.
                    foreach (StockClassModel StockClassObj in RemoteObjects.Invoke((ICompany objCompany) => objCompany.GetCompanyStockClasses(AccessManager.CompanyID)))
                    {
                        IncludeStockClassViewModel model = new IncludeStockClassViewModel(StockClassObj);
                        StockClasses.Add(model);
                    }

                    foreach (ProxyVoteModel ProxyVoteObj in RemoteObjects.Invoke((ILocation objLocation) => objLocation.GetLocationProxyVoteOptions(AccessManager.CompanyID)))
                    {
                        ProxyVoteViewModel model = new ProxyVoteViewModel(ProxyVoteObj);
                        ProxyVoteOptions.Add(model);
                    }
                }
                catch (FacadeException ex)
                {
                    this.ShowMessageBox(ex);
                }
                catch (Exception ex)
                {
                    this.ShowMessageBox(ex);
                }
                finally
                {
                    IsPrePopulating = false;
                }
            }
        }

        // Populate
        // Responsible for populating form controls (tab pages in this case) from the database. Typically called from OnLoad and
        // also whenever you need to refresh the data.
        public void Populate()
        {
            lock (PopulateLock)
            {
                // Change tracking is reset before the counter is raised. The wait cursor and
                // IsPopulating are restored in finally.
                this.ResetHasChanges();
                IsPopulating = true;
                this.UseWaitCursor = true;
                IsToolBarEnabled = true;
                try
                {
                    // The list is replaced with an empty one first, so bindings show nothing if
                    // the fetch fails.
                    this.ActiveStockCertificates = new ModelCollection<StockCertificateViewModel>();
                    ModelCollection<StockCertificateModel> StockCertificate = RemoteObjects.Invoke((ILocation objLocation) => objLocation.GetActiveStockCertificates(AccessManager.CompanyID, this.ActiveLocationID));
                    if (StockCertificate != null && StockCertificate.Any())
                    {
                        ModelCollection<StockCertificateViewModel> vmStockCertificates = new ModelCollection<StockCertificateViewModel>();
                        foreach (StockCertificateModel model in StockCertificate)
                        {
                            vmStockCertificates.Add(new StockCertificateViewModel(model));
                        }
                        this.ActiveStockCertificates = vmStockCertificates;

                        // For loaded certificates the number field is locked, and IsFormEnabled
                        // follows the certificate permission level. The first certificate becomes
                        // the active one.
                        IsCertificateNoEnabled = false;
                        IsFormEnabled = StockCertificatePermissionLevel >= AccessPermission.EnabledWithoutMessage;

                        ActiveStockCertificate = ActiveStockCertificates.FirstOrDefault();

                        // Selections are matched by ID, and an ID with no matching option gives a
                        // null selection.
                        SelectedProxyVote = ProxyVoteOptions.Where(o => o.ProxyVoteID == ActiveStockCertificate.ProxyVoteID).FirstOrDefault();
                        SelectedStockClass = StockClasses.Where(o => o.StockClassID == ActiveStockCertificate.StockClassID).FirstOrDefault();

                        // These request true, but each setter still applies its own location,
                        // mailed date, form and permission gates.
                        IsProxyVoteEnabled = true;
                        IsDateReceivedEnabled = true;
                        IsReassignCertificateEnabled = true;
                        IsChangeCertificateNoEnabled = true;
                        IsPrintCertificateEnabled = true;
                        IsProxyReceivedEnabled = true;
                        ActiveStockCertificate.CertificateNumberIsRequired = IsCertificateNoEnabled;
                        // The received box is ticked when either a received date or a matching
                        // vote exists. Because IsPopulating is raised, the setter does not stamp
                        // today's date or clear the vote.
                        if (ActiveStockCertificate.DateProxyReceived != DateTime.MinValue || SelectedProxyVote != null)
                        {
                            IsProxyReceivedChecked = true;
                        }
                        else
                        {
                            IsProxyReceivedChecked = false;
                        }
                        // Raised explicitly because the IsProxyReceivedChecked setter skips its
                        // notifications while populating.
                        RaiseProxyVoteStateChange();
                    }
                    else
                    {
                        // With no certificates, the form falls back to a blank, disabled
                        // certificate. Reset runs while IsPopulating is still raised, so both
                        // counters are active at once.
                        Reset(false);
                        IsReassignCertificateEnabled = false;
                        IsChangeCertificateNoEnabled = false;
                        IsPrintCertificateEnabled = false;
                        IsProxyReceivedChecked = false;
                    }
                }
                catch (FacadeException ex)
                {
                    this.ShowMessageBox(ex);
                }
                catch (Exception ex)
                {
                    this.ShowMessageBox(ex);
                }
                finally
                {
                    this.UseWaitCursor = false;
                    IsPopulating = false;
                }
            }
            // Raised after the lock is released, and raised even when loading failed.
            this.RaiseEvent(ItemsPopulated);
        }

        public bool GetStockCertificateExists(int locationID)
        {
            // Asks the service directly for the given location. It does not read or change the
            // loaded list.
            return RemoteObjects.Invoke((ILocation objLocation) => objLocation.GetStockCertificateExists(locationID));
        }

        protected override void OnDispose()
        {
            // Removes the company change handler attached in the constructor before base disposal.
            CompanyOptions.CompanyIDChanged -= CompanyOptions_CompanyIDChanged;
            base.OnDispose();
        }

        // GetIsValid
        public bool GetIsValid()
        {
            // Turns on validation for this view model and the current certificate, and ends any
            // field edit first. No location, or a certificate without changes, counts as valid.
            // Otherwise a null or empty CertificateNo, or a null stock class, fails. For example,
            // a changed certificate with CertificateNo "" returns false.
            IsValidating = true;
            IsDataAnnotationValidationEnabled = true;
            ActiveStockCertificate.IsDataAnnotationValidationEnabled = true;
            if (IsEditing)
            {
                RaiseRequestEndEdit();
            }
            if (!HasActiveLocation)
            {
                return true;
            }
            if (!ActiveStockCertificate.HasChanges)
            {
                return true;
            }
            bool blnReturn = true;
            if (ActiveStockCertificate.CertificateNo == "" || ActiveStockCertificate.CertificateNo == null)
            {
                blnReturn = false;
            }
            if (SelectedStockClass == null)
            {
                blnReturn = false;
            }
            return blnReturn;
        }

        public void Save()
        {
            // The view may refuse to end the edit. If IsEditing is still true afterwards, the save
            // is abandoned.
            if (this.IsEditing)
            {
                this.RaiseRequestEndEdit();
            }
            if (this.IsEditing)
            {
                //Canceled
                return;
            }
            if (!this.GetIsValid())
            {
                return;
            }
            // Skips the save when nothing differs: the certificate has no changes, the selected
            // vote (if any) matches the stored one, and the stock class matches or the stored ID
            // is 0. For example, an unchanged certificate with StockClassID 0 returns here even if
            // a class is now selected.
            if (!this.ActiveStockCertificate.HasChanges)
            {
                if (this.SelectedProxyVote == null || this.ActiveStockCertificate.ProxyVoteID == this.SelectedProxyVote.ProxyVoteID)
                {
                    if (this.ActiveStockCertificate.StockClassID == this.SelectedStockClass.StockClassID || this.ActiveStockCertificate.StockClassID == 0)
                    {
                        return;
                    }
                }
            }
            // From this point on, ItemsSaved is raised in finally, whether the save succeeded or
            // failed.
            this.UseWaitCursor = true;
            try
            {
                // The selections are copied into the model before the call. A null vote leaves the
                // stored ProxyVoteID unchanged.
                if (this.SelectedProxyVote != null)
                {
                    this.ActiveStockCertificate.ProxyVoteID = this.SelectedProxyVote.ProxyVoteID;
                }
                this.ActiveStockCertificate.StockClassID = this.SelectedStockClass.StockClassID;
                StockCertificateViewModel activeItem = this.ActiveStockCertificate;
                // A positive StockCertificateID marks a stored record, which is sent with 0x2.
                // Otherwise the certificate gets the current location ID and is sent with 0x1.
                // Both calls pass the company and user IDs.
                if (activeItem.StockCertificateID > 0)
                {
                    RemoteObjects.Invoke((ILocation objLocation) => objLocation.UpdateLocationStockCertificate(AccessManager.CompanyID, activeItem.Model, 0x2, AccessManager.UserIDNo));
                }
                else
                {
                    activeItem.LocationID = this.ActiveLocationID;
                    RemoteObjects.Invoke((ILocation objLocation) => objLocation.UpdateLocationStockCertificate(AccessManager.CompanyID, activeItem.Model, 0x1, AccessManager.UserIDNo));
                }
                // Reloading replaces the list and the active certificate with fresh objects built
                // from the server data.
                this.Populate();
            }
            catch (FacadeException ex)
            {
                this.ShowMessageBox(ex);
            }
            catch (Exception ex)
            {
                this.ShowMessageBox(ex);
            }
            finally
            {
                this.UseWaitCursor = false;
                this.RaiseEvent(this.ItemsSaved);
            }
        }

        // Clear - Reset the form to a default state.
        public void Clear()
        {
            // Unlike the company change handler, this does not reload the lookup lists before
            // resetting.
            ActiveStockCertificates = new ModelCollection<StockCertificateViewModel>();
            Reset(false);
            IsToolBarEnabled = true;
            this.RaiseEvent(ItemsCleared);
        }

        // RaiseRequestEndEdit - Ends any field editing that may exist.
        public void RaiseRequestEndEdit()
        {
            this.RaiseEvent(RequestEndEdit);
        }

        //RaiseNotifyStateChange
        public void RaiseNotifyStateChange()
        {
            this.RaiseEvent(NotifyStateChange);
        }

        //RaiseStockReassigned
        public void RaiseStockReassigned()
        {
            this.RaiseEvent(StockReassigned);
        }

        // RaiseProxyVoteStateChange
        public void RaiseProxyVoteStateChange()
        {
            // Only raises notifications and stores nothing, so bound views re-read the computed
            // getters and the stored flags.
            OnPropertyChanged(() => IsDateMailedEnabled);
            OnPropertyChanged(() => IsDateReceivedEnabled);
            OnPropertyChanged(() => IsProxyVoteEnabled);
            OnPropertyChanged(() => IsProxyReceivedEnabled);
        }

        // DoAddStockClassCommand - This function will load the Add Stock Class form.
        public void DoAddStockClassCommand()
        {
            ICUSIMDI MainForm = AccessManager.CUSIMDI;
            // Does nothing if the main window is not available.
            if (MainForm == null) return;

            MainForm.UmsExtendedMethods.ShowEditCompanyStockClass(FormMode.NewRecord);
            // After the stock class dialog call returns, the list is reloaded and the selection
            // restored. An existing certificate keeps its own class, and a new one takes the first
            // class.
            PrePopulate();
            if (this.ActiveStockCertificate != null && ActiveStockCertificate.StockCertificateID > 0) //is existing cert
            {
                SelectedStockClass = StockClasses.Where(o => o.StockClassID == ActiveStockCertificate.StockClassID).FirstOrDefault();
            }
            else
            {
                SelectedStockClass = StockClasses.FirstOrDefault();
            }
            
        }

        //CanDoAddStockClassCommand - determine whether to enable the Add Stock Class Button
        public bool CanDoAddStockClassCommand()
        {
            // Enabled at EnabledWithMessage or above on stock classes.
            if (StockClassPermissionLevel >= AccessPermission.EnabledWithMessage)
            {
                return true;
            }
            return false;
        }

        // DoNewCertificateCommand
        public void DoNewCertificateCommand()
        {
            // Only a stored certificate needs confirmation. The company's
            // AllowMultipleCertificates option chooses which warning text is shown, but a Yes
            // answer does the same in both cases by calling Reset(true). An unsaved or missing
            // certificate is reset without asking.
            if (ActiveStockCertificate != null && ActiveStockCertificate.StockCertificateID > 0) //is existing cert
            {
                if (RemoteObjects.Invoke((ICompany objCompany) => objCompany.GetCompanyStockOptions(AccessManager.CompanyID)).AllowMultipleCertificates == false)
                {
                    if (MessageBox.Show(Owner, Globalization.GetMessage(ClientExceptionName.EditLocation_StockTab__ConfirmNew), "Stocks", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.Yes)
                    {
                        Reset(true);
                    }
                }
                else
                {
                    if (MessageBox.Show(Owner, Globalization.GetMessage(ClientExceptionName.EditLocation_StockTab__ConfirmNew_MultipleCertsAllowed), "Stocks", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.Yes)
                    {
                        Reset(true);
                    }
                }
            }
            else
            {
                Reset(true);
            }
        }

        //CanDoNewCertificateCommand - determine whether to enable the new Certificate Button
        public bool CanDoNewCertificateCommand()
        {
            // Enabled at EnabledWithMessage or above on certificates.
            if (StockCertificatePermissionLevel >= AccessPermission.EnabledWithMessage)
            {
                return true;
            }
            return false;
        }

        // DoReassignCertificateCommand - This function will load the Reassign Certificate form.
        public void DoReassignCertificateCommand()
        {
            // Needs both a certificate and a location; otherwise nothing happens.
            if (this.ActiveStockCertificate != null)
            {
                if (this.ActiveLocation != null)
                {
                    // The dialog receives only the certificate ID. Once it closes, whatever the
                    // outcome, the lookups and certificates are reloaded and StockReassigned is
                    // raised.
                    using (ReassignStockCertificate frmReassign = new ReassignStockCertificate(this.ActiveStockCertificate.StockCertificateID))
                    {
                        frmReassign.StartPosition = FormStartPosition.CenterParent;
                        frmReassign.ShowDialog();
                    }
                    this.PrePopulate();
                    this.Populate();
                    this.RaiseStockReassigned();
                }
            }
        }
        //CanDoReassignCertificateCommand - determine whether to enable the Reassign Certificate Button
        public bool CanDoReassignCertificateCommand()
        {
            // Requires certificate rights at EnabledWithoutMessage or above, plus at least View on
            // reassignment.
            if (StockCertificatePermissionLevel >= AccessPermission.EnabledWithoutMessage && ReassignCertificatePermissionLevel >= AccessPermission.View)
            {
                return true;
            }
            return false;
        }

        // DoChangeCertificateNoCommand - This function will load the Change Certificate form.
        public void DoChangeCertificateNoCommand()
        {
            if (this.ActiveStockCertificate != null)
            {
                // Only stored certificates, with a nonzero ID, can be renumbered. The dialog gets
                // the ID and the current number, and the data is reloaded after it closes
                // regardless of the result.
                if (ActiveStockCertificate.StockCertificateID != 0)
                {
                    using (ChangeCertificateNo frmChangeCertNo = new ChangeCertificateNo(ActiveStockCertificate.StockCertificateID, ActiveStockCertificate.CertificateNo))
                    {
                        frmChangeCertNo.StartPosition = FormStartPosition.CenterParent;
                        frmChangeCertNo.ShowDialog();
                    }
                    PrePopulate();
                    Populate();
                }
            }
        }
        //CanDoChangeCertificateNoCommand - determine whether to enable the Change Certificate No Button
        public bool CanDoChangeCertificateNoCommand()
        {
            // Requires certificate rights at EnabledWithoutMessage or above, plus at least View on
            // changing numbers.
            if (StockCertificatePermissionLevel >= AccessPermission.EnabledWithoutMessage && ChangeCertificateNoPermissionLevel >= AccessPermission.View)
            {
                return true;
            }
            return false;
        }

        // DoPrintCertificateCommand
        public void DoPrintCertificateCommand()
        {
            // CanDoPrintCertificateCommand returns true unconditionally, so this always goes on to
            // the report.
            if (!CanDoPrintCertificateCommand())
            {
                return;
            }
            ShowStockCertificateReport();
        }

        // CanDoPrintCertificateCommand
        public bool CanDoPrintCertificateCommand()
        {
            return true;
        }

        // ShowStockCertificateReport
        public void ShowStockCertificateReport()
        {
            int intReportID;
            int intReportQueryID = 0;
            try
            {
                // 185 - Stock Certificate
                intReportID = 185;
                DataSet datReport = new DataSet();

                // Get Report Query ID
                DataTable dtblReportListDetail = RemoteObjects.Invoke((IReport objReportList) => objReportList.GetReportListDetail(intReportID));
                if (dtblReportListDetail.Rows.Count > 0)
                {
                    // The cast expects the ReportQueryID column to hold an int.
                    intReportQueryID = (int)dtblReportListDetail.Rows[0]["ReportQueryID"];
                }

                // Setup Report
                ReportBase.OpenForm = (Form)(NordabexForms.NordabexBaseForm)Owner;
                ReportBase.Text = string.Empty;
                // This new ReportDocument is replaced by the one the report manager returns.
                CrystalDecisions.CrystalReports.Engine.ReportDocument objReport = new CrystalDecisions.CrystalReports.Engine.ReportDocument();

                // When the report manager returns null, nothing prints and no message is shown.
                objReport = AccessManager.ReportManager.GetReportDocument(ReportingUtils.GetReportDocumentNameDataTable(intReportID, AccessManager.CompanyID, 0, AccessManager.UserIDNo));

                //Get Report Datatable
                if (objReport != null)
                    ReportBase.GenerateReport(NORDABEX.UMS.FWK.UI.ControlEnumerations.ReportAction.Print, RemoteObjects.Invoke((IReport objReport1) => objReport1.GetPrintStockCertificateReportData(intReportID, AccessManager.CompanyID, ActiveStockCertificate.StockCertificateID, intReportQueryID)), objReport, datReport);
            }
            catch (FacadeException exFacade)
            {
                // Service errors show their own message, while other errors go through
                // CustomMessage. Neither is rethrown.
                MessageBox.Show(Owner, exFacade.Message, "Print Certificate", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            catch (Exception ex)
            {
                MessageBox.Show(Owner, CustomMessageBox.Get(ex), "Print Certificate", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        // DoLocationStockHistoryCommand - This function will load the Stock History form.
        public void DoLocationStockHistoryCommand()
        {
            if (!CanDoLocationStockHistoryCommand())
            {
                return;
            }
            if (this.ActiveLocation != null)
            {
                ICUSIMDI MainForm = AccessManager.CUSIMDI;
                if (MainForm == null) return;

                // The history dialog returns a certificate model or null, and on null nothing
                // changes. A returned certificate becomes active without being added to
                // ActiveStockCertificates.
                StockCertificateModel objStockCertificateHistory = MainForm.UmsExtendedMethods.ShowLocationStockHistory(this.ActiveLocationID);
                if (objStockCertificateHistory != null)
                {
                    StockCertificateViewModel vmStockCertificateHistory = new StockCertificateViewModel(objStockCertificateHistory);
                    this.ActiveStockCertificate = vmStockCertificateHistory;
                    SelectedProxyVote = ProxyVoteOptions.Where(o => o.ProxyVoteID == ActiveStockCertificate.ProxyVoteID).FirstOrDefault();
                    SelectedStockClass = StockClasses.Where(o => o.StockClassID == ActiveStockCertificate.StockClassID).FirstOrDefault();
                    // A StockStatusID other than 1 makes the form read-only and disables reassign
                    // and change-number, while a status of 1 enables them. In both cases the
                    // certificate number stays locked and the toolbar stays on.
                    if (ActiveStockCertificate.StockStatusID != 1)
                    {
                        IsFormEnabled = false;
                        IsToolBarEnabled = true;
                        IsReassignCertificateEnabled = false;
                        IsChangeCertificateNoEnabled = false;
                        IsCertificateNoEnabled = false;
                    }
                    else
                    {
                        IsFormEnabled = true;
                        IsToolBarEnabled = true;
                        IsReassignCertificateEnabled = true;
                        IsChangeCertificateNoEnabled = true;
                        IsCertificateNoEnabled = false;
                    }
                    // Raised again after the flags are set, so bindings see the certificate
                    // together with its final enable state.
                    OnPropertyChanged("ActiveStockCertificate");
                }
            }
        }
        //CanDoLocationStockHistoryCommand - determine whether to enable the LocationStockHistory Button
        public bool CanDoLocationStockHistoryCommand()
        {
            return true;
        }
        
        /// <summary>
        /// NotifyStateChange is raised for user selections and for HasChanges on the current
        /// certificate. The other events follow Save, Populate, Clear, edit-commit requests and the
        /// reassign dialog.
        /// </summary>
        public event EventHandler NotifyStateChange;
        public event EventHandler ItemsSaved;
        public event EventHandler ItemsPopulated;
        public event EventHandler ItemsCleared;
        public event EventHandler RequestEndEdit;
        public event EventHandler StockReassigned;
    }
}
