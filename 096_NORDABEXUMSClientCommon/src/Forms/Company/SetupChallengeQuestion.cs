/*
 * Provides a form that hosts SetupChallengeQuestionControl, plus a controller that the MDI shell
 * uses to create it with a fresh view model. When the user closes the form, the controller
 * disposes both the form and its view model.
 */
using System.Windows.Forms;
using NORDABEX.UMS.Client.Common.Controls.Company;
using NORDABEX.UMS.Client.Presentation.Forms;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Controllers;


namespace NORDABEX.UMS.Client.Common.Forms.Company
{
	public class SetupChallengeQuestion : NordabexBaseElementHostForm
	{
		#region constructor/destructor

		public SetupChallengeQuestion()
		{
			InitializeComponent();
            // The child control is attached after InitializeComponent has sized and titled the
            // host.
            this.ElementHost.Child = new SetupChallengeQuestionControl();
		}
		#endregion

        #region private


		private void InitializeComponent()
        {
            SuspendLayout();
            BackgroundImageLayout = ImageLayout.None;
            ClientSize = new System.Drawing.Size(450, 400);
            Name = "SetupChallengeQuestion";
            ResumeLayout(false);
            Tag = "SetupChallengeQuestion";
            Text = AccessManager.GetFormText("SetupChallengeQuestion", NORDABEX.UMS.FWK.UI.FormMode.NoMode);
            FormBorderStyle = FormBorderStyle.Sizable;
            ShowIcon = false;
        }

		#endregion

	}

	public class SetupChallengeQuestionController : IFormInstanceController<SetupChallengeQuestion>
	{
		public static void Show(UMSActivity FormActivityID)
		{
			ICUSIMDI mdi = AccessManager.CUSIMDI;
			// When there is no MDI shell, nothing is shown.
			if (mdi == null) return;

			mdi.ShowFormEx(new SetupChallengeQuestionController(),FormActivityID);
		}

		private static void Form_Closed(object sender, FormClosedEventArgs e)
		{
			SetupChallengeQuestion instance = sender as SetupChallengeQuestion;

            // The handler is only ever attached to this form type, so any other sender is
            // rejected.
            if (instance == null)
                throw new System.ArgumentException("Type mismatch", "sender");

			try
			{
				// Detaching first makes the cleanup run once per instance.
				instance.FormClosed -= Form_Closed;
				if (e.CloseReason == CloseReason.UserClosing)
				{
				    // The view model is read before Dispose so that it can still be disposed
				    // afterwards.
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
	    /// The constructor is private, so Show is the only way to obtain a controller.
	    /// </summary>
	    private SetupChallengeQuestionController()
		{
		}

		public SetupChallengeQuestion CreateInstance()
		{
			// Each instance gets its own view model, which the close handler disposes.
			var viewModel = new NORDABEX.UMS.Client.Common.ViewModels.Company.SetupChallengeQuestionViewModel();

            SetupChallengeQuestion setupChallengeQuestion = new SetupChallengeQuestion();
            setupChallengeQuestion.FormClosed += Form_Closed;

            setupChallengeQuestion.ViewModel = viewModel;
			return setupChallengeQuestion;
		}
	}
}
