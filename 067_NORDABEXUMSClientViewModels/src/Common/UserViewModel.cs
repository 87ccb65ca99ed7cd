/*
 * Wraps a User model for an edit form. Profile fields and the user type pass straight through to
 * the model, while the password-change inputs, validator objects and mode flags live only in this
 * view model. Attributes on the properties declare the validation rules, and the custom-validator
 * attributes refer to this class's validator properties by name string. Errors surface only while
 * IsValidating is true. The PropertyError handler wired in the constructor cancels errors for
 * fields that the current mode leaves out. The constructor also creates any missing nested models
 * and records the loaded UserID, IsActive and IsEmptyPassword.
 */
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using NORDABEX.UMS.Client.ViewModels.Interfaces;
using NORDABEX.UMS.FWK;
using NORDABEX.UMS.FWK.UI;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Utils.Extensions;
using System;
using System.Linq;
using System.Text;

namespace NORDABEX.UMS.Client.ViewModels.Common
{
	/// <summary>
	/// Viewmodel for a <see cref="User"/> supporting bidirectional data tranfer and notifications.
	/// </summary>
	public class UserViewModel : ViewModelBase<User>, IModelIdentifier<int>, IDisplayName, IEquatable<IModelIdentifier<int>>
	{
		/// <summary>
		/// Wrapper around Model.UserType. After a null assignment it stays null while the model
		/// gets an empty UserType, so UserTypeID reads 0 and UserTypeType reads All.
		/// </summary>
		private UserTypeViewModel _UserType;
		/// <summary>
		/// Mode flags and password inputs kept only here; the code shown never copies any of these
		/// fields into Model.
		/// </summary>
		private bool _ValidatePasswordOnly;
		private bool _IsSettingPassword;
		private string _OldPassword;
		private bool _RequireOldPassword;
		private string _NewPassword;
		private string _NewPasswordConfirm;
		private bool _RequirePasswordChange;
		private bool _IsValidating;

		/// <summary>
		/// Snapshot taken from the model in the constructor, before any edit, so callers can
		/// compare current values with what was loaded.
		/// </summary>
		private string _InitialUserID;
		private bool _InitialIsEmptyPassword;
		private bool _InitialIsActive;

		/// <summary>
		/// Validators come from outside through the public properties below, and each stays null
		/// until it is set.
		/// </summary>
		private ICustomInstanceValidator _UserIDMinimumLengthValidator;
		private ICustomInstanceValidator _UniqueUserIDValidator;
		private ICustomInstanceValidator _PasswordMinimumLengthValidator;
		private ICustomInstanceValidator _PasswordRequireMixedCaseValidator;
		private ICustomInstanceValidator _PasswordRequireNumberValidator;
		private ICustomInstanceValidator _PasswordRequireSpecialValidator;
		private ICustomInstanceValidator _PasswordRepeatedValidator;



		/// <summary>
		/// Unique user ID No
		/// </summary>
		public int UserIDNo { get { return Model.UserIDNo; } }

		/// <summary>
		/// Alias of UserID. The UserID setter raises notifications for both names, so bindings on
		/// either one refresh.
		/// </summary>
		public string EditUserID { get { return UserID; } set { UserID = value; } }
		
		/// <summary>
		/// User ID
		/// </summary>
		[NordabexRequired("user ID")]
		[NordabexStringLength(50, ClientExceptionName._109_MaximumLength, "User ID")]
		[NordabexCustomInstanceValidator("UserIDMinimumLengthValidator")]
		[NordabexCustomInstanceValidator("UniqueUserIDValidator", ClientExceptionName._3708_DuplicateUser)]
		[NordabexNoWhitespace()]
		public string UserID { get { return Model.UserID; } set { if (Model.UserID == value) return; Model.UserID = value; OnPropertyChanged(() => UserID); OnPropertyChanged(() => EditUserID); } }
		/// <summary>
		/// Inital user ID
		/// </summary>
		public string InitialUserID { get { return _InitialUserID; } }
		
		/// <summary>
		/// User's first name
		/// </summary>
		[NordabexRequired("first name")]
		[NordabexStringLength(50, ClientExceptionName._109_MaximumLength, "First name")]
		public string FirstName { get { return Model.FirstName; } set { if (Model.FirstName == value) return; Model.FirstName = value; OnPropertyChanged(() => FirstName); } }

		/// <summary>
		/// User's middle name
		/// </summary>
		[NordabexStringLength(50, ClientExceptionName._109_MaximumLength, "Middle name")]
		public string MiddleName { get { return Model.MiddleName; } set { if (Model.MiddleName == value) return; Model.MiddleName = value; OnPropertyChanged(() => MiddleName); } }

