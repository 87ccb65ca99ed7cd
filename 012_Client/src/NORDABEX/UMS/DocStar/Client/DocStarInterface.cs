/*
 * Client side of a document-management provider. It renders a link label; clicking it checks the
 * provider's XML configuration, asks the host for account and customer data through a message
 * event, and collects credentials when needed. It then builds a request URL and opens it either as
 * an external process or in an in-app browser window. ConfigureProvider edits the same serialized
 * configuration in a dialog, writes it back to the provider and records the outcome in
 * ProviderChanged. ClientParent is used as the owner for the configuration dialog and as the
 * parent passed to StartProcess, so it should be set before either path runs.
 */
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.DocStar.Client.Forms;
using NORDABEX.UMS.DocStar.Shared;
using NORDABEX.UMS.FWK.UI.LinkLabel;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.DocMgmtProviders;
using NORDABEX.UMS.SDK.Common.Utils;
using System;
using System.Windows.Forms;
using UMSClient = NORDABEX.UMS.Client;
using UMSClientPresentation = NORDABEX.UMS.Client.Presentation;
using DocMgmtProvider = NORDABEX.UMS.SDK.Common.ExternalInterfaces.DocMgmtProviders;
using System.Web;

namespace NORDABEX.UMS.DocStar.Client
{
    public class DocStarInterface : DocMgmtProvider.IDocMgmtProviderClient
    {
        private const string DOCSTARLINKBUTTONNAME = "llDocStarLauncher";
        private const string MSG_DOCMGMTPROVIDER_NOT_CONFIGURED = "MSG_DOCMGMTPROVIDER_NOT_CONFIGURED";
        private const string MSG_DOCSTAR_EMPTY_URL = "MSG_DOCSTAR_URL_EMPTY";
        private IWin32Window _clientParent;
        private Boolean _providerChanged;

        /// <summary>
        /// True only when the most recent ConfigureProvider call ended with OK and wrote a new
        /// configuration; it is reset to false at the start of each call.
        /// </summary>
        public Boolean ProviderChanged
        {
            get
            {
                return this._providerChanged;
            }
        }

        /// <summary>
        /// Write-only; it stays null unless the host assigns it.
        /// </summary>
        public IWin32Window ClientParent
        {
            set { _clientParent = value; }
        }

        /// <summary>
        /// Always false, so the host keeps its own document interface alongside this one.
        /// </summary>
        bool DocMgmtProvider.IDocMgmtProviderClient.ReplacesUmsDocumentInterface
        {
            get { return false; }
        }

        /// <summary>
        /// The assigned value is discarded; the customer ID used in the URL comes from the message
        /// event arguments instead.
        /// </summary>
        int? DocMgmtProvider.IDocMgmtProviderClient.CustomerId { set { } }

