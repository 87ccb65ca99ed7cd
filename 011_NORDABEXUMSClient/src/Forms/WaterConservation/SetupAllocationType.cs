/*
 * Lists the conservation allocation types for the current company in a read-only grid and lets the
 * user add, edit or delete them. PreLoadData first installs a single-column table style and then
 * loads the grid. PopulateGrid fetches a DataTable through a remote IWaterConservation call and
 * rebinds the grid to it. Add and edit open an EditAllocationType dialog through base-class
 * helpers, and delete sends the grid's delete XML to the service. Each of these paths reloads the
 * grid afterwards, and each method shows its own errors in message boxes instead of rethrowing
 * them.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Windows.Forms;

using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.DataGrid;
using NORDABEX.UMS.FWK.UI.DataGridColumnStyles;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Client.Common;
using ErrorType = NORDABEX.UMS.Client.Utils.Enumerations.ErrorType;

namespace NORDABEX.UMS.Client.Forms.WaterConservation
{
    public class SetupAllocationType : NordabexBaseSetupForm
    {
        /// <summary>
        /// The table style's MappingName and the DataTable's TableName must both be
        /// "ConservationAllocationType", or the grid ignores the column style.
        /// </summary>
        private NordabexDataGridTbg grdCAT;
        private IContainer components;

        #region Constructor
        public SetupAllocationType()
        {
            InitializeComponent();
        }

        #endregion

        #region Dispose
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
        #endregion

        #region InitializeComponent Method
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grdCAT = new NordabexDataGridTbg();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            ((System.Windows.Forms.Control)(this.btnClose)).Location = new System.Drawing.Point(319, 242);
            ((System.Windows.Forms.Control)(this.btnClose)).TabIndex = ((int)(30));
            // 
            // grdCAT
            // 
            this.grdCAT.AddBtnTag = "NordabexAddBtn";
            this.grdCAT.AddBtnText = "";
            this.grdCAT.AllowNavigation = true;
            this.grdCAT.DataMember = "";
            this.grdCAT.DataSource = null;
            this.grdCAT.DeleteBtnTag = "NordabexDeleteBtn";
            this.grdCAT.DeleteBtnText = "";
            this.grdCAT.DeleteDialogResult = System.Windows.Forms.DialogResult.None;
            this.grdCAT.DeleteTitleID = 121;
            this.grdCAT.DialogButtons = System.Windows.Forms.MessageBoxButtons.YesNo;
            this.grdCAT.DialogDefaultButton = System.Windows.Forms.MessageBoxDefaultButton.Button1;
            this.grdCAT.DialogIcon = System.Windows.Forms.MessageBoxIcon.Question;
            this.grdCAT.EditBtnTag = "NordabexEditBtn";
            this.grdCAT.EditBtnText = "";
            this.grdCAT.EnableAddBtn = true;
            this.grdCAT.EnableDeleteBtn = true;
            this.grdCAT.EnableEditBtn = true;
            this.grdCAT.EnableMultipleSelection = true;
            this.grdCAT.FlatMode = false;
            this.grdCAT.FormId = 0;
            this.grdCAT.GridSize = new System.Drawing.Size(385, 217);
            this.grdCAT.HeaderKey = null;
            this.grdCAT.HeaderTextID = 0;
            this.grdCAT.IsColumnResized = false;
            this.grdCAT.Location = new System.Drawing.Point(10, 10);
            this.grdCAT.MessageID = 132;
            this.grdCAT.Name = "grdCAT";
            this.grdCAT.Position = -1;
            this.grdCAT.PrimaryKey = "AllocationTypeID";
            this.grdCAT.ReadOnly = true;
            this.grdCAT.SelectionMode = NORDABEX.UMS.FWK.UI.GridSelectionMode.Cell;
            this.grdCAT.Size = new System.Drawing.Size(385, 255);
            this.grdCAT.TabIndex = 20;
            this.grdCAT.TableName = "ConservationAllocationType";
            this.grdCAT.Tag = "ConservationAllocationType";
            this.grdCAT.TriBtnLocation = new System.Drawing.Point(70, 232);
            this.grdCAT.TriButtonAlignment = NORDABEX.UMS.FWK.UI.ButtonAlignment.Right;
            this.grdCAT.WillNotifyStateChange = false;
            this.grdCAT.DeleteClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.DeleteClickedHandler( this.grdCAT_DeleteClick );
            this.grdCAT.EditClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.EditClickedHandler( this.grdCAT_EditClick );
            this.grdCAT.AddClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.AddClickedHandler( this.grdCAT_AddClick );
            this.grdCAT.DoubleClick += new System.EventHandler(grdCAT_DoubleClick);
            // 
            // SetupAllocationType
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size( 5, 13 );
            this.ClientSize = new System.Drawing.Size( 405, 273 );
            this.Controls.Add( this.grdCAT );
            this.Name = "SetupAllocationType";
            this.Tag = "SetupAllocationType";
            this.Text = "Setup Allocation Type";
            this.Controls.SetChildIndex( this.grdCAT, 0 );
            this.Controls.SetChildIndex( this.btnClose, 0 );
            this.ResumeLayout( false );

        }
        #endregion

        #region Form Events
        public override bool PreLoadData()
        {
            try
            {
                // Styles must be applied before loading, because PopulateGrid reads
                // TableStyles[0], which exists only once ApplyGridStyles has added it.
                ApplyGridStyles();
                PopulateGrid();
                return true;
            }
            catch( FacadeException fexp )
            {
                MessageBox.Show
                    ( this, fexp.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error );
                return false;
            }
            catch( Exception exp )
            {
                MessageBox.Show
                    ( this, CustomMessage.Get( exp ), Text, MessageBoxButtons.OK, MessageBoxIcon.Error );
                return false;
            }
        }
        #endregion

        #region Grid Events
        private void grdCAT_AddClick()
        {
            try
            {
                // The using block disposes the dialog once it closes. The grid is then reloaded
                // whether the user saved or cancelled, so it shows whatever the server now holds.
                using( EditAllocationType frmEditCAT = new EditAllocationType() )
                {
                    frmEditCAT.StartPosition = FormStartPosition.CenterParent;
                    OpenAddDialog( frmEditCAT, grdCAT );
                    PopulateGrid();
                }
            }
            catch( FacadeException fexp )
            {
                MessageBox.Show
                    ( this, fexp.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error );
            }
            catch( Exception exp )
            {
                MessageBox.Show
                    ( this, CustomMessage.Get( exp ), Text, MessageBoxButtons.OK, MessageBoxIcon.Error );
            }
        }

        private void grdCAT_EditClick()
        {
            try
            {
                // Edit uses the same dialog class as add; OpenEditDialog works with the grid's
                // current selection, keyed by AllocationTypeID.
                using( EditAllocationType frmEditCAT = new EditAllocationType() )
                {
                    frmEditCAT.StartPosition = FormStartPosition.CenterParent;
                    OpenEditDialog( frmEditCAT, grdCAT );
                    PopulateGrid();
                }
            }
            catch( FacadeException fexp )
            {
                MessageBox.Show
                    ( this, fexp.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error );
            }
            catch( Exception exp )
            {
                MessageBox.Show
                    ( this, CustomMessage.Get( exp ), Text, MessageBoxButtons.OK, MessageBoxIcon.Error );
            }
        }

        private void grdCAT_DeleteClick()
        {
            try
            {
                // The XML is read from the grid before the remote call and passed unchanged to
                // DeleteConservationAllocationType. The reload only happens if that call returns
                // without throwing.
                string strCATXml = grdCAT.GetDeleteXML();
                RemoteObjects.Invoke<IWaterConservation>( objWaterCoservation =>
                {
                    objWaterCoservation.DeleteConservationAllocationType( strCATXml );
                } );
                PopulateGrid();

            }
            catch( FacadeException fexp )
            {
                MessageBox.Show
                    ( this, fexp.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error );
            }
            catch( Exception exp )
            {
                // ErrorType.Delete lets CustomMessage word the error for a failed delete rather
                // than a general failure.
                MessageBox.Show
                    ( this, CustomMessage.Get( exp, ErrorType.Delete ), Text, MessageBoxButtons.OK, MessageBoxIcon.Error );
            }
        }

        #endregion

        #region Private Methods
        private void ApplyGridStyles()
        {
            try
            {
                // Row headers are hidden and the one column is 381 wide, so the style fits inside
                // the 385-wide grid.
                DataGridTableStyle ts = new DataGridTableStyle();

                ts.RowHeadersVisible = false;
                ts.MappingName = "ConservationAllocationType";

                DataGridColumnStyle dgcAllocationType = new DataGridStringColumn();
                dgcAllocationType.HeaderTextChanged += new EventHandler(colAllocationType_HeaderTextChanged);
                dgcAllocationType.MappingName = "AllocationType";
                dgcAllocationType.HeaderText = "";
                dgcAllocationType.NullText = "";
                dgcAllocationType.Width = 381;
                dgcAllocationType.ReadOnly = true;
                ts.GridColumnStyles.Add( dgcAllocationType );

                // A style is added only when none exists, so calling this again does not stack
                // duplicate styles; the first one added stays in use.
                if( grdCAT.TableStyles.Count <= 0 )
                {
                    grdCAT.TableStyles.Add( ts );
                }
            }
            catch( FacadeException fexp )
            {
                MessageBox.Show
                    ( this, fexp.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error );
            }
            catch( Exception exp )
            {
                MessageBox.Show
                    ( Owner, CustomMessage.Get( exp ), Text, MessageBoxButtons.OK, MessageBoxIcon.Error );
            }
        }

        /// <summary>
        /// Starts as an empty table and is replaced by the service's result on each successful
        /// PopulateGrid.
        /// </summary>
        private DataTable dtbCAT = new DataTable();

        private void PopulateGrid()
        {
            // The company is read once into a local, so the remote call uses the value current
            // when the reload began.
            int CompanyID = NORDABEXInit.CompanyID;
            try
            {
                dtbCAT=RemoteObjects.Invoke<IWaterConservation,DataTable>( objWaterCoservation =>
                {
                    return objWaterCoservation.ListConservationAllocationTypes(CompanyID);
                } );
                // A null result leaves the grid bound to its previous data instead of clearing it.
                if( dtbCAT != null )
                {
                    // The table is renamed to match the table style's MappingName, whatever name
                    // the service gave it.
                    dtbCAT.TableName = "ConservationAllocationType";
                    grdCAT.DataSource = dtbCAT;
                    // If no style has been added yet, this indexer throws, and the general catch
                    // below reports it.
                    grdCAT.TableStyles[0].ColumnHeadersVisible = true;
                }
            }
            catch( FacadeException fexp )
            {
                MessageBox.Show
                    ( this, fexp.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error );
            }
            catch( Exception exp )
            {
                MessageBox.Show
                    ( this, CustomMessage.Get( exp ), Text, MessageBoxButtons.OK, MessageBoxIcon.Error );
            }
        }
        #endregion

        #region Private EventHandlers
        protected override void OnRefreshControl(object sender)
        {
            // Only a refresh raised for this grid triggers a reload; other senders are ignored.
            if (sender == grdCAT) PopulateGrid();
        }
        #endregion

        private void colAllocationType_HeaderTextChanged(object sender, EventArgs e)
        {

        }

        private void grdCAT_DoubleClick( object sender, EventArgs e )
        {
            // Double-clicking a row behaves exactly like the Edit button, including the reload and
            // error handling.
            grdCAT_EditClick();
        }
    }

}
