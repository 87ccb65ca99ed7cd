/*
 * Code-behind for the user editor. The constructor loads the XAML, and a User dependency property
 * carries the UserViewModel supplied by the host, which the markup's bindings can read through
 * this control.
 */
#region

using System.Windows;
using System.Windows.Controls;
using NORDABEX.UMS.Client.ViewModels.Admin;
using NORDABEX.UMS.Client.ViewModels.Common;

#endregion

namespace NORDABEX.UMS.Client.Common.Controls.Admin
{
    /// <summary>
    /// Interaction logic for EditUserControl.xaml
    /// </summary>
    public partial class EditUserControl : UserControl
    {
        #region Constructors and Destructors
        /// <summary>
        /// With no metadata given, User starts as null until the host sets or binds a view model.
        /// </summary>
        public static readonly DependencyProperty UserProperty = DependencyProperty.Register("User",
            typeof(UserViewModel), typeof(EditUserControl));

        public UserViewModel User
        {
            get { return (UserViewModel)GetValue(UserProperty); }
            set { SetValue(UserProperty, value); }
        }

        public EditUserControl()
        {
            InitializeComponent();
        }
        #endregion
    }
}
