namespace NORDABEX.UMS.Client.Common.ViewModels.Testers
{
	using NORDABEX.UMS.Client.Utils;
	using static NORDABEX.UMS.Client.Utils.Enumerations;
	using NORDABEX.UMS.Client.ViewModels;
	using NORDABEX.UMS.Client.ViewModels.Utility;
	using NORDABEX.UMS.ExceptionManager;
	using NORDABEX.UMS.FWK.UI;
	using FormMode = NORDABEX.UMS.FWK.UI.FormMode;
	using NORDABEX.UMS.Interfaces;
	using NORDABEX.UMS.Shared.Models;
	using System;
	using System.Threading;
	using System.Windows;
	using System.Windows.Input;

	/// <summary>View model for the EditTestKitView.</summary>
	public class EditTestKitViewModel : ViewModelBase
	{
		// Fields
		private EditTestKitMode						_EditTestKitMode;
		private Boolean								_LockCalibration;
		private Int32								_UseWaitCursor;
		private TestKitViewModel					_ActiveTestKit;

		private readonly DelegateCommand			_OKCommand;
		private readonly DelegateCommand			_CloseCommand;

		// Properties
		/// <summary>Gets/sets the active test kit.</summary>
		public TestKitViewModel ActiveTestKit
		{
			get { return _ActiveTestKit; }
			set
			{
				if (_ActiveTestKit == value) return;

				// The old kit is detached before the field changes and the new one attached after,
				// so each call sees the kit it concerns.
				if (_ActiveTestKit != null) DetachTestKit(_ActiveTestKit);
				_ActiveTestKit = value;
				if (_ActiveTestKit != null) AttachTestKit(_ActiveTestKit);
				OnPropertyChanged(() => ActiveTestKit);
				OnPropertyChanged(() => HasActiveTestKit);
				OnPropertyChanged(() => HasActiveNewTestKit);
				// The title depends on whether the kit is new, so it is refreshed whenever the kit
				// changes.
				OnPropertyChanged(() => FormText);
			}
		}
		/// <summary>Gets whether there is a active test kit.</summary>
		public Boolean HasActiveTestKit
		{
			get { return ActiveTestKit != null; }
		}
		/// <summary>Gets whether there is a active new test kit.</summary>
		public Boolean HasActiveNewTestKit
		{
			// A TestKitID of zero or below means the kit has not yet been saved to the server.
			get { return HasActiveTestKit && (ActiveTestKit.TestKitID <= 0); }
		}
		/// <summary>Gets/sets the edit mode.</summary>
		public EditTestKitMode EditTestKitMode
		{
			get { return _EditTestKitMode; }
			set
			{
				if (_EditTestKitMode == value) return;

				_EditTestKitMode = value;
				OnPropertyChanged(() => EditTestKitMode);
				// The title text also depends on the mode, so it is raised here too.
				OnPropertyChanged(() => FormText);
			}
		}
		/// <summary>Gets whether the calibration is locked.</summary>
		public Boolean LockCalibration
		{
			get { return _LockCalibration; }
			set
			{
				if (_LockCalibration == value) return;

				_LockCalibration = value;
				OnPropertyChanged(() => LockCalibration);
			}
		}
		/// <summary>Gets the form text.</summary>
		public String FormText
		{
			get { return GetFormText(); }
		}
		/// <summary>Gets/sets the window owning this one.</summary>
		public Window OwnerWindow { get; set; }
		/// <summary>Gets/sets whether the wait cursor should be displayed.</summary>
		public Boolean UseWaitCursor
		{
			// CASE: THIS FIELD IS A COUNTER TO PREVENT THE EERIE RESULT OF FOUR EVENTS:
			//   Thread 1 -> true
			//   Thread 2 -> true
			//   Thread 1 -> false
			//   Thread 2 -> false
			get { return _UseWaitCursor > 0; }
			set
			{
				// The cursor is a counter, not a flag: each true must be paired with one false,
				// and the cursor shows while any caller still holds it.
				if (value) Interlocked.Increment(ref _UseWaitCursor);
				else Interlocked.Decrement(ref _UseWaitCursor);

				OnPropertyChanged(() => UseWaitCursor);
			}
		}
		/// <summary>Gets save command.</summary>
		public ICommand OKCommand
		{
			get { return _OKCommand; }
		}
		/// <summary>Gets close command.</summary>
		public ICommand CloseCommand
		{
			get { return _CloseCommand; }
		}

		/// <summary>Initializes a new instance of the EditTestKitViewModel class.</summary>
		public EditTestKitViewModel()
		{
			// DelegateCommand
			_OKCommand = new DelegateCommand(DoSaveCommand, CanDoSaveCommand);
			_CloseCommand = new DelegateCommand(DoCloseCommand, CanDoCloseCommand);

			// Fields
			_EditTestKitMode = EditTestKitMode.EditTestKit;
		}

