/*
 * Runs a payment through a hosted payment page shown in a modal browser window, while a background
 * task polls a relay server for the result. MakeRelayServerPayment builds the form parameter if
 * needed, picks one of two browser window types, posts the parameter as JSON and blocks on
 * ShowDialog. WaitForRelayServerPaymentResult shares the window and a cancellation token source
 * with that call. A relay response or a cancellation closes the window. Cancellation yields a
 * Cancelled response, and a failed browser window ends polling with an exception.
 */
using NORDABEX.UMS.Client.Presentation;
using NORDABEX.UMS.Client.Presentation.Windows;
using NORDABEX.UMS.FWK.UI;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.Relay;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Admin;
using NORDABEX.UMS.Shared.Models.Payments.RelayServer;
using NORDABEX.UMS.Shared.Settings;
using RestSharp.Serialization.Json;
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Forms;
using System.Text;
using NORDABEX.UMS.ExceptionManager;

namespace NORDABEX.UMS.Client.Common.Utils
{
    public class HostedPaymentFormController
    {
        private readonly RelayClientCredentials RelayClientCredentials;
        /// <summary>
        /// Taken from the credentials in the constructor; its URL and web API path are passed to
        /// every poll.
        /// </summary>
        private readonly RelayServer RelayServer;
        private readonly IWin32Window OwnerHandle;

        public HostedPaymentFormController(RelayClientCredentials relayClientCredentials, IWin32Window ownerHandle)
        {
            if (relayClientCredentials == null)
            {
                throw new ArgumentNullException("relayClientCredentials");
            }
            // Both the company credentials and their relay server must be present, because the
            // server is cached here and used by each poll.
            if (relayClientCredentials.RelayCompanyCredentials == null || relayClientCredentials.RelayCompanyCredentials.RelayServer == null)
            {
                throw new ArgumentException("No relay server details provided.", "relayClientCredentials");
            }
            if (ownerHandle == null)
            {
                throw new ArgumentNullException("owner");
            }

            this.RelayClientCredentials = relayClientCredentials;
            this.RelayServer = relayClientCredentials.RelayCompanyCredentials.RelayServer;
            this.OwnerHandle = ownerHandle;
        }

        /// <summary>
        /// Makes payment via hosted payment page utilizing the relay server.  Method will return if timeouts or if there is an explicit error
        /// by the hosted payment form (such as the ps2000 site returning an error on no internet connection where the user is not able
        /// to retry).
        /// </summary>
        public async Task<RelayGatewayResponse> MakeRelayServerPayment(SDK.Common.ExternalInterfaces.PaymentGateway.PaymentGatewayParameter parameter, SDK.Common.ExternalInterfaces.PaymentGateway.IPaymentGatewayClientProvider provider, SDK.Common.ExternalInterfaces.PaymentGateway.HostedPaymentFormParameter hostedPaymentFormParameter)
        {
            try
            {
                if (hostedPaymentFormParameter == null)
                {
                    // When the caller passes no form parameter, the provider builds one from the
                    // payment parameter.
                    hostedPaymentFormParameter = provider.CreateHostedFormParameter(parameter);
                }

                Uri initialUri = new Uri(RemoteSettingsManager.GetRemoteSettings().Nordabex.HostedPaymentFormLoader);
                string relayUsername = this.RelayClientCredentials.UserName;
                // The password bytes are sent to the relay as Base64 text.
                string relayPassword = System.Convert.ToBase64String(this.RelayClientCredentials.Password);
                // True only for card-present payments with one of the two named vendors; it
                // selects WebBrowserWindow and its direct Navigate call. Every other case uses
                // WebBrowserWindow2 and PrepNavigation, so Mercury with CardPresent false gets
                // WebBrowserWindow2.
                bool oldVersion = (parameter.Vendor == SDK.Common.ExternalInterfaces.PaymentGateway.GatewayVendor.NORDABEXPayments ||
                    parameter.Vendor == SDK.Common.ExternalInterfaces.PaymentGateway.GatewayVendor.Mercury)
                    && parameter.CardPresent;

                NordabexWindow browserWindow = CreateWebBrowserWindow(initialUri, oldVersion);

                // Polling starts on a thread pool task before navigation, so it runs while
                // ShowDialog blocks this thread. The token source is created inside the task, so
                // the three-minute limit counts from when the task starts.
                var waitForRelayServerResponseTask = Task.Run(async () =>
                            await this.WaitForRelayServerPaymentResult(parameter.InvoiceId, relayUsername, relayPassword,
                            this.SetupCancellationToken(browserWindow), browserWindow, parameter.CardPresent,
                            hostedPaymentFormParameter.WaitForRelayResponse));
                
                if (oldVersion)
                {
                    ((WebBrowserWindow)browserWindow).WebBrowserObject.Navigate(initialUri, string.Empty, this.GetPostData(hostedPaymentFormParameter), "Content-Type: application/json");
                }
                else
                {
                    ((WebBrowserWindow2)browserWindow).PrepNavigation(initialUri.ToString(), this.GetPostData(hostedPaymentFormParameter), "Content-Type: application/json");
                }
                // Blocks until the window closes, whether the user closes it, the poller closes it
                // on a response, or the cancellation callback closes it.
                browserWindow.ShowDialog();

                // After the window closes, the poller may still be waiting out the cancel timer
                // grace period before it returns.
                RelayGatewayResponse relayResponse = await waitForRelayServerResponseTask;

                return relayResponse;
            }
            catch (AggregateException ex)
            {
                throw ex.InnerExceptions[0];
            }
            catch (Exception ex)
            {
                // Awaiting the task rethrows the poller's own exception. For example, the
                // FacadeException thrown for a failed WebBrowserWindow2 has an inner exception, so
                // it is published and the caller receives the inner general-error exception.
                // Exceptions without an inner exception are rethrown unchanged.
                if (ex.InnerException != null)
                {
                    ExceptionManager.Publisher.Publish(ex);
                    throw ex.InnerException;
                }
                else
                {
                    throw;
                }
            }
        }

