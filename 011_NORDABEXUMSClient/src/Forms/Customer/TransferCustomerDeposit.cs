/*
 * Moves a customer's deposits from one location to another. PreLoadData first registers the
 * deposit grid style. It then, when CustomerID and LocationID are both positive, fetches one
 * DataSet that fills the customer and old-location fields and the new-location combo. Each change
 * of combo position reloads the deposit grid for the chosen new location into dtbDeposit. The user
 * ticks rows in the IsTransfer column, and Save sends only the ticked rows, stamped with the
 * current user, as XML. Both IDs must be set before loading, because PrePopulate reads them only
 * once.
 */
using System;
using System.Data;
using System.Windows.Forms;

using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.DataGridColumnStyles;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.Client.Forms.Customer
{
    /// <summary>
    /// Summary description for TransferCustomerDeposit.
    /// </summary>
    public class TransferCustomerDeposit : NordabexBaseEditForm
    {
        private FWK.UI.GroupBox.NordabexGroupBox grpCustomerDetails;
        private FWK.UI.DataGrid.NordabexDataGridBaseEx grdSelectDeposits;
        private FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgCustomerName;
        private FWK.UI.TabControl.NordabexTabControl tabTransferCustomerDeposit;
        private FWK.UI.TabPage.NordabexTabPage tpgSelectLocation;
        private FWK.UI.TabPage.NordabexTabPage tpgSelectDeposits;
        private FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgNewLocationAddress;
        private FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgLocationID;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        #region Variables
        /// <summary>
        /// Customer whose deposits are listed; it stays zero unless CustomerID is set, and then
        /// PrePopulate loads nothing.
        /// </summary>
        private int intCustomerID;
        private FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgLocationNo;
        private FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgAccountNo;
        private FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgLocationAddress;
        /// <summary>
        /// Old location of the deposits; it is passed to both remote fetches alongside the
        /// customer.
        /// </summary>
        private int intLocationID;
        #endregion
        #region Form Events
        public TransferCustomerDeposit()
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
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grpCustomerDetails = new FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.ltgLocationAddress = new FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.ltgCustomerName = new FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.ltgLocationNo = new FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.ltgAccountNo = new FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.tabTransferCustomerDeposit = new FWK.UI.TabControl.NordabexTabControl(this.components);
            this.tpgSelectLocation = new FWK.UI.TabPage.NordabexTabPage(this.components);
            this.lcgLocationID = new FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.ltgNewLocationAddress = new FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.tpgSelectDeposits = new FWK.UI.TabPage.NordabexTabPage(this.components);
            this.grdSelectDeposits = new FWK.UI.DataGrid.NordabexDataGridBaseEx(this.components);
            this.grpCustomerDetails.SuspendLayout();
            this.tabTransferCustomerDeposit.SuspendLayout();
            this.tpgSelectLocation.SuspendLayout();
            this.tpgSelectDeposits.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdSelectDeposits)).BeginInit();
            this.SuspendLayout();
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.Location = new System.Drawing.Point(427, 475);
            this.ocgOKCancel.Name = "ocgOKCancel";
            this.ocgOKCancel.TabIndex = 120;
            // 
            // grpCustomerDetails
            // 
            this.grpCustomerDetails.Controls.Add(this.ltgLocationAddress);
            this.grpCustomerDetails.Controls.Add(this.ltgCustomerName);
            this.grpCustomerDetails.Controls.Add(this.ltgLocationNo);
            this.grpCustomerDetails.Controls.Add(this.ltgAccountNo);
            this.grpCustomerDetails.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpCustomerDetails.Location = new System.Drawing.Point(10, 10);
            this.grpCustomerDetails.Name = "grpCustomerDetails";
            this.grpCustomerDetails.Size = new System.Drawing.Size(572, 145);
            this.grpCustomerDetails.TabIndex = 1;
            this.grpCustomerDetails.TabStop = false;
            this.grpCustomerDetails.Tag = "grpCustomerDetails";
            this.grpCustomerDetails.Text = "Customer details";
            // 
            // ltgLocationAddress
            // 
            this.ltgLocationAddress.Expression = "";
            this.ltgLocationAddress.IsMandatory = false;
            this.ltgLocationAddress.IsRequired = false;
            this.ltgLocationAddress.LabelTabIndex = 0;
            this.ltgLocationAddress.LabelText = "Old location address:";
            this.ltgLocationAddress.LabelWidth = 106;
            this.ltgLocationAddress.Length = 0;
            this.ltgLocationAddress.Location = new System.Drawing.Point(276, 66);
            this.ltgLocationAddress.Name = "ltgLocationAddress";
            this.ltgLocationAddress.Size = new System.Drawing.Size(256, 69);
            this.ltgLocationAddress.TabIndex = 40;
            this.ltgLocationAddress.Tag = "ltgOldLocationAddress";
            this.ltgLocationAddress.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgLocationAddress.TextBoxCausesValidation = true;
            this.ltgLocationAddress.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgLocationAddress.TextBoxEnabled = true;
            this.ltgLocationAddress.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgLocationAddress.TextBoxHeight = 53;
            this.ltgLocationAddress.TextBoxMaxLength = 32767;
            this.ltgLocationAddress.TextBoxMultiline = true;
            this.ltgLocationAddress.TextBoxPasswordChar = '\0';
            this.ltgLocationAddress.TextBoxReadOnly = true;
            this.ltgLocationAddress.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgLocationAddress.TextBoxTabIndex = 1;
            this.ltgLocationAddress.TabStop = false;
            this.ltgLocationAddress.TextBoxText = "";
            this.ltgLocationAddress.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgLocationAddress.TextBoxWidth = 256;
            this.ltgLocationAddress.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.AlphaNumeric;
            this.ltgLocationAddress.ViewEnabled = false;
            // 
            // ltgCustomerName
            // 
            this.ltgCustomerName.Expression = "";
            this.ltgCustomerName.IsMandatory = false;
            this.ltgCustomerName.IsRequired = false;
            this.ltgCustomerName.LabelTabIndex = 0;
            this.ltgCustomerName.LabelText = "Customer name:";
            this.ltgCustomerName.LabelWidth = 85;
            this.ltgCustomerName.Length = 0;
            this.ltgCustomerName.Location = new System.Drawing.Point(10, 66);
            this.ltgCustomerName.Name = "ltgCustomerName";
            this.ltgCustomerName.Size = new System.Drawing.Size(256, 36);
            this.ltgCustomerName.TabIndex = 30;
            this.ltgCustomerName.TabStop = false;
            this.ltgCustomerName.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgCustomerName.TextBoxCausesValidation = true;
            this.ltgCustomerName.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgCustomerName.TextBoxEnabled = false;
            this.ltgCustomerName.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgCustomerName.TextBoxHeight = 20;
            this.ltgCustomerName.TextBoxMaxLength = 32767;
            this.ltgCustomerName.TextBoxMultiline = false;
            this.ltgCustomerName.TextBoxPasswordChar = '\0';
            this.ltgCustomerName.TextBoxReadOnly = false;
            this.ltgCustomerName.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgCustomerName.TextBoxTabIndex = 1;
            this.ltgCustomerName.TextBoxText = "";
            this.ltgCustomerName.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgCustomerName.TextBoxWidth = 256;
            this.ltgCustomerName.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.AlphaNumeric;
            this.ltgCustomerName.ViewEnabled = false;
            // 
            // ltgLocationNo
            // 
            this.ltgLocationNo.Expression = "";
            this.ltgLocationNo.IsMandatory = false;
            this.ltgLocationNo.IsRequired = false;
            this.ltgLocationNo.LabelTabIndex = 0;
            this.ltgLocationNo.LabelText = "Old location number:";
            this.ltgLocationNo.LabelWidth = 106;
            this.ltgLocationNo.Length = 0;
            this.ltgLocationNo.Location = new System.Drawing.Point(276, 20);
            this.ltgLocationNo.Name = "ltgLocationNo";
            this.ltgLocationNo.Size = new System.Drawing.Size(256, 36);
            this.ltgLocationNo.TabIndex = 20;
            this.ltgLocationNo.TabStop = false;
            this.ltgLocationNo.Tag = "ltgOldLocationNo";
            this.ltgLocationNo.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgLocationNo.TextBoxCausesValidation = true;
            this.ltgLocationNo.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgLocationNo.TextBoxEnabled = false;
            this.ltgLocationNo.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgLocationNo.TextBoxHeight = 20;
            this.ltgLocationNo.TextBoxMaxLength = 32767;
            this.ltgLocationNo.TextBoxMultiline = false;
            this.ltgLocationNo.TextBoxPasswordChar = '\0';
            this.ltgLocationNo.TextBoxReadOnly = false;
            this.ltgLocationNo.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgLocationNo.TextBoxTabIndex = 1;
            this.ltgLocationNo.TextBoxText = "";
            this.ltgLocationNo.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgLocationNo.TextBoxWidth = 256;
            this.ltgLocationNo.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.AlphaNumeric;
            this.ltgLocationNo.ViewEnabled = false;
            // 
            // ltgAccountNo
            // 
            this.ltgAccountNo.Expression = "";
            this.ltgAccountNo.IsMandatory = false;
            this.ltgAccountNo.IsRequired = false;
            this.ltgAccountNo.LabelTabIndex = 0;
            this.ltgAccountNo.LabelText = "Customer number:";
            this.ltgAccountNo.LabelWidth = 95;
            this.ltgAccountNo.Length = 0;
            this.ltgAccountNo.Location = new System.Drawing.Point(10, 20);
            this.ltgAccountNo.Name = "ltgAccountNo";
            this.ltgAccountNo.Size = new System.Drawing.Size(256, 36);
            this.ltgAccountNo.TabIndex = 0;
            this.ltgAccountNo.TabStop = false;
            this.ltgAccountNo.Tag = "ltgCustomerNumber";
            this.ltgAccountNo.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgAccountNo.TextBoxCausesValidation = true;
            this.ltgAccountNo.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgAccountNo.TextBoxEnabled = false;
            this.ltgAccountNo.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgAccountNo.TextBoxHeight = 20;
            this.ltgAccountNo.TextBoxMaxLength = 32767;
            this.ltgAccountNo.TextBoxMultiline = false;
            this.ltgAccountNo.TextBoxPasswordChar = '\0';
            this.ltgAccountNo.TextBoxReadOnly = false;
            this.ltgAccountNo.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgAccountNo.TextBoxTabIndex = 1;
            this.ltgAccountNo.TextBoxText = "";
            this.ltgAccountNo.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgAccountNo.TextBoxWidth = 256;
            this.ltgAccountNo.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.AlphaNumeric;
            this.ltgAccountNo.ViewEnabled = false;
            // 
            // tabTransferCustomerDeposit
            // 
            this.tabTransferCustomerDeposit.Controls.Add(this.tpgSelectLocation);
            this.tabTransferCustomerDeposit.Controls.Add(this.tpgSelectDeposits);
            this.tabTransferCustomerDeposit.Location = new System.Drawing.Point(10, 165);
            this.tabTransferCustomerDeposit.Name = "tabTransferCustomerDeposit";
            this.tabTransferCustomerDeposit.SelectedIndex = 0;
            this.tabTransferCustomerDeposit.Size = new System.Drawing.Size(572, 295);
            this.tabTransferCustomerDeposit.TabIndex = 60;
            this.tabTransferCustomerDeposit.Tag = "TransferCustomerDeposit";
            // 
            // tpgSelectLocation
            // 
            this.tpgSelectLocation.Controls.Add(this.lcgLocationID);
            this.tpgSelectLocation.Controls.Add(this.ltgNewLocationAddress);
            this.tpgSelectLocation.Location = new System.Drawing.Point(4, 22);
            this.tpgSelectLocation.Name = "tpgSelectLocation";
            this.tpgSelectLocation.Size = new System.Drawing.Size(564, 269);
            this.tpgSelectLocation.TabIndex = 0;
            this.tpgSelectLocation.Tag = "tpgSelectLocation";
            this.tpgSelectLocation.Text = "Select Location";
            // 
            // lcgLocationID
            // 
            this.lcgLocationID.AddBlankRow = false;
            this.lcgLocationID.ComboBoxCausesValidation = true;
            this.lcgLocationID.ComboBoxDataSource = null;
            this.lcgLocationID.ComboBoxDisplayMember = "";
            this.lcgLocationID.ComboBoxEnabled = true;
            this.lcgLocationID.ComboBoxItemHeight = 13;
            this.lcgLocationID.ComboBoxMaxDropDownItems = 8;
            this.lcgLocationID.ComboBoxMaxLength = 0;
            this.lcgLocationID.ComboBoxSelectedIndex = -1;
            this.lcgLocationID.ComboBoxSelectedItem = null;
            this.lcgLocationID.ComboBoxSelectedText = "";
            this.lcgLocationID.ComboBoxSelectedValue = null;
            this.lcgLocationID.ComboBoxSorted = false;
            this.lcgLocationID.ComboBoxTabIndex = 1;
            this.lcgLocationID.ComboBoxText = "";
            this.lcgLocationID.ComboBoxValueMember = "";
            this.lcgLocationID.ComboBoxWidth = 278;
            this.lcgLocationID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lcgLocationID.IsMandatory = true;
            this.lcgLocationID.IsRequired = false;
            this.lcgLocationID.LabelTabIndex = 0;
            this.lcgLocationID.LabelText = "New location number:";
            this.lcgLocationID.LabelWidth = 111;
            this.lcgLocationID.Location = new System.Drawing.Point(10, 20);
            this.lcgLocationID.Name = "lcgLocationID";
            this.lcgLocationID.Size = new System.Drawing.Size(278, 37);
            this.lcgLocationID.TabIndex = 70;
            this.lcgLocationID.Tag = "lcgNewLocationNo";
            this.lcgLocationID.ViewEnabled = false;
            // 
            // ltgNewLocationAddress
            // 
            this.ltgNewLocationAddress.Expression = "";
            this.ltgNewLocationAddress.IsMandatory = false;
            this.ltgNewLocationAddress.IsRequired = false;
            this.ltgNewLocationAddress.LabelTabIndex = 0;
            this.ltgNewLocationAddress.LabelText = "New location address:";
            this.ltgNewLocationAddress.LabelWidth = 111;
            this.ltgNewLocationAddress.Length = 0;
            this.ltgNewLocationAddress.Location = new System.Drawing.Point(10, 67);
            this.ltgNewLocationAddress.Name = "ltgNewLocationAddress";
            this.ltgNewLocationAddress.Size = new System.Drawing.Size(278, 69);
            this.ltgNewLocationAddress.TabIndex = 90;
            this.ltgNewLocationAddress.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgNewLocationAddress.TextBoxCausesValidation = true;
            this.ltgNewLocationAddress.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgNewLocationAddress.TextBoxEnabled = true;
            this.ltgNewLocationAddress.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgNewLocationAddress.TextBoxHeight = 53;
            this.ltgNewLocationAddress.TextBoxMaxLength = 32767;
            this.ltgNewLocationAddress.TextBoxMultiline = true;
            this.ltgNewLocationAddress.TextBoxPasswordChar = '\0';
            this.ltgNewLocationAddress.TextBoxReadOnly = true;
            this.ltgNewLocationAddress.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgNewLocationAddress.TextBoxTabIndex = 1;
            this.ltgNewLocationAddress.TabStop = false;
            this.ltgNewLocationAddress.TextBoxText = "";
            this.ltgNewLocationAddress.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgNewLocationAddress.TextBoxWidth = 278;
            this.ltgNewLocationAddress.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.AlphaNumeric;
            this.ltgNewLocationAddress.ViewEnabled = false;
            // 
            // tpgSelectDeposits
            // 
            this.tpgSelectDeposits.Controls.Add(this.grdSelectDeposits);
            this.tpgSelectDeposits.Location = new System.Drawing.Point(4, 22);
            this.tpgSelectDeposits.Name = "tpgSelectDeposits";
            this.tpgSelectDeposits.Size = new System.Drawing.Size(564, 269);
            this.tpgSelectDeposits.TabIndex = 1;
            this.tpgSelectDeposits.Tag = "tpgSelectDeposits";
            this.tpgSelectDeposits.Text = "Select Deposits";
            // 
            // grdSelectDeposits
            // 
            this.grdSelectDeposits.CaptionVisible = false;
            this.grdSelectDeposits.DataMember = "";
            this.grdSelectDeposits.EnableMultipleSelection = false;
            this.grdSelectDeposits.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.grdSelectDeposits.IsColumnResized = false;
            this.grdSelectDeposits.Location = new System.Drawing.Point(10, 20);
            this.grdSelectDeposits.Name = "grdSelectDeposits";
            this.grdSelectDeposits.Position = -1;
            this.grdSelectDeposits.PrimaryKey = null;
            this.grdSelectDeposits.ReadOnly = true;
            this.grdSelectDeposits.RowHeadersVisible = false;
            this.grdSelectDeposits.SelectionBackColor = System.Drawing.SystemColors.InactiveCaption;
            this.grdSelectDeposits.SelectionMode = NORDABEX.UMS.FWK.UI.GridSelectionMode.RowHeader;
            this.grdSelectDeposits.Size = new System.Drawing.Size(544, 239);
            this.grdSelectDeposits.TabIndex = 110;
            // 
            // TransferCustomerDeposit
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(592, 505);
            this.Controls.Add(this.tabTransferCustomerDeposit);
            this.Controls.Add(this.grpCustomerDetails);
            this.Name = "TransferCustomerDeposit";
            this.Text = "Transfer Customer Deposit";
            this.Controls.SetChildIndex(this.grpCustomerDetails, 0);
            this.Controls.SetChildIndex(this.tabTransferCustomerDeposit, 0);
            this.Controls.SetChildIndex(this.ocgOKCancel, 0);
            this.grpCustomerDetails.ResumeLayout(false);
            this.tabTransferCustomerDeposit.ResumeLayout(false);
            this.tpgSelectLocation.ResumeLayout(false);
            this.tpgSelectDeposits.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdSelectDeposits)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        #endregion
        #region Properties
        /// <summary>
        /// Must be set before PreLoadData; a value of zero or below leaves every field and the grid
        /// empty.
        /// </summary>
        public int CustomerID
        {
            get 
            {
                return intCustomerID;
            }
            set
            {
                intCustomerID = value;
            }
        }

        public int LocationID
        {
            get
            {
                return intLocationID;
            }
            set
            {
                intLocationID = value;
            }
        }
        #endregion
        #region Form Overrides
        /// <summary>
        /// Returns true only when both steps finish without an exception. ApplyGridStyle registers
        /// the style mapped to "Deposit", the table name that PopulateGrid later gives the fetched
        /// table.
        /// </summary>
        public override bool PreLoadData()
        {
            try
            {
                ApplyGridStyle();
                PrePopulate();
                return true;
            }
            catch (FacadeException err)
            {
                // Facade errors are shown with their own message, while any other exception goes
                // through CustomMessage as a load error; both paths fall through to return false.
                MessageBox.Show(this, err.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            catch (System.Exception err)
            {
                MessageBox.Show(this, CustomMessage.Get(err, ErrorType.FormLoadData), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }

            return false;

        }

        public override void FormLoad()
        {
            base.FormLoad();
        }

        private void PrePopulate()
        {

            // Without both IDs no remote call is made, so dtbDeposit stays null and Save has
            // nothing to send.
            if (intCustomerID > 0 && intLocationID > 0)
            {
                DataSet objcmr = RemoteObjects.Invoke<ICustomerUtils, DataSet>(
                    objCustomer => objCustomer.PrePopulateTransferDeposit(intCustomerID, intLocationID));

                // Binds the Customer and Location tables of the same DataSet into the controls of
                // the details group box.
                DataBindingManager.SetDataBindings(objcmr.Tables["Customer"], grpCustomerDetails);
                DataBindingManager.SetDataBindings(objcmr.Tables["Location"], grpCustomerDetails);

                // The combo shows LocationNo and yields LocationID as its value, which is why the
                // handler below casts the selected value to int.
                lcgLocationID.Bind(objcmr.Tables["NewLocations"], "LocationNo", "LocationID");
                CurrencyManager cmgrLocation = (CurrencyManager)lcgLocationID.NordabexCombo.BindingContext[lcgLocationID.ComboBoxDataSource];

                // The new-address box is bound to the same NewLocations table, so it is meant to
                // show the address of the location picked in the combo.
                DataBindingManager.SetDataBinding(ltgNewLocationAddress, objcmr.Tables["NewLocations"], "Text", "LocationAddress");

                // Only later moves raise this event, not the starting position, so the current row
                // is loaded explicitly just below.
                cmgrLocation.PositionChanged += new EventHandler(cmgrLocation_PositionChanged);

                if (cmgrLocation != null)
                {
                    // An empty NewLocations table skips the grid load, leaving the grid unbound.
                    if (cmgrLocation.Count > 0 && cmgrLocation.Current != null)
                    {
                        DataRowView drvLocation = (DataRowView)cmgrLocation.Current;
                        PopulateGrid(
                            (int)drvLocation.Row["LocationID"]);
                    }
                }
            }
        }

        /// <summary>
        /// Fetches the deposits for the customer, the chosen new location and the old location. It
        /// replaces dtbDeposit each time, so ticks made for a previously chosen location are lost.
        /// </summary>
        private void PopulateGrid(int locationID)
        {

            dtbDeposit =
                RemoteObjects.Invoke<ICustomer, DataTable>(
                x => x.FetchDepositToTransfer(intCustomerID, locationID, intLocationID));

            // The name has to match the table style's MappingName "Deposit", or the grid ignores
            // the column styles.
            dtbDeposit.TableName = "Deposit";
            DataView dvwDeposit = dtbDeposit.DefaultView;
            // Stops the grid from offering an empty row for new entries.
            dvwDeposit.AllowNew = false;

            grdSelectDeposits.DataSource = dvwDeposit;
        }

        private void cmgrLocation_PositionChanged(object sender, EventArgs e)
        {
            if (lcgLocationID.ComboBoxSelectedValue != null)
            {
                PopulateGrid((int)lcgLocationID.ComboBoxSelectedValue);
            }
        }

        private DataTable dtbDeposit;
        /// <summary>
        /// Each MappingName must match a column name in the table returned by
        /// FetchDepositToTransfer.
        /// </summary>
        private void ApplyGridStyle()
        {
            DataGridTableStyle tsDeposit = new DataGridTableStyle();
            tsDeposit.MappingName = "Deposit";
            tsDeposit.RowHeadersVisible = false;

            // This checkbox is the only editable column. AllowNull false keeps it to true or
            // false, which the Save filter relies on.
            DataGridCheckBoxColumn gbcbIsTransfer = new DataGridCheckBoxColumn();
            gbcbIsTransfer.MappingName = "IsTransfer";
            gbcbIsTransfer.HeaderText = "";
            gbcbIsTransfer.AllowNull = false;
            gbcbIsTransfer.Width = 80;
            // Every toggle marks the form as changed through HandleBoolChanges.
            gbcbIsTransfer.BoolValueChanged += new BoolValueChangedEventHandler(this.HandleBoolChanges);
            tsDeposit.GridColumnStyles.Add(gbcbIsTransfer);

            DataGridStringColumn gsIsTransfer = new DataGridStringColumn();
            gsIsTransfer.MappingName = "Service";
            gsIsTransfer.HeaderText = "";
            gsIsTransfer.ReadOnly = true;
            gsIsTransfer.Width = 120;
            tsDeposit.GridColumnStyles.Add(gsIsTransfer);

            DataGridStringColumn gsDepositNo = new DataGridStringColumn();
            gsDepositNo.MappingName = "DepositNo";
            gsDepositNo.HeaderText = "";
            gsDepositNo.ReadOnly = true;
            gsDepositNo.Width = 125;
            tsDeposit.GridColumnStyles.Add(gsDepositNo);

            DataGridCurrencyColumn gcAmount = new DataGridCurrencyColumn();
            gcAmount.MappingName = "Amount";
            gcAmount.HeaderText = "";
            gcAmount.ReadOnly = true;
            gcAmount.Width = 115;
            tsDeposit.GridColumnStyles.Add(gcAmount);

            DataGridCurrencyColumn gcBalance = new DataGridCurrencyColumn();
            gcBalance.MappingName = "Balance";
            gcBalance.HeaderText = "";
            gcBalance.ReadOnly = true;
            gcBalance.Width = 100;
            tsDeposit.GridColumnStyles.Add(gcBalance);

            // Overrides the designer's ReadOnly true so that the checkbox can be toggled; the
            // other columns stay read-only through their own settings.
            tsDeposit.ReadOnly = false;
            grdSelectDeposits.ReadOnly = false;

            grdSelectDeposits.TableStyles.Add(tsDeposit);
        }

        protected override bool Save()
        {
            try
            {
                if (dtbDeposit != null)
                {
                    // The filter picks only ticked rows, and Clone copies just the schema, so the
                    // XML carries only the selected deposits.
                    DataRow[] rowsTemp = dtbDeposit.Select(" IsTransfer = 1 ");
                    DataTable dtbTransferTemp = dtbDeposit.Clone();
                    if (rowsTemp.Length > 0)
                    {
                        foreach (DataRow drow in rowsTemp)
                        {
                            // Stamps the current user on the source row before ImportRow copies
                            // it, so the copy carries the value too.
                            drow["UserAltered"] = NORDABEXInit.UserIDNo;
                            dtbTransferTemp.ImportRow(drow);
                        }

                        // The DataSet name "TransferDeposit" becomes the XML root element, and the
                        // table name "Deposit" becomes the element for each row.
                        DataSet dts = new DataSet("TransferDeposit");
                        dts.Tables.Add(dtbTransferTemp);
                        string strTransferXML = dts.GetXml();
                        RemoteObjects.Invoke<ICustomer>(objCustomer => { objCustomer.TransferDeposit(strTransferXML); });
                    }
                }
                    
                // Also returns true when nothing is ticked or no deposits were loaded, and in that
                // case no remote call is made.
                return true;
            }
            catch (FacadeException err)
            {
                MessageBox.Show(this, err.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            catch (Exception err)
            {
                MessageBox.Show(this, CustomMessage.Get(err, ErrorType.Save), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }

            return false;
        }

        private void HandleBoolChanges(object sender, BoolValueChangedEventArgs e)
        {
            // Each checkbox change is reported to the base form as a state change.
            NotifyStateChange();
        }

        #endregion
    }
}
