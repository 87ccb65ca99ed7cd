/*
 * Lists the rows of a caller-supplied cycle table in a checked list and writes the checked rows
 * back into a second caller-supplied table. The caller sets Cycle and SelectedCycle, then
 * PreLoadData binds the list, checks each item whose CycleID is already in SelectedCycle and sets
 * the Select All and Deselect All buttons. While the form is open, lstCycles_ItemCheck keeps the
 * OK button and the two selection buttons in step with each check change. Save clears
 * SelectedCycle and refills it in place from the checked items, so the caller reads the result
 * through the same table object it passed in.
 */
using System;
using System.Data;
using System.Windows.Forms;
using NORDABEX.UMS.FWK.UI.NordabexForms;

namespace NORDABEX.UMS.FWK.UI
{
	public class SelectCycles : NordabexBaseEditForm
	{
        #region "Attributes"

        #region "Constructors"
          
        public SelectCycles()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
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
	        /// Used to get/set Cycle data
	        /// </summary>
	        public DataTable Cycle
	        {
	            get { return dtbCycle; }
	            set { dtbCycle = value; }
	        }

	        /// <summary>
	        /// Used to get/set Selected data
	        /// </summary>
	        public DataTable SelectedCycle
	        {
	            get { return dtbSelectedCycle; }
	            set { dtbSelectedCycle = value; }
	        }

		#endregion
	    #endregion

		#region "Windows Form Designer generated code"
		private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpCycles;
		private System.Windows.Forms.CheckedListBox lstCycles;
		private NORDABEX.UMS.FWK.UI.Label.NordabexLabel lblSelectTCTATTF;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;


		/// <summary>
		/// Source rows bound to lstCycles; each row needs an int CycleID column and a Cycle column
		/// for display.
		/// </summary>
		private System.Data.DataTable dtbCycle;
		private NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnDeSelectAll;
		private NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnSelectAll;
		/// <summary>
		/// Read by PreSelectListData and cleared and refilled by GetSelectedCycle, so it must be
		/// set before loading and needs a one-column primary key that Rows.Find can match against
		/// CycleID values.
		/// </summary>
		private DataTable dtbSelectedCycle;

		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.grpCycles = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.lblSelectTCTATTF = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
            this.lstCycles = new System.Windows.Forms.CheckedListBox();
            this.btnSelectAll = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.btnDeSelectAll = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.grpCycles.SuspendLayout();
            this.SuspendLayout();
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.CancelBtnVisible = true;
            this.ocgOKCancel.Location = new System.Drawing.Point(185, 188);
            this.ocgOKCancel.TabIndex = 30;
            // 
            // grpCycles
            // 
            this.grpCycles.Controls.Add(this.btnDeSelectAll);
            this.grpCycles.Controls.Add(this.btnSelectAll);
            this.grpCycles.Controls.Add(this.lblSelectTCTATTF);
            this.grpCycles.Controls.Add(this.lstCycles);
            this.grpCycles.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpCycles.Location = new System.Drawing.Point(10, 10);
            this.grpCycles.Name = "grpCycles";
            this.grpCycles.Size = new System.Drawing.Size(328, 158);
            this.grpCycles.TabIndex = 1;
            this.grpCycles.TabStop = false;
            this.grpCycles.Tag = "grpCycles";
            this.grpCycles.Text = "Cycles";
            // 
            // lblSelectTCTATTF
            // 
            this.lblSelectTCTATTF.IsLabelFromResource = true;
            this.lblSelectTCTATTF.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblSelectTCTATTF.Location = new System.Drawing.Point(10, 20);
            this.lblSelectTCTATTF.Name = "lblSelectTCTATTF";
            this.lblSelectTCTATTF.Size = new System.Drawing.Size(176, 13);
            this.lblSelectTCTATTF.TabIndex = 10;
            this.lblSelectTCTATTF.TabStop = false;
            this.lblSelectTCTATTF.Tag = "lblSelectTCTATTF";
            this.lblSelectTCTATTF.Text = "Select the cycles to add to the filter:";
            // 
            // lstCycles
            // 
            this.lstCycles.CheckOnClick = true;
            this.lstCycles.Location = new System.Drawing.Point(11, 36);
            this.lstCycles.Name = "lstCycles";
            this.lstCycles.Size = new System.Drawing.Size(306, 79);
            this.lstCycles.TabIndex = 20;
            this.lstCycles.Tag = "lstCycles";
            this.lstCycles.ItemCheck += lstCycles_ItemCheck;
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
            // SelectCycles 
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(350, 218);
            this.Controls.Add(this.grpCycles);
            this.Name = "SelectCycles";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Tag = "SelectCycles";
            this.Text = "Select Cycles";
            this.Controls.SetChildIndex(this.grpCycles, 0);
            this.Controls.SetChildIndex(this.ocgOKCancel, 0);
            this.grpCycles.ResumeLayout(false);
            this.ResumeLayout(false);

		}

