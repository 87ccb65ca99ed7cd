using System;
using System.Linq;
using System.Text;
using System.Windows.Input;
using System.Threading;
using System.ComponentModel;
using System.Windows.Forms;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;

namespace NORDABEX.UMS.Client.ViewModels.Wizards
{
	/// <summary>
	/// Represents a page within a Wizard.
	/// </summary>
	public abstract class WizardPageViewModel : ViewModelBase
	{
		#region Fields
		private string _Name;
		private string _Description;
		private bool _IsVisible;
		/// <summary>
		/// A counter rather than a bool, so overlapping operations keep the wait cursor until every
		/// one of them has cleared it.
		/// </summary>
		private int _UseWaitCursor;
		private readonly DelegateCommand _BackCommand;
		private readonly DelegateCommand _NextCommand;
		private readonly DelegateCommand _FinishCommand;
		private readonly DelegateCommand _CancelCommand;
		#endregion

		#region Events
		/// <summary>
		/// Occurs when this instance requests to move to the next page. 
		/// Usually drives the ActivatePage method and moving to this new WizardPage.
		/// </summary>
		public event EventHandler RequestNextPage;

		/// <summary>
		/// Occurs when this instance requests to move to the previous page.
		/// Usually drives the ActivatePage method and moving to the previous WizardPage.
		/// </summary>
		public event EventHandler RequestBackPage;

		/// <summary>
		/// Occurs when this instance requests to close the wizard.
		/// </summary>
		public event CancelEventHandler RequestCloseWizard;

		/// <summary>
		/// Notifies the driver of the wizard that the Next button has been requested.
		/// </summary>
		public event EventHandler RequestNextPageCommand;

		/// <summary>
		/// Notifies the driver of the wizard that the Back button has been requested.
		/// </summary>
		public event EventHandler RequestBackPageCommand;
		#endregion

		#region Constructors
		/// <summary>
		/// Initializes a new WizardPageViewModel instance.
		/// </summary>
		protected WizardPageViewModel()
			: base()
		{
			// CanExecute is bound to the same Core checks that the Do methods repeat when
			// executed.
			_BackCommand = new DelegateCommand(DoBackCommand, GetCanMoveBackCore);
			_NextCommand = new DelegateCommand(DoNextCommand, GetCanMoveNextCore);
			_FinishCommand = new DelegateCommand(DoFinishCommand, GetCanFinishCore);
			_CancelCommand = new DelegateCommand(DoCancelCommand, GetCanCancelCore);
		}
		#endregion

		#region Command Executed Methods
		private void DoBackCommand()
		{
			if (!this.GetCanMoveBackCore())
				return;

			Events.RaiseEvent(this, this.RequestBackPageCommand);
		}

		private void DoNextCommand()
		{
			if (!this.GetCanMoveNextCore())
				return;

			Events.RaiseEvent(this, this.RequestNextPageCommand);
		}

		private void DoFinishCommand()
		{
			if (!this.GetCanFinishCore())
				return;

			// Finish raises the close request with Cancel false and Cancel raises it with true;
			// listeners receive these values unchanged.
			this.RaiseRequestCloseWizard(Cancel: false);
		}

		private void DoCancelCommand()
		{
			if (!this.GetCanCancelCore())
				return;

			this.RaiseRequestCloseWizard(Cancel: true);
		}
		#endregion

		#region Internal Methods
		/// <summary>
		/// Internal wrappers keep activation and validation under the form's control; derived pages
		/// override only the Core methods.
		/// </summary>
		internal void Activate(MoveDirection direction)
		{
			this.OnActivated(direction);
		}

		internal void Deactivate(MoveDirection direction)
		{
			this.OnDeactivated(direction);
		}

		internal bool ValidateMoveNext()
		{
			return this.ValidateMoveNextCore();
		}

		internal bool ValidateMoveBack()
		{
			return this.ValidateMoveBackCore();
		}

		internal bool ValidateFinish()
		{
			return this.ValidateFinishCore();
		}
		#endregion

		#region Protected Methods
		/// <summary>
		/// When implemented in a derived class, provides logic to 
		/// determine if this WizardPageViewModel may move back to the previous page.
		/// </summary>
		/// <returns></returns>
		protected abstract bool GetCanMoveBackCore();

		/// <summary>
		/// When implemented in a derived class, provides logic 
		/// to determine if this WizardPageViewModel may move to the next page.
		/// </summary>
		/// <returns></returns>
		protected abstract bool GetCanMoveNextCore();

		/// <summary>
		/// When implemented in a derived class, provides logic to 
		/// determine if this WizardPageViewModel may attempt to Finish the wizard.
		/// </summary>
		/// <returns></returns>
		protected abstract bool GetCanFinishCore();

