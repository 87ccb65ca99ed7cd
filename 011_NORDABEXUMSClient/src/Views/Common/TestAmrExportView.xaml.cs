namespace NORDABEX.UMS.Client.Views.Common
{
    /// <summary>
    /// The AMR export test (TestAmrExportHost): the export layout tried with a chosen sort; its data context is TestAmrExportController.
    /// </summary>
    public partial class TestAmrExportView
    {
        public TestAmrExportView()
        {
            InitializeComponent();
        }
    }
}
