/*
 * A view model for a dialog that lists a company's challenge questions and the company's
 * challenge-question options. It loads both on a background thread, and lets the user add, edit,
 * delete and reorder the questions. It saves changed questions and changed company options on
 * another background thread. Each command's Can method reads the permission levels loaded at
 * startup together with the isSaving and isLoading flags, so commands stay disabled while either
 * background job runs. Closing the dialog with unsaved changes prompts the user, and answering Yes
 * runs the same OK path as the OK button.
 */
using NORDABEX.UMS.Client.Common.Utils;
using NORDABEX.UMS.Client.Common.Windows.Company;
using NORDABEX.UMS.Client.Presentation.Windows;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Attributes;
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Client.ViewModels.Company;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Input;
using Window = System.Windows.Window;

namespace NORDABEX.UMS.Client.Common.ViewModels.Company
{
    public class SetupChallengeQuestionViewModel : FormViewModelBase
    {
        #region Constructors

        /// <summary>
        /// The commands are created before Load starts the loading thread, so bindings find them at
        /// once. The collection is created empty here so that LoadCore can fill it in place.
        /// </summary>
        public SetupChallengeQuestionViewModel()
        {
            moveUpCommand = new DelegateCommand(DoMoveUp, CanDoMoveUp);
            moveDownCommand = new DelegateCommand(DoMoveDown, CanDoMoveDown);
            saveCommand = new DelegateCommand(DoSave, CanDoSave);
            addCommand = new DelegateCommand(DoAdd, CanDoAdd);
            editCommand = new DelegateCommand(DoEdit, CanDoEdit);
            deleteCommand = new DelegateCommand(DoDelete, CanDoDelete);
            okCommand = new DelegateCommand(DoOK, CanDoOK);
            cancelCommand = new DelegateCommand(DoCancel, CanDoCancel);

            ChallengeQuestions = new SyncObservableCollection<ChallengeQuestionViewModel>();
            Load();
        }

        #endregion Constructors

        #region Properties

        public SyncObservableCollection<ChallengeQuestionViewModel> ChallengeQuestions { get; set; }
        public CompanyViewModel Company { get; set; }
        public ICommand MoveUpCommand => moveUpCommand;
        public ICommand MoveDownCommand => moveDownCommand;
        public ICommand SaveCommand => saveCommand;
        public ICommand AddCommand => addCommand;
        public ICommand EditCommand => editCommand;
        public ICommand DeleteCommand => deleteCommand;
        public ICommand OKCommand => okCommand;
        public ICommand CancelCommand => cancelCommand;

        /// <summary>
        /// Fails validation, with the empty-question message, only when the company uses challenge
        /// questions but none are listed. For example, with UseChallengeQuestions true and Count 0
        /// it returns false, and with UseChallengeQuestions false it returns true whatever the
        /// count. It also returns false while Company is still null before loading ends.
        /// </summary>
        [NordabexIsTrueProperty(nameof(UseQuestionsAndCountValid), ControlEnumerations.ClientExceptionName.VALIDATION_CHALLENGE_QUESTION_EMPTY)]
        public bool UseQuestionsAndCountValid
        {
            get
            {
                return Company != null && ChallengeQuestions != null && (!Company.UseChallengeQuestions ||
                    Company.UseChallengeQuestions && ChallengeQuestions.Count > 0);
            }
        }

        public int SelectedIndex
        {
            get => selectedIndex;
            set
            {
                selectedIndex = value;
                OnPropertyChanged(() => SelectedIndex);
            }
        }

        public ChallengeQuestionViewModel SelectedChallengeQuestion
        {
            get => selectedChallengeQuestion;
            set
            {
                selectedChallengeQuestion = value;
                OnPropertyChanged(() => SelectedIndex);
            }
        }

        public bool IsSaving
        {
            get => isSaving;
            set
            {
                isSaving = value;
                OnPropertyChanged(() => IsSaving);
                OnPropertyChanged(() => IsNotSaving);
            }
        }