		#endregion

	    #region "UI Events"

        /// <summary>
        /// Loads data of the list 
        /// </summary>
	    public override bool PreLoadData()
	    {
            try
            {
                // Binding must come first, because PreSelectListData walks the bound items, which
                // are DataRowView objects from dtbCycle.
                PopulateCycles();
                PreSelectListData();

                // Runs after pre-selection with Indeterminate, so the checked count is used as is.
                // Example: 3 items all pre-checked gives Select All disabled (3 < 3 is false) and
                // Deselect All enabled.
                EnableSelectionButtons(CheckState.Indeterminate);

                if (lstCycles.CheckedItems.Count > 0)
                {
                    // With pre-checked items the form enters mode 2, which lets
                    // lstCycles_ItemCheck keep OK enabled even when the user unchecks everything.
                    FormMode = 2;
                }
                return true;

            }
            catch (Exception ex)
            {
                // Any failure in binding or pre-selection, such as a CycleID that is not an int,
                // is shown to the user and reported as false.
                MessageBox.Show(this,ex.Message);
                return false;
            }
	    }

        /// <summary>
        /// Saves the data on the selected items
        /// </summary>
	    protected override bool Save()
	    {
	        try
	        {
	            GetSelectedCycle();
	            return true;
	        }
	        catch (Exception ex)
	        {
                // A failure while rebuilding, such as a Cycle value that is not a string, is shown
                // and Save returns false; rows added before the failure stay in SelectedCycle
                // because it was cleared first.
                MessageBox.Show(this, ex.Message);
	            return false;
	        }
	    }

	    #endregion

        #region "Procedures"

        /// <summary>
        /// Gets the Cycle data
        /// </summary>
	    private void PopulateCycles()
        {
            lstCycles.DataSource = dtbCycle;
            lstCycles.DisplayMember = "Cycle";
            lstCycles.ValueMember = "CycleID";
            // Clears the highlighted row left by binding; check marks are not affected.
            lstCycles.SelectedIndex = -1;
        }

        /// <summary>
        /// If data has been selected, then it will show as already selected items on the list.
        /// </summary>
        private void PreSelectListData()
        {
            DataRowView drvCycle;
            int intCycleID;

            // Each list item is compared with every selected row, so cost grows with items times
            // selected rows; a selected CycleID that has no matching item is never checked.
            for (int intLoop = 0; intLoop <= lstCycles.Items.Count - 1; intLoop++)
            {
                drvCycle = (DataRowView)(lstCycles.Items[intLoop]);
                intCycleID = (int)drvCycle["CycleID"];

                for (int intCdvLoop = 0; intCdvLoop <= dtbSelectedCycle.Rows.Count - 1; intCdvLoop++)
                {
                    if (intCycleID == (int)dtbSelectedCycle.Rows[intCdvLoop]["CycleID"])
                    {
                        lstCycles.SetItemCheckState(intLoop, CheckState.Checked);
                    }
                }
            }
        }

