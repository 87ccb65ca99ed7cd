/*
 * An edit form for one demographic factor record, made of a single name text box and a read-only
 * grid of detail rows (start value, end value, factor, effective date). PreLoadData sets up the
 * grid columns, then either prepares a one-row table in Add mode or takes the passed DataTable in
 * Edit mode and loads its details from the remote RUBS utilities service. The grid's Add, Edit and
 * Delete buttons open a detail dialog or call the remote delete, and then reload the grid. Save
 * sends the form's XML to create or edit the factor. When the Save button was clicked, it also
 * switches the form to Edit mode, fetches the record again and enables the grid.
 * intDemographicFactorID is the shared key: it is set from the data source or from the create
 * result, and every reload and the add dialog use it.
 */
using System;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.Interfaces;

using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.Button;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.DataGrid;
using NORDABEX.UMS.FWK.UI.DateTimePicker;
using NORDABEX.UMS.FWK.UI.GroupBox;
using NORDABEX.UMS.FWK.UI.TextBox;
using NORDABEX.UMS.FWK.UI.DataGridColumnStyles;
using System.ComponentModel.DataAnnotations;
using NORDABEX.UMS.Client.ELDATO;

namespace NORDABEX.UMS.Client.Forms.RUBS
{
    public class DemographicFactor : NordabexBaseEditForm
    {
        NordabexGroupBox grpFactor;
        NordabexLblStrTxtGrp lcgDemographicFactor;
        NordabexGroupBox grpDemographicFactorDetails;
        NordabexButtonBase btnSave;
        NordabexDataGridTbg grdFactorDetails;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The single-row factor table. Save writes to Rows[0], so PreLoadData must have assigned
        /// it before Save runs.
        /// </summary>
        DataTable dtbFactor = null;
        /// <summary>
        /// Supplied by the opener through DemographicID. It is only used to fill the DemographicID
        /// column of the new row in Add mode.
        /// </summary>
        private int intDemographicID;
        /// <summary>
        /// Key of the factor shown. It stays zero in Add mode until Save receives the ID that
        /// CreateDemographicFactor returns.
        /// </summary>
        private int intDemographicFactorID;

