/*
 * A wizard page where the user chooses limit options through a child BaseLimitOptionsViewModel,
 * which this page creates, listens to, and passes its owner window and sync object. Moving Next
 * switches the child's validation on, refuses while the child is invalid, and asks the user to
 * confirm when the process-all option is chosen. Leaving by Next saves the choice as global limit
 * options. The next page is DataExtractOptionsPageViewModel, and moving back from here is not
 * offered.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.Client.ViewModels.Wizards;
using NORDABEX.UMS.Common.DataExtractModule;
using NORDABEX.UMS.FWK.UI;

namespace NORDABEX.UMS.Client.DataExtractModule.ViewModels
{
	public class DataExtractLimitOptionsPageViewModel : WizardPageViewModel
	{
		#region Member Variables

        private readonly BaseLimitOptionsViewModel _BaseLimitOptionsViewModel = null;

        public BaseLimitOptionsViewModel BaseLimitOptionsViewModel { get {  return _BaseLimitOptionsViewModel; } }

        #endregion Member Variables

        #region Construstors

        public DataExtractLimitOptionsPageViewModel()
            : base()
        {
            
			this.Name = ResourceHolder.GetString(DataExtractConstants.Title);
            this.Description = ResourceHolder.GetString(DataExtractConstants.LimitOptionsDesc);

            this._BaseLimitOptionsViewModel = BaseLimitOptionsViewModel.Create();
            // Any property change on the child re-raises the page's can-move-next notification so
            // the wizard re-queries whether Next is allowed.
            this._BaseLimitOptionsViewModel.PropertyChanged += (s, e) =>
            {
                RaiseCanMoveNextChanged();
            };
        }
        #endregion Construstors 
		#region WizardPage Members

        /// <summary>
        /// Called when activated
        /// </summary>
        protected override void OnActivated(MoveDirection Direction)
        {
			switch (Direction)
			{
			    case MoveDirection.Next:
			        break;
			    case MoveDirection.Back:
			        break;
			    case MoveDirection.Cancel:
			        break;
			}
        }
        
        /// <summary>
        /// Called when deactivated
        /// </summary>
        protected override void OnDeactivated(MoveDirection Direction)
        {
			switch (Direction)
			{
			    case MoveDirection.Next:
                    // Saving happens only on Next; Back and Cancel leave the global limit options
                    // untouched.
                    this.BaseLimitOptionsViewModel.SaveGlobalLimitOptions();
			        break;
			    case MoveDirection.Back:
			        break;
			    case MoveDirection.Cancel:
			        // Cancel switches the child's validation back off, undoing what
			        // ValidateMoveNextCore turned on.
			        if (this.BaseLimitOptionsViewModel.IsValidating)
			        {
			            this.BaseLimitOptionsViewModel.IsValidating = false;
			        }
			        break;
			}
        }
        
        protected override bool ValidateMoveNextCore()
        {
            // Validation is switched on before IsValid is read and is left on after a failed
            // check, so it stays active until Cancel turns it off.
            if (!this.BaseLimitOptionsViewModel.IsValidating)
            {
                this.BaseLimitOptionsViewModel.IsValidating = true;
            }
            if (!this.BaseLimitOptionsViewModel.IsValid)
            {
                return false;
            }
            if (this.BaseLimitOptionsViewModel.SelectedLimitOption == ControlEnumerations.LimitOptions.ProcessAll)
            {
                string warningMsg = ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.CLIENT_PROCESS_ALL_WARNING_MSG);
                // Only an explicit Yes continues; No or closing the dialog keeps the user on this
                // page. The box is parented to Owner, which the setter below also passes to the
                // child.
                if (MessageBox.Show(this.Owner, warningMsg, Name, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != System.Windows.Forms.DialogResult.Yes)
                {
                    return false;
                }
            }

            return true;
        }
        
        protected override bool ValidateMoveBackCore()
        {
			return true;
        }
        
        protected override bool GetCanMoveNextCore()
        {
			return true;
        }
        
        protected override bool GetCanMoveBackCore()
        {
			// Back is never offered from this page.
			return false;
        }
        
        protected override bool GetCanFinishCore()
        {
			return false;
        }
        
        protected override bool GetCanCancelCore()
        {
			return true;
        }
        
        protected override Type GetNextPageModelCore()
        {
            return typeof(DataExtractOptionsPageViewModel);
        }

		#endregion WizardPage Members

        /// <summary>
        /// The Owner and SyncObject setters forward each new value to the child, keeping its window
        /// and synchronization object equal to the page's; the child must already exist, and the
        /// constructor creates it.
        /// </summary>
        public override IWin32Window Owner
        {
            get
            {
                return base.Owner;
            }
            set
            {
                base.Owner = value;
                BaseLimitOptionsViewModel.Owner = value;
            }
        }

        public override System.ComponentModel.ISynchronizeInvoke SyncObject
        {
            get
            {
                return base.SyncObject;
            }
            set
            {
                base.SyncObject = value;
                BaseLimitOptionsViewModel.SyncObject = value;
            }
        }
    }
}
