/*
 * Shows a modal dialog that asks the user to choose between a service request and a work order.
 * GetServiceOrderType builds the window and controller, initializes it, shows the dialog and
 * returns the stored choice. Each of the two commands writes its type into the view model and then
 * calls OnUnloadCore(false). Persist and refresh do nothing and report success.
 */
namespace NORDABEX.UMS.Client.Common.Controllers.ServiceOrders.TypeSelection
{
    #region Using Directives

    using System.Windows.Forms;

    using NORDABEX.UMS.Client.Common.ViewModels.ServiceOrders.TypeSelection;
    using NORDABEX.UMS.Client.Common.Windows.ServiceOrders;
    using NORDABEX.UMS.Client.Controllers;
    using NORDABEX.UMS.Client.Services;
    using NORDABEX.UMS.Client.ViewModels;
    using NORDABEX.UMS.Shared.Models.ServiceOrders;


    #endregion Using Directives

    public class ServiceOrderTypeSelectionController : UmsPersistController<ServiceOrderTypeSelectionViewModel>
    {
        #region Constructors

        public ServiceOrderTypeSelectionController(FWK.UI.Views.IUmsView uView, IUmsMessageService uMsgSvc, IUmsErrorService uErrSvc) : base(uView, uMsgSvc, uErrSvc)
        {
            // The choice is stored before OnUnloadCore runs, so GetServiceOrderType can read it
            // after ShowDialog returns. The null check covers a command firing when no view model
            // was created.
            _serviceRequestTypeSelectedCommand = new DelegateCommand(() =>
            {
                if (ViewModel != null)
                {
                    ViewModel.SelectedSOType = ServiceOrderType.ServiceRequest;
                }
                OnUnloadCore(false);
            }, () => true);

            _workOrderTypeSelectedCommand = new DelegateCommand(() =>
            {
                if (ViewModel != null)
                {
                    ViewModel.SelectedSOType = ServiceOrderType.WorkOrder;
                }
                OnUnloadCore(false);
            }, () => true);
        }

        #endregion Constructors

        #region Properties

        #region Commands

        private DelegateCommand _serviceRequestTypeSelectedCommand;

        public DelegateCommand ServiceRequestTypeSelectedCommand => _serviceRequestTypeSelectedCommand;

        private DelegateCommand _workOrderTypeSelectedCommand;

        public DelegateCommand WorkOrderTypeSelectedCommand => _workOrderTypeSelectedCommand;

        #endregion Commands

        #endregion Properties

        #region Methods

        /// <summary>
        /// Falls back to the MDI form as owner when none is given, and shows the dialog only if
        /// Initialize succeeds. The result is read before the using block disposes the form. It is
        /// null when ViewModel was never set.
        /// </summary>
        public static ServiceOrderType? GetServiceOrderType(IWin32Window owner)
        {
            using (var form = new ServiceOrderTypeSelectionWindow { OwnerForm = owner ?? FWK.UI.AccessManager.CUSIMDI })
            {
                var controller = new ServiceOrderTypeSelectionController(form.View, new UmsMessageService(form), new UmsErrorService(null));
                if (controller.Initialize())
                {
                    form.ShowDialog();
                }

                return controller.ViewModel?.SelectedSOType;
            }
        }

        /// <summary>
        /// The view model is created before binding so the commands have somewhere to store the
        /// selection.
        /// </summary>
        public override bool Initialize()
        {
            return TryExecute(() =>
            {
                ViewModel = new ServiceOrderTypeSelectionViewModel();

                View.DataContext = this;
                View.Presenter.Text = "Create Service Order";

                return true;
            });
        }

        #endregion Methods

        #region Base Methods

        /// <summary>
        /// Nothing is saved here; the caller reads the selection straight from the view model.
        /// </summary>
        protected override bool PersistCore()
        {
            return true;
        }

        protected override bool RefreshCore()
        {
            return true;
        }

        #endregion Base Methods
    }
}
