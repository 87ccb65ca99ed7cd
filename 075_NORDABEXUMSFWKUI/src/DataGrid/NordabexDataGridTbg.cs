/*
 * Wraps a data grid and an Add/Edit/Delete button strip in one user control, and turns button
 * clicks, double-clicks on a cell and the grid's Enter key event into its AddClick, EditClick and
 * DeleteClick events. Before an edit or delete reaches those events, the current row is selected
 * and the record is checked with StateController.IsRecordExist. A delete also calls the parent
 * form's public IsOpenForEdit method through reflection, if the form has one, and asks the user to
 * confirm. A record that no longer exists makes a NordabexBaseForm parent reload instead. Each
 * selection change re-runs EnableButtons, which combines three layers of flags with the grid's
 * current position, and most other members forward straight to the grid or the button strip.
 */
#region Namespaces
using System;
using System.Data;
using System.Windows.Forms;

using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.SDK.Common;
using System.Reflection;
using System.Drawing;
using System.ComponentModel;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using System.Linq;
using System.Windows.Input;

#endregion


namespace NORDABEX.UMS.FWK.UI.DataGrid
{
    /// <summary>
    /// Implements IWPFChildAware through ParentElement, which is passed on to both child controls.
    /// While that element is set, IsInputKey routes keys to WPF key bindings.
    /// </summary>
    public class NordabexDataGridTbg : NordabexUserControl, IWPFChildAware
    {

        #region Constructor
        public NordabexDataGridTbg()
        {
            // InitializeComponent must run first because it creates nordabexTriBtn and grdBaseEx,
            // and subscribing before that would dereference null fields. It also wires
            // SelectedRowChange and EnterKeyPress, so only the button and double-click handlers
            // are added here.
            InitializeComponent();
			nordabexTriBtn.AddClicked += new AddClickedHandler(triButton_AddClicked);
			nordabexTriBtn.EditClicked += new EditClickedHandler(triButton_EditClicked);
			nordabexTriBtn.DeleteClicked+=new DeleteClickedHandler(triButton_DeleteClicked);			
            grdBaseEx.DoubleClick +=new EventHandler(NordabexDataGrid_DoubleClick);

            // All three layers of enable flags start true, so every button can be enabled until a
            // property or EnableControl clears one.
            blnAddBtnEnable = true;
            blnDeleteBtnEnable = true;
            blnEditBtnEnable = true;
            blnEnableAddBtn = true;
            blnEnableEditBtn = true;
            blnEnableDeleteBtn = true;
            blnEnableControl = true;
            intHeaderTextID = 0;
            // Defaults for the delete confirmation: message resource 132, Yes/No buttons, a
            // question icon and the first button as default. Each can be changed through the
            // MessageBox properties.
            this.intMessageID = 132;
            this.mbbButtons = MessageBoxButtons.YesNo;
            this.mbiIcon = MessageBoxIcon.Question;
            this.mbdbButton = MessageBoxDefaultButton.Button1;
        }
		#endregion

        #region Constructor, Finalize and Dispose
        
	    /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
			// Designer components are released only on an explicit Dispose; the base call runs in
			// both cases.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
        }
        #endregion
		
