using System;
using System.Data;
using System.Windows.Forms;
using NORDABEX.UMS.FWK.UI.NordabexForms;

namespace NORDABEX.UMS.FWK.UI
{
	/// <summary>
	/// Picks the communities (properties, PropertyID/PropertyName) a limit or export is filtered to,
	/// as SelectCycles and SelectRoutes do for cycles and routes.
	/// </summary>
	public class SelectProperties : NordabexBaseEditForm
	{
        #region "Attributes"

        #region "Constructors"
          
        public SelectProperties()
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
	        /// Used to get/set Community data
	        /// </summary>
	        public DataTable Community
	        {
	            get { return dtbCommunity; }
	            set { dtbCommunity = value; }
	        }

	        /// <summary>
	        /// Used to get/set Selected data
	        /// </summary>
	        public DataTable SelectedCommunity
	        {
	            get { return dtbSelectedCommunity; }
	            set { dtbSelectedCommunity = value; }
	        }

		#endregion
	    #endregion

		#region "Windows Form Designer generated code"
		private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpCommunities;
		private System.Windows.Forms.CheckedListBox lstCommunities;
		private NORDABEX.UMS.FWK.UI.Label.NordabexLabel lblSelectTCTATTF;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;


		private System.Data.DataTable dtbCommunity;
		private NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnDeSelectAll;
		private NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnSelectAll;
		private DataTable dtbSelectedCommunity;

		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.grpCommunities = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.lblSelectTCTATTF = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
            this.lstCommunities = new System.Windows.Forms.CheckedListBox();
            this.btnSelectAll = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.btnDeSelectAll = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.grpCommunities.SuspendLayout();
            this.SuspendLayout();
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.CancelBtnVisible = true;
            this.ocgOKCancel.Location = new System.Drawing.Point(185, 188);
            this.ocgOKCancel.TabIndex = 30;
            // 
            // grpCommunities
            // 
            this.grpCommunities.Controls.Add(this.btnDeSelectAll);
            this.grpCommunities.Controls.Add(this.btnSelectAll);
            this.grpCommunities.Controls.Add(this.lblSelectTCTATTF);
            this.grpCommunities.Controls.Add(this.lstCommunities);
            this.grpCommunities.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpCommunities.Location = new System.Drawing.Point(10, 10);
            this.grpCommunities.Name = "grpCommunities";
            this.grpCommunities.Size = new System.Drawing.Size(328, 158);
            this.grpCommunities.TabIndex = 1;
            this.grpCommunities.TabStop = false;
            this.grpCommunities.Tag = "grpCommunities";
            this.grpCommunities.Text = "Communities";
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
            this.lblSelectTCTATTF.Text = "Select the communities to add to the filter:";
            // 
            // lstCommunities
            // 
            this.lstCommunities.CheckOnClick = true;
            this.lstCommunities.Location = new System.Drawing.Point(11, 36);
            this.lstCommunities.Name = "lstCommunities";
            this.lstCommunities.Size = new System.Drawing.Size(306, 79);
            this.lstCommunities.TabIndex = 20;
            this.lstCommunities.Tag = "lstCommunities";
            this.lstCommunities.ItemCheck += lstCommunities_ItemCheck;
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
            // SelectProperties 
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(350, 218);
            this.Controls.Add(this.grpCommunities);
            this.Name = "SelectProperties";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Tag = "SelectProperties";
            this.Text = "Select Communities";
            this.Controls.SetChildIndex(this.grpCommunities, 0);
            this.Controls.SetChildIndex(this.ocgOKCancel, 0);
            this.grpCommunities.ResumeLayout(false);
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
                PopulateCommunities();
                // Must run after PopulateCommunities, because it walks the bound items; it indexes
                // SelectedCommunity directly, so that table must be set before the form loads.
                PreSelectListData();

                // Indeterminate leaves the checked count unadjusted, so the buttons reflect the
                // pre-selection just applied: Select All is off only when every item is ticked,
                // Deselect All off when none are.
                EnableSelectionButtons(CheckState.Indeterminate);

