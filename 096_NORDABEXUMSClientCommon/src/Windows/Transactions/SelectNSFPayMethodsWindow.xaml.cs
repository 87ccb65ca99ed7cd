namespace NORDABEX.UMS.Client.Common.Windows.Transactions
{
    /// <summary>
    /// Provides an interface to select the pay methods for an NSF
    /// </summary>
    public partial class SelectNSFPayMethodsWindow : Presentation.NordabexWindow
    {
        /// <summary>
        /// Initializes a new instanec of <see cref="SelectNSFPayMethodsWindow"/>
        /// </summary>
        public SelectNSFPayMethodsWindow()
        {
            // Selection is bound through XAML and the base window, so no close wiring is added
            // here.
            InitializeComponent();
        }
    }
}
