/*
 * Backs the e-mail compose page of the customer contact wizard, where the code-behind edits text
 * directly while the page's view model holds the compose state. Picking a placeholder from a
 * context menu inserts it into the message body. Opening a text box's context menu records the
 * subject caret position in the view model. Adding a template through a modal form reloads the
 * template list, and picking a template loads its text into the message editor.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels.AMS;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.Client.ViewModels.Wizards.CustomerContactWizard;
using DialogResult = System.Windows.Forms.DialogResult;
using Enumerations = NORDABEX.UMS.Client.Utils.Enumerations;
using FormStartPosition = System.Windows.Forms.FormStartPosition;

namespace NORDABEX.UMS.Client.Controls.Wizards.CustomerContactWizard;

/// <summary>
/// Interaction logic for CustomerContactWizardComposeEmailPageControl.xaml
/// </summary>
public partial class CustomerContactWizardComposeEmailPageControl
{
    #region Constructors

    public CustomerContactWizardComposeEmailPageControl()
    {
        InitializeComponent();
        // The view model is built here and set as DataContext, so the cast handlers below depend
        // on the ViewModel property resolving to this type.
        DataContext = new CustomerContactWizardComposeEmailPageViewModel(false);
    }

    #endregion Constructors

    #region Methods

    #region Control Events

    private void MenuItem_Click(object sender, RoutedEventArgs e)
    {
        // Only menu items bound to a ContextMenuViewModel act; any other sender is ignored.
        var vm = (sender as MenuItem)?.DataContext as ContextMenuViewModel;
        if (vm != null)
        {
            // The tag is wrapped in double brackets, so a Tag of "Name" is inserted as "[[Name]]";
            // focus then returns to the editor.
            var tag = $"[[{vm.Tag}]]";
            EmailMessage.InsertText(tag);
            EmailMessage.Focus();
        }
    }

    private void TextBox_ContextMenuOpening(object sender, ContextMenuEventArgs e)
    {
        var vm = (CustomerContactWizardComposeEmailPageViewModel)ViewModel;
        var TextBox = sender as TextBox;
        // Only the subject box stores its SelectionStart, captured as the menu opens, so the view
        // model keeps the subject caret position.
        if (TextBox.Name == nameof(EmailSubject))
        {
            vm.SubjectInsertPosition = TextBox.SelectionStart;
        }
    }

    private void AddMessageTemplate(object sender, RoutedEventArgs e)
    {
        var vm = (CustomerContactWizardComposeEmailPageViewModel)ViewModel;
        // The template form is disposed when the block ends, and the list is reloaded only when it
        // closes with OK.
        using (var frm = new Forms.Company.EditMessageTemplate())
        {
            frm.StartPosition = FormStartPosition.CenterParent;
            if (frm.ShowDialog() == DialogResult.OK)
            {
                vm.GetMessageTemplates();
            }
        }
    }

    /// <summary>
    /// Handles the MessageTemplate SelectionChanged event to update the associated text box with the message template text.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">Event data for the event.</param>
    private void MessageTemplate_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        var vm = ViewModel as CustomerContactWizardComposeEmailPageViewModel;
        var comboBox = sender as ComboBox;
        var messageTemplateViewModel = comboBox?.SelectedItem as MessageTemplateViewModel;
        if (vm is null || messageTemplateViewModel is null)
        {
            return;
        }

        try
        {
            // The template text replaces the editor's document, and the editor's load handler is
            // then called directly with this control as sender.
            EmailMessage.Document = messageTemplateViewModel.Text;
            EmailMessage.UserControl_Loaded(this, new RoutedEventArgs());
        }
        catch (Exception ex)
        {
            // Any failure is published through the exception manager and reported in a message
            // box; the editor keeps whatever state it reached.
            ExceptionManager.Publisher.Publish(ex);
            MessageBox.Show(Globalization.GetMessage(Enumerations.ClientExceptionName.GetMessageTemplatesGetFileFailed), "Customer Contact Wizard", MessageBoxButton.OK, MessageBoxImage.Error);
        }
    }
    #endregion Control Events

    #endregion Methods
}
