/*
 * Holds the selections made in a wizard for entering a backflow test result: the tester, testing
 * company, certificate, test kit, installation and the active result objects. The constructor
 * loads the tester list once through a remote call and creates the helper that the company-setting
 * flags read from. Each selection setter raises a change notification only when the stored value
 * really changes. Any change of company reported by the access manager closes the wizard. That
 * subscription is removed again in OnDispose.
 */
#region references
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Client.ViewModels.Inventory;
using NORDABEX.UMS.Client.ViewModels.Utility;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using System.Collections.Generic;
using System.Linq;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Client.ViewModels.Wizards;
#endregion references

namespace NORDABEX.UMS.Client.Common.ViewModels.Utility
{
	public class BackflowTestResultEntryWizardViewModel : WizardFormViewModel
	{
		/// <summary>
		/// Created once in the constructor and never replaced; the four setting properties below
		/// read their values from it.
		/// </summary>
		private readonly EditBackflowTestResultHelper EditBackflowTestResultHelper;

		/// <summary>
		/// Filled only in the constructor and exposed as IEnumerable, so outside code can read the
		/// list but cannot add to it.
		/// </summary>
		private readonly SortableBindingList<TesterViewModel> _AllTesters;
		private TesterViewModel _SelectedTester;

		private TestingCompanyViewModel _SelectedTestingCompany;

		private CertificateViewModel _SelectedCertificate;

		private TestKitViewModel _SelectedTestKit;
		private bool _TestWithoutKit;

		private InstallationViewModel _SelectedInstallation;

        private BackflowTestResultViewModel _ActiveBackflowTestResult;
		private GenericTestResultViewModel _ActiveTestResult;
		private ModelCollection<GenericTestResult> _GenericTestResults;

		//--------------------------------------------------------------------------
		
		public bool IsCompanySetUp
		{
			get
			{
				// Read from the helper on each access; this class keeps no copy of the value.
				return EditBackflowTestResultHelper.IsCompanySetUp;
			}
		}

		public bool IsTestKitRequired
		{
			get
			{
				return EditBackflowTestResultHelper.IsTestKitRequired;
			}
		}

		public bool IsActiveCertRequired
		{
			get
			{
				return EditBackflowTestResultHelper.IsActiveCertRequired;
			}
		}

		public int TestKitRecalibrationMonths
		{
			get
			{
				return EditBackflowTestResultHelper.TestKitRecalibrationMonths;
			}
		}

		public IEnumerable<TesterViewModel> AllTesters
		{
			get
			{
				return _AllTesters;
			}
		}

		public TesterViewModel SelectedTester
		{
			get
			{
				return _SelectedTester;
			}
			set
			{
				// The comparison is by reference, so assigning the same instance does nothing,
				// while assigning a different instance with equal data still raises a
				// notification.
				if (ReferenceEquals(_SelectedTester, value))
					return;

				_SelectedTester = value;
				OnPropertyChanged(() => SelectedTester);
			}
		}

		public TestingCompanyViewModel SelectedTestingCompany
		{
			get
			{
				return _SelectedTestingCompany;
			}
			set
			{
				if (ReferenceEquals(_SelectedTestingCompany, value))
					return;

				_SelectedTestingCompany = value;
				OnPropertyChanged(() => SelectedTestingCompany);
			}
		}

		public CertificateViewModel SelectedCertificate
		{
			get
			{
				return _SelectedCertificate;
			}
			set
			{
				if (ReferenceEquals(_SelectedCertificate, value))
					return;

				_SelectedCertificate = value;
				OnPropertyChanged(() => SelectedCertificate);
			}
		}
		public TestKitViewModel SelectedTestKit
		{
			get
			{
				return _SelectedTestKit;
			}
			set
			{
				if (ReferenceEquals(_SelectedTestKit, value))
					return;

				_SelectedTestKit = value;
				OnPropertyChanged(() => SelectedTestKit);
			}
		}
		public bool TestWithoutKit
		{
			get
			{
				return _TestWithoutKit;
			}
			set
			{
				// A bool is compared by value, unlike the reference checks used by the other
				// setters.
				if (_TestWithoutKit == value)
					return;

				_TestWithoutKit = value;
				OnPropertyChanged(() => TestWithoutKit);
			}
		}

        public InstallationViewModel SelectedInstallation
        {
            get
            {
                return _SelectedInstallation;
            }
            set
            {
                if (ReferenceEquals(_SelectedInstallation, value))
                    return;

                _SelectedInstallation = value;
                OnPropertyChanged(() => SelectedInstallation);
            }
        }

        public BackflowTestResultViewModel ActiveBackflowTestResult
        {
            get
            {
                return _ActiveBackflowTestResult;
            }
            set
            {
                if (ReferenceEquals(_ActiveBackflowTestResult, value))
                    return;
                _ActiveBackflowTestResult = value;
                OnPropertyChanged(() => ActiveBackflowTestResult);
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
				_ActiveTestResult = value;
				OnPropertyChanged(() => ActiveTestResult);
			}
		}

		public ModelCollection<GenericTestResult> GenericTestResults
		{
			get
			{
				return _GenericTestResults;
			}
			set
			{
				if (ReferenceEquals(_GenericTestResults, value))
					return;
				_GenericTestResults = value;
				OnPropertyChanged(() => GenericTestResults);
			}
		}

		public BackflowTestResultEntryWizardViewModel()
		{
			FormText = ResourceHolder.GetString("BackflowTestResultEntry");

			_AllTesters = new SortableBindingList<TesterViewModel>();
			// The constructor waits for this remote call to return, so the wizard is built with
			// its tester list already loaded.
			var testers = RemoteObjects.Invoke<ICommonUtils, ModelCollection<Tester>>(r => r.GetTesters());

			// Each returned Tester is wrapped in a new TesterViewModel, in the order the call
			// returned them.
			_AllTesters.AddRange(testers.Select(o => new TesterViewModel(o)));

			EditBackflowTestResultHelper = new EditBackflowTestResultHelper();

			// OnDispose removes this handler, so company changes no longer reach the view model
			// once it is disposed.
			AccessManager.CompanyIDChanged += AccessManager_CompanyIDChanged;
		}

		private void AccessManager_CompanyIDChanged(object sender, System.EventArgs e)
		{
			// Any company switch closes the wizard and drops every selection made under the
			// previous company.
			Close();
		}

		protected override void OnDispose()
		{
			base.OnDispose();
			// The handler is unsubscribed after the base class cleanup has run.
			AccessManager.CompanyIDChanged -= AccessManager_CompanyIDChanged;
		}
	}
}
