/*
 * Shows a company's broadcasts in a read-only grid and lets the user open, refresh, stop or
 * re-sync the selected ones, or view their limit settings as text. PreLoadData and
 * OnRefreshControl fill the grid through PopulateGrid, which fetches the table remotely and
 * applies the column styles once. Update runs on a worker thread, Stop runs on the UI thread, and
 * both send each selected row through UpdateBroadcast before reloading the grid. The IsProcessing
 * flag is shared state: setting it to a new value disables the controls and shows the marquee bar
 * until it is cleared again. View Limits turns the row's LimitParameters XML into readable lines.
 */
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.AMS;
using NORDABEX.UMS.Shared.Models.AMS;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;

namespace NORDABEX.UMS.Client.Forms.Company
{
    public class ManageBroadcasts : NORDABEX.UMS.FWK.UI.NordabexForms.NordabexBaseSetupForm
    {
        private NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridTbg grdBroadcasts;
        private DataTable dtbBroadcasts;
        private NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnUpdate;
        private NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnStop;
        /// <summary>
        /// Backing field for IsProcessing; write through the property so the controls follow the
        /// flag.
        /// </summary>
        private bool _isProcessing = false;
        private ProgressBar pbrProgress;
        private NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnViewLimits;

        public ManageBroadcasts()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls, gives the three buttons their minimum permission for this activity,
        /// and wires the grid's edit and row-change events plus the button click handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.grdBroadcasts = new NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridTbg();
            this.btnUpdate = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.btnStop = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.pbrProgress = new ProgressBar();
            this.btnViewLimits = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();

            btnUpdate.MinPermission = NORDABEX.UMS.FWK.UI.AccessPermission.Update;
            btnUpdate.ActivityForm = NORDABEX.UMS.FWK.UI.UMSActivity.ManageBroadcasts;
            btnStop.MinPermission = NORDABEX.UMS.FWK.UI.AccessPermission.Update;
            btnStop.ActivityForm = NORDABEX.UMS.FWK.UI.UMSActivity.ManageBroadcasts;
            btnViewLimits.MinPermission = NORDABEX.UMS.FWK.UI.AccessPermission.Read;
            btnViewLimits.ActivityForm = NORDABEX.UMS.FWK.UI.UMSActivity.ManageBroadcasts;

            this.SuspendLayout();

            btnClose.Location = new Point(578, 259);
            btnClose.TabIndex = 4;

            // 
            // grdBroadcasts
            //                
            grdBroadcasts.AddBtnTag = "NordabexAddBtn";
            grdBroadcasts.AddBtnText = "";
            grdBroadcasts.AddBtnVisible = false;
            grdBroadcasts.AllowNavigation = true;
            grdBroadcasts.DataMember = "";
            grdBroadcasts.DataSource = null;
            grdBroadcasts.DeleteBtnTag = "NordabexDeleteBtn";
            grdBroadcasts.DeleteBtnText = "";
            grdBroadcasts.DeleteBtnVisible = false;
            grdBroadcasts.DeleteDialogResult = DialogResult.None;
            grdBroadcasts.DeleteTitleID = 124;
            grdBroadcasts.DialogButtons = MessageBoxButtons.YesNo;
            grdBroadcasts.DialogDefaultButton = MessageBoxDefaultButton.Button1;
            grdBroadcasts.DialogIcon = MessageBoxIcon.Question;
            grdBroadcasts.EditBtnTag = "NordabexEditBtn";
            grdBroadcasts.EditBtnText = "";
            grdBroadcasts.EditBtnVisible = false;
            grdBroadcasts.EnableAddBtn = true;
            grdBroadcasts.EnableDeleteBtn = true;
            grdBroadcasts.EnableEditBtn = true;
            grdBroadcasts.EnableMultipleSelection = true;
            grdBroadcasts.FlatMode = false;
            grdBroadcasts.FormId = 0;
            grdBroadcasts.GridSize = new Size(645, 240);
            grdBroadcasts.HeaderKey = null;
            grdBroadcasts.HeaderTextID = 0;
            grdBroadcasts.IsColumnResized = false;
            grdBroadcasts.Location = new Point(10, 5);
            grdBroadcasts.MessageID = 132;
            grdBroadcasts.Name = "grdBroadcasts";
            grdBroadcasts.ParentElement = null;
            grdBroadcasts.Position = -1;
            grdBroadcasts.PrimaryKey = "BroadcastID";
            grdBroadcasts.ReadOnly = true;
            grdBroadcasts.SelectionMode = NORDABEX.UMS.FWK.UI.GridSelectionMode.None;
            grdBroadcasts.Size = new Size(651, 282);
            grdBroadcasts.TabIndex = 0;
            grdBroadcasts.TableName = "Broadcast";
            grdBroadcasts.TriBtnLocation = new Point(210, 250);
            grdBroadcasts.TriButtonAlignment = NORDABEX.UMS.FWK.UI.ButtonAlignment.BottomRight;
            grdBroadcasts.WillNotifyStateChange = false;
            grdBroadcasts.EditClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.EditClickedHandler(grdBroadcasts_EditClick);
            grdBroadcasts.SelectedRowChanged += new NORDABEX.UMS.FWK.UI.DataGrid.SelectedRowChangedHandler(grdBroadcasts_RowChanged);

