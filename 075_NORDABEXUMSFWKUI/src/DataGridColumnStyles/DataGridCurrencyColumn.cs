/*
 * Provides a WinForms DataGrid column for currency values that edits through its own
 * CurrencyTextBox instead of the grid's built-in text box. When a cell is edited, the built-in box
 * is hidden and the currency box is laid over it with the same bounds and text. Typing marks the
 * column as editing. On Commit, or when the currency box loses focus, the text is validated,
 * parsed and rounded with the column's cloned culture, and written to the row, and Leave is raised
 * with the row, column index and formatted value. ValidateData re-checks every row of a DataView
 * source with a hidden temporary box and stores failing rows in a hashtable keyed like GetKey.
 * Paint draws an icon in those cells, and Edit shows the stored message through the error
 * provider, which exists only while the column is not read-only.
 */
using System;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using NORDABEX.UMS.FWK.UI.TextBox;
using NORDABEX.UMS.FWK.UI.ErrorProvider;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;

namespace NORDABEX.UMS.FWK.UI.DataGridColumnStyles
{
    /// <summary>
    /// Implements IValidator through ValidateData and IsValid, which report on all rows of the
    /// bound DataView rather than on the cell being edited.
    /// </summary>
    public class DataGridCurrencyColumn : DataGridTextBoxColumn, IValidator
    {
        /// <summary>
        /// Alignment of the text inside the edit boxes, kept in step with stfFormat by
        /// DataAlignment.
        /// </summary>
        private HorizontalAlignment halTextAlign;
        /// <summary>
        /// Alignment used by Paint to draw the stored value; Far means right-aligned, matching the
        /// initial halTextAlign of Right.
        /// </summary>
        private StringFormat stfFormat;
        /// <summary>
        /// Copied to the currency box on every Edit; starts as the built-in text box's MaxLength.
        /// </summary>
        private int intMaxLength;
        private CurrencyTextBox txtCurrency;
        /// <summary>
        /// Set only by typing in the focused currency box; Commit and txtCurrency_Leave write back
        /// only while it is true and then clear it.
        /// </summary>
        private bool blnIsEditing;
        /// <summary>
        /// Row and source of the last Edit, which txtCurrency_Leave uses because it receives no row
        /// of its own; Commit also uses the row for the Leave event arguments.
        /// </summary>
        private int intRowNum;
        private CurrencyManager cmgrSource;
        /// <summary>
        /// Error provider and icon are created when ReadOnly is set to false and disposed when it
        /// is set to true, so a null value here means the column is read-only.
        /// </summary>
        private NordabexErrorProvider epr;
        private Icon eprIcon;
        /// <summary>
        /// Maps a row key, as built by GetKey, to the message key of a failed validation;
        /// ValidateData refills it, and a successful commit of a row removes that row's entry.
        /// </summary>
        private System.Collections.Hashtable htbErrorRecs;
        private DataColumn dcColumnToCompare;
        /// <summary>
        /// Result of the last ValidateData over all rows; true until a row fails.
        /// </summary>
        private bool blnIsValid;
        private bool blnCompareAbsoluteValue;
        /// <summary>
        /// A clone of the current culture, so changing CurrencyDecimalDigits affects only this
        /// column and not the thread's culture.
        /// </summary>
        private CultureInfo culInfo;

        /// <summary>
        /// Ocurre sí el foco de la aplicación abandona la columna de la grilla.
        /// </summary>
        public event DataGridCellLeave Leave;

        public DataGridCurrencyColumn()
        {
            // Alignment here is the header alignment, exposed as HeaderAlignment; the data
            // alignment is kept separately in halTextAlign.
            this.Alignment = HorizontalAlignment.Center;
            halTextAlign = HorizontalAlignment.Right;
            stfFormat = new StringFormat();
            stfFormat.Alignment = StringAlignment.Far;
            intMaxLength = base.TextBox.MaxLength;
            txtCurrency = new CurrencyTextBox();
            txtCurrency.TextChanged += new EventHandler(txtCurrency_TextChanged);
            txtCurrency.Leave += new EventHandler(txtCurrency_Leave);
            // The built-in text box is only ever hidden when it loses focus, since the currency
            // box does the editing.
            base.TextBox.Leave += new EventHandler(TextBox_Leave);
            blnIsEditing = false;
            blnIsValid = true;
            blnCompareAbsoluteValue = false;
            culInfo = (CultureInfo)CultureInfo.CurrentCulture.Clone();
            cmgrSource = null;
            intRowNum = -1;
            htbErrorRecs = new System.Collections.Hashtable();
            // Goes through the ReadOnly override, so a new column starts with an error provider
            // and icon already created.
            ReadOnly = false;
        }

