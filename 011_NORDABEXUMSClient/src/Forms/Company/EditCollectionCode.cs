/*
 * A Windows Forms dialog that adds or edits one collection code for the current company. It holds
 * the code and description, a default flag, two minimum-balance amounts, and check boxes that
 * choose which charges and accounts are included in the calculation. PreLoadData picks the mode:
 * when the caller passes a table with a row, it reads CollectionsID, fetches that record through
 * the remote ICompany service and binds it for editing; otherwise it builds a fresh data source in
 * add mode. Save stamps audit and mode columns onto the first row and sends the form's XML to
 * EditCollection or CreateCollection. The dtbCollections field, filled by PreLoadData, is what
 * Save uses to choose between the two calls.
 */
using System;
using System.Data;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.Interfaces;
using NordabexFormModeType = NORDABEX.UMS.FWK.UI.NordabexForms.NordabexBaseForm.FormModes;

namespace NORDABEX.UMS.Client.Forms.Company
{
    using Common = NORDABEX.UMS.Client.Common;
    /// <summary>
    /// The edit dialog builds on the framework's base edit form, which supplies the OK/Cancel
    /// group, the validation error provider, FormMode, DataSource and the GetXML and binding
    /// helpers used below.
    /// </summary>
    public class EditCollectionCode : NORDABEX.UMS.FWK.UI.NordabexForms.NordabexBaseEditForm
    {
        #region Form controls

        #region Tabs

        private NORDABEX.UMS.FWK.UI.TabPage.NordabexTabPage tpgCodeDetail;
        private NORDABEX.UMS.FWK.UI.TabPage.NordabexTabPage tpgInclusions;
        #endregion

        #region Groupbox

        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpMinimumCriteria;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpIncludeInCalculation;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpCodedetails;
        #endregion

        #region LabelTextBox
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgCollection;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgCollectionCode;
        #endregion

        #region CheckBox
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkIncludeMisc;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkIncludeNSF;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkIncludeTax;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkIncludeInactiveAcct;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkIncludeFinalBill;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkIncludeLate;
        #endregion

        private NORDABEX.UMS.FWK.UI.TabControl.NordabexTabControl tabCollectionsCode;
        private System.ComponentModel.IContainer components;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCurTxtGrp ltgPrintNoteAmt;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCurTxtGrp ltgMinCalcAmt;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkIncludePenalty;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkIncludeInterest;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkIncludeShutOff;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkIncludeWorkOrder;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkIncludeLien;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkIncludeDeferredCharges;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkIncludeServiceFee;
        private const int PERMISSION_ID = 3;
        #endregion      

        #region Properties

        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkIsDefault;
        private bool blnIsDefault;
        private bool blnIsDefaultEnabled;
        /// <summary>
        /// Set by the caller before PreLoadData runs, because PreLoadData copies this value into
        /// the new row's IsDefault column in add mode and into the Default check box in both modes;
        /// a later change does not reach either.
        /// </summary>
        public bool IsDefault
        {
            set { blnIsDefault = value; }

            get { return blnIsDefault; }
        }
        /// <summary>
        /// Decides whether the user may change the Default check box; PreLoadData applies it as the
        /// check box's Enabled state.
        /// </summary>
        public bool IsDefaultEnabled
        {
            set { blnIsDefaultEnabled = value; }

            get { return blnIsDefaultEnabled; }
        }
        #endregion


        /// <summary>
        /// Create an instance of ELDATO classes 
        /// </summary>
        #region Private variables

        private Client.ELDATO.Company.FormCollections objFormCollections = new Client.ELDATO.Company.FormCollections();
        private NORDABEX.UMS.ELDATO.Company.Collections objCollections = new NORDABEX.UMS.ELDATO.Company.Collections();
        private Common.Formatter objFormatter = new Common.Formatter();
        /// <summary>
        /// Holds the collection code record fetched in PreLoadData. A row count above zero marks an
        /// existing record, and Save then takes the edit path instead of the create path.
        /// </summary>
        private DataTable dtbCollections = new DataTable();
        private DataTable dtbCollectionsDetails = new DataTable();
        #endregion


        #region Public methods

        /// <summary>
        /// Constructor
        /// </summary>
        public EditCollectionCode()
        {
            // Builds and lays out every control. The OK/Cancel group is not created here; it comes
            // from the base form and is only positioned and given a tab index.
            InitializeComponent();

            // Click on cancel when Esc key is pressed.
            CancelButton = this.ocgOKCancel.NordabexCancelBtn;
        }

        /// <summary>
        /// Dispose form and all resources
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // The container exists only after InitializeComponent has run, so it is checked for
            // null before the components it tracks are disposed.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Form and Controls Initialization

