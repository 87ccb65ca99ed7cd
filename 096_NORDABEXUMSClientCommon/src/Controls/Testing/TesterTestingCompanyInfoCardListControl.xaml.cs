/*
 * Code-behind for a WPF card list control whose state lives entirely in dependency properties: the
 * item collection, the selected item, add and delete commands, and a flag for showing each button.
 * The host supplies these through bindings or setters, and the class adds no logic beyond
 * registering them, so any add or delete behaviour comes from the commands the host provides.
 */
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace NORDABEX.UMS.Client.Common.Controls.Testing
{
    public partial class TesterTestingCompanyInfoCardListControl : UserControl
    {
        public IEnumerable ItemsSource
        {
            get => (IEnumerable)GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }

        public object SelectedItem
        {
            get => GetValue(SelectedItemProperty);
            set => SetValue(SelectedItemProperty, value);
        }

        public ICommand AddCommand
        {
            get => (ICommand)GetValue(AddCommandProperty);
            set => SetValue(AddCommandProperty, value);
        }

        public ICommand DeleteCommand
        {
            get => (ICommand)GetValue(DeleteCommandProperty);
            set => SetValue(DeleteCommandProperty, value);
        }

        /// <summary>
        /// A plain bool rather than a Visibility value; its metadata defaults it to true, as it
        /// does for DeleteButtonVisible.
        /// </summary>
        public bool AddButtonVisible
        {
            get => (bool)GetValue(AddButtonVisibleProperty);
            set => SetValue(AddButtonVisibleProperty, value);
        }

        public bool DeleteButtonVisible
        {
            get => (bool)GetValue(DeleteButtonVisibleProperty);
            set => SetValue(DeleteButtonVisibleProperty, value);
        }

        /// <summary>
        /// Registered by a string literal rather than nameof, so the name must stay equal to the
        /// CLR property for XAML bindings to resolve it. The default is null until a source is
        /// bound.
        /// </summary>
        public static readonly DependencyProperty ItemsSourceProperty = DependencyProperty.Register("ItemsSource", typeof(IEnumerable), typeof(TesterTestingCompanyInfoCardListControl), new FrameworkPropertyMetadata(null));
        /// <summary>
        /// Binds two-way by default, so a host binding written without a Mode also receives the
        /// user's selection back.
        /// </summary>
        public static readonly DependencyProperty SelectedItemProperty = DependencyProperty.Register("SelectedItem", typeof(object), typeof(TesterTestingCompanyInfoCardListControl), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
        /// <summary>
        /// Empty metadata gives a null default until the host binds a command, and DeleteCommand is
        /// registered the same way.
        /// </summary>
        public static readonly DependencyProperty AddCommandProperty = DependencyProperty.Register(nameof(AddCommand), typeof(ICommand), typeof(TesterTestingCompanyInfoCardListControl), new PropertyMetadata());
        public static readonly DependencyProperty DeleteCommandProperty = DependencyProperty.Register(nameof(DeleteCommand), typeof(ICommand), typeof(TesterTestingCompanyInfoCardListControl), new PropertyMetadata());
        public static readonly DependencyProperty AddButtonVisibleProperty = DependencyProperty.Register(nameof(AddButtonVisible), typeof(bool), typeof(TesterTestingCompanyInfoCardListControl), new PropertyMetadata(true));
        public static readonly DependencyProperty DeleteButtonVisibleProperty = DependencyProperty.Register(nameof(DeleteButtonVisible), typeof(bool), typeof(TesterTestingCompanyInfoCardListControl), new PropertyMetadata(true));

        public TesterTestingCompanyInfoCardListControl()
        {
            InitializeComponent();
        }
    }
}