        /// <summary>
        /// Releases the currency box, error provider, string format, icon and built-in text box,
        /// and clears Leave subscribers so they are not kept alive by this column.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.txtCurrency.Dispose();
                if (this.epr != null)
                {
                    this.epr.Dispose();
                    this.epr = null;
                }
                this.cmgrSource = null;
                this.Leave = null;
                if (this.stfFormat != null)
                {
                    this.stfFormat.Dispose();
                }
                if (this.eprIcon != null)
                {
                    this.eprIcon.Dispose();
                    this.eprIcon = null;
                }
                base.TextBox.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Turns the edited text into a decimal before storing it: the text is parsed with
        /// NumberStyles.Currency under culInfo and rounded to CurrencyDecimalDigits with
        /// decimal.Round, which rounds halves to even. For example, under en-US with 2 digits,
        /// "$1,234.567" is stored as 1234.57. Text that does not parse, or a null value, makes the
        /// method return without writing anything.
        /// </summary>
        protected override void SetColumnValueAtRow(CurrencyManager source, int rowNum, object value)
        {
            try
            {
                value = decimal.Round(decimal.Parse(value.ToString(), NumberStyles.Currency, culInfo), culInfo.NumberFormat.CurrencyDecimalDigits);
            }
            catch
            {
                return;
            }

            // When the requested row lies within the list but is not current, the source is moved
            // to it first; in every other case the value is written at the current position
            // instead of rowNum.
            if (source.Position != rowNum && source.Count > rowNum)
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
        /// Returns the stored value as a currency string in culInfo; for example, 1234.5 under
        /// en-US with 2 digits becomes "$1,234.50". Empty and DBNull values, which give an empty
        /// string, are returned as they are. A value that decimal.Parse cannot read under the
        /// current culture is returned unformatted, and an error from the base read returns null.
        /// </summary>
        protected override object GetColumnValueAtRow(CurrencyManager source, int rowNum)
        {
            try
            {
                object objValue = base.GetColumnValueAtRow(source, rowNum);
                try
                {
                    if (objValue != null && objValue.ToString() != string.Empty)
                    {
                        objValue = decimal.Parse(objValue.ToString()).ToString("c", culInfo);
                    }
                }
                catch
                {
                }
                return objValue;
            }
            catch
            {
                return null;
            }
        }

        protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source,
            int rowNum, Brush backBrush, Brush foreBrush, bool alignToRight)
        {
            // Paints the background first and then draws the formatted value with stfFormat, inset
            // one pixel at the top and bottom.
            g.FillRectangle(backBrush, bounds);
            string dataValue = GetColumnValueAtRow(source, rowNum).ToString();
            RectangleF rectangleF = new RectangleF((float)bounds.X, (float)bounds.Y, (float)bounds.Width, (float)bounds.Height);
            rectangleF.Inflate(0, -1);
            g.DrawString(dataValue, this.TextBox.Font, foreBrush, rectangleF, this.stfFormat);
            // Uses the same key scheme as ValidateData, so a row flagged there is found here.
            object objRow = this.GetKey(source, rowNum);
            // The icon is shown only on editable columns and only when the stored message is not
            // blank.
            if (!this.ReadOnly && this.htbErrorRecs[objRow] != null && this.htbErrorRecs[objRow].ToString().Trim().Length > 0)
            {
                // Drawn inside the cell, next to its top-left corner.
                g.DrawIcon(this.eprIcon, bounds.X + 1, bounds.Y + 1);
            }
        }

