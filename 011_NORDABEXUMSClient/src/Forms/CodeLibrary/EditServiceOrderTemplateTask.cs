/*
 * Edit form for one service order template task: the user picks a service and a service order
 * code, sees that code's description, cost and tax read-only, and adds a free-text comment.
 * PreLoadData fills both combos from remote ICodeLibrary calls. Changing the code selection fills
 * the read-only boxes and caches the description in strWorkOrder. Save first copies the control
 * values into row 0 of the "ServiceOrderTemplateTask" table in the DataSource DataSet. If the
 * parent template is still new, that DataSet is merged into the parent; otherwise it is sent to
 * the server as XML. The lookup button creates a new code in a child form and reloads the code
 * combo.
 */
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.GroupBox;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.Button;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using NORDABEX.UMS.Interfaces;

namespace NORDABEX.UMS.Client.Forms.CodeLibrary
{
    /// <summary>
    /// Overrides the FormLoad, PreLoadData, Save and IsValidData hooks of NordabexBaseEditForm,
    /// which also supplies ocgOKCancel, eprValidate, FormMode, FormParent and DataSource.
    /// </summary>
    public class EditServiceOrderTemplateTask : NordabexBaseEditForm
    {

        #region Form Controls
        private NordabexGroupBox grpSOTTaskDetails;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Despite its prefix, this is a label-and-textbox group, and its text box holds the
        /// editable task comment.
        /// </summary>
        private NordabexLblStrTxtGrp lblComments;
        /// <summary>
        /// Display only: the tax is shown for the selected code but SettingValues never writes it
        /// to the task row.
        /// </summary>
        private NordabexLblCurTxtGrp ltgTaxAmount;
        /// <summary>
        /// Read-only display of the selected code's description; the saved value comes from
        /// strWorkOrder instead.
        /// </summary>
        private NordabexLblStrTxtGrp ltgWorkOrder;
        /// <summary>
        /// Read-only cost box; SettingValues parses its currency-formatted text back into a number.
        /// </summary>
        private NordabexLblCurTxtGrp ltgAmount;
        private NordabexLblComboGrp lcgServiceID;
        private NordabexLblComboGrp lcgWorkOrderCodeID;
        private NordabexButtonBase btnLookUp;
        #endregion Form Controls

        #region Constructor

        public EditServiceOrderTemplateTask()
        {
            InitializeComponent();
        }
        #endregion Constructor

        #region Methods

