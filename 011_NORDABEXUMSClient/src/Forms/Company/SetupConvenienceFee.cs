/*
 * Shows the current company's convenience fees in a read-only grid and lets the user add, edit or
 * delete them. FormLoad first applies a column layout keyed to the table name "ConvFee" and then
 * loads the rows. The grid's Add, Edit and Delete button events open an edit dialog or call the
 * remote delete, and each one ends by reloading the whole grid. Every path catches its own errors
 * and shows them in a message box instead of passing them on: a FacadeException shows its own
 * message, and any other exception shows a general message.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.DataGrid;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.ExceptionManager;
using NordabexBtnGrp = NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NordabexFormMode = NORDABEX.UMS.FWK.UI.NordabexForms.NordabexBaseForm.FormModes;

namespace NORDABEX.UMS.Client.Forms.Company
{
    /// <summary>
    /// btnClose, OpenAddDialog and OpenEditDialog are not declared here, so they come from
    /// NordabexBaseSetupForm.
    /// </summary>
    public class SetupConvenienceFee : NordabexBaseSetupForm
    {
        /// <summary>
        /// Read-only grid whose Add, Edit and Delete buttons are wired to the handlers below in
        /// InitializeComponent.
        /// </summary>
        private NordabexDataGridTbg grdConvFee;
        private System.ComponentModel.Container components = null;

        public SetupConvenienceFee()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Disposes the components container only on explicit disposal (disposing true), then lets
        /// the base form dispose its own resources.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if( components != null )
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region "Private Methods"

        /// <summary>
        /// The grid is added to Controls and then both controls are moved to child index 0 in turn,
        /// so btnClose ends up frontmost. The grid spans y 10 to 242 and the button sits at y 215,
        /// so the button is drawn over the grid where they overlap.
        /// </summary>
        private void InitializeComponent()
        {
            this.grdConvFee= new NordabexDataGridTbg();
            this.SuspendLayout();
            //
            // btnClose
            //
            this.btnClose.Location = new System.Drawing.Point(415, 215);
            this.btnClose.Name= "btnClose";
            this.btnClose.TabIndex = 150;
            this.grdConvFee.AddBtnTag = "NordabexAddBtn";
            this.grdConvFee.AddBtnText = "Add...";
            this.grdConvFee.DataMember = "";
            this.grdConvFee.DataSource = null;
            this.grdConvFee.DeleteBtnTag = "NordabexDeleteBtn";
            this.grdConvFee.DeleteBtnText = "Delete";
            this.grdConvFee.DeleteTitleID = 0;
            this.grdConvFee.DialogButtons = System.Windows.Forms.MessageBoxButtons.YesNo;
            this.grdConvFee.DialogDefaultButton = System.Windows.Forms.MessageBoxDefaultButton.Button1;
            this.grdConvFee.DialogIcon = System.Windows.Forms.MessageBoxIcon.Question;
            this.grdConvFee.EditBtnTag = "NordabexEditBtn";
            this.grdConvFee.EditBtnText = "Edit...";
            this.grdConvFee.EnableAddBtn = true;
            this.grdConvFee.EnableDeleteBtn = true;
            this.grdConvFee.EnableEditBtn = true;
            this.grdConvFee.EnableMultipleSelection = true;
            this.grdConvFee.FlatMode = false;
            this.grdConvFee.FormId = 0;
            this.grdConvFee.GridSize = new System.Drawing.Size(480, 200);
            this.grdConvFee.HeaderKey = null;
            this.grdConvFee.HeaderTextID = 0;
            this.grdConvFee.IsColumnResized = false;
            this.grdConvFee.Location = new System.Drawing.Point(10, 10);
            this.grdConvFee.MessageID = 132;
            this.grdConvFee.Name = "grdConvFee";
            this.grdConvFee.Position = -1;
            this.grdConvFee.PrimaryKey = null;
            this.grdConvFee.ReadOnly = true;
            this.grdConvFee.SelectionMode = NORDABEX.UMS.FWK.UI.GridSelectionMode.None;
            this.grdConvFee.Size = new System.Drawing.Size(481, 232);
            this.grdConvFee.DeleteTitleID = 95;
            this.grdConvFee.TabIndex = 151;
            this.grdConvFee.TableName = null;
            this.grdConvFee.TriBtnLocation = new System.Drawing.Point(165, 205);
            this.grdConvFee.TriButtonAlignment = NORDABEX.UMS.FWK.UI.ButtonAlignment.Center;
            this.grdConvFee.WillNotifyStateChange = false;
            //
            // Event Handlers
            //
            this.grdConvFee.AddClick += new NordabexBtnGrp.AddClickedHandler( this.grdConvFee_AddClick );
            this.grdConvFee.EditClick += new NordabexBtnGrp.EditClickedHandler( this.grdConvFee_EditClick );
            this.grdConvFee.DeleteClick += new NordabexBtnGrp.DeleteClickedHandler( this.grdConvFee_DeleteClick );
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(504, 255);
            this.Controls.Add(this.grdConvFee);
            this.Name = "SetupConvenienceFee";
            this.Text = "Setup Convenience Fee";
            this.Controls.SetChildIndex(this.grdConvFee, 0);
            this.Controls.SetChildIndex(this.btnClose, 0);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// The style's MappingName must equal the TableName that PopulateGrid gives the DataTable,
        /// or the grid will not use these columns.
        /// </summary>
        private void ApplyGridStyles()
        {
            try
            {
                var griTableStyle = new System.Windows.Forms.DataGridTableStyle();

                griTableStyle.MappingName = "ConvFee";
                griTableStyle.RowHeadersVisible = false;

                //Note: Payment Method Id is omitted from display intentionally
                var intColumn = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridIntegerColumn();
                intColumn.MappingName = "ConvFeeID";
                intColumn.HeaderText = "ConvFeeID";
                intColumn.NullText = "";
                // Width 0 hides the ID column but keeps it in each row, so the Edit handler can
                // still read ConvFeeID.
                intColumn.Width = 0;
                griTableStyle.GridColumnStyles.Add(intColumn);

                var strColumn = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridStringColumn();
                strColumn.MappingName = "Code";
                strColumn.HeaderText = "Code";
                strColumn.NullText = "";
                strColumn.Width = 115;
                griTableStyle.GridColumnStyles.Add(strColumn);

                var strDescColumn = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridStringColumn();
                strDescColumn.MappingName = "Description";
                strDescColumn.HeaderText = "Description";
                strDescColumn.NullText = "";
                strDescColumn.Width = 175;
                griTableStyle.GridColumnStyles.Add(strDescColumn);

                var strPayMethNameColumn = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridStringColumn();
                strPayMethNameColumn.MappingName = "PayMethod";
                strPayMethNameColumn.HeaderText = "Payment Method";
                strPayMethNameColumn.NullText = "";
                strPayMethNameColumn.Width = 125;
                griTableStyle.GridColumnStyles.Add(strPayMethNameColumn);

                var boolColumn = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridCheckBoxColumn();
                boolColumn.MappingName = "IsActive";
                boolColumn.HeaderText = "IsActive";
                boolColumn.NullText = "";
                boolColumn.Width = 60;
                griTableStyle.GridColumnStyles.Add(boolColumn);

                // The style is added only when the grid has none, so a second call does not add a
                // duplicate style.
                if ( this.grdConvFee.TableStyles.Count <= 0)
                {
                    this.grdConvFee.TableStyles.Add(griTableStyle );
                }
            }
            catch(FacadeException fex)
            {
              MessageBox.Show( this , fex.Message , this.Text , MessageBoxButtons.OK , MessageBoxIcon.Error );
            }
            catch( Exception ex )
            {
              MessageBox.Show( this , CustomMessage.Get( ex , ErrorType.General ) , this.Text , MessageBoxButtons.OK , MessageBoxIcon.Error );
            }

        }

        /// <summary>
        /// Fetches the company's fee rows remotely and binds them to the grid. Add, Edit and Delete
        /// all call this afterwards so the grid matches the server.
        /// </summary>
        private void PopulateGrid()
        {
            try
            {
                // Only fees for the company in NORDABEXInit.CompanyID are loaded; each call
                // replaces the grid's whole data source.
                DataTable dtConvFee = RemoteObjects.Invoke<ICompanyUtils, DataTable>(compUtils => compUtils.FetchConvenienceFeeDtls(NORDABEXInit.CompanyID));

                // This name must match the "ConvFee" MappingName set in ApplyGridStyles so the
                // custom columns apply.
                dtConvFee.TableName = "ConvFee";

                this.grdConvFee.DataSource = dtConvFee;

                // The Add button is turned back on after every successful reload.
                this.grdConvFee.AddBtnEnable = true;
                this.grdConvFee.EnableAddBtn = true;
            }
            catch (FacadeException fex)
            {
                MessageBox.Show(this, fex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.General), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Styles are applied before the data is bound, so the first bind already uses the custom
        /// columns. Both helpers catch their own errors, so a failure in one does not stop the
        /// other.
        /// </summary>
        public override void FormLoad()
        {
            try
            {
                ApplyGridStyles();
                PopulateGrid();
            }
            catch (FacadeException fex)
            {
                MessageBox.Show(this, fex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.General), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        #region Event Handlers

        private void grdConvFee_AddClick()
        {
            try
            {
                // The using block disposes the dialog once it has closed.
                using (EditconvenienceFee dialog = new EditconvenienceFee())
                {
                    dialog.FormMode = NordabexFormMode.Add;

                    this.OpenAddDialog(dialog, this.grdConvFee);

                    // The grid is reloaded after the dialog closes, whether or not anything was
                    // saved.
                    PopulateGrid();
                }
            }
            catch (FacadeException fex)
            {
                MessageBox.Show(this, fex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.General), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void grdConvFee_EditClick()
        {
            try
            {
                using (EditconvenienceFee dialog = new EditconvenienceFee())
                {
                    dialog.FormMode = NordabexFormMode.Edit;
                    // Takes the ID from the first row returned by EditRow. The cast needs an int
                    // value there; a DBNull would throw and land in the general catch.
                    dialog.ConvFeeID = (int)this.grdConvFee.EditRow().Rows[0]["ConvFeeID"];

                    this.OpenEditDialog(dialog, this.grdConvFee);

                    PopulateGrid();
                }
            }
            catch (FacadeException fex)
            {
                MessageBox.Show(this, fex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.General), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void grdConvFee_DeleteClick()
        {
            try
            {
                // Sends the grid's delete XML to the remote company service. An exception here
                // skips the reload below.
                RemoteObjects.Invoke<ICompany>(company =>
                                                        company.DeleteConvenienceFee(this.grdConvFee.GetDeleteXML())
                );
               
                // Reloads the grid so the deleted fees disappear from view.
                PopulateGrid();
            }
            catch (FacadeException fex)
            {
                MessageBox.Show(this, fex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.General), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion
    }
}
