using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using System.Linq;
 
using NORDABEX.UMS.FWK.UI.ErrorProvider;
using NORDABEX.UMS.FWK.UI.TextBox;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.SDK.Common.Utils;

using FW = NORDABEX.UMS.FWK.UI;

namespace NORDABEX.UMS.FWK.UI.DataGridColumnStyles
{
    /// <summary>
    /// Provides support for customized column table styles for integer values.
    /// </summary>
    public class DataGridIntegerColumn : DataGridTextBoxColumn, IValidator
    {
        private HorizontalAlignment halTextAlign;
        private StringFormat stfFormat;
        private int intMaxLength;
 
        // Nordabex: The Integer column.
        private IntegerTextBox txtInteger;
 
        // Nordabex: Indicates if the column is in edit mode.
        private bool blnIsEditing;
        private int intRowNum;
        private CurrencyManager cmgrSource = null;
 
        // Nordabex: Error Provider Icon
        private NordabexErrorProvider epr;
        private Icon eprIcon;
        private Hashtable htbErrorRecs;
        private DataColumn dcColumnToCompare = null;
        private bool blnIsValid = true;
        private bool blnCompareAbsoluteValue = false;
 
        /// <summary>
        /// Initializes a new instance of the DataGridIntegerColumn class.
        /// </summary>
        public DataGridIntegerColumn() : base()
        {
            Alignment = HorizontalAlignment.Center;
            halTextAlign = HorizontalAlignment.Right;
 
            stfFormat = new StringFormat();
            stfFormat.Alignment = StringAlignment.Far;
            stfFormat.LineAlignment = StringAlignment.Center;
 
            intMaxLength = TextBox.MaxLength;
 
            txtInteger = new IntegerTextBox();
 
            txtInteger.TextChanged += new EventHandler(txtInteger_TextChanged);
            txtInteger.Leave += new EventHandler(txtInteger_Leave);
            txtInteger.FontChanged += new EventHandler(TxtInteger_FontChanged);
            TextBox.Leave += new EventHandler(TextBox_Leave);
 
            blnIsEditing = false;
 
            blnIsValid = true;
            blnCompareAbsoluteValue = false;
            cmgrSource = null;
            intRowNum = -1;
            txtInteger.CausesValidation = false;
            htbErrorRecs = new Hashtable();
            ReadOnly = false;
 
            txtInteger.Hide();
        }
 
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (epr != null)
                {
                    epr.Dispose();
                    epr = null;
                }
                txtInteger.FontChanged -= TxtInteger_FontChanged;
                txtInteger.Dispose();
                cmgrSource = null;
 
                htbErrorRecs = null;
                if (stfFormat != null)
                {
                    stfFormat.Dispose();
                }
                if (eprIcon != null)
                {
                    eprIcon.Dispose();
                    eprIcon = null;
                }
                TextBox.Dispose();
            }
 
