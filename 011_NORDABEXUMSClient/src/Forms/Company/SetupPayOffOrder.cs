/*
 * Edits a company's payoff setup, or a property's: one global payoff priority picked in a combo
 * box, the order of service categories in a move-up/down grid, and an ordered list of fee types
 * moved between an available and a selected checked list. PreLoadData fetches one DataSet through
 * ICompanyUtils, using the property variant when CallFromPropertyScreen is set. It rewrites
 * DateAltered values, binds the tables, and sets the starting button states. The move handlers
 * rebind both lists from copies and store those copies back into the shared fee-type fields, which
 * Save then numbers. Save either sends the tables as XML to ICompany.EditPayoffOrder or, for
 * property callers, merges them into PayOffOrder and raises SaveRecord.
 */
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FCL.Resource;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Button;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.DataGrid;
using NORDABEX.UMS.FWK.UI.DataGridColumnStyles;
using NORDABEX.UMS.FWK.UI.GroupBox;
using NORDABEX.UMS.FWK.UI.Label;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Properties;
using NORDABEX.UMS.Client.Utils;
using System;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Windows.Forms;
using System.Collections;

namespace NORDABEX.UMS.Client.Forms.Company
{
	/// <summary>
	/// The DataTable fields below hold the data the form edits. The list boxes are bound to copies
	/// of these tables, and after each move the fields are replaced with copies of whatever the
	/// lists are bound to. Set CallFromPropertyScreen and PropertyID before PreLoadData runs,
	/// because both decide which data is fetched.
	/// </summary>
	public class SetupPayOffOrder : NordabexBaseEditForm
	{
		private NordabexGroupBox grpGlobalPOD;
		private NordabexGroupBox grpTransactionPriorities;
		private NordabexLabel lblSelectedPriorities;
		private NordabexLabel lblAvailablePriorities;
		private ImageButton btnTransactionPrioritiesUp;
		private ImageButton btnTransactionPrioritiesDown;
		private CheckedListBox lstSelectedPriorities;
		private ImageButton btnMoveLeft;
		private ImageButton btnMoveRight;
		private CheckedListBox lstAvailablePriorities;
		private NordabexLblComboGrp lcgPayOffPriorityID;
		/// <summary>
		/// Holds every table returned by the prepopulate call; PreLoadData picks tables out of it
		/// by name.
		/// </summary>
		private DataSet dsSetupPayOrder = new DataSet();
		private DataTable dtbServiceDetails = new DataTable();
		private DataTable dtbFeeTypeDetails = new DataTable();
		private DataTable dtbPayoffOrder = new DataTable();
		/// <summary>
		/// Row order here is the priority order: Save numbers FeePriorityNo from it, and MoveUpDown
		/// reorders it in place.
		/// </summary>
		private DataTable dtbSelectedPrioritiesDetails = new DataTable();
		private DataTable dtbCompanyDetails = new DataTable();
		/// <summary>
		/// Receives the edited tables when the form is opened from a property screen; it starts as
		/// an empty DataSet unless a caller supplies one.
		/// </summary>
		private DataSet dsPayOff = new DataSet();
		private IContainer components;
		private NordabexDataGridMoveUpDown grdServiceCategory;
		/// <summary>
		/// Stays null until PreLoadData finds a ServiceCategory table. The grid is bound to it, so
		/// grid moves and Save both work on the same row order.
		/// </summary>
		private DataTable dtbServiceType;
		private int intCompanyID;
		private bool blnProperyCall;
		private bool blnSaveRecord;
		private int intPropertyID;

