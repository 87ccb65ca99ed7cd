/*
 * Shows the company's community codes in a checkbox grid so the user can tick codes to add to a
 * table the caller passes in. The caller sets SavedCodes and SelectedCodeType. PreLoadData fills
 * the code-type combo, styles the grid and loads the company code list, dropping any code already
 * in SavedCodes. The combo then filters the shared DataView by CodeTypeID. IsValidData requires at
 * least one ticked row. Save appends each ticked row to SavedCodes, sets IsCodeSelected and closes
 * the form.
 */
namespace NORDABEX.UMS.Client.Forms.Property {
    using Common = NORDABEX.UMS.Client.Common;
    using NORDABEX.UMS.Client.Utils;
    using NORDABEX.UMS.FWK.UI;
    using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
    using NORDABEX.UMS.FWK.UI.NordabexForms;
    using NORDABEX.UMS.FWK.UI.DataGrid;
    using NORDABEX.UMS.FWK.UI.DataGridColumnStyles;
    using System;

    /// <summary>
    /// Dialog for selecting community codes.
    /// </summary>
    public class SelectCommunityCodes : NordabexBaseEditForm {
        // Controls
        private NordabexDataGridBaseEx grdCodes;
        /// <summary>
        /// Bound to the code-type list in PreLoadData; its selection drives the grid's row filter.
        /// </summary>
        private NordabexLblComboGrp lcgCodeType;

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Holds the company's code list from PopulateGrid, minus codes already in SavedCodes; it
        /// is also exposed as SelectedCodes, with both ticked and unticked rows.
        /// </summary>
        private System.Data.DataTable dtbCodeDetail;
        private System.Data.DataTable dtbCodeType;
        /// <summary>
        /// Becomes true only after a successful Save.
        /// </summary>
        private bool _IsCodeSelected = false;
        /// <summary>
        /// The code type chosen in the combo; the value set before loading is preselected at the
        /// end of PreLoadData.
        /// </summary>
        private int _SelectedCodeType = 0;
        /// <summary>
        /// Table supplied by the caller that Save appends to; if it is null or empty when codes
        /// load, it is replaced by an empty clone of the code list's schema.
        /// </summary>
        private System.Data.DataTable _SavedCodes;
        /// <summary>
        /// Grid data source over dtbCodeDetail; stays null until PopulateGrid succeeds, which
        /// PreLoadData and the combo handler both check.
        /// </summary>
        private System.Data.DataView dtvCodes;

        #region Constructor/Destructor

        /// <summary>
        /// Only builds the controls; the code types and codes are loaded in PreLoadData.
        /// </summary>
        public SelectCommunityCodes() {
            // Required designer support
            InitializeComponent();
        }
        #endregion

        #region Properties

        public bool IsCodeSelected {
            get {
                return _IsCodeSelected;
            }
            set {
                _IsCodeSelected = value;
            }
        }

        public int SelectedCodeType {
            get {
                return _SelectedCodeType;
            }
            set {
                _SelectedCodeType = value;
            }
        }
        #endregion