		/// <summary>
		/// When implemented in a derived class, provides logic 
		/// to determine if this WizardPageViewModel may cancel the process.
		/// </summary>
		/// <returns></returns>
		protected abstract bool GetCanCancelCore();

		/// <summary>
		/// When implemented in a derived class, provides logic to 
		/// handle activating the current WizardPageViewModel.
		/// </summary>
		/// <param name="direction">Indicates the direction of the move operation.</param>
		protected abstract void OnActivated(MoveDirection direction);

		/// <summary>
		/// When implemented in a derived class, provides logic to 
		/// handle deactivating the current WizardPageViewModel.
		/// </summary>
		/// <param name="direction">Indicates the direction of the move operation.</param>
		protected abstract void OnDeactivated(MoveDirection direction);

		/// <summary>
		/// When implemented in a derived class, performs validation 
		/// to determine if the WizardPageViewModel may move to the next page.
		/// </summary>
		/// <returns></returns>
		protected abstract bool ValidateMoveNextCore();

		/// <summary>
		/// When implemented in a derived class, performs validation 
		/// to determine if the WizardPageViewModel may move to the previous page.
		/// </summary>
		/// <returns></returns>
		protected abstract bool ValidateMoveBackCore();

		/// <summary>
		/// Raises the OnPropertyChanged event for the CanMoveBack property.
		/// </summary>
		protected void RaiseCanMoveBackChanged()
		{
			// Can* values are computed each time they are read, so derived pages must call these
			// Raise methods whenever their conditions change.
			this.OnPropertyChanged(() => this.CanMoveBack);
		}

		/// <summary>
		/// Raises the OnPropertyChanged event for the CanMoveNext property.
		/// </summary>
		protected void RaiseCanMoveNextChanged()
		{
			this.OnPropertyChanged(() => this.CanMoveNext);
		}

		/// <summary>
		/// Raises the OnPropertyChanged event for the CanFinish property.
		/// </summary>
		protected void RaiseCanFinishChanged()
		{
			this.OnPropertyChanged(() => this.CanFinish);
		}

		/// <summary>
		/// Raises the OnPropertyChanged event for the CanCancel property.
		/// </summary>
		protected void RaiseCanCancelChanged()
		{
			this.OnPropertyChanged(() => this.CanCancel);
		}

		/// <summary>
		/// Raises the RequestNextPage event.
		/// </summary>
		protected void RaiseRequestNextPage()
		{
			// The form handles this by switching pages without running the CanMoveNext or
			// ValidateMoveNext checks.
			Events.RaiseEvent(this, this.RequestNextPage);
		}

		/// <summary>
		/// Raises the RequestBackPage event.
		/// </summary>
		protected void RaiseRequestBackPage()
		{
			Events.RaiseEvent(this, this.RequestBackPage);
		}

		/// <summary>
		/// Raises the RequestCloseWizard event.
		/// </summary>
		/// <param name="Cancel">A value indicating whether the WizardForm should cancel closing.</param>
		protected void RaiseRequestCloseWizard(bool Cancel)
		{
			Events.RaiseCancelEvent(this, this.RequestCloseWizard, Cancel);
		}

		/// <summary>
		/// Performs the Form Closing event handling.
		/// </summary>
		/// <param name="e"></param>
		public void OnFormClosing(FormClosingEventArgs e)
		{
			this.OnFormClosingCore(e);
		}

		/// <summary>
		/// Performs the Form Closing event handling.
		/// </summary>
		/// <param name="e"></param>
		protected virtual void OnFormClosingCore(FormClosingEventArgs e)
		{
			// A close already cancelled elsewhere is left alone.
			if (e.Cancel)
				return;

			// The form may close only if this page allows Cancel or Finish; otherwise the user
			// cannot close it.
			if (!this.CanCancel && !this.CanFinish)
				e.Cancel = true;
		}

		/// <summary>
		/// When implemented in a derived class, returns the WizardPageViewModel type 
		/// to use as the next WizardPage. A null reference indicates to use the default logic.
		/// </summary>
		/// <returns></returns>
		protected virtual Type GetNextPageModelCore()
		{
			// Return an exact page type; it is matched with GetType equality against the form's
			// pages.
			return null;
		}

		/// <summary>
		/// When implemented in a derived class, returns the WizardPageViewModel type 
		/// to use as the previous WizardPage. A null reference indicates to use the default logic.
		/// </summary>
		/// <returns></returns>
		protected virtual Type GetBackPageModelCore()
		{
			return null;
		}

		/// <summary>
		/// Performs the logic to determine to show the Back button.
		/// </summary>
		/// <returns></returns>
		protected virtual bool GetShowBackButton()
		{
			return true;
		}

