using System.Windows.Controls;

using NORDABEX.UMS.Client.Presentation;

using NORDABEX.UMS.Client.DrabeRioClient;

namespace NORDABEX.UMS.Client.DrabeRioClient
{
    /// <summary>
    /// Interaction logic for View.xaml
    /// </summary>
    public partial class View : NordabexUserControl
    {
        /// <summary>
        /// The data context and presenter are assigned by Controller.Show.
        /// </summary>
        public View()
        {
            InitializeComponent();
        }
    }
}
