using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Button;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.DataGrid;
using NORDABEX.UMS.FWK.UI.DataGridColumnStyles;
using NORDABEX.UMS.FWK.UI.GroupBox;
using NORDABEX.UMS.FWK.UI.Label;
using NORDABEX.UMS.Interfaces;
using System;
using System.Data;
using System.Windows.Forms;
using UMSClientCommon = NORDABEX.UMS.Client.Common;
using UMSClientUtils = NORDABEX.UMS.Client.Utils;

namespace NORDABEX.UMS.Client.Forms.Customer
{
	/// <summary>
	/// Setup form listing the utility deposits of a customer.
	/// </summary>
	public class SetupDeposit : NordabexBaseSetupForm
	{
		#region << Class Level Variable Declaration >>

		/// <summary> Transfer button. </summary>
		private NordabexButtonBase btnTransfer;
		/// <summary> Deposits grid. </summary>
		private NordabexDataGridTbg grdDeposits;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary> The customer's unique identifier. </summary>
		private int intCustomerID;
		/// <summary> The location's unique identifier. </summary>
		private int intLocationID,
			intServiceLocationID,
			intDepositID,
			intUtilityDepositID;
		/// <summary> The location and account numbers. </summary>
		private string strLocationNo, strAccountNo;
		/// <summary> The utility identifiers. </summary>
		private string strUtilityIds;
		/// <summary> The customer services. </summary>
		private DataTable dtbServices;
		/// <summary> Transfer deposit group box. </summary>
		private NordabexGroupBox grpTransferDeposit;
		/// <summary> Deposits label. </summary>
		private NordabexLabel lblDeposites;
		/// <summary> True if the deposit can be transferred. </summary>
		private bool blnIsTransfer;

		#endregion

		#region  << Constructor >>

		/// <summary>
		/// Initializes a new instance of the <see cref="SetupDeposit"/> class.
		/// </summary>
		public SetupDeposit()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Releases the unmanaged resources used by the <see cref="T:System.Windows.Forms.Form" /> and optionally releases the managed resources.
		/// </summary>
		/// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
		protected override void Dispose(bool disposing)
		{
			// The designer container owns the group box, label and other components created with
			// it, so disposing it releases them together.
			if (disposing)
				if (this.components != null)
					this.components.Dispose();
			base.Dispose(disposing);
		}
		#endregion