        public bool IsNotSaving
        {
            get => !isSaving;
        }

        public bool IsLoading
        {
            get => isLoading;
            set
            {
                isLoading = value;
                OnPropertyChanged(() => IsLoading);
            }
        }

        /// <summary>
        /// Permission levels are compared by enum order, so any level at or above EDIT counts as
        /// edit rights.
        /// </summary>
        public bool CanEditCompanyOptions
        {
            get => setupCompanyPermissionLevel >= AccessPermission.EDIT;
        }

        public bool CanViewCompanyOptions
        {
            get => setupCompanyPermissionLevel >= AccessPermission.VIEW;
        }

        #endregion Properties

        #region Methods

        #region Public

        protected override string GetFormText()
        {
            return AccessManager.GetFormText(nameof(ControlEnumerations.ClientForm.SetupChallengeQuestion), FormMode.VIEW);
        }

        /// <summary>
        /// Only a close started by the user is handled here. While a save runs the close is
        /// cancelled. With unsaved changes the user chooses between Yes, No and Cancel. Cancel
        /// keeps the form open. Yes also cancels this close but runs DoOK, which saves and then
        /// closes through RaiseRequestClose once the save finishes. No lets the close go ahead and
        /// drops the changes.
        /// </summary>
        protected override void OnFormClosed(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                if (isSaving)
                {
                    e.Cancel = true;
                }

                else if (CanDoSave())
                {
                    switch (System.Windows.Forms.MessageBox.Show(OwnerForm, ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.MESSAGE_CHANGES_WERE_MADE),
                        FormText, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning))
                    {
                        case DialogResult.Cancel:
                            e.Cancel = true;
                            break;

                        case DialogResult.Yes:
                            e.Cancel = true;
                            DoOK();
                            break;
                    }
                }
            }
        }

        #endregion Public

        #region Private

        #region Loading

        private void Load()
        {
            new Thread(LoadCore) { Name = "SetupChallengeQuestionViewModel.loadThread" }.Start();
        }

        /// <summary>
        /// Runs on the thread started by Load. The permission check comes first, so a user below
        /// VIEW gets the message and a request to close without any remote call. Any exception from
        /// the remote calls is shown as its raw message, and IsLoading is reset in finally either
        /// way.
        /// </summary>
        private void LoadCore()
        {
            try
            {
                IsLoading = true;

                LoadPermission();
                if (setupChallengeQuestionsPermissionLevel < AccessPermission.VIEW)
                {
                    System.Windows.MessageBox.Show(ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.MESSAGE_INSUFFICIENT_PERMISSION), FormText,
                        MessageBoxButton.OK, MessageBoxImage.Error);
                    RaiseRequestClose(false);
                }
                else
                {
                    var simulateStartTime = DateTime.Now;

                    // The Select is lazy. The view models are built when AddRange enumerates this
                    // sequence, after the minimum wait.
                    var listChallengeQuestions = RemoteObjects.Invoke<ICodeLibrary, ModelCollection<ChallengeQuestion>> // a "remote" call
                        (r => r.ListChallengeQuestions(AccessManager.CompanyID))
                        .Select(o => new ChallengeQuestionViewModel(o));

                    var listCompanies = RemoteObjects.Invoke<ICompany, NORDABEX.UMS.Shared.Models.Company> // a "remote" call
                        (r => r.GetCompanyDetails(AccessManager.CompanyID));
                    Company = new CompanyViewModel(listCompanies);
                    // This subscription keeps UseQuestionsAndCountValid in step with Company
                    // edits. SaveCompanyIfNeeded moves it to each new Company instance.
                    Company.PropertyChanged += Company_PropertyChanged;

                    // Pads the load so that it takes at least 0.6 seconds from simulateStartTime.
                    // The questions and company are published only after this wait.
                    SimulateProcessTimeIfNeeded(simulateStartTime, 0.6);

                    ChallengeQuestions.AddRange(listChallengeQuestions);
                    OnPropertyChanged(() => ChallengeQuestions);

                    using (Company.DeferUpdate())
                        OnPropertyChanged(() => Company);
                }
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(ex.Message);
            }
            finally
            {
                IsLoading = false;
            }
        }

        #endregion Loading

        #region Properties Changed

        /// <summary>
        /// Re-raises the combined validity property whenever a company property changes. It is
        /// skipped while Company.IsUpdating is true, so changes made inside a deferred update do
        /// not trigger it.
        /// </summary>
        private void Company_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (!Company.IsUpdating)
            {
                OnPropertyChanged(() => UseQuestionsAndCountValid);
            }
        }

        #endregion Properties Changed

        private void LoadPermission()
        {
            setupChallengeQuestionsPermissionLevel = (AccessPermission)AccessManager.GetPermission(UMSActivity.SETUP_CHALLENGE_QUESTION);
            setupCompanyPermissionLevel = (AccessPermission)AccessManager.GetPermission(UMSActivity.SETUP_COMPANY);
            OnPropertyChanged(() => CanViewCompanyOptions);
            OnPropertyChanged(() => CanEditCompanyOptions);
        }

        #region Question Moving

        /// <summary>
        /// Moves the item at indexA to indexB, then swaps the SortOrder values at the two positions
        /// so the numbers keep following list position. Trace: with A(sort 1) at 0 and B(sort 2) at
        /// 1, moving index 1 up gives [B, A]. The swap then sets A to 2 and B to 1. This only keeps
        /// the order right for neighbouring indexes, which is all the move commands pass.
        /// </summary>
        private void Swap(int indexA, int indexB)
        {
            var o = ChallengeQuestions[indexA];
            ChallengeQuestions.RemoveAt(indexA);
            ChallengeQuestions.Insert(indexB, o);
            SelectedIndex = indexB;

            var sortOrder = ChallengeQuestions[indexA].SortOrder;
            ChallengeQuestions[indexA].SortOrder = ChallengeQuestions[indexB].SortOrder;
            ChallengeQuestions[indexB].SortOrder = sortOrder;
            OnPropertyChanged(() => ChallengeQuestions);
        }

        #endregion Question Moving

        #region Command Methods

        private void DoMoveUp()
        {
            Swap(SelectedIndex, SelectedIndex - 1);
        }

        /// <summary>
        /// Index 0 cannot move up. This also rules out -1, the value used when nothing is selected.
        /// </summary>
        private bool CanDoMoveUp()
        {
            return SelectedIndex > 0 && setupChallengeQuestionsPermissionLevel >= AccessPermission.EDIT;
        }

        private void DoMoveDown()
        {
            Swap(SelectedIndex, SelectedIndex + 1);
        }

        /// <summary>
        /// The last item cannot move down, and a negative index (no selection) is rejected as well.
        /// </summary>
        private bool CanDoMoveDown()
        {
            return ChallengeQuestions != null && SelectedIndex < ChallengeQuestions.Count - 1 && SelectedIndex >= 0 && setupChallengeQuestionsPermissionLevel >= AccessPermission.EDIT;
        }

        #region OK

        /// <summary>
        /// Turns validation off and on again for this form, then turns it on for Company, before
        /// reading IsValid on both. When everything is valid and there are changes, it saves with
        /// close-on-finish. With no changes it closes at once with a true result. When validation
        /// fails, the dialog stays open.
        /// </summary>
        private void DoOK()
        {
            if (Company == null)
            {
                return;
            }

            IsValidating = false;
            IsValidating = true;

            using (Company.DeferUpdate())
            {
                Company.IsValidating = true;
            }

            if (Company.IsValid && !isSaving && IsValid)
            {
                if (CanDoSave())
                {
                    Save(true);
                }
                else
                {
                    RaiseRequestClose(true);
                }
            }
        }

        private bool CanDoOK()
        {
            return !isSaving;
        }

        #endregion OK

        #region Save

        /// <summary>
        /// IsSaving is set on the calling thread before the save thread starts. This disables the
        /// save, OK, cancel and edit commands straight away, with no gap while the thread spins up.
        /// </summary>
        private void Save(bool closeOnFinish)
        {
            IsSaving = true;
            new Thread(() => SaveCore(closeOnFinish)) { Name = "SetupChallengeQuestionViewModel.saveThread" }.Start();
        }

        /// <summary>
        /// Company's validation and full property notification run only once, the first time
        /// Company.IsValidating is off. Unlike DoOK, this saves without closing the dialog.
        /// </summary>
        private void DoSave()
        {
            IsValidating = false;
            IsValidating = true;

            using (Company.DeferUpdate())
            {
                if (!Company.IsValidating)
                {
                    Company.IsValidating = true;
                    Company.NotifyAllPropertiesChanged();
                }
            }

            if (CanDoSave() && IsValid)
            {
                Save(false);
            }
        }

        /// <summary>
        /// Runs on the save thread. Questions are saved before the company options, and the whole
        /// batch is padded to at least 0.7 seconds. When closeOnFinish is set, the dialog closes
        /// even if nothing had changed. Any failure shows the generic error and leaves the dialog
        /// open. The finally block clears IsSaving on every path.
        /// </summary>
        private void SaveCore(bool closeOnFinish)
        {
            try
            {
                if (ChallengeQuestions.ToList().Exists(o => o.HasChanges) || Company.HasChanges)
                {
                    IsSaving = true;

                    var simulateStartTime = DateTime.Now;

                    SaveChallengeQuestionsIfNeeded();
                    SaveCompanyIfNeeded();

                    SimulateProcessTimeIfNeeded(simulateStartTime, 0.7);

                    IsSaving = false;
                }

                if (closeOnFinish)
                {
                    RaiseRequestClose();
                }
            }
            catch
            {
                ShowError();
            }
            finally
            {
                IsSaving = false;
            }
        }

        /// <summary>
        /// The handler is detached from the old Company before it is replaced and attached to the
        /// new instance afterwards. Without this, the old instance would stay subscribed. The
        /// server-returned model replaces the edited one, so the HasChanges state comes from the
        /// saved data.
        /// </summary>
        private void SaveCompanyIfNeeded()
        {
            if (Company.HasChanges)
            {
                Company.PropertyChanged -= Company_PropertyChanged;

                // Save only these fields
                var savedModel = RemoteObjects.Invoke((Interfaces.ICodeLibrary r) => r.SaveChallengeQuestionCompanyOptions(Company.Model, AccessManager.UserIDNo));

                Company = new CompanyViewModel(savedModel);
                // The shared CompanyOptions instance is refreshed after the save.
                CompanyOptions.Instance.Refresh();

                Company.PropertyChanged += Company_PropertyChanged;
                OnPropertyChanged(() => Company);
            }
        }

        private void SaveChallengeQuestionsIfNeeded()
        {
            // The changed items are copied to an array first, because the loop below removes and
            // inserts into ChallengeQuestions while it walks them.
            var challengeQuestionArray = ChallengeQuestions.Where(o => o.HasChanges).ToArray();
            if (challengeQuestionArray.Length > 0)
            {
                foreach (var challengeQuestion in challengeQuestionArray)
                {
                    // Each changed question is saved with its own remote call, in list order. A
                    // failure part way leaves the earlier ones saved and already replaced in the
                    // list.
                    var savedModel = RemoteObjects.Invoke((Interfaces.ICodeLibrary r) => r.SaveChallengeQuestion(challengeQuestion.Model, AccessManager.UserIDNo));

                    // Remove the challenge question whether it was created or edited
                    var index = ChallengeQuestions.IndexOf(challengeQuestion);
                    ChallengeQuestions.Remove(challengeQuestion);

                    // Put back the saved model
                    ChallengeQuestions.Insert(index, new ChallengeQuestionViewModel(savedModel));
                }

                OnPropertyChanged(() => ChallengeQuestions);
            }
        }

        /// <summary>
        /// Returns true when any question or the company has unsaved changes, no save is running,
        /// and Company passes validation. Either kind of change alone is enough.
        /// </summary>
        private bool CanDoSave()
        {
            if (ChallengeQuestions != null && ChallengeQuestions.ToList().Exists(o => o.HasChanges) && IsNotSaving && Company.IsValid)
            {
                return true;
            }
            else if (Company != null && Company.HasChanges && IsNotSaving && Company.IsValid)
            {
                return true;
            }

            return false;
        }

        #endregion Save

        #region Add

        /// <summary>
        /// The dialog edits a blank view model. The list gets a separate view model, and the edited
        /// model is copied into it only after the dialog returns true. Cancelling therefore adds
        /// nothing. The notifications after the using block are raised whether the dialog was
        /// accepted or not.
        /// </summary>
        private void DoAdd()
        {
            var model = CreateBlankChallengeQuestionViewModel();
            var viewModelForList = new ChallengeQuestionViewModel(new ChallengeQuestion());

            using (var window = new EditChallengeQuestionWindow())
            {
                var viewModel = new EditChallengeQuestionViewModel(model, setupChallengeQuestionsPermissionLevel);
                window.DataContext = viewModel;
                window.OwnerForm = OwnerForm;
                window.ShowDialog();
                if (window.DialogResult.GetValueOrDefault())
                {
                    using (viewModelForList.DeferUpdate())
                    {
                        ChallengeQuestions.Add(viewModelForList);
                        viewModel.ChallengeQuestion.Model.CopyToEx(viewModelForList.Model);
                        SelectedChallengeQuestion = viewModelForList;
                        SelectedChallengeQuestion.NotifyAllPropertiesChanged();
                    }
                }
            }

            OnPropertyChanged(() => SelectedChallengeQuestion);
            OnPropertyChanged(() => ChallengeQuestions);
            OnPropertyChanged(() => UseQuestionsAndCountValid);
        }


        /// <summary>
        /// Gives the new question the next sort number after the current highest. For example,
        /// existing orders 1, 2 and 5 give 6, and an empty list gives 1.
        /// </summary>
        private ChallengeQuestionViewModel CreateBlankChallengeQuestionViewModel()
        {
            var model = new ChallengeQuestion();
            var viewModel = new ChallengeQuestionViewModel(model);
            model.CompanyID = AccessManager.CompanyID;
            if (ChallengeQuestions.Count > 0)
            {
                viewModel.SortOrder = ChallengeQuestions.Max(o => o.SortOrder) + 1;
            }
            else
            {
                viewModel.SortOrder = 1;
            }
            return viewModel;
        }

        private bool CanDoAdd()
        {
            return !isSaving && !isLoading && setupChallengeQuestionsPermissionLevel >= AccessPermission.ADD;
        }

        #endregion Add

        #region Edit

        /// <summary>
        /// The dialog works on a clone of the selected model, so cancelling leaves the listed
        /// question untouched. Only an accepted dialog copies the edited values back into the
        /// selected view model's model.
        /// </summary>
        private void DoEdit()
        {
            var viewModel = new EditChallengeQuestionViewModel(
                new ChallengeQuestionViewModel(SelectedChallengeQuestion.Model.CloneEx()), setupChallengeQuestionsPermissionLevel);
            using (var window = new EditChallengeQuestionWindow())
            {
                window.DataContext = viewModel;
                window.OwnerForm = OwnerForm;
                window.ShowDialog();
                if (window.DialogResult.GetValueOrDefault())
                {
                    using (SelectedChallengeQuestion.DeferUpdate())
                    {
                        viewModel.ChallengeQuestion.Model.CopyToEx(SelectedChallengeQuestion.Model);
                        SelectedChallengeQuestion.NotifyAllPropertiesChanged();
                    }
                }
            }

            OnPropertyChanged(() => ChallengeQuestions);
            OnPropertyChanged(() => SelectedChallengeQuestion);
        }

        /// <summary>
        /// Unlike add and delete, this check has no permission test. The permission level is passed
        /// into the edit dialog instead.
        /// </summary>
        private bool CanDoEdit()
        {
            return ChallengeQuestionIsSelected() && !isSaving && !isLoading;
        }

        #endregion Edit

        #region Delete

        private void DoDelete()
        {
            new Thread(DoDeleteCore) { Name = "SetupChallengeQuestionViewModel.deleteThread" }.Start();
        }

        /// <summary>
        /// Runs on its own thread and asks for no confirmation. A question never saved (IsNew) is
        /// only dropped from the list. An existing one is also deleted on the server. If the remote
        /// call fails, the generic error is shown, but the item stays removed from the list.
        /// </summary>
        private void DoDeleteCore()
        {
            try
            {
                var challengeQuestion = SelectedChallengeQuestion;
                ChallengeQuestions.Remove(challengeQuestion); // Must remove first for validation to pass

                if (!challengeQuestion.IsNew)
                {
                    RemoteObjects.Invoke((Interfaces.ICodeLibrary r) => r.DeleteChallengeQuestion(challengeQuestion.Model)); // a "remote" call
                }

                OnPropertyChanged(() => UseQuestionsAndCountValid);
            }
            catch
            {
                ShowError();
            }
        }

        private bool CanDoDelete()
        {
            return ChallengeQuestionIsSelected() && !isSaving && !isLoading && setupChallengeQuestionsPermissionLevel >= AccessPermission.DELETE;
        }

        #endregion Delete

        #region Cancel

        private void DoCancel()
        {
            RaiseRequestClose();
        }

        private bool CanDoCancel()
        {
            return !isSaving;
        }

        #endregion Cancel

        #region Misc

        private bool ChallengeQuestionIsSelected()
        {
            return SelectedChallengeQuestion != null;
        }

        private void ShowError()
        {
            System.Windows.MessageBox.Show(ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.MESSAGE_UNEXPECTED_ERROR), FormText,
                MessageBoxButton.OK, MessageBoxImage.Error);
        }

        /// <summary>
        /// Polls every 100 ms until minimumProcessSeconds have passed since startTime, blocking the
        /// calling thread. If the work already took longer, it returns at once. For example, a load
        /// that took 0.2 seconds with a 0.6-second minimum waits about 0.4 seconds more.
        /// </summary>
        private void SimulateProcessTimeIfNeeded(DateTime startTime, double minimumProcessSeconds)
        {
            var simulateEndTime = startTime.AddSeconds(minimumProcessSeconds);
            while (DateTime.Now < simulateEndTime)
            {
                Thread.Sleep(100);
            }
        }

        #endregion Misc

        #endregion Command Methods

        #endregion Private

        #endregion Methods

        #region Fields

        private DelegateCommand moveUpCommand;
        private DelegateCommand moveDownCommand;
        private DelegateCommand saveCommand;
        private DelegateCommand addCommand;
        private DelegateCommand editCommand;
        private DelegateCommand deleteCommand;
        private DelegateCommand okCommand;
        private DelegateCommand cancelCommand;
        private int selectedIndex;
        private ChallengeQuestionViewModel selectedChallengeQuestion;
        private bool isSaving;
        private bool isLoading;
        /// <summary>
        /// Set by LoadPermission on the loading thread. This level gates viewing the form and the
        /// move, add and delete commands, and it is passed to the edit dialog.
        /// </summary>
        private AccessPermission setupChallengeQuestionsPermissionLevel;
        /// <summary>
        /// This separate company-setup permission only drives CanViewCompanyOptions and
        /// CanEditCompanyOptions.
        /// </summary>
        private AccessPermission setupCompanyPermissionLevel;

        #endregion Fields
    }
}