        /// <summary>
        /// Builds the label only; all provider work is deferred to the click handler. The label
        /// text is looked up by the control's name.
        /// </summary>
        Control DocMgmtProvider.IDocMgmtProviderClient.GetControlToRender<T>(T provider, EventHandler<DocMgmtProviderEventArgs> messageEvent, Action<DocMgmtProviderCredential> credCallback)
        {
            LinkLabel resultLinkLabel = new NordabexLinkLabel { AutoSize = true, Name = DOCSTARLINKBUTTONNAME };
            resultLinkLabel.Text = UMSClient.Utils.Globalization.GetString(resultLinkLabel.Name);

            resultLinkLabel.LinkClicked += new LinkLabelLinkClickedEventHandler(
                (s, e) =>
                {
                    DocMgmtProviderEventArgs args = new DocMgmtProviderEventArgs();
                    DocMgmtProviderCredential cred = null;
                    // An empty configuration, including one left null by a failed serialization in
                    // ConfigureProvider, stops here with an informational message.
                    if (String.IsNullOrEmpty(provider.ProviderConfiguration))
                    {
                        MessageBox.Show(UMSClient.Utils.Globalization.GetMessage(MSG_DOCMGMTPROVIDER_NOT_CONFIGURED), string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    if (messageEvent != null)
                    {
                        // The host fills args (account, customer, cached credential). An empty
                        // AccountNo aborts silently. With no handler, the click proceeds with
                        // default args.
                        messageEvent(s, args);
                        if (String.IsNullOrEmpty(args.AccountNo))
                        {
                            return;
                        }
                    }

                    // A null result skips everything below, so the click does nothing.
                    DocStarConfiguration config = ObjectSerializer.DeserializeFromXml<DocStarConfiguration>(provider.ProviderConfiguration);

                    if (config != null)
                    {
                        if (!config.UseWindowsAuth)
                        {
                            cred = args.CurrentDocMgmtCred;
                            // A right-click discards any cached credential, forcing the credential
                            // prompt again.
                            if (e.Button == MouseButtons.Right)
                            {
                                cred = null;
                            }
                            //display the credentials popup
                            if (cred == null)
                            {
                                //show the credential form
                                using (DocStarCredentialForm credForm = new DocStarCredentialForm())
                                {
                                    // cred is null at this point, so the form's PreLoadData starts
                                    // it with a fresh credential.
                                    credForm.ViewModel = cred;

                                    if (credForm.ShowDialog() == DialogResult.OK)
                                    {
                                        cred = credForm.ViewModel;
                                        // Hands the entered credential back to the caller;
                                        // cancelling the dialog ends the click without opening
                                        // anything.
                                        credCallback(cred);
                                    }
                                    else
                                    {
                                        return;
                                    }
                                }
                            }
                        }
                        // With Windows authentication, cred stays null here.
                        string requestUrl = config.GetRequestUrl(cred);

                        if (String.IsNullOrEmpty(requestUrl))
                        {
                            MessageBox.Show(UMSClient.Utils.Globalization.GetMessage(MSG_DOCSTAR_EMPTY_URL), string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return;
                        }
                        //append the q1 parameter
                        //sample q1=CUSTOMER_ID=000100050002
                        requestUrl += "q1=" + HttpUtility.UrlPathEncode(string.Format("CUSTOMER_ID = {0}", args.CustomerID.ToString()));

                        // External management opens the URL through the host's process launcher;
                        // otherwise a modal in-app browser window is shown.
                        if (provider.IsManagedExternally)
                        {
                            ClientUtilities.StartProcess(_clientParent, requestUrl);
                        }
                        else
                        {
                            Uri initialUri = new Uri(requestUrl);

                            //start the web browser window
                            CreateWebBrowserWindow(initialUri).ShowDialog();
                        }
                    }
                });

            return resultLinkLabel;
        }

        /// <summary>
        /// Display the Configuration Popup via the IDocMgmtProvider Configure Button Click event
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="provider"></param>
        public void ConfigureProvider<T>(T provider) where T : DocMgmtProvider.IDocMgmtProvider
        {
            _providerChanged = false;
            //if client module type is empty , just return
            if (String.IsNullOrEmpty(provider.ClientModuleType)) return;

            using (DocStarConfigureForm configForm = new DocStarConfigureForm())
            {
                // Any deserialization exception yields a new default configuration, so the form
                // still opens.
                configForm.ViewModel = DeserializeConfiguration(provider.ProviderConfiguration);
                if (configForm.ShowDialog(_clientParent) == DialogResult.OK)
                {
                    // SerializeConfiguration returns null on failure, which later makes the link
                    // report the provider as not configured.
                    provider.ProviderConfiguration = SerializeConfiguration(configForm.ViewModel);
                    provider.IsManagedExternally = configForm.ViewModel.IsManagedExternally;
                    _providerChanged = true;
                }
            }
        }

        private String SerializeConfiguration(DocStarConfiguration viewModel)
        {
            try
            {
                return ObjectSerializer.SerializeToXml(viewModel);
            }
            catch
            {
                return null;
            }
        }

        private DocStarConfiguration DeserializeConfiguration(String config)
        {
            try
            {
                return ObjectSerializer.DeserializeFromXml<DocStarConfiguration>(config);
            }
            catch
            {
                return new DocStarConfiguration();
            }
        }

        /// <summary>
        /// The browser window is centered on its owner and titled from the "DocStar" resource
        /// string.
        /// </summary>
        private UMSClientPresentation.NordabexWindow CreateWebBrowserWindow(Uri initialUri)
        {
            return new UMSClientPresentation.Windows.WebBrowserWindow2()
            {
                WebBrowserSource = initialUri,
                WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner,
                WindowState = System.Windows.WindowState.Normal,
                Title = FWK.UI.ResourceHolder.GetString("DocStar"),
            };
        }
    }
}