        protected override void Edit(CurrencyManager source, int rowNum, Rectangle bounds, bool readOnly, string instantText, bool cellIsVisible)
        {
            // Skips editing when the grid, its table style or the built-in text box is missing or
            // already disposed.
            if (this.DataGridTableStyle == null ||
                this.DataGridTableStyle.DataGrid == null ||
                this.DataGridTableStyle.DataGrid.IsDisposed ||
                base.TextBox == null ||
                base.TextBox.IsDisposed)
            {
                return;
            }

            // In read-only mode only the built-in box's alignment is set, and the currency box is
            // never shown.
            if (readOnly || this.DataGridTableStyle.DataGrid.ReadOnly)
            {
                base.TextBox.TextAlign = this.halTextAlign;
                return;
            }

            // base.Edit positions the built-in text box on the cell, and its bounds and text are
            // then copied to the currency box.
            base.Edit(source, rowNum, bounds, readOnly, instantText, cellIsVisible);
            cmgrSource = source;
            intRowNum = rowNum;
            txtCurrency.TextAlign = halTextAlign;

            // Data Grid nunca asigna propiedad Parent, por lo que no se llama a función OnParentChanged.
            // A partir del primer evento realizado sobra la grilla se forza asignación del Parent.
            txtCurrency.Parent = this.TextBox.Parent;
            // Falls back to the grid itself when the built-in box has no parent yet.
            if (txtCurrency.Parent == null)
            {
                txtCurrency.Parent = this.DataGridTableStyle.DataGrid;
            }

            txtCurrency.BorderStyle = base.TextBox.BorderStyle;
            txtCurrency.Size = base.TextBox.Size;
            txtCurrency.Location = base.TextBox.Location;
            // Set before the box has focus, so txtCurrency_TextChanged ignores it and the cell is
            // not marked as edited.
            txtCurrency.Text = base.TextBox.Text;
            txtCurrency.MaxLength = this.intMaxLength;

            if (this.DataGridTableStyle.DataGrid.ReadOnly)
            {
                txtCurrency.ReadOnly = true;
            }
            else
            {
                txtCurrency.ReadOnly = this.ReadOnly;
            }

            // Only one box is visible at a time; the currency box is brought to the front so it
            // sits over the cell.
            base.TextBox.Visible = false;
            txtCurrency.Visible = true;
            // The matching unsubscription happens in txtCurrency_Leave.
            this.DataGridTableStyle.DataGrid.Scroll += DataGrid_Scroll;
            txtCurrency.BringToFront();

            //Valida la key del dataset con el id en la tabla de errores.
            if (!this.ReadOnly)
            {
                this.SetError(GetKey(source, rowNum));
            }
            // Focus is given last, after the box is visible and its error state is set, so later
            // typing counts as editing.
            txtCurrency.Focus();

        }

        /// <summary>
        /// Writes the currency box's text only when it was actually typed into and both the box and
        /// the column are editable. It always returns true, so the grid never sees a rejected
        /// commit.
        /// </summary>
        protected override bool Commit(CurrencyManager dataSource, int rowNum)
        {
            if (this.blnIsEditing && !txtCurrency.ReadOnly && !this.ReadOnly)
            {
                if (txtCurrency.compareValidation && this.dcColumnToCompare != null)
                {
                    // Reads the comparison column from the source's current row, not from rowNum;
                    // the value becomes the reference used by the box's compare rule.
                    string value = ((DataRowView)dataSource.Current).Row[this.dcColumnToCompare.ColumnName].ToString();
                    if (value != null && this.blnCompareAbsoluteValue)
                    {
                        try
                        {
                            // With CompareAbsoluteValue, "-150.00" becomes "150.00"; text that
                            // does not parse is left as it is.
                            value = Math.Abs(decimal.Parse(value)).ToString();
                        }
                        catch
                        {
                        }
                    }
                    this.txtCurrency.ValueToCompare = value;
                }

                // Makes sure the box has a parent before it validates, first the built-in box's
                // parent and then the grid.
                if (txtCurrency.Parent == null)
                {
                    txtCurrency.Parent = TextBox.Parent;
                }
                if (txtCurrency.Parent == null)
                {
                    txtCurrency.Parent = this.DataGridTableStyle.DataGrid;
                }
                txtCurrency.ValidateData();

                // A valid row clears its error entry; an invalid row does not add one here, since
                // only ValidateData adds entries.
                if (txtCurrency.IsValid)
                {
                    this.htbErrorRecs.Remove(this.GetKey(dataSource, rowNum));
                }

                // The text is written whether or not it passed validation, and SetColumnValueAtRow
                // still drops text that does not parse as currency.
                SetColumnValueAtRow(dataSource, rowNum, txtCurrency.Text);
                if (this.Leave != null)
                {
                    // The row reported is the one stored by the last Edit, and the value is the
                    // re-read, currency-formatted cell.
                    DataGridCellLeaveArgs dgca = new DataGridCellLeaveArgs(this.intRowNum,
                        this.DataGridTableStyle.GridColumnStyles.IndexOf(this),
                        this.GetColumnValueAtRow(this.cmgrSource, this.intRowNum));
                    this.Leave(this, dgca);
                }
            }


            if (this.blnIsEditing)
            {
                this.blnIsEditing = false;
            }

            return true;
        }

