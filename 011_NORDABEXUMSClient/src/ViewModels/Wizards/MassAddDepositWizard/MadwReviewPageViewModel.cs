/*
 * Final wizard page: it lists the unposted deposit transactions created by the preview page and
 * lets the user post them. A forward arrival builds a UmsViewBase presented by the hosting form.
 * It also builds a ReviewTransactionsProcessController filtered to today's deposit transactions
 * with the IDs in CreatedDepositTranMasterIds. PostTransactionsCommand collects the listed
 * TranMasterIDs and starts a server-side posting process. It follows that process through a
 * ServerProcessWrangler, mirrors progress in PostingProgress and ShowPostingProgress, and
 * refreshes the list when it ends. Back, Next and Cancel are disabled, and Finish is enabled only
 * while no posting progress is shown.
 */
namespace NORDABEX.UMS.Client.ViewModels.Wizards.MassAddDepositWizard
{
    using System.Windows.Input;

    using NORDABEX.UMS.Client.Controllers;
    using NORDABEX.UMS.Client.Services;
    using NORDABEX.UMS.Client.Utils;
    using NORDABEX.UMS.Client.ViewModels.Common;
    using NORDABEX.UMS.FWK.UI;
    using NORDABEX.UMS.FWK.UI.Views;
    using NORDABEX.UMS.Interfaces;

    using System;
    using System.Linq;

    using NORDABEX.UMS.SDK.Client;

    using NORDABEX.UMS.Shared.Models;
    using NORDABEX.UMS.Shared.Models.Common.Limits;

    public class MadwReviewPageViewModel : WizardPageViewModel<MadwViewModel>
    {
        #region
        /// <summary>
        /// Null until the page has been entered forward; CanPostTransactions allows for that.
        /// </summary>
        private ReviewTransactionsProcessController reviewTransactionsProcessController;
        /// <summary>
        /// Follows the posting process started by PostTransactions; each post replaces it with a
        /// new one.
        /// </summary>
        private ServerProcessWrangler wrangler;
        /// <summary>
        /// Holds the wrangler's progress value multiplied by 100; for example, a reported 0.4
        /// becomes 40.
        /// </summary>
        private decimal postingProgress;
        /// <summary>
        /// True from the start of a post until the wrangler reports its result; it also gates
        /// Finish.
        /// </summary>
        private bool showPostingProgress;
        #endregion
        #region
        public MadwReviewPageViewModel()
        {
            base.Name = "Review Unposted Transactions";
            base.Description = "Review the unposted transactions have been created.";
            this.PostTransactionsCommand = new DelegateCommand(this.PostTransactions, this.CanPostTransactions);
        }
        #endregion
        #region
        public decimal PostingProgress
        {
           get
            {
                return this.postingProgress;
            }
            set
            {
                if (postingProgress != value)
                {
                    this.OnPropertyChanging(() => PostingProgress);
                    this.postingProgress = value;
                    this.OnPropertyChanged(() => PostingProgress);
                }
            }
        }
        public bool ShowPostingProgress
        {
            get
            {
                return this.showPostingProgress;
            }
            set
            {
                if (showPostingProgress != value)
                {
                    this.OnPropertyChanging(() => ShowPostingProgress);
                    this.showPostingProgress = value;
                    this.OnPropertyChanged(() => ShowPostingProgress);
                }
            }
        }
        #endregion
        #region Post Transactions

        private bool CanPostTransactions()
        {
            // The null-conditional chain yields null when there is no controller or no transaction
            // list, and null == true is false. The command therefore stays disabled until at least
            // one transaction is listed and the controller is neither processing nor loading.
            return this.reviewTransactionsProcessController?.Transactions?.Any() == true && !reviewTransactionsProcessController.IsProcessing && !reviewTransactionsProcessController.Loading;
        }