		#region << Windows Form Designer generated code >>
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.grpTransferDeposit = new NordabexGroupBox(this.components);
			this.btnTransfer = new NordabexButtonBase();
			this.lblDeposites = new NordabexLabel(this.components);
			this.grdDeposits = new NordabexDataGridTbg();
			this.grpTransferDeposit.SuspendLayout();
			base.SuspendLayout();
			this.btnClose.BackColor = System.Drawing.Color.Blue;
			this.btnClose.Location = new System.Drawing.Point(561, 269);
			this.btnClose.Name = "btnClose";
			this.btnClose.TabIndex = 30;
			this.grpTransferDeposit.Controls.Add(this.btnTransfer);
			this.grpTransferDeposit.Controls.Add(this.lblDeposites);
			this.grpTransferDeposit.Controls.Add(this.grdDeposits);
			this.grpTransferDeposit.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grpTransferDeposit.Location = new System.Drawing.Point(10, 10);
			this.grpTransferDeposit.Name = "grpTransferDeposit";
			this.grpTransferDeposit.Size = new System.Drawing.Size(630, 254);
			this.grpTransferDeposit.TabIndex = 0;
			this.grpTransferDeposit.TabStop = false;
			this.grpTransferDeposit.Tag = "grpDepositInformation";
			this.grpTransferDeposit.Text = "Deposit Information";
			this.btnTransfer.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnTransfer.Image = null;
			this.btnTransfer.Location = new System.Drawing.Point(542, 222);
			this.btnTransfer.Name = "btnTransfer";
			this.btnTransfer.Size = new System.Drawing.Size(75, 22);
			this.btnTransfer.TabIndex = 20;
			this.btnTransfer.Tag = "btnTransfer";
			this.btnTransfer.Text = "Transfer";
			this.btnTransfer.Click += new System.EventHandler(this.btnTransfer_Click);
			this.lblDeposites.AutoSize = true;
			this.lblDeposites.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblDeposites.Location = new System.Drawing.Point(10, 20);
			this.lblDeposites.Name = "lblDeposites";
			this.lblDeposites.Size = new System.Drawing.Size(0, 16);
			this.lblDeposites.TabIndex = 21;
			this.lblDeposites.Tag = "lblThisUIAWTFD";
			this.grdDeposits.AddBtnTag = "NordabexAddBtn";
			this.grdDeposits.AddBtnText = "Add...";
			this.grdDeposits.DataMember = "";
			this.grdDeposits.DataSource = null;
			this.grdDeposits.DeleteBtnTag = "NordabexDeleteBtn";
			this.grdDeposits.DeleteBtnText = "Delete";
			this.grdDeposits.DeleteTitleID = 59;
			this.grdDeposits.DialogButtons = System.Windows.Forms.MessageBoxButtons.YesNo;
			this.grdDeposits.DialogDefaultButton = System.Windows.Forms.MessageBoxDefaultButton.Button1;
			this.grdDeposits.DialogIcon = System.Windows.Forms.MessageBoxIcon.Question;
			this.grdDeposits.EditBtnTag = "NordabexEditBtn";
			this.grdDeposits.EditBtnText = "Edit...";
			this.grdDeposits.EnableAddBtn = true;
			this.grdDeposits.EnableDeleteBtn = true;
			this.grdDeposits.EnableEditBtn = true;
			this.grdDeposits.FlatMode = false;
			this.grdDeposits.FormId = 0;
			this.grdDeposits.GridSize = new System.Drawing.Size(610, 160);
			this.grdDeposits.HeaderTextID = 0;
			this.grdDeposits.Location = new System.Drawing.Point(10, 46);
			this.grdDeposits.MessageID = 132;
			this.grdDeposits.Name = "grdDeposits";
			this.grdDeposits.Position = -1;
			this.grdDeposits.PrimaryKey = null;
			this.grdDeposits.ReadOnly = true;
			this.grdDeposits.SelectionMode = GridSelectionMode.None;
			this.grdDeposits.Size = new System.Drawing.Size(610, 202);
			this.grdDeposits.TabIndex = 10;
			this.grdDeposits.TableName = "UtilityDeposit";
			this.grdDeposits.TriBtnLocation = new System.Drawing.Point(293, 175);
			this.grdDeposits.EditClick += new EditClickedHandler(this.grdDeposits_EditClick);
			this.grdDeposits.AddClick += new AddClickedHandler(this.grdDeposits_AddClick);
			this.grdDeposits.DeleteClick += new DeleteClickedHandler(this.grdDeposits_DeleteClick);
			this.grdDeposits.SelectedRowChanged += new SelectedRowChangedHandler(this.grdDeposits_SelectedRowChanged);
			this.grdDeposits.PrimaryKey = "UtilityDepositID";
			this.grdDeposits.DeleteTitleID = 59;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(646, 300);
			this.Controls.Add(this.grpTransferDeposit);
			this.Name = "SetupDeposit";
			this.Text = "Deposits";
			this.Controls.SetChildIndex(this.grpTransferDeposit, 0);
			this.Controls.SetChildIndex(this.btnClose, 0);
			this.grpTransferDeposit.ResumeLayout(false);
			base.ResumeLayout(false);
		}
		#endregion

		#region << Public Properties >>