        public HorizontalAlignment DataAlignment
        {
            get
            {
                return this.halTextAlign;
            }
            set
            {
                // Updates both the edit box alignment and the StringFormat used by Paint; values
                // other than Left, Center and Right leave stfFormat unchanged.
                this.halTextAlign = value;
                switch (this.halTextAlign)
                {
                    case HorizontalAlignment.Left:
                        {
                            this.stfFormat.Alignment = StringAlignment.Near;
                            break;
                        }
                    case HorizontalAlignment.Center:
                        {
                            this.stfFormat.Alignment = StringAlignment.Center;
                            break;
                        }
                    case HorizontalAlignment.Right:
                        {
                            this.stfFormat.Alignment = StringAlignment.Far;
                            break;
                        }
                }
            }
        }

        public HorizontalAlignment HeaderAlignment
        {
            get
            {
                // Maps to the base column's Alignment, which the constructor sets to Center.
                return this.Alignment;
            }
            set
            {
                this.Alignment = value;
            }
        }

        /// <summary>
        /// Indica la máxima longitud que puede tener el texto ingresado en el control.
        /// </summary>
        public int MaxLength
        {
            get
            {
                return this.intMaxLength;
            }
            set
            {
                this.intMaxLength = value;
            }
        }

        /// <summary>
        /// Indica el valor máximo permitido por <see cref="CurrencyTextBox"/>.
        /// </summary>
        public decimal MaximumValue
        {
            get
            {
                // These limits live on the currency box; ValidateData copies them to its temporary
                // box before checking the rows.
                return this.txtCurrency.MaximumValue;
            }
            set
            {
                this.txtCurrency.MaximumValue = value;
            }
        }

        /// <summary>
        /// Indica el valor mínimo permitido por <see cref="CurrencyTextBox"/>.
        /// </summary>
        public decimal MinimumValue
        {
            get
            {
                return this.txtCurrency.MinimumValue;
            }
            set
            {
                this.txtCurrency.MinimumValue = value;
            }
        }

        /// <summary>
        /// Indica si el control realiza una validación comparando con otro campo.
        /// </summary>
        public bool CompareValidation
        {
            get
            {
                return this.txtCurrency.compareValidation;
            }
            set
            {
                this.txtCurrency.compareValidation = value;
            }
        }

        /// <summary>
        /// Operador de comparación
        /// </summary>
        public ValidationCompareOperator Operator
        {
            get
            {
                return this.txtCurrency.Operator;
            }
            set
            {
                this.txtCurrency.Operator = value;
            }
        }

        /// <summary>
        /// Campo contra el cuál compara el campo si CompareValidation es true
        /// </summary>
        public string ValueToCompare
        {
            get
            {
                return this.txtCurrency.ValueToCompare;
            }
            set
            {
                this.txtCurrency.ValueToCompare = value;
            }
        }

