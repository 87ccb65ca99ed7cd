/*
 * A reusable WPF user control that lets a host bind a BaseLimitOptionsViewModel and an Orientation
 * onto it as dependency properties. The constructor only loads the control's XAML markup.
 */
using NORDABEX.UMS.Client.ViewModels.Common;
using System.Windows;
using System.Windows.Controls;

namespace NORDABEX.UMS.Client.Common.Controls.Common
{
    /// <summary>
    /// Interaction logic for BaseLimitOptionsControl.xaml
    /// </summary>
    public partial class BaseLimitOptionsControl : UserControl
    {
        /// <summary>
        /// Registered as "BaseLimitOptions" to match the wrapper below, so XAML setters and
        /// bindings find it. The value stays null until a host supplies a view model.
        /// </summary>
        public static DependencyProperty BaseLimitOptionsProperty = DependencyProperty.Register("BaseLimitOptions", typeof(BaseLimitOptionsViewModel), typeof(BaseLimitOptionsControl), new FrameworkPropertyMetadata(null));

        public BaseLimitOptionsViewModel BaseLimitOptions
        {
            // Bindings and styles call GetValue and SetValue directly, so any logic added to this
            // wrapper would not run for them.
            get => (BaseLimitOptionsViewModel)GetValue(BaseLimitOptionsProperty);
            set => SetValue(BaseLimitOptionsProperty, value);
        }

        /// <summary>
        /// Defaults to Orientation.Vertical when no host sets a value.
        /// </summary>
        public static DependencyProperty OrientationProperty = DependencyProperty.Register("Orientation", typeof(Orientation), typeof(BaseLimitOptionsControl), new FrameworkPropertyMetadata(Orientation.Vertical));

        public Orientation Orientation
        {
            get => (Orientation)GetValue(OrientationProperty);
            set => SetValue(OrientationProperty, value);
        }

        public BaseLimitOptionsControl()
        {
            InitializeComponent();
        }
    }
}
