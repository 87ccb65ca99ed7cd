/*
 * Popup that lists a customer's unposted payments and lets the user pick one to edit or delete
 * one. Callers set CustomerID before showing it. After it closes, they read GridMode, PayTranID
 * and PaymentsDeletedCount; choosing Edit stores the row's PayTranID, sets GridMode to Edit and
 * closes the form. FormLoad resets the deletion count, builds the table style, then binds
 * dtbUnPostedPayment and switches GridMode to New when that table is empty. Deleting requires
 * Void_Payments permission at Delete level or higher. That permission is checked when the Delete
 * button's enabled state is set and again on each click, and the grid's delete XML is then sent to
 * the remote process service.
 */
using System;
using System.Data;
using System.Linq;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml.Linq;

using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.FWK.UI.TableStyle;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Properties;
using PermissionState = NORDABEX.UMS.FWK.UI.AccessPermission;
using NORDABEX.UMS.FWK.UI.DataGridColumnStyles;

namespace NORDABEX.UMS.Client.Forms.Payments
{
	/// <summary>
	/// Summary description for UnpostedPayment search pop up.
	/// </summary>
	public class UnpostedPayments: NORDABEX.UMS.FWK.UI.NordabexForms.NordabexBaseSetupForm
	{
		#region Class level
		private NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridTbg grdUnPosted;
		private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpUnpostedPayments;
		private int intCustomerID;
		private int intLocationID;
		/// <summary>
		/// Set to Normal in the constructor; populateGrid and OnRefreshControl may set New, and the
		/// Edit handler sets Edit.
		/// </summary>
		private NORDABEX.UMS.Client.Utils.Enumerations.FormMode enmGridMode;
		/// <summary>
		/// Set by the Edit handler from the chosen row, or directly through the PayTranID property.
		/// </summary>
		private int intPayTranID;
		private DataTable dtbUnPostedPayment = new DataTable();
        [DefaultValue(true)]
        public bool EditBtnVisible { get => grdUnPosted.EditBtnVisible; set => grdUnPosted.EditBtnVisible = value; }

        /// <summary>
        /// Counts delete requests whose remote call returned without throwing since FormLoad last
        /// reset it to zero.
        /// </summary>
        public int PaymentsDeletedCount { get; private set; }

        #endregion
        #region Properties
        /// <summary>
        ///  Gets or Sets the Customer ID
        /// </summary>
        public int CustomerID{get{return intCustomerID;}set{intCustomerID=value;}}
		/// <summary>
		///  Gets or Sets the LocationId
		/// </summary>
		public int LocationID{get{return intLocationID;}set{intLocationID=value;}}
		/// <summary>
		///  Gets the form mode of the grid default form mode will be normal
		/// </summary>
		public NORDABEX.UMS.Client.Utils.Enumerations.FormMode GridMode{get{return enmGridMode;}} 
		/// <summary>
		///  Gets or sets the PayTranID of the selected transaction in the grid
		/// </summary>
		public int PayTranID{get{return intPayTranID;}set{intPayTranID=value;}} 
		#endregion 
		#region Class Dispose
		private System.ComponentModel.IContainer components;