            //
            // btnUpdate
            //
            btnUpdate.Location = new System.Drawing.Point(493, 259);
            btnUpdate.Name = "btnUpdate";
            btnUpdate.ParentElement = null;
            btnUpdate.Size = new System.Drawing.Size(80, 23);
            btnUpdate.TabIndex = 3;
            btnUpdate.Text = "Update";
            btnUpdate.UseVisualStyleBackColor = true;
            btnUpdate.Click += new System.EventHandler(btnUpdate_Click);

            //
            // btnStop
            //
            btnStop.Location = new System.Drawing.Point(407, 259);
            btnStop.Name = "btnStop";
            btnStop.ParentElement = null;
            btnStop.Size = new System.Drawing.Size(80, 23);
            btnStop.TabIndex = 2;
            btnStop.Text = "Stop";
            btnStop.UseVisualStyleBackColor = true;
            btnStop.Click += new System.EventHandler(btnStop_Click);

            this.pbrProgress.Location = new System.Drawing.Point(10, 258);
            this.pbrProgress.Name = "pbrProgress";
            this.pbrProgress.Size = new System.Drawing.Size(217, 22);
            this.pbrProgress.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.pbrProgress.TabIndex = 0;
            this.pbrProgress.Visible = false;

            //
            // btnViewLimits
            //
            btnViewLimits.Location = new System.Drawing.Point(321, 259);
            btnViewLimits.Name = "btnViewLimits";
            btnViewLimits.ParentElement = null;
            btnViewLimits.Size = new System.Drawing.Size(80, 23);
            btnViewLimits.TabIndex = 3;
            btnViewLimits.Text = "View Limits";
            btnViewLimits.UseVisualStyleBackColor = true;
            btnViewLimits.Click += new System.EventHandler(btnViewLimits_Click);

            // 
            // ManageBroadcasts
            // 
            AutoScaleBaseSize = new Size(5, 13);
            ClientSize = new Size(664, 293);
            Controls.Add(btnViewLimits);
            Controls.Add(pbrProgress);
            Controls.Add(btnStop);
            Controls.Add(btnUpdate);
            Controls.Add(grdBroadcasts);
            Name = "ManageBroadcasts";
            Text = "Manage Broadcasts";
            Controls.SetChildIndex(grdBroadcasts, 0);
            Controls.SetChildIndex(btnClose, 0);
            Controls.SetChildIndex(btnUpdate, 0);
            Controls.SetChildIndex(btnStop, 0);
            Controls.SetChildIndex(pbrProgress, 0);
            Controls.SetChildIndex(btnViewLimits, 0);

            this.ResumeLayout(false);
        }

        private void grdBroadcasts_EditClick()
        {
            // Only the first selected row is opened, even when several are selected; an empty
            // selection does nothing.
            DataRowCollection dtrows = grdBroadcasts.GetSelectedRows().Rows;
            if (dtrows.Count > 0)
            {
                int BroadcastID = (int)dtrows[0]["BroadcastID"];
                int AMSTypeID = (int)dtrows[0]["AMSTypeID"];
                // Passes the form's Owner rather than the form itself as the parent for the
                // details view.
                Controllers.AMS.ManageBroadcastDetailsController.Show(BroadcastID, Owner, AMSTypeID);
            }
        }

