/*
 * Shows and edits an in-memory list of deposit refund or interest exceptions supplied by a calling
 * form, without fetching any data itself. Before loading, the caller hands in the exception table
 * through DepositException, along with ExceptionType, the Interest or Refund flag and a
 * DeleteExceptionList table. Add and edit open an EditException dialog that is given the same
 * table, then the grid is rebound and FormParent is told the state changed. Deleting takes the
 * selected rows out of the grid and copies those with a stored RefundExceptionID into
 * DeleteExceptionList, which the caller can read back.
 */
namespace NORDABEX.UMS.Client.Forms.Company
{
	using System;
	using System.Data;
	using System.Drawing;
	using System.Windows.Forms;
	using System.ComponentModel;

	using NORDABEX.UMS.Client.Common;
	using NORDABEX.UMS.Client.Utils;
	using NORDABEX.UMS.FWK.UI.Label;
	using System.Windows.Forms.Integration;
	using NORDABEX.UMS.FWK.UI.DataGridColumnStyles;
	using NORDABEX.UMS.FWK.UI.NordabexForms;
	using NORDABEX.UMS.FWK.UI.DataGrid;
    using NORDABEX.UMS.Client.ClientValidator;
    using NORDABEX.UMS.ExceptionManager;
    using NORDABEX.UMS.Interfaces;
		
	public class SetupDepositExceptions : NordabexBaseSetupForm
	{
		#region Instance variables

		private NordabexLabel lblRefundEIE;
		private NordabexDataGridTbg grdSetupDepositExceptions;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Supplied by the caller; this form never creates or fetches it, and add and edit pass
		/// this same table object to the dialog.
		/// </summary>
		private DataTable dtbDepositException = null;
		private int intExceptionType = 0;
		/// <summary>
		/// Receives copies of deleted rows that carry a positive RefundExceptionID; the caller must
		/// set it before such a delete, because ImportRow is called on it directly.
		/// </summary>
		private DataTable dtbDeleteExceptionList = null;

		/// <summary>
		/// Interest and Refund choose the delete dialog title in PreLoadData.
		/// </summary>
		private bool blnIntrest = false;
		private bool blnRefund = false;

		#endregion

		#region Properties

		public bool Interest
		{
			get
			{
				return blnIntrest;
			}
			set
			{
				blnIntrest = value;
			}
		}
		public bool Refund
		{
			get
			{
				return blnRefund;
			}
			set
			{
				blnRefund = value;
			}
		}
		
		#endregion
		/// <summary>
		/// Copied onto the label's Tag in FormLoad, replacing the designer value.
		/// </summary>
		private string strLabelTag = "";


		#region Constructor

