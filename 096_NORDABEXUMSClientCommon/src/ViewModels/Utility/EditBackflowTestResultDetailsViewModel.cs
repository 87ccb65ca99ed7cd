using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Client.ViewModels.Utility;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using FormMode = NORDABEX.UMS.FWK.UI.FormMode;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using System;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using ClientExceptionName = NORDABEX.UMS.FWK.UI.ControlEnumerations.ClientExceptionName;

namespace NORDABEX.UMS.Client.Common.ViewModels.Utility
{
	/// <summary>
	/// ViewModel class for editing backflow test result details
	/// </summary>
	public class EditBackflowTestResultDetailsViewModel : ViewModelBase
	{
		#region ---------- Fields ----------
		/// <summary>
		/// Validation errors stay hidden until this is set, so the dialog opens without red borders
		/// on fields the user has not touched yet.
		/// </summary>
		bool _IsValidating;
		/// <summary>
		/// Created once in the constructor; the company settings it reads are fixed for the life of
		/// this dialog.
		/// </summary>
		readonly EditBackflowTestResultHelper EditBackflowTestResultHelper; // store settings on this separate class so it can be used elsewhere
		readonly SyncObservableCollection<TestResultViewModel> _AllTestResults;

		BackflowTestResultViewModel _ActiveBackflowTestResult;

		/// <summary>
		/// Reference count rather than a flag, so nested or overlapping busy periods keep the wait
		/// cursor until the last one ends.
		/// </summary>
		int _UseWaitCursor;

		// commands
		readonly DelegateCommand _OKCommand;
		readonly DelegateCommand _CloseCommand;
		#endregion

		#region ---------- Properties ----------
		/// <summary>
		/// Returns the certificate assigned to this test result
		/// </summary>
		public CertificateViewModel SelectedCertificate
		{
			get
			{
				if (ActiveBackflowTestResult == null ||
					ActiveBackflowTestResult.Result == null)
				{
					return null;
				}

				return ActiveBackflowTestResult.Result.Certification;
			}
		}

		/// <summary>
		/// Returns the test kit assigned to this test result
		/// </summary>
		public TestKitViewModel SelectedTestKit
		{
			get
			{
				if (ActiveBackflowTestResult == null ||
					ActiveBackflowTestResult.Result == null ||
					ActiveBackflowTestResult.Result.Calibration == null)
				{
					return null;
				}

				return ActiveBackflowTestResult.Result.Calibration.TestKit;
			}
		}

		/// <summary>
		///  Indicates whether a test kit has been selected for this test
		/// </summary>
		public bool HasSelectedTestKit
		{
			get
			{
				return SelectedTestKit != null &&
					SelectedTestKit.TestKitID > 0;
			}
		}

		/// <summary>
		/// Returns the backflow device being tested
		/// </summary>
		public NORDABEX.UMS.Client.ViewModels.Inventory.InventoryItemBackflowViewModel SelectedBackflowDetail
		{
			get
			{
				if (ActiveBackflowTestResult == null)
				{
					return null;
				}

				return ActiveBackflowTestResult.BackflowTested;
			}
		}

		/// <summary>
		/// Returns the test company
		/// </summary>
		public TestingCompanyViewModel SelectedTestingCompany
		{
			get
			{
				if (ActiveBackflowTestResult == null ||
					ActiveBackflowTestResult.Result == null)
				{
					return null;
				}

				return ActiveBackflowTestResult.Result.TestingCompany;
			}
		}

		/// <summary>
		/// Returns whether a company has been set up or not
		/// </summary>
		public bool IsCompanySetUp => EditBackflowTestResultHelper.IsCompanySetUp;

		/// <summary>
		/// Indicates if test kit info is required
		/// </summary>
		public bool IsTestKitRequired => EditBackflowTestResultHelper.IsTestKitRequired;

		/// <summary>
		/// Indicates if active cert is required
		/// </summary>
		public bool IsActiveCertRequired => EditBackflowTestResultHelper.IsActiveCertRequired;

