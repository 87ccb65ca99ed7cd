namespace NORDABEX.UMS.Client.Common.Windows.Transactions
{
    /// <summary>
    /// Provides an interface to edit <see cref="NORDABEX.UMS.Shared.Models.Reversal"/>
    /// </summary>
    public partial class EditReversalWindow : Presentation.NordabexWindow
    {
        /// <summary>
        /// Initializes a new instanec of <see cref="EditReversalWindow"/>
        /// </summary>
        public EditReversalWindow()
        {
            // Editing is bound through XAML and the base window, so no close wiring is added here.
            InitializeComponent();
        }
    }
}
