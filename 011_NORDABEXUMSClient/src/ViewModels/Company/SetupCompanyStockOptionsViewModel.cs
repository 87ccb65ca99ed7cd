/*
 * Backs the company stock options form. It loads the company's stock classes, the demographic
 * items of type 2 and the stored stock options from remote services, and exposes commands to add,
 * edit and delete stock classes, add a demographic item, and save or close. On construction the
 * demographic items are loaded before the stored options, because the stored DemographicItemID is
 * matched against that list to pick the selected item. Changes to the two flags and to the
 * selected item set OptionsHaveChanges, which is ignored while IsLoading is true so that loading
 * never counts as an edit. OK and a Yes at the close prompt both save through
 * EditCompanyStockOptions, and only when a demographic item with a nonzero ID is selected.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Windows.Input;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Forms.Company;
using NORDABEX.UMS.Client.Forms.RUBS;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Client.ViewModels.Rubs;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using ResourceHolder = NORDABEX.UMS.FWK.UI.ResourceHolder;
using ClientExceptionName = NORDABEX.UMS.Client.Utils.Enumerations.ClientExceptionName;
using FormModeType = NORDABEX.UMS.FWK.UI.NordabexForms.NordabexBaseForm.FormModes;
using NORDABEXForms = NORDABEX.UMS.Client.Utils.Enumerations.UMSWindows;
using NORDABEX.UMS.FWK.UI;
using System.Xml.Linq;

namespace NORDABEX.UMS.Client.ViewModels.Company
{
    public class SetupCompanyStockOptionsViewModel : FormViewModelBase
    {
        #region Events

        /// <summary>
        /// Raised through OnRequestSelectedItem, with the stock class wrapped in a
        /// CompanyStockOptionViewModelEventArgs.
        /// </summary>
        public event EventHandler<CompanyStockOptionViewModelEventArgs> RequestSelectedItem;

        #endregion

        #region Public Properties

        public ICommand CloseCommand
        {
            get { return _CloseCommand; }
        }

        public ICommand OKCommand
        {
            get { return _OKCommand; }
        }

        public ICommand AddStockOption
        {
            get { return _AddStockOption; }
        }

        public ICommand EditStockOption
        {
            get { return _EditStockOption; }
        }

        public ICommand DeleteStockOption
        {
            get { return _DeleteStockOption; }
        }

        public ICommand AddDemographicItemCommand
        {
            get { return _AddDemographicItemCommand; }
        }


        /// <summary>
        /// Refresh replaces this with a new list instead of editing it in place; the one in-place
        /// change is a delete whose ShouldBeDeleted is false, which removes the item locally.
        /// </summary>
        public SortableBindingList<StockClassViewModel> StockClasses { get; set; }

        /// <summary>
        /// Backs the edit and delete commands, since both can-execute checks require a non-null
        /// selection. Unlike the flags below, changing it does not set OptionsHaveChanges.
        /// </summary>
        public StockClassViewModel SelectedStockClass
        {
            get { return _SelectedStockOption; }
            set
            {
                if (_SelectedStockOption == value)
                    return;

                _SelectedStockOption = value;
                OnPropertyChanged(() => SelectedStockClass);
            }
        }


        /// <summary>
        /// Assigning the current value does nothing; a new value raises a notification and marks
        /// OptionsHaveChanges, unless IsLoading is true.
        /// </summary>
        public bool IsStockCertificateTrainingEnabled
        {
            get { return _IsStockCertificateTrainingEnabled; }
            set
            {
                if (_IsStockCertificateTrainingEnabled == value)
                {
                    return;
                }
                _IsStockCertificateTrainingEnabled = value;
                OnPropertyChanged(() => IsStockCertificateTrainingEnabled);
                OptionsHaveChanges = true;
            }
        }

        /// <summary>
        /// Same pattern as IsStockCertificateTrainingEnabled: a new value marks OptionsHaveChanges
        /// unless IsLoading is true.
        /// </summary>
        public bool AllowMultipleCertificates
        {
            get { return _AllowMultipleCertificates; }
            set
            {
                if (_AllowMultipleCertificates == value)
                {
                    return;
                }
                _AllowMultipleCertificates = value;
                OnPropertyChanged(() => AllowMultipleCertificates);
                OptionsHaveChanges = true;
            }
        }

        /// <summary>
        /// Stops DoDeleteStockOption from running a second time while its confirmation dialog is
        /// open; a finally block resets it.
        /// </summary>
        private bool IsDeleting { get; set; }
        private bool IsSaving { get; set; }

        #endregion

        #region Public Methods

        /// <summary>
        /// Returns true unconditionally; the view model keeps no closing state to check here.
        /// </summary>
        public bool MainFormClosing_EventHandler()
        {
            return true;
        }

        #endregion

        #region Constructors

        public SetupCompanyStockOptionsViewModel()
        {
            // Read once at construction. The add, edit and delete can-execute checks compare
            // against this value, so a permission change made later is not seen by this instance.
            StockClassPermissionLevel = (AccessPermission)AccessManager.GetPermission(UMSActivity.CompanyManagement_SetupCompanyStockOptions);

            _CloseCommand = new DelegateCommand(DoClose, CanDoClose);
            _OKCommand = new DelegateCommand(DoOkCommand, CanDoOkCommand);

            _AddStockOption = new DelegateCommand(DoAddStockOption, CanDoAddStockOption);
            _EditStockOption = new DelegateCommand(DoEditStockOption, CanDoEditStockOption);
            _DeleteStockOption = new DelegateCommand(DoDeleteStockOption, CanDoDeleteStockOption);

            _AddDemographicItemCommand = new DelegateCommand(DoAddDemographicItem, CanDoAddDemographicItem);

            // Assigns the fields directly, bypassing the setters, so these defaults are not
            // flagged as changes.
            _IsStockCertificateTrainingEnabled = false;
            _AllowMultipleCertificates = false;
            _OptionsHaveChanges = false;

            // The collection must exist before PrePopulateDemographicItems clears and fills it.
            // That call must come before RefreshCompanyStockOptions, which looks up the stored
            // item in this list.
            _DemographicItems = new ObservableCollection<DemographicItemViewModel>();
            PrePopulateDemographicItems();

            RefreshCompanyStockOptions();
            Refresh();
        }

        #endregion

        #region Public Methods

        public void Refresh()
        {
            // Each StockClassModel returned for NORDABEXInit.CompanyID is wrapped in a
            // StockClassViewModel. The outer query is lazy and runs when ToList is called on the
            // next line.
            IEnumerable<StockClassViewModel> items = from stm in RemoteObjects.Invoke<ICompany, List<StockClassModel>>(objCompany => objCompany.GetCompanyStockClasses(NORDABEXInit.CompanyID).ToList()) select new StockClassViewModel(stm);
            // A new list instance is assigned and announced so bound grids rebind;
            // SelectedStockClass is not cleared here.
            StockClasses = new SortableBindingList<StockClassViewModel>(items.ToList());
            OnPropertyChanged(() => StockClasses);
        }

        public void RefreshCompanyStockOptions()
        {
            // While IsLoading is true, OptionsHaveChanges ignores the setters below. For example,
            // loading IsStockModuleEnabled = true changes IsStockCertificateTrainingEnabled, but
            // OptionsHaveChanges stays false.
            IsLoading = true;
            CompanyStockOptionModel comp = RemoteObjects.Invoke<ICompany, CompanyStockOptionModel>(objCompany => objCompany.GetCompanyStockOptions(NORDABEXInit.CompanyID));
            // When no options are stored (null), the current selection and flags are left
            // unchanged.
            if (comp != null)
            {
                // Matches by ID against the current DemographicItems instances. If no ID matches,
                // the previous selection stays; if several match, the last one wins.
                foreach (DemographicItemViewModel item in DemographicItems)
                {
                    if (item.DemographicItemID == comp.DemographicItemID)
                        SelectedDemographicItem = item;
                }
                IsStockCertificateTrainingEnabled = comp.IsStockModuleEnabled;
                AllowMultipleCertificates = comp.AllowMultipleCertificates;
                // The setters notify only when a value actually changes, so these notifications
                // are raised explicitly to refresh the bindings even when a loaded value equals
                // the current one.
                OnPropertyChanged(() => SelectedDemographicItem);
                OnPropertyChanged(() => IsStockCertificateTrainingEnabled);
                OnPropertyChanged(() => AllowMultipleCertificates);
            }
            IsLoading = false;
        }

        public void PrePopulateDemographicItems()
        {
            try
            {
                // The list is cleared first, so after a remote failure it is left empty or partly
                // filled, and the error is shown rather than thrown.
                DemographicItems.Clear();
                foreach (DemographicItem item in RemoteObjects.Invoke<IWaterConservation, ModelCollection<DemographicItem>>((WaterConservationObject) => WaterConservationObject.GetDemographicItemModelsForCompany(AccessManager.CompanyID)))
                {
                    // Items without a category or type are skipped; of the rest, only those whose
                    // DemographicTypeID is 2 are listed.
                    if (item.DemographicCategory != null && item.DemographicCategory.DemographicType != null)
                    {
                        DemographicItemViewModel vm = new DemographicItemViewModel(item);
                        // Makes sure the view model holds a category object, using an empty
                        // DemographicCategory if the wrapper left it null.
                        if (vm.DemographicCategory == null)
                            vm.DemographicCategory = new DemographicCategoryViewModel(new DemographicCategory());

                        if (vm.DemographicTypeID == 2)
                            DemographicItems.Add(vm);
                    }
                }
            }
            catch (FacadeException fex)
            {
                this.ShowMessageBox(fex);
            }
            catch (Exception ex)
            {
                this.ShowMessageBox(ex);
            }
        }

        public void DoAddStockOption()
        {
            // Opens a modal dialog in Create mode; the list is reloaded afterwards whatever the
            // dialog result.
            using (var dlg = new EditCompanyStockClass())
            {
                dlg.StartPosition = FormStartPosition.CenterParent;
                dlg.FormMode = FormModeType.Create; 
                dlg.ShowDialog();
            }

            Refresh();
        }

        public void DoEditStockOption()
        {
            // SelectedStockClass must be non-null here, which the command's CanDoEditStockOption
            // check requires; the list is reloaded after the dialog closes.
            using (var dlg = new EditCompanyStockClass(SelectedStockClass.Item))
            {
                dlg.StartPosition = FormStartPosition.CenterParent;
                dlg.FormMode = FormModeType.Edit; 
                dlg.ShowDialog();
            }

            Refresh();
        }

        public void DoDeleteStockOption()
        {
            if (IsDeleting)
                return;

            IsDeleting = true;
            try
            {
                // Shows a Yes/No confirmation, and only Yes leads to a delete.
                if (MessageBox.Show(Globalization.GetMessage(ClientExceptionName.CANT_DELETE_ITEM_USED_ELSEWHERE).UMSFormat(ResourceHolder.GetString("SelectedStockClass")), ResourceHolder.GetString("SetupCompanyStockOptions"),
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    try
                    {
                        // When ShouldBeDeleted is true, the class is deleted remotely under the
                        // current user and the list is reloaded; otherwise it is only removed from
                        // the local list.
                        if (SelectedStockClass.ShouldBeDeleted())
                        {
                            RemoteObjects.Invoke<ICompany>(objCompany => objCompany.DeleteStockClass(SelectedStockClass.Item, NORDABEXInit.UserIDNo));
                            Refresh();
                        }
                        else
                        {
                            StockClasses.Remove(SelectedStockClass);
                            OnPropertyChanged(() => StockClasses);
                        }
                    }
                    catch (FacadeException ex)
                    {
                        // Only FacadeException is caught here; other exceptions propagate after
                        // the finally block resets IsDeleting.
                        MessageBox.Show(CustomMessage.Get(ex), "Company Stock Options", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                }
            }
            finally
            {
                IsDeleting = false; //Set deleting to false;
            }
        }

        public void DoAddDemographicItem()
        {
            using (var dlg = new EditDemographicItem())
            {
                dlg.StartPosition = FormStartPosition.CenterParent;
                dlg.FormMode = FormModeType.Create;
                dlg.FormID = (int)NORDABEXForms.EditDemographicItem;
                dlg.ShowDialog();
            }

            // The reload creates new DemographicItemViewModel instances, so the stored options are
            // reloaded next to select the matching new instance. When the stored ID matches, this
            // applies the stored selection rather than any unsaved one.
            PrePopulateDemographicItems();
            RefreshCompanyStockOptions();
        }

        public void DoClose()
        {
            if (!CanDoClose())
            {
                return;
            }

            // With no unsaved changes, the prompt is skipped and the form closes directly.
            if (OptionsHaveChanges)
            {
                DialogResult result = DialogResult.Cancel;
                result = MessageBox.Show(Globalization.GetMessage("MSG_SAVE_BEFORE_CLOSE"), ResourceHolder.GetString("SetupCompanyStockOptions"),
                    MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                // Yes saves and closes, No closes without saving, and Cancel keeps the form open.
                // If the save throws a FacadeException, the message is shown and the form stays
                // open.
                if (result == DialogResult.Yes)
                {
                    try
                    {
                        IsValidating = true; 
                        // If no item is selected, or its DemographicItemID is 0, nothing is saved
                        // and the method returns without closing.
                        if (SelectedDemographicItem == null || SelectedDemographicItem.DemographicItemID == 0)
                        {
                            return;
                        }

                        // Saves both flags and the selected item ID for the company under the
                        // current user; on success, control falls through to RaiseRequestClose.
                        RemoteObjects.Invoke<ICompany>(objCompany => objCompany.EditCompanyStockOptions(NORDABEXInit.CompanyID, IsStockCertificateTrainingEnabled, SelectedDemographicItem.DemographicItemID, NORDABEXInit.UserIDNo, AllowMultipleCertificates));
                    }
                    catch (FacadeException fex)
                    {
                        MessageBox.Show(CustomMessage.Get(fex));
                        return;
                    }
                }
                else if (result == DialogResult.Cancel)
                {
                    return;
                }
            }
            RaiseRequestClose(true);
        }

        public void DoOkCommand()
        {
            if (!CanDoOkCommand())
            {
                return;
            }

            // Set before the required-item check, as in DoClose. A missing item or an ID of 0
            // returns without saving or closing.
            IsValidating = true;
            if (SelectedDemographicItem == null || SelectedDemographicItem.DemographicItemID == 0)
            {
                return;
            }

            try
            {
                RemoteObjects.Invoke<ICompany>(objCompany => objCompany.EditCompanyStockOptions(NORDABEXInit.CompanyID, IsStockCertificateTrainingEnabled, SelectedDemographicItem.DemographicItemID, NORDABEXInit.UserIDNo, AllowMultipleCertificates));
                // After a successful save, the main window's menu is reloaded before closing. With
                // no MDI host, the method returns after saving without requesting a close.
                ICUSIMDI mdi = AccessManager.CUSIMDI;
                if (mdi == null)
                {
                    return;
                }
                mdi.ReloadMenu();
                RaiseRequestClose(true);
            }
            catch (FacadeException fex)
            {
                this.ShowMessageBox(fex);
            }
            catch (Exception ex)
            {
                this.ShowMessageBox(ex);
            }
        }
        #endregion

        #region Private Methods


        private bool CanDoAddStockOption()
        {
            // Relies on the ordering of AccessPermission values, so any level at or above ADD
            // passes.
            if (StockClassPermissionLevel >= AccessPermission.ADD)
            {
                return true;
            }
            return false;
        }

        private bool CanDoEditStockOption()
        {
            if (SelectedStockClass != null)
            {
                if (StockClassPermissionLevel >= AccessPermission.EDIT)
                {
                    return true;
                }
                return false;
            }
            return false;
        }

        private bool CanDoDeleteStockOption()
        {
            if (SelectedStockClass != null)
            {
                // Delete needs exactly FULL, unlike add and edit, which use >= and so also accept
                // higher levels.
                if (StockClassPermissionLevel == AccessPermission.FULL)
                {
                    return true;
                }
                return false;
            }
            return false;
        }

        private bool CanDoAddDemographicItem()
        {
            return true;
        }

        private bool CanDoClose()
        {
            return true;
        }

        private bool CanDoOkCommand()
        {
            return true;
        }

        private void OnRequestSelectedItem(StockClassViewModel viewModel)
        {
            // Copies the delegate first, so an unsubscribe between the null check and the call
            // cannot leave a null handler.
            var handler = RequestSelectedItem;
            if (handler != null)
            {
                handler(this, new CompanyStockOptionViewModelEventArgs(viewModel));
            }
        }
        #endregion

        #region Fields
        private AccessPermission StockClassPermissionLevel;

        private bool _IsLoading;
        private bool _OptionsHaveChanges;

        private DelegateCommand _CloseCommand;
        private DelegateCommand _OKCommand;

        private DelegateCommand _AddStockOption;
        private DelegateCommand _EditStockOption;
        private DelegateCommand _DeleteStockOption;

        private DelegateCommand _AddDemographicItemCommand;
        private StockClassViewModel _SelectedStockOption;

        private bool _IsStockCertificateTrainingEnabled;
        private bool _AllowMultipleCertificates;

        private readonly ObservableCollection<DemographicItemViewModel> _DemographicItems;
        private DemographicItemViewModel _SelectedDemographicItem;

        public bool IsLoading
        {
            get { return _IsLoading; }
            set
            {
                if (_IsLoading == value)
                    return;

                _IsLoading = value;
                OnPropertyChanged(() => IsLoading);
            }
        }

        public bool OptionsHaveChanges
        {
            get { return _OptionsHaveChanges; }
            set
            {
                // Ignored while IsLoading is true, so values applied by RefreshCompanyStockOptions
                // are not counted as user edits.
                if (_OptionsHaveChanges == value || IsLoading)
                    return;

                _OptionsHaveChanges = value;
                OnPropertyChanged(() => OptionsHaveChanges);
            }
        }

        /// <summary>
        /// The collection instance is fixed at construction; PrePopulateDemographicItems clears and
        /// refills it, so bindings keep the same object.
        /// </summary>
        [NordabexRequired(NORDABEX.UMS.FWK.UI.ControlEnumerations.ClientExceptionName.DEMOGRAPHIC_ITEM_REQUIRED)]
        public ObservableCollection<DemographicItemViewModel> DemographicItems
        {
            get
            {
                return _DemographicItems;
            }
        }

        /// <summary>
        /// Required for saving: DoOkCommand and DoClose both decline to save when this is null or
        /// its DemographicItemID is 0.
        /// </summary>
        [NordabexRequired(NORDABEX.UMS.FWK.UI.ControlEnumerations.ClientExceptionName.DEMOGRAPHIC_ITEM_REQUIRED)]
        public DemographicItemViewModel SelectedDemographicItem
        {
            get { return _SelectedDemographicItem; }
            set
            {
                if (_SelectedDemographicItem == value)
                    return;

                _SelectedDemographicItem = value;
                OnPropertyChanged(() => SelectedDemographicItem);
                OptionsHaveChanges = true;
            }
        }

        #endregion
    }
}
