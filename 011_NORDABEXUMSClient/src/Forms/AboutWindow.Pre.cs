/*
 * View model behind the About window: it exposes the client assembly's metadata, a list of valid
 * licenses and a list of add-in names, plus commands that open web pages, copy or email a
 * diagnostic summary, open client or server log files, and close the window. The constructor
 * resolves the settings object that supplies every page URI and the support address, then builds
 * the commands. InitializeCore fills both lists after refreshing licensing. GetInfo assembles the
 * diagnostic text from those lists, the assembly properties and the server version, and both the
 * copy and the email commands rely on it. Most commands are disabled while IsInitializing is true.
 */
using NORDABEX.UMS.Client.Common.Utils;
using NORDABEX.UMS.Client.Common.ViewModels.Common.FilterConditions;
using NORDABEX.UMS.Client.Settings.Controllers;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.Client.ViewModels.Licensing;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.Utils;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models.Admin;
using NORDABEX.UMS.Shared.Models.Utils.Extensions;
using static NORDABEX.UMS.Shared.Settings.RemoteSettingsData;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Input;

namespace NORDABEX.UMS.Client.Forms
{
	public class AboutWindowViewModel : InitFormViewModelBase
	{
		#region Fields

		/// <summary>
		/// Backing field for ServerBaseAddress, filled in InitializeCore and written into GetInfo
		/// only for admins.
		/// </summary>
		private string _ServerBaseAddress;

		/// <summary>
		/// Source of the website, terms, privacy, requirements page URIs and the tech-support
		/// address; resolved once in the constructor.
		/// </summary>
		private NordabexSettings _NordabexSettings;
		/// <summary>
		/// License list whose AdditionalFilter hides any entry that is not a valid license.
		/// </summary>
		private readonly ObservableCollectionFilterConditionsViewModel<LicenseResultViewModel> _LicensesFilterConditions;
		/// <summary>
		/// Add-in display names, filled from UMSMain.AddinDisplayNames during initialization.
		/// </summary>
		private readonly ObservableCollectionFilterConditionsViewModel<StringViewModel> _AddinsFilterConditions;

		// Commands
		private readonly DelegateCommand _OpenWebsiteCommand;

		private readonly DelegateCommand _OpenLegalUMSCommand;
		private readonly DelegateCommand _OpenPrivacyPolicyUMSCommand;
		private readonly DelegateCommand _CopyInfoCommand;
		private readonly DelegateCommand _EmailTechSupportCommand;
		private readonly DelegateCommand _ClientLogFileCommand;
		private readonly DelegateCommand _ServerLogFileCommand;
		private readonly DelegateCommand _ServiceLogFileCommand;
		private readonly DelegateCommand _ShowUMSRequirementsCommand;
		private readonly DelegateCommand _CloseCommand;

		#endregion Fields

		#region Properties

		#region Interface Properties

		/// <summary>
		/// Indicates if the current user is an admin.
		/// </summary>
		public bool IsAdmin
		{
			// Read from AccessManager on every access with no caching, so GetInfo reflects the
			// current admin state.
			get { return AccessManager.IsAdmin; }
		}

		public string ServerBaseAddress
		{
			get { return _ServerBaseAddress; }
			set
			{
				// Skipping equal values avoids raising PropertyChanged when nothing changed.
				if (_ServerBaseAddress == value)
					return;

				_ServerBaseAddress = value;
				OnPropertyChanged(() => ServerBaseAddress);
			}
		}

		public string AssemblyTitle
		{
			get
			{
                return typeof(UMSMain).Assembly.GetAssemblyAttributeValue(SharedUtilities.AssemblyAttributeType.Title);
            }
		}

		public string AssemblyVersion
		{
			get
			{
                // Unlike the other properties, the version comes from the Windows Forms
                // application's product version, so it can differ from the attributes of UMSMain's
                // assembly.
                return System.Windows.Forms.Application.ProductVersion.ToString();
			}
		}

		public string AssemblyDescription
		{
			get
			{
                return typeof(UMSMain).Assembly.GetAssemblyAttributeValue(SharedUtilities.AssemblyAttributeType.Description);
            }
		}

		public string AssemblyProduct
		{
			get
			{
                return typeof(UMSMain).Assembly.GetAssemblyAttributeValue(SharedUtilities.AssemblyAttributeType.Product);
            }
		}

		public string AssemblyCopyright
		{
			get
			{
                return typeof(UMSMain).Assembly.GetAssemblyAttributeValue(SharedUtilities.AssemblyAttributeType.Copyright);
            }
		}