        /// <summary>
        /// Campo contra el cuál compara el campo si CompareValidation es true
        /// </summary>
        public DataColumn ColumnToCompare
        {
            get
            {
                return this.dcColumnToCompare;
            }
            set
            {
                // Only decimal, double and float columns are accepted; null is allowed and
                // switches off reading the comparison value from a column.
                if (value != null && value.DataType != typeof(decimal) && value.DataType != typeof(double) && value.DataType != typeof(float))
                {
                    throw new DataException("Invalid DataType to Compare.");
                }
                this.dcColumnToCompare = value;
            }
        }

        /// <summary>
        /// Obtiene o establece la cantidad máxima de dígitos a la izquierda del separador decimal.
        /// </summary>
        public byte Precision
        {
            get
            {
                return this.txtCurrency.Precision;
            }
            set
            {
                this.txtCurrency.Precision = value;
            }
        }

        /// <summary>
        /// Obtiene o establece la cantidad máxima de dígitos a la derecha del separador decimal.
        /// </summary>
        public byte Scale
        {
            get
            {
                return this.txtCurrency.Scale;
            }
            set
            {
                this.txtCurrency.Scale = value;
            }
        }

        /// <summary>
        /// Obtiene o establece si el valor ingresado por el campo puede ser negativo.
        /// </summary>
        public bool AllowNegative
        {
            get
            {
                return this.txtCurrency.AllowNegative;
            }
            set
            {
                this.txtCurrency.AllowNegative = value;
            }
        }

        /// <summary>
        /// Cuando es verdadero, se requiere la edición del campo.
        /// </summary>
        public bool IsMandatory
        {
            get
            {
                return this.txtCurrency.IsMandatory;
            }
            set
            {
                this.txtCurrency.IsMandatory = value;
            }
        }

        /// <summary>
        /// Indica si la información es valida luego de la llamada al método ValidateData().
        /// </summary>
        public bool IsValid
        {
            get
            {
                return this.blnIsValid;
            }
        }

        /// <summary>
        /// Obtiene o establece si el valor para comparar se debe realizar con el absoluto del valor.
        /// </summary>
        public bool CompareAbsoluteValue
        {
            get
            {
                return this.blnCompareAbsoluteValue;
            }
            set
            {
                this.blnCompareAbsoluteValue = value;
            }
        }

        /// <summary>
        /// Obtiene o establece el número máximo de decimales permitidos por el campo
        /// </summary>
        public int CurrencyDecimalDigits
        {
            get
            {
                // Changes the rounding in SetColumnValueAtRow and the digits shown by
                // GetColumnValueAtRow. For example, with 0 digits an entry of 1234.5 is stored as
                // 1234, because halves round to even.
                return culInfo.NumberFormat.CurrencyDecimalDigits;
            }
            set
            {
                culInfo.NumberFormat.CurrencyDecimalDigits = value;
            }
        }

        /// <summary>
        /// Establece si la grilla es de sólo lectura, es decir, si el contenido de la celda es de solo lectura.
        /// </summary>
        public override bool ReadOnly
        {
            get
            {
                return base.ReadOnly;
            }
            set
            {
                // The error provider and icon follow the read-only state: they are created from
                // StateController.IconStream when the column becomes editable and disposed when it
                // becomes read-only.
                base.ReadOnly = value;
                if (!value)
                {
                    if (this.epr == null)
                    {
                        this.epr = new NordabexErrorProvider();
                    }
                    if (this.eprIcon == null)
                    {
                        this.eprIcon = new Icon(StateController.IconStream);
                    }
                }
                else
                {
                    if (this.epr != null)
                    {
                        this.epr.Dispose();
                        this.epr = null;
                    }
                    if (this.eprIcon != null)
                    {
                        this.eprIcon.Dispose();
                        this.eprIcon = null;
                    }
                }
            }
        }

        /// <summary>
        /// Marks the cell as edited and tells the grid through ColumnStartedEditing, but only for
        /// text changes made while the box has focus, so the text copied in by Edit does not count.
        /// </summary>
        private void txtCurrency_TextChanged(object sender, EventArgs e)
        {
            if (this.DataGridTableStyle.DataGrid.ReadOnly)
            {
                return;
            }

            if (!this.ReadOnly && this.txtCurrency.Focused)
            {
                this.blnIsEditing = true;
                base.ColumnStartedEditing((Control)sender);                
            }
        }

