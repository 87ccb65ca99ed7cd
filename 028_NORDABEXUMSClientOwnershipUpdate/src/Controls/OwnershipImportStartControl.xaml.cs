/*
 * Code-behind for the import start view: a left-button press on the text box calls the view
 * model's file-choosing action.
 */
using NORDABEX.UMS.Client.OwnershipUpdate.ViewModels;
using NORDABEX.UMS.Client.Presentation;
using System.Windows.Input;

namespace NORDABEX.UMS.Client.OwnershipUpdate.Controls
{

	public partial class OwnershipImportStartControl : NordabexUserControl
	{
		public OwnershipImportStartControl()
		{
			InitializeComponent();
		}

		private void TextBox_MouseDown(object sender, MouseButtonEventArgs e)
		{
			if (e.LeftButton == MouseButtonState.Pressed)
			{
				// Skips the call when the data context is not an OwnershipImportStartViewModel,
				// for example before a view model is bound.
				OwnershipImportStartViewModel ViewModel = this.DataContext as OwnershipImportStartViewModel;
				if (ViewModel != null)
				{
					ViewModel.DoChooseFile();
				}
			}
		}

	}
}
