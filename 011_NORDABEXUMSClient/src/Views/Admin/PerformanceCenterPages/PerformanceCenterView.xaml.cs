using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Views.Admin.PerformanceCenterPages
{
    /// <summary>
    /// The performance center as PerformanceCenterHost shows it: the page list and frame of
    /// <see cref="PerformanceCenterShell"/>.
    /// </summary>
    public partial class PerformanceCenterView : NordabexUserControl
    {
        public PerformanceCenterView()
        {
            InitializeComponent();
        }
    }
}