        public DemographicFactor()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grpFactor = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.lcgDemographicFactor = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.grpDemographicFactorDetails = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.grdFactorDetails = new NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridTbg();
            this.btnSave = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.grpFactor.SuspendLayout();
            this.grpDemographicFactorDetails.SuspendLayout();
            this.SuspendLayout();
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.Location = new System.Drawing.Point(269, 322);
            this.ocgOKCancel.Name = "ocgOKCancel";
            this.ocgOKCancel.TabIndex = 60;
            // 
            // grpFactor
            // 
            this.grpFactor.Controls.Add(this.lcgDemographicFactor);
            this.grpFactor.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpFactor.Location = new System.Drawing.Point(10, 20);
            this.grpFactor.Name = "grpFactor";
            this.grpFactor.Size = new System.Drawing.Size(414, 66);
            this.grpFactor.TabIndex = 10;
            this.grpFactor.TabStop = false;
            this.grpFactor.Text = "Demographic Factor";
            // 
            // lcgDemographicFactor
            // 
            this.lcgDemographicFactor.Expression = "";
            this.lcgDemographicFactor.IsMandatory = true;
            this.lcgDemographicFactor.IsRequired = false;
            this.lcgDemographicFactor.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp.LabelAlignment.RIGHT;
            this.lcgDemographicFactor.LabelTabIndex = 0;
            this.lcgDemographicFactor.LabelText = "Demographic Factor:";
            this.lcgDemographicFactor.LabelWidth = 110;
            this.lcgDemographicFactor.Length = 0;
            this.lcgDemographicFactor.Location = new System.Drawing.Point(10, 20);
            this.lcgDemographicFactor.Name = "lcgDemographicFactor";
            this.lcgDemographicFactor.Size = new System.Drawing.Size(326, 36);
            this.lcgDemographicFactor.TabIndex = 20;
            this.lcgDemographicFactor.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.lcgDemographicFactor.TextBoxCausesValidation = true;
            this.lcgDemographicFactor.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.lcgDemographicFactor.TextBoxEnabled = true;
            this.lcgDemographicFactor.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.lcgDemographicFactor.TextBoxHeight = 20;
            this.lcgDemographicFactor.TextBoxMaxLength = 30;
            this.lcgDemographicFactor.TextBoxMultiline = false;
            this.lcgDemographicFactor.TextBoxPasswordChar = '\0';
            this.lcgDemographicFactor.TextBoxReadOnly = false;
            this.lcgDemographicFactor.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.lcgDemographicFactor.TextBoxTabIndex = 2;
            this.lcgDemographicFactor.TextBoxText = "";
            this.lcgDemographicFactor.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.lcgDemographicFactor.TextBoxWidth = 325;
            this.lcgDemographicFactor.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.STRING256;
            this.lcgDemographicFactor.ViewEnabled = false;
            // 
            // grpDemographicFactorDetails
            // 
            this.grpDemographicFactorDetails.Controls.Add(this.grdFactorDetails);
            this.grpDemographicFactorDetails.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpDemographicFactorDetails.Location = new System.Drawing.Point(10, 96);
            this.grpDemographicFactorDetails.Name = "grpDemographicFactorDetails";
            this.grpDemographicFactorDetails.Size = new System.Drawing.Size(414, 216);
            this.grpDemographicFactorDetails.TabIndex = 30;
            this.grpDemographicFactorDetails.TabStop = false;
            this.grpDemographicFactorDetails.Text = "Demographic Factor Details";
            // 
            // grdFactorDetails
            // 
            this.grdFactorDetails.AddBtnTag = "NordabexAddBtn";
            this.grdFactorDetails.AddBtnText = "Add...";
            this.grdFactorDetails.DataMember = "";
            this.grdFactorDetails.DataSource = null;
            this.grdFactorDetails.DeleteBtnTag = "NordabexDeleteBtn";
            this.grdFactorDetails.DeleteBtnText = "Delete";
            this.grdFactorDetails.DeleteTitleID = 98;
            this.grdFactorDetails.DialogButtons = System.Windows.Forms.MessageBoxButtons.YesNo;
            this.grdFactorDetails.DialogDefaultButton = System.Windows.Forms.MessageBoxDefaultButton.Button1;
            this.grdFactorDetails.DialogIcon = System.Windows.Forms.MessageBoxIcon.Question;
            this.grdFactorDetails.EditBtnTag = "NordabexEditBtn";
            this.grdFactorDetails.EditBtnText = "Edit...";
            this.grdFactorDetails.EnableAddBtn = true;
            this.grdFactorDetails.EnableDeleteBtn = true;
            this.grdFactorDetails.EnableEditBtn = true;
            this.grdFactorDetails.EnableMultipleSelection = true;
            this.grdFactorDetails.FlatMode = false;
            this.grdFactorDetails.FormId = 0;
            this.grdFactorDetails.GridSize = new System.Drawing.Size(394, 153);
            this.grdFactorDetails.HeaderKey = null;
            this.grdFactorDetails.HeaderTextID = 0;
            this.grdFactorDetails.IsColumnResized = false;
            this.grdFactorDetails.Location = new System.Drawing.Point(10, 20);
            this.grdFactorDetails.MessageID = 132;
            this.grdFactorDetails.Name = "grdFactorDetails";
            this.grdFactorDetails.Position = -1;
            this.grdFactorDetails.PrimaryKey = "DemographicFactorDetailID";
            this.grdFactorDetails.ReadOnly = true;
            this.grdFactorDetails.SelectionMode = NORDABEX.UMS.FWK.UI.GridSelectionMode.ROW;
            this.grdFactorDetails.Size = new System.Drawing.Size(394, 186);
            this.grdFactorDetails.TabIndex = 40;
            this.grdFactorDetails.TableName = "DemographicFactorDetail";
            this.grdFactorDetails.TriBtnLocation = new System.Drawing.Point(159, 163);
            this.grdFactorDetails.TriButtonAlignment = NORDABEX.UMS.FWK.UI.ButtonAlignment.HORIZONTAL;
            this.grdFactorDetails.WillNotifyStateChange = false;
            this.grdFactorDetails.AddClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.AddClickedHandler(this.grdFactorDetails_AddClick);
            this.grdFactorDetails.EditClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.EditClickedHandler(this.grdFactorDetails_EditClick);
            this.grdFactorDetails.DeleteClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.DeleteClickedHandler(this.grdFactorDetails_DeleteClick);
            // 
            // btnSave
            // 
            this.btnSave.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnSave.Image = null;
            this.btnSave.Location = new System.Drawing.Point(184, 322);
            this.btnSave.Name = "btnSave";
            this.btnSave.SelectNextWhenDisabled = true;
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 50;
            this.btnSave.Text = "&Save";
            // 
            // DemographicFactor
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(434, 352);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.grpFactor);
            this.Controls.Add(this.grpDemographicFactorDetails);
            this.ForeColor = System.Drawing.SystemColors.ControlText;
            this.Name = "DemographicFactor";
            this.SaveButton = this.btnSave;
            this.Text = "Demographic Factor";
            this.Controls.SetChildIndex(this.grpDemographicFactorDetails, 0);
            this.Controls.SetChildIndex(this.grpFactor, 0);
            this.Controls.SetChildIndex(this.btnSave, 0);
            this.Controls.SetChildIndex(this.ocgOKCancel, 0);
            this.grpFactor.ResumeLayout(false);
            this.grpDemographicFactorDetails.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        public override bool PreLoadData()
        {
            // Must be set before the Edit branch reads Rows[0][this.PrimaryKey].
            this.PrimaryKey = "DemographicFactorID";
            // Runs before the mode branch because, in Add mode, the grid's empty data source is
            // built from this style.
            ApplyGridStyle();

            if (FormMode == FormModes.Add)
            {
                // Detail rows need an existing factor ID, so the grid stays disabled in Add mode.
                // Save enables it again after the record is created.
                grdFactorDetails.EnableControl(false, true);
                grdFactorDetails.TabStop = false;

                // The code below writes to Rows[0], so this table is expected to hold at least one
                // row.
                dtbFactor = this.BuildDataSource("DemographicFactors");
                // A column is added and its value written only when the column is missing. A
                // column that already exists keeps the value it has.
                if (!dtbFactor.Columns.Contains("DemographicID"))
                {
                    dtbFactor.Columns.Add("DemographicID", typeof(int));
                    dtbFactor.Rows[0]["DemographicID"] = intDemographicID;
                }
                if (!dtbFactor.Columns.Contains("UserAltered"))
                {
                    dtbFactor.Columns.Add("UserAltered", typeof(int));
                    dtbFactor.Rows[0]["UserAltered"] = NORDABEXInit.UserIDNo;
                    // AcceptChanges marks the pre-filled values as the unchanged original state of
                    // the row.
                    dtbFactor.AcceptChanges();
                }
            }
            else
            {
                // If DataSource is not a DataTable, the details are not loaded and the key stays
                // zero, but the bindings are still set.
                if (this.DataSource is DataTable)
                {
                    dtbFactor = (DataTable)this.DataSource;
                    intDemographicFactorID = (int)dtbFactor.Rows[0][this.PrimaryKey];
                    PopulateDemographicFactors();
                }
                SetDataBindings();
            }

            return base.PreLoadData();
        }