        #region Dispose
        protected override void Dispose(bool disposing) {
            if(disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grdCodes = new NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridBaseEx(this.components);
            this.lcgCodeType = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdCodes)).BeginInit();
            this.SuspendLayout();
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.Location = new System.Drawing.Point(209, 262);
            // 
            // grdCodes
            // 
            this.grdCodes.CaptionVisible = false;
            this.grdCodes.DataMember = "";
            this.grdCodes.EnableMultipleSelection = true;
            this.grdCodes.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.grdCodes.HeaderKey = null;
            this.grdCodes.IsColumnResized = false;
            this.grdCodes.Location = new System.Drawing.Point(10, 60);
            this.grdCodes.Name = "grdCodes";
            this.grdCodes.Position = -1;
            this.grdCodes.PrimaryKey = "CodeID";
            this.grdCodes.ReadOnly = true;
            this.grdCodes.RowHeadersVisible = false;
            this.grdCodes.Size = new System.Drawing.Size(354, 185);
            this.grdCodes.TabIndex = 10;
            this.grdCodes.Tag = "grdCodes";
            this.grdCodes.WillNotifyStateChange = false;
            // 
            // lcgCodeType
            // 
            this.lcgCodeType.AddBlankRow = false;
            this.lcgCodeType.ComboBoxCausesValidation = true;
            this.lcgCodeType.ComboBoxDataSource = null;
            this.lcgCodeType.ComboBoxDescriptionMember = "";
            this.lcgCodeType.ComboBoxDisplayMember = "";
            this.lcgCodeType.ComboBoxEnabled = true;
            this.lcgCodeType.ComboBoxItemHeight = 13;
            this.lcgCodeType.ComboBoxMaxDropDownItems = 8;
            this.lcgCodeType.ComboBoxMaxLength = 0;
            this.lcgCodeType.ComboBoxSelectedIndex = -1;
            this.lcgCodeType.ComboBoxSelectedItem = null;
            this.lcgCodeType.ComboBoxSelectedText = "";
            this.lcgCodeType.ComboBoxSelectedValue = null;
            this.lcgCodeType.ComboBoxShowDescription = false;
            this.lcgCodeType.ComboBoxSorted = false;
            this.lcgCodeType.ComboBoxTabIndex = 1;
            this.lcgCodeType.ComboBoxText = "";
            this.lcgCodeType.ComboBoxValueMember = "";
            this.lcgCodeType.ComboBoxWidth = 100;
            this.lcgCodeType.IsRequired = false;
            this.lcgCodeType.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Left;
            this.lcgCodeType.LabelTabIndex = 0;
            this.lcgCodeType.LabelText = "Code type:";
            this.lcgCodeType.LabelWidth = 58;
            this.lcgCodeType.Location = new System.Drawing.Point(10, 15);
            this.lcgCodeType.Name = "lcgCodeType";
            this.lcgCodeType.Size = new System.Drawing.Size(120, 37);
            this.lcgCodeType.TabIndex = 90;
            this.lcgCodeType.Tag = "lcgCodeType";
            this.lcgCodeType.ViewEnabled = false;
            this.lcgCodeType.ComboBoxSelectedIndexChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.ComboBoxSelectedIndexChangedHandler(this.lcgCodeType_ComboBoxSelectedIndexChanged);
            // 
            // SelectCommunityCodes
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(374, 292);
            this.Controls.Add(this.lcgCodeType);
            this.Controls.Add(this.grdCodes);
            this.Name = "SelectCommunityCodes";
            this.Tag = "SelectCommunityCodes";
            this.Text = "Select Community Code";
            this.Controls.SetChildIndex(this.ocgOKCancel, 0);
            this.Controls.SetChildIndex(this.grdCodes, 0);
            this.Controls.SetChildIndex(this.lcgCodeType, 0);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdCodes)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        #region Methods

        /// <summary>
        /// Exposes the whole code table, not only the ticked rows.
        /// </summary>
        public System.Data.DataTable SelectedCodes {
            get {
                return dtbCodeDetail;
            }
            set {
                dtbCodeDetail = value;
            }
        }

        public System.Data.DataTable SavedCodes {
            get {
                return _SavedCodes;
            }

            set {
                _SavedCodes = value;
            }
        }

        /// <summary>
        /// Only forwards to the base form; checkbox toggles reach it through TrueValueChanged.
        /// </summary>
        public override void NotifyStateChange() {
            base.NotifyStateChange();
        }