        /// <summary>
        /// Dispose the controls created
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // The container owns grpSOTTaskDetails, which is built with it in InitializeComponent,
            // so disposing it also releases the group box.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Generated Form Code
        /// <summary>
        /// Both combos start with no data source; PreLoadData binds them later. The combo change
        /// event and the lookup click are wired here to the handlers below.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grpSOTTaskDetails = new NordabexGroupBox(this.components);
            this.btnLookUp = new NordabexButtonBase();
            this.lcgWorkOrderCodeID = new NordabexLblComboGrp();
            this.lcgServiceID = new NordabexLblComboGrp();
            this.ltgTaxAmount = new NordabexLblCurTxtGrp();
            this.ltgWorkOrder = new NordabexLblStrTxtGrp();
            this.ltgAmount = new NordabexLblCurTxtGrp();
            this.lblComments = new NordabexLblStrTxtGrp();
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
            this.grpSOTTaskDetails.SuspendLayout();
            this.SuspendLayout();
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.Location = new System.Drawing.Point(385, 305);
            this.ocgOKCancel.TabIndex = 20;
            // 
            // grpSOTTaskDetails
            // 
            this.grpSOTTaskDetails.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpSOTTaskDetails.Controls.Add(this.btnLookUp);
            this.grpSOTTaskDetails.Controls.Add(this.lcgWorkOrderCodeID);
            this.grpSOTTaskDetails.Controls.Add(this.lcgServiceID);
            this.grpSOTTaskDetails.Controls.Add(this.ltgTaxAmount);
            this.grpSOTTaskDetails.Controls.Add(this.ltgWorkOrder);
            this.grpSOTTaskDetails.Controls.Add(this.ltgAmount);
            this.grpSOTTaskDetails.Controls.Add(this.lblComments);
            this.grpSOTTaskDetails.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpSOTTaskDetails.Location = new System.Drawing.Point(10, 10);
            this.grpSOTTaskDetails.Name = "grpSOTTaskDetails";
            this.grpSOTTaskDetails.Size = new System.Drawing.Size(530, 279);
            this.grpSOTTaskDetails.TabIndex = 5;
            this.grpSOTTaskDetails.TabStop = false;
            this.grpSOTTaskDetails.Tag = "grpSOTTaskDetails";
            this.grpSOTTaskDetails.Text = "Task details";
            this.grpSOTTaskDetails.ViewEnabled = false;
            // 
            // btnLookUp
            // 
            this.btnLookUp.ActivityForm = NORDABEX.UMS.FWK.UI.UMSActivity.WorkOrder;
            this.btnLookUp.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnLookUp.ForeColor = System.Drawing.Color.Yellow;
            this.btnLookUp.Image = null;
            this.btnLookUp.Location = new System.Drawing.Point(291, 78);
            this.btnLookUp.Name = "btnLookUp";
            this.btnLookUp.SelectNextWhenDisabled = true;
            this.btnLookUp.Size = new System.Drawing.Size(20, 20);
            this.btnLookUp.TabIndex = 27;
            this.btnLookUp.Tag = "btnLookUp";
            this.btnLookUp.Text = "...";
            this.btnLookUp.Click += new System.EventHandler(this.btnLookUp_Click);
            // 
            // lcgWorkOrderCodeID
            // 
            this.lcgWorkOrderCodeID.AddBlankRow = false;
            this.lcgWorkOrderCodeID.ComboBoxCausesValidation = true;
            this.lcgWorkOrderCodeID.ComboBoxDataSource = null;
            this.lcgWorkOrderCodeID.ComboBoxDescriptionMember = "";
            this.lcgWorkOrderCodeID.ComboBoxDisplayMember = "";
            this.lcgWorkOrderCodeID.ComboBoxEnabled = true;
            this.lcgWorkOrderCodeID.ComboBoxItemHeight = 13;
            this.lcgWorkOrderCodeID.ComboBoxMaxDropDownItems = 8;
            this.lcgWorkOrderCodeID.ComboBoxMaxLength = 0;
            this.lcgWorkOrderCodeID.ComboBoxSelectedIndex = -1;
            this.lcgWorkOrderCodeID.ComboBoxSelectedItem = null;
            this.lcgWorkOrderCodeID.ComboBoxSelectedText = "";
            this.lcgWorkOrderCodeID.ComboBoxSelectedValue = null;
            this.lcgWorkOrderCodeID.ComboBoxShowDescription = false;
            this.lcgWorkOrderCodeID.ComboBoxSorted = false;
            this.lcgWorkOrderCodeID.ComboBoxTabIndex = 2;
            this.lcgWorkOrderCodeID.ComboBoxText = "";
            this.lcgWorkOrderCodeID.ComboBoxValueMember = "";
            this.lcgWorkOrderCodeID.ComboBoxWidth = 275;
            this.lcgWorkOrderCodeID.IsMandatory = true;
            this.lcgWorkOrderCodeID.IsRequired = false;
            this.lcgWorkOrderCodeID.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Right;
            this.lcgWorkOrderCodeID.LabelTabIndex = 0;
            this.lcgWorkOrderCodeID.LabelText = "Service order code:";
            this.lcgWorkOrderCodeID.LabelWidth = 100;
            this.lcgWorkOrderCodeID.Location = new System.Drawing.Point(10, 62);
            this.lcgWorkOrderCodeID.Name = "lcgWorkOrderCodeID";
            this.lcgWorkOrderCodeID.Size = new System.Drawing.Size(275, 37);
            this.lcgWorkOrderCodeID.TabIndex = 26;
            this.lcgWorkOrderCodeID.Tag = "lcgWorkOrderCodeID";
            this.lcgWorkOrderCodeID.ViewEnabled = false;
            this.lcgWorkOrderCodeID.ComboBoxSelectedIndexChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.ComboBoxSelectedIndexChangedHandler(this.lcgServiceOrderCode_ComboBoxSelectedIndexChanged);
            // 
            // lcgServiceID
            // 
            this.lcgServiceID.AddBlankRow = false;
            this.lcgServiceID.ComboBoxCausesValidation = true;
            this.lcgServiceID.ComboBoxDataSource = null;
            this.lcgServiceID.ComboBoxDescriptionMember = "";
            this.lcgServiceID.ComboBoxDisplayMember = "";
            this.lcgServiceID.ComboBoxEnabled = true;
            this.lcgServiceID.ComboBoxItemHeight = 13;
            this.lcgServiceID.ComboBoxMaxDropDownItems = 8;
            this.lcgServiceID.ComboBoxMaxLength = 0;
            this.lcgServiceID.ComboBoxSelectedIndex = -1;
            this.lcgServiceID.ComboBoxSelectedItem = null;
            this.lcgServiceID.ComboBoxSelectedText = "";
            this.lcgServiceID.ComboBoxSelectedValue = null;
            this.lcgServiceID.ComboBoxShowDescription = false;
            this.lcgServiceID.ComboBoxSorted = false;
            this.lcgServiceID.ComboBoxTabIndex = 2;
            this.lcgServiceID.ComboBoxText = "";
            this.lcgServiceID.ComboBoxValueMember = "";
            this.lcgServiceID.ComboBoxWidth = 275;
            this.lcgServiceID.IsMandatory = true;
            this.lcgServiceID.IsRequired = false;
            this.lcgServiceID.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Right;
            this.lcgServiceID.LabelTabIndex = 0;
            this.lcgServiceID.LabelText = "Service:";
            this.lcgServiceID.LabelWidth = 46;
            this.lcgServiceID.Location = new System.Drawing.Point(10, 19);
            this.lcgServiceID.Name = "lcgServiceID";
            this.lcgServiceID.Size = new System.Drawing.Size(275, 37);
            this.lcgServiceID.TabIndex = 25;
            this.lcgServiceID.Tag = "lblService";
            this.lcgServiceID.ViewEnabled = false;
            // 
            // ltgTaxAmount
            // 
            this.ltgTaxAmount.AllowNegative = true;
            this.ltgTaxAmount.compareValidation = false;
            this.ltgTaxAmount.ControlToCompare = null;
            this.ltgTaxAmount.IsMandatory = false;
            this.ltgTaxAmount.IsRequired = false;
            this.ltgTaxAmount.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCurTxtGrp.LabelAlignment.Right;
            this.ltgTaxAmount.LabelTabIndex = 0;
            this.ltgTaxAmount.LabelText = "Tax:";
            this.ltgTaxAmount.LabelWidth = 28;
            this.ltgTaxAmount.Location = new System.Drawing.Point(404, 61);
            this.ltgTaxAmount.MaximumValue = new decimal(new int[] {
            -1,
            -1,
            -1,
            0});
            this.ltgTaxAmount.MinimumValue = new decimal(new int[] {
            -1,
            -1,
            -1,
            -2147483648});
            this.ltgTaxAmount.Name = "ltgTaxAmount";
            this.ltgTaxAmount.Precision = ((byte)(0));
            this.ltgTaxAmount.Scale = ((byte)(0));
            this.ltgTaxAmount.Size = new System.Drawing.Size(72, 41);
            this.ltgTaxAmount.TabIndex = 29;
            this.ltgTaxAmount.Tag = "ltgTaxAmount";
            this.ltgTaxAmount.TextBoxBackColor = System.Drawing.SystemColors.Control;
            this.ltgTaxAmount.TextBoxCausesValidation = true;
            this.ltgTaxAmount.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgTaxAmount.TextBoxEnabled = true;
            this.ltgTaxAmount.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgTaxAmount.TextBoxHeight = 20;
            this.ltgTaxAmount.TextBoxMaxLength = 32767;
            this.ltgTaxAmount.TextBoxMultiline = true;
            this.ltgTaxAmount.TextBoxPasswordChar = '\0';
            this.ltgTaxAmount.TextBoxReadOnly = true;
            this.ltgTaxAmount.TextBoxTabIndex = 20;
            this.ltgTaxAmount.TextBoxText = "";
            this.ltgTaxAmount.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ltgTaxAmount.TextBoxWidth = 72;
            this.ltgTaxAmount.ValueToCompare = null;
            // 
            // ltgWorkOrder
            // 
            this.ltgWorkOrder.Expression = "";
            this.ltgWorkOrder.IsMandatory = false;
            this.ltgWorkOrder.IsRequired = false;
            this.ltgWorkOrder.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp.LabelAlignment.Right;
            this.ltgWorkOrder.LabelTabIndex = 0;
            this.ltgWorkOrder.LabelText = "Service order code description:";
            this.ltgWorkOrder.LabelWidth = 154;
            this.ltgWorkOrder.Length = 0;
            this.ltgWorkOrder.Location = new System.Drawing.Point(10, 103);
            this.ltgWorkOrder.Name = "ltgWorkOrder";
            this.ltgWorkOrder.Size = new System.Drawing.Size(515, 36);
            this.ltgWorkOrder.TabIndex = 30;
            this.ltgWorkOrder.Tag = "ltgWorkOrder";
            this.ltgWorkOrder.TextBoxBackColor = System.Drawing.SystemColors.Control;
            this.ltgWorkOrder.TextBoxCausesValidation = true;
            this.ltgWorkOrder.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgWorkOrder.TextBoxEnabled = true;
            this.ltgWorkOrder.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgWorkOrder.TextBoxHeight = 20;
            this.ltgWorkOrder.TextBoxMaxLength = 25;
            this.ltgWorkOrder.TextBoxMultiline = false;
            this.ltgWorkOrder.TextBoxPasswordChar = '\0';
            this.ltgWorkOrder.TextBoxReadOnly = true;
            this.ltgWorkOrder.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgWorkOrder.TextBoxTabIndex = 20;
            this.ltgWorkOrder.TextBoxText = "";
            this.ltgWorkOrder.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgWorkOrder.TextBoxWidth = 510;
            this.ltgWorkOrder.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.SpecialNotRequired;
            this.ltgWorkOrder.ViewEnabled = false;
            // 
            // ltgAmount
            // 
            this.ltgAmount.AllowNegative = false;
            this.ltgAmount.compareValidation = false;
            this.ltgAmount.ControlToCompare = null;
            this.ltgAmount.IsMandatory = false;
            this.ltgAmount.IsRequired = false;
            this.ltgAmount.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCurTxtGrp.LabelAlignment.Right;
            this.ltgAmount.LabelTabIndex = 0;
            this.ltgAmount.LabelText = "Amount:";
            this.ltgAmount.LabelWidth = 46;
            this.ltgAmount.Location = new System.Drawing.Point(321, 61);
            this.ltgAmount.MaximumValue = new decimal(new int[] {
            -1,
            -1,
            -1,
            0});
            this.ltgAmount.MinimumValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.ltgAmount.Name = "ltgAmount";
            this.ltgAmount.Precision = ((byte)(15));
            this.ltgAmount.Scale = ((byte)(5));
            this.ltgAmount.Size = new System.Drawing.Size(72, 41);
            this.ltgAmount.TabIndex = 28;
            this.ltgAmount.Tag = "ltgAmount";
            this.ltgAmount.TextBoxBackColor = System.Drawing.SystemColors.Control;
            this.ltgAmount.TextBoxCausesValidation = true;
            this.ltgAmount.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgAmount.TextBoxEnabled = true;
            this.ltgAmount.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgAmount.TextBoxHeight = 20;
            this.ltgAmount.TextBoxMaxLength = 25;
            this.ltgAmount.TextBoxMultiline = true;
            this.ltgAmount.TextBoxPasswordChar = '\0';
            this.ltgAmount.TextBoxReadOnly = true;
            this.ltgAmount.TextBoxTabIndex = 20;
            this.ltgAmount.TextBoxText = "";
            this.ltgAmount.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgAmount.TextBoxWidth = 72;
            this.ltgAmount.ValueToCompare = null;
            // 
            // lblComments
            // 
            this.lblComments.Expression = "";
            this.lblComments.IsMandatory = false;
            this.lblComments.IsRequired = false;
            this.lblComments.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp.LabelAlignment.Right;
            this.lblComments.LabelTabIndex = 0;
            this.lblComments.LabelText = "Task comment:";
            this.lblComments.LabelWidth = 80;
            this.lblComments.Length = 0;
            this.lblComments.Location = new System.Drawing.Point(9, 145);
            this.lblComments.Name = "lblComments";
            this.lblComments.Size = new System.Drawing.Size(520, 128);
            this.lblComments.TabIndex = 31;
            this.lblComments.Tag = "lblTComments";
            this.lblComments.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.lblComments.TextBoxCausesValidation = true;
            this.lblComments.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.lblComments.TextBoxEnabled = true;
            this.lblComments.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.lblComments.TextBoxHeight = 106;
            this.lblComments.TextBoxMaxLength = 1000;
            this.lblComments.TextBoxMultiline = true;
            this.lblComments.TextBoxTabIndex = 2;
            this.lblComments.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.lblComments.TextBoxWidth = 505;
            // 
            // EditServiceOrderTemplateTask
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(550, 335);
            this.Controls.Add(this.grpSOTTaskDetails);
            this.Name = "EditServiceOrderTemplateTask";
            this.Tag = "EditServiceOrderTemplateTask";
            this.Text = "EditService Order Template Task - [New Service Order Template Task]";
            this.Controls.SetChildIndex(this.grpSOTTaskDetails, 0);
            this.Controls.SetChildIndex(this.ocgOKCancel, 0);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).EndInit();
            this.grpSOTTaskDetails.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion Generated Form Code

