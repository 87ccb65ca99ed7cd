/*
 * Dialog window for editing a contact, which closes with a true dialog result only once the
 * contact passes validation.
 */
using System.Windows;
using System.Windows.Controls;

using NORDABEX.UMS.Client.Common.ViewModels.Contacts;
using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Views.Contacts
{
	/// <summary>
	/// Interaction logic for EditContactWindow.xaml
	/// </summary>
	public partial class EditContactWindow : NordabexWindow
	{
		public EditContactWindow()
		{
			InitializeComponent();
		}

		private void Ok_Click(object sender, RoutedEventArgs e)
		{
			var viewModel = ViewModel as EditContactViewModel;
			// Validation is switched on here before IsValid is read; if the contact is invalid,
			// the window stays open with no dialog result.
			viewModel.Contact.IsDataAnnotationValidationEnabled = true;
			viewModel.Contact.IsValidating = true;

			if (viewModel.Contact.IsValid)
			{
				DialogResult = true;
				Close();
			}
		}
	}
}
