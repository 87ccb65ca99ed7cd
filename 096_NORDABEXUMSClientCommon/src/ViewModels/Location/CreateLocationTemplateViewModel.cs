/*
 * Runs a dialog that saves the setup of an existing location, identified by TemplatedLocationID,
 * as a location template. The template is saved either under a new description or over a template
 * that already exists. InitializeCore requires TemplatedLocationID to be set first, creates a
 * blank template stamped with the current user, and loads the company's templates when the user
 * may view them. OK and Overwrite both confirm before replacing a template, then go through
 * SaveTemplate, which persists remotely and writes the server's ID and row version back into the
 * saved model. On success each path clears the new template's change flag and closes with true, so
 * OnFormClosed has no unsaved changes to warn about.
 */
#region Using

using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Client.Common.ViewModels.Common.FilterConditions;
using NORDABEX.UMS.Client.ViewModels.Locations;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.Utils;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Input;
using NORDABEX.UMS.Client.ViewModels;
using ClientExceptionName = NORDABEX.UMS.FWK.UI.ControlEnumerations.ClientExceptionName;
using ErrorType = NORDABEX.UMS.Client.Utils.Enumerations.ErrorType;

#endregion

namespace NORDABEX.UMS.Client.Common.ViewModels.Location
{
    public class CreateLocationTemplateViewModel : InitFormViewModelBase
    {
        #region Fields

        /// <summary>
        /// Templates of the current company, reloaded at each initialization; OK searches them for
        /// a duplicate description and Overwrite takes its target from the selected item.
        /// </summary>
        private readonly BindingListFilterConditionsViewModel<LocationTemplateViewModel> _Templates;
        /// <summary>
        /// Zero means not set: initialization throws, and OK and Overwrite stay disabled while it
        /// is zero.
        /// </summary>
        private int _TemplatedLocationID;
        /// <summary>
        /// Blank template the user fills in for the save-as-new path; it is rebuilt on every
        /// initialization.
        /// </summary>
        private LocationTemplateViewModel _NewTemplate;
        private readonly DelegateCommand _OverwriteTemplateCommand;
        private readonly DelegateCommand _OKCommand;
        private readonly DelegateCommand _CloseCommand;

        #endregion

        #region Properties

        public BindingListFilterConditionsViewModel<LocationTemplateViewModel> Templates
        {
            get { return _Templates; }
        }

        public int TemplatedLocationID
        {
            get { return _TemplatedLocationID; }
            set
            {
                // Returning early on an equal value avoids raising a change notification when
                // nothing changed.
                if (_TemplatedLocationID == value) return;
                _TemplatedLocationID = value;
                OnPropertyChanged(() => TemplatedLocationID);
            }
        }

        public LocationTemplateViewModel NewTemplate
        {
            get { return _NewTemplate; }
            private set
            {
                if (_NewTemplate == value) return;
                _NewTemplate = value;
                OnPropertyChanged(() => NewTemplate);
            }
        }

        public ICommand OverwriteTemplateCommand
        {
            get { return _OverwriteTemplateCommand; }
        }

        public ICommand OKCommand
        {
            get { return _OKCommand; }
        }

        public ICommand CloseCommand
        {
            get { return _CloseCommand; }
        }

        /// <summary>
        /// All four template permission flags query the same activity code and differ only in the
        /// right checked; being static getters, they are re-evaluated on every read.
        /// </summary>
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
        #endregion

        #region Constructors

        public CreateLocationTemplateViewModel()
        {
            _OverwriteTemplateCommand = new DelegateCommand(DoOverwriteTemplateCommand, CanDoOverwriteTemplateCommand);
            _OKCommand = new DelegateCommand(DoOKCommand, CanDoOKCommand);
            _CloseCommand = new DelegateCommand(DoCloseCommand, CanDoCloseCommand);
            _Templates = new BindingListFilterConditionsViewModel<LocationTemplateViewModel>();
        }

        #endregion

        #region Methods - InitializeCore

        protected override void InitializeCore(object state)
        {
            // NewTemplate is cleared before the ID check, so if the check throws, NewTemplate
            // stays null and CanDoOKCommand stays false.
            base.InitializeCore(state);
            NewTemplate = null;
            if (TemplatedLocationID == 0) throw new InvalidOperationException("TemplatedLocationID must be set before initializing.");
            // Only the altering user is filled in; every other field starts empty for the user to
            // enter.
            LocationTemplateViewModel template = new LocationTemplateViewModel(new LocationTemplate
            {
                UserAltered = new User { UserIDNo = AccessManager.UserIDNo }
            });
            // Validation starts off so the empty form shows no errors before the first OK;
            // DoOKCommand switches it on.
            template.IsDataAnnotationValidationEnabled = false;
            NewTemplate = template;
            InitializeTemplates();
        }

        protected override void OnIsInitializingChanged()
        {
            base.OnIsInitializingChanged();
        }

        #region Templates

        private void InitializeTemplates()
        {
            // Only valid inside initialization, which InitializeCore provides by calling it there.
            if (!IsInitializing) throw new InvalidOperationException("Can only call while initializing.");
            Templates.ClearItems();
            // The list is cleared before the permission check, so without view permission it stays
            // empty, OK never finds a duplicate, and Overwrite has nothing to select.
            if (!CanViewTemplates) return;
            ModelCollection<LocationTemplate> oLocationTemplates = RemoteObjects.Invoke((ILocation r) => r.ListLocationTemplates(AccessManager.CompanyID));
            using (Templates.DeferUpdate()) Templates.AllItems.AddRange((oLocationTemplates.Select(o => new LocationTemplateViewModel(o))));
            Templates.ApplyFilter();
        }

        #endregion

        #endregion

        #region Methods

        #region OK

