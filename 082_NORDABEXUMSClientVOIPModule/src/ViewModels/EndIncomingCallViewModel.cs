/*
 * Backs a form where the user writes a note about a phone call and saves it against a customer
 * account. Initialize starts a background thread that fetches the company phone configuration and
 * sets IsNoteRequired from it. While that runs, IsInitializing keeps Save unavailable. Save
 * validates the note, puts a header of phone, account and location numbers in front of it, sends
 * it through the VOIP module's CreateCallNote, then marks it saved and asks the form to close.
 * When a note is required, Close does nothing and closing the form is cancelled until a note has
 * been saved.
 */
using System;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Input;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Customers;
using NORDABEX.UMS.Shared.Models.VOIP;
using UMSVOIPModule = NORDABEX.UMS.Client.VOIPModule.VOIPModule;

namespace NORDABEX.UMS.Client.VOIPModule.ViewModels
{
	public class EndIncomingCallViewModel : FormViewModelBase
	{
		#region Fields
		private CallDetails _CallDetails;
		private AccountViewModel _CustomerAccount;
		private string _NoteText;
        private bool _IsNoteRequired;
        /// <summary>
        /// Reset to false at the start of each initialization and set to true only after
        /// CreateCallNote returns. OnFormClosed reads it to decide whether to cancel closing.
        /// </summary>
        private bool IsNoteSaved;
        /// <summary>
        /// Kept as a counter rather than a bool so that overlapping true/false pairs nest. For
        /// example, two overlapping initializations count 1 and then 2, and the flag stays true
        /// until both have decremented.
        /// </summary>
        private int _IsInitializing;

        private readonly DelegateCommand _SaveCommand;
		private readonly DelegateCommand _CloseCommand;

		private readonly object InitializeLock = new object();

