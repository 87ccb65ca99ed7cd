/*
 * Backs the dialog for creating or editing a single deferred charge. The constructor loads the
 * signup, trigger, calculation and GL code lists from the remote code library, fills one
 * filter-conditions view model per list, and preselects the entries that match the charge by ID.
 * The move commands reorder the charge's service associations and keep each item's ApplyOrder in
 * step with its position. OK validates the charge and then saves it on a background thread, and
 * closing the form by the user is blocked or confirmed depending on the IsSaving flag and on
 * unsaved changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Input;
using NORDABEX.UMS.Client.Common.ViewModels.Common.FilterConditions;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Company;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.Client.Common.ViewModels.Company
{
    public class EditDeferredChargeViewModel : FormViewModelBase
    {
        #region Private Fields

        private DelegateCommand _OkCommand;
        private DelegateCommand _MoveUpCommand;
        private DelegateCommand _MoveDownCommand;
        private DeferredChargeViewModel _DeferredCharge;
        /// <summary>
        /// Index into DeferredCharge.ServiceAssociations, used by the move commands; -1 or any
        /// other negative value means no row is selected, which disables both moves.
        /// </summary>
        private int _SelectedIndex;
        /// <summary>
        /// Compared by ordering: NoAccess and below are refused in the constructor, and CanEdit
        /// requires EnterNew for new charges and Edit for existing ones.
        /// </summary>
        private AccessPermission _PermissionLevel;
        /// <summary>
        /// Read by DoOk to stop a second save from starting and by OnFormClosed to keep the form
        /// open while a save thread is still running.
        /// </summary>
        private bool _IsSaving;

        #endregion

        #region Public Properties

        public DeferredChargeViewModel DeferredCharge
        {
            get { return _DeferredCharge; }
            set { _DeferredCharge = value; }
        }

        public int SelectedIndex
        {
            get { return _SelectedIndex; }
            set
            {
                _SelectedIndex = value;
                OnPropertyChanged(() => SelectedIndex);
            }
        }

        public bool CanEdit
        {
            get
            {
                // A charge counts as new when its DeferredChargeID is below 1, so an ID of 0
                // checks EnterNew rather than Edit.
                if (IsNewDeferredCharge())
                {
                    return _PermissionLevel >= AccessPermission.EnterNew;
                }else
                {
                    return _PermissionLevel >= AccessPermission.Edit;
                }
            }
        }

        public bool IsSaving
        {
            get { return _IsSaving; }
            set
            {
                // Both properties are notified so that bindings to either the flag or its inverse
                // update together.
                _IsSaving = value;
                OnPropertyChanged(() => IsSaving);
                OnPropertyChanged(() => IsNotSaving);
            }
        }

        public bool IsNotSaving { get { return !_IsSaving; } }

        /// <summary>
        /// View model to support the signup type filter conditions control
        /// </summary>
        public ObservableCollectionFilterConditionsViewModel<DeferredChargeSignupType> SignupTypes { get; set; }

        /// <summary>
        /// View model to support the trigger type filter conditions control
        /// </summary>
        public ObservableCollectionFilterConditionsViewModel<DeferredChargeTriggerType> TriggerTypes { get; set; }

        /// <summary>
        /// View model to support the calculation type filter conditions control
        /// </summary>
        public ObservableCollectionFilterConditionsViewModel<DeferredChargeCalculationType> CalculationTypes { get; set; }

        /// <summary>
        /// View model to support the GL code filter conditions control
        /// </summary>
        public ObservableCollectionFilterConditionsViewModel<GLCode> GLCodes { get; set; }

        public ICommand OkCommand
        {
            get { return _OkCommand; }
        }

        public ICommand MoveUpCommand
        {
            get { return _MoveUpCommand; }
        }

        public ICommand MoveDownCommand
        {
            get { return _MoveDownCommand; }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Main constructor
        /// </summary>
        /// <param name="deferredCharge">The deferred charge that is to be edited</param>
        /// <param name="permissionLevel">The user's access level for this form</param>
        public EditDeferredChargeViewModel(DeferredChargeViewModel deferredCharge, AccessPermission permissionLevel)
        {
            _DeferredCharge = deferredCharge;
            // A level at or below NoAccess shows the restricted message and requests a close
            // without a result; the rest of the constructor still runs.
            if (permissionLevel <= AccessPermission.NoAccess)
            {
                System.Windows.MessageBox.Show(ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.CompanyFormRestricted), FormText, MessageBoxButton.OK, MessageBoxImage.Error);
                this.RaiseRequestClose(false);
            }

            _PermissionLevel = permissionLevel;
            _OkCommand = new DelegateCommand(DoOk, CanDoOk);
            _MoveUpCommand = new DelegateCommand(DoMoveUp, CanDoMoveUp);
            _MoveDownCommand = new DelegateCommand(DoMoveDown, CanDoMoveDown);

            List<DeferredChargeSignupType> signupTypes =
                RemoteObjects.Invoke<ICodeLibrary, List<DeferredChargeSignupType>>(
                    r => r.ListDeferredChargeSignupTypes().ToList());
            List<DeferredChargeTriggerType> triggerTypes =
                RemoteObjects.Invoke<ICodeLibrary, List<DeferredChargeTriggerType>>(
                    r => r.ListDeferredChargeTriggerTypes().ToList());
            List<DeferredChargeCalculationType> calculationTypes =
                RemoteObjects.Invoke<ICodeLibrary, List<DeferredChargeCalculationType>>(
                    r => r.ListDeferredChargeCalculationTypes().ToList());
            // The blank GL code with ID 0 is placed first, so the list offers an empty choice, and
            // a charge whose GL code has ID 0 selects it.
            List<GLCode> glCodes = new List<GLCode>();
            // Add a 'blank' GL Code
            glCodes.Add(new GLCode { GLCodeID = 0 });
            glCodes.AddRange(RemoteObjects.Invoke<ICodeLibrary, List<GLCode>>(
                r => r.ListCompanyGLCodes(AccessManager.CompanyID).ToList()));

            _DeferredCharge = deferredCharge;

            TriggerTypes = new ObservableCollectionFilterConditionsViewModel<DeferredChargeTriggerType>();
            foreach (DeferredChargeTriggerType i in triggerTypes)
            {
                TriggerTypes.AllItems.Add(i);
            }
            // The lists come from fresh remote calls, so the preselection matches on ID, not on
            // the instance; when no ID matches, FirstOrDefault sets SelectedItem to null.
            if (triggerTypes.Any() && deferredCharge != null && deferredCharge.DeferredChargeTriggerType != null)
            {
                TriggerTypes.SelectedItem = triggerTypes.FirstOrDefault(t => t.DeferredChargeTriggerTypeID == deferredCharge.DeferredChargeTriggerType.DeferredChargeTriggerTypeID);
            }

            SignupTypes = new ObservableCollectionFilterConditionsViewModel<DeferredChargeSignupType>();
            foreach (DeferredChargeSignupType i in signupTypes)
            {
                SignupTypes.AllItems.Add(i);
            }
            if (signupTypes.Any() && deferredCharge != null && deferredCharge.DeferredChargeSignupType != null)
            {
                SignupTypes.SelectedItem = signupTypes.FirstOrDefault(t => t.DeferredChargeSignupTypeID == deferredCharge.DeferredChargeSignupType.DeferredChargeSignupTypeID);
            }

            CalculationTypes = new ObservableCollectionFilterConditionsViewModel<DeferredChargeCalculationType>();
            foreach (DeferredChargeCalculationType i in calculationTypes)
            {
                CalculationTypes.AllItems.Add(i);
            }
            if (calculationTypes.Any() && deferredCharge != null && deferredCharge.DeferredChargeCalculationType != null)
            {
                CalculationTypes.SelectedItem = calculationTypes.FirstOrDefault(c => c.DeferredChargeCalculationTypeID == deferredCharge.DeferredChargeCalculationType.DeferredChargeCalculationTypeID);
            }

            GLCodes = new ObservableCollectionFilterConditionsViewModel<GLCode>();
            foreach (GLCode i in glCodes)
            {
                GLCodes.AllItems.Add(i);
            }
            if (glCodes.Any() && deferredCharge != null && deferredCharge.GLCode != null)
            {
                GLCodes.SelectedItem = glCodes.FirstOrDefault(g => g.GLCodeID == deferredCharge.GLCode.GLCodeID);
            }
        }

        private void DoOk()
        {
            // IsValidating is switched on inside the DeferUpdate scope before CanDoOk reads
            // IsValid, so the check is made with validation enabled.
            using (DeferredCharge.DeferUpdate())
            {
                DeferredCharge.IsValidating = true;
            }
            // The _IsSaving guard stops a second save thread from starting if OK is triggered
            // again while a save is still running.
            if (!_IsSaving && CanDoOk())
            {
                Save(true);
            }
        }

        private bool CanDoOk()
        {
            return DeferredCharge.IsValid;
        }

        private void DoMoveUp()
        {
            Swap(SelectedIndex, (SelectedIndex - 1));
        }

        private bool CanDoMoveUp()
        {
            // Also false for -1, so Move Up is disabled when no row is selected.
            return (SelectedIndex > 0);
        }

        private void DoMoveDown()
        {
            Swap(SelectedIndex, (SelectedIndex + 1));
        }

        private bool CanDoMoveDown()
        {
            // With three associations, index 2 is the last row and returns false; a negative index
            // also returns false.
            return ((DeferredCharge != null &&
                     DeferredCharge.ServiceAssociations != null &&
                     SelectedIndex < (DeferredCharge.ServiceAssociations.Count - 1)) &&
                     SelectedIndex >= 0);
        }

        /// <summary>
        /// Determines if this is a new deferredCharge
        /// </summary>
        /// <returns>True if new, false if existing</returns>
        private bool IsNewDeferredCharge()
        {
            return (_DeferredCharge.DeferredChargeID < 1);
        }

        /// <summary>
        /// Callers only pass adjacent indexes, so moving the item is the same as exchanging it with
        /// its neighbour. Trace for moving down from 0 with [X(ApplyOrder 1), Y(ApplyOrder 2)]:
        /// removing and inserting gives [Y, X], and swapping the orders gives [Y(1), X(2)], so
        /// ApplyOrder keeps rising with position.
        /// </summary>
        private void Swap(int indexA, int indexB)
        {
            //  Gets the item at the current/given index
            DeferredChargeServiceAssociation temp = DeferredCharge.ServiceAssociations[indexA];
            //  Remove that item from the collection
            DeferredCharge.ServiceAssociations.RemoveAt(indexA);
            //  Insert that item at the new location
            DeferredCharge.ServiceAssociations.Insert(indexB, temp);
            //  Select the item at it's new position so that controls stay focused where the user expects it to be
            SelectedIndex = indexB;
            // Swap the apply order of the two moved items
            int tempOrder = DeferredCharge.ServiceAssociations[indexA].ApplyOrder;
            DeferredCharge.ServiceAssociations[indexA].ApplyOrder = DeferredCharge.ServiceAssociations[indexB].ApplyOrder;
            DeferredCharge.ServiceAssociations[indexB].ApplyOrder = tempOrder;

            // Raised after the order swap so the bound list is refreshed once the positions and
            // the orders both agree.
            OnPropertyChanged(() => DeferredCharge.ServiceAssociations);
        }

        protected override string GetFormText()
        {
            // Picks the form title for new entry or for edit mode; this uses IsNew, while CanEdit
            // uses IsNewDeferredCharge.
            if (this._DeferredCharge.IsNew)
            {
                return AccessManager.GetFormText("EditDeferredCharge", FormMode.NewEntry);
            }
            else
            {
                return AccessManager.GetFormText("EditDeferredCharge", FormMode.EditEntry);
            }
        }

        private void Save(bool closeOnFinish)
        {
            // Saving runs on its own thread so the dialog stays responsive. IsSaving is set from
            // the calling thread before the save starts, and errors reach the UI through InvokeExpression.
            IsSaving = true;
            // SaveCore runs on a new thread, so any UI work it does, such as error messages, must
            // go through InvokeExpression.
            Thread saveThread = new Thread(() => SaveCore(closeOnFinish))
            {
                Name = "SetupDeferredChargeViewModel.saveThread"
            };
            saveThread.Start();
        }

        private void SaveCore(bool closeOnFinish)
        {
            try
            {
                // When there are no changes, the remote save is skipped, but a closeOnFinish
                // request still closes the form.
                if (_DeferredCharge.HasChanges)
                {
                    IsSaving = true;

                    DateTime begin = DateTime.Now;

                    // The server returns the saved charge, and DeferredCharge is replaced with a
                    // new view model that wraps this returned model.
                    DeferredCharge deferredCharge = RemoteObjects.Invoke<ICodeLibrary, DeferredCharge>(r => r.SaveDeferredCharge(_DeferredCharge.Model, AccessManager.UserIDNo));

                    DeferredCharge = new DeferredChargeViewModel(deferredCharge);

                    // Keeps the saving state visible for at least 0.7 seconds: a save that takes
                    // 0.2 seconds then waits in steps of 100 ms until about 0.7 to 0.8 seconds
                    // have passed.
                    SimulateProcessTimeIfNeeded(begin, 0.7);
                }

                if (closeOnFinish)
                {
                    IsSaving = false;
                    // Must do this last step in order for the form to close
                    RaiseRequestClose(true);
                }
            }
            catch (FacadeException ex)
            {
                // A unique-key violation on the charge code is reported as "already exists", and
                // any other facade failure as the general not-saved message.
                if (ex.InnerException.Message.Contains("Violation of UNIQUE KEY constraint 'UQ_tblDeferredCharge_DeferredChargeCode_Code'"))
                {
                    ShowError(ControlEnumerations.ClientExceptionName.DeferredChargeAlreadyExists);
                }
                else
                {
                    ShowError();
                }
            }
            catch (Exception)
            {
                ShowError();
            }
            finally
            {
                // The flag is cleared on success and on failure, so after an error the dialog
                // stays open and the user can try again.
                IsSaving = false;
            }
        }

        private void SimulateProcessTimeIfNeeded(DateTime StartTime, double MinimumProcessSeconds)
        {
            DateTime delay = StartTime.AddSeconds(MinimumProcessSeconds);
            // Polls the clock every 100 ms instead of making one sleep call, so the wait can
            // overshoot by up to one step; a start time already past the minimum returns at once.
            while (DateTime.Now < delay)
            {
                Thread.Sleep(100);
            }
        }

        private void ShowError()
        {
            ShowError(ControlEnumerations.ClientExceptionName.EntryNotSaved);
        }

        private void ShowError(ControlEnumerations.ClientExceptionName messageName)
        {
            // Runs on the save thread, so the message box is shown through InvokeExpression with
            // the owner window as its parent.
            InvokeExpression(() => System.Windows.MessageBox.Show(OwnerWindow, ResourceHolder.GetMessage(messageName), FormText, MessageBoxButton.OK, MessageBoxImage.Error));
        }

        protected override void OnFormClosed(object sender, FormClosingEventArgs e)
        {
            // Only a close by the user is examined; closes for other reasons, and the
            // RaiseRequestClose after a save, go ahead without a prompt.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                // Closing is refused while a save thread is running, so the form cannot go away
                // before SaveCore finishes.
                if (_IsSaving)
                {
                    e.Cancel = true;
                    return;
                }

                if (_DeferredCharge.HasChanges)
                {
                    switch (System.Windows.Forms.MessageBox.Show(OwnerForm, ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.PromptForSaveOnExit), FormText,
                                                  MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning))
                    {
                        // Cancel keeps the form open. No has no case and falls through, so the
                        // form closes and the changes are discarded.
                        case (DialogResult.Cancel):
                            e.Cancel = true;
                            return;
                        case (DialogResult.Yes):
                            // Yes keeps the form open and starts a save through DoOk; the form
                            // then closes only if that save succeeds, and if validation fails it
                            // stays open.
                            e.Cancel = true;
                            DoOk();
                            break;
                    }
                }
            }
        }
        #endregion
    }
}