        private void DoOKCommand()
        {
            if (!CanDoOKCommand()) return;
            Int32 iTemplatedLocationID = TemplatedLocationID;
            if (iTemplatedLocationID == 0) return;
            LocationTemplateViewModel oNewTemplate = NewTemplate;
            if (oNewTemplate == null) return;
            // On the first OK, validation is switched on and all properties are re-notified so
            // bound fields show their errors at once; an invalid template then returns here and
            // the dialog stays open.
            if (!oNewTemplate.IsDataAnnotationValidationEnabled)
            {
                oNewTemplate.IsDataAnnotationValidationEnabled = true;
                oNewTemplate.NotifyAllPropertiesChanged();
            }
            if (!oNewTemplate.IsValid) return;
            LocationTemplate oLocationTemplate = oNewTemplate.Model;
            // The match is ordinal and ignores case but does not trim, so "Branch" matches
            // "BRANCH" while "Branch " matches neither.
            LocationTemplateViewModel existingTemplate = Templates.AllItems.
                Where(o => string.Equals(o.Description, oNewTemplate.Description, StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
            if (existingTemplate != null)
            {
                string sMessage = CustomMessage.Get(
                    ResourceHolder.GetMessage(ClientExceptionName.PromptToOverwriteTempate),
                    oNewTemplate.Description);
                if (this.ShowMessageBox(sMessage, MessageBoxButton.YesNo, MessageBoxImage.Warning) != MessageBoxResult.Yes) return;
                // The existing template's model, with its ID and row version, is persisted instead
                // of the new one; nothing entered on the new template is copied into it.
                oLocationTemplate = existingTemplate.Model;
            }
            if (SaveTemplate(oLocationTemplate, iTemplatedLocationID))
            {
                // Clearing HasChanges keeps OnFormClosed from asking about unsaved changes after a
                // successful save.
                oNewTemplate.ResetHasChanges();
                RaiseRequestClose(true);
            }
        }

        /// <summary>
        /// Overwrites the template picked in the list, after the same confirmation prompt that OK
        /// uses for a duplicate description.
        /// </summary>
        private void DoOverwriteTemplateCommand()
        {
            if (!CanDoOverwriteTemplateCommand()) return;
            Int32 iTemplatedLocationID = TemplatedLocationID;
            if (iTemplatedLocationID == 0) return;
            LocationTemplateViewModel oTemplateToOverwrite = Templates.SelectedItem;
            if (oTemplateToOverwrite == null) return;
            string sMessage = CustomMessage.Get(
                ResourceHolder.GetMessage(ClientExceptionName.PromptToOverwriteTempate),
                oTemplateToOverwrite.Description);
            if (this.ShowMessageBox(sMessage, MessageBoxButton.YesNo, MessageBoxImage.Warning) != MessageBoxResult.Yes) return;
            if (SaveTemplate(oTemplateToOverwrite.Model, iTemplatedLocationID))
            {
                // NewTemplate is read into a local and null-checked, because this path does not
                // depend on a new template existing.
                var newtemp = NewTemplate;
                if (newtemp != null)
                    newtemp.ResetHasChanges();
                RaiseRequestClose(true);
            }
        }

        private bool CanDoOverwriteTemplateCommand()
        {
            return !IsInitializing && Templates.SelectedItem != null && TemplatedLocationID != 0;
        }

        /// <summary>
        /// Bad arguments throw and are not caught here. A remote failure is shown to the user and
        /// returns false, which keeps the dialog open.
        /// </summary>
        private bool SaveTemplate(LocationTemplate updateModel, Int32 templatedLocationID)
        {
            if (updateModel == null) throw new ArgumentNullException("updateModel");
            if (templatedLocationID == 0) throw new ArgumentException("No templated location provided.", "templatedLocationID");
            try
            {
                LocationTemplate oTemplate = RemoteObjects.Invoke((ILocation r) => r.PersistLocationTemplate(updateModel, templatedLocationID));
                // The server's ID and a copy of its row version are written into the model that
                // was passed in, so the in-memory template carries the server's current values.
                updateModel.LocationTemplateID = oTemplate.LocationTemplateID;
                updateModel.RowVersion = oTemplate.RowVersion.CopyBytes();
                return true;
            }
            catch (FacadeException oException)
            {
                // Service-layer exceptions are shown as they are; any other exception is reported
                // as an unhandled error.
                this.ShowMessageBox(oException);
            }
            catch (Exception oException)
            {
                this.ShowMessageBox(oException, ErrorType.UnhandledException);
            }
            return false;
        }

        private bool CanDoOKCommand()
        {
            return !IsInitializing && TemplatedLocationID != 0 && NewTemplate != null;
        }

        #endregion

        #region Close

        private void DoCloseCommand()
        {
            if (!CanDoCloseCommand()) return;
            RaiseRequestClose(false);
        }

        private bool CanDoCloseCommand()
        {
            return true;
        }

        #region OnFormClosed

        protected override void OnFormClosed(object sender, FormClosingEventArgs e)
        {
            // Only user-initiated closes are checked; a close for any other reason returns before
            // the base handler runs.
            if (e.CloseReason != CloseReason.UserClosing) return;
            LocationTemplateViewModel oNewTemplate = NewTemplate;
            if (oNewTemplate != null && oNewTemplate.HasChanges)
            {
                // The close is cancelled only when the user answers No; any other answer lets the
                // form close and discards the edits.
                e.Cancel = this.ShowFormClosingMessageBox() == MessageBoxResult.No;
            }
            base.OnFormClosed(sender, e);
        }

        #endregion

        protected override string GetFormText()
        {
            return ResourceHolder.GetString("CreateLocationTemplate");
        }

        #endregion

        #endregion
    }
}