		#region Windows Forms Designer generated code
		private void InitializeComponent()
		{

            components = new System.ComponentModel.Container();
            this.nordabexTriBtn = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexTriBtn();
            this.grdBaseEx = new NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridBaseEx(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.grdBaseEx)).BeginInit();
            this.SuspendLayout();
            //
            // nordabexTriBtn
            //
            this.nordabexTriBtn.AddBtnCausesValidation = true;
            this.nordabexTriBtn.AddBtnDialogResult = System.Windows.Forms.DialogResult.None;
            this.nordabexTriBtn.AddBtnEnabled = true;
            this.nordabexTriBtn.AddBtnText = "";
            this.nordabexTriBtn.DeleteBtnCausesValidation = true;
            this.nordabexTriBtn.DeleteBtnDialogResult = System.Windows.Forms.DialogResult.None;
            this.nordabexTriBtn.DeleteBtnEnabled = true;
            this.nordabexTriBtn.DeleteBtnText = "";
            this.nordabexTriBtn.EditBtnCausesValidation = true;
            this.nordabexTriBtn.EditBtnDialogResult = System.Windows.Forms.DialogResult.None;
            this.nordabexTriBtn.EditBtnEnabled = true;
            this.nordabexTriBtn.EditBtnText = "";
            this.nordabexTriBtn.IsAddPermissionApplicable = true;
            this.nordabexTriBtn.IsDeletePermissionApplicable = true;
            this.nordabexTriBtn.IsEditPermissionApplicable = true;
            this.nordabexTriBtn.Location = new System.Drawing.Point(100, 243);
            this.nordabexTriBtn.Name = "nordabexTriBtn";
            this.nordabexTriBtn.Size = new System.Drawing.Size(235, 30);
            this.nordabexTriBtn.TabIndex = 3;
            this.nordabexTriBtn.TriButtonAlignment = NORDABEX.UMS.FWK.UI.ButtonAlignment.Horizontal;
            //
            // grdBaseEx
            //
            this.grdBaseEx.CaptionVisible = false;
            this.grdBaseEx.DataMember = "";
            this.grdBaseEx.EnableMultipleSelection = true;
            this.grdBaseEx.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.grdBaseEx.HeaderKey = null;
            this.grdBaseEx.IsColumnResized = false;
            this.grdBaseEx.Location = new System.Drawing.Point(0, 0);
            this.grdBaseEx.Name = "grdBaseEx";
            this.grdBaseEx.Position = -1;
            this.grdBaseEx.PrimaryKey = null;
            this.grdBaseEx.ReadOnly = true;
            this.grdBaseEx.RowHeadersVisible = false;
            this.grdBaseEx.Size = new System.Drawing.Size(335, 240);
            this.grdBaseEx.TabIndex = 2;
            this.grdBaseEx.WillNotifyStateChange = false;
            this.grdBaseEx.SelectedRowChange += new NORDABEX.UMS.FWK.UI.DataGrid.SelectedRowChangedHandler(this.grdBaseEx_SelectedRowChange);
            this.grdBaseEx.EnterKeyPress += new NORDABEX.UMS.FWK.UI.DataGrid.EnterKeyPressHandler(this.grdBaseEx_EnterKeyPress);
            //
            // NordabexDataGridTbg
            //
            this.Controls.Add(this.nordabexTriBtn);
            this.Controls.Add(this.grdBaseEx);
            this.Name = "NordabexDataGridTbg";
            this.Size = new System.Drawing.Size(335, 273);
            ((System.ComponentModel.ISupportInitialize)(this.grdBaseEx)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion
		#region Members
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Both child controls are public fields, so callers can reach them directly as well as
        /// through the wrapper properties below.
        /// </summary>
        public NordabexTriBtn nordabexTriBtn;
        public NordabexDataGridBaseEx grdBaseEx;
	    int intFormId;
        /// <summary>
        /// The *BtnEnable flags form the access-rights layer and raise change events. The
        /// EnableXBtn flags below form a second layer without events. EnableButtons enables a
        /// button only when its flags in both layers and blnEnableControl are all true.
        /// </summary>
        bool blnAddBtnEnable;
        bool blnEditBtnEnable;
        bool blnDeleteBtnEnable;
        bool blnEnableAddBtn;
        bool blnEnableEditBtn;
        bool blnEnableDeleteBtn;
        int intHeaderTextID;
        int intMessageID;
        MessageBoxButtons mbbButtons;
        MessageBoxIcon mbiIcon;
        MessageBoxDefaultButton mbdbButton;
        /// <summary>
        /// Used as the DataTable name and passed to StateController.IsRecordExist when a record is
        /// checked before an edit or delete.
        /// </summary>
        string strTableName;
        int intDeleteTitleID = 0;
        /// <summary>
        /// Answer from the last delete confirmation. It is reset to None at the start of each
        /// delete, so a delete that stops early doesn't leave an old answer readable through
        /// DeleteDialogResult.
        /// </summary>
        DialogResult drDeleteDialogResult;
        /// <summary>
        /// Backing delegate for the Navigate event. While it is null, the control isn't subscribed
        /// to the grid's own Navigate event.
        /// </summary>
        NavigateEventHandler navNavigate;
        /// <summary>
        /// Set by EnableControl; false disables all three buttons regardless of the other flags.
        /// </summary>
        bool blnEnableControl;
        /// <summary>
        /// Title for the delete warning and confirmation, recomputed on each delete click.
        /// </summary>
        string strDeleteText = "";
		#endregion
		
		#region Events Exposed
		[Category("Action")]
		public event AddClickedHandler AddClick;
		[Category("Action")]
		public event EditClickedHandler EditClick;
		[Category("Action")]
		public event DeleteClickedHandler DeleteClick;
		[Category("Action")]
		public event SelectedRowChangedHandler SelectedRowChanged;
		[Category("Action")]
		public event EventHandler AddBtnEnableChanged;
		[Category("Action")]
		public event EventHandler EditBtnEnableChanged;
		[Category("Action")]
		public event EventHandler DeleteBtnEnableChanged;
        /// <summary>
        /// Raised by the DataSource setter after the grid has received the new source and been
        /// refreshed.
        /// </summary>
        public event EventHandler DataSourceChanged;


		#endregion 



		#region Method Wrapers For TriButtons
		/// <summary>
		/// Exceptions from AddClick handlers are caught and shown in a message box instead of
		/// propagating to the button.
		/// </summary>
		private void triButton_AddClicked()
		{
            try
			{
					OnAddClick();
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		private void triButton_EditClicked()
		{
			try
			{
                // Position -1 means there is no current row. Otherwise the current row is selected
                // first, so EditRow and the existence check work on it.
                if (grdBaseEx.Position > -1)
                {
                    grdBaseEx.Select(grdBaseEx.Position);
                }
                // If StateController reports the record gone, the edit is dropped and the parent
                // reloads data instead. Commit runs only for an existing record, before handlers
                // see EditClick.
                if (IsRecordExists(false) == true)
                {
                    grdBaseEx.Commit();
                    OnEditClick();
                }
                else
                {
                    RefreshData();
                }
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}
        /// <summary>
        /// Only a NordabexBaseForm parent can reload the data. Under any other parent, nothing
        /// happens.
        /// </summary>
        private void RefreshData()
        {
            Form frmParent = this.FindFormEx();
            if (frmParent != null && frmParent is NordabexBaseForm)
            {
                ((NordabexBaseForm)frmParent).RefreshData(this);
            }
        }
        /// <summary>
        /// Returns false only when StateController reports the record missing, after showing
        /// message 408 with the form's caption. Otherwise it returns true and the caller goes
        /// ahead.
        /// </summary>
        private bool IsRecordExists(bool isDelete)
        {
            DataTable dtt;

            // A delete checks all selected rows; an edit checks the table returned by EditRow.
            if (isDelete == true)
            {
                dtt = grdBaseEx.GetSelectedRows();
            }
            else
            {
                dtt = grdBaseEx.EditRow();
            }

            // With no table, or no PrimaryKey configured, there is nothing to look up, so the
            // check is skipped and the action proceeds.
            if (dtt == null || PrimaryKey == null || PrimaryKey.Trim().Length == 0)
                return true;

            // The table's own first primary-key column wins over the grid's PrimaryKey. For
            // example, PrimaryKey "ID" with a table keyed on "CODE" sends "CODE". Only the first
            // column of a compound key is used.
            string sPrimaryKeyName = PrimaryKey;
            if (dtt.PrimaryKey.Length > 0)
                sPrimaryKeyName = dtt.PrimaryKey[0].ColumnName;
            
            // Renaming the table sets the element name in the XML, and wrapping it in a new
            // DataSet lets GetXml serialize it. DataTableCollection.Add throws if the table
            // already belongs to another DataSet.
            dtt.TableName = strTableName;
            DataSet ds1 = new DataSet();
            ds1.Tables.Add(dtt);
            string sXml = ds1.GetXml();
            if (StateController.IsRecordExist(strTableName, sPrimaryKeyName, sXml) == false)
            {
                Form f = this.FindFormEx();
                MessageBox.Show(this, ResourceHolder.GetMessage("408"), f.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Delete path: select the current row, stop if the parent reports the row open for edit,
        /// confirm with the configured message box, check that the selected rows still exist, then
        /// delete them from the grid and raise DeleteClick. Any exception is shown in a message
        /// box.
        /// </summary>
        private void triButton_DeleteClicked()
        {
            drDeleteDialogResult = DialogResult.None;
            try
            {
                if (grdBaseEx.Position > -1)
                {
                    grdBaseEx.Select(grdBaseEx.Position);
                }

                MethodInfo mi = null;
                Form frmParent = this.FindFormEx();
                if (frmParent != null)
                {
                    // Found by name through reflection, so any parent form that declares a public
                    // instance IsOpenForEdit method takes part; forms without one skip the check.
                    mi = frmParent.GetType().GetMethod("IsOpenForEdit", BindingFlags.Public | BindingFlags.Instance);

                }
			
                // A non-zero DeleteTitleID picks a title from the delete-title resources;
                // otherwise the parent form's caption is used. With neither, the text from the
                // previous delete stays.
                if (intDeleteTitleID != 0 && intDeleteTitleID.ToString().Trim()!="")
                {
                    strDeleteText = ResourceHolder.GetDeleteTitles(intDeleteTitleID.ToString());
                }
                else if (frmParent != null)
                {
                    strDeleteText = frmParent.Text;
                }

                if (mi != null)
                {
                    DataTable dtt = grdBaseEx.EditRow();

                    object isOpenForEdit = null;
                    if (dtt != null)
                    {
                        // Called with the form id, Edit mode and the edit-row table. Nothing is
                        // invoked when EditRow returns null.
                        isOpenForEdit = mi.Invoke(frmParent, new object[] { intFormId, NORDABEX.UMS.FWK.UI.FormMode.Edit, dtt });

                    }
                    if (isOpenForEdit != null)
                    {
                        // A true result shows message 271 and stops the delete. If the method
                        // returns something other than a bool, the cast throws, the exception is
                        // swallowed and the delete continues.
                        try
                        {
                            if ((bool)isOpenForEdit == true)
                            {
                                MessageBox.Show(this,ResourceHolder.GetMessage("271"), strDeleteText, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                        }
                        catch
                        {
                        }
                    }
                }

                

                string strMsg;
                string strTitle;
                strMsg = ResourceHolder.GetMessage(intMessageID.ToString());
                strTitle = strDeleteText;
                // drDialog is the answer that means go ahead: OK for OK and OKCancel, Retry for
                // RetryCancel and AbortRetryIgnore, and Yes for the remaining button sets.
                DialogResult drDialog = DialogResult.Yes;
                if (mbbButtons == MessageBoxButtons.OKCancel || mbbButtons == MessageBoxButtons.OK)
                {
                    drDialog = DialogResult.OK;
                }
                else if (mbbButtons == MessageBoxButtons.RetryCancel || mbbButtons == MessageBoxButtons.AbortRetryIgnore)
                {
                    drDialog = DialogResult.Retry;
                }

                drDeleteDialogResult = MessageBox.Show(strMsg, strTitle, mbbButtons, mbiIcon, mbdbButton);

                // With YesNoCancel, both Yes and No go ahead and only Cancel stops. With every
                // other set, only drDialog goes ahead. For example, with the default YesNo, Yes
                // deletes and No doesn't.
                if ((mbbButtons == MessageBoxButtons.YesNoCancel && (drDeleteDialogResult == drDialog || drDeleteDialogResult == DialogResult.No)) ||
                    (mbbButtons != MessageBoxButtons.YesNoCancel && drDeleteDialogResult == drDialog))
                {

                    // The existence check runs after confirmation, on the selected rows. Rows are
                    // removed from the grid before DeleteClick handlers run, and those handlers
                    // can read the answer through DeleteDialogResult.
                    if (IsRecordExists(true) == true)
                    {
                        grdBaseEx.Delete();

                        OnDeleteClick();
                    }
                    else
                    {
                        RefreshData();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
		}
		
		#endregion
		#region Method Wrapers For NordabexDataGrid
		
		
		/// <summary>
		/// Errors from the grid are shown in a message box and null is returned, so callers must
		/// handle a null table.
		/// </summary>
		public DataTable BuildDataSourceFromGridStyle(DataGridTableStyle tblStyle)
		{

			try
			{
				return grdBaseEx.BuildDataSourceFromGridStyle(tblStyle);
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
			return null;
		}
		public DataTable AddNewRow()
		{	
			return grdBaseEx.AddNewRow();
		}
		
		public DataTable EditRow()
		{
			return grdBaseEx.EditRow();
		}
		
		
        public DataRow GetEditDataRow()
		{
			return grdBaseEx.GetEditDataRow();		
		}

		public void Delete()
		{
			grdBaseEx.Delete();
		}
		
		#endregion 
		/// <summary>
		/// Edit and Delete are enabled only when there is a current row, it is selected, and their
		/// flags allow it. With no current row, or when IsSelected throws IndexOutOfRangeException,
		/// both are disabled. If the current row exists but isn't selected, both keep their
		/// previous state. Add depends only on its two flags and blnEnableControl.
		/// </summary>
		private void EnableButtons()
		{
            this.TabStop = true;
            if (grdBaseEx.Position > -1)
            {
                try
                {
                    if (grdBaseEx.IsSelected(grdBaseEx.Position))
                    {
                        nordabexTriBtn.EditBtnEnabled = (blnEditBtnEnable && blnEnableEditBtn && this.blnEnableControl);
                        nordabexTriBtn.DeleteBtnEnabled = (blnDeleteBtnEnable && blnEnableDeleteBtn && this.blnEnableControl);
                    }
				}
				catch(IndexOutOfRangeException)
				{
                    nordabexTriBtn.EditBtnEnabled = false;
					nordabexTriBtn.DeleteBtnEnabled = false;
				}
			}
			else
			{
				nordabexTriBtn.EditBtnEnabled = false;
				nordabexTriBtn.DeleteBtnEnabled = false;
			}
			nordabexTriBtn.AddBtnEnabled = (blnAddBtnEnable && blnEnableAddBtn && this.blnEnableControl);
		}

		#region Methods

		public string GetXML()
		{
			return grdBaseEx.GetXML();
		}

		public string GetDeleteXML()
		{
			return grdBaseEx.GetDeleteXML();		
		}

		public DataTable RemoveSelectedRows()
		{
			return grdBaseEx.RemoveSelectedRows();
		}

		public DataTable GetSelectedRows()
		{
			return grdBaseEx.GetSelectedRows();
		}

		public bool IsSelected(int row)
		{
			// Rows outside 0..Count-1 return false without asking the grid. For example, with
			// Count 5, both row 5 and row -1 give false.
			if (row >= grdBaseEx.Count || row < 0)
			{
				return false;
			}
			return grdBaseEx.IsSelected(row);
		}

		#endregion

		#region Properties

        [Browsable(false)]
		public int FormId
		{
			get
			{
				return intFormId;
			}
			set
			{
				intFormId = value;
			}
		}

        [Category("AccessRigths")]
        
		[DefaultValue(true)]
		public bool AddBtnEnable
		{
			get
			{
				return blnAddBtnEnable;
			}
			set
			{
                // Only a real change re-runs EnableButtons and raises AddBtnEnableChanged; setting
                // the same value again does nothing.
                if (value != blnAddBtnEnable)
                {
                    blnAddBtnEnable = value;
                    OnEnableAddChanged();
                }
			}
		}

        [Category("AccessRigths")]
        
		[DefaultValue(true)]
		public bool EditBtnEnable
		{
			get
			{
				return blnEditBtnEnable;
			}
			set
			{
                // Same rule as AddBtnEnable: an unchanged value raises no EditBtnEnableChanged.
                if (value != blnEditBtnEnable)
                {
                    blnEditBtnEnable = value;
                    OnEnableEditChanged();
                }
			}
		}

        [Category("Behavior")]
        
        public bool WillNotifyStateChange
        {
            get
            {
                return grdBaseEx.WillNotifyStateChange;
            }
            set
            {
                grdBaseEx.WillNotifyStateChange = value;
            }
        }
        
        [Category("AccessRigths")]
        
		[DefaultValue(true)]
		public bool DeleteBtnEnable
		{
			get
			{
				return blnDeleteBtnEnable;
			}
            set
            {
                // Same rule as AddBtnEnable: an unchanged value raises no DeleteBtnEnableChanged.
                if (value != blnDeleteBtnEnable)
                {
                    blnDeleteBtnEnable = value;
                    OnEnableDeleteChanged();
                }
            }
		}

		public bool EnableAddBtn
		{
			get
			{

				return blnEnableAddBtn;
			}
			set
			{
                // This second layer raises no event; a change only re-runs EnableButtons.
                if (value != blnEnableAddBtn)
                {
                    blnEnableAddBtn = value;
                    EnableButtons();
                }
			}
		}

        public bool EnableEditBtn
		{
			get
			{

				return blnEnableEditBtn;
			}
			set
			{
                if (value != blnEnableEditBtn)
                {
                    blnEnableEditBtn = value;
                    EnableButtons();
                }
			}
		}

		public bool EnableDeleteBtn
		{
			get
			{
				return blnEnableDeleteBtn;
			}
			set
			{
                if (value != blnEnableDeleteBtn)
                {
                    blnEnableDeleteBtn = value;
                    EnableButtons();
                }
			}
		}

        [Category("Layout")]
        public Point TriBtnLocation
        {
            get
            {
                return nordabexTriBtn.Location;
            }
            set
            {
                nordabexTriBtn.Location = value;
            }
        }

        [Category("Layout")]
        public Size GridSize
        {
            get
            {
                return grdBaseEx.Size;
            }
            set
            {
                grdBaseEx.Size = value;
            }
        }

        [Category("Design")]
        public GridTableStylesCollection TableStyles
        {
            get
            {
                return grdBaseEx.TableStyles;
            }
        }

		#region Custom Property Wrapers
        [Browsable(false)]
		public object DataSource
		{
			get
			{
				return grdBaseEx.DataSource;

			}

			set 
			{
				// The grid is refreshed before DataSourceChanged is raised through the RaiseEvent
				// extension, so handlers see the new rows.
				grdBaseEx.DataSource = value;

                grdBaseEx.Refresh();

                this.RaiseEvent(this.DataSourceChanged);
			}
		}

		[Browsable(false)]
		public string DataMember
		{
			get
			{
				return grdBaseEx.DataMember;
			}

			set
			{
				grdBaseEx.DataMember = value;
			}
		}

		[Category("Appearance")]
        
		public bool FlatMode
		{
			get
			{
				return grdBaseEx.FlatMode;
			}
			set
			{
				grdBaseEx.FlatMode = value;
			}
		}

		[Category("Appearance")]
        
		public GridSelectionMode SelectionMode
		{
			get
			{
				return grdBaseEx.SelectionMode;
			}
			set
			{
				grdBaseEx.SelectionMode = value;
			}
		}

		[Browsable(false)]
		public string PrimaryKey
		{
			get
			{
				return grdBaseEx.PrimaryKey;
			}
			set
			{
                grdBaseEx.PrimaryKey = value;
            }
		}

		[Browsable(true)]
		
		public bool EnableMultipleSelection
		{
			get
			{
				return grdBaseEx.EnableMultipleSelection;
			}
			set
			{
				grdBaseEx.EnableMultipleSelection = value;
			}
		}

		[Browsable(false)]
		public bool ReadOnly
		{
			get
			{
				return grdBaseEx.ReadOnly;
			}
			set
			{
				grdBaseEx.ReadOnly = value;
			}
		}

        [Browsable(false)]
        public int Position
		{
			get
			{
				return grdBaseEx.Position;
			}
			set
			{
                grdBaseEx.Position = value;
			}
		}

		[Browsable(false)]
		public int Count
		{
			get
			{
				return grdBaseEx.Count  ;
			}
		}

        [Category("TriButton")]
        [DefaultValue(true)]
        public bool AddBtnVisible
        {
            get
            {
                return nordabexTriBtn.NordabexAddBtn.Visible;
            }
            set
            {
                nordabexTriBtn.NordabexAddBtn.Visible = value;
            }
        }

        [Category("TriButton")]
        [DefaultValue(true)]        
		public bool EditBtnVisible
		{
			get
			{
				return nordabexTriBtn.NordabexEditBtn.Visible;
			}
			set
			{
				nordabexTriBtn.NordabexEditBtn.Visible = value;
			}
		}

        [Category("TriButton")]
        [DefaultValue(true)]        
		public bool DeleteBtnVisible
		{
			get
			{
				return nordabexTriBtn.NordabexDeleteBtn.Visible;
			}
			set
			{
				nordabexTriBtn.NordabexDeleteBtn.Visible = value;
			}
		}

        [Category("Behavior")]
        [DefaultValue(false)]
        public bool AllowDelete
        {
            get
            {
                return grdBaseEx.AllowDelete;
            }
            set
            {
                grdBaseEx.AllowDelete = value;
            }
        }

		[Category("TriButton")]
		
		public string AddBtnText
		{
			get
			{
				return nordabexTriBtn.AddBtnText;
			}
			set
			{
				nordabexTriBtn.AddBtnText = value;
			}
		}

		[Category("TriButton")]
		
		public string EditBtnText
		{
			get
			{
				return nordabexTriBtn.EditBtnText;
			}
			set
			{
				nordabexTriBtn.EditBtnText = value;
			}
		}

		[Category("TriButton")]
		
		public string DeleteBtnText
		{
			get
			{
				return nordabexTriBtn.DeleteBtnText;
			}
			set
			{
				nordabexTriBtn.DeleteBtnText = value;
			}
		}

		[Category("TriButton")]
		
		public object AddBtnTag
		{
			get
			{
				// With no Tag set, the getter returns the button's Name instead; the same holds
				// for the Edit and Delete tags.
				if(nordabexTriBtn.NordabexAddBtn.Tag == null)
					return nordabexTriBtn.NordabexAddBtn.Name;
				else
					return nordabexTriBtn.NordabexAddBtn.Tag;
			}
			set
			{
				nordabexTriBtn.NordabexAddBtn.Tag = value;
			}
		}

		[Category("TriButton")]
		
		public object EditBtnTag
		{
			get
			{
				if(nordabexTriBtn.NordabexEditBtn.Tag == null)
					return nordabexTriBtn.NordabexEditBtn.Name;
				else
					return nordabexTriBtn.NordabexEditBtn.Tag;
			}
			set
			{
				nordabexTriBtn.NordabexEditBtn.Tag = value;
			}
		}

		[Category("TriButton")]
		
		public object DeleteBtnTag
		{
			get
			{
                if (nordabexTriBtn.NordabexDeleteBtn.Tag == null)
                    return nordabexTriBtn.NordabexDeleteBtn.Name;
                else
                    return nordabexTriBtn.NordabexDeleteBtn.Tag;
			}
			set
			{
				nordabexTriBtn.NordabexDeleteBtn.Tag = value;
			}
		}

        [Category("TriButton")]
        public ButtonAlignment TriButtonAlignment
        {
            get
            {
                return nordabexTriBtn.TriButtonAlignment;
            }
            set
            {
                if (nordabexTriBtn.TriButtonAlignment != value)
                {
                    nordabexTriBtn.TriButtonAlignment = value;
                }
            }
        }

        /// <summary>
        /// Places the button strip in the bottom-right corner and anchors it there so it follows
        /// later resizes. For example, a 335x273 control and a 235x30 strip give (100, 243).
        /// </summary>
        private void SetAlignment()
        {
		    nordabexTriBtn.Anchor = AnchorStyles.None;
            nordabexTriBtn.Location = new Point(this.Width - nordabexTriBtn.Width, this.Height- nordabexTriBtn.Height);
            nordabexTriBtn.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        }

		#endregion
		
		#region Messagebox properties
		/// <summary>
		/// Resource ID of the delete confirmation text, read through ResourceHolder.GetMessage on
		/// each delete click.
		/// </summary>
		[Category("MessageBox")]
        
		public int MessageID
		{
			get
			{
				return intMessageID;
			}
			set
			{
				intMessageID = value;
			}
		}

		[Category("MessageBox")]
        
		public int HeaderTextID
		{
			get
			{
				return intHeaderTextID;
			}
			set
			{
				intHeaderTextID = value;
			}
		}

		/// <summary>
		/// Also decides which answer counts as confirmation in triButton_DeleteClicked.
		/// </summary>
		[Category("MessageBox")]
        
		public MessageBoxButtons DialogButtons
		{
			get
			{
				return mbbButtons;
			}
			set
			{
				mbbButtons = value;
			}
		}

		[Category("MessageBox")]
        
		public MessageBoxIcon DialogIcon
		{
			get
			{
				return mbiIcon;
			}
			set
			{
				mbiIcon = value;
			}
		}

		[Category("MessageBox")]
        
		public MessageBoxDefaultButton DialogDefaultButton
		{
			get
			{
				return mbdbButton;
			}
			set
			{
				mbdbButton = value;
			}
		}
		#endregion

        public string TableName
        {
            get
            {
                return strTableName;
            }
            set
            {
                strTableName = value;
            }
        }

        public bool IsColumnResized
        {
            get
            {
                return grdBaseEx.IsColumnResized;
            }
            set
            {
                grdBaseEx.IsColumnResized = value;
            }
        }

        [Browsable(false)]
        public string HeaderKey
        {
            get
            {
                return grdBaseEx.HeaderKey;
            }

            set
            {
                grdBaseEx.HeaderKey = value;
            }
        }

        [Category("Behavior")]
        [DefaultValue(false)]
        public bool AllowNavigation
        {
            get
            {
                return grdBaseEx.AllowNavigation;
            }
            set
            {
                grdBaseEx.AllowNavigation = value;
            }
        }

        [Category("Behavior")]
        [DefaultValue(false)]
        public bool CaptionVisible
        {
            get
            {
                return grdBaseEx.CaptionVisible;
            }
            set
            {
                grdBaseEx.CaptionVisible = value;
            }
        }

        /// <summary>
        /// Zero means the parent form's caption is used as the delete title.
        /// </summary>
        public int DeleteTitleID
        {
            get
            {
                return intDeleteTitleID;
            }
            set
            {
                intDeleteTitleID = value;
            }
        }

        [Browsable(false)]
        public object CurrentRow
        {
            get
            {
                return grdBaseEx.CurrentRow;
            }
        }

        /// <summary>
        /// DeleteClick handlers can read the user's answer here; the value is reset to None at the
        /// start of every delete click.
        /// </summary>
        public DialogResult DeleteDialogResult
        {
            get
            {
                return drDeleteDialogResult;
            }
            set
            {
                drDeleteDialogResult = value;
            }
        }

		#endregion

		#region Navigation events
        /// <summary>
        /// The control listens to the grid's Navigate event only while a handler is attached. The
        /// first non-null handler subscribes, and removing the last one unsubscribes. The removal
        /// uses a new delegate, which still matches because delegate equality compares target and
        /// method.
        /// </summary>
        public event NavigateEventHandler Navigate
        {
            add
            {
                if (navNavigate == null && value != null)
                {
                    grdBaseEx.Navigate += new NavigateEventHandler(grdBaseEx_Navigate);
                }
                navNavigate += value;
            }

            remove
            {
                navNavigate -= value;
                if (navNavigate == null && value != null)
                {
                    grdBaseEx.Navigate -= new NavigateEventHandler(grdBaseEx_Navigate);
                }
            }
        }

        private void grdBaseEx_Navigate(object sender, NavigateEventArgs ne)
        {
            this.OnNavigate(ne);
        }

        /// <summary>
        /// Handlers receive the inner grid as sender, not this control.
        /// </summary>
        protected virtual void OnNavigate(NavigateEventArgs ne)
        {
            if (navNavigate != null)
            {
                navNavigate(this.grdBaseEx, ne);
            }
        }
		#endregion
		/// <summary>
		/// Buttons are recomputed before SelectedRowChanged fires, so handlers see the updated
		/// enabled states.
		/// </summary>
		private void grdBaseEx_SelectedRowChange()
		{
			EnableButtons();
			if(SelectedRowChanged != null)
			{
                
				SelectedRowChanged();
			}

		}

		/// <summary>
		/// Enter acts like Edit only while the Edit button is enabled. Unlike the button path, it
		/// neither selects the current row nor commits before raising EditClick.
		/// </summary>
		private void grdBaseEx_EnterKeyPress()
        {            
            if (nordabexTriBtn.EditBtnEnabled==true)
            {
                if (IsRecordExists(false) == true)
                {
                    OnEditClick();
                }
                else
                {
                    RefreshData();
                }
            }

		}
        /// <summary>
        /// Only a double-click on a data cell counts. Headers and empty space are ignored, as is
        /// any double-click while Edit is disabled. The cursor position is converted to grid
        /// coordinates for the hit test.
        /// </summary>
        private void NordabexDataGrid_DoubleClick(object sender, EventArgs e)
        {
            Point pt = grdBaseEx.PointToClient(System.Windows.Forms.Cursor.Position);

            if (grdBaseEx.HitTest(pt).Type == System.Windows.Forms.DataGrid.HitTestType.Cell && nordabexTriBtn.EditBtnEnabled == true)
            {
                if (IsRecordExists(false) == true)
                {
                    // After this check and commit, triButton_EditClicked selects the row, then
                    // runs the existence check and Commit again before raising EditClick.
                    grdBaseEx.Commit();
                    triButton_EditClicked();                    
                }
                else
                {
                    RefreshData();
                }
            }
        }
		/// <summary>
		/// The grid is refreshed only when a handler is attached, and only after the handler
		/// returns, so data changes the handler made are shown.
		/// </summary>
		protected virtual void OnAddClick()
		{
			if(AddClick != null)
			{
				AddClick();
				grdBaseEx.Refresh();
			}
		}

		protected virtual void OnEditClick()
		{
			if(EditClick != null)
			{
				
				EditClick();
				grdBaseEx.Refresh();
			}
		}

		protected virtual void OnDeleteClick()
		{
			if(DeleteClick != null)
			{
				DeleteClick();
				grdBaseEx.Refresh();
			}
		}
		

        /// <summary>
        /// With includeGrid false and FormId set, nothing changes. With includeGrid false and
        /// FormId 0, StateController.CheckFormMode decides the final value. With includeGrid true,
        /// the value is applied as given. Tab stops then follow the state and the buttons are
        /// recomputed.
        /// </summary>
        public override void EnableControl(bool isEnabled, bool includeGrid)
        {
            if (includeGrid == false)
            {
                if (FormId == 0)
                {
                    isEnabled = StateController.CheckFormMode(this, isEnabled, true);
                }
                else
                    return;
            }
            blnEnableControl = isEnabled;
            this.grdBaseEx.TabStop = isEnabled;
            this.nordabexTriBtn.TabStop = isEnabled;
            this.EnableButtons();
        }

        /// <summary>
        /// All three OnEnable*Changed methods recompute the buttons first and notify afterwards, so
        /// listeners see the new state.
        /// </summary>
        private void OnEnableEditChanged()
        {
            this.EnableButtons();
            if (this.EditBtnEnableChanged != null)
            {
                this.EditBtnEnableChanged(this, EventArgs.Empty);
            }
        }

        private void OnEnableAddChanged()
        {
            this.EnableButtons();
            if (this.AddBtnEnableChanged != null)
            {
                this.AddBtnEnableChanged(this, EventArgs.Empty);
            }
        }

        private void OnEnableDeleteChanged()
        {
            this.EnableButtons();
            if (this.DeleteBtnEnableChanged != null)
            {
                this.DeleteBtnEnableChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// The click is simulated only while the Add button is enabled, so code can't trigger a
        /// disabled action; the Edit and Delete variants follow the same rule.
        /// </summary>
        public void PerformAddClick()
		{
            if (nordabexTriBtn.NordabexAddBtn.Enabled)
            {
				
				nordabexTriBtn.NordabexAddBtn.PerformClick();
			}
		}

        public void PerformEditClick()
		{
            if (nordabexTriBtn.NordabexEditBtn.Enabled)
            {
				nordabexTriBtn.NordabexEditBtn.PerformClick();

			}
		}

        public void PerformDeleteClick()
        {
            if (nordabexTriBtn.NordabexDeleteBtn.Enabled)
                nordabexTriBtn.NordabexDeleteBtn.PerformClick();
        }

        public DataRow CopyCurrentRow()
        {
            return null;
        }

        /// <summary>
        /// Paired with ResumeBinding; both forward to the grid.
        /// </summary>
        public void SuspendBinding()
        {
            grdBaseEx.SuspendBinding();
        }

        public void ResumeBinding()
        {
            grdBaseEx.ResumeBinding();
        }

        protected override void SetRuntimeStyles(ControlStyles style, bool value)
        {
            this.SetStyle(style, value);
        }

        /// <summary>
        /// Without a WPF parent element, the normal WinForms rule applies. With one, each bound
        /// pair's Key is executed with its Value, and true is returned so the key counts as input
        /// for this control. Keys with no bindings fall back to the base rule.
        /// </summary>
        protected override bool IsInputKey(Keys keyData)
        {
            if (ParentElement == null)
            {
                return base.IsInputKey(keyData);
            }
            var commands = this.GetKeyBindingCommands(keyData);
            if (!commands.Any())
            {
                return base.IsInputKey(keyData);
            }
            foreach (var command in commands)
            {
                command.Key.Execute(command.Value);
            }
            return true;
        }

        System.Windows.UIElement _ParentElement;
        public System.Windows.UIElement ParentElement
        {
            get
            {
                return _ParentElement;
            }
            // Passed on to both child controls, so the grid and the button strip share this
            // control's WPF parent.
            set
            {
                _ParentElement = value;
                this.grdBaseEx.ParentElement = value;
                this.nordabexTriBtn.ParentElement = value;
            }
        }
	}

    /// <summary>
    /// Carries a move from CurrentPosition to NewPosition. Cancel starts false and is the only
    /// value a handler can change.
    /// </summary>
    public class DataGridMoveEventArgs
	{
		private int intCurrentPosition;
		private int intNewPosition;
		private MoveDirection enmDirection;
		private bool blnCancel;
		
		public DataGridMoveEventArgs(int currentPosition, int newPosition, MoveDirection direction)
		{
			intCurrentPosition = currentPosition;
			intNewPosition = newPosition;
			enmDirection = direction;
			blnCancel = false;
		}

		public int CurrentPosition
		{
			get
			{
				return intCurrentPosition;
			}
		}

		public int NewPosition
		{
			get
			{
				return intNewPosition;
			}
		}

		public MoveDirection Direction
		{
			get
			{
				return enmDirection;
			}
		}

		public bool Cancel
		{
			get
			{
				return blnCancel;
			}
			set
			{
				blnCancel = value;
			}
		}
	}
}
