/*
 * Code-behind for a user control that receives a FilterConditionsViewModel through a dependency
 * property so its markup can bind to it, and that exposes its named grid read-only to callers.
 */
using System.Windows;
using NORDABEX.UMS.Client.Common.ViewModels.Common.FilterConditions;
using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Common.Controls.Common.FilterConditions
{
    /// <summary>
    /// Interaction logic for FilterConditionsDataGridControl.xaml
    /// </summary>
    public partial class FilterConditionsDataGridControl : NordabexUserControl
    {
        public FilterConditionsViewModel FilterConditions
        {
            get => (FilterConditionsViewModel)GetValue(FilterConditionsProperty);
            set => SetValue(FilterConditionsProperty, value);
        }

        /// <summary>
        /// Registered with a null default, so FilterConditions reads null until a binding or a
        /// caller assigns it.
        /// </summary>
        public static DependencyProperty FilterConditionsProperty =
        DependencyProperty.Register("FilterConditions", typeof(FilterConditionsViewModel), typeof(FilterConditionsDataGridControl),
        new FrameworkPropertyMetadata((object)null));

        public FilterConditionsDataGridControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returns the grid element named _DataGrid in the XAML, so outside code can reach its
        /// columns or selection without walking the visual tree.
        /// </summary>
        public System.Windows.Controls.DataGrid DataGrid
        {
            get => _DataGrid;
        }
    }
}
