/*
 * Manages the list of deposit masters for one customer location in one of two modes. In normal
 * mode the list comes from the remote transaction service, filtered by company and by the customer
 * and location of Account, and each add, edit or delete goes to the server and then reloads. In
 * wizard mode, add and edit take the resulting view model from an out parameter and change the
 * in-memory DepositCodes collection, and delete only removes the item from that collection. Posted
 * deposits cannot be deleted, cannot be edited in wizard mode, and open as View in normal mode.
 * CreateInstance builds the controller, attaches a presenter if the view has none, and calls
 * Initialize.
 */
namespace NORDABEX.UMS.Client.Controllers.Deposits
{
    using NORDABEX.UMS.Client.Services;
    using NORDABEX.UMS.Client.Utils;
    using NORDABEX.UMS.Client.ViewModels.Common;
    using NORDABEX.UMS.Client.ViewModels.Deposits;
    using NORDABEX.UMS.ExceptionManager;
    using NORDABEX.UMS.FWK.UI;
    using NORDABEX.UMS.FWK.UI.Views;
    using NORDABEX.UMS.Interfaces;
    using System;
    using System.Linq;

    public class SetupDepositMasterController : UmsCodeSetupControllerBase<SetupDepositMasterViewModel>
    {
        private AccountViewModel _accountVm;
        /// <summary>
        /// Set once by the constructor, and it decides in every operation whether changes go to the
        /// local collection or to the server.
        /// </summary>
        private bool isWizardInstance;

        #region Private Constructors

        private SetupDepositMasterController(IUmsView uView, IUmsMessageService uMsgSvc, IUmsErrorService uErrSvc, AccountViewModel avm, bool isWizardInstance)
            : base(uView, uMsgSvc, uErrSvc)
        {
            this.isWizardInstance = isWizardInstance;
            // Goes through the setter, so PropertyChanged is raised only when avm is non-null,
            // because the field starts as null.
            Account = avm;
        }

        #endregion

        #region Public Properties

        public AccountViewModel Account
        {
            get
            {
                return _accountVm;
            }
            private set
            {
                // Compares references, so assigning the same account again raises no notification.
                if (_accountVm != value)
                {
                    _accountVm = value;
                    OnPropertyChanged(() => Account);
                }
            }
        }
        #endregion

        #region Private Properties

        private int CustomerID
        {
            get
            {
                // A missing account gives 0, so Refresh still runs and queries customer 0 instead
                // of failing.
                if (Account == null) return 0;
                return Account.CustomerID;
            }
        }

        private int LocationID
        {
            get
            {
                if (Account == null) return 0;
                return Account.LocationID;
            }
        }

        #endregion

        #region Accept Common Property

        protected override NORDABEX.UMS.FWK.UI.UMSActivity Activity
        {
            get { return NORDABEX.UMS.FWK.UI.UMSActivity.SETUP_DEPOSIT; }
        }

        #endregion

        #region Validation Properties

        /// <summary>
        /// Returns false in every case, regardless of mode or selection.
        /// </summary>
        protected override bool CanCloseCore()
        {
            return false;
        }

        #endregion

        #region Common Operations

        protected override void DoAddCore()
        {
            if (isWizardInstance)
            {
                DepositMasterViewModel newDepositMaster = default(DepositMasterViewModel);
                // In wizard mode the created view model comes back through out and is appended
                // locally, with no reload from the server.
                if (DepositMasterController.CreateNewDepositMaster(View.Presenter as System.Windows.Forms.IWin32Window, Account, true, out newDepositMaster))
                {
                    ViewModel.DepositCodes.Add(newDepositMaster);
                }
            }
            else
            {
                if (DepositMasterController.CreateNewDepositMaster(View.Presenter as System.Windows.Forms.IWin32Window, Account))
                {
                    Refresh();
                }
            }
        }

