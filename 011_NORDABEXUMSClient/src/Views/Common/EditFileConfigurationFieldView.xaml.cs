namespace NORDABEX.UMS.Client.Views.Common
{
    /// <summary>
    /// The file configuration field editor (EditFileConfigurationFieldHost); its data context is EditFileConfigurationFieldController.
    /// </summary>
    public partial class EditFileConfigurationFieldView
    {
        public EditFileConfigurationFieldView()
        {
            InitializeComponent();
        }
    }
}
