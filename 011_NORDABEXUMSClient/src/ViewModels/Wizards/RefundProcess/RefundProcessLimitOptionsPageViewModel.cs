using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Windows.Forms;
using NORDABEX.UMS.FWK.UI;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.Client.ViewModels.Common;

namespace NORDABEX.UMS.Client.ViewModels.Wizards.RefundProcess
{
    /// <summary>
    /// The View Model for the first step of the refund process wizard.
    /// </summary>
    public class RefundProcessLimitOptionsPageViewModel : WizardPageViewModel
    {
        #region Private Variables

        private readonly BaseLimitOptionsViewModel _BaseLimitOptionsViewModel;

        #endregion

        #region Public Properties

        public BaseLimitOptionsViewModel BaseLimitOptionsViewModel
        {
            get { return _BaseLimitOptionsViewModel; }
        }

        /// <summary>
        /// Gets or sets the Windows Forms Window that owns this wizard.
        /// </summary>
        public override IWin32Window Owner
        {
            get
            {
                return base.Owner;
            }
            // Passes the owner on to the limit options model, so message boxes and dialogs it
            // opens get the same parent window.
            set
            {
                base.Owner = value;
                BaseLimitOptionsViewModel.Owner = value;
            }        
        }

        public override ISynchronizeInvoke SyncObject
        {
            get
            {
                return base.SyncObject;
            }

            // Passes the sync object on as well, so the child model marshals its work onto the
            // same UI thread.
            set
            {
                base.SyncObject = value;
                BaseLimitOptionsViewModel.SyncObject = value;
            }
        }
        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="RefundProcessLimitOptionsPageViewModel"/> class.
        /// </summary>
        public RefundProcessLimitOptionsPageViewModel()
        {
            Name = ResourceHolder.GetString("RefundProcess_Page_Title");
            Description = ResourceHolder.GetString("RefundProcess_LimitOptions_Description");

            _BaseLimitOptionsViewModel = BaseLimitOptionsViewModel.Create();
            // Any change in the limit options makes the wizard ask again whether Next is allowed.
            _BaseLimitOptionsViewModel.PropertyChanged += _BaseLimitOptionsViewModel_PropertyChanged;

        }
#endregion

        #region Event Methods

        private void _BaseLimitOptionsViewModel_PropertyChanged(Object sender, PropertyChangedEventArgs e)
        {
            this.RaiseCanMoveNextChanged();
        }

        #endregion
        
        #region Wizard Related Overrides

        /// <summary>
        /// Determines whether the Next button should be enabled or not.
        /// </summary>
        /// <returns>Boolean value indicating whether the Next button should be enabled or not.</returns>
        protected override Boolean GetCanMoveNextCore()
        {
            // Next always stays enabled. Checking the limit options is left to
            // ValidateMoveNextCore, at the moment Next is clicked.
            return true;
        }

        /// <summary>
        /// Determines whether the Back button should be enabled or not.
        /// </summary>
        /// <returns>Boolean value indicating whether the Back button should be enabled or not.</returns>
        protected override Boolean GetCanMoveBackCore()
        {
            // This is the first page, so there is no page to go back to.
            return false;
        }

        /// <summary>
        /// Determines whether the Finish button should be enabled or not.
        /// </summary>
        /// <returns>Boolean value indicating whether the Finish button should be enabled or not.</returns>
        protected override Boolean GetCanFinishCore()
        {
            return false;
        }

        /// <summary>
        /// Determines whether the Cancel button should be enabled or not.
        /// </summary>
        /// <returns>Boolean value indicating whether the Cancel button should be enabled or not.</returns>
        protected override Boolean GetCanCancelCore()
        {
            return true;
        }


        /// <summary>
        /// Handles the notification of the page being activated.
        /// </summary>
        /// <param name="Direction"></param>
        protected override void OnActivated(MoveDirection Direction)
        {
            // Intentionally does nothing
            switch (Direction)
            {
                case MoveDirection.Back:
                    break;
                case MoveDirection.Forward:
                    break;
                case MoveDirection.None:
                    break;
            }
        }

        /// <summary>
        /// Handles the notification of the page being deactivated.
        /// </summary>
        /// <param name="Direction"></param>
        protected override void OnDeactivated(MoveDirection Direction)
        {
            switch (Direction)
            {
                // The chosen limit options are saved only when moving forward. Going back, or
                // leaving without a direction, discards them.
                case MoveDirection.Forward:
                    BaseLimitOptionsViewModel.SaveGlobalLimitOptions();
                    break;
                case MoveDirection.Back:
                    break;
                case MoveDirection.None:
                    // Turns validation off when leaving without a direction, so errors do not
                    // still show if the page is opened again.
                    if (BaseLimitOptionsViewModel.IsValidating)
                    {
                        BaseLimitOptionsViewModel.IsValidating = false;
                    }
                    break;
                default:
                    break;
            }
        }


        /// <summary>
        /// Validates the Next button being clicked.
        /// </summary>
        /// <returns>Boolean flag indicating Next button validation completed.</returns>
        protected override Boolean ValidateMoveNextCore()
        {
            Boolean IsValidPage;
            // Turns validation on the first time Next is clicked, so errors show only after the
            // user has tried to move on.
            if (BaseLimitOptionsViewModel.IsValidating == false)
            {
                BaseLimitOptionsViewModel.IsValidating = true;
            }

            IsValidPage = BaseLimitOptionsViewModel.IsValid;

            if (IsValidPage == false)
            { 
                return false;
            }

            //Show message for prorate personal property selection
            if (BaseLimitOptionsViewModel.SelectedLimitOption == LimitOptions.ProrateLimit_PersonalProperty)
            {
                String message = ResourceHolder.GetMessage(ClientExceptionName.NORDABEX_ELEC_1178);
                if (MessageBox.Show(Owner, message, Name, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                {
                    return false;
                }            
            }            
            return true;
        }

        /// <summary>
        /// Validates the Back button being clicked.
        /// </summary>
        /// <returns>Boolean flag indicating Back button validation completed.</returns>
        protected override Boolean ValidateMoveBackCore()
        {
            return false;
        }

        /// <summary>
        /// Gets the type of the page model for the next page.
        /// </summary>
        /// <returns>The type of the <see cref="WizardPageViewModel"/> for the next page.</returns>
        protected override Type GetNextPageModelCore()
        {
            return typeof(RefundProcessRefundOptionsPageViewModel);
        }
        #endregion
    }
}
