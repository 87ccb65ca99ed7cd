/*
 * A form view model for creating or editing one demographic variance record held in
 * ActiveDemographicVariance. OK turns on validation and stops if the record is invalid. It then
 * either closes without saving when SaveToDatabase is false, or persists the record through the
 * IWaterConservation service, stores the returned ID and closes. A user-initiated close with
 * unsaved changes asks for confirmation first, and the form title switches between insert and edit
 * by whether the record has an ID.
 */
using System;
using System.Windows.Input;
using System.Windows.Forms;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Rubs;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Client.Common.ViewModels.Common.FilterConditions;

namespace NORDABEX.UMS.Client.Common.ViewModels.Demographics
{
    public class EditDemographicVarianceViewModel : FormViewModelBase
    {
        #region Constructors

        public EditDemographicVarianceViewModel()
        {
            _OKCommand = new DelegateCommand(DoOKCommand, CanDoOKCommand);
            _CloseCommand = new DelegateCommand(DoCloseCommand, CanDoCloseCommand);

            // Defaults to persisting on OK; set it false to only validate and close, keeping the
            // record in memory.
            _SaveToDatabase = true;
        }

        #endregion

        #region Properties

        DemographicVarianceViewModel _ActiveDemographicVariance;
        public DemographicVarianceViewModel ActiveDemographicVariance
        {
            get { return _ActiveDemographicVariance; }
            set
            {
                if (_ActiveDemographicVariance == value)
                    return;

                _ActiveDemographicVariance = value;
                OnPropertyChanged(() => ActiveDemographicVariance);
                // The title depends on the record's ID, so it is re-raised whenever the record
                // changes.
                OnPropertyChanged(() => FormText);
            }
        }

        bool _SaveToDatabase;
        public bool SaveToDatabase
        {
            get { return _SaveToDatabase; }
            set
            {
                if (_SaveToDatabase == value)
                    return;

                _SaveToDatabase = value;
                OnPropertyChanged(() => SaveToDatabase);
            }
        }

        public ICommand OKCommand
        {
            get { return _OKCommand; }
        }

        readonly DelegateCommand _OKCommand;

        public ICommand CloseCommand
        {
            get { return _CloseCommand; }
        }

        readonly DelegateCommand _CloseCommand;

        #endregion

        #region Members

        void DoOKCommand()
        {
            if (!CanDoOKCommand())
                return;

            var ActiveVariance = ActiveDemographicVariance;
            if (ActiveVariance == null)
                return;

            // Validation is enabled at the first OK and all properties re-notified so errors show;
            // an invalid record leaves the form open.
            if (!ActiveVariance.IsDataAnnotationValidationEnabled)
            {
                ActiveVariance.IsDataAnnotationValidationEnabled = true;
                ActiveVariance.NotifyAllPropertiesChanged();
            }

            if (!ActiveVariance.IsValid)
                return;

            // Without saving, the record is marked unchanged so closing will not prompt, and the
            // form closes with a true result.
            if (!SaveToDatabase)
            {
                ActiveVariance.ResetHasChanges();
                RaiseRequestClose(true);
                return;
            }

            try
            {
                // The current user is stamped on the model before persisting, and the returned ID
                // is written back so the record counts as saved.
                User UserIDNo = new User();
                UserIDNo.UserIDNo = FWK.UI.AccessManager.UserIDNo;
                ActiveVariance.Model.UserAltered = UserIDNo;
                ActiveVariance.Model.DemographicVarianceID = Client.Utils.RemoteObjects.Invoke((IWaterConservation r) => r.PersistDemographicVariance(ActiveVariance.Model));
                ActiveVariance.ResetHasChanges();
                RaiseRequestClose(true);
            }
            catch (ExceptionManager.FacadeException exc)
            {
                this.ShowMessageBox(exc);
            }
            catch (Exception exc)
            {
                this.ShowMessageBox(exc);
            }
        }

        /// <summary>
        /// Only requires a record; there is no initialization state or ID check here.
        /// </summary>
        bool CanDoOKCommand()
        {
            return ActiveDemographicVariance != null;
        }

        void DoCloseCommand()
        {
            if (!CanDoCloseCommand())
                return;

            RaiseRequestClose(false);
        }

        bool CanDoCloseCommand()
        {
            return true;
        }

        protected override void OnFormClosed(object sender, FormClosingEventArgs e)
        {
            // Only user-initiated closes are checked; other reasons return without calling the
            // base. Answering No to the prompt over unsaved changes cancels the close.
            if (e.CloseReason != CloseReason.UserClosing)
                return;

            var ActiveVariance = ActiveDemographicVariance;
            if (ActiveVariance != null
                && ActiveVariance.HasChanges)
            {
                e.Cancel = this.ShowFormClosingMessageBox() == System.Windows.MessageBoxResult.No;
            }

            base.OnFormClosed(sender, e);
        }

        protected override string GetFormText()
        {
            // Edit when the record has an ID above 0, Insert otherwise, including when no record
            // is set.
            var Mode = ActiveDemographicVariance != null && ActiveDemographicVariance.DemographicVarianceID > 0
                ? FWK.UI.FormMode.Edit
                : FWK.UI.FormMode.Insert;

            return FWK.UI.AccessManager.GetFormText("EditDemographicVariance",
                Mode);
        }

        #endregion
    }
}
