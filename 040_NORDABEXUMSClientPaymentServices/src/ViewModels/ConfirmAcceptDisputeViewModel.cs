using System.Diagnostics.CodeAnalysis;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.PaymentServicesDashboard.Properties;

namespace NORDABEX.UMS.Client.PaymentServicesDashboard.ViewModels
{
    /// <summary>
    /// Defines the ConfirmAcceptDisputeViewModel
    /// </summary>
    [ExcludeFromCodeCoverage]
    internal class ConfirmAcceptDisputeViewModel : ViewModelBase
    {
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="ConfirmAcceptDisputeViewModel" /> class.
        /// </summary>
        /// <param name="disputeId">The dispute id to update</param>
        public ConfirmAcceptDisputeViewModel(string disputeId)
        {
            this._disputeId = disputeId;
            // Both commands can always execute. They only record the user's answer in IsConfirmed,
            // and the caller reads it afterwards.
            this._yesCommand = new DelegateCommand(() => { this.IsConfirmed = true; },
                () => { return true; }); 
            this._noCommand = new DelegateCommand(() => { this.IsConfirmed = false;  },
                () => { return true; });
            // Reversing the payment is the default choice offered to the user.
            this.ReversePaymentInUB = true;
            // Change tracking is reset after the default is set, so the initial value is not
            // counted as a user edit.
            this.ResetHasChanges();
        }

        /// <summary>
        /// Gets the title
        /// </summary>
        public string Title { get { return Resources.Dispute + " " + this._disputeId; } }

        /// <summary>
        /// Gets or sets the flag for Revert/Don't revert the payment in UMS
        /// </summary>
        public bool ReversePaymentInUB
        {
            get
            {
                return this._reversePaymentInUB;
            }
            set
            {
                // Notification is raised only on an actual change, so re-binding the same value
                // does not mark the model as changed.
                if (this._reversePaymentInUB != value)
                {
                    this._reversePaymentInUB = value;
                    this.OnPropertyChanged("ReversePaymentInUB");
                }
            }
        }

        /// <summary>
        /// Gets or sets the flag if the user confirmed the action
        /// </summary>
        public bool IsConfirmed
        {
            get
            {
                return this._isConfirmed;
            }
            set
            {
                // Unlike ReversePaymentInUB, this raises a notification on every set, even when
                // the value is unchanged, so pressing Yes or No always notifies listeners.
                this._isConfirmed = value;
                this.OnPropertyChanged("IsConfirmed");
            }
        }

        private readonly DelegateCommand _yesCommand;

        /// <summary>
        /// Gets the YesCommand.
        /// </summary>
        public DelegateCommand YesCommand
        {
            get
            {
                return this._yesCommand;
            }
        }

        private readonly DelegateCommand _noCommand;

        /// <summary>
        /// Gets the NoCommand.
        /// </summary>
        public DelegateCommand NoCommand
        {
            get
            {
                return this._noCommand;
            }
        }

        #endregion

        #region Data members

        private readonly string _disputeId;
        private bool _reversePaymentInUB;
        private bool _isConfirmed = false;

        #endregion
    }
}
