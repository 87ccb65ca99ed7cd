namespace NORDABEX.UMS.Client.Forms.Common
{
  using System.ComponentModel;
  using NORDABEX.UMS.Client.Presentation.Forms;
  using NORDABEX.UMS.Client.Views.Common;
  using System.Windows.Forms;

  /// <summary>
  /// The host form for <see cref="SetupVariablesView"/>.
  /// </summary>
  public class SetupVariablesHost : NordabexBaseElementHostForm
  {
    /// <summary>
    /// Required designer container.
    /// </summary>
    private IContainer components = null;

    /// <summary>
    /// Initializes a new instance of the <see cref="SetupVariablesHost"/> class.
    /// </summary>
    public SetupVariablesHost()
      : base(new SetupVariablesView(), false)
    {
      // The second base argument is false here, while SetupFormulaPresenter passes true; the base
      // form decides what it controls.
      this.InitializeComponent();
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">Whether the form is disposing or not.</param>
    protected override void Dispose(bool disposing)
    {
      // The container is disposed only on an explicit dispose, never from the finalizer path.
      if (disposing && this.components != null)
      {
        this.components.Dispose();
      }

      base.Dispose(disposing);
    }

    /// <summary>
    /// Initializes the form.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Text = "SetupVariablesHost";
    }
  }
}
