/*
 * Provides a form that hosts SetupDeferredChargeControl, plus a controller that the MDI shell uses
 * to create it with a new view model. When the user closes the form, the controller disposes the
 * form and the view model.
 */
using System.Windows.Forms;
using NORDABEX.UMS.Client.Common.Controls.Company;
using NORDABEX.UMS.Client.Presentation.Forms;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Controllers;


namespace NORDABEX.UMS.Client.Common.Forms.Company
{
	public class SetupDeferredCharge : NordabexBaseElementHostForm
	{
		#region constructor/destructor

		public SetupDeferredCharge()
		{
			InitializeComponent();
            // The hosted control is attached only after InitializeComponent has configured the
            // host.
            this.ElementHost.Child = new SetupDeferredChargeControl();
		}
		#endregion

        #region private


		private void InitializeComponent()
        {
            SuspendLayout();
            BackgroundImageLayout = ImageLayout.None;
            ClientSize = new System.Drawing.Size(400, 400);
            Name = "SetupDeferredCharge";
            ResumeLayout(false);
            Tag = "SetupDeferredCharge";
            Text = AccessManager.GetFormText("SetupDeferredCharge", NORDABEX.UMS.FWK.UI.FormMode.NoMode);
            FormBorderStyle = FormBorderStyle.Sizable;
            ShowIcon = false;
        }

        #endregion

	}

	public class SetupDeferredChargeController : IFormInstanceController<SetupDeferredCharge>
	{
		public static void Show(UMSActivity FormActivityID)
		{
			ICUSIMDI mdi = AccessManager.CUSIMDI;
			// Without an MDI shell, the call returns without showing anything.
			if (mdi == null) return;

			mdi.ShowFormEx(new SetupDeferredChargeController(),FormActivityID);
		}

		private static void Form_Closed(object sender, FormClosedEventArgs e)
		{
			SetupDeferredCharge instance = sender as SetupDeferredCharge;

            // Any sender other than this form type raises an ArgumentException.
            if (instance == null)
                throw new System.ArgumentException("Type mismatch", "sender");

			try
			{
				// Unsubscribing ensures the cleanup runs at most once per form.
				instance.FormClosed -= Form_Closed;
				if (e.CloseReason == CloseReason.UserClosing)
				{
				    // The view model is captured before Dispose so it can be disposed afterwards.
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

	    /// <summary>
	    /// The constructor is private, so only Show creates controllers.
	    /// </summary>
	    private SetupDeferredChargeController()
		{
		}

		public SetupDeferredCharge CreateInstance()
		{
			var viewModel = new NORDABEX.UMS.Client.Common.ViewModels.Company.SetupDeferredChargeViewModel();

            SetupDeferredCharge setupDeferredCharge = new SetupDeferredCharge();
		    setupDeferredCharge.FormClosed += Form_Closed;

		    setupDeferredCharge.ViewModel = viewModel;
			return setupDeferredCharge;
		}
	}
}