        /// <summary>
        /// Initializes the form, its controls, sets all control properties.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditCollectionCode));
            this.tabCollectionsCode = new NORDABEX.UMS.FWK.UI.TabControl.NordabexTabControl(this.components);
            this.tpgCodeDetail = new NORDABEX.UMS.FWK.UI.TabPage.NordabexTabPage(this.components);
            this.grpMinimumCriteria = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.ltgPrintNoteAmt = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCurTxtGrp();
            this.ltgMinCalcAmt = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCurTxtGrp();
            this.grpCodedetails = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.chkIsDefault = new FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.ltgCollection = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.ltgCollectionCode = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.tpgInclusions = new NORDABEX.UMS.FWK.UI.TabPage.NordabexTabPage(this.components);
            this.grpIncludeInCalculation = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.chkIncludeMisc = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkIncludeNSF = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkIncludeTax = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkIncludeInactiveAcct = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkIncludeFinalBill = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkIncludeLate = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkIncludePenalty = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkIncludeInterest = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkIncludeShutOff = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkIncludeWorkOrder = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkIncludeLien = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkIncludeDeferredCharges = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkIncludeServiceFee = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
            this.tabCollectionsCode.SuspendLayout();
            this.tpgCodeDetail.SuspendLayout();
            this.grpMinimumCriteria.SuspendLayout();
            this.grpCodedetails.SuspendLayout();
            this.tpgInclusions.SuspendLayout();
            this.grpIncludeInCalculation.SuspendLayout();
            this.SuspendLayout();
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.Location = new System.Drawing.Point(256, 315);
            this.ocgOKCancel.Name = "ocgOKCancel";
            this.ocgOKCancel.TabIndex = 70; // Logically skip this tab index since this is the default button. The focus is got to this button when any control in form receives focus.          
            // 
            // tabCollectionsCode
            // 
            this.tabCollectionsCode.Controls.Add(this.tpgCodeDetail);
            this.tabCollectionsCode.Controls.Add(this.tpgInclusions);
            this.tabCollectionsCode.Location = new System.Drawing.Point(10, 10);
            this.tabCollectionsCode.Name = "tabCollectionsCode";
            this.tabCollectionsCode.SelectedIndex = 0;
            this.tabCollectionsCode.Size = new System.Drawing.Size(401, 290);
            this.tabCollectionsCode.TabIndex = 1; // Start with 1 since 0 cannot be defined
            // 
            // tpgCodeDetail
            // 
            this.tpgCodeDetail.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.tpgCodeDetail.Controls.Add(this.grpMinimumCriteria);
            this.tpgCodeDetail.Controls.Add(this.grpCodedetails);
            this.tpgCodeDetail.Location = new System.Drawing.Point(4, 22);
            this.tpgCodeDetail.Name = "tpgCodeDetail";
            this.tpgCodeDetail.Size = new System.Drawing.Size(393, 264);
            this.tpgCodeDetail.TabIndex = 0; // always start with 0
            this.tpgCodeDetail.Tag = "tpgCodeDetail";
            this.tpgCodeDetail.Text = "Code Details";
            // 
            // grpMinimumCriteria
            // 
            this.grpMinimumCriteria.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpMinimumCriteria.Controls.Add(this.ltgPrintNoteAmt);
            this.grpMinimumCriteria.Controls.Add(this.ltgMinCalcAmt);
            this.grpMinimumCriteria.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpMinimumCriteria.Location = new System.Drawing.Point(10, 142);
            this.grpMinimumCriteria.Name = "grpMinimumCriteria";
            this.grpMinimumCriteria.Size = new System.Drawing.Size(373, 112);
            this.grpMinimumCriteria.TabIndex = 40;//second tab
            this.grpMinimumCriteria.TabStop = false;
            this.grpMinimumCriteria.Tag = "grpMinimumCriteria";
            this.grpMinimumCriteria.Text = "Minimum criteria";
            this.grpMinimumCriteria.ViewEnabled = false;
            // 
            // ltgPrintNoteAmt
            // 
            this.ltgPrintNoteAmt.AllowNegative = false;
            this.ltgPrintNoteAmt.compareValidation = false;
            this.ltgPrintNoteAmt.ControlToCompare = null;
            this.ltgPrintNoteAmt.IsMandatory = true;
            this.ltgPrintNoteAmt.IsRequired = false;
            this.ltgPrintNoteAmt.LabelAlign = FWK.UI.NordabexBtnGrp.NordabexLblCurTxtGrp.LabelAlignment.Left;
            this.ltgPrintNoteAmt.LabelTabIndex = 0;
            this.ltgPrintNoteAmt.LabelText = "Balance to print notice:";
            this.ltgPrintNoteAmt.LabelWidth = 116;
            this.ltgPrintNoteAmt.Location = new System.Drawing.Point(10, 66);
            this.ltgPrintNoteAmt.MaximumValue = new decimal(new int[] {
            -1,
            -1,
            -1,
            0});
            this.ltgPrintNoteAmt.MinimumValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.ltgPrintNoteAmt.Name = "ltgPrintNoteAmt";
            this.ltgPrintNoteAmt.Precision = ((byte)(12));
            this.ltgPrintNoteAmt.Scale = ((byte)(2));
            this.ltgPrintNoteAmt.Size = new System.Drawing.Size(125, 36);
            this.ltgPrintNoteAmt.TabIndex = 60;
            this.ltgPrintNoteAmt.Tag = "ltgPrintNoteAmt";
            this.ltgPrintNoteAmt.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgPrintNoteAmt.TextBoxCausesValidation = true;
            this.ltgPrintNoteAmt.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgPrintNoteAmt.TextBoxEnabled = true;
            this.ltgPrintNoteAmt.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgPrintNoteAmt.TextBoxHeight = 20;
            this.ltgPrintNoteAmt.TextBoxMaxLength = 16;
            this.ltgPrintNoteAmt.TextBoxMultiline = false;
            this.ltgPrintNoteAmt.TextBoxPasswordChar = '\0';
            this.ltgPrintNoteAmt.TextBoxReadOnly = false;
            this.ltgPrintNoteAmt.TextBoxTabIndex = 20;
            this.ltgPrintNoteAmt.TextBoxText = "0.00";
            this.ltgPrintNoteAmt.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ltgPrintNoteAmt.TextBoxWidth = 110;
            this.ltgPrintNoteAmt.ValueToCompare = null;
            // 
            // ltgMinCalcAmt
            // 
            this.ltgMinCalcAmt.AllowNegative = false;
            this.ltgMinCalcAmt.compareValidation = false;
            this.ltgMinCalcAmt.ControlToCompare = null;
            this.ltgMinCalcAmt.IsMandatory = true;
            this.ltgMinCalcAmt.IsRequired = false;
            this.ltgMinCalcAmt.LabelAlign = FWK.UI.NordabexBtnGrp.NordabexLblCurTxtGrp.LabelAlignment.Left;
            this.ltgMinCalcAmt.LabelTabIndex = 0;
            this.ltgMinCalcAmt.LabelText = "Account balance:";
            this.ltgMinCalcAmt.LabelWidth = 91;
            this.ltgMinCalcAmt.Location = new System.Drawing.Point(10, 20);
            this.ltgMinCalcAmt.MaximumValue = new decimal(new int[] {
            -1,
            -1,
            -1,
            0});
            this.ltgMinCalcAmt.MinimumValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.ltgMinCalcAmt.Name = "ltgMinCalcAmt";
            this.ltgMinCalcAmt.Precision = ((byte)(12));
            this.ltgMinCalcAmt.Scale = ((byte)(2));
            this.ltgMinCalcAmt.Size = new System.Drawing.Size(110, 36);
            this.ltgMinCalcAmt.TabIndex = 50;
            this.ltgMinCalcAmt.Tag = "ltgMinCalcAmt";
            this.ltgMinCalcAmt.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgMinCalcAmt.TextBoxCausesValidation = true;
            this.ltgMinCalcAmt.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgMinCalcAmt.TextBoxEnabled = true;
            this.ltgMinCalcAmt.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgMinCalcAmt.TextBoxHeight = 20;
            this.ltgMinCalcAmt.TextBoxMaxLength = 16;
            this.ltgMinCalcAmt.TextBoxMultiline = false;
            this.ltgMinCalcAmt.TextBoxPasswordChar = '\0';
            this.ltgMinCalcAmt.TextBoxReadOnly = false;
            this.ltgMinCalcAmt.TextBoxTabIndex = 10;
            this.ltgMinCalcAmt.TextBoxText = "0.00";
            this.ltgMinCalcAmt.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ltgMinCalcAmt.TextBoxWidth = 110;
            this.ltgMinCalcAmt.ValueToCompare = null;
            // 
            // grpCodedetails
            // 
            this.grpCodedetails.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpCodedetails.Controls.Add(this.chkIsDefault);
            this.grpCodedetails.Controls.Add(this.ltgCollection);
            this.grpCodedetails.Controls.Add(this.ltgCollectionCode);
            this.grpCodedetails.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpCodedetails.Location = new System.Drawing.Point(10, 20);
            this.grpCodedetails.Name = "grpCodedetails";
            this.grpCodedetails.Size = new System.Drawing.Size(373, 112);
            this.grpCodedetails.TabIndex = 10; // first tab
            this.grpCodedetails.TabStop = false;
            this.grpCodedetails.Tag = "grpCodedetails";
            this.grpCodedetails.Text = "Code details";
            this.grpCodedetails.ViewEnabled = false;
            // 
            // chkIsDefault
            // 
            this.chkIsDefault.AutoSize = true;
            this.chkIsDefault.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkIsDefault.Location = new System.Drawing.Point(111, 38);
            this.chkIsDefault.Name = "chkIsDefault";
            this.chkIsDefault.Size = new System.Drawing.Size(66, 18);
            this.chkIsDefault.Tag = "chkIsDefault";
            this.chkIsDefault.TabIndex = 25;
            this.chkIsDefault.Text = "Default";
            this.chkIsDefault.UseVisualStyleBackColor = false;
            // 
            // ltgCollection
            // 
            this.ltgCollection.Expression = "";
            this.ltgCollection.IsMandatory = true;
            this.ltgCollection.IsRequired = false;
            this.ltgCollection.LabelAlign = FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp.LabelAlignment.Left;
            this.ltgCollection.LabelTabIndex = 0;
            this.ltgCollection.LabelText = "Description:";
            this.ltgCollection.LabelWidth = 63;
            this.ltgCollection.Length = 0;
            this.ltgCollection.Location = new System.Drawing.Point(10, 66);
            this.ltgCollection.Name = "ltgCollection";
            this.ltgCollection.Size = new System.Drawing.Size(256, 36);
            this.ltgCollection.TabIndex = 30;
            this.ltgCollection.Tag = "ltgDescription";
            this.ltgCollection.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgCollection.TextBoxCausesValidation = true;
            this.ltgCollection.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgCollection.TextBoxEnabled = true;
            this.ltgCollection.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgCollection.TextBoxHeight = 20;
            this.ltgCollection.TextBoxMaxLength = 25;
            this.ltgCollection.TextBoxMultiline = false;
            this.ltgCollection.TextBoxPasswordChar = '\0';
            this.ltgCollection.TextBoxReadOnly = false;
            this.ltgCollection.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgCollection.TextBoxTabIndex = 1;
            this.ltgCollection.TextBoxText = "";
            this.ltgCollection.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgCollection.TextBoxWidth = 256;
            this.ltgCollection.Type = FWK.UI.StringValidationExpression.AlphaNumericAndSpace;
            this.ltgCollection.ViewEnabled = false;
            // 
            // ltgCollectionCode
            // 
            this.ltgCollectionCode.Expression = "";
            this.ltgCollectionCode.IsMandatory = true;
            this.ltgCollectionCode.IsRequired = false;
            this.ltgCollectionCode.LabelAlign = FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp.LabelAlignment.Left;
            this.ltgCollectionCode.LabelTabIndex = 0;
            this.ltgCollectionCode.LabelText = "Collection code:";
            this.ltgCollectionCode.LabelWidth = 83;
            this.ltgCollectionCode.Length = 0;
            this.ltgCollectionCode.Location = new System.Drawing.Point(10, 20);
            this.ltgCollectionCode.Name = "ltgCollectionCode";
            this.ltgCollectionCode.Size = new System.Drawing.Size(92, 36);
            this.ltgCollectionCode.TabIndex = 20;
            this.ltgCollectionCode.Tag = "ltgCollectionCode";
            this.ltgCollectionCode.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgCollectionCode.TextBoxCausesValidation = true;
            this.ltgCollectionCode.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgCollectionCode.TextBoxEnabled = true;
            this.ltgCollectionCode.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgCollectionCode.TextBoxHeight = 20;
            this.ltgCollectionCode.TextBoxMaxLength = 6;
            this.ltgCollectionCode.TextBoxMultiline = false;
            this.ltgCollectionCode.TextBoxPasswordChar = '\0';
            this.ltgCollectionCode.TextBoxReadOnly = false;
            this.ltgCollectionCode.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgCollectionCode.TextBoxTabIndex = 1;
            this.ltgCollectionCode.TextBoxText = "";
            this.ltgCollectionCode.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgCollectionCode.TextBoxWidth = 92;
            this.ltgCollectionCode.Type = FWK.UI.StringValidationExpression.NoSpace;
            this.ltgCollectionCode.ViewEnabled = false;
            // 
            // tpgInclusions
            // 
            this.tpgInclusions.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.tpgInclusions.Controls.Add(this.grpIncludeInCalculation);
            this.tpgInclusions.Location = new System.Drawing.Point(4, 22);
            this.tpgInclusions.Name = "tpgInclusions";
            this.tpgInclusions.Size = new System.Drawing.Size(393, 264);
            this.tpgInclusions.TabIndex = 1;
            this.tpgInclusions.Tag = "grpInclusions";
            this.tpgInclusions.Text = "Inclusions";
            // 
            // grpIncludeInCalculation
            // 
            this.grpIncludeInCalculation.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpIncludeInCalculation.Controls.Add(this.chkIncludeMisc);
            this.grpIncludeInCalculation.Controls.Add(this.chkIncludeNSF);
            this.grpIncludeInCalculation.Controls.Add(this.chkIncludeTax);
            this.grpIncludeInCalculation.Controls.Add(this.chkIncludeInactiveAcct);
            this.grpIncludeInCalculation.Controls.Add(this.chkIncludeFinalBill);
            this.grpIncludeInCalculation.Controls.Add(this.chkIncludePenalty);
            this.grpIncludeInCalculation.Controls.Add(this.chkIncludeInterest);
            this.grpIncludeInCalculation.Controls.Add(this.chkIncludeShutOff);
            this.grpIncludeInCalculation.Controls.Add(this.chkIncludeWorkOrder);
            this.grpIncludeInCalculation.Controls.Add(this.chkIncludeLien);
            this.grpIncludeInCalculation.Controls.Add(this.chkIncludeDeferredCharges);
            this.grpIncludeInCalculation.Controls.Add(this.chkIncludeServiceFee);
            this.grpIncludeInCalculation.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpIncludeInCalculation.Location = new System.Drawing.Point(10, 20);
            this.grpIncludeInCalculation.Name = "grpIncludeInCalculation";
            this.grpIncludeInCalculation.Size = new System.Drawing.Size(373, 170);
            this.grpIncludeInCalculation.TabIndex = 70;
            this.grpIncludeInCalculation.TabStop = false;
            this.grpIncludeInCalculation.Tag = "grpIncludeInCalculation";
            this.grpIncludeInCalculation.Text = "Include in calculation";
            this.grpIncludeInCalculation.ViewEnabled = false;
            // 
            // chkIncludeDeferredCharges
            // 
            this.chkIncludeDeferredCharges.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkIncludeDeferredCharges.Location = new System.Drawing.Point(10, 145);
            this.chkIncludeDeferredCharges.Name = "chkIncludeDeferredCharges";
            this.chkIncludeDeferredCharges.Size = new System.Drawing.Size(64, 15);
            this.chkIncludeDeferredCharges.Tag = "chkIncludeDeferredCharges";
            this.chkIncludeDeferredCharges.TabIndex = 171;
            this.chkIncludeDeferredCharges.DataBindings.DefaultDataSourceUpdateMode = System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged;
            // 
            // chkIncludeLien
            // 
            this.chkIncludeLien.DataBindings.DefaultDataSourceUpdateMode = System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged;
            this.chkIncludeLien.AutoSize = true;
            this.chkIncludeLien.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkIncludeLien.Location = new System.Drawing.Point(128, 120);
            this.chkIncludeLien.Name = "chkIncludeLien";
            this.chkIncludeLien.Size = new System.Drawing.Size(25, 5);
            this.chkIncludeLien.Tag = "chkIncludeLien";
            this.chkIncludeLien.TabIndex = 170;
            this.chkIncludeLien.UseVisualStyleBackColor = false;
            // 
            // chkIncludePenalty
            // 
            this.chkIncludePenalty.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkIncludePenalty.Location = new System.Drawing.Point(10, 95);
            this.chkIncludePenalty.Name = "chkIncludePenalty";
            this.chkIncludePenalty.Size = new System.Drawing.Size(82, 15);
            this.chkIncludePenalty.Tag = "chkIncludePenalty";
            this.chkIncludePenalty.TabIndex = 140;
            this.chkIncludePenalty.DataBindings.DefaultDataSourceUpdateMode = System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged;
            // 
            // chkIncludeInterest
            // 
            this.chkIncludeInterest.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkIncludeInterest.Location = new System.Drawing.Point(10, 120);
            this.chkIncludeInterest.Name = "chkIncludeInterest";
            this.chkIncludeInterest.Size = new System.Drawing.Size(82, 15);
            this.chkIncludeInterest.Tag = "chkIncludeInterest";
            this.chkIncludeInterest.TabIndex = 160;
            this.chkIncludeInterest.DataBindings.DefaultDataSourceUpdateMode = System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged;
            // 
            // chkIncludeShutOff
            // 
            this.chkIncludeShutOff.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkIncludeShutOff.Location = new System.Drawing.Point(128, 95);
            this.chkIncludeShutOff.Name = "chkIncludeShutOff";
            this.chkIncludeShutOff.Size = new System.Drawing.Size(82, 15);
            this.chkIncludeShutOff.Tag = "chkIncludeShutOff";
            this.chkIncludeShutOff.TabIndex = 150;
            this.chkIncludeShutOff.DataBindings.DefaultDataSourceUpdateMode = System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged;
            // 
            // chkIncludeWorkOrder
            // 
            this.chkIncludeWorkOrder.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkIncludeWorkOrder.Location = new System.Drawing.Point(10, 20);
            this.chkIncludeWorkOrder.Name = "chkIncludeWorkOrder";
            this.chkIncludeWorkOrder.Size = new System.Drawing.Size(82, 15);
            this.chkIncludeWorkOrder.Tag = "chkIncludeWorkOrder";
            this.chkIncludeWorkOrder.TabIndex = 80;
            this.chkIncludeWorkOrder.DataBindings.DefaultDataSourceUpdateMode = System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged;
            // 
            // chkIncludeMisc
            // 
            this.chkIncludeMisc.AutoSize = true;
            this.chkIncludeMisc.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkIncludeMisc.Location = new System.Drawing.Point(128, 20);
            this.chkIncludeMisc.Name = "chkIncludeMisc";
            this.chkIncludeMisc.Size = new System.Drawing.Size(77, 18);
            this.chkIncludeMisc.Tag = "chkIncludeMisc";
            this.chkIncludeMisc.TabIndex = 90;
            this.chkIncludeMisc.Text = "Misc fees";
            this.chkIncludeMisc.UseVisualStyleBackColor = false;
            // 
            // chkIncludeNSF
            // 
            this.chkIncludeNSF.AutoSize = true;
            this.chkIncludeNSF.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkIncludeNSF.Location = new System.Drawing.Point(128, 45);
            this.chkIncludeNSF.Name = "chkIncludeNSF";
            this.chkIncludeNSF.Size = new System.Drawing.Size(76, 18);
            this.chkIncludeNSF.Tag = "chkIncludeNSF";
            this.chkIncludeNSF.TabIndex = 110;
            this.chkIncludeNSF.Text = "NSF fees";
            this.chkIncludeNSF.UseVisualStyleBackColor = false;
            // 
            // chkIncludeTax
            // 
            this.chkIncludeTax.AutoSize = true;
            this.chkIncludeTax.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkIncludeTax.Location = new System.Drawing.Point(10, 45);
            this.chkIncludeTax.Name = "chkIncludeTax";
            this.chkIncludeTax.Size = new System.Drawing.Size(73, 18);
            this.chkIncludeTax.Tag = "chkIncludeTax";
            this.chkIncludeTax.TabIndex = 100;
            this.chkIncludeTax.Text = "Tax fees";
            this.chkIncludeTax.UseVisualStyleBackColor = false;
            // 
            // chkIncludeInactiveAcct
            // 
            this.chkIncludeInactiveAcct.AutoSize = true;
            this.chkIncludeInactiveAcct.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkIncludeInactiveAcct.Location = new System.Drawing.Point(128, 70);
            this.chkIncludeInactiveAcct.Name = "chkIncludeInactiveAcct";
            this.chkIncludeInactiveAcct.Size = new System.Drawing.Size(117, 18);
            this.chkIncludeInactiveAcct.Tag = "chkInactiveAccounts";
            this.chkIncludeInactiveAcct.TabIndex = 130;
            this.chkIncludeInactiveAcct.Text = "Inactive accounts";
            this.chkIncludeInactiveAcct.UseVisualStyleBackColor = false;
            // 
            // chkIncludeFinalBill
            // 
            this.chkIncludeFinalBill.AutoSize = true;
            this.chkIncludeFinalBill.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkIncludeFinalBill.Location = new System.Drawing.Point(10, 70);
            this.chkIncludeFinalBill.Name = "chkIncludeFinalBill";
            this.chkIncludeFinalBill.Size = new System.Drawing.Size(74, 18);
            this.chkIncludeFinalBill.Tag = "chkIncludeFinalBill";
            this.chkIncludeFinalBill.TabIndex = 120;
            this.chkIncludeFinalBill.Text = "Final bills";
            this.chkIncludeFinalBill.UseVisualStyleBackColor = false;
            // 
            // chkIncludePenalty
            // 
            this.chkIncludePenalty.AutoSize = true;
            this.chkIncludePenalty.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkIncludePenalty.Location = new System.Drawing.Point(10, 95);
            this.chkIncludePenalty.Name = "chkIncludePenalty";
            this.chkIncludePenalty.Size = new System.Drawing.Size(25, 5);
            this.chkIncludePenalty.Tag = "chkIncludePenalty";
            this.chkIncludePenalty.TabIndex = 140;
            this.chkIncludePenalty.UseVisualStyleBackColor = false;
            // 
            // chkIncludeInterest
            // 
            this.chkIncludeInterest.AutoSize = true;
            this.chkIncludeInterest.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkIncludeInterest.Location = new System.Drawing.Point(10, 120);
            this.chkIncludeInterest.Name = "chkIncludeInterest";
            this.chkIncludeInterest.Size = new System.Drawing.Size(25, 5);
            this.chkIncludeInterest.Tag = "chkIncludeInterest";
            this.chkIncludeInterest.TabIndex = 160;
            this.chkIncludeInterest.UseVisualStyleBackColor = false;
            // 
            // chkIncludeShutOff
            // 
            this.chkIncludeShutOff.AutoSize = true;
            this.chkIncludeShutOff.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkIncludeShutOff.Location = new System.Drawing.Point(128, 95);
            this.chkIncludeShutOff.Name = "chkIncludeShutOff";
            this.chkIncludeShutOff.Size = new System.Drawing.Size(25, 5);
            this.chkIncludeShutOff.Tag = "chkIncludeShutOff";
            this.chkIncludeShutOff.TabIndex = 150;
            this.chkIncludeShutOff.UseVisualStyleBackColor = false;
            // 
            // chkIncludeWorkOrder
            // 
            this.chkIncludeWorkOrder.AutoSize = true;
            this.chkIncludeWorkOrder.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkIncludeWorkOrder.Location = new System.Drawing.Point(10, 20);
            this.chkIncludeWorkOrder.Name = "chkIncludeWorkOrder";
            this.chkIncludeWorkOrder.Size = new System.Drawing.Size(25, 5);
            this.chkIncludeWorkOrder.Tag = "chkIncludeWorkOrder";
            this.chkIncludeWorkOrder.TabIndex = 80;
            this.chkIncludeWorkOrder.UseVisualStyleBackColor = false;
            //
            // chkIncludeLate
            //
            this.chkIncludeLate.AutoSize = true;
            this.chkIncludeLate.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkIncludeLate.Location = new System.Drawing.Point(10, 20);
            this.chkIncludeLate.Name = "chkIncludeLate";
            this.chkIncludeLate.Size = new System.Drawing.Size(70, 15);
            this.chkIncludeLate.Tag = "chkIncludeLate";
            this.chkIncludeLate.TabIndex = 80;
            this.chkIncludeLate.Text = "Late fees";
            this.chkIncludeLate.UseVisualStyleBackColor = false;


