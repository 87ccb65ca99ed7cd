/*
 * Shows the active company's message templates in a read-only grid and lets the user add, edit,
 * delete and test them. PreLoadData stores the company ID from NORDABEXInit and then calls
 * PopulateGrid. PopulateGrid fetches the table through the ICompany remote call, shortens each
 * message text, applies the column styles and binds the grid. The add, edit and delete handlers
 * open the EditMessageTemplate dialog or send the grid's delete XML, then call PopulateGrid again
 * to reload. The Test button opens a WPF test-broadcast window for a non-email template.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Common.ViewModels.Company;
using NORDABEX.UMS.Client.Common.Windows.Company;
using NORDABEX.UMS.Client.Presentation;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Button;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.DataGrid;
using NORDABEX.UMS.FWK.UI.DataGridColumnStyles;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using MessageBox = System.Windows.Forms.MessageBox;

namespace NORDABEX.UMS.Client.Forms.Company
{
    /// <summary>
    /// The form inherits btnClose, OpenAddDialog and OpenEditDialog from NordabexBaseSetupForm and
    /// only places or calls them here.
    /// </summary>
    public class SetupMessageTemplate : NordabexBaseSetupForm
    {
        /// <summary>
        /// The grid's PrimaryKey is MessageTemplateID. Its add, edit and delete events are wired in
        /// InitializeComponent.
        /// </summary>
        private NordabexDataGridTbg grdSetupMessageTemplate;
        private NordabexButtonBase btnTest;
        /// <summary>
        /// Holds the last table fetched by PopulateGrid. ApplyGridStyles reads its TableName, so
        /// this field must be assigned before styles are applied.
        /// </summary>
        private DataTable dtbMessageTemplate;
        /// <summary>
        /// Starts at 0 and changes only through the MessageTemplateID property. PopulateGrid uses
        /// it as the default value of the ID column.
        /// </summary>
        private int intMessageTemplateID;
        private string strActiveCompany;
        /// <summary>
        /// Stays 0 until PreLoadData runs. PopulateGrid passes it to ListMessageTemplate, so
        /// PreLoadData has to run before any reload.
        /// </summary>
        private int intActiveCompanyId;

        public SetupMessageTemplate()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The grid is docked to the top with a height of 282 in a 322-high client area, and
        /// btnClose is placed below it at y 295. The Test button carries MinPermission Full for the
        /// SetupMessageTemplate activity.
        /// </summary>
        private void InitializeComponent()
        {
            this.grdSetupMessageTemplate = new NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridTbg();
            this.btnTest = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(385, 295);
            this.btnClose.TabIndex = 20;
            // 
            // grdSetupMessageTemplate
            // 
            this.grdSetupMessageTemplate.AddBtnTag = "NordabexAddBtn";
            this.grdSetupMessageTemplate.AddBtnText = "";
            this.grdSetupMessageTemplate.AllowNavigation = true;
            this.grdSetupMessageTemplate.DataMember = "";
            this.grdSetupMessageTemplate.DataSource = null;
            this.grdSetupMessageTemplate.DeleteBtnTag = "NordabexDeleteBtn";
            this.grdSetupMessageTemplate.DeleteBtnText = "";
            this.grdSetupMessageTemplate.DeleteDialogResult = System.Windows.Forms.DialogResult.None;
            this.grdSetupMessageTemplate.DeleteTitleID = 124;
            this.grdSetupMessageTemplate.DialogButtons = System.Windows.Forms.MessageBoxButtons.YesNo;
            this.grdSetupMessageTemplate.DialogDefaultButton = System.Windows.Forms.MessageBoxDefaultButton.Button1;
            this.grdSetupMessageTemplate.DialogIcon = System.Windows.Forms.MessageBoxIcon.Question;
            this.grdSetupMessageTemplate.Dock = System.Windows.Forms.DockStyle.Top;
            this.grdSetupMessageTemplate.EditBtnTag = "NordabexEditBtn";
            this.grdSetupMessageTemplate.EditBtnText = "";
            this.grdSetupMessageTemplate.EnableAddBtn = true;
            this.grdSetupMessageTemplate.EnableDeleteBtn = true;
            this.grdSetupMessageTemplate.EnableEditBtn = true;
            this.grdSetupMessageTemplate.EnableMultipleSelection = true;
            this.grdSetupMessageTemplate.FlatMode = false;
            this.grdSetupMessageTemplate.FormId = 0;
            this.grdSetupMessageTemplate.GridSize = new System.Drawing.Size(471, 240);
            this.grdSetupMessageTemplate.HeaderKey = null;
            this.grdSetupMessageTemplate.HeaderTextID = 0;
            this.grdSetupMessageTemplate.IsColumnResized = false;
            this.grdSetupMessageTemplate.Location = new System.Drawing.Point(0, 0);
            this.grdSetupMessageTemplate.MessageID = 132;
            this.grdSetupMessageTemplate.Name = "grdSetupMessageTemplate";
            this.grdSetupMessageTemplate.ParentElement = null;
            this.grdSetupMessageTemplate.Position = -1;
            this.grdSetupMessageTemplate.PrimaryKey = "MessageTemplateID";
            this.grdSetupMessageTemplate.ReadOnly = true;
            this.grdSetupMessageTemplate.SelectionMode = NORDABEX.UMS.FWK.UI.GridSelectionMode.FullRow;
            this.grdSetupMessageTemplate.Size = new System.Drawing.Size(471, 282);
            this.grdSetupMessageTemplate.TabIndex = 0;
            this.grdSetupMessageTemplate.TableName = "MessageTemplate";
            this.grdSetupMessageTemplate.TriBtnLocation = new System.Drawing.Point(210, 250);
            this.grdSetupMessageTemplate.TriButtonAlignment = NORDABEX.UMS.FWK.UI.ButtonAlignment.Left;
            this.grdSetupMessageTemplate.WillNotifyStateChange = false;
            this.grdSetupMessageTemplate.AddClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.AddClickedHandler(this.grdSetupMessageTemplate_AddClick);
            this.grdSetupMessageTemplate.EditClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.EditClickedHandler(this.grdSetupMessageTemplate_EditClick);
            this.grdSetupMessageTemplate.DeleteClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.DeleteClickedHandler(this.grdSetupMessageTemplate_DeleteClick);
            // 
            // btnTest
            // 
            this.btnTest.ActivityForm = NORDABEX.UMS.FWK.UI.UMSActivity.SetupMessageTemplate;
            this.btnTest.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnTest.Location = new System.Drawing.Point(273, 250);
            this.btnTest.MinPermission = NORDABEX.UMS.FWK.UI.AccessPermission.Full;
            this.btnTest.Name = "btnTest";
            this.btnTest.ParentElement = null;
            this.btnTest.Size = new System.Drawing.Size(75, 23);
            this.btnTest.TabIndex = 20;
            this.btnTest.Tag = "btnTest";
            this.btnTest.Text = "Test";
            this.btnTest.Click += new System.EventHandler(this.btnTest_Click);
            // 
            // SetupMessageTemplate
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(471, 322);
            this.Controls.Add(this.btnTest);
            this.Controls.Add(this.grdSetupMessageTemplate);
            this.Name = "SetupMessageTemplate";
            this.Text = "Setup Message Template";
            this.Controls.SetChildIndex(this.grdSetupMessageTemplate, 0);
            this.Controls.SetChildIndex(this.btnTest, 0);
            this.Controls.SetChildIndex(this.btnClose, 0);
            this.ResumeLayout(false);

        }

        //#################################### PROPERTY #################################### 

        /// <summary>
        /// MessageTemplateID
        /// </summary>
        public int MessageTemplateID
        {
            get
            {
                return intMessageTemplateID;
            }

            // A new value takes effect only on the next PopulateGrid call, when it becomes the
            // column default.
            set
            {
                intMessageTemplateID = value;
            }
        }
        //#################################### PRIVATE METHOD ####################################

        /// <summary>
        /// Apply Grid Styles
        /// </summary>
        private void ApplyGridStyles()
        {
            // ApplyGridStyles runs on every reload. Clearing the styles first keeps only one style
            // with this mapping name in the collection.
            try
            {
                // clean up
                grdSetupMessageTemplate.TableStyles.Clear();

                // styles
                DataGridTableStyle dtgTableStyle = new DataGridTableStyle();
                dtgTableStyle.RowHeadersVisible = false;
                // The grid uses this style only because its MappingName equals the bound table's
                // TableName.
                dtgTableStyle.MappingName = dtbMessageTemplate.TableName;

                // HIDDEN ID
                DataGridColumnStyle dtgcIntegerIdentity = new DataGridIntegerColumn();
                dtgcIntegerIdentity.HeaderText = "Message Template ID";
                dtgcIntegerIdentity.MappingName = "MessageTemplateID";
                dtgcIntegerIdentity.NullText = "";
                // A width of 0 hides the ID column while keeping it mapped in the style.
                dtgcIntegerIdentity.Width = 0;
                dtgTableStyle.GridColumnStyles.Add(dtgcIntegerIdentity);

                // TEMPLATE CODE
                DataGridColumnStyle dtgcStringTemplateCode = new DataGridStringColumn();
                dtgcStringTemplateCode.HeaderText = "Code";
                dtgcStringTemplateCode.MappingName = "MessageTemplateCode";
                // Unlike the other text columns, no NullText is set here, so null codes show the
                // column's default null text.
                dtgcStringTemplateCode.Width = 60;
                dtgTableStyle.GridColumnStyles.Add(dtgcStringTemplateCode);

                // TEMPLATE DESCRIPTION
                DataGridColumnStyle dtgcStringTemplateDesc = new DataGridStringColumn();
                dtgcStringTemplateDesc.HeaderText = "Description";
                dtgcStringTemplateDesc.MappingName = "MessageTemplateDescription";
                dtgcStringTemplateDesc.NullText = "";
                dtgcStringTemplateDesc.Width = 180;
                dtgTableStyle.GridColumnStyles.Add(dtgcStringTemplateDesc);

                // TEMPLATE MSGTEXT
                DataGridColumnStyle dtgcStringMessageText = new DataGridStringColumn();
                dtgcStringMessageText.HeaderText = "Message Text";
                // This column displays the shortened text produced by PopulateGrid, not the full
                // stored message.
                dtgcStringMessageText.MappingName = "MessageText";
                dtgcStringMessageText.NullText = "";
                dtgcStringMessageText.Width = 120;
                dtgTableStyle.GridColumnStyles.Add(dtgcStringMessageText);

                // IS EMAIL
                DataGridColumnStyle dtgcIsEmail = new DataGridCheckBoxColumn();
                dtgcIsEmail.HeaderText = "Is Email";
                dtgcIsEmail.MappingName = "IsEmail";
                dtgcIsEmail.Width = 88;
                dtgTableStyle.GridColumnStyles.Add(dtgcIsEmail);

                grdSetupMessageTemplate.TableStyles.Add(dtgTableStyle);
            }
            catch (FacadeException facadeExp)
            {
                MessageBox.Show(this, facadeExp.Message, this.Text, MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// PopulateGrid
        /// </summary>
        private void PopulateGrid()
        {
            try
            {
                // Loads the templates of the company stored by PreLoadData through the ICompany
                // remote call.
                dtbMessageTemplate = RemoteObjects.Invoke<ICompany, DataTable>(objCompany => objCompany.ListMessageTemplate(intActiveCompanyId));

                if (dtbMessageTemplate != null)
                {
                    // Rows added to this table later get intMessageTemplateID as their default ID.
                    dtbMessageTemplate.Columns["MessageTemplateID"].DefaultValue = intMessageTemplateID;
                    foreach (var row in dtbMessageTemplate.Rows.Cast<DataRow>())
                    {
                        // Each message text is passed to TruncateWithEllipses with 0 and 150. A
                        // null or DBNull value is not a string, so the as-cast yields null and the
                        // cell is set to an empty string.
                        row["MessageText"] =
                            (row["MessageText"] as string)?.TruncateWithEllipses(0, 150) ?? string.Empty;
                    }

                    // Styles are applied only after the fetch, because their mapping name comes
                    // from the fetched table.
                    ApplyGridStyles();
                }

                // Binding to DefaultView replaces the previous data source on every reload.
                grdSetupMessageTemplate.DataSource = dtbMessageTemplate.DefaultView;
                grdSetupMessageTemplate.Refresh();
            }
            catch (FacadeException facadeExp)
            {
                // All errors are shown here and not rethrown. As a result, PreLoadData's own catch
                // blocks are not reached by load failures, and it still returns true.
                MessageBox.Show(this, facadeExp.Message, this.Text, MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// To be called before the form is loaded into the screen.
        /// The user control can return false if the form load should
        /// be canceled based on the logic of the Pre Load.
        /// </summary>
        public override bool PreLoadData()
        {
            // The company values must be stored before PopulateGrid, which reads
            // intActiveCompanyId.
            strActiveCompany = NORDABEXInit.Company;
            intActiveCompanyId = NORDABEXInit.CompanyID;

            try
            {
                PopulateGrid();
                return true;
            }
            catch (FacadeException facadeExp)
            {
                MessageBox.Show(Owner, facadeExp.Message, this.Text, MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
                return false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(Owner, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }


        /// <summary>
        /// NordabexDataGridTbg_( This method deal with the add button click)
        /// </summary>
        private void grdSetupMessageTemplate_AddClick()
        {
            try
            {
                // The using block disposes the dialog after the grid has been reloaded.
                using (EditMessageTemplate frmEditMessageTemplate = new EditMessageTemplate())
                {
                    frmEditMessageTemplate.StartPosition = FormStartPosition.CenterParent;
                    // show the dialog
                    this.OpenAddDialog(frmEditMessageTemplate, grdSetupMessageTemplate);
                    // The grid reloads after the dialog closes, whatever the dialog result.
                    PopulateGrid();
                }
            }
            catch (FacadeException facadeExp)
            {
                MessageBox.Show(this, facadeExp.Message, this.Text, MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// NordabexDataGridTbg_EditClick(This method deals when the edit button is clicked).
        /// </summary>
        private void grdSetupMessageTemplate_EditClick()
        {
            try
            {
                // The selected rows are read before the dialog is created and are passed to
                // OpenEditDialog as a DataTable.
                DataTable drw = grdSetupMessageTemplate.GetSelectedRows();
                using (EditMessageTemplate frmEditMessageTemplate = new EditMessageTemplate())
                {
                    frmEditMessageTemplate.StartPosition = FormStartPosition.CenterParent;
                    // show the dialog
                    this.OpenEditDialog(frmEditMessageTemplate, drw, grdSetupMessageTemplate.FormId);
                }

                // Here the reload runs after the dialog has been disposed, unlike in the add
                // handler.
                PopulateGrid();
            }
            catch (FacadeException facadeExp)
            {
                MessageBox.Show(this, facadeExp.Message, this.Text, MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// NordabexDataGridTbg_DeleteClick(This method deals when the delete button is clicked).
        /// </summary>
        private void grdSetupMessageTemplate_DeleteClick()
        {
            try
            {
                // The XML from the grid is passed unchanged to DeleteMessageTemplate, and the list
                // is then reloaded.
                string strDeleteXml = grdSetupMessageTemplate.GetDeleteXML();
                RemoteObjects.Invoke<ICompany>(objMessageTemplate => objMessageTemplate.DeleteMessageTemplate(strDeleteXml));
                PopulateGrid();
            }
            catch (FacadeException facadeExp)
            {
                MessageBox.Show(this, facadeExp.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                // The Deletion error type lets CustomMessage word the error for a failed delete.
                MessageBox.Show(this, CustomMessage.Get(ex, Enumerations.ErrorType.Deletion), Text, MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// btnTest_Click(This method deals when the Test button is clicked)
        /// </summary>
        private void btnTest_Click(object sender, EventArgs e)
        {
            try
            {
                bool? restartClient;
                // Reads the ID from the first row of EditRow. If the cell does not hold a boxed
                // int, the cast throws and the general catch shows the error.
                var messageTemplateID = (int) grdSetupMessageTemplate.EditRow().Rows[0]["MessageTemplateID"];
                // The flag is parsed from its text form, for example "True". A DBNull cell gives
                // an empty string, which makes bool.Parse throw and ends in the general catch.
                var isEmail = bool.Parse(grdSetupMessageTemplate.EditRow().Rows[0]["IsEmail"].ToString());

                // Email templates cannot be tested, so only a message is shown for them.
                if (isEmail)
                {
                    MessageBox.Show(this, ResourceHolder.GetMessage("MSG_CANNOT_TEST_EMAIL_MESSAGE_TEMPLATE"), this.Text, MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }
                else
                {
                    // Both the view model and the window are disposed when their using blocks end,
                    // after the dialog has closed.
                    using (var viewModel = new TestBroadcastViewModel(messageTemplateID))
                    {
                        viewModel.Initialize();
                        using (var activeWin = new TestBroadcastWindow())
                        {
                            activeWin.ViewModel = viewModel;
                            activeWin.OwnerForm = this;
                            activeWin.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                            // ShowDialog returns a nullable bool, and that value is kept for the
                            // check after the using blocks.
                            restartClient = activeWin.ShowDialog();
                        }
                    }

                    // Only an explicit true result reloads the grid. Null or false leave it as it
                    // is.
                    if (restartClient.HasValue && restartClient.Value)
                    {
                        PopulateGrid();
                    }
                }
            }
            catch (FacadeException facadeExp)
            {
                MessageBox.Show(this, facadeExp.Message, Text, MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        //#################################### PROTECTED METHOD ####################################

        /// <summary>
        /// Refreshes the grid when it is the control to refresh
        /// </summary>
        /// <param name="sender"></param>
        protected override void OnRefreshControl(Object sender)
        {
            // The base form may pass other senders, so only this form's grid triggers a reload.
            if (sender == grdSetupMessageTemplate)
            {
                PopulateGrid();
            }
        }
    }
}
