/*
 * Fetches system requirements for the client, server and database tiers from a remote HTTP
 * endpoint and shows them in per-tier grids. Loading the page starts a BackgroundWorker whose
 * DoWork gets a location count over WCF and reads the endpoint URI from remote settings. It then
 * requests each tier in turn through one shared request builder. Every failure is appended to the
 * shared _Errors list instead of being thrown, and later tiers are skipped once that list is
 * non-empty. On completion, either the distinct errors are shown under a localized header, or the
 * six lists are bound and the tab control replaces the loader.
 */
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Settings;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using NLog;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Net;
using System.Windows;
using System.Windows.Controls;
using RestSharp;
using Newtonsoft.Json;
using NORDABEX.UMS.SDK.Common.Utils;
using System.Reflection;
using NORDABEX.UMS.Client.Utils;

namespace NORDABEX.UMS.Client.Views.Admin.PerformanceCenterPages
{
    /// <summary>
    /// Interaction logic for SystemRequirements.xaml
    /// </summary>
    public partial class SystemRequirements
    {
        private static readonly Logger logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Holds one section per tier; the constructor fills all three, so no section is ever null
        /// before a fetch replaces it.
        /// </summary>
        protected class SystemRequirementInfo
        {
            public SystemRequirementInfo()
            {
                this.Client = new SystemRequirementSection();
                this.Server = new SystemRequirementSection();
                this.Database = new SystemRequirementSection();
            }

            public SystemRequirementSection Client { get; set; }
            public SystemRequirementSection Server { get; set; }
            public SystemRequirementSection Database { get; set; }
        }

        /// <summary>
        /// Both lists start empty so GetRequirementSectionWeb can append to them directly.
        /// </summary>
        protected class SystemRequirementSection
        {
            public SystemRequirementSection()
            {
                this.Requirements = new List<SystemRequirement>();
                this.Recommendations = new List<Recommendation>();
            }

            public List<SystemRequirement> Requirements { get; set; }
            public List<Recommendation> Recommendations { get; set; }
        }

        /// <summary>
        /// One name/value row, as deserialized from the JSON response and shown in a requirements
        /// grid.
        /// </summary>
        protected class SystemRequirement
        {
            public string Name { get; set; }
            public string Value { get; set; }
        }

        protected class Recommendation
        {
            public string Value { get; set; }
        }

        /// <summary>
        /// JSON response body; a call is treated as failed when HasErrors is true or ErrorMessage
        /// is non-empty, even if the lists are filled.
        /// </summary>
        protected class SysReqsResponse
        {
            public bool HasErrors { get; set; }
            public string ErrorMessage { get; set; }
            public List<SystemRequirement> Requirements { get; set; }
            public List<Recommendation> Recommendations { get; set; }
        }

        /// <summary>
        /// Member names are sent lower-cased as the prod and sub query values, e.g.
        /// SubProduct.Database becomes "database", so renaming a member changes the request.
        /// </summary>
        enum Product
        {
            None,
            UMS
        }

        enum SubProduct
        {
            None,
            Client,
            Server,
            Database
        }

        private readonly BackgroundWorker _BackgroundWorker = new BackgroundWorker();
        /// <summary>
        /// Replaced section by section on the worker thread and read on the UI thread only after
        /// the worker completes.
        /// </summary>
        private SystemRequirementInfo _SystemRequirementInfo;
        private Uri _SystemRequirementsUri;
        /// <summary>
        /// Written by the worker and read in RunWorkerCompleted; it is the only channel through
        /// which failures reach the UI.
        /// </summary>
        private List<string> _Errors;

        public SystemRequirements()
        {
            // Handlers are attached once here; Page_Loaded only starts the worker.
            _BackgroundWorker.DoWork += BackgroundWorker_DoWork;
            _BackgroundWorker.RunWorkerCompleted += BackgroundWorker_RunWorkerCompleted;
            this._SystemRequirementInfo = new SystemRequirementInfo();
            this._Errors = new List<string>();
            InitializeComponent();
        }