		/// <summary>
		/// Performs the logic to determine whether or not to show the Finish button.
		/// </summary>
		/// <returns></returns>
		protected virtual PageVisibilityOverride GetShowFinishButtonOverride()
		{
			return PageVisibilityOverride.None;
		}

		/// <summary>
		/// Performs the logic to determine whether or not to show the Next button.
		/// </summary>
		/// <returns></returns>
		protected virtual PageVisibilityOverride GetShowNextButtonOverride()
		{
			return PageVisibilityOverride.None;
		}

		/// <summary>
		/// Performs the logic to determine whether or not to show the Finish button.
		/// </summary>
		/// <returns></returns>
		protected virtual bool GetShowFinishButton()
		{
			return false;
		}

		/// <summary>
		/// Performs the logic to determine whether or not to show the Cancel button.
		/// </summary>
		/// <returns></returns>
		protected virtual bool GetShowCancelButton()
		{
			return true;
		}

		/// <summary>
		/// Performs the logic to determine whether focus should be set automatically.
		/// </summary>
		/// <returns></returns>
		protected virtual bool GetAutoFocus()
		{
			return true;
		}

		/// <summary>
		/// Performs the logic to determine the Back button's text.
		/// </summary>
		/// <returns></returns>
		protected virtual string GetBackButtonText()
		{
			return ResourceHolder.GetString("btnWizardBack");
		}

		/// <summary>
		/// Performs the logic to determine the Next button's text.
		/// </summary>
		/// <returns></returns>
		protected virtual string GetNextButtonText()
		{
			return ResourceHolder.GetString("btnWizardNext");
		}

		/// <summary>
		/// Performs the logic to determine the Cancel button's text.
		/// </summary>
		/// <returns></returns>
		protected virtual string GetCancelButtonText()
		{
			return ResourceHolder.GetString("btnWizardCancel");
		}

		/// <summary>
		/// Performs the logic to determine the Finish button's text.
		/// </summary>
		/// <returns></returns>
		protected virtual string GetFinishButtonText()
		{
			return ResourceHolder.GetString("btnWizardFinish");
		}

		/// <summary>
		/// Performs logic to validate the Finish operation.
		/// </summary>
		/// <returns></returns>
		protected virtual bool ValidateFinishCore()
		{
			return true;
		}
		#endregion

		#region Public Properties
		/// <summary>
		/// Gets or sets the name of this instance.
		/// </summary>
		public string Name
		{
			get
			{
				return _Name;
			}
			set
			{
				if (_Name != value)
				{
					_Name = value;
					this.OnPropertyChanged(() => this.Name);
				}
			}
		}

