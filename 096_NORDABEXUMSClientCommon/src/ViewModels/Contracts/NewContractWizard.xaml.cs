/*
 * Implements a wizard for creating a new contract. The form view model owns one ContractViewModel,
 * seeded with default values and with the IDs passed in, and every page edits that same object.
 * Each page reaches the form through `FormModel` cast to the form type. The general page fetches
 * contract rates on a background thread while it raises `IsLoading`, and none of the three pages
 * lets the wizard finish. On a forward move, the general and notes pages turn on data-annotation
 * validation and refresh all properties. They then check only their own fields and turn validation
 * off again once those fields pass.
 */
namespace NORDABEX.UMS.Client.Common.ViewModels.Contracts
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Threading;
    using System.Windows;
    using NORDABEX.UMS.Client.Utils;
    using NORDABEX.UMS.Client.ViewModels.Contracts;
    using NORDABEX.UMS.Client.ViewModels.Wizards;
    using NORDABEX.UMS.Client.Common.ViewModels.Payments;
    using NORDABEX.UMS.FWK.UI;
    using NORDABEX.UMS.Interfaces;
    using NORDABEX.UMS.Shared.Models;
    using NORDABEX.UMS.Shared.Models.Common;

    /// <summary>
    /// Shared state for every page of the wizard; the constructor sets only `Contract` and the form
    /// text.
    /// </summary>
    public class NewContractWizardFormViewModel : WizardFormViewModel
    {
        public ContractViewModel Contract { get; set; }
        public NewPaymentViewModel NewPaymentViewModel { get; set; }
        public bool ShowContractOnFinish { get; set; }

        /// <summary>
        /// Validation starts switched off so that a freshly created contract shows no errors. Pages
        /// turn it on only while they validate a forward move.
        /// </summary>
        public NewContractWizardFormViewModel(int serviceLocationID, int customerID, int locationID, string locationNo)
        {
            FormText = ResourceHolder.GetString("NewContractWizard");

            this.Contract = new ContractViewModel(new Contract());
            this.Contract.ContractType = ContractType.Regular;
            this.Contract.ContractStatus = ContractStatus.Active;
            this.Contract.StartDate = DateTime.Now;
            this.Contract.DateCreated = DateTime.Now;
            this.Contract.IsDataAnnotationValidationEnabled = false;
            // The ServiceLocation and Customer objects carry only their IDs. The ServiceLocation
            // must be created before its Location is assigned below, or that assignment would
            // dereference null.
            this.Contract.Model.ServiceLocation = new ServiceLocation()
            {
                ServiceLocationID = serviceLocationID
            };
            this.Contract.Model.Customer = new Customer() { CustomerID = customerID };
            this.Contract.Model.ServiceLocation.Location = new Location() { LocationID = locationID, LocationNo = locationNo };
        }
    }

    /// <summary>
    /// Page where the contract rate, type and number are chosen, with the rate list loaded from the
    /// remote code library.
    /// </summary>
    public class NewContractWizardGeneralPageViewModel : WizardPageViewModel
    {
        #region Field

        private ObservableCollection<ContractRate> _ContractRates;
        private bool _IsLoading;
        #endregion

        #region Properties

        public bool IsLoading
        {
            get
            {
                return _IsLoading;
            }
            set
            {
                if (_IsLoading != value)
                {
                    _IsLoading = value;
                    OnPropertyChanged(() => IsLoading);
                }
            }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Loading starts here on another thread, so `ContractRates` stays null until the call
        /// returns.
        /// </summary>
        public NewContractWizardGeneralPageViewModel(int billPeriodID, int serviceID)
        {
            Name = ResourceHolder.GetString("GeneralInfo");
            Load(billPeriodID, serviceID);
        }

        #endregion

        #region Properties

        public NewContractWizardFormViewModel FormViewModel
        {
            get
            {
                return FormModel as NewContractWizardFormViewModel;
            }
        }

        /// <summary>
        /// Every ContractType value except `None`, so the placeholder value cannot be picked.
        /// </summary>
        public IEnumerable<ContractType> ContractTypes
        {
            get
            {
                return Enum.GetValues(typeof(ContractType)).Cast<ContractType>().Where(o => o != ContractType.None);
            }
        }

        public ObservableCollection<ContractRate> ContractRates
        {
            get
            {
                return this._ContractRates;
            }

            // Assigned from the load thread; the setter raises a change notification so the bound
            // list refreshes.
            private set
            {
                _ContractRates = value;
                OnPropertyChanged(() => ContractRates);
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Starts the load on a background thread and does not wait for it; the constructor returns
        /// right away.
        /// </summary>
        private void Load(int billPeriodID, int serviceID)
        {
            Thread loadThread = new Thread(() => LoadCore(billPeriodID, serviceID));
            loadThread.Name = "NewContractWizardGeneralPageViewModel.loadThread";
            loadThread.Start();
        }

        /// <summary>
        /// `IsLoading` stays true for the whole fetch, and `finally` clears it even when the fetch
        /// throws. On failure the minimum display time is skipped and an error box is shown
        /// instead.
        /// </summary>
        private void LoadCore(int billPeriodID, int serviceID)
        {
            try
            {
                IsLoading = true;
                DateTime startTime = DateTime.Now;

                // Rates are requested for the current company, the given service and the given
                // bill period.
                ContractRates = RemoteObjects.Invoke((ICodeLibrary o) => o.ListContractRates(AccessManager.CompanyID, true, serviceID, billPeriodID));

                // If the call took 0.3 s, the thread keeps sleeping until 0.75 s after
                // `startTime`, so the loading state never flickers by too quickly.
                SimulateProcessTimeIfNeeded(startTime, 0.75);
            }
            catch
            {
                ShowError();
            }
            finally
            {
                IsLoading = false;
            }
        }

        #endregion

        #region Wizard Methods

        protected override bool GetCanMoveNextCore()
        {
            return true;
        }

        protected override bool GetCanMoveBackCore()
        {
            return true;
        }

        protected override bool GetCanFinishCore()
        {
            return false;
        }

        protected override bool GetCanCancelCore()
        {
            return true;
        }

        protected override void OnActivated(MoveDirection Direction)
        {
        }

        protected override void OnDeactivated(MoveDirection Direction)
        {
        }

        /// <summary>
        /// Raising every property change after enabling validation makes bound fields show their
        /// errors. Only the rate, type and number decide the result. On failure, validation stays
        /// on so errors keep updating while the user fixes them.
        /// </summary>
        protected override bool ValidateMoveNextCore()
        {
            FormViewModel.Contract.IsDataAnnotationValidationEnabled = true;
            FormViewModel.Contract.NotifyAllPropertiesChanged();

            var isValid = false;
            if (!FormViewModel.Contract.HasPropertyError(() => FormViewModel.Contract.ContractRate) &&
                !FormViewModel.Contract.HasPropertyError(() => FormViewModel.Contract.ContractType) &&
                !FormViewModel.Contract.HasPropertyError(() => FormViewModel.Contract.ContractNo))
            {
                isValid = true;
                FormViewModel.Contract.IsDataAnnotationValidationEnabled = false;
            }

            return isValid;
        }

        protected override bool ValidateMoveBackCore()
        {
            return true;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Runs through `Invoke` because it is called from the load thread, and the message box
        /// must be shown on the UI thread.
        /// </summary>
        private void ShowError()
        {
            Invoke(() => MessageBox.Show(
                    ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.InitializeObjectError),
                    FormViewModel.FormText,
                    MessageBoxButton.OK,
                    MessageBoxImage.Error));
        }

        /// <summary>
        /// Example: a start of 10:00:00.000 with 0.75 gives an end of 10:00:00.750. The loop sleeps
        /// in 100 ms steps, so it can overshoot by up to about 100 ms, and it does not sleep at all
        /// if that time has already passed.
        /// </summary>
        private void SimulateProcessTimeIfNeeded(DateTime startTime, double minimumProcessSeconds)
        {
            DateTime scheduledEndTime = startTime.AddSeconds(minimumProcessSeconds);

            while (DateTime.Now < scheduledEndTime)
            {
                Thread.Sleep(100);
            }
        }

        #endregion
    }

    /// <summary>
    /// Page for the contract memo; a forward move is checked only against `ContractMemo`, with the
    /// same validation toggling as the general page.
    /// </summary>
    public class NewContractWizardNotesPageViewModel : WizardPageViewModel
    {
        public NewContractWizardNotesPageViewModel()
        {
            Name = ResourceHolder.GetString("EnterNotes");
        }

        public NewContractWizardFormViewModel FormViewModel
        {
            get
            {
                return this.FormModel as NewContractWizardFormViewModel;
            }
        }

        #region Wizard Methods

        protected override bool GetCanMoveNextCore()
        {
            return true;
        }

        protected override bool GetCanMoveBackCore()
        {
            return true;
        }

        protected override bool GetCanFinishCore()
        {
            return false;
        }

        protected override bool GetCanCancelCore()
        {
            return true;
        }

        protected override void OnActivated(MoveDirection Direction)
        {
        }

        protected override void OnDeactivated(MoveDirection Direction)
        {
        }

        protected override bool ValidateMoveNextCore()
        {
            FormViewModel.Contract.IsDataAnnotationValidationEnabled = true;
            FormViewModel.Contract.NotifyAllPropertiesChanged();

            var isValid = false;

            if (!FormViewModel.Contract.HasPropertyError(() => FormViewModel.Contract.ContractMemo))
            {
                isValid = true;
                FormViewModel.Contract.IsDataAnnotationValidationEnabled = false;
            }

            return isValid;
        }

        protected override bool ValidateMoveBackCore()
        {
            return true;
        }

        #endregion
    }

    /// <summary>
    /// Welcome page with nothing to validate; it is the first page, so moving back is disabled.
    /// </summary>
    public class NewContractWizardStartPageViewModel : WizardPageViewModel
    {
        public NewContractWizardStartPageViewModel()
        {
            Name = ResourceHolder.GetString("WelcomeToNewContractWizardName");
        }

        public NewContractWizardFormViewModel FormViewModel
        {
            get
            {
                return FormModel as NewContractWizardFormViewModel;
            }
        }

        #region Wizard Methods

        protected override bool GetCanMoveNextCore()
        {
            return true;
        }

        protected override bool GetCanMoveBackCore()
        {
            return false;
        }

        protected override bool GetCanFinishCore()
        {
            return false;
        }

        protected override bool GetCanCancelCore()
        {
            return true;
        }

        protected override void OnActivated(MoveDirection Direction)
        {
        }

        protected override void OnDeactivated(MoveDirection Direction)
        {
        }

        protected override bool ValidateMoveNextCore()
        {
            return true;
        }

        protected override bool ValidateMoveBackCore()
        {
            return true;
        }

        #endregion
    }
}