		/// <summary>
		/// User's last name
		/// </summary>
		[NordabexRequired("last name")]
		[NordabexStringLength(50, ClientExceptionName._109_MaximumLength, "Last name")]
		public string LastName { get { return Model.LastName; } set { if (Model.LastName == value) return; Model.LastName = value; OnPropertyChanged(() => LastName); } }

		/// <summary>
		/// User's email address
		/// </summary>
		[NordabexStringLength(256, ClientExceptionName._109_MaximumLength, "Email address", "256")]
		[NordabexStringValidation(ValidationPatterns.EmailAddress, ClientExceptionName._114_InvalidEmailAddress)]
		public string EmailAddress { get { return Model.UserEmail; } set { if (Model.UserEmail == value) return; Model.UserEmail = value; OnPropertyChanged(() => EmailAddress); } }

		/// <summary>
		/// If the user is active
		/// </summary>
		public bool IsActive { get { return Model.IsActive; } set { if (Model.IsActive == value) return; Model.IsActive = value; OnPropertyChanged(() => IsActive); } }
		/// <summary>
		/// If the init IsActive value from the db is active
		/// </summary>
		public bool InitialIsActive { get { return _InitialIsActive; } }


		/// <summary>
		/// If the password of the user is empty or not
		/// </summary>
		public bool IsEmptyPassword { get { return Model.IsEmptyPassword; } set { if (Model.IsEmptyPassword == value) return; Model.IsEmptyPassword = value; OnPropertyChanged(() => IsEmptyPassword); } }

		/// <summary>
		/// If the init IsEmptyPassword value from the db is empty or not
		/// </summary>
		public bool InitialIsEmptyPassword { get { return _InitialIsEmptyPassword; } }
		
		/// <summary>
		/// type of user
		/// </summary>
		[NordabexRequired("User type")]
		[NordabexRangeProperty("UserTypeID", 1, int.MaxValue, ClientExceptionName._100_Required, "user type")]
		public UserTypeViewModel UserType { get { return _UserType; } set { if (_UserType == value) return; _UserType = value; if (value != null) Model.UserType = value.Model; else Model.UserType = new UserType(); OnPropertyChanged(() => UserType); OnPropertyChanged(() => UserTypeID); OnPropertyChanged(() => UserTypeDesc); OnPropertyChanged(() => UserTypeType); OnPropertyChanged(() => IsAdmin); } }
		/// <summary>
		/// Unique identifier of the user type
		/// </summary>
		public int UserTypeID { get { return UserType == null ? 0 : UserType.UserTypeID; } }

		/// <summary>
		/// The user type description
		/// </summary>
		public string UserTypeDesc { get { return UserType == null ? string.Empty : UserType.UserTypeDesc; } }

		/// <summary>
		/// the user typy type
		/// </summary>
		public UserTypeType UserTypeType { get { return UserType == null ? UserTypeType.All : UserType.UserTypeType; } }
		/// <summary>
		/// if the user has a UI that is visible
		/// </summary>
		public bool HasUMSUI { get { return UserTypeType == UserTypeType.SuperAdmin || UserTypeType == UserTypeType.Admin || UserTypeType == UserTypeType.Central; } }
		/// <summary>
		/// if the type of user is an admin
		/// </summary>
		public bool IsAdmin { get { return UserTypeType == UserTypeType.SuperAdmin; } }


		/// <summary>
		/// The user's display name built by first, middle and last name
		/// </summary>
		public string DisplayName
		{
			// Joins the non-empty name parts, using AppendInSpace for the middle and last names.
			// Example: FirstName "Ann", MiddleName null, LastName "Lee" appends Ann, skips the
			// middle name and adds Lee. UserID is used only when no name part produced any text.
			get
			{
				StringBuilder sb = new StringBuilder();

				if (!string.IsNullOrEmpty(FirstName))
					sb.Append(FirstName);
				if (!string.IsNullOrEmpty(MiddleName))
					sb.AppendInSpace(MiddleName);
				if (!string.IsNullOrEmpty(LastName))
					sb.AppendInSpace(LastName);
				if (sb.IsEmpty() && !string.IsNullOrEmpty(UserID)) sb.Append(UserID);
				return sb.ToString();
			}
		}


