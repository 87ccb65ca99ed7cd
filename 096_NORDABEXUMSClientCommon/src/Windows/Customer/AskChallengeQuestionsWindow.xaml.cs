using NORDABEX.UMS.Client.Presentation;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Client.ViewModels.Customers;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Shared.Models;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace NORDABEX.UMS.Client.Common.Windows.Customer
{
    /// <summary>
    /// Gates access to a customer until enough challenge answers are correct, or a permitted user
    /// bypasses the check; loads the questions off the UI thread.
    /// </summary>
    public class AskChallengeQuestionsViewModel : FormViewModelBase
    {
        private DeepObservableCollection<ChallengeQAViewModel> _ChallengeQAs;
        private bool _ShowAnswers;
        private bool _IsLoading;
        private int _CustomerID;
        private AccessPermission _ViewAnswersPermission;
        private AccessPermission _BypassPermission;
        private DelegateCommand _ProceedCommand;
        private DelegateCommand _BypassCommand;
        private DelegateCommand _ToggleShowAnswersCommand;
        private DelegateCommand _FocusFirstQuestionCommand;

        /// <summary>
        /// Input event raises this command when user clicks Proceed.
        /// </summary>
        public ICommand ProceedCommand
        {
            get { return _ProceedCommand; }
        }

        /// <summary>
        /// Input event raises this command when user clicks Bypass.
        /// </summary>
        public ICommand BypassCommand
        {
            get { return _BypassCommand; }
        }

        /// <summary>
        /// Input event raises this command when user clicks ShowAnswers.
        /// </summary>
        public ICommand ToggleShowAnswersCommand
        {
            get { return _ToggleShowAnswersCommand; }
        }

        /// <summary>
        /// Input event raises this command when user clicks the "Focus first question" button
        /// </summary>
        public ICommand FocusFirstQuestionCommand
        {
            get { return _FocusFirstQuestionCommand; }
        }

        /// <summary>
        /// Output parameter showing the list of Challenge Q&A to display, with answers masked or visible depending on user permission.
        /// </summary>
        public DeepObservableCollection<ChallengeQAViewModel> ChallengeQAs
        {
            get
            {
                return this._ChallengeQAs;
            }
            set
            {
                // Detach from the old collection before replacing it, so a discarded collection no
                // longer raises score updates on this view model.
                if (this._ChallengeQAs != null)
                {
                    this._ChallengeQAs.CollectionOrItemChanged -= this._ChallengeQAs_CollectionOrItemChanged;
                }
                this._ChallengeQAs = value;
                if (this._ChallengeQAs != null)
                {
                    this._ChallengeQAs.CollectionOrItemChanged += this._ChallengeQAs_CollectionOrItemChanged;
                }
                // NoChallengeQuestionsApplicable depends on the collection, so it has to be raised
                // whenever the collection is replaced.
                this.OnPropertyChanged(() => this.NoChallengeQuestionsApplicable);
                this.OnPropertyChanged(() => this.ChallengeQAs);
            }
        }

        /// <summary>
        /// Output parameter indicates State.
        /// </summary>
        public bool IsLoading
        {
            get
            {
                return _IsLoading;
            }
            set
            {
                _IsLoading = value;
                // NoChallengeQuestionsApplicable is false while loading, so it must be re-raised
                // whenever the loading state flips.
                OnPropertyChanged(() => this.NoChallengeQuestionsApplicable);
                OnPropertyChanged(() => this.IsLoading);
            }
        }

        /// <summary>
        /// Output parameter indicates whether there are 0 challenge questions applicable.
        /// </summary>
        public bool NoChallengeQuestionsApplicable
        {
            get
            {
                // Stays false until a loaded, empty list exists, so the "no questions" state never
                // flashes during a load.
                if (this._IsLoading)
                {
                    return false;
                }
                else if (this._ChallengeQAs == null)
                {
                    return false;
                }
                else
                {
                    return this._ChallengeQAs.Count <= 0;
                }
            }
        }

        /// <summary>
        /// Output parameter showing whether or not to show the Answers property on the ChallengeQAs.
        /// </summary>
        public bool ShowAnswers
        {
            get
            {
                return this._ShowAnswers;
            }
            // Setter does nothing; ShowAnswers changes only through DoToggleShowAnswers, which
            // enforces the permission rules.
            set
            {
                //ignored. because this field is perfectly dynamic.
            }
        }

        /// <summary>
        /// Output parameter indicating whether or not the logged in user has permission to bypass the challenge question check.
        /// </summary>
        public bool HasPermissionToBypass
        {
            get
            {
                return this._BypassPermission >= AccessPermission.Execute;
            }
        }


        /// <summary>
        /// Output property showing the string to show for the Proceed tool tip
        /// </summary>
        public string ProceedToolTipText
        {
            get
            {
                if (this.NumQuestionsLeftThatMustBeAnswered > 0)
                {
                    var sb = new System.Text.StringBuilder();
                    sb.Append("Answer at least ");
                    sb.Append(this.NumQuestionsLeftThatMustBeAnswered);
                    sb.Append(" more question");
                    if (this.NumQuestionsLeftThatMustBeAnswered != 1)
                    {
                        sb.Append("s");
                    }
                    sb.Append(" to proceed");
                    return sb.ToString();
                }

                return "Proceed to account";
            }
        }

        /// <summary>
        /// Output property showing the total number of questions that still remain to be answered correctly given the min
        /// required and how many are answered currently
        /// </summary>
        public int NumQuestionsLeftThatMustBeAnswered
        {
            get
            {
                // Clamped at 0, so answering more than the minimum never reports a negative count.
                return Math.Max(this.MinNumCorrectAnswersRequired - this.CurrentNumCorrectAnswers, 0);
            }
        }

        /// <summary>
        /// Output property showing the total number fo questions required to be correctly answered to get to
        /// the passing score.  This must round UP to nearest whole number to conform with passing scores.
        ///
        /// Example: If there are 4 questions, and 75% of questions must be correctly answered, the answer should be 3
        /// </summary>
        public int MinNumCorrectAnswersRequired
        {
            get
            {
                if (this._ChallengeQAs == null)
                {
                    return 0;
                }
                var TotalQuestions = (decimal)this._ChallengeQAs.Count;

                var recordCount = 0;
                var NewPercent = default(decimal);
                if (TotalQuestions <= 0)
                {
                    return 0;
                }
                // A percentage of 0 or less requires no answers, and 100 or more requires every
                // question; the loop below only handles values in between.
                if (CompanyOptions.Instance.MinimumChallengePercentage <= 0)
                {
                    return 0;
                }
                if (CompanyOptions.Instance.MinimumChallengePercentage >= 100)
                {
                    return (int)TotalQuestions;
                }
                // Finds the smallest count whose share reaches the percentage, which rounds up.
                // Example: 4 questions at 75% gives 1→25, 2→50, 3→75, so 3; at 70% it is also 3.
                do
                {
                    recordCount++;
                    NewPercent = ((decimal)recordCount / TotalQuestions) * 100;
                }
                while (NewPercent < CompanyOptions.Instance.MinimumChallengePercentage);
                return recordCount;
            }
        }

        /// <summary>
        /// Output property to the current percentage of correctly answered questions.
        /// We ignore challenge questions the user does not have the ability to answer,
        /// so that this property reports 100% at all times if they cannot answer any questions.
        /// </summary>
        public decimal CurrentScore
        {
            get
            {
                // With no list loaded the score is 0; an empty list scores 100, so Proceed is
                // allowed when there is nothing to check.
                if (this._ChallengeQAs == null)
                {
                    //nothing has been loaded, so nothing can have been answered
                    return 0m;
                }
                var totalQuestions = (decimal)this._ChallengeQAs.Count;
                if (totalQuestions > 0)
                {
                    // Example: 3 correct of 4 gives 75, which passes when PassingScore is 75 or
                    // less.
                    return (decimal)this.CurrentNumCorrectAnswers / totalQuestions * 100;
                }

                //avoid divide by zero
                return 100m;
            }
        }

        /// <summary>
        /// Output  property to the current number of correct answers.
        /// </summary>
        public int CurrentNumCorrectAnswers
        {
            get
            {
                if (this._ChallengeQAs == null)
                {
                    return 0;
                }
                return this._ChallengeQAs.Where(o => o.AnswerIsCorrect).Count();
            }
        }

        /// <summary>
        /// Output property indicating the passing score as a percentage between 0 and 100
        /// </summary>
        public decimal PassingScore
        {
            get
            {
                return CompanyOptions.Instance.MinimumChallengePercentage;
            }
        }

        /// <summary>
        /// Output property indicating whether or not the Show Answers button is enabled.
        /// </summary>
        public bool HasPermissionToShowAnswers
        {
            get
            {
                // AlwaysShowChallengeAnswers grants viewing even without the
                // ViewCustChallengeQAAnswers permission.
                return
                    (this._ViewAnswersPermission >= AccessPermission.View)
                    || NORDABEX.UMS.FWK.UI.CompanyOptions.Instance.AlwaysShowChallengeAnswers;
            }
        }

        public AskChallengeQuestionsViewModel(int customerID)
        {
            this._CustomerID = customerID;
            _ProceedCommand = new DelegateCommand(this.DoProceed, this.CanDoProceed);
            _BypassCommand = new DelegateCommand(this.DoBypass);
            _ToggleShowAnswersCommand = new DelegateCommand(this.DoToggleShowAnswers, this.CanDoToggleShowAnswers);
            _FocusFirstQuestionCommand = new DelegateCommand(this.DoFocusFirstQuestionCommand);
            // The initial state follows the company option, so answers start visible when that
            // option is on.
            this._ShowAnswers = NORDABEX.UMS.FWK.UI.CompanyOptions.Instance.AlwaysShowChallengeAnswers;
            // Load returns immediately; the properties fill in later from a background thread.
            Load();
        }

        private void Load()
        {
            // A dedicated thread keeps the remote call and the minimum-delay wait off the UI
            // thread.
            var loadThread = new System.Threading.Thread(this.LoadCore)
            {
                Name = nameof(AskChallengeQuestionsViewModel) + ".loadThread"
            };
            loadThread.Start();
        }

        private void LoadCore()
        {
            try
            {
                // Set before the remote call so the UI shows loading rather than "no questions".
                this.IsLoading = true;
                var requestTime = DateTime.Now;

                var results = RemoteObjects.Invoke<NORDABEX.UMS.Interfaces.ICodeLibrary, ModelCollection<ChallengeQA>>((r) => r.ListCustomerChallengeQAs(this._CustomerID, AccessManager.CompanyID));
                var resultModels = results.Select((o) => new ChallengeQAViewModel(o));

                // Assigned through the property so the change handler is attached and dependent
                // properties are raised.
                this.ChallengeQAs = new DeepObservableCollection<ChallengeQAViewModel>(resultModels);

                // Permissions are read after the questions are loaded, so until then both default
                // to the lowest enum value, which denies showing answers and bypassing.
                this._ViewAnswersPermission = (AccessPermission)NORDABEX.UMS.FWK.UI.AccessManager.GetPermission(UMSActivity.ViewCustChallengeQAAnswers);
                this._BypassPermission = (AccessPermission)NORDABEX.UMS.FWK.UI.AccessManager.GetPermission(UMSActivity.BypassCustChallengeQAAnswer);
                // The computed properties have no setters, so each one is raised by hand once its
                // inputs are known.
                this.OnPropertyChanged(()=>this.HasPermissionToShowAnswers);
                this.OnPropertyChanged(()=>this.HasPermissionToBypass);

                this.OnPropertyChanged(() => this.PassingScore);
                this.OnPropertyChanged(() => this.CurrentScore);
                this.OnPropertyChanged(() => this.MinNumCorrectAnswersRequired);
                this.OnPropertyChanged(() => this.ProceedToolTipText);

                // Keeps the loading state for at least half a second from the start of the
                // request, even when the call returns sooner.
                SimulateProcessTimeIfNeeded(requestTime, .5);
            }
            catch
            {
                // On any failure the error is shown and IsLoading is still cleared by the finally
                // block; ChallengeQAs may stay null, which scores as 0.
                this.ShowError();
                return;
            }
            finally
            {
                this.IsLoading = false;
            }

        }

        private void DoToggleShowAnswers()
        {
            // Does nothing when no questions are loaded; ShowAnswers is still raised below.
            if (this.CanDoToggleShowAnswers())
            {
                // Users with permission toggle freely; otherwise hiding is always allowed, while
                // showing needs a credential check that is logged.
                if(this.HasPermissionToShowAnswers)
                {
                    this._ShowAnswers = !this._ShowAnswers;
                }
                else if(this._ShowAnswers)
                {
                    //always allow user to turn OFF the answers.
                    this._ShowAnswers = !this._ShowAnswers;
                }
                else
                {
                    //prompt the user for credentials, first
                    if (NORDABEX.UMS.FWK.UI.NordabexUserCheck.GetAccess(AccessPermission.View, UMSActivity.ViewCustChallengeQAAnswers, this.OwnerForm))
                    {
                        // The view is logged before the answers are revealed; if the log call
                        // throws, the answers stay hidden.
                        RemoteObjects.Invoke<NORDABEX.UMS.Interfaces.IAdministration>((r) => r.LogCustomerView(AccessManager.UserIDNo, LogAction.ShowCustomerChallengeQAAnswers, this._CustomerID, AccessManager.MachineName));
                        this._ShowAnswers = !this._ShowAnswers;
                    }
                }
            }
            // Raised unconditionally because ShowAnswers has no backing setter that notifies.
            this.OnPropertyChanged(()=>this.ShowAnswers);
        }

        private bool CanDoToggleShowAnswers()
        {
            return this._ChallengeQAs != null && this._ChallengeQAs.Count > 0;
        }


        private void DoBypass()
        {
            // A stored Execute permission skips the prompt; otherwise credentials are requested.
            // Either way the bypass is logged before the dialog closes.
            if (this._BypassPermission >= AccessPermission.Execute || NORDABEX.UMS.FWK.UI.NordabexUserCheck.GetAccess(AccessPermission.Execute, UMSActivity.BypassCustChallengeQAAnswer,this.OwnerForm))
            {
                RemoteObjects.Invoke<NORDABEX.UMS.Interfaces.IAdministration>((r) => r.LogCustomerView(AccessManager.UserIDNo, LogAction.BypassCustomerChallengeQA, this._CustomerID, AccessManager.MachineName));
                this.RaiseRequestClose(true);
            }
        }

        private void DoProceed()
        {
            this.RaiseRequestClose(true);
        }
        /// <summary>
        /// Proceed is enabled only when the score reaches the passing score; with no questions the
        /// score is 100, so it passes.
        /// </summary>
        private bool CanDoProceed()
        {
            return this.PassedChallenge();
        }

        private bool PassedChallenge()
        {
            if (this.CurrentScore >= this.PassingScore)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Any answer edit or collection change can move the score, so every score-derived property
        /// is raised again.
        /// </summary>
        private void _ChallengeQAs_CollectionOrItemChanged(object sender, NORDABEX.UMS.Client.ViewModels.Collections.CollectionOrItemChangedEventArgs e)
        {
            this.OnPropertyChanged(() => this.CurrentScore);
            this.OnPropertyChanged(() => this.ProceedToolTipText);
            this.OnPropertyChanged(() => this.CurrentNumCorrectAnswers);
            this.OnPropertyChanged(() => this.NumQuestionsLeftThatMustBeAnswered);
        }

        /// <summary>
        /// Busy-waits in 100 ms steps on the calling thread, so it must never run on the UI thread.
        /// </summary>
        private static void SimulateProcessTimeIfNeeded(DateTime StartTime, double MinimumProcessSeconds)
        {
            //introduce a minimum load time to simulate "processing".
            var EndTime = StartTime.AddSeconds(MinimumProcessSeconds);
            while (DateTime.Now < EndTime)
            {
                System.Threading.Thread.Sleep(100);
            }
        }

        private void ShowError()
        {
            // MessageBox is shown from the load thread, which is the thread that reaches this
            // catch block.
            MessageBox.Show(NORDABEX.UMS.FWK.UI.ResourceHolder.GetMessage(NORDABEX.UMS.FWK.UI.ControlEnumerations.ClientExceptionName.PleaseTryAgain), this.FormText, MessageBoxButton.OK, MessageBoxImage.Error);
        }

        private void DoFocusFirstQuestionCommand()
        {
            // ChallengeQAs is null until loading finishes, so calling this before then does nothing.
            var Item = this.ChallengeQAs?.FirstOrDefault();
            if (Item != null)
            {
                // Focus is requested asynchronously so it runs after the pending UI work has
                // completed.
                this.BeginInvokeExpression(() =>
                {
                    Item.RaiseRequestFocus();
                });
            }
        }
    }

}