		/// <summary>
		/// Returns the number of months before the kit must be re-calibrated
		/// </summary>
		public int TestKitRecalibrationMonths => EditBackflowTestResultHelper.TestKitRecalibrationMonths;

		/// <summary>
		/// Returns the collection of all possible test results
		/// </summary>
		public System.Collections.Generic.IEnumerable<TestResultViewModel> AllTestResults => _AllTestResults;

		/// <summary>
		/// Returns or sets the active test result
		/// </summary>
		public BackflowTestResultViewModel ActiveBackflowTestResult
		{
			get { return _ActiveBackflowTestResult; }
			// Switching results detaches the old one before attaching the new one; every property
			// derived from the active result is then re-raised because none of them notify on
			// their own.
			set
			{
				if (_ActiveBackflowTestResult == value) { return; }

				if (_ActiveBackflowTestResult != null) { DetachTestResult(_ActiveBackflowTestResult); }
				_ActiveBackflowTestResult = value;
				if (_ActiveBackflowTestResult != null) { AttachTestResult(_ActiveBackflowTestResult); }

				// TestDate is raised first so the calibration and certificate checks bound to it
				// re-evaluate against the new result's date.
				OnPropertyChanged(() => TestDate);
				OnPropertyChanged(() => ActiveBackflowTestResult);
				OnPropertyChanged(() => HasActiveBackflowTestResult);
				OnPropertyChanged(() => SelectedCertificate);
				OnPropertyChanged(() => SelectedTestKit);
				OnPropertyChanged(() => SelectedBackflowDetail);
				OnPropertyChanged(() => SelectedTestingCompany);
				OnPropertyChanged(() => IsTestDateCalibrated);
				OnPropertyChanged(() => SelectedCertificateExpirationDate);
			}
		}

		/// <summary>
		/// Indicates whether an active backflow test result has been selected
		/// </summary>
		public bool HasActiveBackflowTestResult => ActiveBackflowTestResult != null;
		#endregion

		#region --------- View Bound Properties ---------
		/// <summary>
		/// Indicates whether test kit calibration is valid for this test
		/// </summary>
		public bool IsTestDateCalibrated
		{
			get
			{
				// With no kit, or a kit with ID 0 or less, there is nothing to check, so the date
				// counts as calibrated and the rule passes.
				if (!HasSelectedTestKit) { return true; }

				// get the test date
				var TestDate = this.TestDate;

				// check when the device was last calibrated
				var LastCalibration = SelectedTestKit.Calibrations.OrderByDescending(o => o.CalibrationDate).Where(o => o.CalibrationDate <= TestDate).FirstOrDefault();
				// No calibration on or before the test date means the kit was never calibrated for
				// this test, which fails the rule.
				if (LastCalibration == null) { return false; }

				// if months are set, check whether it's still calibrated
				if (TestKitRecalibrationMonths <= 0) { return true; }

				// Example: calibrated 15 Jan with 12 months allowed gives a limit of 15 Jan the
				// next year; a test on that day still passes, one a day later fails.
				return (LastCalibration.CalibrationDate.AddMonths(TestKitRecalibrationMonths) >= TestDate);
			}
		}

		/// <summary>
		/// Returns the expiration date of the selected certificate
		/// </summary>
		public DateTime SelectedCertificateExpirationDate
		{
			// MaxValue makes the date-maximum rule on TestDate always pass when a certificate is
			// not required or none is assigned.
			get
			{
				// only check expiration dates when the cert is required
				if (!IsActiveCertRequired || SelectedCertificate == null) { return DateTime.MaxValue; }

				// return the date so the operator knows how much time they have left
				return SelectedCertificate.ExpirationDate;
			}
		}

