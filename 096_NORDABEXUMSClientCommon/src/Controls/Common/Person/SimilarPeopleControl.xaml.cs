/*
 * Code-behind for a control whose markup binds to a PersonViewModel to match against and to a
 * command, supplied by the host, for using a person. PersonToMatch binds two-way by default, while
 * the command flows one way.
 */
using System.Windows;
using System.Windows.Input;
using NORDABEX.UMS.Client.ViewModels.Common.Person;
using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Common.Controls.Common.Person
{
    /// <summary>
    /// Interaction logic for SimilarPeopleControl.xaml
    /// </summary>
    public partial class SimilarPeopleControl : NordabexUserControl
    {
        public PersonViewModel PersonToMatch
        {
            get => (PersonViewModel)GetValue(PersonToMatchProperty);
            set => SetValue(PersonToMatchProperty, value);
        }

        /// <summary>
        /// Two-way by default, so if the control replaces the person, the host's bound property
        /// changes too.
        /// </summary>
        public static readonly DependencyProperty PersonToMatchProperty =
        DependencyProperty.Register("PersonToMatch", typeof(PersonViewModel), typeof(SimilarPeopleControl),
        new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public ICommand UsePersonCommand
        {
            get => (ICommand)GetValue(UsePersonCommandProperty);
            set => SetValue(UsePersonCommandProperty, value);
        }

        /// <summary>
        /// Null until the host binds a command.
        /// </summary>
        public static readonly DependencyProperty UsePersonCommandProperty =
        DependencyProperty.Register("UsePersonCommand", typeof(ICommand), typeof(SimilarPeopleControl),
        new PropertyMetadata());

        public SimilarPeopleControl()
        {
            InitializeComponent();
        }
    }
}
