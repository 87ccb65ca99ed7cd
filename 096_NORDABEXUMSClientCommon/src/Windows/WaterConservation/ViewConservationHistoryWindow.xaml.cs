using System.Windows.Controls;

namespace NORDABEX.UMS.Client.Common.Windows.WaterConservation
{
    /// <summary>
    /// Interaction logic for the ViewConservationHistoryWindow.xaml window.
    /// </summary>
    public partial class ViewConservationHistoryWindow : Presentation.NordabexWindow
    {
        /// <summary>
        /// Initializes a new instance of <see cref="ViewConservationHistoryWindow"/>
        /// </summary>
        public ViewConservationHistoryWindow()
        {
            // The view model is set by the base window, so this window adds no close wiring of its
            // own.
            InitializeComponent();
        }
    }
}