		public UnpostedPayments()
		{			
			InitializeComponent();
			// Normal remains the reported mode unless loading, refreshing or editing changes it.
			enmGridMode = NORDABEX.UMS.Client.Utils.Enumerations.FormMode.Normal;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if ( components != null ) 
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
            this.grpUnpostedPayments = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.grdUnPosted = new NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridTbg();
            this.grpUnpostedPayments.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(584, 265);
            this.btnClose.Name = "btnClose";
            this.btnClose.TabIndex = 20;
            // 
            // grpUnpostedPayments
            // 
            this.grpUnpostedPayments.Controls.Add(this.grdUnPosted);
            this.grpUnpostedPayments.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpUnpostedPayments.Location = new System.Drawing.Point(10, 10);
            this.grpUnpostedPayments.Name = "grpUnpostedPayments";
            this.grpUnpostedPayments.Size = new System.Drawing.Size(649, 240);
            this.grpUnpostedPayments.TabIndex = 1;
            this.grpUnpostedPayments.TabStop = false;
            // 
            // grdUnPosted
            // 
            this.grdUnPosted.AddBtnTag = "NordabexAddBtn";
            this.grdUnPosted.AddBtnText = "Add...";
            this.grdUnPosted.AddBtnVisible = false;
            this.grdUnPosted.DataMember = "";
            this.grdUnPosted.DataSource = null;
            this.grdUnPosted.DeleteBtnTag = "NordabexDeleteBtn";
            this.grdUnPosted.DeleteBtnText = "Delete";
            this.grdUnPosted.DeleteBtnEnable = (int)AccessManager.GetPermission(UMSActivity.Void_Payments, AccessManager.UserIDNo) >= (int)PermissionState.Delete;
            this.grdUnPosted.EditBtnTag = "NordabexEditBtn";
            this.grdUnPosted.EditBtnText = "Edit...";
            this.grdUnPosted.FlatMode = false;
            this.grdUnPosted.FormId = 0;
            this.grdUnPosted.GridSize = new System.Drawing.Size(629, 180);
            this.grdUnPosted.Location = new System.Drawing.Point(10, 20);
            this.grdUnPosted.Name = "grdUnPosted";
            this.grdUnPosted.Position = -1;
            this.grdUnPosted.PrimaryKey = "PayTranID";
            this.grdUnPosted.SelectionMode = NORDABEX.UMS.FWK.UI.GridSelectionMode.None;
            this.grdUnPosted.Size = new System.Drawing.Size(629, 210);
            this.grdUnPosted.TableName = "PayTran";
            this.grdUnPosted.TabIndex = 0;
            this.grdUnPosted.TriBtnLocation = new System.Drawing.Point(394, 185);
            this.grdUnPosted.DeleteClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.DeleteClickedHandler(this.grdUnPosted_DeleteClick);
            this.grdUnPosted.EditClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.EditClickedHandler(this.grdUnPosted_EditClick);
            this.grdUnPosted.DeleteTitleID = 82;
            // 
            // UnpostedPayments
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(669, 295);
            this.Controls.Add(this.grpUnpostedPayments);
            this.Cursor = System.Windows.Forms.Cursors.Default;
            this.Name = "UnpostedPayments";
            this.Text = "Un-posted Payments";
            this.Controls.SetChildIndex(this.grpUnpostedPayments, 0);
            this.Controls.SetChildIndex(this.btnClose, 0);
            this.grpUnpostedPayments.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion
		#region Overriden methods
		/// <summary>
		/// loads the Data from the form Variables. 
		/// </summary>
		public override bool PreLoadData()
		{
			// Always reports success; no data is loaded before FormLoad.
			return true;
		}
		/// <summary>
		/// LoadData
		/// </summary>
		public override void FormLoad()
		{
			base.FormLoad();
			// Reset on every load so the count covers only deletions made during this showing of
			// the form.
			PaymentsDeletedCount = 0;
			// The style has to exist before populateGrid binds the table.
			ApplyGridUnpostedPayments();
			populateGrid();
		}

		#endregion
		#region private methods
		/// <summary>
		/// Populating the Grid
		/// </summary>
		private void populateGrid()
		{
			try
			{
				// With a CustomerID of zero or less the grid stays unbound and GridMode is left
				// unchanged.
				if(CustomerID>0)
				{
					grdUnPosted.DataSource= dtbUnPostedPayment;
					// Stops rows being added or removed through the bound view; deletions go
					// through the Delete button instead.
					dtbUnPostedPayment.DefaultView.AllowNew =false;
					dtbUnPostedPayment.DefaultView.AllowDelete = false;
					// An empty table leaves nothing to edit, so GridMode becomes New; a customer
					// with no unposted payments reports New after load.
					if(dtbUnPostedPayment == null || dtbUnPostedPayment.Rows.Count==0)
					{
						//--Set the form mode to NEW
						enmGridMode =NORDABEX.UMS.Client.Utils.Enumerations.FormMode.New;
					}					
				}
			}
			catch(FacadeException cfex)
			{
				MessageBox.Show(this,cfex.Message,this.Text,MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
			catch(Exception ex)
			{
				MessageBox.Show(this,CustomMessage.Get(ex),this.Text,MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
		}
		/// <summary>
		///  Applies the datagrid style for the Unposted Payments.
		/// </summary>
		private void ApplyGridUnpostedPayments()
		{
			try
			{
				DataGridTableStyle gridStyleUnPostedPayment = new DataGridTableStyle();
				gridStyleUnPostedPayment.RowHeadersVisible = false;
				gridStyleUnPostedPayment.MappingName = "UnPostedPayment";

				DataGridColumnStyle colTransDate = new DataGridDateTimeColumn();
				colTransDate.MappingName = "PaymentDate";
				colTransDate.HeaderText = "";        
				colTransDate.Width = 155;
				gridStyleUnPostedPayment.GridColumnStyles.Add(colTransDate);
      
				DataGridColumnStyle colAmount = new DataGridCurrencyColumn();
				colAmount.MappingName = "Amount";
				colAmount.HeaderText = "";        
				colAmount.Width = 160;
				gridStyleUnPostedPayment.GridColumnStyles.Add(colAmount);
      
				DataGridColumnStyle colPmtMethod = new DataGridStringColumn();
				colPmtMethod.MappingName = "PayMethod";
				colPmtMethod.HeaderText = "";        
				colPmtMethod.Width = 155;
				gridStyleUnPostedPayment.GridColumnStyles.Add(colPmtMethod);
      
				DataGridColumnStyle colDateCreated = new DataGridDateTimeColumn();
				colDateCreated.MappingName = "DateCreated";
				colDateCreated.HeaderText = "";        
				colDateCreated.Width = 155;
				gridStyleUnPostedPayment.GridColumnStyles.Add(colDateCreated);
            
				DataGridColumnStyle colTimeInString = new DataGridDateTimeColumn();
				colTimeInString.MappingName = "TM_DateAltered";
				colTimeInString.HeaderText = "";        
				// A width of zero keeps TM_DateAltered in the style, and so in the data source
				// built from it, without showing the column.
				colTimeInString.Width = 0;
				gridStyleUnPostedPayment.GridColumnStyles.Add(colTimeInString);

				// Clearing first means each call leaves a single style on the grid rather than
				// stacking another one.
				grdUnPosted.TableStyles.Clear();
				grdUnPosted.TableStyles.Add(gridStyleUnPostedPayment);
				grdUnPosted.BuildDataSourceFromGridStyle(gridStyleUnPostedPayment);
			}
			catch(System.Exception ex)
			{
				MessageBox.Show(this,ex.Message,this.Text,MessageBoxButtons.OK,MessageBoxIcon.Error);
			}		
		}
		#endregion
		#region Event Handlers
		/// <summary>
		/// Edit the Selected transaction in the datagrid.
		/// </summary>
		private void grdUnPosted_EditClick()
		{
			try
			{
				// A null or empty result from EditRow returns early, so the form stays open and
				// PayTranID and GridMode keep their values.
				DataTable dtbMyPayment  = grdUnPosted.EditRow();
				if(dtbMyPayment == null || dtbMyPayment.Rows.Count==0)
				{
					return;
				}
				// The cast needs PayTranID to hold an int; otherwise the general catch reports the
				// error and the form stays open.
				intPayTranID =(int)dtbMyPayment.Rows[0]["PayTranID"];
				enmGridMode = NORDABEX.UMS.Client.Utils.Enumerations.FormMode.Edit;
				Close();
			}
			catch(FacadeException cfex)
			{
				MessageBox.Show(this,cfex.Message,this.Text,MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
			catch(System.Exception ex)
			{
				MessageBox.Show(this,CustomMessage.Get(ex),this.Text,MessageBoxButtons.OK,MessageBoxIcon.Error);
			}		
		}

		private void grdUnPosted_DeleteClick()
		{
			try
			{
				// Below Delete permission on Void_Payments the click does nothing, even if the
				// button is somehow enabled.
				if ((int)AccessManager.GetPermission(UMSActivity.Void_Payments, AccessManager.UserIDNo) < (int)PermissionState.Delete)
				{
					return;
				}

				string TransXml = grdUnPosted.GetDeleteXML();
				XDocument oTrans = XDocument.Parse(TransXml);

				bool voidTrans = false;
				// The void prompt appears only when some IsVoidable element reads "true" or "1".
				// Yes sets voidTrans, No leaves it false, and Cancel returns before any remote
				// call.
				if (oTrans.Descendants("IsVoidable").Any(o => o.Value.Equals("true") || o.Value.Equals("1")))
				{
					DialogResult result = MessageBox.Show(Resources.VoidTransactions,
						Resources.VoidTransactionsTitle, MessageBoxButtons.YesNoCancel);

					if (result == DialogResult.Cancel)
						return;

					voidTrans = (result == DialogResult.Yes) ? true : false;
				}

				// Sends the re-serialised XML and the void choice to the remote process service;
				// an exception here skips the count increment below.
				RemoteObjects.Invoke<IProcess>(delegate (IProcess objProcess)
                {
                    objProcess.DeleteTransactions2(oTrans.ToString(), voidTrans);
				});

				// Rebinds the same table and reapplies the add and delete restrictions after the
				// remote delete.
				grdUnPosted.DataSource= dtbUnPostedPayment;
				dtbUnPostedPayment.DefaultView.AllowNew =false;
				dtbUnPostedPayment.DefaultView.AllowDelete = false;
				// Reached only after the remote call returned without throwing.
				PaymentsDeletedCount++;
			}
			catch(FacadeException cfex)
			{
				// Facade errors show their own message; any other exception is worded through
				// CustomMessage.
				MessageBox.Show(this,cfex.Message,this.Text,MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
			catch(Exception ex)
			{
				MessageBox.Show(this,NORDABEX.UMS.Client.Common.CustomMessage.Get(ex),this.Text,MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
		}

        /// <summary>
        /// Message processing on control in the form is updated.
        /// </summary>
        /// <param name="sender">Control that where updated.</param>
        protected override void OnRefreshControl(object sender)
        {
            base.OnRefreshControl(sender);
            // Only a refresh of the unposted grid repopulates it, after which GridMode is forced
            // to New even when the table has rows.
            if (sender == grdUnPosted)
            {
                populateGrid();
                enmGridMode = NORDABEX.UMS.Client.Utils.Enumerations.FormMode.New;
            }
        }
        #endregion
	}
}