            // 
            // chkIncludeServiceFee
            // 
            this.chkIncludeServiceFee.AutoSize = true;
            this.chkIncludeServiceFee.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkIncludeServiceFee.Location = new System.Drawing.Point(128, 145);
            this.chkIncludeServiceFee.Name = "chkIncludeServiceFee";
            this.chkIncludeServiceFee.Size = new System.Drawing.Size(82, 15);
            this.chkIncludeServiceFee.Tag = "chkIncludeServiceFee";
            this.chkIncludeServiceFee.TabIndex = 181;
            this.chkIncludeServiceFee.Text = "Service Fee";
            this.chkIncludeServiceFee.UseVisualStyleBackColor = false;
            // 
            // EditCollectionCode
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(421, 345);
            this.Controls.Add(this.tabCollectionsCode);
            this.Name = "EditCollectionCode";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Tag = "EditCollectionCode";
            this.Text = "Edit Collection Code";
            this.Controls.SetChildIndex(this.tabCollectionsCode, 0);
            this.Controls.SetChildIndex(this.ocgOKCancel, 0);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).EndInit();
            this.tabCollectionsCode.ResumeLayout(false);
            this.tpgCodeDetail.ResumeLayout(false);
            this.grpMinimumCriteria.ResumeLayout(false);
            this.grpCodedetails.ResumeLayout(false);
            this.grpCodedetails.PerformLayout();
            this.tpgInclusions.ResumeLayout(false);
            this.grpIncludeInCalculation.ResumeLayout(false);
            this.grpIncludeInCalculation.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion

