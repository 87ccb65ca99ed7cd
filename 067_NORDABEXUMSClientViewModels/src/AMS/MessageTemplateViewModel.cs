/*
 * Backs the editing of message templates: code, description, text, delivery-time and retry
 * overrides, and the set of communication preferences linked to the template. Whenever the
 * preferences property is reassigned, a change handler rebuilds a cached list of merge fields from
 * it. Validation then checks that Text uses only those merge fields, in addition to the
 * required-field checks. Equality and hashing use MessageTemplateID once it is nonzero. A
 * companion collection class wraps view models, or converts models into view models through
 * FromModel.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Data.Common;
using System.ComponentModel;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.AMS;

using NORDABEX.UMS.SDK.Common;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Client.ViewModels.Collections;

namespace NORDABEX.UMS.Client.ViewModels.AMS
{
	public class MessageTemplateViewModel
		:
		StatefulViewModelBase<MessageTemplate, MessageTemplateViewModel>
	{
		/// <summary>
		/// The handler is attached to this instance's own event, so it runs after every property
		/// change raised by this instance, starting with the first assignment after construction.
		/// </summary>
		public MessageTemplateViewModel()
		{
			this.PropertyChanged += new PropertyChangedEventHandler(MessageTemplateViewModel_PropertyChanged);
		}

		#region Properties
		private int messageTemplateID;
		public int MessageTemplateID
		{
			get { return messageTemplateID; }
			set 
			{
				if (messageTemplateID != value)
				{
					this.OnPropertyChanging(() => MessageTemplateID);
					messageTemplateID = value;
					this.OnPropertyChanged(() => MessageTemplateID);
				}
			}
		}

		private int companyID;
		public int CompanyID
		{
			get { return companyID; }
			set 
			{
				if (companyID != value)
				{
					this.OnPropertyChanging(() => CompanyID);
					companyID = value;
					this.OnPropertyChanged(() => CompanyID);
				}
			}
		}

		private string code;
		public string Code
		{
			get { return code; }
			set 
			{ 
				if (code != value)
				{
					this.OnPropertyChanging(() => Code);
					code = value;
					this.OnPropertyChanged(() => Code);
				}
			}
		}

		private string description;
		public string Description
		{
			get { return description; }
			set 
			{ 
				if (description != value)
				{
					this.OnPropertyChanging(() => Description);
					description = value;
					this.OnPropertyChanged(() => Description);
				}
			}
		}

		private string text;
		public string Text
		{
			get { return text; }
			set 
			{ 
				if (text != value)
				{
					this.OnPropertyChanging(() => Text);
					text = value;
					this.OnPropertyChanged(() => Text);
				}
			}
		}

		private DateTime dateAltered;
		public DateTime DateAltered
		{
			get { return dateAltered; }
			set 
			{ 
				if (dateAltered != value)
				{
					this.OnPropertyChanging(() => DateAltered);
					dateAltered = value;
					this.OnPropertyChanged(() => DateAltered);
				}
			}
		}

		private int userAltered;
		public int UserAltered
		{
			get { return userAltered; }
			set 
			{ 
				if (userAltered != value)
				{
					this.OnPropertyChanging(() => UserAltered);
					userAltered = value;
					this.OnPropertyChanged(() => UserAltered);
				}
			}
		}

		private bool isOverrideTime;
		public bool IsOverrideTime
		{
			get { return isOverrideTime; }
			set 
			{ 
				if (isOverrideTime != value)
				{
					this.OnPropertyChanging(() => IsOverrideTime);
					isOverrideTime = value;
					this.OnPropertyChanged(() => IsOverrideTime);
				}
			}
		}

		private DateTime? dailyStartTime;
		public DateTime? DailyStartTime
		{
			get { return dailyStartTime; }
			set 
			{ 
				if (dailyStartTime != value)
				{
					this.OnPropertyChanging(() => DailyStartTime);
					dailyStartTime = value;
					this.OnPropertyChanged(() => DailyStartTime);
				}
			}
		}

		private DateTime? dailyEndTime;
		public DateTime? DailyEndTime
		{
			get { return dailyEndTime; }
			set 
			{ 
				if (dailyEndTime != value)
				{
					this.OnPropertyChanging(() => DailyEndTime);
					dailyEndTime = value;
					this.OnPropertyChanged(() => DailyEndTime);
				}
			}
		}

		private bool isOverrideRetry;
		public bool IsOverrideRetry
		{
			get { return isOverrideRetry; }
			set 
			{ 
				if (isOverrideRetry != value)
				{
					this.OnPropertyChanging(() => IsOverrideRetry);
					isOverrideRetry = value;
					this.OnPropertyChanged(() => IsOverrideRetry);
				}
			}
		}

		private int? maxRetries;
		public int? MaxRetries
		{
			get { return maxRetries; }
			set 
			{ 
				if (maxRetries != value)
				{
					this.OnPropertyChanging(() => MaxRetries);
					maxRetries = value;
					this.OnPropertyChanged(() => MaxRetries);
				}
			}
		}

		private int? minRetryDuration;
		public int? MinRetryDuration
		{
			get { return minRetryDuration; }
			set 
			{ 
				if (minRetryDuration != value)
				{
					this.OnPropertyChanging(() => MinRetryDuration);
					minRetryDuration = value;
					this.OnPropertyChanged(() => MinRetryDuration);
				}
			}
		}

		private bool isEmail;
		public bool IsEmail
		{
			get { return isEmail; }
			set 
			{ 
				if (isEmail != value)
				{
					this.OnPropertyChanging(() => IsEmail);
					isEmail = value;
					this.OnPropertyChanged(() => IsEmail);
				}
			}
		}

		/// <summary>
		/// Only reassigning this property rebuilds the merge-field cache. Adding or removing items
		/// in the existing collection raises no notification for this property, so the cache is not
		/// rebuilt in that case.
		/// </summary>
		private ModelCollection<CommunicationPreferenceMessageTemplate> communicationPreferenceMessageTemplates;
		public ModelCollection<CommunicationPreferenceMessageTemplate> CommunicationPreferenceMessageTemplates
		{
			get { return communicationPreferenceMessageTemplates; }
			set 
			{
				if (communicationPreferenceMessageTemplates != value)
				{
					this.OnPropertyChanging(() => CommunicationPreferenceMessageTemplates);
					communicationPreferenceMessageTemplates = value;
					this.OnPropertyChanged(() => CommunicationPreferenceMessageTemplates);
				}
			}
		}

		/// <summary>
		/// Holds the merge fields derived from CommunicationPreferenceMessageTemplates. It stays
		/// null until that property is first assigned, and the validity check never reads it while
		/// the collection is null or empty.
		/// </summary>
		private ModelCollection<MessageTemplateMergeField> _validMergeFields;

		#endregion

		#region Overridden Methods
		/// <summary>
		/// For example, Code "REM" with Description "Reminder" gives "REM - Reminder". Code "REM"
		/// with a null Description gives "REM - ". A blank Code gives an empty string whatever the
		/// Description is.
		/// </summary>
		public override string ToString()
		{
			if (string.IsNullOrEmpty(this.Code))
				return string.Empty;

			return this.Code + " - " + this.Description;
		}

		/// <summary>
		/// An instance with a nonzero ID hashes like its ID, which keeps the hash consistent with
		/// Equals. An instance with ID 0 falls back to the base hash.
		/// </summary>
		public override int GetHashCode()
		{
			if (this.MessageTemplateID != 0)
				return this.MessageTemplateID.GetHashCode();

			return base.GetHashCode();
		}

		public override bool Equals(object obj)
		{
			// For two instances of this type, they are equal only when the IDs match and are
			// nonzero. The ID is compared against default(long), which is 0, so an unsaved
			// template with ID 0 never compares equal to any MessageTemplateViewModel. Objects of
			// other types go to the base comparison.
			if (obj is MessageTemplateViewModel)
				return ((obj as MessageTemplateViewModel).MessageTemplateID == this.MessageTemplateID) && (this.MessageTemplateID != default(long));
				
			return base.Equals(obj);
		}
		#endregion

		#region Validation
		public override string this[string columnName]
		{
			get { return this.ValidateData(columnName); }
		}

		/// <summary>
		/// A null or empty columnName runs every check, while a named column runs only its own
		/// checks. An empty result, after trimming, means the column is valid, and null means
		/// validation is switched off.
		/// </summary>
		private string ValidateData(string columnName)
		{
			if (!IsDataAnnotationValidationEnabled) return null;

			var s = new System.Text.StringBuilder();
			// The base message comes first. If it is null or empty, AppendLine adds only a line
			// break, which the final Trim removes.
			s.AppendLine(base[columnName]);

			var isEmptyColumn = string.IsNullOrEmpty(columnName);

			if (isEmptyColumn || columnName.Equals("Code"))
			{
				// Trim makes a whitespace-only value such as "   " count as missing.
				if (this.Code == null || this.Code.Trim() == string.Empty)
				{
					s.AppendLine("Code is required");
				}
			}

			if (isEmptyColumn || columnName.Equals("Description"))
			{
				if (this.Description == null || this.Description.Trim() == string.Empty)
				{
					s.AppendLine("Description is required");
				}
			}

			if (isEmptyColumn ||columnName.Equals("Text"))
			{
				if (this.Text == null || this.Text.Trim() == string.Empty)
					s.AppendLine(ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.CannotSaveTemplateWithEmptyText));
			}

			// Text is checked twice for the same column: once here for blank content, and once for
			// merge fields. A blank Text can therefore produce both messages.
			if (isEmptyColumn || columnName.Equals("Text"))
			{
				if (!SelectedMessageTemplateValidForCommActivity)
					s.AppendLine(ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.CannotSaveTemplateWithInvalidMergeFields));
			}
			return s.ToString().Trim();
		}

		/// <summary>
		/// The merge-field rule is added here as well, so HasErrors reflects it even when the field
		/// messages in the indexer are not requested.
		/// </summary>
		public override bool HasErrors
		{
			get { return base.HasErrors || !SelectedMessageTemplateValidForCommActivity; }
		}

		private bool SelectedMessageTemplateValidForCommActivity
		{
			// The check returns true when no preferences are linked, that is, when the collection
			// is null or empty. Otherwise, the result depends on whether Text uses only fields
			// from the cached _validMergeFields list.
			get { return CommunicationPreferenceMessageTemplates == null || !CommunicationPreferenceMessageTemplates.Any() ||  NORDABEX.UMS.SDK.Client.ExternalInterfaces.AMS.MergeFieldHelper.OnlyValidMergeFieldsUsed(Text, _validMergeFields); }
		}

		private void MessageTemplateViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// The handler runs after the new value has been stored in the field, so the rebuild
			// reads the newly assigned collection.
			if (e.PropertyName == "CommunicationPreferenceMessageTemplates")
			{
				_validMergeFields = NORDABEX.UMS.SDK.Client.ExternalInterfaces.AMS.MergeFieldHelper.CollectMessageTemplateMergeFields(
					communicationPreferenceMessageTemplates).ToModelCollection();
			}
		}
		#endregion
	}

	/// <summary>
	/// The collection is marked serializable, and its items are kept in a DeepObservableCollection.
	/// </summary>
	[Serializable]
	public class MessageTemplateViewModelCollection : DeepObservableCollection<MessageTemplateViewModel>
	{
		public MessageTemplateViewModelCollection(IEnumerable<MessageTemplateViewModel> list)
			: base(list)
		{
		}

		/// <summary>
		/// Each model is converted through FromModel as the base constructor enumerates the list. A
		/// null list makes Select throw ArgumentNullException before any item is converted.
		/// </summary>
		public MessageTemplateViewModelCollection(IEnumerable<MessageTemplate> list)
			: this(list.Select(p => MessageTemplateViewModel.FromModel(p)))
		{
		}
	}

}
