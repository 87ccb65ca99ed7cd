using System.Windows.Controls;

namespace Nordabex.Ums.Deployment.Shared.Views
{
    public partial class FeaturesView : UserControl
    {
        /// <summary>
        /// Code-behind for the feature tree; layout lives in XAML.
        /// </summary>
        public FeaturesView()
        {
            InitializeComponent();
        }
    }
}
