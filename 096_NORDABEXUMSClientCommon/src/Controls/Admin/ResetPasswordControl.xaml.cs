/*
 * Code-behind for the reset password view, built on NordabexUserControl. Its constructor loads the
 * XAML, and a User dependency property holds the UserViewModel the host passes in.
 */
#region

using NORDABEX.UMS.Client.Presentation;
using System.Windows;
using NORDABEX.UMS.Client.ViewModels.Admin;
using NORDABEX.UMS.Client.ViewModels.Common;

#endregion

namespace NORDABEX.UMS.Client.Common.Controls.Admin
{
    /// <summary>
    /// Interaction logic for ResetPasswordControl.xaml
    /// </summary>
    public partial class ResetPasswordControl : NordabexUserControl
    {
        /// <summary>
        /// Registered for ResetPasswordControl, so it is separate from EditUserControl's own User
        /// property, and it starts as null.
        /// </summary>
        public static readonly DependencyProperty UserProperty = DependencyProperty.Register("User",
           typeof(UserViewModel), typeof(ResetPasswordControl));

        public UserViewModel User
        {
            get { return (UserViewModel)GetValue(UserProperty); }
            set { SetValue(UserProperty, value); }
        }

        public ResetPasswordControl()
        {
            InitializeComponent();
        }
    }
}
