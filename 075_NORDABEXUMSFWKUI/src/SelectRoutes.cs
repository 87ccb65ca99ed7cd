/*
 * Lets the user pick routes from a checked list, with a text filter that narrows the list while
 * keeping check marks. The Route setter keeps a copy of the caller's table with an added IsChecked
 * column, and that column, not the list, is the record of which routes are chosen. PreLoadData
 * binds the list through the copy's default view and checks routes already in SelectedRoute; each
 * ItemCheck writes the new state into IsChecked through routeDataView. Typing in the filter sets a
 * LIKE row filter on that view and re-checks the visible items from a snapshot, and Save copies
 * every IsChecked row, visible or filtered out, into SelectedRoute.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.NordabexForms;

namespace NORDABEX.UMS.FWK.UI
{
    public class SelectRoutes : NordabexBaseEditForm
    {
        #region "Attributes"

        #region "Constructors"

        public SelectRoutes()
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

        #region "Private Variables"

        /// <summary>
        /// Working copy of the caller's routes plus IsChecked; it holds the selection state across
        /// filter changes.
        /// </summary>
        private DataTable dtbRoute;
        /// <summary>
        /// The caller's table, emptied and refilled in place by Save.
        /// </summary>
        private DataTable dtbSelectedRoute;

        #endregion

        #region "Properties"

        /// <summary>
        /// Used to get/set route data.
        /// </summary>
        public DataTable Route
        {
            get { return dtbRoute; }
            set
            {
                // Copy keeps the caller's table free of the IsChecked column and of check-state
                // edits; a null value throws here.
                dtbRoute = value.Copy();
                // Added only when missing; a supplied IsChecked column is kept with its values,
                // and new rows default to false.
                if (dtbRoute?.Columns?.Contains("IsChecked") == false)
                {
                    System.Data.DataColumn isChecked = new DataColumn
                    {
                        ColumnName = "IsChecked",
                        DataType = typeof(bool),
                        DefaultValue = false
                    };
                    dtbRoute.Columns.Add(isChecked);
                }
            }
        }

        /// <summary>
        /// Used to get/set selected route data.
        /// </summary>
        public DataTable SelectedRoute
        {
            get { return dtbSelectedRoute; }
            set { dtbSelectedRoute = value; }
        }

        #endregion
        #endregion

        #region "Windows Form Designer generated code"
        private NORDABEX.UMS.FWK.UI.Label.NordabexLabel lblSelectTRTATTF;
        private System.Windows.Forms.CheckedListBox lstRoutes;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp filterTxt;
        /// <summary>
        /// Points at dtbRoute.DefaultView, the view the list is bound through, so its RowFilter
        /// decides which routes appear and its indexes match list indexes.
        /// </summary>
        private System.Data.DataView routeDataView;
        private NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnClear;
        private NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnDeSelectAll;
        private NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnSelectAll;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblSelectTRTATTF = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
            this.lstRoutes = new System.Windows.Forms.CheckedListBox();
            this.filterTxt = new NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.btnClear = new Button.NordabexButtonBase();
            this.btnSelectAll = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.btnDeSelectAll = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();

            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
            this.SuspendLayout();
            //
            // ocgOKCancel
            //
            this.ocgOKCancel.Location = new System.Drawing.Point(153, 353);
            this.ocgOKCancel.CancelBtnVisible = true;
            this.ocgOKCancel.TabIndex = 40;
            // 
            // lblSelectTRTATTF
            // 
            this.lblSelectTRTATTF.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right);
            this.lblSelectTRTATTF.IsLabelFromResource = true;
            this.lblSelectTRTATTF.Location = new System.Drawing.Point(12, 9);
            this.lblSelectTRTATTF.Name = "lblSelectTRTATTF";
            this.lblSelectTRTATTF.Size = new System.Drawing.Size(175, 13);
            this.lblSelectTRTATTF.TabIndex = 41;
            this.lblSelectTRTATTF.Tag = "lblSelectTRTATTF";
            this.lblSelectTRTATTF.Text = "Select the routes to add to the filter:";
            // 
            // lstRoutes
            // 
            this.lstRoutes.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right);
            this.lstRoutes.CheckOnClick = true;
            this.lstRoutes.Location = new System.Drawing.Point(12, 33);
            this.lstRoutes.Name = "lstRoutes";
            this.lstRoutes.Size = new System.Drawing.Size(294, 229);
            this.lstRoutes.TabIndex = 10;
            this.lstRoutes.Tag = "lstRoutes";
            this.lstRoutes.ItemCheck += lstRoutes_ItemCheck;
            // 
            // filterTxt
            // 
            this.filterTxt.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.filterTxt.LabelText = "Filter:";
            this.filterTxt.Location = new System.Drawing.Point(12, 300);
            this.filterTxt.Name = "filterTxt";
            this.filterTxt.Size = new System.Drawing.Size(216, 41);
            this.filterTxt.TabIndex = 20;
            this.filterTxt.TextBoxAutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.filterTxt.TextBoxAutoCompleteSource = System.Windows.Forms.AutoCompleteSource.RecentlyUsedList;
            this.filterTxt.TextBoxTextChanged += filterTxt_TextChanged;
            // 
            // btnClear
            // 
            this.btnClear.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClear.Location = new System.Drawing.Point(232, 319);
            this.btnClear.Name = "btnClear";
            this.btnClear.ParentElement = null;
            this.btnClear.Size = new System.Drawing.Size(75, 23);
            this.btnClear.TabIndex = 30;
            this.btnClear.Text = "Clear";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += clearBtn_Click;
            // 
            // btnDeSelectAll 
            // 

            this.btnDeSelectAll.Location = new System.Drawing.Point(164, 272);
            this.btnDeSelectAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom)));
            this.btnDeSelectAll.Name = "ocgDeselect";
            this.btnDeSelectAll.ParentElement = null;
            this.btnDeSelectAll.Size = new System.Drawing.Size(75, 24);
            this.btnDeSelectAll.TabIndex = 262;
            this.btnDeSelectAll.Tag = "ocgDeselect";
            this.btnDeSelectAll.Text = ResourceHolder.GetString("Deselect All");
            this.btnDeSelectAll.UseVisualStyleBackColor = false;
            this.btnDeSelectAll.Click += new System.EventHandler(this.btnDeSelectAll_Click);
            // 
            // btnSelectAll 
            // 
            this.btnSelectAll.Location = new System.Drawing.Point(80, 272);
            this.btnSelectAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom)));
            this.btnSelectAll.Name = "ocgSelect";
            this.btnSelectAll.ParentElement = null;
            this.btnSelectAll.Size = new System.Drawing.Size(75, 24);
            this.btnSelectAll.TabIndex = 262;
            this.btnSelectAll.Tag = "ocgSelect";
            this.btnSelectAll.Text = ResourceHolder.GetString("btnSelectAll");
            this.btnSelectAll.UseVisualStyleBackColor = false;
            this.btnSelectAll.Click += new System.EventHandler(this.btnSelectAll_Click);

            // 
            // SelectRoutes
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(318, 383);
            this.Controls.Add(this.btnSelectAll);
            this.Controls.Add(this.btnDeSelectAll);
            this.Controls.Add(this.btnClear);
            this.Controls.Add(this.filterTxt);
            this.Controls.Add(this.lblSelectTRTATTF);
            this.Controls.Add(this.lstRoutes);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.Name = "SelectRoutes";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Tag = "SelectRoutes";
            this.Text = "Select Routes";
            this.Controls.SetChildIndex(this.ocgOKCancel, 0);
            this.Controls.SetChildIndex(this.lstRoutes, 0);
            this.Controls.SetChildIndex(this.lblSelectTRTATTF, 0);
            this.Controls.SetChildIndex(this.filterTxt, 0);
            this.Controls.SetChildIndex(this.btnClear, 0);
            this.Controls.SetChildIndex(this.btnSelectAll, 0);
            this.Controls.SetChildIndex(this.btnDeSelectAll, 0);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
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
                PopulateRoutes();
                // Pre-checking ticks the list items and sets IsChecked, so routes already chosen
                // reach Save even if the user never touches them.
                PreSelectListData(SelectedRoute);

                // Indeterminate applies no adjustment: the counts are read after every pre-check
                // has been applied.
                EnableSelectionButtons(CheckState.Indeterminate);

                if (lstRoutes.CheckedItems.Count > 0)
                {
                    // Mode 2 lets lstRoutes_ItemCheck keep OK enabled when all checks are removed
                    // from a pre-filled selection.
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
                // Passes the caller's table, which FillTableWithSelections empties and refills
                // from the IsChecked rows.
                FillTableWithSelections(SelectedRoute);
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this,ex.Message);
                return false;
            }
        }

        #endregion

        #region "Procedures"

        /// <summary>
        /// Gets the Route data
        /// </summary>
        private void PopulateRoutes()
        {
            routeDataView = dtbRoute.DefaultView;
            // Starts with every route shown, whatever filter the view held before.
            routeDataView.RowFilter = string.Empty;
            // A bound DataTable is bound through its DefaultView, the same object as
            // routeDataView.
            lstRoutes.DataSource = dtbRoute;
            lstRoutes.DisplayMember = "Route";
            lstRoutes.ValueMember = "RouteID";
            lstRoutes.SelectedIndex = -1;
        }

        /// <summary>
        /// If data has been selected, then it will show as already selected items on the list.
        /// </summary>
        private void PreSelectListData(DataTable selectedItemsTable)
        {
            DataRowView drvRouter;
            int intRouteID;

            // Only items visible under the current row filter are scanned; hidden routes keep
            // their IsChecked value.
            for (int intLoop = 0; intLoop <= lstRoutes.Items.Count - 1; intLoop++)
            {
                drvRouter = (DataRowView)(lstRoutes.Items[intLoop]);
                intRouteID = (int)drvRouter["RouteID"];

                for (int intCdvLoop = 0; intCdvLoop <= selectedItemsTable.Rows.Count - 1; intCdvLoop++)
                {
                    if (intRouteID == (int)selectedItemsTable.Rows[intCdvLoop]["RouteID"])
                    {
                        lstRoutes.SetItemCheckState(intLoop, CheckState.Checked);
                        // Records the selection on the row itself so FillTableWithSelections sees
                        // it even if the item is later filtered out.
                        drvRouter.Row["IsChecked"] = true;
                    }
                }
            }
        }

        /// <summary>
        /// Gets the data on the selected items
        /// </summary>
        private void FillTableWithSelections(DataTable existingTable)
        {
            // The query runs lazily in the foreach below, after Clear, so existingTable must not
            // be Route itself or its rows would be gone before they are read. All rows are read,
            // including those hidden by the filter. Example: routes A, B, C with IsChecked true,
            // false, true leave existingTable holding A and C.
            var isSelectedRows = Route.Rows.OfType<DataRow>().Where(x => (bool)x["IsChecked"]);
            existingTable.Clear();

            foreach (DataRow row in isSelectedRows)
            {
                // ImportRow adds a copy, so the target table holds no row objects owned by Route.
                existingTable.ImportRow(row);
            }
        }

        /// <summary>
        /// Escapes a value so it is matched literally inside a LIKE row filter.
        /// </summary>
        internal static string EscapeLikeValue(string value)
        {
            // Each of [ ] % * is wrapped in brackets so LIKE treats it as a literal, and a single
            // quote is doubled to stay inside the quoted filter string. Example: 50%'s becomes
            // 50[%]''s. A null value throws at value.Length.
            StringBuilder builder = new StringBuilder(value.Length);
            foreach (char character in value)
            {
                switch (character)
                {
                    case '[':
                    case ']':
                    case '%':
                    case '*':
                        builder.Append('[').Append(character).Append(']');
                        break;
                    case '\'':
                        builder.Append("''");
                        break;
                    default:
                        builder.Append(character);
                        break;
                }
            }
            return builder.ToString();
        }
        #endregion

        #region "UI events"

        /// <summary>
        /// This procedure checks whether atleat one item has been selected, then only the ok button gets enabled.
        /// </summary>
        private void lstRoutes_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
        {
            // CheckedItems reflects the state before this change, so more than one checked item
            // means one stays checked even when this one is cleared; OK is never disabled here.
            if (lstRoutes.CheckedItems.Count > 1 || e.NewValue == CheckState.Checked)
            {
                ocgOKCancel.OKBtnEnabled = true;
            }
            else if (FormMode == 2)
            {
                ocgOKCancel.OKBtnEnabled = true;
            }
            // e.Index is a position in the filtered list, which matches routeDataView because the
            // list is bound through that view; the row behind it records the new state.
            routeDataView[e.Index]["IsChecked"] = e.NewValue == CheckState.Checked;
            EnableSelectionButtons(e.NewValue);
        }

        /// <summary>
        /// When string is entered in the filter textbox, list gets an additional filter set.
        /// </summary>
        private void filterTxt_TextChanged()
        {
            // Snapshot of every route with its current IsChecked values; FillTableWithSelections
            // then cuts it down to only the checked routes.
            DataTable currentSelections = Route.Copy();
            FillTableWithSelections(currentSelections);
            if (string.IsNullOrWhiteSpace(filterTxt.TextBoxText))
            {
                routeDataView.RowFilter = string.Empty;
            }
            else
            {
                // Substring match on the Route column, with the escaped text inside single quotes.
                // Example: text 5% gives Route LIKE '%5[%]%'.
                routeDataView.RowFilter = $"Route LIKE '%{EscapeLikeValue(filterTxt.TextBoxText)}%'";
            }

            // Changing RowFilter refreshes the bound items, so check marks for the now-visible
            // routes are restored from the snapshot.
            PreSelectListData(currentSelections);
            // Cleared after the re-checks, so filtering alone leaves IsDirty false.
            IsDirty = false;
        }

        /// <summary>
        /// Get the list back to its original state, after the clear button has been clicked.
        /// </summary>
        private void clearBtn_Click(object sender, System.EventArgs e)
        {
            // Blank text makes filterTxt_TextChanged drop the row filter and show every route.
            filterTxt.TextBoxText = "";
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
            for (int intItemIndex = 0; intItemIndex <= lstRoutes.Items.Count - 1; intItemIndex++)
            {
                // Only items visible under the current filter change; each call raises ItemCheck,
                // which writes IsChecked for that route.
                lstRoutes.SetItemChecked(intItemIndex, isChecked);
            }
        }

        /// <summary>
        /// Handle select all or deselect all logic on item check
        /// </summary>
        /// <param name="checkState">new check state of the item</param>
        private void EnableSelectionButtons(CheckState checkState)
        {
            // Counts cover visible items only: Checked adds one and Unchecked subtracts one for
            // the change ItemCheck has not applied yet. Example: 10 routes shown, 9 checked, one
            // more being checked gives 10, disabling Select All.
            int intSelectedItemIndex = lstRoutes.CheckedItems.Count;

            switch (checkState)
            {
                case CheckState.Checked: intSelectedItemIndex++;
                    break;
                case CheckState.Unchecked: intSelectedItemIndex--;
                    break;
            }

            btnSelectAll.Enabled = intSelectedItemIndex < lstRoutes.Items.Count;
            btnDeSelectAll.Enabled = intSelectedItemIndex > 0;
        }
        #endregion
    }
}
