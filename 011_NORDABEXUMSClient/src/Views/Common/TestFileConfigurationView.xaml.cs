namespace NORDABEX.UMS.Client.Views.Common
{
    /// <summary>
    /// The file configuration test (TestFileConfigurationHost): a data file run through an import layout; its data context is TestFileConfigurationController.
    /// </summary>
    public partial class TestFileConfigurationView
    {
        public TestFileConfigurationView()
        {
            InitializeComponent();
        }
    }
}
