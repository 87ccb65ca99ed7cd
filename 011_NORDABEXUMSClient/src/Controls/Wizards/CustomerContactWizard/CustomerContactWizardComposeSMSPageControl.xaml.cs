/*
 * Backs the SMS compose page of the customer contact wizard. When a context menu opens on the text
 * box named "Subject", its caret position is stored in the view model. After a template is saved
 * in a modal form, the view model reloads its template list.
 */
using System.Windows;
using System.Windows.Controls;
using NORDABEX.UMS.Client.ViewModels.Wizards.CustomerContactWizard;
using DialogResult = System.Windows.Forms.DialogResult;
using FormStartPosition = System.Windows.Forms.FormStartPosition;

namespace NORDABEX.UMS.Client.Controls.Wizards.CustomerContactWizard;
/// <summary>
/// Interaction logic for CustomerContactWizardComposeSMSPageControl.xaml
/// </summary>
public partial class CustomerContactWizardComposeSMSPageControl
{
    #region Constructors

    public CustomerContactWizardComposeSMSPageControl()
    {
        InitializeComponent();
    }

    #endregion Constructors

    #region Methods

    #region Control Events

    private void TextBox_ContextMenuOpening(object sender, ContextMenuEventArgs e)
    {
        var vm = (CustomerContactWizardComposeSMSPageViewModel)ViewModel;
        var TextBox = sender as TextBox;
        // The literal "Subject" must match the XAML name of the box, or the insert position is
        // never updated.
        if (TextBox.Name == "Subject")
        {
            vm.SubjectInsertPosition = TextBox.SelectionStart;
        }
    }

    private void AddMessageTemplate(object sender, RoutedEventArgs e)
    {
        // The cast to the SMS view model throws if the page has another view model.
        var vm = (CustomerContactWizardComposeSMSPageViewModel)ViewModel;
        using (var frm = new Forms.Company.EditMessageTemplate())
        {
            frm.StartPosition = FormStartPosition.CenterParent;
            // Only an OK result triggers a reload, and the form is disposed on every path.
            if (frm.ShowDialog() == DialogResult.OK)
            {
                vm.GetMessageTemplates();
            }
        }
    }

    #endregion Control Events

    #endregion Methods
}
