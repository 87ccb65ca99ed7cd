/*
 * Shows a company's preferred dates in a read-only grid and lets the user add, edit or delete
 * them. PreLoadData captures the active company from NORDABEXInit, then PopulateGrid fetches the
 * table through the ICompany remote call, applies the column styles once and binds the grid to the
 * table's default view. Add and edit open an EditPreferredDate dialog, keep the ID it reports and
 * reload the grid. Delete sends the grid's delete XML to the server and reloads. Failures in the
 * loading and button methods are reported in a message box rather than rethrown.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Data;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.DataGrid;
using NORDABEX.UMS.FWK.UI.DataGridColumnStyles;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.Common;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Client.Forms.Common;


namespace NORDABEX.UMS.Client.Forms.Company
{
  /// <summary> 
  /// Summary description for SetupPreferredDate.
  /// </summary>
  public class SetupPreferredDate : NordabexBaseSetupForm
  {
    /// <summary>
    /// Grid with its own add, edit and delete buttons, whose events InitializeComponent wires to
    /// the three handlers below; PrimaryKey and TableName tell it which column and table identify
    /// rows.
    /// </summary>
    private NordabexDataGridTbg grdSetupPreferredDate;
    
    private System.ComponentModel.Container components = null;
    /// <summary>
    /// Replaced by each PopulateGrid call; the grid always shows this table's DefaultView.
    /// </summary>
    private System.Data.DataTable dtbPreferredDate;
    /// <summary>
    /// Set from the dialog after each add or edit and then used by PopulateGrid as the default
    /// value of the PreferredDateID column, so new rows in the table start with that ID.
    /// </summary>
    private int intPreferredDateID;
    private string strActiveCompany;
    /// <summary>
    /// Filled in by PreLoadData and passed to the list call in PopulateGrid, so PreLoadData has to
    /// run before any other load or the query goes out with 0.
    /// </summary>
    private int intActiveCompanyId;

    public SetupPreferredDate()
    {
      //
      // Required for Windows Form Designer support      
      //
      InitializeComponent();
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      // The designer container is disposed only on an explicit dispose, not from the finalizer
      // path, and the base form is always disposed after it.
      if( disposing )
      {
        if( components != null )
        
         components.Dispose();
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
        this.grdSetupPreferredDate = new NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridTbg();
        this.SuspendLayout();
        // 
        // btnClose
        // 
        this.btnClose.Location = new System.Drawing.Point(460, 258);
        this.btnClose.TabIndex = 20;
        // 
        // grdSetupPreferredDate
        // 
        this.grdSetupPreferredDate.AddBtnTag = "NordabexAddBtn";
        this.grdSetupPreferredDate.AddBtnText = "";
        this.grdSetupPreferredDate.AllowNavigation = true;
        this.grdSetupPreferredDate.DataMember = "";
        this.grdSetupPreferredDate.DataSource = null;
        this.grdSetupPreferredDate.DeleteBtnTag = "NordabexDeleteBtn";
        this.grdSetupPreferredDate.DeleteBtnText = "";
        this.grdSetupPreferredDate.DeleteDialogResult = System.Windows.Forms.DialogResult.None;
        this.grdSetupPreferredDate.DeleteTitleID = ((short)(124));
        this.grdSetupPreferredDate.DialogButtons = System.Windows.Forms.MessageBoxButtons.YesNo;
        this.grdSetupPreferredDate.DialogDefaultButton = System.Windows.Forms.MessageBoxDefaultButton.Button1;
        this.grdSetupPreferredDate.DialogIcon = System.Windows.Forms.MessageBoxIcon.Question;
        this.grdSetupPreferredDate.EditBtnTag = "NordabexEditBtn";
        this.grdSetupPreferredDate.EditBtnText = "";
        this.grdSetupPreferredDate.EnableAddBtn = true;
        this.grdSetupPreferredDate.EnableDeleteBtn = true;
        this.grdSetupPreferredDate.EnableEditBtn = true;
        this.grdSetupPreferredDate.EnableMultipleSelection = true;
        this.grdSetupPreferredDate.FlatMode = false;
        this.grdSetupPreferredDate.FormId = 0;
        this.grdSetupPreferredDate.GridSize = new System.Drawing.Size(525, 240);
        this.grdSetupPreferredDate.HeaderKey = null;
        this.grdSetupPreferredDate.HeaderTextID = ((short)(0));
        this.grdSetupPreferredDate.IsColumnResized = false;
        this.grdSetupPreferredDate.Location = new System.Drawing.Point(10, 10);
        this.grdSetupPreferredDate.MessageID = ((short)(132));
        this.grdSetupPreferredDate.Name = "grdSetupPreferredDate";
        this.grdSetupPreferredDate.Position = -1;
        this.grdSetupPreferredDate.PrimaryKey = "PreferredDateID";
        this.grdSetupPreferredDate.ReadOnly = true;
        this.grdSetupPreferredDate.SelectionMode = NORDABEX.UMS.FWK.UI.GridSelectionMode.SelectionOnCell;
        this.grdSetupPreferredDate.Size = new System.Drawing.Size(525, 282);
        this.grdSetupPreferredDate.TabIndex = 0;
        this.grdSetupPreferredDate.TableName = "PreferredDate";
        this.grdSetupPreferredDate.TriBtnLocation = new System.Drawing.Point(210, 250);
        this.grdSetupPreferredDate.TriButtonAlignment = NORDABEX.UMS.FWK.UI.ButtonAlignment.Center;
        this.grdSetupPreferredDate.WillNotifyStateChange = false;
        this.grdSetupPreferredDate.DeleteClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.DeleteClickedHandler(this.grdSetupPreferredDate_DeleteClick);
        this.grdSetupPreferredDate.EditClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.EditClickedHandler(this.grdSetupPreferredDate_EditClick);
        this.grdSetupPreferredDate.AddClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.AddClickedHandler(this.grdSetupPreferredDate_AddClick);
        // 
        // SetupPreferredDate
        // 
        this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
        this.ClientSize = new System.Drawing.Size(547, 293);
        this.Controls.Add(this.grdSetupPreferredDate);
        this.Name = "SetupPreferredDate";
        this.Text = "Setup Preferred Dates";
        this.Controls.SetChildIndex(this.grdSetupPreferredDate, 0);
        this.Controls.SetChildIndex(this.btnClose, 0);
        this.ResumeLayout(false);

    }
      #endregion
    
    /// <summary>
    /// Property to get the preferred date ID.
    /// </summary>
    public int PreferredDateID
    {
      get
      {
        return intPreferredDateID;
      }
      set
      {
        intPreferredDateID = value;
      }
    }

    /// <summary>
    /// Applies table and column styles to grid object.
    /// </summary>
    private void ApplyGridStyles()
    {
     
      try
      {        
        // The DataGrid applies a table style only when its MappingName matches the bound list's
        // table name, so the style is keyed to the fetched table's name.
        DataGridTableStyle gridTableStyle = new DataGridTableStyle();        
        gridTableStyle.RowHeadersVisible = false;
        gridTableStyle.MappingName = dtbPreferredDate.TableName;
       
        
        //DateAltered
        DataGridColumnStyle clmPreferredDateDescription = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridDateTimeColumn();
        
        clmPreferredDateDescription.HeaderText = "DateAltered";
        clmPreferredDateDescription.MappingName = "DateAltered";
        clmPreferredDateDescription.NullText = "";
        // A width of 0 hides the column while keeping it mapped; the ID column below is hidden the
        // same way.
        clmPreferredDateDescription.Width = 0;
        gridTableStyle.GridColumnStyles.Add(clmPreferredDateDescription);

        DataGridColumnStyle clmPreferredDateID = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridIntegerColumn();

        clmPreferredDateID.HeaderText = "Preferred Date ID";
        clmPreferredDateID.MappingName = "PreferredDateID";
        clmPreferredDateID.NullText = "";
        clmPreferredDateID.Width = 0;
        gridTableStyle.GridColumnStyles.Add(clmPreferredDateID);


        DataGridColumnStyle clmPreferredDateCode = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridStringColumn();

        clmPreferredDateCode.HeaderText = "Code";
        clmPreferredDateCode.MappingName = "PreferredDateCode";
        // No NullText is set here, so this column keeps the column style's default null text.
        clmPreferredDateCode.Width = 80;
        gridTableStyle.GridColumnStyles.Add(clmPreferredDateCode);

        DataGridColumnStyle clmPreferredDateDesc = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridStringColumn();

        clmPreferredDateDesc.HeaderText = "Description";
        clmPreferredDateDesc.MappingName = "PreferredDateDescription";
        clmPreferredDateDesc.NullText = "";
        clmPreferredDateDesc.Width = 210;
        gridTableStyle.GridColumnStyles.Add(clmPreferredDateDesc);


        DataGridColumnStyle clmPreferredDateTermDesc = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridStringColumn();

        clmPreferredDateTermDesc.HeaderText = "Terms";
        clmPreferredDateTermDesc.MappingName = "PreferredDateTermDesc";
        clmPreferredDateTermDesc.NullText = "";
        clmPreferredDateTermDesc.Width = 140;
        gridTableStyle.GridColumnStyles.Add(clmPreferredDateTermDesc);
      

        // Renders the IsActive value as a check box.
        DataGridColumnStyle clmActive = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridCheckBoxColumn();

        clmActive.HeaderText = "Active";
        clmActive.MappingName = "IsActive";
        clmActive.NullText = "";
        clmActive.Width = 90;
        gridTableStyle.GridColumnStyles.Add(clmActive);
       
      
        // Added once only; PopulateGrid skips this method when a style already exists, so reloads
        // don't stack duplicate styles.
        grdSetupPreferredDate.TableStyles.Add(gridTableStyle);
        
      }
      catch(FacadeException ace)
      {
        MessageBox.Show(this, ace.Message.ToString(), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);        
      }
      catch(Exception e)
      {
		      MessageBox.Show( this, CustomMessage.Get(e, ErrorType.Default), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error );
      }		            
    }    

    /// <summary>
    /// Populates grid with PreferredDate data.
    /// </summary>
    private void PopulateGrid()
    {
      try
      {
				// Each call fetches a fresh table for the current company ID, discarding the
				// previous one.
				dtbPreferredDate 
					= RemoteObjects.Invoke(( (ICompany objCompany) => objCompany.ListPreferredDate(intActiveCompanyId, false)));

        dtbPreferredDate.Columns["PreferredDateID"].DefaultValue = intPreferredDateID;
        
        // The styles are applied only on the first load: on the second call TableStyles.Count is
        // 1, so ApplyGridStyles is skipped.
        if(dtbPreferredDate != null && grdSetupPreferredDate.TableStyles.Count == 0)
        {
          ApplyGridStyles();
        }

        // Binding to DefaultView rather than the table; Refresh redraws with the new rows.
        grdSetupPreferredDate.DataSource = dtbPreferredDate.DefaultView;                 
        grdSetupPreferredDate.Refresh();
      }      
      catch(FacadeException ace)
      {
        MessageBox.Show(this, ace.Message.ToString(), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
      catch(Exception e)
      {
		      MessageBox.Show( this, CustomMessage.Get(e, ErrorType.Default), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error );
      }
    }
		/// <summary>
		/// Loads data to the grid on page load.
		/// </summary>
		/// <returns></returns>
		public override bool PreLoadData()					
		{
      // The company is read here, at load time, so a change in NORDABEXInit takes effect only on
      // the next PreLoadData.
      strActiveCompany = NORDABEXInit.Company;
      intActiveCompanyId = NORDABEXInit.CompanyID;
 
			// The return value reports whether the first load succeeded: true after PopulateGrid,
			// false when either catch runs.
			try
			{
				PopulateGrid();                
				return(true);				
			}					
      catch(FacadeException ace)
      {
        // Errors here use Owner as the message box parent, unlike the other handlers, which use
        // this form.
        MessageBox.Show(Owner, ace.Message.ToString(), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
        return(false);
      }
      catch(Exception e)
      {
		      MessageBox.Show( Owner, CustomMessage.Get(e, ErrorType.Default), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error );
        return(false);
      }		
		}

    /// <summary>
    /// Opens dialog for adding new PreferredDate.
    /// </summary>
    private void grdSetupPreferredDate_AddClick()
    {			
      try
      {
        // The using block disposes the dialog only after its ID has been read and the grid
        // reloaded.
        using (EditPreferredDate editPreferredDate = new EditPreferredDate())
        {
          editPreferredDate.StartPosition = FormStartPosition.CenterParent;
          OpenAddDialog(editPreferredDate, grdSetupPreferredDate);           
        // Read whether or not the dialog was confirmed, so the field always holds the dialog's
        // last reported ID.
        intPreferredDateID = editPreferredDate.PreferredDateID;

        PopulateGrid();
        }              
      }      
      catch(FacadeException ace)
      {
        MessageBox.Show(this, ace.Message.ToString(), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
      catch(Exception e)
      {
		      MessageBox.Show( this, CustomMessage.Get(e, ErrorType.Default), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error );
      }
    }

    /// <summary>
    /// Opens dialog for editing selected PreferredDate.
    /// </summary>
    private void grdSetupPreferredDate_EditClick()
    {
      try
      {
        using (EditPreferredDate editPreferredDate = new EditPreferredDate())
        {
          editPreferredDate.StartPosition = FormStartPosition.CenterParent;
          // OpenEditDialog comes from the base form, which gets the grid so it can pass the
          // selected row to the dialog.
          OpenEditDialog(editPreferredDate, grdSetupPreferredDate);           
        intPreferredDateID = editPreferredDate.PreferredDateID;

        PopulateGrid();
        }              
      }      
      catch(FacadeException ace)
      {
        MessageBox.Show(this, ace.Message.ToString(), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
      catch(Exception e)
      {
        MessageBox.Show( this, CustomMessage.Get(e, ErrorType.Default), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error );
      }
    }

    /// <summary>
    /// Deletes selected record(s).
    /// </summary>
    private void grdSetupPreferredDate_DeleteClick()
    {
      try
      {        
        // This local hides the field of the same name; it holds the grid's delete XML for the
        // selected rows, not a company.
        string strActiveCompany = grdSetupPreferredDate.GetDeleteXML();
        RemoteObjects.Invoke(( (ICompany objPreferredDate) => { objPreferredDate.DeletePreferredDate(strActiveCompany); }));

        PopulateGrid();                
      }
      catch(FacadeException ace)
      {
        MessageBox.Show(this, ace.Message.ToString(), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
      catch(Exception e)
      {
		      // The delete path uses ErrorType.Delete, so general errors here get the delete
		      // wording instead of the default.
		      MessageBox.Show( this, CustomMessage.Get(e, ErrorType.Delete), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error );
      }
    }

    /// <summary>
    /// Loads data to the grid on page refresh. 
    /// </summary>
    /// <param name="sender"></param>
    protected override void OnRefreshControl(object sender)
    {
      // Refresh requests from other senders are ignored; only this grid triggers a reload.
      if(sender == grdSetupPreferredDate)
      {        
        PopulateGrid();
      }
    }
    
	}
}
