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
        /// Screen for deleting a web login: lists the login's locations to delete one.
        /// </summary>
        public DeleteWebLoginView()
        {
            InitializeComponent();
        }
    }
}
