/*
 * Holds the addresses, help-article links and integration settings read from a remote settings
 * service, with built-in defaults for when that service cannot be reached. The root object exposes
 * one group per integration as a nested class, and its constructor creates all ten. Most groups
 * fill in their own defaults, so a fresh instance works with no network data.
 * RemoteSettingsManager returns such a default instance whenever its request does not return HTTP
 * OK, and otherwise caches the deserialized object. Groups with separate test and live addresses
 * use TestLivePair, which parses each address into a Uri as soon as it is assigned.
 */
using System;
using System.Threading.Tasks;

namespace NORDABEX.UMS.Shared.Settings
{
    /// <summary>
    /// Every property has a public setter, so a deserializer or caller can replace a whole group;
    /// assigning null there undoes the non-null state the constructor sets up.
    /// </summary>
    public class RemoteSettingsData
    {
        public AuthorizeNetSettings AuthorizeNet { get; set; }
        public UsaEPaySettings UsaEPay { get; set; }
        public SolteraSettings Soltera { get; set; }
        public NordabexSettings Nordabex { get; set; }
        public ProfitStarsSettings ProfitStars { get; set; }
        public ZendeskArticles Zendesk { get; set; }
        public InstallerHubSettings InstallerHub { get; set; }
        public QBOSettings QBO { get; set; }
        public OSGConfigurations OSG { get; set; }
        public EsriSettings ESRI { get; set; }

        //intial deafaults incase the remote settings service is unavaliable, calling code should call to deserialize individual property to make sure we have the propelr values if remote services are unavaliable
        public RemoteSettingsData()
        {
            // Creating each group here lets callers write, for example, Soltera.Standard.LiveUri
            // without null checks on an instance that was never filled remotely.
            // InstallerHub.Base, InstallerHub.Endpoints and both QBO values still start null
            // because those constructors set nothing.
            AuthorizeNet = new AuthorizeNetSettings();
            UsaEPay = new UsaEPaySettings();
            Soltera = new SolteraSettings();
            Nordabex = new NordabexSettings();
            ProfitStars = new ProfitStarsSettings();
            Zendesk = new ZendeskArticles();
            InstallerHub = new InstallerHubSettings();
            QBO = new QBOSettings();
            OSG = new OSGConfigurations();
            ESRI = new EsriSettings();
        }
        /// <summary>
        /// Test and Live base addresses for the Soltera gateway.
        /// </summary>
        public class SolteraSettings
        {
            /// <summary>
            /// One pair holds both the test and the live address; nothing in this class chooses
            /// between them, so the caller decides which side to read.
            /// </summary>
            public TestLivePair Standard { get; set; }
            public SolteraSettings()
            {
                // The object initializer runs the Test and Live setters, so TestUri and LiveUri
                // are parsed here as well; a malformed default would throw while constructing
                // RemoteSettingsData itself.
                Standard = new TestLivePair { Test = "https://cert.payconex.net/", Live = "https://secure.payconex.net/" };
            }
        }
        /// <summary>
        /// Unlike TestLivePair, these are plain strings with no parsing, so a malformed value is
        /// not caught when it is assigned; TechSupportEmail is a mail address, not a web address.
        /// </summary>
        public class NordabexSettings
        {
            public string RemoteAssistanceUri { get; set; }
            public string ContactPageUri { get; set; }
            public string UmsWebPageUri { get; set; }
            public string HostedPaymentFormLoader { get; set; }
            public string SysReqsUri { get; set; }
            public string UserVoicePageUri { get; set; }
            public string ZendeskPageUri { get; set; }
            public string StatusPageUri { get; set; }
            public string NordabexPageUri { get; set; }
            public string TermsOfServicePageUri { get; set; }
            public string PrivacyPolicyPageUri { get; set; }
            public string SystemRequirementsPageUri { get; set; }
            public string TechSupportEmail { get; set; }