        /// <summary>
        /// Runs the same write-back as Commit when the currency box loses focus, using the row and
        /// source saved by Edit. The comparison value comes from the DataView row at intRowNum
        /// rather than from the current row. The box is then always hidden and detached from the
        /// grid's Scroll event, unless the grid is read-only.
        /// </summary>
        private void txtCurrency_Leave(object sender, EventArgs e)
        {
            if (this.DataGridTableStyle.DataGrid.ReadOnly)
            {
                return;
            }

            if (this.blnIsEditing && !txtCurrency.ReadOnly && !this.ReadOnly)
            {
                // Data Grid nunca asigna propiedad Parent, por lo que no se llama a función OnParentChanged.
                // A partir del primer evento realizado sobra la grilla se forza asignación del Parent.
                if (txtCurrency.Parent == null)
                {
                    txtCurrency.Parent = this.TextBox.Parent;
                }
                if (txtCurrency.Parent == null)
                {
                    txtCurrency.Parent = this.DataGridTableStyle.DataGrid;
                }

                if (txtCurrency.compareValidation && this.dcColumnToCompare != null)
                {
                    // Casts the source list to DataView, so this path expects the column to be
                    // bound through a DataView.
                    string value = ((DataView)(this.cmgrSource.List))[this.intRowNum][this.dcColumnToCompare.ColumnName].ToString();
                    if (value != null && this.blnCompareAbsoluteValue)
                    {
                        try
                        {
                            value = Math.Abs(decimal.Parse(value)).ToString();
                        }
                        catch
                        {
                        }
                    }
                    this.txtCurrency.ValueToCompare = value;
                }

                txtCurrency.ValidateData();

                if (txtCurrency.IsValid)
                {
                    this.htbErrorRecs.Remove(GetKey(cmgrSource, intRowNum));
                }

                this.SetColumnValueAtRow(this.cmgrSource, intRowNum, txtCurrency.Text);
                if (this.Leave != null)
                {
                    DataGridCellLeaveArgs dgca = new DataGridCellLeaveArgs(this.intRowNum,
                        this.DataGridTableStyle.GridColumnStyles.IndexOf(this),
                        this.GetColumnValueAtRow(this.cmgrSource, this.intRowNum));
                    this.Leave(this, dgca);
                }
                // Repaints the column so the error icon and the newly formatted value show at
                // once.
                this.Invalidate();
            }


            if (this.blnIsEditing)
            {
                this.blnIsEditing = false;
            }
            this.txtCurrency.Hide();
            this.DataGridTableStyle.DataGrid.Scroll -= DataGrid_Scroll;
        }

        /// <summary>
        /// Hides the currency box while scrolling so it does not stay over a cell that has moved.
        /// </summary>
        private void DataGrid_Scroll(object sender, EventArgs e)
        {
            if (this.txtCurrency.Visible)
            {
                this.txtCurrency.Hide();
            }
        }

        /// <summary>
        /// Método utilizado para generar o llamar al evento Leave
        /// </summary>
        protected virtual void OnLeave(DataGridCellLeaveArgs dgca)
        {
            if (this.Leave != null)
            {
                this.Leave(this, dgca);
            }
        }

        /// <summary>
        /// Setea el error en el control de errores.
        /// </summary>
        private void SetError(object key)
        {
            // Shows the stored message for the row next to the currency box, or clears it. Nothing
            // happens while the column is read-only and has no provider.
            if (this.epr == null)
            {
                return;
            }

            if (epr.ContainerControl == null)
            {
                // The provider's container is the form hosting the grid, found through FindFormEx
                // and cast to ContainerControl.
                epr.ContainerControl = (ContainerControl)this.DataGridTableStyle.DataGrid.FindFormEx();
            }

            if (this.htbErrorRecs[key] != null)
            {
                this.epr.SetError(this.txtCurrency, this.htbErrorRecs[key].ToString());
                // A padding of minus the box width minus one moves the icon from the right of the
                // box to its left edge; for example, a box 80 pixels wide gets a padding of -81.
                this.epr.SetIconPadding(this.txtCurrency, (-1 * txtCurrency.Width) - 1);
            }
            else
            {
                // An empty message removes the error icon from the box.
                this.epr.SetError(this.txtCurrency, "");
            }
        }
        
