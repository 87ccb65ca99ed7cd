using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Input;
using NORDABEX.UMS.Client.Presentation.Windows;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.SoftwareUpdate.Shared;
using NORDABEX.UMS.SoftwareUpdate.Shared.Models;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.SoftwareUpdate.Shared.Exceptions;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using Newtonsoft.Json;
using HubAccessResult = NORDABEX.UMS.SoftwareUpdate.Shared.Models.HubAccessResponse.HubAccessResult;

namespace NORDABEX.UMS.Client.ViewModels.Admin.SoftwareUpdate.PageViewModels
{
    /// <summary>
    /// This Software Update ViewModel serves the Hub Link add-in tab and its child views
    /// </summary>
    internal class HubLinkViewModel : SoftwareUpdatePageViewModelBase
    {
        #region Instance Variables

        /// <summary>
        /// Generic, locally provided operation status with message
        /// </summary>
        private LinkStatus _Status;

        /// <summary>
        /// Command wrapper for the link button so views can databind and enable/disable
        /// </summary>
        private ICommand _CreateHubLinkCommand;

        /// <summary>
        /// Command wrapper for the unlink button so views can databind and enable/disable
        /// </summary>
        private ICommand _RevokeHubLinkCommand;

        /// <summary>
        /// Override to never follow HTTP redirects automatically, since the hub's functions return
        /// them with the URIs used on each organization's environment
        /// </summary>
        private readonly HttpClientHandler _HandlerBlockRedirect;

        #endregion

        #region Bindings

        /// <summary>
        /// Command wrapper for the link button so views can databind and enable/disable
        /// </summary>
        public ICommand CreateHubLinkCommand
        {
            get { return _CreateHubLinkCommand; }
            set
            {
                _CreateHubLinkCommand = value;
                OnPropertyChanged(nameof(CreateHubLinkCommand), true);
            }
        }

        /// <summary>
        /// Command wrapper for the unlink button so views can databind and enable/disable
        /// </summary>
        public ICommand RevokeHubLinkCommand
        {
            get { return _RevokeHubLinkCommand; }
            set
            {
                _RevokeHubLinkCommand = value;
                OnPropertyChanged(nameof(RevokeHubLinkCommand), true);
            }
        }

        /// <summary>
        /// Generic, locally provided operation status with message
        /// </summary>
        public LinkStatus Status
        {
            get { return _Status; }
            set
            {
                _Status = value;
                OnPropertyChanged(nameof(Status), true);
            }
        }

        public DateTime LastOperation { get; set; }

        /// <summary>
        /// Empty when there is no configuration or no linked name, so the bindings never get null.
        /// </summary>
        public string LinkUserName => SoftwareUpdateSharedSettingsViewModel.Instance.Config?.LinkedUserName ?? string.Empty;

        public string LinkOrgName => SoftwareUpdateSharedSettingsViewModel.Instance.Config?.LinkedOrgName ?? string.Empty;

        public User UmsLinkingUser { get; }

        public string UmsLinkingUserName => UmsLinkingUser.FormatUmsUserName();

        #endregion

        #region Page View Model Members

        public override string PageDisplayNameResourceName => ResourceConstants.PageDisplayName;
        public override string PageHeaderLabelResourceName => ResourceConstants.ContentHeader;

        public override event EventHandler RequiresRefresh;
        public override event EventHandler<NORDABEX.UMS.SDK.Common.EventArgs<SoftwareUpdateOperation>> TriggerHistoryCreation;

        #endregion

        #region Constructor & Tasks

        /// <summary>
        /// Constructs the hub linking view model
        /// Conditionally displays user and org name based on user having linked to the hub
        /// </summary>
        public HubLinkViewModel(
            SoftwareUpdateHistory lastOperation)
        {
            // Property-change notifications raised while the commands are set are deferred until
            // this block ends.
            using (DeferUpdate())
            {
                // The linking user is fetched only for a positive id; a null config makes the
                // comparison false, which leaves UmsLinkingUser null and its formatted name empty.
                if (SoftwareUpdateSharedSettingsViewModel.Instance.Config?.UmsLinkingUser > 0)
                {
                    UmsLinkingUser = WcfFactoryController.Invoke<IAdministration, User>(
                        a => a.FetchUserInfo(SoftwareUpdateSharedSettingsViewModel.Instance.Config.UmsLinkingUser));
                }

                // DateTime.MinValue means no previous operation is known.
                LastOperation = lastOperation?.OpDate ?? DateTime.MinValue;

                CreateHubLinkCommand = new DelegateCommand(DoLink, CanDoLink);
                RevokeHubLinkCommand = new DelegateCommand(DoUnlink, CanDoUnlink);

                _HandlerBlockRedirect = new HttpClientHandler
                    {AllowAutoRedirect = false};
            }
        }

