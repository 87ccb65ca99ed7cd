using System.Windows.Controls;

namespace NORDABEX.UMS.Client.Common.Windows.UDC
{
    /// <summary>
    /// Allows the editing of a <see cref="Shared.Models.UDC"/>
    /// </summary>
    public partial class EditUDCWindow
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EditUDCWindow"/> class.
        /// </summary>
        public EditUDCWindow()
        {
            // Editing is bound through XAML and the base window, so no close wiring is added here.
            InitializeComponent();
        }
    }
}
