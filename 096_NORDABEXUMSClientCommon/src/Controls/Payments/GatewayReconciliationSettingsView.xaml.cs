/*
 * Code-behind for a settings view declared as a partial class, so it merges with the class
 * generated from its XAML; the constructor only builds that markup-defined content.
 */
using System.Windows.Controls;
using NORDABEX.UMS.Client.Presentation;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.DataGridView;
using NORDABEX.UMS.FWK.UI.DataGridView.Columns;
using NORDABEX.UMS.FWK.UI.Views;
using ResourceHolder = NORDABEX.UMS.FWK.UI.ResourceHolder;
using Keys = System.Windows.Input.Key;
using Cursors = System.Windows.Input.Cursors;
using TextBox = System.Windows.Controls.TextBox;

namespace NORDABEX.UMS.Client.Common.Controls.Payments
{
	public partial class GatewayReconciliationSettingsView 
	{
		public GatewayReconciliationSettingsView()
		{
			InitializeComponent();
		}
	}
}
