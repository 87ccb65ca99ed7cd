/*
 * Lets an administrator view and change one user's access rights for a company in a property grid.
 * On Load it reads the shared Constants data set and fills the static permission tables of
 * FormsEditor and ModuleEditor. It then binds the company list and either shows the ModuleHolder
 * passed in (FormMode 2, company fixed) or builds a new holder when a company is picked (FormMode
 * 1, excluded companies removed). A holder holds a header Module and one Module per Group row,
 * each filled with Forms rows built from the server's access rights. Edits raise the holder's
 * Edited event, which enables OK. OK detaches the handlers and, in FormMode 1, returns the holder
 * list through ELDATOProperty; ExcludeCompanies and ELDATOProperty must be set before the form
 * loads.
 */
using System;
using NORDABEX.UMS.FWK.UI.ComboBox;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.GroupBox;
using NORDABEX.UMS.FWK.UI.PropertyGrid;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Interfaces;
using System.Collections;
using NORDABEX.UMS.Shared.Models;
using System.Data;

namespace NORDABEX.UMS.Client.Forms.Admin
{

    /// <summary>
    /// Dialog that sets one user's rights per company. In FormMode 1 it builds new holders for a
    /// company picked from the list, minus the excluded companies. In FormMode 2 it shows the
    /// holder passed in through ELDATOProperty, and the company cannot be changed.
    /// </summary>
    public class EditCompanyUserAccessRights : NordabexForm
	{
		private NordabexGroupBox grpAccessRights;
		private NordabexPropertyGrid pgdEditCUAR;
		private NordabexLblCmbGrp lcgCompany;
        private System.ComponentModel.Container components = null;	
		private NordabexOKCancelBtnGrp ocgOkCancel;
        private System.Data.DataTable dtbPermissions;
		private System.Data.DataTable dtbGroups;
		private System.Data.DataTable dtbConstants;
		/// <summary>
		/// Holder currently shown in the grid; PopulateGrid replaces it on each call.
		/// </summary>
		private ModuleHolder hld;
		/// <summary>
		/// True from construction until Load ends, so combo changes raised while the list is bound
		/// and preset do not rebuild the grid.
		/// </summary>
		private bool blnFrmLoad;
		/// <summary>
		/// Holders built or received here. In FormMode 1 it is cleared before each build, so it
		/// ends up with only the holder for the last chosen company, and that list is what OK
		/// returns.
		/// </summary>
		private ArrayList arlUserAccessList;
		private UserAccessRights objAccessRights;
		private System.Data.DataTable dtbComps;
        /// <summary>
        /// Company IDs set through ExcludeCompanies; RemoveCompanies drops them from the list, and
        /// it runs only in FormMode 1.
        /// </summary>
        private string[] _exisComps;

