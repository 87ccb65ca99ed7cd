/*
 * Shows the company's meter situation codes in a read-only grid and lets the user add, edit and
 * delete them through the grid's button group. PreLoadData builds the column style first and then
 * fills the grid. After an add, edit or delete, and on a refresh request for the grid,
 * PopulateGrid reads the whole list again from the remote ICodeLibrary service. Add and edit open
 * an EditMeterSituationCode dialog through the base form's helpers, while delete sends the grid's
 * delete XML straight to the service. Each action catches its own errors and shows them in a
 * message box.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.FWK.UI.DataGrid;
using NORDABEX.UMS.FWK.UI.DataGridColumnStyles;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;

namespace NORDABEX.UMS.Client.Forms.CodeLibrary
{
    /// <summary>
    /// Summary description for SetupMeterSituationCode.
    /// </summary>
    public class SetupMeterSituationCode : NordabexBaseSetupForm
    {
        private NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridTbg grdMeterSituation;
        private System.ComponentModel.Container components = null;

        #region Inherit Members
        public SetupMeterSituationCode()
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
            this.grdMeterSituation = new NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridTbg();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(296, 260);
            this.btnClose.TabIndex = 20;
            // 
            // grdMeterSituation
            // 
            this.grdMeterSituation.AddBtnTag = "NordabexAddBtn";
            this.grdMeterSituation.AddBtnText = "Add...";
            this.grdMeterSituation.DataMember = "";
            this.grdMeterSituation.DataSource = null;
            this.grdMeterSituation.DeleteBtnTag = "NordabexDeleteBtn";
            this.grdMeterSituation.DeleteBtnText = "Delete";
            this.grdMeterSituation.DeleteTitleID = 36;
            this.grdMeterSituation.DialogButtons = System.Windows.Forms.MessageBoxButtons.YesNo;
            this.grdMeterSituation.DialogDefaultButton = System.Windows.Forms.MessageBoxDefaultButton.Button1;
            this.grdMeterSituation.DialogIcon = System.Windows.Forms.MessageBoxIcon.Question;
            this.grdMeterSituation.EditBtnTag = "NordabexEditBtn";
            this.grdMeterSituation.EditBtnText = "Edit...";
            this.grdMeterSituation.EnableAddBtn = true;
            this.grdMeterSituation.EnableDeleteBtn = true;
            this.grdMeterSituation.EnableEditBtn = true;
            this.grdMeterSituation.FlatMode = false;
            this.grdMeterSituation.FormId = 0;
            this.grdMeterSituation.GridSize = new System.Drawing.Size(360, 240);
            this.grdMeterSituation.HeaderTextID = 0;
            this.grdMeterSituation.Location = new System.Drawing.Point(10, 10);
            this.grdMeterSituation.MessageID = 132;
            this.grdMeterSituation.Name = "grdMeterSituation";
            this.grdMeterSituation.Position = -1;
            this.grdMeterSituation.PrimaryKey = "SituationCodeID";
            this.grdMeterSituation.ReadOnly = true;
            this.grdMeterSituation.SelectionMode = NORDABEX.UMS.FWK.UI.GridSelectionMode.None;
            this.grdMeterSituation.Size = new System.Drawing.Size(360, 273);
            this.grdMeterSituation.TabIndex = 10;
            this.grdMeterSituation.TableName = "SituationCode";
            this.grdMeterSituation.TriBtnLocation = new System.Drawing.Point(46, 250);
            this.grdMeterSituation.WillNotifyStateChange = false;
            this.grdMeterSituation.EditClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.EditClickedHandler(this.grdMeterSituation_EditClick);
            this.grdMeterSituation.AddClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.AddClickedHandler(this.grdMeterSituation_AddClick);
            this.grdMeterSituation.DeleteClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.DeleteClickedHandler(this.grdMeterSituation_DeleteClick);
            // 
            // SetupMeterSituationCode
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(380, 294);
            this.Controls.Add(this.grdMeterSituation);
            this.Name = "SetupMeterSituationCode";
            this.Tag = "SetupMeterSituationCode";
            this.Text = "Setup Meter Situation Code";
            this.Controls.SetChildIndex(this.grdMeterSituation, 0);
            this.Controls.SetChildIndex(this.btnClose, 0);
            this.ResumeLayout(false);

        }
        #endregion

        #region Overrided Members

        /// <summary>
        /// Styles are applied before data is bound, so the style mapped to "MeterSituation" is in
        /// place when PopulateGrid gives the returned table that name. PopulateGrid catches and
        /// shows its own errors, so a false return comes from a failure in ApplyGridStyles.
        /// </summary>
        public override bool PreLoadData()
        {
            try
            {
                ApplyGridStyles();

                PopulateGrid();

                return true;
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        #endregion Overrided Members

        #region UI Events

        private void grdMeterSituation_AddClick()
        {
            try
            {
                // The using block disposes the dialog once OpenAddDialog returns, and the grid is
                // reloaded whatever the user did in the dialog.
                using (EditMeterSituationCode editForm = new EditMeterSituationCode())
                {
                    editForm.StartPosition = FormStartPosition.CenterParent;
                    OpenAddDialog(editForm, this.grdMeterSituation);

                    PopulateGrid();
                }
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void grdMeterSituation_EditClick()
        {
            try
            {
                using (EditMeterSituationCode editForm = new EditMeterSituationCode())
                {
                    editForm.StartPosition = FormStartPosition.CenterParent;
                    // Same flow as the add handler, but through OpenEditDialog.
                    OpenEditDialog(editForm, (NordabexDataGridTbg)grdMeterSituation);

                    PopulateGrid();
                }
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void grdMeterSituation_DeleteClick()
        {
            try
            {
                // The grid builds the XML for the rows to delete, and the lambda sends that string
                // unchanged to DeleteMeterSituationCode. If the call throws, PopulateGrid is
                // skipped and the grid keeps its rows.
                string strMeterSituationXml = this.grdMeterSituation.GetDeleteXML();

                RemoteObjects.Invoke<ICodeLibrary>(objCodeLibrary =>
                {
                    objCodeLibrary.DeleteMeterSituationCode(strMeterSituationXml);
                });

                PopulateGrid();
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                // Failures other than FacadeException are formatted with the ErrorDBRefIntegrity
                // error type, while the add and edit handlers pass only the exception to
                // CustomMessage.Get.
                string strmessage = CustomMessage.Get(ex, Enumerations.ErrorType.ErrorDBRefIntegrity);

                MessageBox.Show(this, strmessage, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion UI Events

        #region UI Methods

        /// <summary>
        /// Builds one table style with four columns matched by MappingName. SituationCodeID has
        /// width 0, so it stays in the style but is not visible. The visible widths 60 + 191 + 105
        /// add up to 356 pixels inside the 360-pixel grid.
        /// </summary>
        private void ApplyGridStyles()
        {
            DataGridTableStyle tableStyle = new DataGridTableStyle();
            tableStyle.RowHeadersVisible = false;
            tableStyle.MappingName = "MeterSituation";

            DataGridColumnStyle idcmn = new DataGridIntegerColumn();
            idcmn.HeaderText = "";
            idcmn.MappingName = "SituationCodeID";
            idcmn.NullText = "";
            idcmn.Width = 0;

            tableStyle.GridColumnStyles.Add(idcmn);

            DataGridColumnStyle situationCode = new DataGridStringColumn();
            situationCode.HeaderText = "";
            situationCode.MappingName = "SituationCode";
            situationCode.NullText = "";
            situationCode.Width = 60;

            tableStyle.GridColumnStyles.Add(situationCode);

            DataGridColumnStyle situation = new DataGridStringColumn();
            situation.HeaderText = "";
            situation.MappingName = "Situation";
            situation.NullText = "";
            situation.Width = 191;

            tableStyle.GridColumnStyles.Add(situation);

            DataGridColumnStyle workOrderCode = new DataGridStringColumn();
            workOrderCode.HeaderText = "";
            workOrderCode.MappingName = "WorkOrderCode";
            workOrderCode.NullText = "";
            workOrderCode.Width = 105;

            tableStyle.GridColumnStyles.Add(workOrderCode);

            // The style is added only when the grid has none, so a second call does not stack
            // another style.
            if (this.grdMeterSituation.TableStyles.Count <= 0)
            {
                this.grdMeterSituation.TableStyles.Add(tableStyle);
            }

            this.grdMeterSituation.BuildDataSourceFromGridStyle(tableStyle);
        }

        /// <summary>
        /// Fetches the list for NORDABEXInit.CompanyID and rebinds the grid. When the service
        /// returns null, the previous data source stays bound. Errors are shown here and not
        /// rethrown, so callers carry on after a failed load.
        /// </summary>
        private void PopulateGrid()
        {
            DataTable dtbMeterSituation = null;

            try
            {
                dtbMeterSituation = RemoteObjects.Invoke<ICodeLibrary, DataTable>(objCodeLibrary =>
                {
                    return objCodeLibrary.ListMeterSituationCodes(NORDABEXInit.CompanyID);
                });

                if (dtbMeterSituation != null)
                {
                    dtbMeterSituation.TableName = "MeterSituation";
                    this.grdMeterSituation.DataSource = dtbMeterSituation;
                }
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion UI Methods

        /// <summary>
        /// Only a refresh request from this form's grid reloads it; other senders are ignored.
        /// </summary>
        protected override void OnRefreshControl(object sender)
        {
            if (sender == grdMeterSituation)
                PopulateGrid();
        }

    }
}
