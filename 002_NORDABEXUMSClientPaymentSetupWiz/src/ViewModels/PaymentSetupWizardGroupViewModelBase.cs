using System;
using NORDABEX.UMS.Client.ViewModels.Wizards;
using NORDABEX.UMS.FWK.UI;

namespace NORDABEX.UMS.Client.PaymentSetupWizard.ViewModels
{
    /// <summary>
    /// base class for all PaymentSetupWizard group view models.
    /// </summary>
    /// <typeparam name="TPageType">specific type of pages contained in this group.</typeparam>
    public abstract class PaymentSetupWizardGroupViewModelBase<TPageType> :
        GuidedWizardGroupViewModel<TPageType>
        where TPageType : struct, IConvertible, IComparable, IFormattable
    {
        /// <summary>
        /// Gets a value indicating whether the logged in user is an Administrator.
        /// </summary>
        // ReSharper disable once MemberCanBePrivate.Global
        public bool IsAdmin => AccessManager.IsAdmin;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="PaymentSetupWizardGroupViewModelBase{TPageType}"/> class.
        /// </summary>
        protected PaymentSetupWizardGroupViewModelBase()
        {
        }

        /// <summary>
        /// Gets the text of the payment setup wizard form.
        /// </summary>
        /// <returns>returns "Payment Setup Wizard".</returns>
        protected override string GetFormText() => ResourceHolder.GetString("PaymentSetupWizard");
    }
}
