/*
 * Handles the verify step of the new-contract wizard. Next is labelled "Post" and stays disabled
 * until IsVerified is set true. Back and Cancel remain available.
 */
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Wizards;
using NORDABEX.UMS.FWK.UI;

namespace NORDABEX.UMS.Client.Common.ViewModels.Contracts
{
	public class NewContractWizardVerifyPageViewModel : WizardPageViewModel
	{
		bool _IsVerified;
		/// <summary>
		/// The setter raises CanMoveNextChanged so the Post button re-evaluates GetCanMoveNextCore
		/// at once.
		/// </summary>
		public bool IsVerified
		{
			get { return _IsVerified; }
			set
			{
				_IsVerified = value;
				this.OnPropertyChanged(() => this.IsVerified);
				this.RaiseCanMoveNextChanged();
			}
		}

		public NewContractWizardVerifyPageViewModel()
		{
			this.Name = ResourceHolder.GetString("VerifyAndPost");
			this.Description = ResourceHolder.GetString("VerifyClickFinishToPostNewContract");
		}

		public NewContractWizardFormViewModel FormViewModel
		{
			get { return this.FormModel as NewContractWizardFormViewModel; }
		}

		protected override bool GetCanMoveNextCore()
		{
			return this.IsVerified;
		}

		protected override bool GetCanMoveBackCore()
		{
			return true;
		}

		protected override bool GetCanFinishCore()
		{
			return false;
		}

		protected override bool GetCanCancelCore()
		{
			return true;
		}

		protected override void OnActivated(MoveDirection direction)
		{
		}

		protected override void OnDeactivated(MoveDirection direction)
		{

		}

		protected override bool ValidateMoveNextCore()
		{
			return true;
		}

		protected override bool ValidateMoveBackCore()
		{
			return true;
		}

		/// <summary>
		/// A fixed English string, unlike Name and Description, which come from ResourceHolder.
		/// </summary>
		protected override string GetNextButtonText()
		{
			return "Post";
		}
	}
}
