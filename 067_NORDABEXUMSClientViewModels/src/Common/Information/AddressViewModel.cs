using System;
using System.Linq;
using System.Text;
using NORDABEX.UMS.Client.ViewModels.Common.Information;
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.Shared;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using System.Diagnostics;
using NORDABEX.UMS.Shared.Models;
using DataAnnotations = NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using ClientUtils = NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Shared.Models.Utils.Extensions;

namespace NORDABEX.UMS.Client.ViewModels.Common.Information
{
	/// <summary>
	/// The debugger shows Address1, which may be a stored value or a line composed from the street
	/// parts (see its getter).
	/// </summary>
	[DebuggerDisplay("{Address1}")]
	public class AddressViewModel<T> : ViewModelBase<T>
		where T : Address, new()
	{
		bool _IsValidating;
		bool _ValidateAddress1Only;
		AddressTypeViewModel _AddressType;
		StateViewModel _State;
		CountryViewModel _Country;
		CountyViewModel _County;
		String _Address1;

		public Int32 AddressID
		{
			get { return Model.AddressID; }
		}

		[NordabexRangeProperty("AddressTypeID", 1, Int32.MaxValue, ClientExceptionName.X100, "address type")]
		public AddressTypeViewModel AddressType
		{
			get { return _AddressType; }
			// Clearing the type stores a new empty AddressType in the model rather than null, so
			// the model keeps an object while AddressType and AddressTypeID report null and 0.
			set
			{
				if (_AddressType == value)
					return;

				_AddressType = value;
				if (value != null)
					Model.AdrsType = value.Model;
				else
					Model.AdrsType = new AddressType();
				OnPropertyChanged(() => AddressType);
				OnPropertyChanged(() => AddressTypeID);
			}
		}

		public Int32 AddressTypeID
		{
			// Returns 0 when no type is chosen, which lies below the lower bound of 1 given to the
			// range attribute on AddressType.
			get
			{
				if (AddressType == null)
					return 0;
				return AddressType.AddressTypeID;
			}
		}

		public Boolean IsPrimary
		{
			get { return Model.IsPrimary; }
			set
			{
				if (Model.IsPrimary == value)
					return;

				Model.IsPrimary = value;
				OnPropertyChanged(() => IsPrimary);
			}
		}

		[DataAnnotations.NordabexStringLength(25, ClientExceptionName.X109, "street no.", "25")]
		public String StreetNo
		{
			get { return Model.StreetNo; }
			set
			{
				if (Model.StreetNo == value)
					return;

				Model.StreetNo = value;
				// The street parts feed Address1, DetailedAddress and ShortAddress, so those are
				// announced too; Address1 only changes visibly while no explicit Address1 value is
				// stored.
				OnPropertyChanged(() => StreetNo);
				OnPropertyChanged(() => Address1);
				OnPropertyChanged(() => DetailedAddress);
				OnPropertyChanged(() => ShortAddress);
			}
		}

		[DataAnnotations.NordabexRequired("street name")]
		[DataAnnotations.NordabexStringLength(50, ClientExceptionName.X109, "street name", "50")]
		public String StreetName
		{
			get { return Model.StreetName; }
			set
			{
				if (Model.StreetName == value)
					return;

				Model.StreetName = value;
				OnPropertyChanged(() => StreetName);
				OnPropertyChanged(() => Address1);
				OnPropertyChanged(() => DetailedAddress);
				OnPropertyChanged(() => ShortAddress);
			}
		}

		[DataAnnotations.NordabexStringLength(25, ClientExceptionName.X109, "street suffix", "25")]
		public String StreetSuffix
		{
			get { return Model.StreetSuffix; }
			set
			{
				if (Model.StreetSuffix == value)
					return;

				Model.StreetSuffix = value;
				OnPropertyChanged(() => StreetSuffix);
				OnPropertyChanged(() => Address1);
				OnPropertyChanged(() => DetailedAddress);
				OnPropertyChanged(() => ShortAddress);
			}
		}

		public String BuildingNo
		{
			get { return Model.BuildingNo; }
			set
			{
				if (Model.BuildingNo == value)
					return;

				Model.BuildingNo = value;
				OnPropertyChanged(() => BuildingNo);
			}
		}

		public String UnitNo
		{
			get { return Model.UnitNo; }
			set
			{
				if (Model.UnitNo == value)
					return;

				Model.UnitNo = value;
				OnPropertyChanged(() => UnitNo);
			}
		}

		[DataAnnotations.NordabexIsTrueProperty("IsValidAddress2", ClientExceptionName.IsValidAddress2)]
		[DataAnnotations.NordabexStringLength(50, ClientExceptionName.X109, "address line 2", "50")]
		public String Address2
		{
			get { return Model.Address2; }
			set
			{
				if (Model.Address2 == value)
					return;

				Model.Address2 = value;
				OnPropertyChanged(() => Address2);
				OnPropertyChanged(() => DetailedAddress);
			}
		}

		[DataAnnotations.NordabexIsTrueProperty("IsValidAddress3", ClientExceptionName.IsValidAddress3)]
		[DataAnnotations.NordabexStringLength(50, ClientExceptionName.X109, "address line 3", "50")]
		public String Address3
		{
			get { return Model.Address3; }
			set
			{
				if (Model.Address3 == value)
					return;

				Model.Address3 = value;
				OnPropertyChanged(() => Address3);
				OnPropertyChanged(() => DetailedAddress);
			}
		}

		[DataAnnotations.NordabexIsTrueProperty("IsValidAddress4", ClientExceptionName.IsValidAddress4)]
		[DataAnnotations.NordabexStringLength(50, ClientExceptionName.X109, "address line 4", "50")]
		public String Address4
		{
			get { return Model.Address4; }
			set
			{
				if (Model.Address4 == value)
					return;

				Model.Address4 = value;
				OnPropertyChanged(() => Address4);
				OnPropertyChanged(() => DetailedAddress);
			}
		}

		[DataAnnotations.NordabexRequired("city")]
		[DataAnnotations.NordabexStringLength(50, ClientExceptionName.X109, "city", "50")]
		public String City
		{
			get { return Model.City; }
			set
			{
				if (Model.City == value)
					return;

				Model.City = value;
				// City and ZIPCode also announce Address4, although Address4 itself reads only
				// Model.Address4.
				OnPropertyChanged(() => City);
				OnPropertyChanged(() => Address4);
				OnPropertyChanged(() => DetailedAddress);
				OnPropertyChanged(() => ShortAddress);
			}
		}

		[DataAnnotations.NordabexStringLength(25, ClientExceptionName.X109, "ZIP code", "25")]
		[DataAnnotations.NordabexStringValidation(ValidationPatterns.ZipCode, ClientExceptionName.X114)]
		public String ZIPCode
		{
			get { return Model.ZIPCode; }
			set
			{
				if (Model.ZIPCode == value)
					return;

				Model.ZIPCode = value;
				OnPropertyChanged(() => ZIPCode);
				OnPropertyChanged(() => Address4);
				OnPropertyChanged(() => DetailedAddress);
				OnPropertyChanged(() => ShortAddress);
			}
		}

		[DataAnnotations.NordabexIsTrueProperty("IsValidState", ClientExceptionName.IsValidState)]
		public StateViewModel State
		{
			get { return _State; }
			set
			{
				if (_State == value)
					return;

				// As with address type, null becomes a new empty State in the model. StateAbv then
				// returns an empty string because it reads the view model, while IsValidState
				// reads the empty model state and fails only if the country requires a state.
				_State = value;

				if (value != null)
					Model.State = value.Model;
				else
					Model.State = new State();
				OnPropertyChanged(() => State);
				OnPropertyChanged(() => StateID);
				OnPropertyChanged(() => StateAbv);
				OnPropertyChanged(() => Address4);
				OnPropertyChanged(() => DetailedAddress);
				OnPropertyChanged(() => ShortAddress);
			}
		}

		public Int32 StateID
		{
			get
			{
				if (State == null)
					return 0;

				return State.StateID;
			}
		}

		public String StateAbv
		{
			get
			{
				if (State == null)
					return String.Empty;

				return State.StateAbv;
			}
		}

		[DataAnnotations.NordabexIsTrueProperty("IsValidCounty", ClientExceptionName.IsValidCounty)]
		public CountyViewModel County
		{
			get { return _County; }
			set
			{
				if (_County == value)
					return;

				_County = value;
				if (value != null)
					Model.County = value.Model;
				else
					Model.County = new County();
				OnPropertyChanged(() => County);
				OnPropertyChanged(() => CountyID);
				OnPropertyChanged(() => CountyName);
				OnPropertyChanged(() => DetailedAddress);
				OnPropertyChanged(() => ShortAddress);
			}
		}

		public Int32 CountyID
		{
			get
			{
				if (County == null)
					return 0;
				return County.CountyID;
			}
		}

		public String CountyName
		{
			get
			{
				if (County == null)
					return String.Empty;
				return County.CountyName;
			}
		}

		[NordabexRangeProperty("CountryID", 1, Int32.MaxValue, ClientExceptionName.X100, "country")]
		public CountryViewModel Country
		{
			get { return _Country; }
			set
			{
				if (_Country == value)
					return;

				_Country = value;
				// Unlike the other lookups, clearing the country sets the model's country to null,
				// so the null-conditional chains in the IsValid checks then require nothing.
				if (value != null)
					Model.Country = value.Model;
				else
					Model.Country = null;
				OnPropertyChanged(() => Country);
				OnPropertyChanged(() => CountryID);
				OnPropertyChanged(() => CountryName);
				OnPropertyChanged(() => DetailedAddress);
				OnPropertyChanged(() => ShortAddress);
			}
		}

		public Int32 CountryID
		{
			get
			{
				if (Country == null)
					return 0;

				return Country.CountryID;
			}
		}

		public String CountryName
		{
			get
			{
				if (Country == null)
					return String.Empty;

				return Country.CountryName;
			}
		}

		[DataAnnotations.NordabexStringLength(200, ClientExceptionName.X109, "description", "200")]
		public String AddressDescription
		{
			get { return Model.AddressDescription; }
			set
			{
				if (Model.AddressDescription == value)
					return;

				Model.AddressDescription = value;
				OnPropertyChanged(() => AddressDescription);
			}
		}

		[DataAnnotations.NordabexRequired("address line 1")]
		[DataAnnotations.NordabexStringLength(50, ClientExceptionName.X109, "Address line 1", "50")]
		public String Address1
		{
			get
			{
				// A stored value takes priority, and only when none is stored is the line composed
				// from street number, name and suffix through AppendInSpace. The constructor seeds
				// the stored value from Model.Address1, so a model with a null Address1 shows the
				// composed line.
				if (_Address1 != null)
					return _Address1;

				StringBuilder sb = new StringBuilder();
				sb.AppendInSpace(StreetNo);
				sb.AppendInSpace(StreetName);
				sb.AppendInSpace(StreetSuffix);
				return sb.ToString();
			}
			set
			{
				if (_Address1 == value)
					return;

				// The stored value and Model.Address1 are set together, and setting null makes the
				// getter compose from the street parts again.
				_Address1 = value;
				Model.Address1 = value;
				OnPropertyChanged(() => Address1);
			}
		}

		public Boolean ValidateAddress1Only
		{
			get { return _ValidateAddress1Only; }
			set
			{
				if (_ValidateAddress1Only == value)
					return;

				_ValidateAddress1Only = value;
				OnPropertyChanged(() => ValidateAddress1Only);
				// Switching modes re-announces Address1 so its error state is read again under the
				// new filter in DataAnnotationSupport_PropertyError.
				OnPropertyChanged(() => Address1);
			}
		}

		public String DetailedAddress
		{
			get
			{
				// Built by ClientUtilities.FormatAddress from an empty first argument and every
				// part down to country name. StateAbv, CountyName and CountryName come from the
				// child view models and are empty when those are null.
				return ClientUtils.ClientUtilities.FormatAddress(String.Empty, StreetNo, StreetName, StreetSuffix, BuildingNo, UnitNo, Address2, Address3, Address4, City, StateAbv, ZIPCode, CountyName, CountryName);
			}
		}

		public String ShortAddress
		{
			get
			{
				// A space follows each of street number, name, suffix and city even when that part
				// is empty. The ZIP code and its space are added only when the code has
				// non-whitespace text. For example, 12, Main, St, Springfield, IL and 62701 give
				// "12 Main St Springfield IL 62701", and with a blank ZIP the text ends at "IL".
				StringBuilder sb = new StringBuilder();

				sb.Append(StreetNo);
				sb.Append(' ');
				sb.Append(StreetName);
				sb.Append(' ');
				sb.Append(StreetSuffix);
				sb.Append(' ');
				sb.Append(City);
				sb.Append(' ');
				sb.Append(StateAbv);

				if (!String.IsNullOrWhiteSpace(ZIPCode))
				{
					sb.Append(' ');
					sb.Append(ZIPCode);
				}

				return sb.ToString();
			}
		}

		public Boolean IsValidAddress2
		{
			get
			{
				// Line 2 counts as valid unless the country's address config requires it and it is
				// blank or whitespace; with no country or no config nothing is required.
				if ((Model.Country?.CountryAddressConfig?.RequireAddressLine2 ?? false) && String.IsNullOrWhiteSpace(Model.Address2))
					return false;
				return true;
			}
		}

		public Boolean IsValidAddress3
		{
			// Same rule as IsValidAddress2, driven by RequireAddressLine3 and Address3.
			get
			{
				if ((Model.Country?.CountryAddressConfig?.RequireAddressLine3 ?? false) && String.IsNullOrWhiteSpace(Model.Address3))
					return false;
				return true;
			}
		}

		public Boolean IsValidAddress4
		{
			// Same rule again, driven by RequireAddressLine4 and Address4.
			get
			{
				if ((Model.Country?.CountryAddressConfig?.RequireAddressLine4 ?? false) && String.IsNullOrWhiteSpace(Model.Address4))
					return false;
				return true;
			}
		}

		public Boolean IsValidState
		{
			get
			{
				// Fails only when the country requires a state and the model's state is missing or
				// has a blank abbreviation. The state name is not checked.
				if (Model.Country?.CountryAddressConfig?.RequireState ?? false)
					if (String.IsNullOrWhiteSpace(Model.State?.StateAbv))
						return false;
				return true;
			}
		}

		public Boolean IsValidCounty
		{
			get
			{
				// Fails only when the country requires a county and the model's county is missing
				// or has a blank name.
				if (Model.Country?.CountryAddressConfig?.RequireCounty ?? false)
					if (String.IsNullOrWhiteSpace(Model.County?.CountyName))
						return false;
				return true;
			}
		}

		/// <summary>
		/// Determines whether all the child properties are being validated.
		/// </summary>
		public Boolean IsValidating
		{
			get { return _IsValidating; }
			set
			{
				if (_IsValidating == value)
					return;

				_IsValidating = value;
				// Toggling calls NotifyAllPropertiesChanged, since the indexer's result for every
				// property depends on this flag.
				NotifyAllPropertiesChanged();
			}
		}

		public override String this[String columnName]
		{
			get
			{
				// While validation is off, every property reports an empty error string, so a new
				// form shows no errors. Once it is on, the base indexer supplies the text.
				if (!IsValidating)
					return String.Empty;

				return base[columnName];
			}
		}

		public AddressViewModel(T Address)
			: base(Address)
		{
			// Subscribes this instance's filter to DataAnnotationSupport.PropertyError. The filter
			// reads ValidateAddress1Only each time an error is raised.
			DataAnnotationSupport.PropertyError += DataAnnotationSupport_PropertyError;

			// Null street number and suffix become empty strings, so composed lines and the
			// setters' equality checks see text rather than null.
			if (Model.StreetNo == null)
				Model.StreetNo = String.Empty;
			if (Model.StreetSuffix == null)
				Model.StreetSuffix = String.Empty;

			// Captures Model.Address1 before the child view models are built. If it is null,
			// Address1 is composed from the street parts.
			_Address1 = Model.Address1;
			RefreshPropertyViewModels();
		}

		void DataAnnotationSupport_PropertyError(Object sender, PropertyErrorEventArgs e)
		{
			// Only one side is validated at a time. In Address1-only mode, errors for every other
			// property are cancelled; otherwise Address1's errors are cancelled.
			if (ValidateAddress1Only)
			{
				if (e.PropertyName != "Address1")
					e.Cancel = true;
			}
			else
			{
				if (e.PropertyName == "Address1")
					e.Cancel = true;
			}
		}

		/// <summary>
		/// Call this method when ViewModels are set to a *NEW* model
		/// </summary>
		public void RefreshPropertyViewModels()
		{
			
			// Missing state, type, county and country get new empty models, so each child view
			// model wraps a real object. The fields are assigned directly, so no change notices
			// are raised, and any child view models held before are replaced.
			if(Model.State == null)
				Model.State = new State();
			if(Model.AdrsType == null)
				Model.AdrsType = new AddressType();
			if(Model.County == null)
				Model.County = new County();
			if(Model.Country == null)
				Model.Country = new Country();
			if(Model.AdrsType == null)
				Model.AdrsType = new AddressType();

			_State = new StateViewModel(Model.State);
			_County = new CountyViewModel(Model.County);
			_Country = new CountryViewModel(Model.Country);
			_AddressType = new AddressTypeViewModel(Model.AdrsType);
		}
	}

	/// <summary>
	/// Thin wrapper over AddressType: the ID is read-only, and the description is editable with a
	/// change notice.
	/// </summary>
	[DebuggerDisplay("{AddressTypeDesc}")]
	public class AddressTypeViewModel : ViewModelBase<AddressType>
	{
		public Int32 AddressTypeID
		{
			get { return Model.AddressTypeID; }
		}

		public String AddressTypeDesc
		{
			get { return Model.AddressTypeDesc; }
			set
			{
				if (Model.AddressTypeDesc == value)
					return;

				Model.AddressTypeDesc = value;
				OnPropertyChanged(() => AddressTypeDesc);
			}
		}

		public AddressTypeViewModel(AddressType AddressType)
			: base(AddressType)
		{
		}
	}


	/// <summary>
	/// Non-generic form for plain Address models that adds nothing beyond fixing T.
	/// </summary>
	[DebuggerDisplay("{Address1}")]
	public class AddressViewModel : AddressViewModel<Address>
	{
		public AddressViewModel(Address Address)
			: base(Address)
		{
		}
	}
}
