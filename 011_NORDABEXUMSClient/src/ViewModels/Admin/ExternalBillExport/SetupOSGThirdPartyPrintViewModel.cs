/*
 * Wraps an OSGThirdPartyPrintConfig so the view edits its fields directly on the model, with a
 * password-change flow on top. A config that arrives with a non-blank password is treated as
 * having a stored password: it counts as unchanged until StartPasswordChange saves it and clears
 * the fields. CancelPasswordChange puts the saved value back. The password and confirmation rules
 * are checked only while a change is in progress or when no password was stored. EncryptPassword
 * turns a new plain-text password into a TripleDES hex string in place on the model, so it belongs
 * after editing is finished.
 */
namespace NORDABEX.UMS.Client.ViewModels.Admin.ExternalBillExport
{
	#region

	using FWK.UI;
	using static FWK.UI.ControlEnumerations;
	using ResourceHolder = FWK.UI.ResourceHolder;
	using Attributes.DataAnnotations;
	using Nordabex.Ums.Security.Cryptography;
	using Shared.Models.Billing.ExternalBillExport.OSG;

	#endregion

	/// <summary>
	/// View model for setup OSGThirdPartyPrint
	/// </summary>
	/// <seealso cref="Client.ViewModels.ViewModelBase{OSGThirdPartyPrintConfig}"/>
	public class SetupOSGThirdPartyPrintViewModel : ViewModelBase<OSGThirdPartyPrintConfig>
	{
		#region Fields

		/// <summary>
		/// Set once in the constructor from the password loaded with the config, and never updated
		/// afterwards, so it describes the stored state and not what the user has typed since.
		/// </summary>
		private readonly bool _hasPassword;
		private string _confirmedPassword;
		/// <summary>
		/// Holds the stored password while a change is in progress. Null or blank means no change
		/// has been started, or the last one was cancelled.
		/// </summary>
		private string _oldPassword;

		#endregion Fields

		#region Properties

		/// <summary>
		/// True when there was no stored password, or a change has been started. For example, a
		/// loaded config with a stored password and no StartPasswordChange gives false, so both
		/// validity checks pass and EncryptPassword does nothing.
		/// </summary>
		private bool _isPasswordChanged => !_hasPassword || !string.IsNullOrWhiteSpace(_oldPassword);

		/// <summary>
		/// Gets a value indicating whether this instance is valid password.
		/// </summary>
		/// <value>
		///   <c>true</c> if this instance is valid password; otherwise, <c>false</c>.
		/// </value>
		public bool IsValidPassword => !_isPasswordChanged || !string.IsNullOrWhiteSpace(Password);

		/// <summary>
		/// Gets a value indicating whether this instance is valid confirmed password.
		/// </summary>
		/// <value>
		///   <c>true</c> if this instance is valid confirmed password; otherwise, <c>false</c>.
		/// </value>
		public bool IsValidConfirmedPassword => !_isPasswordChanged || ConfirmedPassword == Password;

		/// <summary>
		/// Gets a value indicating whether this instance has password.
		/// </summary>
		/// <value>
		///   <c>true</c> if this instance has password; otherwise, <c>false</c>.
		/// </value>
		public bool HasPassword => _hasPassword;

		/// <summary>
		///  username for osg web service
		/// </summary>
		/// <value>
		/// The username.
		/// </value>
		[NordabexRequired(nameof(Username))]
		public string Username
		{
			get { return Model.Username; }
			set
			{
				if (Model.Username == value)
				{
					return;
				}

				Model.Username = value;
				OnPropertyChanged(nameof(Username));
			}
		}

		/// <summary>
		///  password for osg web service
		/// </summary>
		/// <value>
		/// The password.
		/// </value>
		[NordabexIsTrueProperty(nameof(IsValidPassword), ClientExceptionName.PasswordRequired, nameof(Password))]
		public string Password
		{
			get { return Model.Password; }
			set
			{
				if (Model.Password == value)
				{
					return;
				}

				Model.Password = value;
				OnPropertyChanged(nameof(Password));
				// The confirmation's validity depends on Password, so its notification is raised
				// again to re-run its check.
				OnPropertyChanged(nameof(ConfirmedPassword));
			}
		}

		/// <summary>
		/// Gets or sets the confirmed password.
		/// </summary>
		/// <value>
		/// The confirmed password.
		/// </value>
		[NordabexIsTrueProperty(nameof(IsValidConfirmedPassword), ClientExceptionName.PaymentPasswordsDontMatch)]
		public string ConfirmedPassword
		{
			get { return _confirmedPassword; }
			set
			{
				if (_confirmedPassword == value)
				{
					return;
				}

				_confirmedPassword = value;
				OnPropertyChanged(nameof(ConfirmedPassword));
			}
		}