		public SetupPayOffOrder()
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the layout and wires the click handlers, both ItemCheck handlers, the selected
		/// list's SelectedIndexChanged, the grid's AfterMove and the form's PermissionChanged.
		/// </summary>
		private void InitializeComponent()
		{
			components = new Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(SetupPayOffOrder));
			grpGlobalPOD = new NordabexGroupBox(components);
			lcgPayOffPriorityID = new NordabexLblComboGrp();
			grpTransactionPriorities = new NordabexGroupBox(components);
			lblSelectedPriorities = new NordabexLabel(components);
			lblAvailablePriorities = new NordabexLabel(components);
			btnTransactionPrioritiesUp = new ImageButton();
			btnTransactionPrioritiesDown = new ImageButton();
			lstSelectedPriorities = new CheckedListBox();
			btnMoveLeft = new ImageButton();
			btnMoveRight = new ImageButton();
			lstAvailablePriorities = new CheckedListBox();
			grdServiceCategory = new NordabexDataGridMoveUpDown();
			((System.ComponentModel.ISupportInitialize)eprValidate).BeginInit();
			grpGlobalPOD.SuspendLayout();
			grpTransactionPriorities.SuspendLayout();
			base.SuspendLayout();
			ocgOKCancel.Location = new System.Drawing.Point(410, 395);
			ocgOKCancel.TabIndex = 170;
			grpGlobalPOD.BackgroundImageLayout = ImageLayout.None;
			grpGlobalPOD.Controls.Add(lcgPayOffPriorityID);
			grpGlobalPOD.FlatStyle = FlatStyle.System;
			grpGlobalPOD.Location = new System.Drawing.Point(10, 10);
			grpGlobalPOD.Name = "grpGlobalPOD";
			grpGlobalPOD.Size = new System.Drawing.Size(560, 67);
			grpGlobalPOD.TabIndex = 1;
			grpGlobalPOD.TabStop = false;
			grpGlobalPOD.Tag = "grpGlobalPOD";
			grpGlobalPOD.Text = "Global payoff order details";
			grpGlobalPOD.ViewEnabled = false;
			lcgPayOffPriorityID.AddBlankRow = false;
			lcgPayOffPriorityID.ComboBoxCausesValidation = true;
			lcgPayOffPriorityID.ComboBoxDataSource = null;
			lcgPayOffPriorityID.ComboBoxDescriptionMember = "";
			lcgPayOffPriorityID.ComboBoxDisplayMember = "";
			lcgPayOffPriorityID.ComboBoxEnabled = true;
			lcgPayOffPriorityID.ComboBoxItemHeight = 13;
			lcgPayOffPriorityID.ComboBoxMaxDropDownItems = 8;
			lcgPayOffPriorityID.ComboBoxMaxLength = 0;
			lcgPayOffPriorityID.ComboBoxSelectedIndex = -1;
			lcgPayOffPriorityID.ComboBoxSelectedItem = null;
			lcgPayOffPriorityID.ComboBoxSelectedText = "";
			lcgPayOffPriorityID.ComboBoxSelectedValue = null;
			lcgPayOffPriorityID.ComboBoxShowDescription = false;
			lcgPayOffPriorityID.ComboBoxSorted = false;
			lcgPayOffPriorityID.ComboBoxTabIndex = 1;
			lcgPayOffPriorityID.ComboBoxText = "";
			lcgPayOffPriorityID.ComboBoxValueMember = "";
			lcgPayOffPriorityID.ComboBoxWidth = 278;
			lcgPayOffPriorityID.IsRequired = false;
			lcgPayOffPriorityID.LabelAlign = NordabexLblComboGrp.LabelAlignment.Left;
			lcgPayOffPriorityID.LabelTabIndex = 0;
			lcgPayOffPriorityID.LabelText = "Payoff order:";
			lcgPayOffPriorityID.LabelWidth = 67;
			lcgPayOffPriorityID.Location = new System.Drawing.Point(10, 20);
			lcgPayOffPriorityID.Name = "lcgPayOffPriorityID";
			lcgPayOffPriorityID.Size = new System.Drawing.Size(278, 37);
			lcgPayOffPriorityID.TabIndex = 10;
			lcgPayOffPriorityID.Tag = "lcgPayOffPriorityID";
			lcgPayOffPriorityID.ViewEnabled = false;
			grpTransactionPriorities.BackgroundImageLayout = ImageLayout.None;
			grpTransactionPriorities.Controls.Add(lblSelectedPriorities);
			grpTransactionPriorities.Controls.Add(lblAvailablePriorities);
			grpTransactionPriorities.Controls.Add(btnTransactionPrioritiesUp);
			grpTransactionPriorities.Controls.Add(btnTransactionPrioritiesDown);
			grpTransactionPriorities.Controls.Add(lstSelectedPriorities);
			grpTransactionPriorities.Controls.Add(btnMoveLeft);
			grpTransactionPriorities.Controls.Add(btnMoveRight);
			grpTransactionPriorities.Controls.Add(lstAvailablePriorities);
			grpTransactionPriorities.FlatStyle = FlatStyle.System;
			grpTransactionPriorities.Location = new System.Drawing.Point(10, 228);
			grpTransactionPriorities.Name = "grpTransactionPriorities";
			grpTransactionPriorities.Size = new System.Drawing.Size(560, 155);
			grpTransactionPriorities.TabIndex = 100;
			grpTransactionPriorities.TabStop = false;
			grpTransactionPriorities.Tag = "grpTransactionPriorities";
			grpTransactionPriorities.Text = "Transaction priorities";
			grpTransactionPriorities.ViewEnabled = false;
			lblSelectedPriorities.AutoSize = true;
			lblSelectedPriorities.FlatStyle = FlatStyle.System;
			lblSelectedPriorities.IsValueFromResource = true;
			lblSelectedPriorities.Location = new System.Drawing.Point(294, 20);
			lblSelectedPriorities.Name = "lblSelectedPriorities";
			lblSelectedPriorities.Size = new System.Drawing.Size(93, 13);
			lblSelectedPriorities.TabIndex = 110;
			lblSelectedPriorities.Tag = "lblSelectedPriorities";
			lblSelectedPriorities.Text = "Selected priorities:";
			lblAvailablePriorities.AutoSize = true;
			lblAvailablePriorities.FlatStyle = FlatStyle.System;
			lblAvailablePriorities.IsValueFromResource = true;
			lblAvailablePriorities.Location = new System.Drawing.Point(10, 20);
			lblAvailablePriorities.Name = "lblAvailablePriorities";
			lblAvailablePriorities.Size = new System.Drawing.Size(94, 13);
			lblAvailablePriorities.TabIndex = 70;
			lblAvailablePriorities.Tag = "lblAvailablePriorities";
			lblAvailablePriorities.Text = "Available priorities:";
			((NordabexButtonBase)btnTransactionPrioritiesUp).ActivityForm = UMSActivity.NONE;
			btnTransactionPrioritiesUp.DialogResult = DialogResult.None;
			btnTransactionPrioritiesUp.ForeColor = System.Drawing.Color.Yellow;
			btnTransactionPrioritiesUp.Image = (System.Drawing.Image)Resources.up_24;
			btnTransactionPrioritiesUp.Location = new System.Drawing.Point(521, 56);
			btnTransactionPrioritiesUp.Name = "btnTransactionPrioritiesUp";
			((NordabexButtonBase)btnTransactionPrioritiesUp).SelectNextWhenDisabled = true;
			btnTransactionPrioritiesUp.Size = new System.Drawing.Size(29, 32);
			btnTransactionPrioritiesUp.TabIndex = 150;
			btnTransactionPrioritiesUp.Tag = "btnTransactionPrioritiesUp";
			btnTransactionPrioritiesUp.Click += new EventHandler(btnTransactionPrioritiesUp_Click);
			((NordabexButtonBase)btnTransactionPrioritiesDown).ActivityForm = UMSActivity.NONE;
			btnTransactionPrioritiesDown.DialogResult = DialogResult.None;
			btnTransactionPrioritiesDown.ForeColor = System.Drawing.Color.Yellow;
			btnTransactionPrioritiesDown.Image = (System.Drawing.Image)Resources.down_24;
			btnTransactionPrioritiesDown.Location = new System.Drawing.Point(521, 93);
			btnTransactionPrioritiesDown.Name = "btnTransactionPrioritiesDown";
			((NordabexButtonBase)btnTransactionPrioritiesDown).SelectNextWhenDisabled = true;
			btnTransactionPrioritiesDown.Size = new System.Drawing.Size(29, 32);
			btnTransactionPrioritiesDown.TabIndex = 160;
			btnTransactionPrioritiesDown.Tag = "btnTransactionPrioritiesDown";
			btnTransactionPrioritiesDown.Click += new EventHandler(btnTransactionPrioritiesDown_Click);
			lstSelectedPriorities.CheckOnClick = true;
			lstSelectedPriorities.Location = new System.Drawing.Point(290, 36);
			lstSelectedPriorities.Name = "lstSelectedPriorities";
			lstSelectedPriorities.ScrollAlwaysVisible = true;
			lstSelectedPriorities.Size = new System.Drawing.Size(221, 109);
			lstSelectedPriorities.TabIndex = 140;
			lstSelectedPriorities.Tag = "lstSelectedPriorities";
			lstSelectedPriorities.SelectedIndexChanged += new EventHandler(lstSelectedPriorities_SelectedIndexChanged);
			lstSelectedPriorities.ItemCheck += new ItemCheckEventHandler(lstSelectedPriorities_ItemCheck);
			((NordabexButtonBase)btnMoveLeft).ActivityForm = UMSActivity.NONE;
			btnMoveLeft.DialogResult = DialogResult.None;
			btnMoveLeft.ForeColor = System.Drawing.Color.Yellow;
			btnMoveLeft.Image = (System.Drawing.Image)NORDABEX.UMS.FWK.UI.Properties.Resources.back_24;
			btnMoveLeft.Location = new System.Drawing.Point(241, 93);
			btnMoveLeft.Name = "btnMoveLeft";
			((NordabexButtonBase)btnMoveLeft).SelectNextWhenDisabled = true;
			btnMoveLeft.Size = new System.Drawing.Size(40, 27);
			btnMoveLeft.TabIndex = 130;
			btnMoveLeft.Tag = "btnImageMoveLeft";
			btnMoveLeft.Text = "<<";
			btnMoveLeft.Click += new EventHandler(btnMoveLeft_Click);
			((NordabexButtonBase)btnMoveRight).ActivityForm = UMSActivity.NONE;
			btnMoveRight.DialogResult = DialogResult.None;
			btnMoveRight.ForeColor = System.Drawing.Color.Yellow;
			btnMoveRight.Image = (System.Drawing.Image)NORDABEX.UMS.FWK.UI.Properties.Resources.next_24;
			btnMoveRight.Location = new System.Drawing.Point(241, 61);
			btnMoveRight.Name = "btnMoveRight";
			((NordabexButtonBase)btnMoveRight).SelectNextWhenDisabled = true;
			btnMoveRight.Size = new System.Drawing.Size(40, 27);
			btnMoveRight.TabIndex = 120;
			btnMoveRight.Tag = "btnImageMoveRight";
			btnMoveRight.Text = ">>";
			btnMoveRight.Click += new EventHandler(btnMoveRight_Click);
			lstAvailablePriorities.CheckOnClick = true;
			lstAvailablePriorities.Location = new System.Drawing.Point(10, 36);
			lstAvailablePriorities.Name = "lstAvailablePriorities";
			lstAvailablePriorities.ScrollAlwaysVisible = true;
			lstAvailablePriorities.Size = new System.Drawing.Size(221, 109);
			lstAvailablePriorities.TabIndex = 110;
			lstAvailablePriorities.Tag = "lstAvailablePriorities";
			lstAvailablePriorities.ItemCheck += new ItemCheckEventHandler(lstAvailablePriorities_ItemCheck);
			grdServiceCategory.AddBtnTag = "NordabexAddBtn";
			grdServiceCategory.AddBtnText = "";
			grdServiceCategory.btnMoveDownLocation = new System.Drawing.Point(520, 70);
			grdServiceCategory.btnMoveFristLocation = new System.Drawing.Point(520, 10);
			grdServiceCategory.btnMoveLastLocation = new System.Drawing.Point(520, 130);
			grdServiceCategory.btnMoveUpLocation = new System.Drawing.Point(520, 30);
			grdServiceCategory.DataMember = "";
			grdServiceCategory.DataSource = null;
			grdServiceCategory.DeleteBtnTag = "NordabexDeleteBtn";
			grdServiceCategory.DeleteBtnText = "";
			grdServiceCategory.DeleteTitleID = 0;
			grdServiceCategory.DialogButtons = MessageBoxButtons.YesNo;
			grdServiceCategory.DialogDefaultButton = MessageBoxDefaultButton.Button1;
			grdServiceCategory.DialogIcon = MessageBoxIcon.Question;
			grdServiceCategory.EditBtnTag = "NordabexEditBtn";
			grdServiceCategory.EditBtnText = "";
			grdServiceCategory.EnableMultipleSelection = false;
			grdServiceCategory.FlatMode = false;
			grdServiceCategory.GridSize = new System.Drawing.Size(505, 90);
			grdServiceCategory.GroupBoxTag = "grdServiceCategory";
			grdServiceCategory.GroupSize = new System.Drawing.Size(560, 120);
			grdServiceCategory.HeaderTextID = 0;
			grdServiceCategory.IsColumnResized = false;
			grdServiceCategory.Location = new System.Drawing.Point(0, 83);
			grdServiceCategory.MessageID = 132;
			grdServiceCategory.MoveDownbtnEnabled = false;
			grdServiceCategory.MoveFristbtnEnabled = false;
			grdServiceCategory.MoveFristbtnVisible = false;
			grdServiceCategory.MoveLastbtnEnabled = false;
			grdServiceCategory.MoveLastbtnVisible = false;
			grdServiceCategory.MoveUpbtnEnabled = false;
			grdServiceCategory.Name = "grdServiceCategory";
			grdServiceCategory.Position = -1;
			grdServiceCategory.PrimaryKey = null;
			grdServiceCategory.ReadOnly = true;
			grdServiceCategory.SelectionMode = GridSelectionMode.Single;
			grdServiceCategory.Size = new System.Drawing.Size(577, 139);
			grdServiceCategory.TabIndex = 60;
			grdServiceCategory.TableName = null;
			grdServiceCategory.TriBtnLocation = new System.Drawing.Point(225, 95);
			grdServiceCategory.TriButtonAlignment = ButtonAlignment.Bottom;
			grdServiceCategory.WillNotifyStateChange = true;
			grdServiceCategory.AfterMove += new DataGridMoveHandler(grdServiceCategory_AfterMove);
			AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			base.ClientSize = new System.Drawing.Size(575, 425);
			base.Controls.Add(grpTransactionPriorities);
			base.Controls.Add(grpGlobalPOD);
			base.Controls.Add(grdServiceCategory);
			base.Name = "SetupPayOffOrder";
			base.Text = "Setup Payoff Order ";
			base.PermissionChanged += new PermissionChangedHandler(PayOffOrder_PermissionChanged);
			base.Controls.SetChildIndex(grdServiceCategory, 0);
			base.Controls.SetChildIndex(ocgOKCancel, 0);
			base.Controls.SetChildIndex(grpGlobalPOD, 0);
			base.Controls.SetChildIndex(grpTransactionPriorities, 0);
			((System.ComponentModel.ISupportInitialize)eprValidate).EndInit();
			grpGlobalPOD.ResumeLayout(false);
			grpTransactionPriorities.ResumeLayout(false);
			grpTransactionPriorities.PerformLayout();
			base.ResumeLayout(false);
		}