        /// <summary>
        /// Obtiene la key del registro
        /// </summary>
        private object GetKey(CurrencyManager cmgr, int rowNum)
        {
            object key = rowNum.ToString();
            if (cmgr != null && cmgr.List is DataView)
            {
                DataView dv = (DataView)(cmgr.List);
                string strKeyName = null;
                if (dv.Table.PrimaryKey.Length > 0)
                {
                    strKeyName = dv.Table.PrimaryKey[0].ColumnName;
                }
                key = (strKeyName == null ? rowNum.ToString() : dv[rowNum][strKeyName].ToString());
            }
            return key;
        }
        
        /// <summary>
        /// Realiza la validación del contenido de la columna
        /// </summary>
        public void ValidateData()
        {
            this.blnIsValid = true;
            using (CurrencyTextBox txt = new CurrencyTextBox())
            {
                if (txtCurrency.Parent == null)
                {
                    txtCurrency.Parent = this.TextBox.Parent;
                }
                // Hides the editing box so a check of all rows does not leave it floating over a
                // cell.
                txtCurrency.Hide();
                txt.Visible = false;
                txt.Hide();
                txt.MaximumValue = this.txtCurrency.MaximumValue;
                txt.MinimumValue = this.txtCurrency.MinimumValue;
                txt.IsMandatory = this.txtCurrency.IsMandatory;
                txt.compareValidation = this.txtCurrency.compareValidation;
                txt.Operator = this.txtCurrency.Operator;
                txt.ValueToCompare = this.txtCurrency.ValueToCompare;
                txt.Precision = this.txtCurrency.Precision;
                txt.Scale = this.txtCurrency.Scale;
                // The temporary box is given a width of one pixel and the editing box's parent
                // before it validates.
                txt.Width = 1;
                txt.Parent = txtCurrency.Parent;

                #region Inserted validation code

                // Previous errors are dropped, so after this call the table holds only rows that
                // fail now.
                this.htbErrorRecs.Clear();
                if (this.cmgrSource != null && this.cmgrSource.List is DataView)
                {
                    DataView dv = (DataView)(this.cmgrSource.List);
                    string strKeyName = null;
                    if (dv.Table.PrimaryKey.Length > 0)
                    {
                        strKeyName = dv.Table.PrimaryKey[0].ColumnName;
                    }
                    for (int i = 0; i < dv.Count; i++)
                    {
                        // Each row is compared against its own value in the comparison column,
                        // made absolute when CompareAbsoluteValue is set.
                        if (txt.compareValidation && this.dcColumnToCompare != null)
                        {
                            string value = dv[i][this.dcColumnToCompare.ColumnName].ToString();
                            if (value != null && this.blnCompareAbsoluteValue)
                            {
                                try
                                {
                                    value = Math.Abs(decimal.Parse(value)).ToString();
                                }
                                catch
                                {
                                }
                            }
                            txt.ValueToCompare = value;
                        }
                        
                        // Validates the row's stored value in this column, read by MappingName,
                        // not the text in the editing box.
                        txt.Text = dv[i][this.MappingName].ToString();
                        txt.ValidateData();
                        if (!txt.IsValid)
                        {
                            this.blnIsValid = false;
                            object key = (strKeyName == null ? i.ToString() : dv[i][strKeyName].ToString());
                            // Rows that share the same first primary key value share one entry;
                            // the last invalid row's message is kept.
                            this.htbErrorRecs[key] = txt.MessageKey;
                        }
                    }
                }

                #endregion
            }
            // Repaints so Paint shows icons for the new set of failing rows.
            this.Invalidate();
        }      
        
        /// <summary>
        /// Hides the built-in text box when it loses focus, since the currency box takes its place.
        /// </summary>
        private void TextBox_Leave(object sender, EventArgs e)
        {
            this.TextBox.Hide();
        }
    }
}