		public string AssemblyCompany
		{
			get
			{
                return typeof(UMSMain).Assembly.GetAssemblyAttributeValue(SharedUtilities.AssemblyAttributeType.Company);
            }
		}

		public DateTime AssemblyCreationTime
		{
			get
			{
                // These are the file system times of the assembly file on disk, so copying or
                // reinstalling the file can change them.
                return File.GetCreationTime(typeof(UMSMain).Assembly.Location);
			}
		}

		public DateTime AssemblyLastWriteTime
		{
			get
			{
                return File.GetLastWriteTime(typeof(UMSMain).Assembly.Location);
			}
		}

		public DateTime AssemblyBuildDate
		{
			get
			{
                // Only the first AssemblyBuildDateAttribute is used. With no attribute, dateStr
                // stays empty and TryParse fails, as it does for unparsable text, leaving date at
                // default(DateTime), which is DateTime.MinValue.
                object[] attributes = typeof(UMSMain).Assembly.GetCustomAttributes(typeof(AssemblyBuildDateAttribute), false);
				string dateStr = "";
				if (attributes.Length > 0)
				{
					AssemblyBuildDateAttribute attribute = (AssemblyBuildDateAttribute)attributes[0];
					dateStr = attribute.BuildDate;
				}
				DateTime date;
				DateTime.TryParse(dateStr, out date);
				return date;
			}
		}

		public ObservableCollectionFilterConditionsViewModel<LicenseResultViewModel> LicensesFilterConditions
		{
			get { return _LicensesFilterConditions; }
		}

		public ObservableCollectionFilterConditionsViewModel<StringViewModel> AddinsFilterConditions
		{
			get { return _AddinsFilterConditions; }
		}

		//Commands
		public ICommand OpenWebsiteCommand
		{
			get { return _OpenWebsiteCommand; }
		}

		public ICommand OpenLegalUMSCommand
		{
			get { return _OpenLegalUMSCommand; }
		}

		public ICommand OpenPrivacyPolicyUMSCommand
		{
			get { return _OpenPrivacyPolicyUMSCommand; }
		}

		public ICommand CopyInfoCommand
		{
			get { return _CopyInfoCommand; }
		}

		public ICommand EmailTechSupportCommand
		{
			get { return _EmailTechSupportCommand; }
		}

		public ICommand ClientLogFileCommand
		{
			get { return _ClientLogFileCommand; }
		}

		public ICommand ServerLogFileCommand
		{
			get { return _ServerLogFileCommand; }
		}

		public ICommand ServiceLogFileCommand
		{
			get { return _ServiceLogFileCommand; }
		}

		public ICommand ShowUMSRequirementsCommand
		{
			get { return _ShowUMSRequirementsCommand; }
		}

		public ICommand CloseCommand
		{
			get { return _CloseCommand; }
		}

		#endregion Interface Properties

		#endregion Properties

		#region Constructors

		/// <summary>
		/// When no settings are passed, remote settings are fetched during construction, so
		/// creating the view model this way performs that call.
		/// </summary>
		public AboutWindowViewModel(NordabexSettings nordabexSettings = null)
		{
			_NordabexSettings = EnsureInitializedLocalNordabexSettings(nordabexSettings);
			_LicensesFilterConditions = new ObservableCollectionFilterConditionsViewModel<LicenseResultViewModel>();
			// Valid-license filtering runs in addition to any user filter conditions on the list.
			_LicensesFilterConditions.AdditionalFilter = LicensesFilterConditions_AdditionalFilter;
			_AddinsFilterConditions = new ObservableCollectionFilterConditionsViewModel<StringViewModel>();

			// Commands
			_OpenWebsiteCommand = new DelegateCommand(DoOpenWebsiteCommand, CanDoOpenWebsiteCommand);
			_OpenLegalUMSCommand = new DelegateCommand(DoOpenLegalUMSCommand, CanDoOpenLegalUMSCommand);
			_OpenPrivacyPolicyUMSCommand = new DelegateCommand(DoPrivacyPolicyUMSCommand, CanDoPrivacyPolicyUMSCommand);
			_CopyInfoCommand = new DelegateCommand(DoCopyInfoCommand, CanDoCopyInfoCommand);
			_EmailTechSupportCommand = new DelegateCommand(DoEmailTechSupportCommand, CanDoEmailTechSupportCommand);
			_ClientLogFileCommand = new DelegateCommand(DoClientLogFileCommand, CanDoClientLogFileCommand);
			_ServerLogFileCommand = new DelegateCommand(DoServerLogFileCommand, CanDoServerLogFileCommand);
			_ServiceLogFileCommand = new DelegateCommand(DoServiceLogFileCommand, CanDoServiceLogFileCommand);
			_CloseCommand = new DelegateCommand(DoCloseCommand, CanDoCloseCommand);
			_ShowUMSRequirementsCommand = new DelegateCommand(DoShowUMSRequirementsCommand, CanShowUMSRequirementsCommand);
		}