		public SetupDepositExceptions()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		#endregion

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.lblRefundEIE = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
			this.grdSetupDepositExceptions = new NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridTbg();
			this.SuspendLayout();
			// 
			// btnClose
			// 
			this.btnClose.Location = new System.Drawing.Point(272, 280);
			this.btnClose.Name = "btnClose";
			this.btnClose.TabIndex = 20;
			// 
			// lblRefundEIE
			// 
			this.lblRefundEIE.AutoSize = true;
			this.lblRefundEIE.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblRefundEIE.Location = new System.Drawing.Point(10, 10);
			this.lblRefundEIE.Name = "lblRefundEIE";
			this.lblRefundEIE.Size = new System.Drawing.Size(202, 16);
			this.lblRefundEIE.TabIndex = 10;
			this.lblRefundEIE.Tag = "lblRefundEIE";
			this.lblRefundEIE.Text = "Refund exceptions [Interest Exceptions]:";
			// 
			// grdSetupDepositExceptions
			// 
			this.grdSetupDepositExceptions.AddBtnTag = "NordabexAddBtn";
			this.grdSetupDepositExceptions.AddBtnText = "Add...";
			this.grdSetupDepositExceptions.DataMember = "";
			this.grdSetupDepositExceptions.DataSource = null;
			this.grdSetupDepositExceptions.DeleteBtnTag = "NordabexDeleteBtn";
			this.grdSetupDepositExceptions.DeleteBtnText = "Delete";
			this.grdSetupDepositExceptions.DialogButtons = System.Windows.Forms.MessageBoxButtons.YesNo;
			this.grdSetupDepositExceptions.DialogDefaultButton = System.Windows.Forms.MessageBoxDefaultButton.Button1;
			this.grdSetupDepositExceptions.DialogIcon = System.Windows.Forms.MessageBoxIcon.Question;
			this.grdSetupDepositExceptions.EditBtnTag = "NordabexEditBtn";
			this.grdSetupDepositExceptions.EditBtnText = "Edit...";
			this.grdSetupDepositExceptions.FlatMode = false;
			this.grdSetupDepositExceptions.FormId = 0;
			this.grdSetupDepositExceptions.GridSize = new System.Drawing.Size(335, 240);
			this.grdSetupDepositExceptions.HeaderTextID = 0;
			this.grdSetupDepositExceptions.Location = new System.Drawing.Point(10, 26);
			this.grdSetupDepositExceptions.MessageID = 132;
			this.grdSetupDepositExceptions.Name = "grdSetupDepositExceptions";
			this.grdSetupDepositExceptions.Position = -1;
			this.grdSetupDepositExceptions.PrimaryKey = null;
			this.grdSetupDepositExceptions.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.grdSetupDepositExceptions.SelectionMode = NORDABEX.UMS.FWK.UI.GridSelectionMode.None;
			this.grdSetupDepositExceptions.Size = new System.Drawing.Size(337, 280);
			this.grdSetupDepositExceptions.TabIndex = 10;
			this.grdSetupDepositExceptions.Tag = "grdSetupDepositExceptions";
			this.grdSetupDepositExceptions.TriBtnLocation = new System.Drawing.Point(20, 255);
			this.grdSetupDepositExceptions.AddClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.AddClickedHandler(this.grdSetupDepositExceptions_AddClick);
			this.grdSetupDepositExceptions.DeleteClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.DeleteClickedHandler(this.grdSetupDepositExceptions_DeleteClick);
			this.grdSetupDepositExceptions.EditClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.EditClickedHandler(this.grdSetupDepositExceptions_EditClick);
			// 
			// SetupDepositExceptions
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(357, 310);
			this.Controls.Add(this.grdSetupDepositExceptions);
			this.Controls.Add(this.lblRefundEIE);
			this.Cursor = System.Windows.Forms.Cursors.Default;
			this.Name = "SetupDepositExceptions";
			this.Text = "Setup Deposit Exceptions - [Deposit Code]";
			this.Controls.SetChildIndex(this.lblRefundEIE, 0);
			this.Controls.SetChildIndex(this.grdSetupDepositExceptions, 0);
			this.Controls.SetChildIndex(this.btnClose, 0);
			this.ResumeLayout(false);

		}
		#endregion

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Release the managed resources you added in
				// this derived class here.
				if (components != null)
				{
					components.Dispose();
				}
			}

			base.Dispose(disposing);
		}

		#region Datagrid formatting
		private void FormatGridStyle()
		{
			DataGridTableStyle dataGridStyle = new DataGridTableStyle();
			dataGridStyle.RowHeadersVisible = false;
			// The style's MappingName comes from the supplied table's name, so DepositException
			// must be set before load; if it is null this line throws and PreLoadData's catch
			// shows the message.
			dataGridStyle.MappingName = this.dtbDepositException.TableName;

			// The two ID columns and the date column get width 0, so they stay in the bound data
			// without taking grid space; ExceptionConditionID, for example, is still read by the
			// edit handler.
			DataGridColumnStyle interestIDColumn = new DataGridIntegerColumn();
			interestIDColumn.MappingName = "RefundExceptionID";
			interestIDColumn.HeaderText = "";
			interestIDColumn.Width = 0;
			dataGridStyle.GridColumnStyles.Add(interestIDColumn);

			DataGridColumnStyle conditionIDColumn = new DataGridIntegerColumn();
			conditionIDColumn.MappingName = "ExceptionConditionID";
			conditionIDColumn.HeaderText = "";
			conditionIDColumn.Width = 0;
			dataGridStyle.GridColumnStyles.Add(conditionIDColumn);

			DataGridColumnStyle DateAlteredColumn = new DataGridDateTimeColumn();
			DateAlteredColumn.MappingName = "DateAltered";
			DateAlteredColumn.HeaderText = "";
			DateAlteredColumn.Width = 0;
			dataGridStyle.GridColumnStyles.Add(DateAlteredColumn);

			DataGridColumnStyle conditionColumn = new DataGridStringColumn();
			conditionColumn.MappingName = "ExceptionCondition";
			conditionColumn.HeaderText = "";
			conditionColumn.Width = 182;
			dataGridStyle.GridColumnStyles.Add(conditionColumn);

			DataGridIntegerColumn monthsColumn = new DataGridIntegerColumn();
			monthsColumn.DataAlignment = HorizontalAlignment.Right;
			monthsColumn.MappingName = "Months";
			monthsColumn.HeaderText = "";
			monthsColumn.Width = 75;
			dataGridStyle.GridColumnStyles.Add(monthsColumn);
			
			DataGridColumnStyle numberOfExceptionsColumn = new DataGridIntegerColumn();
			numberOfExceptionsColumn.MappingName = "ExceptionCount";
			numberOfExceptionsColumn.Width = 72;
			numberOfExceptionsColumn.HeaderText = "";
			dataGridStyle.GridColumnStyles.Add(numberOfExceptionsColumn);
			
			
			this.grdSetupDepositExceptions.TableStyles.Add(dataGridStyle);
			// Rebinds after the style is added, so the style applies to the current table.
			this.grdSetupDepositExceptions.DataSource = this.dtbDepositException;
		}
		#endregion
		
		#region EditRow/AddRow

		private void grdSetupDepositExceptions_AddClick()
		{
			try
			{

				using (EditException exceptionDialog = new EditException())
				{
					exceptionDialog.FormParent = this;
					exceptionDialog.StartPosition = FormStartPosition.CenterParent;

					// The dialog receives this form's table object itself and the current
					// exception type.
					exceptionDialog.ExceptionType = intExceptionType;
					exceptionDialog.DepositException = this.dtbDepositException;
					this.OpenAddDialog(exceptionDialog, grdSetupDepositExceptions);
					// The grid is rebound and the parent notified after every close of the dialog,
					// whatever the result.
					this.PopulateGrid();
					FormParent.NotifyStateChange();
				}
			}
			catch (ExceptionManager.FacadeException exp)
			{
				MessageBox.Show(this, exp.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (System.Exception exp)
			{
				MessageBox.Show(this, CustomMessage.Get(exp, Utils.Enumerations.ErrorType.NonSpecific), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void grdSetupDepositExceptions_DeleteClick()
		{

			DataTable dtbSelectedRows = null;
			try
			{
				// RemoveSelectedRows returns the removed rows; when none are returned, nothing is
				// recorded and the parent is not notified.
				dtbSelectedRows = grdSetupDepositExceptions.RemoveSelectedRows();
				if (dtbSelectedRows != null && dtbSelectedRows.Rows.Count > 0)
				{

					foreach (DataRow dr in dtbSelectedRows.Rows)
					{
						// Only rows whose RefundExceptionID is non-empty and above 0 are recorded:
						// an ID of 7 is imported, while an empty value or DBNull fails the length
						// test and 0 fails the second test.
						if (dr["RefundExceptionID"].ToString().Length > 0 && Convert.ToInt32(dr["RefundExceptionID"]) > 0)
						{
							// ImportRow copies the row into the list, taking values for the
							// columns whose names match.
							this.dtbDeleteExceptionList.ImportRow(dr);
						}
					}
						
					// The parent is notified once per delete, not once per row.
					FormParent.NotifyStateChange();
					PopulateGrid();
				}

			}
			catch (ExceptionManager.FacadeException exp)
			{
				MessageBox.Show(this, exp.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (System.Exception exp)
			{
				MessageBox.Show(this, CustomMessage.Get(exp, Utils.Enumerations.ErrorType.NonSpecific), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}

		}

		private void grdSetupDepositExceptions_EditClick()
		{
			try
			{
                using (EditException exceptionDialog = new EditException())
                {
                    exceptionDialog.FormParent = this;
                    exceptionDialog.StartPosition = FormStartPosition.CenterParent;
                    exceptionDialog.ExceptionType = intExceptionType;
                    exceptionDialog.DepositException = this.dtbDepositException;

                    // With no row returned, ConditionID is not set before the dialog opens.
                    DataTable editRow = this.grdSetupDepositExceptions.EditRow();
                    if ((editRow != null) && (editRow.Rows.Count > 0))
                    {
                        // The direct cast needs the cell to hold a boxed int; any other type, or
                        // DBNull, throws InvalidCastException, which the general catch shows.
                        exceptionDialog.ConditionID = (int)editRow.Rows[0]["ExceptionConditionID"];
                    }
                    this.OpenEditDialog(exceptionDialog, grdSetupDepositExceptions);
                    this.PopulateGrid();
                    FormParent.NotifyStateChange();
                }
			}
			catch (ExceptionManager.FacadeException exp)
			{
				MessageBox.Show(this, exp.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (System.Exception exp)
			{
				MessageBox.Show(this, CustomMessage.Get(exp, Utils.Enumerations.ErrorType.NonSpecific), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}

		}
		#endregion

		#region Instance properties
		public System.Data.DataTable DepositException
		{
			get
			{
				return this.dtbDepositException;
			}
			set
			{
				this.dtbDepositException = value;
			}
		}
		public int ExceptionType
		{
			get
			{
				return this.intExceptionType;
			}
			set
			{
				this.intExceptionType = value;
			}
		}
		public System.Data.DataTable DeleteExceptionList
		{
			get
			{
				return this.dtbDeleteExceptionList;
			}
			set
			{
				this.dtbDeleteExceptionList = value;
			}
		}
		#endregion

		public string LabelTag
		{
			get{return strLabelTag;}
			set {strLabelTag = value;}
		}
		#region Event handlers

		public override void FormLoad()
		{
			lblRefundEIE.Tag = this.strLabelTag;

		}
		public override bool PreLoadData()
		{
			try
			{

				// If both flags are true, Refund wins because it is checked second, so the title
				// ID ends as 22; with neither flag set, DeleteTitleID is left unchanged.
				if (Interest)
				{
					this.grdSetupDepositExceptions.DeleteTitleID = 23;
				}
				if (Refund)
				{
					this.grdSetupDepositExceptions.DeleteTitleID = 22;
				}

				// Binding comes before FormatGridStyle, which then adds the style and binds again.
				PopulateGrid();
				FormatGridStyle();
			}
			catch (ExceptionManager.FacadeException exp)
			{
				MessageBox.Show(this, exp.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (System.Exception exp)
			{
				MessageBox.Show(this, CustomMessage.Get(exp, Utils.Enumerations.ErrorType.NonSpecific), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}

			// Always returns true, even after an error has been shown.
			return true;
		}
		#endregion
		#region Functions

		private void PopulateGrid()
		{
			// No fetch happens here; the grid is rebound to whatever table DepositException holds
			// now.
			this.grdSetupDepositExceptions.DataSource = this.dtbDepositException;
		}
		#endregion

		protected override void OnRefreshControl(object sender)
		{
			base.OnRefreshControl (sender);

			// Only refreshes raised by this grid rebind it.
			if (sender == this.grdSetupDepositExceptions)
			{
				this.PopulateGrid();
			}
		}
	}
}
