/*
 * Places a new SetupMeterSizeView in the shared element-host form and creates a designer container
 * that is released with the form.
 */
namespace NORDABEX.UMS.Client.Forms.Inventory
{
  using NORDABEX.UMS.Client.Presentation.Forms;
  using NORDABEX.UMS.Client.Views.Inventory;

  /// <summary>
  /// The host form for <see cref="SetupMeterSizeView"/>.
  /// </summary>
  public class SetupMeterSizePresenter : NordabexBaseElementHostForm
  {
    /// <summary>
    /// Required designer container.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    public SetupMeterSizePresenter()
      : base(new SetupMeterSizeView(), true)
    {
      this.InitializeComponent();
    }

    protected override void Dispose(bool disposing)
    {
      // The container is disposed only when disposing is true and it was created; base.Dispose
      // always follows.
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
      this.Text = "SetupMeterSizePresenter";
    }
  }
}