        private void BackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // BackgroundWorker raises RunWorkerCompleted on the thread that called RunWorkerAsync,
            // here the UI thread, so controls are touched directly.
            if (_Errors.Any())
            {
                var msg = Globalization.GetMessage(NORDABEX.UMS.FWK.UI.ControlEnumerations.ClientExceptionName.SysReqLookupFailedSeeLogs.ToString());
                // Distinct drops repeated messages; each one goes on its own line after the
                // header, and a null message adds an empty line.
                foreach (var error in _Errors.Distinct())
                {
                    msg = msg + "\n" + error;
                }
                LoaderMessage.Text = msg;
                // Only the spinner is hidden; the loader area stays visible to display the
                // message, and the tab control stays hidden.
                LoadingIndicator.Visibility = Visibility.Hidden;
            }
            else
            {
                ClientRequirementsDataGrid.ItemsSource = this._SystemRequirementInfo.Client.Requirements;
                ClientAdditionalRecommendations.ItemsSource = this._SystemRequirementInfo.Client.Recommendations;
                ServerRequirementsDataGrid.ItemsSource = this._SystemRequirementInfo.Server.Requirements;
                ServerAdditionalRecommendations.ItemsSource = this._SystemRequirementInfo.Server.Recommendations;
                DatabaseRequirementsDataGrid.ItemsSource = this._SystemRequirementInfo.Database.Requirements;
                DatabaseAdditionalRecommendations.ItemsSource = this._SystemRequirementInfo.Database.Recommendations;

                Loader.Visibility = Visibility.Hidden;
                TabControl.Visibility = Visibility.Visible;
            }
        }

        private void BackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // Cleared first so a rerun does not carry old errors into the early-exit checks
                // below.
                this._Errors.Clear();

