using NORDABEX.UMS.Client.Presentation;

namespace UsageSplitterClient
{
    /// <summary>
    /// Interaction logic for UsageSplitterView.xaml
    /// </summary>
    public partial class UsageSplitterView : NordabexUserControl
    {
        /// <summary>
        /// The add-in sets the presenter and the UsageSplitterController as data context after
        /// construction.
        /// </summary>
        public UsageSplitterView() => InitializeComponent();
    }
}
