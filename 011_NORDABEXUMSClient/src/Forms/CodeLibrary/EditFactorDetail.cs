/*
 * Dialog for entering one usage factor detail: a factor value, an effective date, and a rounding
 * direction and increment chosen from lists. The constructor fetches the rounding lists once
 * through a remote ICodeLibrary call into dsRounding, and PreLoadData then binds them to the two
 * combo groups with default selections. The caller supplies the IDs and the UsageFactorDetail data
 * set through properties before the form is used. IsValidData checks the value range and rejects a
 * date already in that data set, and Save appends a new row to its UsageFactorDetail table and
 * commits it.
 */
using System;
using System.Windows.Forms;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using System.Data;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Client.Presentation.Common;

namespace NORDABEX.UMS.Client.Forms.CodeLibrary
{
    /// <summary>
    /// The OK/Cancel group ocgOKCancel and the error provider eprValidate are inherited from
    /// NordabexBaseEditForm.
    /// </summary>
    public class EditFactorDetail : NordabexBaseEditForm
    {
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpFactorDetails;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDecTxtGrp ltgFactorValue;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl ldpEffectiveDate;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpRounding;
        /// <summary>
        /// Variable designer.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Key values set by the caller through the properties below; Save writes UsageFactorID and
        /// UsageFactorDetailID into each new row.
        /// </summary>
        private int intUsageFactorId;
        private int intUsageFactorTypeID;
        private int intUsageFactorDetailId;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox nordabexGroupBox1;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCmbGrp lcgRoundIncrementID;
        /// <summary>
        /// Inner combo box and labels that InitializeComponent places inside lcgRoundIncrementID.
        /// </summary>
        private NORDABEX.UMS.FWK.UI.ComboBox.NordabexComboBox NordabexComboBox;
        private NORDABEX.UMS.FWK.UI.Label.NordabexLabel NordabexLabel;
        private NORDABEX.UMS.FWK.UI.Label.NordabexLabel lblMandatory;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCmbGrp lcgRoundDirectionID;
        /// <summary>
        /// Inner combo box, caption label and the "*" label that InitializeComponent places inside
        /// lcgRoundDirectionID.
        /// </summary>
        private NORDABEX.UMS.FWK.UI.ComboBox.NordabexComboBox object_bff875de_b03d_4ff8_b2dc_7b60fe088d57;
        private NORDABEX.UMS.FWK.UI.Label.NordabexLabel object_3d894abe_1179_4290_a996_c7376b90692e;
        private NORDABEX.UMS.FWK.UI.Label.NordabexLabel object_02ed291a_f6f9_4378_a4f4_fb1df8dc46b8;
        /// <summary>
        /// Caller-owned data set; IsValidData searches its UsageFactorDetail table for duplicate
        /// dates, and Save appends rows to that same table.
        /// </summary>
        private DataSet dsUsageFactorDetail;
        /// <summary>
        /// Filled once in the constructor; PopulateCombos reads its RoundDirection and
        /// RoundIncrement tables.
        /// </summary>
        private DataSet dsRounding;

