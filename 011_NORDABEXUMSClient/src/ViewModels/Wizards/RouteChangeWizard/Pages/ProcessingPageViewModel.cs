/*
 * Sends either the combine request or the split request to the location service when the page is
 * entered going forward, then moves the wizard on by itself. On success it moves next. On failure
 * it shows the error and moves back. The service call runs on a thread-pool thread, and
 * IsProcessing disables back and next while it runs. Cancel is always disabled on this page.
 */
using System;
using System.Threading.Tasks;
using NORDABEX.UMS.Client.ViewModels.Locations;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Client.Common.Utils;

namespace NORDABEX.UMS.Client.ViewModels.Wizards.RouteChangeWizard.Pages
{
    public class ProcessingPageViewModel : WizardPageViewModel<RouteChangeWizard>
    {
        #region Members

        /// <summary>
        /// Set to true inside the background task and to false after the await, so its change
        /// notifications are raised from both threads.
        /// </summary>
        bool isProcessing;

        #endregion
        #region Constructors

        public ProcessingPageViewModel()
        {
            Name = Globalization.GetMessage("MSG_PROCESSING_NAME");
            Description = Globalization.GetMessage(ClientMessageName.PROCESSING_DESC);
        } 

        #endregion
        #region Properties
        
        public bool IsProcessing
        {
            get { return isProcessing; }
            private set
            {
                if (isProcessing != value)
                {
                    this.OnPropertyChanging(() => IsProcessing);
                    isProcessing = value;
                    this.OnPropertyChanged(() => IsProcessing);
                }
            }
        } 

        #endregion
        #region Overrides

        protected override bool GetCanCancelCore()
        {
            return false;
        }

        protected override bool GetCanFinishCore()
        {
            return true;
        }

        protected override bool GetCanMoveBackCore()
        {
            return !IsProcessing;
        }

        protected override bool GetCanMoveNextCore()
        {
            return !IsProcessing;
        }
        
        /// <summary>
        /// The override returns void, hence async void. Service exceptions are caught inside
        /// ProcessAsync, but anything thrown later by MoveNext, MoveBack or ShowError leaves this
        /// method unobserved by a caller.
        /// </summary>
        protected override async void OnActivated(MoveDirection direction)
        {
            // Entering backward does not resend the request.
            if (direction == MoveDirection.Forward)
            {
                await ProcessAsync();
            }
        }
        
        protected override void OnDeactivated(MoveDirection direction)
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

        #endregion
        #region Methods

        private async Task ProcessAsync()
        {
            // The exception is held in a local so that error handling runs after the await, not on
            // the worker thread.
            Exception error = null;

            // Offload work to another thread to prevent the UI from hanging
            await Task.Run(() =>
            {
                IsProcessing = true;

                try
                {
                    switch (FormModel.WizardMode)
                    {
                        case RouteChangeWizardMode.Combine:
                            // Only the combine branch runs inside a MinimumSeconds(1.0) scope,
                            // which is disposed when the call returns. The split branch has no
                            // such scope.
                            using (new MinimumSeconds(1.0))
                            {
                                // The view-model request is converted to a model before the call,
                                // and the lambda captures that converted model.
                                var request = FormModel.CombineRoutesRequest.ToModel();
                                Client.Utils.RemoteObjects.Invoke<ILocation>(l => l.CombineRoutes(request, AccessManager.UserIDNo));
                            }
                            break;
                        case RouteChangeWizardMode.Split:
                            // Unlike the combine branch, this one uses a different invoke helper
                            // and passes SplitRouteRequest as is. Any other mode matches neither
                            // case and is treated as success.
                            WcfFactoryController.Invoke<ILocation>(l => l.SplitRoute(FormModel.SplitRouteRequest, AccessManager.UserIDNo));
                            break;
                    }

                }
                catch (Exception ex)
                {
                    error = ex;
                }
            });

            // Reset whatever the outcome, which re-enables navigation before the page moves the
            // wizard.
            IsProcessing = false;
            if (error == null)
            {
                FormModel.MoveNext();
            }
            else
            {
                // The error is shown before moving back, so the user lands on the previous page
                // with the message and the request still filled in.
                FormModel.ShowError(error);
                FormModel.MoveBack();
            }
        } 

        #endregion
    }
}
