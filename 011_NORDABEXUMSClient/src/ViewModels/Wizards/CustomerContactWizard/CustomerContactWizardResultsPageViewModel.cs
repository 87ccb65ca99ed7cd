/*
 * Runs the last step of the customer contact wizard. When the page is activated with no move
 * direction, it works out which compose page came before it (email, robocall or SMS) and starts a
 * remote send job for each chosen channel. It then polls the jobs on a worker thread and, back on
 * the UI thread, gathers the per-channel error records and writes a summary. The processing flag,
 * the job Guids and statuses, and the predecessor flags are shared by OnProcessStart, QueryStatus
 * and OnProcessComplete, and ResetPreviousAndProcessStatuses clears them. While processing, Back,
 * Finish and the error report are blocked.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Input;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Common.Utils;
using NORDABEX.UMS.Client.ViewModels.AMS;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.FWK.UI;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.CustomerContactWizard;
using NORDABEX.UMS.Shared.Models.Notifications;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.AMS;

namespace NORDABEX.UMS.Client.ViewModels.Wizards.CustomerContactWizard
{
	public class CustomerContactWizardResultsPageViewModel : WizardPageViewModel
	{
		#region Model Properties

		/// <summary>
		/// Counter behind IsProcessing, changed only through Interlocked calls; the page counts as
		/// processing while it is above zero.
		/// </summary>
		private int _isProcessing = 0;

		/// <summary>
		/// Each of these three properties casts the same base PreviousViewModel to one compose page
		/// type and yields null for any other type; OnProcessStart tests which one is non-null to
		/// pick the send path.
		/// </summary>
		public CustomerContactWizardComposeEmailPageViewModel PreviousViewModel
		{
			get { return base.PreviousViewModel as CustomerContactWizardComposeEmailPageViewModel; }
		}
		public CustomerContactWizardComposeRobocallPageViewModel PreviousRobocallViewModel
		{
			get { return base.PreviousViewModel as CustomerContactWizardComposeRobocallPageViewModel; }
		}
		public CustomerContactWizardComposeSMSPageViewModel PreviousSMSViewModel
        {
			get { return base.PreviousViewModel as CustomerContactWizardComposeSMSPageViewModel; }
		}

		private readonly object ProcessingLock = new object();

		/// <summary>
		/// The setter counts rather than assigns, so every true must be matched by one false. For
		/// example, true, true, false leaves the count at 1, and IsProcessing still reads true.
		/// </summary>
		public bool IsProcessing
		{
			get
			{
				return _isProcessing > 0;
			}
			set
			{
                if (value)
                    Interlocked.Increment(ref this._isProcessing);
                else
                    Interlocked.Decrement(ref this._isProcessing);
				OnPropertyChanged(() => IsProcessing);
			}
		}

		/// <summary>
		/// Job ids returned by the remote send calls, one per channel; a channel that was not sent
		/// keeps Guid.Empty, and QueryStatus still queries with it.
		/// </summary>
		Guid EmailProcessingGuid;
		Guid RobocallProcessingGuid;
		Guid SMSProcessingGuid;
		/// <summary>
		/// Filled by QueryStatus on the worker thread and read by OnProcessComplete only after the
		/// UI-thread handoff.
		/// </summary>
		ProcessStatus EmailProcessStatus;
		ProcessStatus RobocallProcessStatus;
		ProcessStatus SMSProcessStatus;

		/// <summary>
		/// Records which compose page preceded this one; set in OnProcessStart and read by
		/// GetBackPageModelCore and the send branches.
		/// </summary>
		bool emailIsPrevious;
		bool robocallIsPrevious;
		bool smsIsPrevious;

		private ObservableCollection<CustomerContactWizardErrorRecord> _errors;

		public ObservableCollection<CustomerContactWizardErrorRecord> Errors
		{
			get
			{
				return _errors;
			}
		}

		/// <summary>
		/// Feeds CanDoPrintErrorReport, so the report can only be printed once error records are
		/// present.
		/// </summary>
		public bool HasCommunicationErrors
		{
			get { return Errors.Count > 0; }
		}

		private bool _isEmail;
		public bool IsEmail
		{
			get { return _isEmail; }
			set
			{
				if (_isEmail != value)
				{
					_isEmail = value;
					OnPropertyChanged(() => IsEmail);
				}
			}
		}

		private bool _isRobocall;
		public bool IsRobocall
		{
			get { return _isRobocall; }
			set
			{
				if (_isRobocall != value)
				{
					_isRobocall = value;
					OnPropertyChanged(() => IsRobocall);
				}
			}
		}
		private bool _isSMS;
		public bool IsSMS
        {
			get { return _isSMS; }
			set
			{
				if (_isSMS != value)
				{
					_isSMS = value;
					OnPropertyChanged(() => IsSMS);
				}
			}
		}

		private string _resultsMessage;
		public string ResultsMessage
		{
			get
			{
				return this._resultsMessage;
			}
			set
			{
				if (_resultsMessage != value)
				{
					_resultsMessage = value;
					OnPropertyChanged(() => ResultsMessage);
				}
			}
		}

		#endregion

		#region Commands

		private readonly DelegateCommand _printErrorReportCommand;
		public ICommand PrintErrorReportCommand
		{
			get { return this._printErrorReportCommand; }
		}

		#endregion

		#region Construction

		public CustomerContactWizardResultsPageViewModel()
		{
			Name = ResourceHolder.GetString("CustomerContactWizard_Title");
			Description = ResourceHolder.GetString("CustomerContactWizard_ResultsPage_Description");
			_errors = new ObservableCollection<CustomerContactWizardErrorRecord>();
			_resultsMessage = "";
			_printErrorReportCommand = new DelegateCommand(DoPrintErrorReport, CanDoPrintErrorReport);
		}

		#endregion

		#region Function Methods

		/// <summary>
		/// This is the final page: Next is never allowed, Back and Finish wait for processing to
		/// end, and Cancel is always open.
		/// </summary>
		protected override bool GetCanMoveNextCore()
		{
			return false;
		}

		protected override bool GetCanMoveBackCore()
		{
			return !IsProcessing;
		}

		protected override bool GetCanFinishCore()
		{
			return !IsProcessing;
		}

		protected override bool GetCanCancelCore()
		{
			return true;
		}

		/// <summary>
		/// Sending starts only on activation with MoveDirection.None; arriving via Next or Back
		/// does not resend.
		/// </summary>
		protected override void OnActivated(MoveDirection Direction)
		{
			switch (Direction)
			{
				case MoveDirection.None:
					OnProcessStart();
					break;
				case MoveDirection.Next:
				case MoveDirection.Back:
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Leaving via Next clears the predecessor flags and job state; leaving via Back keeps
		/// them.
		/// </summary>
		protected override void OnDeactivated(MoveDirection Direction)
		{
			switch (Direction)
			{
				case MoveDirection.None:
                    break;
                case MoveDirection.Next:
                    ResetPreviousAndProcessStatuses();
                    break;
                case MoveDirection.Back:
                    break;
                default:
					break;
			}
		}

		protected override bool ValidateMoveNextCore()
		{
			return true;
		}

		protected override bool ValidateMoveBackCore()
		{
			return true;
		}

		/// <summary>
		/// Robocall wins over SMS, and the email page is the fallback, including after a reset when
		/// no flag is set.
		/// </summary>
		protected override Type GetBackPageModelCore()
		{
			if (robocallIsPrevious)
				return typeof(CustomerContactWizardComposeRobocallPageViewModel);
			else if (smsIsPrevious)
				return typeof(CustomerContactWizardComposeSMSPageViewModel);
			return typeof(CustomerContactWizardComposeEmailPageViewModel);
		}

		#endregion

		#region Action Methods

		/// <summary>
		/// Rechecks the command's can-execute rule, so a direct call does nothing while processing
		/// or when there are no errors.
		/// </summary>
		private void DoPrintErrorReport()
		{
			if (!CanDoPrintErrorReport())
			{
				return;
			}

			PrintReport();
		}

		#endregion

		#region Can Action Methods

		private bool CanDoPrintErrorReport()
		{
			return !IsProcessing && HasCommunicationErrors;
		}

		#endregion

		#region Helper Methods

		/// <summary>
		/// Maps each error to five report columns: primary account, linked account, person type,
		/// channel name and error text, under localized headers.
		/// </summary>
		void PrintReport()
		{
			IEnumerable<FiveStrings> data = null;

			data = Errors.Select(o => new FiveStrings(o.CustomerContactWizardReviewRecord.PrimaryCustomerAccountNo, o.CustomerContactWizardReviewRecord.AccountNo, o.CustomerContactWizardReviewRecord.PersonType, o.CommunicationType.ToString(), o.ErrorMessage));

			ReportingUtils.ShowGenericFiveColumnReport(
				ResourceHolder.GetString("CustomerContactWizardErrors"),
				ResourceHolder.GetString("PrimaryAccountNo"),
				ResourceHolder.GetString("LinkedAccountNo"),
				ResourceHolder.GetString("Type"),
				ResourceHolder.GetString("ContactMethods"),
				ResourceHolder.GetString("Error"),
				data,
				Owner
			);
		}

		/// <summary>
		/// Clears the previous run's flags, statuses, errors and message, then raises the
		/// processing count and refreshes Back and Finish before any send begins.
		/// </summary>
		void OnProcessStart()
		{
			ResetPreviousAndProcessStatuses();
			Errors.Clear();
			ResultsMessage = "";
			IsProcessing = true;
			RaiseCanFinishChanged();
			RaiseCanMoveBackChanged();

			try
			{
				// With no email predecessor and no robocall predecessor, the SMS page is taken as
				// the predecessor. For example, from the robocall page with review IsEmail and
				// HasCustomersToEmail set, IsEmail and IsRobocall become true and IsSMS follows
				// the review page.
				if (PreviousViewModel == null)
				{
					if (PreviousRobocallViewModel == null)
					{
						smsIsPrevious = true;
						IsEmail = PreviousSMSViewModel.ReviewPage.IsEmail && PreviousSMSViewModel.ReviewPage.HasCustomersToEmail;
						IsRobocall = PreviousSMSViewModel.ReviewPage.IsRoboCall && PreviousSMSViewModel.ReviewPage.HasCustomersToRobocall;
						IsSMS = smsIsPrevious;
                    }
					else
					{
						robocallIsPrevious = true;
						IsEmail = PreviousRobocallViewModel.ReviewPage.IsEmail && PreviousRobocallViewModel.ReviewPage.HasCustomersToEmail;
						IsRobocall = robocallIsPrevious;
						IsSMS = PreviousRobocallViewModel.ReviewPage.IsSMS && PreviousRobocallViewModel.ReviewPage.HasCustomersToSMS;
                    }
				}
				else
				{
					emailIsPrevious = true;
					IsEmail = emailIsPrevious;
					IsRobocall = (PreviousViewModel.ReviewPage?.IsRoboCall ?? false) && (PreviousViewModel.ReviewPage?.HasCustomersToRobocall ?? false);
					IsSMS = (PreviousViewModel.ReviewPage?.IsSMS ?? false) && (PreviousViewModel.ReviewPage?.HasCustomersToSMS ?? false);
				}

				// The sends run one after another on this thread, in the order email, robocall,
				// SMS; the earlier channels are sent only when their compose model exists and the
				// review page has recipients for them.
				if (emailIsPrevious)
				{
					SendEmails(PreviousViewModel);
				}
				if (robocallIsPrevious)
				{
					if(PreviousRobocallViewModel?.EmailViewModel != null && PreviousRobocallViewModel.ReviewPage.HasCustomersToEmail)
						SendEmails(PreviousRobocallViewModel.EmailViewModel);
					SendRobocalls(PreviousRobocallViewModel);
				}
				if (smsIsPrevious)
                {
					if(PreviousSMSViewModel?.EmailViewModel != null && PreviousSMSViewModel.ReviewPage.HasCustomersToEmail)
						SendEmails(PreviousSMSViewModel.EmailViewModel);
					if(PreviousSMSViewModel?.RobocallViewModel != null && PreviousSMSViewModel.ReviewPage.HasCustomersToRobocall)
						SendRobocalls(PreviousSMSViewModel.RobocallViewModel);
					SendSMS(PreviousSMSViewModel);
				}
				// Only the status polling moves to a worker thread; IsProcessing stays raised
				// until OnProcessComplete or the failure handler lowers it.
				ThreadingHelper.QueueWork(QueryStatus);
			}
			catch (Exception ex)
			{
				// If a send throws, polling is never queued, so the processing count is lowered
				// here and the buttons are refreshed.
				this.ShowMessageBox(Owner, CustomMessage.Get(ex), Name, MessageBoxButtons.OK, MessageBoxIcon.Error);
				IsProcessing = false;
				RaiseCanFinishChanged();
				RaiseCanMoveBackChanged();
			}
		}

		/// <summary>
		/// Takes a first status for all three jobs, then polls each job in turn once per second
		/// until its status is null or no longer processing, and then hands off to
		/// OnProcessComplete on the UI thread.
		/// </summary>
		void QueryStatus()
		{
			try
			{
				EmailProcessStatus = RemoteObjects.Invoke((IProcess p) => p.QueryStatusEx(EmailProcessingGuid, null));
				RobocallProcessStatus = RemoteObjects.Invoke((IProcess p) => p.QueryStatusEx(RobocallProcessingGuid, null));
				SMSProcessStatus = RemoteObjects.Invoke((IProcess p) => p.QueryStatusEx(SMSProcessingGuid, null));

				while (EmailProcessStatus != null && EmailProcessStatus.IsProcessing)
				{
					Thread.Sleep(TimeSpan.FromSeconds(1));
					EmailProcessStatus = RemoteObjects.Invoke((IProcess p) => p.QueryStatusEx(EmailProcessingGuid, null));
				}
				while (RobocallProcessStatus != null && RobocallProcessStatus.IsProcessing)
				{
					Thread.Sleep(TimeSpan.FromSeconds(1));
					RobocallProcessStatus = RemoteObjects.Invoke((IProcess p) => p.QueryStatusEx(RobocallProcessingGuid, null));
				}
				while (SMSProcessStatus != null && SMSProcessStatus.IsProcessing)
				{
					Thread.Sleep(TimeSpan.FromSeconds(1));
					SMSProcessStatus = RemoteObjects.Invoke((IProcess p) => p.QueryStatusEx(SMSProcessingGuid, null));
				}
				ThreadingHelper.SyncInvoke(OnProcessComplete);
			}
			catch (Exception ex)
			{
				this.ShowMessageBox(Owner, CustomMessage.Get(ex), Name, MessageBoxButtons.OK, MessageBoxIcon.Error);
				// On failure no results are collected. Only the processing count is lowered and
				// Back and Finish are refreshed, back on the UI thread.
				ThreadingHelper.SyncInvoke(() =>
				{
					IsProcessing = false;
					RaiseCanMoveBackChanged();
					RaiseCanFinishChanged();
				});
			}
		}

		/// <summary>
		/// A Result that is null or not an error-record collection adds nothing for that channel.
		/// Each record is tagged with its channel, and records are added in the order email,
		/// robocall, SMS.
		/// </summary>
		void OnProcessComplete()
		{
			ModelCollection<CustomerContactWizardErrorRecord> combinedErrors = new ModelCollection<CustomerContactWizardErrorRecord>();
			ModelCollection<CustomerContactWizardErrorRecord> emailErrors = new ModelCollection<CustomerContactWizardErrorRecord>();
			ModelCollection<CustomerContactWizardErrorRecord> robocallErrors = new ModelCollection<CustomerContactWizardErrorRecord>();
			ModelCollection<CustomerContactWizardErrorRecord> smsErrors = new ModelCollection<CustomerContactWizardErrorRecord>();

			emailErrors = EmailProcessStatus?.Result as ModelCollection<CustomerContactWizardErrorRecord>;
			robocallErrors = RobocallProcessStatus?.Result as ModelCollection<CustomerContactWizardErrorRecord>;
			smsErrors = SMSProcessStatus?.Result as ModelCollection<CustomerContactWizardErrorRecord>;


			if (emailErrors != null)
			{
				emailErrors.ForEach(x => x.CommunicationType = CommunicationType.Email);
				combinedErrors.AddRange(emailErrors);
            }
			if (robocallErrors != null)
			{
				robocallErrors.ForEach(x => x.CommunicationType = CommunicationType.Robocall);
				combinedErrors.AddRange(robocallErrors);
            }
			if (smsErrors != null)
			{
				smsErrors.ForEach(x => x.CommunicationType = CommunicationType.SMS);
				combinedErrors.AddRange(smsErrors);
			}

			if (combinedErrors != null)
			{
				foreach (CustomerContactWizardErrorRecord error in combinedErrors)
				{
					_errors.Add(error);
				}
			}

			// Successes are the total records minus the errors. For example, email with 10 records
			// and 2 errors plus SMS with 5 records and 1 error gives 15 total, 3 errors and 12
			// successes, with the plural suffix "s" because 12 is not 1.
			Int32 totalCommunicationCount = 
				(EmailProcessStatus?.TotalRecordsCount ?? 0) + 
				(RobocallProcessStatus?.TotalRecordsCount ?? 0) + 
				(SMSProcessStatus?.TotalRecordsCount ?? 0);
			Int32 recordSuccessCount = totalCommunicationCount - Errors.Count;
			Int32 recordErrorCount = Errors.Count;
			// Writes the backing field directly, with no change event; the
			// NotifyAllPropertiesChanged call below is what refreshes the binding.
			_resultsMessage = CustomMessage.Get(ResourceHolder.GetMessage(ClientExceptionName.cuserrAmsSweep_Comm_Results), Convert.ToString(recordSuccessCount),
				recordSuccessCount == 1 ? "" : "s", Convert.ToString(recordErrorCount));

			// The count is lowered before the notifications, so the refreshed Back and Finish
			// states see processing as finished.
			IsProcessing = false;
			NotifyAllPropertiesChanged();
			RaiseCanMoveBackChanged();
			RaiseCanFinishChanged();

		}

		/// <summary>
		/// Sends only customers whose EmailAddress is neither null nor empty. The template ID and
		/// the limit-options XML may be null, and the returned job id replaces EmailProcessingGuid.
		/// </summary>
		public void SendEmails(CustomerContactWizardComposeEmailPageViewModel emailViewModel)
		{
			ModelCollection<CustomerContactWizardReviewModel> emails = new ModelCollection<CustomerContactWizardReviewModel>();
			foreach (var x in emailViewModel.CustomersToContact.Where(x => x.EmailAddress != null && x.EmailAddress != string.Empty))
				emails.Add(x.Model);
			ModelCollection<AttachmentModel> attachments = emailViewModel.Attachments.Select(o => o.Model).ToModelCollection();
			Int32? messageTemplateID = emailViewModel?.SelectedMessageTemplate?.MessageTemplateID;

			EmailProcessingGuid = RemoteObjects.Invoke((IProcess p) => p.SendCustomerContactWizardCommunication(
				emails,
				emailViewModel.MailFrom,
				emailViewModel.Subject,
				emailViewModel.MessageBody,
				attachments,
				AccessManager.UserIDNo,
				true,
				emailViewModel.CommunicationType,
				messageTemplateID, 
				emailViewModel.BaseLimitOptions?.Export().GetXml()
			));
		}
		/// <summary>
		/// Same as SendEmails, but it filters on PhoneNumber and stores the job id in
		/// RobocallProcessingGuid; the channel reaches the server through the model's
		/// CommunicationType.
		/// </summary>
		public void SendRobocalls(CustomerContactWizardComposeRobocallPageViewModel robocallViewModel)
		{
			ModelCollection<CustomerContactWizardReviewModel> robocalls = new ModelCollection<CustomerContactWizardReviewModel>();
			foreach (var x in robocallViewModel.CustomersToContact.Where(x => x.PhoneNumber != null && x.PhoneNumber != string.Empty))
				robocalls.Add(x.Model);
			ModelCollection<AttachmentModel> attachments = robocallViewModel.Attachments.Select(o => o.Model).ToModelCollection();
			Int32? messageTemplateID = robocallViewModel?.SelectedMessageTemplate?.MessageTemplateID;

			RobocallProcessingGuid = RemoteObjects.Invoke((IProcess p) => p.SendCustomerContactWizardCommunication(
				robocalls,
				robocallViewModel.MailFrom,
				robocallViewModel.Subject,
				robocallViewModel.MessageBody,
				attachments,
				AccessManager.UserIDNo,
				true,
				robocallViewModel.CommunicationType,
				messageTemplateID,
				robocallViewModel.BaseLimitOptions?.Export().GetXml()
			));
		}
		/// <summary>
		/// Same as SendEmails, but it filters on SMSPhoneNumber and stores the job id in
		/// SMSProcessingGuid.
		/// </summary>
		public void SendSMS(CustomerContactWizardComposeSMSPageViewModel smsViewModel)
        {
			ModelCollection<CustomerContactWizardReviewModel> texts = new ModelCollection<CustomerContactWizardReviewModel>();
			foreach (var x in smsViewModel.CustomersToContact.Where(x => x.SMSPhoneNumber != null && x.SMSPhoneNumber != string.Empty))
				texts.Add(x.Model);
			ModelCollection<AttachmentModel> attachments = smsViewModel.Attachments.Select(o => o.Model).ToModelCollection();
			Int32? messageTemplateID = smsViewModel?.SelectedMessageTemplate?.MessageTemplateID;

			SMSProcessingGuid = RemoteObjects.Invoke((IProcess p) => p.SendCustomerContactWizardCommunication(
				texts,
				smsViewModel.MailFrom,
				smsViewModel.Subject,
				smsViewModel.MessageBody,
				attachments,
				AccessManager.UserIDNo,
				true,
				smsViewModel.CommunicationType,
				messageTemplateID,
				smsViewModel.BaseLimitOptions?.Export().GetXml()
			));
		}
		/// <summary>
		/// Ensures no predecessor flag, job id or status from an earlier run carries into the next
		/// run or into GetBackPageModelCore.
		/// </summary>
		void ResetPreviousAndProcessStatuses()
        {
			emailIsPrevious = false;
			robocallIsPrevious = false;
			smsIsPrevious = false;
			EmailProcessStatus = null;
			RobocallProcessStatus = null;
			SMSProcessStatus = null;
			EmailProcessingGuid = Guid.Empty;
			RobocallProcessingGuid = Guid.Empty;
			SMSProcessingGuid = Guid.Empty;
		}

		#endregion
	}
}
