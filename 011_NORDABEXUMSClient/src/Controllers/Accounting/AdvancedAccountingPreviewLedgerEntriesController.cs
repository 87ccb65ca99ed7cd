using System;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Forms.Accounting;
using NORDABEX.UMS.Client.Services;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.FWK.UI.Views;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models.Accounting;
using Nordabex.Ums.Wcf.Infrastructure.Shared;


namespace NORDABEX.UMS.Client.Controllers.Accounting
{
    /// <summary>
    /// Advanced Accounting controller for 'Preview Ledger Entries' window/view and controlling code operations.
    /// </summary>
    public class AdvancedAccountingPreviewLedgerEntriesController : UmsPersistController<ViewModelBase>
    {
        #region Variables

        private long tranMasterId;
        /// <summary>
        /// This flag is passed to the preview service to choose between deposit and transaction
        /// ledger entries.
        /// </summary>
        private bool isDeposit;
        private TranLedgerEntriesPreview selectedTran;
        #endregion



        #region Public Properties

        public TranMasterLedgerEntriesPreview TranMaster { get; private set; }

        public TranLedgerEntriesPreview SelectedTran
        {
            get { return this.selectedTran; }
            set
            {
                if (selectedTran != value)
                {
                    this.selectedTran = value;
                    this.OnPropertyChanged(() => SelectedTran);

                }
            }
        }



        #endregion


        #region Constructors

        /// <summary>
        /// Initializes a new instance of the AdvancedAccountingPreviewLedgerEntriesController class.
        /// </summary>
        /// <param name="view">Appears under the UI specified by controller</param>
        /// <param name="messageService">The message service to use for showing application messages</param>
        public AdvancedAccountingPreviewLedgerEntriesController(long tranMasterId, bool isDeposit, IUmsView view, IUmsMessageService messageService, IUmsErrorService errorService)
            :base(view, messageService, errorService)
        {
            this.tranMasterId = tranMasterId;
            this.isDeposit = isDeposit;
        }

        #endregion
        #region Public Static Methods

        public static void Show(IWin32Window owner, long tranMasterId, bool isDeposit)
        {
            var viewHost = new AdvancedAccountingPreviewLedgerEntriesHost();

            var controller = new AdvancedAccountingPreviewLedgerEntriesController(tranMasterId, isDeposit, viewHost.ElementHost.Child as IUmsView, new UmsMessageService(owner), new UmsErrorService(viewHost));

            // Closing is cancelled while UnloadCommand cannot execute.
            viewHost.FormClosing += (sender, e) =>
            {
                if (!controller.UnloadCommand.CanExecute(null))
                    e.Cancel = true;
            };


            (viewHost.ElementHost.Child as IUmsView).DataContext = controller;
            (viewHost.ElementHost.Child as IUmsView).Presenter = viewHost;

            // Initialize loads the preview through the service before the window is shown.
            controller.Initialize();
            bool disposeWhenClosed;

            // show the view host
            viewHost.ShowMdiUnlessOwnerIsModal(owner, true, out disposeWhenClosed);

            // The host is disposed here only when ShowMdiUnlessOwnerIsModal reports it through
            // disposeWhenClosed.
            if (disposeWhenClosed)
            {
                viewHost.Dispose();
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Initializes the 'Preview Ledger Entries' window/view wrt base implementation.
        /// </summary>
        /// <returns>true, if successful initialization; otherwise, false</returns>
        public override bool Initialize()
        {
            this.Load(this.tranMasterId);
            return true;
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Persists the next value off current editting object to data store.
        /// </summary>
        /// <returns>true, if successfully persisted; otherwise, false</returns>
        protected override bool PersistCore()
        {
            // The preview is read-only, and saving is not supported.
            throw new NotSupportedException();
        }
        /// <summary>
        /// Gets the next value off current editting object to recent business-layer data state.
        /// </summary>
        /// <returns>true, if successfully refreshed; otherwise, false</returns>
        protected override bool RefreshCore()
        {
            this.Load(this.tranMasterId);
            return true;
        }


        private void Load(long tranMasterId)
        {
            // The service call runs inside TryExecute.
            this.TryExecute(() =>
            {
                this.TranMaster = WcfFactoryController.Invoke<ICodeLibrary, TranMasterLedgerEntriesPreview>(c => c.PreviewLedgerEntries(tranMasterId, isDeposit));

                // The first entry is selected by default. SelectedTran is null when the preview
                // has no entries.
                this.SelectedTran = TranMaster.TranLedgerEntriesPreview.FirstOrDefault();
            });
        }
        #endregion

    }
}
