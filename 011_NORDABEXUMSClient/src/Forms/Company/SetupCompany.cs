/*
 * Shows the companies returned by the remote ICompany service in a grid and wires the grid's Add,
 * Edit and Delete buttons to the EditCompany dialog or to service calls. PopulateGrid is the one
 * loading path: it fetches ListCompanies, keeps the table in dtbCompany and its row count in
 * intCompanyCount, builds the column style on the first load, and binds the grid. Add and edit
 * reload the grid after their dialog closes. Delete first refuses the current company or the last
 * remaining one, then sends the grid's delete XML and asks ActiveCompanyViewModel to refresh its
 * company list. FormLoad and OnRefreshControl both start PopulateGrid.
 */
using System;
using System.Data;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Common.ViewModels.Information;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.Label;
using NORDABEX.UMS.FWK.UI.DataGrid;
using NORDABEX.UMS.FWK.UI.DataGridColumnStyles;

namespace NORDABEX.UMS.Client.Forms.Company
{
       /// <SUMMARY>
       /// Lists the available companies and lets the user add, edit and delete them.
       /// </SUMMARY>
       public class SetupCompany : NordabexBaseSetupForm
       {
              #region Private Fields
              private NordabexLabel		lblAvailableCompanies;
              private NordabexDataGridTbg grdCompanyDetail;
              /// <summary>
              /// Required designer variable.
              /// </summary>
              private System.ComponentModel.Container components = null;
              /// <summary>
              /// Row count from the latest company list fetch; the delete path reads it to refuse
              /// removing the last company.
              /// </summary>
              private int intCompanyCount = 0;
              /// <summary>
              /// Latest table from ListCompanies; ApplyGridStyles reads its TableName, so it must
              /// be set before styles are built.
              /// </summary>
              private DataTable dtbCompany;
              #endregion

              #region Constructor

              public SetupCompany()
              {
                     //
                     // Required for Windows Form Designer support
                     //
                     InitializeComponent();

              }
              #endregion

              #region Dispose
              /// <summary>
              /// Clean up any resources being used.
              /// </summary>
              protected override void Dispose( bool disposing )
              {
                     if (disposing)
                     {
                            if(components != null)
                            {
                                   components.Dispose();
                            }
                     }
                     base.Dispose( disposing );
              }
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.lblAvailableCompanies = new NordabexLabel(components);
			this.grdCompanyDetail = new NordabexDataGridTbg();
			this.SuspendLayout();
			// 
			// btnClose
			// 
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.Location = new System.Drawing.Point(267, 184);
			this.btnClose.Name = "btnClose";
			this.btnClose.TabIndex = 1;
			// 
			// lblAvailableCompanies
			// 
			this.lblAvailableCompanies.AutoSize = true;
			this.lblAvailableCompanies.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblAvailableCompanies.Location = new System.Drawing.Point(10, 10);
			this.lblAvailableCompanies.Name = "lblAvailableCompanies";
			this.lblAvailableCompanies.Size = new System.Drawing.Size(106, 16);
			this.lblAvailableCompanies.TabIndex = 1;
			this.lblAvailableCompanies.Tag = "lblAvailableCompanies";
			this.lblAvailableCompanies.Text = "Available companies:";
			// 
			// grdCompanyDetail
			// 
			this.grdCompanyDetail.AddBtnTag = "NordabexAddBtn";
			this.grdCompanyDetail.AddBtnText = "&Add...";
			this.grdCompanyDetail.DataMember = "";
			this.grdCompanyDetail.DataSource = null;
			this.grdCompanyDetail.DeleteBtnTag = "NordabexDeleteBtn";
			this.grdCompanyDetail.DeleteBtnText = "&Delete";
			this.grdCompanyDetail.EditBtnTag = "NordabexEditBtn";
			this.grdCompanyDetail.EditBtnText = "&Edit...";
			this.grdCompanyDetail.FlatMode = false;
			this.grdCompanyDetail.FormId = 0;
			this.grdCompanyDetail.GridSize = new System.Drawing.Size(336, 148);
			this.grdCompanyDetail.Location = new System.Drawing.Point(10, 26);
			this.grdCompanyDetail.Name = "grdCompanyDetail";
			this.grdCompanyDetail.Position = -1;
			this.grdCompanyDetail.PrimaryKey = null;
			this.grdCompanyDetail.SelectionMode = NORDABEX.UMS.FWK.UI.GridSelectionMode.FullSelect;
			this.grdCompanyDetail.Size = new System.Drawing.Size(336, 180);
			this.grdCompanyDetail.TabIndex = 0;
			this.grdCompanyDetail.TriBtnLocation = new System.Drawing.Point(15, 158);
			this.grdCompanyDetail.AddClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.AddClickedHandler(this.grdCompanyDetail_AddClick);
			this.grdCompanyDetail.DeleteClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.DeleteClickedHandler(this.grdCompanyDetail_DeleteClick);
			this.grdCompanyDetail.EditClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.EditClickedHandler(this.grdCompanyDetail_EditClick);
			this.grdCompanyDetail.TableName = "Company";
			this.grdCompanyDetail.PrimaryKey = "CompanyID";
			this.grdCompanyDetail.DeleteTitleID = 1;
			// 
			// SetupCompany
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(356, 218);
			this.Controls.Add(this.grdCompanyDetail);
			this.Controls.Add(this.lblAvailableCompanies);
			this.Cursor = System.Windows.Forms.Cursors.Default;
			this.Name = "SetupCompany";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Setup Company";
			this.Controls.SetChildIndex(this.lblAvailableCompanies, 0);
			this.Controls.SetChildIndex(this.grdCompanyDetail, 0);
			this.Controls.SetChildIndex(this.btnClose, 0);
			this.ResumeLayout(false);
		}
              #endregion