                // The location count is sent as the loc query value of every tier request.
                int locationCount = WcfFactoryController.Invoke((ILocation l) => { return l.GetLocationCount(); });
                // An invalid or relative setting makes the Uri constructor throw, and the catch
                // below records the message.
                this._SystemRequirementsUri = new Uri(RemoteSettingsManager.GetRemoteSettings().Nordabex.SysReqsUri);
                this._SystemRequirementInfo.Client = GetClientRequirementsWeb(locationCount);
                // Each tier is fetched only if no error has been recorded so far, so after the
                // first failure no further requests are made.
                if (this._Errors.Any()) { return; }
                this._SystemRequirementInfo.Server = GetServerRequirementsWeb(locationCount);
                if (this._Errors.Any()) { return; }
                this._SystemRequirementInfo.Database = GetDatabaseRequirementsWeb(locationCount);
            }
            catch (Exception ex)
            {
                // Exceptions are turned into messages here rather than left on e.Error, which the
                // completion handler does not read.
                _Errors.Add(ex.Message);
                logger.Error(ex);
            }
        }

        private void Page_Loaded(object sender, RoutedEventArgs e)
        {
            Loader.Visibility = Visibility.Visible;
            TabControl.Visibility = Visibility.Hidden;
            // RunWorkerAsync requires the worker not to be busy and throws otherwise.
            _BackgroundWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Builds one GET request for a tier, sends it synchronously and converts the JSON body
        /// into a section. It does not let exceptions escape; any failure is recorded in _Errors,
        /// and the section returned may then be empty.
        /// </summary>
        private SystemRequirementSection GetRequirementSectionWeb (Product product, SubProduct subProduct, int locationCount)
        {
            var result = new SystemRequirementSection();

            try
            {
                var sProduct = Enum.GetName(typeof(Product), product);
                var sSubProduct = Enum.GetName(typeof(SubProduct), subProduct);
                var sVersion = "Latest";
                // The version comes from the assembly file version; for 5.3.x.x the ver value is
                // "v53", and "Latest" is sent when it cannot be parsed.
                var version = GetVersion();
                if (version != null)
                {
                    sVersion = $"v{version.Major}{version.Minor}";
                }

                var sLanguage = string.Empty;
                var currentCulture = System.Globalization.CultureInfo.CurrentCulture;
                // The invariant culture has no specific culture name, so en-us is sent in its
                // place.
                if (currentCulture == System.Globalization.CultureInfo.InvariantCulture)
                {
                    sLanguage = "en-us";
                }
                else
                {
                    sLanguage = currentCulture.Name;
                }

                var client = new RestClient(this._SystemRequirementsUri);

                var request = new RestRequest();
                request.AddHeader("Accept", "application/json");
                request.AddQueryParameter("lang", sLanguage);
                request.AddQueryParameter("prod", sProduct.ToLower());
                request.AddQueryParameter("sub", sSubProduct.ToLower());
                request.AddQueryParameter("loc", locationCount.ToString());
                request.AddQueryParameter("ver", sVersion);
                // The function key is fetched from a system setting over WCF on every call and
                // sent as a header, not a query parameter.
                var key = WcfFactoryController.Invoke((ISetting ss) => { return ss.FetchSystemSettingValue(SystemSettingConstants.UMSHostedSystemRequirementFunctionAppKey); });
                request.AddHeader("x-functions-key", key);

                // The key header is excluded from the debug log by name, so renaming the header
                // requires changing this filter too.
                logger.Debug("System requirements request: " + string.Join(" | ", request.Parameters.Where(p => p.Name != "x-functions-key")));

                var response = client.Execute(request);
                // 304 Not Modified is accepted alongside 200; any other status records its
                // description and skips parsing.
                if (response.StatusCode != HttpStatusCode.OK && response.StatusCode != HttpStatusCode.NotModified)
                {
                    logger.Error("System requirements response non-success: " + response.StatusDescription);
                    this._Errors.Add(response.StatusDescription);
                }
                else if (response.ErrorException != null)
                {
                    // Reached only when the status was accepted but RestSharp still reported an
                    // exception.
                    logger.Error($"System requirements response error exception: {response.ErrorException}");
                    this._Errors.Add(response.ErrorMessage);
                }
                else
                {
                    // An empty body deserializes to null, and the check below then throws; the
                    // outer catch records that message.
                    var sysreqsResponse = JsonConvert.DeserializeObject<SysReqsResponse>(response.Content);
                    if (sysreqsResponse.HasErrors || !string.IsNullOrEmpty(sysreqsResponse.ErrorMessage))
                    {
                        logger.Error($"System requirements result error: {sysreqsResponse.ErrorMessage}");
                        this._Errors.Add(sysreqsResponse.ErrorMessage);
                    }
                    else
                    {
                        // Null entries are dropped; when the list is missing or holds only nulls,
                        // a single "Not found" row is shown so the grid is never empty.
                        if (sysreqsResponse.Requirements?.Any(r => r != null) == true)
                        {
                            result.Requirements.AddRange(sysreqsResponse.Requirements.Where(s => s != null));
                        }
                        else
                        {
                            result.Requirements.Add(new SystemRequirement() { Name = "Not found", Value = "Not found" });
                        }

                        // Same rule for recommendations, with a localized placeholder message as
                        // the only entry.
                        if (sysreqsResponse.Recommendations?.Any(r => r != null) == true)
                        {
                            result.Recommendations.AddRange(sysreqsResponse.Recommendations.Where(s => s != null));
                        }
                        else
                        {
                            var defaultRecommendation = Globalization.GetMessage(NORDABEX.UMS.FWK.UI.ControlEnumerations.ClientExceptionName.NoAdditionalSysReqsFoundForNordabexUms.ToString());
                            result.Recommendations.Add(new Recommendation() { Value = defaultRecommendation });
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Entries appended before the exception stay in result; callers detect failure
                // through _Errors, not through the returned section.
                this._Errors.Add(ex.Message);
                logger.Error(ex);
            }

            return result;
        }

        /// <summary>
        /// These three wrappers differ only in the SubProduct passed, which becomes the sub query
        /// value.
        /// </summary>
        private SystemRequirementSection GetClientRequirementsWeb(int locationCount)
        {
            return GetRequirementSectionWeb(Product.UMS, SubProduct.Client, locationCount);
        }

        private SystemRequirementSection GetServerRequirementsWeb (int locationCount)
        {
            return GetRequirementSectionWeb(Product.UMS, SubProduct.Server, locationCount);
        }

        private SystemRequirementSection GetDatabaseRequirementsWeb(int locationCount)
        {
            return GetRequirementSectionWeb(Product.UMS, SubProduct.Database, locationCount);
        }

        /// <summary>
        /// Returns null when the file version is missing or is not in a form Version.TryParse
        /// accepts, such as a single component.
        /// </summary>
        private static Version GetVersion()
        {
            var fileVersion = SharedUtilities.GetAssemblyFileVersion(Assembly.GetAssembly(typeof(SystemRequirements)));
            if (TryParse(fileVersion, out var versionInfo)) { return versionInfo; }
            return null;
        }

        private static bool TryParse(string fileVersion, out Version versionInfo)
        {
            try
            {
                // Throwing on null routes it through the catch, so every failure leaves
                // versionInfo null and returns false.
                if (fileVersion == null) { throw new ArgumentNullException(nameof(fileVersion)); }
                return Version.TryParse(fileVersion, out versionInfo);
            }
            catch
            {
                versionInfo = null;
                return false;
            }
        }
    }
}
