using System;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Input;

using NORDABEX.UMS.Client.Common.ViewModels.Common.FilterConditions;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.FWK.UI;
using FormMode = NORDABEX.UMS.FWK.UI.ControlEnumerations.FormMode;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;

namespace NORDABEX.UMS.Client.PaymentSetupWizard.ViewModels.Gateway
{
  #region PSWGSolteraChooseCYLAVELViewModel (PSWG)
  /// <summary>
  /// Provides an implementation of the view model to be used for selecting a SolteraPay CYLAVEL form mode for adding a client.
  /// </summary>
  public class PSWGSolteraChooseCYLAVELViewModel : PSWGPageViewModelBase
  {
    #region Constructors

    /// <summary>
    /// Initializes a new instance of the PSWGSolteraChooseCYLAVELViewModel class.
    /// </summary>
    public PSWGSolteraChooseCYLAVELViewModel()
    {
      // Edit is the starting selection, and OnReset restores it.
      _SelectedCYLAVELMode = FormMode.Edit;

      // The command stays disabled until initialization ends. RaiseChooseCYLAVELEvents re-evaluates it
      // when that flag changes.
      _ChooseCYLAVELModeCommand = new DelegateCommand<NotifyValue<FormMode>>(DoChooseCYLAVELModeCommand, CanDoChooseCYLAVELModeCommand);

      // The modes offered on this page must agree with IsValidChooseCYLAVELMode and
      // GetNextPageTypeCore.
      _AvailableCYLAVELModes = new ObservableCollectionFilterConditionsViewModel<NotifyValue<FormMode>>();
      // Notes is listed before Edit, which sets the order in which the choices are shown.
      _AvailableCYLAVELModes.AllItems.Add(new NotifyValue<FormMode>(FormMode.Notes));
      _AvailableCYLAVELModes.AllItems.Add(new NotifyValue<FormMode>(FormMode.Edit));
    }

    #endregion


    #region Properties

    /// <summary>
    /// Specifies a filter of <see cref="AvailableCYLAVELModes"/> that determines which items are displayed for selection in the user interface.
    /// </summary>
    private readonly ObservableCollectionFilterConditionsViewModel<NotifyValue<FormMode>> _AvailableCYLAVELModes;
    /// <summary>
    /// Specifies a filter of <see cref="FormMode"/> that determines which items are displayed for selection in the user interface.
    /// </summary>
    public ObservableCollectionFilterConditionsViewModel<NotifyValue<FormMode>> AvailableCYLAVELModes { get { return _AvailableCYLAVELModes; } }
    /// <summary>
    /// Specifies the command that is invoked when changing the selected SolteraPay CYLAVEL form mode.
    /// </summary>
    private readonly DelegateCommand<NotifyValue<FormMode>> _ChooseCYLAVELModeCommand;
    /// <summary>
    /// Specifies the command that is invoked when changing the selected SolteraPay CYLAVEL form mode.
    /// </summary>
    /// <remarks>
    /// Invoking this command will proceed to the <see cref="GatewayPageType.EditGateway"/> view model
    /// when the <see cref="FormMode"/> has a value of <see cref="FormMode.Edit"/> or <see cref="FormMode.Notes"/>.
    /// </remarks>
    public ICommand ChooseCYLAVELModeCommand { get { return _ChooseCYLAVELModeCommand; } }
    /// <summary>
    /// Specifies the selected CYLAVEL form mode for adding a client.
    /// </summary>
    private FormMode _SelectedCYLAVELMode;
    /// <summary>
    /// Specifies the selected CYLAVEL form mode for adding a client.
    /// </summary>
    public FormMode SelectedCYLAVELMode
    {
      get
      {
        return _SelectedCYLAVELMode;
      }
      set
      {
        // Check for no change.
        if (_SelectedCYLAVELMode == value)
          return;
        // Set the underlying value.
        _SelectedCYLAVELMode = value;
        // Notify of property change.
        OnPropertyChanged(() => SelectedCYLAVELMode);
      }
    }

    /// <summary>
    /// Stores the backing value of the ConfigureCYLAVEL property.
    /// </summary>
    private bool _ConfigureCYLAVEL;
    /// <summary>
    /// Returns True when the account ID information is ready to be configured
    /// </summary>
    public bool ConfigureCYLAVEL
    {
      // ConfigureCYLAVEL is not reset in OnReset, so it keeps its value across a wizard restart.
      get
      {
        return _ConfigureCYLAVEL;
      }
      // Unlike the mode selection, changing this value does not re-evaluate any command.
      set
      {
        // Check for no change.
        if (_ConfigureCYLAVEL == value)
          return;
        // Save the underlying value.
        _ConfigureCYLAVEL = value;
        // Notify of property change.
        OnPropertyChanged(() => ConfigureCYLAVEL);
      }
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

      // Raise the can-execute events.
      RaiseChooseCYLAVELEvents();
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

      // Restore the initial selected state.
      SelectedCYLAVELMode = FormMode.Edit;
    }

    #endregion

    #region Methods (private)

