namespace NORDABEX.UMS.Client.Forms.Common
{
  using System.ComponentModel;
  using NORDABEX.UMS.Client.Presentation.Forms;
  using NORDABEX.UMS.Client.Views.Common;
  using System.Windows.Forms;

  /// <summary>
  /// The host form for <see cref="SetupFormulaView"/>.
  /// </summary>
  public class SetupFormulaPresenter : NordabexBaseElementHostForm
  {
    /// <summary>
    /// Required designer container.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Initializes a new instance of the <see cref="SetupFormulaPresenter"/> class.
    /// </summary>
    public SetupFormulaPresenter()
      : base(new SetupFormulaView(), true)
    {
      // Passes true as the second base argument, unlike SetupVariablesHost, which passes false.
      this.InitializeComponent();
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">Whether the form is disposing or not.</param>
    protected override void Dispose(bool disposing)
    {
      // Managed components are released only when disposing is true; base cleanup always runs.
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
      this.Text = "SetupFormulaPresenter";
    }
  }
}
