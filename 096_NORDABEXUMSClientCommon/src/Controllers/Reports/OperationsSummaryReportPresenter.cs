using System.ComponentModel;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Common.Views.Reports;
using NORDABEX.UMS.Client.Presentation.Forms;

namespace NORDABEX.UMS.Client.Common.Controllers.Reports
{
	/// <summary>
	/// Windows Forms host for the WPF OperationsSummaryReportView; the presenter helper of
	/// OperationsSummaryReportController builds it and binds the controller to its View.
	/// </summary>
	public class OperationsSummaryReportPresenter : NordabexBaseElementHostForm
	{
		private IContainer components;

		public OperationsSummaryReportPresenter() : base(new OperationsSummaryReportView(), true)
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

			Text = nameof(OperationsSummaryReportPresenter);
		}
	}
}
