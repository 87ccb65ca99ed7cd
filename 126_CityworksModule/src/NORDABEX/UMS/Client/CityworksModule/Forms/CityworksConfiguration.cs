/*
 * Edits one provider configuration record in a tabbed form. PreLoadData loads the record if
 * ConfigurationID is positive, or else builds an empty one. It fills the proxy list from the
 * work-order service and binds every control to the record's properties, so edits change the
 * record in place. IsValidData runs the base checks, asks the service to test the database
 * connection using the current values, and checks each enabled URL template for unknown [[Field]]
 * tokens. Save then sends the same record through a new CityworksInterface. A shared context menu
 * inserts the allowed merge-field tokens into whichever URL box it was opened on.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using NORDABEX.UMS.Client.CityworksModule.Properties;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.CheckBox;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.GroupBox;
using NORDABEX.UMS.FWK.UI.Label;
using NORDABEX.UMS.FWK.UI.PictureBox;
using NORDABEX.UMS.FWK.UI.RadioButton;
using NORDABEX.UMS.FWK.UI.TabControl;
using NORDABEX.UMS.FWK.UI.TabPage;
using NORDABEX.UMS.FWK.UI.TextBox;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.WorkOrder;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.SDK.Client.ExternalInterfaces.WorkOrder;
using NORDABEX.UMS.Shared.CityworksModule;
using NORDABEX.UMS.Shared.Models;
using Nordabex.Ums.Wcf.Infrastructure.Shared;

namespace NORDABEX.UMS.Client.CityworksModule.Forms
{
    /// <summary>
    /// Edit form whose single in-memory record, config, is shared by loading, binding, validation
    /// and saving.
    /// </summary>
    public class CityworksConfiguration : NordabexBaseEditForm
    {
        /// <summary>
        /// The record being edited. PreLoadData creates it and the data bindings write into its
        /// ServiceOrderProviderConfiguration. IsValidData and Save read it, so both need
        /// PreLoadData to have run first.
        /// </summary>
        private WorkOrderProvider<CWConfiguration> config;
        /// <summary>
        /// Client interface created in PreLoadData and used only to fetch an existing record.
        /// </summary>
        private IWorkOrderClientProvider cityworks;
        /// <summary>
        /// A value greater than zero makes PreLoadData fetch that record. Zero or a negative value
        /// starts a new record, and the value is passed unchanged to SaveConfiguration.
        /// </summary>
        public int ConfigurationID;

        private System.ComponentModel.IContainer components;
        private NordabexTabControl tcSettings;
        private NordabexTabPage tpSiteSettings;
        private NordabexTabPage tpCityworksConnect;
        private NordabexLblStrTxtGrp ltgBaseUrl;
        private NordabexPictureBox cpbCityworksLogo;
        private NordabexCheckBox chkIsProxyEnabled;
        private NordabexLblComboGrp lcgProxyID;
        private NordabexRadioButton crbSqlServerAuthentication;
        private NordabexRadioButton crbWindowsAuthentication;
        private NordabexLblStrTxtGrp ltgUserName;
        private NordabexLblStrTxtGrp ltgPassword;
        private NordabexLblStrTxtGrp ltgServerName;
        private NordabexLblStrTxtGrp ltgDatabaseName;
        private NordabexLabel clblConnectUsing;
        private NordabexLblStrTxtGrp ltgTimeout;
        private NordabexCheckBox chkIsOpenExternal;
        private NordabexLblDecTxtGrp ldtSyncInterval;
        private NordabexGroupBox grpInterfaceMethod;
        private NordabexRadioButton crbUseDatabaseViews;
        private NordabexRadioButton crbUseLegacyConnection;
        private NordabexTabPage tpUrlCapabilityFormats;
        private NordabexTextBox ctbListServiceOrdersUrl;
        private NordabexTextBox ctbAddServiceOrdersUrl;
        private NordabexTextBox ctbEditServiceOrdersUrl;
        private NordabexTextBox ctbDeleteServiceOrdersUrl;
        private NordabexTextBox ctbCreateServiceOrdersInMassUrl;
        private NordabexCheckBox chkListServiceOrdersUrl;
        private NordabexCheckBox chkAddServiceOrdersUrl;
        private NordabexCheckBox chkEditServiceOrdersUrl;
        private NordabexCheckBox chkDeleteServiceOrdersUrl;
        private NordabexCheckBox chkCreateServiceOrdersInMassUrl;
        private ContextMenuStrip cntxAvailableUrlFields;
        private FlowLayoutPanel flpUrlFormats;
        private Panel pCreateServiceOrdersInMassUrl;
        private Panel pAddServiceOrdersUrl;
        private Panel pEditServiceOrdersUrl;
        private Panel pDeleteServiceOrdersUrl;
        private Panel pListServiceOrdersUrl;

        #region events

        /// <summary>
        /// OK Button click.
        /// </summary>
        protected override bool Save()
        {
            var saved = false;
            try
            {
                // Saves through a new interface instance rather than the field, passing the
                // provider, the bound record, the current user's ID and the configuration ID.
                IWorkOrderClientProvider cityworks = new CityworksInterface();
                cityworks.SaveConfiguration(ProviderID, config, AccessManager.UserIDNo, ConfigurationID);
                saved = true;
            }
            catch (Exception ex)
            {
                // On any failure the user sees the message and the exception is published, and
                // saved stays false.
                MessageBox.Show(ex.Message);
                ExceptionManager.Publisher.Publish(ex);
            }
            return saved;
        }

        #endregion
        /// <summary>
        /// Written into a newly created record and passed to both the lookup and the save, so it
        /// must be set before PreLoadData runs.
        /// </summary>
        protected internal int ProviderID { get; set; }

        /// <summary>
        /// Constructor.
        /// </summary>
        public CityworksConfiguration()
        {
            InitializeComponent();
            // Masks the password box, which the designer leaves unmasked.
            ltgPassword.NordabexTextBox.UseSystemPasswordChar = true;

        }

        /// <summary>
        /// Load Data
        /// </summary>
        /// <returns></returns>
        public override bool PreLoadData()
        {
            var loaded = false;

            try
            {
                // Must run before validation, which strips tokens using availableUrlFields. Each
                // call appends three more menu items and one more click handler, so it belongs
                // here once per form.
                SetupAvailableUrlFields();

                // Display and value members are set before the data source, so the combo shows
                // ProxyName and its SelectedValue yields ProxyID.
                lcgProxyID.ComboBoxDisplayMember = "ProxyName";
                lcgProxyID.ComboBoxValueMember = "ProxyID";

                lcgProxyID.ComboBoxDataSource = WcfFactoryController.Invoke<IWorkOrderService, DataTable>(w => w.ListProxies());

                cityworks = new CityworksInterface();
                if(ConfigurationID > 0)
                {
                    // The as-cast yields null if the lookup returns another provider type, and the
                    // next check then replaces it with a blank record.
                    config = cityworks.GetThisConfiguration(ProviderID, ConfigurationID) as WorkOrderProvider<CWConfiguration>;
                }
                if(config == null)
                {  
                    // A new record has no Proxy, so the proxy box below starts unchecked.
                    config = new WorkOrderProvider<CWConfiguration> { ProviderID = ProviderID, ServiceOrderProviderConfiguration = new CWConfiguration()};
                }
                // Any change to the bound settings object now calls NotifyStateChange, including
                // changes pushed in by the bindings.
                config.ServiceOrderProviderConfiguration.PropertyChanged += ServiceOrderProviderConfiguration_PropertyChanged;

                // dress the proxy setting object as required
                chkIsProxyEnabled.Checked = config.Proxy != null;

                // Matches the proxy combo to the loaded state. The CheckedChanged handler is
                // attached only afterwards, so setting Checked above does not swap the loaded
                // Proxy for a blank one.
                lcgProxyID.EnableControl(chkIsProxyEnabled.Checked);
                lcgProxyID.Visible = chkIsProxyEnabled.Checked;
                chkIsProxyEnabled.CheckedChanged += chkIsProxyEnabled_CheckedChanged;

                // Only the database-views radio is wired. The two radios share a group box, so
                // switching either one changes this radio's Checked state and raises the event.
                crbUseDatabaseViews.CheckedChanged += grpInterfaceMethod_CheckChanged;

                // Each checkbox controls whether its URL box can be edited.
                chkListServiceOrdersUrl.CheckedChanged += chkListServiceOrdersUrl_CheckedChanged;
                chkAddServiceOrdersUrl.CheckedChanged += chkAddServiceOrdersUrl_CheckedChanged;
                chkEditServiceOrdersUrl.CheckedChanged += chkEditServiceOrdersUrl_CheckedChanged;
                chkDeleteServiceOrdersUrl.CheckedChanged += chkDeleteServiceOrdersUrl_CheckedChanged;
                chkCreateServiceOrdersInMassUrl.CheckedChanged += chkCreateServiceOrdersInMassUrl_CheckedChanged;

                // All five URL boxes share one menu, and the click handler uses the menu's
                // SourceControl to find the target box.
                ctbListServiceOrdersUrl.ContextMenuStrip = cntxAvailableUrlFields;
                ctbAddServiceOrdersUrl.ContextMenuStrip = cntxAvailableUrlFields;
                ctbEditServiceOrdersUrl.ContextMenuStrip = cntxAvailableUrlFields;
                ctbDeleteServiceOrdersUrl.ContextMenuStrip = cntxAvailableUrlFields;
                ctbCreateServiceOrdersInMassUrl.ContextMenuStrip = cntxAvailableUrlFields;

                // Hides four of the five URL rows, which leaves only the Add Service Orders row
                // visible in the flow panel.
                pListServiceOrdersUrl.Visible = false;
                pEditServiceOrdersUrl.Visible = false;
                pDeleteServiceOrdersUrl.Visible = false;
                pCreateServiceOrdersInMassUrl.Visible = false;

                // set-up data bindings
                SetupDataBindings();


                // The base load runs last, after the record exists and the bindings are in place.
                loaded = base.PreLoadData();
            }
            catch (Exception ex)
            {
                // Errors are shown only, and not published, and the method reports false.
                MessageBox.Show(this, ex.Message, Text);
            }
            return loaded;
        }

        /// <summary>
        /// Validate data.
        /// </summary>
        /// <returns></returns>
        public override bool IsValidData()
        {
            // Starts as valid and lets the base ValidateData clear IsValid. If the base checks
            // fail, the method returns before any service call.
            IsValid = true;

            ValidateData();
            if (!IsValid)
            {
                return IsValid;
            }

            try
            {
                // The server tests the connection with the values currently bound, including
                // unsaved edits. A failed test sets IsValid false, but the URL checks below still
                // run and can add their own errors.
                IsValid = WcfFactoryController.Invoke<IWorkOrderService, bool>(w => w.TestDifferentDBConnection(config.ProviderID, config.ServiceOrderProviderConfiguration));
                if (!IsValid) MessageBox.Show(
                    $@"Unable to establish a connection to the database.  Please ensure that connection details are correct and try again.");

                // if legacy connection is not active, apply legacy configuration validation
                if (!crbUseLegacyConnection.Checked && chkListServiceOrdersUrl.Checked)
                {
                    // A URL is required only when legacy mode is off and its checkbox is ticked.
                    if (string.IsNullOrEmpty(ctbListServiceOrdersUrl.Text))
                    {
                        SetError(ctbListServiceOrdersUrl, "URL is required");
                        IsValid = false;
                    }

                    // Strips every allowed token and then looks for any bracket left over. For
                    // example, "x?l=[[LocationID]]&q=[[Foo]]" becomes "x?l=&q=[[Foo]]", which
                    // still contains '[' and so is rejected.
                    var val = ctbListServiceOrdersUrl.Text.Trim();
                    availableUrlFields.Do(o =>
                    {
                        val = val.Replace($@"[[{o}]]", "");
                    });

                    // The single | evaluates both Contains calls, and a stray '[' or ']' on either
                    // side fails the check.
                    if (val.Contains('[') | val.Contains(']'))
                    {
                        SetError(ctbListServiceOrdersUrl, "URL has invalid merge fields");
                        IsValid = false;
                    }
                        
                }

                // Same required and merge-field checks, applied to the Add URL.
                if (!crbUseLegacyConnection.Checked && chkAddServiceOrdersUrl.Checked)
                {
                    if (string.IsNullOrEmpty(ctbAddServiceOrdersUrl.Text))
                    {
                        SetError(ctbAddServiceOrdersUrl, "URL is required");
                        IsValid = false;
                    }

                    var val = ctbAddServiceOrdersUrl.Text.Trim();
                    availableUrlFields.Do(o =>
                    {
                        val = val.Replace($@"[[{o}]]", "");
                    });

                    if (val.Contains('[') | val.Contains(']'))
                    {
                        SetError(ctbAddServiceOrdersUrl, "URL has invalid merge fields");
                        IsValid = false;
                    }
                }

                // Same checks, applied to the Edit URL.
                if (!crbUseLegacyConnection.Checked && chkEditServiceOrdersUrl.Checked)
                {
                    if (string.IsNullOrEmpty(ctbEditServiceOrdersUrl.Text))
                    {
                        SetError(ctbEditServiceOrdersUrl, "URL is required");
                        IsValid = false;
                    }

                    var val = ctbEditServiceOrdersUrl.Text.Trim();
                    availableUrlFields.Do(o =>
                    {
                        val = val.Replace($@"[[{o}]]", "");
                    });

                    if (val.Contains('[') | val.Contains(']'))
                    {
                        SetError(ctbEditServiceOrdersUrl, "URL has invalid merge fields");
                        IsValid = false;
                    }
                }

                // Same checks, applied to the Delete URL.
                if (!crbUseLegacyConnection.Checked && chkDeleteServiceOrdersUrl.Checked)
                {
                    if (string.IsNullOrEmpty(ctbDeleteServiceOrdersUrl.Text))
                    {
                        SetError(ctbDeleteServiceOrdersUrl, "URL is requried");
                        IsValid = false;
                    }

                    var val = ctbDeleteServiceOrdersUrl.Text.Trim();
                    availableUrlFields.Do(o =>
                    {
                        val = val.Replace($@"[[{o}]]", "");
                    });

                    if (val.Contains('[') | val.Contains(']'))
                    {
                        SetError(ctbDeleteServiceOrdersUrl, "URL has invalid merge fields");
                        IsValid = false;
                    }
                }

                // Same checks, applied to the mass-create URL.
                if (!crbUseLegacyConnection.Checked && chkCreateServiceOrdersInMassUrl.Checked)
                {
                    if (string.IsNullOrEmpty(ctbCreateServiceOrdersInMassUrl.Text))
                    {
                        SetError(ctbCreateServiceOrdersInMassUrl, "URL is requried");
                        IsValid = false;
                    }

                    var val = ctbCreateServiceOrdersInMassUrl.Text.Trim();
                    availableUrlFields.Do(o =>
                    {
                        val = val.Replace($@"[[{o}]]", "");
                    });

                    if (val.Contains('[') | val.Contains(']'))
                    {
                        SetError(ctbCreateServiceOrdersInMassUrl, "URL has invalid merge fields");
                        IsValid = false;
                    }
                }
            }
            catch (FacadeException ex)
            {
                // A service fault and any other exception are handled the same way: the form is
                // marked invalid and the message is shown.
                IsValid = false;
                MessageBox.Show(this, ex.Message, Text);
            }
            catch (Exception ex)
            {
                IsValid = false;
                MessageBox.Show(this, ex.Message, Text);
            }

            return IsValid;
        }


        /// <summary>
        /// Set up all data bindings for this form
        /// </summary>
        private void SetupDataBindings()
        {
            // Binds each control property to the matching settings property, so typing updates
            // config directly and the record is never copied back separately.
            ltgBaseUrl.NordabexTextBox.DataBindings.Add(() => ltgBaseUrl.NordabexTextBox.Text, config.ServiceOrderProviderConfiguration, () => config.ServiceOrderProviderConfiguration.BaseUrl);
            chkIsOpenExternal.DataBindings.Add(() => chkIsOpenExternal.Checked, config.ServiceOrderProviderConfiguration, () => config.ServiceOrderProviderConfiguration.IsOpenExternal);

            ltgServerName.NordabexTextBox.DataBindings.Add(() => ltgServerName.NordabexTextBox.Text, config.ServiceOrderProviderConfiguration, () => config.ServiceOrderProviderConfiguration.Server);
            ltgDatabaseName.NordabexTextBox.DataBindings.Add(() => ltgDatabaseName.NordabexTextBox.Text, config.ServiceOrderProviderConfiguration, () => config.ServiceOrderProviderConfiguration.Database);

            ltgUserName.NordabexTextBox.DataBindings.Add(() => ltgUserName.NordabexTextBox.Text, config.ServiceOrderProviderConfiguration, () => config.ServiceOrderProviderConfiguration.Username);
            ltgPassword.NordabexTextBox.DataBindings.Add(() => ltgPassword.NordabexTextBox.Text, config.ServiceOrderProviderConfiguration, () => config.ServiceOrderProviderConfiguration.Password);
            // UseSqlAuthentication drives four things: its radio, whether username and password
            // are mandatory, and whether their text boxes are enabled. Choosing Windows
            // authentication therefore locks both boxes.
            crbSqlServerAuthentication.DataBindings.Add(() => crbSqlServerAuthentication.Checked, config.ServiceOrderProviderConfiguration, () => config.ServiceOrderProviderConfiguration.UseSqlAuthentication);
            crbWindowsAuthentication.DataBindings.Add(() => crbWindowsAuthentication.Checked, config.ServiceOrderProviderConfiguration, () => config.ServiceOrderProviderConfiguration.UseWindowsAuthentication);
            ltgUserName.DataBindings.Add(() => ltgUserName.IsMandatory, config.ServiceOrderProviderConfiguration, () => config.ServiceOrderProviderConfiguration.UseSqlAuthentication);
            ltgPassword.DataBindings.Add(() => ltgPassword.IsMandatory, config.ServiceOrderProviderConfiguration, () => config.ServiceOrderProviderConfiguration.UseSqlAuthentication);
            ltgUserName.NordabexTextBox.DataBindings.Add(() => ltgUserName.NordabexTextBox.Enabled, config.ServiceOrderProviderConfiguration, () => config.ServiceOrderProviderConfiguration.UseSqlAuthentication);
            ltgPassword.NordabexTextBox.DataBindings.Add(() => ltgPassword.NordabexTextBox.Enabled, config.ServiceOrderProviderConfiguration, () => config.ServiceOrderProviderConfiguration.UseSqlAuthentication);
            ldtSyncInterval.NordabexTextBox.DataBindings.Add(() => ldtSyncInterval.NordabexTextBox.Text, config.ServiceOrderProviderConfiguration, () => config.ServiceOrderProviderConfiguration.SyncInterval);

            // The proxy combo binds by property name, and only when a proxy exists.
            // chkIsProxyEnabled_CheckedChanged rebinds it whenever a new Proxy is created.
            if (config.Proxy != null)
            {
                lcgProxyID.NordabexCombo.DataBindings.Add("SelectedValue", config.Proxy, "ProxyID");
            }

            // The interface-method radios and the five URL checkbox and text pairs bind to their
            // own settings flags and strings.
            crbUseDatabaseViews.DataBindings.Add(() => crbUseDatabaseViews.Checked, config.ServiceOrderProviderConfiguration, () => config.ServiceOrderProviderConfiguration.UseDatabaseViews);
            crbUseLegacyConnection.DataBindings.Add(() => crbUseLegacyConnection.Checked, config.ServiceOrderProviderConfiguration, () => config.ServiceOrderProviderConfiguration.UseLegacyConnection);
            chkListServiceOrdersUrl.DataBindings.Add(() => chkListServiceOrdersUrl.Checked, config.ServiceOrderProviderConfiguration, () => config.ServiceOrderProviderConfiguration.CanUseListServiceOrdersUrl);
            chkAddServiceOrdersUrl.DataBindings.Add(() => chkAddServiceOrdersUrl.Checked, config.ServiceOrderProviderConfiguration, () => config.ServiceOrderProviderConfiguration.CanUseAddServiceOrdersUrl);
            chkEditServiceOrdersUrl.DataBindings.Add(() => chkEditServiceOrdersUrl.Checked, config.ServiceOrderProviderConfiguration, () => config.ServiceOrderProviderConfiguration.CanUseEditServiceOrdersUrl);
            chkDeleteServiceOrdersUrl.DataBindings.Add(() => chkDeleteServiceOrdersUrl.Checked, config.ServiceOrderProviderConfiguration, () => config.ServiceOrderProviderConfiguration.CanUseDeleteServiceOrdersUrl);
            chkCreateServiceOrdersInMassUrl.DataBindings.Add(() => chkCreateServiceOrdersInMassUrl.Checked, config.ServiceOrderProviderConfiguration, () => config.ServiceOrderProviderConfiguration.CanUseCreateServiceOrdersInMassUrl);
            ctbListServiceOrdersUrl.DataBindings.Add(() => ctbListServiceOrdersUrl.Text, config.ServiceOrderProviderConfiguration, () => config.ServiceOrderProviderConfiguration.ListServiceOrdersUrl);
            ctbAddServiceOrdersUrl.DataBindings.Add(() => ctbAddServiceOrdersUrl.Text, config.ServiceOrderProviderConfiguration, () => config.ServiceOrderProviderConfiguration.AddServiceOrdersUrl);
            ctbEditServiceOrdersUrl.DataBindings.Add(() => ctbEditServiceOrdersUrl.Text, config.ServiceOrderProviderConfiguration, () => config.ServiceOrderProviderConfiguration.EditServiceOrdersUrl);
            ctbDeleteServiceOrdersUrl.DataBindings.Add(() => ctbDeleteServiceOrdersUrl.Text, config.ServiceOrderProviderConfiguration, () => config.ServiceOrderProviderConfiguration.DeleteServiceOrdersUrl);
            ctbCreateServiceOrdersInMassUrl.DataBindings.Add(() => ctbCreateServiceOrdersInMassUrl.Text, config.ServiceOrderProviderConfiguration, () => config.ServiceOrderProviderConfiguration.CreateServiceOrdersInMassUrl);
        }

        /// <summary>
        /// Any bound settings change marks the form's state as changed.
        /// </summary>
        private void ServiceOrderProviderConfiguration_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            NotifyStateChange();
        }

        /// <summary>
        /// Proxy is being checked; toggle on/off
        /// </summary>
        private void chkIsProxyEnabled_CheckedChanged(object sender, EventArgs e)
        {
            // Clears the old binding first so the combo stops writing into a Proxy object that is
            // about to be replaced or dropped.
            lcgProxyID.NordabexCombo.DataBindings.Clear();

            var enabled = chkIsProxyEnabled.Checked;
            lcgProxyID.Visible = enabled;
            lcgProxyID.IsMandatory = enabled;
            lcgProxyID.EnableControl(enabled);

            if (enabled)
            {
                // Ticking the box always creates a blank Proxy, so a ProxyID chosen earlier is
                // lost. Unticking sets Proxy to null.
                config.Proxy = new Proxy();
                lcgProxyID.NordabexCombo.DataBindings.Add("SelectedValue", config.Proxy, "ProxyID");
            }
            else
            {
                config.Proxy = null;
            }
        }

        private void grpInterfaceMethod_CheckChanged(object sender, EventArgs e)
        {
            // Keeps the legacy radio as the opposite of the database-views radio.
            crbUseLegacyConnection.Checked = !crbUseDatabaseViews.Checked;

            // In legacy mode the URL FORMATS tab is detached from the tab control. The Contains
            // checks keep repeated events from removing it twice or adding it twice. When it is
            // added back, it goes after the existing tabs.
            if (crbUseLegacyConnection.Checked)
            {
                if (tcSettings.Controls.Contains(tpUrlCapabilityFormats))
                {
                    tcSettings.Controls.Remove(tpUrlCapabilityFormats);
                }
            }
            else
            {
                if (!tcSettings.Controls.Contains(tpUrlCapabilityFormats))
                {
                    tcSettings.Controls.Add(tpUrlCapabilityFormats);
                }
            }
        }
        /// <summary>
        /// The URL box can be edited only while its checkbox is ticked. The designer starts all
        /// five boxes read-only.
        /// </summary>
        private void chkListServiceOrdersUrl_CheckedChanged(object sender, EventArgs e)
        {
            ctbListServiceOrdersUrl.ReadOnly = !chkListServiceOrdersUrl.Checked;
        }
        private void chkAddServiceOrdersUrl_CheckedChanged(object sender, EventArgs e)
        {
            ctbAddServiceOrdersUrl.ReadOnly = !chkAddServiceOrdersUrl.Checked;
        }
        private void chkEditServiceOrdersUrl_CheckedChanged(object sender, EventArgs e)
        {
            ctbEditServiceOrdersUrl.ReadOnly = !chkEditServiceOrdersUrl.Checked;
        }
        private void chkDeleteServiceOrdersUrl_CheckedChanged(object sender, EventArgs e)
        {
            ctbDeleteServiceOrdersUrl.ReadOnly = !chkDeleteServiceOrdersUrl.Checked;
        }
        private void chkCreateServiceOrdersInMassUrl_CheckedChanged(object sender, EventArgs e)
        {
            ctbCreateServiceOrdersInMassUrl.ReadOnly = !chkCreateServiceOrdersInMassUrl.Checked;
        }

        /// <summary>
        /// Setting up the UrlFormatField(s) context menu that provides merge field names
        /// </summary>
        string[] availableUrlFields;
        /// <summary>
        /// Builds the list of allowed merge-field names that the validation uses, and adds one menu
        /// item per name with the name in Tag. That Tag value is what the click handler inserts.
        /// </summary>
        private void SetupAvailableUrlFields()
        {
            availableUrlFields = new [] { "LocationID", "CustomerID", "CompanyID" };
            cntxAvailableUrlFields.Items.AddRange(availableUrlFields.Select(o => new ToolStripMenuItem
            {
                Text = o,
                Tag = o
            }).ToArray());

            cntxAvailableUrlFields.ItemClicked += cntxAvailableUrlFields_ItemClicked;
        }

        /// <summary>
        /// Inserts "[[Name]]" at the caret of the box the menu was opened on. For example, with
        /// "ab", the caret at 1 and CustomerID clicked, the text becomes "a[[CustomerID]]b" and the
        /// caret moves to the end.
        /// </summary>
        private void cntxAvailableUrlFields_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            if (e == null || e.ClickedItem == null) return;

            var strip = e.ClickedItem.Owner as ContextMenuStrip;
            if (strip == null) return;

            var tb = strip.SourceControl as NordabexTextBox;
            var newText = tb.Text.Insert(tb.SelectionStart, $@"[[{e.ClickedItem.Tag}]]");
            tb.Text = newText;
            tb.SelectionStart = tb.Text.Length;
            tb.SelectionLength = 0;
        }

        /// <summary>
        /// Disposes the designer components container and then lets the base form dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: three tabs, with URL FORMATS in the middle. Database views and
        /// Windows authentication start checked, the proxy checkbox starts hidden, and the URL text
        /// boxes start read-only. The timeout box accepts only digits and defaults to 30.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tcSettings = new NordabexTabControl(this.components);
            this.tpSiteSettings = new NordabexTabPage(this.components);
            this.ldtSyncInterval = new NordabexLblDecTxtGrp();
            this.chkIsOpenExternal = new NordabexCheckBox(this.components);
            this.lcgProxyID = new NordabexLblComboGrp();
            this.chkIsProxyEnabled = new NordabexCheckBox(this.components);
            this.ltgBaseUrl = new NordabexLblStrTxtGrp();
            this.grpInterfaceMethod = new NordabexGroupBox(this.components);
            this.crbUseDatabaseViews = new NordabexRadioButton(this.components);
            this.crbUseLegacyConnection = new NordabexRadioButton(this.components);
            this.tpUrlCapabilityFormats = new NordabexTabPage(this.components);
            this.flpUrlFormats = new System.Windows.Forms.FlowLayoutPanel();
            this.pListServiceOrdersUrl = new System.Windows.Forms.Panel();
            this.chkListServiceOrdersUrl = new NordabexCheckBox(this.components);
            this.ctbListServiceOrdersUrl = new NordabexTextBox(this.components);
            this.pAddServiceOrdersUrl = new System.Windows.Forms.Panel();
            this.chkAddServiceOrdersUrl = new NordabexCheckBox(this.components);
            this.ctbAddServiceOrdersUrl = new NordabexTextBox(this.components);
            this.pEditServiceOrdersUrl = new System.Windows.Forms.Panel();
            this.chkEditServiceOrdersUrl = new NordabexCheckBox(this.components);
            this.ctbEditServiceOrdersUrl = new NordabexTextBox(this.components);
            this.pDeleteServiceOrdersUrl = new System.Windows.Forms.Panel();
            this.chkDeleteServiceOrdersUrl = new NordabexCheckBox(this.components);
            this.ctbDeleteServiceOrdersUrl = new NordabexTextBox(this.components);
            this.pCreateServiceOrdersInMassUrl = new System.Windows.Forms.Panel();
            this.chkCreateServiceOrdersInMassUrl = new NordabexCheckBox(this.components);
            this.ctbCreateServiceOrdersInMassUrl = new NordabexTextBox(this.components);
            this.tpCityworksConnect = new NordabexTabPage(this.components);
            this.ltgTimeout = new NordabexLblStrTxtGrp();
            this.clblConnectUsing = new NordabexLabel(this.components);
            this.ltgPassword = new NordabexLblStrTxtGrp();
            this.ltgUserName = new NordabexLblStrTxtGrp();
            this.crbWindowsAuthentication = new NordabexRadioButton(this.components);
            this.crbSqlServerAuthentication = new NordabexRadioButton(this.components);
            this.ltgDatabaseName = new NordabexLblStrTxtGrp();
            this.ltgServerName = new NordabexLblStrTxtGrp();
            this.cpbCityworksLogo = new NordabexPictureBox(this.components);
            this.cntxAvailableUrlFields = new System.Windows.Forms.ContextMenuStrip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
            this.tcSettings.SuspendLayout();
            this.tpSiteSettings.SuspendLayout();
            this.grpInterfaceMethod.SuspendLayout();
            this.tpUrlCapabilityFormats.SuspendLayout();
            this.flpUrlFormats.SuspendLayout();
            this.pListServiceOrdersUrl.SuspendLayout();
            this.pAddServiceOrdersUrl.SuspendLayout();
            this.pEditServiceOrdersUrl.SuspendLayout();
            this.pDeleteServiceOrdersUrl.SuspendLayout();
            this.pCreateServiceOrdersInMassUrl.SuspendLayout();
            this.tpCityworksConnect.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cpbCityworksLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.CancelBtnVisible = true;
            this.ocgOKCancel.Location = new System.Drawing.Point(318, 382);
            // 
            // tcSettings
            // 
            this.tcSettings.Controls.Add(this.tpSiteSettings);
            this.tcSettings.Controls.Add(this.tpUrlCapabilityFormats);
            this.tcSettings.Controls.Add(this.tpCityworksConnect);
            this.tcSettings.Location = new System.Drawing.Point(7, 60);
            this.tcSettings.Name = "tcSettings";
            this.tcSettings.SelectedIndex = 0;
            this.tcSettings.Size = new System.Drawing.Size(466, 306);
            this.tcSettings.TabIndex = 1;
            // 
            // tpSiteSettings
            // 
            this.tpSiteSettings.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.tpSiteSettings.Controls.Add(this.ldtSyncInterval);
            this.tpSiteSettings.Controls.Add(this.grpInterfaceMethod);
            this.tpSiteSettings.Controls.Add(this.chkIsOpenExternal);
            this.tpSiteSettings.Controls.Add(this.lcgProxyID);
            this.tpSiteSettings.Controls.Add(this.chkIsProxyEnabled);
            this.tpSiteSettings.Controls.Add(this.ltgBaseUrl);
            this.tpSiteSettings.Location = new System.Drawing.Point(4, 22);
            this.tpSiteSettings.Name = "tpSiteSettings";
            this.tpSiteSettings.Padding = new System.Windows.Forms.Padding(3);
            this.tpSiteSettings.Size = new System.Drawing.Size(458, 280);
            this.tpSiteSettings.TabIndex = 0;
            this.tpSiteSettings.Text = "SITE";
            // 
            // ldtSyncInterval
            // 
            this.ldtSyncInterval.AllowNegative = false;
            this.ldtSyncInterval.compareValidation = false;
            this.ldtSyncInterval.ControlToCompare = null;
            this.ldtSyncInterval.IsMandatory = false;
            this.ldtSyncInterval.IsRequired = false;
            this.ldtSyncInterval.LabelTabIndex = 0;
            this.ldtSyncInterval.LabelText = "Sync Interval (Minutes)";
            this.ldtSyncInterval.Location = new System.Drawing.Point(6, 121);
            this.ldtSyncInterval.MinimumValue = decimal.MinValue;
            this.ldtSyncInterval.Name = "ldtSyncInterval";
            this.ldtSyncInterval.Precision = 0;
            this.ldtSyncInterval.Scale = 0;
            this.ldtSyncInterval.Size = new System.Drawing.Size(184, 36);
            this.ldtSyncInterval.TabIndex = 4;
            this.ldtSyncInterval.TextBoxCausesValidation = true;
            this.ldtSyncInterval.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ldtSyncInterval.TextBoxEnabled = true;
            this.ldtSyncInterval.TextBoxMaxLength = 32767;
            this.ldtSyncInterval.TextBoxMultiline = false;
            this.ldtSyncInterval.TextBoxPasswordChar = '\0';
            this.ldtSyncInterval.TextBoxReadOnly = false;
            this.ldtSyncInterval.TextBoxTabIndex = 2;
            this.ldtSyncInterval.TextBoxText = "";
            this.ldtSyncInterval.TextBoxWidth = 180;
            this.ldtSyncInterval.ValueToCompare = null;
            // 
            // chkIsOpenExternal
            // 
            this.chkIsOpenExternal.AutoSize = true;
            this.chkIsOpenExternal.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkIsOpenExternal.Location = new System.Drawing.Point(6, 97);
            this.chkIsOpenExternal.Name = "chkIsOpenExternal";
            this.chkIsOpenExternal.Size = new System.Drawing.Size(212, 18);
            this.chkIsOpenExternal.TabIndex = 3;
            this.chkIsOpenExternal.Text = "OPEN AS EXTERNAL APPLICATION";
            this.chkIsOpenExternal.UseVisualStyleBackColor = true;
            // 
            // lcgProxyID
            // 
            this.lcgProxyID.AddBlankRow = false;
            this.lcgProxyID.AutoSize = true;
            this.lcgProxyID.ComboBoxCausesValidation = true;
            this.lcgProxyID.ComboBoxDataSource = null;
            this.lcgProxyID.ComboBoxDescriptionMember = "";
            this.lcgProxyID.ComboBoxDisplayMember = "";
            this.lcgProxyID.ComboBoxEnabled = true;
            this.lcgProxyID.ComboBoxItemHeight = 13;
            this.lcgProxyID.ComboBoxMaxDropDownItems = 8;
            this.lcgProxyID.ComboBoxMaxLength = 0;
            this.lcgProxyID.ComboBoxSelectedIndex = -1;
            this.lcgProxyID.ComboBoxSelectedItem = null;
            this.lcgProxyID.ComboBoxSelectedText = "";
            this.lcgProxyID.ComboBoxSelectedValue = null;
            this.lcgProxyID.ComboBoxShowDescription = false;
            this.lcgProxyID.ComboBoxSorted = false;
            this.lcgProxyID.ComboBoxTabIndex = 2;
            this.lcgProxyID.ComboBoxText = "";
            this.lcgProxyID.ComboBoxValueMember = "";
            this.lcgProxyID.ComboBoxWidth = 185;
            this.lcgProxyID.IsRequired = false;
            this.lcgProxyID.LabelAlign = NordabexLblComboGrp.LabelAlignment.Top;
            this.lcgProxyID.LabelTabIndex = 0;
            this.lcgProxyID.LabelText = "PROXY:";
            this.lcgProxyID.LabelWidth = 47;
            this.lcgProxyID.Location = new System.Drawing.Point(235, 121);
            this.lcgProxyID.Name = "lcgProxyID";
            this.lcgProxyID.SelectedValue = null;
            this.lcgProxyID.Size = new System.Drawing.Size(188, 40);
            this.lcgProxyID.TabIndex = 2;
            this.lcgProxyID.ViewEnabled = false;
            // 
            // chkIsProxyEnabled
            // 
            this.chkIsProxyEnabled.AutoSize = true;
            this.chkIsProxyEnabled.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkIsProxyEnabled.Location = new System.Drawing.Point(235, 97);
            this.chkIsProxyEnabled.Name = "chkIsProxyEnabled";
            this.chkIsProxyEnabled.Size = new System.Drawing.Size(160, 18);
            this.chkIsProxyEnabled.TabIndex = 1;
            this.chkIsProxyEnabled.Text = "USE_A_PROXY_SERVER";
            this.chkIsProxyEnabled.UseVisualStyleBackColor = false;
            this.chkIsProxyEnabled.Visible = false;
            // 
            // ltgBaseUrl
            // 
            this.ltgBaseUrl.AutoSize = true;
            this.ltgBaseUrl.IsMandatory = true;
            this.ltgBaseUrl.LabelText = "BASEURL:";
            this.ltgBaseUrl.Location = new System.Drawing.Point(6, 50);
            this.ltgBaseUrl.Name = "ltgBaseUrl";
            this.ltgBaseUrl.Size = new System.Drawing.Size(440, 39);
            this.ltgBaseUrl.TabIndex = 0;
            this.ltgBaseUrl.Type = StringValidationExpression.Url;
            // 
            // grpInterfaceMethod
            // 
            this.grpInterfaceMethod.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpInterfaceMethod.Controls.Add(this.crbUseDatabaseViews);
            this.grpInterfaceMethod.Controls.Add(this.crbUseLegacyConnection);
            this.grpInterfaceMethod.Location = new System.Drawing.Point(7, 6);
            this.grpInterfaceMethod.Name = "grpInterfaceMethod";
            this.grpInterfaceMethod.Size = new System.Drawing.Size(439, 38);
            this.grpInterfaceMethod.TabIndex = 5;
            this.grpInterfaceMethod.TabStop = false;
            // 
            // crbUseDatabaseViews
            // 
            this.crbUseDatabaseViews.AutoSize = true;
            this.crbUseDatabaseViews.Checked = true;
            this.crbUseDatabaseViews.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.crbUseDatabaseViews.Location = new System.Drawing.Point(7, 12);
            this.crbUseDatabaseViews.Name = "crbUseDatabaseViews";
            this.crbUseDatabaseViews.Size = new System.Drawing.Size(151, 18);
            this.crbUseDatabaseViews.TabIndex = 5;
            this.crbUseDatabaseViews.TabStop = true;
            this.crbUseDatabaseViews.Text = "USE DATABASE VIEWS";
            this.crbUseDatabaseViews.UseVisualStyleBackColor = true;
            this.crbUseDatabaseViews.ViewEnabled = false;
            // 
            // crbUseLegacyConnection
            // 
            this.crbUseLegacyConnection.AutoSize = true;
            this.crbUseLegacyConnection.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.crbUseLegacyConnection.Location = new System.Drawing.Point(236, 12);
            this.crbUseLegacyConnection.Name = "crbUseLegacyConnection";
            this.crbUseLegacyConnection.Size = new System.Drawing.Size(172, 18);
            this.crbUseLegacyConnection.TabIndex = 5;
            this.crbUseLegacyConnection.Text = "USE LEGACY CONNECTION";
            this.crbUseLegacyConnection.UseVisualStyleBackColor = true;
            this.crbUseLegacyConnection.ViewEnabled = false;
            // 
            // tpUrlCapabilityFormats
            // 
            this.tpUrlCapabilityFormats.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.tpUrlCapabilityFormats.Controls.Add(this.flpUrlFormats);
            this.tpUrlCapabilityFormats.Location = new System.Drawing.Point(4, 25);
            this.tpUrlCapabilityFormats.Name = "tpUrlCapabilityFormats";
            this.tpUrlCapabilityFormats.Padding = new System.Windows.Forms.Padding(3);
            this.tpUrlCapabilityFormats.Size = new System.Drawing.Size(458, 277);
            this.tpUrlCapabilityFormats.TabIndex = 1;
            this.tpUrlCapabilityFormats.Text = "URL FORMATS";
            // 
            // flpUrlFormats
            // 
            this.flpUrlFormats.Controls.Add(this.pListServiceOrdersUrl);
            this.flpUrlFormats.Controls.Add(this.pAddServiceOrdersUrl);
            this.flpUrlFormats.Controls.Add(this.pEditServiceOrdersUrl);
            this.flpUrlFormats.Controls.Add(this.pDeleteServiceOrdersUrl);
            this.flpUrlFormats.Controls.Add(this.pCreateServiceOrdersInMassUrl);
            this.flpUrlFormats.Location = new System.Drawing.Point(6, 6);
            this.flpUrlFormats.Name = "flpUrlFormats";
            this.flpUrlFormats.Size = new System.Drawing.Size(446, 262);
            this.flpUrlFormats.TabIndex = 10;
            // 
            // pListServiceOrdersUrl
            // 
            this.pListServiceOrdersUrl.Controls.Add(this.chkListServiceOrdersUrl);
            this.pListServiceOrdersUrl.Controls.Add(this.ctbListServiceOrdersUrl);
            this.pListServiceOrdersUrl.Location = new System.Drawing.Point(0, 0);
            this.pListServiceOrdersUrl.Margin = new System.Windows.Forms.Padding(0);
            this.pListServiceOrdersUrl.Name = "pListServiceOrdersUrl";
            this.pListServiceOrdersUrl.Size = new System.Drawing.Size(446, 52);
            this.pListServiceOrdersUrl.TabIndex = 10;
            // 
            // chkListServiceOrdersUrl
            // 
            this.chkListServiceOrdersUrl.AutoSize = true;
            this.chkListServiceOrdersUrl.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkListServiceOrdersUrl.Location = new System.Drawing.Point(3, 3);
            this.chkListServiceOrdersUrl.Name = "chkListServiceOrdersUrl";
            this.chkListServiceOrdersUrl.Size = new System.Drawing.Size(146, 18);
            this.chkListServiceOrdersUrl.TabIndex = 0;
            this.chkListServiceOrdersUrl.Text = "List Service Orders URL";
            this.chkListServiceOrdersUrl.UseVisualStyleBackColor = true;
            // 
            // ctbListServiceOrdersUrl
            // 
            this.ctbListServiceOrdersUrl.CurrencyDecimalDigits = 2;
            this.ctbListServiceOrdersUrl.Location = new System.Drawing.Point(3, 27);
            this.ctbListServiceOrdersUrl.Name = "ctbListServiceOrdersUrl";
            this.ctbListServiceOrdersUrl.Precision = 15;
            this.ctbListServiceOrdersUrl.ReadOnly = true;
            this.ctbListServiceOrdersUrl.Scale = 5;
            this.ctbListServiceOrdersUrl.Size = new System.Drawing.Size(440, 20);
            this.ctbListServiceOrdersUrl.TabIndex = 1;
            this.ctbListServiceOrdersUrl.ViewEnabled = false;
            // 
            // pAddServiceOrdersUrl
            // 
            this.pAddServiceOrdersUrl.Controls.Add(this.chkAddServiceOrdersUrl);
            this.pAddServiceOrdersUrl.Controls.Add(this.ctbAddServiceOrdersUrl);
            this.pAddServiceOrdersUrl.Location = new System.Drawing.Point(0, 52);
            this.pAddServiceOrdersUrl.Margin = new System.Windows.Forms.Padding(0);
            this.pAddServiceOrdersUrl.Name = "pAddServiceOrdersUrl";
            this.pAddServiceOrdersUrl.Size = new System.Drawing.Size(446, 52);
            this.pAddServiceOrdersUrl.TabIndex = 12;
            // 
            // chkAddServiceOrdersUrl
            // 
            this.chkAddServiceOrdersUrl.AutoSize = true;
            this.chkAddServiceOrdersUrl.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkAddServiceOrdersUrl.Location = new System.Drawing.Point(3, 3);
            this.chkAddServiceOrdersUrl.Name = "chkAddServiceOrdersUrl";
            this.chkAddServiceOrdersUrl.Size = new System.Drawing.Size(149, 18);
            this.chkAddServiceOrdersUrl.TabIndex = 2;
            this.chkAddServiceOrdersUrl.Text = "Add Service Orders URL";
            this.chkAddServiceOrdersUrl.UseVisualStyleBackColor = true;
            // 
            // ctbAddServiceOrdersUrl
            // 
            this.ctbAddServiceOrdersUrl.CurrencyDecimalDigits = 2;
            this.ctbAddServiceOrdersUrl.Location = new System.Drawing.Point(3, 27);
            this.ctbAddServiceOrdersUrl.Name = "ctbAddServiceOrdersUrl";
            this.ctbAddServiceOrdersUrl.Precision = 15;
            this.ctbAddServiceOrdersUrl.ReadOnly = true;
            this.ctbAddServiceOrdersUrl.Scale = 5;
            this.ctbAddServiceOrdersUrl.Size = new System.Drawing.Size(440, 20);
            this.ctbAddServiceOrdersUrl.TabIndex = 3;
            this.ctbAddServiceOrdersUrl.ViewEnabled = false;
            // 
            // pEditServiceOrdersUrl
            // 
            this.pEditServiceOrdersUrl.Controls.Add(this.chkEditServiceOrdersUrl);
            this.pEditServiceOrdersUrl.Controls.Add(this.ctbEditServiceOrdersUrl);
            this.pEditServiceOrdersUrl.Location = new System.Drawing.Point(0, 104);
            this.pEditServiceOrdersUrl.Margin = new System.Windows.Forms.Padding(0);
            this.pEditServiceOrdersUrl.Name = "pEditServiceOrdersUrl";
            this.pEditServiceOrdersUrl.Size = new System.Drawing.Size(446, 52);
            this.pEditServiceOrdersUrl.TabIndex = 11;
            // 
            // chkEditServiceOrdersUrl
            // 
            this.chkEditServiceOrdersUrl.AutoSize = true;
            this.chkEditServiceOrdersUrl.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkEditServiceOrdersUrl.Location = new System.Drawing.Point(3, 3);
            this.chkEditServiceOrdersUrl.Name = "chkEditServiceOrdersUrl";
            this.chkEditServiceOrdersUrl.Size = new System.Drawing.Size(148, 18);
            this.chkEditServiceOrdersUrl.TabIndex = 4;
            this.chkEditServiceOrdersUrl.Text = "Edit Service Orders URL";
            this.chkEditServiceOrdersUrl.UseVisualStyleBackColor = true;
            // 
            // ctbEditServiceOrdersUrl
            // 
            this.ctbEditServiceOrdersUrl.CurrencyDecimalDigits = 2;
            this.ctbEditServiceOrdersUrl.Location = new System.Drawing.Point(3, 27);
            this.ctbEditServiceOrdersUrl.Name = "ctbEditServiceOrdersUrl";
            this.ctbEditServiceOrdersUrl.Precision = 15;
            this.ctbEditServiceOrdersUrl.ReadOnly = true;
            this.ctbEditServiceOrdersUrl.Scale = 5;
            this.ctbEditServiceOrdersUrl.Size = new System.Drawing.Size(440, 20);
            this.ctbEditServiceOrdersUrl.TabIndex = 5;
            this.ctbEditServiceOrdersUrl.ViewEnabled = false;
            // 
            // pDeleteServiceOrdersUrl
            // 
            this.pDeleteServiceOrdersUrl.Controls.Add(this.chkDeleteServiceOrdersUrl);
            this.pDeleteServiceOrdersUrl.Controls.Add(this.ctbDeleteServiceOrdersUrl);
            this.pDeleteServiceOrdersUrl.Location = new System.Drawing.Point(0, 156);
            this.pDeleteServiceOrdersUrl.Margin = new System.Windows.Forms.Padding(0);
            this.pDeleteServiceOrdersUrl.Name = "pDeleteServiceOrdersUrl";
            this.pDeleteServiceOrdersUrl.Size = new System.Drawing.Size(446, 52);
            this.pDeleteServiceOrdersUrl.TabIndex = 13;
            // 
            // chkDeleteServiceOrdersUrl
            // 
            this.chkDeleteServiceOrdersUrl.AutoSize = true;
            this.chkDeleteServiceOrdersUrl.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkDeleteServiceOrdersUrl.Location = new System.Drawing.Point(3, 3);
            this.chkDeleteServiceOrdersUrl.Name = "chkDeleteServiceOrdersUrl";
            this.chkDeleteServiceOrdersUrl.Size = new System.Drawing.Size(161, 18);
            this.chkDeleteServiceOrdersUrl.TabIndex = 6;
            this.chkDeleteServiceOrdersUrl.Text = "Delete Service Orders URL";
            this.chkDeleteServiceOrdersUrl.UseVisualStyleBackColor = true;
            // 
            // ctbDeleteServiceOrdersUrl
            // 
            this.ctbDeleteServiceOrdersUrl.CurrencyDecimalDigits = 2;
            this.ctbDeleteServiceOrdersUrl.Location = new System.Drawing.Point(3, 27);
            this.ctbDeleteServiceOrdersUrl.Name = "ctbDeleteServiceOrdersUrl";
            this.ctbDeleteServiceOrdersUrl.Precision = 15;
            this.ctbDeleteServiceOrdersUrl.ReadOnly = true;
            this.ctbDeleteServiceOrdersUrl.Scale = 5;
            this.ctbDeleteServiceOrdersUrl.Size = new System.Drawing.Size(440, 20);
            this.ctbDeleteServiceOrdersUrl.TabIndex = 7;
            this.ctbDeleteServiceOrdersUrl.ViewEnabled = false;
            // 
            // pCreateServiceOrdersInMassUrl
            // 
            this.pCreateServiceOrdersInMassUrl.Controls.Add(this.chkCreateServiceOrdersInMassUrl);
            this.pCreateServiceOrdersInMassUrl.Controls.Add(this.ctbCreateServiceOrdersInMassUrl);
            this.pCreateServiceOrdersInMassUrl.Location = new System.Drawing.Point(0, 208);
            this.pCreateServiceOrdersInMassUrl.Margin = new System.Windows.Forms.Padding(0);
            this.pCreateServiceOrdersInMassUrl.Name = "pCreateServiceOrdersInMassUrl";
            this.pCreateServiceOrdersInMassUrl.Size = new System.Drawing.Size(446, 52);
            this.pCreateServiceOrdersInMassUrl.TabIndex = 14;
            // 
            // chkCreateServiceOrdersInMassUrl
            // 
            this.chkCreateServiceOrdersInMassUrl.AutoSize = true;
            this.chkCreateServiceOrdersInMassUrl.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkCreateServiceOrdersInMassUrl.Location = new System.Drawing.Point(3, 3);
            this.chkCreateServiceOrdersInMassUrl.Name = "chkCreateServiceOrdersInMassUrl";
            this.chkCreateServiceOrdersInMassUrl.Size = new System.Drawing.Size(201, 18);
            this.chkCreateServiceOrdersInMassUrl.TabIndex = 8;
            this.chkCreateServiceOrdersInMassUrl.Text = "Create Service Orders In Mass URL";
            this.chkCreateServiceOrdersInMassUrl.UseVisualStyleBackColor = true;
            // 
            // ctbCreateServiceOrdersInMassUrl
            // 
            this.ctbCreateServiceOrdersInMassUrl.CurrencyDecimalDigits = 2;
            this.ctbCreateServiceOrdersInMassUrl.Location = new System.Drawing.Point(3, 27);
            this.ctbCreateServiceOrdersInMassUrl.Name = "ctbCreateServiceOrdersInMassUrl";
            this.ctbCreateServiceOrdersInMassUrl.Precision = 15;
            this.ctbCreateServiceOrdersInMassUrl.ReadOnly = true;
            this.ctbCreateServiceOrdersInMassUrl.Scale = 5;
            this.ctbCreateServiceOrdersInMassUrl.Size = new System.Drawing.Size(440, 20);
            this.ctbCreateServiceOrdersInMassUrl.TabIndex = 9;
            this.ctbCreateServiceOrdersInMassUrl.ViewEnabled = false;
            // 
            // tpCityworksConnect
            // 
            this.tpCityworksConnect.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.tpCityworksConnect.Controls.Add(this.ltgTimeout);
            this.tpCityworksConnect.Controls.Add(this.clblConnectUsing);
            this.tpCityworksConnect.Controls.Add(this.ltgPassword);
            this.tpCityworksConnect.Controls.Add(this.ltgUserName);
            this.tpCityworksConnect.Controls.Add(this.crbWindowsAuthentication);
            this.tpCityworksConnect.Controls.Add(this.crbSqlServerAuthentication);
            this.tpCityworksConnect.Controls.Add(this.ltgDatabaseName);
            this.tpCityworksConnect.Controls.Add(this.ltgServerName);
            this.tpCityworksConnect.Location = new System.Drawing.Point(4, 25);
            this.tpCityworksConnect.Name = "tpCityworksConnect";
            this.tpCityworksConnect.Padding = new System.Windows.Forms.Padding(3);
            this.tpCityworksConnect.Size = new System.Drawing.Size(458, 174);
            this.tpCityworksConnect.TabIndex = 1;
            this.tpCityworksConnect.Text = "CONNECTION";
            // 
            // ltgTimeout
            // 
            this.ltgTimeout.AutoSize = true;
            this.ltgTimeout.Expression = "^\\d{1,}$";
            this.ltgTimeout.IsMandatory = true;
            this.ltgTimeout.IsRequired = true;
            this.ltgTimeout.LabelText = "TIMEOUT:";
            this.ltgTimeout.Location = new System.Drawing.Point(222, 87);
            this.ltgTimeout.Margin = new System.Windows.Forms.Padding(0);
            this.ltgTimeout.Name = "ltgTimeout";
            this.ltgTimeout.Size = new System.Drawing.Size(78, 39);
            this.ltgTimeout.TabIndex = 10;
            this.ltgTimeout.TextBoxText = "30";
            this.ltgTimeout.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ltgTimeout.Type = StringValidationExpression.Custom;
            // 
            // clblConnectUsing
            // 
            this.clblConnectUsing.IsLabelFromResource = true;
            this.clblConnectUsing.Location = new System.Drawing.Point(12, 48);
            this.clblConnectUsing.Name = "clblConnectUsing";
            this.clblConnectUsing.Size = new System.Drawing.Size(99, 13);
            this.clblConnectUsing.TabIndex = 9;
            this.clblConnectUsing.Text = "CONNECT USING:";
            // 
            // ltgPassword
            // 
            this.ltgPassword.AutoSize = true;
            this.ltgPassword.LabelText = "PASSWORD:";
            this.ltgPassword.Location = new System.Drawing.Point(15, 129);
            this.ltgPassword.Name = "ltgPassword";
            this.ltgPassword.Size = new System.Drawing.Size(201, 39);
            this.ltgPassword.TabIndex = 8;
            // 
            // ltgUserName
            // 
            this.ltgUserName.AutoSize = true;
            this.ltgUserName.LabelText = "USERNAME:";
            this.ltgUserName.Location = new System.Drawing.Point(15, 87);
            this.ltgUserName.Name = "ltgUserName";
            this.ltgUserName.Size = new System.Drawing.Size(201, 39);
            this.ltgUserName.TabIndex = 7;
            // 
            // crbWindowsAuthentication
            // 
            this.crbWindowsAuthentication.AutoSize = true;
            this.crbWindowsAuthentication.Checked = true;
            this.crbWindowsAuthentication.Location = new System.Drawing.Point(222, 64);
            this.crbWindowsAuthentication.Name = "crbWindowsAuthentication";
            this.crbWindowsAuthentication.Size = new System.Drawing.Size(179, 17);
            this.crbWindowsAuthentication.TabIndex = 5;
            this.crbWindowsAuthentication.TabStop = true;
            this.crbWindowsAuthentication.Text = "WINDOWS AUTHENTICATION";
            this.crbWindowsAuthentication.UseVisualStyleBackColor = true;
            this.crbWindowsAuthentication.ViewEnabled = false;
            // 
            // crbSqlServerAuthentication
            // 
            this.crbSqlServerAuthentication.AutoSize = true;
            this.crbSqlServerAuthentication.Location = new System.Drawing.Point(15, 64);
            this.crbSqlServerAuthentication.Name = "crbSqlServerAuthentication";
            this.crbSqlServerAuthentication.Size = new System.Drawing.Size(191, 17);
            this.crbSqlServerAuthentication.TabIndex = 4;
            this.crbSqlServerAuthentication.TabStop = true;
            this.crbSqlServerAuthentication.Text = "SQL SERVER AUTHENTICATION";
            this.crbSqlServerAuthentication.UseVisualStyleBackColor = true;
            this.crbSqlServerAuthentication.ViewEnabled = false;
            // 
            // ltgDatabaseName
            // 
            this.ltgDatabaseName.AutoSize = true;
            this.ltgDatabaseName.IsMandatory = true;
            this.ltgDatabaseName.IsRequired = true;
            this.ltgDatabaseName.LabelText = "DATABASE:";
            this.ltgDatabaseName.Location = new System.Drawing.Point(222, 6);
            this.ltgDatabaseName.Name = "ltgDatabaseName";
            this.ltgDatabaseName.Size = new System.Drawing.Size(198, 39);
            this.ltgDatabaseName.TabIndex = 1;
            // 
            // ltgServerName
            // 
            this.ltgServerName.AutoSize = true;
            this.ltgServerName.BlockSpecialCharacters = false;
            this.ltgServerName.IsMandatory = true;
            this.ltgServerName.IsRequired = true;
            this.ltgServerName.LabelText = "SERVER:";
            this.ltgServerName.Location = new System.Drawing.Point(15, 6);
            this.ltgServerName.Name = "ltgServerName";
            this.ltgServerName.Size = new System.Drawing.Size(198, 39);
            this.ltgServerName.TabIndex = 0;
            // 
            // cpbCityworksLogo
            // 
            this.cpbCityworksLogo.BackgroundImage = Resources.Background;
            this.cpbCityworksLogo.Image = Resources.CityworksLogo;
            this.cpbCityworksLogo.Location = new System.Drawing.Point(-2, -1);
            this.cpbCityworksLogo.Name = "cpbCityworksLogo";
            this.cpbCityworksLogo.Size = new System.Drawing.Size(488, 55);
            this.cpbCityworksLogo.TabIndex = 2;
            this.cpbCityworksLogo.TabStop = false;
            // 
            // cntxAvailableUrlFields
            // 
            this.cntxAvailableUrlFields.Name = "cntxAvailableUrlFields";
            this.cntxAvailableUrlFields.Size = new System.Drawing.Size(61, 4);
            // 
            // CityworksConfiguration
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(483, 412);
            this.Controls.Add(this.cpbCityworksLogo);
            this.Controls.Add(this.tcSettings);
            this.Name = "CityworksConfiguration";
            this.Text = "Configuration";
            this.Controls.SetChildIndex(this.tcSettings, 0);
            this.Controls.SetChildIndex(this.cpbCityworksLogo, 0);
            this.Controls.SetChildIndex(this.ocgOKCancel, 0);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).EndInit();
            this.tcSettings.ResumeLayout(false);
            this.tpSiteSettings.ResumeLayout(false);
            this.tpSiteSettings.PerformLayout();
            this.grpInterfaceMethod.ResumeLayout(false);
            this.grpInterfaceMethod.PerformLayout();
            this.tpUrlCapabilityFormats.ResumeLayout(false);
            this.flpUrlFormats.ResumeLayout(false);
            this.pListServiceOrdersUrl.ResumeLayout(false);
            this.pListServiceOrdersUrl.PerformLayout();
            this.pAddServiceOrdersUrl.ResumeLayout(false);
            this.pAddServiceOrdersUrl.PerformLayout();
            this.pEditServiceOrdersUrl.ResumeLayout(false);
            this.pEditServiceOrdersUrl.PerformLayout();
            this.pDeleteServiceOrdersUrl.ResumeLayout(false);
            this.pDeleteServiceOrdersUrl.PerformLayout();
            this.pCreateServiceOrdersInMassUrl.ResumeLayout(false);
            this.pCreateServiceOrdersInMassUrl.PerformLayout();
            this.tpCityworksConnect.ResumeLayout(false);
            this.tpCityworksConnect.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cpbCityworksLogo)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