    /// <summary>
    /// Responds to when we should execute the ChooseCYLAVELMode command.
    /// </summary>
    /// <param name="value">The CYLAVEL form mode association.</param>
    private void DoChooseCYLAVELModeCommand(NotifyValue<FormMode> value)
    {
      // Check to see whether or not we can execute.
      if (!CanDoChooseCYLAVELModeCommand(value))
        return;
      // Check the value for null.
      if (value == null)
        throw new ArgumentNullException("value");
      // Check the value.
      if (!IsValidChooseCYLAVELMode(value.Value))
        throw new ArgumentException(string.Format("Invalid form mode '{0}'.", value.Value.ToString()));

      // Save the selection.
      SelectedCYLAVELMode = value.Value;
      // Request to proceed to the next page in the wizard.
      RaiseRequestNext();
    }
    /// <summary>
    /// Determines whether the specified value is valid for executing the ChooseCYLAVELMode command.
    /// </summary>
    /// <param name="value">The CYLAVEL form mode association.</param>
    /// <returns>True if the value is valid for execution; otherwise, false.</returns>
    private bool CanDoChooseCYLAVELModeCommand(NotifyValue<FormMode> value)
    {
      // A null or unsupported value yields false, so DoChooseCYLAVELModeCommand returns quietly before
      // reaching its throws.
      return !IsInitializing && value != null && IsValidChooseCYLAVELMode(value.Value);
    }
    /// <summary>
    /// Determines whether the specified <see cref="FormMode"/> is valid for executing the ChooseCYLAVELMode command.
    /// </summary>
    /// <param name="formMode">The CYLAVEL form mode.</param>
    /// <returns>True if the form mode is valid for execution; otherwise, false.</returns>
    private bool IsValidChooseCYLAVELMode(FormMode formMode)
    {
      // Check the form mode.
      switch (formMode)
      {
        // Only Edit and Notes are accepted, and both lead to EditGateway.
        case FormMode.Edit:
        case FormMode.Notes:
          return true;
      }
      // Modes outside Edit and Notes are rejected.
      return false;
    }
    /// <summary>
    /// Raises the necessary events to the commands relating to CYLAVEL form mode selection to ensure they check
    /// to see whether they are executable.
    /// </summary>
    private void RaiseChooseCYLAVELEvents()
    {
      // Called when IsInitializing changes, because the can-execute result depends on it.
      _ChooseCYLAVELModeCommand.RaiseCanExecuteChanged();
    }

    #endregion


    #region Methods (protected, virtual)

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
    protected override void OnPageDeactivated(GatewayPageType nextPageType, System.ComponentModel.CancelEventArgs e)
    {
      // Check to see if the next page is the precalculated next route.
      if (nextPageType == GetNextPageType())
        // Save the user's selections.
        PaymentSetupWizardGatewayViewModel.SelectedCYLAVELMode = SelectedCYLAVELMode;

      // Pass the request to the base class.
      base.OnPageDeactivated(nextPageType, e);
    }

    #endregion

    #region Methods (protected)

    /// <summary>
    /// Provides an implementation for <see cref="PSWGPageViewModelBase.GetNextPageTypeCore"/>.
    /// </summary>
    /// <returns>
    /// Returns <see cref="GatewayPageType.EditGateway"/> if the SelectedCYLAVELMode value is
    /// <see cref="FormMode.Edit"/> or <see cref="FormMode.Notes"/>; otherwise, <see cref="GatewayPageType.SolteraChooseCYLAVEL"/>.
    /// </returns>
    protected override GatewayPageType GetNextPageTypeCore()
    {
      // Both accepted modes end this branch of the wizard at EditGateway.
      switch (SelectedCYLAVELMode)
      {
        case FormMode.Edit:
        case FormMode.Notes:
          return GatewayPageType.EditGateway;
      }
      // An unmatched mode keeps navigation on this page.
      return GatewayPageType.SolteraChooseCYLAVEL;
    }
    /// <summary>
    /// Provides an implementation for <see cref="PSWGPageViewModelBase.GetBackPageTypeCore"/>.
    /// </summary>
    /// <remarks>
    /// If a CNP form mode was previously selected, then <see cref="GatewayPageType.SolteraChooseCP"/> will be returned.
    /// </remarks>
    /// <returns>The view model type that should be navigated back to when the back navigation command is invoked.</returns>
    protected override GatewayPageType GetBackPageTypeCore()
    {
      // The back route is chosen from the saved CNP mode, not from anything set on this page.
      switch (PaymentSetupWizardGatewayViewModel.SelectedCNPMode)
      {
        case FormMode.Edit:
        case FormMode.Notes:
          return GatewayPageType.SolteraChooseCP;
      }
      // Without a matching saved CNP mode, back resolves to this page itself.
      return GatewayPageType.SolteraChooseCYLAVEL;
    }

    #endregion

    #region Methods (protected, virtual)

    /// <summary>
    /// Provides an implementation for <see cref="PSWGPageViewModelBase.GetDescriptionCore"/>.
    /// </summary>
    /// <returns>Returns the value of the resource for the 'ChooseCYLAVEL' description.</returns>
    protected override string GetDescriptionCore()
    {
      // The resource key must exist for the page description to load.
      return ResourceHolder.GetString("PaymentSetupWizard.SolteraChooseCYLAVEL.Description");
    }

    #endregion
  }
  #endregion
}