            public NordabexSettings()
            {
                RemoteAssistanceUri = "https://www.vendor.example/connect-with-support/";
                ContactPageUri = "https://www.vendor.example/home/contact-us/";
                UmsWebPageUri = "https://www.vendor.example/software/cisutility-billing/";
                HostedPaymentFormLoader = "https://functions.vendor.example/api/HostedPaymentFormLoader";
                SysReqsUri = "https://netfuncs.vendor.example/api/system-requirements";
                UserVoicePageUri = "https://feedback.vendor.example/";
                ZendeskPageUri = "https://help.vendor.example/";
                StatusPageUri = "https://status.vendor.example/";
                NordabexPageUri = "https://www.vendor.example/";
                TermsOfServicePageUri = "https://www.vendor.example/legal";
                PrivacyPolicyPageUri = "https://www.vendor.example/privacy-policy";
                SystemRequirementsPageUri = "https://www.vendor.example/systemrequirements/";
                TechSupportEmail = "techsupport@vendor.example";
            }
        }
        /// <summary>
        /// Four endpoints, each with its own test and live address. Every default here keeps the
        /// same path on both sides and differs only in host, so TestUri.AbsolutePath equals
        /// LiveUri.AbsolutePath for each pair.
        /// </summary>
        public class UsaEPaySettings
        {
            public TestLivePair SoapApi { get; set; }
            public TestLivePair SoapApiAlternate { get; set; }
            public TestLivePair CgiTransactionGatewayApi { get; set; }
            public TestLivePair HumanLogin { get; set; }

            public UsaEPaySettings()
            {
                SoapApi = new TestLivePair { Test = "https://sandbox.usaepay.com/soap/gate/B9CE1091", Live = "https://www.usaepay.com/soap/gate/B9CE1091" };
                SoapApiAlternate = new TestLivePair { Test = "https://sandbox.usaepay.com/soap/gate/A055F764/", Live = "https://secure.usaepay.com/soap/gate/A055F764/" };
                CgiTransactionGatewayApi = new TestLivePair { Test = "https://sandbox.usaepay.com/gate.php", Live = "https://secure.usaepay.com/gate.php" };

                HumanLogin = new TestLivePair { Test = "https://sandbox.usaepay.com/login", Live = "https://secure.usaepay.com/login" };
            }
        }
        /// <summary>
        /// Five test/live pairs. Rest and Soap share a host within each environment and differ only
        /// in path, while Standard and Token share a host only on the test side.
        /// </summary>
        public class AuthorizeNetSettings
        {
            public TestLivePair Standard { get; set; }
            public TestLivePair Rest { get; set; }
            public TestLivePair Token { get; set; }
            public TestLivePair Soap { get; set; }

            public TestLivePair HumanLogin { get; set; }

            public AuthorizeNetSettings()
            {
                Standard = new TestLivePair { Test = "https://test.authorize.net/gateway/transact.dll", Live = "https://secure.authorize.net/gateway/transact.dll" };
                Rest = new TestLivePair { Test = "https://apitest.authorize.net/xml/v1/request.api", Live = "https://api2.authorize.net/xml/v1/request.api" };
                Token = new TestLivePair { Test = "https://test.authorize.net/customer/manage", Live = "https://accept.authorize.net/customer/manage" };
                Soap = new TestLivePair { Test = "https://apitest.authorize.net/soap/v1/Service.asmx", Live = "https://api2.authorize.net/soap/v1/Service.asmx" };
                HumanLogin = new TestLivePair { Test = "https://sandbox.authorize.net/", Live = "https://account.authorize.net/" };
            }
        }
        /// <summary>
        /// Only one address, held as a plain string: there is no test counterpart and no Uri
        /// parsing, unlike the TestLivePair-based groups.
        /// </summary>
        public class ProfitStarsSettings
        {
            public string Soap { get; set; }

            public ProfitStarsSettings()
            {
                Soap = "https://ws.eps.profitstars.com/PV/TransactionReporting.asmx";
            }
        }
        /// <summary>
        /// Keeps each address twice, as the string given and as a parsed Uri. The Uri properties
        /// are read-only and change only through the Test and Live setters. A pair created without
        /// an initializer has all four values null.
        /// </summary>
        public class TestLivePair
        {
            private string test;
            private string live;
            private Uri testUri;
            private Uri liveUri;


            /// <summary>
            /// Returns the Uri parsed by the last successful Test assignment, or null if Test has
            /// never been set.
            /// </summary>
            public Uri TestUri
            {
                get { return testUri; }
            }

            public Uri LiveUri
            {
                get { return liveUri; }
            }

