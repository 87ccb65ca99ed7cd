/*
 * Lists the payment gateway associations for the gateway held in ActiveGateway. Assigning a
 * different gateway instance raises change notifications for ActiveGateway and GatewayID. It then
 * starts a background thread that clears the filtered list, fetches that gateway's associations
 * through a remote IAdministration call, and reloads the list. Errors during the fetch are shown
 * in a warning message box instead of being thrown. The Close command only closes the window.
 */
using System;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Input;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Admin;
using NORDABEX.UMS.Client.Common.ViewModels.Common.FilterConditions;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Admin;
using MessageBox = System.Windows.MessageBox;

namespace NORDABEX.UMS.Client.Common.ViewModels.Admin
{
    /// <summary>
    ///     Defines the display logic behind the <see cref="ViewPaymentGatewayAssociationsWindow" />.
    /// </summary>
    public class ViewPaymentGatewayAssociationsViewModel : FormViewModelBase
    {

        #region Constructor

        /// <summary>
        ///     Initializes a new instance of the <see cref="ViewPaymentGatewayAssociationsViewModel" /> class.
        /// </summary>
        public ViewPaymentGatewayAssociationsViewModel()
        {
            // The list the view binds to. Only RefreshCore fills it.
            this._AvailableGatewayAssociations = new BindingListFilterConditionsViewModel<GatewayAssociationViewModel>();

            this._CloseCommand = new DelegateCommand(this.DoCloseCommand, this.CanDoCloseCommand);
        }
        #endregion

        #region Data Members

        private readonly DelegateCommand _CloseCommand;
        private GatewayViewModel _ActiveGateway;
        private readonly BindingListFilterConditionsViewModel<GatewayAssociationViewModel> _AvailableGatewayAssociations;
        /// <summary>
        /// Serializes RefreshCore runs when ActiveGateway changes quickly. Each run reads GatewayID
        /// only after taking the lock, so a queued run loads whichever gateway is active at that
        /// moment.
        /// </summary>
        private readonly object RefreshLock = new object();
        #endregion

        #region Properties

        /// <summary>
        ///     Gets or sets the ActiveGateway on this instance.
        /// </summary>
        public GatewayViewModel ActiveGateway
        {
            get
            {
                return this._ActiveGateway;
            }
            set
            {
                // Uses reference comparison. Reassigning the same instance does nothing, while a
                // different instance with the same ID still triggers a refresh.
                if (ReferenceEquals(this._ActiveGateway, value) == true)
                {
                    return;
                }
                this._ActiveGateway = value;
                this.OnPropertyChanged(() => this.ActiveGateway);
                this.OnPropertyChanged(() => this.GatewayID);

                this.Refresh();
            }
        }
        public int GatewayID
        {
            get
            {
                // Returns 0 when no gateway is set, which RefreshCore treats as nothing to load.
                if (this.ActiveGateway == null)
                    return 0;
                return this.ActiveGateway.GatewayID;
            }
        }
        public BindingListFilterConditionsViewModel<GatewayAssociationViewModel> AvailableGatewayAssociations
        {
            get
            {
                return this._AvailableGatewayAssociations;
            }
        }
        /// <summary>
        ///     Gets the CloseCommand on this instance.
        /// </summary>
        public ICommand CloseCommand
        {
            get
            {
                return this._CloseCommand;
            }
        }
        #endregion

        #region Methods

        private void Refresh()
        {
            // The remote fetch runs off the calling thread. IsBackground means this thread does
            // not keep the process alive at exit.
            var t = new System.Threading.Thread(this.RefreshCore) { IsBackground = true };
            t.Start();
        }
        /// <summary>
        ///     Core logic for refreshing the gateway associations.
        /// </summary>
        private void RefreshCore()
        {
            lock (this.RefreshLock)
            {
                int gatewayID = this.GatewayID;
                // The wait cursor covers the whole run, and the finally block resets it after an
                // early return or an error.
                this.UseWaitCursor = true;
                try
                {
                    
                    // The list is cleared before the ID check, so setting ActiveGateway to null
                    // (GatewayID 0) leaves the list empty.
                    this.AvailableGatewayAssociations.ClearItems();

                    if (gatewayID <= 0)
                        return;

                    // The ID is the one captured under the lock. For example, a gateway with ID 7
                    // loads ListPaymentGatewayAssociations(7).
                    var associations = RemoteObjects.Invoke<IAdministration, ModelCollection<GatewayAssociation>>(r => r.ListPaymentGatewayAssociations(gatewayID));
                    // Items are added inside the deferred-update scope, and the filter is applied
                    // once after the scope ends.
                    using (this.AvailableGatewayAssociations.DeferUpdate())
                    {
                        foreach (var association in associations)
                        {
                            this.AvailableGatewayAssociations.AllItems.Add(new GatewayAssociationViewModel(association));
                        }
                    }
                    this.AvailableGatewayAssociations.ApplyFilter();
                }
                catch (FacadeException e)
                {
                    // A facade exception's own message is shown directly.
                    this.ShowMessageBox(base.OwnerWindow, e.Message, ResourceHolder.GetString("PaymentGatewaySelection"), MessageBoxButton.OK,
                                            MessageBoxImage.Warning);
                }
                catch (Exception e)
                {
                    // Any other exception is turned into text through CustomMessage with
                    // ErrorType.Server.
                    this.ShowMessageBox(base.OwnerWindow, CustomMessage.Get(e, ErrorType.Server),
                                            ResourceHolder.GetString("PaymentGatewaySelection"), MessageBoxButton.OK, MessageBoxImage.Warning);
                }
                finally
                {
                    this.UseWaitCursor = false;
                }
            }
        }

        private void DoCloseCommand()
        {
            if (this.CanDoCloseCommand() == false)
            {
                return;
            }
            
            base.RaiseRequestClose(false);
        }
        private bool CanDoCloseCommand()
        {
            // Always true, so Close is always enabled.
            return true;
        }
        /// <summary>
        ///     Returns the form's display text.
        /// </summary>
        /// <returns>{string}</returns>
        protected override string GetFormText()
        {
            // The same resource string is used as the caption of the error message boxes.
            return ResourceHolder.GetString("PaymentGatewaySelection");
        }
        #endregion
    }
}
