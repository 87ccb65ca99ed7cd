/*
 * Code-behind for the Cartegraph credentials view; its constructor only loads the XAML-defined
 * layout through InitializeComponent and holds no other logic.
 */
using System.Windows;
using System.Windows.Controls;
using NORDABEX.UMS.Client.Presentation;

namespace Nordabex.Ums.Cartegraph.Client.Views
{
    /// <summary>
    /// Interaction logic for auth window
    /// </summary>
    public partial class CartegraphAuthenticateView : NordabexUserControl
    {
        public CartegraphAuthenticateView()
        {
            this.InitializeComponent();
        }
    }
}
