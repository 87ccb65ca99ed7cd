/*
 * Edits one testing company and its certificates, in ADD or EDIT mode as read from FormMode.
 * FormLoad creates the company table in ADD mode or fetches it in EDIT mode. ApplyGridStyles and
 * PopulateGrid then prepare the certificate table, and both tables go into one DataSet handed to
 * SetDataSource. In EDIT mode the certificate add, edit and delete handlers reload the grid from
 * the server afterwards, and delete calls the server directly. Save adds UserAltered columns where
 * missing and sends GetXML's output to a create or an edit call, chosen by mode.
 */
using System;
using System.Text;
using System.Windows.Forms;

using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.NordabexForms;

using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Forms.Company;

namespace NORDABEX.UMS.Client.Forms.CodeLibrary
{
  public partial class EditTestingCompany : NordabexBaseEditForm
  {
    public EditTestingCompany()
    {
      InitializeComponent();
    }

    #region Class Level Declaration's
    /// <summary>
    /// Used to fetch the company and its certificates in EDIT mode, and as the default
    /// TestingCompanyID of certificate rows. FormLoad reads it, so it is set before FormLoad runs.
    /// </summary>
    private int intTestingCompanyID;
    /// <summary>
    /// Company table. Code below reads and writes Rows[0], so it expects at least one row.
    /// </summary>
    private System.Data.DataTable dtbTestingCompanyDetails;
    /// <summary>
    /// Certificate table. ApplyGridStyles and PopulateGrid replace it with copies or fresh fetches,
    /// so hold no reference to an older instance.
    /// </summary>
    private System.Data.DataTable dtbTestingCertificate;
    #endregion

