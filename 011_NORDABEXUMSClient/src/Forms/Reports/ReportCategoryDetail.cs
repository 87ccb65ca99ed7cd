/*
 * Creates or edits a report category: its name, its description, a private flag and a checked list
 * of users who may see a private category. PreLoadData fetches the user list and the category's
 * current permission rows from the remote report service and ticks the users already permitted. In
 * Edit mode it also loads the category row and locks the name, the flag and the list for system
 * categories. FormLoad builds an empty "Category" source when nothing was loaded and then binds
 * the controls. Save clears the old permissions, re-adds the ticked users and sends the whole
 * DataSet as XML to create or update the category.
 */
using System;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.CheckBox;
using NORDABEX.UMS.FWK.UI.CheckedListBox;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using System.Data;
using NORDABEX.UMS.FWK.UI.GroupBox;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.FWK.UI.Label;

namespace NORDABEX.UMS.Client.Forms.Reports
{
    public class ReportCategoryDetail : NordabexBaseEditForm
    {
        #region Private Variables

        private NordabexLabel lblPrivateUsers;
        private NordabexLblStrTxtGrp ltgReportCategory;
        private NordabexCheckedListBox lstUsers;
        private NordabexCheckBox chkIsPrivate;
        private NordabexLblStrTxtGrp ltgCategoryDescription;
        private NordabexGroupBox grpReportCategoryDetail;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ErrorProvider eprError;

        /// <summary>
        /// Key of the category being edited. It is passed to the permission and detail fetches, and
        /// in Add mode Save replaces it with the ID returned by CreateReportCategory.
        /// </summary>
        private int intReportCategoryID;
        private bool blnIsPrivate;
        #endregion

        #region Properties
        public int ReportCategoryID
        {
            get
            {
                return intReportCategoryID;
            }
            set
            {
                intReportCategoryID = value;
            }
        }

        /// <summary>
        /// Permission rows fetched for the category in PreLoadData. They are used to pre-tick users
        /// and, in Save, as the full set of rows sent for deletion before the current selection is
        /// written.
        /// </summary>
        DataTable dtbSelected = new DataTable();
        #endregion
        #region Constructor
        public ReportCategoryDetail()
        {
            InitializeComponent();
        }
        #endregion