		private bool LicensesFilterConditions_AdditionalFilter(object item)
		{
			// Null items and items of any other type are excluded.
			var model = item as LicenseResultViewModel;
			if (model == null)
				return false;

			return model.IsValidLicense;
		}

		private static NordabexSettings EnsureInitializedLocalNordabexSettings(NordabexSettings nordabexSettings)
		{
			if (nordabexSettings == null)
				return NORDABEX.UMS.Shared.Settings.RemoteSettingsManager.GetRemoteSettings().Nordabex;

			return nordabexSettings;
		}

		#endregion Constructors

        #region Override Methods

        protected override void InitializeCore(object state)
        {
            base.InitializeCore(state);

            // Address is captured at initialization time and is not refreshed afterwards.
            ServerBaseAddress = WcfSettingsManager.ServerBaseAddress;

            // Clearing first keeps repeated initialization from duplicating entries.
            LicensesFilterConditions.ClearItems();
            AddinsFilterConditions.ClearItems();

            // Refresh the licensing information.
            LicensingManager.Instance.RefreshLicenses();

            // Results are read after RefreshLicenses so the list shows the refreshed state.
            var lResults = LicensingManager.Instance.GetLicenseResults();

            // DeferUpdate batches the additions into one update instead of one per item.
            using (LicensesFilterConditions.DeferUpdate())
            {
                LicensesFilterConditions.AllItems.AddRange(lResults.Select(o => new LicenseResultViewModel(o)));
            }

            // Applied after the deferral ends so the visible items honour AdditionalFilter.
            LicensesFilterConditions.ApplyFilter();

            using (AddinsFilterConditions.DeferUpdate())
            {
                AddinsFilterConditions.AllItems.AddRange(UMSMain.AddinDisplayNames.Select(o => new StringViewModel(o)));
            }

            AddinsFilterConditions.ApplyFilter();
        }

        protected override void OnIsInitializingChanged()
        {
            base.OnIsInitializingChanged();
        }

        #endregion Override Methods

        #region Event Handlers

        private void DoOpenWebsiteCommand()
		{
			// Rechecking the Can method makes a direct call obey the same gate as the bound
			// command.
			if (!CanDoOpenWebsiteCommand())
				return;

			try
			{
				// Process.Start with a URI hands it to the shell's default handler; a failure is
				// shown to the user instead of propagating.
				System.Diagnostics.Process.Start(_NordabexSettings.NordabexPageUri);
			}
			catch (Exception ex)
			{
				this.ShowMessageBox(ex);
			}
		}

		private bool CanDoOpenWebsiteCommand()
		{
			return true;
		}

		private void DoOpenLegalUMSCommand()
		{
			if (!CanDoOpenLegalUMSCommand())
				return;

			try
			{
				System.Diagnostics.Process.Start(_NordabexSettings.TermsOfServicePageUri);
			}
			catch (Exception ex)
			{
				this.ShowMessageBox(ex);
			}
		}

		private bool CanDoOpenLegalUMSCommand()
		{
			return true;
		}

		private void DoPrivacyPolicyUMSCommand()
		{
			if (!CanDoPrivacyPolicyUMSCommand())
				return;

			try
			{
				System.Diagnostics.Process.Start(_NordabexSettings.PrivacyPolicyPageUri);
			}
			catch (Exception ex)
			{
				this.ShowMessageBox(ex);
			}
		}

		private bool CanDoPrivacyPolicyUMSCommand()
		{
			return true;
		}

		private void DoCopyInfoCommand()
		{
			if (!CanDoCopyInfoCommand())
				return;

			try
			{
				// CanDoCopyInfoCommand blocks this during initialization, when GetInfo would
				// return null instead of text.
				Clipboard.SetText(GetInfo(true));
			}
			catch (Exception ex)
			{
				this.ShowMessageBox(ex);
			}
		}

		private bool CanDoCopyInfoCommand()
		{
			return !IsInitializing;
		}

