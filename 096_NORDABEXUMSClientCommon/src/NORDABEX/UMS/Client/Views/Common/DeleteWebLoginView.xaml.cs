using System.Windows;
using System.Windows.Controls;
using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Views.Common
{
    /// <summary>
    /// Interaction logic for DeleteWebLoginView.xaml
    /// </summary>
    public partial class DeleteWebLoginView : NordabexUserControl
    {
        /// <summary>
        /// Screen for deleting a web login; the markup defines no content or bindings of its own.
        /// </summary>
        public DeleteWebLoginView()
        {
            InitializeComponent();
        }
    }
}
