/*
 * A WPF user control whose code-behind loads its XAML markup and declares five dependency
 * properties: an item source, a selected item, and three commands named add, edit and delete. It
 * keeps no state of its own, since every value lives in the dependency property system. Of the
 * five, only the selection is registered to flow back to a binding source by default.
 */
using System.Collections;
using System.Windows;
using System.Windows.Controls;

namespace NORDABEX.UMS.Client.Common.Controls.Common.Phone
{
    /// <summary>
    /// Interaction logic for PhoneInfoCardListControl.xaml
    /// </summary>
    public partial class PhoneInfoCardListControl : UserControl
    {
        /// <summary>
        /// Typed as the non-generic IEnumerable so any collection can be bound. Plain
        /// PropertyMetadata gives a null default and leaves bindings one-way unless a Mode is
        /// given.
        /// </summary>
        public static readonly DependencyProperty ItemsSourceProperty = DependencyProperty.Register("ItemsSource", typeof(IEnumerable), typeof(PhoneInfoCardListControl), new PropertyMetadata(null));

        public IEnumerable ItemsSource
        {
            get { return (IEnumerable)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        /// <summary>
        /// BindsTwoWayByDefault sends a changed selection back to the bound source without
        /// Mode=TwoWay. The object type accepts any item type.
        /// </summary>
        public static readonly DependencyProperty SelectedItemProperty = DependencyProperty.Register("SelectedItem", typeof(object), typeof(PhoneInfoCardListControl), new FrameworkPropertyMetadata(default(object), FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public object SelectedItem
        {
            get { return GetValue(SelectedItemProperty); }
            set { SetValue(SelectedItemProperty, value); }
        }

        /// <summary>
        /// ICommand is written fully qualified here because System.Windows.Input is not imported.
        /// All three command properties use plain PropertyMetadata with a null default.
        /// </summary>
        public static readonly DependencyProperty AddCommandProperty = DependencyProperty.Register("AddCommand", typeof(System.Windows.Input.ICommand), typeof(PhoneInfoCardListControl), new PropertyMetadata(null));

        public System.Windows.Input.ICommand AddCommand
        {
            get { return (System.Windows.Input.ICommand)GetValue(AddCommandProperty); }
            set { SetValue(AddCommandProperty, value); }
        }

        public static readonly DependencyProperty EditCommandProperty = DependencyProperty.Register("EditCommand", typeof(System.Windows.Input.ICommand), typeof(PhoneInfoCardListControl), new PropertyMetadata(null));

        public System.Windows.Input.ICommand EditCommand
        {
            get { return (System.Windows.Input.ICommand)GetValue(EditCommandProperty); }
            set { SetValue(EditCommandProperty, value); }
        }

        public static readonly DependencyProperty DeleteCommandProperty = DependencyProperty.Register("DeleteCommand", typeof(System.Windows.Input.ICommand), typeof(PhoneInfoCardListControl), new PropertyMetadata(null));

        public System.Windows.Input.ICommand DeleteCommand
        {
            get { return (System.Windows.Input.ICommand)GetValue(DeleteCommandProperty); }
            set { SetValue(DeleteCommandProperty, value); }
        }

        /// <summary>
        /// Only loads the markup. The commands and items reach the control later through the
        /// properties above.
        /// </summary>
        public PhoneInfoCardListControl()
        {
            InitializeComponent();
        }
    }
}
