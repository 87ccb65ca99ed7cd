using System.Windows;
using System.Windows.Controls;
using NORDABEX.UMS.Client.Presentation.Windows;

namespace NORDABEX.UMS.Client.Common.Controls.Utility
{
    /// <summary>
    /// Interaction logic for EditTestResultDetailsControl.xaml
    /// </summary>
    public partial class EditTestResultDetailsControl : UserControl
    {
        /// <summary>
        /// The XAML holds just an empty grid, so the control shows nothing until content is added
        /// to it.
        /// </summary>
        public EditTestResultDetailsControl()
        {
            InitializeComponent();
        }
    }
}
