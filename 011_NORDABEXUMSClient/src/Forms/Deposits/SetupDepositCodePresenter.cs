/*
 * Hosts a new SetupDepositCodeView in the shared element-host form by passing it and true to the
 * base constructor, and owns a designer container released on disposal.
 */
namespace NORDABEX.UMS.Client.Forms.Deposits
{
  using NORDABEX.UMS.Client.Presentation.Forms;
  using NORDABEX.UMS.Client.Views.Deposits;

  /// <summary>
  /// The host form for <see cref="SetupDepositCodeView"/>.
  /// </summary>
  public class SetupDepositCodePresenter : NordabexBaseElementHostForm
  {
    /// <summary>
    /// Required designer container.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    public SetupDepositCodePresenter()
      : base(new SetupDepositCodeView(), true)
    {
      this.InitializeComponent();
    }

    protected override void Dispose(bool disposing)
    {
      // The container is released only on managed disposal, and the null check skips it if
      // InitializeComponent never assigned it.
      if (disposing && this.components != null)
      {
        this.components.Dispose();
      }

      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Text = "SetupDepositCodePresenter";
    }
  }
}