		/// <summary>
		/// The IsEmptyPassword toggle applies only to users loaded with an empty password. For such
		/// a user, setting this true clears IsEmptyPassword and setting it false sets it back to
		/// true. For users loaded with a password, IsEmptyPassword is left alone.
		/// </summary>
		public bool IsSettingPassword { get { return _IsSettingPassword; } set { if (_IsSettingPassword == value) return; _IsSettingPassword = value; OnPropertyChanged(() => IsSettingPassword); if (InitialIsEmptyPassword) { if (value) IsEmptyPassword = false; else IsEmptyPassword = true; } } }
		/// <summary>
		/// Changing this flag changes which errors the PropertyError handler cancels, so every
		/// bound property is re-notified to pick up the new filter.
		/// </summary>
		public bool ValidatePasswordOnly { get { return _ValidatePasswordOnly; } set { if (_ValidatePasswordOnly == value) return; _ValidatePasswordOnly = value; NotifyAllPropertiesChanged(); } }

		/// <summary>
		/// Textual version of the user's old password
		/// </summary>
		[NordabexRequired("old password")]
		public string OldPassword { get { return _OldPassword; } set { if (_OldPassword == value) return; _OldPassword = value; OnPropertyChanged(() => OldPassword); } }

		/// <summary>
		/// Determines if you need to type your own password in order to change a password
		/// </summary>
		public bool RequireOldPassword { get { return _RequireOldPassword; } set { if (_RequireOldPassword == value) return; _RequireOldPassword = value; OnPropertyChanged(() => RequireOldPassword); OnPropertyChanged(() => OldPassword); } }

		/// <summary>
		/// Textual version of the user's new password
		/// </summary>
		[NordabexRequired("new password")]
		[NordabexStringLength(50, ClientExceptionName._109_MaximumLength, "Password")]
		[NordabexCustomInstanceValidator("PasswordMinimumLengthValidator")]
		[NordabexCustomInstanceValidator("PasswordRequireMixedCaseValidator", ClientExceptionName._3703_PasswordMixedCaseRequired)]
		[NordabexCustomInstanceValidator("PasswordRequireNumberValidator", ClientExceptionName._3704_PasswordNumberRequired)]
		[NordabexCustomInstanceValidator("PasswordRequireSpecialValidator", ClientExceptionName._3705_PasswordSpecialRequired)]
		[NordabexCustomInstanceValidator("PasswordRepeatedValidator", ClientExceptionName._3711_PasswordRepeated)]
		public string NewPassword { get { return _NewPassword; } set { if (_NewPassword == value) return; _NewPassword = value; OnPropertyChanged(() => NewPassword); OnPropertyChanged(() => NewPasswordConfirm); } }

		/// <summary>
		/// Textual version of newpassword added to do a confirmation
		/// </summary>
		[NordabexRequired(ClientExceptionName._3700_PasswordConfirmRequired)]
		[NordabexStringEqualsProperty("NewPassword", StringComparison.CurrentCulture, ClientExceptionName._3701_PasswordMatch)]
		public string NewPasswordConfirm { get { return _NewPasswordConfirm; } set { if (_NewPasswordConfirm == value) return; _NewPasswordConfirm = value; OnPropertyChanged(() => NewPasswordConfirm); } }


		/// <summary>
		/// Determine if the user need to change a password at next login
		/// </summary>
		public bool RequirePasswordChange { get { return _RequirePasswordChange; } set { if (_RequirePasswordChange == value) return; _RequirePasswordChange = value; OnPropertyChanged(() => RequirePasswordChange); } }

		/// <summary>
		/// The attributes name these properties by string, so a rename must also update the
		/// matching attribute. Replacing a validator re-notifies the property it guards (UserID or
		/// NewPassword), so that property is checked again with the new rule.
		/// </summary>
		public ICustomInstanceValidator UserIDMinimumLengthValidator { get { return _UserIDMinimumLengthValidator; } set { if (_UserIDMinimumLengthValidator == value) return; _UserIDMinimumLengthValidator = value; OnPropertyChanged(() => UserIDMinimumLengthValidator); OnPropertyChanged(() => UserID); } }
		public ICustomInstanceValidator UniqueUserIDValidator { get { return _UniqueUserIDValidator; } set { if (_UniqueUserIDValidator == value) return; _UniqueUserIDValidator = value; OnPropertyChanged(() => UniqueUserIDValidator); OnPropertyChanged(() => UserID); } }
		public ICustomInstanceValidator PasswordMinimumLengthValidator { get { return _PasswordMinimumLengthValidator; } set { if (_PasswordMinimumLengthValidator == value) return; _PasswordMinimumLengthValidator = value; OnPropertyChanged(() => PasswordMinimumLengthValidator); OnPropertyChanged(() => NewPassword); } }
		public ICustomInstanceValidator PasswordRequireMixedCaseValidator { get { return _PasswordRequireMixedCaseValidator; } set { if (_PasswordRequireMixedCaseValidator == value) return; _PasswordRequireMixedCaseValidator = value; OnPropertyChanged(() => PasswordRequireMixedCaseValidator); OnPropertyChanged(() => NewPassword); } }
		public ICustomInstanceValidator PasswordRequireNumberValidator { get { return _PasswordRequireNumberValidator; } set { if (_PasswordRequireNumberValidator == value) return; _PasswordRequireNumberValidator = value; OnPropertyChanged(() => PasswordRequireNumberValidator); OnPropertyChanged(() => NewPassword); } }
		public ICustomInstanceValidator PasswordRequireSpecialValidator { get { return _PasswordRequireSpecialValidator; } set { if (_PasswordRequireSpecialValidator == value) return; _PasswordRequireSpecialValidator = value; OnPropertyChanged(() => PasswordRequireSpecialValidator); OnPropertyChanged(() => NewPassword); } }
		public ICustomInstanceValidator PasswordRepeatedValidator { get { return _PasswordRepeatedValidator; } set { if (_PasswordRepeatedValidator == value) return; _PasswordRepeatedValidator = value; OnPropertyChanged(() => PasswordRepeatedValidator); OnPropertyChanged(() => NewPassword); } }

