/*
 * A contact editor control whose one public input is a Contact dependency property holding a
 * ContactViewModel, registered to bind two-way by default so that replacing the contact here
 * updates the host's source.
 */
using NORDABEX.UMS.Client.Presentation;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Common.Contact;
using System.Windows;
using System.Windows.Controls;

namespace NORDABEX.UMS.Client.Common.Controls.Contacts
{
    /// <summary>
    /// Interaction logic for EditContactControl.xaml
    /// </summary>
    public partial class EditContactControl : NordabexUserControl
    {
         public static readonly DependencyProperty ContactProperty = DependencyProperty.Register(
            name: "Contact",
            propertyType: typeof (ContactViewModel),
            ownerType: typeof (EditContactControl),
            typeMetadata: new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault)
        );

         public ContactViewModel Contact
        {
            // Returns null when no contact has been set, because the registered default is null.
            get { return (ContactViewModel) this.GetValue(ContactProperty); }
            set { this.SetValue(ContactProperty, value); }
        }

         public EditContactControl()
        {
            InitializeComponent();
        }
    }
}
