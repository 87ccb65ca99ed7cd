/*
 * Backs one statement-configuration wizard page for these settings: which notes and extras appear,
 * the pending late-fee type, the transaction and payment detail options, and a total-charges
 * formula built from server-supplied tags. The constructor fetches the company statement
 * configuration, the late-fee types and the tag list through RemoteObjects, wraps them in view
 * models and seeds the page's backing fields. Property setters mirror edits into _StatementConfig,
 * and the tag commands splice tag text into the formula at CaretIndex. When the wizard asks
 * whether it can move next, users at level 7 or above trigger SaveToBaseObject. That method checks
 * the formula and copies the page's values onto a freshly fetched configuration held by the form
 * model.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Input;
using System.Collections.ObjectModel;
using System.Text;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Common.ViewModels.Common.FilterConditions;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Common;
using NORDABEX.UMS.Shared.Models.ConfigureStatements;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.Client.ViewModels.ConfigureStatements;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Client.ViewModels.Interfaces;
using NORDABEX.UMS.Client.ViewModels.Admin;
using SLIPType = NORDABEX.UMS.Shared.Models.ConfigureStatements.SLIPType;

namespace NORDABEX.UMS.Client.ViewModels.Wizards.ConfigureStatements
{
    public class ConfigureStatementsConfigCalcPageViewModel : WizardPageViewModel
    {
        /// <summary>
        /// Set to true at the start of SaveToBaseObject and back to false only when the formula
        /// check fails; ValidateTotalChargesCalc scans the text only while this is true, and
        /// otherwise returns 1.
        /// </summary>
        public bool IsPersisting = false;
        /// <summary>
        /// Filled at construction from AccessManager.GetPermission(446); GetCanMoveNextCore saves
        /// only when it is 7 or above.
        /// </summary>
        public int PermissionLevel;
        /// <summary>
        /// The wrapper that the detail and formula setters write into and that SaveToBaseObject
        /// reads from.
        /// </summary>
        private CompanyStatementConfigViewModel _StatementConfig;
        /// <summary>
        /// Built from the same fetched configuration object as _StatementConfig, but as a separate
        /// wrapper; the tag-insert methods also write the formula here.
        /// </summary>
        public CompanyStatementConfigViewModel StatementConfig;

        /// <summary>
        /// Fixed checkbox list built in the constructor; each entry's ID (1 to 10) is mapped back
        /// to one configuration flag in SaveToBaseObject, so IDs and that mapping must stay in
        /// step.
        /// </summary>
        private readonly ObservableCollection<ItemsToIncludeInfo> _AvailableItemsToInclude;
        /// <summary>
        /// SaveToBaseObject iterates this view rather than the underlying collection.
        /// </summary>
        private System.Windows.Data.ListCollectionView _AvailableItemsToIncludeView;

        /// <summary>
        /// Holds every late-fee type from the server in AllItems; its SelectedItemChanged event
        /// feeds SelectedPendingLateFeeType.
        /// </summary>
        private readonly ObservableCollectionFilterConditionsViewModel<SLIPTypeViewModel> _PendingLateFeeTypes;
        private SLIPTypeViewModel _SelectedPendingLateFeeType;
        private readonly object SelectedPendingLateFeeTypeLock = new object();

        /// <summary>
        /// Counter rather than a flag: each true increments and each false decrements, so after
        /// true, true, false the count is 1 and IsRefreshing still reports true.
        /// </summary>
        private int _IsRefreshing;

        public ConfigureStatementsWizardFormViewModel FormModel
        {
            get { return base.FormModel as ConfigureStatementsWizardFormViewModel; }
        }

        public IEnumerable<ItemsToIncludeInfo> AvailableItemsToInclude
        {
            get { return _AvailableItemsToInclude; }
        }

        public ICollectionView AvailableItemsToIncludeView
        {
            get { return _AvailableItemsToIncludeView; }
        }

        public IEnumerable<ItemsToIncludeInfo> SelectedItemsToInclude
        {
            // Re-evaluated on every enumeration, so it reflects the checkbox states at that
            // moment.
            get { return AvailableItemsToInclude.Where(c => c.IsSelected); }
        }

        public ObservableCollectionFilterConditionsViewModel<SLIPTypeViewModel> PendingLateFeeTypes
        {
            get { return _PendingLateFeeTypes; }
        }

        public SLIPTypeViewModel SelectedPendingLateFeeType
        {
            get { return _SelectedPendingLateFeeType; }
            set
            {
                // Comparison is by reference, and the selection handler always passes a new
                // wrapper, so a reselection from the list never returns early here.
                if (_SelectedPendingLateFeeType == value)
                    return;

                _SelectedPendingLateFeeType = value;

                lock (SelectedPendingLateFeeTypeLock)
                {
                    // The field already holds the new value at this point, so both this check and
                    // the detach act on the incoming value.
                    if (_SelectedPendingLateFeeType != null)
                        DetachSelectedPendingLateFeeType(_SelectedPendingLateFeeType);

                    _SelectedPendingLateFeeType = value;

                    if (_SelectedPendingLateFeeType != null)
                        AttachSelectedPendingLateFeeType(_SelectedPendingLateFeeType);

                    // Raised while the lock is still held, so change handlers run inside it.
                    OnPropertyChanged(() => SelectedPendingLateFeeType);
                }
            }
        }

        public bool IsRefreshing
        {
            get { return _IsRefreshing > 0; }
            set 
            {
                if (value)
                    System.Threading.Interlocked.Increment(ref _IsRefreshing);
                else
                    System.Threading.Interlocked.Decrement(ref _IsRefreshing);

                OnPropertyChanged(() => IsRefreshing); 
                // RaiseButtonEvents has an empty body in this class, so this call currently
                // triggers nothing.
                RaiseButtonEvents();
            }
        }
        
        /// <summary>
        /// Enabled only while TotalChargesCalcText is non-null; executing it inserts the selected
        /// tag at the caret.
        /// </summary>
        private readonly DelegateCommand _PutTotalChargesCalculationTagInTextBoxCommand;
        /// <summary>
        /// Full tag list as fetched from the server; the display list is rebuilt from it.
        /// </summary>
        private readonly SyncSortableBindingList<TotalChargesCalculationTagViewModel> _AvailableTotalChargesCalculationTags;
        /// <summary>
        /// Tag list bound for display; refilled under DisplayTotalChargesCalculationTagsLock, and
        /// its CollectionChanged keeps _DisplayContextCommands in step.
        /// </summary>
        private readonly SyncSortableBindingList<TotalChargesCalculationTagViewModel> _DisplayTotalChargesCalculationTags;
        /// <summary>
        /// One context command per displayed tag, added and removed by
        /// DisplayTotalChargesCalculationTags_CollectionChanged.
        /// </summary>
        private readonly SyncObservableCollection<TotalChargesCalculationTagCommand> _DisplayContextCommands;
        private readonly object DisplayTotalChargesCalculationTagsLock = new object();

        private TotalChargesCalculationTagViewModel _SelectedTotalChargesCalculationTag;

        public IEnumerable<TotalChargesCalculationTagViewModel> AvailableTotalChargesCalculationTags
        {
            get { return _AvailableTotalChargesCalculationTags; }
        }

        public IEnumerable<TotalChargesCalculationTagViewModel> DisplayTotalChargesCalculationTags
        {
            get { return _DisplayTotalChargesCalculationTags; }
        }

        public SyncObservableCollection<TotalChargesCalculationTagCommand> DisplayContextCommands
        {
            get { return _DisplayContextCommands; }
        }

        public ObservableCollection<System.Windows.Forms.Menu> listDataMenu { get; set; }

        /// <summary>
        /// Tag used by the insert command; while it is null the command does nothing.
        /// </summary>
        public TotalChargesCalculationTagViewModel SelectedTotalChargesCalculationTag
        {
            get { return _SelectedTotalChargesCalculationTag; }
            set
            {
                if (_SelectedTotalChargesCalculationTag == value)
                    return;

                _SelectedTotalChargesCalculationTag = value;
                OnPropertyChanged(() => SelectedTotalChargesCalculationTag);
            }
        }

        public ICommand PutTotalChargesCalculationTagInTextBoxCommand
        {
            get { return _PutTotalChargesCalculationTagInTextBoxCommand; }
        }

        private int _CaretIndex;

        /// <summary>
        /// Position in TotalChargesCalcText where tags are spliced; it must lie between 0 and the
        /// text length, or Substring throws during insertion.
        /// </summary>
        public int CaretIndex
        {
            get { return _CaretIndex; }
            set
            {
                if (_CaretIndex == value) return;
                _CaretIndex = value;
                OnPropertyChanged(() => CaretIndex);
            }
        }

        private string _TotalChargesCalcText;

        public string TotalChargesCalcText
        {
            get { return _TotalChargesCalcText; }
            set
            {
                // Besides notifying, the setter copies the text into
                // _StatementConfig.TotalChargesCalc, which is where SaveToBaseObject reads it
                // from.
                if (_TotalChargesCalcText == value) return;
                _TotalChargesCalcText = value;
                _StatementConfig.TotalChargesCalc = value;
                OnPropertyChanged(() => TotalChargesCalcText);
            }
        }

        private bool _IncludeTransactionDetails;

        public bool IncludeTransactionDetails
        {
            get { return _IncludeTransactionDetails; }
            set
            {
                if (_IncludeTransactionDetails == value) return;
                _IncludeTransactionDetails = value;
                _StatementConfig.IncludeTransactionDetails = value;
                OnPropertyChanged(() => IncludeTransactionDetails);
                // The count's validation depends on this flag, so it is re-announced for the count
                // to be revalidated.
                OnPropertyChanged(() => TransactionDetailCount);
            }
        }

        private bool _IsTransactionDetailsSummaryByCode;

        public bool IsTransactionDetailsSummaryByCode
        {
            get { return _IsTransactionDetailsSummaryByCode; }
            set
            {
                if (_IsTransactionDetailsSummaryByCode == value) return;
                _IsTransactionDetailsSummaryByCode = value;
                _StatementConfig.IsTransactionDetailsSummaryByCode = value;
                OnPropertyChanged(() => IsTransactionDetailsSummaryByCode);
            }
        }

        private short _TransactionDetailCount;

        /// <summary>
        /// Stored as short, so negative values can reach the 1 to 99 range check in ValidateData.
        /// </summary>
        public short TransactionDetailCount
        {
            get { return _TransactionDetailCount; }
            set
            {
                if (_TransactionDetailCount == value) return;
                _TransactionDetailCount = value;
                _StatementConfig.TransactionDetailCount = value;
                OnPropertyChanged(() => TransactionDetailCount);
            }
        }

        private bool _IncludePaymentDetails;

        public bool IncludePaymentDetails
        {
            get { return _IncludePaymentDetails; }
            set
            {
                if (_IncludePaymentDetails == value) return;
                _IncludePaymentDetails = value;
                _StatementConfig.IncludePaymentDetails = value;
                OnPropertyChanged(() => IncludePaymentDetails);
                // Announced again so the payment count's conditional range check is re-run.
                OnPropertyChanged(() => PaymentDetailCount);
            }
        }

        private byte _PaymentDetailCount;

        /// <summary>
        /// Stored as byte, so the only value below the 1 to 99 range is 0.
        /// </summary>
        public byte PaymentDetailCount
        {
            get { return _PaymentDetailCount; }
            set
            {
                if (_PaymentDetailCount == value) return;
                _PaymentDetailCount = value;
                _StatementConfig.PaymentDetailCount = value;
                OnPropertyChanged(() => PaymentDetailCount);
            }
        }

        public ConfigureStatementsConfigCalcPageViewModel()
        {
            Name = ResourceHolder.GetString("StatementConfigurationWizard_ConfigCalcPage_Title");
            Description = ResourceHolder.GetString("StatementConfigurationWizard_ConfigCalc_Description");

            // Synchronous remote fetch of the configuration for NORDABEXInit.CompanyID; both
            // wrappers below are built from this one object.
            var objStatementConfig = RemoteObjects.Invoke<ICompany, CompanyStatementConfig>(objCompany => objCompany.GetCompanyStatementConfig(NORDABEXInit.CompanyID));

            _StatementConfig = new CompanyStatementConfigViewModel(objStatementConfig);
            this.StatementConfig = new CompanyStatementConfigViewModel(objStatementConfig);

            // Only the StatementConfig wrapper is normalised to an empty formula here.
            if (this.StatementConfig.TotalChargesCalc == null)
            {
                this.StatementConfig.TotalChargesCalc = "";
            }
            
            // The Select is deferred, so the wrappers are created when AddRange below enumerates
            // it.
            IEnumerable<SLIPTypeViewModel> lateFees = RemoteObjects.Invoke<ICompanyUtils, ModelCollection<SLIPType>>(
                objCompanyUtils => objCompanyUtils.GetLateFeeTypes()).Select(g => new SLIPTypeViewModel(g));

            // Wraps the stored pending late-fee type; its SLIPTypeID is used to find the matching
            // entry in the server list.
            _SelectedPendingLateFeeType = new SLIPTypeViewModel(_StatementConfig.Model.PendingLateFeeType);

            _PendingLateFeeTypes = new ObservableCollectionFilterConditionsViewModel<SLIPTypeViewModel>();

            // The items are added inside a DeferUpdate scope, which ends when the using block
            // disposes it.
            using (_PendingLateFeeTypes.DeferUpdate())
            {
                _PendingLateFeeTypes.AllItems.AddRange(lateFees);
            }

            // Subscribed before the loop below sets SelectedItem, as well as for later user
            // changes.
            _PendingLateFeeTypes.SelectedItemChanged += PendingLateFeeTypes_SelectedItemChanged;

            // Matching is by SLIPTypeID; if several entries match, the last one is selected, and
            // if none matches, SelectedItem is left unset while _SelectedPendingLateFeeType keeps
            // the stored type.
            foreach (var slipType in _PendingLateFeeTypes.AllItems)
            {
                if (slipType.SLIPTypeID == _SelectedPendingLateFeeType.SLIPTypeID)
                {
                    _PendingLateFeeTypes.SelectedItem = slipType;
                }
            }

            _PendingLateFeeTypes.ApplyFilter();

            // Items 1 to 9 are always added and item 10 only with account budgets enabled. The
            // object initializer runs after the constructor, so each explicit ID replaces whatever
            // the constructor parsed from the empty constant entry.
            _AvailableItemsToInclude = new ObservableCollection<ItemsToIncludeInfo>();
            var includeCompanyNote = new ItemsToIncludeInfo(new NORDABEXConstantEntry()) { DisplayName = "Company Note", ID = 1, IsSelected = _StatementConfig.IncludeCompanyNote };
            _AvailableItemsToInclude.Add(includeCompanyNote);
            var cycleNote = new ItemsToIncludeInfo(new NORDABEXConstantEntry()) { DisplayName = "Cycle Note", ID = 2, IsSelected = _StatementConfig.IncludeCycleNote };
            _AvailableItemsToInclude.Add(cycleNote);
            var routeNote = new ItemsToIncludeInfo(new NORDABEXConstantEntry()) { DisplayName = "Route Note", ID = 3, IsSelected = _StatementConfig.IncludeRouteNote };
            _AvailableItemsToInclude.Add(routeNote);
            var customerNote = new ItemsToIncludeInfo(new NORDABEXConstantEntry()) { DisplayName = "Customer Note", ID = 4, IsSelected = _StatementConfig.IncludeCustomerNote };
            _AvailableItemsToInclude.Add(customerNote);
            var locationNote = new ItemsToIncludeInfo(new NORDABEXConstantEntry()) { DisplayName = "Location Note", ID = 5, IsSelected = _StatementConfig.IncludeLocationNote };
            _AvailableItemsToInclude.Add(locationNote);
            var communityDetails = new ItemsToIncludeInfo(new NORDABEXConstantEntry()) { DisplayName = "Community Details", ID = 6, IsSelected = _StatementConfig.IncludeCommunityDetails };
            _AvailableItemsToInclude.Add(communityDetails);
            var communityNote = new ItemsToIncludeInfo(new NORDABEXConstantEntry()) { DisplayName = "Community Note", ID = 7, IsSelected = _StatementConfig.IncludeCommunityNote };
            _AvailableItemsToInclude.Add(communityNote);
            var unpaidFinals = new ItemsToIncludeInfo(new NORDABEXConstantEntry()) { DisplayName = "Reprint Unpaid Finals", ID = 8, IsSelected = _StatementConfig.ReprintUnpaidFinals };
            _AvailableItemsToInclude.Add(unpaidFinals);
            var revenueClass = new ItemsToIncludeInfo(new NORDABEXConstantEntry()) { DisplayName = "Revenue Class Note", ID = 9, IsSelected = _StatementConfig.IncludeRevenueClassNote };
            _AvailableItemsToInclude.Add(revenueClass);

            // When this entry is absent, SaveToBaseObject never writes IncludeAccountLevelBudget,
            // so that flag keeps the value fetched from the server.
            if (CompanyOptions.Instance.UseAccountBudgets)
            {
                var accountBudget = new ItemsToIncludeInfo(new NORDABEXConstantEntry()) { DisplayName = "Account Level Budget", ID = 10, IsSelected = _StatementConfig.IncludeAccountLevelBudget };
                _AvailableItemsToInclude.Add(accountBudget);
            }
            

            _AvailableItemsToIncludeView = new System.Windows.Data.ListCollectionView(_AvailableItemsToInclude);

            _AvailableTotalChargesCalculationTags = new SyncSortableBindingList<TotalChargesCalculationTagViewModel>();
            _DisplayTotalChargesCalculationTags = new SyncSortableBindingList<TotalChargesCalculationTagViewModel>();
            _DisplayContextCommands = new SyncObservableCollection<TotalChargesCalculationTagCommand>();

            // Subscribed before the first refresh, so the initial tag fill already creates the
            // context commands.
            _DisplayTotalChargesCalculationTags.CollectionChanged += DisplayTotalChargesCalculationTags_CollectionChanged;

            RefreshTotalChargesCalculationTags();

            _PutTotalChargesCalculationTagInTextBoxCommand = new DelegateCommand(DoPutTotalChargesCalculationTagInTextBoxCommand, CanDoPutTotalChargesCalculationTagInTextBoxCommand);

            // Goes through the TotalChargesCalcText setter, which writes the formula back into
            // _StatementConfig and raises the change notification.
            DisplayTotalChargesCalcText();
            // These fields are set directly, bypassing the setters, so nothing is written back and
            // no notifications are raised.
            _IncludeTransactionDetails = _StatementConfig.IncludeTransactionDetails;
            // This value alone is read from StatementConfig; the others come from
            // _StatementConfig.
            _IsTransactionDetailsSummaryByCode = StatementConfig.IsTransactionDetailsSummaryByCode;
            _TransactionDetailCount = _StatementConfig.TransactionDetailCount;
            _IncludePaymentDetails = _StatementConfig.IncludePaymentDetails;
            _PaymentDetailCount = _StatementConfig.PaymentDetailCount;

            PermissionLevel = AccessManager.GetPermission(446);
        }


        /// <summary>
        /// A null selection leaves the current late-fee type as it is; otherwise the setter
        /// receives a new wrapper around the selected item's model.
        /// </summary>
        void PendingLateFeeTypes_SelectedItemChanged(object sender, EventArgs e)
        {
            if (PendingLateFeeTypes.SelectedItem != null)
                SelectedPendingLateFeeType = new SLIPTypeViewModel(PendingLateFeeTypes.SelectedItem.Model);

            RaiseButtonEvents();
        }

        /// <summary>
        /// Only Add and Remove are handled; any other action leaves _DisplayContextCommands
        /// unchanged.
        /// </summary>
        void DisplayTotalChargesCalculationTags_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    _DisplayContextCommands.AddRange(e.NewItems.Cast<TotalChargesCalculationTagViewModel>().Select(o => new TotalChargesCalculationTagCommand(o, DoTotalChargesCalculationTagContextCommand, CanDoTotalChargesCalculationTagContextCommand)));
                    break;
                case NotifyCollectionChangedAction.Remove:
                    foreach (TotalChargesCalculationTagViewModel Item in e.OldItems)
                    {
                        // Finds the first command whose tag Equals the removed item; a removed tag
                        // with no matching command is skipped.
                        TotalChargesCalculationTagCommand CommandFound = _DisplayContextCommands.Where(o => o.TotalChargesCalculationTagViewModel.Equals(Item)).FirstOrDefault();
                        if (CommandFound != null)
                            _DisplayContextCommands.Remove(CommandFound);
                    }
                    break;
            }
        }

        private void UpdateDescription()
        {
            // Replaces the page description with the wizard's start-page resource string.
            Description = ResourceHolder.GetString("ConfigureStatementsWizard_Start_Description");
        }

        /// <summary>
        /// Only guards against null; no other work is done on attach.
        /// </summary>
        private void AttachSelectedPendingLateFeeType(SLIPTypeViewModel PendingLateFeeType)
        {
            if (PendingLateFeeType == null)
                throw new ArgumentNullException("PendingLateFeeType");
        }

        private void DetachSelectedPendingLateFeeType(SLIPTypeViewModel PendingLateFeeType)
        {
            if (PendingLateFeeType == null)
                throw new ArgumentNullException("PendingLateFeeType");

        }

        /// <summary>
        /// Evaluating this has a side effect: at level 7 or above, each call validates the formula
        /// and copies the page values onto the form model, and a failed check shows a message and
        /// blocks Next. Below level 7 nothing is saved and Next is always allowed.
        /// </summary>
        protected override bool GetCanMoveNextCore()
        {
            if (PermissionLevel >= 7)
            {
                if (SaveToBaseObject() == 1) return true;
                return false;

            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Returns 1 to pass and 0 to fail. For example, "A+B" yields 1 and "A;B" yields 0. A null
        /// text or IsPersisting set to false also yields 1.
        /// </summary>
        private int ValidateTotalChargesCalc()
        {
            int iValidate = 1;

            if (IsPersisting && TotalChargesCalcText != null)
            {
                if (TotalChargesCalcText.IndexOf(";") > -1)
                    iValidate = 0;
                if (TotalChargesCalcText.IndexOf("'") > -1)
                    iValidate = 0;
                if (TotalChargesCalcText.IndexOf("--") > -1)
                    iValidate = 0;
                if (TotalChargesCalcText.IndexOf("/*") > -1)
                    iValidate = 0;
                if (TotalChargesCalcText.IndexOf("*/") > -1)
                    iValidate = 0;
                if (TotalChargesCalcText.IndexOf("xp_") > -1)
                    iValidate = 0;
                // Contains is an ordinal, case-sensitive match, so only the lower-case form is
                // caught here.
                if (TotalChargesCalcText.Contains("drop"))
                    iValidate = 0;
            }

            return iValidate;
        }

        protected override bool GetCanMoveBackCore()
        {
            return true;
        }

        protected override bool GetCanFinishCore()
        {
            // Finishing is never offered on this page; the wizard moves on to the end page
            // instead.
            return false;
        }

        protected override bool GetCanCancelCore()
        {
            return true;
        }

        /// <summary>
        /// Nothing is reloaded on activation, so the page keeps showing the values fetched by the
        /// constructor.
        /// </summary>
        protected override void OnActivated(MoveDirection Direction)
        {
        }

        protected override void OnDeactivated(MoveDirection Direction)
        {
        }

        protected override bool ValidateMoveBackCore()
        {
            return true;
        }

        protected override bool ValidateMoveNextCore()
        {
            return true;
        }

        protected override Type GetNextPageModelCore()
        {
            // The next page is always the end page, whatever was chosen here.
            return typeof(ConfigureStatementsEndPageViewModel);
        }

        private void RaiseButtonEvents()
        {
        }

        /// <summary>
        /// Returns the formula check result (1 or 0). On success it replaces
        /// FormModel.CompanyStatementConfig with the page's values laid over a fresh server copy.
        /// On failure it shows an error owned by FormModel.Owner and clears IsPersisting.
        /// </summary>
        private int SaveToBaseObject()
        {
            this.IsPersisting = true;
            var iTotalChargesCalcReturn = ValidateTotalChargesCalc();
            if (iTotalChargesCalcReturn == 1)
            {
                // The configuration is fetched again rather than reused, so any setting this page
                // does not copy takes its current server value.
                var objStatementConfig = RemoteObjects.Invoke<ICompany, CompanyStatementConfig>(objCompany => objCompany.GetCompanyStatementConfig(NORDABEXInit.CompanyID));
                this.FormModel.CompanyStatementConfig = new CompanyStatementConfigViewModel(objStatementConfig);

                // Relies on _SelectedPendingLateFeeType being non-null; the constructor sets it,
                // and the selection handler only ever assigns non-null wrappers.
                this.FormModel.CompanyStatementConfig.PendingLateFeeType = _SelectedPendingLateFeeType.Model;

                foreach (var item in _AvailableItemsToIncludeView)
                {
                    // Every entry in the view is built as ItemsToIncludeInfo, so this cast always
                    // yields an item.
                    ItemsToIncludeInfo Item = item as ItemsToIncludeInfo;
                    if (Item.ID == 1) { this.FormModel.CompanyStatementConfig.IncludeCompanyNote = Item.IsSelected; }
                    if (Item.ID == 2) { this.FormModel.CompanyStatementConfig.IncludeCycleNote = Item.IsSelected; }
                    if (Item.ID == 3) { this.FormModel.CompanyStatementConfig.IncludeRouteNote = Item.IsSelected; }
                    if (Item.ID == 4) { this.FormModel.CompanyStatementConfig.IncludeCustomerNote = Item.IsSelected; }
                    if (Item.ID == 5) { this.FormModel.CompanyStatementConfig.IncludeLocationNote = Item.IsSelected; }
                    if (Item.ID == 6) { this.FormModel.CompanyStatementConfig.IncludeCommunityDetails = Item.IsSelected; }
                    if (Item.ID == 7) { this.FormModel.CompanyStatementConfig.IncludeCommunityNote = Item.IsSelected; }
                    if (Item.ID == 8) { this.FormModel.CompanyStatementConfig.ReprintUnpaidFinals = Item.IsSelected; }
                    if (Item.ID == 9) { this.FormModel.CompanyStatementConfig.IncludeRevenueClassNote = Item.IsSelected; }
                    if (Item.ID == 10) { this.FormModel.CompanyStatementConfig.IncludeAccountLevelBudget = Item.IsSelected; }
                }

                // These values come from _StatementConfig, which the property setters keep in step
                // with the page fields.
                this.FormModel.CompanyStatementConfig.IncludeTransactionDetails = _StatementConfig.IncludeTransactionDetails;
                this.FormModel.CompanyStatementConfig.IsTransactionDetailsSummaryByCode = _StatementConfig.IsTransactionDetailsSummaryByCode;
                this.FormModel.CompanyStatementConfig.TransactionDetailCount = _StatementConfig.TransactionDetailCount;
                this.FormModel.CompanyStatementConfig.TotalChargesCalc = _StatementConfig.TotalChargesCalc;
                this.FormModel.CompanyStatementConfig.IncludePaymentDetails = _StatementConfig.IncludePaymentDetails;
                this.FormModel.CompanyStatementConfig.PaymentDetailCount = _StatementConfig.PaymentDetailCount;
            }
            else
            {
                // The dialog is modal and owned by the form's window; after it closes, the method
                // returns 0 and the wizard does not advance.
                System.Windows.Forms.MessageBox.Show(this.FormModel.Owner, Globalization.GetMessage(ClientExceptionName.InvalidTotalChargesCalculation), "Statement Configuration Wizard", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                this.IsPersisting = false;
            }
            return iTotalChargesCalcReturn;
        }

        private void DisplayTotalChargesCalcText()
        {
            // Goes through the setter, so the value is also written back into
            // _StatementConfig.TotalChargesCalc.
            TotalChargesCalcText = _StatementConfig.TotalChargesCalc;
        }
        private void RefreshTotalChargesCalculationTags()
        {
            // The display list is cleared under its lock, but the available list is not.
            _AvailableTotalChargesCalculationTags.Clear();

            lock (DisplayTotalChargesCalculationTagsLock)
            {
                _DisplayTotalChargesCalculationTags.Clear();
            }

            // Deferred query: each AddRange below enumerates it again, so the two lists receive
            // separate view-model instances for the same tags.
            IEnumerable<TotalChargesCalculationTagViewModel> TotalChargesCalculationTags = RemoteObjects.Invoke<ICompany, ModelCollection<TotalChargesCalculationTag>>(objCompany => objCompany.ListAllTotalChargesCalculationTags()).Select(g => new TotalChargesCalculationTagViewModel(g));

            _AvailableTotalChargesCalculationTags.AddRange(TotalChargesCalculationTags);
            // Adding raises CollectionChanged, which creates one context command per displayed
            // tag.
            _DisplayTotalChargesCalculationTags.AddRange(TotalChargesCalculationTags);
        }

        /// <summary>
        /// Rebuilds the display list from the available tags without any condition; the identity
        /// Select passes every tag through, so the display list holds the same instances as the
        /// available list.
        /// </summary>
        private void ApplyTotalChargesCalculationTagsFilter()
        {
            lock (DisplayTotalChargesCalculationTagsLock)
            {
                _DisplayTotalChargesCalculationTags.Clear();

                IEnumerable<TotalChargesCalculationTagViewModel> TotalChargesCalculationTags = AvailableTotalChargesCalculationTags.Select(g => g);

                _DisplayTotalChargesCalculationTags.AddRange(TotalChargesCalculationTags);
            }
        }

        /// <summary>
        /// Splices the selected tag at the caret: with text "A+B", CaretIndex 2 and tag "[X]", sBeg
        /// is "A+", sEnd is "B" and the result is "A+[X]B". The caret itself is not moved.
        /// </summary>
        private void AppendTotalChargesCalc()
        {
            string sBeg = TotalChargesCalcText.Substring(0, _CaretIndex); ;
            string sEnd = TotalChargesCalcText.Substring(_CaretIndex, TotalChargesCalcText.Length - (_CaretIndex));
            TotalChargesCalcText = sBeg + _SelectedTotalChargesCalculationTag.TotalChargesCalculationTagText + sEnd;
            // The setter above has already updated _StatementConfig; this also stores the formula
            // on the StatementConfig wrapper.
            StatementConfig.TotalChargesCalc = TotalChargesCalcText;
        }

        private void DoPutTotalChargesCalculationTagInTextBoxCommand()
        {
            // Insertion requires a non-null formula and a selected tag.
            if (!CanDoPutTotalChargesCalculationTagInTextBoxCommand() || _SelectedTotalChargesCalculationTag == null) return;
            AppendTotalChargesCalc();
        }

        private bool CanDoPutTotalChargesCalculationTagInTextBoxCommand()
        {
            return TotalChargesCalcText != null;
        }
        /// <summary>
        /// Performs the same splice as AppendTotalChargesCalc, but with the tag carried by the
        /// context command. It requires a non-null TotalChargesCalcText and a valid CaretIndex, as
        /// there is no guard here.
        /// </summary>
        private void DoTotalChargesCalculationTagContextCommand(TotalChargesCalculationTagViewModel TagViewModel)
        {
            string sBeg = TotalChargesCalcText.Substring(0, _CaretIndex); ;
            string sEnd = TotalChargesCalcText.Substring(_CaretIndex, TotalChargesCalcText.Length - (_CaretIndex));
            TotalChargesCalcText = sBeg + TagViewModel.TotalChargesCalculationTagText + sEnd;
            StatementConfig.TotalChargesCalc = TotalChargesCalcText;
        }

        private bool CanDoTotalChargesCalculationTagContextCommand(TotalChargesCalculationTagViewModel TagViewModel)
        {
            // Context commands are always enabled.
            return true;
        }


        /// <summary>
        /// Keeps the tag it was built for, so the Remove branch of the collection handler can find
        /// and drop it.
        /// </summary>
        public class TotalChargesCalculationTagCommand : DelegateCommand<TotalChargesCalculationTagViewModel>
        {
            public TotalChargesCalculationTagViewModel TotalChargesCalculationTagViewModel { get; private set; }

            public TotalChargesCalculationTagCommand(TotalChargesCalculationTagViewModel TagViewModel, Action<TotalChargesCalculationTagViewModel> ExecuteMethod, Func<TotalChargesCalculationTagViewModel, bool> CanExecuteMethod) : base(ExecuteMethod, CanExecuteMethod)
            {
                TotalChargesCalculationTagViewModel = TagViewModel;
            }
        }

        /// <summary>
        /// One checkbox entry in the items-to-include list; the property setters only store values
        /// and raise no change notifications.
        /// </summary>
        public class ItemsToIncludeInfo : NORDABEXConstantEntryViewModel, ISelectable, IDisplayName
        {
            private bool _IsSelected;
            public bool IsSelected
            {
                get
                {
                    return _IsSelected;
                }
                set
                {
                    if (_IsSelected != value)
                    {
                        _IsSelected = value;
                    }
                }
            }

            private int _ID;
            public int ID
            {
                get
                {
                    return _ID;
                }
                set
                {
                    if (_ID != value)
                    {
                        _ID = value;
                    }
                }
            }

            private string _DisplayName;
            public string DisplayName
            {
                get
                {
                    return _DisplayName;
                }
                set
                {
                    if (_DisplayName != value)
                    {
                        _DisplayName = value;
                    }
                }
            }

            public ItemsToIncludeInfo(NORDABEXConstantEntry NORDABEXConstantEntry) : base(NORDABEXConstantEntry)
            {
                // A failed parse leaves _ID at 0; the object initializers in the page constructor
                // then set the real ID.
                Int32.TryParse(NORDABEXConstantEntry.CONST_VAL, out _ID);
            }
        }

        public override string this[string columnName]
        {
            get
            {
                // The base indexer's error for the column is merged with this page's range checks.
                return ValidateData(columnName);
            }
        }

        /// <summary>
        /// Returns null when validation is disabled and an empty string when all checks pass. A
        /// null or empty columnName runs every check, and each error goes on its own line.
        /// </summary>
        private string ValidateData(string columnName)
        {
            if (!IsDataAnnotationValidationEnabled)
                return null;

            bool blnAll = string.IsNullOrEmpty(columnName);
            string strErr = base[columnName];
            var sb = new StringBuilder();

            if (!string.IsNullOrEmpty(strErr))
                sb.AppendInNewLine(strErr);

            if (blnAll || columnName.Equals("TransactionDetailCount"))
            {
                if (IncludeTransactionDetails)
                {
                    // Checked only while details are included; for example, a count of 0 or 100
                    // adds the message, while a count of 5 passes.
                    if (TransactionDetailCount <= 0 || TransactionDetailCount > 99)
                    {
                        sb.AppendInNewLine("Transaction Detail count should be between 1 and 99.");
                    }
                }
            }



            if (blnAll || columnName.Equals("PaymentDetailCount"))
            {
                if (IncludePaymentDetails)
                {
                    // Skipped when payment details are excluded, so a count of 0 is accepted in
                    // that case.
                    if (PaymentDetailCount <= 0 || PaymentDetailCount > 99)
                    {
                        sb.AppendInNewLine("Payment Detail count should be between 1 and 99.");
                    }
                }
            }

            return sb.ToString();
        }

    }
}
