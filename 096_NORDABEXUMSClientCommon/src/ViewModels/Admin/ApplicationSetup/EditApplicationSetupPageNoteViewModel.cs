/*
 * Dialog view model for adding or editing one setup note. Initialize starts the initialization on
 * a background thread and returns at once. While the initializing counter is above zero the OK
 * command is disabled. OK enables validation, stops if the note is invalid, stamps the current
 * user as the one who altered the note, persists it remotely, and then closes with true. Close
 * always closes with false. The title reads Add or Edit depending on the note's ID.
 */
using System;
using System.Windows.Input;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Admin;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Admin;

namespace NORDABEX.UMS.Client.Common.ViewModels.Admin.ApplicationSetup
{
	public class EditApplicationSetupPageNoteViewModel : FormViewModelBase
	{
		/// <summary>
		/// A counter rather than a bool lets overlapping initializations each add one;
		/// IsInitializing stays true until all of them have finished. Interlocked is used because
		/// initialization runs on a background thread.
		/// </summary>
		private int _IsInitializing;
		public bool IsInitializing
		{
			get { return _IsInitializing > 0; }
			private set
			{
				if (value)
				{
					System.Threading.Interlocked.Increment(ref _IsInitializing);
				}
				else
				{
					System.Threading.Interlocked.Decrement(ref _IsInitializing);
				}
				OnPropertyChanged(() => IsInitializing);
			}
		}
		
		private SetupNoteViewModel _ActiveNote;
		public SetupNoteViewModel ActiveNote
		{
			get { return _ActiveNote; }
			set
			{
				if (_ActiveNote == value) { return; }
				_ActiveNote = value;
				OnPropertyChanged(() => ActiveNote);
				// FormText is raised too, because the title depends on which note is active.
				OnPropertyChanged(() => FormText);
			}
		}

		private readonly DelegateCommand _OKCommand;
		public ICommand OKCommand { get { return _OKCommand; } }

		private readonly DelegateCommand _CloseCommand;
		public ICommand CloseCommand { get { return _CloseCommand; } }

		#region constructors

		public EditApplicationSetupPageNoteViewModel()
		{
			_OKCommand = new DelegateCommand(DoOKCommand, CanDoOKCommand);
			_CloseCommand = new DelegateCommand(DoCloseCommand, CanDoCloseCommand);
		}

		#endregion

		/// <summary>
		/// IsBackground means this thread does not keep the process alive.
		/// </summary>
		public void Initialize() { new System.Threading.Thread(TryInitializeCore) { IsBackground = true }.Start(); }

		#region commands

		private void TryInitializeCore()
		{
			try
			{
				InitializeCore();
			}
			catch (FacadeException ex)
			{
				this.ShowMessageBox(ex);
			}
			catch (Exception ex)
			{
				this.ShowMessageBox(ex);
			}
		}

		private void InitializeCore()
		{
			IsInitializing = true;
			UseWaitCursor = true;
			try
			{
			}
			finally
			{
				UseWaitCursor = false;
				IsInitializing = false;
			}
		}

		private void DoOKCommand()
		{
			// The guard is checked again because Execute can be called without first checking
			// CanExecute.
			if (!CanDoOKCommand()) { return; }
			var note = ActiveNote;
			if (note == null) { return; }

			// Validation is turned on only at the first OK. The notify-all call that follows makes
			// bindings re-read the note and show its errors; an invalid note keeps the dialog
			// open.
			if (!note.IsDataAnnotationValidationEnabled)
			{
				note.IsDataAnnotationValidationEnabled = true;
			}
			note.NotifyAllPropertiesChanged();
			if (!note.IsValid) { return; }

			try
			{
				var data = note.Model;
				// A missing UserAltered is created so that the current user's ID can be recorded
				// before persisting.
				if (null == data.UserAltered) { data.UserAltered = new User(); }
				data.UserAltered.UserIDNo = AccessManager.UserIDNo;
				RemoteObjects.Invoke<IAdministration>(r => r.PersistSetupNote(note.Model));
				// The dialog closes with true only after the persist call returns; a failure shows
				// a message and leaves it open.
				RaiseRequestClose(true);
			}
			catch (FacadeException ex)
			{
				this.ShowMessageBox(ex);
			}
			catch (Exception ex)
			{
				this.ShowMessageBox(ex);
			}
		}

		private bool CanDoOKCommand() { return !IsInitializing && ActiveNote != null; }

		private void DoCloseCommand()
		{
			if (!CanDoCloseCommand()) { return; }
			RaiseRequestClose(false);
		}

		private bool CanDoCloseCommand() { return true; }

		#endregion
		
		#region overrides

		protected override string GetFormText()
		{
			FormMode frmMode;
			var note = ActiveNote;
			// A missing note or SetupNoteID 0 gives Add; for example, ID 0 gives Add and ID 17
			// gives Edit.
			if (note == null || note.SetupNoteID == 0)
			{
				frmMode = FormMode.Add;
			}
			else
			{
				frmMode = FormMode.Edit; 
			}

			return AccessManager.GetFormText("EditApplicationSetupPageNote", frmMode);
		}

		#endregion
	}
}
