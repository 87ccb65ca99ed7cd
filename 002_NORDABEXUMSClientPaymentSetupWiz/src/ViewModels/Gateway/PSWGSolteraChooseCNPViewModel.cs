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
  #region PSWGSolteraChooseCNPViewModel (PSWG)
  /// <summary>
  /// Provides an implementation of the view model to be used for selecting a SolteraPay CNP form mode for adding a client.
  /// </summary>
  public class PSWGSolteraChooseCNPViewModel : PSWGPageViewModelBase
  {
    #region Constructors

    /// <summary>
    /// Initializes a new instance of the PSWGSolteraChooseCNPViewModel class.
    /// </summary>
    public PSWGSolteraChooseCNPViewModel()
    {
      // Edit is the starting selection, and OnReset restores the same value, so a restarted wizard
      // begins where a new one does.
      _SelectedCNPMode = FormMode.Edit;

      // The can-execute check only passes once initialization has finished, so the command stays
      // disabled until RaiseChooseCNPEvents runs from OnIsInitializingChanged.
      _ChooseCNPModeCommand = new DelegateCommand<NotifyValue<FormMode>>(DoChooseCNPModeCommand, CanDoChooseCNPModeCommand);

      // The modes offered on this page must match IsValidChooseCNPMode and GetNextPageTypeCore. A
      // mode added here but not there would be refused by the command and could not move the
      // wizard forward.
      _AvailableCNPModes = new ObservableCollectionFilterConditionsViewModel<NotifyValue<FormMode>>();
      // Notes is listed before Edit, which sets the order in which the choices are shown.
      _AvailableCNPModes.AllItems.Add(new NotifyValue<FormMode>(FormMode.Notes));
      _AvailableCNPModes.AllItems.Add(new NotifyValue<FormMode>(FormMode.Edit));
    }

    #endregion


    #region Properties

    /// <summary>
    /// Specifies a filter of <see cref="AvailableCNPModes"/> that determines which items are displayed for selection in the user interface.
    /// </summary>
    private readonly ObservableCollectionFilterConditionsViewModel<NotifyValue<FormMode>> _AvailableCNPModes;
    /// <summary>
    /// Specifies a filter of <see cref="FormMode"/> that determines which items are displayed for selection in the user interface.
    /// </summary>
    public ObservableCollectionFilterConditionsViewModel<NotifyValue<FormMode>> AvailableCNPModes { get { return _AvailableCNPModes; } }
    /// <summary>
    /// Specifies the command that is invoked when changing the selected SolteraPay CNP form mode.
    /// </summary>
    private readonly DelegateCommand<NotifyValue<FormMode>> _ChooseCNPModeCommand;
    /// <summary>
    /// Specifies the command that is invoked when changing the selected SolteraPay CNP form mode.
    /// </summary>
    /// <remarks>
    /// Invoking this command will skip to the <see cref="GatewayPageType.EditGateway"/> view model if
    /// the <see cref="FormMode"/> has a value of <see cref="FormMode.Edit"/>, or the
    /// <see cref="GatewayPageType.SolteraCNPLogin"/> view model if the
    /// <see cref="FormMode"/> has a value of <see cref="FormMode.Notes"/>.
    /// </remarks>
    public ICommand ChooseCNPModeCommand { get { return _ChooseCNPModeCommand; } }
    /// <summary>
    /// Specifies the selected CNP form mode for adding a client.
    /// </summary>
    private FormMode _SelectedCNPMode;
    /// <summary>
    /// Specifies the selected CNP form mode for adding a client.
    /// </summary>
    public FormMode SelectedCNPMode
    {
      get
      {
        return _SelectedCNPMode;
      }
      set
      {
        // Check for no change.
        if (_SelectedCNPMode == value)
          return;
        // Set the underlying value.
        _SelectedCNPMode = value;
        // Notify of property change.
        OnPropertyChanged(() => SelectedCNPMode);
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
      RaiseChooseCNPEvents();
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
      SelectedCNPMode = FormMode.Edit;
    }

    #endregion

    #region Methods (private)

    /// <summary>
    /// Responds to when we should execute the ChooseCNPMode command.
    /// </summary>
    /// <param name="value">The CNP form mode association.</param>
    private void DoChooseCNPModeCommand(NotifyValue<FormMode> value)
    {
      // Check to see whether or not we can execute.
      if (!CanDoChooseCNPModeCommand(value))
        return;
      // Check the value for null.
      if (value == null)
        throw new ArgumentNullException("value");
      // Check the value.
      if (!IsValidChooseCNPMode(value.Value))
        throw new ArgumentException(string.Format("Invalid form mode '{0}'.", value.Value.ToString()));

      // Save the selection.
      SelectedCNPMode = value.Value;
      // If we are proceeding to edit a manual gateway, nullify the credentials that could have been entered during this wizard because they could be outdated.
      if (value.Value == FormMode.Edit)
      {
        // Choosing Edit clears any CNP login ID and transaction key entered earlier in the wizard,
        // so stale values are not carried into the gateway edit page. Notes keeps them for the
        // login pages that follow.
        PaymentSetupWizardGatewayViewModel.CNPLoginID = null;
        PaymentSetupWizardGatewayViewModel.CNPTransactionKey = null;
      }
      // Request to proceed to the next page in the wizard.
      RaiseRequestNext();
    }
    /// <summary>
    /// Determines whether the specified value is valid for executing the ChooseCNPMode command.
    /// </summary>
    /// <param name="value">The CNP form mode association.</param>
    /// <returns>True if the value is valid for execution; otherwise, false.</returns>
    private bool CanDoChooseCNPModeCommand(NotifyValue<FormMode> value)
    {
      // The value is null-checked before Value is read. DoChooseCNPModeCommand calls this first,
      // so a null or unsupported value returns silently there and never reaches its throws.
      return !IsInitializing && value != null && IsValidChooseCNPMode(value.Value);
    }
    /// <summary>
    /// Determines whether the specified <see cref="FormMode"/> is valid for executing the ChooseCNPMode command.
    /// </summary>
    /// <param name="formMode">The CNP form mode.</param>
    /// <returns>True if the form mode is valid for execution; otherwise, false.</returns>
    private bool IsValidChooseCNPMode(FormMode formMode)
    {
      // Check the form mode.
      switch (formMode)
      {
        // Only Edit and Notes are accepted; each has a route in GetNextPageTypeCore.
        case FormMode.Edit:
        case FormMode.Notes:
          return true;
      }
      // Any other mode, including one the enum gains later, is rejected.
      return false;
    }
    /// <summary>
    /// Raises the necessary events to the commands relating to CNP form mode selection to ensure they check
    /// to see whether they are executable.
    /// </summary>
    private void RaiseChooseCNPEvents()
    {
      // Called whenever IsInitializing changes, because the command's availability depends on that
      // flag.
      _ChooseCNPModeCommand.RaiseCanExecuteChanged();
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
        PaymentSetupWizardGatewayViewModel.SelectedCNPMode = SelectedCNPMode;

      // Pass the request to the base class.
      base.OnPageDeactivated(nextPageType, e);
    }

    #endregion

    #region Methods (protected)

    /// <summary>
    /// Provides an implementation for <see cref="PSWGPageViewModelBase.GetNextPageTypeCore"/>.
    /// </summary>
    /// <returns>
    /// Returns <see cref="GatewayPageType.EditGateway"/> if the SelectedCNPMode value is
    /// <see cref="FormMode.Edit"/>, or returns <see cref="GatewayPageType.SolteraCNPLogin"/>
    /// if the FormMode value is <see cref="FormMode.Notes"/>.
    /// </returns>
    protected override GatewayPageType GetNextPageTypeCore()
    {
      // The switch covers the same modes that IsValidChooseCNPMode accepts. For example, Edit
      // leads to EditGateway and Notes leads to SolteraCNPLogin.
      switch (SelectedCNPMode)
      {
        case FormMode.Edit:
          return GatewayPageType.EditGateway;
        case FormMode.Notes:
          return GatewayPageType.SolteraCNPLogin;
      }
      // Any other mode returns this page's own type, so the wizard stays here instead of jumping
      // to an unrelated page.
      return GatewayPageType.SolteraChooseCNP;
    }
    /// <summary>
    /// Provides an implementation for <see cref="PSWGPageViewModelBase.GetBackPageTypeCore"/>.
    /// </summary>
    /// <remarks>
    /// If 'Standard' and 'Multiple' gateway account mode were previously selected, then <see cref="GatewayPageType.ChooseGatewayCompanies"/> will be returned.
    /// If 'Single' gateway account mode was previously selected, then <see cref="GatewayPageType.ListGateways"/> will be returned.
    /// </remarks>
    /// <returns>The view model type that should be navigated back to when the back navigation command is invoked.</returns>
    protected override GatewayPageType GetBackPageTypeCore()
    {
      // The back route depends on the gateway mode saved earlier in the wizard, not on anything
      // chosen on this page.
      switch (PaymentSetupWizardGatewayViewModel.SelectedGatewayMode)
      {
        // Standard, Multiple: ChooseGatewayCompanies
        case FormMode.Notes:
          return GatewayPageType.ChooseGatewayCompanies;
        // Single: ListGateways
        case FormMode.View:
          return GatewayPageType.ListGateways;
      }
      // If no matching gateway mode was saved, this page's own type is returned, so back does not
      // leave the page.
      return GatewayPageType.SolteraChooseCNP;
    }

    #endregion

    #region Methods (protected, virtual)

    /// <summary>
    /// Provides an implementation for <see cref="PSWGPageViewModelBase.GetDescriptionCore"/>.
    /// </summary>
    /// <returns>Returns the value of the resource for the 'ChooseCNP' description.</returns>
    protected override string GetDescriptionCore()
    {
      // The description text comes from resources, so the key must exist in the resource set.
      return ResourceHolder.GetString("PaymentSetupWizard.SolteraChooseCNP.Description");
    }

    #endregion
  }
  #endregion
}
