/*
 * Supplies the Help menu's commands as ICommand properties, each tagged with a MenuItemEntryType
 * and exported through MEF as an IUmsCommandManager. The constructor reads the Nordabex block of
 * the remote settings once and wires most commands to a private Do/CanDo method pair. Release
 * notes and the web user guide are taken from a WebDocsCommandManager instead. The URI commands
 * hand a settings value to Process.Start, the two update commands only show a not-available
 * message over the main form, and About opens a modal dialog. Every Do method re-runs its own
 * CanDo check before acting.
 */
using System;
using System.ComponentModel.Composition;
using System.Diagnostics;
using System.Windows;
using System.Windows.Input;

using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Common.Commands;
using NORDABEX.UMS.Client.Forms;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Shared.Models.UI;
using NORDABEX.UMS.Shared.Settings;
using static NORDABEX.UMS.Shared.Settings.RemoteSettingsData;

using WinForms = System.Windows.Forms;

namespace NORDABEX.UMS.Client.Commands.Managers
{
	using Process = System.Diagnostics.Process;
	/// <summary>
	/// This Class contains all the commands for the Back Office Help menu
	/// </summary>
	[Export(typeof(IUmsCommandManager))]
	public class HelpCommandManager : CommandManagerBase
	{
		#region Fields (v)

		/// <summary>
		/// Assigned once in the constructor. Every URI-launching method dereferences it, so it must
		/// be set before any command can run.
		/// </summary>
		private readonly NordabexSettings _nordabexSettings;
		private readonly DelegateCommand _ShowUmsWebPageCommand;
		private readonly DelegateCommand _ConfigureUpdatesCommand;
		private readonly DelegateCommand _CheckForUpdatesCommand;
		private readonly DelegateCommand _ContactUmsCommand;
		private readonly DelegateCommand _AboutUmsCommand;
		private readonly DelegateCommand _RemoteAssistanceCommand;
		private readonly DelegateCommand _ReleaseNotesCommand;
		private readonly DelegateCommand _WebUserGuideCommand;
		private readonly DelegateCommand _UserVoiceCommand;
		private readonly DelegateCommand _ZendeskCommand;
		private readonly DelegateCommand _StatusPageCommand;

		#endregion Fields (v)

		#region Custom Commands (p)

		[MenuItemEntryType(MenuItemEntryType.HelpUMSCommand)]
		public ICommand ShowUmsWebPageCommand
		{
			get
			{
				return _ShowUmsWebPageCommand;
			}
		}

		/// <summary>
		/// The entry type here is CheckForUpdatesCommand, while the CheckForUpdatesCommand property
		/// below uses HelpUpdatesCommand; keep this pairing in mind when matching menu entries to
		/// properties.
		/// </summary>
		[MenuItemEntryType(MenuItemEntryType.CheckForUpdatesCommand)]
		public ICommand ConfigureUpdatesCommand
		{
			get
			{
				return _ConfigureUpdatesCommand;
			}
		}

		[MenuItemEntryType(MenuItemEntryType.HelpUpdatesCommand)]
		public ICommand CheckForUpdatesCommand
		{
			get
			{
				return _CheckForUpdatesCommand;
			}
		}

		[MenuItemEntryType(MenuItemEntryType.HelpContactUsCommand)]
		public ICommand ContactUmsCommand
		{
			get
			{
				return _ContactUmsCommand;
			}
		}

		[MenuItemEntryType(MenuItemEntryType.HelpAboutCommand)]
		public ICommand AboutUmsCommand
		{
			get
			{
				return _AboutUmsCommand;
			}
		}

		[MenuItemEntryType(MenuItemEntryType.RemoteAssistanceCommand)]
		public ICommand RemoteAssistance
		{
			get
			{
				return _RemoteAssistanceCommand;
			}
		}

		// BO_2016_0245: RELEASE NOTES
		[MenuItemEntryType(MenuItemEntryType.ReleaseNotesCommand)]
		public ICommand ReleaseNotes
		{
			get
			{
				return _ReleaseNotesCommand;
			}
		}

		/// <summary>
		/// Returns the same command object as HelpKey below, so both report one enabled state and
		/// run one action.
		/// </summary>
		[MenuItemEntryType(MenuItemEntryType.WebUserGuideCommand)]
		public ICommand WebUserGuide
		{
			get
			{
				return _WebUserGuideCommand;
			}
		}