        /// <summary>
        /// EditFactorDetail Constructor
        /// </summary>
        public EditFactorDetail()
        {
            try
            {
                this.InitializeComponent();

                // Lets Esc and Enter trigger the inherited Cancel and OK buttons.
                this.CancelButton = ocgOKCancel.NordabexCancelBtn;
                this.AcceptButton = ocgOKCancel.NordabexOKBtn;

                // If this call fails, the error is shown and dsRounding stays null, so
                // PopulateCombos later throws and PreLoadData reports it and returns false.
                dsRounding = RemoteObjects.Invoke<ICodeLibrary, DataSet>(objCodeLibrary => objCodeLibrary.ListRounding());

            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this.Owner, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this.Owner, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region "Properties"
        /// <summary>
        /// Property: UsageFactorID
        /// </summary>
        public int UsageFactorID
        {
            get
            {
                return intUsageFactorId;
            }
            set
            {
                intUsageFactorId = value;
            }
        }

        /// <summary>
        /// Property: UsageFactorTypeID
        /// </summary>
        public int UsageFactorTypeID
        {
            get
            {
                return intUsageFactorTypeID;
            }
            set
            {
                intUsageFactorTypeID = value;
            }
        }

        /// <summary>
        /// Property: UsageFactorDetailID
        /// </summary>
        public int UsageFactorDetailID
        {
            get
            {
                return intUsageFactorDetailId;
            }
            set
            {
                intUsageFactorDetailId = value;
            }
        }

        /// <summary>
        /// Property: UsageFactorDetail
        /// </summary>
        public DataSet UsageFactorDetail
        {
            // Must be set before IsValidData or Save runs and must contain a UsageFactorDetail
            // table with the columns Save fills; otherwise those methods fall into their generic
            // catch and return false.
            get
            {
                return dsUsageFactorDetail;
            }
            set
            {
                dsUsageFactorDetail = value;
            }
        }

        /// <summary>
        /// Property: EffectiveDate
        /// </summary>
        public DateTime EffectiveDate
        {
            get
            {
                // Read-only and taken live from the picker, so it always reflects the date
                // currently shown.
                return ldpEffectiveDate.DatePickerValue;
            }
        }
        #endregion

        #region "InitializeComponent"
            /// <summary>
            /// Builds and lays out the controls. The effective date picker is first given a fixed
            /// date and then reset to DateTime.Today, so the form opens on the current day. The
            /// factor value box uses Precision 12 and Scale 8, matching the eight-decimal bounds in
            /// IsValidData, and the direction group's CmbBoxSelectedValueChanged event is wired to
            /// the handler at the end of the class.
            /// </summary>
            private void InitializeComponent()
            {
                this.components = new System.ComponentModel.Container();
                this.grpRounding = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
                this.grpFactorDetails = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
                this.ltgFactorValue = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDecTxtGrp();
            this.ldpEffectiveDate = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.nordabexGroupBox1 = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.lcgRoundIncrementID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCmbGrp();
            this.NordabexComboBox = new NORDABEX.UMS.FWK.UI.ComboBox.NordabexComboBox(this.components);
            this.NordabexLabel = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
            this.lblMandatory = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
            this.lcgRoundDirectionID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCmbGrp();
            this.object_bff875de_b03d_4ff8_b2dc_7b60fe088d57 = new NORDABEX.UMS.FWK.UI.ComboBox.NordabexComboBox(this.components);
            this.object_3d894abe_1179_4290_a996_c7376b90692e = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
            this.object_02ed291a_f6f9_4378_a4f4_fb1df8dc46b8 = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
            this.grpFactorDetails.SuspendLayout();
            this.nordabexGroupBox1.SuspendLayout();
            this.lcgRoundIncrementID.SuspendLayout();
            this.lcgRoundDirectionID.SuspendLayout();
            this.SuspendLayout();
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.Location = new System.Drawing.Point(140, 197);
            this.ocgOKCancel.TabIndex = 30;
            // 
            // grpRounding
            // 
            this.grpRounding.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpRounding.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpRounding.Location = new System.Drawing.Point(10, 173);
            this.grpRounding.Name = "grpRounding";
            this.grpRounding.Size = new System.Drawing.Size(489, 67);
            this.grpRounding.TabIndex = 450;
            this.grpRounding.TabStop = false;
            this.grpRounding.Tag = "grpRounding";
            this.grpRounding.Text = "Rounding";
            this.grpRounding.ViewEnabled = false;
            // 
            // grpFactorDetails
            // 
            this.grpFactorDetails.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpFactorDetails.Controls.Add(this.ltgFactorValue);
            this.grpFactorDetails.Controls.Add(this.ldpEffectiveDate);
            this.grpFactorDetails.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpFactorDetails.Location = new System.Drawing.Point(10, 10);
            this.grpFactorDetails.Name = "grpFactorDetails";
            this.grpFactorDetails.Size = new System.Drawing.Size(289, 69);
            this.grpFactorDetails.TabIndex = 1;
            this.grpFactorDetails.TabStop = false;
            this.grpFactorDetails.Tag = "grpUsageFactorDetail";
            this.grpFactorDetails.Text = "Tax details";
            this.grpFactorDetails.ViewEnabled = false;
            // 
            // ltgFactorValue
            // 
            this.ltgFactorValue.AllowNegative = false;
            this.ltgFactorValue.compareValidation = false;
            this.ltgFactorValue.ControlToCompare = null;
            this.ltgFactorValue.IsMandatory = true;
            this.ltgFactorValue.IsRequired = false;
            this.ltgFactorValue.LabelTabIndex = 0;
            this.ltgFactorValue.LabelText = "Usage Factor Value";
            this.ltgFactorValue.LabelWidth = 101;
            this.ltgFactorValue.Location = new System.Drawing.Point(136, 20);
            this.ltgFactorValue.MaximumValue = new decimal(new int[] {
            -1,
            -1,
            -1,
            0});
            this.ltgFactorValue.MinimumValue = new decimal(new int[] {
            0,
            0,
            0,
            65536});
            this.ltgFactorValue.Name = "ltgFactorValue";
            this.ltgFactorValue.Precision = ((System.Byte)(12));
            this.ltgFactorValue.Scale = ((System.Byte)(8));
            this.ltgFactorValue.Size = new System.Drawing.Size(110, 36);
            this.ltgFactorValue.TabIndex = 20;
            this.ltgFactorValue.Tag = "ltgFactorValue";
            this.ltgFactorValue.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgFactorValue.TextBoxCausesValidation = true;
            this.ltgFactorValue.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgFactorValue.TextBoxEnabled = true;
            this.ltgFactorValue.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgFactorValue.TextBoxHeight = 20;
            this.ltgFactorValue.TextBoxMaxLength = 13;
            this.ltgFactorValue.TextBoxMultiline = false;
            this.ltgFactorValue.TextBoxPasswordChar = '\0';
            this.ltgFactorValue.TextBoxReadOnly = false;
            this.ltgFactorValue.TextBoxTabIndex = 1;
            this.ltgFactorValue.TextBoxText = "";
            this.ltgFactorValue.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ltgFactorValue.TextBoxWidth = 110;
            this.ltgFactorValue.ValueToCompare = null;
            // 
            // ldpEffectiveDate
            // 
            this.ldpEffectiveDate.CompareWith = null;
            this.ldpEffectiveDate.DatePickerCausesValidation = true;
            this.ldpEffectiveDate.DatePickerEnabled = true;
            this.ldpEffectiveDate.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ldpEffectiveDate.DatePickerMaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
            this.ldpEffectiveDate.DatePickerMinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.ldpEffectiveDate.DatePickerValue = new System.DateTime(2010, 7, 7, 0, 0, 0, 0);
            this.ldpEffectiveDate.DatePickerWidth = 100;
            this.ldpEffectiveDate.IsMandatory = true;
            this.ldpEffectiveDate.IsRequired = false;
            this.ldpEffectiveDate.LabelText = "Effective Date:";
            this.ldpEffectiveDate.LabelWidth = 78;
            this.ldpEffectiveDate.Location = new System.Drawing.Point(10, 20);
            this.ldpEffectiveDate.Name = "ldpEffectiveDate";
            this.ldpEffectiveDate.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.LessOrEqual;
            this.ldpEffectiveDate.ShowUpDown = false;
            this.ldpEffectiveDate.Size = new System.Drawing.Size(100, 36);
            this.ldpEffectiveDate.TabIndex = 0;
            this.ldpEffectiveDate.Tag = "ldpEffectiveDate";
            this.ldpEffectiveDate.DatePickerValue = System.DateTime.Today;
            // 
            // nordabexGroupBox1
            // 
            this.nordabexGroupBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.nordabexGroupBox1.Controls.Add(this.lcgRoundIncrementID);
            this.nordabexGroupBox1.Controls.Add(this.lcgRoundDirectionID);
            this.nordabexGroupBox1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.nordabexGroupBox1.Location = new System.Drawing.Point(10, 86);
            this.nordabexGroupBox1.Name = "nordabexGroupBox1";
            this.nordabexGroupBox1.Size = new System.Drawing.Size(289, 73);
            this.nordabexGroupBox1.TabIndex = 21;
            this.nordabexGroupBox1.TabStop = false;
            this.nordabexGroupBox1.Tag = "grpRounding";
            this.nordabexGroupBox1.Text = "Rounding";
            this.nordabexGroupBox1.ViewEnabled = false;
            // 
            // lcgRoundIncrementID
            // 
            this.lcgRoundIncrementID.ComboBoxCausesValidation = true;
            this.lcgRoundIncrementID.ComboBoxDataSource = null;
            this.lcgRoundIncrementID.ComboBoxDisplayMember = "";
            this.lcgRoundIncrementID.ComboBoxEnabled = true;
            this.lcgRoundIncrementID.ComboBoxItemHeight = 13;
            this.lcgRoundIncrementID.ComboBoxMaxDropDownItems = 8;
            this.lcgRoundIncrementID.ComboBoxMaxLength = 0;
            this.lcgRoundIncrementID.ComboBoxSelectedIndex = -1;
            this.lcgRoundIncrementID.ComboBoxSelectedItem = null;
            this.lcgRoundIncrementID.ComboBoxSelectedText = "";
            this.lcgRoundIncrementID.ComboBoxSelectedValue = null;
            this.lcgRoundIncrementID.ComboBoxSorted = false;
            this.lcgRoundIncrementID.ComboBoxTabIndex = 1;
            this.lcgRoundIncrementID.ComboBoxText = "";
            this.lcgRoundIncrementID.ComboBoxValueMember = "";
            this.lcgRoundIncrementID.ComboBoxWidth = 133;
            this.lcgRoundIncrementID.Controls.Add(this.NordabexComboBox);
            this.lcgRoundIncrementID.Controls.Add(this.NordabexLabel);
            this.lcgRoundIncrementID.Controls.Add(this.lblMandatory);
            this.lcgRoundIncrementID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lcgRoundIncrementID.IsMandatory = false;
            this.lcgRoundIncrementID.IsRequired = false;
            this.lcgRoundIncrementID.LabelTabIndex = 0;
            this.lcgRoundIncrementID.LabelText = "Round increment:";
            this.lcgRoundIncrementID.LabelWidth = 91;
            this.lcgRoundIncrementID.Location = new System.Drawing.Point(148, 25);
            this.lcgRoundIncrementID.Name = "lcgRoundIncrementID";
            this.lcgRoundIncrementID.Size = new System.Drawing.Size(135, 37);
            this.lcgRoundIncrementID.TabIndex = 472;
            this.lcgRoundIncrementID.Tag = "lcgRoundIncrement";
            this.lcgRoundIncrementID.ViewEnabled = true;
            // 
            // NordabexComboBox
            // 
            this.NordabexComboBox.BackColor = System.Drawing.SystemColors.Window;
            this.NordabexComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.NordabexComboBox.ItemHeight = 13;
            this.NordabexComboBox.Location = new System.Drawing.Point(0, 16);
            this.NordabexComboBox.Name = "NordabexComboBox";
            this.NordabexComboBox.Size = new System.Drawing.Size(133, 21);
            this.NordabexComboBox.TabIndex = 1;
            this.NordabexComboBox.ViewEnabled = false;
            // 
            // NordabexLabel
            // 
            this.NordabexLabel.AutoSize = true;
            this.NordabexLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.NordabexLabel.Location = new System.Drawing.Point(0, 0);
            this.NordabexLabel.Name = "NordabexLabel";
            this.NordabexLabel.Size = new System.Drawing.Size(91, 13);
            this.NordabexLabel.TabIndex = 0;
            this.NordabexLabel.Text = "Round increment:";
            // 
            // lblMandatory
            // 
            this.lblMandatory.AutoSize = true;
            this.lblMandatory.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblMandatory.Location = new System.Drawing.Point(50, 0);
            this.lblMandatory.Name = "lblMandatory";
            this.lblMandatory.Size = new System.Drawing.Size(0, 13);
            this.lblMandatory.TabIndex = 1;
            // 
            // lcgRoundDirectionID
            // 
            this.lcgRoundDirectionID.ComboBoxCausesValidation = true;
            this.lcgRoundDirectionID.ComboBoxDataSource = null;
            this.lcgRoundDirectionID.ComboBoxDisplayMember = "";
            this.lcgRoundDirectionID.ComboBoxEnabled = true;
            this.lcgRoundDirectionID.ComboBoxItemHeight = 13;
            this.lcgRoundDirectionID.ComboBoxMaxDropDownItems = 8;
            this.lcgRoundDirectionID.ComboBoxMaxLength = 0;
            this.lcgRoundDirectionID.ComboBoxSelectedIndex = -1;
            this.lcgRoundDirectionID.ComboBoxSelectedItem = null;
            this.lcgRoundDirectionID.ComboBoxSelectedText = "";
            this.lcgRoundDirectionID.ComboBoxSelectedValue = null;
            this.lcgRoundDirectionID.ComboBoxSorted = false;
            this.lcgRoundDirectionID.ComboBoxTabIndex = 2;
            this.lcgRoundDirectionID.ComboBoxText = "";
            this.lcgRoundDirectionID.ComboBoxValueMember = "";
            this.lcgRoundDirectionID.ComboBoxWidth = 120;
            this.lcgRoundDirectionID.Controls.Add(this.object_bff875de_b03d_4ff8_b2dc_7b60fe088d57);
            this.lcgRoundDirectionID.Controls.Add(this.object_3d894abe_1179_4290_a996_c7376b90692e);
            this.lcgRoundDirectionID.Controls.Add(this.object_02ed291a_f6f9_4378_a4f4_fb1df8dc46b8);
            this.lcgRoundDirectionID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lcgRoundDirectionID.IsMandatory = true;
            this.lcgRoundDirectionID.IsRequired = false;
            this.lcgRoundDirectionID.LabelTabIndex = 0;
            this.lcgRoundDirectionID.LabelText = "Round direction:";
            this.lcgRoundDirectionID.LabelWidth = 85;
            this.lcgRoundDirectionID.Location = new System.Drawing.Point(10, 25);
            this.lcgRoundDirectionID.Name = "lcgRoundDirectionID";
            this.lcgRoundDirectionID.Size = new System.Drawing.Size(132, 37);
            this.lcgRoundDirectionID.TabIndex = 471;
            this.lcgRoundDirectionID.Tag = "lcgRoundDirection";
            this.lcgRoundDirectionID.ViewEnabled = true;
            this.lcgRoundDirectionID.CmbBoxSelectedValueChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.CmbBoxSelectedValueChangedHandler(this.lcgRoundDirectionID_CmbBoxSelectedValueChanged);
            // 
            // object_bff875de_b03d_4ff8_b2dc_7b60fe088d57
            // 
            this.object_bff875de_b03d_4ff8_b2dc_7b60fe088d57.BackColor = System.Drawing.SystemColors.Window;
            this.object_bff875de_b03d_4ff8_b2dc_7b60fe088d57.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.object_bff875de_b03d_4ff8_b2dc_7b60fe088d57.ItemHeight = 13;
            this.object_bff875de_b03d_4ff8_b2dc_7b60fe088d57.Location = new System.Drawing.Point(0, 16);
            this.object_bff875de_b03d_4ff8_b2dc_7b60fe088d57.Name = "object_bff875de_b03d_4ff8_b2dc_7b60fe088d57";
            this.object_bff875de_b03d_4ff8_b2dc_7b60fe088d57.Size = new System.Drawing.Size(119, 21);
            this.object_bff875de_b03d_4ff8_b2dc_7b60fe088d57.TabIndex = 2;
            this.object_bff875de_b03d_4ff8_b2dc_7b60fe088d57.ViewEnabled = false;
            // 
            // object_3d894abe_1179_4290_a996_c7376b90692e
            // 
            this.object_3d894abe_1179_4290_a996_c7376b90692e.AutoSize = true;
            this.object_3d894abe_1179_4290_a996_c7376b90692e.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.object_3d894abe_1179_4290_a996_c7376b90692e.Location = new System.Drawing.Point(0, 0);
            this.object_3d894abe_1179_4290_a996_c7376b90692e.Name = "object_3d894abe_1179_4290_a996_c7376b90692e";
            this.object_3d894abe_1179_4290_a996_c7376b90692e.Size = new System.Drawing.Size(85, 13);
            this.object_3d894abe_1179_4290_a996_c7376b90692e.TabIndex = 0;
            this.object_3d894abe_1179_4290_a996_c7376b90692e.Text = "Round direction:";
            // 
            // object_02ed291a_f6f9_4378_a4f4_fb1df8dc46b8
            // 
            this.object_02ed291a_f6f9_4378_a4f4_fb1df8dc46b8.AutoSize = true;
            this.object_02ed291a_f6f9_4378_a4f4_fb1df8dc46b8.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.object_02ed291a_f6f9_4378_a4f4_fb1df8dc46b8.Location = new System.Drawing.Point(85, 0);
            this.object_02ed291a_f6f9_4378_a4f4_fb1df8dc46b8.Name = "object_02ed291a_f6f9_4378_a4f4_fb1df8dc46b8";
            this.object_02ed291a_f6f9_4378_a4f4_fb1df8dc46b8.Size = new System.Drawing.Size(11, 13);
            this.object_02ed291a_f6f9_4378_a4f4_fb1df8dc46b8.TabIndex = 1;
            this.object_02ed291a_f6f9_4378_a4f4_fb1df8dc46b8.Text = "*";
            // 
            // EditFactorDetail
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(305, 227);
            this.Controls.Add(this.nordabexGroupBox1);
            this.Controls.Add(this.grpFactorDetails);
            this.Name = "EditFactorDetail";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Edit Factor Detail";
            this.Controls.SetChildIndex(this.grpFactorDetails, 0);
            this.Controls.SetChildIndex(this.nordabexGroupBox1, 0);
            this.Controls.SetChildIndex(this.ocgOKCancel, 0);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).EndInit();
            this.grpFactorDetails.ResumeLayout(false);
            this.nordabexGroupBox1.ResumeLayout(false);
            this.lcgRoundIncrementID.ResumeLayout(false);
            this.lcgRoundIncrementID.PerformLayout();
            this.lcgRoundDirectionID.ResumeLayout(false);
            this.lcgRoundDirectionID.PerformLayout();
            this.ResumeLayout(false);

            }
        #endregion

        #region "Overrides"

            /// <summary>
            /// Binds the rounding lists before the form is shown; returns false after showing the
            /// error if binding fails.
            /// </summary>
            public override Boolean PreLoadData()
            {
                try
                {
                    PopulateCombos();
                    return true;
                }
                catch(FacadeException ex)
                {
                    MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(this.Owner, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }

            public override Boolean IsValidData()
            {
                try
                {
                    Boolean blIsValidData = true;

                    //Clear all the error
                    ClearError(ltgFactorValue);
                    // Errors from a previous attempt are cleared first, so only the current
                    // failures stay marked.
                    ClearError(ldpEffectiveDate);

                    // Accepts 0.00000001 through 9999.99999999 inclusive: for example "0" and
                    // "10000" are rejected, while "0.5" passes. An empty box makes
                    // Convert.ToDecimal throw a FormatException, which the generic catch reports
                    // as invalid.
                    if (Convert.ToDecimal(ltgFactorValue.TextBoxText) < Convert.ToDecimal(0.00000001) || Convert.ToDecimal(ltgFactorValue.TextBoxText) > Convert.ToDecimal(9999.99999999))
                    {
                        SetError(ltgFactorValue, Globalization.GetMessage(ClientExceptionName.USAGEFACTORVALUE));
                        blIsValidData = false;
                    }

                    // Matches any row whose EffectiveDate equals the picked date, including rows
                    // added by earlier Save calls on the same data set, so entering one date twice
                    // is refused.
                    if (UsageFactorDetail.Tables["UsageFactorDetail"].Select("EffectiveDate = '" + ldpEffectiveDate.DatePickerValue.ToString() + "'").Length > 0)
                    {
                        SetError(this.ldpEffectiveDate, Globalization.GetMessage(ClientExceptionName.DUPLRCRDEXISTS));
                        blIsValidData = false;
                    }

                    // Both checks run before returning, so a bad value and a duplicate date are
                    // marked together.
                    return blIsValidData;
                }
                catch(FacadeException ex)
                {
                    MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }

            protected override Boolean Save()
            {
                try
                {
                    // NewRow takes the table's schema, so every column assigned below must already
                    // exist there or an ArgumentException reaches the generic catch.
                    DataRow presentRow = UsageFactorDetail.Tables["UsageFactorDetail"].NewRow();

                    presentRow["UserAltered"] = NORDABEXInit.UserIDNo;
                    // Records the base form's current mode on the row itself.
                    presentRow["Mode"] = FormMode;
                    presentRow["UsageFactorDetailID"] = UsageFactorDetailID;
                    presentRow["UsageFactorID"] = UsageFactorID;
                    presentRow["EffectiveDate"] = EffectiveDate;
                    presentRow["IsDelete"] = 0;
                    // Stored as the raw text; the DataColumn converts it to the column's type on
                    // assignment.
                    presentRow["UsageFactorValue"] = ltgFactorValue.TextBoxText;
                    presentRow["RoundDirectionID"] = lcgRoundDirectionID.NordabexComboBox.SelectedValue;
                    presentRow["RoundIncrementID"] = lcgRoundIncrementID.NordabexComboBox.SelectedValue;
                    presentRow["RoundDirection"] = lcgRoundDirectionID.NordabexComboBox.Text;
                    // Parses the increment's display text, so a non-numeric entry in the list
                    // makes Save fail and return false.
                    presentRow["RoundIncrement"] = Convert.ToDecimal(lcgRoundIncrementID.NordabexComboBox.Text);


                    UsageFactorDetail.Tables["UsageFactorDetail"].Rows.Add(presentRow);
                    // Commits every row in the data set, so the new row's RowState is Unchanged
                    // rather than Added afterwards.
                    UsageFactorDetail.AcceptChanges();
                    return true;

                }
                catch(FacadeException ex)
                {
                    MessageBox.Show(this.Owner, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(this.Owner, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
        #endregion

        #region "Functions"
            /// <summary>
            /// The direction list is bound before the increment list, and each populate method sets
            /// DisplayMember and ValueMember before DataSource, so items display by name and select
            /// by ID.
            /// </summary>
            private void PopulateCombos()
            {
                DataTable dbRoundDirection = this.dsRounding.Tables["RoundDirection"];
                PopulateRoundDirection(dbRoundDirection);
                DataTable dbRoundIncr = this.dsRounding.Tables["RoundIncrement"];
                PopulateRoundIncriment(dbRoundIncr);
            }

            private void PopulateRoundDirection(DataTable dbRoundDirection)
            {
                try
                {
                    this.lcgRoundDirectionID.ComboBoxDisplayMember = "RoundDirection";
                    this.lcgRoundDirectionID.ComboBoxValueMember = "RoundDirectionID";
                    this.lcgRoundDirectionID.ComboBoxDataSource = dbRoundDirection;
                    // "4" is the same value the change handler tests, so this default leaves the
                    // increment list locked at "1".
                    this.lcgRoundDirectionID.ComboBoxSelectedValue = "4";
                }
                catch (FacadeException ex)
                {
                    MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            private void PopulateRoundIncriment(DataTable dbRoundIncr)
            {
                try
                {
                    this.lcgRoundIncrementID.ComboBoxDisplayMember = "RoundIncrement";
                    this.lcgRoundIncrementID.ComboBoxValueMember = "RoundIncrementID";
                    this.lcgRoundIncrementID.ComboBoxDataSource = dbRoundIncr;
                    this.lcgRoundIncrementID.ComboBoxSelectedValue = "1";
                }
                catch (FacadeException ex)
                {
                    MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            /// <summary>
            /// Method to disable and reset the round increment drop down.
            /// </summary>
            private void lcgRoundDirectionID_CmbBoxSelectedValueChanged()
            {
                // Convert.ToString gives "4" whether the selected value is the string "4" or the
                // integer 4, and gives an empty string for null, which leaves the increment list
                // enabled.
                if (Convert.ToString(this.lcgRoundDirectionID.ComboBoxSelectedValue) == "4")
                {
                    // The increment is reset before it is disabled, so Save then records increment
                    // ID "1" for this direction.
                    this.lcgRoundIncrementID.ComboBoxSelectedValue = "1";
                    this.lcgRoundIncrementID.Enabled = false;
                }
                else
                {
                    this.lcgRoundIncrementID.Enabled = true;
                }
            }

        #endregion

        
    }
}
