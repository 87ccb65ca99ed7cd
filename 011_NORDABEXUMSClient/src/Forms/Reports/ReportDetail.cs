/*
 * Edits one report entry: its type, optional query and query name, report file, description, and
 * which users may see it when it is private. FormLoad fills the type combo and the user list,
 * loads the stored permissions and, in update mode, fetches the detail row and downloads the
 * report file into the local Reports folder. IsValidData enforces the private-user and query
 * rules. Save uploads the chosen file, fills the single detail row, assigns IDs for new records,
 * compares checked users against stored permissions, and sends the result to the server as DataSet
 * XML. dtbReport and dtbSelected are set in FormLoad and read by Save, so FormLoad must run before
 * Save.
 */
#pragma warning disable 108
#pragma warning disable 114
namespace NORDABEX.UMS.Client.Forms.Reports
{
    using Common = NORDABEX.UMS.Client.Common;
#region Using Directives
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using NORDABEX.UMS.FWK.UI;
    using NORDABEX.UMS.FWK.UI.CheckBox;
    using NORDABEX.UMS.FWK.UI.CheckedListBox;
    using NORDABEX.UMS.FWK.UI.ComboBox;
    using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
    using NORDABEX.UMS.FWK.UI.NordabexForms;
    using NORDABEX.UMS.FWK.UI.GroupBox;
    using NORDABEX.UMS.FWK.UI.Label;
	using NORDABEX.UMS.Client.Common;
	using NORDABEX.UMS.Client.Settings;
	using NORDABEX.UMS.Client.Utils;
	using static NORDABEX.UMS.Client.Utils.Enumerations;
	using NORDABEX.UMS.SDK.Common.Utils;
	using NORDABEX.UMS.Interfaces;
	using NORDABEX.UMS.ExceptionManager;
	using System.Data;
    using System.IO;
	using System.Linq;
    using System.Collections.Generic;
#endregion

public class ReportDetail : NordabexBaseEditForm
{
  #region Fields
  /// <summary>
  /// Type picker; in non-system categories the user can also type a new type name, which Save then
  /// sends as a new type.
  /// </summary>
  private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgReportTypeID;
  private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgReportDescription;
  private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkIsPrivate;
  private NORDABEX.UMS.FWK.UI.CheckedListBox.NordabexCheckedListBox lstUserIDNo;
  private NORDABEX.UMS.FWK.UI.Label.NordabexLabel lblUsers;
  private NORDABEX.UMS.FWK.UI.NordabexOpenFileDialog ReportFileName;
  private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpReportDetails;
  private System.ComponentModel.IContainer components;
  private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgReportQuery;
  private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgReportQueryName;
  private System.Windows.Forms.ErrorProvider eprError;
  /// <summary>
  /// Single-row report details table. It is fetched in update mode or taken from the form's
  /// DataSource in add mode, and Save works on a copy of it.
  /// </summary>
  private System.Data.DataTable dtbReport;
  /// <summary>
  /// Permission rows already stored for this report, one per user, keyed by UserIDNo; Save compares
  /// the list's check marks against these rows.
  /// </summary>
  private System.Data.DataTable dtbSelected;
  private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkIsExternalDatabaseConnection;
  #endregion

  #region Class Methods
    public ReportDetail()
    {
      InitializeComponent();
    }

