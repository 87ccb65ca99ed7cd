using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Common.Controls.Company
{
    /// <summary>
    /// EditACHProfilesControl.xaml interaction logic
    /// </summary>
    [SuppressMessage("Microsoft.StyleCop.CSharp.ReadabilityRules", 
        "SA1649:FileHeaderFileNameDocumentationMustMatchTypeName",
        Justification = "Reviewed. Suppression is OK here.")]
    public partial class EditACHProfilesControl : NordabexUserControl
    {
        /// <summary>
        /// Static so one delegate serves every instance; the sender identifies which control
        /// finished loading.
        /// </summary>
        private static void EditACHProfilesControl_Loaded(object sender, RoutedEventArgs e)
        {
            EditACHProfilesControl control = sender as EditACHProfilesControl;
            if (control == null)
            {
                return;
            }

            // Focus has to be set both ways here to get this to work.
            // First attempt shows the border of the control being focused but actually
            // won't shift keyboard to the combo.  
            control.ACHTypeComboBox.Focus();
            // Focus() alone gives logical focus only, so keyboard focus is set as well to move
            // typing to the combo.
            Keyboard.Focus(control.ACHTypeComboBox);
        }

        public EditACHProfilesControl()
        {
            InitializeComponent();
            // Attached through AddHandler so the combo gets focus each time the control raises
            // Loaded.
            this.AddHandler(Control.LoadedEvent, new RoutedEventHandler(EditACHProfilesControl_Loaded));
        }
    }
}
