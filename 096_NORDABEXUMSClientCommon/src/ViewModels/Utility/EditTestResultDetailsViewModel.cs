/*
 * Edits the details of one existing test result in a dialog. The constructor loads the list of
 * test results and sets up the OK and Close commands. Setting ActiveTestResult attaches it: its
 * Result is linked to the matching list entry by ID, and the calibrations of its test kit are
 * loaded. All derived properties are then re-notified. Validation stays off until OK is pressed.
 * DoSaveCommand then switches IsValidating on, checks IsValid and persists the model remotely. On
 * success it raises RequestClose with true; on failure it shows a message box and leaves the
 * dialog open. Close raises RequestClose with false.
 */
#region references
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Input;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Client.ViewModels.Inventory;
using NORDABEX.UMS.Client.ViewModels.Utility;
using ClientDataAnnotation = NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using ClientExceptionName = NORDABEX.UMS.FWK.UI.ControlEnumerations.ClientExceptionName;
using ErrorType = NORDABEX.UMS.Client.Utils.Enumerations.ErrorType;
#endregion references

namespace NORDABEX.UMS.Client.Common.ViewModels.Utility
{
    public class EditTestResultDetailsViewModel : ViewModelBase
    {
        //------------------------------------------------------------------------------
        #region fields
        private bool _IsValidating;
        /// <summary>
        /// Supplies the company-setting flags that the validation properties below depend on.
        /// </summary>
        private readonly EditBackflowTestResultHelper EditTestResultHelper;
        /// <summary>
        /// Loaded once in the constructor; AttachTestResult searches it by TestResultID.
        /// </summary>
        private readonly SyncObservableCollection<TestResultViewModel> _AllTestResults;
        private GenericTestResultViewModel _ActiveTestResult;
        /// <summary>
        /// A counter rather than a bool, so nested busy sections keep the wait cursor until the
        /// outermost one ends; for example true, true, false leaves it at 1, which still shows the
        /// cursor.
        /// </summary>
        private int _UseWaitCursor;
        private readonly DelegateCommand _OKCommand;
        private readonly DelegateCommand _CloseCommand;
        #endregion fields

        //------------------------------------------------------------------------------
        #region properties
        public CertificateViewModel SelectedCertificate
        {
            get
            {
                // Each link of the chain is checked, so a missing active result or missing Result
                // gives null instead of throwing.
                if (null == ActiveTestResult || null == ActiveTestResult.Result)
                    return null;
                return ActiveTestResult.Result.Certification;
            }
        }


        public TestKitViewModel SelectedTestKit
        {
            get
            {
                if (null == ActiveTestResult || null == ActiveTestResult.Result || null == ActiveTestResult.Result.Calibration)
                    return null;
                return ActiveTestResult.Result.Calibration.TestKit;
            }
        }

        public bool HasSelectedTestKit
        {
            get
            {
                // A kit with an ID of zero or less counts as no kit, so IsTestDateCalibrated skips
                // its check.
                return null != SelectedTestKit && SelectedTestKit.TestKitID > 0;
            }
        }

        public InventoryItemViewModel SelectedInventoryItemDetail
        {
            get
            {
                if (null == ActiveTestResult)
                    return null;
                return ActiveTestResult.ItemTested;
            }
        }

        public TestingCompanyViewModel SelectedTestingCompany
        {
            get
            {
                if (null == ActiveTestResult || null == ActiveTestResult.Result)
                    return null;
                return ActiveTestResult.Result.TestingCompany;
            }
        }


        

        public bool IsCompanySetUp
        {
            get
            {
                return EditTestResultHelper.IsCompanySetUp;
            }
        }

        public bool IsTestKitRequired
        {
            get
            {
                return EditTestResultHelper.IsTestKitRequired;
            }
        }

        public bool IsActiveCertRequired
        {
            get
            {
                return EditTestResultHelper.IsActiveCertRequired;
            }
        }

        public int TestKitRecalibrationMonths
        {
            get
            {
                return EditTestResultHelper.TestKitRecalibrationMonths;
            }
        }

        
        public IEnumerable<TestResultViewModel> AllTestResults
        {
            get
            {
                return _AllTestResults;
            }
        }

        public GenericTestResultViewModel ActiveTestResult
        {
            get
            {
                return _ActiveTestResult;
            }
            set
            {
                if (ReferenceEquals(_ActiveTestResult, value))
                    return;
                // The old result is detached before the new one is attached, and attaching runs
                // only for a non-null value.
                if (null != _ActiveTestResult)
                    DetachTestResult(_ActiveTestResult);
                _ActiveTestResult = value;
                if (null != _ActiveTestResult)
                    AttachTestResult(_ActiveTestResult);

                // All of these getters derive from ActiveTestResult, so every one of them is
                // re-notified when it changes.
                OnPropertyChanged(() => TestDate);
                OnPropertyChanged(() => ActiveTestResult);
                OnPropertyChanged(() => HasActiveInventoryItemTestResult);

                OnPropertyChanged(() => SelectedCertificate);
                OnPropertyChanged(() => SelectedTestKit);
                OnPropertyChanged(() => SelectedInventoryItemDetail);
                OnPropertyChanged(() => SelectedTestingCompany);

                OnPropertyChanged(() => IsTestDateCalibrated);
                OnPropertyChanged(() => SelectedCertificateExpirationDate);
            }
        }

