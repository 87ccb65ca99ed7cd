using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Forms
{
    /// <summary>
    /// Interaction logic for AboutWindow.xaml
    /// </summary>
    public partial class AboutWindow : NordabexWindow
    {
        /// <summary>
        /// The window content is defined entirely in the XAML.
        /// </summary>
        public AboutWindow()
        {
            this.InitializeComponent();
        }
    }
}
