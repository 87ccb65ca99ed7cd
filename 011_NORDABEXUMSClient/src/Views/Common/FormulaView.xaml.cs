using System.Windows;
using System.Windows.Controls;

namespace NORDABEX.UMS.Client.Views.Common
{
    /// <summary>
    /// Interaction logic for FormulaView.xaml
    /// </summary>
    public partial class FormulaView
    {
        /// <summary>
        /// All content is defined in the XAML; there is no code-behind logic.
        /// </summary>
        public FormulaView()
        {
            InitializeComponent();
        }
    }
}
