using System;
using System.ComponentModel;
using System.Windows;

using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.FWK.UI;

namespace NORDABEX.UMS.Client.PaymentSetupWizard.ViewModels.Gateway
{
  /// <summary>
  /// Provides an implementation of the view model to be used for navigating the SolteraPay CNP API Access Key in a client's Payment Setup Wizard.
  /// </summary>
  public class PSWGSolteraCNPAPIAccessKeyViewModel : PSWGPageViewModelBase
  {
    #region Properties

    /// <summary>
    /// Next requires both this confirmation and a non-empty key.
    /// </summary>
    private bool _DidLocateAPIAccessKey;
    /// <summary>
    /// Determines if the user has documented performing the steps mentioned in this view
    /// </summary>
    public bool DidLocateAPIAccessKey
    {
      get
      {
        return _DidLocateAPIAccessKey;
      }
      set
      {
        // Check for no change.
        if (_DidLocateAPIAccessKey == value)
          return;
        // Save the underlying value.
        _DidLocateAPIAccessKey = value;
        // Notify of property change.
        OnPropertyChanged(() => DidLocateAPIAccessKey);
        // Raise the next command can execute changed event.
        RaiseNextCanExecuteChanged();
      }
    }

    /// <summary>
    /// The key is held only on this page until it is left forward, when OnPageDeactivated copies it
    /// to the shared wizard model.
    /// </summary>
    private string _APIAccessKey;
    /// <summary>
    /// Determines the APIAccessKey
    /// </summary>
    public string APIAccessKey
    {
      get
      {
        return _APIAccessKey;
      }
      // Each change re-evaluates the next command, so clearing the key disables next straight
      // away.
      set
      {
        // Check for no change.
        if (_APIAccessKey == value)
          return;
        // Save the underlying value.
        _APIAccessKey = value;
        // Notify of property change.
        OnPropertyChanged(() => APIAccessKey);
        // Raise the next command can execute changed event.
        RaiseNextCanExecuteChanged();
      }
    }

    #endregion Properties

    #region Methods 

    #region Constructors

    /// <summary>
    /// Initializes a new instance of the PSWGSolteraCNPAPIAccessKeyViewModel class.
    /// </summary>
    public PSWGSolteraCNPAPIAccessKeyViewModel()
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
      DidLocateAPIAccessKey = false;
      // Reset sets the key to an empty string rather than null. Either value blocks next, because
      // the check uses String.IsNullOrEmpty.
      APIAccessKey = "";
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
    /// Returns true when the view model is not initializing, the user has confirmed locating the API access key and a key has been entered.
    /// </returns>
    protected override bool GetCanDoNextCommandCore()
    {
      // A key containing only whitespace counts as entered, because only null or empty is
      // rejected.
      return base.IsInitializing == false && DidLocateAPIAccessKey && !String.IsNullOrEmpty(APIAccessKey);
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
      // Check to see if the next page is the precalculated next route.
      if (nextPageType == GetNextPageType())
        PaymentSetupWizardGatewayViewModel.CPAPIAccessKey = APIAccessKey;

      // Pass the handling to the base class.
      base.OnPageDeactivated(nextPageType, e);
    }

    #endregion

    #region Methods (protected)

    /// <summary>
    /// Provides an implementation for <see cref="PSWGPageViewModelBase.GetNextPageTypeCore"/>.
    /// </summary>
    /// <remarks>
    /// It will navigate to <see cref="GatewayPageType.SolteraCNPTools"/> if successfully setting up CNP
    /// </remarks>
    /// <returns>Returns the next view model type to navigate to when the next navigation command is invoked.</returns>
    protected override GatewayPageType GetNextPageTypeCore()
    {
      // The next page is fixed regardless of what was entered.
      return GatewayPageType.SolteraCNPTools;
    }
    /// <summary>
    /// Provides an implementation for <see cref="PSWGPageViewModelBase.GetBackPageTypeCore"/>.
    /// </summary>
    /// <returns>Returns <see cref="GatewayPageType.SolteraCNPManageAccounts"/>.</returns>
    protected override GatewayPageType GetBackPageTypeCore()
    {
      // The back page is fixed: this page always returns to SolteraCNPManageAccounts.
      return GatewayPageType.SolteraCNPManageAccounts;
    }

    #endregion

    #region Methods (protected, virtual)

    /// <summary>
    /// Provides an implementation for <see cref="PSWGPageViewModelBase.GetDescriptionCore"/>.
    /// </summary>
    /// <returns>Returns the value of the resource for the 'SolteraCNPAPIAccessKey' description.</returns>
    protected override string GetDescriptionCore()
    {
      return ResourceHolder.GetString("PaymentSetupWizard.SolteraCNPAPIAccessKey.Description");
    }

    #endregion

    #endregion Methods
  }
}
