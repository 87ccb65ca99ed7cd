/*
 * Lists the rows of a caller-supplied service table in a checked list and pre-ticks those whose
 * ServiceID is already in a second caller-supplied table. On save it rewrites that selection table
 * in place with the ticked rows. Both tables must be assigned through Service and SelectedService
 * before PreLoadData runs. SelectedService must have a primary key on ServiceID, because Rows.Find
 * is used against it. The select-all and deselect-all buttons are enabled from the checked count,
 * shifted to allow for the pending ItemCheck change.
 */
using System;
using System.Data;
using System.Windows.Forms;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.NordabexForms;

namespace NORDABEX.UMS.Client.Forms.ExternalInterfaces
{
	/// <summary>
	/// Picks the services (ServiceID/Service) the GL export is filtered to, as SelectProperties
	/// does for communities.
	/// </summary>
	public class SelectServicesForExport : NordabexBaseEditForm
	{
		#region "Constructors"

		public SelectServicesForExport()
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#endregion

		#region "Properties"

		/// <summary>
		/// Used to get/set Service data
		/// </summary>
		public DataTable Service
		{
			get { return dtbService; }
			set { dtbService = value; }
		}

		/// <summary>
		/// Used to get/set Selected data
		/// </summary>
		public DataTable SelectedService
		{
			get { return dtbSelectedService; }
			set { dtbSelectedService = value; }
		}

		#endregion

		#region "Windows Form Designer generated code"
		private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpServices;
		private System.Windows.Forms.CheckedListBox lstServices;
		private NORDABEX.UMS.FWK.UI.Label.NordabexLabel lblSelectServices;
		private System.ComponentModel.IContainer components = null;

		private DataTable dtbService;
		private NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnDeSelectAll;
		private NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnSelectAll;
		private DataTable dtbSelectedService;

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.grpServices = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
			this.lblSelectServices = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
			this.lstServices = new System.Windows.Forms.CheckedListBox();
			this.btnSelectAll = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
			this.btnDeSelectAll = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
			this.grpServices.SuspendLayout();
			this.SuspendLayout();
			// 
			// ocgOKCancel
			// 
			this.ocgOKCancel.CancelBtnVisible = true;
			this.ocgOKCancel.Location = new System.Drawing.Point(185, 188);
			this.ocgOKCancel.TabIndex = 30;
			// 
			// grpServices
			// 
			this.grpServices.Controls.Add(this.btnDeSelectAll);
			this.grpServices.Controls.Add(this.btnSelectAll);
			this.grpServices.Controls.Add(this.lblSelectServices);
			this.grpServices.Controls.Add(this.lstServices);
			this.grpServices.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grpServices.Location = new System.Drawing.Point(10, 10);
			this.grpServices.Name = "grpServices";
			this.grpServices.Size = new System.Drawing.Size(328, 158);
			this.grpServices.TabIndex = 1;
			this.grpServices.TabStop = false;
			this.grpServices.Tag = "grpServices";
			this.grpServices.Text = "Services";
			// 
			// lblSelectServices
			// 
			this.lblSelectServices.IsLabelFromResource = true;
			this.lblSelectServices.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblSelectServices.Location = new System.Drawing.Point(10, 20);
			this.lblSelectServices.Name = "lblSelectServices";
			this.lblSelectServices.Size = new System.Drawing.Size(176, 13);
			this.lblSelectServices.TabIndex = 10;
			this.lblSelectServices.TabStop = false;
			this.lblSelectServices.Tag = "lblSelectServices";
			this.lblSelectServices.Text = "Select the services to add to the filter:";
			// 
			// lstServices
			// 
			this.lstServices.CheckOnClick = true;
			this.lstServices.Location = new System.Drawing.Point(11, 36);
			this.lstServices.Name = "lstServices";
			this.lstServices.Size = new System.Drawing.Size(306, 79);
			this.lstServices.TabIndex = 20;
			this.lstServices.Tag = "lstServices";
			this.lstServices.ItemCheck += lstServices_ItemCheck;
			// 
			// btnDeSelectAll
			// 
			this.btnDeSelectAll.Location = new System.Drawing.Point(169, 124);
			this.btnDeSelectAll.Name = "btnDeSelectAll";
			this.btnDeSelectAll.ParentElement = null;
			this.btnDeSelectAll.Size = new System.Drawing.Size(75, 24);
			this.btnDeSelectAll.TabIndex = 265;
			this.btnDeSelectAll.Tag = "ocgDeselect";
			this.btnDeSelectAll.Text = ResourceHolder.GetString("btnDeselectAll");
			this.btnDeSelectAll.UseVisualStyleBackColor = false;
			this.btnDeSelectAll.Click += new System.EventHandler(this.btnDeSelectAll_Click);
			// 
			// btnSelectAll
			// 
			this.btnSelectAll.Location = new System.Drawing.Point(85, 124);
			this.btnSelectAll.Name = "btnSelectAll";
			this.btnSelectAll.ParentElement = null;
			this.btnSelectAll.Size = new System.Drawing.Size(75, 24);
			this.btnSelectAll.TabIndex = 265;
			this.btnSelectAll.Tag = "ocgselect";
			this.btnSelectAll.Text = ResourceHolder.GetString("btnSelectAll");
			this.btnSelectAll.UseVisualStyleBackColor = false;
			this.btnSelectAll.Click += new System.EventHandler(this.btnSelectAll_Click);
			// 
			// SelectServicesForExport
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(350, 218);
			this.Controls.Add(this.grpServices);
			this.Name = "SelectServicesForExport";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Tag = "SelectServicesForExport";
			this.Text = "Select Services";
			this.Controls.SetChildIndex(this.grpServices, 0);
			this.Controls.SetChildIndex(this.ocgOKCancel, 0);
			this.grpServices.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

