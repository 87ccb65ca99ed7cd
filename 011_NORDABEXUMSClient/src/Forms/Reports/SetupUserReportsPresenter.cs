using NORDABEX.UMS.Client.Presentation.Forms;
using NORDABEX.UMS.Client.Views.Reports;
using System.ComponentModel;
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.Forms.Reports
{
	/// <summary>
	/// Hosts the saved user reports list view; the view instance is built and handed to the
	/// base constructor before InitializeComponent runs.
	/// </summary>
	public class SetupUserReportsPresenter : NordabexBaseElementHostForm
	{
		private IContainer components;

		public SetupUserReportsPresenter() : base(new SetupUserReportsView(), true)
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();

			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			components = new Container();

			AutoScaleMode = AutoScaleMode.Font;

			Text = nameof(SetupUserReportsPresenter);
		}
	}
}