        /// <summary>
        /// Checks the unlink handler for the ability to unlink
        /// </summary>
        private bool CanDoUnlink()
        {
            return true;
        }

        /// <summary>
        /// Prompts user to unlink, for synchronous requirements with WPF
        /// Starts an asynchronous <see cref="UnlinkWorker"/> task
        /// </summary>
        private void DoUnlink()
        {
            // The page is set to blocking before the prompt; the worker clears it later, and a
            // "no" answer clears it here.
            IsBlocking = true;

            var doUnlink = SoftwareUpdateSharedSettingsViewModel.Instance.MessageService.AskYesNoQuestion(
                Globalization.GetMessage(
                    "SoftwareUpdates.HubLink.Text.UnlinkPrompt"));

            if (doUnlink)
            {
                ThreadingHelper.QueueWork(UnlinkWorker);
                return;
            }

            IsBlocking = false;
        }

        /// <summary>
        /// Unlinks the UMS deployment from the centralized hub
        /// Hub returns success status code even when revoking old tokens
        /// </summary>
        private async void UnlinkWorker()
        {
            try
            {
                // The history entry is created before any request, so an unlink attempt is
                // recorded even when it fails.
                Events.RaiseEvent(this, TriggerHistoryCreation, SoftwareUpdateOperation.HubUnlink);

                var queryParams = new Dictionary<string, string>();
                SoftwareUpdateHelper.AddFunctionCodeUrlParam(queryParams, SoftwareUpdateSharedSettingsViewModel.Instance.Config.HubKey3_RevokeTokensEndpoint);
                SoftwareUpdateHelper.AddIdentityKeyUrlParam(queryParams, SoftwareUpdateSharedSettingsViewModel.Instance.Config.HubKey0_HubIdentity);

                var requestUri = SoftwareUpdateHelper.BuildUrl(
                    "Revoke", queryParams,
                    SoftwareUpdateSharedSettingsViewModel.Instance.IsTestMode);

                var revokeRequest = new HttpRequestMessage(HttpMethod.Get, requestUri);

                var revokeResponse = await SoftwareUpdateHelper.HttpClient.SendAsync(revokeRequest);
                // Reading the content comes first because the error branch below uses the hub's
                // error text from it.
                var revokeContent = await revokeResponse?.Content?.ReadAsStringAsync();

                if (!revokeResponse.IsSuccessStatusCode)
                {
                    var tokenErrorMessage = "SoftwareUpdates.HubLink.Text.UnsuccessfulUnlink";
                    var hubResult = SoftwareUpdateHelper.ParseHubResponseForError(revokeContent);

                    if (string.IsNullOrEmpty(hubResult))
                    {
                        throw new SoftwareUpdateException(
                            string.Format(Globalization.GetMessage(tokenErrorMessage), revokeResponse.ToString()),
                            new Exception(revokeResponse.ToString()));
                    }

                    throw new SoftwareUpdateException(
                        string.Format(
                            Globalization.GetMessage(tokenErrorMessage),
                            hubResult),
                        new Exception(revokeResponse.ToString()));
                }

                // This inner try runs only after the hub has revoked the tokens; if saving the
                // cleared link fails here, the partial-success message is shown and the page still
                // refreshes.
                try
                {
                    // An empty identity and empty names leave the page showing no linked user or
                    // organisation.
                    SoftwareUpdateSharedSettingsViewModel.Instance.Config.HubKey0_HubIdentity = string.Empty;
                    SoftwareUpdateSharedSettingsViewModel.Instance.Config.LinkedUserName = string.Empty;
                    SoftwareUpdateSharedSettingsViewModel.Instance.Config.LinkedOrgName = string.Empty;
                    // The current user is recorded as the one who changed the configuration, as
                    // when linking.
                    SoftwareUpdateSharedSettingsViewModel.Instance.Config.UserAltered = AccessManager.UserIDNo;

                    WcfFactoryController.Invoke<IAdministration, int>(
                        a => a.SaveSoftwareUpdateConfigurationHubIdentity(SoftwareUpdateSharedSettingsViewModel.Instance.Config));
                }
                catch (Exception e)
                {
                    SharedHelpers.LogExceptionAndShowError(
                        SoftwareUpdateSharedSettingsViewModel.Instance.MessageService,
                        e,
                        Globalization.GetMessage("SoftwareUpdates.HubLink.Text.PartialSuccessUnlink"));
                }

                Events.RaiseEvent(this, RequiresRefresh);
            }
            catch (Exception e)
            {
                // SoftwareUpdateException carries a user-facing message, and its inner exception,
                // when present, is the one logged.
                if (e is SoftwareUpdateException)
                {
                    SharedHelpers.LogExceptionAndShowError(
                        SoftwareUpdateSharedSettingsViewModel.Instance.MessageService,
                        e.InnerException ?? e,
                        e.Message);
                }
                else
                {
                    SharedHelpers.LogExceptionAndShowError(
                        SoftwareUpdateSharedSettingsViewModel.Instance.MessageService, 
                        e,
                        e.Message);
                }
            }
            finally
            {
                ThreadingHelper.SyncInvoke(() => IsBlocking = false);
            }
        }