		/// <summary>Save command functionality.</summary>
		private void DoSaveCommand()
		{
			// The save guard is repeated for the same reason: a kit without a TesterID above zero,
			// or a user without modify rights on test kits, must not reach the server.
			if (CanDoSaveCommand() == false) return;

			var activeTestKit = ActiveTestKit;
			activeTestKit.IsValidating = true;
			// IsValidating is switched on before IsValid is read, so the kit's own rules report
			// errors from this point; an invalid kit leaves the dialog open and the wait cursor
			// untouched.
			if (activeTestKit.IsValid == false) return;
			this.UseWaitCursor = true;
			try
			{
				// edit mode?
				if (EditTestKitMode == EditTestKitMode.EditTestKit)
				{
					// Save the test kit
					var SavedModel = RemoteObjects.Invoke<ICommonUtils, TestKit>(r => r.SaveTestKit(activeTestKit.Model));

					// adjust the test kit model
					activeTestKit.Model.TestKitID = SavedModel.TestKitID;
					// The returned ID and RowVersion are copied back so a new kit gains its server
					// ID before the calibration below refers to it, and a later save is checked
					// against the current row version.
					activeTestKit.Model.RowVersion = SavedModel.RowVersion;
				}

				// set calibration?
				if (activeTestKit.IsSettingNewCalibrationDate)
				{
					// In CalibrationOnly mode the kit itself is not saved; only this calibration
					// record is, pointing at the kit model as it stands.
					var NewCalibration = new NORDABEX.UMS.Shared.Models.Calibration();

					// set the new info
					NewCalibration.TestKit = activeTestKit.Model;
					NewCalibration.CalibrationDate = activeTestKit.NewCalibrationDate;

					// save the new info
					RemoteObjects.Invoke<ICommonUtils>(r => { r.SaveCalibration(NewCalibration); });
				}
				// Closing with true happens only after every remote call has succeeded; any
				// exception keeps the dialog open with the message shown.
				this.RaiseRequestClose(true);
			}
			catch (FacadeException ex)
			{
				// Server-side faults get their own message text; anything else falls through to
				// the general error handler below.
				this.ShowMessageBox(this.OwnerWindow, CustomMessage.Get(ex), GetFormText(),
					MessageBoxButton.OK, MessageBoxImage.Hand);
			}
			catch (Exception ex)
			{
				this.ShowMessageBox(this.OwnerWindow, CustomMessage.Get(ex, ErrorType.General), GetFormText(),
					MessageBoxButton.OK, MessageBoxImage.Hand);
			}
			finally
			{
				// Runs on success, failure and close alike, so every true set above gets its
				// matching false.
				this.UseWaitCursor = false;
			}
		}
		/// <summary>Determines if the save command can be executed.</summary>
		private Boolean CanDoSaveCommand()
		{
			// run states?
			return AccessHelper.CanModify(UMSActivity.AllTestKits) && HasActiveTestKit
				&& (ActiveTestKit.TesterID > 0);
		}
		/// <summary>Close command functionality.</summary>
		private void DoCloseCommand()
		{
			// Rechecked here because Execute can be invoked without consulting CanExecute.
			if (CanDoCloseCommand() == false) return;
			this.RaiseRequestClose(false);
		}
		/// <summary>Determines if the close command can be executed.</summary>
		private Boolean CanDoCloseCommand()
		{
			// always available
			return true;
		}

		private void AttachTestKit(TestKitViewModel TestKit)
		{
			// Validations
			if (TestKit == null) throw new ArgumentNullException("TestKit");
		}
		private void DetachTestKit(TestKitViewModel TestKit)
		{
			// Validations
			if (TestKit == null) throw new ArgumentNullException("TestKit");
		}
		private String GetFormText()
		{
			// edit mode?
			switch (this.EditTestKitMode)
			{
				case EditTestKitMode.EditTestKit:
					return AccessManager.GetFormText("EditTestKit", HasActiveNewTestKit ? FormMode.New : FormMode.Edit);
				case EditTestKitMode.CalibrationOnly:
					return AccessManager.GetFormText("CalibrateTestKit", FormMode.Default);
				// A mode with no title defined throws rather than showing a blank caption.
				default: throw new NotImplementedException(this.EditTestKitMode.ToString());
			}
		}

		/// <summary>Fires a request close event.</summary>
		/// <param name="DialogResult">The value to set the view's DialogResult to.</param>
		protected void RaiseRequestClose(Boolean DialogResult)
		{
			var RequestClose = this.RequestClose;
			if (RequestClose != null) RequestClose(this, new RequestCloseEventArgs(DialogResult));
		}
		/// <summary>Occurs when the view should be closed.</summary>
		public event EventHandler<RequestCloseEventArgs> RequestClose;
	}
}
