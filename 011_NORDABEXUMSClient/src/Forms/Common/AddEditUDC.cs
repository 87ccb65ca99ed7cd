/*
 * Adds or edits one UDC association for a customer, location or meter. PreLoadData fills the
 * caption combo from GetUDC for UDCTypeID. Picking a caption loads that caption's values into
 * dtbUdcValue and rebinds the value combo: in Add mode a default value is preselected, and in Edit
 * mode UDCValueID is. Save writes both selections into the first row of the matching DataSource
 * table and sends GetXML() to a remote service chosen by UDCType and FormMode. UDCTypeID, UDCType
 * and ParentID are read by these steps, so the caller must set them before the form loads.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;

using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.GroupBox;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.DataGrid;
using NORDABEX.UMS.FWK.UI.DataGridColumnStyles;

using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using EditMode = NORDABEX.UMS.FWK.UI.NordabexForms.NordabexBaseForm.FormModes;

namespace NORDABEX.UMS.Client.Forms.Common
{
	/// <summary>
	/// This is the form to add and edit UDCs
	/// </summary>
	public class AddEditUDC : NordabexBaseEditForm
	{
		#region Datamembers

		private NordabexGroupBox				grpUDCDetails;
		private NordabexLblStrTxtGrp			ltgUDCType;
		private NordabexLblComboGrp				lcgUDCID;
		private NordabexLblComboGrp				lcgUDCValID;
		/// <summary>
		/// Holds the values of the currently selected caption as returned by GetUDCValue. It is
		/// replaced on every caption change, and Save reads it as the source of a fallback
		/// UDCValID.
		/// </summary>
		private DataTable					dtbUdcValue	= new DataTable();
		private string 						strUDCType;
		private int 						intUDCTypeID;
		private int 						intParentID;
		private bool 						bIsMandatory;		
		private int							intUdcValueID;
		/// <summary>
		/// Both IDs are taken from NORDABEXInit when the form is constructed. The company ID
		/// filters GetUDC, and the user ID is stamped into UserAltered on save.
		/// </summary>
		private int 						intCompanyID = NORDABEXInit.CompanyID;
		private int 						intUserID = NORDABEXInit.UserIDNo;
		private Container components;
		#endregion

		#region Constructor

		/// <summary>
		/// Constructor
		/// </summary>
		public AddEditUDC()
		{
			InitializeComponent();
		}

		#endregion
		
		#region  Dispose
		
		/// <summary>
		/// Overiding Dispose
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}

				if(dtbUdcValue != null)
				{
					dtbUdcValue.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Designer Generated Code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
            this.grpUDCDetails = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.lcgUDCValID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.lcgUDCID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.ltgUDCType = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.grpUDCDetails.SuspendLayout();
            this.SuspendLayout();
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.Location = new System.Drawing.Point(153, 185);
            this.ocgOKCancel.Name = "ocgOKCancel";
            this.ocgOKCancel.TabIndex = 40;
            // 
            // grpUDCDetails
            // 
            this.grpUDCDetails.Controls.Add(this.lcgUDCValID);
            this.grpUDCDetails.Controls.Add(this.lcgUDCID);
            this.grpUDCDetails.Controls.Add(this.ltgUDCType);
            this.grpUDCDetails.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpUDCDetails.Location = new System.Drawing.Point(10, 10);
            this.grpUDCDetails.Name = "grpUDCDetails";
            this.grpUDCDetails.Size = new System.Drawing.Size(298, 160);
            this.grpUDCDetails.TabIndex = 1;
            this.grpUDCDetails.TabStop = false;
            this.grpUDCDetails.Tag = "grpUDCDetails";
            this.grpUDCDetails.Text = "UDC details";
            // 
            // lcgUDCValID
            // 
            this.lcgUDCValID.AddBlankRow = false;
            this.lcgUDCValID.ComboBoxCausesValidation = true;
            this.lcgUDCValID.ComboBoxDataSource = null;
            this.lcgUDCValID.ComboBoxDisplayMember = "";
            this.lcgUDCValID.ComboBoxEnabled = true;
            this.lcgUDCValID.ComboBoxItemHeight = 13;
            this.lcgUDCValID.ComboBoxMaxDropDownItems = 8;
            this.lcgUDCValID.ComboBoxMaxLength = 0;
            this.lcgUDCValID.ComboBoxSelectedIndex = -1;
            this.lcgUDCValID.ComboBoxSelectedItem = null;
            this.lcgUDCValID.ComboBoxSelectedText = "";
            this.lcgUDCValID.ComboBoxSelectedValue = null;
            this.lcgUDCValID.ComboBoxSorted = false;
            this.lcgUDCValID.ComboBoxTabIndex = 1;
            this.lcgUDCValID.ComboBoxText = "";
            this.lcgUDCValID.ComboBoxValueMember = "";
            this.lcgUDCValID.ComboBoxWidth = 278;
            this.lcgUDCValID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lcgUDCValID.IsMandatory = true;
            this.lcgUDCValID.IsRequired = false;
            this.lcgUDCValID.LabelTabIndex = 0;
            this.lcgUDCValID.LabelText = "UDC value:";
            this.lcgUDCValID.LabelWidth = 58;
            this.lcgUDCValID.Location = new System.Drawing.Point(10, 113);
            this.lcgUDCValID.Name = "lcgUDCValID";
            this.lcgUDCValID.Size = new System.Drawing.Size(278, 37);
            this.lcgUDCValID.TabIndex = 30;
            this.lcgUDCValID.Tag = "lcgUDCValID";
            this.lcgUDCValID.ViewEnabled = false;
            // 
            // lcgUDCID
            // 
            this.lcgUDCID.AddBlankRow = false;
            this.lcgUDCID.ComboBoxCausesValidation = true;
            this.lcgUDCID.ComboBoxDataSource = null;
            this.lcgUDCID.ComboBoxDescriptionMember = "";
            this.lcgUDCID.ComboBoxDisplayMember = "";
            this.lcgUDCID.ComboBoxEnabled = true;
            this.lcgUDCID.ComboBoxItemHeight = 13;
            this.lcgUDCID.ComboBoxMaxDropDownItems = 8;
            this.lcgUDCID.ComboBoxMaxLength = 0;
            this.lcgUDCID.ComboBoxSelectedIndex = -1;
            this.lcgUDCID.ComboBoxSelectedItem = null;
            this.lcgUDCID.ComboBoxSelectedText = "";
            this.lcgUDCID.ComboBoxSelectedValue = null;
            this.lcgUDCID.ComboBoxShowDescription = false;
            this.lcgUDCID.ComboBoxSorted = false;
            this.lcgUDCID.ComboBoxTabIndex = 1;
            this.lcgUDCID.ComboBoxText = "";
            this.lcgUDCID.ComboBoxValueMember = "";
            this.lcgUDCID.ComboBoxWidth = 278;
            this.lcgUDCID.IsMandatory = true;
            this.lcgUDCID.IsRequired = false;
            this.lcgUDCID.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Top;
            this.lcgUDCID.LabelTabIndex = 0;
            this.lcgUDCID.LabelText = "UDC caption:";
            this.lcgUDCID.LabelWidth = 68;
            this.lcgUDCID.Location = new System.Drawing.Point(10, 66);
            this.lcgUDCID.Name = "lcgUDCID";
            this.lcgUDCID.Size = new System.Drawing.Size(278, 37);
            this.lcgUDCID.TabIndex = 20;
            this.lcgUDCID.Tag = "lcgUDCID";
            this.lcgUDCID.ViewEnabled = false;
            this.lcgUDCID.ComboBoxSelectedIndexChanged +=new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.ComboBoxSelectedIndexChangedHandler(this.lcgUDCID_ComboBoxSelectedIndexChanged);
            // 
            // ltgUDCType
            // 
            this.ltgUDCType.Expression = "";
            this.ltgUDCType.IsMandatory = false;
            this.ltgUDCType.IsRequired = false;
            this.ltgUDCType.LabelTabIndex = 0;
            this.ltgUDCType.LabelText = "UDC type:";
            this.ltgUDCType.LabelWidth = 54;
            this.ltgUDCType.Length = 0;
            this.ltgUDCType.Location = new System.Drawing.Point(10, 20);
            this.ltgUDCType.Name = "ltgUDCType";
            this.ltgUDCType.Size = new System.Drawing.Size(278, 36);
            this.ltgUDCType.TabIndex = 10;
            this.ltgUDCType.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgUDCType.TextBoxCausesValidation = true;
            this.ltgUDCType.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgUDCType.TextBoxEnabled = true;
            this.ltgUDCType.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgUDCType.TextBoxHeight = 20;
            this.ltgUDCType.TextBoxMaxLength = 32767;
            this.ltgUDCType.TextBoxMultiline = false;
            this.ltgUDCType.TextBoxPasswordChar = '\0';
            this.ltgUDCType.TextBoxReadOnly = true;
            this.ltgUDCType.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgUDCType.TextBoxTabIndex = 1;
            this.ltgUDCType.TextBoxText = "";
            this.ltgUDCType.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgUDCType.TextBoxWidth = 278;
            this.ltgUDCType.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.StringDisable;
            this.ltgUDCType.ViewEnabled = false;
            // 
            // AddEditUDC
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(318, 215);
            this.Controls.Add(this.grpUDCDetails);
            this.Name = "AddEditUDC";
            this.Text = "Add / Edit UDC";
            this.Controls.SetChildIndex(this.grpUDCDetails, 0);
            this.Controls.SetChildIndex(this.ocgOKCancel, 0);
            this.grpUDCDetails.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

		#region Cusibaseform
		/// <summary>
		/// Bind controls to the datasource and initilise all controls 
		/// </summary>
		public override void FormLoad()
		{
			//Check for data source
			if (DataSource != null)
			{
				SetDataBindings();
			}
			// The type name is display only, so the text box is filled and disabled.
			ltgUDCType.NordabexTextBox.Text = strUDCType;
			ltgUDCType.EnableControl( false );
			// In Edit mode the caption is fixed, so only the value can change and focus starts on
			// the value combo.
			if (FormMode == EditMode.Edit)
			{
				lcgUDCID.ComboBoxEnabled = false;
				lcgUDCValID.Focus();
			}
			else
			{
				lcgUDCID.ComboBoxEnabled = true;
				lcgUDCID.Focus();
			}
		}
		/// <summary>
		/// Method to Populate combo
		/// </summary>
		/// <returns></returns>
		public override bool PreLoadData()
		{
			PrePopulateCombo(intCompanyID);
			return true;
		}

		/// <summary>
		/// Called by OKCancel button group save event
		/// </summary>
		/// <returns>Flag indicating whether or not save was successful</returns>
		protected override bool Save()
		{
			try
			{
				// With no FormParent nothing is written and the method falls through to return
				// false.
				if (FormParent != null)
				{
					//Id UDC Type is Customer 
					if (UDCType == Utils.Enumerations.UDCType.Customer.ToString())
					{
						//Update the dataset
						DataTable dtCustomerUDC = ((DataSet)DataSource).Tables["CustomerUDC"];
						// Only the first row is updated. If the table is empty, GetXML still runs
						// on the unchanged DataSet and the remote call is still made.
						if( dtCustomerUDC.Rows.Count > 0 )
						{
							DataRow drw = dtCustomerUDC.Rows[0];
							drw.BeginEdit();
                            drw["Caption"] = lcgUDCID.ComboBoxText.ToString().Trim();
                            drw["UDCVal"] = lcgUDCValID.ComboBoxText.ToString().Trim();

                            #region Bug_#4043 

                            // With no value selected, UDCValID is taken from the current row of
                            // dtbUdcValue as tracked by lcgUDCID's BindingContext.
                            if (lcgUDCValID.ComboBoxSelectedValue == null)
                            {
                                 drw["UDCValID"] = Convert.ToInt32((((DataRowView)lcgUDCID.BindingContext[dtbUdcValue].Current).Row)["UDCValID"]);
                            }

                            // If the ID is still DBNull or 0, the first value row is used. If
                            // dtbUdcValue has no rows, the ID is left as it is.
                            if (drw["UDCValID"] == System.DBNull.Value ||
                                Convert.ToInt32(drw["UDCValID"]) == 0)
                            {
                                if (dtbUdcValue.Rows.Count > 0)
                                {
                                    drw["UDCValID"] = dtbUdcValue.Rows[0]["UDCValID"];
                                }
                            }
							drw["CustomerID"] = ParentID;
							drw["UserAltered"] = intUserID;
							#endregion

							// DateAltered and Mode are set only when adding, so an edited row
							// keeps its stored values for both.
							if (FormMode == EditMode.Add)
							{
								drw["DateAltered"] = DateTime.Now;
								drw["Mode"] = (int)Utils.Enumerations.Mode.Added;
							}
							drw.EndEdit();
						}
						// This runs after EndEdit so the row changes are committed before the XML
						// is built.
						var strCustomerUDCXml = GetXML();
						// Add calls CreateCustomerUDC and Edit calls CustomerUDCEdit. In any other
						// mode nothing is sent, yet the method still returns true.
						if (FormMode == EditMode.Add)
						{
							RemoteObjects.Invoke<ICustomer>((objCustomer) =>
							{
								objCustomer.CreateCustomerUDC(strCustomerUDCXml);
							});
						}
						else if (FormMode == EditMode.Edit)
						{
							
							RemoteObjects.Invoke<ICustomer>((objCustomer) =>
							{
								objCustomer.CustomerUDCEdit(strCustomerUDCXml);
							});
						}
					}
					else if (UDCType == Utils.Enumerations.UDCType.Location.ToString())
					{
						DataTable dtLocationUDC = ((DataSet)DataSource).Tables["LocationUDC"];
						if( dtLocationUDC.Rows.Count > 0 )
						{
							DataRow drw = dtLocationUDC.Rows[0];
							drw.BeginEdit();
							drw["Caption"] = lcgUDCID.ComboBoxText.ToString().Trim();
							drw["UDCVal"] = lcgUDCValID.ComboBoxText.ToString().Trim();

                            #region Bug_#4043 

                            if (lcgUDCValID.ComboBoxSelectedValue == null)
                            {
                                drw["UDCValID"] = Convert.ToInt32((((DataRowView)lcgUDCID.BindingContext[dtbUdcValue].Current).Row)["UDCValID"]);
                            }

                            if (drw["UDCValID"] == System.DBNull.Value || Convert.ToInt32(drw["UDCValID"]) == 0)
                            {
                                if (dtbUdcValue.Rows.Count > 0)
                                {
                                    drw["UDCValID"] = dtbUdcValue.Rows[0]["UDCValID"];
                                }
							}

							#endregion

							drw["LocationID"] = ParentID;
                            drw["UserAltered"] = intUserID;
                            if (FormMode == EditMode.Add)
							{
								drw["DateAltered"] = DateTime.Now;
								drw["Mode"] = (int)Utils.Enumerations.Mode.Added;
							}
							drw.EndEdit();
						}
						var strLocationUDCXml = GetXML();
						// Location uses the same AssociateUDC call for both Add and Edit.
						RemoteObjects.Invoke<ILocation>((objLocation) =>
						{
							objLocation.AssociateUDC(strLocationUDCXml);
						});
					}
					else if (UDCType == "Meter")
					{
						// Meter is matched by a literal string rather than the enumeration, and it
						// writes to the first table of the DataSet instead of a named one.
						DataTable dtMeterUDC = ((DataSet)DataSource).Tables[0];
						if( dtMeterUDC.Rows.Count > 0 )
						{
							DataRow drw = dtMeterUDC.Rows[0];
							drw.BeginEdit();
							drw["Caption"] = lcgUDCID.ComboBoxText.ToString().Trim();
							drw["UDCVal"] = lcgUDCValID.ComboBoxText.ToString().Trim();

                            #region Bug_#4043 

                            if (lcgUDCValID.ComboBoxSelectedValue == null)
                            {
                                drw["UDCValID"] = Convert.ToInt32((((DataRowView)lcgUDCID.BindingContext[dtbUdcValue].Current).Row)["UDCValID"]);
                            }

                            if (drw["UDCValID"] == System.DBNull.Value || Convert.ToInt32(drw["UDCValID"]) == 0)
                            {
                                if (dtbUdcValue.Rows.Count > 0)
                                {
                                    drw["UDCValID"] = dtbUdcValue.Rows[0]["UDCValID"];
                                }
							}

							#endregion

							drw["MeterID"] = ParentID;
							drw["UserAltered"] = intUserID;
							if (FormMode == EditMode.Add)
							{
								drw["DateAltered"] = DateTime.Now;
								drw["Mode"] = (int)Utils.Enumerations.Mode.Added;
							}
							drw.EndEdit();
						}
						var strMeterUDCXml = GetXML();
						// Add calls AssociateMeterUDC. Every other mode calls EditAssocMeterUDC.
						if (FormMode == EditMode.Add)
						{
							RemoteObjects.Invoke<IDevice>((objDevice) =>
							{
								objDevice.AssociateMeterUDC(strMeterUDCXml);
							});
						}
						else
						{
							RemoteObjects.Invoke<IDevice>((objDevice) =>
							{
								objDevice.EditAssocMeterUDC(strMeterUDCXml);
							});
						}
					}
                    // Once FormParent is set, true is returned even when UDCType matches none of
                    // the three branches.
                    return true;
                }
			}
			catch(FacadeException e)
			{
				// Facade errors are turned into a message through CustomMessage with the
				// validation provider and this form. Other exceptions get a generic message. In
				// both cases the method returns false.
				MessageBox.Show(this, CustomMessage.Get(e, eprValidate, this), 
					this.Text, 
					System.Windows.Forms.MessageBoxButtons.OK, 
					System.Windows.Forms.MessageBoxIcon.Error);
			}
			catch(Exception e)
			{
				MessageBox.Show(this, CustomMessage.Get(e),
					this.Text, 
					System.Windows.Forms.MessageBoxButtons.OK, 
					System.Windows.Forms.MessageBoxIcon.Error);

			}

			return false;
		}
		#endregion

		#region Datamodule Methods
		/// <summary>
		/// Method to PrePopulate combo
		/// </summary>
		/// <param name="companyid"></param>
		private void PrePopulateCombo(int companyid)
		{
			// The returned table is copied so that adding the display column does not change the
			// service's table.
			var dataTableTemp = RemoteObjects.Invoke<ICustomerUtils, DataTable>((objCustomerUtils) =>
			{
				return objCustomerUtils.GetUDC(UDCTypeID, companyid);
			}).Copy();
            dataTableTemp.Columns.Add("strMandatory");

            foreach (DataRow dataRow in dataTableTemp.Rows)
            {
                // A boolean cell converts to "True" or "False". For example, IsMandatory true
                // gives "Mandatory", while false or DBNull gives an empty description shown beside
                // the caption.
                if (dataRow["IsMandatory"].ToString() == "True")
                {
                    dataRow["strMandatory"] = "Mandatory";
                }
                else
                {
                    dataRow["strMandatory"] = "";
                }
            }
            //Set combo bindings
            lcgUDCID.Bind(dataTableTemp, "Caption", "UDCID","strMandatory");
		}
		#endregion

		#region Private Methods
		/// <summary>
		/// Wired in InitializeComponent to the caption combo's selection change, and it rebinds the
		/// value combo each time.
		/// </summary>
		private void lcgUDCID_ComboBoxSelectedIndexChanged()
		{
			// Convert.ToInt32 turns a null selected value into 0.
			dtbUdcValue = RemoteObjects.Invoke<ICustomerUtils, DataTable>((objCustomerUtils) =>
			{
				return objCustomerUtils.GetUDCValue(Convert.ToInt32(lcgUDCID.ComboBoxSelectedValue));
			});

			DataTable dtTemp;
			// The copy is what the combo is bound to. dtbUdcValue stays without the added column.
			dtTemp = dtbUdcValue.Copy();
            dtTemp.Columns.Add("strDefault");


            foreach (DataRow dataRow in dtTemp.Rows)
            {
                if (dataRow["IsDefault"].ToString() == "True")
                {
                    dataRow["strDefault"] = "Default";
                }
                else
                {
                    dataRow["strDefault"] = "";
                }
            }

			lcgUDCValID.Bind(dtTemp, "UDCVal", "UDCValID","strDefault");
			if (FormMode == EditMode.Add)
			{
                // With no value rows, nothing is preselected and focus stays where it was.
                if (dtbUdcValue.Rows.Count >= 1)
				{
					int intDefaultUDCValue = 0;
					// The last row flagged default wins. For example, rows
					// (5,false),(7,true),(9,true) give 9. If no row is flagged, or the default ID
					// is 0, the first row's ID is used.
					foreach(DataRow drw in dtbUdcValue.Rows)
					{
						if (drw["IsDefault"].ToString().ToLower() == "true")
						{
							intDefaultUDCValue = Convert.ToInt32(drw["UDCValID"].ToString());
						}
					}
					if (intDefaultUDCValue == 0)
					{
						intDefaultUDCValue = Convert.ToInt32(dtbUdcValue.Rows[0]["UDCValID"].ToString());
					}
					lcgUDCValID.ComboBoxSelectedValue = intDefaultUDCValue;
					lcgUDCValID.Focus();
					lcgUDCValID.NordabexCombo.Focus();
				}
			}
			else if (FormMode == EditMode.Edit)
			{
				// Edit mode preselects the stored value, passing it as a string.
				lcgUDCValID.ComboBoxSelectedValue  = UDCValueID.ToString();
				lcgUDCValID.Focus();
				lcgUDCValID.NordabexCombo.Focus();
			}
		}
		#endregion

		#region Properties
		
		/// <summary>
		/// Accessor method to set or get the UDC type
		/// </summary>
		public string UDCType
		{
			// Save compares this against the Customer and Location enumeration names and the
			// literal "Meter". FormLoad shows it.
			set
			{
				strUDCType = value;
			}
			get
			{
				return strUDCType;
			}
		}

		/// <summary>
		/// Accessor method to set or get UDCTypeID
		/// </summary>
		public int UDCTypeID
		{
			// Passed to GetUDC to choose which captions are offered.
			set
			{
				intUDCTypeID = value;
			}
			get
			{
				return intUDCTypeID;
			}
		}

		/// <summary>
		/// Accessor method to set or get ParentID to associate UDCs
		/// </summary>
		public int ParentID
		{
			// Written to CustomerID, LocationID or MeterID, depending on UDCType.
			set
			{
				intParentID = value;
			}
			get
			{
				return intParentID;
			}
		}

		/// <summary>
		/// Accessor method to set or get IsMandatory flag
		/// </summary>
		public bool IsMandatory
		{
			set	
			{
				bIsMandatory = value;
			}
			get
			{
				return bIsMandatory;
			}
		}
		
		/// <summary>
		/// Accessor method to set or get UDCValueID
		/// </summary>
		public int UDCValueID
		{
			// Read only in Edit mode to preselect the value combo after a caption is chosen.
			set	
			{
				intUdcValueID = value;
			}
			get
			{
				return intUdcValueID;
			}
		}
		#endregion
	}
}