        /// <summary>
        /// Checks the link handler for the ability to link
        /// </summary>
        private bool CanDoLink()
        {
            return true;
        }

        /// <summary>
        /// Starts an asynchronous <see cref="LinkWorker"/> task
        /// </summary>
        private void DoLink()
        {
            IsBlocking = true;
            ThreadingHelper.QueueWork(LinkWorker);
        }

        /// <summary>
        /// Gets the hub authentication url, response should be a 302 redirect with a "Location" header
        /// Parses out the url and uses it to open a PopUp to display the whole login page
        /// Upon successful user authentication, the hub will redirect to its callback page
        /// We then retrieve the user token by making a call to the "AuthCode" function with our State parameter
        /// The user token is then passed into the hub's "Authenticate" function to verify it authorizes the user/org
        /// Once authenticated we store the user token along with the user and org names to display on the main tab
        /// </summary>
        private async void LinkWorker()
        {
            try
            {
                Events.RaiseEvent(this, TriggerHistoryCreation, SoftwareUpdateOperation.HubLink);

                // One new state key ties the three calls together: it is sent when the login URL
                // is requested, and the token is later fetched with the same key, so it must not
                // be regenerated between the steps.
                var stateKey = Guid.NewGuid();
                var authUrl = string.Empty;

                try
                {
                    // A null URL and any exception from the request are both rethrown as a
                    // SoftwareUpdateException, so the outer handler logs the inner cause and shows
                    // its message.
                    authUrl = await GetAuthenticationUrl(stateKey);

                    if (authUrl == null)
                    {
                        throw new SoftwareUpdateException(
                            Globalization.GetMessage("SoftwareUpdates.HubLink.Text.FailedAuthUrl"));
                    }
                }
                catch (Exception e)
                {
                    throw new SoftwareUpdateException(
                        e.Message,
                        e);
                }

                // The login window is modal and has to run on the UI thread, so this background
                // worker waits for it through a synchronous invoke.
                var loginResult = ThreadingHelper.SyncInvoke<string, bool>(ShowAuthWindow, authUrl);

                if (!loginResult)
                {
                    throw new SoftwareUpdateException(
                        Globalization.GetMessage("SoftwareUpdates.HubLink.Text.FailedLink"));
                }

                // FetchUserTokenAsync and Reauthenticate show their own errors and return null on
                // failure, and the null is then turned into a second, more general failure
                // message.
                var userTokenFetch = await FetchUserTokenAsync(stateKey);

                var userToken = userTokenFetch
                    ?? throw new SoftwareUpdateException(
                            Globalization.GetMessage("SoftwareUpdates.HubLink.Text.FailedAuth"));

                var hubAccessResult =
                    await Reauthenticate(userToken)
                    ?? throw new SoftwareUpdateException(
                            Globalization.GetMessage("SoftwareUpdates.HubLink.Text.FailedAccessStatus"));

                // A false result means the hub accepted the link but storing it failed; that error
                // is already shown, and this adds the partial-success notice while the refresh
                // still runs.
                if(!SaveAuth(userToken, hubAccessResult))
                {
                    SharedHelpers.LogExceptionAndShowError(
                        SoftwareUpdateSharedSettingsViewModel.Instance.MessageService,
                        null,
                        Globalization.GetMessage("SoftwareUpdates.HubLink.Text.PartialSuccessLink"));
                }

                Events.RaiseEvent(this, RequiresRefresh);
            }
            catch (Exception e)
            {
                // For SoftwareUpdateException the message is already meant for the user and the
                // inner exception holds the logged cause; any other exception gets a generic
                // message.
                if (e is SoftwareUpdateException)
                {
                    SharedHelpers.LogExceptionAndShowError(
                        SoftwareUpdateSharedSettingsViewModel.Instance.MessageService, 
                        e.InnerException ?? e,
                        e.Message);
                }
                else
                {
                    SharedHelpers.LogExceptionAndShowError(
                        SoftwareUpdateSharedSettingsViewModel.Instance.MessageService,
                        e,
                        Globalization.GetMessage("SoftwareUpdates.HubLink.Text.UnexpectedFailure"));
                }
            }
            finally
            {
                // Blocking is cleared on the UI thread on every path, because the worker runs off
                // that thread.
                ThreadingHelper.SyncInvoke(() => IsBlocking = false);
            }
        }