        public bool HasActiveInventoryItemTestResult
        {
            get
            {
                return null != ActiveTestResult;
            }
        }
        /// <summary>
        /// A plain auto-property with no change notification; the constructor sets it from its
        /// argument.
        /// </summary>
        public bool CanEditDetails { get; set; }

        public bool IsTestDateCalibrated
        {
            get
            {
                // Without a usable kit, the calibration rule passes.
                if (!HasSelectedTestKit)
                    return true;

                var testDate = TestDate;
                // Picks the most recent calibration on or before the test date. For example, with
                // calibrations 15 and 3 months before the test, the one 3 months before is chosen.
                var calibration = SelectedTestKit.Calibrations.Where(o => o.CalibrationDate <= testDate).OrderByDescending(o => o.CalibrationDate).FirstOrDefault();
                // A kit that has no calibration on or before the test date fails the rule.
                if (null == calibration)
                    return false;

                // A recalibration interval of zero or less means a calibration never lapses.
                if (TestKitRecalibrationMonths <= 0)
                    return true;
                // Inclusive: with a 12-month interval, a calibration done 3 months before the test
                // gives 3 + 12 months, which still covers the test; a test exactly 12 months after
                // calibration also passes.
                return (calibration.CalibrationDate.AddMonths(TestKitRecalibrationMonths) >= testDate);
            }
        }

        public DateTime SelectedCertificateExpirationDate
        {
            get
            {
                // DateTime.MaxValue acts as an upper bound that no test date can exceed when no
                // certificate is required or none is selected.
                if (!IsActiveCertRequired || null == SelectedCertificate)
                    return DateTime.MaxValue;
                return SelectedCertificate.ExpirationDate;
            }
        }


        /// <summary>
        /// These attributes tie TestDate's validation to the two named properties. The indexer
        /// reports their errors only while IsValidating is on.
        /// </summary>
        [ClientDataAnnotation.NordabexIsTruePropertyAttribute("IsTestDateCalibrated", ClientExceptionName.RequiredTestDateNotCalibrated)]
        [ClientDataAnnotation.NordabexDateMaximumPropertyAttribute("SelectedCertificateExpirationDate", ClientExceptionName.RequiredTestDateIsAfterExpirationDate)]
        public DateTime TestDate
        {
            get
            {
                // MinValue stands for no active result. Otherwise Result is read directly, because
                // AttachTestResult throws if an attached result has no Result.
                if (null == ActiveTestResult)
                    return DateTime.MinValue;
                return ActiveTestResult.Result.TestDate;
            }
            set
            {
                if (null == ActiveTestResult)
                    return;
                if (ActiveTestResult.Result.TestDate == value)
                    return;
                ActiveTestResult.Result.TestDate = value;
                OnPropertyChanged(() => TestDate);

                // IsTestDateCalibrated depends on the test date, so it is re-raised with it.
                OnPropertyChanged(() => IsTestDateCalibrated);
            }
        }


        public bool IsValidating
        {
            get
            {
                return _IsValidating;
            }
            set
            {
                if (_IsValidating == value)
                    return;
                _IsValidating = value;

                if (null != ActiveTestResult)
                    ActiveTestResult.IsValidating = true;

                // Raising every property makes the bindings re-query the indexer, so errors appear
                // as soon as validation switches on.
                NotifyAllPropertiesChanged();
            }
        }

        public override string this[string columnName]
        {
            get
            {
                // Until the first save attempt, no column reports an error, so a freshly opened
                // dialog shows none.
                if (!IsValidating)
                    return string.Empty;

                return base[columnName];
            }
        }

        public override bool IsValid
        {
            get
            {
                // The && short-circuits, so ActiveTestResult.IsValid is read only when an active
                // result exists.
                return base.IsValid &&
                    HasActiveInventoryItemTestResult && ActiveTestResult.IsValid;
            }
        }

        public string FormText
        {
            get
            {
                return GetFormText();
            }
        }

        public Window OwnerWindow { get; set; }

        public bool UseWaitCursor
        {
            get
            {
                return _UseWaitCursor > 0;
            }
            set
            {
                // The Interlocked calls keep the counter consistent if the property is set from
                // more than one thread.
                if (value)
                    System.Threading.Interlocked.Increment(ref _UseWaitCursor);
                else
                    System.Threading.Interlocked.Decrement(ref _UseWaitCursor);

                OnPropertyChanged(() => UseWaitCursor);
            }
        }

