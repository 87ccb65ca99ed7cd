/*
 * Code-behind for the update history page, which scrolls the content back to the top whenever the
 * history records' binding target updates.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace NORDABEX.UMS.Client.Views.Admin.SoftwareUpdate.Pages
{
	/// <summary>
	/// Interaction logic for UpdateHistory.xaml
	/// </summary>
	public partial class UpdateHistory
	{
		public UpdateHistory()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Resets the scroll position so newly bound records are shown from their start, not at the
		/// previous offset.
		/// </summary>
		private void HistoryRecords_TargetUpdated(object sender, DataTransferEventArgs e)
		{
			ContentScroller.ScrollToTop();
		}
	}
}
