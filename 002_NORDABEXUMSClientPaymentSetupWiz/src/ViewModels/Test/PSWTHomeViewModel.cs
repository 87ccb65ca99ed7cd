/*
 * Backs the wizard's test page with two admin-only commands that check a company's payment setup.
 * Both commands read the active company from AccessManager, fetch the company's first relay client
 * credentials through the administration service, and stop with a message box when a call fails or
 * nothing is found. The payment form test also fetches the company's payments gateway and opens a
 * modal TestGatewayWindow whose view model selects the fetched credentials once it has
 * initialized. The relay test checks the relay server, then the client connection, and reports the
 * first failure or a completion message.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using NORDABEX.UMS.Client.Common.ViewModels.Admin;
using NORDABEX.UMS.Client.Common.Windows.Admin;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Admin;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Payments.RelayServer;

namespace NORDABEX.UMS.Client.PaymentSetupWizard.ViewModels.Test
{
    /// <summary>
    /// view model for the <see cref="PSWTHome"/>.
    /// </summary>
    public class PSWTHomeViewModel : PaymentSetupWizardPageViewModelBase<TestPageType>
    {
        private readonly DelegateCommand _TestPaymentFormCommand;
        private readonly DelegateCommand _TestRelayServerCommand;

        /// <summary>
        /// Gets the command associated with testing the Payment Form.
        /// </summary>
        public ICommand TestPaymentFormCommand => _TestPaymentFormCommand;

        /// <summary>
        /// Gets the command associated with testing the Relay Server.
        /// </summary>
        public ICommand TestRelayServerCommand => _TestRelayServerCommand;

        /// <summary>
        /// Initializes a new instance of the <see cref="PSWTHomeViewModel"/> class.
        /// </summary>
        public PSWTHomeViewModel() : base()
        {
            // The can-execute lambdas re-read AccessManager each time they are queried, so the
            // commands follow the current login and company rather than values captured here.
            this._TestPaymentFormCommand = new DelegateCommand(this.DoTestPaymentFormCommand, () => this.CanDoTestPaymentFormCommand());
            this._TestRelayServerCommand = new DelegateCommand(this.DoTestRelayServerCommand, () => this.CanDoTestRelayServerCommand());

            // This subscription keeps a reference to this view model in AccessManager until
            // OnDispose removes it.
            AccessManager.CompanyIDChanged += this.AccessManager_CompanyIDChanged;
        }

        private void AccessManager_CompanyIDChanged(object sender, EventArgs e)
        {
        }

        private void DoTestPaymentFormCommand()
        {
            if (!this.CanDoTestPaymentFormCommand()) return;

            // The company ID is read once into a local, so the remote lookups and the lambdas
            // below all use the same company.
            var ActiveCompanyID = AccessManager.CompanyID;

            if (ActiveCompanyID == 0) return;

            RelayClientCredentials RelayCredentials = null;
            NORDABEX.UMS.Shared.Models.Gateway Gateway = null;

            try
            {
                // FirstOrDefault makes RelayCredentials null when the company has no relay client
                // credentials; that case is reported after the try block instead of throwing.
                RelayCredentials = RemoteObjects.Invoke<Interfaces.IAdministration, RelayClientCredentials>(x => x.ListCompanyRelayClientCredentials(ActiveCompanyID).FirstOrDefault());
                // Skips gateways without a GatewayType and takes the first whose type ID converts
                // to GatewayType.Payments, or null if none match.
                Gateway = RemoteObjects.Invoke<Interfaces.IAdministration, NORDABEX.UMS.Shared.Models.Gateway>(x => x.ListCompanyGateways(ActiveCompanyID)
                                                                                          .Where(o => o.GatewayType != null && o.GatewayType.GatewayTypeID.ToEnum<GatewayType>() == GatewayType.Payments)
                                                                                          .FirstOrDefault());
            }
            catch (FacadeException ex)
            {
                // Service faults are shown directly, and nothing further runs when either lookup
                // fails.
                this.ShowMessageBox(ex);
                return;
            }
            catch (Exception ex)
            {
                this.ShowMessageBox(ex, default(Enumerations.ErrorType));
                return;
            }

            // Credentials are checked before the gateway, so a company missing both sees only the
            // relay-credentials message.
            if (RelayCredentials == null)
            {
                this.ShowMessageBox(ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.NoRelayCredentialsFound));
                return;
            }

            if (Gateway == null)
            {
                this.ShowMessageBox(ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.NoGatewaysFound));
                return;
            }

            try
            {
                var TestViewModel = new TestGatewayViewModel();

                // Runs when TestViewModel finishes initializing and, on success, selects the list
                // entry whose RelayClientCredentialsID matches the fetched credentials; without a
                // match the selection is left unchanged.
                EventHandler<InitEventArgs> InitializedHandler = delegate(object sender, InitEventArgs e)
                {
                    if (!e.Success) return;

                    var rc = TestViewModel.ClientCredentials
                                          .AllItems
                                          .Where(o => o.RelayClientCredentialsID == RelayCredentials.RelayClientCredentialsID)
                                          .FirstOrDefault();

                    if (rc != null)
                        TestViewModel.ClientCredentials.SelectedItem = rc;
                };

                // The handler is attached before InitializeAsync is called so the Initialized
                // event cannot fire before anyone is listening.
                TestViewModel.Initialized += InitializedHandler;

                try
                {
                    // ActiveGateway is set before initialization starts, so initialization can use
                    // the gateway found above.
                    TestViewModel.ActiveGateway = new GatewayViewModel(Gateway);
                    TestViewModel.InitializeAsync();

                    using (var wnd = new TestGatewayWindow())
                    {
                        // Setting the owner makes the dialog modal to the wizard and lets
                        // CenterOwner position it; the finally block clears the owner even if
                        // showing the dialog throws.
                        this.SetWindowOwner(wnd);

                        try
                        {
                            wnd.ViewModel = TestViewModel;

                            wnd.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                            // Blocks until the user closes the test window.
                            wnd.ShowDialog();
                        }
                        finally
                        {
                            this.ClearWindowOwner(wnd);
                        }
                    }
                }
                finally
                {
                    // The handler is detached and the test view model disposed whether or not the
                    // window opened successfully.
                    TestViewModel.Initialized -= InitializedHandler;
                    TestViewModel.Dispose();
                }
            }
            catch (FacadeException ex)
            {
                this.ShowMessageBox(ex);
            }
            catch (Exception ex)
            {
                this.ShowMessageBox(ex, default(Enumerations.ErrorType));
            }
        }

        /// <summary>
        /// Both conditions must hold: the user is an administrator and a company is selected
        /// (nonzero ID).
        /// </summary>
        private bool CanDoTestPaymentFormCommand()
        {
            return AccessManager.IsAdmin && AccessManager.CompanyID != 0;
        }

        private void DoTestRelayServerCommand()
        {
            if (!this.CanDoTestRelayServerCommand()) return;

            var ActiveCompanyID = AccessManager.CompanyID;

            if (ActiveCompanyID == 0) return;

            RelayClientCredentials RelayCredentials = null;

            try
            {
                RelayCredentials = RemoteObjects.Invoke<Interfaces.IAdministration, RelayClientCredentials>(x => x.ListCompanyRelayClientCredentials(ActiveCompanyID).FirstOrDefault());
            }
            catch (FacadeException ex)
            {
                this.ShowMessageBox(ex);
                return;
            }
            catch (Exception ex)
            {
                this.ShowMessageBox(ex, default(Enumerations.ErrorType));
                return;
            }

            if (RelayCredentials == null)
            {
                this.ShowMessageBox(ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.NoRelayCredentialsFound));
                return;
            }

            // The wait cursor stays on for both connection tests; the finally block turns it off
            // on every exit path, including the early returns.
            this.UseWaitCursor = true;
            try
            {
                // Test Server Connection
                if (RelayCredentials.RelayCompanyCredentials == null
                    || RelayCredentials.RelayCompanyCredentials.RelayServer == null
                    || RelayCredentials.RelayCompanyCredentials.RelayServer.RelayServerURL == null)
                {
                    throw new InvalidOperationException("Client credentials do not specify the relay server.");
                }

                // The server is tested first; if it is unreachable, the client test is skipped.
                if (!EditRelayServerViewModel.TestGatewayConnection(RelayCredentials.RelayCompanyCredentials.RelayServer))
                {
                    this.ShowMessageBox(ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.RelayConnectionFailed));
                    return;
                }

                // Test Client Connection
                if (!EditRelayServerViewModel.TestClientConnection(RelayCredentials))
                {
                    this.ShowMessageBox(ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.RelayClientConnectionFailed));
                    return;
                }

                // Shown only when both the server test and the client test return true.
                this.ShowMessageBox(ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.TestRelayComplete));
                return;
            }
            catch (System.ServiceModel.Security.MessageSecurityException ex)
            {
                // MessageSecurityException derives from CommunicationException, so this clause
                // must stay before the CommunicationException clause. When it wraps a
                // FaultException, the inner fault is shown because its message is the more
                // specific one.
                if ((ex.InnerException != null) && (ex.InnerException is System.ServiceModel.FaultException))
                {
                    this.ShowMessageBox(ex.InnerException);
                }
                else
                {
                    this.ShowMessageBox(ex);
                }
                return;
            }
            catch (System.ServiceModel.CommunicationException ex)
            {
                this.ShowMessageBox(ex);
                return;
            }
            catch (System.Net.WebException ex)
            {
                // WebException is not a CommunicationException, so it needs its own clause to be
                // shown without the error-type argument.
                this.ShowMessageBox(ex);
                return;
            }
            catch (Exception ex)
            {
                this.ShowMessageBox(ex, default(Enumerations.ErrorType));
                return;
            }
            finally
            {
                this.UseWaitCursor = false;
            }
        }

        private bool CanDoTestRelayServerCommand()
        {
            return AccessManager.IsAdmin && AccessManager.CompanyID != 0;
        }

        /// <summary>
        /// Gets the next <see cref="TestPageType" /> that should be visible when the Next button for this page is clicked.
        /// </summary>
        /// <returns>the next page type.</returns>
        protected override TestPageType GetNextPageTypeCore() => TestPageType.Home;

        /// <summary>
        /// Gets the back <see cref="TestPageType" /> that should be visible when the Back button for this page is clicked.
        /// </summary>
        /// <returns>the back page type.</returns>
        protected override TestPageType GetBackPageTypeCore() => TestPageType.Home;

        /// <summary>
        /// disposes view-model.
        /// </summary>
        protected override void OnDispose()
        {
            // Removes the subscription made in the constructor before base disposal, so
            // AccessManager no longer holds this view model.
            AccessManager.CompanyIDChanged -= this.AccessManager_CompanyIDChanged;

            base.OnDispose();
        }
    }
}