		private void DoEmailTechSupportCommand()
		{
			if (!CanDoEmailTechSupportCommand())
				return;

			// The email body uses the long form of GetInfo, which includes both logs, the licenses
			// and the add-ins.
			var emailParameters = new CreateClientEmailParameters
			{
				ToAddresses = new[] { _NordabexSettings.TechSupportEmail },
				Subject = ResourceHolder.GetString("AboutWindow.TechSupportSubject"),
				Body = GetInfo(true),
				OwnerHandle = OwnerHandlePtr
			};

			try
			{
				MAPIReturnCode returnCode = MAPIUtils.CreateClientEmail(emailParameters);
				// Codes above UserAbort fall back to a mailto link, and so does any exception.
				// Success and a user cancel are at or below it, so the user is not asked twice.
				if (returnCode > MAPIReturnCode.UserAbort)
					SendEmailFallback();
			}
			catch (Exception ex)
			{
				// The exception is published to the log and the user is still offered the mailto
				// route.
				ExceptionManager.Publisher.Publish(ex);
				SendEmailFallback();
			}
		}

		/// <summary>
		/// Builds a mailto URI with the support address, subject and the short GetInfo text, then
		/// opens it through the shell; failures are shown in a message box.
		/// </summary>
		private void SendEmailFallback()
		{
			var smtp = new StringBuilder();
			smtp.Append("mailto:");
			smtp.Append(_NordabexSettings.TechSupportEmail);
			smtp.Append("?subject=");
			smtp.Append(ResourceHolder.GetString("AboutWindow.TechSupportSubject"));
			smtp.Append("&body=");
			// The short form omits logs, licenses and add-ins, and newlines become spaces so the
			// body fits on one URI line.
			smtp.Append(GetInfo(false).Replace(Environment.NewLine, " "));

			try
			{
				System.Diagnostics.Process.Start(smtp.ToString());
			}
			catch (Exception ex)
			{
				this.ShowMessageBox(ex);
			}
		}

		private bool CanDoEmailTechSupportCommand()
		{
			return !IsInitializing;
		}

		private void DoClientLogFileCommand()
		{
			// OpenFile does nothing when the returned LogFile reports no success.
			LogFile logFile = ExceptionManager.Publisher.ReadLogBytes();
			this.OpenFile(logFile);
		}

		private bool CanDoClientLogFileCommand()
		{
			// Enabled only when the client log exists, checked on every evaluation of the command
			// state.
			return !IsInitializing && ExceptionManager.Publisher.LogExists();
		}

		private void DoServerLogFileCommand()
		{
			LogFile logFile = RemoteObjects.Invoke<IAdministration, LogFile>(obj => obj.ReadLogFile());
			this.OpenFile(logFile);
		}

		private bool CanDoServerLogFileCommand()
		{
			// Each evaluation of this state makes a remote call to the server.
			return !IsInitializing && RemoteObjects.Invoke<IAdministration, bool>(obj => obj.LogExists());
		}

		private void DoServiceLogFileCommand()
		{
			// Same flow as the server log, but reads the service log through the administration
			// interface.
			LogFile logFile = RemoteObjects.Invoke<IAdministration, LogFile>(obj => obj.ReadServiceLogFile());
			this.OpenFile(logFile);
		}

		private bool CanDoServiceLogFileCommand()
		{
			return !IsInitializing && RemoteObjects.Invoke<IAdministration, bool>(obj => obj.ServiceLogExists());
		}

		private bool CanShowUMSRequirementsCommand()
		{
			return !IsInitializing;
		}

		private void DoShowUMSRequirementsCommand()
		{
			if (!CanShowUMSRequirementsCommand())
				return;

			// Opens the system requirements page from the settings through the shell.
			System.Diagnostics.Process.Start(_NordabexSettings.SystemRequirementsPageUri);
		}

		/// <summary>
		/// Writes the log bytes to a new temporary file that keeps the log's extension, so the
		/// shell opens it with the program associated with that type. For example, a FilePath
		/// ending in ".log" turns a temp name ending in ".tmp" into one ending in ".log".
		/// </summary>
		private void OpenFile(LogFile oFile)
		{
			string filePath = oFile.FilePath;
			byte[] fileContents = oFile.FileContents;

			// If the file exists, open it with the default editor.
			if (oFile.Success)
			{
				string ext = Path.GetExtension(filePath);
				// create a temporary file with an updated extension that matches the type of file we are opening
				string filePathWithNewExtension = Path.ChangeExtension(Path.GetTempFileName(), ext);
				File.WriteAllBytes(filePathWithNewExtension, fileContents);
				System.Diagnostics.Process.Start(filePathWithNewExtension);
			}
		}

		private void DoCloseCommand()
		{
			if (!CanDoCloseCommand())
				return;

			// Closing goes through the base class's close request rather than touching the view
			// directly.
			RaiseRequestClose(false);
		}

		private bool CanDoCloseCommand()
		{
			return true;
		}

		#endregion Event Handlers

		#region Methods

