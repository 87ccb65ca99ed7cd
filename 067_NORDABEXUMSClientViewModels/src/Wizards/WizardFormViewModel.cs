using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Linq.Expressions;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Threading;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;

namespace NORDABEX.UMS.Client.ViewModels.Wizards
{
	/// <summary>
	/// Represents a view model that interacts with a Wizard's form.
	/// </summary>
	public abstract class WizardFormViewModel : ViewModelBase
	{
		#region Fields
		/// <summary>
		/// CompanyID picks the default logo; changing it reloads the logo only while no custom logo
		/// has been set.
		/// </summary>
		private int _CompanyID;
		private string _FormText;
		private bool _HasCustomLogo;
		private Image _Logo;
		private bool _UseActivePageFormText;
		private DialogResult _DialogResult;
		/// <summary>
		/// Readonly so the CollectionChanged subscription made in the constructor always covers the
		/// one collection that pages are added to.
		/// </summary>
		private readonly ObservableCollection<WizardPageViewModel> _PageModels
			= new ObservableCollection<WizardPageViewModel>();
		/// <summary>
		/// Only the active page carries this form's event subscriptions; the ActivePageModel setter
		/// moves them from page to page.
		/// </summary>
		private WizardPageViewModel _ActivePageModel;
		#endregion

		#region Events
		/// <summary>
		/// Occurs when the ActivePageModel property has been changed.
		/// </summary>
		public event EventHandler ActivePageModelChanged;

		/// <summary>
		/// Occurs when the form request to close. 
		/// </summary>
		public event CancelEventHandler RequestFormClose;
		#endregion

		#region Constructors
		/// <summary>
		/// Initializes a new <see cref="WizardFormViewModel"/> instance.
		/// </summary>
		protected WizardFormViewModel()
			: base()
		{
			this.Owner = null;

			// Subscribed before any page can be added, so every added page gets FormModel set and
			// the first one is activated.
			_PageModels.CollectionChanged
				+= new NotifyCollectionChangedEventHandler(PageModels_CollectionChanged);
			
			// Runs while CompanyID is still zero, so the default logo is fetched for company zero
			// until CompanyID is set.
			ResetDefaultLogo();
		}
		#endregion

		#region Event-Trigger Methods
		private void ActivePageModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Name is the only page property that affects the form text, and only when
			// UseActivePageFormText is on.
			if (e.PropertyName == "Name")
			{
				if (!this.UseActivePageFormText)
					return;

				this.OnPropertyChanged(() => this.FormText);
			}
		}

		/// <summary>
		/// Page-raised move requests skip the CanMoveNext and ValidateMoveNext checks and go
		/// straight to the target page.
		/// </summary>
		private void ActivePageModel_RequestNextPage(object sender, EventArgs e)
		{
			_ActivatePage(this.GetNextPageModel(), MoveDirection.Next);
		}

		/// <summary>
		/// Command requests go through MoveNext, which checks CanMoveNext and then the page's
		/// ValidateMoveNext.
		/// </summary>
		private void ActivePageModel_RequestNextPageCommand(object sender, EventArgs e)
		{
			this.MoveNext();
		}

		private void ActivePageModel_RequestBackPage(object sender, EventArgs e)
		{
			_ActivatePage(this.GetBackPageModel(), MoveDirection.Back);
		}

		private void ActivePageModel_RequestBackPageCommand(object sender, EventArgs e)
		{
			this.MoveBack();
		}

		/// <summary>
		/// The page's Cancel value is passed on unchanged to RequestFormClose listeners.
		/// </summary>
		private void ActivePageModel_RequestCloseWizard(object sender, CancelEventArgs e)
		{
			this.OnRequestFormClose(e.Cancel);
		}

