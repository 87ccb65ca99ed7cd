/*
 * Backs a tabbed options dialog that edits client settings for the current user and machine: main
 * menu and background appearance, machine name, control panel size, the AMS, AMR Direct and
 * document management interfaces, and hosted printer and path editors. The constructor sets
 * interface control state from licence and admin checks and builds the printer and path view
 * models. PreLoadData fills controls from stored settings and service calls, hooking change
 * handlers only after initial values are set so loading raises no reload flags. Save writes every
 * setting, reloads menu or background only when flagged, then saves document management, printers
 * and paths in turn.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Linq;
using System.Reflection;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Common.Controls.SetupOptions;
using NORDABEX.UMS.Client.Common.ViewModels.SetupOptions;
using NORDABEX.UMS.Client.Common.Utils;
using NORDABEX.UMS.Client.Common.Utils.ControlPanel;
using NORDABEX.UMS.Client.Controllers.Inventory;
using NORDABEX.UMS.Client.Settings;
using NORDABEX.UMS.Client.Settings.Controllers;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.SDK.Common.Exceptions;
using System.Data;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Client.ExternalInterfaces.AMS;
using NORDABEX.UMS.SDK.Common;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.AMS;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.DocMgmtProviders;
using NORDABEX.UMS.Shared.Models.AMS;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using NORDABEX.UMS.Shared.Models.Inventory;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using ImageLayout = System.Windows.Forms.ImageLayout;
using ErrorType = NORDABEX.UMS.Client.Utils.Enumerations.ErrorType;
using ClientExceptionName = NORDABEX.UMS.FWK.UI.ControlEnumerations.ClientExceptionName;

namespace NORDABEX.UMS.Client.Forms.Common
{
    public partial class SetupOptions : NordabexBaseEditForm
    {
        #region Class Members

        /// <summary>
        /// View model behind the hosted paths control; created once in the constructor and never
        /// replaced, unlike the printer view model.
        /// </summary>
        private readonly EditPathsViewModel EditPathsViewModel;
        /// <summary>
        /// Set by the dark menu and all-caps handlers, and by Save whenever a menu color is
        /// selected; Save reads it to decide whether the MDI menu is rebuilt.
        /// </summary>
        private bool ReloadMenuRequired;
        /// <summary>
        /// Set by the dark menu, custom background, image path and layout handlers; Save reads it
        /// to decide whether the MDI background image is reloaded.
        /// </summary>
        private bool ReloadBackgroundRequired;
        /// <summary>
        /// Color name read from the user's settings in PreLoadData and used to preselect the color
        /// picker; an empty value leaves the picker unselected.
        /// </summary>
        private string loadedColorName;

        #endregion

        #region Focus events

        /// <summary>
        /// Raised by RaisePathsError through the RaiseEvent helper.
        /// </summary>
        public event EventHandler RequestPathsTextFocus;

        #endregion

        #region Paths

        /// <summary>
        /// Must run after EditPathsViewModel is assigned, because it sets the owner, subscribes to
        /// the view model's events and binds it as DataContext of a new hosted control.
        /// </summary>
        private void InitializePaths()
        {
            // The view model is given this form as its owner before the control is created and
            // bound.
            EditPathsViewModel.OwnerForm = this;
            EditPathsViewModel.NotifyStateChange += EditPathsViewModel_NotifyStateChange;

            // The hosted child is a WPF element, so the view model is attached through
            // FrameworkElement.DataContext rather than a WinForms binding.
            ctrPaths.Child = new PathsControl();
            ((System.Windows.FrameworkElement)ctrPaths.Child).DataContext = EditPathsViewModel;
            EditPathsViewModel.PathsSaved += EditPathsViewModel_PathsSaved;
        }

        /// <summary>
        /// Capture the Paths Saved event and refresh the tab page
        /// </summary>
        private void EditPathsViewModel_PathsSaved(object sender, EventArgs e)
        {
            // Repaints the paths tab after the view model reports a save.
            tpgPaths.Refresh();
        }

        /// <summary>
        /// Capture the EditPathsViewModel_NotifyStateChange event and call NotifyStateChange
        /// </summary>
        private void EditPathsViewModel_NotifyStateChange(object sender, EventArgs e)
        {
            // Forwards the view model's state change to the tab page, then repaints it so the
            // change shows at once.
            tpgPaths.NotifyStateChange();
            tpgPaths.Refresh();
        }

        /// <summary>
        /// Call SavePaths and return the result
        /// </summary>
        private bool SavePaths()
        {
            // Result decides whether SaveExternalConfiguration reports success; false stops the
            // save chain here.
            return EditPathsViewModel.SavePaths();
        }

        /// <summary>
        /// Raise the RequestPathsTextFocus event
        /// </summary>
        public void RaisePathsError()
        {
            // Raises RequestPathsTextFocus through the RaiseEvent helper.
            this.RaiseEvent(RequestPathsTextFocus);
        }
        #endregion

        #region Printers

        /// <summary>
        /// Replaced wholesale by RefreshPrintersViewModel, so the setter stays private to this
        /// form.
        /// </summary>
        internal EditPrintersViewModel EditPrintersViewModel { get; private set; }

        /// <summary>
        /// Raised by RaisePrintersError through the RaiseEvent helper.
        /// </summary>
        public event EventHandler RequestTextFocus;

        /// <summary>
        /// Wires the current EditPrintersViewModel to this form and to a freshly created
        /// PrintersControl; it is called for each new view model, so each refresh also replaces the
        /// hosted control.
        /// </summary>
        private void InitializePrinters()
        {
            EditPrintersViewModel.OwnerForm = this;
            EditPrintersViewModel.NotifyStateChange += EditPrintersViewModel_NotifyStateChange;

            // A new WPF control is created each time so its bindings start from the new view model
            // rather than the previous one.
            ctrPrinters.Child = new PrintersControl();
            ((System.Windows.FrameworkElement)ctrPrinters.Child).DataContext = EditPrintersViewModel;
            EditPrintersViewModel.PrintersSaved += EditPrintersViewModel_PrintersSaved;
            // Lets the view model ask this form to rebuild it; see
            // EditPrintersViewModel_RefreshRequested.
            EditPrintersViewModel.RefreshRequested += EditPrintersViewModel_RefreshRequested;
        }

        //USED to refresh printers on current data as font and other changes may have occured while form was away
        private void RefreshPrintersViewModel()
        {
            // Always builds a new view model before InitializePrinters, which reads the property;
            // the constructor relies on this to create the first instance.
            EditPrintersViewModel = new EditPrintersViewModel();
            InitializePrinters();
        }
        /// <summary>
        /// The handler is removed from the old view model before the refresh so that instance can
        /// no longer trigger another rebuild once it has been replaced.
        /// </summary>
        private void EditPrintersViewModel_RefreshRequested(object sender, EventArgs e)
        {
            //Unhook Event Handler
            EditPrintersViewModel.RefreshRequested -= EditPrintersViewModel_RefreshRequested;

            //Refresh
            RefreshPrintersViewModel();
        }

        /// <summary>
        /// Capture the Printers Saved event and refresh the tab page
        /// </summary>
        private void EditPrintersViewModel_PrintersSaved(object sender, EventArgs e)
        {
            // Repaints the printers tab after the view model reports a save.
            tpgPrinters.Refresh();
        }

        /// <summary>
        /// Capture the EditPrintersViewModel_NotifyStateChange event and call NotifyStateChange
        /// </summary>
        private void EditPrintersViewModel_NotifyStateChange(object sender, EventArgs e)
        {
            // Forwards the view model's state change to the printers tab page and repaints it.
            tpgPrinters.NotifyStateChange();
            tpgPrinters.Refresh();
        }

        /// <summary>
        /// Call SavePrinters and return the result
        /// </summary>
        private bool SavePrinters()
        {
            // Result decides whether SaveExternalConfiguration continues on to SavePaths.
            return EditPrintersViewModel.SavePrinters();
        }

        /// <summary>
        /// Raise the RequestTextFocus event
        /// </summary>
        public void RaisePrintersError()
        {
            // Raises RequestTextFocus through the RaiseEvent helper.
            this.RaiseEvent(RequestTextFocus);
        }

        #endregion Printers

        #region CTOR

        /// <summary>
        /// Sets up control state and view models; settings and provider lists are loaded later in
        /// PreLoadData, not here.
        /// </summary>
        public SetupOptions()
        {
            #region InitializeComponent

            InitializeComponent();

            #endregion

            #region AMS and AMR Direct

            // No rows are bound to the AMS combo yet, so CanConfigureAMS sees a null selected
            // value here and the configure button starts disabled until the selection changes.
            lcgAMSInterface.EnableControl(CanSelectAMS());
            lcgAMRDirect.EnableControl(CanSelectAmrDirect());
            btnConfigureAMS.Enabled = CanConfigureAMS();
            btnConfigureAMRDirect.Enabled = CanConfigureAmrDirect();

            #endregion

            #region Document Management

            // Unlicensed document management hides both the combo and its configure button and
            // also disables them.
            bool visible = CanSelectDocMgmtProvider();
            if (!visible)
            {
                btnConfigureDocMgmtProvider.Visible = false;
                lcgDocMgmtProvider.Visible = false;
            }
            lcgDocMgmtProvider.EnableControl(visible);
            btnConfigureDocMgmtProvider.Enabled = visible;

            #endregion

            #region Events

            //Events
            lcgAMSInterface.ComboBoxSelectedIndexChanged += lcgAMSInterface_ComboBoxSelectedIndexChanged;
            // Non-admins get read-only document management controls; they stay visible when the
            // interface is licensed.
            if (!NORDABEXInit.IsAdmin)
            {
                ReadOnlyDocMgmtProviderControls();
            }
            // Click and selection handlers are wired only for licensed admins, so for anyone else
            // the configure button and combo never react.
            if (NORDABEXInit.IsDocMgmtInterfaceLicensed && NORDABEXInit.IsAdmin)
            {
                btnConfigureDocMgmtProvider.Click += btnConfigureDocMgmtProvider_Click;
                lcgDocMgmtProvider.SelectedValueChanged += lcgDocMgmtProvider_SelectedValueChanged;
            }
            else if (!NORDABEXInit.IsDocMgmtInterfaceLicensed)
            {
                // Repeats the hiding done above for the unlicensed case.
                lcgDocMgmtProvider.Visible = false;
                btnConfigureDocMgmtProvider.Visible = false;
            }

            #endregion

            #region Printers

            // Creates the first printer view model and hosted printers control.
            RefreshPrintersViewModel();

            #endregion

            #region Paths

            // The paths view model must exist before InitializePaths dereferences it.
            EditPathsViewModel = new EditPathsViewModel();
            InitializePaths();

            #endregion

            #region Appearance

            // The browse button only fills the image path; enabling follows chkUseCustomBackground
            // through SetBackgroundControlsEnabled.
            btnFindBackgroundImage.Click += btnFindBackgroundImage_Click;

            #endregion
        }

        /// <summary>
        /// Called from PreLoadData through PrePopulateExternalConfiguration; without the AMS
        /// licence the combo and button are disabled and no service call is made.
        /// </summary>
        private void PopulateAMSProviders()
        {
            if (NORDABEXInit.IsLicensed(NORDABEXInit.AMSInterface))
            {
                // Here enablement follows IsAdmin alone, replacing the state set in the
                // constructor from CanSelectAMS and CanConfigureAMS.
                lcgAMSInterface.EnableControl(NORDABEXInit.IsAdmin);
                btnConfigureAMS.Enabled = NORDABEXInit.IsAdmin;

                //GetAMSProviders
                var amsTypes = WcfFactoryController.Invoke((IAMSService c) => c.ListAMSProviders());

                // Without the mobile messaging licence, rows whose AMSType is "Twilio SMS" are
                // removed from the provider list.
                if (!NORDABEXInit.IsLicensed(NORDABEXInit.MobileMessagingService))
                {
                    for (int index = 0; index < amsTypes.Rows.Count; index++)
                    {
                        if (amsTypes.Rows[index]["AMSType"].ToString() == "Twilio SMS")
                            amsTypes.Rows[index].Delete();
                    }
                }

                // Persist deletions made above so the combo only shows valid rows
                amsTypes.AcceptChanges();

                // Binding happens after AcceptChanges; reading fields of rows still marked Deleted
                // would throw in the default lookup below.
                lcgAMSInterface.Bind(amsTypes, "AMSType", "AMSTypeID");

                //GetDefault
                int defaultAMSInterface = default(int);
                // Prefers a row that is both active and externally managed, else the first active
                // row. Example: rows {1, active, internal} and {2, active, external} give 2; with
                // only row 1 active, 1 is chosen; with none active the combo keeps its unset
                // selection.
                DataRow defaultAMS = amsTypes.Rows.Cast<DataRow>().Where(o => o.Field<bool>("IsActive") && o.Field<bool>("IsManagedExternally")).FirstOrDefault() ??
                    amsTypes.Rows.Cast<DataRow>().Where(o => o.Field<bool>("IsActive")).FirstOrDefault();
                // AMSTypeID stays 0 when no row qualifies, and the check below then skips setting
                // a selection.
                if (defaultAMS != null)
                    defaultAMSInterface = defaultAMS.Field<int>("AMSTypeID");

                //Set Default
                if (defaultAMSInterface > 0)
                {
                    lcgAMSInterface.ComboBoxSelectedValue = defaultAMSInterface;
                }
            }
            else
            {
                lcgAMSInterface.EnableControl(false);
                btnConfigureAMS.Enabled = false;
            }
        }

        /// <summary>
        /// Binds the AMR types returned by the inventory service and selects the first row's
        /// AMRTypeID; an empty table leaves no selection.
        /// </summary>
        private void PopulateAMRDirectProviders()
        {
            DataTable dtAmrProviders = WcfFactoryController.Invoke((IInventory i) => i.ListAMRTypes(null, null, true));
            lcgAMRDirect.Bind(dtAmrProviders, "AMRType", "AMRTypeID");
            
            // The default is simply the first row in service order; no active flag is consulted
            // here.
            DataRow defaultAMRType = dtAmrProviders.Rows.Cast<DataRow>().FirstOrDefault();
            if (defaultAMRType != null)
            {
                lcgAMRDirect.ComboBoxSelectedValue = defaultAMRType.Field<int>("AMRTypeID");
            }
        }

        #endregion CTOR

        #region Events
        /// <summary>
        /// Re-evaluates AMS enablement on every selection change, so the configure button follows
        /// the selected row's IsManagedExternally value.
        /// </summary>
        private void lcgAMSInterface_ComboBoxSelectedIndexChanged()
        {
            lcgAMSInterface.EnableControl(CanSelectAMS());
            btnConfigureAMS.Enabled = CanConfigureAMS();
        }

        /// <summary>
        /// Loads a client-side configuration class by the type name stored on the selected provider
        /// and lets it configure that provider; any missing piece ends the click silently.
        /// </summary>
        private void btnConfigureDocMgmtProvider_Click(object sender, EventArgs e)
        {
            var documentManagementProvider = lcgDocMgmtProvider.SelectedValue as IDocMgmtProvider;
            string clientModuleType = documentManagementProvider?.ClientModuleType;

            //Exit if no client module type specified
            if (String.IsNullOrEmpty(clientModuleType))
            {
                // A null selection or a provider without a client module type leaves nothing to
                // configure.
                return;
            }
            //Exit if the class can't be created
            Type providerClient = Type.GetType(clientModuleType, false);
            // throwOnError is false, so an unresolvable type name yields null instead of an
            // exception.
            if (providerClient == null)
            {
                return;
            }
            // Activator requires a public parameterless constructor on the named type.
            object instance = Activator.CreateInstance(providerClient);

            //Return if  the object isn't a IDocMgmt object
            if (!(instance is IDocMgmtProviderClient docMgmtProvider))
                return;

            //Configuration
            docMgmtProvider.ClientParent = this;
            // The client gets this form as parent before ConfigureProvider runs, so any dialog it
            // opens is owned by the options form.
            docMgmtProvider.ConfigureProvider(documentManagementProvider);
            if (docMgmtProvider.ProviderChanged)
            {
                // Only a reported provider change calls NotifyStateChange; an unchanged
                // configuration leaves the form state as it was.
                NotifyStateChange();
            }
        }

        /// <summary>
        /// Wired only for licensed admins; enables the configure button when the newly selected
        /// provider names a client module type, then revalidates the form.
        /// </summary>
        private void lcgDocMgmtProvider_SelectedValueChanged(object sender, EventArgs e)
        {
            bool enableBtnConfigureDocMgmt = false;
            var c = sender as NordabexLblComboGrp;

            // A sender that is not the combo group disables the configure button and skips
            // revalidation.
            if (c == null)
            {
                btnConfigureDocMgmtProvider.EnableControl(enableBtnConfigureDocMgmt);
                return;
            }

            if (!string.IsNullOrEmpty((c.NordabexCombo.SelectedValue as IDocMgmtProvider).ClientModuleType))
            {
                enableBtnConfigureDocMgmt = true;
            }

            // Example: ClientModuleType "" leaves the button disabled; any non-empty name enables
            // it.
            btnConfigureDocMgmtProvider.Enabled = enableBtnConfigureDocMgmt;
            // Re-runs validation so error markers reflect the current form values after the
            // provider change.
            IsValidData();
        }

        /// <summary>
        /// Lets the user browse for a background image; cancelling leaves the path unchanged, and
        /// any exception is shown in a message box rather than propagated.
        /// </summary>
        private void btnFindBackgroundImage_Click(object sender, EventArgs e)
        {
            try
            {
                var openFileDialog = new OpenFileDialog
                {
                    Title = ResourceHolder.GetString("FindBackgroundImageTitle"),
                    Filter = "Image files|*.png;*.jpg;*.jpeg;*.bmp;*.gif|All files|*.*"
                };

                // The dialog opens at the current file when it exists; otherwise it starts in the
                // user's Pictures folder.
                var currentPath = ltgBackgroundImage.TextBoxText;
                if (!string.IsNullOrEmpty(currentPath) && File.Exists(currentPath))
                {
                    openFileDialog.InitialDirectory = Path.GetDirectoryName(currentPath);
                    openFileDialog.FileName = currentPath;
                }
                else
                {
                    openFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);
                }

                // Anything but OK returns without touching the path or the form state.
                if (openFileDialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }

                // Setting the text also fires the TextBoxTextChanged handler hooked in
                // PreLoadData, which sets ReloadBackgroundRequired.
                ltgBackgroundImage.TextBoxText = openFileDialog.FileName;
                NotifyStateChange();
            }
            catch (Exception ex)
            {
                // The exception is turned into display text through CustomMessage with the default
                // error type.
                MessageBox.Show(this, CustomMessage.Get(ex, default(ErrorType)), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region Authorize

        /// <summary>
        /// Licence alone decides visibility; admin rights are checked separately in the constructor
        /// and in PopulateDocumentManagementProviders.
        /// </summary>
        private bool CanSelectDocMgmtProvider()
        {
            return NORDABEXInit.IsDocMgmtInterfaceLicensed;
        }

        #endregion Authorize

        #region Populate

        /// <summary>
        /// Fills every control from stored settings before the base load. Each change handler is
        /// attached after its control's initial value is set, so loading does not mark the menu or
        /// background for reload.
        /// </summary>
        public override bool PreLoadData()
        {
            // Both interface combos are switched to view-enabled before their providers are
            // populated.
            lcgAMSInterface.ViewEnabled = lcgAMRDirect.ViewEnabled = true;
            const string defaultMachineName = "UMS Application";

            // The layout combo holds boxed ImageLayout values, so ComboBoxSelectedItem is an
            // ImageLayout that Save casts back to int.
            lcgBackgroundImageLayout.ComboBoxItems.AddRange(Enum.GetValues(typeof(ImageLayout)).OfType<object>().ToArray());

            // Read at machine scope only; a missing or empty value falls back to "UMS
            // Application".
            string MachineName = GetSetting(UMSSettings.ClientMachineName.ToString(), true, false);
            if (string.IsNullOrEmpty(MachineName))
            {
                MachineName = defaultMachineName;
            }

            chkCompanyChangeWarning.Checked = ClientSettingsManager.Instance.GetDoNotShowCompanyChangeMessage(AccessManager.UserIDNo);
            chkShowTaskPane.Checked = ClientSettingsManager.Instance.GetShowTaskPane(AccessManager.UserIDNo);
            tbgMachineName.TextBoxText = MachineName;
            // Non-admins see the machine name but cannot edit it.
            if (!NORDABEXInit.IsAdmin)
            {
                tbgMachineName.TextBoxReadOnly = true;
            }
            chkMainMenuNormalCase.Checked = ClientSettingsManager.Instance.GetMainMenuNormalCase(AccessManager.UserIDNo);

            // Subscribed after the stored value is applied so the initial assignment does not set
            // ReloadMenuRequired.
            chkMainMenuNormalCase.CheckedChanged += chkMainMenuNormalCase_CheckedChanged;
            chkDarkMenu.Checked = MenuManager.Instance.UMSMenuTheme == UMSMenuTheme.Black;
            chkDarkMenu.CheckedChanged += chkDarkMenu_CheckedChanged;
            chkUseCustomBackground.Checked = ClientSettingsManager.Instance.GetUseCustomBackground(AccessManager.UserIDNo);
            chkUseCustomBackground.CheckedChanged += chkUseCustomBackground_CheckedChanged;
            ltgBackgroundImage.TextBoxText = ClientSettingsManager.Instance.GetBackgroundImageFile(AccessManager.UserIDNo);
            ltgBackgroundImage.TextBoxTextChanged += BackgroundControl_ValueChanged;
            try
            {
                // The stored integer is cast to ImageLayout; any exception while reading it
                // selects Tile instead.
                lcgBackgroundImageLayout.ComboBoxSelectedItem = (ImageLayout)ClientSettingsManager.Instance.GetBackgroundImageLayout(AccessManager.UserIDNo);
            }
            catch
            {
                lcgBackgroundImageLayout.ComboBoxSelectedItem = ImageLayout.Tile;
            }
            lcgBackgroundImageLayout.ComboBoxSelectedValueChanged += BackgroundControl_ValueChanged;

            var colorProperties = typeof(Color).GetProperties(BindingFlags.DeclaredOnly | BindingFlags.Static | BindingFlags.Public);
            loadedColorName = ClientSettingsManager.Instance.GetMainMenuBackgroundColor(AccessManager.UserIDNo);
            // Only a non-empty stored color name is preselected.
            if (!string.IsNullOrEmpty(loadedColorName))
            {
                lcgMenuBackgroundColor.ComboBoxSelectedItem = loadedColorName;
            }

            // A stored size matching none of the three cases leaves every size radio button
            // unchecked.
            var size = ClientSettingsManager.Instance.GetACPSize(AccessManager.UserIDNo);
            switch (size)
            {
                case ACPSize.Small:
                    rbtSmall.Checked = true;
                    break;

                case ACPSize.Medium:
                    rbtMedium.Checked = true;
                    break;

                case ACPSize.Large:
                    rbtLarge.Checked = true;
                    break;
            }

            // The designer wires CheckedChanged on this box, so loading a true value here disables
            // the three size buttons.
            chkFitToScreen.Checked = ClientSettingsManager.Instance.GetFitACPToScreen(AccessManager.UserIDNo);
            chkDefaultToLastSearchOnACP.Checked = ClientSettingsManager.Instance.GetDefaultToLastSearchOnACP(AccessManager.UserIDNo);

            //Enabled disabled
            SetBackgroundControlsEnabled();

            // Provider lists are loaded only now, after the stored settings, through calls to the
            // AMS, inventory and document management services.
            PrePopulateExternalConfiguration();

            return base.PreLoadData();
        }

        /// <summary>
        /// A theme switch sets both flags, so Save reloads the menu and the background image.
        /// </summary>
        private void chkDarkMenu_CheckedChanged(object sender, EventArgs e)
        {
            ReloadMenuRequired = true;
            ReloadBackgroundRequired = true;
        }

        /// <summary>
        /// Changing the caps option only needs the menu rebuilt.
        /// </summary>
        private void chkMainMenuNormalCase_CheckedChanged(object sender, EventArgs e)
        {
            ReloadMenuRequired = true;
        }

        /// <summary>
        /// Enables or disables the image controls immediately and marks the background for reload.
        /// </summary>
        private void chkUseCustomBackground_CheckedChanged(object sender, EventArgs e)
        {
            SetBackgroundControlsEnabled();
            ReloadBackgroundRequired = true;
        }

        /// <summary>
        /// Shared by the image path and layout controls; either change marks the background for
        /// reload.
        /// </summary>
        private void BackgroundControl_ValueChanged()
        {
            ReloadBackgroundRequired = true;
        }

        /// <summary>
        /// The image path, browse button and layout combo follow chkUseCustomBackground; called at
        /// load and on each toggle.
        /// </summary>
        private void SetBackgroundControlsEnabled()
        {
            ltgBackgroundImage.EnableControl(chkUseCustomBackground.Checked);
            btnFindBackgroundImage.Enabled = chkUseCustomBackground.Checked;
            lcgBackgroundImageLayout.EnableControl(chkUseCustomBackground.Checked);
        }

        /// <summary>
        /// Reads a setting through the administration service, scoped by the two flags: machine
        /// name, user ID, or both. With both flags false no call is made and an empty string is
        /// returned.
        /// </summary>
        private string GetSetting(string strSettingName, bool IsMachine, bool IsUser)
        {
            string strSettingValue = string.Empty;

            if (IsMachine && IsUser)
            {
                strSettingValue = WcfFactoryController.Invoke((IAdministration a) => a.ReadSetting(strSettingName, UMSClientSettings.GetClientMachineName(), NORDABEXInit.UserID));
            }
            else if (IsMachine && !IsUser)
            {
                strSettingValue = WcfFactoryController.Invoke((IAdministration a) => a.ReadSetting(strSettingName, UMSClientSettings.GetClientMachineName(), string.Empty));
            }
            else if (!IsMachine && IsUser)
            {
                strSettingValue = WcfFactoryController.Invoke((IAdministration a) => a.ReadSetting(strSettingName, string.Empty, NORDABEXInit.UserID));
            }

            // Example: IsMachine true, IsUser false reads with the client machine name and an
            // empty user ID.
            return strSettingValue;
        }
        /// <summary>
        /// Writes a setting through the administration service with the same scoping as GetSetting,
        /// except that both flags false falls to the final branch and writes a user-scoped value.
        /// </summary>
        private static void SaveSetting(string strSettingName, string strSettingValue, bool IsMachine, bool IsUser)
        {
            if (IsMachine & IsUser)
            {
                WcfFactoryController.Invoke((IAdministration a) => a.CreateUpdateSetting(strSettingName, strSettingValue,
                    UMSClientSettings.GetClientMachineName(), NORDABEXInit.UserID));
            }
            else if (IsMachine)
            {
                WcfFactoryController.Invoke((IAdministration a) => a.CreateUpdateSetting(strSettingName, strSettingValue,
                    UMSClientSettings.GetClientMachineName(), string.Empty));
            }
            else
            {
                WcfFactoryController.Invoke((IAdministration a) => a.CreateUpdateSetting(strSettingName, strSettingValue,
                    string.Empty, NORDABEXInit.UserID));
            }

        }

        #endregion

        #region ExternalConfiguration

        /// <summary>
        /// Runs the three provider loaders in order; each loader handles its own licence check.
        /// </summary>
        private void PrePopulateExternalConfiguration()
        {
            //PrePopulate the provider lists with the current values
            PopulateAMSProviders();
            PopulateAMRDirectProviders();
            PopulateDocumentManagementProviders();
        }

        /// <summary>
        /// Loads the company's document management providers into the combo and selects the one
        /// assigned to the current company, else the first. Service errors are published, shown and
        /// the controls hidden.
        /// </summary>
        private void PopulateDocumentManagementProviders()
        {
            lcgDocMgmtProvider.EnableControl(NORDABEXInit.IsAdmin);
            btnConfigureDocMgmtProvider.Enabled = NORDABEXInit.IsAdmin;
            // Without the licence no service call is made and the combo stays empty.
            if (!NORDABEXInit.IsDocMgmtInterfaceLicensed)
            {
                return;
            }

            try
            {
                // The list is requested for the current company; DisplayMember shows each
                // provider's ProviderName.
                var providers = WcfFactoryController.Invoke((IDocMgmtService d) => d.GetDocMgmtProviders(AccessManager.CompanyID));

                lcgDocMgmtProvider.NordabexCombo.DataSource = providers;
                lcgDocMgmtProvider.NordabexCombo.DisplayMember = "ProviderName";

                //Set default provider
                if (providers.Count > 0)
                {
                    // Taken as the fallback selection when no provider carries the current
                    // company's ID.
                    var firstSystemProvider = providers.First();
                    IDocMgmtProvider currentProvider = null;

                    try
                    {
                        // A provider matches only when its CompanyId has a value equal to
                        // AccessManager.CompanyID; any exception in the lookup counts as no match.
                        currentProvider = providers
                                .Where(dmp => dmp.CompanyId.HasValue && dmp.CompanyId.Value == AccessManager.CompanyID)
                                .FirstOrDefault();
                    }
                    catch
                    {
                        currentProvider = null;
                    }

                    if (currentProvider != null)
                    {
                        lcgDocMgmtProvider.NordabexCombo.SelectedItem = currentProvider;
                    }
                    else
                    {
                        lcgDocMgmtProvider.NordabexCombo.SelectedItem = firstSystemProvider;
                    }
                }
            }
            catch (SDKException se)
            {
                HandleDocMgmtProviderError(se);
            }
            catch (Exception ex)
            {
                HandleDocMgmtProviderError(ex);
            }
        }

        /// <summary>
        /// True when a provider is selected and its ClientModuleType has at least one character.
        /// </summary>
        public bool CanDoConfigureDocMgmtProvider
        {
            get
            {
                if (lcgDocMgmtProvider.SelectedValue == null)
                {
                    return false;
                }

                return (lcgDocMgmtProvider.SelectedValue as IDocMgmtProvider).ClientModuleType.Length > 0;
            }
        }

        /// <summary>
        /// Publishes the exception, shows its message and then hides the document management
        /// controls so the user cannot act on a failed load.
        /// </summary>
        private void HandleDocMgmtProviderError(Exception ex)
        {
            Publisher.Publish(ex);
            MessageBox.Show(ex.Message.ToString(), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);

            HideDocMgmtProviderControls();
        }

        /// <summary>
        /// Hides both controls and also disables them through ReadOnlyDocMgmtProviderControls.
        /// </summary>
        private void HideDocMgmtProviderControls()
        {
            lcgDocMgmtProvider.Visible = false;
            btnConfigureDocMgmtProvider.Visible = false;

            ReadOnlyDocMgmtProviderControls();
        }
        /// <summary>
        /// Disables the combo and configure button without hiding them; used in the constructor for
        /// non-admins.
        /// </summary>
        private void ReadOnlyDocMgmtProviderControls()
        {
            lcgDocMgmtProvider.Enabled = false;
            btnConfigureDocMgmtProvider.Enabled = false;
        }

        #endregion

        #region IsValidData

        //Check to see if image is useable
        public override bool IsValidData()
        {
            // Validation applies only with a custom background enabled and a non-empty path.
            // Example: an empty path passes; a missing file fails with the InvalidBackground
            // message; an existing file that is not an image fails with the loader's exception
            // message. The base checks run only when the image check passes.
            bool allValid = true;
            if (chkUseCustomBackground.Checked)
            {
                var image = ltgBackgroundImage.TextBoxText;
                if (!string.IsNullOrEmpty(image))
                {
                    if (File.Exists(image))
                    {
                        try
                        {
                            // Loading the file is the actual check; the returned image is not
                            // kept.
                            System.Drawing.Image.FromFile(image);
                        }
                        catch (Exception ex)
                        {
                            this.SetError(ltgBackgroundImage, ex.Message);
                            allValid = false;
                        }
                    }
                    else
                    {
                        this.SetError(ltgBackgroundImage, ResourceHolder.GetMessage(ClientExceptionName.InvalidBackground));
                        allValid = false;
                    }
                }
            }

            // Failure returns before base validation, so the image error is reported on its own.
            if (!allValid)
                return false;
            else
                return base.IsValidData();
        }
        #endregion IsValidData

        #region Save

        /// <summary>
        /// Writes the options in a fixed order, applies menu, background and task pane changes to
        /// the MDI window, refreshes the active company settings, then returns the result of
        /// SaveExternalConfiguration.
        /// </summary>
        protected override bool Save()
        {
            #region Options

            //Set CompanyChangeWarning Checkbox value
            ClientSettingsManager.Instance.SetDoNotShowCompanyChangeMessage(AccessManager.UserIDNo, chkCompanyChangeWarning.Checked);

            //Set ShowTaskPane Checkbox value
            ClientSettingsManager.Instance.SetShowTaskPane(AccessManager.UserIDNo, chkShowTaskPane.Checked);

            // The machine name is stored at machine scope and copied to AccessManager before the
            // machine ID is looked up for it.
            SaveSetting(UMSSettings.ClientMachineName.ToString(), tbgMachineName.TextBoxText, true, false);
            AccessManager.MachineName = tbgMachineName.TextBoxText;
            // The ID the settings service returns for the entered name is saved as a
            // machine-scoped setting in string form.
            SaveSetting(UMSSettings.ClientMachineID.ToString(),
                WcfFactoryController.Invoke((ISetting s) => s.FetchMachineID(tbgMachineName.TextBoxText)).ToString(), true, false);

            //Reset 'cached' machine settings
            CommonUtils.RefreshMachineID();
            // RefreshMachineID runs after both machine settings are written; AccessManager then
            // takes its ID from CommonUtils.MachineID.
            AccessManager.MachineID = CommonUtils.MachineID;

            ClientSettingsManager.Instance.SetMainMenuNormalCase(AccessManager.UserIDNo, chkMainMenuNormalCase.Checked);
            // The theme is assigned directly on MenuManager rather than through
            // ClientSettingsManager.
            MenuManager.Instance.UMSMenuTheme = chkDarkMenu.Checked ? UMSMenuTheme.Black : UMSMenuTheme.Default;
            ClientSettingsManager.Instance.SetUseCustomBackground(AccessManager.UserIDNo, chkUseCustomBackground.Checked);
            ClientSettingsManager.Instance.SetBackgroundImageFile(AccessManager.UserIDNo, ltgBackgroundImage.TextBoxText);
            // Casts the boxed ImageLayout back to the integer form that PreLoadData reads.
            ClientSettingsManager.Instance.SetBackgroundImageLayout(AccessManager.UserIDNo, (int)lcgBackgroundImageLayout.ComboBoxSelectedItem);

            // A null selection leaves the stored color untouched.
            if (lcgMenuBackgroundColor.ComboBoxSelectedItem != null)
            {
                ClientSettingsManager.Instance.SetMainMenuBackgroundColor(AccessManager.UserIDNo, lcgMenuBackgroundColor.ComboBoxSelectedItem.ToString());
                // Any selected color sets ReloadMenuRequired, whether or not it differs from
                // loadedColorName.
                ReloadMenuRequired = true;
            }

            // Example: rbtSmall checked gives Small, rbtMedium gives Medium, and Large is chosen
            // both when rbtLarge is checked and when no button is checked.
            var size = rbtSmall.Checked ? ACPSize.Small : rbtMedium.Checked ? ACPSize.Medium : ACPSize.Large;
            // ACPSizeManager gets the new defaults as well as the user settings written below.
            ACPSizeManager.SetDefaults(size, chkFitToScreen.Checked);
            ClientSettingsManager.Instance.SetACPSize(AccessManager.UserIDNo, size);
            ClientSettingsManager.Instance.SetFitACPToScreen(AccessManager.UserIDNo, chkFitToScreen.Checked);
            ClientSettingsManager.Instance.SetDefaultToLastSearchOnACP(AccessManager.UserIDNo, chkDefaultToLastSearchOnACP.Checked);

            // Without an MDI window the settings are still saved, but nothing is reloaded and the
            // task pane visibility is not applied.
            var mdi = AccessManager.CUSIMDI;
            if (mdi != null)
            {
                if (ReloadMenuRequired)
                    mdi.ReloadMenu();
                if (ReloadBackgroundRequired)
                    mdi.ReloadBackgroundImage();

                // Task pane visibility is applied every time, independent of the reload flags.
                mdi.InfoPaneVisible = chkShowTaskPane.Checked;
            }
            #endregion

            #region class.SettingsManager

            //Settings are saved all in one place, since we may need to clean up some stuff later.
            NORDABEX.UMS.Client.Common.ViewModels.Information.ActiveCompanyViewModel.Instance.RefreshSettings();

            #endregion

            #region External Configuration

            // The form's save result comes only from the external configuration; failures above
            // surface as exceptions.
            return SaveExternalConfiguration();
            #endregion
        }

        /// <summary>
        /// Saves document management, printers and paths in turn through an else-if chain, so the
        /// first failure skips the rest. Example: if SaveDocMgmtProvider returns false, printers
        /// and paths are not saved and false is returned.
        /// </summary>
        private bool SaveExternalConfiguration()
        {
            bool allRequestSucceeded = true;

            //Document Management
            if (!SaveDocMgmtProvider()) { allRequestSucceeded = false; }
            //Printers
            else if (!SavePrinters()) { allRequestSucceeded = false; }
            //Paths
            else if (!SavePaths()) { allRequestSucceeded = false; }

            return allRequestSucceeded;
        }

        /// <summary>
        /// Returns true when there is nothing to save, for non-admins, without the licence, or with
        /// no provider selected; returns false after showing a message when the service call fails.
        /// </summary>
        private bool SaveDocMgmtProvider()
        {
            if (NORDABEXInit.IsAdmin && NORDABEXInit.IsDocMgmtInterfaceLicensed)
            {
                try
                {
                    // Only a visible combo is saved; a load error in
                    // PopulateDocumentManagementProviders hides it.
                    if (lcgDocMgmtProvider.NordabexCombo.Visible)
                    {
                        var provider = lcgDocMgmtProvider.NordabexCombo.SelectedItem as IDocMgmtProvider;
                        if (provider == null)
                        {
                            return true;
                        }
                        // The provider is stamped with the current company so the next load
                        // selects it through the CompanyId match.
                        provider.CompanyId = AccessManager.CompanyID;

                        // The save is attributed to the current user's ID number.
                        WcfFactoryController.Invoke((IDocMgmtService d) => d.SaveDocMgmtProvider(provider, AccessManager.UserIDNo));
                    }
                }
                catch (SDKException se)
                {
                    MessageBox.Show(this, CustomMessage.Get(se), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                catch (FacadeException fe)
                {
                    // Facade errors are formatted with the form's error provider and the form
                    // itself passed to CustomMessage.
                    System.Windows.Forms.MessageBox.Show(this, CustomMessage.Get(fe, this.eprValidate, this), this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    return false;
                }
                catch (Exception ex)
                {
                    System.Windows.Forms.MessageBox.Show(this, CustomMessage.Get(ex, default(ErrorType)), this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    return false;
                }
            }

            return true;
        }
        #endregion Save

        #region Configure AMS Button

        /// <summary>
        /// Resolves the AMS provider for the selected row's AMSTypeID and opens its configuration;
        /// every exception is shown in a message box.
        /// </summary>
        private void btnConfigureAMS_Click(object sender, EventArgs e)
        {
            try
            {
                // Repeats the enablement rules, so a click cannot configure a provider that is not
                // externally managed.
                if (!CanConfigureAMS()) return;

                // The selected item is a DataRowView from the bound table; its AMSTypeID is
                // converted to the AMSType enum.
                var providerType = (lcgAMSInterface.ComboBoxSelectedItem as DataRowView).GetValue<int>("AMSTypeID").ToEnum<AMSType>();
                var provider = AmsClientManager.Instance.GetProvider(providerType);

                // A type without a registered client provider ends the click silently.
                if (provider == null)
                    return;

                provider.ConfigureAMS(this, providerType);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessageUtils.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Opens the AMR Direct configuration for the selected type; only admins get past the
        /// check.
        /// </summary>
        private void btnConfigureAMRDirect_Click(object sender, EventArgs e)
        {
            try
            {
                if (!CanConfigureAmrDirect()) return;

                // A selected value that is not a boxed int becomes null and nothing is opened.
                var providerType = lcgAMRDirect.SelectedValue as int?;
                if (providerType != null)
                {
                    // The dialog is shown with this form's Owner as parent, not with this form.
                    AmrDirectConfigController.Show(this.Owner, (AmrDirectProvider)providerType);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessageUtils.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region Other Events

        /// <summary>
        /// Fit to screen overrides the fixed sizes, so the three size buttons are disabled while it
        /// is checked.
        /// </summary>
        private void ChkFitToScreen_CheckedChanged(object sender, EventArgs e)
        {
            rbtSmall.Enabled = rbtMedium.Enabled = rbtLarge.Enabled = !chkFitToScreen.Checked;
        }

        #endregion

        #region Private

        /// <summary>
        /// Requires the AMS licence plus either admin rights or modify rights on
        /// uacAutoMeterSvrAdmin.
        /// </summary>
        private bool CanSelectAMS()
        {
            return (NORDABEXInit.IsAdmin || AccessHelper.CanModify(UMSActivity.uacAutoMeterSvrAdmin)) && NORDABEXInit.IsLicensed(NORDABEXInit.AMSInterface);
        }

        /// <summary>
        /// Adds to the CanSelectAMS rules a non-null selected value and the selected row's
        /// IsManagedExternally flag. Example: an admin with the licence who selects a row with
        /// IsManagedExternally false gets false.
        /// </summary>
        private bool CanConfigureAMS()
        {
            var amsType = lcgAMSInterface.ComboBoxSelectedValue;

            if ((!NORDABEXInit.IsAdmin && !AccessHelper.CanModify(UMSActivity.uacAutoMeterSvrAdmin)) || !NORDABEXInit.IsLicensed(NORDABEXInit.AMSInterface) || amsType == null)
                return false;

            // The cast assumes the bound items are DataRowView rows from the AMS provider table.
            return ((DataRowView)lcgAMSInterface.ComboBoxSelectedItem).GetValue<bool>("IsManagedExternally");
        }

        /// <summary>
        /// Admin rights alone decide AMR Direct selection.
        /// </summary>
        private bool CanSelectAmrDirect()
        {
            return NORDABEXInit.IsAdmin;
        }   
        
        /// <summary>
        /// Admin rights alone decide whether the AMR Direct configuration can be opened.
        /// </summary>
        private bool CanConfigureAmrDirect()
        {
            return NORDABEXInit.IsAdmin;
        }
        #endregion Private

        #region Close

        /// <summary>
        /// Capture the Closing event
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            // Closing adds nothing beyond the base behaviour.
            base.OnClosing(e);
        }
        #endregion Close

        #region Dispose

        /// <summary>
        /// Disposes the designer container, which owns the components created with it, before the
        /// base disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }
        #endregion Dispose
    }
}