		// The help key (F1 on the main window) opens the web user guide.
		[MenuItemEntryType(MenuItemEntryType.Help)]
		public ICommand HelpKey => _WebUserGuideCommand;

		[MenuItemEntryType(MenuItemEntryType.HelpUserVoiceCommand)]
		public ICommand UserVoice
		{
			get
			{
				return _UserVoiceCommand;
			}
		}

		[MenuItemEntryType(MenuItemEntryType.HelpZendeskCommand)]
		public ICommand Zendesk
		{
			get
			{
				return _ZendeskCommand;
			}
		}

		[MenuItemEntryType(MenuItemEntryType.HelpStatusPageCommand)]
		public ICommand StatusPage
		{
			get
			{
				return _StatusPageCommand;
			}
		}

		#endregion Custom Commands (p)

		#region Constructor (c)

		public HelpCommandManager() : base()
		{
			// Set first because the predicates and actions created below read it; this class makes
			// no later call to GetRemoteSettings.
			_nordabexSettings = RemoteSettingsManager.GetRemoteSettings().Nordabex;
			_ShowUmsWebPageCommand = new DelegateCommand(DoShowUmsWebPageCommand, CanDoShowUmsWebPageCommand);
			_ConfigureUpdatesCommand = new DelegateCommand(DoConfigureUpdatesCommand, CanDoConfigureUpdatesCommand);
			_CheckForUpdatesCommand = new DelegateCommand(DoCheckForUpdatesCommand, CanDoCheckForUpdatesCommand);
			_ContactUmsCommand = new DelegateCommand(DoContactUmsCommand, CanDoContactUmsCommand);
			_AboutUmsCommand = new DelegateCommand(DoAboutUmsCommand, CanDoAboutUmsCommand);
			_RemoteAssistanceCommand = new DelegateCommand(DoRemoteAssistance, CanDoRemoteAssistance);

			// The manager is not stored in a field; only its two command objects are kept.
			var webDocsCommandManager = new WebDocsCommandManager();
			_ReleaseNotesCommand = webDocsCommandManager.ReleaseNotesCommand;
			_WebUserGuideCommand = webDocsCommandManager.WebUserGuideCommand;
			_UserVoiceCommand = new DelegateCommand(DoUserVoiceCommand, CanDoUserVoiceCommand);
			_ZendeskCommand = new DelegateCommand(DoZendeskCommand, CanDoZendeskCommand);
			_StatusPageCommand = new DelegateCommand(DoStatusPageCommand, CanDoStatusPageCommand);
		}

		#endregion Constructor (c)

		#region Help Menu Project Commands

		#region REMOTE ASSISTANCE

		private void DoShowUmsWebPageCommand()
		{
			// Repeats the predicate so a direct call follows the same rule as the bound command;
			// for this command it always passes.
			if (!CanDoShowUmsWebPageCommand()) return;

			Process.Start(_nordabexSettings.UmsWebPageUri);
		}

		private void DoRemoteAssistance()
		{
			if (!CanDoRemoteAssistance()) return;

			Process.Start(_nordabexSettings.RemoteAssistanceUri);
		}

		private bool CanDoShowUmsWebPageCommand()
		{
			return true;
		}

		private bool CanDoRemoteAssistance()
		{
			return true;
		}

		#endregion REMOTE ASSISTANCE

		#region UPDATES

		private void DoConfigureUpdatesCommand()
		{
			if (!CanDoConfigureUpdatesCommand()) return;

			// The cast makes the main form the message box owner, and mdi?.Text yields a null
			// caption when CUSIMDI is null.
			var mdi = AccessManager.CUSIMDI;
			WinForms.MessageBox.Show((WinForms.IWin32Window)mdi, ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.NOT_AVAILABLE), mdi?.Text, WinForms.MessageBoxButtons.OK, WinForms.MessageBoxIcon.Information);
		}

		private bool CanDoConfigureUpdatesCommand()
		{
			return true;
		}