		private void PageModels_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			if (e.Action == NotifyCollectionChangedAction.Add)
			{
				foreach (WizardPageViewModel pageModel in e.NewItems)
					pageModel.FormModel = this;

				// Only the first page added activates itself; later additions leave the active
				// page as it is.
				if (_PageModels.Count == 1)
					this.ActivatePage(_PageModels[0], MoveDirection.Next);
			}
			else if (e.Action == NotifyCollectionChangedAction.Remove)
			{
				foreach (WizardPageViewModel pageModel in e.OldItems)
					pageModel.FormModel = null;

				// Removing a page other than the last one leaves the active page unchanged, even
				// if the removed page was the active one.
				if (_PageModels.Count == 0)
					this.ActivatePage(null, MoveDirection.Next);
			}
			else if (e.Action == NotifyCollectionChangedAction.Reset)
			{
				// Reset provides no OldItems, so FormModel is not cleared on the removed pages
				// here; only the active page is dropped.
				this.ActivatePage(null, MoveDirection.Next);
			}
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// Moves to the next sibling WizardPage if one exists.
		/// </summary>
		public void MoveNext()
		{
			// A null active page or a page reporting CanMoveNext false makes this a no-op.
			if (!this.CanMoveNext())
				return;

			var nextPage = this.GetNextPageModel();

			// nextPage may be null on the last page; the current page then stays active.
			if (nextPage == null)
				return;

			this.ActivatePage(nextPage, MoveDirection.Next);
		}

		private bool CanMoveNext()
		{
			return (this.ActivePageModel != null && this.ActivePageModel.CanMoveNext);
		}

		/// <summary>
		/// Moves to the previous sibling WizardPage if one exists.
		/// </summary>
		public void MoveBack()
		{
			if (!this.CanMoveBack())
				return;

			// backPage may be null on the first page, which leaves the current page active.
			var backPage = this.GetBackPageModel();

			if (backPage == null)
				return;

			this.ActivatePage(backPage, MoveDirection.Back);
		}

		private bool CanMoveBack()
		{
			return (this.ActivePageModel != null && this.ActivePageModel.CanMoveBack);
		}

		/// <summary>
		/// Attempts to move to the specified WizardPage. This ignores the MoveNext & MoveBack methods.
		/// </summary>
		/// <param name="WizardPage"></param>
		public void MoveNext(WizardPageViewModel WizardPage)
		{
			this.MoveToPage(WizardPage, MoveDirection.Next);
		}

		/// <summary>
		/// Attempts to move to the specified WizardPage. This ignores the MoveNext & MoveBack methods.
		/// </summary>
		/// <param name="WizardPage"></param>
		public void MoveBack(WizardPageViewModel WizardPage)
		{
			this.MoveToPage(WizardPage, MoveDirection.Back);
		}

		/// <summary>
		/// Bypasses the CanMove and Validate checks; it only makes sure the page belongs to this
		/// wizard.
		/// </summary>
		private void MoveToPage(WizardPageViewModel WizardPage, MoveDirection MoveDirection)
		{
			if (WizardPage == null)
				throw new ArgumentNullException("WizardPage");

			if (!this.PageModels.Contains(WizardPage))
				throw new ArgumentException(String.Format("{0} is not contained in the PageModels collection.", WizardPage.Name), "WizardPage");

			this._ActivatePage(WizardPage, MoveDirection);
		}

		/// <summary>
		/// Gets a value indicating whether the current WizardPageViewModel successfully validates finishing the Wizard.
		/// </summary>
		/// <returns></returns>
		public bool GetValidateFinish()
		{
			WizardPageViewModel activeViewModel = this.ActivePageModel;
			// With no active page there is nothing to validate, so finishing is allowed.
			if (activeViewModel == null)
				return true;

			return activeViewModel.ValidateFinish();
		}

		/// <summary>
		/// Tell the active view model that the form is closing.
		/// </summary>
		public void Close()
		{
			// Close does not clear ActivePageModel; the page stays active and keeps its bindings.
			if (this.ActivePageModel != null)
			{
				this.ActivePageModel.Deactivate(MoveDirection.Close);
			}
		}

		/// <summary>
		/// Resets the default logo and clears the HasCustomLogo flag.
		/// </summary>
		public void ResetDefaultLogo()
		{
			_Logo = this.GetDefaultLogo();
			_HasCustomLogo = false;
			this.OnPropertyChanged(() => this.Logo);
			this.OnPropertyChanged(() => this.HasCustomLogo);
		}