        private void ApplyGridStyle()
        {
            DataGridTableStyle tgsStyle = new DataGridTableStyle();
            // Matches the TableName that PopulateDemographicFactors gives the details table, so
            // the grid applies these column styles to it.
            tgsStyle.MappingName = "DemographicFactorDetail";
            tgsStyle.ReadOnly = true;
            tgsStyle.RowHeadersVisible = false;

            DataGridDecimalColumn colStartValue = new DataGridDecimalColumn();
            colStartValue.MappingName = "StartValue";
            // The four widths add up to 97 + 97 + 96 + 100 = 390, which fits inside the 394-pixel
            // grid.
            colStartValue.Width = 97;
            tgsStyle.GridColumnStyles.Add(colStartValue);

            DataGridDecimalColumn colEndValue = new DataGridDecimalColumn();
            colEndValue.MappingName = "EndValue";
            colEndValue.Width = 97;
            tgsStyle.GridColumnStyles.Add(colEndValue);

            DataGridDecimalColumn colFactor = new DataGridDecimalColumn();
            colFactor.MappingName = "Factor";
            colFactor.Width = 96;
            tgsStyle.GridColumnStyles.Add(colFactor);

            DataGridDateTimeColumn colEffectiveDate = new DataGridDateTimeColumn();
            colEffectiveDate.MappingName = "EffectiveDate";
            colEffectiveDate.Width = 100;
            tgsStyle.GridColumnStyles.Add(colEffectiveDate);

            this.grdFactorDetails.TableStyles.Add(tgsStyle);
            if (FormMode == FormModes.Add)
                this.grdFactorDetails.BuildDataSourceFromGridStyle(tgsStyle);
        }

