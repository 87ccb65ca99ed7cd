namespace NORDABEX.UMS.Client.Forms.Common
{
  using NORDABEX.UMS.Client.ViewModels;
  using NORDABEX.UMS.Client.Presentation.Forms;
  using System.Windows.Forms;
  using NORDABEX.UMS.Client.Common.ViewModels.Common.Address;
  using System;

  /// <summary>
  /// The host window for selecting a city and state.
  /// </summary>
  public class SelectCityState : NordabexBaseElementHostForm
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="SelectCityState"/> class.
    /// </summary>
    public SelectCityState()
    {
      // Unlike the other hosts, no view is passed to the base constructor here.
      InitializeComponent();
    }
    
    /// <summary>
    /// The Initialize Component function.
    /// </summary>
    private void InitializeComponent()
    {
        this.SuspendLayout();
        // 
        // SelectCityState
        // 
        this.ClientSize = new System.Drawing.Size(383, 298);
        this.Name = "SelectCityState";
        this.ShowIcon = false;
        this.Text = "Select City And State";
        this.ResumeLayout(false);
    }

    private void SetupViewModel_RequestClose(object sender, RequestCloseEventArgs e)
    {
        // Only an explicit true result gives OK; null or false gives Cancel.
        if (e.DialogResult.HasValue && e.DialogResult.Value)
        {
            this.DialogResult = DialogResult.OK;
        }
        else
        {
            this.DialogResult = DialogResult.Cancel;
        }

        this.Close();
    }

    /// <summary>
    /// Sets the data bindings.
    /// </summary>
    /// <param name="ViewModel">UmsViewModel object.</param>
    protected override void SetManualDataBindings(IUmsViewModel ViewModel)
    {
        // The base bindings are set first; the type check comes after, so a wrong view model
        // throws only once the base has already bound it.
        base.SetManualDataBindings(ViewModel);
        SelectCityStateViewModel selectCityStateViewModel = ViewModel as SelectCityStateViewModel;
        if (!(ViewModel is SelectCityStateViewModel))
        {
            throw new System.ArgumentException("Type mismatch", "ViewModel");
        }

        // The view model keeps this form as both its sync object and its owner until the bindings
        // are cleared.
        selectCityStateViewModel.SyncObject = this;
        selectCityStateViewModel.Owner = this;
    }

    /// <summary>
    /// Clears all data bindings.
    /// </summary>
    /// <param name="ViewModel">The UmsViewModel to clear.</param>
    protected override void ClearManualDataBindings(IUmsViewModel ViewModel)
    {
        SelectCityStateViewModel selectCityStateViewModel = ViewModel as SelectCityStateViewModel;
        if (!(ViewModel is SelectCityStateViewModel))
        {
            throw new System.ArgumentException("Type mismatch", "ViewModel");
        }

        // The references to this form are released before the base clears its own bindings, the
        // reverse of the set order.
        selectCityStateViewModel.Owner = null;
        selectCityStateViewModel.SyncObject = null;
        base.ClearManualDataBindings(ViewModel);
    }

    public override void ReloadForms()
    {
      // A reload request closes the window instead of refreshing it.
      Close();
    }
  }
}