		/// <summary>
		/// Returns or sets the test date
		/// </summary>
		[NordabexIsTruePropertyAttribute("IsTestDateCalibrated", ClientExceptionName.TestKitNotCalibrated)]
		[NordabexDateMaximumPropertyAttribute("SelectedCertificateExpirationDate", ClientExceptionName.CertificateExpired)]
		public DateTime TestDate
		{
			get
			{
				// MinValue lets the calibration check find no calibration date at or before it, so
				// it fails rather than throws when a kit is set without a result.
				if (ActiveBackflowTestResult == null)
				{
					return DateTime.MinValue;
				}

				// Assumes Result is set whenever an active result exists; AttachTestResult throws
				// otherwise.
				return ActiveBackflowTestResult.Result.TestDate;
			}
			set
			{
				if (ActiveBackflowTestResult == null) { return; }
				// Skipping unchanged values avoids re-running the calibration check on every
				// binding refresh.
				if (ActiveBackflowTestResult.Result.TestDate == value) { return; }

				ActiveBackflowTestResult.Result.TestDate = value;
				OnPropertyChanged(() => TestDate);
				// The calibration rule depends on the date, so it must be re-raised with it for
				// the attribute validation to see the new value.
				OnPropertyChanged(() => IsTestDateCalibrated);
			}
		}
		#endregion

		#region --------- Validation ---------
		/// <summary>
		/// Returns or sets whether this viewmodel is validating
		/// </summary>
		public bool IsValidating
		{
			get { return _IsValidating; }
			set
			{
				if (_IsValidating == value) { return; }

				_IsValidating = value;
				// Pushes validation on to the child result so its own errors show too; it is never
				// turned back off here.
				if (ActiveBackflowTestResult != null) { ActiveBackflowTestResult.IsValidating = true; }

				// Every property is re-raised so bound fields query the indexer again and show or
				// clear errors together.
				NotifyAllPropertiesChanged();
			}
		}

		/// <summary>
		/// Implements the indexer for the IDataErrorInfo interface
		/// </summary>
		public override string this[string columnName]
		{
			get
			{
				// Blank while not validating, so no errors appear before the first save attempt.
				if (!IsValidating)
				{
					return string.Empty;
				}

				return base[columnName];
			}
		}

		/// <summary>
		/// Returns whether this viewmodel is valid or not
		/// </summary>
		public override bool IsValid => base.IsValid && HasActiveBackflowTestResult && ActiveBackflowTestResult.IsValid;
		#endregion

		#region --------- Other Public Properties ---------
		/// <summary>
		/// Returns the form title
		/// </summary>
		public string FormText => GetFormText();

		/// <summary>
		/// Gets or sets the owner window
		/// </summary>
		/// <value>The owner window.</value>
		public Window OwnerWindow { get; set; }

		/// <summary>
		/// Indicates whether our dialog should show the waiting cursor or not
		/// </summary>
		public bool UseWaitCursor
		{
			// True while any caller still holds a reference.
			get { return _UseWaitCursor > 0; }
			set
			{
				// push the ref count based on whether this thread is setting it or not
				if (value)
				{
					System.Threading.Interlocked.Increment(ref _UseWaitCursor);
				}
				else
				{
					System.Threading.Interlocked.Decrement(ref _UseWaitCursor);
				}

				OnPropertyChanged(() => UseWaitCursor);
			}
		}

		/// <summary>
		/// Returns the command used to save changes
		/// </summary>
		public ICommand OKCommand => _OKCommand;

		/// <summary>
		/// Returns the command used to close the form
		/// </summary>
		public ICommand CloseCommand => _CloseCommand;
		#endregion

		#region --------- Events ---------
		/// <summary>
		/// Event fired when the form is requested to close
		/// </summary>
		public event EventHandler<NORDABEX.UMS.Client.ViewModels.RequestCloseEventArgs> RequestClose;
		#endregion

		#region --------- Constructor ---------
		public EditBackflowTestResultDetailsViewModel()
		{
			// set up the helper
			EditBackflowTestResultHelper = new EditBackflowTestResultHelper();

			// fetch all the test results in the system
			_AllTestResults = new SyncObservableCollection<TestResultViewModel>();
			// Loaded synchronously in the constructor; a remote failure here prevents the dialog
			// from being built.
			var AllTestResults = RemoteObjects.Invoke<IDeviceUtils, ModelCollection<TestResult>>(r => { return r.ListTestResults(); });
			_AllTestResults.AddRange(AllTestResults.Select(o => new TestResultViewModel(o)));

			// set up commands
			_OKCommand = new DelegateCommand(DoSaveCommand, CanDoSaveCommand);
			_CloseCommand = new DelegateCommand(DoCloseCommand, CanDoCloseCommand);
		}
		#endregion

