/*
 * Wraps a VOIPConfiguration model for editing. Most properties read and write the model directly
 * and raise change notifications only when the value actually differs. VerificationType is treated
 * as a set of flags, and the three Is…Verified booleans each set or clear one bit through
 * VerificationType's setter. That setter notifies all three booleans. The Company property keeps a
 * CompanyViewModel and the model's Company in step. The indexer hides validation errors until
 * IsValidating is turned on.
 */
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.VOIP;

namespace NORDABEX.UMS.Client.VOIPModule.ViewModels
{
	public class PhoneConfigurationViewModel : ViewModelBase<VOIPConfiguration>
	{
		#region Fields
		private bool _IsValidating;

		private Client.ViewModels.Company.CompanyViewModel _Company;
		#endregion

		#region Properties

		public Client.ViewModels.Company.CompanyViewModel Company
		{
			get
			{
				return _Company;
			}

			set
			{
				if (_Company == value)
					return;

				_Company = value;

				// A null assignment gives the model an empty Company, so Model.Company never
				// becomes null. The wrapper itself is null, however, and CompanyName then returns
				// an empty string.
				if (value != null)
					Model.Company = value.Model;
				else
					Model.Company = new Company();

				OnPropertyChanged(() => Company);
				// CompanyName is derived from Company, so it is raised with it.
				OnPropertyChanged(() => CompanyName);
			}
		}

		public string CompanyName
		{
			get
			{
				Client.ViewModels.Company.CompanyViewModel itemModel = Company;
				if (itemModel == null)
					return string.Empty;

				return itemModel.CompanyName;
			}
		}

		public bool IsEndCustomerNoteRequired
		{
			get
			{
				return Model.IsEndCustomerNoteRequired;
			}

			set
			{
				if (Model.IsEndCustomerNoteRequired == value)
					return;

				Model.IsEndCustomerNoteRequired = value;
				OnPropertyChanged(() => IsEndCustomerNoteRequired);
			}
		}

		public string StartPageScript
		{
			get
			{
				return Model.StartPageScript;
			}

			set
			{
				if (Model.StartPageScript == value)
					return;

				Model.StartPageScript = value;
				OnPropertyChanged(() => StartPageScript);
			}
		}

		public string VerifyPageScript
		{
			get
			{
				return Model.VerifyPageScript;
			}

			set
			{
				if (Model.VerifyPageScript == value)
					return;

				Model.VerifyPageScript = value;
				OnPropertyChanged(() => VerifyPageScript);
			}
		}

		public CustomerVerificationType VerificationType
		{
			get
			{
				return Model.VerificationType;
			}

			set
			{
				if (Model.VerificationType == value)
					return;

				Model.VerificationType = value;
				OnPropertyChanged(() => VerificationType);
				// A change to VerificationType may flip any of the three bits, so all three
				// booleans are raised.
				OnPropertyChanged(() => IsSSNVerified);
				OnPropertyChanged(() => IsSpouseVerified);
				OnPropertyChanged(() => IsAddressVerified);
			}
		}

		public bool IsSSNVerified
		{
			get
			{
				return VerificationType.HasFlag(CustomerVerificationType.SSN);
			}

			set 
			{
				// Goes through the VerificationType setter so that notifications fire. For
				// example, SSN|Address with IsSpouseVerified set to true becomes
				// SSN|Spouse|Address. Then setting IsSSNVerified to false gives Spouse|Address.
				if (value)
					VerificationType |= CustomerVerificationType.SSN;
				else
					VerificationType &= ~CustomerVerificationType.SSN;
			}
		}

		public bool IsSpouseVerified
		{
			get
			{
				return VerificationType.HasFlag(CustomerVerificationType.Spouse);
			}

			set
			{
				if (value)
					VerificationType |= CustomerVerificationType.Spouse;
				else
					VerificationType &= ~CustomerVerificationType.Spouse;
			}
		}

		public bool IsAddressVerified
		{
			get
			{
				return VerificationType.HasFlag(CustomerVerificationType.Address);
			}

			set
			{
				if (value)
					VerificationType |= CustomerVerificationType.Address;
				else
					VerificationType &= ~CustomerVerificationType.Address;
			}
		}

		public bool StartWizardOnCallOffered
		{
			get
			{
				return Model.StartWizardOnCallOffered;
			}

			set
			{
				if (Model.StartWizardOnCallOffered == value)
					return;

				Model.StartWizardOnCallOffered = value;
				OnPropertyChanged(() => StartWizardOnCallOffered);
			}
		}

		public bool IsValidating
		{
			get { return _IsValidating; }
			set
			{
				if (_IsValidating == value)
					return;

				_IsValidating = value;
				// Raises every property so bound views re-query the indexer and show or hide
				// errors together.
				NotifyAllPropertiesChanged();
			}
		}
		#endregion

		public PhoneConfigurationViewModel(VOIPConfiguration PhoneConfiguration)
			: base(PhoneConfiguration)
		{
			// Guarantees a non-null Company before it is wrapped, so Company and Model.Company
			// start out pointing to the same data.
			if (Model.Company == null)
				Model.Company = new Company();
			_Company = new Client.ViewModels.Company.CompanyViewModel(Model.Company);
		}

		public override string this[string columnName]
		{
			// An empty string means no error, so every column reports valid while IsValidating is
			// false.
			get { return IsValidating ? base[columnName] : string.Empty; }
		}
	}
}
