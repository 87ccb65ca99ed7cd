/*
 * Wraps an Email model, reading and writing most values straight through to it. The email type is
 * kept as a child EmailTypeViewModel whose model is also stored in Model.EmailType. The indexer
 * returns no validation message until IsValidating is set, and setting it re-raises every property
 * notification so bound views ask again. The constructor builds the child view model through
 * RefreshPropertyViewModels.
 */
using System;
using System.Diagnostics;
using NORDABEX.UMS.FWK.UI;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;


namespace NORDABEX.UMS.Client.ViewModels.Common.Information
{
	[DebuggerDisplay("{EmailAddress}")]
	public class EmailViewModel : ViewModelBase<Email>
	{
		private EmailTypeViewModel _EmailType;
		
		
		[NordabexRangeProperty("EmailTypeID", 1, Int32.MaxValue, ClientExceptionName.CLIENT_2031_FIELD_LENGTH_GT_ZERO, "email type")]
		public EmailTypeViewModel EmailType
		{
			get { return _EmailType; }
			set
			{
				if (_EmailType == value) { return; }

				_EmailType = value;

				// A null type leaves Model.EmailType as a new empty EmailType rather than null,
				// while EmailTypeID then reads 0 from the null view model.
				if (value != null)
				{ Model.EmailType = value.Model; }
				else
				{ Model.EmailType = new EmailType(); }

				OnPropertyChanged(() => EmailType);
				// EmailTypeID is derived from EmailType, so it must be notified here too.
				OnPropertyChanged(() => EmailTypeID);
			}
		}
		
		public int EmailTypeID
		{
			get { return (EmailType == null) ? 0 : EmailType.EmailTypeID; }
		}
		
		public int EmailID
		{
			get { return Model.EmailID; }
		}
		
		public bool IsPrimary
		{
			get { return Model.IsPrimary; }
			set
			{
				if (Model.IsPrimary == value) { return; }

				Model.IsPrimary = value;
				OnPropertyChanged(() => IsPrimary);
			}
		}

		
		[NordabexStringLength(200, ClientExceptionName.CLIENT_2032_MAX_LENGTH, "description", "200")]
		public string EmailDescription
		{
			get { return Model.EmailDescription; }
			set
			{
				if (Model.EmailDescription == value) { return; }

				Model.EmailDescription = value;
				OnPropertyChanged(() => EmailDescription);
			}
		}

		
		[NordabexRequired("email address")]
		[NordabexStringLength(55, ClientExceptionName.CLIENT_2032_MAX_LENGTH, "email address", "55")]
		[NordabexStringValidation(ValidationPatterns.T_2038_EMAIL_PATTERN, ClientExceptionName.CLIENT_2038_INVALID_EMAIL)]
		public string EmailAddress
		{
			get { return Model.EmailAddress; }
			set
			{
				if (Model.EmailAddress == value) { return; }

				Model.EmailAddress = value;
				OnPropertyChanged(() => EmailAddress);
			}
		}
		
		private bool _IsValidating;
		public bool IsValidating
		{
			get { return _IsValidating; }
			set
			{
				if (_IsValidating == value) { return; }

				_IsValidating = value;
				NotifyAllPropertiesChanged();
			}
		}
		public override string this[string columnName]
		{
			get
			{
				// An empty string means no error, so fields show as valid until validation is
				// switched on.
				if (!IsValidating) { return string.Empty; }
				return base[columnName];
			}
		}

		public EmailViewModel(Email Email)
			: base(Email)
		{
            RefreshPropertyViewModels();
		}

        /// <summary>
        /// Writes the field directly instead of using the EmailType setter, so it raises no
        /// notification.
        /// </summary>
        public void RefreshPropertyViewModels()
        {
            // Gives the child view model a model to wrap even when the email came without a type.
            if (Model.EmailType == null) { Model.EmailType = new EmailType(); }
            _EmailType = new EmailTypeViewModel(Model.EmailType);
        }
    }
}
