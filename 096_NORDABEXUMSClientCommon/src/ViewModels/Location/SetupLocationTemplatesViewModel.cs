/*
 * Runs a dialog that lists the current company's location templates. From it the user can apply a
 * template to create a location, optionally opening that location's customer control panel, or
 * delete a template. Both initialization and refresh reload the list through RefreshTemplates. The
 * constructor subscribes to AccessManager.CompanyIDChanged and starts an asynchronous refresh
 * whenever the company changes, and OnDispose removes that handler. Apply and Delete are disabled
 * while refreshing and are each gated by their own permission check.
 */
#region Using

using NORDABEX.UMS.Client.Common.ViewModels.Common.FilterConditions;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Client.ViewModels.Locations;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.Utils;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using NORDABEX.UMS.Client.ViewModels;
using ClientExceptionName = NORDABEX.UMS.FWK.UI.ControlEnumerations.ClientExceptionName;
using ErrorType = NORDABEX.UMS.Client.Utils.Enumerations.ErrorType;

#endregion

namespace NORDABEX.UMS.Client.Common.ViewModels.Location
{
    public class SetupLocationTemplatesViewModel : InitFormViewModelBase
    {
        #region Fields

        /// <summary>
        /// Filled only by RefreshTemplates; Apply and Delete act on its selected item.
        /// </summary>
        private readonly BindingListFilterConditionsViewModel<LocationTemplateViewModel> _Templates;
        private readonly DelegateCommand _ApplyTemplateCommand;
        private readonly DelegateCommand _DeleteTemplateCommand;
        private readonly DelegateCommand _CloseCommand; 

        #endregion

        #region Properties

        public BindingListFilterConditionsViewModel<LocationTemplateViewModel> Templates
        {
            get { return _Templates; }
        }

        public ICommand ApplyTemplateCommand
        {
            get { return _ApplyTemplateCommand; }
        }

        public ICommand DeleteTemplateCommand
        {
            get { return _DeleteTemplateCommand; }
        }

        public ICommand CloseCommand
        {
            get { return _CloseCommand; }
        }

        public static bool CanViewTemplates
        {
            get { return AccessHelper.CanView(UMSActivity.UIC0022401); }
        }

        public static bool CanAddTemplates
        {
            get { return AccessHelper.CanAdd(UMSActivity.UIC0022401); }
        }

        public static bool CanEditTemplates
        {
            get { return AccessHelper.CanModify(UMSActivity.UIC0022401); }
        }

        public static bool CanDeleteTemplates
        {
            get { return AccessHelper.CanDelete(UMSActivity.UIC0022401); }
        }

        /// <summary>
        /// Adding a location uses its own activity code, separate from the template permissions
        /// above.
        /// </summary>
        public static bool CanAddLocations
        {
            get { return AccessHelper.CanAdd(UMSActivity.UIC0020102); }
        }

        /// <summary>
        /// Applying a template needs both rights, to view templates and to add locations.
        /// </summary>
        public static bool CanAddLocationWithTemplate
        {
            get { return CanViewTemplates && CanAddLocations; }
        }

        #endregion

        #region Constructors

        public SetupLocationTemplatesViewModel()
        {
            _ApplyTemplateCommand = new DelegateCommand(DoApplyTemplateCommand, CanDoApplyTemplateCommand);
            _DeleteTemplateCommand = new DelegateCommand(DoDeleteTemplateCommand, CanDoDeleteTemplateCommand);
            _CloseCommand = new DelegateCommand(DoCloseCommand, CanDoCloseCommand);
            _Templates = new BindingListFilterConditionsViewModel<LocationTemplateViewModel>();
            // Until OnDispose removes this handler, every company change triggers a refresh of
            // this instance.
            AccessManager.CompanyIDChanged += AccessManager_CompanyIDChanged;
        }

        private void AccessManager_CompanyIDChanged(object sender, EventArgs e)
        {
            RefreshAsync();
        }

        #endregion

        #region Methods

        #region Refresh

        protected override void InitializeCore(object state)
        {
            base.InitializeCore(state);
            // RefreshTemplates throws unless IsRefreshing is true, so initialization must run with
            // IsRefreshing set.
            RefreshTemplates();
        }

        protected override void RefreshCore(object[] state)
        {
            base.RefreshCore(state);
            RefreshTemplates();
        }

        #region Templates