    #region Public Properties
    public int TestingCompanyID
    {
      set
      {
        intTestingCompanyID = value;
      }
      get
      {
        return intTestingCompanyID;
      }
    }
    #endregion
    #region Public but not in Facet methods
    public override void FormLoad()
    {
      base.FormLoad();

      System.Data.DataSet dstEditTestingCompany = new System.Data.DataSet();
      // The Rows[0] write below relies on the table behind DataSource having a row after
      // BuildDataSource.
      if (this.FormMode == (int)Utils.Enumerations.FormMode.ADD)
      {
        dtbTestingCompanyDetails = new System.Data.DataTable();
        dtbTestingCompanyDetails.TableName = "TestingCompanies";
        DataBindingManager.BuildDataSource(this, dtbTestingCompanyDetails, "TestingCompanies");
        // The designer's TableName "TestingCertification" is kept in ADD mode; only EDIT mode
        // renames it.
        grdTestingCertificate.PrimaryKey = null;

        // Initialize Address Column
        if (!((System.Data.DataTable)DataSource).Columns.Contains("Address"))
        {
          ((System.Data.DataTable)DataSource).Columns.Add(new System.Data.DataColumn("Address", typeof(String)));
        }

        ((System.Data.DataTable)DataSource).Rows[0]["Address"] = string.Empty;

        //Setup TestingCompanyID column
        if (!dtbTestingCompanyDetails.Columns.Contains("TestingCompanyID"))
        {
          System.Data.DataColumn dtcTestingCompanyID = new System.Data.DataColumn("TestingCompanyID", typeof(int));
          // Adding a column fills existing rows with its default. The new row's key is therefore 0
          // rather than null, which the PrimaryKey assignment after the branch requires.
          dtcTestingCompanyID.DefaultValue = 0;
          dtbTestingCompanyDetails.Columns.Add(dtcTestingCompanyID);
        }
        // With this binding removed, FormatAddress writes the formatted address into both the row
        // and the text box in ADD mode.
        ltgAddress.NordabexTextBox.DataBindings.Clear();
      }
      else if (this.FormMode == (int)Utils.Enumerations.FormMode.EDIT)
      {
        dtbTestingCompanyDetails = new System.Data.DataTable();
        dtbTestingCompanyDetails = RemoteObjects.Invoke<ICodeLibrary, System.Data.DataTable>(objCodeLibrary =>
          objCodeLibrary.FetchTestingCompany(intTestingCompanyID));

        dtbTestingCompanyDetails.TableName = "TestingCompanies";
        DataBindingManager.SetDataBindings(dtbTestingCompanyDetails, "TestingCompanies", this);
        grdTestingCertificate.PrimaryKey = "CertID";
        grdTestingCertificate.TableName = "Certificate";
        // ApplyGridStyles calls Copy on this table in EDIT mode, so it must be loaded before that
        // call.
        dtbTestingCertificate = RemoteObjects.Invoke<ICodeLibrary, System.Data.DataTable>(objCodeLibrary =>
           objCodeLibrary.ListTestingCompanyCertificates(intTestingCompanyID));
        FormatAddress(dtbTestingCompanyDetails);
      }

      // Throws if TestingCompanyID is missing or any row holds null in it. In EDIT mode this
      // relies on the fetched table having that column.
      dtbTestingCompanyDetails.PrimaryKey = new System.Data.DataColumn[] { dtbTestingCompanyDetails.Columns["TestingCompanyID"] };

      // Order matters. In ADD mode ApplyGridStyles builds the empty certificate table from the
      // style, and PopulateGrid then adds missing columns and binds it.
      ApplyGridStyles();
      PopulateGrid();

      dstEditTestingCompany.Tables.Clear();
      dstEditTestingCompany.Tables.Add(dtbTestingCertificate);
      dtbTestingCompanyDetails.TableName = "TestingCompanies";
      dstEditTestingCompany.Tables.Add(dtbTestingCompanyDetails);
      // The renamed table matches the table style's MappingName "TestingCompanyCertificate", so
      // the column styles apply to it.
      dtbTestingCertificate.TableName = "TestingCompanyCertificate";

      // Grid-level deletion and state notification are on only in ADD mode. In EDIT mode the
      // delete handler sends deletions to the server.
      grdTestingCertificate.AllowDelete = (this.FormMode == (int)Utils.Enumerations.FormMode.ADD);
      grdTestingCertificate.WillNotifyStateChange = (this.FormMode == (int)Utils.Enumerations.FormMode.ADD);
      // Runs last, once both tables are named and in the set.
      SetDataSource(dstEditTestingCompany);
    }

    #region Address events
    private void btnBrowseAddress_Click(object sender, EventArgs e)
    {
      using (NORDABEX.UMS.Client.Forms.Company.SetupTestingCompanyAddress frmAddress = new NORDABEX.UMS.Client.Forms.Company.SetupTestingCompanyAddress())
      {
        // Commits pending bound edits so the copy passed below holds the current values. Throws if
        // the table has no rows.
        dtbTestingCompanyDetails.Rows[0].EndEdit();

        // A blank or whitespace-only address, e.g. "   ", opens the dialog in ADD mode; anything
        // else opens it in EDIT mode.
        frmAddress.FormMode = (ltgAddress.TextBoxText.Trim().Length == 0 ?
          (int)Utils.Enumerations.FormMode.ADD : (int)Utils.Enumerations.FormMode.EDIT);

        frmAddress.FormParent = this;
        // The dialog gets the live table as its DataSource and a separate copy as
        // TestingCompanyAddress.
        frmAddress.DataSource = dtbTestingCompanyDetails;
        frmAddress.TestingCompanyAddress = dtbTestingCompanyDetails.Copy();
        frmAddress.StartPosition = FormStartPosition.CenterParent;
        frmAddress.FormID = this.FormID;

        if (frmAddress.ShowDialog(this) == DialogResult.OK)
        {
          // The address text is rebuilt only when the dialog returns OK.
          FormatAddress(dtbTestingCompanyDetails);
        }
      }
    }

