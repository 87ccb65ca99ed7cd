/*
 * Code-behind for a WPF control derived from NordabexUserControl that adds no logic; its
 * constructor only loads the XAML content. The StyleCop SA1649 suppression allows the summary to
 * name the .xaml file.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;
using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Common.Controls.Company
{
    /// <summary>
    /// SetupDeferredChargeControl.xaml interaction logic
    /// </summary>
    [SuppressMessage("Microsoft.StyleCop.CSharp.ReadabilityRules", "SA1649:FileHeaderFileNameDocumentationMustMatchTypeName", Justification = "Reviewed. Suppression is OK here.")]
    public partial class SetupDeferredChargeControl : NordabexUserControl
    {
        public SetupDeferredChargeControl()
        {
            this.InitializeComponent();
        }
    }
}
