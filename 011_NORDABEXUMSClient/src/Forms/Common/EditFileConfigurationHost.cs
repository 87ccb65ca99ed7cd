namespace NORDABEX.UMS.Client.Forms.Common
{
  using System.Windows.Forms;
  using NORDABEX.UMS.Client.Presentation.Forms;
  using NORDABEX.UMS.Client.ViewModels;
  using NORDABEX.UMS.Client.Views.Common;

  /// <summary>
  /// Host form for editing a file configuration.
  /// </summary>
  public class EditFileConfigurationHost : NordabexBaseElementHostForm
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="EditFileConfigurationHost"/> class.
    /// </summary>
    public EditFileConfigurationHost()
      : base(new EditFileConfigurationView())
    {
      // Hosts EditFileConfigurationView; this form only sets the window size, title and border.
      this.InitializeComponent();
    }

    /// <summary>
    /// Initializes the component data.
    /// </summary>
    private void InitializeComponent()
    {
      this.SuspendLayout();

      this.BackgroundImageLayout = ImageLayout.None;
      this.ClientSize = new System.Drawing.Size(560, 590);
      this.Name = "EditFileConfiguration";
      this.ResumeLayout(false);
      this.Text = "Edit File Configuration";
      this.FormBorderStyle = FormBorderStyle.Sizable;
      this.ShowIcon = false;
    }
  }
}
