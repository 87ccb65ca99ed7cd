/*
 * Lets the user create or edit one NSF fee record: code, description, fixed amount, fee percent,
 * comparison method, default flag, GL code choice and five tax code selections, spread over two
 * tabs. PreLoadData fills the comparison-method, GL and tax combos from remote calls.
 * GetNSFTaxDetails then fetches the record for the id in the first DataSource row, picks FormMode
 * 1 or 2 by whether rows came back, and binds the controls. Save writes audit and GL columns into
 * the first row and sends GetXML() to CreateNSF or EditNSF depending on FormMode. The load code
 * and the checkbox handler keep the use-from-charge flag and IsGLCodeEnabled as opposites, and
 * together they decide whether the GL combo and its lookup button are enabled and mandatory.
 */
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Button;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.GroupBox;
using NORDABEX.UMS.FWK.UI.TabControl;
using NORDABEX.UMS.FWK.UI.TabPage;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ClientCommon = NORDABEX.UMS.Client.Common;
using ClientUtils = NORDABEX.UMS.Client.Utils;

namespace NORDABEX.UMS.Client.Forms.Company
{
    /// <summary>
    /// Hooks into the base edit form through the PreLoadData and Save overrides and through its
    /// DataSource, FormMode, SetDataBindings and NotifyStateChange members.
    /// </summary>
    public class EditNSFCode : NordabexBaseEditForm
    {
        #region "Private Const Members"

        private NordabexTabPage tpgFeeDetails;
        private NordabexTabPage tpgTaxDetails;
        private NordabexTabControl tabEditNSF;
        private NordabexGroupBox grpNSFDetails;
        private NordabexLblStrTxtGrp ltgNSFCode;
        private NordabexGroupBox grpTaxes;
        private NordabexLblCurTxtGrp ltgNSFCost;
        private NordabexLblStrTxtGrp ltgNSF;
        private NordabexGroupBox grpGeneralLedger;
        private NordabexLblComboGrp lcgGLCodeID;
        /// <summary>
        /// Rows bound to lcgGLCodeID. They are first taken from the CodeGroup table of the
        /// prepopulate data set, then replaced by LoadGLCodeGroup after a GL code is added;
        /// RefreshGLCodes reads its maximum GLCodeID.
        /// </summary>
        private DataTable dtbGLCodeDetails;
        private NordabexButtonBase btnGlCodeLookUp;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkUseGLCodeGroupFromCharge;
        /// <summary>
        /// Backing field for GLCodeID; the save path takes the GL code from the combo selection,
        /// not from this field.
        /// </summary>
        private int intGLCodeID;
        /// <summary>
        /// Record table returned by FetchNSFFee and assigned to DataSource; the load code indexes
        /// only its first row.
        /// </summary>
        private DataTable dtbNSFDetails = new DataTable();
        /// <summary>
        /// Lookup tables from NSFPrePopulate, read by the names City, CodeGroup, Federal, County,
        /// State and Other.
        /// </summary>
        private DataSet dsNsf = new DataSet();
        private IContainer components;
        private NordabexLblComboGrp lcgOtherTaxID;
        private NordabexLblComboGrp lcgFederalTaxID;
        private NordabexLblComboGrp lcgStateTaxID;
        private NordabexLblComboGrp lcgCountyTaxID;
        private NordabexButtonBase btnCountytx;
        private NordabexButtonBase btnCitytx;
        private NordabexButtonBase btnStatetx;
        private NordabexButtonBase btnFedtx;
        private NordabexButtonBase btnOthertx;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkIsDefault;
        private NordabexLblComboGrp lcgCityTaxID;
        private int intNSFID;
        /// <summary>
        /// Caller-supplied default flag, written into a new row's IsDefault column and shown in
        /// chkIsDefault in both modes.
        /// </summary>
        private bool blnIsDefault;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDecTxtGrp ltgNSFPercentage;
        private NORDABEX.UMS.FWK.UI.TextBox.DecimalTextBox NordabexTextBox;
        private NORDABEX.UMS.FWK.UI.Label.NordabexLabel NordabexLabel;
        private NORDABEX.UMS.FWK.UI.Label.NordabexLabel lblMandatory;
        /// <summary>
        /// Comparison-method combo, bound with CCM as the display member and CCMID as the value;
        /// new records start on its first item.
        /// </summary>
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgCCMID;
        private NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo NordabexCombo;
        /// <summary>
        /// Decides whether chkIsDefault can be changed; it is applied once, near the end of
        /// GetNSFTaxDetails.
        /// </summary>
        private bool blnIsDefaultEnabled;
        /// <summary>
        /// Once loading or the checkbox handler has run, this is the inverse of the use-from-charge
        /// flag and gates the GL combo, its lookup button and the GL mandatory rule.
        /// </summary>
        private bool blnIsGLCodeEnabled;
        /// <summary>
        /// Whether the GL code comes from the charge instead of lcgGLCodeID. It starts true in the
        /// constructor, is replaced by the record's UseGLCodeFromCharge value on load, and is
        /// written back on save.
        /// </summary>
        private bool blnUseGLCodeGroupFromCharge;

        #endregion "Private Const Members"

        #region "Constructor"

        public EditNSFCode()
        {
            // Default used until a record is loaded; PreLoadData copies it into the checkbox, and
            // GetNSFTaxDetails then overwrites it from the fetched row.
            UseGLCodeGroupFromCharge = true;
            // Errors while building controls are shown in a message box rather than thrown, so
            // construction carries on to the CancelButton assignment below.
            try
            {
                InitializeComponent();
            }
            catch (FacadeException objException)
            {
                System.Windows.Forms.MessageBox.Show(base.Owner, objException.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception objExp)
            {
                System.Windows.Forms.MessageBox.Show(base.Owner, ClientCommon.CustomMessage.Get(objExp), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            //For FWK.UI Form CancelButton Property being inactive
            this.CancelButton = ocgOKCancel.NordabexCancelBtn;
        }

        #endregion "Constructor"

        #region "Dispose"

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                    // The lookup data set and the record table are released together with the
                    // designer container; the null checks guard fields that the load code
                    // reassigns from remote-call results.
                    if (dsNsf != null)
                    {
                        dsNsf.Dispose();
                    }
                    if (dtbNSFDetails != null)
                    {
                        dtbNSFDetails.Dispose();
                    }
                }
            }
            base.Dispose(disposing);
        }

        #endregion "Dispose"

        #region "Properties"

        /// <summary>
        /// Property to get or set NSFID
        /// </summary>
        public int NSFID
        {
            // Only stored; GetNSFTaxDetails takes the id to fetch from the NSFID column of the
            // DataSource's first row, not from this property.
            get
            {
                return intNSFID;
            }
            set
            {
                intNSFID = value;
            }
        }

        /// <summary>
        /// Property to get or set - IsDefault
        /// </summary>
        public bool IsDefault
        {
            get
            {
                return blnIsDefault;
            }
            set
            {
                blnIsDefault = value;
            }
        }

        /// <summary>
        /// Property to disable or enable checkbox
        /// </summary>
        public bool IsDefaultEnabled
        {
            // Read only in GetNSFTaxDetails, so setting it after loading has no effect on the
            // checkbox.
            get
            {
                return this.blnIsDefaultEnabled;
            }
            set
            {
                this.blnIsDefaultEnabled = value;
            }
        }

        /// <summary>
        /// Property to disable or enable GL Code
        /// </summary>
        public bool IsGLCodeEnabled
        {
            // Setting this alone changes no control; the load code and the checkbox handler copy
            // it into the GL combo and lookup button.
            get
            {
                return this.blnIsGLCodeEnabled;
            }
            set
            {
                this.blnIsGLCodeEnabled = value;
            }
        }

        /// <summary>
        /// Setting this does not touch the checkbox; PreLoadData and GetNSFTaxDetails copy the
        /// value into chkUseGLCodeGroupFromCharge.
        /// </summary>
        public bool UseGLCodeGroupFromCharge
        {
            get
            {
                return blnUseGLCodeGroupFromCharge;
            }
            set
            {
                blnUseGLCodeGroupFromCharge = value;
            }
        }

        /// <summary>
        /// Property to get or set GLGroupID
        /// </summary>
        public int GLCodeID
        {
            get
            {
                return intGLCodeID;
            }
            set
            {
                intGLCodeID = value;
            }
        }

        #endregion "Properties"