		/// <summary>
		/// Gets or sets the sdi.
		/// </summary>
		/// <value>
		/// The sdi.
		/// </value>
		[NordabexRequired(nameof(SDI))]
		public string SDI
		{
			get { return Model.SDI; }
			set
			{
				if (Model.SDI == value)
				{
					return;
				}

				Model.SDI = value;
				OnPropertyChanged(nameof(SDI));
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether this instance is duplex.
		/// </summary>
		/// <value>
		///   <c>true</c> if this instance is duplex; otherwise, <c>false</c>.
		/// </value>
		public bool IsDuplex
		{
			get { return Model.IsDuplex; }
			set
			{
				if (Model.IsDuplex == value)
				{
					return;
				}

				Model.IsDuplex = value;
				OnPropertyChanged(nameof(IsDuplex));
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether this instance is color.
		/// </summary>
		/// <value>
		///   <c>true</c> if this instance is color; otherwise, <c>false</c>.
		/// </value>
		public bool IsColor
		{
			get { return Model.IsColor; }
			set
			{
				if (Model.IsColor == value)
				{
					return;
				}

				Model.IsColor = value;
				OnPropertyChanged(nameof(IsColor));
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether this instance is test mode.
		/// </summary>
		/// <value>
		///   <c>true</c> if this instance is test mode; otherwise, <c>false</c>.
		/// </value>
		public bool IsTestMode
		{
			get { return Model.IsTestMode; }
			set
			{
				if (Model.IsTestMode == value)
				{
					return;
				}

				Model.IsTestMode = value;
				OnPropertyChanged(nameof(IsTestMode));
			}
		}

		/// <inheritdoc />
		public override bool IsDataAnnotationValidationEnabled
		{
			get
			{
				return base.IsDataAnnotationValidationEnabled;
			}

			set
			{
				if (base.IsDataAnnotationValidationEnabled == value)
				{
					return;
				}

				base.IsDataAnnotationValidationEnabled = value;
				// Notifications are re-raised only when validation is switched on, so bindings
				// read every property again and surface any errors that were suppressed while it
				// was off.
				if (IsDataAnnotationValidationEnabled)
				{
					NotifyAllPropertiesChanged();
				}
			}
		}

		#endregion Properties
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="SetupOSGThirdPartyPrintViewModel"/> class.
		/// </summary>
		/// <param name="config">The configuration.</param>
		public SetupOSGThirdPartyPrintViewModel(OSGThirdPartyPrintConfig config)
			: base(config ?? new OSGThirdPartyPrintConfig())
		{
			// A null config was replaced by an empty one in the base call, so Password is blank
			// here and _hasPassword is false. That puts the view model straight into new-password
			// mode.
			_hasPassword = !string.IsNullOrWhiteSpace(Password);
			OnPropertyChanged(nameof(HasPassword), true);
		}

		#endregion Constructors
		#region Methods

		/// <summary>
		/// Starts the password change.
		/// </summary>
		public void StartPasswordChange()
		{
			// With no stored password there is nothing to save, and the fields are already in edit
			// mode.
			if (!_hasPassword)
			{
				return;
			}

			// Saving a non-blank value here makes _isPasswordChanged true, so the cleared Password
			// fails IsValidPassword until a new one is typed.
			_oldPassword = Password;
			using (DeferUpdate())
			{
				Password = ConfirmedPassword = string.Empty;
			}
		}

		/// <summary>
		/// Cancels the password change.
		/// </summary>
		public void CancelPasswordChange()
		{
			if (!_hasPassword)
			{
				return;
			}

			using (DeferUpdate())
			{
				Password = _oldPassword;
				// Clearing _oldPassword switches _isPasswordChanged back to false, so the restored
				// stored password is no longer validated or encrypted.
				_oldPassword = ConfirmedPassword = string.Empty;
			}
		}
		/// <summary>
		/// Encrypts the password.
		/// </summary>
		public void EncryptPassword()
		{
			// Skips an unchanged stored password, so an existing value is never encrypted a second
			// time. Also skips a blank new password.
			if (!_isPasswordChanged || string.IsNullOrWhiteSpace(Model.Password))
			{
				return;
			}

			using (TripleDesCryptography cryptography = new TripleDesCryptography())
			{
				// Replaces the plain text on the model with the hex string. After this, Password
				// returns the encrypted form.
				Model.Password = cryptography.EncryptToHexString(Model.Password);
			}
		}

		/// <summary>
		/// Notifies that all properties changed.
		/// </summary>
		public override void NotifyAllPropertiesChanged()
		{
			OnPropertyChanged(nameof(HasPassword), true);
			OnPropertyChanged(nameof(Username), true);
			OnPropertyChanged(nameof(Password), true);
			OnPropertyChanged(nameof(ConfirmedPassword), true);
			OnPropertyChanged(nameof(SDI), true);
			OnPropertyChanged(nameof(IsDuplex), true);
			OnPropertyChanged(nameof(IsColor), true);
		}

		#endregion Methods
	}
}