              #region Private Methods
              #region grdCompanyDetail_AddClick
              /// <summary>
              /// Add a Company for User.
              /// </summary>
              private void grdCompanyDetail_AddClick()
              {
                     try
                     {
                            // OpenAddDialog is a base-class helper given both the dialog and the
                            // grid; the grid is reloaded afterwards whatever the dialog returned,
                            // and the using block disposes the dialog.
                            using(EditCompany dgForm = new EditCompany())
                            {
                                   dgForm.StartPosition = FormStartPosition.CenterParent;
                                   OpenAddDialog(dgForm, grdCompanyDetail);
                                   PopulateGrid();
                            }
                     }
                     catch(ExceptionManager.FacadeException fe)
                     {
                            // Facade errors carry a ready message; any other exception is
                            // formatted by CustomMessage as a General error.
                            MessageBox.Show(this,fe.Message,Text,MessageBoxButtons.OK,MessageBoxIcon.Error);
                     }
                     catch(Exception e)
                     {
                            MessageBox.Show(this,CustomMessage.Get(e, Utils.Enumerations.ErrorType.General),Text,MessageBoxButtons.OK,MessageBoxIcon.Error);
                     }
              }
              #endregion
              #region grdCompanyDetail_EditClick
              /// <summary>
              /// Edit Company
              /// </summary>
              private void grdCompanyDetail_EditClick()
              {
                     // This handler has no try/catch of its own, so an exception from
                     // OpenEditDialog goes to the caller; PopulateGrid still catches its own
                     // errors.
                     using(EditCompany dgForm = new EditCompany())
                     {
                            dgForm.StartPosition = FormStartPosition.CenterParent;
                            OpenEditDialog(dgForm, grdCompanyDetail);
                            PopulateGrid();
                     }
              }
              #endregion
              #region grdCompanyDetail_DeleteClick
              private void grdCompanyDetail_DeleteClick()
              {
                     try
                     {
                            DataTable dtbTemp = null;
                            

                            // A null or empty selection does nothing at all, not even the company
                            // list refresh at the end.
                            dtbTemp = grdCompanyDetail.GetSelectedRows();
                            if ( dtbTemp != null && dtbTemp.Rows.Count > 0 )
                            {
                                   // Every selected row is checked. Both IDs are compared
                                   // as strings, so the check holds whatever type the CompanyID
                                   // column has.
                                   foreach ( DataRow drwSelected in dtbTemp.Rows )
                                   {
                                   if ( drwSelected["CompanyID"].ToString().Equals(NORDABEXInit.CompanyID.ToString()) )
                                   {
                                          // Returning here cancels the whole delete, including any
                                          // other selected rows that did not match the current
                                          // company.
                                          MessageBox.Show(
                                            this, 
                                            Globalization.GetMessage(
                                                Utils.Enumerations.ClientExceptionName.cexcpDeleteCurrentCompanyIsNotAllowed), 
                                            Text, 
                                            MessageBoxButtons.OK, 
                                            MessageBoxIcon.Asterisk, 
                                            MessageBoxDefaultButton.Button1
                                          );
                                          return;
                                   }
                                   }

                                   // The count is taken from a fresh server list rather than from
                                   // the rows bound to the grid.
                                   DataTable dtb = RemoteObjects.Invoke<Interfaces.ICompany, DataTable>(company => company.ListCompanies());
                                   // If the fresh list is empty, intCompanyCount keeps the value
                                   // set by the last PopulateGrid.
                                   if ( dtb.Rows.Count > 0 )
                                   {
                                          intCompanyCount = dtb.Rows.Count;
                                   }

                                   // With exactly one company on the server the delete is refused;
                                   // for a list holding only "Alpha", row 0's Company value
                                   // "Alpha" is inserted into the message.
                                   if (intCompanyCount.Equals(1))	
                                   {
                                          string strMessage = FWK.UI.ResourceHolder.GetMessage(Utils.Enumerations.ClientExceptionName.vldtn00122_CannotDelete_OnlyOneCompany.ToString());
                                          strMessage = CustomMessage.Get(strMessage, new string[] { dtb.Rows[0]["Company"].ToString() });
                                          MessageBox.Show(
                                             this, 
                                             strMessage, 
                                             Text, 
                                             MessageBoxButtons.OK, 
                                             MessageBoxIcon.Asterisk, 
                                             MessageBoxDefaultButton.Button1
                                       );
                                   }
                                   else
                                   {
                                          // The grid's Delete step runs first and GetDeleteXML is
                                          // read after it; that XML string is passed unchanged to
                                          // DeleteCompany.
                                          grdCompanyDetail.Delete();
                                          string strXML = grdCompanyDetail.GetDeleteXML();

                                          RemoteObjects.Invoke<Interfaces.ICompany>(company => company.DeleteCompany(strXML));

                                          // Reloads the grid from the server so deleted rows
                                          // disappear and intCompanyCount is updated.
                                          PopulateGrid();				
                                   }
                                   // Runs after both a completed delete and the single-company
                                   // refusal, but not after the current-company return.
                                   ReloadCompanies();
                            }
                     }
                     catch(ExceptionManager.FacadeException fe)
                     {
                            MessageBox.Show(this,fe.Message,Text,MessageBoxButtons.OK,MessageBoxIcon.Error);
                     }
                     catch(Exception e)
                     {
                            // Non-facade errors in the delete path are formatted as DataLayer
                            // errors, unlike the General type used when adding.
                            MessageBox.Show(this,CustomMessage.Get(e, Utils.Enumerations.ErrorType.DataLayer),Text,MessageBoxButtons.OK,MessageBoxIcon.Error);
                     }
              }
              #endregion
              #region ReloadCompanies
              /// <summary>
              /// Calls Companies List VM to refresh, which causes event to fire to tell other screens.
              /// </summary>
              private void ReloadCompanies()
              {
                     // The only caller in this form is the delete handler.
                     ActiveCompanyViewModel.Instance.RefreshCompanies();
              }
              #endregion

