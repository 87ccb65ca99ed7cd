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
  #region PSWGSolteraChooseCPViewModel (PSWG)
  /// <summary>
  /// Provides an implementation of the view model to be used for selecting a SolteraPay CP form mode for adding a client.
  /// </summary>
  public class PSWGSolteraChooseCPViewModel : PSWGPageViewModelBase
  {
    #region Constructors

    /// <summary>
    /// Initializes a new instance of the PSWGSolteraChooseCPViewModel class.
    /// </summary>
    public PSWGSolteraChooseCPViewModel()
    {
      // Edit is the starting selection, and OnReset restores the same value.
      _SelectedCPMode = FormMode.Edit;

      // The command cannot execute while initializing. RaiseChooseCPEvents re-evaluates it when
      // that flag changes.
      _ChooseCPModeCommand = new DelegateCommand<NotifyValue<FormMode>>(DoChooseCPModeCommand, CanDoChooseCPModeCommand);

      // The modes offered on this page must stay in step with IsValidChooseCPMode and
      // GetNextPageTypeCore.
      _AvailableCPModes = new ObservableCollectionFilterConditionsViewModel<NotifyValue<FormMode>>();
      // Notes is listed before Edit, which sets the order in which the choices are shown.
      _AvailableCPModes.AllItems.Add(new NotifyValue<FormMode>(FormMode.Notes));
      _AvailableCPModes.AllItems.Add(new NotifyValue<FormMode>(FormMode.Edit));
    }

    #endregion


    #region Properties

    /// <summary>
    /// Specifies a filter of <see cref="AvailableCPModes"/> that determines which items are displayed for selection in the user interface.
    /// </summary>
    private readonly ObservableCollectionFilterConditionsViewModel<NotifyValue<FormMode>> _AvailableCPModes;
    /// <summary>
    /// Specifies a filter of <see cref="FormMode"/> that determines which items are displayed for selection in the user interface.
    /// </summary>
    public ObservableCollectionFilterConditionsViewModel<NotifyValue<FormMode>> AvailableCPModes { get { return _AvailableCPModes; } }
    /// <summary>
    /// Specifies the command that is invoked when changing the selected SolteraPay CP form mode.
    /// </summary>
    private readonly DelegateCommand<NotifyValue<FormMode>> _ChooseCPModeCommand;
    /// <summary>
    /// Specifies the command that is invoked when changing the selected SolteraPay CP form mode.
    /// </summary>
    /// <remarks>
    /// Invoking this command will proceed to the <see cref="GatewayPageType.SolteraChooseCYLAVEL"/> view model
    /// when the <see cref="FormMode"/> has a value of <see cref="FormMode.Edit"/> or <see cref="FormMode.Notes"/>.
    /// </remarks>
    public ICommand ChooseCPModeCommand { get { return _ChooseCPModeCommand; } }
    /// <summary>
    /// Specifies the selected CP form mode for adding a client.
    /// </summary>
    private FormMode _SelectedCPMode;
    /// <summary>
    /// Specifies the selected CP form mode for adding a client.
    /// </summary>
    public FormMode SelectedCPMode
    {
      get
      {
        return _SelectedCPMode;
      }
      set
      {
        // Check for no change.
        if (_SelectedCPMode == value)
          return;
        // Set the underlying value.
        _SelectedCPMode = value;
        // Notify of property change.
        OnPropertyChanged(() => SelectedCPMode);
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
      RaiseChooseCPEvents();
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
      SelectedCPMode = FormMode.Edit;
    }

    #endregion

    #region Methods (private)

    /// <summary>
    /// Responds to when we should execute the ChooseCPMode command.
    /// </summary>
    /// <param name="value">The CP form mode association.</param>
    private void DoChooseCPModeCommand(NotifyValue<FormMode> value)
    {
      // Check to see whether or not we can execute.
      if (!CanDoChooseCPModeCommand(value))
        return;
      // Check the value for null.
      if (value == null)
        throw new ArgumentNullException("value");
      // Check the value.
      if (!IsValidChooseCPMode(value.Value))
        throw new ArgumentException(string.Format("Invalid form mode '{0}'.", value.Value.ToString()));

      // Save the selection.
      SelectedCPMode = value.Value;
      // If we are proceeding to edit a manual gateway, nullify the credentials that could have been entered during this wizard because they could be outdated.
      if (value.Value == FormMode.Edit)
      {
        // Choosing Edit clears any CP login ID and transaction key entered earlier in the wizard,
        // because they could be outdated. Notes keeps them.
        PaymentSetupWizardGatewayViewModel.CPLoginID = null;
        PaymentSetupWizardGatewayViewModel.CPTransactionKey = null;
      }
      // Request to proceed to the next page in the wizard.
      RaiseRequestNext();
    }
    /// <summary>
    /// Determines whether the specified value is valid for executing the ChooseCPMode command.
    /// </summary>
    /// <param name="value">The CP form mode association.</param>
    /// <returns>True if the value is valid for execution; otherwise, false.</returns>
    private bool CanDoChooseCPModeCommand(NotifyValue<FormMode> value)
    {
      // A null or unsupported value makes this return false, and DoChooseCPModeCommand then
      // returns before its throws.
      return !IsInitializing && value != null && IsValidChooseCPMode(value.Value);
    }
    /// <summary>
    /// Determines whether the specified <see cref="FormMode"/> is valid for executing the ChooseCPMode command.
    /// </summary>
    /// <param name="formMode">The CP form mode.</param>
    /// <returns>True if the form mode is valid for execution; otherwise, false.</returns>
    private bool IsValidChooseCPMode(FormMode formMode)
    {
      // Check the form mode.
      switch (formMode)
      {
        // Both accepted modes lead to the same next page; they differ only in the value saved and
        // the credentials cleared.
        case FormMode.Edit:
        case FormMode.Notes:
          return true;
      }
      // Modes outside Edit and Notes are rejected.
      return false;
    }
    /// <summary>
    /// Raises the necessary events to the commands relating to CP form mode selection to ensure they check
    /// to see whether they are executable.
    /// </summary>
    private void RaiseChooseCPEvents()
    {
      // Called from OnIsInitializingChanged, because CanDoChooseCPModeCommand reads
      // IsInitializing.
      _ChooseCPModeCommand.RaiseCanExecuteChanged();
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
        PaymentSetupWizardGatewayViewModel.SelectedCPMode = SelectedCPMode;

      // Pass the request to the base class.
      base.OnPageDeactivated(nextPageType, e);
    }

    #endregion

    #region Methods (protected)

    /// <summary>
    /// Provides an implementation for <see cref="PSWGPageViewModelBase.GetNextPageTypeCore"/>.
    /// </summary>
    /// <returns>
    /// Returns <see cref="GatewayPageType.SolteraChooseCYLAVEL"/> if the SelectedCPMode value is
    /// <see cref="FormMode.Edit"/> or <see cref="FormMode.Notes"/>; otherwise, <see cref="GatewayPageType.SolteraChooseCP"/>.
    /// </returns>
    protected override GatewayPageType GetNextPageTypeCore()
    {
      // Edit and Notes both continue to SolteraChooseCYLAVEL.
      switch (SelectedCPMode)
      {
        case FormMode.Edit:
        case FormMode.Notes:
          return GatewayPageType.SolteraChooseCYLAVEL;
      }
      // An unmatched mode returns this page's own type, so next stays on this page.
      return GatewayPageType.SolteraChooseCP;
    }
    /// <summary>
    /// Provides an implementation for <see cref="PSWGPageViewModelBase.GetBackPageTypeCore"/>.
    /// </summary>
    /// <remarks>
    /// If a CNP form mode was previously selected, then <see cref="GatewayPageType.SolteraChooseCNP"/> will be returned.
    /// </remarks>
    /// <returns>The view model type that should be navigated back to when the back navigation command is invoked.</returns>
    protected override GatewayPageType GetBackPageTypeCore()
    {
      // The back route reads the CNP mode saved when the CNP page was left forward. It returns to
      // that page only if the saved value is Edit or Notes.
      switch (PaymentSetupWizardGatewayViewModel.SelectedCNPMode)
      {
        case FormMode.Edit:
        case FormMode.Notes:
          return GatewayPageType.SolteraChooseCNP;
      }
      // Without a matching saved CNP mode, back resolves to this page itself.
      return GatewayPageType.SolteraChooseCP;
    }

    #endregion

    #region Methods (protected, virtual)

    /// <summary>
    /// Provides an implementation for <see cref="PSWGPageViewModelBase.GetDescriptionCore"/>.
    /// </summary>
    /// <returns>Returns the value of the resource for the 'ChooseCP' description.</returns>
    protected override string GetDescriptionCore()
    {
      // The resource key must exist for the page description to load.
      return ResourceHolder.GetString("PaymentSetupWizard.SolteraChooseCP.Description");
    }

    #endregion
  }
  #endregion
}
