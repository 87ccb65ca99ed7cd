/*
 * Loads a route's installations from the billing service into a DataTable, shows them in a
 * move-up/down grid and lets the user change each row's ReadSequence. Grid moves, the Resequence,
 * Date Resequence and Reset buttons all edit that one table, and Save sends the whole table as
 * DataSet XML to ReSequenceRoute. Several handlers replace dtbRoute with a sorted copy and rebind
 * the grid, so any DataRow reference held across those calls points at the old table. When built
 * with an installation ID, the form selects that installation's row and switches the grid's
 * buttons off whenever a different row is selected.
 */
#region <<**Using Directives**>>
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Button;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.DataGrid;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.Shared.Reports;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using Exceptions = NORDABEX.UMS.Client.Utils.Enumerations.ClientExceptionName;
#endregion

namespace NORDABEX.UMS.Client.Forms.Billing {
    public class ResequenceRoute : NordabexBaseEditForm {
        #region <<**Designer vars**>>
        private NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridMoveUpDown grdRouteDetails;
        private NordabexButtonBase btnDateResequence;
        private NordabexButtonBase btnResequence;
        private NordabexButtonBase btnReset;
        private IContainer components;
        #endregion
        #region <<**Fields and Properties**>>
        /// <summary>
        /// Stays empty until the caller sets Route; RouteID parses it, so it must hold a whole
        /// number before the form loads.
        /// </summary>
        private string strRouteID = string.Empty;
        /// <summary>
        /// Replaced, not edited, by Reset, Date Resequence and the initial placement in
        /// PopulateGrid, each of which rebinds the grid to the new table.
        /// </summary>
        private DataTable dtbRoute = new DataTable();

        public string Route {
            get { return strRouteID; }
            set { strRouteID = value; }
        }

        /// <summary>
        /// Throws FormatException on an empty or non-numeric Route; PopulateGrid catches this and
        /// shows the message.
        /// </summary>
        public int RouteID {
            get { return int.Parse(Route); }
        }

        /// <summary>
        /// Set only by the second constructor; null means no sequence is forced onto the focused
        /// installation.
        /// </summary>
        public int? SequenceNo { get; private set; }

        /// <summary>
        /// Null when the parameterless constructor is used, which turns off row focusing and the
        /// button restriction.
        /// </summary>
        public int? InstallationID { get; private set; }
        #endregion

        #region << **Constructors** >>
    public ResequenceRoute()
    {
      InitializeComponent();
      // Lets the Escape key trigger the OK/Cancel group's cancel button.
      CancelButton = ocgOKCancel.NordabexCancelBtn;
    }

    /// <summary>
    /// Chains to the parameterless constructor so the designer controls exist before the properties
    /// are set.
    /// </summary>
    public ResequenceRoute(int installationId, int? sequenceNo): this()
    {
      InstallationID = installationId;
      SequenceNo = sequenceNo;
    }
    #endregion