		/// <summary>
		/// Activates the first page of the specified WizardPageViewModel type.
		/// </summary>
		/// <param name="pageViewModelType"></param>
		public void MoveToPage(Type pageViewModelType)
		{
			// Uses an exact type match, so subclasses of the given type are not found; if nothing
			// matches, null is activated and the current page is deactivated.
			var pageModel = this.PageModels.Where(o => o.GetType() == pageViewModelType).FirstOrDefault();
			this.ActivatePage(pageModel, MoveDirection.Next);
		}
		#endregion

		#region Private Methods
		private void ActivatePage(WizardPageViewModel PageModel, MoveDirection Direction)
		{
			bool activatePage = true;
			// Validation runs only for Next and Back; other directions and an empty wizard
			// activate without a check.
			if (this.ActivePageModel != null)
			{
				if (Direction == MoveDirection.Next)
					activatePage = this.ActivePageModel.ValidateMoveNext();
				else if (Direction == MoveDirection.Back)
					activatePage = this.ActivePageModel.ValidateMoveBack();
			}

			if (activatePage)
				this._ActivatePage(PageModel, Direction);
		}

		private void _ActivatePage(WizardPageViewModel PageModel, MoveDirection Direction)
		{
			try
			{
				// Deactivate runs before the swap, so OnDeactivated still sees itself as the
				// active page and bound to this form.
				this._DeactivateActivePage(Direction);

				// PreviousViewModel records the page that was active before a forward move; it is
				// read before ActivePageModel changes.
				if ((PageModel != null && Direction == MoveDirection.Next))
					PageModel.PreviousViewModel = this.ActivePageModel;

				// The setter moves the event bindings and raises change notifications before
				// OnActivated runs.
				this.ActivePageModel = PageModel;

				if (PageModel != null)
				{
					PageModel.IsVisible = true;
					PageModel.Activate(Direction);
				}
			}
			catch (Exception exc)
			{
				MessageBox.Show(exc.Message, this.FormText, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				Publisher.Publish(exc);
			}
		}

		private void _DeactivateActivePage(MoveDirection Direction)
		{
			if (this.ActivePageModel != null)
			{
				this.ActivePageModel.Deactivate(Direction);
				this.ActivePageModel.IsVisible = false;
			}
		}

		private void OnRequestFormClose(bool Cancel)
		{
			Events.RaiseCancelEvent(this, this.RequestFormClose, Cancel);
		}

		private WizardPageViewModel GetNextPageModel()
		{
			WizardPageViewModel nextPageModel = null;
			if (this.ActivePageModel != null)
			{
				// An explicit next type from the page takes precedence over the collection order.
				Type nextModelType = this.ActivePageModel.NextPageModelType;

				if (nextModelType != null)
				{
					nextPageModel = this.GetPageModel(nextModelType);
				}
				else
				{
					int currentIndex = this.ActivePageModelIndex;
					// Example: with 3 pages and index 2, no next page exists and null is returned.
					if (currentIndex > -1 && currentIndex < this.PageModels.Count - 1)
						nextPageModel = this.PageModels[currentIndex + 1];
				}
			}
			return nextPageModel;
		}

		private WizardPageViewModel GetBackPageModel()
		{
			WizardPageViewModel backPageModel = null;
			if (this.ActivePageModel != null)
			{
				Type backModelType = this.ActivePageModel.BackPageModelType;

				if (backModelType != null)
				{
					// GetPageModel returns null if no page has exactly this type.
					backPageModel = this.GetPageModel(backModelType);
				}
				else
				{
					int currentIndex = this.ActivePageModelIndex;
					// Index 0 or -1 has no previous page.
					if (currentIndex > 0)
						backPageModel = this.PageModels[currentIndex - 1];
				}
			}
			return backPageModel;
		}

		private WizardPageViewModel GetPageModel(Type PageModelType)
		{
			return this.PageModels.Where(model => model.GetType() == PageModelType).FirstOrDefault();
		}

		private Image GetDefaultLogo()
		{
			// WizardUtils falls back to a built-in logo, so this is never null unless that
			// resource is null.
			return WizardUtils.GetDefaultLogoImage(this.CompanyID);
		}
		#endregion

		#region Protected Methods
		/// <summary>
		/// Performs setting bindings on the specified WizardPageViewModel.
		/// </summary>
		/// <param name="PageViewModel"></param>
		protected virtual void SetPageModelBindings(WizardPageViewModel PageViewModel)
		{
			if (PageViewModel == null)
				throw new ArgumentNullException("PageViewModel");

			// These handlers must mirror ClearPageModelBindings exactly, or a page keeps driving
			// this form after it is deactivated.
			PageViewModel.RequestNextPage +=
				new EventHandler(ActivePageModel_RequestNextPage);
			PageViewModel.RequestBackPage +=
				new EventHandler(ActivePageModel_RequestBackPage);

			PageViewModel.RequestNextPageCommand +=
				new EventHandler(ActivePageModel_RequestNextPageCommand);
			PageViewModel.RequestBackPageCommand +=
				new EventHandler(ActivePageModel_RequestBackPageCommand);

			PageViewModel.RequestCloseWizard +=
				new CancelEventHandler(ActivePageModel_RequestCloseWizard);

			PageViewModel.PropertyChanged +=
				new PropertyChangedEventHandler(ActivePageModel_PropertyChanged);
		}

		/// <summary>
		/// Performs clearing bindings on the specified WizardPageViewModel.
		/// </summary>
		/// <param name="PageViewModel"></param>
		protected virtual void ClearPageModelBindings(WizardPageViewModel PageViewModel)
		{
			if (PageViewModel == null)
				throw new ArgumentNullException("PageViewModel");

			// Removing a new delegate works because delegates to the same instance method compare
			// equal.
			PageViewModel.PropertyChanged -=
				new PropertyChangedEventHandler(ActivePageModel_PropertyChanged);

			PageViewModel.RequestNextPage -=
				new EventHandler(ActivePageModel_RequestNextPage);
			PageViewModel.RequestBackPage -=
				new EventHandler(ActivePageModel_RequestBackPage);

			PageViewModel.RequestNextPageCommand -=
				new EventHandler(ActivePageModel_RequestNextPageCommand);
			PageViewModel.RequestBackPageCommand -=
				new EventHandler(ActivePageModel_RequestBackPageCommand);

			PageViewModel.RequestCloseWizard -=
				new CancelEventHandler(ActivePageModel_RequestCloseWizard);
		}

		/// <summary>
		/// Raises the ActivePageModelChanged event.
		/// </summary>
		protected virtual void OnActivePageModelChanged()
		{
			Events.RaiseEvent(this, this.ActivePageModelChanged);
		}
		#endregion

		#region Public Properties
		/// <summary>
		/// Gets an observable collection containing each WizardPageViewModel within the WizardFormViewModel.
		/// </summary>
		public ObservableCollection<WizardPageViewModel> PageModels
		{
			get { return _PageModels; }
		}

		/// <summary>
		/// Gets or sets the CompanyID.
		/// </summary>
		public int CompanyID
		{
			get
			{
				return _CompanyID;
			}
			set
			{
				if (_CompanyID != value)
				{
					_CompanyID = value;

					if (!this.HasCustomLogo)
						this.ResetDefaultLogo();
				}
			}
		}
		/// <summary>
		/// Gets or sets the UserID.
		/// </summary>
		public int UserID { get; set; }

		/// <summary>
		/// Gets the currently active WizardPageViewModel.
		/// </summary>
		public WizardPageViewModel ActivePageModel
		{
			get { return _ActivePageModel; }
			private set
			{
				// Bindings are cleared before the field changes, so the old page can no longer
				// raise requests into this form.
				if (_ActivePageModel != null)
					this.ClearPageModelBindings(_ActivePageModel);

				_ActivePageModel = value;

				if (_ActivePageModel != null)
					this.SetPageModelBindings(_ActivePageModel);

				this.OnPropertyChanged(() => this.ActivePageModel);
				this.OnPropertyChanged(() => this.ActivePageModelIndex);
				this.OnPropertyChanged(() => this.IsFirstPageActive);
				this.OnPropertyChanged(() => this.IsLastPageActive);

				// FormText may follow the active page's Name, so it is refreshed on every page
				// change.
				this.OnPropertyChanged(() => this.FormText);

				this.OnActivePageModelChanged();
			}
		}

		/// <summary>
		/// Gets the index of the ActivePageModel.
		/// </summary>
		public int ActivePageModelIndex
		{
			get
			{
				if (this.ActivePageModel != null)
					return this.PageModels.IndexOf(this.ActivePageModel);

				return -1;
			}
		}

		/// <summary>
		/// Gets a value indicating whether the wizard is active on the first page.
		/// </summary>
		public bool IsFirstPageActive
		{
			get
			{
				int currentIndex = this.ActivePageModelIndex;
				// Equivalent to currentIndex == 0; it is false when there is no active page.
				return (currentIndex > -1 && currentIndex == 0);
			}
		}

		/// <summary>
		/// Gets a value indicating whether the wizard is active on the last page.
		/// </summary>
		public bool IsLastPageActive
		{
			get
			{
				int currentIndex = this.ActivePageModelIndex;
				// False when no page is active, including when the collection is empty.
				return (currentIndex > -1 && currentIndex == this.PageModels.Count - 1);
			}
		}

		/// <summary>
		/// Gets or sets the current form's text.
		/// </summary>
		public string FormText
		{
			get
			{
				if (!this.UseActivePageFormText)
					return _FormText;

				var activePage = this.ActivePageModel;
				// Falls back to the fixed text when there is no page or the page has an empty
				// name.
				if (activePage == null || String.IsNullOrEmpty(activePage.Name))
					return _FormText;

				return activePage.Name;
			}
			set
			{
				// Only the fixed text is stored, so this raises nothing while a page name is shown
				// in its place.
				if (_FormText != value)
				{
					_FormText = value;
					this.OnPropertyChanged(() => this.FormText);
				}
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether to use the active wizard page name property for the form text.
		/// </summary>
		public bool UseActivePageFormText
		{
			get
			{
				return _UseActivePageFormText;
			}
			set
			{
				if (_UseActivePageFormText == value)
					return;

				_UseActivePageFormText = value;
				this.OnPropertyChanged(() => this.UseActivePageFormText);
				this.OnPropertyChanged(() => this.FormText);
			}
		}

		/// <summary>
		/// Gets or sets the logo to use for the Wizard form.
		/// </summary>
		public Image Logo
		{
			get
			{
				return _Logo;
			}
			set
			{
				// Setting any different image, including null, marks the logo as custom until
				// ResetDefaultLogo runs.
				if (value != _Logo) // Reference Comparison
				{
					_Logo = value;
					_HasCustomLogo = true;
					this.OnPropertyChanged(() => this.Logo);
					this.OnPropertyChanged(() => this.HasCustomLogo);
				}
			}
		}

		/// <summary>
		/// Gets a value indicating whether a custom logo has been set.
		/// </summary>
		public bool HasCustomLogo
		{
			get
			{
				return _HasCustomLogo;
			}
		}

		/// <summary>
		/// Gets or sets the DialogResult to use for the wizard form.
		/// </summary>
		public DialogResult DialogResult
		{
			get { return _DialogResult; }
			set
			{
				if (_DialogResult == value)
					return;

				_DialogResult = value;

				this.OnPropertyChanged(() => this.DialogResult);
			}
		}

		/// <summary>
		/// Gets or sets the window to use as the dialog's owner.
		/// </summary>
		public IWin32Window Owner { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether the form is currently active.
		/// </summary>
		public bool IsFormActive { get; set; }
		#endregion
	}
}
