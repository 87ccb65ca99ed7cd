/*
 * Drives an email compose dialog that sends its message as a server process. Refresh makes sure a
 * view model exists and fills the sender from the server's active mail settings, and Initialize
 * then binds the view and sets its title. On processing, OnProcessStart turns the To field into
 * one email communication per address and returns the process Guid that the base controller polls.
 * When that process ends, any per-recipient batch results are shown and the presenter closes. Show
 * builds the presenter and controller together for callers outside the MVVM flow.
 */
using System;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Common.Common;
using NORDABEX.UMS.Client.Common.Windows.Common;
using NORDABEX.UMS.Client.Services;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Views;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models.AMS;
using NORDABEX.UMS.Shared.Models.Notifications;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using WindowsFormsIntegration = System.Windows.Forms.Integration;

namespace NORDABEX.UMS.Client.Controllers.Common
{
	public class ComposeEmailController : UmsProcessLimitsController<MailMessageViewModel, IProcess>
	{
		#region Constructor
		public ComposeEmailController(IUmsView uView, IUmsMessageService uMsgSvc, IUmsErrorService uErrSvc)
			: base(uView, uMsgSvc, uErrSvc)
		{
		}
		#endregion

		#region Methods

		#region Template methods
		public override bool Initialize()
		{
			bool rtnValue = false;
			// Binding and the title are applied only when Refresh succeeds; otherwise Initialize
			// returns false and Show never opens the dialog.
			if (Refresh())
			{
				View.DataContext = this;
				View.Presenter.Text = ResourceHolder.GetString("ComposeEmailPresenter");
				rtnValue = true;
			}
			return rtnValue;
		}

		public override bool Refresh()
		{
			// A model passed in through Show is kept, and only a missing one is replaced by a
			// model whose From and To fields can be edited.
			if (ViewModel == null)
			{
				ViewModel = new MailMessageViewModel() { IsFromEditable = true, IsToAvailable = true };
			}

			TryExecute(() =>
			{
				var mailSettings = WcfFactoryController.Invoke<IAdministration, Shared.Models.Common.MailSettings>(a => a.GetActiveMailSettings());
				// From is overwritten with the server's default sender on every refresh, even when
				// the caller's model already had one.
				ViewModel.From = mailSettings.DefaultFromAddress;
			});

			return base.Refresh();
		}
		protected override bool CanProcess()
		{
			// Processing needs the base condition and all four of To, From, Subject and Body to be
			// filled.
			return base.CanProcess() && ValidateEmail();
		}
		protected override void OnProcessCompleted(ProcessStatus status)
		{
			OnEmailProcessComplete(status);
		}
		#endregion

		private void OnEmailProcessComplete(ProcessStatus status)
		{
			var batchResult = status.Result as CommunicationBatchResult;
			// Batch results are handed to the helper only when there is at least one result; in
			// both branches the presenter is then unloaded.
			if (batchResult != null && batchResult.Results.Count > 0)
			{
				BatchCommunicationHelper.HandleCommunicationBatchResult(View.Presenter as ComposeEmailPresenter, batchResult);
				View.Presenter.UnloadPresenter(true);
			}
			else
			{
				View.Presenter.UnloadPresenter(true);
			}
		}

		#region Remote methods

		protected override Guid OnProcessStart()
		{
			return TryExecute(() => ProcessEmails());
		}

		private Guid ProcessEmails()
		{
			var sendableCommunications = new Shared.Models.ModelCollection<SendableCommunication>();

			var tmpEmails = ViewModel.To.Replace(" ", "").Split(';', ',', ' ');
			foreach (var tmpEmail in tmpEmails)
			{
				if (!string.IsNullOrEmpty(tmpEmail.Trim()))
				{
					var sendableCommunication = new SendableCommunication
					{
						CommunicationType = CommunicationType.Email,
						Destination = tmpEmail.Trim(),
						Subject = ViewModel.Subject,
						Message = ViewModel.Body
					};
					sendableCommunications.Add(sendableCommunication);
				}
			}
			// All communications go to the server in a single call, together with the company, the
			// user and the attachments, and the returned Guid is what the progress polling uses.
			return WcfFactoryController.Invoke<IProcess, Guid>(p => p.SendCommunication(sendableCommunications, AccessManager.CompanyID, AccessManager.UserIDNo, ViewModel.Model.Attachments));
		}
		#endregion
		#endregion

		#region Properties
		public bool CanProcessEmail
		{
			get
			{
				return ValidateEmail();
			}
		}
		#endregion

		private bool ValidateEmail()
		{
			return !string.IsNullOrEmpty(ViewModel.To)
				&& !string.IsNullOrEmpty(ViewModel.From)
				&& !string.IsNullOrEmpty(ViewModel.Subject)
				&& !string.IsNullOrEmpty(ViewModel.Body);
		}

		// /// Non MVVM call. 
		public static bool Show(MailMessageViewModel model, IWin32Window owner = null)
		{
			// A null model is replaced by a new view model around an empty MailMessage.
			var mailModel = model ?? new MailMessageViewModel(new Shared.Models.Common.MailMessage());
			var presenter = new ComposeEmailPresenter();
			// The error service has no form to mark errors on; it only builds the messages shown.
			var controller = new ComposeEmailController(presenter.View, new UmsMessageService(owner), new UmsErrorService())
			{
				ViewModel = mailModel
			};

			if (controller.Initialize())
			{
				presenter.OwnerForm = owner;
				// A null dialog result becomes false through GetValueOrDefault.
				return presenter.ShowDialog().GetValueOrDefault();
			}
			return false;
		}
	}
}