        protected override void DoEditCore()
        {
            // Example: a selected deposit with IsPosted true opens as View, and one with IsPosted
            // false opens as Edit. In wizard mode CanEditCore already excludes posted items, so
            // that mode always gets Edit.
            DepositMasterAction action =
                (ViewModel.SelectedItem.IsPosted == true) ?
                (DepositMasterAction.View) :
                (DepositMasterAction.Edit);

            if (isWizardInstance)
            {
                DepositMasterViewModel wizardedInstance = ViewModel.SelectedItem;
                DepositMasterViewModel fixedInstance = default(DepositMasterViewModel);
                if (DepositMasterController.EditDepositMaster(View.Presenter as System.Windows.Forms.IWin32Window, Account, ViewModel.SelectedItem.DepositMasterID, action, true, wizardedInstance, out fixedInstance))
                {
                    // Removal must happen first, while SelectedItem still points at the old entry.
                    // The returned instance then takes its place.
                    ViewModel.DepositCodes.Remove(ViewModel.SelectedItem);
                    ViewModel.DepositCodes.Add(fixedInstance);
                }
            }
            else
            {
                if (DepositMasterController.EditDepositMaster(View.Presenter as System.Windows.Forms.IWin32Window, Account, ViewModel.SelectedItem.DepositMasterID, action))
                {
                    Refresh();
                }
            }
        }

        protected override void DoDeleteCore()
        {
            if (isWizardInstance)
            {
                // Only the local collection changes here; nothing is sent to the server.
                ViewModel.DepositCodes.Remove(ViewModel.SelectedItem);
            }
            else
            {
                // Refresh runs only when TryExecute returns true; the lambda returns true once the
                // remote delete completes.
                if (TryExecute(
                    () =>
                    {
                        RemoteObjects.Invoke<ITransaction>(x => x.DeleteDepositMaster(ViewModel.SelectedItem.Model));
                        return true;
                    }
                    ))
                {
                    Refresh();
                }
            }
        }

        protected override bool CanEditCore()
        {
            if (isWizardInstance)
            {
                // Wizard mode also blocks editing of posted deposits, which normal mode would open
                // read-only.
                return (base.CanEditCore() && ViewModel.SelectedItem != null && !ViewModel.SelectedItem.IsPosted);
            }
            else
            {
                return (base.CanEditCore() && ViewModel.SelectedItem != null);
            }
        }

        protected override bool CanDeleteCore()
        {
            // Posted deposits cannot be deleted in either mode.
            return (base.CanDeleteCore() && ViewModel.SelectedItem != null && !ViewModel.SelectedItem.IsPosted);
        }

        #endregion

        #region Common Properties

        public override bool Initialize()
        {
            try
            {

                if (Refresh())
                {
                    // Unlike the deposit code screen, no window title is set here.
                    View.DataContext = this;
                    return true;
                }
            }
            catch (FacadeException fe)
            {
                MessageService.ShowError(ErrorService.GetErrorMessage(fe));
            }
            catch (Exception ex)
            {
                MessageService.ShowError(ErrorService.GetErrorMessage(ex));
            }
            return false;
        }

        public override bool Refresh()
        {
            try
            {


                // Customer and location come from Account and fall back to 0 when no account is
                // set.
                ViewModel = new SetupDepositMasterViewModel
                (
                    RemoteObjects.
                    Invoke<ITransaction, NORDABEX.UMS.Shared.Models.ModelCollection<NORDABEX.UMS.Shared.Models.Deposits.DepositMasterEx>>
                    (
                        tran => tran.ListDepositsForCustomerLocation(AccessManager.CompanyID, CustomerID, LocationID)
                    ).
                    Select(p => new DepositMasterViewModel(p))
                );

                return true;
            }
            catch (FacadeException fe)
            {
                MessageService.ShowError(ErrorService.GetErrorMessage(fe));
            }
            catch (Exception ex)
            {
                MessageService.ShowError(ErrorService.GetErrorMessage(ex));
            }
            return false;
        }

        public bool Refresh(AccountViewModel account)
        {
            // Account is set first so that Refresh queries the new customer and location. Passing
            // the same account still reloads, but raises no property change.
            Account = account;
            return Refresh();
        }
        #endregion

        public static SetupDepositMasterController CreateInstance(IUmsView v, System.Windows.Forms.IWin32Window p)
        {
            // Opens in normal mode with no account, so the list is requested for customer 0 and
            // location 0.
            return CreateInstance(v, p, null, false);
        }

        public static SetupDepositMasterController CreateInstance(IUmsView v, System.Windows.Forms.IWin32Window p, AccountViewModel avm, bool isWizardInstance)
        {
            SetupDepositMasterController controller =
                new SetupDepositMasterController(v, new UmsMessageService(p), new UmsErrorService(p as System.Windows.Forms.Form), avm, isWizardInstance);
            // An existing presenter is kept, and p is assigned only when the view has none.
            if (v.Presenter == null)
                v.Presenter = p as IUmsViewPresenter;

            // The result of Initialize is ignored, so the controller is returned even when loading
            // failed and its error was shown.
            controller.Initialize();
            return controller;
        }
    }
}
