/*
 * Shows the additional services of a bill plan in a grid, where only the active check box can be
 * edited, and tells the base edit form about every change so it can update its state. The caller
 * assigns Services, and usually BillPlan and Service, before the base form calls PreLoadData.
 * PreLoadData styles the grid, subscribes to row changes and binds the view. On the first
 * activation with rows to show, an information message naming the parent service is displayed
 * once. ControlPanelColumnStyle is a separate text column style that paints a cell white on red
 * when the row's col4 value is 2.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.DataGrid;
using NORDABEX.UMS.FWK.UI.DataGridColumnStyles;
using System.Drawing.Printing;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.GroupBox;
using System.Data;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.Common;
namespace NORDABEX.UMS.Client.Forms.Customer
{
    public class AdditionalServicesOnBillPlan : FWK.UI.NordabexForms.NordabexBaseEditForm
    {
        private NordabexGroupBox grpBillPlanDetails;
        private NordabexLblStrTxtGrp ltgBillPlan;
        private NordabexDataGridBaseEx grdBillPlanDetails;
        private System.ComponentModel.IContainer components = null;
        private DataView dvwService = null;
        private string strParentService;
        /// <summary>
        /// Set once the service message has been shown, so later activations do not repeat it.
        /// </summary>
        private bool blnMessageDisplay = false;

        public AdditionalServicesOnBillPlan()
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grpBillPlanDetails = new NordabexGroupBox(this.components);
            this.grdBillPlanDetails = new NordabexDataGridBaseEx(this.components);
            this.ltgBillPlan = new NordabexLblStrTxtGrp();
            this.grpBillPlanDetails.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdBillPlanDetails)).BeginInit();
            this.SuspendLayout();
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.Location = new System.Drawing.Point(295, 340);
            this.ocgOKCancel.Name = "ocgOKCancel";
            this.ocgOKCancel.TabIndex = 30;
            // 
            // grpBillPlanDetails
            // 
            this.grpBillPlanDetails.Controls.Add(this.grdBillPlanDetails);
            this.grpBillPlanDetails.Controls.Add(this.ltgBillPlan);
            this.grpBillPlanDetails.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpBillPlanDetails.Location = new System.Drawing.Point(10, 10);
            this.grpBillPlanDetails.Name = "grpBillPlanDetails";
            this.grpBillPlanDetails.Size = new System.Drawing.Size(440, 315);
            this.grpBillPlanDetails.TabIndex = 1;
            this.grpBillPlanDetails.TabStop = false;
            this.grpBillPlanDetails.Tag = "grpBillPlanDetails";
            this.grpBillPlanDetails.Text = "Bill plan details";
            // 
            // grdBillPlanDetails
            // 
            this.grdBillPlanDetails.CaptionVisible = false;
            this.grdBillPlanDetails.DataMember = "";
            this.grdBillPlanDetails.EnableMultipleSelection = false;
            this.grdBillPlanDetails.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.grdBillPlanDetails.IsColumnResized = false;
            this.grdBillPlanDetails.Location = new System.Drawing.Point(10, 66);
            this.grdBillPlanDetails.Name = "grdBillPlanDetails";
            this.grdBillPlanDetails.Position = -1;
            this.grdBillPlanDetails.PrimaryKey = null;
            this.grdBillPlanDetails.ReadOnly = true;
            this.grdBillPlanDetails.RowHeadersVisible = false;
            this.grdBillPlanDetails.SelectionMode = NORDABEX.UMS.FWK.UI.GridSelectionMode.FullSelection;
            this.grdBillPlanDetails.Size = new System.Drawing.Size(420, 239);
            this.grdBillPlanDetails.TabIndex = 20;
            // 
            // ltgBillPlan
            // 
            this.ltgBillPlan.Expression = "";
            this.ltgBillPlan.IsMandatory = false;
            this.ltgBillPlan.IsRequired = false;
            this.ltgBillPlan.LabelTabIndex = 0;
            this.ltgBillPlan.LabelText = "Bill plan:";
            this.ltgBillPlan.LabelWidth = 46;
            this.ltgBillPlan.Length = 0;
            this.ltgBillPlan.Location = new System.Drawing.Point(10, 20);
            this.ltgBillPlan.Name = "ltgBillPlan";
            this.ltgBillPlan.Size = new System.Drawing.Size(256, 36);
            this.ltgBillPlan.TabIndex = 10;
            this.ltgBillPlan.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgBillPlan.TextBoxCausesValidation = true;
            this.ltgBillPlan.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgBillPlan.TextBoxEnabled = false;
            this.ltgBillPlan.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgBillPlan.TextBoxHeight = 20;
            this.ltgBillPlan.TextBoxMaxLength = 32767;
            this.ltgBillPlan.TextBoxMultiline = false;
            this.ltgBillPlan.TextBoxPasswordChar = '\0';
            this.ltgBillPlan.TextBoxReadOnly = false;
            this.ltgBillPlan.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgBillPlan.TextBoxTabIndex = 1;
            this.ltgBillPlan.TextBoxText = "";
            this.ltgBillPlan.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgBillPlan.TextBoxWidth = 256;
            this.ltgBillPlan.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.Numeric;
            this.ltgBillPlan.ViewEnabled = false;
            // 
            // AdditionalServicesOnBillPlan
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(460, 370);
            this.Controls.Add(this.grpBillPlanDetails);
            this.Name = "AdditionalServicesOnBillPlan";
            this.Text = "Additional Services On Bill Plan";
            this.Activated += new System.EventHandler(this.AdditionalServicesOnBillPlan_Activated);
            this.Controls.SetChildIndex(this.grpBillPlanDetails, 0);
            this.Controls.SetChildIndex(this.ocgOKCancel, 0);
            this.grpBillPlanDetails.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdBillPlanDetails)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Services must already be set, because dvwService.Table is dereferenced here. Any
        /// exception is shown in a message box and false is returned instead of being rethrown.
        /// </summary>
        public override bool PreLoadData()
        {
            try
            {
                ApplyGridStyles();
                // Hooking the underlying table's RowChanging catches edits to any row, including
                // rows the view filters out, and each edit triggers NotifyStateChange.
                dvwService.Table.RowChanging += new DataRowChangeEventHandler(this.Table_RowChanging);
                this.grdBillPlanDetails.DataSource = dvwService;
                return true;
            }
            catch (FacadeException fex)
            {
                MessageBox.Show(this, fex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return false;
        }

        public override void FormLoad()
        {

        }

        /// <summary>
        /// The caller provides the view; the form does not build it. The getter returns the same
        /// instance, so edits made in the grid can be read back from it.
        /// </summary>
        internal DataView Services
        {
            set
            {
                this.dvwService = value;
            }
            get
            {
                return this.dvwService;
            }
        }
        internal string BillPlan
        {
            set
            {
                this.ltgBillPlan.TextBoxText = value;
            }
        }

        /// <summary>
        /// Only stored here; it fills the placeholder in the confirmation message shown on
        /// activation.
        /// </summary>
        public string Service
        {
            set
            {
                this.strParentService = value;
            }
        }

        /// <summary>
        /// Builds one table style with a read-only service text column and an editable IsActive
        /// check box. Each call adds another style, so it runs once, from PreLoadData.
        /// </summary>
        private void ApplyGridStyles()
        {

            DataGridTableStyle style = new DataGridTableStyle();
            // The style is used only when this name matches the name of the bound table, so the
            // table behind Services must be called AdditionalServices.
            style.MappingName = "AdditionalServices";
            style.ReadOnly = false;
            style.RowHeadersVisible = false;

            DataGridStringColumn colService = new DataGridStringColumn();
            colService.MappingName = "Service";
            colService.HeaderText = "";
            colService.ReadOnly = true;
            colService.Width = 206;
            style.GridColumnStyles.Add(colService);

            DataGridCheckBoxColumn colIsActive = new DataGridCheckBoxColumn();
            colIsActive.MappingName = "IsActive";
            colIsActive.HeaderText = "";
            // AllowNull false keeps the check box to two states, so IsActive is always true or
            // false and never DBNull.
            colIsActive.AllowNull = false;
            colIsActive.ToolTipText = Globalization.GetMessage(Utils.Enumerations.ClientExceptionName.USP_CAPTION_COLUMN_ISACTIVE);
            colIsActive.Width = 206;
            colIsActive.BoolValueChanged += new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.BoolValueChangedEventHandler(this.HandleBoolChanges);
            style.GridColumnStyles.Add(colIsActive);

            style.ReadOnly = false;
            // The designer set the grid to read-only; clearing it here lets the check box column
            // take clicks while the service column stays read-only.
            this.grdBillPlanDetails.ReadOnly = false;
            this.grdBillPlanDetails.TableStyles.Add(style);
        }

        protected override bool Save()
        {
            return base.Save();
        }

        private void grdBillPlanDetails_SelectedRowChange()
        {
            this.NotifyStateChange();
        }

        private void Table_RowChanging(object sender, DataRowChangeEventArgs e)
        {
            this.NotifyStateChange();
        }

        private void HandleBoolChanges(object sender, NORDABEX.UMS.FWK.UI.DataGridColumnStyles.BoolValueChangedEventArgs e)
        {
            this.NotifyStateChange();
        }

        private void AdditionalServicesOnBillPlan_Activated(object sender, System.EventArgs e)
        {
            try
            {
                // Both conditions are checked on every activation until the message is shown. An
                // empty grid does nothing and leaves the handler attached.
                if (((DataView)grdBillPlanDetails.DataSource).Count > 0 & !blnMessageDisplay)
                {
                    string strMessage = Globalization.GetMessage(Utils.Enumerations.ClientExceptionName.USP_CONFIRMATION_SERVICE_NOT_BILLED);
                    strMessage = CustomMessage.Get(strMessage, new string[] { this.strParentService });

                    // If the message is blank after trimming, nothing is shown and the flag stays
                    // false, so the next activation tries again.
                    if (strMessage.Trim().Length > 0)
                    {
                        blnMessageDisplay = true;
                        // Detaching the handler before the modal box opens stops the box from
                        // triggering this handler again when it closes and the form is
                        // reactivated.
                        this.Activated -= new System.EventHandler(this.AdditionalServicesOnBillPlan_Activated);
                        MessageBox.Show(this.Owner, strMessage, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        // Gives focus back to this form after the box, which belongs to the owner,
                        // is closed.
                        this.Activate();
                    }
                }
            }
            catch (FacadeException fex)
            {
                MessageBox.Show(this, fex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

    }

    public class ControlPanelColumnStyle : DataGridTextBoxColumn
    {
        /// <summary>
        /// Builds new brushes from the row's colours. The finally block always paints, even if
        /// getting a colour fails, and disposes only the brushes created here, never the ones
        /// passed in. If only the foreground brush was made, the cell is painted with it and the
        /// original background brush.
        /// </summary>
        protected override void Paint(System.Drawing.Graphics g, System.Drawing.Rectangle bounds, CurrencyManager source,
            int rowNum, System.Drawing.Brush backBrush, System.Drawing.Brush foreBrush, bool alignToRight)
        {

            bool textBrushCreated = false, bgBrushCreated = false;
            try
            {
                object row = source.List[rowNum];
                foreBrush = new SolidBrush(this.GetForegroundColor(row));
                textBrushCreated = true;
                backBrush = new SolidBrush(this.GetBackgroundColor(row));
                bgBrushCreated = true;
            }
            finally
            {
                base.Paint(g, bounds, source, rowNum, backBrush, foreBrush, alignToRight);
                if (textBrushCreated)
                    foreBrush.Dispose();
                if (bgBrushCreated)
                    backBrush.Dispose();

            }
        }
        /// <summary>
        /// Reads col4 from the DataRowView. For example, 2 or "2" converts to 2 and gives white; 1,
        /// DBNull or a null value gives ControlText.
        /// </summary>
        public Color GetForegroundColor(object row)
        {
            DataRow dr = ((DataRowView)row).Row;
            Color foreColor = SystemColors.ControlText;
            if (dr["col4"] != null && dr["col4"] != System.DBNull.Value)
            {
                if (System.Convert.ToInt32(dr["col4"]) == 2)
                {
                    foreColor = Color.White;
                }
                else
                {
                    foreColor = SystemColors.ControlText;
                }
            }

            return foreColor;
        }

        /// <summary>
        /// Mirrors GetForegroundColor: col4 equal to 2 gives a red background, and any other value
        /// or DBNull gives the window colour.
        /// </summary>
        public Color GetBackgroundColor(object row)
        {
            DataRow dr = ((DataRowView)row).Row;
            Color bgColor = SystemColors.Window;
            if (dr["col4"] != null && dr["col4"] != System.DBNull.Value)
            {
                if (System.Convert.ToInt32(dr["col4"]) == 2)
                {
                    bgColor = Color.Red;
                }
                else
                {
                    bgColor = SystemColors.Window;
                }
            }

            return bgColor;
        }
    }

}
