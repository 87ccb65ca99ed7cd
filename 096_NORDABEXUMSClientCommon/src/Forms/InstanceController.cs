/*
 * Builds a form of type Host with a new ViewModel and passes the controller to the MDI host for
 * display. When the user closes the form, the close handler detaches itself, disposes the form,
 * then disposes its view model. Closes for any other reason skip this disposal. Show does nothing
 * when no MDI host is available.
 */
using NORDABEX.UMS.Client.Presentation.Forms;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Controllers;
using System;
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.Common.Forms
{
	public class InstanceController<Host, ViewModel> : IFormInstanceController<Host>
		where Host : NordabexBaseElementHostForm, new()
		where ViewModel : ViewModelBase, new()
	{
		public static void Show(UMSActivity formActivityID)
		{
			ICUSIMDI? nordabexMDI = AccessManager.CUSIMDI;

			if (nordabexMDI is null)
			{
				return;
			}

			InstanceController<Host, ViewModel> instanceController = new();

			nordabexMDI.ShowFormEx(instanceController, formActivityID);
		}

		private static void Form_Closed(object? sender, FormClosedEventArgs e)
		{
			// Only Host forms are expected here, because CreateInstance attaches this handler to
			// Host forms alone.
			if (sender is not Host elementForm)
			{
				throw new ArgumentException("Type mismatch", nameof(sender));
			}

			try
			{
				elementForm.FormClosed -= new(Form_Closed);

				// The form closed by the user himself
				if (e.CloseReason == CloseReason.UserClosing)
				{
					// Save reference to the viewmodel to dispose of after the form
					IUmsViewModel umsViewmodel = elementForm.ViewModel;

					elementForm.Dispose();
					((IDisposable)umsViewmodel)?.Dispose();
				}
			}
			catch { }
		}

		public string? CustomName => null;

		public Host CreateInstance()
		{
			var viewModel = new ViewModel();
			var form = new Host();
			// The handler is attached before the form is returned, so every form this method
			// creates gets the close-time disposal.
			form.FormClosed += new(Form_Closed);
			form.ViewModel = viewModel;
			return form;
		}
	}
}
