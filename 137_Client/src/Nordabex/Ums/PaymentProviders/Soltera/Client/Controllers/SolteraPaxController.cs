/*
 * Runs the modal dialog that takes a card-present payment on a terminal through
 * SolteraPaxViewModel, and exposes five commands whose availability is computed from the view
 * model's connection and transaction flags. Authorize is the entry point. It builds a presenter
 * and this controller, calls Initialize to create the view model and bind the view, shows the
 * dialog modally, and then returns whatever authorization the view model recorded. A transaction
 * can only start after Connect succeeds, and once the view model reports an approved transaction
 * all five commands report that they cannot execute.
 */
using System.Windows.Forms;
using System.Windows.Input;
using NORDABEX.UMS.Client.Controllers;
using NORDABEX.UMS.Client.Services;
using NORDABEX.UMS.Client.Settings.Controllers;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Views;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.PaymentGateway;
using Nordabex.Ums.PaymentProviders.Soltera.Client.ViewModels;
using Nordabex.Ums.PaymentProviders.Soltera.Client.Views;


namespace Nordabex.Ums.PaymentProviders.Soltera.Client.Controllers
{
    public class SolteraPaxController : UmsPersistController<SolteraPaxViewModel>
    {
        /// <summary>
        /// The commands are created before Parameter is assigned. That order works only because
        /// none of them is executed or queried until Initialize has created the view model.
        /// </summary>
        public SolteraPaxController(IUmsView uView, IUmsMessageService uMsgSvc, IUmsErrorService uErrSvc, PaymentGatewayParameter parameter)
            : base(uView, uMsgSvc, uErrSvc)
        {
            ConnectCommand = new DelegateCommand(DoConnect, CanConnect);
            DisconnectCommand = new DelegateCommand(DoDisconnect, CanDisconnect);
            StartTransactionCommand = new DelegateCommand(DoStartTransaction, CanStartTransaction);
            AbortTransactionCommand = new DelegateCommand(DoAbortTransaction, CanAbortTransaction);
            UseHostedFormCommand = new DelegateCommand(DoUseHostedForm, CanUseHostedForm);
            Parameter = parameter;
        }

        #region properties
        public ICommand ConnectCommand { get; }
        public ICommand DisconnectCommand { get; }
        public ICommand StartTransactionCommand { get; }
        public ICommand AbortTransactionCommand { get; }
        public ICommand UseHostedFormCommand { get; }
        private PaymentGatewayParameter Parameter { get; }
        #endregion

        #region methods
        /// <summary>
        /// The dialog has nothing to save, so persisting always reports success.
        /// </summary>
        protected override bool PersistCore()
        {
            return true;
        }

        /// <summary>
        /// There is nothing to reload, so refreshing always reports success.
        /// </summary>
        protected override bool RefreshCore()
        {
            return true;
        }
        #endregion

        #region overrides
        /// <summary>
        /// Creates the view model from the payment parameter and makes the controller itself the
        /// view's DataContext, so the view binds to the commands here and reaches the view model
        /// through ViewModel. Authorize shows the dialog only when this returns true.
        /// </summary>
        public override bool Initialize()
        {
            return TryExecute(() =>
            {
                ViewModel = new SolteraPaxViewModel(Parameter);
                View.DataContext = this;
                return true;
            });
        }
        #endregion

        #region commands
        /// <summary>
        /// The view model only configures the connection and queues the INIT request on a worker
        /// thread, so this returns before the terminal answers.
        /// </summary>
        private void DoConnect(object commandParameter)
        {
            TryExecute(() =>
            {
                ViewModel.Connect();
            });
        }

        /// <summary>
        /// Connecting is offered only while not connected and no approved transaction exists.
        /// </summary>
        private bool CanConnect(object commandParameter)
        {
            return !ViewModel.IsConnected && !ViewModel.IsTransactionApproved;
        }

        private void DoDisconnect(object commandParameter)
        {
            ViewModel.Disconnect();
        }

        /// <summary>
        /// Disconnecting is blocked during a running transaction and after an approval, matching
        /// the same guard inside ViewModel.Disconnect.
        /// </summary>
        private bool CanDisconnect(object commandParameter)
        {
            return ViewModel.IsConnected && !ViewModel.IsTransactionStarted && !ViewModel.IsTransactionApproved;
        }

        /// <summary>
        /// The command parameter carries the tender type string, such as SolteraPaxViewModel.Debit
        /// or Credit. A non-string parameter arrives as null.
        /// </summary>
        private void DoStartTransaction(object commandParameter)
        {
            TryExecute(() =>
            {
                ViewModel.StartTransaction(commandParameter as string);
            });
        }

        /// <summary>
        /// Starting is allowed while connected and before any approval. IsTransactionStarted is not
        /// checked here.
        /// </summary>
        private bool CanStartTransaction(object commandParameter)
        {
            return ViewModel.IsConnected && !ViewModel.IsTransactionApproved;
        }

        private void DoAbortTransaction(object commandParameter)
        {
            ViewModel.AbortTransaction();
        }

        /// <summary>
        /// CanAbort is cleared by the status poller once the terminal reports submission to the
        /// host or a next-card prompt.
        /// </summary>
        private bool CanAbortTransaction(object commandParameter)
        {
            return ViewModel.IsConnected && ViewModel.CanAbort && !ViewModel.IsTransactionApproved;
        }

        /// <summary>
        /// Only a Yes answer stores the per-user setting as the string "True" and then passes true
        /// to the unload path. A No answer changes nothing.
        /// </summary>
        private void DoUseHostedForm(object commandParameter)
        {
            if (MessageService.AskYesNoQuestion("The payment will be cancelled and any future Card Present payment will use the Hosted Payment form. Do you want to continue?", "Hosted Payment Form"))
            {
                ClientSettingsManager.SetApplicationSettingValue("SolteraUseCardPresentHPF", AccessManager.UserIDNo, true.ToString());
                OnUnloadCore(true);
            }
        }

        /// <summary>
        /// Switching to the hosted form is possible only when no transaction is running or
        /// approved.
        /// </summary>
        private bool CanUseHostedForm(object commandParameter)
        {
            return !ViewModel.IsTransactionStarted && !ViewModel.IsTransactionApproved;
        }

        protected override bool OnUnloadCore(bool? result)
        {
            return base.OnUnloadCore(result);
        }
        #endregion

        #region helpers
        /// <summary>
        /// Owns the presenter for the length of the call, because the using block disposes it after
        /// the modal dialog returns. The returned authorization stays null unless a transaction
        /// finished while the dialog was open. When initialization fails, the result carries only
        /// an error message.
        /// </summary>
        internal static GatewayAuthorization Authorize(PaymentGatewayParameter parameter, IWin32Window owner)
        {
            using (var presenter = new SolteraPaxPresenter())
            {
                var c = new SolteraPaxController(presenter.View, new UmsMessageService(presenter), new UmsErrorService(null), parameter);
                presenter.OwnerForm = owner;
                if (c.Initialize())
                {
                    presenter.ShowDialog();
                    return c.ViewModel.Authorization;
                }
                return new GatewayAuthorization {ErrorMessage = "Error initializing provider"};
            }
        }
        #endregion
    }
}
