/*
 * Edits one link between a service location and a multiple fixed item: the user picks an item,
 * enters a quantity, and sees either its cost per unit or an editable amount override. The caller
 * sets ServiceLocationID and a DataTable DataSource whose first row is the record. PreLoadData
 * binds the item list, and FormLoad stamps the row's mode and audit fields and shows its values.
 * DisplayMFI selects by value, which only matches once PrePopulateCombo has bound the list. Save
 * writes the controls back into that row and sends it as DataSet XML to ILocation, choosing the
 * call by form mode, while the text-changed handlers keep quantity times amount under a fixed
 * ceiling.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Windows.Forms;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.GroupBox;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using Enumerations = NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.FWK.UI.TextBox;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NordabexFormMode = NORDABEX.UMS.FWK.UI.FormMode;

#endregion
namespace NORDABEX.UMS.Client.Forms.Common
{
    /// <summary>
    /// Summary description for SetupMFI.
    /// </summary>
    public class SetupMFI : NordabexBaseEditForm
    {
        #region Member Variables

        /// <summary>
        /// Holds the item combo, quantity, cost per unit and amount override controls.
        /// </summary>
        private NordabexGroupBox grpMultipleFID;
        private System.ComponentModel.IContainer components;
        private NordabexLblComboGrp lcgMFitemID;
        private NordabexLblDecTxtGrp ltgQuantity;

        private int intLocationID;
        /// <summary>
        /// Drives which items PrePopulateCombo lists and is written into the row in add mode, so it
        /// must be set before PreLoadData and FormLoad run.
        /// </summary>
        private int intServiceLocationID;

        /// <summary>
        /// Rebuilt on every Save; holds one table named LocationMultiFixedItem whose XML is what
        /// gets sent.
        /// </summary>
        private DataSet dsMfi;
        /// <summary>
        /// Read once when the form is constructed and written as UserAltered in add mode.
        /// </summary>
        private int intUserAltered = NORDABEXInit.UserIDNo;

        /// <summary>
        /// Cost per unit and amount override share one location (153, 67); the item's
        /// IsAmountOverride flag decides which of the two is visible.
        /// </summary>
        private NordabexLblCurTxtGrp ltgCostPerUnit;
        private NordabexLblCurTxtGrp ltgAmountOverride;

        #endregion

        #region Constructors and Destructors

        public SetupMFI()
        {
            // Creates the controls and wires the combo and text box events handled further down.
            InitializeComponent();
        }

        /// <summary>
        /// Releases the designer container along with the controls it owns before the base form
        /// disposes.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if ( components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            grpMultipleFID = new NordabexGroupBox(components);
            ltgCostPerUnit = new NordabexLblCurTxtGrp();
            ltgAmountOverride = new NordabexLblCurTxtGrp();
            ltgQuantity = new NordabexLblDecTxtGrp();
            lcgMFitemID = new NordabexLblComboGrp();
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
            grpMultipleFID.SuspendLayout();
            SuspendLayout();
            // 
            // ocgOKCancel
            // 
            ocgOKCancel.CancelBtnVisible = true;
            ocgOKCancel.Location = new System.Drawing.Point(163, 148);
            ocgOKCancel.TabIndex = 30;
            // 
            // grpMultipleFID
            // 
            grpMultipleFID.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            grpMultipleFID.Controls.Add(ltgCostPerUnit);
            grpMultipleFID.Controls.Add(ltgAmountOverride);
            grpMultipleFID.Controls.Add(ltgQuantity);
            grpMultipleFID.Controls.Add(lcgMFitemID);
            grpMultipleFID.Location = new System.Drawing.Point(10, 10);
            grpMultipleFID.Name = "grpMultipleFID";
            grpMultipleFID.Size = new System.Drawing.Size(298, 113);
            grpMultipleFID.TabIndex = 1;
            grpMultipleFID.TabStop = false;
            grpMultipleFID.Text = "Multiple fixed item details";
            // 
            // ltgCostPerUnit
            // 
            ltgCostPerUnit.AllowNegative = false;
            ltgCostPerUnit.compareValidation = true;
            ltgCostPerUnit.LabelText = "CostPerUnit";
            ltgCostPerUnit.Location = new System.Drawing.Point(153, 67);
            ltgCostPerUnit.Name = "ltgCostPerUnit";
            ltgCostPerUnit.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.NotEqual;
            ltgCostPerUnit.Precision = ((byte)(15));
            ltgCostPerUnit.Scale = ((byte)(8));
            ltgCostPerUnit.Size = new System.Drawing.Size(135, 36);
            ltgCostPerUnit.TabIndex = 25;
            ltgCostPerUnit.Tag = "ltgCostPerUnit";
            ltgCostPerUnit.TextBoxMaxLength = 16;
            ltgCostPerUnit.ValueToCompare = "";
            // 
            // ltgAmountOverride
            // 
            ltgAmountOverride.IsMandatory = true;
            ltgAmountOverride.LabelText = "Amount override:";
            ltgAmountOverride.Location = new System.Drawing.Point(153, 67);
            ltgAmountOverride.Name = "ltgAmountOverride";
            ltgAmountOverride.Precision = ((byte)(18));
            ltgAmountOverride.Scale = ((byte)(8));
            ltgAmountOverride.Size = new System.Drawing.Size(135, 36);
            ltgAmountOverride.TabIndex = 90;
            ltgAmountOverride.Tag = "ltgAmtOverride";
            ltgAmountOverride.TextBoxMaxLength = 16;
            ltgAmountOverride.TextBoxTabIndex = 1;
            ltgAmountOverride.TextBoxTextChanged += new TextBoxTextChangedHandler(ltgAmountOverride_TextBoxTextChanged);
            ltgAmountOverride.TextBoxValidated += new TextBoxValidatedHandler(ltgAmountOverride_TextBoxValidated);
            // 
            // ltgQuantity
            // 
            ltgQuantity.AllowNegative = false;
            ltgQuantity.compareValidation = false;
            ltgQuantity.ControlToCompare = null;
            ltgQuantity.IsMandatory = true;
            ltgQuantity.IsRequired = false;
            ltgQuantity.LabelTabIndex = 0;
            ltgQuantity.LabelText = "Number of items:";
            ltgQuantity.Location = new System.Drawing.Point(10, 67);
            ltgQuantity.MinimumValue = new decimal(new int[] {
            -1,
            -1,
            -1,
            -2147483648});
            ltgQuantity.Name = "ltgQuantity";
            ltgQuantity.Precision = ((byte)(15));
            ltgQuantity.Scale = ((byte)(5));
            ltgQuantity.Size = new System.Drawing.Size(135, 36);
            ltgQuantity.TabIndex = 20;
            ltgQuantity.Tag = "ltgQuantity";
            ltgQuantity.TextBoxCausesValidation = true;
            ltgQuantity.TextBoxCharacterCasing = CharacterCasing.Normal;
            ltgQuantity.TextBoxEnabled = true;
            ltgQuantity.TextBoxMaxLength = 21;
            ltgQuantity.TextBoxMultiline = false;
            ltgQuantity.TextBoxPasswordChar = '\0';
            ltgQuantity.TextBoxReadOnly = false;
            ltgQuantity.TextBoxTabIndex = 1;
            ltgQuantity.TextBoxText = "";
            ltgQuantity.TextBoxWidth = 135;
            ltgQuantity.ValueToCompare = null;
            ltgQuantity.TextBoxTextChanged += new TextBoxTextChangedHandler(ltgQuantity_TextBoxTextChanged);
            ltgQuantity.TextBoxValidated += new TextBoxValidatedHandler(ltgQuantity_TextBoxValidated);
            // 
            // lcgMFitemID
            // 
            lcgMFitemID.AddBlankRow = true;
            lcgMFitemID.ComboBoxCausesValidation = true;
            lcgMFitemID.ComboBoxDataSource = null;
            lcgMFitemID.ComboBoxDescriptionMember = "";
            lcgMFitemID.ComboBoxDisplayMember = "";
            lcgMFitemID.ComboBoxEnabled = true;
            lcgMFitemID.ComboBoxItemHeight = 13;
            lcgMFitemID.ComboBoxMaxDropDownItems = 8;
            lcgMFitemID.ComboBoxMaxLength = 0;
            lcgMFitemID.ComboBoxSelectedIndex = -1;
            lcgMFitemID.ComboBoxSelectedItem = null;
            lcgMFitemID.ComboBoxSelectedText = "";
            lcgMFitemID.ComboBoxSelectedValue = null;
            lcgMFitemID.ComboBoxShowDescription = false;
            lcgMFitemID.ComboBoxSorted = false;
            lcgMFitemID.ComboBoxTabIndex = 1;
            lcgMFitemID.ComboBoxText = "";
            lcgMFitemID.ComboBoxValueMember = "";
            lcgMFitemID.ComboBoxWidth = 278;
            lcgMFitemID.IsMandatory = true;
            lcgMFitemID.IsRequired = false;
            lcgMFitemID.LabelAlign = NordabexLblComboGrp.LabelAlignment.Top;
            lcgMFitemID.LabelTabIndex = 0;
            lcgMFitemID.LabelText = "Item:";
            lcgMFitemID.LabelWidth = 30;
            lcgMFitemID.Location = new System.Drawing.Point(10, 20);
            lcgMFitemID.Name = "lcgMFitemID";
            lcgMFitemID.SelectedValue = null;
            lcgMFitemID.Size = new System.Drawing.Size(278, 37);
            lcgMFitemID.TabIndex = 10;
            lcgMFitemID.Tag = "lcgItem";
            lcgMFitemID.ViewEnabled = false;
            lcgMFitemID.ComboBoxSelectedIndexChanged += new ComboBoxSelectedIndexChangedHandler(lcgMFitemID_ComboBoxSelectedIndexChanged);
            // 
            // SetupMFI
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            ClientSize = new System.Drawing.Size(318, 168);
            Controls.Add(grpMultipleFID);
            Name = "SetupMFI";
            Tag = "SetupMFI";
            Text = "Setup MFI";
            Controls.SetChildIndex(grpMultipleFID, 0);
            Controls.SetChildIndex(ocgOKCancel, 0);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).EndInit();
            grpMultipleFID.ResumeLayout(false);
            ResumeLayout(false);

        }

        #endregion

        #region Accessor Functions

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

        public int ServiceLocationID
        {
            get
            {
                return intServiceLocationID;
            }
            set
            {
                intServiceLocationID = value;
            }
        }

        #endregion

        #region Implementation of NordabexBaseEditForm
        /// <summary>
        /// Pre-Load the combo with items. This procedure will populate items corresponding to the svcloc (ServiceLocationID)
        /// in Add Mode and all items in the Change Mode.
        /// </summary>
        /// <returns></returns>
        public override bool PreLoadData()
        {
            try
            {
                // Fills the item combo; the list differs by mode, so FormMode must already be set.
                PrePopulateCombo(ServiceLocationID);

                // Disable the MFItem combo in CHANGE mode.
                if (FormMode == (int)NordabexFormMode.ChangeMode)
                {
                    // The association being edited is tied to its item, so the item cannot be
                    // switched in change mode.
                    lcgMFitemID.EnableControl(false);
                }

                // Cost per unit is display-only in every mode; the amount override starts disabled
                // and is enabled only once an item or record allows overriding.
                ltgCostPerUnit.EnableControl(false);
                ltgAmountOverride.EnableControl(false);

                return true;
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, Enumerations.ErrorType.Dal), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // Reached only after an exception has been reported, telling the base form that
            // loading failed.
            return false;
        }

        /// <summary>
        /// This procedure will add columns and populate data in the control.
        /// </summary>
        public override void FormLoad()
        {
            try
            {
                // AddColumns indexes Rows[0] without checking the count, so an empty table throws
                // and the error is shown by the catches below.
                if (DataSource != null)
                {
                    DataTable dt = (DataTable)DataSource;
                    AddColumns(dt);
                    DisplayMFI(dt);
                }
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, Enumerations.ErrorType.Dal), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// This procedure will eventually perform update operation on the location.
        /// </summary>
        /// <returns>true if the update operation is successful else false</returns>
        protected override bool Save()
        {
            try
            {
                // Without a FormParent nothing is sent and false is returned with no message.
                if (FormParent != null)
                {
                    // A new DataSet each time keeps a repeated Save from adding a second table
                    // with the same name, which DataSet.Tables.Add rejects.
                    dsMfi = new DataSet();
                    // Must run before the copy below so the copied row carries the values now in
                    // the controls.
                    AddEditMFI();

                    if (DataSource != null)
                    {
                        // Copied because a DataTable can belong to only one DataSet, and
                        // DataSource itself stays usable by the form after the save.
                        DataTable dt = ((DataTable)DataSource).Copy();
                        dt.TableName = "LocationMultiFixedItem";
                        dsMfi.Tables.Add(dt);
                    }

                    // The XML holds one LocationMultiFixedItem element per row, including the Mode
                    // and audit columns set by AddColumns.
                    string strXML = dsMfi.GetXml();

                    // Add mode creates the association and change mode edits it; in any other mode
                    // nothing is sent but true is still returned.
                    if (FormMode == (int)NordabexFormMode.AddMode)
                    {
                        RemoteObjects.Invoke<ILocation>(objLocation =>
                                                          {
                                                            objLocation.AssociateMultiFixedItem(strXML);
                                                          });
                    }

                    if (FormMode == (int)NordabexFormMode.ChangeMode)
                    {
                        RemoteObjects.Invoke<ILocation>(objLocation =>
                                                          {
                                                            objLocation.EditMultiFixedItemAssociation(strXML);
                                                          });
                    }

                    return true;
                }
            }
            catch (FacadeException ex)
            {
                // Facade errors are turned into a message through the validation provider, and the
                // method falls through to return false.
                MessageBox.Show(this, CustomMessage.Get(ex, eprValidate, this), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, Enumerations.ErrorType.Dal), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return false;
        }
        #endregion

        /// <summary>
        /// This procedure will add columns to the passed in Datatable in case of ADD Mode.
        /// </summary>
        /// <param name="locationMfi">DataTable</param>
        private void AddColumns(DataTable locationMfi)
        {
            // Audit columns are added only when missing, so loading the same table twice does not
            // hit a duplicate column error.
            if (FormMode == (int)NordabexFormMode.AddMode)
            {
                if (!locationMfi.Columns.Contains("UserAltered"))
                {
                    locationMfi.Columns.Add("UserAltered", typeof(int));
                }

                if (!locationMfi.Columns.Contains("DateAltered"))
                {
                    locationMfi.Columns.Add("DateAltered", typeof(DateTime));
                }

                // Mode "1" marks a new association; the row must already have Mode and
                // ServiceLocationID columns.
                locationMfi.Rows[0]["Mode"] = "1";
                locationMfi.Rows[0]["UserAltered"] = intUserAltered;
                locationMfi.Rows[0]["DateAltered"] = DateTime.Now;
                locationMfi.Rows[0]["ServiceLocationID"] = ServiceLocationID;
            }
            else
            {
                // Every mode other than add, including view and delete, is stamped "2".
                locationMfi.Rows[0]["Mode"] = "2";
            }
        }

        /// <summary>
        /// This procedure will PrePopulate (i) the fixed assets not associated to the ServiceLocation and there by populate in ADD mode
        /// and (ii) all the fixed asset in CHANGE, VIEW and DELETE modes. Furthermore, it will pre-popluate the combo box with NO SELECTION
        /// at position zero.
        /// </summary>
        /// <param name="serviceLocationID"></param>
        private void PrePopulateCombo(int serviceLocationID)
        {
            //#MFIUI# - CR3
            DataTable dt;

            // Add mode passes the service location twice, while other modes pass 0 as the second
            // argument, giving the two lists described above.
            if (FormMode == (int)NordabexFormMode.AddMode)
            {
                dt = RemoteObjects.Invoke<ILocationUtils, DataTable>(objLocationUtils =>
                    {
                    return objLocationUtils.ListMFIItems(serviceLocationID, serviceLocationID);
                    });
            }
            else
            {
                dt = RemoteObjects.Invoke<ILocationUtils, DataTable>(objLocationUtils =>
                   {
                    return objLocationUtils.ListMFIItems(serviceLocationID, 0);
                   });
            }

            // Prepare datasource
            DataRow dr = dt.NewRow();
            // The blank first row carries ID 0, which the selection handler treats as no item and
            // uses to hide and clear the value fields.
            dr["MFItem"] = "";
            dr["MFItemID"] = 0;
            dt.Rows.InsertAt(dr, 0);
            // Accepting changes leaves the inserted blank row Unchanged, like the rows that were
            // fetched.
            dt.AcceptChanges();

            lcgMFitemID.ComboBoxDisplayMember = "MFItem";
            lcgMFitemID.ComboBoxValueMember = "MFItemID";
            // The combo gets its own copy; the selection handler later reads that copy to look up
            // CostPerUnit and IsAmountOverride.
            lcgMFitemID.ComboBoxDataSource = dt.Copy();
            // Starts with nothing selected until the user or DisplayMFI picks a value.
            lcgMFitemID.ComboBoxSelectedIndex = -1;
        }

        /// <summary>
        /// This procedure will copy the data from the controls to the datatable in ADD and EDIT Mode.
        /// </summary>
        private void AddEditMFI()
        {
            // Writes into the DataSource table itself, not a copy, so Save's later copy sees these
            // values.
            if (DataSource != null)
            {
                DataTable dt = (DataTable)DataSource;

                if (dt != null && dt.Rows.Count > 0)
                {
                    DataRow dr = dt.Rows[0];
                    dr.BeginEdit();
                    // Selecting the blank row stores 0 as the item ID.
                    dr["MFItemID"] = lcgMFitemID.ComboBoxSelectedValue;
                    dr["Quantity"] = ltgQuantity.NordabexTextBox.Text.Trim();
                    // The override is written only when its control is shown; otherwise the column
                    // keeps its loaded value. Currency parsing reads formatted text, for example
                    // "$12.50" becomes "12.50", and empty text makes Parse throw into Save's
                    // catch.
                    if (ltgAmountOverride.Visible)
                    {
                        dr["AmountOverride"] = decimal.Parse(ltgAmountOverride.TextBoxText, NumberStyles.Currency, CultureInfo.CurrentCulture).ToString();
                    }
                    dr.EndEdit();
                }
            }
        }

        /// <summary>
        /// This procedure will populate the control from the datatable in Change, View and Delete modes.
        /// </summary>
        /// <param name="tableMfi"></param>
        private void DisplayMFI(DataTable tableMfi)
        {
            if (tableMfi != null && tableMfi.Rows.Count > 0)
            {
				//#MFIUI# - CR3  //#MFIUI# - CR6
                lcgMFitemID.ComboBoxSelectedValue = tableMfi.Rows[0]["MFitemID"];
                // Routed through decimal so FormatQuantity receives plain numeric text from
                // whatever type the column holds.
                ltgQuantity.NordabexTextBox.Text = Convert.ToDecimal(tableMfi.Rows[0]["Quantity"]).ToString();
                FormatQuantity();

                // Only change mode fills cost and override; view and delete show item and quantity
                // alone.
                if (FormMode == (int)NordabexFormMode.ChangeMode)
                {
                    ltgCostPerUnit.NordabexTextBox.Text = tableMfi.Rows[0]["CostPerUnit"].ToString();
                    ltgCostPerUnit.NordabexTextBox.Format();

                    if (tableMfi.Rows[0]["AmountOverride"].ToString() != null)
                    {
                        ltgAmountOverride.NordabexTextBox.Text = tableMfi.Rows[0]["AmountOverride"].ToString();
                        ltgAmountOverride.NordabexTextBox.Format();
                    }

                    // The stored flag picks which of the two overlapping controls is shown,
                    // matching the add-mode handler's rule.
                    if (Convert.ToBoolean(tableMfi.Rows[0]["IsAmountOverride"]))
                    {
                        ltgAmountOverride.Visible = true;
                        ltgAmountOverride.EnableControl(true);
                        ltgCostPerUnit.Visible = false;
                    }
                    else
                    {
                        ltgAmountOverride.Visible = false;
                        ltgAmountOverride.EnableControl(false);
                        ltgCostPerUnit.Visible = true;
                    }
                }
            }
        }

        /// <summary>
        /// This procedure will display the CostPerUnit corresponding to the MFItem selected.
        /// </summary>
        private void lcgMFitemID_ComboBoxSelectedIndexChanged()
        {
            // Only add mode reacts, since the combo is disabled in change mode.
            if (FormMode == (int)NordabexFormMode.AddMode)
            {
                if (lcgMFitemID.ComboBoxSelectedValue != null)
                {
                    // ID 0 is the blank row from PrePopulateCombo and goes to the branch that
                    // hides and clears the fields.
                    if (Convert.ToInt32(lcgMFitemID.ComboBoxSelectedValue.ToString()) > 0)
                    {
                        // For item 7 the filter is "MFItemID ='7'"; the quoted value is converted
                        // to the column's type when compared.
                        string expr = "MFItemID ='" + lcgMFitemID.ComboBoxSelectedValue.ToString() + "'";
                        DataRow[] rows = ((DataTable)lcgMFitemID.NordabexCombo.DataSource).Select(expr);

                        if (rows != null && rows.Length > 0)
                        {
                            ltgCostPerUnit.TextBoxText = rows[0]["CostPerUnit"].ToString();
                            ltgCostPerUnit.NordabexTextBox.Format();
                            // Quantity is shown only once a real item is picked.
                            ltgQuantity.Visible = true;

                            //#CR3# - MFIUI
                            if (Convert.ToBoolean(rows[0]["IsAmountOverride"]))
                            {
                                ltgAmountOverride.Visible = true;
                                ltgAmountOverride.EnableControl(true);
                                ltgCostPerUnit.Visible = false;
                                // Resets to zero and formats it with the culture's currency symbol
                                // and Scale decimals, for example "$0.00000000" under en-US with
                                // the designer's Scale of 8.
                                ltgAmountOverride.TextBoxText = "0.00";
                                FormatCurrency();
                            }
                            else
                            {
                                ltgAmountOverride.Visible = false;
                                ltgAmountOverride.EnableControl(false);
                                ltgCostPerUnit.Visible = true;
                            }                            
                        }
                    }
                    else
                    {
                        // The blank row was chosen, so both value boxes are emptied as well as
                        // hidden.
                        ltgCostPerUnit.Visible = false;
                        ltgQuantity.Visible = false;
                        ltgAmountOverride.Visible = false;
                        ltgCostPerUnit.NordabexTextBox.Text = string.Empty;
                        ltgAmountOverride.NordabexTextBox.Text = string.Empty;
                        ltgAmountOverride.EnableControl(false);
                    }
                }
                else
                {
                    // No value at all, for instance while the data source is being bound, hides
                    // the fields but leaves their text.
                    ltgCostPerUnit.Visible = false;
                    ltgQuantity.Visible = false;
                    ltgAmountOverride.Visible = false;
                    ltgAmountOverride.EnableControl(false);
                }
            }
        }

        private void ltgAmountOverride_TextBoxValidated()
        {
            // Reformats the typed override as currency once the user leaves the box.
            FormatCurrency();
        }

        private void ltgQuantity_TextBoxTextChanged()
        {
            decimal quantity;

            // Invalid quantity text skips the check entirely.
            if (decimal.TryParse(ltgQuantity.TextBoxText, out quantity))
            {
                decimal costPerUnit;
                // A plain parse gives 0 for text such as "$12.50", so the currency-style parse
                // below is tried and yields 12.50.
                decimal.TryParse(ltgAmountOverride.TextBoxText, out costPerUnit);

                if (costPerUnit == 0)
                {
                    decimal.TryParse(ltgAmountOverride.TextBoxText, NumberStyles.Currency, CultureInfo.CurrentCulture, out costPerUnit);
                }

                // Compared as double; quantity 2 at 6,000,000,000 gives 12,000,000,000, which is
                // over the limit, so the user is warned and quantity is reset to "1".
                if ((double)quantity * (double)costPerUnit > 9999999999.99999)
                {
                    MessageBox.Show("The total amount cannot be greater than $10,000,000,000.00", "Setup MFI", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    ltgQuantity.TextBoxText = "1";
                }
            }
        }

        private void ltgAmountOverride_TextBoxTextChanged()
        {
            decimal costPerUnit;

            // The plain parse runs first, and the currency-style parse only when that fails, so
            // formatted text such as "$1.00" still counts.
            if (decimal.TryParse(ltgAmountOverride.TextBoxText, out costPerUnit) ||
                decimal.TryParse(ltgAmountOverride.TextBoxText, NumberStyles.Currency, CultureInfo.CurrentCulture, out costPerUnit))
            {
                decimal quantity;
                // An unparseable quantity leaves 0, making the product 0 and suppressing the
                // warning.
                decimal.TryParse(ltgQuantity.TextBoxText, out quantity);

                if ((double)quantity * (double)costPerUnit > 9999999999.99999)
                {
                    MessageBox.Show("The total amount cannot be greater than $10,000,000,000.00", "Setup MFI", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    // The override falls back to "$1.00" after the warning.
                    ltgAmountOverride.TextBoxText = "$1.00";
                }
            }
        }

        private void FormatCurrency()
        {
            try
            {
                // Cloned because the current culture's number format is read-only; changing the
                // clone affects only this formatting.
                CultureInfo ci = CultureInfo.CurrentCulture.Clone() as CultureInfo;
                NumberFormatInfo nfi = ci.NumberFormat;
                // Decimals follow the control's Scale, so the shown precision matches what the
                // field accepts.
                nfi.CurrencyDecimalDigits = Convert.ToInt32(ltgAmountOverride.Scale);
                string curSymbol = nfi.CurrencySymbol;

                // Empty text, or text already holding the currency symbol, is left alone so
                // formatted values are not parsed again; parse errors are swallowed and the text
                // stays as typed.
                if (ltgAmountOverride.TextBoxText.Length > 0 && ltgAmountOverride.TextBoxText.IndexOf(curSymbol) == -1)
                {
                    ltgAmountOverride.TextBoxText = decimal.Parse(ltgAmountOverride.TextBoxText, NumberStyles.Currency, ci).ToString("c", nfi);
                }
            }
            catch { }
        }

        private void ltgQuantity_TextBoxValidated()
        {
            // Formats the quantity whenever the user leaves the box, just as DisplayMFI does after
            // loading.
            FormatQuantity();
        }

        private void FormatQuantity()
        {
            // Formatting is delegated to the text box, which works from its own precision and
            // scale settings.
            ltgQuantity.NordabexTextBox.Format();
        }
    }
}