    /// <summary>
    /// Builds display text from the first row with CountryID &gt; 0. For example, TestingAdrs1 "1
    /// Main St", empty TestingAdrs2 and TestingAdrs3, TestingCity "Springfield", StateAbv "IL",
    /// TestingZIP "62701", no CountyName and CountryName "USA" give "1 Main St", "Springfield, IL
    /// 62701" and "USA" on separate lines.
    /// </summary>
    private void FormatAddress(System.Data.DataTable addressTable)
    {
      StringBuilder strAddress = new StringBuilder();
      if (addressTable != null && addressTable.Rows.Count > 0)
      {
        // Select throws if the table has no CountryID column. No matching row clears the text.
        System.Data.DataRow[] dtrRows = addressTable.Select("CountryID > 0");

        if (dtrRows.Length == 0)
        {
          ltgAddress.TextBoxText = "";
          return;
        }

        strAddress.Append(dtrRows[0]["TestingAdrs1"] + Environment.NewLine);
        // Database nulls come back as DBNull, whose ToString is empty, so the length test is what
        // skips them. TestingAdrs1, StateAbv and CountryName are read without a Contains check.
        if (dtrRows[0]["TestingAdrs2"] != null && dtrRows[0]["TestingAdrs2"].ToString().Length > 0)
        {
          strAddress.Append(dtrRows[0]["TestingAdrs2"] + Environment.NewLine);
        }

        if (dtrRows[0]["TestingAdrs3"] != null && dtrRows[0]["TestingAdrs3"].ToString().Length > 0)
        {
          strAddress.Append(dtrRows[0]["TestingAdrs3"] + Environment.NewLine);
        }

        if (addressTable.Columns.Contains("TestingCity") && dtrRows[0]["TestingCity"] != null && dtrRows[0]["TestingCity"].ToString().Length > 0)
        {
          strAddress.Append(dtrRows[0]["TestingCity"] + ", ");
        }

        // StateAbv is always written: followed by the ZIP when there is one, otherwise on its own
        // line.
        if (addressTable.Columns.Contains("TestingZIP") && dtrRows[0]["TestingZIP"] != null && dtrRows[0]["TestingZIP"].ToString().Length > 0)
        {
          strAddress.Append(dtrRows[0]["StateAbv"] + " ");
          strAddress.Append(dtrRows[0]["TestingZIP"] + Environment.NewLine);
        }
        else
        {
          strAddress.Append(dtrRows[0]["StateAbv"] + Environment.NewLine);
        }

        if (addressTable.Columns.Contains("CountyName") && dtrRows[0]["CountyName"] != null && dtrRows[0]["CountyName"].ToString().Length > 0)
        {
          strAddress.Append(dtrRows[0]["CountyName"] + Environment.NewLine);
        }

        strAddress.Append(dtrRows[0]["CountryName"]);
        ltgAddress.TextBoxText = strAddress.ToString();

        // In ADD mode the text box binding was cleared in FormLoad, so the result is written into
        // the row's Address column and the text box by hand.
        if (this.FormMode == (int)Utils.Enumerations.FormMode.ADD)
        {
          dtrRows[0]["Address"] = strAddress.ToString();
          ltgAddress.NordabexTextBox.Text = dtrRows[0]["Address"].ToString();
        }
      }
      else
      {
        ltgAddress.TextBoxText = "";
      }
    }

    #endregion