            /// <summary>
            /// The getter returns the string exactly as assigned, which can differ from
            /// TestUri.AbsoluteUri; for instance, a host-only address without a trailing slash
            /// comes back from AbsoluteUri with one added.
            /// </summary>
            public string Test
            {
                get { return test; }
                set
                {
                    test = value;
                    // new Uri(string) accepts only absolute addresses. A relative or malformed
                    // string throws UriFormatException and null throws ArgumentNullException, so a
                    // bad remote value fails at assignment rather than when first used.
                    testUri = new Uri(value);
                }
            }
            
            public string Live
            {
                get { return live; }
                set
                {
                    live = value;
                    // Same rule as Test: Live must be an absolute address, or this setter throws.
                    liveUri = new Uri(value);
                }
            }
        }
        /// <summary>
        /// A flat set of help-article links kept as plain strings with no parsing; each property
        /// has a default, so every link is available even without remote data.
        /// </summary>
        public class ZendeskArticles
        {
            public string CustomerArrangementWizardHelpUri { get; set; }
            public string RouteChangeWizardUri { get; set; }
            public string ServiceOrdersUri { get; set; }
            public string CreateDelinquencyUri { get; set; }
            public string ScheduledTaskAutomatedFileExchangeURI { get; set; }
            public string ScheduledTaskAgedReceivablesURI { get; set; }
            public string ScheduledTaskCalculateBillsURI { get; set; }
            public string ScheduledTaskDatabaseQueryURI { get; set; }
            public string ScheduledTaskExecuteProgramURI { get; set; }
            public string ScheduledTaskExpiringCreditCardNotificationURI { get; set; }
            public string ScheduledTaskExportScheduledACHPaymentsURI { get; set; }
            public string ScheduledTaskImportLockboxURI { get; set; }
            public string ScheduledTaskImportReadingsURI { get; set; }
            public string ScheduledTaskExportGLTransactionDetailsURI { get; set; }
            public string ScheduledTaskCloseBatchesURI { get; set; }
            public string ServiceFeeThresholdUri { get; set; }
            public string DeferredChargesInAutoPayUri { get; set; }
            public string MiscellaneousTransactionsUri { get; set; }
            public string UserGuideUri { get; set; }
            public string SetupRatesURI { get; set; }
            public string CustomerBalanceReportUri { get; set; }

            public ZendeskArticles()
            {
                CustomerArrangementWizardHelpUri = "https://help.vendor.example/hc/en-us/articles/14651078770196-Payment-Arrangement-Wizard";
                RouteChangeWizardUri = "https://help.vendor.example/hc/en-us/articles/14651158929428-Route-Change-Wizard";
                ServiceOrdersUri = "https://help.vendor.example/hc/en-us/articles/14651157292052-Service-Orders";
                CreateDelinquencyUri = "https://help.vendor.example/hc/en-us/articles/14651177478420-Create-Delinquency";
                ScheduledTaskAutomatedFileExchangeURI = "https://help.vendor.example/hc/en-us/articles/14651175544852-Scheduled-Tasks-(Automated-File-Exchange)";
                ScheduledTaskAgedReceivablesURI = "https://help.vendor.example/hc/en-us/articles/14651175040404-Aged-Receivables-Scheduled-Task";
                ScheduledTaskCalculateBillsURI = "https://help.vendor.example/hc/en-us/articles/14651175068692-Calculate-Bills-Scheduled-Task";
                ScheduledTaskDatabaseQueryURI = "https://help.vendor.example/hc/en-us/articles/14651159159444-Database-Query-Scheduled-Task";
                ScheduledTaskExecuteProgramURI = "https://help.vendor.example/hc/en-us/articles/14651159165076-Execute-Program-Scheduled-Task";
                ScheduledTaskExpiringCreditCardNotificationURI = "https://help.vendor.example/hc/en-us/articles/14651159218708-Expiring-Credit-Card-Notification-Scheduled-Task";
                ScheduledTaskExportScheduledACHPaymentsURI = "https://help.vendor.example/hc/en-us/articles/14651159297684-Export-Scheduled-ACH-Payments-Scheduled-Task";
                ScheduledTaskImportLockboxURI = "https://help.vendor.example/hc/en-us/articles/14651175413524-Import-Lockbox-Scheduled-Task";
                ScheduledTaskImportReadingsURI = "https://help.vendor.example/hc/en-us/articles/14651159505428-Import-Readings-Scheduled-Task";
                ScheduledTaskExportGLTransactionDetailsURI = "https://help.vendor.example/hc/en-us/articles/14651159501972-Export-GL-Transaction-Details-Scheduled-Task";
                ScheduledTaskCloseBatchesURI = "https://help.vendor.example/hc/en-us/articles/16529452558228-Close-Batches-Scheduled-Task";
                // This default and the next end in a #:~:text= fragment, which browsers that
                // support text fragments use to scroll to and highlight the quoted phrase; the
                // percent-escapes must stay encoded.
                ServiceFeeThresholdUri = "https://help.vendor.example/hc/en-us/articles/14651121357716-Service-Fee#:~:text=the%20service%20fee.-,Threshold%20amount%3A,-The%20maximum%20amount";
                DeferredChargesInAutoPayUri = "https://help.vendor.example/hc/en-us/articles/14651081122836-Payment-Options#:~:text=Include%20Deferred%20Charges%20in%20Auto%20Pay";
                MiscellaneousTransactionsUri = "https://help.vendor.example/hc/en-us/articles/14651160878228";
                UserGuideUri = "https://help.vendor.example/hc/en-us/articles/14651237989396-UMS-User-Guide";
                SetupRatesURI = "https://help.vendor.example/hc/en-us/articles/14651120528532-Rates";
                CustomerBalanceReportUri = "https://wiki.vendor.example/wiki/spaces/UMS/pages/7111706/Contract+Balance+Report";
            }
        }
        /// <summary>
        /// The constructor sets nothing, so Base and Endpoints stay null unless filled from remote
        /// data; callers must null-check them even though RemoteSettingsData always creates this
        /// object.
        /// </summary>
        public class InstallerHubSettings
        {
            public InstallerHubSettings() { }
            public BaseSettings Base { get; set; }
            public EndpointRoutes Endpoints { get; set; }