              #region PopulateGrid()
              private void PopulateGrid()
              {
                     try
                     {
                            // Each call fetches the full list again; a null result leaves the grid
                            // binding, dtbCompany's previous use and intCompanyCount as they were.
                            dtbCompany = RemoteObjects.Invoke<Interfaces.ICompany, DataTable>(
                                company => company.ListCompanies());

                            if ( dtbCompany != null )
                            {
                                   intCompanyCount = dtbCompany.Rows.Count;
                                   // The name must match the style's MappingName, because a
                                   // DataGrid applies a table style only to a table with that
                                   // name.
                                   dtbCompany.TableName = "Company";

                                   // Styles are built only on the first successful load; later
                                   // reloads keep the existing style.
                                   if ( grdCompanyDetail.TableStyles.Count == 0 )
                                   {
                                          ApplyGridStyles();
                                   }

                                   grdCompanyDetail.DataSource = dtbCompany;
                            }
                     }
                     catch(ExceptionManager.FacadeException fe)
                     {
                            // Errors here use the owner form as the message box parent, while the
                            // click handlers use this form.
                            MessageBox.Show(this.Owner,fe.Message,Text,MessageBoxButtons.OK,MessageBoxIcon.Error);
                     }
                     catch(Exception e)
                     {
                            MessageBox.Show(this.Owner,CustomMessage.Get(e, Utils.Enumerations.ErrorType.General),Text,MessageBoxButtons.OK,MessageBoxIcon.Error);
                     }
              }
              #endregion
              #region ApplyGridStyles()
              /// <summary>
              /// Sets the grid styles
              /// </summary>
              private void ApplyGridStyles()
              {
                     // Called only from PopulateGrid after dtbCompany has been checked for null
                     // and renamed to "Company".
                     DataGridTableStyle dgtsCompanyDetail = new DataGridTableStyle();
                     dgtsCompanyDetail.MappingName = dtbCompany.TableName;
                     dgtsCompanyDetail.RowHeadersVisible = false;

                     DataGridColumnStyle dgStyleEID			= new DataGridIntegerColumn();
                     DataGridColumnStyle dgStyleDateAltered = new DataGridDateTimeColumn();
                     DataGridColumnStyle dgStyleCompanyName	= new DataGridStringColumn();

                     dgStyleEID.MappingName				= "CompanyID";
                     // CompanyID and DateAltered stay in the style with zero width, so they are
                     // bound but hidden; only Company shows, at 330 pixels in the 336-pixel grid.
                     dgStyleEID.Width					= 0;
                     dgStyleDateAltered.MappingName		= "DateAltered";
                     dgStyleDateAltered.Width			= 0;
                     dgStyleCompanyName.MappingName		= "Company";
                     // An empty header leaves the visible column unlabeled; the label above the
                     // grid names the list.
                     dgStyleCompanyName.HeaderText		= "";
                     dgStyleCompanyName.Width			= 330;

                     dgtsCompanyDetail.GridColumnStyles.Add(dgStyleEID);
                     dgtsCompanyDetail.GridColumnStyles.Add(dgStyleDateAltered);
                     dgtsCompanyDetail.GridColumnStyles.Add(dgStyleCompanyName);

                     // Clearing first keeps exactly one table style on the grid.
                     grdCompanyDetail.TableStyles.Clear();
                     grdCompanyDetail.TableStyles.Add(dgtsCompanyDetail);
              }
              #endregion
              #endregion

              #region Public Methods
              public override bool PreLoadData()
              {
                     // Nothing is loaded before the form opens; the company list is fetched later
                     // in FormLoad.
                     return true;
              }

              /// <summary>
              /// FormLoad step for asynchronous loading of the form
              /// </summary>
              public override void FormLoad()
              {
                     // Redraws the grid before the list is fetched and bound.
                     grdCompanyDetail.Refresh();
                     PopulateGrid();
              }
        #endregion

        #region Protected Methods
        protected override void OnRefreshControl(object sender)
        {
            // Only refresh requests raised by the company grid reload the list; other senders are
            // ignored.
            if (sender == grdCompanyDetail)
            {
                PopulateGrid();
            }
        }
        #endregion
    }
}