        /// <summary>
        /// Form Load manages all of the
        /// form layout logic for controls
        /// as well as calling the appropriate
        /// routine to set any data binding for
        /// controls
        /// </summary>
        public override void FormLoad()
        {
            // Errors are shown and swallowed, so the form still opens even if bindings fail.
            try
            {
                // The base load must run before SetDataBindings so the controls exist before they
                // are bound.
                base.FormLoad();
                // Set the control's data bindings
                base.SetDataBindings();
            }
            catch (FacadeException exp)
            {
                MessageBox.Show(this, exp.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception exp)
            {
                MessageBox.Show(this,
                    CustomMessage.Get(exp, ErrorType.SystemError),
                    this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Services load before codes; if the first call throws, the code combo is never filled and
        /// false is returned.
        /// </summary>
        public override bool PreLoadData()
        {
            try
            {
                // Load the services combo.
                PrePopulateServicesCombo();
                // Load the service orders combo.
                PrePopulateServiceOrderCodesCombo();
                return true;
            }
            catch (FacadeException exp)
            {
                // A FacadeException carries a message ready for the user, so it is shown as is;
                // other exceptions are wrapped by CustomMessage as a system error.
                MessageBox.Show(this, exp.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            catch (Exception exp)
            {
                MessageBox.Show(this,
                    CustomMessage.Get(exp, ErrorType.SystemError),
                    this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// Actual Save processing code which is called by the base
        /// </summary>
        /// <returns>bool value indicating success of the save</returns>
        protected override bool Save()
        {
            // SettingValues must run first so that both branches below see the current control
            // values in row 0.
            try
            {
                SettingValues();
                // is the parent template a new, unsaved record?
                if (base.FormParent.FormMode == (int)FormModes.New)
                {
                    // When the parent template is unsaved, no server call is made here; the edited
                    // DataSet is merged into the parent's data instead.
                    base.FormParent.MergeInfo((DataSet)this.DataSource);
                }
                else
                {
                    // are we adding a new task?
                    if (base.FormMode == (int)FormModes.New)
                        ((DataSet)this.DataSource).Tables["ServiceOrderTemplateTask"].Rows[0]["ServiceOrderTemplateID"] = intsotid;
                    // does the client insert the USER ALTERED value??
                    if (!((DataSet)this.DataSource).Tables["ServiceOrderTemplateTask"].Columns.Contains("UserAltered"))
                    {
                        ((DataSet)this.DataSource).Tables["ServiceOrderTemplateTask"].Columns.Add("UserAltered",
                            typeof(Int32));
                    }
                    ((DataSet)DataSource).Tables["ServiceOrderTemplateTask"].Rows[0]["UserAltered"] = NORDABEXInit.UserIDNo;
                    // GetXml serializes the whole DataSet, including the columns SettingValues may
                    // have just added.
                    var strSOTTaskXml = ((DataSet)this.DataSource).GetXml();
                    // create the instance of the business class and invoke the method
                    RemoteObjects.Invoke<ICodeLibrary>(objCodeLibrary =>
                    {
                        // Save the row to DB
                        objCodeLibrary.EditServiceOrderTemplateTask(strSOTTaskXml);
                    }
                        );
                }
                // Only the two success paths reach this line; any exception skips it.
                return true;
            }
            catch (FacadeException exp)
            {
                // Display the mapped fields error.
                if (exp.ErrorCode == 90001)
                {
                    // For FacadeException code 90001, the duplicate-pair messages from IsValidData
                    // are placed on both combos before the general message is shown.
                    base.ClearError(lcgWorkOrderCodeID);
                    base.SetError(this.lcgServiceID, Utils.Globalization.GetMessage(((int)ClientExceptionName.MSG_UNIQUE_SERVICE_ORDER_CODE).ToString()));
                    base.SetError(this.lcgWorkOrderCodeID,
                        Utils.Globalization.GetMessage(((int)ClientExceptionName.WrkOrdCodeMap).ToString()));
                }

                // After this message, control falls through to the final return false.
                MessageBox.Show(this,
                    CustomMessage.Get(exp, this.eprValidate, this),
                    this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);

            }
            catch (Exception exp)
            {
                MessageBox.Show(this, CustomMessage.Get(exp, ErrorType.SystemError),
                    this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return false;
        }

        /// <summary>
        /// Every value goes into row 0 of "ServiceOrderTemplateTask". Each missing column is added
        /// first, because assigning to an unknown column name would throw. With no selection,
        /// Convert.ToInt32(null) yields 0 for either ID.
        /// </summary>
        private void SettingValues()
        {
            // Add the selected service to the task row
            if (!((DataSet)this.DataSource).Tables["ServiceOrderTemplateTask"].Columns.Contains("ServiceID"))
            {
                ((DataSet)this.DataSource).Tables["ServiceOrderTemplateTask"].Columns.Add("ServiceID", typeof(System.Int32));
            }

            ((DataSet)this.DataSource).Tables["ServiceOrderTemplateTask"].Rows[0]["ServiceID"] = Convert.ToInt32(this.lcgServiceID.ComboBoxSelectedValue);

            // The trimmed display text is stored next to the ID, so the parent's grid can show the
            // name without a lookup.
            if (!((DataSet)this.DataSource).Tables["ServiceOrderTemplateTask"].Columns.Contains("Service"))
            {
                ((DataSet)this.DataSource).Tables["ServiceOrderTemplateTask"].Columns.Add("Service", typeof(System.String));
            }

            ((DataSet)this.DataSource).Tables["ServiceOrderTemplateTask"].Rows[0]["Service"] = this.lcgServiceID.ComboBoxText.Trim();

            // The order code ID and its text are copied from the second combo in the same way as
            // the service pair.
            if (!((DataSet)this.DataSource).Tables["ServiceOrderTemplateTask"].Columns.Contains("WorkOrderCodeID"))
            {
                ((DataSet)this.DataSource).Tables["ServiceOrderTemplateTask"].Columns.Add("WorkOrderCodeID", typeof(System.Int32));
            }

            ((DataSet)this.DataSource).Tables["ServiceOrderTemplateTask"].Rows[0]["WorkOrderCodeID"] = Convert.ToInt32(this.lcgWorkOrderCodeID.ComboBoxSelectedValue);

            if (!((DataSet)this.DataSource).Tables["ServiceOrderTemplateTask"].Columns.Contains("WorkOrderCode"))
            {
                ((DataSet)this.DataSource).Tables["ServiceOrderTemplateTask"].Columns.Add("WorkOrderCode", typeof(System.String));
            }

            ((DataSet)this.DataSource).Tables["ServiceOrderTemplateTask"].Rows[0]["WorkOrderCode"] = Convert.ToString(this.lcgWorkOrderCodeID.ComboBoxText.Trim());

            // NumberStyles.Currency lets decimal.Parse read the text formatted by the selection
            // handler, for example "$12.50" in en-US becomes 12.50. An empty box, when no code is
            // selected, throws FormatException, which Save catches.
            if (!((DataSet)this.DataSource).Tables["ServiceOrderTemplateTask"].Columns.Contains("WorkOrderCost"))
            {
                ((DataSet)this.DataSource).Tables["ServiceOrderTemplateTask"].Columns.Add("WorkOrderCost", typeof(System.Int64));
            }

            ((DataSet)this.DataSource).Tables["ServiceOrderTemplateTask"].Rows[0]["WorkOrderCost"] = decimal.Parse(this.ltgAmount.TextBoxText, System.Globalization.NumberStyles.Currency, CultureInfo.CurrentCulture);

            // The description comes from the cached strWorkOrder, which only the selection handler
            // sets. It stays empty until a code is chosen.
            if (!((DataSet)this.DataSource).Tables["ServiceOrderTemplateTask"].Columns.Contains("WorkOrder"))
            {
                ((DataSet)this.DataSource).Tables["ServiceOrderTemplateTask"].Columns.Add("WorkOrder", typeof(System.String));
            }

            ((DataSet)this.DataSource).Tables["ServiceOrderTemplateTask"].Rows[0]["WorkOrder"] = strWorkOrder;

            // for Task comments
            if (!((DataSet)this.DataSource).Tables["ServiceOrderTemplateTask"].Columns.Contains("Comments"))
            {
                ((DataSet)this.DataSource).Tables["ServiceOrderTemplateTask"].Columns.Add("Comments", typeof(String));
            }

            ((DataSet)this.DataSource).Tables["ServiceOrderTemplateTask"].Rows[0]["Comments"] = Convert.ToString(this.lblComments.TextBoxText.Trim());
        }

        /// <summary>
        /// Make sure the row added is not duplicated.
        /// </summary>
        /// <returns></returns>
        public override bool IsValidData()
        {
            // The duplicate check runs only while the parent template is new; otherwise this
            // returns true without checking.
            if (base.FormParent.FormMode != (int)FormModes.New)
                return true;
            // The initial array is always replaced by one of the Select results below.
            DataRow[] dtrs = new DataRow[1];
            if (base.FormMode == (int)FormModes.New)
            {
                // For a new task, any row in the parent table with the same pair is a duplicate,
                // for example the filter ServiceID = '3' AND WorkOrderCodeID = '7'.
                dtrs = dtbSOTTask.Select("ServiceID = '" + this.lcgServiceID.ComboBoxSelectedValue +
                  "' AND WorkOrderCodeID = '" + this.lcgWorkOrderCodeID.ComboBoxSelectedValue + "'");
            }
            else
            {
                // When editing, the row with this task's own ServiceOrderTemplateTaskID is
                // excluded so the task does not match itself.
                dtrs = dtbSOTTask.Select("ServiceID = '" + this.lcgServiceID.ComboBoxSelectedValue +
                  "' AND WorkOrderCodeID = '" + this.lcgWorkOrderCodeID.ComboBoxSelectedValue +
                    "' AND ServiceOrderTemplateTaskID <> " + Convert.ToInt32(((DataSet)DataSource).Tables["ServiceOrderTemplateTask"].Rows[0]["ServiceOrderTemplateTaskID"]));
            }

            // A match puts errors on both combos, so the user sees the pair as the conflict.
            if (dtrs.Length > 0)
            {
                base.SetError(this.lcgServiceID, Utils.Globalization.GetMessage(((int)ClientExceptionName.MSG_UNIQUE_SERVICE_ORDER_CODE).ToString()));
                base.SetError(this.lcgWorkOrderCodeID,
                    Utils.Globalization.GetMessage(((int)ClientExceptionName.WrkOrdCodeMap).ToString()));
                return false;
            }
            else
            {
                // Both errors are cleared on success so that marks from an earlier failed check or
                // save do not remain.
                base.ClearError(lcgServiceID);
                base.ClearError(lcgWorkOrderCodeID);
                return true;
            }
        }

        /// <summary>
        /// Pre Populate the services combo
        /// </summary>
        private void PrePopulateServicesCombo()
        {
            // invoke method
            DataTable oDt = RemoteObjects.Invoke<ICodeLibrary, DataTable>(
                new Func<ICodeLibrary, DataTable>(objCodeLibrary =>
               {
                   // The result is bound to the services combo below.
                   return objCodeLibrary.ListServices(NORDABEXInit.CompanyID, true);
               }
               ));

            // if record is present then update the combo
            if (oDt.Rows.Count > 0)
            {
                // The combo gets its own copy of the table. An empty result leaves the combo
                // unbound.
                this.lcgServiceID.ComboBoxDataSource = oDt.Copy();
                // set the ComboBox select properties
                this.lcgServiceID.ComboBoxDisplayMember = "Service";
                this.lcgServiceID.ComboBoxValueMember = "ServiceID";
                // Index -1 leaves nothing preselected after binding.
                this.lcgServiceID.ComboBoxSelectedIndex = -1;
            }

        }
        /// <summary>
        /// Increases the Service Order Code list after
        /// adding a new Service Order Code
        /// </summary>
        private void ReloadServiceOrderCodesCombo()
        {
            try
            {
                // This makes the same remote call as PrePopulateServiceOrderCodesCombo, so the
                // list is fetched again after a new code was added.
                DataTable dtServiceOrderCode = RemoteObjects.Invoke<ICodeLibrary, DataTable>(
                    new Func<ICodeLibrary, DataTable>(objCodeLibrary =>
                    {
                        return objCodeLibrary.ListServiceOrderCodeTaxAmountList(NORDABEXInit.CompanyID);
                    }));
                if (dtServiceOrderCode.Rows.Count > 0)
                {
                    // Bind the combo
                    this.lcgWorkOrderCodeID.Bind(dtServiceOrderCode, "WorkOrderCode", "WorkOrderCodeID");
                    this.lcgWorkOrderCodeID.AddBlankRow = false;
                    // The highest WorkOrderCodeID is taken as the newly added code, for example
                    // IDs 4, 9 and 12 select 12. Setting it fires the selection handler, which
                    // fills the description, amount and tax.
                    object objMax = dtServiceOrderCode.Compute("Max(WorkOrderCodeID)", "");
                    this.lcgWorkOrderCodeID.ComboBoxSelectedValue = Convert.ToInt32(objMax);
                    this.lcgWorkOrderCodeID.Focus();
                }
            }
            catch (FacadeException exp)
            {
                // Errors are reported here rather than passed on, so btnLookUp_Click continues to
                // NotifyStateChange.
                MessageBox.Show(this,
                    exp.Message,
                    this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception exp)
            {
                MessageBox.Show(this,
                    CustomMessage.Get(exp, ErrorType.SystemError),
                    this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Pre Populate the service order code combo
        /// </summary>
        private void PrePopulateServiceOrderCodesCombo()
        {
            // invoke method
            DataTable oDt = RemoteObjects.Invoke<ICodeLibrary, DataTable>(
                new Func<ICodeLibrary, DataTable>(objCodeLibrary =>
                {
                    // This table supplies the WorkOrder, WorkOrderCost and TaxAmount columns read
                    // by the selection handler.
                    return objCodeLibrary.ListServiceOrderCodeTaxAmountList(NORDABEXInit.CompanyID);
                }
            ));

            // if record is present then update the combo
            if (oDt.Rows.Count > 0)
            {
                // Binding the copy means ComboBoxDataSource returns a DataTable, which the
                // selection handler depends on.
                this.lcgWorkOrderCodeID.ComboBoxDataSource = oDt.Copy();
                // set the ComboBox select properties
                this.lcgWorkOrderCodeID.ComboBoxDisplayMember = "WorkOrderCode";
                this.lcgWorkOrderCodeID.ComboBoxValueMember = "WorkOrderCodeID";
                this.lcgWorkOrderCodeID.ComboBoxSelectedIndex = -1;
            }

        }
        #endregion Methods

        #region Public Properties
        /// <summary>
        /// The parent template's ID. Save writes it into ServiceOrderTemplateID for a new task when
        /// the parent is already saved.
        /// </summary>
        public int SOTID
        {
            set { intsotid = value; }
            get { return intsotid; }
        }
        /// <summary>
        /// The parent's task table searched by IsValidData. It must be set before validation while
        /// the parent is new, since Select is called on it directly.
        /// </summary>
        public DataTable ParentGridDetail
        {
            set { dtbSOTTask = value; }
            get { return dtbSOTTask; }
        }
        #endregion

        #region Private Fields
        private int intsotid;
        private DataTable dtbSOTTask;
        /// <summary>
        /// Holds the description of the selected code between selection and save.
        /// </summary>
        private string strWorkOrder = string.Empty;
        #endregion Private Fields

        /// <summary>
        /// Fills the read-only boxes from the row of the bound table that matches the selected
        /// position.
        /// </summary>
        private void lcgServiceOrderCode_ComboBoxSelectedIndexChanged()
        {
            NumberFormatInfo formatInfo = CultureInfo.CurrentCulture.NumberFormat;
            // With no selection, all three display boxes are cleared so no stale values remain for
            // SettingValues.
            if (this.lcgWorkOrderCodeID.ComboBoxSelectedIndex <= -1)
            {
                this.ltgWorkOrder.TextBoxText = string.Empty;
                this.ltgAmount.TextBoxText = string.Empty;
                this.ltgTaxAmount.TextBoxText = string.Empty;
                return;
            }
            // Returns without touching the boxes if the combo is not bound to a DataTable.
            DataTable dt = this.lcgWorkOrderCodeID.ComboBoxDataSource as DataTable;
            if (dt == null)
                return;
            // The index maps to a row by position, which holds while ComboBoxSorted stays false.
            DataRow dr = dt.Rows[this.lcgWorkOrderCodeID.ComboBoxSelectedIndex];

            // set up the fields
            this.ltgWorkOrder.TextBoxText = Convert.ToString(dr["WorkOrder"]);
            strWorkOrder = Convert.ToString(dr["WorkOrder"]);
            // The raw value is parsed and then formatted as currency, for example 12.5 becomes
            // "$12.50" under en-US. This is the text SettingValues parses again on save.
            this.ltgAmount.TextBoxText = decimal.Parse(Convert.ToString(dr["WorkOrderCost"]), NumberStyles.Currency, CultureInfo.CurrentCulture).ToString("c", formatInfo);
            ltgTaxAmount.TextBoxText = decimal.Parse(Convert.ToString(dr["TaxAmount"]), NumberStyles.Currency, CultureInfo.CurrentCulture).ToString("c", formatInfo);
        }

        private void btnLookUp_Click(object sender, EventArgs e)
        {
            // The using block disposes the child form once the dialog closes.
            using (EditWorkOrderCode objChild = new EditWorkOrderCode())
            {
                ((NordabexBaseForm)objChild).FormMode = (int)FormModes.New;
                ((NordabexBaseForm)objChild).FormID = this.FormID;
                if (((Form)objChild).ShowDialog(this) == DialogResult.OK)
                {
                    // An ID of 0 skips the active check but still reloads the combo.
                    if (objChild.WorkOrderCodeID != 0)
                    {
                        DataTable dtTemp = RemoteObjects.Invoke<ICodeLibrary, DataTable>(
                            new Func<ICodeLibrary, DataTable>(objCodeLibrary =>
                            {
                                return objCodeLibrary.FetchWorkOrderCode(objChild.WorkOrderCodeID);
                            }));
                        // If the new code is inactive, the method returns without reloading, so
                        // the combo does not offer it.
                        if (dtTemp != null && dtTemp.Rows.Count > 0 && dtTemp.Rows[0]["IsActive"].Equals(false))
                        {
                            return;
                        }
                    }
                    // The combo is reloaded first so the new code is selected before the state
                    // change is reported.
                    this.ReloadServiceOrderCodesCombo();
                    ((NordabexBaseForm)this).NotifyStateChange();
                }
            }
        }
    }
}
