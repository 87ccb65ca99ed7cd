/*
 * Lists banks from the code library service in a read-only grid with Add, Edit and Delete buttons.
 * PreLoadData builds the column style and then loads the data through PopulateGrid. Each handler
 * finishes its dialog or delete call and then reloads the grid from the service. The table style
 * maps by the name BankList, which PopulateGrid gives every table it receives, so the two names
 * must stay equal. PopulateGrid and ApplyGridStyles catch and show their own errors, so those
 * errors do not reach the methods that call them.
 */
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using System;
using System.Data;
using System.Windows.Forms;
using System.Security.Principal;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.FWK.UI.DataGrid;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.ExceptionManager;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NordabexBtnGrp = NORDABEX.UMS.FWK.UI.NordabexBtnGrp;

namespace NORDABEX.UMS.Client.Forms.CodeLibrary
{
    /// <summary>
    /// Summary description for SetupBank.
    /// </summary>
    public class SetupBank : NordabexBaseSetupForm
    {
        #region Declaration
        /// <summary>
        /// Starts as an empty table and is replaced by each PopulateGrid call.
        /// </summary>
        DataTable dtbBank = new DataTable();
        NordabexDataGridTbg grdSetupBankCode;
        /// <summary>
        /// Row count of the most recent load that returned a table.
        /// </summary>
        private int intBankCount;
        /// <summary>
        /// Designer container; it is released only when Dispose is called with disposing set to
        /// true.
        /// </summary>
        private System.ComponentModel.Container components;
        #endregion

        #region Constructors/Destructors
        public SetupBank()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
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
            this.grdSetupBankCode = new NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridTbg();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(269, 260);
            this.btnClose.Name = "btnClose";
            this.btnClose.TabIndex = 20;
            // 
            // grdSetupBankCode
            // 
            this.grdSetupBankCode.AddBtnTag = "NordabexAddBtn";
            this.grdSetupBankCode.AddBtnText = "Add...";
            this.grdSetupBankCode.DataMember = "";
            this.grdSetupBankCode.DataSource = null;
            this.grdSetupBankCode.DeleteBtnTag = "NordabexDeleteBtn";
            this.grdSetupBankCode.DeleteBtnText = "Delete";
            this.grdSetupBankCode.DeleteTitleID = 35;
            this.grdSetupBankCode.DialogButtons = System.Windows.Forms.MessageBoxButtons.YesNo;
            this.grdSetupBankCode.DialogDefaultButton = System.Windows.Forms.MessageBoxDefaultButton.Button1;
            this.grdSetupBankCode.DialogIcon = System.Windows.Forms.MessageBoxIcon.Question;
            this.grdSetupBankCode.EditBtnTag = "NordabexEditBtn";
            this.grdSetupBankCode.EditBtnText = "Edit...";
            this.grdSetupBankCode.EnableAddBtn = true;
            this.grdSetupBankCode.EnableDeleteBtn = true;
            this.grdSetupBankCode.EnableEditBtn = true;
            this.grdSetupBankCode.FlatMode = false;
            this.grdSetupBankCode.FormId = 0;
            this.grdSetupBankCode.GridSize = new System.Drawing.Size(335, 240);
            this.grdSetupBankCode.HeaderTextID = 0;
            this.grdSetupBankCode.Location = new System.Drawing.Point(10, 10);
            this.grdSetupBankCode.MessageID = 132;
            this.grdSetupBankCode.Name = "grdSetupBankCode";
            this.grdSetupBankCode.Position = -1;
            this.grdSetupBankCode.PrimaryKey = "BankID";
            this.grdSetupBankCode.ReadOnly = true;
            this.grdSetupBankCode.SelectionMode = NORDABEX.UMS.FWK.UI.GridSelectionMode.OnlyClickRow;
            this.grdSetupBankCode.Size = new System.Drawing.Size(334, 278);
            this.grdSetupBankCode.TabIndex = 10;
            this.grdSetupBankCode.TableName = "Bank";
            this.grdSetupBankCode.TriBtnLocation = new System.Drawing.Point(20, 250);
            this.grdSetupBankCode.WillNotifyStateChange = false;
            this.grdSetupBankCode.EditClick += new NordabexBtnGrp.EditClickedHandler(this.grdSetupBankCode_EditClick);
            this.grdSetupBankCode.AddClick += new NordabexBtnGrp.AddClickedHandler(this.grdSetupBankCode_AddClick);
            this.grdSetupBankCode.DeleteClick += new NordabexBtnGrp.DeleteClickedHandler(this.grdSetupBankCode_DeleteClick);
            // 
            // SetupBank
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(354, 293);
            this.Controls.Add(this.grdSetupBankCode);
            this.Name = "SetupBank";
            this.Text = "Setup Bank Code";
            this.Controls.SetChildIndex(this.grdSetupBankCode, 0);
            this.Controls.SetChildIndex(this.btnClose, 0);
            this.ResumeLayout(false);

        }
        #endregion
      
