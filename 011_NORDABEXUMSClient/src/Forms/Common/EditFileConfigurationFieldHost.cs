namespace NORDABEX.UMS.Client.Forms.Common
{
  using System.Windows.Forms;
  using NORDABEX.UMS.Client.Presentation.Forms;
  using NORDABEX.UMS.Client.Views.Common;

  /// <summary>
  /// Host forms for the <see cref="EditFileConfigurationFieldView"/> class.
  /// </summary>
  public class EditFileConfigurationFieldHost : NordabexBaseElementHostForm
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="EditFileConfigurationFieldHost"/> class.
    /// </summary>
    public EditFileConfigurationFieldHost()
      : base(new EditFileConfigurationFieldView())
    {
      // The view is handed to the base host before the window properties are set.
      this.InitializeComponent();
    }

    /// <summary>
    /// Initializes the component data.
    /// </summary>
    private void InitializeComponent()
    {
      this.SuspendLayout();

      this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
      this.ClientSize = new System.Drawing.Size(400, 400);
      this.Name = "EditFileConfigurationField";
      this.ResumeLayout(false);
      this.Text = "Edit File Configuration Field";
      this.FormBorderStyle = FormBorderStyle.Sizable;
      this.ShowIcon = false;
    }

    /// <summary>
    /// Overrides the behaving when requesting to close the form.
    /// </summary>
    /// <param name="result">Whether the result is true or false.</param>
    public override void OnRequestClose(bool? result)
    {
      // A null result or false closes with Cancel; only an explicit true gives OK.
      this.DialogResult = result.HasValue && result.Value ? DialogResult.OK : DialogResult.Cancel;
      this.Close();
    }
  }
}