    #endregion
    #region Private Methods - Mine
    /// <summary>
    /// The style maps TestingCertID, CertID and UserAltered at width 0, hiding them while keeping
    /// them in the table built from the style. CertificateNo shows "0" for null.
    /// </summary>
    private void ApplyGridStyles()
    {
      System.Windows.Forms.DataGridTableStyle tsTestingCompanyCertificate = new System.Windows.Forms.DataGridTableStyle();
      tsTestingCompanyCertificate.MappingName = "TestingCompanyCertificate";
      tsTestingCompanyCertificate.RowHeadersVisible = false;

      System.Windows.Forms.DataGridColumnStyle cstTestingCertID = new FWK.UI.DataGridColumnStyles.DataGridIntegerColumn();
      cstTestingCertID.HeaderText = "";
      cstTestingCertID.MappingName = "TestingCertID";
      cstTestingCertID.NullText = "";
      cstTestingCertID.Width = 0;
      tsTestingCompanyCertificate.GridColumnStyles.Add(cstTestingCertID);

      cstTestingCertID = new FWK.UI.DataGridColumnStyles.DataGridIntegerColumn();
      cstTestingCertID.HeaderText = "";
      cstTestingCertID.MappingName = "CertID";
      cstTestingCertID.NullText = "";
      cstTestingCertID.Width = 0;
      tsTestingCompanyCertificate.GridColumnStyles.Add(cstTestingCertID);

      NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridStringColumn cstrCertificateNo = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridStringColumn();
      cstrCertificateNo.HeaderText = "";
      cstrCertificateNo.DataAlignment = System.Windows.Forms.HorizontalAlignment.Left;
      cstrCertificateNo.MappingName = "CertificateNo";
      cstrCertificateNo.NullText = "0";
      cstrCertificateNo.Width = 399;
      tsTestingCompanyCertificate.GridColumnStyles.Add(cstrCertificateNo);

      System.Windows.Forms.DataGridColumnStyle cstIsActive = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridCheckBoxColumn();
      cstIsActive.HeaderText = "";
      cstIsActive.MappingName = "IsActive";
      cstIsActive.NullText = "";
      cstIsActive.Width = 105;
      cstIsActive.Alignment = HorizontalAlignment.Center;
      tsTestingCompanyCertificate.GridColumnStyles.Add(cstIsActive);

      System.Windows.Forms.DataGridColumnStyle cstUserAltered = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridIntegerColumn();
      cstUserAltered.HeaderText = "";
      cstUserAltered.MappingName = "UserAltered";
      cstUserAltered.NullText = "";
      cstUserAltered.Width = 0;
      tsTestingCompanyCertificate.GridColumnStyles.Add(cstUserAltered);

      // The style is added only once, so repeated calls do not stack styles.
      if (grdTestingCertificate.TableStyles.Count <= 0)
      {
        grdTestingCertificate.TableStyles.Add(tsTestingCompanyCertificate);
      }
      if (this.FormMode == (int)Utils.Enumerations.FormMode.ADD)
      {
        // In ADD mode the empty certificate table is built from the style's column mappings and
        // keyed on TestingCertID before being copied.
        dtbTestingCertificate = grdTestingCertificate.BuildDataSourceFromGridStyle(tsTestingCompanyCertificate);
        dtbTestingCertificate.PrimaryKey = new System.Data.DataColumn[] { dtbTestingCertificate.Columns["TestingCertID"] };
        dtbTestingCertificate = dtbTestingCertificate.Copy();
      }
      if (this.FormMode == (int)Utils.Enumerations.FormMode.EDIT)
      {
        dtbTestingCertificate = dtbTestingCertificate.Copy();
      }
    }

