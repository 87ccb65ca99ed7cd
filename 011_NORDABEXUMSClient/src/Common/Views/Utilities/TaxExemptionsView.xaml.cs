namespace NORDABEX.UMS.Client.Common.Views.Utilities
{
    /// <summary>
    /// Shows a utility's tax exemptions; UtilityMaintenance hosts it and hands it to its UtilityController.
    /// </summary>
    public partial class TaxExemptionsView
    {
        public TaxExemptionsView()
        {
            InitializeComponent();
        }
    }
}