    protected override void Dispose( bool disposing )
    {
      // components owns the child controls created with it, so disposing it releases them along
      // with the form.
      if( disposing && (components != null) )
      {
        components.Dispose();
      }
      base.Dispose( disposing );
    }
  #endregion

#region Windows Form Designer generated code
/// <summary>
/// Required method for Designer support - do not modify
/// the contents of this method with the code editor.
/// </summary>
private void InitializeComponent()
{
    this.components = new System.ComponentModel.Container();
    this.lcgReportTypeID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
    this.ReportFileName = new NORDABEX.UMS.FWK.UI.NordabexOpenFileDialog();
    this.chkIsPrivate = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
    this.lstUserIDNo = new NORDABEX.UMS.FWK.UI.CheckedListBox.NordabexCheckedListBox(this.components);
    this.ltgReportDescription = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
    this.lblUsers = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
    this.grpReportDetails = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
    this.chkIsExternalDatabaseConnection = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
    this.ltgReportQueryName = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
    this.ltgReportQuery = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
    this.eprError = new System.Windows.Forms.ErrorProvider(this.components);
    ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
    this.grpReportDetails.SuspendLayout();
    ((System.ComponentModel.ISupportInitialize)(this.eprError)).BeginInit();
    this.SuspendLayout();
    // 
    // ocgOKCancel
    // 
    this.ocgOKCancel.CancelBtnVisible = true;
    this.ocgOKCancel.Location = new System.Drawing.Point(329, 360);
    this.ocgOKCancel.TabIndex = 90;
    this.ocgOKCancel.Tag = "ocgOKCancel";
    // 
    // lcgReportTypeID
    // 
    this.lcgReportTypeID.AddBlankRow = false;
    this.lcgReportTypeID.ComboBoxCausesValidation = true;
    this.lcgReportTypeID.ComboBoxDataSource = null;
    this.lcgReportTypeID.ComboBoxDescriptionMember = "";
    this.lcgReportTypeID.ComboBoxDisplayMember = "";
    this.lcgReportTypeID.ComboBoxEnabled = true;
    this.lcgReportTypeID.ComboBoxItemHeight = 13;
    this.lcgReportTypeID.ComboBoxMaxDropDownItems = 8;
    this.lcgReportTypeID.ComboBoxMaxLength = 0;
    this.lcgReportTypeID.ComboBoxSelectedIndex = -1;
    this.lcgReportTypeID.ComboBoxSelectedItem = null;
    this.lcgReportTypeID.ComboBoxSelectedText = "";
    this.lcgReportTypeID.ComboBoxSelectedValue = null;
    this.lcgReportTypeID.ComboBoxShowDescription = false;
    this.lcgReportTypeID.ComboBoxSorted = false;
    this.lcgReportTypeID.ComboBoxTabIndex = 2;
    this.lcgReportTypeID.ComboBoxText = "";
    this.lcgReportTypeID.ComboBoxValueMember = "";
    this.lcgReportTypeID.ComboBoxWidth = 215;
    this.lcgReportTypeID.IsMandatory = true;
    this.lcgReportTypeID.IsRequired = false;
    this.lcgReportTypeID.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Left;
    this.lcgReportTypeID.LabelTabIndex = 0;
    this.lcgReportTypeID.LabelText = "Report Type:";
    this.lcgReportTypeID.LabelWidth = 69;
    this.lcgReportTypeID.Location = new System.Drawing.Point(10, 20);
    this.lcgReportTypeID.Name = "lcgReportTypeID";
    this.lcgReportTypeID.SelectedValue = null;
    this.lcgReportTypeID.Size = new System.Drawing.Size(215, 37);
    this.lcgReportTypeID.TabIndex = 10;
    this.lcgReportTypeID.Tag = "lcgReportTypeID";
    this.lcgReportTypeID.ViewEnabled = false;
    this.lcgReportTypeID.ComboBoxSelectedValueChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.ComboBoxSelectedValueChangedHandler(this.lcgReportTypeID_ComboBoxSelectedValueChanged);
    // 
    // ReportFileName
    // 
    this.ReportFileName.BrowseButtonHeight = 23;
    this.ReportFileName.BrowseButtonLocationX = 418;
    this.ReportFileName.BrowseButtonLocationY = 14;
    this.ReportFileName.BrowseButtonSize = new System.Drawing.Size(24, 23);
    this.ReportFileName.BrowseButtonTag = "btnLookup";
    this.ReportFileName.BrowseButtonText = "...";
    this.ReportFileName.FileFilter = "All Report Files|*.rpt;*.dot;*.dotx|Crystal Reports|*.rpt|Word 97-2003 Template" +
        " (*.dot)|*.dot|Word Template (*.dotx)|*.dotx";
    this.ReportFileName.HeaderLabelText = "Report file name:";
    this.ReportFileName.HeaderLabelWidth = 87;
    this.ReportFileName.IsMandatory = true;
    this.ReportFileName.Location = new System.Drawing.Point(10, 110);
    this.ReportFileName.MessageKey = "";
    this.ReportFileName.Name = "ReportFileName";
    this.ReportFileName.Size = new System.Drawing.Size(441, 41);
    this.ReportFileName.TabIndex = 40;
    this.ReportFileName.Tag = "OpenDialogReportMan";
    this.ReportFileName.TextBoxHeight = 20;
    this.ReportFileName.TextBoxWidth = 410;
    // 
    // chkIsPrivate
    // 
    this.chkIsPrivate.AutoSize = true;
    this.chkIsPrivate.FlatStyle = System.Windows.Forms.FlatStyle.System;
    this.chkIsPrivate.Location = new System.Drawing.Point(10, 200);
    this.chkIsPrivate.Name = "chkIsPrivate";
    this.chkIsPrivate.Size = new System.Drawing.Size(65, 18);
    this.chkIsPrivate.TabIndex = 60;
    this.chkIsPrivate.Tag = "chkPrivate";
    this.chkIsPrivate.Text = "Private";
    this.chkIsPrivate.UseVisualStyleBackColor = false;
    this.chkIsPrivate.CheckedChanged += new System.EventHandler(this.chkIsPrivate_CheckedChanged);
    // 
    // lstUserIDNo
    // 
    this.lstUserIDNo.CheckMember = null;
    this.lstUserIDNo.CheckOnClick = true;
    this.lstUserIDNo.Location = new System.Drawing.Point(10, 248);
    this.lstUserIDNo.Name = "lstUserIDNo";
    this.lstUserIDNo.Size = new System.Drawing.Size(441, 79);
    this.lstUserIDNo.TabIndex = 80;
    // 
    // ltgReportDescription
    // 
    this.ltgReportDescription.IsMandatory = true;
    this.ltgReportDescription.LabelText = "Description:";
    this.ltgReportDescription.Location = new System.Drawing.Point(10, 155);
    this.ltgReportDescription.Name = "ltgReportDescription";
    this.ltgReportDescription.Size = new System.Drawing.Size(441, 36);
    this.ltgReportDescription.TabIndex = 50;
    this.ltgReportDescription.Tag = "ltgReportDescription";
    this.ltgReportDescription.TextBoxMaxLength = 100;
    // 
    // lblUsers
    // 
    this.lblUsers.IsLabelFromResource = true;
    this.lblUsers.Location = new System.Drawing.Point(10, 230);
    this.lblUsers.Name = "lblUsers";
    this.lblUsers.Size = new System.Drawing.Size(73, 13);
    this.lblUsers.TabIndex = 80;
    this.lblUsers.Tag = "lblPrivateUsers";
    this.lblUsers.Text = "Private Users:";
    // 
    // grpReportDetails
    // 
    this.grpReportDetails.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
    this.grpReportDetails.Controls.Add(this.chkIsExternalDatabaseConnection);
    this.grpReportDetails.Controls.Add(this.ltgReportQueryName);
    this.grpReportDetails.Controls.Add(this.ltgReportQuery);
    this.grpReportDetails.Controls.Add(this.lstUserIDNo);
    this.grpReportDetails.Controls.Add(this.ltgReportDescription);
    this.grpReportDetails.Controls.Add(this.lcgReportTypeID);
    this.grpReportDetails.Controls.Add(this.chkIsPrivate);
    this.grpReportDetails.Controls.Add(this.ReportFileName);
    this.grpReportDetails.Controls.Add(this.lblUsers);
    this.grpReportDetails.Location = new System.Drawing.Point(10, 10);
    this.grpReportDetails.Name = "grpReportDetails";
    this.grpReportDetails.Size = new System.Drawing.Size(462, 335);
    this.grpReportDetails.TabIndex = 61;
    this.grpReportDetails.TabStop = false;
    this.grpReportDetails.Tag = "grpReportDetails";
    this.grpReportDetails.Text = "Report details";
    // 
    // chkIsExternalDatabaseConnection
    // 
    this.chkIsExternalDatabaseConnection.AutoSize = true;
    this.chkIsExternalDatabaseConnection.FlatStyle = System.Windows.Forms.FlatStyle.System;
    this.chkIsExternalDatabaseConnection.Location = new System.Drawing.Point(236, 39);
    this.chkIsExternalDatabaseConnection.Name = "chkIsExternalDatabaseConnection";
    this.chkIsExternalDatabaseConnection.Size = new System.Drawing.Size(192, 18);
    this.chkIsExternalDatabaseConnection.TabIndex = 15;
    this.chkIsExternalDatabaseConnection.Tag = "chkIsExternalDatabaseConnection";
    this.chkIsExternalDatabaseConnection.Text = "MANAGE DB CONN IN REPORT";
    this.chkIsExternalDatabaseConnection.UseVisualStyleBackColor = false;
    this.chkIsExternalDatabaseConnection.CheckedChanged += new System.EventHandler(this.chkIsExternalDatabaseConnection_CheckedChanged);
    // 
    // ltgReportQueryName
    // 
    this.ltgReportQueryName.LabelText = "Report Query Name:";
    this.ltgReportQueryName.Location = new System.Drawing.Point(236, 64);
    this.ltgReportQueryName.Name = "ltgReportQueryName";
    this.ltgReportQueryName.Size = new System.Drawing.Size(215, 36);
    this.ltgReportQueryName.TabIndex = 30;
    this.ltgReportQueryName.Tag = "ltgReportQueryName";
    this.ltgReportQueryName.TextBoxMaxLength = 100;
    // 
    // ltgReportQuery
    // 
    this.ltgReportQuery.LabelText = "Report Query:";
    this.ltgReportQuery.Location = new System.Drawing.Point(10, 64);
    this.ltgReportQuery.Name = "ltgReportQuery";
    this.ltgReportQuery.Size = new System.Drawing.Size(215, 36);
    this.ltgReportQuery.TabIndex = 20;
    this.ltgReportQuery.Tag = "ltgReportQuery";
    this.ltgReportQuery.TextBoxMaxLength = 200;
    // 
    // eprError
    // 
    this.eprError.ContainerControl = this;
    // 
    // ReportDetail
    // 
    this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
    this.ClientSize = new System.Drawing.Size(484, 380);
    this.Controls.Add(this.grpReportDetails);
    this.Name = "ReportDetail";
    this.Text = "Report Detail";
    this.Controls.SetChildIndex(this.grpReportDetails, 0);
    this.Controls.SetChildIndex(this.ocgOKCancel, 0);
    ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).EndInit();
    this.grpReportDetails.ResumeLayout(false);
    this.grpReportDetails.PerformLayout();
    ((System.ComponentModel.ISupportInitialize)(this.eprError)).EndInit();
    this.ResumeLayout(false);

}

#endregion
  #region DBActions
  public override bool PreLoadData()
  {
    try
    {
      /*  Bind the dataTable to the control  */
      if ((DataSource == null))
      {
        // A data source named "ReportDetails" is built only when none has been assigned yet, so an
        // existing source is not replaced.
        DataBindingManager.BuildDataSource(this, dtbReport, "ReportDetails");
      }

      DataBindingManager.SetDataBindings(dtbReport, this);
      // Returning false after a shown error message reports to the caller that loading should not
      // go on.
      return true;
    }
    catch (FacadeException exp)
    {
      MessageBox.Show(this, exp.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
      return false;
    }
    catch (System.Exception exp)
    {
      MessageBox.Show(this, Common.CustomMessage.Get(exp), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
      return false;
    }
  }

  public override void FormLoad()
  {
    // IsLoading stays true for the whole load, and the finally block resets it even when a step
    // throws.
    IsLoading = true;

    try
    {
      /*Populate the Combo*/
      PopulateCombo();

      /*Get all users from the database*/
      DataTable users = RemoteObjects.Invoke<IReport, DataTable>(reportObject => reportObject.GetReportUser());
      // Each list item is a DataRowView over this users table; SetSelectedUsers, CheckedUserRows
      // and UncheckedUserRows all rely on that.
      lstUserIDNo.DataSource = users;
      lstUserIDNo.DisplayMember = "UserID";
      lstUserIDNo.ValueMember = "UserIDNo";

      /*Get the reports current user details if any*/
      this.dtbSelected = RemoteObjects.Invoke<IReport, DataTable>(reportObject => reportObject.GetReportUserPermission(ReportListID));
      // Save and SetSelectedUsers both read dtbSelected, so a missing table ends the load here
      // with the error message.
      if (dtbSelected == null)
        throw new InvalidOperationException("No selected users table");
      /*check all users present in the selectedReportTable*/
      SetSelectedUsers();

      // Update mode reloads the stored detail row; add mode uses the empty table prepared by
      // PreLoadData.
      if ((this.FormMode == FormModes.Update))
      {
        dtbReport = RemoteObjects.Invoke<IReport, DataTable>(reportObject => reportObject.FetchReportDetail(ReportListID));
        DataBindingManager.SetDataBindings(dtbReport, this);
        // User reports get editable fields except the type; system reports get every field
        // disabled, while the user list label stays enabled in both cases.
        if (!IsSystemReport)
        {
          grpReportDetails.EnableControl(true);
          ReportFileName.EnableControl(true);
          ReportFileName.TextBoxEnabled = true;
          lstUserIDNo.Enabled = true;
          lcgReportTypeID.EnableControl(false);
          lblUsers.Enabled = true;
        }
        else
        {
          grpReportDetails.EnableControl(false);
          ReportFileName.EnableControl(false);
          ReportFileName.TextBoxEnabled = false;
          lcgReportTypeID.EnableControl(false);
          lstUserIDNo.Enabled = false;
          lblUsers.Enabled = true;
        }
        // Only the first detail row is used, so the fetched table must contain at least one row.
        var localFileName = Convert.ToString(dtbReport.Rows[0]["ReportFileName"]);
        var localFileNameExt = Path.GetExtension(localFileName);

        if (!StringComparer.OrdinalIgnoreCase.Equals(localFileNameExt, ".rpt") &&
            !StringComparer.OrdinalIgnoreCase.Equals(localFileNameExt, ".dot") &&
            !StringComparer.OrdinalIgnoreCase.Equals(localFileNameExt, ".dotx"))
        {
          // Any other extension, or none, becomes .rpt; for example "Sales" or "Sales.xyz" becomes
          // "Sales.rpt" before the download.
          localFileName = Path.ChangeExtension(localFileName, "rpt");
        }

        DownloadServerReport(localFileName);
        // These calls bring the user list, the query fields and the external-connection checkbox
        // in line with the values just bound.
        OnPrivateCheckedChanged();
        OnIsExternalDatabaseConnectionChanged();
        OnReportTypeIDChanged();
      }
      else
      {
        dtbReport = DataSource as DataTable;
        // -1 is the value OnReportTypeIDChanged and Save treat as a new type being entered.
        lcgReportTypeID.ComboBoxSelectedValue = -1;
        chkIsPrivate.Checked = false;
        OnPrivateCheckedChanged();
      }

      if (dtbReport == null)
        throw new InvalidOperationException("No report details table");

      // The extra columns are added after dtbReport is known in both modes, because Save writes to
      // them.
      AddReportTableColumns();
      // Save looks up the copied table by the name "ReportDetails" when it clears ReportQueryID.
      dtbReport.TableName = "ReportDetails";

    }
    catch (FacadeException exp)
    {
      MessageBox.Show(this, exp.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
    }
    catch (System.Exception exp)
    {
      MessageBox.Show(this, Common.CustomMessage.Get(exp), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
    }
    finally
    {
      IsLoading = false;
    }
  }



  private void PopulateCombo()
  {
    /*Initialisation*/
    try
    {
      DataTable reportTypes;
      // Non-system categories get an editable combo with a blank row, so a new type name can be
      // typed and Save reads it from ComboBoxText.
      if ((!this.IsSystemCategory))
      {
        reportTypes = RemoteObjects.Invoke<IReport, DataTable>(reportObject => reportObject.GetReportTypeDefaults(NORDABEXInit.CompanyID));
        lcgReportTypeID.DropDownStyle = ComboBoxStyle.DropDown;
        lcgReportTypeID.AddBlankRow = true;
      }
      else
      {
        // System categories cannot show the "-1" option, but when a new category is selected
        // the "-1" option value might be assigned, requiring the non-existing item to be shown
        // in the combo leading to errors about unable to find it in the list.
        // Adding a new type has a proper case to handle, but also a type might be assigned we do not know its value.
        // Since report categories cannot be change or added, we add all of them to avoid missing/not found types.
        reportTypes = RemoteObjects.Invoke<IReport, DataTable>(reportObject => reportObject.GetReportType(NORDABEXInit.CompanyID));
        // DropDownList limits system categories to listed types, which now include every type from
        // GetReportType.
        lcgReportTypeID.DropDownStyle = ComboBoxStyle.DropDownList;
        lcgReportTypeID.AddBlankRow = false;
      }
      // Display text comes from ReportType and the value from ReportTypeID.
      lcgReportTypeID.Bind(reportTypes, "ReportType", "ReportTypeID");
    }
    catch (FacadeException exp)
    {
      MessageBox.Show(this, exp.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
    }
    catch (System.Exception exp)
    {
      MessageBox.Show(this, Common.CustomMessage.Get(exp), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
    }
  }

  private void SetSelectedUsers()
  {
    if (dtbSelected == null)
    {
      throw new InvalidOperationException("Selected users table is null");
    }

    // For each listed user, the item is checked when a permission row with the same UserIDNo
    // exists and unchecked otherwise; for example, stored users {5, 7} check only those two
    // entries.
    for (int i = 0; i < lstUserIDNo.Items.Count; i++)
    {
      var user = lstUserIDNo.Items[i] as DataRowView;
      int userIDNo = Convert.ToInt32(user["UserIDNo"]);
      var selectedRow = GetSelectedUserDataRow(userIDNo);
      if (selectedRow == null)
      {
        lstUserIDNo.SetItemChecked(i, false);
      }
      else
      {
        lstUserIDNo.SetItemChecked(i, true);
      }
    }
  }

  private System.Data.DataRow GetSelectedUserDataRow(int UserID)
  {
    // Linear search that returns the first permission row whose UserIDNo matches, or null when the
    // user has no stored permission.
    return
      dtbSelected.Rows.Cast<DataRow>()
                 .Where(r => System.Convert.ToInt32(r["UserIDNo"]) == UserID)
                 .FirstOrDefault();
  }
  /// <summary>
  /// Load server report to client
  /// </summary>
  /// <param name="localFileName">file name with extension</param>
  private void DownloadServerReport(string localFileName)
  {
    // The local copy goes to the Reports folder under the application base directory, keeping the
    // same file name.
    string localReportDownloadPath = GetClientReportPath(localFileName);
    byte[] blob = null;
    try
    {
      blob = RemoteObjects.Invoke<IAdministration, byte[]>(adminObject => adminObject.DownloadCustomReport2(localFileName));
      if (blob != null)
      {
        bool fileExists = File.Exists(localReportDownloadPath);
        // File.WriteAllBytes cannot overwrite a read-only file, so the read-only attribute is
        // cleared first.
        if (fileExists && (File.GetAttributes(localReportDownloadPath) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
        {
          File.SetAttributes(localReportDownloadPath, FileAttributes.Normal);
        }

        File.WriteAllBytes(localReportDownloadPath, blob);

        // Broad access is set only on a file created just now; an existing file keeps its current
        // permissions.
        if (!fileExists)
        {
          SharedUtilities.SetWorldFullFileAccessControl(localReportDownloadPath);
        }
      }
      else
      {
        // A system report whose file is missing on the server shows no error; any other report
        // marks the file picker.
        if (IsSystemReport)
          return;

        // SetError only marks the control; the method still returns normally.
        this.SetError(this.ReportFileName, "Could not find " + localFileName + " on server");
      }
    }
    finally
    {
      /*Display the local report file path*/
      this.ReportFileName.FileName = localReportDownloadPath;
    }
  }



  private string GetClientReportPath(string ReportFileName)
  {
    return Path.Combine(ClientReportFolder, ReportFileName);
  }

  private void AddReportTableColumns()
  {
    // The flag ensures columns are added once per form; the Contains checks stop a duplicate
    // column name from throwing when the fetched table already has one.
    if (!HasAddedReportTableColumns)
    {
      if (!dtbReport.Columns.Contains("Mode"))
        dtbReport.Columns.Add("Mode", typeof(Int32));
      if (!dtbReport.Columns.Contains("ReportType"))
        dtbReport.Columns.Add("ReportType", typeof(string));
      if (!dtbReport.Columns.Contains("TypeToInvoke"))
        dtbReport.Columns.Add("TypeToInvoke", typeof(string));
      if (!dtbReport.Columns.Contains("IsNewType"))
        dtbReport.Columns.Add("IsNewType", typeof(bool));
      // Created without a type, so the column holds strings.
      if (!dtbReport.Columns.Contains("UserAltered"))
        dtbReport.Columns.Add("UserAltered");
      HasAddedReportTableColumns = true;
    }
  }

  protected override bool Save()
  {
    string SelectedReportFileName;
    string DataXML;

    try
    {
      /*GET the Private Value */
      bool IsPrivate = chkIsPrivate.Checked;

      /*Bind the Report Detail to the DataSet*/
      DataTable Details = dtbReport.Copy();
      var rowDetails = Details.Rows.Cast<DataRow>().FirstOrDefault();
      if (rowDetails == null)
      {
        throw new InvalidOperationException("No report details data row");
      }

      // Mode records to the server whether this row is an add or an update.
      rowDetails["Mode"] = FormMode;
      rowDetails["UserAltered"] = NORDABEXInit.UserIDNo;
      rowDetails["ReportDescription"] = ltgReportDescription.TextBoxText.ToString();

      if (!string.IsNullOrEmpty(ltgReportQuery.TextBoxText))
      {
        rowDetails["ReportQuery"] = ltgReportQuery.TextBoxText.ToString();
      }
      else
      {
        rowDetails["ReportQuery"] = null;
      }

      if (!string.IsNullOrEmpty(ltgReportQueryName.TextBoxText))
      {
        rowDetails["ReportQueryName"] = ltgReportQueryName.TextBoxText.ToString();
      }
      else
      {
        //only blank it out when there is no query
        rowDetails["ReportQueryName"] = null;
      }

      /*Save the report File first to the server*/
      SelectedReportFileName = Path.GetFileNameWithoutExtension(this.ReportFileName.FileName);
      // The upload keeps a .rpt, .dot or .dotx extension as chosen and stores anything else as
      // .rpt; for example "C:\x\SalesSMR.dotx" is uploaded as "SalesSMR.dotx".
      var localFileExt = Path.GetExtension(this.ReportFileName.FileName);
      if (StringComparer.OrdinalIgnoreCase.Equals(localFileExt, ".rpt") ||
          StringComparer.OrdinalIgnoreCase.Equals(localFileExt, ".dot") ||
          StringComparer.OrdinalIgnoreCase.Equals(localFileExt, ".dotx"))
      {
        SelectedReportFileName = Path.ChangeExtension(SelectedReportFileName, localFileExt);
      }
      else
      {
        SelectedReportFileName = Path.ChangeExtension(SelectedReportFileName, "rpt");
      }

      // The file is read from the path in the picker and sent before any record data, as the
      // comment above says.
      RemoteObjects.Invoke<ICReports>(customReportObject => customReportObject.UploadReport(File.ReadAllBytes(this.ReportFileName.FileName), SelectedReportFileName));

      /*Copy the file to the client reports folder*/
      string clientReportSavePath = GetClientReportPath(SelectedReportFileName);

      // In update mode the picker already points at the Reports folder copy, and this check stops
      // the file being copied onto itself.
      if (!StringComparer.OrdinalIgnoreCase.Equals(ReportFileName.FileName, clientReportSavePath))
      {
        // The read-only attribute is cleared so File.Copy with overwrite can replace an existing
        // read-only copy.
        if (System.IO.File.Exists(clientReportSavePath) && (System.IO.File.GetAttributes(clientReportSavePath) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
        {
          System.IO.File.SetAttributes(clientReportSavePath, FileAttributes.Normal);
        }

        System.IO.File.Copy(this.ReportFileName.FileName, clientReportSavePath, true);
      }

      // The stored name is rebuilt from the picked file name and then stripped of a trailing
      // suffix: "SalesSMR" becomes "Sales", so the row stores "Sales.dotx" even though
      // "SalesSMR.dotx" was uploaded. The length check leaves a name of exactly "SMR" as it is.
      SelectedReportFileName = Path.GetFileNameWithoutExtension(this.ReportFileName.FileName);
      /*Remove SMR, DTL and CND suffixes from the file name*/
      if ((SelectedReportFileName.Length > 3))
      {
        if (SelectedReportFileName.EndsWith("SMR") || SelectedReportFileName.EndsWith("DTL") || SelectedReportFileName.EndsWith("CND"))
        {
          SelectedReportFileName = SelectedReportFileName.Substring(0, SelectedReportFileName.Length - 3);
        }
      }

      /*Save the details in the incomming datatable*/
      rowDetails["ReportFileName"] = SelectedReportFileName + localFileExt;
      rowDetails["ReportCategoryID"] = this.ReportCategoryID;

      /*Get the datatable this object will be concerned with*/
      DataSet ds = RemoteObjects.Invoke<IReport, DataSet>(reportObject => reportObject.GetReportDtls());
      // The first row of each of these tables is read as the current highest ID, which feeds the
      // ID allocation below.
      DataTable ReportListDtl = ds.Tables["ReportList"];
      DataTable ReportQueryDtl = ds.Tables["ReportQuery"];
      DataTable ReportTypeDtl = ds.Tables["ReportType"];

      /*Get the Dataset rows*/
      DataRow ReportListRow = ReportListDtl.Rows.Cast<DataRow>().FirstOrDefault();
      DataRow ReportQueryRow = ReportQueryDtl.Rows.Cast<DataRow>().FirstOrDefault();
      DataRow ReportTypeRow = ReportTypeDtl.Rows.Cast<DataRow>().FirstOrDefault();

      if (ReportQueryRow == null || ReportListRow == null || ReportTypeRow == null)
      {
        throw new InvalidOperationException("Cannot find report detail rows");
      }

      int listMaxID = System.Convert.ToInt32(ReportListRow["ReportListID"]);
      int queryMaxID = System.Convert.ToInt32(ReportQueryRow["ReportQueryID"]);
      int typeMaxID = System.Convert.ToInt32(ReportTypeRow["ReportTypeID"]);

      /*Get the max Report ID for the functionality*/
      int selectedReportListID = ReportListID;
      // New reports get the next ID above the current highest, and never less than 10000: a
      // highest of 10004 gives 10005, while a highest of 57 gives 10000.
      if ((this.FormMode == FormModes.Add))
      {
        // Auto manage ID number
        if (listMaxID >= 10000)
        {
          selectedReportListID = listMaxID + 1;
        }
        else
        {
          selectedReportListID = 10000;
        }

        // -1 means no existing type was chosen; a null or unconvertible combo value also leaves
        // -1, which causes a new type to be created.
        int selectedReportTypeID = -1;
        object selectedValue = this.lcgReportTypeID.ComboBoxSelectedValue;
        try
        {
          if ((selectedValue != null))
            selectedReportTypeID = Convert.ToInt32(selectedValue);
        }
        catch
        {
        } // leave it as is

        //add new report type if user did not select a existing one.
        if ((selectedReportTypeID == -1))
        {
          // Auto manage ID number
          if (typeMaxID >= 10000)
          {
            // Type IDs follow the same rule as list IDs: a highest of 10020 gives 10021, and
            // anything below 10000 gives 10000.
            selectedReportTypeID = typeMaxID + 1;
          }
          else
          {
            selectedReportTypeID = 10000;
          }

          //get the entered report type
          var reportType = lcgReportTypeID.ComboBoxText;
          rowDetails["ReportType"] = reportType;
          rowDetails["IsExternalDatabaseConnection"] = chkIsExternalDatabaseConnection.Checked;

          // The external-connection checkbox decides which form type a new report type opens with.
          if (chkIsExternalDatabaseConnection.Checked)
          {
            rowDetails["TypeToInvoke"] = "NORDABEX.UMS.FWK.UI.ReportPreview, NORDABEX.UMS.Client.Presentation";
          }
          else
          {
            rowDetails["TypeToInvoke"] = "NORDABEX.UMS.Client.Forms.Reports.CustomReports, NORDABEX.UMS.Client.Presentation";
          }

          rowDetails["IsNewType"] = true;
        }
        else
        {
          rowDetails["IsNewType"] = false;
        }

        // ReportTypeID is set only in add mode; in update mode the bound value is left unchanged.
        rowDetails["ReportTypeID"] = selectedReportTypeID;
      }

      /*Save the report query first if any*/
      bool addToReportNameList;


      // A query ID is needed only when a query name was entered.
      addToReportNameList = !string.IsNullOrEmpty(ltgReportQueryName.TextBoxText);
      if (addToReportNameList)
      {
        // An existing positive query ID is kept; otherwise the next ID is assigned by the same
        // 10000 rule used for lists and types.
        var reportQueryIdTemp = rowDetails["ReportQueryID"] as int?;
        if (!(reportQueryIdTemp > 0))
        {
          // Auto manage ID number
          if ((queryMaxID >= 10000))
          {
            rowDetails["ReportQueryID"] = queryMaxID + 1;
          }
          else
          {
            rowDetails["ReportQueryID"] = 10000;
          }
        }
      }

      /*Save Report List*/
      rowDetails["ReportListID"] = selectedReportListID;
      // Permission changes below are computed only for this list ID and privacy value.
      rowDetails["IsPrivate"] = IsPrivate;

      //create a clone of the dtbSelected for use below
      DataTable deletedUsers = dtbSelected.Clone();
      DataTable addedUsers = dtbSelected.Clone();
      addedUsers.Columns.Add("Mode", typeof(Int32));
      deletedUsers.TableName = "DeletedUsers";
      addedUsers.TableName = "AddedUsers";

      // For private reports only the changes are sent: stored users now unchecked are deleted and
      // checked users without a stored row are added. For example, stored {5, 7} and checked {7,
      // 9} delete 5 and add 9.
      if (IsPrivate)
      {
        foreach (var uncheckedUserRow in UncheckedUserRows)
        {
          int uncheckIDNo = System.Convert.ToInt32(uncheckedUserRow["UserIDNo"]);
          var selectedUserRow = GetSelectedUserDataRow(uncheckIDNo);
          if (selectedUserRow != null)
          {
            deletedUsers.ImportRow(selectedUserRow);
          }
        }

        /*Add checked row in the dtbSelected table dataTable*/
        {

          foreach (var checkedUserRow in CheckedUserRows)
          {
            int checkedUserIDNo = System.Convert.ToInt32(checkedUserRow["UserIDNo"]);
            var selectedUserRow = GetSelectedUserDataRow(checkedUserIDNo);
            if (selectedUserRow == null)
            {
              var newUserRow = addedUsers.NewRow();
              newUserRow["Mode"] = FormModes.Add;
              newUserRow["UserIDNo"] = checkedUserIDNo;
              newUserRow["ReportListID"] = selectedReportListID;
              newUserRow["UserAltered"] = NORDABEXInit.UserIDNo;
              addedUsers.Rows.Add(newUserRow);
            }
          }
        }
      }
      else
      {
        /*Set all the rows in the dtbSelected table dataTable to deleted*/
        foreach (var selectedUserRow in this.dtbSelected.Rows.Cast<DataRow>())
        {
          // A public report drops every stored permission row.
          deletedUsers.ImportRow(selectedUserRow);
        }
      }

      DataSet reportData = new DataSet();
      // In add mode only the details and added users are sent; deletedUsers is left out of the
      // DataSet.
      if (this.FormMode == FormModes.Add)
      {
        reportData.Tables.Add(Details);
        reportData.Tables.Add(addedUsers);
      }
      else
      {
        reportData.Tables.Add(Details);
        reportData.Tables.Add(deletedUsers);
        reportData.Tables.Add(addedUsers);
      }

      /*Check for report Query ID dbNull*/
      if (!addToReportNameList)
      {
        // With no query name, ReportQueryID is cleared so no query record is linked.
        reportData.Tables["ReportDetails"].Rows[0]["ReportQueryID"] = DBNull.Value;
      }
      DataXML = reportData.GetXml();

      if (this.FormMode == FormModes.Add)
      {
        // Creating a report returns the new list ID, which replaces ReportListID on the form.
        ReportListID = RemoteObjects.Invoke<ICReports, int>(customReportObject => customReportObject.CreateReportList(DataXML));
      }
      else
      {
        RemoteObjects.Invoke<ICReports>(customReportObject => customReportObject.EditReportList(DataXML));
      }

      /*Return the success condition*/
      return true;
    }
    catch (FacadeException exp)
    {
      // Facade errors are passed along with eprValidate and the form, so the message can relate to
      // validation; other exceptions are shown as save errors.
      MessageBox.Show(this, Common.CustomMessage.Get(exp, this.eprValidate, this), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
      return false;
    }
    catch (System.Exception exp)
    {
      MessageBox.Show(this, Common.CustomMessage.Get(exp, ErrorType.Save), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
      return false;
    }
  }

  private void chkIsPrivate_CheckedChanged(object sender, EventArgs e)
  {
    OnPrivateCheckedChanged();
  }

  /*Enable the List of User Based On the Checked Property*/


  private void OnPrivateCheckedChanged()
  {
    // The user list can be edited only while the report is private.
    if (chkIsPrivate.Checked)
    {
      lstUserIDNo.Enabled = true;
      lblUsers.Enabled = true;
    }
    else if ((!chkIsPrivate.Checked))
    {
      lstUserIDNo.Enabled = false;
      lblUsers.Enabled = true;
    }
  }
  #endregion
  #region Validation
  public override bool IsValidData()
  {
    bool IsValid = true;
    // The file-name error, for example one left by a failed download, is cleared before validation
    // starts.
    this.SetError(ReportFileName, "");

    /*Check if private and user does not check any users*/
    if (chkIsPrivate.Checked)
      if (lstUserIDNo.CheckedItems.Count == 0)
      {
        // A private report with no checked users would have no one allowed to see it, so it is
        // rejected.
        this.SetError(lstUserIDNo, Client.Utils.Globalization.GetMessage(((int)ClientExceptionName.reportPrivateLostOwners).ToString()));
        IsValid = false;
      }
      else
        this.SetError(lstUserIDNo, string.Empty);

    /*Check if query exists*/
    if ((!string.IsNullOrEmpty(ltgReportQueryName.TextBoxText.ToString())))
    {
      // The server checks the entered query name and returns one row with an Exists flag and an
      // ERRORMSG text.
      DataTable checkQueryData = RemoteObjects.Invoke<IReport, DataTable>(reportObject => reportObject.CheckQueryExists(ltgReportQueryName.TextBoxText.ToString()));
      if (!(bool)checkQueryData.Rows[0]["Exists"])
      {
        // ~1 in the message is replaced by the server's ERRORMSG text.
        this.SetError(ltgReportQueryName, Client.Utils.Globalization.GetMessage(ClientExceptionName.ReportQueryDuplicate).Replace("~1", checkQueryData.Rows[0]["ERRORMSG"].ToString()));
        IsValid = false;
      }
      else
      {
        this.SetError(ltgReportQuery, "");
      }
    }

    // Query text without a query name is rejected. The placeholders are filled with lowercase
    // label texts without the colon, for example "Report Query:" becomes "report query".
    if ((string.IsNullOrEmpty(ltgReportQueryName.TextBoxText) && (!string.IsNullOrEmpty(ltgReportQuery.TextBoxText))))
    {
      this.SetError(ltgReportQuery, Client.Utils.Globalization.GetMessage(ClientExceptionName.ReportQueryNameRequiredWithQuery).Replace("~1", ltgReportQuery.LabelText.ToLower().Replace(":", string.Empty)).Replace("~2", ltgReportQueryName.LabelText.ToLower().Replace(":", string.Empty)));
      IsValid = false;
    }

    return IsValid;
  }
  #endregion
  #region Properties
  public int ReportCategoryID { get; set; }
  public int ReportTypeID { get; set; }
  /// <summary>
  /// Selects the stored report to load and, after an add, receives the new ID from the server.
  /// </summary>
  public int ReportListID { get; set; }
  private bool IsLoading { get; set; }
  private bool IsUpdatingReportFileExtension { get; set; }
  /// <summary>
  /// Gets or sets a value indicating whether this is a system report list
  /// </summary>
  public bool IsSystemCategory { get; set; }
  /// <summary>
  /// Gets or sets a value indicating whether the current report is a system report.
  /// </summary>
  public bool IsSystemReport { get; set; }

  /// <summary>
  /// Set by AddReportTableColumns so repeated loads do not add the columns again.
  /// </summary>
  private bool HasAddedReportTableColumns { get; set; }

  private string ClientReportFolder
  {
    get
    {
      // Reports folder under the application base directory, used for downloads and for copies of
      // uploaded files.
      return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Reports");
    }
  }

  /// <summary>
  /// Rebuilt from the list's check marks on each read and returns the underlying rows of the users
  /// table.
  /// </summary>
  private System.Collections.Generic.IEnumerable<System.Data.DataRow> CheckedUserRows
  {
    get
    {
      var rows = new System.Collections.Generic.List<System.Data.DataRow>();
      for (int i = 0; (i < lstUserIDNo.Items.Count); i++)
      {
        if ((lstUserIDNo.GetItemChecked(i)))
        {
          var rowView = lstUserIDNo.Items[i] as System.Data.DataRowView;
          rows.Add(rowView.Row);
        }
      }

      return rows;
    }
  }

  /// <summary>
  /// The opposite of CheckedUserRows; Save uses it to find stored permissions that were removed.
  /// </summary>
  private System.Collections.Generic.IEnumerable<System.Data.DataRow> UncheckedUserRows
  {
    get
    {
      var rows = new System.Collections.Generic.List<System.Data.DataRow>();
      for (int i = 0; (i < lstUserIDNo.Items.Count); i++)
      {
        if ((!lstUserIDNo.GetItemChecked(i)))
        {
          var rowView = lstUserIDNo.Items[i] as System.Data.DataRowView;
          rows.Add(rowView.Row);
        }
      }
      return rows;
    }
  }
  #endregion
  private void lcgReportTypeID_ComboBoxSelectedValueChanged()
  {
    OnReportTypeIDChanged();
  }

  /// <summary>
  /// A null value, for example while the combo is rebinding, changes nothing.
  /// </summary>
  private void OnReportTypeIDChanged()
  {
    if (lcgReportTypeID.ComboBoxSelectedValue == null)
    {
      return;
    }

    var reportTypeID = System.Convert.ToInt32(lcgReportTypeID.ComboBoxSelectedValue);
    // -1 is a type being typed in now, so the external-connection choice stays visible and
    // editable.
    if (reportTypeID == -1)
    {
      // new report type being added
      this.chkIsExternalDatabaseConnection.Visible = true;
      this.chkIsExternalDatabaseConnection.EnableControl(true);
    }
    else if (reportTypeID >= 10000)
    {
      this.chkIsExternalDatabaseConnection.Visible = true;
      this.chkIsExternalDatabaseConnection.EnableControl(false);
      bool chkValue = false;
      if (lcgReportTypeID.ComboBoxSelectedItem is DataRowView)
      {
        bool.TryParse(((DataRowView)lcgReportTypeID.ComboBoxSelectedItem)["IsExternalDatabaseConnection"].ToString(), out chkValue);
      }
      this.chkIsExternalDatabaseConnection.Checked = chkValue;
    }
    else
    {
      // Other types hide the checkbox and clear it.
      this.chkIsExternalDatabaseConnection.Visible = false;
      this.chkIsExternalDatabaseConnection.Checked = false;
    }
  }

  private void chkIsExternalDatabaseConnection_CheckedChanged(object sender, EventArgs e)
  {
    OnIsExternalDatabaseConnectionChanged();
  }

  private void OnIsExternalDatabaseConnectionChanged()
  {
    // Reports that manage their own database connection take no query, so both query fields are
    // disabled while the box is checked.
    if (this.chkIsExternalDatabaseConnection.Checked)
    {
      this.ltgReportQuery.EnableControl(false);
      this.ltgReportQueryName.EnableControl(false);
    }
    else
    {
      this.ltgReportQuery.EnableControl(true);
      this.ltgReportQueryName.EnableControl(true);
    }
  }
}
}
