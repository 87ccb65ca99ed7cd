/*
 * Code-behind for a simple name control with one IsReadOnly dependency property; it derives from
 * the plain WPF UserControl.
 */
using System.Windows;
using System.Windows.Controls;

namespace NORDABEX.UMS.Client.Common.Controls.Common.Person
{
    /// <summary>
    /// Interaction logic for SimplePersonNameControl.xaml
    /// </summary>
    public partial class SimplePersonNameControl : UserControl
    {
        public bool IsReadOnly
        {
            get => (bool)GetValue(IsReadOnlyProperty);
            set => SetValue(IsReadOnlyProperty, value);
        }

        /// <summary>
        /// Defaults to false and binds one-way by default, so the control never writes IsReadOnly
        /// back to the host.
        /// </summary>
        public static readonly DependencyProperty IsReadOnlyProperty =
        DependencyProperty.Register("IsReadOnly", typeof(bool), typeof(SimplePersonNameControl),
        new PropertyMetadata(false));

        public SimplePersonNameControl()
        {
            InitializeComponent();
        }
    }
}
