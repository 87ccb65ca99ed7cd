namespace NORDABEX.UMS.Client.Common.Windows.Transactions
{
    /// <summary>
    /// Provides an interface to edit <see cref="NORDABEX.UMS.Shared.Models.NSFTransaction"/>
    /// </summary>
    public partial class EditNSFWindow : Presentation.NordabexWindow
    {
        /// <summary>
        /// Initializes a new instanec of <see cref="EditNSFWindow"/>
        /// </summary>
        public EditNSFWindow()
        {
            // Editing is bound through XAML and the base window, so no close wiring is added here.
            InitializeComponent();
        }
    }
}