        #region Dispose
        /// <summary>
        /// The components container owns the checkbox, label, list and group box that were
        /// constructed with it, so disposing it releases them too.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Designer layout. The one piece of behaviour set here is the CheckedChanged handler on
        /// the private checkbox, which enables or disables the user list.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ltgReportCategory = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.ltgCategoryDescription = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.chkIsPrivate = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.lblPrivateUsers = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
            this.lstUsers = new NORDABEX.UMS.FWK.UI.CheckedListBox.NordabexCheckedListBox(this.components);
            this.grpReportCategoryDetail = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.eprError = new System.Windows.Forms.ErrorProvider();
            this.grpReportCategoryDetail.SuspendLayout();
            this.SuspendLayout();
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.Location = new System.Drawing.Point(194, 278);
            this.ocgOKCancel.Name = "ocgOKCancel";
            this.ocgOKCancel.TabIndex = 50;
            this.ocgOKCancel.Tag = "ocgOKCancel";
            // 
            // eprError
            // 
            this.eprError.ContainerControl = this;
            // 
            // ltgReportCategory
            // 
            this.ltgReportCategory.Expression = "";
            this.ltgReportCategory.IsMandatory = true;
            this.ltgReportCategory.IsRequired = false;
            this.ltgReportCategory.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp.LabelAlignment.Left;
            this.ltgReportCategory.LabelTabIndex = 0;
            this.ltgReportCategory.LabelText = "Category:";
            this.ltgReportCategory.LabelWidth = 53;
            this.ltgReportCategory.Length = 0;
            this.ltgReportCategory.Location = new System.Drawing.Point(10, 20);
            this.ltgReportCategory.Name = "ltgReportCategory";
            this.ltgReportCategory.Size = new System.Drawing.Size(260, 36);
            this.ltgReportCategory.TabIndex = 10;
            this.ltgReportCategory.Tag = "lcgCategory";
            this.ltgReportCategory.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgReportCategory.TextBoxCausesValidation = true;
            this.ltgReportCategory.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgReportCategory.TextBoxEnabled = true;
            this.ltgReportCategory.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgReportCategory.TextBoxHeight = 20;
            this.ltgReportCategory.TextBoxMaxLength = 32767;
            this.ltgReportCategory.TextBoxMultiline = false;
            this.ltgReportCategory.TextBoxPasswordChar = '\0';
            this.ltgReportCategory.TextBoxReadOnly = false;
            this.ltgReportCategory.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgReportCategory.TextBoxTabIndex = 2;
            this.ltgReportCategory.TextBoxText = "";
            this.ltgReportCategory.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgReportCategory.TextBoxWidth = 259;
            this.ltgReportCategory.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.TextOnly;
            this.ltgReportCategory.ViewEnabled = false;
            // 
            // ltgCategoryDescription
            // 
            this.ltgCategoryDescription.Expression = "";
            this.ltgCategoryDescription.IsMandatory = true;
            this.ltgCategoryDescription.IsRequired = false;
            this.ltgCategoryDescription.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp.LabelAlignment.Left;
            this.ltgCategoryDescription.LabelTabIndex = 0;
            this.ltgCategoryDescription.LabelText = "Description:";
            this.ltgCategoryDescription.LabelWidth = 64;
            this.ltgCategoryDescription.Length = 0;
            this.ltgCategoryDescription.Location = new System.Drawing.Point(10, 65);
            this.ltgCategoryDescription.Name = "ltgCategoryDescription";
            this.ltgCategoryDescription.Size = new System.Drawing.Size(310, 36);
            this.ltgCategoryDescription.TabIndex = 20;
            this.ltgCategoryDescription.Tag = "ltgCategoryDescription";
            this.ltgCategoryDescription.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgCategoryDescription.TextBoxCausesValidation = true;
            this.ltgCategoryDescription.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgCategoryDescription.TextBoxEnabled = true;
            this.ltgCategoryDescription.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgCategoryDescription.TextBoxHeight = 20;
            this.ltgCategoryDescription.TextBoxMaxLength = 32767;
            this.ltgCategoryDescription.TextBoxMultiline = false;
            this.ltgCategoryDescription.TextBoxPasswordChar = '\0';
            this.ltgCategoryDescription.TextBoxReadOnly = false;
            this.ltgCategoryDescription.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgCategoryDescription.TextBoxTabIndex = 2;
            this.ltgCategoryDescription.TextBoxText = "";
            this.ltgCategoryDescription.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgCategoryDescription.TextBoxWidth = 309;
            this.ltgCategoryDescription.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.TextOnly;
            this.ltgCategoryDescription.ViewEnabled = false;
            // 
            // chkIsPrivate
            // 
            this.chkIsPrivate.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkIsPrivate.Location = new System.Drawing.Point(10, 110);
            this.chkIsPrivate.Name = "chkIsPrivate";
            this.chkIsPrivate.Size = new System.Drawing.Size(62, 24);
            this.chkIsPrivate.TabIndex = 30;
            this.chkIsPrivate.Tag = "chkPrivate";
            this.chkIsPrivate.Text = "Private";
            this.chkIsPrivate.CheckedChanged += new System.EventHandler(this.chkIsPrivate_CheckedChanged);
            // 
            // lblPrivateUsers
            // 
            this.lblPrivateUsers.AutoSize = true;
            this.lblPrivateUsers.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblPrivateUsers.Location = new System.Drawing.Point(10, 140);
            this.lblPrivateUsers.Name = "lblPrivateUsers";
            this.lblPrivateUsers.Size = new System.Drawing.Size(75, 16);
            this.lblPrivateUsers.TabIndex = 40;
            this.lblPrivateUsers.Tag = "lblPrivateUsers";
            this.lblPrivateUsers.Text = "Private Users:";
            this.lblPrivateUsers.Visible = true;
            // 
            // lstUsers
            // 
            this.lstUsers.CheckMember = null;
            this.lstUsers.CheckOnClick = true;
            this.lstUsers.Location = new System.Drawing.Point(10, 161);
            this.lstUsers.Name = "lstUsers";
            this.lstUsers.Size = new System.Drawing.Size(120, 94);
            this.lstUsers.TabIndex = 40;
            this.lstUsers.Visible = true;
            // 
            // grpReportCategoryDetail
            // 
            this.grpReportCategoryDetail.Controls.Add(this.lstUsers);
            this.grpReportCategoryDetail.Controls.Add(this.lblPrivateUsers);
            this.grpReportCategoryDetail.Controls.Add(this.chkIsPrivate);
            this.grpReportCategoryDetail.Controls.Add(this.ltgCategoryDescription);
            this.grpReportCategoryDetail.Controls.Add(this.ltgReportCategory);
            this.grpReportCategoryDetail.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpReportCategoryDetail.Location = new System.Drawing.Point(10, 10);
            this.grpReportCategoryDetail.Name = "grpReportCategoryDetail";
            this.grpReportCategoryDetail.Size = new System.Drawing.Size(342, 262);
            this.grpReportCategoryDetail.TabIndex = 0;
            this.grpReportCategoryDetail.TabStop = false;
            this.grpReportCategoryDetail.Tag = "grpReportCategoryDetails";
            this.grpReportCategoryDetail.Text = "Report category details";
            // 
            // ReportCategoryDetail
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(359, 308);
            this.Controls.Add(this.grpReportCategoryDetail);
            this.Name = "ReportCategoryDetail";
            this.Text = "Report Category Detail";
            this.Controls.SetChildIndex(this.grpReportCategoryDetail, 0);
            this.Controls.SetChildIndex(this.ocgOKCancel, 0);
            this.grpReportCategoryDetail.ResumeLayout(false);
            this.ResumeLayout(false);


        }
        #endregion

