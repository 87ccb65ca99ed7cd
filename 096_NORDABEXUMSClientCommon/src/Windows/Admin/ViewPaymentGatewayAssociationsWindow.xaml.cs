/*
 * Window that loads its XAML and then builds two Windows Forms text columns, for company and
 * property name, which it exposes through GridColumns. Each header's text comes from
 * ResourceHolder.GetGridHeaders, using a key prefixed with ViewPaymentGatewayAssociations, rather
 * than a fixed string. DataPropertyName binds each column to the Company or PropertyName property
 * of the bound items.
 */
using System.Windows.Forms;
using NORDABEX.UMS.Client.Presentation;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.DataGridView.Columns;

namespace NORDABEX.UMS.Client.Common.Windows.Admin
{
  /// <summary>
  /// Interaction logic for ViewPaymentGatewayAssociationsWindow.xaml
  /// </summary>
	public partial class ViewPaymentGatewayAssociationsWindow : NordabexWindow
  {
		#region NESTED CLASSES
		/// <summary>
		/// ViewPaymentGatewayAssociationsGridColumns
		/// </summary>
		public class ViewPaymentGatewayAssociationsGridColumns : DataGridViewColumns
		{
			#region CLASS CONSTRUCTORS	

			/// <summary>
			/// ViewPaymentGatewayAssociationsGridColumns
			/// </summary>
			public ViewPaymentGatewayAssociationsGridColumns()
			{
				CompanyColumn = new DataGridViewTextBoxColumn();
				// The header shows whatever GetGridHeaders returns for this key; the key must
				// match an entry ResourceHolder knows.
				CompanyColumn.HeaderText = ResourceHolder.GetGridHeaders("ViewPaymentGatewayAssociations.Company");
				// The column shows the Company property of each bound item.
				CompanyColumn.DataPropertyName = "Company";
				CompanyColumn.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

				PropertyNameColumn = new DataGridViewTextBoxColumn();
				PropertyNameColumn.HeaderText = ResourceHolder.GetGridHeaders("ViewPaymentGatewayAssociations.PropertyName");
				PropertyNameColumn.DataPropertyName = "PropertyName";
				PropertyNameColumn.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
			}
			#endregion CLASS CONSTRUCTORS

			#region PUBLIC DATA MEMBERS
			/// <summary>
			/// These are assigned only in the constructor, so each window instance gets its own
			/// pair of columns.
			/// </summary>
			public readonly DataGridViewTextBoxColumn CompanyColumn;
			public readonly DataGridViewTextBoxColumn PropertyNameColumn;
			#endregion PUBLIC DATA MEMBERS
		}
		#endregion NESTED CLASSES

		#region PUBLIC PROPERTIES
		/// <summary>
		/// GridColumns
		/// </summary>
		public ViewPaymentGatewayAssociationsGridColumns GridColumns { get; private set; }
		#endregion PUBLIC PROPERTIES

		#region CLASS CONSTRUCTORS
		/// <summary>
		/// ViewPaymentGatewayAssociationsWindow
		/// </summary>
    public ViewPaymentGatewayAssociationsWindow()
    {
     InitializeComponent();
			// This runs after InitializeComponent, so GridColumns is still null while the XAML is
			// loading.
			GridColumns = new ViewPaymentGatewayAssociationsGridColumns();
    }
		#endregion CLASS CONSTRUCTORS
	}
}