        public EditCompanyUserAccessRights() : base()
        {
            InitializeComponent();

            CancelButton = ocgOkCancel.NordabexCancelBtn;
            AcceptButton = ocgOkCancel.NordabexOKBtn;
            blnFrmLoad = true;
        }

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

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.grpAccessRights = new NordabexGroupBox(components);
            this.pgdEditCUAR = new NordabexPropertyGrid(components);
            this.lcgCompany = new NordabexLblCmbGrp();
            this.ocgOkCancel = new NordabexOKCancelBtnGrp();
            this.grpAccessRights.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpAccessRights
            // 
            this.grpAccessRights.Controls.Add(this.pgdEditCUAR);
            this.grpAccessRights.Controls.Add(this.lcgCompany);
            this.grpAccessRights.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpAccessRights.Location = new System.Drawing.Point(10, 10);
            this.grpAccessRights.Name = "grpAccessRights";
            this.grpAccessRights.Size = new System.Drawing.Size(460, 341);
            this.grpAccessRights.TabIndex =1;
            this.grpAccessRights.TabStop = false;
            this.grpAccessRights.Tag = "grpAccessRights";
            this.grpAccessRights.Text = "Access rights";
            // 
            // pgdEditCUAR
            // 
            this.pgdEditCUAR.CommandsVisibleIfAvailable = true;
            this.pgdEditCUAR.HelpVisible = false;
            this.pgdEditCUAR.LargeButtons = false;
            this.pgdEditCUAR.LineColor = System.Drawing.SystemColors.ScrollBar;
            this.pgdEditCUAR.Location = new System.Drawing.Point(10, 67);
            this.pgdEditCUAR.Name = "pgdEditCUAR";
            this.pgdEditCUAR.PropertySort = System.Windows.Forms.PropertySort.NoSort;
            this.pgdEditCUAR.Size = new System.Drawing.Size(440, 264);
            this.pgdEditCUAR.TabIndex = 20;
            this.pgdEditCUAR.Tag = "pgdEditCUAR";
            this.pgdEditCUAR.Text = "nordabexPropertyGrid1";
            this.pgdEditCUAR.ToolbarVisible = false;
            this.pgdEditCUAR.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.pgdEditCUAR_PropertyValueChanged);
            // 
            // lcgCompany
            // 
            this.lcgCompany.ComboBoxCausesValidation = true;
            this.lcgCompany.ComboBoxDataSource = null;
            this.lcgCompany.ComboBoxDisplayMember = "";
            this.lcgCompany.ComboBoxEnabled = true;
            this.lcgCompany.ComboBoxItemHeight = 13;
            this.lcgCompany.ComboBoxItems.AddRange(new object[] {
            "Example Utility Company"});
            this.lcgCompany.ComboBoxMaxDropDownItems = 8;
            this.lcgCompany.ComboBoxMaxLength = 0;
            this.lcgCompany.ComboBoxSelectedIndex = -1;
            this.lcgCompany.ComboBoxSelectedItem = null;
            this.lcgCompany.ComboBoxSelectedText = "";
            this.lcgCompany.ComboBoxSelectedValue = null;
            this.lcgCompany.ComboBoxSorted = false;
            this.lcgCompany.ComboBoxTabIndex = 1;
            this.lcgCompany.ComboBoxText = "";
            this.lcgCompany.ComboBoxValueMember = "";
            this.lcgCompany.ComboBoxWidth = 278;
            this.lcgCompany.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lcgCompany.IsMandatory = false;
            this.lcgCompany.IsRequired = false;
            this.lcgCompany.LabelTabIndex = 0;
            this.lcgCompany.LabelText = "Company:";
            this.lcgCompany.LabelWidth = 53;
            this.lcgCompany.Location = new System.Drawing.Point(10, 20);
            this.lcgCompany.Name = "lcgCompany";
            this.lcgCompany.Size = new System.Drawing.Size(278, 37);
            this.lcgCompany.TabIndex = 10;
            this.lcgCompany.Tag = "lcgCompany";
            this.lcgCompany.CmbBoxSelectedIndexChanged += new CmbBoxSelectedIndexChangedHandler(this.lcgCompany_CmbBoxSelectedIndexChanged);
            // 
            // ocgOkCancel
            // 
            this.ocgOkCancel.CancelBtnCausesValidation = true;
            this.ocgOkCancel.CancelBtnDialogResult = System.Windows.Forms.DialogResult.None;
            this.ocgOkCancel.CancelBtnEnabled = true;
            this.ocgOkCancel.CancelBtnText = "Cancel";
            this.ocgOkCancel.Location = new System.Drawing.Point(315, 366);
            this.ocgOkCancel.Name = "ocgOkCancel";
            this.ocgOkCancel.OKBtnCausesValidation = true;
            this.ocgOkCancel.OKBtnDialogResult = System.Windows.Forms.DialogResult.None;
            this.ocgOkCancel.OKBtnEnabled = false;
            this.ocgOkCancel.OKBtnText = "OK";
            this.ocgOkCancel.Size = new System.Drawing.Size(155, 23);
            this.ocgOkCancel.TabIndex = 30;
            this.ocgOkCancel.Tag = "ocgOkCancel";
            this.ocgOkCancel.OKClicked += new OKClickedHandler(this.ocgOkCancel_OKClicked);
            this.ocgOkCancel.CancelClicked += new CancelClickedHandler(this.nordabexOKCancelBtnGrp1_CancelClicked);
            // 
            // EditCompanyUserAccessRights
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(480, 396);
            this.Controls.Add(this.ocgOkCancel);
            this.Controls.Add(this.grpAccessRights);
            this.Name = "EditCompanyUserAccessRights";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Edit Company User Access Rights";
            this.Load += new System.EventHandler(this.EditCompanyUserAccessRights_Load);
            this.grpAccessRights.ResumeLayout(false);
            this.ResumeLayout(false);

        }


		private void nordabexOKCancelBtnGrp1_CancelClicked()
		{
			Close();
		}

        private void EditCompanyUserAccessRights_Load(object sender, System.EventArgs e)
        {
            Globalization.GetCaptions(this);
            // ELDATOProperty must hold a UserAccessRights by now; FormMode, CompanyID, Modules,
            // UserIDNo and UserType are all read from it.
            objAccessRights = (UserAccessRights)ELDATOProperty;
            DataSet ds = NordabexSharedGlobals.Constants;
            dtbComps = ds.Tables["Company"];
            dtbPermissions = ds.Tables["Permission"];
            dtbGroups = ds.Tables["Group"];
            dtbConstants = ds.Tables["Constant"];

            // Forms and Module build their shared editors the first time either class is used, and
            // each editor's list box binds to the static table it finds then. These tables must
            // therefore be filled before PopulateGrid creates any Module or Forms, and are set
            // only once per process.
            if (FormsEditor.Permissions == null)
            {
                FormsEditor.Permissions = dtbPermissions;
            }
            if (ModuleEditor.Permissions == null)
            {
                // The module list gets a copy of the permissions plus one extra row whose text is
                // the third Constant row's CONST_VAL. PopulateGrid uses the same text when a
                // group's forms disagree.
                ModuleEditor.SetPermissionData(dtbPermissions, dtbConstants.Rows[2]["CONST_VAL"].ToString());
            }
            lcgCompany.NordabexComboBox.DisplayMember = "Company";
            lcgCompany.NordabexComboBox.ValueMember = "CompanyID";
            // Excluded rows are removed before the table is bound, so they never appear in the
            // list.
            if (objAccessRights.FormMode == 1)
	    {
                RemoveCompanies();
	    }
            lcgCompany.NordabexComboBox.DataSource = dtbComps.DefaultView;
            if (objAccessRights.FormMode == 2)
            {
                lcgCompany.ComboBoxSelectedValue = objAccessRights.CompanyID;
                lcgCompany.ComboBoxEnabled = false;
                lcgCompany.NordabexComboBox.ForeColor = System.Drawing.Color.Black;
                lcgCompany.NordabexComboBox.BackColor = System.Drawing.Color.White;
                // An existing holder is put in the list so PopulateGrid finds it by CompanyID and
                // shows it instead of building one. If Modules is null, PopulateGrid builds a new
                // holder and stores it back.
                if (objAccessRights.Modules != null)
                {
                    if (arlUserAccessList == null)
                    {
                        arlUserAccessList = new ArrayList();
                    }
                    objAccessRights.Modules.Edited += new EditedEventHandler(hld_Edited);
                    arlUserAccessList.Add(objAccessRights.Modules);
                }
                PopulateGrid();
            }
            else
            {
                lcgCompany.ComboBoxSelectedIndex = -1;
            }
            // The load flag is cleared first, so selecting the user's own company here raises the
            // index change that builds the first holder in FormMode 1.
            blnFrmLoad = false;
            if (objAccessRights.FormMode == 1)
            {
                lcgCompany.ComboBoxSelectedValue = NORDABEXInit.CompanyID;
            }

            // Community users get another caption and an enabled OK at once, so the dialog can be
            // confirmed without any edit.
            if (objAccessRights.UserType == UserTypeType.CommunityUser)
            {
                Text = Globalization.GetString("EditCommunityUserRights");
                blnTextChanged = true;
                ocgOkCancel.OKBtnEnabled = true;
            }
        }

	/// <summary>
	/// Each excluded ID is trimmed and compared with the CompanyID text of each row. The first
	/// matching row is removed, and IDs with no row are ignored. Example: excluded " 12" removes
	/// the row whose CompanyID is 12.
	/// </summary>
	private void RemoveCompanies()
	{
	if(_exisComps == null)
	{
		return;
	}
	foreach(string comp in _exisComps)
	{
		int index = -1;
		
		//find the row
		for(int i=0;i<dtbComps.Rows.Count;i++)
		{
			if(comp.Trim().Equals(dtbComps.Rows[i]["CompanyID"].ToString()))
			{
				index = i;
				break;
			}
		}
		
		if(index > -1)
		{
			DataRow dr = dtbComps.Rows[index];
			dtbComps.Rows.Remove(dr);
		}
	}
	}

        internal string[] ExcludeCompanies
        {
            set
            {
                _exisComps = value;
            }
        }

        /// <summary>
        /// Reuses the holder GetCompany finds for the selected company, or builds one. A built
        /// holder has a header module from Constant rows 0 and 1, then one module per Group row
        /// filled with that group's activities.
        /// </summary>
        private void PopulateGrid()
        {
            if (arlUserAccessList == null)
            {
                arlUserAccessList = new ArrayList();
            }
            int i = GetCompany();
            if (i == -1)
            {
                hld = new ModuleHolder();
                hld.Edited += new EditedEventHandler(hld_Edited);
                Module mod = new Module(dtbConstants.Rows[0]["CONST_VAL"].ToString(),
                          dtbConstants.Rows[1]["CONST_VAL"].ToString(), hld);
                // Header modules have no editor and do not expand, so the first row is display
                // only.
                mod.IsHeader = true;
                hld.Add(mod);
                hld.CompanyID = Convert.ToInt32(lcgCompany.NordabexComboBox.SelectedValue);
                hld.Company = lcgCompany.ComboBoxText;
                for (int j = 0; j < dtbGroups.Rows.Count; j++)
                {
                    string AccRights = "";
                    mod = new Module(dtbGroups.Rows[j]["GroupDesc"].ToString(), AccRights, hld);
                    mod.MaxPermissionID = (int)dtbGroups.Rows[j]["MaxPermissionID"];
                    // This runs once per group row and returns the activity rows of every group
                    // for the user and company; each group keeps only the rows of its own GroupID.
                    DataTable dtb = RemoteObjects.Invoke<IAdministration, DataTable>(r => r.FetchAccessRights(objAccessRights.UserIDNo, Convert.ToInt32(lcgCompany.ComboBoxSelectedValue)));
                    // AccRights takes the first matching activity's rights, and blnEqual turns
                    // false on the first activity that differs. Example: Read, Read, Write gives
                    // the module the mixed text; Read, Read gives Read; no rows leaves it empty.
                    bool blnEqual = true;
                    for (int k = 0; k < dtb.Rows.Count; k++)
                    {
                        if (dtb.Rows[k]["GroupID"].ToString() != dtbGroups.Rows[j]["GroupID"].ToString()) continue;
                        string AccessRights = GetAccessRights(dtb.Rows[k]["PermissionID"].ToString());
                        if (AccRights == "")
                        {
                            AccRights = AccessRights;
                        }
                        else
                        {
                            if (blnEqual && (AccRights != AccessRights)) blnEqual = false;
                        }
                        Forms frm = new Forms(dtb.Rows[k]["Activity"].ToString(), AccessRights, mod);
                        frm.SecurityID = Convert.ToInt32(dtb.Rows[k]["SecurityID"]);
                        frm.ActivityID = Convert.ToInt32(dtb.Rows[k]["ActivityID"]);
                        frm.PermissionID = Convert.ToInt32(dtb.Rows[k]["PermissionID"]);
                        // DateAltered goes through a string, so it is parsed with the current
                        // culture.
                        frm.DateAltered = DateTime.Parse(dtb.Rows[k]["DateAltered"].ToString());
                        frm.MaxPermissionID = Convert.ToInt32(dtb.Rows[k]["MaxPermissionID"]);
                        mod.Add(frm);
                    }
                    if (!blnEqual)
                    {
                        AccRights = dtbConstants.Rows[2]["CONST_VAL"].ToString();
                    }
                    mod.AccessRights = AccRights;
                    // CustomRights is the text that Module and Forms fall back to when a module's
                    // forms disagree.
                    mod.CustomRights = dtbConstants.Rows[2]["CONST_VAL"].ToString();
                    hld.Add(mod);
                }
                arlUserAccessList.Add(hld);
                // In FormMode 2 a newly built holder becomes the user's holder, so OK detaches its
                // Edited handler through objAccessRights.Modules.
                if (objAccessRights.FormMode == 2)
                {
                    objAccessRights.Modules = hld;
                }
            }
            else
            {
                hld = (ModuleHolder)arlUserAccessList[i];
            }
            pgdEditCUAR.SelectedObject = hld;

        }

        /// <summary>
        /// Returns the position of the holder whose CompanyID equals the selected value, or -1.
        /// FormMode 1 clears the list first, so a new holder is always built there.
        /// </summary>
        private int GetCompany()
        {
            if (objAccessRights.FormMode == 1)
            {
                arlUserAccessList.Clear();
                return -1;
            }
            if (arlUserAccessList == null)
            {
                return -1;
            }
            int i = 0;
            foreach (ModuleHolder hld in arlUserAccessList)
            {
                if (hld != null)
                {
                    if (hld.CompanyID == Convert.ToInt32(lcgCompany.NordabexComboBox.SelectedValue))
                    {
                        return i;
                    }
                    i++;
                }
            }
            return -1;
        }

        /// <summary>
        /// Maps a PermissionID to its Permission text by trimmed string comparison. When no row
        /// matches, the first Permission row's text is returned.
        /// </summary>
        private string GetAccessRights(string permissionid)
        {
            for (int i = 0; i < dtbPermissions.Rows.Count; i++)
            {
                if (dtbPermissions.Rows[i]["PermissionID"].ToString().Trim().Equals(permissionid.Trim()))
                {
                    return dtbPermissions.Rows[i]["Permission"].ToString();
                }
            }
            return dtbPermissions.Rows[0]["Permission"].ToString();
        }

        /// <summary>
        /// Ignored during Load. Clearing the selection empties the grid instead of building a
        /// holder.
        /// </summary>
        private void lcgCompany_CmbBoxSelectedIndexChanged()
        {
            if (blnFrmLoad)
            {
                return;
            }
            if (lcgCompany.ComboBoxSelectedIndex != -1)
            {
                PopulateGrid();
            }
            else
            {
                pgdEditCUAR.SelectedObject = null;
            }
        }

        /// <summary>
        /// Called through holders' Edited event. It records unsaved changes and enables OK, which
        /// starts disabled.
        /// </summary>
        private void hld_Edited()
        {
            blnTextChanged = true;
            ocgOkCancel.NordabexOKBtn.Enabled = true;
        }

		/// <summary>
		/// In FormMode 1 the list of holders goes back to the caller through ELDATOProperty. The
		/// Edited handlers are removed first so the holders no longer call into this form.
		/// </summary>
		private void ocgOkCancel_OKClicked()
		{
            if (objAccessRights.FormMode == 1)
            {
                foreach (ModuleHolder hld in arlUserAccessList)
                {
                    hld.Edited -= new EditedEventHandler(hld_Edited);
                }
                ELDATOProperty = arlUserAccessList;
            }
            else
            {
                objAccessRights.Modules.Edited -= new EditedEventHandler(hld_Edited);
            }
            blnTextChanged = false;
            DialogResult = System.Windows.Forms.DialogResult.OK;
            Close();

		}

		/// <summary>
		/// Saving from the base form runs the OK path, so it also closes the dialog with an OK
		/// result.
		/// </summary>
		protected override void SaveToDB()
		{
			ocgOkCancel_OKClicked();
		}

        /// <summary>
        /// When a module is set to the mixed text, its row is expanded so the rights of each
        /// activity can be set one by one.
        /// </summary>
        private void pgdEditCUAR_PropertyValueChanged(object s, System.Windows.Forms.PropertyValueChangedEventArgs e)
        {
            if (e.ChangedItem.Expandable && e.ChangedItem.Value is Module && ((Module)e.ChangedItem.Value).AccessRights == dtbConstants.Rows[2]["CONST_VAL"].ToString())
            {
                e.ChangedItem.Expanded = true;
            }
        }
	}
}
