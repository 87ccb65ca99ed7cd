/*
 * Code-behind for a notes view that adds no behaviour of its own beyond loading its XAML-defined
 * content.
 */
using System.Windows.Controls;

namespace NORDABEX.UMS.Client.Common.Controls.Admin.ApplicationSetup
{
    /// <summary>
    /// Interaction logic for ApplicationSetupNotesControl.xaml
    /// </summary>
    public partial class ApplicationSetupNotesControl : UserControl
    {
        #region Constructors

        public ApplicationSetupNotesControl()
        {
            InitializeComponent();
        }

        #endregion Constructors
    }
}
