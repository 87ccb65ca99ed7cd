/*
 * Edits one challenge question and saves it through the code library service on a background
 * thread. The constructor loads the company's challenge answers synchronously. The OK command
 * turns on validation. If the question is valid and no save is running, it starts a save. The save
 * sends the model only if it has changes, pads the work to at least 0.7 seconds, and then asks the
 * form to close. CanDoOk returns false while IsSaving is set; IsSaving is set before the thread
 * starts and cleared in a finally block.
 */
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Company;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using FormMode = NORDABEX.UMS.FWK.UI.FormMode;

namespace NORDABEX.UMS.Client.Common.ViewModels.Company
{
    public class EditChallengeQuestionViewModel : FormViewModelBase
    {
        #region Fields

        private ChallengeQuestionViewModel challengeQuestion = null;
        private DelegateCommand okCommand;
        private bool isSaving;
        private readonly AccessPermission setupChallengeQuestionsPermission;

        #endregion

        #region Constructors

        public EditChallengeQuestionViewModel(ChallengeQuestionViewModel challengeQuestion, AccessPermission permissionLevel)
        {
            this.okCommand = new DelegateCommand(this.DoOk, this.CanDoOk);

            this.setupChallengeQuestionsPermission = permissionLevel;
            this.challengeQuestion = challengeQuestion;

            // The answers come from a remote call for AccessManager.CompanyID made during
            // construction, so creating this view model waits for that call.
            Answers = RemoteObjects.Invoke<ICodeLibrary, List<ChallengeAnswer>>(r =>
                    r.ListChallengeAnswers(FWK.UI.AccessManager.CompanyID).ToList()
            );
        }



        #endregion

        #region Properties

        public ChallengeQuestionViewModel ChallengeQuestion
        {
            get => challengeQuestion;
            set
            {
                this.challengeQuestion = value;
                this.OnPropertyChanged(() => this.ChallengeQuestion);
            }
        }

        public bool IsSaving
        {
            get => this.isSaving;
            set
            {
                this.isSaving = value;
                this.OnPropertyChanged(() => this.IsSaving);
            }
        }

        /// <summary>
        /// A new question can be edited with Add permission or higher, and any question with Edit
        /// or higher. For an existing question, only the Edit check applies. The comparisons rely
        /// on the numeric order of the AccessPermission values.
        /// </summary>
        public bool CanEdit
        {
            get
            {
                if (this.challengeQuestion.IsNew &&
                    this.setupChallengeQuestionsPermission >= AccessPermission.Add)
                {
                    return true;
                }

                if (this.setupChallengeQuestionsPermission >= AccessPermission.Edit)
                {
                    return true;
                }

                return false;
            }
        }

        public List<ChallengeAnswer> Answers { get; set; }
        #endregion

        #region Commands

        public ICommand OkCommand => okCommand;

        #endregion

        #region Protected Overrides

        protected override string GetFormText()
        {
            return AccessManager.GetFormText("EditChallengeQuestion", this.GetFormMode());
        }

        #endregion

        #region Actions

        private void DoOk()
        {
            using (this.challengeQuestion.DeferUpdate())
            {
                // Sets IsValidating before the check below, which decides whether to save.
                this.challengeQuestion.IsValidating = true;
            }

            if (this.CanDoOk())
            {
                this.Save(true);
            }
        }

        private bool CanDoOk()
        {
            return !this.isSaving && this.challengeQuestion.IsValid;
        }

        #endregion


        #region Actions

        private void Save(bool closeOnFinish)
        {
            Thread saveThread = new Thread(() => this.SaveCore(closeOnFinish))
            {
                Name = $"{nameof(EditChallengeQuestionViewModel)}.saveThread"
            };

            // IsSaving is set before the thread starts, so CanDoOk already returns false for a
            // second OK.
            this.IsSaving = true;
            saveThread.Start();
        }

        private void SaveCore(bool closeOnFinish)
        {
            try
            {

                // Without changes nothing is sent, but the form still asks to close when
                // closeOnFinish is true.
                if (this.challengeQuestion.HasChanges)
                {
                    this.IsSaving = true;
                    DateTime startTime = DateTime.Now;

                    var saved = RemoteObjects.Invoke<ICodeLibrary, ChallengeQuestion>(r =>
                        r.SaveChallengeQuestion(challengeQuestion.Model, FWK.UI.AccessManager.UserIDNo)
                    );

                    // Replaces the edited view model with one built from the saved model that the
                    // service returns.
                    ChallengeQuestion = new ChallengeQuestionViewModel(saved);

                    SimulateProcessTimeIfNeeded(startTime, 0.7);
                    this.IsSaving = false;
                }

                if (closeOnFinish)
                {
                    this.RaiseRequestClose(true);
                }
            }
            catch
            {
                // Any exception during the save or the close request shows the message from
                // ShowError. If the exception is thrown before the close request, the form stays
                // open.
                this.ShowError();
            }
            finally
            {
                this.IsSaving = false;
            }
        }


        /// <summary>
        /// Blocks the calling thread in 100 ms sleeps until minimumProcessSeconds have passed since
        /// startTime. For example, with a 0.2 s save and a 0.7 s minimum, it sleeps about five
        /// times; if the time has already passed, it returns at once. It can overshoot by up to one
        /// sleep.
        /// </summary>
        private void SimulateProcessTimeIfNeeded(DateTime startTime, double minimumProcessSeconds)
        {
            DateTime minimumProcessTime = startTime.AddSeconds(minimumProcessSeconds);

            while (DateTime.Now < minimumProcessTime)
            {
                Thread.Sleep(100);
            }
        }

        /// <summary>
        /// Existing questions use View mode for the title, even when CanEdit is true.
        /// </summary>
        private FormMode GetFormMode()
        {
            if (challengeQuestion.IsNew)
            {
                return FormMode.Add;
            }

            return FormMode.View;
        }

        private void ShowError()
        {
            MessageBox.Show(ResourceHolder.GetMessage((ControlEnumerations.ClientExceptionName)UMSClientExceptions.CHALLENGE_ANSWER_DUPLICATE_ENTRY_NOT_ALLOWED), this.FormText, MessageBoxButton.OK, MessageBoxImage.Error);
        }
        #endregion

    }
}