        /// <summary>
        /// Prepares an <see cref="HttpRequestMessage"/> with the UMS state key to the hub's Authenticate return URL
        /// as a query parameter and sends that with an authentication key
        /// Should elicit back a <see cref="HttpResponseMessage"/> with a "Found" 302 status that contains a string URL value
        /// </summary>
        private async Task<string> GetAuthenticationUrl(
            Guid stateKey)
        {
            // This client is built on the handler that refuses redirects, so the hub's 302 comes
            // back as the response itself and its Location header can be read below.
            var httpClient = new HttpClient(_HandlerBlockRedirect);

            var queryParams = new Dictionary<string, string>();
            SoftwareUpdateHelper.AddFunctionCodeUrlParam(queryParams,
                SoftwareUpdateSharedSettingsViewModel.Instance.Config.HubKey1_AuthenticateEndpoint);
            SoftwareUpdateHelper.AddStateKeyUrlParam(queryParams,
                stateKey.ToString());
            SoftwareUpdateHelper.AddNewAuthUrlParam(queryParams);

            var requestUri = SoftwareUpdateHelper.BuildUrl("Authenticate", queryParams, SoftwareUpdateSharedSettingsViewModel.Instance.IsTestMode);
            
            var hubRequest = new HttpRequestMessage(HttpMethod.Get, requestUri);

            var authUrlResponse = await httpClient.SendAsync(hubRequest);

            // Any 4xx or 5xx code counts as an unreachable hub; other non-302 codes fall through
            // to the check below and are reported with the hub's own error text when there is any.
            if ((int)authUrlResponse.StatusCode >= 400)
            {
                throw new Exception(Globalization.GetMessage("SoftwareUpdates.HubLink.Text.UnableToReachHub"));
            }

            if (authUrlResponse.StatusCode != System.Net.HttpStatusCode.Found)
            {
                var exceptionMsgContent = await authUrlResponse?.Content?.ReadAsStringAsync();
                var hubMessage = SoftwareUpdateHelper.ParseHubResponseForError(exceptionMsgContent);

                if (string.IsNullOrEmpty(hubMessage))
                {
                    throw new Exception(
                        Globalization.GetMessage("SoftwareUpdates.HubLink.Text.UnexpectedResponseNoError"),
                        new Exception(exceptionMsgContent));
                }

                throw new Exception(
                    Globalization.GetMessage("SoftwareUpdates.HubLink.Text.UnexpectedResponse"),
                    new Exception(hubMessage));
            }

            // The login page URL is the Location header of the 302 response, which the hub returns
            // instead of redirecting.
            return authUrlResponse.Headers.GetValues("Location").FirstOrDefault();
        }