        /// <summary>
        /// Gets the data on the selected items
        /// </summary>
        private void GetSelectedCycle()
        {
            // Clearing first means the table ends up holding exactly the checked items, not the
            // previous selection plus new ones.
            dtbSelectedCycle.Clear();

            int intCycleID;
            string strCycle;

            for (int intLoop = 0; intLoop <= lstCycles.CheckedIndices.Count - 1; intLoop++)
            {
                DataRowView drvCycle = (DataRowView)(lstCycles.CheckedItems[intLoop]);

                intCycleID = (int)drvCycle["CycleID"];
                strCycle = (string)drvCycle["Cycle"];

                DataRow drCycle = dtbSelectedCycle.NewRow();

                drCycle["CycleID"] = intCycleID;
                drCycle["Cycle"] = strCycle;

                // Rows.Find throws without a primary key on dtbSelectedCycle; a cycle whose key is
                // already present is not added twice.
                if (dtbSelectedCycle.Rows.Find(intCycleID) == null)
                {
                    dtbSelectedCycle.Rows.Add(drCycle);
                }
            }
        }
		#endregion
	   
        #region "UI Events"

        /// <summary>
        /// This procedure checks whether atleat one item has been selected, then only the ok button gets enabled.
        /// </summary>
		private void lstCycles_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
        {
            // CheckedItems still shows the state before this change, so a count above 1 means one
            // item stays checked even if this one is being cleared. Example: with 1 checked item
            // being unchecked, 1 > 1 is false, so only mode 2 enables OK. OK is never disabled
            // here.
            if (lstCycles.CheckedItems.Count > 1 || e.NewValue == CheckState.Checked)
            {
                ocgOKCancel.OKBtnEnabled = true;
            }
            else if (FormMode == 2)
            {
                ocgOKCancel.OKBtnEnabled = true;
            }
            EnableSelectionButtons(e.NewValue);
        }

        /// <summary>
        /// Checks every item in the list, after the select all button has been clicked.
        /// </summary>
        private void btnSelectAll_Click(object sender, System.EventArgs e)
        {
            SetIsChecked(true);
        }

        /// <summary>
        /// Unchecks every item in the list, after the deselect all button has been clicked.
        /// </summary>
        private void btnDeSelectAll_Click(object sender, System.EventArgs e)
        {
            SetIsChecked(false);
        }

        /// <summary>
        /// Handle select all or deselect all logic on item check
        /// </summary>
        /// <param name="isChecked">item check value</param>
        private void SetIsChecked(bool isChecked)
        {
            // Check each item
            for (int intItemIndex = 0; intItemIndex <= lstCycles.Items.Count - 1; intItemIndex++)
            {
                // Each SetItemChecked raises ItemCheck, so the button states are recomputed item
                // by item as the loop runs.
                lstCycles.SetItemChecked(intItemIndex, isChecked);
            }
        }

        /// <summary>
        /// Handle select all or deselect all logic on item check
        /// </summary>
        /// <param name="checkState">new check state of the item</param>
        private void EnableSelectionButtons(CheckState checkState)
        {
            int intSelectedItemIndex = lstCycles.CheckedItems.Count;

            // Adjusts the pre-change count by the pending change: Checked adds one, Unchecked
            // subtracts one, Indeterminate leaves it. Example: 5 items with 4 checked and a fifth
            // being checked gives 5, disabling Select All and enabling Deselect All.
            switch (checkState)
            {
                case CheckState.Checked: intSelectedItemIndex++;
                    break;
                case CheckState.Unchecked: intSelectedItemIndex--;
                    break;
            }

            btnSelectAll.Enabled = intSelectedItemIndex < lstCycles.Items.Count;
            btnDeSelectAll.Enabled = intSelectedItemIndex > 0;
        }

	    #endregion
	}
}
