namespace NORDABEX.UMS.Client.Forms.Common
{
  using NORDABEX.UMS.Client.Presentation.Forms;
  using NORDABEX.UMS.Client.Views.Common;
  using System.Windows.Forms;

  /// <summary>
  /// Host form for <see cref="TestAmrExportView"/>.
  /// </summary>
  public class TestAmrExportHost : NordabexBaseElementHostForm
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="TestAmrExportHost"/> class.
    /// </summary>
    public TestAmrExportHost()
      : base(new TestAmrExportView())
    {
      // Hosts TestAmrExportView in a resizable 480 by 480 window.
      this.InitializeComponent();
    }

    /// <summary>
    /// Initializes the form data.
    /// </summary>
    private void InitializeComponent()
    {
      this.SuspendLayout();

      this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
      this.ClientSize = new System.Drawing.Size(480, 480);
      this.Name = "TestAmrExport";
      this.ResumeLayout(false);
      this.Text = "Test AMR Export";
      this.FormBorderStyle = FormBorderStyle.Sizable;
      this.ShowIcon = false;
    }
  }
}