        /// <summary>
        /// Setting the same value again is a no-op, so SetProcessingState runs only on a real
        /// change, e.g. true to false.
        /// </summary>
        public bool IsProcessing
        {
            get
            {
                return _isProcessing;
            }

            set
            {
                if (_isProcessing != value)
                {
                    _isProcessing = value;
                    SetProcessingState(_isProcessing);
                }
            }
        }

        /// <summary>
        /// This method will apply the column styles to the datagrid.
        /// This method should only be called once while this object in the memory unless the columns of the table being returned ever change.
        /// </summary>
        private void ApplyGridStyles()
        {
            //only apply the column styles once
            if (!grdBroadcasts.TableStyles.Contains(dtbBroadcasts.TableName))
            {
                try
                {
                    // The style's MappingName must equal the table's TableName, which PopulateGrid
                    // sets to "Broadcast", or the grid will not use this style.
                    DataGridTableStyle dgtsLogicalForms = new DataGridTableStyle();
                    dgtsLogicalForms.RowHeadersVisible = false;
                    dgtsLogicalForms.MappingName = dtbBroadcasts.TableName;

                    DataGridColumnStyle dgcChkBox = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridCheckBoxColumn();
                    dgcChkBox.HeaderText = "Selector";
                    dgcChkBox.MappingName = "Selector";
                    dgcChkBox.NullText = "";
                    // Width 0 keeps a column in the style but out of sight; Selector, BroadcastID,
                    // AMSTypeID and LimitParameters are set this way, and their values are still
                    // read from the selected rows.
                    dgcChkBox.Width = 0;
                    dgcChkBox.ReadOnly = false;
                    dgtsLogicalForms.GridColumnStyles.Add(dgcChkBox);

                    DataGridColumnStyle dgcInt32 = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridIntegerColumn();
                    dgcInt32.HeaderText = "BroadcastID";
                    dgcInt32.MappingName = "BroadcastID";
                    dgcInt32.NullText = "";
                    dgcInt32.Width = 0;
                    dgtsLogicalForms.GridColumnStyles.Add(dgcInt32);

                    DataGridColumnStyle dgcInt = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridIntegerColumn();
                    dgcInt.HeaderText = "MsgSystemBroadcastID";
                    // This spelling of the column name is the same one the click handlers use to
                    // read the ID from each row.
                    dgcInt.MappingName = "MsgSystemBroadCastID";
                    dgcInt.Width = 70;

                    dgtsLogicalForms.GridColumnStyles.Add(dgcInt);

                    DataGridColumnStyle dgcStr = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridStringColumn();
                    dgcStr.HeaderText = "Broadcast";
                    dgcStr.MappingName = "Broadcast";
                    dgcStr.NullText = "";
                    dgcStr.Width = 150;

                    dgtsLogicalForms.GridColumnStyles.Add(dgcStr);

                    DataGridColumnStyle dgcStr2 = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridStringColumn();
                    dgcStr2.HeaderText = "Broadcast Description";
                    dgcStr2.MappingName = "BroadcastDescription";
                    dgcStr2.NullText = "";
                    dgcStr2.Width = 145;

                    dgtsLogicalForms.GridColumnStyles.Add(dgcStr2);

                    DataGridColumnStyle dgcStr3 = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridStringColumn();
                    dgcStr3.HeaderText = "State";
                    dgcStr3.MappingName = "State";
                    dgcStr3.NullText = "";
                    dgcStr3.Width = 75;

                    dgtsLogicalForms.GridColumnStyles.Add(dgcStr3);

                    DataGridColumnStyle dgcStr4 = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridStringColumn();
                    dgcStr4.HeaderText = "Message Text";
                    dgcStr4.MappingName = "BroadcastMessageText";
                    dgcStr4.NullText = "";
                    dgcStr4.Width = 120;

                    dgtsLogicalForms.GridColumnStyles.Add(dgcStr4);

                    DataGridColumnStyle dgcStr5 = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridStringColumn();
                    dgcStr5.HeaderText = "AMSTypeID";
                    dgcStr5.MappingName = "AMSTypeID";
                    dgcStr5.NullText = "";
                    dgcStr5.Width = 0;
                    dgtsLogicalForms.GridColumnStyles.Add(dgcStr5);

                    DataGridColumnStyle dgcStr6 = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridStringColumn();
                    dgcStr6.HeaderText = "AMS Type";
                    dgcStr6.MappingName = "AMSType";
                    dgcStr6.NullText = "";
                    dgcStr6.Width = 80;
                    dgtsLogicalForms.GridColumnStyles.Add(dgcStr6);

                    DataGridColumnStyle dgcStr7 = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridStringColumn();
                    dgcStr7.HeaderText = "Limit Parameters";
                    dgcStr7.MappingName = "LimitParameters";
                    dgcStr7.NullText = "";
                    dgcStr7.Width = 0;
                    dgtsLogicalForms.GridColumnStyles.Add(dgcStr7);

                    grdBroadcasts.TableStyles.Add(dgtsLogicalForms);
                }
                catch (NORDABEX.UMS.ExceptionManager.FacadeException fe)
                {
                    MessageBox.Show(this, fe.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(this, NORDABEX.UMS.Client.Common.CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            // Runs whether or not the styles were added, so the form leaves the processing state
            // after every load.
            IsProcessing = false;
        }

        private void PopulateGrid()
        {
            try
            {
                // Loads the broadcasts for the signed-in company through the remote company
                // interface; the grid binds to the table's DefaultView.
                dtbBroadcasts = Client.Utils.RemoteObjects.Invoke<NORDABEX.UMS.Interfaces.ICompany, DataTable>(company => company.FetchBroadcasts(FWK.UI.AccessManager.CompanyID));
                dtbBroadcasts.TableName = "Broadcast";
                if (dtbBroadcasts != null)
                {
                    ApplyGridStyles();
                }
                // SyncInvoke runs the binding on the UI thread, so this method can be called from
                // the worker thread as well as from the form.
                FWK.UI.ThreadingHelper.SyncInvoke(() => grdBroadcasts.DataSource = dtbBroadcasts.DefaultView);
            }
            catch (NORDABEX.UMS.ExceptionManager.FacadeException fe)
            {
                // Errors are shown here and not rethrown, so callers such as PreLoadData and the
                // refresh after an update carry on normally.
                FWK.UI.ThreadingHelper.SyncInvoke(() => MessageBox.Show(this, fe.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error));
            }
            catch (Exception ex)
            {
                FWK.UI.ThreadingHelper.SyncInvoke(() => MessageBox.Show(this, NORDABEX.UMS.Client.Common.CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error));
            }
        }

        public override bool PreLoadData()
        {
            try
            {
                // Clears any processing state before the first load so all controls start enabled.
                IsProcessing = false;

                PopulateGrid();

                // Returns true even when the grid failed to load, because PopulateGrid shows and
                // handles its own errors.
                return true;
            }
            catch (NORDABEX.UMS.ExceptionManager.FacadeException fe)
            {
                MessageBox.Show(this.Owner, fe.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this.Owner, NORDABEX.UMS.Client.Common.CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        private void btnUpdate_Click(object sender, EventArgs e)
        {
            try
            {
                IsProcessing = true;
                // Takes the selected rows on the UI thread before the work is queued, so the
                // worker uses this table and does not read the grid.
                var dtSelected = grdBroadcasts.GetSelectedRows();

                FWK.UI.ThreadingHelper.QueueWork(() => BackgroundUpdateBroadcasts(dtSelected));
            }
            catch (NORDABEX.UMS.ExceptionManager.FacadeException fe)
            {
                MessageBox.Show(this, fe.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, NORDABEX.UMS.Client.Common.CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnViewLimits_Click(object sender, EventArgs e)
        {
            // Only the first selected row's limits are shown; with nothing selected the click is
            // ignored.
            DataRowCollection dtSelectedRows = grdBroadcasts.GetSelectedRows().Rows;
            if (dtSelectedRows.Count == 0) return;
            DataRow dtSelectedRow = dtSelectedRows[0];

            string strLimitParameters = dtSelectedRow["LimitParameters"].ToString();
            string strLimitParametersPlainText = ConvertXMLToPlainText(strLimitParameters);

            string strBroadcastID = dtSelectedRow["MsgSystemBroadCastID"].ToString();
            string strBroadcastDescription = dtSelectedRow["BroadcastDescription"].ToString();

            // The title uses the messaging-system ID, not the hidden BroadcastID column.
            string strMessageFormH = $"Process Limits for BroadcastID: {strBroadcastID} ({strBroadcastDescription})";

            MessageBox.Show(strLimitParametersPlainText, strMessageFormH, MessageBoxButtons.OK, MessageBoxIcon.None);
        }

        /// <summary>
        /// Returns an empty string for blank input or for XML that fails to parse; parse errors are
        /// published and not shown to the user.
        /// </summary>
        private string ConvertXMLToPlainText(string strLimitXML)
        {
            if (string.IsNullOrWhiteSpace(strLimitXML)) return string.Empty;

            try
            {
                XElement elLimitParameters = XElement.Parse(strLimitXML);
                if (elLimitParameters == null) return string.Empty;   // No data

                StringBuilder strBuilder = new StringBuilder();

                // Group the UDC nodes by their UDCID
                string[] nodeNames = { "CustomerUDC", "LocationUDC" };
                foreach (string nodeName in nodeNames)
                {
                    // Groups every CustomerUDC (then LocationUDC) element by the text of its UDCID
                    // child, with a missing UDCID grouped under the empty string. The grouping is
                    // lazy and is rebuilt from the tree each time it is enumerated.
                    var groupedUDCs = elLimitParameters.Descendants(nodeName)?.GroupBy(element => element?.Element("UDCID")?.Value ?? string.Empty);
                    if (groupedUDCs != null && groupedUDCs.Any())
                    {
                        // ConvertGroupedUDCsToString removes the grouped elements from the tree,
                        // so the loop below no longer sees them or any of their children.
                        strBuilder.AppendLine(ConvertGroupedUDCsToString(groupedUDCs, nodeName));
                    }
                }

                // Loop through remaining elements and filter table relationship IDs
                foreach (XElement element in elLimitParameters.Descendants())
                {
                    string name = element?.Name?.LocalName;
                    string value = element?.Value;

                    // Exclude IDs, OrderBy
                    if (!element.HasElements &&
                        !string.IsNullOrWhiteSpace(name) &&
                        !string.IsNullOrWhiteSpace(value) &&
                        !name.EndsWith("ID") &&
                        !name.Equals("OrderBy"))
                    {
                        // Convert 0/1 flags to boolean
                        if (value.Equals("0") || value.Equals("1"))
                        {
                            value = Convert.ToBoolean(int.Parse(value)).ToString();
                        }
                        strBuilder.AppendLine(name + ": " + value);
                    }
                }

                return strBuilder.ToString();
            }
            catch (Exception ex)
            {
                NORDABEX.UMS.ExceptionManager.Publisher.Publish(ex);
                return string.Empty;
            }
        }

        /// <summary>
        /// Builds a header line such as "CustomerUDC:" followed by one line per UDCID group. Each
        /// line holds the group's values joined with OR, and the first element's Caption and
        /// IsDisplay choose the operator text.
        /// </summary>
        private string ConvertGroupedUDCsToString(IEnumerable<IGrouping<string, XElement>> groupedUDCs, string udcType)
        {
            // Any() enumerates the lazy grouping, so the tree is read here again before any
            // element is removed below.
            if (groupedUDCs == null || !groupedUDCs.Any()) return string.Empty;

            string udcString = udcType + ":" + Environment.NewLine;
            foreach (IGrouping<string, XElement> udcGroup in groupedUDCs)
            {
                string keyDesc = string.Empty;
                string keyStr = string.Empty;

                var udcGroupFirst = udcGroup.FirstOrDefault();
                string udcCaption = udcGroupFirst?.Element("Caption")?.Value;
                string udcDisplay = udcGroupFirst?.Element("IsDisplay")?.Value;

                // With no caption, an IsDisplay of "0" gives the prefix "NOT " and anything else
                // gives no prefix.
                if (string.IsNullOrWhiteSpace(udcCaption))
                {
                    keyStr = udcDisplay != null && udcDisplay.Equals("0") ? "NOT " : string.Empty;
                }
                else
                {
                    // With a caption, IsDisplay "1" gives "Caption = ", any other non-blank value
                    // gives "Caption != ", and a blank value gives "Caption : ". For example,
                    // caption Region with IsDisplay 0 gives "Region != ".
                    keyStr = $"{udcCaption} {(!string.IsNullOrWhiteSpace(udcDisplay) ? (udcDisplay?.Equals("1", StringComparison.Ordinal) == true ? "= " : "!= ") : ": ")}";
                }

                foreach (XElement element in udcGroup)
                {
                    string udValue = element.Element("UDCVal")?.Value;
                    // Removal happens for every element in the group, including those without a
                    // UDCVal, so none of them appear again in the general listing.
                    element.Remove(); // Removed from the tree so it is not listed again with the remaining elements.
                    if (!string.IsNullOrWhiteSpace(udValue))
                    {
                        // Each value adds " value OR"; for North and South this gives " North OR
                        // South OR".
                        keyDesc += $" {udValue} OR";
                    }
                }
                if (!string.IsNullOrWhiteSpace(keyDesc))
                {
                    // Cuts the final "OR" and trims, so the example line becomes "Region = North
                    // OR South". A group with no values adds no line.
                    udcString += $"{keyStr}{keyDesc.Substring(0, keyDesc.Length - 2).Trim()}{Environment.NewLine}";
                }
            }
            // The trim drops the trailing newline so the caller's AppendLine adds exactly one line
            // break.
            return udcString.Trim();
        }

        /// <summary>
        /// Runs on the worker thread queued by btnUpdate_Click; every UI change inside it is sent
        /// back through SyncInvoke.
        /// </summary>
        private void BackgroundUpdateBroadcasts(DataTable dtSelected)
        {
            try
            {
                FWK.UI.ThreadingHelper.SyncInvoke(() => IsProcessing = true);
                // Update the broadcast table
                foreach (DataRow row in dtSelected.Rows)
                {
                    // The ID is read through ToString and Convert, so a DBNull value gives an
                    // empty string and throws a FormatException. That exception reaches the
                    // general catch below and ends the loop.
                    int intbroadcastID = Convert.ToInt32(row["MsgSystemBroadCastID"].ToString());
                    int intAMSTypeID = Convert.ToInt32(row["AMSTypeID"].ToString());
                    // UpdateBroadcast shows its own errors and does not rethrow, so a failing row
                    // does not stop the rows after it.
                    UpdateBroadcast(intbroadcastID, intAMSTypeID);
                }

                // Refresh the grid once update is complete
                FWK.UI.ThreadingHelper.SyncInvoke(() => PopulateGrid());
            }
            catch (NORDABEX.UMS.ExceptionManager.FacadeException fe)
            {
                FWK.UI.ThreadingHelper.SyncInvoke(() => MessageBox.Show(this, fe.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error));
            }
            catch (Exception ex)
            {
                FWK.UI.ThreadingHelper.SyncInvoke(() => MessageBox.Show(this, NORDABEX.UMS.Client.Common.CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error));
            }
            finally
            {
                // Always clears the processing state and re-lays out the grid, even when the
                // refresh or a row update failed.
                FWK.UI.ThreadingHelper.SyncInvoke(() =>
                {
                    IsProcessing = false;
                    grdBroadcasts.PerformLayout();
                });
            }
        }

        /// <summary>
        /// Unlike Update, this loop runs on the UI thread, so the form stays busy until every
        /// selected broadcast has been stopped and synced.
        /// </summary>
        private void btnStop_Click(object sender, EventArgs e)
        {
            try
            {
                FWK.UI.ThreadingHelper.SyncInvoke(() => IsProcessing = true);
                var dtSelected = grdBroadcasts.GetSelectedRows();
                foreach (DataRow row in dtSelected.Rows)
                {
                    int SystemBroadcastID = Convert.ToInt32(row["MsgSystemBroadCastID"].ToString());
                    int AMSTypeID = Convert.ToInt32(row["AMSTypeID"].ToString());

                    // Each broadcast is stopped first and its status synced afterwards. A stop
                    // failure jumps to the catch blocks, and the remaining rows are neither
                    // stopped nor refreshed.
                    Client.Utils.RemoteObjects.Invoke<IAMSService>(
                        objAMSService => objAMSService.StopBroadcast((AMSType)AMSTypeID, SystemBroadcastID));
                    // Update the tables to refect correct status
                    UpdateBroadcast(SystemBroadcastID, AMSTypeID);
                }

                // Refresh the grid once update is complete
                FWK.UI.ThreadingHelper.SyncInvoke(() => PopulateGrid());
            }
            catch (NORDABEX.UMS.ExceptionManager.FacadeException fe)
            {
                MessageBox.Show(this, fe.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (NORDABEX.UMS.SDK.Common.Exceptions.SDKException SDKEx)
            {
                MessageBox.Show(this, SDKEx.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, NORDABEX.UMS.Client.Common.CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                FWK.UI.ThreadingHelper.SyncInvoke(() =>
                {
                    IsProcessing = false;
                    grdBroadcasts.PerformLayout();
                });
            }
        }

        /// <summary>
        /// Asks the AMS service to refresh the stored status of one broadcast for the current
        /// company and user. The boolean result is ignored.
        /// </summary>
        private void UpdateBroadcast(int MsgSystemBroadcastID, int AMSTypeID)
        {
            try
            {
                Client.Utils.RemoteObjects.Invoke<IAMSService, bool>(
                   objAMSService => objAMSService.UpdateBroadcastStatus(Client.Common.NORDABEXInit.CompanyID, (AMSType)AMSTypeID, MsgSystemBroadcastID, Client.Common.NORDABEXInit.UserIDNo));
            }
            catch (NORDABEX.UMS.SDK.Common.Exceptions.SDKException SDKEx)
            {
                // SDK errors are published and reported with a localized message, while other
                // errors show their own text. None of them propagate, so callers continue with the
                // next broadcast.
                NORDABEX.UMS.ExceptionManager.Publisher.Publish(SDKEx);
                FWK.UI.ThreadingHelper.SyncInvoke(() => MessageBox.Show(this, Client.Utils.Globalization.GetMessage("MSG_BROADCAST_UPDATE_FAILED"), Text, MessageBoxButtons.OK, MessageBoxIcon.Error));
            }
            catch (NORDABEX.UMS.ExceptionManager.FacadeException fe)
            {
                FWK.UI.ThreadingHelper.SyncInvoke(() => MessageBox.Show(this, fe.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error));
            }
            catch (Exception ex)
            {
                FWK.UI.ThreadingHelper.SyncInvoke(() => MessageBox.Show(this, NORDABEX.UMS.Client.Common.CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error));
            }
        }

        /// <summary>
        /// Returns true for an empty or null selection. For each selected row the flag is
        /// overwritten, so only the last row's state counts. It is true when that state is none of
        /// Created, Completed, Progressing or Stopped.
        /// </summary>
        private bool canStopBroadcast()
        {
            bool isBroadcastIdle = true;
            DataTable dtb = grdBroadcasts.GetSelectedRows();
            if (dtb != null)
            {
                foreach (DataRow row in dtb.Rows)
                {
                    string state = ((DataRow)row)["State"].ToString();
                    // States are compared as enum names, so the State column must hold text
                    // matching those names exactly.
                    isBroadcastIdle = state != BroadcastStatus.Created.ToString() && state != BroadcastStatus.Completed.ToString() &&
                        state != BroadcastStatus.Progressing.ToString() && state != BroadcastStatus.Stopped.ToString();
                }
            }
            return isBroadcastIdle;
        }

        private void grdBroadcasts_RowChanged()
        {
            // Re-evaluated on each selection change, so the Stop button follows the state of the
            // selected rows.
            btnStop.Enabled = canStopBroadcast();
        }

        protected override void OnRefreshControl(object sender)
        {
            // Only a refresh raised by the broadcast grid reloads the data; other senders are
            // ignored.
            if (sender == grdBroadcasts)
            {
                PopulateGrid();
            }
        }

        private void SetProcessingState(bool isProcessing)
        {
            // Marshalled to the UI thread because IsProcessing is also set from the worker thread.
            FWK.UI.ThreadingHelper.SyncInvoke(() =>
            {
                btnUpdate.Enabled = !isProcessing;
                // Stop stays disabled after processing unless the current selection passes
                // canStopBroadcast.
                btnStop.Enabled = !isProcessing && canStopBroadcast();
                grdBroadcasts.Enabled = !isProcessing;
                btnViewLimits.Enabled = !isProcessing;
                pbrProgress.Visible = isProcessing;
            });
        }
    }
}
