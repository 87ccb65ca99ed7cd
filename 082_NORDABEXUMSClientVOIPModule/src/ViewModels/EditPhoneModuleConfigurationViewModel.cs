/*
 * Loads all phone configurations from the VOIP remote module on a background thread into a
 * filterable collection, makes the current company's configuration the current item, and on OK
 * validates the configurations and saves them back before closing. Initialize starts
 * InitializeCore on a new thread, and InitializeLock makes overlapping loads run one after
 * another. While a load runs, IsInitializing stays true, which keeps the OK command unavailable.
 * OK stops at the first invalid configuration and selects it, and only when every item passes is
 * the whole set sent in one save call and close requested with true. Close requests close with
 * false and saves nothing, and load or save errors are shown in a message box.
 */
using NORDABEX.UMS.Client.Common.Controls;
using NORDABEX.UMS.Client.Common.ViewModels.Common.FilterConditions;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.VOIP;
using System;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Input;

namespace NORDABEX.UMS.Client.VOIPModule.ViewModels
{
    public class EditPhoneModuleConfigurationViewModel: FormViewModelBase
    {
        /// <summary>
        /// Held for the whole of each background load, so a second Initialize call waits for the
        /// first to finish before it clears and refills the collection.
        /// </summary>
        private readonly object InitializeLock = new object();

        /// <summary>
        /// A counter, not a flag: each true adds one and each false subtracts one, so
        /// IsInitializing stays true until every load that raised it has lowered it. Interlocked
        /// keeps the count correct when background threads change it.
        /// </summary>
        private int _IsInitializing;
        private readonly ObservableCollectionFilterConditionsViewModel<PhoneConfigurationViewModel> _ConfigurationsFilterConditions;
        private readonly DelegateCommand _OKCommand;
        private readonly DelegateCommand _CloseCommand;


        public ObservableCollectionFilterConditionsViewModel<PhoneConfigurationViewModel> ConfigurationsFilterConditions
        {
            get { return _ConfigurationsFilterConditions; }
        }

        public bool IsInitializing
        {
            get { return _IsInitializing > 0; }
            private set
            {
                if (value) Interlocked.Increment(ref _IsInitializing);
                else Interlocked.Decrement(ref _IsInitializing);

                OnPropertyChanged(() => IsInitializing);
            }
        }

        public ICommand OKCommand
        {
            get { return this._OKCommand; }
        }

        public ICommand CloseCommand
        {
            get { return this._CloseCommand; }
        }

        public EditPhoneModuleConfigurationViewModel()
        {
            this._ConfigurationsFilterConditions = new ObservableCollectionFilterConditionsViewModel<PhoneConfigurationViewModel>();
            // Each command pairs an action with a guard, and each action checks its own guard
            // again because it can be called directly.
            this._OKCommand = new DelegateCommand(DoOKCommand, CanDoOKCommand);
            this._CloseCommand = new DelegateCommand(DoCloseCommand, CanDoCloseCommand);
        }

        public void Initialize()
        {
            // Returns at once, before the load finishes. The load, its wait cursor and any error
            // message all happen on the background thread.
            new Thread(InitializeCore) { IsBackground = true }.Start();
        }

        private void InitializeCore()
        {
            lock (InitializeLock)
            {
                IsInitializing = true;
                UseWaitCursor = true;
                try
                {
                    // Cleared before the remote call, so a failed or null load leaves an empty
                    // list rather than the previous items.
                    ConfigurationsFilterConditions.ClearItems();
                    var ConfigurationModelCollection
                        = RemoteObjects.Invoke<IVOIPModule, ModelCollection<VOIPConfiguration>>(x => x.GetAllPhoneConfigurations());

                    // A null result returns here, but the finally block still clears the wait
                    // cursor and lowers IsInitializing.
                    if (null == ConfigurationModelCollection) return;

                    using (ConfigurationsFilterConditions.DeferUpdate())
                    {
                        ConfigurationsFilterConditions.AllItems
                            .AddRange(ConfigurationModelCollection.Select(o => new PhoneConfigurationViewModel(o)));
                    }

                    // Filtering runs once, after the whole batch has been added inside the
                    // deferred-update scope.
                    ConfigurationsFilterConditions.ApplyFilter();

                    // Picks the first configuration whose company matches AccessManager.CompanyID
                    // and skips items with no company. If none matches, the first item becomes
                    // current, and an empty view leaves the current position unchanged.
                    var preferredItem = ConfigurationsFilterConditions.AllItemsView.Cast<PhoneConfigurationViewModel>()
                        .Where(o => o.Company != null && o.Company.CompanyID == AccessManager.CompanyID).FirstOrDefault();
                    if (null != preferredItem)
                    {
                        ConfigurationsFilterConditions.AllItemsView.MoveCurrentTo(preferredItem);
                    }
                    else if (!ConfigurationsFilterConditions.AllItemsView.IsEmpty)
                    {
                        ConfigurationsFilterConditions.AllItemsView.MoveCurrentToFirst();
                    }
                }
                catch (NORDABEX.UMS.ExceptionManager.FacadeException exp)
                {
                    this.ShowMessageBox(Common.CustomMessage.Get(exp), MessageBoxButton.OK, MessageBoxImage.Error);
                }
                catch (Exception exp)
                {
                    this.ShowMessageBox(Common.CustomMessage.Get(exp), MessageBoxButton.OK, MessageBoxImage.Error);
                }
                finally
                {
                    UseWaitCursor = false;
                    IsInitializing = false;
                }
            }
        }

        private void DoOKCommand()
        {
            if (!CanDoOKCommand()) return;

            // Items are checked in order, and the loop stops at the first invalid one, which
            // becomes the selected item. Later items are not marked for validation, and nothing is
            // saved.
            foreach (var o in ConfigurationsFilterConditions.AllItems)
            {
                o.IsValidating = true;
                if (!o.IsValid)
                {
                    ConfigurationsFilterConditions.SelectedItem = o;
                    return;
                }
            }

            try
            {
                // Every item in AllItems goes into a single save call, and close is requested with
                // true only if that call does not throw.
                var Models = new ModelCollection<VOIPConfiguration>();
                Models.AddRange(ConfigurationsFilterConditions.AllItems.Select(o => o.Model));
                RemoteObjects.Invoke<IVOIPModule>(x => x.SavePhoneConfigurations(Models));

                RaiseRequestClose(true);
            }
            catch (NORDABEX.UMS.ExceptionManager.FacadeException exp)
            {
                this.ShowMessageBox(Common.CustomMessage.Get(exp), MessageBoxButton.OK, MessageBoxImage.Error);
            }
            catch (Exception exp)
            {
                this.ShowMessageBox(Common.CustomMessage.Get(exp), MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private bool CanDoOKCommand()
        {
            // OK is disabled during a load and when there are no configurations to save.
            return !IsInitializing && ConfigurationsFilterConditions.AllItems.Count > 0;
        }

        private void DoCloseCommand()
        {
            if (!CanDoCloseCommand()) return;
            RaiseRequestClose(false);
        }

        private bool CanDoCloseCommand()
        {
            return true;
        }

        protected override string GetFormText()
        {
            return ResourceHolder.GetString("VOIPModuleConfiguration");
        }
    }
}