		#region "UI Events"

		/// <summary>
		/// Loads the list and ticks the services already selected.
		/// </summary>
		public override bool PreLoadData()
		{
			try
			{
				lstServices.DataSource = dtbService;
				lstServices.DisplayMember = "Service";
				lstServices.ValueMember = "ServiceID";
				lstServices.SelectedIndex = -1;

				for (int intLoop = 0; intLoop <= lstServices.Items.Count - 1; intLoop++)
				{
					// The unboxing cast needs an int ServiceID column; any other type throws, and
					// the catch below shows the message and returns false.
					int intServiceID = (int)((DataRowView)lstServices.Items[intLoop])["ServiceID"];
					if (dtbSelectedService.Rows.Find(intServiceID) != null)
					{
						lstServices.SetItemCheckState(intLoop, CheckState.Checked);
					}
				}

				// Indeterminate leaves the count unshifted, so the buttons match the ticks already
				// applied. For example, with 3 of 5 ticked, both buttons are enabled.
				EnableSelectionButtons(CheckState.Indeterminate);

				// As in SelectProperties: with something already ticked, OK stays enabled for
				// saving an empty filter.
				if (lstServices.CheckedItems.Count > 0)
				{
					FormMode = 2;
				}
				return true;
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, ex.Message);
				return false;
			}
		}

		/// <summary>
		/// Refills the caller's selected table in place with the ticked services.
		/// </summary>
		protected override bool Save()
		{
			try
			{
				// Clearing first drops services that were unticked. The caller sees the result
				// because its own table object is changed rather than replaced.
				dtbSelectedService.Clear();

				foreach (DataRowView drvService in lstServices.CheckedItems)
				{
					int intServiceID = (int)drvService["ServiceID"];
					// After the Clear, a key is found here only if the list holds the same
					// ServiceID twice; in that case only the first one is added.
					if (dtbSelectedService.Rows.Find(intServiceID) == null)
					{
						DataRow drService = dtbSelectedService.NewRow();
						drService["ServiceID"] = intServiceID;
						drService["Service"] = drvService["Service"];
						dtbSelectedService.Rows.Add(drService);
					}
				}
				return true;
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, ex.Message);
				return false;
			}
		}

		private void lstServices_ItemCheck(object sender, ItemCheckEventArgs e)
		{
			// ItemCheck fires before CheckedItems updates, so a count above one means at least one
			// tick remains after this change. For example, unchecking one of two ticked items
			// still sees 2.
			if (lstServices.CheckedItems.Count > 1 || e.NewValue == CheckState.Checked)
			{
				ocgOKCancel.OKBtnEnabled = true;
			}
			else if (FormMode == 2)
			{
				ocgOKCancel.OKBtnEnabled = true;
			}
			EnableSelectionButtons(e.NewValue);
		}

		private void btnSelectAll_Click(object sender, EventArgs e)
		{
			SetIsChecked(true);
		}

		private void btnDeSelectAll_Click(object sender, EventArgs e)
		{
			SetIsChecked(false);
		}

		private void SetIsChecked(bool isChecked)
		{
			for (int intItemIndex = 0; intItemIndex <= lstServices.Items.Count - 1; intItemIndex++)
			{
				// Each SetItemChecked raises ItemCheck, so the OK and selection buttons are
				// re-evaluated item by item.
				lstServices.SetItemChecked(intItemIndex, isChecked);
			}
		}

		private void EnableSelectionButtons(CheckState checkState)
		{
			// The count is taken before the pending change is applied, so it is shifted by one
			// for the new state.
			int intSelectedItemCount = lstServices.CheckedItems.Count;

			switch (checkState)
			{
				// With 4 items and 3 ticked, a pending Checked makes 4, which disables select-all.
				// Unchecking the last ticked item gives 0, which disables deselect-all.
				case CheckState.Checked: intSelectedItemCount++;
					break;
				case CheckState.Unchecked: intSelectedItemCount--;
					break;
			}

			btnSelectAll.Enabled = intSelectedItemCount < lstServices.Items.Count;
			btnDeSelectAll.Enabled = intSelectedItemCount > 0;
		}

		#endregion
	}
}
