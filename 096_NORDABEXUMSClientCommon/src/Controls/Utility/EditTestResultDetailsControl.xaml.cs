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
        /// Edits the test date, result and note of the data context's active test result.
        /// </summary>
        public EditTestResultDetailsControl()
        {
            InitializeComponent();
        }
    }
}
