using System.ComponentModel;
using System.Windows;

using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.FWK.UI;

namespace NORDABEX.UMS.Client.PaymentSetupWizard.ViewModels.Gateway
{
  /// <summary>
  /// Provides an implementation of the view model to be used for navigating the SolteraPay CNP manage account in a client's Payment Setup Wizard.
  /// </summary>
  public class PSWGSolteraCNPClickManageAccountsViewModel : PSWGPageViewModelBase
  {
    #region Properties

    /// <summary>
    /// This flag backs the confirmation checkbox, and next is enabled only after the user ticks it.
    /// </summary>
    private bool _DidClickManageAccounts;
    /// <summary>
    /// Determines if the user has documented performing the steps mentioned in this view
    /// </summary>
    public bool DidClickManageAccounts
    {
      get
      {
        return _DidClickManageAccounts;
      }
      // Each change re-evaluates the next command, so ticking or unticking enables or disables
      // next at once.
      set
      {
        // Check for no change.
        if (_DidClickManageAccounts == value)
          return;
        // Save the underlying value.
        _DidClickManageAccounts = value;
        // Notify of property change.
        OnPropertyChanged(() => DidClickManageAccounts);
        // Raise the next command can execute changed event.
        RaiseNextCanExecuteChanged();
      }
    }

    #endregion Properties

    #region Methods 

    #region Constructors

    /// <summary>
    /// Initializes a new instance of the PSWGSolteraCNPClickManageAccountsViewModel class.
    /// </summary>
    public PSWGSolteraCNPClickManageAccountsViewModel()
    {
    }

    #endregion

    #region Methods (protected, overriding, base class)

    /// <summary>
    /// Responds to when the <see cref="ViewModelBase.IsInitializing"/> property changes.
    /// </summary>
    /// <remarks>
    /// Raises the appropriate can-execute events.
    /// </remarks>
    protected override void OnIsInitializingChanged()
    {
      // Invoke the base class method.
      base.OnIsInitializingChanged();

      // Raise the next command can execute changed event.
      RaiseNextCanExecuteChanged();
    }

    /// <summary>
    /// Responds to when the underlying view model is beginning to reset.
    /// </summary>
    /// <remarks>
    /// Restores the initial selected state.
    /// </remarks>
    internal override void OnReset()
    {
      // Invoke the base class method.
      base.OnReset();

      // Restore the selected state.
      DidClickManageAccounts = false;
    }

    #endregion

    #region Methods (protected, virtual)

    /// <summary>
    /// Provides an implementation for <see cref="PSWGPageViewModelBase.GetNextButtonVisibilityCore"/>.
    /// </summary>
    /// <returns>By default, the visibility is <see cref="Visibility.Visible"/>.</returns>
    protected override Visibility GetNextButtonVisibilityCore()
    {
      return Visibility.Visible;
    }
    /// <summary>
    /// Provides an implementation for <see cref="PSWGPageViewModelBase.GetBackButtonVisibilityCore"/>.
    /// </summary>
    /// <returns>By default, the visibility is <see cref="Visibility.Visible"/>.</returns>
    protected override Visibility GetBackButtonVisibilityCore()
    {
      return Visibility.Visible;
    }
    /// <summary>
    /// Provides an implementation for <see cref="PSWGPageViewModelBase.GetRestartButtonVisibilityCore"/>.
    /// </summary>
    /// <returns>By default, the visibility is <see cref="Visibility.Visible"/>.</returns>
    protected override Visibility GetRestartButtonVisibilityCore()
    {
      return Visibility.Visible;
    }
    /// <summary>
    /// Provides an implementation for <see cref="PSWGPageViewModelBase.GetCanDoNextCommandCore"/>.
    /// </summary>
    /// <returns>
    /// Returns true when the view model is not initializing and the user has confirmed clicking manage accounts.
    /// </returns>
    protected override bool GetCanDoNextCommandCore()
    {
      // Next stays disabled during initialization, even if the checkbox is already ticked.
      return base.IsInitializing == false && DidClickManageAccounts;
    }
    /// <summary>
    /// Provides an implementation for <see cref="PSWGPageViewModelBase.GetCanDoBackCommandCore"/>.
    /// </summary>
    /// <returns>By default, returns true</returns>
    protected override bool GetCanDoBackCommandCore()
    {
      return true;
    }
    /// <summary>
    /// Provides an implementation for <see cref="PSWGPageViewModelBase.GetCanDoRestartCommandCore"/>.
    /// </summary>
    /// <returns>By default, returns true</returns>
    protected override bool GetCanDoRestartCommandCore()
    {
      return true;
    }
    /// <summary>
    /// Provides an implementation for <see cref="PSWGPageViewModelBase.OnPageDeactivated"/>.
    /// </summary>
    /// <param name="nextPageType">The page type that the wizard is transitioning to.</param>
    /// <param name="e">The cancel event arguments.</param>
    protected override void OnPageDeactivated(GatewayPageType nextPageType, CancelEventArgs e)
    {
      // Pass the handling to the base class.
      base.OnPageDeactivated(nextPageType, e);
    }

    #endregion

    #region Methods (protected)

    /// <summary>
    /// Provides an implementation for <see cref="PSWGPageViewModelBase.GetNextPageTypeCore"/>.
    /// </summary>
    /// <remarks>
    /// It will navigate to <see cref="GatewayPageType.SolteraCNPManageAccounts"/> if successfully setting up CNP
    /// </remarks>
    /// <returns>Returns the next view model type to navigate to when the next navigation command is invoked.</returns>
    protected override GatewayPageType GetNextPageTypeCore()
    {
      // The next page is fixed: this page always continues to SolteraCNPManageAccounts.
      return GatewayPageType.SolteraCNPManageAccounts;
    }
    /// <summary>
    /// Provides an implementation for <see cref="PSWGPageViewModelBase.GetBackPageTypeCore"/>.
    /// </summary>
    /// <returns>Returns <see cref="GatewayPageType.SolteraCNPAgentTools"/>.</returns>
    protected override GatewayPageType GetBackPageTypeCore()
    {
      // The back page is fixed: this page always returns to SolteraCNPAgentTools.
      return GatewayPageType.SolteraCNPAgentTools;
    }

    #endregion

    #region Methods (protected, virtual)

    /// <summary>
    /// Provides an implementation for <see cref="PSWGPageViewModelBase.GetDescriptionCore"/>.
    /// </summary>
    /// <returns>Returns the value of the resource for the 'SolteraCNPClickManageAccounts' description.</returns>
    protected override string GetDescriptionCore()
    {
      return ResourceHolder.GetString("PaymentSetupWizard.SolteraCNPClickManageAccounts.Description");
    }

    #endregion

    #endregion Methods
  }
}