            base.Dispose(disposing);
        }
 
        /// <summary>
        /// Sets the value of the specified row in the DataGridTableStyle.
        /// </summary>
        protected override void SetColumnValueAtRow(CurrencyManager source, int rowNum, Object value)
        {
            // Nordabex: Make sure the value sent is an integer.
            try
            {
                // A value that does not parse as a whole number in the current culture is dropped
                // and the row keeps its old value; "12.5" and "" both leave the cell as it was.
                value = long.Parse(value.ToString(), NumberStyles.Integer, CultureInfo.CurrentCulture);
            }
            catch
            {
                return;
            }
 
            // Fixed Bug: The Default implementation does not position the List to the proper row before
            // trying to set the value.
            if ((source.Position != rowNum) && (source.Count > rowNum))
            {
                source.Position = rowNum;
            }
            else
            {
                rowNum = source.Position;
            }
 
            base.SetColumnValueAtRow(source, rowNum, value);
        }
 
        /// <summary>
        /// Gets the value of the column at the specified row in the DataGridTableStyle.
        /// </summary>
        protected override Object GetColumnValueAtRow(CurrencyManager source, int rowNum)
        {
            try
            {
                Object value = base.GetColumnValueAtRow(source, rowNum);
                try
                {
                    // Normalizes the stored text with "g", so "007" shows as "7"; text that does
                    // not parse, such as DBNull, is returned unchanged.
                    value = long.Parse(value.ToString()).ToString("g");
                }
                catch { }
                return value;
            }
            catch
            {
                // Any failure reading the row yields null, which Paint then calls ToString on.
                return null;
            }
        }
 
        /// <summary>
        /// Draws the DataGridTableStyle DataGridColumnStyle.NullText
        /// value into the specified Graphics at the specified System.Drawing.Rectangle
        /// with the specified System.Drawing.Brush and System.Drawing.Font.
        /// </summary>
        protected override void Paint(Graphics g,Rectangle bounds,CurrencyManager source,int rowNum, Brush backBrush,
            Brush foreBrush,bool alignToRight)
        {
            g.FillRectangle(backBrush,bounds);
 
            string strDisplayValue = GetColumnValueAtRow(source, rowNum).ToString();
 
            RectangleF stfLayout = new RectangleF(bounds.X, bounds.Y, bounds.Width, bounds.Height);
            // Shrinks the layout by one pixel top and bottom so the text stays clear of the grid
            // lines.
            stfLayout.Inflate(0, -1);
 
            g.DrawString(strDisplayValue,TextBox.Font, foreBrush, stfLayout, stfFormat);
 
            // Painting an error.
            object key = GetKey(source, rowNum);
            // The icon is drawn only for editable columns with a non-blank message, and only when
            // eprIcon exists, which ReadOnly false guarantees. It is drawn inside the cell, next to
            // its top-left corner.
            if (!ReadOnly && htbErrorRecs[key] != null && htbErrorRecs[key].ToString().Trim().Length > 0)
                g.DrawIcon(eprIcon, bounds.X + 1, bounds.Y + 1);
        }
 
        /// <summary>
        /// Prepares the cell for editing a value.
        /// </summary>
        protected override void Edit(CurrencyManager source, int rowNum, Rectangle bounds, bool readOnly, string instantText, bool cellIsVisible)
        {
            // Nordabex: Fixed Bug: Null value controls.
            if (DataGridTableStyle == null || DataGridTableStyle.DataGrid == null || DataGridTableStyle.DataGrid.IsDisposed || TextBox == null || TextBox.IsDisposed)
            {
                return;
            }
 
            // Nordabex: If the DataGrid is ReadOnly, we should create a new textbox to edit and show as a readonly.
            if (readOnly || DataGridTableStyle.DataGrid.ReadOnly)
            {
                TextBox.TextAlign = halTextAlign;
            }
            else
            {
                // The base call positions and fills the stock TextBox; its bounds and text are
                // then copied to txtInteger, which is shown in its place.
                base.Edit(source, rowNum, bounds, readOnly, instantText, cellIsVisible);
                cmgrSource = source;
                intRowNum = rowNum;
                txtInteger.ReadOnly = ReadOnly;
                txtInteger.TextAlign = halTextAlign;
 
                txtInteger.BorderStyle = TextBox.BorderStyle;
                txtInteger.Size = TextBox.Size;
                txtInteger.Location = TextBox.Location;
 
                txtInteger.Text = TextBox.Text;
 
                txtInteger.MaxLength = intMaxLength;
                TextBox.Visible = false;
                // Unsubscribed again in txtInteger_Leave, so each edit adds and removes one
                // handler.
                DataGridTableStyle.DataGrid.Scroll += DataGrid_Scroll;
                txtInteger.BringToFront();
                if (!ReadOnly)
                {
                    // Shows the row's stored error message, if any, beside the editor.
                    SetError(GetKey(source, rowNum));
                }
                txtInteger.Show();
                txtInteger.Focus();
            }
        }
 
        /// <summary>
        /// Commits the user-entered information in the hosted text box to the
        /// data source when in edit mode.  Returns true if commit succeeds, otherwise, false
        /// </summary>
        protected override bool Commit(CurrencyManager dataSource,int rowNum)
        {
            // Nordabex: If the column was in edit mode, save the data to the data source.
            if (blnIsEditing)
            {
                // Nordabex: If compareValidation, then search for the column that has the valueToCompare.
                if(txtInteger.compareValidation && dcColumnToCompare != null)
                {
                    string strColName = dcColumnToCompare.ColumnName;
                    String ValueReceived = ((DataRowView)dataSource.Current).Row[strColName].ToString();
 
                    if (ValueReceived != null && blnCompareAbsoluteValue)
                        try
                        {
                            ValueReceived = Math.Abs(int.Parse(ValueReceived)).ToString();
                        }
                        catch { }
 
                    txtInteger.ValueToCompare = ValueReceived;
                }
 
                // ValidateData needs a parent, so the editor is attached to the grid if it was
                // removed.
                if (txtInteger.Parent == null)
                {
                    txtInteger.Parent = DataGridTableStyle.DataGrid;
                }
 
                // Nordabex: Validate the data.
                txtInteger.ValidateData();
 
                // An invalid value leaves any existing error entry in place. The text is still
                // written back, and SetColumnValueAtRow drops it if it does not parse.
                if (txtInteger.IsValid)
                    htbErrorRecs.Remove(GetKey(dataSource, rowNum));
 
                blnIsEditing = false;
                SetColumnValueAtRow(dataSource, rowNum, txtInteger.Text);
            }
 
            // Always reports success, so the grid never holds the cell in edit mode after a failed
            // validation.
            return true;
        }
 
        /// <summary>
        /// Makes the object relinquish focus.
        /// </summary>
        protected override void ConcedeFocus()
        {
            txtInteger.Hide();
        }
 
        /// <summary>
        /// Sets the DataGrid control that this column belongs to.
        /// </summary>
        protected override void SetDataGridInColumn(System.Windows.Forms.DataGrid value)
        {
            // The editor moves with the column: it is detached from the old grid and added to the
            // new one, so one control is never hosted twice.
            if ((txtInteger.Parent != null) && (txtInteger.Parent != value))
            {
                txtInteger.Parent.Controls.Remove(txtInteger);
            }
 
            if (value != null)
            {
                value.Controls.Add(txtInteger);
            }
        }
 
        /// <summary>
        /// Does nothing while the column is read-only, since epr exists only when ReadOnly is
        /// false.
        /// </summary>
        private void SetError(object key)
        {
            if (epr == null)
                return;
 
            if (epr.ContainerControl == null)
                epr.ContainerControl = this.DataGridTableStyle.DataGrid.FindFormEx();
 
            if (htbErrorRecs[key] != null)
            {
                epr.SetError(txtInteger, htbErrorRecs[key].ToString());
                // A negative padding of the editor width plus one puts the icon over the left edge
                // of the editor rather than outside it.
                epr.SetIconPadding(txtInteger, (-1 * txtInteger.Width) - 1);
            }
            else
                epr.SetError(txtInteger, "");
        }
 
        /// <summary>
        /// Error entries are keyed by the primary-key columns' text joined when the table has a
        /// primary key, and otherwise by the row index as text. This must match the keys
        /// ValidateData adds.
        /// </summary>
        private object GetKey(CurrencyManager cmgr, int rowNum)
        {
            object key = rowNum.ToString();
            if (cmgr != null && (cmgr.List is DataView))
            {
                DataView dv = (DataView)cmgr.List;
                string strPrimaryKey = null;
                if (dv.Table.PrimaryKey.Count() > 0)
                    strPrimaryKey = dv.Table.PrimaryKey[0].ColumnName;
 
                key = strPrimaryKey == null ? rowNum.ToString() : string.Join("|", dv.Table.PrimaryKey.Select(c => dv[rowNum][c.ColumnName].ToString()).ToArray());
            }
            return key;
        }
        #region Public Properties for Nordabex Validations
 
        public new HorizontalAlignment DataAlignment
        {
            get
            {
                return halTextAlign;
            }
 
            set
            {
                halTextAlign = value;
 
                // Only the cell text alignment follows this value; HeaderAlignment sets the header
                // separately.
                switch(halTextAlign)
                {
                    case HorizontalAlignment.Center:
                        stfFormat.Alignment = StringAlignment.Center;
                        break;
                    case HorizontalAlignment.Left:
                        stfFormat.Alignment = StringAlignment.Near;
                        break;
                    case HorizontalAlignment.Right:
                        stfFormat.Alignment = StringAlignment.Far;
                        break;
                }
            }
        }
 
        /// <summary>
        /// Gets or sets the DataColumnNordabex class heading text alignment.
        /// </summary>
        public new HorizontalAlignment HeaderAlignment
        {
            get
            {
                return Alignment;
            }
            set
            {
                Alignment = value;
            }
        }

        /// <summary>
        /// Gets or sets the maximum number of characters users can type or paste into the hosted DataGridTextBoxColumn.
        /// </summary>
        public int MaxLength
        {
            get
            {
                return intMaxLength;
            }
            set
            {
                intMaxLength = value;
            }
        }

        /// <summary>
        /// Gets or sets a maximum value for the integer field
        /// </summary>
        public long MaximumValue
        {
            get
            {
                return txtInteger.MaximumValue;
            }
            set
            {
                txtInteger.MaximumValue = value;
            }
        }

        /// <summary>
        /// Gets or sets a minimum value for the integer field
        /// </summary>
        public long MinimumValue
        {
            get
            {
                return txtInteger.MinimumValue;
            }
            set
            {
                txtInteger.MinimumValue = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the text is validated or not.
        /// </summary>
        public bool CompareValidation
        {
            get
            {
                return txtInteger.compareValidation;
            }
            set
            {
                txtInteger.compareValidation = value;
            }
        }

        public ValidationCompareOperator Operator
        {
            get
            {
                return txtInteger.Operator;
            }
            set
            {
                txtInteger.Operator = value;
            }
        }

        public string ValueToCompare
        {
            get
            {
                return txtInteger.ValueToCompare;
            }
            set
            {
                txtInteger.ValueToCompare = value;
            }
        }

        /// <summary>
        /// Gets or sets the name of the column. If the specified DataColumn doesn't exist, throws InvalidExpressionException
        /// </summary>
        public DataColumn ColumnToCompare
        {
            get
            {
                return dcColumnToCompare;
            }

            set
            {
                // Only integral columns can be compared; null clears the comparison.
                if (value != null &&
                    value.DataType != typeof(int) &&
                    value.DataType != typeof(long) &&
                    value.DataType != typeof(short) &&
                    value.DataType != typeof(byte))
                    throw new DataException("Invalid DataType to Compare.");
                dcColumnToCompare = value;
            }
        }

        /// <summary>
        /// Gets or sets a value which determines if the value can be negative.
        /// </summary>
        public bool AllowNegative
        {
            get
            {
                return txtInteger.AllowNegative;
            }
            set
            {
                txtInteger.AllowNegative = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the text is optional or mandatory for the end user.
        /// </summary>
        public bool IsMandatory
        {
            get
            {
                return txtInteger.IsMandatory;
            }
            set
            {
                txtInteger.IsMandatory = value;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the text is valid or not.
        /// </summary>
        public bool IsValid
        {
            get
            {
                return blnIsValid;
            }
        }

        /// <summary>
        /// Gets or sets a value that indicates the check value with absolute value.
        /// </summary>
        public bool CompareAbsoluteValue
        {
            get
            {
                return blnCompareAbsoluteValue;
            }
            set
            {
                blnCompareAbsoluteValue = value;
            }
        }

        /// <summary>
        /// The error provider and icon exist only while the column is editable; switching to
        /// read-only disposes them.
        /// </summary>
        public override bool ReadOnly
        {
            get { return base.ReadOnly; }
            set
            {
                base.ReadOnly = value;
                if (!value)
                {
                    if (epr == null)
                        epr = new NordabexErrorProvider();
                    if (eprIcon == null)
                        eprIcon = new Icon(StateController.IconStream);
                }
                else
                {
                    if (epr != null)
                    {
                        epr.Dispose();
                        epr = null;
                    }
                    if(eprIcon != null)
                    {
                        eprIcon.Dispose();
                        eprIcon = null;
                    }
                }
            }
        }
        #endregion
 
        private void txtInteger_TextChanged(object sender, EventArgs e)
        {
            // Nordabex: Mark the column as in edit mode if its being shown.
            if (!ReadOnly && txtInteger.Focused)
            {
                blnIsEditing = true;
                ColumnStartedEditing(sender as Control);
            }
        }
 
        private void txtInteger_Leave(object sender, EventArgs e)
        {
            // Nordabex: Save Data if in edit mode.
            if (blnIsEditing)
            {
                if (txtInteger.Parent == null)
                    txtInteger.Parent = DataGridTableStyle.DataGrid;
 
                if (txtInteger.compareValidation && dcColumnToCompare != null)
                {
                    // Reads the row saved by Edit, not the current one, because focus may already
                    // be moving to another row.
                    String ValueToCompare = ((DataView)cmgrSource.List)[intRowNum][dcColumnToCompare.ColumnName].ToString();
 
                    if(ValueToCompare != null && blnCompareAbsoluteValue)
                        try
                        {
                            // Parsed as long here, while Commit and ValidateData parse as int, so
                            // values outside the int range are only made absolute on this path.
                            ValueToCompare = Math.Abs(long.Parse(ValueToCompare)).ToString();
                        }
                        catch { }
 
                    txtInteger.ValueToCompare = ValueToCompare;
                }
 
                txtInteger.ValidateData();
 
                if (txtInteger.IsValid)
                    htbErrorRecs.Remove(GetKey(cmgrSource, intRowNum));
 
                blnIsEditing = false;
                SetColumnValueAtRow(cmgrSource, intRowNum, txtInteger.Text);
                Invalidate();
            }
 
            txtInteger.Hide();
            // Matches the subscription made in Edit.
            DataGridTableStyle.DataGrid.Scroll -= DataGrid_Scroll;
        }
 
        private void DataGrid_Scroll(object sender, EventArgs e)
        {
            if (txtInteger.Visible)
                txtInteger.Hide();
        }
 
        private void TxtInteger_FontChanged(object sender, EventArgs e)
        {
            this.TextBox.Font = txtInteger.Font;
        }
 
        /// <summary>
        /// Checks every row of the view with a hidden copy of the editor and rebuilds the error
        /// table from scratch. IsValid becomes false if any row fails.
        /// </summary>
        public void ValidateData()
        {
            blnIsValid = true;
            IntegerTextBox txtValidate = new IntegerTextBox();
            if (txtInteger.Parent == null)
                txtInteger.Parent = DataGridTableStyle.DataGrid;
 
            txtInteger.Hide();
            txtValidate.Hide();
            txtValidate.Visible = false;
            txtValidate.MaximumValue = txtInteger.MaximumValue;
            txtValidate.MinimumValue = txtInteger.MinimumValue;
            txtValidate.IsMandatory = txtInteger.IsMandatory;
            txtValidate.compareValidation = txtInteger.compareValidation;
            txtValidate.Operator = txtInteger.Operator;
            txtValidate.ValueToCompare = txtInteger.ValueToCompare;
            // The hidden checker copies the editor's rules and shares its parent so it can
            // validate like the visible editor.
            txtValidate.Width = 1;
            txtValidate.Parent = txtInteger.Parent;
            using (txtValidate)
            {
                htbErrorRecs.Clear();
                if (cmgrSource != null && cmgrSource.List is DataView)
                {
                    DataView dv = (DataView)cmgrSource.List;
 
                    for (int i = 0; i < dv.Count; i++)
                    {
                        if (txtValidate.compareValidation && dcColumnToCompare != null)
                        {
                            String ValueToCompare = dv[i][dcColumnToCompare.ColumnName].ToString();
 
                            if (ValueToCompare != null && blnCompareAbsoluteValue)
                                try
                                {
                                    ValueToCompare = Math.Abs(int.Parse(ValueToCompare)).ToString();
                                }
                                catch { }
 
                            txtValidate.ValueToCompare = ValueToCompare;
                        }
                        txtValidate.Text = dv[i][MappingName].ToString();
                        txtValidate.ValidateData();
                        if (!txtValidate.IsValid)
                        {
                            blnIsValid = false;
                            object key = GetKey(cmgrSource, i);
                            // If two rows give the same key, for example when primary-key
                            // values repeat as text, the last message is kept.
                            htbErrorRecs[key] = txtValidate.MessageKey;
                        }
                    }
                }
            }
            Invalidate();
        }
 
        private void TextBox_Leave(object sender, EventArgs e)
        {
            this.TextBox.Hide();
        }
    }
}