            /// <summary>
            /// Three address strings for one environment, with no defaults and no parsing.
            /// </summary>
            public class CommonBase
            {
                public string Url { get; set; }
                public string Api { get; set; }
                public string Gen { get; set; }
            }

            /// <summary>
            /// Live and Test here are CommonBase objects, not strings as in TestLivePair, so no Uri
            /// is derived from them.
            /// </summary>
            public class BaseSettings
            {
                public CommonBase Live { get; set; }
                public CommonBase Test { get; set; }
            }

            /// <summary>
            /// Route strings defined once, so this class holds no separate routes for Live and
            /// Test.
            /// </summary>
            public class EndpointRoutes
            {
                public string Authenticate { get; set; }
                public string Callback { get; set; }
                public string AuthCode { get; set; }
                public string Url { get; set; }
                public string Versions { get; set; }
                public string Revoke { get; set; }
            }
        }
        /// <summary>
        /// No defaults: ClientId and ClientSecret are null unless the remote data supplies them.
        /// </summary>
        public class QBOSettings
        {
            public QBOSettings() { }
            public string ClientId { get; set; }
            public string ClientSecret { get; set; }
        }

        /// <summary>
        /// Live and test are two separate OSGConfiguration objects rather than a TestLivePair, so
        /// BaseURL is never parsed into a Uri; both defaults share one path and differ only in
        /// host.
        /// </summary>
        public class OSGConfigurations
        {
            public OSGConfigurations()
            {
                // SoftwareKey starts as String.Empty, not null, in both configurations.
                LiveConfig = new OSGConfiguration
                {
                    BaseURL = "https://api.southdata.com/v1.9/SmartConnect.svc",
                    SoftwareKey = String.Empty
                };
                TestConfig = new OSGConfiguration
                {
                    BaseURL = "https://apibeta.southdata.com/v1.9/SmartConnect.svc",
                    SoftwareKey = String.Empty
                };
            }
            public OSGConfiguration LiveConfig { get; set; }
            public OSGConfiguration TestConfig { get; set; }
        }
        public class OSGConfiguration
        {
            public string BaseURL { get; set; }
            public string SoftwareKey { get; set; }
        }
        /// <summary>
        /// A single address with no test/live split, held as a plain string.
        /// </summary>
        public class EsriSettings
        {
            public string BaseURL { get; set; }
            public EsriSettings()
            {
                BaseURL = "https://www.arcgis.com/apps/mapviewer/index.html";
            }
        }
    }
}
