/*
 * A dialog where the user picks code types and checks values for the chosen type, collecting each
 * type/value pair as a row in a table the caller owns. PreLoadData fetches types and values for
 * AMRType, binds the types to the upper-left list and the caller's EcodeTypeAndValue table to the
 * lower list, and first adds any missing columns. Choosing a type filters the values table's
 * default view. Add copies checked values into EcodeTypeAndValue, skipping pairs already present,
 * and Remove deletes the selected row. On closing, Cancel rolls back these edits and any other
 * result commits them. EnableButtons enables Add and Remove only when there is a checked value or
 * a selected pair.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.CheckedListBox;
using NORDABEX.UMS.FWK.UI.ListBox;
using NORDABEX.UMS.Interfaces;

namespace NORDABEX.UMS.Client.Forms.Reports
{
	/// <summary>
	/// Summary description for EnterSelectionsForEcodesandValues.
	/// </summary>
	public class EnterSelectionsForEcodesandValues : NordabexBaseEditForm
	{
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpAvailableCodesAndValues;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpSelectCodesNValues;
        private NORDABEX.UMS.FWK.UI.ListBox.NordabexListBox lstAvailableCodes;
        private NORDABEX.UMS.FWK.UI.CheckedListBox.NordabexCheckedListBox lstAvailableValues;
        private NORDABEX.UMS.FWK.UI.ListBox.NordabexListBox lstSelectedCodesNValues;
        private NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnAdd;
        private NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnRemove;
        /// <summary>
        /// Required designer variable.
        /// </summary>
		private System.ComponentModel.IContainer components;
		
        /// <summary>
        /// Constructor
        /// </summary>
		public EnterSelectionsForEcodesandValues()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        private int intAmrType;
        /// <summary>
        /// Must be set before PreLoadData, which passes it to the remote prepopulate call.
        /// </summary>
        public int AMRType
        {
            set {this.intAmrType = value; }
            get {return this.intAmrType;}
        }

        /// <summary>
        /// Replaced in PreLoadData by the prepopulate result; dtbEcodeValues then points at its
        /// ECodeValues table, whose default view feeds the values list.
        /// </summary>
        private DataSet dsEcodesNValues = new DataSet();
        private DataTable dtbEcodeValues = new DataTable();
        private DataTable dtbEcodeTypeAndValue;
        /// <summary>
        /// Owned by the caller and edited in place. It must be non-null before PreLoadData, which
        /// adds columns to it and binds it. Added and deleted rows stay pending until the dialog
        /// closes.
        /// </summary>
        public DataTable EcodeTypeAndValue
        {
            set {this.dtbEcodeTypeAndValue = value; }
            get {return this.dtbEcodeTypeAndValue;}
        }

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.grpAvailableCodesAndValues = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.btnAdd = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.lstAvailableValues = new NORDABEX.UMS.FWK.UI.CheckedListBox.NordabexCheckedListBox(this.components);
            this.lstAvailableCodes = new NORDABEX.UMS.FWK.UI.ListBox.NordabexListBox(this.components);
            this.grpSelectCodesNValues = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.btnRemove = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.lstSelectedCodesNValues = new NORDABEX.UMS.FWK.UI.ListBox.NordabexListBox(this.components);
            this.grpAvailableCodesAndValues.SuspendLayout();
            this.grpSelectCodesNValues.SuspendLayout();
            this.SuspendLayout();
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.Location = new System.Drawing.Point(445, 558);
            this.ocgOKCancel.Name = "ocgOKCancel";
            // 
            // grpAvailableCodesAndValues
            // 
            this.grpAvailableCodesAndValues.Controls.Add(this.btnAdd);
            this.grpAvailableCodesAndValues.Controls.Add(this.lstAvailableValues);
            this.grpAvailableCodesAndValues.Controls.Add(this.lstAvailableCodes);
            this.grpAvailableCodesAndValues.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpAvailableCodesAndValues.Location = new System.Drawing.Point(10, 10);
            this.grpAvailableCodesAndValues.Name = "grpAvailableCodesAndValues";
            this.grpAvailableCodesAndValues.Size = new System.Drawing.Size(590, 282);
            this.grpAvailableCodesAndValues.TabIndex = 1;
            this.grpAvailableCodesAndValues.TabStop = false;
            this.grpAvailableCodesAndValues.Tag = "grpAvailableCodesAndValues";
            this.grpAvailableCodesAndValues.Text = "Available Codes and Values";
            // 
            // btnAdd
            // 
            this.btnAdd.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnAdd.Image = null;
            this.btnAdd.Location = new System.Drawing.Point(505, 249);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(75, 23);
            this.btnAdd.TabIndex = 2;
            this.btnAdd.Tag = "btnAdd";
            this.btnAdd.Text = "Add";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // lstAvailableValues
            // 
            this.lstAvailableValues.CheckOnClick = true;
            this.lstAvailableValues.HorizontalScrollbar = true;
            this.lstAvailableValues.Location = new System.Drawing.Point(300, 20);
            this.lstAvailableValues.Name = "lstAvailableValues";
            this.lstAvailableValues.ScrollAlwaysVisible = true;
            this.lstAvailableValues.Size = new System.Drawing.Size(280, 214);
            this.lstAvailableValues.TabIndex = 1;
            this.lstAvailableValues.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.lstAvailableValues_ItemCheck);
            // 
            // lstAvailableCodes
            // 
            this.lstAvailableCodes.HorizontalScrollbar = true;
            this.lstAvailableCodes.Location = new System.Drawing.Point(10, 20);
            this.lstAvailableCodes.Name = "lstAvailableCodes";
            this.lstAvailableCodes.ScrollAlwaysVisible = true;
            this.lstAvailableCodes.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lstAvailableCodes.Size = new System.Drawing.Size(280, 212);
            this.lstAvailableCodes.TabIndex = 0;
            this.lstAvailableCodes.SelectedIndexChanged += new System.EventHandler(this.lstAvailableCodes_SelectedIndexChanged);
            // 
            // grpSelectCodesNValues
            // 
            this.grpSelectCodesNValues.Controls.Add(this.btnRemove);
            this.grpSelectCodesNValues.Controls.Add(this.lstSelectedCodesNValues);
            this.grpSelectCodesNValues.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpSelectCodesNValues.Location = new System.Drawing.Point(10, 302);
            this.grpSelectCodesNValues.Name = "grpSelectCodesNValues";
            this.grpSelectCodesNValues.Size = new System.Drawing.Size(590, 241);
            this.grpSelectCodesNValues.TabIndex = 2;
            this.grpSelectCodesNValues.TabStop = false;
            this.grpSelectCodesNValues.Tag = "grpSelectCodesNValues";
            this.grpSelectCodesNValues.Text = "Selected Codes && Values";
            // 
            // btnRemove
            // 
            this.btnRemove.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnRemove.Image = null;
            this.btnRemove.Location = new System.Drawing.Point(505, 208);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(75, 23);
            this.btnRemove.TabIndex = 1;
            this.btnRemove.Tag = "btnRemove";
            this.btnRemove.Text = "Remove";
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // lstSelectedCodesNValues
            // 
            this.lstSelectedCodesNValues.Location = new System.Drawing.Point(10, 20);
            this.lstSelectedCodesNValues.Name = "lstSelectedCodesNValues";
            this.lstSelectedCodesNValues.ScrollAlwaysVisible = true;
            this.lstSelectedCodesNValues.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lstSelectedCodesNValues.Size = new System.Drawing.Size(570, 173);
            this.lstSelectedCodesNValues.TabIndex = 0;
            this.lstSelectedCodesNValues.SelectedIndexChanged += new System.EventHandler(this.lstSelectedCodesNValues_SelectedIndexChanged);
            // 
            // EnterSelectionsForEcodesandValues
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(610, 588);
            this.Controls.Add(this.grpSelectCodesNValues);
            this.Controls.Add(this.grpAvailableCodesAndValues);
            this.Name = "EnterSelectionsForEcodesandValues";
            this.Tag = "EnterSelectionsForEcodesandValues";
            this.Text = "Enter Selections for Ecodes and Values";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.EnterSelectionsForEcodesandValues_Closing);
            this.Controls.SetChildIndex(this.grpAvailableCodesAndValues, 0);
            this.Controls.SetChildIndex(this.grpSelectCodesNValues, 0);
            this.Controls.SetChildIndex(this.ocgOKCancel, 0);
            this.grpAvailableCodesAndValues.ResumeLayout(false);
            this.grpSelectCodesNValues.ResumeLayout(false);
            this.ResumeLayout(false);

		}
        #endregion

        /// <summary>
        /// Loads the code types and values for the current AMRType. It then binds the caller's
        /// EcodeTypeAndValue table, which must be set before this runs. Any exception returns
        /// false.
        /// </summary>
        public override bool PreLoadData()
        {
            bool blnFlag = true;
            try
            {
                // Prepopulate
                dsEcodesNValues = RemoteObjects.Invoke((IReport objReport) => objReport.PrePopulateEnterSelctionsForECodesAndValues(AMRType));
                dtbEcodeValues = dsEcodesNValues.Tables["ECodeValues"];

                this.lstAvailableCodes.ValueMember = "ECodeTypeID";
                this.lstAvailableCodes.DisplayMember = "ECodeType";
                // Setting DataSource can raise SelectedIndexChanged, whose handler filters
                // dtbEcodeValues, so that table is assigned first.
                this.lstAvailableCodes.DataSource = dsEcodesNValues.Tables["ECodeTypes"];

                // Adds the columns before binding, so the ECodeTypeAndValue display member exists
                // on the caller's table.
                AddColumns();
                this.lstSelectedCodesNValues.DisplayMember = "ECodeTypeAndValue";
                this.lstSelectedCodesNValues.DataSource = EcodeTypeAndValue;

                EnableButtons();
            }
            catch (FacadeException faex)
            {
                MessageBox.Show(this, faex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                blnFlag = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                blnFlag = false;
            }
            return blnFlag;
        }

        private void lstAvailableCodes_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                // Limits the view to the chosen type: type ID 7 gives the filter "ECodeTypeID =
                // 7". With no selection, Convert.ToInt32(null) yields 0, giving "ECodeTypeID = 0".
                dtbEcodeValues.DefaultView.RowFilter = "ECodeTypeID = " + Convert.ToInt32(this.lstAvailableCodes.SelectedValue).ToString();
                lstAvailableValues.DataSource = dtbEcodeValues.DefaultView;
                lstAvailableValues.ValueMember = "ECodeValueID";
                lstAvailableValues.DisplayMember = "ECodeValueDesc";

                EnableButtons();
            }
            catch(Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Each checked value becomes one row paired with the current code type, with display text
        /// "type text = value description". DataTable.Select skips deleted rows, so a pair removed
        /// earlier can be added again, while a pair still present is not duplicated.
        /// </summary>
        private void btnAdd_Click(object sender, System.EventArgs e)
        {
            try
            {
                for (int i=0; i<this.lstAvailableValues.CheckedIndices.Count; i++)
                {
                    DataRowView drvSelVal = (DataRowView)this.lstAvailableValues.CheckedItems[i];

                    if(EcodeTypeAndValue.Select("ECodeTypeID = " + Convert.ToInt32(this.lstAvailableCodes.SelectedValue).ToString() + " AND ECodeValueID = " + Convert.ToInt32(drvSelVal["ECodeValueID"]).ToString()).Length == 0)
                    {
                        DataRow dtrNewRow = EcodeTypeAndValue.NewRow();
                        dtrNewRow["ECodeTypeID"] = Convert.ToInt32(this.lstAvailableCodes.SelectedValue);
                        dtrNewRow["ECodeValueID"] = Convert.ToInt32(drvSelVal["ECodeValueID"]);
                        dtrNewRow["ECodeTypeAndValue"] = this.lstAvailableCodes.Text + " = " + drvSelVal["ECodeValueDesc"].ToString();
                        EcodeTypeAndValue.Rows.Add(dtrNewRow);
                    }
                }
                EnableButtons();
            }
            catch(Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnRemove_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Only the first selected item is removed, even though the list allows several
                // selections. Delete drops a row added since the last AcceptChanges outright and
                // marks an older row as deleted, so Cancel can bring it back.
                DataRowView drvSelCodeNValue = (DataRowView)this.lstSelectedCodesNValues.SelectedItem;
                drvSelCodeNValue.Row.Delete();
                EnableButtons();
            }
            catch(Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// ItemCheck fires before the check state changes, so NewValue decides Add for the clicked
        /// item while CheckedIndices still shows the old state.
        /// </summary>
        private void lstAvailableValues_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
        {
            try
            {
                if(e.NewValue == CheckState.Checked)
                {
                    btnAdd.Enabled = true;
                }
                else
                {
                    btnAdd.Enabled = false;
                }

                // Re-enables Add when other values stay checked. With two checked and one being
                // unchecked, NewValue first disables Add, then Count is still 2 and EnableButtons
                // enables it again. With only one checked and it being unchecked, Add stays
                // disabled.
                if(lstAvailableValues.CheckedIndices.Count > 1)
                {
                    EnableButtons();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void lstSelectedCodesNValues_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                EnableButtons();
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Cancel undoes every row added or deleted since the table's last AcceptChanges, including
        /// changes the caller made before opening the dialog. Any other result commits them, which
        /// also removes deleted rows for good.
        /// </summary>
        private void EnterSelectionsForEcodesandValues_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                if(this.DialogResult == DialogResult.Cancel)
                {
                    EcodeTypeAndValue.RejectChanges();
                }
                else
                {
                    EcodeTypeAndValue.AcceptChanges();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Each column is added untyped, as string, and only when missing, so a caller table that
        /// already has these columns keeps their types.
        /// </summary>
        private void AddColumns()
        {
            if(!EcodeTypeAndValue.Columns.Contains("ECodeTypeID"))
                EcodeTypeAndValue.Columns.Add("ECodeTypeID");

            if(!EcodeTypeAndValue.Columns.Contains("ECodeValueID"))
                EcodeTypeAndValue.Columns.Add("ECodeValueID");

            if(!EcodeTypeAndValue.Columns.Contains("ECodeTypeAndValue"))
                EcodeTypeAndValue.Columns.Add("ECodeTypeAndValue");
        }

        /// <summary>
        /// Called after each change to the lists, so the buttons follow the current checked values
        /// and selected pairs.
        /// </summary>
        private void EnableButtons()
        {
            if(this.lstAvailableValues.CheckedIndices.Count > 0)
            {
                btnAdd.Enabled = true;
            }
            else
            {
                btnAdd.Enabled = false;
            }
            
            if(this.lstSelectedCodesNValues.SelectedItems.Count > 0)
            {
                btnRemove.Enabled = true;
            }
            else
            {
                btnRemove.Enabled = false;
            }
        }
    }
}