		/// <summary>
		/// Chooses between the company and the property prepopulate call in PreLoadData, and
		/// between the remote save and the merge into PayOffOrder in Save.
		/// </summary>
		public bool CallFromPropertyScreen
		{
			get
			{
				return blnProperyCall;
			}
			set
			{
				blnProperyCall = value;
			}
		}

		/// <summary>
		/// In property mode Save merges the company, service and selected-priority tables into this
		/// set instead of calling the server.
		/// </summary>
		public DataSet PayOffOrder
		{
			get
			{
				return dsPayOff;
			}
			set
			{
				dsPayOff = value;
			}
		}

		/// <summary>
		/// Set to true only by Save's property path; nothing in this form resets it, so a caller
		/// can read it after the dialog closes.
		/// </summary>
		public bool SaveRecord
		{
			get
			{
				return blnSaveRecord;
			}
			set
			{
				blnSaveRecord = value;
			}
		}

		/// <summary>
		/// Passed to PayoffPropertyPrePopulate; it is read only when CallFromPropertyScreen is
		/// true.
		/// </summary>
		public int PropertyID
		{
			get
			{
				return intPropertyID;
			}
			set
			{
				intPropertyID = value;
			}
		}

		/// <summary>
		/// Binds the combo only when payoff options exist. It preselects the company's current
		/// PayOffPriorityID from the first company row, so an empty company table leaves nothing
		/// selected.
		/// </summary>
		private void CreateComboBox()
		{
			if (dtbPayoffOrder.Rows.Count > 0)
			{
				lcgPayOffPriorityID.ComboBoxDataSource = dtbPayoffOrder.DefaultView;
				lcgPayOffPriorityID.ComboBoxValueMember = "PayOffPriorityID";
				lcgPayOffPriorityID.ComboBoxDisplayMember = "PayOffPriority";
				if (dtbCompanyDetails.Rows.Count > 0)
				{
					lcgPayOffPriorityID.ComboBoxSelectedValue = dtbCompanyDetails.Rows[0]["PayOffPriorityID"];
				}
			}
		}

		/// <summary>
		/// Makes the available list exclude anything already selected by comparing first-column
		/// values as strings. For example, available 1,2,3 with selected 2 leaves 1,3. Matching
		/// rows are collected first and removed afterwards, because removing rows while indexing
		/// them would shift later rows past the loop.
		/// </summary>
		private void GetFeeType()
		{
			ArrayList arrayList = new ArrayList();
			for (int i = 0; i < dtbFeeTypeDetails.Rows.Count; i++)
			{
				for (int j = 0; j < dtbSelectedPrioritiesDetails.Rows.Count; j++)
				{
					if (dtbFeeTypeDetails.Rows[i][0].ToString().Equals(dtbSelectedPrioritiesDetails.Rows[j][0].ToString()))
					{
						arrayList.Add(dtbFeeTypeDetails.Rows[i]);
					}
				}
			}
			foreach (DataRow row in arrayList)
			{
				dtbFeeTypeDetails.Rows.Remove(row);
			}
			dtbFeeTypeDetails.AcceptChanges();
			lstAvailablePriorities.DataSource = dtbFeeTypeDetails;
			lstAvailablePriorities.ValueMember = "FeeTypeID";
			lstAvailablePriorities.DisplayMember = "FeeType";
		}

