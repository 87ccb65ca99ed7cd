/*
 * Lists user defined codes in a read-only grid, filtered by the UDC type chosen in a combo. The
 * UDCTypeID field links the two: the combo's handler writes it, and PopulateGrid reads it to pick
 * the remote query. PreLoadData fills the combo, sets UDCTypeID to "-1", styles the grid, loads
 * it, then selects the "All" entry. If that selection raises the combo's change event, the handler
 * sets UDCTypeID to "0" and reloads the full list. Add and edit open EditUserDefinedCode through
 * base-class helpers and reload. Delete sends the grid's delete XML to DeleteUDC.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Linq;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.DataGrid;
using NORDABEX.UMS.FWK.UI.DataGridColumnStyles;

namespace NORDABEX.UMS.Client.Forms.CodeLibrary
{
    using Common = NORDABEX.UMS.Client.Common;
    public class SetupUserDefinedCode : NordabexBaseSetupForm
    {
        NordabexLblComboGrp lcgUDCType;
        NordabexDataGridTbg grdSetupUDC;
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Must equal the value given to the "All" row in PrePopulateUDCFilterCombo, because
        /// PopulateGrid compares against it to choose ListUDC.
        /// </summary>
        private const string UDCTYPEIDAll = "0";
        /// <summary>
        /// Holds the combo's selected value as text; "-1" matches the blank row and "0" matches
        /// All.
        /// </summary>
        private string UDCTypeID;

        public SetupUserDefinedCode()
        {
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

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lcgUDCType = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.grdSetupUDC = new NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridTbg();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(275, 289);
            this.btnClose.TabIndex = 30;
            // 
            // lcgUDCType
            // 
            this.lcgUDCType.AddBlankRow = false;
            this.lcgUDCType.ComboBoxCausesValidation = true;
            this.lcgUDCType.ComboBoxDataSource = null;
            this.lcgUDCType.ComboBoxDisplayMember = "";
            this.lcgUDCType.ComboBoxEnabled = true;
            this.lcgUDCType.ComboBoxItemHeight = 13;
            this.lcgUDCType.ComboBoxMaxDropDownItems = 8;
            this.lcgUDCType.ComboBoxMaxLength = 0;
            this.lcgUDCType.ComboBoxSelectedIndex = -1;
            this.lcgUDCType.ComboBoxSelectedItem = null;
            this.lcgUDCType.ComboBoxSelectedText = "";
            this.lcgUDCType.ComboBoxSelectedValue = null;
            this.lcgUDCType.ComboBoxSorted = false;
            this.lcgUDCType.ComboBoxTabIndex = 2;
            this.lcgUDCType.ComboBoxText = "";
            this.lcgUDCType.ComboBoxValueMember = "";
            this.lcgUDCType.ComboBoxWidth = 90;
            this.lcgUDCType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lcgUDCType.IsMandatory = false;
            this.lcgUDCType.IsRequired = false;
            this.lcgUDCType.LabelTabIndex = 0;
            this.lcgUDCType.LabelText = "Filter for:";
            this.lcgUDCType.LabelWidth = 49;
            this.lcgUDCType.Location = new System.Drawing.Point(10, 10);
            this.lcgUDCType.Name = "lcgUDCType";
            this.lcgUDCType.Size = new System.Drawing.Size(90, 37);
            this.lcgUDCType.TabIndex = 10;
            this.lcgUDCType.Tag = "lcgFilterFor";
            this.lcgUDCType.ViewEnabled = false;
            this.lcgUDCType.ComboBoxSelectedIndexChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.ComboBoxSelectedIndexChangedHandler(this.lcgUDCType_ComboBoxSelectedIndexChanged);
            // 
            // grdSetupUDC
            // 
            this.grdSetupUDC.AddBtnTag = "NordabexAddBtn";
            this.grdSetupUDC.AddBtnText = "Add...";
            this.grdSetupUDC.DataMember = "";
            this.grdSetupUDC.DataSource = null;
            this.grdSetupUDC.DeleteBtnTag = "NordabexDeleteBtn";
            this.grdSetupUDC.DeleteBtnText = "Delete";
            this.grdSetupUDC.DeleteTitleID = 79;
            this.grdSetupUDC.DialogButtons = System.Windows.Forms.MessageBoxButtons.YesNo;
            this.grdSetupUDC.DialogDefaultButton = System.Windows.Forms.MessageBoxDefaultButton.Button1;
            this.grdSetupUDC.DialogIcon = System.Windows.Forms.MessageBoxIcon.Question;
            this.grdSetupUDC.EditBtnTag = "NordabexEditBtn";
            this.grdSetupUDC.EditBtnText = "Edit...";
            this.grdSetupUDC.EnableAddBtn = true;
            this.grdSetupUDC.EnableDeleteBtn = true;
            this.grdSetupUDC.EnableEditBtn = true;
            this.grdSetupUDC.FlatMode = false;
            this.grdSetupUDC.FormId = 0;
            this.grdSetupUDC.GridSize = new System.Drawing.Size(340, 217);
            this.grdSetupUDC.HeaderTextID = 0;
            this.grdSetupUDC.Location = new System.Drawing.Point(10, 57);
            this.grdSetupUDC.MessageID = 132;
            this.grdSetupUDC.Name = "grdSetupUDC";
            this.grdSetupUDC.Position = -1;
            this.grdSetupUDC.PrimaryKey = "UDCID";
            this.grdSetupUDC.ReadOnly = true;
            this.grdSetupUDC.SelectionMode = NORDABEX.UMS.FWK.UI.GridSelectionMode.Row;
            this.grdSetupUDC.Size = new System.Drawing.Size(340, 255);
            this.grdSetupUDC.TabIndex = 20;
            this.grdSetupUDC.TableName = "UDC";
            this.grdSetupUDC.TriBtnLocation = new System.Drawing.Point(25, 232);
            this.grdSetupUDC.WillNotifyStateChange = false;
            this.grdSetupUDC.EditClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.EditClickedHandler(this.grdSetupUDC_EditClick);
            this.grdSetupUDC.AddClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.AddClickedHandler(this.grdSetupUDC_AddClick);
            this.grdSetupUDC.DeleteClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.DeleteClickedHandler(this.grdSetupUDC_DeleteClick);
            // 
            // SetupUserDefinedCode
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(360, 319);
            this.Controls.Add(this.grdSetupUDC);
            this.Controls.Add(this.lcgUDCType);
            this.Name = "SetupUserDefinedCode";
            this.Tag = "SetupUserDefinedCode";
            this.Text = "Setup User Defined Code";
            this.Controls.SetChildIndex(this.lcgUDCType, 0);
            this.Controls.SetChildIndex(this.grdSetupUDC, 0);
            this.Controls.SetChildIndex(this.btnClose, 0);
            this.ResumeLayout(false);
        }
        #endregion

        public override bool PreLoadData()
        {
            try
            {
                PrePopulateUDCFilterCombo();
                // With "-1", the first PopulateGrid call goes to ListUDCType with type -1; what
                // that returns is decided by the server.
                UDCTypeID = "-1";
                // Styles are applied before data is bound; PopulateGrid renames every fetched
                // table to "UDC" so that this style's MappingName matches.
                ApplyGridStyles();
                PopulateGrid();
                // Index 1 is the "All" row inserted at position 1; index 0 is the blank row.
                lcgUDCType.ComboBoxSelectedIndex = 1;

                return true;
            }
            catch (UMS.ExceptionManager.FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, Common.CustomMessage.Get(ex, Enumerations.ErrorType.Error), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        private void grdSetupUDC_AddClick()
        {
            try
            {
                using (EditUserDefinedCode frmAddUDC = new EditUserDefinedCode())
                {
                    // Centres the dialog over this form.
                    frmAddUDC.StartPosition = FormStartPosition.CenterParent;
                    OpenAddDialog(frmAddUDC, grdSetupUDC);
                    // Reloads with the current filter, because UDCTypeID is left unchanged.
                    PopulateGrid();
                }
            }
            catch (UMS.ExceptionManager.FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, Common.CustomMessage.Get(ex, Enumerations.ErrorType.Error), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void grdSetupUDC_EditClick()
        {
            try
            {
                using (EditUserDefinedCode frmAddUDC = new EditUserDefinedCode())
                {
                    frmAddUDC.StartPosition = FormStartPosition.CenterParent;
                    OpenEditDialog(frmAddUDC, grdSetupUDC);
                    PopulateGrid();
                }
            }
            catch (UMS.ExceptionManager.FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, Common.CustomMessage.Get(ex, Enumerations.ErrorType.Error), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void grdSetupUDC_DeleteClick()
        {
            try
            {
                // The grid builds the delete XML from its selected row.
                string strUDCXml = grdSetupUDC.GetDeleteXML();

                RemoteObjects.Invoke<ICodeLibrary>(objCodeLibrary =>
                    objCodeLibrary.DeleteUDC(strUDCXml));
                PopulateGrid();
            }
            catch (UMS.ExceptionManager.FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                // Unlike the other handlers, this one words the message with ErrorType.Delete.
                MessageBox.Show(this, Common.CustomMessage.Get(ex, Enumerations.ErrorType.Delete), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void ApplyGridStyles()
        {
            DataGridTableStyle dgUDCTableStyle = new DataGridTableStyle();
            dgUDCTableStyle.RowHeadersVisible = false;
            dgUDCTableStyle.MappingName = "UDC";

            DataGridColumnStyle grdColumnStyleName = new DataGridStringColumn();
            grdColumnStyleName.MappingName = "UDCType";
            grdColumnStyleName.HeaderText = "";
            grdColumnStyleName.NullText = "";
            grdColumnStyleName.Width = 185;
            dgUDCTableStyle.GridColumnStyles.Add(grdColumnStyleName);

            DataGridColumnStyle grdColumnStyleCaption = new DataGridStringColumn();
            grdColumnStyleCaption.MappingName = "Caption";
            grdColumnStyleCaption.HeaderText = "";
            grdColumnStyleCaption.NullText = "";
            grdColumnStyleCaption.Width = 150;
            dgUDCTableStyle.GridColumnStyles.Add(grdColumnStyleCaption);

            // The style is added only once, but the data source is rebuilt from it on every call.
            if (grdSetupUDC.TableStyles.Count <= 0)
            {
                grdSetupUDC.TableStyles.Add(dgUDCTableStyle);
            }

            grdSetupUDC.BuildDataSourceFromGridStyle(dgUDCTableStyle);
        }

        private void PopulateGrid()
        {
            // PopulateGrid catches its own errors, so failures here never reach callers' catch
            // blocks. A null result leaves the grid's previous data bound.
            DataTable dtbUDC = null;
            int _CompanyID = Common.NORDABEXInit.CompanyID;

            try
            {
                // For example, "0" calls ListUDC(company), while "7" calls ListUDCType(7,
                // company). A non-numeric id makes Convert.ToInt32 throw, and the general catch
                // reports it.
                if (UDCTypeID == UDCTYPEIDAll)
                {
                    dtbUDC = RemoteObjects.Invoke<ICodeLibrary, DataTable>(objCodeLibrary =>
                        objCodeLibrary.ListUDC(_CompanyID));
                }
                else
                {
                    dtbUDC = RemoteObjects.Invoke<ICodeLibrary, DataTable>(objCodeLibrary =>
                        objCodeLibrary.ListUDCType(Convert.ToInt32(UDCTypeID), _CompanyID));
                }

                if (dtbUDC != null)
                {
                    // Renaming the table keeps it matched to the "UDC" table style, whichever
                    // query produced it.
                    dtbUDC.TableName = "UDC";
                    grdSetupUDC.DataSource = dtbUDC;
                }
            }
            catch (UMS.ExceptionManager.FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, Common.CustomMessage.Get(ex, Enumerations.ErrorType.Error), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void PrePopulateUDCFilterCombo()
        {
            // The inserts below set values by column position while the combo binds by name. So
            // the server table's column 0 must be UDCTypeID and column 1 must be UDCType.
            DataTable dtbUDCFilter = RemoteObjects.Invoke<ICodeLibraryUtils, DataTable>(objCodeLibraryUtils =>
                objCodeLibraryUtils.ListUDCFilter());

            // Insert blank entry...
            DataRow dr = dtbUDCFilter.NewRow();
            // The blank entry's -1 becomes UDCTypeID when the blank row is chosen.
            dr[0] = -1;
            dr[1] = "";
            dtbUDCFilter.Rows.InsertAt(dr, 0);

            // Insert All - Default...
            DataRow drDefault = dtbUDCFilter.NewRow();
            drDefault[0] = 0;
            drDefault[1] = "All";
            dtbUDCFilter.Rows.InsertAt(drDefault, 1);

            // Marks the two inserted rows as unchanged instead of Added.
            dtbUDCFilter.AcceptChanges();

            if (dtbUDCFilter.Rows.Count > 0)
            {
                // The combo receives a copy of the table, so later changes to dtbUDCFilter do not
                // reach it.
                lcgUDCType.ComboBoxDataSource = dtbUDCFilter.Copy();
                lcgUDCType.ComboBoxDisplayMember = "UDCType";
                lcgUDCType.ComboBoxValueMember = "UDCTypeID";
            }
        }

        private void lcgUDCType_ComboBoxSelectedIndexChanged()
        {
            try
            {
                // While the data source is being bound, SelectedValue can be a DataRowView instead
                // of the id; those events are skipped. A null SelectedValue makes GetType throw,
                // and the general catch reports it.
                if( lcgUDCType.ComboBoxSelectedValue.GetType().Equals( typeof( DataRowView ) ) == false )
                {
                    // Choosing "All" stores "0" and choosing the blank row stores "-1"; any other
                    // row stores its UDCTypeID.
                    UDCTypeID = lcgUDCType.ComboBoxSelectedValue.ToString();

				    PopulateGrid();
                }
            }
            catch (UMS.ExceptionManager.FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, Common.CustomMessage.Get(ex, Enumerations.ErrorType.Error), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        protected override void OnRefreshControl(object sender)
        {
            // Only refresh requests from the grid trigger a reload.
            if( sender == grdSetupUDC )
            {
                PopulateGrid();
            }
        }
    }
}
