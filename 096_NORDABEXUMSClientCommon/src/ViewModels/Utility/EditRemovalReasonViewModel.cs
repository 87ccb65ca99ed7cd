using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using NORDABEX.UMS.Client.ViewModels.Utility;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using System;
using System.Windows;
using System.Windows.Input;
using FormMode = NORDABEX.UMS.FWK.UI.FormMode;

namespace NORDABEX.UMS.Client.Common.ViewModels.Utility
{
	/// <summary>
	/// Defines a viewmodel for editing the selected removal reason
	/// </summary>
	public class EditRemovalReasonViewModel : ViewModelBase
	{
		#region ---------- Fields ----------
		RemovalReasonViewModel _ActiveRemovalReason;

		readonly DelegateCommand _OKCommand;
		readonly DelegateCommand _CancelCommand;
		#endregion

		#region ---------- Properties ----------
		/// <summary>
		/// Returns the current form mode
		/// </summary>
		public FormMode FormMode
		{
			get
			{
				// An ID of 0 or less means the reason has not been saved yet; the mode also picks
				// the form title.
				return (ActiveRemovalReason == null || ActiveRemovalReason.RemovalReasonID <= 0) ? FormMode.Add : FormMode.Edit;
			}
		}

		/// <summary>
		/// Returns the form title
		/// </summary>
		public string FormText
		{
			get
			{
				return AccessManager.GetFormText("NewRemovalReason", FormMode);
			}
		}

		/// <summary>
		/// Returns or sets the active removal reason
		/// </summary>
		public RemovalReasonViewModel ActiveRemovalReason
		{
			get { return _ActiveRemovalReason; }
			set
			{
				if (_ActiveRemovalReason == value) { return; }

				_ActiveRemovalReason = value;
				OnPropertyChanged(() => ActiveRemovalReason);
				// The description is read through the active reason, so it has to be re-raised
				// whenever that changes.
				OnPropertyChanged(() => RemovalReasonDescription);
				OnPropertyChanged(() => FormMode);
			}
		}

		/// <summary>
		/// Returns or sets the removal reason description
		/// </summary>
		[NordabexRequired("removal reason")]
		public string RemovalReasonDescription
		{
			get
			{
				if (ActiveRemovalReason == null)
				{
					return string.Empty;
				}

				return ActiveRemovalReason.RemovalReasonDescription;
			}
			set
			{
				var RemovalReason = ActiveRemovalReason;
				// With no active reason, edits are dropped rather than kept anywhere.
				if (RemovalReason == null) { return; }

				if (RemovalReason.RemovalReasonDescription != value)
				{
					RemovalReason.RemovalReasonDescription = value;
					OnPropertyChanged(() => RemovalReasonDescription);
				}
			}
		}
		#endregion

		#region --------- Validation ---------
		bool _IsValidating;

		/// <summary>
		/// Returns or sets whether this viewmodel is validating
		/// </summary>
		public bool IsValidating
		{
			get { return _IsValidating; }
			set
			{
				// Re-raising every property makes bound fields fetch their errors again through
				// the indexer.
				if (_IsValidating != value)
				{
					_IsValidating = value;
					NotifyAllPropertiesChanged();
				}
			}
		}

		/// <summary>
		/// Implements the indexer for the IDataErrorInfo interface
		/// </summary>
		public override string this[string columnName]
		{
			get
			{
				// Required-field errors stay hidden until the first OK press.
				if (!IsValidating)
				{
					return string.Empty;
				}

				return base[columnName];
			}
		}
		#endregion

		#region ---------- Commands ----------
		/// <summary>
		/// Returns the command used for closing the form with the OK button
		/// </summary>
		public ICommand OKCommand => _OKCommand;

		/// <summary>
		/// Returns the command used for closing the form with the Cancel button
		/// </summary>
		public ICommand CancelCommand => _CancelCommand;
		#endregion

		#region ---------- Misc. Public Properties ----------
		/// <summary>
		/// Returns or sets the owner window
		/// </summary>
		public Window Owner { get; set; }
		#endregion

		#region ---------- Events ----------
		/// <summary>
		/// Event raised when the dialog is requested to close
		/// </summary>
		public event EventHandler<RequestCloseEventArgs> RequestClose;
		#endregion
		
		#region ---------- Constructors ----------
		/// <summary>
		/// Creates a new instance of this class
		/// </summary>
		public EditRemovalReasonViewModel()
		{
			_OKCommand = new DelegateCommand(DoOKCommand, CanDoOKCommand);
			_CancelCommand = new DelegateCommand(DoCancelCommand, CanDoCancelCommand);
		}
		#endregion
		
		#region ---------- Commands ----------
		/// <summary>
		/// Performs the OK command
		/// </summary>
		void DoOKCommand()
		{
			if (!CanDoOKCommand()) { return; }

			// validate
			if (!IsValidating) { IsValidating = true; }
			if (!IsValid) { return; }

			try
			{
				// request a save of the data
				RemoteObjects.Invoke<IDeviceUtils>(r => { r.SaveRemovalReason(ActiveRemovalReason.Model, AccessManager.UserIDNo); });

				// close the form
				OnRequestClose(true);
			}
			catch (NORDABEX.UMS.ExceptionManager.FacadeException Ex)
			{
				// Service faults show their own message; anything else is passed through
				// CustomMessage to get display text.
				MessageBox.Show(Owner, Ex.Message, FormText, MessageBoxButton.OK, MessageBoxImage.Stop);
			}
			catch (Exception Ex)
			{
				MessageBox.Show(Owner, CustomMessage.Get(Ex), FormText, MessageBoxButton.OK, MessageBoxImage.Stop);
			}
		}

		/// <summary>
		/// Defines whether the ok command can run
		/// </summary>
		/// <returns>true if ok, false if not</returns>
		bool CanDoOKCommand()
		{
			return ActiveRemovalReason != null;
		}

		/// <summary>
		/// Performs the cancel command
		/// </summary>
		void DoCancelCommand()
		{
			if (!CanDoCancelCommand()) { return; }

			OnRequestClose(false);
		}

		/// <summary>
		/// Defines whether the cancel command can run
		/// </summary>
		/// <returns>true if ok, false if not</returns>
		bool CanDoCancelCommand()
		{
			return true;
		}

		void OnRequestClose(bool DialogResult)
		{
			RequestClose?.Invoke(this, new RequestCloseEventArgs(DialogResult));
		}
		#endregion
	}
}