		/// <summary>
		/// Binds the selected list straight to the field table, so the list order is the table
		/// order.
		/// </summary>
		private void GetSelectedPriorities()
		{
			lstSelectedPriorities.DataSource = dtbSelectedPrioritiesDetails;
			lstSelectedPriorities.ValueMember = "FeeTypeID";
			lstSelectedPriorities.DisplayMember = "FeeType";
		}

		/// <summary>
		/// Rewrites each DateAltered as an invariant sortable string in the pattern
		/// yyyy-MM-ddTHH:mm:ss. Parse uses the current culture, and an empty or DBNull value makes
		/// it throw, which lands in PreLoadData's catch blocks.
		/// </summary>
		private void DateAlteredChange(DataTable dtbChange)
		{
			if (dtbChange.Columns.Contains("DateAltered"))
			{
				foreach (DataRow item in dtbChange.Rows)
				{
					item.BeginEdit();
					item["DateAltered"] = DateTime.Parse(item["DateAltered"].ToString()).ToString("s", DateTimeFormatInfo.InvariantInfo);
					item.EndEdit();
				}
			}
		}

		/// <summary>
		/// Returns false after showing a message box if any step throws. The grid's HeaderKey is
		/// formed from the form name and the grid name.
		/// </summary>
		public override bool PreLoadData()
		{
			try
			{
				grdServiceCategory.Grid.Size = new System.Drawing.Size(505, 90);
				grdServiceCategory.DeleteBtnVisible = false;
				grdServiceCategory.AddBtnVisible = false;
				grdServiceCategory.EditBtnVisible = false;
				grdServiceCategory.Grid.HeaderKey = $"{base.Name}{"."}{grdServiceCategory.Name}";
				intCompanyID = NORDABEXInit.CompanyID;
				// The two calls differ only in whether PropertyID narrows the data; both return
				// tables under the same names.
				if (!CallFromPropertyScreen)
				{
					dsSetupPayOrder = RemoteObjects.Invoke<ICompanyUtils, DataSet>((ICompanyUtils objSetupPayOrderUtils) => objSetupPayOrderUtils.PayoffPrePopulate(NORDABEXInit.CompanyID));
				}
				else
				{
					dsSetupPayOrder = RemoteObjects.Invoke<ICompanyUtils, DataSet>((ICompanyUtils objSetupPayOrderUtils) => objSetupPayOrderUtils.PayoffPropertyPrePopulate(NORDABEXInit.CompanyID, intPropertyID));
				}
				base.Text = base.Text + " - [" + NORDABEXInit.Company.ToString() + "]";
				// Each table is taken only if present; a missing table leaves the field as the
				// empty table it was created as.
				if (dsSetupPayOrder.Tables["PayOffOrder"] != null)
				{
					dtbPayoffOrder = dsSetupPayOrder.Tables["PayOffOrder"];
					_ = dsSetupPayOrder.Tables["PayOffOrder"].Rows.Count;
					DateAlteredChange(dtbPayoffOrder);
				}
				if (dsSetupPayOrder.Tables["Company"] != null)
				{
					dtbCompanyDetails = dsSetupPayOrder.Tables["Company"];
					DateAlteredChange(dtbCompanyDetails);
				}
				if (dsSetupPayOrder.Tables["AvailPriority"] != null)
				{
					dtbFeeTypeDetails = dsSetupPayOrder.Tables["AvailPriority"];
					DateAlteredChange(dtbFeeTypeDetails);
				}
				if (dsSetupPayOrder.Tables["SelectedPriority"] != null)
				{
					dtbSelectedPrioritiesDetails = dsSetupPayOrder.Tables["SelectedPriority"];
					DateAlteredChange(dtbSelectedPrioritiesDetails);
				}
				// The style maps to the table named ServiceCategory, so it has to exist before the
				// grid gets its DataSource for the columns to follow it.
				ApplyGridStyle();
				if (dsSetupPayOrder.Tables["ServiceCategory"] != null)
				{
					dtbServiceType = dsSetupPayOrder.Tables["ServiceCategory"];
					grdServiceCategory.DataSource = dtbServiceType;
				}
				// GetFeeType filters the available list against the selected priorities, so the
				// selected table has to be loaded above before this runs.
				CreateComboBox();
				GetFeeType();
				GetSelectedPriorities();
				if (base.FormMode != FormModes.View)
				{
					ServiceBtnEnableStatus();
					SelectBtnEnableStatus();
				}
				// With no service categories the form is shown, the combo is disabled and message
				// 226 is displayed, but the method still returns true. If the ServiceCategory
				// table was absent, this line throws and the general catch returns false.
				if (dtbServiceType.Rows.Count == 0)
				{
					base.Visible = true;
					lcgPayOffPriorityID.ComboBoxEnabled = false;
					MessageBox.Show(Globalization.GetMessage(226.ToString()), base.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
				else
				{
					lcgPayOffPriorityID.ComboBoxEnabled = true;
				}
				if (base.FormMode == FormModes.View)
				{
					lcgPayOffPriorityID.ComboBoxEnabled = false;
				}
				// Nothing is checked yet, so both move buttons start disabled whatever the earlier
				// status calls set.
				btnMoveLeft.Enabled = false;
				btnMoveRight.Enabled = false;
				// Disables the grid's three-button controls by exact type match, leaving only its
				// move buttons.
				foreach (Control control in grdServiceCategory.Grid.Controls)
				{
					if (control.GetType() == typeof(NordabexTriBtn))
					{
						control.Enabled = false;
					}
				}
				return true;
			}
			catch (FacadeException ex)
			{
				MessageBox.Show(base.Owner, ex.Message, base.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				_ = ex.ErrorCode;
				return false;
			}
			catch (Exception ex)
			{
				MessageBox.Show(base.Owner, CustomMessage.Get(ex), base.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return false;
			}
		}

		/// <summary>
		/// Acts only when exactly one selected item is checked. For example, with 4 items and item
		/// 0 checked, Up is disabled and Down is enabled; if item 3 is checked, Down is disabled.
		/// With zero or several items checked, both are disabled.
		/// </summary>
		private void SelectBtnEnableStatus()
		{
			if (lstSelectedPriorities.Items.Count > 0 && lstSelectedPriorities.CheckedItems.Count == 1)
			{
				if (lstSelectedPriorities.GetItemCheckState(0) == CheckState.Checked)
				{
					btnTransactionPrioritiesUp.Enabled = false;
				}
				else if (base.FormMode != FormModes.View)
				{
					btnTransactionPrioritiesUp.Enabled = true;
				}
				if (lstSelectedPriorities.GetItemCheckState(lstSelectedPriorities.Items.Count - 1) == CheckState.Checked)
				{
					btnTransactionPrioritiesDown.Enabled = false;
				}
				else if (base.FormMode != FormModes.View)
				{
					btnTransactionPrioritiesDown.Enabled = true;
					btnMoveLeft.Enabled = true;
				}
			}
			else
			{
				btnTransactionPrioritiesUp.Enabled = false;
				btnTransactionPrioritiesDown.Enabled = false;
			}
		}

		private void ServiceBtnEnableStatus()
		{
		}

		/// <summary>
		/// Enables each move button when its source list has at least one checked item and the form
		/// is not in View mode.
		/// </summary>
		private void MoveLeftRightStateSet()
		{
			if (lstAvailablePriorities.CheckedItems.Count >= 1 && base.FormMode != FormModes.View)
			{
				btnMoveRight.Enabled = true;
			}
			else
			{
				btnMoveRight.Enabled = false;
			}
			if (lstSelectedPriorities.CheckedItems.Count >= 1 && base.FormMode != FormModes.View)
			{
				btnMoveLeft.Enabled = true;
			}
			else
			{
				btnMoveLeft.Enabled = false;
			}
		}

		/// <summary>
		/// Moves every checked available fee type to the end of the selected list, matching rows by
		/// FeeTypeID as a string. It works on copies of both bound tables, then rebinds both lists
		/// and stores the copies back in the fields.
		/// </summary>
		private void btnMoveRight_Click(object sender, EventArgs e)
		{
			// Disabled up front when a single item remains, since moving it leaves the list empty.
			if (lstAvailablePriorities.Items.Count == 1)
			{
				btnMoveRight.Enabled = false;
			}
			try
			{
				if (lstSelectedPriorities.DataSource != null)
				{
					DataTable availableTable = ((DataTable)lstAvailablePriorities.DataSource).Copy();
					DataTable selectedTable = ((DataTable)lstSelectedPriorities.DataSource).Copy();
					// Iterating a further copy lets rows be removed from availableTable inside the loop
					// without invalidating the enumerator.
					foreach (DataRow dataRow in availableTable.Copy().Rows)
					{
						// For each available row, the inner loop looks for a checked item with the
						// same FeeTypeID and stops at the first match, so each row moves at most
						// once.
						foreach (DataRowView checkedItem in lstAvailablePriorities.CheckedItems)
						{
							if (!(checkedItem["FeeTypeID"].ToString() == dataRow["FeeTypeID"].ToString()))
							{
								continue;
							}
							// The filter is built by concatenation, for example FeeTypeID = 5, so
							// it expects a numeric-looking ID.
							DataRow[] array = availableTable.Select("FeeTypeID = " + checkedItem["FeeTypeID"].ToString());
							if (array.Length != 0)
							{
								availableTable.Rows.Remove(array[0]);
								availableTable.AcceptChanges();
								selectedTable.ImportRow(dataRow);
								selectedTable.AcceptChanges();
								break;
							}
						}
					}
					// Setting DataSource to null first makes the list reload from the new table
					// instead of keeping its old item set.
					lstSelectedPriorities.DataSource = null;
					lstSelectedPriorities.DataSource = selectedTable;
					lstSelectedPriorities.DisplayMember = "FeeType";
					lstSelectedPriorities.ValueMember = "FeeTypeID";
					lstAvailablePriorities.DataSource = null;
					lstAvailablePriorities.DataSource = availableTable;
					lstAvailablePriorities.DisplayMember = "FeeType";
					lstAvailablePriorities.ValueMember = "FeeTypeID";
				}
				else
				{
					// With no selected binding yet, an empty table with the available schema is
					// built to receive the moved rows.
					DataTable availableTable = ((DataTable)lstAvailablePriorities.DataSource).Copy();
					DataTable selectedTable = availableTable.Copy();
					selectedTable.Clear();
					foreach (DataRowView checkedItem in lstAvailablePriorities.CheckedItems)
					{
						foreach (DataRow dataRow in availableTable.Copy().Rows)
						{
							if (!(checkedItem["FeeTypeID"].ToString() == dataRow["FeeTypeID"].ToString()))
							{
								continue;
							}
							DataRow[] array = availableTable.Select("FeeTypeID = " + checkedItem["FeeTypeID"].ToString());
							if (array.Length != 0)
							{
								availableTable.Rows.Remove(array[0]);
								availableTable.AcceptChanges();
								selectedTable.ImportRow(dataRow);
								selectedTable.AcceptChanges();
								break;
							}
						}
					}
					lstSelectedPriorities.DataSource = null;
					lstSelectedPriorities.DataSource = selectedTable;
					lstSelectedPriorities.DisplayMember = "FeeType";
					lstSelectedPriorities.ValueMember = "FeeTypeID";
					lstAvailablePriorities.DataSource = null;
					lstAvailablePriorities.DataSource = availableTable;
					lstAvailablePriorities.DisplayMember = "FeeType";
					lstAvailablePriorities.ValueMember = "FeeTypeID";
				}
				// EnableDisableButtons works from row counts; MoveLeftRightStateSet runs right
				// after and has the final say, based on checked counts.
				EnableDisableButtons();
				MoveLeftRightStateSet();
				NotifyStateChange();
				// The fields get further copies, so later moves and Save read the new split but
				// not the tables the lists are bound to.
				dtbFeeTypeDetails = ((DataTable)lstAvailablePriorities.DataSource).Copy();
				dtbSelectedPrioritiesDetails = ((DataTable)lstSelectedPriorities.DataSource).Copy();
			}
			catch (FacadeException ex)
			{
				MessageBox.Show(this, ex.Message, base.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, CustomMessage.Get(ex), base.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		private void MoveMultipleItemsToRight()
		{
			try
			{
				int[] checkedIndices = new int[lstAvailablePriorities.CheckedIndices.Count];
				lstAvailablePriorities.CheckedIndices.CopyTo(checkedIndices, 0);
				DataTable dataTable = dtbFeeTypeDetails.Copy();
				DataTable availableCopy = dtbFeeTypeDetails.Copy();
				foreach (int checkedIndex in checkedIndices)
				{
					int count = lstSelectedPriorities.Items.Count;
					int selectedIndex = lstAvailablePriorities.SelectedIndex;
					if (!(lstAvailablePriorities.Text != ""))
					{
						continue;
					}
					string text = availableCopy.Rows[checkedIndex][0].ToString();
					int matchIndex = 0;
					for (int j = 0; j < count; j++)
					{
						if (dtbSelectedPrioritiesDetails.Rows[j][0].ToString().Equals(text))
						{
							break;
						}
						matchIndex++;
					}
					if (dtbSelectedPrioritiesDetails.Rows.Count > 0)
					{
						if (matchIndex.Equals(count))
						{
							for (int k = 0; k < dtbFeeTypeDetails.Rows.Count; k++)
							{
								if (dataTable.Rows[checkedIndex][0].ToString().Equals(dtbFeeTypeDetails.Rows[k][0].ToString()))
								{
									DataRow row = dtbFeeTypeDetails.Rows[k];
									dtbFeeTypeDetails.Rows.Remove(row);
									dtbFeeTypeDetails.AcceptChanges();
									lstAvailablePriorities.DataSource = dtbFeeTypeDetails;
									lstAvailablePriorities.ValueMember = "FeeTypeID";
									lstAvailablePriorities.DisplayMember = "FeeType";
									lstAvailablePriorities.Refresh();
								}
							}
							if (dtbSelectedPrioritiesDetails.Rows.Count > 0)
							{
								DataRow dataRow = dtbSelectedPrioritiesDetails.NewRow();
								dataRow[0] = dataTable.Rows[checkedIndex][0];
								dataRow[1] = dataTable.Rows[checkedIndex][1].ToString();
								dtbSelectedPrioritiesDetails.Rows.InsertAt(dataRow, count + 1);
								dtbSelectedPrioritiesDetails.AcceptChanges();
								lstSelectedPriorities.DataSource = dtbSelectedPrioritiesDetails;
								lstSelectedPriorities.ValueMember = "FeeTypeID";
								lstSelectedPriorities.DisplayMember = "FeeType";
								btnTransactionPrioritiesUp.Enabled = true;
								btnTransactionPrioritiesDown.Enabled = true;
								btnMoveLeft.Enabled = true;
							}
							else
							{
								DataSet dataSet = new DataSet("SelectedPriorites");
								DataTable newSelectedTable = new DataTable("SP");
								DataColumn column = new DataColumn("FeeTypeID");
								DataColumn feeTypeColumn = new DataColumn("FeeType");
								newSelectedTable.Columns.Add(column);
								newSelectedTable.Columns.Add(feeTypeColumn);
								dataSet.Tables.Add(newSelectedTable);
								DataRow dataRow = newSelectedTable.NewRow();
								dataRow[0] = dataTable.Rows[selectedIndex][0];
								dataRow[1] = dataTable.Rows[selectedIndex][1].ToString();
								newSelectedTable.Rows.InsertAt(dataRow, count + 1);
								newSelectedTable.AcceptChanges();
								dtbSelectedPrioritiesDetails = newSelectedTable.Copy();
								lstSelectedPriorities.DataSource = dtbSelectedPrioritiesDetails.DefaultView;
								lstSelectedPriorities.ValueMember = "FeeTypeID";
								lstSelectedPriorities.DisplayMember = "FeeType";
								btnTransactionPrioritiesUp.Enabled = true;
								btnTransactionPrioritiesDown.Enabled = true;
								btnMoveLeft.Enabled = true;
							}
							continue;
						}
						for (int l = 0; l < dtbFeeTypeDetails.Rows.Count; l++)
						{
							if (dataTable.Rows[checkedIndex][0].ToString().Equals(dtbFeeTypeDetails.Rows[l][0].ToString()))
							{
								DataRow row = dtbFeeTypeDetails.Rows[l];
								dtbFeeTypeDetails.Rows.Remove(row);
								dtbFeeTypeDetails.AcceptChanges();
								lstAvailablePriorities.DataSource = dtbFeeTypeDetails.DefaultView;
								lstAvailablePriorities.ValueMember = "FeeTypeID";
								lstAvailablePriorities.DisplayMember = "FeeType";
								lstAvailablePriorities.Refresh();
							}
						}
						continue;
					}
					DataRow removedRow = dtbFeeTypeDetails.Rows[selectedIndex];
					removedRow[0] = dtbFeeTypeDetails.Rows[selectedIndex][0];
					removedRow[1] = dtbFeeTypeDetails.Rows[selectedIndex][1].ToString();
					dtbFeeTypeDetails.Rows.Remove(removedRow);
					dtbFeeTypeDetails.AcceptChanges();
					lstAvailablePriorities.DataSource = dtbFeeTypeDetails.DefaultView;
					lstAvailablePriorities.ValueMember = "FeeTypeID";
					lstAvailablePriorities.DisplayMember = "FeeType";
					lstAvailablePriorities.Refresh();
					DataSet selectedSet = new DataSet("SelectedPriorites");
					DataTable selectedTable = new DataTable("SelectedPriorities");
					DataColumn selectedIdColumn = new DataColumn("FeeTypeID");
					DataColumn selectedFeeTypeColumn = new DataColumn("FeeType");
					selectedTable.Columns.Add(selectedIdColumn);
					selectedTable.Columns.Add(selectedFeeTypeColumn);
					selectedSet.Tables.Add(selectedTable);
					DataRow newRow = selectedTable.NewRow();
					newRow[0] = dataTable.Rows[selectedIndex][0];
					newRow[1] = dataTable.Rows[selectedIndex][1].ToString();
					selectedTable.Rows.InsertAt(newRow, count + 1);
					selectedTable.AcceptChanges();
					dtbSelectedPrioritiesDetails = selectedTable.Copy();
					lstSelectedPriorities.DataSource = dtbSelectedPrioritiesDetails.DefaultView;
					lstSelectedPriorities.ValueMember = "FeeTypeID";
					lstSelectedPriorities.DisplayMember = "FeeType";
					btnTransactionPrioritiesUp.Enabled = true;
					btnTransactionPrioritiesDown.Enabled = true;
					btnMoveLeft.Enabled = true;
				}
			}
			catch (FacadeException ex)
			{
				MessageBox.Show(this, ex.Message, base.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, CustomMessage.Get(ex), base.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		/// <summary>
		/// Mirrors the right move: checked selected rows are removed from a copy of the selected
		/// table and appended to a copy of the available table, then both lists are rebound and the
		/// fields refreshed.
		/// </summary>
		private void btnMoveLeft_Click(object sender, EventArgs e)
		{
			try
			{
				// Disabled up front when the last selected item is about to leave.
				if (lstSelectedPriorities.Items.Count == 1)
				{
					btnMoveLeft.Enabled = false;
				}
				if (lstSelectedPriorities.DataSource != null)
				{
					DataTable availableTable = ((DataTable)lstAvailablePriorities.DataSource).Copy();
					DataTable selectedTable = ((DataTable)lstSelectedPriorities.DataSource).Copy();
					// Looping over a further copy lets rows be removed from selectedTable without
					// breaking the enumeration.
					foreach (DataRow dataRow in selectedTable.Copy().Rows)
					{
						foreach (DataRowView checkedItem in lstSelectedPriorities.CheckedItems)
						{
							if (!(checkedItem["FeeTypeID"].ToString() == dataRow["FeeTypeID"].ToString()))
							{
								continue;
							}
							DataRow[] array = selectedTable.Select("FeeTypeID = " + checkedItem["FeeTypeID"].ToString());
							if (array.Length != 0)
							{
								selectedTable.Rows.Remove(array[0]);
								selectedTable.AcceptChanges();
								availableTable.ImportRow(dataRow);
								availableTable.AcceptChanges();
								break;
							}
						}
					}
					// Rebinding via null forces both lists to reload from the new copies.
					lstSelectedPriorities.DataSource = null;
					lstSelectedPriorities.DataSource = selectedTable;
					lstSelectedPriorities.DisplayMember = "FeeType";
					lstSelectedPriorities.ValueMember = "FeeTypeID";
					lstAvailablePriorities.DataSource = null;
					lstAvailablePriorities.DataSource = availableTable;
					lstAvailablePriorities.DisplayMember = "FeeType";
					lstAvailablePriorities.ValueMember = "FeeTypeID";
				}
				else
				{
					DataTable availableTable = ((DataTable)lstAvailablePriorities.DataSource).Copy();
					DataTable selectedTable = availableTable.Copy();
					selectedTable.Clear();
					foreach (DataRow dataRow in selectedTable.Copy().Rows)
					{
						foreach (DataRowView checkedItem in lstSelectedPriorities.CheckedItems)
						{
							if (!(checkedItem["FeeTypeID"].ToString() == dataRow["FeeTypeID"].ToString()))
							{
								continue;
							}
							DataRow[] array = selectedTable.Select("FeeTypeID = " + checkedItem["FeeTypeID"].ToString());
							if (array.Length != 0)
							{
								selectedTable.Rows.Remove(array[0]);
								selectedTable.AcceptChanges();
								availableTable.ImportRow(dataRow);
								availableTable.AcceptChanges();
								break;
							}
						}
					}
					lstSelectedPriorities.DataSource = null;
					lstSelectedPriorities.DataSource = selectedTable;
					lstSelectedPriorities.DisplayMember = "FeeType";
					lstSelectedPriorities.ValueMember = "FeeTypeID";
					lstAvailablePriorities.DataSource = null;
					lstAvailablePriorities.DataSource = availableTable;
					lstAvailablePriorities.DisplayMember = "FeeType";
					lstAvailablePriorities.ValueMember = "FeeTypeID";
				}
				// The same state refresh as the right move, so button states match the new list
				// contents.
				EnableDisableButtons();
				MoveLeftRightStateSet();
				NotifyStateChange();
				dtbFeeTypeDetails = ((DataTable)lstAvailablePriorities.DataSource).Copy();
				dtbSelectedPrioritiesDetails = ((DataTable)lstSelectedPriorities.DataSource).Copy();
			}
			catch (FacadeException ex)
			{
				MessageBox.Show(this, ex.Message, base.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, CustomMessage.Get(ex), base.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		/// <summary>
		/// Finds the last checked item but moves only when exactly one is checked.
		/// SelectBtnEnableStatus keeps this button disabled when that item is first, so index - 1
		/// stays in range when it is used normally.
		/// </summary>
		private void btnTransactionPrioritiesUp_Click(object sender, EventArgs e)
		{
			try
			{
				int index = 0;
				for (int i = 0; i < lstSelectedPriorities.Items.Count; i++)
				{
					if (lstSelectedPriorities.GetItemCheckState(i) == CheckState.Checked)
					{
						index = i;
					}
				}
				if (lstSelectedPriorities.CheckedIndices.Count == 1)
				{
					MoveUpDown(index, blnDirectionUp: true);
				}
			}
			catch (FacadeException ex)
			{
				MessageBox.Show(this, ex.Message, base.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, CustomMessage.Get(ex), base.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		/// <summary>
		/// Same search as Up; the button is disabled when the checked item is last, keeping index +
		/// 1 within the list.
		/// </summary>
		private void btnTransactionPrioritiesDown_Click(object sender, EventArgs e)
		{
			try
			{
				int index = 0;
				for (int i = 0; i < lstSelectedPriorities.Items.Count; i++)
				{
					if (lstSelectedPriorities.GetItemCheckState(i) == CheckState.Checked)
					{
						index = i;
					}
				}
				if (lstSelectedPriorities.CheckedIndices.Count == 1)
				{
					MoveUpDown(index, blnDirectionUp: false);
				}
			}
			catch (FacadeException ex)
			{
				MessageBox.Show(this, ex.Message, base.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, CustomMessage.Get(ex), base.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		/// <summary>
		/// Moves one row of dtbSelectedPrioritiesDetails by copying its values into a new row,
		/// removing the original and inserting the copy at the neighbouring index. For example,
		/// with A,B,C,D, moving B down removes index 1, giving A,C,D, then inserts at 2, giving
		/// A,C,B,D.
		/// </summary>
		private void MoveUpDown(int index, bool blnDirectionUp)
		{
			try
			{
				int newIndex = 0;
				int checkedIndex = 0;
				newIndex = (blnDirectionUp ? (index - 1) : (index + 1));
				// Clears selection on every unchecked item and then selects the checked one, so
				// the single selection follows the check.
				for (int i = 0; i < lstSelectedPriorities.Items.Count; i++)
				{
					if (lstSelectedPriorities.GetItemCheckState(i) == CheckState.Checked)
					{
						checkedIndex = i;
					}
					else
					{
						lstSelectedPriorities.SetSelected(i, value: false);
					}
				}
				lstSelectedPriorities.SetSelected(checkedIndex, value: true);
				// The values are copied column by column because the original row is removed just
				// below.
				DataRow dataRow = dtbSelectedPrioritiesDetails.NewRow();
				for (int j = 0; j < dtbSelectedPrioritiesDetails.Columns.Count; j++)
				{
					dataRow[j] = dtbSelectedPrioritiesDetails.Rows[index][j];
				}
				// Removing before inserting keeps newIndex correct: after RemoveAt(2), InsertAt(1)
				// lands the copy ahead of the old row 1.
				dtbSelectedPrioritiesDetails.Rows.RemoveAt(index);
				dtbSelectedPrioritiesDetails.Rows.InsertAt(dataRow, newIndex);
				dtbSelectedPrioritiesDetails.AcceptChanges();
				// The list is rebound to the field table directly, so it now shows the new order.
				lstSelectedPriorities.DataSource = dtbSelectedPrioritiesDetails;
				lstSelectedPriorities.Refresh();
				lstSelectedPriorities.SelectionMode = SelectionMode.One;
				// The check stays on the old position after rebinding, so it is cleared there and
				// moved to newIndex to follow the row.
				if (lstSelectedPriorities.GetItemCheckState(index) == CheckState.Checked)
				{
					lstSelectedPriorities.SetItemChecked(index, value: false);
				}
				// Re-checking at newIndex raises lstSelectedPriorities_ItemCheck, which updates
				// the left-move button.
				lstSelectedPriorities.SelectedIndex = newIndex;
				lstSelectedPriorities.SetItemChecked(newIndex, value: true);
				SelectBtnEnableStatus();
				NotifyStateChange();
			}
			catch (FacadeException ex)
			{
				MessageBox.Show(this, ex.Message, base.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, CustomMessage.Get(ex), base.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		/// <summary>
		/// Returns true on success; any exception shows a message and returns false, leaving the
		/// server and PayOffOrder untouched.
		/// </summary>
		protected override bool Save()
		{
			try
			{
				// Adds the save-only columns before the copy below, so the copy has them to fill.
				AddColumnsToSelectedPriorities();
				// Assumes the company table has a first row; if it is empty, this indexer throws
				// and Save returns false.
				dtbCompanyDetails.Rows[0]["CompanyID"] = intCompanyID.ToString();
				dtbCompanyDetails.Rows[0]["UserAltered"] = NORDABEXInit.UserIDNo.ToString();
				if (!dtbCompanyDetails.Columns.Contains("PayOffPriorityID"))
				{
					dtbCompanyDetails.Columns.Add("PayOffPriorityID");
				}
				// A null combo value becomes an empty string through Convert.ToString.
				dtbCompanyDetails.Rows[0]["PayOffPriorityID"] = Convert.ToString(lcgPayOffPriorityID.ComboBoxSelectedValue);
				DataTable dataTable = dtbSelectedPrioritiesDetails.Copy();
				// Service categories are numbered 1..n by their current grid order, overwriting
				// any numbers written by grdServiceCategory_AfterMove.
				for (int i = 0; i <= dtbServiceType.Rows.Count - 1; i++)
				{
					dtbServiceType.Rows[i]["PayOffOrder"] = i + 1;
					dtbServiceType.Rows[i]["UserAltered"] = NORDABEXInit.UserIDNo;
				}
				dtbServiceType.AcceptChanges();
				// Fee priorities are numbered by list order: if the list reads A,C,B, they get
				// FeePriorityNo 1, 2 and 3. The same user, company and constant FormMode and
				// FeePriorityID values go on every row.
				if (dtbSelectedPrioritiesDetails.Rows.Count > 0)
				{
					for (int j = 0; j < dataTable.Rows.Count; j++)
					{
						int priorityNo = j + 1;
						DataRow dataRow = dataTable.Rows[j];
						dataRow["FeePriorityNo"] = priorityNo.ToString();
						dataRow["UserAltered"] = NORDABEXInit.UserIDNo.ToString();
						dataRow["CompanyID"] = intCompanyID.ToString();
						dataRow["FormMode"] = "2";
						dataRow["FeePriorityID"] = "0";
						dataTable.AcceptChanges();
					}
				}
				DataSet companySet = new DataSet();
				DataSet serviceDetailsSet = new DataSet();
				DataSet selectedPrioritySet = new DataSet();
				DataSet serviceTypeDetailsSet = new DataSet();
				if (!companySet.Tables.Contains(dtbCompanyDetails.TableName))
				{
					companySet.Tables.Add(dtbCompanyDetails.Copy());
				}
				if (!serviceDetailsSet.Tables.Contains(dtbServiceType.TableName))
				{
					serviceDetailsSet.Tables.Add(dtbServiceType.Copy());
				}
				if (!selectedPrioritySet.Tables.Contains(dataTable.TableName))
				{
					selectedPrioritySet.Tables.Add(dataTable.Copy());
				}
				// The company path sends the four DataSets as XML in one remote call; the fourth
				// set is sent with no tables.
				if (!CallFromPropertyScreen)
				{
					RemoteObjects.Invoke(delegate(ICompany objSetupCompany)
					{
						objSetupCompany.EditPayoffOrder(companySet.GetXml(), serviceDetailsSet.GetXml(), selectedPrioritySet.GetXml(), serviceTypeDetailsSet.GetXml());
					});
				}
				else
				{
					// DataSet.Merge matches tables by name, so these rows merge into same-named
					// tables in PayOffOrder or arrive as new tables.
					PayOffOrder.Merge(companySet.Tables[0]);
					PayOffOrder.Merge(serviceDetailsSet.Tables[0]);
					// Renamed before merging so the priorities arrive in PayOffOrder under this
					// name.
					selectedPrioritySet.Tables[0].TableName = "ProperySelectedPriorities";
					PayOffOrder.Merge(selectedPrioritySet.Tables[0]);
					SaveRecord = true;
				}
				return true;
			}
			catch (FacadeException ex)
			{
				MessageBox.Show(this, ex.Message, base.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return false;
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, CustomMessage.Get(ex, Utils.Enumerations.ErrorType.Error), base.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return false;
			}
		}

		/// <summary>
		/// Adds each save-only column only when it is missing, so repeated Save attempts leave the
		/// schema unchanged.
		/// </summary>
		private void AddColumnsToSelectedPriorities()
		{
			if (!dtbSelectedPrioritiesDetails.Columns.Contains("FeePriorityNo"))
			{
				dtbSelectedPrioritiesDetails.Columns.Add("FeePriorityNo");
			}
			if (!dtbSelectedPrioritiesDetails.Columns.Contains("UserAltered"))
			{
				dtbSelectedPrioritiesDetails.Columns.Add("UserAltered");
			}
			if (!dtbSelectedPrioritiesDetails.Columns.Contains("CompanyID"))
			{
				dtbSelectedPrioritiesDetails.Columns.Add("CompanyID");
			}
			if (!dtbSelectedPrioritiesDetails.Columns.Contains("FormMode"))
			{
				dtbSelectedPrioritiesDetails.Columns.Add("FormMode");
			}
			if (!dtbSelectedPrioritiesDetails.Columns.Contains("FeePriorityID"))
			{
				dtbSelectedPrioritiesDetails.Columns.Add("FeePriorityID");
			}
		}

		private void DisableAllButtons()
		{
			btnMoveRight.Enabled = false;
			btnMoveLeft.Enabled = false;
			btnTransactionPrioritiesUp.Enabled = false;
			btnTransactionPrioritiesDown.Enabled = false;
		}

		/// <summary>
		/// Re-evaluates Up and Down whenever the selection moves.
		/// </summary>
		private void lstSelectedPriorities_SelectedIndexChanged(object sender, EventArgs e)
		{
			SelectBtnEnableStatus();
		}

		private void lstServicesID_SelectedIndexChanged(object sender, EventArgs e)
		{
			ServiceBtnEnableStatus();
		}

		/// <summary>
		/// Enables a move button whenever its source list is bound to a table with rows, whether or
		/// not anything is checked.
		/// </summary>
		private void EnableDisableButtons()
		{
			if (lstAvailablePriorities.DataSource != null && ((DataTable)lstAvailablePriorities.DataSource).Rows.Count > 0)
			{
				btnMoveRight.Enabled = true;
			}
			else
			{
				btnMoveRight.Enabled = false;
			}
			if (lstSelectedPriorities.DataSource != null && ((DataTable)lstSelectedPriorities.DataSource).Rows.Count > 0)
			{
				btnMoveLeft.Enabled = true;
			}
			else
			{
				btnMoveLeft.Enabled = false;
			}
		}

		/// <summary>
		/// ItemCheck fires before the state changes, so CheckedItems still holds the old count and
		/// e.NewValue gives the new state. For example, with nothing checked, checking one gives
		/// count 0 and enables Right. With one checked, unchecking it gives count 1 and disables
		/// Right. With two or more, the old count decides.
		/// </summary>
		private void lstAvailablePriorities_ItemCheck(object sender, ItemCheckEventArgs e)
		{
			try
			{
				if (lstAvailablePriorities.CheckedItems.Count <= 1)
				{
					if (e.NewValue == CheckState.Checked)
					{
						btnMoveRight.Enabled = true;
					}
					else
					{
						btnMoveRight.Enabled = false;
					}
				}
				else
				{
					MoveLeftRightStateSet();
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, CustomMessage.Get(ex), base.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		/// <summary>
		/// Same pre-change logic as the available list, applied to the left-move button.
		/// </summary>
		private void lstSelectedPriorities_ItemCheck(object sender, ItemCheckEventArgs e)
		{
			try
			{
				if (lstSelectedPriorities.CheckedItems.Count <= 1)
				{
					if (e.NewValue == CheckState.Checked)
					{
						btnMoveLeft.Enabled = true;
					}
					else
					{
						btnMoveLeft.Enabled = false;
					}
				}
				else
				{
					MoveLeftRightStateSet();
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, CustomMessage.Get(ex), base.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		/// <summary>
		/// Only View mode changes anything here: all four buttons and both lists are disabled;
		/// other modes leave the current states as they are.
		/// </summary>
		private void PayOffOrder_PermissionChanged(FormMode enmMode)
		{
			if (enmMode == NORDABEX.UMS.FWK.UI.FormMode.View)
			{
				btnMoveLeft.Enabled = false;
				btnMoveRight.Enabled = false;
				btnTransactionPrioritiesDown.Enabled = false;
				btnTransactionPrioritiesUp.Enabled = false;
				lstAvailablePriorities.Enabled = false;
				lstSelectedPriorities.Enabled = false;
			}
		}

		private void MoveUpDownServiceType(bool isDown)
		{
		}

		/// <summary>
		/// Writes the 1-based new position into the moved row only; Save renumbers every row
		/// anyway.
		/// </summary>
		private void grdServiceCategory_AfterMove(object sender, DataGridMoveEventArgs dgme)
		{
			dtbServiceType.Rows[dgme.NewPosition]["PayoffOrder"] = dgme.NewPosition + 1;
			dtbServiceType.AcceptChanges();
		}

		/// <summary>
		/// A DataGrid applies a table style only when its MappingName equals the bound table's
		/// name, here ServiceCategory. Only the ServiceType and Service columns are shown, at 250
		/// pixels each, with sorting and row headers off.
		/// </summary>
		private void ApplyGridStyle()
		{
			DataGridTableStyle dataGridTableStyle = new DataGridTableStyle();
			dataGridTableStyle.RowHeadersVisible = false;
			dataGridTableStyle.AllowSorting = false;
			dataGridTableStyle.MappingName = "ServiceCategory";
			DataGridStringColumn dataGridStringColumn = new DataGridStringColumn();
			dataGridStringColumn.MappingName = "ServiceType";
			dataGridStringColumn.HeaderText = "Category";
			dataGridStringColumn.Width = 250;
			dataGridTableStyle.GridColumnStyles.Add(dataGridStringColumn);
			DataGridStringColumn dataGridStringColumn2 = new DataGridStringColumn();
			dataGridStringColumn2.MappingName = "Service";
			dataGridStringColumn2.HeaderText = "Service";
			dataGridStringColumn2.Width = 250;
			dataGridTableStyle.GridColumnStyles.Add(dataGridStringColumn2);
			grdServiceCategory.TableStyles.Add(dataGridTableStyle);
		}
	}
}