        private CancellationTokenSource SetupCancellationToken(NordabexWindow browserWindow)
        {
            // Cancellation may come from the poller's thread, so the close is marshalled to the
            // window's dispatcher; InvokeAsync keeps the cancelling thread from blocking on the
            // UI.
            var cancellationTokenSource = new CancellationTokenSource();

            // If token cancels, close browser window.
            cancellationTokenSource.Token.Register(() =>
            {
                browserWindow.Dispatcher.InvokeAsync(browserWindow.Close);
            });
            // After three minutes the window is closed, and the next cancellation check in the
            // poller returns the Cancelled response unless a relay response was found first.
            cancellationTokenSource.CancelAfter(TimeSpan.FromMinutes(3));
            return cancellationTokenSource;
        }

        private byte[] GetPostData(SDK.Common.ExternalInterfaces.PaymentGateway.HostedPaymentFormParameter hostedPaymentFormParameter)
        {
            var serializer = new JsonSerializer();
            var jsonData = serializer.Serialize(hostedPaymentFormParameter);
            // The parameter is sent as a UTF-8 JSON POST body, matching the Content-Type header
            // given at navigation.
            var postData = Encoding.UTF8.GetBytes(jsonData);
            return postData;
        }

        private async Task<RelayGatewayResponse> WaitForRelayServerPaymentResult(decimal? invoiceId, string relayUsername, string relayPassword, CancellationTokenSource cancellationToken, NordabexWindow browserWindow, bool cardPresent, bool waitForRelayResponse = true)
        {
            // HPF Cancel Timer value
            int hpfCancelTimerValue;
            // The setting is a number of seconds (see the grace wait below). If it is missing or
            // not an integer, TryParse leaves 0, so no grace wait happens. Positive values under
            // 20 are raised to 20, so 7 becomes 20, and 0 is kept.
            if (int.TryParse(NORDABEX.UMS.Client.Utils.RemoteObjects.Invoke<ISetting, SystemSetting>(r => r.FetchSetting(SystemSettingConstants.HostedPaymentFormCancelTimer))?.SettingValue, out hpfCancelTimerValue))
            {
                if (hpfCancelTimerValue != 0 && hpfCancelTimerValue < 20)
                {
                    hpfCancelTimerValue = 20;
                }
            }

            var cancelResponse = new RelayGatewayResponse(SDK.Common.ExternalInterfaces.PaymentGateway.Enums.PaymentGatewayResultType.Cancelled);

            // The first poll waits 5 seconds for card-present payments and 10 otherwise; a
            // cancellation cuts this wait short.
            DateTime timeToWaitUntil = DateTime.Now.AddSeconds(cardPresent ? 5 : 10);
            await WaitCancelableTime(timeToWaitUntil, cancellationToken.Token);

            while (true)
            {
                try
                {
                    // The next deadline is set before the relay call, so the later wait includes
                    // the time the call took and polls start about every 5 seconds.
                    timeToWaitUntil = DateTime.Now.AddSeconds(5);

                    // Call the web api to check for response from relay server.
                    RelayGatewayResponse relayResponse = SDK.Common.ExternalInterfaces.PaymentGateway.RelayServerWebApiUtility.RetrieveResponseFromRelay(invoiceId, relayUsername, relayPassword, this.RelayServer.RelayServerURL.ToString(), this.RelayServer.WebApiPath);
                    // A response wins even when cancellation was already requested. The window is
                    // closed synchronously on its UI thread before returning.
                    if (relayResponse != null)
                    {
                        //Get rid of browser
                        browserWindow.Dispatcher.Invoke(() =>
                        {
                            browserWindow.Close();
                        });
                        return relayResponse;
                    }
                    else
                    {
                        // A closed window without a response means the user closed it, or the
                        // cancellation callback did.
                        if (browserWindow.IsClosed)
                        {
                            if (cancellationToken.IsCancellationRequested)
                            {
                                return cancelResponse;
                            }
                            // This is the grace period for a late relay result. With a timer of
                            // 30, the loop waits up to 30 seconds, cancels, and then polls once
                            // more. If that poll finds nothing, the cancellation check returns
                            // Cancelled. Zero, a negative value or waitForRelayResponse false
                            // skips the wait.
                            if (hpfCancelTimerValue > 0 && waitForRelayResponse)
                            {
                                timeToWaitUntil = DateTime.Now.AddSeconds(hpfCancelTimerValue);
                                await WaitCancelableTime(timeToWaitUntil, cancellationToken.Token);
                            }
                            cancellationToken.Cancel();
                            continue;
                        }
                        else
                        {
                            if (cancellationToken.IsCancellationRequested)
                            {
                                return cancelResponse;
                            }

                            await WaitCancelableTime(timeToWaitUntil, cancellationToken.Token);
                        }
                    }
                }
                catch
                {
                    // Exceptions from a poll are ignored and the loop goes on; the Cancelled
                    // response is returned only once cancellation has been requested.
                    if (cancellationToken.IsCancellationRequested)
                    {
                        return cancelResponse;
                    }
                }

                // Checked after each pass that does not return, so a failed browser ends the
                // payment with an exception instead of further polling.
                HandleBrowserIfInErroredState(browserWindow);
            }
        }

