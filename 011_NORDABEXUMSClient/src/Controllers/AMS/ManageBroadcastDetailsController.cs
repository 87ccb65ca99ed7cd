/*
 * Displays the details of one broadcast in a form hosted in the main MDI window, and lets the user
 * ask the remote service to update that broadcast's status. The constructor stores the broadcast
 * and type ids and then calls Initialize. Initialize creates the commands and triggers Refresh, so
 * data is loaded before Show assigns the DataContext. Saving does nothing and always reports
 * success.
 */
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Services;
using NORDABEX.UMS.Client.Views.AMS;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI.Views;
using System.Windows;
using System.Windows.Input;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common;
using NORDABEX.UMS.SDK.Common.Exceptions;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.AMS;
using NORDABEX.UMS.Shared.Models.AMS;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using System;
using NORDABEX.UMS.Client.ViewModels.AMS;
using NORDABEX.UMS.Shared.Models;
using UMSwinAMS = NORDABEX.UMS.Client.Forms.AMS;
using AccessManager = NORDABEX.UMS.FWK.UI.AccessManager;
using IWin32Window = System.Windows.Forms.IWin32Window;
using MessageBox = NORDABEX.UMS.Client.Services.UmsMessageService;
using ErrorService = NORDABEX.UMS.Client.Services.UmsErrorService;

namespace NORDABEX.UMS.Client.Controllers.AMS
{
    public class ManageBroadcastDetailsController : UmsPersistController<BroadcastDataViewModel>
    {
        #region fields
        /// <summary>
        /// Broadcast whose data each refresh fetches.
        /// </summary>
        int broadcastID;
        /// <summary>
        /// Cast to AMSType when the status update is requested.
        /// </summary>
        int amsTypeID;
        #endregion

        public ICommand ViewReportCommand { get; private set; }
        public ICommand RefreshBroadcastStatusCommand { get; private set; }

        public ManageBroadcastDetailsController(
            int broadcastID,
            int amsTypeID,
            IUmsView view,
            IUmsMessageService messageService,
            IUmsErrorService errorService
            )
            : base(view, messageService, errorService)
        {
            // INITIALIZE MEMBERS
            this.broadcastID = broadcastID;
            this.amsTypeID = amsTypeID;
            // Loading happens inside the constructor, so a controller is populated as soon as it
            // exists.
            Initialize();
        }

        protected override bool PersistCore()
        {
            return true;
        }

        protected override bool RefreshCore()
        {
            // Each refresh replaces the whole ViewModel with a fresh copy from the service.
            var broadcast = RemoteObjects.Invoke<IAMSService, BroadcastData>(s => s.GetBroadcastData(broadcastID));
            ViewModel = BroadcastDataViewModel.FromModel(broadcast);
            return true;
        }

        public override bool Initialize()
        {
            ViewReportCommand = new ViewModels.DelegateCommand(ViewReport, CanViewReport);
            RefreshBroadcastStatusCommand = new ViewModels.DelegateCommand(RefreshBroadcastStatus);

            this.Refresh();
            return true;
        }

        public static void Show(int broadcastID, IWin32Window owner, int amsTypeID)
        {
            UMSwinAMS.ManageBroadcastDetailsHost view = new UMSwinAMS.ManageBroadcastDetailsHost();
            MessageBox messageService = new MessageBox(view);
            ErrorService errorService = new ErrorService(view);
            // Assumes the host's ElementHost child is a ManageBroadcastDetailsView; any other
            // child makes winView null.
            ManageBroadcastDetailsView winView =
                view.ElementHost.Child as NORDABEX.UMS.Client.Views.AMS.ManageBroadcastDetailsView;
            winView.Presenter = view;
            winView.OwnerForm = owner;

            // This constructor already fetches the broadcast, so the data is loaded before the
            // form is shown.
            ManageBroadcastDetailsController controller = new ManageBroadcastDetailsController(broadcastID, amsTypeID, winView, messageService, errorService);
            winView.DataContext = controller;
            AccessManager.CUSIMDI.ShowForm(view, true);
        }

        public void RefreshBroadcastStatus()
        {
            // The status update runs first, so the reload that follows picks up its result; an
            // update error is reported, but the reload still runs.
            UpdateBroadcast(ViewModel.MsgSystemBroadcastID);
            TryExecute(() => RefreshCore());
        }

        /// <summary>
        /// The service's bool result is ignored; any exception is turned into an error message
        /// instead of being passed to the caller.
        /// </summary>
        private void UpdateBroadcast(int MsgSystemBroadcastID)
        {
            try
            {
                RemoteObjects.Invoke<IAMSService, bool>(objAMSService =>
                      objAMSService.UpdateBroadcastStatus(NORDABEXInit.CompanyID, (AMSType)amsTypeID, MsgSystemBroadcastID, NORDABEXInit.UserIDNo));
            }
            catch (SDKException ex)
            {
                // Only SDK exceptions are also passed to the publisher; the other two handlers
                // only show the message.
                Publisher.Publish(ex);
                MessageService.ShowError(ErrorService.GetErrorMessage(ex));
            }
            catch (FacadeException ex)
            {
                MessageService.ShowError(ErrorService.GetErrorMessage(ex));
            }
            catch (Exception ex)
            {
                MessageService.ShowError(ErrorService.GetErrorMessage(ex));
            }
        }

        void ViewReport()
        {
        }

        bool CanViewReport()
        {
            return false;
        }
    }
}