        /// <summary>
        /// Creates a browser window popup to prompt the user to login with their organization's authenticator
        /// and know which org is being authenticated and all of the available details
        /// </summary>
        private bool ShowAuthWindow(string authUrl)
        {
            try
            {
                var authWindow =
                    new WebBrowserWindow2
                    {
                        OwnerForm = AccessManager.CUSIMDI,
                        WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner,
                        WebBrowserSource = new Uri(authUrl),
                        WindowState = System.Windows.WindowState.Normal,
                        Title = ResourceHolder.GetString("SoftwareUpdates.HubLink.Label.AuthWindowTitle"),
                        Width = 600,
                        Height = 800,
                        Topmost = true
                    };
                // Navigation starts here as well as through WebBrowserSource, before the window is
                // shown modally.
                authWindow.PrepNavigation(authUrl, null, string.Empty);
                authWindow.ShowDialog();

                // Check for final redirect url on hub's callback page
                // If true, then user completed the auth window and signed in
                if ((authWindow.WebBrowserSource?.AbsolutePath?.Contains("callback") ?? false) 
                    && (authWindow.WebBrowserSource?.Query?.Contains("code=") ?? false))
                {
                    return true;
                }
            }
            catch (Exception e)
            {
                SharedHelpers.LogExceptionAndShowError(
                    SoftwareUpdateSharedSettingsViewModel.Instance.MessageService,
                    e);
            }

            return false;
        }

        /// <summary>
        /// Hub function "AuthCode" fetches the user token based on the state key from the
        /// additional auth window the user completes during linking
        /// </summary>
        private async Task<string> FetchUserTokenAsync(Guid stateKey)
        {
            try
            {
                var contentResponse = string.Empty;

                var queryParams = new Dictionary<string, string>();
                SoftwareUpdateHelper.AddFunctionCodeUrlParam(queryParams,
                    SoftwareUpdateSharedSettingsViewModel.Instance.Config.HubKey2_FetchAuthCodeEndpoint);
                SoftwareUpdateHelper.AddStateKeyUrlParam(queryParams,
                    stateKey.ToString());

                var requestUri = SoftwareUpdateHelper.BuildUrl("AuthCode", queryParams, SoftwareUpdateSharedSettingsViewModel.Instance.IsTestMode);
                
                var hubRequest = new HttpRequestMessage(HttpMethod.Get, requestUri);
                
                var tokenFetchResponse = await SoftwareUpdateHelper.HttpClient.SendAsync(hubRequest);
                contentResponse = await (tokenFetchResponse?.Content?.ReadAsStringAsync());

                // A failed status throws the hub's parsed error, or the raw body when none can be
                // parsed; the catch shows that text and returns null.
                if (!tokenFetchResponse.IsSuccessStatusCode)
                {
                    var hubResult= SoftwareUpdateHelper.ParseHubResponseForError(contentResponse);

                    if (string.IsNullOrEmpty(hubResult))
                    {
                        throw new Exception(contentResponse);
                    }

                    throw new Exception(hubResult);
                }

                var userTokenResponse = JsonConvert.DeserializeObject<HubTokenResponse>(contentResponse);

                // A response that parses but has no Data is treated as a failure, so callers only
                // ever get a non-empty token or null.
                if (userTokenResponse == null || string.IsNullOrEmpty(userTokenResponse.Data))
                {
                    throw new Exception("Unexpected null user token");
                }

                return userTokenResponse.Data;
            }
            catch (Exception e)
            {
                SharedHelpers.LogExceptionAndShowError(
                    SoftwareUpdateSharedSettingsViewModel.Instance.MessageService,
                    e);
            }

            return null;
        }

