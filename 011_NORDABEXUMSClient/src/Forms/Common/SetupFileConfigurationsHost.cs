namespace NORDABEX.UMS.Client.Forms.Common
{
  using System.Windows.Forms;
  using NORDABEX.UMS.Client.Presentation.Forms;
  using NORDABEX.UMS.Client.Views.Common;

  /// <summary>
  /// Host form for <see cref="SetupFileConfigurationsView"/>.
  /// </summary>
  public class SetupFileConfigurationsHost : NordabexBaseElementHostForm
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="SetupFileConfigurationsHost"/> class.
    /// </summary>
    public SetupFileConfigurationsHost()
      : base(new SetupFileConfigurationsView())
    {
      // Hosts SetupFileConfigurationsView in a resizable 400 by 400 window.
      this.InitializeComponent();
    }

    /// <summary>
    /// Initializes the form data.
    /// </summary>
    private void InitializeComponent()
    {
      this.SuspendLayout();

      this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
      this.ClientSize = new System.Drawing.Size(400, 400);
      this.Name = "SetupFileConfigurations";
      this.ResumeLayout(false);
      this.Text = "Setup File Configurations";
      this.FormBorderStyle = FormBorderStyle.Sizable;
      this.ShowIcon = false;
    }
  }
}