        #region Load Methods
        /// <summary>
        /// Returns true when all fetches succeed. On any exception it shows a message and returns
        /// false. The list's data source must be set before SelectedData runs, because SelectedData
        /// walks lstUsers.Items.
        /// </summary>
        public override bool PreLoadData()
        {
            try
            {
                DataTable dtbUser = RemoteObjects.Invoke<IReport, DataTable>(objreports => objreports.GetReportUser());
                lstUsers.DataSource = dtbUser;
                lstUsers.DisplayMember = "UserID";
                lstUsers.ValueMember = "UserIDNo";
                // In Add mode this uses intReportCategoryID as the caller left it, which is 0
                // unless it was set.
                dtbSelected = RemoteObjects.Invoke<IReport, DataTable>(objreports => objreports.GetReportCategoryPerm(intReportCategoryID));
                SelectedData();
                if (FormMode == (int)NordabexBaseForm.FormModes.Edit)
                {
                    DataTable dtbReportCategory = RemoteObjects.Invoke<IReport, DataTable>(objreports => objreports.GetReportCategoryDetail(ReportCategoryID));
                    dtbReportCategory.TableName = "Category";
                    DataSource = dtbReportCategory;

                    // Reads Rows[0], so an empty detail table raises an exception, which the
                    // general catch turns into an error message.
                    blnIsPrivate = (bool)dtbReportCategory.Rows[0]["IsPrivate"];

                    // A system category keeps only its description editable. The name, the private
                    // flag and the user list are disabled.
                    if ((bool)dtbReportCategory.Rows[0]["IsSystem"] == false)
                    {
                        ltgReportCategory.EnableControl(true);
                        chkIsPrivate.EnableControl(true);
                        lstUsers.Enabled = true; 
                    }
                    else
                    {
                        ltgReportCategory.EnableControl(false);
                        chkIsPrivate.EnableControl(false);
                        lstUsers.Enabled = false;
                    }
                }
                // An unchecked private box disables the list even after the system check enabled
                // it, so users can only be picked for a private category.
                if (chkIsPrivate.Checked == false)
                {
                    lblPrivateUsers.Enabled = true;
                    lstUsers.Enabled = false;
                }
                return true;
            }
            catch (FacadeException fex)
            {
                MessageBox.Show(this, fex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.UnRecoverableError), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return false;
        }

        /// <summary>
        /// DataSource is still null in Add mode because PreLoadData loads no category row then. An
        /// empty "Category" source is built first so that SetDataBindings has a table to bind to.
        /// </summary>
        public override void FormLoad()
        {
            try
            {
                base.FormLoad();
                if (DataSource == null)
                {
                    BuildDataSource("Category");
                    DataMember = "Category";
                }
                SetDataBindings();
            }
            catch (FacadeException fex)
            {
                MessageBox.Show(this, fex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.UnRecoverableError), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion
        #region Save Methods
        /// <summary>
        /// Returns true once the create or edit call completes. Any exception shows a message and
        /// returns false, leaving the dialog open.
        /// </summary>
        protected override bool Save()
        {
            string strXML;
            try
            {
                // UserAltered and CompanyID are added when missing, so stamping the first row
                // below cannot fail on a column that doesn't exist.
                if (!((DataTable)((System.Data.DataSet)this.DataSource).Tables[0]).Columns.Contains("UserAltered"))
                {
                    ((System.Data.DataSet)this.DataSource).Tables[0].Columns.Add("UserAltered");
                }

                if (!((DataTable)((System.Data.DataSet)this.DataSource).Tables[0]).Columns.Contains("CompanyID"))
                {
                    ((System.Data.DataSet)this.DataSource).Tables[0].Columns.Add("CompanyID");
                }

                // The audit values go only into row 0. An empty table is sent without them.
                if (((System.Data.DataSet)this.DataSource).Tables[0].Rows.Count != 0)
                {
                    ((System.Data.DataSet)this.DataSource).Tables[0].Rows[0]["UserAltered"] = NORDABEXInit.UserIDNo;
                    ((System.Data.DataSet)this.DataSource).Tables[0].Rows[0]["CompanyID"] = NORDABEXInit.CompanyID;
                }

                // i is the next row index in dtbUsers. It advances once per checked user found in
                // the source list.
                int i = 0;
                // ImportRow fills only the columns whose names match. UserPermID and FormMode are
                // then set by hand for each imported row.
                DataTable dtbUsers = new DataTable();
                dtbUsers.TableName = "Users";
                if (!dtbUsers.Columns.Contains("UserPermID"))
                    dtbUsers.Columns.Add("UserPermID");
                if (!dtbUsers.Columns.Contains("UserIDNo"))
                    dtbUsers.Columns.Add("UserIDNo");
                if (!dtbUsers.Columns.Contains("FormMode"))
                    dtbUsers.Columns.Add("FormMode");

                // Every existing permission row is deleted before the current ticks are re-added.
                // For example, if users A and B were permitted and B and C are now ticked, the
                // rows for A and B are deleted and rows for B and C are added.
                if (dtbSelected.Rows.Count > 0)
                {
                    DataSet dtsUserPerm = new DataSet();
                    // The DataSet is new and empty, so the check passes and the copied permission
                    // table is always added.
                    if (!dtsUserPerm.Tables.Contains("ReportCatPerm"))
                        dtsUserPerm.Tables.Add(dtbSelected.Copy());
                    string XML = dtsUserPerm.GetXml();
                    RemoteObjects.Invoke<ICReports>(objReport => objReport.DeleteReportCategoryPerm(XML));
                }

                // A Users table left by an earlier save is removed, so only the current
                // selection is sent.
                if (((System.Data.DataSet)this.DataSource).Tables.Contains("Users"))
                    ((System.Data.DataSet)this.DataSource).Tables.Remove("Users");
                if (chkIsPrivate.Checked == true)
                {
                    if (lstUsers.DataSource != null)
                    {
                        // Each source user is compared by UserIDNo text with every checked item.
                        // For users 5, 7 and 9 with 7 and 9 ticked, two rows are imported and i
                        // ends at 2.
                        foreach (DataRow drowsrc in ((DataTable)lstUsers.DataSource).Copy().Rows)
                        {
                            foreach (DataRowView drwv in lstUsers.CheckedItems)
                            {
                                if (drwv["UserIDNo"].ToString() == drowsrc["UserIDNo"].ToString())
                                {
                                    // The filter is built from the numeric ID, giving for example
                                    // "UserIDNo = 7".
                                    DataRow[] rw = ((DataTable)lstUsers.DataSource).Copy().Select(("UserIDNo = " + drwv["UserIDNo"].ToString()));
                                    foreach (DataRow drowuse in rw)
                                    {
                                        dtbUsers.ImportRow(drowuse);
                                        // In both Add and Edit mode each imported row gets
                                        // UserPermID 0 and FormMode Add, so every ticked user is
                                        // sent as a new permission.
                                        if (FormMode == (int)NordabexBaseForm.FormModes.Add)
                                        {
                                            dtbUsers.Rows[i]["UserPermID"] = 0;
                                            dtbUsers.Rows[i]["FormMode"] = (int)NordabexBaseForm.FormModes.Add;
                                        }
                                        if ((FormMode == (int)NordabexBaseForm.FormModes.Edit) && (lstUsers.CheckedItems.Count != 0))
                                        {
                                            int intPermid = (int)((DataTable)lstUsers.DataSource).Rows[i]["UserIDNo"];
                                            dtbUsers.Rows[i]["UserPermID"] = 0;
                                            dtbUsers.Rows[i]["FormMode"] = (int)NordabexBaseForm.FormModes.Add;
                                        }
                                        dtbUsers.AcceptChanges();
                                    }
                                    ++i;
                                }
                            }
                        }
                    }

                    // The Users table is attached only for private categories, so a public
                    // category is sent without user rows.
                    ((System.Data.DataSet)this.DataSource).Tables.Add(dtbUsers);
                }
                // The XML holds the Category table, plus the Users table when the category is
                // private.
                strXML = ((System.Data.DataSet)this.DataSource).GetXml();

                // Add stores the returned key in intReportCategoryID, where callers can read it
                // through ReportCategoryID. Edit sends the existing key alongside the XML.
                if (FormMode == (int)NordabexBaseForm.FormModes.Add)
                {
                    intReportCategoryID = RemoteObjects.Invoke<ICReports, int>(objReport => objReport.CreateReportCategory(strXML));
                }
                else
                {
                    RemoteObjects.Invoke<ICReports>(objReport => objReport.EditReportCategory(strXML, intReportCategoryID));
                }
                return true;
            }
            catch (FacadeException fex)
            {
                MessageBox.Show(this, CustomMessage.Get(fex, eprValidate, this), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.Recoverable), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }
        #endregion

        #region Events
        /// <summary>
        /// The label stays enabled either way. Only the user list follows the checkbox.
        /// </summary>
        private void chkIsPrivate_CheckedChanged(object sender, EventArgs e)
        {
            if (chkIsPrivate.Checked == true)
            {
                lblPrivateUsers.Enabled = true;
                lstUsers.Enabled = true;
            }
            else if (chkIsPrivate.Checked == false)
            {
                lblPrivateUsers.Enabled = true;
                lstUsers.Enabled = false;
            }
        }
        #endregion

        #region Local Methods
        /// <summary>
        /// Ticks each list item whose UserIDNo appears in dtbSelected. Both branches of the i &lt;=
        /// j test do the same thing, so an item's position does not matter. The casts require
        /// UserIDNo to hold int values in both tables.
        /// </summary>
        private void SelectedData()
        {
            DataRowView drw;
            for (int i = 0; i <= lstUsers.Items.Count - 1; i++)
            {
                drw = (DataRowView)lstUsers.Items[i];
                for (int j = 0; j <= dtbSelected.Rows.Count - 1; j++)
                {
                    if ((int)drw["UserIDNo"] == (int)dtbSelected.Rows[j]["UserIDNo"])
                    {
                        if (i <= j)
                        {
                            lstUsers.SetItemCheckState(i, CheckState.Checked);
                        }
                        else
                        {
                            lstUsers.SetItemCheckState(i, CheckState.Checked);
                        }
                    }
                }
            }
        }
        #endregion

        #region Data Validation

        /// <summary>
        /// A private category with no ticked user puts message 473 on the list and returns false. A
        /// public category skips the check and returns true.
        /// </summary>
        public override bool IsValidData()
        {
            bool blnIsValid = true;
            try
            {
                if (chkIsPrivate.Checked == true)
                {
                    if (lstUsers.CheckedItems.Count == 0)
                    {
                        SetError(lstUsers, Globalization.GetMessage(473.ToString()));
                        blnIsValid = false;
                    }
                    else
                    {
                        SetError(lstUsers, string.Empty);
                    }
                }
                return blnIsValid;
            }
            catch (FacadeException fex)
            {
                MessageBox.Show(this, fex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.UnRecoverableError), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        } 
        #endregion
    }
}
