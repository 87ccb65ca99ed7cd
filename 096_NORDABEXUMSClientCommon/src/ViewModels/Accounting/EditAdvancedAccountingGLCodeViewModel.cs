/*
 * Backs a dialog that creates, edits or clones an advanced accounting GL code with its scenarios,
 * entry rules and custom fields. The constructor loads the company's active GL accounts and builds
 * the commands. The rule commands change the in-memory scenario and rule collections, and deleted
 * rules wait in a pending list. Save and OK validate on the calling thread, then start a
 * background thread that sends the pending deletions and stores the code. In add mode that is one
 * call; in edit mode the code, each changed scenario and its changed rules each get a call. Custom
 * fields follow, then the window closes or the code is reloaded.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using NORDABEX.UMS.Client.Common.Utils;
using NORDABEX.UMS.Client.Common.Windows.Accounting;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Accounting;
using NORDABEX.UMS.Client.ViewModels.Admin;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using WinForms = System.Windows.Forms;

namespace NORDABEX.UMS.Client.Common.ViewModels.Accounting
{
    /// <summary>
    /// New/Edit/Clone Advanced Accounting GLCode
    /// </summary>
    public class EditAdvancedAccountingGLCodeViewModel : FormViewModelBase
    {
        #region Private fields

        /// <summary>
        /// The code being edited. Its GLCodeID decides add mode (0) versus edit/clone mode
        /// (nonzero). Refresh replaces it with a reloaded instance after a save that keeps the
        /// window open.
        /// </summary>
        private AdvancedAccountingGLCodeViewModel _GLCode;
        /// <summary>
        /// Active GL accounts of the current company, loaded once in the constructor. The first one
        /// is the default credit and debit account for new entry rules.
        /// </summary>
        private ObservableCollection<GLAccountViewModel> _GLAccounts;
        /// <summary>
        /// Rules removed from their scenario in the dialog but not yet deleted on the server.
        /// DeleteGLEntryRulesPendingDeletion empties it at the start of each background save.
        /// </summary>
        private List<GLEntryRuleViewModel> _GLEntryRulesPendingDeletion;
        private readonly DelegateCommand<GLCodeScenarioViewModel> _AddEntryRuleCommand;
        private readonly DelegateCommand<GLEntryRuleViewModel> _DeleteEntryRuleCommand;
        private readonly DelegateCommand<GLEntryRuleViewModel> _EditConditionCommand;
        private readonly DelegateCommand _EditCustomFieldsCommand;
        private readonly DelegateCommand _SaveCommand;
        private readonly DelegateCommand _OKCommand;

        /// <summary>
        /// Written by ChangeIsProcessingTo, which the save methods call on the background save
        /// thread. IsProcessing and IsNotProcessing both read it.
        /// </summary>
        private Boolean _IsProcessing;
        /// <summary>
        /// Created for the GLCode table with the code's ID at construction. Its HasChanges and
        /// IsValid take part in every save decision, and it is saved only after the code has its
        /// ID.
        /// </summary>
        private EditCustomFieldsViewModel _EditCustomFieldsViewModel;

        #endregion Private fields

        /// <summary>
        /// Get the CFHasChanges
        /// </summary>
        public Boolean CFHasChanges
        {
            get
            {
                return _EditCustomFieldsViewModel.HasChanges;
            }
        }

        /// <summary>
        /// Get and Set the GLCode
        /// </summary>
        public AdvancedAccountingGLCodeViewModel GLCode
        {
            #region Get

            get
            {
                return _GLCode;
            }

            #endregion Get

            #region Set

            set
            {
                // Detaching from the old instance first means a discarded code no longer raises
                // GLCodeID notifications here. Both helpers skip null.
                GLCodePropertyChangedUnsubscribe();
                _GLCode = value;
                GLCodePropertyChangedSubscribe();
            }

            #endregion Set
        }

        /// <summary>
        /// Get the GL Accounts
        /// </summary>
        public ObservableCollection<GLAccountViewModel> GLAccounts
        {
            get
            {
                return _GLAccounts;
            }
        }

        /// <summary>
        /// Add Entry Rule
        /// </summary>
        public System.Windows.Input.ICommand AddEntryRuleCommand
        {
            get
            {
                return _AddEntryRuleCommand;
            }
        }

        /// <summary>
        /// Delete Entry Rule
        /// </summary>
        public System.Windows.Input.ICommand DeleteEntryRuleCommand
        {
            get
            {
                return _DeleteEntryRuleCommand;
            }
        }

        /// <summary>
        /// Edit Entry Rule
        /// </summary>
        public System.Windows.Input.ICommand EditConditionCommand
        {
            get
            {
                return _EditConditionCommand;
            }
        }

        /// <summary>
        /// Edit Custom Fields
        /// </summary>
        public System.Windows.Input.ICommand EditCustomFieldsCommand
        {
            get
            {
                return _EditCustomFieldsCommand;
            }
        }

        /// <summary>
        /// Save
        /// </summary>
        public System.Windows.Input.ICommand SaveCommand
        {
            get
            {
                return _SaveCommand;
            }
        }

        /// <summary>
        /// OK
        /// </summary>
        public System.Windows.Input.ICommand OKCommand
        {
            get
            {
                return _OKCommand;
            }
        }

        /// <summary>
        /// Get the IsEditOrCloneMode
        /// </summary>
        public Boolean IsEditOrCloneMode
        {
            get
            {
                // Derived on every read rather than stored. After AddModeSaveCore writes the
                // server-assigned ID, the same dialog reports edit mode.
                return _GLCode.GLCodeID != 0;
            }
        }

        /// <summary>
        /// Get the IsAddMode
        /// </summary>
        public Boolean IsAddMode
        {
            get
            {
                return _GLCode.GLCodeID == 0;
            }
        }

        /// <summary>
        /// Get the IsProcessing
        /// </summary>
        public Boolean IsProcessing
        {
            get
            {
                return _IsProcessing;
            }
        }

        /// <summary>
        /// Get the IsNotProcessing
        /// </summary>
        public Boolean IsNotProcessing
        {
            get
            {
                return !_IsProcessing;
            }
        }

        #region Constructors

        /// <summary>
        /// Initializes a new EditAdvancedAccountingGLCodeViewModel instance
        /// </summary>
        /// <param name="GLCode">AdvancedAccountingGLCodeViewModel</param>
        public EditAdvancedAccountingGLCodeViewModel(AdvancedAccountingGLCodeViewModel GLCode)
        {
            // Assigned to the field directly, bypassing the setter, so _GLCode_PropertyChanged is
            // not attached here. It is first attached when the GLCode setter runs, as in Refresh.
            _GLCode = GLCode;

            // Synchronous remote call on the constructing thread. The list is not reloaded while
            // the dialog is open.
            ModelCollection<GLAccount> glaccounts = RemoteObjects.Invoke<ICodeLibrary, ModelCollection<GLAccount>>
                (r => r.GetActiveGLAccounts(AccessManager.CompanyID));

            _GLAccounts = new ObservableCollection<GLAccountViewModel>
                (glaccounts.Select(o=> o.ToViewModel()));

            // Initialize command objects
            _GLEntryRulesPendingDeletion = new List<GLEntryRuleViewModel>();
            _AddEntryRuleCommand = new DelegateCommand<GLCodeScenarioViewModel>(DoAddEntryRuleCommand);
            _DeleteEntryRuleCommand = new DelegateCommand<GLEntryRuleViewModel>(DoDeleteEntryRuleCommand);
            _EditConditionCommand = new DelegateCommand<GLEntryRuleViewModel>(DoEditConditionCommand);
            _EditCustomFieldsCommand = new DelegateCommand(DoEditCustomFieldsCommand);
            // Only Save has a CanExecute predicate; the other commands are always enabled. That is
            // why their handlers check their own arguments and the account list.
            _SaveCommand = new DelegateCommand(DoSaveCommand, CanDoSaveCommand);
            _OKCommand = new DelegateCommand(DoOKCommand);
            
            // In add mode the ID passed here is 0. The real ID is supplied later, when Save is
            // called with the ID the server returned.
            _EditCustomFieldsViewModel = new EditCustomFieldsViewModel
                (CustomFieldTableType.GLCode, GLCode.GLCodeID);
        }
        #endregion Constructors

        #region Private methods

        /// <summary>
        /// Refresh
        /// </summary>
        private void Refresh()
        {
            // DeferUpdate is entered on the instance being replaced and disposed only after the
            // new instance is in place. The setter moves the property-changed subscription to the
            // new instance.
            using (GLCode.DeferUpdate())
            {
                // Reloads by the current GLCodeID, so it is only meaningful after a save has
                // assigned a nonzero ID.
                GLCode = RemoteObjects.Invoke<ICodeLibrary, AdvancedAccountingGLCode>
                    (r => r.GetAdvancedAccountingGLCode(_GLCode.GLCodeID)).ToViewModel();
                // Raised explicitly because the setter swaps subscriptions but raises no
                // notification of its own.
                OnPropertyChanged(() => GLCode);
            }
        }

        #endregion Private methods

        #region Command methods

        /// <summary>
        /// Add the Entry Rule Command
        /// </summary>
        private void DoAddEntryRuleCommand(GLCodeScenarioViewModel GLCodeScenario)
        {
            if (GLCodeScenario == null)
            {
                throw new ArgumentNullException("GLCodeScenario");
            }

            // A rule needs an account for both sides. With no active account, the user sees an
            // error and no rule is added.
            if (_GLAccounts.Count < 1)
            {
                System.Windows.MessageBox.Show(ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.GLAccountIsRequired), FormText, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
                return;
            }

            GLEntryRuleViewModel EntryRule = new GLEntryRuleViewModel();
            EntryRule.GLCodeScenario = GLCodeScenario; // must assigned first //
            // A new rule starts with the condition text "Always" and the first active account on
            // both sides, to be changed afterwards.
            EntryRule.NaturalLanguageCondition = "Always";
            EntryRule.CreditGLAccount = _GLAccounts[0];
            EntryRule.DebitGLAccount = _GLAccounts[0];

            // Nothing is sent yet. In edit mode the rule is stored when its scenario and the rule
            // report changes; in add mode it goes with the single PersistAdvancedAccountingGLCode
            // call.
            GLCodeScenario.GLEntryRules.Add(EntryRule);
        }

        /// <summary>
        /// Delete the Entry Rule Command
        /// </summary>
        private void DoDeleteEntryRuleCommand(GLEntryRuleViewModel GLEntryRule)
        {
            if (GLEntryRule == null)
            {
                throw new ArgumentNullException("GLCodeScenario");
            }

            // The rule leaves the dialog at once but is only remembered for deletion. Rules
            // without a positive GLEntryRuleID are later dropped without a server call.
            GLEntryRule.GLCodeScenario.GLEntryRules.Remove(GLEntryRule);
            _GLEntryRulesPendingDeletion.Add(GLEntryRule);
        }

        /// <summary>
        /// Edit the Condition
        /// </summary>
        private void DoEditConditionCommand(GLEntryRuleViewModel GLEntryRule)
        {
            if (GLEntryRule == null)
            {
                throw new ArgumentNullException("GLCodeScenario");
            }

            // The condition dialog is modal, so the lines after ShowDialog run only once it has
            // closed.
            using (var Window = new EditConditionWindow())
            {
                Window.DataContext = new EditConditionViewModel(GLEntryRule);
                SetWindowOwner(Window);
                Window.ShowDialog();

                // Moving the scenario onto its own index keeps the order but makes the
                // ObservableCollection raise a Move change notification. Anything bound to
                // GLCodeScenarios therefore re-reads the edited scenario.
                int CodeScenarioIndex = GLCode.GLCodeScenarios.IndexOf(GLEntryRule.GLCodeScenario);
                GLCode.GLCodeScenarios.Move(CodeScenarioIndex, CodeScenarioIndex);

                ClearWindowOwner(Window);
            }
        }

        /// <summary>
        /// Show custom fields (response to EditCustomFieldsCommand)
        /// </summary>
        private void DoEditCustomFieldsCommand()
        {
            // Also used as the response whenever custom fields are invalid, so the user is taken
            // to the fields that need fixing.
            CustomFieldsUtils.ShowEditCustomFieldsDialog(_EditCustomFieldsViewModel, GetOwnerHandle());
        }

        /// <summary>
        /// Save and close the window when no change or OK Command
        /// </summary>
        private void DoOKCommand()
        {
            // With nothing changed, OK just closes. Otherwise it saves with CloseWhenFinished set,
            // and the background save closes the window only if no exception occurs.
            if (_GLCode.HasChanges || CFHasChanges)
            {
                if (IsEditOrCloneMode)
                {
                    EditModeSave(true);
                }
                else
                {
                    AddModeSave(true);
                }
            }
            else
            {
                OwnerWindow.Close();
            }
        }

        /// <summary>
        /// Save the GLCode
        /// </summary>
        private void DoSaveCommand()
        {
            // Invalid custom fields open their dialog instead of saving. EditModeSave and
            // AddModeSave check validity again.
            if (!_EditCustomFieldsViewModel.IsValid)
            {
                DoEditCustomFieldsCommand();
            }
            else
            {
                if (IsEditOrCloneMode)
                {
                    EditModeSave(false);
                }
                else
                {
                    AddModeSave(false);
                }
            }
        }
        #endregion Command methods

        #region Save methods

        /// <summary>
        /// Called when you save the GLLook 
        /// </summary>
        private void EditModeSave(Boolean CloseWhenFinished)
        {
            // Setting IsValidating to false before true makes the switch to true happen even when
            // it was already true. IsValid is read right after.
            _GLCode.IsValidating = false;
            _GLCode.IsValidating = true;

            _EditCustomFieldsViewModel.IsValidating = false;
            _EditCustomFieldsViewModel.IsValidating = true;
            if (!_EditCustomFieldsViewModel.IsValid)
            {
                DoEditCustomFieldsCommand();
            }
            else if (_GLCode.IsValid)
            {
                if (_GLCode.HasChanges ||
                    CFHasChanges)
                {
                    // The remote work runs on a new thread, so this method returns at once. Any
                    // error is reported by EditModeSaveCore.
                    new System.Threading.Thread
                        (() => EditModeSaveCore(CloseWhenFinished)) { Name = "AdvancedAccountingGLCodeSave" }.Start();
                }
            }
        }

        /// <summary>
        /// Sends one delete per pending rule that has a server ID. If a delete throws, Clear is not
        /// reached and the list keeps all its entries. After a full pass, a later save sends
        /// nothing again.
        /// </summary>
        public void DeleteGLEntryRulesPendingDeletion()
        {
            foreach (GLEntryRuleViewModel EntryRule in _GLEntryRulesPendingDeletion)
            {
                if (EntryRule.GLEntryRuleID > 0)
                {
                    RemoteObjects.Invoke<ICodeLibrary>
                        (r => r.DeleteGLEntryRule(EntryRule.ToModel(false)));
                }
            }
            _GLEntryRulesPendingDeletion.Clear();
        }

        /// <summary>
        /// Runs on the save thread. Order: processing flag on, pending deletes, the code (converted
        /// with ToStandardGLCode), each changed scenario with the rules inside it, and finally
        /// custom fields.
        /// </summary>
        public void EditModeSaveCore(Boolean CloseWhenFinished)
        {
            try
            {
                ChangeIsProcessingTo(true);
                DeleteGLEntryRulesPendingDeletion();
                // Taken after the deletes, so the one-second minimum below counts only the storing
                // of the code, scenarios and rules.
                DateTime StartTime = DateTime.Now;

                // When neither the code nor its custom fields report changes, nothing more runs:
                // no close and no Refresh.
                if (_GLCode.HasChanges || CFHasChanges)
                {
                    using (_GLCode.DeferUpdate())
                    {
                        _GLCode.IsValidating = true;
                        if (_GLCode.IsValid)
                        {
                            _GLCode.GLCodeID = RemoteObjects.Invoke<ICodeLibrary, Int32>
                                (r => r.EditGLCode3(_GLCode.ToModel().ToStandardGLCode(), AccessManager.UserIDNo));

                            // Rules are visited only inside scenarios whose HasChanges is true. An
                            // edited rule is therefore sent only when its scenario is marked
                            // changed too.
                            foreach (GLCodeScenarioViewModel CodeScenario in _GLCode.GLCodeScenarios)
                            {
                                using (CodeScenario.DeferUpdate())
                                {
                                    if (CodeScenario.HasChanges)
                                    {
                                        // The ID returned by the server is stored on the scenario.
                                        // Its HasChanges is reset before its rules are sent.
                                        CodeScenario.GLCodeScenarioID = RemoteObjects.Invoke<ICodeLibrary, Int32>
                                            (r => r.EditGLCodeScenario(CodeScenario.ToModel(), AccessManager.UserIDNo));
                                        CodeScenario.ResetHasChanges();

                                        foreach (GLEntryRuleViewModel EntryRule in CodeScenario.GLEntryRules)
                                        {
                                            using (EntryRule.DeferUpdate())
                                            {
                                                if (EntryRule.HasChanges)
                                                {
                                                    // The returned ID replaces GLEntryRuleID. A rule
                                                    // added in this save then has a positive ID, so
                                                    // deleting it later reaches the server.
                                                    EntryRule.GLEntryRuleID = RemoteObjects.Invoke<ICodeLibrary, Int32>
                                                        (r => r.EditGLEntryRule(EntryRule.ToModel(), AccessManager.UserIDNo));
                                                    EntryRule.ResetHasChanges();
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            // Uses the ID the server returned for the code, which matters for a
                            // clone or a code that had ID 0 in its custom-field view model.
                            _EditCustomFieldsViewModel.Save(CustomFieldTableType.GLCode, _GLCode.GLCodeID);
                            _GLCode.IsValidating = false;
                            _GLCode.ResetHasChanges();

                            // We need to simulate the normal processing time for spinner message to appear for few secs
                            SimulateProcessTimeIfNeeded(StartTime, MinimumProcessSeconds: 1);
                            // Also done in finally; this call only makes the flag drop before the
                            // close or reload below.
                            ChangeIsProcessingTo(false);
                        }
                    }

                    // Closing is routed through InvokeExpression, while Refresh runs directly on
                    // the save thread.
                    if (CloseWhenFinished)
                    {
                        InvokeExpression(() => OwnerWindow.Close());
                    }
                    else
                    {
                        Refresh();
                    }
                }
            }
            catch (Exception Ex)
            {
                // Any failure in the deletes or remote calls ends here, and the window stays open.
                // HasChanges flags already reset on stored scenarios and rules stay reset.
                System.Windows.MessageBox.Show(ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.GLCodeWasNotAdded) + " : " + Ex.Message, FormText, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
            }
            finally
            {
                // Runs on every path, so IsProcessing is false after each attempt.
                ChangeIsProcessingTo(false);
            }
        }

        /// <summary>
        /// Called when you save the GLLook 
        /// </summary>
        private void AddModeSave(Boolean CloseWhenFinished)
        {
            // Only the code is revalidated here, not the custom fields. The save also requires
            // _GLCode.HasChanges, so in add mode changes that exist only in custom fields do not
            // start a save.
            _GLCode.IsValidating = false;
            _GLCode.IsValidating = true;
            if (!_EditCustomFieldsViewModel.IsValid)
            {
                DoEditCustomFieldsCommand();
            }
            else if (_GLCode.IsValid && _GLCode.HasChanges)
            {
                new System.Threading.Thread
                    (() => AddModeSaveCore(CloseWhenFinished)) { Name = "AdvancedAccountingGLCodeSave" }.Start();
            }
        }

        /// <summary>
        /// Called when you save the GLLook in Add mode
        /// </summary>
        /// <param name="CloseWhenFinished">Boolean</param>
        private void AddModeSaveCore(Boolean CloseWhenFinished)
        {
            try
            {
                ChangeIsProcessingTo(true);
                DeleteGLEntryRulesPendingDeletion();
                // Company comes from the logged-in session and is set just before sending, not at
                // construction.
                _GLCode.CompanyID = AccessManager.CompanyID;
                _GLCode.RowVersion = new Byte[8]; // Must be an array with 8 zeros.

                using (_GLCode.DeferUpdate())
                {
                    // Add mode stores the whole code in one remote call. The returned ID turns
                    // IsAddMode false; when subscribed, _GLCode_PropertyChanged then re-announces
                    // the mode and title.
                    _GLCode.GLCodeID = RemoteObjects.Invoke<ICodeLibrary, Int32>
                                    (r => r.PersistAdvancedAccountingGLCode
                                    (_GLCode.ToModel(), AccessManager.UserIDNo));

                    // Custom fields need this new ID, since their view model was created with 0.
                    _EditCustomFieldsViewModel.Save(CustomFieldTableType.GLCode, _GLCode.GLCodeID);
                }
                if (CloseWhenFinished)
                {
                    InvokeExpression(() => OwnerWindow.Close());
                }
                else
                {
                    // After Refresh, the dialog continues in edit mode with the reloaded code, and
                    // later saves take the edit path.
                    Refresh();
                }
            }
            catch (Exception Ex)
            {
                System.Windows.MessageBox.Show(ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.GLCodeWasNotAdded) + " : " + Ex.Message, FormText, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
            }
            finally
            {
                ChangeIsProcessingTo(false);
            }
        }
        #endregion Save methods

        #region Helper methods

        /// <summary>
        /// Can the Save Command execute?
        /// </summary>
        /// <returns></returns>
        private Boolean CanDoSaveCommand()
        {
            // Both branches return the same expression. Save is enabled exactly when the code or
            // its custom fields report changes, whatever the mode.
            if (IsAddMode)
            {
                return _GLCode.HasChanges || CFHasChanges;
            }
            else
            {
                // No matter how deep a change is made to the list of Entry Rules, the 
                // Has Changes property of the parent Code scenario is always changed.
                return _GLCode.HasChanges || CFHasChanges;
            }
        }
        #endregion helper methods

        #region PropertyChanged Event methods

        /// <summary>
        /// PropertyChanged Event methods
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">PropertyChangedEventArgs</param>
        private void _GLCode_PropertyChanged(Object sender, PropertyChangedEventArgs e)
        {
            // A GLCodeID change switches between add and edit modes, so the mode flags and the
            // title are re-announced.
            if (e.PropertyName == "GLCodeID")
            {
                OnPropertyChanged(() => IsAddMode);
                OnPropertyChanged(() => IsEditOrCloneMode);
                OnPropertyChanged(() => FormText);
            }
        }

        #endregion PropertyChanged Event methods

        #region Change property methods
        /// <summary>
        /// Change Is Processing property to true or false
        /// </summary>
        /// <param name="IsProcessing">Boolean</param>

        private void ChangeIsProcessingTo(Boolean IsProcessing)
        {
            // Notifications are raised on the calling thread, which is the background save thread
            // during saves.
            _IsProcessing = IsProcessing;
            //Update the Is processing and Currently Processing controls with the new values
            OnPropertyChanged(() => this.IsProcessing);
            OnPropertyChanged(() => IsNotProcessing);
        }
        #endregion Change property methods

        #region Simulate Process time method

        /// <summary>
        /// Simulates process time if needed
        /// </summary>
        /// <param name="StartTime">DateTime</param>
        /// <param name="MinimumProcessSeconds">Double</param>
        private void SimulateProcessTimeIfNeeded(DateTime StartTime, Double MinimumProcessSeconds)
        {
            // Example: a save started at 10:00:00.300 with a one-second minimum sleeps in 100 ms
            // steps until about 10:00:01.300. If a second has already passed, it returns at once.
            DateTime MinimumEndTime = StartTime.AddSeconds(MinimumProcessSeconds);
            while (DateTime.Now < MinimumEndTime)
            {
                System.Threading.Thread.Sleep(100);
            }
        }
        #endregion Simulate Process time method

        #region Property Changed and Unsubscribe methods

        /// <summary>
        /// GLCode Property Changed Subscribe method
        /// </summary>
        private void GLCodePropertyChangedSubscribe()
        {
            if (_GLCode != null)
            {
                // Removing before adding keeps a single handler even when the same instance is
                // subscribed twice.
                _GLCode.PropertyChanged -= _GLCode_PropertyChanged;
                _GLCode.PropertyChanged += _GLCode_PropertyChanged;
            }
        }

        /// <summary>
        /// GLCode Property Changed Unsubscribe method
        /// </summary>
        private void GLCodePropertyChangedUnsubscribe()
        {
            if (_GLCode != null)
            {
                _GLCode.PropertyChanged -= _GLCode_PropertyChanged;
            }
        }
        #endregion Property Changed and Unsubscribe methods

        #region Override methods

        /// <summary>
        /// Gets the form text
        /// </summary>
        /// <returns>String</returns>
        protected override String GetFormText()
        {
            // The title is chosen by mode at call time. _GLCode_PropertyChanged re-announces
            // FormText when the ID changes.
            if (IsAddMode)
            {
                return AccessManager.GetFormText("EditGLCodeDetails", FormMode.Add);
            }
            else
            {
                return AccessManager.GetFormText("EditGLCodeDetails", FormMode.Edit);
            }
        }
        #endregion Override methods
    }
}
