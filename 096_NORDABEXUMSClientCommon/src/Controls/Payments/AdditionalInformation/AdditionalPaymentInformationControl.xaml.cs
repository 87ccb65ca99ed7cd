namespace NORDABEX.UMS.Client.Common.Controls.Payments.AdditionalInformation
{
    using System.Windows.Controls;
    using System.Windows.Data;

    /// <summary>
    /// Interaction logic for AdditionalPaymentInformationControl.xaml
    /// </summary>
    public partial class AdditionalPaymentInformationControl : UserControl
    {
        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="AdditionalPaymentInformationControl"/> class.
        /// </summary>
        public AdditionalPaymentInformationControl()
        {
            // No handlers are attached in code; DatePicker_SelectedDateChanged has to be wired
            // from markup.
            this.InitializeComponent();
        }

        #endregion

        #region Methods

        /// <summary>
        /// The date picker_ selected date changed.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void DatePicker_SelectedDateChanged(object sender, SelectionChangedEventArgs e)
        {
            // If sender is not a DatePicker, dp is null and the calls that follow throw.
            var dp = sender as DatePicker;
            var bindingExpression = BindingOperations.GetBindingExpression(dp, DatePicker.SelectedDateProperty);
            // The data item is read and then discarded.
            _ = bindingExpression.DataItem;
            System.Console.WriteLine(dp.SelectedDate.ToString());
        }

        #endregion
    }
}