        #region "Component Designer generated code"

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tabEditNSF = new NORDABEX.UMS.FWK.UI.TabControl.NordabexTabControl(this.components);
            this.tpgFeeDetails = new NORDABEX.UMS.FWK.UI.TabPage.NordabexTabPage(this.components);
            this.grpNSFDetails = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.lcgCCMID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.NordabexCombo = new NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo(this.components);
            this.ltgNSFPercentage = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDecTxtGrp();
            this.chkIsDefault = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.ltgNSFCost = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCurTxtGrp();
            this.ltgNSF = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.ltgNSFCode = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.NordabexTextBox = new NORDABEX.UMS.FWK.UI.TextBox.DecimalTextBox(this.components);
            this.NordabexLabel = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
            this.lblMandatory = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
            this.grpGeneralLedger = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.lcgGLCodeID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.btnGlCodeLookUp = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.chkUseGLCodeGroupFromCharge = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.tpgTaxDetails = new NORDABEX.UMS.FWK.UI.TabPage.NordabexTabPage(this.components);
            this.grpTaxes = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.btnCitytx = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.btnStatetx = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.btnCountytx = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.btnOthertx = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.btnFedtx = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.lcgOtherTaxID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.lcgFederalTaxID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.lcgStateTaxID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.lcgCountyTaxID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.lcgCityTaxID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
            this.tpgFeeDetails.SuspendLayout();
            this.grpNSFDetails.SuspendLayout();
            this.lcgCCMID.SuspendLayout();
            this.grpGeneralLedger.SuspendLayout();
            this.tpgTaxDetails.SuspendLayout();
            this.grpTaxes.SuspendLayout();
            this.SuspendLayout();
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.Location = new System.Drawing.Point(176, 305);
            this.ocgOKCancel.Name = "ocgOKCancel";
            this.ocgOKCancel.TabIndex = 100;
            // 
            // tabEditNSF
            // 
            this.tabEditNSF.Controls.Add(this.tpgFeeDetails);
            this.tabEditNSF.Controls.Add(this.tpgTaxDetails);
            this.tabEditNSF.ItemSize = new System.Drawing.Size(0, 18);
            this.tabEditNSF.Location = new System.Drawing.Point(10, 10);
            this.tabEditNSF.Name = "tabEditNSF";
            this.tabEditNSF.SelectedIndex = 0;
            this.tabEditNSF.Size = new System.Drawing.Size(321, 365);
            this.tabEditNSF.TabIndex = 1;
            this.tabEditNSF.Tag = "tabEditNSF";
            // 
            // tpgTaxDetails
            // 
            this.tpgTaxDetails.Controls.Add(this.grpTaxes);
            this.tpgTaxDetails.Location = new System.Drawing.Point(4, 22);
            this.tpgTaxDetails.Name = "tpgTaxDetails";
            this.tpgTaxDetails.Size = new System.Drawing.Size(313, 249);
            this.tpgTaxDetails.TabIndex = 1;
            // 
            // grpTaxes
            // 
            this.grpTaxes.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpTaxes.Controls.Add(this.btnCitytx);
            this.grpTaxes.Controls.Add(this.btnStatetx);
            this.grpTaxes.Controls.Add(this.btnCountytx);
            this.grpTaxes.Controls.Add(this.btnOthertx);
            this.grpTaxes.Controls.Add(this.btnFedtx);
            this.grpTaxes.Controls.Add(this.lcgOtherTaxID);
            this.grpTaxes.Controls.Add(this.lcgFederalTaxID);
            this.grpTaxes.Controls.Add(this.lcgStateTaxID);
            this.grpTaxes.Controls.Add(this.lcgCountyTaxID);
            this.grpTaxes.Controls.Add(this.lcgCityTaxID);
            this.grpTaxes.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpTaxes.Location = new System.Drawing.Point(10, 20);
            this.grpTaxes.Name = "grpTaxes";
            this.grpTaxes.Size = new System.Drawing.Size(294, 161);
            this.grpTaxes.TabIndex = 90;
            this.grpTaxes.TabStop = false;
            this.grpTaxes.Tag = "grpTaxDetail";
            this.grpTaxes.Text = "Tax codes";
            this.grpTaxes.ViewEnabled = false;
            // 
            // btnCitytx
            // 
            this.btnCitytx.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(212)))), ((int)(((byte)(208)))), ((int)(((byte)(200)))));
            this.btnCitytx.ForeColor = System.Drawing.Color.Yellow;
            this.btnCitytx.Location = new System.Drawing.Point(105, 35);
            this.btnCitytx.Name = "btnCitytx";
            this.btnCitytx.Size = new System.Drawing.Size(24, 23);
            this.btnCitytx.TabStop = false;
            this.btnCitytx.ActivityForm = UMSActivity.ADD;
            this.btnCitytx.BackColor = System.Drawing.Color.Transparent;
            this.btnCitytx.FlatAppearance.BorderSize = 0;
            this.btnCitytx.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnCitytx.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnCitytx.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCitytx.Image = global::NORDABEX.UMS.FWK.UI.Properties.Resources.add_24;
            this.btnCitytx.UseVisualStyleBackColor = false;
            this.btnCitytx.Click += new System.EventHandler(this.btnCitytx_Click);
            // 
            // btnStatetx
            // 
            this.btnStatetx.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(212)))), ((int)(((byte)(208)))), ((int)(((byte)(200)))));
            this.btnStatetx.ForeColor = System.Drawing.Color.Yellow;
            this.btnStatetx.Location = new System.Drawing.Point(105, 129);
            this.btnStatetx.Name = "btnStatetx";
            this.btnStatetx.Size = new System.Drawing.Size(24, 23);
            this.btnStatetx.TabStop = false;
            this.btnStatetx.ActivityForm = UMSActivity.ADD;
            this.btnStatetx.BackColor = System.Drawing.Color.Transparent;
            this.btnStatetx.FlatAppearance.BorderSize = 0;
            this.btnStatetx.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnStatetx.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnStatetx.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnStatetx.Image = global::NORDABEX.UMS.FWK.UI.Properties.Resources.add_24;
            this.btnStatetx.UseVisualStyleBackColor = false;
            this.btnStatetx.Click += new System.EventHandler(this.btnCitytx_Click);
            // 
            // btnCountytx
            // 
            this.btnCountytx.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(212)))), ((int)(((byte)(208)))), ((int)(((byte)(200)))));
            this.btnCountytx.ForeColor = System.Drawing.Color.Yellow;
            this.btnCountytx.Location = new System.Drawing.Point(105, 82);
            this.btnCountytx.Name = "btnCountytx";
            this.btnCountytx.Size = new System.Drawing.Size(24, 23);
            this.btnCountytx.TabStop = false;
            this.btnCountytx.ActivityForm = UMSActivity.ADD;
            this.btnCountytx.BackColor = System.Drawing.Color.Transparent;
            this.btnCountytx.FlatAppearance.BorderSize = 0;
            this.btnCountytx.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnCountytx.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnCountytx.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCountytx.Image = global::NORDABEX.UMS.FWK.UI.Properties.Resources.add_24;
            this.btnCountytx.UseVisualStyleBackColor = false;
            this.btnCountytx.Click += new System.EventHandler(this.btnCitytx_Click);
            // 
            // btnOthertx
            // 
            this.btnOthertx.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(212)))), ((int)(((byte)(208)))), ((int)(((byte)(200)))));
            this.btnOthertx.ForeColor = System.Drawing.Color.Yellow;
            this.btnOthertx.Location = new System.Drawing.Point(248, 82);
            this.btnOthertx.Name = "btnOthertx";
            this.btnOthertx.Size = new System.Drawing.Size(24, 23);
            this.btnOthertx.TabStop = false;
            this.btnOthertx.ActivityForm = UMSActivity.ADD;
            this.btnOthertx.BackColor = System.Drawing.Color.Transparent;
            this.btnOthertx.FlatAppearance.BorderSize = 0;
            this.btnOthertx.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnOthertx.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnOthertx.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOthertx.Image = global::NORDABEX.UMS.FWK.UI.Properties.Resources.add_24;
            this.btnOthertx.UseVisualStyleBackColor = false;
            this.btnOthertx.Click += new System.EventHandler(this.btnCitytx_Click);
            // 
            // btnFedtx
            // 
            this.btnFedtx.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(212)))), ((int)(((byte)(208)))), ((int)(((byte)(200)))));
            this.btnFedtx.ForeColor = System.Drawing.Color.Yellow;
            this.btnFedtx.Location = new System.Drawing.Point(248, 35);
            this.btnFedtx.Name = "btnFedtx";
            this.btnFedtx.Size = new System.Drawing.Size(24, 23);
            this.btnFedtx.TabStop = false;
            this.btnFedtx.ActivityForm = UMSActivity.ADD;
            this.btnFedtx.BackColor = System.Drawing.Color.Transparent;
            this.btnFedtx.FlatAppearance.BorderSize = 0;
            this.btnFedtx.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnFedtx.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnFedtx.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFedtx.Image = global::NORDABEX.UMS.FWK.UI.Properties.Resources.add_24;
            this.btnFedtx.UseVisualStyleBackColor = false;
            this.btnFedtx.Click += new System.EventHandler(this.btnCitytx_Click);
            //
            // lcgOtherTaxID
            // 
            this.lcgOtherTaxID.AddBlankRow = false;
            this.lcgOtherTaxID.ComboBoxCausesValidation = true;
            this.lcgOtherTaxID.ComboBoxDataSource = null;
            this.lcgOtherTaxID.ComboBoxDescriptionMember = "";
            this.lcgOtherTaxID.ComboBoxDisplayMember = "";
            this.lcgOtherTaxID.ComboBoxEnabled = true;
            this.lcgOtherTaxID.ComboBoxItemHeight = 13;
            this.lcgOtherTaxID.ComboBoxMaxDropDownItems = 8;
            this.lcgOtherTaxID.ComboBoxMaxLength = 0;
            this.lcgOtherTaxID.ComboBoxSelectedIndex = -1;
            this.lcgOtherTaxID.ComboBoxSelectedItem = null;
            this.lcgOtherTaxID.ComboBoxSelectedText = "";
            this.lcgOtherTaxID.ComboBoxSelectedValue = null;
            this.lcgOtherTaxID.ComboBoxShowDescription = false;
            this.lcgOtherTaxID.ComboBoxSorted = false;
            this.lcgOtherTaxID.ComboBoxText = "";
            this.lcgOtherTaxID.ComboBoxValueMember = "";
            this.lcgOtherTaxID.ComboBoxWidth = 90;
            this.lcgOtherTaxID.IsRequired = false;
            this.lcgOtherTaxID.LabelAlign = NordabexLblComboGrp.LabelAlignment.MiddleLeft;
            this.lcgOtherTaxID.LabelText = "Other:";
            this.lcgOtherTaxID.LabelWidth = 36;
            this.lcgOtherTaxID.Location = new System.Drawing.Point(150, 67);
            this.lcgOtherTaxID.Name = "lcgOtherTaxID";
            this.lcgOtherTaxID.Size = new System.Drawing.Size(90, 37);
            this.lcgOtherTaxID.TabIndex = 210;
            this.lcgOtherTaxID.ComboBoxTabIndex = 10;
            this.lcgOtherTaxID.Tag = "lcgOtherTax";
            this.lcgOtherTaxID.ViewEnabled = false;
            //
            // lcgFederalTaxID
            // 
            this.lcgFederalTaxID.AddBlankRow = false;
            this.lcgFederalTaxID.ComboBoxCausesValidation = true;
            this.lcgFederalTaxID.ComboBoxDataSource = null;
            this.lcgFederalTaxID.ComboBoxDescriptionMember = "";
            this.lcgFederalTaxID.ComboBoxDisplayMember = "";
            this.lcgFederalTaxID.ComboBoxEnabled = true;
            this.lcgFederalTaxID.ComboBoxItemHeight = 13;
            this.lcgFederalTaxID.ComboBoxMaxDropDownItems = 8;
            this.lcgFederalTaxID.ComboBoxMaxLength = 0;
            this.lcgFederalTaxID.ComboBoxSelectedIndex = -1;
            this.lcgFederalTaxID.ComboBoxSelectedItem = null;
            this.lcgFederalTaxID.ComboBoxSelectedText = "";
            this.lcgFederalTaxID.ComboBoxSelectedValue = null;
            this.lcgFederalTaxID.ComboBoxShowDescription = false;
            this.lcgFederalTaxID.ComboBoxSorted = false;
            this.lcgFederalTaxID.ComboBoxText = "";
            this.lcgFederalTaxID.ComboBoxValueMember = "";
            this.lcgFederalTaxID.ComboBoxWidth = 90;
            this.lcgFederalTaxID.IsRequired = false;
            this.lcgFederalTaxID.LabelAlign = NordabexLblComboGrp.LabelAlignment.MiddleLeft;
            this.lcgFederalTaxID.LabelText = "Federal:";
            this.lcgFederalTaxID.LabelWidth = 45;
            this.lcgFederalTaxID.Location = new System.Drawing.Point(150, 20);
            this.lcgFederalTaxID.Name = "lcgFederalTaxID";
            this.lcgFederalTaxID.Size = new System.Drawing.Size(90, 37);
            this.lcgFederalTaxID.TabIndex = 190;
            this.lcgFederalTaxID.ComboBoxTabIndex = 9;
            this.lcgFederalTaxID.Tag = "lcgFederalTax";
            this.lcgFederalTaxID.ViewEnabled = false;
            //
            // lcgStateTaxID
            // 
            this.lcgStateTaxID.AddBlankRow = false;
            this.lcgStateTaxID.ComboBoxCausesValidation = true;
            this.lcgStateTaxID.ComboBoxDataSource = null;
            this.lcgStateTaxID.ComboBoxDescriptionMember = "";
            this.lcgStateTaxID.ComboBoxDisplayMember = "";
            this.lcgStateTaxID.ComboBoxEnabled = true;
            this.lcgStateTaxID.ComboBoxItemHeight = 13;
            this.lcgStateTaxID.ComboBoxMaxDropDownItems = 8;
            this.lcgStateTaxID.ComboBoxMaxLength = 0;
            this.lcgStateTaxID.ComboBoxSelectedIndex = -1;
            this.lcgStateTaxID.ComboBoxSelectedItem = null;
            this.lcgStateTaxID.ComboBoxSelectedText = "";
            this.lcgStateTaxID.ComboBoxSelectedValue = null;
            this.lcgStateTaxID.ComboBoxShowDescription = false;
            this.lcgStateTaxID.ComboBoxSorted = false;
            this.lcgStateTaxID.ComboBoxText = "";
            this.lcgStateTaxID.ComboBoxValueMember = "";
            this.lcgStateTaxID.ComboBoxWidth = 90;
            this.lcgStateTaxID.IsRequired = false;
            this.lcgStateTaxID.LabelAlign = NordabexLblComboGrp.LabelAlignment.MiddleLeft;
            this.lcgStateTaxID.LabelText = "State:";
            this.lcgStateTaxID.LabelWidth = 35;
            this.lcgStateTaxID.Location = new System.Drawing.Point(10, 114);
            this.lcgStateTaxID.Name = "lcgStateTaxID";
            this.lcgStateTaxID.Size = new System.Drawing.Size(90, 37);
            this.lcgStateTaxID.TabIndex = 180;
            this.lcgStateTaxID.ComboBoxTabIndex = 8;
            this.lcgStateTaxID.Tag = "lcgStateTax";
            this.lcgStateTaxID.ViewEnabled = false;
            //
            // lcgCountyTaxID
            // 
            this.lcgCountyTaxID.AddBlankRow = false;
            this.lcgCountyTaxID.ComboBoxCausesValidation = true;
            this.lcgCountyTaxID.ComboBoxDataSource = null;
            this.lcgCountyTaxID.ComboBoxDescriptionMember = "";
            this.lcgCountyTaxID.ComboBoxDisplayMember = "";
            this.lcgCountyTaxID.ComboBoxEnabled = true;
            this.lcgCountyTaxID.ComboBoxItemHeight = 13;
            this.lcgCountyTaxID.ComboBoxMaxDropDownItems = 8;
            this.lcgCountyTaxID.ComboBoxMaxLength = 0;
            this.lcgCountyTaxID.ComboBoxSelectedIndex = -1;
            this.lcgCountyTaxID.ComboBoxSelectedItem = null;
            this.lcgCountyTaxID.ComboBoxSelectedText = "";
            this.lcgCountyTaxID.ComboBoxSelectedValue = null;
            this.lcgCountyTaxID.ComboBoxShowDescription = false;
            this.lcgCountyTaxID.ComboBoxSorted = false;
            this.lcgCountyTaxID.ComboBoxText = "";
            this.lcgCountyTaxID.ComboBoxValueMember = "";
            this.lcgCountyTaxID.ComboBoxWidth = 90;
            this.lcgCountyTaxID.IsRequired = false;
            this.lcgCountyTaxID.LabelAlign = NordabexLblComboGrp.LabelAlignment.MiddleLeft;
            this.lcgCountyTaxID.LabelText = "County:";
            this.lcgCountyTaxID.LabelWidth = 43;
            this.lcgCountyTaxID.Location = new System.Drawing.Point(10, 67);
            this.lcgCountyTaxID.Name = "lcgCountyTaxID";
            this.lcgCountyTaxID.Size = new System.Drawing.Size(90, 37);
            this.lcgCountyTaxID.TabIndex = 170;
            this.lcgCountyTaxID.Tag = "lcgCountyTax";
            this.lcgCountyTaxID.ViewEnabled = false;
            this.lcgCountyTaxID.ComboBoxTabIndex = 7;
            //
            // lcgCityTaxID
            // 
            this.lcgCityTaxID.AddBlankRow = false;
            this.lcgCityTaxID.ComboBoxCausesValidation = true;
            this.lcgCityTaxID.ComboBoxDataSource = null;
            this.lcgCityTaxID.ComboBoxDescriptionMember = "";
            this.lcgCityTaxID.ComboBoxDisplayMember = "";
            this.lcgCityTaxID.ComboBoxEnabled = true;
            this.lcgCityTaxID.ComboBoxItemHeight = 13;
            this.lcgCityTaxID.ComboBoxMaxDropDownItems = 8;
            this.lcgCityTaxID.ComboBoxMaxLength = 0;
            this.lcgCityTaxID.ComboBoxSelectedIndex = -1;
            this.lcgCityTaxID.ComboBoxSelectedItem = null;
            this.lcgCityTaxID.ComboBoxSelectedText = "";
            this.lcgCityTaxID.ComboBoxSelectedValue = null;
            this.lcgCityTaxID.ComboBoxShowDescription = false;
            this.lcgCityTaxID.ComboBoxSorted = false;
            this.lcgCityTaxID.ComboBoxText = "";
            this.lcgCityTaxID.ComboBoxValueMember = "";
            this.lcgCityTaxID.ComboBoxWidth = 90;
            this.lcgCityTaxID.IsRequired = false;
            this.lcgCityTaxID.LabelAlign = NordabexLblComboGrp.LabelAlignment.MiddleLeft;
            this.lcgCityTaxID.LabelText = "City:";
            this.lcgCityTaxID.LabelWidth = 27;
            this.lcgCityTaxID.Location = new System.Drawing.Point(10, 20);
            this.lcgCityTaxID.Name = "lcgCityTaxID";
            this.lcgCityTaxID.Size = new System.Drawing.Size(90, 37);
            this.lcgCityTaxID.TabIndex = 160;
            this.lcgCityTaxID.Tag = "lcgCityTax";
            this.lcgCityTaxID.ViewEnabled = false;
            this.lcgCityTaxID.ComboBoxTabIndex = 6;
            // 
            // tpgFeeDetails
            // 
            this.tpgFeeDetails.Controls.Add(this.grpNSFDetails);
            this.tpgFeeDetails.Controls.Add(this.grpGeneralLedger);
            this.tpgFeeDetails.Location = new System.Drawing.Point(4, 22);
            this.tpgFeeDetails.Name = "tpgFeeDetails";
            this.tpgFeeDetails.Size = new System.Drawing.Size(313, 334);
            this.tpgFeeDetails.TabIndex = 0;
            // 
            // grpNSFDetails
            // 
            this.grpNSFDetails.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpNSFDetails.Controls.Add(this.lcgCCMID);
            this.grpNSFDetails.Controls.Add(this.ltgNSFPercentage);
            this.grpNSFDetails.Controls.Add(this.chkIsDefault);
            this.grpNSFDetails.Controls.Add(this.ltgNSFCost);
            this.grpNSFDetails.Controls.Add(this.ltgNSF);
            this.grpNSFDetails.Controls.Add(this.ltgNSFCode);
            this.grpNSFDetails.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpNSFDetails.Location = new System.Drawing.Point(10, 20);
            this.grpNSFDetails.Name = "grpNSFDetails";
            this.grpNSFDetails.Size = new System.Drawing.Size(294, 202);
            this.grpNSFDetails.TabIndex = 10;
            this.grpNSFDetails.TabStop = false;
            this.grpNSFDetails.Tag = "grpFeeDetails";
            this.grpNSFDetails.ViewEnabled = false;
            // 
            // lcgCCMID
            // 
            this.lcgCCMID.AddBlankRow = false;
            this.lcgCCMID.ComboBoxCausesValidation = true;
            this.lcgCCMID.ComboBoxDataSource = null;
            this.lcgCCMID.ComboBoxDescriptionMember = "";
            this.lcgCCMID.ComboBoxDisplayMember = "";
            this.lcgCCMID.ComboBoxEnabled = true;
            this.lcgCCMID.ComboBoxItemHeight = 13;
            this.lcgCCMID.ComboBoxMaxDropDownItems = 8;
            this.lcgCCMID.ComboBoxMaxLength = 0;
            this.lcgCCMID.ComboBoxSelectedIndex = -1;
            this.lcgCCMID.ComboBoxSelectedItem = null;
            this.lcgCCMID.ComboBoxSelectedText = "";
            this.lcgCCMID.ComboBoxSelectedValue = null;
            this.lcgCCMID.ComboBoxShowDescription = false;
            this.lcgCCMID.ComboBoxSorted = false;
            this.lcgCCMID.ComboBoxText = "";
            this.lcgCCMID.ComboBoxValueMember = "";
            this.lcgCCMID.ComboBoxWidth = 253;
            this.lcgCCMID.IsMandatory = true;
            this.lcgCCMID.IsRequired = false;
            this.lcgCCMID.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.MiddleLeft;
            this.lcgCCMID.LabelText = "Comparison method";
            this.lcgCCMID.LabelWidth = 100;
            this.lcgCCMID.Location = new System.Drawing.Point(10, 152);
            this.lcgCCMID.Name = "lcgCCMID";
            this.lcgCCMID.Size = new System.Drawing.Size(253, 37);
            this.lcgCCMID.TabIndex = 150;
            this.lcgCCMID.Tag = "lcgCCMID";
            this.lcgCCMID.ViewEnabled = false;
            this.lcgCCMID.ComboBoxTabIndex = 5;
            this.lcgCCMID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lcgCCMID.LabelTabIndex = 0;
            // 
            // NordabexCombo
            // 
            this.NordabexCombo.AddBlankRow = false;
            this.NordabexCombo.BackColor = System.Drawing.SystemColors.Window;
            this.NordabexCombo.DescriptionMember = "";
            this.NordabexCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.NordabexCombo.IsMandatory = true;
            this.NordabexCombo.IsValid = true;
            this.NordabexCombo.ItemHeight = 13;
            this.NordabexCombo.Location = new System.Drawing.Point(0, 16);
            this.NordabexCombo.MessageKey = null;
            this.NordabexCombo.Name = "NordabexCombo";
            this.NordabexCombo.ShowDescription = false;
            this.NordabexCombo.Size = new System.Drawing.Size(214, 21);
            this.NordabexCombo.TabIndex = 2;
            this.NordabexCombo.ViewEnabled = false;
            //
            // ltgNSFPercentage
            //
            this.ltgNSFPercentage.AllowNegative = false;
            this.ltgNSFPercentage.compareValidation = false;
            this.ltgNSFPercentage.ControlToCompare = null;
            this.ltgNSFPercentage.IsMandatory = true;
            this.ltgNSFPercentage.IsRequired = false;
            this.ltgNSFPercentage.LabelText = "Fee Percent:";
            this.ltgNSFPercentage.LabelWidth = 68;
            this.ltgNSFPercentage.Location = new System.Drawing.Point(10, 108);
            this.ltgNSFPercentage.MaximumValue = new decimal(new int[] { 1410065407, 2, 0, 524288 });
            this.ltgNSFPercentage.MinimumValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.ltgNSFPercentage.Name = "ltgNSFPercentage";
            this.ltgNSFPercentage.Precision = ((byte)(12));
            this.ltgNSFPercentage.Scale = ((byte)(5));
            this.ltgNSFPercentage.Size = new System.Drawing.Size(115, 36);
            this.ltgNSFPercentage.TabIndex = 3;
            this.ltgNSFPercentage.Tag = "ltgFeePercent";
            this.ltgNSFPercentage.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgNSFPercentage.TextBoxCausesValidation = true;
            this.ltgNSFPercentage.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgNSFPercentage.TextBoxEnabled = true;
            this.ltgNSFPercentage.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgNSFPercentage.TextBoxHeight = 20;
            this.ltgNSFPercentage.TextBoxMaxLength = 32767;
            this.ltgNSFPercentage.TextBoxMultiline = false;
            this.ltgNSFPercentage.TextBoxPasswordChar = '\0';
            this.ltgNSFPercentage.TextBoxReadOnly = false;
            this.ltgNSFPercentage.TextBoxText = "";
            this.ltgNSFPercentage.TextBoxTextAlign = HorizontalAlignment.Right;
            this.ltgNSFPercentage.TextBoxWidth = 110;
            this.ltgNSFPercentage.ValueToCompare = null;
            //
            // chkIsDefault
            //
            this.chkIsDefault.AutoSize = true;
            this.chkIsDefault.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkIsDefault.Location = new System.Drawing.Point(87, 38);
            this.chkIsDefault.Name = "chkIsDefault";
            this.chkIsDefault.Size = new System.Drawing.Size(66, 18);
            this.chkIsDefault.TabIndex = 1;
            this.chkIsDefault.Tag = "chkIsDefault";
            this.chkIsDefault.Text = "Default";
            this.chkIsDefault.UseVisualStyleBackColor = false;
            //
            // ltgNSFCost
            //
            this.ltgNSFCost.AllowNegative = false;
            this.ltgNSFCost.compareValidation = false;
            this.ltgNSFCost.ControlToCompare = null;
            this.ltgNSFCost.IsMandatory = true;
            this.ltgNSFCost.IsRequired = false;
            this.ltgNSFCost.LabelAlign = NordabexLblCurTxtGrp.LabelAlignment.MiddleLeft;
            this.ltgNSFCost.LabelText = "Fixed amount:";
            this.ltgNSFCost.LabelWidth = 73;
            this.ltgNSFCost.Location = new System.Drawing.Point(155, 108);
            this.ltgNSFCost.MaximumValue = new decimal(new int[] { -1, -1, -1, 0 });
            this.ltgNSFCost.MinimumValue = new decimal(new int[] { -1, -1, -1, -2147483648 });
            this.ltgNSFCost.Name = "ltgNSFCost";
            this.ltgNSFCost.Precision = ((byte)(15));
            this.ltgNSFCost.Scale = ((byte)(5));
            this.ltgNSFCost.Size = new System.Drawing.Size(111, 36);
            this.ltgNSFCost.TabIndex = 4;
            this.ltgNSFCost.Tag = "ltgFixedAmount";
            this.ltgNSFCost.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgNSFCost.TextBoxCausesValidation = true;
            this.ltgNSFCost.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgNSFCost.TextBoxEnabled = true;
            this.ltgNSFCost.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgNSFCost.TextBoxHeight = 20;
            this.ltgNSFCost.TextBoxMaxLength = 16;
            this.ltgNSFCost.TextBoxMultiline = false;
            this.ltgNSFCost.TextBoxPasswordChar = '\0';
            this.ltgNSFCost.TextBoxReadOnly = false;
            this.ltgNSFCost.TextBoxText = "";
            this.ltgNSFCost.TextBoxTextAlign = HorizontalAlignment.Right;
            this.ltgNSFCost.TextBoxWidth = 110;
            this.ltgNSFCost.ValueToCompare = null;
            // 
            // ltgNSF
            // 
            this.ltgNSF.Expression = "";
            this.ltgNSF.IsMandatory = true;
            this.ltgNSF.IsRequired = false;
            this.ltgNSF.LabelAlign = NordabexLblStrTxtGrp.LabelAlignment.MiddleLeft;
            this.ltgNSF.LabelText = "Description:";
            this.ltgNSF.LabelWidth = 63;
            this.ltgNSF.Length = 0;
            this.ltgNSF.Location = new System.Drawing.Point(10, 66);
            this.ltgNSF.Name = "ltgNSF";
            this.ltgNSF.Size = new System.Drawing.Size(256, 36);
            this.ltgNSF.TabIndex = 2;
            this.ltgNSF.Tag = "ltgDescription";
            this.ltgNSF.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgNSF.TextBoxCausesValidation = true;
            this.ltgNSF.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgNSF.TextBoxEnabled = true;
            this.ltgNSF.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgNSF.TextBoxHeight = 20;
            this.ltgNSF.TextBoxMaxLength = 25;
            this.ltgNSF.TextBoxMultiline = false;
            this.ltgNSF.TextBoxPasswordChar = '\0';
            this.ltgNSF.TextBoxReadOnly = false;
            this.ltgNSF.TextBoxScrollBar = ScrollBars.None;
            this.ltgNSF.TextBoxText = "";
            this.ltgNSF.TextBoxTextAlign = HorizontalAlignment.Left;
            this.ltgNSF.TextBoxWidth = 256;
            this.ltgNSF.Type = StringValidationExpression.AlphaNumericAndUnderscore;
            this.ltgNSF.ViewEnabled = false;
            // 
            // ltgNSFCode
            // 
            this.ltgNSFCode.Expression = "";
            this.ltgNSFCode.IsMandatory = true;
            this.ltgNSFCode.IsRequired = false;
            this.ltgNSFCode.LabelAlign = NordabexLblStrTxtGrp.LabelAlignment.MiddleLeft;
            this.ltgNSFCode.LabelText = "NSF code:";
            this.ltgNSFCode.LabelWidth = 58;
            this.ltgNSFCode.Length = 0;
            this.ltgNSFCode.Location = new System.Drawing.Point(10, 20);
            this.ltgNSFCode.Name = "ltgNSFCode";
            this.ltgNSFCode.Size = new System.Drawing.Size(67, 36);
            this.ltgNSFCode.TabIndex = 0;
            this.ltgNSFCode.Tag = "ltgNSFCode";
            this.ltgNSFCode.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgNSFCode.TextBoxCausesValidation = true;
            this.ltgNSFCode.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ltgNSFCode.TextBoxEnabled = true;
            this.ltgNSFCode.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgNSFCode.TextBoxHeight = 20;
            this.ltgNSFCode.TextBoxMaxLength = 6;
            this.ltgNSFCode.TextBoxMultiline = false;
            this.ltgNSFCode.TextBoxPasswordChar = '\0';
            this.ltgNSFCode.TextBoxReadOnly = false;
            this.ltgNSFCode.TextBoxScrollBar = ScrollBars.None;
            this.ltgNSFCode.TextBoxText = "";
            this.ltgNSFCode.TextBoxTextAlign = HorizontalAlignment.Left;
            this.ltgNSFCode.TextBoxWidth = 67;
            this.ltgNSFCode.Type = StringValidationExpression.AlphaNumericAndUnderscore;
            this.ltgNSFCode.ViewEnabled = false;
            // 
            // NordabexTextBox
            // 
            this.NordabexTextBox.AllowNegative = false;
            this.NordabexTextBox.compareValidation = false;
            this.NordabexTextBox.ControlToCompare = null;
            this.NordabexTextBox.ForeColor = System.Drawing.SystemColors.WindowText;
            this.NordabexTextBox.IsMandatory = true;
            this.NordabexTextBox.IsValid = true;
            this.NordabexTextBox.IsValidated = false;
            this.NordabexTextBox.Location = new System.Drawing.Point(0, 16);
            this.NordabexTextBox.MaximumValue = new decimal(new int[] { 1410065407, 2, 0, 524288 });
            this.NordabexTextBox.MessageKey = null;
            this.NordabexTextBox.MinimumValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.NordabexTextBox.Name = "NordabexTextBox";
            this.NordabexTextBox.Precision = ((byte)(12));
            this.NordabexTextBox.Scale = ((byte)(5));
            this.NordabexTextBox.Size = new System.Drawing.Size(99, 20);
            this.NordabexTextBox.TabIndex = 2;
            this.NordabexTextBox.TextAlign = HorizontalAlignment.Right;
            this.NordabexTextBox.ValueToCompare = null;
            this.NordabexTextBox.ViewEnabled = false;
            // 
            // NordabexLabel
            // 
            this.NordabexLabel.AutoSize = true;
            this.NordabexLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.NordabexLabel.Location = new System.Drawing.Point(0, 0);
            this.NordabexLabel.Name = "NordabexLabel";
            this.NordabexLabel.Size = new System.Drawing.Size(68, 13);
            this.NordabexLabel.Text = "Fee Percent:";
            // 
            // lblMandatory
            // 
            this.lblMandatory.AutoSize = true;
            this.lblMandatory.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblMandatory.Location = new System.Drawing.Point(68, 0);
            this.lblMandatory.Name = "lblMandatory";
            this.lblMandatory.Size = new System.Drawing.Size(11, 13);
            this.lblMandatory.Text = "*";
            // 
            // grpGeneralLedger
            // 
            this.grpGeneralLedger.Controls.Add(this.lcgGLCodeID);
            this.grpGeneralLedger.Controls.Add(this.btnGlCodeLookUp);
            this.grpGeneralLedger.Controls.Add(this.chkUseGLCodeGroupFromCharge);
            this.grpGeneralLedger.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpGeneralLedger.Location = new System.Drawing.Point(10, 228);
            this.grpGeneralLedger.Name = "grpGeneralLedger";
            this.grpGeneralLedger.Size = new System.Drawing.Size(294, 97);
            this.grpGeneralLedger.TabIndex = 70;
            this.grpGeneralLedger.TabStop = false;
            this.grpGeneralLedger.Tag = "grpGeneralLedger";
            //
            // chkUseGLCodeGroupFromCharge
            //
            this.chkUseGLCodeGroupFromCharge.AutoSize = true;
            this.chkUseGLCodeGroupFromCharge.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkUseGLCodeGroupFromCharge.Location = new System.Drawing.Point(10, 20);
            this.chkUseGLCodeGroupFromCharge.Name = "chkUseGLCodeGroupFromCharge";
            this.chkUseGLCodeGroupFromCharge.Size = new System.Drawing.Size(66, 18);
            this.chkUseGLCodeGroupFromCharge.TabIndex = 30;
            this.chkUseGLCodeGroupFromCharge.Tag = "chkUseGLCodeGroupFromCharge";
            this.chkUseGLCodeGroupFromCharge.Text = "Use GL Code group from charge";
            this.chkUseGLCodeGroupFromCharge.UseVisualStyleBackColor = false;
            this.chkUseGLCodeGroupFromCharge.Checked = false;
            this.chkUseGLCodeGroupFromCharge.CheckedChanged += new System.EventHandler(this.ChkUseGLCodeGroupFromCharge_CheckedChanged);
            //
            // lcgGLCodeID
            // 
            this.lcgGLCodeID.AddBlankRow = false;
            this.lcgGLCodeID.ComboBoxCausesValidation = true;
            this.lcgGLCodeID.ComboBoxDataSource = null;
            this.lcgGLCodeID.ComboBoxDescriptionMember = "";
            this.lcgGLCodeID.ComboBoxDisplayMember = "";
            this.lcgGLCodeID.ComboBoxEnabled = true;
            this.lcgGLCodeID.ComboBoxItemHeight = 13;
            this.lcgGLCodeID.ComboBoxMaxDropDownItems = 8;
            this.lcgGLCodeID.ComboBoxMaxLength = 0;
            this.lcgGLCodeID.ComboBoxSelectedIndex = -1;
            this.lcgGLCodeID.ComboBoxSelectedItem = null;
            this.lcgGLCodeID.ComboBoxSelectedText = "";
            this.lcgGLCodeID.ComboBoxSelectedValue = null;
            this.lcgGLCodeID.ComboBoxShowDescription = false;
            this.lcgGLCodeID.ComboBoxSorted = false;
            this.lcgGLCodeID.ComboBoxTabIndex = 1;
            this.lcgGLCodeID.ComboBoxText = "";
            this.lcgGLCodeID.ComboBoxValueMember = "";
            this.lcgGLCodeID.ComboBoxWidth = 110;
            this.lcgGLCodeID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lcgGLCodeID.IsMandatory = false;
            this.lcgGLCodeID.IsRequired = false;
            this.lcgGLCodeID.LabelTabIndex = 0;
            this.lcgGLCodeID.LabelText = "";
            this.lcgGLCodeID.LabelWidth = 0;
            this.lcgGLCodeID.Location = new System.Drawing.Point(10, 48);
            this.lcgGLCodeID.Name = "lcgGLCodeID";
            this.lcgGLCodeID.Size = new System.Drawing.Size(109, 37);
            this.lcgGLCodeID.TabIndex = 80;
            this.lcgGLCodeID.Tag = "lcgCodeGroup";
            this.lcgGLCodeID.ViewEnabled = false;
            this.lcgGLCodeID.Enabled = false;
            // 
            // btnGlCodeLookUp
            // 
            this.btnGlCodeLookUp.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnGlCodeLookUp.Image = null;
            this.btnGlCodeLookUp.Location = new System.Drawing.Point(140, 63);
            this.btnGlCodeLookUp.Name = "btnGlCodeLookUp";
            this.btnGlCodeLookUp.SelectNextWhenDisabled = true;
            this.btnGlCodeLookUp.Size = new System.Drawing.Size(24, 23);
            this.btnGlCodeLookUp.TabIndex = 20;
            this.btnGlCodeLookUp.TabStop = false;
            this.btnGlCodeLookUp.ActivityForm = UMSActivity.ADD;
            this.btnGlCodeLookUp.BackColor = System.Drawing.Color.Transparent;
            this.btnGlCodeLookUp.FlatAppearance.BorderSize = 0;
            this.btnGlCodeLookUp.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnGlCodeLookUp.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnGlCodeLookUp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnGlCodeLookUp.Image = global::NORDABEX.UMS.FWK.UI.Properties.Resources.add_24;
            this.btnGlCodeLookUp.UseVisualStyleBackColor = false;
            this.btnGlCodeLookUp.Enabled = false;
            this.btnGlCodeLookUp.Click += new System.EventHandler(this.btnGlCodeLookUp_Click);
            // 
            // EditNSFCode
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(341, 415);
            this.Controls.Add(this.tabEditNSF);
            this.Name = "EditNSFCode";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Tag = "EditNSFCode";
            this.Text = "Edit NSF Code - [New NSF Code]";
            this.Controls.SetChildIndex(this.tabEditNSF, 0);
            this.Controls.SetChildIndex(this.ocgOKCancel, 0);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).EndInit();
            this.tabEditNSF.ResumeLayout(false);
            this.tpgFeeDetails.ResumeLayout(false);
            this.tpgTaxDetails.ResumeLayout(false);
            this.grpTaxes.ResumeLayout(false);
            this.grpNSFDetails.ResumeLayout(false);
            this.grpNSFDetails.PerformLayout();
            this.grpGeneralLedger.ResumeLayout(false);
            this.lcgCCMID.ResumeLayout(false);
            this.lcgCCMID.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion "Component Designer generated code"

        #region "Overriden Subroutines"

        /// <summary>
        /// Method to do the necessary activities to populate other controls
        /// on the form
        /// </summary>
        public override bool PreLoadData()
        {
            // The GL code is mandatory only when the accounting interface is licensed and not
            // expired and GL is required to post; later steps also require IsGLCodeEnabled.
            lcgGLCodeID.IsMandatory = ClientCommon.NORDABEXInit.AccountingInterface.IsLicensed &&
                !ClientCommon.NORDABEXInit.AccountingInterface.IsExpired && ClientCommon.NORDABEXInit.WillRequireGLToPost;
            lcgGLCodeID.Enabled = IsGLCodeEnabled;
            btnGlCodeLookUp.Enabled = IsGLCodeEnabled;
            // When this changes the box from its designer value of false, the CheckedChanged
            // handler runs. It recomputes the GL control states, so with the constructor default
            // of true the enabling set by the two lines above is replaced.
            chkUseGLCodeGroupFromCharge.Checked = UseGLCodeGroupFromCharge;
            try
            {
                // The comparison methods come from their own remote call, separate from the
                // prepopulate data set.
                var retData = ClientUtils.RemoteObjects.Invoke<ICompanyUtils, DataTable>
                (objCompanyUtils => objCompanyUtils.ListComparisionMethods());
                lcgCCMID.Bind(retData, "CCM", "CCMID");
                // One remote call returns every lookup table used below. For each tax combo,
                // AddBlankRow is set before Bind, and the combo and its add button are then
                // enabled only when the matching company tax-calculation setting is on.
                dsNsf = ClientUtils.RemoteObjects.Invoke<ICompanyUtils, DataSet>
                    (objCompanyUtils => objCompanyUtils.NSFPrePopulate(ClientCommon.NORDABEXInit.CompanyID));
                lcgCityTaxID.AddBlankRow = true;
                lcgCityTaxID.Bind(dsNsf.Tables["City"], "TaxCode", "TaxID", "Tax");
                if (!(ClientCommon.NORDABEXInit.WillCalcCityTax))
                {
                    lcgCityTaxID.ComboBoxEnabled = false;
                    btnCitytx.Enabled = false;
                }
                else
                {
                    lcgCityTaxID.ComboBoxEnabled = true;
                    btnCitytx.Enabled = true;
                }
                dtbGLCodeDetails = dsNsf.Tables["CodeGroup"];
                lcgGLCodeID.AddBlankRow = true;
                // The GL combo is bound only when CodeGroup has rows; with none, it stays unbound
                // until a GL code is added through the lookup button.
                if (dtbGLCodeDetails.Rows.Count > 0)
                {
                    lcgGLCodeID.Bind(dtbGLCodeDetails, "GLCode", "GLCodeID", "GLCodeDesc");
                }
                lcgFederalTaxID.AddBlankRow = true;
                lcgFederalTaxID.Bind(dsNsf.Tables["Federal"], "TaxCode", "TaxID", "Tax");
                if (!(ClientCommon.NORDABEXInit.WillCalcFedTax))
                {
                    lcgFederalTaxID.ComboBoxEnabled = false;
                    btnFedtx.Enabled = false;
                }
                else
                {
                    lcgFederalTaxID.ComboBoxEnabled = true;
                    btnFedtx.Enabled = true;
                }
                lcgCountyTaxID.AddBlankRow = true;
                lcgCountyTaxID.Bind(dsNsf.Tables["County"], "TaxCode", "TaxID", "Tax");
                if (!(ClientCommon.NORDABEXInit.WillCalcCountyTax))
                {
                    lcgCountyTaxID.ComboBoxEnabled = false;
                    btnCountytx.Enabled = false;
                }
                else
                {
                    lcgCountyTaxID.ComboBoxEnabled = true;
                    btnCountytx.Enabled = true;
                }
                lcgStateTaxID.AddBlankRow = true;
                lcgStateTaxID.Bind(dsNsf.Tables["State"], "TaxCode", "TaxID", "Tax");
                if (!(ClientCommon.NORDABEXInit.WillCalcStateTax))
                {
                    lcgStateTaxID.ComboBoxEnabled = false;
                    btnStatetx.Enabled = false;
                }
                else
                {
                    lcgStateTaxID.ComboBoxEnabled = true;
                    btnStatetx.Enabled = true;
                }
                lcgOtherTaxID.AddBlankRow = true;
                lcgOtherTaxID.Bind(dsNsf.Tables["Other"], "TaxCode", "TaxID", "Tax");
                if (!(ClientCommon.NORDABEXInit.WillCalcOtherTax))
                {
                    lcgOtherTaxID.ComboBoxEnabled = false;
                    btnOthertx.Enabled = false;
                }
                else
                {
                    lcgOtherTaxID.ComboBoxEnabled = true;
                    btnOthertx.Enabled = true;
                }

                // The record is loaded only after every lookup combo has its list. PreLoadData
                // returns true even if GetNSFTaxDetails fails, because that method shows its own
                // errors and returns no status.
                GetNSFTaxDetails();
                DisplayTextUpperCase();
                return true;
            }
            catch (FacadeException objException)
            {
                // Any load failure shows a message and returns false. Facade errors show their own
                // text; other errors go through CustomMessage with the Load error type.
                System.Windows.Forms.MessageBox.Show(this, objException.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            catch (Exception objExp)
            {
                System.Windows.Forms.MessageBox.Show(this, ClientCommon.CustomMessage.Get(objExp, ClientUtils.Enumerations.ErrorType.Load), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// Method to display values on form load
        /// </summary>
        private void GetNSFTaxDetails()
        {
            try
            {
                ltgNSFCode.TextBoxText = string.Empty;
                ltgNSF.TextBoxText = string.Empty;
                ltgNSFCost.TextBoxText = string.Empty;
                ltgNSFPercentage.TextBoxText = string.Empty;
                // Used only for the currency reformatting of the fixed amount at the end of this
                // method.
                System.Globalization.NumberFormatInfo objNfi = System.Globalization.CultureInfo.CurrentCulture.NumberFormat;
                var NsfID = 0;
                // With no DataSource, or a table with no rows, the id stays 0 before the fetch.
                if (this.DataSource != null && (DataTable)this.DataSource != null && ((DataTable)this.DataSource).Rows.Count > 0)
                {
                    DataTable dtbCheck = (DataTable)this.DataSource;
                    NsfID = Convert.ToInt32(dtbCheck.Rows[0]["NSFID"]);
                }
                // The fetched table replaces DataSource, and its row count decides the mode. One
                // or more rows gives FormMode 2 and the EditNSF path in Save; none gives FormMode
                // 1, a built row and CreateNSF.
                dtbNSFDetails = ClientUtils.RemoteObjects.Invoke<ICompany, DataTable>(objCompany => objCompany.FetchNSFFee(NsfID));
                dtbNSFDetails.TableName = "tblNSFTax";
                this.DataSource = dtbNSFDetails;
                //If there is atleast one record, then change the mode to Edit
                if (dtbNSFDetails.Rows.Count > 0)
                {
                    this.FormMode = 2;
                    // A null UseGLCodeFromCharge is treated as true and written back.
                    // AcceptChanges then clears the row state, so this default is not seen as a
                    // pending edit.
                    if (dtbNSFDetails.Rows[0]["UseGLCodeFromCharge"] != DBNull.Value)
                    {
                        UseGLCodeGroupFromCharge = (bool)dtbNSFDetails.Rows[0]["UseGLCodeFromCharge"];
                    }
                    else
                    {
                        UseGLCodeGroupFromCharge = true;
                        dtbNSFDetails.Rows[0]["UseGLCodeFromCharge"] = UseGLCodeGroupFromCharge;
                        dtbNSFDetails.AcceptChanges();
                    }
                    // Setting the checkbox raises its handler only if the value changes, so the
                    // next four steps are repeated here to cover the case where Checked already
                    // holds this value.
                    chkUseGLCodeGroupFromCharge.Checked = UseGLCodeGroupFromCharge;
                    IsGLCodeEnabled = !UseGLCodeGroupFromCharge;
                    lcgGLCodeID.IsMandatory = ClientCommon.NORDABEXInit.AccountingInterface.IsLicensed && !ClientCommon.NORDABEXInit.AccountingInterface.IsExpired && ClientCommon.NORDABEXInit.WillRequireGLToPost && IsGLCodeEnabled;
                    lcgGLCodeID.Enabled = IsGLCodeEnabled;
                    btnGlCodeLookUp.Enabled = IsGLCodeEnabled;
                }
                else
                {
                    // The lines that follow index Rows[0], so BuildDataSource must leave at least
                    // one row in dtbNSFDetails.
                    this.FormMode = 1;
                    //Create the necessary datasource
                    DataBindingManager.BuildDataSource(this, dtbNSFDetails, "tblNSFTax");
                    //Set default values
                    dtbNSFDetails.Rows[0]["IsDefault"] = IsDefault;
                    // AcceptChanges keeps the defaulted IsDefault from counting as a change to the
                    // new row.
                    dtbNSFDetails.AcceptChanges();
                    // The built row's UseGLCodeFromCharge is cast directly to bool, so it must
                    // hold a non-null bool here.
                    UseGLCodeGroupFromCharge = (bool)dtbNSFDetails.Rows[0]["UseGLCodeFromCharge"];
                    chkUseGLCodeGroupFromCharge.Checked = UseGLCodeGroupFromCharge;
                    IsGLCodeEnabled = !UseGLCodeGroupFromCharge;
                    lcgGLCodeID.IsMandatory = ClientCommon.NORDABEXInit.AccountingInterface.IsLicensed && !ClientCommon.NORDABEXInit.AccountingInterface.IsExpired && ClientCommon.NORDABEXInit.WillRequireGLToPost && IsGLCodeEnabled;
                    lcgGLCodeID.Enabled = IsGLCodeEnabled;
                    btnGlCodeLookUp.Enabled = IsGLCodeEnabled;
                }
                //Set Databindings
                base.SetDataBindings();
                // For a new record the comparison method defaults to the first list item, set
                // after the bindings are applied.
                if (this.FormMode == 1)
                {
                    this.lcgCCMID.ComboBoxSelectedIndex = 0;
                }
                // Because this runs after SetDataBindings, the box shows the caller's IsDefault in
                // both modes, and IsDefaultEnabled decides whether it can be changed.
                chkIsDefault.Checked = IsDefault;
                chkIsDefault.Enabled = IsDefaultEnabled;
                // Reformats a non-blank fixed amount as currency in the current culture. For
                // example, the text 12.5 under en-US parses to 12.5 and becomes $12.50.
                if (ltgNSFCost.TextBoxText.Trim() != string.Empty)
                {
                    ltgNSFCost.TextBoxText = Decimal.Parse(ltgNSFCost.TextBoxText, System.Globalization.NumberStyles.Currency, System.Globalization.CultureInfo.CurrentCulture).ToString("c", objNfi);
                }
            }
            catch (FacadeException objException)
            {
                // Errors are only shown here; the method returns nothing, so callers cannot tell
                // that loading failed.
                System.Windows.Forms.MessageBox.Show(this, objException.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception objExp)
            {
                System.Windows.Forms.MessageBox.Show(this, ClientCommon.CustomMessage.Get(objExp), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Method to Save Data.
        /// </summary>
        protected override bool Save()
        {
            try
            {
                // Save expects DataSource to be a DataSet holding a table named tblNSFTax, and it
                // writes only the first row. Three columns that the fetched table may lack are
                // added before any value is written to them.
                if (!((DataSet)this.DataSource).Tables["tblNSFTax"].Columns.Contains("UserAltered"))
                {
                    ((DataSet)this.DataSource).Tables["tblNSFTax"].Columns.Add(new DataColumn("UserAltered", typeof(int)));
                }
                if (!((DataSet)this.DataSource).Tables["tblNSFTax"].Columns.Contains("Mode"))
                {
                    ((DataSet)this.DataSource).Tables["tblNSFTax"].Columns.Add(new DataColumn("Mode", typeof(int)));
                }
                if (!((DataSet)this.DataSource).Tables["tblNSFTax"].Columns.Contains("CompanyID"))
                {
                    ((DataSet)this.DataSource).Tables["tblNSFTax"].Columns.Add(new DataColumn("CompanyID", typeof(int)));
                }
                // With no GL selection, 0 is saved as the GL code; the use-from-charge flag is
                // written from the property in every case.
                if (lcgGLCodeID.SelectedValue != null)
                {
                    ((DataSet)this.DataSource).Tables["tblNSFTax"].Rows[0]["GLCodeID"] = lcgGLCodeID.SelectedValue;
                }
                else
                {
                    ((DataSet)this.DataSource).Tables["tblNSFTax"].Rows[0]["GLCodeID"] = 0;
                }
                ((DataSet)this.DataSource).Tables["tblNSFTax"].Rows[0]["UseGLCodeFromCharge"] = UseGLCodeGroupFromCharge;
                // FormMode 1 stamps DateAltered, user, company and mode, then calls CreateNSF. Any
                // other mode stamps only the user and calls EditNSF. Both send GetXML(), so every
                // column must be set before the call.
                if (this.FormMode == 1)
                {
                    ((DataSet)this.DataSource).Tables["tblNSFTax"].Rows[0]["DateAltered"] = DateTime.Now;
                    ((DataSet)this.DataSource).Tables["tblNSFTax"].Rows[0]["UserAltered"] = ClientCommon.NORDABEXInit.UserIDNo;
                    ((DataSet)this.DataSource).Tables["tblNSFTax"].Rows[0]["CompanyID"] = ClientCommon.NORDABEXInit.CompanyID;
                    ((DataSet)this.DataSource).Tables["tblNSFTax"].Rows[0]["Mode"] = FormMode;
                    ClientUtils.RemoteObjects.Invoke<ICompany>(objCompanyFacade => objCompanyFacade.CreateNSF(GetXML()));
                }
                else
                {
                    ((DataSet)this.DataSource).Tables["tblNSFTax"].Rows[0]["UserAltered"] = ClientCommon.NORDABEXInit.UserIDNo;
                    ClientUtils.RemoteObjects.Invoke<ICompany>(objCompanyFacade => objCompanyFacade.EditNSF(GetXML()));
                }
                return true;
            }
            catch (FacadeException objException)
            {
                // Facade errors are passed to CustomMessage together with eprValidate and the
                // form; both failure paths return false.
                System.Windows.Forms.MessageBox.Show(this,
                        ClientCommon.CustomMessage.Get(objException, eprValidate, this), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            catch (Exception objExp)
            {
                System.Windows.Forms.MessageBox.Show(this, ClientCommon.CustomMessage.Get(objExp, ClientUtils.Enumerations.ErrorType.Load), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        private void ChkUseGLCodeGroupFromCharge_CheckedChanged(object sender, EventArgs e)
        {
            // Keeps the flag, the enabled state and the mandatory rule in step. Turning
            // use-from-charge on also sets the GL selection to 0.
            UseGLCodeGroupFromCharge = chkUseGLCodeGroupFromCharge.Checked;
            IsGLCodeEnabled = !UseGLCodeGroupFromCharge;
            lcgGLCodeID.IsMandatory = ClientCommon.NORDABEXInit.AccountingInterface.IsLicensed && !ClientCommon.NORDABEXInit.AccountingInterface.IsExpired && ClientCommon.NORDABEXInit.WillRequireGLToPost && IsGLCodeEnabled;
            lcgGLCodeID.Enabled = IsGLCodeEnabled;
            btnGlCodeLookUp.Enabled = IsGLCodeEnabled;
            if (UseGLCodeGroupFromCharge)
            {
                lcgGLCodeID.SelectedValue = 0;
            }
        }

        #endregion "Overriden Subroutines"

        /// <summary>
        /// Method to handle btnGlCodeLookUp-Click
        /// </summary>
        private void btnGlCodeLookUp_Click(object sender, EventArgs e)
        {
            try
            {

                // The accounting type is fetched remotely on every click. The advanced dialog is
                // followed by a refresh however it closed, while the basic dialog refreshes only
                // on OK.
                if (GetAccountingType() == AccountingType.Advanced)
                {
                    ShowAdvancedAccountingEditGLCodeDialog(GLCodeTypeType.General);

                    RefreshGLCodes();
                }
                else
                {
                    // EditGLCodeDetails opens with FormMode 1 and GLType 1, with this form as its
                    // parent.
                    using (NORDABEX.UMS.Client.Forms.CodeLibrary.EditGLCodeDetails objEditFrm = new NORDABEX.UMS.Client.Forms.CodeLibrary.EditGLCodeDetails())
                    {
                        objEditFrm.FormParent = this;
                        objEditFrm.FormMode = 1;
                        objEditFrm.GLType = 1;
                        if (objEditFrm.ShowDialog(this) == DialogResult.OK)
                        {
                            // Refreshes when the dialog has no chkIsActive control or when that
                            // box is checked; adding an inactive code leaves the list as it was.
                            Control[] ctlIsActive = objEditFrm.Controls.Find("chkIsActive", true);
                            if (ctlIsActive.Length == 0 || ((NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox)ctlIsActive[0]).Checked)
                            {
                                RefreshGLCodes();
                            }
                        }  
                    }
                }
            }
            catch (Exception objExp)
            {
                // Any failure, including one from the remote accounting-type call, shows the raw
                // exception message.
                System.Windows.Forms.MessageBox.Show(this, objExp.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void RefreshGLCodes()
        {
            // After reloading, selects the highest GLCodeID: ids 3, 7 and 12 select 12. That is
            // the code just added only if ids grow with each insert.
            LoadGLCodeGroup();
            if (dtbGLCodeDetails.Rows.Count > 0)
            {
                object objGmax = dtbGLCodeDetails.Compute("Max(GLCodeID)", "");
                lcgGLCodeID.ComboBoxSelectedValue = Convert.ToInt32(objGmax);
                lcgGLCodeID.Focus();
            }
            // The base form is notified even when the reloaded list is empty and nothing was
            // selected.
            NotifyStateChange();
        }

        private void ShowAdvancedAccountingEditGLCodeDialog(GLCodeTypeType GLCodeType)
        {
            // Shows a modal window whose DataContext wraps a new GL code of the given type; the
            // value returned by ShowDialog is not checked.
            using (var window = new Client.Common.Windows.Accounting.EditAdvancedAccountingGLCodeWindow())
            {
                window.OwnerForm = this;
                var viewModel = new Client.Common.ViewModels.Accounting.EditAdvancedAccountingGLCodeViewModel(new Client.ViewModels.Accounting.AdvancedAccountingGLCodeViewModel() { GLCodeType = GLCodeType });

                window.DataContext = viewModel;
                window.ShowDialog();
            }
        }

        private AccountingType GetAccountingType()
        {
            // Makes a remote call each time and takes the company id from AccessManager, not from
            // NORDABEXInit.
            return ClientUtils.RemoteObjects.Invoke<ICodeLibrary, AccountingType>(objCodeLib => objCodeLib.GetAccountingType(FWK.UI.AccessManager.CompanyID));
        }

        private void LoadGLCodeGroup()
        {
            // Replaces dtbGLCodeDetails with a fresh list for the company and, unlike PreLoadData,
            // binds it even when it has no rows.
            dtbGLCodeDetails = ClientUtils.RemoteObjects.Invoke<ICompanyUtils, DataTable>(objNSFFeePopulate => objNSFFeePopulate.
                ListGLCodeGroupsOnType(ClientCommon.NORDABEXInit.CompanyID, 1, 1));
            lcgGLCodeID.AddBlankRow = true;
            lcgGLCodeID.Bind(dtbGLCodeDetails, "GLCode", "GLCodeID", "GLCodeDesc");
        }

        /// <summary>
        /// Method to handle CityTax-Click to launch Tax form
        /// </summary>
        private void btnCitytx_Click(object sender, EventArgs e)
        {
            // One handler serves all five tax add buttons. The sender picks the TaxType passed to
            // EditTaxCode: city 4, federal 1, county 3, state 2, other 5; it stays 0 for any other
            // sender.
            int TaxType = 0;
            if (sender == btnCitytx)
            {
                TaxType = 4;
            }
            else if (sender == btnFedtx)
            {
                TaxType = 1;
            }
            else if (sender == btnCountytx)
            {
                TaxType = 3;
            }
            else if (sender == btnStatetx)
            {
                TaxType = 2;
            }
            else if (sender == btnOthertx)
            {
                TaxType = 5;
            }
            using (EditTaxCode objEditTax = new EditTaxCode())
            {
                objEditTax.StartPosition = FormStartPosition.CenterParent;
                objEditTax.FormMode = 1;
                objEditTax.TaxType = TaxType;
                objEditTax.FormID = this.FormID;
                objEditTax.FormParent = this;
                objEditTax.ShowDialog(this);
                // A nonzero intTaxID after the dialog closes is the only check; the dialog result
                // itself is not used.
                if (objEditTax.intTaxID != 0)
                {
                    // Refetches the whole lookup set but rebinds only the sender's combo and
                    // selects the new id in it; dsNsf itself is not updated.
                    DataSet tempdataset = ClientUtils.RemoteObjects.Invoke<ICompanyUtils, DataSet>(objCompanyUtils => objCompanyUtils.NSFPrePopulate(ClientCommon.NORDABEXInit.CompanyID));
                    if (sender == btnCitytx)
                    {
                        DataTable dtbCityTax = tempdataset.Tables["City"];
                        lcgCityTaxID.Bind(dtbCityTax, "TaxCode", "TaxID", "Tax");
                        lcgCityTaxID.Focus();
                        lcgCityTaxID.ComboBoxSelectedValue = objEditTax.intTaxID;
                    }
                    else if (sender == btnFedtx)
                    {
                        DataTable dtbFedTax = tempdataset.Tables["Federal"];
                        lcgFederalTaxID.Bind(dtbFedTax, "TaxCode", "TaxID", "Tax");
                        lcgFederalTaxID.Focus();
                        lcgFederalTaxID.ComboBoxSelectedValue = objEditTax.intTaxID;
                    }
                    else if (sender == btnCountytx)
                    {
                        DataTable dtbCountyTax = tempdataset.Tables["County"];
                        lcgCountyTaxID.Bind(dtbCountyTax, "TaxCode", "TaxID", "Tax");
                        lcgCountyTaxID.Focus();
                        lcgCountyTaxID.ComboBoxSelectedValue = objEditTax.intTaxID;
                    }
                    else if (sender == btnStatetx)
                    {
                        DataTable dtbStateTax = tempdataset.Tables["State"];
                        lcgStateTaxID.Bind(dtbStateTax, "TaxCode", "TaxID", "Tax");
                        lcgStateTaxID.Focus();
                        lcgStateTaxID.ComboBoxSelectedValue = objEditTax.intTaxID;
                    }
                    else if (sender == btnOthertx)
                    {
                        DataTable dtbOtherTax = tempdataset.Tables["Other"];
                        lcgOtherTaxID.Bind(dtbOtherTax, "TaxCode", "TaxID", "Tax");
                        lcgOtherTaxID.Focus();
                        lcgOtherTaxID.ComboBoxSelectedValue = objEditTax.intTaxID;
                    }
                }
            }
        }

        /// <summary>
        /// Method to check the ClientCommon.NORDABEXInit.IsTextUpperCase and
        /// convert the Text to Uppercase
        /// </summary>
        private void DisplayTextUpperCase()
        {
            // Only forces upper case. The designer already sets ltgNSFCode to upper case, and
            // nothing here changes the casing when the setting is off.
            if (ClientCommon.NORDABEXInit.IsTextUpperCase == true)
            {
                this.ltgNSFCode.NordabexTextBox.CharacterCasing = CharacterCasing.Upper;
            }
        }
    }
}