		#region --------- Commands ---------
		/// <summary>
		/// Performs the save command
		/// </summary>
		void DoSaveCommand()
		{
			if (!CanDoSaveCommand()) { return; }

			// ensure we're validating
			IsValidating = true;
			// Setting IsValidating first makes the errors visible when this returns early, so the
			// user sees why nothing was saved.
			if (!IsValid) { return; }

			// Paired with the decrement in finally so the count returns to zero even when
			// persisting throws.
			UseWaitCursor = true;

			try
			{
				// persist the changes
				RemoteObjects.Invoke<IDevice>(r =>
				{
					r.PersistBackflowTestResult(ActiveBackflowTestResult.Model);
				});

				// close the form
				RaiseRequestClose(true);
			}
			catch (FacadeException Ex)
			{
				// A failed save leaves the dialog open with the edits intact so the user can
				// correct and retry.
				this.ShowMessageBox(OwnerWindow, CustomMessage.Get(Ex), GetFormText(), MessageBoxButton.OK, MessageBoxImage.Stop);
			}
			catch (Exception Ex)
			{
				this.ShowMessageBox(OwnerWindow, CustomMessage.Get(Ex), GetFormText(), MessageBoxButton.OK, MessageBoxImage.Stop);
			}
			finally
			{
				UseWaitCursor = false;
			}
		}

		/// <summary>
		/// Checks whether the save command can run
		/// </summary>
		bool CanDoSaveCommand() => HasActiveBackflowTestResult;

		/// <summary>
		/// Performs the close command
		/// </summary>
		void DoCloseCommand()
		{
			if (!CanDoCloseCommand()) { return; }

			RaiseRequestClose(false);
		}

		/// <summary>
		/// Checks whether the close command can run
		/// </summary>
		bool CanDoCloseCommand() => true;
		#endregion

		#region --------- Setup Methods ---------
		/// <summary>
		/// Attaches properties and events to our child test result viewmodel
		/// </summary>
		/// <param name="BackflowTestResult"></param>
		void AttachTestResult(BackflowTestResultViewModel BackflowTestResult)
		{
			// Result is checked too, because every step below dereferences it.
			if (BackflowTestResult == null || BackflowTestResult.Result == null) { throw new ArgumentNullException("BackflowTestResult"); }

			// get the selected test result type
			ActiveBackflowTestResult.Result.Result = AllTestResults.Where(o => o.TestResultID == ActiveBackflowTestResult.Result.TestResultID).FirstOrDefault();

			// reload the test kit calibration
			if (SelectedTestKit != null)
			{
				// Calibrations are fetched whenever a result is attached, so IsTestDateCalibrated
				// has dates to compare against.
				var AllCalibrations = RemoteObjects.Invoke<ICommonUtils, ModelCollection<Calibration>>(r => { return r.GetCalibrations(SelectedTestKit.Model); });
				SelectedTestKit.Calibrations.AddRange(AllCalibrations.Select(o => new CalibrationViewModel(o)));
			}
		}

		/// <summary>
		/// Detaches properties and events to our child test result view model
		/// </summary>
		/// <param name="BackflowTestResult"></param>
		void DetachTestResult(BackflowTestResultViewModel BackflowTestResult)
		{
			if (BackflowTestResult == null) { throw new ArgumentNullException("BackflowTestResult"); }
		}
		#endregion

		#region --------- IRequestClose Members ---------
		void RaiseRequestClose(bool DialogResult)
		{
			RequestClose?.Invoke(this, new RequestCloseEventArgs(DialogResult));
		}
		#endregion

		#region --------- Formatting Methods ---------
		string GetFormText()
		{
			return AccessManager.GetFormText("EditBackflowTestResultDetails", FormMode.View);
		}
		#endregion
	}
}