        private void PostTransactions()
        {
            // Setting Loading first makes CanPostTransactions false, so the command cannot start a
            // second post while this one is being set up.
            this.reviewTransactionsProcessController.Loading = true;
            long[] depositIDs = this.reviewTransactionsProcessController.Transactions.Select(t => t.TranMasterID).ToArray();
            PostDepositTransactionLimitOption limits = this.GetDepositTranMasterIdLimits(depositIDs);
            // The server starts posting and returns a Guid that the wrangler uses to identify the
            // process.
            var guid = RemoteObjects.Invoke<IProcess, Guid>(client => client.PostTransactions(limits));
            this.PostingProgress = 0.0m;
            this.ShowPostingProgress = true;
            // The progress callback scales the reported value by 100. The result callback hides
            // the progress display and runs the controller's RefreshCommand to re-read the list.
            this.wrangler = new ServerProcessWrangler(guid, progress => { this.PostingProgress = progress * 100m; }, resultData =>
            {
                this.ShowPostingProgress = false;
                this.reviewTransactionsProcessController.RefreshCommand.Execute(null);
            });
        }

        public System.Windows.Input.ICommand PostTransactionsCommand { get;  private set; }
        #endregion
        #region
        public ReviewTransactionsProcessController ReviewTransactionsProcessController
        {
            get
            {
                return this.reviewTransactionsProcessController;
            }
            set
            {
                if (this.reviewTransactionsProcessController != value)
                {
                    this.OnPropertyChanging(() => this.ReviewTransactionsProcessController);
                    this.reviewTransactionsProcessController = value;
                    this.OnPropertyChanged(() => this.ReviewTransactionsProcessController);
                }
            }

        }
        #endregion
        #region
        protected override bool GetCanCancelCore()
        {
            return false;
        }
        protected override bool GetCanFinishCore()
        {
            // Finish is blocked only while a post is in progress.
            return !ShowPostingProgress;
        }
        protected override bool GetCanMoveBackCore()
        {
            return false;
        }
        protected override bool GetCanMoveNextCore()
        {
            return false;
        }

        protected override void OnActivated(MoveDirection direction)
        {
            if (direction == MoveDirection.Forward)
            {
                // The view is given the hosting form as its presenter, so the page must be shown
                // in a WPF wizard page control inside a NordabexBaseForm.
                var view = new UmsViewBase { DataContext = this, Presenter = (IUmsViewPresenter)((this.Owner as Client.Common.Controls.Wizards.WizardPageWPFControl).ParentForm as FWK.UI.NordabexForms.NordabexBaseForm) };
                PostDepositTransactionLimitOption limits = this.GetDepositTranMasterIdLimits(this.FormModel.CreatedDepositTranMasterIds.ToArray());
                // Built once per forward arrival from the IDs the preview page stored, so the list
                // is limited to the deposit transactions this wizard run created.
                this.ReviewTransactionsProcessController = new ReviewTransactionsProcessController(view, new UmsMessageService(), new UmsErrorService(), null, -1, limits);
                this.ReviewTransactionsProcessController.ShowCloseButton = false;
            }
        }
        #endregion
        private PostDepositTransactionLimitOption GetDepositTranMasterIdLimits(params long[] depositTranMasterIDs)
        {
            // Filters to deposit transactions dated today. FromDate is today at midnight and
            // ToDate is one millisecond before tomorrow (23:59:59.999), so the whole current day
            // is covered for the logged-in user.
            var tmp = new PostDepositTransactionLimitOption { LimitOptionType = LimitType.Filter, CurrentUser = AccessManager.User, FromDate = DateTime.Today, ToDate = DateTime.Today.AddDays(1).AddMilliseconds(-1), TransactionOption = TransactionOptions.Deposit};
            tmp.DepositCategories = new ModelCollection<Shared.Models.Deposits.DepositCategory>();
            // Each ID is wrapped in a DepositTranMaster with no other field set; with no IDs the
            // list is simply empty. Deposit categories are left as an empty collection.
            tmp.DepositTranMasters = depositTranMasterIDs.Select(id => new Shared.Models.Deposits.DepositTranMaster { DepositTranMasterID = id }).ToModelCollection();
            return tmp;
        }
        #region
        protected override void OnDeactivated(MoveDirection direction)
        {
            
        }
        protected override bool ValidateMoveBackCore()
        {
            return true;
        }
        protected override bool ValidateMoveNextCore()
        {
            // Moving next never validates; the way out of this page is Finish.
            return false;
        }
        #endregion
    }
}