		/// <summary>
		/// Gets or sets the description of this instance.
		/// </summary>
		public string Description
		{
			get
			{
				return _Description;
			}
			set
			{
				if (_Description != value)
				{
					_Description = value;
					this.OnPropertyChanged(() => this.Description);
				}
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether this instance is visible.
		/// </summary>
		public bool IsVisible
		{
			get
			{
				return _IsVisible;
			}
			set
			{
				if (_IsVisible != value)
				{
					_IsVisible = value;
					this.OnPropertyChanged(() => this.IsVisible);
				}
			}
		}

		/// <summary>
		/// Gets a value indicating whether the AutoFocus behavior should be used.
		/// </summary>
		public bool AutoFocus
		{
			get
			{
				return this.GetAutoFocus();
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether to use the wait cursor within the user interface.
		/// </summary>
		public virtual bool UseWaitCursor
		{
			get
			{
				return _UseWaitCursor > 0;
			}
			set
			{
				// Each true must be paired with a false; an extra false drives the count below
				// zero and hides the cursor until it rises back above zero.
				if (value)
					Interlocked.Increment(ref _UseWaitCursor);
				else
					Interlocked.Decrement(ref _UseWaitCursor);

				this.OnPropertyChanged(() => this.UseWaitCursor);
			}
		}

		/// <summary>
		/// Gets the type of WizardPageViewModel to move to next.
		/// </summary>
		public Type NextPageModelType
		{
			get { return this.GetNextPageModelCore(); }
		}

		/// <summary>
		/// Gets the type of WizardPageViewModel to move back to.
		/// </summary>
		public Type BackPageModelType
		{
			get { return this.GetBackPageModelCore(); }
		}

		/// <summary>
		/// Gets a value indicating whether this instance may move back to the previous page.
		/// </summary>
		public bool CanMoveBack
		{
			get { return this.GetCanMoveBackCore(); }
		}

		/// <summary>
		/// Gets a value indicating whether this instance may move to the next page.
		/// </summary>
		public bool CanMoveNext
		{
			get { return this.GetCanMoveNextCore(); }
		}

		/// <summary>
		/// Gets a value indicating whether this instance may attempt to Finish the wizard.
		/// </summary>
		public bool CanFinish
		{
			get { return this.GetCanFinishCore(); }
		}

		/// <summary>
		/// Gets a value indicating whether this instance may cancel the process.
		/// </summary>
		public bool CanCancel
		{
			get { return this.GetCanCancelCore(); }
		}

		/// <summary>
		/// Gets the text for the Back button.
		/// </summary>
		public string BackButtonText
		{
			get { return this.GetBackButtonText(); }
		}

		/// <summary>
		/// Gets the text for the Next button.
		/// </summary>
		public string NextButtonText
		{
			get { return this.GetNextButtonText(); }
		}

		/// <summary>
		/// Gets the text for the Cancel button.
		/// </summary>
		public string CancelButtonText
		{
			get { return this.GetCancelButtonText(); }
		}

		/// <summary>
		/// Gets the text for the Finish button.
		/// </summary>
		public string FinishButtonText
		{
			get { return this.GetFinishButtonText(); }
		}

		/// <summary>
		/// Gets a value indicating whether to show the Back button.
		/// </summary>
		public bool ShowBackButton
		{
			get { return this.GetShowBackButton(); }
		}

		/// <summary>
		/// Gets the visibility override for the Finish button.
		/// </summary>
		public PageVisibilityOverride ShowFinishButtonOverride
		{
			get { return this.GetShowFinishButtonOverride(); }
		}

		/// <summary>
		/// Gets a value indicating whether to show the Finish button.
		/// </summary>
		public bool ShowFinishButton
		{
			get { return this.GetShowFinishButton(); }
		}

		/// <summary>
		/// Gets the visibility override for the Next Button.
		/// </summary>
		public PageVisibilityOverride ShowNextButtonOverride
		{
			get { return this.GetShowNextButtonOverride(); }
		}

		/// <summary>
		/// Gets a value indicating whether to show the Cancel button.
		/// </summary>
		public bool ShowCancelButton
		{
			get { return this.GetShowCancelButton(); }
		}

		/// <summary>
		/// Gets or sets the window to use as the dialog's owner.
		/// </summary>
		public virtual IWin32Window Owner { get; set; }

		/// <summary>
		/// Gets the form view model that contains this page view model.
		/// </summary>
		public WizardFormViewModel FormModel { get; internal set; }

		/// <summary>
		/// Gets the previous view model.
		/// </summary>
		public WizardPageViewModel PreviousViewModel { get; internal set; }

		/// <summary>
		/// Gets the CompanyID from the form view model.
		/// </summary>
		public int CompanyID
		{
			// Zero stands in for a missing CompanyID while the page is not in a form.
			get { return this.FormModel == null ? 0 : this.FormModel.CompanyID; }
		}

		/// <summary>
		/// Gets the UserID from the form view model.
		/// </summary>
		public int UserID
		{
			get { return this.FormModel == null ? 0 : this.FormModel.UserID; }
		}

		/// <summary>
		/// Gets a value indicating whether the current form is active.
		/// </summary>
		public bool IsFormActive
		{
			get { return this.FormModel != null && this.FormModel.IsFormActive; }
		}
		#endregion

		#region Public Commands
		/// <summary>
		/// Gets the command to use to move to the previous page.
		/// </summary>
		public ICommand BackCommand
		{
			get { return _BackCommand; }
		}

		/// <summary>
		/// Gets the command to use to move to the next page.
		/// </summary>
		public ICommand NextCommand
		{
			get { return _NextCommand; }
		}

		/// <summary>
		/// Gets the command to use to finish the wizard.
		/// </summary>
		public ICommand FinishCommand
		{
			get { return _FinishCommand; }
		}

		/// <summary>
		/// Gets the command to use to cancel the wizard.
		/// </summary>
		public ICommand CancelCommand
		{
			get { return _CancelCommand; }
		}
		#endregion
	}

	/// <summary>
	/// Provides a base WizardPageViewModel type that implements a custom WizardForm type.
	/// </summary>
	/// <typeparam name="T"></typeparam>
	public abstract class WizardPageViewModel<T> : WizardPageViewModel
		where T : WizardFormViewModel
	{
		/// <summary>
		/// Initializes a new WizardPageViewModel instance.
		/// </summary>
		protected WizardPageViewModel()
			: base()
		{
		}

		/// <summary>
		/// Gets the custom WizardForm view model that contains this page view model.
		/// </summary>
		public new T FormModel
		{
			// Null if the containing form is not of type T.
			get { return base.FormModel as T; }
			internal set
			{
				// FormModel is set through the base property when pages are added, so this setter
				// and its notification are used only when it is assigned through T.
				if (base.FormModel != value)
				{
					base.FormModel = value;
					this.OnPropertyChanged(() => this.FormModel);
				}
			}
		}
	}
}
