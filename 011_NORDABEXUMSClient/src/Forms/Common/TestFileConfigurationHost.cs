namespace NORDABEX.UMS.Client.Forms.Common
{
  using NORDABEX.UMS.Client.Presentation.Forms;
  using NORDABEX.UMS.Client.Views.Common;
  using System.Windows.Forms;

  /// <summary>
  /// Host form for <see cref="TestFileConfigurationView"/>.
  /// </summary>
  public class TestFileConfigurationHost : NordabexBaseElementHostForm
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="TestFileConfigurationHost"/> class.
    /// </summary>
    public TestFileConfigurationHost()
      : base(new TestFileConfigurationView())
    {
      // The minimum size of 300 by 300 stops the resizable window from shrinking below a usable
      // layout.
      this.InitializeComponent();
    }

    /// <summary>
    /// Initializes the form data.
    /// </summary>
    private void InitializeComponent()
    {
      this.SuspendLayout();

      this.BackgroundImageLayout = ImageLayout.None;
      this.ClientSize = new System.Drawing.Size(350, 350);
      this.MinimumSize = new System.Drawing.Size(300, 300);
      this.Name = "TestFileConfiguration";
      this.ResumeLayout(false);
      this.Text = "Test File Configuration";
      this.FormBorderStyle = FormBorderStyle.Sizable;
      this.MaximizeBox = true;
      this.ShowIcon = false;
      this.TopMost = false;
    }
  }
}