    /// <summary>
    /// In EDIT mode this refetches certificates from the server, discarding the local table. In ADD
    /// mode it keeps the current one.
    /// </summary>
    private void PopulateGrid()
    {
      if (this.FormMode == (int)Utils.Enumerations.FormMode.EDIT)
      {
        dtbTestingCertificate = RemoteObjects.Invoke<ICodeLibrary, System.Data.DataTable>(
          objCodeLibrary => objCodeLibrary.ListTestingCompanyCertificates(intTestingCompanyID));

        dtbTestingCertificate.TableName = "TestingCompanyCertificate";
        dtbTestingCertificate.Columns["TestingCompanyID"].DefaultValue = intTestingCompanyID;
      }
      if (dtbTestingCertificate == null)
      {
        return;
      }

      if (!dtbTestingCertificate.Columns.Contains("UserAltered"))
      {
        System.Data.DataColumn dtcUserAltered = new System.Data.DataColumn();
        dtcUserAltered.ColumnName = "UserAltered";
        dtcUserAltered.DataType = typeof(int);
        dtcUserAltered.DefaultValue = NORDABEXInit.UserIDNo;
        dtbTestingCertificate.Columns.Add(dtcUserAltered);
        // AcceptChanges marks every row in the table unchanged, including rows added or edited
        // since the last accept.
        dtbTestingCertificate.AcceptChanges();
      }
      if (!dtbTestingCertificate.Columns.Contains("TestingCompanyID"))
      {
        System.Data.DataColumn dtcTestingCompanyID = new System.Data.DataColumn();
        dtcTestingCompanyID.ColumnName = "TestingCompanyID";
        dtcTestingCompanyID.DataType = typeof(int);
        // In ADD mode intTestingCompanyID is 0 unless the caller set it.
        dtcTestingCompanyID.DefaultValue = intTestingCompanyID;
        dtbTestingCertificate.Columns.Add(dtcTestingCompanyID);
        dtbTestingCertificate.AcceptChanges();
      }

      grdTestingCertificate.DataSource = dtbTestingCertificate;
      // Reset after binding so rows added later carry the current company ID.
      dtbTestingCertificate.Columns["TestingCompanyID"].DefaultValue = intTestingCompanyID;
    }

