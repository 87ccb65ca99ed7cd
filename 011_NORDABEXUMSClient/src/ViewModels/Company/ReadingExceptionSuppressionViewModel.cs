/*
 * Keeps an editable list of reading exception suppressions for the current company and saves
 * changed rows back to the server one at a time. Refresh loads the rows through the company remote
 * interface. Changes are committed when the selection moves off a row, because the
 * SelectedReadException setter calls SaveItem, and again in the closing check. SaveItem turns on
 * validation and calls Save, which sends only rows with a consecutive count above 1 and then
 * reloads the whole list. The IsSaving and IsDeleting flags stop a save from starting inside
 * another save or while a delete is running.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Input;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.Shared.Models;


namespace NORDABEX.UMS.Client.ViewModels.Company
{
    using Utils = NORDABEX.UMS.Client.Utils;
    public class ReadingExceptionSuppressionViewModel : FormViewModelBase
    {
        private DelegateCommand _CloseCommand;

        public ICommand CloseCommand
        {
            get
            {
                return _CloseCommand;
            }
        }

        private DelegateCommand _AddExceptionSuppression;

        public ICommand AddExceptionSuppression
        {
            get
            {
                return _AddExceptionSuppression;
            }
        }

        private DelegateCommand _DeleteExceptionSuppression;

        public ICommand DeleteExceptionSuppression
        {
            get
            {
                return _DeleteExceptionSuppression;
            }
        }

        /// <summary>
        /// Returns false to keep the form open. The loop stops at the first row with a count of
        /// 1 or less, or that fails validation, so later changed rows are not saved.
        /// </summary>
        public bool MainFormClosing_EventHandler()
        {
            bool canClose = true;
            
            //we need to ask the user if they want to save their changes
            var messageBoxResult = DialogResult.Yes;
            // The query is lazy. Count() runs the filter once to decide on the prompt, and the
            // foreach below runs it again over the same list instance, even after a Save has
            // replaced ReadExceptions through Refresh.
            var testSave = ReadExceptions.Where(chng => chng.HasChanges);
            if (testSave.Count() > 0)
            {
                messageBoxResult = System.Windows.Forms.MessageBox.Show(Globalization.GetMessage("MSG_SAVE_BEFORE_CLOSE"), ResourceHolder.GetString("ReadingExceptionSuppression"), System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
            }

            // If no row had changes, the result stays Yes and the loop runs over an empty
            // sequence, so true is returned. If the user answers No, nothing is saved and true is
            // returned, so the form closes without the edits. Example: changed rows with counts 3
            // and 1 give a save of the first row, then the range message for the second, and a
            // false result.
            if (messageBoxResult == DialogResult.Yes)
            {
                // we will go ahead and save anything that needs saving
                foreach (ReadExceptionViewModel exception in testSave)
                {                
                    // Saving comes before the range check, so a row with a count of 1 or less still
                    // goes through SaveItem before the message is shown.
                    SaveItem(exception);
                    if (exception.ConsecutiveNo <= 1)
                        {
                            System.Windows.Forms.MessageBox.Show(Globalization.GetMessage(ClientExceptionName.EditServiceDescription_ConsNoInvalidRange.ToString()), "Reading Exception Suppression", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                            canClose = false;
                            break;                            
                        }
                    else if (exception.IsValid == false)
                    {
                        canClose = false;
                        break;
                    }
                }
            }
            return canClose;
        }

        /// <summary>
        /// Read once in the constructor and not refreshed later. The add and delete can-execute
        /// checks compare against it.
        /// </summary>
        private NORDABEX.UMS.FWK.UI.AccessPermission PermissionLevel;

        public SortableBindingList<ReadExceptionViewModel> ReadExceptions { get; set; }

        private ReadExceptionViewModel _SelectedReadException = null;
        public ReadExceptionViewModel SelectedReadException
        {
            get
            {
                return _SelectedReadException;
            }
            // Moving the selection commits the row being left, because SaveItem runs on the old
            // value before the new one is stored. Setting the same value does nothing, and a null
            // old value is skipped.
            set
            {
                if (_SelectedReadException != value)
                {
                    if (_SelectedReadException != null)
                    {
                        SaveItem(_SelectedReadException);
                    }
                    _SelectedReadException = value;
                    OnPropertyChanged(() => SelectedReadException);
                }
            }
        }

        public event EventHandler<ReadExceptionViewModelEventArgs> RequestSelectedItem;

        /// <summary>
        /// The permission is read before the commands are built, and Refresh runs last, so the list
        /// exists once the view model is constructed.
        /// </summary>
        public ReadingExceptionSuppressionViewModel()
        {
            PermissionLevel = (NORDABEX.UMS.FWK.UI.AccessPermission)NORDABEX.UMS.FWK.UI.AccessManager.GetPermission(NORDABEX.UMS.FWK.UI.UMSActivity.ReadingExceptionSuppression);
            _CloseCommand = new DelegateCommand(DoClose, CanDoClose);
            _AddExceptionSuppression = new DelegateCommand(DoAddExceptionSuppression, CanDoAddExceptionSuppression);
            _DeleteExceptionSuppression = new DelegateCommand(DoDeleteExceptionSuppression, CanDoDeleteExceptionSuppression);

            Refresh();
        }

        #region Public Methods

        public void Refresh()
        {

            // Each server model is wrapped in a new ReadExceptionViewModel. The list is then
            // replaced as a whole, so earlier row objects, their pending edits and the selected
            // instance are no longer part of it. An empty server result gives an empty list.
            IEnumerable<ReadExceptionViewModel> items =
                    Utils.RemoteObjects.Invoke<NORDABEX.UMS.Interfaces.ICompany, List<ReadExceptionModel>>(CompanyObject => CompanyObject.GetReadExceptionSuppressions(NORDABEXInit.CompanyID).ToList()).Select(stm => new ReadExceptionViewModel(stm));

            ReadExceptions = new SortableBindingList<ReadExceptionViewModel>(items.ToList());
            OnPropertyChanged(() => ReadExceptions);
        }

        #endregion

        /// <summary>
        /// Set for the length of a delete. Save checks it, so no save is sent while a delete is in
        /// progress.
        /// </summary>
        private bool IsDeleting
        {
            get;
            set;
        }

        public void DoDeleteExceptionSuppression()
        {
            // Returns at once on re-entry or when nothing is selected. The finally resets the flag
            // even when the prompt or the server call throws.
            if (IsDeleting || SelectedReadException == null) return;
            IsDeleting = true;

            try
            {
                if (System.Windows.Forms.DialogResult.Yes == MessageBox.Show(Globalization.GetMessage(ClientExceptionName.ReadingExceptionSuppression_ConfirmDelete).UMSFormat(ResourceHolder.GetString("SelectedReadException")), ResourceHolder.GetString("ReadingExceptionSuppression"), System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question))
                {
                    try
                    {
                        // ShouldBeDeleted decides between two paths: a server delete followed by a
                        // full reload, or a removal from the local list only.
                        if (SelectedReadException.ShouldBeDeleted())
                        {
                            RemoteObjects.Invoke<NORDABEX.UMS.Interfaces.ICompany>(CompanyObject =>
                            {
                                CompanyObject.DeleteExceptionSuppression(SelectedReadException.Item);
                            });
                            Refresh();
                        }
                        else
                        {
                            ReadExceptions.Remove(SelectedReadException);
                            OnPropertyChanged(() => ReadExceptions);
                        }
                    }
                    catch (FacadeException ex)
                    {
                        // Only FacadeException is handled here. Other exception types propagate to
                        // the caller after the finally clears IsDeleting.
                        MessageBox.Show(CustomMessage.Get(ex));
                    }
                }
            }
            finally
            {
                IsDeleting = false;
            }
        }

        public bool CanDoDeleteExceptionSuppression()
        {
            // Delete requires exactly Admin, while add accepts Write or any higher level.
            if (PermissionLevel == NORDABEX.UMS.FWK.UI.AccessPermission.Admin) return true;

            return false;
        }

        public void DoAddExceptionSuppression()
        {
            // The dialog's result is not inspected, so Refresh reloads the list after every close,
            // whether or not a row was added.
            using (Forms.Company.EditCompanyReadExceptionSuppression newi = new Forms.Company.EditCompanyReadExceptionSuppression())
            {
                newi.StartPosition = FormStartPosition.CenterParent;
                newi.FormMode = (int)NORDABEX.UMS.FWK.UI.FormMode.AddNew;
                newi.ShowDialog();
            }
            Refresh();
        }

        private void OnRequestSelectItem(ReadExceptionViewModel selectMe)
        {
            RequestSelectedItem?.Invoke(this, new ReadExceptionViewModelEventArgs(selectMe));
        }

        /// <summary>
        /// Set while SaveItem runs. A SaveItem call reached while another is still running, such as
        /// through the SelectedReadException setter, returns at once.
        /// </summary>
        private bool IsSaving
        {
            get;
            set;
        }

        public void SaveItem(ReadExceptionViewModel mod)
        {
            if (IsSaving) return;

            if (mod.HasChanges)
            {
                IsSaving = true;
                try
                {
                    // Validation is switched on and all properties are re-announced before IsValid
                    // is read. An invalid row stays unsaved with HasChanges still set, and the
                    // closing check then returns false for it.
                    using (mod.DeferUpdate())
                    {
                        mod.IsDataAnnotationValidationEnabled = true;
                        mod.NotifyAllPropertiesChanged();
                        if (mod.IsValid)
                        {
                            // Save clears the change flag only once the server call succeeds.
                            Save(mod);
                        }
                    }
                }
                finally
                {
                    IsSaving = false;
                }
            }
        }

        private bool CanDoAddExceptionSuppression()
        {
            if (PermissionLevel >= NORDABEX.UMS.FWK.UI.AccessPermission.Write)
                return true;
            return false;
        }

        private void DoClose()
        {
            if (!CanDoClose())
                return;

            RaiseRequestClose(true);
        }

        private bool CanDoClose()
        {
            return true;
        }

        private void Save(ReadExceptionViewModel persistMe)
        {
            // Nothing is sent for an unchanged row or while a delete is running.
            if ((persistMe.HasChanges) && (!IsDeleting))
            {                

                try
                {
                    // Only counts above 1 are sent to the server, as the add dialog requires. A
                    // lower count stays in the list unsaved, and the close check flags it.
                    if (persistMe.ConsecutiveNo > 1)
                    {
                        Utils.RemoteObjects.Invoke<NORDABEX.UMS.Interfaces.ICompany>(CompanyObject =>
                        {
                            // The ID is passed as text, the count as a 16-bit value and
                            // DataRowState.Modified cast to int, with the company and user taken
                            // from NORDABEXInit. Convert.ToInt16 throws OverflowException for a
                            // count above 32767, and the FacadeException handler below does not
                            // catch it.
                            CompanyObject.EditCompanyReadExceptionSuppression(NORDABEXInit.CompanyID, persistMe.ReadExceptionID.ToString(), Convert.ToInt16(persistMe.ConsecutiveNo), (int)DataRowState.Modified, NORDABEXInit.UserIDNo);
                        });
                        // The change flag is cleared only after the remote call returns. Refresh
                        // then rebuilds every row from the server.
                        persistMe.ResetHasChanges();
                        Refresh();
                    }
                    else
                    {
                        persistMe.IsValid.Equals(false);
                    }
                }
                catch (FacadeException FacadeEx)
                {
                    // The row keeps HasChanges when the server call fails, so the next SaveItem on
                    // it tries again.
                    System.Windows.Forms.MessageBox.Show(ResourceHolder.GetServerMessage(CustomMessage.Get(FacadeEx)));
                }
            }
        }
    }
}
