using NORDABEX.UMS.Common.OwnersToLocationContactsCommon;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.Client;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Wizards;
using NORDABEX.UMS.Shared.Models;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.OwnersToLocationContacts.ViewModels
{
	/// <summary>
	/// Class OwnersToLocationContactsReviewOwnersPageViewModel.
	/// Implements the <see cref="NORDABEX.UMS.Client.ViewModels.Wizards.WizardPageViewModel" />
	/// </summary>
	/// <seealso cref="NORDABEX.UMS.Client.ViewModels.Wizards.WizardPageViewModel" />
	public class OwnersToLocationContactsReviewOwnersPageViewModel : WizardPageViewModel
    {
        #region Private Variables
        /// <summary>
        /// The is loading
        /// </summary>
        private bool _isLoading;

		/// <summary>
		/// The owners to copy
		/// </summary>
		private ObservableCollection<LocationOwner> _ownersToCopy;
        /// <summary>
        /// The worker
        /// </summary>
        private BackgroundWorker _worker;

		#endregion

        #region Properties
        /// <summary>
        /// Gets or sets a value indicating whether this instance is loading.
        /// </summary>
        /// <value><c>true</c> if this instance is loading; otherwise, <c>false</c>.</value>
        public bool IsLoading
		{
			get { return _isLoading; }
			set
			{
				// Setting the same value raises nothing. A change re-queries Next and Back, which
				// stay disabled while loading.
				if (_isLoading == value)
					return;
				_isLoading = value;
				OnPropertyChanged("IsLoading");
				RaiseCanMoveNextChanged();
				RaiseCanMoveBackChanged();
			}
		}

		/// <summary>
		/// Gets or sets the owners to copy.
		/// </summary>
		/// <value>The owners to copy.</value>
		public ObservableCollection<LocationOwner> OwnersToCopy
		{
			get { return _ownersToCopy; }
			set
			{
				if (_ownersToCopy == value)
					return;
				_ownersToCopy = value;
				OnPropertyChanged("OwnersToCopy");
			}
		}

        #endregion


        /// <summary>
        /// Initializes a new instance of the <see cref="OwnersToLocationContactsReviewOwnersPageViewModel"/> class.
        /// </summary>
        public OwnersToLocationContactsReviewOwnersPageViewModel()
        {
            Name = OwnersToLocationContactsConstants.Title;
            Description = OwnersToLocationContactsConstants.ReviewOwnersDescription;
            _worker = new BackgroundWorker();
            _worker.DoWork += DoWork;
            _worker.RunWorkerCompleted += RunWorkerCompleted;
        }
        #region WizardPageViewModel Overriden Methods

        /// <summary>
        /// Gets the can move next core.
        /// </summary>
        /// <returns><c>true</c> if this instance can move next; otherwise, <c>false</c>.</returns>
        protected override bool GetCanMoveNextCore()
        {
            return !IsLoading;
        }

        /// <summary>
        /// Gets the can move back core.
        /// </summary>
        /// <returns><c>true</c> if this instance can move back; otherwise, <c>false</c>.</returns>
        protected override bool GetCanMoveBackCore()
        {
            return !IsLoading;
        }

        /// <summary>
        /// Gets the can finish core.
        /// </summary>
        /// <returns><c>true</c> if this instance can finish; otherwise, <c>false</c>.</returns>
        protected override bool GetCanFinishCore()
        {
            return false;
        }

        /// <summary>
        /// Gets the can cancel core.
        /// </summary>
        /// <returns><c>true</c> if this instance can cancel; otherwise, <c>false</c>.</returns>
        protected override bool GetCanCancelCore()
        {
            return true;
        }

        /// <summary>
        /// Called when [activated].
        /// </summary>
        /// <param name="Direction">The direction.</param>
        protected override void OnActivated(MoveDirection Direction)
        {
            // The load runs on every activation, in either direction. Activating again while the
            // worker is still busy makes RunWorkerAsync throw.
            IsLoading = true;
            _worker.RunWorkerAsync();
        }

        /// <summary>
        /// Called when [deactivated].
        /// </summary>
        /// <param name="Direction">The direction.</param>
        protected override void OnDeactivated(MoveDirection Direction)
        {
            
        }

        /// <summary>
        /// Validates the move next core.
        /// </summary>
        /// <returns><c>true</c> if this instance validate move next core; otherwise, <c>false</c>.</returns>
        protected override bool ValidateMoveNextCore()
        {
            // An empty or missing owner list blocks moving on, so the server is never asked to
            // copy zero owners.
            if (_ownersToCopy == null || !_ownersToCopy.Any())
            {
                ViewModelExtensions.ShowMessageBox(this, Owner, OwnersToLocationContactsConstants.NoOwnersFound,
                    Name, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // The format receives the owner count, e.g. 25, so the user confirms the exact number
            // of contacts to create.
            string message = string.Format(OwnersToLocationContactsConstants.CreateXContactConfirm, _ownersToCopy.Count);
            var result = ViewModelExtensions.ShowMessageBox(this, Owner, message, Name, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
            return result == DialogResult.Yes;
        }

        /// <summary>
        /// Validates the move back core.
        /// </summary>
        /// <returns><c>true</c> if this instance validate move back core; otherwise, <c>false</c>.</returns>
        protected override bool ValidateMoveBackCore()
        {
            return true;
        }

        /// <summary>
        /// Called when [dispose].
        /// </summary>
        protected override void OnDispose()
        {
            if (_worker != null)
            {
                // The handlers added in the constructor are removed so the worker no longer refers
                // to this view model.
                _worker.DoWork -= DoWork;
                _worker.RunWorkerCompleted -= RunWorkerCompleted;
            }
            base.OnDispose();
        }

        /// <summary>
        /// Does the work.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The e.</param>
        private void DoWork(object sender, DoWorkEventArgs e)
        {
            // This runs on the worker thread, so it only loads the data; bound properties are set
            // in RunWorkerCompleted on the UI thread.
            e.Result = RemoteObjects.Invoke<IOwnerstoLocationContacts, ModelCollection<LocationOwner>>(olc => olc.GetLocationOwners());
        }

        /// <summary>
        /// Called when the work completes.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The e.</param>
        private void RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (e.Error == null)
                {
                    OwnersToCopy = (ModelCollection<LocationOwner>)e.Result;
                }
                else
                {
                    e.Error.Publish();
                    ViewModelExtensions.ShowMessageBox(this, Owner, NORDABEX.UMS.Client.Utils.Globalization.GetFailedToLoadMessage(OwnersToLocationContactsConstants.Title, true),
                        Name, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // After a failure the list is empty, not null, and ValidateMoveNextCore then
                    // reports that no owners were found.
                    OwnersToCopy = new ObservableCollection<LocationOwner>();
                }
            }
            finally { IsLoading = false; }
        }
        #endregion 

    }
}
