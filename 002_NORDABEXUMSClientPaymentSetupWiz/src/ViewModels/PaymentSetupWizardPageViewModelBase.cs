using System;
using System.Windows;
using NORDABEX.UMS.Client.ViewModels.Wizards;
using NORDABEX.UMS.FWK.UI;

namespace NORDABEX.UMS.Client.PaymentSetupWizard.ViewModels
{
    /// <summary>
    /// View-model base class for all PaymentSetupWizard page.
    /// </summary>
    /// <typeparam name="TPageType">The specific type of pages.</typeparam>
    public abstract class PaymentSetupWizardPageViewModelBase<TPageType> :
        GuidedWizardPageViewModel<TPageType>
        where TPageType : struct, IConvertible, IComparable, IFormattable
    {
        /// <summary>
        /// Gets a value indicating whether the logged in user is an Administrator.
        /// </summary>
        // ReSharper disable once MemberCanBePrivate.Global
        public bool IsAdmin => AccessManager.IsAdmin;

        /// <summary>
        /// Initializes a new instance of the <see cref="PaymentSetupWizardPageViewModelBase{TPageType}"/> class.
        /// </summary>
        protected PaymentSetupWizardPageViewModelBase()
        {
        }

        /// <summary>
        /// Gets visibility of the back button.
        /// </summary>
        /// <returns>Returns <see cref="Visibility.Hidden"/>.</returns>
        protected override Visibility GetBackButtonVisibilityCore() => Visibility.Hidden;

        /// <summary>
        /// Gets visibility of the next button.
        /// </summary>
        /// <returns>Returns <see cref="Visibility.Hidden"/>.</returns>
        protected override Visibility GetNextButtonVisibilityCore() => Visibility.Hidden;

        /// <summary>
        /// Gets visibility of the restart button.
        /// </summary>
        /// <returns>Returns <see cref="Visibility.Hidden"/>.</returns>
        protected override Visibility GetRestartButtonVisibilityCore() => Visibility.Hidden;

        /// <summary>
        /// Gets the text of the payment setup wizard form.
        /// </summary>
        /// <returns>returns "Payment Setup Wizard".</returns>
        protected override string GetFormText() => ResourceHolder.GetString("PaymentSetupWizard");
    }
}
