/*
 * A Windows Forms host that passes a new ExpiringRecurringCreditCardsView to
 * NordabexBaseElementHostForm and sets up the designer container.
 */
namespace NORDABEX.UMS.Client.Views.Payments
{
  using NORDABEX.UMS.Client.Presentation.Forms;

  /// <summary>
  /// The host form for <see cref="ExpiringRecurringCreditCardsView"/>.
  /// </summary>
  public class ExpiringRecurringCreditCardsPresenter : NordabexBaseElementHostForm
  {
    /// <summary>
    /// Required designer container.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    public ExpiringRecurringCreditCardsPresenter()
      : base(new ExpiringRecurringCreditCardsView(), true)
    {
      this.InitializeComponent();
    }

    /// <summary>
    /// Frees the designer container only on explicit disposal, then always passes control to the
    /// base form.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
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
      this.Text = "ExpiringRecurringCreditCardsPresenter";
    }
  }
}