		/// <summary>
		/// Re-notifies all properties on change so that bound fields re-read the indexer and show
		/// or hide their errors at once.
		/// </summary>
		public bool IsValidating
		{
			get { return _IsValidating; }
			set
			{
				if (_IsValidating == value) return;
				_IsValidating = value;
				NotifyAllPropertiesChanged();
			}
		}

		/// <summary>
		/// While IsValidating is false, every column reports the empty string, meaning no error.
		/// Otherwise the base indexer decides.
		/// </summary>
		public override string this[string columnName]
		{
			get
			{
				if (!IsValidating) return string.Empty;
				return base[columnName];
			}
		}


		public UserViewModel(User User) : base(User)
		{
			// The handler runs for each property error and can set Cancel to drop errors that the
			// current password mode does not need.
			DataAnnotationSupport.PropertyError += DataAnnotationSupport_PropertyError;

			// Makes sure the nested models and collections exist so that bindings and the UserType
			// wrapper never see null.
			if (Model.UserType == null) Model.UserType = new Shared.Models.UserType();
			if (Model.Companies == null) Model.Companies = new ModelCollection<NORDABEX.UMS.Shared.Models.Company>();
			if (Model.UserAccounts == null) Model.UserAccounts = new ModelCollection<UserAccount>();
			if (Model.UserQAs == null) Model.UserQAs = new ModelCollection<UserQA>();
			_UserType = new UserTypeViewModel(Model.UserType);
			// Captured after the nested models are filled in, from the values the model arrived
			// with.
			_InitialUserID = Model.UserID;
			_InitialIsActive = Model.IsActive;
			_InitialIsEmptyPassword = Model.IsEmptyPassword;
		}

		/// <summary>
		/// Filters errors by mode. Example: RequireOldPassword false, ValidatePasswordOnly true and
		/// IsSettingPassword true cancels errors on FirstName and OldPassword but keeps those on
		/// NewPassword.
		/// </summary>
		private void DataAnnotationSupport_PropertyError(object sender, Attributes.DataAnnotations.PropertyErrorEventArgs e)
		{
			if (!RequireOldPassword)
				if (e.PropertyName == "OldPassword") e.Cancel = true;
			
			// Password-only validation applies only while a password is being set. With
			// ValidatePasswordOnly true but IsSettingPassword false, the else branch runs instead,
			// and profile fields are still validated.
			if (ValidatePasswordOnly && IsSettingPassword)
			{
				if (e.PropertyName != "NewPassword" && e.PropertyName != "NewPasswordConfirm" && e.PropertyName != "OldPassword")
					e.Cancel = true;
			}
			else if (!IsSettingPassword) 
			{
				// The new-password fields are exempt while no password is being set, even though
				// they carry required attributes.
				if (e.PropertyName == "NewPassword" || e.PropertyName == "NewPasswordConfirm") e.Cancel = true;
			}
		}

		#region IModelIdentifier implementation
		/// <summary>
		/// Identity is UserIDNo, both for ModelID and for Equals below.
		/// </summary>
		int IModelIdentifier<int>.ModelID { get { return UserIDNo; } }

		/// <summary>
		/// Any IModelIdentifier&lt;int&gt; with a matching ModelID counts as equal, whatever its
		/// type; null never does.
		/// </summary>
		public bool Equals(IModelIdentifier<int> other) { if (other == null) return false; return this.UserIDNo == other.ModelID; }
		#endregion
	}
}
