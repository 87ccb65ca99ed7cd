/*
 * Code-behind for the relay client credentials editor. It is a plain UserControl whose constructor
 * loads its XAML, and it exposes one AlwaysShowNew flag that hosts can set or bind for the markup
 * to read.
 */
#region

using System.Windows;
using System.Windows.Controls;

#endregion

namespace NORDABEX.UMS.Client.Common.Controls.Admin
{
    /// <summary>
    /// Interaction logic for EditRelayClientCredentialsControl.xaml
    /// </summary>
    public partial class EditRelayClientCredentialsControl : UserControl
    {
        #region Constructors and Destructors

        /// <summary>
        /// Defaults to false, so the flag stays off unless a host sets or binds it.
        /// </summary>
        public static readonly DependencyProperty AlwaysShowNewProperty =
            DependencyProperty.Register("AlwaysShowNew", typeof(bool), typeof(EditRelayClientCredentialsControl), new PropertyMetadata(false));

        public bool AlwaysShowNew
        {
            get { return (bool)GetValue(AlwaysShowNewProperty); }
            set { SetValue(AlwaysShowNewProperty, value); }
        }

        public EditRelayClientCredentialsControl()
        {
            InitializeComponent();
        }

        #endregion
    }
}
