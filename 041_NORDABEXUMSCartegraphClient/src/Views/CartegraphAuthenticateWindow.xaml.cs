using NORDABEX.UMS.Client.Presentation;

namespace Nordabex.Ums.Cartegraph.Client.Views
{
    /// <summary>
    /// Dialog for the Cartegraph credentials: its content is the authenticate view, which becomes the window's
    /// View for CartegraphAuthenticateController.
    /// </summary>
    public partial class CartegraphAuthenticateWindow : NordabexWindow
    {
        public CartegraphAuthenticateWindow()
        {
            InitializeComponent();
        }
    }
}