        private async Task WaitCancelableTime(DateTime timeToWaitUntil, CancellationToken cancellationToken)
        {
            // Sleeps in half-second steps, so a cancellation is noticed within about half a
            // second; it returns normally on cancel instead of throwing.
            while (DateTime.Now < timeToWaitUntil && !cancellationToken.IsCancellationRequested)
            {
                await Task.Delay(TimeSpan.FromSeconds(.5));
            }
        }

        private NordabexWindow CreateWebBrowserWindow(Uri initialUri, bool oldVersion)
        {
            NordabexWindow browserWindow;
            // Both window types get the same source URI here; the POST body is supplied later by
            // the navigation call in MakeRelayServerPayment.
            if (!oldVersion)
            {
                browserWindow = new WebBrowserWindow2();
                ((WebBrowserWindow2)browserWindow).WebBrowserSource = initialUri;
            }
            else
            {
                browserWindow = new WebBrowserWindow();
                ((WebBrowserWindow)browserWindow).WebBrowserSource = initialUri;
            }
            // The window is owned by the handle given to the constructor, so it opens centered
            // over that owner before being maximized.
            browserWindow.OwnerForm = this.OwnerHandle;
            browserWindow.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            browserWindow.WindowState = WindowState.Maximized;
            browserWindow.Title = ResourceHolder.GetString("webHostedPaymentForm");

            return browserWindow;
        }

        private void HandleBrowserIfInErroredState(NordabexWindow browserWindow)
        {
            if (browserWindow.HasFailed)
            {
                //Get rid of browser
                browserWindow.Dispatcher.Invoke(() =>
                {
                    browserWindow.Close();
                });
                // Only this type's exception carries an inner exception, which
                // MakeRelayServerPayment publishes and rethrows in its place. The other window
                // type's exception passes through unchanged.
                if (browserWindow is WebBrowserWindow2)
                {
                    var innerException = new Exception(ResourceHolder.GetMessage(ClientExceptionName.WEB_BROWSER_NAVIGATION_ERROR) + " " + ResourceHolder.GetMessage("ERR_GENERAL"));
                    throw new FacadeException(
                        ResourceHolder.GetMessage(ClientExceptionName.WEB_BROWSER_NAVIGATION_ERROR) + " " +
                        ResourceHolder.GetMessage(ClientExceptionName.HPF_WAITING_FOR_RESPONSE_TIMER_EXPIRED), innerException);
                }
                throw new FacadeException(ResourceHolder.GetMessage(ClientExceptionName.UNABLE_TO_NAVIGATE_URI) + " " + ResourceHolder.GetMessage("ERR_GENERAL"));
            }
        }
    }
}