    #endregion
    #region Private Events - Mine
    /// <summary>
    /// Opens the certificate dialog through OpenAddDialog. Facade errors show their own message;
    /// other errors go through CustomMessage as Add errors.
    /// </summary>
    private void grdTestingCertificate_AddClick()
    {
      try
      {
        using (EditTestingCertificate frmEditTestingCertificate = new EditTestingCertificate())
        {
          frmEditTestingCertificate.StartPosition = FormStartPosition.CenterParent;
          OpenAddDialog(frmEditTestingCertificate, grdTestingCertificate);

          if (this.FormMode == (int)Utils.Enumerations.FormMode.EDIT)
          {
            // In EDIT mode the grid is reloaded from the server after the dialog closes.
            PopulateGrid();
          }
        }
      }

      catch (FacadeException fex)
      {
        MessageBox.Show(this, fex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
      catch (Exception ex)
      {
        MessageBox.Show(this, CustomMessage.Get(ex, Utils.Enumerations.ErrorType.Add), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }

    /// <summary>
    /// Same flow as the add handler, but through OpenEditDialog.
    /// </summary>
    private void grdTestingCertificate_EditClick()
    {
      try
      {
        using (EditTestingCertificate frmEditTestingCertificate = new EditTestingCertificate())
        {
          frmEditTestingCertificate.StartPosition = FormStartPosition.CenterParent;
          OpenEditDialog(frmEditTestingCertificate, grdTestingCertificate);

          if (this.FormMode == (int)Utils.Enumerations.FormMode.EDIT)
          {
            PopulateGrid();
          }
        }
      }
      catch (FacadeException fex)
      {
        MessageBox.Show(this, fex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
      catch (Exception ex)
      {
        MessageBox.Show(this, CustomMessage.Get(ex, Utils.Enumerations.ErrorType.Add),
          this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }

    /// <summary>
    /// Only in EDIT mode: sends the grid's delete XML to the server, then reloads. In ADD mode this
    /// handler does nothing.
    /// </summary>
    private void grdTestingCertificate_DeleteClick()
    {
      try
      {
        if (this.FormMode == (int)Utils.Enumerations.FormMode.EDIT)
        {
          string strXmlCertificate = grdTestingCertificate.GetDeleteXML();

          RemoteObjects.Invoke<ICodeLibrary>(objCodeLibrary =>
            objCodeLibrary.CertificateDeletion(strXmlCertificate));

          PopulateGrid();
        }
      }
      catch (FacadeException fex)
      {
        MessageBox.Show(this, fex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
      catch (Exception ex)
      {
        MessageBox.Show(this, CustomMessage.Get(ex, Utils.Enumerations.ErrorType.Delete),
          this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }
    #endregion
    #region Protected/Public Methods
    /// <summary>
    /// Adds UserAltered columns with the current user's ID to both tables when missing, filling
    /// existing rows. Returns true only if the server call completes; otherwise it shows the error
    /// and returns false.
    /// </summary>
    protected override bool Save()
    {
      try
      {
        if (!dtbTestingCompanyDetails.Columns.Contains("UserAltered"))
        {
          System.Data.DataColumn dtcUserAltered = new System.Data.DataColumn("UserAltered", typeof(int));
          dtcUserAltered.DefaultValue = NORDABEXInit.UserIDNo;
          dtbTestingCompanyDetails.Columns.Add(dtcUserAltered);
        }
        if (!dtbTestingCertificate.Columns.Contains("UserAltered"))
        {
          System.Data.DataColumn dtcUserAltered = new System.Data.DataColumn("UserAltered", typeof(int));
          dtcUserAltered.DefaultValue = NORDABEXInit.UserIDNo;
          dtbTestingCertificate.Columns.Add(dtcUserAltered);
        }

        string strXmlTestingComapny = GetXML();

        // ADD mode calls CreateTestingCompany2; every other mode calls EditTestingCompany2.
        if (this.FormMode == (int)Utils.Enumerations.FormMode.ADD)
        {
          RemoteObjects.Invoke<ICodeLibrary>(objCodeLib => objCodeLib.CreateTestingCompany2(strXmlTestingComapny));
        }
        else
        {
          RemoteObjects.Invoke<ICodeLibrary>(objCodeLib => objCodeLib.EditTestingCompany2(strXmlTestingComapny));
        }

        return true;
      }
      catch (FacadeException fex)
      {
        MessageBox.Show(this, CustomMessage.Get(fex, this.eprValidate, this), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
      catch (Exception ex)
      {
        MessageBox.Show(this, CustomMessage.Get(ex, Utils.Enumerations.ErrorType.Edit), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
      return false;
    }

    //Validates the uniqueness of Certificate Number based on mode
    protected internal bool ValidateUniqueness(string strCertNo, Utils.Enumerations.FormMode enmMode, long intCertID)
    {
      // Single quotes are doubled and null becomes empty. For "O'Neil" in EDIT mode with intCertID
      // 7 the filter is CertificateNo = 'O''Neil' AND TestingCertID <> 7, so the row being edited
      // is excluded. ADD mode checks every row. Returns true when nothing matches.
      return dtbTestingCertificate.Select(
        " CertificateNo = '" + (strCertNo ?? string.Empty).Replace("'", "''") + "' " + (enmMode == Utils.Enumerations.FormMode.ADD ? "" : " AND TestingCertID <> "
        + intCertID.ToString())).Length == 0;
    }

    protected override void OnRefreshControl(Object sender)
    {
      // Only a refresh from the certificate grid reloads it; other senders are ignored.
      if (sender == grdTestingCertificate)
      {
        PopulateGrid();
      } // End if (sender == grdTestingCertificate)
    } // End protected override void OnRefreshControl(Object sender)

    /// <summary>
    /// Adds each column of dtbMerge missing from the company table, with the same type and default,
    /// before the base merge runs.
    /// </summary>
    public override void MergeInfo(System.Data.DataTable dtbMerge)
    {
      foreach (System.Data.DataColumn dtcColumn in dtbMerge.Columns)
      {
        if (!dtbTestingCompanyDetails.Columns.Contains(dtcColumn.ColumnName))
        {
          System.Data.DataColumn dtc = new System.Data.DataColumn(dtcColumn.ColumnName, dtcColumn.DataType);
          dtc.DefaultValue = dtcColumn.DefaultValue;
          dtbTestingCompanyDetails.Columns.Add(dtc);
        }
      }
      base.MergeInfo(dtbMerge);
    }

    #endregion
  }
}
