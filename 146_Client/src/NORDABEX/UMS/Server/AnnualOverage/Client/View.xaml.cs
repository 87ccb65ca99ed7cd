using System.Windows;
using System.Windows.Controls;
using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Server.AnnualOverage.Client
{
    /// <summary>
    /// Interaction logic for View.xaml
    /// </summary>
    public partial class View : NordabexUserControl
    {
        /// <summary>
        /// The add-in host supplies the data context and presenter after construction.
        /// </summary>
        public View() => InitializeComponent();
    }
}
