/*
 * Lets the user pick, add, edit or delete a location template from a grid listing the company's
 * templates. The mode is set through ModeForm before the form is shown. PreLoadData fetches the
 * template list from the remote ILocation service into dtbTemplate. FormLoad then sets the buttons
 * by mode and permission and binds that table to the grid through ApplyGridStyle. Selecting a row
 * copies its name into the text box; in edit mode Save opens SetupLocationAddress in view mode for
 * the chosen template. In add mode Save checks for a name clash, and in delete mode it passes the
 * grid's delete XML to the ITemplate form held in TypeForm.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.DataGrid;
using NORDABEX.UMS.FWK.UI.DataGridColumnStyles;
using NORDABEX.UMS.FWK.UI.GroupBox;
using NORDABEX.UMS.Interfaces;
using AccessMode = NORDABEX.UMS.Client.Utils.Enumerations.AccessMode;
using NordabexFormMode = NORDABEX.UMS.FWK.UI.FormMode;

namespace NORDABEX.UMS.Client.Forms.Common
{
	/// <summary>
	/// Summary description for TemplateName.
	/// </summary>
	public class TemplateName : NordabexBaseEditForm
	{
		private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpTemplateDetails;
		private NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridBaseEx grdTemplateName;
		private NordabexLblStrTxtGrp ltgTemplateName;
		private System.ComponentModel.IContainer components;

		#region Private Global Variables
		/// <summary>
		/// Mode and template ID for the row built by CreateDataSet; CheckOverwrite or Save in add
		/// mode set them, so they stay null until one of those runs.
		/// </summary>
		string strMode;
		string strtemplateID;
		int intLocationID;
		string strLocationNoNew;
		System.Windows.Forms.Form frmFromObj;
		/// <summary>
		/// Output for the caller: true only when the SetupLocationAddress dialog closed with OK and
		/// asked for a location to be populated.
		/// </summary>
		bool blnIsLocationToPopulate;
		/// <summary>
		/// Replaced by PopulateTemplate; the initial empty table is what the grid binds to if no
		/// fetch has happened.
		/// </summary>
		private DataTable dtbTemplate = new DataTable();
		/// <summary>
		/// Makes the add-mode clear and focus in FormLoad happen once, so later FormLoad calls keep
		/// what was typed.
		/// </summary>
		private bool blnFirstTime = true;
		/// <summary>
		/// Compared as a string against NordabexConstants modes; the default "0" takes none of the
		/// mode branches below.
		/// </summary>
		private string strFormmode = "0";

		#endregion

		#region public properties

		/// <summary>
		/// The form that owns the templates; Save casts it to ITemplate in delete mode, so it must
		/// implement that interface there or the cast fails into Save's error message.
		/// </summary>
		public System.Windows.Forms.Form TypeForm
		{
			get
			{
				return frmFromObj;
			}
			set
			{
				frmFromObj = value;
			}
		}

		public string ModeForm
		{
			get
			{
				return strFormmode;
			}
			set
			{
				strFormmode = value;
			}
		}

		/// <summary>
		/// Chooses which "no location" message PopulateTemplate shows when an add has no location
		/// to attach.
		/// </summary>
		public NORDABEX.UMS.FWK.UI.ControlEnumerations.FormMode CallingFormMode
		{
			get;
			set;
		}

		public int LocationID
		{
			get
			{
				return intLocationID;
			}
			set
			{
				intLocationID = value;
			}
		}
		public bool IsLocationToPopulate
		{
			get
			{
				return blnIsLocationToPopulate;
			}
			set
			{
				blnIsLocationToPopulate = value;
			}
		}

		public string LocationNoNew
		{
			get
			{
				return strLocationNoNew;
			}

			set
			{
				strLocationNoNew = value;
			}
		}

		#endregion


		#region Constructors, Destructor

		public TemplateName()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Besides the designer components, this disposes the fetched template table and the
		/// TypeForm form, so that form is treated as owned by this one.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
				if (dtbTemplate != null)
				{
					dtbTemplate.Dispose();
				}
				ModeForm = null;

				if (TypeForm != null)
				{
					TypeForm.Dispose();
				}
			}       
			
			base.Dispose( disposing );
		}
		#endregion  
		
		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.grpTemplateDetails = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
			this.ltgTemplateName = new NordabexLblStrTxtGrp();
			this.grdTemplateName = new NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridBaseEx(this.components);
			this.grpTemplateDetails.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.grdTemplateName)).BeginInit();
			this.SuspendLayout();
			// 
			// grpTemplateDetails
			// 
			this.grpTemplateDetails.Controls.Add(this.ltgTemplateName);
			this.grpTemplateDetails.Controls.Add(this.grdTemplateName);
			this.grpTemplateDetails.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grpTemplateDetails.Location = new System.Drawing.Point(10, 10);
			this.grpTemplateDetails.Name = "grpTemplateDetails";
			this.grpTemplateDetails.Size = new System.Drawing.Size(200, 244);
			this.grpTemplateDetails.TabIndex = 1;
			this.grpTemplateDetails.TabStop = false;
			this.grpTemplateDetails.Tag = "grpTemplateDetails";
			this.grpTemplateDetails.Text = "Template details";
			// 
			// ltgTemplateName
			// 
			this.ltgTemplateName.Expression = "";
			this.ltgTemplateName.IsMandatory = true;
			this.ltgTemplateName.IsRequired = false;
			this.ltgTemplateName.LabelTabIndex = 0;
			this.ltgTemplateName.LabelText = "Template name:";
			this.ltgTemplateName.LabelWidth = 84;
			this.ltgTemplateName.Length = 0;
			this.ltgTemplateName.Location = new System.Drawing.Point(10, 20);
			this.ltgTemplateName.Name = "ltgTemplateName";
			this.ltgTemplateName.Size = new System.Drawing.Size(180, 36);
			this.ltgTemplateName.TabIndex = 10;
			this.ltgTemplateName.Tag = "ltgTemplateName";
			this.ltgTemplateName.TextBoxBackColor = System.Drawing.SystemColors.Window;
			this.ltgTemplateName.TextBoxCausesValidation = true;
			this.ltgTemplateName.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
			this.ltgTemplateName.TextBoxEnabled = true;
			this.ltgTemplateName.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
			this.ltgTemplateName.TextBoxHeight = 20;
			this.ltgTemplateName.TextBoxMaxLength = 25;
			this.ltgTemplateName.TextBoxMultiline = false;
			this.ltgTemplateName.TextBoxPasswordChar = '\0';
			this.ltgTemplateName.TextBoxReadOnly = false;
			this.ltgTemplateName.TextBoxTabIndex = 2;
			this.ltgTemplateName.TextBoxText = "";
			this.ltgTemplateName.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.ltgTemplateName.TextBoxWidth = 180;
			this.ltgTemplateName.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.VerificationStatus;
			// 
			// ocgOKCancel
			// 
			this.ocgOKCancel.Location = new System.Drawing.Point(55, 269);
			this.ocgOKCancel.Name = "ocgOKCancel";
			this.ocgOKCancel.TabIndex = 30;
			// 
			// grdTemplateName
			// 
			this.grdTemplateName.CaptionVisible = false;
			this.grdTemplateName.DataMember = "";
			this.grdTemplateName.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.grdTemplateName.Location = new System.Drawing.Point(10, 66);
			this.grdTemplateName.Name = "grdTemplateName";
			this.grdTemplateName.Position = -1;
			this.grdTemplateName.PrimaryKey = null;
			this.grdTemplateName.ReadOnly = true;
			this.grdTemplateName.RowHeadersVisible = false;
			this.grdTemplateName.Size = new System.Drawing.Size(180, 168);
			this.grdTemplateName.TabIndex = 20;
			this.grdTemplateName.DoubleClick += new System.EventHandler(this.grdTemplateName_DoubleClick);
			this.grdTemplateName.SelectedRowChange += new NORDABEX.UMS.FWK.UI.DataGrid.SelectedRowChangedHandler(this.grdTemplateName_RowChanged);
			// 
			// TemplateName
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(220, 299);
			this.Controls.Add(this.grpTemplateDetails);
			this.Name = "TemplateName";
			this.Tag = "TemplateName";
			this.Text = "Templates";
			this.grpTemplateDetails.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.grdTemplateName)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		#region styles of a grid

		private void ApplyGridStyle()
		{
			try
			{
				System.Windows.Forms.DataGridTableStyle tableStyle = new System.Windows.Forms.DataGridTableStyle();
				tableStyle.RowHeadersVisible = false;
				// Must equal the TableName that PopulateTemplate gives the fetched table
				// ("Location"); otherwise the grid ignores this style and shows default columns.
				tableStyle.MappingName = "Location";

				// loc Name
				System.Windows.Forms.DataGridColumnStyle txt = new DataGridStringColumn();
				txt.MappingName = "LocationTemplate";
				txt.HeaderText = "";
				// The name is the only visible column; its position as column 0 is what
				// grdTemplateName_RowChanged reads.
				txt.Width = 175;
				tableStyle.GridColumnStyles.Add(txt);

				// loc ID
				System.Windows.Forms.DataGridColumnStyle txtlocationID = new DataGridIntegerColumn();
				txtlocationID.MappingName = "LocationTemplateID";
				txtlocationID.HeaderText = "";
				// Width 0 hides the ID while keeping it bound, so the current row still carries
				// the LocationTemplateID that SelectTemplate reads.
				txtlocationID.Width = 0;
				tableStyle.GridColumnStyles.Add(txtlocationID);


				// company ID
				System.Windows.Forms.DataGridColumnStyle txtcompanyID = new DataGridIntegerColumn();
				txtcompanyID.MappingName = "CompanyID";
				txtcompanyID.HeaderText = "";
				txtcompanyID.Width = 0;
				tableStyle.GridColumnStyles.Add(txtcompanyID);


				grdTemplateName.TableStyles.Add(tableStyle);
				// Binds the table instance held at this moment; if PopulateTemplate replaces
				// dtbTemplate later, the grid keeps the old one.
				grdTemplateName.DataSource = dtbTemplate;
			}
			catch(System.Exception exp)
			{
                System.Windows.Forms.MessageBox.Show(this, CustomMessage.Get(exp), this.Text, System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

		}
		#endregion

		#region PreLoadData

		/// <summary>
		/// Returning false reports that there is nothing to show, for example no location in add
		/// mode or no templates in edit or delete mode.
		/// </summary>
		public override bool PreLoadData()
		{
			return PopulateTemplate();

		}

		#endregion
		#region Populate Data
		private bool PopulateTemplate()
		{
			try
			{
				// Convert.ToInt32(null) is 0, so this tests for add mode with no location ID set.
				if (((this.ModeForm) == (NordabexConstants.AddMode)) && (this.LocationID == Convert.ToInt32(null)))
				{
					if (this.CallingFormMode == NORDABEX.UMS.FWK.UI.ControlEnumerations.FormMode.AddMode)
					{
					    System.Windows.Forms.MessageBox.Show(this.Owner, Globalization.GetMessage(NORDABEX.UMS.Client.Utils.Enumerations.ClientExceptionName.IDS_NO_INPUT_FOR_TEMPLATE_SAVE), this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
					}
					else
					{
					    System.Windows.Forms.MessageBox.Show(this.Owner, Globalization.GetMessage(NORDABEX.UMS.Client.Utils.Enumerations.ClientExceptionName.IDS_NO_OUTPUT_FOR_TEMPLATE_SAVE), this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
					    
					}
					return false;
				}

                // Lists the templates of the logged-in company; a non-numeric company ID makes
                // int.Parse throw, which the general catch below reports.
                dtbTemplate = RemoteObjects.Invoke<ILocation, DataTable>(objLocation => objLocation.ListTemplates(int.Parse(NORDABEXInit.CompanyID.ToString())));
				// Renamed so the "Location" table style from ApplyGridStyle applies to it.
				dtbTemplate.TableName = "Location";
				// In EditMode or DeleteMode there must be templates to choose from.
				// If there are none, return false.
				if ((strFormmode == NordabexConstants.EditMode) || (strFormmode == NordabexConstants.DeleteMode))
				{
					if (dtbTemplate == null || dtbTemplate.Rows.Count <= 0)
					{
                        System.Windows.Forms.MessageBox.Show(this.Owner, Globalization.GetMessage(NORDABEX.UMS.Client.Utils.Enumerations.ClientExceptionName.IDS_NO_TEMPLATES), this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
						return false;
					}
				}
				return true;
			}
			catch(NORDABEX.UMS.ExceptionManager.FacadeException fex)
			{
				System.Windows.Forms.MessageBox.Show(this, fex.Message, this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
				return false;
			}
			catch(System.Exception exp)
			{
                System.Windows.Forms.MessageBox.Show(this, CustomMessage.Get(exp), this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
				return false;
			}
		}

		/// <summary>
		/// Serialises the row being edited in the grid to XML and asks the server whether a
		/// LocationTemplate row with that LocationTemplateID still exists.
		/// </summary>
		private bool IsRecordExists()
		{
			DataTable tblLocationInfo;
			string strXml;
			tblLocationInfo = grdTemplateName.EditRow();

			DataSet dstLocationInfo = new DataSet();
			dstLocationInfo.Tables.Add(tblLocationInfo);
			strXml = dstLocationInfo.GetXml();

			return RemoteObjects.Invoke<ICommonUtils, bool>(objUtils => objUtils.IsRecordExist("LocationTemplate", "LocationTemplateID", strXml));
		}

		/// <summary>
		/// Builds a one-row "Template" table from strMode, strtemplateID, the trimmed name,
		/// LocationID and the current user. AcceptChanges leaves the row Unchanged, so the row
		/// state carries no add or edit meaning.
		/// </summary>
		private DataSet CreateDataSet()
		{
			DataSet dstemp = new DataSet();		
			DataTable dtable = new DataTable("Template");
		
			DataColumn dataColumn = new DataColumn("Mode", System.Type.GetType("System.Int32"));
			dtable.Columns.Add(dataColumn);

			dataColumn = new DataColumn("LocationTemplateID", System.Type.GetType("System.Int32"));
			dtable.Columns.Add(dataColumn);
	
			dataColumn = new DataColumn("LocationTemplate", System.Type.GetType("System.String"));
			dtable.Columns.Add(dataColumn);

			dataColumn = new DataColumn("LocationID", System.Type.GetType("System.Int32"));
			dtable.Columns.Add(dataColumn);

			dataColumn = new DataColumn("UserAltered", System.Type.GetType("System.Int32"));
			dtable.Columns.Add(dataColumn);

			DataRow dr;
			dr = dtable.NewRow();
			dr["Mode"] = strMode;
			dr["LocationTemplateID"] = strtemplateID;
			dr["LocationTemplate"] = ltgTemplateName.TextBoxText.Trim().ToString();
			dr["LocationID"] = LocationID;
			dr["UserAltered"] = NORDABEXInit.UserIDNo;

			dtable.Rows.Add(dr);
			dtable.AcceptChanges();

			dstemp.Tables.Add(dtable);
		
			return dstemp;
		}
		#endregion

		#region	FormLoad
		// Sets up properties on the Forms
		public override void FormLoad()
		{
			// Change tags and enabled state of the buttons based on ModeForm
			if (ModeForm == NordabexConstants.EditMode)
			{
				ocgOKCancel.OKBtnTag = "btnApply";
				ltgTemplateName.TextBoxEnabled = false;
                if (AccessManager.GetPermission((int)AccessMode.LOCATION_TEMPLATE_MAINTENANCE) >= 3)
                {
					this.ocgOKCancel.OKBtnEnabled = true;
				}
				else
				{
					this.ocgOKCancel.OKBtnEnabled = false;
				}
			}
			if (ModeForm == NordabexConstants.DeleteMode)
			{
				ltgTemplateName.TextBoxEnabled = false;
				ocgOKCancel.OKBtnTag = "btnDelete";
				ocgOKCancel.CancelBtnTag = "btnClose";
			}

			// Set up bindings on grids etc.
			ApplyGridStyle();
			
			// Set focus to the txt box - On First Get Focus.
			if(blnFirstTime == true)
			{
				if (ModeForm == NordabexConstants.AddMode)
				{
					ltgTemplateName.TextBoxText = "";
					ltgTemplateName.Focus();
					blnFirstTime = false;
				}
			}

			// With exactly one template and enough permission there is nothing to choose, so edit
			// mode opens that template directly and closes this form.
			if (dtbTemplate != null && dtbTemplate.Rows.Count == 1 && ModeForm == NordabexConstants.EditMode && AccessManager.GetPermission((int)AccessMode.LOCATION_TEMPLATE_MAINTENANCE) > 1)
			{
				SelectTemplate();
				Close();
			}
			
		}
		#endregion

		#region FetchLocationDetails
		/// <summary>
		/// Loads one template's details as "LocationInfo"; on failure it shows the error and
		/// returns null, which SelectTemplate still passes to the dialog.
		/// </summary>
		private DataTable FetchLocationTempLate(int LocationTemplateID)
		{	
            try
			{
				DataTable tbl = RemoteObjects.Invoke<ILocation, DataTable>(objLocation => objLocation.FetchTemplate(LocationTemplateID));
				tbl.TableName = "LocationInfo";
				return tbl;
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
			return null;
		}
		#endregion

		#region SelectTemplate
		protected bool SelectTemplate()
		{
			#region try
			try
			{
				// The chosen template may have been removed elsewhere since the list was loaded;
				// the list is then reloaded. The method returns true if that reload fails and
				// false if it succeeds.
				if(IsRecordExists() == false)
				{
					MessageBox.Show(this, ResourceHolder.GetMessage("408"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
					if (PopulateTemplate() == false)
					{
						return true;
					}
					return false;
				}

				// The grid's currency manager gives the selected row even when no cell has focus;
				// the cast to DataRowView holds because the source is a DataTable.
				System.Windows.Forms.CurrencyManager cmTBL = (System.Windows.Forms.CurrencyManager)this.grdTemplateName.BindingContext[this.grdTemplateName.DataSource, this.grdTemplateName.DataMember];
				DataTable dtblTemplateLocation=FetchLocationTempLate(Convert.ToInt32(((DataRowView)cmTBL.Current).Row["LocationTemplateID"]));

				NORDABEX.UMS.Client.Forms.Location.SetupLocationAddress frmLocTempLate = new NORDABEX.UMS.Client.Forms.Location.SetupLocationAddress();
				frmLocTempLate.IsLocationTemplateParentForm=true;
				frmLocTempLate.FormParent = this;
				frmLocTempLate.MdiParent=this.MdiParent;
				frmLocTempLate.DataSource=dtblTemplateLocation;
				frmLocTempLate.StartPosition = FormStartPosition.CenterParent;
				frmLocTempLate.FormID = this.FormID;
				// View mode lets the template be inspected without editing it; only the OK result
				// and the dialog's own flags come back here.
				frmLocTempLate.FormMode = (int)NordabexFormMode.ViewMode;
				if(frmLocTempLate.ShowDialog(this) == DialogResult.OK)
				{
					if(frmLocTempLate.IsLocationToPopulate == true)
					{
						IsLocationToPopulate = true;
						LocationNoNew = frmLocTempLate.LocationNoNew;
					}
					else
					{
						IsLocationToPopulate = false;
					}
				}
				else
				{
					IsLocationToPopulate = false;
				}
			}
				#endregion

				#region catches
			catch
			{
				return false;
			}
			#endregion

			#region return true
			return true;
			#endregion
		}
		#endregion

		#region Save
		protected override bool Save()
		{
			try
			{
				if (strFormmode == NordabexConstants.AddMode)
				{
				    // At permission level 7 or higher the name is checked against existing
				    // templates first; if the user declines overwriting, the form is marked clean
				    // and Save still reports success.
				    if (AccessManager.GetPermission((int)AccessMode.EDIT_LOCATION_TEMPLATE) >= 7)
				    {
				        if (this.CheckOverwrite() == false)
				        {
				            IsDirty = false;
				            return true;
				        }
				    }
				    else
				    {
				        // Below that level no check is made and the template is always treated as
				        // new, with ID "0".
				        strtemplateID = "0";
				        strMode = NordabexConstants.AddMode;
				    }
					return true;
				}
				else if (strFormmode == NordabexConstants.EditMode)
				{

					// The result of SelectTemplate is ignored, so Save returns true in edit mode
					// even if the selection failed.
					SelectTemplate();
				}
				else if (strFormmode == NordabexConstants.DeleteMode)
				{
					string strMessage= NORDABEX.UMS.Client.Utils.Globalization.GetMessage(NORDABEX.UMS.Client.Utils.Enumerations.ClientExceptionName.IDS_DELETE_CONFIRMATION);
					if (MessageBox.Show(this, strMessage, this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
					{
						// Marks the current grid row deleted, then builds the delete XML and hands it
						// to the form the templates belong to. The order matters because the XML is
						// built from the deletions.
						grdTemplateName.Delete();
						((ITemplate)TypeForm).DeleteTemplate(grdTemplateName.GetDeleteXML());
						return true;

					}
					// A "No" answer returns false, so nothing is deleted.
					return false;
				}
				return true;
			}
			catch(NORDABEX.UMS.ExceptionManager.FacadeException fex)
			{
				System.Windows.Forms.MessageBox.Show(this, fex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			catch(System.Exception exp)
			{
				MessageBox.Show(this, CustomMessage.Get(exp), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
		}

		
		#endregion
		#region  Event functionality

		private void grdTemplateName_DoubleClick(object sender, System.EventArgs e)
		{
			Point mousepoint = grdTemplateName.PointToClient(Cursor.Position);
			DataGrid.HitTestInfo hitTest = grdTemplateName.HitTest(mousepoint);
			// Only real rows count; a double-click on empty space or a column header in edit mode
			// does nothing.
			if (hitTest.Type != DataGrid.HitTestType.None && hitTest.Type != DataGrid.HitTestType.ColumnHeader  && ModeForm == NordabexConstants.EditMode )
			{
				// Returns only when both permissions are below 3; either one at level 3 or higher
				// is enough.
				if ((AccessManager.GetPermission((int)AccessMode.EDIT_LOCATION_TEMPLATE) < 3) && (AccessManager.GetPermission((int)AccessMode.LOCATION_TEMPLATE_MAINTENANCE) < 3))
				{
					return;
				}
				if(((DataTable)(grdTemplateName.DataSource)) != null && ((DataTable)(grdTemplateName.DataSource)).Rows.Count > 0)
				{
					// Runs the same path as pressing OK, so the double-click goes through the base
					// form's OK handling.
					this.ocgOKCancel.NordabexOKBtn.PerformClick();
				}
			}
		}

		public override void NotifyStateChange()
		{
			#region Mark dirty
			// Changes made while the cursor is over a column header are not treated as edits, so
			// the form is not marked dirty then.
			Point mousepoint = grdTemplateName.PointToClient(Cursor.Position);
			if (grdTemplateName.HitTest(mousepoint).Type != DataGrid.HitTestType.ColumnHeader)
			{
				base.NotifyStateChange();
				IsDirty = true;
			}
			#endregion		

			if (ModeForm == NordabexConstants.DeleteMode)
			{
				// In delete mode, once anything changes, the cancel button reads "Close".
				ocgOKCancel.CancelBtnText = "&Close";
				ocgOKCancel.Refresh();

			}
		}

		private void grdTemplateName_RowChanged()
		{
			try
			{
				if (ModeForm == NordabexConstants.DeleteMode)
				{
					ocgOKCancel.CancelBtnText = "&Close";
					ocgOKCancel.Refresh();

				}
				Point mousepoint = grdTemplateName.PointToClient(Cursor.Position);
				DataGrid.HitTestInfo hitTest = grdTemplateName.HitTest(mousepoint);
				// CurrentRowIndex is -1 when the grid has no current row; that case and clicks
				// outside the rows are skipped.
				if ((hitTest.Type != DataGrid.HitTestType.None) && (hitTest.Type != DataGrid.HitTestType.ColumnHeader) && (grdTemplateName.DataSource != null) && grdTemplateName.CurrentRowIndex > -1)
				{
					if (ModeForm == NordabexConstants.EditMode)
					{
						// In edit mode a user below level 3 for maintenance, or below 1 for
						// editing, can move through the rows without the name being copied.
						if ((AccessManager.GetPermission((int)AccessMode.LOCATION_TEMPLATE_MAINTENANCE) < 3 ) || (AccessManager.GetPermission((int)AccessMode.EDIT_LOCATION_TEMPLATE) < 1))
						{
							return;
						}
					}				
					int intCurRowIndex=int.Parse(grdTemplateName.CurrentRowIndex.ToString());
					// Column 0 is the template name because of the column order set in
					// ApplyGridStyle.
					string sTemplateName = grdTemplateName[intCurRowIndex,0].ToString();
                    ltgTemplateName.TextBoxText = sTemplateName;
					this.NotifyStateChange();
				}
			}
				#region CatchBlock
			catch(NORDABEX.UMS.ExceptionManager.FacadeException fex)
			{
				System.Windows.Forms.MessageBox.Show(this, fex.Message, this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
			}
			catch(System.Exception exp)
			{
				System.Windows.Forms.MessageBox.Show(this, exp.Message, this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
			}
			#endregion
		}
		protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
		{
			if (ModeForm == NordabexConstants.DeleteMode)
			{
				// Delete mode clears the dirty flag and any cancellation before the base handler
				// runs, so changes made by selecting rows do not hold the form open.
				e.Cancel = false;
				IsDirty = false;
			}
			base.OnClosing (e);
		}
		#endregion

		#region CheckOverwrite
		private bool CheckOverwrite()
		{
			DataRow[] RowLocationNames = new DataRow[1];
			// Single quotes are doubled for the DataTable filter syntax: a name such as Depot's
			// becomes 'Depot''s' in the expression.
			RowLocationNames = this.dtbTemplate.Select("LocationTemplate = '" + ltgTemplateName.TextBoxText.Trim().Replace("'", "''") + "'");
			if (RowLocationNames.Length !=0)
			{
			    string errMsg = NORDABEX.UMS.Client.Utils.Globalization.GetMessage(NORDABEX.UMS.Client.Utils.Enumerations.ClientExceptionName.IDS_TEMPLATE_ALREADY_EXIST);
			    errMsg = NORDABEX.UMS.Client.Common.CustomMessage.Get(errMsg, ltgTemplateName.TextBoxText.Trim());


			    if (System.Windows.Forms.MessageBox.Show(this, errMsg, this.Text, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Information) == System.Windows.Forms.DialogResult.Yes)
			    {
					// Overwriting takes the ID of the first matching row and switches to edit
					// mode, so the existing template is updated rather than duplicated.
					strtemplateID = RowLocationNames[0]["LocationTemplateID"].ToString();
					strMode = NordabexConstants.EditMode;
				}
				else
				{
					return false;
				}
			}
			else
			{
				// No name clash: the template is new, with ID "0" in add mode.
				strtemplateID = "0";
				strMode = NordabexConstants.AddMode;
			}
			return true;		

		}
		#endregion

	}
}