        #region Event Handlers
        // for the Add click
        private void grdSetupBankCode_AddClick()
        {
            // EditBank is shown modally over this form with FormMode set to Add, and the grid is
            // reloaded once ShowDialog returns, whatever the dialog result.
            try
            {
                
                using (EditBank frmEditBank = new EditBank())
                {
                    frmEditBank.StartPosition = FormStartPosition.CenterParent;
                    frmEditBank.FormMode = (int)Enumerations.FormMode.Add;
                    frmEditBank.ShowDialog(this);
                    PopulateGrid();
                }
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(Owner, CustomMessage.Get(ex, ErrorType.AllOtherExceptions), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        // for the Edit click
        private void grdSetupBankCode_EditClick()
        {
            try
            {
                using (EditBank frmEditBank = new EditBank())
                {
                    frmEditBank.StartPosition = FormStartPosition.CenterParent;
                    // EditRow returns a table whose first row holds the selected bank. Its BankID
                    // is cast directly to int, so a null or non-integer value throws here, and the
                    // general catch below shows that error.
                    frmEditBank.BankID = (int)grdSetupBankCode.EditRow().Rows[0]["BankID"];
                   
                    // The base helper then shows the dialog for the grid, and PopulateGrid
                    // afterwards picks up any change.
                    OpenEditDialog(frmEditBank, this.grdSetupBankCode);
                    PopulateGrid();
                }
            }
            catch (FacadeException ex)
            { 
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(Owner, CustomMessage.Get(ex, ErrorType.AllOtherExceptions), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        // for the Delete Click
        private void grdSetupBankCode_DeleteClick()
        {
            try
            {
                // The XML for the selected rows is taken from the grid before the remote call.
                string strBankXML = grdSetupBankCode.GetDeleteXML();
                
                RemoteObjects.Invoke<ICodeLibrary>(objCodeLibrary => objCodeLibrary.DeleteBank(strBankXML));
                PopulateGrid();
            }
            catch (FacadeException ex)
            { 
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                // Non-service failures are reported with the unable-to-delete message rather than
                // the general one used elsewhere.
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.itemUnableToDelete), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }
        
        /// <summary>
        /// This method overrides the base methods PreLoadData method
        /// so that it can populate the guidata grid.
        /// </summary>
        public override bool PreLoadData()
        {
            try
            {
                // The style is added before the first load, so the count check in PopulateGrid
                // finds one style and does not add a second.
                ApplyGridStyles();
                PopulateGrid();
                // PopulateGrid handles its own errors, so this returns true even when the load has
                // shown an error.
                return true;
            }
			catch (FacadeException ex)
            { 
				MessageBox.Show(Owner, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            catch (Exception ex)
            {
				MessageBox.Show(Owner, CustomMessage.Get(ex, ErrorType.AllOtherExceptions), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// This method calls the code library's ListBanks to return
        /// a DataTable (dtbBank) of all the Banks and populate the datagrid
        /// </summary>
        private void PopulateGrid()
        {
            try
            {
                // ListBanks takes no filter argument, unlike the company-scoped lists.
                dtbBank = RemoteObjects.Invoke<ICodeLibrary, DataTable>(objCodeLibrary => objCodeLibrary.ListBanks());
                // Renamed to BankList so the table style created in ApplyGridStyles maps to it.
                dtbBank.TableName = "BankList";		

                if (dtbBank != null)
                {
                    intBankCount = dtbBank.Rows.Count;
				
                    // Guards against adding the style twice, since PreLoadData adds it before the
                    // first load.
                    if (grdSetupBankCode.TableStyles.Count == 0)
                    {
                        ApplyGridStyles();
                    }
                    this.grdSetupBankCode.DataSource = dtbBank;
                }
            }
            catch (FacadeException ex)
            { 
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(Owner, CustomMessage.Get(ex, ErrorType.AllOtherExceptions), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Builds one table style with four columns for the BankList table and adds it to the grid.
        /// Each call adds another style, so PopulateGrid checks TableStyles.Count before calling
        /// it.
        /// </summary>
        public void ApplyGridStyles()
        {
            try
            {
                DataGridTableStyle dtsBank = new DataGridTableStyle();
                dtsBank.MappingName = "BankList";
                dtsBank.RowHeadersVisible = false;

                // BankID and BankCode are bound with width 0, so only RoutingNo and Bank are
                // visible. BankID is the grid's PrimaryKey and is read by the edit handler.
                DataGridColumnStyle colBankID = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridIntegerColumn();
                colBankID.MappingName = "BankID";
                colBankID.HeaderText = "";
                colBankID.NullText = "";
                colBankID.Width = 0;
                dtsBank.GridColumnStyles.Add(colBankID);

                DataGridColumnStyle colBankCode = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridStringColumn();
                colBankCode.MappingName = "BankCode";
                colBankCode.HeaderText = "";
                colBankCode.NullText = "";
                colBankCode.Width = 0;
                dtsBank.GridColumnStyles.Add(colBankCode);

                DataGridColumnStyle colRoutingNo = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridStringColumn();
                colRoutingNo.MappingName = "RoutingNo";
                colRoutingNo.HeaderText = "";
                colRoutingNo.NullText = "";
                colRoutingNo.Width = 170;
                dtsBank.GridColumnStyles.Add(colRoutingNo);

                DataGridColumnStyle colBank = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridStringColumn();
                colBank.MappingName = "Bank";
                colBank.HeaderText = "";
                colBank.NullText = "";
                colBank.Width = 160;
                // Only the Bank column is marked read-only here; the grid as a whole is read-only
                // through its designer setting.
                colBank.ReadOnly = true;
                dtsBank.GridColumnStyles.Add(colBank);

                this.grdSetupBankCode.TableStyles.Add(dtsBank);
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(Owner, CustomMessage.Get(ex, ErrorType.AllOtherExceptions), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Base implementation of OnRefreshControl that should be overridden by 
        /// inheritors to provide a mechanism for updating UI controls when another form
        /// broadcasts an event.
        /// </summary>
        /// <param name="sender"></param>
        protected override void OnRefreshControl(object sender)
        {
            // Reloads only when the broadcast names this grid; other senders are ignored.
            if (sender == this.grdSetupBankCode)
            {
                PopulateGrid();
            }
        }
	

		#endregion
    }
}
