/*
 * Code-behind for a compact search control whose markup binds to a FilterConditionsViewModel, with
 * a second dependency property for the visibility of an image. It derives from the plain WPF
 * UserControl rather than NordabexUserControl.
 */
using System.Windows;
using System.Windows.Controls;
using NORDABEX.UMS.Client.Common.ViewModels.Common.FilterConditions;

namespace NORDABEX.UMS.Client.Common.Controls.Common.FilterConditions
{
    /// <summary>
    /// Interaction logic for FilterConditionsMinimalSearchControl.xaml
    /// </summary>
    public partial class FilterConditionsMinimalSearchControl : UserControl
    {
        public FilterConditionsViewModel FilterConditions
        {
            get { return (FilterConditionsViewModel)GetValue(FilterConditionsProperty); }
            set { SetValue(FilterConditionsProperty, value); }
        }

        /// <summary>
        /// Defaults to null, so bindings inside the control that point at the view model have no
        /// source until FilterConditions is set.
        /// </summary>
        public static DependencyProperty FilterConditionsProperty =
        DependencyProperty.Register("FilterConditions", typeof(FilterConditionsViewModel), typeof(FilterConditionsMinimalSearchControl),
        new FrameworkPropertyMetadata(null));

        public Visibility ImageVisibility
        {
            get { return (Visibility)GetValue(ImageVisibilityProperty); }
            set { SetValue(ImageVisibilityProperty, value); }
        }

        /// <summary>
        /// Defaults to Visibility.Visible, so the image shows unless a caller sets Collapsed or
        /// Hidden. The getter's cast to Visibility holds because the property is registered with
        /// that type.
        /// </summary>
        public static DependencyProperty ImageVisibilityProperty =
        DependencyProperty.Register("ImageVisibility", typeof(Visibility), typeof(FilterConditionsMinimalSearchControl),
        new FrameworkPropertyMetadata(Visibility.Visible));

        public FilterConditionsMinimalSearchControl()
        {
            InitializeComponent();
        }
    }
}
