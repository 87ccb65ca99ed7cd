/*
 * Backs an editable grid of service types for NORDABEXInit.CompanyID. Refresh replaces
 * ServiceTypes with a freshly fetched list and asks the service, row by row, whether its
 * multiple-readings setting may change. New rows are added locally with validation off. SaveItem
 * turns validation on and calls Save, which persists one row and then reloads everything. When a
 * save fails, Save records a changed row's id so the next SelectedServiceType assignment lands on
 * that row, and raises RequestSelectItem. The IsSaving and IsDeleting flags block re-entry and
 * stop saves while a delete runs.
 */
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Client.ViewModels.Services;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Input;

namespace NORDABEX.UMS.Client.ViewModels.Company
{
    using Utils = NORDABEX.UMS.Client.Utils;
    public class SetupServiceTypesViewModel : ViewModelBase
    {
        private DelegateCommand _CloseCommand;
        private DelegateCommand _SaveCommand;
        private DelegateCommand _AddServiceType;
        private DelegateCommand _DeleteServiceType;
        private ServiceTypeViewModel _SelectedServiceType;
        /// <summary>
        /// Zero means no reselection is pending; it is set only in Save's failure path.
        /// </summary>
        private int SelectedServiceTypeID;

        public event EventHandler<RequestCloseEventArgs> RequestClose;
        
        public ICommand CloseCommand
        {
            get { return _CloseCommand; }
        }

        public ICommand AddServiceType
        {
            get { return _AddServiceType; }
        }

        public ICommand DeleteServiceType
        {
            get { return _DeleteServiceType; }
        }

        public ICommand SaveCommand
        {
            get { return _SaveCommand; }
        }

        public bool MainFormClosing_EventHandler()
        {
            return true;
        }

        /// <summary>
        /// Refresh assigns a new collection each time, so bound views must react to the property
        /// change notification.
        /// </summary>
        public SortableBindingList<ServiceTypeViewModel> ServiceTypes { get; set; }

        public ServiceTypeViewModel SelectedServiceType
        {
            get
            {
                return _SelectedServiceType;
            }
            set
            {
                if (_SelectedServiceType == value)
                    return;
                // While SelectedServiceTypeID is nonzero after a failed save, the next assigned value
                // is ignored and the row with that id is chosen instead, then the id is cleared. That
                // can be null if the id is gone.
                _SelectedServiceType = SelectedServiceTypeID != 0 ? ServiceTypes.FirstOrDefault(o => o.ServiceTypeID == SelectedServiceTypeID) :
                   value;
                SelectedServiceTypeID = 0;
                OnPropertyChanged(() => SelectedServiceType);
            }
        }

        public SetupServiceTypesViewModel()
        {
            _CloseCommand = new DelegateCommand(DoClose, CanDoClose);
            _AddServiceType = new DelegateCommand(DoAddServiceType, CanDoAddServiceType);
            _DeleteServiceType = new DelegateCommand(DoDeleteServiceType, CanDeleteServiceType);
            _SaveCommand = new DelegateCommand(DoSave, CanDoSave);

            Refresh();
        }

        public void Refresh()
        {
            // Data is fetched with NORDABEXInit.CompanyID. A company switch is not watched here,
            // so only an explicit Refresh reloads it.
            var lst = RemoteObjects.Invoke<ICompany, System.Collections.Generic.List<Shared.Models.ServiceTypeModel>>(
                (CompanyObject) => CompanyObject.ListServiceTypes(NORDABEXInit.CompanyID).ToList()).Select(stm => new ServiceTypeViewModel(stm));

            ServiceTypes = new SortableBindingList<ServiceTypeViewModel>(lst.ToList());

            foreach (var st in ServiceTypes)
            {
                // One remote CanChangeMultipleReadings call per row, so loading 10 rows costs 11
                // service calls.
                using (st.DeferUpdate())
                {
                    st.CanChangeAllowMultReadings = RemoteObjects.Invoke<ICompany, bool>(
                        (CompanyObject) => CompanyObject.CanChangeMultipleReadings(st.ServiceTypeID));
                }
            }

            OnPropertyChanged(() => ServiceTypes);
        }

