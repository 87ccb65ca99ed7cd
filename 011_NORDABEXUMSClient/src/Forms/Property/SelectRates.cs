/*
 * Shows the rates of one service, fetched from the server, as a checkbox grid and keeps the ones
 * the user ticks. PreLoadData styles the grid and calls PopulateGrid, which loads rates for the
 * constructor's service id and removes any rate already in SavedRates. Each checkbox toggle goes
 * through TrueValueChanged to NotifyStateChange, which enables OK. IsValidData demands one ticked
 * rate; Save strips unticked rows from dtbRateDetail, sets IsRateSelected and closes, leaving the
 * result in SelectedRates.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using NORDABEX.UMS.FWK.UI.DataGrid;
using NORDABEX.UMS.FWK.UI.DataGridColumnStyles;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Globalization;

namespace NORDABEX.UMS.Client.Forms.Property
{
    /// <summary>
    /// The caller may set SavedRates before loading to hide those rates, and reads IsRateSelected
    /// and SelectedRates once the form closes.
    /// </summary>
    public class SelectRates : NordabexBaseEditForm
    {
        #region "Private Variables"
        private System.ComponentModel.Container components = null;
        private NordabexDataGridBaseEx grdRates;
        /// <summary>
        /// Set true by Save, so a form closed without a successful Save leaves it false unless a
        /// caller sets it.
        /// </summary>
        private bool _isRateSelected = false;
        /// <summary>
        /// The live rate table: bound to the grid, trimmed by Save and returned by SelectedRates;
        /// null until PopulateGrid loads it.
        /// </summary>
        private DataTable dtbRateDetail;
        private int intServiceID;
        /// <summary>
        /// PopulateGrid drops every fetched rate whose RateId appears here.
        /// </summary>
        private DataTable _SavedRates = null;
        #endregion
        #region "Class Constructors"
        public SelectRates(int serviceID)
        {
            // Stored before InitializeComponent and used by every PopulateGrid call.
            intServiceID = serviceID;

            InitializeComponent();
        }
        #endregion
        #region "CLass Properties"
        public bool IsRateSelected
        {
            get
            {
                return _isRateSelected;
            }
            set
            {
                _isRateSelected = value;
            }
        }


        public DataTable SelectedRates
        {
            get
            {
                return dtbRateDetail;
            }
            set
            {
                dtbRateDetail = value;
            }
        }
        public DataTable SavedRates
        {
            get
            {
                return _SavedRates;
            }
            set
            {
                _SavedRates = value;
            }
        }
        #endregion
        #region "Class Methods"
        #region "Override the Notifystatechange method"
        public override void NotifyStateChange()
        {
            // OK is forced on before the base handling, so any checkbox change makes OK available.
            ocgOKCancel.OKBtnEnabled = true;
            base.NotifyStateChange();
        }
        #endregion
        #region "Base Class Override methods"
        public override bool IsValidData()
        {

            // Accepting changes on a copy drops rows marked deleted, whose current values cannot
            // be read, without touching row states in dtbRateDetail.
            DataTable dtbRates = dtbRateDetail.Copy();
            dtbRates.AcceptChanges();
            bool isRatesSelected = false;
            for (int rowIndex = 0; rowIndex < dtbRates.Rows.Count; rowIndex++)
            {
                // DBNull or false both count as unticked; the first ticked row ends the search.
                if (dtbRates.Rows[rowIndex]["Selected"].Equals(true))
                {
                    isRatesSelected = true;
                    break;
                }
            }
            if (!isRatesSelected)
                SetError(grdRates, GetMessage(MessageConstants.RC_AT_LEAST_ONE_RATE_SELECTED));
            return isRatesSelected;
        }
        protected override bool Save()
        {
            try
            {
                dtbRateDetail.AcceptChanges();
                // Unticked rows are collected first and removed after; with rate A ticked and B, C
                // unticked, only A remains in SelectedRates.
                DataRow[] drRates = dtbRateDetail.Select("Selected <> 1");
                if (drRates != null && drRates.Length != 0)
                {
                    for (int i = 0; i <= drRates.Length - 1; i++)
                    {
                        dtbRateDetail.Rows.Remove(drRates[i]);
                    }
                }
                // Set before committing and closing, so the caller sees IsRateSelected true after
                // the form has closed.
                _isRateSelected = true;
                dtbRateDetail.AcceptChanges();
                // Cleared before Close so the removals are not left flagged as pending edits.
                IsDirty = false;
                Close();
                return true;
            }
            catch (NORDABEX.UMS.ExceptionManager.FacadeException exp)
            {
                MessageBox.Show(this, Client.Common.CustomMessage.Get(exp, eprValidate, this), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            catch (System.Exception ex)
            {

                MessageBox.Show(this, Client.Common.CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

        }
        #region "PreLoadData"
        public override bool PreLoadData()
        {
            try
            {

                // Styling first makes PopulateGrid see an existing style and skip its own
                // ApplyGridStyles call, which would add a second style.
                ApplyGridStyles();
                PopulateGrid();
                // PopulateGrid shows and swallows its own errors, so true is returned even when
                // loading failed.
                return true;
            }
            catch (NORDABEX.UMS.ExceptionManager.FacadeException exp)
            {
                MessageBox.Show(this, exp.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            catch (System.Exception ex)
            {

                MessageBox.Show(base.Owner, Client.Common.CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }


        }
        #endregion

        private void ApplyGridStyles()
        {
            DataGridTableStyle dgts = new DataGridTableStyle();
            // Must equal the TableName PopulateGrid gives the fetched table, or the grid ignores
            // this style.
            dgts.MappingName = "ServiceRates";
            dgts.RowHeadersVisible = false;
            dgts.ReadOnly = false;
            NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridCheckBoxColumn dgbs;
            // Overrides the designer's read-only, multi-selection settings so the checkbox column
            // can be edited.
            this.grdRates.ReadOnly = false;
            this.grdRates.EnableMultipleSelection = false;
            dgbs = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridCheckBoxColumn();
            dgbs.MappingName = "Selected";
            dgbs.HeaderText = "";
            dgbs.AllowNull = false;
            dgbs.ReadOnly = false;
            dgbs.NullText = "0";
            dgbs.Width = 50;
            // Every tick or untick raises BoolValueChanged, which reaches NotifyStateChange and
            // enables OK.
            dgbs.BoolValueChanged += new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.BoolValueChangedEventHandler(TrueValueChanged);
            dgts.GridColumnStyles.Add(dgbs);
            this.grdRates.SelectionMode = NORDABEX.UMS.FWK.UI.GridSelectionMode.MultiSimple;

            DataGridColumnStyle dgs;
            dgs = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridIntegerColumn();
            dgs.HeaderText = "";
            dgs.MappingName = "RateID";
            dgs.NullText = "";
            // Zero width keeps RateID bound but out of sight.
            dgs.Width = 0;
            dgts.GridColumnStyles.Add(dgs);

            dgs = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridStringColumn();
            dgs.HeaderText = "";
            dgs.MappingName = "RateCode";
            dgs.NullText = "";
            dgs.Width = 120;
            // Code and name are read-only, so the checkbox is the only editable cell.
            dgs.ReadOnly = true;
            dgts.GridColumnStyles.Add(dgs);

            dgs = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridStringColumn();
            dgs.HeaderText = "";
            dgs.MappingName = "Rate";
            dgs.NullText = "";
            dgs.Width = 180;
            dgs.ReadOnly = true;
            dgts.GridColumnStyles.Add(dgs);

            this.grdRates.TableStyles.Add(dgts);

        }

        private void PopulateGrid()
        {
            try
            {

                // Replaces dtbRateDetail with a freshly fetched table, so ticks made since the
                // last load are not carried over.
                dtbRateDetail = RemoteObjects.Invoke<NORDABEX.UMS.Interfaces.IPropertyUtils, DataTable>
                (
                    objPropertyUtils => objPropertyUtils.ListServiceRates(intServiceID));
                // The name ties the table to the ServiceRates style; AcceptChanges starts every
                // row unchanged.
                dtbRateDetail.TableName = "ServiceRates";
                dtbRateDetail.AcceptChanges();

                if (grdRates.TableStyles.Count <= 0 && dtbRateDetail != null)
                {
                    ApplyGridStyles();
                }

                if ((dtbRateDetail != null) && (dtbRateDetail.Rows.Count > 0))
                {

                    if ((SavedRates != null) && (SavedRates.Rows.Count > 0))
                    {
                        SavedRates.AcceptChanges();

                        // Walking backwards lets a row be removed without shifting indexes still
                        // to visit; with rates 5, 7, 9 and 7 saved, i = 2 keeps 9, i = 1 removes
                        // 7, i = 0 keeps 5.
                        for (int i = dtbRateDetail.Rows.Count - 1; (i >= 0); i--)
                        {
                            DataRow rowSelectedSaved = dtbRateDetail.Rows[i];
                            int j = i;
                            foreach (DataRow row in SavedRates.Rows)
                            {
                                if (Convert.ToInt32(row["RateId"]) == Convert.ToInt32(dtbRateDetail.Rows[j]["RateId"]))
                                {
                                    // The row is removed right after being flagged, so rates
                                    // already in SavedRates never appear in the grid.
                                    dtbRateDetail.Rows[j]["Selected"] = true;
                                    dtbRateDetail.Rows.Remove(rowSelectedSaved);
                                    break;
                                }
                            }
                        }
                    }
                    // Binding happens only when rates were returned, and the grid offers no blank
                    // new row.
                    dtbRateDetail.DefaultView.AllowNew = false;
                    this.grdRates.DataSource = dtbRateDetail;
                    grdRates.Refresh();

                }
            }

            catch (NORDABEX.UMS.ExceptionManager.FacadeException ex)
            {
                // Errors are shown and not rethrown, so callers carry on with whatever
                // dtbRateDetail holds.
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(this, Client.Common.CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }


        }

        protected override void OnRefreshControl(object sender)
        {
            // Only a refresh request from the rate grid reloads the rates.
            if (sender == grdRates)
            {
                PopulateGrid();
            }
        }


        #endregion
        #region "Eventhandler"

        void TrueValueChanged(object sender, NORDABEX.UMS.FWK.UI.DataGridColumnStyles.BoolValueChangedEventArgs e)
        {
            try
            {
                // Errors are shown here rather than escaping from the grid's event.
                NotifyStateChange();

            }
            catch (NORDABEX.UMS.ExceptionManager.FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(base.Owner, Client.Common.CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        #endregion
        #endregion
        #region " Windows Form Designer generated code "

        /// <summary>
        /// Performs application-defined tasks associated with
        /// freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        /// <remarks>
        ///	NOTE: The following procedure is required by the Windows Form Designer
        /// It can be modified using the Windows Form Designer.  
        /// Do not modify it using the code editor.
        /// </remarks>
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

        // NOTE: The following procedure is required by the Windows Form Designer
        // It can be modified using the Windows Form Designer.  
        // Do not modify it using the code editor.
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grdRates = new NordabexDataGridBaseEx(this.components);
            ((ISupportInitialize)(this.eprValidate)).BeginInit();
            ((ISupportInitialize)(this.grdRates)).BeginInit();
            this.SuspendLayout();
            // ocgOKCancel
            // 
            this.ocgOKCancel.Location = new System.Drawing.Point(209, 262);
            // grdRates
            // 
            this.grdRates.CaptionVisible = false;
            this.grdRates.DataMember = "";
            this.grdRates.EnableMultipleSelection = true;
            this.grdRates.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.grdRates.HeaderKey = null;
            this.grdRates.IsColumnResized = false;
            this.grdRates.Location = new System.Drawing.Point(10, 10);
            this.grdRates.Name = "grdRates";
            this.grdRates.Position = -1;
            this.grdRates.PrimaryKey = null;
            this.grdRates.ReadOnly = true;
            this.grdRates.RowHeadersVisible = false;
            this.grdRates.Size = new System.Drawing.Size(356, 246);
            this.grdRates.TabIndex = 31;
            this.grdRates.WillNotifyStateChange = false;
            // 
            // SelectRates
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(374, 292);
            this.Controls.Add(this.grdRates);
            this.Name = "SelectRates";
            this.Tag = "SelectRates";
            this.Text = "SelectRate";
            this.Controls.SetChildIndex(this.ocgOKCancel, 0);
            this.Controls.SetChildIndex(this.grdRates, 0);
            ((ISupportInitialize)(this.eprValidate)).EndInit();
            ((ISupportInitialize)(this.grdRates)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
