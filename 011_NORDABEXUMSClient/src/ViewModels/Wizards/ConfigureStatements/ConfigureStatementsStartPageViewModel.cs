/*
 * Runs the opening page of a statement-configuration wizard, where the user reorders the company's
 * statement service configurations and edits their settings. The constructor fetches the
 * configurations for the current company through a remote ICompany call and selects the first one.
 * The move up and move down commands swap the selected item's SortOrder with its nearest
 * neighbour, then rebuild the list in SortOrder order. When the wizard asks whether it may move
 * next, and the permission level is high enough, the settings are copied onto a second, freshly
 * fetched list stored on the form model. Change, error and validation state combine the page with
 * every listed item.
 */
#region Using Statements

using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Reports;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Input;
using System.Collections.ObjectModel;
using System.Windows;
using System.ComponentModel.DataAnnotations;

#endregion

namespace NORDABEX.UMS.Client.ViewModels.Wizards.ConfigureStatements
{
    public class ConfigureStatementsStartPageViewModel : Client.ViewModels.Wizards.WizardPageViewModel
    {
        #region Constructors

        public ConfigureStatementsStartPageViewModel()
        {
            this.Name = FWK.UI.ResourceHolder.GetString("StatementConfigurationWizard_Start_Title");
            this.Description = FWK.UI.ResourceHolder.GetString("StatementConfigurationWizard_Start_Description");
            _ServiceMoveDownCommand = new DelegateCommand(DoServiceMoveDown, CanDoServiceMoveDown);
            _ServiceMoveUpCommand = new DelegateCommand(DoServiceMoveUp, CanDoServiceMoveUp);
            // The remote call runs synchronously inside the constructor, so the page is built only
            // after the company's configurations have been returned.
            _ServicesFilterConditions = new NORDABEX.UMS.Client.ViewModels.ConfigureStatements.CompanyStatementServiceConfigViewModelCollection(Client.Utils.RemoteObjects.Invoke((NORDABEX.UMS.Interfaces.ICompany x) => x.ListCompanyStatementServiceConfigs(NORDABEX.UMS.Client.Common.NORDABEXInit.CompanyID)));
            // This assigns the backing field directly, so no property change is raised and
            // AttachSelectedService is not called; the field is null when the company has no
            // configurations.
            _SelectedService = ServicesFilterConditions.FirstOrDefault();
            this.RaiseIDataErrorInfoPropertiesOnChange = true;
            // GetCanMoveNextCore compares the stored level with 7 to decide whether settings are
            // written to the form model.
            PermissionLevel = FWK.UI.AccessManager.GetPermission(446);
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// The cast uses the as operator, so this returns null when the wizard's form model is of
        /// another type; SaveToBaseObject writes through it without a null check.
        /// </summary>
        public ConfigureStatementsWizardFormViewModel FormModel
        {
            get
            {
                return base.FormModel as NORDABEX.UMS.Client.ViewModels.Wizards.ConfigureStatements.ConfigureStatementsWizardFormViewModel;
            }
        }
        public Client.ViewModels.ConfigureStatements.CompanyStatementServiceConfigViewModelCollection ServicesFilterConditions
        {
            get { return _ServicesFilterConditions; }
        }
        public NORDABEX.UMS.Client.ViewModels.ConfigureStatements.CompanyStatementServiceConfigViewModel SelectedService
        {
            get { return _SelectedService; }
            set
            {
                if (_SelectedService == value)
                    return;

                _SelectedService = value;

                lock (SelectedServiceLock)
                {
                    if (_SelectedService != null)
                        DetachSelectedService(_SelectedService);

                    _SelectedService = value;

                    if (_SelectedService != null)
                        AttachSelectedService(_SelectedService);

                    OnPropertyChanged(() => SelectedService);
                }
            }
        }
        private readonly Object SelectedServiceLock = new Object();

        /// <summary>
        /// Backed by a counter rather than a flag: each true increments and each false decrements,
        /// and the property reads true while the count is above zero. For example, true, true,
        /// false still reads true. A change notification is raised on every set.
        /// </summary>
        public bool IsRefreshing
        {
            get { return _IsRefreshing > 0; }
            set
            {
                if (value)
                    Interlocked.Increment(ref _IsRefreshing);
                else
                    Interlocked.Decrement(ref _IsRefreshing);

                OnPropertyChanged(() => IsRefreshing);
            }
        }
        /// <summary>
        /// Reads SortOrder from each item's Model and returns int.MinValue when the list is empty,
        /// so callers get a defined value instead of the exception Max throws on an empty sequence.
        /// </summary>
        public int MaxLineOrderServices
        {
            get
            {
                return ServicesFilterConditions.Count() <= 0 ? int.MinValue : ServicesFilterConditions.Select(a => a.Model.SortOrder).Max();
            }
        }

        /// <summary>
        /// Mirrors MaxLineOrderServices: this is the lowest Model.SortOrder, or int.MaxValue when
        /// there are no items.
        /// </summary>
        public int MinLineOrderServices
        {
            get
            {
                return ServicesFilterConditions.Count() <= 0 ? int.MaxValue : ServicesFilterConditions.Select(a => a.Model.SortOrder).Min();
            }
        }

        public ICommand ServiceMoveUpCommand
        {
            get { return _ServiceMoveUpCommand; }
        }
        public ICommand ServiceMoveDownCommand
        {
            get { return _ServiceMoveDownCommand; }
        }

        #endregion

        #region Private Properties

        private readonly Client.ViewModels.ConfigureStatements.CompanyStatementServiceConfigViewModelCollection _ServicesFilterConditions;
        private NORDABEX.UMS.Client.ViewModels.ConfigureStatements.CompanyStatementServiceConfigViewModel _SelectedService;
        private readonly NORDABEX.UMS.Client.ViewModels.DelegateCommand _ServiceMoveUpCommand;
        private readonly NORDABEX.UMS.Client.ViewModels.DelegateCommand _ServiceMoveDownCommand;
        public int displayOrder = 0;
        private int _IsRefreshing = 0;
        /// <summary>
        /// A public field set once in the constructor from the access manager.
        /// </summary>
        public int PermissionLevel = 0;

        #endregion

        #region Private Methods

        private void UpdateDescription()
        {
            this.Description = FWK.UI.ResourceHolder.GetString("ConfigureStatementsWizard_Start_Description");
        }

        private void AttachSelectedService(NORDABEX.UMS.Client.ViewModels.ConfigureStatements.CompanyStatementServiceConfigViewModel Service)
        {
            if (Service == null)
                throw new ArgumentNullException("SelectedService");
        }
        private void DetachSelectedService(NORDABEX.UMS.Client.ViewModels.ConfigureStatements.CompanyStatementServiceConfigViewModel Service)
        {
            if (Service == null)
                throw new ArgumentNullException("SelectedService");
        }
        #endregion

        #region Page Overrides

        /// <summary>
        /// This check has a side effect. When there are no errors and the permission level is at
        /// least 7, it rewrites FormModel.Services on each call. Below that level it still returns
        /// true, but nothing is saved.
        /// </summary>
        protected override bool GetCanMoveNextCore()
        {
            if (HasErrors)
                return false;
            if (PermissionLevel >= 7)
                SaveToBaseObject();
            return true;
        }
        /// <summary>
        /// Back and Finish are always disabled on this page, while Cancel is always allowed.
        /// </summary>
        protected override bool GetCanMoveBackCore()
        {
            return false;
        }
        protected override bool GetCanFinishCore()
        {
            return false;
        }
        protected override bool GetCanCancelCore()
        {
            return true;
        }
        protected override void OnActivated(MoveDirection Direction)
        {
        }

        protected override void OnDeactivated(MoveDirection Direction)
        {

        }

        protected override bool ValidateMoveBackCore()
        {
            return false;
        }

        /// <summary>
        /// Uses the same aggregated HasErrors as GetCanMoveNextCore, so any item with errors blocks
        /// moving on.
        /// </summary>
        protected override bool ValidateMoveNextCore()
        {
            return !HasErrors;
        }

        protected override System.Type GetNextPageModelCore()
        {
            return typeof(Client.ViewModels.Wizards.ConfigureStatements.ConfigureStatementsConfigCalcPageViewModel);
        }
        #endregion

        /// <summary>
        /// Finds the item with the greatest SortOrder below the selected one and swaps the two
        /// values. For example, with orders 1, 3 and 5 and the item at 3 selected, the neighbour is
        /// 1, and afterwards the selected item holds 1 and the other holds 3. If no lower item
        /// exists, nothing changes.
        /// </summary>
        private void DoServiceMoveUp()
        {
            if (!CanDoServiceMoveUp())
                return;

            NORDABEX.UMS.Client.ViewModels.ConfigureStatements.CompanyStatementServiceConfigViewModel Service = SelectedService;

            var NextService = ServicesFilterConditions
                            .Where(g => g.SortOrder < Service.SortOrder)
                            .OrderByDescending(g => g.SortOrder)
                            .FirstOrDefault();

            if (NextService == null)
                return;

            int temp = Service.SortOrder;
            Service.SortOrder = NextService.SortOrder;
            NextService.SortOrder = temp;

            NORDABEX.UMS.Client.Common.ViewModels.Common.FilterConditions.BindingListFilterConditionsViewModel<NORDABEX.UMS.Client.ViewModels.ConfigureStatements.CompanyStatementServiceConfigViewModel> SortedServices = new NORDABEX.UMS.Client.Common.ViewModels.Common.FilterConditions.BindingListFilterConditionsViewModel<NORDABEX.UMS.Client.ViewModels.ConfigureStatements.CompanyStatementServiceConfigViewModel>();
            // Rebuilds the list in SortOrder order. Every item is kept, whatever its SortOrder;
            // items with equal values keep their current relative order.
            foreach (var item in ServicesFilterConditions.OrderBy(a => a.SortOrder).ToList())
                SortedServices.AllItems.Add(item);

            // Clearing and re-adding the same objects puts the bound collection in its new order.
            // The selection is then restored by matching on Service, going through the
            // SelectedService setter.
            ServicesFilterConditions.Clear();
            foreach (var item in SortedServices.AllItems)
            {
                ServicesFilterConditions.Add(item);
                if (item.Service == Service.Service)
                {
                    SelectedService = item;
                }
            }
        }
        /// <summary>
        /// An item whose SortOrder is 0 or less cannot be moved up, even if other items have lower
        /// values.
        /// </summary>
        private bool CanDoServiceMoveUp()
        {
            return SelectedService != null && SelectedService.SortOrder > 0;
        }
        /// <summary>
        /// The reverse of DoServiceMoveUp: the neighbour is the item with the smallest SortOrder
        /// above the selected one. For example, with orders 1, 3 and 5 and the item at 3 selected,
        /// the two swap to 5 and 3.
        /// </summary>
        private void DoServiceMoveDown()
        {
            if (!CanDoServiceMoveDown())
                return;

            NORDABEX.UMS.Client.ViewModels.ConfigureStatements.CompanyStatementServiceConfigViewModel Service = SelectedService;

            var NextService = ServicesFilterConditions
                            .Where(a => a.SortOrder > Service.SortOrder)
                            .OrderBy(a => a.SortOrder)
                            .FirstOrDefault();

            if (NextService == null)
                return;

            int temp = Service.SortOrder;
            Service.SortOrder = NextService.SortOrder;
            NextService.SortOrder = temp;

            NORDABEX.UMS.Client.Common.ViewModels.Common.FilterConditions.BindingListFilterConditionsViewModel<NORDABEX.UMS.Client.ViewModels.ConfigureStatements.CompanyStatementServiceConfigViewModel> SortedServices = new NORDABEX.UMS.Client.Common.ViewModels.Common.FilterConditions.BindingListFilterConditionsViewModel<NORDABEX.UMS.Client.ViewModels.ConfigureStatements.CompanyStatementServiceConfigViewModel>();
            // Rebuilds the list the same way as DoServiceMoveUp, so the collection again follows
            // SortOrder and the moved item stays selected.
            foreach (var item in ServicesFilterConditions.OrderBy(a => a.SortOrder).ToList())
                SortedServices.AllItems.Add(item);

            ServicesFilterConditions.Clear();
            foreach (var item in SortedServices.AllItems)
            {
                ServicesFilterConditions.Add(item);
                if (item.Service == Service.Service)
                {
                    SelectedService = item;
                }
            }
        }
        /// <summary>
        /// Only a selection is required. When the selected item is already last, DoServiceMoveDown
        /// finds no higher neighbour and returns without change.
        /// </summary>
        private bool CanDoServiceMoveDown()
        {
            return SelectedService != null;
        }
        /// <summary>
        /// Fetches the configurations from the server again and replaces FormModel.Services with
        /// new view models built from them. Values from the page items are then copied across,
        /// matched by Model.ServiceID. Page items with no match are ignored, and fetched services
        /// with no match keep their server values.
        /// </summary>
        private void SaveToBaseObject()
        {
            // The query is deferred, so the remote call and the view model construction happen
            // when AddRange enumerates it.
            var companyStatementService = Client.Utils.RemoteObjects.Invoke((NORDABEX.UMS.Interfaces.ICompany x) => x.ListCompanyStatementServiceConfigs(NORDABEX.UMS.Client.Common.NORDABEXInit.CompanyID)).Select(g => new Client.ViewModels.ConfigureStatements.CompanyStatementServiceConfigViewModel(g));
            FormModel.Services = new ObservableCollection<Client.ViewModels.ConfigureStatements.CompanyStatementServiceConfigViewModel>();
            FormModel.Services.AddRange(companyStatementService);
            foreach (var item in ServicesFilterConditions)
            {
                foreach (var service in FormModel.Services)
                {
                    if (item.Model.ServiceID == service.Model.ServiceID)
                    {
                        service.SortOrder = item.SortOrder;
                        service.IsMultiFixed = item.IsMultiFixed;
                        service.MultiFixedCount = item.MultiFixedCount;
                        service.IsMetered = item.IsMetered;
                        service.MeterCount = item.MeterCount;
                        service.IncludeUsageHistory = item.IncludeUsageHistory;
                        service.UsageHistoryPeriodCount = item.UsageHistoryPeriodCount;
                        service.HasTiers = item.HasTiers;
                        service.TierCount = item.TierCount;
                        service.RegisterCount = item.RegisterCount;
                        service.HasSupplementalTiers = item.HasSupplementalTiers;
                        service.SupplementalTierCount = item.SupplementalTierCount;
                        service.HasServiceDependentBaseTiers = item.HasServiceDependentBaseTiers;
                        service.ServiceDependentBaseTierCount = item.ServiceDependentBaseTierCount;
                        service.HasContractCount = item.HasContractCount;
                        service.ContractCount = item.ContractCount;
                        // A count is cleared whenever its enabling flag is off, so disabled
                        // features never carry stale counts. For example, IsMetered false with
                        // MeterCount 4 and RegisterCount 2 is saved as 0 and 0. RegisterCount is
                        // tied to IsMetered; it has no flag of its own.
                        if (!service.IsMetered)
                        {
                            service.MeterCount = 0;
                            service.RegisterCount = 0;
                        }
                        if (!service.IncludeUsageHistory)
                        {
                            service.UsageHistoryPeriodCount = 0;
                        }
                        if (!service.IsMultiFixed)
                        {
                            service.MultiFixedCount = 0;
                        }
                        if (!service.HasTiers)
                        {
                            service.TierCount = 0;
                        }
                        if (!service.HasSupplementalTiers)
                        {
                            service.SupplementalTierCount = 0;
                        }
                        if (!service.HasServiceDependentBaseTiers)
                        {
                            service.ServiceDependentBaseTierCount = 0;
                        }
                        if (!service.HasContractCount)
                        {
                            service.ContractCount = 0;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// True when the page itself or any listed item has changes.
        /// </summary>
        public override bool HasChanges
        {
            get
            {
                if (!base.HasChanges)
                    if (ServicesFilterConditions != null)
                        return ServicesFilterConditions.Any(x => x.HasChanges);
                    else
                        return false;
                else
                    return true;
            }
        }

        /// <summary>
        /// True when the page itself or any listed item reports errors, which is what
        /// GetCanMoveNextCore and ValidateMoveNextCore rely on.
        /// </summary>
        public override bool HasErrors
        {
            get
            {
                if (!base.HasErrors)
                    if (ServicesFilterConditions != null)
                        return ServicesFilterConditions.Any(x => x.HasErrors);
                    else
                        return false;
                else
                    return true;
            }
        }

        /// <summary>
        /// The getter reports only the page's own setting, while the setter also pushes the value
        /// to every current item. Items added later do not receive it through this property.
        /// </summary>
        public override bool IsDataAnnotationValidationEnabled
        {
            get
            {
                return base.IsDataAnnotationValidationEnabled;
            }
            set
            {
                base.IsDataAnnotationValidationEnabled = value;

                ServicesFilterConditions.ForEach(x => x.IsDataAnnotationValidationEnabled = value);
            }
        }

        /// <summary>
        /// Clears the change state of the page first, then of each listed item, so HasChanges reads
        /// false afterwards unless something changes again.
        /// </summary>
        public override void ResetHasChanges()
        {
            base.ResetHasChanges();

            ServicesFilterConditions.ForEach(x => x.ResetHasChanges());
        }

        /// <summary>
        /// Raises change notifications for the page and then for each listed item, so bindings to
        /// the items refresh as well.
        /// </summary>
        public override void NotifyAllPropertiesChanged()
        {
            base.NotifyAllPropertiesChanged();

            ServicesFilterConditions.ForEach(x => x.NotifyAllPropertiesChanged());
        }
    }
}