		/// <summary> Get or sets the identifier of the customer. </summary>
		public int CustomerID
		{
			get { return this.intCustomerID; }
			set { this.intCustomerID = value; }
		}
		/// <summary> Get or sets the utility deposit identifier. </summary>
		public int UtilityDepositID
		{
			get { return this.intUtilityDepositID; }
			set { this.intUtilityDepositID = value; }
		}
		/// <summary>
		/// Get or sets the location number
		/// </summary>
		public string LocationNo
		{
			get { return this.strLocationNo; }
			set { this.strLocationNo = value; }
		}
		/// <summary>
		/// Gets or sets the account number.
		/// </summary>
		/// <value> The account number. </value>
		public string AccountNo
		{
			get { return this.strAccountNo; }
			set { this.strAccountNo = value; }
		}
		/// <summary>
		/// Gets or sets the services.
		/// </summary>
		/// <value> The services. </value>
		public DataTable Services
		{
			get { return this.dtbServices; }
			set { this.dtbServices = value; }
		}
		/// <summary>
		/// Gets or sets the identifier of the deposit.
		/// </summary>
		/// <value> The identifier of the deposit. </value>
		public int DepositID
		{
			get { return this.intDepositID; }
			set { this.intDepositID = value; }
		}
		/// <summary>
		/// Gets or sets the identifier of the location.
		/// </summary>
		/// <value> The identifier of the location. </value>
		public int LocationID
		{
			get { return this.intLocationID; }
			set { this.intLocationID = value; }
		}
		/// <summary>
		/// Gets or sets the service location identifier.
		/// </summary>
		/// <value> The service location identifier. </value>
		public int ServiceLocationID
		{
			get { return this.intServiceLocationID; }
			set { this.intServiceLocationID = value; }
		}

		/// <summary>
		/// Gets or sets the utility ids.
		/// </summary>
		/// <value> The utility ids. </value>
		public string UtilityIDs
		{
			get { return this.strUtilityIds; }
			set { this.strUtilityIds = value; }
		}
		#endregion

		#region  << Database Methods >>