                // FormMode 2 is set only when something was already ticked, so later unticking
                // everything still leaves OK enabled for saving an empty filter.
                if (lstCommunities.CheckedItems.Count > 0)
                {
                    FormMode = 2;
                }
                return true;

            }
            catch (Exception ex)
            {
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
	            GetSelectedCommunity();
	            return true;
	        }
	        catch (Exception ex)
	        {
                MessageBox.Show(this, ex.Message);
	            return false;
	        }
	    }

	    #endregion

        #region "Procedures"

        /// <summary>
        /// Gets the Community data
        /// </summary>
	    private void PopulateCommunities()
        {
            lstCommunities.DataSource = dtbCommunity;
            lstCommunities.DisplayMember = "PropertyName";
            lstCommunities.ValueMember = "PropertyID";
            lstCommunities.SelectedIndex = -1;
        }

        /// <summary>
        /// If data has been selected, then it will show as already selected items on the list.
        /// </summary>
        private void PreSelectListData()
        {
            DataRowView drvCommunity;
            int intPropertyID;

            for (int intLoop = 0; intLoop <= lstCommunities.Items.Count - 1; intLoop++)
            {
                drvCommunity = (DataRowView)(lstCommunities.Items[intLoop]);
                intPropertyID = (int)drvCommunity["PropertyID"];

                for (int intCdvLoop = 0; intCdvLoop <= dtbSelectedCommunity.Rows.Count - 1; intCdvLoop++)
                {
                    if (intPropertyID == (int)dtbSelectedCommunity.Rows[intCdvLoop]["PropertyID"])
                    {
                        lstCommunities.SetItemCheckState(intLoop, CheckState.Checked);
                    }
                }
            }
        }

        /// <summary>
        /// Gets the data on the selected items
        /// </summary>
        private void GetSelectedCommunity()
        {
            // The caller's table is emptied in place and refilled, so the caller reads the result
            // through the same instance it passed in.
            dtbSelectedCommunity.Clear();

            int intPropertyID;
            string strPropertyName;

            // CheckedIndices and CheckedItems have the same count, so either bounds this loop.
            for (int intLoop = 0; intLoop <= lstCommunities.CheckedIndices.Count - 1; intLoop++)
            {
                DataRowView drvCommunity = (DataRowView)(lstCommunities.CheckedItems[intLoop]);

                intPropertyID = (int)drvCommunity["PropertyID"];
                strPropertyName = (string)drvCommunity["PropertyName"];

                DataRow drCommunity = dtbSelectedCommunity.NewRow();

                drCommunity["PropertyID"] = intPropertyID;
                drCommunity["PropertyName"] = strPropertyName;

                // Rows.Find needs a primary key on SelectedCommunity, assumed to be PropertyID; the check
                // skips a community that is already present.
                if (dtbSelectedCommunity.Rows.Find(intPropertyID) == null)
                {
                    dtbSelectedCommunity.Rows.Add(drCommunity);
                }
            }
        }
		#endregion
	   
        #region "UI Events"

        /// <summary>
        /// This procedure checks whether atleat one item has been selected, then only the ok button gets enabled.
        /// </summary>
		private void lstCommunities_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
        {
            // ItemCheck fires before the check state changes, so CheckedItems still holds the old
            // count; more than one means at least one stays ticked even if this item is being
            // cleared.
            if (lstCommunities.CheckedItems.Count > 1 || e.NewValue == CheckState.Checked)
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
            for (int intItemIndex = 0; intItemIndex <= lstCommunities.Items.Count - 1; intItemIndex++)
            {
                // Each SetItemChecked raises ItemCheck, so the OK and Select/Deselect button state
                // is updated per item.
                lstCommunities.SetItemChecked(intItemIndex, isChecked);
            }
        }

        /// <summary>
        /// Handle select all or deselect all logic on item check
        /// </summary>
        /// <param name="checkState">new check state of the item</param>
        private void EnableSelectionButtons(CheckState checkState)
        {
            // The count is taken before the pending change is applied, so it is shifted by one for
            // the new state: with 5 items and 4 ticked, ticking one more gives 5, which turns
            // Select All off.
            int intSelectedItemIndex = lstCommunities.CheckedItems.Count;

            switch (checkState)
            {
                case CheckState.Checked: intSelectedItemIndex++;
                    break;
                case CheckState.Unchecked: intSelectedItemIndex--;
                    break;
            }

            btnSelectAll.Enabled = intSelectedItemIndex < lstCommunities.Items.Count;
            btnDeSelectAll.Enabled = intSelectedItemIndex > 0;
        }

	    #endregion
	}
}
