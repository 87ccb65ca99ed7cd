using System.Linq.Expressions;
using System.Text;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;

namespace NORDABEX.UMS.Client.ViewModels.Wizards.RefundProcess
{
	/// <summary>
	/// Represents a form view model that encapsulates the wizard's logic and contains the page view models.
	/// </summary>
	public class RefundProcessWizardFormViewModel : WizardFormViewModel
	{
		/// <summary>
		/// Set by the launch checkbox on the wizard form; only stored here.
		/// </summary>
		private bool _IsLaunchModuleChecked;

		/// <summary>
		/// Initializes a new instance of the RefundProcessWizardFormViewModel class.
		/// </summary>
		public RefundProcessWizardFormViewModel()
			: base()
		{
			// Set in the constructor after the base one has run; pages may override this text only
			// when UseActivePageFormText is on.
			this.FormText = ResourceHolder.GetString("RefundProcess_Title");
		}

		
		/// <summary>
		///  Gets or sets a value indicating whether the RefundProcess Module Launch Checkbox is Checked.
		/// </summary>
		public bool IsLaunchModuleChecked
		{
			get { return _IsLaunchModuleChecked; }
			set
			{
				if (_IsLaunchModuleChecked != value)
				{
					_IsLaunchModuleChecked = value;
					this.OnPropertyChanged(() => this.IsLaunchModuleChecked);
				}
			}
		}
	}
}