        /// <summary>
        /// Leveraging the user's token, has the hub check the authentication requirements and determine whether
        /// or not the user has organization authorization to access the hub services
        /// </summary>
        private async Task<HubAccessResult> Reauthenticate(string userToken)
        {
            try
            {
                // The token goes in a JSON POST body rather than in the query used for the other
                // hub calls.
                var requestBodyContent =  new StringContent(
                    JsonConvert.SerializeObject(new HubIdentityRequestBody {UserToken = userToken }),
                    Encoding.UTF8,
                    "application/json");

                var queryParams = new Dictionary<string, string>();
                SoftwareUpdateHelper.AddFunctionCodeUrlParam(queryParams,
                    SoftwareUpdateSharedSettingsViewModel.Instance.Config.HubKey1_AuthenticateEndpoint);

                var requestUri = SoftwareUpdateHelper.BuildUrl("Authenticate", queryParams, SoftwareUpdateSharedSettingsViewModel.Instance.IsTestMode);

                var hubRequest = new HttpRequestMessage(HttpMethod.Post, requestUri)
                {
                    Content = requestBodyContent
                };

                var authResponse = await SoftwareUpdateHelper.HttpClient.SendAsync(hubRequest);

                // Only after a success status is the body checked: a response with an error still
                // counts as a failure, as does one with missing Data.
                if (!authResponse.IsSuccessStatusCode)
                {
                    throw new Exception("Failed reauthenticate request");
                }

                var contentResponse = await authResponse?.Content?.ReadAsStringAsync();
                var hubResult = SoftwareUpdateHelper.ParseHubResponseForError(contentResponse);

                if (!string.IsNullOrEmpty(hubResult))
                {
                    throw new Exception(hubResult);
                }

                var authResult = JsonConvert.DeserializeObject<HubAccessResponse>(contentResponse);

                if (authResult?.Data == null)
                {
                    throw new Exception("Unexpected deserialization of hub response content");
                }

                return authResult.Data;
            }
            catch (Exception e)
            {
                SharedHelpers.LogExceptionAndShowError(SoftwareUpdateSharedSettingsViewModel.Instance.MessageService, e);
            }

            return null;
        }

        /// <summary>
        /// This stores the token and the hub's user and org names. It returns false after showing
        /// the error if the save fails, and the config values stay changed in memory in that case.
        /// </summary>
        private bool SaveAuth(string userToken, HubAccessResult hubAccessResult)
        {
            try
            {
                SoftwareUpdateSharedSettingsViewModel.Instance.Config.HubKey0_HubIdentity = userToken;
                SoftwareUpdateSharedSettingsViewModel.Instance.Config.LinkedUserName = hubAccessResult.UserName;
                SoftwareUpdateSharedSettingsViewModel.Instance.Config.LinkedOrgName = hubAccessResult.OrgName;
                SoftwareUpdateSharedSettingsViewModel.Instance.Config.UserAltered = AccessManager.UserIDNo;

                WcfFactoryController.Invoke<IAdministration, int>(
                    a => a.SaveSoftwareUpdateConfigurationHubIdentity(SoftwareUpdateSharedSettingsViewModel.Instance.Config));

                return true;
            }
            catch (Exception e)
            {
                SharedHelpers.LogExceptionAndShowError(SoftwareUpdateSharedSettingsViewModel.Instance.MessageService, e);
            }

            return false;
        }

        #endregion

        /// <summary>
        /// The resource constants for the <see cref="HubLinkViewModel"/> are defined as a class
        /// </summary>
        private class ResourceConstants
        {
            public const string PageDisplayName = @"SoftwareUpdates.HubLink.Label.PageDisplayName";
            public const string ContentHeader = @"SoftwareUpdates.HubLink.Label.ContentHeader";
            public const string AuthWindowTitle = @"SoftwareUpdates.HubLink.Label.AuthWindowTitle";
            public const string UnexpectedResponse = @"SoftwareUpdates.HubLink.Text.UnexpectedResponse";
            public const string UnexpectedResponseNoError = @"SoftwareUpdates.HubLink.Text.UnexpectedResponseNoError";
            public const string UnableToReachHub = @"SoftwareUpdates.HubLink.Text.UnableToReachHub";
            public const string UnexpectedFailure = @"SoftwareUpdates.HubLink.Text.UnexpectedFailure";
            public const string FailedAccessStatus = @"SoftwareUpdates.HubLink.Text.FailedAccessStatus";
            public const string PartialSuccessLink = @"SoftwareUpdates.HubLink.Text.PartialSuccessLink";
            public const string FailedAuth = @"SoftwareUpdates.HubLink.Text.FailedAuth";
            public const string FailedLink = @"SoftwareUpdates.HubLink.Text.FailedLink";
            public const string FailedAuthUrl = @"SoftwareUpdates.HubLink.Text.FailedAuthUrl";
            public const string PartialSuccessUnlink = @"SoftwareUpdates.HubLink.Text.PartialSuccessUnlink";
            public const string UnsuccessfulUnlink = @"SoftwareUpdates.HubLink.Text.UnsuccessfulUnlink";
            public const string UnlinkPrompt = @"SoftwareUpdates.HubLink.Text.UnlinkPrompt";
        }
    }
}
