/*
 * Backs a prompt offering to accept or decline an incoming call. Accept is available only once
 * CallDetails is set; it sets IsAccepted and requests close with true. Decline clears IsAccepted
 * and requests close with false. Assigning a different CallDetails resets IsAccepted, so the flag
 * refers only to the call currently shown.
 */
using System.Windows.Input;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Shared.Models.VOIP;

namespace NORDABEX.UMS.Client.VOIPModule.ViewModels
{
	public class IncomingCallNotificationViewModel : FormViewModelBase
	{
		#region Fields
		private CallDetails _CallDetails;
		private bool _IsAccepted;

		private readonly DelegateCommand _AcceptCommand;
		private readonly DelegateCommand _DeclineCommand;
		#endregion Fields

		#region Properties
		public CallDetails CallDetails
		{
			get { return _CallDetails; }
			set
			{
				if (_CallDetails == value)
					return;

				_CallDetails = value;
				OnPropertyChanged(() => CallDetails);
				// Set after the change notification, so listeners see the new call before the
				// acceptance reset.
				IsAccepted = false;
			}
		}

		public bool IsAccepted
		{
			get { return _IsAccepted; }
			private set
			{
				if (_IsAccepted == value)
					return;

				_IsAccepted = value;
				OnPropertyChanged(() => IsAccepted);
			}
		}

		public ICommand AcceptCommand
		{
			get { return _AcceptCommand; }
		}

		public ICommand DeclineCommand
		{
			get { return _DeclineCommand; }
		}
		#endregion Properties

		public IncomingCallNotificationViewModel()
		{
			_AcceptCommand = new DelegateCommand(DoAcceptCommand, CanDoAcceptCommand);
			_DeclineCommand = new DelegateCommand(DoDeclineCommand, CanDoDeclineCommand);
		}

		private void DoAcceptCommand()
		{
			if (!CanDoAcceptCommand())
				return;

			IsAccepted = true;
			RaiseRequestClose(true);
		}

		private bool CanDoAcceptCommand()
		{
			return CallDetails != null;
		}

		private void DoDeclineCommand()
		{
			if (!CanDoDeclineCommand())
				return;

			IsAccepted = false;
			RaiseRequestClose(false);
		}

		private bool CanDoDeclineCommand()
		{
			// Decline is always available, even before any call details are assigned.
			return true;
		}

		protected override string GetFormText()
		{
			string phoneNumber = null;
			CallDetails callDetails = CallDetails;
			if (callDetails != null)
				phoneNumber = callDetails.PhoneNumber;

			// Falls back to the plain title when there is no call or the number is empty.
			return string.IsNullOrEmpty(phoneNumber) ?
				ResourceHolder.GetString("IncomingCallNotification") :
				ResourceHolder.GetString("IncomingCallNotification") + " - " + phoneNumber;
		}
		
	}
}
