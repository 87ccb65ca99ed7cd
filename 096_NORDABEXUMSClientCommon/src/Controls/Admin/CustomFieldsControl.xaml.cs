/*
 * Code-behind for a custom fields control. The constructor loads its XAML markup. An IsEditEnabled
 * dependency property gives a host or a binding one flag for the markup to use in turning editing
 * on or off.
 */
#region

using NORDABEX.UMS.Client.Presentation;
using System.Windows;

#endregion

namespace NORDABEX.UMS.Client.Common.Controls.Admin
{
    /// <summary>
    /// Interaction logic for CustomFieldsControl.xaml
    /// </summary>
    public partial class CustomFieldsControl : NordabexUserControl
    {
        /// <summary>
        /// Registered with a default of true, so editing stays enabled until a host sets or binds
        /// the value to false.
        /// </summary>
        public static readonly DependencyProperty IsEditEnabledProperty =
                   DependencyProperty.Register("IsEditEnabled", typeof(bool), typeof(CustomFieldsControl),
                   new PropertyMetadata(true));
        public bool IsEditEnabled
        {
            get
            {
                return (bool)this.GetValue(IsEditEnabledProperty);
            }
            set
            {
                this.SetValue(IsEditEnabledProperty, value);
            }
        }

        #region Constructors and Destructors

        public CustomFieldsControl()
        {
            InitializeComponent();
        }

        #endregion
    }
}
