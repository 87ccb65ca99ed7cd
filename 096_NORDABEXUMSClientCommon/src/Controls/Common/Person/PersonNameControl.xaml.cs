/*
 * Code-behind for a person name editor whose dependency properties carry a list of titles, the
 * chosen TitleViewModel, the PersonViewModel being edited and a command for adding a title.
 * SelectedTitle and Person bind two-way by default, so changes made in the control reach the
 * host's view models. The title list, the command and the add-button flag bind one way by default.
 */
using System.Collections;
using System.Windows;
using System.Windows.Input;
using NORDABEX.UMS.Client.ViewModels.Common.Person;
using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Common.Controls.Common.Person
{
    /// <summary>
    /// Interaction logic for PersonNameControl.xaml
    /// </summary>
    public partial class PersonNameControl : NordabexUserControl
    {
        public IEnumerable TitleItemsSource
        {
            get => (IEnumerable)GetValue(TitleItemsSourceProperty);
            set => SetValue(TitleItemsSourceProperty, value);
        }

        /// <summary>
        /// FrameworkPropertyMetadataOptions.None keeps the default one-way binding, so the control
        /// only reads the list.
        /// </summary>
        public static readonly DependencyProperty TitleItemsSourceProperty =
        DependencyProperty.Register("TitleItemsSource", typeof(IEnumerable), typeof(PersonNameControl),
        new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.None));

        public TitleViewModel SelectedTitle
        {
            get => (TitleViewModel)GetValue(SelectedTitleProperty);
            set => SetValue(SelectedTitleProperty, value);
        }

        /// <summary>
        /// The two-way default lets the chosen title write back to the host without Mode=TwoWay in
        /// the binding.
        /// </summary>
        public static readonly DependencyProperty SelectedTitleProperty =
        DependencyProperty.Register("SelectedTitle", typeof(TitleViewModel), typeof(PersonNameControl),
        new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public ICommand TitleAddCommand
        {
            get => (ICommand)GetValue(TitleAddCommandProperty);
            set => SetValue(TitleAddCommandProperty, value);
        }

        public static readonly DependencyProperty TitleAddCommandProperty =
        DependencyProperty.Register("TitleAddCommand", typeof(ICommand), typeof(PersonNameControl),
        new PropertyMetadata());

        public PersonViewModel Person
        {
            get => (PersonViewModel)GetValue(PersonProperty);
            set => SetValue(PersonProperty, value);
        }

        /// <summary>
        /// Two-way by default, so if the control assigns a different PersonViewModel, the host's
        /// bound property is updated as well.
        /// </summary>
        public static readonly DependencyProperty PersonProperty =
        DependencyProperty.Register("Person", typeof(PersonViewModel), typeof(PersonNameControl),
        new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public bool TitleAddButtonVisible
        {
            get => (bool)GetValue(TitleAddButtonVisibleProperty);
            set => SetValue(TitleAddButtonVisibleProperty, value);
        }

        /// <summary>
        /// Empty metadata gives the bool default, false, so TitleAddButtonVisible reads false until
        /// set, unlike AddButtonVisible in the card list, which defaults to true.
        /// </summary>
        public static readonly DependencyProperty TitleAddButtonVisibleProperty =
        DependencyProperty.Register("TitleAddButtonVisible", typeof(bool), typeof(PersonNameControl),
        new PropertyMetadata());

        public PersonNameControl()
        {
            InitializeComponent();
        }
    }
}