        public ICommand OKCommand
        {
            get
            {
                return _OKCommand;
            }
        }

        public ICommand CloseCommand
        {
            get
            {
                return _CloseCommand;
            }
        }

        #endregion properties

        //------------------------------------------------------------------------------
        #region events
        public event EventHandler<RequestCloseEventArgs> RequestClose;
        #endregion events

        //------------------------------------------------------------------------------
        #region constructor
        public EditTestResultDetailsViewModel(bool canEditDetails = true)
        {
            EditTestResultHelper = new EditBackflowTestResultHelper();

            _AllTestResults = new SyncObservableCollection<TestResultViewModel>();
            var testResults = RemoteObjects.Invoke<IDeviceUtils, Shared.Models.ModelCollection<Shared.Models.TestResult>>(r => r.ListTestResults());
             
            _AllTestResults.AddRange(testResults.Select(o => new TestResultViewModel(o)));

            // Each command pairs an action with its can-execute check; OK is enabled only while a
            // result is active.
            _OKCommand = new DelegateCommand(DoSaveCommand, CanDoSaveCommand);
            _CloseCommand = new DelegateCommand(DoCloseCommand, CanDoCloseCommand);

            CanEditDetails = canEditDetails;
        }
        #endregion constructor

        //------------------------------------------------------------------------------
        #region methods

        private void DoSaveCommand()
        {
            // Checked again here because the action can run without the can-execute check being
            // queried first.
            if (!CanDoSaveCommand())
                return;

            // Validation is turned on before IsValid is checked, so errors show in the UI even
            // when the save stops here.
            IsValidating = true;
            if (!IsValid)
                return;

            UseWaitCursor = true;

            try
            {
                // The dialog is asked to close with true only after the remote save returns, so a
                // failed save keeps it open.
                RemoteObjects.Invoke<IDevice>(r =>
                    r.PersistTestResult(ActiveTestResult.Model));

                RaiseRequestClose(true);
            }
            catch (NORDABEX.UMS.ExceptionManager.FacadeException ex)
            {
                // FacadeException is caught first and uses its own message overload; any other
                // exception falls through to the general handler below.
                this.ShowMessageBox(OwnerWindow, CustomMessage.Get((Exception)ex), GetFormText(), MessageBoxButton.OK, MessageBoxImage.Stop);
            }
            catch (Exception ex)
            {
                this.ShowMessageBox(OwnerWindow, CustomMessage.Get(ex, default(ErrorType)), GetFormText(), MessageBoxButton.OK, MessageBoxImage.Stop);
            }
            finally
            {
                // The finally block always lowers the wait-cursor counter, even after an error.
                UseWaitCursor = false;
            }
        }

        private bool CanDoSaveCommand()
        {
            return HasActiveInventoryItemTestResult;
        }

        private void DoCloseCommand()
        {
            if (!CanDoCloseCommand())
                return;

            RaiseRequestClose(false);
        }

        private bool CanDoCloseCommand()
        {
            return true;
        }

        private void AttachTestResult(GenericTestResultViewModel InventoryItemTestResult)
        {
            if (null == InventoryItemTestResult || null == InventoryItemTestResult.Result)
                throw new ArgumentNullException("InventoryItemTestResult");

            // Links the active result to the list entry with the same TestResultID; FirstOrDefault
            // yields null if no entry matches.
            ActiveTestResult.Result.Result = AllTestResults.Where(o => o.TestResultID == ActiveTestResult.Result.TestResultID).FirstOrDefault();

            if (null != SelectedTestKit)
            {
                // Loads the kit's calibrations so that IsTestDateCalibrated has dates to compare
                // against.
                var calibrations = RemoteObjects.Invoke<ICommonUtils, Shared.Models.ModelCollection<Shared.Models.Calibration>>(r => r.GetCalibrations(SelectedTestKit.Model));
                SelectedTestKit.Calibrations.AddRange(calibrations.Select(o => new CalibrationViewModel(o)));
            }

        }

        private void DetachTestResult(GenericTestResultViewModel InventoryItemTestResult)
        {
            // Only checks the argument; detaching needs no further work here.
            if (null == InventoryItemTestResult)
                throw new ArgumentNullException("InventoryItemTestResult");
        }

        private void RaiseRequestClose(bool DialogResult)
        {
            // The handler is copied to a local first, so unsubscribing between the null check and
            // the call cannot cause a null call.
            var handler = RequestClose;
            if (null != handler)
                handler(this, new RequestCloseEventArgs(DialogResult));
        }

        private String GetFormText()
        {
            // The form text is always requested for View mode, whatever CanEditDetails is set to.
            return AccessManager.GetFormText("EditInventoryItemTestResultDetails", FormMode.View);
        }
        #endregion methods
    }
}
