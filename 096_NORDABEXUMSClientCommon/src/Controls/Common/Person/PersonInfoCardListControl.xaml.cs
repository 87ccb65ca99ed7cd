/*
 * Code-behind for a control that shows a list of person cards and passes add and delete actions to
 * commands supplied by its host. Its dependency properties carry the item source, the selected
 * item, the two commands and two flags for the buttons' visibility, all meant to be bound from
 * markup. SelectedItem binds two-way by default, so a selection made in the control flows back to
 * the host's view model.
 */
using System.Collections;
using System.Windows;
using System.Windows.Input;
using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Common.Controls.Common.Person
{
    /// <summary>
    /// Interaction logic for PersonInfoCardListControl.xaml
    /// </summary>
    public partial class PersonInfoCardListControl : NordabexUserControl
    {
        /// <summary>
        /// Typed as a plain IEnumerable so any collection of card items can be bound; the default
        /// is null.
        /// </summary>
        public IEnumerable ItemsSource
        {
            get => (IEnumerable)GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }

        public static readonly DependencyProperty ItemsSourceProperty =
        DependencyProperty.Register("ItemsSource", typeof(IEnumerable), typeof(PersonInfoCardListControl),
        new FrameworkPropertyMetadata(null));

        public object SelectedItem
        {
            get => GetValue(SelectedItemProperty);
            set => SetValue(SelectedItemProperty, value);
        }

        /// <summary>
        /// BindsTwoWayByDefault lets a plain binding on SelectedItem write selection changes back
        /// without Mode=TwoWay.
        /// </summary>
        public static readonly DependencyProperty SelectedItemProperty =
        DependencyProperty.Register("SelectedItem", typeof(object), typeof(PersonInfoCardListControl),
        new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public ICommand AddCommand
        {
            get => (ICommand)GetValue(AddCommandProperty);
            set => SetValue(AddCommandProperty, value);
        }

        /// <summary>
        /// Empty metadata leaves AddCommand null until the host supplies one; DeleteCommand below
        /// is registered the same way.
        /// </summary>
        public static readonly DependencyProperty AddCommandProperty =
        DependencyProperty.Register("AddCommand", typeof(ICommand), typeof(PersonInfoCardListControl),
        new PropertyMetadata());

        public ICommand DeleteCommand
        {
            get => (ICommand)GetValue(DeleteCommandProperty);
            set => SetValue(DeleteCommandProperty, value);
        }

        public static readonly DependencyProperty DeleteCommandProperty =
        DependencyProperty.Register("DeleteCommand", typeof(ICommand), typeof(PersonInfoCardListControl),
        new PropertyMetadata());

        public bool AddButtonVisible
        {
            get => (bool)GetValue(AddButtonVisibleProperty);
            set => SetValue(AddButtonVisibleProperty, value);
        }

        /// <summary>
        /// Defaults to true, so AddButtonVisible reads true unless the host sets false;
        /// DeleteButtonVisible below has the same default.
        /// </summary>
        public static readonly DependencyProperty AddButtonVisibleProperty =
        DependencyProperty.Register("AddButtonVisible", typeof(bool), typeof(PersonInfoCardListControl),
        new PropertyMetadata(true));

        public bool DeleteButtonVisible
        {
            get => (bool)GetValue(DeleteButtonVisibleProperty);
            set => SetValue(DeleteButtonVisibleProperty, value);
        }

        public static readonly DependencyProperty DeleteButtonVisibleProperty =
        DependencyProperty.Register("DeleteButtonVisible", typeof(bool), typeof(PersonInfoCardListControl),
        new PropertyMetadata(true));

        public PersonInfoCardListControl()
        {
            InitializeComponent();
        }
    }
}