		/// <summary>
		/// Initialize data before the form is loaded. Good place to load any reference data used to
		/// populate combo boxes etc.
		/// </summary>
		/// <returns></returns>
		public override Boolean PreLoadData()
		{
			try
			{
				// The grid takes the form's FormID so its add, edit and delete actions act for
				// this form.
				this.grdDeposits.FormId = this.FormID;
			}
			catch (FacadeException ee)
			{
				MessageBox.Show(this, ee.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			catch (Exception ee)
			{
				MessageBox.Show(this, UMSClientCommon.CustomMessage.Get(ee, UMSClientUtils.Enumerations.ErrorType.Default), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			return true;

		}
		#endregion

		#region   << Form Loads >>

		/// <summary>
		/// This method is invoked to allow controls on the form to be custom initialized.
		/// </summary>
		public override void FormLoad()
		{
			// Transfer starts off disabled until a selected row meets the transfer rules.
			this.btnTransfer.Enabled = false;
			this.DepositGridStyle();
			this.ListUtilityDeposit();


		}
		#endregion

		#region  << User defined Events >>
		/// <summary>
		/// Adds the utility deposit..
		/// </summary>
		private void grdDeposits_AddClick()
		{
			try
			{
				using (SetupUtilityDeposit objDeposit = new SetupUtilityDeposit())
				{
					this.SetDepositParams(objDeposit);
					if (this.OpenAddDialog(objDeposit, this.grdDeposits) == DialogResult.OK)
					{
						this.ListUtilityDeposit();
					}
				}
			}
			catch (FacadeException ee)
			{
				MessageBox.Show(this, ee.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (Exception ee)
			{
				MessageBox.Show(this, UMSClientCommon.CustomMessage.Get(ee, UMSClientUtils.Enumerations.ErrorType.Default), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		/// <summary>
		/// Edits the utility deposit..
		/// </summary>
		private void grdDeposits_EditClick()
		{
			try
			{
				SetupUtilityDeposit objDeposit = new SetupUtilityDeposit();
				objDeposit.CustomerID = this.intCustomerID;
				// Position must point at an existing row; on an empty grid the indexer throws and
				// the error is shown instead of the edit dialog.
				objDeposit.ServiceLocationID = Convert.ToInt32(((DataTable)this.grdDeposits.DataSource).DefaultView[this.grdDeposits.Position]["ServiceLocationID"]);
				this.SetDepositParams(objDeposit);
				this.OpenEditDialog(objDeposit, this.grdDeposits);
				// The list is reloaded whatever result the edit dialog returns, unlike Add, which
				// reloads only on OK.
				ListUtilityDeposit();
			}
			catch (FacadeException ee)
			{
				MessageBox.Show(this, ee.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (Exception ee)
			{
				MessageBox.Show(this, UMSClientCommon.CustomMessage.Get(ee, UMSClientUtils.Enumerations.ErrorType.Default), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Deletes the utility deposit..
		/// </summary>
		private void grdDeposits_DeleteClick()
		{
			try
			{
				//Setting XML File
				string depositXML = this.grdDeposits.GetDeleteXML();
				UMSClientUtils.RemoteObjects.Invoke<ICustomer>(objCustomer => {
					objCustomer.DeleteUtilityDeposit(depositXML);
					return;
				});
			}
			catch (FacadeException ee)
			{
				MessageBox.Show(this, ee.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (Exception ee)
			{
				MessageBox.Show(this, UMSClientCommon.CustomMessage.Get(ee, UMSClientUtils.Enumerations.ErrorType.DataBase), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			// This runs after the catch blocks, so the grid is reloaded even when the delete
			// failed, showing the rows as the service still holds them.
			ListUtilityDeposit();
		}

		/// <summary>
		/// Sets the deposit parameters.
		/// </summary>
		/// <param name="objDeposit">The deposit.</param>
		private void SetDepositParams(SetupUtilityDeposit objDeposit)
		{
			try
			{
				objDeposit.CustomerService = this.Services;
				objDeposit.LocationNo = this.strLocationNo;
				objDeposit.AccountNo = this.strAccountNo;
				// With no rows, Position does not name a row, so Service and UtilityID are left
				// unset and an added deposit starts without them. With rows, the values come from
				// the currently selected deposit even when adding.
				if (((DataTable)this.grdDeposits.DataSource).Rows.Count > 0)
				{
					objDeposit.Service = ((DataTable)this.grdDeposits.DataSource).DefaultView[this.grdDeposits.Position]["Service"].ToString();
					objDeposit.UtilityID = Convert.ToInt32(((DataTable)this.grdDeposits.DataSource).DefaultView[this.grdDeposits.Position]["UtilityID"]);
				}
			}
			catch (FacadeException ee)
			{
				MessageBox.Show(this, ee.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (Exception ee)
			{
				MessageBox.Show(this, UMSClientCommon.CustomMessage.Get(ee, UMSClientUtils.Enumerations.ErrorType.Default), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Lists the utility deposits in the grid.
		/// </summary>
		private void ListUtilityDeposit()
		{
			try
			{
				DataTable objUBTable = UMSClientUtils.RemoteObjects.Invoke<ICustomerUtils, DataTable>(objCustUtils => {
					return objCustUtils.ListCustomerDeposits2(this.UtilityIDs);
				});
				// The table name must equal the table style's MappingName "UtilityDeposit", or the
				// grid falls back to default columns and the hidden ID columns appear.
				objUBTable.TableName = "UtilityDeposit";
				// Setting Primary
				System.Data.DataColumn[] pka = new DataColumn[1];
				// The service table's key column is rebuilt to match the empty table made in
				// DepositGridStyle: int, auto-incrementing from 1 in steps of 1, and set as
				// primary key. The grid's PrimaryKey is "UtilityDepositID", so this column must
				// exist in the service result or dcSPK is null and the catch shows an error,
				// leaving the earlier rows in place.
				DataColumn dcSPK = objUBTable.Columns["UtilityDepositID"];
				dcSPK.DefaultValue = System.DBNull.Value;
				dcSPK.DataType = typeof(int);
				dcSPK.AutoIncrement = true;
				dcSPK.AutoIncrementSeed = 1;
				dcSPK.AutoIncrementStep = 1;
				pka[0] = dcSPK;
				objUBTable.PrimaryKey = pka;
				this.grdDeposits.DataSource = objUBTable;
			}
			catch (FacadeException ee)
			{
				MessageBox.Show(this, ee.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (Exception ee)
			{
				MessageBox.Show(this, UMSClientCommon.CustomMessage.Get(ee, UMSClientUtils.Enumerations.ErrorType.Default), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Defines the grid style. For this type of grid the style must be defined in code (until a
		/// grid style generator comes along!!!)
		/// </summary>
		private void DepositGridStyle()
		{
			DataGridTableStyle dgs = new DataGridTableStyle();
			dgs.RowHeadersVisible = false;
			dgs.MappingName = "UtilityDeposit";
			DataGridIntegerColumn dgc0 = new DataGridIntegerColumn();
			dgc0.MappingName = "UtilityDepositID";
			dgc0.HeaderText = "";
			// Width 0 hides a column while keeping it in the row, so code can still read
			// UtilityDepositID, UtilityID, DepositID and DepositTypeID from the selected row.
			dgc0.Width = 0;
			dgs.GridColumnStyles.Add(dgc0);
			DataGridIntegerColumn dgc1 = new DataGridIntegerColumn();

			dgc1.MappingName = "UtilityID";
			dgc1.HeaderText = "UtilityID";
			dgc1.Width = 0;
			dgs.GridColumnStyles.Add(dgc1);


			DataGridIntegerColumn dgc2 = new DataGridIntegerColumn();
			dgc2.MappingName = "DepositID";
			dgc2.HeaderText = "DepositID";
			dgc2.Width = 0;
			dgs.GridColumnStyles.Add(dgc2);


			DataGridIntegerColumn dgc3 = new DataGridIntegerColumn();
			dgc3.MappingName = "DepositTypeID";
			dgc3.HeaderText = "DepositTypeID";
			dgc3.Width = 0;
			dgs.GridColumnStyles.Add(dgc3);

			DataGridStringColumn dgc4 = new DataGridStringColumn();
			dgc4.MappingName = "Service";
			dgc4.HeaderText = "";
			dgc4.Width = 100;
			dgs.GridColumnStyles.Add(dgc4);

			DataGridStringColumn dgc5 = new DataGridStringColumn();
			dgc5.MappingName = "DepositNo";
			dgc5.HeaderText = "";
			dgc5.Width = 100;
			dgs.GridColumnStyles.Add(dgc5);



			DataGridStringColumn dgc6 = new DataGridStringColumn();
			dgc6.MappingName = "DepositType";
			dgc6.HeaderText = "";
			dgc6.Width = 200;
			dgs.GridColumnStyles.Add(dgc6);


			DataGridStringColumn dgc7 = new DataGridStringColumn();
			dgc7.MappingName = "Deposit";
			dgc7.HeaderText = "";
			dgc7.Width = 206;
			dgs.GridColumnStyles.Add(dgc7);


			DataGridIntegerColumn dgc8 = new DataGridIntegerColumn();
			dgc8.MappingName = "InstallmentCount";
			dgc8.HeaderText = " ";
			dgc8.Width = 0;
			dgs.GridColumnStyles.Add(dgc8);

			DataGridIntegerColumn dgc9 = new DataGridIntegerColumn();
			dgc9.MappingName = "UserAltered";
			dgc9.HeaderText = " ";
			dgc9.Width = 0;
			dgs.GridColumnStyles.Add(dgc9);

			DataGridDateTimeColumn dgc10 = new DataGridDateTimeColumn();
			dgc10.MappingName = "DateAltered";
			dgc10.HeaderText = " ";
			dgc10.Width = 0;
			dgs.GridColumnStyles.Add(dgc10);


			this.grdDeposits.TableStyles.Add(dgs);

			// An empty table with the styled columns is bound at once, so the grid has a source
			// with rows counted as zero before the service call in ListUtilityDeposit replaces it;
			// SetDepositParams depends on DataSource being a DataTable.
			DataTable dtbGridStyle = this.grdDeposits.BuildDataSourceFromGridStyle(dgs);
			dtbGridStyle.TableName = "UtilityDeposit";
			DataColumn dcPK = dtbGridStyle.Columns["UtilityDepositID"];
			dcPK.DefaultValue = System.DBNull.Value;
			dcPK.DataType = typeof(int);
			dcPK.AutoIncrement = true;
			dcPK.AutoIncrementSeed = 1;
			dcPK.AutoIncrementStep = 1;
			dtbGridStyle.PrimaryKey = new DataColumn[] { dcPK };

			this.grdDeposits.DataSource = dtbGridStyle;
		}

		/// <summary>
		/// Handles the Click event of the btnTransfer control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
		private void btnTransfer_Click(object sender, EventArgs e)
		{
			try
			{
				using (TransferCustomerDeposit objCustomerDeposit = new TransferCustomerDeposit())
				{
					objCustomerDeposit.LocationID = this.LocationID;
					objCustomerDeposit.CustomerID = CustomerID;
					// The button is disabled while the dialog is open and stays disabled after a
					// successful transfer; a new row selection decides its state again. Cancelling
					// re-enables it, since the same deposit is still selected.
					this.btnTransfer.Enabled = false;
					objCustomerDeposit.StartPosition = FormStartPosition.CenterParent;
					if (objCustomerDeposit.ShowDialog(this) == DialogResult.OK)
					{
						this.ListUtilityDeposit();
					}
					else
						this.btnTransfer.Enabled = true;
				}

			}
			catch (Exception ee)
			{
				MessageBox.Show(this, UMSClientCommon.CustomMessage.Get(ee, UMSClientUtils.Enumerations.ErrorType.Default), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Grids the deposits_ selected row changed.
		/// </summary>
		private void grdDeposits_SelectedRowChanged()
		{
			try
			{
				int intDeposit = 0;
				this.blnIsTransfer = false;

				// The CurrencyManager is looked up with the same DataSource and DataMember the
				// grid binds to, so Count and Current describe the rows the user sees.
				CurrencyManager cm = (CurrencyManager)this.grdDeposits.BindingContext[this.grdDeposits.DataSource, this.grdDeposits.DataMember];
				// Current Row should not be null when the grid Control still contains no rows.
				if ((cm == null) || (cm.Count == 0) || (cm.Current == null))
				{
					// An empty grid leaves the button in its previous state and the flag false,
					// which is why FormLoad disables the button before the first listing.
					return;
				}

				intDeposit = Convert.ToInt32(((DataRowView)cm.Current)["DepositTypeID"].ToString());
				
					
				// The transfer flag and the deposit type are both read from the CurrencyManager's
				// current row view, so they describe the same deposit. The cast to int throws if the
				// column is missing or holds DBNull, and the catch below then shows an error with
				// the flag still false.
				blnIsTransfer = ((int)((DataRowView)cm.Current)["IsDepositTransfer"]).Equals(1);

				// Transfer needs both the transfer flag set and a deposit type of 1. When the
				// user's PermissionID is 1 the button is never enabled here, and because the else
				// branch is skipped it keeps whatever state it had before, which after FormLoad is
				// disabled.
				if (blnIsTransfer && intDeposit == 1)
				{
					if( this.PermissionID != 1)
						this.btnTransfer.Enabled = true;
				}
				else
				{
					this.btnTransfer.Enabled = false;
				}

			}
			catch (Exception ee)
			{
				MessageBox.Show(this, UMSClientCommon.CustomMessage.Get(ee, UMSClientUtils.Enumerations.ErrorType.Default), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		#endregion
		/// <summary>
		/// Called when [refresh control].
		/// </summary>
		/// <param name="sender">The sender.</param>
		protected override void OnRefreshControl(object sender)
		{
			// Only a refresh raised by the deposits grid reloads the list; other senders are
			// ignored.
			if (sender == this.grdDeposits)
			{
				this.ListUtilityDeposit();
			}
		}
	}
}
