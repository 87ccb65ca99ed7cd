/*
 * A NordabexUserControl that exposes a PersonViewModel through the Person dependency property. Its
 * constructor loads the XAML markup, and its template hook only defers to the base class.
 */
using NORDABEX.UMS.Client.Presentation;
using NORDABEX.UMS.Client.ViewModels.Common.Person;
using System.Windows;

namespace NORDABEX.UMS.Client.Common.Controls.Common.Person
{
    /// <summary>
    /// Interaction logic for EditPersonControl.xaml
    /// </summary>
    public partial class EditPersonControl : NordabexUserControl
    {
        /// <summary>
        /// BindsTwoWayByDefault means a binding with no explicit Mode also writes a replaced
        /// PersonViewModel back to its source. The default value is null.
        /// </summary>
        public static readonly DependencyProperty PersonProperty = DependencyProperty.Register("Person", typeof(PersonViewModel), typeof(EditPersonControl), new FrameworkPropertyMetadata(default, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public PersonViewModel Person
        {
            get { return (PersonViewModel)GetValue(PersonProperty); }
            set { SetValue(PersonProperty, value); }
        }

        public EditPersonControl()
        {
            InitializeComponent();
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
        }
    }
}