        #region Save

        /// <summary>
        /// Save collections to the DB. Insert/ Update
        /// </summary>
        protected override bool Save()
        {
            // Each audit column is added to the first table only when missing, so saving twice
            // does not try to add a column that already exists. The values always go into row 0,
            // because the dialog edits a single record.
            try
            {
                // Add UserAltered, CompanyID
                if (!((DataSet)DataSource).Tables[0].Columns.Contains("UserAltered"))
                {
                    ((DataSet)DataSource).Tables[0].Columns.Add(new DataColumn("UserAltered", typeof(int)));
                }
                ((DataSet)DataSource).Tables[0].Rows[0]["UserAltered"] = NORDABEX.UMS.Client.Common.NORDABEXInit.UserIDNo;

                // The company comes from the client's session settings, not from the form, so a
                // record is always saved under the company the user is working in.
                if (!((DataSet)DataSource).Tables[0].Columns.Contains("CompanyID"))
                {
                    ((DataSet)DataSource).Tables[0].Columns.Add(new DataColumn("CompanyID", typeof(int)));
                }
                ((DataSet)DataSource).Tables[0].Rows[0]["CompanyID"] = NORDABEXInit.CompanyID;

                // Add Mode
                if (!((DataSet)DataSource).Tables[0].Columns.Contains("Mode"))
                {
                    ((DataSet)DataSource).Tables[0].Columns.Add(new DataColumn("Mode", typeof(int)));
                }

                // Add DateAltered
                if (!((DataSet)DataSource).Tables[0].Columns.Contains("DateAltered"))
                {
                    ((DataSet)DataSource).Tables[0].Columns.Add(new DataColumn("DateAltered", typeof(DateTime)));
                }

                // Decide mode
                if (dtbCollections.Rows.Count > 0)
                {
                    // On the edit path only the Mode column is filled, with the EDIT enum value.
                    // DateAltered is left as it is, and the whole data set is serialized to XML
                    // for the remote EditCollection call.
                    this.FormMode = NordabexFormModeType.EDIT;
                    ((DataSet)DataSource).Tables[0].Rows[0]["Mode"] = (int)NordabexFormModeType.EDIT;
                    // RemoteObjects.Invoke supplies an ICompany proxy to the lambda. Any exception
                    // it throws is caught below, so the method returns false instead of closing
                    // the dialog.
                    RemoteObjects.Invoke<ICompany>((objCompany) =>
                    {
                        objCompany.EditCollection(this.GetXML());
                    });
                }
                else
                {
                    // On the add path the Mode column is left unset and DateAltered is stamped
                    // with the local clock before the XML is sent to CreateCollection.
                    this.FormMode = NordabexFormModeType.ADD;
                    ((DataSet)DataSource).Tables[0].Rows[0]["DateAltered"] = DateTime.Now;
                    RemoteObjects.Invoke<ICompany>((objCompany) =>
                    {
                        objCompany.CreateCollection(this.GetXML());
                    });
                }
                // True is reached only when the remote call returned without throwing.
                return true;
            }
            catch (FacadeException fx)
            {
                // Facade errors are formatted with the form and its error provider passed in.
                // Other exceptions use the generic exception formatting below.
                System.Windows.Forms.MessageBox.Show(this, Common.CustomMessage.Get(fx, this.eprValidate, this), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(this, Common.CustomMessage.Get(ex, Utils.Enumerations.ErrorType.Exception), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }
        #endregion

        #region Load
        /// <summary>
        /// Loads all the fields with default values for InsertMode
        /// </summary>
        private void LoadDefaultValues()
        {
            try
            {
                this.ltgCollectionCode.TextBoxText = string.Empty;
                this.ltgCollection.TextBoxText = string.Empty;
                this.chkIncludeLate.Checked = false;
                this.chkIncludeTax.Checked = false;
                this.chkIncludeFinalBill.Checked = false;
                this.chkIncludeMisc.Checked = false;
                this.chkIncludeNSF.Checked = false; ;
                this.chkIncludeInactiveAcct.Checked = false;
                this.chkIncludeDeferredCharges.Checked = false;

            }
            catch (FacadeException fx)
            {
                System.Windows.Forms.MessageBox.Show(this, fx.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(this, Common.CustomMessage.Get(ex, Utils.Enumerations.ErrorType.Exception), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        /// <summary>
        /// Converts all the labels to be displayed in Upper Case for a user setting
        /// </summary>
        private void DisplayTextInUpperCase()
        {
            // Only the collection code box is switched to upper-case entry. CharacterCasing
            // converts letters as they are typed, so the stored code follows the user setting.
            if (Common.NORDABEXInit.IsTextUpperCase)
            {
                this.ltgCollectionCode.NordabexTextBox.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            }
        }

        /// <summary>
        /// Load Edit Collectaion Code form data
        /// </summary>
        /// <returns></returns>
        public override bool PreLoadData()
        {
            // Stays 0 unless the caller passed a row to edit.
            int collectionsID = 0;
            try
            {
                // Display labels in upper case if user setting
                DisplayTextInUpperCase();

                // Fetch the collections of the company
                dtbCollections = RemoteObjects.Invoke<ICompany, DataTable>((objCompany) =>
                {
                    return objCompany.FetchCollection(NORDABEXInit.CompanyID);
                });

                // The caller's DataSource is treated as a table, and its first row supplies
                // CollectionsID. For example, a passed row with CollectionsID 12 leads to
                // FetchCollectionCode(12), and if that returns rows the form opens in edit mode.
                if (this.DataSource != null && (System.Data.DataTable) this.DataSource != null && ((System.Data.DataTable)DataSource).Rows.Count > 0)
                {
                    dtbCollections = (System.Data.DataTable)this.DataSource;
                    collectionsID = Convert.ToInt32(dtbCollections.Rows[0]["CollectionsID"]);
                    dtbCollections = RemoteObjects.Invoke<ICompany, DataTable>((objCompany) =>
                    {
                        return objCompany.FetchCollectionCode(collectionsID);
                    });
                }
                else
                {
                    // With no row passed in, an empty table is used so that the check below
                    // selects add mode.
                    dtbCollections = new DataTable();
                }

                // An empty result means add mode. Without a passed row, the table is emptied
                // above, so the form opens in add mode.
                if (dtbCollections.Rows.Count == 0)
                {
                    // BuildDataSource creates a data set whose first table has a row at index 0,
                    // which is why the IsDefault column can be written immediately.
                    this.FormMode = NordabexFormModeType.ADD;
                    // AcceptChanges marks the freshly built row as unchanged, so the initial
                    // IsDefault value is not counted as a pending edit.
                    this.BuildDataSource();
                    ((DataSet)DataSource).Tables[0].Rows[0]["IsDefault"] = IsDefault;
                    ((DataSet)DataSource).AcceptChanges();
                }
                else
                {
                    // The fetched table replaces the caller's data source, and the bindings
                    // connect its columns to the controls.
                    this.FormMode = NordabexFormModeType.EDIT;
                    this.DataSource = dtbCollections;
                    this.SetDataBindings();
                }

                // Both modes end by applying the caller's default flags to the check box, so in
                // edit mode the caller's value overrides whatever the binding has shown.
                chkIsDefault.Checked = IsDefault;
                chkIsDefault.Enabled = IsDefaultEnabled;

                return true;
            }
            catch (FacadeException fx)
            {
                // A failed load shows the facade message as it is and returns false, in the same
                // way as the generic exception path below.
                System.Windows.Forms.MessageBox.Show(this, fx.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(this, Common.CustomMessage.Get(ex, Utils.Enumerations.ErrorType.Exception), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }
    }
}
