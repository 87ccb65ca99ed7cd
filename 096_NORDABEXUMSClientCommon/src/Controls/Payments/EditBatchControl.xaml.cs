/*
 * Code-behind for a XAML control; the constructor builds the markup-defined element tree through
 * InitializeComponent and adds no further logic.
 */
using System.Windows;
using System.Windows.Controls;
using NORDABEX.UMS.Client.Presentation;
using NORDABEX.UMS.Client.Common.ViewModels.Payments;
using NORDABEX.UMS.Client.Common.ViewModels;

namespace NORDABEX.UMS.Client.Common.Controls.Payments
{
    public partial class EditBatchControl
    {
        public EditBatchControl()
        {
            InitializeComponent();
        }
    }
}