        private bool IsDeleting { get; set; }
        /// <summary>
        /// IsDeleting stops a second delete from starting while one is running; the finally clears
        /// it on every exit, including the early return when the user answers No.
        /// </summary>
        public void DoDeleteServiceType()
        {
            if (IsDeleting)
                return;
            IsDeleting = true;

            try
            {
                // The confirmation text is formatted with the localized "SelectedServiceType"
                // string, not with the row's own name.
                if (DialogResult.Yes != MessageBox.Show(Globalization.GetMessage(Utils.Enumerations.ClientExceptionName.MSG_CONFIRM_DELETE).UMSFormat(ResourceHolder.GetString("SelectedServiceType")),
                    ResourceHolder.GetString("SetupServiceType"), MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    return;

                try
                {
                    // A row with an id above 0 is deleted on the server and the list is reloaded;
                    // any other row is just removed from the local list.
                    if (SelectedServiceType.ServiceTypeID > 0)
                    {
                        RemoteObjects.Invoke<ICompany>(
                            (CompanyObject) => { CompanyObject.DeleteServiceType(SelectedServiceType.Model); });

                        Refresh();
                    }
                    else
                    {
                        ServiceTypes.Remove(SelectedServiceType);
                        OnPropertyChanged(() => ServiceTypes);
                    }
                }
                catch (FacadeException ex)
                {
                    // Only FacadeException is caught here; other exceptions propagate after the
                    // finally has cleared the flag.
                    MessageBox.Show(CustomMessage.Get(ex));
                }
            }
            finally
            {
                IsDeleting = false;
            }
        }

        public bool CanDeleteServiceType()
        {
            if (SelectedServiceType != null)
                return true;
            return false;
        }

        /// <summary>
        /// Validation is turned off so the blank row shows no errors until SaveItem enables it;
        /// RequestSelectItem then lets the view select the row.
        /// </summary>
        public void DoAddServiceType()
        {
            var newItem = new ServiceTypeViewModel(new Shared.Models.ServiceTypeModel());

            using (newItem.DeferUpdate())
            {
                newItem.IsDataAnnotationValidationEnabled = false;
            }

            ServiceTypes.Add(newItem);
            OnRequestSelectItem(newItem);
        }

        public event EventHandler<ServiceTypeViewModel> RequestSelectItem;
        private void OnRequestSelectItem(ServiceTypeViewModel selectMe)
        {
            RequestSelectItem?.Invoke(this, selectMe);
        }

        private bool IsSaving { get; set; }
        /// <summary>
        /// Skips rows with no changes and any call made while a save or delete is running. An
        /// invalid row is left unsaved with HasChanges still set, and NotifyAllPropertiesChanged
        /// makes its errors appear.
        /// </summary>
        public void SaveItem(ServiceTypeViewModel mod)
        {
            if (IsSaving || IsDeleting || !mod.HasChanges)
                return;

            IsSaving = true;
            try
            {
                using (mod.DeferUpdate())
                {
                    mod.IsDataAnnotationValidationEnabled = true;
                    mod.NotifyAllPropertiesChanged();
                    if (!mod.IsValid)
                        return;
                    Save(mod);
                    mod.ResetHasChanges();
                }
            }
            finally
            {
                IsSaving = false;
            }
        }

        private bool CanDoAddServiceType()
        {
            return true;
        }

        private void DoClose()
        {
            if (!CanDoClose())
                return;

            // Asks only when some row has changes; whether the answer is Yes or No, the dialog
            // closes with a true result.
            if (CanDoSave())
                if (System.Windows.Forms.MessageBox.Show(Globalization.GetMessage("MSG_SAVE_BEFORE_CLOSE"),
                    ResourceHolder.GetString("SetupServiceType"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) ==
                    DialogResult.Yes)
                    DoSave();

            OnRequestClose(true);

        }

        private bool CanDoSave()
        {
            if (ServiceTypes.Any(item => item.HasChanges))
                return true;
            return false;
        }        
        private void DoSave()
        {
            if (!CanDoSave())
                return;
            // Where runs over the list object present at this point, and each SaveItem's Refresh
            // swaps in a new one. So with three changed rows, every old row is still visited,
            // giving three persist calls and three reloads.
            var lst = ServiceTypes.Where(item => item.HasChanges);
            foreach (var item in lst)
            {
                SaveItem(item);
            }
        }

        /// <summary>
        /// Always returns true.
        /// </summary>
        private bool CanDoClose()
        {
            try
            {
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private void OnRequestClose(bool DialogResult)
        {
            var Handler = RequestClose;
            if (Handler != null)
                Handler(this, new RequestCloseEventArgs(DialogResult));
        }

        /// <summary>
        /// Both guards repeat checks made in SaveItem, so Save does nothing for an unchanged row or
        /// during a delete.
        /// </summary>
        private void Save(ServiceTypeViewModel persistMe)
        {
            if (!persistMe.HasChanges || IsDeleting)
                return;

            try
            {
                SelectedServiceTypeID = 0;
                RemoteObjects.Invoke<ICompany>(
                    (CompanyObject) => { CompanyObject.PersistServiceType(persistMe.Model); });

                Refresh();
            }
            catch (FacadeException ex)
            {
                // The id of the last changed row in the current list wins: with changed rows 4 and
                // 9 the id becomes 9, and with none it stays 0.
                foreach (var item in ServiceTypes.Where(item => item.HasChanges))
                {
                    SelectedServiceTypeID = item.ServiceTypeID;
                }

                // The SelectedServiceType setter resets the field to 0 on its next change; this
                // local keeps the value for the lookup after the reload.
                var failedServiceTypeID = SelectedServiceTypeID;
                System.Windows.Forms.MessageBox.Show(CustomMessage.Get(ex), "Setup Service Category", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Refresh();
                // Passes null to the handlers when the failed id is not in the reloaded list.
                OnRequestSelectItem(ServiceTypes.FirstOrDefault(o => o.ServiceTypeID == failedServiceTypeID));
            }
        }
    }
}