        public override bool PreLoadData() {
            try {
                this.lcgCodeType.ViewEnabled = true;
                // Only the first table of the returned DataSet is used; its CodeType and
                // CodeTypeId columns feed the combo binding below.
                this.dtbCodeType = RemoteObjects.Invoke<NORDABEX.UMS.Interfaces.IPropertyUtils, System.Data.DataSet>(objPropertyUtils => objPropertyUtils.PrePopulateCodeType()).Tables[0];
                this.lcgCodeType.AddBlankRow = false;
                this.lcgCodeType.Bind(this.dtbCodeType, "CodeType", "CodeTypeId");
                // Styles go on before the data is bound, so the grid first appears with the hidden
                // columns already at zero width.
                this.ApplyGridStyles();
                this.PopulateGrid();
                // PopulateGrid catches its own errors, so a null view is the only sign that the
                // code list failed to load; the dialog then reports failure.
                if(this.dtvCodes == null) {
                    return false;
                }
                // Set after PopulateGrid so the combo handler finds the view in place and can
                // filter it to this code type.
                this.lcgCodeType.ComboBoxSelectedValue = this.SelectedCodeType;
                return true;
            } catch(NORDABEX.UMS.ExceptionManager.FacadeException ex) {
                System.Windows.Forms.MessageBox.Show(this, ex.Message, this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                return false;
            } catch(Exception ex) {
                System.Windows.Forms.MessageBox.Show(this.Owner, Common.CustomMessage.Get(ex, Enumerations.ErrorType.GLOBAL), this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// Builds one table style that maps to the "AssocCommunityCodes" table name set in
        /// PopulateGrid. It adds a tick box on Selected and shows only Code (100 px) and
        /// Description (200 px); the other columns are bound at zero width.
        /// </summary>
        private void ApplyGridStyles() {
            System.Windows.Forms.DataGridTableStyle dgTS = new System.Windows.Forms.DataGridTableStyle();
            dgTS.MappingName = "AssocCommunityCodes";
            dgTS.RowHeadersVisible = false;
            dgTS.ReadOnly = false;
            // The designer made the grid read-only; it is opened here so the tick box can be
            // edited, while Code and Description stay read-only per column.
            this.grdCodes.ReadOnly = false;
            this.grdCodes.EnableMultipleSelection = false;

            DataGridCheckBoxColumn dGCheckBoxColumn = new DataGridCheckBoxColumn();
            dGCheckBoxColumn.MappingName = "Selected";
            dGCheckBoxColumn.HeaderText = "";
            dGCheckBoxColumn.AllowNull = false;
            dGCheckBoxColumn.ReadOnly = false;
            dGCheckBoxColumn.NullText = "0";
            dGCheckBoxColumn.Width = 50;
            // Every tick or untick is routed to TrueValueChanged.
            dGCheckBoxColumn.BoolValueChanged += new BoolValueChangedEventHandler(this.TrueValueChanged);
            dgTS.GridColumnStyles.Add(dGCheckBoxColumn);

            this.grdCodes.SelectionMode = GridSelectionMode.NordabexSelectCellOrHeader;

            System.Windows.Forms.DataGridColumnStyle dGIntColumn = new DataGridIntegerColumn();

            dGIntColumn.HeaderText = "";
            dGIntColumn.MappingName = "AssocCommunityCodeID";
            dGIntColumn.NullText = "";
            dGIntColumn.Width = 0;
            dgTS.GridColumnStyles.Add(dGIntColumn);

            System.Windows.Forms.DataGridColumnStyle dGStrColumn = new DataGridStringColumn();

            dGStrColumn.HeaderText = "";
            dGStrColumn.MappingName = "CodeType";
            dGStrColumn.NullText = "";
            dGStrColumn.Width = 0;
            dgTS.GridColumnStyles.Add(dGStrColumn);

            dGIntColumn = new DataGridIntegerColumn();

            dGIntColumn.HeaderText = "";
            dGIntColumn.MappingName = "CodeIdentifier";
            dGIntColumn.NullText = "";
            dGIntColumn.Width = 0;
            dgTS.GridColumnStyles.Add(dGIntColumn);

            dGIntColumn = new DataGridIntegerColumn();

            dGIntColumn.HeaderText = "";
            dGIntColumn.MappingName = "PropertyID";
            dGIntColumn.NullText = "";
            dGIntColumn.Width = 0;
            dgTS.GridColumnStyles.Add(dGIntColumn);

            dGStrColumn = new DataGridStringColumn();

            dGStrColumn.HeaderText = "";
            dGStrColumn.MappingName = "Code";
            dGStrColumn.NullText = "";
            dGStrColumn.Width = 100;
            dGStrColumn.ReadOnly = true;
            dgTS.GridColumnStyles.Add(dGStrColumn);

            dGStrColumn = new DataGridStringColumn();

            dGStrColumn.HeaderText = "";
            dGStrColumn.MappingName = "Description";
            dGStrColumn.NullText = "";
            dGStrColumn.Width = 200;
            dGStrColumn.ReadOnly = true;
            dgTS.GridColumnStyles.Add(dGStrColumn);

            dGIntColumn = new DataGridIntegerColumn();

            dGIntColumn.HeaderText = "";
            dGIntColumn.MappingName = "UserAltered";
            dGIntColumn.NullText = "";
            dGIntColumn.Width = 0;
            dgTS.GridColumnStyles.Add(dGIntColumn);

            // The style is added only when the grid has none, so repeated calls do not stack
            // duplicate styles.
            if(this.grdCodes.TableStyles.Count <= 0) {
                this.grdCodes.TableStyles.Add(dgTS);
            }
        }

        /// <summary>
        /// Fetches the code list for the current company and hides codes already saved, then wraps
        /// it in a fresh DataView for the grid. On error a message is shown and dtvCodes keeps its
        /// previous value.
        /// </summary>
        private void PopulateGrid() {
            try {
                this.dtbCodeDetail = RemoteObjects.Invoke<NORDABEX.UMS.Interfaces.IProperty, System.Data.DataSet>(objProperty => objProperty.ListCompanyCodes(Common.NORDABEXInit.CompanyID)).Tables[0];
                // The table must carry this name for the table style from ApplyGridStyles to map
                // onto it.
                this.dtbCodeDetail.TableName = "AssocCommunityCodes";

                if((this.grdCodes.TableStyles.Count < 1) && (this.dtbCodeDetail != null)) {
                    this.ApplyGridStyles();
                }

                if((this.dtbCodeDetail != null) && (this.dtbCodeDetail.Rows.Count > 0)) {
                    if((this.SavedCodes != null) && (this.SavedCodes.Rows.Count > 0)) {
                        // Walks backwards so that removing row iRow never shifts rows not yet
                        // visited. Example: if the list holds (CodeIdentifier 5, type 2), (7, 2),
                        // (5, 3) and SavedCodes holds (5, 2), only index 0 matches; (5, 3) stays
                        // because its CodeTypeID differs.
                        for(int iRow = (this.dtbCodeDetail.Rows.Count - 1); iRow >= 0; iRow--) {
                            foreach(System.Data.DataRow dr in this.SavedCodes.Rows) {
                                if((Convert.ToInt32(this.dtbCodeDetail.Rows[iRow]["CodeIdentifier"]) == Convert.ToInt32(dr["CodeIdentifier"])) && (Convert.ToInt32(this.dtbCodeDetail.Rows[iRow]["CodeTypeID"]) == Convert.ToInt32(dr["CodeTypeID"]))) {
                                    this.dtbCodeDetail.Rows[iRow]["Selected"] = true;
                                    this.dtbCodeDetail.Rows.Remove(this.dtbCodeDetail.Rows[iRow]);
                                    // Once a row has been removed, no further saved rows are
                                    // compared against it.
                                    break;
                                }
                            }
                        }
                    } else {
                        // Clone copies columns but no rows, so Save can build rows with NewRow
                        // that match this schema.
                        this.SavedCodes = this.dtbCodeDetail.Clone();
                    }
                }

                // A new DataView starts with no RowFilter, so after a refresh every code type
                // shows until the combo changes again.
                this.dtvCodes = new System.Data.DataView(this.dtbCodeDetail);
                // Stops the grid from offering a blank row for new entries.
                this.dtvCodes.AllowNew = false;

                this.grdCodes.DataSource = this.dtvCodes;
            } catch(NORDABEX.UMS.ExceptionManager.FacadeException ex) {
                System.Windows.Forms.MessageBox.Show(this, ex.Message, this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            } catch(Exception ex) {
                System.Windows.Forms.MessageBox.Show(this, Common.CustomMessage.Get(ex, Enumerations.ErrorType.GLOBAL), this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Reloads the grid when it is refreshed.
        /// </summary>
        /// <param name="sender"></param>
        protected override void OnRefreshControl(Object sender) {
            // Refreshing fetches the list again and replaces dtbCodeDetail, so ticks that have not
            // been saved are lost.
            if(sender == this.grdCodes) {
                this.PopulateGrid();
            }
        }
        private void TrueValueChanged(Object sender, BoolValueChangedEventArgs e) {
            try {
                this.NotifyStateChange();
            } catch(NORDABEX.UMS.ExceptionManager.FacadeException ex) {
                System.Windows.Forms.MessageBox.Show(this, ex.Message, this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            } catch(Exception ex) {
                System.Windows.Forms.MessageBox.Show(this.Owner, Common.CustomMessage.Get(ex, Enumerations.ErrorType.GLOBAL), this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }


        private void lcgCodeType_ComboBoxSelectedIndexChanged() {
            try {
                // State-change notification is switched off here and is not switched back on in
                // this method.
                this.grdCodes.WillNotifyStateChange = false;

                // Skips filtering whenever the handler runs before PopulateGrid has created the
                // view.
                if(this.dtvCodes != null) {
                    this.SelectedCodeType = Convert.ToInt32(this.lcgCodeType.ComboBoxSelectedValue);

                    if((Convert.ToInt32(this.lcgCodeType.ComboBoxSelectedValue) == 0)) {
                        // Compares the column with itself, so no code type is filtered out when
                        // the combo value is 0.
                        this.dtvCodes.RowFilter = "CodeTypeID = CodeTypeID";
                    } else if((Convert.ToInt32(this.lcgCodeType.ComboBoxSelectedValue) > 0)) {
                        // Example: a selected value of 3 gives "CodeTypeID = 3". Negative values
                        // match neither branch and leave the current filter as it is.
                        this.dtvCodes.RowFilter = "CodeTypeID = " + this.lcgCodeType.ComboBoxSelectedValue;
                    }
                }
            } catch(NORDABEX.UMS.ExceptionManager.FacadeException ex) {
                System.Windows.Forms.MessageBox.Show(this, ex.Message, this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            } catch(Exception ex) {
                System.Windows.Forms.MessageBox.Show(this, Common.CustomMessage.Get(ex, Enumerations.ErrorType.GLOBAL), this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }



        public override bool IsValidData() {
            // Create a copy of the datatable
            System.Data.DataTable dt = this.dtbCodeDetail.Copy();
            dt.AcceptChanges();

            bool blnRet = false;

            for(int i = 0; i < dt.Rows.Count; i++) {
                // Only a boxed boolean true counts, so DBNull and false both fail. Every row is
                // checked, including rows hidden by the type filter.
                if(dt.Rows[i]["Selected"].Equals(true)) {
                    blnRet = true;
                    break;
                }
            }

            if(!blnRet) {
                // The error is attached to the grid, with message 650 from Globalization as its
                // text.
                this.SetError(this.grdCodes, Globalization.GetMessage(650.ToString()));
            }

            return blnRet;
        }

        protected override bool Save() {
            try {
                // Searches the whole table, not the filtered view, so ticks under other code types
                // are saved too.
                System.Data.DataRow[] rCheckedItems = this.dtbCodeDetail.Select("Selected = 1");

                if(rCheckedItems != null && rCheckedItems.Length > 0) {
                    for(int iCheckedIterator = 0; iCheckedIterator <= rCheckedItems.Length - 1; iCheckedIterator++) {
                        // Each ticked code becomes a new row in the caller's SavedCodes.
                        // AssocCommunityCodeID and PropertyID are not copied, so they keep their
                        // default values.
                        System.Data.DataRow dr = this.SavedCodes.NewRow();

                        dr["Selected"] = rCheckedItems[iCheckedIterator]["Selected"];
                        dr["CodeType"] = rCheckedItems[iCheckedIterator]["CodeType"];
                        dr["CodeTypeID"] = rCheckedItems[iCheckedIterator]["CodeTypeID"];
                        dr["Code"] = rCheckedItems[iCheckedIterator]["Code"];
                        dr["CodeIdentifier"] = rCheckedItems[iCheckedIterator]["CodeIdentifier"];
                        dr["Description"] = rCheckedItems[iCheckedIterator]["Description"];
                        // Stamps the current user rather than copying the value from the code
                        // list.
                        dr["UserAltered"] = Common.NORDABEXInit.UserIDNo;
                        this.SavedCodes.Rows.Add(dr);
                    }
                }

                this.IsCodeSelected = true;
                // IsCodeSelected is set and changes are committed before Close. If an exception is
                // thrown, false is returned and the dialog stays open.
                this.dtbCodeDetail.AcceptChanges();
                this.IsDirty = false;
                this.Close();

                return true;
            } catch(NORDABEX.UMS.ExceptionManager.FacadeException ex) {
                // Facade errors are formatted with the form's validation provider, while other
                // errors use the SAVE error type.
                System.Windows.Forms.MessageBox.Show(this, Common.CustomMessage.Get(ex, this.eprValidate, this), this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                return false;
            } catch(Exception ex) {
                System.Windows.Forms.MessageBox.Show(this, Common.CustomMessage.Get(ex, Enumerations.ErrorType.SAVE), this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                return false;
            }
        }
        #endregion
    }
}
