/*
 * Gathers mail-server settings and an email message for a dialog, checks them through
 * IDataErrorInfo, and sends by passing the whole view model to Utilities.SendEmail. The
 * constructor starts with authentication required and port 25, the standard SMTP port. SendCommand
 * is enabled only while IsValid holds. A successful send runs CloseCommand, which cleans up
 * attachment temp files and then closes the window. A failed send keeps the dialog open, shows the
 * error message and logs the full exception to the engine.
 */
using Nordabex.Ums.Deployment.Shared.Commanding;
using Nordabex.Ums.Deployment.Shared.Factories;
using Nordabex.Ums.Deployment.Shared.Utils;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;
using System.ComponentModel;
using System.Text;
using System.Windows;
using System.Windows.Input;

namespace Nordabex.Ums.Deployment.Shared.ViewModels
{
	public class SendEmailViewModel : PropertyChangeNotificationBase, IDataErrorInfo
	{
		ICommand _closeCommand;
		ICommand _sendCommand;
		EmailViewModel _emailMessage;
		string _mailServer;
		bool _requiresAuthentication;
		string _userName;
		string _password;
		readonly Window _view;
		bool _enableSsl;
		int _port;

		public SendEmailViewModel(Window view)
		{
			_view = view;
			// Defaults are set through the properties, so credentials are required until the user
			// turns authentication off.
			this.RequiresAuthentication = true;
			this.Port = 25;
		}

		/// <summary>
		/// Chains to the window-only constructor so the defaults are in place before the message is
		/// attached.
		/// </summary>
		public SendEmailViewModel(Window view, EmailViewModel email) : this(view)
		{
			this.EmailMessage = email;
		}

		/// <summary>
		/// Gets or sets the port to be used.
		/// </summary>
		public int Port
		{
			get
			{
				return _port;
			}
			set
			{
				if (_port != value)
				{
					_port = value;
					this.OnPropertyChanged(() => this.Port);
				}
			}
		}

		/// <summary>
		/// Gets or sets if SSL should be enabled.
		/// </summary>
		public bool EnableSsl
		{
			get
			{
				return _enableSsl;
			}
			set
			{
				if (_enableSsl != value)
				{
					_enableSsl = value;
					this.OnPropertyChanged(() => this.EnableSsl);
				}
			}
		}

		/// <summary>
		/// Gets or sets user password.
		/// </summary>
		public string Password
		{
			get
			{
				return _password;
			}
			set
			{
				if (_password != value)
				{
					_password = value;
					this.OnPropertyChanged(() => this.Password);
				}
			}
		}

		/// <summary>
		/// Gets or sets user name.
		/// </summary>
		public string UserName
		{
			get
			{
				return _userName;
			}
			set
			{
				if (_userName != value)
				{
					_userName = value;
					this.OnPropertyChanged(() => this.UserName);
				}
			}
		}

		/// <summary>
		/// Requires Any Form Of Password Authentication
		/// </summary>
		public bool RequiresAuthentication
		{
			get
			{
				return _requiresAuthentication;
			}
			set
			{
				if (_requiresAuthentication != value)
				{
					_requiresAuthentication = value;
					this.OnPropertyChanged(() => this.RequiresAuthentication);
				}
			}
		}

		/// <summary>
		/// Gets or sets the email server.
		/// </summary>
		public string MailServer
		{
			get
			{
				return _mailServer;
			}
			set
			{
				if (_mailServer != value)
				{
					_mailServer = value;
					this.OnPropertyChanged(() => this.MailServer);
				}
			}
		}

		/// <summary>
		/// Gets or sets the email message.
		/// </summary>
		public EmailViewModel EmailMessage
		{
			get
			{
				return _emailMessage;
			}
			set
			{
				if (_emailMessage != value)
				{
					_emailMessage = value;
					this.OnPropertyChanged(() => this.EmailMessage);
				}
			}
		}

		#region Commands

		/// <summary>
		/// Close Command
		/// </summary>
		public ICommand CloseCommand
		{
			get
			{
				if (_closeCommand == null)
				{
					_closeCommand = new RelayCommand(this.DoClose);
				}
				return _closeCommand;
			}
		}

		/// <summary>
		/// Send Email Command
		/// </summary>
		public ICommand SendCommand
		{
			get
			{
				if (_sendCommand == null)
				{
					_sendCommand = new RelayCommand(this.CanSendEmail, this.DoSendEmail);
				}
				return _sendCommand;
			}
		}
		#endregion // COMMANDS

		#region Private Methods

		void DoClose(object parameter)
		{
			if (this.EmailMessage != null)
			{
				// Every attachment gets a chance to remove its temp files before the window
				// closes; this runs both on a plain close and after a successful send.
				foreach (AttachmentViewModel attachment in this.EmailMessage.Attachments)
				{
					attachment.TryCleanTempFiles();
				}
			}

			_view.Close();
		}

		bool CanSendEmail(object parameter)
		{
			// Additional Validation Can Be Added For The SendCommand Should There Be A Need
			return this.IsValid;
		}

		void DoSendEmail(object parameter)
		{
			// Checked again because Execute can be called without first asking CanExecute.
			if (!this.CanSendEmail(parameter))
			{
				return;
			}

			try
			{
				Utilities.SendEmail(this);
				// Reached only if sending did not throw; on failure the window stays open with the
				// entered settings.
				this.CloseCommand.Execute(parameter);
			}
			catch (System.Exception ex)
			{
				// The user sees only the short message, while the engine log receives the full
				// exception text including its stack trace.
				MessageServiceFactory.ShowError(_view, ex.Message);
				UmsBootstrapperApplicationBase.Model.Engine.Log(LogLevel.Error, ex.ToString());
			}
		}
		#endregion // PRIVATE METHODS

		#region IDataErrorInfo Members

		public bool IsValid
		{
			get
			{
				// Error runs the checks for every field at once, and the message must also report
				// itself valid.
				return (string.IsNullOrEmpty(this.Error) &&
						this.EmailMessage.IsValid);
			}
		}

		public string Error
		{
			// An empty column name makes ValidateData check every field.
			get { return this[string.Empty]; }
		}

		public string this[string columnName]
		{
			get { return this.ValidateData(columnName); }
		}

		string ValidateData(string columnName)
		{
			var sb = new StringBuilder();

			// A property name limits the checks to that field; a null or empty name means
			// whole-object validation.
			bool validateAll = string.IsNullOrEmpty(columnName);

			if (validateAll || columnName.Equals("MailServer"))
			{
				if (string.IsNullOrEmpty(this.MailServer))
				{
					sb.AppendLine(Resources.Text_Validation_MailServer);
				}
			}

			if (validateAll || columnName.Equals("Port"))
			{
				if (this.Port <= 0)
				{
					sb.AppendLine(Resources.Text_Validation_MailServerPort);
				}
			}

			// Credentials are checked only when authentication is required, so with it off an
			// empty UserName and Password are valid.
			if (this.RequiresAuthentication)
			{
				if (validateAll || columnName.Equals("UserName"))
				{
					if (string.IsNullOrEmpty(this.UserName))
					{
						sb.AppendLine(Resources.Text_Validation_Username);
					}
				}

				if (validateAll || columnName.Equals("Password"))
				{
					if (string.IsNullOrEmpty(this.Password))
					{
						sb.AppendLine(Resources.Text_Validation_Password);
					}
				}
			}

			// Each failed check adds one line, and trimming drops the trailing newline. For
			// example, a missing server with port 0 gives two lines, while no failures give an
			// empty string, which IsValid treats as valid.
			return sb.ToString().Trim();
		}
		#endregion // IDataErrorInfo Members
	}
}
