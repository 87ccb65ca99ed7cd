/*
 * An edit form that shows a report's list, file name and type as read-only text, lets the user
 * pick a restriction type, and saves the result remotely as XML. PreLoadData fills the
 * restriction-type combo and fetches any existing restriction rows for intReportTypeID; if rows
 * come back they become the form's data source. When none come back, FormLoad builds an empty
 * "ReportRestriction" source and copies the Report* property values into the text boxes. Save
 * creates or edits the restriction depending on whether rows were found. ReportTypeID must be set
 * before PreLoadData runs, because the lookup reads it.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Forms;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.Interfaces;
using System.Linq;

namespace NORDABEX.UMS.Client.Forms.Reports
{
	public class ReportRestriction : NordabexBaseEditForm
	{
		private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpReportRestrictionDtls;
		private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgReportList;
		private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgReportFileName;
		private System.ComponentModel.IContainer components;
		private int intReportListID;
		private int intReportTypeID;
		/// <summary>
		/// Existing restriction rows for the report type. Its row count decides Add or Edit in Save
		/// and whether FormLoad copies the properties into the text boxes; it starts empty, so with
		/// no rows loaded the form behaves as Add.
		/// </summary>
		private System.Data.DataTable dtbSelected = new System.Data.DataTable();
		private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgRestrictTypeID;
		private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgReportType;
		private string strReportType = "";
		private string strReportList = "";
		private string strReportFileName = "";
		System.Data.DataSet dsSelecetedVal = new System.Data.DataSet();
	
		#region Properties
		public string ReportList
		{
			set
			{
				this.strReportList = value;
			}
			get
			{
				return this.strReportList;
			}
		}
		public string ReportFileName
		{
			set
			{
				this.strReportFileName = value;
			}
			get
			{
				return this.strReportFileName;
			}
		}
		public int ReportListID
		{
			set
			{
				this.intReportListID = value;
			}
			get
			{
				return this.intReportListID;
			}
		}
		public int ReportTypeID
		{
			set
			{
				this.intReportTypeID = value;
			}
			get
			{
				return this.intReportTypeID;
			}
		}
		public string ReportType
		{
			set
			{
				this.strReportType = value;
			}
			get
			{
				return this.strReportType;
			}
		}
		#endregion 

		#region Constructors
		public ReportRestriction()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
		#endregion

		#region Override Methods
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.grpReportRestrictionDtls = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.lcgRestrictTypeID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.ltgReportFileName = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.ltgReportList = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.ltgReportType = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.grpReportRestrictionDtls.SuspendLayout();
            this.SuspendLayout();
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.Location = new System.Drawing.Point(162, 219);
            this.ocgOKCancel.Name = "ocgOKCancel";
            this.ocgOKCancel.TabIndex = 50;
            this.ocgOKCancel.Tag = "ocgOKCancel";
            // 
            // grpReportRestrictionDtls
            // 
            this.grpReportRestrictionDtls.Controls.Add(this.ltgReportType);
            this.grpReportRestrictionDtls.Controls.Add(this.lcgRestrictTypeID);
            this.grpReportRestrictionDtls.Controls.Add(this.ltgReportFileName);
            this.grpReportRestrictionDtls.Controls.Add(this.ltgReportList);
            this.grpReportRestrictionDtls.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpReportRestrictionDtls.Location = new System.Drawing.Point(10, 10);
            this.grpReportRestrictionDtls.Name = "grpReportRestrictionDtls";
            this.grpReportRestrictionDtls.Size = new System.Drawing.Size(310, 202);
            this.grpReportRestrictionDtls.TabIndex = 0;
            this.grpReportRestrictionDtls.TabStop = false;
            this.grpReportRestrictionDtls.Tag = "grpReportRestrictionDtls";
            this.grpReportRestrictionDtls.Text = "Report restriction details";
            // 
            // lcgRestrictTypeID
            // 
            this.lcgRestrictTypeID.AddBlankRow = false;
            this.lcgRestrictTypeID.ComboBoxCausesValidation = true;
            this.lcgRestrictTypeID.ComboBoxDataSource = null;
            this.lcgRestrictTypeID.ComboBoxDescriptionMember = "";
            this.lcgRestrictTypeID.ComboBoxDisplayMember = "";
            this.lcgRestrictTypeID.ComboBoxEnabled = true;
            this.lcgRestrictTypeID.ComboBoxItemHeight = 13;
            this.lcgRestrictTypeID.ComboBoxMaxDropDownItems = 8;
            this.lcgRestrictTypeID.ComboBoxMaxLength = 0;
            this.lcgRestrictTypeID.ComboBoxSelectedIndex = -1;
            this.lcgRestrictTypeID.ComboBoxSelectedItem = null;
            this.lcgRestrictTypeID.ComboBoxSelectedText = "";
            this.lcgRestrictTypeID.ComboBoxSelectedValue = null;
            this.lcgRestrictTypeID.ComboBoxShowDescription = false;
            this.lcgRestrictTypeID.ComboBoxSorted = false;
            this.lcgRestrictTypeID.ComboBoxTabIndex = 2;
            this.lcgRestrictTypeID.ComboBoxText = "";
            this.lcgRestrictTypeID.ComboBoxValueMember = "";
            this.lcgRestrictTypeID.ComboBoxWidth = 213;
            this.lcgRestrictTypeID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lcgRestrictTypeID.IsMandatory = false;
            this.lcgRestrictTypeID.IsRequired = false;
            this.lcgRestrictTypeID.LabelTabIndex = 0;
            this.lcgRestrictTypeID.LabelText = "Restrict Type";
            this.lcgRestrictTypeID.LabelWidth = 71;
            this.lcgRestrictTypeID.Location = new System.Drawing.Point(10, 154);
            this.lcgRestrictTypeID.Name = "lcgRestrictTypeID";
            this.lcgRestrictTypeID.Size = new System.Drawing.Size(214, 37);
            this.lcgRestrictTypeID.TabIndex = 40;
            this.lcgRestrictTypeID.ViewEnabled = false;
            this.lcgRestrictTypeID.ComboBoxSelectedIndexChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.ComboBoxSelectedIndexChangedHandler(this.lcgRestrictTypeID_ComboBoxSelectedIndexChanged);
            // 
            // ltgReportFileName
            // 
            this.ltgReportFileName.Expression = "";
            this.ltgReportFileName.IsMandatory = false;
            this.ltgReportFileName.IsRequired = false;
            this.ltgReportFileName.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp.LabelAlignment.Top;
            this.ltgReportFileName.LabelTabIndex = 0;
            this.ltgReportFileName.LabelText = "Report File Name";
            this.ltgReportFileName.LabelWidth = 93;
            this.ltgReportFileName.Length = 0;
            this.ltgReportFileName.Location = new System.Drawing.Point(10, 64);
            this.ltgReportFileName.Name = "ltgReportFileName";
            this.ltgReportFileName.Size = new System.Drawing.Size(214, 36);
            this.ltgReportFileName.TabIndex = 20;
            this.ltgReportFileName.Tag = "OpenDialogReportMan";
            this.ltgReportFileName.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgReportFileName.TextBoxCausesValidation = true;
            this.ltgReportFileName.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgReportFileName.TextBoxEnabled = true;
            this.ltgReportFileName.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgReportFileName.TextBoxHeight = 20;
            this.ltgReportFileName.TextBoxMaxLength = 32767;
            this.ltgReportFileName.TextBoxMultiline = false;
            this.ltgReportFileName.TextBoxPasswordChar = '\0';
            this.ltgReportFileName.TextBoxReadOnly = false;
            this.ltgReportFileName.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgReportFileName.TextBoxTabIndex = 2;
            this.ltgReportFileName.TextBoxText = "";
            this.ltgReportFileName.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgReportFileName.TextBoxWidth = 213;
            this.ltgReportFileName.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.Any;
            this.ltgReportFileName.ViewEnabled = false;
            // 
            // ltgReportList
            // 
            this.ltgReportList.Expression = "";
            this.ltgReportList.IsMandatory = false;
            this.ltgReportList.IsRequired = false;
            this.ltgReportList.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp.LabelAlignment.Top;
            this.ltgReportList.LabelTabIndex = 0;
            this.ltgReportList.LabelText = "Report List";
            this.ltgReportList.LabelWidth = 59;
            this.ltgReportList.Length = 0;
            this.ltgReportList.Location = new System.Drawing.Point(10, 20);
            this.ltgReportList.Name = "ltgReportList";
            this.ltgReportList.Size = new System.Drawing.Size(214, 36);
            this.ltgReportList.TabIndex = 10;
            this.ltgReportList.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgReportList.TextBoxCausesValidation = true;
            this.ltgReportList.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgReportList.TextBoxEnabled = true;
            this.ltgReportList.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgReportList.TextBoxHeight = 20;
            this.ltgReportList.TextBoxMaxLength = 32767;
            this.ltgReportList.TextBoxMultiline = false;
            this.ltgReportList.TextBoxPasswordChar = '\0';
            this.ltgReportList.TextBoxReadOnly = false;
            this.ltgReportList.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgReportList.TextBoxTabIndex = 2;
            this.ltgReportList.TextBoxText = "";
            this.ltgReportList.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgReportList.TextBoxWidth = 213;
            this.ltgReportList.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.Any;
            this.ltgReportList.ViewEnabled = false;
            // 
            // ltgReportType
            // 
            this.ltgReportType.Expression = "";
            this.ltgReportType.IsMandatory = false;
            this.ltgReportType.IsRequired = false;
            this.ltgReportType.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp.LabelAlignment.Top;
            this.ltgReportType.LabelTabIndex = 0;
            this.ltgReportType.LabelText = "Report Type:";
            this.ltgReportType.LabelWidth = 70;
            this.ltgReportType.Length = 0;
            this.ltgReportType.Location = new System.Drawing.Point(10, 110);
            this.ltgReportType.Name = "ltgReportType";
            this.ltgReportType.Size = new System.Drawing.Size(214, 36);
            this.ltgReportType.TabIndex = 30;
            this.ltgReportType.Tag = "lcgReportTypeID";
            this.ltgReportType.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgReportType.TextBoxCausesValidation = true;
            this.ltgReportType.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgReportType.TextBoxEnabled = true;
            this.ltgReportType.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgReportType.TextBoxHeight = 20;
            this.ltgReportType.TextBoxMaxLength = 32767;
            this.ltgReportType.TextBoxMultiline = false;
            this.ltgReportType.TextBoxPasswordChar = '\0';
            this.ltgReportType.TextBoxReadOnly = false;
            this.ltgReportType.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgReportType.TextBoxTabIndex = 2;
            this.ltgReportType.TextBoxText = "";
            this.ltgReportType.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgReportType.TextBoxWidth = 213;
            this.ltgReportType.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.Any;
            this.ltgReportType.ViewEnabled = false;
            // 
            // ReportRestriction
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(327, 249);
            this.Controls.Add(this.grpReportRestrictionDtls);
            this.Name = "ReportRestriction";
            this.Text = "Report Restriction";
            this.Controls.SetChildIndex(this.grpReportRestrictionDtls, 0);
            this.Controls.SetChildIndex(this.ocgOKCancel, 0);
            this.grpReportRestrictionDtls.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion
		
		public override void FormLoad()
		{
			// A data source exists here only when PreLoadData found rows, so this builds an empty
			// source just for a new restriction.
			if (this.DataSource==null)
			{
				this.BuildDataSource("ReportRestriction");
				this.DataMember="ReportRestriction";
			}
			this.SetDataBindings();
			
            // With no loaded rows, the text boxes show the values the caller passed through the
            // Report* properties.
            if (dtbSelected.Rows.Count == 0)
            {
                this.ltgReportList.TextBoxText = strReportList;
                this.ltgReportFileName.TextBoxText = strReportFileName;
                this.ltgReportType.TextBoxText = strReportType;
            }

		}
		public override bool PreLoadData()
		{
			DataTable dtbRestrictType = null;
			try
			{ 
				dtbRestrictType = RemoteObjects.Invoke<IReport,DataTable>(objReportUtils => { return objReportUtils.GetReportRestrictType(); });
				// Switched on here before Bind, overriding the designer's false, so the combo gets
				// a blank row in addition to the types returned.
				this.lcgRestrictTypeID.AddBlankRow=true;
				this.lcgRestrictTypeID.Bind(dtbRestrictType ,"RestrictType","RestrictTypeID");
				
				this.dtbSelected = RemoteObjects.Invoke<IReport,DataTable>(objReportUtils => { return objReportUtils.GetReportRestrictDetails(intReportTypeID); });
				// Named to match the DataMember "ReportRestriction" that FormLoad uses for a built
				// source.
				dtbSelected.TableName="ReportRestriction";

				if (dtbSelected.Rows.Count!=0)
				{
					this.DataSource=dtbSelected ; 
				}
                
				// These three fields only display the report being restricted; the combo is the
				// only editable field.
				ltgReportList.EnableControl(false);
				ltgReportFileName.EnableControl(false);
				ltgReportType.EnableControl(false);

				return true;
			}
			catch (NORDABEX.UMS.ExceptionManager.FacadeException FE)
			{
				MessageBox.Show(this, FE.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			catch(Exception E)
			{
				MessageBox.Show(this, CustomMessage.Get(E, Utils.Enumerations.ErrorType.Normal), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
		}
		protected override bool Save()
		{
			try
			{		
				// The mode comes from what PreLoadData loaded: no rows means a new restriction,
				// one or more rows means an edit.
				if (dtbSelected.Rows.Count==0)
                    FormMode=FormModes.Add;
				else
                    FormMode=FormModes.Edit;

				// Missing columns are added so the assignments below and the XML sent to the
				// server always contain these fields.
				if(!(((System.Data.DataSet)this.DataSource).Tables[0].Columns.Contains("RestrictID")))
				{
					((System.Data.DataSet)this.DataSource).Tables[0].Columns.Add("RestrictID");
				}
                if (!(((System.Data.DataSet)this.DataSource).Tables[0].Columns.Contains("UserAltered")))
				{
                    ((System.Data.DataSet)this.DataSource).Tables[0].Columns.Add("UserAltered");
				}
                if (!(((System.Data.DataSet)this.DataSource).Tables[0].Columns.Contains("ReportListID")))
                {
                    ((System.Data.DataSet)this.DataSource).Tables[0].Columns.Add("ReportListID");
                }

                // Only a new restriction is stamped, on row 0, with the list ID, the current
                // user's ID and the report type ID. In Edit mode the loaded row keeps its own
                // values.
                if (this.FormMode == FormModes.Add)
                {
                    ((System.Data.DataSet)this.DataSource).Tables[0].Rows[0]["ReportListID"] = intReportListID;
                    ((System.Data.DataSet)this.DataSource).Tables[0].Rows[0]["UserAltered"] = NORDABEXInit.UserIDNo;
                    if (!(((System.Data.DataSet)this.DataSource).Tables[0].Columns.Contains("ReportTypeID")))
                    {
                        ((System.Data.DataSet)this.DataSource).Tables[0].Columns.Add("ReportTypeID");
                    }
                    ((System.Data.DataSet)this.DataSource).Tables[0].Rows[0]["ReportTypeID"] = intReportTypeID;

                }
                // The whole DataSet, tables and rows, is serialized and sent as a single XML
                // string.
                string strXML = ((System.Data.DataSet)this.DataSource).GetXml();
				
                if (this.FormMode == FormModes.Add)
				{                    
                    RemoteObjects.Invoke<ICReports>(objReport => { objReport.CreateReportRestriction(strXML); });
                }
                else if (this.FormMode == FormModes.Edit)
				{
                    RemoteObjects.Invoke<ICReports>(objReport => { objReport.EditReportRestriction(strXML); });
                }
				return true;
			}
			catch (NORDABEX.UMS.ExceptionManager.FacadeException FE)
			{
                // Facade errors are formatted with the form's validation provider, unlike
                // PreLoadData, which shows the raw message.
                MessageBox.Show(this, CustomMessage.Get(FE, eprValidate, this), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			catch(System.Exception E)
			{
                MessageBox.Show(this, CustomMessage.Get(E, Utils.Enumerations.ErrorType.Save), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
		}
		#endregion
		
		#region Event Handling Methods
		private void lcgRestrictTypeID_ComboBoxSelectedIndexChanged()
		{
			// Tells the base form that the data changed each time the restriction type selection
			// changes.
			NotifyStateChange();
		}
		#endregion
	}
}
