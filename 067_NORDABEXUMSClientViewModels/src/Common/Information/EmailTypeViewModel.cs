/*
 * Wraps an EmailType model with no copy of its own. The ID is read-only, and the description
 * writes straight to the model and notifies only on a real change.
 */
using System.Diagnostics;
using NORDABEX.UMS.Shared.Models;


namespace NORDABEX.UMS.Client.ViewModels.Common.Information
{
	[DebuggerDisplay("{EmailTypeDescription}")]
	public class EmailTypeViewModel : ViewModelBase<EmailType>
	{
		public int EmailTypeID
		{
			get { return Model.EmailTypeID; }
		}
		
		public string EmailTypeDescription
		{
			get { return Model.EmailTypeDescription; }
			set
			{
				if (Model.EmailTypeDescription == value) { return; }

				Model.EmailTypeDescription = value;
				OnPropertyChanged(() => EmailTypeDescription);
			}
		}
		public EmailTypeViewModel(EmailType EmailType)
			: base(EmailType)
		{ }
	}
}