        private void RefreshTemplates()
        {
            if (!IsRefreshing) throw new InvalidOperationException("Can only call while refreshing.");
            // The list is cleared before the permission check, so a user without view permission
            // sees an empty list after a refresh.
            Templates.ClearItems();
            if (!CanViewTemplates) return;
            // The company ID is read at call time, which lets a refresh after CompanyIDChanged
            // load the new company's templates.
            ModelCollection<LocationTemplate> oLocationTemplates = RemoteObjects.Invoke((ILocation r) => r.ListLocationTemplates(AccessManager.CompanyID));
            using (Templates.DeferUpdate()) Templates.AllItems.AddRange((oLocationTemplates.Select(o => new LocationTemplateViewModel(o))));
            Templates.ApplyFilter(); 
        }

        #endregion

        protected override void OnIsRefreshingChanged()
        {
            base.OnIsRefreshingChanged();
        }

        #endregion

        #region ApplyTemplate

        private void DoApplyTemplateCommand()
        {
            if (!CanDoApplyTemplateCommand()) return;
            LocationTemplateViewModel oSelectedTemplate = Templates.SelectedItem;
            if (oSelectedTemplate == null) return;
            try
            {
                int iLocationID;
                string sLocationNo;
                bool openCPPanel;
                // The control panel opens only when the apply dialog returns true and also sets
                // openCPPanel; the account passed to it carries only the new location's ID and
                // number.
                if (AccessManager.CUSIMDI.UmsExtendedMethods.ShowApplyLocationTemplate(oSelectedTemplate.Model, this.OwnerForm, out iLocationID, out sLocationNo, out openCPPanel) && openCPPanel)
                {
                    AccessManager.CUSIMDI.UmsExtendedMethods.ShowCustomerControlPanel(new Account
                    {
                        Location = new Shared.Models.Location() { LocationID = iLocationID, LocationNo = sLocationNo }
                    });
                }
            }
            catch (FacadeException oException)
            {
                this.ShowMessageBox(oException);
            }
            catch (Exception oException)
            {
                this.ShowMessageBox(oException, ErrorType.UnhandledException);
            }
        }

        private bool CanDoApplyTemplateCommand()
        {
            // Disabled during a refresh, so the selected item cannot come from a list that is
            // being reloaded.
            return !IsRefreshing && CanAddLocationWithTemplate && Templates.SelectedItem != null;
        }


        #endregion

        #region DeleteTemplate

        private void DoDeleteTemplateCommand()
        {
            if (!CanDoDeleteTemplateCommand()) return;
            LocationTemplateViewModel oSelectedTemplate = Templates.SelectedItem;
            if (oSelectedTemplate == null) return;
            string sMessage;
            // With no display name, the prompt falls back to the DeleteNotAllowed text; the same
            // Yes/No answer still decides whether the delete call runs.
            if (!string.IsNullOrEmpty(oSelectedTemplate.DisplayName))
                sMessage = CustomMessage.Get(ResourceHolder.GetMessage(ClientExceptionName.PromptToDeleteTemplate), oSelectedTemplate.DisplayName);
            else
                sMessage = ResourceHolder.GetMessage(ClientExceptionName.DeleteNotAllowed);
            if (this.ShowMessageBox(sMessage, MessageBoxButton.YesNo, MessageBoxImage.Warning) != MessageBoxResult.Yes) return;
            try
            {
                // The list is reloaded only after a successful delete; if the delete throws, the
                // current list stays as it is and the error is shown.
                RemoteObjects.Invoke((ILocation r) => r.DeleteLocationTemplate(oSelectedTemplate.Model));
                RefreshAsync();
            }
            catch (FacadeException oException)
            {
                this.ShowMessageBox(oException);
            }
            catch (Exception oException)
            {
                this.ShowMessageBox(oException, ErrorType.UnhandledException);
            }
        }

        private bool CanDoDeleteTemplateCommand()
        {
            return !IsRefreshing && CanDeleteTemplates && Templates.SelectedItem != null;
        }

        #endregion

        #region Close

        private void DoCloseCommand()
        {
            if (!CanDoCloseCommand()) return;
            // Closes with false because this dialog produces no result for the caller.
            RaiseRequestClose(false);
        }

        private bool CanDoCloseCommand()
        {
            return true;
        }

        #endregion

        protected override string GetFormText()
        {
            return ResourceHolder.GetString("SetupLocationTemplates");
        }

        #region Dispose

        protected override void OnDispose()
        {
            // The handler is removed before the base disposal runs, so no company change can start
            // a refresh during or after disposal.
            AccessManager.CompanyIDChanged -= AccessManager_CompanyIDChanged;
            base.OnDispose();
        }

        #endregion

        #endregion
    }
}
