/*
 * Backs the robocall compose page of the customer contact wizard. When a context menu opens on the
 * text box named "Subject", the caret position is stored in the view model. After a template is
 * added and saved in a modal form, the view model reloads its template list.
 */
using System.Windows;
using System.Windows.Controls;
using NORDABEX.UMS.Client.ViewModels.Wizards.CustomerContactWizard;
using DialogResult = System.Windows.Forms.DialogResult;
using FormStartPosition = System.Windows.Forms.FormStartPosition;

namespace NORDABEX.UMS.Client.Controls.Wizards.CustomerContactWizard;
/// <summary>
/// Interaction logic for CustomerContactWizardComposeRobocallPageControl.xaml
/// </summary>
public partial class CustomerContactWizardComposeRobocallPageControl
{
    #region Constructors

    public CustomerContactWizardComposeRobocallPageControl()
    {
        InitializeComponent();
    }

    #endregion Constructors

    #region Methods

    #region Control Events

    private void TextBox_ContextMenuOpening(object sender, ContextMenuEventArgs e)
    {
        var vm = (CustomerContactWizardComposeRobocallPageViewModel)ViewModel;
        var TextBox = sender as TextBox;
        // The box is matched by its literal name, so renaming "Subject" in the XAML silently stops
        // the position from being stored.
        if (TextBox.Name == "Subject")
        {
            vm.SubjectInsertPosition = TextBox.SelectionStart;
        }
    }

    private void AddMessageTemplate(object sender, RoutedEventArgs e)
    {
        // The cast to the robocall view model throws if the page is bound to another type.
        var vm = (CustomerContactWizardComposeRobocallPageViewModel)ViewModel;
        using (var frm = new Forms.Company.EditMessageTemplate())
        {
            frm.StartPosition = FormStartPosition.CenterParent;
            // The list is refreshed only on OK, and the using block disposes the form either way.
            if (frm.ShowDialog() == DialogResult.OK)
            {
                vm.GetMessageTemplates();
            }
        }
    }

    #endregion Control Events

    #endregion Methods
}
