/*
 * Lets the user reorder the services a fee type is applied to, for either a company or a property.
 * PreLoadData fetches the order as a DataTable from the remote interface chosen by isPropertyCall,
 * binds it to the list box and sets the move buttons. The up and down handlers move rows inside
 * that same table. Save numbers the rows by their final position and sends them as DataSet XML to
 * the matching edit call. FeeTypeID, CompanyID or PropertyID, and isPropertyCall, must be set
 * before the data is loaded.
 */
using NORDABEX.UMS.Client.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.Interfaces;
using System.Data;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Client.ViewModels;

namespace NORDABEX.UMS.Client.Forms.Company
{
	public partial class ApplyDelinquencyOrder : NordabexBaseEditForm
	{
		#region Properties
		/// <summary>
		/// Passed with the company or property ID to the load call; the save path does not use it.
		/// </summary>
		public int FeeTypeID
		{
			get { return intFeeTypeId; }
			set { intFeeTypeId = value; }
		}

		public int CompanyID
		{
			get { return intCompanyId; }
			set { intCompanyId = value; }
		}
		/// <summary>
		/// Backed by the public field intPropertyID. It is used for loading and, when
		/// isPropertyCall is true, written into every row on save.
		/// </summary>
		public int PropertyID
		{ get { return intPropertyID; } set { intPropertyID = value; } }
		#endregion

		#region Members
		/// <summary>
		/// Shared by loading, the move handlers and Save. It is the list box's data source, so
		/// moving its rows reorders the list, and its row order becomes ApplyOrder.
		/// </summary>
		private System.Data.DataTable dtbServiceOrder;
		private int intFeeTypeId = 0, intCompanyId = 0;
		/// <summary>
		/// Chooses the property interfaces over the company ones in both PreLoadData and Save.
		/// </summary>
		public bool isPropertyCall = false;
		public int intPropertyID = 0;
		#endregion

		#region Constructor
		public ApplyDelinquencyOrder()
		{
			InitializeComponent();
		}
		#endregion