    #region << **Methods** >>
    #region <<**Dispose Method**>>
    /// <summary>
    /// dtbRoute is disposed only when components is non-null, because both disposals sit under the
    /// same condition.
    /// </summary>
    protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
                if (dtbRoute != null)
                    dtbRoute.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region <<**InitializeComponent**>>
        private void InitializeComponent() {
            this.grdRouteDetails = new NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridMoveUpDown();
            this.btnDateResequence = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.btnResequence = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.btnReset = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
            this.SuspendLayout();
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.CancelBtnVisible = true;
            this.ocgOKCancel.Location = new System.Drawing.Point(753, 508);
            this.ocgOKCancel.TabIndex = 50;
            // 
            // grdRouteDetails
            // 
            this.grdRouteDetails.AddBtnTag = "NordabexAddBtn";
            this.grdRouteDetails.AddBtnText = "";
            this.grdRouteDetails.AddBtnVisible = false;
            this.grdRouteDetails.btnMoveDownLocation = new System.Drawing.Point(851, 234);
            this.grdRouteDetails.btnMoveFristLocation = new System.Drawing.Point(851, 154);
            this.grdRouteDetails.btnMoveLastLocation = new System.Drawing.Point(851, 274);
            this.grdRouteDetails.btnMoveUpLocation = new System.Drawing.Point(851, 194);
            this.grdRouteDetails.DataMember = "";
            this.grdRouteDetails.DataSource = null;
            this.grdRouteDetails.DeleteBtnTag = "NordabexDeleteBtn";
            this.grdRouteDetails.DeleteBtnText = "";
            this.grdRouteDetails.DeleteBtnVisible = false;
            this.grdRouteDetails.DeleteTitleID = ((int)(0));
            this.grdRouteDetails.DialogButtons = System.Windows.Forms.MessageBoxButtons.YesNo;
            this.grdRouteDetails.DialogDefaultButton = System.Windows.Forms.MessageBoxDefaultButton.Button1;
            this.grdRouteDetails.DialogIcon = System.Windows.Forms.MessageBoxIcon.Question;
            this.grdRouteDetails.EditBtnTag = "NordabexEditBtn";
            this.grdRouteDetails.EditBtnText = "";
            this.grdRouteDetails.EditBtnVisible = false;
            this.grdRouteDetails.EnableMultipleSelection = false;
            this.grdRouteDetails.FlatMode = false;
            this.grdRouteDetails.GridSize = new System.Drawing.Size(836, 450);
            this.grdRouteDetails.GroupBoxTag = "grpRouteDetails";
            this.grdRouteDetails.GroupSize = new System.Drawing.Size(888, 480);
            this.grdRouteDetails.HeaderTextID = ((int)(0));
            this.grdRouteDetails.IsColumnResized = false;
            this.grdRouteDetails.Location = new System.Drawing.Point(0, 0);
            this.grdRouteDetails.MessageID = ((int)(132));
            this.grdRouteDetails.Name = "grdRouteDetails";
            this.grdRouteDetails.Position = -1;
            this.grdRouteDetails.PrimaryKey = "InstallationID";
            this.grdRouteDetails.ReadOnly = true;
            this.grdRouteDetails.SelectionMode = NORDABEX.UMS.FWK.UI.GridSelectionMode.Row;
            this.grdRouteDetails.Size = new System.Drawing.Size(908, 492);
            this.grdRouteDetails.TabIndex = 10;
            this.grdRouteDetails.TableName = "ReadSequence";
            this.grdRouteDetails.TriBtnLocation = new System.Drawing.Point(553, 550);
            this.grdRouteDetails.TriButtonAlignment = NORDABEX.UMS.FWK.UI.ButtonAlignment.Left;
            this.grdRouteDetails.WillNotifyStateChange = true;
            this.grdRouteDetails.BeforeMove += new NORDABEX.UMS.FWK.UI.DataGrid.DataGridMoveHandler(this.grdRouteDetails_BeforeMove);
            this.grdRouteDetails.AfterMove += new NORDABEX.UMS.FWK.UI.DataGrid.DataGridMoveHandler(this.grdRouteDetails_AfterMove);
            this.grdRouteDetails.BeforeEnableButtons += new NORDABEX.UMS.FWK.UI.DataGrid.BeforeEnableButtonsHandler(this.grdRouteDetails_BeforeEnableButtons);
            // 
            // btnReset
            // 
            this.btnReset.Location = new System.Drawing.Point(209, 498);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(75, 23);
            this.btnReset.TabIndex = 40;
            this.btnReset.TabStop = false;
            this.btnReset.Tag = "btnReset";
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            // 
            // btnResequence
            // 
            this.btnResequence.Location = new System.Drawing.Point(124, 498);
            this.btnResequence.Name = "btnResequence";
            this.btnResequence.Size = new System.Drawing.Size(75, 23);
            this.btnResequence.TabIndex = 30;
            this.btnResequence.TabStop = false;
            this.btnResequence.Tag = "btnResequence";
            this.btnResequence.Click += new System.EventHandler(this.btnResequence_Click);
            // 
            // btnDateResequence
            // 
            this.btnDateResequence.Location = new System.Drawing.Point(10, 498);
            this.btnDateResequence.Name = "btnDateResequence";
            this.btnDateResequence.ParentElement = null;
            this.btnDateResequence.Size = new System.Drawing.Size(104, 23);
            this.btnDateResequence.TabIndex = 21;
            this.btnDateResequence.TabStop = false;
            this.btnDateResequence.Tag = "btnDateResequence";
            this.btnDateResequence.Click += new System.EventHandler(this.btnDateResequence_Click);
            // 
            // ResequenceRoute
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(908, 528);
            this.Controls.Add(this.grdRouteDetails);
            this.Controls.Add(this.btnReset);
            this.Controls.Add(this.btnResequence);
            this.Controls.Add(this.btnDateResequence);
            this.Name = "ResequenceRoute";
            this.Tag = "ResequenceRoute";
            this.Text = "Resequence Route";
            this.Controls.SetChildIndex(this.btnReset, 0);
            this.Controls.SetChildIndex(this.btnResequence, 0);
            this.Controls.SetChildIndex(this.btnDateResequence, 0);
            this.Controls.SetChildIndex(this.grdRouteDetails, 0);
            this.Controls.SetChildIndex(this.ocgOKCancel, 0);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
        #region <<**Events Handler**>>
        private void btnResequence_Click(object sender, EventArgs e) { RearrangeSequence(); }

        private void btnReset_Click(object sender, EventArgs e) {
          // Field<int> requires every NewSequence value to be a non-null integer, otherwise this
          // throws; ReadSequence is restored from it row by row.
          dtbRoute.Rows.Cast<DataRow>().Do(r => r["ReadSequence"] = r.Field<int>("NewSequence"));
            dtbRoute.AcceptChanges();
            var dv = dtbRoute.DefaultView;
            dv.Sort = "ReadSequence";
            // A DataView sort does not reorder Rows, so ToTable copies the rows in sorted order,
            // keeping Rows order, view order and sequence numbers consistent for later
            // renumbering.
            dtbRoute = dv.ToTable();
            grdRouteDetails.DataSource = this.dtbRoute;
        }

        private void grdRouteDetails_BeforeMove(object sender, DataGridMoveEventArgs dgme) {
            // Deletes on the view are allowed only between BeforeMove and AfterMove; AfterMove
            // turns them off again.
            dtbRoute.DefaultView.AllowDelete = true;
        }
        #endregion

        #region <<**FormLoad**>>
        public override void FormLoad() {
            try {
                base.FormLoad();
                ApplyGridStyles();
                // Applied after base.FormLoad so the configured GridSize is the final size of the
                // inner grid.
                grdRouteDetails.Grid.Size = grdRouteDetails.GridSize;
                PopulateGrid();
            }
            catch (FacadeException fEx) {
                MessageBox.Show(this, fEx.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex) {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        public override bool PreLoadData() {
            // Builds a key such as "ResequenceRoute.grdRouteDetails" from the form and grid names.
            grdRouteDetails.Grid.HeaderKey = string.Format("{0}{1}{2}", Name, ".", grdRouteDetails.Name);
            return true;
        }
        #endregion

        private void ApplyGridStyles() {
            var tsRoute = new DataGridTableStyle();
            tsRoute.RowHeadersVisible = false;
            tsRoute.AllowSorting = false;
            // The DataGrid applies a table style only when its MappingName equals the bound
            // table's name, so the service table must carry this name for these columns to show.
            tsRoute.MappingName = "RouteSequenceDetails";

            DataGridColumnStyle dColLocationNo = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridStringColumn();
            dColLocationNo.MappingName = "LocationNo";
            dColLocationNo.HeaderText = "";
            dColLocationNo.Width = 110;
            tsRoute.GridColumnStyles.Add(dColLocationNo);

            DataGridColumnStyle dclLocationAdrs = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridStringColumn();
            dclLocationAdrs.MappingName = "LocationAdrs";
            dclLocationAdrs.HeaderText = "";
            dclLocationAdrs.Width = 215;
            tsRoute.GridColumnStyles.Add(dclLocationAdrs);

            DataGridColumnStyle dclSerialNo = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridStringColumn();
            dclSerialNo.MappingName = "SerialNo";
            dclSerialNo.HeaderText = "";
            dclSerialNo.Width = 105;
            tsRoute.GridColumnStyles.Add(dclSerialNo);

            DataGridColumnStyle dclServiceType = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridStringColumn();
            dclServiceType.MappingName = "ServiceType";
            dclServiceType.Width = 105;
            tsRoute.GridColumnStyles.Add(dclServiceType);

            NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridDateTimeColumn dcReadDate = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridDateTimeColumn();
            ((System.Windows.Forms.DataGridColumnStyle)(dcReadDate)).MappingName = "ReadDate";
            ((System.Windows.Forms.DataGridColumnStyle)(dcReadDate)).HeaderText = "";
            ((System.Windows.Forms.DataGridColumnStyle)(dcReadDate)).Width = 137;
            // Read dates are shown in the full date-time 24-hour pattern.
            dcReadDate.CustomFormat = global::NORDABEX.UMS.FCL.Resource.Utils.DateTimeFormatSpecifierEx.ToFormatSpecifierString(global::NORDABEX.UMS.FCL.Resource.Utils.DateTimeFormatSpecifier.FullDateTime24HourPattern, false);
            tsRoute.GridColumnStyles.Add(((System.Windows.Forms.DataGridColumnStyle)(dcReadDate)));

            DataGridColumnStyle dclOldSequence = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridIntegerColumn();
            dclOldSequence.MappingName = "OldSequence";
            dclOldSequence.Width = 80;
            tsRoute.GridColumnStyles.Add(dclOldSequence);

            DataGridColumnStyle dclReadSequence = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridIntegerColumn();
            dclReadSequence.MappingName = "ReadSequence";
            dclReadSequence.HeaderText = "";
            dclReadSequence.Width = 80;
            tsRoute.GridColumnStyles.Add(dclReadSequence);
            grdRouteDetails.TableStyles.Add(tsRoute);
        }

        #region <<**PopulateGrid**>>
        private bool PopulateGrid() {
            try {
                dtbRoute = WcfFactoryController.Invoke<IBilling, DataTable>(b => b.ListRouteDetails(NORDABEXInit.CompanyID, RouteID));
                // An empty route shows a not-found message and returns false, leaving the grid
                // unbound.
                if (dtbRoute.Rows.Count <= 0) {
                    MessageBox.Show(Owner,
                    Utils.Globalization.GetMessage(Exceptions.MESSAGENOTFOUNDEXCEPTION),
                    Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }
                var curPosition = -1;

                DataRow dRow = null;
                if (InstallationID.HasValue) {
                    dRow = dtbRoute.Rows.Cast<DataRow>().FirstOrDefault(r => r.Field<int>("InstallationID") == InstallationID);
                    // Writing the requested number into both columns keeps it when Reset later
                    // copies NewSequence back into ReadSequence.
                    if (dRow != null && SequenceNo != null) {
                        dRow["ReadSequence"] = SequenceNo.Value;
                        dRow["NewSequence"] = SequenceNo.Value;
                        var dv = dtbRoute.DefaultView;
                        dv.Sort = "ReadSequence";
                        // Sorting moves the row to its new place; for example sequences 1, 2, 3
                        // with this row at 3 and SequenceNo 2 give order 1, 2, 2 with two rows
                        // sharing 2.
                        dtbRoute = dv.ToTable();
                        dtbRoute.AcceptChanges();
                        // The earlier dRow belongs to the replaced table, so the row must be found
                        // again in the copy before its index is taken.
                        dRow = dtbRoute.Rows.Cast<DataRow>().FirstOrDefault(r => r.Field<int>("InstallationID") == InstallationID);
                    }
                    if (dRow != null) {
                        curPosition = dtbRoute.Rows.IndexOf(dRow);
                    }
                }

                grdRouteDetails.DataSource = dtbRoute;
                // Only a found installation moves the grid's current row; otherwise the grid keeps
                // its default position.
                if (curPosition != -1) {
                    grdRouteDetails.Position = curPosition;
                }
            }
            catch (FacadeException fEx) {
              MessageBox.Show(this, fEx.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
              return false;
            }
            catch (Exception ex) {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }
        #endregion
        #region <<**RearrangeSequence**>>
        /// <summary>
        /// Numbers rows 1..n in Rows order, not view order; for three rows the values become 1, 2
        /// and 3 whatever they were before.
        /// </summary>
        private void RearrangeSequence() {
          if (dtbRoute != null) {
            var i = 0;
            dtbRoute.Rows.Cast<DataRow>().Do(r => r.SetField("ReadSequence", ++i));
            // Marks the renumbered rows unchanged.
            dtbRoute.AcceptChanges();
          }
        }
        #endregion

        #region <<**Save**>>
        protected override bool Save() {
            try {
                // Nothing is sent for a missing or empty table, and false is returned.
                if (dtbRoute == null || dtbRoute.Rows.Count <= 0) return false;
                var dsXmlUpdateSequ = new DataSet();
                // Merging into a fresh DataSet lets GetXml serialise every row and column of the
                // table as one XML string for the service call.
                dsXmlUpdateSequ.Merge(dtbRoute);
                var strXmlUpdateSequ = dsXmlUpdateSequ.GetXml();
                WcfFactoryController.Invoke<IBilling>(b=>b.ReSequenceRoute(strXmlUpdateSequ));
                return true;
            }
            catch (FacadeException fEx) {
                MessageBox.Show(this, fEx.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            catch (Exception ex) {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }
        #endregion

        /// <summary>
        /// Up and Down swap the ReadSequence values of the two rows involved, so the numbers stay a
        /// permutation of the existing ones; for example a row at view position 2 with sequence 3
        /// moved up to position 1 with sequence 2 gets 2 and the other row gets 3. Every other
        /// direction renumbers the whole table with RearrangeSequence.
        /// </summary>
        private void grdRouteDetails_AfterMove(object sender, DataGridMoveEventArgs dgme) {
            dtbRoute.DefaultView.AllowDelete = false;
            if (dgme.Direction == MoveDirection.Down || dgme.Direction == MoveDirection.Up) {
                var dv1 = dtbRoute.DefaultView[dgme.CurrentPosition];
                var dv2 = dtbRoute.DefaultView[dgme.NewPosition];

                var tempseq = dv1["ReadSequence"];
                dv1["ReadSequence"] = dv2["ReadSequence"];
                dv2["ReadSequence"] = tempseq;
            }
            else RearrangeSequence();
        }

        private void grdRouteDetails_BeforeEnableButtons(object sender, ref bool isEnabled) {
            // Without a focused installation the enable decision is left as the grid set it.
            if (InstallationID == null) return;
            // The position must be valid for both the grid and the table before indexing Rows.
            if (grdRouteDetails.Position > -1 && grdRouteDetails.Position < grdRouteDetails.Count &&
                grdRouteDetails.Position < dtbRoute.Rows.Count) {
                var dr = dtbRoute.Rows[grdRouteDetails.Position];
                // Reading a field of a deleted row throws, so deleted and detached rows are
                // skipped.
                if (dr.RowState != DataRowState.Deleted && dr.RowState != DataRowState.Detached) {
                    if (dr.Field<int>("InstallationID") != InstallationID)
                        isEnabled = false;
                }
            }
        }

        private void btnDateResequence_Click(object sender, EventArgs e) {
            if (dtbRoute != null && dtbRoute.Rows.Count > 0) {
                var dv = dtbRoute.DefaultView;
                // Rows with the same read date keep their relative order by current ReadSequence,
                // and the whole table is then renumbered 1..n in date order; for example dates
                // 5th, 3rd, 3rd with sequences 1, 3, 2 become 3rd(2)=1, 3rd(3)=2, 5th(1)=3.
                dv.Sort = "ReadDate ASC, ReadSequence";
                dtbRoute = dv.ToTable();
                grdRouteDetails.DataSource = this.dtbRoute;
                RearrangeSequence();
            }
        }
        #endregion
  }
}