		/// <summary>
		/// Builds the diagnostic text: a separator, the OS version, client title, version and
		/// bitness, assembly file times, and then a server block when the server version is known.
		/// The long form adds client and server log text, valid licenses and add-ins. Returns null
		/// while initializing.
		/// </summary>
		private string GetInfo(bool longMessage)
		{
			if (IsInitializing)
				return null;

			var sb = new StringBuilder();
			sb.AppendLine();
			sb.Append("---");
			sb.AppendLine();
			sb.AppendLine(Environment.OSVersion.VersionString);
			sb.AppendLine();
			sb.Append(AssemblyTitle);
			sb.AppendInSpace(AssemblyVersion);

			if (SharedUtilities.IsRunningAs64Bit())
                sb.AppendInSpace(ResourceHolder.GetString("AboutWindow.Is64Bit"));
			else
                sb.AppendInSpace(ResourceHolder.GetString("AboutWindow.Is32Bit"));

            // AppendInNewLine starts the creation-date label on its own line after the bitness
            // text.
            sb.AppendInNewLine(ResourceHolder.GetString("ltgCreationDate"));
            sb.AppendInSpace(AssemblyCreationTime.ToString("G"));
			sb.AppendLine();
            sb.Append(ResourceHolder.GetString("ltgLastWriteDate")).AppendInSpace(AssemblyLastWriteTime.ToString("G"));
			sb.AppendLine();

			// A null server version skips the whole server block, including the database version.
			NORDABEX.UMS.Shared.Models.Licensing.ServerVersion ver = LicensingManager.Instance.ServerVersion;
			if (ver != null)
			{
				sb.AppendLine();
				sb.Append(ver.ApplicationName);
				sb.AppendInSpace(ver.FileVersion);

				if (ver.Is64Bit)
                    sb.AppendInSpace(ResourceHolder.GetString("AboutWindow.Is64Bit"));
				else
                    sb.AppendInSpace(ResourceHolder.GetString("AboutWindow.Is32Bit"));

				// The server address and database location are only included for admins.
				if (IsAdmin)
				{
					sb.AppendInNewLine(ServerBaseAddress);
					sb.AppendLine();
					sb.Append(ver.DatabaseServer);
					sb.AppendInSpace(ver.DatabaseName);
				}

				sb.AppendLine();
                // The resource string acts as a format with the database version as its single
                // argument.
                sb.AppendFormat(ResourceHolder.GetString("AboutWindow.DatabaseVersion"), ver.DatabaseVersion);
				sb.AppendLine();
			}

			if (longMessage)
			{
				sb.AppendLine();
				string clientLog = string.Empty;
				// A log that cannot be read contributes the exception message instead, so building
				// the text does not fail because of logs.
				try
				{
					clientLog = ExceptionManager.Publisher.ReadLog();
				}
				catch (Exception ex)
				{
					clientLog = ex.Message;
				}
                sb.AppendFormat(ResourceHolder.GetString("AboutWindow.ClientLog"), clientLog);
				sb.AppendLine();

				string serverLog = string.Empty;
				try
				{
					// The server log is fetched as text through the remote administration
					// interface; errors are again replaced by their message.
					serverLog = RemoteObjects.Invoke<IAdministration, string>(obj => obj.ReadLogFileString());
				}
				catch (Exception ex)
				{
					serverLog = ex.Message;
				}
                sb.AppendFormat(ResourceHolder.GetString("AboutWindow.ServerLog"), serverLog);
				sb.AppendLine();

				// Works from AllItems with its own IsValidLicense check, so the result does not
				// depend on which items the filtered view currently shows.
				IEnumerable<LicenseResultViewModel> lResults = LicensesFilterConditions.AllItems.Where(o => o.IsValidLicense);
				if (lResults.Any())
				{
					sb.AppendLine();
                    sb.AppendLine(ResourceHolder.GetString("AboutWindow.Licenses"));
					foreach (LicenseResultViewModel model in lResults)
					{
						sb.AppendLine(model.DisplayName);
					}
				}

				// Add-in names come from AllItems too; the heading appears only when at least one
				// add-in exists.
				if (AddinsFilterConditions.AllItems.Any())
				{
					sb.AppendLine();
                    sb.AppendLine(ResourceHolder.GetString("AboutWindow.Addins"));
					foreach (StringViewModel model in AddinsFilterConditions.AllItems)
					{
						sb.AppendLine(model.Value);
					}
				}
			}

			return sb.ToString();
		}

		protected override string GetFormText()
		{
            // The window title comes from the resource string for the About text.
            return ResourceHolder.GetString("AboutUMS");
		}

		#endregion Methods
	}
}
