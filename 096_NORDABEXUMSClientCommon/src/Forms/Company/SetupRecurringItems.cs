/*
 * Provides a form that hosts SetupRecurringItemsControl, plus a controller that the MDI shell uses
 * to create it. The controller initializes a new view model before the form exists, and disposes
 * both when the user closes the form.
 */
using System.Windows.Forms;
using NORDABEX.UMS.Client.Common.Controls.Company;
using NORDABEX.UMS.Client.Common.ViewModels.Company;
using NORDABEX.UMS.Client.Presentation.Forms;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Controllers;


namespace NORDABEX.UMS.Client.Common.Forms.Company
{
	public class SetupRecurringItems : NordabexBaseElementHostForm
	{
		public SetupRecurringItems()
		{
			this.InitializeComponent();
			this.ElementHost.Child = new SetupRecurringItemsControl();
		}

        #region private
		private void InitializeComponent()
        {
            this.SuspendLayout();
            this.BackgroundImageLayout = ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(574, 326);
            this.Name = "SetupRecurringItems";
            this.ResumeLayout(false);

            this.Text = "Setup Recurring Items";
		}

		#endregion

	}

	public class SetupRecurringItemsController : IFormInstanceController<SetupRecurringItems>
	{
		public static void Show(UMSActivity FormActivityID)
		{
			ICUSIMDI mdi = AccessManager.CUSIMDI;
			// Nothing is shown when no MDI shell is available.
			if (mdi == null) return;

			mdi.ShowFormEx(new SetupRecurringItemsController(),FormActivityID);
		}

		private static void Form_Closed(object sender, FormClosedEventArgs e)
		{
			SetupRecurringItems instance = sender as SetupRecurringItems;

            // The handler only accepts this form type and throws for any other sender.
            if (instance == null)
                throw new System.ArgumentException("Type mismatch", "sender");

			try
			{
				// Detaching means the cleanup runs once per instance.
				instance.FormClosed -= Form_Closed;
				if (e.CloseReason == CloseReason.UserClosing)
				{
				    // The view model is kept in a local before the form is disposed.
				    var viewModel = instance.ViewModel;
				    instance.Dispose();
				    viewModel?.Dispose();
				}
			}
			catch
			{
				
			}
		}
		public string CustomName => null;

	    private SetupRecurringItemsController()
		{
		}

		public SetupRecurringItems CreateInstance()
		{
			var viewModel = new SetupRecurringItemsViewModel();
			// Unlike the sibling setup controllers, this one calls Initialize on the view model
			// before the form is created.
			viewModel.Initialize();

			SetupRecurringItems setupRecurringItems = new SetupRecurringItems();
		    setupRecurringItems.FormClosed += Form_Closed;

		    setupRecurringItems.ViewModel = viewModel;
			return setupRecurringItems;
		}
	}
}