        private void PopulateDemographicFactors()
        {
            // Each call fetches the full detail list again and replaces the grid's data source
            // instead of merging rows into it.
            DataTable dtblFactorDetails = RemoteObjects.Invoke<IRUBSUtils, DataTable>(objRubsUtils => objRubsUtils.ListDemographicFactorDetails(intDemographicFactorID));
            dtblFactorDetails.TableName = "DemographicFactorDetail";
            this.grdFactorDetails.DataSource = dtblFactorDetails;
        }

        private void grdFactorDetails_AddClick()
        {
            DemographicFactorDetail odlgAdd = new DemographicFactorDetail();
            // The add dialog receives the parent factor ID, so the new detail row is linked to
            // this factor.
            odlgAdd.DemographicFactorID = intDemographicFactorID;
            // Any result other than OK leaves the grid as it is, without a reload.
            if (this.OpenAddDialog(odlgAdd, this.grdFactorDetails) != DialogResult.OK)
                return;
            try
            {
                PopulateDemographicFactors();
            }
            catch (FacadeException exFacade)
            {
                MessageBox.Show(this, exFacade.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.Edit), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void grdFactorDetails_EditClick()
        {
            DemographicFactorDetail odlgEdit = new DemographicFactorDetail();
            if (this.OpenEditDialog(odlgEdit, this.grdFactorDetails) != DialogResult.OK)
                return;
            try
            {
                PopulateDemographicFactors();
            }
            catch (FacadeException exFacade)
            {
                MessageBox.Show(this, exFacade.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.Edit), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void grdFactorDetails_DeleteClick()
        {
            try
            {
                // The delete request comes from the grid, which is keyed on
                // DemographicFactorDetailID and allows multiple selection. The grid reloads only
                // if the delete call does not throw.
                RemoteObjects.Invoke<IRUBS>(objRubs => objRubs.DeleteDemographicFactorDetail(grdFactorDetails.GetDeleteXML()));
                PopulateDemographicFactors();
            }
            catch (FacadeException exFacade)
            {
                MessageBox.Show(this, exFacade.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.Delete), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The opener must set this before the form loads, because PreLoadData reads it in Add
        /// mode.
        /// </summary>
        protected internal int DemographicID
        {
            get { return intDemographicID; }
            set { intDemographicID = value; }
        }

        protected override bool Save()
        {
            // Stamps the current user into the row before GetXML serializes the form data.
            dtbFactor.Rows[0]["UserAltered"] = NORDABEXInit.UserIDNo;
            String strXml = this.GetXML();
            try
            {
                // Create returns the new key, which later reloads and the add dialog use. Edit
                // returns nothing, so the key stays unchanged.
                if (FormMode == FormModes.Add)
                    intDemographicFactorID = RemoteObjects.Invoke<IRUBS, int>(objRubs => objRubs.CreateDemographicFactor(strXml));
                else
                    RemoteObjects.Invoke<IRUBS>(objRubs => objRubs.EditDemographicFactor(strXml));
            }
            catch (FacadeException exFacade)
            {
                // Facade errors are formatted with the form's validation provider. Returning false
                // skips base.Save.
                MessageBox.Show(this, CustomMessage.Get(exFacade, eprValidate, this), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.Save), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            // After an explicit Save, the form is rebuilt in Edit mode so that details can be
            // added to the record just saved.
            if (IsSaveClicked)
            {
                try
                {
                    FormMode = FormModes.Edit;
                    grdFactorDetails.EnableControl(true, true);
                    grdFactorDetails.TabStop = true;

                    // The record is fetched again. Its table is named DemographicFactors, matching
                    // DataMember, so the bindings find it inside the DataSet named after the form.
                    dtbFactor = RemoteObjects.Invoke<IRUBS, DataTable>(objRubs => objRubs.GetDemographicFactor(intDemographicFactorID));
                    dtbFactor.TableName = "DemographicFactors";
                    DataSet dstDemographicFactors = new DataSet(Name);
                    dstDemographicFactors.Tables.Add(dtbFactor);

                    this.DataMember = "DemographicFactors";
                    this.SetDataSource(dstDemographicFactors);
                    SetDataBindings();
                    PopulateDemographicFactors();
                }
                catch (FacadeException exFacade)
                {
                    MessageBox.Show(this, exFacade.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.Edit), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            // Reached only when every remote call above finished without an exception.
            return base.Save();
        }
    }
}
