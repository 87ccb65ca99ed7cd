/*
 * Hosts a new SetupInventoryView in the element-host base form and creates a designer container
 * that is released together with the form.
 */
namespace NORDABEX.UMS.Client.Forms.Inventory
{
  using NORDABEX.UMS.Client.Presentation.Forms;
  using NORDABEX.UMS.Client.Views.Inventory;

  /// <summary>
  /// The host form for <see cref="SetupInventoryView"/>.
  /// </summary>
  public class SetupInventoryPresenter : NordabexBaseElementHostForm
  {
    /// <summary>
    /// Required designer container.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    public SetupInventoryPresenter()
      : base(new SetupInventoryView(), true)
    {
      this.InitializeComponent();
    }

    protected override void Dispose(bool disposing)
    {
      // The null check skips a container that was never created, and base.Dispose runs in every
      // case.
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
      this.Text = "SetupInventoryPresenter";
    }
  }
}