		private void DoCheckForUpdatesCommand()
		{
			if (!CanDoCheckForUpdatesCommand()) return;

			var mdi = AccessManager.CUSIMDI;
			// Shows the same not-available message as DoConfigureUpdatesCommand; no update check
			// happens here.
			WinForms.MessageBox.Show((WinForms.IWin32Window)mdi, ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.NOT_AVAILABLE), mdi?.Text, WinForms.MessageBoxButtons.OK, WinForms.MessageBoxIcon.Information);
		}

		private bool CanDoCheckForUpdatesCommand()
		{
			return true;
		}

		#endregion UPDATES

		#region CONTACT US

		private void DoContactUmsCommand()
		{
			if (!CanDoContactUmsCommand()) return;

			Process.Start(_nordabexSettings.ContactPageUri);
		}

		private bool CanDoContactUmsCommand()
		{
			return true;
		}

		#endregion CONTACT US

		#region ABOUT UMS

		private void DoAboutUmsCommand()
		{
			if (!CanDoAboutUmsCommand()) return;

			// Both disposables are scoped to this try block, so a failure while building the view
			// model or window, or while showing the dialog, reaches the catches below.
			try
			{
				using var viewModel = new AboutWindowViewModel(_nordabexSettings);
				viewModel.InitializeAsync();
				using var window = new AboutWindow();
				window.OwnerForm = (WinForms.IWin32Window)AccessManager.CUSIMDI;
				// This inner finally detaches the view model and owner first; then the using
				// declarations dispose window and after it viewModel, in reverse declaration
				// order.
				try
				{
					//add the view model
					window.ViewModel = viewModel;
					// CenterOwner places the dialog relative to its owner, and ShowDialog blocks
					// until the user closes it.
					window.WindowStartupLocation = WindowStartupLocation.CenterOwner;
					window.ShowDialog();
				}
				finally
				{
					window.ViewModel = null;
					window.OwnerForm = null;
				}
			}
			catch (ExceptionManager.FacadeException ex)
			{
				// FacadeException must precede the general clause; it is formatted by
				// CustomMessage.Get without an ErrorType, and both paths show an error icon over
				// the main form.
				WinForms.MessageBox.Show((WinForms.IWin32Window)AccessManager.CUSIMDI, CustomMessage.Get(ex), AccessManager.CUSIMDI?.Text, WinForms.MessageBoxButtons.OK, WinForms.MessageBoxIcon.Error);
			}
			catch (Exception ex)
			{
				// Any other exception is reported with ErrorType.Error and none is rethrown, so a
				// failed About dialog never escapes the command.
				WinForms.MessageBox.Show((WinForms.IWin32Window)AccessManager.CUSIMDI, CustomMessage.Get(ex, ErrorType.Error), AccessManager.CUSIMDI?.Text, WinForms.MessageBoxButtons.OK, WinForms.MessageBoxIcon.Error);
			}
		}

		private bool CanDoAboutUmsCommand()
		{
			return true;
		}

		#endregion ABOUT UMS

		#region UserVoice

		private void DoUserVoiceCommand()
		{
			if(!CanDoUserVoiceCommand()) return;

			Process.Start(_nordabexSettings.UserVoicePageUri);
		}

		private bool CanDoUserVoiceCommand()
		{
			return Uri.IsWellFormedUriString(_nordabexSettings.UserVoicePageUri, UriKind.Absolute);
		}

		#endregion UserVoice

		#region Zendesk

		private void DoZendeskCommand()
		{
			if(!CanDoZendeskCommand()) return;

			Process.Start(_nordabexSettings.ZendeskPageUri);
		}

		private bool CanDoZendeskCommand()
		{
			// Same absolute-URI rule as the UserVoice predicate, applied to ZendeskPageUri.
			return Uri.IsWellFormedUriString(_nordabexSettings.ZendeskPageUri, UriKind.Absolute);
		}

		#endregion Zendesk

		#region Status

		private void DoStatusPageCommand()
		{
			if(!CanDoStatusPageCommand()) return;

			Process.Start(_nordabexSettings.StatusPageUri);
		}

		private bool CanDoStatusPageCommand()
		{
			// Same absolute-URI rule, applied to StatusPageUri; a relative value keeps
			// DoStatusPageCommand from calling Process.Start.
			return Uri.IsWellFormedUriString(_nordabexSettings.StatusPageUri, UriKind.Absolute);
		}

		#endregion Status

		#endregion Help Menu Project Commands
	}
}