		#endregion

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
			}
		}

		public AccountViewModel CustomerAccount
		{
			get { return _CustomerAccount; }
			internal set
			{
				if (_CustomerAccount == value)
					return;

				_CustomerAccount = value;
				OnPropertyChanged(() => CustomerAccount);
			}
		}

		[NordabexRequired("note text")]
		[NordabexStringLength(3900, ControlEnumerations.ClientExceptionName.InvalidStringChar, "Note text", "3900")]
		[NordabexIsTrueProperty("IsRequiredNoteProvided", ControlEnumerations.ClientExceptionName.NoteTextMissing)]
		public string NoteText
		{
			get { return _NoteText; }
			set
			{
				if (_NoteText == value)
					return;

				_NoteText = value;
				OnPropertyChanged(() => NoteText);

                // The NordabexIsTrueProperty rule on NoteText reads IsRequiredNoteProvided, so it
                // has to be re-raised whenever the text changes.
                RaiseNoteRequiredEvents();
			}
		}

        public bool IsNoteRequired
        {
            get { return _IsNoteRequired; }
            private set
            {
                if (_IsNoteRequired == value)
                    return;

                _IsNoteRequired = value;
                OnPropertyChanged(() => IsNoteRequired);
                // NoteText is raised as well because its NordabexIsTrueProperty rule depends on
                // IsNoteRequired through IsRequiredNoteProvided.
                OnPropertyChanged(() => NoteText);

                RaiseNoteRequiredEvents();
            }
        }

        public bool IsRequiredNoteProvided
        {
            get
            {
                // Required with an empty note gives false. Not required gives true even when
                // NoteText is null.
                return !IsNoteRequired || !string.IsNullOrEmpty(NoteText);
            }
        }

        public bool IsInitializing
        {
            get { return _IsInitializing > 0; }
            set 
            {
                // Every true must be matched by a false. An extra false takes the count below
                // zero, and the property then reads false until enough increments arrive.
                if (value)
                    Interlocked.Increment(ref _IsInitializing);
                else
                    Interlocked.Decrement(ref _IsInitializing);

                OnPropertyChanged(() => IsInitializing); 
            }
        }

        public ICommand SaveCommand
		{
			get { return _SaveCommand; }
		}

		public ICommand CloseCommand
		{
			get { return _CloseCommand; }
		}
		#endregion

		public EndIncomingCallViewModel()
		{
			_SaveCommand = new DelegateCommand(DoSaveCommand, CanDoSaveCommand);
			_CloseCommand = new DelegateCommand(DoCloseCommand, CanDoCloseCommand);
		}

		public void Initialize()
		{
			// The remote configuration call runs off the caller's thread, so property changes in
			// InitializeCore are raised from this background thread. IsBackground means the thread
			// does not keep the process alive.
			Thread initializeThread = new Thread(InitializeCore);
			initializeThread.IsBackground = true;
			initializeThread.Start();
		}

		private void InitializeCore()
		{
			// Serializes repeated Initialize calls so two configuration fetches cannot interleave
			// their flag updates.
			lock(InitializeLock)
			{
				IsInitializing = true;
				UseWaitCursor = true;

				try
				{
					IsValidating = false;
					IsNoteSaved = false;

					VOIPConfiguration phoneConfiguration = RemoteObjects.Invoke<IVOIPModule, VOIPConfiguration>(
						x => x.GetPhoneConfiguration(AccessManager.CompanyID));

				    // A missing configuration leaves IsNoteRequired at its previous value. The
				    // finally block still clears the wait cursor and the initializing flag.
				    if (phoneConfiguration == null)
				        return;

				    IsNoteRequired = phoneConfiguration.IsEndCustomerNoteRequired;
				}
				catch (FacadeException fe)
				{
					this.ShowMessageBox(CustomMessage.Get(fe), MessageBoxButton.OK, MessageBoxImage.Hand);
				}
				catch (Exception ex)
				{
					this.ShowMessageBox(CustomMessage.Get(ex), MessageBoxButton.OK, MessageBoxImage.Hand);
				}
				finally
				{
					UseWaitCursor = false;
					IsInitializing = false;
				}
			}
		}

		private void DoSaveCommand()
		{
			// Rechecked here because the command can be executed without its can-execute check
			// being consulted first.
			if (!CanDoSaveCommand())
				return;

			CallDetails callDetails = this.CallDetails;
			if (callDetails == null)
				return;

			AccountViewModel customerAccount = this.CustomerAccount;
			if (customerAccount == null)
				return;

			// IsValidating is switched on before IsValid is read, and it is left on when
			// validation fails.
			IsValidating = true;
			if (!IsValid)
				return;

			string noteText = NoteText;
			// An empty note is never saved, even when no note is required. In that case the form
			// stays open and Close is the way out.
			if (string.IsNullOrEmpty(noteText))
				return;

			try
			{
				AccountNote accountNote = new AccountNote
				{
					Note = CreateNoteHeader(callDetails.PhoneNumber, customerAccount) + noteText,
					Customer = customerAccount.Model.Customer,
					Location = customerAccount.Model.Location,
					NoteForID = 2,
					NoteCategory = new NoteType { NoteTypeID = 1 },
					NoteSubject = ResourceHolder.GetString("PhoneCall") + " - " + DateTime.Now.ToShortDateString(),
					IsGrace = false,
					GraceDate = DateTime.Today,
					UserAltered = new User { UserIDNo = AccessManager.UserIDNo },
					UserCreated = new User { UserIDNo = AccessManager.UserIDNo },
					DateCreated = DateTime.Now,
					ExpirationDate = DateTime.Today
				};

				ModelCollection<AccountNote> accountNotes = new ModelCollection<AccountNote>();
				accountNotes.Add(accountNote);

				// Sends the header plus the typed text, a subject made of the "PhoneCall" resource
				// and today's short date, the caller's number and the module's line extension.
				RemoteObjects.Invoke<IVOIPModule>(x => x.CreateCallNote(AccessManager.CompanyID, customerAccount.Model.Customer,
					customerAccount.Model.Location, CreateNoteHeader(callDetails.PhoneNumber, customerAccount) + noteText,
                    ResourceHolder.GetString("PhoneCall") + " - " + DateTime.Now.ToShortDateString(), callDetails.PhoneNumber,
				    UMSVOIPModule.Instance.LineExtension,
				    new User { UserIDNo = AccessManager.UserIDNo }));

				// Reached only if the remote call did not throw. After a failure the note stays
				// unsaved, so a required note still blocks closing.
				IsNoteSaved = true;
				RaiseRequestClose(true);
			}
			catch (FacadeException fe)
			{
				this.ShowMessageBox(CustomMessage.Get(fe), MessageBoxButton.OK, MessageBoxImage.Hand);
			}
			catch (Exception ex)
			{
				this.ShowMessageBox(CustomMessage.Get(ex), MessageBoxButton.OK, MessageBoxImage.Hand);
			}
		}

		private bool CanDoSaveCommand()
		{
			// Save needs initialization finished and both CallDetails and CustomerAccount
			// assigned.
			return !IsInitializing && CallDetails != null && CustomerAccount != null;
		}

		private void DoCloseCommand()
		{
			if (!CanDoCloseCommand())
				return;

			RaiseRequestClose(true);
		}

		private bool CanDoCloseCommand()
		{
			// While a note is required, Close never closes, so saving is the only way to close
			// through the commands.
			return !IsNoteRequired;
		}

		/// <summary>
		/// Builds "phone / account - location" followed by a blank line. For example, phone
		/// "5551234", account "A100" and location "L2" give "5551234 / A100 - L2". With only
		/// location "L2" the header is "L2". Each empty part and its separator are skipped.
		/// </summary>
		private string CreateNoteHeader(string phoneNumber, AccountViewModel customerAccount)
		{
			StringBuilder builder = new StringBuilder();

			string accountNo = customerAccount != null && customerAccount.Customer != null ? customerAccount.Customer.AccountNo : null;
			string locationNo = customerAccount != null && customerAccount.Location != null ? customerAccount.Location.LocationNo : null;
			if (!string.IsNullOrEmpty(phoneNumber))
			{
				builder.Append(phoneNumber);
			}
			if (!string.IsNullOrEmpty(accountNo))
			{
				if (!string.IsNullOrEmpty(phoneNumber))
					builder.Append(" / ");

				builder.Append(accountNo);
				if (!string.IsNullOrEmpty(locationNo))
					builder.Append(" - ");
			}
			if (!string.IsNullOrEmpty(locationNo))
			{
				builder.Append(locationNo);
			}

			// Both line breaks are appended even when all three parts are empty, so the note then
			// begins with a blank line.
			builder.AppendLine();
			builder.AppendLine();

			return builder.ToString();
		}

		/// <summary>
		/// The base handler runs first. Closing is cancelled only when a note is required and has
		/// not been saved, and the user is then shown the NoteTextMissing message.
		/// </summary>
		protected override void OnFormClosed(object sender, FormClosingEventArgs e)
		{
			base.OnFormClosed(sender, e);

			if (!IsNoteRequired)
				return;

			if (!IsNoteSaved)
			{
				e.Cancel = true;
				this.ShowMessageBox(ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.NoteTextMissing), MessageBoxButton.OK, MessageBoxImage.Asterisk);
			}
		}

        private void RaiseNoteRequiredEvents()
        {
            OnPropertyChanged(() => IsRequiredNoteProvided);
        }

		protected override string GetFormText()
		{
			string phoneNumber = null;
			CallDetails callDetails = CallDetails;
			if (callDetails != null)
				phoneNumber = callDetails.PhoneNumber;

			// The form title carries the caller's number when one is known.
			return string.IsNullOrEmpty(phoneNumber) ?
				ResourceHolder.GetString("EndIncomingCall") :
				ResourceHolder.GetString("EndIncomingCall") + " - " + phoneNumber;
		}
		
	}
}