		#region Methods
		/// <summary>
		/// Returns false both when the call fails and when it returns no rows; in either case the
		/// list is left unbound.
		/// </summary>
		public override bool PreLoadData()
		{

			try
			{
				if (isPropertyCall)
				{
					dtbServiceOrder = RemoteObjects.Invoke((IProperty objIProperty) =>
					{
						return objIProperty.GetServiceApplyOrder(FeeTypeID, PropertyID);
					});
				}
				else
				{
					dtbServiceOrder = RemoteObjects.Invoke((ICompanyUtils objCompanyUtils) =>
					{
						return objCompanyUtils.GetServiceApplyOrder(FeeTypeID, CompanyID);
					});
				}
				if (dtbServiceOrder != null && dtbServiceOrder.Rows.Count > 0)
				{
					lstServiceID.DisplayMember = "Service";
					lstServiceID.ValueMember = "ServiceID";
					lstServiceID.DataSource = dtbServiceOrder;
					SetMoveButonStatus();
					return true;
				}
				else { return false; }

			}
			catch (Exception ex)
			{
				MessageBox.Show(this.Owner, CustomMessage.Get(ex, ErrorType.DataAccessFailure), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
		}

		protected override bool Save()
		{
			try
			{
				// Numbering must happen first, because the table is detached and serialized right
				// after.
				SetApplyOrder();
				DataSet dsServiceApplyOrder = new DataSet();
				// A DataTable can belong to only one DataSet at a time, so the Tables.Add call
				// below would throw if the table were still in another DataSet.
				if (dtbServiceOrder.DataSet != null)
				{
					dtbServiceOrder.DataSet.Tables.Remove(dtbServiceOrder);
				}
				if (isPropertyCall)
				{
					// Property saves also tag every row with PropertyID. The column is added only
					// if it is absent, because adding an existing column name would throw on a
					// second save.
					if (!dtbServiceOrder.Columns.Contains("PropertyID"))
					{
						dtbServiceOrder.Columns.Add("PropertyID");
					}
					foreach (DataRow dr in dtbServiceOrder.Rows)
					{
						dr["PropertyID"] = PropertyID;
					}

				}
				dsServiceApplyOrder.Tables.Add(dtbServiceOrder);
				if (isPropertyCall)
				{
					RemoteObjects.Invoke((IProperty objProperty) =>
						{

							objProperty.EditServiceApplyOrder(dsServiceApplyOrder.GetXml());

						});
				}
				else
				{
					RemoteObjects.Invoke((ICompany objICompany) =>
					{

						objICompany.EditServiceApplyOrder(dsServiceApplyOrder.GetXml());

					});
				}

				return true;

			}
			catch (FacadeException ex)
			{
				// A FacadeException's text is shown as is, while other failures go through
				// CustomMessage.
				MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.DataSaveFailure), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}

		}
		#endregion
		#region Events

		private void btnServicesUp_Click(object sender, EventArgs e)
		{
			try
			{
				int index = lstServiceID.SelectedIndex;
				// Snapshot taken before the row is removed. Columns 0 to 4 are written back from
				// it, so the table needs at least five columns.
				DataTable dataCopy = dtbServiceOrder.Copy();
				string selectitem = lstServiceID.Text;
				// With nothing selected (-1) or the first row selected, nothing moves. Example:
				// rows A, B, C with C selected (index 2) become A, C, B.
				if (index > 0)
				{
					DataRow row = dtbServiceOrder.Rows[index];
					dtbServiceOrder.Rows.RemoveAt(index);
					row[0] = dataCopy.Rows[index][0];
					row[1] = dataCopy.Rows[index][1];
					row[2] = dataCopy.Rows[index][2];
					row[3] = dataCopy.Rows[index][3];
					row[4] = dataCopy.Rows[index][4];
					dtbServiceOrder.Rows.InsertAt(row, index - 1);
					dtbServiceOrder.AcceptChanges();
					// Rebinds the list and switches it from the designer's multi-select to single
					// selection. It then restores the selection by matching the display text saved
					// before the move.
					lstServiceID.DataSource = dtbServiceOrder;
					lstServiceID.ValueMember = "ServiceID";
					lstServiceID.DisplayMember = "Service";
					lstServiceID.SelectionMode = System.Windows.Forms.SelectionMode.One;
					lstServiceID.Refresh();
					lstServiceID.ClearSelected();
					lstServiceID.Text = selectitem;
					SetMoveButonStatus();
				}

			}
			catch (Exception ex)
			{
				MessageBox.Show(this.Owner, CustomMessage.Get(ex, ErrorType.DataAccessFailure), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

		}
		private void btnServicesDown_Click(object sender, EventArgs e)
		{
			try
			{

				int index = lstServiceID.SelectedIndex;
				DataTable dataCopy = dtbServiceOrder.Copy();
				string selectitem = lstServiceID.Text;
				// Mirrors the up handler, except the last row cannot move down. Example: rows A,
				// B, C with A selected become B, A, C.
				if (index < lstServiceID.Items.Count - 1)
				{
					DataRow row = dtbServiceOrder.Rows[index];
					dtbServiceOrder.Rows.RemoveAt(index);
					row[0] = dataCopy.Rows[index][0];
					row[1] = dataCopy.Rows[index][1];
					row[2] = dataCopy.Rows[index][2];
					row[3] = dataCopy.Rows[index][3];
					row[4] = dataCopy.Rows[index][4];
					dtbServiceOrder.Rows.InsertAt(row, index + 1);
					dtbServiceOrder.AcceptChanges();
					lstServiceID.DataSource = dtbServiceOrder;
					lstServiceID.ValueMember = "ServiceID";
					lstServiceID.DisplayMember = "Service";
					lstServiceID.SelectionMode = System.Windows.Forms.SelectionMode.One;
					lstServiceID.Refresh();
					lstServiceID.ClearSelected();
					lstServiceID.Text = selectitem;
					SetMoveButonStatus();
				}

			}
			catch (Exception ex)
			{
				MessageBox.Show(this.Owner, CustomMessage.Get(ex, ErrorType.DataAccessFailure), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
		}
		private void lstServiceID_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				// Keeps the enabled state of the move buttons in step with the current selection.
				SetMoveButonStatus();
			}
			catch (Exception ex)
			{
				MessageBox.Show(this.Owner, CustomMessage.Get(ex, ErrorType.DataAccessFailure), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
		}

		#endregion

		#region privateMethods

		private void SetMoveButonStatus()
		{

			// With two or more items, selecting the first disables up and selecting the last
			// disables down; any other index enables both. With one item or none, both buttons
			// stay disabled.
			if (lstServiceID.Items.Count > 1)
			{

				if (lstServiceID.SelectedIndex == 0)
				{
					btnServicesDown.Enabled = true;
					btnServicesUp.Enabled = false;
				}
				else
				{
					btnServicesUp.Enabled = true;
				}
				if (lstServiceID.SelectedIndex == lstServiceID.Items.Count - 1)
				{
					btnServicesUp.Enabled = true;
					btnServicesDown.Enabled = false;
				}
				else
				{
					btnServicesDown.Enabled = true;
				}
			}
			else
			{
				btnServicesUp.Enabled = false;
				btnServicesDown.Enabled = false;
			}

		}

		/// <summary>
		/// ApplyOrder becomes the 1-based row position, so the order on screen is what gets saved;
		/// the third row, for example, gets 3. Every row also gets CompanyID, FormMode 1 and the
		/// current user's ID in UserAltered, using columns added only when missing. AcceptChanges
		/// then marks all rows unchanged.
		/// </summary>
		private void SetApplyOrder()
		{
			if (!dtbServiceOrder.Columns.Contains("CompanyID"))
			{
				dtbServiceOrder.Columns.Add("CompanyID");
			}
			if (!dtbServiceOrder.Columns.Contains("FormMode"))
			{
				dtbServiceOrder.Columns.Add("FormMode");
			}
			if (!dtbServiceOrder.Columns.Contains("UserAltered"))
			{
				dtbServiceOrder.Columns.Add("UserAltered");
			}
			if (dtbServiceOrder != null && dtbServiceOrder.Rows.Count > 0)
			{
				for (int rowindex = 0; rowindex <= dtbServiceOrder.Rows.Count - 1; rowindex++)
				{
					dtbServiceOrder.Rows[rowindex]["ApplyOrder"] = rowindex + 1;
					dtbServiceOrder.Rows[rowindex]["CompanyID"] = CompanyID;
					dtbServiceOrder.Rows[rowindex]["FormMode"] = 1;
					dtbServiceOrder.Rows[rowindex]["UserAltered"] = NORDABEXInit.UserIDNo;
				}
				dtbServiceOrder.AcceptChanges();
			}
		}
		#endregion
		#region Required Inits
		private NORDABEX.UMS.FWK.UI.ListBox.NordabexListBox lstServiceID;
		private NORDABEX.UMS.FWK.UI.Button.ImageButton btnServicesUp;
		private NORDABEX.UMS.FWK.UI.Button.ImageButton btnServicesDown;
		private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpServiceOrder;
		#endregion
	}

}
